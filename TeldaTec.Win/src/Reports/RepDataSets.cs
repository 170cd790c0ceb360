/*
 * Defines typed report DataSets, each holding exactly one RepTabelle. Its untyped object columns
 * are created from a fixed list of names, and a factory delegate creates its rows so that NewRow
 * yields the table's own row class. The static name arrays are shared by the nested table classes,
 * which pass them to the RepTabelle constructor. NeueZeile then hands out a detached typed row
 * that the caller fills and adds.
 */
using System;
using System.ComponentModel;
using System.Data;

namespace TeldaTec.Win.Reports
{
    /// <summary>
    /// Tabelle der Berichts-DataSets mit Zeilen vom Typ TRow. Die Viewer füllen die Zeilen nach
    /// Position aus den Druck-Prozeduren und lesen die Anschrift nach Namen; angelegt sind die
    /// Spalten der Prozedur in ihrer Reihenfolge, die DBAccess angefügten und RtfText, RtfTextF
    /// (als object, damit jeder Wert der Prozedur passt).
    /// </summary>
    public class RepTabelle<TRow> : DataTable where TRow : DataRow
    {
        /// <summary>
        /// Rows are filled by index, so inserting or moving a name here shifts every later value
        /// into the wrong column of the offer print. This list has 47 entries, and RtfText sits at
        /// index 45.
        /// </summary>
        internal static readonly string[] AngebotSpalten =
        {
            "Id", "KundenId", "Kundennummer", "Nummer", "anummer", "Datum", "StatusId", "Anrede", "Titel", "Vorname",
            "Name1", "Name2", "Ansprechpartner", "Strasse", "Plz", "Vorwort", "Ort", "Land", "Nachwort",
            "Firmenkunde", "Liefer", "ExterneNr", "UId", "Sachbearbeiter", "Lieferbedingung", "ZB", "Skonto", "Text1",
            "Telefon1", "Email1", "Position", "ArtikelId", "Text", "Menge", "Einheit", "Preis", "Rabatt", "MwStSatz",
            "Summe", "Summesk", "Einkaufspreis", "DDatum", "MWST10", "MWST20", "MWST13", "RtfText", "RtfTextF"
        };

        /// <summary>
        /// This list is identical to AngebotSpalten except at index 4, which is auNummer instead of
        /// anummer. Both have 47 entries, so the same index holds the same field.
        /// </summary>
        internal static readonly string[] AuftraegeSpalten =
        {
            "Id", "KundenId", "Kundennummer", "Nummer", "auNummer", "Datum", "StatusId", "Anrede", "Titel", "Vorname",
            "Name1", "Name2", "Ansprechpartner", "Strasse", "Plz", "Vorwort", "Ort", "Land", "Nachwort",
            "Firmenkunde", "Liefer", "ExterneNr", "UId", "Sachbearbeiter", "Lieferbedingung", "ZB", "Skonto", "Text1",
            "Telefon1", "Email1", "Position", "ArtikelId", "Text", "Menge", "Einheit", "Preis", "Rabatt", "MwStSatz",
            "Summe", "Summesk", "Einkaufspreis", "DDatum", "MWST10", "MWST20", "MWST13", "RtfText", "RtfTextF"
        };

        /// <summary>
        /// This list matches the offer list up to DDatum, but it has lNummer1 at index 4 and lacks
        /// the three MWST columns. RtfText therefore sits at index 42 here, not 45.
        /// </summary>
        internal static readonly string[] LieferscheinSpalten =
        {
            "Id", "KundenId", "Kundennummer", "Nummer", "lNummer1", "Datum", "StatusId", "Anrede", "Titel", "Vorname",
            "Name1", "Name2", "Ansprechpartner", "Strasse", "Plz", "Vorwort", "Ort", "Land", "Nachwort",
            "Firmenkunde", "Liefer", "ExterneNr", "UId", "Sachbearbeiter", "Lieferbedingung", "ZB", "Skonto", "Text1",
            "Telefon1", "Email1", "Position", "ArtikelId", "Text", "Menge", "Einheit", "Preis", "Rabatt", "MwStSatz",
            "Summe", "Summesk", "Einkaufspreis", "DDatum", "RtfText", "RtfTextF"
        };

