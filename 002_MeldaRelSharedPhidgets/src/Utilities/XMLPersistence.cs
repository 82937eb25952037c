/*
 * A collapsible panel that saves chosen parts of the shared dictionary to an XML file and loads
 * them back. Load and "Save as" pick a file through a dialog. Save rewrites the last file used and
 * stays disabled until a load or save has set one. Each checked box adds one dictionary path
 * pattern to the save, and SetCurrentFile records the file and updates the label on the UI thread.
 */
namespace MeldaRel.SharedPhidgets.Utilities
{
	using System;
	using System.Windows.Forms;
	using System.Drawing;
	using System.ComponentModel;
	using System.IO;

	/// <summary>
	/// Summary description for UCXMLPersistance.	
	/// </summary>
	public class XMLPersistence : System.Windows.Forms.UserControl
	{
		/// <summary>
		/// Null until the first SetCurrentFile call; quick save writes to it.
		/// </summary>
		private string currentFileName;
		private ExpandableGroupBox expandableGroupBox;
		private System.Windows.Forms.GroupBox groupBox1;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.Button buttonQuickSave;
		private System.Windows.Forms.Label labelFile;
		private System.Windows.Forms.Button buttonSave;
		private System.Windows.Forms.Button buttonLoad;
		private System.Windows.Forms.CheckBox checkBoxTags;
		private System.Windows.Forms.CheckBox checkBoxGeo;
		private System.Windows.Forms.CheckBox checkBoxMetadata;
		private System.Windows.Forms.CheckBox checkBoxRegions;
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;

		public XMLPersistence()
		{
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();
		}

		private void buttonLoad_Click(object sender, System.EventArgs e)
		{
			OpenFileDialog dlg = new OpenFileDialog();
			dlg.Title = "Open XML serialization file...";
			dlg.Filter ="XML config (*.xml)|*.xml";
			dlg.FilterIndex = 1;
			dlg.RestoreDirectory = true;
			dlg.InitialDirectory = System.Windows.Forms.Application.StartupPath;

			if(dlg.ShowDialog() == DialogResult.OK)
			{
				LoadFile(dlg.FileName);
			}
		}

		private void buttonQuickSave_Click(object sender, System.EventArgs e)
		{
			if(currentFileName != "")
			{
				SaveFile(currentFileName, checkBoxMetadata.Checked, checkBoxTags.Checked, checkBoxGeo.Checked, checkBoxRegions.Checked);
			}
		}

		private void buttonSave_Click(object sender, System.EventArgs e)
		{
			SaveFileDialog dlg = new SaveFileDialog();
			dlg.Title = "Save XML serialization file...";
			dlg.Filter ="XML config (*.xml)|*.xml";
			dlg.FilterIndex = 1;
			dlg.RestoreDirectory = true;
			dlg.InitialDirectory = System.Windows.Forms.Application.StartupPath;

			if(dlg.ShowDialog() == DialogResult.OK)
			{
				SaveFile(dlg.FileName,checkBoxMetadata.Checked, checkBoxTags.Checked, checkBoxGeo.Checked, checkBoxRegions.Checked);
			}
		}
		public bool LoadFile(string file)
		{
			// A missing file returns false and leaves the current file unchanged.
			if(Util.FileExists(file))
			{
				XmlCollection XmlCol = new XmlCollection(file, "xmlcollection");
				XmlCol.RestoreSharedDictionaryEntries();
				SetCurrentFile(file);
				return true;
			}
			else
				return false;
		}

		public bool SaveFile(string file, bool metadata, bool tagging, bool geo, bool regions)
		{
			XmlCollection XmlCol = new XmlCollection(file, "xmlcollection");
			// Each enabled option adds one wildcard pattern; with every box cleared nothing is
			// serialized, yet the file still becomes current and true is returned.
			if(tagging)
			{
				XmlCol.SerializeSharedDictionaryPath("/sharedphidgets/tagging/*");
			}

			if(geo)
			{
				XmlCol.SerializeSharedDictionaryPath("/*/geolocation");
			}

			if(metadata)
			{
				XmlCol.SerializeSharedDictionaryPath("/*/metadata/*");
			}

			if(regions)
			{
				XmlCol.SerializeSharedDictionaryPath("/regions/*");
			}
			SetCurrentFile(file);
			return true;
		}

