/*
 * Shows one appliance's tag: it loads a TagDataObject for the appliance ID, fills a configuration
 * panel from it, and writes validated edits back through ConfigureDevice. A calendar lets the user
 * pick dates, and every day in the displayed month (plus 15 days either side) that has no stored
 * data is blacked out. The calendar selection is kept in DateList. View reads DateList together
 * with the main window's rotation sensor value to open one or more SnapshotChart windows.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;

using Microsoft.Windows.Controls;
using EngergyViewer.DataObject;


/**
 * The class handles show the calkendar and datepicker
 * **/
namespace EngergyViewer.VisualizationWidgets
{
    public partial class Tag : UserControl
    {
        private int appliance;
        private TagDataObject tagObject;
        private SnapshotChart chart;
        private EnergyViewer.Window1 mainwindow;
        /// <summary>
        /// Stays null until the calendar selection first changes; View treats null as a request for
        /// today's chart.
        /// </summary>
        private System.Collections.IList DateList = null;

        public Tag(EnergyViewer.Window1 mainWindow, string deviceName, int applianceID)
        {
            InitializeComponent();


            appliance = applianceID;
            mainwindow = mainWindow;
            // tagObject must exist before DrawBlackOutDates runs, because that method queries it
            // for available dates.
            tagObject = new TagDataObject(appliance);

            DrawBlackOutDates();
        }

        /// <summary>
        /// Offsets by half the control's size so that (x, y) becomes its centre. For example, a
        /// Width of 200 and x of 500 give trans.X = 400.
        /// </summary>
        public void MoveTo(float x, float y)
        {
            this.trans.X = x - this.Width / 2.0;
            this.trans.Y = y - this.Height / 2.0;
        }

        private void showCalender_Click(object sender, RoutedEventArgs e)
        {
           
            calenderBorder.Visibility = Visibility.Visible;
            calenderBorder.BringIntoView();
        }

        private void Configurate_Device_Click(object sender, RoutedEventArgs e)
        {
            configurateBorder.Visibility = Visibility.Visible;
        }

        private void Configurate_Close_Click(object sender, RoutedEventArgs e)
        {
            configurateBorder.Visibility = Visibility.Hidden;
        }


        private void Calendar_Close_Click(object sender, RoutedEventArgs e)
        {
      
            calenderBorder.Visibility = Visibility.Hidden;
        }




        private void TagLoaded(object sender, RoutedEventArgs e)
        {
            InitializeConfigurationWindow();
        }

        /// <summary>
        /// Copies the stored appliance fields into the panel's text boxes. It runs from the Loaded
        /// handler, so the boxes show tagObject's values each time that event fires.
        /// </summary>
        private void InitializeConfigurationWindow()
        {
            this.nameTextBox.Text = tagObject.ApplianceName;
            this.averageWattageTextBox.Text = tagObject.AverageWattageWhenON.ToString();
            this.locationTextBox.Text = tagObject.Location;
            this.descriptionTextBox.Text = tagObject.Description;
            this.powerStateTextBox.Text = tagObject.PowerStates;
        }



/*
 * Csubmit the configuration to the database
 */
        private void Configurate_Submit_Click(object sender, RoutedEventArgs e)
        {
            // The -1 is only a placeholder. TryParse always overwrites it before the value is
            // used.
            float wattWhenOn = -1;

            if (this.nameTextBox.Text.Trim().Equals(""))
            {
                MessageBox.Show("Appliance Name cannot be empty", "ApplianceName Error", MessageBoxButton.OK, MessageBoxImage.Exclamation);
                return;
            }

            if (this.averageWattageTextBox.Text.Trim().Equals(""))
            {
                MessageBox.Show("AverageWattsWhenOn cannot be empty", "AverageWattsWhenOn Error", MessageBoxButton.OK, MessageBoxImage.Exclamation);
                return;
            }

            // TryParse uses the current culture. "abc" fails to parse, and "-5" parses but is
            // rejected by the sign check. Zero is accepted.
            if (!float.TryParse(this.averageWattageTextBox.Text, out wattWhenOn) || wattWhenOn < 0)
            {
                MessageBox.Show("AverageWattsWhenOn should be a positive digit", "AverageWattsWhenOn Error", MessageBoxButton.OK, MessageBoxImage.Exclamation);
                return;
            }



            // The name is passed untrimmed, even though only its trimmed form was checked for
            // emptiness. The panel hides only after ConfigureDevice returns.
            tagObject.ConfigureDevice(this.nameTextBox.Text, wattWhenOn, this.powerStateTextBox.Text, this.locationTextBox.Text, this.descriptionTextBox.Text);
            configurateBorder.Visibility = Visibility.Hidden;
        }

/*Handles snapshot chart construct to show usage info
 */
        private void View_Button_Click(object sender, RoutedEventArgs e)
        {
          
            // Outside wattage mode, a single chart receives the whole selection list, which may
            // still be null.
            if (Dial.JudgeDialMode(mainwindow.RotationSensorValue) != Dial.WATTAGE_MODE)
            {
                chart = new SnapshotChart(this.DateList, this.mainwindow.RotationSensorValue, this.tagObject);
                this.chart.Visibility = Visibility.Visible;
                return;
            }

            if (DateList == null)
            {
                chart = new SnapshotChart(DateTime.Today, this.mainwindow.RotationSensorValue, this.tagObject);
                this.chart.Visibility = Visibility.Visible;
                return;
            }

            // Wattage mode opens one chart per selected date. Each chart replaces the chart field,
            // so afterwards only the last one is referenced.
            foreach (DateTime viewDate in DateList)
            {
                chart = new SnapshotChart(viewDate, this.mainwindow.RotationSensorValue, this.tagObject);
                this.chart.Visibility = Visibility.Visible;
            }
        }


