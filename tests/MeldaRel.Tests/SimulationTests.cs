/*
 * Checks each simulation control against the matching component. The simulation is shown on a
 * form, given a serial, attached, and then driven through its private controls. The component,
 * listening for that serial, must see the attachment, counts and events, and its commands must
 * reach the simulation's controls and the dictionary. Event handlers may run off the test thread,
 * so each list is locked both when written and when read. The tagmanager extern alias reaches
 * TagManagerForm, whose RFID must be attached by SimulationExample.exe running as a separate
 * process.
 */
extern alias tagmanager;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Threading;
using System.Windows.Forms;
using MeldaRel.SharedPhidgets;
using MeldaRel.SharedPhidgets.Simulation;
using MeldaRel.SharedPhidgets.Utilities;
using tagmanager::TagManager;
using Xunit;

namespace MeldaRel.Tests
{
	/// <summary>
	/// Each simulation plays its device against the real component, through the stand-in server.
	/// </summary>
	public class SimulationTests
	{
		[Fact]
		public void InterfaceKitSimulationPlaysTheKit()
		{
			Shared.Open();
			string path = "/sharedphidgets/interfacekit/201";
			InterfaceKit kit = new InterfaceKit();
			List<string> events = new List<string>();
			kit.InputChange += delegate(object s, BitStateChangeEventArgs e) { lock (events) events.Add("input" + e.Index + e.State); };
			kit.OutputChange += delegate(object s, BitStateChangeEventArgs e) { lock (events) events.Add("output" + e.Index + e.State); };
			kit.SensorChange += delegate(object s, IndexSensorChangeEventArgs e) { lock (events) events.Add("sensor" + e.Index + "=" + e.Value); };
			// The kit listens on interfacekit/201, the path the simulation with serial 201 writes
			// to.
			kit.DeviceDescription = new DeviceDescription("interfacekit", "201");
			using (Form form = new Form())
			{
				SimulationInterfaceKit sim = new SimulationInterfaceKit();
				form.Controls.Add(sim);
				form.Show();
				sim.Serial = "201";
				// The type chosen in the combo box sets the input, output and sensor counts
				// announced on attach.
				Shared.Field<ComboBox>(sim, "comboBoxType").Text = "16/16/0  (16 Inputs, 16 Outputs)";
				sim.SetAttached();
				Shared.WaitFor(() => kit.Attached);
				Assert.Equal(16, kit.Inputs.Count);
				Assert.Equal(16, kit.Outputs.Count);
				Assert.Equal(0, kit.Sensors.Count);
				// Detaching first lets the next attach announce the new 8/8/8 counts.
				sim.SetDetached();
				Shared.WaitFor(() => !kit.Attached);

				Shared.Field<ComboBox>(sim, "comboBoxType").Text = "8/8/8  (8 Inputs, 8 Outputs, 8 Sensors)";
				sim.SetAttached();
				Shared.WaitFor(() => kit.Attached && kit.Sensors.Count == 8);
				Shared.Field<CheckBox[]>(sim, "checkboxInput")[3].Checked = true;
				Shared.Field<AdvancedTrackBar[]>(sim, "trackbarSensor")[2].Value = 700;
				// Ticking input 3 and moving sensor 2 to 700 must both arrive as the kit's events.
				Shared.WaitFor(() => { lock (events) return events.Contains("input3True") && events.Contains("sensor2=700"); });

				kit.Outputs[5].State = true;
				Label output = Shared.Field<Label[]>(sim, "labelOutput")[5];
				// An output set on the kit lights the simulation's label yellow and raises
				// OutputChange.
				Shared.WaitFor(() => { lock (events) return output.BackColor == Color.Yellow && events.Contains("output5True"); });
				// The new state is also stored under the output's path.
				Assert.Equal(true, Shared.Dictionary[path + "/output/5"]);
				sim.SetDetached();
				Shared.WaitFor(() => !kit.Attached);
			}
			// Disposed only after the form, and the simulation in it, has closed.
			kit.Dispose();
		}

