using System;
using System.Data;
using System.Windows.Forms;
using TeldaTec.Logik;
using WeifenLuo.WinFormsUI.Docking;

namespace TeldaTec.Win
{
    /// <summary>
    /// The document editor of offers, orders and delivery notes, like the invoice's: the customer
    /// (chosen in the customer list) with its address, number, date, status, clerk, terms and texts,
    /// the positions in GridArtikel with their totals, and on the tab "weiterverarbeiten" the
    /// positions to pick when the document is turned into another one. The tab text is the kind and
    /// the document number, and the tooltip holds the id, which is how Rechnungen finds an open
    /// document. A list row handed in as RowDaten shows what was saved.
    /// </summary>
    public abstract partial class Belegeditor : DockContent
    {
        private long id;
        private int u;
        private string art;
        private string nummerFeld;
        private string nettoFeld;
        private RvsTyp typ;
        private DataTable daten;
        private DataTable auswahl;
        private DataRow rowDaten = null;
        private Viewer viewer = null;
        private bool dirty = false;

        /// <param name="art">The kind, which the tab text starts with.</param>
        /// <param name="nummerFeld">The field of the document number.</param>
        /// <param name="nettoFeld">The field of the net flag, where the kind has one (see Netto).</param>
        protected Belegeditor(long id, int u, string art, string nummerFeld, RvsTyp typ, string nettoFeld = null)
        {
            InitializeComponent(art);
            this.id = id;
            this.u = u;
            this.art = art;
            this.nummerFeld = nummerFeld;
            this.nettoFeld = nettoFeld;
            this.typ = typ;
            ToolTipText = Convert.ToString(id);
            Beleghilfe.Bedingungen(cboLb, cboZb, cboSb);
            Beleghilfe.Auswahl(cboStatus, "Text", StatusSelect());
        }

        public DataRow RowDaten
        {
            get { return rowDaten; }
            set { rowDaten = value; }
        }

        /// <summary>The kind of the document, as its positions are opened.</summary>
        protected RvsTyp Typ
        {
            get { return typ; }
        }

        /// <summary>The id of the document, negative while it is not saved.</summary>
        protected long Id
        {
            get { return id; }
        }

        protected abstract DataTable SelectById(long id);

        protected abstract void UpdateTable(DataTable table);

        /// <summary>The highest Nummer of the number range of the date.</summary>
        protected abstract long SelectMaxNr(DateTime datum);

        /// <summary>The document number built from Nummer and Datum.</summary>
        protected abstract string CreateNummer(long nummer, DateTime datum);

        protected abstract DataTable StatusSelect();

        protected abstract bool DeleteById(long id, long lastUpdate);

        /// <summary>A copy of the document with its positions; the copy's id.</summary>
        protected abstract long Kopie(long id);

        /// <summary>Releases the user's lock of the document.</summary>
        protected abstract void Sperrenloschen(long id);

        /// <summary>A new article numbered nr from the position; the article's id.</summary>
        protected abstract long Artikelneu(string nr, long positionId);

        /// <summary>The positions to pick on the tab "weiterverarbeiten" (column Auswahl).</summary>
        protected abstract DataTable Positionen(long id);

        protected abstract void Drucken(Viewer viewer, long id);

        /// <summary>An editor of the same kind for the document id.</summary>
        protected abstract Belegeditor Beleg(long id);

        /// <summary>
        /// The stored net flag of the document id ("True": its positions are reckoned without VAT), as the
        /// invoice's Nettorechnungre reads it; the kinds with a net flag read theirs.
        /// </summary>
        protected virtual string Netto(long id)
        {
            return null;
        }

        /// <summary>
        /// A button on the tab "weiterverarbeiten": kopf makes the new document from this one (id)
        /// and gives its id, position copies a picked position (its id and quantity) into it, and
        /// oeffnen shows it.
        /// </summary>
        protected void Ziel(string text, Func<long, long> kopf, Action<long, long, long, float> position, Action<long> oeffnen)
        {
            ToolStripButton button = new ToolStripButton(text);
            button.Name = "tZiel" + text;
            button.Click += delegate { Umwandeln(kopf, position, oeffnen); };
            toolStrip2.Items.Add(button);
        }

        /// <summary>Opens a document made from this one; an offer, order or note is numbered at once.</summary>
        protected void Oeffnen(DockContent beleg)
        {
            if (beleg is Belegeditor)
                ((Belegeditor)beleg).Zeigen(DockPanel, null, true);
            else
                beleg.Show(DockPanel);
        }

        /// <summary>
        /// Shows the editor in the panel; zeile is the list row that shows what it saves, and speichern
        /// saves (and so numbers) a document made by a copy or conversion at once.
        /// </summary>
        public void Zeigen(DockPanel panel, DataRow zeile, bool speichern)
        {
            rowDaten = zeile;
            Show(panel);
            if (speichern)
                Speichern();
        }

