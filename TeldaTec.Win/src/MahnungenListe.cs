using System;
using System.Data;
using System.Drawing.Printing;
using System.Windows.Forms;
using TeldaTec.Logik;

namespace TeldaTec.Win
{
    /// <summary>
    /// Dunning list: every printed invoice not yet paid of MahnungenSelectOverview, with the level of
    /// its reminders. "Mahnen" raises the selected invoice's level and prints the letter of that level
    /// for its customer on the default printer: a payment reminder first, then dunning letters 1 to 3
    /// (MahnungenDatumSp, Viewer.OpenMahnungSer); "Bezahlt" takes it out of dunning as paid
    /// (Mahnung1). A double click opens the invoice.
    /// </summary>
    public class MahnungenListe : Liste
    {
        private ToolStripButton tMahnen;
        private ToolStripButton tBezahlt;

        public MahnungenListe(int art)
            : base("Mahnungen")
        {
            this.tMahnen = new System.Windows.Forms.ToolStripButton();
            this.tBezahlt = new System.Windows.Forms.ToolStripButton();
            this.tMahnen.Name = "tMahnen";
            this.tMahnen.Text = "Mahnen";
            this.tMahnen.Click += new System.EventHandler(this.tMahnen_Click);
            this.tBezahlt.Name = "tBezahlt";
            this.tBezahlt.Text = "Bezahlt";
            this.tBezahlt.Click += new System.EventHandler(this.tBezahlt_Click);
            this.tMenue.Items.AddRange(new System.Windows.Forms.ToolStripItem[] { this.tMahnen, this.tBezahlt });
            this.tMenue.Visible = true;
        }

        protected override DataTable Lesen()
        {
            return DBAccess.MahnungenSelectOverview();
        }

        /// <summary>
        /// The next level: an invoice not yet in dunning gets its payment reminder date (and status);
        /// the letter of the level, printed, gives the date of the level to the customer's invoices in
        /// dunning.
        /// </summary>
        private void tMahnen_Click(object sender, EventArgs e)
        {
            if (gridDaten.CurrentRow == null) return;
            DataRow row = ((DataRowView)gridDaten.CurrentRow.DataBoundItem).Row;
            string stufe = Convert.ToString(Math.Min(Convert.ToInt32(row["Stufe"]) + 1, 4));
            if (stufe == "1") DBAccess.MahnungenDatumSp((long)row["Id"], stufe);
            using (Viewer viewer = new Viewer())
                viewer.OpenMahnungSer((long)row["KundenId"], stufe, new PrinterSettings().PrinterName);
            AktualSuche();
        }

        private void tBezahlt_Click(object sender, EventArgs e)
        {
            if (gridDaten.CurrentRow == null) return;
            DBAccess.Mahnung1(Id(gridDaten.CurrentRow), "1");
            AktualSuche();
        }

        protected override void Auswahl(DataGridViewRow zeile)
        {
            new Rechnungen(Id(zeile), 0).Show(DockPanel);
        }
    }
}
