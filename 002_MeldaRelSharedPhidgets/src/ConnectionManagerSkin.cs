/*
 * Provides a user control that shows the state of a shared-dictionary connection and lets the user
 * open or close it. Connect and disconnect requests go through the connection object from
 * ConnectionSingleton.GetInstance. The control listens to the Opened and Closed events of the
 * SharedDictionary that object hands out, and updates the status label, button and text boxes in
 * response. The button and both text boxes are locked when a request starts. They are unlocked
 * only by these event handlers or by the sync at load, so the screen follows the state the
 * connection reports rather than the click.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

using MeldaRel.Networking;
using MeldaRel.SharedPhidgets.Utilities;

namespace MeldaRel.SharedPhidgets
{
	public class ConnectionManagerSkin : System.Windows.Forms.UserControl
	{
		private MeldaRel.SharedPhidgets.Utilities.ExpandableGroupBox groupBoxCM;
		private System.Windows.Forms.Button buttonToggleConnection;
		private System.Windows.Forms.TextBox textBoxURL;
		private System.Windows.Forms.Label labelStatus;
		/// <summary> 
		/// Required designer variable.
		/// </summary>

		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.Label labelConnectedSince;
		private System.Windows.Forms.Timer timerReconnect;
		/// <summary>
		/// Every connect, disconnect, address and name change goes through this object;
		/// sharedDictionary below is taken from it once in the constructor and is used for status
		/// reads and event subscriptions.
		/// </summary>
		private ConnectionSingleton sharedDictionaryConnection = ConnectionSingleton.GetInstance();
		private MeldaRel.Networking.SharedDictionary sharedDictionary;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Label labelAddressInfo;
		private System.Windows.Forms.TextBox textBoxApplicationName;
		/// <summary>
		/// When true, OpenedDictionary collapses the group box and ClosedDictionary expands it
		/// again.
		/// </summary>
		private bool autoHideAndShow = false;
		private bool hideButton = false;
		
		public ConnectionManagerSkin()
		{
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();

			// Red is set before subscribing; the current connection state is only read later, in
			// ConnectionManagerSkin_Load via InitControls.
			labelStatus.BackColor = Constants.COLOR_RED;
			sharedDictionary = sharedDictionaryConnection.GetSharedDictionary();
			sharedDictionary.Opened += new EventHandler(sharedDictionary_Opened);
			sharedDictionary.Closed += new EventHandler(sharedDictionary_Closed);
			textBoxURL.Text = Util.GetDefaultServer();
		}

		/// <summary>
		/// Brings the controls in line with the dictionary's current Status at load, since a state
		/// already reached before subscribing brings no handler call here. Only
		/// ConnectionStatus.Open counts as connected; any other value shows the disconnected look.
		/// When already open, the "Connected since" time is the moment this method ran.
		/// </summary>
		private void InitControls()
		{
			if (sharedDictionary.Status == ConnectionStatus.Open) 
			{				
				labelStatus.BackColor = Constants.COLOR_GREEN;
				labelStatus.Text = "Connected"; 
				buttonToggleConnection.Text = "Disconnect";
				buttonToggleConnection.Enabled = true;
				labelConnectedSince.Text = "Connected since: " + DateTime.Now.ToString();
                SetDirectApplicationName(this.sharedDictionaryConnection.ApplianceName);
				textBoxURL.Enabled = false;
				textBoxApplicationName.Enabled = false;
			}
			else 
			{
				labelStatus.BackColor = Constants.COLOR_RED;
				labelStatus.Text = "Disconnected";
				buttonToggleConnection.Text = "Connect";
				buttonToggleConnection.Enabled = true;
				textBoxURL.Enabled = true;
				textBoxApplicationName.Enabled = true;
				labelConnectedSince.Text = "Connected since: n/a";
				textBoxURL.Enabled = true;
				textBoxApplicationName.Enabled = true;
			}
		}

		public SharedDictionary GetSharedDictionary()
		{
			return sharedDictionary;
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				if (components != null) 
				{
					components.Dispose();
				}
				// The dictionary comes from the shared connection object, so without removing
				// these handlers it would keep a reference to this control and call into it after
				// disposal. Removing a newly built delegate works because delegates for the same
				// method and target compare equal.
				sharedDictionary.Opened -= new EventHandler(sharedDictionary_Opened);
				sharedDictionary.Closed -= new EventHandler(sharedDictionary_Closed);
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
            this.groupBoxCM = new MeldaRel.SharedPhidgets.Utilities.ExpandableGroupBox(this.components);
            this.labelStatus = new System.Windows.Forms.Label();
            this.buttonToggleConnection = new System.Windows.Forms.Button();
            this.label1 = new System.Windows.Forms.Label();
            this.labelAddressInfo = new System.Windows.Forms.Label();
            this.textBoxApplicationName = new System.Windows.Forms.TextBox();
            this.labelConnectedSince = new System.Windows.Forms.Label();
            this.textBoxURL = new System.Windows.Forms.TextBox();
            this.timerReconnect = new System.Windows.Forms.Timer(this.components);
            this.groupBoxCM.SuspendLayout();
            this.SuspendLayout();
            // 
            // groupBoxCM
            // 
            this.groupBoxCM.ControlParentHeight = false;
            this.groupBoxCM.Controls.Add(this.labelStatus);
            this.groupBoxCM.Controls.Add(this.buttonToggleConnection);
            this.groupBoxCM.Controls.Add(this.label1);
            this.groupBoxCM.Controls.Add(this.labelAddressInfo);
            this.groupBoxCM.Controls.Add(this.textBoxApplicationName);
            this.groupBoxCM.Controls.Add(this.labelConnectedSince);
            this.groupBoxCM.Controls.Add(this.textBoxURL);
            this.groupBoxCM.Dock = System.Windows.Forms.DockStyle.Fill;
            this.groupBoxCM.Location = new System.Drawing.Point(0, 0);
            this.groupBoxCM.Name = "groupBoxCM";
            this.groupBoxCM.ResizeMode = false;
            this.groupBoxCM.ResizeModeParent = false;
            this.groupBoxCM.SetContextMenu = null;
            this.groupBoxCM.Size = new System.Drawing.Size(315, 158);
            this.groupBoxCM.TabIndex = 0;
            this.groupBoxCM.TabStop = false;
            this.groupBoxCM.Text = "Connection Manager";
            this.groupBoxCM.UseCollapseMode = true;
            this.groupBoxCM.UseMenuMode = false;
            this.groupBoxCM.CollapseBoxClickedEvent += new MeldaRel.SharedPhidgets.Utilities.ExpandableGroupBox.CollapseBoxClickedEventHandler(this.groupBoxCM_CollapseBoxClickedEvent);
            // 
            // labelStatus
            // 
            this.labelStatus.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.labelStatus.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(224)))), ((int)(((byte)(192)))));
            this.labelStatus.Location = new System.Drawing.Point(8, 121);
            this.labelStatus.Name = "labelStatus";
            this.labelStatus.Size = new System.Drawing.Size(200, 28);
            this.labelStatus.TabIndex = 2;
            this.labelStatus.Text = "Disconnected";
            this.labelStatus.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // buttonToggleConnection
            // 
            this.buttonToggleConnection.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonToggleConnection.Location = new System.Drawing.Point(214, 121);
            this.buttonToggleConnection.Name = "buttonToggleConnection";
            this.buttonToggleConnection.Size = new System.Drawing.Size(93, 28);
            this.buttonToggleConnection.TabIndex = 1;
            this.buttonToggleConnection.Text = "Connect";
            this.buttonToggleConnection.Click += new System.EventHandler(this.buttonToggleConnection_Click);
            // 
            // label1
            // 
            this.label1.Font = new System.Drawing.Font("Microsoft Sans Serif", 6.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label1.Location = new System.Drawing.Point(9, 60);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(59, 26);
            this.label1.TabIndex = 8;
            this.label1.Text = "Appliance Name:";
            // 
            // labelAddressInfo
            // 
            this.labelAddressInfo.Font = new System.Drawing.Font("Microsoft Sans Serif", 6.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelAddressInfo.Location = new System.Drawing.Point(9, 28);
            this.labelAddressInfo.Name = "labelAddressInfo";
            this.labelAddressInfo.Size = new System.Drawing.Size(59, 26);
            this.labelAddressInfo.TabIndex = 7;
            this.labelAddressInfo.Text = "Server Address:";
            // 
            // textBoxApplicationName
            // 
            this.textBoxApplicationName.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.textBoxApplicationName.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.textBoxApplicationName.Location = new System.Drawing.Point(68, 60);
            this.textBoxApplicationName.Name = "textBoxApplicationName";
            this.textBoxApplicationName.Size = new System.Drawing.Size(239, 26);
            this.textBoxApplicationName.TabIndex = 6;
            // 
            // labelConnectedSince
            // 
            this.labelConnectedSince.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.labelConnectedSince.Font = new System.Drawing.Font("Arial", 6.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelConnectedSince.Location = new System.Drawing.Point(8, 93);
            this.labelConnectedSince.Name = "labelConnectedSince";
            this.labelConnectedSince.Size = new System.Drawing.Size(299, 16);
            this.labelConnectedSince.TabIndex = 5;
            this.labelConnectedSince.Text = "Connected since:";
            // 
            // textBoxURL
            // 
            this.textBoxURL.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.textBoxURL.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.textBoxURL.Location = new System.Drawing.Point(68, 28);
            this.textBoxURL.Name = "textBoxURL";
            this.textBoxURL.Size = new System.Drawing.Size(239, 26);
            this.textBoxURL.TabIndex = 3;
            // 
            // timerReconnect
            // 
            this.timerReconnect.Interval = 60000;
            this.timerReconnect.Tick += new System.EventHandler(this.timerReconnect_Tick);
            // 
            // ConnectionManagerSkin
            // 
            this.Controls.Add(this.groupBoxCM);
            this.Name = "ConnectionManagerSkin";
            this.Size = new System.Drawing.Size(315, 158);
            this.Load += new System.EventHandler(this.ConnectionManagerSkin_Load);
            this.groupBoxCM.ResumeLayout(false);
            this.groupBoxCM.PerformLayout();
            this.ResumeLayout(false);

		}
		#endregion

		/// <summary>
		/// Parameterless delegates used to marshal the Opened and Closed handlers onto the UI
		/// thread with Invoke.
		/// </summary>
		private delegate void ClosedDictionaryDelegate();
		private delegate void OpenedDictionaryDelegate();

		private void OpenedDictionary() 
		{	
			labelStatus.BackColor = Constants.COLOR_GREEN;
			labelStatus.Text = "Connected"; 
			buttonToggleConnection.Text = "Disconnect";
			buttonToggleConnection.Enabled = true;
			labelConnectedSince.Text = "Connected since: " + DateTime.Now.ToString();
            // Shows the name the connection reports, which comes from ApplianceName rather than
            // the ApplianceNamePrefix that OpenConnection set from the typed text.
            SetDirectApplicationName(this.sharedDictionaryConnection.ApplianceName);
			textBoxURL.Enabled = false;
			textBoxApplicationName.Enabled = false;
			// Collapses the panel on connect only when AutoHideAndShow is set.
			if (autoHideAndShow) 
			{
				groupBoxCM.IsCollapsed = true;
			}
		}
		
		private void sharedDictionary_Opened(object sender, EventArgs e) 
		{
			// Opened may be raised off the UI thread; Invoke runs OpenedDictionary on the
			// control's own thread and blocks the raising thread until it returns, because
			// WinForms controls may only be touched from the thread that created them.
			if (this.InvokeRequired) 
			{
				this.Invoke(new OpenedDictionaryDelegate(OpenedDictionary));
			} 
			else 
			{
				OpenedDictionary();
			}
		}

		private void ClosedDictionary() 
		{	
			labelStatus.BackColor = Constants.COLOR_RED;
			labelStatus.Text = "Disconnected";
			buttonToggleConnection.Text = "Connect";
			buttonToggleConnection.Enabled = true;
			textBoxURL.Enabled = true;
			textBoxApplicationName.Enabled = true;
			labelConnectedSince.Text = "Connected since: n/a";
			if (autoHideAndShow) 
			{
				groupBoxCM.IsCollapsed = false;
			}
		}
		
		private void sharedDictionary_Closed(object sender, EventArgs e) 
		{
			// Same thread marshalling as sharedDictionary_Opened, for the Closed event.
			if (this.InvokeRequired) 
			{
				this.Invoke(new ClosedDictionaryDelegate(ClosedDictionary));
			} 
			else 
			{
				ClosedDictionary();
			}
		}

		private void buttonToggleConnection_Click(object sender, System.EventArgs e)
		{
			ToggleConnection();
		}

		public void ToggleConnection()
		{
			// Only an exact Closed status opens; any other ConnectionStatus value leads to
			// CloseConnection.
			if (sharedDictionary.Status == ConnectionStatus.Closed) 
			{
				OpenConnection();
			} 
			else 
			{
				CloseConnection();
			}
		}
	
		public void CloseConnection() 
		{
			// The button stays disabled until the Opened or Closed handler re-enables it, which
			// blocks repeated clicks while the request runs.
			buttonToggleConnection.Enabled = false;
			sharedDictionaryConnection.CloseSharedDictionary();
		}

		public void OpenConnection() 
		{
			buttonToggleConnection.Enabled = false;
			// Locked at once so the values cannot change mid-connect. Only ClosedDictionary
			// unlocks them, after a failed connect too.
			textBoxURL.Enabled = false;
			textBoxApplicationName.Enabled = false;
            // Prefix and address must be set before OpenSharedDictionary so the connect uses the
            // values typed in the two boxes.
            sharedDictionaryConnection.ApplianceNamePrefix = textBoxApplicationName.Text;
			sharedDictionaryConnection.SetSharedDictionaryAddress(textBoxURL.Text);
			sharedDictionaryConnection.OpenSharedDictionary();		
		}

		private void timerReconnect_Tick(object sender, System.EventArgs e)
		{
			
		}

		private void ConnectionManagerSkin_Load(object sender, System.EventArgs e)
		{
			// Refills the default server if the URL was cleared after construction, for example
			// through SharedDictionaryURL, then syncs the controls with the current status.
			if (textBoxURL.Text.Equals(""))
			{
				textBoxURL.Text = Util.GetDefaultServer();
			}
			InitControls();
		}

        [System.ComponentModel.Description("Address of the shared dictionary.")]
		public String SharedDictionaryURL
		{
			get 
			{
				return textBoxURL.Text;
			}
			set 
			{
				textBoxURL.Text = value;
			}
		}

		[System.ComponentModel.Description("Set to true to automatically hide window when connected and show when disconnected.")]
		public bool AutoHideAndShow 
		{
			get 
			{
				return autoHideAndShow;
			}
			set 
			{
				autoHideAndShow = value;
			}
		}

		/// <summary>
		/// Hide/unhide toggle button.
		/// </summary>
		[System.ComponentModel.Description("Show or hide the connect/disconnect button.")]
		public bool HideButton
		{
			get 
			{
				return hideButton;
			}
			set 
			{
				hideButton = value;
				if (!hideButton) 
				{
					buttonToggleConnection.Visible=true;
					// Keeps 8-pixel margins on both sides and a 6-pixel gap before the button:
					// with the designer sizes, 315 - 8 - 8 - 6 - 93 = 200, the label's designed
					// width; with the button hidden, 315 - 16 = 299 fills the row.
					labelStatus.Width = groupBoxCM.Width - 8 - 8 - 6 - buttonToggleConnection.Width;
				} 
				else 
				{
					buttonToggleConnection.Visible=false;
					labelStatus.Width = groupBoxCM.Width - 8 - 8;
				}
			}
		}

        [System.ComponentModel.Description("The application name/ID. If multiple applications exists with the same name the system adds a number at the end.")]
		public string ApplianceName 
		{
			get 
			{
                return this.textBoxApplicationName.Text;
			} 
			set 
			{
				// Writes are ignored while the box is disabled, that is while a connection is open
				// or being opened, so the name shown stays the one the connection reported.
				if (textBoxApplicationName.Enabled) 
				{
                    this.textBoxApplicationName.Text = value;
				}
			}
		}

        [System.ComponentModel.Description("Hide the appliance from the shared dictionary.")]
		public bool InvisibleAppliance 
		{
			get 
			{
				return this.sharedDictionaryConnection.InvisibleAppliance;
			}
			set 
			{
                this.sharedDictionaryConnection.InvisibleAppliance = value;
			}
		}

        /// <summary>
        /// Skips the Enabled check of ApplianceName so the connected handlers can show the reported
        /// name in the locked box.
        /// </summary>
        internal void SetDirectApplicationName(string name)
        {
            this.textBoxApplicationName.Text = name;
        }

		/// <summary>
		/// Resizes the whole control to the group box's collapsed or full height, so the parent
		/// layout shrinks or grows with it.
		/// </summary>
		private void groupBoxCM_CollapseBoxClickedEvent(object sender)
		{
            if (this.groupBoxCM.IsCollapsed)
			{
				this.Height = this.groupBoxCM.CollapsedHeight;
			}
			else
			{
				this.Height = this.groupBoxCM.FullHeight;
			}
		}
	}
}
