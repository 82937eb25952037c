/*
 * Turns a raw dial reading into one of five display modes and supplies display text for each mode
 * and for each day offset. JudgeDialMode returns one of the mode constants, and those constants
 * are the keys into DialMode. DialLabel is keyed by the day constants 0–6 of SliderInterval, which
 * are read when this class's static fields are initialized.
 */
using System;
using System.Collections.Generic;

namespace EngergyViewer
{
    public class Dial
    {
        public static readonly int WATTAGE_MODE = 0;
        public static readonly int KWH_MODE = 1;
        public static readonly int CO2_MODE = 2;
        public static readonly int COST_MODE = 3;
        public static readonly int EFFICIENCY_MODE = 4;

        public static Dictionary<int, String> DialMode = new Dictionary<int, String>(){
            { WATTAGE_MODE, "Wattage Mode" },
            { KWH_MODE, "KWh Mode" }, 
            { CO2_MODE, "CO2 Mode"},
            { COST_MODE, "Cost Mode" },
            { EFFICIENCY_MODE, "Efficiency Mode" }
         };
       
        /// <summary>
        /// Bands are 200 wide and include their upper end: 0–200 is wattage, 201–400 kWh, 401–600
        /// CO2, 601–800 cost and above 800 efficiency. For example, 450 gives CO2_MODE, and
        /// negative readings count as wattage.
        /// </summary>
        public static int JudgeDialMode(int dialValue)
        {
            if (dialValue <= 200)
                return WATTAGE_MODE;
            else if (dialValue > 200 && dialValue <= 400)
                return KWH_MODE;
            else if (dialValue > 400 && dialValue <= 600)
                return CO2_MODE;
            else if (dialValue > 600 && dialValue <= 800)
                return COST_MODE;
            else if (dialValue > 800)
                return EFFICIENCY_MODE;
            else
                return WATTAGE_MODE;
        }

        public static Dictionary<int, String> DialLabel = new Dictionary<int, String>(){
            { SliderInterval.TODAY, "Today" },
            { SliderInterval.ONE_DAY_AGO, "Last One Day" }, 
            { SliderInterval.TWO_DAYS_AGO, "Last Two Days" },
            { SliderInterval.THREE_DAYS_AGO, "Last Three Days" },
            { SliderInterval.FOUR_DAYS_AGO, "Last Four Days" },
            { SliderInterval.FIVE_DAYS_AGO, "Last Five Days" },
            { SliderInterval.SIX_DAYS_AGO, "Last Six Days" }
         };
    }
}
