using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using System.IO;
using System.Runtime.InteropServices;
using MeldaRel.SharedPhidgets.Utilities;
using MeldaRel.SharedPhidgets.Appliances;
using MeldaRel.Networking;
using MapControlPage;


namespace MeldaRel.SharedPhidgets.MapComponent
{
	/// <summary>
	/// The CurrentDialog enum specifies the current possible dialogs that are displayed in the ControlPanel.
	/// </summary>
	public enum CurrentDialog
	{
		None,
		Configuration,
		Regions,
		Floating,
		Appliance,
		Scripting,
		Debug
	}

	/// <summary>
	/// The PlacingMode enum specifies the current placing mode of the MapControlt.
	/// </summary>
	public enum PlacingMode
	{
		None,
		Marker,
		Appliance,
		Component,
		DrawRegion
	}

	public enum DashboardStyle
	{
		None,
		Tiny,
		Small,
		Normal
	}

	/// <summary>
	/// Summary description for UserControl1.
	/// </summary>
	[ComVisible(true)]
	public partial class MapControl : System.Windows.Forms.UserControl
	{
		private bool ignoreScriptErrors = true;
		private int defaultPan = 70;
		private bool scriptLoadComplete = false;
		private CurrentDialog currentDialog = CurrentDialog.Configuration;
		private ArrayList floatingControls = new ArrayList();
		private PlacingMode currentPlacingMode = PlacingMode.None;
		private ArrayList applianceObservers = new ArrayList();
		private ArrayList doLineAnimations = new ArrayList();
		private Dictionary<string, AwarenessView> awarenessViews = new Dictionary<string, AwarenessView>();
		private Hashtable doEvents = new Hashtable();
		private Filter filter = new Filter();
		private System.ComponentModel.IContainer components = null;

		private MapPosition mapPos;
		private SharedDictionary sharedDictionary;
		private Subscription subscription;
		private Subscription subscriptionAppliance;
		private Subscription subscriptionRegions;
		private bool isInitialized;
		private string currentApplianceVisualization;
		private bool saveControlWindowState;
		private int currentZoomLevel;
		private MapPage mapPage;

