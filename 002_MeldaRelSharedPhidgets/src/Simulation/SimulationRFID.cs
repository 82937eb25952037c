/*
 * A Windows Forms control that stands in for an RFID reader on the shared dictionary. Attaching
 * happens from the button, or on dictionary open when AutoAttach is set. It hands the base
 * component a device description built from the serial box, and the Attach handler then publishes
 * the version, the metadata and every output with its "set/" request, all false. Later changes to
 * a "set/" key are mapped through outputNames to a label, which is painted and republished under
 * the plain key. Found and Lost publish the typed tag, and calls from other threads are marshalled
 * to the UI thread.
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
    /// Simulation of a Phidget RFID reader. A person types a tag and presses Found or Lost, which
    /// publishes it as "tag" or "taglost"; the outputs that components request under "set/" are
    /// shown and echoed under their plain names.
    /// </summary>
    public class SimulationRFID : System.Windows.Forms.UserControl, ISimulation
    {
        /// <summary>
        /// Owns the attached state and the subscription, and publishes relative keys such as "tag"
        /// or "led" through NotifySharedDictionary.
        /// </summary>
        SimulationBaseComponent baseComponent;

        Subscription subscription;
        string deviceName = "RFID";

        /// <summary>
        /// Read only in sharedDictionary_Opened, so setting it while the dictionary is already open
        /// has no effect until the next open.
        /// </summary>
        bool autoAttach = false;
        bool silentAttach = false;

        SharedDictionary sharedDictionary;

        /// <summary>
        /// The outputs in the order of labelOutput: each is requested as "set/name" and published
        /// as "name".
        /// </summary>
        static readonly string[] outputNames = { "antenna", "led", "externalled", "externaloutput" };
        /// <summary>
        /// Parallel to outputNames: labelOutput[i] shows the state of outputNames[i].
        /// </summary>
        Label[] labelOutput;

        private delegate void SetAttachedCallback();
        private delegate void SetDetachedCallback();

        private System.ComponentModel.IContainer components = null;

        public SimulationRFID()
        {
            InitializeComponent();
            // Has to follow InitializeComponent, because the labels are created there. The order
            // must match outputNames, so index 1 is "led" and labelLED.
            labelOutput = new Label[] { labelAntenna, labelLED, labelExternalLED, labelExternalOutput };

            sharedDictionary = ConnectionSingleton.Instance.GetSharedDictionary();
            sharedDictionary.Opened += new EventHandler(sharedDictionary_Opened);
            sharedDictionary.Closed += new EventHandler(sharedDictionary_Closed);

            baseComponent = new SimulationBaseComponent();
            baseComponent.Attach += new EventHandler(baseComponent_Attach);
            baseComponent.Detach += new EventHandler(baseComponent_Detach);

            subscription = baseComponent.Subscription;
            subscription.Notified += new SubscriptionEventHandler(subscription_Notified);

            // A dictionary that opened before this control existed will not raise Opened for it,
            // so the controls are enabled here. AutoAttach is not consulted on this path.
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
                // The helper calls this method again by its name on the UI thread, so the string
                // must be kept in step if the method is renamed.
                SafeInvokeHelper.Invoke(this, "EnableControls", new object[] { state });
                return;
            }

            // panelBackground holds the attach buttons, the serial box and the simulation panel,
            // so this greys out the whole control.
            this.panelBackground.Enabled = state;
        }

        public string Serial
        {
            get { return comboBoxSerial.Text; }
            // Ignored while attached, so the serial that the device was described with cannot
            // drift from the one shown.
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

        /// <summary>
        /// Turns a changed request key into a painted label and a republished plain key; Added and
        /// Removed notifications and other paths are dropped.
        /// </summary>
        private void subscription_Notified(object sender, SubscriptionEventArgs e)
        {
            try
            {
                if (baseComponent.Attached)
                {
                    // As in the InterfaceKit simulation, only value changes are requests: the
                    // request keys are published on attach, so later requests change them.
                    if ((e.Reason == SubscriptionNotification.Added) || (e.Reason == SubscriptionNotification.Removed))
                        return;

                    if (e.Path == "" || e.Value == null)
                        return;

                    // Segment 4 is "set" and segment 5 the output for a request such as
                    // /sharedphidgets/rfid/1234/set/antenna.
                    string[] splitRoute = e.Path.Split('/');
                    // "/sharedphidgets/rfid/1234/set/antenna" splits into "", "sharedphidgets",
                    // "rfid", "1234", "set", "antenna", which is six segments. The plain echo
                    // "/sharedphidgets/rfid/1234/antenna" has only five and is dropped, so
                    // republishing at the end does not feed back into this handler as a request.
                    if (splitRoute.Length < 6 || splitRoute[4] != "set")
                        return;

                    // A name not in outputNames gives -1 and the request is ignored.
                    int index = Array.IndexOf(outputNames, splitRoute[5]);
                    if (index < 0)
                        return;

                    // A value that is not a bool throws here; the catch below logs it and nothing
                    // is painted or published.
                    bool value = (bool)e.Value;
                    SetOutput(index, value);
                    // Only the plain key is written, so the "set/" key keeps the requested value.
                    baseComponent.NotifySharedDictionary(outputNames[index], value);
                }
            }
            catch (Exception exception)
            {
                // Exceptions are written to the console and swallowed, so a bad notification does
                // not escape into the subscription's caller.
                Console.WriteLine("Exception in Notification of Simulation RFID class: " + exception.ToString());
            }
        }

        /// <summary>
        /// Restores the pre-attach state, re-enabling the serial and disabling the simulation
        /// panel.
        /// </summary>
        void baseComponent_Detach(object sender, EventArgs e)
        {
            buttonAttach.Enabled = true;
            buttonDetach.Enabled = false;
            comboBoxSerial.Enabled = true;
            panelSimulation.Enabled = false;

            labelStatus.BackColor = Constants.COLOR_RED;
            labelStatus.Text = "Detached";
            this.expandableGroupBox.Text = "Simulation: " + this.deviceName + " (" + this.Serial + ") - Detached";
        }

        /// <summary>
        /// Publishes the initial state of the reader: metadata, the revision number, and every
        /// output with its request, all off.
        /// </summary>
        void baseComponent_Attach(object sender, EventArgs e)
        {
            baseComponent.NotifySharedDictionary("metadata/simulation", true);
            string revisionString = "$Revision: 818 $";
            // "$Revision: 818 $" loses its prefix and then its " $" suffix, leaving "818" to
            // publish as the version.
            revisionString = revisionString.Replace("$Revision: ", ""); revisionString = revisionString.Replace(" $", "");
            baseComponent.NotifySharedDictionary("version", revisionString);
            baseComponent.NotifySharedDictionary("metadata/owner", "");

            for (int i = 0; i < outputNames.Length; i++)
            {
                baseComponent.NotifySharedDictionary(outputNames[i], false);
                baseComponent.NotifySharedDictionary("set/" + outputNames[i], false);
                // Resets the label too, so a re-attach starts with every output shown as off.
                SetOutput(i, false);
            }

            buttonAttach.Enabled = false;
            buttonDetach.Enabled = true;
            comboBoxSerial.Enabled = false;
            panelSimulation.Enabled = true;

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
            if (this.InvokeRequired)
            {
                SetAttachedCallback d = new SetAttachedCallback(SetAttachedUnsafe);
                // Invoke blocks the calling thread until the attach has run on the UI thread, so
                // the serial and the description are set when SetAttached returns.
                this.Invoke(d, new object[] { });
            }
            else
            {
                SetAttachedUnsafe();
            }
        }

        private void SetAttachedUnsafe()
        {
            // An empty serial gets a random number, so the device has a key to publish under.
            if (this.comboBoxSerial.Text == "")
            {
                // Written back into the box, so the Serial property and the group box title show
                // the generated number.
                this.comboBoxSerial.Text = Util.GetRandomInt(1000, 100000).ToString();
            }

            // The box is disabled once attached, so this serial stays the device's key until
            // detach.
            this.baseComponent.DeviceDescription = new DeviceDescription(Constants.PHIDGET_RFID,
                                                       this.comboBoxSerial.Text);
            this.baseComponent.SetAttached();
        }

        public void SetDetached()
        {
            if (this.InvokeRequired)
            {
                // Targets baseComponent.SetDetached directly, since detaching needs no serial
                // handling; the Detach handler then restores the buttons.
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
        /// An output that is on shows black text on yellow, one that is off white on dark gray.
        /// </summary>
        public void SetOutput(int output, bool val)
        {
            if (this.InvokeRequired)
            {
                SafeInvokeHelper.Invoke(this, "SetOutput", new object[] { output, val });
                return;
            }

            // output must be in the range 0 to 3; the notification path checks this through
            // Array.IndexOf, but other callers must keep to it or the array access throws.
            this.labelOutput[output].BackColor = val ? Color.Yellow : Color.DarkGray;
            this.labelOutput[output].ForeColor = val ? Color.Black : Color.White;
        }

        private void buttonFound_Click(object sender, EventArgs e)
        {
            // Every press is a read, the same tag again included.
            baseComponent.NotifySharedDictionary("tag", textBoxTag.Text);
        }

        private void buttonLost_Click(object sender, EventArgs e)
        {
            // Publishes whatever text is in the box, with no check that the same tag was reported
            // found before.
            baseComponent.NotifySharedDictionary("taglost", textBoxTag.Text);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            // A closed simulation no longer follows the dictionary, so a reopen cannot attach it.
            sharedDictionary.Opened -= new EventHandler(sharedDictionary_Opened);
            // A new EventHandler equals the one added in the constructor, since delegates compare
            // by target and method, so -= really removes the subscription.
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
            this.labelStatus = new System.Windows.Forms.Label();
            this.comboBoxSerial = new System.Windows.Forms.ComboBox();
            this.buttonDetach = new System.Windows.Forms.Button();
            this.buttonAttach = new System.Windows.Forms.Button();
            this.panelSimulation = new System.Windows.Forms.Panel();
            this.groupBoxOutputs = new System.Windows.Forms.GroupBox();
            this.labelExternalOutput = new System.Windows.Forms.Label();
            this.labelExternalLED = new System.Windows.Forms.Label();
            this.labelLED = new System.Windows.Forms.Label();
            this.labelAntenna = new System.Windows.Forms.Label();
            this.groupBoxTag = new System.Windows.Forms.GroupBox();
            this.buttonLost = new System.Windows.Forms.Button();
            this.buttonFound = new System.Windows.Forms.Button();
            this.textBoxTag = new System.Windows.Forms.TextBox();
            this.labelSerial = new System.Windows.Forms.Label();
            this.expandableGroupBox.SuspendLayout();
            this.panelBackground.SuspendLayout();
            this.panelSimulation.SuspendLayout();
            this.groupBoxOutputs.SuspendLayout();
            this.groupBoxTag.SuspendLayout();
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
            this.expandableGroupBox.Size = new System.Drawing.Size(335, 185);
            this.expandableGroupBox.TabIndex = 1;
            this.expandableGroupBox.TabStop = false;
            this.expandableGroupBox.Text = "Simulation: RFID";
            this.expandableGroupBox.UseCollapseMode = true;
            this.expandableGroupBox.UseMenuMode = false;
            // 
            // panelBackground
            // 
            this.panelBackground.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(64)))), ((int)(((byte)(64)))));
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
            this.panelBackground.Size = new System.Drawing.Size(323, 160);
            this.panelBackground.TabIndex = 0;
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
            this.comboBoxSerial.Location = new System.Drawing.Point(249, 6);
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
            this.panelSimulation.Controls.Add(this.groupBoxOutputs);
            this.panelSimulation.Controls.Add(this.groupBoxTag);
            this.panelSimulation.Enabled = false;
            this.panelSimulation.Location = new System.Drawing.Point(4, 32);
            this.panelSimulation.Name = "panelSimulation";
            this.panelSimulation.Padding = new System.Windows.Forms.Padding(8);
            this.panelSimulation.Size = new System.Drawing.Size(315, 124);
            this.panelSimulation.TabIndex = 0;
            // 
            // groupBoxOutputs
            // 
            this.groupBoxOutputs.Controls.Add(this.labelExternalOutput);
            this.groupBoxOutputs.Controls.Add(this.labelExternalLED);
            this.groupBoxOutputs.Controls.Add(this.labelLED);
            this.groupBoxOutputs.Controls.Add(this.labelAntenna);
            this.groupBoxOutputs.Dock = System.Windows.Forms.DockStyle.Top;
            this.groupBoxOutputs.Location = new System.Drawing.Point(8, 61);
            this.groupBoxOutputs.Name = "groupBoxOutputs";
            this.groupBoxOutputs.Size = new System.Drawing.Size(299, 53);
            this.groupBoxOutputs.TabIndex = 1;
            this.groupBoxOutputs.TabStop = false;
            this.groupBoxOutputs.Text = "Outputs";
            // 
            // labelExternalOutput
            // 
            this.labelExternalOutput.BackColor = System.Drawing.Color.Gray;
            this.labelExternalOutput.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelExternalOutput.ForeColor = System.Drawing.Color.White;
            this.labelExternalOutput.Location = new System.Drawing.Point(225, 22);
            this.labelExternalOutput.Name = "labelExternalOutput";
            this.labelExternalOutput.Size = new System.Drawing.Size(66, 20);
            this.labelExternalOutput.TabIndex = 3;
            this.labelExternalOutput.Text = "Ext. Output";
            this.labelExternalOutput.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // labelExternalLED
            // 
            this.labelExternalLED.BackColor = System.Drawing.Color.Gray;
            this.labelExternalLED.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelExternalLED.ForeColor = System.Drawing.Color.White;
            this.labelExternalLED.Location = new System.Drawing.Point(153, 22);
            this.labelExternalLED.Name = "labelExternalLED";
            this.labelExternalLED.Size = new System.Drawing.Size(66, 20);
            this.labelExternalLED.TabIndex = 2;
            this.labelExternalLED.Text = "Ext. LED";
            this.labelExternalLED.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // labelLED
            // 
            this.labelLED.BackColor = System.Drawing.Color.Gray;
            this.labelLED.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelLED.ForeColor = System.Drawing.Color.White;
            this.labelLED.Location = new System.Drawing.Point(81, 22);
            this.labelLED.Name = "labelLED";
            this.labelLED.Size = new System.Drawing.Size(66, 20);
            this.labelLED.TabIndex = 1;
            this.labelLED.Text = "LED";
            this.labelLED.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // labelAntenna
            // 
            this.labelAntenna.BackColor = System.Drawing.Color.Gray;
            this.labelAntenna.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelAntenna.ForeColor = System.Drawing.Color.White;
            this.labelAntenna.Location = new System.Drawing.Point(9, 22);
            this.labelAntenna.Name = "labelAntenna";
            this.labelAntenna.Size = new System.Drawing.Size(66, 20);
            this.labelAntenna.TabIndex = 0;
            this.labelAntenna.Text = "Antenna";
            this.labelAntenna.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // groupBoxTag
            // 
            this.groupBoxTag.Controls.Add(this.buttonLost);
            this.groupBoxTag.Controls.Add(this.buttonFound);
            this.groupBoxTag.Controls.Add(this.textBoxTag);
            this.groupBoxTag.Dock = System.Windows.Forms.DockStyle.Top;
            this.groupBoxTag.Location = new System.Drawing.Point(8, 8);
            this.groupBoxTag.Name = "groupBoxTag";
            this.groupBoxTag.Size = new System.Drawing.Size(299, 53);
            this.groupBoxTag.TabIndex = 0;
            this.groupBoxTag.TabStop = false;
            this.groupBoxTag.Text = "Tag";
            // 
            // buttonLost
            // 
            this.buttonLost.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonLost.Location = new System.Drawing.Point(233, 19);
            this.buttonLost.Name = "buttonLost";
            this.buttonLost.Size = new System.Drawing.Size(58, 22);
            this.buttonLost.TabIndex = 2;
            this.buttonLost.Text = "Lost";
            this.buttonLost.UseVisualStyleBackColor = true;
            this.buttonLost.Click += new System.EventHandler(this.buttonLost_Click);
            // 
            // buttonFound
            // 
            this.buttonFound.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonFound.Location = new System.Drawing.Point(169, 19);
            this.buttonFound.Name = "buttonFound";
            this.buttonFound.Size = new System.Drawing.Size(58, 22);
            this.buttonFound.TabIndex = 1;
            this.buttonFound.Text = "Found";
            this.buttonFound.UseVisualStyleBackColor = true;
            this.buttonFound.Click += new System.EventHandler(this.buttonFound_Click);
            // 
            // textBoxTag
            // 
            this.textBoxTag.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.textBoxTag.Location = new System.Drawing.Point(9, 20);
            this.textBoxTag.Name = "textBoxTag";
            this.textBoxTag.Size = new System.Drawing.Size(154, 20);
            this.textBoxTag.TabIndex = 0;
            this.textBoxTag.Text = "0102abcd";
            // 
            // labelSerial
            // 
            this.labelSerial.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.labelSerial.AutoSize = true;
            this.labelSerial.ForeColor = System.Drawing.Color.White;
            this.labelSerial.Location = new System.Drawing.Point(211, 9);
            this.labelSerial.Name = "labelSerial";
            this.labelSerial.Size = new System.Drawing.Size(36, 13);
            this.labelSerial.TabIndex = 5;
            this.labelSerial.Text = "Serial:";
            // 
            // SimulationRFID
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.expandableGroupBox);
            this.Name = "SimulationRFID";
            this.Size = new System.Drawing.Size(335, 185);
            this.expandableGroupBox.ResumeLayout(false);
            this.panelBackground.ResumeLayout(false);
            this.panelBackground.PerformLayout();
            this.panelSimulation.ResumeLayout(false);
            this.groupBoxOutputs.ResumeLayout(false);
            this.groupBoxTag.ResumeLayout(false);
            this.groupBoxTag.PerformLayout();
            this.ResumeLayout(false);

        }
        #endregion

        /// <summary>
        /// Its Text is rewritten on each attach and detach to show the serial and the state.
        /// </summary>
        private MeldaRel.SharedPhidgets.Utilities.ExpandableGroupBox expandableGroupBox;
        private System.Windows.Forms.Panel panelBackground;
        private System.Windows.Forms.Label labelStatus;
        private System.Windows.Forms.ComboBox comboBoxSerial;
        private System.Windows.Forms.Button buttonDetach;
        private System.Windows.Forms.Button buttonAttach;
        private System.Windows.Forms.Panel panelSimulation;
        private System.Windows.Forms.Label labelSerial;
        private System.Windows.Forms.GroupBox groupBoxTag;
        private System.Windows.Forms.TextBox textBoxTag;
        private System.Windows.Forms.Button buttonFound;
        private System.Windows.Forms.Button buttonLost;
        private System.Windows.Forms.GroupBox groupBoxOutputs;
        /// <summary>
        /// These four labels are reached by index through labelOutput, so renaming or reordering
        /// them means updating the array in the constructor.
        /// </summary>
        private System.Windows.Forms.Label labelAntenna;
        private System.Windows.Forms.Label labelLED;
        private System.Windows.Forms.Label labelExternalLED;
        private System.Windows.Forms.Label labelExternalOutput;
    }
}
