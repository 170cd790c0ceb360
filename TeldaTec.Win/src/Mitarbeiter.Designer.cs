using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using TeldaTec.Logik;

namespace TeldaTec.Win
{
    partial class Mitarbeiter
    {
        private System.ComponentModel.IContainer components = null;

        private long Id;
        private int R;
        private DataTable kunden, Ansprechkunde, zeiterfassung, urlaub, urstat, aztable;
        private DataRow rowKunde;
        private bool newKunde, dirty, auto;
        private Viewer viewer;
        private string wertz = "";
        private Rectangle dragBoxFromMouseDown = Rectangle.Empty;
        private int rowIndexFromMouseDown, selectedColumnCount;

        /// <summary>
        /// Employee record id (a new one for id &lt;= 0); with r = 2 saving the contacts closes the
        /// form with OK.
        /// </summary>
        public Mitarbeiter(long id, int r)
        {
            InitializeComponent();
            Id = id;
            R = r;
            this.txtLand.ValueMember = "Staat";
            this.txtLand.DisplayMember = "Staat";
            this.txtLand.DataSource = DBAccess.Abfrageusertable(" SELECT  [Staat] FROM [rvs_User].[dbo].[Laender] ");
            kunden = DBAccess.MitarbeiterSelectById(id);
            // Only a changed value marks the record: Mono's validation writes every field back when the window closes.
            kunden.ColumnChanging += delegate(object sender, DataColumnChangeEventArgs e)
            {
                if (Convert.ToString(e.Row[e.Column]) != Convert.ToString(e.ProposedValue)) SetDirty(true);
            };
            bsrcKunden.DataSource = kunden;
            // Control and column; txtmitarbeiter, txtfamilie and txtallein keep the choices of
            // the three check lists as text (see tKundeSave_Click and Kunde_Shown).
            object[] felder = { txtKundennummer, "Kundennummer", txtKNr, "KNr", txtName, "Name1", txtVorname, "Vorname",
                txtStrasse, "Strasse", txtPlz, "Plz", txtOrt, "Ort", txtLand, "Land", txtTelefon1, "Telefon1",
                txtTelefon2, "Telefon2", txtTelefon3, "Telefon3", txtEmail1, "Email1", txtEmail2, "Email2",
                txtWebsite, "Website", txtblz, "BLZ", txtkonto, "Konto", txtiban, "IBAN", txtswift, "Swift",
                txtmitarbeiter, "mitarbeiter", txtfamilie, "familie", txtallein, "allein", txtUrlaubsanspruch, "Urlaubsanspruch", txtKassierpas, "kassierpas" };
            for (int i = 0; i < felder.Length; i += 2)
                if (kunden.Columns.Contains((string)felder[i + 1]))
                    // An emptied field stores NULL: a number column would refuse "", and Mono's grid keeps the window open then.
                    ((Control)felder[i]).DataBindings.Add("Text", bsrcKunden, (string)felder[i + 1]).Parse +=
                        delegate(object sender, ConvertEventArgs e) { if (Convert.ToString(e.Value) == "") e.Value = DBNull.Value; };
            // The working-time model the time sheet makes the employee's days from.
            cboModell.DisplayMember = "Bezeichnung";
            cboModell.ValueMember = "Id";
            cboModell.DataSource = DBAccess.SelectAZeit();
            cboModell.DataBindings.Add("SelectedValue", bsrcKunden, "AzModellId");
            // A cashier (Kassier) logs in at the till with the password kassierpas.
            chkKassier.DataBindings.Add("Checked", bsrcKunden, "Kassier", true, DataSourceUpdateMode.OnPropertyChanged, false);
            if (id <= 0)
            {
                bsrcKunden.AddNew();
                newKunde = true;
                // A new employee gets the next number and code.
                DataRow neu = ((DataRowView)bsrcKunden.Current).Row;
                neu["KNr"] = DBAccess.MitarbeiterSelectMaxNr() + 1;
                neu["Kundennummer"] = DBAccess.MitarbeiterSelectMaxken();
                SetDirty(true);
            }
            if (bsrcKunden.Current != null)
                rowKunde = ((DataRowView)bsrcKunden.Current).Row;
            dataGridViewper.DataSource = DBAccess.Selectdevice(0);
            zeiterfassung = DBAccess.MitarbeiterdetailszeitSelectById(Id);
            dataGridViewzeiter.AutoGenerateColumns = false;
            dataGridViewzeiter.DataSource = zeiterfassung;
            dateTimePickerur2.Value = new DateTime(DateTime.Now.Year, 1, 1);
            dateTimePickerur3.Value = new DateTime(DateTime.Now.Year, 12, 31);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void SetDirty(bool value)
        {
            if (value == dirty) return;
            dirty = value;
            TabText = value ? TabText + "*" : TabText.TrimEnd('*');
        }

        /// <summary>
        /// Writes the record through the Mitarbeiter procedures and takes the id of a new one.
        /// </summary>
        private void Save()
        {
            // Mono's EndEdit does not take the fields' values into the record as .NET's does.
            foreach (Binding feld in bsrcKunden.CurrencyManager.Bindings) feld.WriteValue();
            bsrcKunden.EndEdit();
            DBAccess.MitarbeiterUpdateTable(kunden, "Mitarbeiter");
            if (bsrcKunden.Current != null && kunden.Columns.Contains("Id") && ((DataRowView)bsrcKunden.Current)["Id"] != DBNull.Value)
                Id = Convert.ToInt64(((DataRowView)bsrcKunden.Current)["Id"]);
            newKunde = false;
            SetDirty(false);
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.bsrcKunden = new System.Windows.Forms.BindingSource(this.components);
            this.timer1 = new System.Windows.Forms.Timer(this.components);
            this.timer2 = new System.Windows.Forms.Timer(this.components);
            this.cTab = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.cTabSchließen = new System.Windows.Forms.ToolStripMenuItem();
            this.contextMenuStrip1 = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.anrufenToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.keineNummerToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.keineNummerToolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
            this.cListeLoeschen = new System.Windows.Forms.ToolStripMenuItem();
            this.urliste = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.ieferscheinErzeugenToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.seitenansichtToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.nurMonatsrechnungenToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.goolgeMapsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.zahlungseingangToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.tKunde = new System.Windows.Forms.ToolStrip();
            this.tKundeSave = new System.Windows.Forms.ToolStripButton();
            this.tKundeCancel = new System.Windows.Forms.ToolStripButton();
            this.tKundeClose = new System.Windows.Forms.ToolStripButton();
            this.tKundePrint = new System.Windows.Forms.ToolStripDropDownButton();
            this.kundendetailsDruckenToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.alleDatenToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.kundenetiketteToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripButton4 = new System.Windows.Forms.ToolStripButton();
            this.tabControl1 = new System.Windows.Forms.TabControl();
            this.tabPage1 = new System.Windows.Forms.TabPage();
            this.tabPage2 = new System.Windows.Forms.TabPage();
            this.tabPage3 = new System.Windows.Forms.TabPage();
            this.tabPage4 = new System.Windows.Forms.TabPage();
            this.tabPage5 = new System.Windows.Forms.TabPage();
            this.grpAnschrift = new System.Windows.Forms.GroupBox();
            this.txtVorname = new System.Windows.Forms.TextBox();
            this.txtName = new System.Windows.Forms.TextBox();
            this.txtStrasse = new System.Windows.Forms.TextBox();
            this.txtPlz = new System.Windows.Forms.TextBox();
            this.txtOrt = new System.Windows.Forms.TextBox();
            this.txtLand = new System.Windows.Forms.ComboBox();
            this.txtKundennummer = new System.Windows.Forms.TextBox();
            this.txtKNr = new System.Windows.Forms.TextBox();
            this.txtTelefon1 = new System.Windows.Forms.TextBox();
            this.txtTelefon2 = new System.Windows.Forms.TextBox();
            this.txtTelefon3 = new System.Windows.Forms.TextBox();
            this.txtEmail1 = new System.Windows.Forms.TextBox();
            this.txtEmail2 = new System.Windows.Forms.TextBox();
            this.txtWebsite = new System.Windows.Forms.TextBox();
            this.button1 = new System.Windows.Forms.Button();
            this.button2 = new System.Windows.Forms.Button();
            this.button3 = new System.Windows.Forms.Button();
            this.button4 = new System.Windows.Forms.Button();
            this.button5 = new System.Windows.Forms.Button();
            this.button6 = new System.Windows.Forms.Button();
            this.txtblz = new System.Windows.Forms.TextBox();
            this.txtkonto = new System.Windows.Forms.TextBox();
            this.txtiban = new System.Windows.Forms.TextBox();
            this.txtswift = new System.Windows.Forms.TextBox();
            this.button7 = new System.Windows.Forms.Button();
            this.checkedListBoxm = new System.Windows.Forms.CheckedListBox();
            this.checkedListBoxf = new System.Windows.Forms.CheckedListBox();
            this.checkedListBoxa = new System.Windows.Forms.CheckedListBox();
            this.txtmitarbeiter = new System.Windows.Forms.TextBox();
            this.txtfamilie = new System.Windows.Forms.TextBox();
            this.txtallein = new System.Windows.Forms.TextBox();
            this.radioListBox1 = new System.Windows.Forms.ListBox();
            this.dataGridViewper = new System.Windows.Forms.DataGridView();
            this.dataGridViewzeiter = new System.Windows.Forms.DataGridView();
            this.button8 = new System.Windows.Forms.Button();
            this.button9 = new System.Windows.Forms.Button();
            this.cboModell = new System.Windows.Forms.ComboBox();
            this.txtUrlaubsanspruch = new System.Windows.Forms.TextBox();
            this.chkKassier = new System.Windows.Forms.CheckBox();
            this.txtKassierpas = new System.Windows.Forms.TextBox();
            this.lblModell = new System.Windows.Forms.Label();
            this.toolStrip1 = new System.Windows.Forms.ToolStrip();
            this.toolStripButton10 = new System.Windows.Forms.ToolStripButton();
            this.dateTimePickerur2 = new System.Windows.Forms.DateTimePicker();
            this.dateTimePickerur3 = new System.Windows.Forms.DateTimePicker();
            this.button10 = new System.Windows.Forms.Button();
            this.button12 = new System.Windows.Forms.Button();
            this.button13 = new System.Windows.Forms.Button();
            this.button16 = new System.Windows.Forms.Button();
            this.button17 = new System.Windows.Forms.Button();
            this.dataGridViewurlaub = new System.Windows.Forms.DataGridView();
            this.dataGridViewur = new System.Windows.Forms.DataGridView();
            this.label21 = new System.Windows.Forms.Label();
            this.txturla = new System.Windows.Forms.TextBox();
            this.txtverbraucht = new System.Windows.Forms.TextBox();
            this.txtrest = new System.Windows.Forms.TextBox();
            this.dataGridViewaz = new System.Windows.Forms.DataGridView();
            this.label27 = new System.Windows.Forms.Label();
            this.txtza = new System.Windows.Forms.TextBox();
            this.txtzam = new System.Windows.Forms.TextBox();
            this.txtaz = new System.Windows.Forms.TextBox();
            ((System.ComponentModel.ISupportInitialize)(this.bsrcKunden)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewper)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewzeiter)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewurlaub)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewur)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewaz)).BeginInit();
            this.tabControl1.SuspendLayout();
            this.SuspendLayout();
            // 
            // timers: a postcode or town typed and confirmed is split and completed
            // 
            this.timer1.Interval = 200;
            this.timer1.Tick += new System.EventHandler(this.timer1_Tick);
            this.timer2.Interval = 200;
            this.timer2.Tick += new System.EventHandler(this.timer2_Tick);
            // 
            // cTab (tab of the window)
            // 
            this.cTab.Items.AddRange(new System.Windows.Forms.ToolStripItem[] { this.cTabSchließen });
            this.cTabSchließen.Text = "Schließen";
            this.cTabSchließen.Click += new System.EventHandler(this.cTabSchließen_Click);
            // 
            // contextMenuStrip1 (time devices of the employee: call, unlink)
            // 
            this.contextMenuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.anrufenToolStripMenuItem, this.cListeLoeschen });
            this.contextMenuStrip1.Opening += new System.ComponentModel.CancelEventHandler(this.contextMenuStrip1_Opening);
            this.anrufenToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.keineNummerToolStripMenuItem, this.keineNummerToolStripMenuItem1 });
            this.anrufenToolStripMenuItem.Text = "Anrufen";
            this.anrufenToolStripMenuItem.Visible = false;
            this.anrufenToolStripMenuItem.Click += new System.EventHandler(this.anrufenToolStripMenuItem_Click);
            this.keineNummerToolStripMenuItem.Text = "Keine Nummer Hinterlegt";
            this.keineNummerToolStripMenuItem.Click += new System.EventHandler(this.keineNummerToolStripMenuItem_Click);
            this.keineNummerToolStripMenuItem1.Text = "Keine Nummer Hinterlegt";
            this.keineNummerToolStripMenuItem1.Click += new System.EventHandler(this.keineNummerToolStripMenuItem1_Click);
            this.cListeLoeschen.Text = "Verknüpfung lösen";
            this.cListeLoeschen.Click += new System.EventHandler(this.cListeLoeschen_Click);
            // 
            // urliste (absence codes for the marked days of the leave chart)
            // 
            this.urliste.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.ieferscheinErzeugenToolStripMenuItem, this.seitenansichtToolStripMenuItem, this.nurMonatsrechnungenToolStripMenuItem,
            this.goolgeMapsToolStripMenuItem, this.zahlungseingangToolStripMenuItem });
            this.urliste.Opening += new System.ComponentModel.CancelEventHandler(this.urliste_Opening);
            this.ieferscheinErzeugenToolStripMenuItem.Text = "Urlaub";
            this.ieferscheinErzeugenToolStripMenuItem.Click += new System.EventHandler(this.ieferscheinErzeugenToolStripMenuItem_Click);
            this.seitenansichtToolStripMenuItem.Text = "Krank";
            this.seitenansichtToolStripMenuItem.Click += new System.EventHandler(this.seitenansichtToolStripMenuItem_Click);
            this.nurMonatsrechnungenToolStripMenuItem.Text = "Arzt";
            this.nurMonatsrechnungenToolStripMenuItem.Click += new System.EventHandler(this.nurMonatsrechnungenToolStripMenuItem_Click);
            this.goolgeMapsToolStripMenuItem.Text = "Sonderurlaub";
            this.goolgeMapsToolStripMenuItem.Click += new System.EventHandler(this.goolgeMapsToolStripMenuItem_Click);
            this.zahlungseingangToolStripMenuItem.Text = "Schulung";
            this.zahlungseingangToolStripMenuItem.Click += new System.EventHandler(this.zahlungseingangToolStripMenuItem_Click);
            // 
            // tKunde
            // 
            this.tKunde.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tKundeSave, this.tKundeCancel, this.tKundeClose, this.tKundePrint, this.toolStripButton4 });
            this.tKundeSave.Text = "Speichern";
            this.tKundeSave.Click += new System.EventHandler(this.tKundeSave_Click);
            this.tKundeCancel.Text = "Abbrechen";
            this.tKundeCancel.Click += new System.EventHandler(this.tKundeCancel_Click);
            this.tKundeClose.Text = "Schließen";
            this.tKundeClose.Click += new System.EventHandler(this.tKundeClose_Click);
            this.tKundePrint.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.kundendetailsDruckenToolStripMenuItem, this.alleDatenToolStripMenuItem, this.kundenetiketteToolStripMenuItem });
            this.tKundePrint.Text = "Drucken";
            this.kundendetailsDruckenToolStripMenuItem.Text = "Mitarbeiterdetails";
            this.kundendetailsDruckenToolStripMenuItem.Click += new System.EventHandler(this.kundendetailsDruckenToolStripMenuItem_Click);
            this.alleDatenToolStripMenuItem.Text = "Alle Daten";
            this.alleDatenToolStripMenuItem.Click += new System.EventHandler(this.alleDatenToolStripMenuItem_Click);
            this.kundenetiketteToolStripMenuItem.Text = "Etikette";
            this.kundenetiketteToolStripMenuItem.Click += new System.EventHandler(this.kundenetiketteToolStripMenuItem_Click);
            this.toolStripButton4.Text = "Dokumente";
            this.toolStripButton4.Click += new System.EventHandler(this.toolStripButton4_Click);
            // 
            // tabControl1
            // 
            this.tabControl1.Controls.Add(this.tabPage1);
            this.tabControl1.Controls.Add(this.tabPage2);
            this.tabControl1.Controls.Add(this.tabPage3);
            this.tabControl1.Controls.Add(this.tabPage4);
            this.tabControl1.Controls.Add(this.tabPage5);
            this.tabControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabControl1.SelectedIndexChanged += new System.EventHandler(this.tabControl1_SelectedIndexChanged_1);
            // 
            // tabPage1 (address, communication, bank, personal data)
            // 
            this.tabPage1.AutoScroll = true;
            this.tabPage1.Controls.AddRange(new System.Windows.Forms.Control[] {
            this.grpAnschrift, this.txtKundennummer, this.txtKNr, this.txtTelefon1, this.button1, this.txtTelefon2, this.button2,
            this.txtTelefon3, this.button3, this.txtEmail1, this.button4, this.txtEmail2, this.button6, this.txtWebsite, this.button5,
            this.txtblz, this.txtkonto, this.txtiban, this.txtswift, this.button7, this.checkedListBoxm, this.checkedListBoxf,
            this.checkedListBoxa, this.txtmitarbeiter, this.txtfamilie, this.txtallein, this.radioListBox1, this.chkKassier, this.txtKassierpas });
            this.tabPage1.Text = "Mitarbeiter";
            this.grpAnschrift.Controls.AddRange(new System.Windows.Forms.Control[] {
            this.txtVorname, this.txtName, this.txtStrasse, this.txtPlz, this.txtOrt, this.txtLand });
            this.grpAnschrift.Location = new System.Drawing.Point(6, 6);
            this.grpAnschrift.Size = new System.Drawing.Size(420, 150);
            this.grpAnschrift.Text = "Anschrift";
            this.grpAnschrift.Enter += new System.EventHandler(this.grpAnschrift_Enter);
            this.grpAnschrift.Leave += new System.EventHandler(this.grpAnschrift_Leave);
            // The captions of the fields: left of them, in the address and in the column below it.
            Beschriftungen.Add(
                new object[] { this.grpAnschrift, "Vorname / Name", 6, 21 }, new object[] { this.grpAnschrift, "Straße", 6, 47 },
                new object[] { this.grpAnschrift, "PLZ / Ort", 6, 73 }, new object[] { this.grpAnschrift, "Land", 6, 99 },
                new object[] { this.tabPage1, "Kennung / Nr.", 644, 14 }, new object[] { this.tabPage1, "Telefon 1", 6, 165 },
                new object[] { this.tabPage1, "Telefon 2", 6, 191 }, new object[] { this.tabPage1, "Telefon 3", 6, 217 },
                new object[] { this.tabPage1, "E-Mail 1", 6, 243 }, new object[] { this.tabPage1, "E-Mail 2", 6, 269 },
                new object[] { this.tabPage1, "Website", 6, 295 }, new object[] { this.tabPage1, "BLZ", 6, 321 },
                new object[] { this.tabPage1, "Konto", 6, 347 }, new object[] { this.tabPage1, "IBAN", 6, 373 },
                new object[] { this.tabPage1, "BIC", 6, 399 });
            this.txtVorname.Location = new System.Drawing.Point(100, 18);
            this.txtVorname.Size = new System.Drawing.Size(150, 20);
            this.txtName.Location = new System.Drawing.Point(256, 18);
            this.txtName.Size = new System.Drawing.Size(156, 20);
            this.txtStrasse.Location = new System.Drawing.Point(100, 44);
            this.txtStrasse.Size = new System.Drawing.Size(312, 20);
            this.txtPlz.Location = new System.Drawing.Point(100, 70);
            this.txtPlz.Size = new System.Drawing.Size(44, 20);
            this.txtPlz.Enter += new System.EventHandler(this.txtPlz_Enter);
            this.txtPlz.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtPlz_KeyDown);
            this.txtPlz.KeyUp += new System.Windows.Forms.KeyEventHandler(this.txtPlz_KeyUp);
            this.txtPlz.Leave += new System.EventHandler(this.txtPlz_Leave);
            this.txtPlz.TextChanged += new System.EventHandler(this.txtPlz_TextChanged);
            this.txtOrt.Location = new System.Drawing.Point(150, 70);
            this.txtOrt.Size = new System.Drawing.Size(262, 20);
            this.txtOrt.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtOrt_KeyDown);
            this.txtLand.Location = new System.Drawing.Point(100, 96);
            this.txtLand.Size = new System.Drawing.Size(200, 21);
            this.txtLand.SelectedIndexChanged += new System.EventHandler(this.txtLand_SelectedIndexChanged);
            this.txtKundennummer.Location = new System.Drawing.Point(432, 12);
            this.txtKundennummer.Size = new System.Drawing.Size(120, 20);
            this.txtKNr.Location = new System.Drawing.Point(558, 12);
            this.txtKNr.Size = new System.Drawing.Size(80, 20);
            Zeile(this.txtTelefon1, this.button1, "Anrufen", 162, this.button1_Click);
            Zeile(this.txtTelefon2, this.button2, "Anrufen", 188, this.button2_Click);
            Zeile(this.txtTelefon3, this.button3, "Anrufen", 214, this.button3_Click);
            Zeile(this.txtEmail1, this.button4, "E-Mail", 240, this.button4_Click);
            Zeile(this.txtEmail2, this.button6, "E-Mail", 266, this.button6_Click);
            Zeile(this.txtWebsite, this.button5, "Website", 292, this.button5_Click);
            Zeile(this.txtblz, this.button7, "IBAN", 318, this.button7_Click);
            this.txtkonto.Location = new System.Drawing.Point(90, 344);
            this.txtkonto.Size = new System.Drawing.Size(216, 20);
            this.txtiban.Location = new System.Drawing.Point(90, 370);
            this.txtiban.Size = new System.Drawing.Size(216, 20);
            this.txtswift.Location = new System.Drawing.Point(90, 396);
            this.txtswift.Size = new System.Drawing.Size(216, 20);
            this.checkedListBoxm.Items.AddRange(new object[] { "Angestellter", "Arbeiter", "Lehrling" });
            this.checkedListBoxm.Location = new System.Drawing.Point(432, 44);
            this.checkedListBoxm.Size = new System.Drawing.Size(150, 64);
            this.checkedListBoxf.Items.AddRange(new object[] { "ledig", "verheiratet", "geschieden", "verwitwet" });
            this.checkedListBoxf.Location = new System.Drawing.Point(432, 114);
            this.checkedListBoxf.Size = new System.Drawing.Size(150, 64);
            this.checkedListBoxa.Items.AddRange(new object[] { "Alleinverdiener", "Alleinerzieher", "Pendler" });
            this.checkedListBoxa.Location = new System.Drawing.Point(432, 184);
            this.checkedListBoxa.Size = new System.Drawing.Size(150, 64);
            this.txtmitarbeiter.Visible = false;
            this.txtfamilie.Visible = false;
            this.txtallein.Visible = false;
            this.radioListBox1.Location = new System.Drawing.Point(432, 254);
            this.chkKassier.Location = new System.Drawing.Point(432, 318);
            this.chkKassier.Name = "chkKassier";
            this.chkKassier.Size = new System.Drawing.Size(140, 20);
            this.chkKassier.Text = "Kassier, Passwort";
            this.txtKassierpas.Location = new System.Drawing.Point(578, 318);
            this.txtKassierpas.Name = "txtKassierpas";
            this.txtKassierpas.Size = new System.Drawing.Size(80, 20);
            this.radioListBox1.Size = new System.Drawing.Size(150, 56);
            this.radioListBox1.SelectedIndexChanged += new System.EventHandler(this.radioListBox1_SelectedIndexChanged);
            // 
            // tabPage2 (time recording devices: all devices left, the employee's right)
            // 
            this.tabPage2.Controls.AddRange(new System.Windows.Forms.Control[] {
            this.dataGridViewper, this.button8, this.button9, this.dataGridViewzeiter, this.lblModell, this.cboModell, this.txtUrlaubsanspruch });
            this.lblModell.Location = new System.Drawing.Point(6, 416);
            this.lblModell.Size = new System.Drawing.Size(330, 20);
            this.lblModell.Text = "Arbeitszeitmodell / Urlaubsanspruch (Tage im Jahr)";
            this.cboModell.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboModell.Location = new System.Drawing.Point(6, 438);
            this.cboModell.Name = "cboModell";
            this.cboModell.Size = new System.Drawing.Size(200, 21);
            this.txtUrlaubsanspruch.Location = new System.Drawing.Point(212, 438);
            this.txtUrlaubsanspruch.Name = "txtUrlaubsanspruch";
            this.txtUrlaubsanspruch.Size = new System.Drawing.Size(80, 20);
            this.tabPage2.Text = "Zeiterfassung";
            this.dataGridViewper.AllowUserToAddRows = false;
            this.dataGridViewper.Location = new System.Drawing.Point(6, 6);
            this.dataGridViewper.ReadOnly = true;
            this.dataGridViewper.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dataGridViewper.Size = new System.Drawing.Size(330, 400);
            this.dataGridViewper.DragDrop += new System.Windows.Forms.DragEventHandler(this.dataGridViewper_DragDrop);
            this.dataGridViewper.DragOver += new System.Windows.Forms.DragEventHandler(this.dataGridViewper_DragOver);
            this.dataGridViewper.MouseDown += new System.Windows.Forms.MouseEventHandler(this.dataGridViewper_MouseDown);
            this.dataGridViewper.MouseMove += new System.Windows.Forms.MouseEventHandler(this.dataGridViewper_MouseMove);
            this.button8.Location = new System.Drawing.Point(342, 150);
            this.button8.Size = new System.Drawing.Size(40, 23);
            this.button8.Text = ">";
            this.button8.Click += new System.EventHandler(this.button8_Click);
            this.button9.Location = new System.Drawing.Point(342, 180);
            this.button9.Size = new System.Drawing.Size(40, 23);
            this.button9.Text = "<";
            this.button9.Click += new System.EventHandler(this.button9_Click);
            this.dataGridViewzeiter.AllowDrop = true;
            this.dataGridViewzeiter.AllowUserToAddRows = false;
            GridSpalten.Add(this.dataGridViewzeiter, "colId=Id", "colIdd=Idd", "colBezeichnung=Bezeichnung");
            this.dataGridViewzeiter.ContextMenuStrip = this.contextMenuStrip1;
            this.dataGridViewzeiter.Location = new System.Drawing.Point(388, 6);
            this.dataGridViewzeiter.ReadOnly = true;
            this.dataGridViewzeiter.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dataGridViewzeiter.Size = new System.Drawing.Size(330, 400);
            this.dataGridViewzeiter.DragDrop += new System.Windows.Forms.DragEventHandler(this.dataGridViewzeiter_DragDrop);
            this.dataGridViewzeiter.DragEnter += new System.Windows.Forms.DragEventHandler(this.dataGridViewzeiter_DragEnter);
            // 
            // tabPage3 (leave chart)
            // 
            this.tabPage3.Controls.AddRange(new System.Windows.Forms.Control[] {
            this.dataGridViewurlaub, this.toolStrip1 });
            this.tabPage3.Text = "Urlaubsgrafik";
            this.toolStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            new System.Windows.Forms.ToolStripControlHost(this.button12), new System.Windows.Forms.ToolStripControlHost(this.button13),
            new System.Windows.Forms.ToolStripControlHost(this.dateTimePickerur2), new System.Windows.Forms.ToolStripControlHost(this.button17),
            new System.Windows.Forms.ToolStripControlHost(this.button16), new System.Windows.Forms.ToolStripControlHost(this.button10),
            new System.Windows.Forms.ToolStripControlHost(this.dateTimePickerur3), this.toolStripButton10 });
            this.button12.Text = "<<";
            this.button12.Click += new System.EventHandler(this.button12_Click);
            this.button13.Text = "<";
            this.button13.Click += new System.EventHandler(this.button13_Click);
            this.button17.Text = ">";
            this.button17.Click += new System.EventHandler(this.button17_Click);
            this.button16.Text = ">>";
            this.button16.Click += new System.EventHandler(this.button16_Click);
            this.button10.Text = "<<";
            this.button10.Click += new System.EventHandler(this.button10_Click);
            this.toolStripButton10.Text = "Anzeigen";
            this.toolStripButton10.Click += new System.EventHandler(this.toolStripButton10_Click);
            this.dataGridViewurlaub.AllowUserToAddRows = false;
            this.dataGridViewurlaub.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dataGridViewurlaub.ReadOnly = true;
            this.dataGridViewurlaub.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.CellSelect;
            this.dataGridViewurlaub.CellFormatting += new System.Windows.Forms.DataGridViewCellFormattingEventHandler(this.dataGridViewurlaub_CellFormatting);
            this.dataGridViewurlaub.CellPainting += new System.Windows.Forms.DataGridViewCellPaintingEventHandler(this.dataGridViewurlaub_CellPainting);
            this.dataGridViewurlaub.MouseClick += new System.Windows.Forms.MouseEventHandler(this.dataGridViewurlaub_MouseClick);
            // 
            // tabPage4 (leave entitlement and use)
            // 
            this.tabPage4.Controls.AddRange(new System.Windows.Forms.Control[] {
            this.dataGridViewur, this.label21, this.txturla, this.txtverbraucht, this.txtrest });
            this.tabPage4.Text = "Urlaubsverwaltung";
            this.dataGridViewur.AllowUserToAddRows = false;
            GridSpalten.Add(this.dataGridViewur, "colDatum=datum", "colUrlaubtag=urlaubtag", "colVerbraucht=verbrauchttag");
            this.dataGridViewur.Location = new System.Drawing.Point(6, 6);
            this.dataGridViewur.Size = new System.Drawing.Size(500, 360);
            this.label21.Location = new System.Drawing.Point(6, 374);
            this.label21.Size = new System.Drawing.Size(160, 20);
            this.label21.Text = "Urlaub / verbraucht / Rest";
            this.label21.Click += new System.EventHandler(this.label21_Click);
            this.txturla.Location = new System.Drawing.Point(170, 372);
            this.txturla.Size = new System.Drawing.Size(80, 20);
            this.txtverbraucht.Location = new System.Drawing.Point(256, 372);
            this.txtverbraucht.Size = new System.Drawing.Size(80, 20);
            this.txtrest.Location = new System.Drawing.Point(342, 372);
            this.txtrest.Size = new System.Drawing.Size(80, 20);
            // 
            // tabPage5 (time balance)
            // 
            this.tabPage5.Controls.AddRange(new System.Windows.Forms.Control[] {
            this.dataGridViewaz, this.label27, this.txtza, this.txtzam, this.txtaz });
            this.tabPage5.Text = "ZA-Verwaltung";
            this.dataGridViewaz.AllowUserToAddRows = false;
            GridSpalten.Add(this.dataGridViewaz, "colDatum=datum", "colZA=ZA", "colzami=zami");
            this.dataGridViewaz.Location = new System.Drawing.Point(6, 6);
            this.dataGridViewaz.Size = new System.Drawing.Size(500, 360);
            this.label27.Location = new System.Drawing.Point(6, 374);
            this.label27.Size = new System.Drawing.Size(160, 20);
            this.label27.Text = "ZA / ZA-Minuten";
            this.label27.Click += new System.EventHandler(this.label27_Click);
            this.txtza.Location = new System.Drawing.Point(170, 372);
            this.txtza.Size = new System.Drawing.Size(80, 20);
            this.txtzam.Location = new System.Drawing.Point(256, 372);
            this.txtzam.Size = new System.Drawing.Size(80, 20);
            this.txtaz.Location = new System.Drawing.Point(342, 372);
            this.txtaz.Size = new System.Drawing.Size(80, 20);
            this.txtaz.TextChanged += new System.EventHandler(this.txtaz_TextChanged);
            // 
            // Mitarbeiter
            // 
            this.ClientSize = new System.Drawing.Size(760, 520);
            this.Controls.Add(this.tabControl1);
            this.Controls.Add(this.tKunde);
            this.TabPageContextMenuStrip = this.cTab;
            this.TabText = "Mitarbeiter";
            this.Text = "Mitarbeiter";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.Kunde_FormClosing);
            this.Shown += new System.EventHandler(this.Kunde_Shown);
            ((System.ComponentModel.ISupportInitialize)(this.bsrcKunden)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewper)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewzeiter)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewurlaub)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewur)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewaz)).EndInit();
            this.tabControl1.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        /// <summary>A field with its button beside it, in the communication and bank column.</summary>
        private static void Zeile(TextBox feld, Button knopf, string text, int y, EventHandler click)
        {
            feld.Location = new Point(90, y);
            feld.Size = new Size(216, 20);
            knopf.Location = new Point(312, y - 1);
            knopf.Size = new Size(90, 22);
            knopf.Text = text;
            knopf.Click += click;
        }

        private System.Windows.Forms.BindingSource bsrcKunden;
        private System.Windows.Forms.Timer timer1;
        private System.Windows.Forms.Timer timer2;
        private System.Windows.Forms.ContextMenuStrip cTab;
        private System.Windows.Forms.ToolStripMenuItem cTabSchließen;
        private System.Windows.Forms.ContextMenuStrip contextMenuStrip1;
        private System.Windows.Forms.ToolStripMenuItem anrufenToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem keineNummerToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem keineNummerToolStripMenuItem1;
        private System.Windows.Forms.ToolStripMenuItem cListeLoeschen;
        private System.Windows.Forms.ContextMenuStrip urliste;
        private System.Windows.Forms.ToolStripMenuItem ieferscheinErzeugenToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem seitenansichtToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem nurMonatsrechnungenToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem goolgeMapsToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem zahlungseingangToolStripMenuItem;
        private System.Windows.Forms.ToolStrip tKunde;
        private System.Windows.Forms.ToolStripButton tKundeSave;
        private System.Windows.Forms.ToolStripButton tKundeCancel;
        private System.Windows.Forms.ToolStripButton tKundeClose;
        private System.Windows.Forms.ToolStripDropDownButton tKundePrint;
        private System.Windows.Forms.ToolStripMenuItem kundendetailsDruckenToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem alleDatenToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem kundenetiketteToolStripMenuItem;
        private System.Windows.Forms.ToolStripButton toolStripButton4;
        private System.Windows.Forms.TabControl tabControl1;
        private System.Windows.Forms.TabPage tabPage1;
        private System.Windows.Forms.TabPage tabPage2;
        private System.Windows.Forms.TabPage tabPage3;
        private System.Windows.Forms.TabPage tabPage4;
        private System.Windows.Forms.TabPage tabPage5;
        private System.Windows.Forms.GroupBox grpAnschrift;
        private System.Windows.Forms.TextBox txtVorname;
        private System.Windows.Forms.TextBox txtName;
        private System.Windows.Forms.TextBox txtStrasse;
        private System.Windows.Forms.TextBox txtPlz;
        private System.Windows.Forms.TextBox txtOrt;
        private System.Windows.Forms.ComboBox txtLand;
        private System.Windows.Forms.TextBox txtKundennummer;
        private System.Windows.Forms.TextBox txtKNr;
        private System.Windows.Forms.TextBox txtTelefon1;
        private System.Windows.Forms.TextBox txtTelefon2;
        private System.Windows.Forms.TextBox txtTelefon3;
        private System.Windows.Forms.TextBox txtEmail1;
        private System.Windows.Forms.TextBox txtEmail2;
        private System.Windows.Forms.TextBox txtWebsite;
        private System.Windows.Forms.Button button1;
        private System.Windows.Forms.Button button2;
        private System.Windows.Forms.Button button3;
        private System.Windows.Forms.Button button4;
        private System.Windows.Forms.Button button5;
        private System.Windows.Forms.Button button6;
        private System.Windows.Forms.TextBox txtblz;
        private System.Windows.Forms.TextBox txtkonto;
        private System.Windows.Forms.TextBox txtiban;
        private System.Windows.Forms.TextBox txtswift;
        private System.Windows.Forms.Button button7;
        private System.Windows.Forms.CheckedListBox checkedListBoxm;
        private System.Windows.Forms.CheckedListBox checkedListBoxf;
        private System.Windows.Forms.CheckedListBox checkedListBoxa;
        private System.Windows.Forms.TextBox txtmitarbeiter;
        private System.Windows.Forms.TextBox txtfamilie;
        private System.Windows.Forms.TextBox txtallein;
        private System.Windows.Forms.ListBox radioListBox1;
        private System.Windows.Forms.DataGridView dataGridViewper;
        private System.Windows.Forms.DataGridView dataGridViewzeiter;
        private System.Windows.Forms.Button button8;
        private System.Windows.Forms.Button button9;
        private System.Windows.Forms.ComboBox cboModell;
        private System.Windows.Forms.TextBox txtUrlaubsanspruch;
        private System.Windows.Forms.CheckBox chkKassier;
        private System.Windows.Forms.TextBox txtKassierpas;
        private System.Windows.Forms.Label lblModell;
        private System.Windows.Forms.ToolStrip toolStrip1;
        private System.Windows.Forms.ToolStripButton toolStripButton10;
        private System.Windows.Forms.DateTimePicker dateTimePickerur2;
        private System.Windows.Forms.DateTimePicker dateTimePickerur3;
        private System.Windows.Forms.Button button10;
        private System.Windows.Forms.Button button12;
        private System.Windows.Forms.Button button13;
        private System.Windows.Forms.Button button16;
        private System.Windows.Forms.Button button17;
        private System.Windows.Forms.DataGridView dataGridViewurlaub;
        private System.Windows.Forms.DataGridView dataGridViewur;
        private System.Windows.Forms.Label label21;
        private System.Windows.Forms.TextBox txturla;
        private System.Windows.Forms.TextBox txtverbraucht;
        private System.Windows.Forms.TextBox txtrest;
        private System.Windows.Forms.DataGridView dataGridViewaz;
        private System.Windows.Forms.Label label27;
        private System.Windows.Forms.TextBox txtza;
        private System.Windows.Forms.TextBox txtzam;
        private System.Windows.Forms.TextBox txtaz;
    }
}
