/*
 * Gives a live view of one shared Phidget device, stored in a shared dictionary under
 * "/sharedphidgets/<type>/<serial>/". It also provides a collection that holds at most one
 * description per type and serial pair. DeviceDescription takes its dictionary from the connection
 * singleton when it is constructed. Every property except Type, SerialNumber, Path and
 * AttachedToComponent is read from that dictionary at call time, so its value follows the
 * dictionary. Missing string entries come back as "" and a missing "attached" entry as false.
 */
namespace MeldaRel.SharedPhidgets
{
	using System;
	using System.Windows.Forms;
	using System.Collections;


	using MeldaRel.Networking;
	using MeldaRel.SharedPhidgets.Utilities;

	public class DeviceDescription
	{
		private SharedDictionary sd;
		private string type;
		private string serial;
		/// <summary>
		/// Key prefix with a trailing slash, and every lookup appends a relative key to it; for
		/// example, type "ifkit" and serial "123" give "/sharedphidgets/ifkit/123/version".
		/// </summary>
		private string sharedDictionaryPath = "";
		/// <summary>
		/// This flag is local only and is not stored in the dictionary; it starts false and changes
		/// only through SetAttachedToComponent.
		/// </summary>
		private bool attachedToComponent;

		public DeviceDescription( string type, string serial )
		{
			this.type = type;
            this.serial = serial;
			ConnectionSingleton connection = ConnectionSingleton.GetInstance();
			sd = connection.GetSharedDictionary();
			sharedDictionaryPath = "/sharedphidgets/" + type + "/" + serial + "/";
			attachedToComponent = false;
		}

		public bool AttachedToComponent
		{
			get { return attachedToComponent; }
		}

		public void SetAttachedToComponent(bool value)
		{
			attachedToComponent = value;
		}

		public string Type
		{
			get { return type; }
		}

		public string Path
		{
			get { return "/sharedphidgets/" + type + "/" + serial; }
		}

		public string Version
		{
			get
			{
				if(sd.Contains( sharedDictionaryPath + "version" ) )
				{
					return (string)sd[sharedDictionaryPath + "version"];
				}
				else
					return "";
			}
		}

		public string SerialNumber
		{
			get { return serial; }
		}

		public string Location
		{
			get 
			{
				// The key under "metadata/" wins, the bare key is the fallback, and "" is returned
				// if neither exists; Owner and Keywords follow the same order.
				if(sd.Contains( sharedDictionaryPath + "metadata/location" ) )
					return (string)sd[sharedDictionaryPath + "metadata/location"];
				else if(sd.Contains( sharedDictionaryPath + "location" ) )
					return (string)sd[sharedDictionaryPath +"location"];
				else
					return "";
			}
		}

		public string Owner
		{
			get 
			{
				if(sd.Contains(sharedDictionaryPath + "metadata/owner") )
					return (string)sd[sharedDictionaryPath + "metadata/owner"];
				else if(sd.Contains(sharedDictionaryPath + "owner") )
					return (string)sd[sharedDictionaryPath + "owner"];
				else
					return "";
			}
		}

		public string Keywords
		{
			get 
			{
				if (sd.Contains(sharedDictionaryPath + "metadata/keywords"))
					return (string)sd[sharedDictionaryPath + "metadata/keywords"];
				else if (sd.Contains(sharedDictionaryPath + "keywords"))
					return (string)sd[sharedDictionaryPath + "keywords"];
				else
					return "";
			}
		}

		public string GetMetadata(string key)
		{
			if(sd.Contains(sharedDictionaryPath + "metadata/" + key ))
				return Convert.ToString(sd[sharedDictionaryPath + "metadata/" + key]);
			else
				return "";
		}

		public void AddMetadata(string key, string val)
		{
			sd[sharedDictionaryPath + "metadata/" + key] = val;
		}

		public bool ContainsMetadataKey(string key) 
		{
			if(sd.Contains(sharedDictionaryPath + "metadata/" + key))
				return true;
			else
				return false;
		}

