/*
 * Gives the forms one static entry point to the database layer: nearly every method hands its
 * arguments to an accessor on the shared DatabaseManager instance and returns that accessor's
 * DataTable, id, flag or text. Where a screen or print needs more than the raw query, the result
 * is reshaped in memory before it is returned. That means hidden selection columns, per-row brutto
 * and contribution figures from CalcColumns or CalcColumnsW, MwSt splits from AddMWST or AddMWSTR,
 * and summary rows or running totals for prints. Detail saves follow a fixed order: rows flagged
 * Set are saved first, the SetId and SetIdd links are repointed to those rows' Ids, and then the
 * whole table is saved. Number allocation reads a numbering setting from Einstellungen to choose a
 * yearly, monthly or overall scope. The remaining methods build SQL text directly, quoting text
 * with SqlText and numbers with SqlZahl, and run it through the Rechnungen, Gutschrift or User
 * accessors.
 */
using System;
using System.Data;
using System.Windows.Forms;
using System.Data.SqlClient;
using TeldaTec.Db;
using System.Reflection;
using System.IO;

namespace TeldaTec.Logik
{
    public static class DBAccess
    {
        /// <summary>
        /// The one DatabaseManager instance, read once when the class is first used and shared by
        /// every method here. Any property set on it stays set for all later calls from anywhere in
        /// the program, for example Benutz in RechnungenDetailsUpdateTable.
        /// </summary>
        static DatabaseManager dbm = DatabaseManager.Instance;

        /// <summary>
        /// Hands j, a and art to dbm.Fibu.Fibubuchungselectoverview and returns its table as is.
        /// None of the column preparation used for document details is applied to Fibu results, so
        /// a bound grid sees exactly the query's columns.
        /// </summary>
        public static DataTable Fibuselectoverview(string j, string a, int art)
        {
            DataTable daten = dbm.Fibu.Fibubuchungselectoverview(j, a, art);
            return daten;
        }
        /// <summary>
        /// Forwards all eleven values in the same order to dbm.Import.verrech. Several neighbouring
        /// parameters share a type: menge, betrag and ar are all float, and lfbis, text, d and vor
        /// are all strings. A swapped argument therefore compiles without complaint, so callers
        /// must keep the order.
        /// </summary>
        public static DataTable verrech(string lfbis, float menge, float betrag, int steuer, string text, int sb, long art, string d, int r, float ar, string vor)

        {
            return dbm.Import.verrech(lfbis, menge, betrag, steuer, text, sb, art, d, r, ar, vor);
        }
        /// <summary>
        /// Here j is an int, while Fibuselectoverview takes its j as a string. Each wrapper mirrors
        /// the parameter types of the accessor it calls, so callers convert before the call.
        /// </summary>
        public static DataTable Fibukassaab(int j, string a, float b, int be, int art)
        {
            DataTable daten = dbm.Fibu.Fibukassaab(j, a, b, be, art);
            return daten;
        }
        /// <summary>
        /// Both bounds are passed on as strings, so their format is whatever the caller builds. No
        /// parsing or culture conversion happens in this class.
        /// </summary>
        public static DataTable Fibuu30(string d, string d2)
        {
            DataTable daten = dbm.Fibu.FibuU30(d, d2);
            return daten;
        }
        public static DataTable Fibuselectid(long id)
        {
            DataTable daten = dbm.Fibu.Fibubuchungid(id);
            return daten;
        }
        public static DataTable FibuAnlagenoverview(string art)
        {
            DataTable daten = dbm.Fibu.Fibuanlagenoverview(art);
            return daten;
        }
        public static DataTable FibuAnlagenId(long Id,int j)
        {
            DataTable daten = dbm.Fibu.FibuanlagenId(Id, j);
            return daten;
        }
      

        /// <summary>
        /// Returns the long from dbm.Fibu.fibukontokopieren unchanged. No check is added here, so
        /// the caller decides what a zero or negative result means.
        /// </summary>
        public static long Fibukontenkopieren(long id, int j)
        {
            long value = dbm.Fibu.fibukontokopieren(id, j);
            return value;
        }
        /// <summary>
        /// Identifies the account by the text nr together with j, not by a long id as
        /// Fibukontenkopieren does. The long result comes straight from the accessor.
        /// </summary>
        public static long Fibukontenloschen(string nr, int j)
        {
            long value = dbm.Fibu.fibukontoloschen(nr, j);
            return value;
        }
        public static DataTable fibukonto(string k, string a, int ja)
        {
            DataTable daten = dbm.Fibu.fibukonto(k, a, ja);
            return daten;
        }
        public static DataTable fibubetrag(string d, string dd)
        {
            DataTable daten = dbm.Fibu.fibubetrag(d, dd);
            return daten;
        }
        public static DataTable fibubuchungsart(int t, int jahr)
        {
            DataTable daten = dbm.Fibu.fibubuchungsart(t, jahr);
            return daten;
        }
        public static DataTable FibuAnlagendetailsId(long id, int j)
        {
            DataTable daten = dbm.Fibu.FibuAnlagendetailsId(id, j);
            return daten;
        }
        
        /// <summary>
        /// The year and both range values go on as strings and g as an int, in the order the
        /// accessor expects. Nothing here converts or checks them.
        /// </summary>
        public static DataTable Fiburvs(string jahr, string d1, string d2, int g)
        {
            DataTable daten = dbm.Fibu.fiburvs(jahr, d1, d2, g);
            return daten;
        }
        public static DataTable Fibusoll(int r, long id)
        {
            DataTable daten = dbm.Fibu.fibusoll(r, id);
            return daten;
        }
        
        /// <summary>
        /// The parameterless overload calls dbm.Fibu.fibujahr with no argument. FibuJahr(int) below
        /// calls the differently cased accessor FibuJahr with its value, so the two overloads reach
        /// two different accessor methods.
        /// </summary>
        public static DataTable FibuJahr()
        {
            DataTable daten = dbm.Fibu.fibujahr();
            return daten;
        }
        /// <summary>
        /// Adds a Boolean Auswahl column to the account rows so rows can be ticked in a list. The
        /// Hidden mapping makes the column's property descriptor non-browsable, so grids that
        /// generate their columns automatically leave it out, while code still reads and writes it
        /// by name.
        /// </summary>
        public static DataTable FibuOP ( int j, string konto, int a)
        {
            DataTable daten = dbm.Fibu.fibuop(j, konto,a);
            DataColumn auswahl = new DataColumn("Auswahl", typeof(System.Boolean));
            auswahl.ColumnMapping = MappingType.Hidden;
            auswahl.AllowDBNull = false;
            daten.Columns.Add(auswahl);
            // No DefaultValue is set and nulls are disallowed, so every loaded row gets an
            // explicit false. The list then starts with nothing ticked, and readers can cast the
            // value to bool without meeting DBNull.
            foreach (DataRow r in daten.Rows)
            {
                r["Auswahl"] = false;
            }
            return daten;
        }
        public static DataTable Fibubuch(long id,int a)
        {
            DataTable daten = dbm.Fibu.fibubuch(id,a);
            return daten;
        }
        public static DataTable Fibukontos(int j,long k)
        {
            DataTable daten = dbm.Fibu.Fibukontos(j,k);
            return daten;
        }
        public static DataTable FibuKostenstelle(int s)
        {
            DataTable daten = dbm.Fibu.FibuKostenstelle(s);
            return daten;
        }
        public static DataTable FibuJahr(int s)
        {
            DataTable daten = dbm.Fibu.FibuJahr(s);
            return daten;
        }
        /// <summary>
        /// Saves through dbm.Kunden.UpdateTablevst, the same accessor that MitarbeiterUpdateTable
        /// uses with its last argument fixed at 0. Here the caller chooses both s and u.
        /// </summary>
        public static DataTable FibuUpdateTable(DataTable table, string s,int u)
        {
            return dbm.Kunden.UpdateTablevst(table, s,u);
        }
        public static DataTable fibusteuer(string s)
        {
            DataTable daten = dbm.Fibu.fibusteuer(s);
            return daten;
        }
        /// <summary>
        /// Returns the text from dbm.Rechnungen.Mitarbeiternach unchanged. nr, j and d are
        /// forwarded in that order, and the DateTime is not reduced to a date here.
        /// </summary>
        public static string mitarbeitna(long nr,int j,DateTime d)
        {
            string value = dbm.Rechnungen.Mitarbeiternach(nr,j,d);
            return value;
        }
        public static DataTable fibuausdef(string art)
        {
            DataTable daten = dbm.Fibu.fibuausdef(art);
            return daten;
        }
        /// <summary>
        /// a, s and art are forwarded in this order. fibukontosalden below takes the same three
        /// plus m, and both return the accessor's table without added columns.
        /// </summary>
        public static DataTable fibukontooverview(int a,string s, string art)
        {
            DataTable daten = dbm.Fibu.fibukontooverview(a,s, art);
            return daten;
        }
        public static DataTable fibukontosalden(int a, string s, string art,string m)
        {
            DataTable daten = dbm.Fibu.fibukontosalden(a,s, art, m);
            return daten;
        }
        #region Db Access
        /// <summary>
        /// CheckConnection and SetConnection both call TeldaTec.Db.Utils directly instead of going
        /// through the shared manager instance.
        /// </summary>
        public static void CheckConnection()
        {
            TeldaTec.Db.Utils.CheckConnection();
        }
        public static DataTable KundenSelect()
        {
            return dbm.Kunden.Select();
        }
        /// <summary>
        /// Takes the same inputs as AuswahlSelectg plus k. Jahr is a string, while the range bounds
        /// are DateTime values passed on unchanged, including their time of day.
        /// </summary>
        public static DataTable AuswahlSelect(string Jahr, DateTime d1, DateTime d2, int r, int k)
        {
            return dbm.Kunden.AuswahlSelect(Jahr, d1, d2, r, k);
        }
        public static DataTable AuswahlSelectg(string Jahr, DateTime d1, DateTime d2, int r)
        {
            return dbm.Kunden.AuswahlSelectg(Jahr, d1, d2, r);
        }
        /// <summary>
        /// datumneu comes before datumalt in the argument list. Both are DateTime, so swapping them
        /// compiles, and callers must keep the order; AuswahlMonatsAErz below has the same shape.
        /// </summary>
        public static long AuswahlMonatsRErz(long Id, DateTime datumneu, DateTime datumalt)
        {
            long value = dbm.Rechnungen.AuswahlMonatsRErz(Id,datumneu,datumalt);
            return value;
        }
        public static long AuswahlMonatsAErz(long Id, DateTime datumneu, DateTime datumalt)
        {
            long value = dbm.Rechnungen.AuswahlMonatsAErz(Id, datumneu, datumalt);
            return value;
        }
        /// <summary>
        /// Returns the long from dbm.Rechnungen.Nummerholen for Id and art, with no adjustment in
        /// this class.
        /// </summary>
        public static long nummerholen(long Id, int art)
        {
            long value = dbm.Rechnungen.Nummerholen(Id,art);
            return value;
        }
        public static DataTable LieferSelectoverview()
        {
            return dbm.Lieferanten.LieferSelectoverview();
        }
        /// <summary>
        /// The table name goes on to dbm.Kunden.Selectean exactly as given, and the result is
        /// returned without changes.
        /// </summary>
        public static DataTable Selecttable(string table)
        {
            return dbm.Kunden.Selectean(table);
        }
        public static DataTable MonatsrechnungExport(string Jahr, int Monat)
        {
            return dbm.Kunden.MonatsrechnungExport(Jahr, Monat);
        }
        public static DataTable SerieSelectById(long id,int r)
        {
            return dbm.Serie.SerieSelectById(id,r);
        }
        public static DataTable KundenSelectById(long id, int art)
        {
            return dbm.Kunden.SelectById(id, art);
        }
        public static DataTable MitarbeiterSelectById(long id)
        {
            return dbm.Kunden.SelectByIdmit(id);
        }
        /// <summary>
        /// The first argument is a DateTime, while ar and bb are strings. All three are forwarded
        /// unchanged.
        /// </summary>
        public static DataTable MonatsrechnungExportheiz(DateTime d, string ar, string bb)
        {
            return dbm.Kunden.MonatsrechnungExportheiz(d, ar, bb);
        }
        public static DataTable MitarbeiterdetailsSelectById(long id)
        {
            return dbm.Kunden.SelectByIddetailsmit(id);        
        }
        public static DataTable Mitarbeiterurlaubstat(long id)
        {
            return dbm.Kunden.Selecturlaubstat(id);
        }
        public static DataTable Mitarbeiteraz(long id)
        {
            return dbm.Kunden.Selectaz(id);
        }
        /// <summary>
        /// id, both range bounds and a go on in order. The result is returned without the selection
        /// or computed columns that other lists get.
        /// </summary>
        public static DataTable MitarbeiterurlaubSelectById(long id,DateTime d,DateTime d2,int a)
        {
            return dbm.Kunden.SelectByIdurlaub(id,d,d2,a);
        }
        public static DataTable MitarbeiterdetailszeitSelectById(long id)
        {
            return dbm.Kunden.SelectByIddetailszeit(id);
        }
        public static DataTable SeriemailSelectById(long id)
        {
            return dbm.Kunden.emailSelectById(id);
        }
        public static DataTable rechmailSelectById(long id)
        {
            return dbm.Kunden.reemailSelectById(id);
        }
        public static DataTable gutmailSelectById(long id)
        {
            return dbm.Kunden.guttmailSelectById(id);
        }
        /// <summary>
        /// The text goes on unchanged. Unlike the document overviews further down, no leftover '
        /// and ()' fragments are stripped here, so the caller must send a complete condition. The
        /// same holds for SelectOverviewl, SelectOverviewemail and SelectOverviewmit.
        /// </summary>
        public static DataTable SelectOverview(string sql)
        {
            return dbm.Kunden.SelectOverview(sql);
        }
        public static DataTable SelectOverviewl(string sql)
        {
            return dbm.Lieferanten.SelectOverview(sql);
        }
        public static DataTable SelectOverviewemail(string sql)
        {
            return dbm.Kunden.SelectOverviewemail(sql);
        }
        public static DataTable Auftragzeit(long id,string h)
        {
            return dbm.Kunden.Auftragzeit(id,h);
        }
        public static DataTable SelectOverviewmit(string sql)
        {
            return dbm.Kunden.SelectOverviewmit(sql);
        }
        /// <summary>
        /// t is a short here and in AnsprechpartnerSelectByIdA, matching the accessor's signature,
        /// so an int must be cast by the caller.
        /// </summary>
        public static DataTable AnsprechpartnerSelectById(long id, short t)
        {
            DataTable daten = dbm.Ansprechpartner.SelectById(id, t);
            return daten;
        }
        /// <summary>
        /// The text goes on unchanged to dbm.Ansprechpartner.textbaustein and is run as given.
        /// </summary>
        public static DataTable Textbausteinsuche(string sql)
        {
            DataTable daten = dbm.Ansprechpartner.textbaustein(sql);
            return daten;
        }

        public static DataTable AnsprechpartnerSelectByIdA(long id, short t)
        {
            DataTable daten = dbm.Ansprechpartner.SelectByIdA(id, t);
            return daten;
        }
        public static DataTable ArtikelSelectSuchestier(string sucheText, string o)
        {
            DataTable daten = dbm.Artikel.SelectSuchestier(sucheText, o);
            return daten;
        }
        public static long artikelkopieren(long id)
        {
            long value = dbm.Artikel.Kopieren(id);
            return value;
        }
        public static DataTable BezeichnungSelecth(string h)
        {
            return dbm.Bezeichnung.Selecth(h);
        }

        /// <summary>
        /// Runs CalcColumns with net 0, so rows added later default to an MwStSatz of 20. The
        /// brutto, DB, DBProz and Set columns are filled for every loaded article.
        /// </summary>
        public static DataTable ArtikelSelectSuche1(string sucheText, int t,int h,int gb)
        {
            DataTable daten = dbm.Artikel.SelectSuche1(sucheText, t,h,gb);
            DBAccess.CalcColumns(daten, 0);
            return daten;
        }
        /// <summary>
        /// Same preparation as ArtikelSelectSuche1, with CalcColumns and net 0, over the rows from
        /// SelectSuchek1.
        /// </summary>
        public static DataTable ArtikelSelectSuchek1(string sucheText, int t,int h,int gb)
        {
            DataTable daten = dbm.Artikel.SelectSuchek1(sucheText, t, h, gb);
            DBAccess.CalcColumns(daten, 0);
            return daten;
        }
        /// <summary>
        /// Unlike ArtikelSelectSuche1 and ArtikelSelectSuchek1, this variant returns the table
        /// without CalcColumns. It therefore has none of the computed brutto columns or the Set
        /// column.
        /// </summary>
        public static DataTable ArtikelSelectSuche11(string sucheText, int t, int h)
        {
            DataTable daten = dbm.Artikel.SelectSuche11(sucheText, t, h);
            return daten;
        }
        public static DataTable BesamerSelect()
        {
            return dbm.Besamung.Select();
        }
        public static DataTable ArtikelSelectById(long id)
        {
            DataTable daten = dbm.Artikel.SelectById(id);
            return daten;
        }
        /// <summary>
        /// Four values go on in order; r is an int between the two long ids, so the order matters.
        /// </summary>
        public static DataTable TierestammSelect(long id, int r, long t, long a)
        {
            DataTable daten = dbm.Artikel.TierestammSelect(id, r,t,a);
            return daten;
        }
        public static DataTable TierebeSelect(long id)
        {
            DataTable daten = dbm.Artikel.TierebeSelect(id);
            return daten;
        }
        /// <summary>
        /// Calls CalcColumns with net 1, so MwStSatz defaults to 0 in rows added later. The brutto
        /// figures of loaded rows still use each row's stored rate.
        /// </summary>
        public static DataTable ArtikelDetailsSelectById(long id)
        {
            DataTable daten = dbm.ArtikelDetails.SelectById(id);
            DBAccess.CalcColumns(daten, 1);
            return daten;
        }
        public static DataTable ImportSelectIdDetails(long id)
        {
            DataTable daten = dbm.Import.ImportSelectIdDetails(id);
            return daten;
        }
        /// <summary>
        /// art comes before id here, the reverse of the order used by most other wrappers, and both
        /// go on unchanged.
        /// </summary>
        public static DataTable ImportSelectId(int art, long id)
        {
            DataTable daten = dbm.Import.ImportSelectId(art,id);
            return daten;
        }

        public static DataTable ArtikelSelectByIdLieferant(long id)
        {
            DataTable daten = dbm.Artikel.SelectByIdLieferant(id);
            return daten;
        }
        public static DataTable AuswahlSelectById(long id)
        {
            return dbm.Rechnungen.AuswahlSelectById(id);
        }


        #region UpdateTable's

        public static DataTable KundenUpdateTable(DataTable table)
        {
            return dbm.Kunden.UpdateTable(table);
        }
        /// <summary>
        /// The same save as FibuUpdateTable, with the last argument fixed at 0.
        /// </summary>
        public static DataTable MitarbeiterUpdateTable(DataTable table,string s)
        {
            int a = 0;
            return dbm.Kunden.UpdateTablevst(table,s,a);
        }
        public static DataTable ImportUpdateTable(DataTable table)
        {
            return dbm.Import.UpdateTable(table);
        }
        public static DataTable ImportUpdateTableDetails(DataTable table)
        {
            return dbm.ImportDetails.UpdateTable(table);
        }
        public static DataTable SerieUpdateTable(DataTable table)
        {
            return dbm.Serie.UpdateTable(table);
        }
        public static DataTable ArtikelUpdateTable(DataTable table)
        {
            return dbm.Artikel.UpdateTable(table);
        }
        /// <summary>
        /// Passes the caller's lastUpdate along with the id and returns the accessor's bool
        /// unchanged. This delete goes through dbm.Mitglied, the next two through dbm.Kunden and
        /// dbm.Lieferanten.
        /// </summary>
        public static bool MitarbeiterDeleteById(long kundenId, long lastUpdate)
        {
            return dbm.Mitglied.DeleteById(kundenId, lastUpdate);
        }
        public static bool KundenDeleteById(long kundenId, long lastUpdate)
        {
            return dbm.Kunden.DeleteById(kundenId, lastUpdate);
        }
        public static bool LieferantDeleteById(long kundenId, long lastUpdate)
        {
            return dbm.Lieferanten.DeleteById(kundenId, lastUpdate);
        }
        /// <summary>
        /// Goes through dbm.Kunden.DeleteBydeciveId with the same id and lastUpdate pair as the
        /// other deletes.
        /// </summary>
        public static bool deciveDeleteById(long kundenId, long lastUpdate)
        {
            return dbm.Kunden.DeleteBydeciveId(kundenId, lastUpdate);
        }
        
        /// <summary>
        /// The parameterless select goes through dbm.Einheiten.Select. EinheitenSelect below takes
        /// art and Id and calls Selecteinheiten instead.
        /// </summary>
        public static DataTable EinheitenSelect1()
        {
            return dbm.Einheiten.Select();
        }

