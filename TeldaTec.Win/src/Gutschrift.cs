/*
 * Loads and binds each tab's data in a docked credit-note window when the user switches to it, and
 * handles the actions on those tabs: column menus, customer editing, payout totals, phone and mail
 * links, and documents kept remotely through FTPS. The tab-change handler is the entry point. It
 * fills shared fields such as Urechnung, datad, kunden and Ansprechkunde, which later click
 * handlers read. Column layouts are kept in Einstellungen under keys made of a per-grid prefix,
 * the column name and "Visible" or "Width". Each document's database id is its remote file name,
 * so insert, upload, download and delete all key on that id.
 */
using TeldaTec.Logik;
using TeldaTec.Win.Properties;
using System;
using System.Collections.Concurrent;
using System.Data;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.NetworkInformation;
using System.Windows.Forms;
using WeifenLuo.WinFormsUI.Docking;

namespace TeldaTec.Win
{
    public partial class Gutschrift : DockContent
    {
        /// <summary>
        /// Picks the branch by the caption of the newly selected tab, so renaming a tab page
        /// changes which branch runs. Several branches can run in one call, and Save is called
        /// before any of them reloads data.
        /// </summary>
        private void tabControl1_SelectedIndexChanged(object sender, EventArgs e)

        {

            Save();

            if (tabControl1.SelectedTab.Text == "Gutschrift weiterverarbeiten")
            {
                
                // Reloads this id's rows on every visit. The select-all and clear-selection menu
                // items write into this table's Auswahl column.
                Urechnung = DBAccess.GutschriftSelectByIdU(id);

                gridDaten.AutoGenerateColumns = false;
                gridDaten.DataSource = Urechnung;
                bool bb;
                // Laden reports whether a value was stored, so the button keeps its designer state
                // when no setting exists.
                if (Einstellungen.Instance.Laden("checkBoxrechnung", out bb)) this.toolStripButton14.Checked = bb;
                
                // Saved visibility and widths are applied before the menu is built, because each
                // menu item copies col.Visible as its first check state.
                ColSettingsLoadw();

                foreach (DataGridViewColumn col in gridDaten.Columns)
                {
                    // Id columns get no menu entry, so the user cannot show or hide them from
                    // here.
                    if (col.Name != "colId" && col.Name != "colSetId" && col.Name != "colSetIdd")
                    {
                        var item = new ToolStripMenuItem(col.HeaderText);
                        item.CheckOnClick = true;
                        item.Tag = col.Name;
                        item.Size = new System.Drawing.Size(167, 22);
                        // The Tag carries the column name, which item_Clickw uses to find the
                        // column again.
                        item.Click += new System.EventHandler(item_Clickw);
                        item.Checked = col.Visible;
                        this.tMainColw.DropDownItems.Add(item);
                    }
                }
            }

            if (tabControl1.SelectedTab.Text == "Dokumentenverlauf")
            {
                // The second argument selects a kind of entry. It is 5 for this history and 44 for
                // the Dokumente tab.
                datadoc = DBAccess.DocSelectOverview(id, 5);
                datagriddoc.AutoGenerateColumns = false;

                datagriddoc.DataSource = datadoc;
                ColSettingsLoaddoc();
                // The menu is filled only while the dropdown holds fewer than three items, so
                // visits after it is filled add no duplicate entries.
                if (this.toolStripDropDownButton4.DropDownItems.Count < 3)
                {
                    foreach (DataGridViewColumn col in datagriddoc.Columns)

                    {
                        if (col.Name != "Id" && col.Name != "colSetId" && col.Name != "colSetIdd")
                        {
                            var item = new ToolStripMenuItem(col.HeaderText);
                            item.CheckOnClick = true;
                            item.Tag = col.Name;
                            item.Size = new System.Drawing.Size(167, 22);
                            item.Click += new System.EventHandler(item_Clickdoc);
                            item.Checked = col.Visible;
                            this.toolStripDropDownButton4.DropDownItems.Add(item);
                        }
                    }
                }
            }


            if (tabControl1.SelectedTab.Text == "Zusatzinfos")
            {

                // DisplayMember and ValueMember are set before DataSource, so the list binds to
                // Text and Id as soon as it gets its rows.
                txttextbaustein.ComboBox.ValueMember = "Id";
                txttextbaustein.ComboBox.DisplayMember = "Text";
                textbausteinf = DBAccess.BezeichnungSelect(36);

                txttextbaustein.ComboBox.DataSource = textbausteinf;

                // Looks up text modules that match the current txtNachwort text and puts the
                // match's text into the combo. With several matches the loop leaves the last one.
                // With none, the combo keeps its bound selection.
                textbausteinsuchen = DBAccess.Textbausteinsuche(this.txtNachwort.Text);
                foreach (System.Data.DataRow c in textbausteinsuchen.Rows)
                {
                    txttextbaustein.ComboBox.Text = System.Convert.ToString(c["text"]);
                }

                toolStripgut.ComboBox.ValueMember = "Id";
                toolStripgut.ComboBox.DisplayMember = "Text";
                textbausteinv = DBAccess.BezeichnungSelect(46);
                toolStripgut.ComboBox.DataSource = textbausteinv;
                // Does the same lookup for txtVorwort, shown in the second combo.
                textbausteinsuchen = DBAccess.Textbausteinsuche(this.txtVorwort.Text);
                foreach (System.Data.DataRow c in textbausteinsuchen.Rows)
                {
                    toolStripgut.ComboBox.Text = System.Convert.ToString(c["text"]);
                }
            }

            if (tabControl1.SelectedTab.Text == "Zahlungsausgang")
            {

                Save();
                if (cboStatus.Text == "offen")
                {



                }
                // Recomputes the payout grids and totals shown on this tab.
                AnzeigeBezahl();

            }

            if (this.tabControl1.SelectedTab.Text == "Dokumente")
            {
                if (dirty) Save();
                // Kind 44 is the kind used when an uploaded document is inserted, so newly
                // uploaded files appear in this list.
                datad = DBAccess.DocumentSelectOverview(id, 44);
                datadocument.AutoGenerateColumns = false;

                datadocument.DataSource = datad;
                ColSettingsLoadd();
                if (this.toolStripDropDownButton3.DropDownItems.Count < 3)
                {
                    foreach (DataGridViewColumn col in datadocument.Columns)

                    {
                        if (col.Name != "Id" && col.Name != "colSetId" && col.Name != "colSetIdd")
                        {
                            var item = new ToolStripMenuItem(col.HeaderText);
                            item.CheckOnClick = true;
                            item.Tag = col.Name;
                            item.Size = new System.Drawing.Size(167, 22);
                            item.Click += new System.EventHandler(item_Clickd);
                            item.Checked = col.Visible;
                            this.toolStripDropDownButton3.DropDownItems.Add(item);
                        }
                    }
                }

            }

            // The combined-price buttons are visible only while Positionen is selected and are
            // hidden on every other tab.
            if (this.tabControl1.SelectedTab.Text == "Positionen")
            {
                this.btnKombipreis.Visible = true;
                this.btnKombipreisDel.Visible = true;
            }
            else
            {
                this.btnKombipreis.Visible = false;
                this.btnKombipreisDel.Visible = false;

            }

            // The kundende flag makes this branch run once per form. Windows Forms throws when a
            // second binding targets the same control property, so later visits must not add the
            // bindings again.
            if (tabControl1.SelectedTab.Text == "Kundendetails" && !kundende)
            {
                // An empty or non-numeric txtKundenId throws FormatException here, unlike the
                // Ansprechpartner branch, which turns empty text into 0.
                kunden = DBAccess.KundenSelectById(System.Convert.ToInt64(txtKundenId.Text), 0);
                // With a non-null default of false, the bindings on Checked receive a bool rather
                // than DBNull, including for new rows.
                kunden.Columns["Firmenkunde"].DefaultValue = false;
                kunden.Columns["Firmenkunde"].AllowDBNull = false;

                kunden.Columns["Nettorechnung"].DefaultValue = false;
                kunden.Columns["Nettorechnung"].AllowDBNull = false;
                // Any column change in the customer table marks the form dirty and sets ander.
                kunden.ColumnChanged += new DataColumnChangeEventHandler(kunden_ColumnChanged);
                bsrcKunden.DataSource = kunden;
                this.kundende = true;

                txtKundennummer.DataBindings.Add("Text", bsrcKunden, "Kundennummer");
                txtKNr.DataBindings.Add("Text", bsrcKunden, "KNr");
                optFirmenkundek.DataBindings.Add("Checked", bsrcKunden, "Firmenkunde");

                cboAnredek.DataBindings.Add("Text", bsrcKunden, "Anrede");
                cboTitelk.DataBindings.Add("Text", bsrcKunden, "Titel");
                txtLand.DataBindings.Add("Text", bsrcKunden, "Land");
                txtNamek.DataBindings.Add("Text", bsrcKunden, "Name1");
                txtName2k.DataBindings.Add("Text", bsrcKunden, "Name2");
                txtVornamek.DataBindings.Add("Text", bsrcKunden, "Vorname");
                txtStrassek.DataBindings.Add("Text", bsrcKunden, "Strasse");
                txtPlzk.DataBindings.Add("Text", bsrcKunden, "Plz");
                txtOrtk.DataBindings.Add("Text", bsrcKunden, "Ort");

                txtUId.DataBindings.Add("Text", bsrcKunden, "UId");
                txtblz.DataBindings.Add("Text", bsrcKunden, "Swift");
                txtkonto.DataBindings.Add("Text", bsrcKunden, "IBAN");
                chkNettorechnung.DataBindings.Add("Checked", bsrcKunden, "Nettorechnung");

                txtTelefon1.DataBindings.Add("Text", bsrcKunden, "Telefon1");
                txtTelefon2.DataBindings.Add("Text", bsrcKunden, "Telefon2");
                txtTelefon3.DataBindings.Add("Text", bsrcKunden, "Telefon3");
                txtFax1.DataBindings.Add("Text", bsrcKunden, "Fax1");
                txtFax2.DataBindings.Add("Text", bsrcKunden, "Fax2");
                txtEmail1.DataBindings.Add("Text", bsrcKunden, "Email1");
                txtEmail2.DataBindings.Add("Text", bsrcKunden, "Email2");
                txtWebsite.DataBindings.Add("Text", bsrcKunden, "Website");
                txtAnmerkung.DataBindings.Add("Text", bsrcKunden, "Anmerkung");
                radioListBox1.DataBindings.Add("SelectedIndex", bsrcKunden, "gud");
                txtexportgu.DataBindings.Add("Text", bsrcKunden, "Exportgutschrift");
            }


            if (tabControl1.SelectedTab.Text == "Zahlungseingang")
            {
                Save();
            }


            if (tabControl1.SelectedTab.Text == "Ansprechpartner")
            {
                // Empty customer id text becomes 0 instead of throwing in Convert.ToInt64.
                Ansprechkunde = DBAccess.AnsprechpartnerSelectById(txtKundenId.Text == "" ? 0 : System.Convert.ToInt64(txtKundenId.Text), 1);
                AnsprechpartnerGrid.AutoGenerateColumns = false;
                AnsprechpartnerGrid.DataSource = Ansprechkunde;
                // Saved layout is loaded first, because each menu item takes its check state from
                // col.Visible.
                ColSettingsLoad();
                foreach (DataGridViewColumn col in AnsprechpartnerGrid.Columns)

                {
                    // Id and contact columns get no menu entry, so they cannot be hidden from
                    // here.
                    if (col.Name != "colId" && col.Name != "Kundeid" && col.Name != "coltel1" && col.Name != "coltel2" && col.Name !="colemail1")
                    {
                        var item = new ToolStripMenuItem(col.HeaderText);
                        item.CheckOnClick = true;
                        item.Tag = col.Name;
                        item.Size = new System.Drawing.Size(167, 22);
                        item.Click += new System.EventHandler(item_Click2);
                        item.Checked = col.Visible;
                        this.tMainCol.DropDownItems.Add(item);
                    }
                }
                // Removing the handler before adding it keeps exactly one subscription however
                // often the tab is revisited, so one click triggers one request.
                AnsprechpartnerGrid.CellClick -= new DataGridViewCellEventHandler(AnsprechpartnerGrid_CellClick);
                AnsprechpartnerGrid.CellClick += new DataGridViewCellEventHandler(AnsprechpartnerGrid_CellClick);
            }

        }

