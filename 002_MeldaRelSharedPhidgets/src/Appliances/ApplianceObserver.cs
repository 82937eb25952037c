using System;
using System.Data;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;

using MeldaRel.Networking;
using MeldaRel.SharedPhidgets.Utilities;

namespace MeldaRel.SharedPhidgets.Appliances
{
    class ApplianceObserver
    {
        SharedDictionary sharedDictionary = null;
        Subscription subscription = null;
        /// <summary>
        /// Callers use only the synchronized wrapper below. Notifications and Add/Remove calls may
        /// arrive on different threads.
        /// </summary>
        ArrayList subscriptionArrayUnsafe = new ArrayList();
        ArrayList subscriptionArray = null;

        string currentGUID = null;

        public ApplianceObserver()
        {
            subscriptionArray = ArrayList.Synchronized(subscriptionArrayUnsafe);
            
            if (sharedDictionary == null)
            {
                sharedDictionary = ConnectionSingleton.GetInstance().GetSharedDictionary();
                sharedDictionary.Opened += new EventHandler(sharedDictionary_Opened);
            }
            if (subscription == null)
            {
                // The watcher starts disabled with a wildcard pattern. It receives nothing until
                // RegisterForAppliance narrows the pattern to a single appliance and enables it.
                subscription = new Subscription();
                subscription.BeginInit();
                subscription.Notified += new SubscriptionEventHandler(subscription_Notified);
                subscription.Pattern = "/appliances/*";
                subscription.Enabled = false;
                subscription.Dictionary = sharedDictionary;
                subscription.EndInit();
            }
        }

        void subscription_Notified(object sender, SubscriptionEventArgs e)
        {
            if (e.Reason == SubscriptionNotification.Enter)
                return;

            // Element 3 names the appliance-level entry. Element 5, when present, marks a "path"
            // entry whose value is a data-store path to follow.
            Array patharray = Util.GetPathElements(e.Path);
            if (patharray.Length < 4)
                return;

            string entryName = patharray.GetValue(3).ToString().ToLower();
            if (entryName == "processing")
            {
                OnNotifiedProcessing(e);
            }

            if (patharray.Length < 6)
                return;
            entryName = patharray.GetValue(5).ToString().ToLower();
            if (entryName == "path")
            {
                string path = e.Value as string;
                if (!String.IsNullOrEmpty(path))
                {
                    // When a "path" entry is lost, its subscription is removed. Any other
                    // notification (re)adds it, and AddSubscription ignores duplicates.
                    if (e.Reason == SubscriptionNotification.Removed)
                    {
                        RemoveSubscription(path);
                    }
                    else
                    {
                        AddSubscription(path);
                    }
                }
            }
        }
        /// <summary>
        /// Add a subscription to the events of a phidgets object of the given type and serial number.
        /// </summary>
        /// <param name="type">The type of phidgets object, e.g., Phidget to catch all phidget object events or RFID for only RFID events.</param>
        /// <param name="serial">The serial number of the object to catch the events from. Use * to retrieve from all.</param>
        public void AddSubscription(string type, string serial)
        {
            AddSubscription("/sharedphidgets/" + type + "/" + serial + "/*");
        }
        /// <summary>
        /// Add a subscription to the given path. Returns false if a subscription to the path already exists.
        /// </summary>
        /// <param name="subscriptionPath"></param>
        public bool AddSubscription(string subscriptionPath)
        {
            if (!subscriptionPath.EndsWith("/*"))
            {
                if (subscriptionPath.EndsWith("/"))
                {
                    subscriptionPath = subscriptionPath + "*";
                }
                else
                {
                    subscriptionPath = subscriptionPath + "/*";
                }
            }
            //Check if it already exists in the subscription

            // Locked so the check and the add are one step for the notification threads.
            lock (subscriptionArray.SyncRoot)
            {
                bool subexists = false;
                foreach (Subscription sub in this.subscriptionArray)
                {
                    if (sub.Pattern == subscriptionPath)
                    {
                        subexists = true;
                    }
                }
                if (subexists == false)
                {
                    Subscription thesubscription = new Subscription();
                    thesubscription.BeginInit();
                    thesubscription.Notified += new SubscriptionEventHandler(subscriptionArray_Notified);
                    thesubscription.Pattern = subscriptionPath;
                    // Unlike the main watcher, each path subscription is live as soon as EndInit runs.
                    thesubscription.Enabled = true;
                    thesubscription.Dictionary = sharedDictionary;
                    thesubscription.EndInit();
                    subscriptionArray.Add(thesubscription);
                    return true;
                }
                else
                    return false;
            }
        }
        /// <summary>
        /// Remove a subscription to the events of a phidgets object of the given type and serial number.
        /// </summary>
        /// <param name="type">The type of phidgets object, e.g., Phidget to catch all phidget object events or RFID for only RFID events.</param>
        /// <param name="serial">The serial number of the object to catch the events from. Use * to retrieve from all.</param>
        public void RemoveSubscription(string type, string serial)
        {
            RemoveSubscription("/sharedphidgets/" + type + "/" + serial + "/*");
        }
        /// <summary>
        /// Remove the subscription to the given path. Returns false if no such subscription exists.
        /// </summary>
        /// <param name="subscriptionPath"></param>
        public bool RemoveSubscription(string subscriptionPath)
        {
            if (!subscriptionPath.EndsWith("/*"))
            {
                if (subscriptionPath.EndsWith("/"))
                {
                    subscriptionPath = subscriptionPath + "*";
                }
                else
                {
                    subscriptionPath = subscriptionPath + "/*";
                }
            }
            //Check if it already exists in the subscription

            lock (subscriptionArray.SyncRoot)
            {
                Subscription subs = null;
                foreach (Subscription sub in this.subscriptionArray)
                {
                    if (sub.Pattern == subscriptionPath)
                    {
                        subs = sub;
                    }
                }
                // The handler is detached before Dispose, so a disposed subscription cannot call back
                // into this object.
                if (subs != null)
                {
                    subs.Notified -= new SubscriptionEventHandler(subscriptionArray_Notified);
                    subs.Dispose();
                    subscriptionArray.Remove(subs);
                    return true;
                }
                else
                    return false;
            }
        }
        private void subscriptionArray_Notified(object sender, SubscriptionEventArgs e)
        {
            if (e.Reason == SubscriptionNotification.Enter || e.Reason == SubscriptionNotification.Removed)
                return;

            // Paths containing "/set", in any letter case, are control requests. They are
            // forwarded only when they came from the registered appliance; everything else is
            // reported as incoming.
            if (e.Path.ToLower().Contains("/set"))
            {

                Guid guid = e.Sender;
                // Guid.ToString gives lowercase hyphenated digits. currentGUID must use that exact
                // form for outgoing events to match.
                if (guid.ToString() == currentGUID)
                {
                    OnNotifiedOutgoingEvents(e);
                }
            }
            else
            {
                OnNotifiedIncomingEvents(e);
            }
        }

