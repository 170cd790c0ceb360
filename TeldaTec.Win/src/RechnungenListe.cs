/*
 * Handles the invoice list's menu and toolbar actions. These cover recording payments for one or
 * several selected grid rows, printing invoices, receipts and reminders, and dialing a customer's
 * stored numbers. They also save and restore the column layout and export pain.008 direct-debit
 * XML for the selection. Handlers read the selected rows of gridDaten, either through cell indexes
 * and column names or through the bound DataRow, write through DBAccess, and often call
 * AktualSuche to reload the list. The context menu's Opening handler must run before the reminder
 * handlers, since it stores the invoice id in KundeIdd and fills the Telefon table they rely on.
 */
#pragma warning disable IDE1006 // Benennungsstile
using System;
using System.ComponentModel;
using System.Data;
using System.Windows.Forms;
using WeifenLuo.WinFormsUI.Docking;
using TeldaTec.Logik;
using TeldaTec.Win.Fibu;
using System.Net;
using System.IO;
using TeldaTec.Win.Properties;
#pragma warning restore IDE1006 // Benennungsstile

namespace TeldaTec.Win
{
    public partial class RechnungenListe : DockContent
    {
        /// <summary>
        /// Records an incoming payment. With more than one row selected, the sums of cell 24 and
        /// cell 28 are offered in a date dialog, and each selected row with a positive amount gets
        /// a Bezahlt row plus status updates. Otherwise the first selected row goes to Bezahlung,
        /// so at least one row must be selected. Example: two rows with 100 and 50 in cell 24 pass
        /// 150 as betrag.
        /// </summary>
        private void zahlungseingangToolStripMenuItem_Click(object sender, EventArgs e)
        {
            float betrag = 0;
            float rabatt = 0;
            int Kasse = 0;
            bool ua;
            foreach (DataGridViewRow row in gridDaten.SelectedRows)
            {
                // Cells are addressed by column index, so inserting or removing a grid column
                // before 24 or 28 changes which values are summed and paid.
                betrag += Convert.ToSingle(row.Cells[24].Value);
                rabatt += Convert.ToSingle(row.Cells[28].Value);
            }
            if (gridDaten.SelectedRows.Count > 1)
            {
                
                // The dialog gets both totals, and its returned betrag is compared below with the
                // discount total to choose which column each row pays.
                KDateTimeForm form = new KDateTimeForm(betrag, rabatt);
                string d = "";
                if (form.ShowDialog() == DialogResult.OK)
                {
                    // Only the first ten characters of the date's string form are kept, which is
                    // the date part when the current culture's short date is ten characters long;
                    // this text is placed straight into the SQL.
                    d = Convert.ToString(form.d).Substring(0, 10);
                    // Kasse 0 stands for cash and 2 for bank; only the Kasse > 1 test inside the
                    // loop reads it.
                    if (form.bar)
                        Kasse = 0;
                    else
                        Kasse = 2;
                    foreach (DataGridViewRow row in gridDaten.SelectedRows)
                    {
                        int rechnungsid = Convert.ToInt32(row.Cells[1].Value);
                        // The defaults describe a cash payment (Bar flag 1, Bank flag 0); a bank
                        // payment swaps the two flags and the Zahlungsart text.
                        string Art = "Bar";
                        string ba = "0";
                        string ka = "1";
                        if (Kasse > 1)
                        {
                            Art = "Bank";
                            ba = "1";
                            ka = "0";
                        }
                        // If the dialog returned exactly the discount total, each row pays its
                        // discounted amount from cell 28; any other value makes each row pay its
                        // full amount from cell 24. The summed betrag is overwritten here row by
                        // row.
                        if (form.betrag != rabatt)
                            betrag = Convert.ToSingle(row.Cells[24].Value);
                        else
                            betrag = Convert.ToSingle(row.Cells[28].Value);
                        // Rows whose amount is zero or negative are skipped, so they get no
                        // payment row and keep their status.
                        if (betrag > 0)
                        {


                            var labmount = betrag.ToString().Replace(",", ".");
                            // float.ToString follows the current culture, so a decimal comma is
                            // turned into a point for SQL, e.g. 12,5 becomes '12.5'. The same
                            // amount is written as both payment and invoice amount, with geschenkt
                            // 0.
                            var l = " insert into Bezahlt (RechnungId,Datum,Zahlungsart,Zahlungsbetrag,Rechnungsbetrag,geschenkt) values ( " + rechnungsid + ",'" + d + "','" + Art + "','" + betrag.ToString().Replace(",", ".") + "','" + betrag.ToString().Replace(",", ".") + "',0)";
                            // A failed insert only shows a message; the status update below still
                            // runs for this row.
                            if (!DBAccess.RechnungenBezahlung(l))
                                MessageBox.Show("Speichern fehlgeschlagen ");
                            // One batch sets the invoice to status 5 with ZahlungsbedingungId 68,
                            // the payment date and the bank/cash flags, and also sets offers and
                            // delivery notes that point to it through RechnungWId to status 5.
                            l = "update rechnungen set StatusId = 5, ZahlungsbedingungId = 68,ZDatum = '" + d + "' ,Bank = " + ba + ",Bar = " + ka + " where   Id = " + rechnungsid +
                                "; update Angebote set StatusId = 5 where RechnungWId = " + rechnungsid + " ; update Lieferscheine set statusid = 5 where RechnungWId = " + rechnungsid;
                            if (!DBAccess.RechnungenBezahlung(l))
                                MessageBox.Show("Speichern fehlgeschlagen ");


                        }
                    }
                }
                // Still inside the multi-row branch: whether or not the dialog was confirmed, the
                // list is reloaded and the search-field selector is reset to its first entry.
                AktualSuche();
            tMenueSucheWo.SelectedIndex = 0;
            }
            else
            Bezahlung(((DataRowView)gridDaten.SelectedRows[0].DataBoundItem).Row);
        }
        private void rechnungFreischaltenToolStripMenuItem_Click(object sender, EventArgs e)
        {
           // Acts on the first selected row only.
           frei(((DataRowView)gridDaten.SelectedRows[0].DataBoundItem).Row);
        }

