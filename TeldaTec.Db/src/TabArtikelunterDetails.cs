/*
 * Runs two lookups by a single bigint id, each building a command with only a procedure name and
 * one parameter and passing it to the inherited SelectToDatabase, which returns a DataTable.
 */
namespace TeldaTec.Db
{
    using System.Data.SqlClient;

    public class TabArtikelunterDetails : BaseDataTable
    {
        public TabArtikelunterDetails(string tableName)
            : base(tableName)
        {
        }

        public System.Data.DataTable SelectBySerieRechnungenId(long id)
        {
            SqlCommand command = new SqlCommand();

            // The id is bound under the name @ArtikelId here.
            command.CommandText = "ArtikelDetailsSelectByunterId";
            command.Parameters.Add("@ArtikelId", System.Data.SqlDbType.BigInt);
            command.Parameters["@ArtikelId"].Value = id;

            return this.SelectToDatabase(command);
        }

        public System.Data.DataTable SelectByaaaId(long id)
        {
            SqlCommand command = new SqlCommand();

            // In this method the parameter is named @Id instead of @ArtikelId.
            command.CommandText = "RechnungenaaaSelectPrintByIdanzahl";
            command.Parameters.Add("@Id", System.Data.SqlDbType.BigInt);
            command.Parameters["@Id"].Value = id;

            return this.SelectToDatabase(command);
        }
    }
}
