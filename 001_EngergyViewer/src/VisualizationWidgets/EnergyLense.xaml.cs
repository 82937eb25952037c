/*
 * Drives one on-screen lens tied to a marker ID, turning distance, dial and slider readings into a
 * scale, labels, a color and a chart. Distance picks one of three sizes and chooses between the
 * label panel and the chart. The dial picks wattage mode or a KWH, CO2, cost or efficiency total.
 * The slider value divided by SliderInterval.SCALE picks the time frame. Data comes from an
 * EnergyLenseDataObject built for the same ID, and the dial and slider updates send label, color
 * and chart changes through the main window's Dispatcher, because they may run on the refresh
 * timer's thread.
 */
using System;
using System.Linq;
using System.Timers;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Media.Animation;
using System.Windows.Media.Imaging;
using EngergyViewer.DataObject;
using EnergyViewer;
using MeldaRel.SharedPhidgets;
using System.Windows.Threading;
using System.Data;
using System.Resources;
namespace EngergyViewer.VisualizationWidgets
{
    /// <summary>
    /// Interaction logic for EnergyLense.xaml
    /// </summary>
    public partial class EnergyLense : UserControl
    {
        #region Members
        //Distance status
        private int currentDistanceStatus = Distance.EMPTY_STATUS; // Represent the current distance status of the lense;

        /// <summary>
        /// Starts at -1, so the first UpdateViewByDial redraws unless JudgeDialMode itself returns
        /// -1.
        /// </summary>
        private int currentDialStatus; // Represent the current dial status of the lense
        private double distance; // Represent the current distance from the lense to the display
        private EnergyLenseDataObject lenseObject;
        //To record information
        private int CurrentPhidgetStatus; // Update the data when value NOT Equal this filed
        private int sliderValue; // The change of this value will result in data change (e.g. wattage chart)
        private int dialValue; // The change of this value will result in KWH, co2, cost, efficiency value

        //control animation
        int currentWattageStatus = -1;

        //Animation
        DoubleAnimation anmi;

        //Communication hotpoint to the main window
        Window1 mainWindow; // visualizing data to the insight panel in the main window
        private InterfaceKit kit;
        private int ToolKitID;

        // Lens Location
        double centerX;
        double centerY;
        System.Timers.Timer refreshTimer;
        #endregion
        #region Constructor
        /// <summary>
        ///  Constructor for energy lens
        /// </summary>
        /// <param name="ARTKID">ARTK ID</param>
        /// <param name="distance">Distance</param>
        /// <param name="window">Main window </param>
        /// <param name="kit">Phidget InterfaceKit</param>
        /// <param name="sliderValue">Value of the slider</param>
        /// <param name="rotationSensorValue">Value of the Rotation sensor</param>
        public EnergyLense(int ARTKID, double distance, Window1 window, InterfaceKit kit, int sliderValue, int rotationSensorValue)
        {
            InitializeComponent();
            this.ToolKitID = ARTKID;
            this.mainWindow = window;
            this.distance = distance;
            this.lenseObject = new EnergyLenseDataObject(ARTKID);
            this.kit = kit;
            this.currentDistanceStatus = Distance.EMPTY_STATUS;
            this.sliderValue = sliderValue;
            this.dialValue = rotationSensorValue;
            this.CurrentPhidgetStatus = -1;
            this.currentDialStatus = -1;
            // The timer fires every 3000 ms on a thread-pool thread from construction on, even
            // before Loaded. Dispose stops it.
            this.refreshTimer = new System.Timers.Timer(3000);
            this.refreshTimer.Elapsed += new ElapsedEventHandler(RefreshTimeOut);
            this.refreshTimer.AutoReset = true;
            this.refreshTimer.Enabled = true;

            //Animation
            this.anmi = new DoubleAnimation();
            // A fresh brush is assigned so that UpdateLenseColor can cast Fill and change its
            // Color in place.
            this.lense.Fill = new SolidColorBrush();
            this.Loaded += new RoutedEventHandler(EnergyLense_Loaded);
        }

        public void Dispose()
        {
            if (refreshTimer != null)
                refreshTimer.Dispose();
        }

