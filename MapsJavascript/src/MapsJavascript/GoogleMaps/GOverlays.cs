using System;
using Utility;
using Maps;

namespace MapsJavascript.GoogleMaps
{
	/// <summary>
	/// Class to represent a GoogleMaps GOverlays object.
	/// </summary>
	public class GMapOverlays : Utility.JavascriptObject
	{
        Map map;

        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="map">the map object to represent</param>
        public GMapOverlays( Map map )
        {
            this.map = map;
        }
            
        /// <summary>
        /// This function generates the javascript code for this object.
        /// </summary>
        override public void create()
		{
            string mapName = map.getContainer();

			// Everything inside this block is skipped in browsers the maps library does not
			// support. The closing brace is emitted at the end of create().
			javascript("if(GBrowserIsCompatible()) {");
			javascript("/*\tBegin code to populate map */\n");
			
            // Existing overlays are cleared first, so running this script again replaces the
            // markers instead of adding duplicates.
            javascript(mapName + ".markerMgr.clearOverlays();\n");

			foreach(Overlay o in map.getOverlays()) 
			{
                if( !o.isValid() ) {
                    continue;
                } else {
					GOverlay x = new GOverlay( map, o );
					javascript(x.ToString());

					javascript(mapName + ".markerMgr.addMarker(" + x.getName() + ");\n");
				}
			}

            // Only when neither a center nor a zoom level was given is the view reset from the
            // markers. Either explicit setting keeps the view as configured.
            if(map.getCenter() == null && map.getZoom() == 0) {
                javascript(mapName + ".markerMgr.resetView();\n");
            }
            
            javascript(mapName + ".markerMgr.refresh();\n");

			javascript("/*\tEnd code to populate map */\n");
			javascript("}");
		}
	}

    /// <summary>
    /// Class to represent the GoogleMaps GMap2
    /// </summary>    
    public class GMap2 : Utility.JavascriptFunction
    {
        private Map map;

        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="map">the map object to display</param>
        public GMap2(Map map)
        {
            this.map = map;
        }

        /// <summary>
        /// This function generates the JavaScript code to create a GMap2 object.
        /// </summary>
        public override void create()
        {
            string mapName = map.getContainer();

            javascript("if(GBrowserIsCompatible()) {");

            //Create a default center for the user
            javascript("var defaultCenter = new GLatLng(40.0, -100.0);");
            // These defaults are used only when the map has no center or a zoom of 0.
            javascript("var defaultZoom = 4;");


            //see if we want to create it now
            javascript("if(!" + mapName + ") {");

            // The dummy first member lets every following option begin with a comma, whatever the
            // mix of options.
            javascript("var opts = {nullvar: null");

            //set the options of the map
            if(map.getMapTypes().Count > 0) {
                // The list is joined with commas and inserted without quotes, so each entry is
                // emitted as a map type object reference.
                javascript(", mapTypes: new Array(" + Util.implode(map.getMapTypes()) + ")");
            } else {
                javascript(", mapTypes: G_DEFAULT_MAP_TYPES");
            }
            if(map.getSize() != null)
                javascript(", size: new GSize(" + map.getSize().width + "," + map.getSize().height + ")");
            // Cursor values are inserted without quotes, so they must already be JavaScript
            // expressions, such as quoted strings.
            if(map.getDraggableCursor() != "")
                javascript(", draggableCursor: " + map.getDraggableCursor());
            if(map.getDraggingCursor() != "")
                javascript(", draggingCursor: " + map.getDraggingCursor());

            javascript("};");
            
            //create a new map
            javascript(mapName + " = new GMap2($('" + map.getContainer() + "'), opts);");

            //add the controls
            foreach(Control c in map.getControls()) {
                // The controls are added only inside the block that first creates the map, so
                // later runs do not add them again.
                javascript( mapName + ".addControl(" + new GControl(c) + ");" );
            }
            javascript("}");

            //set the center
            javascript(mapName + ".setCenter(" + ((map.getCenter() != null) ? "new GLatLng(" + map.getCenter() + ")" : "defaultCenter") + ", " + ((map.getZoom() != 0) ? map.getZoom().ToString() : "defaultZoom") + ");");

            //check for special options
            if(!map.draggingEnabled())
                javascript(mapName + ".disableDragging();");
            if(!map.infoWindowEnabled())
                javascript(mapName + ".disableInfoWindow();");
            if(map.doubleClickZoomEnabled())
                javascript(mapName + ".enableDoubleClickZoom();");
            if(map.continuousZoomEnabled())
                javascript(mapName + ".enableContinuousZoom();");

            //create a markerManager
            GMapOverlays overlays = new GMapOverlays(map);
            // markerManager here is a client-side script constructor, not the GMarkerManager
            // class. The listeners below bind it so that `this` refers to the manager inside its
            // handlers.
            javascript("var " + overlays.getName() + " = new markerManager(" + mapName + ");");
            javascript(mapName + ".markerMgr = " + overlays.getName() + ";");
            javascript("GEvent.addListener(" + mapName + ", 'moveend', " + overlays.getName() + ".onMoveEnd.bind(" + overlays.getName() + "));");
            javascript("GEvent.addListener(" + mapName + ", 'zoomend', " + overlays.getName() + ".onZoomEnd.bind(" + overlays.getName() + "));");
            
            //add the overlays
            javascript(overlays.ToString());

            // The local reference is cleared after use, and the map keeps its own reference
            // through markerMgr.
            jsnullify(overlays.getName());
            javascript("}");       
        }

        /// <summary>
        /// Overrides the global variables function to put the map object in the global scope.
        /// </summary>
        public override string globalVariables()
        {
            // The map variable is declared globally so the `if(!map)` check can find it on later
            // runs and reuse the existing map.
            return "var " + map.getContainer() + ";";
        }
    }
}
