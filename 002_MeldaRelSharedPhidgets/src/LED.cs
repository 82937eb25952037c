using System;
using System.ComponentModel;
using MeldaRel.Networking;
using MeldaRel.SharedPhidgets.Utilities;

namespace MeldaRel.SharedPhidgets
{
	/// <summary>
	/// Mirrors one LED board. The number of lamps is read from "ledscount"; a lamp's brightness
	/// (int, 0 to 100) is requested under "setbrightness/i", which the board answers by
	/// publishing "brightness/i".
	/// </summary>
	[DefaultEvent("Attach")]
	public class LED : BaseComponent
	{
		private Container components = null;
		private LEDLampCollection lamps;

		public LED(System.ComponentModel.IContainer container)
		{
			///
			/// Required for Windows.Forms Class Composition Designer support
			///
			container.Add(this);
			InitializeComponent();
		}
		public LED()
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
			return typeof(LEDSkin);
		}

		#region Properties and methods

		/// <summary>
		/// The lamps of the attached board; null while detached.
		/// </summary>
		[Browsable(false)]
		public LEDLampCollection Lamps
		{
			get { return lamps; }
		}

		internal int GetNumberOfLamps()
		{
			return GetSharedDictionaryIntEntry("ledscount");
		}

		internal void SetBrightness(int index, int brightness)
		{
			NotifySharedDictionary("setbrightness/" + index, brightness);
		}

		#endregion

		#region Attach / Detach
		internal override void OnAttach(EventArgs e)
		{
			this.lamps = new LEDLampCollection(this);
			base.OnAttach(e);
		}

		internal override void OnDetach(EventArgs e)
		{
			this.lamps = null;
			base.OnDetach(e);
		}
		#endregion

		protected override void subscription_Notified(object sender, SubscriptionEventArgs e)
		{
			if (e.Reason == SubscriptionNotification.Enter)
				return;

			Array pathParts = Util.GetPathElements(e.Path);
			if (pathParts.Length < 5 || pathParts.GetValue(4).ToString() != "attached")
				return;

			if (e.Reason == SubscriptionNotification.Removed)
				OnDetach(new EventArgs());
			else if (e.Value != null && pathParts.GetValue(2).ToString() == Constants.PHIDGET_LED)
			{
				if ((bool)e.Value)
					OnAttach(new EventArgs());
				else
					OnDetach(new EventArgs());
			}
		}
	}

	/// <summary>
	/// The lamps of an attached LED board.
	/// </summary>
	public class LEDLampCollection
	{
		private LED led;

		internal LEDLampCollection(LED led)
		{
			this.led = led;
		}

		public int Count
		{
			get { return led.GetNumberOfLamps(); }
		}

		public LEDLamp this[int index]
		{
			get { return new LEDLamp(led, index); }
		}
	}

	public class LEDLamp
	{
		private LED led;
		private int index;

		internal LEDLamp(LED led, int index)
		{
			this.led = led;
			this.index = index;
		}

		/// <summary>
		/// Requests the lamp's brightness, 0 (off) to 100.
		/// </summary>
		public int Value
		{
			set { led.SetBrightness(index, value); }
		}
	}
}
