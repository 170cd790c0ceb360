using WeifenLuo.WinFormsUI.Docking;

namespace TeldaTec.Win
{
    /// <summary>
    /// Opened from the navigation entry "Grossrinder" and with Return under Grosstiere.
    /// The window has no content yet.
    /// </summary>
    public class AuftraegerListe : DockContent
    {
        public AuftraegerListe(int art)
        {
            this.Name = "AuftraegerListe";
            this.TabText = "Großrinder";
            this.Text = "Großrinder";
        }
    }
}
