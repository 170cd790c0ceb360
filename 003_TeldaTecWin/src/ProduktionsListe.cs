using WeifenLuo.WinFormsUI.Docking;

namespace TeldaTec.Win
{
    /// <summary>
    /// Opened from the navigation entry "ProduktionsListe". The window has no content yet.
    /// </summary>
    public class ProduktionsListe : DockContent
    {
        public ProduktionsListe()
        {
            this.Name = "ProduktionsListe";
            this.TabText = "Produktionsliste";
            this.Text = "Produktionsliste";
        }
    }
}
