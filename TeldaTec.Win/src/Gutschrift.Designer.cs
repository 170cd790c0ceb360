using System;
using System.Data;
using System.Windows.Forms;
using TeldaTec.Logik;

namespace TeldaTec.Win
{
    partial class Gutschrift
    {
        private System.ComponentModel.IContainer components = null;
        private long id;
        private int ti = 0;
        private int erste = 1;
        private int sk = 0;
        private long bezahlid = 0;
        private float betrag = 0;
        private float betragskonto = 0;
        private float bezahltb = 0;
        private float geschenkt = 0;
        private float skonto = 0;
        private float summeb = 0;
        private float summen = 0;
        private bool dirty = false;
        private bool newData = false;
        private bool ander = false;
        private bool kundende = false;
        private bool txtandern = false;
        private bool txtandernv = false;
        private DataTable gutschrift;
        private DataTable kunden;
        private DataTable Urechnung;
        private DataTable daten;
        private DataTable bezahl;
        private DataTable datad;
        private DataTable datadoc;
        private DataTable textbausteinf;
        private DataTable textbausteinv;
        private DataTable textbausteinsuchen;
        private DataTable Ansprechkunde;
        private DataRow rowDaten = null;
        private DataRow rowKunde = null;
        private Viewer viewer = null;
        private Fortschritt fort;

        /// <summary>
        /// Opens the credit note with the given id (-1 for a new one) and its positions.
        /// </summary>
        public Gutschrift(long id, int u)
        {
            InitializeComponent();
            this.id = id;

            Beleghilfe.Bedingungen(cboLb, cboZb, cboSb);
            Beleghilfe.Auswahl(cboStatusAn, "Text", DBAccess.GutschriftStatusSelect());
            Beleghilfe.Auswahl(cboStatus, "Text", DBAccess.RechnungenStatusSelect());
            Beleghilfe.Auswahl(cboStatusAu, "Text", DBAccess.AuftraegeStatusSelect());
            Beleghilfe.Auswahl(cboStatusLi, "Text", DBAccess.LieferscheinStatusSelect());

            gridDetails.Open(RvsTyp.Gutschrift, id, 1, 0, "0");
            Formatiert(this);
        }

        /// <summary>
        /// An empty field (bound when the credit note is loaded) writes null into its column, or keeps the
        /// column's value where it allows no null: Mono validates every field when the window closes, and a
        /// binding that can't write "" back into its id, number or date column keeps the window open.
        /// </summary>
        internal static void Formatiert(Control feld)
        {
            feld.DataBindings.CollectionChanged += (s, e) =>
            {
                if (e.Element is Binding) ((Binding)e.Element).Parse += Leer;
            };
            foreach (Control c in feld.Controls)
                Formatiert(c);
        }

        private void gridDetails_NewSum(object sender, SumEventArgs e)
        {
            lblSumme.Text = "Netto " + e.SumNetto.ToString("N2") + "   Brutto " + e.SumBrutto.ToString("N2");
        }

        /// <summary>The label of a field of the box, left of it.</summary>
        private static void Beschriftung(Control box, string text, int x, int y, int breite)
        {
            Label label = new Label();
            label.Text = text;
            label.Location = new System.Drawing.Point(x, y + 3);
            label.Size = new System.Drawing.Size(breite, 16);
            box.Controls.Add(label);
        }

        private static void Leer(object sender, ConvertEventArgs e)
        {
            if (!Equals(e.Value, "")) return;
            Binding binding = (Binding)sender;
            DataRowView row = ((BindingSource)binding.DataSource).Current as DataRowView;
            DataColumn spalte = row == null ? null : row.Row.Table.Columns[binding.BindingMemberInfo.BindingField];
            e.Value = spalte == null || spalte.AllowDBNull ? DBNull.Value : row[spalte.ColumnName];
        }

        private void gutschrift_ColumnChanged(object sender, DataColumnChangeEventArgs e)
        {
            SetDirty(true);
        }

        private void SetDirty(bool value)
        {
            if (value)
                SetDirty();
            else if (dirty)
            {
                dirty = false;
                gridDetails.SetDirty(false);
                TabText = TabText.Remove(TabText.Length - 1);
            }
        }

        /// <summary>
        /// Without a customer nothing is stored. Changed customer data is stored first, then the credit
        /// note, whose id the positions are stored under.
        /// </summary>
        private bool Save()
        {
            if (txtKundenId.Text == "") return false;
            bsrcgutschrift.EndEdit();
            if (ander)
            {
                bsrcKunden.EndEdit();
                DBAccess.KundenUpdateTable(kunden);
                ander = false;
            }
            // A new credit note gets the next number of its number range, built once from Nummer and Datum.
            DataRow row = gutschrift.Rows[0];
            if (row["Nummer"] == DBNull.Value)
            {
                row["Nummer"] = DBAccess.GutschriftSelectMaxNr(Convert.ToDateTime(row["Datum"])) + 1;
                row["GNummer"] = Utils.CreateGNummer(Convert.ToInt64(row["Nummer"]), Convert.ToDateTime(row["Datum"]));
            }
            DBAccess.GutschriftUpdateTable(gutschrift);
            id = (long)gutschrift.Rows[0]["Id"];
            bsrcgutschrift.ResetBindings(false);
            gridDetails.Save(id);
            newData = false;
            SetDirty(false);
            return true;
        }

        private void tMainSave_Click(object sender, EventArgs e)
        {
            Save();
        }

        private void btnKombipreis_Click(object sender, EventArgs e)
        {
            gridDetails.KombipreisCreate();
        }

        private void btnKombipreisDel_Click(object sender, EventArgs e)
        {
            gridDetails.KombipreisDelete();
        }

        private bool IsSaved()
        {
            return !dirty;
        }

        private void Print(bool m)
        {
            viewer = Beleghilfe.Vorschau(viewer, DockPanel);
            viewer.OpenGutschrift(id, Convert.ToInt32(cboStatusAn.SelectedValue));
        }

        private void AktPicStatusAn() { AktPicStatus(picStatusAn, cboStatusAn); }
        private void AktPicStatusAu() { AktPicStatus(picStatusAu, cboStatusAu); }
        private void AktPicStatusLi() { AktPicStatus(picStatusLi, cboStatusLi); }

        /// <summary>
        /// Shows the colour of the selected status, with the colours of the invoice form. Null or
        /// non-numeric values leave the picture unchanged.
        /// </summary>
        private static void AktPicStatus(PictureBox pic, ComboBox cbo)
        {
            long ns;
            if (cbo.SelectedValue == null || !long.TryParse(cbo.SelectedValue.ToString(), out ns)) return;
            switch (ns)
            {
                case 1: pic.Image = Properties.Resources.StatusOrange; break;
                case 2: pic.Image = Properties.Resources.StatusSchwarz; break;
                case 3: pic.Image = Properties.Resources.StatusBlau; break;
                case 4: pic.Image = Properties.Resources.StatusRot; break;
                case 5: pic.Image = Properties.Resources.StatusGrün; break;
                case 6: pic.Image = Properties.Resources.StatusTuerkis; break;
                case 7: pic.Image = Properties.Resources.lila; break;
                case 8: pic.Image = Properties.Resources.hellgelb2; break;
            }
        }

        private void item_Clickd(object sender, EventArgs e)
        {
            var item = (ToolStripMenuItem)sender;
            datadocument.Columns[item.Tag.ToString()].Visible = item.Checked;
        }

        private void item_Clickdoc(object sender, EventArgs e)
        {
            var item = (ToolStripMenuItem)sender;
            datagriddoc.Columns[item.Tag.ToString()].Visible = item.Checked;
        }

        public void ColSettingsLoadd() { Einstellungen.ColSettingsLoad(datadocument, "Dokumente44", true, 0, 0); }
        public void ColSettingsSaved() { Einstellungen.ColSettingsSave(datadocument, "Dokumente44"); }
        public void ColSettingsLoaddoc() { Einstellungen.ColSettingsLoad(datagriddoc, "Dokumentverlauf5", true, 0, 0); }
        public void ColSettingsSavedoc() { Einstellungen.ColSettingsSave(datagriddoc, "Dokumentverlauf5"); }

        private void OpenKundenAuswahl()
        {
            DataRow kunde = Beleghilfe.KundeAuswahl();
            if (kunde == null) return;
            Beleghilfe.Anschrift(((DataRowView)bsrcgutschrift.Current).Row, kunde, "");
            // The fields show the chosen address at once (Mono shows them only after a reload otherwise).
            bsrcgutschrift.ResetBindings(false);
        }

        private void OpenLieferantAuswahl()
        {
            LieferantAuswahl lfa = new LieferantAuswahl();
            lfa.WindowState = FormWindowState.Maximized;
            if (lfa.ShowDialog() == DialogResult.OK)
                SetAnschrift(lfa.Lieferante, "Name1", "Name2", "Strasse", "Plz", "Ort");
            lfa.Close();
        }