        /// <summary>
        /// Recomputes the payout view from two queries. bezahl feeds gridbezahl and the per-row
        /// sums. daten feeds bsrcBezahlt and the total, which ends up in the fields summen and
        /// betrag and in textBox7 and textBox2.
        /// </summary>
        private void AnzeigeBezahl()
        {
            daten = DBAccess.AuszahlungZa(id);
            bsrcBezahlt.DataSource = daten;

            // The totals are reset so each call sums from zero instead of adding onto the previous
            // run.
            skonto = 0;
            betragskonto = 0;
            betrag = 0;
            summen = 0;
            float summenzs = 0;
            summeb = 0;
            bezahltb = 0;
            geschenkt = 0;
            double distanz = 0;

            bezahl = DBAccess.Auszahl(id);
            gridbezahl.AutoGenerateColumns = false;
            gridbezahl.DataSource = bezahl;

            // Both toolbar buttons are enabled only when at least one payment row exists.
            if (bezahl.Rows.Count > 0)
            {
                toolStripButton4.Enabled = true;
                toolStripButton18.Enabled = true;
            }
            else
            {
                toolStripButton4.Enabled = false;
                toolStripButton18.Enabled = false;
            }



            // Convert.ToSingle throws on DBNull, so a null amount in any row ends the method with
            // an exception.
            foreach (DataRow row in bezahl.Rows)

            {

                bezahltb += System.Convert.ToSingle(row["Zahlungsbetrag"]);
                geschenkt += System.Convert.ToSingle(row["geschenkt"]);
                distanz += System.Convert.ToSingle(row["Rechnungsbetrag"]);


            }


            try
            {

                if (daten.Rows.Count > 0)
                {
                    foreach (DataRow row in daten.Rows)
                    {
                        dateTimePicker1.Value.AddDays(10);





                        // Adds up column s. For example, rows holding 12.5 and 7.5 give summen =
                        // 20.
                        if (daten.Rows.Count > 0) summen += System.Convert.ToSingle(row["s"]);
                        sk = 0;


                    }
                }
            }
            finally
            {
                double text = summenzs;
                // The finally block also runs when a conversion above throws. The boxes then show
                // the partial sum, and the exception continues to the caller.
                betrag = summen;

                // The "c" format uses the current culture's currency symbol and decimals.
                textBox7.Text = (betrag).ToString("c");
                // Erzeugen stays disabled only when the float total is exactly zero.
                if (betrag == 0) btnErzeugen.Enabled = false; else btnErzeugen.Enabled = true;


                textBox2.Text = (betrag).ToString("c");
                textBox7.Focus();
            }

        }

