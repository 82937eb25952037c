/*
 * Loads one appliance's settings from a MySQL database by its AR tag ID and works out the figures
 * its energy display reads: the wattage, either live or averaged over a recent span, and totals of
 * kWh, CO2, cost or inefficiency over the last N days. The constructor's lookup must succeed
 * first, since most later queries filter by the appliance ID it stores. The update methods write
 * the private fields and the rounded properties only read them. Each property therefore shows the
 * result of the last update call, or the field's default before any call.
 */
using System;

using System.Windows;
using System.Windows.Threading;
using System.IO.Ports;
using System.Data;

using MySql.Data.MySqlClient;
using System.Globalization;
using System.Data.SqlClient;
using ARDictionaryNameSpace;
using TagObject.DataAccess;

using System.Linq;

using EngergyViewer.DataObject;


namespace EngergyViewer.DataObject
{
     public class EnergyLenseDataObject
     {
    
         /// <summary>
         /// Last result of UpdateWattageByTimeStamp: the live reading for a zero span, otherwise
         /// the time-weighted average in watts.
         /// </summary>
         private float wattage;
         /// <summary>
         /// Set only by the zero-span path of UpdateWattageByTimeStamp, so it stays null until that
         /// path runs.
         /// </summary>
         private string powerState;

         private int ARToolKitID;
         /// <summary>
         /// Holds whichever total the last number-of-days call chose: kWh, CO2, cost or an
         /// inefficiency percentage.
         /// </summary>
         private double totalKWh_CO2_Cost_EfficencyValue;
         private int applianceid;
         private string applianceName;
         /// <summary>
         /// Actual kWh divided by the full-day baseline kWh; both number-of-days methods write it.
         /// </summary>
         private float ratioForKWH;
         /// <summary>
         /// Wattage of the appliance when on, read once in the constructor and used as the baseline
         /// in watts.
         /// </summary>
         private float averageWattageWhenON;
         
         public EnergyLenseDataObject(int ARToolKitID)
         {
             this.ARToolKitID = ARToolKitID;
             // This lookup has to come first, because the span and day queries filter by the
             // appliance ID it loads.
             InitializeDevicePara();            
         }

         private void InitializeDevicePara(){
             // Only the first row is read; if the tag has no row, Rows[0] throws and the object is
             // never built.
             DataSet query = MySqlDBUtil.ExecuteQuery("select applianceid, applianceName, averageWattageWhenOn from applianceartable  where ARTagID = " + ARToolKitID.ToString());
             DataRow tmp =query.Tables[0].Rows[0];
             applianceid = int.Parse(tmp[0].ToString());
             applianceName = tmp[1].ToString();
             averageWattageWhenON = float.Parse(tmp[2].ToString());
         }

