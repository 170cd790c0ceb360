using WeifenLuo.WinFormsUI.Docking;

namespace TeldaTec.Win
{
    /// <summary>
    /// Type of a navigation field that nothing assigns; the navigation opens MonatsRechnungListe for
    /// "Monatsrechnungen", which shows and prints the monthly invoices.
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
