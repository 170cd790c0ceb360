/*
 * Shows one customer's rows of a single RvsTyp in a bound DataGridView, recalculates prices and
 * margins when cells are edited, and reports totals and an unsaved-changes flag to the hosting
 * form. Open loads a DataTable from DBAccess, binds it, adds a hidden Boolean Auswahl column, and
 * only then hooks the table's change events. From then on, a finished cell edit goes through
 * calcField, which rewrites the dependent cells of that row and ends in calcSummen, which raises
 * NewSum. Any row or column change in the table goes through SetDirty, which raises DirtyChanged
 * only when the flag actually flips. Combined prices (Kombipreis) link member rows to a header row
 * through SetId. KombipreisCreate, KombipreisDelete and row deletion set or clear those links, and
 * Save writes masterId into every live row's key column before resetting the flag.
 */
using System;
using System.Data;
using System.Drawing;

using System.Windows.Forms;

using TeldaTec.Logik;
using TeldaTec.Win;

namespace TeldaTec.Win {
	/// <summary>
	/// Grid of one customer's documents of a single RvsTyp. Open must run first, since the other
	/// members use details and typ.
	/// </summary>
	public class GridDetailsKunde : System.Windows.Forms.UserControl {

		/// <summary>
		/// One collection is shared by every editing control; AddAutoComplete clears and refills it
		/// each time an editor opens in the autocomplete column.
		/// </summary>
		private AutoCompleteStringCollection autocomptexte = new AutoCompleteStringCollection();

		/// <summary>
		/// Bound to gridDaten in Open and replaced by a fresh table on each Open call; every later
		/// member reads its rows through this table or through the grid bound to it.
		/// </summary>
		private System.Data.DataTable details = null;

		/// <summary>
		/// Built in InitializeComponent, which also wires all of its event handlers below.
		/// </summary>
		DataGridView gridDaten;
        /// <summary>
        /// Stored by Open. Save does not read it and uses its own parameter instead.
        /// </summary>
        private long masterId;
        /// <summary>
        /// Changed only through SetDirty, so DirtyChanged always matches the last value of this
        /// flag.
        /// </summary>
        private bool dirty = false;

        /// <summary>
        /// Chosen in Open. It picks the loader, the key column name in Save, the settings key
        /// prefix, the status icon mapping and the double-click target.
        /// </summary>
        private RvsTyp typ;

		/// <summary>
		/// The last totals computed by calcSummen. They are kept as doubles, but they are computed
		/// in float.
		/// </summary>
		double sumDBNetto = 0;
		double sumDBProz = 0;
		double sumEKNetto = 0;
		double sumNetto = 0;
		double sumBrutto = 0;

		/// <summary>
		/// NewSum is raised at the end of every calcSummen call; DirtyChanged is raised only by
		/// SetDirty when the flag flips.
		/// </summary>
		public event NewSumHandler NewSum;
		public event DirtyChangedHandler DirtyChanged;
		
		/// <summary>
		/// After construction the grid has its designer columns and no data. It is read-only until
		/// the ReadOnly property is set to false.
		/// </summary>
		public GridDetailsKunde() {
            
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();
		}

        /// <summary>
        /// Diese Daten werden bei den verschiedenen Basis-Dokumenten benötigt.
        /// Wenn von da aus zurückgeschaltet wird soll das richtige Dokument gefunden werden.
        /// </summary>
        long idd = 0;
        short art = 0;
        /// <summary>
        /// Event arguments that carry an Idd and an Art. Both can still be changed through the
        /// setters after construction.
        /// </summary>
        public class SumUbergabeK : EventArgs {
            long idd = 0;
            short art = 0;

            public SumUbergabeK(long idd, short art) {
                this.idd = idd;
                this.art = art;
            }

            public long Idd {
                get { return idd; }
                set { idd = value; }
            }

            public short Art {
                get { return art; }
                set { art = value; }
            }
        }

        Kundenliste kundelist = null;

		/// <summary>
		/// Order matters here: load, bind, sort, add Auswahl, fill it, AcceptChanges, then attach
		/// the table handlers, then total. Calling Open again loads a new table and binds the grid
		/// to it, so the handlers are attached to the new table.
		/// </summary>
		public void Open(RvsTyp typ, long masterId) {
			
            this.typ = typ;
			this.masterId = masterId;

			// Each case replaces details with a new table from DBAccess for this customer id.
			switch (typ) {
				
				case RvsTyp.Angebot:
					details = DBAccess.AngebotSelectByIdkunde(masterId);
					break;

				case RvsTyp.Lieferschein:
					details = DBAccess.LieferscheinSelectByIdkunde(masterId);
					break;

				case RvsTyp.Auftrag:
					details = DBAccess.AuftragSelectByIdkunde(masterId);
					break;

				case RvsTyp.Rechnung:
                    details = DBAccess.RechnungenSelectByIdkunde(masterId);
					break;	
                
                case RvsTyp.Mahnung:
                    // Mahnung lists the same rows as Rechnung.
                    details = DBAccess.RechnungenSelectByIdkunde(masterId);
					break;	
			}

			// Handlers are attached after the Auswahl column is added and filled, so filling it
			// does not set dirty during Open.

			gridDaten.AutoGenerateColumns = false;
			// AutoGenerateColumns is switched off before binding, so only the designer columns
			// appear, each matched to a table field by its DataPropertyName.
			gridDaten.DataSource          = details;
			
			// Sorting after binding orders the lines by Position; the user cannot sort that
			// column.
			gridDaten.Sort(this.colPosition as DataGridViewColumn, System.ComponentModel.ListSortDirection.Ascending);
			
			// Hilfsspalte für die Selektion Drucken	
			DataColumn Auswahl = new DataColumn("Auswahl", Type.GetType("System.Boolean"));
			// Hidden mapping keeps this helper column out of XML written from the table; it only
			// marks rows for printing.
			Auswahl.ColumnMapping = MappingType.Hidden;
			Auswahl.AllowDBNull = false;
			// Added after binding. The grid shows it only if a designer column names it, and none
			// of the designer columns does.
			details.Columns.Add(Auswahl);

			// Every row starts marked for printing.
			foreach(DataRow row in details.Rows) {
				row["Auswahl"] = true;
			}
			// AcceptChanges makes the filled Auswahl values part of each row's original state, so
			// RowState afterwards reflects only later edits.
			details.AcceptChanges();

			details.ColumnChanged += new System.Data.DataColumnChangeEventHandler(this.details_ColumnChanged);
			details.RowChanged    += new System.Data.DataRowChangeEventHandler(this.details_RowChanged);
			details.RowDeleted    += new System.Data.DataRowChangeEventHandler(this.details_RowDeleted);

			
			// Sends the first totals through NewSum before the user edits anything.
			calcSummen();
			
		}
		
		/// <summary>
		/// Only rows whose key column differs from masterId, or is null, are written. Each such
		/// write raises ColumnChanged and RowChanged, which set the dirty flag again, so
		/// SetDirty(false) must stay last.
		/// </summary>
		public void Save(long masterId) {
			// Pending cell and current-row edits are committed first, so the loop below sees every
			// typed value.
			gridDaten.EndEdit();
			// The CurrencyManager is looked up with the same DataSource object the grid uses, so
			// EndCurrentEdit commits the row the grid is editing.
			CurrencyManager cm = (CurrencyManager) BindingContext[gridDaten.DataSource];
			cm.EndCurrentEdit();
			

			foreach (DataRow row in details.Rows) {
				// A deleted row throws when its fields are read, so those rows are left out of the
				// stamping.
				if (row.RowState != DataRowState.Deleted) {
					// The key column is named after the document type plus "Id", for example
					// RvsTyp.Rechnung gives "RechnungId", and the cast requires an Int64 column.
					// Rows that already hold masterId are not written, so they raise no change
					// event.
					if (row[typ.ToString() + "Id"] == System.DBNull.Value || (long) row[typ.ToString() + "Id"] != masterId ) {
						row[typ.ToString() + "Id"] = masterId;
					}
				}
			}

            DBAccess.RechnungenSelectByIdkunde(masterId);
			// Clears the flag after the key writes above have set it, and raises DirtyChanged once
			// if it was set.
			SetDirty(false);
		}

