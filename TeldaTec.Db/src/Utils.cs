using System.Data;
using System.Data.SqlClient;
using TeldaTec.Db.Properties;

namespace TeldaTec.Db
{
    /// <summary>
    /// Helpers of the data layer: the error tables of the UpdateTable methods and the connection.
    /// </summary>
    public static class Utils
    {
        /// <summary>
        /// An empty table with the columns of sourceTable, as the schema written and read back gives it.
        /// </summary>
        public static DataTable CloneTableStructure(DataTable sourceTable)
        {
            DataTable newTable = new DataTable();
            System.IO.Stream strm = new System.IO.MemoryStream();

            sourceTable.WriteXmlSchema(strm);
            strm.Seek(0, System.IO.SeekOrigin.Begin);
            newTable.ReadXmlSchema(strm);

            return newTable;
        }

        /// <summary>
        /// Copies the values of source into target by column name. A deleted row gives its original values.
        /// </summary>
        public static void CopyRow(DataRow source, DataRow target)
        {
            DataRowVersion version = source.RowState == DataRowState.Deleted ? DataRowVersion.Original : DataRowVersion.Current;
            foreach (DataColumn column in target.Table.Columns)
            {
                if (source.Table.Columns.Contains(column.ColumnName))
                    target[column.ColumnName] = source[column.ColumnName, version];
            }
        }

        /// <summary>
        /// Opens and closes the company database; a failure propagates as SqlException.
        /// </summary>
        public static void CheckConnection()
        {
            using (SqlConnection connection = new SqlConnection(Settings.Default.ConnectionStringTxt))
            {
                connection.Open();
            }
        }

        /// <summary>
        /// Points the company database at another connection string, for the tables created from then on.
        /// </summary>
        public static void SetConnection(string connection)
        {
            Settings.Default["ConnectionStringTxt"] = connection;
        }
    }
}
