using WeifenLuo.WinFormsUI.Docking;

namespace TeldaTec.Win
{
    /// <summary>
    /// Opened from the navigation entry "Provision". The window has no content yet.
    /// </summary>
    public class Provisionliste : DockContent
    {
        public Provisionliste()
        {
            this.Name = "Provisionliste";
            this.TabText = "Provisionsliste";
            this.Text = "Provisionsliste";
        }
    }
}
