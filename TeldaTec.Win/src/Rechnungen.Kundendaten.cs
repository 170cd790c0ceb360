/*
 * Handles edits on the invoice form's customer tab. The email boxes offer to copy a changed
 * address into the customer's serial-invoice record, and the save button writes customer data and
 * the net-invoice flag, then logs the change. Other handlers download an attached document over
 * FTPS, pass a combo selection to a stored procedure, and clear the accounting mark. Each SQL
 * statement is built as text from the form's id and box contents, with most quoted texts passed
 * through SqlText.
 */
using TeldaTec.Logik;
using TeldaTec.Win.Properties;
using System;
using System.ComponentModel;
using System.Data;
using System.Windows.Forms;
using WeifenLuo.WinFormsUI.Docking;
using System.Data.SqlClient;

namespace TeldaTec.Win
{
    public partial class Rechnungen : DockContent
    {
        /// <summary>
        /// Prepares a value for a single-quoted SQL literal by doubling each quote, so O'Neil
        /// becomes O''Neil; null gives an empty string.
        /// </summary>
        private static string SqlText(string s)
        {
            return s == null ? "" : s.Replace("'", "''");
        }

        private void c_Validating(object sender, System.ComponentModel.CancelEventArgs e)
        {
            // The union with the constant 'zzzz' gives the query a row even when the customer in
            // txtLieferId has no serial invoice, so that sentinel, like an empty email, means
            // there is nothing to update.
            string dd = DBAccess.SQLExstring("SELECT isnull( [email],'') FROM [dbo].[SerieRechnungen] ss  left outer join [dbo].[Serie] s on s.SerieId = ss.id where kundenid = '" + SqlText(txtLieferId.Text) + "' union select 'zzzz' as a order by a");
            if (dd != "zzzz" && dd != "")
            {
                DialogResult re = MessageBox.Show(dd + "  mit  " + c.Text + "  änderung in Serienrechnung übernehmen?", "E-Mail ?", MessageBoxButtons.YesNo, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1);
                if (re == DialogResult.Yes)
                {
                    // The series id is fetched only after the user agrees; the update then
                    // overwrites that series' email with the box text.
                    long idd = DBAccess.SQLEx("SELECT s.id FROM [dbo].[SerieRechnungen] ss  left outer join [dbo].[Serie] s on s.SerieId = ss.id where kundenid = '" + SqlText(txtLieferId.Text) + "'");
                    DBAccess.StatusSp("update [dbo].[Serie] set email ='" + SqlText(c.Text) + "' where id = " + idd);
                }
            }
        }

        private void txtEmail2_Validating(object sender, System.ComponentModel.CancelEventArgs e)
        {
            // Same check and update as c_Validating, but for the second email box.
            string dd = DBAccess.SQLExstring("SELECT isnull( [email],'') FROM [dbo].[SerieRechnungen] ss  left outer join [dbo].[Serie] s on s.SerieId = ss.id where kundenid = '" + SqlText(txtLieferId.Text) + "' union select 'zzzz' as a order by a");
            if (dd != "zzzz" && dd != "")
            {
                DialogResult re = MessageBox.Show(dd + "  mit  " + txtEmail2.Text + "  änderung in Serienrechnung übernehmen?", "E-Mail ?", MessageBoxButtons.YesNo, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1);
                if (re == DialogResult.Yes)
                {
                    long idd = DBAccess.SQLEx("SELECT s.id FROM [dbo].[SerieRechnungen] ss  left outer join [dbo].[Serie] s on s.SerieId = ss.id where kundenid = '" + SqlText(txtLieferId.Text) + "'");
                    DBAccess.StatusSp("update [dbo].[Serie] set email ='" + SqlText(txtEmail2.Text) + "' where id = " + idd);
                }
            }
        }

