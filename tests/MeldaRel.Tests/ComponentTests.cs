/*
 * Tests four shared-phidget components (InterfaceKit, TextLCD, RFID and TagManager) against a
 * second SharedDictionary that acts as the device, and the skins of the first three. Each test
 * publishes a device's entries under /sharedphidgets/<kind>/<serial> and binds a component to that
 * path. It then checks both directions. Entries the device side writes must reach the component's
 * properties, events and skin controls, and settings made on the component must appear as set…
 * entries in Shared.Dictionary. Device-side changes are awaited with Shared.WaitFor and event
 * lists are locked, while component-side writes are asserted at once; each test uses its own
 * serial.
 */
using System.Collections.Generic;
using System.Threading;
using System.Windows.Forms;
using MeldaRel.Networking;
using MeldaRel.SharedPhidgets;
using MeldaRel.SharedPhidgets.Utilities;
using Xunit;

namespace MeldaRel.Tests
{
	public class ComponentTests
	{
		[Fact]
		public void InterfaceKitFollowsTheDevice()
		{
			Shared.Open();
			SharedDictionary device = Shared.Device();
			string path = "/sharedphidgets/interfacekit/101";
			// Entries go in as name/value pairs under the path. The counts size the kit's
			// collections (two inputs, one sensor, as asserted below), and attached is written
			// last.
			Shared.Publish(device, path, "inputscount", 2, "outputscount", 2, "sensorscount", 1, "input/1", true, "sensor/0", 300, "attached", true);
			InterfaceKit kit = new InterfaceKit();
			List<string> events = new List<string>();
			// Each event is stored as one string, such as "input0True" from index 0 and the bool's
			// ToString. The lists are locked because these events come from another thread than
			// the test's.
			kit.InputChange += delegate(object s, BitStateChangeEventArgs e) { lock (events) events.Add("input" + e.Index + e.State); };
			kit.OutputChange += delegate(object s, BitStateChangeEventArgs e) { lock (events) events.Add("output" + e.Index + e.State); };
			kit.SensorChange += delegate(object s, IndexSensorChangeEventArgs e) { lock (events) events.Add("sensor" + e.Index + "=" + e.Value); };
			// Setting DeviceDescription binds the kit. The asserts that follow read the published
			// state without waiting, so binding fills the kit at once.
			kit.DeviceDescription = new DeviceDescription("interfacekit", "101");

			Assert.True(kit.Attached);
			Assert.Equal(2, kit.Inputs.Count);
			Assert.Equal(1, kit.Sensors.Count);
			Assert.True(kit.Inputs[1].State);
			Assert.Equal(300, kit.Sensors[0].Value);
			device[path + "/input/0"] = true;
			device[path + "/sensor/0"] = 512;
			// Device-side writes arrive later, so the test waits until both the input and the
			// sensor events are recorded.
			Shared.WaitFor(() => events.Contains("input0True") && events.Contains("sensor0=512"));

			// Setting an output's State writes a setoutput/1 request in the component's own
			// dictionary rather than the output entry.
			kit.Outputs[1].State = true;
			Assert.Equal(true, Shared.Dictionary[path + "/setoutput/1"]);
			device[path + "/output/1"] = true;
			// After the device confirms by writing output/1, the test expects two "output1True"
			// events in all.
			Shared.WaitFor(() => events.FindAll(x => x == "output1True").Count == 2);

			// ActivateOutput(0, 100) writes true to setoutput/0 at once, and with no further call
			// the entry later returns to false.
			kit.ActivateOutput(0, 100);
			Assert.Equal(true, Shared.Dictionary[path + "/setoutput/0"]);
			// false.Equals is used because the entry is an object, and this comparison does not
			// throw while it is missing or null.
			Shared.WaitFor(() => false.Equals(Shared.Dictionary[path + "/setoutput/0"]));
			kit.Dispose();
		}