		#region Designer fields
		private System.Windows.Forms.WebBrowser virtualEarthMapBrowser;
		private System.Windows.Forms.Label labelGpsPath;
		private System.Windows.Forms.Label labelMouseLong;
		private System.Windows.Forms.Label labelMouseLat;
		private System.Windows.Forms.Label label10;
		private System.Windows.Forms.Label label11;
		private System.Windows.Forms.Panel panelControls;
		private ExpandableGroupBox expandableGroupBoxMarker;
		private ExpandableGroupBox expandableGroupBoxPosition;
		private System.Windows.Forms.Button buttonAddMarker;
		private System.Windows.Forms.Button buttonClearMarkers;
		private System.Windows.Forms.Label labelMouseover;
		private System.Windows.Forms.CheckBox checkBoxControls;
		private System.Windows.Forms.Panel panelSensors;
		private DeviceContainer deviceContainer;
		private DeviceSelection deviceSelection1;
		private System.Windows.Forms.Panel panelAppliances;
		private FloatingInfo floatingInfo;
		private ExpandableGroupBox expandableGroupBoxFloatingControls;
		private System.Windows.Forms.Button buttonStitchAll;
		private System.Windows.Forms.Button buttonDeleteAllFC;
		private System.Windows.Forms.Button buttonCollapseAll;
		private ExpandableGroupBox expandableGroupBoxScriptingTests;
		private System.Windows.Forms.Button buttonAnimate;
		private System.Windows.Forms.Button buttonDrawLines;
		private System.Windows.Forms.Button buttonAutoConfig;
		private ExpandableGroupBox expandableGroupBoxRegions;
		private System.Windows.Forms.Button buttonAddRegion;
		private System.Windows.Forms.Label labelActivityMessage;
		private System.Windows.Forms.Button buttonFinish;
		private System.Windows.Forms.Button buttonCancel;
		private System.Windows.Forms.ImageList imageList;
		private System.Windows.Forms.TabControl tabControl;
		private System.Windows.Forms.TabPage tabPage1;
		private System.Windows.Forms.TabPage tabPage2;
		private System.Windows.Forms.TabPage tabPage3;
		private System.Windows.Forms.TabPage tabPage4;
		private System.Windows.Forms.TabPage tabPage5;
		private System.Windows.Forms.Label label6;
		private System.Windows.Forms.Label label8;
		private System.Windows.Forms.Label label9;
		private System.Windows.Forms.Button buttonRemoveRegions;
		private System.Windows.Forms.Label label15;
		private ApplianceManager applianceSkin1;
		private System.Windows.Forms.Label label16;
		private System.Windows.Forms.Panel panel;
		private System.Windows.Forms.ImageList imageListIcons;
		private System.Windows.Forms.Button buttonHideAllRegions;
		private System.Windows.Forms.ListView listViewRegions;
		private System.Windows.Forms.ImageList imageListButtons;
		private System.Windows.Forms.FlowLayoutPanel flowLayoutPanel2;
		private System.Windows.Forms.Button buttonPlaceHardwareOnMap;
		private System.Windows.Forms.Button buttonSetFocus;
		private System.Windows.Forms.FlowLayoutPanel flowLayoutPanelAppliance;
		private System.Windows.Forms.Button buttonPlaceAppliance;
		private System.Windows.Forms.Button buttonFocusAppliance;
		private System.Windows.Forms.Label labelInfo;
		private System.Windows.Forms.Label label17;
		private System.Windows.Forms.Label label18;
		private System.Windows.Forms.Button buttonNetwork;
		private System.Windows.Forms.Button buttonAnimateAppliance;
		private System.Windows.Forms.Button buttonAnimateAppliance2;
		private System.Windows.Forms.Panel panelRightCorner;
		private System.Windows.Forms.Panel panelTesting;
		private System.Windows.Forms.Timer timerDoAnimation;
		private System.Windows.Forms.Button buttonReloadMarkers;
		private ExpandableGroupBox expandableGroupBox2;
		private ExpandableGroupBox expandableGroupBox1;
		private System.Windows.Forms.ComboBox comboBox;
		private System.Windows.Forms.Button buttonSelectPreset;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.Label labelMapZoom;
		private System.Windows.Forms.Label label12;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.Label labelMapLon;
		private System.Windows.Forms.Label label7;
		private System.Windows.Forms.Label labelMapLat;
		private ExpandableGroupBox expandableGroupBoxNavigation;
		private System.Windows.Forms.Button panDownButton;
		private System.Windows.Forms.Label label5;
		private System.Windows.Forms.CheckBox checkBoxNavigation;
		private System.Windows.Forms.Label label4;
		private System.Windows.Forms.Button zoomInButton;
		private System.Windows.Forms.Button zoomOutButton;
		private System.Windows.Forms.Button panLeftButton;
		private System.Windows.Forms.Button panUpButton;
		private System.Windows.Forms.Button panRightButton;
		private System.Windows.Forms.ListView listViewRegionMetadata;
		private System.Windows.Forms.ColumnHeader columnHeader1;
		private System.Windows.Forms.Button buttonAddRegionMetadata;
		private System.Windows.Forms.ColumnHeader columnHeader3;
		private System.Windows.Forms.ColumnHeader columnHeader4;
		private System.Windows.Forms.Button buttonApplyRegionMetadata;
		private System.Windows.Forms.Button buttonRemoveMetadataEntry;
		private System.Windows.Forms.Button buttonShowAllRegions;
		private System.Windows.Forms.Button buttonRemoveRegion;
		private System.Windows.Forms.Button buttonSearchLocation;
		private System.Windows.Forms.TextBox textBoxSearchLocation;
		private System.Windows.Forms.Button buttonToggleMapMode;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.CheckBox checkBoxDetails;
		private GradientPanel panelMapActivity;
		private System.Windows.Forms.PictureBox pictureBox1;
		private GradientPanel gradientPanel1;
		private System.Windows.Forms.Button button1;
		private System.Windows.Forms.Button button2;
		private ExpandableGroupBox expandableGroupBox3;
		private System.Windows.Forms.TextBox textBoxConsole;
		private System.Windows.Forms.Button buttonSave;
		private System.Windows.Forms.Button button3;
		private System.Windows.Forms.Panel panelTop;
		private System.Windows.Forms.CheckBox checkBoxFilter;
		private System.Windows.Forms.Button buttonFilter;
		private System.Windows.Forms.Label label13;
		private System.Windows.Forms.Label label14;
		private System.Windows.Forms.Label label19;
		private System.Windows.Forms.Button button4;
		private System.Windows.Forms.Button button5;
		private System.Windows.Forms.Panel panelFilter;
		private System.Windows.Forms.CheckBox checkBoxFilterBool;
		private System.Windows.Forms.Label label21;
		private System.Windows.Forms.Button button7;
		private System.Windows.Forms.Button button6;
		private System.Windows.Forms.Panel panel2;
		private System.Windows.Forms.CheckBox checkBoxFilterNumeric;
		private System.Windows.Forms.Panel panel1;
		private System.Windows.Forms.CheckBox checkBoxFilterFalse;
		private System.Windows.Forms.CheckBox checkBoxFilterTrue;
		private System.Windows.Forms.Panel panel4;
		private System.Windows.Forms.CheckBox checkBoxFilterBinary;
		private System.Windows.Forms.Panel panel3;
		private System.Windows.Forms.TextBox textBoxFilterStringContent;
		private System.Windows.Forms.Label label23;
		private System.Windows.Forms.CheckBox checkBoxFilterString;
		private System.Windows.Forms.Label label22;
		private System.Windows.Forms.NumericUpDown numericUpDownFilterHigh;
		private System.Windows.Forms.NumericUpDown numericUpDownFilterLow;
		private System.Windows.Forms.Button button8;
		private System.Windows.Forms.Button buttonApplyFilter;
		private System.Windows.Forms.Panel panel5;
		private System.Windows.Forms.TextBox textBoxKeywords;
		private System.Windows.Forms.Label label20;
		private System.Windows.Forms.CheckBox checkBoxApplyFilterEvent;
		private System.Windows.Forms.CheckBox checkBoxApplyFilterDevice;
		private System.Windows.Forms.Panel panel6;
		private System.Windows.Forms.Label Legend;
		private System.Windows.Forms.PictureBox pictureBox2;
		private System.Windows.Forms.Panel panelSmallLegend;
		private System.Windows.Forms.Label label24;
		private System.Windows.Forms.Label label28;
		private System.Windows.Forms.Label label29;
		private System.Windows.Forms.Label label26;
		private System.Windows.Forms.Label label27;
		private System.Windows.Forms.Label label25;
		#endregion


