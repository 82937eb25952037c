using System;
using System.Net;
using System.Threading;
using System.Windows.Forms;
using MeldaRel.Networking;
using MeldaRel.SharedPhidgets;
using Xunit;

// Every test shares the process's one dictionary connection, so they run one after another.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace MeldaRel.Tests
{
	/// <summary>
	/// Starts the stand-in server in-process on a free loopback port and connects to it.
	/// </summary>
	static class Shared
	{
		private static SharedDictionaryServer server;
		public static string Url;

		/// <summary>
		/// Opens the process's connection (ConnectionSingleton), and points Util.GetDefaultServer
		/// at the same server.
		/// </summary>
		public static SharedDictionary Open()
		{
			if (server == null)
			{
				server = new SharedDictionaryServer(IPAddress.Loopback, 0);
				server.Start();
				Url = "tcp://localhost:" + server.Port + "/";
				Environment.SetEnvironmentVariable("SHAREDDICTIONARY_URL", Url);
			}
			ConnectionSingleton.Instance.SetSharedDictionaryAddress(Url);
			ConnectionSingleton.Instance.OpenSharedDictionary();
			return ConnectionSingleton.Instance.GetSharedDictionary();
		}

		/// <summary>
		/// A second connection, playing a device or another appliance.
		/// </summary>
		public static SharedDictionary Device()
		{
			Open();
			SharedDictionary device = new SharedDictionary();
			device.Url = Url;
			device.Open();
			return device;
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
