using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using MeldaRel.SharedPhidgets.Utilities;

namespace MeldaRel.SharedPhidgets
{
	/// <summary>
	/// Skin control for the servo phidget: one track bar per motor, whose thumb requests a
	/// position and whose marker shows the position the device reports.
	/// </summary>
	public class ServoSkin : System.Windows.Forms.UserControl, IComponentSkin
	{
		#region Delegates

		private delegate void AttachExecuteDelegate();
		private delegate void DetachExecuteDelegate();

		#endregion

		#region Fields

		private MeldaRel.SharedPhidgets.Utilities.ExpandableGroupBox groupBoxServo;
		private System.Windows.Forms.Panel panelMotors;
		private MeldaRel.SharedPhidgets.Utilities.AdvancedTrackBar[] positionTrackBars;
		private System.Windows.Forms.Label[] positionLabels;

		private Servo servo;
		private EventHandler servo_AttachHandler;
		private EventHandler servo_DetachHandler;
		private ServoEventHandler servo_PositionChangeHandler;
		private EventHandler positionTrackBar_ValueChangedHandler;

		// true while attached: only then are the track bars' values sent to the device
		private bool initialized = false;

		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;

		#endregion

		public ServoSkin()
		{
			// This call is required by the Windows.Forms designer.
			InitializeComponent();

			servo_AttachHandler = new EventHandler(servo_Attach);
			servo_DetachHandler = new EventHandler(servo_Detach);
			servo_PositionChangeHandler = new ServoEventHandler(servo_PositionChange);
			positionTrackBar_ValueChangedHandler = new EventHandler(positionTrackBar_ValueChanged);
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
			this.groupBoxServo = new MeldaRel.SharedPhidgets.Utilities.ExpandableGroupBox(this.components);
			this.panelMotors = new System.Windows.Forms.Panel();
			this.groupBoxServo.SuspendLayout();
			this.SuspendLayout();
			// 
			// groupBoxServo
			// 
			this.groupBoxServo.ControlParentHeight = false;
			this.groupBoxServo.Controls.Add(this.panelMotors);
			this.groupBoxServo.Dock = System.Windows.Forms.DockStyle.Fill;
			this.groupBoxServo.Location = new System.Drawing.Point(0, 0);
			this.groupBoxServo.Name = "groupBoxServo";
			this.groupBoxServo.ResizeMode = false;
			this.groupBoxServo.ResizeModeParent = false;
			this.groupBoxServo.SetContextMenu = null;
			this.groupBoxServo.Size = new System.Drawing.Size(300, 200);
			this.groupBoxServo.TabIndex = 0;
			this.groupBoxServo.TabStop = false;
			this.groupBoxServo.Text = "Servo - Not Attached";
			this.groupBoxServo.UseCollapseMode = true;
			this.groupBoxServo.UseMenuMode = false;
			this.groupBoxServo.CollapseBoxClickedEvent += new MeldaRel.SharedPhidgets.Utilities.ExpandableGroupBox.CollapseBoxClickedEventHandler(this.groupBoxServo_CollapseBoxClickedEvent);
			// 
			// panelMotors
			// 
			this.panelMotors.AutoScroll = true;
			this.panelMotors.Dock = System.Windows.Forms.DockStyle.Fill;
			this.panelMotors.Enabled = false;
			this.panelMotors.Location = new System.Drawing.Point(3, 16);
			this.panelMotors.Name = "panelMotors";
			this.panelMotors.Padding = new System.Windows.Forms.Padding(4);
			this.panelMotors.Size = new System.Drawing.Size(294, 181);
			this.panelMotors.TabIndex = 0;
			// 
			// ServoSkin
			// 
			this.Controls.Add(this.groupBoxServo);
			this.Name = "ServoSkin";
			this.Size = new System.Drawing.Size(300, 200);
			this.groupBoxServo.ResumeLayout(false);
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
			get { return servo; }
			set
			{
				if (value == null || Util.InDevelopmentEnvironment)
					return;
				if (value.GetType() == typeof(Servo))
				{
					this.Servo = value as Servo;
				}
			}
		}

