/*
 * Draws a Visifire chart in one of two ways. UpdateOnWattageMode either shows the current wattage
 * as one column or plots a slider-chosen time span as a stepped line built from significant points
 * taken from an EnergyLenseDataObject, with a flat average line beside it.
 * UpdateOnKWH_CO2_CostMode plots one labelled column per day from a DataSet whose column 1 holds
 * the date, column 0 holds kWh and column 2 holds the mode's other value. Both methods clear
 * series and axes before rebuilding, so they can be called repeatedly. DataNotAvailableChart only
 * removes series and retitles the chart.
 */
using System;
using System.Globalization;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Shapes;

using Visifire.Charts;
using System.Data;
using EngergyViewer.DataObject;
using System.Windows.Media.Animation;


/**
 * This class is for class visualization, especially chart constructsion
 * **/

namespace EngergyViewer.VisualizationWidgets
{
	/// <summary>
	/// Interaction logic for WattageCurve.xaml
	/// </summary>
	public partial class WattageCurve : UserControl
	{

        /// <summary>
        /// Replaced on every wattage update; the significant-point queries below go through it.
        /// </summary>
        EnergyLenseDataObject lenseObject;

        public WattageCurve()
        {
            InitializeComponent();
        }

		
        /**
         * upadate and visualise wattage curve on current wattage mode
         * */
        internal void UpdateOnWattageMode(int phidgetStatus, EnergyLenseDataObject lenseData)
        {
  
            // Series and both axis collections are emptied so that repeated calls don't stack old
            // lines or axes.
            chart.Series.Clear();

            //1.Initialize Y-axes
            chart.AxesY.Clear();
            chart.AxesX.Clear();
            Axis YAxis = new Axis();
            YAxis.AxisLabels.FontSize = 5;
            YAxis.Title = "Watts";

            /*
            * Current Wattage Series
            *
            */
            DataSeries currentDataSeries = new DataSeries();
            currentDataSeries.DataPoints.Clear();
            currentDataSeries.LineThickness = 3;

            this.lenseObject = lenseData;




            // set current ChartTitle text
            chartTitle.Text = "Wattage";

            #region Average Wattage initialization
            //Initialize averageWattage dataSeries

            DataSeries avgDataSeries = new DataSeries();
            avgDataSeries.RenderAs = RenderAs.Line;
            avgDataSeries.DataPoints.Clear();
            Axis XAxis = new Axis();
            XAxis.AxisLabels.FontSize = 6;

            DateTime currentTime = DateTime.Now;
            // WattageSliderTimeSpan is indexed by phidgetStatus, so the status must be a valid
            // index into it. fromTime is the left edge of the plotted window and may be moved
            // later.
            DateTime fromTime = DateTime.Now - SliderInterval.WattageSliderTimeSpan[phidgetStatus];

            // CURRENT mode shows a single column labelled "Now" holding lenseData.Wattage, with no
            // time axis range.
            if (phidgetStatus == SliderInterval.CURRENT)
            {
                chart.DataPointWidth = 15;
                currentDataSeries.RenderAs = RenderAs.Column;
                currentDataSeries.DataPoints.Clear();
                currentDataSeries.XValueType = ChartValueTypes.Auto;
                chartTitle.Text = "Current Wattage";
                DataPoint point = new DataPoint();
                point.AxisXLabel = "Now";

                XAxis.Title = "";
                XAxis.Interval = 1;
                point.YValue = lenseData.Wattage;
                point.XValue = DateTime.Now;
                point.LabelEnabled = true;
                

                currentDataSeries.DataPoints.Add(point);
            }

            // Time-range modes share one stepped-line path. Only the x value type and the axis
            // tick settings differ between them.
            if (phidgetStatus == SliderInterval.LAST_30_MIN ||
                phidgetStatus == SliderInterval.LAST_1_HR ||
                phidgetStatus == SliderInterval.LAST_12_HR ||
                phidgetStatus == SliderInterval.LAST_1_DAY ||
                phidgetStatus == SliderInterval.LAST_1_WEEK ||
                phidgetStatus == SliderInterval.LAST_1_MONTH)
            {
                //Line Series
                if (phidgetStatus == SliderInterval.LAST_1_DAY || phidgetStatus == SliderInterval.LAST_12_HR)
                    currentDataSeries.XValueType = ChartValueTypes.DateTime;
                else if (phidgetStatus == SliderInterval.LAST_1_WEEK || phidgetStatus == SliderInterval.LAST_1_MONTH)
                {
                    currentDataSeries.XValueType = ChartValueTypes.Date;

                }
                else
                    currentDataSeries.XValueType = ChartValueTypes.Time;

                currentDataSeries.RenderAs = RenderAs.Line;



                // Pinning the axis to [fromTime, now] keeps the range fixed even when points are
                // sparse.
                XAxis.AxisMaximum = currentTime;
                XAxis.AxisMinimum = fromTime;

                // Intervals are picked to give about ten labels: if LAST_30_MIN spans thirty
                // minutes, 3-minute ticks give ten, and a one-hour span with 6-minute ticks also
                // gives ten.
                if (phidgetStatus == SliderInterval.LAST_30_MIN)
                {
                    XAxis.IntervalType = IntervalTypes.Minutes;
                    XAxis.Interval = 3;
                    XAxis.ValueFormatString = "HH:mm";
                }
                if (phidgetStatus == SliderInterval.LAST_1_HR)
                {
                    XAxis.IntervalType = IntervalTypes.Minutes;
                    XAxis.Interval = 6;
                    XAxis.ValueFormatString = "HH:mm";
                }
                if (phidgetStatus == SliderInterval.LAST_12_HR)
                {
                    XAxis.IntervalType = IntervalTypes.Hours;
                    XAxis.Interval = 1;
                    XAxis.ValueFormatString = "MMM-dd HH:mm";
                }
                // If LAST_1_DAY spans 24 hours, 2-hour ticks give twelve labels.
                if (phidgetStatus == SliderInterval.LAST_1_DAY)
                {
                    XAxis.IntervalType = IntervalTypes.Hours;
                    XAxis.Interval = 2;
                    XAxis.ValueFormatString = "MMM-dd HH:mm";
                }
                if (phidgetStatus == SliderInterval.LAST_1_WEEK)
                {
                    XAxis.IntervalType = IntervalTypes.Days;
                    XAxis.Interval = 1;
                    XAxis.ValueFormatString = "MMM-dd";
                }
                if (phidgetStatus == SliderInterval.LAST_1_MONTH)
                {
                    XAxis.IntervalType = IntervalTypes.Days;
                    XAxis.Interval = 3;
                    XAxis.ValueFormatString = "MMM-dd";
                }


                // Only modes whose labels show bare "HH:mm" get today's date as the axis title.
                // The longer spans already print the date in each label.
                if (!(phidgetStatus == SliderInterval.LAST_1_DAY || phidgetStatus == SliderInterval.LAST_1_WEEK || phidgetStatus == SliderInterval.LAST_1_MONTH ||
                    phidgetStatus == SliderInterval.LAST_12_HR))
                    XAxis.Title = DateTime.Today.ToString("yyyy-MM-dd", DateTimeFormatInfo.InvariantInfo);


                XAxis.AxisLabels.Rows = 1;
                XAxis.AxisLabels.Angle = -45;

                // Rows from this query are read with column 0 as the wattage and column 1 as the
                // timestamp.
                DataSet resultSet = lenseObject.GetSignificantPointOfData(fromTime);

                // With no change inside the window, the value in force is the last one before
                // fromTime. It is drawn as a flat line from now back to fromTime.
                if (resultSet.Tables[0].Rows.Count == 0)
                {
                    float lastWattage = lenseObject.GetLastSigPointEarlierThanATimeStamp(fromTime);

                    DataPoint point1 = new DataPoint();
                    point1.YValue = lastWattage;
                    point1.XValue = currentTime;
                    currentDataSeries.DataPoints.Add(point1);

                    DataPoint point2 = new DataPoint();
                    point2.YValue = lastWattage;
                    point2.XValue = fromTime;
                    currentDataSeries.DataPoints.Add(point2);

                }
                else
                {
                    // -1 marks "no previous value known". It stays -1 if the first row is not
                    // after fromTime or the earlier lookup throws.
                    float lastWattage = -1;
                    //insert last significant point earlier than the query timestamp
                    if (DateTime.Parse(resultSet.Tables[0].Rows[0][1].ToString()) > fromTime)
                    {
                        try
                        {
                            lastWattage = lenseObject.GetLastSigPointEarlierThanATimeStamp(fromTime);
                            DataPoint point2 = new DataPoint();
                            point2.YValue = lastWattage;
                            point2.XValue = fromTime;
                            currentDataSeries.DataPoints.Add(point2);
                        }
                        catch
                        {
                            //do nothing
                        }
                    }

                    // insert all significant datapoint following the last point
                    foreach (DataRow element in resultSet.Tables[0].Rows)
                    {
                        // Without a known previous value, fromTime moves to the first row's
                        // timestamp, so the average line starts where the data starts. After the
                        // first row lastWattage holds a parsed value.
                        if (lastWattage == -1)
                            fromTime = DateTime.Parse(element[1].ToString());

                        // Adding the previous value at the new timestamp makes a vertical step.
                        // For example, 40 W followed by a 60 W change at 10:05 yields points
                        // (10:05, 40) and (10:05, 60).
                        if (lastWattage != -1)
                        {
                            DataPoint inc_point = new DataPoint();
                            inc_point.XValue = DateTime.Parse(element[1].ToString());
                            inc_point.YValue = lastWattage;
                            currentDataSeries.DataPoints.Add(inc_point);
                        }

                        DataPoint point = new DataPoint();
                        point.XValue = DateTime.Parse(element[1].ToString());
                        point.YValue = float.Parse(element[0].ToString());
                        currentDataSeries.DataPoints.Add(point);

                        lastWattage = float.Parse(element[0].ToString());
                    }


                    // Closes the line at currentTime with a fresh GetCurrentWattage reading, so
                    // the final step reaches the right edge.
                    DataPoint point3 = new DataPoint();
                    point3.YValue = lenseObject.GetCurrentWattage();
                    point3.XValue = currentTime;

                    currentDataSeries.DataPoints.Add(point3);
                }

            }
            #endregion

            chart.AxesX.Add(XAxis);
            chart.AxesY.Add(YAxis);

            currentDataSeries.LegendText = "Signficant Wattage";
            chart.Series.Add(currentDataSeries);

            // The average is drawn as two points at lenseData.Wattage spanning fromTime to now.
            // Sharing the main series' XValueType keeps both series on the same axis scale.
            if (phidgetStatus != SliderInterval.CURRENT)
            {
                DataPoint avgToPoint = new DataPoint();
                avgToPoint.YValue = lenseData.Wattage;
                avgToPoint.XValue = currentTime;


                DataPoint avgFromPoint = new DataPoint();
                avgFromPoint.YValue = lenseData.Wattage;
                avgFromPoint.XValue = fromTime;

                avgDataSeries.XValueType = currentDataSeries.XValueType;
                avgDataSeries.DataPoints.Add(avgToPoint);
                avgDataSeries.DataPoints.Add(avgFromPoint);

                avgDataSeries.LegendText = "Average Wattage";
                chart.Series.Add(avgDataSeries);
            }
        }

