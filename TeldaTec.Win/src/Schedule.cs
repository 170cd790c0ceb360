using System;
using System.Data;
using System.Windows.Forms;
using WeifenLuo.WinFormsUI.Docking;
using TeldaTec.Logik;

namespace TeldaTec.Win
{
    /// <summary>
    /// The calendar: the list of appointments. Its tab text starts with "Kale", which is how
    /// ToolNavigation finds an open calendar. "Neu" adds an appointment from the next full hour,
    /// "Speichern" stores what was added, changed or deleted and does the same in the clerk's Exchange
    /// calendar, "Exchange" takes over the Exchange appointments of the next 30 days; Enter in the search
    /// box lists the appointments whose subject, place or text hold the text.
    /// </summary>
    public partial class Schedule : DockContent
    {
        private DataTable termine;

        public Schedule()
        {
            InitializeComponent();
        }

        private void Schedule_Load(object sender, EventArgs e)
        {
            AktualSuche();
        }

        private void AktualSuche()
        {
            if (tMenueSucheText.Text == "")
                termine = DBAccess.KalenderSelectById(0);
            else
                termine = DBAccess.KalenderSelectByIdd(0, 0, tMenueSucheText.Text, "");
            gridDaten.DataSource = termine;
        }

        private void gridDaten_DataBindingComplete(object sender, DataGridViewBindingCompleteEventArgs e)
        {
            foreach (string spalte in new[] { "Id", "LastUpdate", "properties" })
                if (gridDaten.Columns.Contains(spalte)) gridDaten.Columns[spalte].Visible = false;
        }

        private void tMenueSucheText_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (e.KeyChar == '\r')
            {
                AktualSuche();
                e.Handled = true;
            }
        }

        private void tMainNew_Click(object sender, EventArgs e)
        {
            DataRow termin = termine.NewRow();
            termin["start"] = DateTime.Today.AddHours(DateTime.Now.Hour + 1);
            termin["End"] = ((DateTime)termin["start"]).AddHours(1);
            termin["Sa"] = Convert.ToInt64(Properties.Settings.Default.Sa);
            termine.Rows.Add(termin);
            gridDaten.CurrentCell = gridDaten.Rows[gridDaten.Rows.Count - 1].Cells["subject"];
            gridDaten.BeginEdit(true);
        }

        private void tMainSave_Click(object sender, EventArgs e)
        {
            gridDaten.EndEdit();
            this.Validate();
            // The clerk's Exchange calendar gets the same changes; an appointment is known there by its
            // Exchange Id once "Exchange" has taken it over, and is deleted by its start and subject.
            Excange exchange = new Excange();
            foreach (DataRow termin in termine.Rows)
            {
                if (termin.RowState == DataRowState.Added)
                    exchange.Excangeterminsp(termin["subject"].ToString(), termin["Location"].ToString(), (DateTime)termin["start"], (DateTime)termin["End"], "", termin["Body"].ToString());
                else if (termin.RowState == DataRowState.Modified && termin["properties"] != DBNull.Value)
                    exchange.Excangeterminupdate(termin["subject"].ToString(), termin["Location"].ToString(), (DateTime)termin["start"], (DateTime)termin["End"], "", termin["properties"].ToString());
                else if (termin.RowState == DataRowState.Deleted)
                    exchange.Excangetimrdelete((DateTime)termin["start", DataRowVersion.Original], termin["subject", DataRowVersion.Original].ToString());
            }
            DBAccess.FibuUpdateTable(termine, "Schedule", 0);
            AktualSuche();
        }

        private void tMainDelete_Click(object sender, EventArgs e)
        {
            if (gridDaten.CurrentRow == null) return;
            if (MessageBox.Show("Wollen Sie den Termin löschen?", "Löschen?", MessageBoxButtons.YesNo, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1) == DialogResult.Yes)
            {
                gridDaten.EndEdit();
                ((DataRowView)gridDaten.CurrentRow.DataBoundItem).Row.Delete();
                tMainSave_Click(sender, e);
            }
        }

        private void tMainExchange_Click(object sender, EventArgs e)
        {
            new Excange().Excangeterminaktu(DateTime.Today, 30);
            AktualSuche();
        }
    }
}
