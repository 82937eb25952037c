using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using MeldaRel.Networking;
using MeldaRel.SharedPhidgets.Utilities;

namespace MeldaRel.SharedPhidgets
{
    /// <summary>
    /// A tiny connection manager skin.
    /// </summary>
    public class ConnectionManagerSkinTiny : System.Windows.Forms.UserControl
    {
        private System.Windows.Forms.Label labelStatus;
        private System.Windows.Forms.Button buttonDialog;

        private System.ComponentModel.IContainer components = null;

        private ConnectionManagerDialog dialog;
        private SharedDictionary sharedDictionary = ConnectionSingleton.Instance.GetSharedDictionary();


        /// <summary>
        /// Control whether solid text should be displayed
        /// </summary>
        private bool displayText;

        #region · Dispose ·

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
                dialog.Dispose();
                sharedDictionary.Opened -= new EventHandler(sharedDictionary_Opened);
                sharedDictionary.Closed -= new EventHandler(sharedDictionary_Closed);
            }
            base.Dispose(disposing);
        }

        #endregion


        #region · InitializeComponent ·

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent() {
			this.labelStatus = new System.Windows.Forms.Label();
			this.buttonDialog = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// labelStatus
			// 
			this.labelStatus.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.labelStatus.BackColor = System.Drawing.Color.White;
			this.labelStatus.Font = new System.Drawing.Font("Arial", 6.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.labelStatus.Location = new System.Drawing.Point(0, 0);
			this.labelStatus.Name = "labelStatus";
			this.labelStatus.Size = new System.Drawing.Size(87, 37);
			this.labelStatus.TabIndex = 0;
			this.labelStatus.Text = "Disconnected";
			this.labelStatus.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// buttonDialog
			// 
			this.buttonDialog.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.buttonDialog.BackColor = System.Drawing.SystemColors.Control;
			this.buttonDialog.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.buttonDialog.Image = MeldaRel.SharedPhidgets.Properties.Resources.button_connect;
			this.buttonDialog.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.buttonDialog.Location = new System.Drawing.Point(91, 0);
			this.buttonDialog.Name = "buttonDialog";
			this.buttonDialog.Size = new System.Drawing.Size(99, 38);
			this.buttonDialog.TabIndex = 1;
			this.buttonDialog.Text = "Connect";
			this.buttonDialog.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			this.buttonDialog.UseVisualStyleBackColor = false;
			this.buttonDialog.Click += new System.EventHandler(this.buttonDialog_Click);
			// 
			// ConnectionManagerSkinTiny
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.buttonDialog);
			this.Controls.Add(this.labelStatus);
			this.Name = "ConnectionManagerSkinTiny";
			this.Size = new System.Drawing.Size(190, 38);
			this.Load += new System.EventHandler(this.ConnectionManagerSkinTiny_Load);
			this.Resize += new System.EventHandler(this.ConnectionManagerSkinTiny_Resize);
			this.ResumeLayout(false);

		}

		#endregion


        #region · Ctor ·

        /// <summary>
        /// Create a connection manager skin.
        /// </summary>
		public ConnectionManagerSkinTiny()
		{
			InitializeComponent();
			

			// Shows the disconnected state until InitControls or the Opened and Closed handlers
			// update it.
			this.labelStatus.BackColor = Constants.COLOR_RED;
			this.labelStatus.Text = "Disconencted";

			this.dialog = new ConnectionManagerDialog();
			// All instances share the one dictionary from ConnectionSingleton, so status changes
			// made anywhere reach this control.
			this.sharedDictionary = ConnectionSingleton.Instance.GetSharedDictionary();

			// Dispose removes these handlers again.
			sharedDictionary.Opened += new EventHandler(sharedDictionary_Opened);
			sharedDictionary.Closed += new EventHandler(sharedDictionary_Closed);

		}

        #endregion

		#region · Methods ·

		/// <summary>
		/// Update the UI if the dictionary connection is closed.
		/// </summary>
		public void sharedDictionary_Closed(object sender, EventArgs e)
		{
			// Opened and Closed may be raised on another thread; the call is re-sent to the UI
			// thread through the method named here, so the name must match.
			if (this.InvokeRequired)
			{
				SafeInvokeHelper.Invoke(this, "sharedDictionary_Closed",
					new object[] { sender, e });

				return;
			}

			this.labelStatus.BackColor = Constants.COLOR_RED;
			// The label colour always changes, but its text only does when the control is wide
			// enough to show it.
			if (displayText)
			{
				this.labelStatus.Text = "Disconnected";
			}
			buttonDialog.Text = "Connect";
		}


		/// <summary>
		/// Update the UI if the dictionary connection is open.
		/// </summary>
		public void sharedDictionary_Opened(object sender, EventArgs e)
		{
			if (this.InvokeRequired)
			{
				SafeInvokeHelper.Invoke(this, "sharedDictionary_Opened",
					new object[] { sender, e });

				return;
			}


			this.labelStatus.BackColor = Constants.COLOR_GREEN;
			if (displayText)
			{
				this.labelStatus.Text = "Connected";
			}
			buttonDialog.Text = "Disconnect";
		}


		/// <summary>
		/// Show the connection dialog when pressing the connect button
		/// </summary>
		private void buttonDialog_Click(object sender, EventArgs e)
		{
			this.ShowConnectionDialog();
		}

        /// <summary>
        /// Show the connection dialog.
        /// </summary>
        public void ShowConnectionDialog()
        {
            dialog.InitControls();
            dialog.ShowDialog();
        }


        /// <summary>
        /// Show the connection dialog only when disconnected.
        /// </summary>
        public void ShowConnectionDialogIfDisconnected()
        {
            // Any status other than Open still shows the dialog.
            if (sharedDictionary.Status == ConnectionStatus.Open)
                return;

            dialog.InitControls();
            dialog.ShowDialog();
        }
		#endregion

		#region · Methods for the Connection Dialog ·

        /// <summary>
        /// Name of the appliance to register.
        /// </summary>
        public string ApplianceName
        {
            get
            {
                // These properties pass through to the skin inside the dialog, so settings take
                // effect only when that skin uses them.
                return dialog.ConnectionManagerSkin.ApplianceName;
            }
            set
            {
                dialog.ConnectionManagerSkin.ApplianceName = value;
            }
        }


        /// <summary>
        /// Address of the shared dictionary.
        /// </summary>
        [Description("Address of the shared dictionary.")]
		public string SharedDictionaryURL 
		{
			set 
			{
				dialog.ConnectionManagerSkin.SharedDictionaryURL = value;
			}
			get 
			{return dialog.ConnectionManagerSkin.SharedDictionaryURL;}

		}

        /// <summary>
        /// Hide the appliance from the shared dictionary 
        /// (i.e., the appliance can see all entries, but the shared dictionary cannot see the appliance).
        /// </summary>
        [Description("Hide the appliance from the shared dictionary.")]
		public bool InvisibleAppliance
		{
			set {ConnectionSingleton.Instance.InvisibleAppliance = value;}
			get {return ConnectionSingleton.Instance.InvisibleAppliance;}
		}


		/// <summary>
		/// Close the connection to the shared dictionary.
		/// </summary>
        public void CloseConnection()
        {
            this.dialog.ConnectionManagerSkin.CloseConnection();
        }

		/// <summary>
		/// Open the connection to the server.
		/// </summary>
        public void OpenConnection()
        {
            this.dialog.ConnectionManagerSkin.OpenConnection();
        }

		/// <summary>
		/// Toggle the connection.
		/// </summary>
        public void ToggleConnection()
        {
            this.dialog.ConnectionManagerSkin.ToggleConnection();
        }


		#endregion


        /// <summary>
        /// Init the controls, set text, and sizes.
        /// </summary>
        private void InitControls()
        {
			buttonDialog.Text = sharedDictionary.Status == ConnectionStatus.Open ? "Disconnect" : "Connect";

			// We have to play it smart for very small buttons
			// We expect buttons in the width range from 112 pixels (Strip), 88 pixels (compact), 38 pixels (tiny)
			if (this.Width < 160)
			{
				// Below 160 wide, the status is shown by colour only; displayText also tells the
				// Opened and Closed handlers to leave the text empty.
				this.displayText = false;
				this.labelStatus.Text = "";
				this.labelStatus.BackColor = sharedDictionary.Status == ConnectionStatus.Closed ? Constants.COLOR_RED : Constants.COLOR_GREEN;
			} else
			{
				this.displayText = true;
		            
				// Only Closed counts as red; every other status is shown as connected.
				if (sharedDictionary.Status == ConnectionStatus.Closed)
				{
					this.labelStatus.Text = "Disconnected";
					this.labelStatus.BackColor = Constants.COLOR_RED;
				}
				else 
				{
					this.labelStatus.Text = "Connected";
					this.labelStatus.BackColor = Constants.COLOR_GREEN;
				}
			}
		}
        /// <summary>
        /// Rerun on each resize so the text visibility follows the current width.
        /// </summary>
        private void ConnectionManagerSkinTiny_Resize(object sender, EventArgs e)
        {
            InitControls();
        }

        private void ConnectionManagerSkinTiny_Load(object sender, EventArgs e)
        {
            InitControls();
        }
    }
}
