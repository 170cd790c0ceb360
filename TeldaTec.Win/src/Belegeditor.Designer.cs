namespace TeldaTec.Win
{
    partial class Belegeditor
    {
        private System.Windows.Forms.BindingSource bsrcDaten;
        private System.Windows.Forms.ToolStrip toolStrip1;
        private System.Windows.Forms.ToolStripButton tMainSave;
        private System.Windows.Forms.ToolStripButton tMainPrint;
        private System.Windows.Forms.ToolStripButton tMainCopy;
        private System.Windows.Forms.ToolStripButton tMainDelete;
        private System.Windows.Forms.ToolStripButton tMainArtikel;
        private System.Windows.Forms.ToolStripButton tMainClose;
        private System.Windows.Forms.TabControl tabControl1;
        private System.Windows.Forms.TabPage tabPage1;
        private System.Windows.Forms.TabPage tabPage2;
        private System.Windows.Forms.Panel panelKopf;
        protected System.Windows.Forms.LinkLabel linkKunde;
        private System.Windows.Forms.Label lblName;
        private System.Windows.Forms.TextBox txtName;
        private System.Windows.Forms.TextBox txtVorname;
        private System.Windows.Forms.Label lblStrasse;
        private System.Windows.Forms.TextBox txtStrasse;
        private System.Windows.Forms.Label lblOrt;
        private System.Windows.Forms.TextBox txtPlz;
        private System.Windows.Forms.TextBox txtOrt;
        private System.Windows.Forms.Label lblNummer;
        private System.Windows.Forms.TextBox txtNummer;
        private System.Windows.Forms.Label lblDatum;
        private System.Windows.Forms.DateTimePicker pickerDatum;
        private System.Windows.Forms.Label lblStatus;
        private System.Windows.Forms.ComboBox cboStatus;
        private System.Windows.Forms.Label lblSb;
        private System.Windows.Forms.ComboBox cboSb;
        private System.Windows.Forms.Label lblZb;
        private System.Windows.Forms.ComboBox cboZb;
        private System.Windows.Forms.Label lblLb;
        private System.Windows.Forms.ComboBox cboLb;
        private System.Windows.Forms.Label lblVorwort;
        private System.Windows.Forms.TextBox txtVorwort;
        private System.Windows.Forms.Label lblNachwort;
        private System.Windows.Forms.TextBox txtNachwort;
        private GridArtikel gridDetails;
        private System.Windows.Forms.Label lblSumme;
        protected System.Windows.Forms.ToolStrip toolStrip2;
        private System.Windows.Forms.DataGridView gridAuswahl;

        private void InitializeComponent(string art)
        {
            this.bsrcDaten = new System.Windows.Forms.BindingSource();
            this.toolStrip1 = new System.Windows.Forms.ToolStrip();
            this.tMainSave = new System.Windows.Forms.ToolStripButton();
            this.tMainPrint = new System.Windows.Forms.ToolStripButton();
            this.tMainCopy = new System.Windows.Forms.ToolStripButton();
            this.tMainDelete = new System.Windows.Forms.ToolStripButton();
            this.tMainArtikel = new System.Windows.Forms.ToolStripButton();
            this.tMainClose = new System.Windows.Forms.ToolStripButton();
            this.tabControl1 = new System.Windows.Forms.TabControl();
            this.tabPage1 = new System.Windows.Forms.TabPage();
            this.tabPage2 = new System.Windows.Forms.TabPage();
            this.panelKopf = new System.Windows.Forms.Panel();
            this.linkKunde = new System.Windows.Forms.LinkLabel();
            this.lblName = new System.Windows.Forms.Label();
            this.txtName = new System.Windows.Forms.TextBox();
            this.txtVorname = new System.Windows.Forms.TextBox();
            this.lblStrasse = new System.Windows.Forms.Label();
            this.txtStrasse = new System.Windows.Forms.TextBox();
            this.lblOrt = new System.Windows.Forms.Label();
            this.txtPlz = new System.Windows.Forms.TextBox();
            this.txtOrt = new System.Windows.Forms.TextBox();
            this.lblNummer = new System.Windows.Forms.Label();
            this.txtNummer = new System.Windows.Forms.TextBox();
            this.lblDatum = new System.Windows.Forms.Label();
            this.pickerDatum = new System.Windows.Forms.DateTimePicker();
            this.lblStatus = new System.Windows.Forms.Label();
            this.cboStatus = new System.Windows.Forms.ComboBox();
            this.lblSb = new System.Windows.Forms.Label();
            this.cboSb = new System.Windows.Forms.ComboBox();
            this.lblZb = new System.Windows.Forms.Label();
            this.cboZb = new System.Windows.Forms.ComboBox();
            this.lblLb = new System.Windows.Forms.Label();
            this.cboLb = new System.Windows.Forms.ComboBox();
            this.lblVorwort = new System.Windows.Forms.Label();
            this.txtVorwort = new System.Windows.Forms.TextBox();
            this.lblNachwort = new System.Windows.Forms.Label();
            this.txtNachwort = new System.Windows.Forms.TextBox();
            this.gridDetails = new TeldaTec.Win.GridArtikel();
            this.lblSumme = new System.Windows.Forms.Label();
            this.toolStrip2 = new System.Windows.Forms.ToolStrip();
            this.gridAuswahl = new System.Windows.Forms.DataGridView();
            this.toolStrip1.SuspendLayout();
            this.tabControl1.SuspendLayout();
            this.tabPage1.SuspendLayout();
            this.tabPage2.SuspendLayout();
            this.panelKopf.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gridAuswahl)).BeginInit();
            this.SuspendLayout();
            // 
            // toolStrip1
            // 
            this.toolStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tMainSave, this.tMainPrint, this.tMainCopy, this.tMainDelete, this.tMainArtikel, this.tMainClose });
            this.toolStrip1.Name = "toolStrip1";
            this.tMainSave.Name = "tMainSave";
            this.tMainSave.Text = "Speichern";
            this.tMainSave.Click += new System.EventHandler(this.tMainSave_Click);
            this.tMainPrint.Name = "tMainPrint";
            this.tMainPrint.Text = "Drucken";
            this.tMainPrint.Click += new System.EventHandler(this.tMainPrint_Click);
            this.tMainCopy.Name = "tMainCopy";
            this.tMainCopy.Text = "Kopieren";
            this.tMainCopy.Click += new System.EventHandler(this.tMainCopy_Click);
            this.tMainDelete.Name = "tMainDelete";
            this.tMainDelete.Text = "Löschen";
            this.tMainDelete.Click += new System.EventHandler(this.tMainDelete_Click);
            this.tMainArtikel.Name = "tMainArtikel";
            this.tMainArtikel.Text = "Artikel anlegen";
            this.tMainArtikel.Click += new System.EventHandler(this.tMainArtikel_Click);
            this.tMainClose.Name = "tMainClose";
            this.tMainClose.Text = "Schließen";
            this.tMainClose.Click += new System.EventHandler(this.tMainClose_Click);
            // 
            // tabControl1
            // 
            this.tabControl1.Controls.Add(this.tabPage1);
            this.tabControl1.Controls.Add(this.tabPage2);
            this.tabControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabControl1.Name = "tabControl1";
            this.tabControl1.SelectedIndexChanged += new System.EventHandler(this.tabControl1_SelectedIndexChanged);
            this.tabPage1.Controls.Add(this.gridDetails);
            this.tabPage1.Controls.Add(this.lblSumme);
            this.tabPage1.Controls.Add(this.panelKopf);
            this.tabPage1.Name = "tabPage1";
            this.tabPage1.Text = art;
            this.tabPage2.Controls.Add(this.gridAuswahl);
            this.tabPage2.Controls.Add(this.toolStrip2);
            this.tabPage2.Name = "tabPage2";
            this.tabPage2.Text = art + " weiterverarbeiten";
            // 
            // panelKopf: customer and address on the left, the document's data on the right, texts below
            // 
            this.panelKopf.Controls.AddRange(new System.Windows.Forms.Control[] {
            this.linkKunde, this.lblName, this.txtName, this.txtVorname, this.lblStrasse, this.txtStrasse, this.lblOrt,
            this.txtPlz, this.txtOrt, this.lblNummer, this.txtNummer, this.lblDatum, this.pickerDatum, this.lblStatus,
            this.cboStatus, this.lblSb, this.cboSb, this.lblZb, this.cboZb, this.lblLb, this.cboLb, this.lblVorwort,
            this.txtVorwort, this.lblNachwort, this.txtNachwort });
            this.panelKopf.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelKopf.Name = "panelKopf";
            this.panelKopf.Size = new System.Drawing.Size(900, 165);
            this.linkKunde.Location = new System.Drawing.Point(8, 8);
            this.linkKunde.Name = "linkKunde";
            this.linkKunde.Size = new System.Drawing.Size(120, 20);
            this.linkKunde.TabStop = true;
            this.linkKunde.Text = "Kunde wählen";
            this.linkKunde.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkKunde_LinkClicked);
            Feld(this.lblName, 8, 36, 70);
            this.lblName.Text = "Name";
            Feld(this.txtName, 80, 34, 200);
            Feld(this.txtVorname, 290, 34, 120);
            Feld(this.lblStrasse, 8, 62, 70);
            this.lblStrasse.Text = "Straße";
            Feld(this.txtStrasse, 80, 60, 330);
            Feld(this.lblOrt, 8, 88, 70);
            this.lblOrt.Text = "PLZ / Ort";
            Feld(this.txtPlz, 80, 86, 60);
            Feld(this.txtOrt, 150, 86, 260);
            Feld(this.lblNummer, 430, 10, 80);
            this.lblNummer.Text = "Nummer";
            Feld(this.txtNummer, 515, 8, 140);
            this.txtNummer.ReadOnly = true;
            Feld(this.lblDatum, 670, 10, 90);
            this.lblDatum.Text = "Datum";
            Feld(this.pickerDatum, 765, 8, 130);
            this.pickerDatum.Format = System.Windows.Forms.DateTimePickerFormat.Short;
            Feld(this.lblStatus, 430, 36, 80);
            this.lblStatus.Text = "Status";
            Feld(this.cboStatus, 515, 34, 140);
            Feld(this.lblSb, 670, 36, 90);
            this.lblSb.Text = "Sachbearbeiter";
            Feld(this.cboSb, 765, 34, 130);
            Feld(this.lblZb, 430, 62, 80);
            this.lblZb.Text = "Zahlung";
            Feld(this.cboZb, 515, 60, 140);
            Feld(this.lblLb, 670, 62, 90);
            this.lblLb.Text = "Lieferung";
            Feld(this.cboLb, 765, 60, 130);
            Feld(this.lblVorwort, 8, 114, 70);
            this.lblVorwort.Text = "Vorwort";
            Feld(this.txtVorwort, 80, 112, 330);
            Feld(this.lblNachwort, 430, 114, 80);
            this.lblNachwort.Text = "Nachwort";
            Feld(this.txtNachwort, 515, 112, 380);
            this.txtVorwort.Multiline = true;
            this.txtVorwort.Height = 46;
            this.txtNachwort.Multiline = true;
            this.txtNachwort.Height = 46;
            this.cboStatus.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboSb.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboZb.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboLb.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            // 
            // gridDetails: the positions
            // 
            this.gridDetails.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gridDetails.Name = "gridDetails";
            this.gridDetails.ReadOnly = false;
            this.gridDetails.NewSum += new TeldaTec.Win.aNewSumHandler(this.gridDetails_NewSum);
            this.gridDetails.DirtyChanged += new TeldaTec.Win.aDirtyChangedHandler(this.gridDetails_DirtyChanged);
            this.lblSumme.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.lblSumme.Name = "lblSumme";
            this.lblSumme.Size = new System.Drawing.Size(900, 24);
            this.lblSumme.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // toolStrip2, gridAuswahl: the targets and the positions to pick
            // 
            this.toolStrip2.Name = "toolStrip2";
            this.gridAuswahl.AllowUserToAddRows = false;
            this.gridAuswahl.AllowUserToDeleteRows = false;
            this.gridAuswahl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gridAuswahl.Name = "gridAuswahl";
            // 
            // Belegeditor
            // 
            this.ClientSize = new System.Drawing.Size(1000, 650);
            this.Controls.Add(this.tabControl1);
            this.Controls.Add(this.toolStrip1);
            this.Name = GetType().Name;
            this.TabText = art;
            this.Text = art;
            this.Load += new System.EventHandler(this.Belegeditor_Load);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.Belegeditor_FormClosing);
            this.toolStrip1.ResumeLayout(false);
            this.toolStrip1.PerformLayout();
            this.tabControl1.ResumeLayout(false);
            this.tabPage1.ResumeLayout(false);
            this.tabPage2.ResumeLayout(false);
            this.tabPage2.PerformLayout();
            this.panelKopf.ResumeLayout(false);
            this.panelKopf.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gridAuswahl)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        /// <summary>Places a field of the header, one line high.</summary>
        private static void Feld(System.Windows.Forms.Control feld, int x, int y, int breite)
        {
            feld.Location = new System.Drawing.Point(x, y);
            feld.Size = new System.Drawing.Size(breite, 22);
        }
    }
}
