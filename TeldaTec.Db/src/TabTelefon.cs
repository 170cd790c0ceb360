/*
 * Provides two read-only lookups keyed by one BigInt @Id. Each hands its command to the inherited
 * SelectToDatabase and returns the resulting DataTable.
 */
using System.Data.SqlClient;
using System.Data;


namespace TeldaTec.Db
{
    public class TabTelefon : BaseDataTable
    {
        public TabTelefon(string tableName)
            : base(tableName)
        {
        }
        /// <summary>
        /// Telefon1 calls the Telefon procedure.
        /// </summary>
        public DataTable Telefon1(long nr)
        {
            SqlCommand selectCommand = new SqlCommand();
            selectCommand.CommandText = "Telefon";
            selectCommand.Parameters.Add("@Id", SqlDbType.BigInt);
            selectCommand.Parameters["@Id"].Value = nr;
            return SelectToDatabase(selectCommand);
        }
        public DataTable Mahnung(long nr)
        {
            SqlCommand selectCommand = new SqlCommand();
            selectCommand.CommandText = "MahnungAnzeige";
            selectCommand.Parameters.Add("@Id", SqlDbType.BigInt);
            selectCommand.Parameters["@Id"].Value = nr;
            return SelectToDatabase(selectCommand);
        }
    }
}