		#region JavaScript method names
		public const string Draw = "Draw";
		public const string DrawInit = "DrawInit";
		public const string DrawUpdate = "DrawUpdate";
		public const string SetAlphaLayer = "SetAlphaLayer";
		public const string DeleteAlphaLayer = "DeleteAlphaLayer";
		public const string TestEventAnimation = "TestEventAnimation";
		public const string SetVisSpeedMethod = "SetVisSpeed";
		public const string ZoomInScript = "ZoomIn";
		public const string ZoomOutScript = "ZoomOut";
		public const string PanScript = "Pan";
		public const string RemovePushpinScript = "RemovePushpin";
		public const string AddPushpinScript = "AddPushpin";
		public const string AddCustomPushpinScript = "AddCustomPushpin";
		public const string AddCustomPushpinV5Script = "AddCustomPushpinV5";
		public const string AddComponentPushpin = "AddComponentPushpin";
		public const string AddAppliancePushpin = "AddAppliancePushpin";
		public const string SetMapStyleScript = "SetMapStyle";
		public const string ResizeScript = "Resize";
		public const string ClearPushpinsScript = "ClearPushpins";
		public const string ClearShapesScript = "ClearShapes";
		public const string SetCenterAndZoomScript = "SetCenterAndZoom";
		public const string DrawLine = "DrawLine";
		public const string SetModeHybrid = "SetModeHybrid";
		public const string AddPushpin = "AddPushpin";
		public const string Test = "Test";
		public const string GetPixelX = "GetPixelX";
		public const string GetPixelY = "GetPixelY";
		public const string GetLatFromPixel = "GetLatFromPixel";
		public const string GetLongFromPixel = "GetLongFromPixel";
		public const string GetPixel = "GetPixel";
		public const string GetLongLatFromPixel = "GetLongLatFromPixel";
		public const string ChangeCursorScript = "ChangeCursor";
		public const string SetDashboardScript = "SetDashboard";
		public const string StartDrawRegion = "StartDrawRegion";
		public const string FinishDrawRegion = "FinishDrawRegion";
		public const string CancelDrawRegion = "CancelDrawRegion";
		public const string DeleteAllRegions = "DeleteAllRegions";
		public const string HideAllRegions = "HideAllRegions";
		public const string ShowAllRegions = "ShowAllRegions";
		public const string SetViewToComponent = "SetViewToComponent";
		public const string SetViewToAppliance = "SetViewToAppliance";
		public const string DrawLinesBetweenPaths = "DrawLinesBetweenPaths";
		public const string InitApplicationNetwork = "InitApplicationNetwork";
		public const string DoAnimation = "DoAnimationByID";
		public const string AddRegionFromDictionary = "AddRegionFromDictionary";
		public const string CheckRegion = "CheckRegion";
		public const string DeleteRegion = "DeleteRegion";
		public const string Find = "Find";
		public const string ToggleMapMode = "ToggleMapMode";
		#endregion

		#region Constructor methods
		/// <summary>
		/// Constructor that takes a MapType
		/// This is the only constructor that should be used!
		/// </summary>
		/// <param name="map"></param>
		public MapControl(MapPosition map)
		{
			mapPos = map;

			InitializeComponent();

			if(DEBUG!=true)
			{
				tabControl.TabPages.Remove(tabPage5);
			}
		}

		public MapControl()
		{
			mapPos = new MapPosition();
			InitializeComponent();

			if(DEBUG!=true)
			{
				tabControl.TabPages.Remove(tabPage5);
			}
		}
		#endregion
		
		#region Event handlers
		/// <summary>
		/// Is called when the control is loaded.
		/// Retrieves the save HTML file and prepares the webbrowser.
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void MapControl_Load(object sender, System.EventArgs e)
		{
			virtualEarthMapBrowser.Dock = DockStyle.Fill;
			if(Util.InDevelopmentEnvironment)
				return;

			if(ignoreScriptErrors==true)
			{
				virtualEarthMapBrowser.ScriptErrorsSuppressed = true;
			}

			floatingInfo.SetParent(this);

			string path = "";
			
			if (DEBUG)
			{
				path = @"C:\Development\Visual Studio 2005\SharedPhidgetsLibrary\SharedPhidgetsLibrary\MapComponent\mapcontrol.htm";
			}
			else
			{
				path = "https://www.mapsite.example/system/mapcontrol.htm";
			}
				// In DEBUG builds the map page loads from a local file; otherwise it loads from
				// the hosted page. Either way the browser navigates asynchronously, so scripts
				// cannot be invoked until DocumentCompleted and ScriptLoadCompleted have fired.
				Console.WriteLine(path);
				virtualEarthMapBrowser.Url = new Uri(path);

			// set Object for Scripting. this allows the Javascript code to call methods in this control
			virtualEarthMapBrowser.ObjectForScripting = this;

			// While the browser has no document (no engine under Mono, no page anywhere), the page's
			// stand-in takes its place.
			if(virtualEarthMapBrowser.Document == null)
			{
				mapPage = new MapPage();
				mapPage.Dock = DockStyle.Fill;
				mapPage.ObjectForScripting = this;
				Controls.Add(mapPage);
				Controls.SetChildIndex(mapPage, Controls.GetChildIndex(virtualEarthMapBrowser));
			}
							

			// Setup Shared Dictionary Stuff:

			sharedDictionary = ConnectionSingleton.Instance.GetSharedDictionary();
			// Three subscriptions watch separate subtrees of the shared dictionary: component
			// metadata, appliances and regions. Each is configured between BeginInit and EndInit
			// so its pattern, dictionary and handler are all set before it becomes active.
			subscription = new Subscription();

			subscription.BeginInit();
			subscription.Dictionary = sharedDictionary;
			subscription.Pattern = "/*/metadata/*";
			subscription.Enabled = true;
			subscription.Notified += new SubscriptionEventHandler(subscription_Notified);
			subscription.EndInit();

			subscriptionAppliance = new Subscription();

			subscriptionAppliance.BeginInit();
			subscriptionAppliance.Dictionary = sharedDictionary;
			subscriptionAppliance.Pattern = "/appliances/*";
			subscriptionAppliance.Enabled = true;
			subscriptionAppliance.Notified += new SubscriptionEventHandler(subscriptionAppliance_Notified);
			subscriptionAppliance.EndInit();

			subscriptionRegions = new Subscription();

			subscriptionRegions.BeginInit();
			subscriptionRegions.Dictionary = sharedDictionary;
			subscriptionRegions.Pattern = "/regions/*";
			subscriptionRegions.Enabled = true;
			subscriptionRegions.Notified += new SubscriptionEventHandler(subscriptionRegions_Notified);
			subscriptionRegions.EndInit();

			BringControlPanelToFront();			

			// position the Activity Panel
			panelMapActivity.Left = this.Width - panelMapActivity.Width;
			panelMapActivity.Top = 0;
		}

		public void ShowSmallLegend(bool show)
		{
			panelSmallLegend.Visible = show;
		}

