/*
 * Copies records from a Firebird database, whose file paths come from an ini file, into a second
 * database reached through DBAccess, and produces receipts for the copied cash entries. Each
 * handler opens its own Firebird connection and transaction, reads rows and turns each row into
 * SQL text for DBAccess.StatusSp. Copied treatment and cash rows are marked in the source by
 * setting weldator to 1. beh nests posbeh and kasbeh for each treatment it copies.
 * toolStripButton6 prints the receipts that KassaMonatJahr1 asks for, then signs each cash group
 * through Beleg. The constructor must fill pfad and pfadr, and handlers share the imo, fort and
 * nnrrid fields.
 */
using System;
using System.Drawing;
using System.Data;
using System.Windows.Forms;
using System.IO;
using TeldaTec.Logik;
using Application = System.Windows.Forms.Application;
using System.Security.Cryptography;
using System.Text;
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;
using System.IO.Compression;
using System.Web;
using FirebirdSql.Data.FirebirdClient;

using Ini;





namespace TeldaTec.Win.Tierarzt
{
    public partial class Weldator_Abgleich : Form
    {
        /// <summary>
        /// pfad is the Firebird database path used by most handlers; pfadr is used only by
        /// toolStripButton3. Both stay null when the ini file is missing, so connection strings
        /// then end without a database path.
        /// </summary>
        string pfad, pfadr, nr;
        /// <summary>
        /// Holds the latest query result bound to a grid; each handler overwrites it.
        /// </summary>
        DataTable imo;
        /// <summary>
        /// Progress window shared by the handlers; it is recreated whenever it is null or already
        /// disposed, because closing it disposes it.
        /// </summary>
        Fortschritt fort;
        /// <summary>
        /// NR of the first treatment row read by the current beh call; beh resets it at its start,
        /// and empty afterwards means no row matched.
        /// </summary>
        string nnrrid = "";
        public Weldator_Abgleich()
        {
            InitializeComponent();
            // The paths are read only when the ini file exists; otherwise the constructor leaves
            // them unset.
            if (File.Exists("c://Alrevan//RVS//Datei.ini"))
            {
                Ini.IniFile ini = new IniFile("c://Alrevan//RVS//Datei.ini");
                pfad = ini.IniReadValue("Weldator", "Pfad");
                pfadr = ini.IniReadValue("Weldator", "Pfadr");
            }
        }
        /// <summary>
        /// Builds a quoted, comma-separated list of the first anzahl columns of the current row,
        /// appends it after the prefix s to a text log and passes the same text to
        /// DBAccess.StatusSp. For s "[dbo].[x]" and values 12 and O'Neil with anzahl 2, the text
        /// becomes [dbo].[x] '12','O´Neil'. Commas become dots and apostrophes become ´ so a value
        /// cannot end its quoted literal. Any exception, such as anzahl exceeding the field count,
        /// is swallowed, and that row is then neither logged nor sent.
        /// </summary>
        void logspeichern(FbDataReader dr, int anzahl, string s)
        {
            try
            {
                String ss="";
                try
                {
                    ss = "";
                    // The leading quote comes from the first value and the closing quote is added
                    // at the write, so anzahl 0 produces just the prefix followed by a lone quote.
                    for (int i = 0; i <= anzahl - 1; i++)
                    {
                        if (ss == "")
                            ss = "'" + Convert.ToString(dr[i]).Replace(",", ".").Replace("'", "´");
                        else
                            ss = ss + "','" + Convert.ToString(dr[i]).Replace(",", ".").Replace("'", "´");
                    }
                    // The log file is opened in append mode and closed again for each row.
                    StreamWriter w = new StreamWriter(@"c:\\Alrevan\\ti.txt", true);
                    w.WriteLine(s + " " + ss + "'");
                    w.Close();
                    DBAccess.StatusSp(s + " " + ss + "'");
                }
            catch { }
        }
        catch (Exception) { }
    }
    /// <summary>
    /// Reads every betrieb row and sends it to bovikundeneinsp through logspeichern. The Ja flags
    /// become 1 and anything else 0, and BANK becomes 3 for BAR, 68 for Einzug and 10 otherwise.
    /// The select lists exactly the 18 columns passed as anzahl.
    /// </summary>
    private void toolStripButton1_Click(object sender, EventArgs e) {
        try
        {
            FbConnection gh = new FbConnection("Server=127.0.0.1;User=SYSDBA;Password=masterkey;Database=" + pfad);
            gh.Open();
            string brnr = "", min = "", max = "", text = "";
            FbTransaction dbTransaction = gh.BeginTransaction();
            String ux = " select BETRIEBSNUMMER, MANDANTEN, HOFNAME, STRASSE, PLZ, ORT, TEL, HANDY, case when  GMON ='Ja' then 1 else 0 end as gmon,  case when BANK ='BAR' then 3 when bank ='Einzug' then 68 else 10 end  as e, case when  TGD ='Ja' then 1 else 0 end as TGD,  case when AMA ='Ja' then 1 else 0 end as AMA,  ATU, EMAILRECHNUNG, KELBA, BIC, IBAN ,ver  from betrieb  ";
            FbCommand mysqlCommand = new FbCommand(ux, gh, dbTransaction);                                    
            FbDataReader fbDataReader = mysqlCommand.ExecuteReader();
            while (fbDataReader.Read())
            {
                logspeichern(fbDataReader, 18, "[dbo].[bovikundeneinsp]");
            }
            fbDataReader.Close();                                    
            // The transaction only wraps the read; this handler changes nothing in Firebird.
            dbTransaction.Commit();  
          gh.Close();
        }
        catch (Exception ex) { this.Text = ex.Message; }
    }

