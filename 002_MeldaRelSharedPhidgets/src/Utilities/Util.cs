using System;
using System.Collections;
using System.Windows.Forms;

namespace MeldaRel.SharedPhidgets.Utilities
{
	public class Util
	{
		/// <summary>
		/// True only while the code runs inside a forms designer.
		/// </summary>
		public static bool InDevelopmentEnvironment
		{
			get
			{
				return System.ComponentModel.LicenseManager.UsageMode == System.ComponentModel.LicenseUsageMode.Designtime;
			}
		}

		/// <summary>
		/// The plain split of the path on "/": "/sharedphidgets/type/serial/key/index" gives
		/// ["", "sharedphidgets", "type", "serial", "key", "index"].
		/// </summary>
		public static Array GetPathElements(string absolutePathWithPrefix)
		{
			return absolutePathWithPrefix.Split(Constants.SHAREDDICTIONARY_PATH_SEPARATOR[0]);
		}

		/// <summary>
		/// The address of the shared dictionary server on this machine; the environment variable
		/// SHAREDDICTIONARY_URL points it elsewhere.
		/// </summary>
		public static string GetDefaultServer()
		{
			string url = Environment.GetEnvironmentVariable("SHAREDDICTIONARY_URL");
			return String.IsNullOrEmpty(url) ? "tcp://localhost:4050/" : url;
		}
		
		/// <summary>
		/// The text after the first c, or "" when s holds no c.
		/// </summary>
		public static string RightOf(string s, char c)
		{
			int index = s.IndexOf(c);
			return index < 0 ? "" : s.Substring(index + 1);
		}

		public static bool FileExists(string file)
		{
			return System.IO.File.Exists(file);
		}

		private static Random random = new Random();

		/// <summary>
		/// A random number from min up to, not including, max.
		/// </summary>
		public static int GetRandomInt(int min, int max)
		{
			lock (random)
				return random.Next(min, max);
		}

		public static Array GetPathElements(string absolutePathWithPrefix, string prefix)
		{
			ArrayList elements = new ArrayList();
			
			char delimiter = Constants.SHAREDDICTIONARY_PATH_SEPARATOR[0];
			string path = absolutePathWithPrefix.Substring(prefix.Length);
			if(path.StartsWith(Constants.SHAREDDICTIONARY_PATH_SEPARATOR))
				path = path.Substring(1);
			
			// Empty segments are kept: a trailing "/" adds an empty last element, and an empty
			// path gives one empty element.
			string[] pathElementsString = path.Split(delimiter);
			foreach(string p in pathElementsString)
				elements.Add(p);
			return elements.ToArray();
		}		

		/// <summary>
		/// The device type of a path, element 2: "/sharedphidgets/servo/12/attached" gives "servo";
		/// "" past the end.
		/// </summary>
		public static string GetTypeFromPath(string path)
		{
			return GetElementFromPath(path, 2);
		}

		/// <summary>
		/// The serial of a path, element 3: "/sharedphidgets/servo/12/attached" gives "12"; "" past
		/// the end.
		/// </summary>
		public static string GetSerialFromPath(string path)
		{
			return GetElementFromPath(path, 3);
		}

		/// <summary>
		/// The name a device type is shown under, such as "Phidget Servo" for "servo"; an unknown
		/// type is shown as it is.
		/// </summary>
		public static string GetComponentFullName(string type)
		{
			if (type == Constants.PHIDGET_IF) return "Phidget InterfaceKit";
			if (type == Constants.PHIDGET_CIRCULARTOUCH) return "Phidget CircularTouch";
			if (type == Constants.PHIDGET_RFID) return "Phidget RFID";
			if (type == Constants.PHIDGET_SERVO) return "Phidget Servo";
			if (type == Constants.PHIDGET_TEXTLCD) return "Phidget TextLCD";
			if (type == Constants.PHIDGET_ENCODER) return "Phidget Encoder";
			if (type == Constants.PHIDGET_WEIGHTSENSOR) return "Phidget WeightSensor";
			if (type == Constants.PHIDGET_ACCELEROMETER) return "Phidget Accelerometer";
			if (type == Constants.PHIDGET_LED) return "Phidget LED";
			if (type == Constants.PHIDGET_MOTORCONTROL) return "Phidget MotorControl";
			if (type == Constants.DEVICE_GRAPHICLCD) return "Color Display";
			if (type == Constants.DEVICE_GPS) return "GPS";
			if (type == Constants.DEVICE_GSM_GATEWAY) return "GSM Gateway";
			return type;
		}

		public static string GetComponentFullNameByPath(string path)
		{
			return GetComponentFullName(GetTypeFromPath(path));
		}