		public bool ShowControlButton
		{
			get
			{
				return checkBoxControls.Visible;
			}
			set
			{
				checkBoxControls.Visible = value;
			}
		}

		#region Dictionary event handler methods

		private void subscriptionRegions_Notified(object sender, SubscriptionEventArgs e)
		{
			// Value changes are ignored here, so editing an existing region entry does not redraw
			// it; only additions and removals reach the map and the list views.
			if(e.Reason == SubscriptionNotification.ValueChange)
				return;

			// remove Region from map & list view
			if(e.Reason == SubscriptionNotification.Removed)
			{
				// For region paths, element 2 is the region ID and element 3 names the kind of
				// entry (coordinates, name or metadata). Element 4 is the metadata key.
				if(Util.GetElementFromPath(e.Path, 3).Equals("coordinates"))
				{
					ExecuteScriptSafe(DeleteRegion, Util.GetElementFromPath(e.Path, 2));
					RemoveRegionFromListView(Util.GetElementFromPath(e.Path, 2));
					return;
				}
				else if(Util.GetElementFromPath(e.Path, 3).Equals("metadata"))
				{
					RemoveMetadataEntryFromListView(Util.GetElementFromPath(e.Path, 2), Util.GetElementFromPath(e.Path, 4));
					return;
				}
			}

			// A removal that is neither coordinates nor metadata falls through to this check and
			// is dropped only if it carries no value.
			if(e.Value == null)
				return;

			// add Region to map and List if a coordinate entry is added
			if(Util.GetElementFromPath(e.Path, 3).Equals("coordinates"))
			{
				string regionID = Util.GetElementFromPath(e.Path, 2);
				string coordinates = e.Value.ToString();
				AddRegionToMap(regionID, coordinates);
			}

			// A name entry adds the region to the list view under the ID from the path, as removal
			// and metadata find it. A coordinates entry only draws the region on the map.
			if(Util.GetElementFromPath(e.Path, 3).Equals("name"))
			{
				string id = Util.GetElementFromPath(e.Path, 2);
				AddRegionToListView(id);
			}
			// add the Metadata entry
			else if(Util.GetElementFromPath(e.Path, 3).Equals("metadata"))
			{
				AddRegionMetadataEntryToListView(Util.GetElementFromPath(e.Path, 2), Util.GetElementFromPath(e.Path, 4), e.Value.ToString());
			}
		}


		private void subscriptionAppliance_Notified(object sender, SubscriptionEventArgs e)
		{
			// A changed geolocation places the appliance's pushpin again, at the new spot.
			if(Util.GetElementFromPath(e.Path, 3).Equals("geolocation"))
			{
				// A removed geolocation takes the appliance's pushpin off the map.
				if(e.Reason == SubscriptionNotification.Removed)
				{
					ExecuteScriptSafe(RemovePushpinScript, "/appliances/"+Util.GetElementFromPath(e.Path, 2));
					return;
				}
				GeoLocation geoLocation = new GeoLocation();
				// The value is cast with "as", so a non-string value reaches Deserialize as null.
				geoLocation.Deserialize(e.Value as string);
				// The pushpin ID is rebuilt as "/appliances/<guid>". MouseOverEvent later relies
				// on this prefix to recognise appliances.
				AddAppliancePushpinSafe("/appliances/"+Util.GetElementFromPath(e.Path, 2), Util.GetElementFromPath(e.Path, 2), geoLocation.Latitude, geoLocation.Longitude);

				RedrawCurrentAppliance();
			}
		}

		private void subscription_Notified(object sender, SubscriptionEventArgs e)
		{
			// Matches paths whose fourth element is "metadata" and fifth is "geolocation", as
			// written by MapMouseClick when hardware is placed. The subscription pattern is
			// broader, so the element checks do the real filtering.
			if(Util.GetElementFromPath(e.Path, 4).Equals("metadata") && Util.GetElementFromPath(e.Path, 5).Equals("geolocation"))
			{
				// A removed geolocation takes the device's pushpin off the map.
				if(e.Reason == SubscriptionNotification.Removed)
				{
					ExecuteScriptSafe(RemovePushpinScript, Util.GetDevicePathFromPath(e.Path));
					return;
				}
				GeoLocation geoLocation = new GeoLocation();
				geoLocation.Deserialize(e.Value as string);
				AddComponentPushpinSafe(Util.GetDevicePathFromPath(e.Path), Util.GetTypeFromPath(e.Path), geoLocation.Latitude, geoLocation.Longitude);

				RedrawCurrentAppliance();
			}
		}

		#endregion								

		// workaround - allow this method to be safe in a non GUI thread
		public void AddAppliancePushpinSafe(string path, string guid, double lat, double lon)
		{
			// Dictionary notifications can arrive off the UI thread. The WebBrowser document may
			// only be touched on the thread that created the control, so the call is marshalled
			// there first.
			if(this.InvokeRequired)
			{
				SafeInvokeHelper.Invoke(this, "AddAppliancePushpinSafe", path, guid, lat, lon);
				return;
			}

			ExecuteScript(AddAppliancePushpin, path, guid, lat, lon);
		}

		// workaround - allow this method to be safe in a non GUI thread
		public void AddComponentPushpinSafe(string path, string type, double lat, double lon)
		{
			if(this.InvokeRequired)
			{
  				// Invoke blocks the notifying thread until the pushpin script has run on the UI
  				// thread.
  				this.Invoke(new AddComponentPushpinUnsafeDelegate(AddComponentPushpinUnsafe), new Object[] {path, type, lat, lon});
 			}
 			else
			{
  				AddComponentPushpinUnsafe(path, type, lat, lon);
  			}
		}

 		// the internal, GUI access method
		private void AddComponentPushpinUnsafe(string path, string type, double lat, double lon)
		{
			ExecuteScript(AddComponentPushpin, path, type, lat, lon);			
		}

