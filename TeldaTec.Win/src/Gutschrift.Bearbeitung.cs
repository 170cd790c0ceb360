/*
 * Drives the credit-note editing window: it loads the record, binds its fields to the controls,
 * opens linked invoices, orders and delivery notes, keeps saved preface and closing text blocks,
 * records or removes payouts, and submits the note for checking. Gutschrift_Activated runs on
 * every activation and reloads the row by id into the shared gutschrift table. It sets column
 * defaults and read-only flags there, but binds the controls through bsrcgutschrift only while
 * erste is 1. Contact edits go through Savean into Ansprechkunde before cboAn is refilled and
 * rebound. Payment and status changes are written as SQL text through DBAccess, and AnzeigeBezahl
 * then refreshes the payment view.
 */
using System;
using WeifenLuo.WinFormsUI.Docking;
using System.Data;
using System.Windows.Forms;
using TeldaTec.Logik;

namespace TeldaTec.Win
{
    public partial class Gutschrift : DockContent
    {

        /// <summary>
        /// Reloads the record every time the window becomes active, so values changed elsewhere
        /// appear here. The controls are bound only on the first pass.
        /// </summary>
        private void Gutschrift_Activated(object sender, EventArgs e)
        {
            
                // Replaces the shared table with a fresh copy for the current id. bsrcgutschrift
                // is pointed at this new table further down, which is what makes the bound
                // controls show the reloaded values.
                gutschrift = DBAccess.GutschriftSelectById(id);


                // Default values only affect rows added later, chiefly the blank row created below
                // when the select returns nothing. Lookup ids start at 0 and Datum starts at
                // today's date with no time part.
                gutschrift.Columns["LieferbedingungId"].DefaultValue = 0;
            gutschrift.Columns["ZahlungsbedingungId"].DefaultValue = 0;
            gutschrift.Columns["SachbearbeiterId"].DefaultValue = 0;
            gutschrift.Columns["StatusId"].DefaultValue = 0;
            gutschrift.Columns["Datum"].DefaultValue = Convert.ToDateTime(DateTime.Now.Date);
            // A read-only column rejects changes to existing rows, so these fields cannot be
            // edited through their bindings. LiNummer and LiDatum are the exception and stay
            // writable.
            gutschrift.Columns["AuStatusId"].ReadOnly = true;
            gutschrift.Columns["AuNummer"].ReadOnly = true;
            gutschrift.Columns["AuDatum"].ReadOnly = true;
            gutschrift.Columns["LiNummer"].ReadOnly = false;
            gutschrift.Columns["LiDatum"].ReadOnly = false;
            gutschrift.Columns["LiStatusId"].ReadOnly = true;
            gutschrift.Columns["RNummer"].ReadOnly = true;
            gutschrift.Columns["RDatum"].ReadOnly = true;
            gutschrift.Columns["RStatusId"].ReadOnly = true;
            gutschrift.Columns["DDatum"].ReadOnly = true;

            // Columns that must not hold DBNull get a default here, so a newly added row passes
            // the non-null rule at once. Dates get the 01.01.1900 placeholder, which the pickers
            // later blank out for display.
            gutschrift.Columns["Firmenkunde"].DefaultValue = false;
            gutschrift.Columns["Firmenkunde"].AllowDBNull= false;
            gutschrift.Columns["rNummer"].DefaultValue = 0;
            gutschrift.Columns["rNummer"].AllowDBNull = false;
            gutschrift.Columns["rDatum"].DefaultValue = "01.01.1900";
            gutschrift.Columns["rDatum"].AllowDBNull = false;

            gutschrift.Columns["rStatusId"].DefaultValue = 0;
            gutschrift.Columns["rStatusId"].AllowDBNull = false;
            gutschrift.Columns["ZDatum"].DefaultValue = "01.01.1900";
            gutschrift.Columns["ZDatum"].AllowDBNull = false;

            gutschrift.Columns["DDatum"].DefaultValue = "01.01.1900";
            gutschrift.Columns["DDatum"].AllowDBNull = false;
            gutschrift.Columns["AuNummer"].DefaultValue = 0;
            gutschrift.Columns["AuNummer"].AllowDBNull = false;
            gutschrift.Columns["AuDatum"].DefaultValue = "01.01.1900";
            gutschrift.Columns["AuDatum"].AllowDBNull = false;
            gutschrift.Columns["AuStatusId"].DefaultValue = 0;
            gutschrift.Columns["AuStatusId"].AllowDBNull= false;
            gutschrift.Columns["AuDatum"].DefaultValue = "01.01.1900";
            gutschrift.Columns["LiNummer"].DefaultValue = 0;
            gutschrift.Columns["LiNummer"].AllowDBNull = false;
            gutschrift.Columns["LiDatum"].DefaultValue = "01.01.1900";
            gutschrift.Columns["LiDatum"].AllowDBNull = false;
            gutschrift.Columns["LiStatusId"].DefaultValue = 0;
            gutschrift.Columns["LiStatusId"].AllowDBNull = false;
            gutschrift.Columns["Bank"].DefaultValue = false;
            gutschrift.Columns["Bank"].AllowDBNull = false;
            gutschrift.Columns["Bar"].DefaultValue = false;
            gutschrift.Columns["Bar"].AllowDBNull = false;

            // Later holds the history rows that decide the state of the status button at the end
            // of this method.
            DataTable ktemp;

            // A credit note the select found; otherwise (a new one, or one made from an invoice that was
            // never saved) a new row is added further down.
            if (gutschrift.Rows.Count > 0)
            {
                // Only the first returned row is used. The id select is expected to yield at most
                // one credit note.
                DataRow row = gutschrift.Rows[0];


                string umrechnung = Convert.ToString(DBAccess.Nettorechnung(row["KundenId"].ToString()));

                // Stores the value returned for this credit note's id in the mwst application
                // setting and saves the settings. Later reads of that setting then see the value
                // for the note that was just loaded.
                Properties.Settings.Default["mwst"] = Convert.ToString(DBAccess.Nettorechnunggu(row["Id"].ToString()));

                Properties.Settings.Default.Save();
            }
            // The column setup above changes the schema, not row values, so it raises no
            // ColumnChanged events. Changes to values made from here on do.
            gutschrift.ColumnChanged += gutschrift_ColumnChanged;


            // Re-pointing the binding source here is what carries the reloaded table to controls
            // that were bound on an earlier activation.
            bsrcgutschrift.DataSource = gutschrift;

            

            if (gutschrift.Rows.Count == 0)
            {

                // AddNew creates the row and makes it Current, so the cast of Current to
                // DataRowView yields exactly that new row.
                bsrcgutschrift.AddNew();
                DataRow nrow = (bsrcgutschrift.Current as DataRowView).Row;

                // The values are given as text, and the DataRow converts them to each column's
                // type: Bar and Bank become false, statusid 1, SachbearbeiterId 2 and gesperrt 0.
                nrow["Bar"] = Convert.ToString("False");
                nrow["Bank"] = Convert.ToString("False");
                nrow["statusid"] = Convert.ToString("1");
                nrow["SachbearbeiterId"] = Convert.ToString("2");
                nrow["gesperrt"] = Convert.ToString("0");


                // Marks the record as new and unsaved, so a later save inserts it instead of
                // updating an existing row.
                newData = true;
                SetDirty(true);
            }

            // erste is reset to 0 at the end of this block. Adding a second binding for the same
            // control property throws, so repeat activations must skip this block.
            if (erste == 1)
            {
                txtLieferId.DataBindings.Add("Text", bsrcgutschrift, "LieferId");
                txtKundenId.DataBindings.Add("Text", bsrcgutschrift, "KundenId");
                optFirmenkunde.DataBindings.Add("Checked", bsrcgutschrift, "Firmenkunde");
                cboAnrede.DataBindings.Add("Text", bsrcgutschrift, "Anrede");
                cboTitel.DataBindings.Add("Text", bsrcgutschrift, "Titel");
                txtName.DataBindings.Add("Text", bsrcgutschrift, "Name1");
                txtName2.DataBindings.Add("Text", bsrcgutschrift, "Name2");
                txtVorname.DataBindings.Add("Text", bsrcgutschrift, "Vorname");
                txtStrasse.DataBindings.Add("Text", bsrcgutschrift, "Strasse");
                txtPlz.DataBindings.Add("Text", bsrcgutschrift, "Plz");
                txtOrt.DataBindings.Add("Text", bsrcgutschrift, "Ort");
                txtexterne.DataBindings.Add("Text", bsrcgutschrift, "ExterneNr");
                txtVorwort.DataBindings.Add("Text", bsrcgutschrift, "Vorwort");
                txtNachwort.DataBindings.Add("Text", bsrcgutschrift, "Nachwort");
                txtprovision.DataBindings.Add("Text", bsrcgutschrift, "Provision");

                txtrNummer.DataBindings.Add("Text", bsrcgutschrift, "RNummer");
                txtNummer.DataBindings.Add("Text", bsrcgutschrift, "Nummer");
                
                
                
                // The date pickers are bound by their Text property, so dates arrive as text. The
                // placeholder checks further down compare against that text.
                pickerDatum.DataBindings.Add("Text", bsrcgutschrift, "rDatum");
                pickerddatum.DataBindings.Add("Text", bsrcgutschrift, "DDatum");
                txtNummerAu.DataBindings.Add("Text", bsrcgutschrift, "AuNummer");
                pickerDatumAu.DataBindings.Add("Text", bsrcgutschrift, "AuDatum");
                txtNummerAn.DataBindings.Add("Text", bsrcgutschrift, "GNummer");
                pickerDatumAn.DataBindings.Add("Text", bsrcgutschrift, "Datum");
                txtNummerLi.DataBindings.Add("Text", bsrcgutschrift, "LiNummer");
                pickerDatumLi.DataBindings.Add("Text", bsrcgutschrift, "LiDatum");

                // The contact list can only be loaded once the customer id is bound.
                // Convert.ToInt32 needs numeric text here.
                if (txtKundenId.Text != "")
                {
                    cboAn.ValueMember = "Id";
                    cboAn.DisplayMember = "Name";
                    cboAn.DataSource = DBAccess.AnsprechpartnerSelectInfo(Convert.ToInt32(txtKundenId.Text),1);
                }


                // The SelectedValue binding is added after ValueMember and DataSource are set, so
                // AnsprechpartnerId is matched against the Id member of the list.
                cboAn.DataBindings.Add("SelectedValue", bsrcgutschrift, "AnsprechpartnerId");

                cboStatusLi.DataBindings.Add("SelectedValue", bsrcgutschrift, "LiStatusId");
                cboStatusAu.DataBindings.Add("SelectedValue", bsrcgutschrift, "AuStatusId");
                cboStatusAn.DataBindings.Add("SelectedValue", bsrcgutschrift, "StatusId");
                cboStatus.DataBindings.Add("SelectedValue", bsrcgutschrift, "RStatusId");
                cboLb.DataBindings.Add("SelectedValue", bsrcgutschrift, "LieferbedingungId");
                cboZb.DataBindings.Add("SelectedValue", bsrcgutschrift, "ZahlungsbedingungId");
                cboSb.DataBindings.Add("SelectedValue", bsrcgutschrift, "SachbearbeiterId");
                // Closes this branch for good, so later activations only reload data and leave the
                // bindings as they are.
                erste = 0;
            }
            // Blanks the date placeholders so users do not see them. The delivery-date picker is
            // compared against 02.01.1900 instead of 01.01.1900.
            if (pickerDatumLi.Text == "01.01.1900 00:00:00") pickerDatumLi.Text = "";
            if (pickerDatumAu.Text == "01.01.1900 00:00:00") pickerDatumAu.Text = "";
            if (pickerDatum.Text == "01.01.1900 00:00:00") pickerDatum.Text = "";
            if (pickerddatum.Text == "02.01.1900 00:00:00") pickerddatum.Text = "";
           

            // Closes a viewer window if one is still open from before.
            if (viewer != null) viewer.Close();

            // Queries the history for this id with the arguments 5 and 144. Any returned row marks
            // the button with Tag 1 and the red status image; with no rows the button is left as
            // it is.
            ktemp = DBAccess.Historie(id, 5, 144);

            if (ktemp.Rows.Count > 0)
            {
                toolStripButton22.Tag = 1;
                toolStripButton22.Image = Properties.Resources.StatusRot;
            }
        }

