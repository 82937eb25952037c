/*
 * Tests device components (Servo, MotorControl, GSMGateway, Accelerometer, LED and GraphicLCD)
 * with their skins, and GraphSkin's plot of one entry. A device is published on the device-side
 * dictionary and the component is bound by DeviceDescription or FilterSerialSingle. The test then
 * checks incoming values, clamping, and the set… entries written when skin controls change. Skin
 * fields are reached by name through Shared.Field. Protected Control methods are invoked by
 * reflection to raise clicks and mouse strokes as a person would.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;
using MeldaRel.Networking;
using MeldaRel.SharedPhidgets;
using MeldaRel.SharedPhidgets.Utilities;
using Xunit;
using IPointList = ZedGraph.IPointList;
using LineItem = ZedGraph.LineItem;

namespace MeldaRel.Tests
{
	public class DeviceTests
	{
		/// <summary>
		/// Raises a picture's Click, as a person's click does.
		/// </summary>
		static void Click(Control control)
		{
			// PictureBox has no PerformClick, so the protected OnClick is called through
			// reflection, which runs the Click handlers.
			typeof(Control).GetMethod("OnClick", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(control, new object[] { EventArgs.Empty });
		}

		static void Mouse(Control control, string method, int x, int y)
		{
			// The method is named by the caller, for example OnMouseDown. The event carries the
			// left button, one click, the given point and no wheel delta.
			typeof(Control).GetMethod(method, BindingFlags.NonPublic | BindingFlags.Instance)
				.Invoke(control, new object[] { new MouseEventArgs(MouseButtons.Left, 1, x, y, 0) });
		}

		[Fact]
		public void ServoAndItsSkin()
		{
			Shared.Open();
			SharedDictionary device = Shared.Device();
			string path = "/sharedphidgets/servo/201";
			// Position 0 is published as 200, past the range, to show how reading clamps it.
			Shared.Publish(device, path, "servoscount", 2, "servoposition/0", 200.0, "servoposition/1", 10.0, "attached", true);
			Servo servo = new Servo();
			List<string> events = new List<string>();
			servo.PositionChange += delegate(object s, ServoEventArgs e) { lock (events) events.Add("a" + e.Position); };
			servo.PositionChange += delegate(object s, ServoEventArgs e) { lock (events) events.Add("b" + e.Position); };
			using (Form form = new Form())
			{
				ServoSkin skin = new ServoSkin();
				form.Controls.Add(skin);
				form.Show();
				servo.DeviceDescription = new DeviceDescription("servo", "201");
				skin.Servo = servo;
				// The published 200 reads back as 180.0, and the skin's feedback shows 180.
				Assert.Equal(180.0, servo.Motors[0].Position);
				AdvancedTrackBar[] tracks = Shared.Field<AdvancedTrackBar[]>(skin, "positionTrackBars");
				Assert.Equal(2, tracks.Length);
				Assert.Equal(180, tracks[0].FeedbackValue);
				// Filling the bars from the device requests nothing.
				Assert.False(Shared.Dictionary.Contains(path + "/setservoposition/0"));

				// Each handler runs once per change; a position past 180 arrives as 180.
				device[path + "/servoposition/1"] = 30.0;
				device[path + "/servoposition/1"] = 250.0;
				Shared.WaitFor(() => { lock (events) return events.Contains("b180"); });
				// Both handlers run in subscription order for one change before the next change
				// starts. The 250 arrives as 180.
				Assert.Equal(new[] { "a30", "b30", "a180", "b180" }, events);
				Shared.WaitFor(() => tracks[1].FeedbackValue == 180);

				tracks[0].Value = 120;
				// Moving a track bar writes setservoposition as a double, 120.0.
				Assert.Equal(120.0, Shared.Dictionary[path + "/setservoposition/0"]);
			}
			servo.Dispose();
		}

		[Fact]
		public void MotorControlAndItsSkin()
		{
			Shared.Open();
			SharedDictionary device = Shared.Device();
			string path = "/sharedphidgets/motorcontrol/202";
			Shared.Publish(device, path, "motorscount", 2, "inputscount", 2, "velocity/1", 40.0, "acceleration/1", 10.0, "input/1", true, "attached", true);
			MotorControl motors = new MotorControl();
			motors.FilterSerialSingle = "202";
			BitStateChangeEventArgs input = null;
			motors.InputChange += delegate(object s, BitStateChangeEventArgs e) { input = e; };
			Assert.Equal(40.0, motors.Motors[1].Velocity);
			// With FilterSerialSingle, the published velocity and input are readable at once.
			Assert.True(motors.Inputs[1].State);
			motors.Motors[0].Velocity = 150;
			// A velocity of 150 is requested as 100.0, so setting clamps it to 100.
			Assert.Equal(100.0, Shared.Dictionary[path + "/setvelocity/0"]);

			using (Form form = new Form())
			{
				MotorControlSkin skin = new MotorControlSkin();
				form.Controls.Add(skin);
				form.Show();
				skin.BaseComponent = motors;
				AdvancedTrackBar[] velocities = Shared.Field<AdvancedTrackBar[]>(skin, "velocityTrackBars");
				AdvancedTrackBar[] accelerations = Shared.Field<AdvancedTrackBar[]>(skin, "accelerationTrackBars");
				Label[] inputs = Shared.Field<Label[]>(skin, "inputLabels");
				// The device's velocity feeds the bar's FeedbackValue, while acceleration sets the
				// bar's Value itself.
				Assert.Equal(40, velocities[1].FeedbackValue);
				Assert.Equal(10, accelerations[1].Value);
				Assert.Equal(Color.Coral, inputs[1].BackColor);

				device[path + "/input/0"] = true;
				Shared.WaitFor(() => input != null && inputs[0].BackColor == Color.Coral);
				// The event carries index 0, the input the device changed.
				Assert.Equal(0, input.Index);
				device[path + "/velocity/1"] = 55.0;
				Shared.WaitFor(() => velocities[1].FeedbackValue == 55);
				accelerations[0].Value = 70;
				Assert.Equal(70.0, Shared.Dictionary[path + "/setacceleration/0"]);
				velocities[1].Value = 20;
				// Both acceleration and velocity bars write their set… entries as doubles.
				Assert.Equal(20.0, Shared.Dictionary[path + "/setvelocity/1"]);
			}
			motors.Dispose();
		}

		[Fact]
		public void GSMGatewayAndItsSkin()
		{
			Shared.Open();
			SharedDictionary device = Shared.Device();
			string path = "/sharedphidgets/gsmgateway/203";
			Shared.Publish(device, path, "device", "Nokia 30", "signalstrength", "80%", "attached", true);
			GSMGateway gsm = new GSMGateway();
			List<string> sms = new List<string>();
			gsm.SentSms += delegate(object s, SmsEventArgs e) { lock (sms) sms.Add("sent " + e.Number + " " + e.Message); };
			gsm.ReceivedSms += delegate(object s, SmsEventArgs e) { lock (sms) sms.Add("received " + e.Number + " " + e.Message); };
			using (Form form = new Form())
			{
				GSMGatewaySkin skin = new GSMGatewaySkin();
				form.Controls.Add(skin);
				form.Show();
				skin.GSMGateway = gsm;
				gsm.DeviceDescription = new DeviceDescription("gsmgateway", "203");
				Assert.Equal("Phone: Nokia 30", Shared.Field<Label>(skin, "labelPhoneModel").Text);
				// The skin prefixes the phone model with "Phone: " and the signal with "Signal: ".
				Assert.Equal("Signal: 80%", Shared.Field<Label>(skin, "labelSignalStrength").Text);

				Shared.Field<TextBox>(skin, "textBoxNumber").Text = "0123456";
				Shared.Field<TextBox>(skin, "textBoxMessage").Text = "Lamp on";
				Shared.Field<Button>(skin, "buttonSend").PerformClick();
				// Send writes the message under sendmessage/<number>, so the number is part of the
				// path.
				Assert.Equal("Lamp on", Shared.Dictionary[path + "/sendmessage/0123456"]);

				device[path + "/sentmessage/0123456"] = "Lamp on";
				device[path + "/receivedmessage/0987"] = "Done";
				Shared.WaitFor(() => { lock (sms) return sms.Count == 2; });
				// The sent entry is written before the received one, and the events keep that
				// order.
				Assert.Equal(new[] { "sent 0123456 Lamp on", "received 0987 Done" }, sms);
				ListBox list = Shared.Field<ListBox>(skin, "listBoxMessages");
				Shared.WaitFor(() => list.Items.Count == 2);
				// The list puts the newest message first, so the received message sits above the
				// sent one.
				Assert.EndsWith("from 0987: Done", (string)list.Items[0]);
				Assert.EndsWith("to 0123456: Lamp on", (string)list.Items[1]);
			}
			gsm.Dispose();
		}

		[Fact]
		public void AccelerometerWithItsSkinAndTimeline()
		{
			Shared.Open();
			SharedDictionary device = Shared.Device();
			string path = "/sharedphidgets/accelerometer/204";
			Accelerometer accelerometer = new Accelerometer();
			List<string> changes = new List<string>();
			accelerometer.AccelerationChangeAsynchronous += delegate(object s, AccelerationChangeEventArgs e) { lock (changes) changes.Add(e.Index + "=" + e.Acceleration); };
			using (Form form = new Form())
			{
				AccelerometerSkin skin = new AccelerometerSkin();
				AccelerometerTimeline timeline = new AccelerometerTimeline();
				form.Controls.Add(skin);
				form.Controls.Add(timeline);
				form.Show();
				skin.Accelerometer = accelerometer;
				timeline.Accelerometer = accelerometer;
				// A preset chosen before the device attaches does nothing.
				Shared.Field<Button>(skin, "buttonSensitivityLow").PerformClick();

				// Every sensitivity starts at 0.0, so the writes below are plainly the skin's and
				// the component's.
				Shared.Publish(device, path, "axescount", 3, "acceleration/0", 0.5, "sensitivity/0", 0.0, "sensitivity/1", 0.0, "sensitivity/2", 0.0, "attached", true);
				accelerometer.DeviceDescription = new DeviceDescription("accelerometer", "204");
				Assert.Equal(3, accelerometer.GetNumberOfAxes());
				Assert.Equal(0.5, accelerometer.Axes[0].Acceleration);
				accelerometer.Axes[2].Sensitivity = 0.2;
				// An axis's Sensitivity is written under sensitivity/2 itself, with no set prefix.
				Assert.Equal(0.2, Shared.Dictionary[path + "/sensitivity/2"]);

				device[path + "/acceleration/1"] = -0.25;
				Shared.WaitFor(() => { lock (changes) return changes.Contains("1=" + (-0.25)); });
				// Acceleration index 1 shows in labelAxis2, because the labels count axes from 1.
				// The text is the double's ToString in the current culture.
				Shared.WaitFor(() => Shared.Field<Label>(skin, "labelAxis2").Text == (-0.25).ToString());
				Assert.Equal(0.5.ToString(), Shared.Field<Label>(skin, "labelAxis1").Text);
				Assert.True(Shared.Field<Control>(skin, "panelAccelerometer").Enabled);
				Shared.Field<Button>(skin, "buttonSensitivityMedium").PerformClick();
				Assert.Equal(0.05, Shared.Dictionary[path + "/sensitivity/0"]);
				// The medium preset writes 0.05 to every axis; axes 0 and 2 are checked.
				Assert.Equal(0.05, Shared.Dictionary[path + "/sensitivity/2"]);

				IPointList points = Shared.Field<LineItem>(timeline, "curveY").Points;
				// The timeline's curveY takes the values of axis index 1, here -0.25.
				Shared.WaitFor(() => points.Count > 0 && points[points.Count - 1].Y == -0.25);
			}
			accelerometer.Dispose();
		}

		[Fact]
		public void LEDAndItsSkin()
		{
			Shared.Open();
			SharedDictionary device = Shared.Device();
			string path = "/sharedphidgets/led/205";
			Shared.Publish(device, path, "ledscount", 8, "attached", true);
			LED led = new LED();
			led.FilterSerialSingle = "205";
			using (Form form = new Form())
			{
				LEDSkin skin = new LEDSkin();
				form.Controls.Add(skin);
				form.Show();
				skin.LED = led;
				ComboBox leds = Shared.Field<ComboBox>(skin, "comboBoxLEDs");
				// Choosing item "2" addresses LED index 1, since the combo numbers LEDs from 1.
				leds.SelectedItem = "2";
				Shared.Field<AdvancedTrackBar>(skin, "advancedTrackBarSelectedLED").Value = 70;
				// Brightness is written as an int, 70, not a double.
				Assert.Equal(70, Shared.Dictionary[path + "/setbrightness/1"]);
				Shared.Field<Button>(skin, "buttonMaximum").PerformClick();
				Assert.Equal(100, Shared.Dictionary[path + "/setbrightness/1"]);
				Shared.Field<Button>(skin, "buttonAllOff").PerformClick();
				for (int i = 0; i < 8; i++)
					Assert.Equal(0, Shared.Dictionary[path + "/setbrightness/" + i]);
				// All off writes 0 to each of the eight LEDs that ledscount gives and to no index
				// past them.
				Assert.False(Shared.Dictionary.Contains(path + "/setbrightness/8"));
			}
			led.Dispose();
		}

		[Fact]
		public void GraphicLCDAndItsSkin()
		{
			Shared.Open();
			SharedDictionary device = Shared.Device();
			string path = "/sharedphidgets/graphiclcd/206";
			Shared.Publish(device, path, "width", 320, "height", 240, "attached", true);
			GraphicLCD lcd = new GraphicLCD();
			Image displayed = null;
			lcd.DisplayedImageChange += delegate(object s, ColorDisplayEventArgs e) { displayed = e.DisplayImage; };
			lcd.DeviceDescription = new DeviceDescription("graphiclcd", "206");

			using (Form form = new Form())
			{
				GraphicLCDSkin skin = new GraphicLCDSkin();
				skin.Dock = DockStyle.Fill;
				form.Controls.Add(skin);
				form.Show();
				skin.BaseComponent = lcd;
				// The image panel fills the split container's first panel across its width.
				Assert.Equal(Shared.Field<SplitContainer>(skin, "splitContainer").Panel1.Width, Shared.Field<Panel>(skin, "panelImage").Width);

				Click(Shared.Field<PictureBox>(skin, "pictureBoxSend2"));
				// The picture sends a bitmap sized by the published width and height, 320 by 240.
				Assert.Equal(new Size(320, 240), ((Bitmap)Shared.Dictionary[path + "/set/image"]).Size);
				Shared.Field<TextBox>(skin, "textBoxMessage").Text = "Hello";
				Shared.Field<Button>(skin, "buttonSend").PerformClick();
				Assert.Equal("Hello", Shared.Dictionary[path + "/set/text"]);
				Shared.Field<RadioButton>(skin, "radioButtonTransitionLeft").Checked = true;
				// Choosing a transition writes its lowercase name, "transitionleft".
				Assert.Equal("transitionleft", Shared.Dictionary[path + "/set/transition"]);

				// A sketch: a stroke drawn on the canvas is sent as the image.
				Shared.Field<Button>(skin, "buttonNewSketch").PerformClick();
				PictureBox canvas = Shared.Field<PictureBox>(skin, "pictureBox");
				Mouse(canvas, "OnMouseDown", 10, 20);
				// A stroke runs from (10,20) to (60,20), so pixel (30,20) lies on it while
				// (30,100) stays white.
				Mouse(canvas, "OnMouseUp", 60, 20);
				Shared.Field<Button>(skin, "button1").PerformClick();
				Bitmap sketch = (Bitmap)Shared.Dictionary[path + "/set/image"];
				Assert.NotEqual(Color.White.ToArgb(), sketch.GetPixel(30, 20).ToArgb());
				Assert.Equal(Color.White.ToArgb(), sketch.GetPixel(30, 100).ToArgb());

				// What the display shows appears in the skin.
				device[path + "/image"] = new Bitmap(32, 24);
				Shared.WaitFor(() => displayed != null && Shared.Field<PictureBox>(skin, "pictureBoxDragDrop").Image != null);
				// The bitmap the device shows is passed on through DisplayedImageChange and also
				// shown in pictureBoxDragDrop.
				Assert.Equal(new Size(32, 24), displayed.Size);
			}
			lcd.Dispose();
		}

		[Fact]
		public void GraphSkinPlotsTheWatchedEntry()
		{
			Shared.Open();
			SharedDictionary device = Shared.Device();
			string path = "/sharedphidgets/interfacekit/207/sensor/0";
			using (Form form = new Form())
			{
				GraphSkin graph = new GraphSkin();
				// Path is set before the skin is shown, and that is the one entry it plots.
				graph.Path = path;
				form.Controls.Add(graph);
				form.Show();
				IPointList points = Shared.Field<LineItem>(graph, "curve").Points;
				device[path] = 300;
				Shared.WaitFor(() => points.Count > 0 && points[points.Count - 1].Y == 300);
				// A double entry is plotted too.
				device[path] = 2.5;
				// An int value and a double value are both plotted as the curve's latest Y.
				Shared.WaitFor(() => points[points.Count - 1].Y == 2.5);
			}
		}
	}
}