		/// <summary>
		/// Called when the HTML file is completely loaded.
		/// Everything should be initialized now.
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void virtualEarthMapBrowser_DocumentCompleted(object sender, System.Windows.Forms.WebBrowserDocumentCompletedEventArgs e)
		{
			// Marshalled like the pushpin calls so that isInitialized is written on the UI thread.
			if(this.InvokeRequired)
			{
				SafeInvokeHelper.Invoke(this, "virtualEarthMapBrowser_DocumentCompleted", sender, e);
				return;
			}
			isInitialized = true;
		}

		/// <summary>
		/// This method is called when the user clicks in the MapControl.
		/// </summary>
		/// <param name="lat">Latitude position of the hit.</param>
		/// <param name="lon">Longitude position of the hit</param>
		public void MapMouseClick(double lat, double lon, int zoom)
		{
			// JavaScript calls this through ObjectForScripting, so the public signature must keep
			// matching the script's call. The zoom argument is not used here.
			BringControlPanelToFront();

			labelMouseLat.Text = lat.ToString();
			labelMouseLong.Text = lon.ToString();

			labelGpsPath.Text = "GEO:"+lat.ToString()+":"+lon.ToString();

			// placing Marker
			if(currentPlacingMode == PlacingMode.Marker)
			{
				// rnd is always empty, so every marker gets the same ID "Marker" and the same
				// details text.
				string rnd = "";
				// add a Marker/Pushpin to the map
				ExecuteScript(AddCustomPushpinV5Script, "Marker"+rnd, "Current Location", rnd, false, lat, lon);
				
				// reset current Placing Mode back to none
				currentPlacingMode = PlacingMode.None;
				ChangeCursor(CursorType.Default);

				HideActivityPanel();
			}
			// placing Hardware
			else if(currentPlacingMode == PlacingMode.Component)
			{
				// Placing hardware or an appliance only writes the geolocation into the shared
				// dictionary. The pushpin appears when the subscription handler sees the new
				// entry, so every connected client draws it the same way.
				AddDictionaryEntry(deviceContainer.Path+"/metadata/geolocation", (new GeoLocation(lat, lon)).ToString());

				currentPlacingMode = PlacingMode.None;
				ChangeCursor(CursorType.Default);

				HideActivityPanel();
			}
			// placing an appliance
			else if(currentPlacingMode == PlacingMode.Appliance)
			{
				// If SelectedAppGUID is empty, the entry is written under
				// "/appliances//geolocation".
				AddDictionaryEntry("/appliances/"+applianceSkin1.SelectedAppGUID+"/geolocation", (new GeoLocation(lat, lon)).ToString());				

				currentPlacingMode = PlacingMode.None;
				ChangeCursor(CursorType.Default);

				HideActivityPanel();
			}

			// Any map click hides the floating info panel, including clicks that place nothing.
			floatingInfo.Visible = false;
		}

		public void AddDictionaryEntry(string path, object value)
		{
			// Writing through the indexer publishes the value to every client subscribed to a
			// matching pattern, including this one.
			sharedDictionary[path] = value;
		}


		/// <summary>
		/// This method is called when the mouse pointer hovers over a Marker/Pushpin.
		/// </summary>
		/// <param name="x">The X position in the webbrowser of the hit point.</param>
		/// <param name="y">The Y position in the webbrowser of the hit point.</param>
		/// <param name="title">The title of the marker.</param>
		/// <param name="details">The details of the marker.</param>
		public void MarkerMouseOver(int x, int y, string title, string details)
		{
			labelMouseover.Text = "Marker: "+title+", Description: "+details;
		}

		/// <summary>
		/// This method is called when the mouse pointer hovers over a shape or a marker.
		/// </summary>
		/// <param name="eventname">The eventname - onclick or onmouseover.</param>
		/// <param name="elementID">The ID of the element, either VEPushpin or VEShape.</param>
		/// <param name="title">The title of the object.</param>
		/// <param name="description">The description of the object.</param>
		/// <param name="x">The x position in the webbrowser of the hit point.</param>
		/// <param name="y">The y position in the webbrowser of the hit point.</param>
		public void MouseOverEvent(string eventname, string elementID, string title, string description, int x, int y)
		{
			labelMouseover.Text = "Event: "+eventname+", Title: "+title+", [X: "+x+":"+y+"]";

			// --------------------------------
			// check on Mouse Over
			if(eventname == "onmouseover")
			{
				// The title carries the dictionary path of the object: element 2 is the component
				// type and element 3 its serial or index. The prefix decides the label colour:
				// yellow for components, red for appliances, blue for regions.
				if(title.StartsWith("/sharedphidgets/"))
				{
					ShowInfoLabel(Util.GetComponentFullName(Util.GetElementFromPath(title, 2))+" ("+Util.GetElementFromPath(title, 3)+")", COLOR_YELLOW, x, y );
				}
				else if(title.StartsWith("/appliances/"))
				{
					string appName = GetApplianceNameFromPath(title);
					ShowInfoLabel("Appliance: "+appName, COLOR_RED, x, y );
				}
				else if(title.StartsWith("/regions/"))
				{
					ShowInfoLabel("Metadata Region: "+GetRegionNameFromID(Util.GetElementFromPath(title, 2)), COLOR_BLUE, x, y );
				}
			}
			else
			{
				// Any event other than onmouseover hides the hover label.
				labelInfo.Visible = false;
			}
		}

		private void ShowInfoLabel(string text, Color color, int x, int y)
		{
			labelInfo.Text = text;
			labelInfo.BackColor = color;
			// Offset as the card is, so the click that follows reaches the pin, not the label.
			labelInfo.Location = new Point(x+11, y+15);
			labelInfo.BringToFront();
			labelInfo.Visible = true;
		}

