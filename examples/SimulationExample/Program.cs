using System;
using System.Windows.Forms;
using MeldaRel.Networking;
using MeldaRel.SharedPhidgets;
using MeldaRel.SharedPhidgets.Simulation;
using MeldaRel.SharedPhidgets.Utilities;

namespace SimulationExample
{
	/// <summary>
	/// The library's example: plays one device in the shared dictionary through the library's
	/// simulation window, so appliances such as the Tag Manager run without hardware.
	/// </summary>
	static class Program
	{
		/// <summary>
		/// SimulationExample type serial [address], e.g. "rfid 5001": the RFID reader 5001 at
		/// the address, or at Util.GetDefaultServer() when none is given.
		/// </summary>
		[STAThread]
		static int Main(string[] args)
		{
			if (args.Length < 2)
			{
				Console.Error.WriteLine("usage: SimulationExample type serial [address]");
				return 2;
			}
			Application.EnableVisualStyles();

			SimulationWindow window = new SimulationWindow();
			window.CreateSimulation(args[0], args[1]);
			if (window.DialogResult != DialogResult.OK)
			{
				Console.Error.WriteLine("No simulation for the type " + args[0]);
				return 2;
			}

			// The simulation attaches its device when the dictionary opens.
			ConnectionSingleton.Instance.SetSharedDictionaryAddress(args.Length > 2 ? args[2] : Util.GetDefaultServer());
			ConnectionSingleton.Instance.OpenSharedDictionary();
			if (ConnectionSingleton.Instance.GetSharedDictionary().Status != ConnectionStatus.Open)
			{
				Console.Error.WriteLine("No dictionary server at " + ConnectionSingleton.Instance.GetSharedDictionary().Url);
				return 1;
			}

			Application.Run(window);
			ConnectionSingleton.Instance.CloseSharedDictionary();
			return 0;
		}
	}
}
