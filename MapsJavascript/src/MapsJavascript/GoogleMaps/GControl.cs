using System;
using Maps;

namespace MapsJavascript.GoogleMaps
{
    /// <summary>
    /// Class to represent a GoogleMaps control and its position.
    /// </summary>
    public class GControl : Utility.JavascriptObject
    {
        Control control;

        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="control">the control to represent</param>
        public GControl(Control control)
        {
            this.control = control;
        }

        /// <summary>
        /// This function generates the arguments of addControl: the new control and, if the
        /// control has an anchor, its position.
        /// </summary>
        override public void create()
        {
            javascript("new " + control.getControlType() + "()");

            if (control.getAnchor() != 0)
                javascript(", new GControlPosition(" + control.getAnchor() + ", new GSize(" + control.getOffset().width + "," + control.getOffset().height + "))");
        }
    }
}
