/*
 * Provides two read-only queries passed to the inherited SelectToDatabase: an unfiltered overview
 * and the detail rows for one record number.
 */
namespace TeldaTec.Db
{
    using System.Data.SqlClient;

    public class TabBesamungDetails : BaseDataTable
    {
        public TabBesamungDetails(string tableName)
            : base(tableName)
        {
        }

        /// <summary>
        /// Calls BestellungSelectOverview with no parameters.
        /// </summary>
        public System.Data.DataTable SelectOverview()
        {
            SqlCommand command = new SqlCommand();

            command.CommandText = "BestellungSelectOverview";
            
            return this.SelectToDatabase(command);
        }

        public System.Data.DataTable Besamungdetails(long nr)
        {
            SqlCommand command = new SqlCommand();

            // nr is bound as bigint @Id.
            command.CommandText = "Besamungendetails";
            command.Parameters.Add("@Id", System.Data.SqlDbType.BigInt);
            command.Parameters["@Id"].Value = nr;
            return this.SelectToDatabase(command);
        }
    }
}
