/*
 * Two tests seed the Weldator Firebird database with rows keyed by a random number, run handlers
 * of a Weldator_Abgleich form, and then check what arrived in the main database. Firebird runs
 * each statement on its own connection, with the database path read from an ini file. Klick
 * invokes a handler by its method name through Aufruf, with a null sender and empty event args.
 * The first test takes over a farm, a medicine, a cow and three treatments. The second takes over
 * cash register rows and checks receipts, tax lines, the cash payment and the start or month
 * receipt.
 */
using System;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using FirebirdSql.Data.FirebirdClient;
using TeldaTec.Win.Tierarzt;
using Xunit;
using static TeldaTec.Tests.Win.Formular;

namespace TeldaTec.Tests.Win
{
    /// <summary>Weldator_Abgleich against the Weldator database on the Firebird server of tests/run.sh.</summary>
    [Collection("Database")]
    public class WeldatorTests
    {
        /// <summary>
        /// Opens and closes a connection per call and runs the text with ExecuteNonQuery, so it
        /// suits statements that return no rows.
        /// </summary>
        static void Firebird(string sql)
        {
            // The database path comes from key Pfad in section Weldator.
            Ini.IniFile ini = new Ini.IniFile("c://Alrevan//RVS//Datei.ini");
            using (FbConnection verbindung = new FbConnection("Server=127.0.0.1;User=SYSDBA;Password=masterkey;Database=" + ini.IniReadValue("Weldator", "Pfad")))
            {
                verbindung.Open();
                new FbCommand(sql, verbindung).ExecuteNonQuery();
            }
        }

        /// <summary>
        /// The handler is called directly, so the form is never shown.
        /// </summary>
        static void Klick(Weldator_Abgleich fenster, string knopf)
        {
            Aufruf(fenster, knopf, null, EventArgs.Empty);
        }

        [Fact]
        public void Farms_medicines_cattle_and_treatments_are_taken_over_from_Weldator()
        {
            // nr serves as the farm number, medicine number and position number, and inside the
            // ear tag; for example, nr 123456 gives ear tag AT123456123.
            int nr = new Random().Next(100000, 999999);
            string hof = Database.Db.Unique("Hof");
            Firebird("insert into BETRIEB values ('" + nr + "', '1', '" + hof + "', 'Dorf 1', '3910', 'Zwettl', '02822', '0664', 'Ja', 'Einzug', 'Nein', 'Ja', '', 'hof@example.at', 1, 'RZOOAT2L', 'AT611904300234573201', '1')");
            Firebird("insert into MEDIKAMENTE values (" + nr + ", 'Penicillin " + nr + "', 3, 2, 'Einzel Artikel', 'Nein', '', 'i.m.', '', '', 'Nein', 7, 5, 0, 0, 0, '', '', 12.5, 11, 0, 'ml', 1, 'Ja', '', 'Nein', 1)");
            Firebird("insert into RINDER values ('AT" + nr + "123', '" + nr + "', '2019-03-01', 'Berta', 2, 'W', 11, '', '')");
            Firebird("insert into BEHANDLUNG values (" + nr + ", current_date, '10:30:00', '" + nr + "', 'AT" + nr + "123', 'Berta', 'Mastitis', 'BAR', 25, 25, '', null)");
            Firebird("insert into POSBEH values (" + nr + ", " + nr + ", " + nr + ", '', 2, 12.5, 0, '', 'Penicillin', 'Einzel Artikel', 3, '', 7, 5, 'ml', '', 0, '', '', '')");
            // Two more treatments of the same cow: nr - 1 is BAR with 8 paid, nr + 1 is Rechnung
            // with 40 due and 0 paid.
            Firebird("insert into BEHANDLUNG values (" + (nr - 1) + ", current_date, '09:00:00', '" + nr + "', 'AT" + nr + "123', 'Berta', 'Impfung', 'BAR', 8, 8, '', null)");
            Firebird("insert into BEHANDLUNG values (" + (nr + 1) + ", current_date, '11:00:00', '" + nr + "', 'AT" + nr + "123', 'Berta', 'Kontrolle', 'Rechnung', 40, 0, '', null)");

            using (Weldator_Abgleich fenster = new Weldator_Abgleich())
            {
                // The handlers run in this order: 1, 2, 3, 7, 4.
                Klick(fenster, "toolStripButton1_Click");
                Klick(fenster, "toolStripButton2_Click");
                Klick(fenster, "toolStripButton3_Click");
                Klick(fenster, "toolStripButton7_Click");
                Klick(fenster, "toolStripButton4_Click");
                Assert.Equal("Weldator_Abgleich", fenster.Text);
                DataGridView offen = Feld<DataGridView>(fenster, typeof(Weldator_Abgleich), "dataGridView2");
                // The open list must hold treatment nr + 1 under the farm's name.
                Assert.Contains(((DataTable)offen.DataSource).Rows.Cast<DataRow>(), z => Convert.ToInt64(z["NR"]) == nr + 1 && (string)z["name1"] == hof);
            }
            long kunde = Convert.ToInt64(Database.Db.Scalar("SELECT Id FROM Kunden WHERE Kundennummer = '" + nr + "' AND Name1 = '" + hof + "' AND ZahlungsbedingungId = 68 AND ama = 1"));
            Assert.Equal(20f, Convert.ToSingle(Database.Db.Scalar("SELECT MwStSatz FROM Artikel WHERE ArtikelId = '" + nr + "'")));
            // kurz is the last digit of nr followed by 123; for example, nr 123456 gives 6123.
            Assert.Equal("Berta", Database.Db.Scalar("SELECT Name FROM TierStamm WHERE KundenId = " + kunde + " AND kurz = '" + (nr % 10) + "123' AND Ohrmarkennummer = 'AT" + nr + "123'"));
            // Menge 2 picks out the invoice whose position has quantity 2, and its payment must be
            // 25.
            Assert.Equal(25f, Convert.ToSingle(Database.Db.Scalar("SELECT Zahlungsbetrag FROM Bezahlt b JOIN Rechnungen r ON r.Id = b.RechnungId JOIN RechnungenDetails d ON d.RechnungId = r.Id WHERE r.KundenId = " + kunde + " AND r.StatusId = 5 AND d.Menge = 2")));
            // Exactly two of this customer's invoices have StatusId 5, as many as there are BAR
            // treatments.
            Assert.Equal(2, Convert.ToInt32(Database.Db.Scalar("SELECT COUNT(*) FROM Rechnungen WHERE StatusId = 5 AND KundenId = " + kunde)));
            // Scalar reads one ExterneNr, which must be nr + 1, the treatment that is still open.
            Assert.Equal((long)(nr + 1), Convert.ToInt64(Database.Db.Scalar("SELECT ExterneNr FROM Auftraege WHERE KundenId = " + kunde)));
        }

