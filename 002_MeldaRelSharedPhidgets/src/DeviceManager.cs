using System;
using System.ComponentModel;
using System.Collections;

using MeldaRel.Networking;

namespace MeldaRel.SharedPhidgets
{
	[DefaultEvent("Attach")]
	public class DeviceManager : System.ComponentModel.Component
	{
		#region PhidgetManager Declarations
		/// <summary>
		/// Starts false, so notifications received before Enabled is set still update Devices but
		/// raise no events through the On* methods.
		/// </summary>
		bool enabled;
		public event DeviceManagerEventHandler Attach;
		public event DeviceManagerEventHandler Detach;
		public event ErrorEventHandler Error;
        private DeviceDescriptions devices = new DeviceDescriptions();
		#endregion

		#region PhidgetManager Member Variables
		[Description("Determines whether the current phidget manager is actively tracking hardware device connection and removal.")]
		public bool Enabled
		{
			get { return enabled; }
			set { enabled = value; }
		}
        public DeviceDescriptions Devices { get { return this.devices; } }
		#endregion

        private SharedDictionary sharedDictionary;
        private ConnectionSingleton sharedDictionaryConnection;
        private Networking.Subscription subscription;

		public DeviceManager()
		{
            sharedDictionary = ConnectionSingleton.Instance.GetSharedDictionary();
            sharedDictionary.Opened += new EventHandler(sharedDictionary_Opened);
            sharedDictionary.Closed += new EventHandler(sharedDictionary_Closed);

            // create a subscription and set it enabled to do proper cleanup: it will lazy-init to a default dict url
            // if not explicitly connected
            subscription = new Subscription();
            // Enabled, Dictionary, Pattern and the Notified handler are assigned between BeginInit
            // and EndInit, the ISupportInitialize pattern for applying settings as one batch.
            subscription.BeginInit();
            subscription.Enabled = true;
            subscription.Dictionary = this.sharedDictionary;
            subscription.Pattern = "/sharedphidgets/*";
            subscription.Notified += new MeldaRel.Networking.SubscriptionEventHandler(subscription_Notified);
            subscription.EndInit();
        }
        /// <summary>
        /// Removing with new delegate instances works because delegate equality compares target and
        /// method, so the handlers added in the constructor are the ones detached.
        /// </summary>
        ~DeviceManager()
        {
            subscription.Notified -= new Networking.SubscriptionEventHandler(subscription_Notified);
            sharedDictionary.Opened -= new EventHandler(sharedDictionary_Opened);
            sharedDictionary.Closed -= new EventHandler(sharedDictionary_Closed);
        }
		#region OnAttach Event Propagator

		/// <summary>
		/// Each handler is called on its own, so an exception from one is swallowed and the rest
		/// still run. Nothing is raised while Enabled is false or no handler is attached.
		/// </summary>
		protected void OnAttach(object sender, DeviceManagerEventArgs e)
		{
			if(enabled)
				if(null!=Attach)
					foreach(DeviceManagerEventHandler handler in Attach.GetInvocationList())
						try
						{
							// When the handler's target needs a thread switch, as a control on
							// another thread does, Invoke runs it on that target's thread and
							// waits; otherwise it runs on the calling thread. The sender passed on
							// is always this manager, not the sender argument.
							if((handler.Target is System.ComponentModel.ISynchronizeInvoke)&&((System.ComponentModel.ISynchronizeInvoke)(handler.Target)).InvokeRequired)((System.ComponentModel.ISynchronizeInvoke)(handler.Target)).Invoke(handler,new object[2]{this,e});
							else handler(this,e);
						}
						catch
						{
						}
		}

		#endregion

		#region OnDetach Event Propagator

		/// <summary>
		/// Same delivery rules as OnAttach, applied to Detach handlers.
		/// </summary>
		protected void OnDetach(object sender, DeviceManagerEventArgs e)
		{
			if(enabled)
				if(null!=Detach)
					foreach(DeviceManagerEventHandler handler in Detach.GetInvocationList())
						try
						{
							if((handler.Target is System.ComponentModel.ISynchronizeInvoke)&&((System.ComponentModel.ISynchronizeInvoke)(handler.Target)).InvokeRequired)((System.ComponentModel.ISynchronizeInvoke)(handler.Target)).Invoke(handler,new object[2]{this,e});
							else handler(this,e);
						}
						catch
						{
						}
		}

		#endregion

		#region OnError Event Propagator

		protected void OnError(object sender, ErrorEventArgs e)
		{
			if(enabled)
				if(null!=Error)
					foreach(ErrorEventHandler handler in Error.GetInvocationList())
						try
						{
							if((handler.Target is System.ComponentModel.ISynchronizeInvoke)&&((System.ComponentModel.ISynchronizeInvoke)(handler.Target)).InvokeRequired)((System.ComponentModel.ISynchronizeInvoke)(handler.Target)).Invoke(handler,new object[2]{this,e});
							else handler(this,e);
						}
						catch
						{
						}
		}