    /// <summary>
    /// Sends every article with non-empty TEXT to boviartikelneinsp through logspeichern. MWST
    /// codes 2 and 4 become 10, 3 and 5 become 20, 6 and 7 become 13, and any other code becomes 0.
    /// A missing MINDESTBESTAND becomes 1. art maps to 1, 2 or 3, with unlisted values giving null.
    /// A MENGE of 0 gives 0, and any other value, null included, gives 1. The select has the 27
    /// columns passed as anzahl.
    /// </summary>
    private void toolStripButton2_Click(object sender, EventArgs e)
    {
        try
        {
            FbConnection gh = new FbConnection("Server=127.0.0.1;User=SYSDBA;Password=masterkey;Database=" + pfad);
            gh.Open();
            string brnr = "", min = "", max = "", text = "";
            FbTransaction dbTransaction = gh.BeginTransaction();
            String ux = " select NR, TEXT  , case when MWST= 2 then 10 when MWST = 4 then 10   when MWST = 3 then 20 when MWST = 5 then 20       when MWST = 6 then 13   when MWST = 7 then 13  else 0 end,0 " +
                ",case when MINDESTBESTAND is null then 1 else MINDESTBESTAND end , " +
                " case when art = 'Einzel Artikel' then 1  when art = 'Behandlung' then 2  when art = 'Belegung' then 3  end , " +
                " case when  AAA = 'Ja' then 1 else 0 end ,BEMERKUNG,VERABREICHUNG ,ANLEITUNG,Pharma,case when A_ART  ='Ja' then 1 else 0 end   " +
                "  ,FW,MW,SFW,PFW,ZFW,DI,DINR,case when art = 'Belegung' then PREISVK else preisvk10 end,TGP10, EINHEIT,Abgabe, case when  anti = 'Ja' then  1 else 0 end,CHARGE,case when  ohr = 'Ja' then 1 else 0 end,case when menge =0 then 0 else 1 end  " +
                "from MEDIKAMENTE where text <> '' and TEXT is not null ";
            FbCommand mysqlCommand = new FbCommand(ux, gh, dbTransaction);
            FbDataReader fbDataReader = mysqlCommand.ExecuteReader();
            while (fbDataReader.Read())
            {
                logspeichern(fbDataReader, 27, "[dbo].[boviartikelneinsp]");
            }
            fbDataReader.Close();
            dbTransaction.Commit();
            gh.Close();
        }
        catch (Exception ex) { this.Text = ex.Message; }
    }

    /// <summary>
    /// Reads cattle from the pfadr database and sends them to bovirindereinsp. A RASSE listed in
    /// the case becomes a two-digit string, for example 68 becomes '57'; unlisted codes give null,
    /// which logspeichern writes as an empty quoted value. Missing parent ear tags become empty
    /// strings through coalesce.
    /// </summary>
    private void toolStripButton3_Click(object sender, EventArgs e)
    {
        try
        {
            FbConnection gh = new FbConnection("Server=127.0.0.1;User=SYSDBA;Password=masterkey;Database=" + pfadr);
            gh.Open();
            string brnr = "", min = "", max = "", text = "";
            FbTransaction dbTransaction = gh.BeginTransaction();
            String ux = "SELECT  BETRIEBSNUMMER  ,OHRMARKENNUMMER  ,GEB_DATUM    ,NAME  ,LAKTATIONEN " +
                ",GESCHLECHT  ,case when RASSE = 11 then '01' " +
                                          "when RASSE = 10 then '02' when RASSE = 15 then '08'" +
                                          "when RASSE= 68 then '57' when RASSE = 8 then '03' " +
                                          "when RASSE = 20 then '09' end   ,coalesce(omutter , '' ) as omutter " +
                                          " ,coalesce(ovater , '' ) as ovater" +
                                          " FROM RINDER";
            FbCommand mysqlCommand = new FbCommand(ux, gh, dbTransaction);
            FbDataReader fbDataReader = mysqlCommand.ExecuteReader();
            while (fbDataReader.Read())
            {
                logspeichern(fbDataReader, 9, "[dbo].[bovirindereinsp]");
            }
            fbDataReader.Close();
            dbTransaction.Commit();
            gh.Close();
        }
        catch (Exception ex) { this.Text = ex.Message; }
    }

