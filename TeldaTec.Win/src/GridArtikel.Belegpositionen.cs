using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using TeldaTec.Logik;

namespace TeldaTec.Win
{
    /// <summary>
    /// Positionen der Belege (Kassa, Rechnung, Gutschrift, Angebot, Auftrag, Lieferschein): die Methoden, die
    /// Kassa_system, Rechnungen, Gutschrift, Belegeditor und Kunde an ihrem Positionsgrid aufrufen. Die Kassa
    /// bucht ihre Bons als Rechnungen, ihre Positionen stehen daher in RechnungenDetails.
    /// </summary>
    public partial class GridArtikel
    {
        public event EventHandler<SumtEventArgs> Newtex; // meldet Text und Artikelart der gewählten Position

        private int posnr = 0; // zuletzt vergebene Positionsnummer
        private bool leerzeile = false; // Mono: die Positionen enden in einer leeren Zeile (Leerzeile)
        private readonly Dictionary<long, string> artikelart = new Dictionary<long, string>();
        private readonly Dictionary<long, string> artikelnummer = new Dictionary<long, string>();

        public void Open(RvsTyp typ, long masterId, int net, long tierId, string ohr)
        {
            Binden(typ, masterId, Laden(typ, masterId, net, tierId, ohr));
        }

        private bool serie = false; // die Positionen einer Serienrechnung (SerieRechnungDetails)

        /// <summary>Die Positionen der Serienrechnung masterId (SerieRechnung), wie die einer Rechnung.</summary>
        public void OpenSerie(long masterId, int net)
        {
            serie = true;
            Binden(RvsTyp.Rechnung, masterId, DBAccess.SerieRechnungenDetailsSelectByRechnungenId(masterId, net));
        }

        private static DataTable Laden(RvsTyp typ, long masterId, int net, long tierId, string ohr)
        {
            switch (typ)
            {
                case RvsTyp.Angebot:
                    return DBAccess.AngeboteDetailsSelectByAngebotId(masterId, net);
                case RvsTyp.Auftrag:
                    return DBAccess.AuftraegeDetailsSelectByAuftraegeId(masterId, net, tierId, ohr);
                case RvsTyp.Lieferschein:
                    return DBAccess.LieferscheinDetailsSelectByAngebotId(masterId, net);
                case RvsTyp.Gutschrift:
                    return DBAccess.GutschriftDetailsSelectByRechnungenId(masterId, net);
                case RvsTyp.Preisanfrage:
                case RvsTyp.Bestellung:
                    return DBAccess.LieferungenDetailsSelectByLieferungenId(masterId);
                default:
                    return DBAccess.RechnungenDetailsSelectByRechnungenId(masterId, net);
            }
        }

        /// <summary>
        /// Bindet die geladenen Positionen wie Open(RvsTyp, long): Handler erst nach dem Laden,
        /// damit das Laden nicht als Änderung zählt.
        /// </summary>
        protected void Binden(RvsTyp typ, long masterId, DataTable daten)
        {
            gridDaten.Columns[0].Visible = false;
            this.typ = typ;
            this.masterId = masterId;
            details = daten;
            Leerzeile();
            gridDaten.AutoGenerateColumns = false;
            gridDaten.DataSource = details;
            // Die Einkaufspositionen kommen ohne Spannen und Bruttowerte (die der Lieferung aus dem Einkaufspreis):
            // sie folgen den Nettowerten, wie in einer getippten Zeile.
            if (typ == RvsTyp.Preisanfrage || typ == RvsTyp.Bestellung || typ == RvsTyp.Lieferung)
                foreach (DataGridViewRow zeile in gridDaten.Rows)
                    if (Convert.ToString(zeile.Cells["colMenge"].Value) != "")
                    {
                        calcField("colEK", zeile.Index);
                        calcField("colMwSt", zeile.Index);
                    }
            details.ColumnChanged += new DataColumnChangeEventHandler(details_ColumnChanged);
            details.RowChanged += new DataRowChangeEventHandler(details_RowChanged);
            details.RowDeleted += new DataRowChangeEventHandler(details_RowDeleted);
            gridDaten.SelectionChanged -= Positionsauswahl;
            gridDaten.SelectionChanged += Positionsauswahl;

            calcSummen();
            dirty = false;
        }