        private void button21_Click(object sender, EventArgs e)
        {
            // EndEdit pushes pending binding-source edits into kunden first, otherwise the table
            // update would miss the last edited field.
            bsrcKunden.EndEdit();
            DBAccess.KundenUpdateTable(kunden);
            ander = false;
            // bool.ToString yields True or False, passed unquoted with the invoice id and the
            // constant 5.
            DBAccess.StatusSp("[dbo].[Nettorechnung_kor]  " + id + ",5," + chkNettorechnung.Checked.ToString());
            // Logs the change with the current time, admin login and computer name; art carries
            // the same 5 as the call above.
            string zw = " Insert into EmailSp (Datum,Export,ArtId,Login,Pc,Druckart,art) values ('" + DateTime.Now + "','Kunden daten '," + id + ",'" + SqlText(Settings.Default.admin) + "','" + SqlText(SystemInformation.ComputerName.ToString()) + "','änderung',5)";
            DBAccess.StatusSp(zw);
            // The saved mwst setting follows the net-invoice box as the positions read it: "True" when checked.
            if (chkNettorechnung.Checked == true) Settings.Default.mwst = "True"; else Settings.Default.mwst = "False";
            Settings.Default.Save();
            // Reopens the detail grid for this invoice so it shows the state after the save.
            gridDetails.Open(RvsTyp.Rechnung, id, 1, 0, "0");
            MessageBox.Show(" UID - Nummer auf Rechnung übernommen");
        }

        private void toolStripButton33_Click(object sender, EventArgs e)
        {

            // Nothing happens unless a row is selected, and only the first selected row is
            // downloaded.
            if (datadocument.SelectedRows.Count > 0)
            {
                DataRow aktDokument = ((DataRowView)datadocument.SelectedRows[0].DataBoundItem).Row;
                SaveFileDialog f = new SaveFileDialog();
                f.Filter = "Dokument |*.pdf;*.doc;*.xls;*.xlsx;*.docx;*.JPG;*.jpg;*.cdr;*.zip;*.tif;*.eml;*.msg;*.bmp;*.txt;*.rtf;*.dxf;*.dwg;*.step";
                f.FileName = (string)aktDokument["name"];
                DialogResult res = f.ShowDialog();
                if (res == DialogResult.OK && f.FileName != "")
                {
                    FTPS myUploader = new FTPS();
                    // The progress window lives in a field and is recreated only when missing or
                    // disposed, as after the Close below.
                    if (fort == null || fort.IsDisposed == true)
                    {
                        fort = new Fortschritt("1", Convert.ToString(ti), "Download");
                        Application.DoEvents();
                    }
                    fort.Show();
                    Application.DoEvents();


                    // The remote path is the stored folder plus the document id, e.g. Pfad docs/
                    // and Id 42 give docs/42; the name column only fills the suggested local file
                    // name.
                    long idd = (long)aktDokument["Id"];
                    string iddstr = Convert.ToString(idd);
                    if (myUploader.GetFile((string)aktDokument["Pfad"] + iddstr, f.FileName) == false) MessageBox.Show("Fehler");
                    fort.Close();
                }
            }
        }

        private void cboSb_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Runs on every selection change, sending the selected value and the invoice id to
            // Lager_ander with the leading argument 4.
            DBAccess.StatusSp("Lager_ander 4," + cboSb.SelectedValue + "," + id);
        }

        private void buchhaltungLöschenToolStripMenuItem_Click(object sender, EventArgs e)
        {
            DialogResult re = MessageBox.Show("Buchhaltung löschen ?", "Buchhaltung?", MessageBoxButtons.YesNo, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1);
            if (re == DialogResult.Yes)
            {
                // Clears Buchhaltung for this invoice only after the Yes answer.
                DBAccess.StatusSp(" update Rechnungen set Buchhaltung  = NULL where id = " + id);
            }
        }

        /// <summary>
        /// Verwendete Ressourcen bereinigen.
        /// </summary>
        /// <param name="disposing">True, wenn verwaltete Ressourcen gelöscht werden sollen; andernfalls False.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

    }
}