    /// <summary>
    /// Empties the target behandlung, POSBEH and kassier tables and copies unmarked cash rows
    /// through kasbeh. It then shows cash totals grouped per receipt in the grid.
    /// </summary>
    private void toolStripButton5_Click(object sender, EventArgs e)
    {
        string  sqll = "";
        // kasbeh only picks source rows whose weldator is still null, so rows marked by earlier
        // runs are not copied back after this delete.
        DBAccess.StatusSp(" delete from behandlung ;delete from POSBEH ;delete from kassier ;");
        if (fort == null || fort.IsDisposed)
        {
            fort = new Fortschritt(1.ToString(), Convert.ToString(2), "Bar Rechnungen import");
            Application.DoEvents();
        }
        // The progress window is shown and closed at once, before the copy starts.
        fort.Show();
        fort.Close();
        kasbeh("");
        int z = 0,e1=0;

        Int64 rnr = 0;
        Bitmap bcimage = new Bitmap(10, 10);

        double MTdbl = 0;
        double MTdbl10 = 0;

        double MTdbl20 = 0;
        double MTdbl13 = 0;


        // Groups target KASSIER rows by date, b, Tierarzt and tim. The date (format 104) and tim
        // are joined into one datetime. M1+M3, M2+M4 and M6+M7 are summed as the three tax totals
        // and BETRAG as mwst00. Receipts already listed in bezahlt are left out, as are rows with
        // Mit equal to 3 or Mit of 10 and above.
        imo = DBAccess.Abfragetable("SELECT Cast(CONVERT(CHAR(10),k.datum,104) +' '+ cast(tim as nvarchar(8)) as datetime) as datum,b,0 as bb " +
              "  ,sum([M1]+M3) as mwst10" +
              "  ,sum([M2]+M4) as mwst20,sum([M6]+M7) as mwst13,sum(BETRAG) as mwst00,s.id as TIERARZT " +
              " FROM [rvs_Weldator].[dbo].[KASSIER] k  " +
              "  left outer join [dbo].[Sachbearbeiter] s on Emailbcc = TIERARZT  " +
              "  where Mit <> 3 and MIT < 10  and k.datum > '31.12.2018' " +
               " and k.b not in ( select rechnungid from bezahlt)  " +
              "  group by  k.[DATUM],b,Tierarzt,tim,s.id  " +
              "  order by datum");
        dataGridView1.DataSource = imo;
    }

    /// <summary>
    /// Turns a value into an SQL literal by doubling apostrophes and quoting it; an empty string
    /// becomes the unquoted keyword Null. "O'Neil" gives 'O''Neil'. Database nulls arrive here as
    /// empty strings, so they also become Null, and so do genuinely empty texts.
    /// </summary>
    private string nullg(string h) {
        h = h.Replace("'", "''");
        if (h == "")
            return "Null";
        else
            return "'" + h + "'";
    }
    /// <summary>
    /// Copies every source KASSIER row after the cutoff whose weldator is null. Column names come
    /// from the reader in brackets, and values go through nullg. Each copied row is marked with
    /// weldator = 1 in the same transaction, so the marks persist only when the commit after the
    /// loop is reached.
    /// </summary>
    private void kasbeh(string nr) {
        try
        {
            FbConnection gh = new FbConnection("Server=127.0.0.1;User=SYSDBA;Password=masterkey;Database=" + pfad);
            gh.Open();
            string brnr = "", min = "", max = "", text = "";
            FbTransaction dbTransaction = gh.BeginTransaction();
            String ux = " select *      FROM KASSIER k  where weldator is null and  datum > '31.1.2020'  ";
            FbCommand mysqlCommand = new FbCommand(ux, gh, dbTransaction);
            FbDataReader fbDataReader = mysqlCommand.ExecuteReader();
            string kassiernr = "";
            string vv = "";
            while (fbDataReader.Read())
            {
                string z = "";
                vv = " ";
                for (int i = 0; i < fbDataReader.FieldCount; i++)
                {
                    // Assumes the first column is the row's NR, because that value is used for the
                    // update below.
                    kassiernr = fbDataReader[0].ToString();
                    if (z == "")
                        z = "[" + fbDataReader.GetName(i) + "]";
                    else
                        z = z + ",[" + fbDataReader.GetName(i) + "]";                   
                    // Decimal commas become dots before quoting, so 12,50 is sent as 12.50; commas
                    // inside texts are changed as well.
                    vv += nullg(fbDataReader[i].ToString().Replace(",", "."));
                    if (i < fbDataReader.FieldCount - 1)
                        vv += ",";
                }
                vv = " Insert into [dbo].[KASSIER](" + z + ") values ( " + vv + ")";
                DBAccess.StatusSp(vv);
                // The update runs on the same connection and transaction while the reader is still
                // open.
                string as1 = " update kassier set weldator = 1 where nr = @nr";
                FbCommand mysqlCommand1 = new FbCommand(as1, gh, dbTransaction);
                mysqlCommand1.Parameters.Add("@nr", kassiernr);
                mysqlCommand1.ExecuteNonQuery();
            }
            fbDataReader.Close();
            dbTransaction.Commit();
            gh.Close();
        }
        catch (Exception ex) { this.Text = ex.Message; }
    }

