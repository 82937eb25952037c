/*
 * Turns a device type string into a new simulation user control. The control is docked at the top
 * and given the serial and both attach flags. Each supported type has its own branch with
 * identical setup, and an unmatched type yields null.
 */
using System;
using MeldaRel.SharedPhidgets.Utilities;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using MeldaRel.Networking;

namespace MeldaRel.SharedPhidgets.Simulation
{
	internal class SimulationFactory
	{
		public SimulationFactory()
		{
		}

		public System.Windows.Forms.UserControl GetSimulation(string type, string serial, bool silentattach, bool autoattach)
		{
			// The type must not be null. It is lowercased and its spaces are removed before
			// comparison, so "Interface Kit" becomes "interfacekit". A match therefore needs a
			// constant in that same form.
			type = type.ToLower();
			type = type.Replace(" ", "");
			if(type == Constants.PHIDGET_RFID){
				SimulationRFID sim = new SimulationRFID();
				sim.Dock = DockStyle.Top;
				sim.AutoAttach = autoattach;
				sim.SilentAttach = silentattach;
				sim.Serial = serial;
				return sim;
			}else if(type == Constants.PHIDGET_IF){
				SimulationInterfaceKit sim = new SimulationInterfaceKit();
				sim.Dock = DockStyle.Top;
				sim.AutoAttach = autoattach;
				sim.SilentAttach = silentattach;
				sim.Serial = serial;
				return sim;
			}else if(type == Constants.DEVICE_GRAPHICLCD){
				SimulationGraphicLCD sim = new SimulationGraphicLCD();
				sim.Dock = DockStyle.Top;
				sim.AutoAttach = autoattach;
				sim.SilentAttach = silentattach;
				sim.Serial = serial;
				return sim;
			}else if(type == Constants.PHIDGET_ACCELEROMETER){
				SimulationAccelerometer sim = new SimulationAccelerometer();
				sim.Dock = DockStyle.Top;
				sim.AutoAttach = autoattach;
				sim.SilentAttach = silentattach;
				sim.Serial = serial;
				return sim;
			}else if(type == Constants.DEVICE_GSM_GATEWAY){
				SimulationGSM sim = new SimulationGSM();
				sim.Dock = DockStyle.Top;
				sim.AutoAttach = autoattach;
				sim.SilentAttach = silentattach;
				sim.Serial = serial;
				return sim;
			}
			// The caller must check for null, since no branch matched.
			return null;
		}
	}
}
