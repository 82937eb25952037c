using System;
using System.Windows.Forms;

namespace MeldaRel.SharedPhidgets.Appliances
{
	/// <summary>
	/// Base form of an appliance: a header strip on top holds the connection control, and the
	/// appliance's own controls start below it, at y = 62. When first shown with the shared
	/// dictionary closed, the appliance asks to connect.
	/// </summary>
	public class Appliance : System.Windows.Forms.Form
	{
		private MeldaRel.SharedPhidgets.Utilities.GradientPanel panelHeader;
		private MeldaRel.SharedPhidgets.ConnectionManagerSkinTiny connectionManagerSkinTiny;

		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;

		public Appliance()
		{
			InitializeComponent();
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
			this.panelHeader = new MeldaRel.SharedPhidgets.Utilities.GradientPanel();
			this.connectionManagerSkinTiny = new MeldaRel.SharedPhidgets.ConnectionManagerSkinTiny();
			this.panelHeader.SuspendLayout();
			this.SuspendLayout();
			// 
			// panelHeader
			// 
			this.panelHeader.BackColor = System.Drawing.Color.White;
			this.panelHeader.Controls.Add(this.connectionManagerSkinTiny);
			this.panelHeader.Dock = System.Windows.Forms.DockStyle.Top;
			this.panelHeader.GradientColor = System.Drawing.Color.LightSteelBlue;
			this.panelHeader.Location = new System.Drawing.Point(0, 0);
			this.panelHeader.Name = "panelHeader";
			this.panelHeader.Rotation = 0F;
			this.panelHeader.Size = new System.Drawing.Size(292, 56);
			this.panelHeader.TabIndex = 0;
			// 
			// connectionManagerSkinTiny
			// 
			this.connectionManagerSkinTiny.Anchor = (System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right);
			this.connectionManagerSkinTiny.Location = new System.Drawing.Point(90, 9);
			this.connectionManagerSkinTiny.Name = "connectionManagerSkinTiny";
			this.connectionManagerSkinTiny.Size = new System.Drawing.Size(190, 38);
			this.connectionManagerSkinTiny.TabIndex = 0;
			// 
			// Appliance
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(292, 266);
			this.Controls.Add(this.panelHeader);
			this.Name = "Appliance";
			this.Text = "Appliance";
			this.panelHeader.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion

		/// <summary>
		/// Asks to connect when the appliance first shows while the dictionary is closed; the
		/// dialog's address is the default server.
		/// </summary>
		protected override void OnShown(EventArgs e)
		{
			base.OnShown(e);
			connectionManagerSkinTiny.ShowConnectionDialogIfDisconnected();
		}
	}
}