		/// <summary>
		/// This method is called when the user clicks on a shape or a marker.
		/// </summary>
		/// <param name="elementID">The ID of the element, either VEPushpin or VEShape.</param>
		/// <param name="description">The description of the object.</param>
		/// <param name="id">The ID determined when creating this object.</param>
		/// <param name="x">The x position in the webbrowser of the hit point.</param>
		/// <param name="y">The y position in the webbrowser of the hit point.</param>
		public void MouseShapeClickEvent(string elementID, string description, string id, int x, int y)
		{
			BringControlPanelToFront();

			labelMouseover.Text = "Click Event: "+description+", "+id+", ID: "+elementID+", [X: "+x+":"+y+"]";

			if(Util.IsDevicePath(id))
			{
				// The offset of 11 and 15 pixels places the panel below and to the right of the
				// cursor so it does not cover the clicked pin. For example, a click at (200, 100)
				// puts its corner at (211, 115).
				floatingInfo.Left = x+11;
				floatingInfo.Top = y+15;
				floatingInfo.Path = id;

				floatingInfo.Visible = true;
				floatingInfo.ShowImmediately();
			}
			// open the Appliance if an Appliance is clicked ...
			else if(Util.IsAppliancePath(id))
			{
				ShowControls(true);
				tabControl.SelectedTab = tabPage4;
			}
			else if(Util.IsRegionPath(id))
			{
				ShowControls(true);
				tabControl.SelectedTab = tabPage3;
			}
		}

		/// <summary>
		/// This method is called from JavaScript when the map position changes
		/// </summary>
		/// <param name="lat"></param>
		/// <param name="lon"></param>
		/// <param name="zoom"></param>
		public void MapPositionChange(double lat, double lon, string zoom)
		{
			// The zoom arrives from JavaScript as a string. int.Parse throws if it is not an
			// integer, and it is parsed twice.
			currentZoomLevel = int.Parse(zoom);

			mapPos.SetPosition(lat, lon, int.Parse(zoom));
			mapPos.Save();

			labelMapLat.Text = lat.ToString();
			labelMapLon.Text = lon.ToString();

			labelMapZoom.Text = zoom;

			// send event to all listeners
			ViewChangeEventArgs e = new ViewChangeEventArgs(mapPos);
			// Listeners are notified before the floating controls are repositioned, so they see
			// the new view first.
			OnViewChange(e);

			// update Floating Info Positions
			foreach(FloatingControl fc in floatingControls)
			{
				// A control without an anchor stays where it is; the later ones are still
				// repositioned.
				if(fc.PositionAnchor == null)
					continue; 
				
				// The list index is passed as an ID so the script's reply can be matched back to
				// the control. Removing a control from the list shifts the IDs of the ones after
				// it.
				ExecuteScript(GetPixel, fc.PositionAnchor.Latitude, fc.PositionAnchor.Longitude, floatingControls.IndexOf(fc));
			}
		}

		/// <summary>
		/// Moves the map to a new position (lat, lon) with a specified zoom level.
		/// </summary>
		/// <param name="lat">The latitude in decimal degrees.</param>
		/// <param name="lon">The longitude in decimal degrees.</param>
		/// <param name="zoom">The zoom level specified as an integer value from 0 to 19.</param>
		public void SetCenterAndZoom(double lat, double lon, int zoom)
		{
			ExecuteScript(SetCenterAndZoomScript, lat, lon, zoom);
		}

		public void SetDashboard(DashboardStyle style)
		{
			// Any style other than None, Tiny or Small, including an undefined enum value, is sent
			// as "normal".
			if(style == DashboardStyle.None)
				ExecuteScript(SetDashboardScript, "none");
			else if(style == DashboardStyle.Tiny)
				ExecuteScript(SetDashboardScript, "tiny");
			else if(style == DashboardStyle.Small)
				ExecuteScript(SetDashboardScript, "small");
			else
				ExecuteScript(SetDashboardScript, "normal");
		}


		// try/catch does not prevent the visual exception
		// because the method is called while the window is already closed.
		// not very elegant, but should do since we are closing the window anyway.
		public void ExecuteScript(string scriptName, params object[] parameters)
		{
			if(mapPage != null)
			{
				mapPage.InvokeScript(scriptName, parameters);
				return;
			}
			try
			{
				// InvokeScript fails while the document is still loading or after the browser is
				// disposed. The exceptions are logged and swallowed, so a failed script call does
				// not surface to the caller.
				virtualEarthMapBrowser.Document.InvokeScript(scriptName, parameters);
			}
			catch(NullReferenceException nullException)
			{
				Console.WriteLine(nullException.ToString());

			}catch(ObjectDisposedException ode)
			{
				Console.WriteLine(ode.ToString());
			}
		}

		// catch any NullReferenceExceptions
		private void ExecuteScriptUnsafe(string scriptName, params object[] parameters)
		{
			try
			{
				// Only NullReferenceException is caught here. An ObjectDisposedException after the
				// control closes would propagate.
				virtualEarthMapBrowser.Document.InvokeScript(scriptName, parameters);

			}catch(NullReferenceException)
			{
			}
		}

		public void FindLocation(string searchTerm)
		{
			ExecuteScript(Find, searchTerm);
		}
		#endregion		


		/// <summary>
		/// This method is called from JavaScript when the script loading of the map is completed.
		/// </summary>
		public void ScriptLoadCompleted()
		{
			// The size is pushed once on load because resize events that arrived before this point
			// were skipped by virtualEarthMapBrowser_Resize.
			ExecuteScript(ResizeScript, virtualEarthMapBrowser.Width, virtualEarthMapBrowser.Height);
			scriptLoadComplete = true;
			// The map opens at the position remembered from the last run.
			SetCenterAndZoom(mapPos.lat, mapPos.lon, mapPos.zoom);
		}

		/// <summary>
		/// This event is called when the WebBrowser with the map receives a resized event
		/// PROBLEM: this event is created during initialization causing a Javascript error - so ignore this event until the script is completely loaded (ScriptLoadCompleted event from JS calls a helper method...).
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void virtualEarthMapBrowser_Resize(object sender, System.EventArgs e)
		{
			// Without this guard, resizes during initialization would call Resize before the
			// script defines it.
			if(scriptLoadComplete == true)
			{
				ExecuteScript(ResizeScript, virtualEarthMapBrowser.Width, virtualEarthMapBrowser.Height);	
			}
		}