        /// <summary>
        /// Puts the chosen supplier and the named address columns into the credit note, a supplier's one.
        /// </summary>
        private void SetAnschrift(DataRow quelle, params string[] spalten)
        {
            DataRow row = ((DataRowView)bsrcgutschrift.Current).Row;
            row["KundenId"] = quelle["Id"];
            row["Lieferant"] = true;
            foreach (string spalte in spalten)
                row[spalte] = quelle[spalte];
            bsrcgutschrift.ResetBindings(false);
        }

        /// <summary>
        /// The chosen customer becomes the delivery address (LieferId).
        /// </summary>
        private void OpenKundenAuswahlL()
        {
            DataRow kunde = Beleghilfe.KundeAuswahl();
            if (kunde != null)
            {
                ((DataRowView)bsrcgutschrift.Current).Row["LieferId"] = kunde["Id"];
                txtNameL.Text = Convert.ToString(kunde["Name1"]);
            }
        }

        #region Vom Windows Form-Designer generierter Code

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.bsrcgutschrift = new System.Windows.Forms.BindingSource(this.components);
            this.bsrcBezahlt = new System.Windows.Forms.BindingSource(this.components);
            this.bsrcKunden = new System.Windows.Forms.BindingSource(this.components);
            this.timer1 = new System.Windows.Forms.Timer(this.components);
            this.contextMenuStrip1 = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.alleToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.auswahlAufhebenToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.tMain = new System.Windows.Forms.ToolStrip();
            this.tMainSave = new System.Windows.Forms.ToolStripButton();
            this.toolStripButton3 = new System.Windows.Forms.ToolStripButton();
            this.toolStripButton14 = new System.Windows.Forms.ToolStripButton();
            this.toolStripButton13 = new System.Windows.Forms.ToolStripButton();
            this.toolStripButton19 = new System.Windows.Forms.ToolStripButton();
            this.toolStripButton20 = new System.Windows.Forms.ToolStripButton();
            this.toolStripButton21 = new System.Windows.Forms.ToolStripButton();
            this.toolStripButton22 = new System.Windows.Forms.ToolStripButton();
            this.btnKombipreis = new System.Windows.Forms.ToolStripButton();
            this.btnKombipreisDel = new System.Windows.Forms.ToolStripButton();
            this.buchhaltungLöschenToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.tMainCol = new System.Windows.Forms.ToolStripDropDownButton();
            this.toolStripMenuItem2 = new System.Windows.Forms.ToolStripMenuItem();
            this.tMainColw = new System.Windows.Forms.ToolStripDropDownButton();
            this.grpAnschrift = new System.Windows.Forms.GroupBox();
            this.cmdKundenAuswählen = new System.Windows.Forms.LinkLabel();
            this.optFirmenkunde = new System.Windows.Forms.CheckBox();
            this.txtKundenId = new System.Windows.Forms.TextBox();
            this.txtLieferId = new System.Windows.Forms.TextBox();
            this.cboAnrede = new System.Windows.Forms.ComboBox();
            this.cboTitel = new System.Windows.Forms.ComboBox();
            this.txtVorname = new System.Windows.Forms.TextBox();
            this.txtName = new System.Windows.Forms.TextBox();
            this.txtName2 = new System.Windows.Forms.TextBox();
            this.txtStrasse = new System.Windows.Forms.TextBox();
            this.txtPlz = new System.Windows.Forms.TextBox();
            this.txtOrt = new System.Windows.Forms.TextBox();
            this.grpDaten = new System.Windows.Forms.GroupBox();
            this.txtNummer = new System.Windows.Forms.TextBox();
            this.txtNummerAn = new System.Windows.Forms.TextBox();
            this.pickerDatumAn = new System.Windows.Forms.TextBox();
            this.picStatusAn = new System.Windows.Forms.PictureBox();
            this.cboStatusAn = new System.Windows.Forms.ComboBox();
            this.txtrNummer = new System.Windows.Forms.TextBox();
            this.pickerDatum = new System.Windows.Forms.TextBox();
            this.cboStatus = new System.Windows.Forms.ComboBox();
            this.pickerddatum = new System.Windows.Forms.TextBox();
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
            this.cboZb = new System.Windows.Forms.ComboBox();
            this.cboSb = new System.Windows.Forms.ComboBox();
            this.cboAn = new System.Windows.Forms.ComboBox();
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
            this.lblSumme = new System.Windows.Forms.Label();
            this.toolStrip13 = new System.Windows.Forms.ToolStrip();
            this.toolStripgut = new System.Windows.Forms.ToolStripComboBox();
            this.toolStripButtongut = new System.Windows.Forms.ToolStripButton();
            this.toolStripButtonlögut = new System.Windows.Forms.ToolStripButton();
            this.txtVorwort = new System.Windows.Forms.TextBox();
            this.toolStrip3 = new System.Windows.Forms.ToolStrip();
            this.txttextbaustein = new System.Windows.Forms.ToolStripComboBox();
            this.toolStripButton16 = new System.Windows.Forms.ToolStripButton();
            this.toolStripButton11 = new System.Windows.Forms.ToolStripButton();
            this.txtNachwort = new System.Windows.Forms.TextBox();
            this.panel1 = new System.Windows.Forms.Panel();
            this.txtexterne = new System.Windows.Forms.TextBox();
            this.txtprovision = new System.Windows.Forms.TextBox();
            this.toolStrip7 = new System.Windows.Forms.ToolStrip();
            this.toolStripButton4 = new System.Windows.Forms.ToolStripButton();
            this.toolStripButton18 = new System.Windows.Forms.ToolStripButton();
            this.gridbezahl = new System.Windows.Forms.DataGridView();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.optBar = new System.Windows.Forms.RadioButton();
            this.optBank = new System.Windows.Forms.RadioButton();
            this.dateTimePicker1 = new System.Windows.Forms.DateTimePicker();
            this.textBox7 = new System.Windows.Forms.TextBox();
            this.textBox2 = new System.Windows.Forms.TextBox();
            this.btnErzeugen = new System.Windows.Forms.Button();
            this.txtKundennummer = new System.Windows.Forms.TextBox();
            this.txtKNr = new System.Windows.Forms.TextBox();
            this.optFirmenkundek = new System.Windows.Forms.CheckBox();
            this.lblAnredek = new System.Windows.Forms.Label();
            this.cboAnredek = new System.Windows.Forms.ComboBox();
            this.lblTitelk = new System.Windows.Forms.Label();
            this.cboTitelk = new System.Windows.Forms.ComboBox();
            this.lblVornamek = new System.Windows.Forms.Label();
            this.txtVornamek = new System.Windows.Forms.TextBox();
            this.txtNamek = new System.Windows.Forms.TextBox();
            this.lblName2k = new System.Windows.Forms.Label();
            this.txtName2k = new System.Windows.Forms.TextBox();
            this.txtStrassek = new System.Windows.Forms.TextBox();
            this.txtPlzk = new System.Windows.Forms.TextBox();
            this.txtOrtk = new System.Windows.Forms.TextBox();
            this.txtLand = new System.Windows.Forms.ComboBox();
            this.txtUId = new System.Windows.Forms.TextBox();
            this.chkNettorechnung = new System.Windows.Forms.CheckBox();
            this.button21 = new System.Windows.Forms.Button();
            this.txtblz = new System.Windows.Forms.TextBox();
            this.txtkonto = new System.Windows.Forms.TextBox();
            this.txtTelefon1 = new System.Windows.Forms.TextBox();
            this.button6 = new System.Windows.Forms.Button();
            this.txtTelefon2 = new System.Windows.Forms.TextBox();
            this.button2 = new System.Windows.Forms.Button();
            this.txtTelefon3 = new System.Windows.Forms.TextBox();
            this.button1 = new System.Windows.Forms.Button();
            this.txtFax1 = new System.Windows.Forms.TextBox();
            this.txtFax2 = new System.Windows.Forms.TextBox();
            this.txtEmail1 = new System.Windows.Forms.TextBox();
            this.txtEmail2 = new System.Windows.Forms.TextBox();
            this.txtWebsite = new System.Windows.Forms.TextBox();
            this.txtAnmerkung = new System.Windows.Forms.TextBox();
            this.txtexportgu = new System.Windows.Forms.TextBox();
            this.radioListBox1 = new System.Windows.Forms.ListBox();
            this.button3 = new System.Windows.Forms.Button();
            this.AnsprechpartnerGrid = new TeldaTec.Win.EnterDataGridView();
            this.splitContainer4 = new System.Windows.Forms.SplitContainer();
            this.linkLabel1 = new System.Windows.Forms.LinkLabel();
            this.optFirmenkundeL = new System.Windows.Forms.CheckBox();
            this.lblAnredeL = new System.Windows.Forms.Label();
            this.txtNameL = new System.Windows.Forms.TextBox();
            this.toolStrip9 = new System.Windows.Forms.ToolStrip();
            this.toolStripButton9 = new System.Windows.Forms.ToolStripButton();
            this.toolStripButton7 = new System.Windows.Forms.ToolStripButton();
            this.toolStripButton8 = new System.Windows.Forms.ToolStripButton();
            this.toolStripButton12 = new System.Windows.Forms.ToolStripButton();
            this.toolStripButton6 = new System.Windows.Forms.ToolStripButton();
            this.gridDaten = new System.Windows.Forms.DataGridView();
            this.toolStrip8 = new System.Windows.Forms.ToolStrip();
            this.toolStripButton5 = new System.Windows.Forms.ToolStripButton();
            this.toolStripButton33 = new System.Windows.Forms.ToolStripButton();
            this.tMenueSucheClear = new System.Windows.Forms.ToolStripButton();
            this.toolStripButton2 = new System.Windows.Forms.ToolStripButton();
            this.toolStripDropDownButton3 = new System.Windows.Forms.ToolStripDropDownButton();
            this.toolStripMenuItem3 = new System.Windows.Forms.ToolStripMenuItem();
            this.datadocument = new System.Windows.Forms.DataGridView();
            this.Erst = new System.Windows.Forms.ToolStrip();
            this.toolStripDropDownButton4 = new System.Windows.Forms.ToolStripDropDownButton();
            this.toolStripMenuItem4 = new System.Windows.Forms.ToolStripMenuItem();
            this.datagriddoc = new System.Windows.Forms.DataGridView();
            this.SuspendLayout();
            // 
            // bsrcgutschrift
            // 
            // 
            // bsrcBezahlt
            // 
            // 
            // bsrcKunden
            // 
            // 
            // timer1
            // 
            this.timer1.Interval = 500;
            this.timer1.Tick += new System.EventHandler(this.timer1_Tick);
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
            this.toolStripButton3,
            this.toolStripButton14,
            this.toolStripButton13,
            this.toolStripButton19,
            this.toolStripButton20,
            this.toolStripButton21,
            this.toolStripButton22,
            this.btnKombipreis,
            this.btnKombipreisDel,
            this.buchhaltungLöschenToolStripMenuItem,
            this.tMainCol,
            this.tMainColw});
            this.tMain.Name = "tMain";
            this.tMain.ItemClicked += new System.Windows.Forms.ToolStripItemClickedEventHandler(this.tMain_ItemClicked);
            // 
            // tMainSave
            // 
            this.tMainSave.Name = "tMainSave";
            this.tMainSave.Text = "Speichern";
            this.tMainSave.Click += new System.EventHandler(this.tMainSave_Click);
            // 
            // toolStripButton3
            // 
            this.toolStripButton3.Name = "toolStripButton3";
            this.toolStripButton3.Text = "Drucken";
            this.toolStripButton3.Click += new System.EventHandler(this.toolStripButton3_Click_1);
            // 
            // toolStripButton14
            // 
            this.toolStripButton14.Name = "toolStripButton14";
            this.toolStripButton14.Text = "Karte";
            this.toolStripButton14.Click += new System.EventHandler(this.toolStripButton14_Click_1);
            // 
            // toolStripButton13
            // 
            this.toolStripButton13.Name = "toolStripButton13";
            this.toolStripButton13.Text = "Ansprechpartner speichern";
            this.toolStripButton13.Click += new System.EventHandler(this.toolStripButton13_Click);
            // 
            // toolStripButton19
            // 
            this.toolStripButton19.Name = "toolStripButton19";
            this.toolStripButton19.Text = "Prüfen";
            this.toolStripButton19.Visible = false;
            this.toolStripButton19.Click += new System.EventHandler(this.toolStripButton19_Click);
            // 
            // toolStripButton20
            // 
            this.toolStripButton20.Name = "toolStripButton20";
            this.toolStripButton20.Text = "Freigeben";
            this.toolStripButton20.Click += new System.EventHandler(this.toolStripButton20_Click);
            // 
            // toolStripButton21
            // 
            this.toolStripButton21.Name = "toolStripButton21";
            this.toolStripButton21.Text = "Zurückstellen";
            this.toolStripButton21.Visible = false;
            this.toolStripButton21.Click += new System.EventHandler(this.toolStripButton21_Click);
            // 
            // toolStripButton22
            // 
            this.toolStripButton22.Name = "toolStripButton22";
            this.toolStripButton22.Text = "Historie";
            this.toolStripButton22.Click += new System.EventHandler(this.toolStripButton22_Click);
            // 
            // btnKombipreis
            // 
            this.btnKombipreis.Name = "btnKombipreis";
            this.btnKombipreis.Text = "Kombipreis";
            this.btnKombipreis.Click += new System.EventHandler(this.btnKombipreis_Click);
            // 
            // btnKombipreisDel
            // 
            this.btnKombipreisDel.Name = "btnKombipreisDel";
            this.btnKombipreisDel.Text = "Kombipreis löschen";
            this.btnKombipreisDel.Click += new System.EventHandler(this.btnKombipreisDel_Click);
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
            this.tMainColw.Name = "tMainColw";
            this.tMainColw.Text = "Spalten Weiterverarbeitung";
            // 
            // grpAnschrift
            // 
            this.grpAnschrift.Controls.Add(this.cmdKundenAuswählen);
            this.grpAnschrift.Controls.Add(this.optFirmenkunde);
            this.grpAnschrift.Controls.Add(this.txtKundenId);
            this.grpAnschrift.Controls.Add(this.txtLieferId);
            this.grpAnschrift.Controls.Add(this.cboAnrede);
            this.grpAnschrift.Controls.Add(this.cboTitel);
            this.grpAnschrift.Controls.Add(this.txtVorname);
            this.grpAnschrift.Controls.Add(this.txtName);
            this.grpAnschrift.Controls.Add(this.txtName2);
            this.grpAnschrift.Controls.Add(this.txtStrasse);
            this.grpAnschrift.Controls.Add(this.txtPlz);
            this.grpAnschrift.Controls.Add(this.txtOrt);
            this.grpAnschrift.Location = new System.Drawing.Point(3, 28);
            this.grpAnschrift.Size = new System.Drawing.Size(300, 195);
            this.grpAnschrift.Name = "grpAnschrift";
            this.grpAnschrift.Text = "Anschrift";
            Beschriftung(this.grpAnschrift, "Anrede", 6, 44, 54);
            Beschriftung(this.grpAnschrift, "Titel", 150, 44, 40);
            Beschriftung(this.grpAnschrift, "Vorname", 6, 68, 74);
            Beschriftung(this.grpAnschrift, "Name", 6, 92, 74);
            Beschriftung(this.grpAnschrift, "Name 2", 6, 116, 74);
            Beschriftung(this.grpAnschrift, "Straße", 6, 140, 74);
            Beschriftung(this.grpAnschrift, "PLZ / Ort", 6, 164, 74);
            // 
            // cmdKundenAuswählen
            // 
            this.cmdKundenAuswählen.Location = new System.Drawing.Point(6, 20);
            this.cmdKundenAuswählen.Size = new System.Drawing.Size(100, 20);
            this.cmdKundenAuswählen.Name = "cmdKundenAuswählen";
            this.cmdKundenAuswählen.Text = "Kunde wählen";
            this.cmdKundenAuswählen.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.cmdKundenAuswählen_LinkClicked_1);
            // 
            // optFirmenkunde
            // 
            this.optFirmenkunde.Location = new System.Drawing.Point(110, 20);
            this.optFirmenkunde.Size = new System.Drawing.Size(95, 20);
            this.optFirmenkunde.Name = "optFirmenkunde";
            this.optFirmenkunde.Text = "Firmenkunde";
            // 
            // txtKundenId
            // 
            this.txtKundenId.Location = new System.Drawing.Point(205, 20);
            this.txtKundenId.Size = new System.Drawing.Size(42, 20);
            this.txtKundenId.Name = "txtKundenId";
            this.txtKundenId.ReadOnly = true;
            // 
            // txtLieferId
            // 
            this.txtLieferId.Location = new System.Drawing.Point(250, 20);
            this.txtLieferId.Size = new System.Drawing.Size(42, 20);
            this.txtLieferId.Name = "txtLieferId";
            this.txtLieferId.ReadOnly = true;
            // 
            // cboAnrede
            // 
            this.cboAnrede.Location = new System.Drawing.Point(60, 44);
            this.cboAnrede.Size = new System.Drawing.Size(85, 20);
            this.cboAnrede.Name = "cboAnrede";
            // 
            // cboTitel
            // 
            this.cboTitel.Location = new System.Drawing.Point(190, 44);
            this.cboTitel.Size = new System.Drawing.Size(100, 20);
            this.cboTitel.Name = "cboTitel";
            // 
            // txtVorname
            // 
            this.txtVorname.Location = new System.Drawing.Point(80, 68);
            this.txtVorname.Size = new System.Drawing.Size(210, 20);
            this.txtVorname.Name = "txtVorname";
            // 
            // txtName
            // 
            this.txtName.Location = new System.Drawing.Point(80, 92);
            this.txtName.Size = new System.Drawing.Size(210, 20);
            this.txtName.Name = "txtName";
            // 
            // txtName2
            // 
            this.txtName2.Location = new System.Drawing.Point(80, 116);
            this.txtName2.Size = new System.Drawing.Size(210, 20);
            this.txtName2.Name = "txtName2";
            // 
            // txtStrasse
            // 
            this.txtStrasse.Location = new System.Drawing.Point(80, 140);
            this.txtStrasse.Size = new System.Drawing.Size(210, 20);
            this.txtStrasse.Name = "txtStrasse";
            // 
            // txtPlz
            // 
            this.txtPlz.Location = new System.Drawing.Point(80, 164);
            this.txtPlz.Size = new System.Drawing.Size(50, 20);
            this.txtPlz.Name = "txtPlz";
            // 
            // txtOrt
            // 
            this.txtOrt.Location = new System.Drawing.Point(135, 164);
            this.txtOrt.Size = new System.Drawing.Size(155, 20);
            this.txtOrt.Name = "txtOrt";
            this.txtOrt.TextChanged += new System.EventHandler(this.txtOrt_TextChanged);
            // 
            // grpDaten
            // 
            this.grpDaten.Controls.Add(this.txtNummer);
            this.grpDaten.Controls.Add(this.txtNummerAn);
            this.grpDaten.Controls.Add(this.pickerDatumAn);
            this.grpDaten.Controls.Add(this.picStatusAn);
            this.grpDaten.Controls.Add(this.cboStatusAn);
            this.grpDaten.Controls.Add(this.txtrNummer);
            this.grpDaten.Controls.Add(this.pickerDatum);
            this.grpDaten.Controls.Add(this.cboStatus);
            this.grpDaten.Controls.Add(this.pickerddatum);
            this.grpDaten.Controls.Add(this.txtNummerAu);
            this.grpDaten.Controls.Add(this.pickerDatumAu);
            this.grpDaten.Controls.Add(this.picStatusAu);
            this.grpDaten.Controls.Add(this.cboStatusAu);
            this.grpDaten.Controls.Add(this.txtNummerLi);
            this.grpDaten.Controls.Add(this.pickerDatumLi);
            this.grpDaten.Controls.Add(this.picStatusLi);
            this.grpDaten.Controls.Add(this.cboStatusLi);
            this.grpDaten.Location = new System.Drawing.Point(308, 28);
            this.grpDaten.Size = new System.Drawing.Size(345, 195);
            this.grpDaten.Name = "grpDaten";
            this.grpDaten.Text = "Gutschriftsdaten";
            Beschriftung(this.grpDaten, "Gutschrift", 6, 20, 62);
            Beschriftung(this.grpDaten, "Rechnung", 6, 46, 62);
            Beschriftung(this.grpDaten, "Druck", 6, 72, 62);
            Beschriftung(this.grpDaten, "Auftrag", 6, 98, 62);
            Beschriftung(this.grpDaten, "Lieferschein", 6, 124, 62);
            Beschriftung(this.grpDaten, "Nummer", 6, 150, 62);
            // 
            // txtNummer
            // 
            this.txtNummer.Location = new System.Drawing.Point(70, 150);
            this.txtNummer.Size = new System.Drawing.Size(66, 20);
            this.txtNummer.Name = "txtNummer";
            // 
            // txtNummerAn
            // 
            this.txtNummerAn.Location = new System.Drawing.Point(70, 20);
            this.txtNummerAn.Size = new System.Drawing.Size(66, 20);
            this.txtNummerAn.Name = "txtNummerAn";
            // 
            // pickerDatumAn
            // 
            this.pickerDatumAn.Location = new System.Drawing.Point(139, 20);
            this.pickerDatumAn.Size = new System.Drawing.Size(104, 20);
            this.pickerDatumAn.Name = "pickerDatumAn";
            // 
            // picStatusAn
            // 
            this.picStatusAn.Location = new System.Drawing.Point(246, 20);
            this.picStatusAn.Size = new System.Drawing.Size(16, 20);
            this.picStatusAn.Name = "picStatusAn";
            // 
            // cboStatusAn
            // 
            this.cboStatusAn.Location = new System.Drawing.Point(264, 20);
            this.cboStatusAn.Size = new System.Drawing.Size(76, 20);
            this.cboStatusAn.Name = "cboStatusAn";
            this.cboStatusAn.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboStatusAn.SelectedIndexChanged += new System.EventHandler(this.cboStatusAn_SelectedIndexChanged_1);
            // 
            // txtrNummer
            // 
            this.txtrNummer.Location = new System.Drawing.Point(70, 46);
            this.txtrNummer.Size = new System.Drawing.Size(66, 20);
            this.txtrNummer.Name = "txtrNummer";
            this.txtrNummer.TextChanged += new System.EventHandler(this.txtrNummer_TextChanged_1);
            this.txtrNummer.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.txtrNummer_MouseDoubleClick);
            // 
            // pickerDatum
            // 
            this.pickerDatum.Location = new System.Drawing.Point(139, 46);
            this.pickerDatum.Size = new System.Drawing.Size(104, 20);
            this.pickerDatum.Name = "pickerDatum";
            this.pickerDatum.TextChanged += new System.EventHandler(this.pickerDatum_TextChanged_1);
            // 
            // cboStatus
            // 
            this.cboStatus.Location = new System.Drawing.Point(264, 46);
            this.cboStatus.Size = new System.Drawing.Size(76, 20);
            this.cboStatus.Name = "cboStatus";
            this.cboStatus.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboStatus.SelectedIndexChanged += new System.EventHandler(this.cboStatus_SelectedIndexChanged_1);
            // 
            // pickerddatum
            // 
            this.pickerddatum.Location = new System.Drawing.Point(139, 72);
            this.pickerddatum.Size = new System.Drawing.Size(104, 20);
            this.pickerddatum.Name = "pickerddatum";
            // 
            // txtNummerAu
            // 
            this.txtNummerAu.Location = new System.Drawing.Point(70, 98);
            this.txtNummerAu.Size = new System.Drawing.Size(66, 20);
            this.txtNummerAu.Name = "txtNummerAu";
            this.txtNummerAu.TextChanged += new System.EventHandler(this.txtNummerAu_TextChanged);
            this.txtNummerAu.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.txtNummerAu_MouseDoubleClick);
            // 
            // pickerDatumAu
            // 
            this.pickerDatumAu.Location = new System.Drawing.Point(139, 98);
            this.pickerDatumAu.Size = new System.Drawing.Size(104, 20);
            this.pickerDatumAu.Name = "pickerDatumAu";
            this.pickerDatumAu.TextChanged += new System.EventHandler(this.pickerDatumAu_TextChanged);
            // 
            // picStatusAu
            // 
            this.picStatusAu.Location = new System.Drawing.Point(246, 98);
            this.picStatusAu.Size = new System.Drawing.Size(16, 20);
            this.picStatusAu.Name = "picStatusAu";
            // 
            // cboStatusAu
            // 
            this.cboStatusAu.Location = new System.Drawing.Point(264, 98);
            this.cboStatusAu.Size = new System.Drawing.Size(76, 20);
            this.cboStatusAu.Name = "cboStatusAu";
            this.cboStatusAu.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboStatusAu.SelectedIndexChanged += new System.EventHandler(this.cboStatusAu_SelectedIndexChanged);
            // 
            // txtNummerLi
            // 
            this.txtNummerLi.Location = new System.Drawing.Point(70, 124);
            this.txtNummerLi.Size = new System.Drawing.Size(66, 20);
            this.txtNummerLi.Name = "txtNummerLi";
            this.txtNummerLi.TextChanged += new System.EventHandler(this.txtNummerLi_TextChanged);
            this.txtNummerLi.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.txtNummerLi_MouseDoubleClick);
            // 
            // pickerDatumLi
            // 
            this.pickerDatumLi.Location = new System.Drawing.Point(139, 124);
            this.pickerDatumLi.Size = new System.Drawing.Size(104, 20);
            this.pickerDatumLi.Name = "pickerDatumLi";
            this.pickerDatumLi.TextChanged += new System.EventHandler(this.pickerDatumLi_TextChanged);
            // 
            // picStatusLi
            // 
            this.picStatusLi.Location = new System.Drawing.Point(246, 124);
            this.picStatusLi.Size = new System.Drawing.Size(16, 20);
            this.picStatusLi.Name = "picStatusLi";
            // 
            // cboStatusLi
            // 
            this.cboStatusLi.Location = new System.Drawing.Point(264, 124);
            this.cboStatusLi.Size = new System.Drawing.Size(76, 20);
            this.cboStatusLi.Name = "cboStatusLi";
            this.cboStatusLi.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboStatusLi.SelectedIndexChanged += new System.EventHandler(this.cboStatusLi_SelectedIndexChanged);
            // 
            // groupBox4
            // 
            this.groupBox4.Controls.Add(this.cboLb);
            this.groupBox4.Controls.Add(this.cboZb);
            this.groupBox4.Controls.Add(this.cboSb);
            this.groupBox4.Controls.Add(this.cboAn);
            this.groupBox4.Location = new System.Drawing.Point(658, 28);
            this.groupBox4.Size = new System.Drawing.Size(240, 195);
            this.groupBox4.Name = "groupBox4";
            this.groupBox4.Text = "Bedingungen";
            Beschriftung(this.groupBox4, "Lieferung", 6, 22, 72);
            Beschriftung(this.groupBox4, "Zahlung", 6, 48, 72);
            Beschriftung(this.groupBox4, "Bearbeiter", 6, 74, 72);
            Beschriftung(this.groupBox4, "Ansprechp.", 6, 100, 72);
            // 
            // cboLb
            // 
            this.cboLb.Location = new System.Drawing.Point(80, 22);
            this.cboLb.Size = new System.Drawing.Size(150, 21);
            this.cboLb.Name = "cboLb";
            // 
            // cboZb
            // 
            this.cboZb.Location = new System.Drawing.Point(80, 48);
            this.cboZb.Size = new System.Drawing.Size(150, 21);
            this.cboZb.Name = "cboZb";
            // 
            // cboSb
            // 
            this.cboSb.Location = new System.Drawing.Point(80, 74);
            this.cboSb.Size = new System.Drawing.Size(150, 21);
            this.cboSb.Name = "cboSb";
            // 
            // cboAn
            // 
            this.cboAn.Location = new System.Drawing.Point(80, 100);
            this.cboAn.Size = new System.Drawing.Size(150, 21);
            this.cboAn.Name = "cboAn";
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
            this.tabControl1.Location = new System.Drawing.Point(3, 229);
            this.tabControl1.Size = new System.Drawing.Size(1070, 480);
            this.tabControl1.Name = "tabControl1";
            this.tabControl1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.tabControl1.SelectedIndexChanged += new System.EventHandler(this.tabControl1_SelectedIndexChanged);
            // 
            // tabPage1
            // 
            this.tabPage1.Controls.Add(this.gridDetails);
            this.tabPage1.Controls.Add(this.lblSumme);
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
            this.tabPage2.Controls.Add(this.panel1);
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
            this.tabPage3.Controls.Add(this.dateTimePicker1);
            this.tabPage3.Controls.Add(this.textBox7);
            this.tabPage3.Controls.Add(this.textBox2);
            this.tabPage3.Controls.Add(this.btnErzeugen);
            this.tabPage3.Location = new System.Drawing.Point(4, 22);
            this.tabPage3.Size = new System.Drawing.Size(1062, 454);
            this.tabPage3.Name = "tabPage3";
            this.tabPage3.Text = "Zahlungsausgang";
            // 
            // tabPage4
            // 
            this.tabPage4.Controls.Add(this.txtKundennummer);
            this.tabPage4.Controls.Add(this.txtKNr);
            this.tabPage4.Controls.Add(this.optFirmenkundek);
            this.tabPage4.Controls.Add(this.lblAnredek);
            this.tabPage4.Controls.Add(this.cboAnredek);
            this.tabPage4.Controls.Add(this.lblTitelk);
            this.tabPage4.Controls.Add(this.cboTitelk);
            this.tabPage4.Controls.Add(this.lblVornamek);
            this.tabPage4.Controls.Add(this.txtVornamek);
            this.tabPage4.Controls.Add(this.txtNamek);
            this.tabPage4.Controls.Add(this.lblName2k);
            this.tabPage4.Controls.Add(this.txtName2k);
            this.tabPage4.Controls.Add(this.txtStrassek);
            this.tabPage4.Controls.Add(this.txtPlzk);
            this.tabPage4.Controls.Add(this.txtOrtk);
            this.tabPage4.Controls.Add(this.txtLand);
            this.tabPage4.Controls.Add(this.txtUId);
            this.tabPage4.Controls.Add(this.chkNettorechnung);
            this.tabPage4.Controls.Add(this.button21);
            this.tabPage4.Controls.Add(this.txtblz);
            this.tabPage4.Controls.Add(this.txtkonto);
            this.tabPage4.Controls.Add(this.txtTelefon1);
            this.tabPage4.Controls.Add(this.button6);
            this.tabPage4.Controls.Add(this.txtTelefon2);
            this.tabPage4.Controls.Add(this.button2);
            this.tabPage4.Controls.Add(this.txtTelefon3);
            this.tabPage4.Controls.Add(this.button1);
            this.tabPage4.Controls.Add(this.txtFax1);
            this.tabPage4.Controls.Add(this.txtFax2);
            this.tabPage4.Controls.Add(this.txtEmail1);
            this.tabPage4.Controls.Add(this.txtEmail2);
            this.tabPage4.Controls.Add(this.txtWebsite);
            this.tabPage4.Controls.Add(this.txtAnmerkung);
            this.tabPage4.Controls.Add(this.txtexportgu);
            this.tabPage4.Controls.Add(this.radioListBox1);
            this.tabPage4.Controls.Add(this.button3);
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
            this.tabPage7.Text = "Gutschrift weiterverarbeiten";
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
            this.tabPage9.Text = "Dokumentenverlauf";
            // 
            // gridDetails
            // 
            this.gridDetails.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gridDetails.Name = "gridDetails";
            this.gridDetails.ReadOnly = false;
            this.gridDetails.Load += new System.EventHandler(this.gridDetails_Load);
            this.gridDetails.NewSum += new TeldaTec.Win.aNewSumHandler(this.gridDetails_NewSum);
            // The positions' total, below them.
            this.lblSumme.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.lblSumme.Name = "lblSumme";
            this.lblSumme.Size = new System.Drawing.Size(1062, 24);
            this.lblSumme.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // toolStrip13
            // 
            this.toolStrip13.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripgut,
            this.toolStripButtongut,
            this.toolStripButtonlögut});
            this.toolStrip13.Name = "toolStrip13";
            this.toolStrip13.Dock = System.Windows.Forms.DockStyle.None;
            this.toolStrip13.Location = new System.Drawing.Point(3, 3);
            this.toolStrip13.Click += new System.EventHandler(this.toolStrip13_Click);
            // 
            // toolStripgut
            // 
            this.toolStripgut.Name = "toolStripgut";
            this.toolStripgut.SelectedIndexChanged += new System.EventHandler(this.toolStripgut_SelectedIndexChanged);
            this.toolStripgut.Click += new System.EventHandler(this.toolStripgut_Click);
            // Mono raises no Click when the list is opened by its arrow: opening it marks the choice too.
            this.toolStripgut.DropDown += new System.EventHandler(this.toolStripgut_Click);
            // 
            // toolStripButtongut
            // 
            this.toolStripButtongut.Name = "toolStripButtongut";
            this.toolStripButtongut.Text = "Textbaustein speichern";
            this.toolStripButtongut.Click += new System.EventHandler(this.toolStripButtongut_Click);
            // 
            // toolStripButtonlögut
            // 
            this.toolStripButtonlögut.Name = "toolStripButtonlögut";
            this.toolStripButtonlögut.Text = "Textbaustein löschen";
            this.toolStripButtonlögut.Click += new System.EventHandler(this.toolStripButtonlögut_Click);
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
            this.toolStripButton11});
            this.toolStrip3.Name = "toolStrip3";
            this.toolStrip3.Dock = System.Windows.Forms.DockStyle.None;
            this.toolStrip3.Location = new System.Drawing.Point(3, 156);
            // 
            // txttextbaustein
            // 
            this.txttextbaustein.Name = "txttextbaustein";
            this.txttextbaustein.SelectedIndexChanged += new System.EventHandler(this.txttextbaustein_SelectedIndexChanged);
            this.txttextbaustein.Click += new System.EventHandler(this.txttextbaustein_Click);
            this.txttextbaustein.DropDown += new System.EventHandler(this.txttextbaustein_Click);
            // 
            // toolStripButton16
            // 
            this.toolStripButton16.Name = "toolStripButton16";
            this.toolStripButton16.Text = "Textbaustein speichern";
            this.toolStripButton16.Click += new System.EventHandler(this.toolStripButton16_Click);
            // 
            // toolStripButton11
            // 
            this.toolStripButton11.Name = "toolStripButton11";
            this.toolStripButton11.Text = "Textbaustein löschen";
            this.toolStripButton11.Click += new System.EventHandler(this.toolStripButton11_Click);
            // 
            // txtNachwort
            // 
            this.txtNachwort.Location = new System.Drawing.Point(3, 183);
            this.txtNachwort.Size = new System.Drawing.Size(520, 120);
            this.txtNachwort.Name = "txtNachwort";
            this.txtNachwort.Multiline = true;
            this.txtNachwort.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.txtexterne);
            this.panel1.Controls.Add(this.txtprovision);
            this.panel1.Location = new System.Drawing.Point(540, 22);
            this.panel1.Size = new System.Drawing.Size(215, 60);
            this.panel1.Name = "panel1";
            // 
            // txtexterne
            // 
            this.txtexterne.Location = new System.Drawing.Point(6, 22);
            this.txtexterne.Size = new System.Drawing.Size(200, 20);
            this.txtexterne.Name = "txtexterne";
            // 
            // txtprovision
            // 
            this.txtprovision.Location = new System.Drawing.Point(6, 48);
            this.txtprovision.Size = new System.Drawing.Size(200, 20);
            this.txtprovision.Name = "txtprovision";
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
            this.gridbezahl.Size = new System.Drawing.Size(560, 200);
            this.gridbezahl.Name = "gridbezahl";
            this.gridbezahl.AllowUserToAddRows = false;
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.optBar);
            this.groupBox1.Controls.Add(this.optBank);
            this.groupBox1.Location = new System.Drawing.Point(570, 30);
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
            // dateTimePicker1
            // 
            this.dateTimePicker1.Location = new System.Drawing.Point(795, 30);
            this.dateTimePicker1.Size = new System.Drawing.Size(200, 20);
            this.dateTimePicker1.Name = "dateTimePicker1";
            // 
            // textBox7
            // 
            this.textBox7.Location = new System.Drawing.Point(795, 56);
            this.textBox7.Size = new System.Drawing.Size(200, 20);
            this.textBox7.Name = "textBox7";
            // 
            // textBox2
            // 
            this.textBox2.Location = new System.Drawing.Point(795, 82);
            this.textBox2.Size = new System.Drawing.Size(200, 20);
            this.textBox2.Name = "textBox2";
            // 
            // btnErzeugen
            // 
            this.btnErzeugen.Location = new System.Drawing.Point(795, 108);
            this.btnErzeugen.Size = new System.Drawing.Size(110, 23);
            this.btnErzeugen.Name = "btnErzeugen";
            this.btnErzeugen.Text = "Auszahlung buchen";
            this.btnErzeugen.Click += new System.EventHandler(this.btnErzeugen_Click);
            // 
            // txtKundennummer
            // 
            this.txtKundennummer.Location = new System.Drawing.Point(6, 10);
            this.txtKundennummer.Size = new System.Drawing.Size(200, 20);
            this.txtKundennummer.Name = "txtKundennummer";
            // 
            // txtKNr
            // 
            this.txtKNr.Location = new System.Drawing.Point(6, 36);
            this.txtKNr.Size = new System.Drawing.Size(200, 20);
            this.txtKNr.Name = "txtKNr";
            // 
            // optFirmenkundek
            // 
            this.optFirmenkundek.Location = new System.Drawing.Point(6, 62);
            this.optFirmenkundek.Size = new System.Drawing.Size(200, 17);
            this.optFirmenkundek.Name = "optFirmenkundek";
            this.optFirmenkundek.Text = "Firmenkunde";
            this.optFirmenkundek.CheckedChanged += new System.EventHandler(this.optFirmenkundek_CheckedChanged);
            // 
            // lblAnredek
            // 
            this.lblAnredek.Location = new System.Drawing.Point(6, 88);
            this.lblAnredek.Size = new System.Drawing.Size(90, 13);
            this.lblAnredek.Name = "lblAnredek";
            this.lblAnredek.Text = "Anrede";
            // 
            // cboAnredek
            // 
            this.cboAnredek.Location = new System.Drawing.Point(6, 114);
            this.cboAnredek.Size = new System.Drawing.Size(200, 21);
            this.cboAnredek.Name = "cboAnredek";
            // 
            // lblTitelk
            // 
            this.lblTitelk.Location = new System.Drawing.Point(6, 140);
            this.lblTitelk.Size = new System.Drawing.Size(90, 13);
            this.lblTitelk.Name = "lblTitelk";
            this.lblTitelk.Text = "Titel";
            // 
            // cboTitelk
            // 
            this.cboTitelk.Location = new System.Drawing.Point(6, 166);
            this.cboTitelk.Size = new System.Drawing.Size(200, 21);
            this.cboTitelk.Name = "cboTitelk";
            // 
            // lblVornamek
            // 
            this.lblVornamek.Location = new System.Drawing.Point(6, 192);
            this.lblVornamek.Size = new System.Drawing.Size(90, 13);
            this.lblVornamek.Name = "lblVornamek";
            this.lblVornamek.Text = "Vorname";
            // 
            // txtVornamek
            // 
            this.txtVornamek.Location = new System.Drawing.Point(6, 218);
            this.txtVornamek.Size = new System.Drawing.Size(200, 20);
            this.txtVornamek.Name = "txtVornamek";
            // 
            // txtNamek
            // 
            this.txtNamek.Location = new System.Drawing.Point(6, 244);
            this.txtNamek.Size = new System.Drawing.Size(200, 20);
            this.txtNamek.Name = "txtNamek";
            // 
            // lblName2k
            // 
            this.lblName2k.Location = new System.Drawing.Point(6, 270);
            this.lblName2k.Size = new System.Drawing.Size(90, 13);
            this.lblName2k.Name = "lblName2k";
            this.lblName2k.Text = "Name 2";
            // 
            // txtName2k
            // 
            this.txtName2k.Location = new System.Drawing.Point(6, 296);
            this.txtName2k.Size = new System.Drawing.Size(200, 20);
            this.txtName2k.Name = "txtName2k";
            // 
            // txtStrassek
            // 
            this.txtStrassek.Location = new System.Drawing.Point(221, 10);
            this.txtStrassek.Size = new System.Drawing.Size(200, 20);
            this.txtStrassek.Name = "txtStrassek";
            // 
            // txtPlzk
            // 
            this.txtPlzk.Location = new System.Drawing.Point(221, 36);
            this.txtPlzk.Size = new System.Drawing.Size(200, 20);
            this.txtPlzk.Name = "txtPlzk";
            // 
            // txtOrtk
            // 
            this.txtOrtk.Location = new System.Drawing.Point(221, 62);
            this.txtOrtk.Size = new System.Drawing.Size(200, 20);
            this.txtOrtk.Name = "txtOrtk";
            // 
            // txtLand
            // 
            this.txtLand.Location = new System.Drawing.Point(221, 88);
            this.txtLand.Size = new System.Drawing.Size(200, 21);
            this.txtLand.Name = "txtLand";
            // 
            // txtUId
            // 
            this.txtUId.Location = new System.Drawing.Point(221, 114);
            this.txtUId.Size = new System.Drawing.Size(200, 20);
            this.txtUId.Name = "txtUId";
            this.txtUId.Leave += new System.EventHandler(this.txtUId_Leave);
            // 
            // chkNettorechnung
            // 
            this.chkNettorechnung.Location = new System.Drawing.Point(221, 140);
            this.chkNettorechnung.Size = new System.Drawing.Size(200, 17);
            this.chkNettorechnung.Name = "chkNettorechnung";
            this.chkNettorechnung.Text = "Nettorechnung";
            this.chkNettorechnung.Leave += new System.EventHandler(this.chkNettorechnung_Leave);
            // 
            // button21
            // 
            this.button21.Location = new System.Drawing.Point(221, 166);
            this.button21.Size = new System.Drawing.Size(110, 23);
            this.button21.Name = "button21";
            this.button21.Text = "UID übernehmen";
            this.button21.Click += new System.EventHandler(this.button21_Click);
            // 
            // txtblz
            // 
            this.txtblz.Location = new System.Drawing.Point(221, 192);
            this.txtblz.Size = new System.Drawing.Size(200, 20);
            this.txtblz.Name = "txtblz";
            // 
            // txtkonto
            // 
            this.txtkonto.Location = new System.Drawing.Point(221, 218);
            this.txtkonto.Size = new System.Drawing.Size(200, 20);
            this.txtkonto.Name = "txtkonto";
            this.txtkonto.Leave += new System.EventHandler(this.txtkonto_Leave);
            // 
            // txtTelefon1
            // 
            this.txtTelefon1.Location = new System.Drawing.Point(221, 244);
            this.txtTelefon1.Size = new System.Drawing.Size(200, 20);
            this.txtTelefon1.Name = "txtTelefon1";
            // 
            // button6
            // 
            this.button6.Location = new System.Drawing.Point(221, 270);
            this.button6.Size = new System.Drawing.Size(110, 23);
            this.button6.Name = "button6";
            this.button6.Text = "Anrufen";
            this.button6.Click += new System.EventHandler(this.button6_Click);
            // 
            // txtTelefon2
            // 
            this.txtTelefon2.Location = new System.Drawing.Point(221, 296);
            this.txtTelefon2.Size = new System.Drawing.Size(200, 20);
            this.txtTelefon2.Name = "txtTelefon2";
            // 
            // button2
            // 
            this.button2.Location = new System.Drawing.Point(436, 10);
            this.button2.Size = new System.Drawing.Size(110, 23);
            this.button2.Name = "button2";
            this.button2.Text = "Anrufen";
            this.button2.Click += new System.EventHandler(this.button2_Click);
            // 
            // txtTelefon3
            // 
            this.txtTelefon3.Location = new System.Drawing.Point(436, 36);
            this.txtTelefon3.Size = new System.Drawing.Size(200, 20);
            this.txtTelefon3.Name = "txtTelefon3";
            // 
            // button1
            // 
            this.button1.Location = new System.Drawing.Point(436, 62);
            this.button1.Size = new System.Drawing.Size(110, 23);
            this.button1.Name = "button1";
            this.button1.Text = "Anrufen";
            this.button1.Click += new System.EventHandler(this.button1_Click_1);
            // 
            // txtFax1
            // 
            this.txtFax1.Location = new System.Drawing.Point(436, 88);
            this.txtFax1.Size = new System.Drawing.Size(200, 20);
            this.txtFax1.Name = "txtFax1";
            // 
            // txtFax2
            // 
            this.txtFax2.Location = new System.Drawing.Point(436, 114);
            this.txtFax2.Size = new System.Drawing.Size(200, 20);
            this.txtFax2.Name = "txtFax2";
            // 
            // txtEmail1
            // 
            this.txtEmail1.Location = new System.Drawing.Point(436, 140);
            this.txtEmail1.Size = new System.Drawing.Size(200, 20);
            this.txtEmail1.Name = "txtEmail1";
            this.txtEmail1.Validating += new System.ComponentModel.CancelEventHandler(this.txtEmail1_Validating);
            // 
            // txtEmail2
            // 
            this.txtEmail2.Location = new System.Drawing.Point(436, 166);
            this.txtEmail2.Size = new System.Drawing.Size(200, 20);
            this.txtEmail2.Name = "txtEmail2";
            this.txtEmail2.Validating += new System.ComponentModel.CancelEventHandler(this.txtEmail2_Validating);
            // 
            // txtWebsite
            // 
            this.txtWebsite.Location = new System.Drawing.Point(436, 192);
            this.txtWebsite.Size = new System.Drawing.Size(200, 20);
            this.txtWebsite.Name = "txtWebsite";
            // 
            // txtAnmerkung
            // 
            this.txtAnmerkung.Location = new System.Drawing.Point(436, 218);
            this.txtAnmerkung.Size = new System.Drawing.Size(200, 20);
            this.txtAnmerkung.Name = "txtAnmerkung";
            // 
            // txtexportgu
            // 
            this.txtexportgu.Location = new System.Drawing.Point(436, 244);
            this.txtexportgu.Size = new System.Drawing.Size(200, 20);
            this.txtexportgu.Name = "txtexportgu";
            // 
            // radioListBox1
            // 
            this.radioListBox1.Location = new System.Drawing.Point(436, 270);
            this.radioListBox1.Size = new System.Drawing.Size(200, 56);
            this.radioListBox1.Name = "radioListBox1";
            this.radioListBox1.Items.AddRange(new object[] { "Drucken", "E-Mail", "Drucken und E-Mail" });
            // 
            // button3
            // 
            this.button3.Location = new System.Drawing.Point(436, 296);
            this.button3.Size = new System.Drawing.Size(110, 23);
            this.button3.Name = "button3";
            this.button3.Text = "button3";
            this.button3.Visible = false;
            this.button3.Click += new System.EventHandler(this.button3_Click);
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
            this.AnsprechpartnerGrid.CellLeave += new System.Windows.Forms.DataGridViewCellEventHandler(this.AnsprechpartnerGrid_CellLeave);
            this.AnsprechpartnerGrid.Leave += new System.EventHandler(this.AnsprechpartnerGrid_Leave);
            // 
            // splitContainer4
            // 
            this.splitContainer4.Panel1.Controls.Add(this.linkLabel1);
            this.splitContainer4.Panel1.Controls.Add(this.optFirmenkundeL);
            this.splitContainer4.Panel1.Controls.Add(this.lblAnredeL);
            this.splitContainer4.Panel1.Controls.Add(this.txtNameL);
            this.splitContainer4.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainer4.Name = "splitContainer4";
            this.splitContainer4.Panel1.Paint += new System.Windows.Forms.PaintEventHandler(this.splitContainer4_Panel1_Paint);
            // 
            // linkLabel1
            // 
            this.linkLabel1.Location = new System.Drawing.Point(6, 22);
            this.linkLabel1.Size = new System.Drawing.Size(150, 13);
            this.linkLabel1.Name = "linkLabel1";
            this.linkLabel1.Text = "Lieferanschrift wählen";
            this.linkLabel1.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkLabel1_LinkClicked_2);
            // 
            // optFirmenkundeL
            // 
            this.optFirmenkundeL.Location = new System.Drawing.Point(6, 48);
            this.optFirmenkundeL.Size = new System.Drawing.Size(200, 17);
            this.optFirmenkundeL.Name = "optFirmenkundeL";
            this.optFirmenkundeL.Text = "Firmenkunde";
            this.optFirmenkundeL.CheckedChanged += new System.EventHandler(this.optFirmenkundeL_CheckedChanged);
            // 
            // lblAnredeL
            // 
            this.lblAnredeL.Location = new System.Drawing.Point(6, 74);
            this.lblAnredeL.Size = new System.Drawing.Size(90, 13);
            this.lblAnredeL.Name = "lblAnredeL";
            this.lblAnredeL.Text = "Anrede";
            this.lblAnredeL.Click += new System.EventHandler(this.lblAnredeL_Click);
            // 
            // txtNameL
            // 
            this.txtNameL.Location = new System.Drawing.Point(6, 100);
            this.txtNameL.Size = new System.Drawing.Size(200, 20);
            this.txtNameL.Name = "txtNameL";
            // 
            // toolStrip9
            // 
            this.toolStrip9.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripButton9,
            this.toolStripButton7,
            this.toolStripButton8,
            this.toolStripButton12,
            this.toolStripButton6});
            this.toolStrip9.Name = "toolStrip9";
            // 
            // toolStripButton9
            // 
            this.toolStripButton9.Name = "toolStripButton9";
            this.toolStripButton9.Text = "Gutschrift";
            this.toolStripButton9.Click += new System.EventHandler(this.toolStripButton9_Click);
            // 
            // toolStripButton7
            // 
            this.toolStripButton7.Name = "toolStripButton7";
            this.toolStripButton7.Text = "toolStripButton7";
            this.toolStripButton7.Visible = false;
            this.toolStripButton7.Click += new System.EventHandler(this.toolStripButton7_Click);
            // 
            // toolStripButton8
            // 
            this.toolStripButton8.Name = "toolStripButton8";
            this.toolStripButton8.Text = "toolStripButton8";
            this.toolStripButton8.Visible = false;
            this.toolStripButton8.Click += new System.EventHandler(this.toolStripButton8_Click);
            // 
            // toolStripButton12
            // 
            this.toolStripButton12.Name = "toolStripButton12";
            this.toolStripButton12.Text = "toolStripButton12";
            this.toolStripButton12.Visible = false;
            this.toolStripButton12.Click += new System.EventHandler(this.toolStripButton12_Click);
            // 
            // toolStripButton6
            // 
            this.toolStripButton6.Name = "toolStripButton6";
            this.toolStripButton6.Text = "offen";
            this.toolStripButton6.CheckOnClick = true;
            this.toolStripButton6.CheckedChanged += new System.EventHandler(this.toolStripButton6_CheckedChanged);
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
            // 
            // toolStrip8
            // 
            this.toolStrip8.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripButton5,
            this.toolStripButton33,
            this.tMenueSucheClear,
            this.toolStripButton2,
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
            // toolStripButton2
            // 
            this.toolStripButton2.Name = "toolStripButton2";
            this.toolStripButton2.Text = "Kundendokumente";
            this.toolStripButton2.Click += new System.EventHandler(this.toolStripButton2_Click);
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
            // Gutschrift
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1080, 720);
            this.Name = "Gutschrift";
            this.TabText = "Gutschrift";
            this.Text = "Gutschrift";
            this.Controls.Add(this.tMain);
            this.Controls.Add(this.grpAnschrift);
            this.Controls.Add(this.grpDaten);
            this.Controls.Add(this.groupBox4);
            this.Controls.Add(this.tabControl1);
            this.Activated += new System.EventHandler(this.Gutschrift_Activated);
            // Mono raises no Activated for a window docked in the DockPanel; Load loads the credit note there.
            this.Load += new System.EventHandler(this.Gutschrift_Activated);
            this.Leave += new System.EventHandler(this.Gutschrift_Leave);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private System.Windows.Forms.BindingSource bsrcgutschrift;
        private System.Windows.Forms.BindingSource bsrcBezahlt;
        private System.Windows.Forms.BindingSource bsrcKunden;
        private System.Windows.Forms.Timer timer1;
        private System.Windows.Forms.ContextMenuStrip contextMenuStrip1;
        private System.Windows.Forms.ToolStripMenuItem alleToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem auswahlAufhebenToolStripMenuItem;
        private System.Windows.Forms.ToolStrip tMain;
        private System.Windows.Forms.ToolStripButton tMainSave;
        private System.Windows.Forms.ToolStripButton toolStripButton3;
        private System.Windows.Forms.ToolStripButton toolStripButton14;
        private System.Windows.Forms.ToolStripButton toolStripButton13;
        private System.Windows.Forms.ToolStripButton toolStripButton19;
        private System.Windows.Forms.ToolStripButton toolStripButton20;
        private System.Windows.Forms.ToolStripButton toolStripButton21;
        private System.Windows.Forms.ToolStripButton toolStripButton22;
        private System.Windows.Forms.ToolStripButton btnKombipreis;
        private System.Windows.Forms.ToolStripButton btnKombipreisDel;
        private System.Windows.Forms.ToolStripMenuItem buchhaltungLöschenToolStripMenuItem;
        private System.Windows.Forms.ToolStripDropDownButton tMainCol;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem2;
        private System.Windows.Forms.ToolStripDropDownButton tMainColw;
        private System.Windows.Forms.GroupBox grpAnschrift;
        private System.Windows.Forms.LinkLabel cmdKundenAuswählen;
        private System.Windows.Forms.CheckBox optFirmenkunde;
        private System.Windows.Forms.TextBox txtKundenId;
        private System.Windows.Forms.TextBox txtLieferId;
        private System.Windows.Forms.ComboBox cboAnrede;
        private System.Windows.Forms.ComboBox cboTitel;
        private System.Windows.Forms.TextBox txtVorname;
        private System.Windows.Forms.TextBox txtName;
        private System.Windows.Forms.TextBox txtName2;
        private System.Windows.Forms.TextBox txtStrasse;
        private System.Windows.Forms.TextBox txtPlz;
        private System.Windows.Forms.TextBox txtOrt;
        private System.Windows.Forms.GroupBox grpDaten;
        private System.Windows.Forms.TextBox txtNummer;
        private System.Windows.Forms.TextBox txtNummerAn;
        private System.Windows.Forms.TextBox pickerDatumAn;
        private System.Windows.Forms.PictureBox picStatusAn;
        private System.Windows.Forms.ComboBox cboStatusAn;
        private System.Windows.Forms.TextBox txtrNummer;
        private System.Windows.Forms.TextBox pickerDatum;
        private System.Windows.Forms.ComboBox cboStatus;
        private System.Windows.Forms.TextBox pickerddatum;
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
        private System.Windows.Forms.ComboBox cboZb;
        private System.Windows.Forms.ComboBox cboSb;
        private System.Windows.Forms.ComboBox cboAn;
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
        private System.Windows.Forms.Label lblSumme;
        private System.Windows.Forms.ToolStrip toolStrip13;
        private System.Windows.Forms.ToolStripComboBox toolStripgut;
        private System.Windows.Forms.ToolStripButton toolStripButtongut;
        private System.Windows.Forms.ToolStripButton toolStripButtonlögut;
        private System.Windows.Forms.TextBox txtVorwort;
        private System.Windows.Forms.ToolStrip toolStrip3;
        private System.Windows.Forms.ToolStripComboBox txttextbaustein;
        private System.Windows.Forms.ToolStripButton toolStripButton16;
        private System.Windows.Forms.ToolStripButton toolStripButton11;
        private System.Windows.Forms.TextBox txtNachwort;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.TextBox txtexterne;
        private System.Windows.Forms.TextBox txtprovision;
        private System.Windows.Forms.ToolStrip toolStrip7;
        private System.Windows.Forms.ToolStripButton toolStripButton4;
        private System.Windows.Forms.ToolStripButton toolStripButton18;
        private System.Windows.Forms.DataGridView gridbezahl;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.RadioButton optBar;
        private System.Windows.Forms.RadioButton optBank;
        private System.Windows.Forms.DateTimePicker dateTimePicker1;
        private System.Windows.Forms.TextBox textBox7;
        private System.Windows.Forms.TextBox textBox2;
        private System.Windows.Forms.Button btnErzeugen;
        private System.Windows.Forms.TextBox txtKundennummer;
        private System.Windows.Forms.TextBox txtKNr;
        private System.Windows.Forms.CheckBox optFirmenkundek;
        private System.Windows.Forms.Label lblAnredek;
        private System.Windows.Forms.ComboBox cboAnredek;
        private System.Windows.Forms.Label lblTitelk;
        private System.Windows.Forms.ComboBox cboTitelk;
        private System.Windows.Forms.Label lblVornamek;
        private System.Windows.Forms.TextBox txtVornamek;
        private System.Windows.Forms.TextBox txtNamek;
        private System.Windows.Forms.Label lblName2k;
        private System.Windows.Forms.TextBox txtName2k;
        private System.Windows.Forms.TextBox txtStrassek;
        private System.Windows.Forms.TextBox txtPlzk;
        private System.Windows.Forms.TextBox txtOrtk;
        private System.Windows.Forms.ComboBox txtLand;
        private System.Windows.Forms.TextBox txtUId;
        private System.Windows.Forms.CheckBox chkNettorechnung;
        private System.Windows.Forms.Button button21;
        private System.Windows.Forms.TextBox txtblz;
        private System.Windows.Forms.TextBox txtkonto;
        private System.Windows.Forms.TextBox txtTelefon1;
        private System.Windows.Forms.Button button6;
        private System.Windows.Forms.TextBox txtTelefon2;
        private System.Windows.Forms.Button button2;
        private System.Windows.Forms.TextBox txtTelefon3;
        private System.Windows.Forms.Button button1;
        private System.Windows.Forms.TextBox txtFax1;
        private System.Windows.Forms.TextBox txtFax2;
        private System.Windows.Forms.TextBox txtEmail1;
        private System.Windows.Forms.TextBox txtEmail2;
        private System.Windows.Forms.TextBox txtWebsite;
        private System.Windows.Forms.TextBox txtAnmerkung;
        private System.Windows.Forms.TextBox txtexportgu;
        private System.Windows.Forms.ListBox radioListBox1;
        private System.Windows.Forms.Button button3;
        private System.Windows.Forms.DataGridView AnsprechpartnerGrid;
        private System.Windows.Forms.SplitContainer splitContainer4;
        private System.Windows.Forms.LinkLabel linkLabel1;
        private System.Windows.Forms.CheckBox optFirmenkundeL;
        private System.Windows.Forms.Label lblAnredeL;
        private System.Windows.Forms.TextBox txtNameL;
        private System.Windows.Forms.ToolStrip toolStrip9;
        private System.Windows.Forms.ToolStripButton toolStripButton9;
        private System.Windows.Forms.ToolStripButton toolStripButton7;
        private System.Windows.Forms.ToolStripButton toolStripButton8;
        private System.Windows.Forms.ToolStripButton toolStripButton12;
        private System.Windows.Forms.ToolStripButton toolStripButton6;
        private System.Windows.Forms.DataGridView gridDaten;
        private System.Windows.Forms.ToolStrip toolStrip8;
        private System.Windows.Forms.ToolStripButton toolStripButton5;
        private System.Windows.Forms.ToolStripButton toolStripButton33;
        private System.Windows.Forms.ToolStripButton tMenueSucheClear;
        private System.Windows.Forms.ToolStripButton toolStripButton2;
        private System.Windows.Forms.ToolStripDropDownButton toolStripDropDownButton3;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem3;
        private System.Windows.Forms.DataGridView datadocument;
        private System.Windows.Forms.ToolStrip Erst;
        private System.Windows.Forms.ToolStripDropDownButton toolStripDropDownButton4;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem4;
        private System.Windows.Forms.DataGridView datagriddoc;
    }
}
