// RFIDSkin.cs 
// ----------------------------------------------------------------------------
// shared phidgets ui class matching the factory phidgets testrfid.exe
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

using MeldaRel.SharedPhidgets.Utilities;

namespace MeldaRel.SharedPhidgets
{
	/// <summary>
	/// Skin control for the RFID phidget.
	/// </summary>
	public class RFIDSkin : System.Windows.Forms.UserControl, IComponentSkin
	{
		
		// UI
		private System.Windows.Forms.Label lblTag;
		/// <summary>
		/// Holds all three layouts; its collapse box drives the control's height through
		/// rfidGroupBox_CollapseBoxClickedEvent.
		/// </summary>
		private ExpandableGroupBox rfidGroupBox;
		private System.Windows.Forms.CheckBox checkBoxOutput0;
		private System.Windows.Forms.CheckBox checkBoxOutput1;
		private System.Windows.Forms.CheckBox checkBoxOutput2;
		private System.Windows.Forms.CheckBox checkBoxOutput3;
		private System.Windows.Forms.GroupBox groupBoxControls;
		private System.Windows.Forms.GroupBox groupBoxTag;
		private System.Windows.Forms.Label lblDateSeen;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.Button buttonClear;
		private System.Windows.Forms.TextBox textBoxHistory;
		private System.Windows.Forms.Panel panelTags;

		// phidget
		private RFID rfid;
		/// <summary>
		/// The four handler delegates are built once in the constructor and kept, so the RFID
		/// setter can unsubscribe the very instances it subscribed.
		/// </summary>
		private System.EventHandler rfid_AttachHandler;
		private System.EventHandler rfid_DetachHandler;

		private RFIDTagEventHandler rfid_TagHandler;
		private RFIDTagEventHandler rfid_TagLostHandler;

		/// <summary> 
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components;
		/// <summary>
		/// Compact layout shown in place of groupBoxTag and groupBoxControls when the control is
		/// resized below 290 by 114; its labels are updated in step with lblTag and lblDateSeen.
		/// </summary>
		private System.Windows.Forms.Panel panelSmall;
		private System.Windows.Forms.Panel panelTagsSmall;
		private System.Windows.Forms.Label lblTagSmall;
		private System.Windows.Forms.Label lblDateSeenSmall;

		// must have this variable to make sure it doesndt trigger user changes in design when in development mode
		private bool initialized = false;

		/// <summary>
		/// Builds the designer layout first, then the handler delegates; no device events arrive
		/// until the RFID property is set.
		/// </summary>
		public RFIDSkin()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();

