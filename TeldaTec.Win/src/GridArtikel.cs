/*
 * Shows the lines of one master record in a data-bound grid, recalculates each line's net, gross,
 * discount and margin values as cells are edited, and reports totals and the changed state through
 * the NewSum and DirtyChanged events. Open loads the table for the given RvsTyp and master Id and
 * binds it. Save commits pending edits, drops empty lines, stamps every line with the master Id
 * and writes the table back. Cell edits go through calcField, which derives the rest of the row
 * from the edited column and ends in calcSummen, while table events set the dirty flag. Kombipreis
 * lines tie selected rows to a head row whose SetId is its own Id, and column visibility and
 * widths are kept per RvsTyp in Einstellungen.
 */
using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using TeldaTec.Logik;
using System.Linq;

namespace TeldaTec.Win
{
    public partial class GridArtikel : UserControl
    {
        /// <summary>
        /// NewSum is raised at the end of every calcSummen with DB netto, DB percent, EK netto,
        /// netto and gross totals. DirtyChanged is raised only when SetDirty actually flips the
        /// flag.
        /// </summary>
        public event aNewSumHandler NewSum; // Definition des Ereignisses
        public event aDirtyChangedHandler DirtyChanged; // Definition des Ereignisses

        /// <summary>
        /// Set by Open and used to choose the table. ColSettingsLoad and ColSettingsSave build
        /// their setting keys from typ, so they should run after Open.
        /// </summary>
        private long masterId;
        private RvsTyp typ;
        
        private AutoCompleteStringCollection autocomptexte = new AutoCompleteStringCollection();

        /// <summary>
        /// The table bound to the grid. Open and the Lieferung branch of Save replace it and
        /// subscribe to its change events.
        /// </summary>
        public DataTable details = null; // Aktives Detail
        /// <summary>
        /// While true, gridDaten_RowsAdded does nothing. It starts true and is public, so a caller
        /// can switch it.
        /// </summary>
        public bool beg = true;          // Kennzeichen beginn Datensatz
        private DataRow errorRow = null; // Zeile in der Fehler aufgetreten ist
        /// <summary>
        /// Changed through SetDirty so that listeners hear of it. Open resets it directly, without
        /// an event.
        /// </summary>
        private bool dirty = false;      // Inhalt wurde geaendert
        /// <summary>
        /// The sum fields are overwritten by each calcSummen and are only passed on through NewSum.
        /// </summary>
        private double sumDBNetto = 0;   // Summe Netto 
        private double sumDBProz = 0;    // Summe Prozent 
        private double sumEKNetto = 0;   // Summe Einkauf 
        private double sumNetto = 0;     // Summe Summe Netto 
        private string einheit = "";
        private double sumBrutto = 0;    // Summe Summe Brutto 

        public GridArtikel()
        {
            // The designer columns must exist before the optional columns are appended, because
            // index-based code relies on their order (0 colId, 3 colMenge).
            InitializeComponent();
            #region spalte einheit
            // With a non-empty Sa setting, a unit combo column is appended. DisplayIndex 4 shows
            // it before "Art Nr.", but its Index comes after all designer columns, so index-based
            // code is unaffected.
            if (Properties.Settings.Default.Sa != "")
            {
                DataGridViewComboBoxColumn colEinheit = new DataGridViewComboBoxColumn();
                colEinheit.DataSource = DBAccess.EinheitenSelect(22, 0);
                colEinheit.DataPropertyName = "Einheit";
                colEinheit.Name = "colEinheit";
                colEinheit.ValueMember = "Einheit";
                                colEinheit.DisplayMember = "Einheit";

                colEinheit.HeaderText = "Einheit";
                colEinheit.DisplayIndex = 4;
                gridDaten.Columns.Add(colEinheit);


            }
            #endregion spalte einheit
            #region Zusatzspalte Kunden
            // For these two rvs1 settings the Menge field holds a customer Id. The plain Menge
            // column (index 3) and colId are hidden, and a combo bound to Menge lists customers.
            // The extra row with Id 0 and an empty name covers lines without a customer, and
            // 'Barverkauf' is shown as 'Leer'. calcField therefore treats the quantity as 1 in
            // this mode.
            if (Properties.Settings.Default.rvs1 == "rvs_dalteria_thum" || Properties.Settings.Default.rvs1 == "rvs_dalteria")
            {
                gridDaten.Columns[3].Visible = false;
                gridDaten.Columns[0].Visible = false;
                DataGridViewComboBoxColumn colKunden = new DataGridViewComboBoxColumn();
                colKunden.DataSource = DBAccess.Abfragetable(" select Id,case when name1 ='Barverkauf' then 'Leer' else name1 end Name1 from kunden union Select 0 ,'' as name1 order by name1 ");
                colKunden.DataPropertyName = "Menge";
                colKunden.Name = "colKunden";
                colKunden.ValueMember = "Id";
                colKunden.DisplayMember = "Name1";
                colKunden.HeaderText = "Kunden";
                colKunden.AutoSizeMode = DataGridViewAutoSizeColumnMode.None;

                colKunden.DisplayIndex = 3;
                gridDaten.Columns.Add(colKunden);
            }
            #endregion Zusatzspalte Kunden
        }

    

        /// <summary>
        /// Raises DirtyChanged only on a real change. Repeated calls with the same value, such as
        /// those from every RowChanged and ColumnChanged, fire it only once.
        /// </summary>
        public void SetDirty(bool value)
        {
            if (value != dirty)
            {
                dirty = !dirty;
                // Ereignis: Dirty wurde geändert
                if (DirtyChanged != null)
                    DirtyChanged(this, new DirtyEventArgs(dirty));
            }
        }



