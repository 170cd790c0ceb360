using System;
using System.Data;
using System.Data.SqlClient;
using System.Drawing;
using System.Globalization;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using System.Xml;
using TeldaTec.Logik;

namespace TeldaTec.Win
{
    partial class RechnungenListe
    {
        private System.ComponentModel.IContainer components = null;

        private DataTable daten, Telefon;
        private Viewer viewer;
        private Fortschritt fort;
        private long KundeIdd;
        private int kundenId;
        private double bezahlt;
        private bool erste;
        private string Monas = "";
        private string chefl;
        private string[] Merk = new string[2];
        private Rectangle dragBoxFromMouseDown = Rectangle.Empty;

        /// <summary>
        /// Invoice list. chef keeps the column settings apart for the management view, kundenId
        /// above 0 shows only that customer's invoices, suche is the starting search text.
        /// </summary>
        public RechnungenListe(bool chef, int kundenId, string suche)
        {
            erste = true;
            InitializeComponent();
            chefl = chef ? "ChefRechnungenListe" : "RechnungenListe";
            this.kundenId = kundenId;
            tMenueSucheText.Text = suche;
            toolStripButton4.Text = DateTime.Today.ToString("dd.MM.yyyy");
            d1.Value = new DateTime(DateTime.Today.Year, 1, 1);
            d2.Value = DateTime.Today;
            ColSettingsLoad();
            foreach (DataGridViewColumn col in gridDaten.Columns)
            {
                ToolStripMenuItem item = new ToolStripMenuItem(col.HeaderText);
                item.CheckOnClick = true;
                item.Tag = col.Name;
                item.Checked = col.Visible;
                item.Click += new EventHandler(item_Click);
                tMainCol.DropDownItems.Add(item);
            }
            erste = false;
            AktualSuche();
        }

        /// <summary>
        /// Loads the invoices (Monas holds the conditions set by the day buttons) and narrows the
        /// list to the customer, the date range and the search text in the chosen column.
        /// </summary>
        private void AktualSuche()
        {
            daten = DBAccess.RechnungenSelectOverview(Monas == "" ? "" : " where " + Monas);
            if (tMenueSucheWo.Items.Count == 0)
            {
                foreach (DataColumn spalte in daten.Columns)
                    if (spalte.DataType == typeof(string)) tMenueSucheWo.Items.Add(spalte.ColumnName);
                if (tMenueSucheWo.Items.Count > 0) tMenueSucheWo.SelectedIndex = 0;
            }
            string filter = "";
            if (kundenId > 0 && daten.Columns.Contains("KundenId"))
                filter = "KundenId = " + kundenId;
            if (daten.Columns.Contains("Datum"))
                filter += (filter == "" ? "" : " AND ") + string.Format(CultureInfo.InvariantCulture,
                    "Datum >= #{0:MM/dd/yyyy}# AND Datum < #{1:MM/dd/yyyy}#", d1.Value.Date, d2.Value.Date.AddDays(1));
            if (tMenueSucheText.Text != "" && daten.Columns.Contains(tMenueSucheWo.Text))
                filter += (filter == "" ? "" : " AND ") + "Convert([" + tMenueSucheWo.Text + "], 'System.String') LIKE '%"
                    + Regex.Replace(tMenueSucheText.Text, @"[\[\]%*]", "[$0]").Replace("'", "''") + "%'";
            daten.DefaultView.RowFilter = filter;
            gridDaten.AutoGenerateColumns = false;
            gridDaten.DataSource = daten;
            // An empty list selects no invoice (Mono raises no SelectionChanged then), so no positions show below it.
            if (gridDaten.Rows.Count == 0) gridDetails.DataSource = null;
        }

