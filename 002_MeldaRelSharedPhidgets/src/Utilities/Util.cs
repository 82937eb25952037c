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
		/// The shared dictionary root is stripped when present. Otherwise only a leading "/" is
		/// dropped. E.g. "/sharedphidgets/a/b" and "/a/b" both give ["a","b"].
		/// </summary>
		public static Array GetPathElements(string absolutePathWithPrefix)
		{
			if (absolutePathWithPrefix.StartsWith(Constants.SHAREDDICTIONARY_ROOT))
			{
				return GetPathElements(absolutePathWithPrefix, Constants.SHAREDDICTIONARY_ROOT);
			}
			else
			{
				return GetPathElements(absolutePathWithPrefix, "");
			}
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
	}
}
