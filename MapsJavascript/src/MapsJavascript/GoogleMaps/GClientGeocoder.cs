using Maps;

namespace MapsJavascript.GoogleMaps
{
    /// <summary>
    /// Class to represent the GoogleMaps GClientGeocoder.
    /// </summary>
    public class GClientGeocoder : Utility.JavascriptFunction
    {
        string address;
        string geocoder;
        string function;

        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="address">The address to be geocoded.</param>
        /// <param name="geocoder">The name of the geocoder object.</param>
        /// <param name="function">Name of the JavaScript function that will return the point.</param>
        public GClientGeocoder(string address, string geocoder, string function)
        {
            this.address = address;
            this.geocoder = geocoder;
            this.function = function;
        }

        /// <summary>
        /// This function generates the javascript code to create this object in
        /// JavaScript.
        /// </summary>
        override public void create()
        {
            // The callback is passed by name and is not escaped, so it must be a valid JavaScript
            // identifier that is defined in the page. The address is escaped because it goes into
            // a quoted string.
            javascript(geocoder + ".getLatLng('" + Utility.Javascript.escape(address) + "', " + function + ");");
        }
    }
}