        /// <summary>
        /// Books the payment of one invoice as the batch booking does for several: the amount
        /// confirmed in the dialog, the invoice and its offers and delivery notes set to paid.
        /// </summary>
        private void Bezahlung(DataRow row)
        {
            DataGridViewRow zeile = gridDaten.SelectedRows[0];
            KDateTimeForm form = new KDateTimeForm(Convert.ToSingle(zeile.Cells[24].Value), Convert.ToSingle(zeile.Cells[28].Value));
            if (form.ShowDialog() != DialogResult.OK) return;
            using (SqlConnection con = new SqlConnection(Properties.Settings.Default.con))
            using (SqlCommand cmd = new SqlCommand("insert into Bezahlt (RechnungId,Datum,Zahlungsart,Zahlungsbetrag,Rechnungsbetrag,geschenkt) values (@id,@datum,@art,@betrag,@betrag,0);"
                + " update rechnungen set StatusId = 5, ZahlungsbedingungId = 68, ZDatum = @datum, Bank = @bank, Bar = @bar where Id = @id;"
                + " update Angebote set StatusId = 5 where RechnungWId = @id; update Lieferscheine set statusid = 5 where RechnungWId = @id", con))
            {
                cmd.Parameters.AddWithValue("@id", (long)row["Id"]);
                cmd.Parameters.AddWithValue("@datum", Convert.ToDateTime(form.d).Date);
                cmd.Parameters.AddWithValue("@art", form.bar ? "Bar" : "Bank");
                cmd.Parameters.AddWithValue("@betrag", form.betrag);
                cmd.Parameters.AddWithValue("@bank", form.bar ? 0 : 1);
                cmd.Parameters.AddWithValue("@bar", form.bar ? 1 : 0);
                con.Open();
                cmd.ExecuteNonQuery();
            }
            AktualSuche();
        }

        /// <summary>
        /// A double click opens the invoice, as "Neu" opens a new one.
        /// </summary>
        private void gridDaten_CellMouseDoubleClick(object sender, DataGridViewCellMouseEventArgs e)
        {
            if (e.RowIndex >= 0) OpenRechnungenw(((DataRowView)gridDaten.Rows[e.RowIndex].DataBoundItem).Row);
        }

        /// <summary>
        /// The selected invoice's positions show below the list (printing and dunning read them).
        /// </summary>
        private void gridDaten_SelectionChanged(object sender, EventArgs e)
        {
            if (gridDaten.SelectedRows.Count == 1)
                gridDetails.DataSource = DBAccess.RechnungenDetailsSelectByRechnungenId((long)((DataRowView)gridDaten.SelectedRows[0].DataBoundItem).Row["Id"], 0);
        }

        /// <summary>
        /// Releases an invoice a user has locked.
        /// </summary>
        private void frei(DataRow row)
        {
            DBAccess.Rechnungsperrenloschen((long)row["Id"]);
            AktualSuche();
        }

        /// <summary>
        /// Clears the old print date, so the next print stamps a new one.
        /// </summary>
        private void SpDruckDatumalt(long id)
        {
            DBAccess.RechnungenDatumSpalt(id);
        }

        /// <summary>
        /// Shows an invoice that is not checked yet in the preview instead of printing it.
        /// </summary>
        private void Print(DataRow row, bool m)
        {
            viewer = Beleghilfe.Vorschau(viewer, DockPanel);
            viewer.OpenRechnungen((long)row["Id"], m, 1);
        }

        private XmlDocument GetBaseDocumenteinzug8(string Filename, string Schema, string Stylesheet, string RootTag, int TrxSum, decimal dueamount, string art, bool Bezahlt)
        {
            return GetBaseDocumenteinzug32(Filename, Schema, Stylesheet, RootTag, TrxSum, dueamount, art, Bezahlt);
        }

