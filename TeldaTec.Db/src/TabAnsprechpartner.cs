/*
 * Wraps the Ansprechpartner stored procedures in one method each. Each select method builds a new
 * SqlCommand that holds only the procedure name and its typed parameters, then hands it to the
 * inherited SelectToDatabase, which returns the DataTable; the connection and command type are
 * left to that base method. DeleteById works differently: it binds the command to the inherited
 * Connection, marks it as a stored procedure, opens and closes that connection itself and turns
 * the procedure's scalar reply into a bool.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using TeldaTec.Db.Properties;

namespace TeldaTec.Db
{
    public class TabAnsprechpartner : BaseDataTable
    {
        public TabAnsprechpartner(string tableName)
            : base(tableName)
        { }

        public DataTable SelectOverview()
        {
            SqlCommand sql = new SqlCommand();
            sql.CommandText = "AnsprechpartnerSelectOverview";
            return SelectToDatabase(sql);
        }

        /// <summary>
        /// Runs AnsprechpartnerDelete with the record id and the caller's lastUpdate value.
        /// AddWithValue infers BigInt for both from the long arguments. It returns true only when
        /// the procedure answers with an int 0; any other reply, no reply or an exception gives
        /// false, so callers cannot tell an error from a non-zero answer.
        /// </summary>
        public bool DeleteById(long id, long lastUpdate)
        {
            SqlCommand sql = new SqlCommand();
            sql.CommandText = "AnsprechpartnerDelete";
            sql.Connection = Connection;
            sql.CommandType = System.Data.CommandType.StoredProcedure;
            sql.Parameters.AddWithValue("@Id", id);
            sql.Parameters.AddWithValue("@LastUpdate", lastUpdate);
            try
            {
                Connection.Open();
                // The 'as int?' cast yields null for null, DBNull or any non-Int32 result. A boxed
                // long 0 becomes null, and null == 0 is false, so only an Int32 zero counts as
                // success.
                int? r = sql.ExecuteScalar() as int?;
                if (r == 0)
                {
                    return true;
                }
                return false;
            }
            catch (Exception)
            {
                return false;
            }
            finally
            {
                Connection.Close();
            }
        }

        public DataTable SelectSuche(string sucheText, int t)
        {
            SqlCommand sql = new SqlCommand();
            sql.CommandText = "AnsprechpartnerSelectTextByString";
            sql.Parameters.AddWithValue("@String", sucheText);
            sql.Parameters.AddWithValue("@t", t);

            return SelectToDatabase(sql);
        }

        public DataTable SelectPrintById(long id)
        {
            SqlCommand sql = new SqlCommand();
            sql.CommandText = "AnsprechpartnerSelectPrintById";
            sql.Parameters.Add("@Id", SqlDbType.BigInt);
            sql.Parameters["@Id"].Value = id;

            return SelectToDatabase(sql);
        }

        public DataTable SelectById(long id,short t)
        {
            SqlCommand sql = new SqlCommand();
            sql.CommandText = "AnsprechpartnerSelectById";
            sql.Parameters.Add("@Id", SqlDbType.BigInt);
            sql.Parameters["@Id"].Value = id;
            sql.Parameters.Add("@art", SqlDbType.SmallInt);
            sql.Parameters["@art"].Value = t;
            return SelectToDatabase(sql);
        }

        public DataTable textbaustein(String sql)
        {
            SqlCommand sq = new SqlCommand();
            sq.CommandText = "textbausteinsuchen";
            sq.Parameters.Add("@sql", SqlDbType.NVarChar);
            sq.Parameters["@sql"].Value = sql;

            return SelectToDatabase(sq);
        }

        public DataTable SelectByIdA(long id, short t)
        {
            SqlCommand sql = new SqlCommand();
            sql.CommandText = "AnsprechpartnerSelectByIdA";
            sql.Parameters.Add("@Id", SqlDbType.BigInt);
            sql.Parameters["@Id"].Value = id;
            sql.Parameters.Add("@Art", SqlDbType.SmallInt);
            sql.Parameters["@Art"].Value = t;

            return SelectToDatabase(sql);
        }

        public DataTable SelectByIdU(long id)
        {
            SqlCommand sql = new SqlCommand();
            sql.CommandText = "AnsprechpartnerSelectByIdU";
            sql.Parameters.Add("@AuftragId", SqlDbType.BigInt);
            sql.Parameters["@AuftragId"].Value = id;

            return SelectToDatabase(sql);
        }


        public DataTable SelectMaxNr(string kreis, int zeit)
        {
            SqlCommand sql = new SqlCommand();
            sql.CommandText = "AnsprechpartnerSelectMaxNr";
            sql.Parameters.Add("@NummernKreis", SqlDbType.NVarChar);
            sql.Parameters["@NummernKreis"].Value = kreis;
            sql.Parameters.Add("@NummernZeit", SqlDbType.Int);
            sql.Parameters["@NummernZeit"].Value = zeit;

            return SelectToDatabase(sql);
        }
    }
}
