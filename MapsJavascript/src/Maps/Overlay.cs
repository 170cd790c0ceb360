namespace Maps
{
    /// <summary>
    /// Something that is laid over the map, such as a marker.
    /// </summary>
    public abstract class Overlay
    {
        /// <summary>
        /// Whether the overlay has all it needs to be shown. Invalid overlays are left out of
        /// the map.
        /// </summary>
        public abstract bool isValid();
    }
}
