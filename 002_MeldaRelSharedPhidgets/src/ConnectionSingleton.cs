using System;
using System.Collections;
using System.Net;
using System.Net.Sockets;

using MeldaRel.Networking;

namespace MeldaRel.SharedPhidgets
{
	/// <summary>
	/// The one shared dictionary connection of this process. An opened connection registers the
	/// appliance under /appliances/&lt;guid&gt;/, the guid being the dictionary's Id, unless it is
	/// invisible.
	/// </summary>
	public class ConnectionSingleton
	{
		private static ConnectionSingleton instance = new ConnectionSingleton();

		private SharedDictionary sharedDictionary = new SharedDictionary();
		private string applianceNamePrefix = Constants.DEFAULT_APPLICATION_ID;
		private string applianceName = "";
		private bool invisibleAppliance = false;

		private ConnectionSingleton()
		{
			// Registered before any other handler, so the appliance is known when Opened reaches
			// them.
			sharedDictionary.Opened += new EventHandler(sharedDictionary_Opened);
		}

		public static ConnectionSingleton Instance
		{
			get { return instance; }
		}

		public static ConnectionSingleton GetInstance()
		{
			return instance;
		}

		public SharedDictionary GetSharedDictionary()
		{
			return sharedDictionary;
		}

		/// <summary>
		/// Kept for the next OpenSharedDictionary.
		/// </summary>
		public void SetSharedDictionaryAddress(string url)
		{
			sharedDictionary.Url = url;
		}

		public void OpenSharedDictionary()
		{
			sharedDictionary.Open();
		}

		public void CloseSharedDictionary()
		{
			sharedDictionary.Close();
		}

		/// <summary>
		/// The name asked for at the next open; a number is appended when it is taken.
		/// </summary>
		public string ApplianceNamePrefix
		{
			set { applianceNamePrefix = value; }
		}

		/// <summary>
		/// The name this appliance was registered under.
		/// </summary>
		public string ApplianceName
		{
			get { return applianceName; }
		}

		/// <summary>
		/// An invisible appliance sees everything and publishes nothing about itself.
		/// </summary>
		public bool InvisibleAppliance
		{
			get { return invisibleAppliance; }
			set { invisibleAppliance = value; }
		}

		private void sharedDictionary_Opened(object sender, EventArgs e)
		{
			if (invisibleAppliance)
				return;
			string prefix = String.IsNullOrEmpty(applianceNamePrefix) ? Constants.DEFAULT_APPLICATION_ID : applianceNamePrefix;
			string path = Constants.SHAREDDICTIONARY_ROOT_APPLIANCES + sharedDictionary.Id.ToString() + "/";
			// This appliance's own name from an earlier connection does not count as taken.
			ArrayList taken = new ArrayList();
			foreach (SharedDictionary.Entry entry in (IEnumerable)sharedDictionary[Constants.SHAREDDICTIONARY_ROOT_APPLIANCES + "*/appliancename"])
				if (!entry.Path.StartsWith(path))
					taken.Add(entry.Value);
			applianceName = prefix;
			for (int i = 2; taken.Contains(applianceName); i++)
				applianceName = prefix + i;
			sharedDictionary[path + "appliancename"] = applianceName;
			sharedDictionary[path + "ip"] = GetAddress();
		}

		private static string GetAddress()
		{
			foreach (IPAddress address in Dns.GetHostAddresses(Dns.GetHostName()))
				if (address.AddressFamily == AddressFamily.InterNetwork)
					return address.ToString();
			return IPAddress.Loopback.ToString();
		}
	}
}
