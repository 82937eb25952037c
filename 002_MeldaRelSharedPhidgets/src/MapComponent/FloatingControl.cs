/*
 * Shows a compact universal skin under a title bar that has a close button. SetDevice passes the
 * path and view kind to the skin and builds the title from the path. The close button disposes the
 * control, which also takes it out of its parent. PositionAnchor is only stored here for the map
 * to read.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;

using MeldaRel.SharedPhidgets.Utilities;

namespace MeldaRel.SharedPhidgets.MapComponent
{
	/// <summary>
	/// A small window floating on the map with one view of a device (its interface, a graph, its
	/// entries or its metadata). The map keeps it beside the device's position (PositionAnchor)
	/// when the view moves; Close removes it.
	/// </summary>
	[ToolboxItem(false)]
	public class FloatingControl : UserControl
	{
		private Label labelTitle;
		private Button buttonClose;
		private UniversalSkinSmall universalSkinSmall;
		private System.ComponentModel.IContainer components = null;

		private GeoLocation positionAnchor;

		public FloatingControl()
		{
			InitializeComponent();
		}

		/// <summary>
		/// The device's position on the map, null when the device is not placed.
		/// </summary>
		public GeoLocation PositionAnchor
		{
			get { return positionAnchor; }
			set { positionAnchor = value; }
		}

		/// <summary>
		/// Shows the view of the device at the path, titled "full name (serial): view".
		/// </summary>
		public void SetDevice(string path, VisualizationType vis)
		{
			universalSkinSmall.SetDevice(path, vis);
			// The view is joined as text, so its enum member name ends the title.
			labelTitle.Text = Util.GetComponentFullNameByPath(path) + " (" + Util.GetSerialFromPath(path) + "): " + vis;
		}

		private void buttonClose_Click(object sender, EventArgs e)
		{
			// Disposing also detaches the control from the map, so no separate removal is needed.
			Dispose();
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
			this.labelTitle = new System.Windows.Forms.Label();
			this.buttonClose = new System.Windows.Forms.Button();
			this.universalSkinSmall = new MeldaRel.SharedPhidgets.UniversalSkinSmall();
			this.SuspendLayout();
			// 
			// labelTitle
			// 
			this.labelTitle.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
			| System.Windows.Forms.AnchorStyles.Right)));
			this.labelTitle.BackColor = System.Drawing.Color.DimGray;
			this.labelTitle.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.labelTitle.ForeColor = System.Drawing.Color.White;
			this.labelTitle.Location = new System.Drawing.Point(0, 0);
			this.labelTitle.Name = "labelTitle";
			this.labelTitle.Size = new System.Drawing.Size(374, 20);
			this.labelTitle.TabIndex = 0;
			this.labelTitle.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// buttonClose
			// 
			this.buttonClose.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.buttonClose.Font = new System.Drawing.Font("Arial", 6.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.buttonClose.Location = new System.Drawing.Point(374, 0);
			this.buttonClose.Name = "buttonClose";
			this.buttonClose.Size = new System.Drawing.Size(20, 20);
			this.buttonClose.TabIndex = 1;
			this.buttonClose.Text = "X";
			this.buttonClose.UseVisualStyleBackColor = true;
			this.buttonClose.Click += new System.EventHandler(this.buttonClose_Click);
			// 
			// universalSkinSmall
			// 
			this.universalSkinSmall.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
			| System.Windows.Forms.AnchorStyles.Left)
			| System.Windows.Forms.AnchorStyles.Right)));
			this.universalSkinSmall.Location = new System.Drawing.Point(0, 20);
			this.universalSkinSmall.Name = "universalSkinSmall";
			this.universalSkinSmall.OverrideDesignTimeLock = false;
			this.universalSkinSmall.Size = new System.Drawing.Size(394, 248);
			this.universalSkinSmall.TabIndex = 2;
			// 
			// FloatingControl
			// 
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
			this.BackColor = System.Drawing.Color.WhiteSmoke;
			this.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.Controls.Add(this.labelTitle);
			this.Controls.Add(this.buttonClose);
			this.Controls.Add(this.universalSkinSmall);
			this.Name = "FloatingControl";
			this.Size = new System.Drawing.Size(394, 268);
			this.ResumeLayout(false);
		}
	}
}
