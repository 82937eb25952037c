using System;
using System.ComponentModel;
using MeldaRel.Networking;
using MeldaRel.SharedPhidgets.Utilities;

namespace MeldaRel.SharedPhidgets
{
	/// <summary>
	/// Mirrors one GPS receiver. The position is read from "latitude" and "longitude" (double,
	/// degrees, north and east positive) and "altitude" (double, metres).
	/// </summary>
	[DefaultEvent("PositionChange")]
	public class GPS : BaseComponent
	{
		private Container components = null;

		public GPS(System.ComponentModel.IContainer container)
		{
			///
			/// Required for Windows.Forms Class Composition Designer support
			///
			container.Add(this);
			InitializeComponent();
		}
		public GPS()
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
			return typeof(GPSSkin);
		}

		#region Properties

		[Browsable(false)]
		public double Latitude
		{
			get { return GetSharedDictionaryDoubleEntry("latitude"); }
		}

		[Browsable(false)]
		public double Longitude
		{
			get { return GetSharedDictionaryDoubleEntry("longitude"); }
		}

		[Browsable(false)]
		public double Altitude
		{
			get { return GetSharedDictionaryDoubleEntry("altitude"); }
		}

		#endregion

		#region Events

		[Description("Occurs when the latitude, longitude or altitude changes.")]
		public event EventHandler PositionChange;

		protected virtual void OnPositionChange(EventArgs e)
		{
			Raise(PositionChange, e);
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
			if (e.Value == null || pathParts.GetValue(2).ToString() != Constants.DEVICE_GPS)
				return;

			if (attribute == "attached")
			{
				if ((bool)e.Value)
					OnAttach(new EventArgs());
				else
					OnDetach(new EventArgs());
			}
			else if (Attached && (attribute == "latitude" || attribute == "longitude" || attribute == "altitude"))
				OnPositionChange(new EventArgs());
		}

		#endregion
	}
}
