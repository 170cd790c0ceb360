/*
 * Handles the orders grid and the document download for a customer form. Pending grid edits are
 * saved to the database when the grid loses focus, and the table is then reloaded. The selected
 * document row is downloaded over FTPS to a file the user picks, with a progress window shown
 * during the transfer.
 */
using System;
using TeldaTec.Logik;
using System.Data;
using System.Data.SqlClient;
using System.Windows.Forms;
namespace TeldaTec.Win
{
    public partial class Kunde : global::WeifenLuo.WinFormsUI.Docking.DockContent
    {

        /// <summary>
        /// Commits pending grid and currency-manager edits first, so that typed values reach the
        /// DataTable before it is written back.
        /// </summary>
        private void speichernauf()
        {
            dataGridView1.EndEdit();
            CurrencyManager cm;
            cm = (CurrencyManager)this.BindingContext[this.dataGridView1.DataSource];
            cm.EndCurrentEdit();
            foreach (DataRow zeile in auftra.Rows)
            {
                // Deleted rows are skipped because reading fields of a deleted DataRow throws. Any
                // other row without this customer's number is assigned to the current customer.
                if ((zeile.RowState != DataRowState.Deleted) && ((zeile["Kundennr"] == DBNull.Value) || ((long)zeile["Kundennr"] != Id)))
                {                  
                    zeile["Kundennr"] = Id;
                }
            }
            dataGridView1.EndEdit();
            cm.EndCurrentEdit();
            DBAccess.FibuUpdateTable(auftra, "Jaltaro_Auf", 0);
            // Reloading replaces the DataTable object, so the ColumnChanged handler must be
            // attached again and the grid rebound.
            auftra = DBAccess.Abfragetable(" Select *  FROM [dbo].[1Aufträge1] where Kundennr = " + Id.ToString());
            auftra.ColumnChanged += auftra_ColumnChanged;
            dataGridView1.AutoGenerateColumns = false;
            dataGridView1.DataSource = auftra;
        }

        private void dataGridView1_Leave(object sender, EventArgs e)
        {
            speichernauf();
        }

        private void toolStripButton33_Click(object sender, EventArgs e)
        {
            if (datadocument.SelectedRows.Count > 0)
            {
                DataRow ro = ((DataRowView)datadocument.SelectedRows[0].DataBoundItem).Row;
                SaveFileDialog openFileDialog1 = new SaveFileDialog();
                openFileDialog1.Filter = "Dokument |*.pdf;*.doc;*.xls;*.xlsx;*.docx;*.JPG;*.jpg;*.cdr;*.zip;*.tif;*.eml;*.msg;*.bmp;*.txt;*.rtf;*.dxf;*.dwg;*.step";
                openFileDialog1.FileName = (string)ro["name"];
                DialogResult result = openFileDialog1.ShowDialog();
                if (result == DialogResult.OK && openFileDialog1.FileName != "")
                {
                    FTPS f = new FTPS();

                    // The progress window is reused unless it was never created or has been
                    // closed.
                    if (fort == null || fort.IsDisposed)
                    {
                        fort = new Fortschritt("1", Convert.ToString(ti), "Download");
                        // DoEvents lets the progress window paint before the blocking transfer
                        // starts.
                        Application.DoEvents();
                    }
                    fort.Show();
                    Application.DoEvents();
                    long i = (long)ro["Id"];
                    string s = Convert.ToString(i);

                    // The remote name is Pfad followed directly by the row Id. For example,
                    // "docs/" and 42 give "docs/42".
                    if (!f.GetFile((string)ro["Pfad"] + s, openFileDialog1.FileName)) MessageBox.Show("Fehler");
                    fort.Close();

                }
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
