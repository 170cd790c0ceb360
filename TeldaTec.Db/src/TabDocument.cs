/*
 * Wraps the stored procedures for document records. Insert wires its own command to the inherited
 * Connection, opens it just before executing and closes it in finally. The four lookups only build
 * a parameterised command and pass it to the inherited SelectToDatabase, returning the DataTable
 * it gives back.
 */
using System;
using System.Data.SqlClient;
using System.Data;

namespace TeldaTec.Db
{
    public class TabDocument : BaseDataTable
    {
        public TabDocument(string tableName)
            : base(tableName)
        {
        }
        /// <summary>
        /// Inserts through DoKumentInsert and returns the scalar only when it is positive,
        /// otherwise 0. For example, a scalar of 17 returns 17, while -1 returns 0, and so does no
        /// row, because Convert.ToInt64 turns null into 0. Any exception is rethrown, and the
        /// connection is closed in finally either way.
        /// </summary>
        public virtual long Insert(long id, string p, string n, string g, string a)
        {

            SqlCommand insertCommand = new SqlCommand();
            insertCommand.CommandText = "DoKumentInsert";
            insertCommand.Connection = Connection;
            insertCommand.CommandType = CommandType.StoredProcedure;

            // Add Parameters to SPROC
            insertCommand.Parameters.AddWithValue("@RechnungId", id);
            // Stored-procedure parameters are sent by name, so adding @art before @grosse does not
            // matter even though the arguments arrive as g and then a.
            insertCommand.Parameters.AddWithValue("@Pfad ", p);
            insertCommand.Parameters.AddWithValue("@name ", n);
            insertCommand.Parameters.AddWithValue("@art ", a);
            insertCommand.Parameters.AddWithValue("@grosse ", g);
            // DateTime.Now is the local machine time, not UTC.
            insertCommand.Parameters.AddWithValue("@Datum ", DateTime.Now);
            try
            {
                Connection.Open();
                Int64 nr = Convert.ToInt64(insertCommand.ExecuteScalar());
                if (nr > 0)
                    return nr;
                else
                    return 0;
            }
            catch (Exception e)
            {
                throw e;
            }
            finally
            {
                Connection.Close();
            }
        }
        public DataTable SelectOverview(long id, int nr)
        {
            SqlCommand selectCommand = new SqlCommand();
            selectCommand.CommandText = "DocumentSelectOverview";
            selectCommand.Parameters.Add("@Id", SqlDbType.BigInt);
            selectCommand.Parameters["@Id"].Value = id;
            selectCommand.Parameters.Add("@art", SqlDbType.Int);
            selectCommand.Parameters["@art"].Value = nr;
            return SelectToDatabase(selectCommand);
        }
        public DataTable AgfaSelectOverview(long id)
        {
            SqlCommand selectCommand = new SqlCommand();
            selectCommand.CommandText = "AgfaSelectOverview";
            selectCommand.Parameters.Add("@TierId", SqlDbType.BigInt);
            selectCommand.Parameters["@TierId"].Value = id;
            return SelectToDatabase(selectCommand);
        }
        public DataTable SelectOverviewDoc(long id, int nr)
        {
            SqlCommand selectCommand = new SqlCommand();
            selectCommand.CommandText = "DocSelectInfo";
            selectCommand.Parameters.Add("@Id", SqlDbType.BigInt);
            selectCommand.Parameters["@Id"].Value = id;
            selectCommand.Parameters.Add("@art", SqlDbType.Int);
            selectCommand.Parameters["@art"].Value = nr;
            return SelectToDatabase(selectCommand);
        }
        public DataTable SelectOverviewzeit(long id)
        {
            SqlCommand selectCommand = new SqlCommand();
            selectCommand.CommandText = "selectzeitauftrag";
            selectCommand.Parameters.Add("@Idauftrag", SqlDbType.BigInt);
            selectCommand.Parameters["@Idauftrag"].Value = id;
            return SelectToDatabase(selectCommand);
        }
    }
}
