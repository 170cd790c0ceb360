/*
 * Sends hand-built T-SQL text through the DBAccess calls the program uses and checks the effect
 * with separate queries. SQLEx returns a single long, while StatusSp and similar calls return true
 * on success. Each test covers one construct: bracketed and three-part names, joins, ISNULL, casts
 * with concatenation, GETDATE, YEAR/MONTH, UPDATE … FROM, culture-formatted literals, TOP 1 in a
 * batch, IF NOT EXISTS, and a missing stored procedure. Values are spliced into the text as
 * literals, so any quoting inside them is the caller's job.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Globalization;
using System.Linq;
using System.Threading;
using TeldaTec.Logik;
using Xunit;

namespace TeldaTec.Tests.Database
{
    /// <summary>
    /// Text commands as the program sends them (the source line is named at each), one per
    /// T-SQL form, run through DBAccess or, where the program does so, a plain SqlCommand.
    /// </summary>
    [Collection("Database")]
    public class TextSqlTests
    {
        /// <summary>
        /// Next(100000, 999999) yields values from 100000 to 999998; they serve as employee and
        /// clerk ids.
        /// </summary>
        static readonly Random Zufall = new Random();

        [Fact]
        public void Bracketed_dbo_names_with_a_join_find_and_change_the_serial_invoice_email()
        {
            long id = Db.Insert("INSERT INTO Kunden (Name1) VALUES ('Serie')");
            long serieRechnung = Db.Insert("INSERT INTO SerieRechnungen (KundenId) VALUES (" + id + ")");
            long serie = Db.Insert("INSERT INTO Serie (SerieId, Email) VALUES (" + serieRechnung + ", 'alt@example.org')");

            // Kunde.Kontaktdaten.cs, txtEmail1_Validating
            long me1 = DBAccess.SQLEx("SELECT s.id FROM [dbo].[SerieRechnungen] ss  left outer join [dbo].[Serie] s on s.SerieId = ss.id where kundenid = " + id);
            Assert.Equal(serie, me1);
            // Doubling each apostrophe keeps it inside the T-SQL string literal, so the stored
            // value contains a single apostrophe again.
            Assert.True(DBAccess.StatusSp("update [dbo].[Serie] set email ='" + "o'neil@example.org".Replace("'", "''") + "' where id = " + me1));
            Assert.Equal("o'neil@example.org", Db.Scalar("SELECT Email FROM Serie WHERE Id = " + serie));
        }

        [Fact]
        public void Three_part_name_reads_the_user_database()
        {
            string staat = Db.Unique("Staat");
            Db.Insert("INSERT INTO Laender (Staat) VALUES ('" + staat + "')", Db.Catalog("rvs_user"));

            // Kunde.cs, constructor
            DataTable laender = DBAccess.Abfrageusertable(" SELECT  [Staat] FROM [rvs_User].[dbo].[Laender] ");
            Assert.Contains(staat, laender.Select().Select(r => (string)r["Staat"]));
        }

        [Fact]
        public void Isnull_returns_the_id_of_an_existing_row()
        {
            long id = Db.Insert("INSERT INTO Kunden (Name1) VALUES ('Abgleich')");
            // Datenabgleich.cs, behandlunserver (name = "Kunden")
            Assert.Equal(id, DBAccess.SQLEx(" select isnull(id,'') from " + "Kunden" + " where id = " + id));
            Assert.Equal(0, DBAccess.SQLEx(" select isnull(id,'') from " + "Kunden" + " where id = " + (id + 1000000)));
        }

        [Fact]
        public void Cast_and_string_concatenation_find_the_signature_of_the_orders_clerk()
        {
            int sachbearbeiter = Zufall.Next(100000, 999999);
            byte[] unterschrift = { 7, 8, 9 };
            // The key is built in C# the same way the subquery builds it in SQL, the prefix plus
            // the clerk id as text, e.g. clerk 123456 gives StReportUnterschrift123456. The two
            // forms must match.
            Assert.True(Einstellungen.Instance.Speichern("StReportUnterschrift" + sachbearbeiter, unterschrift));
            long auftrag = Db.Insert("INSERT INTO Auftraege (SachbearbeiterId) VALUES (" + sachbearbeiter + ")");

            // TabAuftraege.auftragimagesave: a subquery with '...' + cast(SachbearbeiterId as nvarchar) and @Id
            Assert.Equal(unterschrift, DBAccess.auftragimagesave(auftrag, 1));
        }

        [Fact]
        public void Getdate_stamps_the_order_as_printed()
        {
            long id = Db.Insert("INSERT INTO Lieferungen (StatusId) VALUES (1)");
            // FlexViewer.Ausgabe.cs, Bestellung
            Assert.True(DBAccess.Mahnungser(" update Lieferungen set StatusId = 2,ddatum = GETDATE () where Id =  " + id));
            Assert.Equal(2, Db.Scalar("SELECT StatusId FROM Lieferungen WHERE Id = " + id));
            var gedruckt = (DateTime)Db.Scalar("SELECT DDatum FROM Lieferungen WHERE Id = " + id);
            // GETDATE reads the server clock, so the stamp is checked against a window of five
            // minutes on either side rather than for equality.
            Assert.InRange(gedruckt, DateTime.Now.AddMinutes(-5), DateTime.Now.AddMinutes(5));
        }

        [Fact]
        public void Year_and_month_lock_only_the_times_of_that_month()
        {
            int person = Zufall.Next(100000, 999999);
            // One row lies in the month being locked and one in the next month. The yyyymmdd
            // literal form is read the same way under any SQL Server language setting.
            long maerz = Db.Insert("INSERT INTO az (Mitarbeiterid, art, datum, sperre) VALUES (" + person + ", 1, '20240315', 0)");
            long april = Db.Insert("INSERT INTO az (Mitarbeiterid, art, datum, sperre) VALUES (" + person + ", 1, '20240401', 0)");
            int j = 2024, m = 3;

            // Timeliste_2.cs, druck
            Assert.True(DBAccess.StatusSp(" update az set sperre = 1 where art =1 and  Mitarbeiterid = " + person + " and  year(datum) = " + j + " and month(datum) =  " + m));
            Assert.Equal(true, Db.Scalar("SELECT sperre FROM az WHERE Id = " + maerz));
            Assert.Equal(false, Db.Scalar("SELECT sperre FROM az WHERE Id = " + april));
        }

        [Fact]
        public void Update_from_a_joined_table_sets_the_payment_terms()
        {
            // Removing older artid 5 rows leaves exactly one match. With several matches, UPDATE …
            // FROM takes an arbitrary one and the Id check could fail.
            Db.Scalar("DELETE FROM Zahlungsbedingungen WHERE artid = 5");
            long karte = Db.Insert("INSERT INTO Zahlungsbedingungen (Name, artid) VALUES ('Karte', 5)");
            long id = Db.Insert("INSERT INTO Rechnungen (StatusId) VALUES (1)");

            // Kassa_system.Bezahlung.cs, tbezahlab
            Assert.True(DBAccess.RechnungenBezahlung(" update Rechnungen set ZahlungsbedingungId = Zahlungsbedingungen.Id from Zahlungsbedingungen  where  Zahlungsbedingungen.artid = 5  and Rechnungen.id = " + id));
            Assert.Equal(karte, Db.Scalar("SELECT ZahlungsbedingungId FROM Rechnungen WHERE Id = " + id));
        }

        [Fact]
        public void German_date_literals_and_True_False_are_stored_as_date_and_bit()
        {
            CultureInfo kultur = Thread.CurrentThread.CurrentCulture;
            // de-AT makes DateTime.ToString write day-first dates like those these calls splice
            // in. The finally block restores the thread's culture so later tests see the original.
            Thread.CurrentThread.CurrentCulture = new CultureInfo("de-AT");
            try
            {
                long id = Db.Insert("INSERT INTO Rechnungen (StatusId) VALUES (1)");
                // DBAccess.RechnungenDatumSp: two statements in one batch, DateTime.Now spliced in
                Assert.True(DBAccess.RechnungenDatumSp(id, "D", 0));
                Assert.Equal(2, Db.Scalar("SELECT StatusId FROM Rechnungen WHERE Id = " + id));
                Assert.Equal("D", Db.Scalar("SELECT Druckart FROM Rechnungen WHERE Id = " + id));
                // Only the day is compared, because the time part comes from the moment of the
                // call.
                Assert.Equal(DateTime.Today, ((DateTime)Db.Scalar("SELECT DDatum FROM Rechnungen WHERE Id = " + id)).Date);

                // DBAccess.RechnungenZSp: '05.03.2024 14:30:00' is the 5th of March; 'True'/'False' into bit
                Assert.True(DBAccess.RechnungenZSp(id, new DateTime(2024, 3, 5, 14, 30, 0), true, false));
                Assert.Equal(new DateTime(2024, 3, 5, 14, 30, 0), Db.Scalar("SELECT ZDatum FROM Rechnungen WHERE Id = " + id));
                Assert.Equal(true, Db.Scalar("SELECT Bank FROM Rechnungen WHERE Id = " + id));
                Assert.Equal(false, Db.Scalar("SELECT Bar FROM Rechnungen WHERE Id = " + id));
            }
            finally
            {
                Thread.CurrentThread.CurrentCulture = kultur;
            }
        }

        [Fact]
        public void Top_1_copies_the_master_supplier_and_the_batch_returns_the_new_id()
        {
            // The update has no WHERE, so every master row gets these values, and TOP 1 without
            // ORDER BY copies known values whichever row it picks.
            Db.Scalar("UPDATE Lieferanten SET Name2 = 'Vorlage', Telefon1 = '0316 999', Land = 'Österreich', Nettorechnung = 1",
                Db.Catalog("rvs_Master"));
            string kdNummer = Db.Unique("L"), n1 = "Huber Hans", strasse = "Hauptplatz 1", plz = "8010", ort = "Graz", mail = "h@example.org", vorname = "Hans";
            // maxNr + 1 is spliced in as the new number: 41 + 1 = 42, which is checked against KNr
            // below.
            long maxNr = 41;

            // FormLieferantt.cs, Save
            string sql = " insert into Lieferanten( [LastUpdate]"
                + "  ,[Kundennummer]" + "  ,[Name1],[Name2]" + "  ,[Strasse]" + "  ,[Plz]" + "  ,[Ort]" + "  ,[Telefon1]" + "  ,[Telefon2]"
                + "  ,[Telefon3]" + "  ,[Fax1],[Fax2]" + "  ,[Email1]" + "  ,[Email2]" + "  ,[Website]" + "  ,[UId]" + "  ,[Anmerkung]"
                + "  ,[CreateDate]" + "  ,[LieferbedingungId]" + "  ,[ZahlungsbedingungId]" + "  ,[Firmenkunde]" + "  ,[Anrede]"
                + "  ,[Titel]" + "  ,[Vorname]" + "  ,[kNr],[BLZ],[Konto],[Land],[IBAN]" + "  ,[Swift],[Nettorechnung] ) "
                + " SELECT TOP 1 [LastUpdate] " + "  ,'" + kdNummer + "' " + "  ,'" + n1 + "',[Name2] " + "  ,'" + strasse + "' "
                + "  ,'" + plz + "' " + "  ,'" + ort + "' " + "  ,[Telefon1] " + "  ,[Telefon2]" + "  ,[Telefon3]" + "  ,[Fax1],[Fax2]"
                + "  ,'" + mail + "' " + "  ,[Email2] " + "  ,[Website] " + "  ,[UId] " + "  ,[Anmerkung] " + "  ,[CreateDate] "
                + "  ,[LieferbedingungId] " + "  ,[ZahlungsbedingungId]" + "  ,[Firmenkunde] " + "  ,[Anrede]" + "  ,[Titel]"
                + "  ,'" + vorname + "'" + "  ," + (maxNr + 1) + "" + "  ,[BLZ],[Konto],[Land],[IBAN]" + "  ,[Swift],[Nettorechnung] "
                + " FROM [rvs_Master].[dbo].[Lieferanten] " + " ; select max(id) from Lieferanten";
            // The batch ends with select max(id), which returns the new id only if no other insert
            // into Lieferanten happens in between. The Database collection keeps these tests from
            // running in parallel with each other.
            long id = DBAccess.SQLEx(sql);

            Assert.True(id > 0);
            Assert.Equal(kdNummer, Db.Scalar("SELECT Kundennummer FROM Lieferanten WHERE Id = " + id));
            Assert.Equal("0316 999", Db.Scalar("SELECT Telefon1 FROM Lieferanten WHERE Id = " + id));
            Assert.Equal(42L, Db.Scalar("SELECT KNr FROM Lieferanten WHERE Id = " + id));
        }

        [Fact]
        public void If_not_exists_inserts_a_setting_only_once()
        {
            // The key carries its own quotes because it is spliced in as a T-SQL string literal.
            string schluessel = "'" + Db.Unique("Abgleich") + "'";
            // Datenabgleich.cs, start: the batch built from a row of the other server
            string q = "IF not EXISTS(SELECT 1 FROM [dbo].[Einstellungen]  WHERE Schluessel=  " + schluessel + ") "
                + " Insert into " + "Einstellungen" + " (" + "[LastUpdate],[Schluessel],[ValueString],[ValueZahl],[ValueBool],[ValueImage]"
                + ") values ( " + "'0'," + schluessel + ",'Server','2.5','True',Null" + "); select Max(Id) from " + "Einstellungen";

            // The batch runs twice. The second time the IF skips the insert, and Max(Id) still
            // returns the first row's id as long as nothing else was inserted meanwhile.
            string erstes = Db.Scalar(q).ToString();
            Assert.Equal(erstes, Db.Scalar(q).ToString());
            Assert.Equal(1, Db.Scalar("SELECT COUNT(*) FROM Einstellungen WHERE Schluessel = " + schluessel));
            // 'True' and '2.5' are strings that SQL Server converts implicitly to bit 1 and to the
            // number 2.5.
            Assert.Equal(true, Db.Scalar("SELECT ValueBool FROM Einstellungen WHERE Schluessel = " + schluessel));
            Assert.Equal(2.5f, Db.Scalar("SELECT ValueZahl FROM Einstellungen WHERE Schluessel = " + schluessel));
        }

        [Fact]
        public void A_procedure_that_is_not_there_raises_SqlException()
        {
            using (var connection = new SqlConnection(Db.Main))
            using (var command = new SqlCommand("GibtEsNicht", connection))
            {
                // StoredProcedure makes the command text a procedure name. The connection must be
                // opened before ExecuteScalar, which surfaces the server error as SqlException.
                command.CommandType = CommandType.StoredProcedure;
                connection.Open();
                var fehler = Assert.Throws<SqlException>(() => command.ExecuteScalar());
                Assert.Contains("GibtEsNicht", fehler.Message);
            }
        }
    }
}
