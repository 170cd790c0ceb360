using System;
using System.Data;
using System.Windows.Forms;
using TeldaTec.Logik;

namespace TeldaTec.Win
{
    /// <summary>
    /// Opened from the invoice list's menu "ELBA verbuchen": the imported ELBA lines not yet booked, each with
    /// the invoice its text names (Elba_zuordnung); "Verbuchen" books the payments to those invoices.
    /// </summary>
    public class Elba_Verbuchen : Liste
    {
        private ToolStripButton tMenueVerbuchen;

        public Elba_Verbuchen()
            : base("Elba verbuchen")
        {
            this.tMenueVerbuchen = new System.Windows.Forms.ToolStripButton();
            this.tMenueVerbuchen.Name = "tMenueVerbuchen";
            this.tMenueVerbuchen.Text = "Verbuchen";
            this.tMenueVerbuchen.Click += new System.EventHandler(this.tMenueVerbuchen_Click);
            this.tMenue.Items.Add(this.tMenueVerbuchen);
            this.tMenue.Visible = true;
        }

        protected override DataTable Lesen()
        {
            DBAccess.StatusSp(" [dbo].[Elba_zuordnung] ");
            return DBAccess.Abfragetable("SELECT e.Id, e.Datum, e.Text, e.Betrag, r.RNummer, r.Name1, x.Betragsk AS Rechnungsbetrag "
                + "FROM [dbo].[Elba_File] e LEFT OUTER JOIN [dbo].[Elba_Rechungid] x ON x.ElbaId = e.Id "
                + "LEFT OUTER JOIN [dbo].[Rechnungen] r ON r.Id = x.Rechnungid WHERE e.verbucht IS NULL ORDER BY e.Datum, e.Id");
        }

        private void tMenueVerbuchen_Click(object sender, EventArgs e)
        {
            DBAccess.StatusSp("[dbo].[Elba_Verbuchen] ");
            AktualSuche();
        }
    }
}