    /// <summary>
    /// Appends sqll as a WHERE condition, copies each matching treatment after the cutoff in date
    /// order, copies its positions and cash rows, and marks it with weldator = 1. Then, if any row
    /// was read: with eins set, it calls bovibehaneinsp (art true) or bovibehaneinspauftrag (art
    /// false) with the first NR; without eins, it reloads the grid. Example: toolStripButton7
    /// passes " preis = bezahlt ", true, true, so the query ends in where preis = bezahlt and datum
    /// &gt; cutoff.
    /// </summary>
    private void beh(string sqll,bool art,bool eins) {
        string sqlx = "";
        nnrrid = "";
        try
        {
            FbConnection gh = new FbConnection("Server=127.0.0.1;User=SYSDBA;Password=masterkey;Database=" + pfad);
            gh.Open();
            string brnr = "", min = "", max = "", text = "";
            FbTransaction dbTransaction = gh.BeginTransaction();
            string n = "";
            String ux = " select * from behandlung where " + sqll+ " and datum >'31.1.2020' order by datum ";
            FbCommand mysqlCommand = new FbCommand(ux, gh, dbTransaction);
            FbDataReader fbDataReader = mysqlCommand.ExecuteReader();
            while (fbDataReader.Read())
            {
                string z = "";
                sqlx = "";
                // Keeps only the first row's NR, which the stored procedure call after the loop
                // receives.
                if(nnrrid =="")
                 nnrrid = fbDataReader[0].ToString();
                n = fbDataReader[0].ToString();
                sqlx = " ";
                z = "";
                for (int i = 0; i < fbDataReader.FieldCount; i++)
                {
                    if (z == "")
                        z = "[" + fbDataReader.GetName(i) + "]";
                    else
                        z = z + ",[" + fbDataReader.GetName(i) + "]";  
                    sqlx += nullg(fbDataReader[i].ToString().Replace(",", "."));
                    if (i < fbDataReader.FieldCount - 1)
                        sqlx += ",";
                }
                DBAccess.StatusSp(" Insert into behandlung(" + z + ") values ( " + sqlx + ")");
                // posbeh and kasbeh each open their own connection and transaction for every
                // treatment row.
                posbeh(n);
                kasbeh(n);
                string as1 = " update behandlung set weldator = 1 where nr = @nr";
                FbCommand mysqlCommand1 = new FbCommand(as1, gh, dbTransaction);
                mysqlCommand1.Parameters.Add("@nr", n);
                mysqlCommand1.ExecuteNonQuery();
            }
            fbDataReader.Close();
            dbTransaction.Commit();
            gh.Close();
            // An empty nnrrid means no treatment matched, so neither the procedure call nor the
            // grid reload happens.
            if (nnrrid != "")
            {
                if (eins)
                {
                    if (art)
                        sqlx = "  [dbo].[bovibehaneinsp] " + nnrrid;
                    else
                        sqlx = "  [dbo].[bovibehaneinspauftrag] " + nnrrid;
                    DBAccess.StatusSp(sqlx);
                }
                else
                {


                    imo = DBAccess.Abfragetable("SELECT  NR,name1,strasse,[DATUM] ,[ZEIT]  ,[ZAHLUNGSART] ,[PREIS]  ,[BEZAHLT]  ,[TIERARZT] ,Nachname  ,[LFBIS] ,[TNAME] FROM [rvs_Weldator].[dbo].[BEHANDLUNG]" +
                                                    " left outer join kunden k on kundennummer = lfbis left outer join Sachbearbeiter s on s.Emailbcc = tierarzt" +
                                                    " order by TIERARZT,datum,zeit");
                    dataGridView1.DataSource = imo;
                }
            }
        }
        catch (Exception ex) { this.Text = ex.Message; } 
    }
    /// <summary>
    /// Copies all positions whose BE equals the given treatment NR into the target POSBEH. MWST
    /// codes are mapped as for articles, 2 and 4 to 10, 3 and 5 to 20, and 6 and 7 to 13. Position
    /// rows are not marked in the source.
    /// </summary>
    private void posbeh(string nr)
    {
        try
        {
            FbConnection gh = new FbConnection("Server=127.0.0.1;User=SYSDBA;Password=masterkey;Database=" + pfad);
            gh.Open();
            string brnr = "", min = "", max = "", text = "";
            FbTransaction dbTransaction = gh.BeginTransaction();
            String ux = " select NR  ,BE    ,MEDI  ,DOSIS,MENG ,PREIS ,PRE  ,DI ,MTEXT ,ART " +
                   " ,case when MWST  = 2 then 10" +
                    " when MWST  = 4 then 10" +
                    " when MWST  = 3 then 20" +
                    " when MWST  = 5 then 20 " +
                    " when MWST  = 6 then 13 " +
                    " when MWST  = 7 then 13 " +
                    " else 0 end as mwst  " +
                    " ,CARGE   ,FW  ,MW  ,EINHEIT ,ANLEITUNG ,RE ,VERABREICHUNG ,BEH,MDAUER from POSBEH where be = @nr";
            FbCommand mysqlCommand = new FbCommand(ux, gh, dbTransaction);
            mysqlCommand.Parameters.Add("@nr", nr);
            FbDataReader fbDataReader = mysqlCommand.ExecuteReader();
            while (fbDataReader.Read())
            {
                string sqlx = "";
                string z = "";
                sqlx = " ";
                for (int i = 0; i < fbDataReader.FieldCount; i++)
                {
                    if (z == "")
                        z = "[" + fbDataReader.GetName(i) + "]";
                    else
                        z = z + ",[" + fbDataReader.GetName(i) + "]";  
                    sqlx += nullg(fbDataReader[i].ToString().Replace(",", "."));
                    if (i < fbDataReader.FieldCount - 1)
                        sqlx += ",";
                }
                DBAccess.StatusSp(" Insert into POSBEH(" + z + ") values ( " + sqlx + ")");
            }
            fbDataReader.Close();
            dbTransaction.Commit();
            gh.Close();
        }
        catch (Exception ex) { this.Text = ex.Message; }
    }