		[Fact]
		public void InterfaceKitSkinShowsAndOperatesTheKit()
		{
			Shared.Open();
			SharedDictionary device = Shared.Device();
			string path = "/sharedphidgets/interfacekit/102";
			// The counts decide how many controls the skin builds: three input labels, two output
			// boxes and four sensor bars. Input 0 and output 1 start on, and sensor 3 reads 300.
			Shared.Publish(device, path, "inputscount", 3, "outputscount", 2, "sensorscount", 4, "input/0", true, "output/1", true, "sensor/3", 300, "attached", true);
			InterfaceKit kit = new InterfaceKit();
			kit.DeviceDescription = new DeviceDescription("interfacekit", "102");
			using (Form form = new Form())
			{
				InterfaceKitSkin skin = new InterfaceKitSkin();
				form.Controls.Add(skin);
				form.Show();
				// The asserts right after this assignment expect every control to exist and show
				// the kit's state, so assigning BaseComponent builds and fills them.
				skin.BaseComponent = kit;

				Assert.Contains("102", Shared.Field<ExpandableGroupBox>(skin, "InterfaceKitGroupBox").Text);
				Label[] inputs = Shared.Field<Label[]>(skin, "inputLabels");
				CheckBox[] outputs = Shared.Field<CheckBox[]>(skin, "outputCheckBoxes");
				Assert.Equal(3, inputs.Length);
				Assert.Equal(2, outputs.Length);
				Assert.Equal(4, Shared.Field<AdvancedTrackBar[]>(skin, "sensorTrackBars").Length);
				Label reading = Shared.Field<Label[]>(skin, "sensorLabels")[3];
				Assert.Equal("300", reading.Text);
				// The sensor readings are placed in sensorsPanel, not directly on the skin.
				Assert.Same(Shared.Field<Panel>(skin, "sensorsPanel"), reading.Parent);
				// Coral is the colour the skin gives an input that is on.
				Assert.Equal(System.Drawing.Color.Coral, inputs[0].BackColor);
				Assert.True(outputs[1].Checked);

				device[path + "/input/2"] = true;
				Shared.WaitFor(() => inputs[2].BackColor == System.Drawing.Color.Coral);
				outputs[1].Checked = false;
				// The request is written once MouseUp is raised on the box, and it carries the
				// box's new Checked value, false.
				Shared.MouseUp(outputs[1]);
				Assert.Equal(false, Shared.Dictionary[path + "/setoutput/1"]);

				device[path + "/attached"] = false;
				// Once attached turns false the output boxes are disabled.
				Shared.WaitFor(() => !outputs[1].Enabled);
			}
			kit.Dispose();
		}

		[Fact]
		public void TextLCDAndItsSkin()
		{
			Shared.Open();
			SharedDictionary device = Shared.Device();
			string path = "/sharedphidgets/textlcd/103";
			// The text starts empty, and the cursor and blink flags are published so they can be
			// read back below.
			Shared.Publish(device, path, "rowcount", 2, "columncount", 20, "cursor", true, "cursorblink", false, "text", "", "attached", true);
			TextLCD lcd = new TextLCD();
			string shown = null;
			lcd.TextChange += delegate(object s, TextLCDEventArgs e) { shown = e.Display; };
			// FilterSerialSingle binds by serial alone. Attached being true right after shows the
			// binding happens at once.
			lcd.FilterSerialSingle = "103";
			Assert.True(lcd.Attached);
			// Attaching writes a request to turn the backlight on.
			Assert.Equal(true, Shared.Dictionary[path + "/set/backlight"]);
			Assert.Equal(2, lcd.NumRows);
			Assert.Equal(20, lcd.NumColumns);
			Assert.True(lcd.Cursor);
			Assert.False(lcd.CursorBlink);

			using (Form form = new Form())
			{
				TextLCDSkin skin = new TextLCDSkin();
				form.Controls.Add(skin);
				form.Show();
				skin.BaseComponent = lcd;
				device[path + "/text"] = "Hello from the device";
				Shared.WaitFor(() => shown == "Hello from the device");
				// The same device text reaches both the TextChange event and the skin's matrix
				// display.
				Shared.WaitFor(() => Shared.Field<MatrixControl>(skin, "matrixControl").ScreenText == "Hello from the device");

				Shared.Field<TextBox>(skin, "textBoxDisplay").Text = "typed";
				// Typing in the skin's text box writes set/text at once, with no button press.
				Assert.Equal("typed", Shared.Dictionary[path + "/set/text"]);
				// The display's own echo of text written by this connection raises nothing.
				lcd.Display = "own";
				// The write goes through Shared.Dictionary, the component's own connection, so it
				// is what the display's echo would look like.
				Shared.Dictionary[path + "/text"] = "own";
				Thread.Sleep(200);
				Application.DoEvents();
				// The sleep and DoEvents give any event time to arrive. shown still holding the
				// device's earlier text proves none did.
				Assert.Equal("Hello from the device", shown);
			}
			lcd.Dispose();
		}

		[Fact]
		public void RFIDAndItsSkin()
		{
			Shared.Open();
			SharedDictionary device = Shared.Device();
			string path = "/sharedphidgets/rfid/104";
			Shared.Publish(device, path, "antenna", true, "led", false, "externalled", false, "externaloutput", false, "attached", true);
			RFID rfid = new RFID();
			List<string> tags = new List<string>();
			rfid.Tag += delegate(object s, RFIDTagEventArgs e) { lock (tags) tags.Add("found " + e.Tag); };
			rfid.TagLost += delegate(object s, RFIDTagEventArgs e) { lock (tags) tags.Add("lost " + e.Tag); };
			using (Form form = new Form())
			{
				RFIDSkin skin = new RFIDSkin();
				form.Controls.Add(skin);
				form.Show();
				skin.RFID = rfid;
				rfid.DeviceDescription = new DeviceDescription("rfid", "104");
				// Of the published outputs only antenna is true, so checkBoxOutput0 being checked
				// shows the skin reflects the antenna state.
				Assert.True(Shared.Field<CheckBox>(skin, "checkBoxOutput0").Checked);

				device[path + "/tag"] = "0102abcd";
				// The same tag is written twice, and each write must raise its own Tag event.
				device[path + "/tag"] = "0102abcd";
				device[path + "/taglost"] = "0102abcd";
				Shared.WaitFor(() => tags.Count == 3);
				// The three events keep the order of the writes: found, found, lost.
				Assert.Equal(new[] { "found 0102abcd", "found 0102abcd", "lost 0102abcd" }, tags);
				// The label shows the latest event, while the history box keeps the earlier found
				// line.
				Shared.WaitFor(() => Shared.Field<Label>(skin, "lblTag").Text == "Tag Lost: 0102abcd");
				Assert.Contains("Tag Found: 0102abcd", Shared.Field<TextBox>(skin, "textBoxHistory").Text);

				CheckBox led = Shared.Field<CheckBox>(skin, "checkBoxOutput1");
				led.Checked = true;
				Shared.MouseUp(led);
				// Clicking the LED box writes only a set/led request.
				Assert.Equal(true, Shared.Dictionary[path + "/set/led"]);
				device[path + "/led"] = true;
				// rfid.LED follows the device's led entry, so it turns true only after the device
				// side writes it.
				Shared.WaitFor(() => rfid.LED);
				rfid.ExternalOutput = true;
				// Setting ExternalOutput in code writes its request at once, just as the skin
				// does.
				Assert.Equal(true, Shared.Dictionary[path + "/set/externaloutput"]);
			}
			rfid.Dispose();
		}