        /// <summary>
        /// Writes a SEPA direct debit file (pain.008, namespace Schema) for the selected invoices
        /// with an IBAN and a gross amount above zero; creditor from the settings Firmenname,
        /// Firmeniban, Firmenbic and Firmencreditor.
        /// </summary>
        private XmlDocument GetBaseDocumenteinzug32(string Filename, string Schema, string Stylesheet, string RootTag, int TrxSum, decimal dueamount, string art, bool Bezahlt)
        {
            string name, iban, bic, creditor;
            Einstellungen.Instance.Laden("Firmenname", out name);
            Einstellungen.Instance.Laden("Firmeniban", out iban);
            Einstellungen.Instance.Laden("Firmenbic", out bic);
            Einstellungen.Instance.Laden("Firmencreditor", out creditor);
            string betrag = dueamount.ToString("0.00", CultureInfo.InvariantCulture);
            string msgId = art + DateTime.Now.ToString("yyyyMMddHHmmss");
            XmlDocument doc = new XmlDocument();
            doc.AppendChild(doc.CreateXmlDeclaration("1.0", "UTF-8", null));
            XmlElement root = (XmlElement)doc.AppendChild(doc.CreateElement(RootTag, Schema));
            XmlElement init = Element(root, "CstmrDrctDbtInitn");
            XmlElement kopf = Element(init, "GrpHdr");
            Element(kopf, "MsgId", msgId);
            Element(kopf, "CreDtTm", DateTime.Now.ToString("yyyy-MM-ddTHH:mm:ss"));
            Element(kopf, "NbOfTxs", TrxSum.ToString());
            Element(kopf, "CtrlSum", betrag);
            Element(Element(kopf, "InitgPty"), "Nm", name);
            XmlElement pmt = Element(init, "PmtInf");
            Element(pmt, "PmtInfId", msgId);
            Element(pmt, "PmtMtd", "DD");
            Element(pmt, "NbOfTxs", TrxSum.ToString());
            Element(pmt, "CtrlSum", betrag);
            XmlElement typ = Element(pmt, "PmtTpInf");
            Element(Element(typ, "SvcLvl"), "Cd", "SEPA");
            Element(Element(typ, "LclInstrm"), "Cd", "CORE");
            Element(typ, "SeqTp", "RCUR");
            Element(pmt, "ReqdColltnDt", DateTime.Today.ToString("yyyy-MM-dd"));
            Element(Element(pmt, "Cdtr"), "Nm", name);
            Element(Element(Element(pmt, "CdtrAcct"), "Id"), "IBAN", iban);
            Element(Element(Element(pmt, "CdtrAgt"), "FinInstnId"), "BIC", bic);
            Element(pmt, "ChrgBr", "SLEV");
            XmlElement othr = Element(Element(Element(Element(pmt, "CdtrSchmeId"), "Id"), "PrvtId"), "Othr");
            Element(othr, "Id", creditor);
            Element(Element(othr, "SchmeNm"), "Prtry", "SEPA");
            foreach (DataGridViewRow row in gridDaten.SelectedRows)
            {
                if (Convert.ToString(row.Cells["Coliban"].Value) == "" || row.Cells["rcolSumBrutto"].Value == DBNull.Value
                    || Convert.ToDecimal(row.Cells["rcolSumBrutto"].Value) <= 0)
                    continue;
                XmlElement tx = Element(pmt, "DrctDbtTxInf");
                Element(Element(tx, "PmtId"), "EndToEndId", Convert.ToString(row.Cells["rcolId"].Value));
                Element(tx, "InstdAmt", Convert.ToDecimal(row.Cells["rcolSumBrutto"].Value).ToString("0.00", CultureInfo.InvariantCulture)).SetAttribute("Ccy", "EUR");
                XmlElement mandat = Element(Element(tx, "DrctDbtTx"), "MndtRltdInf");
                Element(mandat, "MndtId", Convert.ToString(row.Cells["rcolSetId"].Value));
                Element(mandat, "DtOfSgntr", DateTime.Today.ToString("yyyy-MM-dd"));
                Element(Element(Element(Element(tx, "DbtrAgt"), "FinInstnId"), "Othr"), "Id", "NOTPROVIDED");
                Element(Element(tx, "Dbtr"), "Nm", Convert.ToString(row.Cells["rcolName"].Value));
                Element(Element(Element(tx, "DbtrAcct"), "Id"), "IBAN", Convert.ToString(row.Cells["Coliban"].Value).Replace(" ", ""));
                Element(Element(tx, "RmtInf"), "Ustrd", art + " " + Convert.ToString(row.Cells["rcolNummer"].Value));
            }
            doc.Save(Filename);
            return doc;
        }