		#region Temp method
		/// <summary>
		/// Call the Test method in JavaScript
		/// </summary>
		public void TestScript()
		{
			if(scriptLoadComplete == false)
				return;

			ExecuteScript(Test);
		}
		#endregion

		/// <summary>
		/// This method is fired when the AddMarker button is pressed
		/// Enables Marker placing (displaying user message,
		/// setting Mouse Cursor to Crosshair). The next click to the
		/// map will set a Marker.
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void buttonAddMarker_Click(object sender, System.EventArgs e)
		{
			currentPlacingMode = PlacingMode.Marker;
			ChangeCursor(CursorType.Crosshair);
			ShowActivityPanel("Set the position of the marker.", false);
		}

		/// <summary>
		/// Removes all Lines (VEShapes) that are currently drawn on the map.
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void buttonClearMarkers_Click(object sender, System.EventArgs e)
		{
			ExecuteScript(ClearShapesScript);
		}
		
		// ***************************************
		// ZOOMING AND PANNING VIA CONTROL PANEL
		// ***************************************

		/// <summary>
		/// "Panning" the map up by the default number of pixels.
		/// </summary>
		private void panUpButton_Click(object sender, System.EventArgs e)
		{
			// Screen y grows downward, so a negative offset pans up. With defaultPan at 70, this
			// sends Pan(0, -70).
			ExecuteScript(PanScript, 0, -1 * defaultPan);
		}

		/// <summary>
		/// "Panning" the map down by the default number of pixels.
		/// </summary>
		private void panDownButton_Click(object sender, System.EventArgs e)
		{
			ExecuteScript(PanScript, 0, defaultPan);
		}

		/// <summary>
		/// "Panning" the map right by the default number of pixels.
		/// </summary>
		private void panRightButton_Click(object sender, System.EventArgs e)
		{
			ExecuteScript(PanScript, defaultPan, 0);
		}

		/// <summary>
		/// "Panning" the map left by the default number of pixels.
		/// </summary>
		private void panLeftButton_Click(object sender, System.EventArgs e)
		{
			ExecuteScript(PanScript, -1 * defaultPan, 0);
		}

		/// <summary>
		/// Zooming into the map by one zoom level.
		/// </summary>
		private void zoomInButton_Click(object sender, System.EventArgs e)
		{
			ExecuteScript(ZoomInScript);
		}

		/// <summary>
		/// Zooming out the map by one zoom level.
		/// </summary>
		private void zoomOutButton_Click(object sender, System.EventArgs e)
		{
			ExecuteScript(ZoomOutScript);
		}



		// ***************************************
		// SET VIEW TO SPECIFIED AREA VIA CONTROL PANEL
		// ***************************************
		private void buttonSelectPreset_Click(object sender, System.EventArgs e)
		{
			SetPresetView();
		}

		public void SetPresetView()
		{
			// The combo box text is passed through as is, so free-typed text is used as the preset
			// name.
			SetPresetView(comboBox.Text);
		}

		/// <summary>
		/// Moves the map to one of the PRESET_ views; any other name leaves the map where it is.
		/// </summary>
		public void SetPresetView(string name)
		{
			if(name == PRESET_WEIMAR_BUW)
				SetCenterAndZoom(50.9743, 11.3290, 17);
			else if(name == PRESET_WEIMAR_HOME)
				SetCenterAndZoom(50.9795, 11.3235, 14);
			else if(name == PRESET_ILAB)
				SetCenterAndZoom(51.0802, -114.1304, 18);
			else if(name == PRESET_UOFC)
				SetCenterAndZoom(51.0780, -114.1330, 15);
			else if(name == PRESET_CAMBRIDGE)
				SetCenterAndZoom(52.1947, 0.1353, 17);
			else if(name == PRESET_WORLD)
				SetCenterAndZoom(0, 0, 1);
		}

		/// <summary>
		/// Occurs when the map shows another position or zoom level.
		/// </summary>
		public event EventHandler<ViewChangeEventArgs> ViewChange;

		protected virtual void OnViewChange(ViewChangeEventArgs e)
		{
			if(ViewChange == null)
				return;
			foreach(EventHandler<ViewChangeEventArgs> handler in ViewChange.GetInvocationList())
			{
				// synchronize with the handler's UI thread
				System.ComponentModel.ISynchronizeInvoke target = handler.Target as System.ComponentModel.ISynchronizeInvoke;
				if(target != null && target.InvokeRequired)
					target.Invoke(handler, new object[] {this, e});
				else
					handler(this, e);
			}
		}

		#region Control panel
		/// <summary>
		/// Brings the control panel, its button and the activity panel above the map.
		/// </summary>
		public void BringControlPanelToFront()
		{
			panelControls.BringToFront();
			checkBoxControls.BringToFront();
			panelMapActivity.BringToFront();
		}

		public void ShowControls(bool show)
		{
			checkBoxControls.Checked = show;
			panelControls.Visible = show;
			if(show)
				BringControlPanelToFront();
		}

		private void checkBoxControls_CheckedChanged(object sender, System.EventArgs e)
		{
			ShowControls(checkBoxControls.Checked);
		}

		/// <summary>
		/// Shows a message to the user above the map; Finish and Cancel only if asked for.
		/// </summary>
		public void ShowActivityPanel(string message, bool showFinishCancel)
		{
			labelActivityMessage.Text = message;
			buttonFinish.Visible = showFinishCancel;
			buttonCancel.Visible = showFinishCancel;
			panelMapActivity.Visible = true;
			panelMapActivity.BringToFront();
		}

		public void HideActivityPanel()
		{
			panelMapActivity.Visible = false;
		}

		public void ChangeCursor(CursorType cursor)
		{
			ExecuteScript(ChangeCursorScript, cursor == CursorType.Crosshair ? "crosshair" : "default");
		}