		/// <summary>
		/// The dialog only appears for a combined-price header, that is, a row whose SetId text
		/// equals its Id text. Yes frees all linked rows before the delete. No deletes the header
		/// and leaves the members' SetId as it is. Cancel keeps the row. All other rows are deleted
		/// without a question.
		/// </summary>
		private void gridDaten_UserDeletingRow(object sender, System.Windows.Forms.DataGridViewRowCancelEventArgs e) {
			// Hat der Wert in der Position-Spalte schon einen Wert und ist 
			// die SetId mit dem Id identisch?

			if (e.Row.Cells["colSetId"].Value != System.DBNull.Value && e.Row.Cells["colSetId"].Value.ToString() == e.Row.Cells["colId"].Value.ToString() ) {

				DialogResult result = MessageBox.Show("Soll der Kombipreis aufgelöst werden?", 
					"Kombi-Auflösen", MessageBoxButtons.YesNoCancel,  MessageBoxIcon.Question);
				
				// The header is matched too, because its SetId equals its own Id. Its link is
				// cleared just before the row is removed.
				if (result == DialogResult.Yes) 
					KombipreisDeleteRows((long) e.Row.Cells["colId"].Value);

				if (result == DialogResult.Cancel) 
					e.Cancel = true;
				
				// The row is still in the table while this event runs, so these totals still
				// include it. details_RowDeleted recomputes them after the removal.
				calcSummen();
			}
		}

		/// <summary>
		/// A user action on the current selection. It removes the selected header and turns its
		/// members back into standalone rows.
		/// </summary>
		public void KombipreisDelete() {

			// Exactly one row must be selected, and it must be a header. A null SetId becomes an
			// empty string and fails the comparison.
			if(gridDaten.SelectedRows.Count < 1 || 
				gridDaten.SelectedRows.Count > 1 || 
				gridDaten.SelectedRows[0].Cells["colSetId"].Value.ToString() != gridDaten.SelectedRows[0].Cells["colId"].Value.ToString() ) {
				
					MessageBox.Show("Bitte die Kombipreis-Zeile selektieren die gelöscht werden sollte!",  
						"Zeile selektieren", 
						MessageBoxButtons.OK, 
						MessageBoxIcon.Warning);
			}
			else {

				// The Id is read before Delete, because the fields of a deleted row cannot be read
				// afterwards.
				long idx = (long) gridDaten.SelectedRows[0].Cells["colId"].Value;
				((DataRowView) SelectedRows[0].DataBoundItem).Row.Delete();
				KombipreisDeleteRows(idx);

				// Recomputed again after the members' SetId is cleared, because they are now
				// counted as standalone rows.
				calcSummen();
			}
			
		}

		/// <summary>
		/// Clears SetId on every live row that points at setid. Each write raises ColumnChanged and
		/// so sets the dirty flag. The cast requires SetId to be an Int64 column.
		/// </summary>
		private void KombipreisDeleteRows(long setid) {

			foreach (DataRow row in details.Rows) {
				// Fields of a deleted row cannot be read (DeletedRowInaccessibleException), so
				// deleted rows are skipped.
				if (row.RowState != DataRowState.Deleted) {
					if (row["SetId"] != System.DBNull.Value ) {
						// Rows that point at other headers keep their links, so only one combined
						// price is dissolved.
						if ((long) row["SetId"] == setid) 
							row["SetId"] = System.DBNull.Value;
					}
				}
			}
		}

		/// <summary>
		/// Builds a new header row from the values the Kombipreis dialog returns. The selected grid
		/// rows become its members, and the new row is recalculated through calcField.
		/// </summary>
		public void KombipreisCreate() {

			if (gridDaten.SelectedRows.Count == 0) {
				MessageBox.Show("Bitte zuerst die Zeilen selektieren die zu einem Kombipreis zusammengefügt werden sollen!",  
						"Zeilen selektieren", 
						MessageBoxButtons.OK, 
						MessageBoxIcon.Warning);
				return;
			}

			string test = "";
			int k = 0;
			// If a stored "Kombipreis" setting exists, it is read into test and passed to the
			// dialog as its second argument.
			if (Einstellungen.Instance.Laden("Kombipreis", out test) ) k = -1;

            // The dialog receives the grid itself. After OK, only its MaxPosition, Bezeichnung,
            // Ek, Lp and Netto are read here.
            Kombipreis kombif = new Kombipreis(gridDaten, test, 0);
            if (kombif.ShowDialog() == System.Windows.Forms.DialogResult.OK) {
                
                // Neue Zeile erstellen
                DataRow rowDetail;
                rowDetail = details.NewRow();

                rowDetail["Set"] = true;
                // The new header marks itself by SetId == Id. This holds only if NewRow has
                // already assigned Id.
                rowDetail["SetId"] = rowDetail["Id"];
                // One past the Position the dialog reports as highest, so in the Position sort the
                // header comes after that line.
                rowDetail["Position"] = kombif.MaxPosition + 1;
                // With Menge 1, Summe equals Preis. Both are set to the dialog's Netto, so Netto
                // 150 gives Summe 150.
                rowDetail["Menge"] = 1;
                rowDetail["Text"] = kombif.Bezeichnung;
                // The combined row always gets a rate of 20, whatever rates the members carry.
                rowDetail["MwStSatz"] = 20;
                rowDetail["Einkaufspreis"] = kombif.Ek;
                rowDetail["Listenpreis"] = kombif.Lp;
                rowDetail["Preis"] = kombif.Netto;
                rowDetail["Summe"] = kombif.Netto;

                //Setze alle Ausgewählten Zeilen auf die SetId des KombiArtikels 
                foreach (DataGridViewRow dataGridViewRow in gridDaten.SelectedRows) {

                    // Members are pointed at the header before the header is added to the table.
                    dataGridViewRow.Cells["colSetId"].Value = rowDetail["Id"];
                }

                //Den Kombiartikel hinzufügen
                details.Rows.Add(rowDetail);

                // einmal die Daten aktualisieren
                k = -1;
                // The grid is sorted by Position, so the header's grid index is found by searching
                // for its DataRow.
                for (int i = 0; i < gridDaten.Rows.Count && k < 0; i++) {
                    // Rows are matched by DataRow reference, because the sorted view gives no
                    // fixed index for the new row.
                    if (((DataRowView)gridDaten.Rows[i].DataBoundItem).Row == rowDetail) {
                        k = i;
                    }
                }

                gridDaten.ClearSelection();

                // Only the new header stays selected, so a KombipreisDelete right after it finds
                // exactly one selected header row.
                gridDaten.Rows[k].Selected = true;

                // colMenge fills Summe, SummeBrutto and the margins; colMwSt fills the remaining
                // gross columns.
                calcField("colMenge", k);
                // calcField reads its inputs from the cells again on each call, so this pass
                // starts from the Summe and DB values that the colMenge pass wrote.
                calcField("colMwSt", k);

                kombif.Close();
            }

			// Dispose runs for every dialog result. On OK, Close has already been called above.
			kombif.Dispose();
		}

		/// <summary>
		/// Recalculates after the row is gone. In UserDeletingRow the totals were still computed
		/// with the row present.
		/// </summary>
		private void details_RowDeleted(object sender, System.Data.DataRowChangeEventArgs e) {
			calcSummen();
            SetDirty(true);
		}

		/// <summary>
		/// Also fires when a row is added to the table, as in KombipreisCreate.
		/// </summary>
		private void details_RowChanged(object sender, System.Data.DataRowChangeEventArgs e) {
            SetDirty(true);
		}

		private void details_ColumnChanged(object sender, System.Data.DataColumnChangeEventArgs e) {
			SetDirty(true);
		}

		/// <summary>
		/// Merkt sich ob sich Daten geändert haben. Wird an die übergeordnete Form
		/// weitergegeben.
		/// </summary>
		/// <param name="value"></param>
		public void SetDirty(bool value) {
			// The event is raised only on a real transition, so repeated SetDirty(true) calls from
			// row and column events report once.
			if (value != dirty) {
				// The guard above ensures that value differs from dirty, so flipping the flag sets
				// it to value.
				dirty = !dirty;
				if (this.DirtyChanged != null)
					this.DirtyChanged(this, new DirtyEventArgs(dirty));
			}
		}