    /// <summary>
    /// Copies every Kassier row with verbuchtk null and mit = 1 into the target. No source row is
    /// marked, so each call copies the same rows again; toolStripButton10 empties the target
    /// kassier table before calling it.
    /// </summary>
    private void kasbehmit(string nr)//überzählige einmal Belege
    {
        try
        {
            FbConnection gh = new FbConnection("Server=127.0.0.1;User=SYSDBA;Password=masterkey;Database=" + pfad);
            gh.Open();
            string brnr = "", min = "", max = "", text = "";
            FbTransaction dbTransaction = gh.BeginTransaction();
            String ux = " select * from Kassier where verbuchtk is null  and mit = 1 ";
            FbCommand mysqlCommand = new FbCommand(ux, gh, dbTransaction);
            FbDataReader fbDataReader = mysqlCommand.ExecuteReader();
            string sqlx = "";
            while (fbDataReader.Read())
            {
                string z = "";
                sqlx = " ";
                for (int i = 0; i < fbDataReader.FieldCount; i++)
                {
                    if (z == "")
                        z = "[" + fbDataReader.GetName(i) + "]";
                    else
                        z = z + ",[" + fbDataReader.GetName(i) + "]";  
                    sqlx += nullg(fbDataReader[i].ToString().Replace(",", "."));
                    if (i < fbDataReader.FieldCount - 1)
                        sqlx += ",";
                }
                DBAccess.StatusSp(" Insert into [dbo].[KASSIER](" + z + ") values ( " + sqlx + ")");
            }
            fbDataReader.Close();
            dbTransaction.Commit();
            gh.Close();
        }
        catch (Exception ex) { this.Text = ex.Message; }
    }
    private void Weldator_Abgleich_Shown(object sender, EventArgs e)
    {
    }
    
