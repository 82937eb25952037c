namespace MeldaRel.SharedPhidgets.MapComponent
{
	partial class MapControl
	{
		/// <summary>
		/// Clean up any resources being used: the dictionary subscriptions first, so that no
		/// notification reaches the disposed controls.
		/// </summary>
		/// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
		protected override void Dispose(bool disposing)
		{
			if(disposing)
			{
				if(subscription != null)
					subscription.Dispose();
				if(subscriptionAppliance != null)
					subscriptionAppliance.Dispose();
				if(subscriptionRegions != null)
					subscriptionRegions.Dispose();
				if(components != null)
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
			this.components = new System.ComponentModel.Container();
			this.virtualEarthMapBrowser = new System.Windows.Forms.WebBrowser();
			this.checkBoxControls = new System.Windows.Forms.CheckBox();
			this.panelControls = new System.Windows.Forms.Panel();
			this.tabControl = new System.Windows.Forms.TabControl();
			this.tabPage1 = new System.Windows.Forms.TabPage();
			this.panelSensors = new System.Windows.Forms.Panel();
			this.deviceSelection1 = new MeldaRel.SharedPhidgets.MapComponent.DeviceSelection();
			this.deviceContainer = new MeldaRel.SharedPhidgets.Utilities.DeviceContainer();
			this.flowLayoutPanel2 = new System.Windows.Forms.FlowLayoutPanel();
			this.buttonPlaceHardwareOnMap = new System.Windows.Forms.Button();
			this.tabPage2 = new System.Windows.Forms.TabPage();
			this.expandableGroupBoxMarker = new MeldaRel.SharedPhidgets.Utilities.ExpandableGroupBox(this.components);
			this.buttonAddMarker = new System.Windows.Forms.Button();
			this.buttonClearMarkers = new System.Windows.Forms.Button();
			this.expandableGroupBoxPosition = new MeldaRel.SharedPhidgets.Utilities.ExpandableGroupBox(this.components);
			this.label7 = new System.Windows.Forms.Label();
			this.labelMapLat = new System.Windows.Forms.Label();
			this.label3 = new System.Windows.Forms.Label();
			this.labelMapLon = new System.Windows.Forms.Label();
			this.label12 = new System.Windows.Forms.Label();
			this.labelMapZoom = new System.Windows.Forms.Label();
			this.expandableGroupBox1 = new MeldaRel.SharedPhidgets.Utilities.ExpandableGroupBox(this.components);
			this.comboBox = new System.Windows.Forms.ComboBox();
			this.buttonSelectPreset = new System.Windows.Forms.Button();
			this.expandableGroupBoxNavigation = new MeldaRel.SharedPhidgets.Utilities.ExpandableGroupBox(this.components);
			this.panUpButton = new System.Windows.Forms.Button();
			this.panLeftButton = new System.Windows.Forms.Button();
			this.panRightButton = new System.Windows.Forms.Button();
			this.panDownButton = new System.Windows.Forms.Button();
			this.zoomInButton = new System.Windows.Forms.Button();
			this.zoomOutButton = new System.Windows.Forms.Button();
			this.tabPage3 = new System.Windows.Forms.TabPage();
			this.label8 = new System.Windows.Forms.Label();
			this.listViewRegions = new System.Windows.Forms.ListView();
			this.buttonRemoveRegion = new System.Windows.Forms.Button();
			this.label9 = new System.Windows.Forms.Label();
			this.listViewRegionMetadata = new System.Windows.Forms.ListView();
			this.columnHeader1 = new System.Windows.Forms.ColumnHeader();
			this.columnHeader3 = new System.Windows.Forms.ColumnHeader();
			this.columnHeader4 = new System.Windows.Forms.ColumnHeader();
			this.tabPage4 = new System.Windows.Forms.TabPage();
			this.panelAppliances = new System.Windows.Forms.Panel();
			this.applianceSkin1 = new MeldaRel.SharedPhidgets.Appliances.ApplianceManager();
			this.flowLayoutPanelAppliance = new System.Windows.Forms.FlowLayoutPanel();
			this.buttonPlaceAppliance = new System.Windows.Forms.Button();
			this.tabPage5 = new System.Windows.Forms.TabPage();
			this.label10 = new System.Windows.Forms.Label();
			this.labelMouseLat = new System.Windows.Forms.Label();
			this.label11 = new System.Windows.Forms.Label();
			this.labelMouseLong = new System.Windows.Forms.Label();
			this.labelGpsPath = new System.Windows.Forms.Label();
			this.labelMouseover = new System.Windows.Forms.Label();
			this.panelMapActivity = new MeldaRel.SharedPhidgets.Utilities.GradientPanel();
			this.labelActivityMessage = new System.Windows.Forms.Label();
			this.buttonFinish = new System.Windows.Forms.Button();
			this.buttonCancel = new System.Windows.Forms.Button();
			this.panelSmallLegend = new System.Windows.Forms.Panel();
			this.label24 = new System.Windows.Forms.Label();
			this.label25 = new System.Windows.Forms.Label();
			this.label26 = new System.Windows.Forms.Label();
			this.label27 = new System.Windows.Forms.Label();
			this.label28 = new System.Windows.Forms.Label();
			this.label29 = new System.Windows.Forms.Label();
			this.labelInfo = new System.Windows.Forms.Label();
			this.floatingInfo = new MeldaRel.SharedPhidgets.MapComponent.FloatingInfo();
			this.panelControls.SuspendLayout();
			this.tabControl.SuspendLayout();
			this.tabPage1.SuspendLayout();
			this.panelSensors.SuspendLayout();
			this.flowLayoutPanel2.SuspendLayout();
			this.tabPage2.SuspendLayout();
			this.expandableGroupBoxMarker.SuspendLayout();
			this.expandableGroupBoxPosition.SuspendLayout();
			this.expandableGroupBox1.SuspendLayout();
			this.expandableGroupBoxNavigation.SuspendLayout();
			this.tabPage3.SuspendLayout();
			this.tabPage4.SuspendLayout();
			this.panelAppliances.SuspendLayout();
			this.flowLayoutPanelAppliance.SuspendLayout();
			this.tabPage5.SuspendLayout();
			this.panelMapActivity.SuspendLayout();
			this.panelSmallLegend.SuspendLayout();
			this.SuspendLayout();
			// 
			// virtualEarthMapBrowser
			// 
			this.virtualEarthMapBrowser.Dock = System.Windows.Forms.DockStyle.Fill;
			this.virtualEarthMapBrowser.Location = new System.Drawing.Point(0, 0);
			this.virtualEarthMapBrowser.MinimumSize = new System.Drawing.Size(20, 20);
			this.virtualEarthMapBrowser.Name = "virtualEarthMapBrowser";
			this.virtualEarthMapBrowser.Size = new System.Drawing.Size(800, 600);
			this.virtualEarthMapBrowser.TabIndex = 0;
			this.virtualEarthMapBrowser.DocumentCompleted += new System.Windows.Forms.WebBrowserDocumentCompletedEventHandler(this.virtualEarthMapBrowser_DocumentCompleted);
			this.virtualEarthMapBrowser.Resize += new System.EventHandler(this.virtualEarthMapBrowser_Resize);
			// 
			// checkBoxControls
			// 
			this.checkBoxControls.Appearance = System.Windows.Forms.Appearance.Button;
			this.checkBoxControls.Checked = true;
			this.checkBoxControls.CheckState = System.Windows.Forms.CheckState.Checked;
			this.checkBoxControls.Location = new System.Drawing.Point(3, 3);
			this.checkBoxControls.Name = "checkBoxControls";
			this.checkBoxControls.Size = new System.Drawing.Size(75, 23);
			this.checkBoxControls.TabIndex = 1;
			this.checkBoxControls.Text = "Controls";
			this.checkBoxControls.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.checkBoxControls.UseVisualStyleBackColor = true;
			this.checkBoxControls.CheckedChanged += new System.EventHandler(this.checkBoxControls_CheckedChanged);
			// 
			// panelControls
			// 
			this.panelControls.BackColor = System.Drawing.Color.WhiteSmoke;
			this.panelControls.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.panelControls.Controls.Add(this.tabControl);
			this.panelControls.Location = new System.Drawing.Point(3, 30);
			this.panelControls.Name = "panelControls";
			this.panelControls.Size = new System.Drawing.Size(300, 420);
			this.panelControls.TabIndex = 2;
			// 
			// tabControl
			// 
			this.tabControl.Controls.Add(this.tabPage1);
			this.tabControl.Controls.Add(this.tabPage2);
			this.tabControl.Controls.Add(this.tabPage3);
			this.tabControl.Controls.Add(this.tabPage4);
			this.tabControl.Controls.Add(this.tabPage5);
			this.tabControl.Dock = System.Windows.Forms.DockStyle.Fill;
			this.tabControl.Location = new System.Drawing.Point(0, 0);
			this.tabControl.Name = "tabControl";
			this.tabControl.SelectedIndex = 0;
			this.tabControl.Size = new System.Drawing.Size(298, 418);
			this.tabControl.TabIndex = 0;
			// 
			// tabPage1
			// 
			this.tabPage1.Controls.Add(this.panelSensors);
			this.tabPage1.Controls.Add(this.deviceContainer);
			this.tabPage1.Controls.Add(this.flowLayoutPanel2);
			this.tabPage1.Location = new System.Drawing.Point(4, 22);
			this.tabPage1.Name = "tabPage1";
			this.tabPage1.Size = new System.Drawing.Size(290, 392);
			this.tabPage1.TabIndex = 0;
			this.tabPage1.Text = "Devices";
			this.tabPage1.UseVisualStyleBackColor = true;
			// 
			// panelSensors
			// 
			this.panelSensors.Controls.Add(this.deviceSelection1);
			this.panelSensors.Location = new System.Drawing.Point(3, 3);
			this.panelSensors.Name = "panelSensors";
			this.panelSensors.Size = new System.Drawing.Size(283, 200);
			this.panelSensors.TabIndex = 0;
			// 
			// deviceSelection1
			// 
			this.deviceSelection1.DeviceContainer = this.deviceContainer;
			this.deviceSelection1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.deviceSelection1.Location = new System.Drawing.Point(0, 0);
			this.deviceSelection1.Name = "deviceSelection1";
			this.deviceSelection1.Size = new System.Drawing.Size(283, 200);
			this.deviceSelection1.TabIndex = 0;
			// 
			// deviceContainer
			// 
			this.deviceContainer.BackColor = System.Drawing.Color.DimGray;
			this.deviceContainer.BaseComponent = null;
			this.deviceContainer.GUID = null;
			this.deviceContainer.Location = new System.Drawing.Point(3, 209);
			this.deviceContainer.Name = "deviceContainer";
			this.deviceContainer.ShowChangeSerialBox = false;
			this.deviceContainer.Size = new System.Drawing.Size(283, 66);
			this.deviceContainer.TabIndex = 1;
			// 
			// flowLayoutPanel2
			// 
			this.flowLayoutPanel2.Controls.Add(this.buttonPlaceHardwareOnMap);
			this.flowLayoutPanel2.Location = new System.Drawing.Point(3, 281);
			this.flowLayoutPanel2.Name = "flowLayoutPanel2";
			this.flowLayoutPanel2.Size = new System.Drawing.Size(283, 30);
			this.flowLayoutPanel2.TabIndex = 2;
			// 
			// buttonPlaceHardwareOnMap
			// 
			this.buttonPlaceHardwareOnMap.Location = new System.Drawing.Point(3, 3);
			this.buttonPlaceHardwareOnMap.Name = "buttonPlaceHardwareOnMap";
			this.buttonPlaceHardwareOnMap.Size = new System.Drawing.Size(120, 23);
			this.buttonPlaceHardwareOnMap.TabIndex = 0;
			this.buttonPlaceHardwareOnMap.Text = "Place on map";
			this.buttonPlaceHardwareOnMap.UseVisualStyleBackColor = true;
			this.buttonPlaceHardwareOnMap.Click += new System.EventHandler(this.buttonPlaceHardwareOnMap_Click);
			// 
			// tabPage2
			// 
			this.tabPage2.Controls.Add(this.expandableGroupBoxMarker);
			this.tabPage2.Controls.Add(this.expandableGroupBoxPosition);
			this.tabPage2.Controls.Add(this.expandableGroupBox1);
			this.tabPage2.Controls.Add(this.expandableGroupBoxNavigation);
			this.tabPage2.Location = new System.Drawing.Point(4, 22);
			this.tabPage2.Name = "tabPage2";
			this.tabPage2.Padding = new System.Windows.Forms.Padding(3);
			this.tabPage2.Size = new System.Drawing.Size(290, 392);
			this.tabPage2.TabIndex = 1;
			this.tabPage2.Text = "Map";
			this.tabPage2.UseVisualStyleBackColor = true;
			// 
			// expandableGroupBoxMarker
			// 
			this.expandableGroupBoxMarker.ControlParentHeight = false;
			this.expandableGroupBoxMarker.Controls.Add(this.buttonAddMarker);
			this.expandableGroupBoxMarker.Controls.Add(this.buttonClearMarkers);
			this.expandableGroupBoxMarker.Dock = System.Windows.Forms.DockStyle.Top;
			this.expandableGroupBoxMarker.Location = new System.Drawing.Point(3, 261);
			this.expandableGroupBoxMarker.Name = "expandableGroupBoxMarker";
			this.expandableGroupBoxMarker.ResizeMode = false;
			this.expandableGroupBoxMarker.ResizeModeParent = false;
			this.expandableGroupBoxMarker.SetContextMenu = null;
			this.expandableGroupBoxMarker.Size = new System.Drawing.Size(284, 52);
			this.expandableGroupBoxMarker.TabIndex = 3;
			this.expandableGroupBoxMarker.TabStop = false;
			this.expandableGroupBoxMarker.Text = "Markers";
			this.expandableGroupBoxMarker.UseCollapseMode = true;
			this.expandableGroupBoxMarker.UseMenuMode = false;
			// 
			// buttonAddMarker
			// 
			this.buttonAddMarker.Location = new System.Drawing.Point(10, 20);
			this.buttonAddMarker.Name = "buttonAddMarker";
			this.buttonAddMarker.Size = new System.Drawing.Size(110, 23);
			this.buttonAddMarker.TabIndex = 0;
			this.buttonAddMarker.Text = "Add marker";
			this.buttonAddMarker.UseVisualStyleBackColor = true;
			this.buttonAddMarker.Click += new System.EventHandler(this.buttonAddMarker_Click);
			// 
			// buttonClearMarkers
			// 
			this.buttonClearMarkers.Location = new System.Drawing.Point(130, 20);
			this.buttonClearMarkers.Name = "buttonClearMarkers";
			this.buttonClearMarkers.Size = new System.Drawing.Size(110, 23);
			this.buttonClearMarkers.TabIndex = 1;
			this.buttonClearMarkers.Text = "Clear markers";
			this.buttonClearMarkers.UseVisualStyleBackColor = true;
			this.buttonClearMarkers.Click += new System.EventHandler(this.buttonClearMarkers_Click);
			// 
			// expandableGroupBoxPosition
			// 
			this.expandableGroupBoxPosition.ControlParentHeight = false;
			this.expandableGroupBoxPosition.Controls.Add(this.label7);
			this.expandableGroupBoxPosition.Controls.Add(this.labelMapLat);
			this.expandableGroupBoxPosition.Controls.Add(this.label3);
			this.expandableGroupBoxPosition.Controls.Add(this.labelMapLon);
			this.expandableGroupBoxPosition.Controls.Add(this.label12);
			this.expandableGroupBoxPosition.Controls.Add(this.labelMapZoom);
			this.expandableGroupBoxPosition.Dock = System.Windows.Forms.DockStyle.Top;
			this.expandableGroupBoxPosition.Location = new System.Drawing.Point(3, 181);
			this.expandableGroupBoxPosition.Name = "expandableGroupBoxPosition";
			this.expandableGroupBoxPosition.ResizeMode = false;
			this.expandableGroupBoxPosition.ResizeModeParent = false;
			this.expandableGroupBoxPosition.SetContextMenu = null;
			this.expandableGroupBoxPosition.Size = new System.Drawing.Size(284, 80);
			this.expandableGroupBoxPosition.TabIndex = 2;
			this.expandableGroupBoxPosition.TabStop = false;
			this.expandableGroupBoxPosition.Text = "Position";
			this.expandableGroupBoxPosition.UseCollapseMode = true;
			this.expandableGroupBoxPosition.UseMenuMode = false;
			// 
			// label7
			// 
			this.label7.AutoSize = true;
			this.label7.Location = new System.Drawing.Point(10, 20);
			this.label7.Name = "label7";
			this.label7.Size = new System.Drawing.Size(48, 13);
			this.label7.TabIndex = 0;
			this.label7.Text = "Latitude:";
			// 
			// labelMapLat
			// 
			this.labelMapLat.AutoSize = true;
			this.labelMapLat.Location = new System.Drawing.Point(80, 20);
			this.labelMapLat.Name = "labelMapLat";
			this.labelMapLat.Size = new System.Drawing.Size(13, 13);
			this.labelMapLat.TabIndex = 1;
			this.labelMapLat.Text = "0";
			// 
			// label3
			// 
			this.label3.AutoSize = true;
			this.label3.Location = new System.Drawing.Point(10, 38);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(57, 13);
			this.label3.TabIndex = 2;
			this.label3.Text = "Longitude:";
			// 
			// labelMapLon
			// 
			this.labelMapLon.AutoSize = true;
			this.labelMapLon.Location = new System.Drawing.Point(80, 38);
			this.labelMapLon.Name = "labelMapLon";
			this.labelMapLon.Size = new System.Drawing.Size(13, 13);
			this.labelMapLon.TabIndex = 3;
			this.labelMapLon.Text = "0";
			// 
			// label12
			// 
			this.label12.AutoSize = true;
			this.label12.Location = new System.Drawing.Point(10, 56);
			this.label12.Name = "label12";
			this.label12.Size = new System.Drawing.Size(37, 13);
			this.label12.TabIndex = 4;
			this.label12.Text = "Zoom:";
			// 
			// labelMapZoom
			// 
			this.labelMapZoom.AutoSize = true;
			this.labelMapZoom.Location = new System.Drawing.Point(80, 56);
			this.labelMapZoom.Name = "labelMapZoom";
			this.labelMapZoom.Size = new System.Drawing.Size(13, 13);
			this.labelMapZoom.TabIndex = 5;
			this.labelMapZoom.Text = "0";
			// 
			// expandableGroupBox1
			// 
			this.expandableGroupBox1.ControlParentHeight = false;
			this.expandableGroupBox1.Controls.Add(this.comboBox);
			this.expandableGroupBox1.Controls.Add(this.buttonSelectPreset);
			this.expandableGroupBox1.Dock = System.Windows.Forms.DockStyle.Top;
			this.expandableGroupBox1.Location = new System.Drawing.Point(3, 129);
			this.expandableGroupBox1.Name = "expandableGroupBox1";
			this.expandableGroupBox1.ResizeMode = false;
			this.expandableGroupBox1.ResizeModeParent = false;
			this.expandableGroupBox1.SetContextMenu = null;
			this.expandableGroupBox1.Size = new System.Drawing.Size(284, 52);
			this.expandableGroupBox1.TabIndex = 1;
			this.expandableGroupBox1.TabStop = false;
			this.expandableGroupBox1.Text = "Preset views";
			this.expandableGroupBox1.UseCollapseMode = true;
			this.expandableGroupBox1.UseMenuMode = false;
			// 
			// comboBox
			// 
			this.comboBox.FormattingEnabled = true;
			this.comboBox.Items.AddRange(new object[] {
			"Weimar (Germany) BUW",
			"Weimar (Germany) Home",
			"Calgary (Canada) iLab",
			"Calgary (Canada) UofC",
			"Cambridge (UK) Microsoft",
			"World"});
			this.comboBox.Location = new System.Drawing.Point(10, 20);
			this.comboBox.Name = "comboBox";
			this.comboBox.Size = new System.Drawing.Size(190, 21);
			this.comboBox.TabIndex = 0;
			// 
			// buttonSelectPreset
			// 
			this.buttonSelectPreset.Location = new System.Drawing.Point(206, 19);
			this.buttonSelectPreset.Name = "buttonSelectPreset";
			this.buttonSelectPreset.Size = new System.Drawing.Size(68, 23);
			this.buttonSelectPreset.TabIndex = 1;
			this.buttonSelectPreset.Text = "Go";
			this.buttonSelectPreset.UseVisualStyleBackColor = true;
			this.buttonSelectPreset.Click += new System.EventHandler(this.buttonSelectPreset_Click);
			// 
			// expandableGroupBoxNavigation
			// 
			this.expandableGroupBoxNavigation.ControlParentHeight = false;
			this.expandableGroupBoxNavigation.Controls.Add(this.panUpButton);
			this.expandableGroupBoxNavigation.Controls.Add(this.panLeftButton);
			this.expandableGroupBoxNavigation.Controls.Add(this.panRightButton);
			this.expandableGroupBoxNavigation.Controls.Add(this.panDownButton);
			this.expandableGroupBoxNavigation.Controls.Add(this.zoomInButton);
			this.expandableGroupBoxNavigation.Controls.Add(this.zoomOutButton);
			this.expandableGroupBoxNavigation.Dock = System.Windows.Forms.DockStyle.Top;
			this.expandableGroupBoxNavigation.Location = new System.Drawing.Point(3, 3);
			this.expandableGroupBoxNavigation.Name = "expandableGroupBoxNavigation";
			this.expandableGroupBoxNavigation.ResizeMode = false;
			this.expandableGroupBoxNavigation.ResizeModeParent = false;
			this.expandableGroupBoxNavigation.SetContextMenu = null;
			this.expandableGroupBoxNavigation.Size = new System.Drawing.Size(284, 126);
			this.expandableGroupBoxNavigation.TabIndex = 0;
			this.expandableGroupBoxNavigation.TabStop = false;
			this.expandableGroupBoxNavigation.Text = "Navigation";
			this.expandableGroupBoxNavigation.UseCollapseMode = true;
			this.expandableGroupBoxNavigation.UseMenuMode = false;
			// 
			// panUpButton
			// 
			this.panUpButton.Location = new System.Drawing.Point(60, 20);
			this.panUpButton.Name = "panUpButton";
			this.panUpButton.Size = new System.Drawing.Size(50, 30);
			this.panUpButton.TabIndex = 0;
			this.panUpButton.Text = "Up";
			this.panUpButton.UseVisualStyleBackColor = true;
			this.panUpButton.Click += new System.EventHandler(this.panUpButton_Click);
			// 
			// panLeftButton
			// 
			this.panLeftButton.Location = new System.Drawing.Point(10, 55);
			this.panLeftButton.Name = "panLeftButton";
			this.panLeftButton.Size = new System.Drawing.Size(50, 30);
			this.panLeftButton.TabIndex = 1;
			this.panLeftButton.Text = "Left";
			this.panLeftButton.UseVisualStyleBackColor = true;
			this.panLeftButton.Click += new System.EventHandler(this.panLeftButton_Click);
			// 
			// panRightButton
			// 
			this.panRightButton.Location = new System.Drawing.Point(110, 55);
			this.panRightButton.Name = "panRightButton";
			this.panRightButton.Size = new System.Drawing.Size(50, 30);
			this.panRightButton.TabIndex = 2;
			this.panRightButton.Text = "Right";
			this.panRightButton.UseVisualStyleBackColor = true;
			this.panRightButton.Click += new System.EventHandler(this.panRightButton_Click);
			// 
			// panDownButton
			// 
			this.panDownButton.Location = new System.Drawing.Point(60, 90);
			this.panDownButton.Name = "panDownButton";
			this.panDownButton.Size = new System.Drawing.Size(50, 30);
			this.panDownButton.TabIndex = 3;
			this.panDownButton.Text = "Down";
			this.panDownButton.UseVisualStyleBackColor = true;
			this.panDownButton.Click += new System.EventHandler(this.panDownButton_Click);
			// 
			// zoomInButton
			// 
			this.zoomInButton.Location = new System.Drawing.Point(190, 20);
			this.zoomInButton.Name = "zoomInButton";
			this.zoomInButton.Size = new System.Drawing.Size(80, 30);
			this.zoomInButton.TabIndex = 4;
			this.zoomInButton.Text = "Zoom in";
			this.zoomInButton.UseVisualStyleBackColor = true;
			this.zoomInButton.Click += new System.EventHandler(this.zoomInButton_Click);
			// 
			// zoomOutButton
			// 
			this.zoomOutButton.Location = new System.Drawing.Point(190, 90);
			this.zoomOutButton.Name = "zoomOutButton";
			this.zoomOutButton.Size = new System.Drawing.Size(80, 30);
			this.zoomOutButton.TabIndex = 5;
			this.zoomOutButton.Text = "Zoom out";
			this.zoomOutButton.UseVisualStyleBackColor = true;
			this.zoomOutButton.Click += new System.EventHandler(this.zoomOutButton_Click);
			// 
			// tabPage3
			// 
			this.tabPage3.Controls.Add(this.label8);
			this.tabPage3.Controls.Add(this.listViewRegions);
			this.tabPage3.Controls.Add(this.buttonRemoveRegion);
			this.tabPage3.Controls.Add(this.label9);
			this.tabPage3.Controls.Add(this.listViewRegionMetadata);
			this.tabPage3.Location = new System.Drawing.Point(4, 22);
			this.tabPage3.Name = "tabPage3";
			this.tabPage3.Size = new System.Drawing.Size(290, 392);
			this.tabPage3.TabIndex = 2;
			this.tabPage3.Text = "Regions";
			this.tabPage3.UseVisualStyleBackColor = true;
			// 
			// label8
			// 
			this.label8.AutoSize = true;
			this.label8.Location = new System.Drawing.Point(6, 6);
			this.label8.Name = "label8";
			this.label8.Size = new System.Drawing.Size(49, 13);
			this.label8.TabIndex = 0;
			this.label8.Text = "Regions:";
			// 
			// listViewRegions
			// 
			this.listViewRegions.HideSelection = false;
			this.listViewRegions.Location = new System.Drawing.Point(6, 24);
			this.listViewRegions.MultiSelect = false;
			this.listViewRegions.Name = "listViewRegions";
			this.listViewRegions.Size = new System.Drawing.Size(278, 120);
			this.listViewRegions.TabIndex = 1;
			this.listViewRegions.UseCompatibleStateImageBehavior = false;
			this.listViewRegions.View = System.Windows.Forms.View.List;
			// 
			// buttonRemoveRegion
			// 
			this.buttonRemoveRegion.Location = new System.Drawing.Point(6, 150);
			this.buttonRemoveRegion.Name = "buttonRemoveRegion";
			this.buttonRemoveRegion.Size = new System.Drawing.Size(110, 23);
			this.buttonRemoveRegion.TabIndex = 2;
			this.buttonRemoveRegion.Text = "Remove region";
			this.buttonRemoveRegion.UseVisualStyleBackColor = true;
			this.buttonRemoveRegion.Click += new System.EventHandler(this.buttonRemoveRegion_Click);
			// 
			// label9
			// 
			this.label9.AutoSize = true;
			this.label9.Location = new System.Drawing.Point(6, 182);
			this.label9.Name = "label9";
			this.label9.Size = new System.Drawing.Size(55, 13);
			this.label9.TabIndex = 3;
			this.label9.Text = "Metadata:";
			// 
			// listViewRegionMetadata
			// 
			this.listViewRegionMetadata.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
			this.columnHeader1,
			this.columnHeader3,
			this.columnHeader4});
			this.listViewRegionMetadata.FullRowSelect = true;
			this.listViewRegionMetadata.Location = new System.Drawing.Point(6, 200);
			this.listViewRegionMetadata.Name = "listViewRegionMetadata";
			this.listViewRegionMetadata.Size = new System.Drawing.Size(278, 186);
			this.listViewRegionMetadata.TabIndex = 4;
			this.listViewRegionMetadata.UseCompatibleStateImageBehavior = false;
			this.listViewRegionMetadata.View = System.Windows.Forms.View.Details;
			// 
			// columnHeader1
			// 
			this.columnHeader1.Text = "Region";
			this.columnHeader1.Width = 90;
			// 
			// columnHeader3
			// 
			this.columnHeader3.Text = "Key";
			this.columnHeader3.Width = 80;
			// 
			// columnHeader4
			// 
			this.columnHeader4.Text = "Value";
			this.columnHeader4.Width = 100;
			// 
			// tabPage4
			// 
			this.tabPage4.Controls.Add(this.panelAppliances);
			this.tabPage4.Controls.Add(this.flowLayoutPanelAppliance);
			this.tabPage4.Location = new System.Drawing.Point(4, 22);
			this.tabPage4.Name = "tabPage4";
			this.tabPage4.Size = new System.Drawing.Size(290, 392);
			this.tabPage4.TabIndex = 3;
			this.tabPage4.Text = "Appliances";
			this.tabPage4.UseVisualStyleBackColor = true;
			// 
			// panelAppliances
			// 
			this.panelAppliances.Controls.Add(this.applianceSkin1);
			this.panelAppliances.Location = new System.Drawing.Point(3, 3);
			this.panelAppliances.Name = "panelAppliances";
			this.panelAppliances.Size = new System.Drawing.Size(283, 200);
			this.panelAppliances.TabIndex = 0;
			// 
			// applianceSkin1
			// 
			this.applianceSkin1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.applianceSkin1.Location = new System.Drawing.Point(0, 0);
			this.applianceSkin1.Name = "applianceSkin1";
			this.applianceSkin1.Size = new System.Drawing.Size(283, 200);
			this.applianceSkin1.TabIndex = 0;
			// 
			// flowLayoutPanelAppliance
			// 
			this.flowLayoutPanelAppliance.Controls.Add(this.buttonPlaceAppliance);
			this.flowLayoutPanelAppliance.Location = new System.Drawing.Point(3, 209);
			this.flowLayoutPanelAppliance.Name = "flowLayoutPanelAppliance";
			this.flowLayoutPanelAppliance.Size = new System.Drawing.Size(283, 30);
			this.flowLayoutPanelAppliance.TabIndex = 1;
			// 
			// buttonPlaceAppliance
			// 
			this.buttonPlaceAppliance.Location = new System.Drawing.Point(3, 3);
			this.buttonPlaceAppliance.Name = "buttonPlaceAppliance";
			this.buttonPlaceAppliance.Size = new System.Drawing.Size(120, 23);
			this.buttonPlaceAppliance.TabIndex = 0;
			this.buttonPlaceAppliance.Text = "Place on map";
			this.buttonPlaceAppliance.UseVisualStyleBackColor = true;
			this.buttonPlaceAppliance.Click += new System.EventHandler(this.buttonPlaceAppliance_Click);
			// 
			// tabPage5
			// 
			this.tabPage5.Controls.Add(this.label10);
			this.tabPage5.Controls.Add(this.labelMouseLat);
			this.tabPage5.Controls.Add(this.label11);
			this.tabPage5.Controls.Add(this.labelMouseLong);
			this.tabPage5.Controls.Add(this.labelGpsPath);
			this.tabPage5.Controls.Add(this.labelMouseover);
			this.tabPage5.Location = new System.Drawing.Point(4, 22);
			this.tabPage5.Name = "tabPage5";
			this.tabPage5.Size = new System.Drawing.Size(290, 392);
			this.tabPage5.TabIndex = 4;
			this.tabPage5.Text = "Debug";
			this.tabPage5.UseVisualStyleBackColor = true;
			// 
			// label10
			// 
			this.label10.AutoSize = true;
			this.label10.Location = new System.Drawing.Point(6, 6);
			this.label10.Name = "label10";
			this.label10.Size = new System.Drawing.Size(80, 13);
			this.label10.TabIndex = 0;
			this.label10.Text = "Mouse latitude:";
			// 
			// labelMouseLat
			// 
			this.labelMouseLat.AutoSize = true;
			this.labelMouseLat.Location = new System.Drawing.Point(100, 6);
			this.labelMouseLat.Name = "labelMouseLat";
			this.labelMouseLat.Size = new System.Drawing.Size(0, 13);
			this.labelMouseLat.TabIndex = 1;
			// 
			// label11
			// 
			this.label11.AutoSize = true;
			this.label11.Location = new System.Drawing.Point(6, 24);
			this.label11.Name = "label11";
			this.label11.Size = new System.Drawing.Size(89, 13);
			this.label11.TabIndex = 2;
			this.label11.Text = "Mouse longitude:";
			// 
			// labelMouseLong
			// 
			this.labelMouseLong.AutoSize = true;
			this.labelMouseLong.Location = new System.Drawing.Point(100, 24);
			this.labelMouseLong.Name = "labelMouseLong";
			this.labelMouseLong.Size = new System.Drawing.Size(0, 13);
			this.labelMouseLong.TabIndex = 3;
			// 
			// labelGpsPath
			// 
			this.labelGpsPath.Location = new System.Drawing.Point(6, 42);
			this.labelGpsPath.Name = "labelGpsPath";
			this.labelGpsPath.Size = new System.Drawing.Size(278, 15);
			this.labelGpsPath.TabIndex = 4;
			// 
			// labelMouseover
			// 
			this.labelMouseover.Location = new System.Drawing.Point(6, 60);
			this.labelMouseover.Name = "labelMouseover";
			this.labelMouseover.Size = new System.Drawing.Size(278, 60);
			this.labelMouseover.TabIndex = 5;
			// 
			// panelMapActivity
			// 
			this.panelMapActivity.BackColor = System.Drawing.Color.White;
			this.panelMapActivity.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.panelMapActivity.Controls.Add(this.labelActivityMessage);
			this.panelMapActivity.Controls.Add(this.buttonFinish);
			this.panelMapActivity.Controls.Add(this.buttonCancel);
			this.panelMapActivity.GradientColor = System.Drawing.Color.LightSteelBlue;
			this.panelMapActivity.Location = new System.Drawing.Point(540, 0);
			this.panelMapActivity.Name = "panelMapActivity";
			this.panelMapActivity.Rotation = 90F;
			this.panelMapActivity.Size = new System.Drawing.Size(260, 58);
			this.panelMapActivity.TabIndex = 3;
			this.panelMapActivity.Visible = false;
			// 
			// labelActivityMessage
			// 
			this.labelActivityMessage.BackColor = System.Drawing.Color.Transparent;
			this.labelActivityMessage.Location = new System.Drawing.Point(6, 6);
			this.labelActivityMessage.Name = "labelActivityMessage";
			this.labelActivityMessage.Size = new System.Drawing.Size(246, 20);
			this.labelActivityMessage.TabIndex = 0;
			// 
			// buttonFinish
			// 
			this.buttonFinish.Location = new System.Drawing.Point(96, 28);
			this.buttonFinish.Name = "buttonFinish";
			this.buttonFinish.Size = new System.Drawing.Size(75, 23);
			this.buttonFinish.TabIndex = 1;
			this.buttonFinish.Text = "Finish";
			this.buttonFinish.UseVisualStyleBackColor = true;
			this.buttonFinish.Visible = false;
			// 
			// buttonCancel
			// 
			this.buttonCancel.Location = new System.Drawing.Point(177, 28);
			this.buttonCancel.Name = "buttonCancel";
			this.buttonCancel.Size = new System.Drawing.Size(75, 23);
			this.buttonCancel.TabIndex = 2;
			this.buttonCancel.Text = "Cancel";
			this.buttonCancel.UseVisualStyleBackColor = true;
			this.buttonCancel.Visible = false;
			// 
			// panelSmallLegend
			// 
			this.panelSmallLegend.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.panelSmallLegend.BackColor = System.Drawing.Color.WhiteSmoke;
			this.panelSmallLegend.Controls.Add(this.label24);
			this.panelSmallLegend.Controls.Add(this.label25);
			this.panelSmallLegend.Controls.Add(this.label26);
			this.panelSmallLegend.Controls.Add(this.label27);
			this.panelSmallLegend.Controls.Add(this.label28);
			this.panelSmallLegend.Controls.Add(this.label29);
			this.panelSmallLegend.Location = new System.Drawing.Point(3, 571);
			this.panelSmallLegend.Name = "panelSmallLegend";
			this.panelSmallLegend.Size = new System.Drawing.Size(240, 26);
			this.panelSmallLegend.TabIndex = 4;
			this.panelSmallLegend.Visible = false;
			// 
			// label24
			// 
			this.label24.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(236)))), ((int)(((byte)(182)))), ((int)(((byte)(81)))));
			this.label24.Location = new System.Drawing.Point(6, 7);
			this.label24.Name = "label24";
			this.label24.Size = new System.Drawing.Size(12, 12);
			this.label24.TabIndex = 0;
			// 
			// label25
			// 
			this.label25.AutoSize = true;
			this.label25.Location = new System.Drawing.Point(20, 6);
			this.label25.Name = "label25";
			this.label25.Size = new System.Drawing.Size(40, 13);
			this.label25.TabIndex = 1;
			this.label25.Text = "Sensor";
			// 
			// label26
			// 
			this.label26.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(139)))), ((int)(((byte)(191)))), ((int)(((byte)(96)))));
			this.label26.Location = new System.Drawing.Point(76, 7);
			this.label26.Name = "label26";
			this.label26.Size = new System.Drawing.Size(12, 12);
			this.label26.TabIndex = 2;
			// 
			// label27
			// 
			this.label27.AutoSize = true;
			this.label27.Location = new System.Drawing.Point(90, 6);
			this.label27.Name = "label27";
			this.label27.Size = new System.Drawing.Size(46, 13);
			this.label27.TabIndex = 3;
			this.label27.Text = "Actuator";
			// 
			// label28
			// 
			this.label28.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(197)))), ((int)(((byte)(95)))), ((int)(((byte)(73)))));
			this.label28.Location = new System.Drawing.Point(152, 7);
			this.label28.Name = "label28";
			this.label28.Size = new System.Drawing.Size(12, 12);
			this.label28.TabIndex = 4;
			// 
			// label29
			// 
			this.label29.AutoSize = true;
			this.label29.Location = new System.Drawing.Point(166, 6);
			this.label29.Name = "label29";
			this.label29.Size = new System.Drawing.Size(54, 13);
			this.label29.TabIndex = 5;
			this.label29.Text = "Appliance";
			// 
			// labelInfo
			// 
			this.labelInfo.AutoSize = true;
			this.labelInfo.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.labelInfo.ForeColor = System.Drawing.Color.White;
			this.labelInfo.Location = new System.Drawing.Point(320, 40);
			this.labelInfo.Name = "labelInfo";
			this.labelInfo.Padding = new System.Windows.Forms.Padding(3);
			this.labelInfo.Size = new System.Drawing.Size(8, 21);
			this.labelInfo.TabIndex = 5;
			this.labelInfo.Visible = false;
			// 
			// floatingInfo
			// 
			this.floatingInfo.Location = new System.Drawing.Point(320, 70);
			this.floatingInfo.Name = "floatingInfo";
			this.floatingInfo.Size = new System.Drawing.Size(283, 104);
			this.floatingInfo.TabIndex = 6;
			this.floatingInfo.Visible = false;
			// 
			// MapControl
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.floatingInfo);
			this.Controls.Add(this.labelInfo);
			this.Controls.Add(this.panelMapActivity);
			this.Controls.Add(this.panelSmallLegend);
			this.Controls.Add(this.checkBoxControls);
			this.Controls.Add(this.panelControls);
			this.Controls.Add(this.virtualEarthMapBrowser);
			this.Name = "MapControl";
			this.Size = new System.Drawing.Size(800, 600);
			this.Load += new System.EventHandler(this.MapControl_Load);
			this.panelControls.ResumeLayout(false);
			this.tabControl.ResumeLayout(false);
			this.tabPage1.ResumeLayout(false);
			this.panelSensors.ResumeLayout(false);
			this.flowLayoutPanel2.ResumeLayout(false);
			this.tabPage2.ResumeLayout(false);
			this.expandableGroupBoxMarker.ResumeLayout(false);
			this.expandableGroupBoxPosition.ResumeLayout(false);
			this.expandableGroupBoxPosition.PerformLayout();
			this.expandableGroupBox1.ResumeLayout(false);
			this.expandableGroupBoxNavigation.ResumeLayout(false);
			this.tabPage3.ResumeLayout(false);
			this.tabPage3.PerformLayout();
			this.tabPage4.ResumeLayout(false);
			this.panelAppliances.ResumeLayout(false);
			this.flowLayoutPanelAppliance.ResumeLayout(false);
			this.tabPage5.ResumeLayout(false);
			this.tabPage5.PerformLayout();
			this.panelMapActivity.ResumeLayout(false);
			this.panelSmallLegend.ResumeLayout(false);
			this.panelSmallLegend.PerformLayout();
			this.ResumeLayout(false);
			this.PerformLayout();

		}

		#endregion
	}
}