        /// <summary>
        /// The invoice order departs from the offer list at Ort: Ort precedes Vorwort, and Land
        /// follows Nachwort. Zahlungsart through Art then add columns the other lists lack, so a
        /// value placed by index lands in a different field here than in Angebot.
        /// </summary>
        internal static readonly string[] RechnungenSpalten =
        {
            "Id", "KundenId", "Kundennummer", "Nummer", "rNummer", "Datum", "StatusId", "Anrede", "Titel", "Vorname",
            "Name1", "Name2", "Ansprechpartner", "Strasse", "Plz", "Ort", "Vorwort", "Nachwort", "Land",
            "Firmenkunde", "Liefer", "ExterneNr", "UId", "Sachbearbeiter", "Lieferbedingung", "ZB", "Skonto", "Text1",
            "Telefon1", "Email1", "Zahlungsart", "Bezahlt", "Position", "ArtikelId", "Text", "Menge", "Einheit",
            "Preis", "Rabatt", "MwStSatz", "Summe", "Summesk", "Einkaufspreis", "LFirmenkunde", "LAnrede", "LTitel",
            "LVorname", "LName1", "LName2", "LStrasse", "LPlz", "LOrt", "Bank", "Bar", "Termindatum", "DDatum",
            "ZDatum", "MonatsRechnung", "Provision", "kassa", "MahnDatum1", "MahnDatum2", "MahnDatum3", "MahnDatum4",
            "Rechnungsbetragsk", "MWST10", "MWST20", "Rechnungsbetrag", "MWST13", "Art", "RtfText", "RtfTextF"
        };

        /// <summary>
        /// The customer detail columns have no positions or totals, and they end with RtfText
        /// alone, without RtfTextF.
        /// </summary>
        internal static readonly string[] KundendetailsSpalten =
        {
            "Id", "Kundennummer", "Firmenkunde", "Anrede", "Titel", "Vorname", "Name1", "Name2", "Strasse", "Plz", "Ort", "Land",
            "Telefon1", "Telefon2", "Telefon3", "Fax1", "Email1", "Email2", "Website", "UId", "IBAN", "Swift", "Anmerkung", "RtfText"
        };

        /// <summary>
        /// This list has no Nummer column, so rNummer sits at index 3 rather than 4 as in the
        /// document lists.
        /// </summary>
        internal static readonly string[] MahnungSpalten =
        {
            "Id", "KundenId", "Kundennummer", "rNummer", "Datum", "ZDatum", "Stufe", "Anrede", "Titel", "Vorname", "Name1", "Name2",
            "Ansprechpartner", "Strasse", "Plz", "Ort", "Land", "Firmenkunde", "Mahnstufe", "SBVN", "Summe", "Zahlung", "nach", "Liefer", "Art", "RtfText", "RtfTextF"
        };

        /// <summary>
        /// In the credit note order, Vorwort comes after Summe at index 40 rather than near the
        /// address fields.
        /// </summary>
        internal static readonly string[] GutschriftSpalten =
        {
            "Id", "KundenId", "Kundennummer", "Nummer", "rNummer", "Datum", "StatusId", "Anrede", "Titel", "Vorname",
            "Name1", "Name2", "Ansprechpartner", "Strasse", "Plz", "Ort", "Nachwort", "Land", "Firmenkunde", "Liefer",
            "ExterneNr", "UId", "Sachbearbeiter", "Lieferbedingung", "ZB", "Skonto", "Text1", "Telefon1", "Email1",
            "RechnungId", "Bezahlt", "Position", "ArtikelId", "Text", "Menge", "Einheit", "Preis", "Rabatt",
            "MwStSatz", "Summe", "Vorwort", "Summesk", "Einkaufspreis", "Rechnung", "Bank", "Bar", "Druckart",
            "DDatum", "Provision", "Telefon2", "Email2", "IBAN", "Swift", "Konto", "BLZ", "UpdateDate", "ZDatum",
            "LieferId", "CreateDate", "MWST10", "MWST20", "Rechnungsbetrag", "MWST13", "Art", "RtfText", "RtfTextF"
        };

        /// <summary>
        /// The factory turns the DataTable's row builder into the typed row, and it runs for every
        /// row the table creates.
        /// </summary>
        private readonly Func<DataRowBuilder, TRow> zeile;

        /// <summary>
        /// Each name becomes an object-typed column in the given order. With no names, as for
        /// repneu and Zahler, the table starts without columns. A repeated name makes Columns.Add
        /// throw, which fails the enclosing DataSet constructor.
        /// </summary>
        public RepTabelle(string name, Func<DataRowBuilder, TRow> zeile, params string[] spalten)
            : base(name)
        {
            this.zeile = zeile;
            foreach (string spalte in spalten)
                Columns.Add(spalte, typeof(object));
        }

