using System;
using System.Windows.Forms;
using System.Drawing;

namespace MeldaRel.SharedPhidgets.Utilities
{
    public partial class EditObject : UserControl
    {
        public EditObject()
        {
            InitializeComponent();

            // Add docking (currently not supported by VS .Net 2003
            groupBoxBitmap.Dock = DockStyle.Fill;
            // Every group fills the same panel, and only the visible one is seen.
            groupBoxBoolean.Dock = DockStyle.Fill;
            groupBoxDouble.Dock = DockStyle.Fill;
            groupBoxInteger.Dock = DockStyle.Fill;
            groupBoxString.Dock = DockStyle.Fill;
            groupBoxEmpty.Dock = DockStyle.Fill;

            // The limits of int.Maxvalue and int.MinValue are extended to decimal values...
            numericUpDown.Minimum = int.MinValue;
            numericUpDown.Maximum = int.MaxValue;
        }

        /// <summary>
        /// Disabling this locks the user to the type last set.
        /// </summary>
        public bool DataTypeSelectionIsEnabled
        {
            get
            {
                return groupBoxDataType.Enabled;
            }
            set
            {
                groupBoxDataType.Enabled = value;
            }
        }

        public object GetObject()
        {
            if (radioButtonBitmap.Checked)
                return pictureBoxDragDrop.Image as Bitmap;
            else if (radioButtonInteger.Checked)
                // Take care! int are convert with decimal values from widget => limits are not MaxValue and MinValue!
                return (int)numericUpDown.Value;
            else if (radioButtonDouble.Checked)
            {
                double result;
                // Parsing uses the current culture, so "1.5" and "1,5" are read differently by
                // locale. Text that cannot be parsed gives 0.0 instead of an exception.
                try { result = Double.Parse(textBoxDouble.Text); }
                catch (Exception) { return 0.0; }
                return result;
            }
            else if (radioButtonBoolean.Checked)
                return checkBoxBoolean.Checked;
            else if (radioButtonString.Checked)
                return textBoxString.Text;
            // With no type selected, the result is null.
            return null;
        }

        public void SetObject(Object toChange)
        {
            // The argument must not be null, because GetType is called on it. Types are matched
            // exactly, so a subclass of Bitmap or a boxed long falls through to the empty group.
            Type type = toChange.GetType();
            
            // Setting a radio button's Checked below fires DataTypeSelectionChanges, which also
            // hides and shows groups. Hiding everything first keeps exactly one group visible
            // either way.
            HideAllControls();

            if (type == typeof(Bitmap))
            {
                radioButtonBitmap.Checked = true;
                groupBoxBitmap.Visible = true;
                pictureBoxDragDrop.Image = toChange as Bitmap;
            }
            else if (type == typeof(int))
            {
                radioButtonInteger.Checked = true;
                groupBoxInteger.Visible = true;
                // NumericUpDown stores a decimal, which GetObject turns back into an int. Any int
                // fits because the constructor widened the range to the full int span.
                numericUpDown.Value = (int)toChange;
            }
            else if (type == typeof(double))
            {
                radioButtonDouble.Checked = true;
                groupBoxDouble.Visible = true;
                textBoxDouble.Text = ((double)toChange).ToString();
            }
            else if (type == typeof(bool))
            {
                radioButtonBoolean.Checked = true;
                groupBoxBoolean.Visible = true;
                checkBoxBoolean.Checked = (bool)toChange;
                // CheckedChanged only fires when the value changes, so the caption is set here as
                // well, to keep it in step when the value is unchanged.
                checkBoxBoolean.Text = checkBoxBoolean.Checked.ToString();
            }
            else if (type == typeof(string))
            {
                radioButtonString.Checked = true;
                groupBoxString.Visible = true;
                textBoxString.Text = (string)toChange;
            }
            else
                groupBoxEmpty.Visible = true;
        }

        /// <summary>
        /// Radio button states are left unchanged.
        /// </summary>
        public void HideAllControls()
        {
            groupBoxEmpty.Visible = false;
            groupBoxBitmap.Visible = false;
            groupBoxBoolean.Visible = false;
            groupBoxDouble.Visible = false;
            groupBoxInteger.Visible = false;
            groupBoxString.Visible = false;
        }

        #region Events

        private void groupBoxDataType_Enter(object sender, EventArgs e)
        {

        }

        private void DataTypeSelectionChanges(object sender, EventArgs e)
        {
            HideAllControls();
            if (radioButtonBitmap.Checked)
            {
                groupBoxBitmap.Visible = true;
            }
            else if (radioButtonInteger.Checked)
            {
                groupBoxInteger.Visible = true;
            }
            else if (radioButtonDouble.Checked)
            {
                groupBoxDouble.Visible = true;
            }
            else if (radioButtonBoolean.Checked)
            {
                groupBoxBoolean.Visible = true;
            }
            else if (radioButtonString.Checked)
            {
                groupBoxString.Visible = true;
            }
            else
                groupBoxEmpty.Visible = true;
        }

        // This event is fired when Data is droped it me;
        private void pictureBoxDragDrop_DragDrop(object sender, DragEventArgs e)
        {
            if (e.Data.GetDataPresent(DataFormats.FileDrop))
            {
                // data is treated like array of string (in case of multi selection / droping)
                string[] files = (string[])e.Data.GetData(DataFormats.FileDrop);
                // just show the first picture;
                try
                {
                    // Only the first dropped file is used. A non-bitmap image such as a metafile
                    // becomes null under "as" and clears the picture. A load failure is swallowed
                    // and keeps the previous image.
                    Bitmap picture = Image.FromFile(files[0]) as Bitmap;
                    // set Image of receptor picturebox to the loaded pic
                    pictureBoxDragDrop.Image = picture;
                }
                catch (Exception) 
                {
                }       
            }
        }

        // on drag over (hovering) over the picture box we look what kind of object is be dragged
        private void pictureBoxDragDrop_DragOver(object sender, DragEventArgs e)
        {
            // Is the data be dragged pictures(-list) / files?
            if (e.Data.GetDataPresent(DataFormats.FileDrop) || e.Data.GetDataPresent(DataFormats.Text))
            {
                // set visuel feedback
                if ((e.AllowedEffect & DragDropEffects.Copy) != 0)
                    e.Effect = DragDropEffects.Copy;
            }
        }

        private void checkBoxBoolean_CheckedChanged(object sender, EventArgs e)
        {
            checkBoxBoolean.Text = checkBoxBoolean.Checked.ToString();
        }
        #endregion
    }
}