        private void tMenueSucheText_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Enter clears Monas and runs the search; setting Handled keeps the text box from
            // processing the Enter character itself.
            if (e.KeyChar=='\r')
            {
                Monas = "";
                AktualSuche();
                e.Handled = true;

            }
        }
        private void tMainColSave_Click(object sender, EventArgs e)
        {
            ColSettingsSave();


        }

        /// <summary>
        /// Shared handler for the column-visibility menu items: each item's Tag holds a column
        /// name, and the item's Checked state becomes that column's Visible flag.
        /// </summary>
        void item_Click(object sender, EventArgs e)
        {
            ToolStripMenuItem item = (ToolStripMenuItem)sender;
            gridDaten.Columns[item.Tag.ToString()].Visible = item.Checked;
        }
        /// <summary>
        /// Restores visibility and width of each column from Einstellungen, with keys built as
        /// chefl + column name + "Visible" or "Width". A column with no stored visibility keeps its
        /// designer settings, and a stored width is applied only to columns stored as visible;
        /// widths come back as float and are rounded by Convert.ToInt32.
        /// </summary>
        public void ColSettingsLoad()
        {

          
            foreach (DataGridViewColumn col in this.gridDaten.Columns)
            {

                if (Einstellungen.Instance.Laden(chefl + col.Name + "Visible", out bool visible))
                {
                    col.Visible = visible;
                    if (col.Name == "rSummeDB")
                    {
                    }
                    if (col.Name == "rSummepr")
                    {
                    }

                    if (visible)
                    {
                        if (Einstellungen.Instance.Laden(chefl + col.Name + "Width", out float width))
                            col.Width = Convert.ToInt32(width);
                    }
                }

            }

        }
        /// <summary>
        /// Writes width and visibility of each column except rcolId and rcolSetId, so those two
        /// keep their designer state on the next load. The int width is stored as float because
        /// ColSettingsLoad reads it back as float.
        /// </summary>
        public void ColSettingsSave()
        {         

            foreach (DataGridViewColumn col in this.gridDaten.Columns)
            {
                if (col.Name != "rcolId" && col.Name != "rcolSetId")
                {
                    Einstellungen.Instance.Speichern(chefl + col.Name + "Width", (float)Convert.ToInt32(col.Width));
                    Einstellungen.Instance.Speichern(chefl + col.Name + "Visible", col.Visible);
                }
            }
        }


        private void d1_ValueChanged(object sender, EventArgs e)
        {
            // While erste is true, changes to the date picker do not trigger a search; afterwards
            // every change reloads the list.
            if (!erste)
                AktualSuche();
        }

