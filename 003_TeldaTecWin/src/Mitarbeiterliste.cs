using System.Data;
using System.Windows.Forms;
using TeldaTec.Logik;

namespace TeldaTec.Win
{
    /// <summary>
    /// Employee list: every employee of MitarbeiterSelectOverview. A double click opens the employee
    /// in Mitarbeiter, "Neu" a new one (the list is read again when the employee's window closes),
    /// "Löschen" deletes the selected one.
    /// </summary>
    public class Mitarbeiterliste : Liste
    {
        public Mitarbeiterliste()
            : base("Mitarbeiterliste")
        {
            Befehle(true, false, true);
        }

        protected override DataTable Lesen()
        {
            return DBAccess.SelectOverviewmit("");
        }

        protected override void Auswahl(DataGridViewRow zeile)
        {
            Oeffnen(new Mitarbeiter(Id(zeile), 0));
        }

        protected override void Neu()
        {
            Oeffnen(new Mitarbeiter(0, 0));
        }

        protected override bool Loeschen(DataGridViewRow zeile)
        {
            return DBAccess.MitarbeiterDeleteById(Id(zeile), LastUpdate(zeile));
        }

        private void Oeffnen(Mitarbeiter fenster)
        {
            fenster.FormClosed += delegate { if (!IsDisposed) AktualSuche(); };
            fenster.Show(DockPanel);
        }
    }
}
