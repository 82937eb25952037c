/*
 * Tests the networking layer against a second SharedDictionary acting as the device side. It
 * covers ConnectionManager's close and open cycle and how it registers the appliance under
 * /appliances/<id>. It covers DeviceManager's tracking of …/attached entries, and
 * DeviceDescription's reading of a device's entries and metadata. Device-side changes reach the
 * tested objects later, so they are waited for.
 */
using System.Collections;
using System.Collections.Generic;
using MeldaRel.Networking;
using MeldaRel.SharedPhidgets;
using Xunit;

namespace MeldaRel.Tests
{
	public class ConnectionTests
	{
		[Fact]
		public void ConnectionManagerOpensClosesAndRegistersTheAppliance()
		{
			Shared.Open();
			SharedDictionary device = Shared.Device();
			ConnectionManager manager = new ConnectionManager();
			SharedDictionary sd = manager.GetSharedDictionary();
			string own = "/appliances/" + sd.Id + "/appliancename";
			int opened = 0, closed = 0;
			sd.Opened += delegate { opened++; };
			sd.Closed += delegate { closed++; };

			manager.CloseConnection();
			// The manager's dictionary is open at the start, so closing it raises Closed once and
			// sets the status to Closed at once.
			Assert.Equal(1, closed);
			Assert.Equal(ConnectionStatus.Closed, sd.Status);
			// Closing also withdraws the appliance name, which the device side sees later.
			Shared.WaitFor(() => !device.Contains(own));

			// Another appliance holds the name, so this one gets a numbered name.
			device["/appliances/0d1e2f30-0000-0000-0000-000000000001/appliancename"] = Constants.DEFAULT_APPLICATION_ID;
			manager.SharedDictionaryURL = Shared.Url;
			manager.OpenConnection();
			Assert.Equal(1, opened);
			Assert.Equal(ConnectionStatus.Open, sd.Status);
			// With the plain default name held by the other appliance, this one takes the name
			// with "2" appended.
			Assert.Equal(Constants.DEFAULT_APPLICATION_ID + "2", ConnectionSingleton.Instance.ApplianceName);
			Shared.WaitFor(() => (string)device[own] == Constants.DEFAULT_APPLICATION_ID + "2");
			// Besides its name, the appliance publishes an ip entry as a string.
			Shared.WaitFor(() => device["/appliances/" + sd.Id + "/ip"] is string);

			manager.CloseConnection();
			Shared.WaitFor(() => !device.Contains(own));
			manager.InvisibleAppliance = true;
			try
			{
				manager.OpenConnection();
				// With InvisibleAppliance set, opening writes no appliance name.
				Assert.False(sd.Contains(own));
			}
			finally
			{
				// ConnectionSingleton is process-wide, so the flag and the foreign name are reset
				// even when the assert fails. Later tests then open a normal connection.
				manager.InvisibleAppliance = false;
				device.Remove("/appliances/0d1e2f30-0000-0000-0000-000000000001/appliancename");
			}
		}

		[Fact]
		public void DeviceManagerFollowsAttachedEntries()
		{
			Shared.Open();
			SharedDictionary device = Shared.Device();
			Shared.Publish(device, "/sharedphidgets/rfid/111", "attached", true);
			DeviceManager manager = new DeviceManager();
			// Enabled is set before InitComponentManager. The device published earlier is then
			// reported by Init itself, without waiting.
			manager.Enabled = true;
			List<string> attached = new List<string>();
			List<string> detached = new List<string>();
			manager.Attach += delegate(object s, DeviceManagerEventArgs e) { lock (attached) attached.Add(e.Device.Path); };
			manager.Detach += delegate(object s, DeviceManagerEventArgs e) { lock (detached) detached.Add(e.Device.Path); };
			manager.InitComponentManager();
			Assert.Equal(new[] { "/sharedphidgets/rfid/111" }, attached);

			device["/sharedphidgets/servo/222/attached"] = true;
			Shared.WaitFor(() => manager.Devices.Get("servo", "222") != null);
			// A new attached entry first adds the device to Devices, and Attach follows.
			Shared.WaitFor(() => { lock (attached) return attached.Contains("/sharedphidgets/servo/222"); });
			device["/sharedphidgets/servo/222/attached"] = false;
			// The attached entry turning false raises Detach.
			Shared.WaitFor(() => detached.Contains("/sharedphidgets/servo/222"));
			device.Remove("/sharedphidgets/rfid/111/attached");
			Shared.WaitFor(() => detached.Contains("/sharedphidgets/rfid/111"));
			// Removing the entry also raises Detach and drops the device from Devices.
			Assert.Null(manager.Devices.Get("rfid", "111"));

			device["/sharedphidgets/servo/222/attached"] = true;
			Shared.WaitFor(() => manager.Devices.Count == 1);
			detached.Clear();
			ConnectionSingleton.Instance.CloseSharedDictionary();
			// Closing the shared dictionary detaches every tracked device before it returns: here
			// only servo 222.
			Assert.Equal(new[] { "/sharedphidgets/servo/222" }, detached);
			Assert.Equal(0, manager.Devices.Count);
			device.Remove("/sharedphidgets/servo/222/attached");
		}

		[Fact]
		public void DeviceDescriptionReadsWhatTheDeviceWrote()
		{
			Shared.Open();
			SharedDictionary device = Shared.Device();
			string path = "/sharedphidgets/interfacekit/333/";
			device[path + "version"] = "1.2";
			device[path + "location"] = "old room";
			// Both location and metadata/location are written. Location reads "lab", so the
			// metadata entry wins over the plain one.
			device[path + "metadata/location"] = "lab";
			device[path + "owner"] = "ann";
			device[path + "metadata/simulation"] = true;
			device[path + "attached"] = true;

			DeviceDescription description = new DeviceDescription("interfacekit", "333");
			Shared.WaitFor(() => description.Attached);
			Assert.Equal("1.2", description.Version);
			Assert.Equal("lab", description.Location);
			Assert.Equal("ann", description.Owner);
			// A description with no keywords metadata gives an empty string rather than null.
			Assert.Equal("", description.Keywords);
			description.AddMetadata("keywords", "kit");
			Assert.Equal("kit", description.Keywords);
			Assert.True(description.MatchMetadata("simulation", true));
			Assert.False(description.HasMetadataKey("colour"));
			Hashtable metadata = description.GetMetadataHashtable();
			// The three entries are location, simulation and the added keywords; owner and version
			// are not metadata.
			Assert.Equal(3, metadata.Count);
			// Metadata values come back as strings, so the bool true reads as "True".
			Assert.Equal("True", metadata["simulation"]);
			Assert.Equal("lab", description.GetMetadata("location"));

			device[path + "attached"] = false;
			Shared.WaitFor(() => !description.Attached);
			// Reading path + "*" yields the entries under the device, and removing each one leaves
			// nothing of serial 333 behind.
			foreach (SharedDictionary.Entry entry in (IEnumerable)device[path + "*"])
				device.Remove(entry.Path);
		}
	}
}
