/*
 * Binds a label to a WeightSensor. Setting the WeightSensor property moves three event handlers
 * from the old sensor to the new one, and those handlers turn the sensor's Attach, Detach and
 * WeightChange events into caption and label updates. Attach and Detach check InvokeRequired and,
 * when needed, marshal through Invoke to an Execute method that does the UI work. The label stays
 * disabled while no sensor is attached. The collapse box resizes the whole control to the group
 * box's collapsed or full height.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using MeldaRel.SharedPhidgets.Utilities;

namespace MeldaRel.SharedPhidgets
{
	/// <summary>
	/// Skin control for the weight sensor phidget: shows the weight the device reports.
	/// </summary>
	public class WeightSensorSkin : System.Windows.Forms.UserControl, IComponentSkin
	{
		#region Delegates

		/// <summary>
		/// Parameterless delegates that only carry AttachExecute and DetachExecute into Invoke.
		/// </summary>
		private delegate void AttachExecuteDelegate();
		private delegate void DetachExecuteDelegate();

		#endregion

		#region Fields

		private MeldaRel.SharedPhidgets.Utilities.ExpandableGroupBox groupBoxWeightSensor;
		private System.Windows.Forms.Label labelWeight;

		private WeightSensor weightSensor;
		/// <summary>
		/// Each delegate is kept in a field so the setter can remove the same instance it added.
		/// </summary>
		private EventHandler weightSensor_AttachHandler;
		private EventHandler weightSensor_DetachHandler;
		private EventHandler weightSensor_WeightChangeHandler;

		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;

		#endregion

		public WeightSensorSkin()
		{
			// This call is required by the Windows.Forms designer.
			InitializeComponent();

			// Built once here, before any sensor is set, so the first assignment already has
			// handlers to add.
			weightSensor_AttachHandler = new EventHandler(weightSensor_Attach);
			weightSensor_DetachHandler = new EventHandler(weightSensor_Detach);
			weightSensor_WeightChangeHandler = new EventHandler(weightSensor_WeightChange);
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
			this.groupBoxWeightSensor = new MeldaRel.SharedPhidgets.Utilities.ExpandableGroupBox(this.components);
			this.labelWeight = new System.Windows.Forms.Label();
			this.groupBoxWeightSensor.SuspendLayout();
			this.SuspendLayout();
			// 
			// groupBoxWeightSensor
			// 
			this.groupBoxWeightSensor.ControlParentHeight = false;
			this.groupBoxWeightSensor.Controls.Add(this.labelWeight);
			this.groupBoxWeightSensor.Dock = System.Windows.Forms.DockStyle.Fill;
			this.groupBoxWeightSensor.Location = new System.Drawing.Point(0, 0);
			this.groupBoxWeightSensor.Name = "groupBoxWeightSensor";
			this.groupBoxWeightSensor.ResizeMode = false;
			this.groupBoxWeightSensor.ResizeModeParent = false;
			this.groupBoxWeightSensor.SetContextMenu = null;
			this.groupBoxWeightSensor.Size = new System.Drawing.Size(300, 120);
			this.groupBoxWeightSensor.TabIndex = 0;
			this.groupBoxWeightSensor.TabStop = false;
			this.groupBoxWeightSensor.Text = "Weight Sensor - Not Attached";
			this.groupBoxWeightSensor.UseCollapseMode = true;
			this.groupBoxWeightSensor.UseMenuMode = false;
			this.groupBoxWeightSensor.CollapseBoxClickedEvent += new MeldaRel.SharedPhidgets.Utilities.ExpandableGroupBox.CollapseBoxClickedEventHandler(this.groupBoxWeightSensor_CollapseBoxClickedEvent);
			// 
			// labelWeight
			// 
			this.labelWeight.Dock = System.Windows.Forms.DockStyle.Fill;
			this.labelWeight.Enabled = false;
			this.labelWeight.Font = new System.Drawing.Font("Arial", 20.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.labelWeight.Location = new System.Drawing.Point(3, 16);
			this.labelWeight.Name = "labelWeight";
			this.labelWeight.Size = new System.Drawing.Size(294, 101);
			this.labelWeight.TabIndex = 0;
			this.labelWeight.Text = "-";
			this.labelWeight.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// WeightSensorSkin
			// 
			this.Controls.Add(this.groupBoxWeightSensor);
			this.Name = "WeightSensorSkin";
			this.Size = new System.Drawing.Size(300, 120);
			this.groupBoxWeightSensor.ResumeLayout(false);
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
			get { return weightSensor; }
			set
			{
				// A null value leaves the current sensor bound; in the development environment
				// nothing is bound at all.
				if (value == null || Util.InDevelopmentEnvironment)
					return;
				// Only an exact WeightSensor matches; an instance of a subclass fails this test
				// and is ignored.
				if (value.GetType() == typeof(WeightSensor))
				{
					this.WeightSensor = value as WeightSensor;
				}
			}
		}

		[Category("SharedPhidgets"),
		Description("The weight sensor phidget component to skin.")]
		public WeightSensor WeightSensor
		{
			get { return weightSensor; }
			set
			{
				// Unhook the previous sensor first, so its events no longer reach this skin.
				if (weightSensor != null)
				{
					weightSensor.Attach -= weightSensor_AttachHandler;
					weightSensor.Detach -= weightSensor_DetachHandler;
					weightSensor.WeightChange -= weightSensor_WeightChangeHandler;
				}

				// Setting null only unhooks; the caption and label keep whatever they last showed.
				weightSensor = value;
				if (weightSensor != null)
				{
					weightSensor.Attach += weightSensor_AttachHandler;
					weightSensor.Detach += weightSensor_DetachHandler;
					weightSensor.WeightChange += weightSensor_WeightChangeHandler;
					// A sensor attached before it was set raises no Attach for this skin.
					if (weightSensor.Attached)
					{
						// Calls the handler directly, which still marshals onto the UI thread if
						// needed.
						weightSensor_Attach(weightSensor, EventArgs.Empty);
					}
				}
			}
		}

		#endregion

		#region WeightSensor event handlers

		private void AttachExecute()
		{
			labelWeight.Enabled = true;
			ShowWeight();
			// The caption shows the serial number from the sensor's DeviceDescription.
			groupBoxWeightSensor.Text = "Weight Sensor - Serial# " + weightSensor.DeviceDescription.SerialNumber;
		}

		private void weightSensor_Attach(object sender, EventArgs e)
		{
			if (InvokeRequired)
			{
				// Invoke waits until the UI thread has run AttachExecute.
				Invoke(new AttachExecuteDelegate(AttachExecute));
			}
			else
			{
				AttachExecute();
			}
		}

		private void DetachExecute()
		{
			groupBoxWeightSensor.Text = "Weight Sensor - Not Attached";
			// Disabling greys the label but keeps its last weight text.
			labelWeight.Enabled = false;
		}

		private void weightSensor_Detach(object sender, EventArgs e)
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
		private void weightSensor_WeightChange(object sender, EventArgs e)
		{
			ShowWeight();
		}

		private void ShowWeight()
		{
			// The format always gives three decimals in the current culture, for example 2.5
			// becomes "2.500 kg" and 0.12 becomes "0.120 kg".
			labelWeight.Text = weightSensor.Weight.ToString("0.000") + " kg";
		}

		#endregion

		#region GUI event handlers

		private void groupBoxWeightSensor_CollapseBoxClickedEvent(object sender)
		{
			if (groupBoxWeightSensor.IsCollapsed)
			{
				// Resizing the skin itself lets the parent layout reclaim the space the collapsed
				// group box no longer uses.
				this.Height = groupBoxWeightSensor.CollapsedHeight;
			}
			else
			{
				this.Height = groupBoxWeightSensor.FullHeight;
			}
		}

		#endregion
	}
}
