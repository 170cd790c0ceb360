using System;
using System.Data;
using System.Drawing.Printing;
using System.Windows.Forms;
using TeldaTec.Logik;

namespace TeldaTec.Win
{
    /// <summary>
    /// Opened from the navigation entry "Monatsrechnungen" and from WExport: the monthly invoices not
    /// yet printed or mailed (AuswahlMailSelect). "Drucken und mailen" mails each selected one that
    /// goes by mail to its address (Viewer.OpenMonatsmailrechnung) and prints the others on the
    /// default printer (Viewer.OpenMonatsreport); done, it leaves the list (Monatsdruck). A double
    /// click opens the invoice.
    /// </summary>
    public class MonatsRechnungListe : Liste
    {
        private ToolStripButton tDrucken;

        public MonatsRechnungListe()
            : base("Monatsrechnungsliste")
        {
            this.tDrucken = new System.Windows.Forms.ToolStripButton();
            this.tDrucken.Name = "tDrucken";
            this.tDrucken.Text = "Drucken und mailen";
            this.tDrucken.Click += new System.EventHandler(this.tDrucken_Click);
            this.tMenue.Items.Add(this.tDrucken);
            this.tMenue.Visible = true;
        }

        protected override DataTable Lesen()
        {
            return DBAccess.AuswahlMailSelect(0);
        }

        private void tDrucken_Click(object sender, EventArgs e)
        {
            foreach (DataGridViewRow zeile in gridDaten.SelectedRows)
            {
                DataRow row = ((DataRowView)zeile.DataBoundItem).Row;
                bool mail = Convert.ToString(row["Druckart"]) == "Mail" && Convert.ToString(row["Email"]) != "";
                using (Viewer viewer = new Viewer())
                {
                    if (mail) viewer.OpenMonatsmailrechnung(Id(zeile));
                    else viewer.OpenMonatsreport(Id(zeile), new PrinterSettings().PrinterName, true, true);
                }
                DBAccess.Monatsdruck(Id(zeile), mail ? "M" : "D");
            }
            AktualSuche();
        }

        protected override void Auswahl(DataGridViewRow zeile)
        {
            new Rechnungen(Id(zeile), 0).Show(DockPanel);
        }
    }
}
