/*
 * Connects an InterfaceKit and the AR marker dictionary to this WPF window. Each device handler
 * first re-queues itself on the window's Dispatcher, so the lens and tag maps, the cached slider
 * and dial values and the canvas are only touched on the window's thread. Marker ids tie together
 * the added, moved and removed handlers through the two maps. The constructor hooks up every
 * handler before AutoAttach is set and before the shared dictionary opens.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using ARDictionaryNameSpace;
using EngergyViewer;
using EngergyViewer.VisualizationWidgets;
using MeldaRel.SharedPhidgets;
using MeldaRel.SharedPhidgets.Utilities;

namespace EnergyViewer
{
    /// <summary>
    /// The main window: an energy lens follows each AR marker in sight, with the tag widget of its
    /// appliance; the InterfaceKit's slider chooses the time frame and its dial the mode, which the
    /// legend explains. The kit and the markers report on the dictionary's thread, so each handler
    /// runs again on the window's thread through its Dispatcher.
    /// </summary>
    public partial class Window1 : Window
    {
        #region Members
        private InterfaceKit kit;
        private ARDictionary markers;
        // Lenses and their tag widgets, keyed by marker id
        private Dictionary<int, EnergyLense> lenses = new Dictionary<int, EnergyLense>();
        /// <summary>
        /// Has the same keys as lenses: entries are added and removed together, so the moved and
        /// removed handlers can index tags[e.Id] once TryGetValue on lenses has succeeded.
        /// </summary>
        private Dictionary<int, Tag> tags = new Dictionary<int, Tag>();
        /// <summary>
        /// Latest raw sensor readings, both 0 until the kit reports. They are handed to each new
        /// lens so it starts with the current time frame and mode.
        /// </summary>
        private int sliderValue;
        private int rotationSensorValue;
        #endregion

        #region Constructor
        public Window1()
        {
            InitializeComponent();
            // The legend shows the mode for a dial value of 0 until the kit attaches and
            // kit_Attach feeds in the real position.
            legend.UpdateLegendByDialValue(Dial.JudgeDialMode(rotationSensorValue));

            kit = new InterfaceKit();
            kit.Attach += new EventHandler(kit_Attach);
            kit.SensorChange += new IndexSensorChangeEventHandler(kit_SensorChange);
            // Set after both handlers are subscribed, because enabling AutoAttach can bind an
            // already attached kit at once and raise Attach during this call.
            kit.AutoAttach = true;

            // The marker handlers are subscribed here, before the address is set and the
            // dictionary is opened, so events that follow the opening reach them.
            markers = new ARDictionary(ConnectionSingleton.Instance.GetSharedDictionary());
            markers.MarkerAdded += new ARMarkerEventHandler(markers_MarkerAdded);
            markers.MarkerMoved += new ARMarkerEventHandler(markers_MarkerMoved);
            markers.MarkerRemoved += new ARMarkerEventHandler(markers_MarkerRemoved);

            ConnectionSingleton.Instance.SetSharedDictionaryAddress(Util.GetDefaultServer());
            ConnectionSingleton.Instance.OpenSharedDictionary();
        }

        private void Window1_Closed(object sender, EventArgs e)
        {
            // Components are disposed before the shared dictionary they read from is closed.
            foreach (EnergyLense lense in lenses.Values)
                lense.Dispose();
            markers.Dispose();
            kit.Dispose();
            ConnectionSingleton.Instance.CloseSharedDictionary();
        }
        #endregion

        /// <summary>
        /// The raw dial value (0 to 1000) of the kit's rotation sensor.
        /// </summary>
        public int RotationSensorValue
        {
            get { return rotationSensorValue; }
        }

        #region InterfaceKit
        /// <summary>
        /// Takes the slider and dial positions that the kit has before their first change.
        /// </summary>
        private void kit_Attach(object sender, EventArgs e)
        {
            if (!Dispatcher.CheckAccess())
            {
                // BeginInvoke queues this same handler on the window's thread and returns at once.
                // By the time the queued call runs, the kit may already have detached.
                Dispatcher.BeginInvoke(new EventHandler(kit_Attach), sender, e);
                return;
            }
            // Runs the current slider and dial positions through kit_SensorChange as if they had
            // just changed, so the cached values, the lenses and the legend all take them up.
            foreach (int index in new int[] { PhidgetsPort.SLIDER, PhidgetsPort.ROTATIONSENSOR })
            {
                // Stops if the kit detached before or during this queued call; Sensors is only
                // read while the kit is attached.
                if (!kit.Attached)
                    return;
                IndexSensorChangeEventArgs position = new IndexSensorChangeEventArgs();
                position.Index = index;
                position.Value = kit.Sensors[index].Value;
                kit_SensorChange(kit, position);
            }
        }

        private void kit_SensorChange(object sender, IndexSensorChangeEventArgs e)
        {
            if (!Dispatcher.CheckAccess())
            {
                Dispatcher.BeginInvoke(new IndexSensorChangeEventHandler(kit_SensorChange), sender, e);
                return;
            }
            if (e.Index == PhidgetsPort.SLIDER)
            {
                // Stored before the loop so that lenses created later start from this value too.
                sliderValue = e.Value;
                foreach (EnergyLense lense in lenses.Values)
                {
                    lense.SliderValue = sliderValue;
                    lense.UpdateViewBySliderMove();
                }
            }
            if (e.Index == PhidgetsPort.ROTATIONSENSOR)
            {
                rotationSensorValue = e.Value;
                foreach (EnergyLense lense in lenses.Values)
                {
                    lense.DialValue = rotationSensorValue;
                    lense.UpdateViewByDial();
                }
                // The legend is updated even when no lens is showing.
                legend.UpdateLegendByDialValue(Dial.JudgeDialMode(rotationSensorValue));
            }
        }
        #endregion

        #region AR markers
        /// <summary>
        /// A new marker gets a lens and the tag widget of its appliance; a marker that no
        /// appliance has is skipped.
        /// </summary>
        private void markers_MarkerAdded(object sender, ARMarkerEventArgs e)
        {
            if (!Dispatcher.CheckAccess())
            {
                Dispatcher.BeginInvoke(new ARMarkerEventHandler(markers_MarkerAdded), sender, e);
                return;
            }
            EnergyLense lense;
            try
            {
                // Any IndexOutOfRangeException from the lens constructor skips the marker. Nothing
                // is stored for it, so later move and remove events for that id stop at
                // TryGetValue.
                lense = new EnergyLense(e.Id, e.Distance, this, kit, sliderValue, rotationSensorValue);
            }
            catch (IndexOutOfRangeException)
            {
                return;
            }
            Tag tag = new Tag(this, lense.LenseDataObject.ApplianceName, lense.LenseDataObject.ApplianceID);
            lenses[e.Id] = lense;
            tags[e.Id] = tag;
            // The tag is added after the lens, so at equal ZIndex the canvas draws it above the
            // lens.
            lenseCanvas.Children.Add(lense);
            lenseCanvas.Children.Add(tag);
            lense.MoveTo(e.X, e.Y);
            tag.MoveTo(e.X, e.Y);
        }

        private void markers_MarkerMoved(object sender, ARMarkerEventArgs e)
        {
            if (!Dispatcher.CheckAccess())
            {
                Dispatcher.BeginInvoke(new ARMarkerEventHandler(markers_MarkerMoved), sender, e);
                return;
            }
            EnergyLense lense;
            // Ids with no lens, such as skipped markers, are ignored.
            if (!lenses.TryGetValue(e.Id, out lense))
                return;
            lense.MoveTo(e.X, e.Y);
            lense.SwitchViewByDistance(e.Distance);
            tags[e.Id].MoveTo(e.X, e.Y);
        }

        private void markers_MarkerRemoved(object sender, ARMarkerEventArgs e)
        {
            if (!Dispatcher.CheckAccess())
            {
                Dispatcher.BeginInvoke(new ARMarkerEventHandler(markers_MarkerRemoved), sender, e);
                return;
            }
            EnergyLense lense;
            if (!lenses.TryGetValue(e.Id, out lense))
                return;
            // Order: both widgets leave the canvas, the lens is disposed, then both map entries
            // are dropped together to keep the maps' keys matched.
            lenseCanvas.Children.Remove(lense);
            lenseCanvas.Children.Remove(tags[e.Id]);
            lense.Dispose();
            lenses.Remove(e.Id);
            tags.Remove(e.Id);
        }
        #endregion
    }
}
