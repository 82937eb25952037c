using System;

namespace MeldaRel.SharedPhidgets.MapComponent
{
	/// <summary>
	/// Decides which dictionary entries an AwarenessView counts as activity. It holds the settings
	/// of the map's filter panel: words that the device path must hold, and for each kind of value
	/// whether it passes (truth values by true and false, numbers within a range, text holding a
	/// word, binary data such as images). A new filter lets everything pass and filters nothing.
	/// </summary>
	public class Filter
	{
		public Filter()
		{
			Keywords = "";
			FilterBool = FilterTrue = FilterFalse = FilterNumeric = FilterString = FilterBinary = true;
			FilterLow = double.MinValue;
			FilterHigh = double.MaxValue;
			FilterStringContent = "";
		}

		/// <summary>
		/// True when the filter applies to the devices' entries.
		/// </summary>
		public bool ApplyToDevices { get; set; }

		/// <summary>
		/// Words, separated by spaces or commas, of which the path must hold one; "" for any path.
		/// </summary>
		public string Keywords { get; set; }

		public bool FilterBool { get; set; }
		public bool FilterTrue { get; set; }
		public bool FilterFalse { get; set; }
		public bool FilterNumeric { get; set; }
		public double FilterLow { get; set; }
		public double FilterHigh { get; set; }
		public bool FilterString { get; set; }
		public string FilterStringContent { get; set; }
		public bool FilterBinary { get; set; }

		public bool IsFilteringDevices()
		{
			return ApplyToDevices;
		}

		/// <summary>
		/// True when a value written under the path passes the filter.
		/// </summary>
		public bool IsValid(string path, object value, Type valueType)
		{
			string[] words = Keywords.ToLower().Split(new char[] { ' ', ',' }, StringSplitOptions.RemoveEmptyEntries);
			if (words.Length > 0 && Array.Find(words, delegate(string word) { return path.ToLower().Contains(word); }) == null)
				return false;

			if (valueType == typeof(bool))
				return FilterBool && ((bool)value ? FilterTrue : FilterFalse);
			if (valueType == typeof(int) || valueType == typeof(double))
			{
				double number = Convert.ToDouble(value);
				return FilterNumeric && number >= FilterLow && number <= FilterHigh;
			}
			if (valueType == typeof(string))
				return FilterString && ((string)value).Contains(FilterStringContent);
			return FilterBinary;
		}
	}
}
