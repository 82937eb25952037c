// Stand-in for mapcontrol.htm, the map page (a script on the Virtual Earth map service) that
// MapControl loads into its WebBrowser. The WebBrowser has no engine under Mono and the map
// service cannot be reached from here, so MapControl shows this control in its place. It takes the
// page's script functions through InvokeScript, keeps the pins, regions, markers, centre and zoom,
// draws them on a plain background, and calls back the public methods of ObjectForScripting as
// the page did (window.external): ScriptLoadCompleted, MapMouseClick, MapPositionChange,
// MarkerMouseOver, MouseOverEvent, MouseShapeClickEvent and GetPixelCompleted. A search for a
// place (Find) needs the map service: the stand-in has no such function.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Globalization;
using System.Windows.Forms;

namespace MapControlPage
{
	public class MapPage : Control
	{
		private const int PIN_RADIUS = 6;

		private class Shape
		{
			public string ElementID;
			public string Id;
			public string Title;
			public string Description;
			public Color Color;
			public bool Marker;
			public double[] Points;
		}

		private List<Shape> pins = new List<Shape>();
		private List<Shape> regions = new List<Shape>();
		private int shapeCount;
		private Shape hovered;
		private double centerLat;
		private double centerLon;
		private int zoom = 1;
		private Size mapSize = Size.Empty;
		private string dashboard = "normal";

		public MapPage()
		{
			BackColor = Color.FromArgb(226, 232, 218);
			DoubleBuffered = true;
		}

		/// <summary>
		/// The object whose public methods the page calls, as the WebBrowser's ObjectForScripting.
		/// </summary>
		public object ObjectForScripting { get; set; }

		public double CenterLatitude { get { return centerLat; } }
		public double CenterLongitude { get { return centerLon; } }
		public int Zoom { get { return zoom; } }

		/// <summary>
		/// The ids of the pins (components, appliances and markers) and of the regions shown.
		/// </summary>
		public List<string> ShapeIds
		{
			get
			{
				List<string> ids = new List<string>();
				foreach (Shape shape in pins)
					ids.Add(shape.Id);
				foreach (Shape shape in regions)
					ids.Add(shape.Id);
				return ids;
			}
		}

		/// <summary>
		/// Runs one of the page's script functions; an unknown function does nothing and gives null,
		/// as in the browser.
		/// </summary>
		public object InvokeScript(string name, params object[] args)
		{
			switch (name)
			{
				case "AddComponentPushpin":
					AddPin(new Shape { Id = (string)args[0], Title = (string)args[0], Description = (string)args[1], Color = Color.FromArgb(250, 180, 48) }, args[2], args[3]);
					break;
				case "AddAppliancePushpin":
					AddPin(new Shape { Id = (string)args[0], Title = (string)args[0], Description = (string)args[1], Color = Color.FromArgb(187, 38, 38) }, args[2], args[3]);
					break;
				case "AddCustomPushpinV5":
					AddPin(new Shape { Id = (string)args[0], Title = (string)args[1], Description = (string)args[2], Color = Color.FromArgb(137, 199, 61), Marker = true }, args[4], args[5]);
					break;
				case "RemovePushpin":
					pins.RemoveAll(delegate(Shape s) { return s.Id == (string)args[0]; });
					break;
				case "ClearShapes":
					pins.RemoveAll(delegate(Shape s) { return s.Marker; });
					break;
				case "AddRegionFromDictionary":
					AddRegion((string)args[0], (string)args[1]);
					break;
				case "DeleteRegion":
					regions.RemoveAll(delegate(Shape s) { return s.Id == "/regions/" + args[0]; });
					break;
				case "SetCenterAndZoom":
					SetView(Number(args[0]), Number(args[1]), (int)Number(args[2]));
					break;
				case "Pan":
					SetView(centerLat - Number(args[1]) / PixelsPerDegree, centerLon + Number(args[0]) / PixelsPerDegree, zoom);
					break;
				case "ZoomIn":
					SetView(centerLat, centerLon, zoom + 1);
					break;
				case "ZoomOut":
					SetView(centerLat, centerLon, zoom - 1);
					break;
				case "GetPixel":
					Point pixel = ToPixel(Number(args[0]), Number(args[1]));
					Call("GetPixelCompleted", pixel.X, pixel.Y, (int)Number(args[2]));
					break;
				case "Resize":
					mapSize = new Size((int)Number(args[0]), (int)Number(args[1]));
					break;
				case "SetDashboard":
					dashboard = (string)args[0];
					break;
				case "ChangeCursor":
					Cursor = (string)args[0] == "crosshair" ? Cursors.Cross : Cursors.Default;
					break;
				case "Test":
					Call("MarkerMouseOver", 0, 0, "Test", pins.Count + " pins, " + regions.Count + " regions, zoom " + zoom);
					break;
				default:
					return null;
			}
			Invalidate();
			return null;
		}

		/// <summary>
		/// The pixel of a position in the current view.
		/// </summary>
		public Point ToPixel(double lat, double lon)
		{
			Size size = MapSize;
			return new Point((int)Math.Round(size.Width / 2 + (lon - centerLon) * PixelsPerDegree),
				(int)Math.Round(size.Height / 2 - (lat - centerLat) * PixelsPerDegree));
		}

		private double PixelsPerDegree
		{
			get { return 256 * Math.Pow(2, zoom) / 360; }
		}

		private Size MapSize
		{
			get { return mapSize.IsEmpty ? ClientSize : mapSize; }
		}

		private static double Number(object value)
		{
			return Convert.ToDouble(value, CultureInfo.InvariantCulture);
		}

