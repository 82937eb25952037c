using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using MeldaRel.SharedPhidgets.Utilities;

namespace MeldaRel.SharedPhidgets
{
	/// <summary>
	/// Skin control for the encoder phidget: one line per encoder with the position the device
	/// reports.
	/// </summary>
	public class EncoderSkin : System.Windows.Forms.UserControl, IComponentSkin
	{
		#region Delegates

		private delegate void AttachExecuteDelegate();
		private delegate void DetachExecuteDelegate();

		#endregion

		#region Fields

		private MeldaRel.SharedPhidgets.Utilities.ExpandableGroupBox groupBoxEncoder;
		private System.Windows.Forms.Panel panelEncoders;
		private System.Windows.Forms.Label[] positionLabels;

		private Encoder encoder;
		private EventHandler encoder_AttachHandler;
		private EventHandler encoder_DetachHandler;
		private IndexSensorChangeEventHandler encoder_PositionChangeHandler;

		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;

		#endregion

		public EncoderSkin()
		{
			// This call is required by the Windows.Forms designer.
			InitializeComponent();

			encoder_AttachHandler = new EventHandler(encoder_Attach);
			encoder_DetachHandler = new EventHandler(encoder_Detach);
			encoder_PositionChangeHandler = new IndexSensorChangeEventHandler(encoder_PositionChange);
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
			this.groupBoxEncoder = new MeldaRel.SharedPhidgets.Utilities.ExpandableGroupBox(this.components);
			this.panelEncoders = new System.Windows.Forms.Panel();
			this.groupBoxEncoder.SuspendLayout();
			this.SuspendLayout();
			// 
			// groupBoxEncoder
			// 
			this.groupBoxEncoder.ControlParentHeight = false;
			this.groupBoxEncoder.Controls.Add(this.panelEncoders);
			this.groupBoxEncoder.Dock = System.Windows.Forms.DockStyle.Fill;
			this.groupBoxEncoder.Location = new System.Drawing.Point(0, 0);
			this.groupBoxEncoder.Name = "groupBoxEncoder";
			this.groupBoxEncoder.ResizeMode = false;
			this.groupBoxEncoder.ResizeModeParent = false;
			this.groupBoxEncoder.SetContextMenu = null;
			this.groupBoxEncoder.Size = new System.Drawing.Size(300, 200);
			this.groupBoxEncoder.TabIndex = 0;
			this.groupBoxEncoder.TabStop = false;
			this.groupBoxEncoder.Text = "Encoder - Not Attached";
			this.groupBoxEncoder.UseCollapseMode = true;
			this.groupBoxEncoder.UseMenuMode = false;
			this.groupBoxEncoder.CollapseBoxClickedEvent += new MeldaRel.SharedPhidgets.Utilities.ExpandableGroupBox.CollapseBoxClickedEventHandler(this.groupBoxEncoder_CollapseBoxClickedEvent);
			// 
			// panelEncoders
			// 
			this.panelEncoders.AutoScroll = true;
			this.panelEncoders.Dock = System.Windows.Forms.DockStyle.Fill;
			this.panelEncoders.Enabled = false;
			this.panelEncoders.Location = new System.Drawing.Point(3, 16);
			this.panelEncoders.Name = "panelEncoders";
			this.panelEncoders.Padding = new System.Windows.Forms.Padding(4);
			this.panelEncoders.Size = new System.Drawing.Size(294, 181);
			this.panelEncoders.TabIndex = 0;
			// 
			// EncoderSkin
			// 
			this.Controls.Add(this.groupBoxEncoder);
			this.Name = "EncoderSkin";
			this.Size = new System.Drawing.Size(300, 200);
			this.groupBoxEncoder.ResumeLayout(false);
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
			get { return encoder; }
			set
			{
				if (value == null || Util.InDevelopmentEnvironment)
					return;
				if (value.GetType() == typeof(Encoder))
				{
					this.Encoder = value as Encoder;
				}
			}
		}

		[Category("SharedPhidgets"),
		Description("The encoder phidget component to skin.")]
		public Encoder Encoder
		{
			get { return encoder; }
			set
			{
				// Unhook the previous encoder first, so its events no longer reach this skin.
				if (encoder != null)
				{
					encoder.Attach -= encoder_AttachHandler;
					encoder.Detach -= encoder_DetachHandler;
					encoder.PositionChange -= encoder_PositionChangeHandler;
				}

				encoder = value;
				if (encoder != null)
				{
					encoder.Attach += encoder_AttachHandler;
					encoder.Detach += encoder_DetachHandler;
					encoder.PositionChange += encoder_PositionChangeHandler;
					// An encoder attached before it was set raises no Attach for this skin.
					if (encoder.Attached)
					{
						encoder_Attach(encoder, EventArgs.Empty);
					}
				}
			}
		}

		#endregion

		#region Encoder event handlers

		/// <summary>
		/// Builds one label per encoder, showing the device's positions.
		/// </summary>
		private void AttachExecute()
		{
			panelEncoders.SuspendLayout();
			panelEncoders.Controls.Clear();

			int count = encoder.EncoderCount;
			positionLabels = new Label[count];
			// added in reverse order, so the docked rows run top to bottom
			for (int i = count - 1; i >= 0; i--)
			{
				Label label = new Label();
				label.Dock = DockStyle.Top;
				label.Height = 20;
				label.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Bold);
				label.Name = "positionLabel" + i;
				positionLabels[i] = label;
				ShowPosition(i, encoder.GetPosition(i));
				panelEncoders.Controls.Add(label);
			}
			panelEncoders.ResumeLayout(true);

			panelEncoders.Enabled = true;
			groupBoxEncoder.Text = "Encoder - Serial# " + encoder.DeviceDescription.SerialNumber;
		}

		private void encoder_Attach(object sender, EventArgs e)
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
			groupBoxEncoder.Text = "Encoder - Not Attached";
			panelEncoders.Enabled = false;
		}

		private void encoder_Detach(object sender, EventArgs e)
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
		/// Raised on this control's thread: shows the encoder's new position.
		/// </summary>
		private void encoder_PositionChange(object sender, IndexSensorChangeEventArgs e)
		{
			if (positionLabels != null && e.Index < positionLabels.Length)
			{
				ShowPosition(e.Index, e.Value);
			}
		}

		private void ShowPosition(int index, int position)
		{
			positionLabels[index].Text = "Encoder " + index + ": " + position;
		}

		#endregion

		#region GUI event handlers

		private void groupBoxEncoder_CollapseBoxClickedEvent(object sender)
		{
			if (groupBoxEncoder.IsCollapsed)
			{
				this.Height = groupBoxEncoder.CollapsedHeight;
			}
			else
			{
				this.Height = groupBoxEncoder.FullHeight;
			}
		}

		#endregion
	}
}