		public void SetCurrentFile(string file)
		{
			if(this.InvokeRequired)
			{
				// Re-enters this method on the UI thread by its name, so renaming it breaks the
				// cross-thread path.
				SafeInvokeHelper.Invoke(this, "SetCurrentFile", new object[] { file });
			}
			else
			{
				currentFileName = file;
				// Quick save starts disabled in the designer and is enabled here once a file is
				// known.
				buttonQuickSave.Enabled = true;
				labelFile.Text = Path.GetFileName(file);
			}
		}
		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		/// <summary>
		/// Designer layout in which tags, geolocations and regions start checked and metadata
		/// starts unchecked.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			this.expandableGroupBox = new MeldaRel.SharedPhidgets.Utilities.ExpandableGroupBox(this.components);
			this.checkBoxTags = new System.Windows.Forms.CheckBox();
			this.checkBoxGeo = new System.Windows.Forms.CheckBox();
			this.checkBoxMetadata = new System.Windows.Forms.CheckBox();
			this.groupBox1 = new System.Windows.Forms.GroupBox();
			this.label2 = new System.Windows.Forms.Label();
			this.buttonQuickSave = new System.Windows.Forms.Button();
			this.labelFile = new System.Windows.Forms.Label();
			this.buttonSave = new System.Windows.Forms.Button();
			this.buttonLoad = new System.Windows.Forms.Button();
			this.checkBoxRegions = new System.Windows.Forms.CheckBox();
			this.expandableGroupBox.SuspendLayout();
			this.SuspendLayout();
			// 
			// expandableGroupBox
			// 
			this.expandableGroupBox.ControlParentHeight = false;
			this.expandableGroupBox.Controls.Add(this.checkBoxRegions);
			this.expandableGroupBox.Controls.Add(this.checkBoxTags);
			this.expandableGroupBox.Controls.Add(this.checkBoxGeo);
			this.expandableGroupBox.Controls.Add(this.checkBoxMetadata);
			this.expandableGroupBox.Controls.Add(this.groupBox1);
			this.expandableGroupBox.Controls.Add(this.label2);
			this.expandableGroupBox.Controls.Add(this.buttonQuickSave);
			this.expandableGroupBox.Controls.Add(this.labelFile);
			this.expandableGroupBox.Controls.Add(this.buttonSave);
			this.expandableGroupBox.Controls.Add(this.buttonLoad);
			this.expandableGroupBox.Dock = System.Windows.Forms.DockStyle.Fill;
			this.expandableGroupBox.Location = new System.Drawing.Point(0, 0);
			this.expandableGroupBox.Name = "expandableGroupBox";
			this.expandableGroupBox.ResizeMode = false;
			this.expandableGroupBox.ResizeModeParent = false;
			this.expandableGroupBox.SetContextMenu = null;
			this.expandableGroupBox.Size = new System.Drawing.Size(277, 169);
			this.expandableGroupBox.TabIndex = 0;
			this.expandableGroupBox.TabStop = false;
			this.expandableGroupBox.Text = "XML Persistence";
			this.expandableGroupBox.UseCollapseMode = true;
			this.expandableGroupBox.UseMenuMode = false;
			// 
			// checkBoxTags
			// 
			this.checkBoxTags.AutoSize = true;
			this.checkBoxTags.Checked = true;
			this.checkBoxTags.CheckState = System.Windows.Forms.CheckState.Checked;
			this.checkBoxTags.Location = new System.Drawing.Point(12, 135);
			this.checkBoxTags.Name = "checkBoxTags";
			this.checkBoxTags.Size = new System.Drawing.Size(130, 17);
			this.checkBoxTags.TabIndex = 18;
			this.checkBoxTags.Text = "Save association tags";
			this.checkBoxTags.UseVisualStyleBackColor = true;
			// 
			// checkBoxGeo
			// 
			this.checkBoxGeo.AutoSize = true;
			this.checkBoxGeo.Checked = true;
			this.checkBoxGeo.CheckState = System.Windows.Forms.CheckState.Checked;
			this.checkBoxGeo.Location = new System.Drawing.Point(149, 118);
			this.checkBoxGeo.Name = "checkBoxGeo";
			this.checkBoxGeo.Size = new System.Drawing.Size(114, 17);
			this.checkBoxGeo.TabIndex = 17;
			this.checkBoxGeo.Text = "Save geolocations";
			this.checkBoxGeo.UseVisualStyleBackColor = true;
			// 
			// checkBoxMetadata
			// 
			this.checkBoxMetadata.AutoSize = true;
			this.checkBoxMetadata.Location = new System.Drawing.Point(12, 118);
			this.checkBoxMetadata.Name = "checkBoxMetadata";
			this.checkBoxMetadata.Size = new System.Drawing.Size(98, 17);
			this.checkBoxMetadata.TabIndex = 16;
			this.checkBoxMetadata.Text = "Save metadata";
			this.checkBoxMetadata.UseVisualStyleBackColor = true;
			// 
			// groupBox1
			// 
			this.groupBox1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
						| System.Windows.Forms.AnchorStyles.Right)));
			this.groupBox1.Location = new System.Drawing.Point(12, 105);
			this.groupBox1.Name = "groupBox1";
			this.groupBox1.Size = new System.Drawing.Size(252, 7);
			this.groupBox1.TabIndex = 15;
			this.groupBox1.TabStop = false;
			// 
			// label2
			// 
			this.label2.AutoSize = true;
			this.label2.Font = new System.Drawing.Font("Arial", 6.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.label2.Location = new System.Drawing.Point(10, 23);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(75, 12);
			this.label2.TabIndex = 14;
			this.label2.Text = "Current XML file:";
			// 
			// buttonQuickSave
			// 
			this.buttonQuickSave.BackColor = System.Drawing.SystemColors.Control;
			this.buttonQuickSave.Enabled = false;
			this.buttonQuickSave.Location = new System.Drawing.Point(97, 73);
			this.buttonQuickSave.Name = "buttonQuickSave";
			this.buttonQuickSave.Size = new System.Drawing.Size(80, 24);
			this.buttonQuickSave.TabIndex = 13;
			this.buttonQuickSave.Text = "&Save";
			this.buttonQuickSave.UseVisualStyleBackColor = false;
			this.buttonQuickSave.Click += new System.EventHandler(this.buttonQuickSave_Click);
			// 
			// labelFile
			// 
			this.labelFile.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
						| System.Windows.Forms.AnchorStyles.Right)));
			this.labelFile.BackColor = System.Drawing.Color.WhiteSmoke;
			this.labelFile.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.labelFile.Font = new System.Drawing.Font("Arial", 11.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.labelFile.Location = new System.Drawing.Point(12, 37);
			this.labelFile.Name = "labelFile";
			this.labelFile.Padding = new System.Windows.Forms.Padding(4);
			this.labelFile.Size = new System.Drawing.Size(251, 27);
			this.labelFile.TabIndex = 12;
			// 
			// buttonSave
			// 
			this.buttonSave.BackColor = System.Drawing.SystemColors.Control;
			this.buttonSave.Location = new System.Drawing.Point(183, 73);
			this.buttonSave.Name = "buttonSave";
			this.buttonSave.Size = new System.Drawing.Size(80, 24);
			this.buttonSave.TabIndex = 10;
			this.buttonSave.Text = "S&ave as...";
			this.buttonSave.UseVisualStyleBackColor = false;
			this.buttonSave.Click += new System.EventHandler(this.buttonSave_Click);
			// 
			// buttonLoad
			// 
			this.buttonLoad.BackColor = System.Drawing.SystemColors.Control;
			this.buttonLoad.Location = new System.Drawing.Point(11, 73);
			this.buttonLoad.Name = "buttonLoad";
			this.buttonLoad.Size = new System.Drawing.Size(80, 24);
			this.buttonLoad.TabIndex = 11;
			this.buttonLoad.Text = "&Load...";
			this.buttonLoad.UseVisualStyleBackColor = false;
			this.buttonLoad.Click += new System.EventHandler(this.buttonLoad_Click);
			// 
			// checkBoxRegions
			// 
			this.checkBoxRegions.AutoSize = true;
			this.checkBoxRegions.Checked = true;
			this.checkBoxRegions.CheckState = System.Windows.Forms.CheckState.Checked;
			this.checkBoxRegions.Location = new System.Drawing.Point(149, 135);
			this.checkBoxRegions.Name = "checkBoxRegions";
			this.checkBoxRegions.Size = new System.Drawing.Size(88, 17);
			this.checkBoxRegions.TabIndex = 19;
			this.checkBoxRegions.Text = "Save regions";
			this.checkBoxRegions.UseVisualStyleBackColor = true;
			// 
			// XMLPersistence
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.expandableGroupBox);
			this.Name = "XMLPersistence";
			this.Size = new System.Drawing.Size(277, 169);
			this.expandableGroupBox.ResumeLayout(false);
			this.expandableGroupBox.PerformLayout();
			this.ResumeLayout(false);

		}
	}
}