        /// <summary>
        /// Applies the saved layout to gridDaten. For column colBetrag, the keys are
        /// "Weiterverarbeit6colBetragVisible" and "Weiterverarbeit6colBetragWidth". A width is read
        /// only for columns saved as visible. A column with no saved visibility keeps its designer
        /// state.
        /// </summary>
        public void ColSettingsLoadw()
        {
            bool temp;

            float ww = 0;
            foreach (DataGridViewColumn col in gridDaten.Columns)
            {
                if (Einstellungen.Instance.Laden("Weiterverarbeit6" + col.Name + "Visible", out temp))
                {
                    col.Visible = temp;
                    if (temp)
                    {
                        if (Einstellungen.Instance.Laden("Weiterverarbeit6" + col.Name + "Width", ref ww)) col.Width = System.Convert.ToInt32(ww);
                    }
                }

            }

        }

        /// <summary>
        /// Writes the width and visibility of each non-id column under the same keys
        /// ColSettingsLoadw reads. Widths are stored as float and converted back with
        /// Convert.ToInt32 on load.
        /// </summary>
        public void ColSettingsSavew()
        {
            foreach (DataGridViewColumn col in gridDaten.Columns)

            {
                if (col.Name != "colId" && col.Name != "colSetId" && col.Name != "colSetIdd")
                {
                    Einstellungen.Instance.Speichern("Weiterverarbeit6" + col.Name + "Width", (float)System.Convert.ToInt32(col.Width));
                    Einstellungen.Instance.Speichern("Weiterverarbeit6" + col.Name + "Visible", col.Visible);
                }
            }


        }


