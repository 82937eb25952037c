using System;
using System.Collections;
using System.Windows.Forms;
using MeldaRel.Networking;

namespace MeldaRel.SharedPhidgets.Utilities
{
	/// <summary>
	/// Creates the control that shows one device in a chosen view, without knowing the device's
	/// type in advance.
	/// </summary>
	public class ObjectFactory
	{
		public ObjectFactory()
		{
		}

		/// <summary>
		/// GraphicalSkin: the skin of the device type's component, bound to a new component of
		/// that device (the skin's BaseComponent). Graph: a plot of the device's first numeric
		/// entry. Dictionary and Metadata: the list of the device's entries or of its metadata.
		/// Null when the device cannot be shown that way.
		/// </summary>
		public UserControl GetInterfaceSkin(DeviceDescription dev, VisualizationType vis)
		{
			if (dev == null)
				return null;

			if (vis == VisualizationType.GraphicalSkin)
			{
				Type classType = Util.GetClassTypeOf(dev.Type);
				if (classType == null)
					return null;
				BaseComponent component = (BaseComponent)Activator.CreateInstance(classType);
				Type skinType = component.GetSkinType();
				if (skinType == null)
				{
					component.Dispose();
					return null;
				}
				UserControl skin = (UserControl)Activator.CreateInstance(skinType);
				component.DeviceDescription = dev;
				((IComponentSkin)skin).BaseComponent = component;
				return skin;
			}
			else if (vis == VisualizationType.Graph)
			{
				// Counts, requests ("set..."), the settings that requesters write (sensitivity and
				// normalize limits) and metadata are not values to plot.
				SharedDictionary sharedDictionary = ConnectionSingleton.GetInstance().GetSharedDictionary();
				foreach (SharedDictionary.Entry entry in (IEnumerable)sharedDictionary[dev.Path + "/*"])
				{
					string key = entry.Path.Substring(dev.Path.Length + 1);
					if ((entry.Value is int || entry.Value is double) && !key.EndsWith("count") && !key.StartsWith("set")
						&& !key.StartsWith("sensitivity/") && !key.StartsWith("normalize") && !key.StartsWith("metadata/"))
					{
						GraphSkin graph = new GraphSkin();
						graph.Path = entry.Path;
						return graph;
					}
				}
				return null;
			}
			else
			{
				DictionaryView view = new DictionaryView();
				view.Path = dev.Path + (vis == VisualizationType.Metadata ? "/metadata/" : "/");
				return view;
			}
		}
	}
}
