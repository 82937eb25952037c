using System;
using System.ComponentModel;
using MeldaRel.Networking;
using MeldaRel.SharedPhidgets.Utilities;

namespace MeldaRel.SharedPhidgets
{
	/// <summary>
	/// Mirrors one accelerometer. The number of axes is read from "axescount", each axis's
	/// acceleration (double, in g) from "acceleration/i" and its sensitivity (double, 0 to 0.9: the
	/// change that the device reports) from "sensitivity/i", which is also written plain, as the
	/// interface kit's sensitivity is. Axis 0, 1 and 2 are X, Y and Z.
	/// </summary>
	[DefaultEvent("AccelerationChangeAsynchronous")]
	public class Accelerometer : BaseComponent
	{
		private Container components = null;
		private AccelerometerAxisCollection axes;

		public Accelerometer(System.ComponentModel.IContainer container)
		{
			///
			/// Required for Windows.Forms Class Composition Designer support
			///
			container.Add(this);
			InitializeComponent();
		}
		public Accelerometer()
		{
			InitializeComponent();
		}

		#region Object Disposal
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
		#endregion

		#region Component Designer generated code
		private void InitializeComponent()
		{
			components = new System.ComponentModel.Container();
		}
		#endregion

		/// <summary>
		/// Returns the type of the default Display Control
		/// </summary>
		/// <returns>Type of the default display control</returns>
		public override Type GetSkinType() 
		{
			return typeof(AccelerometerSkin);
		}

		#region Properties and methods

		/// <summary>
		/// The axes of the attached device; null while detached.
		/// </summary>
		[Browsable(false)]
		public AccelerometerAxisCollection Axes
		{
			get { return axes; }
		}

		public int GetNumberOfAxes()
		{
			return GetSharedDictionaryIntEntry("axescount");
		}

		internal double GetAcceleration(int index)
		{
			return GetSharedDictionaryDoubleEntry("acceleration/" + index);
		}

		internal double GetSensitivity(int index)
		{
			return GetSharedDictionaryDoubleEntry("sensitivity/" + index);
		}

		internal void SetSensitivity(int index, double sensitivity)
		{
			NotifySharedDictionary("sensitivity/" + index, sensitivity);
		}

		#endregion

		#region Attach / Detach
		internal override void OnAttach(EventArgs e)
		{
			this.axes = new AccelerometerAxisCollection(this);
			base.OnAttach(e);
		}

		internal override void OnDetach(EventArgs e)
		{
			this.axes = null;
			base.OnDetach(e);
		}
		#endregion

		#region Events

		[Description("Occurs when the acceleration of an axis changes by at least its Sensitivity. " +
			"It is raised on the notifying thread: handlers must not touch controls directly.")]
		public event AccelerationChangeEventHandler AccelerationChangeAsynchronous;

		protected virtual void OnAccelerationChange(AccelerationChangeEventArgs e)
		{
			if (null != AccelerationChangeAsynchronous)
				AccelerationChangeAsynchronous(this, e);
		}

		protected override void subscription_Notified(object sender, SubscriptionEventArgs e)
		{
			if (e.Reason == SubscriptionNotification.Enter)
				return;

			Array pathParts = Util.GetPathElements(e.Path);
			if (pathParts.Length < 5)
				return;

			string attribute = pathParts.GetValue(4).ToString();

			if (e.Reason == SubscriptionNotification.Removed)
			{
				if (attribute == "attached")
					OnDetach(new EventArgs());
				return;
			}
			if (e.Value == null || pathParts.GetValue(2).ToString() != Constants.PHIDGET_ACCELEROMETER)
				return;

			if (attribute == "attached")
			{
				if ((bool)e.Value)
					OnAttach(new EventArgs());
				else
					OnDetach(new EventArgs());
			}
			else if (Attached && attribute == "acceleration")
			{
				AccelerationChangeEventArgs args = new AccelerationChangeEventArgs();
				args.Index = int.Parse(pathParts.GetValue(5).ToString());
				args.Acceleration = Convert.ToDouble(e.Value);
				OnAccelerationChange(args);
			}
		}

		#endregion
	}
}