        private static XmlElement Element(XmlElement parent, string name, string text = null)
        {
            XmlElement element = (XmlElement)parent.AppendChild(parent.OwnerDocument.CreateElement(name, parent.NamespaceURI));
            if (text != null) element.InnerText = text;
            return element;
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.tMenue = new System.Windows.Forms.ToolStrip();
            this.tMenueSucheText = new System.Windows.Forms.ToolStripTextBox();
            this.tMenueSucheWo = new System.Windows.Forms.ToolStripComboBox();
            this.d1 = new System.Windows.Forms.DateTimePicker();
            this.d2 = new System.Windows.Forms.DateTimePicker();
            this.toolStripButton2 = new System.Windows.Forms.ToolStripButton();
            this.toolStripButton6 = new System.Windows.Forms.ToolStripButton();
            this.toolStripButton4 = new System.Windows.Forms.ToolStripButton();
            this.toolStripComboBox2 = new System.Windows.Forms.ToolStripComboBox();
            this.toolStripComboBox3 = new System.Windows.Forms.ToolStripComboBox();
            this.tMenueFilter6 = new System.Windows.Forms.ToolStripButton();
            this.tMainCol = new System.Windows.Forms.ToolStripDropDownButton();
            this.tMainColSave = new System.Windows.Forms.ToolStripButton();
            this.splitContainer1 = new System.Windows.Forms.SplitContainer();
            this.gridDaten = new System.Windows.Forms.DataGridView();
            this.gridDetails = new System.Windows.Forms.DataGridView();
            this.dataGridView1 = new System.Windows.Forms.DataGridView();
            this.cListe = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.zahlungseingangToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.rechnungFreischaltenToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.kundendetailsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.anrufenToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.telefonToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.telefon3ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem2 = new System.Windows.Forms.ToolStripMenuItem();
            this.mahnwesenToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.zahlungerrinnerungToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.mahnung1ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.mahnung2ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.maToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.druckenToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.bonDruckenToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.elbaToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.elbaVerbuchungToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.statusAufBezahltÄndernToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.contextMenuStrip1 = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.toolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem3 = new System.Windows.Forms.ToolStripMenuItem();
            this.verknüpfungAufhebenToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.löschenToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.beendenToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.contextMenuStrip2 = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.toolStripMenuItem4 = new System.Windows.Forms.ToolStripMenuItem();
            this.tMenue.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer1)).BeginInit();
            this.splitContainer1.Panel1.SuspendLayout();
            this.splitContainer1.Panel2.SuspendLayout();
            this.splitContainer1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gridDaten)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridDetails)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView1)).BeginInit();
            this.SuspendLayout();
            // 
            // tMenue
            // 
            this.tMenue.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            this.tMenue.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tMenueSucheText, this.tMenueSucheWo, new System.Windows.Forms.ToolStripControlHost(this.d1),
            new System.Windows.Forms.ToolStripControlHost(this.d2), this.toolStripButton2, this.toolStripButton6,
            this.toolStripButton4, this.toolStripComboBox2, this.toolStripComboBox3, this.tMenueFilter6, this.tMainCol,
            this.tMainColSave });
            this.tMenueSucheText.Size = new System.Drawing.Size(150, 25);
            // Mono sizes a ToolStripTextBox to its text, so an empty box is 1 px wide.
            this.tMenueSucheText.TextBox.MinimumSize = new System.Drawing.Size(150, 0);
            this.tMenueSucheText.ToolTipText = "Suchen (Enter)";
            this.tMenueSucheText.Click += new System.EventHandler(this.tMenueSucheText_Click);
            this.tMenueSucheText.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.tMenueSucheText_KeyPress);
            this.tMenueSucheWo.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.tMenueSucheWo.ToolTipText = "Suchen in";
            this.tMenueSucheWo.TextChanged += new System.EventHandler(this.tMenueSucheWo_TextChanged);
            this.d1.Format = System.Windows.Forms.DateTimePickerFormat.Short;
            this.d1.Width = 100;
            this.d1.ValueChanged += new System.EventHandler(this.d1_ValueChanged);
            this.d2.Format = System.Windows.Forms.DateTimePickerFormat.Short;
            this.d2.Width = 100;
            this.d2.ValueChanged += new System.EventHandler(this.d2_ValueChanged);
            this.toolStripButton2.Text = "Neu";
            this.toolStripButton2.Click += new System.EventHandler(this.toolStripButton2_Click);
            this.toolStripButton6.Text = "Drucken";
            this.toolStripButton6.Click += new System.EventHandler(this.toolStripButton6_Click);
            this.toolStripButton4.ToolTipText = "Rechnungen dieses Tages";
            this.toolStripButton4.Click += new System.EventHandler(this.toolStripButton4_Click);
            this.toolStripComboBox2.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.toolStripComboBox2.Items.AddRange(new object[] { "Alle", "Auto", "Ordination" });
            this.toolStripComboBox2.SelectedIndexChanged += new System.EventHandler(this.toolStripComboBox2_SelectedIndexChanged);
            this.toolStripComboBox3.SelectedIndexChanged += new System.EventHandler(this.toolStripComboBox3_SelectedIndexChanged);
            this.toolStripComboBox3.TextChanged += new System.EventHandler(this.toolStripComboBox3_TextChanged);
            this.tMenueFilter6.Text = "Filter";
            this.tMenueFilter6.Click += new System.EventHandler(this.tMenueFilter6_Click);
            this.tMainCol.Text = "Spalten";
            this.tMainColSave.Text = "Spalten speichern";
            this.tMainColSave.Click += new System.EventHandler(this.tMainColSave_Click);
            // 
            // splitContainer1: the invoices above, below their positions or the bank file (ELBA)
            // 
            this.splitContainer1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainer1.Orientation = System.Windows.Forms.Orientation.Horizontal;
            this.splitContainer1.Panel1.Controls.Add(this.gridDaten);
            this.splitContainer1.Panel2.Controls.Add(this.gridDetails);
            this.splitContainer1.Panel2.Controls.Add(this.dataGridView1);
            this.splitContainer1.Size = new System.Drawing.Size(1000, 575);
            this.splitContainer1.SplitterDistance = 380;
            // 
            // gridDaten
            // 
            this.gridDaten.AllowUserToAddRows = false;
            this.gridDaten.AllowUserToDeleteRows = false;
            // The payment code reads the gross amount at cell 24 and the discounted amount at 28.
            GridSpalten.Add(this.gridDaten, "rcolSetId=KundenId", "rcolId=Id", "rcolNummer=Nummer", "rcolDatum=Datum",
                "rcolKundennummer=Kundennummer", "rcolName=Name1", "rcolVorname=Vorname", "rcolStrasse=Strasse", "rcolPlz=Plz",
                "rcolOrt=Ort", "rcolStatus=Status", "rcolDDatum=DDatum", "rcolZDatum=ZDatum", "rcolMahnDatum1=MahnDatum1",
                "rcolMahnDatum2=MahnDatum2", "rcolMahnDatum3=MahnDatum3", "rcolMahnDatum4=MahnDatum4",
                "rcolZahlungsbedingung=Zahlungsbedingung", "rcolSachbearbeiter=Sachbearbeiter", "rcolBenutzer=Benutzer",
                "rcolgeprüft=geprüft", "rcolText=Text", "rcolSumNetto=SummeNetto", "rcolMwSt=MwSt", "rcolSumBrutto=SummeBrutto",
                "rcolBezahlt=Bezahlt", "rcolOffen=Offen", "rcolSkontoProz=Skonto", "rcolSkonto=Rechnungsbetragsk",
                "Coliban=IBAN", "Column1e=Email1", "rSummeDB=SummeDB", "rSummepr=DBProz");
            this.gridDaten.Columns["rcolSetId"].Visible = false;
            this.gridDaten.Columns["rcolId"].Visible = false;
            this.gridDaten.ContextMenuStrip = this.cListe;
            this.gridDaten.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gridDaten.ReadOnly = true;
            this.gridDaten.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.gridDaten.CellMouseClick += new System.Windows.Forms.DataGridViewCellMouseEventHandler(this.gridDaten_CellMouseClick);
            this.gridDaten.CellMouseDoubleClick += new System.Windows.Forms.DataGridViewCellMouseEventHandler(this.gridDaten_CellMouseDoubleClick);
            this.gridDaten.SelectionChanged += new System.EventHandler(this.gridDaten_SelectionChanged);
            this.gridDaten.MouseDown += new System.Windows.Forms.MouseEventHandler(this.gridDaten_MouseDown);
            this.gridDaten.MouseMove += new System.Windows.Forms.MouseEventHandler(this.gridDaten_MouseMove);
            // 
            // gridDetails (positions; a bank file dropped here is imported)
            // 
            this.gridDetails.AllowDrop = true;
            this.gridDetails.AllowUserToAddRows = false;
            this.gridDetails.AutoGenerateColumns = false;
            GridSpalten.Add(this.gridDetails, "colPosition=Position", "colMenge=Menge", "colEinheit=Einheit", "colText=Text",
                "colMwSt=MwStSatz", "colPreis=Preis", "colSumme=Summe");
            this.gridDetails.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gridDetails.ReadOnly = true;
            this.gridDetails.DragDrop += new System.Windows.Forms.DragEventHandler(this.gridDetails_DragDrop);
            this.gridDetails.DragEnter += new System.Windows.Forms.DragEventHandler(this.gridDetails_DragEnter);
            this.gridDetails.MouseClick += new System.Windows.Forms.MouseEventHandler(this.gridDetails_MouseClick);
            this.gridDetails.MouseDown += new System.Windows.Forms.MouseEventHandler(this.gridDetails_MouseDown);
            // 
            // dataGridView1 (bank file entries; invoices dragged onto an entry are linked to it)
            // 
            this.dataGridView1.AllowDrop = true;
            this.dataGridView1.AllowUserToAddRows = false;
            GridSpalten.Add(this.dataGridView1, "Column14=id", "Column2=Datum", "Column3=Text", "Column4=Betrag",
                "Column7=Betragneu", "Column5=anz", "Column6=skonto");
            this.dataGridView1.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dataGridView1.Visible = false;
            this.dataGridView1.CellFormatting += new System.Windows.Forms.DataGridViewCellFormattingEventHandler(this.dataGridView1_CellFormatting);
            this.dataGridView1.DragDrop += new System.Windows.Forms.DragEventHandler(this.dataGridView1_DragDrop);
            this.dataGridView1.DragEnter += new System.Windows.Forms.DragEventHandler(this.dataGridView1_DragEnter);
            this.dataGridView1.MouseClick += new System.Windows.Forms.MouseEventHandler(this.dataGridView1_MouseClick);
            this.dataGridView1.SelectionChanged += new System.EventHandler(this.dataGridView1_SelectionChanged);
            // 
            // cListe (invoice list)
            // 
            this.cListe.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.zahlungseingangToolStripMenuItem, this.rechnungFreischaltenToolStripMenuItem, this.kundendetailsToolStripMenuItem,
            this.anrufenToolStripMenuItem, this.mahnwesenToolStripMenuItem, this.druckenToolStripMenuItem, this.bonDruckenToolStripMenuItem,
            this.elbaToolStripMenuItem, this.elbaVerbuchungToolStripMenuItem, this.statusAufBezahltÄndernToolStripMenuItem });
            this.cListe.Opening += new System.ComponentModel.CancelEventHandler(this.cListe_Opening);
            this.zahlungseingangToolStripMenuItem.Text = "Zahlungseingang";
            this.zahlungseingangToolStripMenuItem.Click += new System.EventHandler(this.zahlungseingangToolStripMenuItem_Click);
            this.rechnungFreischaltenToolStripMenuItem.Text = "Rechnung freischalten";
            this.rechnungFreischaltenToolStripMenuItem.Click += new System.EventHandler(this.rechnungFreischaltenToolStripMenuItem_Click);
            this.kundendetailsToolStripMenuItem.Text = "Kundendetails";
            this.kundendetailsToolStripMenuItem.Click += new System.EventHandler(this.kundendetailsToolStripMenuItem_Click);
            this.anrufenToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.telefonToolStripMenuItem, this.telefon3ToolStripMenuItem, this.toolStripMenuItem2 });
            this.anrufenToolStripMenuItem.Text = "Anrufen";
            this.anrufenToolStripMenuItem.Visible = false;
            this.telefonToolStripMenuItem.Click += new System.EventHandler(this.telefonToolStripMenuItem_Click);
            this.telefon3ToolStripMenuItem.Click += new System.EventHandler(this.telefon3ToolStripMenuItem_Click);
            this.toolStripMenuItem2.Click += new System.EventHandler(this.toolStripMenuItem2_Click);
            this.mahnwesenToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.zahlungerrinnerungToolStripMenuItem, this.mahnung1ToolStripMenuItem, this.mahnung2ToolStripMenuItem, this.maToolStripMenuItem });
            this.mahnwesenToolStripMenuItem.Text = "Mahnwesen";
            this.mahnwesenToolStripMenuItem.Click += new System.EventHandler(this.mahnwesenToolStripMenuItem_Click);
            this.zahlungerrinnerungToolStripMenuItem.Click += new System.EventHandler(this.zahlungerrinnerungToolStripMenuItem_Click);
            this.mahnung1ToolStripMenuItem.Click += new System.EventHandler(this.mahnung1ToolStripMenuItem_Click);
            this.mahnung2ToolStripMenuItem.Click += new System.EventHandler(this.mahnung2ToolStripMenuItem_Click);
            this.maToolStripMenuItem.Click += new System.EventHandler(this.maToolStripMenuItem_Click);
            this.druckenToolStripMenuItem.Text = "Drucken";
            this.druckenToolStripMenuItem.Click += new System.EventHandler(this.druckenToolStripMenuItem_Click_1);
            this.bonDruckenToolStripMenuItem.Text = "Bon drucken";
            this.bonDruckenToolStripMenuItem.Click += new System.EventHandler(this.bonDruckenToolStripMenuItem_Click);
            this.elbaToolStripMenuItem.Text = "SEPA-Einzug (XML)";
            this.elbaToolStripMenuItem.Click += new System.EventHandler(this.elbaToolStripMenuItem_Click);
            this.elbaVerbuchungToolStripMenuItem.Text = "ELBA verbuchen";
            this.elbaVerbuchungToolStripMenuItem.Click += new System.EventHandler(this.elbaVerbuchungToolStripMenuItem_Click);
            this.statusAufBezahltÄndernToolStripMenuItem.Text = "Status auf bezahlt ändern";
            this.statusAufBezahltÄndernToolStripMenuItem.Click += new System.EventHandler(this.statusAufBezahltÄndernToolStripMenuItem_Click);
            // 
            // contextMenuStrip1 (bank file entries)
            // 
            this.contextMenuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripMenuItem3, this.verknüpfungAufhebenToolStripMenuItem, this.löschenToolStripMenuItem,
            this.toolStripMenuItem1, this.beendenToolStripMenuItem });
            this.contextMenuStrip1.Opening += new System.ComponentModel.CancelEventHandler(this.contextMenuStrip1_Opening);
            this.toolStripMenuItem3.Text = "Verbuchen";
            this.toolStripMenuItem3.Click += new System.EventHandler(this.toolStripMenuItem3_Click);
            this.verknüpfungAufhebenToolStripMenuItem.Text = "Verknüpfung aufheben";
            this.verknüpfungAufhebenToolStripMenuItem.Click += new System.EventHandler(this.verknüpfungAufhebenToolStripMenuItem_Click);
            this.löschenToolStripMenuItem.Text = "Löschen";
            this.löschenToolStripMenuItem.Click += new System.EventHandler(this.löschenToolStripMenuItem_Click);
            this.toolStripMenuItem1.Text = "Positionen anzeigen";
            this.toolStripMenuItem1.Click += new System.EventHandler(this.toolStripMenuItem1_Click);
            this.beendenToolStripMenuItem.Text = "Beenden";
            this.beendenToolStripMenuItem.Click += new System.EventHandler(this.beendenToolStripMenuItem_Click);
            // 
            // contextMenuStrip2 (positions)
            // 
            this.contextMenuStrip2.Items.AddRange(new System.Windows.Forms.ToolStripItem[] { this.toolStripMenuItem4 });
            this.toolStripMenuItem4.Text = "ELBA anzeigen";
            this.toolStripMenuItem4.Click += new System.EventHandler(this.toolStripMenuItem4_Click);
            // 
            // RechnungenListe
            // 
            this.ClientSize = new System.Drawing.Size(1000, 600);
            this.Controls.Add(this.splitContainer1);
            this.Controls.Add(this.tMenue);
            this.Name = "RechnungenListe";
            this.TabText = "Rechnungen";
            this.Text = "Rechnungen";
            this.tMenue.ResumeLayout(false);
            this.tMenue.PerformLayout();
            this.splitContainer1.Panel1.ResumeLayout(false);
            this.splitContainer1.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer1)).EndInit();
            this.splitContainer1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.gridDaten)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridDetails)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView1)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.ToolStrip tMenue;
        private System.Windows.Forms.ToolStripTextBox tMenueSucheText;
        private System.Windows.Forms.ToolStripComboBox tMenueSucheWo;
        private System.Windows.Forms.DateTimePicker d1;
        private System.Windows.Forms.DateTimePicker d2;
        private System.Windows.Forms.ToolStripButton toolStripButton2;
        private System.Windows.Forms.ToolStripButton toolStripButton6;
        private System.Windows.Forms.ToolStripButton toolStripButton4;
        private System.Windows.Forms.ToolStripComboBox toolStripComboBox2;
        private System.Windows.Forms.ToolStripComboBox toolStripComboBox3;
        private System.Windows.Forms.ToolStripButton tMenueFilter6;
        private System.Windows.Forms.ToolStripDropDownButton tMainCol;
        private System.Windows.Forms.ToolStripButton tMainColSave;
        private System.Windows.Forms.SplitContainer splitContainer1;
        private System.Windows.Forms.DataGridView gridDaten;
        private System.Windows.Forms.DataGridView gridDetails;
        private System.Windows.Forms.DataGridView dataGridView1;
        private System.Windows.Forms.ContextMenuStrip cListe;
        private System.Windows.Forms.ToolStripMenuItem zahlungseingangToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem rechnungFreischaltenToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem kundendetailsToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem anrufenToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem telefonToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem telefon3ToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem2;
        private System.Windows.Forms.ToolStripMenuItem mahnwesenToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem zahlungerrinnerungToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem mahnung1ToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem mahnung2ToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem maToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem druckenToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem bonDruckenToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem elbaToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem elbaVerbuchungToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem statusAufBezahltÄndernToolStripMenuItem;
        private System.Windows.Forms.ContextMenuStrip contextMenuStrip1;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem1;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem3;
        private System.Windows.Forms.ToolStripMenuItem verknüpfungAufhebenToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem löschenToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem beendenToolStripMenuItem;
        private System.Windows.Forms.ContextMenuStrip contextMenuStrip2;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem4;
    }
}
