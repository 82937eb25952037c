using System;
using System.ComponentModel;
using MeldaRel.Networking;
using MeldaRel.SharedPhidgets.Utilities; 

namespace MeldaRel.SharedPhidgets.Utilities
{
	/// <summary>
	/// Maps RFID tags to typed values stored as "[type]value" under
	/// "/sharedphidgets/tagging/&lt;tag&gt;".
	/// </summary>
	public class TagManager : System.ComponentModel.Component
	{
		public const string TYPE_DEVICE = "device"; 
		public const string TYPE_LOCATION = "location";
		public const string TYPE_GEOLOCATION = "geolocation";
		public const string TYPE_PERSON = "person";
		public const string TYPE_FILE = "file";
		public const string TYPE_IMAGE = "image";
		public const string TYPE_PATH = "path";

		private SharedDictionary sharedDictionary;
		private string lastTag;

		private RFID rfid;

		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
				RFID = null;
			}
			base.Dispose( disposing );
		}

		#region Component Designer generated code
		private void InitializeComponent()
		{
			components = new System.ComponentModel.Container();
		}
		#endregion

		private System.ComponentModel.IContainer components = null;

		public TagManager()
		{
			InitializeComponent();
			this.sharedDictionary = ConnectionSingleton.GetInstance().GetSharedDictionary();
		}

		public TagManager(System.ComponentModel.IContainer container):base()
		{
			container.Add(this);
			
			InitializeComponent();
			this.sharedDictionary = ConnectionSingleton.GetInstance().GetSharedDictionary();
		}

		[Category("SharedPhidgets"),
			Description("The rfid phidget component.")]
		public RFID RFID{
			get{
				return rfid;
			}set{
				// Unhooks the old reader first so that tags are never handled twice.
				if(null != rfid)
					rfid.Tag -= new RFIDTagEventHandler(rfid_Tag);
				rfid = value;
				if(null != rfid)
					rfid.Tag += new RFIDTagEventHandler(rfid_Tag);
			}
		}

		private void rfid_Tag(object sender, RFIDTagEventArgs e){
			SetTag(e.Tag);
		}

		#region Events
		[Description("Occurs when the tag manager finds a valid tag.")]
		public event FoundTagEventHandler FoundTag;

		protected virtual void OnFoundTag(FoundTagEventArgs e)
		{
			if (null != FoundTag){

				// Copies the event invocation list so that 
				// the list cannot be modified while the event is raised.
				Delegate[] invocationList = FoundTag.GetInvocationList();

				// Raises the event for every handler
				// registered in the invocation list.
				foreach(FoundTagEventHandler d in invocationList)
				{
					// d.Target returns the object on which the method represented by this delegate should be invoked.
					// It returns null, if the method is static. Further help for ISynchronizeInvoke
					// http://msdn.microsoft.com/msdnmag/issues/02/11/CuttingEdge/default.aspx
					ISynchronizeInvoke si = d.Target as ISynchronizeInvoke; 
					try{
						if(si!=null && si.InvokeRequired){
							// InvokeRequired will tell you if it is necessary to use Invoke to execute the method or call the delegate
							si.Invoke(d, new object[]{this,e});
						}else
							d(this, e);

					}catch{}
				}
			}     
		}
		#endregion

		#region InterfaceKit IRTag

		/// <summary>
		/// Raises FoundTag on every call, even for a repeated tag, and returns the raw stored entry
		/// with its "[type]" prefix, or an empty string when the tag is unassigned.
		/// </summary>
		public string SetTag(string tag)
		{
			if(this.lastTag != tag){
				this.lastTag = tag;
				string tagpath = "/sharedphidgets/tagging/" + tag;
				if(sharedDictionary.Contains(tagpath)){
					string val = (string)sharedDictionary[tagpath];
					OnFoundTag(GetTagArgs(tag));
					return val;
				}
				else{ // value must be filled by client who has handled the FoundTag event
					OnFoundTag(GetTagArgs(tag));
					return "";
				}
			}
			else // Process the original tag again!
			{
				string tagpath = "/sharedphidgets/tagging/" + tag;
				if(sharedDictionary.Contains(tagpath)){
					string val = (string)sharedDictionary[tagpath];
					OnFoundTag(GetTagArgs(tag));
					return val;
				}
				else{ // value must be filled by client who has handled the FoundTag event
					OnFoundTag(GetTagArgs(tag));
					return "";
				}
			}
		}
		#endregion

		#region General
		public void AddTag(string tag, string value, TaggingType taggingtype)
		{
			string type = "";
			switch(taggingtype){
				case TaggingType.Device: type = TYPE_DEVICE; break;
				case TaggingType.File: type = TYPE_FILE; break;
				case TaggingType.Image: type = TYPE_IMAGE; break;
				case TaggingType.Location: type = TYPE_LOCATION; break;
				case TaggingType.GeoLocation: type = TYPE_GEOLOCATION; break;
				case TaggingType.Path: type = TYPE_PATH; break;
				case TaggingType.Person: type = TYPE_PERSON; break;
			}

			// A TaggingType not listed leaves the type empty, which stores the prefix "[]".
			sharedDictionary["/sharedphidgets/tagging/" + tag] = GetTypeBrackets(type) + value;
		} 

		public void AddTag(string tag, string value, string type)
		{
			sharedDictionary["/sharedphidgets/tagging/" + tag] = GetTypeBrackets(type) + value;
		}

		public bool FindTag(string tag)
		{
			string tagpath = "/sharedphidgets/tagging/" + tag;
			if(sharedDictionary.Contains(tagpath)){
				return true;
			}else
				return false;
		}

		public static string GetTaggingTypeString(TaggingType type)
		{
			switch(type){
				case TaggingType.Device: return TYPE_DEVICE;
				case TaggingType.File: return TYPE_FILE;
				case TaggingType.Image: return TYPE_IMAGE;
				case TaggingType.Location: return TYPE_LOCATION;
				case TaggingType.GeoLocation: return TYPE_GEOLOCATION;
				case TaggingType.Path: return TYPE_PATH;
				case TaggingType.Person: return TYPE_PERSON;
				default: return "Unknown";
			}
		}

		public TaggingType EvaluateTag(string tag)
		{
			string tagpath = "/sharedphidgets/tagging/" + tag;
			if(sharedDictionary.Contains(tagpath)){
				string val = (string)sharedDictionary[tagpath];
				return EvaluateEntry(val);
			}else
				return (TaggingType.Unknown);
		}

		private string GetTypeBrackets(string type)
		{
			return "[" + type + "]";
		}

		/// <summary>
		/// Matches only the type prefix; "[]" or unknown prefixes give TaggingType.Unknown. Throws
		/// on null.
		/// </summary>
		public TaggingType EvaluateEntry(string entry){
			if(entry.StartsWith(GetTypeBrackets(TYPE_DEVICE))){
				return TaggingType.Device;
			}else if(entry.StartsWith(GetTypeBrackets(TYPE_FILE))){
				return TaggingType.File;
			}else if(entry.StartsWith(GetTypeBrackets(TYPE_IMAGE))){
				return TaggingType.Image;
			}else if(entry.StartsWith(GetTypeBrackets(TYPE_LOCATION))){
				return TaggingType.Location;
			}else if(entry.StartsWith(GetTypeBrackets(TYPE_GEOLOCATION))){
				return TaggingType.GeoLocation;
			}else if(entry.StartsWith(GetTypeBrackets(TYPE_PATH))){
				return TaggingType.Path;
			}else if(entry.StartsWith(GetTypeBrackets(TYPE_PERSON))){
				return TaggingType.Person;
			}
			else
				return TaggingType.Unknown;
		} 

		public string GetValueOfEntry(string entry){
			// Everything after the first ']', for example "[file]c:\a.txt" gives "c:\a.txt".
			return Util.RightOf(entry, ']');
		}

		public string GetValueOfTag(string tag)
		{
			string tagpath = "/sharedphidgets/tagging/" + tag;
			if(sharedDictionary.Contains(tagpath)){
				string val = (string)sharedDictionary[tagpath];
				return GetValueOfEntry(val);
			}else
				return "";
		}

		public void ClearTag(string tag)
		{
			string tagpath = "/sharedphidgets/tagging/" + tag;
			if(sharedDictionary.Contains(tagpath)){
				sharedDictionary.Remove(tagpath);
			}
		}

		public FoundTagEventArgs GetTagArgs(string tag)
		{
			FoundTagEventArgs eventargs = null;

			// The assignment of tags may be cleared by the client by the event anytime so if it is not there, make an empty tag unexisting tag.
			// value must be filled by client who has handled the FoundTag event
			string tagpath = "/sharedphidgets/tagging/" + tag;
			// Reads the entry again because a FoundTag handler may have cleared or assigned it.
			if(sharedDictionary.Contains(tagpath)){
				string val = (string)sharedDictionary[tagpath];
				eventargs = new FoundTagEventArgs(tag, GetValueOfEntry(val), this.EvaluateEntry(val) );
			}else{
				eventargs = new FoundTagEventArgs(tag, "", TaggingType.Unknown);
			}
			return eventargs;
		}
		#endregion
	}
}
