/*
 * Simulates a Phidget accelerometer as a WinForms control that writes slider positions into the
 * shared dictionary through a SimulationBaseComponent. The constructor takes the dictionary from
 * the connection singleton and follows its Opened and Closed events. Those events enable the panel
 * and, with AutoAttach set, attach on open. Attaching runs SetAttachedUnsafe on the UI thread: it
 * picks a serial, sets the axis count from the type combo and sets the device description, then
 * the base component raises Attach, whose handler publishes the first entries. After that, each
 * slider movement goes through axisTrackBar_ValueChanged, which weighs it against lastAcceleration
 * and the axis's sensitivity before publishing.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using MeldaRel.Networking;
using MeldaRel.SharedPhidgets.Utilities;

namespace MeldaRel.SharedPhidgets.Simulation
{
    /// <summary>
    /// Simulation of a Phidget accelerometer with two or three axes. A person moves a slider per
    /// axis; its position, -1000 to 1000, is published as "acceleration/N" in g, -1.0 to 1.0,
    /// whenever it has moved by at least the axis's "sensitivity/N" from the value last published.
    /// </summary>
    public class SimulationAccelerometer : System.Windows.Forms.UserControl, ISimulation
    {
        /// <summary>
        /// Holds the device description and the attached flag; every value this control publishes
        /// is written through it under the device's path.
        /// </summary>
        SimulationBaseComponent baseComponent;

        string deviceName = "Accelerometer";

        bool autoAttach = false;
        bool silentAttach = false;

        SharedDictionary sharedDictionary;
        /// <summary>
        /// Axes currently simulated, 2 or 3; InitControls sets it on attach, and it bounds both the
        /// publishing loop and which slider events count.
        /// </summary>
        int numberAxes = 3;

        /// <summary>
        /// Sliders in axis order X, Y, Z, so an index into this array is the N used in
        /// "acceleration/N" and "sensitivity/N".
        /// </summary>
        AdvancedTrackBar[] trackbarAxis;
        /// <summary>
        /// Last value published per axis, in g, and the base of the sensitivity test; it is sized
        /// for three axes whatever numberAxes is.
        /// </summary>
        double[] lastAcceleration = new double[3];

        /// <summary>
        /// Parameterless delegates let Invoke run attach and detach on the UI thread.
        /// </summary>
        private delegate void SetAttachedCallback();
        private delegate void SetDetachedCallback();

        private System.ComponentModel.IContainer components = null;

        public SimulationAccelerometer()
        {
            InitializeComponent();
            trackbarAxis = new AdvancedTrackBar[] { trackBarX, trackBarY, trackBarZ };

            sharedDictionary = ConnectionSingleton.Instance.GetSharedDictionary();
            // These handlers are removed again in Dispose.
            sharedDictionary.Opened += new EventHandler(sharedDictionary_Opened);
            sharedDictionary.Closed += new EventHandler(sharedDictionary_Closed);

            baseComponent = new SimulationBaseComponent();
            baseComponent.Attach += new EventHandler(baseComponent_Attach);
            baseComponent.Detach += new EventHandler(baseComponent_Detach);

            // An already open dictionary raises no Opened event, so the panel would stay disabled
            // without this check.
            if (sharedDictionary.Status == ConnectionStatus.Open)
                EnableControls(true);
        }

        private void sharedDictionary_Closed(object sender, EventArgs e)
        {
            EnableControls(false);
        }

        private void sharedDictionary_Opened(object sender, EventArgs e)
        {
            EnableControls(true);

            if (autoAttach)
            {
                SetAttached();
            }
        }

        public void EnableControls(bool state)
        {
            // Dictionary Opened and Closed events may arrive off the UI thread.
            if (this.InvokeRequired)
            {
                // Re-enters this method by name on the UI thread with the same argument, then
                // returns so the panel is not touched from the calling thread.
                SafeInvokeHelper.Invoke(this, "EnableControls", new object[] { state });
                return;
            }

            this.panelBackground.Enabled = state;
        }

        /// <summary>
        /// The serial names the device path, so a new value is ignored while attached.
        /// </summary>
        public string Serial
        {
            get { return comboBoxSerial.Text; }
            set
            {
                if (!baseComponent.Attached)
                    comboBoxSerial.Text = value;
            }
        }

        [Description("Set to true to prevent the control from opening any controls or windows once attached.")]
        public bool SilentAttach
        {
            get { return silentAttach; }
            set { silentAttach = value; }
        }

        [Description("Set to true to automatically attach the device when the dictionary is opened.")]
        public bool AutoAttach
        {
            get { return autoAttach; }
            set { autoAttach = value; }
        }

        void baseComponent_Detach(object sender, EventArgs e)
        {
            buttonAttach.Enabled = true;
            buttonDetach.Enabled = false;
            comboBoxSerial.Enabled = true;
            panelSimulation.Enabled = false;
            this.comboBoxType.Enabled = true;

            // Detaching unlocks serial and type again, so the next attach may describe a different
            // device.
            labelStatus.BackColor = Constants.COLOR_RED;
            labelStatus.Text = "Detached";
            this.expandableGroupBox.Text = "Simulation: " + this.deviceName + " (" + this.Serial + ") - Detached";
        }

        /// <summary>
        /// Publishes metadata, the revision number, the number of axes and, for each axis, the
        /// slider's acceleration and a sensitivity of 0, so every movement is reported.
        /// </summary>
        void baseComponent_Attach(object sender, EventArgs e)
        {
            baseComponent.NotifySharedDictionary("metadata/simulation", true);
            string revisionString = "$Revision: 818 $";
            // The two replacements strip the keyword markers, leaving "818" as the published
            // version.
            revisionString = revisionString.Replace("$Revision: ", ""); revisionString = revisionString.Replace(" $", "");
            baseComponent.NotifySharedDictionary("version", revisionString);
            baseComponent.NotifySharedDictionary("metadata/owner", "");
            // Published before the per-axis values, so a reader can size its axes first.
            baseComponent.NotifySharedDictionary("axescount", numberAxes);

            for (int i = 0; i < numberAxes; i++)
            {
                // A slider at -250 gives -0.25 g, which also becomes the base for the next
                // sensitivity comparison.
                lastAcceleration[i] = trackbarAxis[i].Value / 1000.0;
                baseComponent.NotifySharedDictionary("acceleration/" + i, lastAcceleration[i]);
                // A sensitivity of 0 lets every movement through until a component writes a larger
                // value.
                baseComponent.NotifySharedDictionary("sensitivity/" + i, 0.0);
            }

            buttonAttach.Enabled = false;
            buttonDetach.Enabled = true;
            comboBoxSerial.Enabled = false;
            panelSimulation.Enabled = true;
            this.comboBoxType.Enabled = false;

            labelStatus.BackColor = Constants.COLOR_GREEN;
            labelStatus.Text = "Attached";
            this.expandableGroupBox.Text = "Simulation: " + this.deviceName + " (" + this.Serial + ") - Attached";
        }

        private void buttonAttach_Click(object sender, EventArgs e)
        {
            SetAttached();
        }

        public void SetAttached()
        {
            // Attach can start from the dictionary's Opened event, off the UI thread; Invoke runs
            // it on the UI thread and waits for it to finish.
            if (this.InvokeRequired)
            {
                SetAttachedCallback d = new SetAttachedCallback(SetAttachedUnsafe);
                this.Invoke(d, new object[] { });
            }
            else
            {
                SetAttachedUnsafe();
            }
        }

        /// <summary>
        /// The number of axes is chosen by the type combo before the device is described, since
        /// the Attach handler publishes it.
        /// </summary>
        private void SetAttachedUnsafe()
        {
            // An empty serial gets a random number from Util.GetRandomInt(1000, 100000), which is
            // then kept in the combo.
            if (this.comboBoxSerial.Text == "")
            {
                this.comboBoxSerial.Text = Util.GetRandomInt(1000, 100000).ToString();
            }

            // "2 Axes" gives 2; any other text, including "3 Axes" or typed text, gives 3.
            InitControls(this.comboBoxType.Text.StartsWith("2") ? 2 : 3);

            this.baseComponent.DeviceDescription = new DeviceDescription(Constants.PHIDGET_ACCELEROMETER,
                                                       this.comboBoxSerial.Text);
            this.baseComponent.SetAttached();
        }

        public void SetDetached()
        {
            if (this.InvokeRequired)
            {
                // The base component's SetDetached runs on the UI thread, so its Detach handler
                // may update the controls.
                SetDetachedCallback d = new SetDetachedCallback(this.baseComponent.SetDetached);
                this.Invoke(d, new object[] { });
            }
            else
            {
                this.baseComponent.SetDetached();
            }
        }

        private void buttonDetach_Click(object sender, EventArgs e)
        {
            SetDetached();
        }

        /// <summary>
        /// Shows the slider of the third axis only for a three-axis device.
        /// </summary>
        public void InitControls(int numAxes)
        {
            numberAxes = numAxes;
            this.labelZ.Visible = numAxes > 2;
            this.trackBarZ.Visible = numAxes > 2;
        }

        /// <summary>
        /// Publishes the slider's axis unless it has moved less than the axis's sensitivity, which
        /// a component may have written, from the value last published.
        /// </summary>
        private void axisTrackBar_ValueChanged(object sender, System.EventArgs e)
        {
            // The sender's position is the axis; the hidden Z slider of a two-axis device gives
            // index 2, which the test below skips.
            int index = Array.IndexOf(trackbarAxis, sender);
            if (!baseComponent.Attached || index >= numberAxes)
                return;

            double acceleration = trackbarAxis[index].Value / 1000.0;
            // The sensitivity is read back on every movement, so a value a component writes takes
            // effect at once; a missing entry lets every change through. With 0.05 written and
            // 0.30 last published, 0.33 is held back (0.03 < 0.05) and 0.36 is published.
            object sensitivity = sharedDictionary[baseComponent.DeviceDescription.Path + "/sensitivity/" + index];
            if (sensitivity != null && Math.Abs(acceleration - lastAcceleration[index]) < Convert.ToDouble(sensitivity))
                return;

            // Only a published value moves the base, so small steps add up until together they
            // pass the sensitivity.
            lastAcceleration[index] = acceleration;
            baseComponent.NotifySharedDictionary("acceleration/" + index, acceleration);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            // A closed simulation no longer follows the dictionary, so a reopen cannot attach it.
            sharedDictionary.Opened -= new EventHandler(sharedDictionary_Opened);
            sharedDictionary.Closed -= new EventHandler(sharedDictionary_Closed);
            base.Dispose(disposing);
        }

        #region Component Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.expandableGroupBox = new MeldaRel.SharedPhidgets.Utilities.ExpandableGroupBox(this.components);
            this.panelBackground = new System.Windows.Forms.Panel();
            this.comboBoxType = new System.Windows.Forms.ComboBox();
            this.labelType = new System.Windows.Forms.Label();
            this.labelStatus = new System.Windows.Forms.Label();
            this.comboBoxSerial = new System.Windows.Forms.ComboBox();
            this.buttonDetach = new System.Windows.Forms.Button();
            this.buttonAttach = new System.Windows.Forms.Button();
            this.panelSimulation = new System.Windows.Forms.Panel();
            this.groupBoxAxes = new System.Windows.Forms.GroupBox();
            this.labelZ = new System.Windows.Forms.Label();
            this.trackBarZ = new MeldaRel.SharedPhidgets.Utilities.AdvancedTrackBar();
            this.labelY = new System.Windows.Forms.Label();
            this.trackBarY = new MeldaRel.SharedPhidgets.Utilities.AdvancedTrackBar();
            this.labelX = new System.Windows.Forms.Label();
            this.trackBarX = new MeldaRel.SharedPhidgets.Utilities.AdvancedTrackBar();
            this.labelSerial = new System.Windows.Forms.Label();
            this.expandableGroupBox.SuspendLayout();
            this.panelBackground.SuspendLayout();
            this.panelSimulation.SuspendLayout();
            this.groupBoxAxes.SuspendLayout();
            this.SuspendLayout();
            // 
            // expandableGroupBox
            // 
            this.expandableGroupBox.ControlParentHeight = true;
            this.expandableGroupBox.Controls.Add(this.panelBackground);
            this.expandableGroupBox.Dock = System.Windows.Forms.DockStyle.Fill;
            this.expandableGroupBox.Location = new System.Drawing.Point(0, 0);
            this.expandableGroupBox.Name = "expandableGroupBox";
            this.expandableGroupBox.Padding = new System.Windows.Forms.Padding(6);
            this.expandableGroupBox.ResizeMode = true;
            this.expandableGroupBox.ResizeModeParent = true;
            this.expandableGroupBox.SetContextMenu = null;
            this.expandableGroupBox.Size = new System.Drawing.Size(335, 235);
            this.expandableGroupBox.TabIndex = 1;
            this.expandableGroupBox.TabStop = false;
            this.expandableGroupBox.Text = "Simulation: Accelerometer";
            this.expandableGroupBox.UseCollapseMode = true;
            this.expandableGroupBox.UseMenuMode = false;
            // 
            // panelBackground
            // 
            this.panelBackground.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(64)))), ((int)(((byte)(64)))));
            this.panelBackground.Controls.Add(this.comboBoxType);
            this.panelBackground.Controls.Add(this.labelType);
            this.panelBackground.Controls.Add(this.labelStatus);
            this.panelBackground.Controls.Add(this.comboBoxSerial);
            this.panelBackground.Controls.Add(this.buttonDetach);
            this.panelBackground.Controls.Add(this.buttonAttach);
            this.panelBackground.Controls.Add(this.panelSimulation);
            this.panelBackground.Controls.Add(this.labelSerial);
            this.panelBackground.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelBackground.Enabled = false;
            this.panelBackground.Location = new System.Drawing.Point(6, 19);
            this.panelBackground.Name = "panelBackground";
            this.panelBackground.Padding = new System.Windows.Forms.Padding(5);
            this.panelBackground.Size = new System.Drawing.Size(323, 210);
            this.panelBackground.TabIndex = 0;
            // 
            // comboBoxType
            // 
            this.comboBoxType.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.comboBoxType.FormattingEnabled = true;
            this.comboBoxType.Items.AddRange(new object[] {
            "3 Axes",
            "2 Axes"});
            this.comboBoxType.Location = new System.Drawing.Point(177, 20);
            this.comboBoxType.Name = "comboBoxType";
            this.comboBoxType.Size = new System.Drawing.Size(66, 21);
            this.comboBoxType.TabIndex = 6;
            this.comboBoxType.Text = "3 Axes";
            // 
            // labelType
            // 
            this.labelType.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.labelType.AutoSize = true;
            this.labelType.ForeColor = System.Drawing.Color.White;
            this.labelType.Location = new System.Drawing.Point(174, 4);
            this.labelType.Name = "labelType";
            this.labelType.Size = new System.Drawing.Size(34, 13);
            this.labelType.TabIndex = 7;
            this.labelType.Text = "Type:";
            // 
            // labelStatus
            // 
            this.labelStatus.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(225)))), ((int)(((byte)(192)))), ((int)(((byte)(181)))));
            this.labelStatus.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.labelStatus.Location = new System.Drawing.Point(108, 6);
            this.labelStatus.Name = "labelStatus";
            this.labelStatus.Size = new System.Drawing.Size(63, 21);
            this.labelStatus.TabIndex = 4;
            this.labelStatus.Text = "Detached";
            this.labelStatus.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // comboBoxSerial
            // 
            this.comboBoxSerial.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.comboBoxSerial.FormattingEnabled = true;
            this.comboBoxSerial.Location = new System.Drawing.Point(249, 20);
            this.comboBoxSerial.Name = "comboBoxSerial";
            this.comboBoxSerial.Size = new System.Drawing.Size(66, 21);
            this.comboBoxSerial.TabIndex = 3;
            // 
            // buttonDetach
            // 
            this.buttonDetach.Enabled = false;
            this.buttonDetach.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.buttonDetach.Location = new System.Drawing.Point(55, 6);
            this.buttonDetach.Name = "buttonDetach";
            this.buttonDetach.Size = new System.Drawing.Size(47, 21);
            this.buttonDetach.TabIndex = 2;
            this.buttonDetach.Text = "Detach";
            this.buttonDetach.UseVisualStyleBackColor = true;
            this.buttonDetach.Click += new System.EventHandler(this.buttonDetach_Click);
            // 
            // buttonAttach
            // 
            this.buttonAttach.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.buttonAttach.Location = new System.Drawing.Point(4, 6);
            this.buttonAttach.Name = "buttonAttach";
            this.buttonAttach.Size = new System.Drawing.Size(45, 21);
            this.buttonAttach.TabIndex = 1;
            this.buttonAttach.Text = "Attach";
            this.buttonAttach.UseVisualStyleBackColor = true;
            this.buttonAttach.Click += new System.EventHandler(this.buttonAttach_Click);
            // 
            // panelSimulation
            // 
            this.panelSimulation.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.panelSimulation.BackColor = System.Drawing.SystemColors.Control;
            this.panelSimulation.Controls.Add(this.groupBoxAxes);
            this.panelSimulation.Enabled = false;
            this.panelSimulation.Location = new System.Drawing.Point(4, 47);
            this.panelSimulation.Name = "panelSimulation";
            this.panelSimulation.Padding = new System.Windows.Forms.Padding(8);
            this.panelSimulation.Size = new System.Drawing.Size(315, 159);
            this.panelSimulation.TabIndex = 0;
            // 
            // groupBoxAxes
            // 
            this.groupBoxAxes.Controls.Add(this.labelZ);
            this.groupBoxAxes.Controls.Add(this.trackBarZ);
            this.groupBoxAxes.Controls.Add(this.labelY);
            this.groupBoxAxes.Controls.Add(this.trackBarY);
            this.groupBoxAxes.Controls.Add(this.labelX);
            this.groupBoxAxes.Controls.Add(this.trackBarX);
            this.groupBoxAxes.Dock = System.Windows.Forms.DockStyle.Fill;
            this.groupBoxAxes.Location = new System.Drawing.Point(8, 8);
            this.groupBoxAxes.Name = "groupBoxAxes";
            this.groupBoxAxes.Size = new System.Drawing.Size(299, 143);
            this.groupBoxAxes.TabIndex = 0;
            this.groupBoxAxes.TabStop = false;
            this.groupBoxAxes.Text = "Acceleration (1000 = 1 g)";
            // 
            // labelZ
            // 
            this.labelZ.AutoSize = true;
            this.labelZ.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelZ.Location = new System.Drawing.Point(9, 106);
            this.labelZ.Name = "labelZ";
            this.labelZ.Size = new System.Drawing.Size(15, 15);
            this.labelZ.TabIndex = 5;
            this.labelZ.Text = "Z";
            // 
            // trackBarZ
            // 
            this.trackBarZ.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.trackBarZ.AutoFeedback = true;
            this.trackBarZ.Location = new System.Drawing.Point(28, 98);
            this.trackBarZ.Maximum = 1000;
            this.trackBarZ.Minimum = -1000;
            this.trackBarZ.Name = "trackBarZ";
            this.trackBarZ.ShowTooltip = true;
            this.trackBarZ.Size = new System.Drawing.Size(263, 36);
            this.trackBarZ.TabIndex = 4;
            this.trackBarZ.Value = 0;
            this.trackBarZ.ValueChanged += new System.EventHandler(this.axisTrackBar_ValueChanged);
            // 
            // labelY
            // 
            this.labelY.AutoSize = true;
            this.labelY.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelY.Location = new System.Drawing.Point(9, 66);
            this.labelY.Name = "labelY";
            this.labelY.Size = new System.Drawing.Size(15, 15);
            this.labelY.TabIndex = 3;
            this.labelY.Text = "Y";
            // 
            // trackBarY
            // 
            this.trackBarY.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.trackBarY.AutoFeedback = true;
            this.trackBarY.Location = new System.Drawing.Point(28, 58);
            this.trackBarY.Maximum = 1000;
            this.trackBarY.Minimum = -1000;
            this.trackBarY.Name = "trackBarY";
            this.trackBarY.ShowTooltip = true;
            this.trackBarY.Size = new System.Drawing.Size(263, 36);
            this.trackBarY.TabIndex = 2;
            this.trackBarY.Value = 0;
            this.trackBarY.ValueChanged += new System.EventHandler(this.axisTrackBar_ValueChanged);
            // 
            // labelX
            // 
            this.labelX.AutoSize = true;
            this.labelX.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelX.Location = new System.Drawing.Point(9, 26);
            this.labelX.Name = "labelX";
            this.labelX.Size = new System.Drawing.Size(15, 15);
            this.labelX.TabIndex = 1;
            this.labelX.Text = "X";
            // 
            // trackBarX
            // 
            this.trackBarX.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.trackBarX.AutoFeedback = true;
            this.trackBarX.Location = new System.Drawing.Point(28, 18);
            this.trackBarX.Maximum = 1000;
            this.trackBarX.Minimum = -1000;
            this.trackBarX.Name = "trackBarX";
            this.trackBarX.ShowTooltip = true;
            this.trackBarX.Size = new System.Drawing.Size(263, 36);
            this.trackBarX.TabIndex = 0;
            this.trackBarX.Value = 0;
            this.trackBarX.ValueChanged += new System.EventHandler(this.axisTrackBar_ValueChanged);
            // 
            // labelSerial
            // 
            this.labelSerial.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.labelSerial.AutoSize = true;
            this.labelSerial.ForeColor = System.Drawing.Color.White;
            this.labelSerial.Location = new System.Drawing.Point(246, 4);
            this.labelSerial.Name = "labelSerial";
            this.labelSerial.Size = new System.Drawing.Size(36, 13);
            this.labelSerial.TabIndex = 5;
            this.labelSerial.Text = "Serial:";
            // 
            // SimulationAccelerometer
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.expandableGroupBox);
            this.Name = "SimulationAccelerometer";
            this.Size = new System.Drawing.Size(335, 235);
            this.expandableGroupBox.ResumeLayout(false);
            this.panelBackground.ResumeLayout(false);
            this.panelBackground.PerformLayout();
            this.panelSimulation.ResumeLayout(false);
            this.groupBoxAxes.ResumeLayout(false);
            this.groupBoxAxes.PerformLayout();
            this.ResumeLayout(false);

        }
        #endregion

        private MeldaRel.SharedPhidgets.Utilities.ExpandableGroupBox expandableGroupBox;
        private System.Windows.Forms.Panel panelBackground;
        private System.Windows.Forms.Label labelStatus;
        private System.Windows.Forms.ComboBox comboBoxSerial;
        private System.Windows.Forms.Button buttonDetach;
        private System.Windows.Forms.Button buttonAttach;
        private System.Windows.Forms.Panel panelSimulation;
        private System.Windows.Forms.Label labelSerial;
        private System.Windows.Forms.ComboBox comboBoxType;
        private System.Windows.Forms.Label labelType;
        private System.Windows.Forms.GroupBox groupBoxAxes;
        private System.Windows.Forms.Label labelX;
        private MeldaRel.SharedPhidgets.Utilities.AdvancedTrackBar trackBarX;
        private System.Windows.Forms.Label labelY;
        private MeldaRel.SharedPhidgets.Utilities.AdvancedTrackBar trackBarY;
        private System.Windows.Forms.Label labelZ;
        private MeldaRel.SharedPhidgets.Utilities.AdvancedTrackBar trackBarZ;
    }
}