		/// <summary>
		/// Runs after the user commits a cell. Columns that have no case in calcField only get the
		/// Rabatt check and the new totals.
		/// </summary>
		private void gridDaten_CellEndEdit(object sender, System.Windows.Forms.DataGridViewCellEventArgs e) {
			calcField(gridDaten.Columns[e.ColumnIndex].Name, e.RowIndex);
		}

		/// <summary>
		/// Binding and conversion errors from typed values are reported with the exception text.
		/// </summary>
		private void gridDaten_DataError(object sender, System.Windows.Forms.DataGridViewDataErrorEventArgs e) {
			MessageBox.Show("Fehler bei der Eingabe, bitte Überprüfen!\n\n" + e.Exception.Message);
		}

		/// <summary>
		/// Recomputes the dependent cells of one row after the named column changed. Null cells
		/// count as 0, and all cell values are read into locals first. A branch that writes a cell
		/// needed later reads it back; delegating branches call calcField again, so the next level
		/// sees the freshly written cell. Gross is always net * (MWStSatz / 100 + 1): a rate of 20
		/// gives factor 1.2, so Preis 100 gives PreisBrutto 120. Every call ends in calcSummen, so
		/// a chained edit raises NewSum more than once.
		/// </summary>
		private void calcField(string field, int rowIndex) {

			/// 
			/// Aktuelle Werte holen
			/// 
			int Position = 0;
			if (gridDaten["colPosition", rowIndex].Value != System.DBNull.Value)
				Position		= Convert.ToInt32(gridDaten["colPosition", rowIndex].Value);

			// Amounts are read as float, so all row arithmetic runs in single precision, whatever
			// the column types are.
			float Menge = 0;
			if (gridDaten["colMenge", rowIndex].Value != System.DBNull.Value)
				Menge			= Convert.ToSingle(gridDaten["colMenge", rowIndex].Value);

			string PosImportNr = "";
			if (gridDaten["colArtNr", rowIndex].Value != System.DBNull.Value)
				PosImportNr     = Convert.ToString(gridDaten["colArtNr", rowIndex].Value);

			string ArtText = "";
			if (gridDaten["colText", rowIndex].Value != System.DBNull.Value)
				ArtText         = Convert.ToString(gridDaten["colText", rowIndex].Value);
			
			float MWStSatz = 0;
			if (gridDaten["colMwSt", rowIndex].Value != System.DBNull.Value)
				MWStSatz        = Convert.ToSingle(gridDaten["colMwSt", rowIndex].Value);

			float EK = 0;
			if (gridDaten["colEK", rowIndex].Value != System.DBNull.Value)
				EK              = Convert.ToSingle(gridDaten["colEK", rowIndex].Value);
			
			float EKBrutto = 0;
			if (gridDaten["colEKBrutto", rowIndex].Value != System.DBNull.Value)
				EKBrutto        = Convert.ToSingle(gridDaten["colEKBrutto", rowIndex].Value);

			float LP = 0;
			if (gridDaten["colLP", rowIndex].Value != System.DBNull.Value)
				LP              = Convert.ToSingle(gridDaten["colLP", rowIndex].Value);
			
			float LPBrutto = 0;
			if (gridDaten["colLPBrutto", rowIndex].Value != System.DBNull.Value)
				LPBrutto        = Convert.ToSingle(gridDaten["colLPBrutto", rowIndex].Value);

			float Rabatt = 0;
			if (gridDaten["colRabatt", rowIndex].Value != System.DBNull.Value)
				Rabatt         = Convert.ToSingle(gridDaten["colRabatt", rowIndex].Value);

			float Preis = 0;
			if (gridDaten["colPreis", rowIndex].Value != System.DBNull.Value)
				Preis        = Convert.ToSingle(gridDaten["colPreis", rowIndex].Value);

			float PreisBrutto = 0;
			if (gridDaten["colPreisBrutto", rowIndex].Value != System.DBNull.Value)
				PreisBrutto  = Convert.ToSingle(gridDaten["colPreisBrutto", rowIndex].Value);

			float Summe = 0;
			if (gridDaten["colSumme", rowIndex].Value != System.DBNull.Value)
				Summe        = Convert.ToSingle(gridDaten["colSumme", rowIndex].Value);

			float SummeBrutto = 0;
			if (gridDaten["colSummeBrutto", rowIndex].Value != System.DBNull.Value)
				SummeBrutto  = Convert.ToSingle(gridDaten["colSummeBrutto", rowIndex].Value);

			float DB = 0;
			if (gridDaten["colDB", rowIndex].Value != System.DBNull.Value)
				DB           = Convert.ToSingle(gridDaten["colDB", rowIndex].Value);

			float DBBrutto = 0;
			if (gridDaten["colDBBrutto", rowIndex].Value != System.DBNull.Value)
				DBBrutto     = Convert.ToSingle(gridDaten["colDBBrutto", rowIndex].Value);

			float DBProz = 0;
			if (gridDaten["colDBProz", rowIndex].Value != System.DBNull.Value)
				DBProz       = Convert.ToSingle(gridDaten["colDBProz", rowIndex].Value);


			/// 
			/// Welches Feld wurde verändert und wie müssen die abhängigen Felder
			/// entsprechend Neuberechnet werden.
			/// 
			switch (field) {
				/// 
				/// Alle Felder die auf ihrer Run-Ebene neuberechnet 
				/// werden müssen 
				///
				case "colMenge":    
					// Menge 2 and Preis 85 give Summe 170, and at rate 20 gross becomes 170 * 1.2
					// = 204.
					gridDaten["colSumme", rowIndex].Value = Menge * Preis;
					// Read back from the cell, so the next lines use the value as the bound column
					// stored it.
					Summe = Convert.ToSingle(gridDaten["colSumme", rowIndex].Value);
					gridDaten["colSummeBrutto", rowIndex].Value = Summe * (MWStSatz / 100 + 1);
                    // Summe was just set to Menge * Preis. The colSumme branch fills DB, DBBrutto
                    // and DBProz, which this branch does not.
                    calcField("colSumme", rowIndex);
					break;

				case "colMwSt":    
					// A rate change only re-derives the gross columns from their net columns; net
					// values stay as they are. At rate 10, EK 60 becomes EKBrutto 66.
					gridDaten["colEKBrutto", rowIndex].Value	 = EK * (MWStSatz / 100 + 1);
					gridDaten["colLPBrutto", rowIndex].Value	 = LP * (MWStSatz / 100 + 1);
					gridDaten["colPreisBrutto", rowIndex].Value  = Preis * (MWStSatz / 100 + 1);
					gridDaten["colSummeBrutto", rowIndex].Value  = Summe * (MWStSatz / 100 + 1);
					gridDaten["colDBBrutto", rowIndex].Value	 = DB * (MWStSatz / 100 + 1);
					break;

				case "colEK":    
					gridDaten["colEKBrutto", rowIndex].Value     = EK * (MWStSatz / 100 + 1);
					// Margin is revenue minus cost: Summe 170, Menge 2 and EK 60 give DB 170 - 120
					// = 50.
					gridDaten["colDB", rowIndex].Value			 = Summe - Menge * EK;
					DB           = Convert.ToSingle(gridDaten["colDB", rowIndex].Value);
					
					gridDaten["colDBBrutto", rowIndex].Value     = DB * (MWStSatz / 100 + 1);				
					// (170 / 120 - 1) * 100 ≈ 41.67. With Menge or EK at 0, the float division
					// gives Infinity or NaN instead of throwing.
					gridDaten["colDBProz", rowIndex].Value       = (Summe / (Menge * EK) - 1) * 100;				
					break;

				case "colEKBrutto":    
					// Gross is turned back into net and then handled like an edit of EK: EKBrutto
					// 72 at rate 20 gives EK 60.
					gridDaten["colEK", rowIndex].Value			 = EKBrutto / (MWStSatz / 100 + 1);
					calcField("colEK", rowIndex);
					break;

				case "colLP":    
					gridDaten["colLPBrutto", rowIndex].Value	 = LP * (MWStSatz / 100 + 1);
					// A new list price keeps the discount; Preis, Summe and the margins are
					// recomputed from it.
					calcField("colRabatt", rowIndex);
					break;

				case "colLPBrutto":    
					// LPBrutto 120 at rate 20 gives LP 100, and the chain continues through colLP
					// and colRabatt.
					gridDaten["colLP", rowIndex].Value			 = LPBrutto / (MWStSatz / 100 + 1);
					calcField("colLP", rowIndex);
					break;

				case "colRabatt":    
					// Preis is the list price less the discount: LP 100 and Rabatt 15 give Preis
					// 85. With Menge 2 that gives Summe 170, and with EK 60 it gives DB 50.
					gridDaten["colPreis", rowIndex].Value        = LP * (1 - Rabatt / 100);
					Preis        = Convert.ToSingle(gridDaten["colPreis", rowIndex].Value);
					
					gridDaten["colPreisBrutto", rowIndex].Value  = Preis * (MWStSatz / 100 + 1);
					gridDaten["colSumme", rowIndex].Value		 = Menge * Preis;
					Summe = Convert.ToSingle(gridDaten["colSumme", rowIndex].Value);

					gridDaten["colSummeBrutto", rowIndex].Value  = Summe * (MWStSatz / 100 + 1);
					// Same margin rule as in the colEK branch, applied to the Summe that was just
					// recomputed.
					gridDaten["colDB", rowIndex].Value			 = Summe - Menge * EK;
					DB           = Convert.ToSingle(gridDaten["colDB", rowIndex].Value);
					
					gridDaten["colDBBrutto", rowIndex].Value     = DB * (MWStSatz / 100 + 1);				
					gridDaten["colDBProz", rowIndex].Value       = (Summe / (Menge * EK) - 1) * 100;				
					break;

				case "colPreis":    
					gridDaten["colPreisBrutto", rowIndex].Value  = Preis * (MWStSatz / 100 + 1);
					// An entered net price is turned into the discount it implies: LP 100 and
					// Preis 85 give Rabatt 15.
					gridDaten["colRabatt", rowIndex].Value		 = (1- Preis / LP) * 100;
					gridDaten["colSumme", rowIndex].Value		 = Menge * Preis;
					Summe = Convert.ToSingle(gridDaten["colSumme", rowIndex].Value);

					gridDaten["colSummeBrutto", rowIndex].Value  = Summe * (MWStSatz / 100 + 1);
					gridDaten["colDB", rowIndex].Value			 = Summe - Menge * EK;
					DB           = Convert.ToSingle(gridDaten["colDB", rowIndex].Value);
					
					gridDaten["colDBBrutto", rowIndex].Value     = DB * (MWStSatz / 100 + 1);				
					gridDaten["colDBProz", rowIndex].Value       = (Summe / (Menge * EK) - 1) * 100;				
					break;

				case "colPreisBrutto":    
					// PreisBrutto 102 at rate 20 gives Preis 85, after which the colPreis branch
					// derives Rabatt, Summe and the margins.
					gridDaten["colPreis", rowIndex].Value = PreisBrutto / (MWStSatz / 100 + 1);
					calcField("colPreis", rowIndex);
					break;

                case "colSumme":
                    // With zero quantity no unit price can be derived, so Preis and Rabatt keep
                    // their values and only gross, DB and DBProz follow the sum.
                    if (Menge != 0) {
                        // Summe 170 over Menge 2 gives Preis 85. With LP 100, the next lines set
                        // Rabatt to 15.
                        gridDaten["colPreis", rowIndex].Value = Summe / Menge;
                        Preis = Convert.ToSingle(gridDaten["colPreis", rowIndex].Value);

                        gridDaten["colPreisBrutto", rowIndex].Value = Preis * (MWStSatz / 100 + 1);
                        gridDaten["colRabatt", rowIndex].Value = (1 - Preis / LP) * 100;
                    }
					gridDaten["colSummeBrutto", rowIndex].Value  = Summe * (MWStSatz / 100 + 1);
					SummeBrutto  = Convert.ToSingle(gridDaten["colSummeBrutto", rowIndex].Value);

					gridDaten["colDB", rowIndex].Value			 = Summe - Menge * EK;
					DB           = Convert.ToSingle(gridDaten["colDB", rowIndex].Value);
					
					gridDaten["colDBBrutto", rowIndex].Value     = DB * (MWStSatz / 100 + 1);				
					gridDaten["colDBProz", rowIndex].Value       = (Summe / (Menge * EK) - 1) * 100;				

					break;

				case "colSummeBrutto":    
					// SummeBrutto 204 at rate 20 gives Summe 170, and the colSumme branch derives
					// everything else from it.
					gridDaten["colSumme", rowIndex].Value = SummeBrutto / (MWStSatz / 100 + 1);
					calcField("colSumme", rowIndex);
					break;
					
				/// Benötigt die Preis- und Summen-Felder zur Berechnung
				/// wird deshalb auf LP-Ebene runter gerechnet.
				/// ACHTUNG: der DBProz-Wert wird dabei auch verändert!!!
				case "colDBProz":    
					// Solves the list price backwards from the wanted margin while keeping the
					// current discount. EK 60, DBProz 50 and Rabatt 20 give LP = 60 * 1.5 / 0.8 =
					// 112.5, so Preis becomes 90. The chain through colLP and colRabatt then
					// recomputes DBProz from the resulting Summe instead of keeping the typed
					// value.
					gridDaten["colLP", rowIndex].Value = EK * (DBProz / 100 + 1) / (1 - Rabatt / 100);
					calcField("colLP", rowIndex);
					break;
			}

			// 1 - Preis / LP becomes 0/0 = NaN when both are 0. A NaN or missing discount is
			// stored as 0.
			if (gridDaten["colRabatt", rowIndex].Value == System.DBNull.Value ||
				Single.IsNaN(Convert.ToSingle(gridDaten["colRabatt", rowIndex].Value)))  {
				gridDaten["colRabatt", rowIndex].Value = 0;
			}

			calcSummen();
		}

