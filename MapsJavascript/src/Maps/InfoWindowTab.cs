namespace Maps
{
    /// <summary>
    /// A tab of a marker's info window.
    /// </summary>
    public class InfoWindowTab
    {
        string label;
        string content;

        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="label">the label of the tab</param>
        /// <param name="content">the HTML content of the tab</param>
        public InfoWindowTab(string label, string content)
        {
            this.label = label;
            this.content = content;
        }

        public string getLabel() { return label; }
        public string getContent() { return content; }
    }
}
