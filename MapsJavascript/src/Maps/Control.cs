namespace Maps
{
    /// <summary>
    /// A control on the map, such as "GSmallMapControl" or "GMapTypeControl".
    /// </summary>
    public class Control
    {
        string type;
        ControlAnchor anchor;
        Size offset;

        /// <summary>
        /// Constructor for a control at its default position.
        /// </summary>
        /// <param name="type">the name of the javascript control class</param>
        public Control(string type)
        {
            this.type = type;
        }

        /// <summary>
        /// Constructor for a control at the given corner, moved by offset.
        /// </summary>
        public Control(string type, ControlAnchor anchor, Size offset)
        {
            this.type = type;
            this.anchor = anchor;
            this.offset = offset;
        }

        public string getControlType() { return type; }

        /// <summary>
        /// The corner of the position, 0 for the default position.
        /// </summary>
        public ControlAnchor getAnchor() { return anchor; }
        public Size getOffset() { return offset; }
    }
}
