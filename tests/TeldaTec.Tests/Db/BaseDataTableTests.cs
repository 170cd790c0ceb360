/*
 * Checks the shared data-table base class directly: its primary-key setup on an in-memory table
 * shaped like Kunden, the copy of a deleted row into an error table, and how a row is left when
 * its delete fails. The last test reaches the database through a procedure name it does not have.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using TeldaTec.Db;
using Xunit;

namespace TeldaTec.Tests.Db
{
    [Collection("Database")]
    public class BaseDataTableTests
    {
        /// <summary>
        /// Subclass whose constructors pass the table name on and whose Key exposes the protected
        /// SetPrimaryKey to the tests.
        /// </summary>
        class Keyed : BaseDataTable
        {
            public Keyed() : base("Kunden") { }
            public Keyed(string tableName) : base(tableName) { }
            public static void Key(DataTable table) { SetPrimaryKey(table); }
        }

        static DataTable Table(Type idType)
        {
            var table = new DataTable("Kunden");
            table.Columns.Add("Id", idType);
            table.Columns.Add("Name", typeof(string));
            table.Columns.Add("LastUpdate", typeof(long));
            return table;
        }

        [Fact]
        public void SetPrimaryKey_gives_new_rows_negative_ids_and_only_keys_a_bigint_Id()
        {
            // With a bigint Id the key is set and rows added with a null Id are numbered downward:
            // the first -1, the second -2. Find locates -2 through that key.
            var table = Table(typeof(long));
            Keyed.Key(table);
            Assert.Equal("Id", table.PrimaryKey[0].ColumnName);
            table.Rows.Add(null, "a", 0L);
            table.Rows.Add(null, "b", 0L);
            Assert.Equal(-1L, table.Rows[0]["Id"]);
            Assert.Equal(-2L, table.Rows[1]["Id"]);
            Assert.Same(table.Rows[1], table.Rows.Find(-2L));

            // An int Id is left without a key, and a null table throws ArgumentNullException.
            var intTable = Table(typeof(int));
            Keyed.Key(intTable);
            Assert.Empty(intTable.PrimaryKey);
            Assert.Throws<ArgumentNullException>(() => Keyed.Key(null));
        }

        [Fact]
        public void Error_table_holds_the_columns_and_a_deleted_rows_original_values()
        {
            var table = Table(typeof(long));
            table.Rows.Add(5L, "Huber", 42L);
            table.AcceptChanges();
            table.Rows[0].Delete();

            DataTable fehler = Utils.CloneTableStructure(table);
            Assert.Equal(0, fehler.Rows.Count);
            Assert.Equal(typeof(long), fehler.Columns["Id"].DataType);

            DataRow copy = fehler.NewRow();
            // A deleted row's current values cannot be read, so the copy has to carry its original
            // values; Name and LastUpdate prove it.
            Utils.CopyRow(table.Rows[0], copy);
            fehler.Rows.Add(copy);
            Assert.Equal("Huber", fehler.Rows[0]["Name"]);
            Assert.Equal(42L, fehler.Rows[0]["LastUpdate"]);
        }

        [Fact]
        public void A_delete_the_database_fails_gives_its_error_and_restores_the_row()
        {
            var table = Table(typeof(long));
            table.Rows.Add(5L, "Huber", 42L);
            table.AcceptChanges();
            DataRow row = table.Rows[0];
            // The database has no delete procedure of that name.
            row.Delete();
            // After each failed delete the row is Unchanged again, which is why it can be deleted
            // a second time for Deletevst.
            Assert.Throws<SqlException>(() => new Keyed("Gibtsnicht").Delete(row));
            Assert.Equal(DataRowState.Unchanged, row.RowState);
            row.Delete();
            Assert.Throws<SqlException>(() => new Keyed().Deletevst(row, "Gibtsnicht"));
            Assert.Equal(DataRowState.Unchanged, row.RowState);
        }
    }
}
