using System;
using System.Data;
using System.Windows.Forms;
using TeldaTec.Logik;
using WeifenLuo.WinFormsUI.Docking;

namespace TeldaTec.Win
{
    /// <summary>
    /// What the document forms (invoice, credit note, recurring invoice, till, invoice list) share:
    /// the customer picker, the print preview window and the choice lists bound to Id.
    /// </summary>
    internal static class Beleghilfe
    {
        /// <summary>
        /// The customer list opened as picker leaves the chosen customer's id in Settings.kundenid;
        /// that customer's row, or null when none was chosen.
        /// </summary>
        public static DataRow KundeAuswahl()
        {
            Kundenliste liste = new Kundenliste(-1);
            liste.WindowState = FormWindowState.Maximized;
            DataRow kunde = null;
            if (liste.ShowDialog() == DialogResult.OK && Properties.Settings.Default.kundenid != "")
                kunde = DBAccess.KundenSelectById(Convert.ToInt64(Properties.Settings.Default.kundenid), 0).Rows[0];
            Properties.Settings.Default.kundenid = "";
            liste.Close();
            return kunde;
        }

        /// <summary>
        /// The customer's address into the document row: with l "" as invoice address (KundenId and
        /// the address columns), with l "L" as delivery address (LieferId and the L columns).
        /// </summary>
        public static void Anschrift(DataRow row, DataRow kunde, string l)
        {
            row[l == "" ? "KundenId" : "LieferId"] = kunde["Id"];
            foreach (string spalte in new[] { "Firmenkunde", "Anrede", "Titel", "Name1", "Name2", "Vorname", "Strasse", "Plz", "Ort" })
                row[l + spalte] = kunde[spalte];
        }

        /// <summary>
        /// The preview window shown in dockPanel: the form's own one, or a new one where it has none
        /// or it was closed.
        /// </summary>
        public static Viewer Vorschau(Viewer viewer, DockPanel dockPanel)
        {
            if (viewer == null || viewer.IsDisposed) viewer = new Viewer();
            viewer.Show(dockPanel);
            return viewer;
        }

        /// <summary>
        /// A choice list of the rows of daten: the column anzeige is shown, Id is the value.
        /// </summary>
        public static void Auswahl(ComboBox cbo, string anzeige, object daten)
        {
            cbo.ValueMember = "Id";
            cbo.DisplayMember = anzeige;
            cbo.DataSource = daten;
        }

        /// <summary>
        /// The choice lists of delivery terms, payment terms and clerks of a document.
        /// </summary>
        public static void Bedingungen(ComboBox cboLb, ComboBox cboZb, ComboBox cboSb)
        {
            Auswahl(cboLb, "Name", DBAccess.LieferbedingungenSelect());
            Auswahl(cboZb, "Name", DBAccess.ZahlungsbedingungenSelect());
            Auswahl(cboSb, "Name", DBAccess.SachbearbeiterSelectInfo(true));
        }
    }
}