        public static DataTable EinheitenSelect(int art, long Id)
        {
            return dbm.Einheiten.Selecteinheiten(art, Id);
        }
        public static DataTable LieferantenartikelSelect()
        {
            return dbm.Einheiten.SelectLieferantenartikel();
        }
        public static DataTable LieferbedingungenSelect()
        {
            return dbm.Lieferbedingungen.Select();
        }
        /// <summary>
        /// Loads the EAN rows for one article through dbm.Artikel.SelectByIdean and returns them
        /// unchanged.
        /// </summary>
        public static DataTable EANSelect(long id)
        {
           DataTable daten = dbm.Artikel.SelectByIdean(id);
            return daten;
        }
        public static DataTable LieferbedingungenSelectn(string n)
        {
          
            return dbm.Lieferbedingungen.Selectn(n);
        }
        /// <summary>
        /// A long id goes to dbm.Lieferbedingungen.Selectfiliale. LieferbedingungenSelectn and
        /// LieferbedingungenSelectn1 take a string instead.
        /// </summary>
        public static DataTable FilialeSelectn(long n)
        {
            return dbm.Lieferbedingungen.Selectfiliale(n);
        }
        public static DataTable LieferbedingungenSelectn1(string n)
        {
            
            return dbm.Lieferbedingungen.Selectn1(n);
        }
        public static DataTable MaillisteSelect(string m)
        {

            return dbm.MaillisteSelect.Selectmail(m);
        }
        /// <summary>
        /// Both strings go on unchanged to dbm.MaillisteSelect.Selectmail1, the two-value form of
        /// MaillisteSelect.
        /// </summary>
        public static DataTable MaillisteSelect1(string m, string h)
        {

            return dbm.MaillisteSelect.Selectmail1(m, h);
        }
        public static DataTable LieferbedingungenUpdateTable(DataTable table)
        {
            return dbm.Lieferbedingungen.UpdateTable(table);
        }
        /// <summary>
        /// BezeichnungSelect takes an Int16 and FilialleSelect an Int32. They call Select and
        /// filiSelect on the same accessor.
        /// </summary>
        public static DataTable BezeichnungSelect(Int16 r)
        {
            return dbm.Bezeichnung.Select(r);
        }

        public static DataTable FilialleSelect(Int32 r)
        {
            return dbm.Bezeichnung.filiSelect(r);
        }
        /// <summary>
        /// Loads the time rows for one report. For two single-day report names it writes the same
        /// signed balance into every row: the sum of positive ArbeitszeitMitFakt values minus the
        /// target taken from gesamtmonat.
        /// </summary>
        public static DataTable TimeSelectPrintById(long id, DateTime d1, DateTime d2, string r)
        {
            DataTable daten = dbm.Bezeichnung.TimePrintById(id, d1, d2, r);
            // The new column has no type, so it holds text. For any other report name it is added
            // but left empty in every row.
            DataColumn ho = new DataColumn("SOLLHABEN");
            ho.ColumnMapping = MappingType.Hidden;
            daten.Columns.Add(ho);
            float ahis = 0;
            float isoll = 0;
            // The name must match one of the two strings exactly, including case and spacing. Any
            // other text skips both loops.
            if (r == "Report Zeiterfassung Einzeltag" || r == "Report Zeit. Einzeltag Sport")
            {
                foreach (DataRow wo in daten.Rows)
                {
                    // Only non-null, positive worked times count, so a zero or negative entry is
                    // ignored rather than subtracted.
                    if (wo["ArbeitszeitMitFakt"] != DBNull.Value && System.Convert.ToSingle(wo["ArbeitszeitMitFakt"]) > 0)
                    {
                        ahis = ahis + System.Convert.ToSingle(wo["ArbeitszeitMitFakt"]);
                    }

                    // gesamtmonat is not summed: each positive value overwrites isoll, so the last
                    // row with a positive value decides the target. Rows holding 4.5 and 3.5 with
                    // a gesamtmonat of 10 give ahis 8 and isoll 10.
                    if (wo["gesamtmonat"] != DBNull.Value && System.Convert.ToSingle(wo["gesamtmonat"]) > 0)
                    {
                        isoll = System.Convert.ToSingle(wo["gesamtmonat"]);
                    }
                }
                // The first loop must finish before this one, because every row shows the final
                // total rather than a running one.
                foreach (DataRow wo in daten.Rows)
                {
                    // The format puts a sign on both sides: 8 minus 10 gives -2.00 and 12 minus 10
                    // gives +2.00. An exact balance uses the first section and shows +0.00.
                    wo["SOLLHABEN"] = ((ahis - isoll).ToString("+0.00;-0.00"));
                }
            }
            return daten;
        }
        /// <summary>
        /// The name goes on with the table to dbm.Kunden.UpdateTabletime, and the table that call
        /// returns is handed back.
        /// </summary>
        public static DataTable timeUpdateTable(DataTable table,string name)
        {
            return dbm.Kunden.UpdateTabletime(table,name);
        }

        /// <summary>
        /// Seven values go on in order. The month and year arrive as ints and the range as d1 and
        /// d2, and the accessor receives both.
        /// </summary>
        public static DataTable Mitarbeiter(int monat, int jahr, int filialleid, int r, DateTime d1, DateTime d2,long g)
        {
            return dbm.Bezeichnung.Mitarbeiter(monat, jahr, filialleid, r, d1, d2,g);
        }
        public static DataTable Terminal(DateTime d,long id)
        {
            return dbm.Bezeichnung.Terminal(d, id);
        }
        public static DataTable googlemaps(DateTime d, DateTime d2, long id)
        {
            return dbm.Bezeichnung.googlemaps(d, d2, id);
        }
        public static DataTable Mitarbeiterover(int firmaid, int filialleid)
        {
            return dbm.Bezeichnung.Mitarbeiterover(firmaid,filialleid);
        }

        public static DataTable Selectstatus(Int32 z)
        {
            return dbm.Bezeichnung.Selectstatus(z);
        }

        public static DataTable SelectAZeit()
        {
            return dbm.Bezeichnung.SelectAZeit();
        }

        /// <summary>
        /// Takes an Int32 id, unlike most wrappers, which take long ids, and passes it to
        /// Selectdevice unchanged.
        /// </summary>
        public static DataTable Selectdevice(Int32 id)
        {
            return dbm.Bezeichnung.Selectdevice(id);
        }
        public static DataTable Selectfaktor()
        {
            return dbm.Bezeichnung.Selectfaktor();
        }
        /// <summary>
        /// personid, both bounds and art are forwarded in this order to
        /// dbm.Bezeichnung.Selectmonat.
        /// </summary>
        public static DataTable Selectmonat(long personid, DateTime d1, DateTime d2,int art)
        {
            return dbm.Bezeichnung.Selectmonat(personid, d1, d2,art);
        }
        public static DataTable Selecttag(long id)
        {
            return dbm.Bezeichnung.Selecttag(id);
        }
        public static DataTable Selectursuch(long id)
        {
            return dbm.Bezeichnung.Selectursuch(id);
        }
        public static DataTable Selecttagpruf(long id)
        {
            return dbm.Bezeichnung.Selecttagpruf(id);
        }
        /// <summary>
        /// The Int32 and three Int16 values go to dbm.Bezeichnung.Selectperson in the same order.
        /// The accessor's name differs from this wrapper's.
        /// </summary>
        public static DataTable standortSelect(Int32 m, Int16 jahr, Int16 f, Int16 firma)
        {
            return dbm.Bezeichnung.Selectperson(m, jahr, f, firma);
        }

        public static DataTable SachbearbeiterSelect()
        {
            return dbm.Sachbearbeiter.Select();
        }
        public static DataTable SachbearbeiterSelectInfobyId(int id)
        {
            return dbm.Sachbearbeiter.SelectInfobyId(id);
        }
        /// <summary>
        /// a, i and z go to dbm.Sachbearbeiter.SelectInfoe. SachbearbeiterSelectInfo below takes
        /// only the bool and calls SelectInfo.
        /// </summary>
        public static DataTable SachbearbeiterSelectInfoe(bool a, long i, int z)
        {
            return dbm.Sachbearbeiter.SelectInfoe(a, i,z);
        }
        public static DataTable MitgliederSelectById(long id, short t)
        {
            DataTable daten = dbm.Mitglied.SelectById(id, t );
            return daten;
        }
        public static DataTable SachbearbeiterSelectInfo(bool a)
        {
            return dbm.Sachbearbeiter.SelectInfo(a);
        }
        /// <summary>
        /// Routed through dbm.Sachbearbeiter.SelectInfoAn, not through dbm.Ansprechpartner, with
        /// the same long id and short t as AnsprechpartnerSelectById.
        /// </summary>
        public static DataTable AnsprechpartnerSelectInfo(long id, short t)
        {
            return dbm.Sachbearbeiter.SelectInfoAn(id, t);
        }

        public static DataTable SachbearbeiterUpdateTable(DataTable table)
        {
            return dbm.Sachbearbeiter.UpdateTable(table);
        }
        public static DataTable BezeichnungUpdateTable(DataTable table)
        {
            return dbm.Bezeichnung.UpdateTable(table);
        }

        public static DataTable ZahlungsartenSelect()
        {
            return dbm.Zahlungsarten.Select();
        }
        public static DataTable ZahlungsbedingungenSelect()
        {
            return dbm.Zahlungsbedingungen.Select();
        }
        /// <summary>
        /// The email rows come from dbm.Zahlungsbedingungen.SelectEmail for the given Id.
        /// </summary>
        public static DataTable EmailSelect(long Id)
        {
            return dbm.Zahlungsbedingungen.SelectEmail(Id);
        }

        public static DataTable ZahlungsbedingungenUpdateTable(DataTable table)
        {
            return dbm.Zahlungsbedingungen.UpdateTable(table);
        }

        /// <summary>
        /// Adds three untyped, text-holding columns and fills per-row percentages for the
        /// Rechnungen overview lists. It runs once per table, from RechnungenSelectOverview and
        /// RechnungenSelectOverviews. A second call on the same table throws
        /// DuplicateNameException, because the names already exist.
        /// </summary>
        private static void AddRpro(DataTable daten)
        {
            DataColumn zo = new DataColumn("summedbpro");
            zo.ColumnMapping = MappingType.Hidden;
            daten.Columns.Add(zo);
            DataColumn dss = new DataColumn("zahldiff");
            zo.ColumnMapping = MappingType.Hidden;
            daten.Columns.Add(dss);
            DataColumn dse = new DataColumn("zahlpro");
            zo.ColumnMapping = MappingType.Hidden;
            daten.Columns.Add(dse);
            foreach (DataRow wr in daten.Rows)
            {
                // Both sums must be present and SummeDBs positive, so the division below never
                // divides by zero. Column lookup falls back to a case-insensitive match, so
                // SummeDBpro reaches the summedbpro column unless the query already returns that
                // exact name.
                if (wr["SummeDB"] != DBNull.Value && wr["SummeDBs"] != DBNull.Value && System.Convert.ToSingle(wr["SummeDBs"]) > 0)
                {
                    // Divides 100 by the base first and then multiplies. SummeDB 30 over SummeDBs
                    // 120 gives 100 / 120 * 30 = 25, rounded to two places.
                    wr["SummeDBpro"] = System.Math.Round(100 / System.Convert.ToSingle(wr["SummeDBs"]) * System.Convert.ToSingle(wr["SummeDB"]), 2);
                }
                // Needs both amounts. StatusId must then also hold a value, because
                // Convert.ToInt16 throws on DBNull.
                if (wr["SummeBruttosk"] != DBNull.Value && wr["bezahlt"] != DBNull.Value)
                {
                    if (System.Convert.ToInt16(wr["StatusId"]) == 5)
                    {
                        // zahldiff is stored as text in the N format of the current culture, with
                        // grouping and two decimals. SummeBruttosk 200 and bezahlt 150 give 50.00.
                        wr["zahldiff"] = (System.Convert.ToDouble(wr["SummeBruttosk"]) - System.Convert.ToSingle(wr["bezahlt"])).ToString("N");
                        // The percentage reads zahldiff back through Convert.ToSingle, which
                        // parses with the current culture, so it depends on the text just written
                        // in that culture. Continuing the example, 100 / 200 * 50 gives 25.00. A
                        // SummeBruttosk of 0 does not throw: float division gives an infinite or
                        // NaN value, and that is formatted instead.
                        wr["zahlpro"] = (100 / (System.Convert.ToSingle(wr["SummeBruttosk"]))*System.Convert.ToSingle(wr["zahldiff"])).ToString("n");
                    }
                    else
                    {
                        wr["zahldiff"] = (System.Convert.ToDouble(wr["SummeBruttosk"]) - System.Convert.ToSingle(wr["bezahlt"])).ToString("N");
                        wr["zahlpro"] = (100 / (System.Convert.ToSingle(wr["SummeBruttosk"]))*System.Convert.ToSingle(wr["zahldiff"])).ToString("n");
                    }
                }
            }

        }
        /// <summary>
        /// Used only by SerieRechnungenSelectOverview. It adds a summedbj text column holding
        /// SummeNetto times anz as currency, and fills the same SummeDBpro percentage as AddRpro.
        /// Like AddRpro, it can run only once per table.
        /// </summary>
        private static void AddRpros(DataTable daten)
        {
            DataColumn zo = new DataColumn("summedbpro");
            zo.ColumnMapping = MappingType.Hidden;
            daten.Columns.Add(zo);
            DataColumn dss = new DataColumn("summedbj");
            zo.ColumnMapping = MappingType.Hidden;
            daten.Columns.Add(dss);
            float isoll = 0;
            foreach (DataRow wr in daten.Rows)
            {
                // Only SummeNetto is tested. anz must hold a value whenever SummeNetto is
                // positive, because Convert.ToSingle throws on DBNull. Rows without a positive
                // SummeNetto leave summedbj empty.
                if (wr["SummeNetto"] != DBNull.Value && wr["SummeNetto"] != DBNull.Value && System.Convert.ToSingle(wr["SummeNetto"]) > 0)
                {
                    // SummeNetto 100 and anz 12 give 1200, written in the current culture's
                    // currency format. isoll is overwritten per row, so nothing carries over
                    // between rows.
                    isoll = System.Convert.ToSingle(wr["SummeNetto"]) * System.Convert.ToSingle(wr["anz"]);
                    wr["summedbj"] = isoll.ToString("C");
                }

                // Same percentage as in AddRpro: SummeDB 30 over SummeDBs 120 gives 25. It is
                // skipped when either sum is absent or SummeDBs is not positive.
                if (wr["SummeDB"] != DBNull.Value && wr["SummeDBs"] != DBNull.Value && System.Convert.ToSingle(wr["SummeDBs"]) > 0)
                {
                    wr["SummeDBpro"] = System.Math.Round(100 / System.Convert.ToSingle(wr["SummeDBs"]) * System.Convert.ToSingle(wr["SummeDB"]), 2);
                }

            }

        }
         /// <summary>
         /// Appends two summary rows, labelled Mahnspesen and Gesamtsumme in SBVN, when the nach
         /// value is positive. Used by both MahnungenSelectPrint methods right after loading.
         /// </summary>
         private static void AddRNummerM(DataTable daten)
        {

            
           
            float Ms = 0; float Me = 0; float Mn = 0;
            // Summe and Zahlung are added up over all rows, while nach is overwritten, so the last
            // row's nach is the one used. Every row needs values in all three columns, because
            // Convert.ToSingle throws on DBNull.
            foreach (DataRow dr in daten.Rows)
            {

                Me = Me + System.Convert.ToSingle(dr["Summe"]);
                Ms = Ms + System.Convert.ToSingle(dr["Zahlung"]);
                Mn = System.Convert.ToSingle(dr["nach"]);
            }
            // An empty table leaves Mn at 0, so nothing is appended. The totals are complete
            // before any row is added, so the new rows never count themselves.
            if (Mn > 0)
            {
                DataRow dre = daten.NewRow();

                // The value goes in as text from float.ToString, so it carries the current
                // culture's decimal separator. The Summe column's own type decides how the row
                // stores it.
                dre["Summe"] = Mn.ToString();
                dre["SBVN"] = "Mahnspesen";
                daten.Rows.Add(dre);
                DataRow dr = daten.NewRow();

                // Worked through: Summe 100 and 50, Zahlung 30 and 0, and nach 5 give a Mahnspesen
                // row of 5 and a Gesamtsumme row of 5 + 150 - 30 = 125.
                Mn = Mn + Me - Ms;
                dr["Summe"] = Mn.ToString();
                dr["SBVN"] = "Gesamtsumme";
                daten.Rows.Add(dr);
            }

        }

        

        /// <summary>
        /// Extends the ZB text of every row with a positive Skonto by two running totals at that
        /// row's rate. Rows without Skonto keep their text and add nothing to the totals. Used by
        /// the Angebote, Preisanfrage and Bestell prints before AddMWST.
        /// </summary>
        private static void AddApNummer(DataTable daten)
        {
            

            float sute = 0; float stz = 0; float mn = 0; float snum = 0; float num = 0;
            foreach (DataRow dre in daten.Rows)
            {


                // SummeSk, Summe, MwStSatz and Skonto must be non-null in every row, because each
                // one is converted without a DBNull check.
                sute = System.Convert.ToSingle(dre["SummeSk"]);
                stz = System.Convert.ToSingle(dre["Summe"]);
                mn = System.Convert.ToInt16(dre["MwStSatz"]);
                // The rate becomes a multiplier: MwStSatz 20 gives 20 / 100 + 1 = 1.2.
                mn = (mn / 100) + 1;

                if (System.Convert.ToInt16(dre["Skonto"]) > 0)
                {
                    // num and snum start at 0 before the loop and are never reset. Each Skonto row
                    // therefore shows the totals of itself and all earlier Skonto rows. Summe 100
                    // and SummeSk 98 at 1.2 give num 2.40 and snum 117.60 for the first such row.
                    num = num + (stz * mn - sute * mn);

                    snum = snum + (sute * mn );
                    // A DBNull ZB or Text1 concatenates as an empty string. The amounts use the
                    // current culture's currency format.
                    dre["ZB"] = dre["ZB"] + " = "+num.ToString("C") + " Zahlungsbetrag mit Skonto = "+ snum.ToString("C") + dre["Text1"];
                }
                else
                    dre["ZB"] = dre["ZB"];
                
            }


        }

        /// <summary>
        /// Adds the text columns MWST10, MWST20 and MWST13 and fills each row with the MwSt on its
        /// Summe for its own rate; the other two columns of that row get 0. Used by the Angebote,
        /// Preisanfrage, Bestell, Auftraege and Proforma prints, once per table.
        /// </summary>
        private static void AddMWST(DataTable daten)
        {

            DataColumn mwst10 = new DataColumn("MWST10");
            mwst10.ColumnMapping = MappingType.Hidden;
            daten.Columns.Add(mwst10);
            DataColumn mwst20 = new DataColumn("MWST20");
            mwst20.ColumnMapping = MappingType.Hidden;
            daten.Columns.Add(mwst20);
            DataColumn mwst13 = new DataColumn("MWST13");
            mwst13.ColumnMapping = MappingType.Hidden;
            daten.Columns.Add(mwst13);
            
            double s = 0;
            foreach (DataRow dr in daten.Rows)
            {

                // The three amounts are reset for each row, so every row holds only its own MwSt,
                // not a running sum.
                double posMwSt10 = 0;
                double posMwSt20 = 0;
                double posMwSt13 = 0;
                // Only the rates 10, 13 and 20 are recognised; any other rate leaves all three
                // columns at 0. Summe 50 at rate 10 gives MWST10 5, MWST20 0 and MWST13 0.
                if (System.Convert.ToInt16(dr["MwStSatz"]) == 10)
                {
                    posMwSt10 = posMwSt10 + System.Convert.ToDouble(dr["Summe"]) * 0.1;

                    s = s + System.Convert.ToDouble(dr["Summe"]) * 1.1;
                }

                if (System.Convert.ToInt16(dr["MwStSatz"]) == 20)
                {
                    posMwSt20 = posMwSt20 + System.Convert.ToDouble(dr["Summe"]) * 0.2;

                    s = s + System.Convert.ToDouble(dr["Summe"]) * 1.2;
                }
                if (System.Convert.ToInt16(dr["MwStSatz"]) == 13)
                {
                    posMwSt13 = posMwSt13 + System.Convert.ToDouble(dr["Summe"]) * 0.13;

                    s = s + System.Convert.ToDouble(dr["Summe"]) * 1.13;
                }

            

                dr["MWST10"] = posMwSt10.ToString();
                dr["MWST20"] = posMwSt20.ToString();
                dr["MWST13"] = posMwSt13.ToString();
            }
        }

