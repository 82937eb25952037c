/*
 * A WinForms user control that shows live readings from an Accelerometer component: up to three
 * axis values as text, a dot in a circle for the first two axes, and a sensitivity spinner per
 * axis. The attach and detach handlers check InvokeRequired and run their UI work on the UI thread
 * through Invoke. Acceleration changes are only stored in fields, and a 50 ms timer copies them
 * into labels and repaints the circle. The isInitialized flag blocks those stores until attach
 * setup has finished and is cleared on detach. A toggle button swaps the view for a timeline
 * control fed by the same accelerometer.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using MeldaRel.SharedPhidgets.Utilities;

namespace MeldaRel.SharedPhidgets {
    public class AccelerometerSkin : UserControl, IComponentSkin {
        /// <summary>
        /// Diameter in pixels of the dot. Half of it is subtracted from the computed point so the
        /// dot is centred on that point.
        /// </summary>
        private static readonly int MARKER_SIZE = 10;

        private delegate void AccelerationChangeExecuteDelegate(AccelerationChangeEventArgs e);
        /// <summary>
        /// Control.Invoke needs a delegate, so these wrap AttachExecute and DetachExecute.
        /// </summary>
        private delegate void AttachExecuteDelegate();
        private delegate void DetachExecuteDelegate();

        private ExpandableGroupBox groupBoxAccelerometer;
        private Label labelAxisInfo1;
        private PictureBox pictureBoxAcceleration;
        private Panel panelAccelerometer;
        private GroupBox groupBoxAxis;
        private NumericUpDown numericUpDownAxis1;
        private Label labelAxis1;
        private NumericUpDown numericUpDownAxis3;
        private Label labelAxis3;
        private Label labelAxisInfo3;
        private NumericUpDown numericUpDownAxis2;
        private Label labelAxis2;
        private Label labelAxisInfo2;
        private PictureBox pictureBoxBackground;
        private Button buttonSensitivityHigh;
        private Label label1;
        private Button buttonSensitivityMedium;
        private Button buttonSensitivityLow;
        private System.Windows.Forms.Timer timer;
        private Button buttonTimeline;
        private AccelerometerTimeline accelerometerTimeline;

        private Accelerometer accelerometer;
        private Brush brushCircle;
        private Brush brushDot;
        /// <summary>
        /// Set as the last step of AttachExecute and cleared as the first step of DetachExecute.
        /// While it is false, change events are dropped and the fields below keep their last
        /// values.
        /// </summary>
        private bool isInitialized;
        /// <summary>
        /// Latest reading per axis. The change handler writes these, and timer_Tick and the Paint
        /// handler read them on the UI thread.
        /// </summary>
        private double currentX;
        private double currentY;
        private double currentZ;
        /// <summary>
        /// Created once in the constructor so the Accelerometer setter can remove the same delegate
        /// instances with -=.
        /// </summary>
        private EventHandler accelerometerAttachHandler;
        private EventHandler accelerometerDetachHandler;
        private AccelerationChangeEventHandler accelerometerChangeHandler;

        private IContainer components = null;

        public AccelerometerSkin() {
            accelerometerAttachHandler = new EventHandler(accelerometer_Attach);
            accelerometerDetachHandler = new EventHandler(accelerometer_Detach);
            accelerometerChangeHandler = new AccelerationChangeEventHandler(accelerometer_AccelerationChange);
            brushCircle = new SolidBrush(Color.White);
            brushDot = new SolidBrush(Color.DarkRed);
            InitializeComponent();
            // Makes the circle area square from the start. With the designer sizes, a 231x182
            // background gives a 182x182 circle at left (231-182)/2+7 = 31.
            ResizeAxisArea();
        }

        protected override void Dispose(bool disposing) {
            if (disposing && (components != null)) {
                components.Dispose();
            }
            if (disposing) {
                // Goes through the property setter, which unsubscribes all three handlers from the
                // device component.
                Accelerometer = null;
                brushCircle.Dispose();
                brushDot.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer layout. The timer starts enabled at 50 ms, the panel starts disabled, and the
        /// axis rows start hidden. Each spinner has 3 decimals, an increment of 0.001 and a maximum
        /// of 0.9, with the default minimum of 0.
        /// </summary>
        private void InitializeComponent() {
            this.components = new System.ComponentModel.Container();
            this.timer = new System.Windows.Forms.Timer(this.components);
            this.groupBoxAccelerometer = new MeldaRel.SharedPhidgets.Utilities.ExpandableGroupBox(this.components);
            this.buttonTimeline = new System.Windows.Forms.Button();
            this.accelerometerTimeline = new MeldaRel.SharedPhidgets.AccelerometerTimeline();
            this.panelAccelerometer = new System.Windows.Forms.Panel();
            this.groupBoxAxis = new System.Windows.Forms.GroupBox();
            this.numericUpDownAxis3 = new System.Windows.Forms.NumericUpDown();
            this.labelAxis3 = new System.Windows.Forms.Label();
            this.labelAxisInfo3 = new System.Windows.Forms.Label();
            this.numericUpDownAxis2 = new System.Windows.Forms.NumericUpDown();
            this.labelAxis2 = new System.Windows.Forms.Label();
            this.labelAxisInfo2 = new System.Windows.Forms.Label();
            this.numericUpDownAxis1 = new System.Windows.Forms.NumericUpDown();
            this.labelAxis1 = new System.Windows.Forms.Label();
            this.labelAxisInfo1 = new System.Windows.Forms.Label();
            this.buttonSensitivityHigh = new System.Windows.Forms.Button();
            this.label1 = new System.Windows.Forms.Label();
            this.buttonSensitivityMedium = new System.Windows.Forms.Button();
            this.buttonSensitivityLow = new System.Windows.Forms.Button();
            this.pictureBoxAcceleration = new System.Windows.Forms.PictureBox();
            this.pictureBoxBackground = new System.Windows.Forms.PictureBox();
            this.groupBoxAccelerometer.SuspendLayout();
            this.panelAccelerometer.SuspendLayout();
            this.groupBoxAxis.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownAxis3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownAxis2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownAxis1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxAcceleration)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxBackground)).BeginInit();
            this.SuspendLayout();
            // 
            // timer
            // 
            this.timer.Enabled = true;
            this.timer.Interval = 50;
            this.timer.Tick += new System.EventHandler(this.timer_Tick);
            // 
            // groupBoxAccelerometer
            // 
            this.groupBoxAccelerometer.ControlParentHeight = false;
            this.groupBoxAccelerometer.Controls.Add(this.buttonTimeline);
            this.groupBoxAccelerometer.Controls.Add(this.accelerometerTimeline);
            this.groupBoxAccelerometer.Controls.Add(this.panelAccelerometer);
            this.groupBoxAccelerometer.Dock = System.Windows.Forms.DockStyle.Fill;
            this.groupBoxAccelerometer.Location = new System.Drawing.Point(0, 0);
            this.groupBoxAccelerometer.Name = "groupBoxAccelerometer";
            this.groupBoxAccelerometer.ResizeMode = false;
            this.groupBoxAccelerometer.ResizeModeParent = false;
            this.groupBoxAccelerometer.SetContextMenu = null;
            this.groupBoxAccelerometer.Size = new System.Drawing.Size(463, 222);
            this.groupBoxAccelerometer.TabIndex = 0;
            this.groupBoxAccelerometer.TabStop = false;
            this.groupBoxAccelerometer.Text = "Phidget Accelerometer - Not Attached";
            this.groupBoxAccelerometer.UseCollapseMode = true;
            this.groupBoxAccelerometer.UseMenuMode = false;
            this.groupBoxAccelerometer.CollapseBoxClickedEvent += new MeldaRel.SharedPhidgets.Utilities.ExpandableGroupBox.CollapseBoxClickedEventHandler(this.groupBoxAccelerometer_CollapseBoxClickedEvent);
            // 
            // buttonTimeline
            // 
            this.buttonTimeline.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonTimeline.Font = new System.Drawing.Font("Microsoft Sans Serif", 6.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.buttonTimeline.Location = new System.Drawing.Point(350, 0);
            this.buttonTimeline.Name = "buttonTimeline";
            this.buttonTimeline.Size = new System.Drawing.Size(86, 19);
            this.buttonTimeline.TabIndex = 4;
            this.buttonTimeline.Text = "Show Timeline";
            this.buttonTimeline.UseVisualStyleBackColor = true;
            this.buttonTimeline.Click += new System.EventHandler(this.buttonTimeline_Click);
            // 
            // accelerometerTimeline
            // 
            this.accelerometerTimeline.Accelerometer = null;
            this.accelerometerTimeline.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.accelerometerTimeline.Location = new System.Drawing.Point(119, 0);
            this.accelerometerTimeline.Name = "accelerometerTimeline";
            this.accelerometerTimeline.Size = new System.Drawing.Size(129, 143);
            this.accelerometerTimeline.TabIndex = 3;
            this.accelerometerTimeline.Visible = false;
            // 
            // panelAccelerometer
            // 
            this.panelAccelerometer.Controls.Add(this.groupBoxAxis);
            this.panelAccelerometer.Controls.Add(this.pictureBoxAcceleration);
            this.panelAccelerometer.Controls.Add(this.pictureBoxBackground);
            this.panelAccelerometer.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelAccelerometer.Enabled = false;
            this.panelAccelerometer.Location = new System.Drawing.Point(3, 16);
            this.panelAccelerometer.Name = "panelAccelerometer";
            this.panelAccelerometer.Size = new System.Drawing.Size(457, 203);
            this.panelAccelerometer.TabIndex = 2;
            // 
            // groupBoxAxis
            // 
            this.groupBoxAxis.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.groupBoxAxis.Controls.Add(this.numericUpDownAxis3);
            this.groupBoxAxis.Controls.Add(this.labelAxis3);
            this.groupBoxAxis.Controls.Add(this.labelAxisInfo3);
            this.groupBoxAxis.Controls.Add(this.numericUpDownAxis2);
            this.groupBoxAxis.Controls.Add(this.labelAxis2);
            this.groupBoxAxis.Controls.Add(this.labelAxisInfo2);
            this.groupBoxAxis.Controls.Add(this.numericUpDownAxis1);
            this.groupBoxAxis.Controls.Add(this.labelAxis1);
            this.groupBoxAxis.Controls.Add(this.labelAxisInfo1);
            this.groupBoxAxis.Controls.Add(this.buttonSensitivityHigh);
            this.groupBoxAxis.Controls.Add(this.label1);
            this.groupBoxAxis.Controls.Add(this.buttonSensitivityMedium);
            this.groupBoxAxis.Controls.Add(this.buttonSensitivityLow);
            this.groupBoxAxis.Location = new System.Drawing.Point(244, 5);
            this.groupBoxAxis.Name = "groupBoxAxis";
            this.groupBoxAxis.Size = new System.Drawing.Size(206, 187);
            this.groupBoxAxis.TabIndex = 2;
            this.groupBoxAxis.TabStop = false;
            this.groupBoxAxis.Text = "Axes";
            // 
            // numericUpDownAxis3
            // 
            this.numericUpDownAxis3.DecimalPlaces = 3;
            this.numericUpDownAxis3.Increment = new decimal(new int[] {
            1,
            0,
            0,
            196608});
            this.numericUpDownAxis3.Location = new System.Drawing.Point(139, 66);
            this.numericUpDownAxis3.Maximum = new decimal(new int[] {
            9,
            0,
            0,
            65536});
            this.numericUpDownAxis3.Name = "numericUpDownAxis3";
            this.numericUpDownAxis3.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.numericUpDownAxis3.Size = new System.Drawing.Size(60, 20);
            this.numericUpDownAxis3.TabIndex = 9;
            this.numericUpDownAxis3.Visible = false;
            this.numericUpDownAxis3.ValueChanged += new System.EventHandler(this.numericUpDownAxis3_ValueChanged);
            // 
            // labelAxis3
            // 
            this.labelAxis3.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelAxis3.Location = new System.Drawing.Point(49, 70);
            this.labelAxis3.Name = "labelAxis3";
            this.labelAxis3.Size = new System.Drawing.Size(85, 16);
            this.labelAxis3.TabIndex = 8;
            this.labelAxis3.Visible = false;
            // 
            // labelAxisInfo3
            // 
            this.labelAxisInfo3.AutoSize = true;
            this.labelAxisInfo3.Location = new System.Drawing.Point(7, 70);
            this.labelAxisInfo3.Name = "labelAxisInfo3";
            this.labelAxisInfo3.Size = new System.Drawing.Size(38, 13);
            this.labelAxisInfo3.TabIndex = 7;
            this.labelAxisInfo3.Text = "Axis 3:";
            this.labelAxisInfo3.Visible = false;
            // 
            // numericUpDownAxis2
            // 
            this.numericUpDownAxis2.DecimalPlaces = 3;
            this.numericUpDownAxis2.Increment = new decimal(new int[] {
            1,
            0,
            0,
            196608});
            this.numericUpDownAxis2.Location = new System.Drawing.Point(139, 41);
            this.numericUpDownAxis2.Maximum = new decimal(new int[] {
            9,
            0,
            0,
            65536});
            this.numericUpDownAxis2.Name = "numericUpDownAxis2";
            this.numericUpDownAxis2.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.numericUpDownAxis2.Size = new System.Drawing.Size(60, 20);
            this.numericUpDownAxis2.TabIndex = 6;
            this.numericUpDownAxis2.Visible = false;
            this.numericUpDownAxis2.ValueChanged += new System.EventHandler(this.numericUpDownAxis2_ValueChanged);
            // 
            // labelAxis2
            // 
            this.labelAxis2.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelAxis2.Location = new System.Drawing.Point(49, 45);
            this.labelAxis2.Name = "labelAxis2";
            this.labelAxis2.Size = new System.Drawing.Size(85, 16);
            this.labelAxis2.TabIndex = 5;
            this.labelAxis2.Visible = false;
            // 
            // labelAxisInfo2
            // 
            this.labelAxisInfo2.AutoSize = true;
            this.labelAxisInfo2.Location = new System.Drawing.Point(7, 45);
            this.labelAxisInfo2.Name = "labelAxisInfo2";
            this.labelAxisInfo2.Size = new System.Drawing.Size(38, 13);
            this.labelAxisInfo2.TabIndex = 4;
            this.labelAxisInfo2.Text = "Axis 2:";
            this.labelAxisInfo2.Visible = false;
            // 
            // numericUpDownAxis1
            // 
            this.numericUpDownAxis1.DecimalPlaces = 3;
            this.numericUpDownAxis1.Increment = new decimal(new int[] {
            1,
            0,
            0,
            196608});
            this.numericUpDownAxis1.Location = new System.Drawing.Point(139, 16);
            this.numericUpDownAxis1.Maximum = new decimal(new int[] {
            9,
            0,
            0,
            65536});
            this.numericUpDownAxis1.Name = "numericUpDownAxis1";
            this.numericUpDownAxis1.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.numericUpDownAxis1.Size = new System.Drawing.Size(60, 20);
            this.numericUpDownAxis1.TabIndex = 3;
            this.numericUpDownAxis1.Visible = false;
            this.numericUpDownAxis1.ValueChanged += new System.EventHandler(this.numericUpDownAxis1_ValueChanged);
            // 
            // labelAxis1
            // 
            this.labelAxis1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelAxis1.Location = new System.Drawing.Point(49, 20);
            this.labelAxis1.Name = "labelAxis1";
            this.labelAxis1.Size = new System.Drawing.Size(85, 16);
            this.labelAxis1.TabIndex = 2;
            this.labelAxis1.Visible = false;
            // 
            // labelAxisInfo1
            // 
            this.labelAxisInfo1.AutoSize = true;
            this.labelAxisInfo1.Location = new System.Drawing.Point(7, 20);
            this.labelAxisInfo1.Name = "labelAxisInfo1";
            this.labelAxisInfo1.Size = new System.Drawing.Size(38, 13);
            this.labelAxisInfo1.TabIndex = 1;
            this.labelAxisInfo1.Text = "Axis 1:";
            this.labelAxisInfo1.Visible = false;
            // 
            // buttonSensitivityHigh
            // 
            this.buttonSensitivityHigh.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonSensitivityHigh.Location = new System.Drawing.Point(9, 159);
            this.buttonSensitivityHigh.Name = "buttonSensitivityHigh";
            this.buttonSensitivityHigh.Size = new System.Drawing.Size(59, 22);
            this.buttonSensitivityHigh.TabIndex = 13;
            this.buttonSensitivityHigh.Text = "High";
            this.buttonSensitivityHigh.UseVisualStyleBackColor = true;
            this.buttonSensitivityHigh.Click += new System.EventHandler(this.buttonSensitivityHigh_Click);
            // 
            // label1
            // 
            this.label1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(7, 140);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(95, 13);
            this.label1.TabIndex = 12;
            this.label1.Text = "Sensitivity Presets:";
            // 
            // buttonSensitivityMedium
            // 
            this.buttonSensitivityMedium.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonSensitivityMedium.Location = new System.Drawing.Point(74, 159);
            this.buttonSensitivityMedium.Name = "buttonSensitivityMedium";
            this.buttonSensitivityMedium.Size = new System.Drawing.Size(59, 22);
            this.buttonSensitivityMedium.TabIndex = 11;
            this.buttonSensitivityMedium.Text = "Medium";
            this.buttonSensitivityMedium.UseVisualStyleBackColor = true;
            this.buttonSensitivityMedium.Click += new System.EventHandler(this.buttonSensitivityMedium_Click);
            // 
            // buttonSensitivityLow
            // 
            this.buttonSensitivityLow.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonSensitivityLow.Location = new System.Drawing.Point(139, 159);
            this.buttonSensitivityLow.Name = "buttonSensitivityLow";
            this.buttonSensitivityLow.Size = new System.Drawing.Size(59, 22);
            this.buttonSensitivityLow.TabIndex = 10;
            this.buttonSensitivityLow.Text = "Low";
            this.buttonSensitivityLow.UseVisualStyleBackColor = true;
            this.buttonSensitivityLow.Click += new System.EventHandler(this.buttonSensitivityLow_Click);
            // 
            // pictureBoxAcceleration
            // 
            this.pictureBoxAcceleration.BackColor = System.Drawing.Color.DarkGray;
            this.pictureBoxAcceleration.Location = new System.Drawing.Point(7, 10);
            this.pictureBoxAcceleration.Name = "pictureBoxAcceleration";
            this.pictureBoxAcceleration.Size = new System.Drawing.Size(126, 120);
            this.pictureBoxAcceleration.TabIndex = 0;
            this.pictureBoxAcceleration.TabStop = false;
            this.pictureBoxAcceleration.Paint += new System.Windows.Forms.PaintEventHandler(this.pictureBoxAcceleration_Paint);
            // 
            // pictureBoxBackground
            // 
            this.pictureBoxBackground.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.pictureBoxBackground.BackColor = System.Drawing.Color.DarkGray;
            this.pictureBoxBackground.Location = new System.Drawing.Point(7, 10);
            this.pictureBoxBackground.Name = "pictureBoxBackground";
            this.pictureBoxBackground.Size = new System.Drawing.Size(231, 182);
            this.pictureBoxBackground.TabIndex = 3;
            this.pictureBoxBackground.TabStop = false;
            // 
            // AccelerometerSkin
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.groupBoxAccelerometer);
            this.Name = "AccelerometerSkin";
            this.Size = new System.Drawing.Size(463, 222);
            this.Resize += new System.EventHandler(this.AccelerometerSkin_Resize);
            this.groupBoxAccelerometer.ResumeLayout(false);
            this.panelAccelerometer.ResumeLayout(false);
            this.groupBoxAxis.ResumeLayout(false);
            this.groupBoxAxis.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownAxis3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownAxis2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownAxis1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxAcceleration)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxBackground)).EndInit();
            this.ResumeLayout(false);

        }

        /// <summary>
        /// The getter returns the accelerometer. The setter ignores null and any value whose
        /// runtime type is not exactly Accelerometer, so subclasses are rejected.
        /// </summary>
        [Browsable(false),
        DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public BaseComponent BaseComponent {
            get { return this.accelerometer; }
            set {
                // When Util.InDevelopmentEnvironment is true the value is dropped, so nothing
                // subscribes to a device in that case.
                if ((value == null) || Util.InDevelopmentEnvironment) {
                    return;
                }
                if (value.GetType() == typeof(Accelerometer)) {
                    this.Accelerometer = value as Accelerometer;
                }
            }
        }
        [Category("SharedPhidgets"),
        Description("The accelerometer component to skin.")]
        public Accelerometer Accelerometer {
            get { return this.accelerometer; }
            set {
                // Unhook from the previous component before replacing it, so it stops calling into
                // this control.
                if (null != this.accelerometer) {
                    this.accelerometer.Attach -= this.accelerometerAttachHandler;
                    this.accelerometer.Detach -= this.accelerometerDetachHandler;
                    this.accelerometer.AccelerationChangeAsynchronous -= this.accelerometerChangeHandler;
                }
                this.accelerometer = value;
                if (null != this.accelerometer) {
                    this.accelerometer.Attach += this.accelerometerAttachHandler;
                    this.accelerometer.Detach += this.accelerometerDetachHandler;
                    this.accelerometer.AccelerationChangeAsynchronous += this.accelerometerChangeHandler;
                    // A component that is already attached raises no new Attach event, so setup is
                    // run directly here.
                    if (this.accelerometer.Attached) this.accelerometer_Attach(accelerometer, EventArgs.Empty);
                }
            }
        }

        private void accelerometer_AccelerationChange(object sender, AccelerationChangeEventArgs e) {
            if (!isInitialized) return;
            AccelerationChange(e);
        }
        /// <summary>
        /// Index 0, 1 and 2 map to X, Y and Z, and any other index is ignored. This only writes
        /// fields and touches no control, so it needs no Invoke.
        /// </summary>
        private void AccelerationChange(AccelerationChangeEventArgs e) {
            if (e.Index == 0) {
                currentX = e.Acceleration;
            }
            else if (e.Index == 1) {
                currentY = e.Acceleration;
            }
            else if (e.Index == 2) {
                currentZ = e.Acceleration;
            }

            return;
        }

        private void accelerometer_Attach(object sender, EventArgs e) {
            if (this.InvokeRequired) {
                // Invoke blocks the calling thread until AttachExecute has run on the UI thread.
                this.Invoke(new AttachExecuteDelegate(this.AttachExecute)); }
            else {
                this.AttachExecute(); }
        }
        /// <summary>
        /// Each axis row below the axis count is shown even if reading it threw, because the
        /// exceptions are swallowed inside the try and the Visible assignments come after it.
        /// isInitialized is set last, so readings from change events are only kept after setup is
        /// done.
        /// </summary>
        private void AttachExecute() {
            this.panelAccelerometer.Enabled = true;
            this.groupBoxAccelerometer.Text = "Accelerometer - Serial# " + accelerometer.DeviceDescription.SerialNumber;
            if (accelerometer.GetNumberOfAxes() > 0) {
                try {
                    if (accelerometer.Axes != null && accelerometer.Axes[0] != null) {
                        currentX = accelerometer.Axes[0].Acceleration;
                        this.labelAxis1.Text = currentX.ToString();
                        // Setting Value raises ValueChanged, which writes the sensitivity back to
                        // the device. A value outside 0 to 0.9 is not shown, and the row stays.
                        this.numericUpDownAxis1.Value = (decimal)accelerometer.Axes[0].Sensitivity;
                    }
                }
                catch (NullReferenceException) {
                }
                catch (ArgumentOutOfRangeException) {
                }
                this.labelAxis1.Visible = true;
                this.labelAxisInfo1.Visible = true;
                this.numericUpDownAxis1.Visible = true;
            }
            // Same steps as axis 0, for the second axis and Y.
            if (accelerometer.GetNumberOfAxes() > 1) {
                try {
                    if(accelerometer.Axes != null && accelerometer.Axes[1] != null) {
                        currentY = accelerometer.Axes[1].Acceleration;
                        this.labelAxis2.Text = currentY.ToString();
                        this.numericUpDownAxis2.Value = (decimal)accelerometer.Axes[1].Sensitivity;
                    }
                }
                catch (NullReferenceException) {
                }
                catch (ArgumentOutOfRangeException) {
                }
                this.labelAxis2.Visible = true;
                this.labelAxisInfo2.Visible = true;
                this.numericUpDownAxis2.Visible = true;
            }
            // Same steps for the third axis and Z. Z is shown as text only and is never drawn in
            // the circle.
            if (accelerometer.GetNumberOfAxes() > 2) {
                try {
                    if(accelerometer.Axes != null && accelerometer.Axes[2] != null) {
                        currentZ = accelerometer.Axes[2].Acceleration;
                        this.labelAxis3.Text = currentZ.ToString();
                        this.numericUpDownAxis3.Value = (decimal)accelerometer.Axes[2].Sensitivity;
                    }
                }
                catch (NullReferenceException) {
                }
                catch (ArgumentOutOfRangeException) {
                }
                this.labelAxis3.Visible = true;
                this.labelAxisInfo3.Visible = true;
                this.numericUpDownAxis3.Visible = true;
            }
            this.pictureBoxAcceleration.BackColor = Color.Black;
            this.pictureBoxBackground.BackColor = Color.Black;
            isInitialized = true;
        }

        private void accelerometer_Detach(object sender, EventArgs e) {
            if (this.InvokeRequired) {
                this.Invoke(new DetachExecuteDelegate(this.DetachExecute));
            }
            else {
                this.DetachExecute();
            }
        }
        /// <summary>
        /// Clearing the flag first drops change events that arrive while the rows are being hidden.
        /// The current fields keep their last values.
        /// </summary>
        private void DetachExecute() {
            isInitialized = false;

            this.labelAxis1.Visible = false;
            this.labelAxisInfo1.Visible = false;
            this.numericUpDownAxis1.Visible = false;
            this.labelAxis2.Visible = false;
            this.labelAxisInfo2.Visible = false;
            this.numericUpDownAxis2.Visible = false;
            this.labelAxis3.Visible = false;
            this.labelAxisInfo3.Visible = false;
            this.numericUpDownAxis3.Visible = false;

            this.pictureBoxAcceleration.BackColor = Color.DarkGray;
            this.pictureBoxBackground.BackColor = Color.DarkGray;

            this.groupBoxAccelerometer.Text = "Accelerometer - Not Attached";
            this.panelAccelerometer.Enabled = false;
        }

        /// <summary>
        /// Draws a white circle inset 3 px. The dot is drawn only while the component is attached.
        /// (W-8)/2 uses integer division. For W=182 it is 87, so currentX=0.5 gives x = 91 + 43 - 5
        /// = 129. A reading of ±1 lands near the rim, and larger readings fall outside the circle.
        /// </summary>
        private void pictureBoxAcceleration_Paint(object sender, PaintEventArgs e) {
            e.Graphics.FillEllipse(brushCircle, new Rectangle(3, 3, pictureBoxAcceleration.Width - 6, pictureBoxAcceleration.Height - 6));
            if (accelerometer != null) {
                if (accelerometer.Attached) {
                    int x = pictureBoxAcceleration.Width / 2 + (int)(currentX * ((pictureBoxAcceleration.Width - 8) / 2));
                    x -= AccelerometerSkin.MARKER_SIZE / 2;
                    int y = pictureBoxAcceleration.Height / 2 + (int)(currentY * ((pictureBoxAcceleration.Height - 8) / 2));
                    y -= AccelerometerSkin.MARKER_SIZE / 2;
                    e.Graphics.FillEllipse(brushDot, new Rectangle(x, y, AccelerometerSkin.MARKER_SIZE, AccelerometerSkin.MARKER_SIZE));
                }
            }
        }

        /// <summary>
        /// The control height follows the group box's collapsed or full height, so the parent
        /// layout shrinks or grows with it.
        /// </summary>
        private void groupBoxAccelerometer_CollapseBoxClickedEvent(object sender) {
            if (groupBoxAccelerometer.IsCollapsed)
                this.Height = groupBoxAccelerometer.CollapsedHeight;
            else
                this.Height = groupBoxAccelerometer.FullHeight;
        }

        private void AccelerometerSkin_Resize(object sender, EventArgs e) {
            ResizeAxisArea();
        }

        /// <summary>
        /// Fits the largest square into the background and centres it along the longer side. For
        /// 231x182 the square is 182 wide and is centred horizontally.
        /// </summary>
        private void ResizeAxisArea() {
            if (pictureBoxBackground.Width >= pictureBoxBackground.Height) {
                pictureBoxAcceleration.Height = pictureBoxBackground.Height;
                pictureBoxAcceleration.Width = pictureBoxBackground.Height;
                pictureBoxAcceleration.Left = (pictureBoxBackground.Width - pictureBoxAcceleration.Width) / 2 + pictureBoxBackground.Left;
                pictureBoxAcceleration.Top = pictureBoxBackground.Top;
            }
            else {
                pictureBoxAcceleration.Height = pictureBoxBackground.Width;
                pictureBoxAcceleration.Width = pictureBoxBackground.Width;
                pictureBoxAcceleration.Left = pictureBoxBackground.Left;
                pictureBoxAcceleration.Top = (pictureBoxBackground.Height - pictureBoxAcceleration.Height) / 2 + pictureBoxBackground.Top;
            }
            this.Invalidate();
        }
        /// <summary>
        /// Fires for user edits and also when code sets Value, as in attach and the presets. Each
        /// one writes the sensitivity to the device. The axis count check skips spinners that have
        /// no axis on the device.
        /// </summary>
        private void numericUpDownAxis1_ValueChanged(object sender, EventArgs e) {
            if(accelerometer != null && accelerometer.Axes.Count > 0)
                accelerometer.Axes[0].Sensitivity = (double)numericUpDownAxis1.Value;
        }
        private void numericUpDownAxis2_ValueChanged(object sender, EventArgs e) {
            if (accelerometer != null && accelerometer.Axes.Count > 1)
                accelerometer.Axes[1].Sensitivity = (double)numericUpDownAxis2.Value;
        }
        private void numericUpDownAxis3_ValueChanged(object sender, EventArgs e) {
            if (accelerometer != null && accelerometer.Axes.Count > 2)
                accelerometer.Axes[2].Sensitivity = (double)numericUpDownAxis3.Value;
        }
        /// <summary>
        /// Each assignment raises ValueChanged, which pushes the value to the device. If a spinner
        /// already holds 0, NumericUpDown raises no event and that axis is not rewritten. The same
        /// holds for the other presets.
        /// </summary>
        private void buttonSensitivityHigh_Click(object sender, EventArgs e) {
            numericUpDownAxis1.Value = 0.000m;
            numericUpDownAxis2.Value = 0.000m;
            numericUpDownAxis3.Value = 0.000m;
        }
        private void buttonSensitivityMedium_Click(object sender, EventArgs e) {
            numericUpDownAxis1.Value = .05m;
            numericUpDownAxis2.Value = .05m;
            numericUpDownAxis3.Value = .05m;
        }
        private void buttonSensitivityLow_Click(object sender, EventArgs e) {
            numericUpDownAxis1.Value = .1m;
            numericUpDownAxis2.Value = .1m;
            numericUpDownAxis3.Value = .1m;
        }

        /// <summary>
        /// Runs from construction, whether or not a device is attached. When detached the labels
        /// are hidden and the dot is not drawn, so these updates show nothing.
        /// </summary>
        private void timer_Tick(object sender, EventArgs e) {
            this.labelAxis1.Text = currentX.ToString();
            this.labelAxis2.Text = currentY.ToString();
            this.labelAxis3.Text = currentZ.ToString();
            pictureBoxAcceleration.Invalidate();
        }

        /// <summary>
        /// The timeline is placed over the whole control. It is given the accelerometer only while
        /// it is visible and is set to null when hidden.
        /// </summary>
        private void buttonTimeline_Click(object sender, EventArgs e) {
            if (!accelerometerTimeline.Visible) {
                accelerometerTimeline.Left = 0;
                accelerometerTimeline.Top = 0;
                accelerometerTimeline.Width = this.Width;
                accelerometerTimeline.Height = this.Height;
                buttonTimeline.Text = "Show Interface Skin";
                accelerometerTimeline.Accelerometer = Accelerometer;
                accelerometerTimeline.Visible = true;
            }
            else {
                buttonTimeline.Text = "Show Timeline";
                accelerometerTimeline.Accelerometer = null;
                accelerometerTimeline.Visible = false;
            }
        }
    }
}
