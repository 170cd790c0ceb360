using System;

namespace MapsJavascript.GoogleMaps
{
    /// <summary>
    /// Class to represent a GoogleMaps GLatLng object.
    /// </summary>
    public class GLatLng : Utility.JavascriptObject
    {
        string point;

        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="point">the point as "latitude, longitude"</param>
        public GLatLng(string point)
        {
            this.point = point;
        }

        /// <summary>
        /// This function generates the javascript expression that creates the point.
        /// </summary>
        override public void create()
        {
            javascript("new GLatLng(" + point + ")");
        }
    }
}