        private string Schluessel()
        {
            if (typ == RvsTyp.Angebot) return "AngebotId";
            if (typ == RvsTyp.Auftrag) return "AuftragId";
            if (typ == RvsTyp.Lieferschein) return "LieferscheinId";
            if (typ == RvsTyp.Gutschrift) return "GutschriftId";
            if (typ == RvsTyp.Preisanfrage || typ == RvsTyp.Bestellung) return "LieferungId";
            return "RechnungId";
        }

        public void Save(long masterId)
        {
            gridDaten.EndEdit();
            ((CurrencyManager)BindingContext[gridDaten.DataSource]).EndCurrentEdit();
            // Saving filters the positions; Mono's grid fails removing the row of its current cell.
            gridDaten.CurrentCell = null;
            // As Save(RvsTyp, long): a line without quantity and price is dropped (the grid's empty new lines).
            for (int i = details.Rows.Count - 1; i >= 0; i--)
                if (details.Rows[i].RowState != DataRowState.Deleted && Convert.ToString(details.Rows[i]["Menge"]) == ""
                    && Convert.ToSingle(details.Rows[i]["Preis"]) == 0)
                    details.Rows[i].Delete();

            this.masterId = masterId;
            string key = Schluessel();
            foreach (DataRow row in details.Rows)
            {
                if (row.RowState == DataRowState.Deleted) continue;
                if (row[key] == DBNull.Value || Convert.ToInt64(row[key]) != masterId)
                    row[key] = masterId;
                // A line typed into the grid is numbered after the others, as the prints show it ("Pos").
                if (row["Position"] == DBNull.Value)
                    row["Position"] = NeuePosition();
            }

            switch (typ)
            {
                case RvsTyp.Angebot:
                    DBAccess.AngeboteDetailsUpdateTable(details);
                    break;
                case RvsTyp.Auftrag:
                    DBAccess.AuftraegeDetailsUpdateTable(details);
                    break;
                case RvsTyp.Lieferschein:
                    DBAccess.LieferscheinDetailsUpdateTable(details);
                    break;
                case RvsTyp.Gutschrift:
                    DBAccess.GutschriftDetailsUpdateTable(details);
                    break;
                case RvsTyp.Preisanfrage:
                case RvsTyp.Bestellung:
                    DBAccess.LieferungenDetailsUpdateTable(details);
                    break;
                default:
                    if (serie) DBAccess.SerieRechnungenDetailsUpdateTable(details);
                    else DBAccess.RechnungenDetailsUpdateTable(details);
                    break;
            }
            Leerzeile();
            SetDirty(false);
        }

        /// <summary>
        /// Mono's grid loses a position typed into its new row of a bound table: it adds the row
        /// twice and keeps what was typed in the second one, which never reaches the table. There a
        /// grid that takes new positions ends in an empty position of its own instead, and a new one
        /// follows once the last has a quantity; saving drops it, as it drops every line without
        /// quantity and price.
        /// </summary>
        private void Leerzeile()
        {
            if (Type.GetType("Mono.Runtime") == null || details == null) return;
            if (gridDaten.AllowUserToAddRows)
            {
                leerzeile = true;
                gridDaten.AllowUserToAddRows = false;
            }
            DataRow letzte = details.Rows.Cast<DataRow>().LastOrDefault(r => r.RowState != DataRowState.Deleted);
            if (!leerzeile || (letzte != null && Convert.ToString(letzte["Menge"]) == "")) return;
            DataRow row = details.NewRow();
            row["Preis"] = 0; // the totals read every line's price
            row["Menge"] = DBNull.Value; // leer wie die neue Zeile des Grids, auch wo Menge vorbelegt ist (Wareneingang)
            details.Rows.Add(row);
        }

        /// <summary>
        /// true, wenn die Positionen des Belegs id seit dem Öffnen geändert wurden, das Speichern
        /// also nachgefragt werden muss.
        /// </summary>
        public bool Saveabfragew(long id)
        {
            return dirty && id == masterId;
        }

        /// <summary>
        /// Setzt die Positionsnummer, ab der neue Positionen gezählt werden.
        /// </summary>
        public void posnrnull(int nr)
        {
            posnr = nr;
        }

        private int NeuePosition()
        {
            foreach (DataRow row in details.Rows)
                if (row.RowState != DataRowState.Deleted && row["Position"] != DBNull.Value)
                    posnr = Math.Max(posnr, Convert.ToInt32(row["Position"]));
            return ++posnr;
        }

