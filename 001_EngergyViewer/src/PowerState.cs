namespace EngergyViewer
{
    /*
     * A generic class containing constants for the various device power states.
     */
    static class POWER_STATE
    {
        /// <summary>
        /// Power states are numbered 0 to 3, from off to on.
        /// </summary>
        public static readonly int POWER_OFF = 0;
        public static readonly int STAND_BY = 1;
        public static readonly int IN_TRANSIT = 2;
        public static readonly int POWER_ON = 3;
    }

    /*
     * Constants for the lens distance thresholds and distance states.
     */
    public class Distance
    {
        /// <summary>
        /// Below 950 is NEAR, 950 up to but not including 1500 is MIDDLE, and 1500 or more is FAR.
        /// </summary>
        public static readonly float FAR_MIDDLE_THRESHOLD = 1500.0f;
        public static readonly float MIDDLE_NEAR_THRESHOLD = 950f;
        /// <summary>
        /// EMPTY_STATUS (0) means no distance look has been applied yet.
        /// </summary>
        public static readonly int EMPTY_STATUS = 0;
        public static readonly int NEAR = 1;
        public static readonly int MIDDLE = 2;
        public static readonly int FAR = 3;
    }
}
