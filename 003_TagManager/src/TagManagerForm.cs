/*
 * Shows RFID tags as they are scanned and loads saved setups. The designer-built layout puts an
 * RFID component with its own skin beside a tag manager skin and an XML persistence control. Each
 * tag the reader reports goes straight to the tag manager skin, and two buttons load named XML
 * files through the persistence control.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.IO;
using MeldaRel.SharedPhidgets;
using MeldaRel.SharedPhidgets.Utilities;
using MeldaRel.SharedPhidgets.Appliances;

namespace TagManager
{
	/// <summary>
	/// Appliance that shows scanned RFID tags in a tag manager.
	/// </summary>
	public class TagManagerForm : MeldaRel.SharedPhidgets.Appliances.Appliance
	{
	
		private MeldaRel.SharedPhidgets.Utilities.TagManagerSkin tagManagerSkin;
		private MeldaRel.SharedPhidgets.RFID rfid;
		private MeldaRel.SharedPhidgets.RFIDSkin rfidSkin;
		private System.Windows.Forms.Button buttonLoadDefault;
		private System.Windows.Forms.Button buttonDemos;
		private MeldaRel.SharedPhidgets.Utilities.XMLPersistence xmlPersistence;
		/// <summary>
		/// Bound in InitializeComponent to the same rfid component that rfidSkin displays.
		/// </summary>
		private MeldaRel.SharedPhidgets.Utilities.TagManager tagManager;
		
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;

		public TagManagerForm()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// Designer components are disposed only when disposing is true, and the base class is
			// disposed in both cases.
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(TagManagerForm));
			this.buttonLoadDefault = new System.Windows.Forms.Button();
			this.buttonDemos = new System.Windows.Forms.Button();
			this.rfidSkin = new MeldaRel.SharedPhidgets.RFIDSkin();
			this.rfid = new MeldaRel.SharedPhidgets.RFID(this.components);
			this.tagManagerSkin = new MeldaRel.SharedPhidgets.Utilities.TagManagerSkin();
			this.xmlPersistence = new MeldaRel.SharedPhidgets.Utilities.XMLPersistence();
			this.tagManager = new MeldaRel.SharedPhidgets.Utilities.TagManager(this.components);
			this.SuspendLayout();
			// 
			// buttonLoadDefault
			// 
			this.buttonLoadDefault.Anchor = (System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left);
			this.buttonLoadDefault.Location = new System.Drawing.Point(400, 310);
			this.buttonLoadDefault.Name = "buttonLoadDefault";
			this.buttonLoadDefault.Size = new System.Drawing.Size(148, 23);
			this.buttonLoadDefault.TabIndex = 3;
			this.buttonLoadDefault.Text = "Default configuration";
			this.buttonLoadDefault.UseVisualStyleBackColor = true;
			this.buttonLoadDefault.Click += new System.EventHandler(this.buttonLoadDefault_Click);
			// 
			// buttonDemos
			// 
			this.buttonDemos.Anchor = (System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left);
			this.buttonDemos.Location = new System.Drawing.Point(400, 339);
			this.buttonDemos.Name = "buttonDemos";
			this.buttonDemos.Size = new System.Drawing.Size(148, 23);
			this.buttonDemos.TabIndex = 4;
			this.buttonDemos.Text = "Demo configurations";
			this.buttonDemos.UseVisualStyleBackColor = true;
			this.buttonDemos.Click += new System.EventHandler(this.buttonDemos_Click);
			// 
			// rfidSkin
			// 
			this.rfidSkin.Anchor = ((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
				| System.Windows.Forms.AnchorStyles.Right);
			this.rfidSkin.Location = new System.Drawing.Point(400, 62);
			this.rfidSkin.Name = "rfidSkin";
			this.rfidSkin.RFID = this.rfid;
			this.rfidSkin.Size = new System.Drawing.Size(370, 214);
			this.rfidSkin.TabIndex = 2;
			// 
			// rfid
			// 
			this.rfid.Antenna = false;
			this.rfid.AutoAttach = true;
			this.rfid.ComponentDescriptionPrefix = null;
			this.rfid.DelayTime = ((float)(1));
			this.rfid.ExternalLED = false;
			this.rfid.ExternalOutput = false;
			this.rfid.GUID = "f2bf8e67-fc01-4ec9-a436-93f2f1430d19";
			this.rfid.Invisible = false;
			this.rfid.LED = false;
			this.rfid.OverrideDesignTimeLock = false;
			this.rfid.PhidgetDevice = null;
			this.rfid.UseDelayTime = false;
			this.rfid.Tag += new MeldaRel.SharedPhidgets.RFIDTagEventHandler(this.rfid_Tag);
			// 
			// tagManagerSkin
			// 
			this.tagManagerSkin.Location = new System.Drawing.Point(12, 62);
			this.tagManagerSkin.Name = "tagManagerSkin";
			this.tagManagerSkin.Size = new System.Drawing.Size(370, 214);
			this.tagManagerSkin.TabIndex = 1;
			this.tagManagerSkin.TagManager = null;
			// 
			// xmlPersistence
			// 
			this.xmlPersistence.Location = new System.Drawing.Point(12, 308);
			this.xmlPersistence.Name = "xmlPersistence";
			this.xmlPersistence.Size = new System.Drawing.Size(370, 177);
			this.xmlPersistence.TabIndex = 5;
			// 
			// tagManager
			// 
			this.tagManager.RFID = this.rfid;
			// 
			// TagManagerForm
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(782, 504);
			this.Controls.Add(this.xmlPersistence);
			this.Controls.Add(this.tagManagerSkin);
			this.Controls.Add(this.buttonDemos);
			this.Controls.Add(this.rfidSkin);
			this.Controls.Add(this.buttonLoadDefault);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.MaximizeBox = false;
			this.Name = "TagManagerForm";
			this.Text = "Tag Manager";
			this.Controls.SetChildIndex(this.buttonLoadDefault, 0);
			this.Controls.SetChildIndex(this.rfidSkin, 0);
			this.Controls.SetChildIndex(this.buttonDemos, 0);
			this.Controls.SetChildIndex(this.tagManagerSkin, 0);
			this.Controls.SetChildIndex(this.xmlPersistence, 0);

			
			this.ResumeLayout(false);

		}
		#endregion

		/// <summary>
		/// Runs for every Tag event raised by rfid, as wired in InitializeComponent, and passes the
		/// tag on unfiltered.
		/// </summary>
		private void rfid_Tag(object sender, MeldaRel.SharedPhidgets.RFIDTagEventArgs e)
		{
			tagManagerSkin.SetTag(e.Tag);
		}
		
		private void buttonLoadDefault_Click(object sender, System.EventArgs e)
		{
			// The path is built from the executable's folder, not the working directory, so the
			// file is found wherever the program is launched from.
			xmlPersistence.LoadFile(Path.Combine(Application.StartupPath, "config.xml"));
		}

		private void buttonDemos_Click(object sender, System.EventArgs e)
		{
			// Uses the same loader as the default button and differs only in the file name.
			xmlPersistence.LoadFile(Path.Combine(Application.StartupPath, "demos.xml"));
		}

	}
}
