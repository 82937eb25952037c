/*
 * Shows one appliance's data in a chart window. In wattage mode it draws a one-day stepped line of
 * significant readings with a flat average line; in every other mode it draws one labelled column
 * per date for kWh, CO2, cost or inefficiency. Each constructor stores its inputs and then builds
 * the chart for the dial mode, and any exception during the build swaps in a titled placeholder.
 * The date constructor feeds the wattage branch, which reads only date, and the list constructor
 * feeds the column branch, which reads only dateList. A size handler changes the hourly label
 * spacing when the window crosses a width threshold.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Shapes;

using EngergyViewer.DataObject;

using System.Data;
using System.Collections; 
using System.Globalization;

namespace EngergyViewer.VisualizationWidgets
{
    /// <summary>
    /// Interaction logic for SnapshotChart.xaml
    /// </summary>
    public partial class SnapshotChart : Window
    {

        /// <summary>
        /// Dates for the column branch; only the list constructor sets it.
        /// </summary>
        private IList dateList;
        /// <summary>
        /// Raw dial value, passed to Dial.JudgeDialMode each time the mode is needed.
        /// </summary>
        private int dialValue; 
        private TagDataObject parentTag;
        /// <summary>
        /// Day shown by the wattage branch; only the date constructor sets it, otherwise it keeps
        /// the default DateTime.
        /// </summary>
        private DateTime date;


        
        public SnapshotChart(IList DateList, int DialValue, TagDataObject parent)
        {
            InitializeComponent();
            dateList = DateList;
            dialValue = DialValue;
            parentTag = parent;

            try
            {
                // Any exception from the queries or the parsing ends here, including the
                // deliberate throw for an empty wattage day, and leads to the placeholder chart.
                GenerateChart(Dial.JudgeDialMode(dialValue));
            }
            catch (Exception) {
                GenerateDataNotAvailableChart(Dial.JudgeDialMode(dialValue));
            }
            
           
        }




       public SnapshotChart(DateTime date, int DialValue, TagDataObject parent)
        {
            InitializeComponent();
            this.date = date;                                                                                                                        
            dialValue = DialValue;
            parentTag = parent;

            try
            {
                GenerateChart(Dial.JudgeDialMode(dialValue));
            }
            catch (Exception)
            {
                GenerateDataNotAvailableChart(Dial.JudgeDialMode(dialValue));
            }    
        }


        private void GenerateDataNotAvailableChart(int mode)
        {
            // Clears the series but leaves any axes already added; only the title text explains
            // the empty chart.
            chart.Series.Clear();

            string modeString = "";

            // Wattage mode, and any unknown mode, leave modeString empty, so the title starts with
            // a space.
            if (mode == Dial.CO2_MODE)
                modeString = "CO2";
            else
                if (mode == Dial.COST_MODE)
                    modeString = "Cost";
                else
                    if (mode == Dial.EFFICIENCY_MODE)
                        modeString = "Efficiency";
                    else
                        if (mode == Dial.KWH_MODE)
                            modeString = "Kwh";

          
            chartTitle.Text = modeString + " Data Not Available";
            Title = parentTag.ApplianceName; 
        }

        private void GenerateChart(int mode)
        {
            Title = parentTag.ApplianceName; 

            // Wattage mode draws one day as a line; every other mode falls through to the column
            // chart.
            if (mode == Dial.WATTAGE_MODE)
            {
               
                // Rows are read with wattage in column 0 and timestamp in column 1.
                DataSet query = parentTag.QuerySigPointForWattageByTimeFrame(date);
                chart.Series.Clear();
                chart.AxesY.Clear(); 

                DateTime beginDate = date;
                // The x axis spans exactly 24 hours from date, with one label per hour showing the
                // hour number.
                DateTime endDate = beginDate + new TimeSpan(24, 0, 0);

             
                //axis y
                Visifire.Charts.Axis yAxes = new Visifire.Charts.Axis();
                yAxes.AxisLabels.FontSize = 15; 
                yAxes.Title = "Watts";
                //waattage sig point date time
                Visifire.Charts.DataSeries dataSeries = new Visifire.Charts.DataSeries();
                dataSeries.DataPoints.Clear(); 
                dataSeries.LineThickness = 3; 
                dataSeries.XValueType = Visifire.Charts.ChartValueTypes.DateTime; 
                dataSeries.RenderAs = Visifire.Charts.RenderAs.Line;
                chartTitle.Text = "Wattage";

                //average wattage datatime
                Visifire.Charts.DataSeries aveDataSeries = new Visifire.Charts.DataSeries();
                aveDataSeries.RenderAs = Visifire.Charts.RenderAs.Line;
                aveDataSeries.DataPoints.Clear(); 

                Visifire.Charts.Axis xAxes = new Visifire.Charts.Axis();
                xAxes.AxisLabels.FontSize = 15;
                xAxes.AxisMaximum = endDate;
                xAxes.AxisMinimum = beginDate;
                xAxes.IntervalType = Visifire.Charts.IntervalTypes.Hours;
                xAxes.Interval = 1;
                xAxes.ValueFormatString = "H ";
                xAxes.Title =  beginDate.ToString("MMM-dd", DateTimeFormatInfo.InvariantInfo);
                xAxes.AxisLabels.Rows = 1; 
                xAxes.AxisLabels.Angle = 0; 
               


                // An empty day throws here, and the constructor catches it and shows the
                // placeholder instead.
                if (query.Tables[0].Rows.Count == 0)
                {
                    throw (new Exception());
                }


                //need to retrive earlier data
                float earlierWattage = -1;
                
                // When the first reading comes after beginDate, the latest point before the day is
                // drawn at beginDate so the line starts at the left edge.
                if (DateTime.Parse(query.Tables[0].Rows[0][1].ToString()) > beginDate)
                {
                    try
                    {

                        // If this call throws, the catch leaves earlierWattage at -1 and no start
                        // point is added.
                        earlierWattage = parentTag.GetLastSigPointEarlierThanATimeStamp(beginDate);
                        Visifire.Charts.DataPoint dataPoint = new Visifire.Charts.DataPoint();
                        dataPoint.YValue = earlierWattage;
                        dataPoint.XValue = beginDate;
                        dataSeries.DataPoints.Add(dataPoint);
                    }
                    catch { 
                    
                    }
                    
                }
            
                foreach (DataRow record in query.Tables[0].Rows)
                {
                    // With no earlier value, the first row moves beginDate to its own time, so the
                    // average line starts at the first reading rather than at the axis start.
                    if (earlierWattage == -1)
                        beginDate = DateTime.Parse(record[1].ToString());

                    // Adds a point at the new time with the previous wattage so the line steps:
                    // 100 W at 08:00 then 300 W at 09:00 draws (08:00,100), (09:00,100),
                    // (09:00,300).
                    if (earlierWattage != -1)
                    {
                        Visifire.Charts.DataPoint stepPoint = new Visifire.Charts.DataPoint();
                        stepPoint.XValue = DateTime.Parse(record[1].ToString());
                        stepPoint.YValue = earlierWattage;
                        dataSeries.DataPoints.Add(stepPoint);
                    }

                    Visifire.Charts.DataPoint dataPoint = new Visifire.Charts.DataPoint();
                    dataPoint.XValue = DateTime.Parse(record[1].ToString());
                    dataPoint.YValue = float.Parse(record[0].ToString());
                    dataSeries.DataPoints.Add(dataPoint);
                    
                    // This becomes the level of the next step; the last reading is not extended to
                    // endDate.
                    earlierWattage=float.Parse(record[0].ToString());
                   
                   
                    
                }

                chart.AxesX.Add(xAxes);
                chart.AxesY.Add(yAxes);
                dataSeries.LegendText = "Signficant Wattage";
                chart.Series.Add(dataSeries);

                // The two average points go at endDate and beginDate, so they draw one flat line
                // across the span.
                Visifire.Charts.DataPoint aveTimeEnd = new Visifire.Charts.DataPoint();
                // ave is fetched separately for date rather than computed from the points drawn.
                float ave = parentTag.GetAverageWattageForOneDay(date);
                aveTimeEnd.YValue = ave;
                aveTimeEnd.XValue = endDate;

                Visifire.Charts.DataPoint aveTimeBegin = new Visifire.Charts.DataPoint();
                aveTimeBegin.YValue = ave;
                aveTimeBegin.XValue = beginDate;

                // Both series share the DateTime x type, so they plot on the same time axis.
                aveDataSeries.XValueType = dataSeries.XValueType;

                aveDataSeries.DataPoints.Add(aveTimeEnd);
                aveDataSeries.DataPoints.Add(aveTimeBegin);

                aveDataSeries.LegendText = "Average Wattage";
                aveDataSeries.FontSize = 15;
                aveDataSeries.LineThickness = 3; 
                chart.Series.Add(aveDataSeries);
            }
            else
            {
                // Rows are read with kWh in column 0, the date in column 1 and the mode's value in
                // column 2; an empty result draws no columns rather than throwing.
                DataSet query = parentTag.QueryKWH_CO2_COST_EfficiencyByTimeFrame(dateList, Dial.JudgeDialMode(dialValue));

                chart.Series.Clear();
                // Existing y axes are removed so that only the one built below remains.
                chart.AxesY.Clear(); 



                ////axis y
                Visifire.Charts.Axis yAxes = new Visifire.Charts.Axis();
                yAxes.AxisLabels.FontSize = 15; 

                chart.DataPointWidth = 10;

                Visifire.Charts.DataSeries dataSeries = new Visifire.Charts.DataSeries();
                dataSeries.RenderAs = Visifire.Charts.RenderAs.Column;
                dataSeries.DataPoints.Clear(); 
                dataSeries.LineThickness = 3;
                dataSeries.XValueType = Visifire.Charts.ChartValueTypes.Date; 
                // Blue is the default colour; only CO2 mode changes it.
                dataSeries.Color = Brushes.Blue;



                yAxes.TitleFontSize = 15;
                if (mode == Dial.KWH_MODE)
                {
                    yAxes.Title = "Kwh";
                    chartTitle.Text = "Kilowatt Hour"; 
                }

                if (mode == Dial.CO2_MODE)
                {
                    yAxes.Title = "kg per Kwh";
                    chartTitle.Text = "Carbon Dioxide (CO2) Emission";
                    dataSeries.Color = Brushes.Gray;
                }

                if (mode == Dial.COST_MODE)
                {
                    yAxes.Title = "Cost($)";
                    chartTitle.Text = "COST";
                }

                if (mode == Dial.EFFICIENCY_MODE)
                {
                    yAxes.Title = "%";
                    chartTitle.Text = "Inefficient Usage (%)";
                    // Efficiency is a percentage, so its axis is fixed from 0 to 100.
                    yAxes.AxisMaximum = 100;
                    yAxes.AxisMinimum = 0; 
                }
          
                


                Visifire.Charts.Axis xAxes = new Visifire.Charts.Axis();

                xAxes.AxisLabels.FontSize = 15; 
                xAxes.AxisLabels.Rows = 1; 
                // Columns are labelled by month and day, one per date row.
                xAxes.ValueFormatString = "MMM-dd";


                chart.AxesX.Add(xAxes);

                foreach (DataRow record in query.Tables[0].Rows)
                {
                    Visifire.Charts.DataPoint dataPoint = new Visifire.Charts.DataPoint();
                    dataPoint.XValue = DateTime.Parse(record[1].ToString());

                    if (mode == Dial.KWH_MODE)
                        dataPoint.YValue = float.Parse(record[0].ToString());
                    else
                        if (mode == Dial.CO2_MODE || mode == Dial.COST_MODE)
                        {
                            // CO2 and cost are rounded to two decimals, so 0.1234 shows as 0.12.
                            dataPoint.YValue = ConvertToPointTwo(float.Parse(record[2].ToString()));
                            // Once any value is below 0.1, the y tick interval becomes 0.05 and
                            // stays that way for all columns.
                            if (dataPoint.YValue < 0.1)
                                yAxes.Interval = 0.05; 
                        }
                        else
                        {
                            // Each column is the not-efficient kWh as a percentage of that day's
                            // kWh; a zero-kWh day wasted nothing and shows 0.
                            float dayKWH = float.Parse(record[0].ToString());
                            // Example: 2 not-efficient kWh on an 8 kWh day gives a column of 25.
                            dataPoint.YValue = dayKWH == 0 ? 0 : float.Parse(record[2].ToString()) / dayKWH * 100;
                        }
                   


                    dataPoint.LabelEnabled = true; 
                    dataPoint.LabelFontSize= 15; 
                    // Each column shows its value as a label outside the bar.
                    dataPoint.LabelStyle = Visifire.Charts.LabelStyles.OutSide;



                    dataSeries.DataPoints.Add(dataPoint);
                }
              

                chart.Series.Add(dataSeries);
               chart.AxesY.Add(yAxes);

            }
           
        }


        private float ConvertToPointTwo(float origin){
            // The float is widened to double for Math.Round and narrowed back; halfway cases use
            // its default to-even rounding.
            return (float)Math.Round(origin, 2); 
        
        
        
        }

        /// <summary>
        /// Acts only when the width crosses 450 in wattage mode, so further resizes on the same
        /// side leave the interval alone.
        /// </summary>
        private void Window_SizeChanged(object sender, SizeChangedEventArgs e)
        {
            //threshold
            if (e.NewSize.Width <= 450 && e.PreviousSize.Width > 450 && Dial.JudgeDialMode(dialValue) == Dial.WATTAGE_MODE)
            {
                // The Hours check limits the change to the wattage branch's hourly axis; shrinking
                // from 500 to 400 sets labels every 2 hours.
                if (chart.AxesX.Count > 0 && chart.AxesX[0].IntervalType == Visifire.Charts.IntervalTypes.Hours)
                    chart.AxesX[0].Interval = 2;
            }

            if (e.NewSize.Width > 450 && e.PreviousSize.Width <= 450 && Dial.JudgeDialMode(dialValue) == Dial.WATTAGE_MODE)
            {
                // Widening back past 450 restores one label per hour.
                if (chart.AxesX.Count > 0 && chart.AxesX[0].IntervalType == Visifire.Charts.IntervalTypes.Hours)
                    chart.AxesX[0].Interval = 1;
            }

        }

    }
}
