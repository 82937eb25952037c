/*
 * Simulates a GSM gateway as a WinForms control that works through a SimulationBaseComponent and
 * its subscription. The dictionary's Opened and Closed events enable the panel and may attach the
 * device; attaching sets a serial and device description, and the Attach handler then publishes
 * model and signal. While attached, subscription_Notified takes each new "sendmessage/number"
 * entry, lists it and answers with "sentmessage/number". The Receive button and the signal box
 * write "receivedmessage/number" and "signalstrength" directly. AddMessage is the one route into
 * the message list and marshals to the UI thread.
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
    /// Simulation of a GSM gateway. A message a component asks to send, "sendmessage/number", is
    /// listed and published as sent, "sentmessage/number"; a person types a number and a text and
    /// presses Receive to publish "receivedmessage/number".
    /// </summary>
    public class SimulationGSM : System.Windows.Forms.UserControl, ISimulation
    {
        /// <summary>
        /// Holds the device description and attached flag; every value this control publishes is
        /// written under the device's path through it.
        /// </summary>
        SimulationBaseComponent baseComponent;

        /// <summary>
        /// The base component's own subscription, kept here to attach the request handler; its
        /// pattern covers the device only while attached.
        /// </summary>
        Subscription subscription;
        string deviceName = "GSM Gateway";

        bool autoAttach = false;
        bool silentAttach = false;

        /// <summary>
        /// Taken from the connection singleton; its events drive enabling and AutoAttach.
        /// </summary>
        SharedDictionary sharedDictionary;

        private delegate void SetAttachedCallback();
        private delegate void SetDetachedCallback();

        private System.ComponentModel.IContainer components = null;

        public SimulationGSM()
        {
            InitializeComponent();

            sharedDictionary = ConnectionSingleton.Instance.GetSharedDictionary();
            sharedDictionary.Opened += new EventHandler(sharedDictionary_Opened);
            sharedDictionary.Closed += new EventHandler(sharedDictionary_Closed);

            baseComponent = new SimulationBaseComponent();
            baseComponent.Attach += new EventHandler(baseComponent_Attach);
            baseComponent.Detach += new EventHandler(baseComponent_Detach);

            subscription = baseComponent.Subscription;
            subscription.Notified += new SubscriptionEventHandler(subscription_Notified);

            // An already open dictionary raises no Opened event, so the panel is enabled here
            // instead.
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
                // Re-enters this method by name on the UI thread, then returns so the panel is not
                // touched from the calling thread.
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

        /// <summary>
        /// Turns a component's send request into a listed message and a "sentmessage" entry;
        /// exceptions are only written to the console, so one bad entry does not end notification.
        /// </summary>
        private void subscription_Notified(object sender, SubscriptionEventArgs e)
        {
            try
            {
                if (baseComponent.Attached)
                {
                    // Each number is a key of its own, so the first message to a number arrives
                    // as Added; entries there before the attach are old messages, not requests.
                    if ((e.Reason == SubscriptionNotification.Enter) || (e.Reason == SubscriptionNotification.Removed))
                        return;

                    // An empty path or a null value carries no message and is skipped.
                    if (e.Path == "" || e.Value == null)
                        return;

                    // Segment 4 is "sendmessage" and segment 5 the number in
                    // /sharedphidgets/gsmgateway/1234/sendmessage/0123456.
                    string[] splitRoute = e.Path.Split('/');
                    // Shorter paths such as ".../attached" or ".../signalstrength" are skipped. So
                    // are this class's own "sentmessage" writes, which come back through the
                    // subscription with segment 4 "sentmessage".
                    if (splitRoute.Length < 6 || splitRoute[4] != "sendmessage")
                        return;

                    // A value that is not a string throws here; the catch below writes it to the
                    // console and nothing is published.
                    string message = (string)e.Value;
                    AddMessage("to " + splitRoute[5] + ": " + message);
                    // The answer goes under the same number, so "sendmessage/0123456" = "Hi"
                    // yields "sentmessage/0123456" = "Hi"; the request entry itself is left in
                    // place.
                    baseComponent.NotifySharedDictionary("sentmessage/" + splitRoute[5], message);
                }
            }
            catch (Exception exception)
            {
                Console.WriteLine("Exception in Notification of Simulation GSM class: " + exception.ToString());
            }
        }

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
        /// Publishes metadata, the revision number, the phone model and the signal strength.
        /// </summary>
        void baseComponent_Attach(object sender, EventArgs e)
        {
            baseComponent.NotifySharedDictionary("metadata/simulation", true);
            string revisionString = "$Revision: 818 $";
            revisionString = revisionString.Replace("$Revision: ", ""); revisionString = revisionString.Replace(" $", "");
            baseComponent.NotifySharedDictionary("version", revisionString);
            baseComponent.NotifySharedDictionary("metadata/owner", "");
            // The model and signal are published as the text typed, for example "80%" as a string,
            // not a number.
            baseComponent.NotifySharedDictionary("device", textBoxModel.Text);
            baseComponent.NotifySharedDictionary("signalstrength", textBoxSignal.Text);

            // Attached, the serial is locked because the device path was built from it, and the
            // simulation panel opens.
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

        private void SetAttachedUnsafe()
        {
            // An empty serial gets a random number from Util.GetRandomInt(1000, 100000), which
            // then stays in the combo.
            if (this.comboBoxSerial.Text == "")
            {
                this.comboBoxSerial.Text = Util.GetRandomInt(1000, 100000).ToString();
            }

            // The description must be set before SetAttached, which builds the subscription
            // pattern from its path.
            this.baseComponent.DeviceDescription = new DeviceDescription(Constants.DEVICE_GSM_GATEWAY,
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
        /// Adds a line to the list of messages.
        /// </summary>
        public void AddMessage(string line)
        {
            // Requests from subscription_Notified may arrive off the UI thread, so the call is
            // re-entered there by name.
            if (this.InvokeRequired)
            {
                SafeInvokeHelper.Invoke(this, "AddMessage", new object[] { line });
                return;
            }

            this.textBoxMessages.AppendText(line + Environment.NewLine);
        }

        private void buttonReceive_Click(object sender, EventArgs e)
        {
            // The button sits in panelSimulation, which is enabled only while attached. Number and
            // text go out as typed, so an empty number gives the key "receivedmessage/".
            AddMessage("from " + textBoxNumber.Text + ": " + textBoxMessage.Text);
            baseComponent.NotifySharedDictionary("receivedmessage/" + textBoxNumber.Text, textBoxMessage.Text);
        }

        private void textBoxSignal_TextChanged(object sender, EventArgs e)
        {
            // Edits made while detached are not lost: the Attach handler publishes the current
            // text.
            if (baseComponent.Attached)
                baseComponent.NotifySharedDictionary("signalstrength", textBoxSignal.Text);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            // A closed simulation no longer follows the dictionary, so a reopen cannot attach it.
            sharedDictionary.Opened -= new EventHandler(sharedDictionary_Opened);
            // The subscription's Notified handler stays on the base component, which is not
            // disposed here.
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
            this.groupBoxMessages = new System.Windows.Forms.GroupBox();
            this.textBoxMessages = new System.Windows.Forms.TextBox();
            this.groupBoxReceive = new System.Windows.Forms.GroupBox();
            this.buttonReceive = new System.Windows.Forms.Button();
            this.textBoxMessage = new System.Windows.Forms.TextBox();
            this.textBoxNumber = new System.Windows.Forms.TextBox();
            this.groupBoxDevice = new System.Windows.Forms.GroupBox();
            this.textBoxSignal = new System.Windows.Forms.TextBox();
            this.labelSignal = new System.Windows.Forms.Label();
            this.textBoxModel = new System.Windows.Forms.TextBox();
            this.labelModel = new System.Windows.Forms.Label();
            this.labelSerial = new System.Windows.Forms.Label();
            this.expandableGroupBox.SuspendLayout();
            this.panelBackground.SuspendLayout();
            this.panelSimulation.SuspendLayout();
            this.groupBoxMessages.SuspendLayout();
            this.groupBoxReceive.SuspendLayout();
            this.groupBoxDevice.SuspendLayout();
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
            this.expandableGroupBox.Size = new System.Drawing.Size(335, 300);
            this.expandableGroupBox.TabIndex = 1;
            this.expandableGroupBox.TabStop = false;
            this.expandableGroupBox.Text = "Simulation: GSM Gateway";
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
            this.panelBackground.Size = new System.Drawing.Size(323, 275);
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
            this.panelSimulation.Controls.Add(this.groupBoxMessages);
            this.panelSimulation.Controls.Add(this.groupBoxReceive);
            this.panelSimulation.Controls.Add(this.groupBoxDevice);
            this.panelSimulation.Enabled = false;
            this.panelSimulation.Location = new System.Drawing.Point(4, 32);
            this.panelSimulation.Name = "panelSimulation";
            this.panelSimulation.Padding = new System.Windows.Forms.Padding(8);
            this.panelSimulation.Size = new System.Drawing.Size(315, 239);
            this.panelSimulation.TabIndex = 0;
            // 
            // groupBoxMessages
            // 
            this.groupBoxMessages.Controls.Add(this.textBoxMessages);
            this.groupBoxMessages.Dock = System.Windows.Forms.DockStyle.Fill;
            this.groupBoxMessages.Location = new System.Drawing.Point(8, 128);
            this.groupBoxMessages.Name = "groupBoxMessages";
            this.groupBoxMessages.Padding = new System.Windows.Forms.Padding(6);
            this.groupBoxMessages.Size = new System.Drawing.Size(299, 103);
            this.groupBoxMessages.TabIndex = 2;
            this.groupBoxMessages.TabStop = false;
            this.groupBoxMessages.Text = "Messages";
            // 
            // textBoxMessages
            // 
            this.textBoxMessages.Dock = System.Windows.Forms.DockStyle.Fill;
            this.textBoxMessages.Location = new System.Drawing.Point(6, 19);
            this.textBoxMessages.Multiline = true;
            this.textBoxMessages.Name = "textBoxMessages";
            this.textBoxMessages.ReadOnly = true;
            this.textBoxMessages.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.textBoxMessages.Size = new System.Drawing.Size(287, 78);
            this.textBoxMessages.TabIndex = 0;
            // 
            // groupBoxReceive
            // 
            this.groupBoxReceive.Controls.Add(this.buttonReceive);
            this.groupBoxReceive.Controls.Add(this.textBoxMessage);
            this.groupBoxReceive.Controls.Add(this.textBoxNumber);
            this.groupBoxReceive.Dock = System.Windows.Forms.DockStyle.Top;
            this.groupBoxReceive.Location = new System.Drawing.Point(8, 68);
            this.groupBoxReceive.Name = "groupBoxReceive";
            this.groupBoxReceive.Size = new System.Drawing.Size(299, 60);
            this.groupBoxReceive.TabIndex = 1;
            this.groupBoxReceive.TabStop = false;
            this.groupBoxReceive.Text = "Receive a message (number, text)";
            // 
            // buttonReceive
            // 
            this.buttonReceive.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonReceive.Location = new System.Drawing.Point(227, 23);
            this.buttonReceive.Name = "buttonReceive";
            this.buttonReceive.Size = new System.Drawing.Size(64, 22);
            this.buttonReceive.TabIndex = 2;
            this.buttonReceive.Text = "Receive";
            this.buttonReceive.UseVisualStyleBackColor = true;
            this.buttonReceive.Click += new System.EventHandler(this.buttonReceive_Click);
            // 
            // textBoxMessage
            // 
            this.textBoxMessage.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.textBoxMessage.Location = new System.Drawing.Point(99, 24);
            this.textBoxMessage.Name = "textBoxMessage";
            this.textBoxMessage.Size = new System.Drawing.Size(122, 20);
            this.textBoxMessage.TabIndex = 1;
            this.textBoxMessage.Text = "Hello";
            // 
            // textBoxNumber
            // 
            this.textBoxNumber.Location = new System.Drawing.Point(9, 24);
            this.textBoxNumber.Name = "textBoxNumber";
            this.textBoxNumber.Size = new System.Drawing.Size(84, 20);
            this.textBoxNumber.TabIndex = 0;
            this.textBoxNumber.Text = "0123456789";
            // 
            // groupBoxDevice
            // 
            this.groupBoxDevice.Controls.Add(this.textBoxSignal);
            this.groupBoxDevice.Controls.Add(this.labelSignal);
            this.groupBoxDevice.Controls.Add(this.textBoxModel);
            this.groupBoxDevice.Controls.Add(this.labelModel);
            this.groupBoxDevice.Dock = System.Windows.Forms.DockStyle.Top;
            this.groupBoxDevice.Location = new System.Drawing.Point(8, 8);
            this.groupBoxDevice.Name = "groupBoxDevice";
            this.groupBoxDevice.Size = new System.Drawing.Size(299, 60);
            this.groupBoxDevice.TabIndex = 0;
            this.groupBoxDevice.TabStop = false;
            this.groupBoxDevice.Text = "Modem";
            // 
            // textBoxSignal
            // 
            this.textBoxSignal.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.textBoxSignal.Location = new System.Drawing.Point(241, 24);
            this.textBoxSignal.Name = "textBoxSignal";
            this.textBoxSignal.Size = new System.Drawing.Size(50, 20);
            this.textBoxSignal.TabIndex = 3;
            this.textBoxSignal.Text = "80%";
            this.textBoxSignal.TextChanged += new System.EventHandler(this.textBoxSignal_TextChanged);
            // 
            // labelSignal
            // 
            this.labelSignal.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.labelSignal.AutoSize = true;
            this.labelSignal.Location = new System.Drawing.Point(196, 27);
            this.labelSignal.Name = "labelSignal";
            this.labelSignal.Size = new System.Drawing.Size(39, 13);
            this.labelSignal.TabIndex = 2;
            this.labelSignal.Text = "Signal:";
            // 
            // textBoxModel
            // 
            this.textBoxModel.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.textBoxModel.Location = new System.Drawing.Point(54, 24);
            this.textBoxModel.Name = "textBoxModel";
            this.textBoxModel.Size = new System.Drawing.Size(136, 20);
            this.textBoxModel.TabIndex = 1;
            this.textBoxModel.Text = "Simulated GSM modem";
            // 
            // labelModel
            // 
            this.labelModel.AutoSize = true;
            this.labelModel.Location = new System.Drawing.Point(9, 27);
            this.labelModel.Name = "labelModel";
            this.labelModel.Size = new System.Drawing.Size(39, 13);
            this.labelModel.TabIndex = 0;
            this.labelModel.Text = "Model:";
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
            // SimulationGSM
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.expandableGroupBox);
            this.Name = "SimulationGSM";
            this.Size = new System.Drawing.Size(335, 300);
            this.expandableGroupBox.ResumeLayout(false);
            this.panelBackground.ResumeLayout(false);
            this.panelBackground.PerformLayout();
            this.panelSimulation.ResumeLayout(false);
            this.groupBoxMessages.ResumeLayout(false);
            this.groupBoxMessages.PerformLayout();
            this.groupBoxReceive.ResumeLayout(false);
            this.groupBoxReceive.PerformLayout();
            this.groupBoxDevice.ResumeLayout(false);
            this.groupBoxDevice.PerformLayout();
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
        private System.Windows.Forms.GroupBox groupBoxDevice;
        private System.Windows.Forms.Label labelModel;
        private System.Windows.Forms.TextBox textBoxModel;
        private System.Windows.Forms.Label labelSignal;
        private System.Windows.Forms.TextBox textBoxSignal;
        private System.Windows.Forms.GroupBox groupBoxReceive;
        private System.Windows.Forms.TextBox textBoxNumber;
        private System.Windows.Forms.TextBox textBoxMessage;
        private System.Windows.Forms.Button buttonReceive;
        private System.Windows.Forms.GroupBox groupBoxMessages;
        private System.Windows.Forms.TextBox textBoxMessages;
    }
}
