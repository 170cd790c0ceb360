using System;
using System.Data;
using System.Data.SqlClient;
using System.Drawing;
using System.Windows.Forms;
using TeldaTec.Db;
using TeldaTec.Logik;

namespace TeldaTec.Win
{
    partial class Kassa_system
    {
        private Form maina;
        private DataTable Artikelgruppe;
        private long id;
        private long idalt;
        private int u;
        private DateTime datu;
        private string artikelgru;
        private string menge = "";
        private DataTable rechnung;
        private string gegeben;
        private string retour;
        private string gutscheinalt;
        private long idprint;
        private long bedienerid;
        private string bediener = "";
        private long posid;
        private string tmpValue;
        private DataTable Kass;
        private string RxString;
        private string pasw;
        private DataTable baraus;
        private long artid;
        private bool kundenkarte;
        private string GutscheinNr;
        private long regv;
        private string reh;

        /// <summary>
        /// The "*" is added to the tab text once and taken off again when the receipt is clean.
        /// </summary>
        private void SetDirty(bool value)
        {
            if (value)
            {
                if (!dirty)
                {
                    dirty = true;
                    TabText += "*";
                }
            }
            else if (dirty)
            {
                dirty = false;
                gridDetails.SetDirty(false);
                TabText = TabText.Remove(TabText.Length - 1);
            }
        }

        /// <summary>
        /// Writes the receipt row first (a new one gets its Id there) and then its positions under that Id.
        /// </summary>
        private void Save()
        {
            if (rechnung == null || rechnung.Rows.Count == 0) return;
            bsrcrechnung.EndEdit();
            DBAccess.RechnungenUpdateTable(rechnung);
            id = (long)rechnung.Rows[0]["Id"];
            gridDetails.Save(id);
            newData = false;
            SetDirty(false);
        }

        /// <summary>
        /// Loads the receipt with the current id (none for -1).
        /// </summary>
        private void Rechung()
        {
            rechnung = DBAccess.RechnungenSelectById(id);
            // As in the invoice window: the offer, order and delivery note columns are not saved.
            rechnung.Columns["AuStatusId"].ColumnMapping = MappingType.Hidden;
            rechnung.Columns["LiStatusId"].ColumnMapping = MappingType.Hidden;
            rechnung.ColumnChanged += Rechnungen_ColumnChanged;
        }

        /// <summary>
        /// Shows the loaded receipt; for id -1 a new receipt of this till and cashier with the next till number.
        /// </summary>
        private void Rechnungenneu()
        {
            bsrcrechnung.DataSource = rechnung;
            if (id < 0)
            {
                bsrcrechnung.AddNew();
                DataRow row = ((DataRowView)bsrcrechnung.Current).Row;
                row["Datum"] = DateTime.Now;
                row["StatusId"] = 1;
                row["Nummer"] = Convert.ToInt64(KassamaxNr(DateTime.Now)) + 1;
                row["Kassa"] = kassanr;
                row["Benutzer"] = bedienerid;
                // As the invoice window keeps them, so that a receipt opens there too.
                foreach (string feld in new[] { "geprüft", "Firmenkunde", "LFirmenkunde", "MonatsRechnung", "Bank", "Bar", "Nettore" })
                    row[feld] = false;
                newData = true;
            }
            // Mono's bound fields keep the previous receipt's values when the table behind them changes.
            bsrcrechnung.ResetBindings(false);
            if (erste == 1)
            {
                // The till sets the receipt number in code and saves at once: the field writes it into the receipt as it changes.
                txtrNummer.DataBindings.Add("Text", bsrcrechnung, "RNummer", true, DataSourceUpdateMode.OnPropertyChanged);
                txtNummer.DataBindings.Add("Text", bsrcrechnung, "Nummer");
                pickerDatum.DataBindings.Add("Text", bsrcrechnung, "Datum");
                // DDatum's default 02.01.1900 (no print date, as the invoice window takes it) shows as an empty field.
                pickerddatum.DataBindings.Add("Text", bsrcrechnung, "DDatum").Format += (s, e) => { if (Equals(e.Value, new DateTime(1900, 1, 2))) e.Value = ""; };
                txtName.DataBindings.Add("Text", bsrcrechnung, "Name1");
                txtStrasse.DataBindings.Add("Text", bsrcrechnung, "Strasse");
                cboStatus.DataBindings.Add("SelectedValue", bsrcrechnung, "StatusId");
                cboLb.DataBindings.Add("SelectedValue", bsrcrechnung, "LieferbedingungId");
                cboZb.DataBindings.Add("SelectedValue", bsrcrechnung, "ZahlungsbedingungId");
                cboSb.DataBindings.Add("SelectedValue", bsrcrechnung, "SachbearbeiterId");
                erste = 0;
            }
        }

        private string KassamaxNr(DateTime datum)
        {
            return DBAccess.KassaSelectMaxNr(datum, kassanr).ToString();
        }

        /// <summary>
        /// The customer becomes the invoice address of the receipt.
        /// </summary>
        private void SetKunde(long kundenId)
        {
            if (rechnung == null || rechnung.Rows.Count == 0) return;
            SetAnschrift(DBAccess.KundenSelectById(kundenId, 0).Rows[0], "");
        }

        /// <summary>
        /// The customer chosen in the customer list becomes the invoice address of the receipt.
        /// </summary>
        private void OpenKundenAuswahl()
        {
            DataRow kunde = Beleghilfe.KundeAuswahl();
            if (kunde != null) SetAnschrift(kunde, "");
        }

        /// <summary>
        /// As OpenKundenAuswahl, for the delivery address (LieferId and the L columns).
        /// </summary>
        private void OpenKundenAuswahlL()
        {
            DataRow kunde = Beleghilfe.KundeAuswahl();
            if (kunde != null) SetAnschrift(kunde, "L");
        }

        private void SetAnschrift(DataRow kunde, string l)
        {
            Beleghilfe.Anschrift(rechnung.Rows[0], kunde, l);
            bsrcrechnung.ResetBindings(false);
            SetDirty(true);
        }

        private void Print(bool m, long rid)
        {
            viewer = Beleghilfe.Vorschau(viewer, DockPanel);
            viewer.OpenRechnungen(rid, m, 1);
        }

        /// <summary>
        /// Books the payment of the receipt with its kind (Bar, Eigenverbrauch, Verderb) through updateBezahlt,
        /// the procedure RechnungenListe books a cash payment with; the part paid with a voucher is kept with the
        /// voucher's code (GutscheinNr, which txtgutschein_KeyPress found) instead. What the customer gave and got back
        /// is kept for a reprint (txtretour shows "-" where the voucher leaves nothing to give back).
        /// </summary>
        private void bezahlung(string art)
        {
            float betrag = Convert.ToSingle(txtbrutt.Text.Replace("€", ""));
            float gutschein = Convert.ToSingle(txtgutschein.Text.Replace("€", ""));
            float heraus;
            float.TryParse(txtretour.Text.Replace("€", ""), out heraus);
            SqlCommand cmd = new SqlCommand("EXEC updateBezahlt 0, @id, @datum, @art, @zahlung, @betrag, @gutschein, @gutscheinnr, @kassiert, @heraus");
            cmd.Parameters.AddWithValue("@id", id);
            cmd.Parameters.AddWithValue("@datum", DateTime.Now);
            // A card payment (tbezahlab sets Bankomat) is booked as such, as its receipt is signed.
            cmd.Parameters.AddWithValue("@art", Bankomat ? "Bankomat" : art);
            cmd.Parameters.AddWithValue("@zahlung", betrag - gutschein);
            cmd.Parameters.AddWithValue("@betrag", betrag);
            cmd.Parameters.AddWithValue("@gutschein", gutschein);
            cmd.Parameters.AddWithValue("@gutscheinnr", gutschein != 0 && GutscheinNr != null ? (object)GutscheinNr : DBNull.Value);
            cmd.Parameters.AddWithValue("@kassiert", Convert.ToSingle(txtgegeben.Text.Replace("€", "")));
            cmd.Parameters.AddWithValue("@heraus", heraus);
            DatabaseManager.Instance.Rechnungen.SelectToDatabaseSQL(cmd);
            GutscheinNr = null;
        }

        /// <summary>
        /// The receipt's sums as its positions give them; txtbrutt shows the gross total the till pays.
        /// </summary>
        private void gridDetails_NewSum(object sender, SumEventArgs e)
        {
            sumDBNetto = e.SumDBNetto;
            sumDBProz = e.SumDBProz;
            sumEk = e.SumEKNetto;
            sumNetto = e.SumNetto;
            sumBrutto = e.SumBrutto;
            txtbrutt.Text = sumBrutto.ToString("n2") + " €";
        }

        /// <summary>
        /// Quantity entry: Enter (tbezahlab, code 1) hands txtmenge to the position.
        /// </summary>
        private void Mengeänder()
        {
            code = 1;
            txtmenge.BackColor = Color.LightGoldenrodYellow;
            txtmenge.Focus();
            txtmenge.SelectAll();
        }

        /// <summary>
        /// Price entry: Enter (tbezahlab, code 2) hands txtpreis to the position.
        /// </summary>
        private void Preisandern(int wert)
        {
            code = 2;
            txtpreis.BackColor = Color.LightGoldenrodYellow;
            txtpreis.Focus();
            txtpreis.SelectAll();
        }

        /// <summary>
        /// Weighing: the scale panel replaces the articles; serialPort1 fills textBox3, button48 takes the weight.
        /// </summary>
        private void waageeingab()
        {
            panel3.Controls.Clear();
            panelwaage.Visible = true;
            panelwaage.Location = new Point(1, 1);
            panel3.Controls.Add(panelwaage);
            panel2.Enabled = false;
            panelBorder.Enabled = false;
            textBox3.Text = "";
            try
            {
                if (!serialPort1.IsOpen) serialPort1.Open();
            }
            catch (Exception)
            {
                // Without a scale the weight is typed into textBox3.
            }
            textBox3.Focus();
        }

        /// <summary>
        /// Voucher article: its code is entered in textBox26 (Enter checks it).
        /// </summary>
        private void gutscheingab()
        {
            textBox26.Text = "";
            textBox26.Visible = true;
            textBox26.Focus();
        }

