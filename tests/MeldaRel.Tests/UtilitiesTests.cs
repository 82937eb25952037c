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
			foreach (object value in new object[] { true, 1.5, "text", bmp })
			{
				edit.SetObject(value);
				Assert.Equal(value, edit.GetObject());
			}
			edit.SetObject(42);
			Assert.Equal(42m, edit.GetObject());
		}

		[Fact]
		public void GroupBoxCollapsesAndExpands()
		{
			using (Form form = new Form())
			{
				ExpandableGroupBox box = new ExpandableGroupBox();
				box.Size = new Size(200, 150);
				Button child = new Button();
				box.Controls.Add(child);
				form.Controls.Add(box);
				form.Show();
				// Painting records the expanded size and draws the toggle and menu images.
				box.Refresh();

				box.IsCollapsed = true;
				Assert.Equal(box.CollapsedHeight, box.Height);
				Assert.False(child.Visible);
				box.IsCollapsed = false;
				Assert.Equal(150, box.Height);
				Assert.True(child.Visible);
			}
		}

		[Fact]
		public void MapPositionIsRemembered()
		{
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