		/// <summary>
		/// The next click on the map places the device shown in the device container.
		/// </summary>
		private void buttonPlaceHardwareOnMap_Click(object sender, System.EventArgs e)
		{
			currentPlacingMode = PlacingMode.Component;
			ChangeCursor(CursorType.Crosshair);
			ShowActivityPanel("Set the position of the device.", false);
		}

		/// <summary>
		/// The next click on the map places the appliance chosen in the appliance list.
		/// </summary>
		private void buttonPlaceAppliance_Click(object sender, System.EventArgs e)
		{
			currentPlacingMode = PlacingMode.Appliance;
			ChangeCursor(CursorType.Crosshair);
			ShowActivityPanel("Set the position of the appliance.", false);
		}
		#endregion

		#region Appliances and regions
		// allow a script call from a non GUI thread
		private void ExecuteScriptSafe(string scriptName, params object[] parameters)
		{
			if(this.InvokeRequired)
				this.Invoke(new ExecuteScriptDelegate(ExecuteScript), scriptName, parameters);
			else
				ExecuteScript(scriptName, parameters);
		}

		/// <summary>
		/// The name of the appliance at "/appliances/guid", "" if it has none.
		/// </summary>
		public string GetApplianceNameFromPath(string path)
		{
			return sharedDictionary[Constants.SHAREDDICTIONARY_ROOT_APPLIANCES+Util.GetElementFromPath(path, 2)+"/appliancename"] as string ?? "";
		}

		/// <summary>
		/// The name of the region, or its ID while it has no name.
		/// </summary>
		public string GetRegionNameFromID(string id)
		{
			return sharedDictionary[Constants.SHAREDDICTIONARY_ROOT_REGIONS+id+"/name"] as string ?? id;
		}

		/// <summary>
		/// Adds this appliance's own pushpin again, if it is placed, so that it stays drawn above
		/// the pushpins added after it.
		/// </summary>
		private void RedrawCurrentAppliance()
		{
			string guid = sharedDictionary.Id.ToString();
			string location = sharedDictionary[Constants.SHAREDDICTIONARY_ROOT_APPLIANCES+guid+"/geolocation"] as string;
			if(location == null)
				return;
			GeoLocation geoLocation = new GeoLocation();
			geoLocation.Deserialize(location);
			AddAppliancePushpinSafe(Constants.SHAREDDICTIONARY_ROOT_APPLIANCES+guid, guid, geoLocation.Latitude, geoLocation.Longitude);
		}

		private void AddRegionToMap(string id, string coordinates)
		{
			ExecuteScriptSafe(AddRegionFromDictionary, id, coordinates);
		}

		private void AddRegionToListView(string id)
		{
			if(this.InvokeRequired)
			{
				SafeInvokeHelper.Invoke(this, "AddRegionToListView", id);
				return;
			}
			if(!listViewRegions.Items.ContainsKey(id))
				listViewRegions.Items.Add(id, GetRegionNameFromID(id), -1);
		}

		private void RemoveRegionFromListView(string id)
		{
			if(this.InvokeRequired)
			{
				SafeInvokeHelper.Invoke(this, "RemoveRegionFromListView", id);
				return;
			}
			listViewRegions.Items.RemoveByKey(id);
		}

		/// <summary>
		/// Lists one metadata entry of a region: region name, key and value.
		/// </summary>
		private void AddRegionMetadataEntryToListView(string id, string key, string value)
		{
			if(this.InvokeRequired)
			{
				SafeInvokeHelper.Invoke(this, "AddRegionMetadataEntryToListView", id, key, value);
				return;
			}
			listViewRegionMetadata.Items.RemoveByKey(id+"/"+key);
			ListViewItem item = listViewRegionMetadata.Items.Add(id+"/"+key, GetRegionNameFromID(id), -1);
			item.SubItems.Add(key);
			item.SubItems.Add(value);
		}

		private void RemoveMetadataEntryFromListView(string id, string key)
		{
			if(this.InvokeRequired)
			{
				SafeInvokeHelper.Invoke(this, "RemoveMetadataEntryFromListView", id, key);
				return;
			}
			listViewRegionMetadata.Items.RemoveByKey(id+"/"+key);
		}

		/// <summary>
		/// Removes the entries of the selected regions from the dictionary; the lists and the map
		/// follow their removal.
		/// </summary>
		private void buttonRemoveRegion_Click(object sender, System.EventArgs e)
		{
			foreach(ListViewItem item in listViewRegions.SelectedItems)
				foreach(SharedDictionary.Entry entry in (IEnumerable)sharedDictionary[Constants.SHAREDDICTIONARY_ROOT_REGIONS+item.Name+"/*"])
					sharedDictionary.Remove(entry.Path);
		}
		#endregion

		#region Floating controls
		/// <summary>
		/// Opens a floating control with one view of the device at the path, below the floating
		/// info panel. A placed device anchors it: it follows the device when the map moves.
		/// </summary>
		public void ShowFloatingControl(string path, VisualizationType vis)
		{
			FloatingControl fc = new FloatingControl();
			fc.SetDevice(path, vis);
			string location = sharedDictionary[path+"/metadata/geolocation"] as string;
			if(location != null)
			{
				fc.PositionAnchor = new GeoLocation();
				fc.PositionAnchor.Deserialize(location);
			}
			fc.Location = new Point(floatingInfo.Left, floatingInfo.Bottom);
			fc.Disposed += delegate { floatingControls.Remove(fc); };
			floatingControls.Add(fc);
			Controls.Add(fc);
			fc.BringToFront();
			floatingInfo.Visible = false;
		}

		/// <summary>
		/// This method is called from JavaScript with the pixel of a floating control's anchor, in
		/// reply to GetPixel; id is the control's index in the list.
		/// </summary>
		public void GetPixelCompleted(int x, int y, int id)
		{
			if(id < floatingControls.Count)
				((FloatingControl)floatingControls[id]).Location = new Point(x+11, y+15);
		}
		#endregion
	}

}