		private void AddPin(Shape pin, object lat, object lon)
		{
			pins.RemoveAll(delegate(Shape s) { return s.Id == pin.Id; });
			pin.ElementID = "pin" + (++shapeCount);
			pin.Points = new double[] { Number(lat), Number(lon) };
			pins.Add(pin);
		}

		/// <summary>
		/// A region's coordinates are its corners, "GEO:lat:lon" each, separated by ';'.
		/// </summary>
		private void AddRegion(string id, string coordinates)
		{
			List<double> points = new List<double>();
			foreach (string corner in coordinates.Split(new char[] { ';' }, StringSplitOptions.RemoveEmptyEntries))
			{
				string[] parts = corner.Trim().Split(':');
				points.Add(Number(parts[1]));
				points.Add(Number(parts[2]));
			}
			regions.RemoveAll(delegate(Shape s) { return s.Id == "/regions/" + id; });
			regions.Add(new Shape { ElementID = "shape" + (++shapeCount), Id = "/regions/" + id, Title = "/regions/" + id, Description = id, Color = Color.FromArgb(62, 102, 147), Points = points.ToArray() });
		}

		private void SetView(double lat, double lon, int newZoom)
		{
			centerLat = Math.Max(-85, Math.Min(85, lat));
			centerLon = lon;
			zoom = Math.Max(1, Math.Min(19, newZoom));
			Invalidate();
			Call("MapPositionChange", centerLat, centerLon, zoom.ToString());
		}

		private object Call(string method, params object[] args)
		{
			if (ObjectForScripting == null)
				return null;
			return ObjectForScripting.GetType().GetMethod(method).Invoke(ObjectForScripting, args);
		}

		private Point[] Corners(Shape region)
		{
			Point[] corners = new Point[region.Points.Length / 2];
			for (int i = 0; i < corners.Length; i++)
				corners[i] = ToPixel(region.Points[2 * i], region.Points[2 * i + 1]);
			return corners;
		}

		/// <summary>
		/// The pin or region under a pixel, pins first; null for the bare map.
		/// </summary>
		private Shape HitTest(Point p)
		{
			for (int i = pins.Count - 1; i >= 0; i--)
			{
				Point pin = ToPixel(pins[i].Points[0], pins[i].Points[1]);
				if (Math.Abs(pin.X - p.X) <= PIN_RADIUS && Math.Abs(pin.Y - p.Y) <= PIN_RADIUS)
					return pins[i];
			}
			for (int i = regions.Count - 1; i >= 0; i--)
			{
				using (GraphicsPath path = new GraphicsPath())
				{
					if (regions[i].Points.Length < 6)
						continue;
					path.AddPolygon(Corners(regions[i]));
					if (path.IsVisible(p))
						return regions[i];
				}
			}
			return null;
		}

		protected override void OnHandleCreated(EventArgs e)
		{
			base.OnHandleCreated(e);
			BeginInvoke(new MethodInvoker(delegate { Call("ScriptLoadCompleted"); }));
		}

		protected override void OnMouseMove(MouseEventArgs e)
		{
			base.OnMouseMove(e);
			Shape shape = HitTest(e.Location);
			if (shape == hovered)
				return;
			if (hovered != null)
				Call("MouseOverEvent", "onmouseout", hovered.ElementID, hovered.Title, hovered.Description, e.X, e.Y);
			hovered = shape;
			if (shape != null && shape.Marker)
				Call("MarkerMouseOver", e.X, e.Y, shape.Title, shape.Description);
			else if (shape != null)
				Call("MouseOverEvent", "onmouseover", shape.ElementID, shape.Title, shape.Description, e.X, e.Y);
		}

		protected override void OnMouseClick(MouseEventArgs e)
		{
			base.OnMouseClick(e);
			Shape shape = HitTest(e.Location);
			if (shape != null)
			{
				Call("MouseShapeClickEvent", shape.ElementID, shape.Description, shape.Id, e.X, e.Y);
				return;
			}
			Size size = MapSize;
			Call("MapMouseClick", centerLat - (e.Y - size.Height / 2) / PixelsPerDegree, centerLon + (e.X - size.Width / 2) / PixelsPerDegree, zoom);
		}

		protected override void OnPaint(PaintEventArgs e)
		{
			base.OnPaint(e);
			Graphics g = e.Graphics;
			g.SmoothingMode = SmoothingMode.AntiAlias;
			foreach (Shape region in regions)
			{
				if (region.Points.Length < 6)
					continue;
				using (Brush fill = new SolidBrush(Color.FromArgb(80, region.Color)))
				using (Pen outline = new Pen(region.Color, 2))
				{
					g.FillPolygon(fill, Corners(region));
					g.DrawPolygon(outline, Corners(region));
				}
			}
			foreach (Shape pin in pins)
			{
				Point p = ToPixel(pin.Points[0], pin.Points[1]);
				using (Brush fill = new SolidBrush(pin.Color))
					g.FillEllipse(fill, p.X - PIN_RADIUS, p.Y - PIN_RADIUS, 2 * PIN_RADIUS, 2 * PIN_RADIUS);
				g.DrawEllipse(Pens.Black, p.X - PIN_RADIUS, p.Y - PIN_RADIUS, 2 * PIN_RADIUS, 2 * PIN_RADIUS);
			}
			string text = null;
			if (dashboard == "normal")
				text = String.Format(CultureInfo.InvariantCulture, "{0:0.0000}, {1:0.0000}  zoom {2}", centerLat, centerLon, zoom);
			else if (dashboard == "small")
				text = "zoom " + zoom;
			else if (dashboard == "tiny")
				text = zoom.ToString();
			if (text != null)
			{
				SizeF size = g.MeasureString(text, Font);
				g.DrawString(text, Font, Brushes.DimGray, MapSize.Width - size.Width - 4, MapSize.Height - size.Height - 4);
			}
		}
	}
}
