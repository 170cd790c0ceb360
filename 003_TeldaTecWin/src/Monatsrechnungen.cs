using WeifenLuo.WinFormsUI.Docking;

namespace TeldaTec.Win
{
    /// <summary>
    /// Type of a navigation field; the navigation opens MonatsRechnungListe for "Monatsrechnungen".
    /// The window has no content yet.
    /// </summary>
    public class Monatsrechnungen : DockContent
    {
        public Monatsrechnungen()
        {
            this.Name = "Monatsrechnungen";
            this.TabText = "Monatsrechnungen";
            this.Text = "Monatsrechnungen";
        }
    }
}