        private void EnergyLense_Loaded(object sender, RoutedEventArgs e)
        {
            // The bucket is set before the first dial update so the first query uses the slider's
            // current time frame. Distance is applied last, from EMPTY_STATUS, so the first size
            // appears without a visible tween.
            CurrentPhidgetStatus = sliderValue / SliderInterval.SCALE;
            UpdateViewByDial();
            SwitchViewByDistance(distance);
        }

        public void RefreshTimeOut(Object source, ElapsedEventArgs e)
        {
            // Only the live view is refreshed (bucket 0 in wattage mode). Other time frames and
            // modes stay as drawn until the slider or dial changes.
            if (CurrentPhidgetStatus == 0 && currentDialStatus == Dial.WATTAGE_MODE)
                UpdateLenseForWattage();

        }
        #endregion
        #region UI Part
        /// <summary>
        /// Move Translation
        /// </summary>
        /// <param name="x">New X-cordiante</param>
        /// <param name="y">New Y-cordiante</param>
        public void MoveTo(float x, float y)
        {
            // Subtracting half the lens size puts the lens center at (x, y); e.g. a 100-wide lens
            // moved to x = 400 gets X = 350.
            this.trans.X = x - this.lense.Width / 2;
            this.trans.Y = y - this.lense.Height / 2;
            this.centerX = x;
            this.centerY = y;
        }


        public void UpdateLenseColor(Color currentColor)
        {
            ((SolidColorBrush)this.lense.Fill).Color = currentColor;
        }

        /// <summary>
        /// Change the look of the lense according to the distance from ARTK to display
        /// </summary>
        /// <param name="distance">distance from ARTK to display</param>
        public void SwitchViewByDistance(double distance)
        {
            // Below 950 is NEAR, 950 up to 1500 is MIDDLE, and 1500 or more is FAR, so 1000 gives
            // MIDDLE. A decorate method runs only when the band changes, so repeated readings in
            // one band do not restart the animation.
            if (distance < Distance.MIDDLE_NEAR_THRESHOLD)
            {
                if (currentDistanceStatus != Distance.NEAR)
                    DecorateNearStatus();
            }
            else if (distance >= Distance.MIDDLE_NEAR_THRESHOLD && distance < Distance.FAR_MIDDLE_THRESHOLD)
            {
                if (currentDistanceStatus != Distance.MIDDLE)
                    DecorateMiddleStatus();
            }
            else if (distance >= Distance.FAR_MIDDLE_THRESHOLD)
            {
                if (currentDistanceStatus != Distance.FAR)
                    DecorateFarStatus();
            }

        }

        /// <summary>
        /// Decorate the Near look and behaviroual
        ///  EMPTY_STATUS => NEAR   : UNABLE
        ///  FAR => NEAR            : ENABLE
        ///  MIDDLE => NEAR         : ENABLE
        ///  NEAR => NEAR           : UNABLE
        /// </summary>
        private void DecorateNearStatus()
        {
            //Adjust Visibility
            this.LabelPanel.Visibility = Visibility.Hidden;
            this.chart.Visibility = Visibility.Visible;
            // The tween starts from the scale of the band being left (1 for FAR, 1.5 for MIDDLE).
            // From EMPTY_STATUS, From equals To, so nothing visibly moves.
            if (currentDistanceStatus == Distance.EMPTY_STATUS)
            {
                anmi.From = 2;
                anmi.To = 2;
                // The shared animation has no Duration, so the one-second default applies. ScaleX
                // and ScaleY are also set as base values, so the final scale stays if the
                // animation is removed.
                scale.BeginAnimation(ScaleTransform.ScaleXProperty, anmi);
                scale.BeginAnimation(ScaleTransform.ScaleYProperty, anmi);
                scale.ScaleX = 2;
                scale.ScaleY = 2;
            }
            else if (currentDistanceStatus == Distance.MIDDLE)
            {
                anmi.From = 1.5;
                anmi.To = 2;
                scale.BeginAnimation(ScaleTransform.ScaleXProperty, anmi);
                scale.BeginAnimation(ScaleTransform.ScaleYProperty, anmi);
                scale.ScaleX = 2;
                scale.ScaleY = 2;
            }
            else if (currentDistanceStatus == Distance.FAR)
            {
                anmi.From = 1;
                anmi.To = 2;
                scale.BeginAnimation(ScaleTransform.ScaleXProperty, anmi);
                scale.BeginAnimation(ScaleTransform.ScaleYProperty, anmi);
                scale.ScaleX = 2;
                scale.ScaleY = 2;
            }
            // The status is updated last because the branches above read the old band to choose
            // the start scale.
            currentDistanceStatus = Distance.NEAR;

        }

