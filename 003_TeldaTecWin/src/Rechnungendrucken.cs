using WeifenLuo.WinFormsUI.Docking;

namespace TeldaTec.Win
{
    /// <summary>
    /// Opened from the navigation entry "Rechnungendruck". The window has no content yet.
    /// </summary>
    public class Rechnungendrucken : DockContent
    {
        public Rechnungendrucken()
        {
            this.Name = "Rechnungendrucken";
            this.TabText = "Rechnungen drucken";
            this.Text = "Rechnungen drucken";
        }
    }
}
