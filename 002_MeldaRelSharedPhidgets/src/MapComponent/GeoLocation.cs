using System;
using System.Globalization;

namespace MeldaRel.SharedPhidgets.MapComponent
{
	/// <summary>
	/// A position on the map in decimal degrees. It is kept in the shared dictionary as the text
	/// of ToString, "GEO:latitude:longitude" in the invariant culture, which Deserialize reads back.
	/// </summary>
	public class GeoLocation
	{
		private const string PREFIX = "GEO:";

		private double latitude;
		private double longitude;

		public GeoLocation()
		{
		}

		public GeoLocation(double lat, double lon)
		{
			this.latitude = lat;
			this.longitude = lon;
		}

		public double Latitude
		{
			get { return latitude; }
		}

		public double Longitude
		{
			get { return longitude; }
		}

		/// <summary>
		/// Reads a position written by ToString. A null or malformed text leaves the position as
		/// it was.
		/// </summary>
		public void Deserialize(string text)
		{
			if (text == null || !text.StartsWith(PREFIX))
				return;

			string[] parts = text.Substring(PREFIX.Length).Split(':');
			double lat, lon;
			if (parts.Length == 2
				&& double.TryParse(parts[0], NumberStyles.Float, CultureInfo.InvariantCulture, out lat)
				&& double.TryParse(parts[1], NumberStyles.Float, CultureInfo.InvariantCulture, out lon))
			{
				latitude = lat;
				longitude = lon;
			}
		}

		public override string ToString()
		{
			return PREFIX + latitude.ToString("R", CultureInfo.InvariantCulture) + ":" + longitude.ToString("R", CultureInfo.InvariantCulture);
		}
	}
}
