/*
 * Exercises the tag manager program and the connection controls it shares with other programs,
 * against a shared dictionary that Shared.Open prepares at the start of each test. Private
 * controls are reached by name through Shared.Field. Device-side changes are written through a
 * second dictionary from Shared.Device and awaited with Shared.WaitFor before asserting. The tests
 * cover the connection header, an appliance's connect prompt, how scanned tags and their
 * assignments are shown, and how XMLPersistence saves and loads dictionary entries.
 */
extern alias tagmanager;
using System;
using System.Collections;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using MeldaRel.Networking;
using MeldaRel.SharedPhidgets;
using MeldaRel.SharedPhidgets.Appliances;
using MeldaRel.SharedPhidgets.Utilities;
using tagmanager::TagManager;
using Xunit;

namespace MeldaRel.Tests
{
	public class TagManagerTests
	{
		/// <summary>
		/// Finds the one ConnectionManagerSkinTiny among the children of the form's top-level
		/// controls. Single throws if there is none or more than one, so a layout change fails the
		/// test here.
		/// </summary>
		static ConnectionManagerSkinTiny Header(Form form)
		{
			return form.Controls.Cast<Control>().SelectMany(c => c.Controls.Cast<Control>()).OfType<ConnectionManagerSkinTiny>().Single();
		}

		/// <summary>
		/// Resolves a file name against the AppDomain's base folder, so it does not depend on the
		/// working directory.
		/// </summary>
		static string ProgramFile(string name)
		{
			return Path.Combine(System.AppDomain.CurrentDomain.BaseDirectory, name);
		}

		/// <summary>
		/// Joins the tag label and the assignment label with one space, e.g. "55cc Not assigned",
		/// which is the form the assertions in this file compare against.
		/// </summary>
		static string Shown(TagManagerSkin skin)
		{
			return Shared.Field<Label>(skin, "labelTag").Text + " " + Shared.Field<Label>(skin, "labelAssignment").Text;
		}

		[Fact]
		public void TagManagerFormStartsWithEveryPartJoined()
		{
			Shared.Open();
			ConnectionManagerSkinTiny tiny;
			using (TagManagerForm form = new TagManagerForm())
			{
				form.Show();
				tiny = Header(form);
				Assert.Equal("Disconnect", Shared.Field<Button>(tiny, "buttonDialog").Text);
				Assert.Equal("Connected", Shared.Field<Label>(tiny, "labelStatus").Text);
				// Every other top-level control must start at or below the bottom of the header's
				// container, so nothing overlaps the header.
				foreach (Control control in form.Controls)
					Assert.True(control == tiny.Parent || control.Top >= tiny.Parent.Bottom, control.Name);
				// The form's RFID object must be the very same instance used by both the RFID skin
				// and the tag manager.
				RFID rfid = Shared.Field<RFID>(form, "rfid");
				Assert.Same(rfid, Shared.Field<RFIDSkin>(form, "rfidSkin").RFID);
				Assert.Same(rfid, Shared.Field<TagManager>(form, "tagManager").RFID);
				Assert.Contains(Shared.Field<TagManagerSkin>(form, "tagManagerSkin"), form.Controls.Cast<Control>());
				Assert.Contains(Shared.Field<XMLPersistence>(form, "xmlPersistence"), form.Controls.Cast<Control>());
				Assert.Equal("Demo configurations", Shared.Field<Button>(form, "buttonDemos").Text);
			}
			// A narrow header shows the connection by colour alone.
			using (Form form = new Form())
			{
				ConnectionManagerSkinTiny narrow = new ConnectionManagerSkinTiny();
				narrow.Width = 100;
				form.Controls.Add(narrow);
				form.Show();
				Assert.Equal(Constants.COLOR_GREEN, Shared.Field<Label>(narrow, "labelStatus").BackColor);
			}
			// Closed, its connection controls no longer hang on the shared dictionary.
			ConnectionManagerSkin skin = Shared.Field<ConnectionManagerDialog>(tiny, "dialog").ConnectionManagerSkin;
			// Reads the dictionary's non-public Opened and Closed delegate fields by reflection. A
			// null field means no handlers and is treated as an empty invocation list.
			foreach (string name in new[] { "Opened", "Closed" })
			{
				Delegate handlers = (Delegate)typeof(SharedDictionary).GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(ConnectionSingleton.Instance.GetSharedDictionary());
				Assert.DoesNotContain(handlers == null ? new Delegate[0] : handlers.GetInvocationList(), d => d.Target == tiny || d.Target == skin);
			}
		}

