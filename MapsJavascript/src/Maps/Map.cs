using System.Collections;

namespace Maps
{
    /// <summary>
    /// A map: the overlays, controls and options that GMap2 writes as javascript.
    /// </summary>
    public class Map
    {
        string container;
        ArrayList overlays = new ArrayList();
        ArrayList controls = new ArrayList();
        ArrayList mapTypes = new ArrayList();
        string center;
        int zoom;
        Size size;
        string draggableCursor = "";
        string draggingCursor = "";
        bool dragging = true;
        bool infoWindow = true;
        bool doubleClickZoom;
        bool continuousZoom;

        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="container">id of the page element that holds the map, also the name
        /// of the javascript variable of the map</param>
        public Map(string container)
        {
            this.container = container;
        }

        public string getContainer() { return container; }
        public ArrayList getOverlays() { return overlays; }
        public void addOverlay(Overlay o) { overlays.Add(o); }
        public ArrayList getControls() { return controls; }
        public void addControl(Control c) { controls.Add(c); }
        public ArrayList getMapTypes() { return mapTypes; }
        public void addMapType(MapType t) { mapTypes.Add(t); }

        /// <summary>
        /// The center as "latitude, longitude", or null for the default center.
        /// </summary>
        public string getCenter() { return center; }
        public void setCenter(string center) { this.center = center; }

        /// <summary>
        /// The zoom level, 0 for the default zoom.
        /// </summary>
        public int getZoom() { return zoom; }
        public void setZoom(int zoom) { this.zoom = zoom; }

        /// <summary>
        /// The size of the map, or null for the size of the container.
        /// </summary>
        public Size getSize() { return size; }
        public void setSize(Size size) { this.size = size; }

        /// <summary>
        /// Cursors as javascript expressions, such as "'move'"; "" for the default cursor.
        /// </summary>
        public string getDraggableCursor() { return draggableCursor; }
        public void setDraggableCursor(string cursor) { draggableCursor = cursor; }
        public string getDraggingCursor() { return draggingCursor; }
        public void setDraggingCursor(string cursor) { draggingCursor = cursor; }

        public bool draggingEnabled() { return dragging; }
        public void disableDragging() { dragging = false; }
        public bool infoWindowEnabled() { return infoWindow; }
        public void disableInfoWindow() { infoWindow = false; }
        public bool doubleClickZoomEnabled() { return doubleClickZoom; }
        public void enableDoubleClickZoom() { doubleClickZoom = true; }
        public bool continuousZoomEnabled() { return continuousZoom; }
        public void enableContinuousZoom() { continuousZoom = true; }
    }
}
