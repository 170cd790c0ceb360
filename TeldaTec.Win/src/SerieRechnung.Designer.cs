using System;
using System.Data;
using System.Windows.Forms;
using TeldaTec.Logik;

namespace TeldaTec.Win
{
    partial class SerieRechnung
    {
        private System.ComponentModel.IContainer components = null;
        private long id;
        private int ti = 0;
        private int erste = 1;
        private bool dirty = false;
        private bool newData = false;
        private DataTable Seriet;
        private DataTable rechnung;
        private DataTable kunden;
        private DataTable kundenl;
        private DataTable Urechnung;
        private DataTable datad;
        private DataTable Ansprechkunde;
        private DataRow rowKunde = null;
        private Viewer viewer = null;
        private Fortschritt fort;

        /// <summary>
        /// Opens the recurring invoice with the given id (-1 for a new one).
        /// </summary>
        public SerieRechnung(long id, int u)
        {
            InitializeComponent();
            this.id = id;
            Beleghilfe.Bedingungen(cboLb, cboZb, cboSb);
            gridDetails.OpenSerie(id, 1);
        }

        private void gridDetails_DirtyChanged(object sender, DirtyEventArgs e)
        {
            if (e.Dirty) SetDirty(true);
        }

        /// <summary>
        /// "Kunde wählen": the customer chosen in the customer list becomes the invoice and delivery
        /// address of the serial invoice; his contacts and e-mail addresses are offered.
        /// </summary>
        private void linkKunde_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            DataRow kunde = Beleghilfe.KundeAuswahl();
            if (kunde == null) return;
            Beleghilfe.Anschrift(((DataRowView)bsrcrechnung.Current).Row, kunde, "");
            Beleghilfe.Anschrift(((DataRowView)bsrcrechnung.Current).Row, kunde, "L");
            bsrcrechnung.ResetBindings(false);
            Beleghilfe.Auswahl(cboAn, "Name", DBAccess.AnsprechpartnerSelectInfo((long)kunde["Id"], 1));
            cboemail.DataSource = DBAccess.EmailSelect((long)kunde["Id"]);
            SetDirty(true);
        }

        private void Rechnungen_ColumnChanged(object sender, DataColumnChangeEventArgs e)
        {
            SetDirty(true);
        }

        private void SetDirty()
        {
            SetDirty(true);
        }

        /// <summary>
        /// The "*" is added to the tab text once and removed again when the window is clean.
        /// </summary>
        private void SetDirty(bool value)
        {
            if (value && !dirty)
                TabText += "*";
            else if (!value && dirty)
                TabText = TabText.Remove(TabText.Length - 1);
            dirty = value;
        }

        /// <summary>
        /// Stores the invoice template and its schedule.
        /// </summary>
        private void Save()
        {
            // Mono's EndEdit does not take the fields' values into the record as .NET's does.
            foreach (BindingSource quelle in new[] { bsrcrechnung, bindingserie })
                foreach (Binding feld in quelle.CurrencyManager.Bindings) feld.WriteValue();
            bsrcrechnung.EndEdit();
            bindingserie.EndEdit();
            DBAccess.SerieRechnungenUpdateTable(rechnung);
            id = (long)rechnung.Rows[0]["Id"];
            gridDetails.Save(id);
            foreach (DataRow row in Seriet.Rows)
                if (row.RowState != DataRowState.Deleted) row["SerieId"] = id;
            DBAccess.SerieUpdateTable(Seriet);
            newData = false;
            SetDirty(false);
        }

        /// <summary>
        /// The customer's record (Kundendetails), his contacts (Ansprechpartner) and the record of the
        /// customer delivered to (Lieferanschrift), the customer's documents and the invoices made from the
        /// serial invoice are read when their tab is chosen, as in Gutschrift; their "... speichern" stores them. The customer's fields write what is typed at once: a
        /// toolbar button takes no focus, so no field would be validated before it saves.
        /// </summary>
        private void tabControl1_SelectedIndexChanged(object sender, EventArgs e)
        {
            // The save buttons of the customer's record, his contacts and the delivery address show on their tab.
            toolStripButton6.Visible = tabControl1.SelectedTab == tabPage3 && txtKundenId.Text != "";
            toolStripButton13.Visible = tabControl1.SelectedTab == tabPage4 && txtKundenId.Text != "";
            toolStripButton10.Visible = tabControl1.SelectedTab == tabPage5 && txtLieferId.Text != "";
            if (txtKundenId.Text == "") return;
            if (tabControl1.SelectedTab == tabPage3 && kunden == null)
            {
                kunden = DBAccess.KundenSelectById(Convert.ToInt64(txtKundenId.Text), 0);
                bsrcKunden.DataSource = kunden;
                optFirmenkundek.DataBindings.Add("Checked", bsrcKunden, "Firmenkunde", false, DataSourceUpdateMode.OnPropertyChanged, false);
                object[] felder = { cboAnredek, "Anrede", cbotitelk, "Titel", txtVornamek, "Vorname", txtName2k, "Name2", txtiban, "IBAN" };
                for (int i = 0; i < felder.Length; i += 2)
                    ((Control)felder[i]).DataBindings.Add("Text", bsrcKunden, (string)felder[i + 1], false, DataSourceUpdateMode.OnPropertyChanged);
            }
            if (tabControl1.SelectedTab == tabPage4)
            {
                Ansprechkunde = DBAccess.AnsprechpartnerSelectById(Convert.ToInt64(txtKundenId.Text), 1);
                AnsprechpartnerGrid.AutoGenerateColumns = false;
                AnsprechpartnerGrid.DataSource = Ansprechkunde;
            }
            if (tabControl1.SelectedTab == tabPage5 && txtLieferId.Text != "")
            {
                kundenl = DBAccess.KundenSelectById(Convert.ToInt64(txtLieferId.Text), 0);
                bsrcKundenl.DataSource = kundenl;
            }
            // The customer's documents, as "Dokument hinzufügen" attaches them.
            if (tabControl1.SelectedTab == tabPage6)
            {
                datad = DBAccess.DocumentSelectOverview(Convert.ToInt64(txtKundenId.Text), 12);
                datadocument.AutoGenerateColumns = false;
                datadocument.DataSource = datad;
            }
            // The invoices made from the serial invoice, with the credit note already made of each (gnummer),
            // to tick for "Gutschrift".
            if (tabControl1.SelectedTab == tabPage7)
            {
                Urechnung = DBAccess.SerieSelectById(id, 0);
                Urechnung.Columns.Add("Auswahl", typeof(bool));
                gridDaten.DataSource = Urechnung;
            }
        }

