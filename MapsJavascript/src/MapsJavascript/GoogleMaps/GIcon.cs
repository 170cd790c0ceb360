/*
 * Generates JavaScript statements that build a GIcon variable from an icon description. create
 * first declares the variable, built on the default icon. It then adds one assignment line for
 * each icon property that is not null, using the inherited javascript and getName helpers. String
 * properties are escaped and quoted. Size and point properties are inserted unquoted as
 * constructor arguments, and the image map is joined into an array.
 */
using System;
using Maps;

namespace MapsJavascript.GoogleMaps
{
    /// <summary>
    /// Class to represent a GoogleMaps GIcon object.
    /// </summary>
    public class GIcon : Utility.JavascriptObject
    {
        /// <summary>
        /// The icon whose non-null fields decide which assignment lines create emits.
        /// </summary>
        private Maps.Icon icon;

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="icon">the icon the new object will represent</param>
        public GIcon(Maps.Icon icon)
        {
            this.icon = icon;
        }

        /// <summary>
        /// This function generates the javascript code to create a GIcon object.
        /// </summary>
        override public void create()
        {
            // The declaration comes first because every later line assigns a property on this same
            // generated name.
            javascript("var " + getName() + " = new GIcon(G_DEFAULT_ICON);");

            // The value is concatenated unquoted, so its string form must already be valid GSize
            // arguments, such as two numbers separated by a comma.
            if (icon.iconSize != null)
                javascript(getName() + ".iconSize = new GSize(" + icon.iconSize + ");");

            if (icon.shadow != null)
                javascript(getName() + ".shadow = '" + Utility.Javascript.escape(icon.shadow) + "';");

            if (icon.shadowSize != null)
                javascript(getName() + ".shadowSize = new GSize(" + icon.shadowSize + ");");

            if (icon.iconAnchor != null)
                javascript(getName() + ".iconAnchor = new GPoint(" + icon.iconAnchor + ");");

            if (icon.infoWindowAnchor != null)
                javascript(getName() + ".infoWindowAnchor = new GPoint(" + icon.infoWindowAnchor + ");");

            if (icon.printImage != null)
                javascript(getName() + ".printImage = '" + Utility.Javascript.escape(icon.printImage) + "';");

            if (icon.mozPrintImage != null)
                javascript(getName() + ".mozPrintImage = '" + Utility.Javascript.escape(icon.mozPrintImage) + "';");

            if (icon.printShadow != null)
                javascript(getName() + ".printShadow = '" + Utility.Javascript.escape(icon.printShadow) + "';");

            if (icon.transparent != null)
                javascript(getName() + ".transparent = '" + Utility.Javascript.escape(icon.transparent) + "';");

            // Util.implode joins the elements with commas and no quoting, so a list of 1, 2 and 3
            // becomes new Array(1,2,3).
            if (icon.imageMap != null)
                javascript(getName() + ".imageMap = new Array(" + Utility.Util.implode(icon.imageMap) + ");");

            if (icon.image != null)
                javascript(getName() + ".image = '" + Utility.Javascript.escape(icon.image) + "';");
        }
    }
}
