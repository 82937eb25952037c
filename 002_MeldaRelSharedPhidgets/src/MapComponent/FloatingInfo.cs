/*
 * A popup for one map item: it shows the device at Path in a DeviceContainer, and four buttons ask
 * the owning MapControl to open a view of that path. One WinForms Timer controls hiding. Showing
 * stops the timer, HideWithDelay restarts it, and each Tick hides the control. The mouse entering
 * the control or its device panel keeps it open, and leaving starts a 2000 ms countdown to hide.
 */
using MeldaRel.SharedPhidgets.Utilities;
using System.ComponentModel;
using System.Windows.Forms;

namespace MeldaRel.SharedPhidgets.MapComponent
{
    /// <summary>
    /// This floating displays lets you do a number of things about a particular data source/consumer
    /// </summary>
    [ToolboxItem(false)]
    public class FloatingInfo : UserControl
    {
        private DeviceContainer deviceContainer;
        /// <summary>
        /// Used only to hide the control after a delay; its Interval is rewritten by each
        /// HideWithDelay call.
        /// </summary>
        private Timer timer;
        private FlowLayoutPanel flowLayoutPanel1;
        private Button buttonSkin;
        private Button buttonGraph;
        private Button buttonMetadata;
        private ImageList imageListButtons;
        private Button buttonModel;
        private System.ComponentModel.IContainer components = null;

        public FloatingInfo()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Sets parent before the buttons exist; without a parent, from here or SetParent, every
        /// button click is ignored.
        /// </summary>
        public FloatingInfo(MapControl parent)
        {
            this.parent = parent;
            InitializeComponent();
        }

