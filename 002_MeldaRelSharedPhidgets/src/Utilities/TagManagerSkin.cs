/*
 * Keeps a small form in step with one tag: SetTag is the one routine that fills the labels, the
 * type box, the value box and the button states, and every path ends there. It runs on calls from
 * outside, after the Assign and Clear buttons have changed the manager, and on shared dictionary
 * notifications for the current tag's entry. currentTag is the state these share: the buttons act
 * on it, and the subscription compares paths against it. Both buttons start disabled, and only
 * SetTag enables them.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using MeldaRel.Networking;

namespace MeldaRel.SharedPhidgets.Utilities
{
	/// <summary>
	/// Shows the last scanned tag with what it is assigned to, and lets a person assign a type and
	/// value to it or clear it. Works through the TagManager property, or through its own
	/// TagManager while that is null.
	/// </summary>
	public class TagManagerSkin : System.Windows.Forms.UserControl
	{
		private ExpandableGroupBox groupBoxTagManager;
		private System.Windows.Forms.Label labelTagCaption;
		private System.Windows.Forms.Label labelTag;
		private System.Windows.Forms.Label labelAssignmentCaption;
		private System.Windows.Forms.Label labelAssignment;
		private System.Windows.Forms.Label labelType;
		private System.Windows.Forms.ComboBox comboBoxType;
		private System.Windows.Forms.Label labelValue;
		private System.Windows.Forms.TextBox textBoxValue;
		private System.Windows.Forms.Button buttonAssign;
		private System.Windows.Forms.Button buttonClear;

		/// <summary>
		/// Set only through the TagManager property; while it is null, Manager falls back to
		/// ownTagManager.
		/// </summary>
		private TagManager tagManager;
		/// <summary>
		/// Created in InitializeComponent inside components, so it is disposed along with the skin.
		/// </summary>
		private TagManager ownTagManager;
		private Subscription subscription;
		/// <summary>
		/// The last tag passed to SetTag; null until the first call, which subscription_Notified
		/// checks before comparing paths.
		/// </summary>
		private string currentTag;

		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;

		public TagManagerSkin()
		{
			InitializeComponent();

			// Follows the assignments, so the shown one stays right when a configuration is
			// loaded or another appliance changes it.
			subscription = new Subscription();
			// The settings go between BeginInit and EndInit so the subscription takes them as one
			// initialization.
			subscription.BeginInit();
			subscription.Enabled = true;
			subscription.Dictionary = ConnectionSingleton.Instance.GetSharedDictionary();
			subscription.Pattern = "/sharedphidgets/tagging/*";
			subscription.Notified += new SubscriptionEventHandler(subscription_Notified);
			subscription.EndInit();
			// Adding it to components ties its disposal to this control's Dispose.
			components.Add(subscription);
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				if (components != null)
				{
					components.Dispose();
				}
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
			this.components = new System.ComponentModel.Container();
			this.groupBoxTagManager = new MeldaRel.SharedPhidgets.Utilities.ExpandableGroupBox(this.components);
			this.labelTagCaption = new System.Windows.Forms.Label();
			this.labelTag = new System.Windows.Forms.Label();
			this.labelAssignmentCaption = new System.Windows.Forms.Label();
			this.labelAssignment = new System.Windows.Forms.Label();
			this.labelType = new System.Windows.Forms.Label();
			this.comboBoxType = new System.Windows.Forms.ComboBox();
			this.labelValue = new System.Windows.Forms.Label();
			this.textBoxValue = new System.Windows.Forms.TextBox();
			this.buttonAssign = new System.Windows.Forms.Button();
			this.buttonClear = new System.Windows.Forms.Button();
			this.ownTagManager = new MeldaRel.SharedPhidgets.Utilities.TagManager(this.components);
			this.groupBoxTagManager.SuspendLayout();
			this.SuspendLayout();
			// 
			// groupBoxTagManager
			// 
			this.groupBoxTagManager.ControlParentHeight = false;
			this.groupBoxTagManager.Controls.Add(this.labelTagCaption);
			this.groupBoxTagManager.Controls.Add(this.labelTag);
			this.groupBoxTagManager.Controls.Add(this.labelAssignmentCaption);
			this.groupBoxTagManager.Controls.Add(this.labelAssignment);
			this.groupBoxTagManager.Controls.Add(this.labelType);
			this.groupBoxTagManager.Controls.Add(this.comboBoxType);
			this.groupBoxTagManager.Controls.Add(this.labelValue);
			this.groupBoxTagManager.Controls.Add(this.textBoxValue);
			this.groupBoxTagManager.Controls.Add(this.buttonAssign);
			this.groupBoxTagManager.Controls.Add(this.buttonClear);
			this.groupBoxTagManager.Dock = System.Windows.Forms.DockStyle.Fill;
			this.groupBoxTagManager.Location = new System.Drawing.Point(0, 0);
			this.groupBoxTagManager.Name = "groupBoxTagManager";
			this.groupBoxTagManager.ResizeMode = false;
			this.groupBoxTagManager.ResizeModeParent = false;
			this.groupBoxTagManager.SetContextMenu = null;
			this.groupBoxTagManager.Size = new System.Drawing.Size(370, 214);
			this.groupBoxTagManager.TabIndex = 0;
			this.groupBoxTagManager.TabStop = false;
			this.groupBoxTagManager.Text = "Tag Manager";
			this.groupBoxTagManager.UseCollapseMode = false;
			this.groupBoxTagManager.UseMenuMode = false;
			// 
			// labelTagCaption
			// 
			this.labelTagCaption.Location = new System.Drawing.Point(10, 30);
			this.labelTagCaption.Name = "labelTagCaption";
			this.labelTagCaption.Size = new System.Drawing.Size(70, 20);
			this.labelTagCaption.TabIndex = 0;
			this.labelTagCaption.Text = "Tag:";
			// 
			// labelTag
			// 
			this.labelTag.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
						| System.Windows.Forms.AnchorStyles.Right)));
			this.labelTag.BackColor = System.Drawing.Color.WhiteSmoke;
			this.labelTag.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.labelTag.Font = new System.Drawing.Font("Arial", 11.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.labelTag.Location = new System.Drawing.Point(86, 24);
			this.labelTag.Name = "labelTag";
			this.labelTag.Size = new System.Drawing.Size(272, 27);
			this.labelTag.TabIndex = 1;
			this.labelTag.Text = "No tag scanned";
			// 
			// labelAssignmentCaption
			// 
			this.labelAssignmentCaption.Location = new System.Drawing.Point(10, 64);
			this.labelAssignmentCaption.Name = "labelAssignmentCaption";
			this.labelAssignmentCaption.Size = new System.Drawing.Size(70, 20);
			this.labelAssignmentCaption.TabIndex = 2;
			this.labelAssignmentCaption.Text = "Assigned to:";
			// 
			// labelAssignment
			// 
			this.labelAssignment.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
						| System.Windows.Forms.AnchorStyles.Right)));
			this.labelAssignment.BackColor = System.Drawing.Color.WhiteSmoke;
			this.labelAssignment.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.labelAssignment.Font = new System.Drawing.Font("Arial", 11.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.labelAssignment.Location = new System.Drawing.Point(86, 58);
			this.labelAssignment.Name = "labelAssignment";
			this.labelAssignment.Size = new System.Drawing.Size(272, 27);
			this.labelAssignment.TabIndex = 3;
			// 
			// labelType
			// 
			this.labelType.Location = new System.Drawing.Point(10, 110);
			this.labelType.Name = "labelType";
			this.labelType.Size = new System.Drawing.Size(70, 20);
			this.labelType.TabIndex = 4;
			this.labelType.Text = "Type:";
			// 
			// comboBoxType
			// 
			this.comboBoxType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.comboBoxType.Items.AddRange(new object[] {
						TagManager.TYPE_DEVICE,
						TagManager.TYPE_LOCATION,
						TagManager.TYPE_GEOLOCATION,
						TagManager.TYPE_PERSON,
						TagManager.TYPE_FILE,
						TagManager.TYPE_IMAGE,
						TagManager.TYPE_PATH});
			this.comboBoxType.Location = new System.Drawing.Point(86, 106);
			this.comboBoxType.Name = "comboBoxType";
			this.comboBoxType.Size = new System.Drawing.Size(150, 21);
			this.comboBoxType.TabIndex = 5;
			// 
			// labelValue
			// 
			this.labelValue.Location = new System.Drawing.Point(10, 142);
			this.labelValue.Name = "labelValue";
			this.labelValue.Size = new System.Drawing.Size(70, 20);
			this.labelValue.TabIndex = 6;
			this.labelValue.Text = "Value:";
			// 
			// textBoxValue
			// 
			this.textBoxValue.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
						| System.Windows.Forms.AnchorStyles.Right)));
			this.textBoxValue.Location = new System.Drawing.Point(86, 138);
			this.textBoxValue.Name = "textBoxValue";
			this.textBoxValue.Size = new System.Drawing.Size(272, 20);
			this.textBoxValue.TabIndex = 7;
			// 
			// buttonAssign
			// 
			this.buttonAssign.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.buttonAssign.Enabled = false;
			this.buttonAssign.Location = new System.Drawing.Point(192, 176);
			this.buttonAssign.Name = "buttonAssign";
			this.buttonAssign.Size = new System.Drawing.Size(80, 24);
			this.buttonAssign.TabIndex = 8;
			this.buttonAssign.Text = "&Assign";
			this.buttonAssign.Click += new System.EventHandler(this.buttonAssign_Click);
			// 
			// buttonClear
			// 
			this.buttonClear.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.buttonClear.Enabled = false;
			this.buttonClear.Location = new System.Drawing.Point(278, 176);
			this.buttonClear.Name = "buttonClear";
			this.buttonClear.Size = new System.Drawing.Size(80, 24);
			this.buttonClear.TabIndex = 9;
			this.buttonClear.Text = "&Clear";
			this.buttonClear.Click += new System.EventHandler(this.buttonClear_Click);
			// 
			// TagManagerSkin
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.groupBoxTagManager);
			this.Name = "TagManagerSkin";
			this.Size = new System.Drawing.Size(370, 214);
			this.groupBoxTagManager.ResumeLayout(false);
			this.groupBoxTagManager.PerformLayout();
			this.ResumeLayout(false);

		}
		#endregion

		[Category("SharedPhidgets"),
			Description("The tag manager to work through; when null, the skin uses its own.")]
		public TagManager TagManager
		{
			get { return tagManager; }
			set { tagManager = value; }
		}

		private TagManager Manager
		{
			// Every button and refresh goes through this property, so assigning TagManager later
			// redirects all of them at once.
			get { return tagManager != null ? tagManager : ownTagManager; }
		}

		/// <summary>
		/// Shows the tag with its assignment. Can be reached from a non-UI thread, so the update
		/// is marshalled onto the control's own thread.
		/// </summary>
		public void SetTag(string tag)
		{
			// SafeInvokeHelper finds the one-argument SetTag by name and runs it through Invoke;
			// on the UI thread InvokeRequired is false, so the call falls through to the update
			// below.
			if (this.InvokeRequired)
			{
				SafeInvokeHelper.Invoke(this, "SetTag", new object[] { tag });
				return;
			}
			currentTag = tag;
			labelTag.Text = tag;
			buttonAssign.Enabled = true;
			if (Manager.FindTag(tag))
			{
				FoundTagEventArgs found = Manager.GetTagArgs(tag);
				labelAssignment.Text = "[" + TagManager.GetTaggingTypeString(found.Type) + "] " + found.Value;
				// The combo box gets the same type string, so it selects the matching entry when
				// that string is one of the listed types.
				comboBoxType.SelectedItem = TagManager.GetTaggingTypeString(found.Type);
				textBoxValue.Text = found.Value;
				buttonClear.Enabled = true;
			}
			else
			{
				// The type and value boxes keep what they last held, so a new tag can be assigned
				// with the previous choices.
				labelAssignment.Text = "Not assigned";
				buttonClear.Enabled = false;
			}
		}

		private void buttonAssign_Click(object sender, System.EventArgs e)
		{
			// Nothing happens while no type is chosen; an empty value is still accepted.
			if (comboBoxType.SelectedItem != null)
			{
				Manager.AddTag(currentTag, textBoxValue.Text, (string)comboBoxType.SelectedItem);
				// Refreshing through SetTag shows the new assignment and enables Clear.
				SetTag(currentTag);
			}
		}

		private void buttonClear_Click(object sender, System.EventArgs e)
		{
			Manager.ClearTag(currentTag);
			SetTag(currentTag);
		}

		private void subscription_Notified(object sender, SubscriptionEventArgs e)
		{
			string tag = currentTag;
			// Enter notifications are skipped, and only the exact entry of the current tag counts;
			// currentTag is read once into a local for both tests.
			if (tag != null && e.Reason != SubscriptionNotification.Enter && e.Path == "/sharedphidgets/tagging/" + tag)
			{
				SetTag(tag);
			}
		}
	}
}