        private void d2_ValueChanged(object sender, EventArgs e)
        {
            if (!erste)
                AktualSuche();
        }
        /// <summary>
        /// Opens the customer form for the row's KundenId as docked content; the value is unboxed
        /// directly, so the column must hold a long.
        /// </summary>
        private void OpenKunde(DataRow row)
        {
            Kunde neu = new Kunde((long)row["KundenId"],0);
            neu.Show(DockPanel);

        }
        private void kundendetailsToolStripMenuItem_Click(object sender, EventArgs e)
        {
            OpenKunde(((DataRowView)gridDaten.SelectedRows[0].DataBoundItem).Row);

        }
        /// <summary>
        /// Rebuilds the four reminder items for the given invoice. All are first disabled and reset
        /// to their bare captions. Only when StatusId is above 3 and DBAccess.Mahnung returns at
        /// least one row do captions get the stored dates and items become enabled.
        /// </summary>
        private void OpenMahnung(DataRow row)
        {
           
            maToolStripMenuItem.Enabled = false;
            mahnung2ToolStripMenuItem.Enabled = false;
            mahnung1ToolStripMenuItem.Enabled = false;
            zahlungerrinnerungToolStripMenuItem.Text = "Zahlungserrinnerung  ";
            mahnung1ToolStripMenuItem.Text = "Mahnung1   ";
            mahnung2ToolStripMenuItem.Text = "Mahnung2   ";
            maToolStripMenuItem.Text = "Mahnung3   ";
            zahlungerrinnerungToolStripMenuItem.Enabled = false;

            // The row's ID is kept in KundeIdd for the reminder click handlers. The Telefon field
            // is shared with OpenTelefon, which replaces this table with the customer's numbers
            // when dialing is configured.
            KundeIdd = (long)row["ID"];
            Telefon = DBAccess.Mahnung(KundeIdd);

            if (Convert.ToInt16(row["StatusId"]) > 3&& Telefon.Rows.Count>0)
            {


                var v1m1 = "";
                var m2m1 = "";
                var m3m1 = "";
                var m4m1 = "";
                // Each of m1 to m4 is cut to the first ten characters of its string form, the date
                // part; a null value leaves the empty string.
                if (Telefon.Rows[0]["m1"] != DBNull.Value)
                {
                    v1m1 = Convert.ToString(Telefon.Rows[0]["m1"]).Substring(0, 10);
                }
                if (Telefon.Rows[0]["m2"] != DBNull.Value)
                {
                    m2m1 = Convert.ToString(Telefon.Rows[0]["m2"]).Substring(0, 10);
                }
                if (Telefon.Rows[0]["m3"] != DBNull.Value)
                {
                    m3m1 = Convert.ToString(Telefon.Rows[0]["m3"]).Substring(0, 10);
                }
                if (Telefon.Rows[0]["m4"] != DBNull.Value)
                {
                    m4m1 = Convert.ToString(Telefon.Rows[0]["m4"]).Substring(0, 10);
                }
                zahlungerrinnerungToolStripMenuItem.Text = "Zahlungserrinnerung  " + v1m1;

                // The captions are shifted by one stage: Mahnung1 shows m2 and depends on
                // MahnDatum2, Mahnung2 shows m3 with MahnDatum3, and Mahnung3 shows m4 with
                // MahnDatum4. The date is added only if the invoice row's own column is set.
                if (row["MahnDatum2"] != DBNull.Value)
                {
                   mahnung1ToolStripMenuItem.Text = "Mahnung1   " + m2m1;
                }
                else
                {
                    mahnung1ToolStripMenuItem.Text = "Mahnung1   ";
                }
                if (row["MahnDatum3"] != DBNull.Value)
                {
                    mahnung2ToolStripMenuItem.Text = "Mahnung2   " + m3m1;
                }
                else
                {
                    mahnung2ToolStripMenuItem.Text = "Mahnung2   ";
                }
                if (row["MahnDatum4"] != DBNull.Value)
                {
                    maToolStripMenuItem.Text = "Mahnung3   " + m4m1;
                }
                else
                {
                    maToolStripMenuItem.Text = "Mahnung3   ";
                }

                // This test repeats the block's entry condition, so the payment reminder is
                // enabled whenever the block runs.
                if (Convert.ToInt16(row["StatusId"]) > 3)
                zahlungerrinnerungToolStripMenuItem.Enabled = true;

                // A stage is enabled once now is on or after its date. Each stage has two tests,
                // one gated by the invoice row's MahnDatum column and one by the looked-up date
                // alone, and either is enough. Example: m2 one day in the past enables Mahnung1
                // even if MahnDatum2 is null.
                if ((row["MahnDatum2"] != DBNull.Value)&& DateTime.Now>= Convert.ToDateTime(m2m1))
                    mahnung1ToolStripMenuItem.Enabled = true;

                if (m2m1 !="" && DateTime.Now >= Convert.ToDateTime(m2m1))
                    mahnung1ToolStripMenuItem.Enabled = true;

                if ((row["MahnDatum3"] != DBNull.Value) && DateTime.Now >= Convert.ToDateTime(m3m1))
                    mahnung2ToolStripMenuItem.Enabled = true;

                if (m3m1 != "" && DateTime.Now >= Convert.ToDateTime(m3m1))
                    mahnung2ToolStripMenuItem.Enabled = true;

                if ((row["MahnDatum4"] != DBNull.Value) && DateTime.Now >= Convert.ToDateTime(m4m1))
                    maToolStripMenuItem.Enabled = true;



                if (m4m1 != "" && DateTime.Now >= Convert.ToDateTime(m4m1))
                    maToolStripMenuItem.Enabled = true;

            }
        }