        /// <summary>
        /// Turns the print rows from RechnungenSelectPrintById, GutschriftSelectPrintById or
        /// FertigungSelectPrintById into a running statement. Each row gets its MwSt split, a
        /// cumulative Bezahlt, a cumulative Rechnungsbetrag and, for Skonto rows, an extended ZB
        /// text. It writes into columns that AddLipNummer creates, so that method must run first.
        /// With rechnung true, the final totals are also stored in the database.
        /// </summary>
        private static void AddMWSTR(DataTable daten, long id, bool rechnung)
        {

           
            
            double n = 0;
            double mw = 0;
            double rechnungsbetrag = 0;
            double zahlung = 0;
            double Soll=0;
            double Haben= 0;
            double bezahlt = 0;
            double m = 0;
            foreach (DataRow dr in daten.Rows)
            {
                double r = System.Convert.ToDouble(dr["Summe"]);
                double sn = System.Convert.ToDouble(dr["Summesk"]);
                double posMwSt10 = 0;
                double posMwSt20 = 0;
                double posRechnungspreisA = 0;
                double posMwSt13 = 0;


                if (System.Convert.ToInt16(dr["MwStSatz"]) == 0)
                {
                    posMwSt10 = posMwSt10 + 0;
                    n = n + r;
                    mw = mw + sn;
                }

                // Each recognised rate fills only its own MWST value. Rate 0 instead puts the
                // row's Summe into posRechnungspreisA, which ends up in the Art column.
                if (System.Convert.ToInt16(dr["MwStSatz"]) == 10)
                {
                    posMwSt10 = posMwSt10 + r * 0.1;
                    n = n + r*1.1;
                    mw = mw + sn * 1.1;
                }

                if (System.Convert.ToInt16(dr["MwStSatz"]) == 13)
                {
                    posMwSt13 = posMwSt13 + r * 0.13;
                    n = n + r * 1.13;
                    mw = mw + sn * 1.13;
                }

                if (System.Convert.ToInt16(dr["MwStSatz"]) == 20)
                {
                    posMwSt20 = posMwSt20 + r * 0.2;
                    n = n + r * 1.2;
                    mw = mw + sn  * 1.2;
                }

                if (System.Convert.ToInt16(dr["MwStSatz"]) == 0)
                {
                    posRechnungspreisA = posRechnungspreisA + r;
                    n = n + r;
                    mw = mw + sn;
                }

                // Bezahlt becomes a running total: rows paying 10 and then 20 end with 10 and 30.
                // A DBNull Bezahlt stays DBNull and adds nothing.
                if (dr["Bezahlt"] != DBNull.Value)
                {
                    bezahlt = bezahlt + System.Convert.ToDouble(dr["Bezahlt"]);
                    dr["Bezahlt"] = bezahlt;
                }
                String patte = System.IO.Path.GetDirectoryName(Assembly.GetExecutingAssembly().GetModules()[0].FullyQualifiedName);
                dr["Datum"] = System.Convert.ToString(dr["Datum"]);
                // The MwSt and Art values are written as text from double.ToString, so their
                // decimal separator follows the current culture.
                dr["MWST13"] =posMwSt13.ToString();
                dr["MWST10"] =posMwSt10.ToString();
                dr["Art"] = posRechnungspreisA.ToString();
                dr["MWST20"] =posMwSt20.ToString();
                // Unlike the MWST columns, the multiplier is built from any MwStSatz value, so an
                // unlisted rate still counts in the totals: 7 gives 1.07.
                float pro = System.Convert.ToInt16(dr["MwStSatz"]);
                pro = 1 + (pro / 100);
               
                
                // Both branches add the row at its rate to rechnungsbetrag, and its Summesk at the
                // same rate to zahlung. Only Skonto rows show these figures in ZB, and they show
                // the totals reached so far, including earlier rows without Skonto.
                if (System.Convert.ToInt16(dr["Skonto"]) > 0)
                {
                    rechnungsbetrag = rechnungsbetrag + (r * pro);
                    zahlung = zahlung + (sn * pro);

                    // For a first row with Summe 100 and Summesk 98 at 20, ZB gains 120 - 117.60 =
                    // 2.40, the literal text, then 117.60 in currency format, followed by Text1.
                    dr["ZB"] = dr["ZB"] + " = " + (rechnungsbetrag-zahlung).ToString("C") + " Zahlungsbetrag mit Skonto = " + zahlung.ToString("C") + dr["Text1"];
                }
                else
                {
                    rechnungsbetrag = rechnungsbetrag + (r * pro);
                    zahlung = zahlung + (sn * pro);
                    dr["ZB"] = dr["ZB"];
                }
                // This total is cumulative too: Summe 100 at 20 followed by 50 at 10 gives 120 and
                // then 175 in the two rows.
                dr["Rechnungsbetrag"] = System.Math.Round(rechnungsbetrag,2);
                string name2 = System.Convert.ToString(dr["name2"]);
                string ap = System.Convert.ToString(dr["ansprechpartner"]);
            
                Soll = Soll + r;
                Haben = Haben + sn;

                m = m + posMwSt10+posMwSt20;

              
            }
            // Only RechnungenSelectPrintById passes true. The totals are rounded to two places,
            // and commas become dots because double.ToString follows the current culture while the
            // SQL literal needs a dot: 175,5 becomes 175.5.
            if (rechnung)
                StatusSp(" update rechnungen set Rechnungsbetrag = " + System.Math.Round( rechnungsbetrag, 2).ToString().Replace(",",".")+",rechnungsbetragsk = " + System.Math.Round(zahlung, 2).ToString().Replace(",", ".") + " where id = " + id.ToString());
        }

        public static DataTable PatientSelectById(long id)
        {
            return dbm.Lieferanten.patientSelectById(id);
        }

        /// <summary>
        /// Adds the text columns MWST10, MWST20, Rechnungsbetrag, MWST13 and Art, which AddMWSTR
        /// fills; no values are written here. Adding a name that the print query already returns
        /// throws DuplicateNameException, so those queries must not return these names.
        /// </summary>
        private static void AddLipNummer(DataTable daten,long id)
        {

            DataColumn mwst10 = new DataColumn("MWST10");
            mwst10.ColumnMapping = MappingType.Hidden;
            daten.Columns.Add(mwst10);
            DataColumn mwst20 = new DataColumn("MWST20");
            mwst20.ColumnMapping = MappingType.Hidden;
            daten.Columns.Add(mwst20);
            
            DataColumn sb = new DataColumn("Rechnungsbetrag");
            mwst20.ColumnMapping = MappingType.Hidden;
            daten.Columns.Add(sb);  
            DataColumn mwst13 = new DataColumn("MWST13");
            mwst13.ColumnMapping = MappingType.Hidden;
            daten.Columns.Add(mwst13);
            DataColumn res = new DataColumn("Art");
            mwst13.ColumnMapping = MappingType.Hidden;
            daten.Columns.Add(res);
        }

        #region DataTable's

        /// <summary>
        /// Rewrites every SetId and SetIdd in the table that equals von to zu and leaves all other
        /// columns alone, including Set. A DefaultView filtered on Set therefore keeps the same
        /// rows while this runs. The (long) casts unbox, so both columns must be typed Int64; any
        /// other numeric type throws InvalidCastException.
        /// </summary>
        private static void ChangeValues(DataTable table, long von, long zu)
        {
            foreach (DataRow dr in table.Rows)
            {
                if ((dr["SetId"] != DBNull.Value) && ((long)dr["SetId"] == von))
                {
                    dr["SetId"] = zu;
                }
                if ((dr["SetIdd"] != DBNull.Value) && ((long)dr["SetIdd"] == von))
                {
                    dr["SetIdd"] = zu;
                }
            }
        }


        /// <summary>
        /// Removes empty condition groups left as ' and()' or ' and ()', so ' where StatusId=1 and
        /// ()' becomes ' where StatusId=1', then hides three summary columns. The result must
        /// contain SummeNetto, SummeBrutto and Sachbearbeiter, because a name lookup the table
        /// cannot answer returns null and setting its mapping then throws NullReferenceException.
        /// </summary>
        public static DataTable AngeboteSelectOverview(string SQL)
        {
            SQL = SQL.Replace(" and()", "");
            SQL = SQL.Replace(" and ()", "");
            DataTable daten = dbm.Angebote.SelectOverview(SQL);
            daten.Columns["SummeNetto"].ColumnMapping = MappingType.Hidden;
            daten.Columns["SummeBrutto"].ColumnMapping = MappingType.Hidden;
            daten.Columns["Sachbearbeiter"].ColumnMapping = MappingType.Hidden;
            return daten;
        }

        public static long AngebotArtikelneu(string n, long id)
        {
            long z = dbm.Angebote.Artikelneu(n, id);
            return z;
        }

        public static DataTable ProvisionSelectOverview(int Id)
        {
            DataTable daten = dbm.Angebote.SelectOverviewP(Id);

            return daten;
        }
        /// <summary>
        /// Runs the given text unchanged through dbm.Angebote.Abfragetable. ProformaSelectPrintById
        /// uses this overload with a procedure name and an id.
        /// </summary>
        public static DataTable Abfragetable(string sql)
        {
            DataTable daten = dbm.Angebote.Abfragetable(sql);

            return daten;
        }
        /// <summary>As Abfragetable, the query's values given as its parameters.</summary>
        public static DataTable Abfragetable(SqlCommand abfrage)
        {
            return dbm.Angebote.SelectToDatabasetext(abfrage);
        }
        /// <summary>
        /// art and artneu are both ints, passed in that order together with id and e. The long
        /// result comes back unchanged.
        /// </summary>
        public static long BestellungUmwandlungByIdPR(long id, long e, int art, int artneu)
        {
            long z = dbm.Lieferungen.BEUmwandlungByIdPR(id, e, art, artneu);
            return z;
        }

        /// <summary>
        /// Each Umwandlung wrapper from here on returns the long of its accessor unchanged. The
        /// ById forms take the text sa, and the ByDetails forms take a position number nr.
        /// </summary>
        public static long AngebotUmwandlungByIdAn(long id, long e, string sa)
        {
            long z = dbm.Angebote.UmwandlungByIdAn(id, e,sa);
            return z;
        }
        /// <summary>
        /// Returns the long result of SQLEx1. The text is run as given, so any values inside it
        /// must already be quoted by the caller.
        /// </summary>
        public static long SQLEx(string sql)
        {
            long z = dbm.Rechnungen.SQLEx1(sql);
            return z;
        }
        public static string SQLExstring(string sql)
        {
            string z = dbm.Rechnungen.SQLExstring(sql);
            return z;
        }
        /// <summary>
        /// The same call shape as SQLExstring, through the separate accessor SQLExstringf. Both
        /// return text.
        /// </summary>
        public static string SQLExstringf(string sql)
        {
            string z = dbm.Rechnungen.SQLExstringf(sql);
            return z;
        }
        public static long AngebotUmwandlungByIdAu(long id, long e, string sa)
        {
            long z = dbm.Angebote.UmwandlungByIdAu(id, e,sa);
            return z;
        }

        /// <summary>
        /// Returns the int from Printrechtt for id and art. Unlike the wrappers around it, this one
        /// yields an int, not a long.
        /// </summary>
        public static int Printrecht(long id,int art)
        {
            int z = dbm.Angebote.Printrechtt(id, art);
            return z;
        }
        public static string artikelean(long id, string sa)
        {
            string z = dbm.Angebote.artikeleancode(id, sa);
            return z;
        }
        public static long AngebotUmwandlungByDetails(long id, long e, long nr)
        {
            long z = dbm.Angebote.UmwandlungByDetails(id, e, nr);
            return z;
        }
        public static long BestellungUmwandlungByDetailsPR(long id, long e, long nr, int art,int artneu)
        {
            long z = dbm.LieferungenDetails1.BEUmwandlungByDetailsPR(id, e, nr, art,artneu);
            return z;
        }

        public static long AngebotUmwandlungByDetailsAn(long id, long e, long nr)
        {
            long z = dbm.Angebote.UmwandlungByDetailsAn(id, e, nr);
            return z;
        }
        public static long AngebotUmwandlungByDetailsAnp4p(long id, string e)
        {
            long z = dbm.Angebote.UmwandlungByDetailsAnp4p(id, e);
            return z;
        }
        public static long AngebotUmwandlungByDetailsAu(long id, long e, long nr)
        {
            long z = dbm.Angebote.UmwandlungByDetailsAu(id, e, nr);
            return z;
        }
        public static long AngebotUmwandlungLById(long id, long e, string sa)
        {
            long z = dbm.Angebote.UmwandlungLById(id, e, sa);
            return z;
        }
        public static long AuftragUmwandlungLById(long id, long e, string sa)
        {
            long z = dbm.Auftraege.UmwandlungLById(id, e, sa);
            return z;
        }
        public static long AngebotUmwandlungLByDetails(long id, long e, long nr)
        {
            long z = dbm.Angebote.UmwandlungLByDetails(id, e, nr);
            return z;
        }
        /// <summary>
        /// rest is a float forwarded after nr. AuftragUmwandlungRByDetails below takes the same
        /// four values for its own accessor.
        /// </summary>
        public static long AuftragUmwandlungLByDetails(long id, long e, long nr, float rest)
        {
            long z = dbm.Auftraege.UmwandlungLByDetails(id, e, nr, rest);
            return z;
        }
        public static long AngebotUmwandlungRByDetails(long id, long e, long nr)
        {
            long z = dbm.Angebote.UmwandlungRByDetails(id, e, nr);
            return z;
        }
        public static long AuftragUmwandlungRByDetails(long id, long e, long nr, float rest)
        {
            long z = dbm.Auftraege.UmwandlungRByDetails(id, e, nr, rest);
            return z;
        }
        /// <summary>
        /// The Kopie wrappers take a source id and e and return the long from their accessor.
        /// AngebotKopie, LieferscheinKopie, RechnungenKopie and AuftraegeKopie each use their own
        /// accessor.
        /// </summary>
        public static long AngebotKopie(long id, long e)
        {
            long z = dbm.Angebote.AngebotKopieId(id, e);
            return z;
        }
        public static long LieferscheinKopie(long id, long e)
        {
            long z = dbm.Lieferschein.LieferscheinKopieId(id, e);
            return z;
        }
        public static long RechnungenKopie(long id, long e)
        {
            long z = dbm.Rechnungen.RechnungKopieId(id, e);
            return z;
        }
        public static long AuftraegeKopie(long id, long e)
        {
            long z = dbm.Auftraege.AuftraegeKopieId(id, e);
            return z;
        }
        public static long AngebotUmwandlungRById(long id, long e, string sa)
        {
            long z = dbm.Angebote.UmwandlungRById(id, e, sa);
            return z;
        }
        public static long AuftragUmwandlungRById(long id, long e, string sa)
        {
            long z = dbm.Auftraege.UmwandlungRById(id, e, sa);
            return z;
        }
        public static bool AngeboteDeleteById(long id, long lastUpdate)
        {
            return dbm.Angebote.DeleteById(id, lastUpdate);
        }
        /// <summary>
        /// art and sa are both ints here, and the result is returned as a long.
        /// </summary>
        public static long AngeboteStandard(int art, int sa)
        {
            return dbm.Angebote.standart(art,sa);
        }
        public static DataTable AngeboteUpdateTable(DataTable table)
        {
            return dbm.Angebote.UpdateTable(table);
        }
        /// <summary>
        /// Sets defaults so that a row added to this table starts with 0 in the three Id columns
        /// and the status, and with today's date. DateTime.Now.Date is read once here, so a row
        /// added after midnight still gets the day the table was loaded.
        /// </summary>
        public static DataTable AngeboteSelectById(long id)
        {
            DataTable daten = dbm.Angebote.SelectById(id);
            daten.Columns["LieferbedingungId"].DefaultValue = 0;
            daten.Columns["ZahlungsbedingungId"].DefaultValue = 0;
            daten.Columns["SachbearbeiterId"].DefaultValue = 0;
            daten.Columns["StatusId"].DefaultValue = 0;
            daten.Columns["Datum"].DefaultValue = DateTime.Now.Date;
            return daten;
        }
        /// <summary>
        /// Uses the same dbm.Angebote.SelectById query and applies the same defaults as
        /// AngeboteSelectById.
        /// </summary>
        public static DataTable VPISelectById(long id)
        {
            DataTable daten = dbm.Angebote.SelectById(id);
            daten.Columns["LieferbedingungId"].DefaultValue = 0;
            daten.Columns["ZahlungsbedingungId"].DefaultValue = 0;
            daten.Columns["SachbearbeiterId"].DefaultValue = 0;
            daten.Columns["StatusId"].DefaultValue = 0;
            daten.Columns["Datum"].DefaultValue = DateTime.Now.Date;
            return daten;
        }
        /// <summary>
        /// AddApNummer only rewrites ZB, and AddMWST only adds and fills the MWST columns, so their
        /// order does not change the result. Calling AddMWST again on the same table would throw,
        /// because its columns already exist.
        /// </summary>
        public static DataTable AngeboteSelectPrintById(long id)
        {
            DataTable daten = dbm.Angebote.SelectPrintById(id);
            AddApNummer(daten);
            AddMWST(daten);
            return daten;
        }
        public static DataTable PreisanfrageSelectPrintById(long id)
        {
            DataTable daten = dbm.Lieferungen.prSelectPrintById(id);
            AddApNummer(daten);
            AddMWST(daten);
            return daten;
        }
        public static DataTable BestellSelectPrintById(long id)
        {
            DataTable daten = dbm.Lieferungen.BESelectPrintById(id);
            AddApNummer(daten);
            AddMWST(daten);
            return daten;
        }
        public static DataTable KundendetailsSelectPrintById(long id)
        {
            DataTable daten = dbm.Kunden.SelectPrintById(id);
            return daten;
        }
        public static DataTable KundenetSelectPrintById(long id)
        {
            DataTable daten = dbm.Kunden.SelectPrintByIdet(id);
            return daten;
        }
        /// <summary>
        /// Takes the numbering scope from the SwBLieferKreis setting and uses Gesamt when the
        /// setting does not exist. For Jahr, id is the four-digit year; for Monat it is year and
        /// month as one yyyyMM number. Any other value, Gesamt included, leaves id at 0.
        /// </summary>
        public static long LieferungSelectMaxNr(DateTime datum,int art)
        {
            int id = 0;
            string str = "";
            string s = "Gesamt";
            bool IsExist = Einstellungen.Instance.Laden("SwBLieferKreis", out str);
            if (IsExist)
                s = str;
            switch (s)
            {
                case "Jahr":
                    id = System.Convert.ToInt32(datum.ToString("yyyy"));
                    break;
                case "Monat":
                    id = System.Convert.ToInt32(datum.ToString("yyyyMM"));
                    break;
            }
            // art goes on with the scope name and id, so each art value gets its own result.
            DataTable daten = dbm.Lieferungen.SelectMaxNr(s, id, art);
            
            // The first cell of the first row must be a boxed Int64. An empty result throws
            // IndexOutOfRangeException, and DBNull or another numeric type throws
            // InvalidCastException. KassaSelectMaxNr uses Convert.ToInt64 instead and accepts
            // other integer types.
            return (long)daten.Rows[0][0];
        }
        /// <summary>
        /// Same scope rules as LieferungSelectMaxNr, read from SwAngeboteKreis, and the same Int64
        /// requirement on the first cell.
        /// </summary>
        public static long AngeboteSelectMaxNr(DateTime datum)
        {
            int id = 0;
            string str = "";
            string s = "Gesamt";
            bool IsExist = Einstellungen.Instance.Laden("SwAngeboteKreis", out str);
            if (IsExist)
                s = str;
            switch (s)
            {
                case "Jahr":
                    id = System.Convert.ToInt32(datum.ToString("yyyy"));
                    break;
                case "Monat":
                    id = System.Convert.ToInt32(datum.ToString("yyyyMM"));
                    break;
            }
            DataTable daten = dbm.Angebote.SelectMaxNr(s, id);
            return (long)daten.Rows[0][0];
        }

        /// <summary>
        /// Despite the Firma in its name, the save goes through dbm.Benutzerrechte.UpdateTable.
        /// </summary>
        public static DataTable FirmaDetailsUpdateTable(DataTable table)
        {
            return dbm.Benutzerrechte.UpdateTable(table);
        }

        /// <summary>
        /// Clears any row filter left on the table's default view before saving, so a grid bound to
        /// the table shows all rows again afterwards.
        /// </summary>
        public static DataTable BenutzerDetailsUpdateTable(DataTable table)
        {
            
            table.DefaultView.RowFilter = "";
            return dbm.Benutzer.UpdateTable(table);
        }
        /// <summary>
        /// Saves Angebote detail rows in three steps. Rows marked Set are saved on their own, every
        /// row's SetId and SetIdd are then repointed to those rows' Ids, and finally the whole
        /// table is saved, so the other rows go out with the updated links. The Lieferschein,
        /// Auftraege, Rechnungen, SerieRechnungen, Artikelunter and Gutschrift detail saves use the
        /// same order.
        /// </summary>
        public static DataTable AngeboteDetailsUpdateTable(DataTable table)
        {
            // Set is the Boolean column that CalcColumns adds. On a table that never went through
            // CalcColumns, the filter throws EvaluateException because the column does not exist.
            table.DefaultView.RowFilter = "Set=1";
            if (table.DefaultView.Count > 0)
            {
                // The Set rows go first, so their Ids as they stand after this save are known
                // before the other rows are written.
                dbm.AngeboteDetails.UpdateTableView(table, "Set=1");
                foreach (DataRowView drv in table.DefaultView)
                {
                    DataRow dr = drv.Row;
                    // A Set row is one whose SetId or SetIdd equalled its own Id when CalcColumns
                    // ran. Mapping that old value to the current Id updates the row itself and
                    // every row grouped under it. If the Id did not change, the call just writes
                    // the same value back.
                    if ( dr["SetId"] != DBNull.Value )
                        ChangeValues(table, (long)dr["SetId"], (long)dr["Id"]);
                    if (dr["SetIdd"] != DBNull.Value)
                        ChangeValues(table, (long)dr["SetIdd"], (long)dr["Id"]);
                    
                    // As in RechnungenDetailsUpdateTable: the grid's row being added has no LastUpdate yet.
                    DateTime d = dr["LastUpdate"] != DBNull.Value ? new DateTime(Convert.ToInt64(dr["LastUpdate"])) : DateTime.Now;
                    dr["UpdateDate"] = d;
                }
            }
            // The filter must be cleared before the full save. Otherwise a bound grid would keep
            // showing only the Set rows.
            table.DefaultView.RowFilter = "";
            return dbm.AngeboteDetails.UpdateTable(table);
        }
        public static DataTable ArtikellieferantDetailsUpdateTable(DataTable table)
        {
            return dbm.Artikellieferant.UpdateTable(table);
        }
        public static DataTable ArtikelDetailsUpdateTable(DataTable table)
        {
            // Clears the row filter before saving, as LieferungDetailsUpdateTable and
            // ZahlerUpdateTable also do, so views bound to the table show every row again.
            table.DefaultView.RowFilter = "";
            return dbm.ArtikelDetails.UpdateTable(table);
        }
        public static DataTable AnsprechpartnerDetailsUpdateTable(DataTable table)
        {
            return dbm.Ansprechpartner.UpdateTable(table);
        }
        public static DataTable LieferungDetailsUpdateTable(DataTable table)
        {
            table.DefaultView.RowFilter = "";
            return dbm.LieferungenDetails1.UpdateTable(table);
        }
        /// <summary>
        /// datum runs before CalcColumns. UpdateDate is not in CalcColumns' exclusion list, so it
        /// then gets a default and a non-null rule like any other handled column. net decides the
        /// MwStSatz default for added rows.
        /// </summary>
        public static DataTable AngeboteDetailsSelectByAngebotId(long id, int net)
        {
            DataTable daten = dbm.AngeboteDetails.SelectByAngebotId(id);
            datum(daten);
            DBAccess.CalcColumns(daten, net);
            return daten;
        }
        /// <summary>
        /// Returns the rows without datum or CalcColumns, so they have no UpdateDate, brutto or Set
        /// columns. The same holds for the other ...U selects that follow.
        /// </summary>
        public static DataTable BestellungDetailsSelectByU(long id, int r)
        {
            DataTable daten = dbm.LieferungenDetails1.SelectByBestellungIdU(id, r);
           
            return daten;
        }
        public static DataTable AngeboteDetailsSelectByAngebotIdU(long id)
        {
            DataTable daten = dbm.AngeboteDetails.SelectByAngebotIdU(id);
            return daten;
        }
        public static DataTable AuftragDetailsSelectByAuftragIdU(long id)
        {
            DataTable daten = dbm.AuftraegeDetails.SelectByAuftragIdU(id);
            return daten;
        }
        /// <summary>
        /// The text goes on unchanged together with art. No ' and ()' cleanup is applied here.
        /// </summary>
        public static DataTable AuftragDetailsSelectByAuftragIdUm(string sql,int art)
        {
            DataTable daten = dbm.AuftraegeDetails.SelectByAuftragIdUm(sql,art);
            return daten;
        }
        public static DataTable Historie(long id, int art, int art1)
        {
            DataTable daten = dbm.AuftraegeDetails.HistorieIdUm(id, art, art1);
            return daten;
        }
        #endregion

