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
	}
}
