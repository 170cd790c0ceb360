using System;
using System.Data;
using System.Windows.Forms;
using TeldaTec.Logik;

namespace TeldaTec.Win
{
    partial class Rechnungen
    {
        private long id;
        private int u;
        private DateTime datu;
        private long kundeid;
        private DataTable rechnung;
        private DataTable kunden;
        private DataTable kundenl;
        private DataTable Urechnung;
        private DataTable daten;
        private DataTable bezahl;
        private DataTable datad;
        private DataTable datadoc;
        private DataTable textbausteinf;
        private DataTable Ansprechkunde;
        private Fortschritt fort;

        /// <summary>
        /// Books the open amount as paid (see aus).
        /// </summary>
        private void btnErzeugen_Click(object sender, EventArgs e)
        {
            aus();
        }

        /// <summary>
        /// Only the invoice's own state counts: Save leaves dirty set when it did not store the invoice.
        /// </summary>
        private bool IsSaved()
        {
            return !dirty;
        }

        /// <summary>
        /// The invoice's preview for "Drucken", after which the editor closes and with it its viewer: a
        /// dialog that stays until the user closes it.
        /// </summary>
        private void Print(bool m)
        {
            viewer = new Viewer();
            viewer.OpenRechnungen(id, m, Convert.ToInt32(cboStatus.SelectedValue));
            viewer.ShowDialog(this);
        }

        /// <summary>
        /// Each tab reads what it shows when it is chosen, as in Gutschrift: the positions to turn into
        /// another document, the payments (after saving), the customer's details (bound once) and
        /// contacts, the delivery customer, the closing text blocks and the documents. The contacts'
        /// and the delivery address's save buttons show on their tab.
        /// </summary>
        private void tabControl1_SelectedIndexChanged(object sender, EventArgs e)
        {
            toolStripButton13.Visible = tabControl1.SelectedTab == tabPage5;
            toolStripButton10.Visible = tabControl1.SelectedTab == tabPage6 && txtLieferId.Text != "";
            if (tabControl1.SelectedTab == tabPage7)
            {
                Urechnung = DBAccess.RechnungenSelectByIdU(id);
                gridDaten.AutoGenerateColumns = false;
                gridDaten.DataSource = Urechnung;
                ColSettingsLoadw();
            }
            if (tabControl1.SelectedTab == tabPage3)
            {
                Save();
                AnzeigeBezahl();
            }
            if (tabControl1.SelectedTab == tabPage2)
            {
                txttextbaustein.ComboBox.ValueMember = "Id";
                txttextbaustein.ComboBox.DisplayMember = "Text";
                textbausteinf = DBAccess.BezeichnungSelect(35);
                txttextbaustein.ComboBox.DataSource = textbausteinf;
                txtandern = true;
            }
            if (tabControl1.SelectedTab == tabPage8)
            {
                datad = DBAccess.DocumentSelectOverview(id, 4);
                datadocument.AutoGenerateColumns = false;
                datadocument.DataSource = datad;
                ColSettingsLoadd();
            }
            if (tabControl1.SelectedTab == tabPage9)
            {
                datadoc = DBAccess.DocSelectOverview(id, 4);
                datagriddoc.AutoGenerateColumns = false;
                datagriddoc.DataSource = datadoc;
                ColSettingsLoaddoc();
            }
            long kunde = txtKundenId.Text == "" ? 0 : Convert.ToInt64(txtKundenId.Text);
            if (tabControl1.SelectedTab == tabPage5)
            {
                Ansprechkunde = DBAccess.AnsprechpartnerSelectById(kunde, 1);
                AnsprechpartnerGrid.AutoGenerateColumns = false;
                AnsprechpartnerGrid.DataSource = Ansprechkunde;
                ColSettingsLoad();
            }
            if (tabControl1.SelectedTab == tabPage6 && txtLieferId.Text != "" && !kundendel)
            {
                kundenl = DBAccess.KundenSelectById(Convert.ToInt64(txtLieferId.Text), 0);
                bsrcKundenl.DataSource = kundenl;
                kundendel = true;
            }
            if (tabControl1.SelectedTab == tabPage4 && kunde > 0 && !kundende)
            {
                kunden = DBAccess.KundenSelectById(kunde, 0);
                kunden.Columns["Firmenkunde"].DefaultValue = false;
                kunden.Columns["Firmenkunde"].AllowDBNull = false;
                kunden.Columns["Nettorechnung"].DefaultValue = false;
                kunden.Columns["Nettorechnung"].AllowDBNull = false;
                // Changed customer data is saved with the invoice (Save, ander).
                kunden.ColumnChanged += (s, a) => { ander = true; SetDirty(true); };
                bsrcKunden.DataSource = kunden;
                kundende = true;
                optFirmenkundek.DataBindings.Add("Checked", bsrcKunden, "Firmenkunde");
                cboAnredek.DataBindings.Add("Text", bsrcKunden, "Anrede");
                cbotitelk.DataBindings.Add("Text", bsrcKunden, "Titel");
                txtVornamek.DataBindings.Add("Text", bsrcKunden, "Vorname");
                txtName2k.DataBindings.Add("Text", bsrcKunden, "Name2");
                txtStrassek.DataBindings.Add("Text", bsrcKunden, "Strasse");
                txtPlzk.DataBindings.Add("Text", bsrcKunden, "Plz");
                txtOrtk.DataBindings.Add("Text", bsrcKunden, "Ort");
                txtLand.DataBindings.Add("Text", bsrcKunden, "Land");
                txtTelefon1.DataBindings.Add("Text", bsrcKunden, "Telefon1");
                txtTelefon2.DataBindings.Add("Text", bsrcKunden, "Telefon2");
                txtTelefon3.DataBindings.Add("Text", bsrcKunden, "Telefon3");
                c.DataBindings.Add("Text", bsrcKunden, "Email1");
                txtEmail2.DataBindings.Add("Text", bsrcKunden, "Email2");
                txtUId.DataBindings.Add("Text", bsrcKunden, "UId");
                chkNettorechnung.DataBindings.Add("Checked", bsrcKunden, "Nettorechnung");
            }
        }

        private static DateTime GetLastDayOfMonth(DateTime date)
        {
            return Fibu.Fibu_Report.GetLastDayOfMonth(date);
        }

        // "Spalten speichern" keeps a grid's columns; its tab shows them so when it is chosen again.
        public void ColSettingsSave() { Einstellungen.ColSettingsSave(AnsprechpartnerGrid, "Ansprechpartnerliste"); }
        public void ColSettingsLoad() { Einstellungen.ColSettingsLoad(AnsprechpartnerGrid, "Ansprechpartnerliste", true, 0, 0); }
        public void ColSettingsSavew() { Einstellungen.ColSettingsSave(gridDaten, "Weiterverarbeit4"); }
        public void ColSettingsLoadw() { Einstellungen.ColSettingsLoad(gridDaten, "Weiterverarbeit4", true, 0, 0); }
        public void ColSettingsSaved() { Einstellungen.ColSettingsSave(datadocument, "Dokumente4"); }
        public void ColSettingsLoadd() { Einstellungen.ColSettingsLoad(datadocument, "Dokumente4", true, 0, 0); }
        public void ColSettingsSavedoc() { Einstellungen.ColSettingsSave(datagriddoc, "Dokumentverlauf4"); }
        public void ColSettingsLoaddoc() { Einstellungen.ColSettingsLoad(datagriddoc, "Dokumentverlauf4", true, 0, 0); }

        /// <summary>
        /// The customer chosen in the customer list becomes the delivery address of the invoice, and
        /// its invoice address too while the invoice has no customer (the window has no other pick).
        /// </summary>
        private void OpenKundenAuswahlL()
        {
            DataRow kunde = Beleghilfe.KundeAuswahl();
            if (kunde != null)
            {
                if (txtKundenId.Text == "")
                    Beleghilfe.Anschrift(((DataRowView)bsrcrechnung.Current).Row, kunde, "");
                Beleghilfe.Anschrift(((DataRowView)bsrcrechnung.Current).Row, kunde, "L");
                bsrcrechnung.ResetBindings(false);
                SetDirty(true);
            }
        }

        /// <summary>
        /// The code reads and blanks these dates in their general form ("02.01.1900 00:00:00"), as a
        /// formatted binding shows them; the bindings are added when the invoice is loaded.
        /// </summary>
        private static void Datumsfeld(TextBox datum)
        {
            datum.DataBindings.CollectionChanged += (s, e) => { if (e.Element is Binding) ((Binding)e.Element).FormattingEnabled = true; };
        }

        /// <summary>
        /// Editing the positions marks the invoice changed; their gross total is shown below them
        /// (and read by the payment tab).
        /// </summary>
        private void gridDetails_DirtyChanged(object sender, DirtyEventArgs e)
        {
            if (e.Dirty) SetDirty(true);
        }

        private void gridDetails_NewSum(object sender, SumEventArgs e)
        {
            txtSummeBrutto.Text = e.SumBrutto.ToString("n2");
        }