        #region Lieferscheine

        /// <summary>
        /// First collapses an 'and' repeated with two to five spaces between into one, then drops
        /// empty ' and()' or ' and ()' groups. For example, 'a=1 and  and b=2' becomes 'a=1  and
        /// b=2'.
        /// </summary>
        public static DataTable LieferscheinSelectOverview(string sql)
        {
            sql = sql.Replace("and  and", " and ");
            sql = sql.Replace("and   and", " and ");
            sql = sql.Replace("and    and", " and ");
            sql = sql.Replace(" and     and", " and ");
            sql = sql.Replace(" and()", "");
            sql = sql.Replace(" and ()", "");
            DataTable daten = dbm.Lieferschein.SelectOverview(sql);
            daten.Columns["SummeNetto"].ColumnMapping = MappingType.Hidden;
            daten.Columns["SummeBrutto"].ColumnMapping = MappingType.Hidden;
            daten.Columns["Sachbearbeiter"].ColumnMapping = MappingType.Hidden;
            return daten;
        }
        /// <summary>
        /// Passes the text on without the cleanup that LieferscheinSelectOverview applies, then
        /// hides the same three columns, which must therefore exist in the result.
        /// </summary>
        public static DataTable FertigungSelectOverview(string sql)
        {
            DataTable daten = dbm.Lieferschein.fertigSelectOverview(sql);
            daten.Columns["SummeNetto"].ColumnMapping = MappingType.Hidden;
            daten.Columns["SummeBrutto"].ColumnMapping = MappingType.Hidden;
            daten.Columns["Sachbearbeiter"].ColumnMapping = MappingType.Hidden;
            return daten;
        }

        public static bool LieferscheinDeleteById(long id, long lastUpdate)
        {
            return dbm.Lieferschein.DeleteById(id, lastUpdate);
        }
        public static DataTable LieferscheinUpdateTable(DataTable table)
        {
            return dbm.Lieferschein.UpdateTable(table);
        }
        /// <summary>
        /// Applies the same new-row defaults as AngeboteSelectById and additionally hides AnNummer,
        /// AnDatum, AnStatusId, AuNummer, AuDatum and AuStatusId. All six must be in the result, or
        /// setting the mapping throws NullReferenceException.
        /// </summary>
        public static DataTable LieferscheinSelectById(long id)
        {
            DataTable daten =  dbm.Lieferschein.SelectById(id);
            daten.Columns["LieferbedingungId"].DefaultValue = 0;
            daten.Columns["ZahlungsbedingungId"].DefaultValue = 0;
            daten.Columns["SachbearbeiterId"].DefaultValue = 0;
            daten.Columns["StatusId"].DefaultValue = 0;
            daten.Columns["Datum"].DefaultValue = DateTime.Now.Date;
            daten.Columns["AnNummer"].ColumnMapping = MappingType.Hidden;
            daten.Columns["AnDatum"].ColumnMapping = MappingType.Hidden;
            daten.Columns["AnStatusId"].ColumnMapping = MappingType.Hidden;
            daten.Columns["AuNummer"].ColumnMapping = MappingType.Hidden;
            daten.Columns["AuDatum"].ColumnMapping = MappingType.Hidden;
            daten.Columns["AuStatusId"].ColumnMapping = MappingType.Hidden;
            return daten;
        }
        public static DataTable LieferscheinSelectPrintById(long id)
        {
            DataTable daten = dbm.Lieferschein.SelectPrintById(id);
            return daten;
        }
        public static DataTable FertigungSelectById(long id)
        {
            DataTable daten = dbm.Rechnungen.FertigungSelectById(id); 
            return daten;
        }
        /// <summary>
        /// AddLipNummer runs first to create the columns that AddMWSTR writes. With rechnung false,
        /// the running totals stay in memory and nothing is stored in the database.
        /// </summary>
        public static DataTable FertigungSelectPrintById(long id)
        {
            DataTable daten = dbm.Rechnungen.FertigungSelectPrintById(id);
            AddLipNummer(daten,id);
            AddMWSTR(daten,id, false);
            return daten;
        }

        /// <summary>
        /// Same scope rules as LieferungSelectMaxNr, read from SwLieferscheineKreis.
        /// </summary>
        public static long LieferscheinSelectMaxNr(DateTime datum)
        {
            int id = 0;
            string str = "";
            string s = "Gesamt";
            bool IsExist = Einstellungen.Instance.Laden("SwLieferscheineKreis", out str);
            if (IsExist)
                s = str;
            switch (s)
            {
                case "Jahr":
                    id = System.Convert.ToInt32(datum.ToString("yyyy"));
                    break;
                case "Monat":
                    id = System.Convert.ToInt32(datum.ToString("yyyyMM"));
                    break;
            }
            DataTable daten = dbm.Lieferschein.SelectMaxNr(s, id);
            return (long)daten.Rows[0][0];
        }
        /// <summary>
        /// Same three-step save as AngeboteDetailsUpdateTable, through dbm.LieferscheinDetails,
        /// including UpdateDate taken from LastUpdate.
        /// </summary>
        public static DataTable LieferscheinDetailsUpdateTable(DataTable table)
        {
            table.DefaultView.RowFilter = "Set=1";
            if (table.DefaultView.Count > 0)
            {
                dbm.LieferscheinDetails.UpdateTableView(table, "Set=1");
                foreach (DataRowView drv in table.DefaultView)
                {
                    DataRow dr = drv.Row;
                    if (dr["SetId"] != DBNull.Value)
                        ChangeValues(table, (long)dr["SetId"], (long)dr["Id"]);
                    if (dr["SetIdd"] != DBNull.Value)
                        ChangeValues(table, (long)dr["SetIdd"], (long)dr["Id"]);
                   
                    // As in RechnungenDetailsUpdateTable: the grid's row being added has no LastUpdate yet.
                    DateTime d = dr["LastUpdate"] != DBNull.Value ? new DateTime(Convert.ToInt64(dr["LastUpdate"])) : DateTime.Now;
                    dr["UpdateDate"] = d;
                }
            }
            table.DefaultView.RowFilter = "";
            return dbm.LieferscheinDetails.UpdateTable(table);
        }
        /// <summary>
        /// Loads through SelectByLieferscheinId and prepares the table like the Angebote details:
        /// UpdateDate from LastUpdate first, then CalcColumns with net.
        /// </summary>
        public static DataTable LieferscheinDetailsSelectByAngebotId(long id, int net)
        {
            DataTable daten = dbm.LieferscheinDetails.SelectByLieferscheinId(id);
            datum(daten);
            DBAccess.CalcColumns(daten, net);
            return daten;
        }
        /// <summary>
        /// id, Monat and jahr are ints and sa is text, as in the two methods below. Each calls a
        /// different LieferscheinDetails accessor.
        /// </summary>
        public static DataTable BehandlungUmwandelmonat1(int id, int Monat, int jahr, string sa)
        {
            DataTable daten = dbm.LieferscheinDetails.BehandlungMonatsumwandel1(id, Monat, jahr, sa);
            return daten;
        }
        public static DataTable BehandlungUmwandelmonat(int id, int Monat, int jahr, string sa)
        {
            DataTable daten = dbm.LieferscheinDetails.BehandlungMonatsumwandel(id, Monat, jahr, sa);
            return daten;
        }
        public static DataTable LieferscheinUmwandelmonat(int id, int Monat, int jahr, string sa)
        {
            DataTable daten = dbm.LieferscheinDetails.SelectByMonatsumwandel(id, Monat, jahr,sa);
            return daten;
        }

        /// <summary>
        /// Loads through SelectByFertigungId and prepares the table the same way, with datum first
        /// and then CalcColumns.
        /// </summary>
        public static DataTable FertigungDetailsSelectByAngebotId(long id, int net)
        {
            DataTable daten = dbm.LieferscheinDetails.SelectByFertigungId(id);
            datum(daten);
            DBAccess.CalcColumns(daten, net);
            return daten;
        }

        
        /// <summary>
        /// Prepares Lieferungen detail rows for LieferungenDetails1SelectByLieferungenId. Handled
        /// columns get defaults and become non-nullable, SummeNetto, SummeBrutto and a hidden Set
        /// flag are added, and the two sums are filled from Einkaufspreis, Menge and MwStSatz.
        /// Unlike CalcColumns, there is no try block, so any failure reaches the caller.
        /// </summary>
        private static void CalcColumnsW(DataTable table)
        {

            foreach (DataColumn dc in table.Columns)
            {
                // Columns in this list keep their loaded settings. Every other column gets a
                // default from the switch and then has nulls disallowed. Setting AllowDBNull to
                // false throws when a loaded row already holds DBNull in that column.
                if (dc.ColumnName != "Id" && dc.ColumnName != "LastUpdate" && dc.ColumnName != "Datum" && dc.ColumnName != "datum"
                    && dc.ColumnName != "nummer" && dc.ColumnName != "AngebotId" && dc.ColumnName != "SetId" && dc.ColumnName != "SetIdd"
                    && dc.ColumnName != "Position" && dc.ColumnName != "position_n" && dc.ColumnName != "Menge"
                    && dc.ColumnName != "URechnungId" && dc.ColumnName != "ArtikelId" && dc.ColumnName != "Idr" && dc.ColumnName != "Anmerkung" && dc.ColumnName != "Text")
                {
                    switch (dc.ColumnName)
                    {
                        case "MwStSatz":
                            dc.DefaultValue = 20;
                            break;
                        case "Einheit":
                            dc.DefaultValue = "Stk";
                            break;
                        case "Lagerid_l":
                            dc.DefaultValue = 0;
                            break;
                        case "Menge":
                            dc.DefaultValue = 1;
                            break;
                        case "AuftragId":
                            dc.DefaultValue = 0;
                            break;
                        case "URechnungId":
                            dc.DefaultValue = 0;
                            break;
                        case "ULieferscheinId":
                            dc.DefaultValue = 0;
                            break;

                        case "Einkaufspreis":
                            dc.DefaultValue = 0;
                            break;
                        case "Preis":
                            dc.DefaultValue = 0;
                            break;
                        case "Listenpreis":
                            dc.DefaultValue = 0;
                            break;
                        case "ChargenNr":
                            dc.DefaultValue = 0;
                            break;
                        case "Ablaufdatum":
                            // DateTime.Now is read once here, so every row added later gets the
                            // time of preparation, not the time it was added.
                            dc.DefaultValue = DateTime.Now;
                            break;
                        case "Liefermenge":
                            dc.DefaultValue = 0;
                            break;
                        case "LagerId":
                            // This default comes from a query run each time a table is prepared.
                            // It is fixed at that moment and not read again for later rows.
                            dc.DefaultValue = DBAccess.Abfragezahl(" select min(id) from [dbo].[Bezeichnungen] where art = 11 ");
                            break;
                        case "EAN":

                            dc.DefaultValue = 0;
                            break;

                        case "HerstellerNr":
                            dc.AllowDBNull = true;
                            dc.DefaultValue = 0;
                            break;
                        case "Summe":
                            dc.DefaultValue = 0;
                            break;
                        case "Bestellnr":
                            dc.AllowDBNull = true;
                            dc.DefaultValue = 0;
                            break;

                        default:
                            dc.DefaultValue = 0;
                            break;

                    }
                    dc.AllowDBNull = false;
                }
            }

            // These names must not already be in the result, because adding an existing column
            // name throws DuplicateNameException.
            string[] names = { "SummeBrutto", "SummeNetto" };
            for (int i = 0; i < names.Length; i++)
            {
                DataColumn dc = new DataColumn(names[i], System.Type.GetType("System.Single"));
                dc.DefaultValue = 0;
                dc.AllowDBNull = false;
                // The Attribute mapping only affects how the column is written as XML. The values
                // are floats that start at 0.
                dc.ColumnMapping = MappingType.Attribute;
                table.Columns.Add(dc);
            }
            DataColumn dc09 = new DataColumn("Set", System.Type.GetType("System.Boolean"));
            dc09.DefaultValue = false;
            dc09.AllowDBNull = false;
            dc09.ColumnMapping = MappingType.Hidden;
            table.Columns.Add(dc09);

            foreach (DataRow dr in table.Rows)
            {
                // A DBNull Menge counts as 0. Einkaufspreis, Summe and MwStSatz are converted
                // directly and throw on DBNull.
                float menge = 0;
                if (dr["Menge"] != System.DBNull.Value)
                    menge = System.Convert.ToSingle(dr["Menge"]);

                float ek = 0;
                ek = System.Convert.ToSingle(dr["Einkaufspreis"]);
                float sume = 0;
                sume = System.Convert.ToSingle(dr["Summe"]);
                float mwst = 0;
                mwst = System.Convert.ToSingle(dr["MwStSatz"]);
                // Einkaufspreis 5, Menge 4 and MwStSatz 20 give SummeNetto 20 and SummeBrutto 20 *
                // 1.2 = 24. Both sums are based on Einkaufspreis.
                dr["SummeNetto"] = (ek * menge);
                dr["SummeBrutto"] = (ek * menge * ((mwst / 100) + 1));
                // AcceptChanges marks the row unchanged again, so the computed sums do not count
                // as edits in the row's state. A later save that writes only changed rows leaves
                // the row alone unless it is edited.
                dr.AcceptChanges();
            }
        }

        /// <summary>
        /// Prepares document and article detail tables for editing and display. It sets defaults
        /// for new rows and non-null rules, adds nine computed float columns and a hidden Set flag,
        /// and fills them per row. net chooses the default rate for new rows: 0 when net is 1, 20
        /// otherwise. Any exception is caught and discarded, so a failing table comes back only
        /// partly prepared, for example without the computed columns.
        /// </summary>
        private static void CalcColumns(DataTable table, int net)
        {
            try
            {
                foreach (DataColumn dc in table.Columns)
                {
                    // Columns in this list keep their loaded settings; all others get a default
                    // and become non-nullable after the switch. A column that already holds DBNull
                    // in a loaded row makes that step throw, which ends the whole preparation
                    // through the catch.
                    if (dc.ColumnName != "Id" && dc.ColumnName != "LastUpdate" && dc.ColumnName != "Datum" && dc.ColumnName != "datum"
                        && dc.ColumnName != "nummer" && dc.ColumnName != "AngebotId"  && dc.ColumnName != "SetIdd" && dc.ColumnName != "ZsId" &&dc.ColumnName != "SetId"
                        && dc.ColumnName != "HerstellerNr"&& dc.ColumnName != "Position" && dc.ColumnName != "Menge"
                        && dc.ColumnName != "URechnungId" && dc.ColumnName != "ArtikelId" && dc.ColumnName != "Idr" && dc.ColumnName != "Text")
                    {
                        switch (dc.ColumnName)
                        {
                            // Affects only rows added later. Loaded rows keep their stored rate,
                            // and the brutto figures below use that stored rate.
                            case "MwStSatz":
                                if (net == 1)
                                    dc.DefaultValue = 0;
                                else
                                    dc.DefaultValue = 20;
                                break;
                            case "Lagerid_l":
                                dc.DefaultValue = 0;
                                break;
                            case "Einheit":
                                dc.DefaultValue = "Stk";
                                break;
                            case "Menge":
                                dc.DefaultValue = 1;
                                break;
                            case "AuftragId":
                                dc.DefaultValue = 0;
                                break;
                            case "URechnungId":
                                dc.DefaultValue = 0;
                                break;
                            case "ULieferscheinId":
                                dc.DefaultValue = 0;
                                break;
                            case "ExterneNr":
                                dc.DefaultValue = 0;
                                break;
                            case "di":
                                dc.DefaultValue = 0;
                                break;
                            case "Anzahl":
                                dc.DefaultValue = 0;
                                break;

                            case "Mengeauflager":
                                dc.DefaultValue = 0;
                                break;

                            case "Rabatt":
                                dc.DefaultValue = 0;
                                break;
                            case "LagerId":
                                // Fetched by query each time a table is prepared. The number
                                // returned then serves as the default for every row added
                                // afterwards.
                                dc.DefaultValue = DBAccess.Abfragezahl(" select id from [dbo].[Bezeichnungen] where art = 11 ");
                                break;
                            case "Einkaufspreis":
                                dc.DefaultValue = 0;
                                break;
                            case "Listenpreis":
                                dc.AllowDBNull = false;
                                dc.DefaultValue = 0;
                                break;
                            case "Bestellnr":
                                dc.AllowDBNull = false;
                                dc.DefaultValue = 0;
                                break;
                            case "CreateDate":
                                dc.AllowDBNull = true;
                                // DateTime.Now is read once when the table is prepared; the same
                                // applies to Poslieferdatum, anderPreis and verkdatum below.
                                dc.DefaultValue = DateTime.Now;
                                break;
                            case "HerstellerNr":
                                dc.AllowDBNull = false;
                                dc.DefaultValue = 0;
                                break;
                            case "Kontierung":
                                dc.DefaultValue = "0";
                                break;
                            case "TierId":
                                dc.AllowDBNull = true;
                                dc.DefaultValue = 0;
                                break;
                            case "Poslieferdatum":
                                dc.AllowDBNull = false;
                                dc.DefaultValue = DateTime.Now;
                                break;
                            case "anderPreis":
                                dc.AllowDBNull = false;
                                dc.DefaultValue = DateTime.Now;
                                break;
                            case "FibuKonto":
                                dc.AllowDBNull = true;
                                dc.DefaultValue = "4020";
                                break;
                            case "artikelnr":
                                dc.AllowDBNull = true;
                                dc.DefaultValue = "0";
                                break;
                            case "verkdatum":
                                dc.AllowDBNull = true;
                                dc.DefaultValue = DateTime.Now;

                                break;
                            case "Favoriten":
                                dc.AllowDBNull = true;
                                dc.DefaultValue = false;
                                break;
                            default:
                                dc.DefaultValue = 0;
                                break;

                        }
                        dc.AllowDBNull = false;
                    }
                }

                // Nine new float columns, filled per row below. The query must not already return
                // any of these names, or the add throws and the catch ends the preparation.
                string[] names = { "EKBrutto", "LPBrutto", "PreisBrutto", "SummeBrutto", "PreisBruttos", "SummeBruttos", "DB", "DBBrutto", "DBProz" };
                for (int i = 0; i < names.Length; i++)
                {
                    DataColumn dc = new DataColumn(names[i], System.Type.GetType("System.Single"));
                    dc.DefaultValue = 0;
                    dc.AllowDBNull = false;
                    dc.ColumnMapping = MappingType.Attribute;
                    table.Columns.Add(dc);
                }

                // Set becomes true below for rows whose SetId or SetIdd equals their own Id. The
                // detail saves use this flag to find the rows to save first.
                DataColumn dc1 = new DataColumn("Set", System.Type.GetType("System.Boolean"));
                dc1.DefaultValue = false;
                dc1.AllowDBNull = false;
                dc1.ColumnMapping = MappingType.Hidden;
                table.Columns.Add(dc1);

                foreach (DataRow dr in table.Rows)
                {
                    // A DBNull Menge counts as 0. Einkaufspreis, Listenpreis, Preis, Summe and
                    // MwStSatz are converted directly, so a DBNull there throws, and the catch
                    // stops the loop, leaving later rows without computed values.
                    float menge = 0;
                    if (dr["Menge"] != System.DBNull.Value)
                        menge = System.Convert.ToSingle(dr["Menge"]);

                    float ek = 0;
                    ek = System.Convert.ToSingle(dr["Einkaufspreis"]);
                    float lp = 0;
                    lp = System.Convert.ToSingle(dr["Listenpreis"]);
                    float pr = 0;
                    pr = System.Convert.ToSingle(dr["Preis"]);
                    float sume = 0;
                    sume = System.Convert.ToSingle(dr["Summe"]);
                    float mwst = 0;
                    mwst = System.Convert.ToSingle(dr["MwStSatz"]);
                    // Worked through: Einkaufspreis 10, Listenpreis 15, Preis 12, Summe 24, Menge
                    // 2 and MwStSatz 20 give EKBrutto 12, LPBrutto 18, PreisBrutto 14.4 and
                    // SummeBrutto 28.8.
                    dr["EKBrutto"] = ek * ((mwst / 100) + 1);
                    dr["LPBrutto"] = lp * ((mwst / 100) + 1);
                    dr["PreisBrutto"] = pr * ((mwst / 100) + 1);
                    dr["SummeBrutto"] = sume * ((mwst / 100) + 1);
                    // DB is Summe less Menge times Einkaufspreis: 24 - 2 * 10 = 4. DBBrutto is
                    // then 4 * 1.2 = 4.8.
                    dr["DB"] = sume - (menge * ek);
                    dr["DBBrutto"] = (sume - (menge * ek)) * ((mwst / 100) + 1);
                    // DBProz relates Summe to that cost: (24 / 20 - 1) * 100 = 20. With Menge or
                    // Einkaufspreis at 0 the float division does not throw; it gives infinity, or
                    // NaN when Summe is 0 as well.
                    dr["DBProz"] = ((sume / (menge * ek)) - 1) * 100;
                    // Contains is checked first because not every detail table has SetId or
                    // SetIdd, and reading a column the table lacks by name throws
                    // ArgumentException.
                    if (table.Columns.Contains("SetId") && dr["SetId"] != DBNull.Value && dr["Id"] != DBNull.Value && System.Convert.ToInt64(dr["SetId"]) == System.Convert.ToInt64(dr["Id"]))
                    {
                        dr["Set"] = true;
                    }
                    if (table.Columns.Contains("SetIdd") && dr["SetIdd"] != DBNull.Value && dr["Id"] != DBNull.Value && System.Convert.ToInt64(dr["SetIdd"]) == System.Convert.ToInt64(dr["Id"]))
                    {
                        dr["Set"] = true;
                    }
                  
                    // Clears the modified state left by writing the computed columns, so the row
                    // counts as unchanged until the user edits it.
                    dr.AcceptChanges();
                }
            }
            catch (Exception)
            {
            }
        }
        #endregion

