/*
 * Drives the serial-invoice window. Rechnungen_Activated reloads the schedule table Seriet and the
 * invoice table rechnung, sets their column defaults, and on the first activation binds the form
 * controls to them through bindingserie and bsrcrechnung. A change in either table sets the dirty
 * flag, and Rechnungen_Leave then calls Save. The two customer save buttons write a customer table
 * and copy its first row back into rowKunde. toolStripButton8_Click turns ticked invoice rows into
 * one credit note and opens it, while other handlers upload, list, open and delete customer
 * documents over FTPS and check and regroup an IBAN.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Windows.Forms;
using System.IO;
using TeldaTec.Logik;
using WeifenLuo.WinFormsUI.Docking;
using System.Diagnostics;

namespace TeldaTec.Win
{
    public partial class SerieRechnung : DockContent
    {
        /// <summary>
        /// Turns the ticked invoices of the serial invoice (tab "Rechnungen") into one credit note with
        /// their positions, for the last of them. Ticked invoices that already carry a credit note
        /// (gnummer) are unticked, so only those without one are converted. If no ticked row lacks a
        /// gnummer, nothing is created.
        /// </summary>
        private void toolStripButton8_Click(object sender, EventArgs e)
        {
            // Moving the focus away first is meant to end an edit still open in a bound control,
            // so the Auswahl ticks read below are current.
            txtDBNetto.Focus();
            long lngidRgu = 0;
            float summe = 0;
            int erg = 0;
            long rechnung = 0;
            // In this first pass, erg becomes 1 and rechnung takes the Id of each ticked row
            // without a gnummer, so the last such row wins. Example: with ticked rows A (no
            // gnummer), B (gnummer set) and C (no gnummer), rechnung ends as C's Id and B is
            // unticked.
            foreach (DataRow row in Urechnung.Rows)
            {
                if (row["Auswahl"] != DBNull.Value && Convert.ToBoolean(row["Auswahl"]))
                {
                    if (row["gnummer"] == DBNull.Value || Convert.ToString(row["gnummer"]) == "") { erg = 1; rechnung = (long)row["Id"]; }
                    else row["Auswahl"] = false;

                }
            }
            if (erg == 1)
            {
                // The credit note header is created once, from that one invoice Id. Its new key
                // lngidRgu is the target of every position copied below.
                lngidRgu = DBAccess.RechnungenUmwandlungGById(rechnung, 0, Properties.Settings.Default.Sa);
                try
                {
                    foreach (DataRow row in Urechnung.Rows)
                    {
                        if (row["Auswahl"] != DBNull.Value && Convert.ToBoolean(row["Auswahl"]))
                        {
                            // Each position of every still-ticked invoice is converted into the
                            // credit note, passing the position Id, the credit note key and the
                            // source invoice Id.
                            foreach (DataRow position in DBAccess.RechnungenSelectByIdU((long)row["Id"]).Rows)
                                DBAccess.RechnungenUmwandlungByDetailsG((long)position["Id"], lngidRgu, (long)row["Id"]);
                            // The unboxing cast needs Bruttosumme to be stored as float, and any
                            // other type throws into the catch. Example: ticked invoices of 100.5
                            // and 49.5 give summe 150.
                            summe = summe + (float)row["Bruttosumme"];
                        }
                    }

                    DateTime datum = DateTime.Now;
                    // The payment dialog gets the summed gross, this window's id and the current
                    // time, and its result is not acted on.
                    BezahlungG rg = new BezahlungG(summe, id, datum);
                    if (rg.ShowDialog() == DialogResult.OK)
                    {
                    }
                }
                catch (Exception)
                {
                    // A failure here leaves any positions already converted in place, and the
                    // credit note below is still opened.
                    MessageBox.Show("Fehler beim erzeugen von Gutschrift;");
                }
                // The credit note opens in the same dock panel and this window closes, whether or
                // not the try block succeeded.
                Gutschrift gw = new Gutschrift(lngidRgu, 0);
                gw.Show(this.DockPanel);
                Close();
            }
        }

        private void checkBox2_CheckedChanged(object sender, EventArgs e)
        {
        }

        private void button12_Click(object sender, EventArgs e)
        {
        }

        private void toolStripButton10_Click(object sender, EventArgs e)
        {
            // The delivery address shown is the serial invoice's: it is stored with it, as the window is then clean.
            Save();
            // EndEdit pushes a value still held by an edit control into kundenl before
            // KundenUpdateTable writes the table.
            bsrcKundenl.EndEdit();
            DBAccess.KundenUpdateTable(kundenl);
            SetDirty(false);
            // When rowKunde is set, it is refreshed column by column from kundenl's first row.
            // This needs kundenl to hold at least one row and every one of its columns to exist in
            // rowKunde's table.
            if (rowKunde != null)
            {
                foreach (DataColumn col in kundenl.Columns)
                {
                    rowKunde[col.ColumnName] = kundenl.Rows[0][col.ColumnName];
                }
            }
        }

        private void Rechnungen_Activated(object sender, EventArgs e)
        {
            // This runs on every activation, so both tables are fetched anew each time the window
            // gains focus, and the binding sources are pointed at the new tables.
            Seriet = DBAccess.SerieSelectById(id, 1);
            // A row added below then starts with every month unticked and Aktiv ticked, instead of
            // with DBNull in its checkbox columns.
            Seriet.Columns["janner"].DefaultValue = false;
            Seriet.Columns["Feb"].DefaultValue = false;
            Seriet.Columns["Marz"].DefaultValue = false;
            Seriet.Columns["April"].DefaultValue = false;
            Seriet.Columns["Mai"].DefaultValue = false;
            Seriet.Columns["Juni"].DefaultValue = false;
            Seriet.Columns["Juli"].DefaultValue = false;
            Seriet.Columns["August"].DefaultValue = false;
            Seriet.Columns["Sept"].DefaultValue = false;
            Seriet.Columns["Okt"].DefaultValue = false;
            Seriet.Columns["Nov"].DefaultValue = false;
            Seriet.Columns["Dez"].DefaultValue = false;
            Seriet.Columns["Aktiv"].DefaultValue = true;
            // The handler is attached to each freshly loaded table, so a change in any schedule
            // column marks the window dirty.
            Seriet.ColumnChanged += serie_ColumnChanged;
            bindingserie.DataSource = Seriet;
            // A serial invoice without a schedule gets a new one, from today.
            Seriet.Columns["Datum"].DefaultValue = DateTime.Now.Date;
            Seriet.Columns["Endedatum"].DefaultValue = DateTime.Now.Date;
            if (Seriet.Rows.Count == 0) bindingserie.AddNew();
            rechnung = DBAccess.SerieRechnungenSelectById(id);
            // New invoice rows get 0 for the lookup Ids and status, and today for Datum.
            rechnung.Columns["LieferbedingungId"].DefaultValue = 0;
            rechnung.Columns["ZahlungsbedingungId"].DefaultValue = 0;
            rechnung.Columns["SachbearbeiterId"].DefaultValue = 0;
            rechnung.Columns["StatusId"].DefaultValue = 0;
            rechnung.Columns["Datum"].DefaultValue = DateTime.Now.Date;
            rechnung.Columns["LFirmenkunde"].DefaultValue = false;
            // The two customer-type flags and DDatum may not be null, so every new row carries a
            // value. The fixed DDatum default is what the picker check at the end of this method
            // clears to empty text.
            rechnung.Columns["LFirmenkunde"].AllowDBNull = false;
            rechnung.Columns["Firmenkunde"].DefaultValue = false;
            rechnung.Columns["Firmenkunde"].AllowDBNull = false;
            rechnung.Columns["DDatum"].DefaultValue = "02.01.1900";
            rechnung.Columns["DDatum"].AllowDBNull = false;

            Seriet.Columns["Email"].DefaultValue = "";
            // An id above -1 means an existing serial invoice, so rechnung must then hold at least
            // one row. The customer's Nettorechnung result is written into the mwst setting and
            // saved, so it persists after the window closes.
            if (id > -1)
            {
                DataRow row = rechnung.Rows[0];
                string sr = Convert.ToString(DBAccess.Nettorechnung(row["KundenId"].ToString()));
                Properties.Settings.Default.mwst = Convert.ToString(DBAccess.Nettorechnung(row["KundenId"].ToString()));
                Properties.Settings.Default.Save();
            }
            rechnung.ColumnChanged += Rechnungen_ColumnChanged;
            bsrcrechnung.DataSource = rechnung;
            // For a new serial invoice, a row is added through the binding source and pre-filled.
            // newData and SetDirty(true) mark it as not yet stored.
            if (!(id > -1))
            {
                bsrcrechnung.AddNew();
                DataRow row = ((DataRowView)bsrcrechnung.Current).Row;
                row["Monatsrechnung"] = "False";
                row["SachbearbeiterId"] = "2";
                row["gesperrt"] = "0";
                newData = true;
                SetDirty(true);
            }
            // Bindings are added only while erste is 1, because binding the same control property
            // a second time throws. Later activations only replace the DataSource of bindingserie
            // and bsrcrechnung, and the existing bindings follow the new tables.
            if (erste == 1)
            {

                txtLieferId.DataBindings.Add("Text", bsrcrechnung, "LieferId");
                txtKundenId.DataBindings.Add("Text", bsrcrechnung, "KundenId");
                optFirmenkunde.DataBindings.Add("Checked", bsrcrechnung, "Firmenkunde");
                cboAnrede.DataBindings.Add("Text", bsrcrechnung, "Anrede");
                cboTitel.DataBindings.Add("Text", bsrcrechnung, "Titel");

                txtName.DataBindings.Add("Text", bsrcrechnung, "Name1");
                txtName2.DataBindings.Add("Text", bsrcrechnung, "Name2");
                txtVorname.DataBindings.Add("Text", bsrcrechnung, "Vorname");
                txtStrasse.DataBindings.Add("Text", bsrcrechnung, "Strasse");
                txtPlz.DataBindings.Add("Text", bsrcrechnung, "Plz");
                txtOrt.DataBindings.Add("Text", bsrcrechnung, "Ort");
                txtexterne.DataBindings.Add("Text", bsrcrechnung, "ExterneNr");
                txtVorwort.DataBindings.Add("Text", bsrcrechnung, "Vorwort");
                txtNachwort.DataBindings.Add("Text", bsrcrechnung, "Nachwort");
                txtprovision.DataBindings.Add("Text", bsrcrechnung, "Provision");



                cboLb.DataBindings.Add("SelectedValue", bsrcrechnung, "LieferbedingungId");
                cboZb.DataBindings.Add("SelectedValue", bsrcrechnung, "ZahlungsbedingungId");
                cboSb.DataBindings.Add("SelectedValue", bsrcrechnung, "SachbearbeiterId");
                // erste is cleared here and again at the end of the block, and once it is zero
                // every later activation skips all binding.
                erste = 0;
                txtid.DataBindings.Add("Text", bindingserie, "Id");


                cb1.DataBindings.Add("Checked", bindingserie, "Janner");
                cb2.DataBindings.Add("Checked", bindingserie, "Feb");
                cb3.DataBindings.Add("Checked", bindingserie, "Marz");
                cb4.DataBindings.Add("Checked", bindingserie, "April");
                cb5.DataBindings.Add("Checked", bindingserie, "Mai");
                cb6.DataBindings.Add("Checked", bindingserie, "Juni");
                cb7.DataBindings.Add("Checked", bindingserie, "Juli");
                cb8.DataBindings.Add("Checked", bindingserie, "August");
                cb9.DataBindings.Add("Checked", bindingserie, "Sept");
                cb10.DataBindings.Add("Checked", bindingserie, "Okt");
                cb11.DataBindings.Add("Checked", bindingserie, "Nov");
                cb12.DataBindings.Add("Checked", bindingserie, "Dez");
                cbaktiv.DataBindings.Add("Checked", bindingserie, "Aktiv");
                // The pickers are bound by Value: Mono's picker takes as Text only its own display format.
                dpStart.DataBindings.Add("Value", bindingserie, "Datum");
                cbdruckart.DataBindings.Add("Text", bindingserie, "Druckart");
                dpEnd.DataBindings.Add("Value", bindingserie, "Endedatum");
                txtserieid.DataBindings.Add("Text", bindingserie, "SerieId");
                // The contact and e-mail lists are filled only when a customer Id is bound, and
                // Convert.ToInt32 then needs that text to be numeric. The SelectedValue bindings
                // below are added either way.
                if (txtKundenId.Text != "")
                {
                    cboAn.ValueMember = "Id";
                    cboAn.DisplayMember = "Name";
                    cboAn.DataSource = DBAccess.AnsprechpartnerSelectInfo(Convert.ToInt32(txtKundenId.Text), 1);
                    cboemail.ValueMember = "Name";
                    cboemail.DisplayMember = "Name";
                    cboemail.DataSource = DBAccess.EmailSelect(Convert.ToInt32(txtKundenId.Text));
                }
                // Contacts are matched by Id and e-mails by Name, as set in each list's
                // ValueMember.
                cboemail.DataBindings.Add("SelectedValue", bindingserie, "Email");
                cboAn.DataBindings.Add("SelectedValue", bsrcrechnung, "AnsprechpartnerId");
                optFirmenkundeL.DataBindings.Add("Checked", bsrcrechnung, "LFirmenkunde");
                cboAnredeL.DataBindings.Add("Text", bsrcrechnung, "LAnrede");
                cboTitelL.DataBindings.Add("Text", bsrcrechnung, "LTitel");

                txtNameL.DataBindings.Add("Text", bsrcrechnung, "LName1");
                txtName2L.DataBindings.Add("Text", bsrcrechnung, "LName2");
                txtVornameL.DataBindings.Add("Text", bsrcrechnung, "LVorname");
                txtStrasseL.DataBindings.Add("Text", bsrcrechnung, "LStrasse");
                txtPlzL.DataBindings.Add("Text", bsrcrechnung, "LPlz");
                txtOrtL.DataBindings.Add("Text", bsrcrechnung, "LOrt");
                erste = 0;
            }
            // A row still holding the placeholder DDatum default shows an empty picker.
            if (pickerddatum.Text == "02.01.1900 00:00:00") pickerddatum.Text = "";
            // Any viewer left open is closed whenever the window is activated.
            if (viewer != null) viewer.Close();
        }

        private void serie_ColumnChanged(object sender, DataColumnChangeEventArgs e)
        {
            // This flag is what Rechnungen_Leave checks before saving.
            dirty = true;
        }

        private void toolStripButton13_Click(object sender, EventArgs e)
        {
            // Contacts are stored first. The combo list is then reloaded, and its binding is
            // rebuilt so the bound AnsprechpartnerId maps into the new list.
            Savean();
            cboAn.ValueMember = "Id";
            cboAn.DisplayMember = "Name";
            cboAn.DataSource = DBAccess.AnsprechpartnerSelectInfo(Convert.ToInt32(txtKundenId.Text), 1);
            cboAn.DataBindings.Clear();
            cboAn.DataBindings.Add("SelectedValue", bsrcrechnung, "AnsprechpartnerId");
        }

        /// <summary>
        /// Every contact row that is not deleted and whose KundenId is empty or differs from the
        /// shown customer gets that customer and Art 1, and then the whole table is written.
        /// Convert.ToInt64 throws when txtKundenId is empty or not numeric.
        /// </summary>
        private void Savean()
        {
            txtName.Focus();
            foreach (DataRow row in Ansprechkunde.Rows)
            {
                // Deleted rows are skipped because reading their values throws.
                if (row.RowState != DataRowState.Deleted)
                    if (row["KundenId"] == DBNull.Value || (long)row["KundenId"] != Convert.ToInt64(txtKundenId.Text))
                    {
                        row["KundenId"] = Convert.ToInt64(txtKundenId.Text);
                        row["Art"] = 1;
                    }
            }
            DBAccess.AnsprechpartnerDetailsUpdateTable(Ansprechkunde);
        }

        private void Rechnungen_Leave(object sender, EventArgs e)
        {
            // Save runs only if a bound column changed since the flag was last cleared.
            if (dirty) Save();
        }


        private void button13_Click(object sender, EventArgs e)
        {

            // The serial invoices dialog opens modally for this window's id.
            SerienRechnungen frm = new SerienRechnungen(id);
            frm.ShowDialog();
        }

        private void balle_Click(object sender, EventArgs e)
        {
            // Each month box is inverted on its own, so a mixed selection turns into its
            // complement rather than all on or all off.
            if (!cb1.Checked) cb1.Checked = true; else cb1.Checked = false;
            if (!cb2.Checked) cb2.Checked = true; else cb2.Checked = false;
            if (!cb3.Checked) cb3.Checked = true; else cb3.Checked = false;
            if (!cb4.Checked) cb4.Checked = true; else cb4.Checked = false;
            if (!cb5.Checked) cb5.Checked = true; else cb5.Checked = false;
            if (!cb6.Checked) cb6.Checked = true; else cb6.Checked = false;
            if (!cb7.Checked) cb7.Checked = true; else cb7.Checked = false;
            if (!cb8.Checked) cb8.Checked = true; else cb8.Checked = false;
            if (!cb9.Checked) cb9.Checked = true; else cb9.Checked = false;
            if (!cb10.Checked) cb10.Checked = true; else cb10.Checked = false;
            if (!cb11.Checked) cb11.Checked = true; else cb11.Checked = false;
            if (!cb12.Checked) cb12.Checked = true; else cb12.Checked = false;
        }

        private void dpStart_ValueChanged(object sender, EventArgs e)
        {
        }

        private void dpStart_Enter(object sender, EventArgs e)
        {

        }



        private void v(object sender, EventArgs e)
        {

        }

        private void toolStripButton6_Click(object sender, EventArgs e)
        {
            // The window is clean afterwards, so the serial invoice is stored too.
            Save();
            bsrcKunden.EndEdit();
            DBAccess.KundenUpdateTable(kunden);
            SetDirty(false);
            if (rowKunde != null)
            {
                foreach (DataColumn col in kunden.Columns)
                {
                    rowKunde[col.ColumnName] = kunden.Rows[0][col.ColumnName];
                }
            }
        }

        /// <summary>
        /// The width and visibility of each contact grid column except colId and colSetId are
        /// stored under keys made from "Ansprechpartnerliste", the column name and "Width" or
        /// "Visible".
        /// </summary>
        public void ColSettingsSave()
        {
            foreach (DataGridViewColumn spalte in AnsprechpartnerGrid.Columns)
            {
                if (spalte.Name != "colId" && spalte.Name != "colSetId")
                {
                    Einstellungen.Instance.Speichern("Ansprechpartnerliste" + spalte.Name + "Width", Convert.ToInt32(spalte.Width));
                    Einstellungen.Instance.Speichern("Ansprechpartnerliste" + spalte.Name + "Visible", spalte.Visible);
                }
            }
        }

        private void toolStripButton13_Click_1(object sender, EventArgs e)
        {
            // This does the same as toolStripButton13_Click: contacts are stored, and then the
            // combo's list and binding are rebuilt.
            Savean();
            cboAn.ValueMember = "Id";
            cboAn.DisplayMember = "Name";
            cboAn.DataSource = DBAccess.AnsprechpartnerSelectInfo(Convert.ToInt32(txtKundenId.Text), 1);
            cboAn.DataBindings.Clear();
            cboAn.DataBindings.Add("SelectedValue", bsrcrechnung, "AnsprechpartnerId");
        }

        private void toolStripMenuItem2_Click(object sender, EventArgs e)
        {
            ColSettingsSave();
        }

        private void AnsprechpartnerGrid_CellFormatting(object sender, DataGridViewCellFormattingEventArgs e)
        {
            // Cells of the e-mail column and the two phone columns show a fixed icon in place of
            // their data.
            if (AnsprechpartnerGrid.Columns[e.ColumnIndex].Name == "colemail1") e.Value = Properties.Resources.mail1;
            if (AnsprechpartnerGrid.Columns[e.ColumnIndex].Name == "coltel1") e.Value = Properties.Resources.telefon;
            if (AnsprechpartnerGrid.Columns[e.ColumnIndex].Name == "coltel2") e.Value = Properties.Resources.telefon;
        }

        private void textBox2_TextChanged(object sender, EventArgs e)
        {

        }

        private void dpStart_Leave(object sender, EventArgs e)
        {
        }

        private void gridDetails_Load(object sender, EventArgs e)
        {

        }

        private void txtiban_Leave(object sender, EventArgs e)
        {
            if (txtiban.Text != "")
            {
                // Spaces are removed before the check, so an IBAN typed in groups is validated as
                // one string.
                string iban = txtiban.Text.Replace(" ", "");
                IBAN_validieren iban1 = new IBAN_validieren(iban.Replace(" ", ""));
                if (!iban1.ISIBAN())
                {
                    MessageBox.Show("IBAN ist falsch oder unvollständig! ");
                    // On a failed check, the text stays as typed and the focus returns to the
                    // field.
                    txtiban.Focus();
                }
                else
                {
                    string formatiert = "";
                    // The string is regrouped into blocks of four separated by single spaces.
                    // Math.Min keeps the last Substring inside the string, so 22 characters give
                    // five blocks of four and one of two.
                    for (int i = 0; i < iban.Length; i += 4)
                    {
                        if (formatiert != "") formatiert += " ";
                        formatiert += iban.Substring(i, Math.Min(4, iban.Length - i));
                    }
                    txtiban.Text = formatiert;
                }
            }
        }

        private void optFirmenkundek_CheckedChanged(object sender, EventArgs e)
        {
            // A company customer hides salutation, title and first name and shows the second name
            // line, and a private customer gets the reverse.
            if (optFirmenkundek.Checked)
            {
                lblAnredek.Visible = false;
                cboAnredek.Visible = false;
                lblTitelk.Visible = false;
                cbotitelk.Visible = false;
                lblVornamek.Visible = false;
                txtVornamek.Visible = false;
                lblName2k.Visible = true;
                txtName2k.Visible = true;
            }
            else
            {
                lblAnredek.Visible = true;
                cboAnredek.Visible = true;
                lblTitelk.Visible = true;
                cbotitelk.Visible = true;
                lblVornamek.Visible = true;
                txtVornamek.Visible = true;
                lblName2k.Visible = false;
                txtName2k.Visible = false;
            }
            // SetDirty is called only once the window is activated, so setting the option while
            // the form loads does not count as a change.
            if (IsActivated) SetDirty();
        }

        private void toolStripButton5_Click(object sender, EventArgs e)
        {
            // Neues Dokument einfügen
            FTPS FTP = new FTPS();
            OpenFileDialog dlg = new OpenFileDialog();
            dlg.Filter =
                "Dokument |*.pdf;*.doc;*.xls;*.xlsx;*.docx;*.jpg;*.cdr;*.zip;*.tif;*.eml;*.msg;*.bmp;*.JPG;*.txt;*.TXT;*.dxf;*.dwg;*.stp";
            if (dlg.ShowDialog() == DialogResult.OK)
            {
                try
                {
                    FileInfo fi = new FileInfo(dlg.FileName);
                    // Any other extension is rejected. Only .xls, .pdf and .docx are compared in
                    // lower case, and the rest must match exactly as written, which is why .JPG
                    // and .TXT are listed too.
                    if (fi.Extension.ToLower() != ".xls" && fi.Extension.ToLower() != ".pdf" && fi.Extension.ToLower() != ".docx" && fi.Extension != ".bmp" && fi.Extension != ".doc" && fi.Extension != ".txt" && fi.Extension != ".xlsx" && fi.Extension != ".jpg" && fi.Extension != ".cdr" && fi.Extension != ".zip" && fi.Extension != ".tif" && fi.Extension != ".eml" && fi.Extension != ".msg" && fi.Extension != ".JPG" && fi.Extension != ".TXT" && fi.Extension != ".dxf" && fi.Extension != ".dwg" && fi.Extension != ".stp")
                        MessageBox.Show("Dateityp nicht erlaubt");
                    else
                    {

                        // The target directory is the rvs1 setting plus the current year. The same
                        // text is stored with the record and set as the FTP directory below.
                        string pfad = Properties.Settings.Default.rvs1 + "/" + DateTime.Now.Year + "/";
                        string Bezeichnung = fi.Name;
                        // The size is shown in whole kilobytes, so 5000 bytes gives " [4 KB]".
                        string groesse = " [".ToString() + (fi.Length / 1024).ToString() + " KB]";
                        // neuer Datensatz
                        long erg2 = DBAccess.Documentinsert(Convert.ToInt64(txtKundenId.Text), pfad, Bezeichnung, groesse, "12");
                        if (erg2 < 1)
                        {
                            MessageBox.Show("Das Speichern ist fehlgeschlagen!");
                            return;
                        }
                        // An open progress window is reused and a new one is made only when none
                        // exists or it was disposed. DoEvents lets it paint while the upload
                        // blocks the UI thread.
                        if (fort == null || fort.IsDisposed)
                        {
                            fort = new Fortschritt("1", Convert.ToString(ti), "Upload");

                            Application.DoEvents();
                        }
                        fort.Show();
                        Application.DoEvents();
                        FTP.CurrentDirectory = Properties.Settings.Default.rvs1 + "/" + Convert.ToString(DateTime.Now.Year);
                        FTP.MakeDir(fi);
                        if (!FTP.UploadFile(fi, erg2.ToString()))
                            MessageBox.Show("Fehler");
                        fort.Close();
                        // After the upload, the document grid is reloaded from the database for
                        // this customer.
                        datad = DBAccess.DocumentSelectOverview(Convert.ToInt64(txtKundenId.Text), 12);
                        datadocument.AutoGenerateColumns = false;
                        datadocument.DataSource = datad;
                    }
                }
                catch (Exception ex)
                {
                    MessageBox.Show(ex.Message);
                }
            }
        }

        private void tMenueSucheClear_Click(object sender, EventArgs e)
        {
            // Only the first selected row is deleted, even if several are selected.
            if (datadocument.SelectedRows.Count < 1)
            {
                MessageBox.Show("Kein Dokument ausgewählt!", "Zeile selektieren", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }
            löschen(((DataRowView)datadocument.SelectedRows[0].DataBoundItem).Row);
        }
        private void löschen(DataRow row)
        {
            DialogResult frage =
                 MessageBox.Show(
                     "Soll das Dokument gelöscht werden?", "Löschen",
                     MessageBoxButtons.YesNo, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1);
            if (frage == DialogResult.Yes)
            {
                try
                {
                    FTPS FTP = new FTPS();
                    // The remote file, named by the record Id inside its stored pfad, is deleted
                    // before the record. If the FTP delete throws, the record and the grid stay
                    // unchanged.
                    FTP.CurrentDirectory = (string)row["pfad"];
                    FTP.DeleteFile(Convert.ToString(row["Id"]));
                    DBAccess.Dokumentloschen((long)row["Id"]);
                    datad = DBAccess.DocumentSelectOverview(Convert.ToInt64(txtKundenId.Text), 12);
                    datadocument.AutoGenerateColumns = false;
                    datadocument.DataSource = datad;
                }
                catch (Exception ex)
                {
                    MessageBox.Show(ex.Message);
                }
            }
        }

        private void toolStripButton4_Click(object sender, EventArgs e)
        {
            // This reloads the document grid with the argument 112, whereas upload and delete
            // reload it with 12.
            datad = DBAccess.DocumentSelectOverview(Convert.ToInt64(txtKundenId.Text), 112);
            datadocument.AutoGenerateColumns = false;
            datadocument.DataSource = datad;
        }

        private void datadocument_CellMouseDoubleClick(object sender, DataGridViewCellMouseEventArgs e)
        {
            // A double-click on the header row gives index -1 and is ignored.
            if (e.RowIndex < 0)
                return;
            OpenDucument(((DataRowView)datadocument.Rows[e.RowIndex].DataBoundItem).Row);
        }

        private void OpenDucument(DataRow rowdaten)
        {
            try
            {
                int gesperrt = DBAccess.Rechnunggesperrt((long)rowdaten["Id"]);
                FTPS FTP = new FTPS();
                if (fort == null || fort.IsDisposed)
                {
                    fort = new Fortschritt("1", Convert.ToString(ti), "Download");

                    Application.DoEvents();
                }
                fort.Show();
                Application.DoEvents();
                // The remote name is Pfad followed directly by the Id with no separator added, so
                // it relies on Pfad ending in "/", as uploads store it.
                long idr = (long)rowdaten["id"];
                string atx = Convert.ToString(idr);

                // The file is downloaded into a local temp directory under its stored name. A
                // failed download only shows a message, and the start below is still attempted.
                if (!FTP.GetFile((string)rowdaten["Pfad"] + atx, "c://Alrevan//Temp" + Properties.Settings.Default.rvs + "\\" + (string)rowdaten["name"]))
                    MessageBox.Show("Fehler");

                fort.Close();
                Process p = new Process();

                p.StartInfo.FileName = "c://Alrevan//Temp" + Properties.Settings.Default.rvs + "\\" + (string)rowdaten["name"];
                // UseShellExecute opens the file with whatever program the system assigns to its
                // extension.
                p.StartInfo.UseShellExecute = true;
                p.Start();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }

        protected override void Dispose(bool disposing)
        {
            // Designer components are released only on an explicit dispose, not when called from a
            // finalizer.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
