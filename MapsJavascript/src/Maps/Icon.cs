using System.Collections;

namespace Maps
{
    /// <summary>
    /// A marker icon. Fields left null keep the value of the default icon. Sizes and anchors are
    /// written as given, e.g. "20, 34".
    /// </summary>
    public class Icon
    {
        public string image;
        public string shadow;
        public string iconSize;
        public string shadowSize;
        public string iconAnchor;
        public string infoWindowAnchor;
        public string printImage;
        public string mozPrintImage;
        public string printShadow;
        public string transparent;
        public ArrayList imageMap;
    }
}
