namespace TeldaTec.Win
{
    /// <summary>
    /// One icon of an IconPanel, carried in the Tag of its button.
    /// </summary>
    public class PanelIcon
    {
        public PanelIcon(string caption)
        {
            Caption = caption;
        }

        public string Caption { get; private set; }
    }
}
