/*
 * Exercises customer data access the way the customer windows do. A row added to the table from
 * KundenSelectById is saved with KundenUpdateTable, which returns null on success and otherwise a
 * table of rejected rows. A successful save writes the database Id and a new LastUpdate back into
 * the row, so the same DataTable can be edited and saved again. A row whose LastUpdate no longer
 * matches the stored one is refused.
 */
using System;
using System.Data;
using TeldaTec.Db;
using TeldaTec.Logik;
using Xunit;

namespace TeldaTec.Tests.Database
{
    [Collection("Database")]
    public class KundenTests
    {
        /// <summary>Adds and saves a customer as the customer window does for a new record.</summary>
        static long NeuerKunde(string name)
        {
            // The result is used only for its schema: NewRow takes its columns from it.
            DataTable kunden = DBAccess.KundenSelectById(0, 0);
            DataRow row = kunden.NewRow();
            // The next number is the current maximum plus one, e.g. 117 becomes 118. The check
            // after saving expects the new row to hold that maximum.
            long nr = DBAccess.KundenSelectMaxNr(0) + 1;
            row["KNr"] = nr;
            row["Kundennummer"] = nr.ToString();
            row["Name1"] = name;
            row["Vorname"] = "Anna";
            row["Ort"] = "Graz";
            row["Firmenkunde"] = false;
            row["Nettorechnung"] = false;
            kunden.Rows.Add(row);
            Assert.Null(DBAccess.KundenUpdateTable(kunden));
            Assert.Equal(nr, DBAccess.KundenSelectMaxNr(0));
            // After the save, Id holds the database value rather than the negative placeholder a
            // new row gets from SetPrimaryKey, which is why callers can expect it to be positive.
            return (long)row["Id"];
        }

        [Fact]
        public void Customer_is_inserted_found_updated_copied_and_deleted()
        {
            string name = Db.Unique("Kunde");
            long id = NeuerKunde(name);
            Assert.True(id > 0);

            DataTable gefunden = DBAccess.KundeSelectSuchezu(name);
            Assert.Equal(id, (long)Assert.Single(gefunden.Select())["Id"]);
            // A WHERE fragment as the list windows pass them, with a German date.
            DataTable liste = DBAccess.SelectOverview(" where Name1 = '" + name + "' and CONVERT(CHAR(10), CreateDate,104 ) = '"
                + DateTime.Now.ToString("dd.MM.yyyy") + "'");
            Assert.Equal(id, (long)Assert.Single(liste.Select())["Id"]);

            DataTable kunde = DBAccess.KundenSelectById(id, 0);
            // Id must be long: SetPrimaryKey only keys a bigint Id, and the casts in these tests
            // need Int64.
            Assert.Equal(typeof(long), kunde.Columns["Id"].DataType);
            kunde.Rows[0]["Ort"] = "Wien";
            Assert.Null(DBAccess.KundenUpdateTable(kunde));
            Assert.Equal("Wien", DBAccess.KundenSelectById(id, 0).Rows[0]["Ort"]);

            long kopie = DBAccess.KundeKopieren(id);
            DataRow kopiert = DBAccess.KundenSelectById(kopie, 0).Rows[0];
            Assert.NotEqual(id, kopie);
            Assert.Equal(name, kopiert["Name1"]);
            Assert.Equal("Wien", kopiert["Ort"]);
            Assert.Equal(DBNull.Value, kopiert["Kundennummer"]);

            // Deleting through the table removes the original. The copy is removed by id with the
            // LastUpdate just read, which must match the stored one.
            kunde.Rows[0].Delete();
            Assert.Null(DBAccess.KundenUpdateTable(kunde));
            Assert.Equal(0, DBAccess.KundenSelectById(id, 0).Rows.Count);
            Assert.True(DBAccess.KundenDeleteById(kopie, (long)kopiert["LastUpdate"]));
            Assert.Equal(0, DBAccess.KundenSelectById(kopie, 0).Rows.Count);
        }

        [Fact]
        public void Update_and_delete_with_a_stale_LastUpdate_are_refused()
        {
            long id = NeuerKunde(Db.Unique("Kunde"));
            // Two independent reads stand for two windows holding the same record with the same
            // LastUpdate.
            DataTable erster = DBAccess.KundenSelectById(id, 0);
            DataTable zweiter = DBAccess.KundenSelectById(id, 0);
            erster.Rows[0]["Ort"] = "Linz";
            Assert.Null(DBAccess.KundenUpdateTable(erster));

            // The second window still holds the old LastUpdate: the procedure changes nothing.
            zweiter.Rows[0]["Ort"] = "Salzburg";
            DataTable fehler = DBAccess.KundenUpdateTable(zweiter);
            // The rejected row comes back with the values that were meant to be saved, while the
            // caller's own row is set back to the value it was read with.
            Assert.Equal("Salzburg", Assert.Single(fehler.Select())["Ort"]);
            Assert.Equal("Graz", zweiter.Rows[0]["Ort"]);
            Assert.Equal("Linz", DBAccess.KundenSelectById(id, 0).Rows[0]["Ort"]);

            Assert.False(DBAccess.KundenDeleteById(id, (long)zweiter.Rows[0]["LastUpdate"]));
            Assert.Equal(1, DBAccess.KundenSelectById(id, 0).Rows.Count);
            // This delete succeeds only because the successful update wrote the new LastUpdate
            // back into the first table's row.
            Assert.True(DBAccess.KundenDeleteById(id, (long)erster.Rows[0]["LastUpdate"]));
        }

        [Fact]
        public void Contacts_of_a_customer_are_inserted_updated_and_deleted()
        {
            long id = NeuerKunde(Db.Unique("Kunde"));
            DataTable kontakte = DBAccess.AnsprechpartnerSelectById(id, 1);
            DataRow kontakt = kontakte.NewRow();
            kontakt["KundenId"] = id;
            kontakt["Art"] = 1;
            kontakt["Name"] = "Berger";
            kontakt["Telefon1"] = "0316 1";
            kontakte.Rows.Add(kontakt);
            Assert.Null(DBAccess.AnsprechpartnerDetailsUpdateTable(kontakte));

            kontakt["Telefon1"] = "0316 2";
            // Saving the same row again works as an update only because the first save replaced
            // its placeholder Id with the database one, as the Id comparison below confirms.
            Assert.Null(DBAccess.AnsprechpartnerDetailsUpdateTable(kontakte));
            DataRow gelesen = Assert.Single(DBAccess.AnsprechpartnerSelectById(id, 1).Select());
            Assert.Equal((long)kontakt["Id"], (long)gelesen["Id"]);
            Assert.Equal("0316 2", gelesen["Telefon1"]);

            kontakt.Delete();
            Assert.Null(DBAccess.AnsprechpartnerDetailsUpdateTable(kontakte));
            Assert.Empty(DBAccess.AnsprechpartnerSelectById(id, 1).Select());
        }
    }
}