        private void Umwandeln(Func<long, long> kopf, Action<long, long, long, float> position, Action<long> oeffnen)
        {
            Speichern();
            long neu = kopf(id);
            foreach (DataRow row in auswahl.Rows)
                if (row["Auswahl"] != DBNull.Value && Convert.ToBoolean(row["Auswahl"]))
                    position((long)row["Id"], neu, id, Convert.ToSingle(row["Menge"]));
            oeffnen(neu);
            Close();
        }

        private void Belegeditor_Load(object sender, EventArgs e)
        {
            daten = SelectById(id);
            // An unknown id opens an empty document; saving inserts it.
            if (daten.Rows.Count == 0)
            {
                daten.Rows.Add(daten.NewRow());
                daten.Rows[0]["StatusId"] = 1;
            }
            // Mono's date picker takes a date with a time of day only as Value, and no null.
            if (daten.Rows[0]["Datum"] == DBNull.Value)
                daten.Rows[0]["Datum"] = DateTime.Now.Date;
            bsrcDaten.DataSource = daten;
            txtNummer.DataBindings.Add("Text", bsrcDaten, nummerFeld);
            pickerDatum.DataBindings.Add("Value", bsrcDaten, "Datum");
            txtName.DataBindings.Add("Text", bsrcDaten, "Name1");
            txtVorname.DataBindings.Add("Text", bsrcDaten, "Vorname");
            txtStrasse.DataBindings.Add("Text", bsrcDaten, "Strasse");
            txtPlz.DataBindings.Add("Text", bsrcDaten, "Plz");
            txtOrt.DataBindings.Add("Text", bsrcDaten, "Ort");
            txtVorwort.DataBindings.Add("Text", bsrcDaten, "Vorwort");
            txtNachwort.DataBindings.Add("Text", bsrcDaten, "Nachwort");
            // A choice writes its value when it is made, not when the field is left: Mono writes back an id
            // missing from the list (a clerk of another database) as empty then.
            cboStatus.DataBindings.Add("SelectedValue", bsrcDaten, "StatusId", true, DataSourceUpdateMode.OnPropertyChanged);
            cboSb.DataBindings.Add("SelectedValue", bsrcDaten, "SachbearbeiterId", true, DataSourceUpdateMode.OnPropertyChanged);
            cboZb.DataBindings.Add("SelectedValue", bsrcDaten, "ZahlungsbedingungId", true, DataSourceUpdateMode.OnPropertyChanged);
            cboLb.DataBindings.Add("SelectedValue", bsrcDaten, "LieferbedingungId", true, DataSourceUpdateMode.OnPropertyChanged);
            daten.ColumnChanging += daten_ColumnChanging;
            // As in the invoice, the document's net flag decides whether its positions are reckoned with VAT.
            if (nettoFeld != null)
                NettoSetzen(Netto(id));
            gridDetails.Open(typ, id, 1, 0, "0");
            dirty = false;
            TabText = art + " " + daten.Rows[0][nummerFeld];
        }

        // Bindings write their fields back unchanged (Mono as "" for null): only a new value counts.
        private void daten_ColumnChanging(object sender, DataColumnChangeEventArgs e)
        {
            if (Convert.ToString(e.Row[e.Column]) != Convert.ToString(e.ProposedValue))
                SetDirty(true);
        }

        private void gridDetails_DirtyChanged(object sender, DirtyEventArgs e)
        {
            if (e.Dirty) SetDirty(true);
        }

        private void gridDetails_NewSum(object sender, SumEventArgs e)
        {
            lblSumme.Text = "Netto " + e.SumNetto.ToString("N2") + "   Brutto " + e.SumBrutto.ToString("N2");
        }

        private void SetDirty(bool value)
        {
            if (value == dirty) return;
            dirty = value;
            TabText = value ? TabText + "*" : TabText.TrimEnd('*');
        }

        private void tMainSave_Click(object sender, EventArgs e)
        {
            Speichern();
        }

        /// <summary>
        /// Stores the document and its positions and gives a new one its number.
        /// </summary>
        protected void Speichern()
        {
            if (daten == null)
                Belegeditor_Load(this, EventArgs.Empty);
            Validate();
            bsrcDaten.EndEdit();
            DataRow row = daten.Rows[0];
            // As with invoices, a new document gets the next number of its number range, and the
            // document number is built once from Nummer and Datum and never rebuilt.
            if (row["Nummer"] == DBNull.Value)
                row["Nummer"] = SelectMaxNr(Convert.ToDateTime(row["Datum"])) + 1;
            if (Convert.ToString(row[nummerFeld]) == "")
                row[nummerFeld] = CreateNummer(Convert.ToInt64(row["Nummer"]), Convert.ToDateTime(row["Datum"]));
            UpdateTable(daten);
            id = (long)row["Id"];
            gridDetails.Save(id);
            SetDirty(false);
            TabText = art + " " + row[nummerFeld];
            ToolTipText = Convert.ToString(id);
            AktRowDaten(row);
            // The fields show the number and what else saving wrote, so they don't write back what they showed.
            bsrcDaten.ResetBindings(false);
        }