		[Fact]
		public void ApplianceAsksToConnectWhenShownDisconnected()
		{
			Shared.Open();
			// Closing the shared dictionary first makes the appliance start disconnected, so
			// showing it brings up the connection dialog.
			ConnectionSingleton.Instance.CloseSharedDictionary();
			using (Appliance appliance = new Appliance())
			{
				ConnectionManagerDialog dialog = Shared.Field<ConnectionManagerDialog>(Header(appliance), "dialog");
				string address = null;
				bool stayedOpen = false, connected = false, unlocked = false;
				int ticks = 0;
				TextBox url = Shared.Field<TextBox>(dialog.ConnectionManagerSkin, "textBoxURL");
				// A WinForms timer ticks through the UI thread's message loop, which lets it act
				// on the dialog while the dialog is shown.
				Timer timer = new Timer();
				timer.Interval = 50;
				// Each tick takes one step. It first saves the prefilled address and tries an
				// unreachable one on port 1. Then, once the URL box is enabled again or after 40
				// more ticks (about two seconds at 50 ms), it restores the address and connects.
				// connected is set before that last attempt, so a dialog seen on a later tick
				// counts as having stayed open.
				timer.Tick += delegate
				{
					// A dialog still shown after connecting is closed here, so the test fails
					// rather than hangs.
					if (dialog.Visible && connected)
					{
						stayedOpen = true;
						dialog.Close();
					}
					else if (dialog.Visible && address == null)
					{
						address = dialog.ConnectionManagerSkin.SharedDictionaryURL;
						dialog.ConnectionManagerSkin.SharedDictionaryURL = "tcp://localhost:1/";
						dialog.ConnectionManagerSkin.OpenConnection();
					}
					// After the failed connect the address can be corrected.
					else if (dialog.Visible && (url.Enabled || ++ticks > 40))
					{
						unlocked = url.Enabled;
						dialog.ConnectionManagerSkin.SharedDictionaryURL = address;
						connected = true;
						dialog.ConnectionManagerSkin.OpenConnection();
					}
				};
				timer.Start();
				appliance.Show();
				// The test goes on only after the dialog has been seen and has closed again.
				Shared.WaitFor(() => address != null && !dialog.Visible);
				timer.Stop();
				Assert.False(stayedOpen);
				Assert.True(unlocked);
				// The prefilled address must equal the one Shared.Open connected to.
				Assert.Equal(Shared.Url, address);
				Assert.Equal(ConnectionStatus.Open, Shared.Dictionary.Status);
				Assert.Equal("Disconnect", Shared.Field<Button>(Header(appliance), "buttonDialog").Text);
			}
		}

		[Fact]
		public void ScannedTagShowsWithItsAssignment()
		{
			Shared.Open();
			SharedDictionary device = Shared.Device();
			using (TagManagerForm form = new TagManagerForm())
			{
				form.Show();
				TagManagerSkin skin = Shared.Field<TagManagerSkin>(form, "tagManagerSkin");
				// Marks reader 201 as attached on the device side. The form's RFID object has to
				// report it before a tag is written.
				Shared.Publish(device, "/sharedphidgets/rfid/201", "attached", true);
				Shared.WaitFor(() => Shared.Field<RFID>(form, "rfid").Attached);

				// Writing the tag entry acts as a scan. With no configuration loaded yet, the skin
				// shows the tag as unassigned.
				device["/sharedphidgets/rfid/201/tag"] = "0102abcd01";
				Shared.WaitFor(() => Shown(skin) == "0102abcd01 Not assigned");
				Assert.Equal("Tag Found: 0102abcd01", Shared.Field<Label>(Shared.Field<RFIDSkin>(form, "rfidSkin"), "lblTag").Text);

				// The configuration loaded after the scan updates the shown assignment.
				Shared.Field<XMLPersistence>(form, "xmlPersistence").LoadFile(ProgramFile("config.xml"));
				// The loaded configuration must map this tag to the device Lamp and tag 0102abcd03
				// to the person Visitor.
				Shared.WaitFor(() => Shown(skin) == "0102abcd01 [device] Lamp");
				device["/sharedphidgets/rfid/201/tag"] = "0102abcd03";
				Shared.WaitFor(() => Shown(skin) == "0102abcd03 [person] Visitor");
			}
		}