		[Fact]
		public void RFIDSimulationPlaysTheReader()
		{
			Shared.Open();
			RFID rfid = new RFID();
			List<string> tags = new List<string>();
			rfid.Tag += delegate(object s, RFIDTagEventArgs e) { lock (tags) tags.Add("found " + e.Tag); };
			rfid.TagLost += delegate(object s, RFIDTagEventArgs e) { lock (tags) tags.Add("lost " + e.Tag); };
			// Filtering on serial 202 ties this reader to the simulation below.
			rfid.FilterSerialSingle = "202";
			using (Form form = new Form())
			{
				SimulationRFID sim = new SimulationRFID();
				form.Controls.Add(sim);
				form.Show();
				sim.Serial = "202";
				sim.SetAttached();
				Shared.WaitFor(() => rfid.Attached);

				Shared.Field<TextBox>(sim, "textBoxTag").Text = "77aa";
				Shared.Field<Button>(sim, "buttonFound").PerformClick();
				Shared.Field<Button>(sim, "buttonLost").PerformClick();
				Shared.WaitFor(() => tags.Count == 2);
				// Found and lost must arrive in that order.
				Assert.Equal(new[] { "found 77aa", "lost 77aa" }, tags);

				rfid.Antenna = true;
				rfid.ExternalLED = true;
				// The onboard LED stays off while the antenna and the external LED turn on.
				Shared.WaitFor(() => rfid.Antenna && rfid.ExternalLED && !rfid.LED);
				Label antenna = Shared.Field<Label>(sim, "labelAntenna");
				Shared.WaitFor(() => antenna.BackColor == Color.Yellow);
				rfid.Antenna = false;
				// Turning the antenna off greys its label.
				Shared.WaitFor(() => !rfid.Antenna && antenna.BackColor == Color.DarkGray);

				sim.SetDetached();
				Shared.WaitFor(() => !rfid.Attached);
			}
			rfid.Dispose();
		}

		[Fact]
		public void GraphicLCDSimulationShowsWhatItIsSent()
		{
			Shared.Open();
			string path = "/sharedphidgets/graphiclcd/205";
			GraphicLCD lcd = new GraphicLCD();
			List<Image> shown = new List<Image>();
			lcd.DisplayedImageChange += delegate(object s, ColorDisplayEventArgs e) { lock (shown) shown.Add(e.DisplayImage); };
			lcd.FilterSerialSingle = "205";
			using (Form form = new Form())
			{
				SimulationGraphicLCD sim = new SimulationGraphicLCD();
				form.Controls.Add(sim);
				form.Show();
				sim.Serial = "205";
				sim.SetAttached();
				Shared.WaitFor(() => lcd.Attached);

				// A text is rendered white on black and published as the image.
				lcd.Text = "Hello";
				Shared.WaitFor(() => "Hello".Equals(Shared.Dictionary[path + "/text"]));
				Shared.WaitFor(() => { lock (shown) return shown.Exists(i => Middle(i).Exists(c => c.R > 128)); });
				Shared.WaitFor(() => Middle(Shared.Field<Image>(sim.DisplayWindow, "paintImage")).Exists(c => c.R > 128));

				// An image slides in with the transition.
				lcd.Transition = "transitionright";
				Shared.WaitFor(() => "transitionright".Equals(Shared.Dictionary[path + "/transition"]));
				// A 64 × 48 all-red bitmap; Middle checks that every middle pixel is strongly red.
				Bitmap red = new Bitmap(64, 48);
				using (Graphics g = Graphics.FromImage(red))
					g.Clear(Color.Red);
				lcd.Image = red;
				// The latest image shown must be red across its middle.
				Shared.WaitFor(() => { lock (shown) return Middle(shown[shown.Count - 1]).TrueForAll(c => c.R > 200 && c.G < 50); });
				Assert.True(Middle(Shared.Field<PictureBox>(sim, "pictureBoxImage").Image).TrueForAll(c => c.R > 200 && c.G < 50));
				Shared.WaitFor(() => Middle(Shared.Field<Image>(sim.DisplayWindow, "paintImage")).TrueForAll(c => c.R > 200 && c.G < 50));
				// The wait ends once the display window's transition thread field is null.
				Shared.WaitFor(() => Shared.Field<System.Threading.Thread>(sim.DisplayWindow, "transitionThread") == null);
				sim.SetDetached();
				sim.DisplayWindow.Dispose();
			}
			lcd.Dispose();
		}

