namespace Maps
{
    /// <summary>
    /// Used to specify control anchors.
    /// </summary>
    public enum ControlAnchor {
        G_ANCHOR_TOP_RIGHT = 1,
        G_ANCHOR_TOP_LEFT = 2,
        G_ANCHOR_BOTTOM_RIGHT = 3,
        G_ANCHOR_BOTTOM_LEFT = 4
    }
    
    /// <summary>
    /// Used to specify map types.
    /// </summary>
    public enum MapType {
        /// <summary>
        /// The value 0 marks an unset or invalid map type. The other names match the map library's
        /// constants.
        /// </summary>
        G_INVALID_MAP = 0,
        G_NORMAL_MAP = 1,
        G_SATELLITE_MAP = 2,
        G_HYBRID_MAP = 3,
        G_DEFAULT_MAP_TYPES = 4
    }
}