		#endregion

        private void sharedDictionary_Opened(object sender, EventArgs e) {
        }

        /// <summary>
        /// Raises Detach directly rather than through OnDetach, so it fires even while Enabled is
        /// false and without thread marshaling; an exception from any handler stops the loop before
        /// Devices.Clear runs.
        /// </summary>
        private void sharedDictionary_Closed(object sender, EventArgs e) {
            // When the host Closes force the component manager into a Detach mode
            try {
                foreach (DeviceDescription descr in this.Devices) {
                    if (null != Detach) {
                        Detach(this, new DeviceManagerEventArgs(descr));
                    }
                }
                Devices.Clear();
            } catch (Exception) {
                Message("PhidgetManager Detach Error");
            }
        }

        /// <summary>
        /// Handles one change under the subscribed pattern. Enter notifications are ignored, so
        /// entries already present are not processed here; InitComponentManager reads those.
        /// </summary>
        private void subscription_Notified(object sender, SubscriptionEventArgs e) {
            if (e.Reason == SubscriptionNotification.Enter) // skip initial notification (and return :-)
                return;

            char[] sep = new char[] { '/' };
            // A leading '/' yields an empty first item: "/sharedphidgets/A/B/attached" splits into
            // 5 items, so item 2 is the type and item 3 the serial.
            Array items = e.Path.Split(sep);

            if (items.Length < 5) // not a sharedphidgets deviceattributes path
                return;

            string type = items.GetValue(2).ToString();
            // Example: "/sharedphidgets/runtime/x/y" is dropped here, while "/sharedphidgets/A/B"
            // splits into only four items and was already dropped above.
            if (type == "runtime") // skip 'sharedphidgets/runtime'
                return;

            string serial = items.GetValue(3).ToString();
            // The fifth path segment is the attribute key ("attached", "error").
            string attribute = items.GetValue(4).ToString();

            // A Removed on the "attached" key detaches whatever the value is.
            if (e.Reason == SubscriptionNotification.Removed) { // scopes was modified under "../attached", so always should be False -> Detach device
                // A missing device only makes Remove throw InvalidOperationException, which is
                // caught, so Detach is still raised for it.
                if (attribute == "attached") {
                    DeviceDescription d = new DeviceDescription(type, serial);
                    try {
                        this.Devices.Remove(type, serial);
                    } catch (InvalidOperationException) {
                        // this device wasn't here before
                    }
                    this.OnDetach(this, new DeviceManagerEventArgs(d));
                    return;
                }
            }

            // Reached by every notification not handled above; a null value ends processing before
            // the bool cast below.
            if (e.Value == null) // remove in existing dict
                return;

            if (attribute == "attached") {
                // True adds the device and raises Attach, false removes it and raises Detach; a
                // duplicate Add is caught, so Attach fires again for a device already listed.
                if ((bool)e.Value) {
                    DeviceDescription d = new DeviceDescription(type, serial);
                    try {
                        this.Devices.Add(d);
                    } catch (InvalidOperationException) {
                        // this device was here before
                    }
                    this.OnAttach(this, new DeviceManagerEventArgs(d));
                } else {
                    DeviceDescription d = new DeviceDescription(type, serial);
                    try {
                        this.Devices.Remove(type, serial);
                    } catch (InvalidOperationException) {
                        // this device wasn't here before
                    }
                    this.OnDetach(this, new DeviceManagerEventArgs(d));
                }
            } else if (attribute == "error") {
            }
        }

        public void InitComponentManager() {
            Message("Init Component Manager: " + this.sharedDictionary.Url);

            ArrayList attachments = new ArrayList();

            foreach(SharedDictionary.Entry e in this.sharedDictionary["/sharedphidgets/*"] as IEnumerable) {
                char[] sep = new char[] { '/' };
                // Same split as in subscription_Notified: item 2 is the type, 3 the serial, 4 the
                // attribute.
                Array items = e.Path.Split(sep);

                if (items.Length < 5) // not a sharedphidgets deviceattributes path
                    continue;

                string type = items.GetValue(2).ToString();
                string serial = items.GetValue(3).ToString();
                string attribute = items.GetValue(4).ToString();

                if (attribute == "attached") { // this is '/sharedphidgets/*/attached', coerce this to a bool and call it a day
                    if ((bool)e.Value) {
                        DeviceDescription d = new DeviceDescription(type, serial);
                        try {
                            this.Devices.Add(d);
                        } catch (InvalidOperationException) {
                            // this device was here before
                        }
                        if (null != Attach) {
                            Attach(this, new DeviceManagerEventArgs(d));
                        }
                    } else {
                        DeviceDescription d = new DeviceDescription(type, serial);
                        try {
                            this.Devices.Remove(type, serial);
                        } catch (InvalidOperationException) {
                            // this device wasn't here before
                        }
                        if (null != Detach) {
                            Detach(this, new DeviceManagerEventArgs(d));
                        }
                    }
                }
            }
        }

        void Message(string message)
        {
        }
    }
}
