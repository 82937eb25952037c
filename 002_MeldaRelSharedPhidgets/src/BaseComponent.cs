using System;
using System.Collections;
using System.ComponentModel;
using System.Threading;

using MeldaRel.Networking;
using MeldaRel.SharedPhidgets.Utilities;

namespace MeldaRel.SharedPhidgets
{
	/// <summary>
	/// A component bound to one device under /sharedphidgets/type/serial. Reads come from the
	/// device's entries, writes go out relative to its path, and the device's changes arrive
	/// through subscription_Notified.
	/// </summary>
	[DefaultEvent("Attach")]
	public class BaseComponent : System.ComponentModel.Component
	{
		protected SharedDictionary sharedDictionary;
		private Subscription subscription;
		private DeviceDescription deviceDescription;
		private bool attached = false;
		private bool autoAttach = false;
		private bool overrideDesignTimeLock = false;
		private bool invisible = false;
		private string guid = Guid.NewGuid().ToString();
		private string componentDescriptionPrefix;
		private object phidgetDevice;

		public BaseComponent()
		{
			sharedDictionary = ConnectionSingleton.GetInstance().GetSharedDictionary();
			sharedDictionary.Opened += new EventHandler(sharedDictionary_Opened);
			sharedDictionary.Closed += new EventHandler(sharedDictionary_Closed);
			subscription = new Subscription();
			subscription.BeginInit();
			subscription.Dictionary = sharedDictionary;
			subscription.Enabled = true;
			subscription.Notified += new SubscriptionEventHandler(subscription_NotifiedBase);
			subscription.EndInit();
		}

		protected override void Dispose(bool disposing)
		{
			sharedDictionary.Opened -= new EventHandler(sharedDictionary_Opened);
			sharedDictionary.Closed -= new EventHandler(sharedDictionary_Closed);
			subscription.Notified -= new SubscriptionEventHandler(subscription_NotifiedBase);
			subscription.Dispose();
			base.Dispose(disposing);
		}

		#region Properties

		/// <summary>
		/// The lower-case class name, the device type in the shared dictionary.
		/// </summary>
		private string ComponentType
		{
			get { return GetType().Name.ToLower(); }
		}

		[Browsable(false)]
		public bool Attached
		{
			get { return attached; }
		}

		/// <summary>
		/// The device this component mirrors. Setting it binds the component to that device and
		/// attaches at once when the device is attached.
		/// </summary>
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public DeviceDescription DeviceDescription
		{
			get { return deviceDescription; }
			set
			{
				if (Util.InDevelopmentEnvironment && !overrideDesignTimeLock)
					return;
				if (attached)
					OnDetach(EventArgs.Empty);
				deviceDescription = value;
				subscription.Pattern = value == null ? "" : value.Path + "/*";
				Raise(SerialChanged, EventArgs.Empty);
				if (value != null && value.Attached)
					OnAttach(EventArgs.Empty);
			}
		}

		/// <summary>
		/// Without a DeviceDescription, binds to an attached device of this component's type: one
		/// attached now, or the next one to attach.
		/// </summary>
		[Category("SharedPhidgets")]
		[Description("Attach to the first device of this type.")]
		public bool AutoAttach
		{
			get { return autoAttach; }
			set
			{
				autoAttach = value;
				if (autoAttach && deviceDescription == null && !(Util.InDevelopmentEnvironment && !overrideDesignTimeLock))
				{
					subscription.Pattern = Constants.SHAREDDICTIONARY_ROOT + ComponentType + "/*";
					FindDevice();
				}
			}
		}

		/// <summary>
		/// Pins the component to the device of its own type with this serial.
		/// </summary>
		[Browsable(false)]
		public string FilterSerialSingle
		{
			set { DeviceDescription = new DeviceDescription(ComponentType, value); }
		}

		[Category("SharedPhidgets")]
		public string GUID
		{
			get { return guid; }
			set { guid = value; }
		}

		[Category("SharedPhidgets")]
		public bool Invisible
		{
			get { return invisible; }
			set { invisible = value; }
		}

		/// <summary>
		/// Lets the component bind to devices inside a forms designer.
		/// </summary>
		[Category("SharedPhidgets")]
		public bool OverrideDesignTimeLock
		{
			get { return overrideDesignTimeLock; }
			set { overrideDesignTimeLock = value; }
		}

		[Category("SharedPhidgets")]
		public string ComponentDescriptionPrefix
		{
			get { return componentDescriptionPrefix; }
			set { componentDescriptionPrefix = value; }
		}

		[Browsable(false)]
		public object PhidgetDevice
		{
			get { return phidgetDevice; }
			set { phidgetDevice = value; }
		}

		#endregion

