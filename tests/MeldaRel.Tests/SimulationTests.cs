using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using MeldaRel.SharedPhidgets;
using MeldaRel.SharedPhidgets.Simulation;
using MeldaRel.SharedPhidgets.Utilities;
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
			kit.DeviceDescription = new DeviceDescription("interfacekit", "201");
			using (Form form = new Form())
			{
				SimulationInterfaceKit sim = new SimulationInterfaceKit();
				form.Controls.Add(sim);
				form.Show();
				sim.Serial = "201";
				Shared.Field<ComboBox>(sim, "comboBoxType").Text = "16/16/0  (16 Inputs, 16 Outputs)";
				sim.SetAttached();
				Shared.WaitFor(() => kit.Attached);
				Assert.Equal(16, kit.Inputs.Count);
				Assert.Equal(16, kit.Outputs.Count);
				Assert.Equal(0, kit.Sensors.Count);
				sim.SetDetached();
				Shared.WaitFor(() => !kit.Attached);

				Shared.Field<ComboBox>(sim, "comboBoxType").Text = "8/8/8  (8 Inputs, 8 Outputs, 8 Sensors)";
				sim.SetAttached();
				Shared.WaitFor(() => kit.Attached && kit.Sensors.Count == 8);
				Shared.Field<CheckBox[]>(sim, "checkboxInput")[3].Checked = true;
				Shared.Field<AdvancedTrackBar[]>(sim, "trackbarSensor")[2].Value = 700;
				Shared.WaitFor(() => events.Contains("input3True") && events.Contains("sensor2=700"));

				kit.Outputs[5].State = true;
				Label output = Shared.Field<Label[]>(sim, "labelOutput")[5];
				Shared.WaitFor(() => output.BackColor == Color.Yellow && events.Contains("output5True"));
				Assert.Equal(true, Shared.Dictionary[path + "/output/5"]);
				sim.SetDetached();
				Shared.WaitFor(() => !kit.Attached);
			}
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
				Shared.Field<Button>(sim, "buttonFound").PerformClick();
				Shared.Field<Button>(sim, "buttonLost").PerformClick();
				Shared.WaitFor(() => tags.Count == 3);
				Assert.Equal(new[] { "found 77aa", "found 77aa", "lost 77aa" }, tags);

				rfid.Antenna = true;
				rfid.ExternalLED = true;
				Shared.WaitFor(() => rfid.Antenna && rfid.ExternalLED && !rfid.LED);
				Label antenna = Shared.Field<Label>(sim, "labelAntenna");
				Shared.WaitFor(() => antenna.BackColor == Color.Yellow);
				rfid.Antenna = false;
				Shared.WaitFor(() => !rfid.Antenna && antenna.BackColor == Color.DarkGray);

				sim.SetDetached();
				Shared.WaitFor(() => !rfid.Attached);
			}
			rfid.Dispose();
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
					window.CreateSimulation(types[i], "203");
					Assert.Equal(DialogResult.OK, window.DialogResult);
					Assert.IsType(simulations[i], Assert.Single(window.Controls));
				}
			}
			using (SimulationWindow window = new SimulationWindow())
			{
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
				ConnectionSingleton.Instance.OpenSharedDictionary();
				Shared.WaitFor(() => true.Equals(Shared.Dictionary["/sharedphidgets/rfid/204/attached"]));
				Assert.Equal(false, Shared.Dictionary["/sharedphidgets/rfid/204/antenna"]);
			}
		}
	}
}