         /// <summary>
         /// A zero span reads the live wattage and power state. Any other span computes a
         /// time-weighted average over that span; when no reading starts in it, the reading before
         /// it runs through the whole span and gives the wattage. The averaging path never updates
         /// powerState.
         /// </summary>
         public bool UpdateWattageByTimeStamp(TimeSpan toCurrentTime)
         {
             //everytime, the program update the energylens watt power by ARToolKitID
             if (toCurrentTime.Equals(new TimeSpan(0)))
             {
                 // Reads the current row for this tag; the applianceid column comes back but is
                 // not used.
                 DataSet query = MySqlDBUtil.ExecuteQuery("select wattage, powerstate, applianceid from currentwattageview  where ARTagID = " + ARToolKitID.ToString());
                 DataRow tmp = query.Tables[0].Rows[0];

                 wattage = float.Parse(tmp[0].ToString());
                 powerState = tmp[1].ToString();
                 return true;
             }
             else
             {

                 // Start of the window; for a one-hour span at 14:30 it is 13:30.
                 DateTime toCurr = DateTime.Now - toCurrentTime;
                 Console.Out.WriteLine(toCurr.ToString("yyyy-MM-dd HH:mm:ss", DateTimeFormatInfo.InvariantInfo));

                 // Rows whose timestamp is at or after the window start; the code below treats row
                 // 0 as the earliest reading in the window.
                 DataSet query = MySqlDBUtil.ExecuteQuery("select wattage, wattagedurationinseconds, timestamp, datetimeid from applianceview where applianceid = " + applianceid.ToString() + " and timestamp >= '" + toCurr.ToString("yyyy-MM-dd HH:mm:ss", DateTimeFormatInfo.InvariantInfo) + "'");



                 // With no rows, the reading before the window runs through all of it.
                 if (query.Tables[0].Rows.Count == 0)
                 {
                     wattage = GetLastSigPointEarlierThanATimeStamp(toCurr);
                     return true;
                 }
                 float totalTime = 0;
                 float totalWattageTime = 0;
                 // When the first reading starts after the window opens, the gap before it is
                 // filled with the reading whose datetimeid is one lower, so the average covers
                 // the whole window.
                 if (toCurr < DateTime.Parse(query.Tables[0].Rows[0][2].ToString()))
                 {
                     //retrive the last pointer
                     int lastIndex = int.Parse(query.Tables[0].Rows[0][3].ToString())-1;
                     // A first datetimeid of 1 gives index 0, which is skipped, and the gap then
                     // stays out of the average.
                     if(lastIndex>0){
                     DataSet lastPointer = MySqlDBUtil.ExecuteQuery("select wattage  from applianceview where applianceid = " + applianceid.ToString() + " and  datetimeid = " + lastIndex.ToString());
                     if (lastPointer.Tables[0].Rows.Count != 0)
                     {
                         totalTime += (float)(DateTime.Parse(query.Tables[0].Rows[0][2].ToString()) - toCurr).TotalSeconds;
                         // totalTime is still zero here, so this assignment amounts to gap seconds
                         // times the earlier wattage; a 60 s gap at 100 W gives 6000.
                         totalWattageTime = totalTime * float.Parse(lastPointer.Tables[0].Rows[0][0].ToString());
                     }
                     }
                     //datetimeview, time difference, then multiple 
                     
                 }

                 foreach (DataRow record in query.Tables[0].Rows)
                 {
                     // A duration of -1 marks a reading that is still running, so it counts from
                     // its timestamp up to now.
                     if (int.Parse(record[1].ToString()) == -1)
                     {
                         float duration =(float)(DateTime.Now - DateTime.Parse(record[2].ToString())).TotalSeconds;
                         totalTime += duration;
                        
                         
                         totalWattageTime += duration * float.Parse(record[0].ToString());
                     }
                     else
                     {
                         // A closed reading adds its wattage times its stored seconds.
                         totalWattageTime += float.Parse(record[0].ToString()) * float.Parse(record[1].ToString());
                         totalTime += float.Parse(record[1].ToString());
                     }
                 }

                 // Example: a 60 s gap at 100 W, 120 s at 200 W and an open 50 W reading that
                 // started 60 s ago give 33000 / 240 = 137.5 W.
                 wattage = (totalWattageTime / totalTime);
                 return true;
             }
         }

         public void UpdateTotalKWHByMonth(int month)
         {
         }

         

         public float Wattage
         {
             get{

                 // Truncates toward zero to one decimal instead of rounding: 123.47 becomes 1234
                 // and then 123.4.
                 int wattageInt = (int)(wattage * 10);
                 return wattageInt / 10.0f;
             }
         }

         public String PowerState
         {
             get { return powerState; }
         }

         //return kwhvalue or CO2value or COSTValue or EfficChip Value
         public float TotalKWH_CO2_Cost_EfficiencyValue
         {
             get {
                 // Truncates to two decimals in the same way, so 12.349 gives 12.34.
                 int tmp = (int)(totalKWh_CO2_Cost_EfficencyValue*100);
                 return tmp / 100.0f;
             }
         }

    
         public float Ratio
         {
             get
             {
                 // Two-decimal truncation: a ratio of 0.5678 shows as 0.56.
                 int tmp = (int)(ratioForKWH * 100);
                 return tmp / 100.0f;
             }
         }
      

         public DataSet GetSignificantPointOfData(DateTime time){
             DataSet ds;
             // Rows of wattage and timestamp for significant points at or after the given time;
             // the invariant format keeps the SQL literal independent of the machine's culture.
             ds =MySqlDBUtil.ExecuteQuery("SELECT wattage, timestamp FROM sigpointdatetimeview where applianceid = " + applianceid.ToString() + " and timestamp >='" + time.ToString("yyyy-MM-dd HH:mm:ss", DateTimeFormatInfo.InvariantInfo) + "'");
             return ds;
         }

         public float GetCurrentWattage() {
             // Same query as the zero-span path of UpdateWattageByTimeStamp, but it returns the
             // value without changing the wattage or powerState fields.
             DataSet query = MySqlDBUtil.ExecuteQuery("select wattage, powerstate, applianceid from currentwattageview  where ARTagID = " + ARToolKitID.ToString());
             DataRow tmp = query.Tables[0].Rows[0];
             return float.Parse(tmp[0].ToString());
         }
         

         internal float GetLastSigPointEarlierThanATimeStamp(DateTime endDate)
         {
             // Takes significant points strictly before endDate and keeps the group with the
             // highest datetimeid, which is the latest point before that time.
             DataSet query = MySqlDBUtil.ExecuteQuery("select wattage, max(a.datetimeid) from (SELECT * FROM sigpointdatetimeview s where timestamp <'" + endDate.ToString("yyyy-MM-dd HH:mm:ss", DateTimeFormatInfo.InvariantInfo) + "' and applianceid =" + applianceid.ToString() + " )as a group by a.datetimeid desc limit 1");

             // With no earlier point, Rows[0] throws and the exception passes to the caller.
             return float.Parse(query.Tables[0].Rows[0][0].ToString());
         }

         

