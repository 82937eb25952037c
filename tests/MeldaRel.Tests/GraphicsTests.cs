/*
 * Renders the menu and text graphics into 320 × 240 bitmaps and checks their pixels, font size and
 * UpdatedImage events. Counters attached as handlers show that each menu change re-renders and
 * raises the event once for every handler.
 */
using System.Drawing;
using MeldaRel.SharedPhidgets;
using Xunit;

namespace MeldaRel.Tests
{
	public class GraphicsTests
	{
		[Fact]
		public void MenuDrawsSelectedRowAndRaisesOncePerHandler()
		{
			GraphicsMenu menu = new GraphicsMenu();
			int first = 0, second = 0;
			Bitmap last = null;
			// Keeps the latest image so its pixels can be inspected after the selection changes.
			menu.UpdatedImage += delegate(object s, UpdatedImageEventArgs e) { first++; last = (Bitmap)e.Image; };
			menu.UpdatedImage += delegate(object s, UpdatedImageEventArgs e) { second++; };

			menu.SetMenuItems("Lamp" + System.Environment.NewLine + "Radio" + System.Environment.NewLine + "Heater");
			Assert.Equal(1, first);
			Assert.Equal(1, second);
			menu.SelectNext();
			Assert.Equal("Radio", menu.GetSelectedMenuItem());
			Assert.Equal(new Size(320, 240), last.Size);
			// Row 2 of 3 (80 px each) is drawn in the selection gradient, row 1 in the background.
			Assert.Equal(Color.FromArgb(252, 255, 245).ToArgb(), last.GetPixel(2, 40).ToArgb());
			Assert.NotEqual(Color.FromArgb(252, 255, 245).ToArgb(), last.GetPixel(2, 120).ToArgb());
			menu.SelectPrevious();
			Assert.Equal("Lamp", menu.GetSelectedMenuItem());
			menu.Unselect();
			Assert.Equal("", menu.GetSelectedMenuItem());
			// One raise each for SetMenuItems, SelectNext, SelectPrevious and Unselect.
			Assert.Equal(4, second);
		}

		[Fact]
		public void MenuFontFitsLongItemsIntoTheRow()
		{
			const string item = "ABCDEFGHIJKLMNOPQRSTUVWXYZ0123456789";
			GraphicsMenu menu = new GraphicsMenu();
			menu.SetMenuItems(item);
			Graphics g = Graphics.FromImage(new Bitmap(320, 240));
			// GetOptimalFontSize is private, so it is called by reflection with the same Graphics
			// that later measures the text.
			int size = (int)typeof(GraphicsMenu).GetMethod("GetOptimalFontSize",
				System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).Invoke(menu, new object[] { g });
			// At the chosen size, the longest item must stay within 318 of the bitmap's 320 px.
			Assert.True(g.MeasureString(item, new Font("Arial", size)).Width <= 318);
			// An empty row has no size to fit.
			System.Collections.Specialized.StringCollection items = new System.Collections.Specialized.StringCollection { "Lamp", "", "Heater" };
			// Runs on a task with a 10 s limit, so a setter that never returns on an empty item
			// fails the test instead of hanging it.
			Assert.True(System.Threading.Tasks.Task.Run(() => menu.MenuItems = items).Wait(10000));
		}

		[Fact]
		public void TextUsesThePresetColours()
		{
			GraphicsText text = new GraphicsText();
			int raised = 0;
			text.UpdatedImage += delegate(object s, UpdatedImageEventArgs e) { raised++; };
			text.Text = "Hello";
			text.Headline = "Note";
			text.MessageStylePreset = MessageStylePreset.MessageBlackBlue;
			Bitmap img = (Bitmap)text.Image;
			Assert.Equal(new Size(320, 240), img.Size);
			// A pixel near the bottom-left corner shows the preset's colour: black for black-blue,
			// dark grey for greyscale.
			Assert.Equal(Color.Black.ToArgb(), img.GetPixel(1, 238).ToArgb());
			text.MessageStylePreset = MessageStylePreset.MessageGrayscale;
			Assert.Equal(Color.DarkGray.ToArgb(), ((Bitmap)text.Image).GetPixel(1, 238).ToArgb());
			// The three property sets must raise at least three updates between them.
			Assert.True(raised >= 3);
		}
	}
}
