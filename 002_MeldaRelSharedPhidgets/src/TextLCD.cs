using System;
using System.ComponentModel;
using System.Timers;
using System.Windows.Forms;
using System.Xml.Serialization;
using MeldaRel.Networking;
using MeldaRel.SharedPhidgets.Utilities;

namespace MeldaRel.SharedPhidgets
{
	/// <summary>
	/// Reads of LCD state come from plain shared dictionary entries, such as "text", while writes
	/// go to entries under "set/", such as "set/text".
	/// </summary>
	public class TextLCD : BaseComponent
	{
		private Container components = null;
		public TextLCD(System.ComponentModel.IContainer container)
		{
			///
			/// Required for Windows.Forms Class Composition Designer support
			///
			container.Add(this);
			InitializeComponent();
		}
		public TextLCD()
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
			return typeof(TextLCDSkin);
		}

		#region Properties

		/// <summary>
		/// The state of the LCD display backlight.
		/// </summary>
		[Category("LCD Display")]
		[Browsable(false)]
		[Description("Turns the backlight for this LCD on or off.")]
		public bool Backlight
		{
			get
			{
				return GetSharedDictionaryBoolEntry("backlight");
			}
			set
			{
				// This writes "set/backlight" but the getter reads "backlight", so a read straight
				// after a write returns whatever "backlight" holds at that moment.
				NotifySharedDictionary("set/backlight",value);
			}
		}

		/// <summary>
		/// The state of the LCD display cursor blink.
		/// </summary>
		[Category("LCD Display")]
		[Browsable(false)]
		[Description("Sets the cursor's blinking on/off.")]
		public bool CursorBlink
		{
			get
			{
				return GetSharedDictionaryBoolEntry("cursorblink");
			}
			set
			{
				NotifySharedDictionary("set/cursorblink",value);
			}
		}

		/// <summary>
		/// The state of the LCD display cursor.
		/// </summary>
		[Category("LCD Display")]
		[Description("Sets the cursor's on/off.")]
		[Browsable(false)]
		public bool Cursor
		{
			get
			{
				return GetSharedDictionaryBoolEntry("cursor");
			}
			set
			{
				NotifySharedDictionary("set/cursor",value);
			}
		}

		/// <summary>
		/// The number of display rows on the LCD .
		/// </summary>
		[Browsable(false)]
		public int NumRows
		{
			get
			{
				return GetSharedDictionaryIntEntry("rowcount");
			}
		}

		/// <summary>
		/// The number of columns on the LCD .
		/// </summary>
		[Browsable(false)]
		public int NumColumns
		{
			get
			{
				return GetSharedDictionaryIntEntry("columncount");
			}
		}

		/// <summary>
		/// String to display on the LCD .
		/// </summary>
		[Browsable(false)]
		public string Display
		{
			get
			{
				return GetSharedDictionaryStringEntry("text");
			}
			set
			{
				NotifySharedDictionary("set/text",value);
			}
		}

		/// <summary>
		/// String to display on the LCD .
		/// </summary>
		[Browsable(false)]
		public string Text
		{
			// Text and Display read and write the same entries, so they are interchangeable.
			get
			{
				return GetSharedDictionaryStringEntry("text");
			}
			set
			{
				NotifySharedDictionary("set/text",value);
			}
		}		

		#endregion

		#region Events

		internal override void OnAttach(EventArgs e)
		{
			// Every attach turns the backlight on before the base attach handling runs.
			NotifySharedDictionary("set/backlight",true);
			base.OnAttach(e);
		}

		/// <summary>
		/// This event occurs when the text of the display has changed.
		/// </summary>
		[Description("Occurs when the text value of the display changed.")]
		public event TextLCDEventHandler TextChange;

		/// <summary>
		/// A Protected method raising the OnTextChange event. Subclasses can call this method to fire the event.
		/// </summary>
		/// <param name="e">The event argument represent the changed text.</param>
		protected virtual void OnTextChange(TextLCDEventArgs e)
		{
			if (null != TextChange)
			{
				// Each subscriber is called on its own. A target that implements
				// ISynchronizeInvoke is called on its own thread. An exception from one subscriber
				// is swallowed and does not stop the rest.
				Delegate[] subs = TextChange.GetInvocationList();
				//gracefully handle the case when there are no subscribers
				// itereate through the subscribers.
				foreach(TextLCDEventHandler ev in subs)
				{
					ISynchronizeInvoke si = ev.Target as ISynchronizeInvoke;
					try
					{
						if (si != null && si.InvokeRequired)
							si.Invoke(ev, new object[] {this, e});
						else
							ev.Invoke(this,e);
					}
					catch
					{}
				}
			}
		}
		protected override void subscription_Notified(object sender, SubscriptionEventArgs e)
		{
			if(e.Reason == SubscriptionNotification.Enter)
				return;

			// Elements are the plain split of the path, e.g. "/sharedphidgets/textlcd/42/text"
			// gives ["","sharedphidgets","textlcd","42","text"]: type at 2, serial at 3,
			// attribute at 4.
			Array pathParts = Util.GetPathElements(e.Path);
			// the path must have 5 components
			if (pathParts.Length < 5)
				return;

			string phidgetType = pathParts.GetValue(2).ToString();
			string serialNo = pathParts.GetValue(3).ToString();
			string attribute = pathParts.GetValue(4).ToString();

			// A deleted "attached" entry counts as a detach before the phidget type is checked, so
			// it applies to any type.
			if (e.Reason == SubscriptionNotification.Removed)
			{
				if (attribute == "attached")
				{
					OnDetach(new EventArgs());
				}
				return;
			}
			else
			{
				if (e.Value == null)
					return;
                
				if (phidgetType == Constants.PHIDGET_TEXTLCD)
				{
					if (attribute == "attached")
					{
						// The cast assumes the value is a boxed bool. Any other type throws
						// InvalidCastException.
						bool attached = (bool) e.Value;
						if (attached == true)
						{
							OnAttach(new EventArgs());
						}
						else
						{
							OnDetach(new EventArgs());
						}
					}
					
					// This runs after the attach handling above, so an "attached" = true
					// notification passes this check itself.
					if(!Attached)
						return;

					// Ignore messages originating at this widget.
					if (e.Sender == this.sharedDictionary.Id)
						return;

					// Only text changes from other senders raise TextChange. This widget's own
					// writes were filtered out above.
					if (attribute == "text")
					{
						TextLCDEventArgs args = new TextLCDEventArgs(e.Value.ToString());
						OnTextChange(args);
					}
				}
			}			
		}			

		#endregion
	}
}
