// Stand-in for the Visifire WPF chart library (assembly WPFVisifire.Charts): the members that the
// Energy Viewer sets. The chart holds what is set on it and draws its titles and its series as
// lines or columns over the range of the first axes (or of the points where an axis sets none).
using System;
using System.Collections.ObjectModel;
using System.Collections.Specialized;
using System.Globalization;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;

namespace Visifire.Charts
{
	public enum ChartValueTypes { Auto, Date, DateTime, Time }

	public enum RenderAs { Line, Column }

	public enum IntervalTypes { Minutes, Hours, Days }

	public enum LabelStyles { OutSide }

	/// <summary>
	/// A chart: titles, data series and axes; it redraws when one of its collections changes.
	/// </summary>
	public class Chart : Control
	{
		private ObservableCollection<Title> titles = new ObservableCollection<Title>();
		private ObservableCollection<DataSeries> series = new ObservableCollection<DataSeries>();
		private ObservableCollection<Axis> axesX = new ObservableCollection<Axis>();
		private ObservableCollection<Axis> axesY = new ObservableCollection<Axis>();
		private double dataPointWidth = 5;

		public Chart()
		{
			titles.CollectionChanged += new NotifyCollectionChangedEventHandler(Collection_Changed);
			series.CollectionChanged += new NotifyCollectionChangedEventHandler(Collection_Changed);
			axesX.CollectionChanged += new NotifyCollectionChangedEventHandler(Collection_Changed);
			axesY.CollectionChanged += new NotifyCollectionChangedEventHandler(Collection_Changed);
		}

		public ObservableCollection<Title> Titles { get { return titles; } }

		public ObservableCollection<DataSeries> Series { get { return series; } }

		public ObservableCollection<Axis> AxesX { get { return axesX; } }

		public ObservableCollection<Axis> AxesY { get { return axesY; } }

		/// <summary>
		/// A column's width, in percent of the plot's width.
		/// </summary>
		public double DataPointWidth
		{
			get { return dataPointWidth; }
			set { dataPointWidth = value; InvalidateVisual(); }
		}

		private void Collection_Changed(object sender, NotifyCollectionChangedEventArgs e)
		{
			foreach (Title title in titles)
				title.Chart = this;
			InvalidateVisual();
		}

		protected override void OnRender(DrawingContext dc)
		{
			double top = 0;
			foreach (Title title in titles)
			{
				if (String.IsNullOrEmpty(title.Text))
					continue;
				FormattedText text = new FormattedText(title.Text, CultureInfo.CurrentUICulture, FlowDirection.LeftToRight,
					new Typeface("Segoe UI"), 12, Brushes.Black, VisualTreeHelper.GetDpi(this).PixelsPerDip);
				dc.DrawText(text, new Point(Math.Max(0, (RenderSize.Width - text.Width) / 2), top));
				top += text.Height;
			}
			DataPoint[] points = series.SelectMany(s => s.DataPoints).ToArray();
			if (points.Length == 0)
				return;
			double minX = Limit(axesX, true, points.Min(p => ToDouble(p.XValue)));
			double maxX = Limit(axesX, false, points.Max(p => ToDouble(p.XValue)));
			double minY = Limit(axesY, true, Math.Min(0, points.Min(p => p.YValue)));
			double maxY = Limit(axesY, false, points.Max(p => p.YValue));
			double columnWidth = RenderSize.Width * dataPointWidth / 100;
			Rect plot = new Rect(columnWidth / 2, top, Math.Max(0, RenderSize.Width - columnWidth), Math.Max(0, RenderSize.Height - top));

			foreach (DataSeries dataSeries in series)
			{
				Brush brush = dataSeries.Color ?? Brushes.SteelBlue;
				Pen pen = new Pen(brush, dataSeries.LineThickness);
				Point? previous = null;
				foreach (DataPoint point in dataSeries.DataPoints)
				{
					Point at = new Point(plot.Left + Share(ToDouble(point.XValue), minX, maxX) * plot.Width,
						plot.Bottom - Share(point.YValue, minY, maxY) * plot.Height);
					if (dataSeries.RenderAs == RenderAs.Column)
						dc.DrawRectangle(brush, null, new Rect(at.X - columnWidth / 2, Math.Min(at.Y, plot.Bottom), columnWidth, Math.Abs(plot.Bottom - at.Y)));
					else if (previous != null)
						dc.DrawLine(pen, previous.Value, at);
					previous = at;
				}
			}
		}

		/// <summary>
		/// The first axis's minimum or maximum where it sets one, else the given value.
		/// </summary>
		private static double Limit(ObservableCollection<Axis> axes, bool minimum, double fallback)
		{
			if (axes.Count == 0)
				return fallback;
			object limit = minimum ? axes[0].AxisMinimum : axes[0].AxisMaximum;
			return limit == null ? fallback : ToDouble(limit);
		}

		private static double ToDouble(object value)
		{
			if (value is DateTime)
				return ((DateTime)value).Ticks;
			return value == null ? 0 : Convert.ToDouble(value, CultureInfo.InvariantCulture);
		}

		private static double Share(double value, double minimum, double maximum)
		{
			return maximum > minimum ? (value - minimum) / (maximum - minimum) : 0.5;
		}
	}

	/// <summary>
	/// A line of text over the chart.
	/// </summary>
	public class Title : FrameworkElement
	{
		private string text;

		internal Chart Chart;

		public string Text
		{
			get { return text; }
			set
			{
				text = value;
				if (Chart != null)
					Chart.InvalidateVisual();
			}
		}
	}

	public class AxisLabels
	{
		public double FontSize { get; set; }
		public int Rows { get; set; }
		public double Angle { get; set; }
	}

	/// <summary>
	/// An axis; AxisMinimum and AxisMaximum hold a DateTime or a number, null for the data's range.
	/// </summary>
	public class Axis
	{
		private AxisLabels axisLabels = new AxisLabels();

		public AxisLabels AxisLabels { get { return axisLabels; } }
		public string Title { get; set; }
		public double TitleFontSize { get; set; }
		public object AxisMinimum { get; set; }
		public object AxisMaximum { get; set; }
		public double Interval { get; set; }
		public IntervalTypes IntervalType { get; set; }
		public string ValueFormatString { get; set; }
	}

	public class DataSeries
	{
		private Collection<DataPoint> dataPoints = new Collection<DataPoint>();

		public DataSeries()
		{
			LineThickness = 1;
		}

		public Collection<DataPoint> DataPoints { get { return dataPoints; } }
		public RenderAs RenderAs { get; set; }
		public ChartValueTypes XValueType { get; set; }
		public double LineThickness { get; set; }
		public string LegendText { get; set; }
		public double FontSize { get; set; }
		public Brush Color { get; set; }
	}

	/// <summary>
	/// One point; XValue holds a DateTime or a number.
	/// </summary>
	public class DataPoint
	{
		public object XValue { get; set; }
		public double YValue { get; set; }
		public string AxisXLabel { get; set; }
		public bool LabelEnabled { get; set; }
		public double LabelFontSize { get; set; }
		public LabelStyles LabelStyle { get; set; }
	}
}
