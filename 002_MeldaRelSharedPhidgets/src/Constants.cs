/*
 * Shared string keys, path roots, display colors and flags for the library. Util builds and splits
 * shared dictionary paths with the roots and separator here, and compares the device-type strings
 * against the type element of such paths.
 */
using System;

namespace MeldaRel.SharedPhidgets
{
	public class Constants
	{
		/// <summary>
		/// Being const, these version strings are copied into each assembly that reads them when
		/// that assembly is compiled.
		/// </summary>
		public const string MAJOR_VERSION_NUMBER = "3.0";
		public const string RELEASE_INFO = "BETA2";

		/// <summary>
		/// Each type name is the element after the root in a device path, e.g. "servo" in
		/// "/sharedphidgets/servo/12/attached"; Util.GetClassTypeOf also looks a type up as the
		/// lower-cased name of a BaseComponent subclass.
		/// </summary>
		public static readonly string PHIDGET_ACCELEROMETER = "accelerometer";
		public static readonly string PHIDGET_RFID = "rfid";
		public static readonly string PHIDGET_IF = "interfacekit";
		public static readonly string PHIDGET_SERVO = "servo";
		public static readonly string PHIDGET_MANAGER = "phidgetmanager";
		public static readonly string PHIDGET_TEXTLCD = "textlcd";
		public static readonly string PHIDGET_ENCODER = "encoder";
		public static readonly string PHIDGET_LED = "led";
		public static readonly string PHIDGET_WEIGHTSENSOR = "weightsensor";
		public static readonly string PHIDGET_MOTORCONTROL = "motorcontrol";
		public static readonly string PHIDGET_CIRCULARTOUCH = "circulartouch";
		public static readonly string PHIDGET_TEMPERATURE = "temperature";
		public static readonly string PHIDGET_TEXTLED = "textled";
		public static readonly string PHIDGET_PH_SENSOR = "phsensor";

		public static readonly string DEVICE_GRAPHICLCD = "graphiclcd";
		public static readonly string DEVICE_GPS = "gps";
		public static readonly string DEVICE_GSM_GATEWAY = "gsmgateway";

		/// <summary>
		/// The root of every device path: /sharedphidgets/type/serial/attribute.
		/// </summary>
		public const string SHAREDDICTIONARY_ROOT = "/sharedphidgets/";
		public const string SHAREDDICTIONARY_ROOT_APPLIANCES = "/appliances/";
		public const string SHAREDDICTIONARY_ROOT_REGIONS = "/regions/";
		public const string SHAREDDICTIONARY_ROOT_TAGGING = "/tagging/";
		public const string SHAREDDICTIONARY_TAGGING = "tagging";
		/// <summary>
		/// Util splits paths on the first character of this string only.
		/// </summary>
		public const string SHAREDDICTIONARY_PATH_SEPARATOR = "/";
		public const string PATH_SEPARATOR = "/";
		public const string SHAREDDICTIONARY_APP_IDS = "runtime";

		public static System.Drawing.Color COLOR_RED	= System.Drawing.Color.FromArgb(230,149,111);
		public static System.Drawing.Color COLOR_GREEN	= System.Drawing.Color.FromArgb(153,211,105);
		public static System.Drawing.Color COLOR_GREY	= System.Drawing.Color.FromArgb(150,150,150);

		public const string DEFAULT_APPLICATION_ID = "appliance";
		
		public const bool ECHO_MESSAGES = false;
		public const bool ENABLE_DESIGN_RUNTIME = false;

		public static readonly DateTime START_OF_EPOCH = new DateTime(1970, 1, 1);

		/// <summary>
		/// Every member is const or static, so the private constructor only keeps the class from
		/// being instantiated.
		/// </summary>
		private Constants()
		{
		}

	}
}
