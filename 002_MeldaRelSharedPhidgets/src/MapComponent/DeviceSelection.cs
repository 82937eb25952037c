/*
 * Wires a DeviceManager to a list of devices and hands the chosen one to a DeviceContainer. The
 * manager's Attach adds a row keyed by the device path, showing the full type name and serial. Its
 * Detach removes that row by the same key. Selecting a row passes the DeviceDescription kept in
 * the row's Tag to the container. Dispose unhooks both manager handlers.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;

using MeldaRel.SharedPhidgets.Utilities;

namespace MeldaRel.SharedPhidgets.MapComponent
{
	/// <summary>
	/// Lists the devices attached to the shared dictionary (through a DeviceManager); the device
	/// chosen is shown in the DeviceContainer given, whose device the map then places.
	/// </summary>
	[ToolboxItem(false)]
	public class DeviceSelection : UserControl
	{
		private ListView listViewDevices;
		private ColumnHeader columnHeaderDevice;
		private ColumnHeader columnHeaderSerial;
		private System.ComponentModel.IContainer components = null;

		private DeviceManager deviceManager;
		private DeviceContainer deviceContainer;

		public DeviceSelection()
		{
			InitializeComponent();

			deviceManager = new DeviceManager();
			// Both handlers are subscribed before the manager is enabled and initialized, so the
			// devices it reports from then on reach the list.
			deviceManager.Attach += new DeviceManagerEventHandler(deviceManager_Attach);
			deviceManager.Detach += new DeviceManagerEventHandler(deviceManager_Detach);
			deviceManager.Enabled = true;
			deviceManager.InitComponentManager();
		}

		/// <summary>
		/// The container that shows the device chosen in the list.
		/// </summary>
		public DeviceContainer DeviceContainer
		{
			get { return deviceContainer; }
			set { deviceContainer = value; }
		}

		private void deviceManager_Attach(object sender, DeviceManagerEventArgs e)
		{
			// The path is the item key, so a device reported twice keeps a single row.
			if (listViewDevices.Items.ContainsKey(e.Device.Path))
				return;
			ListViewItem item = listViewDevices.Items.Add(e.Device.Path, Util.GetComponentFullName(e.Device.Type), -1);
			item.SubItems.Add(e.Device.SerialNumber);
			// The selection handler reads the description back from the Tag.
			item.Tag = e.Device;
		}

		private void deviceManager_Detach(object sender, DeviceManagerEventArgs e)
		{
			// The manager raises Detach on the dictionary's thread when the connection closes.
			if (this.InvokeRequired)
			{
				this.BeginInvoke(new DeviceManagerEventHandler(deviceManager_Detach), new object[] { sender, e });
				return;
			}
			listViewDevices.Items.RemoveByKey(e.Device.Path);
		}

		private void listViewDevices_SelectedIndexChanged(object sender, EventArgs e)
		{
			// No device is set while no container is assigned or while the selection is empty,
			// which also happens in the middle of a change of selection.
			if (deviceContainer != null && listViewDevices.SelectedItems.Count > 0)
				deviceContainer.SetDevice((DeviceDescription)listViewDevices.SelectedItems[0].Tag);
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				// Unhooking stops the manager from calling into the disposed list.
				deviceManager.Attach -= new DeviceManagerEventHandler(deviceManager_Attach);
				deviceManager.Detach -= new DeviceManagerEventHandler(deviceManager_Detach);
				if (components != null)
					components.Dispose();
			}
			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
			this.listViewDevices = new System.Windows.Forms.ListView();
			this.columnHeaderDevice = new System.Windows.Forms.ColumnHeader();
			this.columnHeaderSerial = new System.Windows.Forms.ColumnHeader();
			this.SuspendLayout();
			// 
			// listViewDevices
			// 
			this.listViewDevices.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
			this.columnHeaderDevice,
			this.columnHeaderSerial});
			this.listViewDevices.Dock = System.Windows.Forms.DockStyle.Fill;
			this.listViewDevices.FullRowSelect = true;
			this.listViewDevices.HideSelection = false;
			this.listViewDevices.Location = new System.Drawing.Point(0, 0);
			this.listViewDevices.MultiSelect = false;
			this.listViewDevices.Name = "listViewDevices";
			this.listViewDevices.Size = new System.Drawing.Size(280, 200);
			this.listViewDevices.TabIndex = 0;
			this.listViewDevices.UseCompatibleStateImageBehavior = false;
			this.listViewDevices.View = System.Windows.Forms.View.Details;
			this.listViewDevices.SelectedIndexChanged += new System.EventHandler(this.listViewDevices_SelectedIndexChanged);
			// 
			// columnHeaderDevice
			// 
			this.columnHeaderDevice.Text = "Device";
			this.columnHeaderDevice.Width = 170;
			// 
			// columnHeaderSerial
			// 
			this.columnHeaderSerial.Text = "Serial";
			this.columnHeaderSerial.Width = 90;
			// 
			// DeviceSelection
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.listViewDevices);
			this.Name = "DeviceSelection";
			this.Size = new System.Drawing.Size(280, 200);
			this.ResumeLayout(false);
		}
	}
}