        /// <summary>
        /// Discount on the selected position: a position of its own under it (SonderrabattCreate), which
        /// txtSollRabatt_TextChanged prices from the position's gross price (betrag) and quantity (code 4;
        /// Enter keeps it, or drops it while the discount is 0).
        /// </summary>
        private void Rabattandern()
        {
            gridDetails.gridDatenselect();
            if (gridDetails.SelectedRows.Count != 1) return;
            betrag = Convert.ToSingle(gridDetails.SelectedRows[0].Cells["colPreisBrutto"].Value);
            txtmenge.Text = Convert.ToString(gridDetails.SelectedRows[0].Cells["colMenge"].Value);
            gridDetails.SonderrabattCreate(id, 0);
            code = 4;
            txtSollRabatt.ReadOnly = false;
            txtSollRabatt.Enabled = true;
            txtSollRabatt.Text = "0";
            txtSollRabatt.Focus();
            txtSollRabatt.SelectAll();
        }

        /// <summary>
        /// The chosen kind of payment turns green (tbezahlab reads the colours) and "Bezahlen" is ready.
        /// </summary>
        private void Zahlungsart_Click(object sender, EventArgs e)
        {
            if (code != 3) return;
            foreach (Button b in new[] { button50, button49, button28, button53 })
                b.BackColor = b == sender ? Color.LightGreen : SystemColors.Control;
            button30.Enabled = true;
            button30.BackColor = Color.LightGreen;
        }

        /// <summary>
        /// Day closing: FormContainer's closing page Abschlus2 gets the cash in the till of the overview's day and proposes
        /// it less the change money for the bank; the overview shows the booking after it.
        /// </summary>
        private void buttonAbschluss_Click(object sender, EventArgs e)
        {
            string stand = "0";
            foreach (DataRow row in DBAccess.Fibukassaab(kassanr, dateTimetages.Text, 0, Convert.ToInt32(bedienerid), 0).Rows)
                if (Convert.ToString(row["Text"]) == "Kassastand")
                    stand = Convert.ToString(row["Betrag"]);
            FormContainer abschluss = new FormContainer(3, stand, dateTimetages.Text, bedienerid, kassanr);
            if (abschluss.ShowDialog() == DialogResult.OK)
                dateTimetages_ValueChanged(this, EventArgs.Empty);
        }

        private void buttonEigenverbrauch_Click(object sender, EventArgs e)
        {
            tbezahlab(true, 5);
        }

        private void buttonVerderb_Click(object sender, EventArgs e)
        {
            tbezahlab(true, 6);
        }

        private void buttonmenge_Click(object sender, EventArgs e)
        {
            Mengeänder();
        }

        private void buttonrabatt_Click(object sender, EventArgs e)
        {
            Rabattandern();
        }

        /// <summary>The position's text is typed into txttext; leaving it hands it on (txttext_Leave).</summary>
        private void button18_Click(object sender, EventArgs e)
        {
            txttext.ReadOnly = false;
            txttext.Focus();
        }

        private void button1_Click(object sender, EventArgs e)
        {
            OpenKundenAuswahl();
        }

        /// <summary>Enter in the EAN field sells the article of that EAN code (or Id) as its button does.</summary>
        private void txteancode_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (e.KeyChar != (char)Keys.Return || txteancode.Text.Trim() == "") return;
            e.Handled = true;
            artikelsu(new Button { Tag = txteancode.Text.Trim() }, EventArgs.Empty);
            txteancode.Text = "";
        }

