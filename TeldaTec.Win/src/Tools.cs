/*
 * Turns a user's search term into filter text for list views: most methods emit SQL WHERE
 * fragments over joined database tables, while GetSuchFilter emits a DataColumn expression for
 * filtering an in-memory DataTable. The methods share one path. An empty term returns an empty
 * string, SqlText doubles the quotes, and TryParseSuchFeld decides whether `wo` names a Suchfeld
 * category or a raw column. For a category, the DataTable's columns are walked in order, and each
 * column that `felder` maps to that category (or any column, for Alle) becomes a LIKE clause
 * joined with OR. The first letters of a column name choose the table qualifier, and some methods
 * add clauses based on application settings read at call time.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using System.IO.Compression;
using System.Security;
using System.Windows.Forms;
using TeldaTec.Win.Properties;
using TeldaTec.Logik;
using TeldaTec.Win;



namespace TeldaTec.Win
{
    /// <summary>
    /// Holds no state, so every method depends only on its arguments and on Settings.Default; the
    /// SQL variants differ mainly in which table names they put before the column names.
    /// </summary>
    public static class Tools
    {

        /// <summary>
        /// Credit-note search. R-prefixed and unprefixed columns always go to Gutschrift, while
        /// K-prefixed columns are qualified by Lieferanten or Kunden depending on the gutschriftl
        /// setting.
        /// </summary>
        public static string GetSuchFilterSQLG(DataTable table , string suche, string wo, Dictionary<string, Suchfeld> felder)
        {
            if (suche == "")
            {
                return "";
            }

            suche = SqlText(suche);

            string ergebnis = "";    

            Suchfeld feld;

            // The two branches differ only in the qualifier for K-prefixed columns, so the
            // caller's query must join the matching table for the current setting.
            if (Properties.Settings.Default.gutschriftl == true)
            {
                if (TryParseSuchFeld(wo, out feld))
                {
                    Suchfeld suchfeld;
                    foreach (DataColumn spalte in table.Columns)
                    {
                        if (felder.TryGetValue(spalte.ColumnName, out suchfeld) && (feld == Suchfeld.Alle || feld == suchfeld))
                        {
                            // SummeBrutto never gets a clause, so it must not add a separator
                            // either; otherwise a dangling " OR " would be left between two
                            // clauses.
                            if (ergebnis != "" & spalte.ColumnName != "SummeBrutto")
                                ergebnis += " OR ";

                            // The first character is stripped from K and R prefixed names, so a
                            // DataTable column such as "KName" filters the database column Name.
                            if (spalte.ColumnName.Substring(0, 1) == "K")
                                ergebnis = ergebnis + "Lieferanten." + spalte.ColumnName.Substring(1, spalte.ColumnName.Length - 1) + " like '%" + suche + "%'";
                            else if (spalte.ColumnName.Substring(0, 1) == "R")
                                ergebnis = ergebnis + "Gutschrift." + spalte.ColumnName.Substring(1, spalte.ColumnName.Length - 1) + " like '%" + suche + "%'";
                            else if (spalte.ColumnName != "SummeBrutto")
                                ergebnis = ergebnis + "Gutschrift." + spalte.ColumnName + " like '%" + suche + "%'";
                        }
                    }
                }
                else
                {
                    // If `wo` is not a Suchfeld name, it is taken as a column name and pasted into
                    // the SQL as given, without prefix mapping.
                    ergebnis = "Gutschrift." + wo + " like '%" + suche + "%'";
                }
            }
            else
            {
                
                if (TryParseSuchFeld(wo, out feld))
                {
                    Suchfeld suchfeld;
                    foreach (DataColumn spalte in table.Columns)
                    {
                        if (felder.TryGetValue(spalte.ColumnName, out suchfeld) && (feld == Suchfeld.Alle || feld == suchfeld))
                        {
                            if (ergebnis != "" & spalte.ColumnName != "SummeBrutto")
                                ergebnis += " OR ";

                            if (spalte.ColumnName.Substring(0, 1) == "K")
                                ergebnis = ergebnis + "Kunden." + spalte.ColumnName.Substring(1, spalte.ColumnName.Length - 1) + " like '%" + suche + "%'";
                            else if (spalte.ColumnName.Substring(0, 1) == "R")
                                ergebnis = ergebnis + "Gutschrift." + spalte.ColumnName.Substring(1, spalte.ColumnName.Length - 1) + " like '%" + suche + "%'";
                            else if (spalte.ColumnName != "SummeBrutto")
                                ergebnis = ergebnis + "Gutschrift." + spalte.ColumnName + " like '%" + suche + "%'";
                        }
                    }
                }
                else
                {
                    ergebnis = "Gutschrift." + wo + " like '%" + suche + "%'";
                }
            }
            return ergebnis;
        }

        /// <summary>
        /// Invoice search. For example, with `wo` "Alle", term "x" and mapped columns KName,
        /// RNummer, SummeBrutto and Datum, the result is "Kunden.Name like '%x%' OR
        /// Rechnungen.Nummer like '%x%' OR Rechnungen.Datum like '%x%'".
        /// </summary>
        public static string GetSuchFilterSQL(DataTable table, string suche, string wo, Dictionary<string, Suchfeld> felder)
        {
            if (suche == "")
            {
                return "";
            }

            // The term is placed inside '...' literals below, so the quotes in it are doubled
            // first.
            suche = SqlText(suche);

            string ergebnis = "";
            
            Suchfeld feld;
            // On failure TryParseSuchFeld still sets feld to Alle, but the category branch is only
            // taken when `wo` really parsed.
            if (TryParseSuchFeld(wo, out feld))
            {
                Suchfeld suchfeld;
                foreach (DataColumn spalte in table.Columns)
                {
                    // Columns missing from `felder` never match, even for Alle, so `felder` acts
                    // as the list of searchable columns.
                    if (felder.TryGetValue(spalte.ColumnName, out suchfeld) && (feld == Suchfeld.Alle || feld == suchfeld))
                    {
                        // A separator is added only once a clause exists, so the first clause
                        // never starts with " OR ".
                        if (ergebnis != "" & spalte.ColumnName != "SummeBrutto")
                            ergebnis += " OR ";

                        if (spalte.ColumnName.Substring(0, 1) == "K" )
                            ergebnis = ergebnis + "Kunden." + spalte.ColumnName.Substring(1, spalte.ColumnName.Length-1) + " like '%" + suche + "%'";
                        else if (spalte.ColumnName.Substring(0,1) == "R" )
                            ergebnis = ergebnis + "Rechnungen." + spalte.ColumnName.Substring(1, spalte.ColumnName.Length-1) + " like '%" + suche + "%'";
                        else if(spalte.ColumnName != "SummeBrutto")
                            ergebnis = ergebnis + "Rechnungen." + spalte.ColumnName + " like '%" + suche + "%'";
                    }
                }
            }
            else
            {
                // The raw column name is qualified by Rechnungen, so `wo` must name a column of
                // that table.
                ergebnis = "Rechnungen."+wo + " like '%" + suche + "%'";
            }
            

            return ergebnis;
        }


        

        /// <summary>
        /// Same scheme as GetSuchFilterSQL, but R-prefixed and unprefixed columns are qualified by
        /// SerieRechnungen.
        /// </summary>
        public static string GetSuchFilterSQLs(DataTable table, string suche, string wo, Dictionary<string, Suchfeld> felder)
        {
            if (suche == "")
            {
                return "";
            }

            suche = SqlText(suche);

            string ergebnis = "";

            Suchfeld feld;
            if (TryParseSuchFeld(wo, out feld))
            {
                Suchfeld suchfeld;
                foreach (DataColumn spalte in table.Columns)
                {
                    if (felder.TryGetValue(spalte.ColumnName, out suchfeld) && (feld == Suchfeld.Alle || feld == suchfeld))
                    {
                        if (ergebnis != "" & spalte.ColumnName != "SummeBrutto")
                            ergebnis += " OR ";

                        if (spalte.ColumnName.Substring(0, 1) == "K" )
                            ergebnis = ergebnis + "Kunden." + spalte.ColumnName.Substring(1, spalte.ColumnName.Length-1) + " like '%" + suche + "%'";
                        else if (spalte.ColumnName.Substring(0,1) == "R" )
                            ergebnis = ergebnis + "SerieRechnungen." + spalte.ColumnName.Substring(1, spalte.ColumnName.Length-1) + " like '%" + suche + "%'";
                        else if(spalte.ColumnName != "SummeBrutto")
                            ergebnis = ergebnis + "SerieRechnungen." + spalte.ColumnName + " like '%" + suche + "%'";
                    }
                }
            }
            else
            {
                ergebnis = "SerieRechnungen."+wo + " like '%" + suche + "%'";
            }
            

            return ergebnis;
        }






        /// <summary>
        /// Order search. Columns with the two-letter prefix "Au" lose both letters and are
        /// qualified by Auftraege, while K-prefixed columns go to Kunden.
        /// </summary>
        public static string GetSuchFilterSQLAu(DataTable table, string suche, string wo, Dictionary<string, Suchfeld> felder)
        {
            if (suche == "")
            {
                return "";
            }

            suche = SqlText(suche);

            string ergebnis = "";

            Suchfeld feld;
            if (TryParseSuchFeld(wo, out feld))
            {
                Suchfeld suchfeld;
                foreach (DataColumn spalte in table.Columns)
                {
                    if (felder.TryGetValue(spalte.ColumnName, out suchfeld) && (feld == Suchfeld.Alle || feld == suchfeld))
                    {
                        if (ergebnis != "" & spalte.ColumnName != "SummeBrutto")
                            ergebnis += " OR ";

                        // The K test comes before the Au test, so a K-prefixed column is always
                        // treated as a customer column.
                        if (spalte.ColumnName.Substring(0, 1) == "K" )
                            ergebnis = ergebnis + "Kunden." + spalte.ColumnName.Substring(1, spalte.ColumnName.Length-1) + " like '%" + suche + "%'";
                        else if (spalte.ColumnName.Substring(0,2) == "Au" )
                            ergebnis = ergebnis + "Auftraege." + spalte.ColumnName.Substring(2, spalte.ColumnName.Length-2) + " like '%" + suche + "%'";
                        else if(spalte.ColumnName != "SummeBrutto")
                            ergebnis = ergebnis + "Auftraege." + spalte.ColumnName + " like '%" + suche + "%'";
                    }
                }
            }
            else
            {
                ergebnis = "Auftraege."+wo + " like '%" + suche + "%'";
            }

            // When the rvs1 setting equals this literal, a pet-name clause is added after all the
            // other clauses, so the query must then join Tierstamm.
            if (Settings.Default.rvs1 == "rvs_selneren")
                ergebnis = ergebnis + " or Tierstamm.Tiername  like '%" + suche + "%'";



            return ergebnis;
        }







        /// <summary>
        /// Survey search that uses the same "Au" two-letter prefix rule as the order search, but
        /// qualifies with Umfrage.
        /// </summary>
        public static string GetSuchFilterSQLu(DataTable table, string suche, string wo, Dictionary<string, Suchfeld> felder)
        {
            if (suche == "")
            {
                return "";
            }

            suche = SqlText(suche);

            string ergebnis = "";

            Suchfeld feld;
            if (TryParseSuchFeld(wo, out feld))
            {
                Suchfeld suchfeld;
                foreach (DataColumn spalte in table.Columns)
                {
                    if (felder.TryGetValue(spalte.ColumnName, out suchfeld) && (feld == Suchfeld.Alle || feld == suchfeld))
                    {
                        if (ergebnis != "" & spalte.ColumnName != "SummeBrutto")
                            ergebnis += " OR ";

                        if (spalte.ColumnName.Substring(0, 1) == "K" )
                            ergebnis = ergebnis + "Kunden." + spalte.ColumnName.Substring(1, spalte.ColumnName.Length-1) + " like '%" + suche + "%'";
                        else if (spalte.ColumnName.Substring(0,2) == "Au" )
                            ergebnis = ergebnis + "Umfrage." + spalte.ColumnName.Substring(2, spalte.ColumnName.Length - 2) + " like '%" + suche + "%'";
                        else if(spalte.ColumnName != "SummeBrutto")
                            ergebnis = ergebnis + "Umfrage." + spalte.ColumnName + " like '%" + suche + "%'";
                    }
                }
            }
            else
            {
                ergebnis = "Umfrage."+wo + " like '%" + suche + "%'";
            }
            

            return ergebnis;
        }



        /// <summary>
        /// Delivery search. K-prefixed columns map to Lieferanten, and A-prefixed and unprefixed
        /// columns map to Lieferungen.
        /// </summary>
        public static string GetSuchFilterSQLB(DataTable table, string suche, string wo, Dictionary<string, Suchfeld> felder)
        {
            if (suche == "")
            {
                return "";
            }

            suche = SqlText(suche);

            string ergebnis = "";

            Suchfeld feld;
            if (TryParseSuchFeld(wo, out feld))
            {
                Suchfeld suchfeld;
                foreach (DataColumn spalte in table.Columns)
                {
                    if (felder.TryGetValue(spalte.ColumnName, out suchfeld) && (feld == Suchfeld.Alle || feld == suchfeld))
                    {
                        if (ergebnis != "" & spalte.ColumnName != "SummeBrutto")
                            ergebnis += " OR ";

                        if (spalte.ColumnName.Substring(0, 1) == "K")
                            ergebnis = ergebnis + "Lieferanten." + spalte.ColumnName.Substring(1, spalte.ColumnName.Length - 1) + " like '%" + suche + "%'";
                        else if (spalte.ColumnName.Substring(0, 1) == "A")
                            ergebnis = ergebnis + "Lieferungen." + spalte.ColumnName.Substring(1, spalte.ColumnName.Length - 1) + " like '%" + suche + "%'";
                        else if (spalte.ColumnName != "SummeBrutto")
                            ergebnis = ergebnis + "Lieferungen." + spalte.ColumnName + " like '%" + suche + "%'";
                    }
                }
            }
            else
            {
                ergebnis = "Lieferungen." + wo + " like '%" + suche + "%'";
            }


            return ergebnis;
        }









        /// <summary>
        /// Quote search. K-prefixed columns map to Kunden, and A-prefixed and unprefixed columns
        /// map to Angebote.
        /// </summary>
        public static string GetSuchFilterSQLA(DataTable table, string suche, string wo, Dictionary<string, Suchfeld> felder)
        {
            if (suche == "")
            {
                return "";
            }

            suche = SqlText(suche);

            string ergebnis = "";

            Suchfeld feld;
            if (TryParseSuchFeld(wo, out feld))
            {
                Suchfeld suchfeld;
                foreach (DataColumn spalte in table.Columns)
                {
                    if (felder.TryGetValue(spalte.ColumnName, out suchfeld) && (feld == Suchfeld.Alle || feld == suchfeld))
                    {
                        if (ergebnis != "" & spalte.ColumnName != "SummeBrutto")
                            ergebnis += " OR ";

                        if (spalte.ColumnName.Substring(0, 1) == "K" )
                            ergebnis = ergebnis + "Kunden." + spalte.ColumnName.Substring(1, spalte.ColumnName.Length-1) + " like '%" + suche + "%'";
                        else if (spalte.ColumnName.Substring(0,1) == "A" )
                            ergebnis = ergebnis + "Angebote." + spalte.ColumnName.Substring(1, spalte.ColumnName.Length - 1) + " like '%" + suche + "%'";
                        else if(spalte.ColumnName != "SummeBrutto")
                            ergebnis = ergebnis + "Angebote." + spalte.ColumnName + " like '%" + suche + "%'";
                    }
                }
            }
            else
            {
                ergebnis = "Angebote."+wo + " like '%" + suche + "%'";
            }
            

            return ergebnis;
        }




        /// <summary>
        /// Delivery-note search. K-prefixed columns map to Kunden, and L-prefixed and unprefixed
        /// columns map to Lieferscheine.
        /// </summary>
        public static string GetSuchFilterSQLL(DataTable table, string suche, string wo, Dictionary<string, Suchfeld> felder)
        {
            if (suche == "")
            {
                return "";
            }

            suche = SqlText(suche);

            string ergebnis = "";

            Suchfeld feld;
            if (TryParseSuchFeld(wo, out feld))
            {
                Suchfeld suchfeld;
                foreach (DataColumn spalte in table.Columns)
                {
                    if (felder.TryGetValue(spalte.ColumnName, out suchfeld) && (feld == Suchfeld.Alle || feld == suchfeld))
                    {
                        if (ergebnis != "" & spalte.ColumnName != "SummeBrutto")
                            ergebnis += " OR ";

                        if (spalte.ColumnName.Substring(0, 1) == "K" )
                            ergebnis = ergebnis + "Kunden." + spalte.ColumnName.Substring(1, spalte.ColumnName.Length-1) + " like '%" + suche + "%'";
                        else if (spalte.ColumnName.Substring(0,1) == "L" )
                            ergebnis = ergebnis + "Lieferscheine." + spalte.ColumnName.Substring(1, spalte.ColumnName.Length-1) + " like '%" + suche + "%'";
                        else if(spalte.ColumnName != "SummeBrutto")
                            ergebnis = ergebnis + "Lieferscheine." + spalte.ColumnName + " like '%" + suche + "%'";
                    }
                }
            }
            else
            {
                ergebnis = "Lieferscheine."+wo + " like '%" + suche + "%'";
            }
            

            return ergebnis;
        }


        /// <summary>
        /// Production-order search. K-prefixed columns map to Kunden, and L-prefixed and unprefixed
        /// columns map to Fertigungsauftrag.
        /// </summary>
        public static string GetSuchFilterSQLf(DataTable table, string suche, string wo, Dictionary<string, Suchfeld> felder)
        {
            if (suche == "")
            {
                return "";
            }

            suche = SqlText(suche);

            string ergebnis = "";

            Suchfeld feld;
            if (TryParseSuchFeld(wo, out feld))
            {
                Suchfeld suchfeld;
                foreach (DataColumn spalte in table.Columns)
                {
                    if (felder.TryGetValue(spalte.ColumnName, out suchfeld) && (feld == Suchfeld.Alle || feld == suchfeld))
                    {
                        if (ergebnis != "" & spalte.ColumnName != "SummeBrutto")
                            ergebnis += " OR ";

                        if (spalte.ColumnName.Substring(0, 1) == "K" )
                            ergebnis = ergebnis + "Kunden." + spalte.ColumnName.Substring(1, spalte.ColumnName.Length-1) + " like '%" + suche + "%'";
                        else if (spalte.ColumnName.Substring(0,1) == "L" )
                            ergebnis = ergebnis + "Fertigungsauftrag." + spalte.ColumnName.Substring(1, spalte.ColumnName.Length-1) + " like '%" + suche + "%'";
                        else if(spalte.ColumnName != "SummeBrutto")
                            ergebnis = ergebnis + "Fertigungsauftrag." + spalte.ColumnName + " like '%" + suche + "%'";
                    }
                }
            }
            else
            {
                ergebnis = "Fertigungsauftrag."+wo + " like '%" + suche + "%'";
            }


            return ergebnis;
        }




        /// <summary>
        /// Customer search. Every column is qualified by Kunden, and name clauses on alias `a` are
        /// added, plus optional clauses that depend on settings. The query must therefore provide
        /// an alias `a` with nachname and vorname.
        /// </summary>
        public static string GetSuchFilterSQLK(DataTable table, string suche, string wo, Dictionary<string, Suchfeld> felder)
        {
            if (suche == "")
            {
                return "";
            }

            suche = SqlText(suche);

            string ergebnis = "";

            Suchfeld feld;
            if (TryParseSuchFeld(wo, out feld))
            {
                Suchfeld suchfeld;
                foreach (DataColumn spalte in table.Columns)
                {
                    if (felder.TryGetValue(spalte.ColumnName, out suchfeld) && (feld == Suchfeld.Alle || feld == suchfeld))
                    {
                        // The RF column never gets a normal clause; it is handled only by the
                        // replacement below.
                        if (spalte.ColumnName != "RF")
                        {
                            if (ergebnis != "" & spalte.ColumnName != "SummeBrutto")
                                ergebnis += " OR ";

                            if (spalte.ColumnName.Substring(0, 1) == "K." )
                                ergebnis = ergebnis + "Kunden." + spalte.ColumnName.Substring(1, spalte.ColumnName.Length-1) + " like '%" + suche + "%'";
                            else if (spalte.ColumnName.Substring(0,1) == "L" )
                                ergebnis = ergebnis + "Kunden." + spalte.ColumnName.Substring(1, spalte.ColumnName.Length - 1) + " like '%" + suche + "%'";
                            else if (spalte.ColumnName != "SummeBrutto")
                                ergebnis = ergebnis + "Kunden." + spalte.ColumnName + " like '%" + suche + "%'";
                        }

                        // When the RF category is searched, everything built so far is discarded
                        // and only the Fax2 clause is kept. Because this runs inside the loop, a
                        // later matching column can still append to it.
                        if (spalte.ColumnName.Substring(0, 2) == "RF" && feld == Suchfeld.RF)
                            ergebnis = " Kunden.Fax2  like '%" + suche + "%'";
                    }
                }
            }
            else
            {
                ergebnis = "Kunden."+wo + " like '%" + suche + "%'";
            }



            // If no column produced a clause, the name search on `a` is the whole filter;
            // otherwise it is appended with OR.
            if (ergebnis == "")
                ergebnis = "   a.nachname like '%" + suche + "%' or a.vorname like '%" + suche + "%'";
            else
            {
                // For the RF category the name clauses are left out, so the Fax2 search stays
                // alone. After a failed parse, feld is Alle, so the name clauses are added.
                if (feld.ToString() != "RF")
                    ergebnis = ergebnis + " or  a.nachname like '%" + suche + "%' or a.vorname like '%" + suche + "%'";
            }

            // These clauses are appended after the name clauses regardless of category, including
            // RF, so the query must join Tierstamm when the rvs1 setting has this value.
            if (Settings.Default.rvs1 == "rvs_selneren")
                ergebnis = ergebnis + " or Tierstamm.Tiername  like '%" + suche + "%'";

            // With Grosstiere set, the customer number is also matched as a substring, for example
            // "12" matches number 4120.
            if (Settings.Default.Grosstiere)            
                ergebnis = ergebnis + " or Kunden.kundennummer   like '%" + suche + "%'";
            


           

       
           

            return ergebnis;
        }




        /// <summary>
        /// Supplier search. Every column, prefixed or not, is qualified by Lieferanten, and
        /// L-prefixed names lose their first character.
        /// </summary>
        public static string GetSuchFilterSQLLl(DataTable table, string suche, string wo, Dictionary<string, Suchfeld> felder)
        {
            if (suche == "")
            {
                return "";
            }

            suche = SqlText(suche);

            string ergebnis = "";

            Suchfeld feld;
            if (TryParseSuchFeld(wo, out feld))
            {
                Suchfeld suchfeld;
                foreach (DataColumn spalte in table.Columns)
                {
                    if (felder.TryGetValue(spalte.ColumnName, out suchfeld) && (feld == Suchfeld.Alle || feld == suchfeld))
                    {
                        if (ergebnis != "" & spalte.ColumnName != "SummeBrutto")
                            ergebnis += " OR ";

                        if (spalte.ColumnName.Substring(0, 1) == "K." )
                            ergebnis = ergebnis + "Lieferanten." + spalte.ColumnName.Substring(1, spalte.ColumnName.Length-1) + " like '%" + suche + "%'";
                        else if (spalte.ColumnName.Substring(0,1) == "L" )
                            ergebnis = ergebnis + "Lieferanten." + spalte.ColumnName.Substring(1, spalte.ColumnName.Length-1) + " like '%" + suche + "%'";
                        else if(spalte.ColumnName != "SummeBrutto")
                            ergebnis = ergebnis + "Lieferanten." + spalte.ColumnName + " like '%" + suche + "%'";
                    }
                }
            }
            else
            {
                ergebnis = "Lieferanten."+wo + " like '%" + suche + "%'";
            }
            

            return ergebnis;
        }




        /// <summary>
        /// Employee search. K-prefixed and L-prefixed names lose their first character, and all
        /// columns are qualified by Mitarbeiter.
        /// </summary>
        public static string GetSuchFilterSQLM(DataTable table, string suche, string wo, Dictionary<string, Suchfeld> felder)
        {
            if (suche == "")
            {
                return "";
            }

            suche = SqlText(suche);

            string ergebnis = "";

            Suchfeld feld;
            if (TryParseSuchFeld(wo, out feld))
            {
                Suchfeld suchfeld;
                foreach (DataColumn spalte in table.Columns)
                {
                    if (felder.TryGetValue(spalte.ColumnName, out suchfeld) && (feld == Suchfeld.Alle || feld == suchfeld))
                    {
                        if (ergebnis != "" & spalte.ColumnName != "SummeBrutto")
                            ergebnis += " OR ";

                        if (spalte.ColumnName.Substring(0, 1) == "K")
                            ergebnis = ergebnis + "Mitarbeiter." + spalte.ColumnName.Substring(1, spalte.ColumnName.Length - 1) + " like '%" + suche + "%'";
                        else if (spalte.ColumnName.Substring(0, 1) == "L")
                            ergebnis = ergebnis + "Mitarbeiter." + spalte.ColumnName.Substring(1, spalte.ColumnName.Length - 1) + " like '%" + suche + "%'";
                        else if (spalte.ColumnName != "SummeBrutto")
                            ergebnis = ergebnis + "Mitarbeiter." + spalte.ColumnName + " like '%" + suche + "%'";
                    }
                }
            }
            else
            {
                ergebnis = "Mitarbeiter." + wo + " like '%" + suche + "%'";
            }


            return ergebnis;
        }











        /// <summary>
        /// Builds a DataColumn expression, such as for DataView.RowFilter, instead of SQL. Every
        /// matching column is converted to text, so numbers and dates are also searched by
        /// substring. SummeBrutto is not excluded here, and no prefix mapping applies.
        /// </summary>
        public static string GetSuchFilter(DataTable table, string suche, string wo, Dictionary<string, Suchfeld> felder)
        {
            if (suche == "")
            {
                return "";
            }

            suche = SqlText(suche);

            string ergebnis = "";

            Suchfeld feld;
            if (TryParseSuchFeld(wo, out feld))
            {
                Suchfeld suchfeld;
                foreach (DataColumn spalte in table.Columns)
                {
                    if (felder.TryGetValue(spalte.ColumnName, out suchfeld) && (feld == Suchfeld.Alle || feld == suchfeld))
                    {
                        if (ergebnis != "")
                            ergebnis += " OR ";
                        // Converting to System.String lets LIKE run on columns of any type. With
                        // two matches the result is "Convert(A, System.String) like '%x%' OR
                        // Convert(B, System.String) like '%x%'".
                        ergebnis = ergebnis + "Convert(" + spalte.ColumnName + ", System.String) like '%" + suche + "%'";
                    }
                }
            }
            else
            {
                // The default for a raw column is a substring match; the loop below may swap it
                // for a numeric comparison.
                ergebnis = "Convert(" + wo + ", System.String) like '%" + suche + "%'";
                double zahl;
                foreach (DataColumn spalte in table.Columns)
                {
                    // The numeric form is used only when the column named `wo` is of type double
                    // and the term parses with the invariant culture, allowing a sign and a
                    // decimal point. For example, "12.5" parses, while "1,5" and "1e3" do not and
                    // keep the text match.
                    if (spalte.ColumnName == wo && Convert.ToString(spalte.DataType) == "System.Double" && double.TryParse(suche, NumberStyles.AllowLeadingSign | NumberStyles.AllowDecimalPoint, CultureInfo.InvariantCulture, out zahl))
                    {
                        // For example, term "12.5" on column Preis gives "Convert(Preis,
                        // System.Double ) <=12.5", which keeps the rows whose value is at most the
                        // term.
                        ergebnis = "Convert(" + spalte.ColumnName + ", System.Double ) <=" + suche ?? "";
                    }
                }
            }
            

            return ergebnis;
        }

        /// <summary>
        /// Returns an empty string when `wo` names a Suchfeld category. For a raw column, it
        /// returns the name of the last column of type decimal in the table, or the LIKE expression
        /// on `wo` if there is none. Unlike the other methods, it does not pass the term through
        /// SqlText.
        /// </summary>
        public static string GetSuch(DataTable table, string suche, string wo, Dictionary<string, Suchfeld> felder)
        {
            if (suche == "")
            {
                return "";
            }

            string ergebnis = "";

            Suchfeld feld;
            if (TryParseSuchFeld(wo, out feld))
            {
                Suchfeld suchfeld;
                foreach (DataColumn spalte in table.Columns)
                {
                    if (felder.TryGetValue(spalte.ColumnName, out suchfeld) && (feld == Suchfeld.Alle || feld == suchfeld))
                    {
                        // Each match resets the result to empty, so this branch returns ""
                        // whatever the columns are.
                        ergebnis ="";
                    }
                }
            }
            else
            {

                ergebnis = "Convert(" + wo + ", System.String) like '%" + suche + "%'";
                foreach (DataColumn spalte in table.Columns)
                {
                   
                    // The loop keeps overwriting the result, so the last decimal column in column
                    // order wins.
                    if (Convert.ToString(spalte.DataType) == "System.Decimal") 
                    {
                        ergebnis = spalte.ColumnName;
                    }
                }
            }


            return ergebnis;
        }

        /// <summary>
        /// Parses `text` as a Suchfeld name. It returns false and sets feld to Alle when parsing
        /// throws, which happens for null, empty or unknown text. Enum.Parse is case-sensitive
        /// here, and it also accepts numeric strings such as "3", which succeed even when no member
        /// has that value.
        /// </summary>
        public static bool TryParseSuchFeld(string text, out Suchfeld feld)
        {
            try
            {
                // Because "Alle" itself parses successfully, callers must use the return value,
                // not feld, to tell a real Alle from a failed parse.
                feld = (Suchfeld)Enum.Parse(typeof(Suchfeld), text);
                return true;
            }
            catch (Exception )
            {
                // An out parameter must be assigned before returning, so Alle serves as the
                // fallback value.
                feld = Suchfeld.Alle;
                return false;
            }
        }

        /// <summary>
        /// Doubles every single quote so the term stays inside a '...' literal, for example O'Brien
        /// becomes O''Brien. Null is returned unchanged.
        /// </summary>
        private static string SqlText(string text)
        {
            if (text == null)
                return null;
            return text.Replace("'", "''");
        }
    }
}