		[Fact]
		public void DemoConfigurationNextToTheProgramLoads()
		{
			// The buttons load these files from Application.StartupPath, which is the test
			// host's folder here, so the test loads them from the program's folder.
			Shared.Open();
			// demos.xml must assign tag 1600ee15e9 to "[device]Coffee machine". The file label
			// shows only the file name, not the path.
			XMLPersistence persistence = new XMLPersistence();
			Assert.True(persistence.LoadFile(ProgramFile("demos.xml")));
			Assert.Equal("[device]Coffee machine", Shared.Dictionary["/sharedphidgets/tagging/1600ee15e9"]);
			Assert.Equal("demos.xml", Shared.Field<Label>(persistence, "labelFile").Text);
		}

		[Fact]
		public void TagManagerSkinAssignsAndClears()
		{
			Shared.Open();
			using (Form form = new Form())
			{
				TagManagerSkin skin = new TagManagerSkin();
				form.Controls.Add(skin);
				form.Show();
				// SetTag works here without any RFID reader.
				skin.SetTag("55cc");
				Assert.Equal("55cc Not assigned", Shown(skin));
				Shared.Field<ComboBox>(skin, "comboBoxType").SelectedItem = "person";
				Shared.Field<TextBox>(skin, "textBoxValue").Text = "Ann";
				Shared.Field<Button>(skin, "buttonAssign").PerformClick();
				// The assignment is stored under the tagging path as "[type]value" and shown with
				// a space after the bracket.
				Assert.Equal("[person]Ann", Shared.Dictionary["/sharedphidgets/tagging/55cc"]);
				Assert.Equal("55cc [person] Ann", Shown(skin));
				Shared.Field<Button>(skin, "buttonClear").PerformClick();
				// Clearing removes the key instead of leaving an empty value.
				Assert.False(Shared.Dictionary.Contains("/sharedphidgets/tagging/55cc"));
				Assert.Equal("55cc Not assigned", Shown(skin));
			}
		}

		[Fact]
		public void XMLPersistenceSavesAndRestoresEntriesWithTheirTypes()
		{
			Shared.Open();
			SharedDictionary device = Shared.Device();
			// One entry for each stored kind (strings, a bool, an int, a double), so the round
			// trip shows that each value comes back with its own type and not as text.
			Hashtable entries = new Hashtable();
			entries["/sharedphidgets/tagging/66dd"] = "[device]Fan";
			entries["/appliances/0d1e2f30-0000-0000-0000-000000000002/geolocation"] = "47.37;8.54";
			entries["/sharedphidgets/rfid/301/metadata/simulation"] = true;
			entries["/sharedphidgets/rfid/301/metadata/floor"] = 3;
			entries["/regions/r1/size"] = 2.5;
			foreach (DictionaryEntry entry in entries)
				device[(string)entry.Key] = entry.Value;
			// Saving waits until every entry has reached the local dictionary. Removal later waits
			// the same way, so the reload is what brings the entries back.
			Shared.WaitFor(() => entries.Keys.Cast<string>().All(Shared.Dictionary.Contains));
			XMLPersistence persistence = new XMLPersistence();
			string file = Path.GetTempFileName();
			Assert.True(persistence.SaveFile(file, true, true, true, true));
			foreach (DictionaryEntry entry in entries)
				device.Remove((string)entry.Key);
			Shared.WaitFor(() => !entries.Keys.Cast<string>().Any(Shared.Dictionary.Contains));

			Assert.True(persistence.LoadFile(file));
			foreach (DictionaryEntry entry in entries)
				Assert.Equal(entry.Value, Shared.Dictionary[(string)entry.Key]);
			int count = ((ICollection)Shared.Dictionary["/*"]).Count;
			Assert.False(persistence.LoadFile(file + ".missing"));
			Assert.Equal(count, ((ICollection)Shared.Dictionary["/*"]).Count);
			// After the failed load, the label still shows the last file that did load.
			Assert.Equal(Path.GetFileName(file), Shared.Field<Label>(persistence, "labelFile").Text);
			File.Delete(file);
		}
	}
}