        #region Allgemeine Funktionen

        public static DataTable EinstellungenSelect()
        {
            DataTable daten = dbm.Einstellungen.Select();

            return daten;
        }
        public static DataTable GutschriftStatusSelect()
        {
            return dbm.GutschriftStatus.Select();
        }
        /// <summary>
        /// art selects which status list comes back; it is passed to dbm.Lieferungen.StatusId
        /// unchanged.
        /// </summary>
        public static DataTable LieferungStatusSelect(int art)
        {
            return dbm.Lieferungen.StatusId(art);
        }
        public static DataTable AngebotsStatusSelect()
        {
            return dbm.AngeboteStatus.Select();
        }
        public static DataTable AuftraegeStatusSelect()
        {
            return dbm.AuftraegeStatus.Select();
        }
        public static DataTable RechnungenStatusSelect()
        {
            return dbm.RechnungenStatus.Select();
        }
        public static DataTable LieferscheinStatusSelect()
        {
            return dbm.LieferscheinStatus.Select();
        }
        public static DataTable PositionenSelectText()
        {
            return dbm.Positionen.SelectText();
        }
        /// <summary>
        /// Unlike the other deletes, this one takes no lastUpdate value, only the id.
        /// </summary>
        public static bool BestellungDeleteById(long id)
        {
            return dbm.Bestellung.DeleteById(id);
        }

        public static DataTable ArtikelSelectText(int art,long l)
        {
            return dbm.Positionen.SelectTextA(art,l);
        }
        /// <summary>
        /// The same accessor as BezeichnungSelect, with r fixed at 6.
        /// </summary>
        public static DataTable kontsuchen()
        {
            return dbm.Bezeichnung.Select(6);
        }
        public static DataTable ArtikelSelectTextByString(string sucheText, int t,int h)
        {
            return dbm.Positionen.SelectTextByString(sucheText, t,h);
        }
        public static DataTable ArtikelSelectTextByBestellung(string sucheText, int t,string l)
        {
            return dbm.Positionen.SelectTextByBestellung(sucheText, t,l);
        }
        /// <summary>
        /// Adds a hidden, untyped BruttoPreis column; nothing in this method fills it, so every row
        /// starts with DBNull there.
        /// </summary>
        public static DataTable PositionenSelectKunden(string artikelIds)
        {
            DataTable daten = dbm.Positionen.SelectKunden(artikelIds);
            DataColumn dc = new DataColumn("BruttoPreis");
            dc.ColumnMapping = MappingType.Hidden;
            daten.Columns.Add(dc);
            return daten;
        }
        /// <summary>
        /// artikelIds must hold a single integer. Convert.ToInt64 parses it with the current
        /// culture and throws FormatException for a list or other text, while a null string becomes
        /// 0. The same applies to the history variant below.
        /// </summary>
        public static DataTable PositionenSelectartikellager(string artikelIds,long i,long m)
        {
            DataTable daten = dbm.Positionen.Selectartikellager(System.Convert.ToInt64(artikelIds),i,m);
            return daten;
        }
        public static DataTable PositionenSelectartikellagerhistorie(string artikelIds, long i, long m, long d, long dd, int gb)
        {
            DataTable daten = dbm.Positionen.Selectartikellagerhistorie(System.Convert.ToInt64(artikelIds), i, m, d, dd, gb);
            return daten;
        }
        /// <summary>
        /// Both article-number lookups run CalcColumns with net 0, so their rows carry the computed
        /// brutto and Set columns.
        /// </summary>
        public static DataTable PositionenSelectartikelnrr(string artikelIds, float d)
        {
            DataTable daten = dbm.Positionen.Selectartikelnrr(artikelIds,d);
            DBAccess.CalcColumns(daten, 0);
            return daten;
        }
        public static DataTable PositionenSelectartikelnr(string artikelIds, float d,int i,long masterid, string typ)
        {
            DataTable daten = dbm.Positionen.Selectartikelnr(artikelIds, d, i,masterid, typ);
            DBAccess.CalcColumns(daten, 0);
            return daten;
        }
        /// <summary>
        /// t is turned into text with the current culture, so 1.5 arrives as 1,5 where the comma is
        /// the decimal separator.
        /// </summary>
        public static DataTable PositionenSelectDetails(string kundenIds, string artikelIds, float t)
        {
            DataTable daten = dbm.Positionen.SelectDetails(kundenIds, artikelIds, Convert.ToString(t));
            DBAccess.CalcColumns(daten, 0);
            return daten;
        }
        #endregion

        #region Zeiterfassung

        /// <summary>
        /// Saves through dbm.Serie.UpdateTablevst with n and z, a different accessor from the
        /// Kunden UpdateTablevst used by FibuUpdateTable.
        /// </summary>
        public static DataTable ZeitDetailsUpdateTable(DataTable table,string n, int z)
        {
            return dbm.Serie.UpdateTablevst(table, n, z);
        }
        public static DataTable FirmaSelectdetails(long id, int sa)
        {
            DataTable daten = dbm.User.Selectdetails(id, sa);
            return daten;
        }


        public static DataTable ZeitSelect(long id)
        {
            DataTable daten = dbm.Serie.ZeitSelect(id);
            return daten;
        }
        public static DataTable ZeitSelectfeier(int jahr )
        {
            DataTable daten = dbm.Serie.ZeitSelectfeier(jahr);
            return daten;
        }

        public static DataTable ZeitSelectdetails(long id)
        {
            DataTable daten = dbm.Serie.ZeitSelectdetails(id);
            return daten;
        }

        /// <summary>
        /// FirmaSelectdetailsa and FirmaSelectdetailsall make the same dbm.User.Selectdetailsall
        /// call with the same id.
        /// </summary>
        public static DataTable FirmaSelectdetailsa(long id)
        {
            DataTable daten = dbm.User.Selectdetailsall(id);
            return daten;
        }
        #endregion
        public static DataTable FirmaSelectdetailsall(long id)
        {
            DataTable daten = dbm.User.Selectdetailsall(id);
            return daten;
        }
        public static DataTable FirmaSelectOverview()
        {
            return dbm.User.FirmaSelect();
        }
        public static DataTable FirmakaOverview(long id)
        {
            return dbm.User.FirmakassaSelect(id);
        }
        public static DataTable Firmausertable(string id)
        {
            return dbm.User.usertable(id);
        }

        public static DataTable ReportsOverview(int z)
        {
            return dbm.User.ReportsSelect(z);
        }
        public static DataTable FirmaSelectOverviewtime(long id)
        {
            return dbm.User.FirmaSelecttime(id);
        }

        public static DataTable HeizwerkSelect()
        {
            return dbm.Warmepreis.HeizwerkSelect();
        }
        /// <summary>
        /// Clears the row filter before the save, so views bound to the table show every row again.
        /// </summary>
        public static DataTable ZahlerUpdateTable(DataTable table)
        {
            table.DefaultView.RowFilter = "";
            return dbm.Zahler.UpdateTable(table);
        }
        public static DataTable SachSelectbyid(long id)
        {
            return dbm.Serie.SachSelectbyid(id);
        }
        /// <summary>
        /// id and idn go to dbm.Zahler.SelectPrintById. The neu variant below calls
        /// SelectPrintByIdneu with the same two values.
        /// </summary>
        public static DataTable RechnungenPrintByIdZahler(long id,long idn)
        { 
            DataTable daten = dbm.Zahler.SelectPrintById(id,idn);
            
            return daten;
        }
        public static DataTable RechnungenPrintByIdZahlerneu(long id, long idn)
        { 
            DataTable daten = dbm.Zahler.SelectPrintByIdneu(id, idn);
           
            return daten;
        }
        public static DataTable Genladen()
        {
            DataTable daten = dbm.Zahler.Genladen();

            return daten;
        }
        public static DataTable ZahlerId(long id)
        {

            DataTable daten = dbm.Zahler.SelectById(id);

            // An expression column is computed by the DataTable itself, cannot be written, and
            // follows every change to endemw or Anfangmw. With no type given it holds text: endemw
            // 1500 and Anfangmw 1200 give 300, and a DBNull in either gives DBNull. Both columns
            // must exist, or adding the column throws.
            DataColumn dc = new DataColumn("Verbrauchmw");
            dc.ColumnMapping = MappingType.Hidden;
            dc.Expression = "endemw - Anfangmw";
            daten.Columns.Add(dc);
            
            return daten;
        }
        /// <summary>
        /// The image bytes go on unchanged, and protokollladenr below returns the stored bytes for
        /// the same id.
        /// </summary>
        public static bool protokollspeichern(long id, byte[] img)
        {

            return dbm.Zahler.protokollspeichern(id, img);
        }
        public static byte[] protokollladenr(long id)
        {
            return dbm.Zahler.protokollladenr(id);
        }

        public static DataTable Warmerechnungerneu(long id,DateTime datum,float stand, float betrag)
        {
            
            return dbm.Zahler.werneu(id,datum,stand,betrag);
        }

        public static DataTable BenutzerrechteSelectbyid(long id)
        {
            return dbm.Benutzerrechte.BenutzerrechteSelect(id);
        }

        public static DataTable UserSelectbyBic(string name)
        {
            return dbm.User.SelectByBic(name);
        }

        public static DataTable WarmepreisSelect()
        {
            return dbm.Warmepreis.Select();
        }
        /// <summary>
        /// Always passes 20 as the accessor's second argument; only art and the two bounds come
        /// from the caller.
        /// </summary>
        public static DataTable Umsatzstatistik(int art, DateTime von, DateTime bis)
        {
            return dbm.Rechnungen.Auswertung(art, 20, von, bis);
        }
        /// <summary>
        /// Unlike the other selection lists, Auswahl here allows DBNull and the rows are not
        /// initialised. Every row starts with DBNull, so readers must test for it before casting to
        /// bool.
        /// </summary>
        public static DataTable Auswahlrinder(int lfbis)
        {
            DataTable daten = dbm.Rechnungen.Auswahlrinder(lfbis);
            DataColumn auswahl = new DataColumn("Auswahl", typeof(System.Boolean));

            auswahl.ColumnMapping = MappingType.Hidden;

            auswahl.AllowDBNull = true;

            daten.Columns.Add(auswahl);
            
            return daten;
        }
        /// <summary>
        /// The image bytes and r go on with the id, and the bool result is returned unchanged;
        /// saimagea below does the same through saimage.
        /// </summary>
        public static bool auftragimagea(long id,byte[] valueImage, int r)
        {
            
            bool z = dbm.Auftraege.auftragimage(id, valueImage,r);
            return z;
        }
        public static bool saimagea(long id, byte[] valueImage, int r)
        {

            bool z = dbm.Auftraege.saimage(id, valueImage, r);
            return z;
        }

        public static byte[] auftragimagesave(long id,int r)
        {
            byte[] z = dbm.Auftraege.auftragimagesave(id,r);
            return z;
        }

        public static byte[] lieferimagesave(long id, int r)
        {
            byte[] z = dbm.Auftraege.lieferscheinimagesave(id, r);
            return z;
        }

        /// <summary>
        /// Despite its name, this loads through dbm.Auftraege.SelectById1.
        /// </summary>
        public static DataTable RechnungenSelectById1 (long id )
        {
            DataTable daten = dbm.Auftraege.SelectById1(id);
            return daten;
        }
        public static DataTable UserSelectbyName(string name)
        {
            DataTable daten = dbm.User.SelectByName(name);
            return daten;
        }
        public static DataTable UserSelectbytable(string name)
        {
            return dbm.User.SelectBytable(name);
        }
        public static DataTable UserSelectbyjahr()
        {
            return dbm.User.SelectByNamejahr();
        }
        public static DataTable filtersuchen(string name)
        {
            return dbm.User.SelectByNamefilter(name);
        }
        public static DataTable plzsuchen(string name)
        {
            return dbm.User.SelectByNameplz(name);
        }
        public static DataTable handysuchen(long id)
        {
            return dbm.Rechnungen.SelectByHandy(id);
        }
        public static DataTable plzsuchen1(string name)
        {

            return dbm.User.SelectByNameplz1(name);

        }
        /// <summary>
        /// The text is the name monats followed by id and h as arguments, with h quoted through
        /// SqlText. The bool is SBDirekt's result.
        /// </summary>
        public static bool Monatsdruck(long id,string h)
        {
            string sql = " monats  " + id + ",'"+SqlText(h)+"'";
            return dbm.Rechnungen.SBDirekt(sql);
        }
        /// <summary>
        /// The date bounds and datum arrive as strings and are forwarded without parsing. The same
        /// holds for elbaExport below.
        /// </summary>
        public static DataTable gutschriftExport(string Jahr, string von, string bis, string datum)
        {
            return dbm.Kunden.gutschriftExport(Jahr, von, bis, datum);
        }
        public static DataTable elbaExport(string Jahr, string von, string bis, string datum)
        {
            return dbm.Kunden.elbaExport(Jahr, von, bis, datum);
        }
        public static void SetConnection(string connection)
        {
            TeldaTec.Db.Utils.SetConnection(connection);
        }
        public static bool Warmerechnungerzeugen(long knr, long nr)
        {
            return dbm.Zahler.werzeugen(knr, nr);
        }
        public static DataTable MitgliederDetailsUpdateTable(DataTable table)
        {
            return dbm.Mitglied.UpdateTable(table);
        }
        public static DataTable LieferantenSelectById(long id)
        {
            return dbm.Lieferanten.SelectById(id);
        }
        public static DataTable LieferantenSelect()
        {
            return dbm.Lieferanten.Select();
        }
        public static DataTable LieferantenUpdateTable(DataTable table)
        {
            return dbm.Lieferanten.UpdateTable(table);
        }
        public static DataTable RechnungseingangUpdateTable(DataTable table)
        {
            return dbm.Rechnungseingang.UpdateTable(table);
        }
        public static DataTable GutschriftExport(string datum)
        {
            return dbm.Kunden.GutschriftExport(datum);
        }

        /// <summary>
        /// Both article searches run CalcColumns with net 0. ArtikelSelectSuchezu and the other
        /// searches that follow return their tables unprepared.
        /// </summary>
        public static DataTable ArtikelSelectOverview(string sql)
        {
            DataTable daten = dbm.Artikel.SelectOverview(sql);
            DBAccess.CalcColumns(daten, 0);
            return daten;
        }
        public static DataTable ArtikelSelectSuche(string sucheText,int t,int gb)
        {
            DataTable daten = dbm.Artikel.SelectSuche(sucheText,t,gb);
            DBAccess.CalcColumns(daten, 0);
            return daten;
        }
        public static DataTable ArtikelSelectSuchezu(string sucheText)
        {
            DataTable daten = dbm.Artikel.SelectSuchezu(sucheText);
            return daten;
        }
        public static DataTable KundeSelectSuchezu(string sucheText)
        {
            DataTable daten = dbm.Kunden.SelectSuchezu(sucheText);
            return daten;
        }
        public static DataTable ArtikelProduktionSuche(string sucheText,int t)
        {
            DataTable daten = dbm.Artikel.ProduktionSuche(sucheText,t);
            return daten;
        }
        public static DataTable ArtikelInventureSuche(string sucheText, int t, long id,int gb)
        {
            DataTable daten = dbm.Artikel.InventureSuche(sucheText, t,id, gb);
            return daten;
        }
        /// <summary>
        /// menge is a float and lagerid an int, forwarded with the article id. The accessor's table
        /// is returned unchanged.
        /// </summary>
        public static DataTable ArtikelInventur(long id, float menge, int lagerid)
        {
            return dbm.Artikel.Inventur(id, menge, lagerid);
        }
        public static DataTable ArtikelstSuche(string sucheText)
        {
            DataTable daten = dbm.Artikel.stSuche(sucheText);
            return daten;
        }
        public static DataTable Fibusuche(long id,int t,int ja)
        {
            DataTable daten = dbm.Artikel.Fibusuche(id,t,ja);
            return daten;
        }

        public static DataTable ArtikelSelectSucheLiefernr(string sucheText)
        {
            DataTable daten = dbm.Artikel.SelectSucheArtikelliefer(sucheText);
           
            return daten;
        }

        public static DataTable RechnungseingangslisteSelectOverview(string SQL)
        {
            DataTable daten = dbm.Rechnungseingangsliste.SelectOverview(SQL);
            return daten;
        }
        /// <summary>
        /// Only three exact strings are rewritten, each dropping a trailing empty ' and ()' group.
        /// Any other text, even with an empty group in it, goes to the query unchanged.
        /// </summary>
        public static DataTable UmfrageSelectOverview(string SQL)
        {
            if (SQL == " Where (StatusId=1 OR StatusId=2) and ()")
                SQL = " Where (StatusId=1 OR StatusId=2) ";
            if (SQL == " Where (StatusId=1) and ()")
                SQL = " Where (StatusId=1 ) ";
            if (SQL == " Where (StatusId=2) and ()")
                SQL = " Where (StatusId=2 ) ";

            DataTable daten = dbm.Auftraege.SelectOverviewumfrage(SQL);
           
            return daten;
        }
        /// <summary>
        /// id and e are ints here, unlike the long ids most wrappers take, and the result is a
        /// long.
        /// </summary>
        public static long BehandlungInsert(int id, int e, string ex, string client,long i)
        {
            long z = dbm.Auftraege.BehandlungInsert(id, e, ex, client,i);
            return z;
        }
        public static long BehandlungUmwandlungByDetailseinzelb(long id, long e, string vort, bool abg, string charg, string ohr, string name, string art)
        {
            long z = dbm.Auftraege.BehandlungByDetailseinzelb(id, e, vort, abg, charg, ohr, name, art);
            return z;
        }
        public static long BehandlungUmwandlungByDetailseinzelkl(long id, long e, string me, string wm, string wf, string vdauer, string vfrre, string vort, bool abg, string charg, string b, string ohr, string name, string art)
        {
            long z = dbm.Auftraege.BehandlungByDetailseinzelkl(id, e, me, wm, wf, vdauer, vfrre, vort, abg, charg, b, ohr, name, art);
            return z;
        }
        /// <summary>
        /// Fifteen values go on in order, thirteen of them strings, so a swapped argument compiles.
        /// The shorter kl and b variants above take subsets in the same relative order.
        /// </summary>
        public static long BehandlungUmwandlungByDetailseinzel(long id, long e, string me, string wm, string wf, string vdauer, string vfrre, string vort, bool abg, string charg, string b, string ohr,string name,string art,string gr)
        {
            long z = dbm.Auftraege.BehandlungByDetailseinzel(id, e, me, wm, wf, vdauer, vfrre, vort, abg, charg, b, ohr,name,art,gr);
            return z;
        }
        public static DataTable BesamungSelectById(string id)
        {
            DataTable daten = dbm.Auftraege.BesamungSelectById(id);
            return daten;
        }
        public static DataTable AAARechnung(long id)
        {
            DataTable daten = dbm.SerieRechnungDetails.SelectByaaaId(id);
            return daten;
        }
        public static string Exeecutescal(string n)
        {
            string z = dbm.Auftraege.execute(n);
            return z;
        }

        public static DataTable Kundenrf(string h)
        {
            DataTable daten = dbm.Artikel.Kunderf(h);
            return daten;
        }
       

