/*
 * Classifies an instantaneous wattage and a total kWh figure into four-step scales, and provides a
 * range label and a translucent colour for each wattage step. Both judges return constants 0–3, so
 * either result indexes WattageScope and WattageColor.
 */
using System;
using System.Collections.Generic;
using System.Windows.Media;

namespace EngergyViewer
{
    public class WATTAGE
    {
        public static readonly int NO = 0;
        public static readonly int LOW = 1;
        public static readonly int AVERAGE = 2;
        public static readonly int HIGH = 3;

        //classification of wattage  
        public static int JudgewattageScale(float wattage)
        {
            // 0.1 up to 10 inclusive is LOW, and above 10 up to 50 is AVERAGE, so 10 is LOW and
            // 10.05 is AVERAGE. 0.1f widens to a double just above 0.1 and counts as LOW.
            if (wattage < 0.1) // no wattage
                return NO;
            else if (wattage >= 0.1 && wattage <= 10) //low wattage < 10
                return LOW;
            else if (wattage > 10 && wattage <= 50) //average wattage < 50
                return AVERAGE;
            else if (wattage > 50) //hihg wttage > 50
                return HIGH;
            else
                return NO;
        }

        //classification of total KWH
        public static readonly int KWH_LOW = 0;
        public static readonly int KWH_MEDIUM = 1;
        public static readonly int KWH_HIGH = 2;
        public static readonly int KWH_VERY_HIGH = 3;
        /// <summary>
        /// The bands are below 2, between 2 and 5 exclusive, 5 up to 8, and 8 or more. For example,
        /// 6.2 gives KWH_HIGH.
        /// </summary>
        public static int JudgeTotalKWHScale(double kwh)
        {

            if (kwh < 2)
                return KWH_LOW;
            else if (kwh > 2 && kwh < 5)
                return KWH_MEDIUM;
            else if (kwh >= 5 && kwh < 8)
                return KWH_HIGH;
            else if (kwh >= 8)
                return KWH_VERY_HIGH;
            else
                return LOW;
        }

        
        //the label of wattage scale
        public static Dictionary<int, String> WattageScope = new Dictionary<int, String>(){
            { WATTAGE.NO, "0" },  
            { WATTAGE.LOW, "0.1-10" },
            { WATTAGE.AVERAGE, "10.1-50" },
            { WATTAGE.HIGH, "50.1-100" }
         };

        //the color of each scale
        public static Dictionary<int, Color> WattageColor = new Dictionary<int, Color>()          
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
    }
}