		/// <summary>
		/// The pixels of the middle half of an image's middle row (scaling blurs the edges).
		/// </summary>
		static List<Color> Middle(Image image)
		{
			List<Color> row = new List<Color>();
			Bitmap bitmap = new Bitmap(image);
			// For a 64 × 48 image this reads x = 16 to 47 on row 24.
			for (int x = bitmap.Width / 4; x < bitmap.Width * 3 / 4; x++)
				row.Add(bitmap.GetPixel(x, bitmap.Height / 2));
			return row;
		}

		[Fact]
		public void AccelerometerSimulationMovesTheAxes()
		{
			Shared.Open();
			Accelerometer accelerometer = new Accelerometer();
			List<string> changes = new List<string>();
			// The acceleration is multiplied by 1000 and rounded, so -0.5 on axis 1 is logged as
			// 1=-500.
			accelerometer.AccelerationChangeAsynchronous += delegate(object s, AccelerationChangeEventArgs e) { lock (changes) changes.Add(e.Index + "=" + (int)Math.Round(e.Acceleration * 1000)); };
			accelerometer.FilterSerialSingle = "206";
			using (Form form = new Form())
			{
				SimulationAccelerometer sim = new SimulationAccelerometer();
				form.Controls.Add(sim);
				form.Show();
				sim.Serial = "206";
				// Two axes: trackBarX drives index 0 and trackBarY drives index 1.
				Shared.Field<ComboBox>(sim, "comboBoxType").Text = "2 Axes";
				sim.SetAttached();
				Shared.WaitFor(() => accelerometer.Attached);
				Assert.Equal(2, accelerometer.Axes.Count);

				Shared.Field<AdvancedTrackBar>(sim, "trackBarY").Value = -500;
				Shared.WaitFor(() => { lock (changes) return changes.Contains("1=-500"); });

				// A move smaller than the axis's sensitivity is not reported.
				accelerometer.Axes[0].Sensitivity = 0.3;
				AdvancedTrackBar x = Shared.Field<AdvancedTrackBar>(sim, "trackBarX");
				x.Value = 200;
				// From 0, a move to 0.2 stays below the 0.3 sensitivity and is not reported; 0.4
				// exceeds it and is.
				x.Value = 400;
				Shared.WaitFor(() => { lock (changes) return changes.Contains("0=400"); });
				Assert.DoesNotContain("0=200", changes);
				sim.SetDetached();
			}
			accelerometer.Dispose();
		}

		[Fact]
		public void GSMSimulationSendsAndReceives()
		{
			Shared.Open();
			GSMGateway gateway = new GSMGateway();
			List<string> messages = new List<string>();
			gateway.SentSms += delegate(object s, SmsEventArgs e) { lock (messages) messages.Add("sent " + e.Number + " " + e.Message); };
			gateway.ReceivedSms += delegate(object s, SmsEventArgs e) { lock (messages) messages.Add("received " + e.Number + " " + e.Message); };
			gateway.FilterSerialSingle = "207";
			using (Form form = new Form())
			{
				SimulationGSM sim = new SimulationGSM();
				form.Controls.Add(sim);
				form.Show();
				sim.Serial = "207";
				sim.SetAttached();
				Shared.WaitFor(() => gateway.Attached);
				// The simulated signal strength arrives as the string 80%.
				Assert.Equal("80%", gateway.SignalStrength);

				// The first message to a number and a repeated one both go out.
				gateway.SendMessage("0612345678", "Lamp on");
				gateway.SendMessage("0612345678", "Lamp on");
				Shared.WaitFor(() => { lock (messages) return messages.FindAll(m => m == "sent 0612345678 Lamp on").Count == 2; });
				// The simulation logs each sent message as "to number: text".
				Assert.Contains("to 0612345678: Lamp on", Shared.Field<TextBox>(sim, "textBoxMessages").Text);

				Shared.Field<TextBox>(sim, "textBoxNumber").Text = "0699";
				Shared.Field<TextBox>(sim, "textBoxMessage").Text = "Hi";
				// A message typed into the simulation and sent with Receive raises ReceivedSms.
				Shared.Field<Button>(sim, "buttonReceive").PerformClick();
				Shared.WaitFor(() => { lock (messages) return messages.Contains("received 0699 Hi"); });
				sim.SetDetached();
			}
			gateway.Dispose();
		}