        private void sharedDictionary_Opened(object sender, System.EventArgs e)
        {
        }

        [Description("Notifies of the processed appliance or service events.")]
        public event SubscriptionEventHandler NotifiedProcessing;
        private void OnNotifiedProcessing(SubscriptionEventArgs e)
        { // Invokes the delegates.
            if (null != NotifiedProcessing)
            {
                foreach (SubscriptionEventHandler del in NotifiedProcessing.GetInvocationList())
                {
                    System.ComponentModel.ISynchronizeInvoke target = del.Target as System.ComponentModel.ISynchronizeInvoke;
                    try
                    {
                        if ((target != null) && target.InvokeRequired)
                        {

                            // Marshalled handlers run asynchronously through BeginInvoke, so this
                            // method does not wait for them. Exceptions thrown by handlers are
                            // swallowed.
                            target.BeginInvoke(del, new object[] { this, e });
                        }
                        else
                        {
                            del(this, e);
                        }
                    }
                    catch
                    {
                    }
                }
            }
        }


        [Description("Notifies of the outgoing control events of the appliance.")]
        public event SubscriptionEventHandler NotifiedOutgoingEvents;
        private void OnNotifiedOutgoingEvents(SubscriptionEventArgs e)
        { // Invokes the delegates.
            if (null != NotifiedOutgoingEvents)
            {
                // These two events are raised directly on the notifying thread. Handler exceptions
                // propagate back to the subscription.
                NotifiedOutgoingEvents(this, e);
            }
        }
        [Description("Notifies of the incoming control events of the appliance.")]
        public event SubscriptionEventHandler NotifiedIncomingEvents;
        private void OnNotifiedIncomingEvents(SubscriptionEventArgs e)
        { // Invokes the delegates.
            if (null != NotifiedIncomingEvents)
            {
                NotifiedIncomingEvents(this, e);
            }
        }
        private void ClearSubscriptions()
        {
            lock (subscriptionArray.SyncRoot)
            {
                foreach (Subscription sub in this.subscriptionArray)
                {
                    sub.Notified -= new SubscriptionEventHandler(subscriptionArray_Notified);
                    sub.Dispose();
                }
                subscriptionArray.Clear();
            }
        }
        public void RegisterForAppliance(string guid)
        {
            // The GUID is stored first so that the outgoing filter applies to the new appliance.
            // The old appliance's path subscriptions are cleared before the main watcher is
            // retargeted.
            currentGUID = guid;
            ClearSubscriptions();
            // The pattern is changed inside BeginInit/EndInit so that the subscription applies the
            // new pattern and enabled state together.
            subscription.BeginInit();
            subscription.Pattern = "/appliances/" + currentGUID + "/*";
            subscription.Enabled = true;
            subscription.EndInit();
        }
        public String ApplianceGUID
        {
            get
            {
                return this.currentGUID;
            }
        }

    }
}
