using System;
using System.Windows.Forms;
using MeldaRel.Networking;
using MeldaRel.SharedPhidgets.Utilities;

namespace MeldaRel.SharedPhidgets
{
	/// <summary>
	/// Modal dialog holding one ConnectionManagerSkin. Shown while disconnected, it closes itself
	/// once the connection opens.
	/// </summary>
	public class ConnectionManagerDialog : System.Windows.Forms.Form
	{
		private MeldaRel.SharedPhidgets.ConnectionManagerSkin connectionManagerSkin;
		private SharedDictionary sharedDictionary;

		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;

		public ConnectionManagerDialog()
		{
			InitializeComponent();

			sharedDictionary = ConnectionSingleton.Instance.GetSharedDictionary();
			sharedDictionary.Opened += new EventHandler(sharedDictionary_Opened);
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				sharedDictionary.Opened -= new EventHandler(sharedDictionary_Opened);
				if (components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose(disposing);
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.connectionManagerSkin = new MeldaRel.SharedPhidgets.ConnectionManagerSkin();
			this.SuspendLayout();
			// 
			// connectionManagerSkin
			// 
			this.connectionManagerSkin.Dock = System.Windows.Forms.DockStyle.Fill;
			this.connectionManagerSkin.Location = new System.Drawing.Point(0, 0);
			this.connectionManagerSkin.Name = "connectionManagerSkin";
			this.connectionManagerSkin.Size = new System.Drawing.Size(315, 158);
			this.connectionManagerSkin.TabIndex = 0;
			// 
			// ConnectionManagerDialog
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(315, 158);
			this.Controls.Add(this.connectionManagerSkin);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "ConnectionManagerDialog";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Connection";
			this.ResumeLayout(false);

		}
		#endregion

		/// <summary>
		/// The skin inside the dialog.
		/// </summary>
		public ConnectionManagerSkin ConnectionManagerSkin
		{
			get { return connectionManagerSkin; }
		}

		/// <summary>
		/// Called before each showing: an address left empty is filled with the default server.
		/// The skin follows the connection's status through its own handlers.
		/// </summary>
		public void InitControls()
		{
			if (connectionManagerSkin.SharedDictionaryURL == "")
			{
				connectionManagerSkin.SharedDictionaryURL = Util.GetDefaultServer();
			}
		}

		private void sharedDictionary_Opened(object sender, EventArgs e)
		{
			if (this.InvokeRequired)
			{
				this.BeginInvoke(new EventHandler(sharedDictionary_Opened), new object[] { sender, e });
			}
			else if (this.Modal)
			{
				// Ends ShowDialog: the dialog has done its job.
				this.DialogResult = DialogResult.OK;
			}
		}
	}
}