		#region Skin
		/// <summary>
		/// Returns the type of the control that shows and operates this component.
		/// </summary>
		public virtual Type GetSkinType()
		{
			return null;
		}
		#endregion

		#region Shared Dictionary Access

		private object GetSharedDictionaryEntry(string key)
		{
			if (deviceDescription == null)
				return null;
			return sharedDictionary[deviceDescription.Path + "/" + key];
		}

		protected bool GetSharedDictionaryBoolEntry(string key)
		{
			object value = GetSharedDictionaryEntry(key);
			return value == null ? false : Convert.ToBoolean(value);
		}

		protected int GetSharedDictionaryIntEntry(string key)
		{
			object value = GetSharedDictionaryEntry(key);
			return value == null ? 0 : Convert.ToInt32(value);
		}

		protected double GetSharedDictionaryDoubleEntry(string key)
		{
			object value = GetSharedDictionaryEntry(key);
			return value == null ? 0.0 : Convert.ToDouble(value);
		}

		protected string GetSharedDictionaryStringEntry(string key)
		{
			object value = GetSharedDictionaryEntry(key);
			return value == null ? "" : value.ToString();
		}

		/// <summary>
		/// Writes the value under the device's path; nothing is written while unbound.
		/// </summary>
		protected void NotifySharedDictionary(string key, object value)
		{
			if (deviceDescription != null)
				sharedDictionary[deviceDescription.Path + "/" + key] = value;
		}

		protected void Message(string message)
		{
			if (Constants.ECHO_MESSAGES)
				Console.WriteLine(GetType().Name + ": " + message);
		}

		#endregion

		#region Attach / Detach

		[Description("Occurs when the device is attached.")]
		public event EventHandler Attach;

		[Description("Occurs when the device is detached.")]
		public event EventHandler Detach;

		[Description("Occurs when the component is bound to another device.")]
		public event EventHandler SerialChanged;

		internal virtual void OnAttach(EventArgs e)
		{
			attached = true;
			Raise(Attach, e);
		}

		internal virtual void OnDetach(EventArgs e)
		{
			attached = false;
			Raise(Detach, e);
		}

		/// <summary>
		/// Raises an event to each handler, a control's on the control's thread.
		/// </summary>
		protected void Raise(Delegate handlers, EventArgs e)
		{
			if (null == handlers)
				return;
			foreach (Delegate d in handlers.GetInvocationList())
			{
				// A handler on a control runs on the control's thread; one that throws does not
				// stop the others.
				ISynchronizeInvoke si = d.Target as ISynchronizeInvoke;
				try
				{
					if (si != null && si.InvokeRequired)
						si.Invoke(d, new object[] { this, e });
					else
						d.DynamicInvoke(this, e);
				}
				catch
				{
				}
			}
		}

		/// <summary>
		/// Binds an AutoAttach component to an attached device of its type.
		/// </summary>
		private void FindDevice()
		{
			foreach (SharedDictionary.Entry entry in (IEnumerable)sharedDictionary[Constants.SHAREDDICTIONARY_ROOT + ComponentType + "/*/attached"])
			{
				if (entry.Value is bool && (bool)entry.Value)
				{
					// Of the threads that find the device at once, only the first binds it.
					DeviceDescription found = new DeviceDescription(ComponentType, Util.GetSerialFromPath(entry.Path));
					if (Interlocked.CompareExchange(ref deviceDescription, found, null) == null)
						DeviceDescription = found;
					return;
				}
			}
		}

		private void sharedDictionary_Opened(object sender, EventArgs e)
		{
			if (deviceDescription == null)
			{
				if (autoAttach)
					FindDevice();
			}
			else if (!attached && deviceDescription.Attached)
				OnAttach(EventArgs.Empty);
		}

		private void sharedDictionary_Closed(object sender, EventArgs e)
		{
			if (attached)
				OnDetach(EventArgs.Empty);
		}

		private void subscription_NotifiedBase(object sender, SubscriptionEventArgs e)
		{
			// Changes queued before the component was bound may belong to other devices.
			if (deviceDescription != null && e.Path.StartsWith(deviceDescription.Path + "/"))
				subscription_Notified(sender, e);
			else if (deviceDescription == null && autoAttach && e.Reason != SubscriptionNotification.Removed && e.Path.EndsWith("/attached"))
				FindDevice();
		}

		/// <summary>
		/// Receives the changes of the bound device's entries.
		/// </summary>
		protected virtual void subscription_Notified(object sender, SubscriptionEventArgs e)
		{
		}

		#endregion
	}

	/// <summary>
	/// A control that shows and operates one component.
	/// </summary>
	public interface IComponentSkin
	{
		BaseComponent BaseComponent { get; set; }
	}
}