        private void calendar1_SelectedDatesChanged(object sender, SelectionChangedEventArgs e)
        {
            // Holds the whole selection. Once every date is unselected, the list is empty and View
            // then opens nothing in wattage mode.
            DateList = calendar1.SelectedDates;
        }

        /// <summary>
        /// Recomputes blackouts whenever the calendar moves to another month, because the data
        /// window follows DisplayDate.
        /// </summary>
        private void calendar1_DisplayDateChanged(object sender, CalendarDateChangedEventArgs e)
        {
            DrawBlackOutDates();
        }



/*
 * accousting for cumbersome datatime
 * */
        private DateTime GetFirstDayOfMonth(int Year, int Month)
        {
            // Builds a string like "Y-M-1" and parses it with Convert.ToDateTime, which uses the
            // current culture's date rules.
            return Convert.ToDateTime(Year.ToString() + "-" + Month.ToString() + "-1");
        }

        private DateTime GetLastDayOfMonth(int Year, int Month)
        {
            // DaysInMonth accounts for leap years, so February of a leap year gives 29.
            int LastDay = System.DateTime.DaysInMonth(Year, Month);
            return Convert.ToDateTime(Year.ToString() + "-" + Month.ToString() + "-" + LastDay.ToString());
        }

        private void DrawBlackOutDates()
        {
            // Clearing first stops the previous month's blackouts from lingering.
            this.calendar1.BlackoutDates.Clear();
            DateTime firstOfMonth = GetFirstDayOfMonth(this.calendar1.DisplayDate.Year, this.calendar1.DisplayDate.Month);
            DateTime lastOfMonth = GetLastDayOfMonth(this.calendar1.DisplayDate.Year, this.calendar1.DisplayDate.Month);

            // Widening by 15 days each way also covers neighbouring-month days the calendar grid
            // can show. A 30-day month yields a 60-day window.
            DateTime extendedFirstOfMonth = firstOfMonth - new TimeSpan(15, 0, 0, 0);
            DateTime extendedLastOfMonth = lastOfMonth + new TimeSpan(15, 0, 0, 0);


            List<DateTime> dates = tagObject.GetAvailableDatesWithinOneMonth(extendedFirstOfMonth, extendedLastOfMonth);

            // Copies only year, month and day, so the loop steps through midnights.
            DateTime date = new DateTime(extendedFirstOfMonth.Year, extendedFirstOfMonth.Month, extendedFirstOfMonth.Day);
            while (date <= extendedLastOfMonth)
            {
                bool find = false;
                foreach (DateTime dbCacheDate in dates)
                {
                    // Equals compares the full DateTime, so a stored date carrying a time of day
                    // never matches a midnight loop value.
                    if (dbCacheDate.Equals(date))
                        find = true;
                }

                // Each day without data is blacked out on its own as a one-day range.
                if(!find)
                    this.calendar1.BlackoutDates.Add(new CalendarDateRange(date));
                
                date = date + new TimeSpan(1, 0, 0, 0);
            }

           
        }

    }
}