        /**
         * upadate and visualise wattage curve on current kwh, co2, cost mode
         * */
        public void UpdateOnKWH_CO2_CostMode(int mode, int phidgetStatus, DataSet dataByDay)
        {
           
            // Same reset as in wattage mode; CO2 additionally changes the column colour.
            chart.Series.Clear();
            chart.AxesY.Clear();
            chart.AxesX.Clear();
            Axis YAxis = new Axis();
            YAxis.AxisLabels.FontSize = 5;
            chart.DataPointWidth = 15;

            DataSeries kwhDataSeries = new DataSeries();
            kwhDataSeries.RenderAs = RenderAs.Column;
            kwhDataSeries.DataPoints.Clear();
            kwhDataSeries.LineThickness = 3;
            kwhDataSeries.XValueType = ChartValueTypes.Date;
            kwhDataSeries.Color = Brushes.Blue;

            if (mode == Dial.KWH_MODE)
            {
                YAxis.Title = "Kwh";
                chartTitle.Text = "Kilowatt Hour";
            }

            if (mode == Dial.CO2_MODE)
            {
                YAxis.Title = "kg per Kwh";
                chartTitle.Text = "CO2";
                kwhDataSeries.Color = Brushes.Gray;
            }

            if (mode == Dial.COST_MODE)
            {
                YAxis.Title = "Cost($)";
                chartTitle.Text = "COST";
            }

            // Efficiency values are percentages, so the Y axis is fixed to 0–100.
            if (mode == Dial.EFFICIENCY_MODE)
            {
                YAxis.Title = "%";
                chartTitle.Text = "Inefficient Usage (%)";
                YAxis.AxisMaximum = 100;
                YAxis.AxisMinimum = 0;
            }


            Axis XAxis = new Axis();
            XAxis.AxisLabels.FontSize = 6;

            XAxis.IntervalType = IntervalTypes.Days;
            XAxis.Interval = 1;
            chart.AxesX.Add(XAxis);

            // Each row becomes one column. Column 1 must parse as a date and the other columns as
            // floats, or Parse throws and the chart stays partly built.
            foreach (DataRow entry in dataByDay.Tables[0].Rows)
            {
                DataPoint point = new DataPoint();
                point.XValue = DateTime.Parse(entry[1].ToString());

                if (mode == Dial.KWH_MODE)
                    point.YValue = (float.Parse(entry[0].ToString()));
                else if (mode == Dial.CO2_MODE ||mode== Dial.COST_MODE )
                {
                    // Values are rounded to two decimals. If any rounded value falls below 0.1,
                    // the Y axis interval drops to 0.05 so small columns still get readable ticks.
                    point.YValue = ConvertToPointTwo(float.Parse(entry[2].ToString()));
                    if (point.YValue < 0.1)
                        YAxis.Interval = 0.05;
                }
                else
                {
                    // Efficiency is column 2 divided by column 0, times 100; for example 0.5 over
                    // 2.0 gives 25. A zero in column 0 gives Infinity or NaN from float division
                    // rather than an exception.
                    point.YValue = (float.Parse(entry[2].ToString()) / float.Parse(entry[0].ToString()) * 100.0f);
                }
                point.LabelEnabled = true;
                point.LabelStyle = LabelStyles.OutSide;
                kwhDataSeries.DataPoints.Add(point);
            }

            chart.Series.Add(kwhDataSeries);
            chart.AxesY.Add(YAxis);
        }

        /**
         * show that no data is available for the current kwh, co2, cost or efficiency mode
         * */
        public void DataNotAvailableChart(int mode)
        {
     
            // Only the series are removed, so axes from the previous draw stay in place. An
            // unrecognised mode leaves the title as " Data Not Available".
            chart.Series.Clear();
            string data = "";
            if (mode == Dial.CO2_MODE)
                data = "CO2";
            else if (mode == Dial.COST_MODE)
                data = "Cost";
            else if (mode == Dial.EFFICIENCY_MODE)
                data = "Efficiency";
            else if (mode == Dial.KWH_MODE)
                data = "Kwh";
            chartTitle.Text = data + " Data Not Available";
        }

        /**
         * various auxillary functions
         * */
        private float ConvertToPointTwo(float origin)
        {
            // Math.Round(double, int) rounds midpoints to even, so an exact 0.125 becomes 0.12.
            // The float is widened to double before rounding and narrowed back afterwards.
            return (float)Math.Round(origin, 2);

        }
	}
}
