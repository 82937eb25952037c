/*
 * A WinForms user control that shows one shared device's type, serial, image and attached status,
 * and lets the user open viewer windows or request a serial change. The SetDevice overloads and
 * the Path and BaseComponent setters all end in SetDevice(DeviceDescription). That method builds
 * the "/sharedphidgets/type/serial" path, refreshes the labels from the description, and points a
 * shared-dictionary subscription at the path's "attached" entry. Later notifications from that
 * subscription drive SetAttached, which moves to the UI thread before recoloring. Serial changes
 * go out through the SerialChange event, and each handler runs on its target's thread when that
 * target is a synchronizing control.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using MeldaRel.Networking;
using MeldaRel.SharedPhidgets.Simulation;
using MeldaRel.SharedPhidgets.Properties;
using System.Drawing.Imaging;

namespace MeldaRel.SharedPhidgets.Utilities
{
    public class DeviceContainer : UserControl
    {
        #region Private variables
        /// <summary>
        /// Built by SetDevice(DeviceDescription) as "/sharedphidgets/" + type + "/" + serial; for
        /// example, type "X" and serial "123" give "/sharedphidgets/X/123".
        /// </summary>
        private string path;
        private string type;
        private string serial;
        /// <summary>
        /// Starts as an empty string rather than null. It is passed into every
        /// SerialChangeEventArgs and is replaced from BaseComponent.GUID when a component is
        /// assigned.
        /// </summary>
        private string guid = "";
        /// <summary>
        /// Null until a SetDevice call. RefreshLabels reads its Attached flag once type is
        /// non-empty.
        /// </summary>
        private DeviceDescription deviceDescription;
        private bool showChangeSerial;
        private SharedDictionary sharedDictionary;
        /// <summary>
        /// Created disabled and with no pattern in the constructor; SetDevice later gives it the
        /// device pattern and enables it.
        /// </summary>
        Subscription subscription;
        BaseComponent baseComponent;
        Label labelAttached;
        Label labelSerial;
        Label labelType;
        Label label2;
        Label label1;
        PictureBox pictureBoxImage;
        Label label4;
        Panel panelLabels;
        Panel panelChangeSerial;
        Button buttonChangeSerial;
        TextBox textBoxSerial;
        Label label5;
        Panel panel;
        Label labelStatusColor;
        Button buttonSkin;
        Button buttonOptions;
        private ContextMenuStrip contextMenuStrip;
        private ToolStripMenuItem simulationToolStripMenuItem;
        private ToolStripMenuItem interfaceSkinToolStripMenuItem;
        private ToolStripSeparator toolStripSeparator1;
        private ToolStripMenuItem changeSerialToolStripMenuItem;
        private ToolStripTextBox toolStripTextBoxSerial;
        private ToolStripMenuItem sharedDictionaryModelToolStripMenuItem;
        private ToolStripMenuItem metadataToolStripMenuItem;
        private ToolStripMenuItem graphPlotifAvailableToolStripMenuItem;
        private System.ComponentModel.IContainer components = null;
        #endregion

        #region Public methods and properties
        public DeviceContainer()
        {
            // InitializeComponent must run first, because InitControls resizes panels that it
            // creates.
            InitializeComponent();
            InitControls();

            // start the shared dictionary
            sharedDictionary = ConnectionSingleton.Instance.GetSharedDictionary();

            // connect the subscription for the shared dictionary
            subscription = new Subscription();
            // Enabled stays false here because no device path is known yet; SetDevice turns it on
            // together with the pattern.
            subscription.BeginInit();
            subscription.Enabled = false;
            subscription.Notified += this.subscription_Notified;
            subscription.Dictionary = sharedDictionary;
            subscription.EndInit();
        }
        #endregion

        #region Event handles
        /// <summary>
        /// Subscription event handler. The attached value has changed for this device.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void subscription_Notified(Object sender, SubscriptionEventArgs e)
        {
            // if the entry was there before (RefreshLabels has read it), ignore.
            // if the path is empty, ignore
            if (e.Reason == SubscriptionNotification.Enter || e.Path == "")
                return;

            // A removed entry or a null value both count as detached; otherwise the value tells.
            if (e.Reason == SubscriptionNotification.Removed)
                // detached
                this.SetAttached(false);
            else if (e.Value == null)
                // detached
                this.SetAttached(false);
            else
                this.SetAttached((bool)e.Value);
        }

        /// <summary>
        /// Turn on or off the attachment lights.
        /// </summary>
        /// <param name="attached"></param>
        public void SetAttached(bool attached)
        {
            // Subscription notifications and other callers may arrive off the UI thread;
            // SafeInvokeHelper re-calls this method by name on the control's thread.
            if (this.InvokeRequired)
            {
                // invoke the correct thread.
                SafeInvokeHelper.Invoke(this, "SetAttached", attached);
            }
            else
            {
                if (attached)
                {
                    labelStatusColor.BackColor = Constants.COLOR_GREEN;
                    labelAttached.Text = "Attached";
                    panelChangeSerial.BackColor = System.Drawing.Color.WhiteSmoke;
                    panelLabels.BackColor = System.Drawing.Color.WhiteSmoke;
                }
                else
                {
                    labelStatusColor.BackColor = Constants.COLOR_RED;
                    labelAttached.Text = "Detached";
                    panelChangeSerial.BackColor = System.Drawing.Color.WhiteSmoke;
                    panelLabels.BackColor = System.Drawing.Color.WhiteSmoke;
                }
            }
        }
        #endregion

        #region Properties of this container

        /// <summary>
        /// Reading returns the built path. Writing parses the value through SetDevice(string),
        /// which also rebinds the subscription.
        /// </summary>
        public string Path
        {
            get
            {
                return path;
            }
            set
            {
                SetDevice(value);
            }
        }

        /// <summary>
        /// Read-only; it changes only through the SetDevice overloads.
        /// </summary>
        public string Type
        {
            get
            {
                return type;
            }
        }
        /// <summary>
        /// associated Phidget component, type and serial synchronized
        /// </summary>
        public BaseComponent BaseComponent
        {
            get
            {
                return baseComponent;
            }
            set
            {
                // Unhooks from the old component before replacing it, so that component stops
                // driving this control; assigning null, as Dispose does, only detaches.
                if (baseComponent != null)
                {
                    baseComponent.SerialChanged -= baseComponent_SerialChanged;
                }
                baseComponent = value;
                if (baseComponent != null)
                {
                    baseComponent.SerialChanged += baseComponent_SerialChanged;
                    if (baseComponent.DeviceDescription != null)
                    {
                        SetDevice(baseComponent.DeviceDescription);
                    }
                    // The GUID is copied even when the component has no DeviceDescription yet.
                    GUID = baseComponent.GUID;
                }
            }
        }

        /// <summary>
        /// When the component's serial changes, the control rebinds to the component's current
        /// description, which moves the labels and the subscription to the new path.
        /// </summary>
        void baseComponent_SerialChanged(object sender, EventArgs e)
        {
            if (baseComponent.DeviceDescription != null)
            {
                SetDevice(baseComponent.DeviceDescription);
            }
        }

        public string Serial
        {
            get
            {
                return serial;
            }
        }

        public string GUID
        {
            get
            {
                return guid;
            }
            set
            {
                guid = value;
            }
        }

        /// <summary>
        /// Resolved on each read from the current type string.
        /// </summary>
        public System.Type ClassType
        {
            get
            {
                return Util.GetClassTypeOf(type);
            }
        }

        /// <summary>
        /// The setter reruns InitControls, so the panel widths follow the new setting at once.
        /// </summary>
        public bool ShowChangeSerialBox
        {
            get
            {
                return showChangeSerial;
            }
            set
            {
                showChangeSerial = value;
                InitControls();
            }
        }
        #endregion

        #region Device methods
        /// <summary>
        /// Set this control to work with a specific shared phidget device.
        /// </summary>
        /// <param name="path">device path</param>
        public void SetDevice(string path)
        {
            type = Util.GetTypeFromPath(path);
            serial = Util.GetTypeFromPath(path);
            // Util splits the path into type and serial, and the two-string overload then
            // overwrites both fields with that pair.
            SetDevice(Util.GetTypeFromPath(path), Util.GetSerialFromPath(path));
        }

        public void SetDevice(string type, string serial)
        {
            this.type = type;
            this.serial = serial;
            // Wraps the pair in a new DeviceDescription, so every overload ends in the same
            // path-building step.
            SetDevice(new DeviceDescription(this.type, this.serial));
        }

        /// <summary>
        /// Set this control to work with a specific shared phidget device.
        /// </summary>
        /// <param name="desc">device description</param>
        public void SetDevice(DeviceDescription desc)
        {
            // Type and serial are taken from the description, overriding anything the calling
            // overload stored.
            deviceDescription = desc;
            type = deviceDescription.Type;
            serial = deviceDescription.SerialNumber;
            path = "/sharedphidgets/" + type + "/" + serial;

            // set an icon
            RefreshLabels();
            
            // The pattern becomes path + "/attached", for example
            // "/sharedphidgets/X/123/attached", so only this device's attached entry raises
            // notifications.
            subscription.BeginInit();
            subscription.Pattern = path + "/attached";
            subscription.Enabled = true;
            subscription.EndInit();
        }

        /// <summary>
        /// Set the image and labels on the control according to the values in "type" and "serial".
        /// Must be called after setting those variables on this component directly.
        /// </summary>
        public void RefreshLabels()
        {
            // Can be called from any thread; the work is re-dispatched by name to the control's
            // thread.
            if (this.InvokeRequired)
            {
                // make sure this instance of RefreshLabels is called on the main thread.
                SafeInvokeHelper.Invoke(this, "RefreshLabels");
            }
            else
            {
                // With no type, nothing changes and the labels keep their previous contents.
                if (String.IsNullOrEmpty(type)) return;

                labelType.Text = Util.GetComponentFullName(type);

                // A null or empty serial leaves all three serial displays showing their previous
                // value.
                if(serial != null && serial != "")
                {
                    labelSerial.Text = serial;
                    textBoxSerial.Text = serial;
                    toolStripTextBoxSerial.Text = serial;

                }

                pictureBoxImage.Image = Util.GetComponentImage(type);

                // determine the attached status of the device.
                if (deviceDescription.Attached)
                {
                    SetAttached(true);
                }
                else
                {
                    SetAttached(false);
                }

                // if there's no type, put a blank description there.
                if(type == "")
                {
                    labelAttached.Text = "";
                    pictureBoxImage.Image = null;
                    this.Enabled = false;
                }
                else
                {
                    this.Enabled = true;
                }
            }
        }
        #endregion

        #region Private methods
        /// <summary>
        /// Widths come from the control's current Width. With the designer sizes (404 wide, labels
        /// panel at 127, options panel 51 wide), showing the options panel gives 404 - 127 - 6 - 51
        /// = 220, and hiding it gives 404 - 127 - 3 = 274.
        /// </summary>
        void InitControls()
        {
            if (showChangeSerial)
            {
                panelChangeSerial.Visible = true;
                panelLabels.Width = this.Width - panelLabels.Left - 6 - panelChangeSerial.Width;
            }
            else
            {
                panelChangeSerial.Visible = false;
                panelLabels.Width = this.Width - panelLabels.Left - 3;
            }
        }
        #endregion

        #region Event handlers

        private void buttonChangeSerial_Click(object sender, EventArgs e)
        {
            // Raised only when the typed serial differs from the displayed one; the displayed
            // serial is passed as the previous serial.
            if (textBoxSerial.Text != labelSerial.Text)
            {
                OnSerialChange(new SerialChangeEventArgs(type, textBoxSerial.Text, labelSerial.Text, guid));
            }
        }
        #endregion

        #region Events

        [Description("Occurs when the serial number is manually changed.")]
        public event SerialChangeEventHandler SerialChange;

        /// <summary>
        /// Invokes SerialChanged event.
        /// </summary>
        /// <param name="e">event arguments</param>
        protected virtual void OnSerialChange(SerialChangeEventArgs e)
        {
            // The handlers are walked one at a time so that each can be marshalled to its own
            // target's thread.
            if (null != SerialChange)
            {
                foreach (SerialChangeEventHandler handler in SerialChange.GetInvocationList())
                {
                    // synchronize with UI thread
                    ISynchronizeInvoke target = handler.Target as ISynchronizeInvoke;
                    // An exception from one handler is caught here, so the remaining handlers in
                    // the list still run.
                    try
                    {
                        if (null != target && target.InvokeRequired)
                        {
                            // Invoke blocks until the handler has finished on the target's thread.
                            target.Invoke(handler, new object[2] { this, e });
                        }
                        else
                        {
                            handler(this, e);
                        }
                    }
                    catch (Exception ex)
                    {
                    }
                }
            }
        }
        #endregion

        private void buttonSkin_Click(object sender, EventArgs e)
        {
            // Each click opens a new, independent window for the current type and serial.
            UniversalSkinWindow window = new UniversalSkinWindow();
            window.SetDevice(type, serial, VisualizationType.GraphicalSkin);
            window.Show();
        }

        private void menuStrip_ItemClicked(object sender, ToolStripItemClickedEventArgs e)
        {

        }

        private void buttonOptions_Click(object sender, EventArgs e)
        {
            // The menu opens at the mouse's screen position rather than at the button.
            contextMenuStrip.Show(Cursor.Position);
        }


        private void interfaceSkinToolStripMenuItem_Click(object sender, EventArgs e)
        {
            UniversalSkinWindow window = new UniversalSkinWindow();
            window.SetDevice(type, serial, VisualizationType.GraphicalSkin);
            window.Show();
        }

        private void simulationToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Open a simulation window.
            SimulationWindow simWindow = new SimulationWindow();
            simWindow.CreateSimulation(type, serial);
            // The window is shown only when its DialogResult is OK after CreateSimulation; any
            // other result disposes it without showing it.
            if (simWindow.DialogResult == DialogResult.OK)
                simWindow.Show();
            else
                simWindow.Dispose();
        }


        private void toolStripTextBoxSerial_KeyDown(object sender, KeyEventArgs e)
        {
            // Only Return commits the text; other keys just edit the box.
            if (e.KeyCode == Keys.Return)
            {
                ChangeSerial(toolStripTextBoxSerial.Text);
            }
        }

        /// <summary>
        /// Unlike the Apply button, this raises SerialChange without comparing against the
        /// displayed serial, then sets the component's FilterSerialSingle. The labels change only
        /// through a later SetDevice, such as the one triggered by the component's SerialChanged.
        /// </summary>
        public void ChangeSerial(string newSerial)
        {
            OnSerialChange(new SerialChangeEventArgs(type, newSerial, labelSerial.Text, guid));
            if (baseComponent != null)
            {
                baseComponent.FilterSerialSingle = newSerial;
            }
        }
        
        private void graphPlotifAvailableToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // The menu handlers differ only in the VisualizationType passed to the new window.
            UniversalSkinWindow window = new UniversalSkinWindow();
            window.SetDevice(type, serial, VisualizationType.Graph);
            window.Show();
        }

        private void sharedDictionaryModelToolStripMenuItem_Click(object sender, EventArgs e)
        {
            UniversalSkinWindow window = new UniversalSkinWindow();
            window.SetDevice(type, serial, VisualizationType.Dictionary);
            window.Show();
        }

        private void metadataToolStripMenuItem_Click(object sender, EventArgs e)
        {
            UniversalSkinWindow window = new UniversalSkinWindow();
            window.SetDevice(type, serial, VisualizationType.Metadata);
            window.Show();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            // Disposing the subscription and clearing BaseComponent removes this control's
            // handlers from both.
            if (disposing)
            {
                subscription.Dispose();
                BaseComponent = null;
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the layout: image and captions on a dim panel, a labels panel, and a top-right
        /// options panel whose button opens the context menu. The disabled "Change serial number:"
        /// item only captions the toolbar text box below it.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.labelAttached = new System.Windows.Forms.Label();
            this.labelSerial = new System.Windows.Forms.Label();
            this.labelType = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.pictureBoxImage = new System.Windows.Forms.PictureBox();
            this.label4 = new System.Windows.Forms.Label();
            this.panelLabels = new System.Windows.Forms.Panel();
            this.buttonSkin = new System.Windows.Forms.Button();
            this.labelStatusColor = new System.Windows.Forms.Label();
            this.buttonChangeSerial = new System.Windows.Forms.Button();
            this.label5 = new System.Windows.Forms.Label();
            this.textBoxSerial = new System.Windows.Forms.TextBox();
            this.panelChangeSerial = new System.Windows.Forms.Panel();
            this.buttonOptions = new System.Windows.Forms.Button();
            this.panel = new System.Windows.Forms.Panel();
            this.contextMenuStrip = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.interfaceSkinToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.sharedDictionaryModelToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.metadataToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.graphPlotifAvailableToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.simulationToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.changeSerialToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripTextBoxSerial = new System.Windows.Forms.ToolStripTextBox();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxImage)).BeginInit();
            this.panelLabels.SuspendLayout();
            this.panelChangeSerial.SuspendLayout();
            this.panel.SuspendLayout();
            this.contextMenuStrip.SuspendLayout();
            this.SuspendLayout();
            // 
            // labelAttached
            // 
            this.labelAttached.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.labelAttached.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelAttached.Location = new System.Drawing.Point(22, 42);
            this.labelAttached.Name = "labelAttached";
            this.labelAttached.Size = new System.Drawing.Size(194, 15);
            this.labelAttached.TabIndex = 29;
            this.labelAttached.Text = "Detached";
            this.labelAttached.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // labelSerial
            // 
            this.labelSerial.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.labelSerial.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelSerial.Location = new System.Drawing.Point(4, 17);
            this.labelSerial.Name = "labelSerial";
            this.labelSerial.Size = new System.Drawing.Size(214, 14);
            this.labelSerial.TabIndex = 27;
            // 
            // labelType
            // 
            this.labelType.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.labelType.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelType.Location = new System.Drawing.Point(3, 2);
            this.labelType.Name = "labelType";
            this.labelType.Size = new System.Drawing.Size(214, 14);
            this.labelType.TabIndex = 26;
            // 
            // label2
            // 
            this.label2.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label2.ForeColor = System.Drawing.Color.White;
            this.label2.Location = new System.Drawing.Point(65, 19);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(58, 14);
            this.label2.TabIndex = 23;
            this.label2.Text = "Serial:";
            this.label2.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // label1
            // 
            this.label1.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label1.ForeColor = System.Drawing.Color.White;
            this.label1.Location = new System.Drawing.Point(66, 4);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(58, 14);
            this.label1.TabIndex = 21;
            this.label1.Text = "Device:";
            this.label1.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // pictureBoxImage
            // 
            this.pictureBoxImage.BackColor = System.Drawing.Color.DimGray;
            this.pictureBoxImage.Location = new System.Drawing.Point(3, 3);
            this.pictureBoxImage.Name = "pictureBoxImage";
            this.pictureBoxImage.Size = new System.Drawing.Size(60, 60);
            this.pictureBoxImage.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.pictureBoxImage.TabIndex = 18;
            this.pictureBoxImage.TabStop = false;
            // 
            // label4
            // 
            this.label4.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label4.ForeColor = System.Drawing.Color.White;
            this.label4.Location = new System.Drawing.Point(54, 45);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(67, 14);
            this.label4.TabIndex = 25;
            this.label4.Text = "Status:";
            this.label4.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // panelLabels
            // 
            this.panelLabels.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.panelLabels.BackColor = System.Drawing.Color.WhiteSmoke;
            this.panelLabels.Controls.Add(this.buttonSkin);
            this.panelLabels.Controls.Add(this.labelStatusColor);
            this.panelLabels.Controls.Add(this.buttonChangeSerial);
            this.panelLabels.Controls.Add(this.label5);
            this.panelLabels.Controls.Add(this.labelAttached);
            this.panelLabels.Controls.Add(this.labelType);
            this.panelLabels.Controls.Add(this.textBoxSerial);
            this.panelLabels.Controls.Add(this.labelSerial);
            this.panelLabels.Location = new System.Drawing.Point(127, 3);
            this.panelLabels.Name = "panelLabels";
            this.panelLabels.Size = new System.Drawing.Size(220, 60);
            this.panelLabels.TabIndex = 30;
            // 
            // buttonSkin
            // 
            this.buttonSkin.BackColor = System.Drawing.SystemColors.Control;
            this.buttonSkin.FlatAppearance.BorderColor = System.Drawing.Color.Gray;
            this.buttonSkin.Font = new System.Drawing.Font("Arial", 7F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.buttonSkin.Location = new System.Drawing.Point(173, 15);
            this.buttonSkin.Margin = new System.Windows.Forms.Padding(0);
            this.buttonSkin.Name = "buttonSkin";
            this.buttonSkin.Size = new System.Drawing.Size(39, 20);
            this.buttonSkin.TabIndex = 34;
            this.buttonSkin.Text = "Interface Skin";
            this.buttonSkin.UseVisualStyleBackColor = false;
            this.buttonSkin.Visible = false;
            this.buttonSkin.Click += new System.EventHandler(this.buttonSkin_Click);
            // 
            // labelStatusColor
            // 
            this.labelStatusColor.BackColor = System.Drawing.Color.Salmon;
            this.labelStatusColor.Location = new System.Drawing.Point(5, 42);
            this.labelStatusColor.Name = "labelStatusColor";
            this.labelStatusColor.Size = new System.Drawing.Size(14, 14);
            this.labelStatusColor.TabIndex = 30;
            // 
            // buttonChangeSerial
            // 
            this.buttonChangeSerial.BackColor = System.Drawing.SystemColors.Control;
            this.buttonChangeSerial.FlatAppearance.BorderColor = System.Drawing.Color.Gray;
            this.buttonChangeSerial.Font = new System.Drawing.Font("Arial", 7F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.buttonChangeSerial.Location = new System.Drawing.Point(122, 37);
            this.buttonChangeSerial.Margin = new System.Windows.Forms.Padding(0);
            this.buttonChangeSerial.Name = "buttonChangeSerial";
            this.buttonChangeSerial.Size = new System.Drawing.Size(90, 20);
            this.buttonChangeSerial.TabIndex = 1;
            this.buttonChangeSerial.Text = "Apply";
            this.buttonChangeSerial.UseVisualStyleBackColor = false;
            this.buttonChangeSerial.Visible = false;
            this.buttonChangeSerial.Click += new System.EventHandler(this.buttonChangeSerial_Click);
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Font = new System.Drawing.Font("Arial", 6.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label5.ForeColor = System.Drawing.Color.Gray;
            this.label5.Location = new System.Drawing.Point(119, 3);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(66, 12);
            this.label5.TabIndex = 33;
            this.label5.Text = "Change Serial:";
            this.label5.Visible = false;
            // 
            // textBoxSerial
            // 
            this.textBoxSerial.Location = new System.Drawing.Point(122, 16);
            this.textBoxSerial.Name = "textBoxSerial";
            this.textBoxSerial.Size = new System.Drawing.Size(48, 20);
            this.textBoxSerial.TabIndex = 0;
            this.textBoxSerial.Visible = false;
            // 
            // panelChangeSerial
            // 
            this.panelChangeSerial.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.panelChangeSerial.BackColor = System.Drawing.Color.WhiteSmoke;
            this.panelChangeSerial.Controls.Add(this.buttonOptions);
            this.panelChangeSerial.Location = new System.Drawing.Point(350, 3);
            this.panelChangeSerial.Name = "panelChangeSerial";
            this.panelChangeSerial.Size = new System.Drawing.Size(51, 60);
            this.panelChangeSerial.TabIndex = 31;
            // 
            // buttonOptions
            // 
            this.buttonOptions.BackColor = System.Drawing.SystemColors.Control;
            this.buttonOptions.Dock = System.Windows.Forms.DockStyle.Fill;
            this.buttonOptions.Font = new System.Drawing.Font("Microsoft Sans Serif", 6.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.buttonOptions.Image = global::MeldaRel.SharedPhidgets.Properties.Resources.work;
            this.buttonOptions.ImageAlign = System.Drawing.ContentAlignment.TopCenter;
            this.buttonOptions.Location = new System.Drawing.Point(0, 0);
            this.buttonOptions.Name = "buttonOptions";
            this.buttonOptions.Size = new System.Drawing.Size(51, 60);
            this.buttonOptions.TabIndex = 0;
            this.buttonOptions.Text = "Options";
            this.buttonOptions.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.buttonOptions.UseVisualStyleBackColor = false;
            this.buttonOptions.Click += new System.EventHandler(this.buttonOptions_Click);
            // 
            // panel
            // 
            this.panel.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right))));
            this.panel.BackColor = System.Drawing.Color.DimGray;
            this.panel.Controls.Add(this.pictureBoxImage);
            this.panel.Controls.Add(this.label1);
            this.panel.Controls.Add(this.panelChangeSerial);
            this.panel.Controls.Add(this.panelLabels);
            this.panel.Controls.Add(this.label2);
            this.panel.Controls.Add(this.label4);
            this.panel.Location = new System.Drawing.Point(0, 0);
            this.panel.Name = "panel";
            this.panel.Size = new System.Drawing.Size(404, 66);
            this.panel.TabIndex = 32;
            // 
            // contextMenuStrip
            // 
            this.contextMenuStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.interfaceSkinToolStripMenuItem,
            this.sharedDictionaryModelToolStripMenuItem,
            this.metadataToolStripMenuItem,
            this.graphPlotifAvailableToolStripMenuItem,
            this.simulationToolStripMenuItem,
            this.toolStripSeparator1,
            this.changeSerialToolStripMenuItem,
            this.toolStripTextBoxSerial});
            this.contextMenuStrip.Name = "contextMenuStrip";
            this.contextMenuStrip.Size = new System.Drawing.Size(213, 165);
            // 
            // interfaceSkinToolStripMenuItem
            // 
            this.interfaceSkinToolStripMenuItem.Name = "interfaceSkinToolStripMenuItem";
            this.interfaceSkinToolStripMenuItem.Size = new System.Drawing.Size(212, 22);
            this.interfaceSkinToolStripMenuItem.Text = "Interface Skin...";
            this.interfaceSkinToolStripMenuItem.Click += new System.EventHandler(this.interfaceSkinToolStripMenuItem_Click);
            // 
            // sharedDictionaryModelToolStripMenuItem
            // 
            this.sharedDictionaryModelToolStripMenuItem.Name = "sharedDictionaryModelToolStripMenuItem";
            this.sharedDictionaryModelToolStripMenuItem.Size = new System.Drawing.Size(212, 22);
            this.sharedDictionaryModelToolStripMenuItem.Text = "Shared dictionary model...";
            this.sharedDictionaryModelToolStripMenuItem.Click += new System.EventHandler(this.sharedDictionaryModelToolStripMenuItem_Click);
            // 
            // metadataToolStripMenuItem
            // 
            this.metadataToolStripMenuItem.Name = "metadataToolStripMenuItem";
            this.metadataToolStripMenuItem.Size = new System.Drawing.Size(212, 22);
            this.metadataToolStripMenuItem.Text = "Metadata...";
            this.metadataToolStripMenuItem.Click += new System.EventHandler(this.metadataToolStripMenuItem_Click);
            // 
            // graphPlotifAvailableToolStripMenuItem
            // 
            this.graphPlotifAvailableToolStripMenuItem.Name = "graphPlotifAvailableToolStripMenuItem";
            this.graphPlotifAvailableToolStripMenuItem.Size = new System.Drawing.Size(212, 22);
            this.graphPlotifAvailableToolStripMenuItem.Text = "Graph plot...";
            this.graphPlotifAvailableToolStripMenuItem.Click += new System.EventHandler(this.graphPlotifAvailableToolStripMenuItem_Click);
            // 
            // simulationToolStripMenuItem
            // 
            this.simulationToolStripMenuItem.Name = "simulationToolStripMenuItem";
            this.simulationToolStripMenuItem.Size = new System.Drawing.Size(212, 22);
            this.simulationToolStripMenuItem.Text = "Simulation...";
            this.simulationToolStripMenuItem.Click += new System.EventHandler(this.simulationToolStripMenuItem_Click);
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new System.Drawing.Size(209, 6);
            // 
            // changeSerialToolStripMenuItem
            // 
            this.changeSerialToolStripMenuItem.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.changeSerialToolStripMenuItem.Enabled = false;
            this.changeSerialToolStripMenuItem.Name = "changeSerialToolStripMenuItem";
            this.changeSerialToolStripMenuItem.Size = new System.Drawing.Size(212, 22);
            this.changeSerialToolStripMenuItem.Text = "Change serial number:";
            // 
            // toolStripTextBoxSerial
            // 
            this.toolStripTextBoxSerial.Name = "toolStripTextBoxSerial";
            this.toolStripTextBoxSerial.Size = new System.Drawing.Size(100, 21);
            this.toolStripTextBoxSerial.KeyDown += new System.Windows.Forms.KeyEventHandler(this.toolStripTextBoxSerial_KeyDown);
            // 
            // DeviceContainer
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.panel);
            this.Name = "DeviceContainer";
            this.Size = new System.Drawing.Size(404, 66);
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxImage)).EndInit();
            this.panelLabels.ResumeLayout(false);
            this.panelLabels.PerformLayout();
            this.panelChangeSerial.ResumeLayout(false);
            this.panel.ResumeLayout(false);
            this.contextMenuStrip.ResumeLayout(false);
            this.contextMenuStrip.PerformLayout();
            this.ResumeLayout(false);
        }
    }
}
