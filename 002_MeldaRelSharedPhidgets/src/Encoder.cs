using System;
using System.ComponentModel;
using MeldaRel.Networking;
using MeldaRel.SharedPhidgets.Utilities;

namespace MeldaRel.SharedPhidgets
{
	/// <summary>
	/// Mirrors one encoder board. The number of encoders is read from "encoderscount" (int), the
	/// position of encoder i from "position/i" (int, counted steps).
	/// </summary>
	[DefaultEvent("PositionChange")]
	public class Encoder : BaseComponent
	{
		private Container components = null;

		public Encoder(System.ComponentModel.IContainer container)
		{
			///
			/// Required for Windows.Forms Class Composition Designer support
			///
			container.Add(this);
			InitializeComponent();
		}
		public Encoder()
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
			return typeof(EncoderSkin);
		}

		#region Properties and methods

		[Browsable(false)]
		public int EncoderCount
		{
			get { return GetSharedDictionaryIntEntry("encoderscount"); }
		}

		/// <summary>
		/// The position the device reports for encoder index.
		/// </summary>
		public int GetPosition(int index)
		{
			return GetSharedDictionaryIntEntry("position/" + index);
		}

		#endregion

		#region Events

		/// <summary>
		/// Index is the encoder, Value its new position.
		/// </summary>
		[Description("Occurs when an encoder's position changes.")]
		public event IndexSensorChangeEventHandler PositionChange;

		protected virtual void OnPositionChange(IndexSensorChangeEventArgs e)
		{
			if (null != PositionChange)
			{
				foreach (IndexSensorChangeEventHandler d in PositionChange.GetInvocationList())
				{
					// A target that implements ISynchronizeInvoke is called on its own thread. An
					// exception from one subscriber does not stop the rest.
					ISynchronizeInvoke si = d.Target as ISynchronizeInvoke;
					try
					{
						if (si != null && si.InvokeRequired)
							si.Invoke(d, new object[] { this, e });
						else
							d(this, e);
					}
					catch
					{
					}
				}
			}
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
			if (e.Value == null || pathParts.GetValue(2).ToString() != Constants.PHIDGET_ENCODER)
				return;

			if (attribute == "attached")
			{
				if ((bool)e.Value)
					OnAttach(new EventArgs());
				else
					OnDetach(new EventArgs());
			}
			else if (Attached && attribute == "position")
			{
				IndexSensorChangeEventArgs args = new IndexSensorChangeEventArgs();
				args.Index = int.Parse(pathParts.GetValue(5).ToString());
				args.Value = Convert.ToInt32(e.Value);
				OnPositionChange(args);
			}
		}

		#endregion
	}
}
