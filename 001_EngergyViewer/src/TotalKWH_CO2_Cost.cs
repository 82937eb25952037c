/*
 * Sorts a kWh figure into four bands and gives each band a translucent colour and a range label,
 * with the band constant keying both dictionaries.
 */
using System;
using System.Collections.Generic;
using System.Windows.Media;

namespace EngergyViewer
{
    public class TotalKWH_CO2_Cost
    {
        public static readonly int NO = 0;
        public static readonly int LOW = 1;
        public static readonly int AVERAGE = 2;
        public static readonly int HIGH = 3;

        /// <summary>
        /// Lower ends are inclusive, so 0.5 is AVERAGE. The float is widened to double for the
        /// comparisons, so 0.3f becomes slightly above 0.3 and counts as LOW. NaN ends up as NO.
        /// </summary>
        public static int JudgeKWH_CO2_KWH_Scale(float kwh)
        {
            if (kwh < 0.3) // no wattage
                return NO;
            else if (kwh >= 0.3 && kwh < 0.5) //low 
                return LOW;
            else if (kwh >= 0.5 && kwh < 0.8) //average 
                return AVERAGE;
            else if (kwh >= 0.8) //hihg 
                return HIGH;
            else
                return NO;
        }

        public static Dictionary<int, Color> KWH_CO2_COST_Color = new Dictionary<int, Color>()          
        {
            //green
            { NO,  Color.FromArgb(150,173,220,47)}, 
            //yellow
            { LOW, Color.FromArgb(150,255,240,0)}, 
            //orange
            { AVERAGE, Color.FromArgb(150,255,155,0)}, 
            //red
            { HIGH, Color.FromArgb(150,224,71,0)}
            
        };

        public static Dictionary<int, String> RatioLabel = new Dictionary<int, String>(){
            { NO, "0-0.3" },  
            { LOW, "0.3-0.5" },
            { AVERAGE, "0.5-0.8" },
            { HIGH, "0.8-1.0" }
         };
    }
}
