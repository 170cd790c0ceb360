/*
 * Each method builds a SqlCommand naming a procedure with one BigInt parameter and passes it, with
 * no connection or command type set, to the inherited SelectToDatabase, whose DataTable it
 * returns.
 */
using System.Data;
using System.Data.SqlClient;

namespace TeldaTec.Db
{
    /// <summary>
    /// Class for manage the database table RechnungenDetails
    /// </summary>
    public class TabRechnungenDetails : BaseDataTable
    {
        public TabRechnungenDetails(string tableName)
            : base(tableName)
        {
        }

        /// <summary>
        /// Get RechnungenDetails by RechnungenId
        /// </summary>
        public DataTable SelectByRechnungenId(long id)
        {
            SqlCommand sql = new SqlCommand();
            sql.CommandText = "RechnungenDetailsSelectByRechnungenId";
            sql.Parameters.Add("@RechnungenId", SqlDbType.BigInt);
            // A long maps directly onto BigInt, so every id value fits without conversion.
            sql.Parameters["@RechnungenId"].Value = id;

            return SelectToDatabase(sql);
        }

        /// <summary>
        /// Get Rechnungen positions by Kunde
        /// </summary>
        public DataTable SelectByRechnungenIdKunde(long id)
        {
            SqlCommand sql = new SqlCommand();
            sql.CommandText = "RechnungSelectByIdkunde";
            sql.Parameters.Add("@Kunde", SqlDbType.BigInt);
            // Despite its name, the argument id is bound to @Kunde, so callers pass a Kunde key
            // here, not a RechnungenId.
            sql.Parameters["@Kunde"].Value = id;

            // Same path as SelectByRechnungenId; only the procedure and parameter name differ.
            return SelectToDatabase(sql);
        }
    }
}
