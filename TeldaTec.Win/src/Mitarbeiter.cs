/*
 * Edits one employee record in a dockable window and keeps the edited fields in step with the
 * database through the DBAccess helpers. Shown copies stored values back into list boxes and sets
 * up postcode and place suggestions, and the save button packs the list box choices into hidden
 * text boxes before Save. Two timers delay splitting a combined postcode-and-place entry until
 * Enter is pressed or the field is left, then reload street suggestions for that postcode. Other
 * tabs load holiday, time-credit and device tables for the current Id, and drag and drop or
 * buttons link devices to the employee.
 */
using TeldaTec.Logik;
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Text;
using System.Windows.Forms;

namespace TeldaTec.Win
{
    public partial class Mitarbeiter : WeifenLuo.WinFormsUI.Docking.DockContent
    {
        /// <summary>
        /// Exposes the bound data row so the caller can hand the record in before the form is
        /// shown.
        /// </summary>
        public DataRow RowKunde
        {
            get
            {
                return rowKunde;
            }
            set
            {
                rowKunde = value;
            }
        }

        /// <summary>
        /// Runs only when unsaved changes exist. Yes saves, No on a newly created record deletes
        /// its row so no empty record is left behind, and Cancel keeps the window open.
        /// </summary>
        private void Kunde_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (dirty)
            {
                DialogResult res = MessageBox.Show(
                    "Sollen Ihre Änderungen in '" + txtName.Text + "' gespeichert werden?",
                    "Speichern?",
                    MessageBoxButtons.YesNoCancel,
                    MessageBoxIcon.Exclamation,
                    MessageBoxDefaultButton.Button1);

                if (res == DialogResult.Yes)
                {
                    Save();
                }
                else if (res == DialogResult.No && newKunde)
                {
                    rowKunde.Delete();
                }
                else if (res == DialogResult.Cancel)
                {
                 // abort closing
                    e.Cancel = true;
                }
            }
        }

        private void cTabSchließen_Click(object sender, EventArgs e)
        {
            Close();
        }

        private void tKundeClose_Click(object sender, EventArgs e)
        {
            Close();
        }

        /// <summary>
        /// Moving focus first lets the control being edited lose focus and validate before its
        /// value is read. The list box positions are then stored as text: single choices as their
        /// index (-1 if none), and the checked items of checkedListBoxa as a string of one-based
        /// digits, so checking items 0 and 2 gives "13".
        /// </summary>
        private void tKundeSave_Click(object sender, EventArgs e)
        {
            int i = 0;
            txtVorname.Focus();
            txtmitarbeiter.Text = checkedListBoxm.SelectedIndex.ToString();
            txtfamilie.Text = checkedListBoxf.SelectedIndex.ToString();
            txtallein.Text = "";
            foreach (Object itemchecked in checkedListBoxa.CheckedIndices)
            {

                txtallein.Text = txtallein.Text + (Convert.ToInt16(itemchecked)+1).ToString();
            }
            Save();
        }

        /// <summary>
        /// A new record's row is removed on cancel, and the dirty flag is cleared before Close so
        /// that FormClosing does not ask again whether to save.
        /// </summary>
        private void tKundeCancel_Click(object sender, EventArgs e)
        {
            if (newKunde)
                rowKunde.Delete();
            SetDirty(false);
            Close();
        }

        /// <summary>
        /// Reverses the packing done on save: the family index is selected again and each digit of
        /// txtallein checks its item, so "13" checks items 0 and 2. Only strings of one to three
        /// characters are read, matching the three checkable items.
        /// </summary>
        private void Kunde_Shown(object sender, EventArgs e)
        {
            if (txtfamilie.Text != "") checkedListBoxf.SelectedIndex = Convert.ToInt16(txtfamilie.Text);

             if (txtallein.Text.Length==1)
            {
                if (txtallein.Text == "1")checkedListBoxa.SetItemChecked(0, true);
                if (txtallein.Text == "") checkedListBoxa.SetItemChecked(0, true);
                if (txtallein.Text == "2") checkedListBoxa.SetItemChecked(1, true);
                if (txtallein.Text == "3") checkedListBoxa.SetItemChecked(2, true);
            }
            if (txtallein.Text.Length == 2)
            {
                if (txtallein.Text.Substring(0, 1) == "1") checkedListBoxa.SetItemChecked(0, true);
                if (txtallein.Text.Substring(0, 1) == "2") checkedListBoxa.SetItemChecked(1, true);
                if (txtallein.Text.Substring(0, 1) == "3") checkedListBoxa.SetItemChecked(2, true);
                if (txtallein.Text.Substring(1, 1) == "2") checkedListBoxa.SetItemChecked(1, true);
                if (txtallein.Text.Substring(1, 1) == "3") checkedListBoxa.SetItemChecked(2, true);
            }
            if (txtallein.Text.Length == 3)
            {
                if (txtallein.Text.Substring(0, 1) == "1") checkedListBoxa.SetItemChecked(0, true);
                if (txtallein.Text.Substring(0, 1) == "2") checkedListBoxa.SetItemChecked(1, true);
                if (txtallein.Text.Substring(0, 1) == "3") checkedListBoxa.SetItemChecked(2, true);
                if (txtallein.Text.Substring(1, 1) == "2") checkedListBoxa.SetItemChecked(1, true);
                if (txtallein.Text.Substring(1, 1) == "3") checkedListBoxa.SetItemChecked(2, true);
                if (txtallein.Text.Substring(2, 1) == "3") checkedListBoxa.SetItemChecked(2, true);
            }
                // A record without a customer number gets 1 in both number fields.
                if (txtKundennummer.Text == "")
                {
                    long x=1;
                    txtKNr.Text = System.Convert.ToString(x);
                    txtKundennummer.Text = System.Convert.ToString(x);
                }

            // Postcode and place fields suggest from the lists held in Positionsdaten; the
            // suggestions can be switched off later by the country selection.
            AutoCompleteStringCollection col, coles;
            txtPlz.AutoCompleteMode = AutoCompleteMode.Suggest;
            txtPlz.AutoCompleteSource = AutoCompleteSource.CustomSource;
            col = new AutoCompleteStringCollection();
            col.AddRange(Positionsdaten.Instance.PosPlz.ToArray());
            txtPlz.AutoCompleteCustomSource = col;

            txtOrt.AutoCompleteMode = AutoCompleteMode.Suggest;
            txtOrt.AutoCompleteSource = AutoCompleteSource.CustomSource;
            coles = new AutoCompleteStringCollection();
            coles.AddRange(Positionsdaten.Instance.PosOrtPlz.ToArray());
            txtOrt.AutoCompleteCustomSource = coles;
        }
        private void Print(DataRow row)
        {
        }

