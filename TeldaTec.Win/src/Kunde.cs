/*
 * Kunde is a docked window for editing one customer record. The constructor loads the lookup lists
 * and fetches the customer table for the given id. It binds every form control to that table
 * through bsrcKunden. For an id of zero or less, it adds a row, fills in defaults and saves it at
 * once so the record gets an Id. A column change that differs from the stored value marks the
 * window dirty, shown as a trailing "*" on the tab text; Save writes the table back, updates the
 * caller's list row, may hand the row to Excange, and clears the mark. Closing asks whether to
 * save, and discarding a new customer deletes its stored record; other handlers dial phone numbers
 * through a web request, open mail, open report views, and upload or delete documents over FTPS.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Diagnostics;
using System.Drawing;
using System.Drawing.Printing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using TeldaTec.Logik;
using WeifenLuo.WinFormsUI.Docking;
using System.Net;


namespace TeldaTec.Win
{
    public partial class Kunde : DockContent
    {
        /// <summary>
        /// Passed as text to the Fortschritt progress window when a document is uploaded.
        /// </summary>
        private int ti = 0;

        /// <summary>
        /// True while there are unsaved changes; it must stay in step with the single "*" at the
        /// end of TabText, because SetDirty(false) removes the last character only when this is
        /// true.
        /// </summary>
        private bool dirty = false;
        private bool anderung = false;
        private bool ibanfalsch = false;
        /// <summary>
        /// Set by auftra_ColumnChanged whenever a column of the table that handler is attached to
        /// changes.
        /// </summary>
        private bool Abool = false;
        /// <summary>
        /// True when this window created and stored the customer itself; answering No on close or
        /// pressing cancel then deletes that record. The save button sets it back to false.
        /// </summary>
        private bool newKunde = false;
        private bool auto = false;
        private System.Data.DataTable details1 = null;
        private System.Data.DataTable details11 = null;
        private Viewer viewer = null;
        /// <summary>
        /// List row supplied by the caller through RowKunde; Save overwrites its values with the
        /// stored customer, and Verwerfen deletes it.
        /// </summary>
        private System.Data.DataRow rowKunde = null;
        /// <summary>
        /// Holds the r argument of the constructor.
        /// </summary>
        private int R=0;
        private System.ComponentModel.IContainer components = null;

        public Kunde(long id,int r)
        {
            InitializeComponent();
            this.Id = id;
            R = r;
            // The lookup sources are set before the customer fields are bound further down, so the
            // bound LieferbedingungId and ZahlungsbedingungId can be matched to an entry by Id.
            this.cboLb.ValueMember = "Id";
            this.cboLb.DisplayMember = "Name";
            this.cboLb.DataSource = DBAccess.LieferbedingungenSelect();
            this.cboZb.ValueMember = "Id";
            this.cboZb.DisplayMember = "Name";
            this.cboZb.DataSource = DBAccess.ZahlungsbedingungenSelect();
            this.comboBox1.ValueMember = "Id";
            this.comboBox1.DisplayMember = "Text";
            // Entries of BezeichnungSelect for 13, keyed by Id; comboBox1 is bound to a customer
            // column only for rvs_Tormetra further down.
            this.comboBox1.DataSource = DBAccess.BezeichnungSelect(Convert.ToInt16(13));
            this.txtLand.ValueMember = "Staat";
            this.txtLand.DisplayMember = "Staat";
            // Staat serves as both value and display, so the Land column holds the country name as
            // text; new customers start with "Österreich".
            this.txtLand.DataSource = DBAccess.Abfrageusertable(" SELECT  [Staat] FROM [rvs_User].[dbo].[Laender] ");
            // With Kleintiere the vet group is shown; otherwise tabPage4 is removed from the tab
            // control altogether, not just hidden.
            if (Properties.Settings.Default.Kleintiere)
            {
                groupBoxtierarzt.Visible = true;
            }
            else
                tabControl1.TabPages.Remove(tabPage4);
            // The heating lists are loaded only with Heizwerk, matching the bindings of cboWa and
            // cboHe that are added further down under the same setting.
            if (Properties.Settings.Default.Heizwerk)
            { 
                this.cboWa.ValueMember = "Id";
                this.cboWa.DisplayMember = "Text";
                this.cboWa.DataSource = DBAccess.WarmepreisSelect();
                this.cboHe.ValueMember = "Id";
                this.cboHe.DisplayMember = "Name";
                this.cboHe.DataSource = DBAccess.HeizwerkSelect();
                panel1.Visible = true;
            }
            if (Properties.Settings.Default.Fibu)
            {
                lblFax2.Name = "Kunden Nr.:";
            }
            // kunden is the table all bindings read and write; Save, Verwerfen and the Excange
            // calls all use its first row, so it is expected to hold this one customer.
            kunden = TeldaTec.Logik.DBAccess.KundenSelectById(id, 0);

            // A default of false plus AllowDBNull false keeps the Checked bindings of
            // optFirmenkunde and chkNettorechnung from ever receiving DBNull, and a row added
            // later starts unchecked.
            kunden.Columns["Firmenkunde"].DefaultValue = false;
            kunden.Columns["Firmenkunde"].AllowDBNull = false;
            kunden.Columns["Nettorechnung"].DefaultValue = false;
            kunden.Columns["Nettorechnung"].AllowDBNull = false;
            // Every later column write, whether from a bound control or from code such as the
            // defaults for a new customer, passes through kunden_ColumnChanged.
            kunden.ColumnChanged += new System.Data.DataColumnChangeEventHandler(kunden_ColumnChanged);
            

            // All bindings below go through bsrcKunden, so bsrcKunden.Current is the row being
            // edited and EndEdit on it commits their values.
            this.bsrcKunden.DataSource = kunden;
            this.txtKundennummer.DataBindings.Add("Text", bsrcKunden, "Kundennummer");
            this.txtKNr.DataBindings.Add("Text", bsrcKunden, "KNr");
            this.optFirmenkunde.DataBindings.Add("Checked", bsrcKunden, "Firmenkunde");
            this.cboAnrede.DataBindings.Add("Text", bsrcKunden, "Anrede");
            this.cboTitel.DataBindings.Add("Text", bsrcKunden, "Titel");
            this.txtLand.DataBindings.Add("Text", bsrcKunden, "Land");
            this.txtName.DataBindings.Add("Text", bsrcKunden, "Name1");
            this.txtName2.DataBindings.Add("Text", bsrcKunden, "Name2");
            this.txtVorname.DataBindings.Add("Text", bsrcKunden, "Vorname");
            this.txtStrasse.DataBindings.Add("Text", bsrcKunden, "Strasse");
            this.txtPlz.DataBindings.Add("Text", bsrcKunden, "Plz");
            this.txtOrt.DataBindings.Add("Text", bsrcKunden, "Ort");
            this.txtfibu.DataBindings.Add("Text", bsrcKunden, "anteile1");
            this.txtfibut.DataBindings.Add("Text", bsrcKunden, "anteile2");
            this.cboLb.DataBindings.Add("SelectedValue", bsrcKunden, "LieferbedingungId");
            this.cboZb.DataBindings.Add("SelectedValue", bsrcKunden, "ZahlungsbedingungId");
            this.txtUId.DataBindings.Add("Text", bsrcKunden, "UId");
            this.txtblz.DataBindings.Add("Text", bsrcKunden, "BLZ");
            this.txtkonto.DataBindings.Add("Text", bsrcKunden, "Konto");
            this.txtiban.DataBindings.Add("Text", bsrcKunden, "IBAN");
            this.txtswift.DataBindings.Add("Text", bsrcKunden, "Swift");
            this.chkNettorechnung.DataBindings.Add("Checked", bsrcKunden, "Nettorechnung");
            this.txtTelefon1.DataBindings.Add("Text", bsrcKunden, "Telefon1");
            this.txtTelefon2.DataBindings.Add("Text", bsrcKunden, "Telefon2");
            this .txtTelefon3.DataBindings.Add("Text", bsrcKunden, "Telefon3");
            this.txtFax1.DataBindings.Add("Text", bsrcKunden, "Fax1");
            this.txtFax2.DataBindings.Add("Text", bsrcKunden, "Fax2");
            this.txtEmail1.DataBindings.Add("Text", bsrcKunden, "Email1");
            this.txtEmail2.DataBindings.Add("Text", bsrcKunden, "Email2");
            this.txtWebsite.DataBindings.Add("Text", bsrcKunden, "Website");
            this.txtAnmerkung.DataBindings.Add("Text", bsrcKunden, "Anmerkung");
            // The six flag columns are bound only with Grosstiere; new customers get the same six
            // columns set to 0 under the same setting.
            if (Properties.Settings.Default.Grosstiere)
            {
                checkBox1.DataBindings.Add("Checked", bsrcKunden, "tgd");
                checkBox2.DataBindings.Add("Checked", bsrcKunden, "gmon");
                checkBox3.DataBindings.Add("Checked", bsrcKunden, "bio");
                checkBox4.DataBindings.Add("Checked", bsrcKunden, "ama");
                checkBox5.DataBindings.Add("Checked", bsrcKunden, "elba");
                checkBox6.DataBindings.Add("Checked", bsrcKunden, "emaile");
            }
            // Bound by SelectedIndex, so ad, aud, lid, red and gud store the zero-based position
            // of the chosen entry, not its text.
            radioListBoxan.DataBindings.Add("SelectedIndex", bsrcKunden, "ad");
            radioListBoxau.DataBindings.Add("SelectedIndex", bsrcKunden, "aud");
            radioListBoxli.DataBindings.Add("SelectedIndex", bsrcKunden, "lid");
            radioListBoxre.DataBindings.Add("SelectedIndex", bsrcKunden, "red");
            radioListBoxgu.DataBindings.Add("SelectedIndex", bsrcKunden, "gud");
            txtexportre.DataBindings.Add("Text", bsrcKunden, "Exportrechnung");
            txtexportgu.DataBindings.Add("Text", bsrcKunden, "Exportgutschrift");
            if (Properties.Settings.Default.oel)
            {
                // anteile1 and anteile2 are also bound to txtfibu and txtfibut above, so with oel
                // two boxes each show and write the same column.
                txtoel.DataBindings.Add("Text", bsrcKunden, "anteile3");
                txtoeleuro.DataBindings.Add("Text", bsrcKunden, "anteile1");
                txtkuchen.DataBindings.Add("Text", bsrcKunden, "anteile4");
                txtkucheneuro.DataBindings.Add("Text", bsrcKunden, "anteile2");
                groupBox3.Visible = true;
            }
            // panel1 is made visible above with the Heizwerk setting; its Visible reads false until the window shows.
            if (Properties.Settings.Default.Heizwerk)
            {
                groupBox9.Text = "Wärmedaten";
                txtruck1.DataBindings.Add("Text", bsrcKunden, "rucktemp");
                txteichdatum.DataBindings.Add("Text", bsrcKunden, "eichdatum");
                cboWa.DataBindings.Add("SelectedValue", bsrcKunden, "WarmePreisId");
                cboHe.DataBindings.Add("SelectedValue", bsrcKunden, "HeizwerkName");
                txtans1.DataBindings.Add("Text", bsrcKunden, "Anschlussgebuhr");
                txtkwver1.DataBindings.Add("Text", bsrcKunden, "kwabrechnung");
                txtkw1.DataBindings.Add("Text", bsrcKunden, "kw");
            }
            else
            {
                // The news, Christmas and SMS fields are bound only without Heizwerk, yet new
                // customers get news, weihn and sms set to 0 in every case.
                this.checkBox1news.DataBindings.Add("Checked", bsrcKunden, "news");
                this.txtnemail.DataBindings.Add("Text", bsrcKunden, "newsemail");
                this.checkBoxwei.DataBindings.Add("Checked", bsrcKunden, "weihn");
                this.txtwemail.DataBindings.Add("Text", bsrcKunden, "weihnemail");
                this.checkBoxsms.DataBindings.Add("Checked", bsrcKunden, "sms");
                // For rvs_Tormetra, anteile3 is edited through comboBox1 and the smsemail box is
                // hidden. Otherwise smsemail is bound instead.
                if (Properties.Settings.Default.rvs1 == "rvs_Tormetra")
                {
                    comboBox1.Visible = true;
                    comboBox1.DataBindings.Add("SelectedValue", bsrcKunden, "anteile3");
                    this.txtsmshandy.Visible = false;
                }
                else { 
                this.txtsmshandy.DataBindings.Add("Text", bsrcKunden, "smsemail"); }
            }

                // Documents are listed by customer id with the kind 12; the upload and delete
                // handlers insert and reload with the same 12.
                datad = DBAccess.DocumentSelectOverview(id, 12);
                datadocument.AutoGenerateColumns = false;
                datadocument.DataSource = datad;

            // Each address box gets its own suggestion collection; AddRange copies the current
            // Positionsdaten entries, so later additions to those lists don't reach this window.
            AutoCompleteStringCollection ST1 = new AutoCompleteStringCollection();
            this.txtStrasse.AutoCompleteMode = AutoCompleteMode.Suggest;
            this.txtStrasse.AutoCompleteSource = AutoCompleteSource.CustomSource;
            this.txtStrasse.AutoCompleteCustomSource = ST1;
            ST1.AddRange(Positionsdaten.Instance.PosStrasse.ToArray());

            AutoCompleteStringCollection ST2 = new AutoCompleteStringCollection();
            this.txtVorname.AutoCompleteMode = AutoCompleteMode.Suggest;
            this.txtVorname.AutoCompleteSource = AutoCompleteSource.CustomSource;
            ST2.AddRange(Positionsdaten.Instance.PosVorname.ToArray());
            this.txtVorname.AutoCompleteCustomSource = ST2;

            AutoCompleteStringCollection ST6 = new AutoCompleteStringCollection();
            this.txtName2.AutoCompleteMode = AutoCompleteMode.Suggest;
            this.txtName2.AutoCompleteSource = AutoCompleteSource.CustomSource;
            ST6.AddRange(Positionsdaten.Instance.PosName2.ToArray());
            this.txtName2.AutoCompleteCustomSource = ST6;

            AutoCompleteStringCollection ST5 = new AutoCompleteStringCollection();
            this.txtName.AutoCompleteMode = AutoCompleteMode.Suggest;
            this.txtName.AutoCompleteSource = AutoCompleteSource.CustomSource;
            ST5.AddRange(Positionsdaten.Instance.PosName.ToArray());
            this.txtName.AutoCompleteCustomSource = ST5;

            AutoCompleteStringCollection ST7 = new AutoCompleteStringCollection();
            this.txtEmail1.AutoCompleteMode = AutoCompleteMode.Suggest;
            this.txtEmail1.AutoCompleteSource = AutoCompleteSource.CustomSource;
            ST7.AddRange(Positionsdaten.Instance.PosMail.ToArray());
            this.txtEmail1.AutoCompleteCustomSource = ST7;
            // Kunde neu anlegen:
            if (id <= 0)
            {
                // AddNew appends an empty row to kunden through the binding source and makes it
                // Current; the next lines fill its defaults.
                bsrcKunden.AddNew();
                newKunde = true;
                // The tab shows the number that follows the highest one stored; for a stored
                // maximum of 41 it reads "Kunde " plus CreateKNummer(42, now).
                long nr = Convert.ToInt64(TeldaTec.Logik.DBAccess.KundenSelectMaxNr(0));
                this.TabText = "Kunde " + TeldaTec.Logik.Utils.CreateKNummer((nr + 1), DateTime.Now);
                System.Data.DataRow row = ((System.Data.DataRowView)bsrcKunden.Current).Row;
                row["Land"] = "Österreich";
                row["news"] = 0;
                // Fixed Ids from the lookup lists loaded above, so cboLb and cboZb open with these
                // entries preselected.
                row["LieferbedingungId"] = 12;
                row["ZahlungsbedingungId"] = 10;
                row["Firmenkunde"] = 0;
                row["weihn"] = 0;
                row["sms"] = 0;
                if (Properties.Settings.Default.Grosstiere)
                {
                    row["ama"] = 0;
                    row["tgd"] = 0;
                    row["gmon"] = 0;
                    row["elba"] = 0;
                    row["emaile"] = 0;
                    row["bio"] = 0;
                }
                // SetDirty puts the "*" on the tab so that the SetDirty(false) at the end of Save
                // has one to remove; if the default writes already marked the window, this call
                // does nothing.
                SetDirty();
                this.optPrivatkunde.Checked = true;
                //Ansprechpartner
                Ansprechkunde = TeldaTec.Logik.DBAccess.AnsprechpartnerSelectById(Id, 1);
                AnsprechpartnerGrid.AutoGenerateColumns = false;
                AnsprechpartnerGrid.DataSource = Ansprechkunde;

                // The new row is written to the database before the window is shown; if the user
                // later discards it, Verwerfen deletes this record again.
                Save();
                // The stored record's Id, which the contacts, documents and tabs are kept under.
                Id = (long)row["Id"];
            }

            ColSettingsLoad();

            // Each contact column except the Id columns and the three click columns gets a
            // checkable menu entry. The entry starts with the column's current visibility and
            // carries the column name in Tag for item_Click.
            foreach (DataGridViewColumn col in AnsprechpartnerGrid.Columns)
            {

                if (col.Name != "colId" && col.Name != "Kundeid" && col.Name != "coltel1" && col.Name != "coltel2" && col.Name != "colemail1")
                {
                    ToolStripMenuItem item = new ToolStripMenuItem(col.HeaderText);
                    item.CheckOnClick = true;
                    item.Tag = col.Name;
                    item.Size = new System.Drawing.Size(167, 22);
                    item.Click += new EventHandler(item_Click);
                    item.Checked = col.Visible;
                    this.tMainCol.DropDownItems.Add(item);
                }
            }
            // Attached after the grid columns exist; the handler decides by column index which
            // cell was clicked.
            AnsprechpartnerGrid.CellClick += new DataGridViewCellEventHandler(AnsprechpartnerGrid_CellClick);
        }

        /// <summary>
        /// Column indexes 8 and 10 dial the number from colTelefon1 or colTelefon2, and 13 opens a
        /// mail to colEmail; the test is by position, so moving columns in the grid changes which
        /// cell triggers what.
        /// </summary>
        private void AnsprechpartnerGrid_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            // RowIndex -1 is the header row, which starts no action.
            if (e.RowIndex > -1 && e.ColumnIndex == 8)
            {

                string telefon = Convert.ToString(AnsprechpartnerGrid.Rows[e.RowIndex].Cells["colTelefon1"].Value);
                telefon = this.telefon(telefon);
                // telefon() returns "" when no dial prefix is stored, so then no request is made.
                if (telefon != "")
                {
                    try
                    {
                        WebClient webClient = new WebClient();
                        // The "+43" replacement runs on the finished request string, prefix and
                        // suffix included; with prefix "P" and number "+43 664 1234", telefon()
                        // gives "P+436641234" and the request goes to "P06641234". Any exception
                        // from the request is caught and dropped without a message.
                        webClient.DownloadData(telefon = telefon.Replace("+43", "0"));
                        webClient.Dispose();
                    }
                    catch (Exception) { }
                }

            }
            if (e.RowIndex > -1 && e.ColumnIndex == 10)
            {

                string telefon = Convert.ToString(AnsprechpartnerGrid.Rows[e.RowIndex].Cells["colTelefon2"].Value);
                telefon = this.telefon(telefon);

                if (telefon != "")
                {
                    try
                    {
                        WebClient webClient = new WebClient();
                        webClient.DownloadData(telefon = telefon.Replace("+43", "0"));
                        webClient.Dispose();
                    }
                    catch (Exception) { }
                }

            }
            if (e.RowIndex > -1 && e.ColumnIndex == 13)
            {
                string Email = Convert.ToString(AnsprechpartnerGrid.Rows[e.RowIndex].Cells["colEmail"].Value);
                ProcessStartInfo psInfo = new ProcessStartInfo();
                // Starts the system's handler for the mailto address; an empty Email cell still
                // opens it, with no recipient.
                psInfo.FileName = " mailto:" + Email;
                Process.Start(psInfo);
            }

        }

        private void kunden_ColumnChanged(object sender, System.Data.DataColumnChangeEventArgs e)
        {
            // Mono's form validates every bound control when it closes and writes each value back, changed
            // or not (an empty box as ""); only a value other than the one read marks the form dirty.
            if (e.Row.HasVersion(DataRowVersion.Proposed) && e.Row.HasVersion(DataRowVersion.Current) && Convert.ToString(e.ProposedValue) == Convert.ToString(e.Row[e.Column, DataRowVersion.Current])) return;
            this.SetDirty();
        }
        /// <summary>
        /// Sets Abool on every column change of the table it is attached to, whatever the value.
        /// </summary>
        private void auftra_ColumnChanged(object sender, System.Data.DataColumnChangeEventArgs e)
        {
            Abool = true;
        }
        /// <summary>
        /// Only the first change since the last save appends "*", so TabText carries at most one
        /// star.
        /// </summary>
        private void SetDirty()
        {
            if (!dirty)
            {
                dirty = true;
                this.TabText += "*";
            }
        }
        /// <summary>
        /// With false it drops the last character of TabText only while dirty, which relies on that
        /// character being the "*" added by SetDirty().
        /// </summary>
        private void SetDirty(bool value)
        {
            if (value)
            {
                SetDirty();
            }
            else
            {
                if (dirty)
                {
                    this.dirty = false;
                    this.TabText = this.TabText.Remove(this.TabText.Length - 1);
                }
            }
        }
        /// <summary>
        /// When Nettorechnung is checked but the UID box is empty, Save warns, focuses the UID box
        /// and returns with dirty still true; FormClosing checks dirty afterwards to know the save
        /// did not happen.
        /// </summary>
        private void Save()
        {
            if (txtUId.Text == "" && chkNettorechnung.Checked)
            {
                MessageBox.Show("UID Nummer muß ausgefüllt werden", "UID - Nummer", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                txtUId.Select();
                return;
            }
            else
            {
                // Commits the pending edit on the current row so KundenUpdateTable writes the
                // latest values; Mono's EndEdit takes no value from the boxes, so the box being
                // edited gives its own first.
                foreach (Binding feld in bsrcKunden.CurrencyManager.Bindings)
                    if (feld.Control.Focused) feld.WriteValue();
                bsrcKunden.EndEdit();
                // Writes the committed changes of kunden back to the database.
                TeldaTec.Logik.DBAccess.KundenUpdateTable(kunden);
                // The list row handed in through RowKunde shows the customer as stored.
                if (rowKunde != null) rowKunde.ItemArray = kunden.Rows[0].ItemArray;

                bool excboole;
                {
                    // The flag is read from the settings under the Sa value followed by
                    // "excangekontakte" and decides whether the Excange steps run at all.
                    string q = Win.Properties.Settings.Default.Sa.ToString();
                    TeldaTec.Logik.Einstellungen.Instance.Laden(q + "excangekontakte", out excboole);
                }
                if (excboole)
                {


                    string firma1 = "0";
                    // Registry.GetValue returns null when the key is missing, which
                    // Convert.ToString turns into "", so neither branch runs; "1" passes the row
                    // to Excangekontaktneu, and "2" passes it to Excangekontaktandern only when
                    // the customer's stored excange value is not empty.
                    firma1 = Convert.ToString(Microsoft.Win32.Registry.GetValue(@"HKEY_CURRENT_USER\RegistrySetValueExample", "Excange", ""));
                    if (firma1 == "1")
                    {
                        Excange bestellungobj = new Excange();
                        DataRow row = kunden.Rows[0];
                        bestellungobj.Excangekontaktneu(row);
                    }
                    if (firma1 == "2" && Id > 0)
                    {
                        string ex = DBAccess.SQLExstring(" Select excange from kunden where id = " + Id);
                        if (ex != "")
                        {
                            Excange bestellungobj = new Excange();
                            DataRow row = kunden.Rows[0];
                            bestellungobj.Excangekontaktandern(row, ex);

                        }


                    }
                }

                // The dirty mark is cleared only after every step above has finished; an exception
                // earlier leaves the window dirty.
                this.SetDirty(false);
            }
        }

        /// <summary>
        /// Set by the caller to its list row for this customer. Verwerfen deletes it without a null
        /// check, so a new customer that is discarded needs this set.
        /// </summary>
        public System.Data.DataRow RowKunde
        {
            get { return rowKunde; }
            set { rowKunde = value; }
        }

        /// <summary>
        /// Yes saves and then runs Savean, but if Save left the window dirty, the close is
        /// cancelled and Savean is skipped. No deletes the record only for a customer this window
        /// created; for an existing one the window closes and the edits are not written. Cancel
        /// keeps the window open.
        /// </summary>
        private void Kunde_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (dirty)
            {
                DialogResult result = MessageBox.Show("Sollen Ihre Änderungen in '" + this.txtName.Text + "' gespeichert werden?",
                    "Speichern?", MessageBoxButtons.YesNoCancel, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1);
                if (result == DialogResult.Yes)
                {
                    Save();
                    if (dirty)
                    {
                        e.Cancel = true;
                        return;
                    }
                    Savean();
                }
                else if (result == DialogResult.No && newKunde)
                {
                    Verwerfen();
                }
                else if (result == DialogResult.Cancel)
                {
                    e.Cancel = true;
                }
            }

            // Set on every path through this handler, including when the close was cancelled.
            this.DialogResult = DialogResult.OK;
        }
        /// <summary>
        /// A company customer hides salutation, title and first name and shows Name2, while a
        /// private customer shows the reverse. The IsActivated test keeps changes made by binding
        /// before the window is active from marking it dirty.
        /// </summary>
        private void optFirmenkunde_CheckedChanged(object sender, EventArgs e)
        {
            lblAnrede.Visible = !optFirmenkunde.Checked;
            cboAnrede.Visible = !optFirmenkunde.Checked;
            lblTitel.Visible = !optFirmenkunde.Checked;
            cboTitel.Visible = !optFirmenkunde.Checked;
            lblVorname.Visible = !optFirmenkunde.Checked;
            txtVorname.Visible = !optFirmenkunde.Checked;
            lblName2.Visible = optFirmenkunde.Checked;
            txtName2.Visible = optFirmenkunde.Checked;
            if (this.IsActivated == true) SetDirty();
        }
        private void cTabSchließen_Click(object sender, EventArgs e)
        {
            this.Close();
        }
        private void tKundeClose_Click(object sender, EventArgs e)
        {
            this.Close();
        }
        private void tKundeSave_Click(object sender, EventArgs e)
        {
            // Moving focus to txtStrasse first makes the box being edited lose focus, so its
            // binding can pass its value on before Save commits the row.
            txtStrasse.Focus();
            Save();
            Savean();
            // Saved by the user, the customer is kept when the window is later left without saving.
            newKunde = false;
        }
        private void tKundeCancel_Click(object sender, EventArgs e)
        {
            // Clearing the dirty flag keeps FormClosing from asking again about the discarded
            // record; Mono's validation writes the fields back on closing, which may no longer mark it.
            if (newKunde) Verwerfen();
            // Unhooked before the dirty mark is cleared, so no column write during closing can set
            // it again.
            kunden.ColumnChanged -= kunden_ColumnChanged;
            SetDirty(false);
            this.Close();
        }
        /// <summary>
        /// A new customer was stored when the window opened; discarding it deletes that record and
        /// the list row handed in through RowKunde.
        /// </summary>
        private void Verwerfen()
        {
            DataRow row = kunden.Rows[0];
            // The row's LastUpdate is passed along with its Id to KundenDeleteById.
            DBAccess.KundenDeleteById((long)row["Id"], (long)row["LastUpdate"]);
            rowKunde.Delete();
        }
        private void Kunde_Shown(object sender, EventArgs e)
        {
            // An empty customer number gets the next free one: with a stored maximum of 41, KNr
            // becomes "42" and Kundennummer becomes CreateKNummer(42, now). The customer is
            // switched to company type and saved again.
            if (txtKundennummer.Text == "")
            {
                long nr = Convert.ToInt64(TeldaTec.Logik.DBAccess.KundenSelectMaxNr(0)) + 1;
                txtKNr.Text = Convert.ToString(nr);
                txtKundennummer.Text = TeldaTec.Logik.Utils.CreateKNummer(nr, DateTime.Now);
                optFirmenkunde.Checked = true;
                Save();
            }

            // Postcode and place suggestions are attached only once the window is shown; the place
            // list is taken from PosOrtPlz.
            this.txtPlz.AutoCompleteMode = AutoCompleteMode.Suggest;
            this.txtPlz.AutoCompleteSource = AutoCompleteSource.CustomSource;
            AutoCompleteStringCollection plz = new AutoCompleteStringCollection();
            plz.AddRange(Positionsdaten.Instance.PosPlz.ToArray());
            this.txtPlz.AutoCompleteCustomSource = plz;

            this.txtOrt.AutoCompleteMode = AutoCompleteMode.Suggest;
            this.txtOrt.AutoCompleteSource = AutoCompleteSource.CustomSource;
            AutoCompleteStringCollection ort = new AutoCompleteStringCollection();
            ort.AddRange(Positionsdaten.Instance.PosOrtPlz.ToArray());
            this.txtOrt.AutoCompleteCustomSource = ort;
            //Ansprechpartner
            Ansprechkunde = TeldaTec.Logik.DBAccess.AnsprechpartnerSelectById(Id, 1);
            AnsprechpartnerGrid.AutoGenerateColumns = false;
            AnsprechpartnerGrid.DataSource = Ansprechkunde;
            // tabPage8 exists only for rvs_jaltaro, where it is also opened first.
            if (TeldaTec.Win.Properties.Settings.Default.rvs1 == "rvs_jaltaro")
            {
                this.tabControl1.SelectedTab = tabPage8;
            }
            else this.tabControl1.TabPages.Remove(tabPage8);
        }
        private void Print(System.Data.DataRow row)
        {

        }
        private void kundendetailsDruckenToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // One Viewer is reused while it is open; after it has been closed and disposed, a new
            // one is created and docked into the same panel.
            if (viewer == null || viewer.IsDisposed) viewer = new Viewer();
            viewer.Show(this.DockPanel);
            viewer.OpenKundendetailsa(Id);
        }
        private void alleDatenToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (viewer == null || viewer.IsDisposed) viewer = new Viewer();
            viewer.Show(this.DockPanel);
            viewer.OpenKundendetails(Id);
        }
        private void kundenetiketteToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (viewer == null || viewer.IsDisposed) viewer = new Viewer();
            viewer.Show(this.DockPanel);
            viewer.OpenKundenetiketten(Id);
        }

        /// <summary>
        /// Removes dots, dashes, slashes, spaces and parentheses, so "(0664) 12-34" becomes
        /// "06641234". The result is wrapped in the prefix Tel1s and suffix Tel2s stored under the
        /// Sa value; when the prefix is empty, the result is "". A "+" stays in the number.
        /// </summary>
        public string telefon(string Tel)
        {
            string tel1;
            string tel2;
            string n = Tel;
            n = n.Replace(".", "");
            n = n.Replace("-", "");
            n = n.Replace("/", "");
            n = n.Replace(" ", "");
            n = n.Replace("(", "");
            n = n.Replace(")", "");
            if (TeldaTec.Logik.Einstellungen.Instance.Laden("Tel1s" + Properties.Settings.Default.Sa, out tel1))
            {

            }
            if (TeldaTec.Logik.Einstellungen.Instance.Laden("Tel2s" + Properties.Settings.Default.Sa, out tel2))
            {

            }
            if (tel1!="")
            {
                return tel1 + n + tel2;
            }
            else return "";
           
        }
        private void button1_Click(object sender, EventArgs e)
        {
            // Unlike the grid handler, there is no empty check here; whatever telefon() returns is
            // requested, and any exception is caught and dropped.
            string telefon = this.telefon(txtTelefon1.Text);
            try
            {
                WebClient webClient = new WebClient();
                webClient.DownloadData(telefon = telefon.Replace("+43", "0"));
                webClient.Dispose();
            }
            catch (Exception) { }
        }

        private void button2_Click(object sender, EventArgs e)
        {
            string telefon = this.telefon(txtTelefon2.Text);
            
            try
            {
                WebClient webClient = new WebClient();
                webClient.DownloadData(telefon = telefon.Replace("+43", "0"));
                webClient.Dispose();
            }
            catch (Exception) { }
        }

        private void button3_Click(object sender, EventArgs e)
        {
            string telefon = this.telefon(txtTelefon3.Text);

            try
            {
                WebClient webClient = new WebClient();
                webClient.DownloadData(telefon = telefon.Replace("+43", "0"));
                webClient.Dispose();
            }
            catch (Exception) { }

        }

        private void chkNettorechnung_CheckedChanged(object sender, EventArgs e)
        {
            // Moves focus to the UID box, so leaving it afterwards runs txtUId_Leave's check.
            txtUId.Select();
        }

        /// <summary>
        /// Applies the same rule as Save: while Nettorechnung is checked, leaving the UID box empty
        /// brings a warning and puts the focus back.
        /// </summary>
        private void txtUId_Leave(object sender, EventArgs e)
        {
            if (txtUId.Text == "" && chkNettorechnung.Checked)
            {
                MessageBox.Show("UID Nummer muß ausgefüllt werden", "UID - Nummer", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                txtUId.Select();
                return;
            }
        }

        private void grpAnschrift_Enter(object sender, EventArgs e)
        {

        }

        private void item_Click(object sender, EventArgs e)
        {
            // Tag holds the grid column name set in the constructor; hiding Telefon1, Telefon2 or
            // Email also hides the matching click column, so an action cell never shows without
            // its value.
            ToolStripMenuItem item = (ToolStripMenuItem)sender;
            AnsprechpartnerGrid.Columns[item.Tag.ToString()].Visible = item.Checked;
            if (item.Tag.ToString() == "colTelefon1") AnsprechpartnerGrid.Columns["coltel1"].Visible = item.Checked;
            if (item.Tag.ToString() == "colTelefon2") AnsprechpartnerGrid.Columns["coltel2"].Visible = item.Checked;
            if (item.Tag.ToString() == "colEmail") AnsprechpartnerGrid.Columns["colemail1"].Visible = item.Checked;
        }

        private void Kunde_Load(object sender, EventArgs e)
        {
            // toolStripButton13 is shown only with Grosstiere.
            if(TeldaTec.Win.Properties.Settings.Default.Grosstiere)
            toolStripButton13.Visible = true;
        }

        private void toolStripButton5_Click(object sender, EventArgs e)
        {
            FTPS ftp = new FTPS();
            OpenFileDialog dlg = new OpenFileDialog();
            dlg.Filter = Positionsdaten.Instance.Filter_;
            dlg.CheckFileExists = true;
            if (dlg.ShowDialog() == DialogResult.OK)
            {
                try
                {
                    bool cct1 = false;
                    FileInfo finfo = new FileInfo(dlg.FileName);
                    // FileInfo.Extension includes the dot and is lower-cased here, so
                    // "Bericht.PDF" matches a Filter row holding ".pdf". Rows are compared exactly
                    // as stored.
                    foreach (DataRow row in Positionsdaten.Instance.Filter1_.Rows)
                    {
                        if (finfo.Extension.ToLower() == row["Filter"].ToString()) cct1 = true;
                    }
                    if (!cct1)
                        MessageBox.Show("Dateityp nicht erlaubt");
                    else
                    {
                        // Documents go under the rvs1 setting plus the current year, with a
                        // trailing slash. The size text uses whole kilobytes from integer
                        // division, so 1500 bytes reads " [1 KB]" and anything under 1024 bytes
                        // reads " [0 KB]".
                        string pfad = Properties.Settings.Default.rvs1 + @"/" + DateTime.Now.Year + @"/";
                        string name1 = finfo.Name;
                        string datei = " [" + (finfo.Length / 1024).ToString() + " KB]";
                        // The database record is created first; its returned Id, converted to
                        // text, becomes the file name on the server, and a value below 1 means the
                        // insert failed and nothing is uploaded.
                        long ID = TeldaTec.Logik.DBAccess.Documentinsert(Id, pfad, name1, datei, "12");
                        if (ID < 1)
                        {
                            MessageBox.Show("Das Speichern ist fehlgeschlagen!");
                        }
                        else
                        {
                            // The progress window is reused until it is disposed; DoEvents lets it
                            // paint before the upload blocks the UI thread.
                            if (fort == null || fort.IsDisposed)
                            {
                    fort = new Fortschritt("1", Convert.ToString(ti), "Upload");
                                Application.DoEvents();
                            }
                            fort.Show();
                            Application.DoEvents();
                            ftp.CurrentDirectory = Properties.Settings.Default.rvs1 + @"/" + Convert.ToString(DateTime.Now.Year);
                            ftp.MakeDir(finfo);
                            if (!ftp.UploadFile(finfo, ID.ToString()))
                                MessageBox.Show("Fehler");
                            fort.Close();
                            // The grid is reloaded after the upload, even when UploadFile reported
                            // failure, since the database record already exists by then.
                            datad = DBAccess.DocumentSelectOverview(Id, 12);
                            datadocument.AutoGenerateColumns = false;
                            datadocument.DataSource = datad;
                        }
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
            // Only the first selected row is deleted; without a selection, a warning is shown
            // instead.
            if (datadocument.SelectedRows.Count < 1)
            {
                System.Windows.Forms.MessageBox.Show("Kein Dokument ausgewählt!", "Zeile selektieren",
                    System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Warning);
                return;
            }
            löschen(((System.Data.DataRowView)datadocument.SelectedRows[0].DataBoundItem).Row);
        }
        private void löschen(System.Data.DataRow row)
        {
            System.Windows.Forms.DialogResult result = System.Windows.Forms.MessageBox.Show("Soll das Dokument gelöscht werden?", "Löschen",
                System.Windows.Forms.MessageBoxButtons.YesNo, System.Windows.Forms.MessageBoxIcon.Warning, System.Windows.Forms.MessageBoxDefaultButton.Button1);
            if (result == System.Windows.Forms.DialogResult.Yes)
            {
                try
                {
                    // The server file, named by the document Id, is removed first; if that throws,
                    // the database record stays and the error is shown.
                    FTPS ftp = new FTPS();
                    ftp.CurrentDirectory = (String)row["pfad"];
                    ftp.DeleteFile(Convert.ToString(row["Id"]));
                    DBAccess.Dokumentloschen((long)row["Id"]);
                    datad = DBAccess.DocumentSelectOverview(Id, 12);
                    datadocument.AutoGenerateColumns = false;
                    datadocument.DataSource = datad;
                }
                catch (Exception ex)
                {
                    System.Windows.Forms.MessageBox.Show(ex.Message);
                }
            }
        }
    }

}
