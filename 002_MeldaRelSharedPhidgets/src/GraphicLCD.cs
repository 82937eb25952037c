using System;
using System.ComponentModel;
using System.Drawing;
using MeldaRel.Networking;
using MeldaRel.SharedPhidgets.Utilities;

namespace MeldaRel.SharedPhidgets
{
	/// <summary>
	/// Mirrors one graphic (colour) display of 320x240 pixels. Text, image and transition are
	/// requested under "set/text", "set/image" (a Bitmap) and "set/transition" ("none",
	/// "transitionleft" or "transitionright"); the display answers with "text", "transition" and
	/// "image", the picture it shows (a text is shown rendered as an image).
	/// </summary>
	[DefaultEvent("DisplayedImageChange")]
	public class GraphicLCD : BaseComponent
	{
		private Container components = null;

		public GraphicLCD(System.ComponentModel.IContainer container)
		{
			///
			/// Required for Windows.Forms Class Composition Designer support
			///
			container.Add(this);
			InitializeComponent();
		}
		public GraphicLCD()
		{
			InitializeComponent();
		}

		#region Object Disposal
		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose(disposing);
		}
		#endregion

		#region Component Designer generated code
		private void InitializeComponent()
		{
			components = new System.ComponentModel.Container();
		}
		#endregion

		/// <summary>
		/// Returns the type of the default Display Control
		/// </summary>
		/// <returns>Type of the default display control</returns>
		public override Type GetSkinType() 
		{
			return typeof(GraphicLCDSkin);
		}

		#region Properties

		/// <summary>
		/// How the next image enters the display: "none", "transitionleft" or "transitionright".
		/// </summary>
		[Browsable(false)]
		public string Transition
		{
			set { NotifySharedDictionary("set/transition", value); }
		}

		/// <summary>
		/// Shows a text on the display.
		/// </summary>
		[Browsable(false)]
		public string Text
		{
			set { NotifySharedDictionary("set/text", value); }
		}

		/// <summary>
		/// Shows a picture on the display.
		/// </summary>
		[Browsable(false)]
		public Bitmap Image
		{
			set { NotifySharedDictionary("set/image", value); }
		}

		#endregion

		#region Events

		[Description("Occurs when the display shows a new image.")]
		public event ColorDisplayEventHandler DisplayedImageChange;

		protected virtual void OnDisplayedImageChange(ColorDisplayEventArgs e)
		{
			if (null != DisplayedImageChange)
			{
				foreach (ColorDisplayEventHandler d in DisplayedImageChange.GetInvocationList())
				{
					// A target that implements ISynchronizeInvoke is called on its own thread. An
					// exception from one subscriber does not stop the rest.
					ISynchronizeInvoke si = d.Target as ISynchronizeInvoke;
					try
					{
						if (si != null && si.InvokeRequired)
							si.Invoke(d, new object[] { this, e });
						else
							d(this, e);
					}
					catch
					{
					}
				}
			}
		}

		protected override void subscription_Notified(object sender, SubscriptionEventArgs e)
		{
			if (e.Reason == SubscriptionNotification.Enter)
				return;

			Array pathParts = Util.GetPathElements(e.Path);
			if (pathParts.Length < 5)
				return;

			string attribute = pathParts.GetValue(4).ToString();

			if (e.Reason == SubscriptionNotification.Removed)
			{
				if (attribute == "attached")
					OnDetach(new EventArgs());
				return;
			}
			if (e.Value == null || pathParts.GetValue(2).ToString() != Constants.DEVICE_GRAPHICLCD)
				return;

			if (attribute == "attached")
			{
				if ((bool)e.Value)
					OnAttach(new EventArgs());
				else
					OnDetach(new EventArgs());
			}
			else if (Attached && attribute == "image")
				OnDisplayedImageChange(new ColorDisplayEventArgs((System.Drawing.Image)e.Value));
		}

		#endregion
	}

	public delegate void ColorDisplayEventHandler(object sender, ColorDisplayEventArgs e);

	/// <summary>
	/// The image a graphic display shows.
	/// </summary>
	public class ColorDisplayEventArgs : System.EventArgs
	{
		private System.Drawing.Image displayImage;

		public ColorDisplayEventArgs(System.Drawing.Image displayImage)
		{
			this.displayImage = displayImage;
		}

		public System.Drawing.Image DisplayImage
		{
			get { return displayImage; }
		}
	}
}
