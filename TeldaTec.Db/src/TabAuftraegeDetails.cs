/*
 * Runs a set of read-only stored-procedure queries and returns each result as a DataTable. Every
 * method follows the same path: it creates a new SqlCommand, puts the procedure name in
 * CommandText, adds typed parameters by name and sets their values, then passes the command to the
 * inherited SelectToDatabase. No state is shared between calls, so the methods can be called in
 * any order.
 */
using System;
using System.Data;
using System.Data.SqlClient;

namespace TeldaTec.Db
{
    public class TabAuftraegeDetails : BaseDataTable
    {
        /// <summary>
        /// The table name is handed to BaseDataTable unchanged.
        /// </summary>
        public TabAuftraegeDetails(string tableName)
            : base(tableName)
        { }

        /// <summary>
        /// Filters by three values at once; ohr is bound as NVarChar without a declared size.
        /// </summary>
        public DataTable SelectByAuftraegeId(long id, long TierId, string ohr)

            {
                SqlCommand cmd1 = new SqlCommand();
                cmd1.CommandText = "AuftraegeDetailsSelectByAuftragId";
                cmd1.Parameters.Add("@AuftragId", SqlDbType.BigInt);
                cmd1.Parameters["@AuftragId"].Value = id;
                cmd1.Parameters.Add("@TierId", SqlDbType.BigInt);
                cmd1.Parameters["@TierId"].Value = TierId;
                cmd1.Parameters.Add("@ohr", SqlDbType.NVarChar);
                cmd1.Parameters["@ohr"].Value = ohr;


                return SelectToDatabase(cmd1);
            }

        public DataTable SelectByAuftraegeIdKunde(long id)
        {
            SqlCommand cmd1 = new SqlCommand();
            cmd1.CommandText = "AuftragSelectByIdkunde";
            cmd1.Parameters.Add("@Kunde", SqlDbType.BigInt);
            cmd1.Parameters["@Kunde"].Value = id;


            return SelectToDatabase(cmd1);
        }

        public DataTable SelectByAuftragIdU(long id)
        {
            SqlCommand cmd1 = new SqlCommand();
            cmd1.CommandText = "AuftragDetailsSelectByAuftragIdU";
            cmd1.Parameters.Add("@AngebotId", SqlDbType.BigInt);
            cmd1.Parameters["@AngebotId"].Value = id;


            return SelectToDatabase(cmd1);
        }
        /// <summary>
        /// Here the id arrives as a string and is sent as Text, alongside an integer art.
        /// </summary>
        public DataTable SelectByAuftragIdUm(string id,Int32 art)
        {
            SqlCommand cmd1 = new SqlCommand();
            cmd1.CommandText = "AuftragDetailsSelectByAuftragIdUm";
            cmd1.Parameters.Add("@AuftragId", SqlDbType.Text);
            cmd1.Parameters["@AuftragId"].Value = id;
            cmd1.Parameters.Add("@art", SqlDbType.Int);
            cmd1.Parameters["@art"].Value = art;


            return SelectToDatabase(cmd1);
        }
        public DataTable HistorieIdUm(long id, Int32 art, Int32 art1)
        {
            SqlCommand cmd1 = new SqlCommand();
            cmd1.CommandText = "HistorieId";
            cmd1.Parameters.Add("@Id", SqlDbType.BigInt);
            cmd1.Parameters["@Id"].Value = id;
            cmd1.Parameters.Add("@art", SqlDbType.Int);
            cmd1.Parameters["@art"].Value = art;
            cmd1.Parameters.Add("@art1", SqlDbType.Int);
            cmd1.Parameters["@art1"].Value = art1;

            return SelectToDatabase(cmd1);
        }
    }
}