        public void SetParent(MapControl parent)
        {
            this.parent = parent;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FloatingInfo));
            this.timer = new System.Windows.Forms.Timer(this.components);
            this.flowLayoutPanel1 = new System.Windows.Forms.FlowLayoutPanel();
            this.buttonSkin = new System.Windows.Forms.Button();
            this.imageListButtons = new System.Windows.Forms.ImageList(this.components);
            this.buttonGraph = new System.Windows.Forms.Button();
            this.buttonModel = new System.Windows.Forms.Button();
            this.buttonMetadata = new System.Windows.Forms.Button();
            this.deviceContainer = new MeldaRel.SharedPhidgets.Utilities.DeviceContainer();
            this.flowLayoutPanel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // timer
            // 
            this.timer.Interval = 1000;
            this.timer.Tick += new System.EventHandler(this.timer_Tick);
            // 
            // flowLayoutPanel1
            // 
            this.flowLayoutPanel1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.flowLayoutPanel1.Controls.Add(this.buttonSkin);
            this.flowLayoutPanel1.Controls.Add(this.buttonGraph);
            this.flowLayoutPanel1.Controls.Add(this.buttonModel);
            this.flowLayoutPanel1.Controls.Add(this.buttonMetadata);
            this.flowLayoutPanel1.Location = new System.Drawing.Point(2, 68);
            this.flowLayoutPanel1.Margin = new System.Windows.Forms.Padding(2);
            this.flowLayoutPanel1.Name = "flowLayoutPanel1";
            this.flowLayoutPanel1.Size = new System.Drawing.Size(351, 40);
            this.flowLayoutPanel1.TabIndex = 29;
            this.flowLayoutPanel1.Paint += new System.Windows.Forms.PaintEventHandler(this.flowLayoutPanel1_Paint);
            // 
            // buttonSkin
            // 
            this.buttonSkin.BackColor = System.Drawing.SystemColors.Control;
            this.buttonSkin.Font = new System.Drawing.Font("Arial", 6.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.buttonSkin.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.buttonSkin.ImageIndex = 4;
            this.buttonSkin.ImageList = this.imageListButtons;
            this.buttonSkin.Location = new System.Drawing.Point(2, 2);
            this.buttonSkin.Margin = new System.Windows.Forms.Padding(2);
            this.buttonSkin.Name = "buttonSkin";
            this.buttonSkin.Size = new System.Drawing.Size(66, 32);
            this.buttonSkin.TabIndex = 0;
            this.buttonSkin.Text = "Inter-\r\nface";
            this.buttonSkin.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.buttonSkin.UseVisualStyleBackColor = false;
            this.buttonSkin.Click += new System.EventHandler(this.buttonSkin_Click);
            // 
            // imageListButtons
            // 
            this.imageListButtons.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageListButtons.ImageStream")));
            this.imageListButtons.TransparentColor = System.Drawing.Color.Transparent;
            this.imageListButtons.Images.SetKeyName(0, "button-skin.png");
            this.imageListButtons.Images.SetKeyName(1, "button-focus.png");
            this.imageListButtons.Images.SetKeyName(2, "button-graph.png");
            this.imageListButtons.Images.SetKeyName(3, "button-metadata.png");
            this.imageListButtons.Images.SetKeyName(4, "button-skin-2.png");
            this.imageListButtons.Images.SetKeyName(5, "button-place.png");
            this.imageListButtons.Images.SetKeyName(6, "button-focus-2.png");
            this.imageListButtons.Images.SetKeyName(7, "button-metadata2.png");
            // 
            // buttonGraph
            // 
            this.buttonGraph.BackColor = System.Drawing.SystemColors.Control;
            this.buttonGraph.Font = new System.Drawing.Font("Arial", 6.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.buttonGraph.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.buttonGraph.ImageIndex = 2;
            this.buttonGraph.ImageList = this.imageListButtons;
            this.buttonGraph.Location = new System.Drawing.Point(72, 2);
            this.buttonGraph.Margin = new System.Windows.Forms.Padding(2);
            this.buttonGraph.Name = "buttonGraph";
            this.buttonGraph.Size = new System.Drawing.Size(66, 32);
            this.buttonGraph.TabIndex = 1;
            this.buttonGraph.Text = "Graph\r\nPlot";
            this.buttonGraph.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.buttonGraph.UseVisualStyleBackColor = false;
            this.buttonGraph.Click += new System.EventHandler(this.buttonGraph_Click);
            // 
            // buttonModel
            // 
            this.buttonModel.BackColor = System.Drawing.SystemColors.Control;
            this.buttonModel.Font = new System.Drawing.Font("Arial", 6.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.buttonModel.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.buttonModel.ImageIndex = 3;
            this.buttonModel.ImageList = this.imageListButtons;
            this.buttonModel.Location = new System.Drawing.Point(142, 2);
            this.buttonModel.Margin = new System.Windows.Forms.Padding(2);
            this.buttonModel.Name = "buttonModel";
            this.buttonModel.Size = new System.Drawing.Size(66, 32);
            this.buttonModel.TabIndex = 3;
            this.buttonModel.Text = "Data \r\nModel";
            this.buttonModel.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.buttonModel.UseVisualStyleBackColor = false;
            this.buttonModel.Click += new System.EventHandler(this.buttonModel_Click);
            // 
            // buttonMetadata
            // 
            this.buttonMetadata.BackColor = System.Drawing.SystemColors.Control;
            this.buttonMetadata.Font = new System.Drawing.Font("Arial", 6.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.buttonMetadata.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.buttonMetadata.ImageIndex = 7;
            this.buttonMetadata.ImageList = this.imageListButtons;
            this.buttonMetadata.Location = new System.Drawing.Point(212, 2);
            this.buttonMetadata.Margin = new System.Windows.Forms.Padding(2);
            this.buttonMetadata.Name = "buttonMetadata";
            this.buttonMetadata.Size = new System.Drawing.Size(66, 32);
            this.buttonMetadata.TabIndex = 2;
            this.buttonMetadata.Text = "Meta-\r\ndata";
            this.buttonMetadata.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.buttonMetadata.UseVisualStyleBackColor = false;
            this.buttonMetadata.Click += new System.EventHandler(this.buttonMetadata_Click);
            // 
            // deviceContainer
            // 
            this.deviceContainer.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.deviceContainer.BackColor = System.Drawing.Color.DimGray;
            this.deviceContainer.BaseComponent = null;
            this.deviceContainer.GUID = null;
            this.deviceContainer.Location = new System.Drawing.Point(0, 0);
            this.deviceContainer.Name = "deviceContainer";
            this.deviceContainer.Path = "/sharedphidgets//";
            this.deviceContainer.ShowChangeSerialBox = false;
            this.deviceContainer.Size = new System.Drawing.Size(283, 66);
            this.deviceContainer.TabIndex = 0;
            this.deviceContainer.MouseLeave += new System.EventHandler(this.MouseLeaveExec);
            this.deviceContainer.MouseEnter += new System.EventHandler(this.MouseEnterExec);
            // 
            // FloatingInfo
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.Color.WhiteSmoke;
            this.Controls.Add(this.flowLayoutPanel1);
            this.Controls.Add(this.deviceContainer);
            this.Name = "FloatingInfo";
            this.Size = new System.Drawing.Size(283, 104);
            this.MouseLeave += new System.EventHandler(this.MouseLeaveExec);
            this.MouseEnter += new System.EventHandler(this.MouseEnterExec);
            this.flowLayoutPanel1.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        private string path;
        private MapControl parent;

        public string Path
        {
            get
            {
                return path;
            }
            set
            {
                path = value;
                // Keeps the shown device in step with path, which the button handlers also pass
                // on.
                deviceContainer.SetDevice(path);
            }
        }

        public void ShowImmediately()
        {
            this.BringToFront();
            timer.Stop();
            timer.Enabled = false;
            Visible = true;
        }

        /// <summary>
        /// Hides after 2000 ms unless the mouse enters first, since MouseEnterExec stops the timer.
        /// </summary>
        public void ShowWithAutohide()
        {
            this.BringToFront();
            timer.Stop();
            timer.Enabled = false;
            Visible = true;

            HideWithDelay(2000);
        }

        /// <summary>
        /// Restarting replaces any countdown already running: leaving at 0 ms and again at 1500 ms
        /// hides at 3500 ms.
        /// </summary>
        public void HideWithDelay(int milliseconds)
        {
            timer.Enabled = false;
            timer.Stop();
            timer.Interval = milliseconds;
            timer.Enabled = true;
            timer.Start();
        }

        /// <summary>
        /// The timer is not stopped here, so it keeps ticking and re-hiding until a Show method
        /// stops it.
        /// </summary>
        private void timer_Tick(object sender, System.EventArgs e)
        {
            Visible = false;
        }

        private void MouseEnterExec(object sender, System.EventArgs e)
        {
            ShowImmediately();
        }

        private void MouseLeaveExec(object sender, System.EventArgs e)
        {
            HideWithDelay(2000);
        }

        private void flowLayoutPanel1_Paint(object sender, System.Windows.Forms.PaintEventArgs e)
        {
        }

        /// <summary>
        /// Each button sends the current path with its own VisualizationType.
        /// </summary>
        private void buttonSkin_Click(object sender, System.EventArgs e)
        {
            if (parent != null)
            {
                parent.ShowFloatingControl(path, VisualizationType.GraphicalSkin);
            }
        }

        private void buttonGraph_Click(object sender, System.EventArgs e)
        {
            if (parent != null)
            {
                parent.ShowFloatingControl(path, VisualizationType.Graph);
            }
        }

        private void buttonModel_Click(object sender, System.EventArgs e)
        {
            if (parent != null)
            {
                parent.ShowFloatingControl(path, VisualizationType.Dictionary);
            }
        }

        private void buttonMetadata_Click(object sender, System.EventArgs e)
        {
            if (parent != null)
            {
                parent.ShowFloatingControl(path, VisualizationType.Metadata);
            }
        }
    }
}
