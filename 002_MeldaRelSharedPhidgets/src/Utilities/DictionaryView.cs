using System;
using System.Collections;
using System.Windows.Forms;
using MeldaRel.Networking;

namespace MeldaRel.SharedPhidgets.Utilities
{
	/// <summary>
	/// Lists the shared dictionary entries under one path with their values, and follows their
	/// changes.
	/// </summary>
	public class DictionaryView : UserControl
	{
		private SharedDictionary sharedDictionary;
		private Subscription subscription;
		private string path = "";

		private System.Windows.Forms.ListView listView;
		private System.Windows.Forms.ColumnHeader columnEntry;
		private System.Windows.Forms.ColumnHeader columnValue;
		private System.ComponentModel.IContainer components = null;

		public DictionaryView()
		{
			InitializeComponent();

			sharedDictionary = ConnectionSingleton.GetInstance().GetSharedDictionary();
			subscription = new Subscription();
			subscription.BeginInit();
			subscription.Notified += new SubscriptionEventHandler(subscription_Notified);
			subscription.Dictionary = sharedDictionary;
			subscription.Enabled = true;
			subscription.EndInit();
		}

		/// <summary>
		/// The path whose entries are listed, ending with "/", such as "/sharedphidgets/servo/12/";
		/// the entries are shown relative to it.
		/// </summary>
		public string Path
		{
			get { return path; }
			set
			{
				path = value;
				subscription.BeginInit();
				subscription.Pattern = path + "*";
				subscription.EndInit();
				FillList();
			}
		}

		/// <summary>
		/// Notifications arrive off the UI thread; the list is filled again on its own thread.
		/// </summary>
		private void subscription_Notified(object sender, SubscriptionEventArgs e)
		{
			if (this.IsHandleCreated)
				this.BeginInvoke(new MethodInvoker(FillList));
		}

		private void FillList()
		{
			if (this.IsDisposed)
				return;
			listView.BeginUpdate();
			listView.Items.Clear();
			foreach (SharedDictionary.Entry entry in (IEnumerable)sharedDictionary[path + "*"])
			{
				listView.Items.Add(new ListViewItem(new string[] { entry.Path.Substring(path.Length), Convert.ToString(entry.Value) }));
			}
			listView.EndUpdate();
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			subscription.Dispose();
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#region Component Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.listView = new System.Windows.Forms.ListView();
			this.columnEntry = new System.Windows.Forms.ColumnHeader();
			this.columnValue = new System.Windows.Forms.ColumnHeader();
			this.SuspendLayout();
			// 
			// listView
			// 
			this.listView.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
			this.columnEntry,
			this.columnValue});
			this.listView.Dock = System.Windows.Forms.DockStyle.Fill;
			this.listView.FullRowSelect = true;
			this.listView.Location = new System.Drawing.Point(0, 0);
			this.listView.Name = "listView";
			this.listView.Size = new System.Drawing.Size(394, 248);
			this.listView.TabIndex = 0;
			this.listView.View = System.Windows.Forms.View.Details;
			// 
			// columnEntry
			// 
			this.columnEntry.Text = "Entry";
			this.columnEntry.Width = 180;
			// 
			// columnValue
			// 
			this.columnValue.Text = "Value";
			this.columnValue.Width = 200;
			// 
			// DictionaryView
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.listView);
			this.Name = "DictionaryView";
			this.Size = new System.Drawing.Size(394, 248);
			this.ResumeLayout(false);
		}
		#endregion
	}
}