		[Fact]
		public void TagManagerAssignsAndFindsTags()
		{
			Shared.Open();
			SharedDictionary device = Shared.Device();
			string path = "/sharedphidgets/rfid/105";
			Shared.Publish(device, path, "attached", true);
			TagManager manager = new TagManager();
			RFID rfid = new RFID();
			rfid.FilterSerialSingle = "105";
			manager.RFID = rfid;
			FoundTagEventArgs found = null;
			manager.FoundTag += delegate(object s, FoundTagEventArgs e) { found = e; };

			manager.AddTag("77aa", "Lamp", TaggingType.Device);
			// AddTag stores the tag under /sharedphidgets/tagging/<tag> as the type's lowercase
			// name in brackets followed by the value.
			Assert.Equal("[device]Lamp", Shared.Dictionary["/sharedphidgets/tagging/77aa"]);
			device[path + "/tag"] = "77aa";
			Shared.WaitFor(() => found != null);
			Assert.Equal("Lamp", found.Value);
			// A tag the reader reports is looked up, and FoundTag carries the value and the type
			// parsed back out of that string.
			Assert.Equal(TaggingType.Device, found.Type);

			// The tagging entry is written from the device side, and the manager reads it as one
			// of its own.
			Shared.Publish(device, "/sharedphidgets/tagging", "88bb", "[person]Ann");
			Assert.Equal(TaggingType.Person, manager.EvaluateTag("88bb"));
			Assert.Equal("Ann", manager.GetValueOfTag("88bb"));
			Assert.True(manager.FindTag("88bb"));
			manager.ClearTag("88bb");
			Assert.False(manager.FindTag("88bb"));
			// After ClearTag the tag is not found, and EvaluateTag falls back to Unknown.
			Assert.Equal(TaggingType.Unknown, manager.EvaluateTag("88bb"));
			// Clearing 77aa keeps this test's tag out of later tests, since the tagging path does
			// not depend on a serial.
			manager.ClearTag("77aa");
			rfid.Dispose();
		}

		[Fact]
		public void ComponentsBindAndFollowAttachment()
		{
			Shared.Open();
			SharedDictionary device = Shared.Device();
			string path = "/sharedphidgets/textlcd/106";
			TextLCD lcd = new TextLCD();
			int attaches = 0, detaches = 0;
			lcd.Attach += delegate { attaches++; };
			lcd.Detach += delegate { detaches++; };
			// AutoAttach binds to a textlcd once one appears.
			lcd.AutoAttach = true;
			// With AutoAttach set and no textlcd published yet, no description is bound.
			Assert.Null(lcd.DeviceDescription);
			device[path + "/attached"] = true;
			Shared.WaitFor(() => lcd.Attached);
			Assert.Equal("106", lcd.DeviceDescription.SerialNumber);
			// AutoAttach set while the device is attached binds it once. The dispatch thread meets
			// the setter only now and then, hence fifty components.
			int laterAttaches = 0;
			List<TextLCD> later = new List<TextLCD>();
			for (int i = 0; i < 50; i++)
			{
				TextLCD other = new TextLCD();
				other.Attach += delegate { Interlocked.Increment(ref laterAttaches); };
				other.AutoAttach = true;
				later.Add(other);
			}
			Thread.Sleep(200); // their Enter notifications go through
			// Each of the fifty components attaches exactly once. A double attach would push the
			// count past 50, and a missed one would leave it short.
			Assert.Equal(50, laterAttaches);
			later.ForEach(x => x.Dispose());

			device[path + "/attached"] = false;
			Shared.WaitFor(() => !lcd.Attached);
			device[path + "/attached"] = true;
			Shared.WaitFor(() => lcd.Attached);
			// Removing the attached entry counts as a detach, just as false does. That gives two
			// detaches, against two attaches: the first and the re-attach.
			device.Remove(path + "/attached");
			Shared.WaitFor(() => detaches == 2);
			Assert.Equal(2, attaches);
			lcd.Dispose();
		}
	}
}
