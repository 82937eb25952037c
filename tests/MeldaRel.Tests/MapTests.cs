/*
 * Drives a MapControl on a shown form as a user would, calling protected On... methods and reading
 * private fields by reflection. Meanwhile, a second dictionary connection writes device, appliance
 * and region entries. Each test opens a fresh server with Shared.Open, shows the map and waits for
 * its page to load. It then waits for pins (page.ShapeIds), list items or dictionary values to
 * follow those entries. Clicks are aimed with page.ToPixel, so they land on a given latitude and
 * longitude.
 */
using System;
using System.Collections;
using System.Drawing;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using MapControlPage;
using MeldaRel.Networking;
using MeldaRel.SharedPhidgets;
using MeldaRel.SharedPhidgets.MapComponent;
using MeldaRel.SharedPhidgets.Utilities;
using Xunit;

namespace MeldaRel.Tests
{
	/// <summary>
	/// A MapControl under Xvfb on the stand-in map page; a second connection plays the devices,
	/// appliances and regions.
	/// </summary>
	public class MapTests : IDisposable
	{
		/// <summary>
		/// Path of an InterfaceKit with serial 101, the one the hover test expects in its label and
		/// skin.
		/// </summary>
		const string Device = "/sharedphidgets/interfacekit/101";
		// Every map saves its position as it moves: the user's saved one is put back afterwards.
		private readonly Action restoreMapPosition = Shared.KeepMapPosition();

		public void Dispose()
		{
			restoreMapPosition();
		}

		/// <summary>
		/// Shows a MapControl and waits until its page has loaded.
		/// </summary>
		static MapControl Show(Form form)
		{
			MapControl map = new MapControl();
			map.Dock = DockStyle.Fill;
			form.ClientSize = new Size(900, 700);
			form.Controls.Add(map);
			form.Show();
			// Pins and clicks are exercised only after the private scriptLoadComplete flag turns
			// true.
			Shared.WaitFor(() => Shared.Field<bool>(map, "scriptLoadComplete"));
			return map;
		}

		static MapPage Page(MapControl map)
		{
			return Shared.Field<MapPage>(map, "mapPage");
		}

