using System;
using System.ComponentModel;
using MeldaRel.Networking;

namespace MeldaRel.SharedPhidgets.Simulation
{
    /// <summary>
    /// The device side of a simulation: it publishes the device's entries under
    /// /sharedphidgets/type/serial/ and, while attached, hears every change of them through its
    /// Subscription, so the simulation can answer the requests that components write.
    /// </summary>
    public class SimulationBaseComponent : System.ComponentModel.Component
    {
        private SharedDictionary sharedDictionary;
        private Subscription subscription;
        private DeviceDescription deviceDescription;
        private MetadataCollection metadata = new MetadataCollection();
        private bool attached = false;

        public SimulationBaseComponent()
        {
            sharedDictionary = ConnectionSingleton.Instance.GetSharedDictionary();
            subscription = new Subscription();
            subscription.BeginInit();
            subscription.Dictionary = sharedDictionary;
            subscription.Enabled = true;
            subscription.EndInit();
        }

        protected override void Dispose(bool disposing)
        {
            subscription.Dispose();
            base.Dispose(disposing);
        }

        #region Properties

        /// <summary>
        /// Tells of the device's entries while attached; its pattern is empty, and so silent,
        /// while detached.
        /// </summary>
        public Subscription Subscription
        {
            get { return subscription; }
        }

        public bool Attached
        {
            get { return attached; }
        }

        public MetadataCollection Metadata
        {
            get { return metadata; }
        }

        /// <summary>
        /// The simulated device: its type and serial name the path everything is published under.
        /// </summary>
        public DeviceDescription DeviceDescription
        {
            get { return deviceDescription; }
            set { deviceDescription = value; }
        }

        #endregion

        #region Attach / Detach

        [Description("Occurs when the simulated device is attached.")]
        public event EventHandler Attach;

        [Description("Occurs when the simulated device is detached.")]
        public event EventHandler Detach;

        /// <summary>
        /// Attaches the device: the Attach handlers run first, on the caller's thread, and publish
        /// the device's counts and values; "attached" is published last, so a component that
        /// attaches on it finds them all.
        /// </summary>
        public void SetAttached()
        {
            attached = true;
            subscription.Pattern = deviceDescription.Path + "/*";
            if (null != Attach)
                Attach(this, EventArgs.Empty);
            NotifySharedDictionary("attached", true);
        }

        /// <summary>
        /// Publishes "attached" as false, silences the subscription and runs the Detach handlers.
        /// </summary>
        public void SetDetached()
        {
            NotifySharedDictionary("attached", false);
            attached = false;
            subscription.Pattern = "";
            if (null != Detach)
                Detach(this, EventArgs.Empty);
        }

        #endregion

        /// <summary>
        /// Writes the value under the device's path: key "output/3" of interfacekit 1234 goes to
        /// /sharedphidgets/interfacekit/1234/output/3. Nothing is written without a device.
        /// </summary>
        public void NotifySharedDictionary(string key, object value)
        {
            if (deviceDescription != null)
                sharedDictionary[deviceDescription.Path + "/" + key] = value;
        }
    }
}
