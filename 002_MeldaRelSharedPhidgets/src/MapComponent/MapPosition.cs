using Microsoft.Win32;

namespace MeldaRel.SharedPhidgets.MapComponent
{
    /// <summary>
    /// Used to store/retrieve MapControl's latitude, longitude and zoom levels
    /// to/from the last saved state of the MapControl.
    /// </summary>
    public class MapPosition
    {
        // Stores/retrieves map specific values in the registry
        private const string REGISTRY_KEY_ROOT = "Software\\MeldaRel\\MapControl\\LastPosition";
        private RegistryKey registryKey;
        public double lat;
        public double lon;
        public int zoom;

        /// <summary>
        /// Sets map position to the specified latitude, longitude and zoom
        /// </summary>
        /// <param name="lat_arg"></param>
        /// <param name="lon_arg"></param>
        /// <param name="zoom_arg"></param>
        public void SetPosition(double lat_arg, double lon_arg, int zoom_arg)
        {
            lat = lat_arg;
            lon = lon_arg;
            zoom = zoom_arg;
        }

        /// <summary>
        /// Sets the map position to the specified latitude, longitude and zoom
        /// </summary>
        /// <param name="lat"></param>
        /// <param name="lon"></param>
        /// <param name="zoom"></param>
        public MapPosition(double lat, double lon, int zoom)
        {
            SetPosition(lat, lon, zoom);

            // The key is opened writable so that Save can write to it later. If the key does not
            // exist yet, it is created.
            registryKey = Registry.CurrentUser.OpenSubKey(
                REGISTRY_KEY_ROOT, true);

            if (registryKey == null)
            {
                registryKey = Registry.CurrentUser.CreateSubKey(
                   REGISTRY_KEY_ROOT);        
            }
        }


        /// <summary>
        /// Sets the map to the last saved position. If none is found, the
        /// whole world is used.
        /// </summary>
        public MapPosition()
        {
            registryKey = Registry.CurrentUser.OpenSubKey(
                REGISTRY_KEY_ROOT, true);

            if (registryKey == null)
            {
                registryKey = Registry.CurrentUser.CreateSubKey(
                   REGISTRY_KEY_ROOT);
            }

            // Only the latitude value is tested. Longitude and zoom are assumed present because
            // Save always writes all three together. Each value is cast to string before parsing,
            // so Save must keep writing strings.
            if (registryKey.GetValue("bm_last_lat") != null)
            {
                SetPosition(double.Parse((string)registryKey.GetValue("bm_last_lat")),
                    double.Parse((string)registryKey.GetValue("bm_last_lon")),
                    int.Parse((string)registryKey.GetValue("bm_last_zoom")));
            }
            else
            {
                // World() builds a second MapPosition, which opens the registry key again. Only
                // its three position fields are copied.
                MapPosition mp = World();

                this.lat = mp.lat;
                this.lon = mp.lon;
                this.zoom = mp.zoom;
            }
        }

        /// <summary>
        /// Saves the current map position to the windows registry
        /// </summary>
        public void Save()
        {
            // Values are written with ToString under the current culture and read back with Parse
            // under the same culture.
            registryKey.SetValue("bm_last_lat", lat.ToString());
            registryKey.SetValue("bm_last_lon", lon.ToString());
            registryKey.SetValue("bm_last_zoom", zoom.ToString());
        }

        /// <summary>
        /// Sets the map to the USA
        /// </summary>
        public static MapPosition USA()
        {
            // Returns a fresh instance that is not yet saved; call Save to persist it.
            return new MapPosition(40, -97, 4);
        }

        /// <summary>
        /// Sets the map position to a position encompassing the entire world.
        /// </summary>
        public static MapPosition World()
        {
            return new MapPosition(0,0,1);
        }
    }
}
