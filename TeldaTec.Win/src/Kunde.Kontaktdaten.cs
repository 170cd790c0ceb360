/*
 * Customer window logic of the Kunde form: contact and address entry, per-tab loading of related
 * data, opening stored documents and IBAN handling. Postal code and town are split by one-shot
 * timers, started on Return or on leaving the field, which then rebuild the street autocomplete
 * list from the database. Each tab change reloads the data for the selected tab through DBAccess,
 * matched by the tab's caption. Documents are downloaded over FTPS to a local temp folder and
 * opened with the shell; a missing file offers to delete the entry on the server and in the
 * database. IBANs are built with a mod-97 check, validated and formatted on leaving the field, and
 * BICs are looked up by bank code.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Data.SqlClient;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Text;
using System.Windows.Forms;
using TeldaTec.Logik;
using WeifenLuo.WinFormsUI.Docking;

namespace TeldaTec.Win
{
    public partial class Kunde : DockContent
    {
        /// <summary>
        /// Downloads the document of a grid row and opens it with the program registered for its
        /// file type. The remote name is the row's Pfad followed by its Id, so Pfad "/doc/" and Id
        /// 55 download "/doc/55". The local name is the Temp folder (suffixed by setting rvs) plus
        /// the file name from the name column. A failed download only shows "Fehler", and opening
        /// the file is still tried, which then ends in the catch.
        /// </summary>
        private void OpenDucument(DataRow rowdaten)
        {
            try
            {
                int x = DBAccess.Rechnunggesperrt((long)rowdaten["Id"]);

                FTPS ftpsClient = new FTPS();

                // The progress window is kept in the field and only recreated when it was never
                // built or has been closed (disposed). DoEvents lets it paint, because the
                // download runs synchronously on the UI thread.
                if (fort == null || fort.IsDisposed) { fort = new Fortschritt("1", Convert.ToString(ti), "Download"); Application.DoEvents(); }
                fort.Show();
                Application.DoEvents();


                long a = (long)rowdaten["id"];
                string r = Convert.ToString(a);
                string lokaleDatei = "c://Alrevan//Temp" + Properties.Settings.Default.rvs + "//" + Path.GetFileName((string)rowdaten["name"]);
                if (!ftpsClient.GetFile((string)rowdaten["Pfad"] + r, lokaleDatei))
                    MessageBox.Show("Fehler");

                fort.Close();

                Process Dokument = new Process();

                Dokument.StartInfo.FileName = lokaleDatei;
                // UseShellExecute is needed so a document file, not an executable, opens in its
                // associated application. A missing file then raises a Win32Exception.
                Dokument.StartInfo.UseShellExecute = true;
                Dokument.Start();


            }
            catch (Exception ex)
            {
                // Only "file not found" cases go on to the delete prompt: a FileNotFoundException,
                // or a Win32Exception with native code 2 (ERROR_FILE_NOT_FOUND). Any other error
                // is shown and the method ends.
                if (!(ex is FileNotFoundException || (ex is Win32Exception && ((Win32Exception)ex).NativeErrorCode == 2)))
                {
                    MessageBox.Show(ex.Message);
                    return;
                }
                DialogResult result = MessageBox.Show("Das System kann die angegebene Datei nicht finden. \r\n Soll der Eintrag gelöscht werden.?", "Löschen", MessageBoxButtons.YesNo, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button1);

                if (result == DialogResult.Yes)
                {
                    try
                    {

                        // The server file is deleted by its Id inside directory Pfad, matching the
                        // Pfad+Id name used for the download, and then the database record is
                        // deleted. The overview is reloaded with mode 12 so the removed entry
                        // disappears. A failure in any step is shown, and the grid is left as it
                        // was.
                        FTPS ftpsClient = new FTPS();
                        ftpsClient.CurrentDirectory = (string)rowdaten["pfad"];

                        ftpsClient.DeleteFile(Convert.ToString(rowdaten["Id"]));
                        DBAccess.Dokumentloschen((long)rowdaten["Id"]);

                        datad = DBAccess.DocumentSelectOverview(Id, 12);
                        datadocument.AutoGenerateColumns = false;
                        datadocument.DataSource = datad;
                    }
                    catch (Exception z)
                    {
                        MessageBox.Show(z.Message);
                    }



                }
            }

        }

        private void datadocument_CellMouseDoubleClick(object sender, DataGridViewCellMouseEventArgs e)
        {
            // Double clicks on the column header have row index -1 and are ignored; otherwise the
            // bound DataRow behind the grid row is opened.
            if (e.RowIndex < 0)
                return;
            {
                DataRow row = ((DataRowView)datadocument.Rows[e.RowIndex].DataBoundItem).Row;


                OpenDucument(row);
            }
        }
        private void txtPlz_TextChanged(object sender, EventArgs e)
        {
        }
        /// <summary>
        /// Runs once per start, since it stops itself, and splits input such as "1010 Wien": the
        /// text before the first space becomes the postal code and the rest the town. Traced: "1010
        /// Wien" (9 chars) gives txtPlz "1010", and since 4+1 is not greater than 9, txtOrt becomes
        /// Remove(0,5) = "Wien". Input of four characters or fewer is left as typed, and "10100"
        /// with no space stays whole with txtOrt kept, because 6 &gt; 5.
        /// </summary>
        private void timer1_Tick(object sender, EventArgs e)
        {
            timer1.Stop();
            string input = txtPlz.Text;
            if (txtPlz.Text.Length > 4)
            {
                txtPlz.Text = EncodeToAsciiplz(input);
                if (!(txtPlz.Text.Length + 1 > input.Length))
                    txtOrt.Text = input.Remove(0, txtPlz.Text.Length + 1);
            }


            // Narrows the field again after typing widened it. Then fills the street autocomplete
            // with the street names for this postal code, followed by its place names (Ortschaft).
            // The collection is rebuilt from scratch on each tick, so entries from an earlier code
            // don't remain.
            txtPlz.Width = 44;
            auto = false;
            AutoCompleteStringCollection nameofsuchen = new AutoCompleteStringCollection();
            txtStrasse.AutoCompleteMode = AutoCompleteMode.Suggest;
            txtStrasse.AutoCompleteSource = AutoCompleteSource.CustomSource;
            DataTable suchetbl = DBAccess.MaillisteSelect1("KundeStrasseSelect", txtPlz.Text);
            foreach (DataRow tr in suchetbl.Rows)
            {
                nameofsuchen.Add(Convert.ToString(tr["name"]));
            }

            suchetbl = DBAccess.plzsuchen1(txtPlz.Text);
            foreach (DataRow tr in suchetbl.Rows)
            {
                nameofsuchen.Add(Convert.ToString(tr["Ortschaft"]));
            }
            txtStrasse.AutoCompleteCustomSource = nameofsuchen;
        }


        private void txtPlz_Enter(object sender, EventArgs e)
        {
            if (txtLand.SelectedItem == "Österreich")
                txtPlz.Width = 228;
        }

        /// <summary>
        /// Suggest-mode autocompletion for postal code and town is set only in the else branch, the
        /// "Österreich" case. For other countries both are turned off and the town field is enabled
        /// for free entry.
        /// </summary>
        private void txtLand_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (txtLand.SelectedItem != "Österreich")
            {

                txtPlz.AutoCompleteMode = AutoCompleteMode.None;
                txtOrt.AutoCompleteMode = AutoCompleteMode.None;
                txtOrt.Enabled = true;
            }
            else
            {
                txtPlz.AutoCompleteMode = AutoCompleteMode.Suggest;
                txtOrt.AutoCompleteMode = AutoCompleteMode.Suggest;
            }
        }
        /// <summary>
        /// Returns the input up to, but not including, the first space (ASCII 32); null or empty
        /// input gives "". For example, "8010 Graz" returns "8010" and " 8010" returns "".
        /// Non-ASCII characters become '?' (63) in GetBytes, so they are copied and do not stop the
        /// loop.
        /// </summary>
        public static string EncodeToAsciiplz(string input)
        {
            StringBuilder buffer = new StringBuilder(String.Empty);
            if (!String.IsNullOrEmpty(input))
            {
                for (int i = 0; i < input.Length; i++)
                {
                    if (!((Encoding.ASCII.GetBytes(input.Substring(i, 1))[0] == 32)))
                        buffer.AppendFormat(input.Substring(i, 1));
                    else
                        break;
                }
            }
            return buffer.ToString();
        }
        /// <summary>
        /// Returns the leading part of the input before the first digit (ASCII 48 to 57), spaces
        /// included: "Wien 1010" returns "Wien " with a trailing space. Null or empty input gives
        /// "".
        /// </summary>
        public static string EncodeToAsciiort(string input)
        {
            StringBuilder buffer = new StringBuilder(String.Empty);
            if (!String.IsNullOrEmpty(input))
            {
                for (int i = 0; i < input.Length; i++)
                {
                    if ((Encoding.ASCII.GetBytes(input.Substring(i, 1))[0] > 57) || (Encoding.ASCII.GetBytes(input.Substring(i, 1))[0] < 48))
                        buffer.AppendFormat(input.Substring(i, 1));
                    else
                        break;
                }
            }
            return buffer.ToString();
        }


        /// <summary>
        /// Widens the postal code field while typing so the combined "postal code town" input fits;
        /// the timer tick narrows it again.
        /// </summary>
        private void txtPlz_KeyUp(object sender, KeyEventArgs e)
        {
            txtPlz.Width = 228;
        }

        /// <summary>
        /// Any key cancels a pending split, and Return starts the timer so the split runs once on
        /// its next tick.
        /// </summary>
        private void txtPlz_KeyDown(object sender, KeyEventArgs e)
        {
            timer1.Stop();
            if (e.KeyCode == Keys.Return)
                timer1.Start();
        }

        /// <summary>
        /// Each selection reloads the selected tab's data from the database, matched by caption
        /// text, so renaming a tab page stops its loader from running. Historie, Geräte mit
        /// Serviceintervall and Fibu convert txtKNr with Convert.ToInt64, which throws on empty or
        /// non-numeric text, so those tabs need a customer number.
        /// </summary>
        private void tabControl1_SelectedIndexChanged(object sender, EventArgs e)
        {

            if (tabControl1.SelectedTab.Text == "Historie")
            {
                if (Convert.ToInt64(txtKNr.Text) > 0)
                {

                    if (Convert.ToInt64(txtKNr.Text) > 0)
                    {
                        // Mode 23 is passed by default and 22 when toolStripButton10 is checked.
                        // The result is bound to a grid whose columns come from the designer,
                        // since AutoGenerateColumns is off.
                        int a = 23;
                        if (toolStripButton10.Checked) a = 22;
                        details1 = DBAccess.TierestammSelect(Convert.ToInt64(txtKNr.Text), a, 0, 0);
                        dataGridView4.AutoGenerateColumns = false;
                        dataGridView4.DataSource = this.details1;
                    }

                }
            }
            if (tabControl1.SelectedTab.Text == "Geräte mit Serviceintervall")
            {
                if (Convert.ToInt64(txtKNr.Text) > 0)
                {
                    // The device form is embedded in tabPage9 as a child control. TopLevel must be
                    // false before a Form can be given a parent, and any earlier instance is
                    // closed so only one is shown for the current Id.
                    if (gerat != null)
                        gerat.Close();
                    gerat = new Win.Tierarzt.Geräter(Id);
                    gerat.ShowIcon = false;
                    gerat.ShowInTaskbar = false;
                    gerat.WindowState = FormWindowState.Maximized;
                    gerat.TopLevel = false;

                    gerat.FormBorderStyle = FormBorderStyle.None;
                    gerat.Parent = this.tabPage9;
                    gerat.Show();
                }
            }

            if (tabControl1.SelectedTab.Text == "Anmerkung")
            {
                Excange tf = new Excange();
                tf.Excangekontaktaktu();
                // Reloads the customer row and gives Firmenkunde and Nettorechnung a default of
                // false with nulls disallowed, so a new bound row starts unchecked instead of
                // DBNull. The ColumnChanged handler is attached to each freshly loaded table,
                // because the previous table is replaced.
                kunden = DBAccess.KundenSelectById(Id, 0);
                kunden.Columns["Firmenkunde"].DefaultValue = false;
                kunden.Columns["Firmenkunde"].AllowDBNull = false;
                kunden.Columns["Nettorechnung"].DefaultValue = false;
                kunden.Columns["Nettorechnung"].AllowDBNull = false;
                kunden.ColumnChanged += new DataColumnChangeEventHandler(kunden_ColumnChanged);

                bsrcKunden.DataSource = kunden;
            }
            if (tabControl1.SelectedTab.Text == "Aufträge")
            {
                // Orders are matched by Kundennr equal to this customer's Id. The handler is
                // hooked on the new table so auftra_ColumnChanged sees edits made in the grid.
                auftra = DBAccess.Abfragetable(" Select *  FROM [dbo].[1Aufträge1] where Kundennr = " + Id.ToString());
                auftra.ColumnChanged += new DataColumnChangeEventHandler(auftra_ColumnChanged);

                dataGridView1.AutoGenerateColumns = false;
                dataGridView1.DataSource = auftra;
            }
            if (tabControl1.SelectedTab.Text == "Tierstamm")
            {
                // The animals of the customer, entered and changed here and stored by toolStripButton14.
                details11 = DBAccess.PatientSelectById(Id);
                // Rows added in the grid get this customer's Id and a LastUpdate of 0 without the
                // user entering them.
                details11.Columns["KundenId"].DefaultValue = Id;
                details11.Columns["LastUpdate"].DefaultValue = 0L;
                dataGridView2.DataSource = details11;
            }
            if (tabControl1.SelectedTab.Text == "Patienten")
            {

                patient2.Open(RvsTyp.Kleintiere, 0, Id);
            }
            if (tabControl1.SelectedTab.Text == "Fibu")
            {
                // The year combo lists all years from fibu_Jahr and is preset to the current
                // calendar year. That year is also passed to Fibusuche with mode 0.
                int aktjahr = System.DateTime.Now.Year;

                toolStripComboBox1.ComboBox.ValueMember = "Id";
                toolStripComboBox1.ComboBox.DisplayMember = "Jahr";
                toolStripComboBox1.ComboBox.DataSource = DBAccess.Abfragetable("Select [Id] ,[Jahr]  from [fibu_Jahr] order by jahr");

                toolStripComboBox1.Text = aktjahr.ToString();
                dataGridViewfibu.AutoGenerateColumns = false;
                Fibu = DBAccess.Fibusuche(Convert.ToInt64(txtKNr.Text), 0, aktjahr);
                dataGridViewfibu.DataSource = Fibu;
                decimal sols = 0;
                decimal habens = 0;
                // Totals skip DBNull cells. For example, rows (soll 100, haben 30) and (soll null,
                // haben 20) give 100.00, 50.00 and a balance of 50.00, formatted with N2 in the
                // current culture's digit grouping.
                foreach (DataRow dr in Fibu.Rows)
                {
                    if (dr["soll"] != System.DBNull.Value)
                        sols += Convert.ToDecimal(dr["soll"]);
                    if (dr["haben"] != System.DBNull.Value)
                        habens += Convert.ToDecimal(dr["haben"]);

                }
                toolStripButton6.Text = sols.ToString("N2");
                toolStripButton8.Text = habens.ToString("N2");
                toolStripButton9.Text = (sols - habens).ToString("N2");
            }


        }

        private void toolStripButton4_Click(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Stores the contact persons. Every non-deleted row not yet linked to this customer gets
        /// KundenId = Id and Art = 1 before the table update. Deleted rows are skipped because
        /// reading their fields raises DeletedRowInaccessibleException, yet they stay in the table
        /// so the update can remove them.
        /// </summary>
        private void Savean()
        {
            foreach (DataRow dtrows in Ansprechkunde.Rows)
            {
                if (dtrows.RowState != DataRowState.Deleted)
                    if ((dtrows["KundenId"] == System.DBNull.Value) || ((long)dtrows["KundenId"] != Id))
                    {
                        dtrows["KundenId"] = Id;
                        dtrows["Art"] = 1;
                    }
            }



            DBAccess.AnsprechpartnerDetailsUpdateTable(Ansprechkunde);


            // Both operands of & are evaluated. When R is 2 and setting Saandern is off, the
            // window closes with DialogResult OK right after saving.
            if (R == 2 & !Properties.Settings.Default.Saandern)
            {
                DialogResult = DialogResult.OK;
                Close();
            }
        }
        private void AnsprechpartnerGrid_RowsAdded(object sender, DataGridViewRowsAddedEventArgs e)
        {


        }

        private void txtPlz_KeyPress(object sender, KeyPressEventArgs e)
        {
        }
        #region Ansprechpartnersettings abspeichern



        /// <summary>
        /// Restores visibility and width of each contact grid column from the settings keys
        /// "Ansprechpartnerliste" + column name + "Visible"/"Width". A column without a stored
        /// Visible value keeps its designer settings, and a stored width is applied only to a
        /// column stored as visible.
        /// </summary>
        public void ColSettingsLoad()
        {
            bool Visibile;
            float Width = 0;
            foreach (DataGridViewColumn col in AnsprechpartnerGrid.Columns)
            {
                if (Einstellungen.Instance.Laden("Ansprechpartnerliste" + col.Name + "Visible", out Visibile))
                {
                    col.Visible = Visibile;
                    if (Visibile)
                        if (Einstellungen.Instance.Laden("Ansprechpartnerliste" + col.Name + "Width", ref Width))
                            col.Width = Convert.ToInt32(Width);

                }

            }
        }
        /// <summary>
        /// Writes the width (as float) and visibility of every column except colId and colSetId,
        /// under the same keys ColSettingsLoad reads.
        /// </summary>
        public void ColSettingsSave()
        {
            foreach (DataGridViewColumn col in AnsprechpartnerGrid.Columns)
            {
                if ((col.Name != "colId") && (col.Name != "colSetId"))
                {
                    Einstellungen.Instance.Speichern("Ansprechpartnerliste" + col.Name + "Width", (float)Convert.ToInt32(col.Width));
                    Einstellungen.Instance.Speichern("Ansprechpartnerliste" + col.Name + "Visible", col.Visible);
                }
            }


        }

        private void tMainColSave_Click(object sender, EventArgs e)
        {
            ColSettingsSave();
        }
        #endregion













        /// <summary>
        /// Prepares the call menu for a contact row. The else belongs to the inner if, so the menu
        /// is hidden only when the "Tel1s"+Sa setting exists but is empty; when the setting is
        /// missing, the menu's visibility stays as it was. An empty Telefon1 shows "Keine Nummer
        /// Hinterlegt", which the click handler checks to skip calling, and an empty Telefon2 hides
        /// the second item.
        /// </summary>
        private void OpenTelefon(DataRow row)
        {
            string aa = "";
            if (Einstellungen.Instance.Laden("Tel1s" + Properties.Settings.Default.Sa, out aa))
                if (aa != "")
                {
                    anrufenToolStripMenuItem.Visible = true;
                    if (Convert.ToString(row["Telefon1"]) == "") keineNummerToolStripMenuItem.Text = "Keine Nummer Hinterlegt";
                    else keineNummerToolStripMenuItem.Text = Convert.ToString(row["Telefon1"]);
                    keineNummerToolStripMenuItem1.Text = Convert.ToString(row["Telefon2"]);
                    if (keineNummerToolStripMenuItem1.Text == "")
                        keineNummerToolStripMenuItem1.Visible = false;
                    else
                        keineNummerToolStripMenuItem1.Visible = true;

                }
                else
                {
                    anrufenToolStripMenuItem.Visible = false;
                }
        }


        private void anrufenToolStripMenuItem_Click(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Passes the menu text through telefon, replaces every "+43" with "0", and requests the
        /// result with WebClient.DownloadData. The response is discarded and every exception is
        /// swallowed, so a failed call shows nothing.
        /// </summary>
        private void keineNummerToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (keineNummerToolStripMenuItem.Text != "Keine Nummer Hinterlegt")
            {
                string number = telefon(keineNummerToolStripMenuItem.Text);

                try
                {
                    WebClient cDown = new WebClient();
                    cDown.DownloadData(number = number.Replace("+43", "0"));
                    cDown.Dispose();
                }
                catch (Exception)
                {
                }
            }
        }

        /// <summary>
        /// Same as the first number item, for the Telefon2 entry.
        /// </summary>
        private void keineNummerToolStripMenuItem1_Click(object sender, EventArgs e)
        {
            if (keineNummerToolStripMenuItem1.Text != "Keine Nummer Hinterlegt")
            {
                string number = telefon(keineNummerToolStripMenuItem1.Text);

                try
                {
                    WebClient cDown = new WebClient();
                    cDown.DownloadData((number = number.Replace("+43", "0")));
                    cDown.Dispose();
                }
                catch (Exception)
                {
                }
            }
        }

        /// <summary>
        /// Leaving the postal code field starts the split timer, so the split also happens without
        /// pressing Return.
        /// </summary>
        private void txtPlz_Leave(object sender, EventArgs e)
        {
            timer1.Start();
        }

        private void button4_Click(object sender, EventArgs e)
        {
            // The shell opens the default mail program for the mailto address; an empty field
            // still opens a blank mail.
            System.Diagnostics.Process.Start("mailto:" + txtEmail1.Text);
        }

        private void button5_Click(object sender, EventArgs e)
        {
            // Starts Internet Explorer minimized, with the website text as its argument.
            System.Diagnostics.ProcessStartInfo si = new System.Diagnostics.ProcessStartInfo("IExplore.exe");
            si.WindowStyle = System.Diagnostics.ProcessWindowStyle.Minimized;


            si.Arguments = txtWebsite.Text;


            System.Diagnostics.Process.Start(si);
        }

        private void button6_Click(object sender, EventArgs e)
        {
            System.Diagnostics.Process.Start("mailto:" + txtEmail2.Text);
        }

        /// <summary>
        /// The email and telephone columns always display an icon instead of their text, whatever
        /// the cell holds.
        /// </summary>
        private void AnsprechpartnerGrid_CellFormatting(object sender, DataGridViewCellFormattingEventArgs e)
        {
            if (AnsprechpartnerGrid.Columns[e.ColumnIndex].Name == "colemail1")
                e.Value = TeldaTec.Win.Properties.Resources.mail1;
            if (AnsprechpartnerGrid.Columns[e.ColumnIndex].Name == "coltel1")
                e.Value = TeldaTec.Win.Properties.Resources.telefon;
            if (AnsprechpartnerGrid.Columns[e.ColumnIndex].Name == "coltel2")
                e.Value = TeldaTec.Win.Properties.Resources.telefon;
        }

        /// <summary>
        /// Sending TAB moves focus past read-only columns, so keyboard navigation does not stop on
        /// them.
        /// </summary>
        private void AnsprechpartnerGrid_CellEnter(object sender, DataGridViewCellEventArgs e)
        {
            if (AnsprechpartnerGrid.Columns[e.ColumnIndex].ReadOnly)
            {
                SendKeys.Send("{TAB}");
            }
        }
        /// <summary>
        /// Splits input typed the other way round, town first. Traced with "Wien 1010":
        /// EncodeToAsciiort gives "Wien ", and Remove(0,5) leaves "1010" as the postal code. The
        /// street autocomplete is then rebuilt exactly as in timer1_Tick.
        /// </summary>
        private void timer2_Tick(object sender, EventArgs e)
        {
            timer2.Stop();
            string input = txtOrt.Text;

            txtOrt.Text = EncodeToAsciiort(input);
            txtPlz.Text = input.Remove(0, txtOrt.Text.Length);




            txtPlz.Width = 44;
            auto = false;
            AutoCompleteStringCollection nameofsuchen = new AutoCompleteStringCollection();
            txtStrasse.AutoCompleteMode = AutoCompleteMode.Suggest;
            txtStrasse.AutoCompleteSource = AutoCompleteSource.CustomSource;
            DataTable suchetbl = DBAccess.MaillisteSelect1("KundeStrasseSelect", txtPlz.Text);
            foreach (DataRow tr in suchetbl.Rows)
            {
                nameofsuchen.Add(Convert.ToString(tr["name"]));
            }

            suchetbl = DBAccess.plzsuchen1(txtPlz.Text);
            foreach (DataRow tr in suchetbl.Rows)
            {
                nameofsuchen.Add(Convert.ToString(tr["Ortschaft"]));
            }
            txtStrasse.AutoCompleteCustomSource = nameofsuchen;
        }

        /// <summary>
        /// As with the postal code, any key cancels a pending split, and Return starts timer2.
        /// </summary>
        private void txtOrt_KeyDown(object sender, KeyEventArgs e)
        {
            timer2.Stop();
            if (e.KeyCode == Keys.Return)
                timer2.Start();
        }

        private void tabControl1_Enter(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// When the address group is left with unsaved changes, the customer is saved and Id is
        /// taken from the current bound row afterwards. That customer is then reloaded and the
        /// bindings are pointed at the new table.
        /// </summary>
        private void grpAnschrift_Leave(object sender, EventArgs e)
        {
            if (dirty)
            {
                Save();
                if (bsrcKunden.Current != null)
                {
                    DataRow row = ((DataRowView)bsrcKunden.Current).Row;

                    Id = Convert.ToInt64(row["Id"]);
                    kunden = DBAccess.KundenSelectById(Id, 0);

                    bsrcKunden.DataSource = kunden;


                    SetDirty(true);
                }
            }
        }

        private void button7_Click(object sender, EventArgs e)
        {
            // Needs both account and bank code. The IBAN comes from FTPS.Iban, not from Iban in
            // this class. The BIC is taken from the first row found for the bank code and stays
            // unchanged when none is found.
            if (txtkonto.Text != "" && txtblz.Text != "")
            {
                FTPS a = new FTPS();
                txtiban.Text = a.Iban(txtkonto.Text, txtblz.Text);

                DataTable test = DBAccess.UserSelectbyBic(txtblz.Text);
                if (test.Rows.Count > 0)
                    txtswift.Text = test.Rows[0]["bic"].ToString();
            }
        }


        private void cListe_Opening(object sender, System.ComponentModel.CancelEventArgs e)
        {
        }

        /// <summary>
        /// Builds an "AT" IBAN: the account is left-padded with zeros to 11 digits, and the check
        /// digits are 98 minus the remainder mod 97 of bank code + account + 1029 + "00". The
        /// remainder is computed in 9-digit chunks because the 22-digit k does not fit in a long.
        /// Trace for blz "12000", konto "1234567": k = "1200000001234567102900", 120000000 % 97 =
        /// 39, "391234567" % 97 = 5, "5102900" % 97 = 21, check digits 98 - 21 = 77, result
        /// "AT771200000001234567".
        /// </summary>
        public string Iban(string konto, string blz)
        {
            int t = 1029;
            char c;
            string ib = "";

            int lblz = ("00000" + blz).Length;
            int l = ("00000000" + konto).Length;
            string s = blz;
            // The account needs at least three characters; with fewer, "00000000"+konto is shorter
            // than 11 and Substring throws. Longer accounts keep only their last 11 characters.
            string konto1 = ("00000000" + konto).Substring(l - 11, 11);
            string k = s + konto1 + t + "00";

            for (int i = 1; i < k.Length; i++)
            {
                c = k[i];
                if (Convert.ToInt32(c) > 64 & Convert.ToInt32(c) < 91)
                {
                    c = Convert.ToChar(Convert.ToInt32(c) - 55);
                }
                ib = ib + c.ToString();
            }

            double d = 98 - ((Convert.ToDouble(ib)) % 97);
            long l1 = Convert.ToInt64("200800000") % 97;

            c = Convert.ToChar(Convert.ToInt32("3") + 55);
            c = Convert.ToChar(Convert.ToInt32("0") + 55);

            double flt = (Convert.ToDouble(k)) % 97;
            // The remainder of the first 9 digits is put in front of the rest, twice, and the
            // final remainder gives the check digits, padded to two places (7 becomes "07").
            long l2 = (Convert.ToInt64(k.Substring(0, 9)) % 97);
            string s2 = l2.ToString() + k.Substring(9, k.Length - 9);
            long l3 = (Convert.ToInt64(s2.Substring(0, 9)) % 97);
            string s3 = l3.ToString() + s2.Substring(9, s2.Length - 9);
            long l4 = (Convert.ToInt64(s3) % 97);
            long ibm = 98 - l4;
            string n;
            if (ibm < 10)
                n = "0" + ibm.ToString();
            else
                n = ibm.ToString();

            return "AT" + n + blz + konto1;
        }

        /// <summary>
        /// F11 fills IBAN and SWIFT for all customers that have an account but no IBAN. A second
        /// connection handles lookups and updates because the first is busy with the open reader.
        /// Only accounts above 100 are converted, which also keeps Iban's three-digit minimum, and
        /// a row is written only when a BIC is found for its bank code.
        /// </summary>
        private void cboLb_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyData == Keys.F11)
            {
                SqlConnection myconn = new SqlConnection();
                SqlConnection myconn1 = new SqlConnection();
                myconn1.ConnectionString = Properties.Settings.Default.con;
                myconn.ConnectionString = Properties.Settings.Default.con;

                string SQLread = "SELECT id, [BLZ]  ,[Konto] FROM [Kunden] where konto is not null and iban is null   ";
                SqlCommand myquery = new SqlCommand(SQLread, myconn);
                string Nummer = "";
                myconn.Open();
                SqlDataReader myreader;
                myreader = myquery.ExecuteReader();
                try
                {
                    while (myreader.Read())
                    {
                        Nummer = myreader["Id"].ToString();
                        if (myreader["BLZ"].ToString() != "" && myreader["Konto"].ToString() != "")
                        {
                            string iban = "";
                            string swift = "";
                            if (Convert.ToInt64(myreader["Konto"]) > 100L)
                            {


                                iban = Iban(myreader["Konto"].ToString(), myreader["BLZ"].ToString());

                                SqlCommand loadswift = new SqlCommand("  BenutzerSelectByBic @blz", myconn1);
                                loadswift.Parameters.AddWithValue("@blz", myreader["BLZ"]);
                                myconn1.Open();
                                swift = loadswift.ExecuteScalar().ToString();
                                myconn1.Close();

                                if (swift != "")
                                {
                                    SqlCommand myupdate = new SqlCommand("  update kunden set iban = @iban ,Swift = @swift where id = @id", myconn1);
                                    myupdate.Parameters.AddWithValue("@iban", iban);
                                    myupdate.Parameters.AddWithValue("@swift", swift);
                                    myupdate.Parameters.AddWithValue("@id", myreader["Id"]);

                                    myconn1.Open();
                                    myupdate.ExecuteNonQuery();
                                    myconn1.Close();
                                }
                            }

                        }
                    }



                }
                finally
                {
                    // Closes the reader before its connection, even when a conversion or update
                    // throws midway; rows updated before that point stay updated.
                    myreader.Close();
                    myconn.Close();
                }
            }

        }

        private void patient2_Load(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// On leaving, spaces are stripped and the IBAN is checked. An invalid one shows a message,
        /// sets ibanfalsch and puts focus back in the field. A valid one is written back without
        /// spaces and, for DE and AT, regrouped in blocks of four: "AT771200000001234567" becomes
        /// "AT77 1200 0000 0123 4567", and DE gets a final block of two for its 22 characters.
        /// </summary>
        private void txtiban_Leave(object sender, EventArgs e)
        {
            if (txtiban.Text != "")
            {
                string tibn = txtiban.Text.Replace(" ", "");
                IBAN_validieren iban1 = new IBAN_validieren(tibn.Replace(" ", ""));

                if (!iban1.ISIBAN())
                {
                    MessageBox.Show("IBAN ist falsch oder unvollständig! ");
                    ibanfalsch = true;
                    txtiban.Focus();
                }
                else
                {
                    txtiban.Text = tibn;
                    if (tibn.Substring(0, 2) == "DE") txtiban.Text = tibn.Substring(0, 4) + " " + tibn.Substring(4, 4)
                                                                         + " " + tibn.Substring(8, 4) + " " + tibn.Substring(12, 4)
                                                                        + " " + tibn.Substring(16, 4) + " " + tibn.Substring(20, 2);

                    if (tibn.Substring(0, 2) == "AT") txtiban.Text = tibn.Substring(0, 4) + " " + tibn.Substring(4, 4)
                                                                         + " " + tibn.Substring(8, 4) + " " + tibn.Substring(12, 4)
                                                                        + " " + tibn.Substring(16, 4);
                }
            }
        }

        /// <summary>
        /// Takes the five characters after the country code and check digits as the bank code:
        /// "AT77 1200 0000 0123 4567" gives "12000", and the BIC found for it replaces txtswift.
        /// Input shorter than nine characters without spaces leaves the field unchanged, and quotes
        /// are doubled for the SQL string literal.
        /// </summary>
        private void button7_Click_1(object sender, EventArgs e)
        {
            string lenghAT = txtiban.Text.Replace(" ", "");


            if (lenghAT.Length < 9)
                return;
            lenghAT = lenghAT.Substring(4, 5);
            txtswift.Text = DBAccess.SQLExstringf("BenutzerSelectByBic '" + lenghAT.Replace("'", "''") + "'");



        }

        private void tableLayoutPanel3_CellPaint(object sender, TableLayoutCellPaintEventArgs e)
        {

        }

        private void toolStripButton4_Click_1(object sender, EventArgs e)
        {
            // Reloads the document overview with mode 112, while OpenDucument reloads it with mode
            // 12.
            datad = DBAccess.DocumentSelectOverview(Id, 112);
            datadocument.AutoGenerateColumns = false;
            datadocument.DataSource = datad;
        }

        private void button8_Click(object sender, EventArgs e)
        {

            // Opens the SEPA view for this customer as a modal dialog.
            FlexViewer a = new FlexViewer();
            a.OpenSepa(Id, true);
            a.ShowDialog();



        }

        private void toolStripButton17_Click(object sender, EventArgs e)
        {
            // Opens a Google Maps search for street, postal code and town in the default browser.
            System.Diagnostics.Process.Start("http://maps.google.at/maps?f=q&hl=de&q=" + txtStrasse.Text + ",+" + txtPlz.Text + "+" + txtOrt.Text);
        }

        /// <summary>
        /// Ctrl+S saves the customer; KeyData must match exactly, so extra modifiers such as Shift
        /// don't trigger it. F2 first moves focus to the street field, which runs the Leave and
        /// Validating handlers of the field being edited, and then saves the customer and the
        /// contact persons.
        /// </summary>
        private void Kunde_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyData == (Keys.S | Keys.Control))
                Save();
            if (e.KeyCode == Keys.F2)
            {


                txtStrasse.Focus();
                Save();
                Savean();

            }
        }

        /// <summary>
        /// Same totals as on the Fibu tab, but for the year chosen in the combo and with mode 1.
        /// The combo text goes through Convert.ToInt16, so it must be a numeric year.
        /// </summary>
        private void toolStripComboBox1_SelectedIndexChanged(object sender, EventArgs e)
        {


            dataGridViewfibu.AutoGenerateColumns = false;
            Fibu = DBAccess.Fibusuche(Convert.ToInt64(txtKNr.Text), 1, Convert.ToInt16(toolStripComboBox1.Text));
            dataGridViewfibu.DataSource = Fibu;
            decimal sols = 0;
            decimal habens = 0;
            foreach (DataRow dr in Fibu.Rows)
            {
                if (dr["soll"] != System.DBNull.Value)
                    sols += Convert.ToDecimal(dr["soll"]);
                if (dr["haben"] != System.DBNull.Value)
                    habens += Convert.ToDecimal(dr["haben"]);

            }
            toolStripButton6.Text = sols.ToString("N2");
            toolStripButton8.Text = habens.ToString("N2");
            toolStripButton9.Text = (sols - habens).ToString("N2");
        }

        /// <summary>
        /// Shows details only when exactly one bound row is selected. A value of 0 in column a
        /// opens it as an order, any other value as an invoice, together with its TierId.
        /// </summary>
        private void dataGridView4_SelectionChanged(object sender, EventArgs e)
        {
            if (dataGridView4.SelectedRows.Count == 1 && dataGridView4.SelectedRows[0].DataBoundItem != null)
            {
                DataRow row = ((DataRowView)dataGridView4.SelectedRows[0].DataBoundItem).Row;
                if (Convert.ToInt16(row["a"]) == 0)
                    gridDetails1.Open(RvsTyp.Auftrag, Convert.ToInt64(row["Id"]), 1, Convert.ToInt64(row["TierId"]), "");
                else
                    gridDetails1.Open(RvsTyp.Rechnung, Convert.ToInt64(row["Id"]), 1, Convert.ToInt64(row["TierId"]), "");





            }
        }

        private void txtEmail1_TextChanged(object sender, EventArgs e)
        {

            // Marks the contact data as changed.
            anderung = true;
        }

        private void txtEmail1_Leave(object sender, EventArgs e)
        {







        }

        /// <summary>
        /// Before accepting a changed email, offers to copy it to the customer's series invoice.
        /// The union adds a row 'zzzz' so the query always returns a value, even when there is no
        /// series invoice; that sentinel and empty emails (from isnull) skip the prompt. On Yes the
        /// series id is read and its email replaced, with quotes doubled for the SQL literal.
        /// </summary>
        private void txtEmail1_Validating(object sender, System.ComponentModel.CancelEventArgs e)
        {
            string me = TeldaTec.Logik.DBAccess.SQLExstring("SELECT isnull( [email],'') FROM [dbo].[SerieRechnungen] ss  left outer join [dbo].[Serie] s on s.SerieId = ss.id where kundenid = " + Id + " union select 'zzzz' as a order by a");

            if (me != "zzzz" && me != "")
            {
                DialogResult result = MessageBox.Show(me + "  mit  " + txtEmail1.Text + "  änderung in Serienrechnung übernehmen?",
                                "E-Mail ?", MessageBoxButtons.YesNo, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button1);



                if (result == DialogResult.Yes)
                {
                    long me1 = TeldaTec.Logik.DBAccess.SQLEx("SELECT s.id FROM [dbo].[SerieRechnungen] ss  left outer join [dbo].[Serie] s on s.SerieId = ss.id where kundenid = " + Id);

                    TeldaTec.Logik.DBAccess.StatusSp("update [dbo].[Serie] set email ='" + txtEmail1.Text.Replace("'", "''") + "' where id = " + me1);
                }
            }
        }

        private void dataGridView1_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {
        }

        /// <summary>
        /// EndEdit and EndCurrentEdit commit the grid row still being edited into details11;
        /// without them the last change would not reach FibuUpdateTable, which writes the table to
        /// TierStamm. The dirty flag is cleared afterwards.
        /// </summary>
        private void toolStripButton14_Click(object sender, EventArgs e)
        {
            dataGridView2.EndEdit();
            ((CurrencyManager)BindingContext[dataGridView2.DataSource]).EndCurrentEdit();
            DBAccess.FibuUpdateTable(details11, "TierStamm",0);
            SetDirty(false);
        }
        private void toolStripButton13_Click(object sender, EventArgs e)
        {
            // The report form is shown before OpenBetriebzust loads it with the customer number
            // and email.
            Win.Fibu.Fibu_Report u = new Win.Fibu.Fibu_Report();
            u.Show();
            u.OpenBetriebzust(txtKundennummer.Text, txtEmail1.Text);




        }
        private void AnsprechpartnerGrid_Leave(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Same as txtEmail1_Validating, for the second email address.
        /// </summary>
        private void txtEmail2_Validating(object sender, System.ComponentModel.CancelEventArgs e)
        {
            string me = TeldaTec.Logik.DBAccess.SQLExstring("SELECT isnull( [email],'') FROM [dbo].[SerieRechnungen] ss  left outer join [dbo].[Serie] s on s.SerieId = ss.id where kundenid = " + Id + " union select 'zzzz' as a order by a");

            if (me != "zzzz" && me != "")
            {
                DialogResult result = MessageBox.Show(me + "  mit  " + txtEmail2.Text + "  änderung in Serienrechnung übernehmen?",
                                "E-Mail ?", MessageBoxButtons.YesNo, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button1);



                if (result == DialogResult.Yes)
                {
                    long me1 = TeldaTec.Logik.DBAccess.SQLEx("SELECT s.id FROM [dbo].[SerieRechnungen] ss  left outer join [dbo].[Serie] s on s.SerieId = ss.id where kundenid = " + Id);

                    TeldaTec.Logik.DBAccess.StatusSp("update [dbo].[Serie] set email ='" + txtEmail2.Text.Replace("'", "''") + "' where id = " + me1);
                }
            }
        }

        private void toolStripButton12_Click(object sender, EventArgs e)
        {
            // Delegates the save to speichernauf.
            speichernauf();
        }
    }
}