        [Fact]
        public void A_cash_receipt_of_Weldator_is_taken_over_as_a_signed_receipt_of_its_day()
        {
            // nr, nr + 1 and nr + 2 are used as KASSIER ids and as invoice ids in the checks.
            int nr = new Random().Next(500000, 999999);
            string tierarzt = Database.Db.Unique("Dr. Huber");
            // Name and Emailbcc are both set to the vet name that the KASSIER rows carry.
            long sa = Database.Db.Insert("INSERT INTO Sachbearbeiter (Name, Emailbcc) VALUES ('" + tierarzt + "', '" + tierarzt + "')");
            // Rows nr and nr + 1 share nr in the second column, so they form one receipt: 24 in
            // one amount column and 11 in another.
            Firebird("insert into KASSIER values (" + nr + ", " + nr + ", '2026-03-10', '10:30:00', 1, 0, 24, 0, 0, 0, 0, 0, '" + tierarzt + "', null, null)");
            Firebird("insert into KASSIER values (" + (nr + 1) + ", " + nr + ", '2026-03-10', '10:30:00', 1, 11, 0, 0, 0, 0, 0, 0, '" + tierarzt + "', null, null)");
            // A receipt of a vet who is no clerk here.
            Firebird("insert into KASSIER values (" + (nr + 2) + ", " + (nr + 2) + ", '2026-03-10', '10:40:00', 1, 0, 12, 0, 0, 0, 0, 0, '" + Database.Db.Unique("Dr. Gast") + "', null, null)");
            using (Weldator_Abgleich fenster = new Weldator_Abgleich())
            {
                Klick(fenster, "toolStripButton5_Click");
                DataGridView bar = Feld<DataGridView>(fenster, typeof(Weldator_Abgleich), "dataGridView1");
                // The loaded grid shows receipt nr with 24 in column mwst20.
                Assert.Contains(((DataTable)bar.DataSource).Rows.Cast<DataRow>(), z => Convert.ToInt64(z["b"]) == nr && Convert.ToDouble(z["mwst20"]) == 24);
                Klick(fenster, "toolStripButton6_Click");
            }
            Assert.Equal(sa, Convert.ToInt64(Database.Db.Scalar("SELECT SachbearbeiterId FROM Rechnungen WHERE Id = " + nr + " AND kassa = 229 AND StatusId = 5")));
            // The guest vet's receipt is taken over with SachbearbeiterId 0.
            Assert.Equal(0L, Convert.ToInt64(Database.Db.Scalar("SELECT SachbearbeiterId FROM Rechnungen WHERE Id = " + (nr + 2) + " AND kassa = 229 AND StatusId = 5")));
            // Net sums traced: 24 at 20 percent gives 24 / 1.2 = 20, and 11 at 10 percent gives 11
            // / 1.1 = 10. ROUND to two places absorbs float error.
            Assert.Equal(2, Convert.ToInt32(Database.Db.Scalar("SELECT COUNT(*) FROM RechnungenDetails WHERE RechnungId = " + nr
                + " AND ((MwStSatz = 20 AND ROUND(Summe, 2) = 20) OR (MwStSatz = 10 AND ROUND(Summe, 2) = 10))")));
            // The cash payment is 24 + 11 = 35, and Aufbereitet starts with the prefix, the
            // receipt number and a slash.
            Assert.StartsWith("_R1-AT1_Auto1_" + nr + "/", (string)Database.Db.Scalar("SELECT Aufbereitet FROM Bezahlt WHERE RechnungId = " + nr + " AND Zahlungsbetrag = 35 AND Zahlungsart = 'Bar'"));
            // Exactly one start or month receipt exists for this register, dated before the day
            // after the receipts.
            Assert.Equal(1, Convert.ToInt32(Database.Db.Scalar("SELECT COUNT(*) FROM Bezahlt b JOIN Rechnungen r ON r.Id = b.RechnungId WHERE r.kassa = 229 AND b.Zahlungsart IN ('Startbeleg', 'Monatsbeleg') AND b.Datum < '2026-03-11'")));
        }
    }
}
