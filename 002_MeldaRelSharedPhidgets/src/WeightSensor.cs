using System;
using System.ComponentModel;
using MeldaRel.Networking;
using MeldaRel.SharedPhidgets.Utilities;

namespace MeldaRel.SharedPhidgets
{
	/// <summary>
	/// Mirrors one weight sensor (a scale). The weight is read from "weight" (double, kilograms).
	/// </summary>
	[DefaultEvent("WeightChange")]
	public class WeightSensor : BaseComponent
	{
		private Container components = null;

		public WeightSensor(System.ComponentModel.IContainer container)
		{
			///
			/// Required for Windows.Forms Class Composition Designer support
			///
			container.Add(this);
			InitializeComponent();
		}
		public WeightSensor()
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
			return typeof(WeightSensorSkin);
		}

		#region Properties

		/// <summary>
		/// The weight the sensor reports, in kilograms.
		/// </summary>
		[Browsable(false)]
		public double Weight
		{
			get { return GetSharedDictionaryDoubleEntry("weight"); }
		}

		#endregion

		#region Events

		[Description("Occurs when the weight changes.")]
		public event EventHandler WeightChange;

		protected virtual void OnWeightChange(EventArgs e)
		{
			Raise(WeightChange, e);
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
			if (e.Value == null || pathParts.GetValue(2).ToString() != Constants.PHIDGET_WEIGHTSENSOR)
				return;

			if (attribute == "attached")
			{
				if ((bool)e.Value)
					OnAttach(new EventArgs());
				else
					OnDetach(new EventArgs());
			}
			else if (Attached && attribute == "weight")
				OnWeightChange(new EventArgs());
		}

		#endregion
	}
}
