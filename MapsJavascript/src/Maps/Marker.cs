using System.Collections;

namespace Maps
{
    /// <summary>
    /// A marker at a point of the map.
    /// </summary>
    public class Marker : Overlay
    {
        string point;
        MarkerOptions opts;
        Hashtable events = new Hashtable();
        Overlay customInfoWindow;
        ArrayList infoWindowTabs = new ArrayList();
        string infoWindowContent;

        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="point">the point as "latitude, longitude"</param>
        public Marker(string point) : this(point, new MarkerOptions()) { }

        public Marker(string point, MarkerOptions opts)
        {
            this.point = point;
            this.opts = opts;
        }

        /// <summary>
        /// A marker without a point cannot be shown.
        /// </summary>
        public override bool isValid() { return point != null; }

        public string getPoint() { return point; }
        public MarkerOptions getOpts() { return opts; }

        /// <summary>
        /// The event handlers by event name. A handler is javascript code; --self-- in it
        /// stands for the marker.
        /// </summary>
        public IDictionary getEvents() { return events; }
        public void addEvent(string name, string handler) { events[name] = handler; }

        /// <summary>
        /// An overlay that is shown instead of the info window when the marker is clicked.
        /// </summary>
        public Overlay getCustomInfoWindow() { return customInfoWindow; }
        public void setCustomInfoWindow(Overlay window) { customInfoWindow = window; }

        public ArrayList getInfoWindowTabs() { return infoWindowTabs; }
        public void addInfoWindowTab(InfoWindowTab tab) { infoWindowTabs.Add(tab); }

        /// <summary>
        /// The HTML of the info window, or null for none. It is used only if the marker has no
        /// tabs.
        /// </summary>
        public string getInfoWindowContent() { return infoWindowContent; }
        public void setInfoWindowContent(string html) { infoWindowContent = html; }
    }
}