		/// <summary>
		/// Totals over all data rows, excluding the new-row placeholder; the results go out through
		/// NewSum.
		/// </summary>
		private void calcSummen() {
			// DBNetto accumulates cost; EKPos and Preis are summed as well, but they are not part
			// of the event.
			float DBNetto = 0;
			float Preis = 0;
			float Summe = 0;
			float SummeBrutto = 0;
			float EKPos = 0;

			// Walks the grid's rows rather than the table, so deleted rows are not included. The
			// Auswahl flag has no effect on the totals.
			foreach (DataGridViewRow row in gridDaten.Rows) {
			// Only standalone rows (SetId null) and combined-price header rows (SetId equal to
			// their own Id) are counted. Member rows of a combined price are skipped so their
			// amounts are not added twice. Example: members with Summe 50 and 30 under a header
			// with Summe 70 add 70 in total.
			if (!row.IsNewRow && (
                (row.Cells["colSetId"].Value == System.DBNull.Value) ||
				((row.Cells["colSetId"].Value != System.DBNull.Value) && row.Cells["colSetId"].Value.ToString() == row.Cells["colId"].Value.ToString() ))) {

					// Counted rows must hold numbers in colEK, colPreis, colSumme and
					// colSummeBrutto, because Convert.ToSingle throws on DBNull.
					EKPos += Convert.ToSingle(row.Cells["colEK"].Value);
						// A row with no Menge adds no cost, but its Summe is still added to
						// revenue.
						if (row.Cells["colMenge"].Value != System.DBNull.Value)
							DBNetto += Convert.ToSingle(row.Cells["colEK"].Value) * Convert.ToSingle(row.Cells["colMenge"].Value);

					Preis += Convert.ToSingle(row.Cells["colPreis"].Value);
					Summe += Convert.ToSingle(row.Cells["colSumme"].Value);
					SummeBrutto += Convert.ToSingle(row.Cells["colSummeBrutto"].Value);
				}
			}
			// DBNetto accumulates cost (EK times Menge). So sumDBNetto is net revenue minus cost,
			// and sumEKNetto is that cost.
			sumDBNetto = Summe - DBNetto ;
			// The margin is relative to cost, not to price: Summe 170 against cost 120 gives (170
			// / 120 - 1) * 100 ≈ 41.67.
			sumDBProz = (Summe / (DBNetto) - 1 ) * 100;
			// The sumDBProz above becomes NaN on an empty grid (0 / 0) and Infinity when there is
			// revenue but no cost.
			sumEKNetto = DBNetto;
			sumNetto = Summe;
			sumBrutto = SummeBrutto;

			/// Übermittelt die Summen an das Editor-Control
            if (this.NewSum != null) this.NewSum(this, new SumEventArgs(sumDBNetto, sumDBProz, sumEKNetto, sumNetto, sumBrutto));
		}