    /// <summary>
    /// Walks the unpaid cash groups and, for each one, first lets KassaMonatJahr1 report missing
    /// receipts. The loop below prints them until the result is no longer negative. Groups with a
    /// positive b then get their receipt number written to bezahlt and are signed through Beleg
    /// with their tax totals. The grid finally shows the target treatments.
    /// </summary>
    private void toolStripButton6_Click(object sender, EventArgs e)
    {
        int z = 0, e1 = 0;
        Int64 rnr = 0;
        string b = "";
        Bitmap bcimage = new Bitmap(10, 10);
        string MT = "229";
        string pTNA = "Auto1";
        long pre10 = 0;
        string aufber = "";
        long ahnr = 0;
        double MTdbl = 0;
        double MTdbl10 = 0;
        double MTdbl20 = 0;
        double MTdbl13 = 0;
        imo = DBAccess.Abfragetable("SELECT Cast(CONVERT(CHAR(10),k.datum,104) +' '+ cast(tim as nvarchar(8)) as datetime) as datum,b,0 as bb " +
                 "  ,sum([M1]+M3) as mwst10" +
                 "  ,sum([M2]+M4) as mwst20,sum([M6]+M7) as mwst13,sum(BETRAG) as mwst00,s.id as TIERARZT " +
                 " FROM [rvs_Weldator].[dbo].[KASSIER] k  " +
                 "  left outer join [dbo].[Sachbearbeiter] s on Emailbcc = TIERARZT  " +
                 "  where Mit <> 3 and MIT < 10  and k.datum > '31.12.2019' " +
                  " and k.b not in ( select rechnungid from bezahlt)  " +
                 "  group by  k.[DATUM],b,Tierarzt,tim,s.id  " +
                 "  order by datum");
        z = imo.Rows.Count;
      
        foreach (DataRow dr in imo.Rows)
        {

            // The call text is also appended to a timelog file each time.
            pre10 = DBAccess.SQLEx("[dbo].[KassaMonatJahr1] " + MT + ",'" + Convert.ToString(dr["DATUM"]) + "'");
            StreamWriter sw = new StreamWriter(@"c:\\Alrevan\\timelog.txt", true);
            sw.WriteLine("[dbo].[KassaMonatJahr1] " + MT + ",'" + Convert.ToString(dr["DATUM"]) + "'");
            sw.Close();
            // The loop is entered only for a negative result and re-asks KassaMonatJahr1 after
            // each printed receipt.
            if (pre10 < 0)
                do
                {
                    // -1 asks for a zero monthly receipt, which is created through
                    // KassabonerstellenNullerbeleg1 and printed.
                    if (pre10 == -1)
                    {
                        ahnr = DBAccess.Artikelneu("[dbo].[KassabonerstellenNullerbeleg1]  " + MT + ", " + Properties.Settings.Default.Sa +
                            ", 'Monatsbeleg','" + Convert.ToString(dr["DATUM"]) + "'");
                        BerichteD rechnungf = new BerichteD();
                        rechnungf.printRechnung(ahnr, " 0", "0", "0", "0", true,Convert.ToInt32(MT), "Monatsbeleg", pTNA);
                        rechnungf.Close();
                        pre10  = DBAccess.SQLEx("[dbo].[KassaMonatJahr1] " + MT + ",'" + Convert.ToString(dr["DATUM"]) + "'");
                    }
                    // -2 asks for a zero annual receipt. After printing, its Aufbereitet value is
                    // sent through Finanzonline.Belegpr.
                    if (pre10 == -2)
                    {
                        ahnr = DBAccess.Artikelneu("[dbo].[KassabonerstellenNullerbeleg1]  " + MT + ", " + Properties.Settings.Default.Sa +
                            ", 'Jahresbeleg','" + Convert.ToString(dr["DATUM"]) + "'");
                        BerichteD rechnungf = new BerichteD();
                        rechnungf.printRechnung(ahnr, " 0", "0", "0", "0", true, Convert.ToInt32(MT), "Jahresbeleg", pTNA);
                        rechnungf.Close();
                        Finanzonline fjj = new Finanzonline();
                        string rgbbj = "";
                        string bb = "";
                        rgbbj = DBAccess.SQLExstring("  Select Aufbereitet from [dbo].[Bezahlt] left outer join [dbo].[Rechnungen] r on r.id = rechnungid where r.id  = '" + ahnr + "'");
                        // Without an Aufbereitet value a message is shown and nothing is sent, so
                        // bb stays empty and the status update is skipped.
                        if (rgbbj != "")
                            bb = fjj.Belegpr(rgbbj, MT.ToString(), "Jahresbeleg");
                        else
                            MessageBox.Show("Keine Signatur");
                        // Only the answer "OK" sets the invoice to status 5 and logs a
                        // Finanzonline row in EmailSp.
                        if (bb == "OK")
                        {
                            DBAccess.StatusSp("update rechnungen set statusid = 5 where id =" + ahnr);
                            string sasas = " Insert into EmailSp (Datum,Export,ArtId,Login,Pc,Druckart,art) values ('" + DateTime.Now + "','Finanzonline'," + ahnr + ",'" +
                                            Properties.Settings.Default.admin + "','" + SystemInformation.ComputerName.ToString() + "','Finanzonline',4)";
                            DBAccess.StatusSp(sasas);
                            MessageBox.Show(" Meldung ans Finanzamt " + bb);
                        }

                        pre10 = DBAccess.SQLEx("[dbo].[KassaMonatJahr1] " + MT + ",'" + Convert.ToString(dr["DATUM"]) + "'");
                    }
                    // A value below -3 is the number of a pending receipt with a minus sign: -1234
                    // becomes 1234 by stripping the sign.
                    if (pre10 < -3)
                    {
                        string nrbel1 = Convert.ToString(pre10);
                        nrbel1 = nrbel1.Replace("-", "");
                        pre10 = Convert.ToInt64(nrbel1);
                        DataTable glDt = DBAccess.Bezahl(pre10);
                        float b1 = 0;
                        float b2 = 0;
                        float b3 = 0;
                        float g = 0;
                        // Adds up kassiert, heraus, gutschein and Rechnungsbetrag over all payment
                        // rows of that receipt, and passes the totals to the printout as text.
                        foreach (DataRow dr1 in glDt.Rows)
                        {
                            b2 = b2 + Convert.ToSingle(dr1["kassiert"]);
                            b1 = b1 + Convert.ToSingle(dr1["heraus"]);
                            b3 = b3 + Convert.ToSingle( dr1["gutschein"]);
                            g = g + Convert.ToSingle(dr1["Rechnungsbetrag"]);

                        }
                        BerichteD rechnungf1 = new BerichteD();
                        rechnungf1.printRechnung(pre10, b2.ToString(), b1.ToString(), b3.ToString(), g.ToString(), false, Convert.ToInt32(MT),"Beleg",pTNA);
                        rechnungf1.Close();
                        pre10  = DBAccess.SQLEx("[dbo].[KassaMonatJahr1] " + MT + ",'" + Convert.ToString(dr["DATUM"]) + "'");

                    }



                } while (pre10 < 0);

            // Groups with a null or zero b still pass through the receipt loop above but are not
            // signed.
            if (dr["b"] != DBNull.Value && Convert.ToInt32(dr["b"]) > 0)
            {
                e1++;
                // The counters reach the window only when it is created. Because fort.Close below
                // disposes it, each row gets a fresh window showing the current e1 of z.
                if (fort == null || fort.IsDisposed)
                {
                    fort = new Fortschritt(e1.ToString(), Convert.ToString(z), "Bar Rechnungen import");
                    Application.DoEvents();
                }
                fort.Show(); Application.DoEvents();
                
                //neue Belege
                rnr = Convert.ToInt64(dr["b"]);
                if (rnr > 0)
                {
                    string belegnr = "229";
                    string aufbereitet = "";
                    string aufbstring = "0";
                    // A null TIERARZT is passed as 0. Row 0 of the result must exist, since its
                    // belegnr, Aufbereitet, DEPid and Datum are read without a check.
                    DataTable aufber1 = DBAccess.Abfragetable(" [dbo].[kassa_AuswertungDEB1] 0," + Convert.ToInt64(dr["b"]) + "," + (dr["TIERARZT"] == DBNull.Value ? 0 : Convert.ToInt64(dr["TIERARZT"])));
                    belegnr = aufber1.Rows[0]["belegnr"].ToString();
                    aufbereitet = aufber1.Rows[0]["Aufbereitet"].ToString();
                    aufbstring = aufber1.Rows[0]["DEPid"].ToString();
                    string umsatz = aufber1.Rows[0]["Zahlungsart"].ToString();
                    
                      // Stores the receipt number on the bezahlt rows of this invoice before
                      // signing.
                      DBAccess.StatusSp(" update bezahlt set Belegnr =" + belegnr + " where  RechnungId = " + rnr);

                    MTdbl13 = Convert.ToDouble(dr["mwst13"]);
                    MTdbl20 = Convert.ToDouble(dr["mwst20"]);
                    MTdbl10 = Convert.ToDouble(dr["mwst10"]);
                    MTdbl = Convert.ToDouble(dr["mwst00"]);

                    // The receipt text joins the invoice and receipt numbers with a slash: rnr
                    // 5012 and belegnr 77 give "5012/77". The group's mwst20, mwst10, mwst13 and
                    // mwst00 sums are passed in that order.
                    Beleg bld = new Beleg(MTdbl20, MTdbl10, MTdbl13, MTdbl, 0, rnr + "/" + belegnr,aufber1.Rows[0]["Datum"].ToString(), pTNA, rnr, MT, aufbstring);
                    // The returned image is kept only until the next row overwrites it.
                    bcimage = bld.Signieren();
                }
                fort.Close();
            }
            }
        imo = DBAccess.Abfragetable("SELECT  NR,name1,strasse,[DATUM] ,[ZEIT]  ,[ZAHLUNGSART] ,[PREIS]  ,[BEZAHLT]  ,[TIERARZT] ,Nachname  ,[LFBIS] ,[TNAME] FROM [rvs_Weldator].[dbo].[BEHANDLUNG]" +
                                        "  left outer join kunden k on kundennummer = lfbis left outer join Sachbearbeiter s on s.Emailbcc = tierarzt" +
                                        "  order by TIERARZT,datum,zeit");
        dataGridView1.DataSource = imo;
    }
   

