using System;

namespace MeldaRel.SharedPhidgets.Utilities
{
	/// <summary>
	/// What a tag is assigned to.
	/// </summary>
	public enum TaggingType
	{
		Device,
		File,
		Image,
		Location,
		GeoLocation,
		Path,
		Person,
		Unknown
	}

	public delegate void FoundTagEventHandler(object sender, FoundTagEventArgs e);

	/// <summary>
	/// A tag the TagManager found, with the value and type assigned to it.
	/// </summary>
	public class FoundTagEventArgs : EventArgs
	{
		private string tag;
		private string value;
		private TaggingType type;

		public FoundTagEventArgs(string tag, string value, TaggingType type)
		{
			this.tag = tag;
			this.value = value;
			this.type = type;
		}

		public string Tag
		{
			get { return tag; }
		}

		public string Value
		{
			get { return value; }
		}

		public TaggingType Type
		{
			get { return type; }
		}
	}
}