        /// <summary>The caption of a box, on its left in the same row.</summary>
        private static void Beschriften(Control feld, string text)
        {
            Label label = new Label();
            label.AutoSize = true;
            label.Location = new System.Drawing.Point(feld.Left - 74, feld.Top + 3);
            label.Text = text;
            feld.Parent.Controls.Add(label);
        }

        #region Vom Windows Form-Designer generierter Code

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.bindingserie = new System.Windows.Forms.BindingSource(this.components);
            this.bsrcrechnung = new System.Windows.Forms.BindingSource(this.components);
            this.bsrcKunden = new System.Windows.Forms.BindingSource(this.components);
            this.bsrcKundenl = new System.Windows.Forms.BindingSource(this.components);
            this.tMain = new System.Windows.Forms.ToolStrip();
            this.toolStripButton13 = new System.Windows.Forms.ToolStripButton();
            this.toolStripButton6 = new System.Windows.Forms.ToolStripButton();
            this.toolStripButton10 = new System.Windows.Forms.ToolStripButton();
            this.toolStripButton8 = new System.Windows.Forms.ToolStripButton();
            this.tMainCol = new System.Windows.Forms.ToolStripDropDownButton();
            this.toolStripMenuItem2 = new System.Windows.Forms.ToolStripMenuItem();
            this.grpAnschrift = new System.Windows.Forms.GroupBox();
            this.optFirmenkunde = new System.Windows.Forms.CheckBox();
            this.txtKundenId = new System.Windows.Forms.TextBox();
            this.txtLieferId = new System.Windows.Forms.TextBox();
            this.linkKunde = new System.Windows.Forms.LinkLabel();
            this.cboAnrede = new System.Windows.Forms.ComboBox();
            this.cboTitel = new System.Windows.Forms.ComboBox();
            this.txtVorname = new System.Windows.Forms.TextBox();
            this.txtName = new System.Windows.Forms.TextBox();
            this.txtName2 = new System.Windows.Forms.TextBox();
            this.txtStrasse = new System.Windows.Forms.TextBox();
            this.txtPlz = new System.Windows.Forms.TextBox();
            this.txtOrt = new System.Windows.Forms.TextBox();
            this.grpDaten = new System.Windows.Forms.GroupBox();
            this.txtid = new System.Windows.Forms.TextBox();
            this.txtserieid = new System.Windows.Forms.TextBox();
            this.dpStart = new System.Windows.Forms.DateTimePicker();
            this.dpEnd = new System.Windows.Forms.DateTimePicker();
            this.cbdruckart = new System.Windows.Forms.ComboBox();
            this.cboemail = new System.Windows.Forms.ComboBox();
            this.pickerddatum = new System.Windows.Forms.TextBox();
            this.txtDBNetto = new System.Windows.Forms.TextBox();
            this.cbaktiv = new System.Windows.Forms.CheckBox();
            this.balle = new System.Windows.Forms.Button();
            this.cb1 = new System.Windows.Forms.CheckBox();
            this.cb2 = new System.Windows.Forms.CheckBox();
            this.cb3 = new System.Windows.Forms.CheckBox();
            this.cb4 = new System.Windows.Forms.CheckBox();
            this.cb5 = new System.Windows.Forms.CheckBox();
            this.cb6 = new System.Windows.Forms.CheckBox();
            this.cb7 = new System.Windows.Forms.CheckBox();
            this.cb8 = new System.Windows.Forms.CheckBox();
            this.cb9 = new System.Windows.Forms.CheckBox();
            this.cb10 = new System.Windows.Forms.CheckBox();
            this.cb11 = new System.Windows.Forms.CheckBox();
            this.cb12 = new System.Windows.Forms.CheckBox();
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
            this.gridDetails = new TeldaTec.Win.GridArtikel();
            this.txtVorwort = new System.Windows.Forms.TextBox();
            this.txtNachwort = new System.Windows.Forms.TextBox();
            this.txtexterne = new System.Windows.Forms.TextBox();
            this.txtprovision = new System.Windows.Forms.TextBox();
            this.button13 = new System.Windows.Forms.Button();
            this.checkBox2 = new System.Windows.Forms.CheckBox();
            this.button12 = new System.Windows.Forms.Button();
            this.textBox2 = new System.Windows.Forms.TextBox();
            this.optFirmenkundek = new System.Windows.Forms.CheckBox();
            this.lblAnredek = new System.Windows.Forms.Label();
            this.cboAnredek = new System.Windows.Forms.ComboBox();
            this.lblTitelk = new System.Windows.Forms.Label();
            this.cbotitelk = new System.Windows.Forms.ComboBox();
            this.lblVornamek = new System.Windows.Forms.Label();
            this.txtVornamek = new System.Windows.Forms.TextBox();
            this.lblName2k = new System.Windows.Forms.Label();
            this.txtName2k = new System.Windows.Forms.TextBox();
            this.txtiban = new System.Windows.Forms.TextBox();
            this.AnsprechpartnerGrid = new TeldaTec.Win.EnterDataGridView();
            this.optFirmenkundeL = new System.Windows.Forms.CheckBox();
            this.cboAnredeL = new System.Windows.Forms.ComboBox();
            this.cboTitelL = new System.Windows.Forms.ComboBox();
            this.txtVornameL = new System.Windows.Forms.TextBox();
            this.txtNameL = new System.Windows.Forms.TextBox();
            this.txtName2L = new System.Windows.Forms.TextBox();
            this.txtStrasseL = new System.Windows.Forms.TextBox();
            this.txtPlzL = new System.Windows.Forms.TextBox();
            this.txtOrtL = new System.Windows.Forms.TextBox();
            this.toolStrip8 = new System.Windows.Forms.ToolStrip();
            this.toolStripButton5 = new System.Windows.Forms.ToolStripButton();
            this.tMenueSucheClear = new System.Windows.Forms.ToolStripButton();
            this.toolStripButton4 = new System.Windows.Forms.ToolStripButton();
            this.datadocument = new System.Windows.Forms.DataGridView();
            this.tabPage7 = new System.Windows.Forms.TabPage();
            this.toolStrip9 = new System.Windows.Forms.ToolStrip();
            this.gridDaten = new System.Windows.Forms.DataGridView();
            this.SuspendLayout();
            // 
            // bindingserie
            // 
            // 
            // bsrcrechnung
            // 
            // 
            // bsrcKunden
            // 
            // 
            // bsrcKundenl
            // 
            // 
            // tMain
            // 
            this.tMain.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripButton13,
            this.toolStripButton6,
            this.toolStripButton10,
            this.tMainCol});
            this.tMain.Name = "tMain";
            // 
            // toolStripButton13
            // 
            this.toolStripButton13.Name = "toolStripButton13";
            this.toolStripButton13.Text = "Ansprechpartner speichern";
            this.toolStripButton13.Visible = false;
            this.toolStripButton13.Click += new System.EventHandler(this.toolStripButton13_Click_1);
            // 
            // toolStripButton6
            // 
            this.toolStripButton6.Name = "toolStripButton6";
            this.toolStripButton6.Text = "Kundendaten speichern";
            this.toolStripButton6.Visible = false;
            this.toolStripButton6.Click += new System.EventHandler(this.toolStripButton6_Click);
            // 
            // toolStripButton10
            // 
            this.toolStripButton10.Name = "toolStripButton10";
            this.toolStripButton10.Text = "Lieferanschrift speichern";
            this.toolStripButton10.Visible = false;
            this.toolStripButton10.Click += new System.EventHandler(this.toolStripButton10_Click);
            // 
            // toolStripButton8
            // 
            this.toolStripButton8.Name = "toolStripButton8";
            this.toolStripButton8.Text = "Gutschrift";
            this.toolStripButton8.Click += new System.EventHandler(this.toolStripButton8_Click);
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
            // grpAnschrift
            // 
            this.grpAnschrift.Controls.Add(this.optFirmenkunde);
            this.grpAnschrift.Controls.Add(this.txtKundenId);
            this.grpAnschrift.Controls.Add(this.txtLieferId);
            this.grpAnschrift.Controls.Add(this.linkKunde);
            this.grpAnschrift.Controls.Add(this.cboAnrede);
            this.grpAnschrift.Controls.Add(this.cboTitel);
            this.grpAnschrift.Controls.Add(this.txtVorname);
            this.grpAnschrift.Controls.Add(this.txtName);
            this.grpAnschrift.Controls.Add(this.txtName2);
            this.grpAnschrift.Controls.Add(this.txtStrasse);
            this.grpAnschrift.Controls.Add(this.txtPlz);
            this.grpAnschrift.Controls.Add(this.txtOrt);
            this.grpAnschrift.Location = new System.Drawing.Point(3, 28);
            this.grpAnschrift.Size = new System.Drawing.Size(290, 265);
            this.grpAnschrift.Name = "grpAnschrift";
            this.grpAnschrift.Text = "Anschrift";
            // 
            // optFirmenkunde
            // 
            this.optFirmenkunde.Location = new System.Drawing.Point(78, 18);
            this.optFirmenkunde.Size = new System.Drawing.Size(135, 20);
            this.optFirmenkunde.Name = "optFirmenkunde";
            this.optFirmenkunde.Text = "Firmenkunde";
            // 
            // txtKundenId
            // 
            this.txtKundenId.Location = new System.Drawing.Point(78, 42);
            this.txtKundenId.Size = new System.Drawing.Size(92, 20);
            this.txtKundenId.Name = "txtKundenId";
            this.txtKundenId.ReadOnly = true;
            // 
            // linkKunde
            // 
            this.linkKunde.Location = new System.Drawing.Point(175, 45);
            this.linkKunde.Size = new System.Drawing.Size(110, 17);
            this.linkKunde.Name = "linkKunde";
            this.linkKunde.Text = "Kunde wählen";
            this.linkKunde.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkKunde_LinkClicked);
            // 
            // txtLieferId
            // 
            // A new serial invoice's ids (and an empty commission) are empty and are written back so: Mono
            // validates every field when the window closes, and one it can't write back keeps the window open.
            foreach (TextBox nummer in new[] { this.txtKundenId, this.txtLieferId, this.txtid, this.txtserieid, this.txtprovision })
                nummer.DataBindings.CollectionChanged += (s, e) => { if (e.Element is Binding) ((Binding)e.Element).Parse += (b, p) => { if (Equals(p.Value, "")) p.Value = DBNull.Value; }; };
            this.txtLieferId.Location = new System.Drawing.Point(78, 66);
            this.txtLieferId.Size = new System.Drawing.Size(92, 20);
            this.txtLieferId.Name = "txtLieferId";
            this.txtLieferId.ReadOnly = true;
            // 
            // cboAnrede
            // 
            this.cboAnrede.Location = new System.Drawing.Point(78, 90);
            this.cboAnrede.Size = new System.Drawing.Size(202, 21);
            this.cboAnrede.Name = "cboAnrede";
            // 
            // cboTitel
            // 
            this.cboTitel.Location = new System.Drawing.Point(78, 114);
            this.cboTitel.Size = new System.Drawing.Size(202, 21);
            this.cboTitel.Name = "cboTitel";
            // 
            // txtVorname
            // 
            this.txtVorname.Location = new System.Drawing.Point(78, 138);
            this.txtVorname.Size = new System.Drawing.Size(202, 20);
            this.txtVorname.Name = "txtVorname";
            // 
            // txtName
            // 
            this.txtName.Location = new System.Drawing.Point(78, 162);
            this.txtName.Size = new System.Drawing.Size(202, 20);
            this.txtName.Name = "txtName";
            // 
            // txtName2
            // 
            this.txtName2.Location = new System.Drawing.Point(78, 186);
            this.txtName2.Size = new System.Drawing.Size(202, 20);
            this.txtName2.Name = "txtName2";
            // 
            // txtStrasse
            // 
            this.txtStrasse.Location = new System.Drawing.Point(78, 210);
            this.txtStrasse.Size = new System.Drawing.Size(202, 20);
            this.txtStrasse.Name = "txtStrasse";
            // 
            // txtPlz
            // 
            this.txtPlz.Location = new System.Drawing.Point(78, 234);
            this.txtPlz.Size = new System.Drawing.Size(45, 20);
            this.txtPlz.Name = "txtPlz";
            // 
            // txtOrt
            // 
            this.txtOrt.Location = new System.Drawing.Point(128, 234);
            this.txtOrt.Size = new System.Drawing.Size(152, 20);
            this.txtOrt.Name = "txtOrt";
            // 
            // grpDaten
            // 
            this.grpDaten.Controls.Add(this.txtid);
            this.grpDaten.Controls.Add(this.txtserieid);
            this.grpDaten.Controls.Add(this.dpStart);
            this.grpDaten.Controls.Add(this.dpEnd);
            this.grpDaten.Controls.Add(this.cbdruckart);
            this.grpDaten.Controls.Add(this.cboemail);
            this.grpDaten.Controls.Add(this.pickerddatum);
            this.grpDaten.Controls.Add(this.txtDBNetto);
            this.grpDaten.Controls.Add(this.cbaktiv);
            this.grpDaten.Controls.Add(this.balle);
            this.grpDaten.Controls.Add(this.cb1);
            this.grpDaten.Controls.Add(this.cb2);
            this.grpDaten.Controls.Add(this.cb3);
            this.grpDaten.Controls.Add(this.cb4);
            this.grpDaten.Controls.Add(this.cb5);
            this.grpDaten.Controls.Add(this.cb6);
            this.grpDaten.Controls.Add(this.cb7);
            this.grpDaten.Controls.Add(this.cb8);
            this.grpDaten.Controls.Add(this.cb9);
            this.grpDaten.Controls.Add(this.cb10);
            this.grpDaten.Controls.Add(this.cb11);
            this.grpDaten.Controls.Add(this.cb12);
            this.grpDaten.Location = new System.Drawing.Point(296, 28);
            this.grpDaten.Size = new System.Drawing.Size(352, 265);
            this.grpDaten.Name = "grpDaten";
            this.grpDaten.Text = "Serie";
            // 
            // txtid
            // 
            this.txtid.Location = new System.Drawing.Point(78, 18);
            this.txtid.Size = new System.Drawing.Size(100, 20);
            this.txtid.Name = "txtid";
            this.txtid.ReadOnly = true;
            // 
            // txtserieid
            // 
            this.txtserieid.Location = new System.Drawing.Point(78, 42);
            this.txtserieid.Size = new System.Drawing.Size(100, 20);
            this.txtserieid.Name = "txtserieid";
            this.txtserieid.ReadOnly = true;
            // 
            // dpStart
            // 
            this.dpStart.Location = new System.Drawing.Point(78, 66);
            this.dpStart.Size = new System.Drawing.Size(100, 20);
            this.dpStart.Name = "dpStart";
            this.dpStart.Format = System.Windows.Forms.DateTimePickerFormat.Short;
            this.dpStart.ValueChanged += new System.EventHandler(this.dpStart_ValueChanged);
            this.dpStart.Enter += new System.EventHandler(this.dpStart_Enter);
            this.dpStart.Leave += new System.EventHandler(this.dpStart_Leave);
            // 
            // dpEnd
            // 
            this.dpEnd.Location = new System.Drawing.Point(78, 90);
            this.dpEnd.Size = new System.Drawing.Size(100, 20);
            this.dpEnd.Name = "dpEnd";
            this.dpEnd.Format = System.Windows.Forms.DateTimePickerFormat.Short;
            // 
            // cbdruckart
            // 
            this.cbdruckart.Location = new System.Drawing.Point(78, 114);
            this.cbdruckart.Size = new System.Drawing.Size(100, 21);
            this.cbdruckart.Name = "cbdruckart";
            this.cbdruckart.Items.AddRange(new object[] { "Drucken", "Mail" });
            // 
            // cboemail
            // 
            this.cboemail.Location = new System.Drawing.Point(78, 138);
            this.cboemail.Size = new System.Drawing.Size(100, 21);
            this.cboemail.Name = "cboemail";
            this.cboemail.ValueMember = "Name";
            this.cboemail.DisplayMember = "Name";
            // 
            // pickerddatum
            // 
            this.pickerddatum.Location = new System.Drawing.Point(78, 162);
            this.pickerddatum.Size = new System.Drawing.Size(100, 20);
            this.pickerddatum.Name = "pickerddatum";
            // 
            // txtDBNetto
            // 
            this.txtDBNetto.Location = new System.Drawing.Point(78, 186);
            this.txtDBNetto.Size = new System.Drawing.Size(100, 20);
            this.txtDBNetto.Name = "txtDBNetto";
            // 
            // cbaktiv
            // 
            this.cbaktiv.Location = new System.Drawing.Point(185, 162);
            this.cbaktiv.Size = new System.Drawing.Size(80, 20);
            this.cbaktiv.Name = "cbaktiv";
            this.cbaktiv.Text = "aktiv";
            // 
            // balle
            // 
            this.balle.Location = new System.Drawing.Point(185, 186);
            this.balle.Size = new System.Drawing.Size(160, 23);
            this.balle.Name = "balle";
            this.balle.Text = "Monate umkehren";
            this.balle.Click += new System.EventHandler(this.balle_Click);
            // 
            // cb1
            // 
            this.cb1.Location = new System.Drawing.Point(185, 18);
            this.cb1.Size = new System.Drawing.Size(80, 17);
            this.cb1.Name = "cb1";
            this.cb1.Text = "Jänner";
            // 
            // cb2
            // 
            this.cb2.Location = new System.Drawing.Point(185, 42);
            this.cb2.Size = new System.Drawing.Size(80, 17);
            this.cb2.Name = "cb2";
            this.cb2.Text = "Februar";
            // 
            // cb3
            // 
            this.cb3.Location = new System.Drawing.Point(185, 66);
            this.cb3.Size = new System.Drawing.Size(80, 17);
            this.cb3.Name = "cb3";
            this.cb3.Text = "März";
            // 
            // cb4
            // 
            this.cb4.Location = new System.Drawing.Point(185, 90);
            this.cb4.Size = new System.Drawing.Size(80, 17);
            this.cb4.Name = "cb4";
            this.cb4.Text = "April";
            // 
            // cb5
            // 
            this.cb5.Location = new System.Drawing.Point(185, 114);
            this.cb5.Size = new System.Drawing.Size(80, 17);
            this.cb5.Name = "cb5";
            this.cb5.Text = "Mai";
            // 
            // cb6
            // 
            this.cb6.Location = new System.Drawing.Point(185, 138);
            this.cb6.Size = new System.Drawing.Size(80, 17);
            this.cb6.Name = "cb6";
            this.cb6.Text = "Juni";
            // 
            // cb7
            // 
            this.cb7.Location = new System.Drawing.Point(268, 18);
            this.cb7.Size = new System.Drawing.Size(80, 17);
            this.cb7.Name = "cb7";
            this.cb7.Text = "Juli";
            // 
            // cb8
            // 
            this.cb8.Location = new System.Drawing.Point(268, 42);
            this.cb8.Size = new System.Drawing.Size(80, 17);
            this.cb8.Name = "cb8";
            this.cb8.Text = "August";
            // 
            // cb9
            // 
            this.cb9.Location = new System.Drawing.Point(268, 66);
            this.cb9.Size = new System.Drawing.Size(80, 17);
            this.cb9.Name = "cb9";
            this.cb9.Text = "September";
            // 
            // cb10
            // 
            this.cb10.Location = new System.Drawing.Point(268, 90);
            this.cb10.Size = new System.Drawing.Size(80, 17);
            this.cb10.Name = "cb10";
            this.cb10.Text = "Oktober";
            // 
            // cb11
            // 
            this.cb11.Location = new System.Drawing.Point(268, 114);
            this.cb11.Size = new System.Drawing.Size(80, 17);
            this.cb11.Name = "cb11";
            this.cb11.Text = "November";
            // 
            // cb12
            // 
            this.cb12.Location = new System.Drawing.Point(268, 138);
            this.cb12.Size = new System.Drawing.Size(80, 17);
            this.cb12.Name = "cb12";
            this.cb12.Text = "Dezember";
            // 
            // groupBox4
            // 
            this.groupBox4.Controls.Add(this.cboLb);
            this.groupBox4.Controls.Add(this.cboZb);
            this.groupBox4.Controls.Add(this.cboSb);
            this.groupBox4.Controls.Add(this.cboAn);
            this.groupBox4.Location = new System.Drawing.Point(651, 28);
            this.groupBox4.Size = new System.Drawing.Size(205, 265);
            this.groupBox4.Name = "groupBox4";
            this.groupBox4.Text = "Bedingungen";
            // 
            // cboLb
            // 
            this.cboLb.Location = new System.Drawing.Point(78, 18);
            this.cboLb.Size = new System.Drawing.Size(120, 21);
            this.cboLb.Name = "cboLb";
            // 
            // cboZb
            // 
            this.cboZb.Location = new System.Drawing.Point(78, 42);
            this.cboZb.Size = new System.Drawing.Size(120, 21);
            this.cboZb.Name = "cboZb";
            // 
            // cboSb
            // 
            this.cboSb.Location = new System.Drawing.Point(78, 66);
            this.cboSb.Size = new System.Drawing.Size(120, 21);
            this.cboSb.Name = "cboSb";
            // 
            // cboAn
            // 
            this.cboAn.Location = new System.Drawing.Point(78, 90);
            this.cboAn.Size = new System.Drawing.Size(120, 21);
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
            this.tabControl1.Location = new System.Drawing.Point(3, 298);
            this.tabControl1.Size = new System.Drawing.Size(853, 417);
            this.tabControl1.Name = "tabControl1";
            this.tabControl1.SelectedIndexChanged += new System.EventHandler(this.tabControl1_SelectedIndexChanged);
            this.tabControl1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            // 
            // tabPage1
            // 
            this.tabPage1.Controls.Add(this.gridDetails);
            this.tabPage1.Location = new System.Drawing.Point(4, 22);
            this.tabPage1.Size = new System.Drawing.Size(1062, 454);
            this.tabPage1.Name = "tabPage1";
            this.tabPage1.Text = "Positionen";
            // 
            // tabPage2
            // 
            this.tabPage2.Controls.Add(this.txtVorwort);
            this.tabPage2.Controls.Add(this.txtNachwort);
            this.tabPage2.Controls.Add(this.txtexterne);
            this.tabPage2.Controls.Add(this.txtprovision);
            this.tabPage2.Controls.Add(this.button13);
            this.tabPage2.Controls.Add(this.checkBox2);
            this.tabPage2.Controls.Add(this.button12);
            this.tabPage2.Controls.Add(this.textBox2);
            this.tabPage2.Location = new System.Drawing.Point(4, 22);
            this.tabPage2.Size = new System.Drawing.Size(1062, 454);
            this.tabPage2.Name = "tabPage2";
            this.tabPage2.Text = "Zusatzinfos";
            // 
            // tabPage3
            // 
            this.tabPage3.Controls.Add(this.optFirmenkundek);
            this.tabPage3.Controls.Add(this.lblAnredek);
            this.tabPage3.Controls.Add(this.cboAnredek);
            this.tabPage3.Controls.Add(this.lblTitelk);
            this.tabPage3.Controls.Add(this.cbotitelk);
            this.tabPage3.Controls.Add(this.lblVornamek);
            this.tabPage3.Controls.Add(this.txtVornamek);
            this.tabPage3.Controls.Add(this.lblName2k);
            this.tabPage3.Controls.Add(this.txtName2k);
            this.tabPage3.Controls.Add(this.txtiban);
            this.tabPage3.Location = new System.Drawing.Point(4, 22);
            this.tabPage3.Size = new System.Drawing.Size(1062, 454);
            this.tabPage3.Name = "tabPage3";
            this.tabPage3.Text = "Kundendetails";
            // 
            // tabPage4
            // 
            this.tabPage4.Controls.Add(this.AnsprechpartnerGrid);
            this.tabPage4.Location = new System.Drawing.Point(4, 22);
            this.tabPage4.Size = new System.Drawing.Size(1062, 454);
            this.tabPage4.Name = "tabPage4";
            this.tabPage4.Text = "Ansprechpartner";
            // 
            // tabPage5
            // 
            this.tabPage5.Controls.Add(this.optFirmenkundeL);
            this.tabPage5.Controls.Add(this.cboAnredeL);
            this.tabPage5.Controls.Add(this.cboTitelL);
            this.tabPage5.Controls.Add(this.txtVornameL);
            this.tabPage5.Controls.Add(this.txtNameL);
            this.tabPage5.Controls.Add(this.txtName2L);
            this.tabPage5.Controls.Add(this.txtStrasseL);
            this.tabPage5.Controls.Add(this.txtPlzL);
            this.tabPage5.Controls.Add(this.txtOrtL);
            this.tabPage5.Location = new System.Drawing.Point(4, 22);
            this.tabPage5.Size = new System.Drawing.Size(1062, 454);
            this.tabPage5.Name = "tabPage5";
            this.tabPage5.Text = "Lieferanschrift";
            // 
            // tabPage6
            // 
            this.tabPage6.Controls.Add(this.datadocument);
            this.tabPage6.Controls.Add(this.toolStrip8);
            this.tabPage6.Location = new System.Drawing.Point(4, 22);
            this.tabPage6.Size = new System.Drawing.Size(1062, 454);
            this.tabPage6.Name = "tabPage6";
            this.tabPage6.Text = "Dokumente";
            // 
            // tabPage7: the invoices made from the serial invoice, to tick for a credit note
            // 
            this.tabPage7.Controls.Add(this.gridDaten);
            this.tabPage7.Controls.Add(this.toolStrip9);
            this.tabPage7.Location = new System.Drawing.Point(4, 22);
            this.tabPage7.Size = new System.Drawing.Size(1062, 454);
            this.tabPage7.Name = "tabPage7";
            this.tabPage7.Text = "Rechnungen";
            this.toolStrip9.Items.AddRange(new System.Windows.Forms.ToolStripItem[] { this.toolStripButton8 });
            this.toolStrip9.Name = "toolStrip9";
            this.gridDaten.AutoGenerateColumns = false;
            this.gridDaten.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            new System.Windows.Forms.DataGridViewCheckBoxColumn() { Name = "colAuswahl", HeaderText = "Auswahl", DataPropertyName = "Auswahl", Width = 60 },
            new System.Windows.Forms.DataGridViewTextBoxColumn() { Name = "colNummer", HeaderText = "Rechnung", DataPropertyName = "Nummer", ReadOnly = true },
            new System.Windows.Forms.DataGridViewTextBoxColumn() { Name = "colDatum", HeaderText = "Datum", DataPropertyName = "Datum", ReadOnly = true },
            new System.Windows.Forms.DataGridViewTextBoxColumn() { Name = "colBruttosumme", HeaderText = "Bruttosumme", DataPropertyName = "Bruttosumme", ReadOnly = true },
            new System.Windows.Forms.DataGridViewTextBoxColumn() { Name = "colGNummer", HeaderText = "Gutschrift", DataPropertyName = "gnummer", ReadOnly = true }});
            this.gridDaten.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gridDaten.Name = "gridDaten";
            this.gridDaten.AllowUserToAddRows = false;
            // 
            // gridDetails
            // 
            this.gridDetails.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gridDetails.Name = "gridDetails";
            this.gridDetails.ReadOnly = false;
            this.gridDetails.Load += new System.EventHandler(this.gridDetails_Load);
            this.gridDetails.DirtyChanged += new TeldaTec.Win.aDirtyChangedHandler(this.gridDetails_DirtyChanged);
            // 
            // txtVorwort
            // 
            this.txtVorwort.Location = new System.Drawing.Point(80, 6);
            this.txtVorwort.Size = new System.Drawing.Size(440, 140);
            this.txtVorwort.Name = "txtVorwort";
            this.txtVorwort.Multiline = true;
            this.txtVorwort.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            // 
            // txtNachwort
            // 
            this.txtNachwort.Location = new System.Drawing.Point(80, 156);
            this.txtNachwort.Size = new System.Drawing.Size(440, 140);
            this.txtNachwort.Name = "txtNachwort";
            this.txtNachwort.Multiline = true;
            this.txtNachwort.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            // 
            // txtexterne
            // 
            this.txtexterne.Location = new System.Drawing.Point(620, 6);
            this.txtexterne.Size = new System.Drawing.Size(200, 20);
            this.txtexterne.Name = "txtexterne";
            // 
            // txtprovision
            // 
            this.txtprovision.Location = new System.Drawing.Point(620, 32);
            this.txtprovision.Size = new System.Drawing.Size(200, 20);
            this.txtprovision.Name = "txtprovision";
            // 
            // button13
            // 
            this.button13.Location = new System.Drawing.Point(620, 58);
            this.button13.Size = new System.Drawing.Size(130, 23);
            this.button13.Name = "button13";
            this.button13.Text = "Serienrechnungen";
            this.button13.Click += new System.EventHandler(this.button13_Click);
            // 
            // checkBox2
            // 
            this.checkBox2.Location = new System.Drawing.Point(540, 84);
            this.checkBox2.Size = new System.Drawing.Size(200, 17);
            this.checkBox2.Name = "checkBox2";
            this.checkBox2.Text = "checkBox2";
            this.checkBox2.Visible = false;
            this.checkBox2.CheckedChanged += new System.EventHandler(this.checkBox2_CheckedChanged);
            // 
            // button12
            // 
            this.button12.Location = new System.Drawing.Point(540, 110);
            this.button12.Size = new System.Drawing.Size(110, 23);
            this.button12.Name = "button12";
            this.button12.Text = "button12";
            this.button12.Visible = false;
            this.button12.Click += new System.EventHandler(this.button12_Click);
            // 
            // textBox2
            // 
            this.textBox2.Location = new System.Drawing.Point(540, 136);
            this.textBox2.Size = new System.Drawing.Size(200, 20);
            this.textBox2.Name = "textBox2";
            this.textBox2.Visible = false;
            this.textBox2.TextChanged += new System.EventHandler(this.textBox2_TextChanged);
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
            this.txtName2k.Location = new System.Drawing.Point(6, 230);
            this.txtName2k.Size = new System.Drawing.Size(200, 20);
            this.txtName2k.Name = "txtName2k";
            // 
            // txtiban
            // 
            this.txtiban.Location = new System.Drawing.Point(300, 74);
            this.txtiban.Size = new System.Drawing.Size(200, 20);
            this.txtiban.Name = "txtiban";
            this.txtiban.Leave += new System.EventHandler(this.txtiban_Leave);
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
            // 
            // optFirmenkundeL
            // 
            this.optFirmenkundeL.Location = new System.Drawing.Point(80, 10);
            this.optFirmenkundeL.Size = new System.Drawing.Size(200, 17);
            this.optFirmenkundeL.Name = "optFirmenkundeL";
            this.optFirmenkundeL.Text = "Firmenkunde";
            // 
            // cboAnredeL
            // 
            this.cboAnredeL.Location = new System.Drawing.Point(80, 34);
            this.cboAnredeL.Size = new System.Drawing.Size(200, 21);
            this.cboAnredeL.Name = "cboAnredeL";
            // 
            // cboTitelL
            // 
            this.cboTitelL.Location = new System.Drawing.Point(80, 58);
            this.cboTitelL.Size = new System.Drawing.Size(200, 21);
            this.cboTitelL.Name = "cboTitelL";
            // 
            // txtVornameL
            // 
            this.txtVornameL.Location = new System.Drawing.Point(80, 82);
            this.txtVornameL.Size = new System.Drawing.Size(200, 20);
            this.txtVornameL.Name = "txtVornameL";
            // 
            // txtNameL
            // 
            this.txtNameL.Location = new System.Drawing.Point(80, 106);
            this.txtNameL.Size = new System.Drawing.Size(200, 20);
            this.txtNameL.Name = "txtNameL";
            // 
            // txtName2L
            // 
            this.txtName2L.Location = new System.Drawing.Point(80, 130);
            this.txtName2L.Size = new System.Drawing.Size(200, 20);
            this.txtName2L.Name = "txtName2L";
            // 
            // txtStrasseL
            // 
            this.txtStrasseL.Location = new System.Drawing.Point(80, 154);
            this.txtStrasseL.Size = new System.Drawing.Size(200, 20);
            this.txtStrasseL.Name = "txtStrasseL";
            // 
            // txtPlzL
            // 
            this.txtPlzL.Location = new System.Drawing.Point(80, 178);
            this.txtPlzL.Size = new System.Drawing.Size(200, 20);
            this.txtPlzL.Name = "txtPlzL";
            // 
            // txtOrtL
            // 
            this.txtOrtL.Location = new System.Drawing.Point(80, 202);
            this.txtOrtL.Size = new System.Drawing.Size(200, 20);
            this.txtOrtL.Name = "txtOrtL";
            // 
            // toolStrip8
            // 
            this.toolStrip8.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripButton5,
            this.tMenueSucheClear,
            this.toolStripButton4});
            this.toolStrip8.Name = "toolStrip8";
            // 
            // toolStripButton5
            // 
            this.toolStripButton5.Name = "toolStripButton5";
            this.toolStripButton5.Text = "Dokument hinzufügen";
            this.toolStripButton5.Click += new System.EventHandler(this.toolStripButton5_Click);
            // 
            // tMenueSucheClear
            // 
            this.tMenueSucheClear.Name = "tMenueSucheClear";
            this.tMenueSucheClear.Text = "Dokument löschen";
            this.tMenueSucheClear.Click += new System.EventHandler(this.tMenueSucheClear_Click);
            // 
            // toolStripButton4
            // 
            this.toolStripButton4.Name = "toolStripButton4";
            this.toolStripButton4.Text = "Kundendokumente";
            this.toolStripButton4.Click += new System.EventHandler(this.toolStripButton4_Click);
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
            this.datadocument.CellMouseDoubleClick += new System.Windows.Forms.DataGridViewCellMouseEventHandler(this.datadocument_CellMouseDoubleClick);
            // 
            // SerieRechnung
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(860, 720);
            this.Name = "SerieRechnung";
            this.TabText = "Serienrechnung";
            this.Text = "Serienrechnung";
            this.Controls.Add(this.tMain);
            this.Controls.Add(this.grpAnschrift);
            this.Controls.Add(this.grpDaten);
            this.Controls.Add(this.groupBox4);
            this.Controls.Add(this.tabControl1);
            this.Activated += new System.EventHandler(this.Rechnungen_Activated);
            // Mono raises no Activated for a window docked in the DockPanel; Load loads the serial invoice there.
            this.Load += new System.EventHandler(this.Rechnungen_Activated);
            this.Leave += new System.EventHandler(this.Rechnungen_Leave);
            // Nor does it raise Leave when the user goes to another window: the serial invoice is stored when
            // its window closes, and its lock is released then, as the invoice's is.
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.Rechnungen_Leave);
            this.FormClosed += delegate { DBAccess.serieRechnungsperrenloschen(id); };
            Beschriften(this.txtKundenId, "Kunde");
            Beschriften(this.txtLieferId, "Lieferung an");
            Beschriften(this.cboAnrede, "Anrede");
            Beschriften(this.cboTitel, "Titel");
            Beschriften(this.txtVorname, "Vorname");
            Beschriften(this.txtName, "Name");
            Beschriften(this.txtName2, "Name 2");
            Beschriften(this.txtStrasse, "Straße");
            Beschriften(this.txtPlz, "PLZ / Ort");
            Beschriften(this.txtid, "Nr.");
            Beschriften(this.txtserieid, "Vorlage");
            Beschriften(this.dpStart, "Beginn");
            Beschriften(this.dpEnd, "Ende");
            Beschriften(this.cbdruckart, "Druckart");
            Beschriften(this.cboemail, "E-Mail");
            Beschriften(this.pickerddatum, "Druckdatum");
            Beschriften(this.txtDBNetto, "DB netto");
            Beschriften(this.cboLb, "Lieferung");
            Beschriften(this.cboZb, "Zahlung");
            Beschriften(this.cboSb, "Bearbeiter");
            Beschriften(this.cboAn, "Ansprechp.");
            Beschriften(this.cboAnredeL, "Anrede");
            Beschriften(this.cboTitelL, "Titel");
            Beschriften(this.txtVornameL, "Vorname");
            Beschriften(this.txtNameL, "Name");
            Beschriften(this.txtName2L, "Name 2");
            Beschriften(this.txtStrasseL, "Straße");
            Beschriften(this.txtPlzL, "PLZ");
            Beschriften(this.txtOrtL, "Ort");
            Beschriften(this.txtVorwort, "Vorwort");
            Beschriften(this.txtNachwort, "Nachwort");
            Beschriften(this.txtexterne, "Externe Nr.");
            Beschriften(this.txtprovision, "Provision");
            Beschriften(this.txtiban, "IBAN");
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private System.Windows.Forms.BindingSource bindingserie;
        private System.Windows.Forms.BindingSource bsrcrechnung;
        private System.Windows.Forms.BindingSource bsrcKunden;
        private System.Windows.Forms.BindingSource bsrcKundenl;
        private System.Windows.Forms.ToolStrip tMain;
        private System.Windows.Forms.ToolStripButton toolStripButton13;
        private System.Windows.Forms.ToolStripButton toolStripButton6;
        private System.Windows.Forms.ToolStripButton toolStripButton10;
        private System.Windows.Forms.ToolStripButton toolStripButton8;
        private System.Windows.Forms.ToolStripDropDownButton tMainCol;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem2;
        private System.Windows.Forms.GroupBox grpAnschrift;
        private System.Windows.Forms.CheckBox optFirmenkunde;
        private System.Windows.Forms.TextBox txtKundenId;
        private System.Windows.Forms.TextBox txtLieferId;
        private System.Windows.Forms.LinkLabel linkKunde;
        private System.Windows.Forms.ComboBox cboAnrede;
        private System.Windows.Forms.ComboBox cboTitel;
        private System.Windows.Forms.TextBox txtVorname;
        private System.Windows.Forms.TextBox txtName;
        private System.Windows.Forms.TextBox txtName2;
        private System.Windows.Forms.TextBox txtStrasse;
        private System.Windows.Forms.TextBox txtPlz;
        private System.Windows.Forms.TextBox txtOrt;
        private System.Windows.Forms.GroupBox grpDaten;
        private System.Windows.Forms.TextBox txtid;
        private System.Windows.Forms.TextBox txtserieid;
        private System.Windows.Forms.DateTimePicker dpStart;
        private System.Windows.Forms.DateTimePicker dpEnd;
        private System.Windows.Forms.ComboBox cbdruckart;
        private System.Windows.Forms.ComboBox cboemail;
        private System.Windows.Forms.TextBox pickerddatum;
        private System.Windows.Forms.TextBox txtDBNetto;
        private System.Windows.Forms.CheckBox cbaktiv;
        private System.Windows.Forms.Button balle;
        private System.Windows.Forms.CheckBox cb1;
        private System.Windows.Forms.CheckBox cb2;
        private System.Windows.Forms.CheckBox cb3;
        private System.Windows.Forms.CheckBox cb4;
        private System.Windows.Forms.CheckBox cb5;
        private System.Windows.Forms.CheckBox cb6;
        private System.Windows.Forms.CheckBox cb7;
        private System.Windows.Forms.CheckBox cb8;
        private System.Windows.Forms.CheckBox cb9;
        private System.Windows.Forms.CheckBox cb10;
        private System.Windows.Forms.CheckBox cb11;
        private System.Windows.Forms.CheckBox cb12;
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
        private TeldaTec.Win.GridArtikel gridDetails;
        private System.Windows.Forms.TextBox txtVorwort;
        private System.Windows.Forms.TextBox txtNachwort;
        private System.Windows.Forms.TextBox txtexterne;
        private System.Windows.Forms.TextBox txtprovision;
        private System.Windows.Forms.Button button13;
        private System.Windows.Forms.CheckBox checkBox2;
        private System.Windows.Forms.Button button12;
        private System.Windows.Forms.TextBox textBox2;
        private System.Windows.Forms.CheckBox optFirmenkundek;
        private System.Windows.Forms.Label lblAnredek;
        private System.Windows.Forms.ComboBox cboAnredek;
        private System.Windows.Forms.Label lblTitelk;
        private System.Windows.Forms.ComboBox cbotitelk;
        private System.Windows.Forms.Label lblVornamek;
        private System.Windows.Forms.TextBox txtVornamek;
        private System.Windows.Forms.Label lblName2k;
        private System.Windows.Forms.TextBox txtName2k;
        private System.Windows.Forms.TextBox txtiban;
        private TeldaTec.Win.EnterDataGridView AnsprechpartnerGrid;
        private System.Windows.Forms.CheckBox optFirmenkundeL;
        private System.Windows.Forms.ComboBox cboAnredeL;
        private System.Windows.Forms.ComboBox cboTitelL;
        private System.Windows.Forms.TextBox txtVornameL;
        private System.Windows.Forms.TextBox txtNameL;
        private System.Windows.Forms.TextBox txtName2L;
        private System.Windows.Forms.TextBox txtStrasseL;
        private System.Windows.Forms.TextBox txtPlzL;
        private System.Windows.Forms.TextBox txtOrtL;
        private System.Windows.Forms.ToolStrip toolStrip8;
        private System.Windows.Forms.ToolStrip toolStrip9;
        private System.Windows.Forms.TabPage tabPage7;
        private System.Windows.Forms.DataGridView gridDaten;
        private System.Windows.Forms.ToolStripButton toolStripButton5;
        private System.Windows.Forms.ToolStripButton tMenueSucheClear;
        private System.Windows.Forms.ToolStripButton toolStripButton4;
        private System.Windows.Forms.DataGridView datadocument;
    }
}
