/*
 * Simulates a 320x240 graphic display inside a decorative frame window. Callers push frames
 * through SetImage, and the image box paints the current frame scaled to its own bounds. When a
 * transition other than none is set, SetImage starts a background thread that slides the new frame
 * in from one side in 20-pixel steps. Each step composites the old and new frames into a buffer,
 * with drawing and invalidation marshalled to the UI thread through Invoke. paintImage,
 * transitionImage, the offsets and inTransition are shared by that thread and the UI thread. The
 * user can drag the window by the image, cycle frame backgrounds by left-clicking the frame, and
 * use a context menu for fullscreen, border, stay-on-top, frame type, default size and close.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Drawing.Imaging;
using System.Threading;
using MeldaRel.SharedPhidgets.Helpers;
using MeldaRel.SharedPhidgets.Utilities;

namespace MeldaRel.SharedPhidgets.Simulation {
    public class SimulationGraphicLCDFrame : Form {

        /// <summary>
        /// Transition names are compared with ==, so callers must pass exactly one of these
        /// strings; any other value that is not "none" still starts the slide thread, but neither
        /// drawing branch matches it.
        /// </summary>
        public const string TRANSITION_NONE = "none";
        public const string TRANSITION_LEFT = "transitionleft";
        public const string TRANSITION_RIGHT = "transitionright";

        private delegate void AssembleImageCallback();
        private delegate void InvalidateDisplayCallback();
        private delegate void ThreadTransitionEndCallback();

        private string currentTransition;
        /// <summary>
        /// Non-null only while a slide runs; RunTransition sets it back to null at the end, and
        /// SetImage uses it to decide between starting a thread and retargeting the running one.
        /// </summary>
        private Thread transitionThread;

        /// <summary>
        /// paintImage is the frame currently shown, transitionImage is the incoming frame, and
        /// showTransitionImage is the composite repainted during a slide.
        /// </summary>
        private Image paintImage;
        private Image showTransitionImage;
        private Image transitionImage;

        private ImageAttributes imageAttributes;

        private int screenWidth;
        private int screenHeight;

        private Brush blackBrush;

        private Rectangle screenSize;
        private Rectangle destinationSize;
        private Rectangle oldImage;
        private Rectangle newImage;

        /// <summary>
        /// Inside RunTransition's loop, transitionOffset is the visible width of the new frame and
        /// inverseTransitionOffset is the remaining width of the old one, so the two add up to
        /// screenWidth.
        /// </summary>
        private int transitionOffset = 0;
        private int inverseTransitionOffset;

        private bool inTransition;
        /// <summary>
        /// Values 1 to 4 select frame1 to frame4; 0 means a custom image was set through
        /// BackgroundImageFrame.
        /// </summary>
        private int currentBackground = 1;

        /// <summary>
        /// Screen position of the cursor at the last drag step; mouseMove is true while the left
        /// button is held on the image.
        /// </summary>
        private Point lastCursorPosition;
        private bool mouseMove;

        private IContainer components = null;
        private PictureBox pictureBoxImage;
        private PictureBox pictureBoxBackground;
        private ContextMenuStrip contextMenu;
        private ToolStripMenuItem stayOnTopToolStripMenuItem;
        private ToolStripSeparator toolStripSeparator1;
        private ToolStripMenuItem closeWindowToolStripMenuItem;
        private ToolStripMenuItem fullscreenToolStripMenuItem;
        private ToolStripMenuItem defaultWindowSize320x240ToolStripMenuItem;
        private ToolStripMenuItem frameTypeToolStripMenuItem;
        private ToolStripMenuItem metalToolStripMenuItem;
        private ToolStripMenuItem electronicToolStripMenuItem;
        private ToolStripMenuItem woodToolStripMenuItem;
        private ToolStripMenuItem showBorderToolStripMenuItem;
        private ToolStripMenuItem woodDarkToolStripMenuItem;

        public SimulationGraphicLCDFrame() {

            // The simulated display has a fixed size; all three buffers use it, so slide
            // rectangles are computed in these pixels whatever the window size.
            screenHeight = 240;
            screenWidth = 320;

            paintImage = new Bitmap(screenWidth, screenHeight);
            showTransitionImage = new Bitmap(screenWidth, screenHeight);
            transitionImage = new Bitmap(screenWidth, screenHeight);

            InitializeComponent();
            this.currentTransition = TRANSITION_NONE;
            this.imageAttributes = new ImageAttributes();
            this.blackBrush = new SolidBrush(Color.Black);
            this.screenSize = new Rectangle(0, 0, screenWidth, screenHeight);
            // This starts at the native size and is replaced on every resize, so painting scales
            // the 320x240 frame to fit the display box.
            this.destinationSize = new Rectangle(0, 0, screenWidth, screenHeight);

        }

        private void SimulationGraphicLCDFrame_Resize(object sender, EventArgs e) {
            // Offsets by one sixth and scales by 0.75/1.125, which is two thirds, so the display
            // is centred with one sixth of the frame on each side; a 480x360 frame gives a 320x240
            // display at (80, 60).
            pictureBoxImage.Top = (int) (pictureBoxBackground.Height / 6.0);
            pictureBoxImage.Left = (int) (pictureBoxBackground.Width / 6.0);

            double scaleFactorImages = 0.75 / 1.125;

            pictureBoxImage.Width = (int)(pictureBoxBackground.Width * scaleFactorImages);
            pictureBoxImage.Height = (int)(pictureBoxBackground.Height * scaleFactorImages);


            this.destinationSize = new Rectangle(0, 0, 
                pictureBoxImage.Width,
                pictureBoxImage.Height);
        }

        private void pictureBoxBackground_MouseDown(object sender,
            MouseEventArgs e) {

            // A left click on the frame cycles backgrounds; a right click opens the menu at the
            // click point, relative to the frame box.
            if (e.Button == MouseButtons.Left) {
                CycleThroughBackgrounds();
            } else if (e.Button == MouseButtons.Right) {
                contextMenu.Show(pictureBoxBackground, e.Location);
            }
        }

        private void pictureBoxImage_MouseDown(object sender, MouseEventArgs e) {
            if (e.Button == MouseButtons.Left) {
                // Cursor.Position is in screen coordinates, unlike e.Location, so the drag deltas
                // stay correct while the window moves under the cursor.
                lastCursorPosition = Cursor.Position;
                mouseMove = true;
            } else if (e.Button == MouseButtons.Right) {

                contextMenu.Show(pictureBoxImage, e.Location);
            }
        }

        private void CycleThroughBackgrounds() {

            // Increments first and wraps after 4, so 4 goes to 1, and 0 (custom image) also goes
            // to 1.
            if (currentBackground < 4) {
                currentBackground++;
            } else {
                currentBackground = 1;
            }

            switch (currentBackground) {
                case 1:
                    this.pictureBoxBackground.BackgroundImage = Properties.Resources.frame1;
                    break;
                case 2:
                    this.pictureBoxBackground.BackgroundImage = Properties.Resources.frame2;
                    break;
                case 3:
                    this.pictureBoxBackground.BackgroundImage = Properties.Resources.frame3;
                    break;
                case 4:
                    this.pictureBoxBackground.BackgroundImage = Properties.Resources.frame4;
                    break;
            }
        }

        private void pictureBoxBackground_DoubleClick(object sender, EventArgs e) {

        }

        /// <summary>
        /// Setting a custom image stores index 0, which no case matches, so
        /// BackgroundImageFrameIndex reports 0 until a preset is chosen.
        /// </summary>
        public Image BackgroundImageFrame {
            get {
                return pictureBoxBackground.BackgroundImage;
            }
            set {
                pictureBoxBackground.BackgroundImage = value;
                currentBackground = 0;
            }
        }

        public int BackgroundImageFrameIndex {
            get {
                return currentBackground;
            }
            set {
                // Values outside 0 to 4 are ignored; 0 is accepted but only stores the index and
                // leaves the current image in place.
                if (value < 0 || value > 4) return;

                currentBackground = value;

                switch (currentBackground) {
                    case 1:
                        this.pictureBoxBackground.BackgroundImage = Properties.Resources.frame1;
                        break;
                    case 2:
                        this.pictureBoxBackground.BackgroundImage = Properties.Resources.frame2;
                        break;
                    case 3:
                        this.pictureBoxBackground.BackgroundImage = Properties.Resources.frame3;
                        break;
                    case 4:
                        this.pictureBoxBackground.BackgroundImage = Properties.Resources.frame4;
                        break;
                }
            }
        }

        private void closeWindowToolStripMenuItem_Click(object sender, EventArgs e) {
            Dispose();
        }

        private void stayOnTopToolStripMenuItem_Click(object sender, EventArgs e) {
            if (this.TopMost) {
                this.TopMost = false;
                this.stayOnTopToolStripMenuItem.Checked = false;
            } else {
                this.TopMost = true;
                this.stayOnTopToolStripMenuItem.Checked = true;
            }
        }

        private void fullscreenToolStripMenuItem_Click(object sender, EventArgs e) {
            ToggleFullscreen();
        }

        private void ToggleFullscreen() {

            // Fullscreen means borderless and maximized; leaving it restores the sizable
            // tool-window border even if Show Border had hidden it.
            if (this.WindowState == FormWindowState.Normal) {
                this.FormBorderStyle = FormBorderStyle.None;
                this.WindowState = FormWindowState.Maximized;
                this.fullscreenToolStripMenuItem.Checked = true;
            } else {
                this.FormBorderStyle = FormBorderStyle.SizableToolWindow;
                this.WindowState = FormWindowState.Normal;
                this.fullscreenToolStripMenuItem.Checked = false;
            }

        }

        /// <summary>
        /// Takes effect on the next SetImage; a running slide reads currentTransition at every
        /// step, so changing it mid-slide changes how the remaining steps are drawn.
        /// </summary>
        public void SetTransition(string transition) {
            currentTransition = transition;
        }

        public void SetImage(Image bmp) {
            // A null frame is ignored and the display keeps its previous frame.
            if (bmp == null) return;

            if (currentTransition == TRANSITION_NONE) {
                // With no transition, the caller's image is kept by reference, so later changes
                // the caller makes to it appear on the next repaint.
                paintImage = bmp;
            } else {
                // don't start a new transition until the previous one is done
                if (transitionThread == null) {
                    // Copying into a new Bitmap gives the thread its own frame, separate from the
                    // caller's object.
                    transitionImage = new Bitmap(bmp);
                    transitionThread = new Thread(new ThreadStart(RunTransition));
                    transitionThread.Start();
                } else {
                    // If a slide is already running, the frame it was bringing in becomes the
                    // current frame at once and the newest frame becomes the target, so the
                    // running thread finishes on the newest frame instead of queueing frames.
                    paintImage = transitionImage;
                    transitionImage = new Bitmap(bmp);
                }
            }

            // A repaint is requested for every accepted frame, marshalled to the UI thread when
            // SetImage is called from another thread.
            InvalidateDisplaySafe();
        }

        private void AssembleImageUnsafe() {
            try {

                Graphics g = Graphics.FromImage(showTransitionImage);

                // Right: the old frame moves left and the new one enters from the right; at offset
                // 100, old source x 100..320 goes to 0..220 and new source 0..100 goes to
                // 220..320.
                if (currentTransition == TRANSITION_RIGHT) {
                    oldImage = new Rectangle(0, 0, inverseTransitionOffset, screenHeight);
                    newImage = new Rectangle(inverseTransitionOffset, 0, transitionOffset, screenHeight);

                    // x-y-width-height
                    g.DrawImage(paintImage, oldImage, 
                        transitionOffset, 0,
                        inverseTransitionOffset, paintImage.Height, GraphicsUnit.Pixel, imageAttributes);

                    g.DrawImage(
                        transitionImage,
                        newImage,
                        0, 0,
                        transitionOffset, transitionImage.Height, GraphicsUnit.Pixel, imageAttributes);

                } else if (currentTransition == TRANSITION_LEFT) {
                    // Left mirrors this; at offset 100, old source 0..220 goes to 100..320 and new
                    // source 220..320 goes to 0..100.
                    oldImage = new Rectangle(transitionOffset, 0, inverseTransitionOffset, screenHeight);
                    newImage = new Rectangle(0, 0, transitionOffset, screenHeight);

                    g.DrawImage(paintImage,
                        oldImage,
                        0, 0, inverseTransitionOffset, paintImage.Height, GraphicsUnit.Pixel, imageAttributes);

                    g.DrawImage(transitionImage, newImage,
                        inverseTransitionOffset, 0,
                        transitionOffset, transitionImage.Height, GraphicsUnit.Pixel, imageAttributes);
                }
                g.Dispose();
            } catch (Exception e) {
                // Errors are only written to the console; that step is skipped and the composite
                // keeps its previous contents.
                Console.WriteLine(e.StackTrace.ToString());
            }
        }

        private void AssembleImage() {
            try {
                // Invoke blocks the transition thread until the UI thread has drawn, so each
                // step's offsets are used before the loop advances them.
                if (this.InvokeRequired) {
                    AssembleImageCallback d = new AssembleImageCallback(AssembleImageUnsafe);
                    this.Invoke(d, new object[] { });
                } else {
                    AssembleImageUnsafe();
                }
            } catch (Exception e) {
                Console.WriteLine(e.StackTrace.ToString());
            }
        }

        private void ThreadTransitionEndUnsafe() {
            // Runs on the UI thread so the swap happens between paints; both fields then refer to
            // the same Bitmap.
            paintImage = transitionImage;
        }

        private void ThreadTransitionEnd() {
            try {
                if (this.InvokeRequired) {
                    ThreadTransitionEndCallback d = new ThreadTransitionEndCallback(ThreadTransitionEndUnsafe);
                    this.Invoke(d, new object[] { });
                } else {
                    ThreadTransitionEndUnsafe();
                }
            } catch (Exception e) {
                Console.WriteLine(e.StackTrace.ToString());
            }
        }

        private void InvalidateDisplay() {
            pictureBoxImage.Invalidate();
        }

        private void InvalidateDisplaySafe() {
            try {
                // Called both from SetImage and from the transition thread, so either caller
                // thread is handled.
                if (this.InvokeRequired) {
                    InvalidateDisplayCallback d = new InvalidateDisplayCallback(InvalidateDisplay);
                    this.Invoke(d, new object[] { });
                } else {
                    InvalidateDisplay();
                }
            } catch (Exception e) {
                Console.WriteLine(e.StackTrace.ToString());
            }
        }


        private void pictureBoxImage_Paint(object sender, System.Windows.Forms.PaintEventArgs e) {
            // Both branches scale the full source image into destinationSize, so the 320x240 frame
            // fills the resized display box.
            if (inTransition) {
                try {
                    e.Graphics.DrawImage(showTransitionImage, destinationSize,
                        0, 0, showTransitionImage.Width, showTransitionImage.Height,
                        GraphicsUnit.Pixel, imageAttributes);
                } 
                catch (NullReferenceException) {

                }
            } else if (paintImage != null) {
                try {
                    e.Graphics.DrawImage(paintImage, destinationSize,
                        0, 0, paintImage.Width, paintImage.Height, 
                        GraphicsUnit.Pixel, imageAttributes);
                }
                catch (NullReferenceException) {
                }
                catch (InvalidOperationException ife) {
                    Console.WriteLine(ife.ToString());
                }
            } else {
                e.Graphics.FillRectangle(this.blackBrush, this.destinationSize);
            }
        }

        /// <summary>
        /// On its own thread, runs 16 steps of 20 pixels (320/20), sleeping 30 ms per step, so a
        /// slide takes about half a second plus drawing time; the &gt;= test also ends the loop for
        /// widths that aren't a multiple of 20.
        /// </summary>
        private void RunTransition() {
            bool complete = false;
            inverseTransitionOffset = this.screenWidth;
            transitionOffset = 0;

            inTransition = true;

            while (!complete) {
                transitionOffset += 20;
                inverseTransitionOffset = screenWidth - transitionOffset;

                AssembleImage();
                InvalidateDisplaySafe();

                Thread.Sleep(30);
                if (transitionOffset >= screenWidth) complete = true;
            }

            // The new frame is swapped in before inTransition is cleared, so the next normal paint
            // shows the new frame and not the old one.
            ThreadTransitionEnd();

            transitionOffset = 0;
            inTransition = false;

            InvalidateDisplaySafe();

            // Cleared last; until then SetImage treats the slide as running and only replaces its
            // target frame.
            transitionThread = null;
        }

        private void defaultWindowSize320x240ToolStripMenuItem_Click(object sender, EventArgs e) {
            if (this.WindowState == FormWindowState.Maximized)
                ToggleFullscreen();

            // Sets the outer window size; the Resize handler then sizes the display box to two
            // thirds of the frame.
            this.Height = 382;
            this.Width = 486;
        }

        private void pictureBoxBackground_MouseMove(object sender, MouseEventArgs e) {
        }

        private void pictureBoxImage_MouseMove(object sender, MouseEventArgs e) {

            if (mouseMove) {
                Point delta = new Point();
                Point curPos = Cursor.Position;

                // Delta is last position minus current, so subtracting it moves the window by the
                // cursor's movement; a cursor going from (100,100) to (110,95) shifts the window
                // by +10, -5.
                delta.X = lastCursorPosition.X - curPos.X;
                delta.Y = lastCursorPosition.Y - curPos.Y;

                this.Location = new Point(this.Location.X - delta.X,
                    this.Location.Y - delta.Y);

                lastCursorPosition = curPos;
            }
        }

        private void pictureBoxImage_Click(object sender, EventArgs e) {

        }

        private void showBorderToolStripMenuItem_Click(object sender, EventArgs e) {

            // Toggles only between None and SizableToolWindow, keeping the menu check mark in
            // step; any other border style is left unchanged.
            if (this.FormBorderStyle == FormBorderStyle.None) {
                this.FormBorderStyle = FormBorderStyle.SizableToolWindow;
                showBorderToolStripMenuItem.Checked = true;
            } else if (this.FormBorderStyle == FormBorderStyle.SizableToolWindow) {
                this.FormBorderStyle = FormBorderStyle.None;
                showBorderToolStripMenuItem.Checked = false;
            }
        }

        /// <summary>
        /// Frame type items set the image without updating currentBackground, so
        /// BackgroundImageFrameIndex and left-click cycling continue from the earlier index.
        /// </summary>
        private void metalToolStripMenuItem_Click(object sender, EventArgs e) {
            this.pictureBoxBackground.BackgroundImage = Properties.Resources.frame1;
        }

        private void electronicToolStripMenuItem_Click(object sender, EventArgs e) {
            this.pictureBoxBackground.BackgroundImage = Properties.Resources.frame2;
        }

        private void woodToolStripMenuItem_Click(object sender, EventArgs e) {
            this.pictureBoxBackground.BackgroundImage = Properties.Resources.frame3;
        }

        private void woodDarkToolStripMenuItem_Click(object sender, EventArgs e) {
            this.pictureBoxBackground.BackgroundImage = Properties.Resources.frame4;
        }

        private void pictureBoxImage_MouseUp(object sender, MouseEventArgs e) {
            // Releasing the button ends the drag that pictureBoxImage_MouseDown started.
            this.mouseMove = false;
        }

        /// <summary>
        /// Double-click does the same border toggle as the Show Border menu item.
        /// </summary>
        private void pictureBoxImage_MouseDoubleClick(object sender, MouseEventArgs e) {
            if (this.FormBorderStyle == FormBorderStyle.None) {
                this.FormBorderStyle = FormBorderStyle.SizableToolWindow;
                showBorderToolStripMenuItem.Checked = true;
            } else if (this.FormBorderStyle == FormBorderStyle.SizableToolWindow) {
                this.FormBorderStyle = FormBorderStyle.None;
                showBorderToolStripMenuItem.Checked = false;
            }
        }

        /// <summary>
        /// components holds the context menu, which was created with this container.
        /// </summary>
        protected override void Dispose(bool disposing) {
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer layout: the image box is added before the docked background box, so it sits
        /// above it in z-order, at (80, 60) with size 320x240 inside a 480x360 client area.
        /// </summary>
        private void InitializeComponent() {
            this.components = new System.ComponentModel.Container();
            this.pictureBoxImage = new System.Windows.Forms.PictureBox();
            this.pictureBoxBackground = new System.Windows.Forms.PictureBox();
            this.contextMenu = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.fullscreenToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.defaultWindowSize320x240ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.stayOnTopToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.showBorderToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.frameTypeToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.metalToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.electronicToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.woodToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.woodDarkToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.closeWindowToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxImage)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxBackground)).BeginInit();
            this.contextMenu.SuspendLayout();
            this.SuspendLayout();
            // 
            // pictureBoxImage
            // 
            this.pictureBoxImage.BackColor = System.Drawing.Color.Black;
            this.pictureBoxImage.Location = new System.Drawing.Point(80, 60);
            this.pictureBoxImage.Name = "pictureBoxImage";
            this.pictureBoxImage.Size = new System.Drawing.Size(320, 240);
            this.pictureBoxImage.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.pictureBoxImage.TabIndex = 0;
            this.pictureBoxImage.TabStop = false;
            this.pictureBoxImage.Click += new System.EventHandler(this.pictureBoxImage_Click);
            this.pictureBoxImage.MouseDown += new System.Windows.Forms.MouseEventHandler(this.pictureBoxImage_MouseDown);
            this.pictureBoxImage.MouseMove += new System.Windows.Forms.MouseEventHandler(this.pictureBoxImage_MouseMove);
            this.pictureBoxImage.Paint += new System.Windows.Forms.PaintEventHandler(this.pictureBoxImage_Paint);
            this.pictureBoxImage.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.pictureBoxImage_MouseDoubleClick);
            this.pictureBoxImage.MouseUp += new System.Windows.Forms.MouseEventHandler(this.pictureBoxImage_MouseUp);
            // 
            // pictureBoxBackground
            // 
            this.pictureBoxBackground.BackgroundImage = Properties.Resources.frame1;
            this.pictureBoxBackground.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.pictureBoxBackground.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pictureBoxBackground.Location = new System.Drawing.Point(0, 0);
            this.pictureBoxBackground.Name = "pictureBoxBackground";
            this.pictureBoxBackground.Size = new System.Drawing.Size(480, 360);
            this.pictureBoxBackground.TabIndex = 1;
            this.pictureBoxBackground.TabStop = false;
            this.pictureBoxBackground.DoubleClick += new System.EventHandler(this.pictureBoxBackground_DoubleClick);
            this.pictureBoxBackground.MouseDown += new System.Windows.Forms.MouseEventHandler(this.pictureBoxBackground_MouseDown);
            this.pictureBoxBackground.MouseMove += new System.Windows.Forms.MouseEventHandler(this.pictureBoxBackground_MouseMove);
            // 
            // contextMenu
            // 
            this.contextMenu.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.fullscreenToolStripMenuItem,
            this.defaultWindowSize320x240ToolStripMenuItem,
            this.stayOnTopToolStripMenuItem,
            this.showBorderToolStripMenuItem,
            this.frameTypeToolStripMenuItem,
            this.toolStripSeparator1,
            this.closeWindowToolStripMenuItem});
            this.contextMenu.Name = "contextMenu";
            this.contextMenu.Size = new System.Drawing.Size(234, 142);
            // 
            // fullscreenToolStripMenuItem
            // 
            this.fullscreenToolStripMenuItem.Name = "fullscreenToolStripMenuItem";
            this.fullscreenToolStripMenuItem.Size = new System.Drawing.Size(233, 22);
            this.fullscreenToolStripMenuItem.Text = "Fullscreen";
            this.fullscreenToolStripMenuItem.Click += new System.EventHandler(this.fullscreenToolStripMenuItem_Click);
            // 
            // defaultWindowSize320x240ToolStripMenuItem
            // 
            this.defaultWindowSize320x240ToolStripMenuItem.Name = "defaultWindowSize320x240ToolStripMenuItem";
            this.defaultWindowSize320x240ToolStripMenuItem.Size = new System.Drawing.Size(233, 22);
            this.defaultWindowSize320x240ToolStripMenuItem.Text = "Default window size (320x240)";
            this.defaultWindowSize320x240ToolStripMenuItem.Click += new System.EventHandler(this.defaultWindowSize320x240ToolStripMenuItem_Click);
            // 
            // stayOnTopToolStripMenuItem
            // 
            this.stayOnTopToolStripMenuItem.Name = "stayOnTopToolStripMenuItem";
            this.stayOnTopToolStripMenuItem.Size = new System.Drawing.Size(233, 22);
            this.stayOnTopToolStripMenuItem.Text = "Stay on top";
            this.stayOnTopToolStripMenuItem.Click += new System.EventHandler(this.stayOnTopToolStripMenuItem_Click);
            // 
            // showBorderToolStripMenuItem
            // 
            this.showBorderToolStripMenuItem.Checked = true;
            this.showBorderToolStripMenuItem.CheckState = System.Windows.Forms.CheckState.Checked;
            this.showBorderToolStripMenuItem.Name = "showBorderToolStripMenuItem";
            this.showBorderToolStripMenuItem.Size = new System.Drawing.Size(233, 22);
            this.showBorderToolStripMenuItem.Text = "Show Border";
            this.showBorderToolStripMenuItem.Click += new System.EventHandler(this.showBorderToolStripMenuItem_Click);
            // 
            // frameTypeToolStripMenuItem
            // 
            this.frameTypeToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.metalToolStripMenuItem,
            this.electronicToolStripMenuItem,
            this.woodToolStripMenuItem,
            this.woodDarkToolStripMenuItem});
            this.frameTypeToolStripMenuItem.Name = "frameTypeToolStripMenuItem";
            this.frameTypeToolStripMenuItem.Size = new System.Drawing.Size(233, 22);
            this.frameTypeToolStripMenuItem.Text = "Frame type";
            // 
            // metalToolStripMenuItem
            // 
            this.metalToolStripMenuItem.Name = "metalToolStripMenuItem";
            this.metalToolStripMenuItem.Size = new System.Drawing.Size(144, 22);
            this.metalToolStripMenuItem.Text = "Metal";
            this.metalToolStripMenuItem.Click += new System.EventHandler(this.metalToolStripMenuItem_Click);
            // 
            // electronicToolStripMenuItem
            // 
            this.electronicToolStripMenuItem.Name = "electronicToolStripMenuItem";
            this.electronicToolStripMenuItem.Size = new System.Drawing.Size(144, 22);
            this.electronicToolStripMenuItem.Text = "Electronic";
            this.electronicToolStripMenuItem.Click += new System.EventHandler(this.electronicToolStripMenuItem_Click);
            // 
            // woodToolStripMenuItem
            // 
            this.woodToolStripMenuItem.Name = "woodToolStripMenuItem";
            this.woodToolStripMenuItem.Size = new System.Drawing.Size(144, 22);
            this.woodToolStripMenuItem.Text = "Wood Bright";
            this.woodToolStripMenuItem.Click += new System.EventHandler(this.woodToolStripMenuItem_Click);
            // 
            // woodDarkToolStripMenuItem
            // 
            this.woodDarkToolStripMenuItem.Name = "woodDarkToolStripMenuItem";
            this.woodDarkToolStripMenuItem.Size = new System.Drawing.Size(144, 22);
            this.woodDarkToolStripMenuItem.Text = "Wood Dark";
            this.woodDarkToolStripMenuItem.Click += new System.EventHandler(this.woodDarkToolStripMenuItem_Click);
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new System.Drawing.Size(230, 6);
            // 
            // closeWindowToolStripMenuItem
            // 
            this.closeWindowToolStripMenuItem.Name = "closeWindowToolStripMenuItem";
            this.closeWindowToolStripMenuItem.Size = new System.Drawing.Size(233, 22);
            this.closeWindowToolStripMenuItem.Text = "Close window";
            this.closeWindowToolStripMenuItem.Click += new System.EventHandler(this.closeWindowToolStripMenuItem_Click);
            // 
            // SimulationGraphicLCDFrame
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(480, 360);
            this.Controls.Add(this.pictureBoxImage);
            this.Controls.Add(this.pictureBoxBackground);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.SizableToolWindow;
            this.Name = "SimulationGraphicLCDFrame";
            this.Text = "Color Display";
            this.Resize += new System.EventHandler(this.SimulationGraphicLCDFrame_Resize);
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxImage)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxBackground)).EndInit();
            this.contextMenu.ResumeLayout(false);
            this.ResumeLayout(false);
        }

    }
}