        /// <summary>
        /// Saves pending contact changes, then refills cboAn so new or renamed contacts appear in
        /// it. Clearing the bindings before adding the binding again avoids the duplicate-binding
        /// error.
        /// </summary>
        private void toolStripButton13_Click(object sender, EventArgs e)
        {
            Savean();
            cboAn.ValueMember = "Id";
            cboAn.DisplayMember = "Name";
            cboAn.DataSource = DBAccess.AnsprechpartnerSelectInfo(Convert.ToInt32(txtKundenId.Text),1);
            cboAn.DataBindings.Clear();
            cboAn.DataBindings.Add("SelectedValue", bsrcgutschrift, "AnsprechpartnerId");
        }

        /// <summary>
        /// Moves focus to the name box first, which ends any edit in the contact grid so its value
        /// reaches Ansprechkunde. The method then assigns the current customer id and Art 1 to
        /// every row that is not deleted and lacks that customer, and writes the whole table
        /// through DBAccess.
        /// </summary>
        private void Savean()
        {
            txtName.Focus();
            foreach (DataRow r in Ansprechkunde.Rows)
            {
                // Deleted rows are skipped because their fields cannot be read, and the DBNull
                // test runs before the cast to long. Example: a new contact with a null KundenId
                // under customer 42 receives KundenId 42.
                if (r.RowState != DataRowState.Deleted && (r["KundenId"] == DBNull.Value || (long)r["KundenId"] != Convert.ToInt64(txtKundenId.Text)))
                {
                    r["KundenId"] = Convert.ToInt64(txtKundenId.Text);
                    r["Art"] = 1;
                }

            }

            DBAccess.AnsprechpartnerDetailsUpdateTable(Ansprechkunde);
        }
        /// <summary>
        /// Replaces the cell value in the e-mail and phone icon columns with images, whatever the
        /// underlying value is.
        /// </summary>
        private void AnsprechpartnerGrid_CellFormatting(object sender, DataGridViewCellFormattingEventArgs e)
        {
            if (AnsprechpartnerGrid.Columns[e.ColumnIndex].Name == "colemail1")
                e.Value = Properties.Resources.mail1;

            if (AnsprechpartnerGrid.Columns[e.ColumnIndex].Name == "coltel1")
                e.Value = Properties.Resources.telefon;

            if (AnsprechpartnerGrid.Columns[e.ColumnIndex].Name == "coltel2")
                e.Value = Properties.Resources.telefon;
        }