		[Category("SharedPhidgets"),
		Description("The servo phidget component to skin.")]
		public Servo Servo
		{
			get { return servo; }
			set
			{
				// Unhook the previous servo first, so its events no longer reach this skin.
				if (servo != null)
				{
					servo.Attach -= servo_AttachHandler;
					servo.Detach -= servo_DetachHandler;
					servo.PositionChange -= servo_PositionChangeHandler;
				}

				servo = value;
				if (servo != null)
				{
					servo.Attach += servo_AttachHandler;
					servo.Detach += servo_DetachHandler;
					servo.PositionChange += servo_PositionChangeHandler;
					// A servo attached before it was set raises no Attach for this skin.
					if (servo.Attached)
					{
						servo_Attach(servo, EventArgs.Empty);
					}
				}
			}
		}

		#endregion

		#region Servo event handlers

		/// <summary>
		/// Builds one label and one track bar per motor, filled with the device's positions.
		/// </summary>
		private void AttachExecute()
		{
			initialized = false;
			panelMotors.SuspendLayout();
			panelMotors.Controls.Clear();

			int count = servo.Motors.Count;
			positionTrackBars = new AdvancedTrackBar[count];
			positionLabels = new Label[count];
			// added in reverse order, so the docked rows run top to bottom
			for (int i = count - 1; i >= 0; i--)
			{
				double position = servo.Motors[i].Position;

				AdvancedTrackBar track = new AdvancedTrackBar();
				track.Dock = DockStyle.Top;
				track.Name = "positionTrackBar" + i;
				track.Minimum = (int)Servo.POSITION_MINIMUM;
				track.Maximum = (int)Servo.POSITION_MAXIMUM;
				track.AutoFeedback = false;
				track.FeedbackColor = Color.Gold;
				track.ShowTooltip = true;
				track.ShowDoubleValues = true;
				track.Value = (int)position;
				track.FeedbackValue = (int)position;
				track.Tag = i;
				track.ValueChanged += positionTrackBar_ValueChangedHandler;
				positionTrackBars[i] = track;

				Label label = new Label();
				label.Dock = DockStyle.Top;
				label.Height = 16;
				label.Name = "positionLabel" + i;
				positionLabels[i] = label;
				ShowPosition(i, position);

				panelMotors.Controls.Add(track);
				panelMotors.Controls.Add(label);
			}
			panelMotors.ResumeLayout(true);

			panelMotors.Enabled = true;
			groupBoxServo.Text = "Servo - Serial# " + servo.DeviceDescription.SerialNumber;
			initialized = true;
		}

		private void servo_Attach(object sender, EventArgs e)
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
			initialized = false;
			groupBoxServo.Text = "Servo - Not Attached";
			panelMotors.Enabled = false;
		}

		private void servo_Detach(object sender, EventArgs e)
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
		/// Raised on this control's thread: moves the motor's marker to the reported position.
		/// </summary>
		private void servo_PositionChange(object sender, ServoEventArgs e)
		{
			if (positionTrackBars != null && e.Index < positionTrackBars.Length)
			{
				positionTrackBars[e.Index].FeedbackValue = (int)e.Position;
				ShowPosition(e.Index, e.Position);
			}
		}

		private void ShowPosition(int index, double position)
		{
			positionLabels[index].Text = "Motor " + index + ": " + position.ToString("0.0");
		}

		#endregion

		#region GUI event handlers

		private void positionTrackBar_ValueChanged(object sender, EventArgs e)
		{
			if (initialized)
			{
				AdvancedTrackBar track = (AdvancedTrackBar)sender;
				servo.Motors[(int)track.Tag].Position = track.Value;
			}
		}

		private void groupBoxServo_CollapseBoxClickedEvent(object sender)
		{
			if (groupBoxServo.IsCollapsed)
			{
				this.Height = groupBoxServo.CollapsedHeight;
			}
			else
			{
				this.Height = groupBoxServo.FullHeight;
			}
		}

		#endregion
	}
}
