using WeifenLuo.WinFormsUI.Docking;

namespace TeldaTec.Win
{
    /// <summary>
    /// Opened from the navigation entry "Bestellung" and "Bestell-Liste". The window has no content yet.
    /// </summary>
    public class Bestellvorschlag : DockContent
    {
        public Bestellvorschlag()
        {
            this.Name = "Bestellvorschlag";
            this.TabText = "Bestellvorschlag";
            this.Text = "Bestellvorschlag";
        }
    }
}