		/// <summary>
		/// The picture of a device type, the resource "image-type"; null for a type without one.
		/// </summary>
		public static System.Drawing.Image GetComponentImage(string type)
		{
			string name = type;
			if (type == Constants.PHIDGET_MOTORCONTROL) name = "motorcontroller";
			else if (type == Constants.DEVICE_GSM_GATEWAY) name = "gsm";
			else if (type == Constants.DEVICE_GRAPHICLCD) name = "colordisplay";
			else if (type == Constants.PHIDGET_CIRCULARTOUCH) name = "circ-touch";
			return MeldaRel.SharedPhidgets.Properties.Resources.ResourceManager.GetObject("image-" + name) as System.Drawing.Image;
		}

		/// <summary>
		/// The component class of a device type, whose lower-cased name is the type; a circular
		/// touch is an InterfaceKit board. Null for a type without a component.
		/// </summary>
		public static System.Type GetClassTypeOf(string type)
		{
			if (type == Constants.PHIDGET_CIRCULARTOUCH)
				return typeof(InterfaceKit);
			foreach (System.Type classType in typeof(BaseComponent).Assembly.GetTypes())
			{
				if (classType.IsSubclassOf(typeof(BaseComponent)) && classType.Name.ToLower() == type)
					return classType;
			}
			return null;
		}

		/// <summary>
		/// Element index of the plain split of the path (GetPathElements), "" past the end:
		/// "/sharedphidgets/type/serial/key" gives "type" for 2 and "" for 5.
		/// </summary>
		public static string GetElementFromPath(string path, int index)
		{
			string[] elements = path.Split(Constants.SHAREDDICTIONARY_PATH_SEPARATOR[0]);
			return index < elements.Length ? elements[index] : "";
		}

		/// <summary>
		/// The device part of a device entry's path: "/sharedphidgets/type/serial".
		/// </summary>
		public static string GetDevicePathFromPath(string path)
		{
			return Constants.SHAREDDICTIONARY_ROOT + GetElementFromPath(path, 2) + Constants.PATH_SEPARATOR + GetElementFromPath(path, 3);
		}

		public static bool IsDevicePath(string path)
		{
			return path.StartsWith(Constants.SHAREDDICTIONARY_ROOT);
		}

		public static bool IsAppliancePath(string path)
		{
			return path.StartsWith(Constants.SHAREDDICTIONARY_ROOT_APPLIANCES);
		}

		public static bool IsRegionPath(string path)
		{
			return path.StartsWith(Constants.SHAREDDICTIONARY_ROOT_REGIONS);
		}

		/// <summary>
		/// A short label of the device's type, for the small badges on the map.
		/// </summary>
		public static string GetComponentShortName(string path)
		{
			string type = GetElementFromPath(path, 2);
			switch (type)
			{
				case "interfacekit": return "IF Kit";
				case "rfid": return "RFID";
				case "servo": return "Servo";
				case "textlcd": return "Text LCD";
				case "accelerometer": return "Accel.";
				case "encoder": return "Encoder";
				case "led": return "LED";
				case "weightsensor": return "Weight";
				case "motorcontrol": return "Motor";
				case "circulartouch": return "Touch";
				case "graphiclcd": return "Display";
				case "gps": return "GPS";
				case "gsmgateway": return "GSM";
			}
			return type;
		}

		/// <summary>
		/// Whether the device senses (MapControl.TYPE_SENSOR) or acts (MapControl.TYPE_ACTUATOR):
		/// servos, motors, LEDs and displays act, every other device senses.
		/// </summary>
		public static string GetComponentVisType(string path)
		{
			switch (GetElementFromPath(path, 2))
			{
				case "servo":
				case "motorcontrol":
				case "led":
				case "textlcd":
				case "textled":
				case "graphiclcd":
					return MapComponent.MapControl.TYPE_ACTUATOR;
			}
			return MapComponent.MapControl.TYPE_SENSOR;
		}

		private static Hashtable identifiers = new Hashtable();

		/// <summary>
		/// A letter that tells the path apart from the others on the map: "A" for the first path
		/// asked for, "B" for the second, ..., then "A2", "B2"; the same path keeps its letter.
		/// </summary>
		public static string GetUniqueIdentifier(string path)
		{
			lock (identifiers)
			{
				if (!identifiers.Contains(path))
				{
					int n = identifiers.Count;
					identifiers[path] = ((char)('A' + n % 26)).ToString() + (n >= 26 ? (n / 26 + 1).ToString() : "");
				}
				return (string)identifiers[path];
			}
		}
	}
}