        public static DataTable besamung(long id)
        {
            DataTable daten = dbm.Artikel.Besamung(id);
            return daten;
        }
        public static DataTable BehandlungSelectOverviewohr(string SQL)
        {
            DataTable daten = dbm.Auftraege.BehandlungSelectOverviewohr(SQL);
            return daten;
        }
        /// <summary>
        /// Unlike the other overviews, removed groups are replaced by a single space, and a doubled
        /// ' and  and ' with exactly two spaces is collapsed first.
        /// </summary>
        public static DataTable AuftraegeSelectOverview(string SQL)
        {
            SQL = SQL.Replace(" and  and ", " and ");
            SQL = SQL.Replace(" and()", " ");
            SQL = SQL.Replace(" and ()", " ");
            DataTable daten = dbm.Auftraege.SelectOverview(SQL);
            daten.Columns["SummeNetto"].ColumnMapping = MappingType.Hidden;
            daten.Columns["SummeBrutto"].ColumnMapping = MappingType.Hidden;
            daten.Columns["Sachbearbeiter"].ColumnMapping = MappingType.Hidden;
            return daten;
        }
        public static DataTable Auftraegeaus(long id,int art)
        {
            DataTable daten = dbm.Auftraege.Selectaus(id, art);
            return daten;
        }
        public static DataTable Gutscheinabfrage(string sql)
        {
            DataTable daten = dbm.Auftraege.Gutscheinabfrage(sql);
            return daten;
        }
        public static long timeprüf(long id, int e,int sa)
        {
            long z = dbm.Auftraege.timeprüf(id,e,sa);
            return z;
        }
        public static long KundeKopieren(long id)
        {
            long z = dbm.Kunden.Kundekopie(id);
            return z;
        }
        public static long AuftragUmwandlungByIdRr(long id, long e, string sa)
        {
            long z = dbm.Auftraege.UmwandlungRByIdRr(id, e,sa);
            return z;
        }
        public static long AuftragUmwandlungByIdR(long id, long e, string sa)
        {
            long z = dbm.Auftraege.UmwandlungRByIdR(id, e,sa);
            return z;
        }

        public static long buchungnurtag (long id,DateTime d)
        {
            long z = dbm.Auftraege.buchungnurtag1(id, d);
            return z;
        }
        public static long AuftragUmwandlungByIdAn(long id, long e, string sa)
        {
            long z = dbm.Auftraege.UmwandlungByIdAn(id, e,sa);
            return z;
        }
        public static long timeeinzel (long id,DateTime d,int a)
        {
            long z = dbm.Auftraege.timeeinzel(id,d,a);
            return z;
        }
        /// <summary>
        /// This overload adds tagid between id and the date. It calls the matching four-argument
        /// timeeinzel on dbm.Auftraege.
        /// </summary>
        public static long timeeinzel(long id, long tagid, DateTime d, int a)
        {
            long z = dbm.Auftraege.timeeinzel(id, tagid,d, a);
            return z;
        }
        public static long timeblock(long id, DateTime d,DateTime dd, int a)
        {
            long z = dbm.Auftraege.timeblock(id, d, dd, a);
            return z;
        }
        
         /// <summary>
         /// LieferscheinUmwandlungByIdL, AuftragUmwandlungByIdL and LieferscheinUmwandlungById all
         /// reach dbm.Auftraege.UmwandlungLById with the same three values.
         /// </summary>
         public static long LieferscheinUmwandlungByIdL(long id, long e, string sa)
        {           
              long z = dbm.Auftraege.UmwandlungByIdL(id, e,sa);
            return z;
        }
        public static long AuftragUmwandlungByIdAu(long id, long e, string sa, bool t)
        {
            long z = dbm.Auftraege.UmwandlungByIdAu(id, e,sa,t);
            return z;
        }
        public static long Artikelkopieren(long id)
        {
            long z = dbm.Auftraege.artkop(id);
            return z;
        }
        public static long AuftragUmwandlungByIdL(long id, long e, string sa)
        {
            long z = dbm.Auftraege.UmwandlungLById(id, e,sa);
            return z;
        }
        public static long RechnungenUmwandlungLLById(long id, long e, string sa)
        {
            long z = dbm.Auftraege.UmwandlungRLById(id, e,sa);
            return z;
        }
        public static long LieferUmwandlungLLById(long id, long e, string sa)
        {
            long z = dbm.Auftraege.UmwandlunggutLById(id, e,sa);
            return z;
        }
        public static long LieferUmwandlungByDetailsL(long id, long e, long nr)
        {
            long z = dbm.Auftraege.UmwandlungByDetailsLL(id, e, nr);
            return z;
        }

        public static long AuftragUmwandlungByDetailsAn(long id, long e, long nr)
        {
            long z = dbm.Auftraege.UmwandlungByDetailsAn(id, e, nr);
            return z;
        }
        public static long AuftragUmwandlungByDetailsAu(long id, long e, long nr)
        {
            long z = dbm.Auftraege.UmwandlungByDetailsAu(id, e, nr);
            return z;
        }
        public static long AuftragUmwandlungByDetailsL(long id, long e, long nr, float rest)
        {
            long z = dbm.Auftraege.UmwandlungLByDetails(id, e, nr,rest);
            return z;
        }
        public static long AuftragUmwandlungByDetailsR(long id, long e, long nr, float rest)
        {
            long z = dbm.Auftraege.UmwandlungRByDetailsR(id, e, nr,rest);
            return z;
        }
      
        public static long RechnungenUmwandlungByDetailsLL(long id, long e, long nr)
        {
            long z = dbm.Auftraege.UmwandlungRByDetailsL(id, e, nr);
            return z;
        }
        public static long RgutUmwandlungByDetailsLL(long id, long e, long nr)
        {
            long z = dbm.Auftraege.UmwandlungRByDetailsG(id, e, nr);
            return z;
        }
        public static long LieferscheinUmwandlungById(long id, long e, string sa)
        {
            long z = dbm.Auftraege.UmwandlungLById(id, e,sa);
            return z;
        }
        public static long FertigungUmwandlungById(long id, long e, string sa)
        {
            long z = dbm.Auftraege.UmwandlungFById(id, e,sa);
            return z;
        }
       
        /// <summary>
        /// Goes through dbm.LieferungenDetails with a float menge and an article id.
        /// preisanfrageUmwandlungBy below needs only id and art.
        /// </summary>
        public static long preisanfrageUmwandlungByDetails(long id, long e, float menge,long Artikel)
        {
            long z = dbm.LieferungenDetails.UmwandlungLByDetails(id, e, menge,Artikel);
            return z;
        }
        public static long preisanfrageUmwandlungBy(long id, int art)
        {
            long z = dbm.LieferungenDetails.UmwandlungLBy(id, art);
            return z;
        }
        public static long LieferscheinUmwandlungByDetails(long id, long e, long nr, float rest)
        {
            long z = dbm.Auftraege.UmwandlungLByDetails(id, e, nr, rest);
            return z;
        }

        public static long FertigungUmwandlungByDetails(long id, long e, long nr, float rest)
        {
            long z = dbm.Auftraege.UmwandlungfertigungByDetails(id, e, nr, rest);
            return z;
        }
        public static bool AuftraegeDeleteById(long id, long lastUpdate)
        {
            return dbm.Auftraege.DeleteById(id, lastUpdate);
        }
        public static DataTable AuftraegeUpdateTable(DataTable table)
        {
            return dbm.Auftraege.UpdateTable(table);
        }
        public static DataTable ScheduleSelectById()
        {
            DataTable daten = dbm.Auftraege.SelectByschedule();

            return daten;
        }
        public static DataTable KalenderSelectById(Int64 id)
        {
            DataTable daten = dbm.Auftraege.SelectByschedule();

            return daten;
        }
        /// <summary>
        /// id, a, Su and d go to SelectByKalenderid. Su and d are strings and are passed without
        /// parsing.
        /// </summary>
        public static DataTable KalenderSelectByIdd(Int64 id,int a,string Su,string d)
        {
            DataTable daten = dbm.Auftraege.SelectByKalenderid(id,a,Su,d);
            return daten;
        }
        public static DataTable AuftragLieferscheinanzahl(long id)
        { 
            DataTable daten = dbm.Auftraege.AuftragLieferscheinanzahl(id);
            return daten;
        }
        public static DataTable AuftragFertigunganzahl(long id)
        {
            DataTable daten = dbm.Auftraege.AuftragFertigunganzahl(id);
            return daten;
        }
        public static DataTable AuftragLieferscheinneu(long id)
        {
            DataTable daten = dbm.Auftraege.AuftragLieferscheinneu(id);
            return daten;
        }
        public static DataTable AuftragFertigungneu(long id)
        {
            DataTable daten = dbm.Auftraege.AuftragFertigungneu(id);
            return daten;
        }
        public static DataTable AuftraegeSelectById(long id)
        {
            DataTable daten = dbm.Auftraege.SelectById(id);
            return daten;
        }
        public static DataTable AuftraegeSelectByIdU(long id, int z)
        {
            DataTable daten = dbm.Auftraege.SelectByIdU(id,z);
            return daten;
        }

        public static DataTable LieferscheinSelectByIdU(string id)
        {
            DataTable daten = dbm.Lieferschein.SelectByIdU(id);
            return daten;
        }
        /// <summary>
        /// Only AddMWST runs here, not AddApNummer, so ZB keeps its loaded text.
        /// </summary>
        public static DataTable AuftraegeSelectPrintById(long id)
        {
            DataTable daten = dbm.Auftraege.SelectPrintById(id);
            AddMWST(daten);
            return daten;
        }
        /// <summary>
        /// The id is appended to the procedure name as a plain number. The table then gets the MWST
        /// columns, as in the Auftraege print.
        /// </summary>
        public static DataTable ProformaSelectPrintById(long id)
        {
            DataTable daten = Abfragetable( " [dbo].[ProformaSelectPrintById] " + id+"");


           
            AddMWST(daten);
            return daten;
        }

        /// <summary>
        /// Same scope rules as LieferungSelectMaxNr, read from SwAuftraegeKreis.
        /// </summary>
        public static long AuftraegeSelectMaxNr(DateTime datum)
        {
            int id = 0;
            string str = "";
            string s = "Gesamt";
            bool IsExist = Einstellungen.Instance.Laden("SwAuftraegeKreis", out str);
            if (IsExist)
                s = str;
            switch (s)
            {
                case "Jahr":
                    id = System.Convert.ToInt32(datum.ToString("yyyy"));
                    break;
                case "Monat":
                    id = System.Convert.ToInt32(datum.ToString("yyyyMM"));
                    break;
            }
            DataTable daten = dbm.Auftraege.SelectMaxNr(s, id);
            return (long)daten.Rows[0][0];
        }
        /// <summary>
        /// Same save order as AngeboteDetailsUpdateTable, without the UpdateDate step.
        /// </summary>
        public static DataTable AuftraegeDetailsUpdateTable(DataTable table)
        {
            table.DefaultView.RowFilter = "Set=1";
            if (table.DefaultView.Count > 0)
            {
                dbm.AuftraegeDetails.UpdateTableView(table, "Set=1");
                foreach (DataRowView drv in table.DefaultView)
                {
                    DataRow dr = drv.Row;
                    if (dr["SetId"] != DBNull.Value)
                        ChangeValues(table, (long)dr["SetId"], (long)dr["Id"]);
                    if (dr["SetIdd"] != DBNull.Value)
                        ChangeValues(table, (long)dr["SetIdd"], (long)dr["Id"]);
                }
            }
            table.DefaultView.RowFilter = "";
            return dbm.AuftraegeDetails.UpdateTable(table);
        }
        /// <summary>
        /// TierId and ohr go on to the accessor with the id. The table then gets UpdateDate and
        /// CalcColumns with net.
        /// </summary>
        public static DataTable AuftraegeDetailsSelectByAuftraegeId(long id, int net,long TierId,string ohr)
        {
            DataTable daten = dbm.AuftraegeDetails.SelectByAuftraegeId(id,TierId,ohr);
            datum(daten);
            DBAccess.CalcColumns(daten, net);
            return daten;
        }

        /// <summary>
        /// Fills an empty RNummer from Nummer and Datum through Utils.CreateRNummer and stores it
        /// on the Rechnungen row at once. A number created while building a list is therefore kept
        /// even if the list is discarded.
        /// </summary>
        private static void AddRNummer(DataTable daten)
        {
            foreach (DataRow dr in daten.Rows)
            {
                Int64 nr = 0;
                // The cast needs RNummer to be text. A DBNull there throws InvalidCastException,
                // so only an empty string counts as unset.
                if ((string)dr["RNummer"] == "")
                {
                    if (dr["Nummer"] != DBNull.Value && dr["Datum"] != DBNull.Value)
                    {
                        // Nummer must fit in Int32, because it is converted with ToInt32 before
                        // being widened into the Int64 variable.
                        nr = System.Convert.ToInt32(dr["Nummer"]);
                        DateTime Date = System.Convert.ToDateTime(dr["Datum"]);
                        dr["RNummer"] = Utils.CreateRNummer(nr, Date);
                       // One update statement runs per filled row. The (long) cast needs an Int64
                       // id column.
                       StatusSp(" update rechnungen set rnummer = '" + (string)dr["RNummer"] + "' where id = " + (long)dr["id"]);
                    }
                }
            }
        }
        /// <summary>
        /// RNummer is completed before the selection column is added. Auswahl allows DBNull and is
        /// not set, so rows start with DBNull there.
        /// </summary>
        public static DataTable AuswahlMailSelect(int r)
        {
            DataTable daten = dbm.Rechnungen.AuswahlMonatsRDListe(r);

            AddRNummer(daten);

            DataColumn auswahl = new DataColumn("Auswahl", typeof(System.Boolean));
            auswahl.ColumnMapping = MappingType.Hidden;
            auswahl.AllowDBNull = true;
            daten.Columns.Add(auswahl);

            return daten;
        }
        public static DataTable Anummer(string g)
        {

           DataTable daten = dbm.Rechnungen.ANum(g);

            return daten;
        }
      
        /// <summary>
        /// Every row gets an explicit false, so the list starts with nothing ticked and Auswahl
        /// never holds DBNull in loaded rows.
        /// </summary>
        public static DataTable AuswahlMonatsRListe(string Jahr, int Monat, DateTime datumneu)
        {
            DataTable daten = dbm.Rechnungen.AuswahlMonatsRListe(Jahr, Monat, datumneu);

            DataColumn auswahl = new DataColumn("Auswahl", typeof(System.Boolean));
            auswahl.ColumnMapping = MappingType.Hidden;
            auswahl.AllowDBNull = false;
            daten.Columns.Add(auswahl);
            
            foreach (DataRow dr in daten.Rows)
            {
                dr["Auswahl"] = false;
            }
            return daten;
        }
        /// <summary>
        /// d1 and d2 are strings forwarded unparsed. As in AuswahlMonatsRListe, every row starts
        /// with Auswahl false.
        /// </summary>
        public static DataTable BestellungSelectOverview(string d1,string d2)
        {
            DataTable daten = dbm.Bestellung.SelectOverview(d1,d2);

            DataColumn auswahl = new DataColumn("Auswahl", typeof(System.Boolean));
            auswahl.ColumnMapping = MappingType.Hidden;
            auswahl.AllowDBNull = false;
            daten.Columns.Add(auswahl);

            foreach (DataRow dr in daten.Rows)
            {
                dr["Auswahl"] = false;
            }
            return daten;
        }
        public static DataTable MahnungenSelectOverview()
        {
            DataTable daten = dbm.Mahnung.SelectOverview();

            DataColumn auswahl = new DataColumn("Auswahl", typeof(System.Boolean));
            auswahl.ColumnMapping = MappingType.Hidden;
            auswahl.AllowDBNull = false;
            daten.Columns.Add(auswahl);
          
            return daten;
        }
        public static DataTable MahnungenSelect()
        {
            DataTable daten = dbm.Mahnung.Select();
            
            return daten;
        }
        public static DataTable Chart(string sql)
        {
            DataTable daten = dbm.Mahnung.Chart(sql);
            return daten;
        }

        /// <summary>
        /// AddRNummerM appends the Mahnspesen and Gesamtsumme rows when nach is positive; the rId
        /// variant below does the same.
        /// </summary>
        public static DataTable MahnungenSelectPrintById(long id, string h)
        {
            DataTable daten = dbm.Mahnung.SelectPrintById(id,h);
            AddRNummerM(daten);
            return daten;
        }
        public static DataTable MahnungenSelectPrintByrId(long id, string h)
        {
            DataTable daten = dbm.Mahnung.SelectPrintByrId(id, h);
            AddRNummerM(daten);
            return daten;
        }
        public static DataTable DocumentSelectOverview(long id,int nr)
        {
            DataTable daten = dbm.Document.SelectOverview(id,nr);
            return daten;
        }
        public static DataTable AgfaSelectOverview(long id)
        {
            DataTable daten = dbm.Document.AgfaSelectOverview(id);
            return daten;
        }
        public static DataTable DocSelectOverviewzeit(long id)
        {
            DataTable daten = dbm.Document.SelectOverviewzeit(id);
            return daten;
        }
        public static DataTable DocSelectOverview(long id,int nr)
        {
            DataTable daten = dbm.Document.SelectOverviewDoc(id, nr);
            return daten;
        }
        public static DataTable ArtikellagerOverview(long id)
        {
            DataTable daten = dbm.Artikel.SelectSucheArtikellager(id);
            return daten;
        }
        /// <summary>
        /// The four texts and the id go to dbm.Document.Insert. DocumentTextSp further down builds
        /// its own insert for the Dokument table instead.
        /// </summary>
        public static long Documentinsert(long id,string p,string n,string g,string a)
        {
            long z = dbm.Document.Insert(id,p,n,g,a);
            return z;
        }
        /// <summary>
        /// No condition cleanup here. The three summary columns must exist, since their mapping is
        /// set unchecked.
        /// </summary>
        public static DataTable GutschriftSelectOverview(string s)
        {
            DataTable daten = dbm.Gutschrift.SelectOverview(s);
            daten.Columns["SummeNetto"].ColumnMapping = MappingType.Hidden;
            daten.Columns["SummeBrutto"].ColumnMapping = MappingType.Hidden;
            daten.Columns["Sachbearbeiter"].ColumnMapping = MappingType.Hidden;
            return daten;
        }
        /// <summary>
        /// The report bytes go to dbm.Gutschrift under name p. reportladenr_flxr loads them back by
        /// the same name, while Reportinsert below stores through dbm.User.
        /// </summary>
        public static long Reportinsert_flxr(string p, byte[] imageSampleData)
        {
            long z = dbm.Gutschrift.InsertReport_flxr(p,imageSampleData);
            return z;
        }
        public static byte[] reportladenr_flxr(string p)
        {
            byte[] z = dbm.Gutschrift.reportladenr_flxr(p);
            return z;
        }
        public static long Reportinsert(string p, byte[] imageSampleData)
        {
            long z = dbm.User.InsertReport(p, imageSampleData);
            return z;
        }
        /// <summary>
        /// Only ' and ()' with the space is removed here, not ' and()'. The result must contain
        /// SummeDB, SummeDBs, SummeBruttosk, bezahlt and StatusId, because AddRpro reads them by
        /// name.
        /// </summary>
        public static DataTable RechnungenSelectOverview(string sql)
        {
            sql = sql.Replace(" and ()", "");
            DataTable daten = dbm.Rechnungen.SelectOverview(sql);
            
            daten.Columns["SummeNetto"].ColumnMapping = MappingType.Hidden;
            daten.Columns["SummeBrutto"].ColumnMapping = MappingType.Hidden;
            daten.Columns["Sachbearbeiter"].ColumnMapping = MappingType.Hidden;
            AddRpro(daten);
            return daten;
        }
        /// <summary>
        /// The removed text has no leading space, so 'x=1 and ()' leaves 'x=1 ' with its space.
        /// AddRpros needs SummeNetto, anz, SummeDB and SummeDBs in the result.
        /// </summary>
        public static DataTable SerieRechnungenSelectOverview(string sql)
        {
            sql = sql.Replace("and ()", "");
            DataTable daten = dbm.Rechnungen.SelectOverviewSerie(sql);
            daten.Columns["SummeNetto"].ColumnMapping = MappingType.Hidden;
            daten.Columns["SummeBrutto"].ColumnMapping = MappingType.Hidden;
            daten.Columns["Sachbearbeiter"].ColumnMapping = MappingType.Hidden;
            AddRpros(daten);
            return daten;
        }
        public static DataTable RechnungenSelectOverviews(string sql)
        {
            sql = sql.Replace(" and ()", "");
            DataTable daten = dbm.Rechnungen.SelectOverviews(sql);
            daten.Columns["SummeNetto"].ColumnMapping = MappingType.Hidden;
            daten.Columns["SummeBrutto"].ColumnMapping = MappingType.Hidden;
            daten.Columns["Sachbearbeiter"].ColumnMapping = MappingType.Hidden;
            AddRpro(daten);
            return daten;
        }
        public static DataTable Telefon(long KundeId)
        {
            DataTable daten = dbm.Telefon.Telefon1(KundeId);
            return daten;
        }
        public static DataTable Mahnung(long Id)
        {
            DataTable daten = dbm.Telefon.Mahnung(Id);
            return daten;
        }
        public static DataTable Bezahl(long nr)
        {
            DataTable daten = dbm.Rechnungen.Bezahl(nr);
            return daten;
        }
        public static DataTable Auszahl(long nr)
        {
            DataTable daten = dbm.Rechnungen.Auszahl(nr);
            return daten;
        }
        public static DataTable AuszahlungZa(long nr)
        {
            DataTable daten = dbm.Rechnungen.AuszahlungZa(nr);
            return daten;
        }
        public static DataTable BezahlungZa(long nr)
        {
            DataTable daten = dbm.Rechnungen.BezahlungZa(nr);
            return daten;
        }

        /// <summary>
        /// Returns dbm.Rechnungen.SMSanzeige's table for nr with no columns added.
        /// </summary>
        public static DataTable SMSanzeige(long nr)
        {
            DataTable daten = dbm.Rechnungen.SMSanzeige(nr);
            return daten;
        }