        /// <summary>
        /// Große Schrift für die Anzeige an der Kassa.
        /// </summary>
        public void gros()
        {
            gridDaten.DefaultCellStyle.Font = new Font(gridDaten.Font.FontFamily, 14F);
            // Mono's rows don't grow with the font (AutoSizeRowsMode), and a text cell lower than its font shows nothing.
            gridDaten.RowTemplate.Height = gridDaten.DefaultCellStyle.Font.Height + 8;
            foreach (DataGridViewRow zeile in gridDaten.Rows) zeile.Height = gridDaten.RowTemplate.Height;
        }

        // Position, auf die Menge, Preis, Text, Kontierung und Löschen wirken: die gewählte Zeile,
        // sonst die letzte; -1 ohne Positionen.
        private int aktZeile()
        {
            if (gridDaten.CurrentRow != null && !gridDaten.CurrentRow.IsNewRow)
                return gridDaten.CurrentRow.Index;
            for (int i = gridDaten.Rows.Count - 1; i >= 0; i--)
                if (!gridDaten.Rows[i].IsNewRow)
                    return i;
            return -1;
        }

        private DataRow aktRow()
        {
            int i = aktZeile();
            // Während die Positionen gefiltert werden (Speichern), hat Mono Zeilen ohne gebundene Position.
            DataRowView v = i < 0 ? null : gridDaten.Rows[i].DataBoundItem as DataRowView;
            return v == null ? null : v.Row;
        }

        /// <summary>
        /// Wählt die aktuelle Position (sonst die letzte) und meldet sie über Newtex.
        /// </summary>
        public void gridDatenselect()
        {
            int i = aktZeile();
            if (i < 0) return;
            DataGridViewColumn col = ErsteSpalte();
            if (col != null) gridDaten.CurrentCell = gridDaten[col.Index, i];
            gridDaten.ClearSelection();
            gridDaten.Rows[i].Selected = true;
            Positionsauswahl(this, EventArgs.Empty);
        }

        private void Positionsauswahl(object sender, EventArgs e)
        {
            DataRow row = aktRow();
            if (row == null || Newtex == null) return;
            string gf = "";
            if (row["ArtikelId"] != DBNull.Value)
                gf = Artikelart(Convert.ToInt64(row["ArtikelId"]));
            Newtex(this, new SumtEventArgs(Convert.ToString(row["Text"]), gf));
        }

        // Artikelart des Artikels (steuert die Kassa: 2 Menge, 3 Preis, 7 Waage, 8 Gutschein ...),
        // einmal je Artikel gelesen.
        private string Artikelart(long artikelId)
        {
            string art;
            if (!artikelart.TryGetValue(artikelId, out art))
            {
                DataTable a = DBAccess.EANSelect(artikelId);
                art = a.Rows.Count > 0 && a.Columns.Contains("ArtikelArt") ? Convert.ToString(a.Rows[0]["ArtikelArt"]) : "";
                artikelart[artikelId] = art;
            }
            return art;
        }

        /// <summary>The number of the article with the Id (its ArtikelId), which "Art Nr." shows; read once per article.</summary>
        private string Artikelnummer(long artikelId)
        {
            string nr;
            if (!artikelnummer.TryGetValue(artikelId, out nr))
            {
                DataRow[] a = DBAccess.EANSelect(artikelId).Select("Id = " + artikelId);
                artikelnummer[artikelId] = nr = a.Length > 0 ? Convert.ToString(a[0]["ArtikelId"]) : "";
            }
            return nr;
        }

        /// <summary>
        /// Löscht die aktuelle Position und speichert die Positionen gleich, weil die Kassa danach
        /// neu lädt.
        /// </summary>
        public void delete()
        {
            DataRow row = aktRow();
            if (row == null) return;
            row.Delete();
            Save(masterId);
        }

        private static float Betrag(string wert)
        {
            return Convert.ToSingle(wert.Replace("€", "").Trim());
        }

        /// <summary>
        /// Bruttopreis der aktuellen Position (die Kassa rechnet brutto); Netto, Summen und
        /// Spannen folgen.
        /// </summary>
        public void Preisandern(string preis)
        {
            int i = aktZeile();
            if (i < 0) return;
            gridDaten["colPreisBrutto", i].Value = Betrag(preis);
            calcField("colPreisBrutto", i);
        }

