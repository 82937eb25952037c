namespace MeldaRel.SharedPhidgets
{
    /// <summary>
    /// Does not derive from EventArgs. Only this assembly can construct it.
    /// </summary>
    public class UpdatedImageEventArgs
    {

        public readonly System.Drawing.Image Image;

        internal UpdatedImageEventArgs(System.Drawing.Image image)
        {
            this.Image = image;
        }

    }
    
    public class MenuSelectEventArgs
    {

        public readonly string SelectedEntry;
		public readonly MenuSelectType SelectType;

        internal MenuSelectEventArgs(string selectedEntry, MenuSelectType selectType)
        {
            this.SelectedEntry = selectedEntry;
			this.SelectType = selectType;
        }

    }

    public delegate void UpdatedImageEventHandler(object sender, UpdatedImageEventArgs e);

    /// <summary>
    /// How a menu entry was selected.
    /// </summary>
    public enum MenuSelectType
    {
    }

    /// <summary>
    /// The colour presets of GraphicsText.
    /// </summary>
    public enum MessageStylePreset
    {
        MessageBlackBlue,
        MessageBlackWhite,
        MessageWithImage,
        MessageGrayscale
    }
}