        /// <summary>
        /// Only Artikel and Lieferung load a table; for any other typ, details keeps its earlier
        /// value. Lieferung tables get no add row in the grid.
        /// </summary>
        public void Open(RvsTyp typ, long masterId)
        {

                gridDaten.Columns[0].Visible = false;

            this.typ = typ;
            this.masterId = masterId;

            switch (typ)
            {
                case RvsTyp.Artikel:
                    details = DBAccess.ArtikelDetailsSelectById(masterId);
                    break;
                case RvsTyp.Lieferung:
                    details = DBAccess.LieferungenDetails1SelectByArtikelId(masterId);
                    gridDaten.AllowUserToAddRows = false;
                    break;
            }

            // Subscribed on the newly loaded table. These handlers keep the dirty flag and the
            // totals current.
            details.ColumnChanged += new DataColumnChangeEventHandler(details_ColumnChanged);
            details.RowChanged += new DataRowChangeEventHandler(details_RowChanged);
            details.RowDeleted += new DataRowChangeEventHandler(details_RowDeleted);
            

            // AutoGenerateColumns false limits the grid to the designer and constructor columns,
            // which are matched to the table by DataPropertyName.
            gridDaten.AutoGenerateColumns = false;
            gridDaten.DataSource = details;

            // calcSummen publishes the totals of the loaded lines. The flag is then cleared
            // directly, so no DirtyChanged is raised for the load itself.
            calcSummen();
            dirty = false;

        }

        

        /// <summary>
        /// Save uses its own typ and masterId arguments, not the fields set by Open.
        /// </summary>
        public void Save(RvsTyp typ, long masterId)
        {
            // An empty table gets one line with Menge 1 and MwSt 20. Because its Menge is set, the
            // cleanup loop below keeps it.
            if (details.Rows.Count == 0)
            {
                DataRow row = details.NewRow();
                row["Menge"] = 1;
                row["MwStSatz"]=20;
                details.Rows.Add(row);
            }

            // Ending both the grid edit and the CurrencyManager edit pushes a value still being
            // typed into its DataRow; otherwise the cleanup and the update would miss it.
            gridDaten.EndEdit();
            CurrencyManager cm = (CurrencyManager)(this.BindingContext[gridDaten.DataSource]);
            cm.EndCurrentEdit();

            // Runs backwards because deleting a row added since the last load removes it from the
            // collection at once, which would shift the later indices. A line is dropped when
            // Preis is 0 or empty and Menge is empty; a DBNull Menge converts to an empty string.
            for (int i = details.Rows.Count - 1; i >= 0; i--)
            {
                DataRow row = details.Rows[i];
                if (row.RowState != DataRowState.Deleted && Convert.ToSingle(row["Preis"] == DBNull.Value ? 0 : row["Preis"]) == 0 && Convert.ToString(row["Menge"])=="")
                    row.Delete();
            }


            // Every remaining line gets the master Id as ArtikelId, and the cast requires the
            // column to hold long values. These writes raise ColumnChanged, which is why the flag
            // is cleared at the end.
            foreach (DataRow row in details.Rows)
            {
                if (row.RowState != DataRowState.Deleted
                    && (row["ArtikelId"] == DBNull.Value || ((long)row["ArtikelId"] != masterId)))
                {
                    row["ArtikelId"] = masterId;
                }
            }

         
            // Both types write through ArtikelDetailsUpdateTable. Lieferung then reloads its table
            // and rebinds it, subscribing to the events again and refreshing the totals as Open
            // does.
            switch (typ)
            {

                case RvsTyp.Artikel:

                    DBAccess.ArtikelDetailsUpdateTable(details);
                    break;
                case RvsTyp.Lieferung:

                    DBAccess.ArtikelDetailsUpdateTable(details);
                    details = DBAccess.LieferungenDetails1SelectByArtikelId(masterId);

                    details.ColumnChanged += new DataColumnChangeEventHandler(details_ColumnChanged);
                    details.RowChanged += new DataRowChangeEventHandler(details_RowChanged);
                    details.RowDeleted += new DataRowChangeEventHandler(details_RowDeleted);

                    gridDaten.AutoGenerateColumns = false;
                    gridDaten.DataSource = details;

                    calcSummen();

                    break;
            }
            // Clears the flag set by the writes above and raises DirtyChanged if the flag was set.
            SetDirty(false);

        }

        /// <summary>
        /// A line whose SetId equals its own Id is the head of a Kombipreis. Yes releases its
        /// member lines before the head is deleted. No deletes only the head and leaves the members
        /// still carrying its SetId. Cancel keeps the line.
        /// </summary>
        private void gridDaten_UserDeletingRow(object sender, DataGridViewRowCancelEventArgs e)
        {
            if (e.Row.Cells["colSetId"].Value != DBNull.Value
                    && e.Row.Cells["colSetId"].Value.ToString() == e.Row.Cells["colId"].Value.ToString())
            {
                DialogResult res = MessageBox.Show("Soll der Kombipreis aufgelöst werden?", "Kombi-Auflösen", MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question);
                if (res == DialogResult.Yes)
                    KombipreisDeleteRows((long)e.Row.Cells["colId"].Value);
                if (res == DialogResult.Cancel)
                    e.Cancel = true;
                calcSummen();
            }
        }

