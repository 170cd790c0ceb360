using WeifenLuo.WinFormsUI.Docking;

namespace TeldaTec.Win
{
    /// <summary>
    /// Opened from the navigation entry "EinstellungenZeit". The window has no content yet.
    /// </summary>
    public class EinstellungZeit : DockContent
    {
        public EinstellungZeit()
        {
            this.Name = "EinstellungZeit";
            this.TabText = "Einstellungen Zeit";
            this.Text = "Einstellungen Zeit";
        }
    }
}
