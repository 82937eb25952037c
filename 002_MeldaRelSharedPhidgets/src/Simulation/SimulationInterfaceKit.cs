/*
 * Simulates an InterfaceKit device as a WinForms control that reads and writes channel values in a
 * shared dictionary taken from ConnectionSingleton. The panel is usable only while that dictionary
 * is open. Attaching does three things in order: it picks a serial (random when blank), builds one
 * control per input, output and sensor from the layout chosen in the type combo, and lets the
 * Attach handler publish the channel counts and zeroed channel keys. While attached, input
 * checkboxes and sensor trackbars publish their values, and subscription notifications recolour
 * output labels or set sensor feedback. Detaching removes the generated controls, and calls from
 * other threads are moved onto the UI thread before any control is touched.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Data;
using System.Windows.Forms;
using MeldaRel.Networking;
using MeldaRel.SharedPhidgets.Utilities;

namespace MeldaRel.SharedPhidgets.Simulation
{
    /// <summary>
    /// Implements ISimulation, and owns a SimulationBaseComponent that holds the attached state,
    /// the subscription and all writes to the dictionary.
    /// </summary>
    public class SimulationInterfaceKit : System.Windows.Forms.UserControl, ISimulation
    {
        /// <summary>
        /// Every publish goes through this object's NotifySharedDictionary, and its Attach and
        /// Detach events drive the status UI.
        /// </summary>
        SimulationBaseComponent baseComponent;

        /// <summary>
        /// Taken from baseComponent in the constructor; its Notified event carries the dictionary
        /// changes handled in subscription_Notified.
        /// </summary>
        Subscription subscription;
        /// <summary>
        /// Shown in the group box title together with the serial, as in "Simulation: InterfaceKit
        /// (12345) - Attached".
        /// </summary>
        string deviceName = "InterfaceKit";

        /// <summary>
        /// When true, the group box collapses on attach and expands again on detach.
        /// </summary>
        bool autoHideAndShow = false;
        /// <summary>
        /// Read only in sharedDictionary_Opened, so it has an effect only on the next open of the
        /// dictionary.
        /// </summary>
        bool autoAttach = false;
        /// <summary>
        /// Stored and returned by SilentAttach, but no code here reads it.
        /// </summary>
        bool silentAttach = false;

        SharedDictionary sharedDictionary;
        /// <summary>
        /// Seeded by the constructor and replaced by InitControls on every attach;
        /// baseComponent_Attach publishes these counts and loops over them.
        /// </summary>
        int numberSensors;
        int numberInputs;
        int numberOutputs;

        /// <summary>
        /// Indexed by channel number; rebuilt by InitControls and set to null on detach or when the
        /// layout has no inputs.
        /// </summary>
        CheckBox[] checkboxInput;
        /// <summary>
        /// Indexed by output number; SetOutput reads it, so it must be built before any setoutput
        /// notification arrives.
        /// </summary>
        Label[] labelOutput;

        System.Windows.Forms.Panel[] panelSensors;
        /// <summary>
        /// Indexed by sensor number; each trackbar's Name holds its index, which becomes part of
        /// the published key.
        /// </summary>
        AdvancedTrackBar[] trackbarSensor;
        System.Windows.Forms.CheckBox[] checkboxSensor;

        /// <summary>
        /// Used with Control.Invoke so SetAttachedUnsafe runs on the thread that owns the control.
        /// </summary>
        private delegate void SetAttachedCallback();
        private delegate void SetDetachedCallback();

        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Defaults to 8 inputs, 8 outputs and 8 sensors, though attaching replaces these counts
        /// with the layout from the type combo.
        /// </summary>
        public SimulationInterfaceKit()
            : this(8,8,8)
        {

        }

        public SimulationInterfaceKit(int inputs, int outputs, int sensors)
        {
            InitializeComponent();

            // Subscribes before checking Status, so an open that happens after the check is still
            // caught by the Opened handler.
            sharedDictionary = ConnectionSingleton.Instance.GetSharedDictionary();
            sharedDictionary.Opened += new EventHandler(sharedDictionary_Opened);
            sharedDictionary.Closed += new EventHandler(sharedDictionary_Closed);

            baseComponent = new SimulationBaseComponent();
            baseComponent.Attach += new EventHandler(baseComponent_Attach);
            baseComponent.Detach += new EventHandler(baseComponent_Detach);

            subscription = baseComponent.Subscription;
            subscription.Notified += new SubscriptionEventHandler(subscription_Notified);
            
            numberSensors = sensors;
            numberInputs = inputs;
            numberOutputs = outputs;

            // The panel starts disabled from the designer, so it is enabled here only if the
            // dictionary is already open.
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

            // With AutoAttach set, every open of the dictionary also attaches the device.
            if (autoAttach)
            {
                SetAttached();
            }
        }

        public void EnableControls(bool state)
        {
            // Calls from another thread are re-sent to the UI thread; the method name goes in as a
            // string, so a rename must update it too.
            if (this.InvokeRequired)
            {
                SafeInvokeHelper.Invoke(this, "EnableControls", new object[] { state });
                return;
            }

            this.panelBackground.Enabled = state;       
        }

        public SimulationBaseComponent SimulationBaseComponent
        {
            get { return baseComponent; }
        }

        public MetadataCollection Metadata
        {
            get { return baseComponent.Metadata; }
        }

        public string Serial
        {
            get { return comboBoxSerial.Text; }
            // Changes made while attached are ignored, so the published serial stays fixed until
            // detach.
            set
            {
                if (!baseComponent.Attached)
                    comboBoxSerial.Text = value;
              
            }
        }

        [Description("Set to true to automatically hide window when attached and show when detached.")]
        public bool AutoHideAndShow
        {
            get { return autoHideAndShow; }
            set
            {
                autoHideAndShow = value;
            }
        }

        [Description("Set to true to prevent the control from opening any controls or windows once attached.")]
        public bool SilentAttach
        {
            get { return silentAttach; }
            set
            {
                silentAttach = value;
            }
        }

        [Description("Set to true to automatically attach the device when the dictionary is opened.")]
        public bool AutoAttach
        {
            get { return autoAttach; }
            set
            {
                autoAttach = value;
            }
        }

        /// <summary>
        /// Runs only while attached. A path is split on '/', segment 4 names the channel kind and
        /// segment 5 its index; paths with fewer than six segments are dropped.
        /// </summary>
        private void subscription_Notified(object sender, SubscriptionEventArgs e)
        {
            try
            {
                if (baseComponent.Attached)
                {
                    // Only value updates are acted on; notifications that a key was added or
                    // removed are skipped.
                    if ((e.Reason == SubscriptionNotification.Added) || (e.Reason == SubscriptionNotification.Removed))
                        return;

                    if (e.Path == "" || e.Value == null)
                        return;

                    char[] splitOn = {'/'};
                    System.Array splitRoute = e.Path.Split(splitOn);
             
                    if (splitRoute.Length < 6)
                        return;

                    string channelKind = splitRoute.GetValue(4).ToString();
                    string indexString = splitRoute.GetValue(5).ToString();

                    // For segments [.., .., .., .., "setoutput", "3"] with value true, output 3
                    // turns yellow and "output/3" is published as true, so the output key mirrors
                    // the requested state.
                    if (channelKind.Equals("setoutput"))
                    {
                        int index = Int32.Parse(indexString);
                        // A value that is not a bool, or an index that does not parse, throws here
                        // and ends up in the catch below.
                        bool value = (bool)e.Value;

                        SetOutput(index, value);

                        baseComponent.NotifySharedDictionary("output/" + indexString, value);
                    }
                    else if (channelKind.Equals("sensor"))
                    {
                        int index = Int32.Parse(indexString);
                        int value = (int)e.Value;

                        SetSensor(index, value);  
                    }
                  
                }
            }
            catch (Exception exception)
            {
                Console.WriteLine("Exception in Notification of Simulation InterfaceKit class: " + exception.ToString());
            }
        }

        /// <summary>
        /// Puts the UI back to its editable state: serial and type can change again and the channel
        /// panel is disabled.
        /// </summary>
        void baseComponent_Detach(object sender, EventArgs e)
        {
            buttonAttach.Enabled = true;
            buttonDetach.Enabled = false;
            comboBoxSerial.Enabled = true;
            panelSimulation.Enabled = false;
            this.comboBoxType.Enabled = true;

            labelStatus.BackColor = Constants.COLOR_RED;
            labelStatus.Text = "Detached";
            this.expandableGroupBox.Text = "Simulation: " + this.deviceName + " (" + this.Serial + ") - Detached";

            if (autoHideAndShow)
            {
                this.expandableGroupBox.IsCollapsed = false;
            }
        }

        /// <summary>
        /// Publishes the device description to the dictionary and then locks the serial and type
        /// controls. The counts and loops use the fields that InitControls set just before
        /// attaching.
        /// </summary>
        void baseComponent_Attach(object sender, EventArgs e)
        {
            baseComponent.NotifySharedDictionary("metadata/simulation", true);
            // Strips the surrounding keyword text, so "$Revision: 818 $" is published as "818".
            string revisionString = "$Revision: 818 $";
            revisionString = revisionString.Replace("$Revision: ", ""); revisionString = revisionString.Replace(" $", "");
            baseComponent.NotifySharedDictionary("version", revisionString);
           
            baseComponent.NotifySharedDictionary("metadata/owner", "");
            baseComponent.NotifySharedDictionary("outputscount", numberOutputs);
            baseComponent.NotifySharedDictionary("sensorscount", numberSensors);
            baseComponent.NotifySharedDictionary("inputscount", numberInputs);

            // Each output gets both its state key and its request key set to false, so a listener
            // sees every channel key exist with a known value.
            for (int i = 0; i < numberOutputs; i++)
            {
                baseComponent.NotifySharedDictionary("output/" + i, false);
                baseComponent.NotifySharedDictionary("setoutput/" + i, false);
            }

            for (int i = 0; i < numberSensors; i++)
            {
                baseComponent.NotifySharedDictionary("sensor/" + i, 0);
            }

            for (int i = 0; i < numberInputs; i++)
            {
                baseComponent.NotifySharedDictionary("input/" + i, false);
            }

            buttonAttach.Enabled = false;
            buttonDetach.Enabled = true;
            comboBoxSerial.Enabled = false;
            panelSimulation.Enabled = true;
            this.comboBoxType.Enabled = false;

            labelStatus.BackColor = Constants.COLOR_GREEN;
            labelStatus.Text = "Attached";
            this.expandableGroupBox.Text = "Simulation: " + this.deviceName + " (" + this.Serial + ") - Attached";

            if (autoHideAndShow)
            {
                this.expandableGroupBox.IsCollapsed = true;
            }
        }

        private void buttonAttach_Click(object sender, EventArgs e)
        {
            SetAttached();
        }

        /// <summary>
        /// Callable from any thread; the work is done synchronously on the UI thread through
        /// Invoke.
        /// </summary>
        public void SetAttached()
        {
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
        /// Layout and serial must be set before baseComponent.SetAttached, because the attach
        /// publishing reads the counts and serial that are set here.
        /// </summary>
        private void SetAttachedUnsafe()
        {
            // Create new serial number if not previously assigned
            if (this.comboBoxSerial.Text == "")
            {
                this.comboBoxSerial.Text = Util.GetRandomInt(1000, 100000).ToString();
            }

            // The layout is chosen by the prefix of the combo text, so typed text that matches no
            // known prefix falls back to 8/8/8. The prefix numbers are inputs/outputs/sensors in
            // InitControls order.
            if (this.comboBoxType.Text.StartsWith("8/8/8"))
            {
                InitControls(8, 8, 8);
            }
            else if (this.comboBoxType.Text.StartsWith("16/16/0"))
            {
                InitControls(16, 16, 0);
            }
            else if (this.comboBoxType.Text.StartsWith("0/4/0"))
            {
                InitControls(0, 4, 0);
            }
            else if (this.comboBoxType.Text.StartsWith("0/0/8"))
            {
                InitControls(0, 0, 8);
            }
            else
            {
                InitControls(8, 8, 8);
            }

            // Notify that this device is authoritative over this serial number
            this.baseComponent.DeviceDescription = new DeviceDescription(Constants.PHIDGET_IF,
                                                       this.comboBoxSerial.Text);

            this.baseComponent.SetAttached();
        }

        /// <summary>
        /// Like SetAttached, this blocks until SetDetachedUnsafe has run on the UI thread.
        /// </summary>
        public void SetDetached()
        {
            if (this.InvokeRequired)
            {
                SetDetachedCallback d = new SetDetachedCallback(SetDetachedUnsafe);

                this.Invoke(d, new object[] { });
            }
            else
            {
                SetDetachedUnsafe();
            }

            
        }
        
        /// <summary>
        /// Detaches the base component first, then removes every generated channel control and
        /// clears the arrays, so stale controls cannot receive later updates.
        /// </summary>
        public void SetDetachedUnsafe()
        {
            this.baseComponent.SetDetached();

            this.groupBoxInputs.SuspendLayout();
            this.groupBoxOutputs.SuspendLayout();
            this.groupBoxSensors.SuspendLayout();
            this.groupBoxInputs.Controls.Clear();
            this.groupBoxOutputs.Controls.Clear();
            this.groupBoxSensors.Controls.Clear();
            this.checkboxInput = null;
            this.checkboxSensor = null;
            this.labelOutput = null;
            this.trackbarSensor = null;
            this.groupBoxInputs.ResumeLayout();
            this.groupBoxOutputs.ResumeLayout();
            this.groupBoxSensors.ResumeLayout();

            this.groupBoxSensors.Visible = false;
            this.groupBoxOutputs.Visible = false;
            this.groupBoxInputs.Visible = false;
        }

        private void buttonDetach_Click(object sender, EventArgs e)
        {
            SetDetached();
        }


        /// <summary>
        /// Rebuilds the three channel groups from scratch. Clearing the sensors group also removes
        /// the designer's sample row the first time this runs. A group with a count of zero is
        /// hidden and its arrays stay null.
        /// </summary>
        public void InitControls(int numInputs, int numOutputs, int numSensors)
        {
            numberSensors = numSensors;
            numberInputs = numInputs;
            numberOutputs = numOutputs;

            this.groupBoxInputs.SuspendLayout();
            this.groupBoxOutputs.SuspendLayout();
            this.groupBoxSensors.SuspendLayout();
            this.groupBoxInputs.Controls.Clear();
            this.groupBoxOutputs.Controls.Clear();
            this.groupBoxSensors.Controls.Clear();
            this.checkboxInput = null;
            this.checkboxSensor = null;
            this.labelOutput = null;
            this.trackbarSensor = null;
            

            if (this.numberInputs > 0)
            {
                this.groupBoxInputs.Visible = true;
                this.checkboxInput = new CheckBox[numInputs];
                // Docked controls are built from the highest index down so that, with WinForms
                // docking order, channel 0 sits at the left edge.
                for (int i = this.checkboxInput.Length - 1; i >= 0; i--)
                {
                    string labelNum = i.ToString();

                    System.Windows.Forms.CheckBox checkbox = new System.Windows.Forms.CheckBox();
                    checkbox.Dock = System.Windows.Forms.DockStyle.Left;
                    // The checkbox Text holds the bare index, and checkBoxInput_CheckedChanged
                    // builds the "input/<i>" key from it.
                    checkbox.Name = "checkboxInput" + labelNum;
                    checkbox.Appearance = System.Windows.Forms.Appearance.Button;
                    checkbox.TabIndex = i + 1;
                    checkbox.Text = labelNum;
                    checkbox.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
                    checkbox.Size = new System.Drawing.Size(23, 20);
                    checkbox.FlatStyle = System.Windows.Forms.FlatStyle.System;
                    checkbox.CheckedChanged += new EventHandler(checkBoxInput_CheckedChanged);
                    this.checkboxInput[i] = checkbox;

                    this.groupBoxInputs.Controls.Add(checkbox);

                    // A 3-pixel label docked next to each button keeps the buttons apart.
                    System.Windows.Forms.Label labelInputSpace = new System.Windows.Forms.Label();
                    labelInputSpace.Dock = System.Windows.Forms.DockStyle.Left;
                    labelInputSpace.Location = new System.Drawing.Point(84, 22);
                    labelInputSpace.Name = "labelPlaceholder";
                    labelInputSpace.Size = new System.Drawing.Size(3, 20);

                    this.groupBoxInputs.Controls.Add(labelInputSpace);
                }
            }
            else
            {
                this.groupBoxInputs.Visible = false;
            }

            if (this.numberOutputs > 0)
            {
                this.groupBoxOutputs.Visible = true;
                this.labelOutput = new System.Windows.Forms.Label[numOutputs];
                for (int i = this.labelOutput.Length - 1; i >= 0; i--)
                {
                    System.Windows.Forms.Label labelPlaceHolder = new System.Windows.Forms.Label();
                    labelPlaceHolder.Dock = System.Windows.Forms.DockStyle.Left;
                    labelPlaceHolder.Location = new System.Drawing.Point(84, 22);
                    labelPlaceHolder.Name = "labelPlaceholder";
                    labelPlaceHolder.Size = new System.Drawing.Size(3, 20);
                    this.groupBoxOutputs.Controls.Add(labelPlaceHolder);

                    string labelNum = i.ToString();
                    System.Windows.Forms.Label labelCurOutput = new System.Windows.Forms.Label();
                    labelCurOutput.Dock = System.Windows.Forms.DockStyle.Left;
                    labelCurOutput.Name = "labelOutput" + labelNum;
                    labelCurOutput.TabIndex = i + 1;
                    labelCurOutput.Text = labelNum;
                    // Outputs start grey with white text; SetOutput switches them to yellow with
                    // black text for on and to dark grey for off.
                    labelCurOutput.Font = new System.Drawing.Font("Arial", 11.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
                    labelCurOutput.ForeColor = System.Drawing.Color.White;
                    labelCurOutput.Location = new System.Drawing.Point(191, 22);
                    labelCurOutput.Size = new System.Drawing.Size(23, 20);
                    labelCurOutput.BackColor = System.Drawing.Color.Gray;
                    labelCurOutput.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;

                    this.labelOutput[i] = labelCurOutput;
                    this.groupBoxOutputs.Controls.Add(labelCurOutput);
                }    
            }
            else
            {
                this.groupBoxOutputs.Visible = false;
            }

            if (this.numberSensors > 0)
            {
                this.groupBoxSensors.Visible = true;
                this.trackbarSensor = new AdvancedTrackBar[numSensors];
                this.checkboxSensor = new CheckBox[numSensors];

                for (int i = this.trackbarSensor.Length - 1; i >= 0; i--)
                {
                    System.Windows.Forms.Panel panelSensor = new System.Windows.Forms.Panel();
                    panelSensor.Dock = System.Windows.Forms.DockStyle.Top;
                    panelSensor.Location = new System.Drawing.Point(7, 20);
                    panelSensor.Name = "panel" + i;
                    panelSensor.Size = new System.Drawing.Size(332, 38);
                    panelSensor.TabIndex = 0;
                    this.groupBoxSensors.Controls.Add(panelSensor);

                    string labelNum = i.ToString();
                    
                    MeldaRel.SharedPhidgets.Utilities.AdvancedTrackBar trackbar = new AdvancedTrackBar();
                    trackbar.Anchor = ((System.Windows.Forms.AnchorStyles)
                        (((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
                    trackbar.AutoFeedback = false;
                    trackbar.FeedbackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(128)))), ((int)(((byte)(0)))));
                    trackbar.FeedbackValue = 0;
                    trackbar.Location = new System.Drawing.Point(19, 2);
                    // Sensor values run from 0 to 1000, and trackbar moves publish whole numbers
                    // in that range.
                    trackbar.Maximum = 1000;
                    trackbar.Minimum = 0;
                    // The bare index is stored as Name because sensorTrackBar_ValueChanged appends
                    // Name to "sensor/".
                    trackbar.Name = i.ToString();
                    trackbar.ShowTooltip = true;
                    trackbar.Size = new System.Drawing.Size(300, 36);
                    trackbar.Value = 0;
                    trackbar.ValueChanged += new System.EventHandler(this.sensorTrackBar_ValueChanged);

                    this.trackbarSensor[i] = trackbar;

                    System.Windows.Forms.Label labelSensor = new System.Windows.Forms.Label();
                    labelSensor.AutoSize = true;
                    labelSensor.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
                    labelSensor.Location = new System.Drawing.Point(2, 8);
                    labelSensor.Name = "label" + i;
                    labelSensor.Size = new System.Drawing.Size(14, 15);
                    labelSensor.TabIndex = 1;
                    labelSensor.Text = i.ToString();

                    panelSensor.Controls.Add(trackbar);
                    panelSensor.Controls.Add(labelSensor);

                }
            }
            else
            {
                this.groupBoxSensors.Visible = false;
            }

            this.groupBoxInputs.ResumeLayout();
            this.groupBoxOutputs.ResumeLayout();
            this.groupBoxSensors.ResumeLayout();
        }

        /// <summary>
        /// Publishes every change of the trackbar Value, including changes made by code.
        /// </summary>
        private void sensorTrackBar_ValueChanged(object sender, System.EventArgs e)
        {
            AdvancedTrackBar trackbar = (AdvancedTrackBar)sender;
            int value = trackbar.Value;

            baseComponent.NotifySharedDictionary("sensor/"+trackbar.Name, value);
        }

        /// <summary>
        /// Marshals to the UI thread by method name; an index outside labelOutput throws, and a
        /// null array throws when the layout has no outputs.
        /// </summary>
        public void SetOutput(int output, bool val)
        {
            if (this.InvokeRequired)
            {
                SafeInvokeHelper.Invoke(this, "SetOutput", new object[] { output, val });
                return;
            }

            Color backcolor = Color.DarkGray;
            Color forecolor = Color.White;
            if (val)
            {
                backcolor = Color.Yellow;
                forecolor = Color.Black;
            }
            this.labelOutput[output].BackColor = backcolor;
            this.labelOutput[output].ForeColor = forecolor;
        }

        /// <summary>
        /// Sets only FeedbackValue and leaves Value unchanged, so sensorTrackBar_ValueChanged does
        /// not publish the received value back.
        /// </summary>
        public void SetSensor(int sensor, int val)
        {
            if (this.InvokeRequired)
            {
                SafeInvokeHelper.Invoke(this, "SetSensor", new object[] { sensor, val });
                return;
            }

            this.trackbarSensor[sensor].FeedbackValue = val;
        }

        /// <summary>
        /// Runs on every toggle, so each click publishes the current checked state under
        /// "input/&lt;text&gt;".
        /// </summary>
        private void checkBoxInput_CheckedChanged(object sender, System.EventArgs e)
        {
            CheckBox checkbox = (CheckBox)sender;
            bool val = checkbox.Checked;
            
            baseComponent.NotifySharedDictionary("input/" + checkbox.Text,
                val);
        }

        public bool IsCollapsed
        {
            get
            {
                return this.expandableGroupBox.IsCollapsed;
            }
            set
            {
                this.expandableGroupBox.IsCollapsed = value;
            }
        }


        /// <summary>
        /// Removing a handler with a new delegate works because delegates with the same target and
        /// method compare equal.
        /// </summary>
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
            this.groupBoxSensors = new System.Windows.Forms.GroupBox();
            this.panel1 = new System.Windows.Forms.Panel();
            this.checkBox1 = new System.Windows.Forms.CheckBox();
            this.label17 = new System.Windows.Forms.Label();
            this.advancedTrackBar1 = new MeldaRel.SharedPhidgets.Utilities.AdvancedTrackBar();
            this.groupBoxInputs = new System.Windows.Forms.GroupBox();
            this.groupBoxOutputs = new System.Windows.Forms.GroupBox();
            this.labelSerial = new System.Windows.Forms.Label();
            this.expandableGroupBox.SuspendLayout();
            this.panelBackground.SuspendLayout();
            this.panelSimulation.SuspendLayout();
            this.groupBoxSensors.SuspendLayout();
            this.panel1.SuspendLayout();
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
            this.expandableGroupBox.Size = new System.Drawing.Size(382, 521);
            this.expandableGroupBox.TabIndex = 3;
            this.expandableGroupBox.TabStop = false;
            this.expandableGroupBox.Text = "Simulation: InterfaceKit";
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
            this.panelBackground.Size = new System.Drawing.Size(370, 496);
            this.panelBackground.TabIndex = 0;
            // 
            // comboBoxType
            // 
            this.comboBoxType.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.comboBoxType.FormattingEnabled = true;
            this.comboBoxType.Items.AddRange(new object[] {
            "8/8/8  (8 Inputs, 8 Outputs, 8 Sensors)",
            "16/16/0  (16 Inputs, 16 Outputs)",
            "0/4/0  (4 Outputs)",
            "0/0/8  (8 Sensors)"});
            this.comboBoxType.Location = new System.Drawing.Point(225, 20);
            this.comboBoxType.Name = "comboBoxType";
            this.comboBoxType.Size = new System.Drawing.Size(66, 21);
            this.comboBoxType.TabIndex = 6;
            this.comboBoxType.Text = "8/8/8  (8 Inputs, 8 Outputs, 8 Sensors)";
            // 
            // labelType
            // 
            this.labelType.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.labelType.AutoSize = true;
            this.labelType.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelType.ForeColor = System.Drawing.Color.White;
            this.labelType.Location = new System.Drawing.Point(222, 4);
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
            this.comboBoxSerial.Location = new System.Drawing.Point(300, 20);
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
            this.panelSimulation.AutoScroll = true;
            this.panelSimulation.BackColor = System.Drawing.SystemColors.Control;
            this.panelSimulation.Controls.Add(this.groupBoxSensors);
            this.panelSimulation.Controls.Add(this.groupBoxInputs);
            this.panelSimulation.Controls.Add(this.groupBoxOutputs);
            this.panelSimulation.Enabled = false;
            this.panelSimulation.Location = new System.Drawing.Point(4, 47);
            this.panelSimulation.Name = "panelSimulation";
            this.panelSimulation.Padding = new System.Windows.Forms.Padding(8);
            this.panelSimulation.Size = new System.Drawing.Size(362, 445);
            this.panelSimulation.TabIndex = 0;
            // 
            // groupBoxSensors
            // 
            this.groupBoxSensors.Controls.Add(this.panel1);
            this.groupBoxSensors.Dock = System.Windows.Forms.DockStyle.Top;
            this.groupBoxSensors.Location = new System.Drawing.Point(8, 112);
            this.groupBoxSensors.Name = "groupBoxSensors";
            this.groupBoxSensors.Padding = new System.Windows.Forms.Padding(7);
            this.groupBoxSensors.Size = new System.Drawing.Size(346, 324);
            this.groupBoxSensors.TabIndex = 2;
            this.groupBoxSensors.TabStop = false;
            this.groupBoxSensors.Text = "Sensors";
            this.groupBoxSensors.Visible = false;
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.checkBox1);
            this.panel1.Controls.Add(this.label17);
            this.panel1.Controls.Add(this.advancedTrackBar1);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel1.Location = new System.Drawing.Point(7, 20);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(332, 38);
            this.panel1.TabIndex = 0;
            // 
            // checkBox1
            // 
            this.checkBox1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.checkBox1.AutoSize = true;
            this.checkBox1.Location = new System.Drawing.Point(311, 8);
            this.checkBox1.Name = "checkBox1";
            this.checkBox1.Size = new System.Drawing.Size(15, 14);
            this.checkBox1.TabIndex = 2;
            this.checkBox1.UseVisualStyleBackColor = true;
            // 
            // label17
            // 
            this.label17.AutoSize = true;
            this.label17.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label17.Location = new System.Drawing.Point(2, 8);
            this.label17.Name = "label17";
            this.label17.Size = new System.Drawing.Size(14, 15);
            this.label17.TabIndex = 1;
            this.label17.Text = "1";
            // 
            // advancedTrackBar1
            // 
            this.advancedTrackBar1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.advancedTrackBar1.AutoFeedback = false;
            this.advancedTrackBar1.FeedbackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(128)))), ((int)(((byte)(0)))));
            this.advancedTrackBar1.FeedbackValue = 130;
            this.advancedTrackBar1.Location = new System.Drawing.Point(19, 2);
            this.advancedTrackBar1.Maximum = 1000;
            this.advancedTrackBar1.Minimum = 0;
            this.advancedTrackBar1.Name = "advancedTrackBar1";
            this.advancedTrackBar1.ShowDoubleValues = false;
            this.advancedTrackBar1.ShowTooltip = true;
            this.advancedTrackBar1.Size = new System.Drawing.Size(286, 36);
            this.advancedTrackBar1.TabIndex = 0;
            this.advancedTrackBar1.Value = 130;
            // 
            // groupBoxInputs
            // 
            this.groupBoxInputs.Dock = System.Windows.Forms.DockStyle.Top;
            this.groupBoxInputs.Location = new System.Drawing.Point(8, 59);
            this.groupBoxInputs.Name = "groupBoxInputs";
            this.groupBoxInputs.Padding = new System.Windows.Forms.Padding(9);
            this.groupBoxInputs.Size = new System.Drawing.Size(346, 53);
            this.groupBoxInputs.TabIndex = 1;
            this.groupBoxInputs.TabStop = false;
            this.groupBoxInputs.Text = "Inputs";
            this.groupBoxInputs.Visible = false;
            // 
            // groupBoxOutputs
            // 
            this.groupBoxOutputs.Dock = System.Windows.Forms.DockStyle.Top;
            this.groupBoxOutputs.Location = new System.Drawing.Point(8, 8);
            this.groupBoxOutputs.Name = "groupBoxOutputs";
            this.groupBoxOutputs.Padding = new System.Windows.Forms.Padding(9);
            this.groupBoxOutputs.Size = new System.Drawing.Size(346, 51);
            this.groupBoxOutputs.TabIndex = 0;
            this.groupBoxOutputs.TabStop = false;
            this.groupBoxOutputs.Text = "Outputs";
            this.groupBoxOutputs.Visible = false;
            // 
            // labelSerial
            // 
            this.labelSerial.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.labelSerial.AutoSize = true;
            this.labelSerial.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelSerial.ForeColor = System.Drawing.Color.White;
            this.labelSerial.Location = new System.Drawing.Point(297, 4);
            this.labelSerial.Name = "labelSerial";
            this.labelSerial.Size = new System.Drawing.Size(36, 13);
            this.labelSerial.TabIndex = 5;
            this.labelSerial.Text = "Serial:";
            // 
            // SimulationInterfaceKit
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.expandableGroupBox);
            this.Name = "SimulationInterfaceKit";
            this.Size = new System.Drawing.Size(382, 521);
            this.expandableGroupBox.ResumeLayout(false);
            this.panelBackground.ResumeLayout(false);
            this.panelBackground.PerformLayout();
            this.panelSimulation.ResumeLayout(false);
            this.groupBoxSensors.ResumeLayout(false);
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.ResumeLayout(false);

        }
        #endregion

        /// <summary>
        /// Collapsed and expanded by AutoHideAndShow and IsCollapsed; its title shows the attach
        /// state.
        /// </summary>
        private MeldaRel.SharedPhidgets.Utilities.ExpandableGroupBox expandableGroupBox;
        /// <summary>
        /// Created disabled in the designer and toggled only by EnableControls, which follows the
        /// dictionary's open and closed state.
        /// </summary>
        private System.Windows.Forms.Panel panelBackground;
        private System.Windows.Forms.Label labelStatus;
        private System.Windows.Forms.ComboBox comboBoxSerial;
        private System.Windows.Forms.Button buttonDetach;
        private System.Windows.Forms.Button buttonAttach;
        /// <summary>
        /// Holds the three channel groups; enabled only between the Attach and Detach events.
        /// </summary>
        private System.Windows.Forms.Panel panelSimulation;
        private System.Windows.Forms.Label labelSerial;
        private System.Windows.Forms.GroupBox groupBoxInputs;
        private System.Windows.Forms.GroupBox groupBoxOutputs;
        private System.Windows.Forms.GroupBox groupBoxSensors;
        /// <summary>
        /// Designer-only sample sensor row; InitControls removes it with the rest of the sensors
        /// group's controls.
        /// </summary>
        private System.Windows.Forms.Panel panel1;
        private MeldaRel.SharedPhidgets.Utilities.AdvancedTrackBar advancedTrackBar1;
        private System.Windows.Forms.CheckBox checkBox1;
        private System.Windows.Forms.Label label17;
        /// <summary>
        /// Only the text prefix of this combo matters; SetAttachedUnsafe matches it against the
        /// four layouts and uses 8/8/8 for any other text.
        /// </summary>
        private System.Windows.Forms.ComboBox comboBoxType;
        private System.Windows.Forms.Label labelType;

    }
}
