/*
 * Sorts an efficiency percentage into four bands and gives each band a translucent WPF colour and
 * a range label, with the band constant from JudgeEfficiencyMode keying both dictionaries.
 */
using System;
using System.Collections.Generic;
using System.Windows.Media; 

namespace EngergyViewer
{
    public class Efficiency
    {
        public static readonly int NO = 0;
        public static readonly int LOW = 1;
        public static readonly int AVERAGE = 2;
        public static readonly int HIGH = 3;

        /// <summary>
        /// Upper ends are inclusive, so 25 is NO, 50.5 is AVERAGE and 80 is HIGH. NaN fails every
        /// comparison and drops to the last branch, giving NO.
        /// </summary>
        public static int JudgeEfficiencyMode(float efficiencyPercentage)
        {
            if (efficiencyPercentage <= 25)
                return NO;
            else if (efficiencyPercentage > 25 && efficiencyPercentage <= 50)
                return LOW;
            else if (efficiencyPercentage > 50 && efficiencyPercentage <= 75)
                return AVERAGE; 
            else if (efficiencyPercentage > 75)
                return HIGH; 
            else
                return NO;
        }

        /// <summary>
        /// Alpha is 150 of 255, so each band colour lets what lies beneath show through.
        /// </summary>
        public static Dictionary<int, Color> Efficiency_Color = new Dictionary<int, Color>()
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

        public static Dictionary<int, String> EfficiencyLabel = new Dictionary<int, String>(){
            { NO, "0-25%" },
            { LOW, "25%-50%" },                    
            { AVERAGE, "50%-75%" },
            { HIGH, "75%-100%" }
         };

      
    }
}
