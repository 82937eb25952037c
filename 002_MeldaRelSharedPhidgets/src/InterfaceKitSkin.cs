/*
 * Shows a live view of one interface kit device in a WinForms control: a column of output check
 * boxes, a column of input labels and a row per sensor with a read-only bar and its reading.
 * Assigning the InterfaceKit property subscribes to the device's attach, detach, input, output and
 * sensor events. Each event handler moves its work onto the UI thread before touching controls.
 * Attach rebuilds every per-channel control from the device's counts, and detach greys them out. A
 * timer fades the colour of each sensor reading back to the normal background after it changes.
 * Clicking an output box writes its state back to the device.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Threading;
using MeldaRel.SharedPhidgets.Utilities;

namespace MeldaRel.SharedPhidgets
{
    /// <summary>
    /// Displays the inputs, outputs and sensors of an interface kit.
    /// </summary>
    public class InterfaceKitSkin : UserControl, MeldaRel.SharedPhidgets.IComponentSkin
    {
        #region Interface Form Controls
        private System.Windows.Forms.GroupBox sensorsGroupBox;
        private System.Windows.Forms.Panel sensorsPanel;
        private System.Windows.Forms.Timer changeSensorColorTimer;
        private System.Windows.Forms.GroupBox outputsGroupBox;
        private System.Windows.Forms.GroupBox inputsGroupBox;
        private System.Windows.Forms.Panel outputsPanel;
        private System.Windows.Forms.Panel inputsPanel;
        private System.Windows.Forms.ToolTip toolTip1;
        private System.Windows.Forms.Panel sensorLabelsPanel;
        private System.Windows.Forms.Label lbl_SensorValue;
        private MeldaRel.SharedPhidgets.Utilities.ExpandableGroupBox InterfaceKitGroupBox;
        #endregion

        /// <summary>
        ///  Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components;

        /// <summary>
        /// The kit being shown; null when none is assigned, and every device-facing method checks
        /// for that before use.
        /// </summary>
        private SharedPhidgets.InterfaceKit ik;
        /// <summary>
        /// Per-channel control arrays, indexed by the device's channel number; they are rebuilt
        /// together on attach and set to null whenever the kit is replaced.
        /// </summary>
        private System.Windows.Forms.CheckBox[] outputCheckBoxes;
        private System.Windows.Forms.Label[] inputLabels;
        private System.Windows.Forms.Label[] sensorLabels;
        /// <summary>
        /// Remaining fade steps per sensor, from 10 down to 0; the colour timer turns each step
        /// into a background blend.
        /// </summary>
        private int[] sensorChangeCountDown;
        private int[] inputChangeCountDown;
        private MeldaRel.SharedPhidgets.Utilities.AdvancedTrackBar[] sensorTrackBars;
        private System.Windows.Forms.Label[] sensorTrackBarLabels;
        private System.Windows.Forms.ComboBox[] sensorComboBoxes;
        private System.Windows.Forms.TrackBar[] sensorMinTrackBars;
        private System.Windows.Forms.TrackBar[] sensorMaxTrackBars;

        /// <summary>
        /// Delegates are held in fields so that the very same instances can later be removed with
        /// -= when the kit is swapped; a freshly created delegate would still remove a matching
        /// target, but keeping one copy makes the pairing plain.
        /// </summary>
        private EventHandler ik_AttachHandler;
        private EventHandler ik_DetachHandler;
        private SharedPhidgets.BitStateChangeEventHandler ik_InputChangeHandler;
        private SharedPhidgets.BitStateChangeEventHandler ik_OutputChangeHandler;
        private SharedPhidgets.IndexSensorChangeEventHandler ik_SensorChangeHandler;
        private EventHandler outputCheckBox_ClickHandler;
        private MouseEventHandler outputCheckBox_MouseUpHandler;
        private EventHandler sensorComboBoxes_SelectedIndexChangedHandler;
        private EventHandler sensorMinTrackBars_ScrollHandler;
        private System.Windows.Forms.Panel panel;
        private EventHandler sensorMaxTrackBars_ScrollHandler;

        /// <summary>
        /// Builds the designer layout, then creates each handler delegate once, before any kit can
        /// be assigned and subscribed.
        /// </summary>
        public InterfaceKitSkin()
        {
            // This call is required by the Windows.Forms Designer.
            InitializeComponent();

            ik_AttachHandler = new EventHandler(ik_Attach);
            ik_DetachHandler = new EventHandler(ik_Detach);
            ik_InputChangeHandler = new BitStateChangeEventHandler(ik_InputChange);
            ik_OutputChangeHandler = new BitStateChangeEventHandler(ik_OutputChange);
            ik_SensorChangeHandler = new IndexSensorChangeEventHandler(ik_SensorChange);
            outputCheckBox_ClickHandler = new EventHandler(outputCheckBox_Click);
            outputCheckBox_MouseUpHandler = new MouseEventHandler(outputCheckBox_MouseUp);
            sensorComboBoxes_SelectedIndexChangedHandler = new EventHandler(sensorComboBoxes_SelectedIndexChanged);
            sensorMinTrackBars_ScrollHandler = new EventHandler(sensorMinTrackBars_Scroll);
            sensorMaxTrackBars_ScrollHandler = new EventHandler(sensorMaxTrackBars_Scroll);
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // Clearing the kit through its property unsubscribes every device event, so a disposed
            // control is no longer called back from the device.
            if (disposing)
            {
                InterfaceKit = null;
                if (components != null) 
                {
                    components.Dispose();
                }
            }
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
            this.changeSensorColorTimer = new System.Windows.Forms.Timer(this.components);
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.InterfaceKitGroupBox = new MeldaRel.SharedPhidgets.Utilities.ExpandableGroupBox(this.components);
            this.panel = new System.Windows.Forms.Panel();
            this.outputsGroupBox = new System.Windows.Forms.GroupBox();
            this.outputsPanel = new System.Windows.Forms.Panel();
            this.sensorsGroupBox = new System.Windows.Forms.GroupBox();
            this.sensorsPanel = new System.Windows.Forms.Panel();
            this.sensorLabelsPanel = new System.Windows.Forms.Panel();
            this.lbl_SensorValue = new System.Windows.Forms.Label();
            this.inputsGroupBox = new System.Windows.Forms.GroupBox();
            this.inputsPanel = new System.Windows.Forms.Panel();
            this.InterfaceKitGroupBox.SuspendLayout();
            this.panel.SuspendLayout();
            this.outputsGroupBox.SuspendLayout();
            this.sensorsGroupBox.SuspendLayout();
            this.sensorLabelsPanel.SuspendLayout();
            this.inputsGroupBox.SuspendLayout();
            this.SuspendLayout();
            // 
            // changeSensorColorTimer
            // 
            this.changeSensorColorTimer.Tick += new System.EventHandler(this.changeSensorColorTimer_Tick);
            // 
            // InterfaceKitGroupBox
            // 
            this.InterfaceKitGroupBox.ControlParentHeight = false;
            this.InterfaceKitGroupBox.Controls.Add(this.panel);
            this.InterfaceKitGroupBox.Dock = System.Windows.Forms.DockStyle.Fill;
            this.InterfaceKitGroupBox.Location = new System.Drawing.Point(0, 0);
            this.InterfaceKitGroupBox.Name = "InterfaceKitGroupBox";
            this.InterfaceKitGroupBox.ResizeMode = false;
            this.InterfaceKitGroupBox.ResizeModeParent = false;
            this.InterfaceKitGroupBox.SetContextMenu = null;
            this.InterfaceKitGroupBox.Size = new System.Drawing.Size(487, 285);
            this.InterfaceKitGroupBox.TabIndex = 6;
            this.InterfaceKitGroupBox.TabStop = false;
            this.InterfaceKitGroupBox.Text = "Interface Kit - Not Attached";
            this.InterfaceKitGroupBox.UseCollapseMode = true;
            this.InterfaceKitGroupBox.UseMenuMode = false;
            this.InterfaceKitGroupBox.CollapseBoxClickedEvent += new MeldaRel.SharedPhidgets.Utilities.ExpandableGroupBox.CollapseBoxClickedEventHandler(this.InterfaceKitGroupBox_CollapseBoxClickedEvent);
            // 
            // panel
            // 
            this.panel.AutoScroll = true;
            this.panel.AutoScrollMinSize = new System.Drawing.Size(390, 410);
            this.panel.Controls.Add(this.outputsGroupBox);
            this.panel.Controls.Add(this.sensorsGroupBox);
            this.panel.Controls.Add(this.inputsGroupBox);
            this.panel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel.Location = new System.Drawing.Point(3, 16);
            this.panel.Name = "panel";
            this.panel.Size = new System.Drawing.Size(481, 266);
            this.panel.TabIndex = 6;
            // 
            // outputsGroupBox
            // 
            this.outputsGroupBox.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left))));
            this.outputsGroupBox.Controls.Add(this.outputsPanel);
            this.outputsGroupBox.Enabled = false;
            this.outputsGroupBox.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.outputsGroupBox.Location = new System.Drawing.Point(3, 0);
            this.outputsGroupBox.Name = "outputsGroupBox";
            this.outputsGroupBox.Size = new System.Drawing.Size(56, 408);
            this.outputsGroupBox.TabIndex = 3;
            this.outputsGroupBox.TabStop = false;
            this.outputsGroupBox.Text = "Outputs";
            // 
            // outputsPanel
            // 
            this.outputsPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.outputsPanel.Location = new System.Drawing.Point(3, 16);
            this.outputsPanel.Name = "outputsPanel";
            this.outputsPanel.Padding = new System.Windows.Forms.Padding(8, 4, 4, 4);
            this.outputsPanel.Size = new System.Drawing.Size(50, 389);
            this.outputsPanel.TabIndex = 0;
            // 
            // sensorsGroupBox
            // 
            this.sensorsGroupBox.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.sensorsGroupBox.Controls.Add(this.sensorsPanel);
            this.sensorsGroupBox.Controls.Add(this.sensorLabelsPanel);
            this.sensorsGroupBox.Enabled = false;
            this.sensorsGroupBox.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.sensorsGroupBox.Location = new System.Drawing.Point(125, 0);
            this.sensorsGroupBox.Name = "sensorsGroupBox";
            this.sensorsGroupBox.Size = new System.Drawing.Size(320, 408);
            this.sensorsGroupBox.TabIndex = 5;
            this.sensorsGroupBox.TabStop = false;
            this.sensorsGroupBox.Text = "Sensors";
            // 
            // sensorsPanel
            // 
            this.sensorsPanel.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.sensorsPanel.Location = new System.Drawing.Point(3, 43);
            this.sensorsPanel.Name = "sensorsPanel";
            this.sensorsPanel.Padding = new System.Windows.Forms.Padding(8, 4, 4, 4);
            this.sensorsPanel.Size = new System.Drawing.Size(314, 362);
            this.sensorsPanel.TabIndex = 0;
            // 
            // sensorLabelsPanel
            // 
            this.sensorLabelsPanel.Controls.Add(this.lbl_SensorValue);
            this.sensorLabelsPanel.Dock = System.Windows.Forms.DockStyle.Top;
            this.sensorLabelsPanel.Location = new System.Drawing.Point(3, 16);
            this.sensorLabelsPanel.Name = "sensorLabelsPanel";
            this.sensorLabelsPanel.Size = new System.Drawing.Size(314, 32);
            this.sensorLabelsPanel.TabIndex = 1;
            // 
            // lbl_SensorValue
            // 
            this.lbl_SensorValue.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.lbl_SensorValue.Font = new System.Drawing.Font("Arial", 6.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.lbl_SensorValue.Location = new System.Drawing.Point(0, -1);
            this.lbl_SensorValue.Name = "lbl_SensorValue";
            this.lbl_SensorValue.Size = new System.Drawing.Size(314, 25);
            this.lbl_SensorValue.TabIndex = 0;
            this.lbl_SensorValue.Text = "Sensor Value";
            this.lbl_SensorValue.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // inputsGroupBox
            // 
            this.inputsGroupBox.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left))));
            this.inputsGroupBox.Controls.Add(this.inputsPanel);
            this.inputsGroupBox.Enabled = false;
            this.inputsGroupBox.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.inputsGroupBox.Location = new System.Drawing.Point(64, 0);
            this.inputsGroupBox.Name = "inputsGroupBox";
            this.inputsGroupBox.Size = new System.Drawing.Size(56, 408);
            this.inputsGroupBox.TabIndex = 4;
            this.inputsGroupBox.TabStop = false;
            this.inputsGroupBox.Text = "Inputs";
            // 
            // inputsPanel
            // 
            this.inputsPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.inputsPanel.Location = new System.Drawing.Point(3, 16);
            this.inputsPanel.Name = "inputsPanel";
            this.inputsPanel.Padding = new System.Windows.Forms.Padding(4);
            this.inputsPanel.Size = new System.Drawing.Size(50, 389);
            this.inputsPanel.TabIndex = 0;
            // 
            // InterfaceKitSkin
            // 
            this.Controls.Add(this.InterfaceKitGroupBox);
            this.Name = "InterfaceKitSkin";
            this.Size = new System.Drawing.Size(487, 285);
            this.InterfaceKitGroupBox.ResumeLayout(false);
            this.panel.ResumeLayout(false);
            this.outputsGroupBox.ResumeLayout(false);
            this.sensorsGroupBox.ResumeLayout(false);
            this.sensorLabelsPanel.ResumeLayout(false);
            this.inputsGroupBox.ResumeLayout(false);
            this.ResumeLayout(false);

        }
        #endregion

        #region Component Specific Properties
        /// <summary>
        /// Allows the designer to set the component whose data is being displayed by this skin.
        /// </summary>
        [
        Browsable(false),
        DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)
        ]
        public SharedPhidgets.BaseComponent BaseComponent
        {
            // Returns the kit as its base type, so generic code can read any skin's component the
            // same way.
            get
            {
                return ik;
            }
            set
            {
                // Null is ignored here, so a kit can't be cleared through this property, and
                // nothing is wired up while running in the designer.
                if (value == null || Utilities.Util.InDevelopmentEnvironment)
                    return;
                // An exact type match is required, so an instance of a type derived from
                // InterfaceKit is ignored rather than shown.
                if (value.GetType() == typeof(InterfaceKit))
                {
                    this.InterfaceKit = value as InterfaceKit;
                }
            }
        }

        /// <summary>
        /// Swapping kits follows a fixed order: clear the old controls, unsubscribe from the old
        /// kit, store the new one, subscribe, then draw either the attached or the detached state.
        /// </summary>
        [
        Category("SharedPhidgets"),
        Description("The interface kit phidget component to skin.")
        ]
        public InterfaceKit InterfaceKit
        {
            get
            {
                return ik;
            }
            // Panel layout stays suspended for the whole swap, so controls being removed and added
            // are laid out only once, at the end.
            set
            {
                // disable drawing
                this.inputsPanel.SuspendLayout();
                this.outputsPanel.SuspendLayout();
                this.sensorsPanel.SuspendLayout();

                // remove components inside
                inputsPanel.Controls.Clear();
                outputsPanel.Controls.Clear();
                sensorsPanel.Controls.Clear();

                // The arrays are dropped along with their controls, so late events from the old
                // kit fail the handlers' null checks instead of writing to removed controls.
                this.outputCheckBoxes = null;
                this.inputLabels = null;
                this.sensorLabels = null;
                this.sensorChangeCountDown = null;
                this.inputChangeCountDown = null;
                this.sensorTrackBars = null;
                this.sensorTrackBarLabels = null;
                this.sensorComboBoxes = null;
                this.sensorMinTrackBars = null;
                this.sensorMaxTrackBars = null;

                // Unsubscribe before ik is overwritten; afterwards the old instance would no
                // longer be reachable to detach from.
                if (null != ik)
                {
                    ik.Attach -= ik_AttachHandler;
                    ik.Detach -= ik_DetachHandler;
                    ik.InputChange -= ik_InputChangeHandler;
                    ik.OutputChange -= ik_OutputChangeHandler;
                    ik.SensorChangeAsynchronous -= ik_SensorChangeHandler;
                }

                ik = value;

                // add new components
                if (null != ik)
                {
                    ik.Attach += ik_AttachHandler;
                    ik.Detach += ik_DetachHandler;
                    ik.InputChange += ik_InputChangeHandler;
                    ik.OutputChange += ik_OutputChangeHandler;
                    ik.SensorChangeAsynchronous += ik_SensorChangeHandler;
                    // A kit that is already attached raises no new Attach event, so the controls
                    // are built right away.
                    if (ik.Attached)
                    {
                        ik_Attach(ik, EventArgs.Empty);
                    }
                }
                // No kit, or one not attached, shows the detached look.
                if (null == ik || !ik.Attached)
                    DetachInitialize();

                // resize the panel only when done
                this.inputsPanel.ResumeLayout(true);
                this.outputsPanel.ResumeLayout(true);
                this.sensorsPanel.ResumeLayout(true);
            }
        }

        private delegate void AttachInitializeDelegate();
        /// <summary>
        /// Device events may arrive on a thread other than the UI thread; Invoke blocks that thread
        /// until the controls are rebuilt on the UI thread.
        /// </summary>
        private void ik_Attach(object sender, EventArgs e)
        {
            if (this.InvokeRequired)
            {
                this.Invoke(new AttachInitializeDelegate(AttachInitialize));
            }
            else
            {
                AttachInitialize();
            }
        }
        /// <summary>
        /// Rebuilds every per-channel control from the kit's current output, input and sensor
        /// counts, so kits with different channel counts all fit.
        /// </summary>
        private void AttachInitialize()
        {
            // disable drawing
            this.inputsPanel.SuspendLayout();
            this.outputsPanel.SuspendLayout();
            this.sensorsPanel.SuspendLayout();

            // remove components inside
            inputsPanel.Controls.Clear();
            outputsPanel.Controls.Clear();
            sensorsPanel.Controls.Clear();

            this.outputCheckBoxes = null;
            this.inputLabels = null;
            this.sensorLabels = null;
            this.sensorChangeCountDown = null;
            this.sensorTrackBars = null;
            this.sensorTrackBarLabels = null;
            this.sensorComboBoxes = null;
            this.sensorMinTrackBars = null;
            this.sensorMaxTrackBars = null;

            this.inputChangeCountDown = null;

            outputsGroupBox.Enabled = true;
            inputsGroupBox.Enabled = true;
            sensorsGroupBox.Enabled = true;

            // create new ui components
            // outputs
            this.outputCheckBoxes = new CheckBox[ik.Outputs.Count];
            for (int counter = 0; counter < outputCheckBoxes.Length; counter++)
            {
                string outputName = counter.ToString();
                CheckBox outputBox = new CheckBox();
                outputBox.Dock = DockStyle.Top;
                outputBox.Name = "outputCheckBox" + outputName;
                // Tab order follows the channel number, starting at 1.
                outputBox.TabIndex = counter + 1;
                outputBox.Text = outputName;
                outputBox.Checked = ik.Outputs[counter].State;
                outputBox.MouseUp += outputCheckBox_MouseUpHandler;
                outputCheckBoxes[counter] = outputBox;

            }
            // copy in reverse order so it docks bottom to top
            for (int counter = outputCheckBoxes.Length - 1; counter >= 0; counter--)
            {
                outputsPanel.Controls.Add(outputCheckBoxes[counter]);
            }

            // inputs
            this.inputLabels = new Label[ik.Inputs.Count];
            for (int counter = 0; counter < inputLabels.Length; counter++)
            {
                string inputName = counter.ToString();
                Label inputLabel = new Label();
                inputLabel.Dock = DockStyle.Top;
                inputLabel.Name = "inputLabel" + inputName;
                inputLabel.Height = 24;
                inputLabel.TabIndex = 0;
                inputLabel.Text = inputName;
                inputLabel.TextAlign = ContentAlignment.MiddleCenter;
                // Coral marks an input that is currently on; InputChangeExecute uses the same
                // colours for later changes.
                inputLabel.BackColor = ik.Inputs[counter].State ? Color.Coral : SystemColors.Control;
                inputLabels[counter] = inputLabel;
            }
            // copy in reverse order so it docks bottom to top
            for (int counter = inputLabels.Length - 1; counter >= 0; counter--)
            {
                inputsPanel.Controls.Add(inputLabels[counter]);
            }

            // One fade counter per input, all starting at zero, so nothing fades until a counter
            // is set.
            inputChangeCountDown = new int[inputLabels.Length];

            // All six sensor arrays share the kit's sensor count, so one index addresses every
            // control of a channel.
            this.sensorTrackBars = new Utilities.AdvancedTrackBar[ik.Sensors.Count];
            this.sensorTrackBarLabels = new Label[ik.Sensors.Count];
            this.sensorComboBoxes = new ComboBox[ik.Sensors.Count];
            this.sensorMinTrackBars = new TrackBar[ik.Sensors.Count];
            this.sensorMaxTrackBars = new TrackBar[ik.Sensors.Count];
            this.sensorLabels = new Label[ik.Sensors.Count];

            for (int counter = 0; counter < sensorTrackBars.Length; counter++)
            {
                this.sensorTrackBars[counter] = new AdvancedTrackBar();
                this.sensorTrackBarLabels[counter] = new Label();
                this.sensorComboBoxes[counter] = new ComboBox();
                this.sensorMinTrackBars[counter] = new TrackBar();
                this.sensorMaxTrackBars[counter] = new TrackBar();
                this.sensorLabels[counter] = new Label();

                AdvancedTrackBar track = sensorTrackBars[counter];
                Label trackLabel = sensorTrackBarLabels[counter];
                Label sensorLabel = sensorLabels[counter];
                ComboBox combo = sensorComboBoxes[counter];
                TrackBar trackMin = sensorMinTrackBars[counter];
                TrackBar trackMax = sensorMaxTrackBars[counter];

                // Each row is placed one track-bar height below the previous one; for example,
                // with 45-pixel-high bars, sensor 2 starts at y = 90.
                trackMax.Top = trackMin.Top = combo.Top = sensorLabel.Top = trackLabel.Top = track.Top = counter * sensorTrackBars[counter].Height;

                // The limit sliders share the 0 to 1000 scale of the reading bar, so slider values
                // and sensor limits line up.
                trackMax.Minimum = trackMin.Minimum = 0;
                trackMax.Maximum = trackMin.Maximum = 1000;

                if (ik != null && ik.Sensors != null)
                {
                    // The maximum slider starts at the sensor's current upper limit.
                    sensorMaxTrackBars[counter].Value = ik.Sensors[counter].NormalizeMaximum;
                }

                trackMax.TickFrequency = trackMin.TickFrequency = 250;
                trackMax.Scroll += sensorMaxTrackBars_ScrollHandler;

                combo.Anchor = AnchorStyles.Top | AnchorStyles.Right;
                combo.Items.Add(Sensitivity.Low);
                combo.Items.Add(Sensitivity.Medium);
                combo.Items.Add(Sensitivity.High);
                combo.SelectedIndex = 1;
                // The Medium default is also written to the sensor, so the device and the combo
                // box agree from the start; the enum value (20) is what the sensor receives.
                ik.Sensors[counter].Sensitivity = (int) Sensitivity.Medium;
                combo.DropDownStyle = ComboBoxStyle.DropDownList;
                combo.SelectedIndexChanged += sensorComboBoxes_SelectedIndexChangedHandler;

                string sensorName = counter.ToString();
                sensorLabel.Anchor = AnchorStyles.Top | AnchorStyles.Right;
                sensorLabel.Name = "sensorLabel" + sensorName;
                sensorLabel.Text = ik.Sensors[counter].Value.ToString(); 
                sensorLabel.TextAlign = ContentAlignment.MiddleCenter;
                sensorLabel.Width = 32;
                // The reading label is 32 pixels wide, and its right edge lines up with the right
                // edge of the "Sensor Value" header above the bars.
                sensorLabel.Left = lbl_SensorValue.Right - sensorLabel.Width;
                sensorLabel.Height = sensorTrackBars[counter].Height;

                track.Left = 0;
                track.Width = lbl_SensorValue.Width;
                track.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
                track.Minimum = 0;
                track.Maximum = 1000;

                if (ik != null && ik.Sensors != null)
                {
                    // The bar shows the reading as feedback on a 0 to 1000 scale; it is disabled
                    // so the user can't drag it.
                    track.FeedbackValue = ik.Sensors[counter].Value;
                }

                track.FeedbackColor = Color.Gold;
                track.Enabled = false;
                track.BringToFront();
            }
            // The readings go in first, so they sit in front of the right end of their bars.
            sensorsPanel.Controls.AddRange(this.sensorLabels);
            sensorsPanel.Controls.AddRange(this.sensorTrackBars);
            sensorChangeCountDown = new int[sensorLabels.Length];

            sensorsGroupBox.Enabled = true;
            inputsGroupBox.Enabled = true;
            outputsGroupBox.Enabled = true;

            // re-enable drawing
            this.inputsPanel.ResumeLayout(true);
            this.outputsPanel.ResumeLayout(true);
            this.sensorsPanel.ResumeLayout(true);
            // The fade timer runs only while attached; DetachInitialize stops it again.
            changeSensorColorTimer.Enabled = true;
            InterfaceKitGroupBox.Text = "Interface Kit - Serial# " + ik.DeviceDescription.SerialNumber.ToString();
        }
        /// <summary>
        /// Puts the display into its not-attached look; it is safe to call before any attach,
        /// because every array is checked for null first.
        /// </summary>
        private void DetachInitialize()
        {
            changeSensorColorTimer.Enabled = false;

            // reset display to disabled setup
            if (null != sensorLabels)
            {
                foreach (Label control in sensorLabels)
                {
                    control.Enabled = false;
                    // The dashes stand in for a reading until the next attach rebuilds the labels
                    // with real values.
                    control.Text = "---";
                }
            }
            if (null != inputLabels)
            {
                foreach (Label control in inputLabels)
                {
                    control.BackColor = SystemColors.Control;
                    control.Enabled = false;
                }
            }
            if (null != outputCheckBoxes)
            {
                foreach (CheckBox control in outputCheckBoxes)
                {
                    control.Checked = false;
                    control.Enabled = false;
                }
            }
            if (null != sensorTrackBars)
            {
                foreach (AdvancedTrackBar control in sensorTrackBars)
                {
                    control.Value = 0;
                    control.Enabled = false;
                }
            }

            sensorsGroupBox.Enabled = false;
            inputsGroupBox.Enabled = false;
            outputsGroupBox.Enabled = false;

            if (null != inputChangeCountDown)
            {
                inputChangeCountDown.Initialize();
            }
            if (null != sensorChangeCountDown)
            {
                sensorChangeCountDown.Initialize();
            }

            InterfaceKitGroupBox.Text = "Interface Kit - Not Attached";
        }

        /// <summary>
        /// Each value is the integer written to a sensor's Sensitivity property when it is picked
        /// in a row's combo box.
        /// </summary>
        private enum Sensitivity
        {
            Low = 60,
            Medium = 20,
            High = 1
        }

        private delegate void DetachInitializeDelegate();
        /// <summary>
        /// Runs DetachInitialize on the UI thread and, through Invoke, waits for it to finish.
        /// </summary>
        private void ik_Detach(object sender, EventArgs e)
        {
            if (this.InvokeRequired)
            {
                this.Invoke(new DetachInitializeDelegate(DetachInitialize));
            }
            else
            {
                DetachInitialize();
            }
        }

        private delegate void InputChangeExecuteDelegate(BitStateChangeEventArgs e);
        /// <summary>
        /// The index check skips events for channels that have no label, such as an event arriving
        /// before the first attach or after the kit was cleared.
        /// </summary>
        private void InputChangeExecute(BitStateChangeEventArgs e)
        {
            if (this.inputLabels != null && e.Index < inputLabels.Length)
            {
                if (e.State)
                    inputLabels[e.Index].BackColor = Color.Coral;
                else
                    inputLabels[e.Index].BackColor = SystemColors.Control;
            }
        }
        /// <summary>
        /// Passes the event args through Invoke's object array, so InputChangeExecute gets them on
        /// the UI thread.
        /// </summary>
        private void ik_InputChange(object sender, BitStateChangeEventArgs e)
        {
            if (this.InvokeRequired)
            {
                object[] args = { e };
                this.Invoke(new InputChangeExecuteDelegate(InputChangeExecute), args);
            }
            else
            {
                InputChangeExecute(e);
            }
        }

        private delegate void OutputChangeExecuteDelegate(BitStateChangeEventArgs e);
        /// <summary>
        /// Mirrors a device-side output change into its check box; setting Checked raises no
        /// MouseUp, so this does not write the state back to the device.
        /// </summary>
        private void OutputChangeExecute(BitStateChangeEventArgs e)
        {
            if (this.outputCheckBoxes != null && e.Index < outputCheckBoxes.Length)
            {
                outputCheckBoxes[e.Index].Checked = e.State;
            }
        }
        private void ik_OutputChange(object sender, BitStateChangeEventArgs e)
        {
            if (this.InvokeRequired)
            {
                object[] args = { e };
                this.Invoke(new OutputChangeExecuteDelegate(OutputChangeExecute), args);
            }
            else
            {
                OutputChangeExecute(e);
            }
        }

        private delegate void SensorChangeExecuteDelegate(IndexSensorChangeEventArgs e);
        /// <summary>
        /// Shows the new reading as text and on the bar, and restarts that sensor's fade at 10
        /// steps, so a sensor that keeps changing stays fully highlighted.
        /// </summary>
        private void SensorChangeExecute(IndexSensorChangeEventArgs e)
        {
            if (this.sensorLabels != null && e.Index < sensorLabels.Length)
            {
                sensorLabels[e.Index].Text = e.Value.ToString();
                sensorTrackBars[e.Index].FeedbackValue = e.Value;
                sensorChangeCountDown[e.Index] = 10;
            }
        }
        /// <summary>
        /// Sensor events can come fast, so BeginInvoke queues the update without making the device
        /// thread wait for the UI, unlike the blocking Invoke used for the other events.
        /// </summary>
        private void ik_SensorChange(object sender, IndexSensorChangeEventArgs e)
        {
            if (this.InvokeRequired)
            {
                object[] args = { e };
                this.BeginInvoke(new SensorChangeExecuteDelegate(SensorChangeExecute), args);
            }
            else
            {
                SensorChangeExecute(e);
            }
        }
        #endregion
        #region UI Logic
        /// <summary>
        /// Weighted average of two colours per channel: a parts of c1 to (d - a) parts of c2,
        /// divided by d. For example, with a = 9 and d = 10, a channel of 255 in c1 and 0 in c2
        /// gives (9*255 + 1*0)/10 = 229. a must lie between 0 and d, and d must not be zero; alpha
        /// is not blended.
        /// </summary>
        private static Color BlendColors(Color c1, Color c2, int a, int d)
        {
            int b = d - a;
            return System.Drawing.Color.FromArgb((a * c1.R + b * c2.R) / d, (a * c1.G + b * c2.G) / d, (a * c1.B + b * c2.B) / d);
        }

        /// <summary>
        /// Each tick moves every active counter one step toward zero and recolours its label.
        /// Interlocked.Decrement returns the new value, so a counter set to 10 gives blends at
        /// 9/10, 8/10 and so on down to 0/10, the plain control colour. After that the label is
        /// left alone until the next change.
        /// </summary>
        private void changeSensorColorTimer_Tick(object sender, EventArgs e)
        {
            // update each sensor
            if (null != sensorChangeCountDown)
            {
                for (int counter = 0; counter < sensorChangeCountDown.Length; counter++)
                {
                    if (0 != sensorChangeCountDown[counter])
                    {
                        Color c = BlendColors(Color.DarkOrange, SystemColors.Control, Interlocked.Decrement(ref sensorChangeCountDown[counter]), 10);

                        sensorLabels[counter].BackColor = c;
                    }
                }
            }
            if (null != inputChangeCountDown)
            {
                for (int counter = 0; counter < inputChangeCountDown.Length; counter++)
                {
                    if (0 != inputChangeCountDown[counter])
                    {
                        Color c = BlendColors(Color.Coral, SystemColors.Control, Interlocked.Decrement(ref inputChangeCountDown[counter]), 10);

                        inputLabels[counter].BackColor = c;
                    }
                }
            }
        }

        private void outputCheckBox_Click(object sender, EventArgs e)
        {
        }
        /// <summary>
        /// Finds which box raised the event by scanning the array, then writes that box's Checked
        /// state to the matching output.
        /// </summary>
        private void outputCheckBox_MouseUp(object sender, MouseEventArgs e)
        {
            if (this.outputCheckBoxes != null && ik != null && null != ik.Outputs)
            {
                for (int counter = 0; counter < outputCheckBoxes.Length; counter++)
                {
                    if (sender == outputCheckBoxes[counter])
                    {
                        ik.Outputs[counter].State = outputCheckBoxes[counter].Checked;
                    }
                }
            }
        }

        /// <summary>
        /// The selected item is the boxed Sensitivity value, so casting it back to int gives the
        /// number sent to the sensor, for example High gives 1.
        /// </summary>
        private void sensorComboBoxes_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (this.sensorComboBoxes != null && ik != null && null != ik.Sensors)
            {
                for (int counter = 0; counter < sensorComboBoxes.Length; counter++)
                {
                    if (sender == sensorComboBoxes[counter])
                    {
                        ik.Sensors[counter].Sensitivity = (int)((Sensitivity)sensorComboBoxes[counter].SelectedItem);
                    }
                }
            }
        }
        /// <summary>
        /// Keeps the minimum slider no higher than the maximum slider, then writes one less than
        /// the slider value as the sensor's lower limit, floored at 0. For example, 300 gives 299
        /// and 0 gives 0.
        /// </summary>
        private void sensorMinTrackBars_Scroll(object sender, EventArgs e)
        {
            if (this.sensorMinTrackBars != null && ik != null && null != ik.Sensors)
            {
                for (int counter = 0; counter < sensorMinTrackBars.Length; counter++)
                {
                    if (sender == sensorMinTrackBars[counter])
                    {
                        if (!(sensorMinTrackBars[counter].Value < sensorMaxTrackBars[counter].Value))
                            sensorMinTrackBars[counter].Value = sensorMaxTrackBars[counter].Value;

                        if (sensorMinTrackBars[counter].Value - 1 < 0)
                            ik.Sensors[counter].NormalizeMinimum = 0;
                        else
                            ik.Sensors[counter].NormalizeMinimum = sensorMinTrackBars[counter].Value - 1;

                        // The tooltip shows the slider position, not the limit written to the
                        // sensor.
                        toolTip1.SetToolTip(sensorMinTrackBars[counter], sensorMinTrackBars[counter].Value.ToString());
                    }
                }
            }
        }
        /// <summary>
        /// Keeps the maximum slider no lower than the minimum slider, then writes one more than the
        /// slider value as the sensor's upper limit, capped at 1000. For example, 700 gives 701 and
        /// 1000 gives 1000.
        /// </summary>
        private void sensorMaxTrackBars_Scroll(object sender, EventArgs e)
        {
            if (this.sensorMaxTrackBars != null && ik != null && null != ik.Sensors)
            {
                for (int counter = 0; counter < sensorMaxTrackBars.Length; counter++)
                {
                    if (sender == sensorMaxTrackBars[counter])
                    {
                        if (!(sensorMaxTrackBars[counter].Value > sensorMinTrackBars[counter].Value))
                            sensorMaxTrackBars[counter].Value = sensorMinTrackBars[counter].Value;

                        if (sensorMaxTrackBars[counter].Value + 1 > 1000)
                            ik.Sensors[counter].NormalizeMaximum = 1000;
                        else
                            ik.Sensors[counter].NormalizeMaximum = sensorMaxTrackBars[counter].Value + 1;

                        toolTip1.SetToolTip(sensorMaxTrackBars[counter], sensorMaxTrackBars[counter].Value.ToString());
                    }
                }
            }
        }
        #endregion

        /// <summary>
        /// Resizes the whole control to the group box's collapsed or full height, so a parent
        /// layout gives back or reclaims the space.
        /// </summary>
        private void InterfaceKitGroupBox_CollapseBoxClickedEvent(object sender)
        {
            if (InterfaceKitGroupBox.IsCollapsed)
            {
                this.Height = InterfaceKitGroupBox.CollapsedHeight;
            }
            else
            {
                this.Height = InterfaceKitGroupBox.FullHeight;
            }
        }
    }
}