		/// <summary>
		/// Raises one of a control's protected On... methods, as a person's mouse would.
		/// </summary>
		static void Raise(Control control, string method, EventArgs e)
		{
			// Invoking the protected method runs the control's own handling and raises its event,
			// as real input does.
			control.GetType().GetMethod(method, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(control, new object[] { e });
		}

		static void Click(Control control, Point p)
		{
			Raise(control, "OnMouseClick", new MouseEventArgs(MouseButtons.Left, 1, p.X, p.Y, 0));
		}

		static void Click(Button button)
		{
			Raise(button, "OnClick", EventArgs.Empty);
		}

		/// <summary>
		/// Opens a page of the control panel, as a person does before choosing in its lists.
		/// </summary>
		static void OpenTab(MapControl map, string page)
		{
			// Opens the tab that holds a list before the test waits on that list.
			Shared.Field<TabControl>(map, "tabControl").SelectedTab = Shared.Field<TabPage>(map, page);
		}

		static GeoLocation Location(object value)
		{
			GeoLocation g = new GeoLocation();
			// Dictionary values hold GeoLocation's serialized string form.
			g.Deserialize(value as string);
			return g;
		}

		[Fact]
		public void PushpinsFollowTheGeolocationEntries()
		{
			Shared.Open();
			SharedDictionary device = Shared.Device();
			string appliance = "/appliances/" + Guid.NewGuid();
			// Publish waits until the test's own connection holds both values.
			Shared.Publish(device, Device, "metadata/geolocation", new GeoLocation(51, 11).ToString(), "metadata/location", "Lab");
			using (Form form = new Form())
			{
				MapControl map = Show(form);
				MapPage page = Page(map);
				Shared.WaitFor(() => page.ShapeIds.Contains(Device));
				// Appliance positions sit at /appliances/<id>/geolocation, with no metadata
				// segment, unlike devices.
				device[appliance + "/geolocation"] = new GeoLocation(52, 12).ToString();
				Shared.WaitFor(() => page.ShapeIds.Contains(appliance));
				// One pin for the device and one for the appliance.
				Assert.Equal(2, page.ShapeIds.Count);
				// A device placed again moves its pin: a click on the new spot opens its card.
				device[Device + "/metadata/geolocation"] = new GeoLocation(-30, -60).ToString();
				// The click repeats inside the wait because the pin may not have moved yet when
				// the first click lands.
				Shared.WaitFor(() => { Click(page, page.ToPixel(-30, -60)); return Shared.Field<FloatingInfo>(map, "floatingInfo").Visible; });

				device.Remove(Device + "/metadata/geolocation");
				device.Remove(appliance + "/geolocation");
				// Removing both entries takes both pins off the map.
				Shared.WaitFor(() => page.ShapeIds.Count == 0);
			}
		}

		[Fact]
		public void PlacingWritesTheGeolocationOfTheChosenDeviceOrAppliance()
		{
			Shared.Open();
			SharedDictionary device = Shared.Device();
			// Marks the device attached; the device list is then expected to hold exactly this one
			// device.
			Shared.Publish(device, Device, "attached", true);
			using (Form form = new Form())
			{
				MapControl map = Show(form);
				MapPage page = Page(map);
				ListView devices = Shared.Field<ListView>(Shared.Field<DeviceSelection>(map, "deviceSelection1"), "listViewDevices");
				Shared.WaitFor(() => devices.Items.Count == 1);
				// Selecting the list item picks the device that the place button will place.
				devices.Items[0].Selected = true;

				// A click places nothing until "place" is pressed, and places once.
				Click(page, page.ToPixel(30, 30));
				Click(Shared.Field<Button>(map, "buttonPlaceHardwareOnMap"));
				Click(page, page.ToPixel(51, 11));
				Click(page, page.ToPixel(30, 30));
				// Read through the test's own connection, which the control writes through.
				GeoLocation placed = Location(Shared.Dictionary[Device + "/metadata/geolocation"]);
				// Precision 0 compares after rounding to whole degrees, allowing for the
				// pixel-to-degree conversion.
				Assert.Equal(51, placed.Latitude, 0);
				Assert.Equal(11, placed.Longitude, 0);
				Shared.WaitFor(() => page.ShapeIds.Contains(Device));

				// The appliance list is keyed by connection id, and this program's own entry uses
				// its dictionary id.
				string own = Shared.Dictionary.Id.ToString();
				ListView appliances = Shared.Field<ListView>(Shared.Field<MeldaRel.SharedPhidgets.Appliances.ApplianceManager>(map, "applianceSkin1"), "listViewAppliances");
				OpenTab(map, "tabPage4");
				Shared.WaitFor(() => appliances.Items.ContainsKey(own));
				appliances.Items[own].Selected = true;
				Click(Shared.Field<Button>(map, "buttonPlaceAppliance"));
				Click(page, page.ToPixel(-20, 40));
				Assert.Equal(-20, Location(Shared.Dictionary["/appliances/" + own + "/geolocation"]).Latitude, 0);
				Shared.WaitFor(() => page.ShapeIds.Contains("/appliances/" + own));

				// An appliance that leaves while this program is disconnected leaves the list.
				string other = "0d1e2f30-0000-0000-0000-000000000002";
				device["/appliances/" + other + "/appliancename"] = "Other";
				Shared.WaitFor(() => appliances.Items.ContainsKey(other));
				// While the connection is closed the removal goes unseen; after reopening, the
				// list must drop the entry rather than keep it.
				ConnectionSingleton.Instance.CloseSharedDictionary();
				device.Remove("/appliances/" + other + "/appliancename");
				ConnectionSingleton.Instance.OpenSharedDictionary();
				// The own entry reappearing shows the list has been refilled after reconnecting.
				Shared.WaitFor(() => appliances.Items.ContainsKey(own));
				Assert.False(appliances.Items.ContainsKey(other));
			}
		}

		[Fact]
		public void RegionsAreListedDrawnAndRemoved()
		{
			Shared.Open();
			SharedDictionary device = Shared.Device();
			using (Form form = new Form())
			{
				MapControl map = Show(form);
				MapPage page = Page(map);
				OpenTab(map, "tabPage3");
				ListView regions = Shared.Field<ListView>(map, "listViewRegions");
				ListView metadata = Shared.Field<ListView>(map, "listViewRegionMetadata");
				// Three GEO:lat:lon points joined by semicolons outline the region.
				device["/regions/r1/coordinates"] = "GEO:51:11;GEO:51:12;GEO:52:12";
				device["/regions/r1/name"] = "Lab";
				device["/regions/r1/metadata/owner"] = "Ann";
				Shared.WaitFor(() => regions.Items.ContainsKey("r1") && metadata.Items.Count == 1 && page.ShapeIds.Contains("/regions/r1"));
				Assert.Equal("Lab", regions.Items["r1"].Text);
				// A metadata row holds the region name, the key and the value.
				Assert.Equal("Lab owner Ann", metadata.Items[0].Text + " " + metadata.Items[0].SubItems[1].Text + " " + metadata.Items[0].SubItems[2].Text);

				regions.Items[0].Selected = true;
				// Remove acts on the selected region.
				Click(Shared.Field<Button>(map, "buttonRemoveRegion"));
				Shared.WaitFor(() => regions.Items.Count == 0 && metadata.Items.Count == 0 && page.ShapeIds.Count == 0);
				// The wildcard read returns the matching entries as a collection, which must be
				// empty.
				Assert.Empty((ICollection)Shared.Dictionary["/regions/*"]);
			}
		}

		[Fact]
		public void HoveringShowsTheLabelAndClickingOpensTheCardAndItsViews()
		{
			Shared.Open();
			SharedDictionary device = Shared.Device();
			// Publishes the device's counts, attached state and position before the map is shown.
			Shared.Publish(device, Device, "inputscount", 2, "outputscount", 2, "sensorscount", 1, "attached", true, "metadata/geolocation", new GeoLocation(51, 11).ToString());
			using (Form form = new Form())
			{
				MapControl map = Show(form);
				MapPage page = Page(map);
				Shared.WaitFor(() => page.ShapeIds.Contains(Device));
				Point pin = page.ToPixel(51, 11);
				// Moving the mouse over the pin brings up the hover label.
				Raise(page, "OnMouseMove", new MouseEventArgs(MouseButtons.None, 0, pin.X, pin.Y, 0));
				Label label = Shared.Field<Label>(map, "labelInfo");
				Assert.True(label.Visible);
				// The label names the device type and the serial from the path.
				Assert.Equal("Phidget InterfaceKit (101)", label.Text);
				// The label is placed so that it does not cover the pin's point.
				Assert.False(label.Bounds.Contains(pin));

				// A view of a device that is not placed has no anchor and stays where it is.
				map.ShowFloatingControl("/sharedphidgets/interfacekit/102", VisualizationType.Metadata);
				Click(page, pin);
				FloatingInfo card = Shared.Field<FloatingInfo>(map, "floatingInfo");
				Assert.True(card.Visible);
				// The card shows the path of the pin that was clicked.
				Assert.Equal(Device, card.Path);
				Click(Shared.Field<Button>(card, "buttonSkin"));
				ArrayList views = Shared.Field<ArrayList>(map, "floatingControls");
				// Two views: the one for device 102 and the skin opened from the card.
				Assert.Equal(2, views.Count);
				FloatingControl view = (FloatingControl)views[1];
				Assert.Contains(view, map.Controls.Cast<Control>());
				// The skin is the first control in the view's inner panel, and its serial must
				// match the clicked device.
				Control skin = Shared.Field<Panel>(Shared.Field<UniversalSkinSmall>(view, "universalSkinSmall"), "panel").Controls[0];
				Assert.Equal("101", ((IComponentSkin)Assert.IsType<InterfaceKitSkin>(skin)).BaseComponent.DeviceDescription.SerialNumber);

				// The view follows the device when the map moves.
				Click(Shared.Field<Button>(map, "panRightButton"));
				Point moved = page.ToPixel(51, 11);
				Assert.NotEqual(pin, moved);
				// The view sits 11 px right of and 15 px below the pin's new pixel.
				Assert.Equal(new Point(moved.X + 11, moved.Y + 15), view.Location);
			}
		}

		[Fact]
		public void PanZoomAndPresetsMoveTheMapWhichIsRemembered()
		{
			Shared.Open();
			// A position remembered from an earlier run would hide a missing save.
			MapPosition.World().Save();
			using (Form form = new Form())
			{
				MapControl map = Show(form);
				MapPage page = Page(map);
				// Zoom 5 plus one zoom-in click gives 6.
				map.SetCenterAndZoom(10, 20, 5);
				Click(Shared.Field<Button>(map, "zoomInButton"));
				Assert.Equal(6, page.Zoom);
				Assert.Equal("6", Shared.Field<Label>(map, "labelMapZoom").Text);
				Click(Shared.Field<Button>(map, "panUpButton"));
				Click(Shared.Field<Button>(map, "panLeftButton"));
				// Panning up raises the latitude and panning left lowers the longitude.
				Assert.True(page.CenterLatitude > 10 && page.CenterLongitude < 20);
				Assert.Equal(page.CenterLatitude.ToString(), Shared.Field<Label>(map, "labelMapLat").Text);
				// Unchecking the box hides the panel of map buttons.
				Shared.Field<CheckBox>(map, "checkBoxControls").Checked = false;
				Assert.False(Shared.Field<Panel>(map, "panelControls").Visible);

				Shared.Field<ComboBox>(map, "comboBox").Text = MapControl.PRESET_CAMBRIDGE;
				Click(Shared.Field<Button>(map, "buttonSelectPreset"));
				// The Cambridge preset centres at latitude 52.1947 with zoom 17.
				Assert.Equal(52.1947, page.CenterLatitude);
				Assert.Equal(17, page.Zoom);
			}
			// A new MapPosition reads what the map saved after the preset.
			MapPosition remembered = new MapPosition();
			Assert.Equal(52.1947, remembered.lat);
			using (Form form = new Form())
				Assert.Equal(52.1947, Page(Show(form)).CenterLatitude);
		}

		[Fact]
		public void AwarenessViewShowsActivityAndTurnsGreyWhenDetached()
		{
			Shared.Open();
			SharedDictionary device = Shared.Device();
			Shared.Publish(device, Device, "attached", true);
			AwarenessView view;
			using (Form form = new Form())
			{
				// A sensor view for the device, centred at 25,25 and started on its own renderer
				// thread.
				view = new AwarenessView(MapControl.TYPE_SENSOR, Device, new Filter());
				form.Controls.Add(view);
				form.Show();
				view.SetCenterPosition(25, 25, 1);
				view.StartRenderer();
				device[Device + "/sensor/0"] = 800;
				// The sensor value must reach the view's private values queue.
				Shared.WaitFor(() => Shared.Field<Queue>(view, "values").Contains(800));
				// the badge's disc: white while attached, grey once detached
				Func<Color> disc = () => Shared.Field<Bitmap>(view, "buffer").GetPixel(18, 25);
				Shared.WaitFor(() => disc().ToArgb() == Color.White.ToArgb());

				device[Device + "/attached"] = false;
				// Detaching greys the disc to 125,125,125.
				Shared.WaitFor(() => disc().ToArgb() == Color.FromArgb(125, 125, 125).ToArgb());
			}
			// Closing the form ends the renderer.
			Assert.True(Shared.Field<System.Threading.Thread>(view, "renderer").Join(5000));
		}
	}
}