        /// <summary>
        /// Needs exactly one selected line that is a Kombipreis head. A DBNull SetId converts to an
        /// empty string and never equals the Id, so plain lines are refused with a warning.
        /// </summary>
        public void KombipreisDelete()
        {
            if (gridDaten.SelectedRows.Count != 1
                || gridDaten.SelectedRows[0].Cells["colSetId"].Value.ToString() != gridDaten.SelectedRows[0].Cells["colId"].Value.ToString())
            {
                MessageBox.Show("Bitte die Kombipreis-Zeile selektieren die gelöscht werden sollte!",
                    "Zeile selektieren",
                        MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
            else
            {
                // The head's Id is read before its row is deleted; the members carrying it as
                // SetId are then released.
                long setid = ((long)gridDaten.SelectedRows[0].Cells["colId"].Value);

                ((DataRowView)SelectedRows[0].DataBoundItem).Row.Delete();
                
                KombipreisDeleteRows(setid);
                                calcSummen();                
            }
        }

        /// <summary>
        /// Clears SetId on every live line of the given set. Deleted rows are skipped because their
        /// current values cannot be read.
        /// </summary>
        private void KombipreisDeleteRows(long setid)
        {
            foreach (DataRow row in details.Rows)
            {
                if (row.RowState != DataRowState.Deleted
                       && row["SetId"] != DBNull.Value
                       && (long)row["SetId"] == setid)
                    row["SetId"] = DBNull.Value;
            }
        }

        /// <summary>
        /// Builds a head line from the Kombipreis dialog. The last used name comes from
        /// Einstellungen, the dialog receives the grid, and it supplies the name, the highest
        /// position and the EK, LP and net values.
        /// </summary>
        public void KombipreisCreate()
        {
            if (gridDaten.SelectedRows.Count == 0)
            {
                MessageBox.Show("Bitte zuerst die Zeilen selektieren die zu einem Kombipreis zusammengefügt werden sollen!",
                    "Zeilen selektieren",
                        MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
            else
            {
                int rowindex;

                string lastbez = "";
                TeldaTec.Logik.Einstellungen.Instance.Laden("Kombipreis", out lastbez);

                Kombipreis kp = new Kombipreis(gridDaten, lastbez, 0);

                if (kp.ShowDialog() == DialogResult.OK)
                {
                    // The new row's SetId is its own Id, as NewRow supplies it, which marks it as
                    // head. It is placed after the highest position and carries the dialog's net
                    // value as both Preis and Summe for Menge 1.
                    DataRow row = details.NewRow();
                    
                    row["Set"] = true;
                    row["SetId"] = row["Id"];
                    row["Position"] = kp.MaxPosition + 1;
                    row["Menge"] = 1;
                    row["Text"] = kp.Bezeichnung;
                    row["MwStSatz"] = 20;
                    row["Einkaufspreis"] = kp.Ek;
                    row["Listenpreis"] = kp.Lp;
                    row["Preis"] = kp.Netto;
                    row["Summe"] = kp.Netto;

                    // Each selected grid line is tied to the head by writing the head's Id into
                    // its SetId.
                    foreach (DataGridViewRow r in gridDaten.SelectedRows)
                    {
                        r.Cells["colSetId"].Value = row["Id"];
                    }
                    details.Rows.Add(row);


                    // The grid index of the new line is found through its bound DataRow, because
                    // it need not match the table index. The line is then selected, and calcField
                    // fills its sum and margin (via Menge) and its gross values (via MwSt).
                    rowindex = -1;
                    for (int i = 0; i < gridDaten.Rows.Count && rowindex < 0; i++)
                    {
                        if (((DataRowView)gridDaten.Rows[i].DataBoundItem).Row == row)
                        {
                            rowindex = i;
                        }
                    }

                    gridDaten.ClearSelection();
                    gridDaten.Rows[rowindex].Selected = true;
                    calcField("colMenge", rowindex);
                    calcField("colMwSt", rowindex);

                    kp.Close();
                }
                kp.Dispose();
            }
        }

        /// <summary>
        /// Deleting a line changes the totals, so they are recomputed in addition to setting the
        /// dirty flag.
        /// </summary>
        private void details_RowDeleted(object sender, DataRowChangeEventArgs e)
        {
            calcSummen();
            SetDirty(true);
        }

        private void details_RowChanged(object sender, DataRowChangeEventArgs e)
        {
            SetDirty(true);
        }

        private void details_ColumnChanged(object sender, DataColumnChangeEventArgs e)
        {
            SetDirty(true);
        }

        #region Methoden der User-Control
        /// <summary>
        /// The edited column's name selects the rule in calcField, which derives the rest of the
        /// row from it.
        /// </summary>
        private void gridDaten_CellEndEdit(object sender, DataGridViewCellEventArgs e)
        {
            calcField(gridDaten.Columns[e.ColumnIndex].Name, e.RowIndex);
            Leerzeile();
        }

        /// <summary>
        /// Shows the conversion or validation error. While this handler is attached, the grid does
        /// not show its own error dialog.
        /// </summary>
        private void gridDaten_DataError(object sender, DataGridViewDataErrorEventArgs e)
        {
            MessageBox.Show("Fehler bei der Eingabe, bitte Überprüfen!\n\n" + e.Exception.Message);
        }

        private void gridDaten_CellEnter(object sender, DataGridViewCellEventArgs e)
        {

        }

        /// <summary>
        /// Requires at least one grid line. Puts the given total into the first line's net sum and
        /// derives price, discount, gross and margin from it; for example, f 90 with Menge 3 gives
        /// Preis 30.
        /// </summary>
        public void setpreiSave(double f)
        {

            gridDaten["colSumme", 0].Value = f;

          

          
            calcField("colSumme", 0);
        }

        /// <summary>
        /// Derives the dependent columns of one row from the column named by field, after reading
        /// all current cell values (DBNull as 0, Menge as 1). Gross cases convert back to net and
        /// call this method for the net column; net cases write the rest. Every call, nested ones
        /// included, ends in calcSummen. Column names without a case only get the defaults and the
        /// Rabatt check.
        /// </summary>
        private void calcField(string field, int rowIndex)
        {
            // Empty MwSt and Menge cells are filled in before reading, so 20 and 1 become stored
            // values, not just defaults for this calculation.
            if (gridDaten["colMwSt", rowIndex].Value == DBNull.Value)
                gridDaten["colMwSt", rowIndex].Value = "20";

            if (gridDaten["colMenge", rowIndex].Value == DBNull.Value)
                gridDaten["colMenge", rowIndex].Value = "1";

            int pos = 0;
            if (gridDaten["colPosition", rowIndex].Value != DBNull.Value)
                pos = Convert.ToInt32(gridDaten["colPosition", rowIndex].Value);
            float menge = 1;
            if (gridDaten["colMenge", rowIndex].Value != DBNull.Value)
                menge = Convert.ToSingle(gridDaten["colMenge", rowIndex].Value);
            // In the customer mode the Menge field holds a customer Id, so the quantity is taken
            // as 1.
            if (Properties.Settings.Default.rvs1 == "rvs_dalteria_thum" || Properties.Settings.Default.rvs1 == "rvs_dalteria")
                menge = 1;
            string artNr = "";
            if (gridDaten["colArtNr", rowIndex].Value != DBNull.Value)
                artNr = Convert.ToString(gridDaten["colArtNr", rowIndex].Value);
            string text = "";
            if (gridDaten["colText", rowIndex].Value != DBNull.Value)
                text = Convert.ToString(gridDaten["colText", rowIndex].Value);
            float mwst = 0;
            if (gridDaten["colMwSt", rowIndex].Value != DBNull.Value)
                mwst = Convert.ToSingle(gridDaten["colMwSt", rowIndex].Value);
            // With the mwst setting "True" the rate is 0, so every gross value equals its net
            // value.
            if (Properties.Settings.Default.mwst == "True")
                mwst = 0;
            float ek = 0;
            if (gridDaten["colEK", rowIndex].Value != DBNull.Value)
                ek = Convert.ToSingle(gridDaten["colEK", rowIndex].Value);
            float ekBrutto = 0;
            if (gridDaten["colEKBrutto", rowIndex].Value != DBNull.Value)
                ekBrutto = Convert.ToSingle(gridDaten["colEKBrutto", rowIndex].Value);
            float lp = 0;
            if (gridDaten["colLP", rowIndex].Value != DBNull.Value)
                lp = Convert.ToSingle(gridDaten["colLP", rowIndex].Value);
            float lpBrutto = 0;
            if (gridDaten["colLPBrutto", rowIndex].Value != DBNull.Value)
                lpBrutto = Convert.ToSingle(gridDaten["colLPBrutto", rowIndex].Value);
            float rabatt = 0;
            if (gridDaten["colRabatt", rowIndex].Value != DBNull.Value)
                rabatt = Convert.ToSingle(gridDaten["colRabatt", rowIndex].Value);
            float preis = 0;
            if (gridDaten["colPreis", rowIndex].Value != DBNull.Value)
                preis = Convert.ToSingle(gridDaten["colPreis", rowIndex].Value);
            float preisBrutto = 0;
            if (gridDaten["colPreisBrutto", rowIndex].Value != DBNull.Value)
                preisBrutto = Convert.ToSingle(gridDaten["colPreisBrutto", rowIndex].Value);
            float summe = 0;
            if (gridDaten["colSumme", rowIndex].Value != DBNull.Value)
                summe = Convert.ToSingle(gridDaten["colSumme", rowIndex].Value);
            float summeBrutto = 0;
            if (gridDaten["colSummeBrutto", rowIndex].Value != DBNull.Value)
                summeBrutto = Convert.ToSingle(gridDaten["colSummeBrutto", rowIndex].Value);
            float db = 0;
            if (gridDaten["colDB", rowIndex].Value != DBNull.Value)
                db = Convert.ToSingle(gridDaten["colDB", rowIndex].Value);
            float dbBrutto = 0;
            if (gridDaten["colDBBrutto", rowIndex].Value != DBNull.Value)
                dbBrutto = Convert.ToSingle(gridDaten["colDBBrutto", rowIndex].Value);
            float dbProz = 0;
            if (gridDaten["colDBProz", rowIndex].Value != DBNull.Value)
                dbProz = Convert.ToSingle(gridDaten["colDBProz", rowIndex].Value);

            switch (field)
            {
                // Example: Menge 3, Preis 10 and MwSt 20 give Summe 30 and Summe Brutto 36. The
                // nested colSumme call then re-derives Preis 30 / 3 = 10, along with the discount
                // and the margin.
                case "colMenge":
                    gridDaten["colSumme", rowIndex].Value = menge * preis;
                    summe = Convert.ToSingle(gridDaten["colSumme", rowIndex].Value);
                    gridDaten["colSummeBrutto", rowIndex].Value = summe * (1 + mwst / 100);

                    calcField("colSumme", rowIndex); // Berechnung aktualisieren
                    break;

                // When the rate changes, all gross values are recomputed from the net ones; for
                // example, EK 50 at 20 gives 60.
                case "colMwSt":
                    gridDaten["colEKBrutto", rowIndex].Value = ek * (1 + mwst / 100);
                    gridDaten["colLPBrutto", rowIndex].Value = lp * (1 + mwst / 100);
                    gridDaten["colPreisBrutto", rowIndex].Value = preis * (1 + mwst / 100);
                    gridDaten["colSummeBrutto", rowIndex].Value = summe * (1 + mwst / 100);
                    gridDaten["colDBBrutto", rowIndex].Value = db * (1 + mwst / 100);
                    break;

                // DB Proz compares the line sum with EK and is set to 0 when EK is 0. With Menge
                // 1, Summe 60 and EK 50 give DB 10 and DB Proz 20.
                case "colEK":
                    gridDaten["colEKBrutto", rowIndex].Value = ek * (1 + mwst / 100);

                    // The margin of the whole line, as the loaded positions (DBAccess.CalcColumns) and GridDetailsKunde have it.
                    gridDaten["colDB", rowIndex].Value = summe - menge * ek;
                    db = Convert.ToSingle(gridDaten["colDB", rowIndex].Value);
                    gridDaten["colDBBrutto", rowIndex].Value = db * (1 + mwst / 100);

                    if (ek != 0)
                        gridDaten["colDBProz", rowIndex].Value = (summe / ek - 1) * 100;
                    else
                        gridDaten["colDBProz", rowIndex].Value = 0;
                    break;

                // Example: EK Brutto 120 at 20 gives EK 100, which then updates the margin as an
                // EK edit would.
                case "colEKBrutto":
                    gridDaten["colEK", rowIndex].Value = ekBrutto / (1 + mwst / 100);
                    calcField("colEK", rowIndex); // Berechnung aktualisieren
                    break;
                // A new list price keeps the discount and recomputes the price from it through the
                // colRabatt case.
                case "colLP":
                    gridDaten["colLPBrutto", rowIndex].Value = lp * (Properties.Settings.Default.mwst == "True" ? 1 : (1 + mwst / 100));
                    calcField("colRabatt", rowIndex);
                    break;

                // The gross list price is converted to net and the list price path runs, so the
                // chain is colLPBrutto, colLP, colRabatt.
                case "colLPBrutto":
                    gridDaten["colLP", rowIndex].Value = lpBrutto / (Properties.Settings.Default.mwst == "True" ? 1: (1 + mwst / 100));
                    calcField("colLP", rowIndex);
                    break;

                // Example: LP 100 and Rabatt 10 give Preis 90; with Menge 2 and EK 70, Summe is
                // 180 and DB is 180 - 140 = 40. The percent is computed before the EK check: float
                // division by 0 gives infinity or NaN without throwing, and the check then
                // replaces it with 0.
                case "colRabatt":
                    gridDaten["colPreis", rowIndex].Value = lp * (1 - rabatt / 100);
                    preis = Convert.ToSingle(gridDaten["colPreis", rowIndex].Value);
                    
                    gridDaten["colPreisBrutto", rowIndex].Value = preis *(Properties.Settings.Default.mwst == "True" ? 1: (1 + mwst / 100));
                    gridDaten["colSumme", rowIndex].Value = menge * preis;
                    
                    summe = Convert.ToSingle(gridDaten["colSumme", rowIndex].Value);
                    gridDaten["colSummeBrutto", rowIndex].Value = summe *(Properties.Settings.Default.mwst == "True" ? 1: (1 + mwst / 100));

                    gridDaten["colDB", rowIndex].Value = summe - menge * ek;
                    
                    db = Convert.ToSingle(gridDaten["colDB", rowIndex].Value);
                    gridDaten["colDBBrutto", rowIndex].Value = db *(Properties.Settings.Default.mwst == "True" ? 1: (1 + mwst / 100));

                    gridDaten["colDBProz", rowIndex].Value = (summe / ek - 1) * 100;

                    if (ek == 0)
                        gridDaten["colDBProz", rowIndex].Value = 0;


                    break;

                // A new price keeps the list price and derives the discount, so LP 100 and Preis
                // 85 give Rabatt 15. Without a list price the discount is 0.
                case "colPreis":

                    gridDaten["colPreisBrutto", rowIndex].Value = preis * (Properties.Settings.Default.mwst == "True" ? 1: (1 + mwst / 100));

                    if (lp != 0)
                        gridDaten["colRabatt", rowIndex].Value = (1 - preis / lp) * 100;
                    else
                        gridDaten["colRabatt", rowIndex].Value = 0;

                    gridDaten["colSumme", rowIndex].Value = menge * preis;
                    summe = Convert.ToSingle(gridDaten["colSumme", rowIndex].Value);
                    gridDaten["colSummeBrutto", rowIndex].Value = summe * (Properties.Settings.Default.mwst == "True" ? 1:(1 + mwst / 100));

                    gridDaten["colDB", rowIndex].Value = summe - menge * ek;
                    db = Convert.ToSingle(gridDaten["colDB", rowIndex].Value);
                    gridDaten["colDBBrutto", rowIndex].Value = db * (Properties.Settings.Default.mwst == "True" ? 1:(1 + mwst / 100));

                    if (ek != 0)
                        gridDaten["colDBProz", rowIndex].Value = (summe / ek - 1) * 100;
                    else
                        gridDaten["colDBProz", rowIndex].Value = 0;

                    break;

                case "colPreisBrutto":
                    gridDaten["colPreis", rowIndex].Value = preisBrutto / (Properties.Settings.Default.mwst == "True" ? 1: (1 + mwst / 100));
                    calcField("colPreis", rowIndex); // Berechnung aktualisieren
                    break;

                // The line sum drives the unit price, so Summe 90 with Menge 3 gives Preis 30.
                // With Menge 0, price and discount stay as they are, while the gross sum and the
                // margin are still updated.
                case "colSumme":
                    if (menge != 0)
                    {
                        gridDaten["colPreis", rowIndex].Value = summe / menge;
                        preis = Convert.ToSingle(gridDaten["colPreis", rowIndex].Value);
                        gridDaten["colPreisBrutto", rowIndex].Value = preis * (Properties.Settings.Default.mwst == "True"? 1:(1 + mwst / 100));
                        gridDaten["colSummeBrutto", rowIndex].Value = summe * (Properties.Settings.Default.mwst == "True" ? 1 : (1 + mwst / 100));

                        if (lp != 0)
                            gridDaten["colRabatt", rowIndex].Value = (1 - preis / lp) * 100;
                        else
                            gridDaten["colRabatt", rowIndex].Value = 0;
                    }
                    gridDaten["colSummeBrutto", rowIndex].Value = summe * (Properties.Settings.Default.mwst == "True" ? 1: (1 + mwst / 100));
                    summeBrutto = Convert.ToSingle(gridDaten["colSummeBrutto", rowIndex].Value);

                    gridDaten["colDB", rowIndex].Value = summe - menge * ek;
                    db = Convert.ToSingle(gridDaten["colDB", rowIndex].Value);
                    gridDaten["colDBBrutto", rowIndex].Value = db * (Properties.Settings.Default.mwst == "True"? 1:(1 + mwst / 100));

                    if (ek != 0)
                        gridDaten["colDBProz", rowIndex].Value = (summe / ek - 1) * 100;
                    else
                        gridDaten["colDBProz", rowIndex].Value = 0;

                    break;

                // The gross sum is converted to net, then the colSumme path derives price and
                // margin.
                case "colSummeBrutto":
                    gridDaten["colSumme", rowIndex].Value = summeBrutto / (Properties.Settings.Default.mwst == "True"? 1:(1 + mwst / 100));
                    calcField("colSumme", rowIndex);
                    break;

                // Works back from a wanted margin percent to the list price: EK 50, DB Proz 20 and
                // Rabatt 10 give LP 50 × 1.2 / 0.9 ≈ 66.67. The colLP and colRabatt calls then
                // give Preis 60, which for Menge 1 yields DB Proz 20 again.
                case "colDBProz":
                    gridDaten["colLP", rowIndex].Value = ek * (dbProz / 100 + 1) / (1 - rabatt / 100);
                    calcField("colLP", rowIndex);
                    break;
            }

            // A missing or NaN discount is stored as 0, so the cell is left holding a number.
            if (gridDaten["colRabatt", rowIndex].Value == DBNull.Value
                || Single.IsNaN(Convert.ToSingle(gridDaten["colRabatt", rowIndex].Value)))
            {
                gridDaten["colRabatt", rowIndex].Value = 0;
            }

            calcSummen();
        }

        /// <summary>
        /// Recomputes the document totals from the grid rows and raises NewSum. Only lines with
        /// Menge and EK contribute, and EK enters once per line, not multiplied by Menge. Example:
        /// Summe 60 and 40 with EK 50 and 30 give DB 20 and DB Proz (100 / 80 - 1) × 100 = 25. With
        /// an EK total of 0 the percent divides by 0 and becomes infinity or NaN.
        /// </summary>
        private void calcSummen()
        {
            float zwekEk = 0;        // Zwischensumme Einkauf
            float zwekSumprz = 0;    // Zwischensumme Preis
            float zwekSumnetto = 0;  // Zwischensumme Netto
            float zwekSumbrutto = 0; // Zwischensumme Brutto
            float zwekEkMenge = 0;   // Zwischensumme Einkauf mit Menge

            float summeNetto = 0;
            float summeBrutto = 0;
            float summeEk = 0;

            float ekSum = 0;
            float ekBruttoSum = 0;
            float dbSum = 0;
            float dbBruttoSum = 0;

            float menge = 1;

            float lvrn = 0;

            // menge keeps the last non-empty value across rows, starting at 1.
            foreach (DataGridViewRow row in gridDaten.Rows)
            {
                if (row.Cells["colMenge"].Value != DBNull.Value)
                    menge = Convert.ToSingle(row.Cells["colMenge"].Value);

                if (!row.IsNewRow
                    && row.Cells["colMenge"].Value != DBNull.Value
                    && row.Cells["colEK"].Value != DBNull.Value
                    && row.Cells["colDB"].Value != DBNull.Value)
                {

                    ekSum += Convert.ToSingle(row.Cells["colEK"].Value);

                    ekBruttoSum += Convert.ToSingle(row.Cells["colEKBrutto"].Value);

                    dbSum += Convert.ToSingle(row.Cells["colDB"].Value);

                    dbBruttoSum += Convert.ToSingle(row.Cells["colDBBrutto"].Value);

                    lvrn += Convert.ToSingle(row.Cells["colSumme"].Value) * menge;
                }
                // The running sums grow only in the block above, whose conditions include these,
                // and are reset at the end of this block, so here they hold either the current
                // line's own values or 0. The write-back therefore restores the line's EK, EK
                // Brutto, DB and DB Brutto. With Menge set and EK not 0, it also sets DB Proz from
                // the unit price: Preis 60 and EK 50 give 20.
                if (!row.IsNewRow
                    && row.Cells["colEK"].Value != DBNull.Value
                    && row.Cells["colDB"].Value != DBNull.Value)
                {
                    // Artikelsumme in die Zeile übertragen
                    if (ekSum != 0)
                        row.Cells["colEK"].Value = ekSum;
                    if (ekBruttoSum != 0)
                        row.Cells["colEKBrutto"].Value = ekBruttoSum;

                    if (dbSum != 0)
                        row.Cells["colDB"].Value = dbSum;
                    if (dbBruttoSum != 0)
                        row.Cells["colDBBrutto"].Value = dbBruttoSum;

                    if (ekSum != 0 && !(row.Cells["colMenge"].Value is System.DBNull))
                        row.Cells["colDBProz"].Value = (Convert.ToSingle(row.Cells["colPreis"].Value) / ekSum - 1) * 100;
                    ekSum = 0;
                    ekBruttoSum = 0;
                    dbSum = 0;
                    dbBruttoSum = 0;
                    lvrn = 0;

                    zwekEk += Convert.ToSingle(row.Cells["colEK"].Value);
                    if (row.Cells["colMenge"].Value != DBNull.Value)
                        zwekEkMenge += Convert.ToSingle(row.Cells["colEK"].Value);
                    zwekSumprz += Convert.ToSingle(row.Cells["colPreis"].Value);
                    if (row.Cells["colMenge"].Value != DBNull.Value)
                        zwekSumnetto += Convert.ToSingle(row.Cells["colSumme"].Value);
                    zwekSumbrutto += Convert.ToSingle(row.Cells["colSummeBrutto"].Value);
                }

                // These totals are the ones passed on through NewSum.
                if (!row.IsNewRow
                    && row.Cells["colMenge"].Value != DBNull.Value
                    && row.Cells["colEK"].Value != DBNull.Value
                    )

                    {
                    summeEk += Convert.ToSingle(row.Cells["colEK"].Value);
                    summeNetto += Convert.ToSingle(row.Cells["colSumme"].Value);
                    summeBrutto += Convert.ToSingle(row.Cells["colSummeBrutto"].Value);
                }
            }
            sumDBNetto = summeNetto - summeEk;
            sumDBProz = (summeNetto / summeEk - 1) * 100;
            sumEKNetto = summeEk;
            sumNetto = summeNetto;
            sumBrutto = summeBrutto;

            if (NewSum != null)
            {
                NewSum(this, new SumEventArgs(sumDBNetto, sumDBProz, sumEKNetto, sumNetto, sumBrutto));
            }
        }

        /// <summary>
        /// Reads visibility and width for each column under the key typ + column name + "Visible"
        /// or "Width", so Open must have set typ first. Columns without a stored visibility keep
        /// their current state and width, and a width is read only for visible columns.
        /// </summary>
        public void ColSettingsLoad()
        {
            bool b;
            float f;
            foreach (DataGridViewColumn col in gridDaten.Columns)
            {
                if (TeldaTec.Logik.Einstellungen.Instance.Laden(typ.ToString() + col.Name + "Visible", out b) == true)
                {
                    col.Visible = b;
                    // With Saandern, the columns at index 8 to 12 (EK, EK Brutto, DB, DB Brutto,
                    // DB Proz) are hidden, but only those that have a stored visibility.
                    if (Properties.Settings.Default.Saandern == true)
                    {
                        if (col.Index>7 && col.Index <13) col.Visible = false;

                    }
                    if (b == true)
                    {
                        if (TeldaTec.Logik.Einstellungen.Instance.Laden(typ.ToString() + col.Name + "Width", out f) == true)
                            col.Width = Convert.ToInt32(f);
                    }
                }
                // For Lieferung the "Artikel Nr." column replaces "Art Nr.". This is set on each
                // pass of the loop, with the same result every time.
                if (typ == RvsTyp.Lieferung)
                {
                    gridDaten.Columns["colarti"].Visible = true;
                    gridDaten.Columns["colArtNr"].Visible = false;
                }
            }

        }

        /// <summary>
        /// Stores width and visibility for every column except the Id and SetId columns, under the
        /// keys ColSettingsLoad reads. The width is saved as a float and converted back to an int
        /// there.
        /// </summary>
        public void ColSettingsSave()
        {
            foreach (DataGridViewColumn col in gridDaten.Columns)
            {
                if (col.Name != "colId" && col.Name != "colSetId" && col.Name != "colSetIdd")
                {
                    TeldaTec.Logik.Einstellungen.Instance.Speichern(typ.ToString() + col.Name + "Width",
                        (float)Convert.ToInt32((col.Width)));
                    TeldaTec.Logik.Einstellungen.Instance.Speichern(typ.ToString() + col.Name + "Visible",
                        (bool)col.Visible);
                }
            }
        }
        public DataGridViewColumnCollection Columns
        {
            get
            {
                return gridDaten.Columns;
            }
        }
        /// <summary>
        /// Passes through to the grid, which refuses to set RowCount while it is bound to a data
        /// source.
        /// </summary>
        public int RowCount
        {
            get
            {
                return gridDaten.RowCount;
            }
            set
            {
                gridDaten.RowCount = value;
            }
        }
        /// <summary>
        /// Setting true also forbids adding and deleting lines. Setting false allows both again,
        /// including for a Lieferung table that Open opened without an add row.
        /// </summary>
        public bool ReadOnly
        {
            get
            {
                return gridDaten.ReadOnly;
            }
            set
            {
                gridDaten.ReadOnly = value;
                gridDaten.AllowUserToAddRows = !value;
                gridDaten.AllowUserToDeleteRows = !value;
                gridDaten.ClearSelection();
            }
        }


        public DataGridViewSelectedRowCollection SelectedRows
        {
            get
            {
                return gridDaten.SelectedRows;
            }
        }
        #endregion Methoden der User-Control



        /// <summary>
        /// Editing controls are reused from cell to cell, so the KeyUp handler is detached first
        /// and attached again only for Text and Art Nr. Those two columns also get a "..." button
        /// (cmdEdit), docked right, that opens the article search; for other columns the button is
        /// removed.
        /// </summary>
        private void gridDaten_EditingControlShowing(object sender, DataGridViewEditingControlShowingEventArgs e)
        {
            AddAutoComplete(sender, e);

            e.Control.KeyUp -= new KeyEventHandler(Control_KeyUp);
            string ctlName = "cmdEdit";
            // Mono has no editing panel (EditingPanel throws): there the button sits in the editing control.
            Control panel = Type.GetType("Mono.Runtime") == null ? gridDaten.EditingPanel : e.Control;
            if (gridDaten.CurrentCell.OwningColumn.Name == "colText" || gridDaten.CurrentCell.OwningColumn.Name == "colArtNr")
            {
                e.Control.KeyUp += new KeyEventHandler(Control_KeyUp);

                Button btn;
                // The button is created once per panel and reused on later edits. Its text and
                // width are set each time, and it is brought to the front so the edit box does not
                // cover it.
                if (!panel.Controls.ContainsKey(ctlName))
                {
                    btn = new Button();
                    btn.Click += new EventHandler(btn_Click);
                    btn.Dock = DockStyle.Right;
                    btn.Name = ctlName;
                    
    
                    panel.Controls.Add(btn);

                }
                else
                {
                    btn = panel.Controls[ctlName] as Button;
                }

                btn.Text = "...";
                btn.Width = 25;
                btn.BringToFront();
            }
            else
            {
                if (panel.Controls.ContainsKey(ctlName))
                {
                    panel.Controls.RemoveByKey(ctlName);
                }
            }
        }

        private void AddAutoComplete(object sender, DataGridViewEditingControlShowingEventArgs e)
        {
        }

        /// <summary>
        /// F3 or Ctrl+F in the Text or Art Nr. editor opens the article search.
        /// </summary>
        private void Control_KeyUp(object sender, KeyEventArgs e)
        { // F3, Strg + F => Artikelliste
            if (e.KeyCode == Keys.F3 || (e.Control && e.KeyCode == Keys.F))
            {
                Suche();
            }
        }

        private void btn_Click(object sender, EventArgs e)
        {
            Suche();
        }

        /// <summary>
        /// Column index 3 (colMenge) only shows a message. Otherwise the text being edited is used
        /// to search the article list; on OK, the article's values are copied into the current line
        /// by column name, except position, quantity and the Id columns.
        /// </summary>
        private void Suche()
        {
            double s = 0;
            if (gridDaten.CurrentCell.ColumnIndex == 3)
            {

                MessageBox.Show("Suche Artikel....");
            }
            else
            {
                

                Artikelliste frm = new Artikelliste(0);
                frm.SucheText = gridDaten.CurrentCell.EditedFormattedValue.ToString();
                frm.SucheStart();
                if (frm.ShowDialog() == DialogResult.OK)
                {
                    // The text searched for is dropped: the article's values replace it ("Art Nr." keeps the
                    // article's Id, where the typed number would not be a valid value).
                    gridDaten.CancelEdit();
                    foreach (DataGridViewColumn item in gridDaten.Columns)
                    {
                        if (item.Name != "colPosition"
                            && item.Name != "colMenge"
                            && item.Name != "colId"
                            && item.Name != "colSetId"
                            && item.Name != "colSetIdd")
                        {
                            gridDaten.EndEdit();
                            gridDaten.CurrentRow.Cells[item.Name].Value = frm.Detail.Cells[item.Name].Value;
                        }
                    }
                }

                // The form is closed and the line recalculated from Menge even when the dialog was
                // cancelled.
                frm.Close();
                calcField("colMenge", gridDaten.CurrentRow.Index);

            }
        }

        /// <summary>
        /// Marks negative margin percents red. The add row is skipped because it carries no values.
        /// </summary>
        private void gridDaten_CellFormatting(object sender, DataGridViewCellFormattingEventArgs e)
        {
            int row = e.RowIndex;
            if (gridDaten.Rows[row].IsNewRow)
                return;

            if (gridDaten.Columns[e.ColumnIndex].Name == "colDBProz")
            {
                if (e.Value != DBNull.Value && Convert.ToSingle(e.Value) < 0)
                {
                    e.CellStyle.BackColor = Color.Red;
                }
            }
        }

        /// <summary>
        /// Scrolls the grid so the current cell is the first one displayed when focus leaves.
        /// </summary>
        private void gridDaten_Leave(object sender, EventArgs e)
        {
            // Mono's setter throws on an empty grid's null cell, which .NET ignores.
            if (gridDaten.CurrentCell != null) gridDaten.FirstDisplayedCell = gridDaten.CurrentCell;
        }

        private void gridDaten_MouseDown(object sender, MouseEventArgs e)
        {
         
        }

        

        private void gridDaten_SelectionChanged(object sender, EventArgs e)
        {
            if (gridDaten.SelectedRows.Count == 1 && !gridDaten.SelectedRows[0].IsNewRow)
            {
                DataRow selRow = ((DataRowView)gridDaten.SelectedRows[0].DataBoundItem).Row;
            }
        }

        /// <summary>
        /// Recalculates the row from the column about to be edited, using the values it holds
        /// before the edit.
        /// </summary>
        private void gridDaten_CellBeginEdit(object sender, DataGridViewCellCancelEventArgs e)
        {
            calcField(gridDaten.Columns[e.ColumnIndex].Name, e.RowIndex);
        }

        private void gridDaten_MouseClick(object sender, MouseEventArgs e)
        {
        }

        private void gridDaten_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {

        }

        /// <summary>
        /// Acts only once beg is false and a table is loaded. For each line of a copy of the table,
        /// it writes Menge, MwSt, EK, Rabatt, LP, Preis, Summe, DB and Einheit into the grid row at
        /// index copytable.Rows.Count and recalculates that row. It relies on colEinheit, which
        /// exists only when the Sa setting is non-empty.
        /// </summary>
        private void gridDaten_RowsAdded(object sender, DataGridViewRowsAddedEventArgs e)
        {
            if (!(beg))
                if (details != null)
                {
                    DataTable copytable = details.Copy();
                    int i = details.Rows.Count;
                    int j = copytable.Rows.Count;

                    foreach (DataRow row in copytable.Rows)
                    {

                        gridDaten["colMenge", copytable.Rows.Count].Value = row["menge"];
                        gridDaten["colMwSt", copytable.Rows.Count].Value = row["MwStSatz"];
                        gridDaten["colEK", copytable.Rows.Count].Value = row["Einkaufspreis"];
                        gridDaten["colRabatt", copytable.Rows.Count].Value = row["Rabatt"];
                        gridDaten["colLP", copytable.Rows.Count].Value = row["Listenpreis"];
                        gridDaten["colPreis", copytable.Rows.Count].Value = row["Preis"];
                        gridDaten["colSumme", copytable.Rows.Count].Value = row["Summe"];
                        gridDaten["colMenge", copytable.Rows.Count].Value = row["menge"];
                        gridDaten["colDB", copytable.Rows.Count].Value = row["DB"];
                        gridDaten["colEinheit", copytable.Rows.Count].Value = row["Einheit"];



                        calcField("colMenge", copytable.Rows.Count);
                        calcField(" colDB", copytable.Rows.Count);
                    }
                }
        }

        /// <summary>
        /// Builds an empty table with the source's schema by writing the schema as XML into a
        /// memory stream and reading it back. The stream is rewound in between because writing
        /// leaves it at the end. No rows are copied.
        /// </summary>
        public static DataTable CloneTableStructure(DataTable sourceTable)
        {
            DataTable newTable = new DataTable();
            System.IO.Stream strm = new System.IO.MemoryStream();

            sourceTable.WriteXmlSchema(strm);
            strm.Seek(0, System.IO.SeekOrigin.Begin);
            newTable.ReadXmlSchema(strm);

            return newTable;
        }

        private void gridDaten_UserAddedRow(object sender, DataGridViewRowEventArgs e)
        {

        }

        /// <summary>
        /// This is the formatting handler attached in InitializeComponent. It also marks a negative
        /// DB Proz red.
        /// </summary>
        private void gridDaten_CellFormatting_1(object sender, DataGridViewCellFormattingEventArgs e)
        {
            // "Art Nr." holds the article's Id, as the positions store it, and shows the article's number; being edited
            // it holds the Id, which Mono writes back when the edit ends.
            if (gridDaten.Columns[e.ColumnIndex] == colArtNr && e.Value is long
                && !(gridDaten.IsCurrentCellInEditMode && gridDaten.CurrentCellAddress == new Point(e.ColumnIndex, e.RowIndex)))
            {
                e.Value = Artikelnummer((long)e.Value);
                e.FormattingApplied = true;
            }

            if (gridDaten.Columns[e.ColumnIndex].Name == "colDBProz")
            {
                if (e.Value != DBNull.Value && Convert.ToSingle(e.Value) < 0)
                {
                    e.CellStyle.BackColor = Color.Red;
                }
            }
        }

    }
}
