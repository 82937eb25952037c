/*
 * Shows a GSM gateway component: the phone model and signal strength, a form to send a text, and a
 * list of messages sent and received. Setting GSMGateway unhooks any previous gateway and
 * subscribes to Attach, Detach, ReceivedSms and SentSms. Attaching enables the controls and starts
 * a one-second timer that rereads the status; this also happens for a gateway that is already
 * attached when assigned. Detaching stops the timer and disables the controls again. Attach and
 * detach run on the control's thread through Invoke, and sent messages reach the list through the
 * gateway's SentSms event rather than from the Send button itself.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using MeldaRel.SharedPhidgets.Utilities;

namespace MeldaRel.SharedPhidgets
{
	/// <summary>
	/// Skin control for the GSM gateway: phone model and signal strength, a number and a text to
	/// send, and the messages sent and received.
	/// </summary>
	public class GSMGatewaySkin : System.Windows.Forms.UserControl, IComponentSkin
	{
		#region Delegates

		private delegate void AttachExecuteDelegate();
		private delegate void DetachExecuteDelegate();

		#endregion

		#region Fields

		private MeldaRel.SharedPhidgets.Utilities.ExpandableGroupBox groupBoxGSM;
		private System.Windows.Forms.Panel panelControls;
		private System.Windows.Forms.Label labelPhoneModel;
		private System.Windows.Forms.Label labelSignalStrength;
		private System.Windows.Forms.Label labelNumber;
		private System.Windows.Forms.TextBox textBoxNumber;
		private System.Windows.Forms.Label labelMessage;
		private System.Windows.Forms.TextBox textBoxMessage;
		private System.Windows.Forms.Button buttonSend;
		private System.Windows.Forms.ListBox listBoxMessages;
		/// <summary>
		/// Ticks every 1000 ms, but only between attach and detach, since AttachExecute enables it
		/// and DetachExecute disables it.
		/// </summary>
		private System.Windows.Forms.Timer timer;

		/// <summary>
		/// The gateway being shown; it is null until GSMGateway is set.
		/// </summary>
		private GSMGateway gsmGateway;
		private EventHandler gsmGateway_AttachHandler;
		private EventHandler gsmGateway_DetachHandler;
		private SmsEventHandler gsmGateway_ReceivedSmsHandler;
		private SmsEventHandler gsmGateway_SentSmsHandler;

		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;

		#endregion

		public GSMGatewaySkin()
		{
			// This call is required by the Windows.Forms designer.
			InitializeComponent();

			gsmGateway_AttachHandler = new EventHandler(gsmGateway_Attach);
			gsmGateway_DetachHandler = new EventHandler(gsmGateway_Detach);
			gsmGateway_ReceivedSmsHandler = new SmsEventHandler(gsmGateway_ReceivedSms);
			gsmGateway_SentSmsHandler = new SmsEventHandler(gsmGateway_SentSms);
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
			{
				components.Dispose();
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
			this.timer = new System.Windows.Forms.Timer(this.components);
			this.groupBoxGSM = new MeldaRel.SharedPhidgets.Utilities.ExpandableGroupBox(this.components);
			this.panelControls = new System.Windows.Forms.Panel();
			this.labelPhoneModel = new System.Windows.Forms.Label();
			this.labelSignalStrength = new System.Windows.Forms.Label();
			this.labelNumber = new System.Windows.Forms.Label();
			this.textBoxNumber = new System.Windows.Forms.TextBox();
			this.labelMessage = new System.Windows.Forms.Label();
			this.textBoxMessage = new System.Windows.Forms.TextBox();
			this.buttonSend = new System.Windows.Forms.Button();
			this.listBoxMessages = new System.Windows.Forms.ListBox();
			this.groupBoxGSM.SuspendLayout();
			this.panelControls.SuspendLayout();
			this.SuspendLayout();
			// 
			// timer
			// 
			this.timer.Interval = 1000;
			this.timer.Tick += new System.EventHandler(this.timer_Tick);
			// 
			// groupBoxGSM
			// 
			this.groupBoxGSM.ControlParentHeight = false;
			this.groupBoxGSM.Controls.Add(this.panelControls);
			this.groupBoxGSM.Dock = System.Windows.Forms.DockStyle.Fill;
			this.groupBoxGSM.Location = new System.Drawing.Point(0, 0);
			this.groupBoxGSM.Name = "groupBoxGSM";
			this.groupBoxGSM.ResizeMode = false;
			this.groupBoxGSM.ResizeModeParent = false;
			this.groupBoxGSM.SetContextMenu = null;
			this.groupBoxGSM.Size = new System.Drawing.Size(360, 240);
			this.groupBoxGSM.TabIndex = 0;
			this.groupBoxGSM.TabStop = false;
			this.groupBoxGSM.Text = "GSM Gateway - Not Attached";
			this.groupBoxGSM.UseCollapseMode = true;
			this.groupBoxGSM.UseMenuMode = false;
			this.groupBoxGSM.CollapseBoxClickedEvent += new MeldaRel.SharedPhidgets.Utilities.ExpandableGroupBox.CollapseBoxClickedEventHandler(this.groupBoxGSM_CollapseBoxClickedEvent);
			// 
			// panelControls
			// 
			this.panelControls.Controls.Add(this.labelPhoneModel);
			this.panelControls.Controls.Add(this.labelSignalStrength);
			this.panelControls.Controls.Add(this.labelNumber);
			this.panelControls.Controls.Add(this.textBoxNumber);
			this.panelControls.Controls.Add(this.labelMessage);
			this.panelControls.Controls.Add(this.textBoxMessage);
			this.panelControls.Controls.Add(this.buttonSend);
			this.panelControls.Controls.Add(this.listBoxMessages);
			this.panelControls.Dock = System.Windows.Forms.DockStyle.Fill;
			this.panelControls.Enabled = false;
			this.panelControls.Location = new System.Drawing.Point(3, 16);
			this.panelControls.Name = "panelControls";
			this.panelControls.Size = new System.Drawing.Size(354, 221);
			this.panelControls.TabIndex = 0;
			// 
			// labelPhoneModel
			// 
			this.labelPhoneModel.Location = new System.Drawing.Point(6, 4);
			this.labelPhoneModel.Name = "labelPhoneModel";
			this.labelPhoneModel.Size = new System.Drawing.Size(200, 16);
			this.labelPhoneModel.TabIndex = 0;
			this.labelPhoneModel.Text = "Phone:";
			// 
			// labelSignalStrength
			// 
			this.labelSignalStrength.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.labelSignalStrength.Location = new System.Drawing.Point(212, 4);
			this.labelSignalStrength.Name = "labelSignalStrength";
			this.labelSignalStrength.Size = new System.Drawing.Size(136, 16);
			this.labelSignalStrength.TabIndex = 1;
			this.labelSignalStrength.Text = "Signal:";
			// 
			// labelNumber
			// 
			this.labelNumber.Location = new System.Drawing.Point(6, 27);
			this.labelNumber.Name = "labelNumber";
			this.labelNumber.Size = new System.Drawing.Size(56, 16);
			this.labelNumber.TabIndex = 2;
			this.labelNumber.Text = "Number:";
			// 
			// textBoxNumber
			// 
			this.textBoxNumber.Location = new System.Drawing.Point(68, 24);
			this.textBoxNumber.Name = "textBoxNumber";
			this.textBoxNumber.Size = new System.Drawing.Size(138, 20);
			this.textBoxNumber.TabIndex = 3;
			// 
			// labelMessage
			// 
			this.labelMessage.Location = new System.Drawing.Point(6, 53);
			this.labelMessage.Name = "labelMessage";
			this.labelMessage.Size = new System.Drawing.Size(56, 16);
			this.labelMessage.TabIndex = 4;
			this.labelMessage.Text = "Message:";
			// 
			// textBoxMessage
			// 
			this.textBoxMessage.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
			this.textBoxMessage.Location = new System.Drawing.Point(68, 50);
			this.textBoxMessage.MaxLength = 160;
			this.textBoxMessage.Name = "textBoxMessage";
			this.textBoxMessage.Size = new System.Drawing.Size(220, 20);
			this.textBoxMessage.TabIndex = 5;
			// 
			// buttonSend
			// 
			this.buttonSend.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.buttonSend.Location = new System.Drawing.Point(294, 49);
			this.buttonSend.Name = "buttonSend";
			this.buttonSend.Size = new System.Drawing.Size(54, 22);
			this.buttonSend.TabIndex = 6;
			this.buttonSend.Text = "Send";
			this.buttonSend.Click += new System.EventHandler(this.buttonSend_Click);
			// 
			// listBoxMessages
			// 
			this.listBoxMessages.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
				| System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
			this.listBoxMessages.IntegralHeight = false;
			this.listBoxMessages.Location = new System.Drawing.Point(6, 78);
			this.listBoxMessages.Name = "listBoxMessages";
			this.listBoxMessages.Size = new System.Drawing.Size(342, 137);
			this.listBoxMessages.TabIndex = 7;
			// 
			// GSMGatewaySkin
			// 
			this.Controls.Add(this.groupBoxGSM);
			this.Name = "GSMGatewaySkin";
			this.Size = new System.Drawing.Size(360, 240);
			this.groupBoxGSM.ResumeLayout(false);
			this.panelControls.ResumeLayout(false);
			this.panelControls.PerformLayout();
			this.ResumeLayout(false);
		}
		#endregion

		#region Skin components and defined public methods

		/// <summary>
		/// Called by the app to assign an existing BaseComponent to this skin.
		/// </summary>
		[Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public BaseComponent BaseComponent
		{
			get { return gsmGateway; }
			set
			{
				// Null, or running inside the designer, leaves the current gateway in place. Only
				// an object whose type is exactly GSMGateway is accepted.
				if (value == null || Util.InDevelopmentEnvironment)
					return;
				if (value.GetType() == typeof(GSMGateway))
				{
					this.GSMGateway = value as GSMGateway;
				}
			}
		}

		[Category("SharedPhidgets"),
		Description("The GSM gateway component to skin.")]
		public GSMGateway GSMGateway
		{
			get { return gsmGateway; }
			set
			{
				// Unhook the previous gateway first, so its events no longer reach this skin.
				if (gsmGateway != null)
				{
					gsmGateway.Attach -= gsmGateway_AttachHandler;
					gsmGateway.Detach -= gsmGateway_DetachHandler;
					gsmGateway.ReceivedSms -= gsmGateway_ReceivedSmsHandler;
					gsmGateway.SentSms -= gsmGateway_SentSmsHandler;
				}

				gsmGateway = value;
				if (gsmGateway != null)
				{
					gsmGateway.Attach += gsmGateway_AttachHandler;
					gsmGateway.Detach += gsmGateway_DetachHandler;
					gsmGateway.ReceivedSms += gsmGateway_ReceivedSmsHandler;
					gsmGateway.SentSms += gsmGateway_SentSmsHandler;
					// A gateway attached before it was set raises no Attach for this skin.
					if (gsmGateway.Attached)
					{
						gsmGateway_Attach(gsmGateway, EventArgs.Empty);
					}
				}
			}
		}

		#endregion

		#region GSMGateway event handlers

		private void AttachExecute()
		{
			groupBoxGSM.Text = "GSM Gateway - Serial# " + gsmGateway.DeviceDescription.SerialNumber;
			ShowStatus();
			// The panel starts disabled in InitializeComponent, so the number, message and Send
			// controls stay unusable until the first attach.
			panelControls.Enabled = true;
			timer.Enabled = true;
		}

		private void gsmGateway_Attach(object sender, EventArgs e)
		{
			if (InvokeRequired)
			{
				Invoke(new AttachExecuteDelegate(AttachExecute));
			}
			else
			{
				AttachExecute();
			}
		}

		private void DetachExecute()
		{
			// Stopping the timer freezes the phone and signal labels at their last text.
			timer.Enabled = false;
			groupBoxGSM.Text = "GSM Gateway - Not Attached";
			panelControls.Enabled = false;
		}

		private void gsmGateway_Detach(object sender, EventArgs e)
		{
			if (InvokeRequired)
			{
				Invoke(new DetachExecuteDelegate(DetachExecute));
			}
			else
			{
				DetachExecute();
			}
		}

		/// <summary>
		/// Raised on this control's thread; the newest message goes first.
		/// </summary>
		private void gsmGateway_ReceivedSms(object sender, SmsEventArgs e)
		{
			// The time is taken when the event is handled, in the current culture's short time
			// format, giving entries such as "14:05 from N: text".
			listBoxMessages.Items.Insert(0, DateTime.Now.ToShortTimeString() + " from " + e.Number + ": " + e.Message);
		}

		private void gsmGateway_SentSms(object sender, SmsEventArgs e)
		{
			listBoxMessages.Items.Insert(0, DateTime.Now.ToShortTimeString() + " to " + e.Number + ": " + e.Message);
		}

		private void ShowStatus()
		{
			labelPhoneModel.Text = "Phone: " + gsmGateway.PhoneModel;
			labelSignalStrength.Text = "Signal: " + gsmGateway.SignalStrength;
		}

		#endregion

		#region GUI event handlers

		private void buttonSend_Click(object sender, EventArgs e)
		{
			if (textBoxNumber.Text.Length > 0)
			{
				// An empty number sends nothing, while an empty message is passed on as is; the
				// message box holds at most 160 characters. Only the message is cleared, so the
				// number stays for the next text.
				gsmGateway.SendMessage(textBoxNumber.Text, textBoxMessage.Text);
				textBoxMessage.Text = "";
			}
		}

		/// <summary>
		/// The signal strength changes without an event, so it is read again here.
		/// </summary>
		private void timer_Tick(object sender, EventArgs e)
		{
			// Setting GSMGateway to null does not stop the timer, so the null check keeps later
			// ticks from reading a missing gateway.
			if (gsmGateway != null && gsmGateway.Attached)
				ShowStatus();
		}

		private void groupBoxGSM_CollapseBoxClickedEvent(object sender)
		{
			if (groupBoxGSM.IsCollapsed)
			{
				// Only this control's height changes; the group box supplies both the collapsed
				// and the full height.
				this.Height = groupBoxGSM.CollapsedHeight;
			}
			else
			{
				this.Height = groupBoxGSM.FullHeight;
			}
		}

		#endregion
	}
}
