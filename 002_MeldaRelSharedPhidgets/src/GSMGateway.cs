/*
 * Exposes a GSM modem that is published in the shared dictionary as a component. Outgoing texts
 * are handed to the base class as a "sendmessage/<number>" entry. Changes under the subscription
 * come back through subscription_Notified, which parses the entry path and tracks attach and
 * detach through the "attached" entry. While the device is attached, that handler turns
 * "receivedmessage" and "sentmessage" entries into the ReceivedSms and SentSms events.
 */
using System;
using System.ComponentModel;
using MeldaRel.SharedPhidgets;
using MeldaRel.Networking;
using MeldaRel.SharedPhidgets.Utilities;

namespace MeldaRel.SharedPhidgets
{
	public class GSMGateway : BaseComponent
	{
		public GSMGateway()
		{
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();
		}
		/// <summary>
		/// Adding the component to the container ties its lifetime to the container, which disposes
		/// it with the rest.
		/// </summary>
		public GSMGateway(System.ComponentModel.IContainer container)
		{
			///
			/// Required for Windows.Forms Class Composition Designer support
			///
			container.Add(this);
			InitializeComponent();
		}		

		public override Type GetSkinType()
		{
			return typeof( GSMGatewaySkin );
		}

		[Description("Occurs when a SMS message is received by the GSM modem.")]
		public event SmsEventHandler ReceivedSms;

		/// <summary>
		/// Calls each subscribed handler in turn. A handler whose target needs marshalling, such as
		/// a control created on another thread, is run through Invoke on that thread. A handler
		/// that throws is passed over without stopping the rest.
		/// </summary>
		protected virtual void OnReceivedSms(SmsEventArgs e)
		{
			if ( ReceivedSms != null )
			{
				foreach ( SmsEventHandler evt in ReceivedSms.GetInvocationList() )
				{
					ISynchronizeInvoke syncInvoke = evt.Target as ISynchronizeInvoke;
					try
					{
						if ( syncInvoke != null && syncInvoke.InvokeRequired )
							syncInvoke.Invoke( evt, new object[]{this, e} );
						else
							evt( this, e );
					}
					catch
					{
					}
				}
			}
		}
		[Description("Occurs when a SMS message is sent by the GSM modem.")]
		public event SmsEventHandler SentSms;

		protected virtual void OnSentSms(SmsEventArgs e)
		{
			if ( SentSms != null )
			{
				foreach ( SmsEventHandler evt in SentSms.GetInvocationList() )
				{
					ISynchronizeInvoke syncInvoke = evt.Target as ISynchronizeInvoke;
					try
					{
						if ( syncInvoke != null && syncInvoke.InvokeRequired )
							syncInvoke.Invoke( evt, new object[]{this, e} );
						else
							evt( this, e );
					}
					catch
					{
					}
				}
			}
		}

        public void SendMessage(String number, String message)
        {
            // The number goes into the key and the text is the value, so SendMessage("12345",
            // "hi") notifies key "sendmessage/12345" with value "hi".
            NotifySharedDictionary("sendmessage/" + number, message);         
        }

        public string PhoneModel
		{
			get 
			{ 
				return GetSharedDictionaryStringEntry("device");
			}
		}

		public string SignalStrength
		{
			get 
			{ 
				return GetSharedDictionaryStringEntry("signalstrength");
			}
		}

		/// <summary>
		/// Path elements are read by position: element 2 is the device type, 3 its serial or ID, 4
		/// the entry name, and 5 the phone number for message entries.
		/// </summary>
		protected override void subscription_Notified(object sender, MeldaRel.Networking.SubscriptionEventArgs e)
		{
			if (e.Reason == SubscriptionNotification.Enter) return;

			System.Array pathElements = Util.GetPathElements(e.Path);
			if (pathElements.Length < 5) return;

			string device = pathElements.GetValue(2).ToString();
			string serialOrID = pathElements.GetValue(3).ToString();			
			string name = pathElements.GetValue(4).ToString();
			
			// A removed "attached" entry counts as a detach, and only fires if the component is
			// currently attached.
			if (e.Reason == SubscriptionNotification.Removed)
			{
				if (name == "attached")
				{
					if (Attached)
					{
						OnDetach(new EventArgs());
					}
				}
			}
			else
			{
				// Only a removal may carry no value, so other notifications without one are
				// dropped.
				if (e.Value == null) return;
				
				// Entries of any other device type under the same subscription are ignored.
				if (device == Constants.DEVICE_GSM_GATEWAY)
				{
					if (name == "attached")
					{
						// The attached entry holds a bool, and attach or detach fires only on a
						// real change of state.
						bool val = (bool)e.Value;
						if (val)
						{
							if (!Attached)
							{
								OnAttach(new EventArgs());
							}
						}
						else
						{
							if (Attached)
							{
								OnDetach(new EventArgs());
							}
						}
					}

					// Message entries that arrive while the device is detached are dropped.
					if (!this.Attached) return;

                    if (name == "receivedmessage")
                    {
                        string num = pathElements.GetValue(5).ToString();
                        // The entry's value is the message text, paired with the number taken from
                        // the path.
                        SmsEventArgs smsArgs = new SmsEventArgs(num, (string)e.Value);
                        OnReceivedSms(smsArgs);
                    }
                    else if (name == "sentmessage")
                    {
                        string num = pathElements.GetValue(5).ToString();
                        SmsEventArgs smsArgs = new SmsEventArgs(num, (string)e.Value);
                        OnSentSms(smsArgs);
                    }				
				}
			}
		}

		#region Component Designer generated code
		/// <summary> 
        /// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}		

		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;

		#region Component Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			components = new System.ComponentModel.Container();
		}
		#endregion
		#endregion
	}
}