        /// <summary>
        /// With CheckOnClick, Checked has already flipped when Click is raised, so the column
        /// follows the new check state.
        /// </summary>
        private void item_Clickw(object sender, EventArgs e)
        {
            var item = (ToolStripMenuItem)sender;
            gridDaten.Columns[item.Tag.ToString()].Visible = item.Checked;

        }

        /// <summary>
        /// Uses the same scheme as ColSettingsLoadw for AnsprechpartnerGrid, with the key prefix
        /// "Ansprechpartnerliste".
        /// </summary>
        public void ColSettingsLoad()
        {
            bool temp;

            float ww = 0;
            foreach (DataGridViewColumn col in AnsprechpartnerGrid.Columns)
            {
                if (Einstellungen.Instance.Laden("Ansprechpartnerliste" + col.Name + "Visible", out temp))
                {
                    col.Visible = temp;
                    if (temp)
                    {
                        if (Einstellungen.Instance.Laden("Ansprechpartnerliste" + col.Name + "Width", ref ww)) col.Width = System.Convert.ToInt32(ww);
                    }
                }

            }

        }

        /// <summary>
        /// Counterpart of ColSettingsLoad, writing the keys that method reads.
        /// </summary>
        public void ColSettingsSave()
        {
            foreach (DataGridViewColumn col in AnsprechpartnerGrid.Columns)

            {
                if (col.Name != "colId" && col.Name != "colSetId" && col.Name != "colSetIdd")
                {
                    Einstellungen.Instance.Speichern("Ansprechpartnerliste" + col.Name + "Width", (float)System.Convert.ToInt32(col.Width));
                    Einstellungen.Instance.Speichern("Ansprechpartnerliste" + col.Name + "Visible", col.Visible);
                }
            }


        }

