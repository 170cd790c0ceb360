namespace Maps
{
    /// <summary>
    /// A size in pixels.
    /// </summary>
    public class Size
    {
        public int width;
        public int height;

        public Size(int width, int height)
        {
            this.width = width;
            this.height = height;
        }
    }
}
