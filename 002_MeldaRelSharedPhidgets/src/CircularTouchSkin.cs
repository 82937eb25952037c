/*
 * Shows an interface kit as a circular touch sensor: the InterfaceKit setter hooks four handlers
 * to the kit, and those handlers copy the touch, proximity and position state into fields and call
 * ShowState. ShowState writes the label and invalidates the picture box, whose Paint handler draws
 * the circle only from those fields. Attach and Detach are marshalled onto the control's thread
 * with Invoke before they touch any control.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using MeldaRel.SharedPhidgets.Utilities;

namespace MeldaRel.SharedPhidgets
{
	/// <summary>
	/// Skin control for the circular touch sensor, an interface kit board whose input 0 is the
	/// touch, input 1 the proximity of a finger and sensor 0 the position on the circle (0 to
	/// 1000, clockwise from the top). The circle turns coral while touched, its ring green while a
	/// finger is near, and a dot marks the touched position.
	/// </summary>
	public class CircularTouchSkin : System.Windows.Forms.UserControl, IComponentSkin
	{
		#region Delegates

		private delegate void AttachExecuteDelegate();
		private delegate void DetachExecuteDelegate();

		#endregion

		#region Fields

		private MeldaRel.SharedPhidgets.Utilities.ExpandableGroupBox groupBoxCircularTouch;
		private System.Windows.Forms.PictureBox pictureBoxCircle;
		private System.Windows.Forms.Label labelPosition;

		private InterfaceKit ik;
		private bool touch;
		private bool proximity;
		private int position;

		/// <summary>
		/// Created once in the constructor; the InterfaceKit setter adds and later removes these
		/// same instances.
		/// </summary>
		private EventHandler ik_AttachHandler;
		private EventHandler ik_DetachHandler;
		private BitStateChangeEventHandler ik_InputChangeHandler;
		private IndexSensorChangeEventHandler ik_SensorChangeHandler;

		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;

		#endregion

		public CircularTouchSkin()
		{
			// This call is required by the Windows.Forms designer.
			InitializeComponent();

			ik_AttachHandler = new EventHandler(ik_Attach);
			ik_DetachHandler = new EventHandler(ik_Detach);
			ik_InputChangeHandler = new BitStateChangeEventHandler(ik_InputChange);
			ik_SensorChangeHandler = new IndexSensorChangeEventHandler(ik_SensorChange);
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
			this.groupBoxCircularTouch = new MeldaRel.SharedPhidgets.Utilities.ExpandableGroupBox(this.components);
			this.pictureBoxCircle = new System.Windows.Forms.PictureBox();
			this.labelPosition = new System.Windows.Forms.Label();
			this.groupBoxCircularTouch.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.pictureBoxCircle)).BeginInit();
			this.SuspendLayout();
			// 
			// groupBoxCircularTouch
			// 
			this.groupBoxCircularTouch.ControlParentHeight = false;
			this.groupBoxCircularTouch.Controls.Add(this.pictureBoxCircle);
			this.groupBoxCircularTouch.Controls.Add(this.labelPosition);
			this.groupBoxCircularTouch.Dock = System.Windows.Forms.DockStyle.Fill;
			this.groupBoxCircularTouch.Location = new System.Drawing.Point(0, 0);
			this.groupBoxCircularTouch.Name = "groupBoxCircularTouch";
			this.groupBoxCircularTouch.ResizeMode = false;
			this.groupBoxCircularTouch.ResizeModeParent = false;
			this.groupBoxCircularTouch.SetContextMenu = null;
			this.groupBoxCircularTouch.Size = new System.Drawing.Size(240, 240);
			this.groupBoxCircularTouch.TabIndex = 0;
			this.groupBoxCircularTouch.TabStop = false;
			this.groupBoxCircularTouch.Text = "Circular Touch - Not Attached";
			this.groupBoxCircularTouch.UseCollapseMode = true;
			this.groupBoxCircularTouch.UseMenuMode = false;
			this.groupBoxCircularTouch.CollapseBoxClickedEvent += new MeldaRel.SharedPhidgets.Utilities.ExpandableGroupBox.CollapseBoxClickedEventHandler(this.groupBoxCircularTouch_CollapseBoxClickedEvent);
			// 
			// pictureBoxCircle
			// 
			this.pictureBoxCircle.Dock = System.Windows.Forms.DockStyle.Fill;
			this.pictureBoxCircle.Location = new System.Drawing.Point(3, 16);
			this.pictureBoxCircle.Name = "pictureBoxCircle";
			this.pictureBoxCircle.Size = new System.Drawing.Size(234, 197);
			this.pictureBoxCircle.TabIndex = 0;
			this.pictureBoxCircle.TabStop = false;
			this.pictureBoxCircle.Paint += new System.Windows.Forms.PaintEventHandler(this.pictureBoxCircle_Paint);
			// 
			// labelPosition
			// 
			this.labelPosition.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.labelPosition.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.labelPosition.Location = new System.Drawing.Point(3, 213);
			this.labelPosition.Name = "labelPosition";
			this.labelPosition.Size = new System.Drawing.Size(234, 24);
			this.labelPosition.TabIndex = 1;
			this.labelPosition.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// CircularTouchSkin
			// 
			this.Controls.Add(this.groupBoxCircularTouch);
			this.Name = "CircularTouchSkin";
			this.Size = new System.Drawing.Size(240, 240);
			this.groupBoxCircularTouch.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.pictureBoxCircle)).EndInit();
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
			get { return ik; }
			set
			{
				// A null value or a designer session leaves the current kit in place, so this
				// property can never clear the skin.
				if (value == null || Util.InDevelopmentEnvironment)
					return;
				// An exact type match, so a subclass of InterfaceKit is ignored here even though
				// the InterfaceKit property would accept it.
				if (value.GetType() == typeof(InterfaceKit))
				{
					this.InterfaceKit = value as InterfaceKit;
				}
			}
		}

		[Category("SharedPhidgets"),
		Description("The interface kit of the circular touch sensor.")]
		public InterfaceKit InterfaceKit
		{
			get { return ik; }
			set
			{
				// Unhook the previous kit first, so its events no longer reach this skin.
				if (ik != null)
				{
					ik.Attach -= ik_AttachHandler;
					ik.Detach -= ik_DetachHandler;
					ik.InputChange -= ik_InputChangeHandler;
					ik.SensorChange -= ik_SensorChangeHandler;
				}

				// Assigning null leaves the skin unhooked, and its fields and label keep their
				// last values.
				ik = value;
				if (ik != null)
				{
					ik.Attach += ik_AttachHandler;
					ik.Detach += ik_DetachHandler;
					ik.InputChange += ik_InputChangeHandler;
					ik.SensorChange += ik_SensorChangeHandler;
					// A kit attached before it was set raises no Attach for this skin.
					if (ik.Attached)
					{
						ik_Attach(ik, EventArgs.Empty);
					}
				}
			}
		}

		#endregion

		#region InterfaceKit event handlers

		private void AttachExecute()
		{
			// Reads the current state at once so the display is right before any change event
			// arrives.
			touch = ik.Inputs[0].State;
			proximity = ik.Inputs[1].State;
			position = ik.Sensors[0].Value;
			ShowState();
			groupBoxCircularTouch.Text = "Circular Touch - Serial# " + ik.DeviceDescription.SerialNumber;
		}

		private void ik_Attach(object sender, EventArgs e)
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
			// Position is kept, so after a detach the label still shows the last position, without
			// the touched or near suffix.
			touch = false;
			proximity = false;
			groupBoxCircularTouch.Text = "Circular Touch - Not Attached";
			ShowState();
		}

		private void ik_Detach(object sender, EventArgs e)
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
		private void ik_InputChange(object sender, BitStateChangeEventArgs e)
		{
			if (e.Index == 0)
				touch = e.State;
			else if (e.Index == 1)
				proximity = e.State;
			ShowState();
		}

		/// <summary>
		/// Raised on this control's thread.
		/// </summary>
		private void ik_SensorChange(object sender, IndexSensorChangeEventArgs e)
		{
			if (e.Index == 0)
			{
				position = e.Value;
				ShowState();
			}
		}

		private void ShowState()
		{
			// Touch outranks proximity: position 500 while touched and near gives "Position: 500,
			// touched", and near alone gives "Position: 500, near".
			labelPosition.Text = "Position: " + position + (touch ? ", touched" : proximity ? ", near" : "");
			pictureBoxCircle.Invalidate();
		}

		#endregion

		#region GUI event handlers

		private void pictureBoxCircle_Paint(object sender, PaintEventArgs e)
		{
			// The 20 pixels leave room for the 6-pixel ring and the dot. With the designer's 234
			// by 197 box, size is 177 and the circle starts at (28, 10). A box 20 pixels or
			// smaller draws nothing.
			int size = Math.Min(pictureBoxCircle.Width, pictureBoxCircle.Height) - 20;
			if (size <= 0)
				return;
			Rectangle circle = new Rectangle((pictureBoxCircle.Width - size) / 2, (pictureBoxCircle.Height - size) / 2, size, size);
			using (Brush fill = new SolidBrush(touch ? Color.Coral : Color.WhiteSmoke))
			using (Pen ring = new Pen(proximity ? Constants.COLOR_GREEN : Color.Gray, 6))
			{
				e.Graphics.FillEllipse(fill, circle);
				e.Graphics.DrawEllipse(ring, circle);
			}
			if (touch)
			{
				// 0 at the top, running clockwise to 1000
				double angle = position / 1000.0 * 2 * Math.PI - Math.PI / 2;
				// Position 250 gives angle 0.5π − 0.5π = 0, so the dot lands at the right edge
				// (three o'clock). Position 0 gives −π/2, the top. The −6 centres the 12-pixel dot
				// on that point.
				int x = circle.X + size / 2 + (int)(Math.Cos(angle) * size / 2) - 6;
				int y = circle.Y + size / 2 + (int)(Math.Sin(angle) * size / 2) - 6;
				e.Graphics.FillEllipse(Brushes.DimGray, x, y, 12, 12);
			}
		}

		private void groupBoxCircularTouch_CollapseBoxClickedEvent(object sender)
		{
			// The control's own height follows the group box, so the parent layout shrinks or
			// grows with it.
			if (groupBoxCircularTouch.IsCollapsed)
			{
				this.Height = groupBoxCircularTouch.CollapsedHeight;
			}
			else
			{
				this.Height = groupBoxCircularTouch.FullHeight;
			}
		}

		#endregion
	}
}