        /// <summary>
        /// Shows the call submenu when a non-empty dial prefix is stored under Tel1s plus the Sa
        /// setting. It then loads the customer's three numbers and hides each entry whose text is
        /// empty. An empty Telefon1 shows a placeholder text that the click handler checks before
        /// dialing.
        /// </summary>
        private void OpenTelefon(DataRow row)
        {
            var k = "";
            // The else below belongs to the inner test: an empty stored prefix hides the call
            // menu, while a missing key leaves its visibility as it was.
            if (Einstellungen.Instance.Laden("Tel1s" + Properties.Settings.Default.Sa,out k))
                if (k != "")
                {
                    anrufenToolStripMenuItem.Visible = true;
                    Telefon = DBAccess.Telefon((long)row["KundenId"]);
                    // Only Rows[0] is read, so the lookup must return at least one row for this
                    // customer.
                    if (Convert.ToString(Telefon.Rows[0]["Telefon1"]) == "")
                        telefonToolStripMenuItem.Text = "Keine Nummer Hinterlegt";
                    else
                        telefonToolStripMenuItem.Text = Convert.ToString(Telefon.Rows[0]["Telefon1"]);
                    telefon3ToolStripMenuItem.Text = Convert.ToString(Telefon.Rows[0]["Telefon2"]);
                    toolStripMenuItem2.Text = Convert.ToString(Telefon.Rows[0]["Telefon3"]);
                    if (telefonToolStripMenuItem.Text == "")
                        telefonToolStripMenuItem.Visible = false;
                    else
                        telefonToolStripMenuItem.Visible = true;
                    if (telefon3ToolStripMenuItem.Text == "")
                        telefon3ToolStripMenuItem.Visible = false;
                    else
                        telefon3ToolStripMenuItem.Visible = true;
                    if (toolStripMenuItem2.Text == "")
                        toolStripMenuItem2.Visible = false;
                    else
                        toolStripMenuItem2.Visible = true;
            }
                else
                {
                anrufenToolStripMenuItem.Visible = false;
                }
           
        }
        /// <summary>
        /// Builds the dial URL. It strips dots, dashes, slashes, spaces and parentheses from the
        /// number and puts the result between the Tel1s and Tel2s settings for the current Sa
        /// value. Example: with prefix P and suffix S, "(01) 234-56" becomes P + "0123456" + S. The
        /// results of Laden are ignored, so whatever it assigns to the out values is used.
        /// </summary>
        public string telefon(string Tel)
        {
        
            string tel1,tel2;
            string stel = Tel;
            stel = stel.Replace(".", "");
            stel = stel.Replace("-", "");
            stel = stel.Replace("/", "");
            stel = stel.Replace(" ", "");
            stel = stel.Replace("(", "");
            stel = stel.Replace(")", "");

            if (Einstellungen.Instance.Laden("Tel1s" + Properties.Settings.Default.Sa, out tel1))
            {
            }
            if (Einstellungen.Instance.Laden("Tel2s" + Properties.Settings.Default.Sa, out tel2))
            {
            }


            return tel1 + stel + tel2;
        }
        /// <summary>
        /// Dials by sending an HTTP GET to the built URL. Every "+43" in the whole URL, prefix and
        /// suffix included, is replaced by "0" first. The response is discarded, and any exception,
        /// such as an unreachable server, is swallowed with no message.
        /// </summary>
        private void telefonToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (telefonToolStripMenuItem.Text != "Keine Nummer Hinterlegt")
            {
                string tel = telefon(telefonToolStripMenuItem.Text);
                try
                {
                    {
                        WebClient client = new WebClient();
                        client.DownloadData(tel = tel.Replace("+43", "0"));
                        client.Dispose();
                    }
                }

                catch (Exception error)
                {


                }
            }
        }

        /// <summary>
        /// Same dialing path as the first number, for the second stored number.
        /// </summary>
        private void telefon3ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (telefon3ToolStripMenuItem.Text != "Keine Nummer Hinterlegt")
            {
                string tel = telefon(telefon3ToolStripMenuItem.Text);
                try
                {
                    {
                        WebClient client = new WebClient();
                        client.DownloadData(tel = tel.Replace("+43", "0"));
                        client.Dispose();
                    }
                }
                catch (Exception error)
                {


                }
            }
        }

        /// <summary>
        /// Same dialing path for the third stored number.
        /// </summary>
        private void toolStripMenuItem2_Click(object sender, EventArgs e)
        {
            if (toolStripMenuItem2.Text != "Keine Nummer Hinterlegt")
            {
                string tel = telefon(toolStripMenuItem2.Text);
                try
                {
                    {
                        WebClient client = new WebClient();
                        client.DownloadData(tel = tel.Replace("+43", "0"));
                        client.Dispose();
                    }
                }
                catch (Exception error)
                {

                }
            }
        }

        private void tMenueSucheWo_TextChanged(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Prints reminder stage "2" for the invoice in KundeIdd, which the last context-menu
        /// opening set. An empty gridDetails blocks printing. With the report setting, a modal
        /// FlexViewer is used and an OK result closes this list. Otherwise the docked Viewer is
        /// reused, or recreated if disposed. The list is reloaded afterwards.
        /// </summary>
        private void mahnung1ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (gridDetails.RowCount == 0)
            {
                string caption = "Keine Daten?";
                string message = "Keine Daten zum Anzeigen, bitte mindest eine Position erfassen!";
                //Set Button
                MessageBoxButtons buttons = MessageBoxButtons.OK;
                //Show MessageBox
                DialogResult result = MessageBox.Show(message, caption, buttons, MessageBoxIcon.Exclamation);
            }
            else
            {
                if (Properties.Settings.Default.report)
                {
                    FlexViewer flex = new FlexViewer();
                    flex.OpenMahnungr(KundeIdd, "2");
                    if (flex.ShowDialog() == DialogResult.OK)
                    {
                        Close();

                    }

                }
                else
                {
                    if (viewer == null || viewer.IsDisposed)
                    viewer = new Viewer();

                    viewer.Show(DockPanel);
                    viewer.OpenMahnungr(KundeIdd, "2");
                }
                AktualSuche();
            }
            
        }
        /// <summary>
        /// Stage "1", the payment reminder; unlike the other stages, an OK from FlexViewer leaves
        /// this list open.
        /// </summary>
        private void zahlungerrinnerungToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (gridDetails.RowCount == 0)
            {
                string caption = "Keine Daten?";
                string message = "Keine Daten zum Anzeigen, bitte mindest eine Position erfassen!";
                //Set Button
                MessageBoxButtons buttons = MessageBoxButtons.OK;
                //Show MessageBox
                DialogResult result = MessageBox.Show(message, caption, buttons, MessageBoxIcon.Exclamation);
            }
            else
            {
                if (Properties.Settings.Default.report)
                {
                    FlexViewer flex = new FlexViewer();
                    flex.OpenMahnungr(KundeIdd, "1");
                    if (flex.ShowDialog() == DialogResult.OK)
                    {
                

                    }

                }
                else
                {
                    if (viewer == null || viewer.IsDisposed)
                        viewer = new Viewer();
                    viewer.Show(DockPanel);
                    viewer.OpenMahnungr(KundeIdd, "1");
                }
                AktualSuche();
            }
        }

        /// <summary>
        /// Stage "3", with the same checks and viewer choice; an OK from FlexViewer closes this
        /// list.
        /// </summary>
        private void mahnung2ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (gridDetails.RowCount == 0)
            {
                string caption = "Keine Daten?";
                string message = "Keine Daten zum Anzeigen, bitte mindest eine Position erfassen!";
                //Set Button
                MessageBoxButtons buttons = MessageBoxButtons.OK;
                //Show MessageBox
                DialogResult result = MessageBox.Show(message, caption, buttons, MessageBoxIcon.Exclamation);
            }
            else
            {
                if (Properties.Settings.Default.report)
                {
                    FlexViewer flex = new FlexViewer();
                    flex.OpenMahnungr(KundeIdd, "3");
                    if (flex.ShowDialog() == DialogResult.OK)
                    {
                        Close();

                    }

                }
                else
                {
                    if (viewer == null || viewer.IsDisposed)
                        viewer = new Viewer();
                    viewer.Show(DockPanel);
                    viewer.OpenMahnungr(KundeIdd, "3");
                }
                AktualSuche();
            }
            
        }

        /// <summary>
        /// Stage "4", with the same checks and viewer choice; an OK from FlexViewer closes this
        /// list.
        /// </summary>
        private void maToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (gridDetails.RowCount == 0)
            {
                string caption = "Keine Daten?";
                string message = "Keine Daten zum Anzeigen, bitte mindest eine Position erfassen!";
                //Set Button
                MessageBoxButtons buttons = MessageBoxButtons.OK;
                //Show MessageBox
                DialogResult result = MessageBox.Show(message, caption, buttons, MessageBoxIcon.Exclamation);
            }
            else
            {
                if (Properties.Settings.Default.report)
                {
                    FlexViewer flex = new FlexViewer();
                    flex.OpenMahnungr(KundeIdd, "4");
                    if (flex.ShowDialog() == DialogResult.OK)
                    {
                        Close();

                    }

                }
                else
                {

                    if (viewer == null || viewer.IsDisposed)
                        viewer = new Viewer();
                    viewer.Show(DockPanel);
             
                        viewer.OpenMahnungr(KundeIdd, "4");              
                }
                AktualSuche();
            }
        }

        /// <summary>
        /// A right click on a data row switches the grid to single selection and selects the
        /// clicked cell, so the context menu acts on that row. Header clicks (row index -1) change
        /// nothing. MultiSelect stays off after this handler.
        /// </summary>
        private void gridDaten_CellMouseClick(object sender, DataGridViewCellMouseEventArgs e)
        {
            if (e.Button == MouseButtons.Right)
            {
                if (e.RowIndex > -1)
                {
                    gridDaten.MultiSelect = false;
                    gridDaten[e.ColumnIndex, e.RowIndex].Selected = true;
                }
            }
        }

        private void cListe_Opening(object sender, CancelEventArgs e)
        {
            // The reminder items and the customer's numbers to dial are rebuilt from the first
            // selected row each time the context menu opens.
            OpenMahnung(((DataRowView)gridDaten.SelectedRows[0].DataBoundItem).Row);
            // Both calls index SelectedRows[0], so opening the menu needs a selected row.
            OpenTelefon(((DataRowView)gridDaten.SelectedRows[0].DataBoundItem).Row);
        }




        /// <summary>
        /// "Mahnwesen" opens the dunning list; its items print the invoice's reminders.
        /// </summary>
        private void mahnwesenToolStripMenuItem_Click(object sender, EventArgs e)
        {
            new MahnungenListe(10).Show(DockPanel);
        }

        /// <summary>
        /// Prints invoices. With several rows selected, each row's rcolId goes either to a new
        /// FlexViewer per row (report setting, called with true and 5) or to the shared Viewer with
        /// false. With one row, a checked (geprüft) invoice is printed directly after an optional
        /// print-date change, and an unchecked one goes to Print.
        /// </summary>
        private void toolStripButton6_Click(object sender, EventArgs e)
        {
            if (gridDaten.SelectedRows.Count > 1)
            {
                if (viewer == null || viewer.IsDisposed)
                    viewer = new Viewer();
                foreach (DataGridViewRow row in gridDaten.SelectedRows)
                {
                    if (Properties.Settings.Default.report)
                    {
                        FlexViewer flex = new FlexViewer();
                        flex.OpenRechnungen((long)row.Cells["rcolId"].Value, true, 5);

                    }
                    else
                    {
                        viewer.OpenRechnungens((long)row.Cells["rcolId"].Value, false);
                    }
                }

            }
            else
            {
                var row = ((DataRowView)gridDaten.SelectedRows[0].DataBoundItem).Row;

                // A DBNull in geprüft counts as not checked and leads to Print.
                if (row["geprüft"] != DBNull.Value && Convert.ToBoolean(row["geprüft"]))
                {
                    if (gridDetails.RowCount < 1)
                    {
                        string caption = "Keine Daten?";
                        string message = "Keine Daten zum Anzeigen, bitte mindest eine Position erfassen!";
                        //Set Button
                        MessageBoxButtons buttons = MessageBoxButtons.OK;
                        //Show MessageBox
                        DialogResult result = MessageBox.Show(message, caption, buttons, MessageBoxIcon.Exclamation);

                        return;

                    }

                    if (viewer == null || viewer.IsDisposed)
                        viewer = new Viewer();
                    // The print-date question is asked only for status below 4 and a DDatum more
                    // than one day before now. For example, status 2 with DDatum two days ago
                    // asks, while status 4 never asks.
                    if (Convert.ToInt16(row["Statusid"]) < 4 && row["DDatum"] != DBNull.Value && Convert.ToDateTime(row["DDatum"]) < DateTime.Now.AddDays(-1))
                    {
                        DialogResult result = MessageBox.Show("Soll das Druck Datum geändert werden?", "Druck Datum", MessageBoxButtons.YesNo, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button1);
                        if (result == DialogResult.Yes)
                        {
                            {
                                SpDruckDatumalt((long)row["Id"]);
                            }

                        }
                    }

                    if (Properties.Settings.Default.report)
                    {
                        FlexViewer flex = new FlexViewer();
                        flex.OpenRechnungen((long)row["Id"], true, 5);

                    }
                    else
                        viewer.OpenRechnungens((long)row["Id"], false);


                }
                else
                Print(((DataRowView)gridDaten.SelectedRows[0].DataBoundItem).Row, false);
            }
        }

        /// <summary>
        /// Opens the invoice editor unless Rechnunggesperrt returns 11, in which case a
        /// locked-by-user message is shown instead. The editor receives the DataRow itself through
        /// RowDaten.
        /// </summary>
        private void OpenRechnungenw(DataRow rowDaten)
        {
            int fr = DBAccess.Rechnunggesperrt((long)rowDaten["Id"]);
            if (fr == 11)
            {
                MessageBox.Show("Rechnung von Anwender gesperrt!");
            }
            else
            {
                Rechnungen neu = new Rechnungen((long)rowDaten["Id"], 10);
                neu.RowDaten = rowDaten;
                neu.Show(DockPanel);
            }
        }

        private void toolStripButton2_Click(object sender, EventArgs e)
        {
            // The new row is added to the bound table before the editor opens. OpenRechnungenw
            // unboxes its Id as long, so the table must give new rows a long Id, for example
            // through an auto-increment column.
            DataRow newitem = daten.NewRow();

            daten.Rows.Add(newitem);


            OpenRechnungenw(newitem);
        }

        private void tMenueFilter6_Click(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Prints a receipt for the first selected invoice. Cashed, change, voucher and invoice
        /// amounts are summed over the rows from DBAccess.Bezahl and kept as strings that are
        /// re-parsed at each step in the current culture. The last row's
        /// Kassenidentifikationsnummer is used, and with no rows it stays "1".
        /// </summary>
        private void bonDruckenToolStripMenuItem_Click(object sender, EventArgs e)
        {
            var rowDaten = ((DataRowView)gridDaten.SelectedRows[0].DataBoundItem).Row;
            long tId = (long)rowDaten["Id"];
            DataTable bez = DBAccess.Bezahl((long)rowDaten["Id"]);
            string ident = "1";
            string herausgabebetrag = "0";
            string kassierterbetrag = "0";
            string gutscheinbetrag = "0";
            string rechnungsbetrag = "0";
            foreach (DataRow rowDet in bez.Rows)
            {

                kassierterbetrag = (Convert.ToSingle(kassierterbetrag) + Convert.ToSingle(rowDet["kassiert"])).ToString();
                herausgabebetrag = (Convert.ToSingle(herausgabebetrag) + Convert.ToSingle(rowDet["heraus"])).ToString();
                gutscheinbetrag = (Convert.ToSingle(gutscheinbetrag) + Convert.ToSingle(rowDet["gutschein"])).ToString();
                rechnungsbetrag = (Convert.ToSingle(rechnungsbetrag) + Convert.ToSingle(rowDet["Rechnungsbetrag"])).ToString();
                ident = Convert.ToString(rowDet["Kassenidentifikationsnummer"]);

            }
            // Invoices with Statusid below 2 are paid in cash first. The user confirms or edits
            // the gross sum shown with two decimals, updateBezahlt is called, and the entered
            // amount replaces the cashed total on the receipt. Example: entering 50 for a 42.50
            // invoice prints 50 as cashed.
            if (Convert.ToInt32(rowDaten["Statusid"]) < 2)
            {

                InputBoxResult result = InputBox.Show("Diese Rechnung wird nach der Bezahlung auf bezahlt gestellt.\n\r \n\r \n\r Rechnungsbetrag: " + Convert.ToSingle(rowDaten["SummeBrutto"]).ToString("n2"), "Eingabe", Convert.ToSingle(rowDaten["SummeBrutto"]).ToString("n2"), 100, 0);
                if (result.ReturnCode == DialogResult.OK)
                {


                    // Convert.ToSingle throws if the entered text is not a number in the current
                    // culture.
                    var rechnungsbetrag1 = Convert.ToSingle(result.Text);

                    // DateTime.Now enters the call text in its current-culture string form, and
                    // the amount has its comma replaced by a point.
                    var s = " updateBezahlt 0," + (long)rowDaten["Id"] + ",'" + DateTime.Now + "','Bar','" + rechnungsbetrag1.ToString().Replace(",", ".") + "','" + rechnungsbetrag1.ToString().Replace(",", ".") + "'";
                    if (!DBAccess.RechnungenBezahlung(s))
                        MessageBox.Show("Speichern fehlgeschlagen ");
                    kassierterbetrag = rechnungsbetrag1.ToString();
                }
            }

            BerichteD berichteD = new BerichteD();

            // The Kassa setting is converted to int and passed to printRechnung together with the
            // "Beleg" label and the register ident.
            int kass = Convert.ToInt32(Properties.Settings.Default.Kassa);

            int kass1 = Convert.ToInt32(DBAccess.Abfragezahl("Select isnull(kassanr,1) from sachbearbeiter where id =" + kass));
            berichteD.printRechnung(tId, kassierterbetrag, herausgabebetrag, gutscheinbetrag, rechnungsbetrag, true,kass, "Beleg",ident);
            berichteD.Close();
        }

        /// <summary>
        /// Exports pain.008 direct-debit XML. With several rows selected, one file is written for
        /// the selection, and every selected row is tagged with a new MonatsrechnungId. Otherwise
        /// elbaxml exports the first selected invoice alone.
        /// </summary>
        private void elbaToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (gridDaten.SelectedRows.Count > 1)
            {
                string tim = System.Convert.ToString(System.DateTime.Now);
                tim = tim.Replace(":", "-");
                string filnam = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.Desktop), "Rechnung.xml");
                SaveFileDialog DlgSave = new SaveFileDialog();
                DlgSave.DefaultExt = "txt";
                DlgSave.Filter = "XML file (*.xml)|*.xml|All files (*.*)|*.*";
                DlgSave.AddExtension = true;
                DlgSave.RestoreDirectory = true;
                DlgSave.Title = "Export?";
                DlgSave.InitialDirectory = filnam;
                // The batch id is the current maximum MonatsrechnungId plus one, e.g. 41 gives 42.
                // It is read before the save dialog and also used by the report step below, even
                // if saving was cancelled.
                var rows = DBAccess.Abfragezahl(" select max(MonatsrechnungId) from [dbo].[Rechnungen] ");
                rows = rows + 1;
                if (DlgSave.ShowDialog() == DialogResult.OK)
                {
                    decimal dueamount = 0;
                    int TrxSum = 0;
                    foreach (DataGridViewRow row in gridDaten.SelectedRows)
                    {
                        // Only rows with a non-empty Coliban and a positive rcolSumBrutto count
                        // toward TrxSum and dueamount. For example, rows of 10, 0 and 25, all with
                        // IBANs, give TrxSum 2 and 35. Every selected row, counted or not, gets
                        // the batch id.
                        if (Convert.ToString(row.Cells["Coliban"].Value) != "" && row.Cells["rcolSumBrutto"].Value!= DBNull.Value && Convert.ToDouble(row.Cells["rcolSumBrutto"].Value) > 0)
                        {
                            TrxSum += 1;

                            dueamount += Convert.ToDecimal(row.Cells["rcolSumBrutto"].Value);
                        }
                        DBAccess.StatusSp(" update [dbo].[Rechnungen] set  MonatsrechnungId = " + rows +" where id = "+ Convert.ToString(row.Cells["rcolId"].Value));
                    }


                    bool def = false;
                    string xml32 = "";
                    // A stored xml32 of "1" selects the pain.008.001.02 writer under the ISO
                    // namespace.
                    if (Einstellungen.Instance.Laden("xml32",out xml32) && xml32=="1")
                        GetBaseDocumenteinzug32(DlgSave.FileName, "urn:iso:std:iso:20022:tech:xsd:pain.008.001.02", "", "Document", TrxSum, dueamount, "Rechnung", def);
                    else
                    {
                        // The Austrian pain.008 variant is written whenever xml32 is absent or
                        // stored with a value other than "1".
                        GetBaseDocumenteinzug8(DlgSave.FileName, "APC:STUZZA:payments:ISO:pain:008:001:01:austrian:002", "", "Document", TrxSum, dueamount, "Rechnung", def);
                    }



                }

                // With the oel setting, the two collective-invoice reports for the batch id are
                // shown modally one after the other. After that, each selected row with a
                // non-empty Column1e can be emailed. This step runs whether or not the XML was
                // saved.
                if (Properties.Settings.Default.oel)
                {
                    Fibu_Report flex = new Fibu_Report();
                    int sum = 0;
                    flex.Opensammelrechnung(false, rows.ToString());

                    flex.ShowDialog();
                    Fibu_Report flex1 = new Fibu_Report();
                    flex1.Opensammelrechnung2(false, rows.ToString());

                    flex1.ShowDialog();

                    DialogResult result = MessageBox.Show(" Rechnungen per E-Mail versenden?", "Email", MessageBoxButtons.YesNo, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button1);
                    if (result == DialogResult.Yes)
                    {
                        int ant=0;
                        foreach (DataGridViewRow row in gridDaten.SelectedRows)
                        {


                            if (Convert.ToString(row.Cells["Column1e"].Value) != "")
                            {
                                if (viewer == null || viewer.IsDisposed)
                                    viewer = new Viewer();
                                try
                                {
                                    sum++;


                                    // sum counts rows attempted. The progress window is created
                                    // when none is open, and DoEvents lets it paint before the
                                    // blocking mail call. Closing it after each mail disposes it,
                                    // so the next row creates a fresh one.
                                    if (fort == null || fort.IsDisposed)
                                    {
                                        fort = new Fortschritt(sum.ToString(), Convert.ToString(ant), "Email werden versendet");

                                    }

                                    fort.Show();
                                    Application.DoEvents();

                                    viewer.OpenMonatsmailrechnung(Convert.ToInt64(row.Cells["rcolId"].Value));

                                    fort.Close();



                                }
                                catch (Exception E)
                                {

                                    // A failed mail shows the address from Column1e and the loop
                                    // continues with the next row.
                                    MessageBox.Show("Fehler beim E-Mail erstellen. " + Convert.ToString(row.Cells["Column1e"].Value));
                                    fort.Close();
                                }
                            }
                        }
                    }
                }
            }
            else
            elbaxml(((DataRowView)gridDaten.SelectedRows[0].DataBoundItem).Row);
        }

        /// <summary>
        /// Writes the XML for a single invoice as one transaction, with the row's SummeBrutto as
        /// amount and "Monatsrechnung" where the batch path passes "Rechnung". The suggested path
        /// joins the desktop folder, the customer's Name1 and the current time with colons replaced
        /// by dashes, because Windows file names cannot contain colons.
        /// </summary>
        private void elbaxml(DataRow row)
        {
            string tim = System.Convert.ToString(System.DateTime.Now);
            tim = tim.Replace(":", "-");
            string filnam = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.Desktop), row["Name1"].ToString() + tim + ".xml");


            SaveFileDialog DlgSave = new SaveFileDialog();
            DlgSave.DefaultExt = "txt";
            DlgSave.Filter = "XML file (*.xml)|*.xml|All files (*.*)|*.*";
            DlgSave.AddExtension = true;
            DlgSave.RestoreDirectory = true;
            DlgSave.Title = "Export?";
            DlgSave.InitialDirectory = filnam;
            if (DlgSave.ShowDialog() == DialogResult.OK)
            {
                decimal dueamount = 0;



                int TrxSum = 1;

                // Convert.ToDecimal throws if SummeBrutto is DBNull, so the row needs a gross sum.
                dueamount = Convert.ToDecimal(row["SummeBrutto"]);
                bool def = false;
                string xml32 = "";
                // The newer format uses the ISO namespace; the older one, the Austrian one, is
                // written whenever xml32 is absent or stored with a value other than "1".
                if (Einstellungen.Instance.Laden("xml32", out xml32) && xml32 == "1")
                    GetBaseDocumenteinzug32(DlgSave.FileName, "urn:iso:std:iso:20022:tech:xsd:pain.008.001.02", "", "Document", TrxSum, dueamount, "Monatsrechnung", def);
                else
                    GetBaseDocumenteinzug8(DlgSave.FileName, "APC:STUZZA:payments:ISO:pain:008:001:01:austrian:002", "", "Document", TrxSum, dueamount, "Monatsrechnung", def);

            }

        }
    }
}
