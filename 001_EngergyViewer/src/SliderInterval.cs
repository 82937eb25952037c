/*
 * Defines the slider positions and what each one means. For wattage, each position has a distance
 * back from now and a caption. A second set of day-offset positions serves as keys elsewhere. The
 * wattage position constants run 0–6 and key both wattage dictionaries.
 */
using System;
using System.Collections.Generic;

namespace EngergyViewer
{
    public class SliderInterval
    {

        public static readonly int SCALE = 166;
        public static readonly int CURRENT = 0;
        public static readonly int LAST_30_MIN = 1;
        public static readonly int LAST_1_HR = 2;
        public static readonly int LAST_12_HR = 3;
        public static readonly int LAST_1_DAY = 4;
        public static readonly int LAST_1_WEEK = 5;
        /// <summary>
        /// LAST_1_MONTH maps to a fixed 30-day TimeSpan below, not a calendar month. The
        /// three-argument TimeSpan form is hours, minutes, seconds, and the four-argument form
        /// starts with days.
        /// </summary>
        public static readonly int LAST_1_MONTH = 6;

        //the TimeSpan per slider point (timespan between now and each point)
        public static Dictionary<int, TimeSpan> WattageSliderTimeSpan = new Dictionary<int, TimeSpan>(){
            { CURRENT, new TimeSpan(0) },
            { LAST_30_MIN, new TimeSpan(0,30,0) },
            { LAST_1_HR, new TimeSpan(1,0,0) },
            { LAST_12_HR, new TimeSpan(12,0,0)},
            { LAST_1_DAY, new TimeSpan(1,0,0,0) },
            { LAST_1_WEEK, new TimeSpan(7,0,0,0) },
            { LAST_1_MONTH, new TimeSpan(30,0,0,0) }
         };

        //the wattage label of each slider point
        public static Dictionary<int, String> WattageSliderLabel = new Dictionary<int, String>(){
            { CURRENT, "Now" },
            { LAST_30_MIN, "Last 30 minutes" },
            { LAST_1_HR, "Last 1 hour"},
            { LAST_12_HR, "Last 12 hours" },
            { LAST_1_DAY, "Last 1 day" },
            { LAST_1_WEEK, "Last 1 week" },
            { LAST_1_MONTH, "Last 1 month" }
         };

        /// <summary>
        /// The day offsets reuse the values 0–6 of the wattage positions, so an int from either set
        /// is a valid key in both sets' dictionaries.
        /// </summary>
        public static readonly int TODAY = 0;
        public static readonly int ONE_DAY_AGO = 1;
        public static readonly int TWO_DAYS_AGO = 2;
        public static readonly int THREE_DAYS_AGO = 3;
        public static readonly int FOUR_DAYS_AGO = 4;
        public static readonly int FIVE_DAYS_AGO = 5;
        public static readonly int SIX_DAYS_AGO = 6;
    }
}