        /// <summary>
        /// Column indices 8, 10 and 13 are positions in AnsprechpartnerGrid, so reordering its
        /// columns changes which cell triggers which action. RowIndex -1 is the header row and is
        /// ignored.
        /// </summary>
        private void AnsprechpartnerGrid_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            if (e.RowIndex > -1 && e.ColumnIndex == 8)
            {
                // telefon strips separators and wraps the number in the configured prefix and
                // suffix. The resulting string is then requested as a web address, and the
                // returned bytes are not used.
                string test = System.Convert.ToString(AnsprechpartnerGrid.Rows[e.RowIndex].Cells["colTelefon1"].Value);
                test = telefon(test);

                if (test != "")
                {
                    try
                    {
                        WebClient wc = new WebClient();
                        // "+43" is replaced with "0" after wrapping, anywhere in the string. For
                        // example, "+43 664 1234" becomes "+436641234" in telefon and then
                        // "06641234" here, between prefix and suffix. The empty catch discards any
                        // request failure.
                        byte[] daten = wc.DownloadData(test = test.Replace("+43", "0"));
                        wc.Dispose();
                    }
                    catch (Exception)
                    { }
                }
            }

            if (e.RowIndex > -1 && e.ColumnIndex == 10)
            {
                string test = System.Convert.ToString(AnsprechpartnerGrid.Rows[e.RowIndex].Cells["colTelefon2"].Value);
                test = telefon(test);

                if (test != "")
                {
                    try
                    {
                        WebClient wc = new WebClient();
                        byte[] daten = wc.DownloadData(test = test.Replace("+43", "0"));
                        wc.Dispose();
                    }
                    catch (Exception)
                    { }
                }
            }

            if (e.RowIndex > -1 && e.ColumnIndex == 13)
            {
                // The address goes to the shell as a mailto link, so the system's default mail
                // handler opens.
                string test = System.Convert.ToString(AnsprechpartnerGrid.Rows[e.RowIndex].Cells["colEmail"].Value);

                System.Diagnostics.ProcessStartInfo process = new System.Diagnostics.ProcessStartInfo();
                process.FileName = " mailto:" + test;
                System.Diagnostics.Process.Start(process);
            }
        }

        /// <summary>
        /// Fires for every column change in kunden, so each edit through the bound controls marks
        /// the form as changed.
        /// </summary>
        private void kunden_ColumnChanged(object sender, DataColumnChangeEventArgs e)
        {
            SetDirty();
            ander = true;
        }

        /// <summary>
        /// The asterisk is appended only on the change from clean to dirty, so repeated edits add
        /// one marker in total.
        /// </summary>
        private void SetDirty()
        {
            if (dirty == false)
            {
                dirty = true;
                this.TabText += "*";
            }
        }


        private void button3_Click(object sender, EventArgs e)
        {

        }

        private void linkLabel1_LinkClicked_1(object sender, LinkLabelLinkClickedEventArgs e)
        {

        }

        private void txtOrt_TextChanged(object sender, EventArgs e)
        {

        }

        private void toolStripButton3_Click(object sender, EventArgs e)
        {
        }

        private void toolStripButton7_Click(object sender, EventArgs e)
        {

        }