        /// <summary>
        /// Decorate the FAR look and behaviroual
        ///  EMPTY_STATUS => FAR   : UNABLE
        ///  NEAR => Far           : ENABLE
        ///  MIDDLE => Far         : ENABLE
        ///  Far => Far            : UNABLE
        /// </summary>
        private void DecorateFarStatus()
        {
            //Adjust Visibility
            this.LabelPanel.Visibility = Visibility.Hidden;
            this.chart.Visibility = Visibility.Hidden;
            // From EMPTY_STATUS, scale 1 is set directly. From MIDDLE or NEAR, the lens shrinks
            // from 1.5 or 2.
            if (currentDistanceStatus == Distance.EMPTY_STATUS)
            {
                scale.ScaleX = 1;
                scale.ScaleY = 1;
            }
            if (currentDistanceStatus == Distance.MIDDLE)
            {
                anmi.From = 1.5;
                anmi.To = 1;
                scale.BeginAnimation(ScaleTransform.ScaleXProperty, anmi);
                scale.BeginAnimation(ScaleTransform.ScaleYProperty, anmi);
                scale.ScaleX = 1;
                scale.ScaleY = 1;
            }
            if (currentDistanceStatus == Distance.NEAR)
            {
                anmi.From = 2;
                anmi.To = 1;
                scale.BeginAnimation(ScaleTransform.ScaleXProperty, anmi);
                scale.BeginAnimation(ScaleTransform.ScaleYProperty, anmi);
                scale.ScaleX = 1;
                scale.ScaleY = 1;
            }
            currentDistanceStatus = Distance.FAR;
        }

        /// <summary>
        /// Decorate the MIDDLE look and behaviroual
        ///  EMPTY_STATUS => MIDDLE   : UNABLE
        ///  NEAR => MIDDLE           : ENABLE
        ///  FAR => MIDDLE            : ENABLE
        ///  MIDDLE => MIDDLE         : UNABLE
        /// </summary>
        private void DecorateMiddleStatus()
        {
            //Adjust Visibility
            this.LabelPanel.Visibility = Visibility.Visible;
            this.chart.Visibility = Visibility.Hidden;
            // From EMPTY_STATUS, scale 1.5 is set directly. Otherwise the lens tweens from 1 (FAR)
            // or 2 (NEAR).
            if (currentDistanceStatus == Distance.EMPTY_STATUS)
            {
                scale.ScaleX = 1.5;
                scale.ScaleY = 1.5;
            }
            if (currentDistanceStatus == Distance.FAR)
            {
                anmi.From = 1;
                anmi.To = 1.5;
                scale.BeginAnimation(ScaleTransform.ScaleXProperty, anmi);
                scale.BeginAnimation(ScaleTransform.ScaleYProperty, anmi);
                scale.ScaleX = 1.5;
                scale.ScaleY = 1.5;
            }
            if (currentDistanceStatus == Distance.NEAR)
            {
                anmi.From = 2;
                anmi.To = 1.5;
                scale.BeginAnimation(ScaleTransform.ScaleXProperty, anmi);
                scale.BeginAnimation(ScaleTransform.ScaleYProperty, anmi);
                scale.ScaleX = 1.5;
                scale.ScaleY = 1.5;
            }
            currentDistanceStatus = Distance.MIDDLE;
        }


        /// <summary>
        /// Only stores the value; call UpdateViewBySliderMove afterward for the lens to change.
        /// </summary>
        public int SliderValue
        {
            set
            {
                sliderValue = value;
            }
        }

        /// <summary>
        /// Only stores the value; UpdateViewByDial then compares the resulting mode with
        /// currentDialStatus.
        /// </summary>
        public int DialValue
        {
            set
            {
                dialValue = value;
            }
        }

