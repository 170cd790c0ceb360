using System;
using Maps;
 
namespace MapsJavascript.GoogleMaps
{
    /// <summary>
    /// Class to represent a GoogleMaps GInfoWindowTab object.
    /// </summary>
    public class GInfoWindowTab : Utility.JavascriptObject
    {
        InfoWindowTab tab;

        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="tab">The tab object to represent.</param>
        public GInfoWindowTab( InfoWindowTab tab )
        {
            this.tab = tab;
        }

        /// <summary>
        /// This function generates the javascript code to create this object in
        /// JavaScript.
        /// </summary>
        override public void create()
        {       
            // Newlines are stripped from the content before escaping so the generated string
            // literal stays on one line. No trailing semicolon is added because this expression is
            // meant to be embedded in a larger statement, such as an array of tabs.
            javascript("new GInfoWindowTab('" + Utility.Javascript.escape(tab.getLabel()) + "', '" + Utility.Javascript.escape(tab.getContent().Replace("\n", "")) + "')");
        }
    }
}