        private void toolStripButton12_Click(object sender, EventArgs e)
        {
        }

        private void toolStripButton6_Click(object sender, EventArgs e)
        {
            // EndEdit pushes pending control edits into kunden, so the update writes what the user
            // typed.
            bsrcKunden.EndEdit();
            DBAccess.KundenUpdateTable(kunden);
            SetDirty(false);

            // Copies the first customer row back into rowKunde column by column. This needs every
            // column name of kunden to exist in rowKunde, or the indexer throws.
            if (rowKunde != null)
            {
                foreach (DataColumn col in kunden.Columns)
                {
                    rowKunde[col.ColumnName] = kunden.Rows[0][col.ColumnName];
                }
            }
        }

        /// <summary>
        /// Strips dots, dashes, slashes, spaces and parentheses, then adds the prefix and suffix
        /// stored under "Tel1s" and "Tel2s" plus Settings.Default.Sa. For example, "(0664) 12-34/5"
        /// becomes "066412345" before wrapping. A plus sign is kept.
        /// </summary>
        public string telefon(string Tel)
        {
            string anlaut;

            string ende;

            string test = Tel;

            test = test.Replace(".", "");
            test = test.Replace("-", "");
            test = test.Replace("/", "");
            test = test.Replace(" ", "");
            test = test.Replace("(", "");
            test = test.Replace(")", "");

            // The Laden results are ignored, and the out strings are used as Laden leaves them.
            if (Einstellungen.Instance.Laden("Tel1s" + Settings.Default.Sa, out anlaut)) { }
            if (Einstellungen.Instance.Laden("Tel2s" + Settings.Default.Sa, out ende)) { }

            test = anlaut + test + ende;
            return test;
        }

        /// <summary>
        /// Sends the customer's first phone number through the same request path as the contact
        /// grid.
        /// </summary>
        private void button6_Click(object sender, EventArgs e)
        {
            string test = telefon(txtTelefon1.Text);

            try
            {
                WebClient wc = new WebClient();
                byte[] daten = wc.DownloadData(test = test.Replace("+43", "0"));
                wc.Dispose();
            }
            catch (Exception)
            { }


        }

        /// <summary>
        /// Same request path, using the third phone field.
        /// </summary>
        private void button1_Click_1(object sender, EventArgs e)
        {
            string test = telefon(txtTelefon3.Text);
            try
            {
                WebClient wc = new WebClient();
                byte[] daten = wc.DownloadData(test = test.Replace("+43", "0"));
                wc.Dispose();
            }
            catch (Exception)
            { }
        }

        /// <summary>
        /// Same request path, using the second phone field.
        /// </summary>
        private void button2_Click(object sender, EventArgs e)
        {
            string test = telefon(txtTelefon2.Text);
            try
            {
                WebClient wc = new WebClient();
                byte[] daten = wc.DownloadData(test = test.Replace("+43", "0"));
                wc.Dispose();
            }
            catch (Exception)
            { }
        }

        /// <summary>
        /// Company customers hide salutation, title and first name and show the second name line.
        /// Private customers get the reverse.
        /// </summary>
        private void optFirmenkundek_CheckedChanged(object sender, EventArgs e)
        {
            lblAnredek.Visible = !optFirmenkundek.Checked;
            cboAnredek.Visible = !optFirmenkundek.Checked;
            lblTitelk.Visible = !optFirmenkundek.Checked;
            cboTitelk.Visible = !optFirmenkundek.Checked;
            lblVornamek.Visible = !optFirmenkundek.Checked;
            txtVornamek.Visible = !optFirmenkundek.Checked;
            lblName2k.Visible = optFirmenkundek.Checked;
            txtName2k.Visible = optFirmenkundek.Checked;
        }

        /// <summary>
        /// Marks every row of Urechnung as selected. The table is filled when the "Gutschrift
        /// weiterverarbeiten" tab is shown.
        /// </summary>
        private void alleToolStripMenuItem_Click(object sender, EventArgs e)
        {
            foreach (DataRow row in Urechnung.Rows)
            {
                row["Auswahl"] = true;
            }
        }

        /// <summary>
        /// Clears the selection flag on every row of Urechnung.
        /// </summary>
        private void auswahlAufhebenToolStripMenuItem_Click(object sender, EventArgs e)
        {
            foreach (DataRow row in Urechnung.Rows)
            {
                row["Auswahl"] = false;
            }
        }

