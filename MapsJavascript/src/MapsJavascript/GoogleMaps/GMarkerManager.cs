using System.Collections;
using Maps;

namespace MapsJavascript.GoogleMaps
{
    /// <summary>
    /// Class to represent a GoogleMaps GMarkerManager object.
    /// </summary>
    public class GMarkerManager : Utility.JavascriptFunction
    {
        MarkerManager mgr;
        Map map;

        public GMarkerManager(MarkerManager mgr)
        {
            this.mgr = mgr;
            // This assigns the field to itself, so map stays null when this constructor is used
            // and create() fails when it calls map.getContainer().
            this.map = map;
        }

        public GMarkerManager(MarkerManager mgr, Map map)
        {
            this.mgr = mgr;
            this.map = map;
        }

        /// <summary>
        /// This function generates the javascript code to create a GMarkerManager
        /// object.
        /// </summary>
        override public void create()
        {
            string mapName = map.getContainer();
            
            // The variable name markMgr is fixed, so two managers in the same script scope
            // overwrite each other.
            javascript("var markMgr = new GMarkerManager(" + mapName + ");");

            ArrayList markerBatches = mgr.getMarkerBatches();

            foreach(MarkerManager.MarkerBatch batch in markerBatches)
            {
                string params_ = "";

                params_ += batch.minZoom;
                
                // A maxZoom of -1 means no upper bound, so only minZoom is passed. For example,
                // minZoom 3 and maxZoom 10 give "3, 10", while minZoom 3 and maxZoom -1 give "3".
                if(batch.maxZoom != -1)
                    params_ += ", " + batch.maxZoom;

                foreach(Marker m in batch.markers) {
                    
                    // Invalid markers are skipped entirely and add nothing to the manager or the
                    // bounds.
                    if( !m.isValid() )
                        continue;

                    // create an overlay representation of the marker and add
                    // the code to our batch marker code.
                    GOverlay g = new GOverlay(map, m);
                    javascript(g.ToString());
                    javascript("markMgr.addMarker(" + g.getName() + "," + params_ + ");");

                    // add the marker to the resizeBounds
                    javascript("resizeBounds(" + g.getName() + ".getPoint());");
                    
                }   //end loop of markers

            }   //end loop of batches

            // refresh runs once, after all batches are added, so the markers are drawn in a single
            // pass.
            javascript("markMgr.refresh();");
        }
    }
}