        public static long RechnungenUmwandlungSerieById(long id, long e)
        {
            long z = dbm.Rechnungen.UmwandlungSerieById(id, e);
            return z;
        }
        public static long Rechnungenzart(long id)
        {
            long z = dbm.Rechnungen.Rechungzart(id);
            return z;
        }
        public static long RechnungenUmwandlungLById(long id, long e, string sa)
        {
            long z = dbm.Rechnungen.UmwandlungRById(id, e, sa);
            return z;
        }
        /// <summary>
        /// j and m are strings passed unchanged, and the accessor's int comes back as is.
        /// </summary>
        public static int timeprufensperre(long id, string j,string m)
        {
            int z = dbm.Rechnungen.timeprufensperre(id, j,m);
            return z;
        }
        public static long RechnungenUmwandlungLByIdkassa(long id, long e, string sa)
        {
            long z = dbm.Rechnungen.UmwandlungRByIdkassa(id, e, sa);
            return z;
        }
        public static long Suchensach(long id,int z)
        {
            long z1 = dbm.Rechnungen.Suchensach(id,z);
            return z1;
        }
        public static long TextbausteinById(string id, int e)
        {
            long z = dbm.Rechnungen.TextbausteinId(id, e);
            return z;
        }
        public static long RechnungenUmwandlungGById(long id, long e, string sa)
        {
            long z = dbm.Rechnungen.UmwandlungGById(id, e,sa);
            return z;
        }
        public static long GutschriftUmwandlungGById(long id, long e, string sa)
        {
            long z = dbm.Gutschrift.UmwandlungGById(id, e,sa);
            return z;
        }
        public static long RechnungenUmwandlungAnById(long id, long e, string sa)
        {
            long z = dbm.Rechnungen.UmwandlungAnById(id, e,sa);
            return z;
        }
        public static long RechnungenUmwandlungAuById(long id, long e, string sa)
        {
            long z = dbm.Rechnungen.UmwandlungAuById(id, e,sa);
            return z;
        }
        public static long RechnungenUmwandlungReById(long id, long e, string sa)
        {
            long z = dbm.Rechnungen.UmwandlungReById(id, e,sa);
            return z;
        }
        /// <summary>
        /// Each Artikelneu wrapper takes text n and an id and returns its accessor's long. The
        /// Rechnungen, Auftraege, LieferungenDetails and Lieferschein accessors are kept separate.
        /// </summary>
        public static long RechnungenArtikelneu(string n, long id)
        {
            long z = dbm.Rechnungen.Artikelneu(n, id);
            return z;
        }
        public static long AuftraegeArtikelneu(string n, long id)
        {
            long z = dbm.Auftraege.Artikelneu(n, id);
            return z;
        }
        public static long LieferungenArtikelneu(string n, long id)
        {
            return dbm.LieferungenDetails.Artikelneu(n, id);
        }
        public static long LieferscheineArtikelneu(string n, long id)
        {
            long z = dbm.Lieferschein.Artikelneu(n, id);
            return z;
        }
        public static long RechnungenUmwandlungByDetailsL(long id, long e, long nr)
        {
            long z = dbm.Rechnungen.UmwandlungByDetailsL(id, e, nr);
            return z;
        }
        
         public static long RechnungenUmwandlungByDetailsG(long id, long e, long nr)
        {
            long z = dbm.Rechnungen.UmwandlungByDetailsG(id, e, nr);
            return z;
        }
        public static long GutschriftUmwandlungByDetailsG(long id, long e, long nr)
        {
            long z = dbm.Gutschrift.UmwandlungByDetailsG(id, e, nr);
            return z;
        }
        public static long RechnungenUmwandlungByDetailsAn(long id, long e, long nr)
        {
            long z = dbm.Rechnungen.UmwandlungByDetailsAn(id, e, nr);
            return z;
        }
        public static long RechnungenUmwandlungByDetailsAu(long id, long e, long nr)
        {
            long z = dbm.Rechnungen.UmwandlungByDetailsAu(id, e, nr);
            return z;
        }
        public static long RechnungenUmwandlungByDetailsRe(long id, long e, long nr)
        {
            long z = dbm.Rechnungen.UmwandlungByDetailsRe(id, e, nr);
            return z;
        }
        /// <summary>
        /// The Artikel, Rechnungen, SerieRechnung and Gutschrift deletes all pair the id with the
        /// caller's lastUpdate and return the accessor's bool.
        /// </summary>
        public static bool ArtikelDeleteById(long id, long lastUpdate)
        {
            return dbm.Artikel.DeleteById(id, lastUpdate);
        }
        public static bool RechnungenDeleteById(long id, long lastUpdate)
        {
            return dbm.Rechnungen.DeleteById(id, lastUpdate);
        }
        public static bool SerieRechnungenDeleteById(long id, long lastUpdate)
        {
            return dbm.SerieRechnung.DeleteById(id, lastUpdate);
        }
        public static bool GutschriftDeleteById(long id, long lastUpdate)
        {
            return dbm.Gutschrift.DeleteById(id, lastUpdate);
        }
        public static DataTable SerieRechnungenUpdateTable(DataTable table)
        {
            return dbm.SerieRechnung.UpdateTable(table);
        }
        public static DataTable RechnungenUpdateTable(DataTable table)
        {
            return dbm.Rechnungen.UpdateTable(table);
        }
        public static DataTable GutschriftUpdateTable(DataTable table)
        {
            return dbm.Gutschrift.UpdateTable(table);
        }
        public static DataTable FirmaUpdateTable(DataTable table)
        {
            return dbm.Firma.UpdateTableFirma(table);
        }
        public static DataTable BenutzerUpdateTable(DataTable table)
        {
            return dbm.Benutzer.UpdateTableFirma(table);
        }
        public static DataTable RechnungenSelectByIdL(long id)
        {
            DataTable daten = dbm.Rechnungen.SelectByIdL(id);
            return daten;
        }
        public static DataTable GutschriftSelectByIdL(long id)
        {
            DataTable daten = dbm.Gutschrift.SelectByIdL(id);
            return daten;
        }
        public static DataTable GutschriftSelectById(long id)
        {
            DataTable daten = dbm.Gutschrift.SelectById(id);
            return daten;
        }
        /// <summary>
        /// Hides six columns, which must all exist in the result or setting their mapping throws
        /// NullReferenceException.
        /// </summary>
        public static DataTable RechnungenSelectById(long id)
        {
            DataTable daten = dbm.Rechnungen.SelectById(id);
            daten.Columns["AnNummer"].ColumnMapping = MappingType.Hidden;
            daten.Columns["AnDatum"].ColumnMapping = MappingType.Hidden;
            daten.Columns["AnStatusId"].ColumnMapping = MappingType.Hidden;
            daten.Columns["AuNummer"].ColumnMapping = MappingType.Hidden;
            daten.Columns["AuDatum"].ColumnMapping = MappingType.Hidden;
            daten.Columns["LiNummer"].ColumnMapping = MappingType.Hidden;
            return daten;
        }
        public static DataTable SerieRechnungenSelectById(long id)
        {
            DataTable daten = dbm.SerieRechnung.SelectById(id);
            return daten;
        }
        /// <summary>
        /// Every row starts with Auswahl true, so the whole list is preselected.
        /// GutschriftSelectByIdU does the same.
        /// </summary>
        public static DataTable RechnungenSelectByIdU(long id)
        {
            DataTable daten = dbm.Rechnungen.SelectByIdU(id);

            DataColumn auswahl = new DataColumn("Auswahl", typeof(System.Boolean));
            auswahl.ColumnMapping = MappingType.Hidden;
            auswahl.AllowDBNull = false;
            daten.Columns.Add(auswahl);

            foreach (DataRow dr in daten.Rows)
            {
                dr["Auswahl"] = true;
            }
            return daten;
        }
        public static DataTable GutschriftSelectByIdU(long id)
        {
            DataTable daten = dbm.Gutschrift.SelectByIdU(id);

            DataColumn auswahl = new DataColumn("Auswahl", typeof(System.Boolean));
            auswahl.ColumnMapping = MappingType.Hidden;
            auswahl.AllowDBNull = false;
            daten.Columns.Add(auswahl);

            foreach (DataRow dr in daten.Rows)
            {
                dr["Auswahl"] = true;
            }
            return daten;
        }
        /// <summary>
        /// d is a string passed unchanged. Kassatages below calls the companion accessor
        /// SelectkassaBy.
        /// </summary>
        public static DataTable KassatagesId(string d)
        {
            DataTable daten = dbm.Rechnungen.SelectkassaById(d);
            return daten;
        }
        public static DataTable Kassatages(string d)
        {
            DataTable daten = dbm.Rechnungen.SelectkassaBy(d);
            return daten;
        }

        /// <summary>
        /// Only this print passes true to AddMWSTR, so printing also writes its rounded
        /// Rechnungsbetrag and rechnungsbetragsk back to the rechnungen row.
        /// </summary>
        public static DataTable RechnungenSelectPrintById(long id)
        {
            DataTable daten = dbm.Rechnungen.SelectPrintById(id);
            AddLipNummer(daten,id);
            AddMWSTR(daten,id, true);
            return daten;
        }
        /// <summary>
        /// The same preparation with rechnung false, so the Gutschrift totals are not written back.
        /// </summary>
        public static DataTable GutschriftSelectPrintById(long id)
        {
            DataTable daten = dbm.Gutschrift.SelectPrintById(id);
            AddLipNummer(daten, id);
            AddMWSTR(daten, id, false);
            return daten;
        }
        /// <summary>
        /// Sets gesperrt to 9. Rechnunggesperrt reads the column back, and Rechnungsperrenloschen
        /// resets it to 0.
        /// </summary>
        public static bool Rechnungensperren(long id)
        {
         
            string sql = "update rechnungen set gesperrt = 9 where id = " + id;
            return dbm.Rechnungen.SQLDirekt(sql);
            
        }
        /// <summary>
        /// Sets gesperrt to 9 on the Gutschrift row. Gutschriftgesperrt reads it back, and
        /// Gutschriftsperrenloschen resets it to 0.
        /// </summary>
        public static bool Gutschriftsperren(long id)
        {

            string sql = "update Gutschrift set gesperrt = 9 where id = " + id;
            return dbm.Rechnungen.SQLDirekt(sql);

        }
        public static bool RechnungenDatumSp(long id, string art,double r)
        {

            // Two statements run in one batch. The first raises StatusId to 2 for rows below 3;
            // the second stamps DDatum and Druckart under the same below-3 condition, which the
            // first leaves true. A row at 3 or higher is untouched by both. DDatum uses the
            // current culture's date format, which the database must be able to convert.
            string sql = "update rechnungen set StatusId = 2  where StatusId < 3 and id = " + id + ";"
                       + "update rechnungen set  DDatum = '" + DateTime.Now.ToString() + "', " +
                         "Druckart = '" + SqlText(art) + "' where  statusid < 3 and id = " + id; 
            return dbm.Rechnungen.SQLDirekt(sql);
        }
        public static string StatusSpstring(string sql)
        {
           
            return dbm.User.SQLDirektstring(sql);
        }
        public static bool StatusSpUser(string sql)
        {

            return dbm.User.SQLDirekt(sql);
        }
        public static DataTable Abfrageusertable(string sql)
        {

            return dbm.User.Abfrageusertable(sql);
        }
        public static bool Benutzer(string sql)
        {

            return dbm.User.Setbenutzer(sql);
        }
        /// <summary>
        /// StatusSp, KalenderSp, RechnungenBezahlung and Mahnungser all run the given text
        /// unchanged through dbm.Rechnungen.SQLDirekt. Every value in the text must already be
        /// quoted by the caller.
        /// </summary>
        public static bool StatusSp(string sql)
        {

            return dbm.Rechnungen.SQLDirekt(sql);
        }
        public static bool usersql(string sql)
        {

            return dbm.Rechnungen.SQLuser(sql);
        }
        public static bool KalenderSp(string sql)
        {

            return dbm.Rechnungen.SQLDirekt(sql);
        }
        public static  string Nettorechnung(string id)
        {
            // SqlZahl turns id into a plain integer or the literal NULL. With NULL, the SQL
            // comparison id = NULL matches no row, so no value is found instead of an error. The
            // other Nettorechnung methods follow the same pattern.
            string sql = "Select NettoRechnung from kunden where id =  " + SqlZahl(id);
            return dbm.Rechnungen.SQLDirektnetto(sql);
        }
        public static string Nettorechnungre(string id)
        {
            string sql = "Select Nettore from [dbo].[Rechnungen] where id =  " + SqlZahl(id);
            return dbm.Rechnungen.SQLDirektnetto(sql);
        }
        public static string Nettorechnungan(string id)
        {
            string sql = "Select Nettoan from [dbo].[Angebote] where id =  " + SqlZahl(id);
            return dbm.Rechnungen.SQLDirektnetto(sql);
        }
        public static string Nettorechnungkunde(string id)
        {
            string sql = "Select Nettorechnung from [dbo].[Kunden] where id =  " + SqlZahl(id);
            return dbm.Rechnungen.SQLDirektnetto(sql);
        }
        public static string Nettorechnungau(string id)
        {
            string sql = "Select Nettoau from [dbo].[Auftraege] where id =  " + SqlZahl(id);
            return dbm.Rechnungen.SQLDirektnetto(sql);
        }
        public static string Nettorechnungli(string id)
        {
            string sql = "Select Nettoli from [dbo].[Lieferscheine] where id =  " + SqlZahl(id);
            return dbm.Rechnungen.SQLDirektnetto(sql);
        }
        public static string Nettorechnunggu(string id)
        {
            string sql = "Select Nettogu from [dbo].[Gutschrift] where id =  " + SqlZahl(id);
            return dbm.Rechnungen.SQLDirektnetto(sql);
        }
        public static bool RechnungenBezahlung(string sql)
        {
            
            return dbm.Rechnungen.SQLDirekt(sql);
        }
        public static bool RechnungenDatumSpalt(long id)
        {

            // Reverts to StatusId 1 and clears DDatum and Druckart whatever the current status is,
            // unlike RechnungenDatumSp, which applies only below 3.
            string sql = "update rechnungen set StatusId = 1, DDatum = NULL , Druckart = '' where  id = " + id;

            return dbm.Rechnungen.SQLDirekt(sql);
        }
        public static bool GutschriftDatumSpalt(long id)
        {

            string sql = "update Gutschrift set StatusId = 1, DDatum = NULL , Druckart = '' where  id = " + id;

            return dbm.Gutschrift.SQLDirekt(sql);
        }
        /// <summary>
        /// r names the first MahnDatum to clear: 2 clears MahnDatum2 to MahnDatum4, 4 clears only
        /// MahnDatum4, and any other text clears none. In every case the row is set to StatusId 3
        /// if its status is above 2.
        /// </summary>
        public static bool Mahnung1(long id,string r)
        {
            string sql;
            string sp = "";
            if (r == "1")
                sp = " ,MahnDatum1  = Null ,  MahnDatum2 = Null , MahnDatum3 = Null , MahnDatum4 = Null ";
            if (r == "2")
                sp = " , MahnDatum2 = Null , MahnDatum3 = Null , MahnDatum4 = Null ";
            if (r == "3")
                sp = "  , MahnDatum3 = Null , MahnDatum4 = Null ";
            if (r == "4")
                sp = " , MahnDatum4 = Null ";

            sql = "update rechnungen set StatusId = 3 " + sp + " where StatusId > 2 and id = " + id;

            return dbm.Rechnungen.SQLDirekt(sql);
        }
        public static bool Dokumentloschen(long id)
        {
            // Deletes one Dokument row by id. The bool is the accessor's result.
            string sql = "delete from dokument where Id =  " + id;
            return dbm.Rechnungen.SQLDirekt(sql);
        }
        public static bool Mahnungser(string sql)
        {

            return dbm.Rechnungen.SQLDirekt(sql);
        }

       
        public static bool zeitsql(string sql)
        {
            
            return dbm.Rechnungen.SQLDirektzeit(sql);
        }
        public static long Artikelneu(string sql)
        {

            return dbm.Rechnungen.SQLDirektneu(sql);
        }
        /// <summary>
        /// Returns a float, which CalcColumns and CalcColumnsW use as the LagerId default.
        /// Abfrageint and Abfragebool return the same kind of single answer as int and bool.
        /// </summary>
        public static float Abfragezahl(string sql)
        {
            return dbm.Rechnungen.Abfragezahl(sql);
        }
        public static Int32 Abfrageint(string sql)
        {
            return dbm.Rechnungen.Abfrageint(sql);
        }
        public static bool Abfragebool(string sql)
        {
            return dbm.Rechnungen.Abfragebool(sql);
        }

       

      
        /// <summary>
        /// Each ...gesperrt method returns the int that exDirekt gives for the select, which reads
        /// the gesperrt value set by the sperren methods. Bestellunggesperrt also narrows by art.
        /// </summary>
        public static int Rechnunggesperrt(long id)
        {

            string sql = "select gesperrt from rechnungen  where id = " + id;

            return dbm.Rechnungen.exDirekt(sql);
        }
        public static int Lieferscheingesperrt(long id)
        {

            string sql = "select gesperrt from Lieferscheine  where id = " + id;

            return dbm.Rechnungen.exDirekt(sql);
        }
        /// <summary>
        /// Runs caller-built text through the same exDirekt call and returns its int.
        /// </summary>
        public static int lieferint(string sql)
        {
            return dbm.Rechnungen.exDirekt(sql);
        }
        public static int Gutschriftgesperrt(long id)
        {

            string sql = "select gesperrt from Gutschrift  where id = " + id;

            return dbm.Rechnungen.exDirekt(sql);
        }
        public static int Auftraggesperrt(long id)
        {

            string sql = "select gesperrt from Auftraege  where id = " + id;

            return dbm.Rechnungen.exDirekt(sql);
        }
        public static int Angebotgesperrt(long id)
        {

            string sql = "select gesperrt from Angebote  where id = " + id;

            return dbm.Rechnungen.exDirekt(sql);
        }
        public static int Bestellunggesperrt(long id, int art)
        {

            string sql = "select gesperrt from Lieferung  where id = " + id + " and art = " + art;

            return dbm.Rechnungen.exDirekt(sql);
        }
       
        public static bool serieRechnungsperrenloschen(long id)
        {

            // Each ...sperrenloschen method sets gesperrt back to 0 for one id. Only the
            // Gutschrift one goes through dbm.Gutschrift.
            string sql = "update Serierechnungen   set gesperrt = 0  where id = " + id;
            return dbm.Rechnungen.SQLDirekt(sql);

        }
        public static bool Rechnungsperrenloschen(long id)
        {

            string sql = "update rechnungen   set gesperrt = 0  where id = " + id;
            return dbm.Rechnungen.SQLDirekt(sql);

        }
        public static bool Lieferscheinsperrenloschen(long id)
        {

            string sql = "update Lieferscheine   set gesperrt = 0  where id = " + id;
            return dbm.Rechnungen.SQLDirekt(sql);

        }
        public static bool Auftragsperrenloschen(long id)
        {

            string sql = "update Auftraege   set gesperrt = 0  where id = " + id;
            return dbm.Rechnungen.SQLDirekt(sql);

        }
        public static bool Angebotsperrenloschen(long id)
        {

            string sql = "update Angebote   set gesperrt = 0  where id = " + id;
            return dbm.Rechnungen.SQLDirekt(sql);

        }
        public static bool Bestellsperrenloschen(long id)
        {

            string sql = "update Lieferungen   set gesperrt = 0  where id = " + id;
            return dbm.Rechnungen.SQLDirekt(sql);

        }
        public static bool Gutschriftsperrenloschen(long id)
        {

            string sql = "update gutschrift   set gesperrt = 0  where id = " + id;
            return dbm.Gutschrift.SQLDirekt(sql);

        }

        /// <summary>
        /// Turns a number written with a decimal comma into dot form, so 12,5 becomes 12.5. Null or
        /// empty text becomes 0. Only commas are replaced, so the text must not carry grouping
        /// separators.
        /// </summary>
        public static string Dec(string s)
        {
            if (string.IsNullOrEmpty(s))
                return "0";
            else
                return s.Replace(",", ".");
        }

        /// <summary>
        /// Prepares text for a single-quoted SQL literal by doubling each quote, so it's becomes
        /// it''s; null becomes an empty string. The caller still writes the surrounding quotes.
        /// </summary>
        private static string SqlText(string s)
        {
            if (s == null)
                return "";
            return s.Replace("'", "''");
        }

        /// <summary>
        /// Accepts only an integer in invariant form, with optional surrounding white space and a
        /// leading sign, and returns it normalised: ' 42 ' becomes 42. Text such as 4.2, empty text
        /// and null become the unquoted word NULL.
        /// </summary>
        private static string SqlZahl(string s)
        {
            long value;
            if (long.TryParse(s, System.Globalization.NumberStyles.Integer, System.Globalization.CultureInfo.InvariantCulture, out value))
                return value.ToString(System.Globalization.CultureInfo.InvariantCulture);
            return "NULL";
        }

        public static Boolean Bestellliste( string nr, string h, string ek,string ekh,string ar,string artnr, string kunde,string men)
        {

            // Inserts one row stamped with the current time in the current culture's format. Text
            // columns are quoted through SqlText, and ek and ekh go through Dec first, so an empty
            // ek becomes '0'. men has its commas replaced before SqlText sees it, so a null men
            // throws NullReferenceException rather than becoming empty.
            string sql = "insert into Bestellliste ( datum,artikel,ek,ekh,idnr,Artikelid,Artikelnr,Kunde,Menge ) values ('" + System.DateTime.Now +
                  "','" + SqlText(h) + "','" + SqlText(Dec(ek)) + "','" + SqlText(Dec(ekh)) + "','" + SqlText(nr) + "','" + SqlText(ar) + "','" + SqlText(artnr)+ "','" + SqlText(kunde)  + "','" + SqlText(men.Replace(",", ".")) +"' )";




            return dbm.Rechnungen.SQLDirekt(sql);
        }