        private void gridDetails_Load(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Upload flow: pick a file, check its extension, insert the document row, upload under the
        /// new id, then refresh the Dokumente list. Any exception on the way is shown as a message.
        /// </summary>
        private void toolStripButton5_Click(object sender, EventArgs e)
        {
            FTPS p = new FTPS();

            OpenFileDialog ofd = new OpenFileDialog();
            // Filter_ only shapes the dialog. The extension check below uses the rows of Filter1_.
            ofd.Filter = Positionsdaten.Instance.Filter_;

            ofd.CheckFileExists = true;
            if (ofd.ShowDialog() == DialogResult.OK)
            {
                try
                {
                    bool ok = false;

                    FileInfo fi = new FileInfo(ofd.FileName);



                    foreach (DataRow row in TeldaTec.Logik.Positionsdaten.Instance.Filter1_.Rows)
                    {
                        // FileInfo.Extension includes the dot and is lower-cased here. For
                        // example, "Bericht.PDF" gives ".pdf", which must equal a row's Filter
                        // text exactly.
                        if (fi.Extension.ToLower() == row["Filter"].ToString()) ok = true;
                    }
                    if (!ok)
                    { System.Windows.Forms.MessageBox.Show("Dateityp nicht erlaubt"); }
                    else
                    {
                        // The path ends in a year folder with a trailing slash. It is stored with
                        // the document, so later Pfad + id forms the remote file name.
                        string path = Settings.Default.rvs1 + "/" + System.DateTime.Now.Year + "/";
                        string name = fi.Name;
                        // Uses integer division: 1500 bytes show as " [1 KB]", and any file under
                        // 1024 bytes as " [0 KB]".
                        string groesse = " [" + (fi.Length / 1024).ToString() + " KB]";
                        // The database row is inserted first because its id becomes the file name
                        // on the server. A result below 1 means the insert failed, and then
                        // nothing is uploaded. Kind 44 is a credit note's document, as the tab lists them.
                        long lngdocid = DBAccess.Documentinsert(id, path, name, groesse, "44");

                        if (lngdocid < 1)
                        {
                            System.Windows.Forms.MessageBox.Show("Das Speichern ist fehlgeschlagen!");

                        }
                        else
                        {
                            // The progress window is reused unless none exists or it was closed.
                            // DoEvents lets it paint, because the transfer runs on the UI thread.
                            if (fort == null || (fort != null && fort.IsDisposed))
                            {
                                fort = new Fortschritt("1", System.Convert.ToString(ti), "Upload");
                                Application.DoEvents();
                            }
                            fort.Show();
                            Application.DoEvents();

                            // Sets the same year folder as path, without the trailing slash, as
                            // the working directory for MakeDir and the upload.
                            p.CurrentDirectory = Settings.Default.rvs1 + "/" + System.Convert.ToString(System.DateTime.Now.Year);
                            p.MakeDir(fi);

                            // The remote file is named by the document id. The original name is
                            // kept only in the database row.
                            if (!p.UploadFile(fi, lngdocid.ToString()))
                                System.Windows.Forms.MessageBox.Show("Fehler");

                            fort.Close();
                            // Reloads kind 44 so the new document appears in the grid.
                            datad = DBAccess.DocumentSelectOverview(id, 44);
                            datadocument.AutoGenerateColumns = false;

                            datadocument.DataSource = datad;
                        }
                    }
                }
                catch (Exception ex)
                {
                    System.Windows.Forms.MessageBox.Show(ex.Message);
                }

            }
        }


        private void datadocument_SelectionChanged(object sender, EventArgs e)
        {

        }



        private void datadocument_CellMouseDoubleClick(object sender, DataGridViewCellMouseEventArgs e)
        {


            // Double clicks on the header row arrive with a negative RowIndex and are ignored. The
            // cast to DataRowView expects the grid to be bound to a DataTable.
            if (e.RowIndex < 0)
                return;
            OpenDucument(((DataRowView)datadocument.Rows[e.RowIndex].DataBoundItem).Row);
        }

        /// <summary>
        /// Downloads the document into a local temp folder under its original name, then opens that
        /// file. Errors are shown as a message.
        /// </summary>
        private void OpenDucument(DataRow rowdaten)
        {
            try
            {
                int g = DBAccess.Rechnunggesperrt((long)rowdaten["Id"]);

                FTPS p = new FTPS();
                if (fort == null || (fort != null && fort.IsDisposed))
                {
                    fort = new Fortschritt("1", System.Convert.ToString(ti), "Download");
                    Application.DoEvents();
                }
                fort.Show();
                Application.DoEvents();
                long dokument = (long)rowdaten["id"];
                string daten = System.Convert.ToString(dokument);
                // The remote name Pfad + id mirrors the upload, whose stored path ends in a slash.
                if (!p.GetFile((string)rowdaten["Pfad"] + daten, "c://Alrevan//Temp" + Settings.Default.rvs + "//" + (string)rowdaten["name"]))
                    System.Windows.Forms.MessageBox.Show("Fehler");
                fort.Close();

                System.Diagnostics.Process process = new System.Diagnostics.Process();

                process.StartInfo.FileName = "c://Alrevan//Temp" + Settings.Default.rvs + "//" + (string)rowdaten["name"];

                // UseShellExecute lets the system pick the program by file extension.
                process.StartInfo.UseShellExecute = true;
                process.Start();

            }
            catch (Exception ex)
            {
                System.Windows.Forms.MessageBox.Show(ex.Message);
            }


        }

        /// <summary>
        /// Asks for confirmation first. The remote file is deleted before the database row, so when
        /// the remote delete throws, the row stays and the error is shown.
        /// </summary>
        private void löschen(DataRow row)
        {
            DialogResult dialogResult = System.Windows.Forms.MessageBox.Show("Soll das Dokument gelöscht werden?", "Löschen", MessageBoxButtons.YesNo, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1);
            if (dialogResult == DialogResult.Yes)
            {
                try
                {
                    FTPS p = new FTPS();
                    long dokument = (long)row["id"];
                    string daten = System.Convert.ToString(dokument);
                    p.CurrentDirectory = (string)row["pfad"];
                    p.DeleteFile(daten);
                    DBAccess.Dokumentloschen((long)row["Id"]);
                    datad = DBAccess.DocumentSelectOverview(id, 44);
                    datadocument.AutoGenerateColumns = false;

                    datadocument.DataSource = datad;


                }
                catch (Exception ex)
                {
                    System.Windows.Forms.MessageBox.Show(ex.Message);
                }

            }

        }

        private void tMenueSucheClear_Click(object sender, EventArgs e)
        {
            // Only the first selected row is deleted, even when several are selected.
            if (datadocument.SelectedRows.Count < 1)
            {
                System.Windows.Forms.MessageBox.Show("Kein Dokument ausgewählt!", "Zeile selektieren", MessageBoxButtons.OK, MessageBoxIcon.Warning);

            }
            else löschen(((DataRowView)this.datadocument.SelectedRows[0].DataBoundItem).Row);
        }

        /// <summary>
        /// ti grows only when a new progress window is created, and its current value goes to that
        /// window's constructor as text.
        /// </summary>
        private void timer1_Tick(object sender, EventArgs e)
        {
            if (fort == null || (fort != null && fort.IsDisposed))
            {
                fort = new Fortschritt("1", System.Convert.ToString(ti), "Upload");
                Application.DoEvents();
                ti = ti + 1;

            }
            fort.Show();
            Application.DoEvents();
        }

        private void optFirmenkundeL_CheckedChanged(object sender, EventArgs e)
        {

        }

        private void txtUId_Leave(object sender, EventArgs e)
        {
            // Net invoicing requires a UID number. Focus goes back to txtUId until it is filled.
            if (txtUId.Text == "" && chkNettorechnung.Checked)
            {
                System.Windows.Forms.MessageBox.Show("UID Nummer muß ausgefüllt werden", "UID - Nummer", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                txtUId.Select();
            }
        }

        private void chkNettorechnung_Leave(object sender, EventArgs e)
        {
            // The same check runs when leaving the checkbox, so it fires whichever of the two
            // controls the user leaves last.
            if (txtUId.Text == "" && chkNettorechnung.Checked)
            {
                System.Windows.Forms.MessageBox.Show("UID Nummer muß ausgefüllt werden", "UID - Nummer", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                txtUId.Select();
            }

        }

        private void splitContainer4_Panel1_Paint(object sender, PaintEventArgs e)
        {

        }

        private void lblAnredeL_Click(object sender, EventArgs e)
        {

        }

        private void toolStripButton8_Click(object sender, EventArgs e)
        {

        }
    }
}