        #region DropDownKunde

        /// <summary>
        /// Reuses one viewer window while it is still alive and creates a new one once it was
        /// closed, then docks it and opens the report for the current Id.
        /// </summary>
        private void kundendetailsDruckenToolStripMenuItem_Click(object sender, EventArgs e)
        {
                if (viewer == null || viewer.IsDisposed)
                    viewer = new Viewer();
                viewer.Show(DockPanel);
                viewer.OpenKundendetailsa(Id);
        }

        private void alleDatenToolStripMenuItem_Click(object sender, EventArgs e)
        {
                if (viewer == null || viewer.IsDisposed)
                    viewer = new Viewer();
                viewer.Show(DockPanel);
                viewer.OpenKundendetails(Id);
            }

        private void kundenetiketteToolStripMenuItem_Click(object sender, EventArgs e)
        {
                if (viewer == null || viewer.IsDisposed)
                    viewer = new Viewer();
                viewer.Show(DockPanel);
                viewer.OpenKundenetiketten(Id);
        }

        #endregion

        #region telefon
        /// <summary>
        /// Strips dots, dashes, slashes, spaces and brackets, so "0664 / 12-34" becomes "0664 1234"
        /// without the space, "06641234". The cleaned number is wrapped between the two strings
        /// stored in the settings under Tel1s and Tel2s plus the key from
        /// Properties.Settings.Default.Sa; if the first one is empty the result is an empty string.
        /// </summary>
        public string telefon(string Tel)
        {
            string teleof1, teleof2;
            string Telefonnr = Tel;
            Telefonnr = Telefonnr.Replace(".", "");
            Telefonnr = Telefonnr.Replace("-", "");
            Telefonnr = Telefonnr.Replace("/", "");
            Telefonnr = Telefonnr.Replace(" ", "");
            Telefonnr = Telefonnr.Replace("(", "");
            Telefonnr = Telefonnr.Replace(")", "");
            if (Einstellungen.Instance.Laden("Tel1s" + Properties.Settings.Default.Sa, out teleof1)) { }
            if (Einstellungen.Instance.Laden("Tel2s" + Properties.Settings.Default.Sa, out teleof2)) { }
            if (teleof1 != "")
                return (teleof1 + Telefonnr + teleof2);
            else
                return "";
        }

        /// <summary>
        /// Sends a request to the address built by telefon; the response is not read. The "+43"
        /// replacement runs on the whole composed string after wrapping, and any error, including
        /// an empty address, is swallowed so the button never shows a failure.
        /// </summary>
        private void button1_Click(object sender, EventArgs e)
        {
            string Telefonnr = telefon(txtTelefon1.Text);
            try
            {
                System.Net.WebClient wc = new System.Net.WebClient();
                Telefonnr = Telefonnr.Replace("+43", "0");
                wc.DownloadData(Telefonnr);
                wc.Dispose();
            }
            catch (Exception) { }
        }

        private void button2_Click(object sender, EventArgs e)
        {
            string Telefonnr = telefon(txtTelefon2.Text);
            try
            {
                System.Net.WebClient wc = new System.Net.WebClient();
                Telefonnr = Telefonnr.Replace("+43", "0");
                wc.DownloadData(Telefonnr);
                wc.Dispose();
            }
            catch (Exception) { }
        }