		#region Properties 
		/// <summary>
		/// Exposes the grid's own column collection, so callers change the live columns directly.
		/// </summary>
		public DataGridViewColumnCollection Columns {
			get {return this.gridDaten.Columns;}
		}

		public System.Int32 RowCount {
			get {return this.gridDaten.RowCount;}
			set {this.gridDaten.RowCount = value;}
		}
		public bool ReadOnly {
			get { return this.gridDaten.ReadOnly; }
			set {
				// Read-only also blocks adding and deleting rows; ClearSelection drops any
				// highlighted row.
				this.gridDaten.ReadOnly = value; 

				this.gridDaten.AllowUserToAddRows = !value;
				this.gridDaten.AllowUserToDeleteRows = !value;
				this.gridDaten.ClearSelection();
			}
		}

		/// <summary>
		/// Returns the grid's live selection. KombipreisDelete reads it through this property.
		/// </summary>
		public DataGridViewSelectedRowCollection SelectedRows {
			get {
				return this.gridDaten.SelectedRows;
			}
		}
		#endregion
		#region Spaltensettings

		/// <summary>
		/// Keys are built from the type name, the column name and a suffix. For RvsTyp.Angebot and
		/// colEK they are "AngebotcolEKVisible" and "AngebotcolEKWidth", so Open must have set typ
		/// first.
		/// </summary>
		public void ColSettingsLoad() {
			bool colvisible;
			float colwidth = 0;
            
			foreach (DataGridViewColumn row in this.gridDaten.Columns) {
				// Width is restored only for columns whose stored visibility exists and is true;
				// others keep their designer width.
				if (Einstellungen.Instance.Laden(typ.ToString() + row.Name + "Visible", out colvisible)) {
					row.Visible = colvisible;
					if (colvisible) {
                        if (Einstellungen.Instance.Laden(typ.ToString() + row.Name + "Width", ref colwidth))
							row.Width = Convert.ToInt32(colwidth);
					}
				}
			}
		}
		
		public void ColSettingsSave() {
			foreach (DataGridViewColumn row in this.gridDaten.Columns) {
				// Key columns are never stored, so their designer settings stay in force.
				if (row.Name != "colId" && row.Name != "colSetId" && row.Name != "colSetIdd") {
                    // Width is stored as a float holding a whole number, and ColSettingsLoad
                    // converts it back with Convert.ToInt32.
                    Einstellungen.Instance.Speichern(typ.ToString()  + row.Name + "Width", (float) Convert.ToInt32(row.Width));
                    Einstellungen.Instance.Speichern(typ.ToString() + row.Name + "Visible", row.Visible);
				}
			}
		}
		#endregion

		/// <summary>
		/// Runs each time an editor opens. Autocomplete is set up first, then the search key
		/// handler, then the "..." button, which is shown only for the text and article-number
		/// columns.
		/// </summary>
		private void gridDaten_EditingControlShowing(object sender, System.Windows.Forms.DataGridViewEditingControlShowingEventArgs e) {
			/// Autocomplete 
			AddAutoComplete(sender, e);

			// The editing control is reused between cells. Removing the handler first keeps KeyUp
			// subscribed at most once, and it is added again only for the text and article-number
			// columns.
			e.Control.KeyUp -= Control_KeyUp;

			/// Button anzeigen
			string key = "cmdEdit";
             
			// einen Knopf dazu legen, wenn er nicht schon dran ist.
			if (this.gridDaten.CurrentCell.OwningColumn.Name == "colText" || this.gridDaten.CurrentCell.OwningColumn.Name == "colArtNr") {
                // Attached only here, so F3 and Ctrl+F search only works in colText and colArtNr.
                e.Control.KeyUp += Control_KeyUp;

				Button btn;
                // The "..." button is created once on the EditingPanel and found by name
                // afterwards; other columns remove it.
                if (!this.gridDaten.EditingPanel.Controls.ContainsKey(key))
				{
				    // The Click handler is attached once, when the button is created. The same
				    // button is found by name later, so clicks do not stack handlers.
				    btn = new Button();
				    btn.Click += new EventHandler(btn_Click);
				    btn.Dock = DockStyle.Right;
				    btn.Name = key;
                    this.gridDaten.EditingPanel.Controls.Add(btn);
				}
				else
				{
				    btn = (this.gridDaten.EditingPanel.Controls[key] as Button);
				}
				btn.Text = "...";
				btn.Width = 25;
            	// Keeps the button above the editing control inside the EditingPanel, so it is not
            	// covered.
            	btn.BringToFront();
            }
			else {
				// Other columns take the button off the panel, so it does not show next to their
				// editors.
				if (this.gridDaten.EditingPanel.Controls.ContainsKey(key)) 
				{this.gridDaten.EditingPanel.Controls.RemoveByKey(key);}
			} 
		}

		/// <summary>
		/// Position texts are offered only for the column at index 5. The list is rebuilt from
		/// Positionsdaten each time an editor opens there, and other columns switch autocomplete
		/// off.
		/// </summary>
		private void AddAutoComplete(object sender, DataGridViewEditingControlShowingEventArgs e) {

			/// Die Autocomplete-Methode hängt sich irgendwo am EditingControl ran 

			TextBox textControl = (e.Control as TextBox);

			// The column test uses the numeric index, so it depends on the designer column order
			// in InitializeComponent.
			if (this.gridDaten.CurrentCellAddress.X == 5) {
				
				autocomptexte.Clear();
				autocomptexte.AddRange(TeldaTec.Logik.Positionsdaten.Instance.PosTexte.ToArray());
				
				// Custom source, mode and source type are set together on the reused TextBox. The
				// else branch only switches the mode off.
				textControl.AutoCompleteCustomSource = autocomptexte;
				textControl.AutoCompleteMode = AutoCompleteMode.SuggestAppend;
				textControl.AutoCompleteSource = AutoCompleteSource.CustomSource;
			}
			else {
				textControl.AutoCompleteMode = AutoCompleteMode.None;
			}
		}

        /// <summary>
        /// Attached to the reused editing control in gridDaten_EditingControlShowing.
        /// </summary>
        private void Control_KeyUp(object sender, KeyEventArgs e) {
            // F3 or Ctrl+F opens the search.
            if (e.KeyCode == Keys.F3 || (e.Control && e.KeyCode == Keys.F)) { Suche(); }
        }

		/// <summary>
		/// Click handler for the "..." button on the editing panel; it runs the same search as the
		/// keys.
		/// </summary>
		private void btn_Click(object sender, EventArgs e) {
            Suche();
		}

        private void Suche() {
            // Column index 2 only shows a message; every other column opens the position search
            // with the text being edited.
            if (this.gridDaten.CurrentCell.ColumnIndex == 2) {
				
				// Suche nach ArtNr
				MessageBox.Show("Suche Artikel....");
			}
			else {
				PostionsAuswahl searchwin = new PostionsAuswahl(0);
				
				// EditedFormattedValue holds the text still in the editor, so the search uses what
				// the user typed before committing it.
				searchwin.SucheText = this.gridDaten.CurrentCell.EditedFormattedValue.ToString();
				searchwin.SucheStart();

				if (searchwin.ShowDialog() == DialogResult.OK) {

					// Wenn eine Zeile ausgewählt wurde kann's zurückgehen
					foreach (DataGridViewColumn gridcol in this.gridDaten.Columns) {
                        // Position, quantity and key columns keep their values. All other cells
                        // are copied by column name from the chosen line, so both grids must use
                        // the same column names.
                        if (gridcol.Name != "colPosition" && gridcol.Name != "colMenge" && gridcol.Name != "colId" && gridcol.Name != "colSetId" && gridcol.Name != "colSetIdd") {
							
                            // Ends the current edit so the copied value is not overwritten by text
                            // still in the editor.
                            gridDaten.EndEdit();
							// The copied values are written straight into the current row's cells
							// and into its bound DataRow. Any name missing from the chosen line
							// fails at this lookup.
							this.gridDaten.CurrentRow.Cells[gridcol.Name].Value = searchwin.Detail.Cells[gridcol.Name].Value;
						}
					}
				}
				// Closed after every dialog result.
				searchwin.Close();
			}
        }

