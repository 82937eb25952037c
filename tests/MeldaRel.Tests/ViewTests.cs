/*
 * Exercises the views that show a shared-dictionary device: UniversalSkin, UniversalSkinSmall,
 * UniversalSkinWindow, DeviceContainer and several device skins. Each test publishes a device's
 * entries through a second dictionary from Shared.Device, binds a view or component to that device
 * path, then changes entries and waits for the labels to follow. A view panel is inspected by
 * taking its first child. Components are watched through their Disposed events to show that a view
 * releases the component it created when it is replaced or closed.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using MeldaRel.Networking;
using MeldaRel.SharedPhidgets;
using MeldaRel.SharedPhidgets.Utilities;
using Xunit;

namespace MeldaRel.Tests
{
	public class ViewTests
	{
		/// <summary>
		/// The control a view panel shows, and its component when it is a skin.
		/// </summary>
		static Control Shown(Control owner, string panel)
		{
			// Taking the first child throws on an empty panel, which is why the tests check empty
			// panels through Controls directly.
			return Shared.Field<Panel>(owner, panel).Controls[0];
		}

		static BaseComponent ComponentOf(Control skin)
		{
			// The cast throws for a control that is not a component skin.
			return ((IComponentSkin)skin).BaseComponent;
		}

		[Fact]
		public void UniversalSkinShowsEachDeviceType()
		{
			Shared.Open();
			SharedDictionary device = Shared.Device();
			// Flat triples of path suffix, expected skin type and the count entries that skin
			// needs, read three at a time by the loop. Interfacekit 302 differs from 301 only in
			// its counts (two inputs, one sensor, no outputs), and it must get the circular touch
			// skin.
			object[] devices = {
				"interfacekit/301", typeof(InterfaceKitSkin), new object[] { "inputscount", 3, "outputscount", 2, "sensorscount", 2 },
				"interfacekit/302", typeof(CircularTouchSkin), new object[] { "inputscount", 2, "sensorscount", 1 },
				"rfid/303", typeof(RFIDSkin), new object[0],
				"servo/304", typeof(ServoSkin), new object[] { "servoscount", 1 },
				"textlcd/305", typeof(TextLCDSkin), new object[] { "rowcount", 2, "columncount", 20 },
				"encoder/306", typeof(EncoderSkin), new object[] { "encoderscount", 1 },
				"weightsensor/307", typeof(WeightSensorSkin), new object[0],
				"accelerometer/308", typeof(AccelerometerSkin), new object[] { "axescount", 3 },
				"led/309", typeof(LEDSkin), new object[] { "ledscount", 8 },
				"graphiclcd/310", typeof(GraphicLCDSkin), new object[] { "width", 320, "height", 240 },
				"gps/311", typeof(GPSSkin), new object[0],
				"gsmgateway/312", typeof(GSMGatewaySkin), new object[0],
				"motorcontrol/313", typeof(MotorControlSkin), new object[] { "motorscount", 1 },
			};
			using (Form form = new Form())
			{
				UniversalSkin universal = new UniversalSkin();
				form.Controls.Add(universal);
				form.Show();
				BaseComponent previous = null;
				bool previousDisposed = false;
				for (int i = 0; i < devices.Length; i += 3)
				{
					string path = "/sharedphidgets/" + devices[i];
					List<object> keys = new List<object>((object[])devices[i + 2]);
					// Counts are published first and attached last, so the device is fully
					// described before it is marked attached.
					keys.AddRange(new object[] { "attached", true });
					Shared.Publish(device, path, keys.ToArray());
					universal.SetDevice(path);

					Control skin = Shown(universal, "panelPhidgetSkin");
					Assert.Equal(devices[i + 1], skin.GetType());
					Assert.Equal(Util.GetSerialFromPath(path), ComponentOf(skin).DeviceDescription.SerialNumber);
					Assert.True(ComponentOf(skin).Attached);
					// The circular touch skin is titled "Phidget CircularTouch" instead of the
					// name derived from its interfacekit path.
					string name = skin is CircularTouchSkin ? "Phidget CircularTouch" : Util.GetComponentFullNameByPath(path);
					Assert.StartsWith(name + ", Serial: " + Util.GetSerialFromPath(path), Shared.Field<Label>(universal, "labelPhidgetText").Text);
					Assert.NotNull(Shared.Field<PictureBox>(universal, "pictureBoxImage").Image);
					Assert.False(Shared.Field<Panel>(universal, "panelNA").Visible);
					// The skin it replaces goes with its component.
					Assert.True(previous == null || previousDisposed);
					previous = ComponentOf(skin);
					previousDisposed = false;
					// Watches the component just shown, so the next pass, or the N/A case below,
					// can check that it was disposed.
					previous.Disposed += delegate { previousDisposed = true; };
				}

				// A device of a type without a component clears the last skin and shows N/A.
				Shared.Publish(device, "/sharedphidgets/temperature/320", "attached", true);
				universal.SetDevice("/sharedphidgets/temperature/320");
				Assert.True(previousDisposed);
				Assert.Empty(Shared.Field<Panel>(universal, "panelPhidgetSkin").Controls);
				Assert.True(Shared.Field<Panel>(universal, "panelNA").Visible);

				// Servo 321 is published detached. Switching to it from servo 304 must show N/A
				// instead of keeping the old skin.
				Shared.Publish(device, "/sharedphidgets/servo/321", "attached", false);
				universal.SetDevice("/sharedphidgets/servo/304");
				universal.SetDevice("/sharedphidgets/servo/321");
				Assert.True(Shared.Field<Panel>(universal, "panelNA").Visible);
			}
		}

		[Fact]
		public void EncoderAndItsSkin()
		{
			Shared.Open();
			SharedDictionary device = Shared.Device();
			string path = "/sharedphidgets/encoder/331";
			// Two encoders, with only position 1 given a value, so label 1 reads 40 as soon as the
			// encoder is bound.
			Shared.Publish(device, path, "encoderscount", 2, "position/1", 40, "attached", true);
			Encoder encoder = new Encoder();
			IndexSensorChangeEventArgs change = null;
			encoder.PositionChange += delegate(object s, IndexSensorChangeEventArgs e) { change = e; };
			using (Form form = new Form())
			{
				EncoderSkin skin = new EncoderSkin();
				form.Controls.Add(skin);
				form.Show();
				skin.Encoder = encoder;
				encoder.FilterSerialSingle = "331";
				Label[] labels = Shared.Field<Label[]>(skin, "positionLabels");
				Assert.Equal(2, labels.Length);
				Assert.Equal("Encoder 1: 40", labels[1].Text);

				// The change must reach both the label and the PositionChange event, with index 0
				// and value -12.
				device[path + "/position/0"] = -12;
				Shared.WaitFor(() => labels[0].Text == "Encoder 0: -12");
				Assert.Equal(0, change.Index);
				Assert.Equal(-12, change.Value);
				// When the device is detached, the group box title must report it instead of the
				// positions.
				device[path + "/attached"] = false;
				Shared.WaitFor(() => Shared.Field<ExpandableGroupBox>(skin, "groupBoxEncoder").Text == "Encoder - Not Attached");
			}
			encoder.Dispose();
		}

		[Fact]
		public void WeightSensorAndItsSkin()
		{
			Shared.Open();
			SharedDictionary device = Shared.Device();
			string path = "/sharedphidgets/weightsensor/332";
			Shared.Publish(device, path, "weight", 1.5, "attached", true);
			WeightSensor sensor = new WeightSensor();
			sensor.FilterSerialSingle = "332";
			using (Form form = new Form())
			{
				WeightSensorSkin skin = new WeightSensorSkin();
				form.Controls.Add(skin);
				form.Show();
				skin.BaseComponent = sensor;
				Label weight = Shared.Field<Label>(skin, "labelWeight");
				// Expected text uses the current culture's number format, e.g. "1.500 kg" where
				// the decimal separator is a dot.
				Assert.Equal(1.5.ToString("0.000") + " kg", weight.Text);
				device[path + "/weight"] = 2.25;
				Shared.WaitFor(() => weight.Text == 2.25.ToString("0.000") + " kg");
			}
			sensor.Dispose();
		}

		[Fact]
		public void GPSAndItsSkin()
		{
			Shared.Open();
			SharedDictionary device = Shared.Device();
			string path = "/sharedphidgets/gps/333";
			Shared.Publish(device, path, "latitude", 46.5, "longitude", 6.25, "altitude", 380.0, "attached", true);
			GPS gps = new GPS();
			gps.FilterSerialSingle = "333";
			int changes = 0;
			gps.PositionChange += delegate { changes++; };
			using (Form form = new Form())
			{
				GPSSkin skin = new GPSSkin();
				form.Controls.Add(skin);
				form.Show();
				skin.GPS = gps;
				Assert.StartsWith("Latitude: " + 46.5.ToString("0.000000"), Shared.Field<Label>(skin, "labelLatitude").Text);
				Assert.Equal("Altitude: " + 380.0.ToString("0.0") + " m", Shared.Field<Label>(skin, "labelAltitude").Text);
				device[path + "/longitude"] = -0.125;
				Shared.WaitFor(() => Shared.Field<Label>(skin, "labelLongitude").Text.StartsWith("Longitude: " + (-0.125).ToString("0.000000")));
				// Only the longitude change after binding may count. The values published before
				// the GPS object existed must not raise PositionChange.
				Assert.Equal(1, changes);
			}
			gps.Dispose();
		}

		[Fact]
		public void CircularTouchSkinShowsTouchAndPosition()
		{
			Shared.Open();
			SharedDictionary device = Shared.Device();
			string path = "/sharedphidgets/interfacekit/334";
			// Sensor 0 holds the position and only input 1 is set, which the skin must show as
			// near. Setting input 0 must turn it into touched.
			Shared.Publish(device, path, "inputscount", 2, "sensorscount", 1, "sensor/0", 250, "input/1", true, "attached", true);
			InterfaceKit kit = new InterfaceKit();
			kit.DeviceDescription = new DeviceDescription("interfacekit", "334");
			using (Form form = new Form())
			{
				CircularTouchSkin skin = new CircularTouchSkin();
				form.Controls.Add(skin);
				form.Show();
				skin.InterfaceKit = kit;
				Label label = Shared.Field<Label>(skin, "labelPosition");
				Assert.Equal("Position: 250, near", label.Text);
				device[path + "/input/0"] = true;
				device[path + "/sensor/0"] = 750;
				Shared.WaitFor(() => label.Text == "Position: 750, touched");
				device[path + "/attached"] = false;
				// Once the device is detached, the near or touched word must go and only the last
				// position remains.
				Shared.WaitFor(() => label.Text == "Position: 750");
			}
			kit.Dispose();
		}

		[Fact]
		public void UniversalSkinSmallGivesEachView()
		{
			Shared.Open();
			SharedDictionary device = Shared.Device();
			string path = "/sharedphidgets/servo/341";
			// Servo 341 has a numeric position and one metadata entry, so every view has something
			// to show. Gateway 342 has only a string value.
			Shared.Publish(device, path, "servoscount", 1, "servoposition/0", 90.0, "metadata/location", "Lab", "attached", true);
			Shared.Publish(device, "/sharedphidgets/gsmgateway/342", "signalstrength", "80%", "attached", true);
			using (Form form = new Form())
			{
				UniversalSkinSmall small = new UniversalSkinSmall();
				form.Controls.Add(small);
				form.Show();
				small.SetDevice(path, VisualizationType.GraphicalSkin);
				ServoSkin skin = Assert.IsType<ServoSkin>(Shown(small, "panel"));
				Assert.Equal("341", skin.Servo.DeviceDescription.SerialNumber);
				bool disposed = false;
				skin.Servo.Disposed += delegate { disposed = true; };

				// Another view replaces the skin and releases its component.
				small.SetDevice(path, VisualizationType.Graph);
				Assert.True(disposed);
				Assert.Single(Shared.Field<Panel>(small, "panel").Controls);
				// The graph must follow the servo position entry.
				Assert.Equal(path + "/servoposition/0", Assert.IsType<GraphSkin>(Shown(small, "panel")).Path);

				small.SetDevice(path, VisualizationType.Dictionary);
				ListView entries = Shared.Field<ListView>(Shown(small, "panel"), "listView");
				// The dictionary view must list keys relative to the device path, with 90.0 shown
				// as "90", and follow later changes.
				Assert.Contains(entries.Items.Cast<ListViewItem>(), item => item.Text == "servoposition/0" && item.SubItems[1].Text == "90");
				device[path + "/servoposition/0"] = 45.0;
				Shared.WaitFor(() => entries.Items.Cast<ListViewItem>().Any(item => item.Text == "servoposition/0" && item.SubItems[1].Text == "45"));

				small.SetDevice(path, VisualizationType.Metadata);
				entries = Shared.Field<ListView>(Shown(small, "panel"), "listView");
				// The metadata view must list only metadata entries, without the metadata/ prefix.
				Assert.Equal(new[] { "location", "Lab" }, new[] { entries.Items[0].Text, entries.Items[0].SubItems[1].Text });
				Assert.Single(entries.Items);

				// A device without a numeric entry has no graph, and a type without a component
				// no skin.
				small.SetDevice("/sharedphidgets/gsmgateway/342", VisualizationType.Graph);
				Assert.True(Shared.Field<Panel>(small, "panelNA").Visible);
				Assert.Empty(Shared.Field<Panel>(small, "panel").Controls);
				small.SetDevice("/sharedphidgets/servo/341", VisualizationType.GraphicalSkin);
				Assert.False(Shared.Field<Panel>(small, "panelNA").Visible);
				// The type-and-serial overload, given a type with no component, must show N/A.
				small.SetDevice("temperature", "343", VisualizationType.GraphicalSkin);
				Assert.True(Shared.Field<Panel>(small, "panelNA").Visible);
			}
		}

		[Fact]
		public void UniversalSkinWindowShowsTheChosenView()
		{
			Shared.Open();
			SharedDictionary device = Shared.Device();
			string path = "/sharedphidgets/servo/351";
			Shared.Publish(device, path, "servoscount", 1, "attached", true);
			UniversalSkinWindow window = new UniversalSkinWindow();
			// The device is set before Show. The title must combine the full type name with the
			// serial in brackets.
			window.SetDevice(path, VisualizationType.GraphicalSkin);
			window.Show();
			Assert.Equal("Phidget Servo (351)", window.Text);
			ServoSkin skin = Assert.IsType<ServoSkin>(Shown(Shared.Field<UniversalSkinSmall>(window, "universalSkinSmall"), "panel"));
			Assert.True(skin.Servo.Attached);

			TrackBar transparency = Shared.Field<TrackBar>(window, "trackBarTransparency");
			transparency.Value = 50;
			// Setting Value does not raise Scroll, so OnScroll is invoked by reflection. A value
			// of 50 must give an opacity of 0.5.
			typeof(TrackBar).GetMethod("OnScroll", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(transparency, new object[] { EventArgs.Empty });
			Assert.Equal(0.5, window.Opacity);
			Shared.Field<CheckBox>(window, "checkBoxStayOnTop").Checked = true;
			Assert.True(window.TopMost);

			// Closing the window releases the component.
			bool disposed = false;
			skin.Servo.Disposed += delegate { disposed = true; };
			window.Close();
			Assert.True(disposed);
		}

		[Fact]
		public void DeviceContainerShowsTheDeviceAndOpensItsViews()
		{
			Shared.Open();
			SharedDictionary device = Shared.Device();
			string path = "/sharedphidgets/interfacekit/361";
			Shared.Publish(device, path, "inputscount", 2, "outputscount", 2, "sensorscount", 2, "sensitivity/0", 20, "sensor/0", 300, "metadata/location", "Lab", "attached", true);
			using (Form form = new Form())
			{
				DeviceContainer card = new DeviceContainer();
				card.ShowChangeSerialBox = true;
				form.Controls.Add(card);
				form.Show();
				card.SetDevice(path);
				Assert.Equal("Phidget InterfaceKit", Shared.Field<Label>(card, "labelType").Text);
				Assert.Equal("361", Shared.Field<Label>(card, "labelSerial").Text);
				Assert.NotNull(Shared.Field<PictureBox>(card, "pictureBoxImage").Image);
				Label attached = Shared.Field<Label>(card, "labelAttached");
				Assert.Equal("Attached", attached.Text);
				device[path + "/attached"] = false;
				Shared.WaitFor(() => attached.Text == "Detached");
				device[path + "/attached"] = true;
				Shared.WaitFor(() => attached.Text == "Attached");
				// Removing the attached entry must also read as detached, the same as setting it
				// to false.
				device.Remove(path + "/attached");
				Shared.WaitFor(() => attached.Text == "Detached");

				// Each menu entry opens its view of the device in a window of its own.
				string[] items = { "interfaceSkinToolStripMenuItem", "graphPlotifAvailableToolStripMenuItem", "sharedDictionaryModelToolStripMenuItem", "metadataToolStripMenuItem" };
				// Menu items and expected view types are paired by index. The last two items each
				// open a DictionaryView.
				Type[] views = { typeof(InterfaceKitSkin), typeof(GraphSkin), typeof(DictionaryView), typeof(DictionaryView) };
				for (int i = 0; i < items.Length; i++)
				{
					Shared.Field<ToolStripMenuItem>(card, items[i]).PerformClick();
					// Single needs exactly one open window, which is why each pass closes its
					// window at the end.
					UniversalSkinWindow window = Application.OpenForms.OfType<UniversalSkinWindow>().Single();
					Assert.True(window.Visible);
					Assert.Equal("Phidget InterfaceKit (361)", window.Text);
					Control view = Shown(Shared.Field<UniversalSkinSmall>(window, "universalSkinSmall"), "panel");
					Assert.IsType(views[i], view);
					// The graph must pick sensor/0, not sensitivity/0, even though both are
					// numeric.
					Assert.True(!(view is GraphSkin) || ((GraphSkin)view).Path == path + "/sensor/0");
					window.Close();
				}
				Shared.Field<ToolStripMenuItem>(card, "simulationToolStripMenuItem").PerformClick();
				Form simulation = Application.OpenForms.OfType<MeldaRel.SharedPhidgets.Simulation.SimulationWindow>().Single();
				Assert.IsType<MeldaRel.SharedPhidgets.Simulation.SimulationInterfaceKit>(simulation.Controls[0]);
				simulation.Close();

				// A serial typed into the menu is announced and rebinds the card's component.
				InterfaceKit kit = new InterfaceKit();
				kit.DeviceDescription = new DeviceDescription("interfacekit", "361");
				card.BaseComponent = kit;
				SerialChangeEventArgs change = null;
				card.SerialChange += delegate(object s, SerialChangeEventArgs e) { change = e; };
				Shared.Publish(device, "/sharedphidgets/interfacekit/362", "attached", true);
				ToolStripTextBox serial = Shared.Field<ToolStripTextBox>(card, "toolStripTextBoxSerial");
				serial.Text = "362";
				// OnKeyDown is invoked by reflection with Return to stand in for pressing Enter in
				// the serial box.
				typeof(ToolStripControlHost).GetMethod("OnKeyDown", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(serial, new object[] { new KeyEventArgs(Keys.Return) });
				// The event must carry the type, the new serial and the previous serial. The bound
				// component must then be attached to serial 362.
				Assert.Equal(new[] { "interfacekit", "362", "361" }, new[] { change.Type, change.Serial, change.PreviousSerial });
				Assert.Equal("362", kit.DeviceDescription.SerialNumber);
				Assert.True(kit.Attached);
				Assert.Equal("362", Shared.Field<Label>(card, "labelSerial").Text);
				Assert.Equal("Attached", attached.Text);
				kit.Dispose();
			}
		}
	}
}