    /// <summary>
    /// Copies the fully paid treatments, then calls bovibehaneinsp with the first NR.
    /// </summary>
    private void toolStripButton7_Click(object sender, EventArgs e)
    {
        beh(" preis = bezahlt   ", true, true);
    }

    /// <summary>
    /// Copies the treatments whose price differs from the amount paid, calls bovibehaneinspauftrag,
    /// and shows the target treatments in the second grid.
    /// </summary>
    private void toolStripButton4_Click(object sender, EventArgs e)//zu bezahlende Behandlung
    {
        beh(" preis <> bezahlt   ",false,true);
        imo = DBAccess.Abfragetable("SELECT  NR,name1,strasse,[DATUM] ,[ZEIT]  ,[ZAHLUNGSART] ,[PREIS]  ,[BEZAHLT]  ,[TIERARZT] ,Nachname  ,[LFBIS] ,[TNAME] FROM [rvs_Weldator].[dbo].[BEHANDLUNG]" +
                                    " left outer join kunden k on kundennummer = lfbis left outer join Sachbearbeiter s on s.Emailbcc = tierarzt" +
                                    " order by TIERARZT,datum,zeit");
        dataGridView2.DataSource = imo;
    }




    /// <summary>
    /// Each tab change reloads the target treatments into the first grid.
    /// </summary>
    private void tabControl1_SelectedIndexChanged(object sender, EventArgs e)
    {
        imo = DBAccess.Abfragetable("SELECT  NR,name1,strasse,[DATUM] ,[ZEIT]  ,[ZAHLUNGSART] ,[PREIS]  ,[BEZAHLT]  ,[TIERARZT] ,Nachname  ,[LFBIS] ,[TNAME] FROM [rvs_Weldator].[dbo].[BEHANDLUNG]" +
                                        "  left outer join kunden k on kundennummer = lfbis left outer join Sachbearbeiter s on s.Emailbcc = tierarzt" +
                                        "  order by TIERARZT,datum,zeit");
        dataGridView1.DataSource = imo;

    }