		[Fact]
		public void SimulationWindowHostsEachTypesSimulation()
		{
			Shared.Open();
			string[] types = { "rfid", "interfacekit", "graphiclcd", "accelerometer", "gsmgateway" };
			Type[] simulations = { typeof(SimulationRFID), typeof(SimulationInterfaceKit), typeof(SimulationGraphicLCD), typeof(SimulationAccelerometer), typeof(SimulationGSM) };
			for (int i = 0; i < types.Length; i++)
			{
				using (SimulationWindow window = new SimulationWindow())
				{
					// Each known type string yields one hosted control of the matching class and a
					// DialogResult of OK.
					window.CreateSimulation(types[i], "203");
					Assert.Equal(DialogResult.OK, window.DialogResult);
					Assert.IsType(simulations[i], Assert.Single(window.Controls));
				}
			}
			using (SimulationWindow window = new SimulationWindow())
			{
				// servo has no simulation: no control is hosted and the result is not OK.
				window.CreateSimulation("servo", "203");
				Assert.NotEqual(DialogResult.OK, window.DialogResult);
				Assert.Empty(window.Controls);
			}

			// The hosted simulation attaches itself when the dictionary opens.
			using (SimulationWindow window = new SimulationWindow())
			{
				window.CreateSimulation("rfid", "204");
				window.Show();
				Assert.True(window.Visible);
				ConnectionSingleton.Instance.CloseSharedDictionary();
				// Reopening the connection makes the hosted RFID simulation publish attached and
				// an antenna that is off.
				ConnectionSingleton.Instance.OpenSharedDictionary();
				Shared.WaitFor(() => true.Equals(Shared.Dictionary["/sharedphidgets/rfid/204/attached"]));
				Assert.Equal(false, Shared.Dictionary["/sharedphidgets/rfid/204/antenna"]);
			}
		}

		[Fact]
		public void TagManagerSeesTheExampleAttach()
		{
			Shared.Open();
			using (TagManagerForm form = new TagManagerForm())
			{
				form.Show();
				RFID rfid = Shared.Field<RFID>(form, "rfid");
				// The example runs as a program of its own, on the same display and server.
				string example = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "SimulationExample.exe");
				// Under Mono, the exe is run through the mono command with its path as the first
				// argument.
				bool mono = Type.GetType("Mono.Runtime") != null;
				// The arguments are the type, the serial and the server URL.
				ProcessStartInfo start = new ProcessStartInfo(mono ? "mono" : example, (mono ? "\"" + example + "\" " : "") + "rfid 301 " + Shared.Url);
				start.UseShellExecute = false;
				using (Process process = Process.Start(start))
				{
					try
					{
						DateTime deadline = DateTime.Now.AddSeconds(30);
						// Pumps messages for up to 30 s, stopping early if the example exits.
						while (!rfid.Attached && !process.HasExited && DateTime.Now < deadline)
						{
							Application.DoEvents();
							Thread.Sleep(20);
						}
						Assert.True(rfid.Attached);
						Assert.Equal("301", rfid.DeviceDescription.SerialNumber);
						// The example marks its device under metadata/simulation.
						Assert.Equal(true, Shared.Dictionary["/sharedphidgets/rfid/301/metadata/simulation"]);
					}
					finally
					{
						// The example would otherwise keep running, so it is killed.
						if (!process.HasExited)
							process.Kill();
					}
				}
			}
		}
	}
}
