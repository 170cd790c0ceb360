/*
 * Reads Gutschrift data through two stored procedures, each given a single BigInt id and run
 * through the inherited SelectToDatabase.
 */
using System.Data;
using System.Data.SqlClient;
namespace TeldaTec.Db
{
    public class TabGutschriftDetails : BaseDataTable
    {
        public TabGutschriftDetails(string tableName)
            : base(tableName)
        { }

        public DataTable SelectByRechnungenId(long id)
        {
            SqlCommand sql = new SqlCommand();
            sql.CommandText = "GutschriftDetailsSelectByRechnungenId";
            sql.Parameters.Add("@GutschriftId", SqlDbType.BigInt);
            sql.Parameters["@GutschriftId"].Value = id;

            return SelectToDatabase(sql);
        }

        public DataTable SelectByRechnungenIdKunde(long id)
        {
            SqlCommand sql = new SqlCommand();
            sql.CommandText = "GutschriftSelectByIdkunde";
            sql.Parameters.Add("@Kunde", SqlDbType.BigInt);
            sql.Parameters["@Kunde"].Value = id;

            return SelectToDatabase(sql);
        }
    }
}
