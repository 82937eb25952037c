using System;

namespace MeldaRel.SharedPhidgets
{
	public delegate void DeviceManagerEventHandler(object sender, DeviceManagerEventArgs e);
	public delegate void ErrorEventHandler(object sender, ErrorEventArgs e);

	/// <summary>
	/// The device that a DeviceManager saw attach or detach.
	/// </summary>
	public class DeviceManagerEventArgs : EventArgs
	{
		private DeviceDescription device;

		public DeviceManagerEventArgs(DeviceDescription device)
		{
			this.device = device;
		}

		public DeviceDescription Device
		{
			get { return device; }
		}
	}

	/// <summary>
	/// The error a DeviceManager reports.
	/// </summary>
	public class ErrorEventArgs : EventArgs
	{
	}
}