		public bool HasMetadataKey(string key) 
		{
			if(sd.Contains(sharedDictionaryPath + "metadata/" + key))
				return true;
			else
				return false;
		}

		public bool MatchMetadata(string key, object matchingObject) 
		{
			if(sd.Contains(sharedDictionaryPath + "metadata/" + key))
				return object.Equals(sd[sharedDictionaryPath + "metadata/" + key ], matchingObject);
			else
				return false;
		}
		
		/// <summary>
		/// Values that are not strings, such as the simulators' bool "simulation", are given as
		/// their text.
		/// </summary>
		public Hashtable GetMetadataHashtable()
		{
			Hashtable metaData = new Hashtable();
			// The wildcard key yields every entry under this device's metadata, and the loop
			// expects each item to be a SharedDictionary.Entry.
			IEnumerable en = sd[sharedDictionaryPath + "metadata/*"] as IEnumerable;
			foreach (SharedDictionary.Entry next in en)
			{
				System.Array elem = Util.GetPathElements(next.Path);
				// Element 5 of the entry's split path becomes the key, and Hashtable.Add throws if
				// two entries give the same key.
				string key = elem.GetValue(5).ToString();
				string value = Convert.ToString(next.Value);
				metaData.Add(key, value);
			}
			return metaData;
		}

		public bool Attached
		{
			get 
			{
				if(sd.Contains(sharedDictionaryPath + "attached"))
					return (bool)sd[sharedDictionaryPath + "attached"];
				else
					return false;
			}
		}

		public void SetSharedDictionary(SharedDictionary sd)
		{
			// Replaces the dictionary for all later reads and writes, while the path prefix stays
			// as the constructor built it.
			this.sd = sd;
		}
	}

	public class DeviceDescriptions : CollectionBase
	{
		/// <summary>
		/// Initializes a new DeviceDescriptions
		/// </summary>
		internal DeviceDescriptions()
		{
		}

		/// <summary>
		/// Allows an external class to add a DeviceDescription to the collection.
		/// </summary>
		/// <param name="device">A DeviceDescription for a Phidget device.</param>
		internal void Add(DeviceDescription device)
		{
			// The check and the add happen under one lock, so two callers cannot both add the same
			// device.
			lock(List.SyncRoot)
			{
				if(List.Contains(device))
					return;

				foreach(Object obj in List)
				{
					DeviceDescription description = (DeviceDescription)obj;
					// A different instance with the same serial and type is also rejected, which
					// keeps one entry per device.
					if(description.SerialNumber == device.SerialNumber && description.Type == device.Type)
					{
						return;
					}
				}
				List.Add(device);
			}
		}

		/// <summary>
		/// Allows an external class to remove a DeviceDescription from the collection.
		/// </summary>
		/// <param name="device">The DeviceDescription to remove from the collection.</param>
		internal void Remove(DeviceDescription device)
		{
			// Removes by instance, not by type and serial.
			List.Remove(device);
		}

		internal void Remove(string type, string serial)
		{
			lock(List.SyncRoot)
			{
				DeviceDescription removeDevice = null;
				foreach(Object obj in List)
				{
					DeviceDescription description = (DeviceDescription)obj;
					if(description.SerialNumber == serial && description.Type == type)
					{
						// Keeps the last match, though Add normally leaves at most one.
						removeDevice = description;
					}
				}
				if(null != removeDevice)
				{
					List.Remove(removeDevice);
				}
			}
		}

		public DeviceDescription Get(string type, string serial)
		{
			lock(List.SyncRoot)
			{
				foreach(Object obj in List)
				{
					DeviceDescription description = (DeviceDescription)obj;
					if(description.SerialNumber == serial && description.Type == type)
					{
						return description;
					}
				}
			}
			// Null when no description has this type and serial.
			return null;
		}

		/// <summary>
		/// Gets the value at a certain index
		/// </summary>
		public DeviceDescription this[int index]
		{
			get
			{
				return (DeviceDescription)List[index];
			}
		}
	}
}