        /// <summary>
        /// Sends Tab when a read-only cell is entered, so the cursor moves on to the next cell and
        /// stops only in editable columns.
        /// </summary>
        private void AnsprechpartnerGrid_CellEnter(object sender, DataGridViewCellEventArgs e)
        {
            if (AnsprechpartnerGrid.Columns[e.ColumnIndex].ReadOnly)
            {
                SendKeys.Send("{TAB}");
            }
        }
        /// <summary>
        /// The menu item's Tag holds the column name it controls. Hiding or showing either phone
        /// column or the e-mail column also hides or shows its icon column, so the two always
        /// appear together.
        /// </summary>
        private void item_Click2(object sender, EventArgs e)
        {
            var item = (ToolStripMenuItem)sender;
            AnsprechpartnerGrid.Columns[item.Tag.ToString()].Visible = item.Checked;
            if (item.Tag.ToString() == "colTelefon1") AnsprechpartnerGrid.Columns["coltel1"].Visible = item.Checked;
            if (item.Tag.ToString() == "colTelefon2") AnsprechpartnerGrid.Columns["coltel2"].Visible = item.Checked;
            if (item.Tag.ToString() == "colEmail") AnsprechpartnerGrid.Columns["colemail1"].Visible = item.Checked;

        }

        /// <summary>
        /// Saves the current contact-grid column layout. The two handlers below call the other
        /// layout-saving variants.
        /// </summary>
        private void toolStripMenuItem2_Click(object sender, EventArgs e)
        {
            ColSettingsSave();
        }

