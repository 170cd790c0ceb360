namespace Maps
{
    /// <summary>
    /// The options of a marker. Options left at their defaults are not written to the script.
    /// </summary>
    public class MarkerOptions
    {
        /// <summary>
        /// The icon of the marker, null for the default icon.
        /// </summary>
        public Icon icon;
        public string title = "";
        public bool clickable = true;
        public bool draggable;
        public bool dragCrossMove;
        public bool bouncy;
        public int bounceGravity = 1;
    }
}