        /// <summary>
        /// Records the current time in the numbered MahnDatum column and raises StatusId to 4 for
        /// rows below 4. h chooses the column, so 2 writes MahnDatum2.
        /// </summary>
        public static bool MahnungenDatumSp(long id, string h)
        {
            if (string.IsNullOrEmpty(h))
                return false;
            // h becomes part of a column name, where quoting cannot apply, so anything other than
            // ASCII digits returns false before any statement is built. Null or empty h returns
            // false as well.
            foreach (char c in h)
            {
                if (c < '0' || c > '9')
                    return false;
            }

            string sql = "update rechnungen set StatusId = 4, MahnDatum" + h + " = '" + DateTime.Now.ToString() + "'" +
                         " where  StatusId < 4 and id = " + id;

            return dbm.Rechnungen.SQLDirekt(sql);
        }
        public static bool RechnungenZSp(long id, DateTime datum, bool Ba, bool Bar)
        {
            // datum is written in the current culture's default format. Ba and Bar go in as the
            // text True or False, which SQL Server converts to 1 and 0 when the target column is
            // bit.
            string sql = "update rechnungen set StatusId = 3, ZDatum = '" + datum.ToString() + "' ,Bank = '" + Ba.ToString() + "' ,Bar = '" + Bar.ToString() + "' where id = " +id;
            return dbm.Rechnungen.SQLDirekt(sql);
        }
        public static bool RechnungenMonatR(long id)
        {
            string sql = "update rechnungen set MonatsRechnung = 0  where id = " + id;
            return dbm.Rechnungen.SQLDirekt(sql);
        }
        public static bool RechnungenTextMSp(long id)
        {
            // Copies the texts stored under StMRechnungenVorwort and StMRechnungenNachwort into
            // the row. A key that does not exist makes its scalar subquery give NULL, and more
            // than one row under a key makes the statement fail.
            string sql = "update rechnungen set VorWort =  (select ValueString from Einstellungen where Schluessel = 'StMRechnungenVorwort'), " +
                         "NachWort =  (select ValueString from Einstellungen where Schluessel = 'StMRechnungenNachwort') where id = " + id;

            return dbm.Rechnungen.SQLDirekt(sql);
        }
        public static bool RechnungenTextSp(long id)
        {
            // Same as RechnungenTextMSp, using the StRechnungen keys.
            string sql = "update rechnungen set VorWort =  (select ValueString from Einstellungen where Schluessel = 'StRechnungenVorwort'), " +
                         "NachWort =  (select ValueString from Einstellungen where Schluessel = 'StRechnungenNachwort') where id = " + id;

            return dbm.Rechnungen.SQLDirekt(sql);
        }
        public static bool DocumentTextSp(long id,string p,string n,string g,string a)
        {
            // a goes through SqlZahl into the art column, so text that is not an integer stores
            // NULL. g is quoted into grosse, and Datum is the current time in the current
            // culture's format.
            string sql = "insert into Dokument (RechnungId,Pfad,name,art,grosse,Datum) values( " + System.Convert.ToString(id) + ",'" + SqlText(p) + "','" 
                         + SqlText(n) + "'," + SqlZahl(a) + ",'"+SqlText(g)+"','"+System.Convert.ToString(System.DateTime.Now)+"')";
            return dbm.Rechnungen.SQLDirekt(sql);
        }
        public static bool RechnungenLSp(long id)
        {
            // Reverts to StatusId 2, clears ZDatum and sets Bank and Bar to 0, for any current
            // status.
            string sql = "update rechnungen set StatusId = 2, ZDatum = NULL ,Bank = 0 ,Bar = 0 where id = " + id;
            return dbm.Rechnungen.SQLDirekt(sql);
        }
        

        /// <summary>
        /// Same scope rules as LieferungSelectMaxNr, read from SwGutschriftKreis.
        /// </summary>
        public static long GutschriftSelectMaxNr(DateTime datum)
        {
            int id = 0;
            string str = "";
            string s = "Gesamt";
            bool IsExist = Einstellungen.Instance.Laden("SwGutschriftKreis", out str);
            if (IsExist)
                s = str;
            switch (s)
            {
                case "Jahr":
                    id = System.Convert.ToInt32(datum.ToString("yyyy"));
                    break;
                case "Monat":
                    id = System.Convert.ToInt32(datum.ToString("yyyyMM"));
                    break;
            }
            DataTable daten = dbm.Gutschrift.SelectMaxNr(s, id);

            return (long)daten.Rows[0][0];
        }
        
        /// <summary>
        /// RechnungenSelectMaxNr, RechnungenSelectMaxNrt and KassaSelectMaxNr all take their scope
        /// from SwRechnungenKreis, so the three sequences always switch scope together.
        /// </summary>
        public static long RechnungenSelectMaxNr(DateTime datum)
        {
            int id = 0;
            string str = "";
            string s = "Gesamt";
            bool IsExist = Einstellungen.Instance.Laden("SwRechnungenKreis", out str);
            if (IsExist)
                s = str;
            switch (s)
            {
                case "Jahr":
                    id = System.Convert.ToInt32(datum.ToString("yyyy"));
                    break;
                case "Monat":
                    id = System.Convert.ToInt32(datum.ToString("yyyyMM"));
                    break;
            }
            DataTable daten = dbm.Rechnungen.SelectMaxNr(s, id);
            
            return (long)daten.Rows[0][0];
        }
        public static long RechnungenSelectMaxNrt(DateTime datum,int kassa)
        {
            int id = 0;
            string str = "";
            string s = "Gesamt";
            bool IsExist = Einstellungen.Instance.Laden("SwRechnungenKreis", out str);
            if (IsExist)
                s = str;
            switch (s)
            {
                case "Jahr":
                    id = System.Convert.ToInt32(datum.ToString("yyyy"));
                    break;
                case "Monat":
                    id = System.Convert.ToInt32(datum.ToString("yyyyMM"));
                    break;
            }
            DataTable daten = dbm.Rechnungen.SelectMaxNrt(s, id,kassa);

            return (long)daten.Rows[0][0];
        }
        public static long KassaSelectMaxNr(DateTime datum,int sa)
        {
            int id = 0;
            string str = "";
            string s = "Gesamt";
            bool IsExist = Einstellungen.Instance.Laden("SwRechnungenKreis", out str);
            if (IsExist)
                s = str;
            switch (s)
            {
                case "Jahr":
                    id = System.Convert.ToInt32(datum.ToString("yyyy"));
                    break;
                case "Monat":
                    id = System.Convert.ToInt32(datum.ToString("yyyyMM"));
                    break;
            }
            DataTable daten = dbm.Rechnungen.SelectMaxNrk(s, id,sa);

            // Convert.ToInt64 accepts any numeric type in the cell but still throws on DBNull, and
            // an empty result throws IndexOutOfRangeException.
            return System.Convert.ToInt64( daten.Rows[0][0]);
        }
        
        public static DataTable RechnungenDetailsUpdateTable(DataTable table)
        {
            table.DefaultView.RowFilter = "Set=1";
            if (table.DefaultView.Count > 0)
            {
                dbm.RechnungenDetails.UpdateTableView(table, "Set=1");

                foreach (DataRowView drv in table.DefaultView)
                {
                    DataRow dr = drv.Row;
                    if (dr["SetId"] != DBNull.Value)
                        ChangeValues(table, (long)dr["SetId"], (long)dr["Id"]);
                    if (dr["SetIdd"] != DBNull.Value)
                        ChangeValues(table, (long)dr["SetIdd"], (long)dr["Id"]);
                    // LastUpdate is read as a tick count, ten million per second, and turned back
                    // into a DateTime for UpdateDate.
                    DateTime d;
                    if (dr["LastUpdate"] != DBNull.Value)
                        d = new DateTime(Convert.ToInt64(dr["LastUpdate"]));
                    else
                        d = System.DateTime.Now;
                    

                    dr["UpdateDate"] = d;
                }
            }
            table.DefaultView.RowFilter = "";
            // Sets Benutz on the shared manager to ww before the save. The value stays on dbm
            // after this method returns.
            dbm.Benutz = "ww";
            return dbm.RechnungenDetails.UpdateTable(table);
        }

        /// <summary>
        /// Same save order as RechnungenDetailsUpdateTable, without the UpdateDate step or the
        /// Benutz setting.
        /// </summary>
        public static DataTable SerieRechnungenDetailsUpdateTable(DataTable table)
        {
            table.DefaultView.RowFilter = "Set=1";
            if (table.DefaultView.Count > 0)
            {
                dbm.SerieRechnungDetails.UpdateTableView(table, "Set=1");
                foreach (DataRowView drv in table.DefaultView)
                {
                    DataRow dr = drv.Row;
                    if (dr["SetId"] != DBNull.Value)
                        ChangeValues(table, (long)dr["SetId"], (long)dr["Id"]);
                    if (dr["SetIdd"] != DBNull.Value)
                        ChangeValues(table, (long)dr["SetIdd"], (long)dr["Id"]);
                }
            }
            table.DefaultView.RowFilter = "";
            return dbm.SerieRechnungDetails.UpdateTable(table);
        }
        /// <summary>
        /// Same Set-first order for Artikelunter details, without the UpdateDate step.
        /// </summary>
        public static DataTable ArtikelunterDetailsUpdateTable(DataTable table)
        {
            table.DefaultView.RowFilter = "Set=1";
            if (table.DefaultView.Count > 0)
            {
                dbm.ArtikelunterDetails.UpdateTableView(table, "Set=1");
                foreach (DataRowView drv in table.DefaultView)
                {
                    DataRow dr = drv.Row;
                    if (dr["SetId"] != DBNull.Value)
                        ChangeValues(table, (long)dr["SetId"], (long)dr["Id"]);
                    if (dr["SetIdd"] != DBNull.Value)
                        ChangeValues(table, (long)dr["SetIdd"], (long)dr["Id"]);
                }
            }
            table.DefaultView.RowFilter = "";
            return dbm.ArtikelunterDetails.UpdateTable(table);
        }
        public static DataTable GutschriftDetailsUpdateTable(DataTable table)
        {
            table.DefaultView.RowFilter = "Set=1";
            if (table.DefaultView.Count > 0)
            {
                dbm.GutschriftDetails.UpdateTableView(table, "Set=1");

                foreach (DataRowView drv in table.DefaultView)
                {
                    DataRow dr = drv.Row;
                    if (dr["SetId"] != DBNull.Value)
                        ChangeValues(table, (long)dr["SetId"], (long)dr["Id"]);
                    if (dr["SetIdd"] != DBNull.Value)
                        ChangeValues(table, (long)dr["SetIdd"], (long)dr["Id"]);
                  
                    // As in RechnungenDetailsUpdateTable: the grid's row being added has no LastUpdate yet.
                    DateTime d = dr["LastUpdate"] != DBNull.Value ? new DateTime(Convert.ToInt64(dr["LastUpdate"])) : DateTime.Now;
                    dr["UpdateDate"] = d;
                }
            }
            table.DefaultView.RowFilter = "";
            return dbm.GutschriftDetails.UpdateTable(table);
        }
        /// <summary>
        /// Clears the filter and renames the table to Provision before the save. The new name stays
        /// on the caller's table afterwards.
        /// </summary>
        public static DataTable ProvisionDetailsUpdateTable(DataTable table)
        {
            table.DefaultView.RowFilter = "";
            table.TableName = "Provision";
            return dbm.Provision.UpdateTable(table);
        }

        /// <summary>
        /// No datum call, so these tables have no UpdateDate column. CalcColumns still runs with
        /// net; the Artikelunter select below is prepared the same way.
        /// </summary>
        public static DataTable SerieRechnungenDetailsSelectByRechnungenId(long id, int net)
        {
            DataTable daten = dbm.SerieRechnungDetails.SelectBySerieRechnungenId(id);
            DBAccess.CalcColumns(daten, net);
            return daten;
           
        }
        public static DataTable ArtikelunternDetailsSelectByRechnungenId(long id, int net)
        {
            DataTable daten = dbm.ArtikelunterDetails.SelectBySerieRechnungenId(id);
            DBAccess.CalcColumns(daten, net);
            return daten;

        }
        /// <summary>
        /// Adds an untyped UpdateDate column holding, as text, the DateTime encoded in each row's
        /// LastUpdate ticks. Every loaded row needs a LastUpdate, since Convert.ToInt64 throws on
        /// DBNull, and a tick count outside the DateTime range throws ArgumentOutOfRangeException.
        /// </summary>
        private static void datum(DataTable daten)
        {
            DataColumn dc = new DataColumn("UpdateDate");
            dc.ColumnMapping = MappingType.Hidden;
            daten.Columns.Add(dc);
            foreach (DataRow dr in daten.Rows)
            {
                DateTime d = new DateTime(Convert.ToInt64(dr["LastUpdate"]));
                dr["UpdateDate"] = d;
            }
        }

        /// <summary>
        /// UpdateDate first, then CalcColumns with net, the same order as the other detail loads.
        /// The Gutschrift variant below matches it.
        /// </summary>
        public static DataTable RechnungenDetailsSelectByRechnungenId(long id, int net)
        {
            DataTable daten = dbm.RechnungenDetails.SelectByRechnungenId(id);
            datum(daten);
            DBAccess.CalcColumns(daten, net);
            return daten;
        }
        public static DataTable GutschriftDetailsSelectByRechnungenId(long id, int net)
        {
            DataTable daten = dbm.GutschriftDetails.SelectByRechnungenId(id);
            datum(daten);
            DBAccess.CalcColumns(daten, net);
            return daten;
        }
        public static DataTable ProvisionDetailsSelectByProvisionId(long id)
        {
            DataTable daten = dbm.Provision.SelectByProvisionId(id);
            return daten;
        }
        /// <summary>
        /// Returns the Angebote rows for one Kunde without CalcColumns. The Auftrag, Lieferschein
        /// and Rechnungen variants below run it with net 0.
        /// </summary>
        public static DataTable AngebotSelectByIdkunde(long id)
        {
            DataTable daten = dbm.AngeboteDetails.SelectByAngebotIdKunde(id);
            return daten;
        }
        public static DataTable AuftragSelectByIdkunde(long id)
        {
            DataTable daten = dbm.AuftraegeDetails.SelectByAuftraegeIdKunde(id);
            DBAccess.CalcColumns(daten, 0);
            return daten;
        }
        public static DataTable LieferscheinSelectByIdkunde(long id)
        {
            DataTable daten = dbm.LieferscheinDetails.SelectByLieferscheinIdKunde(id);
            DBAccess.CalcColumns(daten, 0);
            return daten;
        }
        public static DataTable RechnungenSelectByIdkunde(long id)
        {
            DataTable daten = dbm.RechnungenDetails.SelectByRechnungenIdKunde(id);
            DBAccess.CalcColumns(daten, 0);
            return daten;
        }

        public static DataTable LieferungenSelectOverview(string s)
        {
            // The removed text has no leading space, so a trailing space stays before the cut
            // point.
            s = s.Replace("and ()", "");
            DataTable daten = dbm.Lieferungen.SelectOverview(s);
            return daten;
        }
        public static bool LieferungenDeleteById(long id, long lastUpdate)
        {
            return dbm.Lieferungen.DeleteById(id, lastUpdate);
        }
        /// <summary>
        /// LieferungenTable and LieferungenUpdateTable make the same dbm.Lieferungen.UpdateTable
        /// call.
        /// </summary>
        public static DataTable LieferungenTable(DataTable table)
        {
            return dbm.Lieferungen.UpdateTable(table);
        }
        public static DataTable LieferungenUpdateTable(DataTable table)
        {
            return dbm.Lieferungen.UpdateTable(table);
        }

        public static DataTable LieferungenSelectById(long id,int r)
        {
            DataTable daten = dbm.Lieferungen.SelectById(id,r);
            // Only Datum gets a default, read once when the table is loaded.
            daten.Columns["Datum"].DefaultValue = DateTime.Now.Date;

            return daten;
        }
        public static DataTable RechnungseingangSelectById(long id)
        {
            DataTable daten = dbm.Rechnungseingang.SelectById(id);
            return daten;
        }
        public static DataTable LieferungenSelectPrintById(long id)
        {
            DataTable daten = dbm.Lieferungen.SelectPrintById(id);
            return daten;
        }
        public static string MitarbeiterSelectMaxken()
        {
            DataTable daten = dbm.Kunden.SelectMaxkenn();
            // The (string) cast throws InvalidCastException when the first cell is DBNull, and an
            // empty result throws IndexOutOfRangeException.
            return (string)daten.Rows[0][0];
        }
        public static long MitarbeiterSelectMaxNr()
        {
            int id = 0;
            string str = "";
            string s = "Gesamt";
            bool IsExist = Einstellungen.Instance.Laden("SwKundenKreis", out str);
            if (IsExist)
                s = str;
            DataTable daten = dbm.Kunden.SelectMaxNrm("Gesamt", id);
            // The first cell must be a boxed Int64, as in the other MaxNr methods, or the cast
            // throws.
            return (long)daten.Rows[0][0];
        }
        public static long KundenSelectMaxNr(int art)
        {
            int id = 0;
            string str = "";
            string s = "Gesamt";
            bool IsExist = Einstellungen.Instance.Laden("SwKundenKreis", out str);
            if (IsExist)
                s = str;
            DataTable daten = dbm.Kunden.SelectMaxNr("Gesamt", id);
            return (long)daten.Rows[0][0];
        }
        public static long LieferSelectMaxNr()
        {
            int id = 0;
            string str = "";
            string s = "Gesamt";
            bool IsExist = Einstellungen.Instance.Laden("SwLieferKreis", out str);
            if (IsExist)
                s = str;
            DataTable daten = dbm.Lieferanten.SelectMaxNr("Gesamt", id);
            return (long)daten.Rows[0][0];
        }

        public static DataTable LieferungenDetailsUpdateTable(DataTable table)
        {
            return dbm.LieferungenDetails.UpdateTable(table);
        }
        public static DataTable EinheitenUpdateTable(DataTable table)
        {
            return dbm.Einheiten.UpdateTable(table);
        }
        public static DataTable LieferungenDetails1UpdateTable(DataTable table)
        {
            // Renames the table to LieferungDetails1 before the save. The name stays on the
            // caller's table.
            table.TableName = "LieferungDetails1";
            return dbm.LieferungenDetails1.UpdateTable(table);
        }
        public static DataTable LieferungenDetailsSelectByLieferungenId(long id)
        {
            DataTable daten = dbm.LieferungenDetails.SelectByLieferungenId(id);
            daten.Columns["LastUpdate"].DefaultValue = 1;
            daten.Columns["LastUpdate"].DefaultValue = false;
            daten.Columns["LastUpdate"].AllowDBNull = false;
            // Anmerkung starts at 0 in added rows but stays nullable, so it can be cleared later.
            daten.Columns["Anmerkung"].DefaultValue = 0;
            daten.Columns["Anmerkung"].AllowDBNull = true;

            return daten;
        }
        public static DataTable LieferungenDetails1SelectByLieferungenId(long id,int a)
        {
            DataTable daten = dbm.LieferungenDetails.SelectByLieferungen1Id(id,a);
            // CalcColumnsW runs before these settings. Menge is in its exclusion list, so the
            // default of 1 and the nullable rule for Menge are set here.
            CalcColumnsW(daten);
            daten.Columns["LastUpdate"].DefaultValue = 1;
            daten.Columns["LastUpdate"].DefaultValue = false;
            daten.Columns["LastUpdate"].AllowDBNull = false;
            daten.Columns["Menge"].DefaultValue = 1;
            daten.Columns["Menge"].AllowDBNull = true;

            return daten;
        }
        public static DataTable LieferungenDetails1SelectByArtikelId(long id)
        {
            DataTable daten = dbm.LieferungenDetails.SelectByArtikelId(id);
             // Prepared with CalcColumns and net 1, so added rows default to MwStSatz 0. Menge
             // again defaults to 1 and stays nullable.
             DBAccess.CalcColumns(daten,1);
            daten.Columns["LastUpdate"].DefaultValue = 1;
            daten.Columns["LastUpdate"].AllowDBNull = true;
            daten.Columns["Menge"].DefaultValue = 1;
            daten.Columns["Menge"].AllowDBNull = true;
            return daten;
        }
        /// <summary>
        /// Returns the long from SelectByArtikelnrLiefer for the three texts, unchanged.
        /// </summary>
        public static long LieferungenDetails1SelectByArtikelnr(string text,string artikel,string hersteller)
        {
            return dbm.LieferungenDetails.SelectByArtikelnrLiefer(text,artikel,hersteller);
          
        }
        /// <summary>
        /// me is a float and wm and wf are ints here, while the einzel variants above take all
        /// three as strings.
        /// </summary>
        public static long BehandlungUmwandlungByDetails(long id, long e, float me, int wm, int wf, string vdauer, string vfrre, string vort, bool abg, string charg, string b, string ohr,string name,string art)
        {
            long z = dbm.Auftraege.BehandlungByDetails(id, e, me, wm, wf, vdauer, vfrre, vort, abg, charg, b, ohr,name,art);
            return z;
        }
        /// <summary>
        /// Every row gets Auswahl false, so the search list starts with nothing ticked.
        /// </summary>
        public static DataTable ArtikelSuchenSelect(string suchen, long a)
        {
            DataTable daten = dbm.Artikeln.ArtikelSuchen(suchen ,a);

            DataColumn auswahl = new DataColumn("Auswahl", typeof(System.Boolean));
            auswahl.ColumnMapping = MappingType.Hidden;
            auswahl.AllowDBNull = false;
            daten.Columns.Add(auswahl);

            foreach (DataRow dr in daten.Rows)
            {
                dr["Auswahl"] = false;
            }
            return daten;

        }
        /// <summary>
        /// Returns the import search rows without the Auswahl column that ArtikelSuchenSelect adds.
        /// </summary>
        public static DataTable ArtikelSuchenSelectimp(string suchen, int art)
        {
            DataTable daten = dbm.Artikeln.ArtikelSuchenimp(suchen, art);
            return daten;

        }
        #endregion
        #endregion
    }
}