        /// <summary>
        /// Menge der aktuellen Position; mit berechnen 1 werden Summen und Spannen gleich
        /// nachgerechnet, mit 0 erst bei der nächsten Preisänderung.
        /// </summary>
        public void Mengeandern(string menge, int berechnen)
        {
            int i = aktZeile();
            if (i < 0) return;
            gridDaten["colMenge", i].Value = Betrag(menge);
            if (berechnen == 1)
                calcField("colMenge", i);
        }

        public void Textandern(string text)
        {
            int i = aktZeile();
            if (i >= 0)
                gridDaten["colText", i].Value = text;
        }

        public void Kontierung(string kontierung)
        {
            DataRow row = aktRow();
            if (row != null)
                row["Kontierung"] = kontierung;
        }

        private int Zeile(DataRow row)
        {
            for (int i = 0; i < gridDaten.Rows.Count; i++)
                if (!gridDaten.Rows[i].IsNewRow && ((DataRowView)gridDaten.Rows[i].DataBoundItem).Row == row)
                    return i;
            return -1;
        }

        private void Neu(DataRow row)
        {
            row["Position"] = NeuePosition();
            details.Rows.Add(row);
            int i = Zeile(row);
            gridDaten.CurrentCell = gridDaten[ErsteSpalte().Index, i];
        }

        // Die erste sichtbare Spalte; Monos GetFirstColumn(Visible) findet keine.
        private DataGridViewColumn ErsteSpalte()
        {
            return gridDaten.Columns.Cast<DataGridViewColumn>().Where(c => c.Visible).OrderBy(c => c.DisplayIndex).FirstOrDefault();
        }

        /// <summary>
        /// Sonderrabatt als eigene Position mit negativem Bruttobetrag zum Bon id.
        /// </summary>
        public void SonderrabattCreate(long id, float betrag)
        {
            DataRow row = details.NewRow();
            row[Schluessel()] = id;
            row["Menge"] = 1;
            row["Text"] = "Sonderrabatt";
            Neu(row);
            Preisandern((-betrag).ToString());
        }

        /// <summary>
        /// Fügt den Artikel (Id oder EAN-Code, die Kassa übergibt mit suchart 3 die Id ihrer
        /// Artikeltaste) mit der Menge als neue Position an, wählt sie und gibt die Artikelart
        /// zurück; 0, wenn es den Artikel nicht gibt.
        /// </summary>
        public float sucheean(string code, string menge, int suchart)
        {
            DataTable artikel = DBAccess.EANSelect(Convert.ToInt64(code));
            if (artikel.Rows.Count == 0) return 0;
            DataRow a = artikel.Rows[0];

            DataRow row = details.NewRow();
            foreach (string feld in new[] { "Text", "Einheit", "MwStSatz", "Einkaufspreis", "Listenpreis", "Preis", "Rabatt", "Kontierung", "EAN" })
                if (artikel.Columns.Contains(feld) && details.Columns.Contains(feld) && a[feld] != DBNull.Value)
                    row[feld] = a[feld];
            long artikelId = Convert.ToInt64(a["Id"]);
            row["ArtikelId"] = artikelId;
            row["Menge"] = Betrag(menge);
            if (masterId > 0)
                row[Schluessel()] = masterId;
            Neu(row);
            int i = Zeile(row);
            calcField("colMwSt", i);
            calcField("colMenge", i);
            gridDatenselect();

            string art = Artikelart(artikelId);
            return art == "" ? 0 : Convert.ToSingle(art);
        }

        /// <summary>
        /// Historie der Positionen des Belegs id (art = RvsTyp als Zahl, wie bei der Prüfung in
        /// den Formularen) im Historienfenster.
        /// </summary>
        public void histo(long id, int art)
        {
            using (Historie_Time historie = new Historie_Time(id, art, 144))
                historie.ShowDialog();
        }

        /// <summary>
        /// Prüft die gespeicherten Positionen des Belegs id: jede braucht eine Kontierung.
        /// </summary>
        public bool prufenkontierung(long id)
        {
            foreach (DataRow row in Laden(typ, id, 1, 0, "0").Rows)
            {
                string k = Convert.ToString(row["Kontierung"]);
                if (k == "" || k == "0")
                    return false;
            }
            return true;
        }
    }
}
