/*
 * Keeps a WinForms control in step with a TextLCD phidget. It listens for the device's attach,
 * detach and text-change events and sends edits from its text boxes and check boxes back to the
 * device. Setting the TextLCD property, directly or through BaseComponent, unhooks the old device
 * and hooks the new one. It then runs the attach path or disables the panels. Device events are
 * marshalled onto the UI thread with Invoke before any control is touched. A full panel and a
 * hidden small panel hold parallel controls that write the same device properties.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using MeldaRel.SharedPhidgets.Utilities;

namespace MeldaRel.SharedPhidgets
{
	public class TextLCDSkin : System.Windows.Forms.UserControl, IComponentSkin
	{
		private System.ComponentModel.Container components = null;

		// Phidget Variables
		private TextLCD textlcd = null;
		private EventHandler textlcd_AttachHandler;
		private EventHandler textlcd_DetachHandler;

		private System.Windows.Forms.Label labelRow1;
		private System.Windows.Forms.Label labelRow2;

		private MeldaRel.SharedPhidgets.TextLCDEventHandler textlcd_TextChangeHandler;
		private System.Windows.Forms.CheckBox checkBoxCursorBlink;
		private System.Windows.Forms.CheckBox checkBoxCursor;
		private System.Windows.Forms.Label labelInfo;
        private MeldaRel.SharedPhidgets.Utilities.ExpandableGroupBox textlcdGroupBox;
		private System.Windows.Forms.TextBox textBoxDisplay;
		private System.Windows.Forms.CheckBox cb_BackLight;
		private MeldaRel.SharedPhidgets.Utilities.MatrixControl matrixControl;
		private System.Windows.Forms.Panel panel1;
		private System.Windows.Forms.Panel panelLCD;
		private System.Windows.Forms.Panel panelLCDsmall;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.Label label4;
		private System.Windows.Forms.CheckBox checkBoxCursorBlinkSmall;
		private System.Windows.Forms.CheckBox checkBoxCursorSmall;
		private System.Windows.Forms.CheckBox cb_BackLightSmall;
		private System.Windows.Forms.TextBox textBoxDisplaySmall;
		private System.Windows.Forms.Label labelRowSmall2;
		private System.Windows.Forms.Label labelRowSmall1;

		/// <summary>
		/// Eighty spaces that ChangeExecute appends to the device text so its fixed 20-character
		/// substrings never run past the end of the string.
		/// </summary>
		private string emptystring;

		public TextLCDSkin()
		{
			// This call is required by the Component Designer.
			InitializeComponent();
            // Two lines of 20 characters, the same 40-character window that ChangeExecute splits
            // into two rows.
            matrixControl.SetNumberOfLines(2);
            matrixControl.SetXCharsPerLine(20);

			// Create event handlers
			textlcd_AttachHandler = new EventHandler(textlcd_Attach);
			textlcd_DetachHandler = new EventHandler(textlcd_Detach);
			textlcd_TextChangeHandler = new TextLCDEventHandler(textlcd_Change);

			emptystring = new string(' ', 80);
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
			}
			base.Dispose( disposing );
		}

		#region Component Designer generated code
		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            this.components = new System.ComponentModel.Container();
            this.textlcdGroupBox = new MeldaRel.SharedPhidgets.Utilities.ExpandableGroupBox(this.components);
            this.panelLCDsmall = new System.Windows.Forms.Panel();
            this.labelRowSmall2 = new System.Windows.Forms.Label();
            this.labelRowSmall1 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.checkBoxCursorBlinkSmall = new System.Windows.Forms.CheckBox();
            this.checkBoxCursorSmall = new System.Windows.Forms.CheckBox();
            this.cb_BackLightSmall = new System.Windows.Forms.CheckBox();
            this.textBoxDisplaySmall = new System.Windows.Forms.TextBox();
            this.panelLCD = new System.Windows.Forms.Panel();
            this.panel1 = new System.Windows.Forms.Panel();
            this.matrixControl = new MeldaRel.SharedPhidgets.Utilities.MatrixControl();
            this.textBoxDisplay = new System.Windows.Forms.TextBox();
            this.checkBoxCursorBlink = new System.Windows.Forms.CheckBox();
            this.checkBoxCursor = new System.Windows.Forms.CheckBox();
            this.labelRow1 = new System.Windows.Forms.Label();
            this.cb_BackLight = new System.Windows.Forms.CheckBox();
            this.labelRow2 = new System.Windows.Forms.Label();
            this.labelInfo = new System.Windows.Forms.Label();
            this.textlcdGroupBox.SuspendLayout();
            this.panelLCDsmall.SuspendLayout();
            this.panelLCD.SuspendLayout();
            this.panel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // textlcdGroupBox
            // 
            this.textlcdGroupBox.ControlParentHeight = false;
            this.textlcdGroupBox.Controls.Add(this.panelLCDsmall);
            this.textlcdGroupBox.Controls.Add(this.panelLCD);
            this.textlcdGroupBox.Dock = System.Windows.Forms.DockStyle.Fill;
            this.textlcdGroupBox.Location = new System.Drawing.Point(0, 0);
            this.textlcdGroupBox.Name = "textlcdGroupBox";
            this.textlcdGroupBox.ResizeMode = false;
            this.textlcdGroupBox.ResizeModeParent = false;
            this.textlcdGroupBox.SetContextMenu = null;
            this.textlcdGroupBox.Size = new System.Drawing.Size(432, 173);
            this.textlcdGroupBox.TabIndex = 4;
            this.textlcdGroupBox.TabStop = false;
            this.textlcdGroupBox.Text = "TextLCD - Not Attached";
            this.textlcdGroupBox.UseCollapseMode = true;
            this.textlcdGroupBox.UseMenuMode = false;
            this.textlcdGroupBox.CollapseBoxClickedEvent += new MeldaRel.SharedPhidgets.Utilities.ExpandableGroupBox.CollapseBoxClickedEventHandler(this.textlcdGroupBox_CollapseBoxClickedEvent);
            // 
            // panelLCDsmall
            // 
            this.panelLCDsmall.Controls.Add(this.labelRowSmall2);
            this.panelLCDsmall.Controls.Add(this.labelRowSmall1);
            this.panelLCDsmall.Controls.Add(this.label3);
            this.panelLCDsmall.Controls.Add(this.label4);
            this.panelLCDsmall.Controls.Add(this.checkBoxCursorBlinkSmall);
            this.panelLCDsmall.Controls.Add(this.checkBoxCursorSmall);
            this.panelLCDsmall.Controls.Add(this.cb_BackLightSmall);
            this.panelLCDsmall.Controls.Add(this.textBoxDisplaySmall);
            this.panelLCDsmall.Enabled = false;
            this.panelLCDsmall.Location = new System.Drawing.Point(140, 3);
            this.panelLCDsmall.Name = "panelLCDsmall";
            this.panelLCDsmall.Size = new System.Drawing.Size(275, 160);
            this.panelLCDsmall.TabIndex = 12;
            this.panelLCDsmall.Visible = false;
            // 
            // labelRowSmall2
            // 
            this.labelRowSmall2.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.labelRowSmall2.BackColor = System.Drawing.Color.Black;
            this.labelRowSmall2.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.labelRowSmall2.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.labelRowSmall2.ForeColor = System.Drawing.Color.FromArgb(((System.Byte)(131)), ((System.Byte)(180)), ((System.Byte)(220)));
            this.labelRowSmall2.Location = new System.Drawing.Point(43, 25);
            this.labelRowSmall2.Name = "labelRowSmall2";
            this.labelRowSmall2.Size = new System.Drawing.Size(228, 23);
            this.labelRowSmall2.TabIndex = 14;
            this.labelRowSmall2.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // labelRowSmall1
            // 
            this.labelRowSmall1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.labelRowSmall1.BackColor = System.Drawing.Color.Black;
            this.labelRowSmall1.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.labelRowSmall1.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.labelRowSmall1.ForeColor = System.Drawing.Color.FromArgb(((System.Byte)(131)), ((System.Byte)(180)), ((System.Byte)(220)));
            this.labelRowSmall1.Location = new System.Drawing.Point(43, 1);
            this.labelRowSmall1.Name = "labelRowSmall1";
            this.labelRowSmall1.Size = new System.Drawing.Size(228, 23);
            this.labelRowSmall1.TabIndex = 13;
            this.labelRowSmall1.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // label3
            // 
            this.label3.Font = new System.Drawing.Font("Arial", 6.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.label3.Location = new System.Drawing.Point(4, 30);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(40, 16);
            this.label3.TabIndex = 12;
            this.label3.Text = "Row 2";
            // 
            // label4
            // 
            this.label4.Font = new System.Drawing.Font("Arial", 6.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.label4.Location = new System.Drawing.Point(4, 6);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(40, 16);
            this.label4.TabIndex = 11;
            this.label4.Text = "Row 1";
            // 
            // checkBoxCursorBlinkSmall
            // 
            this.checkBoxCursorBlinkSmall.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.checkBoxCursorBlinkSmall.Checked = true;
            this.checkBoxCursorBlinkSmall.CheckState = System.Windows.Forms.CheckState.Checked;
            this.checkBoxCursorBlinkSmall.Location = new System.Drawing.Point(130, 140);
            this.checkBoxCursorBlinkSmall.Name = "checkBoxCursorBlinkSmall";
            this.checkBoxCursorBlinkSmall.Size = new System.Drawing.Size(89, 17);
            this.checkBoxCursorBlinkSmall.TabIndex = 10;
            this.checkBoxCursorBlinkSmall.Text = "Cursor Blink";
            this.checkBoxCursorBlinkSmall.CheckedChanged += new System.EventHandler(this.checkBoxCursorBlinkSmall_CheckedChanged);
            // 
            // checkBoxCursorSmall
            // 
            this.checkBoxCursorSmall.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.checkBoxCursorSmall.Checked = true;
            this.checkBoxCursorSmall.CheckState = System.Windows.Forms.CheckState.Checked;
            this.checkBoxCursorSmall.Location = new System.Drawing.Point(73, 140);
            this.checkBoxCursorSmall.Name = "checkBoxCursorSmall";
            this.checkBoxCursorSmall.Size = new System.Drawing.Size(80, 17);
            this.checkBoxCursorSmall.TabIndex = 9;
            this.checkBoxCursorSmall.Text = "Cursor";
            this.checkBoxCursorSmall.CheckedChanged += new System.EventHandler(this.checkBoxCursorSmall_CheckedChanged);
            // 
            // cb_BackLightSmall
            // 
            this.cb_BackLightSmall.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.cb_BackLightSmall.Checked = true;
            this.cb_BackLightSmall.CheckState = System.Windows.Forms.CheckState.Checked;
            this.cb_BackLightSmall.Location = new System.Drawing.Point(3, 140);
            this.cb_BackLightSmall.Name = "cb_BackLightSmall";
            this.cb_BackLightSmall.Size = new System.Drawing.Size(80, 17);
            this.cb_BackLightSmall.TabIndex = 8;
            this.cb_BackLightSmall.Text = "Backlight";
            this.cb_BackLightSmall.CheckedChanged += new System.EventHandler(this.cb_BackLightSmall_CheckedChanged);
            // 
            // textBoxDisplaySmall
            // 
            this.textBoxDisplaySmall.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.textBoxDisplaySmall.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.textBoxDisplaySmall.Location = new System.Drawing.Point(3, 50);
            this.textBoxDisplaySmall.Multiline = true;
            this.textBoxDisplaySmall.Name = "textBoxDisplaySmall";
            this.textBoxDisplaySmall.Size = new System.Drawing.Size(269, 87);
            this.textBoxDisplaySmall.TabIndex = 1;
            this.textBoxDisplaySmall.TextChanged += new System.EventHandler(this.textBoxDisplaySmall_TextChanged);
            // 
            // panelLCD
            // 
            this.panelLCD.Controls.Add(this.panel1);
            this.panelLCD.Controls.Add(this.textBoxDisplay);
            this.panelLCD.Controls.Add(this.checkBoxCursorBlink);
            this.panelLCD.Controls.Add(this.checkBoxCursor);
            this.panelLCD.Controls.Add(this.labelRow1);
            this.panelLCD.Controls.Add(this.cb_BackLight);
            this.panelLCD.Controls.Add(this.labelRow2);
            this.panelLCD.Controls.Add(this.labelInfo);
            this.panelLCD.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelLCD.Enabled = false;
            this.panelLCD.Location = new System.Drawing.Point(3, 16);
            this.panelLCD.Name = "panelLCD";
            this.panelLCD.Size = new System.Drawing.Size(426, 154);
            this.panelLCD.TabIndex = 11;
            // 
            // panel1
            // 
            this.panel1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.panel1.BackColor = System.Drawing.Color.Black;
            this.panel1.Controls.Add(this.matrixControl);
            this.panel1.Location = new System.Drawing.Point(6, 2);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(415, 54);
            this.panel1.TabIndex = 10;
            // 
            // matrixControl
            // 
            this.matrixControl.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.matrixControl.Direction = MeldaRel.SharedPhidgets.Utilities.ScrollDirection.Left;
            this.matrixControl.Location = new System.Drawing.Point(3, 6);
            this.matrixControl.Name = "matrixControl";
            this.matrixControl.Size = new System.Drawing.Size(2809, 44);
            this.matrixControl.TabIndex = 9;
            this.matrixControl.Text = "matrixControl1";
            // 
            // textBoxDisplay
            // 
            this.textBoxDisplay.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.textBoxDisplay.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.textBoxDisplay.Location = new System.Drawing.Point(74, 61);
            this.textBoxDisplay.Multiline = true;
            this.textBoxDisplay.Name = "textBoxDisplay";
            this.textBoxDisplay.Size = new System.Drawing.Size(347, 88);
            this.textBoxDisplay.TabIndex = 0;
            this.textBoxDisplay.TextChanged += new System.EventHandler(this.textBoxDisplay_TextChanged);
            // 
            // checkBoxCursorBlink
            // 
            this.checkBoxCursorBlink.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.checkBoxCursorBlink.Checked = true;
            this.checkBoxCursorBlink.CheckState = System.Windows.Forms.CheckState.Checked;
            this.checkBoxCursorBlink.Location = new System.Drawing.Point(6, 133);
            this.checkBoxCursorBlink.Name = "checkBoxCursorBlink";
            this.checkBoxCursorBlink.Size = new System.Drawing.Size(89, 17);
            this.checkBoxCursorBlink.TabIndex = 7;
            this.checkBoxCursorBlink.Text = "Blink";
            this.checkBoxCursorBlink.CheckedChanged += new System.EventHandler(this.checkBoxCursorBlink_CheckedChanged);
            // 
            // checkBoxCursor
            // 
            this.checkBoxCursor.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.checkBoxCursor.Checked = true;
            this.checkBoxCursor.CheckState = System.Windows.Forms.CheckState.Checked;
            this.checkBoxCursor.Location = new System.Drawing.Point(6, 117);
            this.checkBoxCursor.Name = "checkBoxCursor";
            this.checkBoxCursor.Size = new System.Drawing.Size(80, 17);
            this.checkBoxCursor.TabIndex = 6;
            this.checkBoxCursor.Text = "Cursor";
            this.checkBoxCursor.CheckedChanged += new System.EventHandler(this.checkBoxCursor_CheckedChanged);
            // 
            // labelRow1
            // 
            this.labelRow1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.labelRow1.BackColor = System.Drawing.Color.Black;
            this.labelRow1.Font = new System.Drawing.Font("Courier New", 14.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.labelRow1.ForeColor = System.Drawing.Color.LimeGreen;
            this.labelRow1.Location = new System.Drawing.Point(92, 7);
            this.labelRow1.Name = "labelRow1";
            this.labelRow1.Size = new System.Drawing.Size(329, 24);
            this.labelRow1.TabIndex = 2;
            this.labelRow1.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.labelRow1.Visible = false;
            // 
            // cb_BackLight
            // 
            this.cb_BackLight.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.cb_BackLight.Checked = true;
            this.cb_BackLight.CheckState = System.Windows.Forms.CheckState.Checked;
            this.cb_BackLight.Location = new System.Drawing.Point(6, 101);
            this.cb_BackLight.Name = "cb_BackLight";
            this.cb_BackLight.Size = new System.Drawing.Size(80, 17);
            this.cb_BackLight.TabIndex = 1;
            this.cb_BackLight.Text = "Backlight";
            this.cb_BackLight.CheckedChanged += new System.EventHandler(this.cb_BackLight_CheckedChanged);
            // 
            // labelRow2
            // 
            this.labelRow2.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.labelRow2.BackColor = System.Drawing.Color.Black;
            this.labelRow2.Font = new System.Drawing.Font("Courier New", 14.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.labelRow2.ForeColor = System.Drawing.Color.LimeGreen;
            this.labelRow2.Location = new System.Drawing.Point(92, 33);
            this.labelRow2.Name = "labelRow2";
            this.labelRow2.Size = new System.Drawing.Size(329, 24);
            this.labelRow2.TabIndex = 3;
            this.labelRow2.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.labelRow2.Visible = false;
            // 
            // labelInfo
            // 
            this.labelInfo.Font = new System.Drawing.Font("Arial", 6.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.labelInfo.ForeColor = System.Drawing.Color.Gray;
            this.labelInfo.Location = new System.Drawing.Point(1, 63);
            this.labelInfo.Name = "labelInfo";
            this.labelInfo.Size = new System.Drawing.Size(70, 34);
            this.labelInfo.TabIndex = 8;
            this.labelInfo.Text = "Type text message here:";
            this.labelInfo.TextAlign = System.Drawing.ContentAlignment.TopRight;
            this.labelInfo.Click += new System.EventHandler(this.labelInfo_Click);
            // 
            // TextLCDSkin
            // 
            this.Controls.Add(this.textlcdGroupBox);
            this.Name = "TextLCDSkin";
            this.Size = new System.Drawing.Size(432, 173);
            this.Resize += new System.EventHandler(this.TextLCDSkin_Resize);
            this.textlcdGroupBox.ResumeLayout(false);
            this.panelLCDsmall.ResumeLayout(false);
            this.panelLCDsmall.PerformLayout();
            this.panelLCD.ResumeLayout(false);
            this.panelLCD.PerformLayout();
            this.panel1.ResumeLayout(false);
            this.ResumeLayout(false);

        }
		#endregion

		/// IComponentSkin Members
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public BaseComponent BaseComponent
		{
			get
			{
				return textlcd;
			}
			set
			{
				// Null is ignored, and so is any value while running in the development
				// environment, so no device events get wired there.
				if (value == null || Util.InDevelopmentEnvironment)
					return;

				// The check compares exact types, so a subclass of TextLCD does not match and is
				// ignored.
				if (value.GetType() == typeof(TextLCD)) 
				{
					this.TextLCD = value as TextLCD;
				}
			}
		}

		[Category("SharedPhidgets"), Description("The textlcd phidget component to skin.")]
		public TextLCD TextLCD
		{
			get
			{
	
				return textlcd;
			}
			set
			{
				// Remove events for current Phidget
				if (null != textlcd)
				{
					// The old device is unhooked before it is replaced so it stops driving this
					// control. Removal works only because these are the same delegate instances
					// that were added, which are created once in the constructor.
					textlcd.Attach -= textlcd_AttachHandler;
					textlcd.Detach -= textlcd_DetachHandler;
					textlcd.TextChange -= textlcd_TextChangeHandler;

				}

				textlcd = value;

				// Add events for new Phidget
				if (null != textlcd)
				{
					textlcd.Attach += textlcd_AttachHandler;
					textlcd.Detach += textlcd_DetachHandler;
					textlcd.TextChange += textlcd_TextChangeHandler;
	
					// Handle the current attachment state
					if (textlcd.Attached)
					{
						// A device that is already attached raises no new Attach event, so the
						// attach path is run by hand to fill the controls and enable the panels.
						textlcd_Attach(textlcd, EventArgs.Empty);
					}
				}
				// No display, or one not attached, leaves the panels disabled.
				if (null == textlcd || !textlcd.Attached)
					DetachExecute();
			}
		}

		// Event Handlers:
		private delegate void AttachExecuteDelegate();
		/// <summary>
		/// Copies the device state into the controls of both panels and then enables them. Setting
		/// Checked and Text here fires the CheckedChanged and TextChanged handlers, which write the
		/// same values back to the device.
		/// </summary>
		private void AttachExecute()
		{
			textlcdGroupBox.Text = "TextLCD - Serial# " + textlcd.DeviceDescription.SerialNumber.ToString();

			cb_BackLight.Checked = textlcd.Backlight;
			// Limits typing to what the device can show, for example 2 rows × 20 columns = 40
			// characters.
			textBoxDisplay.MaxLength = textlcd.NumColumns * textlcd.NumRows;
			textBoxDisplay.Text = textlcd.Display;
			checkBoxCursor.Checked = textlcd.Cursor;
			checkBoxCursorBlink.Checked = textlcd.CursorBlink;

			cb_BackLight.Checked = textlcd.Backlight;
			checkBoxCursorSmall.Checked = textlcd.Cursor;
			checkBoxCursorBlinkSmall.Checked = textlcd.CursorBlink;
			cb_BackLightSmall.Checked = textlcd.Backlight;

			panelLCD.Enabled = true;
			panelLCDsmall.Enabled = true;
		}
		private void textlcd_Attach(object sender, System.EventArgs e)
		{
			if (this.InvokeRequired)
			{
				// Invoke blocks the calling thread until the UI thread has finished AttachExecute.
				this.Invoke(new AttachExecuteDelegate(AttachExecute));
			}
			else
			{
				AttachExecute();
			}
		}

		private delegate void DetachExecuteDelegate();
		private void DetachExecute()
		{
			textlcdGroupBox.Text = "TextLCD - Not Attached";
			panelLCD.Enabled = false;
			panelLCDsmall.Enabled = false;
		}
		private void textlcd_Detach(object sender, System.EventArgs e)
		{
			if (this.InvokeRequired)
			{
				this.Invoke(new DetachExecuteDelegate(DetachExecute));
			}
			else
			{
				DetachExecute();
			}
		}

		private delegate void ChangeExecuteDelegate(TextLCDEventArgs e);
		private void ChangeExecute(TextLCDEventArgs e)
		{
			// For example, a display of "Hello" becomes "Hello" plus 80 spaces. Row 1 then shows
			// "Hello" padded to 20 characters and row 2 shows 20 spaces. Text longer than 40
			// characters is cut at 40 in the labels, while the matrix gets the unpadded string.
			string str = e.Display + emptystring;
			labelRow1.Text = str.Substring(0,20);
			labelRow2.Text = str.Substring(20,20);
			labelRowSmall1.Text = str.Substring(0,20);
			labelRowSmall2.Text = str.Substring(20,20);

            matrixControl.ScreenText = e.Display;
		}
		private void textlcd_Change(object sender, TextLCDEventArgs e)
		{
			if (this.InvokeRequired)
			{
				this.Invoke(new ChangeExecuteDelegate(ChangeExecute), new object[] {e});
			}
			else
			{
				ChangeExecute(e);
			}
		}

		private void textBoxDisplay_TextChanged(object sender, System.EventArgs e)
		{
			// Runs on every change, so each keystroke rewrites the whole device display. The user
			// can type here only while the panel is enabled, which happens only in AttachExecute.
			string text = textBoxDisplay.Text;
			// update the LCD to display what's in the textarea.
			textlcd.Display = text;
		}

		private void cb_BackLight_CheckedChanged(object sender, System.EventArgs e)
		{
			// Also fires when AttachExecute sets Checked, which echoes the device's own value back
			// to it.
			textlcd.Backlight = cb_BackLight.Checked;
		}

		private void checkBoxCursor_CheckedChanged(object sender, System.EventArgs e)
		{
			textlcd.Cursor = checkBoxCursor.Checked;
		}

		private void checkBoxCursorBlink_CheckedChanged(object sender, System.EventArgs e)
		{
			textlcd.CursorBlink = checkBoxCursorBlink.Checked;
		}


		private void textlcdGroupBox_CollapseBoxClickedEvent(object sender)
		{
			if (textlcdGroupBox.IsCollapsed) {
				// Collapsing or expanding resizes the whole skin to the height the group box
				// reports.
				this.Height = textlcdGroupBox.CollapsedHeight;
			} else {
				this.Height = textlcdGroupBox.FullHeight;
			}
		}

		private void TextLCDSkin_Resize(object sender, System.EventArgs e)
		{

		}

		private void SetSmallPanelVisible(bool state)
		{
			if (state)
			{
				// Docks the small panel to fill its parent before it is first shown. Hiding it
				// leaves the Dock setting in place.
				if (!panelLCDsmall.Visible)
				{
					panelLCDsmall.Dock = DockStyle.Fill;
					panelLCDsmall.Visible = true;
				}
			}
			else
			{
				if (panelLCDsmall.Visible)
				{
					panelLCDsmall.Visible = false;
				}
			}
		}

		private void textBoxDisplaySmall_TextChanged(object sender, System.EventArgs e)
		{
			// The small panel's handlers write the same device properties as the full panel's.
			// Whichever control changed last decides the device state, and the other panel's
			// controls are not updated to match.
			string text = textBoxDisplaySmall.Text;
			// update the LCD to display what's in the textarea.
			textlcd.Display = text;
		}

		private void cb_BackLightSmall_CheckedChanged(object sender, System.EventArgs e)
		{
			textlcd.Backlight = cb_BackLightSmall.Checked;		
		}

		private void checkBoxCursorSmall_CheckedChanged(object sender, System.EventArgs e)
		{
			textlcd.Cursor = checkBoxCursorSmall.Checked;		
		}

		private void checkBoxCursorBlinkSmall_CheckedChanged(object sender, System.EventArgs e)
		{
			textlcd.CursorBlink = checkBoxCursorBlinkSmall.Checked;		
		}

		private void labelInfo_Click(object sender, System.EventArgs e)
		{
		
		}

	}
}