        /// <summary>
        /// DataTable calls this whenever it creates a row, NewRow included. Returning the factory's
        /// result is what makes every row a TRow.
        /// </summary>
        protected override DataRow NewRowFromBuilder(DataRowBuilder builder)
        {
            return zeile(builder);
        }

        /// <summary>
        /// This tells DataTable which row class to expect, and it must agree with the class the
        /// factory returns.
        /// </summary>
        protected override Type GetRowType()
        {
            return typeof(TRow);
        }

        /// <summary>
        /// The cast holds because NewRow goes through NewRowFromBuilder and the factory returns
        /// TRow. The row has the table's columns but is detached: it is not in Rows until the
        /// caller adds it.
        /// </summary>
        protected TRow NeueZeile()
        {
            return (TRow)NewRow();
        }
    }

    /// <summary>
    /// Every DataSet below follows one pattern. The constructor names the set, creates its single
    /// table and adds it to Tables, so the property is set as soon as the object exists. The setter
    /// is private, so the table cannot be swapped from outside.
    /// </summary>
    public class RepAngebot : DataSet
    {
        public RepAngebot() { DataSetName = "RepAngebot"; Tables.Add(Angebot = new AngebotDataTable()); }
        public AngebotDataTable Angebot { get; private set; }
        public class AngebotDataTable : RepTabelle<AngebotRow>
        {
            /// <summary>
            /// Passes the shared offer column list and the lambda that NewRowFromBuilder calls to
            /// build an AngebotRow.
            /// </summary>
            public AngebotDataTable() : base("Angebot", b => new AngebotRow(b), AngebotSpalten) { }
            public AngebotRow NewAngebotRow() { return NeueZeile(); }
        }
        /// <summary>
        /// Code outside this assembly cannot call the internal constructor, so its rows come from
        /// the table.
        /// </summary>
        public class AngebotRow : DataRow { internal AngebotRow(DataRowBuilder b) : base(b) { } }
    }

    public class RepRechnungen : DataSet
    {
        public RepRechnungen() { DataSetName = "RepRechnungen"; Tables.Add(Rechnungen = new RechnungenDataTable()); }
        public RechnungenDataTable Rechnungen { get; private set; }
        public class RechnungenDataTable : RepTabelle<RechnungenRow>
        {
            public RechnungenDataTable() : base("Rechnungen", b => new RechnungenRow(b), RechnungenSpalten) { }
            public RechnungenRow NewRechnungenRow() { return NeueZeile(); }
        }
        public class RechnungenRow : DataRow { internal RechnungenRow(DataRowBuilder b) : base(b) { } }
    }

    public class RepAuftraege : DataSet
    {
        public RepAuftraege() { DataSetName = "RepAuftraege"; Tables.Add(Auftraege = new AuftraegeDataTable()); }
        public AuftraegeDataTable Auftraege { get; private set; }
        public class AuftraegeDataTable : RepTabelle<AuftraegeRow>
        {
            public AuftraegeDataTable() : base("Auftraege", b => new AuftraegeRow(b), AuftraegeSpalten) { }
            public AuftraegeRow NewAuftraegeRow() { return NeueZeile(); }
        }
        public class AuftraegeRow : DataRow { internal AuftraegeRow(DataRowBuilder b) : base(b) { } }
    }

    public class RepLieferschein : DataSet
    {
        public RepLieferschein() { DataSetName = "RepLieferschein"; Tables.Add(Lieferschein = new LieferscheinDataTable()); }
        public LieferscheinDataTable Lieferschein { get; private set; }
        public class LieferscheinDataTable : RepTabelle<LieferscheinRow>
        {
            public LieferscheinDataTable() : base("Lieferschein", b => new LieferscheinRow(b), LieferscheinSpalten) { }
            public LieferscheinRow NewLieferscheinRow() { return NeueZeile(); }
        }
        public class LieferscheinRow : DataRow { internal LieferscheinRow(DataRowBuilder b) : base(b) { } }
    }

    public class RepMahnung : DataSet
    {
        public RepMahnung() { DataSetName = "RepMahnung"; Tables.Add(Mahnung = new MahnungDataTable()); }
        public MahnungDataTable Mahnung { get; private set; }
        public class MahnungDataTable : RepTabelle<MahnungRow>
        {
            public MahnungDataTable() : base("Mahnung", b => new MahnungRow(b), MahnungSpalten) { }
            public MahnungRow NewMahnungRow() { return NeueZeile(); }
        }
        public class MahnungRow : DataRow { internal MahnungRow(DataRowBuilder b) : base(b) { } }
    }