    /// <summary>
    /// Calls bovibehaneinspauftrag for every target treatment whose ZAHLUNGSART is neither BAR nor
    /// Erlagschein. Rows with a null ZAHLUNGSART are left out because both comparisons are then not
    /// true.
    /// </summary>
    private void toolStripButton9_Click(object sender, EventArgs e)//einmal Belge Beha mit Zahlung
    {
        imo = DBAccess.Abfragetable("SELECT  NR,name1,strasse,[DATUM] ,[ZEIT]  ,[ZAHLUNGSART] ,[PREIS]  ,[BEZAHLT]  ,[TIERARZT] ,Nachname  ,[LFBIS] ,[TNAME] FROM [rvs_Weldator].[dbo].[BEHANDLUNG]" +
                                        " left outer join kunden k on kundennummer = lfbis left outer join Sachbearbeiter s on s.Emailbcc = tierarzt" +
                                        " where ZAHLUNGSART <>'BAR' and ZAHLUNGSART <>'Erlagschein'   order by TIERARZT,datum,zeit");
        foreach (DataRow dr in imo.Rows)
        {
            string sqlx = "   [dbo].[bovibehaneinspauftrag] " + dr["nr"].ToString();
            DBAccess.StatusSp(sqlx);
        }

    }

    /// <summary>
    /// Rebuilds the target from scratch. beh does not filter on weldator, so treatments marked
    /// earlier are copied again. It first copies paid treatments, then those with bezahlt = 0, each
    /// ending in a grid reload instead of a procedure call, and finally the kasbehmit cash rows.
    /// </summary>
    private void toolStripButton10_Click(object sender, EventArgs e)//alle
    {
        DBAccess.StatusSp(" delete from behandlung ;delete from POSBEH ;delete from kassier; delete from posbeh;");
        beh(" preis = bezahlt ",true,false);
        beh("  bezahlt = 0 ", false, false);
        kasbehmit("");
    }

    private void tMenueClose_Click(object sender, EventArgs e)
    {
        Close();
    }

    /// <summary>
    /// Calls bovibehaneinspein once for each target treatment with a positive NR, in date and time
    /// order, showing a fresh progress window per row. Then it shows the target treatments.
    /// </summary>
    private void toolStripButton8_Click(object sender, EventArgs e)
    {
        int z = 0, e1 = 0;
        long rnr = 0;
        string b = "";
        Bitmap bcimage = new Bitmap(10, 10);

        double MTdbl = 0;
        double MTdbl10 = 0;

        double MTdbl20 = 0;
        double MTdbl13 = 0;
        imo = DBAccess.Abfragetable("SELECT  NR,name1,strasse,[DATUM] ,[ZEIT]  ,[ZAHLUNGSART] ,[PREIS]  ,[BEZAHLT]  ,[TIERARZT]" +
                                    "  ,[LFBIS] ,[TNAME] FROM [rvs_Weldator].[dbo].[BEHANDLUNG]" +
                                    "  left outer join kunden k on kundennummer = lfbis" +
                                    "  order by datum,zeit");
        z = imo.Rows.Count;
        foreach (DataRow dr in imo.Rows)
        {
            // Rows with a null or non-positive NR are skipped; Convert.ToInt32 throws if NR
            // exceeds the Int32 range.
            if (dr["NR"] != DBNull.Value && Convert.ToInt32(dr["NR"]) > 0)
            {
                e1++;
                if (fort == null || fort.IsDisposed)
                {
                    fort = new Fortschritt(e1.ToString(), Convert.ToString(z), "Bar Rechnungen import");
                    Application.DoEvents();
                }
                fort.Show();
                Application.DoEvents();
                rnr = DBAccess.SQLEx("  [dbo].[bovibehaneinspein] "+dr["NR"].ToString());
             fort.Close();
            }
        }
        // Closes the window once more after the loop, in case the last row left one open.
        if (fort != null)
            fort.Close();

        imo = DBAccess.Abfragetable("SELECT  NR,name1,strasse,[DATUM] ,[ZEIT]  ,[ZAHLUNGSART] ,[PREIS]  ,[BEZAHLT]  ,[TIERARZT] ,Nachname  ,[LFBIS] ,[TNAME] FROM [rvs_Weldator].[dbo].[BEHANDLUNG]" +
                                        "  left outer join kunden k on kundennummer = lfbis left outer join Sachbearbeiter s on s.Emailbcc = tierarzt" +
                                        "  order by TIERARZT,datum,zeit");
        dataGridView1.DataSource = imo;
    }

    }
}
