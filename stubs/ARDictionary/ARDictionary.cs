// Stand-in for the AR marker tracker (a camera and its marker tracking), which tells the Energy
// Viewer of the markers in sight. No camera exists here: whoever plays the tracker writes one
// shared dictionary entry per marker in sight, /ardictionary/<marker id> = "<x> <y> <distance>"
// (screen pixels, the distance in the tracker's unit, invariant culture), and removes it when the
// marker leaves the view.
using System;
using System.Collections.Generic;
using System.Globalization;
using MeldaRel.Networking;

namespace ARDictionaryNameSpace
{
	public delegate void ARMarkerEventHandler(object sender, ARMarkerEventArgs e);

	/// <summary>
	/// A marker's id, its position on the screen and its distance from the camera.
	/// </summary>
	public class ARMarkerEventArgs : EventArgs
	{
		private int id;
		private float x;
		private float y;
		private double distance;

		public ARMarkerEventArgs(int id, float x, float y, double distance)
		{
			this.id = id;
			this.x = x;
			this.y = y;
			this.distance = distance;
		}

		public int Id { get { return id; } }
		public float X { get { return x; } }
		public float Y { get { return y; } }
		public double Distance { get { return distance; } }
	}

	/// <summary>
	/// The markers in sight. The events are raised on the dictionary's notification thread: a
	/// marker appears (MarkerAdded), moves (MarkerMoved) and leaves the view (MarkerRemoved).
	/// </summary>
	public class ARDictionary : IDisposable
	{
		public static readonly string ROOT = "/ardictionary/";

		private Subscription subscription;
		private HashSet<int> inSight = new HashSet<int>();

		public event ARMarkerEventHandler MarkerAdded;
		public event ARMarkerEventHandler MarkerMoved;
		public event ARMarkerEventHandler MarkerRemoved;

		public ARDictionary(SharedDictionary sharedDictionary)
		{
			subscription = new Subscription();
			subscription.BeginInit();
			subscription.Dictionary = sharedDictionary;
			subscription.Pattern = ROOT + "*";
			subscription.Enabled = true;
			subscription.Notified += new SubscriptionEventHandler(subscription_Notified);
			subscription.EndInit();
		}

		private void subscription_Notified(object sender, SubscriptionEventArgs e)
		{
			int id;
			if (!int.TryParse(e.Path.Substring(ROOT.Length), NumberStyles.Integer, CultureInfo.InvariantCulture, out id))
				return;
			if (e.Reason == SubscriptionNotification.Removed)
			{
				if (inSight.Remove(id) && MarkerRemoved != null)
					MarkerRemoved(this, new ARMarkerEventArgs(id, 0, 0, 0));
				return;
			}
			string[] values = ((string)e.Value).Split(' ');
			ARMarkerEventArgs args = new ARMarkerEventArgs(id, float.Parse(values[0], CultureInfo.InvariantCulture),
				float.Parse(values[1], CultureInfo.InvariantCulture), double.Parse(values[2], CultureInfo.InvariantCulture));
			ARMarkerEventHandler handler = inSight.Add(id) ? MarkerAdded : MarkerMoved;
			if (handler != null)
				handler(this, args);
		}

		public void Dispose()
		{
			subscription.Dispose();
		}
	}
}
