/*
 * Holds the event-argument classes, handler delegates and enums that the shared phidget controls
 * pass to subscribers. UpdatedImageEventArgs and MenuSelectEventArgs expose readonly fields set by
 * internal constructors, so only this assembly can create them, and unlike the other argument
 * classes they don't derive from System.EventArgs. BitStateChangeEventArgs and
 * IndexSensorChangeEventArgs have settable properties filled in after construction.
 * TextLCDEventArgs and RFIDTagEventArgs take their single value in the constructor and expose it
 * read-only.
 */
namespace MeldaRel.SharedPhidgets
{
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
        /// <summary>
        /// Each preset takes its default underlying value from its position, 0 to 3, so reordering
        /// changes any value stored or compared as an int.
        /// </summary>
        MessageBlackBlue,
        MessageBlackWhite,
        MessageWithImage,
        MessageGrayscale
    }

    public delegate void BitStateChangeEventHandler(object sender, BitStateChangeEventArgs e);
    public delegate void IndexSensorChangeEventHandler(object sender, IndexSensorChangeEventArgs e);
    public delegate void TextLCDEventHandler(object sender, TextLCDEventArgs e);
    public delegate void RFIDTagEventHandler(object sender, RFIDTagEventArgs e);

    /// <summary>
    /// The new state of a digital input or output.
    /// </summary>
    public class BitStateChangeEventArgs : System.EventArgs
    {
        /// <summary>
        /// Index says which input or output changed; no range check is made here.
        /// </summary>
        private int index;
        private bool state;

        public int Index
        {
            get { return index; }
            set { index = value; }
        }

        public bool State
        {
            get { return state; }
            set { state = value; }
        }
    }

    /// <summary>
    /// The new value of an analog sensor.
    /// </summary>
    public class IndexSensorChangeEventArgs : System.EventArgs
    {
        private int index;
        private int value;

        public int Index
        {
            get { return index; }
            set { index = value; }
        }

        public int Value
        {
            // this.value is needed because the setter's implicit parameter is also named value and
            // would otherwise hide the field.
            get { return this.value; }
            set { this.value = value; }
        }
    }

    /// <summary>
    /// The text a display shows.
    /// </summary>
    public class TextLCDEventArgs : System.EventArgs
    {
        private string display;

        public TextLCDEventArgs(string display)
        {
            this.display = display;
        }

        public string Display
        {
            get { return display; }
        }
    }

    /// <summary>
    /// The tag an RFID reader found or lost.
    /// </summary>
    public class RFIDTagEventArgs : System.EventArgs
    {
        private string tag;

        public RFIDTagEventArgs(string tag)
        {
            this.tag = tag;
        }

        public string Tag
        {
            get { return tag; }
        }
    }
}