        public int ARToolKIT
        {
            get
            {
                return ToolKitID;
            }
        }
        #endregion
        //The part and lense behvhior
        #region Updates from the sensor
        public void UpdateViewByDial()
        {
            // Nothing is redrawn while the dial stays within one mode. The new mode is recorded
            // only after the redraw call.
            if (Dial.JudgeDialMode(dialValue) != currentDialStatus)
            {
                if (Dial.JudgeDialMode(dialValue) == Dial.WATTAGE_MODE)
                {
                    UpdateLenseForWattage();
                }
                else
                {
                    UpdateLenseForKWH_CO2_Cost_Efficiency(Dial.JudgeDialMode(dialValue));
                }
                currentDialStatus = Dial.JudgeDialMode(dialValue);
            }

        }

        /// <summary>
        /// Handle the Current Dial Mode is KwH, CO2, Cost and Efficiency
        /// </summary>
        /// <param name="mode">Current Dail mode</param>
        private void UpdateLenseForKWH_CO2_Cost_Efficiency(int mode)
        {
            DataSet ds;

            string ValueLabelContent = "";
            string Unit = "";
            // Any mode other than KWH, COST or CO2 gets the efficiency label and the % unit.
            if (mode == Dial.KWH_MODE)
            {
                ValueLabelContent = "Total KWH";
                Unit = "KWh";
            }
            else if (mode == Dial.COST_MODE)
            {
                ValueLabelContent = "Total COST";
                Unit = "Dollar";
            }
            else if (mode == Dial.CO2_MODE)
            {
                ValueLabelContent = "Total CO2";
                Unit = "kg";
            }
            else
            {
                ValueLabelContent = "Not Efficient Usage";
                Unit = "%";
            }

            try
            {
                // The slider bucket is passed as the day count, which timeFrameLabel also shows as
                // Last N Days.
                ds = lenseObject.UpdateTotalCO2_COST_Efficency_ByNumberOfDate(mode, sliderValue / SliderInterval.SCALE);
            }
            catch (Exception)
            {
                // Any exception from the query shows Data Not Available with a translucent white
                // lens (alpha 200) and the no-data chart. The method then returns before any
                // result value is read.
                mainWindow.Dispatcher.Invoke(DispatcherPriority.Render, new UpdateTextLabelContent(UpdateTextLabel), dialModeLabel, ValueLabelContent);
                mainWindow.Dispatcher.Invoke(DispatcherPriority.Render, new UpdateTextLabelContent(UpdateTextLabel), valueLabel, "Data Not Available");
                mainWindow.Dispatcher.Invoke(DispatcherPriority.Render, new UpdateTextLabelContent(UpdateTextLabel), timeFrameLabel, "(Last " + (sliderValue / SliderInterval.SCALE).ToString() + " Days)");
                mainWindow.Dispatcher.Invoke(DispatcherPriority.Render, new UpdateLenseColorDelegate(UpdateLenseColor), Color.FromArgb(200, 255, 255, 255));
                mainWindow.Dispatcher.Invoke(DispatcherPriority.Render, new ShowDataNotAvailableChart(chart.DataNotAvailableChart), mode);
                return;
            }
            mainWindow.Dispatcher.Invoke(DispatcherPriority.Render, new UpdateTextLabelContent(UpdateTextLabel), dialModeLabel, ValueLabelContent);
            mainWindow.Dispatcher.Invoke(DispatcherPriority.Render, new UpdateTextLabelContent(UpdateTextLabel), valueLabel, lenseObject.TotalKWH_CO2_Cost_EfficiencyValue.ToString() + Unit);
            mainWindow.Dispatcher.Invoke(DispatcherPriority.Render, new UpdateTextLabelContent(UpdateTextLabel), timeFrameLabel, "(Last " + (sliderValue / SliderInterval.SCALE).ToString() + " Days)");
            // Totals map lenseObject.Ratio through the KWH/CO2 scale into WattageColor. Efficiency
            // maps the value itself through its own color table.
            if (mode != Dial.EFFICIENCY_MODE)
                mainWindow.Dispatcher.Invoke(DispatcherPriority.Render, new UpdateLenseColorDelegate(UpdateLenseColor), WATTAGE.WattageColor[TotalKWH_CO2_Cost.JudgeKWH_CO2_KWH_Scale(lenseObject.Ratio)]);
            else mainWindow.Dispatcher.Invoke(DispatcherPriority.Render, new UpdateLenseColorDelegate(UpdateLenseColor), Efficiency.Efficiency_Color[Efficiency.JudgeEfficiencyMode(lenseObject.TotalKWH_CO2_Cost_EfficiencyValue)]);
            mainWindow.Dispatcher.Invoke(DispatcherPriority.Render, new UpdateKWHChart(chart.UpdateOnKWH_CO2_CostMode), mode, CurrentPhidgetStatus, ds);

        }

