/*
 * Tests three utility types on their own. EditObject must hand back each kind of value it was
 * given. ExpandableGroupBox must collapse, expand and resize its parent. MapPosition must persist
 * a map view from one instance to the next. The group box runs inside a form so layout and
 * painting happen as they do in the program. The map test puts the stored position back
 * afterwards.
 */
using System.Drawing;
using System.Windows.Forms;
using MeldaRel.SharedPhidgets.MapComponent;
using MeldaRel.SharedPhidgets.Utilities;
using Xunit;

namespace MeldaRel.Tests
{
	public class UtilitiesTests
	{
		[Fact]
		public void EditObjectGivesBackEachType()
		{
			EditObject edit = new EditObject();
			Bitmap bmp = new Bitmap(4, 4);
			// Covers bool, double, string, Bitmap and int. Bitmap compares by reference, so the
			// same object must come back.
			foreach (object value in new object[] { true, 1.5, "text", bmp, 42 })
			{
				edit.SetObject(value);
				Assert.Equal(value, edit.GetObject());
			}
		}

		[Fact]
		public void GroupBoxCollapsesAndExpands()
		{
			using (Form form = new Form())
			{
				Panel parent = new Panel();
				parent.Size = new Size(300, 150);
				ExpandableGroupBox box = new ExpandableGroupBox();
				box.Size = new Size(200, 150);
				// With ControlParentHeight set, the parent's height follows the box while its
				// width stays at 300.
				box.ControlParentHeight = true;
				Button child = new Button();
				box.Controls.Add(child);
				parent.Controls.Add(box);
				form.Controls.Add(parent);
				// Collapsed before it was ever painted, it expands to its size, and its parent
				// follows in height only.
				box.IsCollapsed = true;
				Assert.Equal(box.CollapsedHeight, parent.Height);
				box.IsCollapsed = false;
				Assert.Equal(new Size(200, 150), box.Size);
				Assert.Equal(new Size(300, 150), parent.Size);

				form.Show();
				// Painting records the expanded size and draws the toggle and menu images.
				box.Refresh();
				box.IsCollapsed = true;
				Assert.Equal(box.CollapsedHeight, box.Height);
				Assert.False(child.Visible);
				box.IsCollapsed = false;
				Assert.Equal(150, box.Height);
				Assert.True(child.Visible);
				// Leaving collapse mode expands a collapsed box, as it has no button any more.
				box.IsCollapsed = true;
				box.UseCollapseMode = false;
				Assert.Equal(150, box.Height);
				Assert.True(child.Visible);

				int raised = 0;
				box.MouseDown += delegate { raised++; };
				box.MouseMove += delegate { raised++; };
				// The protected handlers are invoked by reflection with a left press at (100,
				// 100). Each event must be raised exactly once, giving a count of 2.
				foreach (string name in new[] { "OnMouseDown", "OnMouseMove" })
					typeof(Control).GetMethod(name, System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance)
						.Invoke(box, new object[] { new MouseEventArgs(MouseButtons.Left, 1, 100, 100, 0) });
				Assert.Equal(2, raised);
			}
		}

		[Fact]
		public void MapPositionIsRemembered()
		{
			// The returned action puts back the stored position. It runs in finally, so it also
			// runs when an assertion fails.
			System.Action restoreMapPosition = Shared.KeepMapPosition();
			try
			{
				MapPosition position = new MapPosition(47.5, 8.25, 12);
				position.Save();
				MapPosition restored = new MapPosition();
				Assert.Equal(47.5, restored.lat);
				Assert.Equal(8.25, restored.lon);
				Assert.Equal(12, restored.zoom);
			}
			finally
			{
				restoreMapPosition();
			}
		}
	}
}