		private void gridDaten_CellFormatting(object sender, System.Windows.Forms.DataGridViewCellFormattingEventArgs e) {
			
			// colStatus has no DataPropertyName, so its image comes from the row's StatusId field
			// of the underlying DataRowView.
			if (gridDaten.Columns[e.ColumnIndex].Name == "colStatus") {
			    
                long status = 1;
			    try {
			        // TryParse writes 0 on failure, so an unreadable status shows no icon despite
			        // the start value 1.
			        Int64.TryParse(((DataRowView) gridDaten.Rows[e.RowIndex].DataBoundItem)["StatusId"].ToString(), out status);
			    } catch (Exception) { }

				// A status value without a case leaves e.Value as the grid supplied it, so no
				// status icon is chosen for it.
				switch (typ) {
					case RvsTyp.Angebot:
						switch (status) {
							case 1: e.Value = Properties.Resources.StatusOrange; break;
							case 2: e.Value = Properties.Resources.StatusGrün; break;
							case 3: e.Value = Properties.Resources.StatusSchwarz; break;
							case 4: e.Value = Properties.Resources.StatusBlau; break;
						}
						break;
						
					case RvsTyp.Lieferschein:
						switch (status) {
							case 1: e.Value = Properties.Resources.StatusOrange; break;
							case 2: e.Value = Properties.Resources.StatusGrün; break;
							case 3: e.Value = Properties.Resources.StatusSchwarz; break;
						}
						break;

					case RvsTyp.Auftrag:	
						switch (status) {
							case 1: e.Value = Properties.Resources.StatusOrange; break;
							case 2: e.Value = Properties.Resources.StatusGrün; break;
							case 3: e.Value = Properties.Resources.StatusSchwarz; break;
						}
						break;

					case RvsTyp.Rechnung:	
						// Invoices and reminders swap the meaning of 2 and 3 compared with the
						// other types, and 4 and 5 both show red.
						switch(status) {
							case 1: e.Value = Properties.Resources.StatusOrange; break;
							case 2: e.Value = Properties.Resources.StatusSchwarz; break;
							case 3: e.Value = Properties.Resources.StatusGrün; break;
							case 4: e.Value = Properties.Resources.StatusRot; break;
                            case 5: e.Value = Properties.Resources.StatusRot; break;
						}
						break;

                    case RvsTyp.Mahnung:
						switch(status) {
							case 1: e.Value = Properties.Resources.StatusOrange; break;
							case 2: e.Value = Properties.Resources.StatusSchwarz; break;
							case 3: e.Value = Properties.Resources.StatusGrün; break;
							case 4: e.Value = Properties.Resources.StatusRot; break;
                            case 5: e.Value = Properties.Resources.StatusRot; break;
						}
						break;
				}
			}

			int i = e.RowIndex;

			// The placeholder row holds no data, so the colour rules below are skipped for it.
			if (gridDaten.Rows[i].IsNewRow) return;	

			if (gridDaten.Columns[e.ColumnIndex].Name == "colDBProz") {

				// Negative margins are shown in red. DBProz -5 gets a red cell, while 0 keeps the
				// default colour.
				if (e.Value != System.DBNull.Value && Convert.ToSingle(e.Value) < 0) {
					e.CellStyle.BackColor = Color.Red;				
				}
			}

			if (gridDaten.Columns[e.ColumnIndex].Name == "colPosition") {

				// In the Pos column, header rows of a combined price show Khaki and member rows
				// show Olive.
				if (gridDaten["colSetId", i].Value != System.DBNull.Value) {

					// Both casts require Int64 columns and a non-null Id on any row that has a
					// SetId.
					long setid = (long) gridDaten["colSetId", i].Value;
					long rowid = (long) gridDaten["colId", i].Value;

					if (setid == rowid) {
						e.CellStyle.BackColor = Color.Khaki;
					} 
					else {
						e.CellStyle.BackColor = Color.Olive;
					}				
				}
			}
		}
		
		#region Event-Handling
		private void gridDaten_UserAddedRow(object sender, DataGridViewRowEventArgs e) {
            
			int i = e.Row.Index;
		}

		private void gridDaten_Leave(object sender, System.EventArgs e) {
			// Leaving the grid makes the current cell the first displayed cell. Mono's setter throws
			// on an empty grid's null cell, which .NET ignores.
			if (gridDaten.CurrentCell != null) gridDaten.FirstDisplayedCell = gridDaten.CurrentCell;
		}
		
		/// <summary>
		/// The parent form must be a Kundenliste, otherwise the cast throws.
		/// </summary>
		private void OpenRechnungen(DataRow rowDaten) {
			((Kundenliste) this.ParentForm).OpenRechnung((long) rowDaten["Idr"], 77);
		}
		
		/// <summary>
		/// Like the other Open* helpers, it passes the row's Idr and the same second argument to
		/// the matching Kundenliste method.
		/// </summary>
		private void OpenAngebot(DataRow rowDaten) {
			((Kundenliste) this.ParentForm).OpenAngebot((long) rowDaten["Idr"], 77);
		}

		private void OpenAuftrag(DataRow rowDaten) {
			((Kundenliste) this.ParentForm).OpenAuftrag((long) rowDaten["Idr"], 77);
		}	

		private void OpenLieferschein(DataRow rowDaten) {
			((Kundenliste) this.ParentForm).OpenLieferschein((long) rowDaten["Idr"], 77);
		}	
		#endregion

		private void gridDaten_CellEnter(object sender, System.Windows.Forms.DataGridViewCellEventArgs e) {
		}

        private void gridDaten_CellMouseDoubleClick(object sender, System.Windows.Forms.DataGridViewCellMouseEventArgs e) {
            // Uses the first selected row. With FullRowSelect, double-clicking a data cell has
            // already selected its row.
            if (gridDaten.SelectedRows.Count > 0) {
                // Mahnung has no case here, so double-clicking a reminder opens nothing.
                switch (typ) {
                    case RvsTyp.Angebot:
                        this.OpenAngebot(((DataRowView)gridDaten.SelectedRows[0].DataBoundItem).Row);
                        break;

                    case RvsTyp.Lieferschein:
                        this.OpenLieferschein(((DataRowView)gridDaten.SelectedRows[0].DataBoundItem).Row);
                        break;

                    case RvsTyp.Auftrag:
                        this.OpenAuftrag(((DataRowView)gridDaten.SelectedRows[0].DataBoundItem).Row);
                        break;

                    case RvsTyp.Rechnung:
                        this.OpenRechnungen(((DataRowView)gridDaten.SelectedRows[0].DataBoundItem).Row);
                        break;
                }
            }
        }

        private void gridDaten_MouseDoubleClick(object sender, MouseEventArgs e) {
        }
		
		/// <summary> 
        /// Erforderliche Designervariable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;

		/// <summary> 
		/// Die verwendeten Ressourcen bereinigen.
		/// </summary>
		protected override void Dispose( bool disposing ) {
			// components stays null in InitializeComponent, so only base.Dispose releases the grid
			// and the other child controls.
			if( disposing && components != null )
			{
				components.Dispose();
			}
			base.Dispose( disposing );
		}

        #region Vom Komponenten-Designer generierter Code

        /// <summary>
        /// Columns map to table fields through DataPropertyName. Column1 shows Rnummer and Column2
        /// shows Datum, while colStatus is unbound and gets its image in CellFormatting.
        /// </summary>
        private DataGridViewImageColumn colStatus;
        private DataGridViewTextBoxColumn colId;
        private DataGridViewTextBoxColumn Column1;
        private DataGridViewTextBoxColumn Column2;
        private DataGridViewTextBoxColumn colSetId;
        private DataGridViewTextBoxColumn colPosition;
        private DataGridViewTextBoxColumn colMenge;
        private DataGridViewTextBoxColumn colArtNr;
        private DataGridViewTextBoxColumn colText;
        private DataGridViewTextBoxColumn colMwSt;
        private DataGridViewTextBoxColumn colEK;
        private DataGridViewTextBoxColumn colEKBrutto;
        private DataGridViewTextBoxColumn colDB;
        private DataGridViewTextBoxColumn colDBBrutto;
        private DataGridViewTextBoxColumn colDBProz;
        private DataGridViewTextBoxColumn colLP;
        private DataGridViewTextBoxColumn colLPBrutto;
        private DataGridViewTextBoxColumn colRabatt;
        private DataGridViewTextBoxColumn colPreis;
        private DataGridViewTextBoxColumn colPreisBrutto;
        private DataGridViewTextBoxColumn colSumme;
        private DataGridViewTextBoxColumn colSummeBrutto;