         public DataSet UpdateTotalKWHByNumberOfDate(int lastNDays)
         { 
             // we can use aveagre wattage value to calculate KWH value

             DateTime beginDate = DateTime.Today - new TimeSpan(lastNDays, 0,0,0);
             // Day rows from today minus lastNDays onward, so lastNDays = 7 can return up to eight
             // days, today included.
             DataSet query = MySqlDBUtil.ExecuteQuery("select totalkwh, date from dailysummaryview where applianceid =" + applianceid.ToString() + " and date >='" + beginDate.ToString("yyyy-MM-dd", DateTimeFormatInfo.InvariantInfo) + "'");

             if (query.Tables[0].Rows.Count == 0)
             {
                 // An empty range throws instead of leaving the fields unchanged, so callers must
                 // handle it.
                 throw (new Exception("Empty DataSet"));
             }

             double baselineKWH = 0;
             double totalKWHCal = 0;
             int totalDays=0;

             // Sums the daily kWh and counts the rows, so days missing from the view do not count
             // toward the baseline.
             foreach (DataRow record in query.Tables[0].Rows)
             {
                 totalKWHCal+=double.Parse(record[0].ToString());
                 totalDays++;

             }

              // The baseline counts the whole day at the on-state wattage, in kWh like the daily
              // totals: W * 24 h * days / 1000.
              baselineKWH = averageWattageWhenON * 24 * totalDays / 1000.0;
              
              // The ratio is zero when averageWattageWhenON is zero, since there is no baseline.
              ratioForKWH = baselineKWH == 0 ? 0 : (float)(totalKWHCal / baselineKWH);

              // Example: for 3 days at 100 W when on, the baseline is 7.2 kWh; a 3.6 kWh total
              // sets the ratio to 0.5 and this total to 3.6.
              totalKWh_CO2_Cost_EfficencyValue = totalKWHCal;
           
             return query;
         }
       
        


         internal DataSet UpdateTotalCO2_COST_Efficency_ByNumberOfDate(int mode, int lastNDays)
         {
             // we can use aveagre wattage value to calculate KWH value

             DateTime beginDate = DateTime.Today - new TimeSpan(lastNDays, 0, 0, 0);
             //query totalkwh is basic, totalco2, totalcost, 

             string queryString = ""; 
             // The third selected column depends on the mode; kWh, efficiency and any other mode
             // read totalkwh_not_eff, which kWh mode then ignores.
             if(mode == Dial.CO2_MODE)
                 queryString = ", totalco2";
             else
                 if(mode == Dial.COST_MODE)
                     queryString = ", totalcost";
                 else
                     queryString = ", totalkwh_not_eff";

             DataSet query = MySqlDBUtil.ExecuteQuery("select totalkwh, date " + queryString+ " from dailysummaryview where applianceid =" + applianceid.ToString() + " and date >='" + beginDate.ToString("yyyy-MM-dd", DateTimeFormatInfo.InvariantInfo) + "'");
             
             if (query.Tables[0].Rows.Count == 0)
             {
                 throw (new Exception("Empty DataSet"));
             }

             double baselineKWH = 0;
             double totalQuery = 0; 
             double totalKWH=0;
             int totalDays = 0;

             foreach (DataRow record in query.Tables[0].Rows)
             {
                 totalKWH += double.Parse(record[0].ToString());
                 // Column 2 is parsed in every mode, so it must hold a number even when kWh mode
                 // discards it.
                 totalQuery += double.Parse(record[2].ToString());
                 totalDays++;
             }

             // This has the same full-day baseline in kWh as UpdateTotalKWHByNumberOfDate.
             baselineKWH = averageWattageWhenON * 24 * totalDays / 1000.0;

             // Same ratio rule as the kWh method: the ratio is zero when there is no baseline.
             ratioForKWH = baselineKWH == 0 ? 0 : (float)(totalKWH / baselineKWH);

             // Any mode other than kWh, CO2 and cost is treated as efficiency: not-efficient kWh
             // as a percentage of total kWh, so 2 of 8 kWh gives 25.
             if (mode == Dial.KWH_MODE)
                 totalKWh_CO2_Cost_EfficencyValue = totalKWH;
             else
                 if (mode == Dial.CO2_MODE || mode == Dial.COST_MODE)
                     totalKWh_CO2_Cost_EfficencyValue = totalQuery;
                 else
                     totalKWh_CO2_Cost_EfficencyValue = totalKWH == 0 ? 0 : totalQuery * 100.0 / totalKWH;
           

             return query;
         }
       

         public String ApplianceName
         {
             get { return applianceName; }
             
         }

         public int ApplianceID
         {
             get { return applianceid; }

         }


         
     }
     
}
