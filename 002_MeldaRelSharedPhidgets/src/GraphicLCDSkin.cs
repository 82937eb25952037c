/*
 * A user control that drives a GraphicLCD component and mirrors what it shows. Assigning
 * GraphicLCD, directly or through BaseComponent, moves the attach, detach and image-change
 * subscriptions to the new device and replays the attach if it is already attached; attach enables
 * the panels, detach disables them. The user can send text, one of the example pictures, a dropped
 * image file, or a freehand sketch drawn on a 320x240 canvas. Device events may arrive off the UI
 * thread, so each handler marshals to it before touching controls. The sketch path shares
 * inDrawing, lastPosition, pen and the canvas bitmap held by pictureBox.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using MeldaRel.SharedPhidgets.Utilities;

namespace MeldaRel.SharedPhidgets
{
    public partial class GraphicLCDSkin : UserControl, IComponentSkin
    {
        /// <summary>
        /// The skinned device, null until GraphicLCD is set; every send handler writes through it.
        /// </summary>
        private GraphicLCD colordisplay;
        /// <summary>
        /// Handler instances created once in the constructor, so the GraphicLCD setter subscribes
        /// and unsubscribes the same delegates.
        /// </summary>
        private EventHandler colordisplay_AttachHandler;
        private EventHandler colordisplay_DetachHandler;
        private ColorDisplayEventHandler colordisplay_ImageChangeHandler;

        /// <summary>
        /// True between MouseDown and MouseUp on the canvas; lastPosition is the end point of the
        /// last segment drawn.
        /// </summary>
        bool inDrawing;
        Point lastPosition;
        Brush drawingBrush;
        Pen pen;
        Color currentDrawingColor;

        /// <summary>
        /// Fill colour of each fresh canvas made by InitImage.
        /// </summary>
        private Color backgroundColor = Color.White;

        private delegate void AttachExecuteDelegate();
        private delegate void DetachExecuteDelegate();
        
        /// <summary>
        /// InitializeComponent must run first so the panels and picture boxes exist before they are
        /// sized and given the blank canvas; the pen starts dark blue.
        /// </summary>
        public GraphicLCDSkin()
        {
            InitializeComponent();

            colordisplay_AttachHandler = new EventHandler(colordisplay_Attach);
            colordisplay_DetachHandler = new EventHandler(colordisplay_Detach);
            colordisplay_ImageChangeHandler = new ColorDisplayEventHandler(colordisplay_Change);

            ResizePanelImage();
            InitImage();
            InitDrawingTools(Color.DarkBlue);
        }

        /// <summary>
        /// Both the unchecked and the newly checked radio button raise CheckedChanged, so this runs
        /// twice per change with the same end result; any state other than left or right yields
        /// "none".
        /// </summary>
        private void transition_CheckedChanged(object sender, EventArgs e)
        {
            if (radioButtonTransitionLeft.Checked)
            {
                this.colordisplay.Transition = "transitionleft";
            }
            else if (radioButtonTransitionRight.Checked)
            {
                this.colordisplay.Transition = "transitionright";
            }
            else
            {
                this.colordisplay.Transition = "none";
            }
        }

        #region IComponentSkinImplementation

        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public BaseComponent BaseComponent
        {
            get
            {
                return this.colordisplay;
            }
            set
            {
                // Ignored in the design environment, and only an exact GraphicLCD type is taken,
                // since GetType is compared rather than using is.
                if (value == null || Util.InDevelopmentEnvironment) return;

                if (value.GetType() == typeof(GraphicLCD))
                {
                    this.GraphicLCD = value as GraphicLCD;
                }
            }
        }

        [Description("The color display component to skin."), Category("SharedPhidgets")]
        public GraphicLCD GraphicLCD
        {
            get
            {
                return this.colordisplay;
            }
            set
            {
                // Unhooks the old device first so its events stop updating this control after
                // replacement.
                if (!(null == this.colordisplay))
                {
                    this.colordisplay.Attach -= colordisplay_AttachHandler;
                    this.colordisplay.Detach -= colordisplay_DetachHandler;
                    this.colordisplay.DisplayedImageChange -= colordisplay_ImageChangeHandler;
                }

                this.colordisplay = value;

                if (!(null == this.colordisplay))
                {
                    this.colordisplay.Attach += colordisplay_AttachHandler;
                    this.colordisplay.Detach += colordisplay_DetachHandler;
                    this.colordisplay.DisplayedImageChange += colordisplay_ImageChangeHandler;

                    // The Attach event has already fired for an attached device, so it is replayed
                    // to enable the panels and show the serial number.
                    if (this.colordisplay.Attached)
                    {
                        this.colordisplay_Attach(this.colordisplay, EventArgs.Empty);
                    }
                }
            }
        }

        #endregion

        #region EventHandlers

        public void colordisplay_Change(object sender, ColorDisplayEventArgs e)
        {
            if (this.InvokeRequired)
            {
                // SafeInvokeHelper re-enters this method by name on the UI thread, so the string
                // must stay equal to the method's name.
                SafeInvokeHelper.Invoke(this, "colordisplay_Change", sender, e);
            }
            else
            {
                //change the image
                this.pictureBoxDragDrop.Image = e.DisplayImage;
            }
        }

        /// <summary>
        /// Reads the serial number from the device, so colordisplay must be set; the canvas is
        /// reset to a blank bitmap on each attach.
        /// </summary>
        void  AttachExecute()
        {
            this.groupBoxColorDisplay.Text = "Graphic LCD - Serial# " + this.colordisplay.DeviceDescription.SerialNumber.ToString();
            panelControls.Enabled = true;
            panelSketching.Enabled = true;
            InitImage();
        }

        void colordisplay_Attach(object sender, EventArgs e)
        {
            if (this.InvokeRequired)
            {
                // Invoke blocks the device thread until the UI thread has run the update.
                this.Invoke(new AttachExecuteDelegate(AttachExecute));
            }
            else
            {
                AttachExecute();
            }
        }

        /// <summary>
        /// Only Enabled is changed, so whichever panel is visible stays visible but inert.
        /// </summary>
        void DetachExecute()
        {
            this.groupBoxColorDisplay.Text = "Graphic LCD - Not Attached";
            panelControls.Enabled = false;
            panelSketching.Enabled = false;
        }

        void colordisplay_Detach(object sender, EventArgs e)
        {
            if (this.InvokeRequired)
            {
                this.Invoke(new DetachExecuteDelegate(DetachExecute));
            }
            else
            {
                DetachExecute();
            }
        }

        private void textBoxMessage_TextChanged(object sender, EventArgs e)
        {

        }

        private void textBoxMessage_KeyDown(object sender, KeyEventArgs e)
        {
            // Enter sends the text the same way buttonSend does; other keys leave the device
            // untouched.
            if (e.KeyCode == Keys.Return)
            {
                this.colordisplay.Text = textBoxMessage.Text;
            }
        }

        private void pictureBoxDragDrop_DragOver(object sender, DragEventArgs e)
        {
            // Copy is offered only for files or text and only when the source allows copying;
            // otherwise the effect is left as it was and the drop is refused.
            if (e.Data.GetDataPresent(DataFormats.FileDrop) || e.Data.GetDataPresent(DataFormats.Text))
            {
                 if ((e.AllowedEffect & DragDropEffects.Copy) != 0)
                        e.Effect = DragDropEffects.Copy;
            }
        }

        private void pictureBoxDragDrop_DragDrop(object sender, DragEventArgs e)
        {
            // Only the first dropped file is loaded; any load failure leaves the device image
            // unchanged because the exception is swallowed.
            if (e.Data.GetDataPresent(DataFormats.FileDrop))
            {
                string[] filename = (string[]) e.Data.GetData(DataFormats.FileDrop);
                try
                {
                    Bitmap bitmap = (Image.FromFile(filename[0]) as Bitmap);
                    colordisplay.Image = bitmap;
                }
                catch (Exception)
                {
                }
            }
        }

        /// <summary>
        /// Each example picture sends the resource image set on its picture box.
        /// </summary>
        private void pictureBoxSend1_Click(object sender, EventArgs e)
        {
            colordisplay.Image = pictureBoxSend1.Image as Bitmap;
        }

        private void pictureBoxSend2_Click(object sender, EventArgs e)
        {
            colordisplay.Image = pictureBoxSend2.Image as Bitmap;
        }

        private void pictureBoxSend3_Click(object sender, EventArgs e)
        {
            colordisplay.Image = pictureBoxSend3.Image as Bitmap;
        }

        private void pictureBoxSend4_Click(object sender, EventArgs e)
        {
            colordisplay.Image = pictureBoxSend4.Image as Bitmap;
        }

        private void buttonSend_Click(object sender, EventArgs e)
        {
            colordisplay.Text = textBoxMessage.Text;
        }

        private void groupBoxColorDisplay_CollapseBoxClickedEvent(object sender)
        {
            // Resizes the whole control to match the group box's collapsed or full height.
            if (this.groupBoxColorDisplay.IsCollapsed)
            {
                this.Height = this.groupBoxColorDisplay.CollapsedHeight;
            }
            else
            {
                this.Height = this.groupBoxColorDisplay.FullHeight;
            }
        }
        #region drawing

        private void splitContainer_Panel1_Resize(object sender, EventArgs e)
        {
            ResizePanelImage();
        }

        protected override void OnLoad(EventArgs e)
        {
            // Sized again when shown: under Mono no Resize follows the first layout of a skin
            // docked before its window was laid out.
            ResizePanelImage();
            base.OnLoad(e);
        }

        /// <summary>
        /// Keeps the image panel at 4:3 of the split panel's width: a width of 189 gives 189*3/4 =
        /// 141 with integer division.
        /// </summary>
        private void ResizePanelImage()
        {
            // A split panel not laid out yet reads 0 wide; a panel sized to it would lose the
            // picture box's anchoring under Mono.
            if (splitContainer.Panel1.Width == 0) return;
            panelImage.Width = splitContainer.Panel1.Width;
            panelImage.Height = panelImage.Width * 3/4;
        }

        private void InitImage()
        {
            // A new 320x240 bitmap replaces the old one, which erases any sketch; the fill covers
            // the entire bitmap.
            Bitmap bitmap = new Bitmap(320, 240);
            pictureBox.Image = bitmap;
            Graphics g = Graphics.FromImage(pictureBox.Image);

            g.FillRectangle(new SolidBrush(this.backgroundColor), 0, 0, 320, 240);

            pictureBox.Invalidate();
        }

        private void InitDrawingTools(Color color)
        {
            currentDrawingColor = color;

            drawingBrush = new SolidBrush(currentDrawingColor);

            // Sketch strokes are 3 pixels wide in the chosen colour.
            pen = new Pen(currentDrawingColor, 3);
        }

        private void buttonNewSketch_Click(object sender, EventArgs e)
        {
            ShowSketchingPanel = true;
        }

        private void buttonClose_Click(object sender, EventArgs e)
        {
            ShowSketchingPanel = false;
        }

        private void buttonClear_Click(object sender, EventArgs e)
        {
            // Clears the canvas and sends the blank image at once.
            InitImage();
            SendImage();
        }

        private void pictureBox_MouseDown(object sender, MouseEventArgs e)
        {
            inDrawing = true;
            lastPosition = e.Location;
        }

        private void pictureBox_MouseUp(object sender, MouseEventArgs e)
        {
            // Draws the final segment to the release point before drawing stops.
            if (inDrawing)
            {
                DrawLine(lastPosition, e.Location);
                inDrawing = false;
            }
        }

        private void pictureBox_MouseMove(object sender, MouseEventArgs e)
        {
            if (inDrawing)
            {
                DrawLine(lastPosition, e.Location);

                lastPosition = e.Location;
            }
        }

        /// <summary>
        /// Mouse coordinates are used as bitmap coordinates unchanged; pictureBox keeps its default
        /// size mode, so the bitmap sits unscaled at the top left, and points beyond 320x240 fall
        /// outside it.
        /// </summary>
        private void DrawLine(Point start, Point end)
        {
            Graphics g = Graphics.FromImage(pictureBox.Image);

            g.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.AntiAlias;

            g.DrawLine(pen, start, end);
            pictureBox.Invalidate();
        }

        private void SendImage()
        {
            // Sends the current canvas bitmap through the GraphicLCD property.
            this.GraphicLCD.Image = pictureBox.Image as Bitmap;
        }

        private void button1_Click(object sender, EventArgs e)
        {
            SendImage();
        }

        #endregion

        /// <summary>
        /// The sketch panel and the control panel swap visibility; showing the sketch panel docks
        /// it to fill and starts a fresh canvas, while hiding it keeps the current drawing.
        /// </summary>
        public bool ShowSketchingPanel
        {
            get
            {
                return panelSketching.Visible;
            }
            set
            {
                if (value)
                {
                    panelSketching.Dock = DockStyle.Fill;
                    InitImage();
                    panelControls.Visible = false;
                    panelSketching.Visible = true;

                }
                else
                {
                    panelControls.Visible = true;
                    panelSketching.Visible = false;
                }
            }
        }
        #endregion
    }
}