        /// <summary>The list row handed in shows the saved document; its Nummer is the document number.</summary>
        private void AktRowDaten(DataRow row)
        {
            if (rowDaten == null || rowDaten.RowState == DataRowState.Detached) return;
            foreach (DataColumn col in rowDaten.Table.Columns)
                if (col.ColumnName == "Nummer")
                    rowDaten[col] = row[nummerFeld];
                else if (daten.Columns.Contains(col.ColumnName) && !col.ReadOnly)
                    rowDaten[col] = row[col.ColumnName];
            rowDaten.AcceptChanges();
        }

        private void linkKunde_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            if (AnschriftWaehlen(((DataRowView)bsrcDaten.Current).Row))
                bsrcDaten.ResetBindings(false);
        }

        /// <summary>The address of the document: a customer picked in the customer list; false if none was picked.</summary>
        protected virtual bool AnschriftWaehlen(DataRow row)
        {
            DataRow kunde = Beleghilfe.KundeAuswahl();
            if (kunde == null) return false;
            Beleghilfe.Anschrift(row, kunde, "");
            // A customer invoiced net (Kunden.Nettorechnung) makes the document net.
            if (nettoFeld != null)
            {
                row[nettoFeld] = kunde["Nettorechnung"];
                NettoSetzen(Convert.ToString(kunde["Nettorechnung"]));
            }
            return true;
        }

        /// <summary>The net flag for the positions' VAT (setting mwst), kept in the user settings as the invoice keeps it.</summary>
        private static void NettoSetzen(string netto)
        {
            Properties.Settings.Default.mwst = netto;
            Properties.Settings.Default.Save();
        }

        private void tMainPrint_Click(object sender, EventArgs e)
        {
            Speichern();
            viewer = Beleghilfe.Vorschau(viewer, DockPanel);
            Drucken(viewer, id);
        }

        private void tMainCopy_Click(object sender, EventArgs e)
        {
            Speichern();
            Oeffnen(Beleg(Kopie(id)));
        }

        private void tMainDelete_Click(object sender, EventArgs e)
        {
            if (MessageBox.Show("Soll " + TabText.TrimEnd('*') + " gelöscht werden?", "Löschen?", MessageBoxButtons.YesNo,
                MessageBoxIcon.Question) != DialogResult.Yes)
                return;
            if (id > 0 && !DeleteById(id, (long)daten.Rows[0]["LastUpdate"]))
            {
                MessageBox.Show("Der Beleg konnte nicht gelöscht werden.");
                return;
            }
            if (rowDaten != null && rowDaten.RowState != DataRowState.Detached)
                rowDaten.Delete();
            SetDirty(false);
            Close();
        }

        private void tMainArtikel_Click(object sender, EventArgs e)
        {
            if (gridDetails.SelectedRows.Count == 0 || gridDetails.SelectedRows[0].DataBoundItem == null)
            {
                MessageBox.Show("Bitte zuerst die Position wählen, aus der der Artikel angelegt werden soll.");
                return;
            }
            DataRow position = ((DataRowView)gridDetails.SelectedRows[0].DataBoundItem).Row;
            InputBoxResult nr = InputBox.Show("Artikelnummer", "Artikel anlegen", "", 300, 300);
            if (nr.ReturnCode != DialogResult.OK || nr.Text == "") return;
            Speichern();
            Artikelneu(nr.Text, (long)position["Id"]);
            gridDetails.Open(typ, id, 1, 0, "0");
            SetDirty(false);
        }

        private void tMainClose_Click(object sender, EventArgs e)
        {
            Close();
        }

        private void tabControl1_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (tabControl1.SelectedTab != tabPage2) return;
            Speichern();
            auswahl = Positionen(id);
            gridAuswahl.DataSource = auswahl;
            Weiterverarbeiten();
        }

        /// <summary>What the tab "weiterverarbeiten" shows besides the positions.</summary>
        protected virtual void Weiterverarbeiten()
        {
        }

        private void Belegeditor_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (dirty)
            {
                DialogResult antwort = MessageBox.Show("Sollen Ihre Änderungen gespeichert werden?", "Speichern?",
                    MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question);
                if (antwort == DialogResult.Cancel)
                {
                    e.Cancel = true;
                    return;
                }
                if (antwort == DialogResult.Yes)
                    Speichern();
            }
            if (id > 0)
                Sperrenloschen(id);
        }
    }
}