        /// <summary>
        /// The AddRange order here fixes the column indices that AddAutoComplete (5) and Suche (2)
        /// test. The grid events are wired here once, and the grid and every column start
        /// read-only.
        /// </summary>
        private void InitializeComponent() {
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle3 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle4 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle5 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle6 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle7 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle8 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle9 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle10 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle11 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle12 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle13 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle14 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle15 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle16 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle17 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle18 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle19 = new System.Windows.Forms.DataGridViewCellStyle();
            this.gridDaten = new System.Windows.Forms.DataGridView();
            this.colStatus = new System.Windows.Forms.DataGridViewImageColumn();
            this.colId = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column1 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column2 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colSetId = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colPosition = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colMenge = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colArtNr = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colText = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colMwSt = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colEK = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colEKBrutto = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colDB = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colDBBrutto = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colDBProz = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colLP = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colLPBrutto = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colRabatt = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colPreis = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colPreisBrutto = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colSumme = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colSummeBrutto = new System.Windows.Forms.DataGridViewTextBoxColumn();
            ((System.ComponentModel.ISupportInitialize)(this.gridDaten)).BeginInit();
            this.SuspendLayout();
            // 
            // gridDaten
            // 
            dataGridViewCellStyle1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(230)))), ((int)(((byte)(230)))), ((int)(((byte)(230)))));
            this.gridDaten.AlternatingRowsDefaultCellStyle = dataGridViewCellStyle1;
            dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle2.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle2.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle2.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle2.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle2.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle2.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.gridDaten.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle2;
            this.gridDaten.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.gridDaten.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.colStatus,
            this.colId,
            this.Column1,
            this.Column2,
            this.colSetId,
            this.colPosition,
            this.colMenge,
            this.colArtNr,
            this.colText,
            this.colMwSt,
            this.colEK,
            this.colEKBrutto,
            this.colDB,
            this.colDBBrutto,
            this.colDBProz,
            this.colLP,
            this.colLPBrutto,
            this.colRabatt,
            this.colPreis,
            this.colPreisBrutto,
            this.colSumme,
            this.colSummeBrutto});
            dataGridViewCellStyle3.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle3.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle3.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle3.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle3.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle3.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle3.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.gridDaten.DefaultCellStyle = dataGridViewCellStyle3;
            this.gridDaten.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gridDaten.Location = new System.Drawing.Point(0, 0);
            this.gridDaten.MultiSelect = false;
            this.gridDaten.Name = "gridDaten";
            this.gridDaten.ReadOnly = true;
            dataGridViewCellStyle4.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle4.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle4.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle4.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle4.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle4.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle4.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.gridDaten.RowHeadersDefaultCellStyle = dataGridViewCellStyle4;
            this.gridDaten.RowHeadersWidth = 25;
            this.gridDaten.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.gridDaten.Size = new System.Drawing.Size(1095, 379);
            this.gridDaten.TabIndex = 5;
            this.gridDaten.UserDeletingRow += new System.Windows.Forms.DataGridViewRowCancelEventHandler(this.gridDaten_UserDeletingRow);
            this.gridDaten.UserAddedRow += new System.Windows.Forms.DataGridViewRowEventHandler(this.gridDaten_UserAddedRow);
            this.gridDaten.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.gridDaten_MouseDoubleClick);
            this.gridDaten.Leave += new System.EventHandler(this.gridDaten_Leave);
            this.gridDaten.CellFormatting += new System.Windows.Forms.DataGridViewCellFormattingEventHandler(this.gridDaten_CellFormatting);
            this.gridDaten.CellEndEdit += new System.Windows.Forms.DataGridViewCellEventHandler(this.gridDaten_CellEndEdit);
            this.gridDaten.CellMouseDoubleClick += new System.Windows.Forms.DataGridViewCellMouseEventHandler(this.gridDaten_CellMouseDoubleClick);
            this.gridDaten.EditingControlShowing += new System.Windows.Forms.DataGridViewEditingControlShowingEventHandler(this.gridDaten_EditingControlShowing);
            this.gridDaten.DataError += new System.Windows.Forms.DataGridViewDataErrorEventHandler(this.gridDaten_DataError);
            this.gridDaten.CellEnter += new System.Windows.Forms.DataGridViewCellEventHandler(this.gridDaten_CellEnter);
            // 
            // colStatus
            // 
            this.colStatus.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
            this.colStatus.HeaderText = "Status";
            this.colStatus.Name = "colStatus";
            this.colStatus.ReadOnly = true;
            this.colStatus.Width = 50;
            // 
            // colId
            // 
            this.colId.DataPropertyName = "Id";
            this.colId.HeaderText = "Id";
            this.colId.Name = "colId";
            this.colId.ReadOnly = true;
            this.colId.Visible = false;
            // 
            // Column1
            // 
            this.Column1.DataPropertyName = "Rnummer";
            this.Column1.HeaderText = " Nr.:";
            this.Column1.Name = "Column1";
            this.Column1.ReadOnly = true;
            this.Column1.Width = 80;
            // 
            // Column2
            // 
            this.Column2.DataPropertyName = "Datum";
            this.Column2.HeaderText = "Datum";
            this.Column2.Name = "Column2";
            this.Column2.ReadOnly = true;
            this.Column2.Width = 80;
            // 
            // colSetId
            // 
            this.colSetId.DataPropertyName = "SetId";
            this.colSetId.HeaderText = "SetId";
            this.colSetId.Name = "colSetId";
            this.colSetId.ReadOnly = true;
            this.colSetId.Visible = false;
            // 
            // colPosition
            // 
            this.colPosition.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
            this.colPosition.DataPropertyName = "Position";
            dataGridViewCellStyle5.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            dataGridViewCellStyle5.Format = "N0";
            dataGridViewCellStyle5.NullValue = "0";
            this.colPosition.DefaultCellStyle = dataGridViewCellStyle5;
            this.colPosition.HeaderText = "Pos";
            this.colPosition.Name = "colPosition";
            this.colPosition.ReadOnly = true;
            this.colPosition.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.colPosition.Width = 35;
            // 
            // colMenge
            // 
            this.colMenge.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
            this.colMenge.DataPropertyName = "Menge";
            dataGridViewCellStyle6.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            dataGridViewCellStyle6.Format = "N2";
            dataGridViewCellStyle6.NullValue = "0";
            this.colMenge.DefaultCellStyle = dataGridViewCellStyle6;
            this.colMenge.HeaderText = "Menge";
            this.colMenge.Name = "colMenge";
            this.colMenge.ReadOnly = true;
            this.colMenge.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.colMenge.Width = 50;
            // 
            // colArtNr
            // 
            this.colArtNr.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
            this.colArtNr.DataPropertyName = "ArtikelId";
            this.colArtNr.HeaderText = "Art Nr.";
            this.colArtNr.Name = "colArtNr";
            this.colArtNr.ReadOnly = true;
            this.colArtNr.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.colArtNr.Width = 50;
            // 
            // colText
            // 
            this.colText.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.colText.DataPropertyName = "Text";
            this.colText.DividerWidth = 1;
            this.colText.HeaderText = "Text";
            this.colText.Name = "colText";
            this.colText.ReadOnly = true;
            this.colText.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // colMwSt
            // 
            this.colMwSt.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
            this.colMwSt.DataPropertyName = "MwStSatz";
            dataGridViewCellStyle7.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            dataGridViewCellStyle7.Format = "N2";
            dataGridViewCellStyle7.NullValue = "0,00";
            this.colMwSt.DefaultCellStyle = dataGridViewCellStyle7;
            this.colMwSt.DividerWidth = 1;
            this.colMwSt.HeaderText = "MwSt. Satz";
            this.colMwSt.Name = "colMwSt";
            this.colMwSt.ReadOnly = true;
            this.colMwSt.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.colMwSt.Width = 40;
            // 
            // colEK
            // 
            this.colEK.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
            this.colEK.DataPropertyName = "Einkaufspreis";
            dataGridViewCellStyle8.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            dataGridViewCellStyle8.Format = "N2";
            dataGridViewCellStyle8.NullValue = "0,00";
            this.colEK.DefaultCellStyle = dataGridViewCellStyle8;
            this.colEK.HeaderText = "Einkauf Netto";
            this.colEK.Name = "colEK";
            this.colEK.ReadOnly = true;
            this.colEK.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.colEK.Width = 50;
            // 
            // colEKBrutto
            // 
            this.colEKBrutto.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
            this.colEKBrutto.DataPropertyName = "EKBrutto";
            dataGridViewCellStyle9.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            dataGridViewCellStyle9.Format = "N2";
            dataGridViewCellStyle9.NullValue = "0,00";
            this.colEKBrutto.DefaultCellStyle = dataGridViewCellStyle9;
            this.colEKBrutto.DividerWidth = 1;
            this.colEKBrutto.HeaderText = "Einkauf Brutto";
            this.colEKBrutto.Name = "colEKBrutto";
            this.colEKBrutto.ReadOnly = true;
            this.colEKBrutto.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.colEKBrutto.Width = 50;
            // 
            // colDB
            // 
            this.colDB.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
            this.colDB.DataPropertyName = "DB";
            dataGridViewCellStyle10.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            dataGridViewCellStyle10.Format = "N2";
            dataGridViewCellStyle10.NullValue = "0,00";
            this.colDB.DefaultCellStyle = dataGridViewCellStyle10;
            this.colDB.HeaderText = "DB Netto";
            this.colDB.Name = "colDB";
            this.colDB.ReadOnly = true;
            this.colDB.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.colDB.Width = 50;
            // 
            // colDBBrutto
            // 
            this.colDBBrutto.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
            this.colDBBrutto.DataPropertyName = "DBBrutto";
            dataGridViewCellStyle11.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            dataGridViewCellStyle11.Format = "N2";
            dataGridViewCellStyle11.NullValue = "0,00";
            this.colDBBrutto.DefaultCellStyle = dataGridViewCellStyle11;
            this.colDBBrutto.HeaderText = "DB Brutto";
            this.colDBBrutto.Name = "colDBBrutto";
            this.colDBBrutto.ReadOnly = true;
            this.colDBBrutto.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.colDBBrutto.Width = 50;
            // 
            // colDBProz
            // 
            this.colDBProz.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
            this.colDBProz.DataPropertyName = "DBProz";
            dataGridViewCellStyle12.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            dataGridViewCellStyle12.Format = "N2";
            dataGridViewCellStyle12.NullValue = "0,00";
            this.colDBProz.DefaultCellStyle = dataGridViewCellStyle12;
            this.colDBProz.HeaderText = "DB Proz.";
            this.colDBProz.Name = "colDBProz";
            this.colDBProz.ReadOnly = true;
            this.colDBProz.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.colDBProz.Width = 50;
            // 
            // colLP
            // 
            this.colLP.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
            this.colLP.DataPropertyName = "Listenpreis";
            dataGridViewCellStyle13.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            dataGridViewCellStyle13.Format = "N2";
            dataGridViewCellStyle13.NullValue = "0,00";
            this.colLP.DefaultCellStyle = dataGridViewCellStyle13;
            this.colLP.HeaderText = "Listenpreis Netto";
            this.colLP.Name = "colLP";
            this.colLP.ReadOnly = true;
            this.colLP.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.colLP.Width = 50;
            // 
            // colLPBrutto
            // 
            this.colLPBrutto.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
            this.colLPBrutto.DataPropertyName = "LPBrutto";
            dataGridViewCellStyle14.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            dataGridViewCellStyle14.Format = "N2";
            dataGridViewCellStyle14.NullValue = "0,00";
            this.colLPBrutto.DefaultCellStyle = dataGridViewCellStyle14;
            this.colLPBrutto.DividerWidth = 1;
            this.colLPBrutto.HeaderText = "Listenpreis Brutto";
            this.colLPBrutto.Name = "colLPBrutto";
            this.colLPBrutto.ReadOnly = true;
            this.colLPBrutto.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.colLPBrutto.Width = 50;
            // 
            // colRabatt
            // 
            this.colRabatt.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
            this.colRabatt.DataPropertyName = "Rabatt";
            dataGridViewCellStyle15.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            dataGridViewCellStyle15.Format = "N2";
            dataGridViewCellStyle15.NullValue = "0,00";
            this.colRabatt.DefaultCellStyle = dataGridViewCellStyle15;
            this.colRabatt.DividerWidth = 1;
            this.colRabatt.HeaderText = "Rabatt";
            this.colRabatt.Name = "colRabatt";
            this.colRabatt.ReadOnly = true;
            this.colRabatt.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.colRabatt.Width = 50;
            // 
            // colPreis
            // 
            this.colPreis.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
            this.colPreis.DataPropertyName = "Preis";
            dataGridViewCellStyle16.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            dataGridViewCellStyle16.Format = "N2";
            dataGridViewCellStyle16.NullValue = "0,00";
            this.colPreis.DefaultCellStyle = dataGridViewCellStyle16;
            this.colPreis.HeaderText = "Preis Netto";
            this.colPreis.Name = "colPreis";
            this.colPreis.ReadOnly = true;
            this.colPreis.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.colPreis.Width = 50;
            // 
            // colPreisBrutto
            // 
            this.colPreisBrutto.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
            this.colPreisBrutto.DataPropertyName = "PreisBrutto";
            dataGridViewCellStyle17.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            dataGridViewCellStyle17.Format = "N2";
            dataGridViewCellStyle17.NullValue = "0,00";
            this.colPreisBrutto.DefaultCellStyle = dataGridViewCellStyle17;
            this.colPreisBrutto.DividerWidth = 1;
            this.colPreisBrutto.HeaderText = "Preis Brutto";
            this.colPreisBrutto.Name = "colPreisBrutto";
            this.colPreisBrutto.ReadOnly = true;
            this.colPreisBrutto.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.colPreisBrutto.Width = 50;
            // 
            // colSumme
            // 
            this.colSumme.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
            this.colSumme.DataPropertyName = "Summe";
            dataGridViewCellStyle18.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            dataGridViewCellStyle18.BackColor = System.Drawing.SystemColors.ControlLight;
            dataGridViewCellStyle18.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle18.Format = "N2";
            dataGridViewCellStyle18.NullValue = "0,00";
            this.colSumme.DefaultCellStyle = dataGridViewCellStyle18;
            this.colSumme.HeaderText = "Summe Netto";
            this.colSumme.Name = "colSumme";
            this.colSumme.ReadOnly = true;
            this.colSumme.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.colSumme.Width = 60;
            // 
            // colSummeBrutto
            // 
            this.colSummeBrutto.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
            this.colSummeBrutto.DataPropertyName = "SummeBrutto";
            dataGridViewCellStyle19.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            dataGridViewCellStyle19.BackColor = System.Drawing.SystemColors.ControlLight;
            dataGridViewCellStyle19.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle19.Format = "N2";
            dataGridViewCellStyle19.NullValue = "0,00";
            this.colSummeBrutto.DefaultCellStyle = dataGridViewCellStyle19;
            this.colSummeBrutto.DividerWidth = 1;
            this.colSummeBrutto.HeaderText = "Summe Brutto";
            this.colSummeBrutto.Name = "colSummeBrutto";
            this.colSummeBrutto.ReadOnly = true;
            this.colSummeBrutto.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.colSummeBrutto.Width = 60;
            // 
            // GridDetailsKunde
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.gridDaten);
            this.Name = "GridDetailsKunde";
            this.Size = new System.Drawing.Size(1095, 379);
            ((System.ComponentModel.ISupportInitialize)(this.gridDaten)).EndInit();
            this.ResumeLayout(false);

        }
		#endregion


    }
}