        /// <summary>
        /// Handle the Current Dial Mode is Wattage
        /// </summary>
        private void UpdateLenseForWattage()
        {
            // The bucket indexes both WattageSliderTimeSpan and WattageSliderLabel, so it must
            // stay within those tables. The data fetch runs on the calling thread, which is the
            // timer thread on periodic refreshes.
            lenseObject.UpdateWattageByTimeStamp(SliderInterval.WattageSliderTimeSpan[sliderValue / SliderInterval.SCALE]);
            mainWindow.Dispatcher.Invoke(DispatcherPriority.Render, new UpdateTextLabelContent(UpdateTextLabel), dialModeLabel, "Wattage");
            mainWindow.Dispatcher.Invoke(DispatcherPriority.Render, new UpdateTextLabelContent(UpdateTextLabel), valueLabel, lenseObject.Wattage.ToString() + " watts");
            mainWindow.Dispatcher.Invoke(DispatcherPriority.Render, new UpdateTextLabelContent(UpdateTextLabel), timeFrameLabel, "(" + SliderInterval.WattageSliderLabel[sliderValue / SliderInterval.SCALE] + ")");
            mainWindow.Dispatcher.Invoke(DispatcherPriority.Render, new UpdateLenseColorDelegate(UpdateLenseColor), WATTAGE.WattageColor[WATTAGE.JudgewattageScale(lenseObject.Wattage)]);
            mainWindow.Dispatcher.Invoke(DispatcherPriority.Render, new UpdateWattageChart(chart.UpdateOnWattageMode), CurrentPhidgetStatus, lenseObject);
        }

        /// <summary>
        /// Dispatcher.Invoke takes a Delegate, so each UI action needs a delegate type that matches
        /// the target method.
        /// </summary>
        private delegate void UpdateTextLabelContent(Label targetLabel, string content);

        public void UpdateTextLabel(Label target, string content)
        {
            target.Content = content;
        }

        private delegate void UpdateLenseColorDelegate(Color newColor);

        private delegate void UpdateKWHChart(int dialMode, int phidgetValue, DataSet DataByDay);

        private delegate void ShowDataNotAvailableChart(int dialMode);

        private delegate void UpdateWattageChart(int phidgetValue, EnergyLenseDataObject lense);

        /// <summary>
        ///  Update the Viewing is SliderMove
        /// </summary>
        public void UpdateViewBySliderMove()
        {
            // Both branches redraw only when the bucket changes: wattage mode redraws the wattage
            // view, and any other mode re-queries the total for the current dial mode.
            if (currentDialStatus == Dial.WATTAGE_MODE)
            {
                if (sliderValue / SliderInterval.SCALE != CurrentPhidgetStatus)
                {
                    CurrentPhidgetStatus = sliderValue / SliderInterval.SCALE;
                    UpdateLenseForWattage();
                }

            }
            else
            {
                if (sliderValue / SliderInterval.SCALE != CurrentPhidgetStatus)
                {
                    CurrentPhidgetStatus = sliderValue / SliderInterval.SCALE;
                    UpdateLenseForKWH_CO2_Cost_Efficiency(currentDialStatus);
                }

            }

        }
        #endregion

        public Point Center
        {
            // Returns the point last passed to MoveTo, not one derived from the transform.
            get { return new Point(centerX, centerY); }
        }

        public EnergyLenseDataObject LenseDataObject
        {
            get { return lenseObject; }
        }
    }
}
