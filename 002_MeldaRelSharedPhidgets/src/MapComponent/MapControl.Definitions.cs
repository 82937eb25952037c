/*
 * Holds MapControl's shared definitions: public static colors, the lower-case type names for
 * sensors, actuators and appliances, and named location presets. It also declares two private
 * delegate signatures and two event-argument classes that carry a map position or a path.
 */
#region

using System;
using System.Drawing;
using System.Windows.Forms;
using MeldaRel.SharedPhidgets.Utilities;

#endregion

namespace MeldaRel.SharedPhidgets.MapComponent
{
    public partial class MapControl : UserControl
    {
        /// <summary>
        /// A public static field rather than a constant, so any caller can switch it at run time.
        /// </summary>
        public static bool DEBUG = true;

        public static Color COLOR_YELLOW = Color.FromArgb(250, 180, 48);
        public static Color COLOR_RED = Color.FromArgb(187, 38,38);
        public static Color COLOR_BLUE = Color.FromArgb(62, 102, 147);
        public static Color COLOR_ACTUATOR_LIGHT = Color.FromArgb(139,191,96);
        public static Color COLOR_SENSOR_LIGHT = Color.FromArgb(236,182,81);
        public static Color COLOR_APPLIANCE_LIGHT = Color.FromArgb(197, 95, 73);

        /// <summary>
        /// These are plain strings, so any comparison against them depends on these exact
        /// lower-case spellings.
        /// </summary>
        public static string TYPE_SENSOR = "sensor";
        public static string TYPE_ACTUATOR = "actuator";
        public static string TYPE_APPLIANCE = "appliance";
        
        public static Color COLOR_GREEN = Color.FromArgb(137, 199, 61);
        /// <summary>
        /// Preset names are readable labels; as static fields without readonly, they can be
        /// reassigned.
        /// </summary>
        public static string PRESET_WEIMAR_BUW = "Weimar (Germany) BUW";
        public static string PRESET_WEIMAR_HOME = "Weimar (Germany) Home";
        public static string PRESET_ILAB = "Calgary (Canada) iLab";
        public static string PRESET_UOFC = "Calgary (Canada) UofC";
        public static string PRESET_CAMBRIDGE = "Cambridge (UK) Microsoft";
        public static string PRESET_WORLD = "World";

        #region Components Pushpins
        /// <summary>
        /// Delegate form of a call that takes a component path, its type, and a latitude/longitude
        /// pair, so that call can be passed as an object, for example to Control.Invoke.
        /// </summary>
        private delegate void AddComponentPushpinUnsafeDelegate(string path,
               string type,
               double lat,
               double lon);

        #endregion

        #region Mapping
        /// <summary>
        /// The params keyword lets a script name be followed by any number of arguments, packed
        /// into one object array.
        /// </summary>
        private delegate void ExecuteScriptDelegate(string scriptName, params object[] parameters);
        #endregion
    }

    /// <summary>
    /// The internal constructor means only this assembly can create one; subscribers read the
    /// public Position field.
    /// </summary>
    public class ViewChangeEventArgs : EventArgs
    {
        public MapPosition Position;

        internal ViewChangeEventArgs(MapPosition position)
        {
            this.Position = position;
        }
    }

    /// <summary>
    /// Carries a single path string; like ViewChangeEventArgs, it can only be created inside this
    /// assembly.
    /// </summary>
    public class ObserveEventArgs : EventArgs
    {
        public string path;

        internal ObserveEventArgs(string path)
        {
            this.path = path;
        }
    }

}
