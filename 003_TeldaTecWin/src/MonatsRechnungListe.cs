using WeifenLuo.WinFormsUI.Docking;

namespace TeldaTec.Win
{
    /// <summary>
    /// Opened from the navigation entry "Monatsrechnungen" and from WExport.
    /// The window has no content yet.
    /// </summary>
    public class MonatsRechnungListe : DockContent
    {
        public MonatsRechnungListe()
        {
            this.Name = "MonatsRechnungListe";
            this.TabText = "Monatsrechnungsliste";
            this.Text = "Monatsrechnungsliste";
        }
    }
}
