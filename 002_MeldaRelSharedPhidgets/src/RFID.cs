/*
 * Mirrors one RFID reader from notifications of a shared dictionary. Each notified path is split
 * into elements: element 4 names the attribute and element 2 must name the RFID device type. An
 * "attached" entry raises attach or detach, and its removal raises detach. "tag" and "taglost"
 * raise Tag and TagLost only while attached. DelayTime and UseDelayTime are only stored on this
 * object.
 */
using System;
using System.ComponentModel;
using MeldaRel.Networking;
using MeldaRel.SharedPhidgets.Utilities;

namespace MeldaRel.SharedPhidgets
{
	/// <summary>
	/// Mirrors one RFID reader. The outputs are read from plain entries, such as "antenna", and
	/// requested under "set/", such as "set/antenna"; a read tag arrives as "tag", a lost one as
	/// "taglost".
	/// </summary>
	[DefaultEvent("Tag")]
	public class RFID : BaseComponent
	{
		private Container components = null;
		private float delayTime;
		private bool useDelayTime;

		public RFID(System.ComponentModel.IContainer container)
		{
			///
			/// Required for Windows.Forms Class Composition Designer support
			///
			container.Add(this);
			InitializeComponent();
		}
		public RFID()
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
			// This type is the skin created to display this component.
			return typeof(RFIDSkin);
		}

		#region Properties

		[Category("RFID")]
		[Description("Turns the antenna of the reader on or off.")]
		public bool Antenna
		{
			get { return GetSharedDictionaryBoolEntry("antenna"); }
			set { NotifySharedDictionary("set/antenna", value); }
		}

		[Category("RFID")]
		[Description("Turns the onboard LED on or off.")]
		public bool LED
		{
			get { return GetSharedDictionaryBoolEntry("led"); }
			set { NotifySharedDictionary("set/led", value); }
		}

		[Category("RFID")]
		[Description("Turns the external LED on or off.")]
		public bool ExternalLED
		{
			get { return GetSharedDictionaryBoolEntry("externalled"); }
			set { NotifySharedDictionary("set/externalled", value); }
		}

		[Category("RFID")]
		[Description("Turns the external output on or off.")]
		public bool ExternalOutput
		{
			get { return GetSharedDictionaryBoolEntry("externaloutput"); }
			set { NotifySharedDictionary("set/externaloutput", value); }
		}

		/// <summary>
		/// This value is kept only in the field; nothing here sends it to the reader or reads it
		/// back.
		/// </summary>
		[Category("RFID")]
		public float DelayTime
		{
			get { return delayTime; }
			set { delayTime = value; }
		}

		[Category("RFID")]
		public bool UseDelayTime
		{
			get { return useDelayTime; }
			set { useDelayTime = value; }
		}

		#endregion

		#region Events

		[Description("Occurs when the reader reads a tag, a repeated one included.")]
		public event RFIDTagEventHandler Tag;

		[Description("Occurs when a tag leaves the reader.")]
		public event RFIDTagEventHandler TagLost;

		protected virtual void OnTag(RFIDTagEventArgs e)
		{
			Raise(Tag, e);
		}

		protected virtual void OnTagLost(RFIDTagEventArgs e)
		{
			Raise(TagLost, e);
		}

		protected override void subscription_Notified(object sender, SubscriptionEventArgs e)
		{
			// Entry notifications are ignored; only changes and removals are handled.
			if (e.Reason == SubscriptionNotification.Enter)
				return;

			Array pathParts = Util.GetPathElements(e.Path);
			// Paths with fewer than five elements have no attribute at index 4 and are skipped.
			if (pathParts.Length < 5)
				return;

			string attribute = pathParts.GetValue(4).ToString();

			// A removal is handled before the null and device type checks, so removing "attached"
			// detaches even though it carries no value.
			if (e.Reason == SubscriptionNotification.Removed)
			{
				if (attribute == "attached")
					OnDetach(new EventArgs());
				return;
			}
			if (e.Value == null || pathParts.GetValue(2).ToString() != Constants.PHIDGET_RFID)
				return;

			if (attribute == "attached")
			{
				// True raises attach and false raises detach.
				if ((bool)e.Value)
					OnAttach(new EventArgs());
				else
					OnDetach(new EventArgs());
			}
			else if (Attached && attribute == "tag")
				OnTag(new RFIDTagEventArgs(e.Value.ToString()));
			else if (Attached && attribute == "taglost")
				OnTagLost(new RFIDTagEventArgs(e.Value.ToString()));
		}

		#endregion
	}
}
