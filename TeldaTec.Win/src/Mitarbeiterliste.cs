using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;
using TeldaTec.Logik;

namespace TeldaTec.Win
{
    /// <summary>
    /// Employee list: every employee of MitarbeiterSelectOverview, or those whose name or town holds the search
    /// text (Tools.GetSuchFilterSQLM). A double click opens the employee
    /// in Mitarbeiter, "Neu" a new one (the list is read again when the employee's window closes),
    /// "Löschen" deletes the selected one.
    /// </summary>
    public class Mitarbeiterliste : Suchliste
    {
        /// <summary>The columns the search looks in.</summary>
        private static readonly Dictionary<string, Suchfeld> felder = new Dictionary<string, Suchfeld> {
            { "Name1", Suchfeld.Alle }, { "Vorname", Suchfeld.Alle }, { "Ort", Suchfeld.Alle } };

        public Mitarbeiterliste()
            : base("Mitarbeiterliste")
        {
            Befehle(true, false, true);
        }

        protected override DataTable Lesen()
        {
            string suche = Tools.GetSuchFilterSQLM((DataTable)gridDaten.DataSource, tMenueSucheText.Text, "Alle", felder);
            return DBAccess.SelectOverviewmit(suche == "" ? "" : " WHERE " + suche);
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