        private void button3_Click(object sender, EventArgs e)
        {
            string Telefonnr = telefon(txtTelefon3.Text);
            try
            {
                System.Net.WebClient wc = new System.Net.WebClient();
                Telefonnr = Telefonnr.Replace("+43", "0");
                wc.DownloadData(Telefonnr);
                wc.Dispose();
            }
            catch (Exception) { }
        }

        #endregion

        private void grpAnschrift_Enter(object sender, EventArgs e)
        {

        }

        private void txtPlz_TextChanged(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Fires once after Enter or leaving the postcode field and stops itself first so it does
        /// not repeat. An entry longer than four characters is split at the first space, so "1010
        /// Wien" leaves "1010" as postcode and "Wien" as place; without a space the whole text
        /// stays as postcode and the place is not touched.
        /// </summary>
        private void timer1_Tick(object sender, EventArgs e)
        {
            timer1.Stop();
            string isoleberEingabe = txtPlz.Text;
            if (txtPlz.Text.Length > 4)
            {
                txtPlz.Text = EncodeToAsciiplz(isoleberEingabe);

                if ((txtPlz.Text.Length + 1) > isoleberEingabe.Length)
                {
                }
                else
                    txtOrt.Text = isoleberEingabe.Remove(0, txtPlz.Text.Length + 1);
            }
            // Shrinks the postcode box back to its normal width after it was widened for the
            // combined entry.
            txtPlz.Width = 44;
            auto = false;
            AutoCompleteStringCollection col;
            txtStrasse.AutoCompleteMode = AutoCompleteMode.Suggest;
            txtStrasse.AutoCompleteSource = AutoCompleteSource.CustomSource;
            // Street suggestions are built from two lookups for the postcode: street names first,
            // then places, both in the same list.
            col = new AutoCompleteStringCollection();
            System.Data.DataTable dtab;
            dtab = DBAccess.MaillisteSelect1("KundeStrasseSelect", txtPlz.Text);
            foreach (DataRow row in dtab.Rows)
            {
                col.Add(System.Convert.ToString(row["name"]));
            }

            dtab = DBAccess.plzsuchen1(txtPlz.Text);
            foreach (DataRow row in dtab.Rows)
            {
                col.Add(System.Convert.ToString(row["Ortschaft"]));
            }


            txtStrasse.AutoCompleteCustomSource = col;
        }

        /// <summary>
        /// For Austria the postcode box is widened so a full "postcode place" suggestion fits while
        /// typing.
        /// </summary>
        private void txtPlz_Enter(object sender, EventArgs e)
        {
            if (txtLand.SelectedItem == "Österreich")
                txtPlz.Width = 228;
        }

        /// <summary>
        /// Outside Austria the postcode and place suggestions are turned off and the place field is
        /// made editable, since the lists only suit Austrian entries.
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
        /// Copies characters up to but not including the first space. "1010 Wien" gives "1010";
        /// null or empty input gives an empty string.
        /// </summary>
        public static string EncodeToAsciiplz(string input)
        {
            System.Text.StringBuilder encodedString = new System.Text.StringBuilder(String.Empty);

            if (!String.IsNullOrEmpty(input))
            {
                for (int n = 0; n < input.Length; n++)
                {
                    if (!(System.Text.Encoding.ASCII.GetBytes(input.Substring(n, 1))[0] == 32))
                        encodedString.AppendFormat(input.Substring(n, 1));
                    else
                    {
                        break;
                    }
                }
            }
            return encodedString.ToString();
        }
        /// <summary>
        /// Copies characters up to but not including the first digit (codes 48 to 57). "Wien 1010"
        /// gives "Wien " with its trailing space, and the caller takes the rest as postcode.
        /// </summary>
        public static string EncodeToAsciiort(string input)
        {
            System.Text.StringBuilder encodedString = new System.Text.StringBuilder(String.Empty);

            if (!String.IsNullOrEmpty(input))
            {
                for (int n = 0; n < input.Length; n++)
                {
                    if (System.Text.Encoding.ASCII.GetBytes(input.Substring(n, 1))[0] > 57 || System.Text.Encoding.ASCII.GetBytes(input.Substring(n, 1))[0] < 48)
                        encodedString.AppendFormat(input.Substring(n, 1));
                    else
                    {
                        break;
                    }
                }
            }
            return encodedString.ToString();
        }

        private void txtPlz_KeyUp(object sender, KeyEventArgs e)
        {
            if (txtLand.SelectedItem == "Österreich" && txtPlz.Width != 228)
                txtPlz.Width = 228;
        }

        /// <summary>
        /// Any key stops the pending split, and only Enter starts the timer again, so the split
        /// runs after Enter rather than after every keystroke.
        /// </summary>
        private void txtPlz_KeyDown(object sender, KeyEventArgs e)
        {
            timer1.Stop();
            if (e.KeyCode == Keys.Return)
                timer1.Start();


        }

        private void tabControl1_SelectedIndexChanged(object sender, EventArgs e)
        {

          

        }

        private void toolStripButton4_Click(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Every contact row that is not deleted and does not yet point to this employee gets the
        /// current Id as foreign key and Art set to 1 before the table is written back. Deleted
        /// rows are skipped because their values can no longer be read or changed.
        /// </summary>
        private void Savean()
        {
            txtName.Focus();
            // set foreign key
            foreach (DataRow row in Ansprechkunde.Rows)
            {
                if (row.RowState != DataRowState.Deleted)
                {
                    if (row["KundenId"] == DBNull.Value || (Int64)row["KundenId"] != Id)
                    {
                        row["KundenId"] = Id;
                        row["Art"] = 1;
                    }
                }
            }

            // ansprechpartner daten übernehmen
            DBAccess.AnsprechpartnerDetailsUpdateTable(Ansprechkunde);
            // With R equal to 2 the form reports OK to its caller and closes after saving the
            // contacts.
            if (R == 2)
            {
                DialogResult = DialogResult.OK;
                Close();
            }
        }

        /// <summary>
        /// The call menu appears only when a prefix for calling is stored in the settings. The
        /// numbers come from the first contact row, so Ansprechkunde must hold at least one row; an
        /// empty second number hides its menu entry.
        /// </summary>
        private void OpenTelefon(DataRow row)
        {
            string Firmennummer;
            if (Einstellungen.Instance.Laden("Tel1s" + Properties.Settings.Default.Sa, out Firmennummer))
                if (Firmennummer != "")
                {
                    anrufenToolStripMenuItem.Visible = true;
                    if (Convert.ToString(Ansprechkunde.Rows[0]["Telefon1"]) == "")
                        keineNummerToolStripMenuItem.Text = "Keine Nummer Hinterlegt";
                    else
                        keineNummerToolStripMenuItem.Text = Convert.ToString(Ansprechkunde.Rows[0]["Telefon1"]);
                    keineNummerToolStripMenuItem1.Text = Convert.ToString(Ansprechkunde.Rows[0]["Telefon2"]);
                    if (keineNummerToolStripMenuItem1.Text == "") keineNummerToolStripMenuItem1.Visible = false; else keineNummerToolStripMenuItem1.Visible = true;
                }
                else { anrufenToolStripMenuItem.Visible = false; }
        }

        private void anrufenToolStripMenuItem_Click(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// The placeholder text marks an entry without a number, so no request is sent for it;
        /// otherwise it works as the call buttons do.
        /// </summary>
        private void keineNummerToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (keineNummerToolStripMenuItem.Text != "Keine Nummer Hinterlegt")
            {
                string Telefonnr = telefon(keineNummerToolStripMenuItem.Text);
                try
                {
                    System.Net.WebClient wc = new System.Net.WebClient();
                    Telefonnr = Telefonnr.Replace("+43", "0");
                    wc.DownloadData(Telefonnr);
                    wc.Dispose();
                }
                catch (Exception) { }
            }
        }

        private void keineNummerToolStripMenuItem1_Click(object sender, EventArgs e)
        {
            if (keineNummerToolStripMenuItem1.Text != "Keine Nummer Hinterlegt")
            {
                string Telefonnr = telefon(keineNummerToolStripMenuItem1.Text);
                try
                {
                    System.Net.WebClient wc = new System.Net.WebClient();
                    Telefonnr = Telefonnr.Replace("+43", "0");
                    wc.DownloadData(Telefonnr);
                    wc.Dispose();
                }
                catch (Exception) { }
            }
        }

        /// <summary>
        /// Leaving the postcode field also starts the delayed split, so the entry is handled even
        /// without pressing Enter.
        /// </summary>
        private void txtPlz_Leave(object sender, EventArgs e)
        {
            timer1.Start();
        }

        /// <summary>
        /// Opens the default mail program through the shell with a mailto address built from the
        /// first e-mail field.
        /// </summary>
        private void button4_Click(object sender, EventArgs e)
        {
            System.Diagnostics.ProcessStartInfo sInfo = new System.Diagnostics.ProcessStartInfo();
            sInfo.FileName = " mailto:" + txtEmail1.Text;
            System.Diagnostics.Process.Start(sInfo);
        }

        /// <summary>
        /// Starts the browser minimized with the website field as argument.
        /// </summary>
        private void button5_Click(object sender, EventArgs e)
        {
            System.Diagnostics.ProcessStartInfo sInfo =
             new System.Diagnostics.ProcessStartInfo("IExplore.exe");
            sInfo.WindowStyle = System.Diagnostics.ProcessWindowStyle.Minimized;
            sInfo.Arguments = txtWebsite.Text;
            System.Diagnostics.Process.Start(sInfo);
        }

        private void button6_Click(object sender, EventArgs e)
        {
            System.Diagnostics.ProcessStartInfo sInfo = new System.Diagnostics.ProcessStartInfo();
            sInfo.FileName = " mailto:" + txtEmail2.Text + "&cc=&bcc=&subject=&body=&file&attachment=";
            System.Diagnostics.Process.Start(sInfo);
        }

        /// <summary>
        /// Mirror of timer1_Tick for the place field: text up to the first digit stays as place and
        /// the rest becomes the postcode, so "Wien 1010" gives "Wien " and "1010". Street
        /// suggestions are then rebuilt for that postcode.
        /// </summary>
        private void timer2_Tick(object sender, EventArgs e)
        {
            timer2.Stop();
            string isoleberEingabe = txtOrt.Text;
            txtOrt.Text = EncodeToAsciiort(isoleberEingabe);
            txtPlz.Text = isoleberEingabe.Remove(0, txtOrt.Text.Length);
            txtPlz.Width = 44;
            auto = false;
            AutoCompleteStringCollection col;
            txtStrasse.AutoCompleteMode = AutoCompleteMode.Suggest;
            txtStrasse.AutoCompleteSource = AutoCompleteSource.CustomSource;
            col = new AutoCompleteStringCollection();
            System.Data.DataTable dtab;
            dtab = DBAccess.MaillisteSelect1("KundeStrasseSelect", txtPlz.Text);
            foreach (DataRow row in dtab.Rows)
            {
                col.Add(System.Convert.ToString(row["name"]));
            }
            dtab = DBAccess.plzsuchen1(txtPlz.Text);
            foreach (DataRow row in dtab.Rows)
            {
                col.Add(System.Convert.ToString(row["Ortschaft"]));
            }


            txtStrasse.AutoCompleteCustomSource = col;
        }

        /// <summary>
        /// Like the postcode field, only Enter restarts the place timer and any other key cancels a
        /// pending split.
        /// </summary>
        private void txtOrt_KeyDown(object sender, KeyEventArgs e)
        {
            timer2.Stop();
            if (e.KeyCode == Keys.Return)
                timer2.Start();
        }

        /// <summary>
        /// Leaving the address group with unsaved changes saves at once, then reloads the record by
        /// the Id of the current bound row so database-generated values show up. The form is marked
        /// dirty again afterwards, so closing still asks about saving.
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
                    kunden = DBAccess.MitarbeiterSelectById(Id);
                    bsrcKunden.DataSource = kunden;
                    SetDirty(true);
                }
            }
        }

        /// <summary>
        /// Needs both account number and bank code. The IBAN is computed from them and the BIC is
        /// taken from the first row found for that bank code; with no row the BIC field keeps its
        /// value.
        /// </summary>
        private void button7_Click(object sender, EventArgs e)
        {
            if (txtkonto.Text != "" && txtblz.Text != "")
            {
                FTPS ftp = new FTPS();
                txtiban.Text=ftp.Iban(txtkonto.Text, txtblz.Text);

                DataTable tab = DBAccess.UserSelectbyBic(txtblz.Text);
                if (tab.Rows.Count > 0)
                    txtswift.Text = tab.Rows[0]["bic"].ToString();
            }
        }

        private void radioListBox1_SelectedIndexChanged(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// A move drag of the row starts only while the left button is held and the pointer has
        /// left the drag box recorded earlier.
        /// </summary>
        private void dataGridViewper_MouseMove(object sender, MouseEventArgs e)
        {
            if ((e.Button & MouseButtons.Left) == MouseButtons.Left)
            {
                if (dragBoxFromMouseDown != Rectangle.Empty && !dragBoxFromMouseDown.Contains(e.X, e.Y))
                {
                    DragDropEffects dropEffect = dataGridViewper.DoDragDrop(
                         dataGridViewper.Rows[rowIndexFromMouseDown],
                         DragDropEffects.Move);
                }
            }
        }

        /// <summary>
        /// A left click on a data row at once starts a copy drag carrying the text of column 0, and
        /// the text of column 4 is kept in wertz for the drop handler. Clicks on headers or empty
        /// space (row index below 0) do nothing.
        /// </summary>
        private void dataGridViewper_MouseDown(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left)
            {
                DataGridView.HitTestInfo hit = dataGridViewper.HitTest(e.X, e.Y);

                if (hit.RowIndex < 0)
                {
                    // Mausklick nicht auf gültige Datenzeile
                }
                else
                {
                    DataGridView.HitTestInfo temp = dataGridViewper.HitTest(e.X, e.Y);
                    int tempRowIndex = temp.RowIndex;

                    String newmessage = dataGridViewper[0, tempRowIndex].Value.ToString();
                    wertz = (String)dataGridViewper[4, tempRowIndex].Value.ToString();
                    dataGridViewper.DoDragDrop(newmessage, DragDropEffects.Copy);
                }
            }
        }

        private void dataGridViewper_DragOver(object sender, DragEventArgs e)
        {
            e.Effect = DragDropEffects.Move;
        }

        private void dataGridViewper_DragDrop(object sender, DragEventArgs e)
        {
        
        }

        /// <summary>
        /// Only copy drags from the device grid are handled. An empty wertz lets the dropped text
        /// be parsed as a device Id and linked to this employee, then the linked list is reloaded;
        /// a non-number is ignored. A non-empty wertz shows a message and is cleared for the next
        /// drag.
        /// </summary>
        private void dataGridViewzeiter_DragDrop(object sender, DragEventArgs e)
        {
            if (e.AllowedEffect == DragDropEffects.Copy)
            {
                if (wertz == "")
                {
                    string newDataString = (string)e.Data.GetData(typeof(string));
                    long deviceId;
                    if (long.TryParse(newDataString, out deviceId))
                    {
                        DBAccess.StatusSp(" diviceinsert " + deviceId + "," + Id.ToString());
                        zeiterfassung = DBAccess.MitarbeiterdetailszeitSelectById(Id);
                        dataGridViewzeiter.AutoGenerateColumns = false;
                        dataGridViewzeiter.DataSource = zeiterfassung;
                    }
                }
                else
                {
                    wertz = "";
                    MessageBox.Show("Wurde schon zugewiesen");
                }
            }
            
           
        }

        private void dataGridViewzeiter_DragEnter(object sender, DragEventArgs e)
        {
            e.Effect = DragDropEffects.Copy;
        }

        private void contextMenuStrip1_Opening(object sender, CancelEventArgs e)
        {

        }

        /// <summary>
        /// Removes the selected link from the grid only when Delete confirms it and the database
        /// call succeeded.
        /// </summary>
        private void cListeLoeschen_Click(object sender, EventArgs e)
        {
            if (dataGridViewzeiter.SelectedRows.Count > 0)
            {
                if (Delete(((DataRowView)dataGridViewzeiter.SelectedRows[0].DataBoundItem).Row))
                {
                    ((DataRowView)dataGridViewzeiter.SelectedRows[0].DataBoundItem).Row.Delete();
                }
            }
        }
        /// <summary>
        /// Returns true only after Yes and a successful database removal of the row's Id; No, or a
        /// failed removal that shows a message, returns false so the caller keeps the row.
        /// </summary>
        bool Delete(DataRow row)
        {
            // löschen bestätigen
            DialogResult res =
                MessageBox.Show("Wollen Sie die Verknüpfung lösen?",
                                "lösen?",
                                MessageBoxButtons.YesNo,
                                MessageBoxIcon.Exclamation,
                                MessageBoxDefaultButton.Button1);


            if (res == DialogResult.Yes)
            {
                if(!DBAccess.deciveDeleteById((long)row["Id"],0))
                {
                    MessageBox.Show("Das Löschen des Dokumentes ist erst möglich wenn alle Positionen im Dokument entfernt wurden!");
                    return false;
                }

            }
            else if (res == DialogResult.No)
                return false;

            return true;
        }

        private void button9_Click(object sender, EventArgs e)
        {
            if (dataGridViewzeiter.SelectedRows.Count > 0)
            {
                if (Delete(((DataRowView)dataGridViewzeiter.SelectedRows[0].DataBoundItem).Row))
                {
                    ((DataRowView)dataGridViewzeiter.SelectedRows[0].DataBoundItem).Row.Delete();
                }
            }
        }

        /// <summary>
        /// Links the first selected device row to this employee.
        /// </summary>
        private void button8_Click(object sender, EventArgs e)
        {
            if (dataGridViewper.SelectedRows.Count > 0)
                inse(((DataRowView)dataGridViewper.SelectedRows[0].DataBoundItem).Row);
        }

        /// <summary>
        /// A device whose UserName is empty is linked by its Idd and the linked list is reloaded;
        /// any other device shows a message and nothing is changed.
        /// </summary>
        private void inse(DataRow row)
        {
            if (row["UserName"].ToString() == "")
            {
                DBAccess.StatusSp(" diviceinsert " + Convert.ToInt64(row["Idd"]) + "," + Id.ToString());
                zeiterfassung = DBAccess.MitarbeiterdetailszeitSelectById(Id);
                dataGridViewzeiter.AutoGenerateColumns = false;
                dataGridViewzeiter.DataSource = zeiterfassung;
            }
            else MessageBox.Show("Wurde schon zugewiesen");
        }

        /// <summary>
        /// Reloads the holiday chart for the range between the two date pickers; every column after
        /// the first is narrowed to 40 pixels, and the first keeps its width.
        /// </summary>
        private void toolStripButton10_Click(object sender, EventArgs e)
        {
            urlaub = DBAccess.MitarbeiterurlaubSelectById(Id, dateTimePickerur2.Value,dateTimePickerur3.Value,0);
            dataGridViewurlaub.DataSource = urlaub;

            int cols = urlaub.Columns.Count;
            for (int i = 1; i < cols; i++)
            {
                dataGridViewurlaub.Columns[i].Width = 40;
            }
        }

        /// <summary>
        /// Each tab is filled when selected, chosen by its caption text, so renaming a tab stops
        /// its data from loading.
        /// </summary>
        private void tabControl1_SelectedIndexChanged_1(object sender, EventArgs e)
        {
            if (tabControl1.SelectedTab.Text == "Urlaubsgrafik")
            {
                urlaub = DBAccess.MitarbeiterurlaubSelectById(Id, dateTimePickerur2.Value, dateTimePickerur3.Value, 0);
                dataGridViewurlaub.DataSource = urlaub;

                int cols = urlaub.Columns.Count;
                for (int i = 1; i < cols; i++)
                {
                    dataGridViewurlaub.Columns[i].Width = 40;
                    // Sorting is turned off so the day columns keep their date order.
                    dataGridViewurlaub.Columns[i].SortMode = DataGridViewColumnSortMode.NotSortable;
                }
            }
            if (tabControl1.SelectedTab.Text == "Urlaubsverwaltung")
            {
                urstat = DBAccess.Mitarbeiterurlaubstat(Id);
                dataGridViewur.AutoGenerateColumns = false;
                dataGridViewur.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
                dataGridViewur.DataSource = urstat;

                // Sums only rows dated in the current year: with 25 days granted and 10.5 used,
                // rest shows 14.5, formatted with two decimals in the current culture.
                float urlaub = 0;
                float verbr = 0;
                foreach (DataRow row in urstat.Rows)
                {
                    if (Convert.ToDateTime(row["datum"]).Year == DateTime.Now.Year)
                    {
                        urlaub += Convert.ToSingle(row["urlaubtag"]);
                        verbr += Convert.ToSingle(row["verbrauchttag"]);
                    }
                }
                txtrest.Text = (urlaub - verbr).ToString("N");
                txtverbraucht.Text = (verbr).ToString("N");
                txturla.Text = (urlaub).ToString("N");
            }
            if (tabControl1.SelectedTab.Text == "ZA-Verwaltung")
            {
                aztable = DBAccess.Mitarbeiteraz(Id);
                dataGridViewaz.AutoGenerateColumns = false;
                dataGridViewaz.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
                dataGridViewaz.DataSource = aztable;
                float az = 0;
                float zam = 0;
                // Empty ZA or zami values are skipped. The ZA sum is in minutes and is shown as
                // hours and minutes through minutenstring.
                foreach (DataRow row in aztable.Rows)
                {
                    if (row["ZA"] != DBNull.Value)
                        az += Convert.ToInt32(row["ZA"]);

                    if (row["zami"] != DBNull.Value)
                        zam += Convert.ToSingle(row["zami"]);
                }
                txtza.Text = minutenstring(Convert.ToInt32(az));
                txtzam.Text = zam.ToString();
            }

        }
        /// <summary>
        /// Turns "h:mm" text into minutes: "2:05" gives 2 * 60 + 5 = 125. The last two characters
        /// are the minutes and everything before the colon the hours; an empty string gives 0.
        /// </summary>
        private int stringminuten(string h)
        {
            string vor = "";
            string endzeit = "00:00";
            if (h.StartsWith("-"))
            {
                vor = "-";
            }

            Int32 minutensuben = 0;

            if (h != "")
            {
                minutensuben = Convert.ToInt32(h.Substring(0, h.Length - 3)) * 60;
                string ff = h.Substring(h.Length - 2, 2);
                Int32 ffs = Convert.ToInt32(h.Substring(h.Length - 2, 2));
                minutensuben += ffs;
            }
            if (vor == "-") minutensuben *= -1;
            

            return minutensuben;
        }
        /// <summary>
        /// Turns minutes into "h:mm" text: 125 gives 125 / 60 = 2 hours by integer division and 125
        /// - 120 = 5 minutes padded to "05", so "2:05". Negative input gets a leading minus, -90
        /// gives "-1:30", and 0 gives "00:00".
        /// </summary>
        private string minutenstring(Int32 h)
        {
            string vor = "";
            string endzeit = "00:00";
            if (h < 0) { h *= -1; vor = "-"; }
            
           
            if (h > 0)
            {
                float minvor = h / 60;
                int vbleiben = Convert.ToInt32(minvor);
                int minbleiben = h - (vbleiben * 60);
                string sminbleibn="";
                if (minbleiben < 10)
                    sminbleibn = "0"+Convert.ToString(minbleiben);
                else
                    sminbleibn = Convert.ToString(minbleiben);
             endzeit = (Convert.ToString(vbleiben) + ":" + sminbleibn);
            }
            return vor + endzeit;
        } 
        private void dataGridViewurlaub_CellFormatting(object sender, DataGridViewCellFormattingEventArgs e)
        {
            
        }

        /// <summary>
        /// Row 0 holds day labels and column 0 the row captions, so both are treated apart. A "So"
        /// label in row 0 is shaded grey, and each listed code in the later rows gets its own
        /// background colour; any other value keeps the default style.
        /// </summary>
        private void dataGridViewurlaub_CellPainting(object sender, DataGridViewCellPaintingEventArgs e)
        {
            if(e.Value != DBNull.Value && e.RowIndex ==0 && e.ColumnIndex > 0)
            {
                if (Convert.ToString(e.Value) == "So")
                    e.CellStyle.BackColor = System.Drawing.ColorTranslator.FromHtml("#808080");
            }

            if (e.Value != DBNull.Value && e.RowIndex > 0 && e.ColumnIndex > 0)
            {

                if (Convert.ToString(e.Value) == "U")
                    e.CellStyle.BackColor = System.Drawing.ColorTranslator.FromHtml("#92D050");
                if (Convert.ToString(e.Value) == "K")
                    e.CellStyle.BackColor = System.Drawing.ColorTranslator.FromHtml("#FFFF00");

                if (Convert.ToString(e.Value) == "SU")
                    e.CellStyle.BackColor = System.Drawing.ColorTranslator.FromHtml("#0070C0");
                if (Convert.ToString(e.Value) == "FE")
                    e.CellStyle.BackColor = System.Drawing.ColorTranslator.FromHtml("#FF0000");

                if (Convert.ToString(e.Value) == "A")
                    e.CellStyle.BackColor = System.Drawing.ColorTranslator.FromHtml("#FFC000");
                if (Convert.ToString(e.Value) == "S")
                    e.CellStyle.BackColor = System.Drawing.ColorTranslator.FromHtml("#4F6228");
            }
        }

        /// <summary>
        /// Records how many cells are selected before a right click opens the menu, because settime
        /// works through that count. The menu opens only over a cell.
        /// </summary>
        private void dataGridViewurlaub_MouseClick(object sender, MouseEventArgs e)
        {
            selectedColumnCount = Convert.ToInt32(((DataGridView)sender).SelectedCells.Count);
            DataGridView.HitTestInfo hti = dataGridViewurlaub.HitTest(e.X, e.Y);
            if (e.Button == MouseButtons.Right)
            {
                hti = dataGridViewurlaub.HitTest(e.X, e.Y);

                DataGridView.HitTestInfo ht = dataGridViewurlaub.HitTest(e.X, e.Y);
                if (ht.Type == DataGridViewHitTestType.Cell)
                {
                    urliste.Show(dataGridViewurlaub, e.Location);
                }
            }
        }

        private void urliste_Opening(object sender, CancelEventArgs e)
        {

        }

        /// <summary>
        /// For each selected cell the column header is read as a date and sent with this employee's
        /// Id and the code t, so the headers must be valid dates. The cell count comes from the
        /// last click, so the selection must still hold at least that many cells. The chart is
        /// reloaded afterwards so the new entries are painted.
        /// </summary>
        private void settime(int t)
        {
            string ska;
            int resuult = 0;
            int cm;

            if (selectedColumnCount > 0)
            {

                StringBuilder sb = new StringBuilder();
                for (int i = 0; i < selectedColumnCount; i++)
                {

                    ska = dataGridViewurlaub.Columns[dataGridViewurlaub.SelectedCells[i].ColumnIndex].HeaderText;
                    long bb = DBAccess.timeeinzel(Id, Convert.ToDateTime(dataGridViewurlaub.Columns[dataGridViewurlaub.SelectedCells[i].ColumnIndex].HeaderText), t);

                }
            }


            urlaub = DBAccess.MitarbeiterurlaubSelectById(Id, dateTimePickerur2.Value, dateTimePickerur3.Value, 0);
            dataGridViewurlaub.DataSource = urlaub;

             cm = urlaub.Columns.Count;
            for (int i = 1; i < cm; i++)
            {
                dataGridViewurlaub.Columns[i].Width = 40;
            }
        }



        /// <summary>
        /// Each of these menu entries calls settime with its own fixed code.
        /// </summary>
        private void ieferscheinErzeugenToolStripMenuItem_Click(object sender, EventArgs e)
        {
            settime(3);
        }

        private void seitenansichtToolStripMenuItem_Click(object sender, EventArgs e)
        {
            settime(6);
        }

        private void nurMonatsrechnungenToolStripMenuItem_Click(object sender, EventArgs e)
        {
            settime(5);
        }

        private void goolgeMapsToolStripMenuItem_Click(object sender, EventArgs e)
        {
            settime(4);
        }

        private void zahlungseingangToolStripMenuItem_Click(object sender, EventArgs e)
        {
            settime(8);
        }

        private void label27_Click(object sender, EventArgs e)
        {

        }

        private void txtaz_TextChanged(object sender, EventArgs e)
        {

        }

        private void label21_Click(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// These buttons shift the start date by a week or a month; the chart is not reloaded until
        /// it is refreshed or the tab is selected again.
        /// </summary>
        private void button16_Click(object sender, EventArgs e)
        {
            dateTimePickerur2.Value= dateTimePickerur2.Value.AddMonths(1);
        }

        private void button17_Click(object sender, EventArgs e)
        {
            dateTimePickerur2.Value = dateTimePickerur2.Value.AddDays(7);
        }

        private void button13_Click(object sender, EventArgs e)
        {
            dateTimePickerur2.Value = dateTimePickerur2.Value.AddDays(-7);
        }

        private void button12_Click(object sender, EventArgs e)
        {
            dateTimePickerur2.Value = dateTimePickerur2.Value.AddMonths(-1);
        }

     

        /// <summary>
        /// Moves the end date back one month without reloading the chart.
        /// </summary>
        private void button10_Click(object sender, EventArgs e)
        {
            dateTimePickerur3.Value = dateTimePickerur3.Value.AddMonths(-1);
        }
    }


}