    public class RepGutschrift : DataSet
    {
        public RepGutschrift() { DataSetName = "RepGutschrift"; Tables.Add(Gutschrift = new GutschriftDataTable()); }
        public GutschriftDataTable Gutschrift { get; private set; }
        public class GutschriftDataTable : RepTabelle<GutschriftRow>
        {
            public GutschriftDataTable() : base("Gutschrift", b => new GutschriftRow(b), GutschriftSpalten) { }
            public GutschriftRow NewGutschriftRow() { return NeueZeile(); }
        }
        public class GutschriftRow : DataRow { internal GutschriftRow(DataRowBuilder b) : base(b) { } }
    }

    public class RepKundendetails : DataSet
    {
        public RepKundendetails() { DataSetName = "RepKundendetails"; Tables.Add(Kundendetails = new KundendetailsDataTable()); }
        public KundendetailsDataTable Kundendetails { get; private set; }
        public class KundendetailsDataTable : RepTabelle<KundendetailsRow>
        {
            public KundendetailsDataTable() : base("Kundendetails", b => new KundendetailsRow(b), KundendetailsSpalten) { }
            public KundendetailsRow NewKundendetailsRow() { return NeueZeile(); }
        }
        public class KundendetailsRow : DataRow { internal KundendetailsRow(DataRowBuilder b) : base(b) { } }
    }

    public class RepRechneu : DataSet
    {
        public RepRechneu() { DataSetName = "RepRechneu"; Tables.Add(repneu = new repneuDataTable()); }
        public repneuDataTable repneu { get; private set; }
        public class repneuDataTable : RepTabelle<repneuRow>
        {
            /// <summary>
            /// No column names are passed, so NewrepneuRow returns a row without fields until
            /// columns are added to the table.
            /// </summary>
            public repneuDataTable() : base("repneu", b => new repneuRow(b)) { }
            public repneuRow NewrepneuRow() { return NeueZeile(); }
        }
        public class repneuRow : DataRow { internal repneuRow(DataRowBuilder b) : base(b) { } }
    }

    public class timeDataSet : DataSet
    {
        /// <summary>
        /// The single table is Kundeprint, and its column list is written inline rather than taken
        /// from a shared array.
        /// </summary>
        public timeDataSet() { DataSetName = "timeDataSet"; Tables.Add(Kundeprint = new KundeprintDataTable()); }
        public KundeprintDataTable Kundeprint { get; private set; }
        public class KundeprintDataTable : RepTabelle<KundeprintRow>
        {
            // The columns of MitarbeiterprinttagStd, the time sheet's print.
            public KundeprintDataTable() : base("Kundeprint", b => new KundeprintRow(b), "PersonId", "personalnr", "Name1", "Vorname",
                "datum", "Wochentag", "von", "bis", "Pause", "Faktor", "Status", "soll", "ArbeitszeitMitFakt") { }
            public KundeprintRow NewKundeprintRow() { return NeueZeile(); }
        }
        public class KundeprintRow : DataRow { internal KundeprintRow(DataRowBuilder b) : base(b) { } }
    }

    public class HeizwerkDataSet : DataSet
    {
        public HeizwerkDataSet() { DataSetName = "HeizwerkDataSet"; Tables.Add(Zahler = new ZahlerDataTable()); }
        public ZahlerDataTable Zahler { get; private set; }
        public class ZahlerDataTable : RepTabelle<ZahlerRow>
        {
            /// <summary>
            /// Like repneu, the Zahler table is created without any columns.
            /// </summary>
            public ZahlerDataTable() : base("Zahler", b => new ZahlerRow(b)) { }
            public ZahlerRow NewZahlerRow() { return NeueZeile(); }
        }
        public class ZahlerRow : DataRow { internal ZahlerRow(DataRowBuilder b) : base(b) { } }
    }
}

namespace TeldaTec.Win.Reports.timeDataSetTableAdapters
{
    /// <summary>
    /// Der Viewer füllt timeDataSet.Kundeprint selbst; der Adapter trägt nur die Einstellung.
    /// </summary>
    public class KundeprintTableAdapter : Component
    {
        public bool ClearBeforeFill { get; set; }
    }
}