        private void txtrNummer_TextChanged(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Opens the invoice whose number is shown in the box.
        /// </summary>
        private void txtrNummer_MouseDoubleClick(object sender, MouseEventArgs e)
        {
            OpenRechnungen(txtrNummer.Text);
        }
        /// <summary>
        /// Looks up the invoice id by its number, with quotes doubled for the SQL literal, and
        /// fetches its lock state. Docked windows are then scanned, and an invoice window already
        /// open for that id is activated instead of opened a second time.
        /// </summary>
        private void OpenRechnungen(string re)
        {
            int integer = DBAccess.lieferint(" select id from rechnungen where rnummer = '" + re.Replace("'", "''") + "'");
            int gesp = DBAccess.Rechnunggesperrt(integer);
            int i = 0;
            bool erg = false;

            for (i = 0; i < DockPanel.Contents.Count; i++)
            {
                // The tab text prefix identifies the kind of window and the tooltip carries its
                // record id. Both must match before an open window counts as this invoice.
                if (DockPanel.Contents[i].DockHandler.TabText.Substring(0, 4) == "Rech")
                    if (Convert.ToInt64(DockPanel.Contents[i].DockHandler.ToolTipText) == integer)
                    {
                        erg = true;
                        DockPanel.Contents[i].DockHandler.Activate();
                    }
                string t = DockPanel.ActiveDocument.DockHandler.ToolTipText;

            }



            // A new window opens only when no open window matched. A lock state of 11 shows the
            // lock message instead of opening the invoice.
            if (erg == false)
            {
                
                {
                    if (gesp == 11)
                    {
                        MessageBox.Show("Rechnung von Anwender gesperrt!");
                    }
                    else
                    {
                        Rechnungen beauftragung = new Rechnungen(Convert.ToInt32(integer), 0);
                        beauftragung.RowDaten = rowDaten;
                        beauftragung.Show(DockPanel);
                    }
                }
            }
        }

        private void txtNummerAu_MouseDoubleClick(object sender, MouseEventArgs e)
        {
            OpenAuftraege(txtNummerAu.Text);
        }
        /// <summary>
        /// Follows the same pattern as OpenRechnungen but for orders. Here the lock state is read
        /// after the window scan rather than before it.
        /// </summary>
        private void OpenAuftraege(string re)
        {
            int i = 0;
            bool erg = false;
            int integer = DBAccess.lieferint(" select id from auftraege where aunummer = '" + re.Replace("'", "''") + "'");


             
            for (i = 0; i < DockPanel.Contents.Count; i++)
            {
                if (DockPanel.Contents[i].DockHandler.TabText.Substring(0, 4) == "Auft")
                    if (Convert.ToInt64(DockPanel.Contents[i].DockHandler.ToolTipText) == integer)
                    {
                        erg = true;
                        DockPanel.Contents[i].DockHandler.Activate();
                    }
                string t = DockPanel.ActiveDocument.DockHandler.ToolTipText;

            }

            int gesp = DBAccess.Auftraggesperrt(integer);


            if (erg == false)
            {
                if (gesp == 11)
                {
                    MessageBox.Show("Auftrag von Anwender gesperrt!");
                }
                else
                {
                    // The new order window receives the shared rowDaten just as the invoice and
                    // delivery-note windows do.
                    Auftrag beauftragung = new Auftrag(integer, 0, 0);
                    beauftragung.RowDaten = rowDaten;
                    beauftragung.Show(DockPanel);
                }
            }
        }

        private void txtNummerLi_MouseDoubleClick(object sender, MouseEventArgs e)
        {
            OpenLieferschein(txtNummerLi.Text);
        }
        /// <summary>
        /// Follows the same pattern as OpenRechnungen for delivery notes, using the tab prefix
        /// Lief. The id is widened to long for the lock query.
        /// </summary>
        private void OpenLieferschein(string re)
        {
            int integer = DBAccess.lieferint(" select id from lieferscheine where lnummer = '" + re.Replace("'", "''") + "'");
            int gesp = DBAccess.Lieferscheingesperrt(Convert.ToInt64(integer));
            int i = 0;
            bool erg = false;

           

            for (i = 0; i < DockPanel.Contents.Count; i++)
            {
                if (DockPanel.Contents[i].DockHandler.TabText.Substring(0, 4) == "Lief")
                    if (Convert.ToInt64(DockPanel.Contents[i].DockHandler.ToolTipText) == integer)
                    {
                        erg = true;
                        DockPanel.Contents[i].DockHandler.Activate();
                    }
                string t = DockPanel.ActiveDocument.DockHandler.ToolTipText;

            }



            if (erg == false)
            {
               
                {
                    if (gesp == 11)
                    {
                        MessageBox.Show("Lieferschein von Anwender gesperrt!");
                    }
                    else
                    {
                        Lieferschein le = new Lieferschein(integer, 0);
                        le.RowDaten = rowDaten;
                        le.Show(DockPanel);
                    }
                }
            }
        }

        private void toolStripMenuItem3_Click(object sender, EventArgs e)
        {
            ColSettingsSaved();
        }

        private void toolStripMenuItem4_Click(object sender, EventArgs e)
        {
            ColSettingsSavedoc();
        }

        /// <summary>
        /// Refreshes the status picture each time the credit-note status selection changes.
        /// </summary>
        private void cboStatusAn_SelectedIndexChanged(object sender, EventArgs e)
        {
            AktPicStatusAn();
        }

        private void AnsprechpartnerGrid_Leave(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Runs the same save-and-refill sequence as the contact save button, so contact edits are
        /// stored whenever the user leaves a grid cell.
        /// </summary>
        private void AnsprechpartnerGrid_CellLeave(object sender, DataGridViewCellEventArgs e)
        {
            // Under Mono the grid leaves its cell before its contacts are loaded: when the lists are bound
            // and when the tab first shows it. Without a customer the contacts wait for one.
            if (Ansprechkunde == null || txtKundenId.Text == "") return;
            Savean();
            cboAn.ValueMember = "Id";
            cboAn.DisplayMember = "Name";
            cboAn.DataSource = DBAccess.AnsprechpartnerSelectInfo(Convert.ToInt32(txtKundenId.Text),1);
            cboAn.DataBindings.Clear();
            cboAn.DataBindings.Add("SelectedValue", bsrcgutschrift, "AnsprechpartnerId");
        }

        /// <summary>
        /// Stores the closing text under the key of the selected text block, or under
        /// StGutschriftNachwort for Standardtext. A named block gets its key from TextbausteinById
        /// with category 36. The list is then reloaded, the selection restored by its text, and the
        /// stored text read back into txtNachwort.
        /// </summary>
        private void toolStripButton16_Click(object sender, EventArgs e)
        {
            string schl = "";
            string rtbinhalt;

            if (txttextbaustein.Text != "Standardtext")
                schl = Convert.ToString(DBAccess.TextbausteinById(txttextbaustein.Text, 36));
            else
                schl = "StGutschriftNachwort";

            // The selected text is captured before the combo box gets its new DataSource, because
            // rebinding changes the selection and its Text.
            string text = txttextbaustein.Text;

            

            Einstellungen.Instance.Speichern(schl, txtNachwort.Text);

            txttextbaustein.ComboBox.ValueMember = "Id";
            txttextbaustein.ComboBox.DisplayMember = "Text";

            textbausteinf = DBAccess.BezeichnungSelect(36);


            txttextbaustein.ComboBox.DataSource = textbausteinf;
            txttextbaustein.Text = text;
            string vergl = "";
            // Finds the Id of the row whose Text equals the remembered selection. If several rows
            // share that text, the last one wins.
            foreach (DataRow r in textbausteinf.Rows)
            {

                if (r["Text"].ToString() == text)
                {
                    vergl = r["Id"].ToString();
                }
            }
            rtbinhalt = "";

            // Laden returns false when nothing is stored under the key, and txtNachwort then keeps
            // its current text.
            if (Einstellungen.Instance.Laden(vergl, out rtbinhalt))
                txtNachwort.Text = rtbinhalt;

            
        }

        //Textbaustein, Nachwort laden
        private void txttextbaustein_SelectedIndexChanged(object sender, EventArgs e)
        { 
            // txtandern is set only when the user clicks the box, so refilling the list from code
            // does not overwrite the closing text. The flag is cleared after loading, so the next
            // change made from code is ignored as well.
            if (txtandern == true)
            { 
                string schl = "";
                string rtbinhalt;

            if (txttextbaustein.Text == "Standardtext")
                schl = "StGutschriftNachwort";
            else
            {
                // Named blocks are stored under their Bezeichnungen Id, which is found here by
                // matching the displayed text.
                foreach (DataRow r in textbausteinf.Rows)
                {
                    if (r["Text"].ToString() == txttextbaustein.Text)
                    {
                        schl = r["Id"].ToString();
                    }
                }
            }
            rtbinhalt = "";

            if (Einstellungen.Instance.Laden(schl, out rtbinhalt))
                txtNachwort.Text = rtbinhalt;

                txtandern = false;
            }
        }

        /// <summary>
        /// Deletes the selected named closing-text block: first its stored text in einstellungen,
        /// then its entry in Bezeichnungen, and finally the list is reloaded. Standardtext is never
        /// deleted by this button.
        /// </summary>
        private void toolStripButton11_Click(object sender, EventArgs e)
        {
            string schl = "";
            string rtbinhalt;

            if (txttextbaustein.Text != "Standardtext")
            {

                foreach (DataRow r in textbausteinf.Rows)
                {
                    if (r["Text"].ToString() == txttextbaustein.Text)
                    {
                        schl = r["Id"].ToString();
                    }
                }

                // Single quotes in the key are doubled so the key stays inside the SQL string
                // literal.
                rtbinhalt = " delete from einstellungen where schluessel = '" + schl.Replace("'", "''") + "'";
                DBAccess.StatusSp(rtbinhalt);
                rtbinhalt = " delete from Bezeichnungen where id = '" + schl.Replace("'", "''") + "'";
                DBAccess.StatusSp(rtbinhalt);

                txttextbaustein.ComboBox.ValueMember = "Id";
                txttextbaustein.ComboBox.DisplayMember = "Text";

                textbausteinf = DBAccess.BezeichnungSelect(36);


                txttextbaustein.ComboBox.DataSource = textbausteinf;
            }


        }

        /// <summary>
        /// Blanks the placeholder date whenever it reaches the picker, for example when the binding
        /// pushes the 01.01.1900 default of a new row.
        /// </summary>
        private void pickerDatum_TextChanged(object sender, EventArgs e)
        {
            if (pickerDatum.Text == "01.01.1900 00:00:00") pickerDatum.Text = "";
        }

        private void pickerDatumLi_TextChanged(object sender, EventArgs e)
        {
            if (pickerDatumLi.Text == "01.01.1900 00:00:00") pickerDatumLi.Text = "";
        }

        private void pickerDatumAu_TextChanged(object sender, EventArgs e)
        {
            if (pickerDatumAu.Text == "01.01.1900 00:00:00") pickerDatumAu.Text = "";
        }

        /// <summary>
        /// Opens a map search for the entered street, postcode and town. Process.Start hands the
        /// web address to the default browser.
        /// </summary>
        private void toolStripButton14_Click(object sender, EventArgs e)
        {
            System.Diagnostics.Process.Start("http://maps.google.at/maps?f=q&hl=de&q=" + txtStrasse.Text + ",+" + txtPlz.Text + "+" + txtOrt.Text);
        }

        /// <summary>
        /// Arms the closing-text combo box, so the next selection change loads that block's text.
        /// </summary>
        private void txttextbaustein_Click(object sender, EventArgs e)
        {
            txtandern = true;
        }

        /// <summary>
        /// Works like the closing-text loader, but for the preface: it uses the textbausteinv list,
        /// the key StGutschriftVorwort and the flag txtandernv.
        /// </summary>
        private void toolStripgut_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (txtandernv == true)
            {
                string schl = "";
                string rtbinhalt;

                if (toolStripgut.Text == "Standardtext")
                    schl = "StGutschriftVorwort";
                else
                {
                    foreach (DataRow r in textbausteinv.Rows)
                    {
                        if (r["Text"].ToString() == toolStripgut.Text)
                        {
                            schl = r["Id"].ToString();
                        }
                    }
                }
                rtbinhalt = "";

                if (Einstellungen.Instance.Laden(schl, out rtbinhalt))
                    txtVorwort.Text = rtbinhalt;

                txtandernv = false;
            }
        }

        /// <summary>
        /// Saves the preface the same way the closing text is saved, but with category 46, the key
        /// StGutschriftVorwort and txtVorwort.
        /// </summary>
        private void toolStripButtongut_Click(object sender, EventArgs e)
        {
            string text = toolStripgut.Text;
            string schl = "";
            string rtbinhalt;

            if (toolStripgut.Text != "Standardtext")
                schl = Convert.ToString(DBAccess.TextbausteinById(toolStripgut.Text, 46));
            else
                schl = "StGutschriftVorwort";

            Einstellungen.Instance.Speichern(schl, txtVorwort.Text);

            toolStripgut.ComboBox.ValueMember = "Id";
            toolStripgut.ComboBox.DisplayMember = "Text";

            textbausteinv = DBAccess.BezeichnungSelect(46);

            toolStripgut.ComboBox.DataSource = textbausteinv;
            toolStripgut.Text = text;
            string vergl = "";
            foreach (DataRow r in textbausteinv.Rows)
            {

                if (r["Text"].ToString() == text)
                {
                    vergl = r["Id"].ToString();
                }
            }
            rtbinhalt = "";

            if (Einstellungen.Instance.Laden(vergl, out rtbinhalt))
                txtVorwort.Text = rtbinhalt;
        }

        /// <summary>
        /// Deletes a named preface block, using the same two-step delete as for closing-text
        /// blocks, and then reloads the category 46 list.
        /// </summary>
        private void toolStripButtonlögut_Click(object sender, EventArgs e)
        {
            string schl = "";
            string rtbinhalt;

            if (toolStripgut.Text != "Standardtext")
            {

                foreach (DataRow r in textbausteinv.Rows)
                {
                    if (r["Text"].ToString() == toolStripgut.Text)
                    {
                        schl = r["Id"].ToString();
                    }
                }

                rtbinhalt = " delete from einstellungen where schluessel = '" + schl.Replace("'", "''") + "'";
                DBAccess.StatusSp(rtbinhalt);
                rtbinhalt = " delete from Bezeichnungen where id = '" + schl.Replace("'", "''") + "'";
                DBAccess.StatusSp(rtbinhalt);

                toolStripgut.ComboBox.ValueMember = "Id";
                toolStripgut.ComboBox.DisplayMember = "Text";

                textbausteinv = DBAccess.BezeichnungSelect(46);


                toolStripgut.ComboBox.DataSource = textbausteinv;
            }
        }

        private void toolStrip13_Click(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Arms the preface combo box, so the next selection change loads that block's text.
        /// </summary>
        private void toolStripgut_Click(object sender, EventArgs e)
        {
            txtandernv = true;
        }

        private void Gutschrift_Leave(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// The question is asked only when a name is already filled in; without one the picker opens
        /// at once, as in the invoice. The gutschriftl setting decides between the supplier picker and
        /// the customer picker.
        /// </summary>
        private void cmdKundenAuswählen_LinkClicked_1(object sender, LinkLabelLinkClickedEventArgs e)
        {
                if (txtName.Text != "")
                {
                    DialogResult result;
                    result = MessageBox.Show("Wollen Sie den Kunden wechseln?", "Kunde?", MessageBoxButtons.YesNo, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1);
                    // The nested if takes the inner else, so when the answer is No no picker opens
                    // at all.
                    if (result == DialogResult.Yes)
                    if (Properties.Settings.Default.gutschriftl == true)
                        OpenLieferantAuswahl();
                    else
                        OpenKundenAuswahl();
                }
                else if (Properties.Settings.Default.gutschriftl == true)
                    OpenLieferantAuswahl();
                else
                    OpenKundenAuswahl();

        }

        //Zahlung

        private void bezahlungandern(DataRow rowDaten)
        {
            // Fills the payment editor from a payout row: it shows the create button, takes the
            // date, and selects Bar when Zahlungsart is exactly Bar and Bank otherwise. The amount
            // is shown with two decimals in the current culture, for example 132.5 appears as
            // 132,50 under German settings.
            btnErzeugen.Visible = true;

            dateTimePicker1.Value = Convert.ToDateTime(rowDaten["Datum"]);
            string art = Convert.ToString(rowDaten["Zahlungsart"]);
            if (art == "Bar") optBar.Checked = true;
            else optBank.Checked = true;
            // Keeps the payout id so that btnErzeugen_Click updates this payment rather than a
            // different one.
            bezahlid = Convert.ToInt64(rowDaten["Id"]);

            float summer = Convert.ToSingle(rowDaten["Zahlungsbetrag"]);
            
            textBox7.Text = summer.ToString("0.00");

        }

        /// <summary>
        /// Writes the payment and marks the credit note as paid. Without a chosen payment method
        /// nothing is written, but the payment view is still refreshed.
        /// </summary>
        private void btnErzeugen_Click(object sender, EventArgs e)
        {

            
            
            // When no method is chosen yet, the Bank dialog asks for one. A result of 1 selects
            // cash and 3 selects bank; any other result leaves both options unchecked.
            if (optBank.Checked == false && optBar.Checked == false)
            {
                Bank bank = new Bank();
                if (bank.ShowDialog() == DialogResult.OK)
                {
                    if (bank.Bar == 1) optBar.Checked = true;
                    if (bank.Bar == 3) optBank.Checked = true;
                }

            }

            string zahlungsart = "";
            string barg = "";
            string bankg = "";


            // The method text and the two 0/1 flags must agree. If both options were checked, the
            // bank branch runs last and its values win.
            if (optBar.Checked == true)
            {
                zahlungsart = "Bar";
                barg = "1";
                bankg = "0";
            }
            if (optBank.Checked == true)
            {
                zahlungsart = "Bank";
                barg = "0";
                bankg = "1";
            }

            

            if (zahlungsart != "")
            {

                // Decimal commas become dots for the SQL literal, for example "12,50" becomes
                // "12.50". The amount is the one in the box, shown as "€ 132,00" or typed as "100".
                string betrag = float.Parse(textBox7.Text, System.Globalization.NumberStyles.Currency).ToString().Replace(',', '.');

                string somme = betrag;
                string txtsql = "";

                // The arguments are passed to updateAuszahlung in this order: payout id,
                // credit-note id, date, method, amount and betragskonto, with numbers using a dot
                // as decimal separator. A failed call only shows a message, and the status update
                // below still runs.
                txtsql = " updateAuszahlung " + bezahlid + "," + id + ",'" + Convert.ToString(dateTimePicker1.Value) + "','" + zahlungsart + "','" + betrag + "','" + betragskonto.ToString().Replace(',', '.') + "'";
                if (DBAccess.RechnungenBezahlung(txtsql) == false) System.Windows.Forms.MessageBox.Show("Speichern fehlgeschlagen ");
                // Sets StatusId to 5, stores the payment date in ZDatum and writes the Bank and
                // Bar flags on the credit note.
                txtsql = "update gutschrift set StatusId = 5, ZDatum = '" + dateTimePicker1.Value + "' ,Bank = " + bankg + ",Bar = " + barg + " where   Id = " + id;
                if (DBAccess.RechnungenBezahlung(txtsql) == false) System.Windows.Forms.MessageBox.Show("Speichern fehlgeschlagen ");


                // Locks the record after payment: saving, the texts, the address, the detail
                // groups and the item grid can no longer be changed. Loschen lifts this lock
                // again.
                cboStatusAn.SelectedIndex = 3;
                tMainSave.Enabled = false;
                txtVorwort.Enabled =  false;
                txtNachwort.Enabled = false;
                grpAnschrift.Enabled = false;
                groupBox4.Enabled = false;
                panel1.Enabled = false;
                gridDetails.ReadOnly = true;
                AnzeigeBezahl();
            }

            AnzeigeBezahl();
        }

        /// <summary>
        /// Loads the selected payment into the editor, and only when a row is selected.
        /// </summary>
        private void toolStripButton18_Click(object sender, EventArgs e)
        {
            if (gridbezahl.SelectedRows.Count > 0)
            {
                bezahlungandern(((DataRowView)gridbezahl.SelectedRows[0].DataBoundItem).Row);
                btnErzeugen.Visible = true;
            }
        }

        /// <summary>
        /// Deletes a payout and resets the credit note to StatusId 2 with Bar, Bank and ZDatum
        /// cleared, then unlocks the form. When the delivery-date text is 02.01.1900 the first
        /// status box goes back to its first entry; otherwise cboStatusAn goes to index 1.
        /// </summary>
        private void Loschen(DataRow row)
        {
            // The cast requires the Id column to hold a long value.
            string txtsql = "Delete Auszahlung where Id = " + (long)row["Id"];
            if (DBAccess.RechnungenBezahlung(txtsql) == false) System.Windows.Forms.MessageBox.Show("Löschen fehlgeschlagen ");

            if (pickerddatum.Text == "02.01.1900")
            {
                txtsql = "update Gutschrift set bar = NULL,bank = NULL,ZDatum = NULL,StatusId = 2 where Id = " + id;
                cboStatus.SelectedIndex = 0;
            }
            else
            {
                txtsql = "update Gutschrift set bar = NULL,bank = NULL,ZDatum = NULL,StatusId = 2 where Id = " + id;
                cboStatusAn.SelectedIndex = 1;
            }
            if (DBAccess.RechnungenBezahlung(txtsql) == false) System.Windows.Forms.MessageBox.Show("Speichern fehlgeschlagen ");

            // Reverses the lock set in btnErzeugen_Click and also enables grpDaten and the edit
            // and delete payment buttons again.
            tMainSave.Enabled = true;
            gridDetails.Enabled = true;
            txtVorwort.Enabled = true;
            txtNachwort.Enabled = true;
            grpAnschrift.Enabled = true;
            groupBox4.Enabled = true;
            grpDaten.Enabled = true;
            cboStatusAn.SelectedIndex = 1;
            gridDetails.ReadOnly = false;
            toolStripButton4.Enabled = true;
            toolStripButton18.Enabled = true;

            AnzeigeBezahl();


        }

         /// <summary>
         /// Deletes the first selected payment row, and only after the user confirms.
         /// </summary>
         private void toolStripButton4_Click(object sender, EventArgs e)
        {
            DialogResult result;


            result = MessageBox.Show("Bezahlung löschen ?", "Bezahlung?", MessageBoxButtons.YesNo, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1);
            if (result == DialogResult.Yes)
            {
                
                Loschen(((DataRowView)gridbezahl.SelectedRows[0].DataBoundItem).Row);
                
            }
        }

        /// <summary>
        /// Blanks every placeholder date in one pass. The delivery-date picker is checked against
        /// both 01.01.1900 and 02.01.1900.
        /// </summary>
        private void pickerDatum_TextChanged_1(object sender, EventArgs e)
        {
            if (pickerDatumLi.Text == "01.01.1900 00:00:00") pickerDatumLi.Text = "";
            if (pickerDatumAn.Text == "01.01.1900 00:00:00") pickerDatumAn.Text = "";
            if (pickerDatum.Text == "01.01.1900 00:00:00") pickerDatum.Text = "";
            if (pickerDatumAu.Text == "01.01.1900 00:00:00") pickerDatumAu.Text = "";
            if (pickerddatum.Text == "02.01.1900 00:00:00") pickerddatum.Text = "";
            if (pickerddatum.Text == "01.01.1900 00:00:00") pickerddatum.Text = "";
        }

        /// <summary>
        /// Strips spaces from the entered IBAN and validates it. An invalid value shows a message
        /// and returns focus to the box; a valid one is written back in groups of four. Example:
        /// ABCD123456 becomes ABCD 1234 56, because Math.Min shortens the last group.
        /// </summary>
        private void txtkonto_Leave(object sender, EventArgs e)
        {
            if (txtkonto.Text != "")
            {
                string hilf = txtkonto.Text.Replace(" ", "");

                IBAN_validieren EU = new IBAN_validieren(hilf.Replace(" ", ""));
                

                if (EU.ISIBAN() == false)
                        {
                    MessageBox.Show("IBAN ist falsch oder unvollständig! ");
                            txtkonto.Focus();
                        }

                    else
                    {
                        string formatiert = "";
                        for (int pos = 0; pos < hilf.Length; pos += 4)
                            formatiert += (pos > 0 ? " " : "") + hilf.Substring(pos, Math.Min(4, hilf.Length - pos));
                        txtkonto.Text = formatiert;
                    }
                
            }
        }

        /// <summary>
        /// Saves the credit note, then checks its account assignment. If the check passes, the
        /// method sets statusid 7, reloads and rebinds the record, and logs a row in EmailSp with
        /// the time, id, login, computer name and the text zur Prüfung angemeldet. Otherwise only a
        /// message is shown.
        /// </summary>
        private void toolStripButton19_Click(object sender, EventArgs e)
        {
            Save();
            if (gridDetails.prufenkontierung(id)==true)
            {
                DBAccess.StatusSp(" update Gutschrift set statusid = 7 where id =" + id);

                // Reloads the record so the bound controls show the new status. The handler is
                // attached again because the reloaded table is a new object.
                gutschrift = DBAccess.GutschriftSelectById(id);

                gutschrift.ColumnChanged += gutschrift_ColumnChanged;

                bsrcgutschrift.DataSource = gutschrift;

                string update = " Insert into EmailSp (Datum,Export,ArtId,Login,Pc,Druckart,art) values ('" + DateTime.Now + "',' '," + id + ",'" + Convert.ToString(Properties.Settings.Default.admin).Replace("'", "''") + "','" + System.Windows.Forms.SystemInformation.ComputerName.ToString().Replace("'", "''") + "','zur Prüfung angemeldet',5) ";
                DBAccess.StatusSp(update);
            }
            else
            {
                MessageBox.Show("Kontierung fehlerhaft oder nicht vorhanden!");
            }

        }
    }
}
