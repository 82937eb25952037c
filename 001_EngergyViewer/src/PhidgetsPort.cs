/*
 * Reads the slider, dial and button port numbers from application settings once, on first use of
 * the class.
 */
namespace EngergyViewer
{
    public class PhidgetsPort
    {
        public static readonly int SLIDER = Properties.Settings.Default.SliderPort;
        public static readonly int ROTATIONSENSOR = Properties.Settings.Default.DialPort;
        public static readonly int BUTTON = Properties.Settings.Default.ButtonPort;
    }
}
