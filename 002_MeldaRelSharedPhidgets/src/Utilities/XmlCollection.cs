using System;
using System.Collections;
using System.Globalization;
using System.Xml;
using MeldaRel.Networking;

namespace MeldaRel.SharedPhidgets.Utilities
{
	/// <summary>
	/// Shared dictionary entries kept in an XML file, each as
	/// &lt;entry path="..." type="System.String"&gt;value&lt;/entry&gt; under the root element,
	/// so that every value loads back with its type. An entry without a type holds null.
	/// </summary>
	public class XmlCollection
	{
		private string file;
		private XmlDocument document = new XmlDocument();
		private SharedDictionary sharedDictionary = ConnectionSingleton.GetInstance().GetSharedDictionary();

		/// <summary>
		/// Starts an empty collection; the file is read by RestoreSharedDictionaryEntries and
		/// written by SerializeSharedDictionaryPath.
		/// </summary>
		public XmlCollection(string file, string rootName)
		{
			this.file = file;
			document.AppendChild(document.CreateXmlDeclaration("1.0", "utf-8", null));
			document.AppendChild(document.CreateElement(rootName));
		}

		/// <summary>
		/// Writes every entry of the file into the shared dictionary.
		/// </summary>
		public void RestoreSharedDictionaryEntries()
		{
			XmlDocument stored = new XmlDocument();
			stored.Load(file);
			foreach (XmlElement entry in stored.DocumentElement.GetElementsByTagName("entry"))
			{
				object value = null;
				if (entry.HasAttribute("type"))
					value = Convert.ChangeType(entry.InnerText, Type.GetType(entry.GetAttribute("type")), CultureInfo.InvariantCulture);
				sharedDictionary[entry.GetAttribute("path")] = value;
			}
		}

		/// <summary>
		/// Adds every entry matching the pattern to the collection and writes the collection to
		/// the file.
		/// </summary>
		public void SerializeSharedDictionaryPath(string pattern)
		{
			foreach (SharedDictionary.Entry entry in (IEnumerable)sharedDictionary[pattern])
			{
				XmlElement element = document.CreateElement("entry");
				element.SetAttribute("path", entry.Path);
				if (entry.Value != null)
				{
					element.SetAttribute("type", entry.Value.GetType().FullName);
					element.InnerText = Convert.ToString(entry.Value, CultureInfo.InvariantCulture);
				}
				document.DocumentElement.AppendChild(element);
			}
			document.Save(file);
		}
	}
}
