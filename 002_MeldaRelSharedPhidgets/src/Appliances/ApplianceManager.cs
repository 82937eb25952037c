/*
 * Shows the appliances that are registered in the shared dictionary as a list with one row per
 * GUID. Dictionary notifications for each appliance's name and IP are routed through
 * SetApplianceEntry, which moves to the control's thread by method name and creates, updates or
 * removes the row. A row is created by whichever of the two entries arrives first. Closing the
 * dictionary empties the list.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;

using MeldaRel.Networking;
using MeldaRel.SharedPhidgets.Utilities;

namespace MeldaRel.SharedPhidgets.Appliances
{
	/// <summary>
	/// Lists the appliances registered in the shared dictionary (/appliances/guid/appliancename
	/// and /ip) with their name, IP address and GUID; one of them can be selected.
	/// </summary>
	[ToolboxItem(false)]
	public class ApplianceManager : UserControl
	{
		private ListView listViewAppliances;
		private ColumnHeader columnHeaderName;
		private ColumnHeader columnHeaderIP;
		private ColumnHeader columnHeaderGUID;
		private System.ComponentModel.IContainer components = null;

		private SharedDictionary sharedDictionary;
		private Subscription subscription;

		public ApplianceManager()
		{
			InitializeComponent();

			sharedDictionary = ConnectionSingleton.Instance.GetSharedDictionary();
			sharedDictionary.Closed += new EventHandler(sharedDictionary_Closed);

			subscription = new Subscription();
			subscription.BeginInit();
			subscription.Dictionary = sharedDictionary;
			// Root plus "*" matches every entry of every appliance. The handler filters for the
			// two keys it shows.
			subscription.Pattern = Constants.SHAREDDICTIONARY_ROOT_APPLIANCES + "*";
			subscription.Enabled = true;
			subscription.Notified += new SubscriptionEventHandler(subscription_Notified);
			subscription.EndInit();
		}

		/// <summary>
		/// The GUID of the selected appliance, "" if none is selected.
		/// </summary>
		public string SelectedAppGUID
		{
			get
			{
				if (listViewAppliances.SelectedItems.Count == 0)
					return "";
				// The item's Name is the GUID it was keyed with at creation.
				return listViewAppliances.SelectedItems[0].Name;
			}
		}

		private void subscription_Notified(object sender, SubscriptionEventArgs e)
		{
			// element 2 is the appliance's GUID, element 3 the entry's key
			string key = Util.GetElementFromPath(e.Path, 3);
			if (key == "appliancename" || key == "ip")
				SetApplianceEntry(Util.GetElementFromPath(e.Path, 2), key, e.Reason == SubscriptionNotification.Removed ? null : e.Value as string);
		}

		/// <summary>
		/// A closed connection knows no appliance; the list fills again from the dictionary when
		/// it opens.
		/// </summary>
		private void sharedDictionary_Closed(object sender, EventArgs e)
		{
			if (this.InvokeRequired)
			{
				// SafeInvokeHelper finds the method by this string, so the literal must follow any
				// rename. The same holds for the call in SetApplianceEntry.
				SafeInvokeHelper.Invoke(this, "sharedDictionary_Closed", sender, e);
				return;
			}
			listViewAppliances.Items.Clear();
		}

		/// <summary>
		/// Shows an appliance's name or IP address; a removed name removes the appliance.
		/// </summary>
		private void SetApplianceEntry(string guid, string key, string value)
		{
			if (this.InvokeRequired)
			{
				SafeInvokeHelper.Invoke(this, "SetApplianceEntry", guid, key, value);
				return;
			}
			// ListView's string indexer looks the item up by its Name, which is the GUID, and
			// yields null if there is none.
			ListViewItem item = listViewAppliances.Items[guid];
			if (value == null && key == "appliancename")
			{
				if (item != null)
					listViewAppliances.Items.Remove(item);
				return;
			}
			if (item == null)
			{
				// the ip of an appliance that has left
				if (value == null)
					return;
				item = listViewAppliances.Items.Add(guid, "", -1);
				item.SubItems.Add("");
				item.SubItems.Add(guid);
			}
			// SubItems[0] is the item's own text (the name column) and SubItems[1] is the IP. A
			// removed IP leaves an empty cell and keeps the row.
			item.SubItems[key == "appliancename" ? 0 : 1].Text = value ?? "";
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				subscription.Dispose();
				// Removing a newly created delegate works because delegates compare equal by
				// target and method.
				sharedDictionary.Closed -= new EventHandler(sharedDictionary_Closed);
				if (components != null)
					components.Dispose();
			}
			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
			this.listViewAppliances = new System.Windows.Forms.ListView();
			this.columnHeaderName = new System.Windows.Forms.ColumnHeader();
			this.columnHeaderIP = new System.Windows.Forms.ColumnHeader();
			this.columnHeaderGUID = new System.Windows.Forms.ColumnHeader();
			this.SuspendLayout();
			// 
			// listViewAppliances
			// 
			this.listViewAppliances.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
			this.columnHeaderName,
			this.columnHeaderIP,
			this.columnHeaderGUID});
			this.listViewAppliances.Dock = System.Windows.Forms.DockStyle.Fill;
			this.listViewAppliances.FullRowSelect = true;
			this.listViewAppliances.HideSelection = false;
			this.listViewAppliances.Location = new System.Drawing.Point(0, 0);
			this.listViewAppliances.MultiSelect = false;
			this.listViewAppliances.Name = "listViewAppliances";
			this.listViewAppliances.Size = new System.Drawing.Size(280, 200);
			this.listViewAppliances.TabIndex = 0;
			this.listViewAppliances.UseCompatibleStateImageBehavior = false;
			this.listViewAppliances.View = System.Windows.Forms.View.Details;
			// 
			// columnHeaderName
			// 
			this.columnHeaderName.Text = "Name";
			this.columnHeaderName.Width = 90;
			// 
			// columnHeaderIP
			// 
			this.columnHeaderIP.Text = "IP";
			this.columnHeaderIP.Width = 90;
			// 
			// columnHeaderGUID
			// 
			this.columnHeaderGUID.Text = "GUID";
			this.columnHeaderGUID.Width = 220;
			// 
			// ApplianceManager
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.listViewAppliances);
			this.Name = "ApplianceManager";
			this.Size = new System.Drawing.Size(280, 200);
			this.ResumeLayout(false);
		}
	}
}
