/*
 * Loads one appliance's row from applianceartable by ID, then runs per-appliance queries against
 * summary and sig-point views through MySqlDBUtil.ExecuteQuery. The constructor must run first. It
 * stores applianceID, which every later query and the update put into their WHERE clauses, and it
 * fills the descriptive fields. ConfigureDevice writes edited values back to that row. The query
 * methods return raw DataSets, one wattage, an average wattage or a list of dates. Dates and
 * numbers in the SQL text use the invariant culture, so the text does not depend on the machine's
 * regional settings.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data;

namespace EngergyViewer.DataObject
{
    public class TagDataObject
    {
        /// <summary>
        /// Key of the appliance row, set only by the constructor and exposed by no property; every
        /// query and the update filter on it.
        /// </summary>
        private int applianceID;
        private string applianceName;
        private string description;
        private string powerStates;
        private float averageWattageWhenON;
        private string location;
        //Properties
        public string ApplianceName
        {
            get { return applianceName; }
            set { applianceName = value; }
        }
        public string Description
        {
            get { return description; }
            set { description = value; }
        }
        public string PowerStates
        {
            get { return powerStates; }
            set { powerStates = value; }
        }
        public float AverageWattageWhenON
        {
            get { return averageWattageWhenON; }
            set { averageWattageWhenON = value; }
        }
        public string Location
        {
            get { return location; }
            set { location = value; }
        }
        public TagDataObject(int applianceID)
        {
            // The column order in this SELECT fixes the indexes read below: 0 name, 1 wattage, 2
            // location, 3 power states, 4 description. An ID with no row leaves Tables[0] empty,
            // so Rows[0] throws and no object is built.
            DataSet ds = MySqlDBUtil.ExecuteQuery("select  applianceName, averageWattageWhenOn, location, powerstates, description from applianceartable  where ApplianceID = " + applianceID);
            DataRow dr = ds.Tables[0].Rows[0];
            this.applianceName = dr[0].ToString();
            this.averageWattageWhenON = float.Parse(dr[1].ToString());
            this.location = dr[2].ToString();
            this.powerStates = dr[3].ToString();
            this.description = dr[4].ToString();
            this.applianceID = applianceID;
        }

        internal void ConfigureDevice(string name, float averageWattage, string powerstate, string location, string description)
        {
            // Backslashes and single quotes are doubled so each value fits inside the quoted
            // literals of the UPDATE, e.g. kid's room becomes kid''s room.
            name = name.Replace("\\", "\\\\").Replace("'", "''");
            powerstate = powerstate.Replace("\\", "\\\\").Replace("'", "''");
            location = location.Replace("\\", "\\\\").Replace("'", "''");
            description = description.Replace("\\", "\\\\").Replace("'", "''");
            // The wattage is written with the invariant culture, so its decimal separator is a dot
            // (12.5, never 12,5).
            MySqlDBUtil.ExecuteQuery("update applianceartable set appliancename = '" + name + "', averagewattagewhenon="
                    + averageWattage.ToString(System.Globalization.CultureInfo.InvariantCulture) + ", powerstates='" + powerstate +
                    "', location='" + location + "', description='" + description +
                    "' where applianceid=" + applianceID);
        }
        #region Data query for dial and slider
        /// <summary>
        /// Query the Appliances KWH, co2, cost and efficeincy value with in the tiemframe
        /// </summary>
        /// <param name="DateList">the list of date: if null then today</param>
        /// <param name="mode">the switch statement for selecting...</param>
        /// <returns>Return the Day_KWH,CO2, Cost, Efficiency</returns>
        public DataSet QueryKWH_CO2_COST_EfficiencyByTimeFrame(System.Collections.IList DateList, int mode)
        {
            DateTime startDate, endDate;
            string dialOption = "";
            DataSet ds;

            // The mode only picks the third column: CO2 adds totalco2, COST adds totalcost, and
            // any other mode, KWH included, adds totalkwh_not_eff.
            if (mode == Dial.CO2_MODE)
                dialOption = ", totalco2";
            else if (mode == Dial.COST_MODE)
                dialOption = ", totalcost";
            else
                dialOption = ", totalkwh_not_eff";

            // With no list, the range is today only. Otherwise only the first and last entries
            // bound it, so the list must be in ascending order, and entries between them are
            // ignored.
            if (DateList == null)
            {
                startDate = DateTime.Today;
                endDate = DateTime.Today;
            }
            else
            {
                startDate = (DateTime)DateList[0];
                endDate = (DateTime)DateList[DateList.Count - 1];
            }

            // Both bounds are inclusive yyyy-MM-dd dates, so a one-element list queries a single
            // day.
            ds = MySqlDBUtil.ExecuteQuery("select totalkwh, date " + dialOption + " from dailysummaryview where applianceid =" + applianceID + " and date >='" + startDate.ToString("yyyy-MM-dd", System.Globalization.DateTimeFormatInfo.InvariantInfo) + "' and date <='" + endDate.ToString("yyyy-MM-dd", System.Globalization.DateTimeFormatInfo.InvariantInfo) + "'");
            // An empty result throws instead of returning, so callers must catch it to handle days
            // with no summary.
            if (ds.Tables[0].Rows.Count == 0)
            {
                throw new Exception("Empty DataSet");
            }
            return ds;

        }

        #endregion

        /// <summary>
        /// Query the Wattage Change Point & TimeStamp of the appliance in the given date
        /// </summary>
        /// <param name="date"></param>
        /// <returns></returns>
        internal DataSet QuerySigPointForWattageByTimeFrame(DateTime dateTime)
        {
            DateTime startTime = dateTime;
            // The window runs from the given moment to exactly 24 hours later, with both ends
            // included. Unlike the dial query, an empty result is returned as is.
            DateTime endTime = dateTime + new TimeSpan(24, 0, 0);
            DataSet ds;
            ds = MySqlDBUtil.ExecuteQuery("SELECT wattage, timestamp FROM sigpointdatetimeview where applianceid = " + applianceID + " and timestamp >='" + startTime.ToString("yyyy-MM-dd HH:mm:ss", System.Globalization.DateTimeFormatInfo.InvariantInfo) + "' and timestamp <='" + endTime.ToString("yyyy-MM-dd HH:mm:ss", System.Globalization.DateTimeFormatInfo.InvariantInfo) + "'");
            return ds;
        }

        internal float GetLastSigPointEarlierThanATimeStamp(DateTime endDate)
        {
            DataSet ds;
            // The inner query keeps sig points strictly before endDate. Grouping by datetimeid in
            // descending order with limit 1 keeps the row with the largest datetimeid, and that
            // row's wattage is parsed. If there is no earlier point, Rows[0] throws.
            ds = MySqlDBUtil.ExecuteQuery("select wattage, max(a.datetimeid) from (SELECT * " +
        "FROM sigpointdatetimeview s where timestamp <'" + endDate.ToString("yyyy-MM-dd HH:mm:ss", System.Globalization.DateTimeFormatInfo.InvariantInfo) + "' and applianceid =" + applianceID +
                    " )as a group by a.datetimeid desc limit 1");
            return float.Parse(ds.Tables[0].Rows[0][0].ToString());
        }

        /// <summary>
        /// Returns the time-weighted mean wattage (sum of wattage times seconds, divided by total
        /// seconds) over the 24 hours starting at date, or -1 when that window has no rows.
        /// </summary>
        public float GetAverageWattageForOneDay(DateTime date)
        {
            DateTime _endDate, _startDate = date;
            DataSet ds;

            //Set end date to 24 hours after the start date.
            _endDate = _startDate + new TimeSpan(24, 0, 0);

            ds = MySqlDBUtil.ExecuteQuery("select wattage, wattagedurationinseconds, timestamp, datetimeid " +
                "from applianceview " +
                "where applianceid = " + applianceID + " " +
                "and timestamp >= '" + _startDate.ToString("yyyy-MM-dd HH:mm:ss", System.Globalization.DateTimeFormatInfo.InvariantInfo) +
                "' and timestamp <'" + _endDate.ToString("yyyy-MM-dd HH:mm:ss", System.Globalization.DateTimeFormatInfo.InvariantInfo) + "'");
            if (ds.Tables[0].Rows.Count == 0) return -1;
            float totalTime = 0;
            float totalWattageTime = 0;
            // If the first row starts after date, the gap before it is charged at the wattage of
            // the point whose datetimeid is one less. For example, with date at midnight, a first
            // row at 00:10 and a previous point of 50 W, this adds 600 s and 30000 watt-seconds.
            if(date < DateTime.Parse(ds.Tables[0].Rows[0][2].ToString()))
            {
                int datetimeIDofPreviousDataPoint = int.Parse(ds.Tables[0].Rows[0][3].ToString()) - 1;
                if(datetimeIDofPreviousDataPoint >0)
                {
                    DataSet dataSet = MySqlDBUtil.ExecuteQuery("select wattage " +
                        " from applianceview " +
                        "where applianceid = " + applianceID + "" +
                        " and  datetimeid = " + datetimeIDofPreviousDataPoint );
                    if(dataSet.Tables[0].Rows.Count != 0)
                    {
                        totalTime +=(float) (DateTime.Parse(ds.Tables[0].Rows[0][2].ToString()) - date).TotalSeconds;
                        totalWattageTime = totalTime * float.Parse(dataSet.Tables[0].Rows[0][0].ToString());       
                    }
                }
            }

            foreach (DataRow dr in ds.Tables[0].Rows)
            {
                // A duration of -1 marks a point still in effect, so its span is measured up to
                // DateTime.Now.
                if (int.Parse(dr[1].ToString()) == -1)
                {
                    float timeSpan =(float)(DateTime.Now - DateTime.Parse(dr[2].ToString())).TotalSeconds;
                    totalTime += timeSpan;
                    totalWattageTime += timeSpan * float.Parse(dr[0].ToString());
                }
                else
                {
                    totalWattageTime += float.Parse(dr[0].ToString()) * float.Parse(dr[1].ToString());
                    totalTime += float.Parse(dr[1].ToString());
                }
            }
            // Continuing the example, one 100 W row lasting 3600 s adds 360000, so the result is
            // 390000 / 4200 ≈ 92.9 W.
            return totalWattageTime / totalTime;

        }
        public List<DateTime> GetAvailableDatesWithinOneMonth(DateTime startingTime, DateTime endingTime)
        {
            // Both ends are inclusive and come from the caller; nothing limits the span to a
            // month. Each row becomes one DateTime in query order, and no rows give an empty list.
            DataSet ds = MySqlDBUtil.ExecuteQuery("select date from kwhdaysummaryview where applianceid = " + applianceID +
                           " and date >= '" + startingTime.ToString("yyyy-MM-dd", System.Globalization.DateTimeFormatInfo.InvariantInfo) +
                        "' and date <='" + endingTime.ToString("yyyy-MM-dd", System.Globalization.DateTimeFormatInfo.InvariantInfo) + "'");
            List<DateTime> dateList = new List<DateTime>();
            foreach (DataRow dr in ds.Tables[0].Rows)
            {
                dateList.Add(DateTime.Parse(dr[0].ToString()));
                
            }
            return dateList;
        }
    }
}