        #region Vom Windows Form-Designer generierter Code

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.bsrcrechnung = new System.Windows.Forms.BindingSource(this.components);
            this.bsrcBezahlt = new System.Windows.Forms.BindingSource(this.components);
            this.bsrcKunden = new System.Windows.Forms.BindingSource(this.components);
            this.bsrcKundenl = new System.Windows.Forms.BindingSource(this.components);
            this.timer1 = new System.Windows.Forms.Timer(this.components);
            this.timer2 = new System.Windows.Forms.Timer(this.components);
            this.cTab = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.cTabSchließen = new System.Windows.Forms.ToolStripMenuItem();
            this.contextMenuStrip1 = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.alleToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.auswahlAufhebenToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.tMain = new System.Windows.Forms.ToolStrip();
            this.tMainSave = new System.Windows.Forms.ToolStripButton();
            this.tMainCancel = new System.Windows.Forms.ToolStripButton();
            this.tMainClose = new System.Windows.Forms.ToolStripButton();
            this.toolStripButton6 = new System.Windows.Forms.ToolStripButton();
            this.toolStripButton13 = new System.Windows.Forms.ToolStripButton();
            this.toolStripButton10 = new System.Windows.Forms.ToolStripButton();
            this.toolStripButton19 = new System.Windows.Forms.ToolStripButton();
            this.toolStripButton20 = new System.Windows.Forms.ToolStripButton();
            this.toolStripButton21 = new System.Windows.Forms.ToolStripButton();
            this.toolStripButton22 = new System.Windows.Forms.ToolStripButton();
            this.toolStripButton24 = new System.Windows.Forms.ToolStripButton();
            this.buchhaltungLöschenToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.tMainCol = new System.Windows.Forms.ToolStripDropDownButton();
            this.toolStripMenuItem2 = new System.Windows.Forms.ToolStripMenuItem();
            this.tMainColw = new System.Windows.Forms.ToolStripDropDownButton();
            this.toolStripMenuItem5 = new System.Windows.Forms.ToolStripMenuItem();
            this.splitContainer6 = new System.Windows.Forms.SplitContainer();
            this.grpAnschrift = new System.Windows.Forms.GroupBox();
            this.lblAnrede = new System.Windows.Forms.Label();
            this.cboAnrede = new System.Windows.Forms.ComboBox();
            this.lblTitel = new System.Windows.Forms.Label();
            this.cboTitel = new System.Windows.Forms.ComboBox();
            this.optFirmenkunde = new System.Windows.Forms.CheckBox();
            this.txtKundenId = new System.Windows.Forms.TextBox();
            this.txtLieferId = new System.Windows.Forms.TextBox();
            this.lblVorname = new System.Windows.Forms.Label();
            this.txtVorname = new System.Windows.Forms.TextBox();
            this.lblName = new System.Windows.Forms.Label();
            this.txtName = new System.Windows.Forms.TextBox();
            this.lblName2 = new System.Windows.Forms.Label();
            this.txtName2 = new System.Windows.Forms.TextBox();
            this.txtStrasse = new System.Windows.Forms.TextBox();
            this.txtPlz = new System.Windows.Forms.TextBox();
            this.txtOrt = new System.Windows.Forms.TextBox();
            this.grpDaten = new System.Windows.Forms.GroupBox();
            this.txtNummer = new System.Windows.Forms.TextBox();
            this.txtrNummer = new System.Windows.Forms.TextBox();
            this.pickerDatum = new System.Windows.Forms.TextBox();
            this.picStatus = new System.Windows.Forms.PictureBox();
            this.cboStatus = new System.Windows.Forms.ComboBox();
            this.pickerddatum = new System.Windows.Forms.TextBox();
            this.txtNummerAn = new System.Windows.Forms.TextBox();
            this.pickerDatumAn = new System.Windows.Forms.TextBox();
            this.picStatusAn = new System.Windows.Forms.PictureBox();
            this.cboStatusAn = new System.Windows.Forms.ComboBox();
            this.txtNummerAu = new System.Windows.Forms.TextBox();
            this.pickerDatumAu = new System.Windows.Forms.TextBox();
            this.picStatusAu = new System.Windows.Forms.PictureBox();
            this.cboStatusAu = new System.Windows.Forms.ComboBox();
            this.txtNummerLi = new System.Windows.Forms.TextBox();
            this.pickerDatumLi = new System.Windows.Forms.TextBox();
            this.picStatusLi = new System.Windows.Forms.PictureBox();
            this.cboStatusLi = new System.Windows.Forms.ComboBox();
            this.groupBox4 = new System.Windows.Forms.GroupBox();
            this.cboLb = new System.Windows.Forms.ComboBox();
            this.cboLb1 = new System.Windows.Forms.ComboBox();
            this.cboZb = new System.Windows.Forms.ComboBox();
            this.cboZb1 = new System.Windows.Forms.ComboBox();
            this.cboSb = new System.Windows.Forms.ComboBox();
            this.cboAn = new System.Windows.Forms.ComboBox();
            this.lblNummer = new System.Windows.Forms.Label();
            this.lblStatus = new System.Windows.Forms.Label();
            this.lblDruck = new System.Windows.Forms.Label();
            this.lblAngebot = new System.Windows.Forms.Label();
            this.lblAuftrag = new System.Windows.Forms.Label();
            this.lblLieferschein = new System.Windows.Forms.Label();
            this.lblLb = new System.Windows.Forms.Label();
            this.lblZb = new System.Windows.Forms.Label();
            this.lblSb = new System.Windows.Forms.Label();
            this.lblAn = new System.Windows.Forms.Label();
            this.lblSummeBrutto = new System.Windows.Forms.Label();
            this.lblDateTimePicker1 = new System.Windows.Forms.Label();
            this.lblTextBox7 = new System.Windows.Forms.Label();
            this.lblTextBox2 = new System.Windows.Forms.Label();
            this.lblTextBox3 = new System.Windows.Forms.Label();
            this.lblTxtbar = new System.Windows.Forms.Label();
            this.lblTxtdifferenz = new System.Windows.Forms.Label();
            this.lblTxtIstbetragskonto = new System.Windows.Forms.Label();
            this.lblTxtIstSumBrutto = new System.Windows.Forms.Label();
            this.lblTxtIstSkonto = new System.Windows.Forms.Label();
            this.lblTxtIstdatumskonto = new System.Windows.Forms.Label();
            this.lblTxtIstDBProz = new System.Windows.Forms.Label();
            this.pnlSumme = new System.Windows.Forms.Panel();
            this.tabControl1 = new System.Windows.Forms.TabControl();
            this.tabPage1 = new System.Windows.Forms.TabPage();
            this.tabPage2 = new System.Windows.Forms.TabPage();
            this.tabPage3 = new System.Windows.Forms.TabPage();
            this.tabPage4 = new System.Windows.Forms.TabPage();
            this.tabPage5 = new System.Windows.Forms.TabPage();
            this.tabPage6 = new System.Windows.Forms.TabPage();
            this.tabPage7 = new System.Windows.Forms.TabPage();
            this.tabPage8 = new System.Windows.Forms.TabPage();
            this.tabPage9 = new System.Windows.Forms.TabPage();
            this.gridDetails = new TeldaTec.Win.GridArtikel();
            this.toolStrip13 = new System.Windows.Forms.ToolStrip();
            this.toolStripgut = new System.Windows.Forms.ToolStripComboBox();
            this.txtVorwort = new System.Windows.Forms.TextBox();
            this.toolStrip3 = new System.Windows.Forms.ToolStrip();
            this.txttextbaustein = new System.Windows.Forms.ToolStripComboBox();
            this.toolStripButton16 = new System.Windows.Forms.ToolStripButton();
            this.toolStripButton15 = new System.Windows.Forms.ToolStripButton();
            this.txtNachwort = new System.Windows.Forms.TextBox();
            this.txtexterne = new System.Windows.Forms.TextBox();
            this.txtprovision = new System.Windows.Forms.TextBox();
            this.dateTimeliefer = new System.Windows.Forms.DateTimePicker();
            this.radioButtongepruft = new System.Windows.Forms.RadioButton();
            this.optMonat = new System.Windows.Forms.CheckBox();
            this.datumbeginn = new System.Windows.Forms.DateTimePicker();
            this.datumende = new System.Windows.Forms.DateTimePicker();
            this.txtruck1 = new System.Windows.Forms.TextBox();
            this.txtindex = new System.Windows.Forms.TextBox();
            this.txtindexneu = new System.Windows.Forms.TextBox();
            this.txtindexneuv = new System.Windows.Forms.TextBox();
            this.checkBox2 = new System.Windows.Forms.CheckBox();
            this.button12 = new System.Windows.Forms.Button();
            this.gbSerienrechnung = new System.Windows.Forms.GroupBox();
            this.button13 = new System.Windows.Forms.Button();
            this.checkBoxemaiol = new System.Windows.Forms.CheckBox();
            this.textBox22 = new System.Windows.Forms.TextBox();
            this.toolStrip7 = new System.Windows.Forms.ToolStrip();
            this.toolStripButton4 = new System.Windows.Forms.ToolStripButton();
            this.toolStripButton18 = new System.Windows.Forms.ToolStripButton();
            this.gridbezahl = new System.Windows.Forms.DataGridView();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.optBar = new System.Windows.Forms.RadioButton();
            this.optBank = new System.Windows.Forms.RadioButton();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.raskonto = new System.Windows.Forms.RadioButton();
            this.rabetrag = new System.Windows.Forms.RadioButton();
            this.dateTimePicker1 = new System.Windows.Forms.DateTimePicker();
            this.textBox7 = new System.Windows.Forms.TextBox();
            this.btnErzeugen = new System.Windows.Forms.Button();
            this.button5 = new System.Windows.Forms.Button();
            this.label16 = new System.Windows.Forms.Label();
            this.textBox2 = new System.Windows.Forms.TextBox();
            this.textBox3 = new System.Windows.Forms.TextBox();
            this.txtbar = new System.Windows.Forms.TextBox();
            this.txtdifferenz = new System.Windows.Forms.TextBox();
            this.txtSummeBrutto = new System.Windows.Forms.TextBox();
            this.txtIstbetragskonto = new System.Windows.Forms.TextBox();
            this.txtIstSumBrutto = new System.Windows.Forms.TextBox();
            this.txtIstSkonto = new System.Windows.Forms.TextBox();
            this.txtIstdatumskonto = new System.Windows.Forms.TextBox();
            this.txtIstDBProz = new System.Windows.Forms.TextBox();
            this.optFirmenkundek = new System.Windows.Forms.CheckBox();
            this.lblAnredek = new System.Windows.Forms.Label();
            this.cboAnredek = new System.Windows.Forms.ComboBox();
            this.lblTitelk = new System.Windows.Forms.Label();
            this.cbotitelk = new System.Windows.Forms.ComboBox();
            this.lblVornamek = new System.Windows.Forms.Label();
            this.txtVornamek = new System.Windows.Forms.TextBox();
            this.lblName2k = new System.Windows.Forms.Label();
            this.txtName2k = new System.Windows.Forms.TextBox();
            this.txtStrassek = new System.Windows.Forms.TextBox();
            this.txtPlzk = new System.Windows.Forms.TextBox();
            this.txtOrtk = new System.Windows.Forms.TextBox();
            this.txtLand = new System.Windows.Forms.ComboBox();
            this.txtTelefon1 = new System.Windows.Forms.TextBox();
            this.button6 = new System.Windows.Forms.Button();
            this.txtTelefon2 = new System.Windows.Forms.TextBox();
            this.button2 = new System.Windows.Forms.Button();
            this.txtTelefon3 = new System.Windows.Forms.TextBox();
            this.button1 = new System.Windows.Forms.Button();
            this.c = new System.Windows.Forms.TextBox();
            this.txtEmail2 = new System.Windows.Forms.TextBox();
            this.txtUId = new System.Windows.Forms.TextBox();
            this.chkNettorechnung = new System.Windows.Forms.CheckBox();
            this.button21 = new System.Windows.Forms.Button();
            this.AnsprechpartnerGrid = new TeldaTec.Win.EnterDataGridView();
            this.splitContainer4 = new System.Windows.Forms.SplitContainer();
            this.lblAnredeL = new System.Windows.Forms.Label();
            this.cboAnredeL = new System.Windows.Forms.ComboBox();
            this.lblTitelL = new System.Windows.Forms.Label();
            this.cboTitelL = new System.Windows.Forms.ComboBox();
            this.linkLabel1 = new System.Windows.Forms.LinkLabel();
            this.optFirmenkundeL = new System.Windows.Forms.CheckBox();
            this.lblVornameL = new System.Windows.Forms.Label();
            this.txtVornameL = new System.Windows.Forms.TextBox();
            this.lblNameL = new System.Windows.Forms.Label();
            this.txtNameL = new System.Windows.Forms.TextBox();
            this.lblName2L = new System.Windows.Forms.Label();
            this.txtName2L = new System.Windows.Forms.TextBox();
            this.txtStrasseL = new System.Windows.Forms.TextBox();
            this.txtPlzL = new System.Windows.Forms.TextBox();
            this.txtOrtL = new System.Windows.Forms.TextBox();
            this.toolStrip9 = new System.Windows.Forms.ToolStrip();
            this.toolStripButton3 = new System.Windows.Forms.ToolStripButton();
            this.toolStripButton7 = new System.Windows.Forms.ToolStripButton();
            this.toolStripButton12 = new System.Windows.Forms.ToolStripButton();
            this.toolStripButton8 = new System.Windows.Forms.ToolStripButton();
            this.toolStripButton14 = new System.Windows.Forms.ToolStripButton();
            this.gridDaten = new System.Windows.Forms.DataGridView();
            this.toolStrip8 = new System.Windows.Forms.ToolStrip();
            this.toolStripButton5 = new System.Windows.Forms.ToolStripButton();
            this.toolStripButton33 = new System.Windows.Forms.ToolStripButton();
            this.tMenueSucheClear = new System.Windows.Forms.ToolStripButton();
            this.toolStripDropDownButton3 = new System.Windows.Forms.ToolStripDropDownButton();
            this.toolStripMenuItem3 = new System.Windows.Forms.ToolStripMenuItem();
            this.datadocument = new System.Windows.Forms.DataGridView();
            this.Erst = new System.Windows.Forms.ToolStrip();
            this.toolStripDropDownButton4 = new System.Windows.Forms.ToolStripDropDownButton();
            this.toolStripMenuItem4 = new System.Windows.Forms.ToolStripMenuItem();
            this.datagriddoc = new System.Windows.Forms.DataGridView();
            this.SuspendLayout();
            // 
            // bsrcrechnung
            // 
            // 
            // bsrcBezahlt
            // 
            // 
            // bsrcKunden
            // 
            // 
            // bsrcKundenl
            // 
            // 
            // timer1
            // 
            this.timer1.Interval = 500;
            this.timer1.Tick += new System.EventHandler(this.timer1_Tick_1);
            // 
            // timer2
            // 
            this.timer2.Interval = 500;
            // 
            // cTab
            // 
            this.cTab.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.cTabSchließen});
            this.cTab.Name = "cTab";
            // 
            // cTabSchließen
            // 
            this.cTabSchließen.Name = "cTabSchließen";
            this.cTabSchließen.Text = "Schließen";
            this.cTabSchließen.Click += new System.EventHandler(this.cTabSchließen_Click);
            // 
            // contextMenuStrip1
            // 
            this.contextMenuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.alleToolStripMenuItem,
            this.auswahlAufhebenToolStripMenuItem});
            this.contextMenuStrip1.Name = "contextMenuStrip1";
            // 
            // alleToolStripMenuItem
            // 
            this.alleToolStripMenuItem.Name = "alleToolStripMenuItem";
            this.alleToolStripMenuItem.Text = "Alle";
            this.alleToolStripMenuItem.Click += new System.EventHandler(this.alleToolStripMenuItem_Click);
            // 
            // auswahlAufhebenToolStripMenuItem
            // 
            this.auswahlAufhebenToolStripMenuItem.Name = "auswahlAufhebenToolStripMenuItem";
            this.auswahlAufhebenToolStripMenuItem.Text = "Auswahl aufheben";
            this.auswahlAufhebenToolStripMenuItem.Click += new System.EventHandler(this.auswahlAufhebenToolStripMenuItem_Click);
            // 
            // tMain
            // 
            this.tMain.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tMainSave,
            this.tMainCancel,
            this.tMainClose,
            this.toolStripButton6,
            this.toolStripButton13,
            this.toolStripButton10,
            this.toolStripButton19,
            this.toolStripButton20,
            this.toolStripButton21,
            this.toolStripButton22,
            this.toolStripButton24,
            this.buchhaltungLöschenToolStripMenuItem,
            this.tMainCol,
            this.tMainColw});
            this.tMain.Name = "tMain";
            // 
            // tMainSave
            // 
            this.tMainSave.Name = "tMainSave";
            this.tMainSave.Text = "Speichern";
            this.tMainSave.Click += new System.EventHandler(this.tMainSave_Click);
            // 
            // tMainCancel
            // 
            this.tMainCancel.Name = "tMainCancel";
            this.tMainCancel.Text = "Löschen";
            this.tMainCancel.Click += new System.EventHandler(this.tMainCancel_Click);
            // 
            // tMainClose
            // 
            this.tMainClose.Name = "tMainClose";
            this.tMainClose.Text = "Schließen";
            this.tMainClose.Click += new System.EventHandler(this.tMainClose_Click);
            // 
            // toolStripButton6
            // 
            this.toolStripButton6.Name = "toolStripButton6";
            this.toolStripButton6.Text = "Drucken";
            this.toolStripButton6.Click += new System.EventHandler(this.toolStripButton6_Click_1);
            // 
            // toolStripButton13
            // 
            this.toolStripButton13.Name = "toolStripButton13";
            this.toolStripButton13.Text = "Ansprechpartner speichern";
            this.toolStripButton13.Click += new System.EventHandler(this.toolStripButton13_Click);
            this.toolStripButton13.Visible = false;
            // 
            // toolStripButton10
            // 
            this.toolStripButton10.Name = "toolStripButton10";
            this.toolStripButton10.Text = "Lieferanschrift speichern";
            this.toolStripButton10.Click += new System.EventHandler(this.toolStripButton10_Click);
            this.toolStripButton10.Visible = false;
            // 
            // toolStripButton19
            // 
            this.toolStripButton19.Name = "toolStripButton19";
            this.toolStripButton19.Text = "Prüfen";
            this.toolStripButton19.Click += new System.EventHandler(this.toolStripButton19_Click);
            this.toolStripButton19.Visible = false;
            // 
            // toolStripButton20
            // 
            this.toolStripButton20.Name = "toolStripButton20";
            this.toolStripButton20.Text = "Freigeben";
            this.toolStripButton20.Click += new System.EventHandler(this.toolStripButton20_Click);
            this.toolStripButton20.Visible = false;
            // 
            // toolStripButton21
            // 
            this.toolStripButton21.Name = "toolStripButton21";
            this.toolStripButton21.Text = "Zurückstellen";
            this.toolStripButton21.Click += new System.EventHandler(this.toolStripButton21_Click);
            this.toolStripButton21.Visible = false;
            // 
            // toolStripButton22
            // 
            this.toolStripButton22.Name = "toolStripButton22";
            this.toolStripButton22.Text = "Historie";
            // The invoice's history (its log, HistorieId), as Gutschrift shows a credit note's.
            this.toolStripButton22.Click += (s, e) => this.gridDetails.histo(this.id, 4);
            // 
            // toolStripButton24
            // 
            this.toolStripButton24.Name = "toolStripButton24";
            this.toolStripButton24.Text = "Kassadrucker";
            this.toolStripButton24.Visible = false;
            this.toolStripButton24.Click += new System.EventHandler(this.toolStripButton24_Click);
            // 
            // buchhaltungLöschenToolStripMenuItem
            // 
            this.buchhaltungLöschenToolStripMenuItem.Name = "buchhaltungLöschenToolStripMenuItem";
            this.buchhaltungLöschenToolStripMenuItem.Text = "Buchhaltung löschen";
            this.buchhaltungLöschenToolStripMenuItem.Click += new System.EventHandler(this.buchhaltungLöschenToolStripMenuItem_Click);
            // 
            // tMainCol
            // 
            this.tMainCol.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripMenuItem2});
            this.tMainCol.Name = "tMainCol";
            this.tMainCol.Text = "Spalten";
            // 
            // toolStripMenuItem2
            // 
            this.toolStripMenuItem2.Name = "toolStripMenuItem2";
            this.toolStripMenuItem2.Text = "Spalten speichern";
            this.toolStripMenuItem2.Click += new System.EventHandler(this.toolStripMenuItem2_Click);
            // 
            // tMainColw
            // 
            this.tMainColw.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripMenuItem5});
            this.tMainColw.Name = "tMainColw";
            this.tMainColw.Text = "Spalten Weiterverarbeitung";
            // 
            // toolStripMenuItem5
            // 
            this.toolStripMenuItem5.Name = "toolStripMenuItem5";
            this.toolStripMenuItem5.Text = "Spalten speichern";
            this.toolStripMenuItem5.Click += new System.EventHandler(this.toolStripMenuItem5_Click);
            // 
            // splitContainer6
            // 
            // Sized as it fills the window before its controls are placed: the tab control is
            // anchored by its distances to the panel's edges as they are at that time.
            this.splitContainer6.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainer6.Size = new System.Drawing.Size(1080, 695);
            this.splitContainer6.Panel1Collapsed = true;
            this.splitContainer6.Name = "splitContainer6";
            this.splitContainer6.Panel2.Controls.Add(this.grpAnschrift);
            this.splitContainer6.Panel2.Controls.Add(this.grpDaten);
            this.splitContainer6.Panel2.Controls.Add(this.groupBox4);
            this.splitContainer6.Panel2.Controls.Add(this.tabControl1);
            // 
            // grpAnschrift
            // 
            this.grpAnschrift.Controls.Add(this.lblAnrede);
            this.grpAnschrift.Controls.Add(this.cboAnrede);
            this.grpAnschrift.Controls.Add(this.lblTitel);
            this.grpAnschrift.Controls.Add(this.cboTitel);
            this.grpAnschrift.Controls.Add(this.optFirmenkunde);
            this.grpAnschrift.Controls.Add(this.txtKundenId);
            this.grpAnschrift.Controls.Add(this.txtLieferId);
            this.grpAnschrift.Controls.Add(this.lblVorname);
            this.grpAnschrift.Controls.Add(this.txtVorname);
            this.grpAnschrift.Controls.Add(this.lblName);
            this.grpAnschrift.Controls.Add(this.txtName);
            this.grpAnschrift.Controls.Add(this.lblName2);
            this.grpAnschrift.Controls.Add(this.txtName2);
            this.grpAnschrift.Controls.Add(this.txtStrasse);
            this.grpAnschrift.Controls.Add(this.txtPlz);
            this.grpAnschrift.Controls.Add(this.txtOrt);
            this.grpAnschrift.Location = new System.Drawing.Point(3, 3);
            this.grpAnschrift.Size = new System.Drawing.Size(290, 195);
            this.grpAnschrift.Name = "grpAnschrift";
            // The captions of the street and of PLZ / Ort, left of them as the name's (and so on the delivery address tab).
            Beschriftungen.Add(new object[] { this.grpAnschrift, "Straße", 6, 146 }, new object[] { this.grpAnschrift, "PLZ / Ort", 6, 168 },
                new object[] { this.splitContainer4.Panel1, "Straße", 6, 146 }, new object[] { this.splitContainer4.Panel1, "PLZ / Ort", 6, 168 });
            this.grpAnschrift.Leave += new System.EventHandler(this.grpAnschrift_Leave);
            // 
            // lblAnrede
            // 
            this.lblAnrede.Location = new System.Drawing.Point(6, 0);
            this.lblAnrede.Size = new System.Drawing.Size(50, 13);
            this.lblAnrede.Name = "lblAnrede";
            this.lblAnrede.Text = "Anrede";
            // 
            // cboAnrede
            // 
            this.cboAnrede.Location = new System.Drawing.Point(60, 3);
            this.cboAnrede.Size = new System.Drawing.Size(90, 21);
            this.cboAnrede.Name = "cboAnrede";
            // 
            // lblTitel
            // 
            this.lblTitel.Location = new System.Drawing.Point(150, 0);
            this.lblTitel.Size = new System.Drawing.Size(40, 13);
            this.lblTitel.Name = "lblTitel";
            this.lblTitel.Text = "Titel";
            // 
            // cboTitel
            // 
            this.cboTitel.Location = new System.Drawing.Point(190, 3);
            this.cboTitel.Size = new System.Drawing.Size(90, 21);
            this.cboTitel.Name = "cboTitel";
            // 
            // optFirmenkunde
            // 
            this.optFirmenkunde.Location = new System.Drawing.Point(6, 30);
            this.optFirmenkunde.Size = new System.Drawing.Size(100, 17);
            this.optFirmenkunde.Name = "optFirmenkunde";
            this.optFirmenkunde.Text = "Firmenkunde";
            this.optFirmenkunde.CheckedChanged += new System.EventHandler(this.optFirmenkunde_CheckedChanged);
            // 
            // txtKundenId
            // 
            this.txtKundenId.Location = new System.Drawing.Point(110, 28);
            this.txtKundenId.Size = new System.Drawing.Size(60, 20);
            this.txtKundenId.Name = "txtKundenId";
            this.txtKundenId.ReadOnly = true;
            // 
            // txtLieferId
            // 
            this.txtLieferId.Location = new System.Drawing.Point(175, 28);
            this.txtLieferId.Size = new System.Drawing.Size(60, 20);
            this.txtLieferId.Name = "txtLieferId";
            this.txtLieferId.ReadOnly = true;
            // 
            // lblVorname
            // 
            this.lblVorname.Location = new System.Drawing.Point(6, 80);
            this.lblVorname.Size = new System.Drawing.Size(70, 13);
            this.lblVorname.Name = "lblVorname";
            this.lblVorname.Text = "Vorname";
            // 
            // txtVorname
            // 
            this.txtVorname.Location = new System.Drawing.Point(80, 80);
            this.txtVorname.Size = new System.Drawing.Size(200, 20);
            this.txtVorname.Name = "txtVorname";
            // 
            // lblName
            // 
            this.lblName.Location = new System.Drawing.Point(6, 102);
            this.lblName.Size = new System.Drawing.Size(70, 13);
            this.lblName.Name = "lblName";
            this.lblName.Text = "Name";
            // 
            // txtName
            // 
            this.txtName.Location = new System.Drawing.Point(80, 102);
            this.txtName.Size = new System.Drawing.Size(200, 20);
            this.txtName.Name = "txtName";
            // 
            // lblName2
            // 
            this.lblName2.Location = new System.Drawing.Point(6, 124);
            this.lblName2.Size = new System.Drawing.Size(70, 13);
            this.lblName2.Name = "lblName2";
            this.lblName2.Text = "Name2";
            this.lblName2.Visible = false;
            // 
            // txtName2
            // 
            this.txtName2.Location = new System.Drawing.Point(80, 124);
            this.txtName2.Size = new System.Drawing.Size(200, 20);
            this.txtName2.Name = "txtName2";
            this.txtName2.Visible = false;
            // 
            // txtStrasse
            // 
            this.txtStrasse.Location = new System.Drawing.Point(80, 146);
            this.txtStrasse.Size = new System.Drawing.Size(200, 20);
            this.txtStrasse.Name = "txtStrasse";
            // 
            // txtPlz
            // 
            this.txtPlz.Location = new System.Drawing.Point(80, 168);
            this.txtPlz.Size = new System.Drawing.Size(50, 20);
            this.txtPlz.Name = "txtPlz";
            // 
            // txtOrt
            // 
            this.txtOrt.Location = new System.Drawing.Point(135, 168);
            this.txtOrt.Size = new System.Drawing.Size(145, 20);
            this.txtOrt.Name = "txtOrt";
            this.txtOrt.TextChanged += new System.EventHandler(this.txtOrt_TextChanged);
            // 
            // grpDaten
            // 
            this.grpDaten.Controls.Add(this.txtNummer);
            this.grpDaten.Controls.Add(this.txtrNummer);
            this.grpDaten.Controls.Add(this.pickerDatum);
            this.grpDaten.Controls.Add(this.picStatus);
            this.grpDaten.Controls.Add(this.cboStatus);
            this.grpDaten.Controls.Add(this.pickerddatum);
            this.grpDaten.Controls.Add(this.txtNummerAn);
            this.grpDaten.Controls.Add(this.pickerDatumAn);
            this.grpDaten.Controls.Add(this.picStatusAn);
            this.grpDaten.Controls.Add(this.cboStatusAn);
            this.grpDaten.Controls.Add(this.txtNummerAu);
            this.grpDaten.Controls.Add(this.pickerDatumAu);
            this.grpDaten.Controls.Add(this.picStatusAu);
            this.grpDaten.Controls.Add(this.cboStatusAu);
            this.grpDaten.Controls.Add(this.txtNummerLi);
            this.grpDaten.Controls.Add(this.pickerDatumLi);
            this.grpDaten.Controls.Add(this.picStatusLi);
            this.grpDaten.Controls.Add(this.cboStatusLi);
            this.grpDaten.Controls.Add(this.lblNummer);
            this.grpDaten.Controls.Add(this.lblStatus);
            this.grpDaten.Controls.Add(this.lblDruck);
            this.grpDaten.Controls.Add(this.lblAngebot);
            this.grpDaten.Controls.Add(this.lblAuftrag);
            this.grpDaten.Controls.Add(this.lblLieferschein);
            this.grpDaten.Location = new System.Drawing.Point(297, 3);
            this.grpDaten.Size = new System.Drawing.Size(345, 195);
            this.grpDaten.Name = "grpDaten";
            this.grpDaten.Text = "Rechnungsdaten";
            // 
            // txtNummer
            // 
            this.txtNummer.Location = new System.Drawing.Point(66, 20);
            this.txtNummer.Size = new System.Drawing.Size(36, 20);
            this.txtNummer.Name = "txtNummer";
            // 
            // txtrNummer
            // 
            this.txtrNummer.Location = new System.Drawing.Point(104, 20);
            this.txtrNummer.Size = new System.Drawing.Size(68, 20);
            this.txtrNummer.Name = "txtrNummer";
            // 
            // pickerDatum
            // 
            this.pickerDatum.Location = new System.Drawing.Point(174, 20);
            this.pickerDatum.Size = new System.Drawing.Size(112, 20);
            this.pickerDatum.Name = "pickerDatum";
            // 
            // picStatus
            // 
            this.picStatus.Location = new System.Drawing.Point(66, 46);
            this.picStatus.Size = new System.Drawing.Size(16, 20);
            this.picStatus.Name = "picStatus";
            // 
            // cboStatus
            // 
            this.cboStatus.Location = new System.Drawing.Point(84, 46);
            this.cboStatus.Size = new System.Drawing.Size(86, 20);
            this.cboStatus.Name = "cboStatus";
            this.cboStatus.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboStatus.SelectedIndexChanged += new System.EventHandler(this.cboStatus_SelectedIndexChanged_1);
            // 
            // pickerddatum
            // 
            this.pickerddatum.Location = new System.Drawing.Point(226, 46);
            this.pickerddatum.Size = new System.Drawing.Size(112, 20);
            this.pickerddatum.Name = "pickerddatum";
            this.pickerddatum.TextChanged += new System.EventHandler(this.pickerddatum_TextChanged);
            foreach (TextBox datum in new[] { this.pickerDatum, this.pickerddatum, this.pickerDatumAn, this.pickerDatumAu, this.pickerDatumLi })
                Datumsfeld(datum);
            // The linked offer's, order's and delivery note's states and dates are shown, not written back (they are not
            // stored with the invoice), nor is the print date, which printing sets: Mono validates every field on closing,
            // and an empty choice would keep the window open, an empty date would be written as the year 1.
            foreach (Control status in new Control[] { this.cboStatusAn, this.cboStatusAu, this.cboStatusLi, this.pickerDatumAn, this.pickerDatumAu, this.pickerDatumLi, this.pickerddatum })
                status.DataBindings.CollectionChanged += (s, e) => { if (e.Element is Binding) ((Binding)e.Element).DataSourceUpdateMode = DataSourceUpdateMode.Never; };
            // The terms and the clerk are written when they are chosen: Mono writes an id missing from the list (none
            // chosen yet) back as empty whenever the field is validated, which marked a printed invoice changed.
            foreach (ComboBox wahl in new[] { this.cboLb, this.cboZb, this.cboSb })
                wahl.DataBindings.CollectionChanged += (s, e) => { if (e.Element is Binding) ((Binding)e.Element).DataSourceUpdateMode = DataSourceUpdateMode.OnPropertyChanged; };
            // A new invoice's customer ids are empty and are written back so: Mono validates every
            // field when the window closes, and one it can't write back keeps the window open.
            foreach (TextBox kunde in new[] { this.txtKundenId, this.txtLieferId })
                kunde.DataBindings.CollectionChanged += (s, e) => { if (e.Element is Binding) ((Binding)e.Element).Parse += (b, p) => { if (Equals(p.Value, "")) p.Value = DBNull.Value; }; };
            // Save sets these and then ends the edit, which under Mono takes no value from the controls.
            foreach (TextBox nummer in new[] { this.txtNummer, this.txtrNummer })
                nummer.DataBindings.CollectionChanged += (s, e) => { if (e.Element is Binding) ((Binding)e.Element).DataSourceUpdateMode = DataSourceUpdateMode.OnPropertyChanged; };
            // 
            // txtNummerAn
            // 
            this.txtNummerAn.Location = new System.Drawing.Point(66, 72);
            this.txtNummerAn.Size = new System.Drawing.Size(70, 20);
            this.txtNummerAn.Name = "txtNummerAn";
            this.txtNummerAn.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.txtNummerAn_MouseDoubleClick);
            // 
            // pickerDatumAn
            // 
            this.pickerDatumAn.Location = new System.Drawing.Point(138, 72);
            this.pickerDatumAn.Size = new System.Drawing.Size(112, 20);
            this.pickerDatumAn.Name = "pickerDatumAn";
            this.pickerDatumAn.TextChanged += new System.EventHandler(this.pickerDatumAn_TextChanged);
            // 
            // picStatusAn
            // 
            this.picStatusAn.Location = new System.Drawing.Point(252, 72);
            this.picStatusAn.Size = new System.Drawing.Size(16, 20);
            this.picStatusAn.Name = "picStatusAn";
            // 
            // cboStatusAn
            // 
            this.cboStatusAn.Location = new System.Drawing.Point(270, 72);
            this.cboStatusAn.Size = new System.Drawing.Size(70, 20);
            this.cboStatusAn.Name = "cboStatusAn";
            this.cboStatusAn.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            // 
            // txtNummerAu
            // 
            this.txtNummerAu.Location = new System.Drawing.Point(66, 98);
            this.txtNummerAu.Size = new System.Drawing.Size(70, 20);
            this.txtNummerAu.Name = "txtNummerAu";
            this.txtNummerAu.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.txtNummerAu_MouseDoubleClick);
            // 
            // pickerDatumAu
            // 
            this.pickerDatumAu.Location = new System.Drawing.Point(138, 98);
            this.pickerDatumAu.Size = new System.Drawing.Size(112, 20);
            this.pickerDatumAu.Name = "pickerDatumAu";
            this.pickerDatumAu.TextChanged += new System.EventHandler(this.pickerDatumAu_TextChanged);
            // 
            // picStatusAu
            // 
            this.picStatusAu.Location = new System.Drawing.Point(252, 98);
            this.picStatusAu.Size = new System.Drawing.Size(16, 20);
            this.picStatusAu.Name = "picStatusAu";
            // 
            // cboStatusAu
            // 
            this.cboStatusAu.Location = new System.Drawing.Point(270, 98);
            this.cboStatusAu.Size = new System.Drawing.Size(70, 20);
            this.cboStatusAu.Name = "cboStatusAu";
            this.cboStatusAu.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            // 
            // txtNummerLi
            // 
            this.txtNummerLi.Location = new System.Drawing.Point(66, 124);
            this.txtNummerLi.Size = new System.Drawing.Size(70, 20);
            this.txtNummerLi.Name = "txtNummerLi";
            this.txtNummerLi.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.txtNummerLi_MouseDoubleClick);
            // 
            // pickerDatumLi
            // 
            this.pickerDatumLi.Location = new System.Drawing.Point(138, 124);
            this.pickerDatumLi.Size = new System.Drawing.Size(112, 20);
            this.pickerDatumLi.Name = "pickerDatumLi";
            // 
            // picStatusLi
            // 
            this.picStatusLi.Location = new System.Drawing.Point(252, 124);
            this.picStatusLi.Size = new System.Drawing.Size(16, 20);
            this.picStatusLi.Name = "picStatusLi";
            // 
            // cboStatusLi
            // 
            this.cboStatusLi.Location = new System.Drawing.Point(270, 124);
            this.cboStatusLi.Size = new System.Drawing.Size(70, 20);
            this.cboStatusLi.Name = "cboStatusLi";
            this.cboStatusLi.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            // 
            // groupBox4
            // 
            this.groupBox4.Controls.Add(this.cboLb);
            this.groupBox4.Controls.Add(this.cboLb1);
            this.groupBox4.Controls.Add(this.cboZb);
            this.groupBox4.Controls.Add(this.cboZb1);
            this.groupBox4.Controls.Add(this.cboSb);
            this.groupBox4.Controls.Add(this.cboAn);
            this.groupBox4.Controls.Add(this.lblLb);
            this.groupBox4.Controls.Add(this.lblZb);
            this.groupBox4.Controls.Add(this.lblSb);
            this.groupBox4.Controls.Add(this.lblAn);
            this.groupBox4.Location = new System.Drawing.Point(646, 3);
            this.groupBox4.Size = new System.Drawing.Size(249, 195);
            this.groupBox4.Name = "groupBox4";
            this.groupBox4.Text = "Bedingungen";
            // 
            // cboLb
            // 
            this.cboLb.Location = new System.Drawing.Point(70, 20);
            this.cboLb.Size = new System.Drawing.Size(85, 21);
            this.cboLb.Name = "cboLb";
            // 
            // cboLb1
            // 
            this.cboLb1.Location = new System.Drawing.Point(158, 20);
            this.cboLb1.Size = new System.Drawing.Size(85, 21);
            this.cboLb1.Name = "cboLb1";
            // 
            // cboZb
            // 
            this.cboZb.Location = new System.Drawing.Point(70, 46);
            this.cboZb.Size = new System.Drawing.Size(85, 21);
            this.cboZb.Name = "cboZb";
            // 
            // cboZb1
            // 
            this.cboZb1.Location = new System.Drawing.Point(158, 46);
            this.cboZb1.Size = new System.Drawing.Size(85, 21);
            this.cboZb1.Name = "cboZb1";
            // 
            // cboSb
            // 
            this.cboSb.Location = new System.Drawing.Point(70, 72);
            this.cboSb.Size = new System.Drawing.Size(173, 21);
            this.cboSb.Name = "cboSb";
            this.cboSb.SelectedIndexChanged += new System.EventHandler(this.cboSb_SelectedIndexChanged);
            // 
            // cboAn
            // 
            this.cboAn.Location = new System.Drawing.Point(70, 98);
            this.cboAn.Size = new System.Drawing.Size(173, 21);
            this.cboAn.Name = "cboAn";
            // 
            // lblNummer
            // 
            this.lblNummer.AutoSize = true;
            this.lblNummer.Location = new System.Drawing.Point(6, 23);
            this.lblNummer.Name = "lblNummer";
            this.lblNummer.Text = "Rechnung";
            // 
            // lblStatus
            // 
            this.lblStatus.AutoSize = true;
            this.lblStatus.Location = new System.Drawing.Point(6, 49);
            this.lblStatus.Name = "lblStatus";
            this.lblStatus.Text = "Status";
            // 
            // lblDruck
            // 
            this.lblDruck.AutoSize = true;
            this.lblDruck.Location = new System.Drawing.Point(174, 49);
            this.lblDruck.Name = "lblDruck";
            this.lblDruck.Text = "Druck";
            // 
            // lblAngebot
            // 
            this.lblAngebot.AutoSize = true;
            this.lblAngebot.Location = new System.Drawing.Point(6, 75);
            this.lblAngebot.Name = "lblAngebot";
            this.lblAngebot.Text = "Angebot";
            // 
            // lblAuftrag
            // 
            this.lblAuftrag.AutoSize = true;
            this.lblAuftrag.Location = new System.Drawing.Point(6, 101);
            this.lblAuftrag.Name = "lblAuftrag";
            this.lblAuftrag.Text = "Auftrag";
            // 
            // lblLieferschein
            // 
            this.lblLieferschein.AutoSize = true;
            this.lblLieferschein.Location = new System.Drawing.Point(6, 127);
            this.lblLieferschein.Name = "lblLieferschein";
            this.lblLieferschein.Text = "Lieferschein";
            // 
            // lblLb
            // 
            this.lblLb.AutoSize = true;
            this.lblLb.Location = new System.Drawing.Point(6, 23);
            this.lblLb.Name = "lblLb";
            this.lblLb.Text = "Lieferung";
            // 
            // lblZb
            // 
            this.lblZb.AutoSize = true;
            this.lblZb.Location = new System.Drawing.Point(6, 49);
            this.lblZb.Name = "lblZb";
            this.lblZb.Text = "Zahlung";
            // 
            // lblSb
            // 
            this.lblSb.AutoSize = true;
            this.lblSb.Location = new System.Drawing.Point(6, 75);
            this.lblSb.Name = "lblSb";
            this.lblSb.Text = "Bearbeiter";
            // 
            // lblAn
            // 
            this.lblAn.AutoSize = true;
            this.lblAn.Location = new System.Drawing.Point(6, 101);
            this.lblAn.Name = "lblAn";
            this.lblAn.Text = "Ansprechp.";
            // 
            // lblSummeBrutto
            // 
            this.lblSummeBrutto.AutoSize = true;
            this.lblSummeBrutto.Location = new System.Drawing.Point(6, 6);
            this.lblSummeBrutto.Name = "lblSummeBrutto";
            this.lblSummeBrutto.Text = "Summe Brutto";
            // 
            // lblDateTimePicker1
            // 
            this.lblDateTimePicker1.AutoSize = true;
            this.lblDateTimePicker1.Location = new System.Drawing.Point(630, 33);
            this.lblDateTimePicker1.Name = "lblDateTimePicker1";
            this.lblDateTimePicker1.Text = "Datum";
            // 
            // lblTextBox7
            // 
            this.lblTextBox7.AutoSize = true;
            this.lblTextBox7.Location = new System.Drawing.Point(630, 59);
            this.lblTextBox7.Name = "lblTextBox7";
            this.lblTextBox7.Text = "Betrag";
            // 
            // lblTextBox2
            // 
            this.lblTextBox2.AutoSize = true;
            this.lblTextBox2.Location = new System.Drawing.Point(630, 137);
            this.lblTextBox2.Name = "lblTextBox2";
            this.lblTextBox2.Text = "Offen";
            // 
            // lblTextBox3
            // 
            this.lblTextBox3.AutoSize = true;
            this.lblTextBox3.Location = new System.Drawing.Point(630, 163);
            this.lblTextBox3.Name = "lblTextBox3";
            this.lblTextBox3.Text = "Bezahlt";
            // 
            // lblTxtbar
            // 
            this.lblTxtbar.AutoSize = true;
            this.lblTxtbar.Location = new System.Drawing.Point(630, 189);
            this.lblTxtbar.Name = "lblTxtbar";
            this.lblTxtbar.Text = "Barbetrag";
            // 
            // lblTxtdifferenz
            // 
            this.lblTxtdifferenz.AutoSize = true;
            this.lblTxtdifferenz.Location = new System.Drawing.Point(630, 215);
            this.lblTxtdifferenz.Name = "lblTxtdifferenz";
            this.lblTxtdifferenz.Text = "Differenz";
            // 
            // lblTxtIstbetragskonto
            // 
            this.lblTxtIstbetragskonto.AutoSize = true;
            this.lblTxtIstbetragskonto.Location = new System.Drawing.Point(630, 241);
            this.lblTxtIstbetragskonto.Name = "lblTxtIstbetragskonto";
            this.lblTxtIstbetragskonto.Text = "Skontobetrag";
            // 
            // lblTxtIstSumBrutto
            // 
            this.lblTxtIstSumBrutto.AutoSize = true;
            this.lblTxtIstSumBrutto.Location = new System.Drawing.Point(630, 267);
            this.lblTxtIstSumBrutto.Name = "lblTxtIstSumBrutto";
            this.lblTxtIstSumBrutto.Text = "Brutto Skonto";
            // 
            // lblTxtIstSkonto
            // 
            this.lblTxtIstSkonto.AutoSize = true;
            this.lblTxtIstSkonto.Location = new System.Drawing.Point(630, 293);
            this.lblTxtIstSkonto.Name = "lblTxtIstSkonto";
            this.lblTxtIstSkonto.Text = "Skonto %";
            // 
            // lblTxtIstdatumskonto
            // 
            this.lblTxtIstdatumskonto.AutoSize = true;
            this.lblTxtIstdatumskonto.Location = new System.Drawing.Point(630, 319);
            this.lblTxtIstdatumskonto.Name = "lblTxtIstdatumskonto";
            this.lblTxtIstdatumskonto.Text = "Skonto bis";
            // 
            // lblTxtIstDBProz
            // 
            this.lblTxtIstDBProz.AutoSize = true;
            this.lblTxtIstDBProz.Location = new System.Drawing.Point(630, 345);
            this.lblTxtIstDBProz.Name = "lblTxtIstDBProz";
            this.lblTxtIstDBProz.Text = "Zahlungsziel";
            // 
            // tabControl1
            // 
            this.tabControl1.Controls.Add(this.tabPage1);
            this.tabControl1.Controls.Add(this.tabPage2);
            this.tabControl1.Controls.Add(this.tabPage3);
            this.tabControl1.Controls.Add(this.tabPage4);
            this.tabControl1.Controls.Add(this.tabPage5);
            this.tabControl1.Controls.Add(this.tabPage6);
            this.tabControl1.Controls.Add(this.tabPage7);
            this.tabControl1.Controls.Add(this.tabPage8);
            this.tabControl1.Controls.Add(this.tabPage9);
            this.tabControl1.Location = new System.Drawing.Point(3, 204);
            this.tabControl1.Size = new System.Drawing.Size(1074, 488);
            this.tabControl1.Name = "tabControl1";
            this.tabControl1.SelectedIndexChanged += new System.EventHandler(this.tabControl1_SelectedIndexChanged);
            this.tabControl1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            // 
            // tabPage1
            // 
            this.tabPage1.Controls.Add(this.gridDetails);
            this.tabPage1.Controls.Add(this.pnlSumme);
            this.tabPage1.Location = new System.Drawing.Point(4, 22);
            this.tabPage1.Size = new System.Drawing.Size(1062, 454);
            this.tabPage1.Name = "tabPage1";
            this.tabPage1.Text = "Positionen";
            // 
            // tabPage2
            // 
            this.tabPage2.Controls.Add(this.toolStrip13);
            this.tabPage2.Controls.Add(this.txtVorwort);
            this.tabPage2.Controls.Add(this.toolStrip3);
            this.tabPage2.Controls.Add(this.txtNachwort);
            this.tabPage2.Controls.Add(this.txtexterne);
            this.tabPage2.Controls.Add(this.txtprovision);
            this.tabPage2.Controls.Add(this.dateTimeliefer);
            this.tabPage2.Controls.Add(this.radioButtongepruft);
            this.tabPage2.Controls.Add(this.optMonat);
            this.tabPage2.Controls.Add(this.datumbeginn);
            this.tabPage2.Controls.Add(this.datumende);
            this.tabPage2.Controls.Add(this.txtruck1);
            this.tabPage2.Controls.Add(this.txtindex);
            this.tabPage2.Controls.Add(this.txtindexneu);
            this.tabPage2.Controls.Add(this.txtindexneuv);
            this.tabPage2.Controls.Add(this.checkBox2);
            this.tabPage2.Controls.Add(this.button12);
            this.tabPage2.Controls.Add(this.gbSerienrechnung);
            this.tabPage2.Location = new System.Drawing.Point(4, 22);
            this.tabPage2.Size = new System.Drawing.Size(1062, 454);
            this.tabPage2.Name = "tabPage2";
            this.tabPage2.Text = "Zusatzinfos";
            // 
            // tabPage3
            // 
            this.tabPage3.Controls.Add(this.toolStrip7);
            this.tabPage3.Controls.Add(this.gridbezahl);
            this.tabPage3.Controls.Add(this.groupBox1);
            this.tabPage3.Controls.Add(this.groupBox2);
            this.tabPage3.Controls.Add(this.dateTimePicker1);
            this.tabPage3.Controls.Add(this.textBox7);
            this.tabPage3.Controls.Add(this.btnErzeugen);
            this.tabPage3.Controls.Add(this.button5);
            this.tabPage3.Controls.Add(this.label16);
            this.tabPage3.Controls.Add(this.textBox2);
            this.tabPage3.Controls.Add(this.textBox3);
            this.tabPage3.Controls.Add(this.txtbar);
            this.tabPage3.Controls.Add(this.txtdifferenz);
            this.tabPage3.Controls.Add(this.txtIstbetragskonto);
            this.tabPage3.Controls.Add(this.txtIstSumBrutto);
            this.tabPage3.Controls.Add(this.txtIstSkonto);
            this.tabPage3.Controls.Add(this.txtIstdatumskonto);
            this.tabPage3.Controls.Add(this.txtIstDBProz);
            this.tabPage3.Controls.Add(this.lblDateTimePicker1);
            this.tabPage3.Controls.Add(this.lblTextBox7);
            this.tabPage3.Controls.Add(this.lblTextBox2);
            this.tabPage3.Controls.Add(this.lblTextBox3);
            this.tabPage3.Controls.Add(this.lblTxtbar);
            this.tabPage3.Controls.Add(this.lblTxtdifferenz);
            this.tabPage3.Controls.Add(this.lblTxtIstbetragskonto);
            this.tabPage3.Controls.Add(this.lblTxtIstSumBrutto);
            this.tabPage3.Controls.Add(this.lblTxtIstSkonto);
            this.tabPage3.Controls.Add(this.lblTxtIstdatumskonto);
            this.tabPage3.Controls.Add(this.lblTxtIstDBProz);
            this.tabPage3.Location = new System.Drawing.Point(4, 22);
            this.tabPage3.Size = new System.Drawing.Size(1062, 454);
            this.tabPage3.Name = "tabPage3";
            this.tabPage3.Text = "Zahlungseingang";
            // 
            // tabPage4
            // 
            this.tabPage4.Controls.Add(this.optFirmenkundek);
            this.tabPage4.Controls.Add(this.lblAnredek);
            this.tabPage4.Controls.Add(this.cboAnredek);
            this.tabPage4.Controls.Add(this.lblTitelk);
            this.tabPage4.Controls.Add(this.cbotitelk);
            this.tabPage4.Controls.Add(this.lblVornamek);
            this.tabPage4.Controls.Add(this.txtVornamek);
            this.tabPage4.Controls.Add(this.lblName2k);
            this.tabPage4.Controls.Add(this.txtName2k);
            this.tabPage4.Controls.Add(this.txtStrassek);
            this.tabPage4.Controls.Add(this.txtPlzk);
            this.tabPage4.Controls.Add(this.txtOrtk);
            this.tabPage4.Controls.Add(this.txtLand);
            this.tabPage4.Controls.Add(this.txtTelefon1);
            this.tabPage4.Controls.Add(this.button6);
            this.tabPage4.Controls.Add(this.txtTelefon2);
            this.tabPage4.Controls.Add(this.button2);
            this.tabPage4.Controls.Add(this.txtTelefon3);
            this.tabPage4.Controls.Add(this.button1);
            this.tabPage4.Controls.Add(this.c);
            this.tabPage4.Controls.Add(this.txtEmail2);
            this.tabPage4.Controls.Add(this.txtUId);
            this.tabPage4.Controls.Add(this.chkNettorechnung);
            this.tabPage4.Controls.Add(this.button21);
            this.tabPage4.Location = new System.Drawing.Point(4, 22);
            this.tabPage4.Size = new System.Drawing.Size(1062, 454);
            this.tabPage4.Name = "tabPage4";
            this.tabPage4.Text = "Kundendetails";
            // 
            // tabPage5
            // 
            this.tabPage5.Controls.Add(this.AnsprechpartnerGrid);
            this.tabPage5.Location = new System.Drawing.Point(4, 22);
            this.tabPage5.Size = new System.Drawing.Size(1062, 454);
            this.tabPage5.Name = "tabPage5";
            this.tabPage5.Text = "Ansprechpartner";
            // 
            // tabPage6
            // 
            this.tabPage6.Controls.Add(this.splitContainer4);
            this.tabPage6.Location = new System.Drawing.Point(4, 22);
            this.tabPage6.Size = new System.Drawing.Size(1062, 454);
            this.tabPage6.Name = "tabPage6";
            this.tabPage6.Text = "Lieferanschrift";
            // 
            // tabPage7
            // 
            this.tabPage7.Controls.Add(this.gridDaten);
            this.tabPage7.Controls.Add(this.toolStrip9);
            this.tabPage7.Location = new System.Drawing.Point(4, 22);
            this.tabPage7.Size = new System.Drawing.Size(1062, 454);
            this.tabPage7.Name = "tabPage7";
            this.tabPage7.Text = "Rechnung weiterverarbeiten";
            // 
            // tabPage8
            // 
            this.tabPage8.Controls.Add(this.datadocument);
            this.tabPage8.Controls.Add(this.toolStrip8);
            this.tabPage8.Location = new System.Drawing.Point(4, 22);
            this.tabPage8.Size = new System.Drawing.Size(1062, 454);
            this.tabPage8.Name = "tabPage8";
            this.tabPage8.Text = "Dokumente";
            // 
            // tabPage9
            // 
            this.tabPage9.Controls.Add(this.datagriddoc);
            this.tabPage9.Controls.Add(this.Erst);
            this.tabPage9.Location = new System.Drawing.Point(4, 22);
            this.tabPage9.Size = new System.Drawing.Size(1062, 454);
            this.tabPage9.Name = "tabPage9";
            this.tabPage9.Text = "Dokument versendet";
            // 
            // gridDetails
            // 
            this.gridDetails.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gridDetails.Name = "gridDetails";
            // The invoice's positions are typed in: rows may be added and deleted.
            this.gridDetails.ReadOnly = false;
            this.gridDetails.Load += new System.EventHandler(this.gridDetails_Load);
            this.gridDetails.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.gridDetails_KeyPress);
            this.gridDetails.NewSum += new TeldaTec.Win.aNewSumHandler(this.gridDetails_NewSum);
            this.gridDetails.DirtyChanged += new TeldaTec.Win.aDirtyChangedHandler(this.gridDetails_DirtyChanged);
            // 
            // toolStrip13
            // 
            this.toolStrip13.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripgut});
            this.toolStrip13.Name = "toolStrip13";
            this.toolStrip13.Dock = System.Windows.Forms.DockStyle.None;
            this.toolStrip13.Location = new System.Drawing.Point(3, 3);
            // 
            // toolStripgut
            // 
            this.toolStripgut.Name = "toolStripgut";
            // 
            // txtVorwort
            // 
            this.txtVorwort.Location = new System.Drawing.Point(3, 30);
            this.txtVorwort.Size = new System.Drawing.Size(520, 120);
            this.txtVorwort.Name = "txtVorwort";
            this.txtVorwort.Multiline = true;
            this.txtVorwort.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            // 
            // toolStrip3
            // 
            this.toolStrip3.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.txttextbaustein,
            this.toolStripButton16,
            this.toolStripButton15});
            this.toolStrip3.Name = "toolStrip3";
            this.toolStrip3.Dock = System.Windows.Forms.DockStyle.None;
            this.toolStrip3.Location = new System.Drawing.Point(3, 156);
            // 
            // txttextbaustein
            // 
            this.txttextbaustein.Name = "txttextbaustein";
            this.txttextbaustein.SelectedIndexChanged += new System.EventHandler(this.txttextbaustein_SelectedIndexChanged);
            this.txttextbaustein.DropDown += new System.EventHandler(this.txttextbaustein_DropDown);
            // 
            // toolStripButton16
            // 
            this.toolStripButton16.Name = "toolStripButton16";
            this.toolStripButton16.Text = "Textbaustein speichern";
            this.toolStripButton16.Click += new System.EventHandler(this.toolStripButton16_Click);
            // 
            // toolStripButton15
            // 
            this.toolStripButton15.Name = "toolStripButton15";
            this.toolStripButton15.Text = "Textbaustein löschen";
            this.toolStripButton15.Click += new System.EventHandler(this.toolStripButton15_Click);
            // 
            // txtNachwort
            // 
            this.txtNachwort.Location = new System.Drawing.Point(3, 183);
            this.txtNachwort.Size = new System.Drawing.Size(520, 120);
            this.txtNachwort.Name = "txtNachwort";
            this.txtNachwort.Multiline = true;
            this.txtNachwort.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            // 
            // txtexterne
            // 
            this.txtexterne.Location = new System.Drawing.Point(540, 22);
            this.txtexterne.Size = new System.Drawing.Size(200, 20);
            this.txtexterne.Name = "txtexterne";
            // 
            // txtprovision
            // 
            this.txtprovision.Location = new System.Drawing.Point(540, 48);
            this.txtprovision.Size = new System.Drawing.Size(200, 20);
            this.txtprovision.Name = "txtprovision";
            // 
            // dateTimeliefer
            // 
            this.dateTimeliefer.Location = new System.Drawing.Point(540, 74);
            this.dateTimeliefer.Size = new System.Drawing.Size(200, 20);
            this.dateTimeliefer.Name = "dateTimeliefer";
            this.dateTimeliefer.Format = System.Windows.Forms.DateTimePickerFormat.Short;
            // 
            // radioButtongepruft
            // 
            this.radioButtongepruft.Location = new System.Drawing.Point(540, 100);
            this.radioButtongepruft.Size = new System.Drawing.Size(200, 17);
            this.radioButtongepruft.Name = "radioButtongepruft";
            this.radioButtongepruft.Text = "geprüft";
            // 
            // optMonat
            // 
            this.optMonat.Location = new System.Drawing.Point(540, 126);
            this.optMonat.Size = new System.Drawing.Size(200, 17);
            this.optMonat.Name = "optMonat";
            this.optMonat.Text = "Monatsrechnung";
            // 
            // datumbeginn
            // 
            this.datumbeginn.Location = new System.Drawing.Point(540, 152);
            this.datumbeginn.Size = new System.Drawing.Size(200, 20);
            this.datumbeginn.Name = "datumbeginn";
            this.datumbeginn.Format = System.Windows.Forms.DateTimePickerFormat.Short;
            // 
            // datumende
            // 
            this.datumende.Location = new System.Drawing.Point(540, 178);
            this.datumende.Size = new System.Drawing.Size(200, 20);
            this.datumende.Name = "datumende";
            this.datumende.Format = System.Windows.Forms.DateTimePickerFormat.Short;
            // 
            // txtruck1
            // 
            this.txtruck1.Location = new System.Drawing.Point(540, 204);
            this.txtruck1.Size = new System.Drawing.Size(200, 20);
            this.txtruck1.Name = "txtruck1";
            // 
            // txtindex
            // 
            this.txtindex.Location = new System.Drawing.Point(540, 230);
            this.txtindex.Size = new System.Drawing.Size(200, 20);
            this.txtindex.Name = "txtindex";
            // 
            // txtindexneu
            // 
            this.txtindexneu.Location = new System.Drawing.Point(755, 22);
            this.txtindexneu.Size = new System.Drawing.Size(200, 20);
            this.txtindexneu.Name = "txtindexneu";
            // 
            // txtindexneuv
            // 
            this.txtindexneuv.Location = new System.Drawing.Point(755, 48);
            this.txtindexneuv.Size = new System.Drawing.Size(200, 20);
            this.txtindexneuv.Name = "txtindexneuv";
            // 
            // checkBox2
            // 
            this.checkBox2.Location = new System.Drawing.Point(755, 74);
            this.checkBox2.Size = new System.Drawing.Size(200, 17);
            this.checkBox2.Name = "checkBox2";
            this.checkBox2.Text = "checkBox2";
            this.checkBox2.Visible = false;
            this.checkBox2.CheckedChanged += new System.EventHandler(this.checkBox2_CheckedChanged);
            // 
            // button12
            // 
            this.button12.Location = new System.Drawing.Point(755, 100);
            this.button12.Size = new System.Drawing.Size(110, 23);
            this.button12.Name = "button12";
            this.button12.Text = "button12";
            this.button12.Visible = false;
            this.button12.Click += new System.EventHandler(this.button12_Click);
            // 
            // gbSerienrechnung
            // 
            this.gbSerienrechnung.Controls.Add(this.button13);
            this.gbSerienrechnung.Controls.Add(this.checkBoxemaiol);
            this.gbSerienrechnung.Controls.Add(this.textBox22);
            this.gbSerienrechnung.Location = new System.Drawing.Point(540, 265);
            this.gbSerienrechnung.Size = new System.Drawing.Size(230, 110);
            this.gbSerienrechnung.Name = "gbSerienrechnung";
            this.gbSerienrechnung.Text = "Serienrechnung";
            // 
            // button13
            // 
            this.button13.Location = new System.Drawing.Point(6, 22);
            this.button13.Size = new System.Drawing.Size(110, 23);
            this.button13.Name = "button13";
            this.button13.Text = "Serienrechnung";
            this.button13.Click += new System.EventHandler(this.button13_Click);
            // 
            // checkBoxemaiol
            // 
            this.checkBoxemaiol.Location = new System.Drawing.Point(6, 48);
            this.checkBoxemaiol.Size = new System.Drawing.Size(200, 17);
            this.checkBoxemaiol.Name = "checkBoxemaiol";
            this.checkBoxemaiol.Text = "Monatsrechnung";
            // 
            // textBox22
            // 
            this.textBox22.Location = new System.Drawing.Point(6, 74);
            this.textBox22.Size = new System.Drawing.Size(200, 20);
            this.textBox22.Name = "textBox22";
            // 
            // toolStrip7
            // 
            this.toolStrip7.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripButton4,
            this.toolStripButton18});
            this.toolStrip7.Name = "toolStrip7";
            // 
            // toolStripButton4
            // 
            this.toolStripButton4.Name = "toolStripButton4";
            this.toolStripButton4.Text = "Zahlung löschen";
            this.toolStripButton4.Click += new System.EventHandler(this.toolStripButton4_Click);
            // 
            // toolStripButton18
            // 
            this.toolStripButton18.Name = "toolStripButton18";
            this.toolStripButton18.Text = "Zahlung ändern";
            this.toolStripButton18.Click += new System.EventHandler(this.toolStripButton18_Click);
            // 
            // gridbezahl
            // 
            this.gridbezahl.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            new System.Windows.Forms.DataGridViewTextBoxColumn() { Name = "colId", HeaderText = "Id", DataPropertyName = "Id", Visible = false },
            new System.Windows.Forms.DataGridViewTextBoxColumn() { Name = "colDatum", HeaderText = "Datum", DataPropertyName = "Datum" },
            new System.Windows.Forms.DataGridViewTextBoxColumn() { Name = "colZahlungsart", HeaderText = "Zahlungsart", DataPropertyName = "Zahlungsart" },
            new System.Windows.Forms.DataGridViewTextBoxColumn() { Name = "colZahlungsbetrag", HeaderText = "Zahlungsbetrag", DataPropertyName = "Zahlungsbetrag" },
            new System.Windows.Forms.DataGridViewTextBoxColumn() { Name = "colRechnungsbetrag", HeaderText = "Rechnungsbetrag", DataPropertyName = "Rechnungsbetrag" },
            new System.Windows.Forms.DataGridViewTextBoxColumn() { Name = "colgeschenkt", HeaderText = "geschenkt", DataPropertyName = "geschenkt" }});
            this.gridbezahl.Location = new System.Drawing.Point(3, 30);
            this.gridbezahl.Size = new System.Drawing.Size(400, 200);
            this.gridbezahl.Name = "gridbezahl";
            this.gridbezahl.AllowUserToAddRows = false;
            this.gridbezahl.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.optBar);
            this.groupBox1.Controls.Add(this.optBank);
            this.groupBox1.Location = new System.Drawing.Point(410, 30);
            this.groupBox1.Size = new System.Drawing.Size(215, 70);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Text = "Zahlungsart";
            // 
            // optBar
            // 
            this.optBar.Location = new System.Drawing.Point(6, 22);
            this.optBar.Size = new System.Drawing.Size(200, 17);
            this.optBar.Name = "optBar";
            this.optBar.Text = "Bar";
            // 
            // optBank
            // 
            this.optBank.Location = new System.Drawing.Point(6, 48);
            this.optBank.Size = new System.Drawing.Size(200, 17);
            this.optBank.Name = "optBank";
            this.optBank.Text = "Bank";
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.raskonto);
            this.groupBox2.Controls.Add(this.rabetrag);
            this.groupBox2.Location = new System.Drawing.Point(410, 105);
            this.groupBox2.Size = new System.Drawing.Size(215, 70);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Text = "Betrag";
            // 
            // raskonto
            // 
            this.raskonto.Location = new System.Drawing.Point(6, 22);
            this.raskonto.Size = new System.Drawing.Size(200, 17);
            this.raskonto.Name = "raskonto";
            this.raskonto.Text = "Betrag abzüglich Skonto";
            this.raskonto.CheckedChanged += new System.EventHandler(this.raskonto_CheckedChanged);
            this.raskonto.Click += new System.EventHandler(this.raskonto_Click);
            // 
            // rabetrag
            // 
            this.rabetrag.Location = new System.Drawing.Point(6, 48);
            this.rabetrag.Size = new System.Drawing.Size(200, 17);
            this.rabetrag.Name = "rabetrag";
            this.rabetrag.Text = "Brutto Betrag";
            // 
            // dateTimePicker1
            // 
            this.dateTimePicker1.Location = new System.Drawing.Point(725, 30);
            this.dateTimePicker1.Size = new System.Drawing.Size(130, 20);
            this.dateTimePicker1.Name = "dateTimePicker1";
            this.dateTimePicker1.ValueChanged += new System.EventHandler(this.dateTimePicker1_ValueChanged);
            // 
            // textBox7
            // 
            this.textBox7.Location = new System.Drawing.Point(725, 56);
            this.textBox7.Size = new System.Drawing.Size(130, 20);
            this.textBox7.Name = "textBox7";
            this.textBox7.Text = "0";
            // 
            // btnErzeugen
            // 
            this.btnErzeugen.Location = new System.Drawing.Point(630, 82);
            this.btnErzeugen.Size = new System.Drawing.Size(110, 23);
            this.btnErzeugen.Name = "btnErzeugen";
            this.btnErzeugen.Text = "Zahlung buchen";
            this.btnErzeugen.Click += new System.EventHandler(this.btnErzeugen_Click);
            // 
            // button5
            // 
            this.button5.Location = new System.Drawing.Point(745, 82);
            this.button5.Size = new System.Drawing.Size(110, 23);
            this.button5.Name = "button5";
            this.button5.Text = "Teilzahlung";
            this.button5.Click += new System.EventHandler(this.button5_Click);
            // 
            // label16
            // 
            this.label16.Location = new System.Drawing.Point(630, 108);
            this.label16.Size = new System.Drawing.Size(225, 20);
            this.label16.Name = "label16";
            this.label16.Text = "";
            // 
            // textBox2
            // 
            this.textBox2.Location = new System.Drawing.Point(725, 134);
            this.textBox2.Size = new System.Drawing.Size(130, 20);
            this.textBox2.Name = "textBox2";
            // 
            // textBox3
            // 
            this.textBox3.Location = new System.Drawing.Point(725, 160);
            this.textBox3.Size = new System.Drawing.Size(130, 20);
            this.textBox3.Name = "textBox3";
            // 
            // txtbar
            // 
            this.txtbar.Location = new System.Drawing.Point(725, 186);
            this.txtbar.Size = new System.Drawing.Size(130, 20);
            this.txtbar.Name = "txtbar";
            // 
            // txtdifferenz
            // 
            this.txtdifferenz.Location = new System.Drawing.Point(725, 212);
            this.txtdifferenz.Size = new System.Drawing.Size(130, 20);
            this.txtdifferenz.Name = "txtdifferenz";
            // 
            // pnlSumme
            // 
            this.pnlSumme.Controls.Add(this.lblSummeBrutto);
            this.pnlSumme.Controls.Add(this.txtSummeBrutto);
            this.pnlSumme.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.pnlSumme.Name = "pnlSumme";
            this.pnlSumme.Size = new System.Drawing.Size(1062, 30);
            // 
            // txtSummeBrutto
            // 
            this.txtSummeBrutto.Location = new System.Drawing.Point(90, 4);
            this.txtSummeBrutto.Size = new System.Drawing.Size(100, 20);
            this.txtSummeBrutto.Name = "txtSummeBrutto";
            this.txtSummeBrutto.ReadOnly = true;
            this.txtSummeBrutto.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // txtIstbetragskonto
            // 
            this.txtIstbetragskonto.Location = new System.Drawing.Point(725, 238);
            this.txtIstbetragskonto.Size = new System.Drawing.Size(130, 20);
            this.txtIstbetragskonto.Name = "txtIstbetragskonto";
            // 
            // txtIstSumBrutto
            // 
            this.txtIstSumBrutto.Location = new System.Drawing.Point(725, 264);
            this.txtIstSumBrutto.Size = new System.Drawing.Size(130, 20);
            this.txtIstSumBrutto.Name = "txtIstSumBrutto";
            // 
            // txtIstSkonto
            // 
            this.txtIstSkonto.Location = new System.Drawing.Point(725, 290);
            this.txtIstSkonto.Size = new System.Drawing.Size(130, 20);
            this.txtIstSkonto.Name = "txtIstSkonto";
            // 
            // txtIstdatumskonto
            // 
            this.txtIstdatumskonto.Location = new System.Drawing.Point(725, 316);
            this.txtIstdatumskonto.Size = new System.Drawing.Size(130, 20);
            this.txtIstdatumskonto.Name = "txtIstdatumskonto";
            // 
            // txtIstDBProz
            // 
            this.txtIstDBProz.Location = new System.Drawing.Point(725, 342);
            this.txtIstDBProz.Size = new System.Drawing.Size(130, 20);
            this.txtIstDBProz.Name = "txtIstDBProz";
            // 
            // optFirmenkundek
            // 
            this.optFirmenkundek.Location = new System.Drawing.Point(6, 22);
            this.optFirmenkundek.Size = new System.Drawing.Size(200, 17);
            this.optFirmenkundek.Name = "optFirmenkundek";
            this.optFirmenkundek.Text = "Firmenkunde";
            this.optFirmenkundek.CheckedChanged += new System.EventHandler(this.optFirmenkundek_CheckedChanged);
            // 
            // lblAnredek
            // 
            this.lblAnredek.Location = new System.Drawing.Point(6, 48);
            this.lblAnredek.Size = new System.Drawing.Size(90, 13);
            this.lblAnredek.Name = "lblAnredek";
            this.lblAnredek.Text = "Anrede";
            // 
            // cboAnredek
            // 
            this.cboAnredek.Location = new System.Drawing.Point(6, 74);
            this.cboAnredek.Size = new System.Drawing.Size(200, 21);
            this.cboAnredek.Name = "cboAnredek";
            // 
            // lblTitelk
            // 
            this.lblTitelk.Location = new System.Drawing.Point(6, 100);
            this.lblTitelk.Size = new System.Drawing.Size(90, 13);
            this.lblTitelk.Name = "lblTitelk";
            this.lblTitelk.Text = "Titel";
            // 
            // cbotitelk
            // 
            this.cbotitelk.Location = new System.Drawing.Point(6, 126);
            this.cbotitelk.Size = new System.Drawing.Size(200, 21);
            this.cbotitelk.Name = "cbotitelk";
            // 
            // lblVornamek
            // 
            this.lblVornamek.Location = new System.Drawing.Point(6, 152);
            this.lblVornamek.Size = new System.Drawing.Size(90, 13);
            this.lblVornamek.Name = "lblVornamek";
            this.lblVornamek.Text = "Vorname";
            // 
            // txtVornamek
            // 
            this.txtVornamek.Location = new System.Drawing.Point(6, 178);
            this.txtVornamek.Size = new System.Drawing.Size(200, 20);
            this.txtVornamek.Name = "txtVornamek";
            // 
            // lblName2k
            // 
            this.lblName2k.Location = new System.Drawing.Point(6, 204);
            this.lblName2k.Size = new System.Drawing.Size(90, 13);
            this.lblName2k.Name = "lblName2k";
            this.lblName2k.Text = "Name 2";
            // 
            // txtName2k
            // 
            this.txtName2k.Location = new System.Drawing.Point(221, 22);
            this.txtName2k.Size = new System.Drawing.Size(200, 20);
            this.txtName2k.Name = "txtName2k";
            // 
            // txtStrassek
            // 
            this.txtStrassek.Location = new System.Drawing.Point(221, 48);
            this.txtStrassek.Size = new System.Drawing.Size(200, 20);
            this.txtStrassek.Name = "txtStrassek";
            // 
            // txtPlzk
            // 
            this.txtPlzk.Location = new System.Drawing.Point(221, 74);
            this.txtPlzk.Size = new System.Drawing.Size(44, 20);
            this.txtPlzk.Name = "txtPlzk";
            this.txtPlzk.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtPlzk_KeyDown);
            this.txtPlzk.KeyUp += new System.Windows.Forms.KeyEventHandler(this.txtPlzk_KeyUp);
            this.txtPlzk.Enter += new System.EventHandler(this.txtPlzk_Enter);
            this.txtPlzk.Leave += new System.EventHandler(this.txtPlzk_Leave);
            // 
            // txtOrtk
            // 
            this.txtOrtk.Location = new System.Drawing.Point(221, 100);
            this.txtOrtk.Size = new System.Drawing.Size(200, 20);
            this.txtOrtk.Name = "txtOrtk";
            this.txtOrtk.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtOrtk_KeyDown);
            // 
            // txtLand
            // 
            this.txtLand.Location = new System.Drawing.Point(221, 126);
            this.txtLand.Size = new System.Drawing.Size(200, 21);
            this.txtLand.Name = "txtLand";
            // 
            // txtTelefon1
            // 
            this.txtTelefon1.Location = new System.Drawing.Point(221, 152);
            this.txtTelefon1.Size = new System.Drawing.Size(200, 20);
            this.txtTelefon1.Name = "txtTelefon1";
            // 
            // button6
            // 
            this.button6.Location = new System.Drawing.Point(221, 178);
            this.button6.Size = new System.Drawing.Size(110, 23);
            this.button6.Name = "button6";
            this.button6.Text = "Anrufen";
            this.button6.Click += new System.EventHandler(this.button6_Click);
            // 
            // txtTelefon2
            // 
            this.txtTelefon2.Location = new System.Drawing.Point(221, 204);
            this.txtTelefon2.Size = new System.Drawing.Size(200, 20);
            this.txtTelefon2.Name = "txtTelefon2";
            // 
            // button2
            // 
            this.button2.Location = new System.Drawing.Point(436, 22);
            this.button2.Size = new System.Drawing.Size(110, 23);
            this.button2.Name = "button2";
            this.button2.Text = "Anrufen";
            this.button2.Click += new System.EventHandler(this.button2_Click);
            // 
            // txtTelefon3
            // 
            this.txtTelefon3.Location = new System.Drawing.Point(436, 48);
            this.txtTelefon3.Size = new System.Drawing.Size(200, 20);
            this.txtTelefon3.Name = "txtTelefon3";
            // 
            // button1
            // 
            this.button1.Location = new System.Drawing.Point(436, 74);
            this.button1.Size = new System.Drawing.Size(110, 23);
            this.button1.Name = "button1";
            this.button1.Text = "Anrufen";
            this.button1.Click += new System.EventHandler(this.button1_Click_1);
            // 
            // c
            // 
            this.c.Location = new System.Drawing.Point(436, 100);
            this.c.Size = new System.Drawing.Size(200, 20);
            this.c.Name = "c";
            this.c.Validating += new System.ComponentModel.CancelEventHandler(this.c_Validating);
            // 
            // txtEmail2
            // 
            this.txtEmail2.Location = new System.Drawing.Point(436, 126);
            this.txtEmail2.Size = new System.Drawing.Size(200, 20);
            this.txtEmail2.Name = "txtEmail2";
            this.txtEmail2.Validating += new System.ComponentModel.CancelEventHandler(this.txtEmail2_Validating);
            // 
            // txtUId
            // 
            this.txtUId.Location = new System.Drawing.Point(436, 152);
            this.txtUId.Size = new System.Drawing.Size(200, 20);
            this.txtUId.Name = "txtUId";
            this.txtUId.Leave += new System.EventHandler(this.txtUId_Leave);
            // 
            // chkNettorechnung
            // 
            this.chkNettorechnung.Location = new System.Drawing.Point(436, 178);
            this.chkNettorechnung.Size = new System.Drawing.Size(200, 17);
            this.chkNettorechnung.Name = "chkNettorechnung";
            this.chkNettorechnung.Text = "Nettorechnung";
            this.chkNettorechnung.Leave += new System.EventHandler(this.chkNettorechnung_Leave);
            // 
            // button21
            // 
            this.button21.Location = new System.Drawing.Point(436, 204);
            this.button21.Size = new System.Drawing.Size(110, 23);
            this.button21.Name = "button21";
            this.button21.Text = "UID übernehmen";
            this.button21.Click += new System.EventHandler(this.button21_Click);
            // 
            // AnsprechpartnerGrid
            // 
            this.AnsprechpartnerGrid.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            new System.Windows.Forms.DataGridViewTextBoxColumn() { Name = "colId", HeaderText = "Id", DataPropertyName = "Id", Visible = false },
            new System.Windows.Forms.DataGridViewTextBoxColumn() { Name = "Kundeid", HeaderText = "KundenId", DataPropertyName = "KundenId", Visible = false },
            new System.Windows.Forms.DataGridViewTextBoxColumn() { Name = "colAnrede", HeaderText = "Anrede", DataPropertyName = "Anrede" },
            new System.Windows.Forms.DataGridViewTextBoxColumn() { Name = "colTitel", HeaderText = "Titel", DataPropertyName = "Titel" },
            new System.Windows.Forms.DataGridViewTextBoxColumn() { Name = "colVorname", HeaderText = "Vorname", DataPropertyName = "Vorname" },
            new System.Windows.Forms.DataGridViewTextBoxColumn() { Name = "colName", HeaderText = "Name", DataPropertyName = "Name" },
            new System.Windows.Forms.DataGridViewTextBoxColumn() { Name = "colFunktion", HeaderText = "Funktion", DataPropertyName = "Funktion" },
            new System.Windows.Forms.DataGridViewTextBoxColumn() { Name = "colTelefon1", HeaderText = "Telefon1", DataPropertyName = "Telefon1" },
            new System.Windows.Forms.DataGridViewImageColumn() { Name = "coltel1", HeaderText = "tel1" },
            new System.Windows.Forms.DataGridViewTextBoxColumn() { Name = "colTelefon2", HeaderText = "Telefon2", DataPropertyName = "Telefon2" },
            new System.Windows.Forms.DataGridViewImageColumn() { Name = "coltel2", HeaderText = "tel2" },
            new System.Windows.Forms.DataGridViewTextBoxColumn() { Name = "colAnmerkung", HeaderText = "Anmerkung", DataPropertyName = "Anmerkung" },
            new System.Windows.Forms.DataGridViewTextBoxColumn() { Name = "colEmail", HeaderText = "Email", DataPropertyName = "Email" },
            new System.Windows.Forms.DataGridViewImageColumn() { Name = "colemail1", HeaderText = "email1" }});
            this.AnsprechpartnerGrid.Dock = System.Windows.Forms.DockStyle.Fill;
            this.AnsprechpartnerGrid.Name = "AnsprechpartnerGrid";
            this.AnsprechpartnerGrid.CellFormatting += new System.Windows.Forms.DataGridViewCellFormattingEventHandler(this.AnsprechpartnerGrid_CellFormatting);
            this.AnsprechpartnerGrid.CellEnter += new System.Windows.Forms.DataGridViewCellEventHandler(this.AnsprechpartnerGrid_CellEnter);
            this.AnsprechpartnerGrid.Leave += new System.EventHandler(this.AnsprechpartnerGrid_Leave);
            // 
            // splitContainer4
            // 
            this.splitContainer4.Panel1.Controls.Add(this.lblAnredeL);
            this.splitContainer4.Panel1.Controls.Add(this.cboAnredeL);
            this.splitContainer4.Panel1.Controls.Add(this.lblTitelL);
            this.splitContainer4.Panel1.Controls.Add(this.cboTitelL);
            this.splitContainer4.Panel1.Controls.Add(this.linkLabel1);
            this.splitContainer4.Panel1.Controls.Add(this.optFirmenkundeL);
            this.splitContainer4.Panel1.Controls.Add(this.lblVornameL);
            this.splitContainer4.Panel1.Controls.Add(this.txtVornameL);
            this.splitContainer4.Panel1.Controls.Add(this.lblNameL);
            this.splitContainer4.Panel1.Controls.Add(this.txtNameL);
            this.splitContainer4.Panel1.Controls.Add(this.lblName2L);
            this.splitContainer4.Panel1.Controls.Add(this.txtName2L);
            this.splitContainer4.Panel1.Controls.Add(this.txtStrasseL);
            this.splitContainer4.Panel1.Controls.Add(this.txtPlzL);
            this.splitContainer4.Panel1.Controls.Add(this.txtOrtL);
            this.splitContainer4.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainer4.Name = "splitContainer4";
            this.splitContainer4.Panel1.Paint += new System.Windows.Forms.PaintEventHandler(this.splitContainer4_Panel1_Paint);
            // 
            // lblAnredeL
            // 
            this.lblAnredeL.Location = new System.Drawing.Point(6, 0);
            this.lblAnredeL.Size = new System.Drawing.Size(50, 13);
            this.lblAnredeL.Name = "lblAnredeL";
            this.lblAnredeL.AutoSize = true;
            this.lblAnredeL.Text = "Anrede";
            this.lblAnredeL.Click += new System.EventHandler(this.lblAnredeL_Click);
            // 
            // cboAnredeL
            // 
            this.cboAnredeL.Location = new System.Drawing.Point(60, 3);
            this.cboAnredeL.Size = new System.Drawing.Size(90, 21);
            this.cboAnredeL.Name = "cboAnredeL";
            // 
            // lblTitelL
            // 
            this.lblTitelL.Location = new System.Drawing.Point(155, 0);
            this.lblTitelL.Size = new System.Drawing.Size(40, 13);
            this.lblTitelL.Name = "lblTitelL";
            this.lblTitelL.AutoSize = true;
            this.lblTitelL.Text = "Titel";
            // 
            // cboTitelL
            // 
            this.cboTitelL.Location = new System.Drawing.Point(200, 3);
            this.cboTitelL.Size = new System.Drawing.Size(90, 21);
            this.cboTitelL.Name = "cboTitelL";
            // 
            // linkLabel1
            // 
            this.linkLabel1.Location = new System.Drawing.Point(6, 34);
            this.linkLabel1.Size = new System.Drawing.Size(150, 13);
            this.linkLabel1.Name = "linkLabel1";
            this.linkLabel1.AutoSize = true;
            this.linkLabel1.Text = "Lieferanschrift wählen";
            this.linkLabel1.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkLabel1_LinkClicked_1);
            // 
            // optFirmenkundeL
            // 
            this.optFirmenkundeL.Location = new System.Drawing.Point(6, 54);
            this.optFirmenkundeL.Size = new System.Drawing.Size(100, 17);
            this.optFirmenkundeL.Name = "optFirmenkundeL";
            this.optFirmenkundeL.Text = "Firmenkunde";
            this.optFirmenkundeL.CheckedChanged += new System.EventHandler(this.optFirmenkundeL_CheckedChanged);
            // 
            // lblVornameL
            // 
            this.lblVornameL.Location = new System.Drawing.Point(6, 80);
            this.lblVornameL.Size = new System.Drawing.Size(70, 13);
            this.lblVornameL.Name = "lblVornameL";
            this.lblVornameL.AutoSize = true;
            this.lblVornameL.Text = "Vorname";
            // 
            // txtVornameL
            // 
            this.txtVornameL.Location = new System.Drawing.Point(80, 80);
            this.txtVornameL.Size = new System.Drawing.Size(210, 20);
            this.txtVornameL.Name = "txtVornameL";
            // 
            // lblNameL
            // 
            this.lblNameL.Location = new System.Drawing.Point(6, 102);
            this.lblNameL.Size = new System.Drawing.Size(70, 13);
            this.lblNameL.Name = "lblNameL";
            this.lblNameL.AutoSize = true;
            this.lblNameL.Text = "Name";
            // 
            // txtNameL
            // 
            this.txtNameL.Location = new System.Drawing.Point(80, 102);
            this.txtNameL.Size = new System.Drawing.Size(210, 20);
            this.txtNameL.Name = "txtNameL";
            // 
            // lblName2L
            // 
            this.lblName2L.Location = new System.Drawing.Point(6, 124);
            this.lblName2L.Size = new System.Drawing.Size(70, 13);
            this.lblName2L.Name = "lblName2L";
            this.lblName2L.AutoSize = true;
            this.lblName2L.Text = "Name2";
            this.lblName2L.Visible = false;
            // 
            // txtName2L
            // 
            this.txtName2L.Location = new System.Drawing.Point(80, 124);
            this.txtName2L.Size = new System.Drawing.Size(210, 20);
            this.txtName2L.Name = "txtName2L";
            this.txtName2L.Visible = false;
            // 
            // txtStrasseL
            // 
            this.txtStrasseL.Location = new System.Drawing.Point(80, 146);
            this.txtStrasseL.Size = new System.Drawing.Size(210, 20);
            this.txtStrasseL.Name = "txtStrasseL";
            // 
            // txtPlzL
            // 
            this.txtPlzL.Location = new System.Drawing.Point(80, 168);
            this.txtPlzL.Size = new System.Drawing.Size(50, 20);
            this.txtPlzL.Name = "txtPlzL";
            // 
            // txtOrtL
            // 
            this.txtOrtL.Location = new System.Drawing.Point(135, 168);
            this.txtOrtL.Size = new System.Drawing.Size(155, 20);
            this.txtOrtL.Name = "txtOrtL";
            // 
            // toolStrip9
            // 
            this.toolStrip9.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripButton3,
            this.toolStripButton7,
            this.toolStripButton12,
            this.toolStripButton8,
            this.toolStripButton14});
            this.toolStrip9.Name = "toolStrip9";
            // 
            // toolStripButton3
            // 
            this.toolStripButton3.Name = "toolStripButton3";
            this.toolStripButton3.Text = "Angebot";
            this.toolStripButton3.Click += new System.EventHandler(this.toolStripButton3_Click);
            // 
            // toolStripButton7
            // 
            this.toolStripButton7.Name = "toolStripButton7";
            this.toolStripButton7.Text = "Auftrag";
            this.toolStripButton7.Click += new System.EventHandler(this.toolStripButton7_Click);
            // 
            // toolStripButton12
            // 
            this.toolStripButton12.Name = "toolStripButton12";
            this.toolStripButton12.Text = "Rechnung";
            this.toolStripButton12.Click += new System.EventHandler(this.toolStripButton12_Click);
            // 
            // toolStripButton8
            // 
            this.toolStripButton8.Name = "toolStripButton8";
            this.toolStripButton8.Text = "Gutschrift";
            this.toolStripButton8.Click += new System.EventHandler(this.toolStripButton8_Click);
            // 
            // toolStripButton14
            // 
            this.toolStripButton14.Name = "toolStripButton14";
            this.toolStripButton14.Text = "offen";
            this.toolStripButton14.CheckOnClick = true;
            this.toolStripButton14.CheckedChanged += new System.EventHandler(this.toolStripButton14_CheckedChanged);
            // 
            // gridDaten
            // 
            this.gridDaten.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            new System.Windows.Forms.DataGridViewCheckBoxColumn() { Name = "Auswahl", HeaderText = "Auswahl", DataPropertyName = "Auswahl" },
            new System.Windows.Forms.DataGridViewTextBoxColumn() { Name = "colId", HeaderText = "Id", DataPropertyName = "Id", Visible = false },
            new System.Windows.Forms.DataGridViewTextBoxColumn() { Name = "colSetId", HeaderText = "SetId", DataPropertyName = "SetId", Visible = false },
            new System.Windows.Forms.DataGridViewTextBoxColumn() { Name = "colSetIdd", HeaderText = "SetIdd", DataPropertyName = "SetIdd", Visible = false },
            new System.Windows.Forms.DataGridViewTextBoxColumn() { Name = "colPosition", HeaderText = "Position", DataPropertyName = "Position" },
            new System.Windows.Forms.DataGridViewTextBoxColumn() { Name = "colArtikelnr", HeaderText = "artikelnr", DataPropertyName = "artikelnr" },
            new System.Windows.Forms.DataGridViewTextBoxColumn() { Name = "colText", HeaderText = "Text", DataPropertyName = "Text" },
            new System.Windows.Forms.DataGridViewTextBoxColumn() { Name = "colMenge", HeaderText = "Menge", DataPropertyName = "Menge" },
            new System.Windows.Forms.DataGridViewTextBoxColumn() { Name = "colPreis", HeaderText = "Preis", DataPropertyName = "Preis" },
            new System.Windows.Forms.DataGridViewTextBoxColumn() { Name = "colBruttosumme", HeaderText = "Bruttosumme", DataPropertyName = "Bruttosumme" }});
            this.gridDaten.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gridDaten.Name = "gridDaten";
            this.gridDaten.AllowUserToAddRows = false;
            this.gridDaten.ContextMenuStrip = this.contextMenuStrip1;
            this.gridDaten.CellContentClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.gridDaten_CellContentClick);
            // 
            // toolStrip8
            // 
            this.toolStrip8.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripButton5,
            this.toolStripButton33,
            this.tMenueSucheClear,
            this.toolStripDropDownButton3});
            this.toolStrip8.Name = "toolStrip8";
            // 
            // toolStripButton5
            // 
            this.toolStripButton5.Name = "toolStripButton5";
            this.toolStripButton5.Text = "Dokument hinzufügen";
            this.toolStripButton5.Click += new System.EventHandler(this.toolStripButton5_Click);
            // 
            // toolStripButton33
            // 
            this.toolStripButton33.Name = "toolStripButton33";
            this.toolStripButton33.Text = "Dokument speichern";
            this.toolStripButton33.Click += new System.EventHandler(this.toolStripButton33_Click);
            // 
            // tMenueSucheClear
            // 
            this.tMenueSucheClear.Name = "tMenueSucheClear";
            this.tMenueSucheClear.Text = "Dokument löschen";
            this.tMenueSucheClear.Click += new System.EventHandler(this.tMenueSucheClear_Click);
            // 
            // toolStripDropDownButton3
            // 
            this.toolStripDropDownButton3.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripMenuItem3});
            this.toolStripDropDownButton3.Name = "toolStripDropDownButton3";
            this.toolStripDropDownButton3.Text = "Spalten";
            // 
            // toolStripMenuItem3
            // 
            this.toolStripMenuItem3.Name = "toolStripMenuItem3";
            this.toolStripMenuItem3.Text = "Spalten speichern";
            this.toolStripMenuItem3.Click += new System.EventHandler(this.toolStripMenuItem3_Click);
            // 
            // datadocument
            // 
            this.datadocument.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            new System.Windows.Forms.DataGridViewTextBoxColumn() { Name = "Id", HeaderText = "Id", DataPropertyName = "Id", Visible = false },
            new System.Windows.Forms.DataGridViewTextBoxColumn() { Name = "colName", HeaderText = "name", DataPropertyName = "name" }});
            this.datadocument.Dock = System.Windows.Forms.DockStyle.Fill;
            this.datadocument.Name = "datadocument";
            this.datadocument.AllowUserToAddRows = false;
            this.datadocument.ReadOnly = true;
            this.datadocument.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.datadocument.SelectionChanged += new System.EventHandler(this.datadocument_SelectionChanged);
            this.datadocument.CellMouseDoubleClick += new System.Windows.Forms.DataGridViewCellMouseEventHandler(this.datadocument_CellMouseDoubleClick);
            // 
            // Erst
            // 
            this.Erst.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripDropDownButton4});
            this.Erst.Name = "Erst";
            // 
            // toolStripDropDownButton4
            // 
            this.toolStripDropDownButton4.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripMenuItem4});
            this.toolStripDropDownButton4.Name = "toolStripDropDownButton4";
            this.toolStripDropDownButton4.Text = "Spalten";
            // 
            // toolStripMenuItem4
            // 
            this.toolStripMenuItem4.Name = "toolStripMenuItem4";
            this.toolStripMenuItem4.Text = "Spalten speichern";
            this.toolStripMenuItem4.Click += new System.EventHandler(this.toolStripMenuItem4_Click);
            // 
            // datagriddoc
            // 
            this.datagriddoc.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            new System.Windows.Forms.DataGridViewTextBoxColumn() { Name = "Id", HeaderText = "Id", DataPropertyName = "Id", Visible = false },
            new System.Windows.Forms.DataGridViewTextBoxColumn() { Name = "colDatum", HeaderText = "Datum", DataPropertyName = "Datum" },
            new System.Windows.Forms.DataGridViewTextBoxColumn() { Name = "colExport", HeaderText = "Export", DataPropertyName = "Export" },
            new System.Windows.Forms.DataGridViewTextBoxColumn() { Name = "colDruckart", HeaderText = "Druckart", DataPropertyName = "Druckart" },
            new System.Windows.Forms.DataGridViewTextBoxColumn() { Name = "colLogin", HeaderText = "Login", DataPropertyName = "Login" },
            new System.Windows.Forms.DataGridViewTextBoxColumn() { Name = "colPc", HeaderText = "Pc", DataPropertyName = "Pc" }});
            this.datagriddoc.Dock = System.Windows.Forms.DockStyle.Fill;
            this.datagriddoc.Name = "datagriddoc";
            this.datagriddoc.AllowUserToAddRows = false;
            // 
            // Rechnungen
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1080, 720);
            this.TabPageContextMenuStrip = this.cTab;
            this.Name = "Rechnungen";
            this.TabText = "Rechnung";
            this.Text = "Rechnung";
            this.Controls.Add(this.splitContainer6);
            this.Controls.Add(this.tMain);
            this.Activated += new System.EventHandler(this.Rechnungen_Activated);
            // Mono raises no Activated for a window docked in the DockPanel; Load loads the invoice there.
            this.Load += new System.EventHandler(this.Rechnungen_Activated);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.Rechnungen_FormClosing);
            this.Leave += new System.EventHandler(this.Rechnungen_Leave);
            this.ResumeLayout(false);
            this.PerformLayout();
            // An empty field writes null (as in Gutschrift): Mono validates every field when the window
            // closes, and the empty commission (Provision) could not be written back, which kept it open.
            Gutschrift.Formatiert(this);
        }

        #endregion

        private System.Windows.Forms.BindingSource bsrcrechnung;
        private System.Windows.Forms.BindingSource bsrcBezahlt;
        private System.Windows.Forms.BindingSource bsrcKunden;
        private System.Windows.Forms.BindingSource bsrcKundenl;
        private System.Windows.Forms.Timer timer1;
        private System.Windows.Forms.Timer timer2;
        private System.Windows.Forms.ContextMenuStrip cTab;
        private System.Windows.Forms.ToolStripMenuItem cTabSchließen;
        private System.Windows.Forms.ContextMenuStrip contextMenuStrip1;
        private System.Windows.Forms.ToolStripMenuItem alleToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem auswahlAufhebenToolStripMenuItem;
        private System.Windows.Forms.ToolStrip tMain;
        private System.Windows.Forms.ToolStripButton tMainSave;
        private System.Windows.Forms.ToolStripButton tMainCancel;
        private System.Windows.Forms.ToolStripButton tMainClose;
        private System.Windows.Forms.ToolStripButton toolStripButton6;
        private System.Windows.Forms.ToolStripButton toolStripButton13;
        private System.Windows.Forms.ToolStripButton toolStripButton10;
        private System.Windows.Forms.ToolStripButton toolStripButton19;
        private System.Windows.Forms.ToolStripButton toolStripButton20;
        private System.Windows.Forms.ToolStripButton toolStripButton21;
        private System.Windows.Forms.ToolStripButton toolStripButton22;
        private System.Windows.Forms.ToolStripButton toolStripButton24;
        private System.Windows.Forms.ToolStripMenuItem buchhaltungLöschenToolStripMenuItem;
        private System.Windows.Forms.ToolStripDropDownButton tMainCol;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem2;
        private System.Windows.Forms.ToolStripDropDownButton tMainColw;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem5;
        private System.Windows.Forms.SplitContainer splitContainer6;
        private System.Windows.Forms.GroupBox grpAnschrift;
        private System.Windows.Forms.Label lblAnrede;
        private System.Windows.Forms.ComboBox cboAnrede;
        private System.Windows.Forms.Label lblTitel;
        private System.Windows.Forms.ComboBox cboTitel;
        private System.Windows.Forms.CheckBox optFirmenkunde;
        private System.Windows.Forms.TextBox txtKundenId;
        private System.Windows.Forms.TextBox txtLieferId;
        private System.Windows.Forms.Label lblVorname;
        private System.Windows.Forms.TextBox txtVorname;
        private System.Windows.Forms.Label lblName;
        private System.Windows.Forms.TextBox txtName;
        private System.Windows.Forms.Label lblName2;
        private System.Windows.Forms.TextBox txtName2;
        private System.Windows.Forms.TextBox txtStrasse;
        private System.Windows.Forms.TextBox txtPlz;
        private System.Windows.Forms.TextBox txtOrt;
        private System.Windows.Forms.GroupBox grpDaten;
        private System.Windows.Forms.TextBox txtNummer;
        private System.Windows.Forms.TextBox txtrNummer;
        private System.Windows.Forms.TextBox pickerDatum;
        private System.Windows.Forms.PictureBox picStatus;
        private System.Windows.Forms.ComboBox cboStatus;
        private System.Windows.Forms.TextBox pickerddatum;
        private System.Windows.Forms.TextBox txtNummerAn;
        private System.Windows.Forms.TextBox pickerDatumAn;
        private System.Windows.Forms.PictureBox picStatusAn;
        private System.Windows.Forms.ComboBox cboStatusAn;
        private System.Windows.Forms.TextBox txtNummerAu;
        private System.Windows.Forms.TextBox pickerDatumAu;
        private System.Windows.Forms.PictureBox picStatusAu;
        private System.Windows.Forms.ComboBox cboStatusAu;
        private System.Windows.Forms.TextBox txtNummerLi;
        private System.Windows.Forms.TextBox pickerDatumLi;
        private System.Windows.Forms.PictureBox picStatusLi;
        private System.Windows.Forms.ComboBox cboStatusLi;
        private System.Windows.Forms.GroupBox groupBox4;
        private System.Windows.Forms.ComboBox cboLb;
        private System.Windows.Forms.ComboBox cboLb1;
        private System.Windows.Forms.ComboBox cboZb;
        private System.Windows.Forms.ComboBox cboZb1;
        private System.Windows.Forms.ComboBox cboSb;
        private System.Windows.Forms.ComboBox cboAn;
        private System.Windows.Forms.Label lblNummer;
        private System.Windows.Forms.Label lblStatus;
        private System.Windows.Forms.Label lblDruck;
        private System.Windows.Forms.Label lblAngebot;
        private System.Windows.Forms.Label lblAuftrag;
        private System.Windows.Forms.Label lblLieferschein;
        private System.Windows.Forms.Label lblLb;
        private System.Windows.Forms.Label lblZb;
        private System.Windows.Forms.Label lblSb;
        private System.Windows.Forms.Label lblAn;
        private System.Windows.Forms.Label lblSummeBrutto;
        private System.Windows.Forms.Label lblDateTimePicker1;
        private System.Windows.Forms.Label lblTextBox7;
        private System.Windows.Forms.Label lblTextBox2;
        private System.Windows.Forms.Label lblTextBox3;
        private System.Windows.Forms.Label lblTxtbar;
        private System.Windows.Forms.Label lblTxtdifferenz;
        private System.Windows.Forms.Label lblTxtIstbetragskonto;
        private System.Windows.Forms.Label lblTxtIstSumBrutto;
        private System.Windows.Forms.Label lblTxtIstSkonto;
        private System.Windows.Forms.Label lblTxtIstdatumskonto;
        private System.Windows.Forms.Label lblTxtIstDBProz;
        private System.Windows.Forms.Panel pnlSumme;
        private System.Windows.Forms.TabControl tabControl1;
        private System.Windows.Forms.TabPage tabPage1;
        private System.Windows.Forms.TabPage tabPage2;
        private System.Windows.Forms.TabPage tabPage3;
        private System.Windows.Forms.TabPage tabPage4;
        private System.Windows.Forms.TabPage tabPage5;
        private System.Windows.Forms.TabPage tabPage6;
        private System.Windows.Forms.TabPage tabPage7;
        private System.Windows.Forms.TabPage tabPage8;
        private System.Windows.Forms.TabPage tabPage9;
        private TeldaTec.Win.GridArtikel gridDetails;
        private System.Windows.Forms.ToolStrip toolStrip13;
        private System.Windows.Forms.ToolStripComboBox toolStripgut;
        private System.Windows.Forms.TextBox txtVorwort;
        private System.Windows.Forms.ToolStrip toolStrip3;
        private System.Windows.Forms.ToolStripComboBox txttextbaustein;
        private System.Windows.Forms.ToolStripButton toolStripButton16;
        private System.Windows.Forms.ToolStripButton toolStripButton15;
        private System.Windows.Forms.TextBox txtNachwort;
        private System.Windows.Forms.TextBox txtexterne;
        private System.Windows.Forms.TextBox txtprovision;
        private System.Windows.Forms.DateTimePicker dateTimeliefer;
        private System.Windows.Forms.RadioButton radioButtongepruft;
        private System.Windows.Forms.CheckBox optMonat;
        private System.Windows.Forms.DateTimePicker datumbeginn;
        private System.Windows.Forms.DateTimePicker datumende;
        private System.Windows.Forms.TextBox txtruck1;
        private System.Windows.Forms.TextBox txtindex;
        private System.Windows.Forms.TextBox txtindexneu;
        private System.Windows.Forms.TextBox txtindexneuv;
        private System.Windows.Forms.CheckBox checkBox2;
        private System.Windows.Forms.Button button12;
        private System.Windows.Forms.GroupBox gbSerienrechnung;
        private System.Windows.Forms.Button button13;
        private System.Windows.Forms.CheckBox checkBoxemaiol;
        private System.Windows.Forms.TextBox textBox22;
        private System.Windows.Forms.ToolStrip toolStrip7;
        private System.Windows.Forms.ToolStripButton toolStripButton4;
        private System.Windows.Forms.ToolStripButton toolStripButton18;
        private System.Windows.Forms.DataGridView gridbezahl;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.RadioButton optBar;
        private System.Windows.Forms.RadioButton optBank;
        private System.Windows.Forms.GroupBox groupBox2;
        private System.Windows.Forms.RadioButton raskonto;
        private System.Windows.Forms.RadioButton rabetrag;
        private System.Windows.Forms.DateTimePicker dateTimePicker1;
        private System.Windows.Forms.TextBox textBox7;
        private System.Windows.Forms.Button btnErzeugen;
        private System.Windows.Forms.Button button5;
        private System.Windows.Forms.Label label16;
        private System.Windows.Forms.TextBox textBox2;
        private System.Windows.Forms.TextBox textBox3;
        private System.Windows.Forms.TextBox txtbar;
        private System.Windows.Forms.TextBox txtdifferenz;
        private System.Windows.Forms.TextBox txtSummeBrutto;
        private System.Windows.Forms.TextBox txtIstbetragskonto;
        private System.Windows.Forms.TextBox txtIstSumBrutto;
        private System.Windows.Forms.TextBox txtIstSkonto;
        private System.Windows.Forms.TextBox txtIstdatumskonto;
        private System.Windows.Forms.TextBox txtIstDBProz;
        private System.Windows.Forms.CheckBox optFirmenkundek;
        private System.Windows.Forms.Label lblAnredek;
        private System.Windows.Forms.ComboBox cboAnredek;
        private System.Windows.Forms.Label lblTitelk;
        private System.Windows.Forms.ComboBox cbotitelk;
        private System.Windows.Forms.Label lblVornamek;
        private System.Windows.Forms.TextBox txtVornamek;
        private System.Windows.Forms.Label lblName2k;
        private System.Windows.Forms.TextBox txtName2k;
        private System.Windows.Forms.TextBox txtStrassek;
        private System.Windows.Forms.TextBox txtPlzk;
        private System.Windows.Forms.TextBox txtOrtk;
        private System.Windows.Forms.ComboBox txtLand;
        private System.Windows.Forms.TextBox txtTelefon1;
        private System.Windows.Forms.Button button6;
        private System.Windows.Forms.TextBox txtTelefon2;
        private System.Windows.Forms.Button button2;
        private System.Windows.Forms.TextBox txtTelefon3;
        private System.Windows.Forms.Button button1;
        private System.Windows.Forms.TextBox c;
        private System.Windows.Forms.TextBox txtEmail2;
        private System.Windows.Forms.TextBox txtUId;
        private System.Windows.Forms.CheckBox chkNettorechnung;
        private System.Windows.Forms.Button button21;
        private System.Windows.Forms.DataGridView AnsprechpartnerGrid;
        private System.Windows.Forms.SplitContainer splitContainer4;
        private System.Windows.Forms.Label lblAnredeL;
        private System.Windows.Forms.ComboBox cboAnredeL;
        private System.Windows.Forms.Label lblTitelL;
        private System.Windows.Forms.ComboBox cboTitelL;
        private System.Windows.Forms.LinkLabel linkLabel1;
        private System.Windows.Forms.CheckBox optFirmenkundeL;
        private System.Windows.Forms.Label lblVornameL;
        private System.Windows.Forms.TextBox txtVornameL;
        private System.Windows.Forms.Label lblNameL;
        private System.Windows.Forms.TextBox txtNameL;
        private System.Windows.Forms.Label lblName2L;
        private System.Windows.Forms.TextBox txtName2L;
        private System.Windows.Forms.TextBox txtStrasseL;
        private System.Windows.Forms.TextBox txtPlzL;
        private System.Windows.Forms.TextBox txtOrtL;
        private System.Windows.Forms.ToolStrip toolStrip9;
        private System.Windows.Forms.ToolStripButton toolStripButton3;
        private System.Windows.Forms.ToolStripButton toolStripButton7;
        private System.Windows.Forms.ToolStripButton toolStripButton12;
        private System.Windows.Forms.ToolStripButton toolStripButton8;
        private System.Windows.Forms.ToolStripButton toolStripButton14;
        private System.Windows.Forms.DataGridView gridDaten;
        private System.Windows.Forms.ToolStrip toolStrip8;
        private System.Windows.Forms.ToolStripButton toolStripButton5;
        private System.Windows.Forms.ToolStripButton toolStripButton33;
        private System.Windows.Forms.ToolStripButton tMenueSucheClear;
        private System.Windows.Forms.ToolStripDropDownButton toolStripDropDownButton3;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem3;
        private System.Windows.Forms.DataGridView datadocument;
        private System.Windows.Forms.ToolStrip Erst;
        private System.Windows.Forms.ToolStripDropDownButton toolStripDropDownButton4;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem4;
        private System.Windows.Forms.DataGridView datagriddoc;
    }
}
