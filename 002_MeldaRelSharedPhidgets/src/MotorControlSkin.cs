/*
 * Shows one motor controller in a collapsible group box with a row per motor and a label per
 * input. When the device attaches, the rows and labels are rebuilt from what it reports. Moving a
 * thumb sends its value to the matching motor, but only while initialized is true. A 200 ms timer
 * copies the reported velocity and acceleration onto the markers, and input change events recolor
 * the labels. Attach and detach may arrive on another thread, so they are passed to the control's
 * thread through Invoke. Setting MotorControl moves the event subscriptions to the new board and
 * replays an attach that has already happened.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using MeldaRel.SharedPhidgets.Utilities;

namespace MeldaRel.SharedPhidgets
{
	/// <summary>
	/// Skin control for the motor control phidget: a velocity and an acceleration track bar per
	/// motor (the thumb requests, the marker shows what the device reports) and the inputs'
	/// states.
	/// </summary>
	public class MotorControlSkin : System.Windows.Forms.UserControl, IComponentSkin
	{
		#region Delegates

		private delegate void AttachExecuteDelegate();
		private delegate void DetachExecuteDelegate();

		#endregion

		#region Fields

		private MeldaRel.SharedPhidgets.Utilities.ExpandableGroupBox groupBoxMotorControl;
		private System.Windows.Forms.GroupBox groupBoxMotors;
		private System.Windows.Forms.Panel panelMotors;
		private System.Windows.Forms.GroupBox groupBoxInputs;
		private System.Windows.Forms.Panel panelInputs;
		private System.Windows.Forms.Timer timer;
		private MeldaRel.SharedPhidgets.Utilities.AdvancedTrackBar[] velocityTrackBars;
		private MeldaRel.SharedPhidgets.Utilities.AdvancedTrackBar[] accelerationTrackBars;
		private System.Windows.Forms.Label[] inputLabels;

		private MotorControl motorControl;
		/// <summary>
		/// The handlers are kept as fields so that the setter removes the same delegate instances
		/// it added.
		/// </summary>
		private EventHandler motorControl_AttachHandler;
		private EventHandler motorControl_DetachHandler;
		private BitStateChangeEventHandler motorControl_InputChangeHandler;
		private EventHandler trackBar_ValueChangedHandler;

		// true while attached: only then are the track bars' values sent to the device
		private bool initialized = false;

		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;

		#endregion

		public MotorControlSkin()
		{
			// This call is required by the Windows.Forms designer.
			InitializeComponent();

			motorControl_AttachHandler = new EventHandler(motorControl_Attach);
			motorControl_DetachHandler = new EventHandler(motorControl_Detach);
			motorControl_InputChangeHandler = new BitStateChangeEventHandler(motorControl_InputChange);
			trackBar_ValueChangedHandler = new EventHandler(trackBar_ValueChanged);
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
			this.groupBoxMotorControl = new MeldaRel.SharedPhidgets.Utilities.ExpandableGroupBox(this.components);
			this.groupBoxMotors = new System.Windows.Forms.GroupBox();
			this.panelMotors = new System.Windows.Forms.Panel();
			this.groupBoxInputs = new System.Windows.Forms.GroupBox();
			this.panelInputs = new System.Windows.Forms.Panel();
			this.groupBoxMotorControl.SuspendLayout();
			this.groupBoxMotors.SuspendLayout();
			this.groupBoxInputs.SuspendLayout();
			this.SuspendLayout();
			// 
			// timer
			// 
			this.timer.Interval = 200;
			this.timer.Tick += new System.EventHandler(this.timer_Tick);
			// 
			// groupBoxMotorControl
			// 
			this.groupBoxMotorControl.ControlParentHeight = false;
			this.groupBoxMotorControl.Controls.Add(this.groupBoxMotors);
			this.groupBoxMotorControl.Controls.Add(this.groupBoxInputs);
			this.groupBoxMotorControl.Dock = System.Windows.Forms.DockStyle.Fill;
			this.groupBoxMotorControl.Location = new System.Drawing.Point(0, 0);
			this.groupBoxMotorControl.Name = "groupBoxMotorControl";
			this.groupBoxMotorControl.ResizeMode = false;
			this.groupBoxMotorControl.ResizeModeParent = false;
			this.groupBoxMotorControl.SetContextMenu = null;
			this.groupBoxMotorControl.Size = new System.Drawing.Size(400, 240);
			this.groupBoxMotorControl.TabIndex = 0;
			this.groupBoxMotorControl.TabStop = false;
			this.groupBoxMotorControl.Text = "Motor Control - Not Attached";
			this.groupBoxMotorControl.UseCollapseMode = true;
			this.groupBoxMotorControl.UseMenuMode = false;
			this.groupBoxMotorControl.CollapseBoxClickedEvent += new MeldaRel.SharedPhidgets.Utilities.ExpandableGroupBox.CollapseBoxClickedEventHandler(this.groupBoxMotorControl_CollapseBoxClickedEvent);
			// 
			// groupBoxMotors
			// 
			this.groupBoxMotors.Controls.Add(this.panelMotors);
			this.groupBoxMotors.Dock = System.Windows.Forms.DockStyle.Fill;
			this.groupBoxMotors.Enabled = false;
			this.groupBoxMotors.Location = new System.Drawing.Point(3, 16);
			this.groupBoxMotors.Name = "groupBoxMotors";
			this.groupBoxMotors.Size = new System.Drawing.Size(334, 221);
			this.groupBoxMotors.TabIndex = 0;
			this.groupBoxMotors.TabStop = false;
			this.groupBoxMotors.Text = "Motors: Velocity / Acceleration";
			// 
			// panelMotors
			// 
			this.panelMotors.AutoScroll = true;
			this.panelMotors.Dock = System.Windows.Forms.DockStyle.Fill;
			this.panelMotors.Location = new System.Drawing.Point(3, 16);
			this.panelMotors.Name = "panelMotors";
			this.panelMotors.Padding = new System.Windows.Forms.Padding(4);
			this.panelMotors.Size = new System.Drawing.Size(328, 202);
			this.panelMotors.TabIndex = 0;
			// 
			// groupBoxInputs
			// 
			this.groupBoxInputs.Controls.Add(this.panelInputs);
			this.groupBoxInputs.Dock = System.Windows.Forms.DockStyle.Right;
			this.groupBoxInputs.Enabled = false;
			this.groupBoxInputs.Location = new System.Drawing.Point(337, 16);
			this.groupBoxInputs.Name = "groupBoxInputs";
			this.groupBoxInputs.Size = new System.Drawing.Size(60, 221);
			this.groupBoxInputs.TabIndex = 1;
			this.groupBoxInputs.TabStop = false;
			this.groupBoxInputs.Text = "Inputs";
			// 
			// panelInputs
			// 
			this.panelInputs.AutoScroll = true;
			this.panelInputs.Dock = System.Windows.Forms.DockStyle.Fill;
			this.panelInputs.Location = new System.Drawing.Point(3, 16);
			this.panelInputs.Name = "panelInputs";
			this.panelInputs.Padding = new System.Windows.Forms.Padding(4);
			this.panelInputs.Size = new System.Drawing.Size(54, 202);
			this.panelInputs.TabIndex = 0;
			// 
			// MotorControlSkin
			// 
			this.Controls.Add(this.groupBoxMotorControl);
			this.Name = "MotorControlSkin";
			this.Size = new System.Drawing.Size(400, 240);
			this.groupBoxMotorControl.ResumeLayout(false);
			this.groupBoxMotors.ResumeLayout(false);
			this.groupBoxInputs.ResumeLayout(false);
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
			get { return motorControl; }
			set
			{
				// In the designer, or for a null value, the skin is left unwired.
				if (value == null || Util.InDevelopmentEnvironment)
					return;
				// The type must match exactly, so an object derived from MotorControl is ignored.
				if (value.GetType() == typeof(MotorControl))
				{
					this.MotorControl = value as MotorControl;
				}
			}
		}

		[Category("SharedPhidgets"),
		Description("The motor control phidget component to skin.")]
		public MotorControl MotorControl
		{
			get { return motorControl; }
			set
			{
				// Unhook the previous board first, so its events no longer reach this skin.
				if (motorControl != null)
				{
					motorControl.Attach -= motorControl_AttachHandler;
					motorControl.Detach -= motorControl_DetachHandler;
					motorControl.InputChange -= motorControl_InputChangeHandler;
				}

				motorControl = value;
				if (motorControl != null)
				{
					motorControl.Attach += motorControl_AttachHandler;
					motorControl.Detach += motorControl_DetachHandler;
					motorControl.InputChange += motorControl_InputChangeHandler;
					// A board attached before it was set raises no Attach for this skin.
					if (motorControl.Attached)
					{
						// This goes through motorControl_Attach, so AttachExecute still runs on
						// the control's thread.
						motorControl_Attach(motorControl, EventArgs.Empty);
					}
				}
			}
		}

		#endregion

		#region MotorControl event handlers

		/// <summary>
		/// Builds a velocity and an acceleration track bar per motor and a label per input,
		/// filled from the device.
		/// </summary>
		private void AttachExecute()
		{
			// Kept false while the arrays are replaced, so trackBar_ValueChanged and timer_Tick
			// ignore the half-built state.
			initialized = false;
			panelMotors.SuspendLayout();
			panelInputs.SuspendLayout();
			panelMotors.Controls.Clear();
			panelInputs.Controls.Clear();

			// Each Motors[i] below creates a new Motor that reads from the device at the moment it
			// is used.
			int motors = motorControl.Motors.Count;
			velocityTrackBars = new AdvancedTrackBar[motors];
			accelerationTrackBars = new AdvancedTrackBar[motors];
			// added in reverse order, so the docked rows run top to bottom
			for (int i = motors - 1; i >= 0; i--)
			{
				// The cast truncates, so a reported 37.8 shows as 37.
				velocityTrackBars[i] = CreateTrackBar("velocityTrackBar" + i, (int)motorControl.Motors[i].Velocity, Color.Gold);
				accelerationTrackBars[i] = CreateTrackBar("accelerationTrackBar" + i, (int)motorControl.Motors[i].Acceleration, Color.YellowGreen);
				Label label = new Label();
				label.Dock = DockStyle.Top;
				label.Height = 16;
				label.Text = "Motor " + i;
				// Docked Top and added acceleration, then velocity, then label, so each motor
				// reads label, velocity, acceleration from top to bottom.
				panelMotors.Controls.Add(accelerationTrackBars[i]);
				panelMotors.Controls.Add(velocityTrackBars[i]);
				panelMotors.Controls.Add(label);
			}

			inputLabels = new Label[motorControl.Inputs.Count];
			for (int i = inputLabels.Length - 1; i >= 0; i--)
			{
				Label label = new Label();
				label.Dock = DockStyle.Top;
				label.Height = 24;
				label.Name = "inputLabel" + i;
				label.Text = i.ToString();
				label.TextAlign = ContentAlignment.MiddleCenter;
				// The label must be stored before ShowInput, which looks it up by index.
				inputLabels[i] = label;
				ShowInput(i, motorControl.Inputs[i].State);
				panelInputs.Controls.Add(label);
			}
			panelMotors.ResumeLayout(true);
			panelInputs.ResumeLayout(true);

			groupBoxMotors.Enabled = true;
			groupBoxInputs.Enabled = true;
			groupBoxMotorControl.Text = "Motor Control - Serial# " + motorControl.DeviceDescription.SerialNumber;
			// The timer is started only after both track bar arrays are filled.
			timer.Enabled = true;
			initialized = true;
		}

		private AdvancedTrackBar CreateTrackBar(string name, int value, Color feedbackColor)
		{
			AdvancedTrackBar track = new AdvancedTrackBar();
			track.Dock = DockStyle.Top;
			track.Name = name;
			// The 0 to 100 range matches the percent range of Velocity and Acceleration.
			track.Minimum = 0;
			track.Maximum = 100;
			track.AutoFeedback = false;
			track.FeedbackColor = feedbackColor;
			track.ShowTooltip = true;
			track.ShowDoubleValues = true;
			track.Value = value;
			// The thumb and the marker start at the same reported value.
			track.FeedbackValue = value;
			// Subscribed after Value is set, so the initial value is not sent back to the device.
			track.ValueChanged += trackBar_ValueChangedHandler;
			return track;
		}

		private void motorControl_Attach(object sender, EventArgs e)
		{
			if (InvokeRequired)
			{
				// Invoke blocks until AttachExecute has finished on the control's thread.
				Invoke(new AttachExecuteDelegate(AttachExecute));
			}
			else
			{
				AttachExecute();
			}
		}

		private void DetachExecute()
		{
			// The rows stay in place but are disabled; the next attach rebuilds them.
			initialized = false;
			timer.Enabled = false;
			groupBoxMotorControl.Text = "Motor Control - Not Attached";
			groupBoxMotors.Enabled = false;
			groupBoxInputs.Enabled = false;
		}

		private void motorControl_Detach(object sender, EventArgs e)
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
		/// Raised on this control's thread.
		/// </summary>
		private void motorControl_InputChange(object sender, BitStateChangeEventArgs e)
		{
			// Indices outside the built labels are dropped; this includes every event before the
			// first attach, when inputLabels is null.
			if (inputLabels != null && e.Index < inputLabels.Length)
			{
				ShowInput(e.Index, e.State);
			}
		}

		private void ShowInput(int index, bool state)
		{
			// Coral marks an input that is on; an input that is off gets the default control
			// color.
			inputLabels[index].BackColor = state ? Color.Coral : SystemColors.Control;
		}

		#endregion

		#region GUI event handlers

		private void trackBar_ValueChanged(object sender, EventArgs e)
		{
			if (!initialized)
				return;
			// The sender's position in one of the arrays gives the motor number. For example, for
			// accelerationTrackBars[2] the velocity search returns -1 and the acceleration search
			// returns 2.
			int index = Array.IndexOf(velocityTrackBars, sender);
			if (index >= 0)
			{
				motorControl.Motors[index].Velocity = ((AdvancedTrackBar)sender).Value;
			}
			else
			{
				index = Array.IndexOf(accelerationTrackBars, sender);
				motorControl.Motors[index].Acceleration = ((AdvancedTrackBar)sender).Value;
			}
		}

		/// <summary>
		/// The motors report velocity and acceleration without an event, so the markers follow
		/// them here.
		/// </summary>
		private void timer_Tick(object sender, EventArgs e)
		{
			// Between ticks the board may have detached, so its motors are not read then.
			if (!initialized || motorControl == null || !motorControl.Attached)
				return;
			for (int i = 0; i < velocityTrackBars.Length; i++)
			{
				// Only the markers change here, so the thumbs and the ValueChanged handler are
				// left alone.
				velocityTrackBars[i].FeedbackValue = (int)motorControl.Motors[i].Velocity;
				accelerationTrackBars[i].FeedbackValue = (int)motorControl.Motors[i].Acceleration;
			}
		}

		private void groupBoxMotorControl_CollapseBoxClickedEvent(object sender)
		{
			if (groupBoxMotorControl.IsCollapsed)
			{
				// The skin's own height follows the group box, so the surrounding layout shrinks
				// or grows with it.
				this.Height = groupBoxMotorControl.CollapsedHeight;
			}
			else
			{
				this.Height = groupBoxMotorControl.FullHeight;
			}
		}

		#endregion
	}
}