        /// <summary>"F3": the article chosen in the article list is sold as its button does.</summary>
        private void button6_Click(object sender, EventArgs e)
        {
            Artikelliste liste = new Artikelliste(0);
            if (liste.ShowDialog() == DialogResult.OK)
                artikelsu(new Button { Tag = ((DataRowView)liste.Detail.DataBoundItem)["Id"] }, EventArgs.Empty);
            liste.Close();
        }

        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.bsrcrechnung = new System.Windows.Forms.BindingSource(this.components);
            this.contextMenuStrip1 = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.contextMenuStrip2 = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.contextMenuStrip3 = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.contextMenuStrip4 = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.artikelnÄndernToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.artikelgruppeNamenÄndernToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.artikelgruppeFarbeÄndernToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.artikelgruppePositionÄndernToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.neuenArtikelHinzufügenToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.artikelgruppeLöschenToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.artikellisteToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.artikellisteToolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
            this.neuenArtikelAnlegenToolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
            this.artkelErfassenToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem4 = new System.Windows.Forms.ToolStripMenuItem();
            this.diesenArtikelFarbeÄndernToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.ändernArtikelpositionToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.ändernArtikelpositionAusschaltenToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.artikelEntfernenToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.neuenArtikelAnlegenToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.artikelErfassenToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem3 = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem6 = new System.Windows.Forms.ToolStripMenuItem();
            this.timer4 = new System.Windows.Forms.Timer(this.components);
            this.timer5 = new System.Windows.Forms.Timer(this.components);
            this.timer6 = new System.Windows.Forms.Timer(this.components);
            this.timer7 = new System.Windows.Forms.Timer(this.components);
            this.timerkundenfehler = new System.Windows.Forms.Timer(this.components);
            this.serialPort1 = new System.IO.Ports.SerialPort(this.components);
            this.colorDialog1 = new System.Windows.Forms.ColorDialog();
            this.panelBorder = new System.Windows.Forms.Panel();
            this.gridDetails = new TeldaTec.Win.GridArtikel();
            this.groupBox24 = new System.Windows.Forms.GroupBox();
            this.txteancode = new System.Windows.Forms.TextBox();
            this.textBox27 = new System.Windows.Forms.TextBox();
            this.textBox26 = new System.Windows.Forms.TextBox();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.txttext = new System.Windows.Forms.TextBox();
            this.txtmenge = new System.Windows.Forms.TextBox();
            this.txtpreis = new System.Windows.Forms.TextBox();
            this.txtSollRabatt = new System.Windows.Forms.TextBox();
            this.txtSollBrutto = new System.Windows.Forms.TextBox();
            this.labelkeinpreis = new System.Windows.Forms.Label();
            this.buttonmenge = new System.Windows.Forms.Button();
            this.buttonpreis = new System.Windows.Forms.Button();
            this.buttonrabatt = new System.Windows.Forms.Button();
            this.button18 = new System.Windows.Forms.Button();
            this.button3 = new System.Windows.Forms.Button();
            this.button4 = new System.Windows.Forms.Button();
            this.txtbrutt = new System.Windows.Forms.TextBox();
            this.label53 = new System.Windows.Forms.Label();
            this.label52 = new System.Windows.Forms.Label();
            this.label38 = new System.Windows.Forms.Label();
            this.label51 = new System.Windows.Forms.Label();
            this.bu1 = new System.Windows.Forms.Button();
            this.buttongeparkt1 = new System.Windows.Forms.Button();
            this.buttongeparkt2 = new System.Windows.Forms.Button();
            this.button15 = new System.Windows.Forms.Button();
            this.button32 = new System.Windows.Forms.Button();
            this.panel8 = new System.Windows.Forms.Panel();
            this.label67 = new System.Windows.Forms.Label();
            this.label68 = new System.Windows.Forms.Label();
            this.label69 = new System.Windows.Forms.Label();
            this.panel10 = new System.Windows.Forms.Panel();
            this.label12 = new System.Windows.Forms.Label();
            this.label22 = new System.Windows.Forms.Label();
            this.label57 = new System.Windows.Forms.Label();
            this.label19 = new System.Windows.Forms.Label();
            this.labelfehlerkunde = new System.Windows.Forms.Label();
            this.textBox2 = new System.Windows.Forms.TextBox();
            this.txtrNummer = new System.Windows.Forms.TextBox();
            this.txtNummer = new System.Windows.Forms.TextBox();
            this.pickerDatum = new System.Windows.Forms.TextBox();
            this.pickerddatum = new System.Windows.Forms.TextBox();
            this.txtName = new System.Windows.Forms.TextBox();
            this.txtStrasse = new System.Windows.Forms.TextBox();
            this.cboStatus = new System.Windows.Forms.ComboBox();
            this.picStatus = new System.Windows.Forms.PictureBox();
            this.cboStatusAn = new System.Windows.Forms.ComboBox();
            this.cboStatusAu = new System.Windows.Forms.ComboBox();
            this.picStatusAu = new System.Windows.Forms.PictureBox();
            this.cboStatusLi = new System.Windows.Forms.ComboBox();
            this.cboLb = new System.Windows.Forms.ComboBox();
            this.cboZb = new System.Windows.Forms.ComboBox();
            this.cboSb = new System.Windows.Forms.ComboBox();
            this.panel2 = new System.Windows.Forms.Panel();
            this.panel7 = new System.Windows.Forms.FlowLayoutPanel();
            this.button12 = new System.Windows.Forms.Button();
            this.button1 = new System.Windows.Forms.Button();
            this.button52 = new System.Windows.Forms.Button();
            this.button41 = new System.Windows.Forms.Button();
            this.button2 = new System.Windows.Forms.Button();
            this.button77 = new System.Windows.Forms.Button();
            this.button19 = new System.Windows.Forms.Button();
            this.button29 = new System.Windows.Forms.Button();
            this.button56 = new System.Windows.Forms.Button();
            this.button6 = new System.Windows.Forms.Button();
            this.panel3 = new System.Windows.Forms.Panel();
            this.panelbediener = new System.Windows.Forms.Panel();
            this.tableLayoutPanel5 = new System.Windows.Forms.TableLayoutPanel();
            this.panel5 = new System.Windows.Forms.Panel();
            this.textBox25 = new System.Windows.Forms.TextBox();
            this.groupBox7 = new System.Windows.Forms.GroupBox();
            this.panelmenu = new System.Windows.Forms.Panel();
            this.groupBox5 = new System.Windows.Forms.GroupBox();
            this.dateTimetages = new System.Windows.Forms.DateTimePicker();
            this.dataGridView3 = new System.Windows.Forms.DataGridView();
            this.tableLayoutPanel4 = new System.Windows.Forms.TableLayoutPanel();
            this.button54 = new System.Windows.Forms.Button();
            this.button5 = new System.Windows.Forms.Button();
            this.button38 = new System.Windows.Forms.Button();
            this.button20 = new System.Windows.Forms.Button();
            this.button34 = new System.Windows.Forms.Button();
            this.button16 = new System.Windows.Forms.Button();
            this.button36 = new System.Windows.Forms.Button();
            this.button31 = new System.Windows.Forms.Button();
            this.button35 = new System.Windows.Forms.Button();
            this.button17 = new System.Windows.Forms.Button();
            this.button37 = new System.Windows.Forms.Button();
            this.checkBox2 = new System.Windows.Forms.CheckBox();
            this.checkBox3 = new System.Windows.Forms.CheckBox();
            this.groupBox6 = new System.Windows.Forms.GroupBox();
            this.label58 = new System.Windows.Forms.Label();
            this.textBox24 = new System.Windows.Forms.TextBox();
            this.panel9 = new System.Windows.Forms.Panel();
            this.textBox29 = new System.Windows.Forms.TextBox();
            this.comboBox4 = new System.Windows.Forms.ComboBox();
            this.comboBox5 = new System.Windows.Forms.ComboBox();
            this.panel11 = new System.Windows.Forms.Panel();
            this.textBox28 = new System.Windows.Forms.TextBox();
            this.comboBox6 = new System.Windows.Forms.ComboBox();
            this.button62 = new System.Windows.Forms.Button();
            this.button58 = new System.Windows.Forms.Button();
            this.panelbezahlung = new System.Windows.Forms.Panel();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.txtgesamt = new System.Windows.Forms.TextBox();
            this.txtgutschein = new System.Windows.Forms.TextBox();
            this.txtsonder = new System.Windows.Forms.TextBox();
            this.txtoffen = new System.Windows.Forms.TextBox();
            this.txtgegeben = new System.Windows.Forms.TextBox();
            this.txtretour = new System.Windows.Forms.TextBox();
            this.button30 = new System.Windows.Forms.Button();
            this.groupBox25 = new System.Windows.Forms.GroupBox();
            this.button50 = new System.Windows.Forms.Button();
            this.button49 = new System.Windows.Forms.Button();
            this.button28 = new System.Windows.Forms.Button();
            this.button53 = new System.Windows.Forms.Button();
            this.panelstorno = new System.Windows.Forms.Panel();
            this.dateTimetages1 = new System.Windows.Forms.DateTimePicker();
            this.dateTimePicker2 = new System.Windows.Forms.DateTimePicker();
            this.dataGridView4 = new System.Windows.Forms.DataGridView();
            this.rcolStatus = new System.Windows.Forms.DataGridViewImageColumn();
            this.rcolRNummer = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.rcolDatum = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.rcolSummeBrutto = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.button40 = new System.Windows.Forms.Button();
            this.button42 = new System.Windows.Forms.Button();
            this.panelfinanzen = new System.Windows.Forms.Panel();
            this.panel17 = new System.Windows.Forms.Panel();
            this.dataGridView5 = new System.Windows.Forms.DataGridView();
            this.gridDatenn = new System.Windows.Forms.DataGridView();
            this.tMainSave = new System.Windows.Forms.Button();
            this.panelwaage = new System.Windows.Forms.Panel();
            this.textBox3 = new System.Windows.Forms.TextBox();
            this.button48 = new System.Windows.Forms.Button();
            this.button51 = new System.Windows.Forms.Button();
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            ((System.ComponentModel.ISupportInitialize)(this.bsrcrechnung)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView4)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView5)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridDatenn)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.picStatus)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.picStatusAu)).BeginInit();
            this.SuspendLayout();
            // 
            // contextMenuStrip1 (article group buttons)
            // 
            this.contextMenuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.artikelnÄndernToolStripMenuItem,
            this.artikelgruppeNamenÄndernToolStripMenuItem,
            this.artikelgruppeFarbeÄndernToolStripMenuItem,
            this.artikelgruppePositionÄndernToolStripMenuItem,
            this.neuenArtikelHinzufügenToolStripMenuItem,
            this.artikelgruppeLöschenToolStripMenuItem});
            this.contextMenuStrip1.Name = "contextMenuStrip1";
            this.contextMenuStrip1.Opening += new System.ComponentModel.CancelEventHandler(this.contextMenuStrip1_Opening);
            this.artikelnÄndernToolStripMenuItem.Text = "Neue Artikelgruppe";
            this.artikelnÄndernToolStripMenuItem.Click += new System.EventHandler(this.artikelnÄndernToolStripMenuItem_Click);
            this.artikelgruppeNamenÄndernToolStripMenuItem.Text = "Artikelgruppe umbenennen";
            this.artikelgruppeNamenÄndernToolStripMenuItem.Click += new System.EventHandler(this.artikelgruppeNamenÄndernToolStripMenuItem_Click);
            this.artikelgruppeFarbeÄndernToolStripMenuItem.Text = "Farbe ändern";
            this.artikelgruppeFarbeÄndernToolStripMenuItem.Click += new System.EventHandler(this.artikelgruppeFarbeÄndernToolStripMenuItem_Click);
            this.artikelgruppePositionÄndernToolStripMenuItem.Text = "Position ändern";
            this.artikelgruppePositionÄndernToolStripMenuItem.Click += new System.EventHandler(this.artikelgruppePositionÄndernToolStripMenuItem_Click);
            this.neuenArtikelHinzufügenToolStripMenuItem.Text = "Neuen Artikel hinzufügen";
            this.neuenArtikelHinzufügenToolStripMenuItem.Click += new System.EventHandler(this.neuenArtikelHinzufügenToolStripMenuItem_Click);
            this.artikelgruppeLöschenToolStripMenuItem.Text = "Artikelgruppe löschen";
            this.artikelgruppeLöschenToolStripMenuItem.Click += new System.EventHandler(this.artikelgruppeLöschenToolStripMenuItem_Click);
            // 
            // contextMenuStrip2 (article table)
            // 
            this.contextMenuStrip2.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.artikellisteToolStripMenuItem,
            this.artikellisteToolStripMenuItem1,
            this.neuenArtikelAnlegenToolStripMenuItem1,
            this.artkelErfassenToolStripMenuItem});
            this.contextMenuStrip2.Name = "contextMenuStrip2";
            this.contextMenuStrip2.Opening += new System.ComponentModel.CancelEventHandler(this.contextMenuStrip2_Opening);
            this.artikellisteToolStripMenuItem.Text = "Artikelliste";
            this.artikellisteToolStripMenuItem.Click += new System.EventHandler(this.artikellisteToolStripMenuItem_Click);
            this.artikellisteToolStripMenuItem1.Text = "Artikelliste dieser Gruppe";
            this.artikellisteToolStripMenuItem1.Click += new System.EventHandler(this.artikellisteToolStripMenuItem1_Click);
            this.neuenArtikelAnlegenToolStripMenuItem1.Text = "Neuen Artikel anlegen";
            this.neuenArtikelAnlegenToolStripMenuItem1.Click += new System.EventHandler(this.neuenArtikelAnlegenToolStripMenuItem1_Click);
            this.artkelErfassenToolStripMenuItem.Text = "Artikel erfassen";
            this.artkelErfassenToolStripMenuItem.Click += new System.EventHandler(this.artkelErfassenToolStripMenuItem_Click);
            // 
            // contextMenuStrip3 (article buttons)
            // 
            this.contextMenuStrip3.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripMenuItem4,
            this.diesenArtikelFarbeÄndernToolStripMenuItem,
            this.ändernArtikelpositionToolStripMenuItem,
            this.ändernArtikelpositionAusschaltenToolStripMenuItem,
            this.artikelEntfernenToolStripMenuItem,
            this.neuenArtikelAnlegenToolStripMenuItem,
            this.artikelErfassenToolStripMenuItem});
            this.contextMenuStrip3.Name = "contextMenuStrip3";
            this.contextMenuStrip3.Opening += new System.ComponentModel.CancelEventHandler(this.contextMenuStrip3_Opening);
            this.toolStripMenuItem4.Text = "Artikel bearbeiten";
            this.toolStripMenuItem4.Click += new System.EventHandler(this.toolStripMenuItem4_Click);
            this.diesenArtikelFarbeÄndernToolStripMenuItem.Text = "Farbe ändern";
            this.diesenArtikelFarbeÄndernToolStripMenuItem.Click += new System.EventHandler(this.diesenArtikelFarbeÄndernToolStripMenuItem_Click);
            this.ändernArtikelpositionToolStripMenuItem.Text = "Artikelposition ändern";
            this.ändernArtikelpositionToolStripMenuItem.Click += new System.EventHandler(this.ändernArtikelpositionToolStripMenuItem_Click);
            this.ändernArtikelpositionAusschaltenToolStripMenuItem.Text = "Artikelposition ändern ausschalten";
            this.ändernArtikelpositionAusschaltenToolStripMenuItem.Click += new System.EventHandler(this.ändernArtikelpositionAusschaltenToolStripMenuItem_Click);
            this.artikelEntfernenToolStripMenuItem.Text = "Aus der Artikelgruppe entfernen";
            this.artikelEntfernenToolStripMenuItem.Click += new System.EventHandler(this.artikelEntfernenToolStripMenuItem_Click);
            this.neuenArtikelAnlegenToolStripMenuItem.Text = "Neuen Artikel anlegen";
            this.neuenArtikelAnlegenToolStripMenuItem.Click += new System.EventHandler(this.neuenArtikelAnlegenToolStripMenuItem_Click);
            this.artikelErfassenToolStripMenuItem.Text = "Artikel erfassen";
            this.artikelErfassenToolStripMenuItem.Click += new System.EventHandler(this.artikelErfassenToolStripMenuItem_Click);
            // 
            // contextMenuStrip4 (cashier buttons)
            // 
            this.contextMenuStrip4.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripMenuItem3,
            this.toolStripMenuItem6});
            this.contextMenuStrip4.Name = "contextMenuStrip4";
            this.toolStripMenuItem3.Text = "toolStripMenuItem3";
            this.toolStripMenuItem3.Click += new System.EventHandler(this.toolStripMenuItem3_Click);
            this.toolStripMenuItem6.Text = "toolStripMenuItem6";
            this.toolStripMenuItem6.Click += new System.EventHandler(this.toolStripMenuItem6_Click);
            // 
            // timers, serial port
            // 
            this.timer4.Interval = 500;
            this.timer4.Tick += new System.EventHandler(this.timer4_Tick);
            this.timer5.Enabled = true;
            this.timer5.Interval = 1000;
            this.timer5.Tick += new System.EventHandler(this.timer5_Tick);
            this.timer6.Interval = 5000;
            this.timer6.Tick += new System.EventHandler(this.timer6_Tick);
            this.timer7.Interval = 5000;
            this.timer7.Tick += new System.EventHandler(this.timer7_Tick);
            this.timerkundenfehler.Interval = 3000;
            this.timerkundenfehler.Tick += new System.EventHandler(this.timerkundenfehler_Tick);
            this.serialPort1.DataReceived += new System.IO.Ports.SerialDataReceivedEventHandler(this.serialPort1_DataReceived);
            // 
            // panelBorder (receipt: positions, entry, total, receipts)
            // 
            this.panelBorder.AutoScroll = true;
            this.panelBorder.Dock = System.Windows.Forms.DockStyle.Left;
            this.panelBorder.Name = "panelBorder";
            this.panelBorder.Size = new System.Drawing.Size(440, 700);
            this.panelBorder.Controls.Add(this.label38);
            this.panelBorder.Controls.Add(this.label51);
            this.panelBorder.Controls.Add(this.label53);
            this.panelBorder.Controls.Add(this.label52);
            this.panelBorder.Controls.Add(this.gridDetails);
            this.panelBorder.Controls.Add(this.groupBox24);
            this.panelBorder.Controls.Add(this.groupBox2);
            this.panelBorder.Controls.Add(this.txtbrutt);
            this.panelBorder.Controls.Add(this.button15);
            this.panelBorder.Controls.Add(this.button32);
            this.panelBorder.Controls.Add(this.bu1);
            this.panelBorder.Controls.Add(this.buttongeparkt1);
            this.panelBorder.Controls.Add(this.buttongeparkt2);
            this.panelBorder.Controls.Add(this.label57);
            this.panelBorder.Controls.Add(this.label19);
            this.panelBorder.Controls.Add(this.labelfehlerkunde);
            this.panelBorder.Controls.Add(this.panel8);
            this.panelBorder.Controls.Add(this.panel10);
            this.panelBorder.Controls.Add(this.txtrNummer);
            this.panelBorder.Controls.Add(this.txtNummer);
            this.panelBorder.Controls.Add(this.pickerDatum);
            this.panelBorder.Controls.Add(this.pickerddatum);
            this.panelBorder.Controls.Add(this.picStatus);
            this.panelBorder.Controls.Add(this.cboStatus);
            this.panelBorder.Controls.Add(this.txtName);
            this.panelBorder.Controls.Add(this.txtStrasse);
            this.panelBorder.Controls.Add(this.cboLb);
            this.panelBorder.Controls.Add(this.cboZb);
            this.panelBorder.Controls.Add(this.cboSb);
            this.panelBorder.Controls.Add(this.picStatusAu);
            this.panelBorder.Controls.Add(this.cboStatusAu);
            this.panelBorder.Controls.Add(this.cboStatusAn);
            this.panelBorder.Controls.Add(this.cboStatusLi);
            this.panelBorder.Controls.Add(this.textBox2);
            this.label38.Location = new System.Drawing.Point(3, 3);
            this.label38.Size = new System.Drawing.Size(80, 20);
            this.label51.Location = new System.Drawing.Point(86, 3);
            this.label51.Size = new System.Drawing.Size(90, 20);
            this.label53.Location = new System.Drawing.Point(180, 3);
            this.label53.Size = new System.Drawing.Size(120, 20);
            this.label53.Text = "Aktiver Bediener";
            this.label52.Location = new System.Drawing.Point(300, 3);
            this.label52.Size = new System.Drawing.Size(130, 20);
            this.gridDetails.Location = new System.Drawing.Point(3, 26);
            this.gridDetails.Name = "gridDetails";
            this.gridDetails.Size = new System.Drawing.Size(427, 300);
            this.gridDetails.Newtex += this.gridDetails_Newtex;
            this.gridDetails.NewSum += this.gridDetails_NewSum;
            // 
            // groupBox24 (scanning: EAN, customer card, voucher code)
            // 
            this.groupBox24.Controls.Add(this.txteancode);
            this.groupBox24.Controls.Add(this.textBox27);
            this.groupBox24.Controls.Add(this.textBox26);
            this.groupBox24.Location = new System.Drawing.Point(3, 330);
            this.groupBox24.Size = new System.Drawing.Size(427, 48);
            this.groupBox24.Text = "EAN Code scannen oder mit F3 suchen";
            this.txteancode.Location = new System.Drawing.Point(6, 19);
            this.txteancode.Size = new System.Drawing.Size(200, 20);
            this.txteancode.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txteancode_KeyPress);
            this.textBox27.Location = new System.Drawing.Point(6, 19);
            this.textBox27.Size = new System.Drawing.Size(200, 20);
            this.textBox27.Visible = false;
            // the scanned customer card ends with Enter; textBox25_KeyPress looks the card up
            this.textBox27.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.textBox25_KeyPress);
            this.textBox26.Location = new System.Drawing.Point(212, 19);
            this.textBox26.Size = new System.Drawing.Size(208, 20);
            this.textBox26.Visible = false;
            this.textBox26.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.textBox26_KeyPress);
            // 
            // groupBox2 (selected position)
            // 
            this.groupBox2.Controls.Add(this.txttext);
            this.groupBox2.Controls.Add(this.txtmenge);
            this.groupBox2.Controls.Add(this.txtpreis);
            this.groupBox2.Controls.Add(this.txtSollRabatt);
            this.groupBox2.Controls.Add(this.txtSollBrutto);
            this.groupBox2.Controls.Add(this.labelkeinpreis);
            this.groupBox2.Controls.Add(this.buttonmenge);
            this.groupBox2.Controls.Add(this.buttonpreis);
            this.groupBox2.Controls.Add(this.buttonrabatt);
            this.groupBox2.Controls.Add(this.button18);
            this.groupBox2.Controls.Add(this.button3);
            this.groupBox2.Controls.Add(this.button4);
            this.groupBox2.Location = new System.Drawing.Point(3, 380);
            this.groupBox2.Size = new System.Drawing.Size(427, 110);
            this.groupBox2.Text = "Position";
            this.txttext.Location = new System.Drawing.Point(6, 19);
            this.txttext.ReadOnly = true;
            this.txttext.Size = new System.Drawing.Size(414, 20);
            this.txttext.Leave += new System.EventHandler(this.txttext_Leave);
            this.txtmenge.Location = new System.Drawing.Point(6, 45);
            this.txtmenge.Size = new System.Drawing.Size(80, 20);
            this.txtmenge.Enter += new System.EventHandler(this.txtmenge_Enter);
            this.txtpreis.Location = new System.Drawing.Point(92, 45);
            this.txtpreis.Size = new System.Drawing.Size(80, 20);
            this.txtpreis.Enter += new System.EventHandler(this.txtpreis_Enter);
            this.txtSollRabatt.Location = new System.Drawing.Point(178, 45);
            this.txtSollRabatt.ReadOnly = true;
            this.txtSollRabatt.Size = new System.Drawing.Size(60, 20);
            this.txtSollRabatt.Text = "0";
            this.txtSollRabatt.TextChanged += new System.EventHandler(this.txtSollRabatt_TextChanged);
            this.txtSollRabatt.Validating += new System.ComponentModel.CancelEventHandler(this.txtSollRabatt_Validating);
            this.txtSollRabatt.Validated += new System.EventHandler(this.txtSollRabatt_Validated);
            this.txtSollBrutto.Location = new System.Drawing.Point(244, 45);
            this.txtSollBrutto.ReadOnly = true;
            this.txtSollBrutto.Size = new System.Drawing.Size(90, 20);
            this.labelkeinpreis.BackColor = System.Drawing.Color.Red;
            this.labelkeinpreis.Location = new System.Drawing.Point(340, 45);
            this.labelkeinpreis.Size = new System.Drawing.Size(80, 20);
            this.labelkeinpreis.Text = "Kein Preis";
            this.labelkeinpreis.Visible = false;
            this.buttonmenge.Location = new System.Drawing.Point(6, 71);
            this.buttonmenge.Size = new System.Drawing.Size(64, 32);
            this.buttonmenge.Text = "Menge";
            this.buttonmenge.Click += new System.EventHandler(this.buttonmenge_Click);
            this.buttonpreis.Location = new System.Drawing.Point(74, 71);
            this.buttonpreis.Size = new System.Drawing.Size(64, 32);
            this.buttonpreis.Text = "Preis";
            this.buttonpreis.Click += new System.EventHandler(this.button3_Click_2);
            this.buttonrabatt.Location = new System.Drawing.Point(142, 71);
            this.buttonrabatt.Size = new System.Drawing.Size(64, 32);
            this.buttonrabatt.Text = "Rabatt";
            this.buttonrabatt.Click += new System.EventHandler(this.buttonrabatt_Click);
            this.button18.Location = new System.Drawing.Point(210, 71);
            this.button18.Size = new System.Drawing.Size(64, 32);
            this.button18.Text = "Text";
            this.button18.Click += new System.EventHandler(this.button18_Click);
            this.button3.Location = new System.Drawing.Point(278, 71);
            this.button3.Size = new System.Drawing.Size(64, 32);
            this.button3.Text = "Preis neu";
            this.button3.Click += new System.EventHandler(this.button3_Click_2);
            this.button4.Location = new System.Drawing.Point(346, 71);
            this.button4.Size = new System.Drawing.Size(74, 32);
            this.button4.Text = "Löschen";
            this.button4.Click += new System.EventHandler(this.button4_Click_1);
            // 
            // total, pay, park, receipts
            // 
            this.txtbrutt.Font = new System.Drawing.Font("Microsoft Sans Serif", 18F, System.Drawing.FontStyle.Bold);
            this.txtbrutt.Location = new System.Drawing.Point(3, 494);
            this.txtbrutt.ReadOnly = true;
            this.txtbrutt.Size = new System.Drawing.Size(200, 35);
            this.txtbrutt.Text = "0,00 €";
            this.txtbrutt.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.txtbrutt.TextChanged += new System.EventHandler(this.txtbrutt_TextChanged);
            this.button15.BackColor = System.Drawing.Color.LightGreen;
            this.button15.Location = new System.Drawing.Point(210, 494);
            this.button15.Size = new System.Drawing.Size(120, 40);
            this.button15.Text = "Bezahlung";
            this.button15.Click += new System.EventHandler(this.button15_Click);
            this.button32.Location = new System.Drawing.Point(336, 494);
            this.button32.Size = new System.Drawing.Size(94, 40);
            this.button32.Text = "Parken";
            this.button32.Visible = false;
            this.button32.Click += new System.EventHandler(this.button32_Click);
            this.bu1.Location = new System.Drawing.Point(3, 538);
            this.bu1.Size = new System.Drawing.Size(140, 40);
            this.bu1.Visible = false;
            this.bu1.Click += new System.EventHandler(this.bu1_Click_1);
            this.bu1.ContextMenuStripChanged += new System.EventHandler(this.bu1_ContextMenuStripChanged);
            this.buttongeparkt1.Location = new System.Drawing.Point(147, 538);
            this.buttongeparkt1.Size = new System.Drawing.Size(140, 40);
            this.buttongeparkt1.Visible = false;
            this.buttongeparkt1.Click += new System.EventHandler(this.buttongeparkt1_Click);
            this.buttongeparkt2.Location = new System.Drawing.Point(291, 538);
            this.buttongeparkt2.Size = new System.Drawing.Size(140, 40);
            this.buttongeparkt2.Visible = false;
            this.buttongeparkt2.Click += new System.EventHandler(this.buttongeparkt2_Click);
            this.label57.Location = new System.Drawing.Point(3, 582);
            this.label57.Size = new System.Drawing.Size(100, 20);
            this.label19.Location = new System.Drawing.Point(3, 604);
            this.label19.Size = new System.Drawing.Size(427, 34);
            this.label19.Visible = false;
            this.labelfehlerkunde.ForeColor = System.Drawing.Color.Red;
            this.labelfehlerkunde.Location = new System.Drawing.Point(108, 582);
            this.labelfehlerkunde.Size = new System.Drawing.Size(322, 20);
            this.labelfehlerkunde.Visible = false;
            // 
            // panel8 (voucher found), panel10 (given / change after payment)
            // 
            this.panel8.Controls.Add(this.label67);
            this.panel8.Controls.Add(this.label68);
            this.panel8.Controls.Add(this.label69);
            this.panel8.Location = new System.Drawing.Point(3, 640);
            this.panel8.Size = new System.Drawing.Size(427, 24);
            this.panel8.Visible = false;
            this.label67.Location = new System.Drawing.Point(0, 2);
            this.label67.Size = new System.Drawing.Size(140, 20);
            this.label68.Location = new System.Drawing.Point(143, 2);
            this.label68.Size = new System.Drawing.Size(140, 20);
            this.label69.Location = new System.Drawing.Point(286, 2);
            this.label69.Size = new System.Drawing.Size(140, 20);
            this.panel10.Controls.Add(this.label12);
            this.panel10.Controls.Add(this.label22);
            this.panel10.Location = new System.Drawing.Point(3, 640);
            this.panel10.Size = new System.Drawing.Size(427, 24);
            this.panel10.Visible = false;
            this.label12.Location = new System.Drawing.Point(0, 2);
            this.label12.Size = new System.Drawing.Size(200, 20);
            this.label22.Location = new System.Drawing.Point(210, 2);
            this.label22.Size = new System.Drawing.Size(200, 20);
            // 
            // receipt header
            // 
            this.txtrNummer.Location = new System.Drawing.Point(3, 668);
            this.txtrNummer.ReadOnly = true;
            this.txtrNummer.Size = new System.Drawing.Size(100, 20);
            this.txtNummer.Location = new System.Drawing.Point(106, 668);
            this.txtNummer.ReadOnly = true;
            this.txtNummer.Size = new System.Drawing.Size(60, 20);
            this.pickerDatum.Location = new System.Drawing.Point(169, 668);
            this.pickerDatum.ReadOnly = true;
            this.pickerDatum.Size = new System.Drawing.Size(130, 20);
            this.pickerddatum.Location = new System.Drawing.Point(302, 668);
            this.pickerddatum.ReadOnly = true;
            this.pickerddatum.Size = new System.Drawing.Size(128, 20);
            this.txtName.Location = new System.Drawing.Point(3, 692);
            this.txtName.Size = new System.Drawing.Size(210, 20);
            this.txtStrasse.Location = new System.Drawing.Point(216, 692);
            this.txtStrasse.Size = new System.Drawing.Size(214, 20);
            this.picStatus.Location = new System.Drawing.Point(3, 716);
            this.picStatus.Size = new System.Drawing.Size(20, 20);
            this.cboStatus.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboStatus.Location = new System.Drawing.Point(26, 716);
            this.cboStatus.Size = new System.Drawing.Size(120, 21);
            this.cboLb.Location = new System.Drawing.Point(150, 716);
            this.cboLb.Size = new System.Drawing.Size(90, 21);
            this.cboZb.Location = new System.Drawing.Point(244, 716);
            this.cboZb.Size = new System.Drawing.Size(90, 21);
            this.cboSb.Location = new System.Drawing.Point(338, 716);
            this.cboSb.Size = new System.Drawing.Size(92, 21);
            this.picStatusAu.Location = new System.Drawing.Point(3, 741);
            this.picStatusAu.Size = new System.Drawing.Size(20, 20);
            this.cboStatusAu.Location = new System.Drawing.Point(26, 741);
            this.cboStatusAu.Size = new System.Drawing.Size(120, 21);
            this.cboStatusAn.Location = new System.Drawing.Point(150, 741);
            this.cboStatusAn.Size = new System.Drawing.Size(120, 21);
            this.cboStatusLi.Location = new System.Drawing.Point(274, 741);
            this.cboStatusLi.Size = new System.Drawing.Size(120, 21);
            this.textBox2.Location = new System.Drawing.Point(3, 766);
            this.textBox2.Size = new System.Drawing.Size(120, 20);
            this.textBox2.TextChanged += new System.EventHandler(this.textBox2_TextChanged);
            this.textBox2.Leave += new System.EventHandler(this.textBox2_Leave);
            // 
            // panel2 (article group buttons, filled by Artikelgruppeanl)
            // 
            this.panel2.AutoScroll = true;
            this.panel2.Dock = System.Windows.Forms.DockStyle.Top;
            // The group menu also on the empty group area: its "Neue Artikelgruppe" makes the first group.
            this.panel2.ContextMenuStrip = this.contextMenuStrip1;
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(840, 100);
            // 
            // panel7 (staff commands)
            // 
            this.panel7.Controls.Add(this.button12);
            this.panel7.Controls.Add(this.button1);
            this.panel7.Controls.Add(this.button52);
            this.panel7.Controls.Add(this.button41);
            this.panel7.Controls.Add(this.button2);
            this.panel7.Controls.Add(this.button77);
            this.panel7.Controls.Add(this.button19);
            this.panel7.Controls.Add(this.button29);
            this.panel7.Controls.Add(this.button56);
            this.panel7.Controls.Add(this.button6);
            this.panel7.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panel7.Name = "panel7";
            this.panel7.Size = new System.Drawing.Size(840, 56);
            this.button12.Size = new System.Drawing.Size(100, 46);
            this.button12.Text = "Menü";
            this.button12.Click += new System.EventHandler(this.button12_Click);
            this.button1.Size = new System.Drawing.Size(100, 46);
            this.button1.Text = "Kunde";
            this.button1.Click += new System.EventHandler(this.button1_Click);
            this.button52.Size = new System.Drawing.Size(100, 46);
            this.button52.Text = "Bediener";
            this.button52.Click += new System.EventHandler(this.button52_Click_1);
            this.button41.Size = new System.Drawing.Size(100, 46);
            this.button41.Text = "Storno";
            this.button41.Click += new System.EventHandler(this.button41_Click);
            this.button2.Size = new System.Drawing.Size(100, 46);
            this.button2.Text = "Lieferanschrift";
            this.button2.Click += new System.EventHandler(this.button2_Click_1);
            this.button77.Size = new System.Drawing.Size(100, 46);
            this.button77.Text = "Tiere";
            this.button77.Visible = false;
            this.button19.Size = new System.Drawing.Size(100, 46);
            this.button19.Text = "Schließen";
            this.button19.Click += new System.EventHandler(this.button19_Click_1);
            this.button29.Size = new System.Drawing.Size(100, 46);
            this.button29.Text = "Ausschalten";
            this.button29.Click += new System.EventHandler(this.button29_Click);
            this.button56.Size = new System.Drawing.Size(100, 46);
            this.button56.Text = "Neustart";
            this.button56.Click += new System.EventHandler(this.button56_Click);
            this.button6.Size = new System.Drawing.Size(100, 46);
            this.button6.Text = "F3";
            this.button6.KeyDown += new System.Windows.Forms.KeyEventHandler(this.button6_KeyDown);
            this.button6.Click += new System.EventHandler(this.button6_Click);
            // 
            // panel3 (content: cashiers, menu, payment, void, finances, scale or articles)
            // 
            this.panel3.AutoScroll = true;
            this.panel3.Controls.Add(this.panelbediener);
            this.panel3.Controls.Add(this.panelmenu);
            this.panel3.Controls.Add(this.panelbezahlung);
            this.panel3.Controls.Add(this.panelstorno);
            this.panel3.Controls.Add(this.panelfinanzen);
            this.panel3.Controls.Add(this.panelwaage);
            this.panel3.Controls.Add(this.tableLayoutPanel1);
            this.panel3.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel3.Name = "panel3";
            // 
            // panelbediener (cashier buttons, password)
            // 
            this.panelbediener.Controls.Add(this.tableLayoutPanel5);
            this.panelbediener.Controls.Add(this.panel5);
            this.panelbediener.Size = new System.Drawing.Size(840, 560);
            this.tableLayoutPanel5.ColumnCount = 7;
            this.tableLayoutPanel5.RowCount = 5;
            for (int i = 0; i < 7; i++) this.tableLayoutPanel5.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 120F));
            for (int i = 0; i < 5; i++) this.tableLayoutPanel5.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 90F));
            this.tableLayoutPanel5.Location = new System.Drawing.Point(4, 40);
            this.tableLayoutPanel5.Size = new System.Drawing.Size(840, 450);
            this.panel5.Controls.Add(this.textBox25);
            this.panel5.Location = new System.Drawing.Point(10, 10);
            this.panel5.Size = new System.Drawing.Size(400, 420);
            this.panel5.Visible = false;
            this.textBox25.Location = new System.Drawing.Point(1, 40);
            this.textBox25.PasswordChar = '*';
            this.textBox25.Size = new System.Drawing.Size(300, 20);
            this.textBox25.TextChanged += new System.EventHandler(this.textBox25_TextChanged);
            this.textBox25.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.textBox25_KeyPress);
            // 
            // groupBox7 (keypad; moved between groupBox6 and panel5, the keys share button68_Click)
            // 
            this.groupBox7.Location = new System.Drawing.Point(1, 87);
            this.groupBox7.Size = new System.Drawing.Size(250, 290);
            this.groupBox7.Text = "Tastatur";
            int taste = 0;
            foreach (string t in new[] { "7", "8", "9", "4", "5", "6", "1", "2", "3", "0", ",", "-" })
            {
                System.Windows.Forms.Button b = new System.Windows.Forms.Button();
                b.Location = new System.Drawing.Point(6 + 80 * (taste % 3), 18 + 66 * (taste / 3));
                b.Size = new System.Drawing.Size(76, 62);
                b.Tag = t;
                b.Text = t == "-" ? "←" : t;
                b.Click += new System.EventHandler(this.button68_Click);
                this.groupBox7.Controls.Add(b);
                taste++;
            }
            // 
            // panelmenu (day overview and till bookings)
            // 
            this.panelmenu.Controls.Add(this.groupBox5);
            this.panelmenu.Controls.Add(this.groupBox6);
            this.panelmenu.Size = new System.Drawing.Size(840, 560);
            this.groupBox5.Controls.Add(this.dateTimetages);
            this.groupBox5.Controls.Add(this.dataGridView3);
            this.groupBox5.Controls.Add(this.tableLayoutPanel4);
            this.groupBox5.Location = new System.Drawing.Point(5, 8);
            this.groupBox5.Size = new System.Drawing.Size(820, 540);
            this.groupBox5.Text = "Tagesübersicht";
            this.groupBox5.EnabledChanged += new System.EventHandler(this.groupBox5_EnabledChanged);
            this.groupBox5.VisibleChanged += new System.EventHandler(this.groupBox5_VisibleChanged);
            // Short: its Text is the day (dd.MM.yyyy) the overview is asked for.
            this.dateTimetages.Format = System.Windows.Forms.DateTimePickerFormat.Short;
            this.dateTimetages.Location = new System.Drawing.Point(6, 19);
            this.dateTimetages.Size = new System.Drawing.Size(200, 20);
            this.dateTimetages.ValueChanged += new System.EventHandler(this.dateTimetages_ValueChanged);
            this.dataGridView3.AllowUserToAddRows = false;
            this.dataGridView3.Columns.Add(new System.Windows.Forms.DataGridViewTextBoxColumn { Name = "colText", DataPropertyName = "Text", HeaderText = "Text", Width = 230 });
            this.dataGridView3.Columns.Add(new System.Windows.Forms.DataGridViewTextBoxColumn { Name = "colBetrag", DataPropertyName = "Betrag", HeaderText = "Betrag", Width = 110 });
            this.dataGridView3.DefaultCellStyle.Format = "N2";
            this.dataGridView3.Location = new System.Drawing.Point(6, 45);
            this.dataGridView3.ReadOnly = true;
            this.dataGridView3.Size = new System.Drawing.Size(400, 480);
            this.tableLayoutPanel4.ColumnCount = 3;
            this.tableLayoutPanel4.RowCount = 5;
            this.tableLayoutPanel4.Location = new System.Drawing.Point(412, 45);
            this.tableLayoutPanel4.Size = new System.Drawing.Size(400, 480);
            this.tableLayoutPanel4.Paint += new System.Windows.Forms.PaintEventHandler(this.tableLayoutPanel4_Paint);
            this.tableLayoutPanel4.Controls.Add(this.button54);
            this.tableLayoutPanel4.Controls.Add(this.button5);
            this.tableLayoutPanel4.Controls.Add(this.button38);
            this.tableLayoutPanel4.Controls.Add(this.button20);
            this.tableLayoutPanel4.Controls.Add(this.button34);
            this.tableLayoutPanel4.Controls.Add(this.button16);
            this.tableLayoutPanel4.Controls.Add(this.button36);
            this.tableLayoutPanel4.Controls.Add(this.button31);
            this.tableLayoutPanel4.Controls.Add(this.button35);
            this.tableLayoutPanel4.Controls.Add(this.button17);
            this.tableLayoutPanel4.Controls.Add(this.button37);
            // the day's closing: the cash taken to the bank (Abschlus2 in FormContainer)
            System.Windows.Forms.Button buttonAbschluss = new System.Windows.Forms.Button();
            buttonAbschluss.Name = "buttonAbschluss";
            buttonAbschluss.Size = new System.Drawing.Size(120, 60);
            buttonAbschluss.Text = "Abschluss";
            buttonAbschluss.Click += new System.EventHandler(this.buttonAbschluss_Click);
            this.tableLayoutPanel4.Controls.Add(buttonAbschluss);
            this.tableLayoutPanel4.Controls.Add(this.checkBox2);
            this.tableLayoutPanel4.Controls.Add(this.checkBox3);
            this.button54.Size = new System.Drawing.Size(120, 60);
            this.button54.Text = "Wechselgeld";
            this.button54.Click += new System.EventHandler(this.button54_Click);
            this.button5.Size = new System.Drawing.Size(120, 60);
            this.button5.Text = "Ausgaben";
            this.button5.Click += new System.EventHandler(this.button5_Click_1);
            this.button38.Size = new System.Drawing.Size(120, 60);
            this.button38.Text = "Privat";
            this.button38.Click += new System.EventHandler(this.button38_Click);
            this.button20.Size = new System.Drawing.Size(120, 60);
            this.button20.Text = "Finanzen";
            this.button20.Click += new System.EventHandler(this.button20_Click_1);
            this.button34.Size = new System.Drawing.Size(120, 60);
            this.button34.Text = "Artikelliste";
            this.button34.Click += new System.EventHandler(this.button34_Click);
            this.button16.Size = new System.Drawing.Size(120, 60);
            this.button16.Text = "Kundenliste";
            this.button16.Click += new System.EventHandler(this.button16_Click_2);
            this.button36.Size = new System.Drawing.Size(120, 60);
            this.button36.Text = "Lieferantenliste";
            this.button36.Click += new System.EventHandler(this.button36_Click);
            this.button31.Size = new System.Drawing.Size(120, 60);
            this.button31.Text = "Artikel erfassen";
            this.button31.Click += new System.EventHandler(this.button31_Click_1);
            this.button35.Size = new System.Drawing.Size(120, 60);
            this.button35.Text = "Lieferung";
            this.button35.Click += new System.EventHandler(this.button35_Click);
            this.button17.Size = new System.Drawing.Size(120, 60);
            this.button17.Text = "Lieferant";
            this.button17.Click += new System.EventHandler(this.button17_Click_1);
            this.button37.Size = new System.Drawing.Size(120, 60);
            this.button37.Text = "Zurück";
            this.button37.Click += new System.EventHandler(this.button37_Click_1);
            this.checkBox2.Text = "Kundenpasswort";
            this.checkBox3.Text = "Lieferschein";
            // 
            // groupBox6 (amount entry for change, expenses, private bookings)
            // 
            this.groupBox6.Controls.Add(this.label58);
            this.groupBox6.Controls.Add(this.textBox24);
            this.groupBox6.Controls.Add(this.panel9);
            this.groupBox6.Controls.Add(this.panel11);
            this.groupBox6.Controls.Add(this.button62);
            this.groupBox6.Controls.Add(this.button58);
            this.groupBox6.Controls.Add(this.groupBox7);
            this.groupBox6.Location = new System.Drawing.Point(1, 1);
            this.groupBox6.Size = new System.Drawing.Size(600, 400);
            this.groupBox6.Visible = false;
            this.label58.Location = new System.Drawing.Point(6, 19);
            this.label58.Size = new System.Drawing.Size(120, 20);
            this.textBox24.Location = new System.Drawing.Point(130, 19);
            this.textBox24.Size = new System.Drawing.Size(120, 20);
            this.panel9.Controls.Add(this.textBox29);
            this.panel9.Controls.Add(this.comboBox4);
            this.panel9.Controls.Add(this.comboBox5);
            this.panel9.Location = new System.Drawing.Point(260, 19);
            this.panel9.Size = new System.Drawing.Size(330, 60);
            this.panel9.Visible = false;
            this.textBox29.Location = new System.Drawing.Point(0, 0);
            this.textBox29.Size = new System.Drawing.Size(100, 20);
            this.comboBox4.Items.AddRange(new object[] { "10", "20" });
            this.comboBox4.Text = "20";
            this.comboBox4.Location = new System.Drawing.Point(104, 0);
            this.comboBox4.Size = new System.Drawing.Size(60, 21);
            this.comboBox5.Location = new System.Drawing.Point(0, 30);
            this.comboBox5.Size = new System.Drawing.Size(320, 21);
            this.panel11.Controls.Add(this.textBox28);
            this.panel11.Controls.Add(this.comboBox6);
            this.panel11.Location = new System.Drawing.Point(260, 85);
            this.panel11.Size = new System.Drawing.Size(330, 30);
            this.panel11.Visible = false;
            this.textBox28.Location = new System.Drawing.Point(0, 0);
            this.textBox28.Size = new System.Drawing.Size(100, 20);
            this.comboBox6.Items.AddRange(new object[] { "Privatentnahme", "Privateinlage" });
            this.comboBox6.Location = new System.Drawing.Point(104, 0);
            this.comboBox6.Size = new System.Drawing.Size(200, 21);
            this.button62.Location = new System.Drawing.Point(260, 330);
            this.button62.Size = new System.Drawing.Size(120, 60);
            this.button62.Text = "OK";
            this.button62.Click += new System.EventHandler(this.button62_Click);
            this.button58.Location = new System.Drawing.Point(390, 330);
            this.button58.Size = new System.Drawing.Size(120, 60);
            this.button58.Text = "Zurück";
            this.button58.Click += new System.EventHandler(this.button58_Click);
            // 
            // panelbezahlung (payment amounts and kinds)
            // 
            this.panelbezahlung.Controls.Add(this.groupBox1);
            this.panelbezahlung.Controls.Add(this.groupBox25);
            this.panelbezahlung.Size = new System.Drawing.Size(840, 560);
            this.panelbezahlung.Leave += new System.EventHandler(this.panelbezahlung_Leave);
            this.groupBox1.Controls.Add(this.txtgesamt);
            this.groupBox1.Controls.Add(this.txtgutschein);
            this.groupBox1.Controls.Add(this.txtsonder);
            this.groupBox1.Controls.Add(this.txtoffen);
            this.groupBox1.Controls.Add(this.txtgegeben);
            this.groupBox1.Controls.Add(this.txtretour);
            this.groupBox1.Controls.Add(this.button30);
            this.groupBox1.Location = new System.Drawing.Point(5, 5);
            this.groupBox1.Size = new System.Drawing.Size(520, 400);
            this.groupBox1.Text = "Gesamt / Gutschein / Sonderrabatt / Offen / Gegeben / Retour";
            this.txtgesamt.Location = new System.Drawing.Point(6, 19);
            this.txtgesamt.ReadOnly = true;
            this.txtgesamt.Size = new System.Drawing.Size(150, 20);
            this.txtgutschein.Location = new System.Drawing.Point(6, 45);
            this.txtgutschein.Size = new System.Drawing.Size(150, 20);
            this.txtgutschein.Text = "0,00 €";
            this.txtgutschein.Enter += new System.EventHandler(this.txtgutschein_Enter);
            this.txtgutschein.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtgutschein_KeyPress);
            this.txtgutschein.Leave += new System.EventHandler(this.txtgutschein_Leave);
            this.txtgutschein.MouseDown += new System.Windows.Forms.MouseEventHandler(this.txtgutschein_MouseDown);
            this.txtsonder.Location = new System.Drawing.Point(6, 71);
            this.txtsonder.Size = new System.Drawing.Size(150, 20);
            this.txtsonder.Text = "0";
            this.txtsonder.Enter += new System.EventHandler(this.txtsonder_Enter);
            this.txtsonder.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtsonder_KeyPress);
            this.txtsonder.Leave += new System.EventHandler(this.txtsonder_Leave);
            this.txtsonder.MouseDown += new System.Windows.Forms.MouseEventHandler(this.txtsonder_MouseDown);
            this.txtoffen.Location = new System.Drawing.Point(6, 97);
            this.txtoffen.ReadOnly = true;
            this.txtoffen.Size = new System.Drawing.Size(150, 20);
            this.txtoffen.Text = "0,00";
            this.txtgegeben.Name = "txtgegeben";
            this.txtgegeben.Location = new System.Drawing.Point(6, 123);
            this.txtgegeben.Size = new System.Drawing.Size(150, 20);
            this.txtgegeben.Enter += new System.EventHandler(this.txtgegeben_Enter);
            this.txtgegeben.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtgegeben_KeyDown);
            // Enter in the given amount pays: Kassa_system_KeyPress tells this box by its name.
            this.txtgegeben.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.Kassa_system_KeyPress);
            this.txtgegeben.MouseDown += new System.Windows.Forms.MouseEventHandler(this.txtgegeben_MouseDown);
            this.txtgegeben.TextChanged += new System.EventHandler(this.txtgegeben_TextChanged);
            this.txtretour.Location = new System.Drawing.Point(6, 149);
            this.txtretour.ReadOnly = true;
            this.txtretour.Size = new System.Drawing.Size(150, 20);
            this.txtretour.Text = "0";
            int schein = 0;
            // the banknote buttons share button33_Click, which adds their Tag to the given amount
            foreach (string betrag in new[] { "5", "10", "20", "50", "100" })
            {
                System.Windows.Forms.Button b = new System.Windows.Forms.Button();
                b.Location = new System.Drawing.Point(170, 19 + 50 * schein);
                b.Size = new System.Drawing.Size(100, 46);
                b.Tag = betrag;
                b.Text = betrag + " €";
                b.Click += new System.EventHandler(this.button33_Click);
                this.groupBox1.Controls.Add(b);
                schein++;
            }
            this.button30.Location = new System.Drawing.Point(6, 300);
            this.button30.Size = new System.Drawing.Size(150, 60);
            this.button30.Text = "Bezahlen";
            this.button30.Click += new System.EventHandler(this.button30_Click);
            this.groupBox25.Controls.Add(this.button50);
            this.groupBox25.Controls.Add(this.button49);
            this.groupBox25.Controls.Add(this.button28);
            this.groupBox25.Controls.Add(this.button53);
            this.groupBox25.Location = new System.Drawing.Point(530, 5);
            this.groupBox25.Size = new System.Drawing.Size(140, 410);
            this.groupBox25.Text = "Zahlungsart";
            this.button50.Location = new System.Drawing.Point(6, 19);
            this.button50.Size = new System.Drawing.Size(126, 60);
            this.button50.Text = "BAR";
            this.button50.Click += new System.EventHandler(this.Zahlungsart_Click);
            this.button49.Location = new System.Drawing.Point(6, 83);
            this.button49.Size = new System.Drawing.Size(126, 60);
            this.button49.Text = "Bankomat";
            this.button49.Click += new System.EventHandler(this.Zahlungsart_Click);
            this.button28.Location = new System.Drawing.Point(6, 147);
            this.button28.Size = new System.Drawing.Size(126, 60);
            this.button28.Text = "Rechnung";
            this.button28.Click += new System.EventHandler(this.button28_Click);
            this.button53.Location = new System.Drawing.Point(6, 211);
            this.button53.Size = new System.Drawing.Size(126, 60);
            this.button53.Text = "Lieferschein";
            this.button53.Click += new System.EventHandler(this.Zahlungsart_Click);
            // own consumption and spoilage are paid at once (tbezahlab with kind 5 and 6)
            System.Windows.Forms.Button buttonEigenverbrauch = new System.Windows.Forms.Button();
            buttonEigenverbrauch.Location = new System.Drawing.Point(6, 275);
            buttonEigenverbrauch.Size = new System.Drawing.Size(126, 60);
            buttonEigenverbrauch.Text = "Eigenverbrauch";
            buttonEigenverbrauch.Click += new System.EventHandler(this.buttonEigenverbrauch_Click);
            System.Windows.Forms.Button buttonVerderb = new System.Windows.Forms.Button();
            buttonVerderb.Location = new System.Drawing.Point(6, 339);
            buttonVerderb.Size = new System.Drawing.Size(126, 60);
            buttonVerderb.Text = "Verderb";
            buttonVerderb.Click += new System.EventHandler(this.buttonVerderb_Click);
            this.groupBox25.Controls.Add(buttonEigenverbrauch);
            this.groupBox25.Controls.Add(buttonVerderb);
            // 
            // panelstorno (receipts of a day, void and reprint)
            // 
            this.panelstorno.Controls.Add(this.dateTimetages1);
            this.panelstorno.Controls.Add(this.dateTimePicker2);
            this.panelstorno.Controls.Add(this.dataGridView4);
            this.panelstorno.Controls.Add(this.button40);
            this.panelstorno.Controls.Add(this.button42);
            this.panelstorno.Size = new System.Drawing.Size(840, 560);
            this.dateTimetages1.Location = new System.Drawing.Point(5, 5);
            this.dateTimetages1.Size = new System.Drawing.Size(200, 20);
            this.dateTimePicker2.Location = new System.Drawing.Point(210, 5);
            this.dateTimePicker2.Size = new System.Drawing.Size(200, 20);
            this.dateTimePicker2.ValueChanged += new System.EventHandler(this.dateTimePicker2_ValueChanged);
            // the day the list is read for: "Storno" sets it to today, which loads the day's receipts
            this.dateTimetages1.ValueChanged += new System.EventHandler(this.dateTimePicker2_ValueChanged);
            this.rcolStatus.Name = "rcolStatus";
            this.rcolStatus.HeaderText = "";
            this.rcolStatus.Width = 30;
            this.rcolRNummer.DataPropertyName = "RNummer";
            this.rcolRNummer.HeaderText = "Nummer";
            this.rcolRNummer.Name = "rcolRNummer";
            this.rcolDatum.DataPropertyName = "Datum";
            this.rcolDatum.HeaderText = "Datum";
            this.rcolDatum.Name = "rcolDatum";
            this.rcolSummeBrutto.DataPropertyName = "SummeBrutto";
            this.rcolSummeBrutto.HeaderText = "Betrag";
            this.rcolSummeBrutto.Name = "rcolSummeBrutto";
            this.rcolSummeBrutto.DefaultCellStyle.Format = "N2";
            this.dataGridView4.AllowUserToAddRows = false;
            this.dataGridView4.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.rcolStatus,
            this.rcolRNummer,
            this.rcolDatum,
            this.rcolSummeBrutto});
            this.dataGridView4.Location = new System.Drawing.Point(5, 30);
            this.dataGridView4.ReadOnly = true;
            this.dataGridView4.Size = new System.Drawing.Size(600, 500);
            this.dataGridView4.CellFormatting += new System.Windows.Forms.DataGridViewCellFormattingEventHandler(this.dataGridView4_CellFormatting);
            this.dataGridView4.SelectionChanged += new System.EventHandler(this.dataGridView4_SelectionChanged);
            this.button40.Location = new System.Drawing.Point(615, 30);
            this.button40.Size = new System.Drawing.Size(120, 60);
            this.button40.Text = "Stornieren";
            this.button40.Click += new System.EventHandler(this.button40_Click_1);
            this.button42.Location = new System.Drawing.Point(615, 96);
            this.button42.Size = new System.Drawing.Size(120, 60);
            this.button42.Text = "Nachdruck";
            this.button42.Click += new System.EventHandler(this.button42_Click);
            // 
            // panelfinanzen (till finances and cash book)
            // 
            this.panelfinanzen.Controls.Add(this.panel17);
            this.panelfinanzen.Controls.Add(this.gridDatenn);
            this.panelfinanzen.Controls.Add(this.tMainSave);
            this.panelfinanzen.Size = new System.Drawing.Size(840, 560);
            this.panel17.Controls.Add(this.dataGridView5);
            this.panel17.Location = new System.Drawing.Point(5, 8);
            this.panel17.Size = new System.Drawing.Size(410, 500);
            this.dataGridView5.AllowUserToAddRows = false;
            this.dataGridView5.Columns.Add(new System.Windows.Forms.DataGridViewTextBoxColumn { Name = "colText", DataPropertyName = "Text", HeaderText = "Text", Width = 230 });
            this.dataGridView5.Columns.Add(new System.Windows.Forms.DataGridViewTextBoxColumn { Name = "colBetrag", DataPropertyName = "Betrag", HeaderText = "Betrag", Width = 110 });
            this.dataGridView5.DefaultCellStyle.Format = "N2";
            this.dataGridView5.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dataGridView5.ReadOnly = true;
            this.gridDatenn.Location = new System.Drawing.Point(420, 8);
            this.gridDatenn.Size = new System.Drawing.Size(400, 440);
            this.gridDatenn.ColumnAdded += new System.Windows.Forms.DataGridViewColumnEventHandler(this.gridDatenn_ColumnAdded);
            this.gridDatenn.RowsAdded += new System.Windows.Forms.DataGridViewRowsAddedEventHandler(this.gridDatenn_RowsAdded);
            this.tMainSave.Location = new System.Drawing.Point(420, 452);
            this.tMainSave.Size = new System.Drawing.Size(120, 46);
            this.tMainSave.Text = "Speichern";
            this.tMainSave.Click += new System.EventHandler(this.tMainSave_Click_1);
            // 
            // panelwaage (scale)
            // 
            this.panelwaage.Controls.Add(this.textBox3);
            this.panelwaage.Controls.Add(this.button48);
            this.panelwaage.Controls.Add(this.button51);
            this.panelwaage.Size = new System.Drawing.Size(400, 200);
            this.textBox3.Font = new System.Drawing.Font("Microsoft Sans Serif", 18F);
            this.textBox3.Location = new System.Drawing.Point(5, 5);
            this.textBox3.Size = new System.Drawing.Size(250, 35);
            this.button48.Location = new System.Drawing.Point(5, 50);
            this.button48.Size = new System.Drawing.Size(120, 60);
            this.button48.Text = "Übernehmen";
            this.button48.Click += new System.EventHandler(this.button48_Click_1);
            this.button51.Location = new System.Drawing.Point(135, 50);
            this.button51.Size = new System.Drawing.Size(120, 60);
            this.button51.Text = "Abbrechen";
            this.button51.Click += new System.EventHandler(this.button51_Click_1);
            // 
            // tableLayoutPanel1 (article buttons of a group at column sort, row sorty)
            // 
            this.tableLayoutPanel1.AllowDrop = true;
            this.tableLayoutPanel1.ColumnCount = 8;
            this.tableLayoutPanel1.RowCount = 16;
            for (int i = 0; i < 8; i++) this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 12.5F));
            for (int i = 0; i < 16; i++) this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 100F));
            this.tableLayoutPanel1.ContextMenuStrip = this.contextMenuStrip2;
            this.tableLayoutPanel1.Size = new System.Drawing.Size(832, 1628);
            this.tableLayoutPanel1.DragDrop += new System.Windows.Forms.DragEventHandler(this.tableLayoutPanel1_DragDrop);
            this.tableLayoutPanel1.DragEnter += new System.Windows.Forms.DragEventHandler(this.tableLayoutPanel1_DragEnter);
            // 
            // Kassa_system
            // 
            this.ClientSize = new System.Drawing.Size(1280, 800);
            this.Controls.Add(this.panel3);
            this.Controls.Add(this.panel2);
            this.Controls.Add(this.panel7);
            this.Controls.Add(this.panelBorder);
            this.KeyPreview = true;
            this.Name = "Kassa_system";
            this.TabText = "Kassa";
            this.Text = "Kassa";
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.Kassa_system_FormClosed);
            this.Deactivate += new System.EventHandler(this.Kassa_system_Deactivate);
            this.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.Kassa_system_KeyPress);
            this.MouseMove += new System.Windows.Forms.MouseEventHandler(this.Kassa_system_MouseMove);
            ((System.ComponentModel.ISupportInitialize)(this.bsrcrechnung)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView4)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView5)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridDatenn)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.picStatus)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.picStatusAu)).EndInit();
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.BindingSource bsrcrechnung;
        private System.Windows.Forms.ContextMenuStrip contextMenuStrip1;
        private System.Windows.Forms.ContextMenuStrip contextMenuStrip2;
        private System.Windows.Forms.ContextMenuStrip contextMenuStrip3;
        private System.Windows.Forms.ContextMenuStrip contextMenuStrip4;
        private System.Windows.Forms.ToolStripMenuItem artikelnÄndernToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem artikelgruppeNamenÄndernToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem artikelgruppeFarbeÄndernToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem artikelgruppePositionÄndernToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem neuenArtikelHinzufügenToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem artikelgruppeLöschenToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem artikellisteToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem artikellisteToolStripMenuItem1;
        private System.Windows.Forms.ToolStripMenuItem neuenArtikelAnlegenToolStripMenuItem1;
        private System.Windows.Forms.ToolStripMenuItem artkelErfassenToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem4;
        private System.Windows.Forms.ToolStripMenuItem diesenArtikelFarbeÄndernToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem ändernArtikelpositionToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem ändernArtikelpositionAusschaltenToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem artikelEntfernenToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem neuenArtikelAnlegenToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem artikelErfassenToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem3;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem6;
        private System.Windows.Forms.Timer timer4;
        private System.Windows.Forms.Timer timer5;
        private System.Windows.Forms.Timer timer6;
        private System.Windows.Forms.Timer timer7;
        private System.Windows.Forms.Timer timerkundenfehler;
        private System.IO.Ports.SerialPort serialPort1;
        private System.Windows.Forms.ColorDialog colorDialog1;
        private System.Windows.Forms.Panel panelBorder;
        private TeldaTec.Win.GridArtikel gridDetails;
        private System.Windows.Forms.GroupBox groupBox24;
        private System.Windows.Forms.TextBox txteancode;
        private System.Windows.Forms.TextBox textBox27;
        private System.Windows.Forms.TextBox textBox26;
        private System.Windows.Forms.GroupBox groupBox2;
        private System.Windows.Forms.TextBox txttext;
        private System.Windows.Forms.TextBox txtmenge;
        private System.Windows.Forms.TextBox txtpreis;
        private System.Windows.Forms.TextBox txtSollRabatt;
        private System.Windows.Forms.TextBox txtSollBrutto;
        private System.Windows.Forms.Label labelkeinpreis;
        private System.Windows.Forms.Button buttonmenge;
        private System.Windows.Forms.Button buttonpreis;
        private System.Windows.Forms.Button buttonrabatt;
        private System.Windows.Forms.Button button18;
        private System.Windows.Forms.Button button3;
        private System.Windows.Forms.Button button4;
        private System.Windows.Forms.TextBox txtbrutt;
        private System.Windows.Forms.Label label53;
        private System.Windows.Forms.Label label52;
        private System.Windows.Forms.Label label38;
        private System.Windows.Forms.Label label51;
        private System.Windows.Forms.Button bu1;
        private System.Windows.Forms.Button buttongeparkt1;
        private System.Windows.Forms.Button buttongeparkt2;
        private System.Windows.Forms.Button button15;
        private System.Windows.Forms.Button button32;
        private System.Windows.Forms.Panel panel8;
        private System.Windows.Forms.Label label67;
        private System.Windows.Forms.Label label68;
        private System.Windows.Forms.Label label69;
        private System.Windows.Forms.Panel panel10;
        private System.Windows.Forms.Label label12;
        private System.Windows.Forms.Label label22;
        private System.Windows.Forms.Label label57;
        private System.Windows.Forms.Label label19;
        private System.Windows.Forms.Label labelfehlerkunde;
        private System.Windows.Forms.TextBox textBox2;
        private System.Windows.Forms.TextBox txtrNummer;
        private System.Windows.Forms.TextBox txtNummer;
        private System.Windows.Forms.TextBox pickerDatum;
        private System.Windows.Forms.TextBox pickerddatum;
        private System.Windows.Forms.TextBox txtName;
        private System.Windows.Forms.TextBox txtStrasse;
        private System.Windows.Forms.ComboBox cboStatus;
        private System.Windows.Forms.PictureBox picStatus;
        private System.Windows.Forms.ComboBox cboStatusAn;
        private System.Windows.Forms.ComboBox cboStatusAu;
        private System.Windows.Forms.PictureBox picStatusAu;
        private System.Windows.Forms.ComboBox cboStatusLi;
        private System.Windows.Forms.ComboBox cboLb;
        private System.Windows.Forms.ComboBox cboZb;
        private System.Windows.Forms.ComboBox cboSb;
        private System.Windows.Forms.Panel panel2;
        private System.Windows.Forms.FlowLayoutPanel panel7;
        private System.Windows.Forms.Button button12;
        private System.Windows.Forms.Button button1;
        private System.Windows.Forms.Button button52;
        private System.Windows.Forms.Button button41;
        private System.Windows.Forms.Button button2;
        private System.Windows.Forms.Button button77;
        private System.Windows.Forms.Button button19;
        private System.Windows.Forms.Button button29;
        private System.Windows.Forms.Button button56;
        private System.Windows.Forms.Button button6;
        private System.Windows.Forms.Panel panel3;
        private System.Windows.Forms.Panel panelbediener;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel5;
        private System.Windows.Forms.Panel panel5;
        private System.Windows.Forms.TextBox textBox25;
        private System.Windows.Forms.GroupBox groupBox7;
        private System.Windows.Forms.Panel panelmenu;
        private System.Windows.Forms.GroupBox groupBox5;
        private System.Windows.Forms.DateTimePicker dateTimetages;
        private System.Windows.Forms.DataGridView dataGridView3;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel4;
        private System.Windows.Forms.Button button54;
        private System.Windows.Forms.Button button5;
        private System.Windows.Forms.Button button38;
        private System.Windows.Forms.Button button20;
        private System.Windows.Forms.Button button34;
        private System.Windows.Forms.Button button16;
        private System.Windows.Forms.Button button36;
        private System.Windows.Forms.Button button31;
        private System.Windows.Forms.Button button35;
        private System.Windows.Forms.Button button17;
        private System.Windows.Forms.Button button37;
        private System.Windows.Forms.CheckBox checkBox2;
        private System.Windows.Forms.CheckBox checkBox3;
        private System.Windows.Forms.GroupBox groupBox6;
        private System.Windows.Forms.Label label58;
        private System.Windows.Forms.TextBox textBox24;
        private System.Windows.Forms.Panel panel9;
        private System.Windows.Forms.TextBox textBox29;
        private System.Windows.Forms.ComboBox comboBox4;
        private System.Windows.Forms.ComboBox comboBox5;
        private System.Windows.Forms.Panel panel11;
        private System.Windows.Forms.TextBox textBox28;
        private System.Windows.Forms.ComboBox comboBox6;
        private System.Windows.Forms.Button button62;
        private System.Windows.Forms.Button button58;
        private System.Windows.Forms.Panel panelbezahlung;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.TextBox txtgesamt;
        private System.Windows.Forms.TextBox txtgutschein;
        private System.Windows.Forms.TextBox txtsonder;
        private System.Windows.Forms.TextBox txtoffen;
        private System.Windows.Forms.TextBox txtgegeben;
        private System.Windows.Forms.TextBox txtretour;
        private System.Windows.Forms.Button button30;
        private System.Windows.Forms.GroupBox groupBox25;
        private System.Windows.Forms.Button button50;
        private System.Windows.Forms.Button button49;
        private System.Windows.Forms.Button button28;
        private System.Windows.Forms.Button button53;
        private System.Windows.Forms.Panel panelstorno;
        private System.Windows.Forms.DateTimePicker dateTimetages1;
        private System.Windows.Forms.DateTimePicker dateTimePicker2;
        private System.Windows.Forms.DataGridView dataGridView4;
        private System.Windows.Forms.DataGridViewImageColumn rcolStatus;
        private System.Windows.Forms.DataGridViewTextBoxColumn rcolRNummer;
        private System.Windows.Forms.DataGridViewTextBoxColumn rcolDatum;
        private System.Windows.Forms.DataGridViewTextBoxColumn rcolSummeBrutto;
        private System.Windows.Forms.Button button40;
        private System.Windows.Forms.Button button42;
        private System.Windows.Forms.Panel panelfinanzen;
        private System.Windows.Forms.Panel panel17;
        private System.Windows.Forms.DataGridView dataGridView5;
        private System.Windows.Forms.DataGridView gridDatenn;
        private System.Windows.Forms.Button tMainSave;
        private System.Windows.Forms.Panel panelwaage;
        private System.Windows.Forms.TextBox textBox3;
        private System.Windows.Forms.Button button48;
        private System.Windows.Forms.Button button51;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
    }
}
