using System;
using System.Net;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Microsoft.Win32;
using MeldaRel.Networking;
using MeldaRel.SharedPhidgets;
using Xunit;

// Every test shares the process's one dictionary connection, so they run one after another.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace MeldaRel.Tests
{
	/// <summary>
	/// Starts the stand-in server in-process on a free loopback port and connects to it. Each
	/// test starts with Open, so it finds an empty dictionary.
	/// </summary>
	static class Shared
	{
		private static SharedDictionaryServer server;
		public static string Url;

		/// <summary>
		/// Starts a new, empty server and opens the process's connection (ConnectionSingleton) to
		/// it; Util.GetDefaultServer points at the same server.
		/// </summary>
		public static SharedDictionary Open()
		{
			ConnectionSingleton.Instance.CloseSharedDictionary();
			if (server != null)
				server.Stop();
			server = new SharedDictionaryServer(IPAddress.Loopback, 0);
			server.Start();
			Url = "tcp://localhost:" + server.Port + "/";
			Environment.SetEnvironmentVariable("SHAREDDICTIONARY_URL", Url);
			ConnectionSingleton.Instance.SetSharedDictionaryAddress(Url);
			ConnectionSingleton.Instance.OpenSharedDictionary();
			return ConnectionSingleton.Instance.GetSharedDictionary();
		}

		/// <summary>
		/// The process's own connection, which the components write through.
		/// </summary>
		public static SharedDictionary Dictionary
		{
			get { return ConnectionSingleton.Instance.GetSharedDictionary(); }
		}

		/// <summary>
		/// A second connection, playing a device or another appliance.
		/// </summary>
		public static SharedDictionary Device()
		{
			SharedDictionary device = new SharedDictionary();
			device.Url = Url;
			device.Open();
			return device;
		}

		/// <summary>
		/// Writes key/value pairs under a device path, as the device would, and waits until the
		/// process's own connection has them.
		/// </summary>
		public static void Publish(SharedDictionary device, string path, params object[] keysAndValues)
		{
			for (int i = 0; i < keysAndValues.Length; i += 2)
				device[path + "/" + keysAndValues[i]] = keysAndValues[i + 1];
			for (int i = 0; i < keysAndValues.Length; i += 2)
				WaitFor(() => Equals(Dictionary[path + "/" + keysAndValues[i]], keysAndValues[i + 1]));
		}

		/// <summary>
		/// A private field of a control, such as one of a skin's controls.
		/// </summary>
		public static T Field<T>(object owner, string name)
		{
			return (T)owner.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(owner);
		}

		/// <summary>
		/// Raises a control's MouseUp, as a person's click does.
		/// </summary>
		public static void MouseUp(Control control)
		{
			typeof(Control).GetMethod("OnMouseUp", BindingFlags.NonPublic | BindingFlags.Instance)
				.Invoke(control, new object[] { new MouseEventArgs(MouseButtons.Left, 1, 1, 1, 0) });
		}

		/// <summary>
		/// Reads the map position that the user saved, as MapPosition keeps it in the registry;
		/// the action returned puts it back as it was, or removes it when there was none.
		/// </summary>
		public static Action KeepMapPosition()
		{
			string[] names = { "bm_last_lat", "bm_last_lon", "bm_last_zoom" };
			RegistryKey key = Registry.CurrentUser.CreateSubKey("Software\\MeldaRel\\MapControl\\LastPosition");
			object[] values = Array.ConvertAll(names, name => key.GetValue(name));
			return delegate
			{
				for (int i = 0; i < names.Length; i++)
				{
					if (values[i] == null)
						key.DeleteValue(names[i], false);
					else
						key.SetValue(names[i], values[i]);
				}
				key.Close();
			};
		}

		/// <summary>
		/// Waits, pumping the UI thread's messages, until the condition holds.
		/// </summary>
		public static void WaitFor(Func<bool> condition)
		{
			DateTime deadline = DateTime.Now.AddSeconds(5);
			while (!condition())
			{
				Assert.True(DateTime.Now < deadline, "timed out");
				Application.DoEvents();
				Thread.Sleep(10);
			}
		}
	}
}
