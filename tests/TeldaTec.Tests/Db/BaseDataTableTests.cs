/*
 * Tests the in-memory helpers behind saving without a database: SetPrimaryKey, reached through a
 * small subclass, and the Utils methods that build an error table of rejected rows.
 */
using System;
using System.Data;
using TeldaTec.Db;
using Xunit;

namespace TeldaTec.Tests.Db
{
    public class BaseDataTableTests
    {
        class Keyed : BaseDataTable
        {
            public Keyed() : base("Kunden") { }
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
            var table = Table(typeof(long));
            Keyed.Key(table);
            Assert.Equal("Id", table.PrimaryKey[0].ColumnName);
            // Null Id values are replaced by negative ids counting down from -1, so each unsaved
            // row has a distinct key that Rows.Find can use.
            table.Rows.Add(null, "a", 0L);
            table.Rows.Add(null, "b", 0L);
            Assert.Equal(-1L, table.Rows[0]["Id"]);
            Assert.Equal(-2L, table.Rows[1]["Id"]);
            Assert.Same(table.Rows[1], table.Rows.Find(-2L));

            var intTable = Table(typeof(int));
            Keyed.Key(intTable);
            // An Id of type int gets no key at all, and no exception is thrown.
            Assert.Empty(intTable.PrimaryKey);
            Assert.Throws<ArgumentNullException>(() => Keyed.Key(null));
        }

        [Fact]
        public void Error_table_holds_the_columns_and_a_deleted_rows_original_values()
        {
            var table = Table(typeof(long));
            table.Rows.Add(5L, "Huber", 42L);
            // AcceptChanges makes the row Unchanged first; calling Delete on an Added row would
            // detach it from the table instead of marking it Deleted.
            table.AcceptChanges();
            table.Rows[0].Delete();

            DataTable fehler = Utils.CloneTableStructure(table);
            Assert.Equal(0, fehler.Rows.Count);
            Assert.Equal(typeof(long), fehler.Columns["Id"].DataType);

            DataRow copy = fehler.NewRow();
            // Reading a Deleted row's current values throws, so a copy that succeeds here must
            // have taken the Original version.
            Utils.CopyRow(table.Rows[0], copy);
            fehler.Rows.Add(copy);
            Assert.Equal("Huber", fehler.Rows[0]["Name"]);
            Assert.Equal(42L, fehler.Rows[0]["LastUpdate"]);
        }
    }
}