			//
			// Wireup event handlers
			//
			rfid_AttachHandler = new System.EventHandler(rfid_Attach);
			rfid_DetachHandler = new System.EventHandler(rfid_Detach);
			rfid_TagHandler = new RFIDTagEventHandler(rfid_Tag);
			rfid_TagLostHandler = new RFIDTagEventHandler(rfid_TagLost);
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
				// Going through the property setter unsubscribes all four handlers from the
				// current RFID, so the disposed control stops receiving its events.
				RFID = null;
			}
			base.Dispose( disposing );
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			this.rfidGroupBox = new ExpandableGroupBox(this.components);
			this.panelSmall = new System.Windows.Forms.Panel();
			this.panelTagsSmall = new System.Windows.Forms.Panel();
			this.lblTagSmall = new System.Windows.Forms.Label();
			this.lblDateSeenSmall = new System.Windows.Forms.Label();
			this.groupBoxTag = new System.Windows.Forms.GroupBox();
			this.panelTags = new System.Windows.Forms.Panel();
			this.lblTag = new System.Windows.Forms.Label();
			this.lblDateSeen = new System.Windows.Forms.Label();
			this.textBoxHistory = new System.Windows.Forms.TextBox();
			this.buttonClear = new System.Windows.Forms.Button();
			this.label2 = new System.Windows.Forms.Label();
			this.groupBoxControls = new System.Windows.Forms.GroupBox();
			this.checkBoxOutput3 = new System.Windows.Forms.CheckBox();
			this.checkBoxOutput2 = new System.Windows.Forms.CheckBox();
			this.checkBoxOutput1 = new System.Windows.Forms.CheckBox();
			this.checkBoxOutput0 = new System.Windows.Forms.CheckBox();
			this.rfidGroupBox.SuspendLayout();
			this.panelSmall.SuspendLayout();
			this.panelTagsSmall.SuspendLayout();
			this.groupBoxTag.SuspendLayout();
			this.panelTags.SuspendLayout();
			this.groupBoxControls.SuspendLayout();
			this.SuspendLayout();
			// 
			// rfidGroupBox
			// 
			this.rfidGroupBox.ControlParentHeight = false;
			this.rfidGroupBox.Controls.Add(this.panelSmall);
			this.rfidGroupBox.Controls.Add(this.groupBoxTag);
			this.rfidGroupBox.Controls.Add(this.groupBoxControls);
			this.rfidGroupBox.Dock = System.Windows.Forms.DockStyle.Fill;
			this.rfidGroupBox.Location = new System.Drawing.Point(0, 0);
			this.rfidGroupBox.Name = "rfidGroupBox";
			this.rfidGroupBox.ResizeMode = false;
			this.rfidGroupBox.ResizeModeParent = false;
			this.rfidGroupBox.SetContextMenu = null;
			this.rfidGroupBox.Size = new System.Drawing.Size(492, 242);
			this.rfidGroupBox.TabIndex = 4;
			this.rfidGroupBox.TabStop = false;
			this.rfidGroupBox.Text = "RFID - Not Attached";
			this.rfidGroupBox.UseCollapseMode = true;
			this.rfidGroupBox.UseMenuMode = false;
			this.rfidGroupBox.CollapseBoxClickedEvent += new ExpandableGroupBox.CollapseBoxClickedEventHandler(this.rfidGroupBox_CollapseBoxClickedEvent);
			// 
			// panelSmall
			// 
			this.panelSmall.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
			this.panelSmall.Controls.Add(this.panelTagsSmall);
			this.panelSmall.Location = new System.Drawing.Point(116, 2);
			this.panelSmall.Name = "panelSmall";
			this.panelSmall.Size = new System.Drawing.Size(148, 134);
			this.panelSmall.TabIndex = 6;
			this.panelSmall.Visible = false;
			// 
			// panelTagsSmall
			// 
			this.panelTagsSmall.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
			this.panelTagsSmall.BackColor = System.Drawing.Color.DarkGray;
			this.panelTagsSmall.Controls.Add(this.lblTagSmall);
			this.panelTagsSmall.Controls.Add(this.lblDateSeenSmall);
			this.panelTagsSmall.Location = new System.Drawing.Point(5, 6);
			this.panelTagsSmall.Name = "panelTagsSmall";
			this.panelTagsSmall.Size = new System.Drawing.Size(137, 123);
			this.panelTagsSmall.TabIndex = 11;
			// 
			// lblTagSmall
			// 
			this.lblTagSmall.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
			this.lblTagSmall.BackColor = System.Drawing.Color.Transparent;
			this.lblTagSmall.Font = new System.Drawing.Font("Arial", 10F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.lblTagSmall.Location = new System.Drawing.Point(0, 0);
			this.lblTagSmall.Name = "lblTagSmall";
			this.lblTagSmall.Padding = new System.Windows.Forms.Padding(3);
			this.lblTagSmall.Size = new System.Drawing.Size(137, 78);
			this.lblTagSmall.TabIndex = 0;
			this.lblTagSmall.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// lblDateSeenSmall
			// 
			this.lblDateSeenSmall.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
			this.lblDateSeenSmall.Font = new System.Drawing.Font("Arial", 8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.lblDateSeenSmall.Location = new System.Drawing.Point(0, 78);
			this.lblDateSeenSmall.Name = "lblDateSeenSmall";
			this.lblDateSeenSmall.Padding = new System.Windows.Forms.Padding(3);
			this.lblDateSeenSmall.Size = new System.Drawing.Size(137, 45);
			this.lblDateSeenSmall.TabIndex = 4;
			// 
			// groupBoxTag
			// 
			this.groupBoxTag.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
				| System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
			this.groupBoxTag.Controls.Add(this.panelTags);
			this.groupBoxTag.Controls.Add(this.textBoxHistory);
			this.groupBoxTag.Controls.Add(this.buttonClear);
			this.groupBoxTag.Controls.Add(this.label2);
			this.groupBoxTag.Enabled = false;
			this.groupBoxTag.Location = new System.Drawing.Point(8, 16);
			this.groupBoxTag.Name = "groupBoxTag";
			this.groupBoxTag.Size = new System.Drawing.Size(341, 218);
			this.groupBoxTag.TabIndex = 5;
			this.groupBoxTag.TabStop = false;
			this.groupBoxTag.Text = "Tags";
			// 
			// panelTags
			// 
			this.panelTags.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
			this.panelTags.BackColor = System.Drawing.Color.DarkGray;
			this.panelTags.Controls.Add(this.lblTag);
			this.panelTags.Controls.Add(this.lblDateSeen);
			this.panelTags.Location = new System.Drawing.Point(9, 23);
			this.panelTags.Name = "panelTags";
			this.panelTags.Size = new System.Drawing.Size(322, 70);
			this.panelTags.TabIndex = 10;
			// 
			// lblTag
			// 
			this.lblTag.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
			this.lblTag.BackColor = System.Drawing.Color.Transparent;
			this.lblTag.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.lblTag.Location = new System.Drawing.Point(4, 6);
			this.lblTag.Name = "lblTag";
			this.lblTag.Size = new System.Drawing.Size(312, 36);
			this.lblTag.TabIndex = 0;
			this.lblTag.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// lblDateSeen
			// 
			this.lblDateSeen.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
			this.lblDateSeen.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.lblDateSeen.Location = new System.Drawing.Point(8, 47);
			this.lblDateSeen.Name = "lblDateSeen";
			this.lblDateSeen.Size = new System.Drawing.Size(307, 19);
			this.lblDateSeen.TabIndex = 4;
			// 
			// textBoxHistory
			// 
			this.textBoxHistory.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
				| System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
			this.textBoxHistory.BackColor = System.Drawing.Color.WhiteSmoke;
			this.textBoxHistory.Font = new System.Drawing.Font("Microsoft Sans Serif", 6.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.textBoxHistory.Location = new System.Drawing.Point(8, 126);
			this.textBoxHistory.Multiline = true;
			this.textBoxHistory.Name = "textBoxHistory";
			this.textBoxHistory.ReadOnly = true;
			this.textBoxHistory.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
			this.textBoxHistory.Size = new System.Drawing.Size(323, 81);
			this.textBoxHistory.TabIndex = 9;
			this.textBoxHistory.WordWrap = false;
			// 
			// buttonClear
			// 
			this.buttonClear.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.buttonClear.Font = new System.Drawing.Font("Arial", 6.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.buttonClear.Location = new System.Drawing.Point(262, 104);
			this.buttonClear.Name = "buttonClear";
			this.buttonClear.Size = new System.Drawing.Size(69, 18);
			this.buttonClear.TabIndex = 8;
			this.buttonClear.Text = "Clear List";
			this.buttonClear.Click += new System.EventHandler(this.buttonClear_Click);
			// 
			// label2
			// 
			this.label2.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
			this.label2.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.label2.Location = new System.Drawing.Point(10, 106);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(292, 16);
			this.label2.TabIndex = 7;
			this.label2.Text = "History:";
			// 
			// groupBoxControls
			// 
			this.groupBoxControls.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.groupBoxControls.Controls.Add(this.checkBoxOutput3);
			this.groupBoxControls.Controls.Add(this.checkBoxOutput2);
			this.groupBoxControls.Controls.Add(this.checkBoxOutput1);
			this.groupBoxControls.Controls.Add(this.checkBoxOutput0);
			this.groupBoxControls.Enabled = false;
			this.groupBoxControls.Location = new System.Drawing.Point(355, 16);
			this.groupBoxControls.Name = "groupBoxControls";
			this.groupBoxControls.Size = new System.Drawing.Size(130, 104);
			this.groupBoxControls.TabIndex = 4;
			this.groupBoxControls.TabStop = false;
			this.groupBoxControls.Text = "Controls";
			// 
			// checkBoxOutput3
			// 
			this.checkBoxOutput3.Location = new System.Drawing.Point(12, 72);
			this.checkBoxOutput3.Name = "checkBoxOutput3";
			this.checkBoxOutput3.Size = new System.Drawing.Size(110, 16);
			this.checkBoxOutput3.TabIndex = 3;
			this.checkBoxOutput3.Text = "External Output";
			this.checkBoxOutput3.MouseUp += new System.Windows.Forms.MouseEventHandler(this.checkBoxOutput3_MouseUp);
			// 
			// checkBoxOutput2
			// 
			this.checkBoxOutput2.Location = new System.Drawing.Point(12, 56);
			this.checkBoxOutput2.Name = "checkBoxOutput2";
			this.checkBoxOutput2.Size = new System.Drawing.Size(110, 16);
			this.checkBoxOutput2.TabIndex = 2;
			this.checkBoxOutput2.Text = "External LED";
			this.checkBoxOutput2.MouseUp += new System.Windows.Forms.MouseEventHandler(this.checkBoxOutput2_MouseUp);
			// 
			// checkBoxOutput1
			// 
			this.checkBoxOutput1.Location = new System.Drawing.Point(12, 40);
			this.checkBoxOutput1.Name = "checkBoxOutput1";
			this.checkBoxOutput1.Size = new System.Drawing.Size(110, 16);
			this.checkBoxOutput1.TabIndex = 1;
			this.checkBoxOutput1.Text = "Internal LED";
			this.checkBoxOutput1.MouseUp += new System.Windows.Forms.MouseEventHandler(this.checkBoxOutput1_MouseUp);
			// 
			// checkBoxOutput0
			// 
			this.checkBoxOutput0.Location = new System.Drawing.Point(12, 24);
			this.checkBoxOutput0.Name = "checkBoxOutput0";
			this.checkBoxOutput0.Size = new System.Drawing.Size(110, 16);
			this.checkBoxOutput0.TabIndex = 0;
			this.checkBoxOutput0.Text = "Activate Antenna";
			this.checkBoxOutput0.MouseUp += new System.Windows.Forms.MouseEventHandler(this.checkBoxOutput0_MouseUp);
			// 
			// RFIDSkin
			// 
			this.Controls.Add(this.rfidGroupBox);
			this.Name = "RFIDSkin";
			this.Size = new System.Drawing.Size(492, 242);
			this.Load += new System.EventHandler(this.RFIDSkin_Load);
			this.Resize += new System.EventHandler(this.RFIDSkin_Resize);
			this.rfidGroupBox.ResumeLayout(false);
			this.panelSmall.ResumeLayout(false);
			this.panelTagsSmall.ResumeLayout(false);
			this.groupBoxTag.ResumeLayout(false);
			this.groupBoxTag.PerformLayout();
			this.panelTags.ResumeLayout(false);
			this.groupBoxControls.ResumeLayout(false);
			this.ResumeLayout(false);
		}
		#endregion



		/// <summary>
		/// Hidden from the designer; the setter accepts only an object whose runtime type is
		/// exactly RFID, so a subclass of RFID is ignored, as are null and any call made in the
		/// development environment.
		/// </summary>
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public BaseComponent BaseComponent
		{
			get
			{
				// return the active/already set as prop value component
				return rfid;
			}
			set
			{
				// case when @ design time and not right component, or null, ignore
				if((null == value) || Util.InDevelopmentEnvironment)
					return;
				
				// case when @ runtime and right component
				if( value.GetType() == typeof(RFID) )
				{
					// Routed through the RFID setter so the event wiring and the already-attached
					// refresh both happen.
					this.RFID = value as RFID;
				}

			}
		}

		/// <summary>
		/// RFID component to skin.
		/// </summary>
		[Category("SharedPhidgets"),
		Description("The RFID phidget component to skin.")]
		public RFID RFID
		{
			get
			{
				return rfid;
			}
			set
			{
				// Unhooks the previous component before replacing it, so assigning the same RFID
				// again leaves each handler subscribed once, not twice.
				if(null != rfid)
				{
					rfid.Attach -= rfid_AttachHandler;
					rfid.Detach -= rfid_DetachHandler;
					rfid.Tag -= rfid_TagHandler;
					rfid.TagLost -= rfid_TagLostHandler;
				}
				rfid = value;
				if(null != rfid)
				{
					rfid.Attach += rfid_AttachHandler;
					rfid.Detach += rfid_DetachHandler;
					rfid.Tag += rfid_TagHandler;
					rfid.TagLost += rfid_TagLostHandler;
					// A device attached before assignment raises no further Attach event, so the
					// handler is called directly to bring the UI up to date.
					if(rfid.Attached)
					{
						rfid_Attach(rfid, EventArgs.Empty);
					}
				}
			}
		}

		/// <summary>
		/// Enables both groups, copies the four output states from the device into the check boxes
		/// and resets both tag displays to grey, then sets initialized, which gates the tag and
		/// check-box handlers.
		/// </summary>
		private void rfid_Attach(object sender, System.EventArgs e)
		{
			groupBoxTag.Enabled = true;
			groupBoxControls.Enabled = true;

			checkBoxOutput0.Checked = rfid.Antenna;
			checkBoxOutput1.Checked = rfid.LED;
			checkBoxOutput2.Checked = rfid.ExternalLED;
			checkBoxOutput3.Checked = rfid.ExternalOutput;
			rfidGroupBox.Text = "RFID - Serial# "+rfid.DeviceDescription.SerialNumber.ToString();

			lblTag.Text = "Tag:";
			lblDateSeen.Text = "Time/Date:";
			lblTagSmall.Text = "Tag:";
			lblDateSeenSmall.Text = "Time/Date:";
			panelTags.BackColor=Constants.COLOR_GREY;
			panelTagsSmall.BackColor=Constants.COLOR_GREY;

			// flag as found
			initialized = true;
		}
		/// <summary>
		/// Clears initialized first so tag events or check-box clicks arriving before the next
		/// attach do nothing.
		/// </summary>
		private void rfid_Detach(object sender, System.EventArgs e)
		{
			// flag as not found, so wont set values if try to set them before OnAttach
			initialized = false;
			rfidGroupBox.Text = "RFID - Not Attached";
			groupBoxControls.Enabled = false;
			groupBoxTag.Enabled = false;
			lblTag.Text = "";
			lblDateSeen.Text = "";
			lblTagSmall.Text = "";
			lblDateSeenSmall.Text = "";
			panelTags.BackColor=Constants.COLOR_GREY;
			panelTagsSmall.BackColor=Constants.COLOR_GREY;

		}
		/// <summary>
		/// Writes the tag to both the wide and compact displays (the compact one breaks the line
		/// for its narrow width), logs it to the history and turns both panels green; TagLost does
		/// the same with red.
		/// </summary>
		private void rfid_Tag(object sender, RFIDTagEventArgs e)
		{
			if(initialized)
			{
				lblTag.Text = "Tag Found: " + e.Tag;
				lblDateSeen.Text = "Time/Date: " + System.DateTime.Now;
				lblTagSmall.Text = "Tag Found: " + System.Environment.NewLine + e.Tag;
				lblDateSeenSmall.Text = "Time/Date: " + System.Environment.NewLine + System.DateTime.Now;
				AddTagToHistory("Tag Found: " + e.Tag);
				panelTags.BackColor=Constants.COLOR_GREEN;
				panelTagsSmall.BackColor=Constants.COLOR_GREEN;
			}
		}
		private void rfid_TagLost(object sender, RFIDTagEventArgs e)
		{
			if(initialized)
			{
				lblTag.Text = "Tag Lost: " + e.Tag;
				lblDateSeen.Text = "Time/Date: " + System.DateTime.Now;
				lblTagSmall.Text = "Tag Lost: " + System.Environment.NewLine + e.Tag;
				lblDateSeenSmall.Text = "Time/Date: " + System.Environment.NewLine + System.DateTime.Now;
				AddTagToHistory("Tag Lost: " + e.Tag);
				panelTags.BackColor=Constants.COLOR_RED;
				panelTagsSmall.BackColor=Constants.COLOR_RED;
			}
		}

		/// <summary>
		/// Called off the UI thread, it re-enters itself by name through SafeInvokeHelper with the
		/// same argument; on the UI thread it prepends the newest entry, so a line such as "14:05:
		/// Tag Found: X" goes above all older lines.
		/// </summary>
		public void AddTagToHistory(string message)
		{
			if (this.InvokeRequired)
			{
				SafeInvokeHelper.Invoke(this, "AddTagToHistory", new Object[] { message });
			} 
			else 
			{
				textBoxHistory.Text = System.DateTime.Now.ToShortTimeString() + ": " + message + System.Environment.NewLine + textBoxHistory.Text; 
			}
		}

		private void buttonClear_Click(object sender, System.EventArgs e)
		{
			textBoxHistory.Text = String.Empty;
		}

		/// <summary>
		/// MouseUp comes after the click has toggled Checked, so the new box state is what gets
		/// written to the device; before attach nothing is sent.
		/// </summary>
		private void checkBoxOutput0_MouseUp(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			if(initialized)
			{
				rfid.Antenna = checkBoxOutput0.Checked;
			}
		}

		private void checkBoxOutput1_MouseUp(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			if(initialized)
			{
				rfid.LED = checkBoxOutput1.Checked;
			}
		}

		private void checkBoxOutput2_MouseUp(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			if(initialized)
			{
				rfid.ExternalLED = checkBoxOutput2.Checked;
			}
		}

		private void checkBoxOutput3_MouseUp(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			if(initialized)
			{
				rfid.ExternalOutput = checkBoxOutput3.Checked;
			}
		}

		/// <summary>
		/// Sizes the whole control to the group box's collapsed or full height so the parent layout
		/// follows the collapse.
		/// </summary>
		private void rfidGroupBox_CollapseBoxClickedEvent(object sender)
		{
			if(rfidGroupBox.IsCollapsed)
			{
				this.Height = rfidGroupBox.CollapsedHeight;
			}
			else
			{
				this.Height = rfidGroupBox.FullHeight;
			}
		}

		private void RFIDSkin_Load(object sender, System.EventArgs e)
		{

		}

		/// <summary>
		/// Either dimension under its threshold selects the compact panel; for example 300 by 100
		/// goes compact because 100 &lt; 114, while 300 by 120 shows the full layout.
		/// </summary>
		private void RFIDSkin_Resize(object sender, System.EventArgs e)
		{
			if(this.Width < 290 || this.Height < 114)
			{
				SetSmallPanelVisible(true);
			}
			else
			{
				SetSmallPanelVisible(false);
			}
		}

		/// <summary>
		/// The Visible checks make repeated resize events with the same outcome do nothing; showing
		/// docks panelSmall to fill and hides the two groups, and leaving compact mode reverses
		/// that.
		/// </summary>
		private void SetSmallPanelVisible(bool state)
		{
			if(state)
			{
				if(!panelSmall.Visible)
				{
					panelSmall.Dock = DockStyle.Fill;
					panelSmall.Visible = true;
					groupBoxControls.Visible = false;
					groupBoxTag.Visible = false;
				}
			}
			else
			{
				if(panelSmall.Visible)
				{
					panelSmall.Visible = false;
					groupBoxControls.Visible = true;
					groupBoxTag.Visible = true;
				}
			}
		}

	}
}
