using System.Collections;

namespace Maps
{
    /// <summary>
    /// Markers in batches, each shown only within its zoom levels.
    /// </summary>
    public class MarkerManager
    {
        /// <summary>
        /// Markers shown from zoom level minZoom up to maxZoom (-1 for no upper bound).
        /// </summary>
        public class MarkerBatch
        {
            public ArrayList markers;
            public int minZoom;
            public int maxZoom;
        }

        ArrayList markerBatches = new ArrayList();

        public ArrayList getMarkerBatches() { return markerBatches; }

        public void addMarkers(ArrayList markers, int minZoom, int maxZoom)
        {
            MarkerBatch batch = new MarkerBatch();
            batch.markers = markers;
            batch.minZoom = minZoom;
            batch.maxZoom = maxZoom;
            markerBatches.Add(batch);
        }
    }
}
