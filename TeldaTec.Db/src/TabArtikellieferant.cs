/*
 * Wraps the Artikel stored procedures in the same way as TabAnsprechpartner. Each select method
 * builds a SqlCommand with the procedure name and parameters and returns whatever the inherited
 * SelectToDatabase yields for it. DeleteById instead uses the inherited Connection directly: it
 * sets the command type to StoredProcedure, opens the connection, reads one scalar and closes the
 * connection in finally.
 */
using System;
using System.Data;
using System.Data.SqlClient;

namespace TeldaTec.Db
{
    public class TabArtikellieferant : BaseDataTable
    {
        public TabArtikellieferant(string tableName)
            : base(tableName)
        { }

        public DataTable SelectOverview()
        {
            SqlCommand sql = new SqlCommand();
            sql.CommandText = "ArtikelSelectOverview";
            return SelectToDatabase(sql);
        }

        /// <summary>
        /// Deletes through ArtikelDelete, with id and lastUpdate both inferred as BigInt. The
        /// result is true only for an Int32 zero reply; a non-zero or missing reply and any caught
        /// exception all give false.
        /// </summary>
        public bool DeleteById(long id, long lastUpdate)
        {
            SqlCommand sql = new SqlCommand();
            sql.CommandText = "ArtikelDelete";
            sql.Connection = Connection;
            sql.CommandType = System.Data.CommandType.StoredProcedure;
            sql.Parameters.AddWithValue("@Id", id);
            sql.Parameters.AddWithValue("@LastUpdate", lastUpdate);
            try
            {
                Connection.Open();
                // A null, DBNull or non-Int32 scalar turns into null here and so fails the r == 0
                // test. For example, a decimal 0 returns false.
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
                // Runs on every path, including after the catch, so this method does not leave the
                // shared Connection open.
                Connection.Close();
            }
        }

        public DataTable SelectSuche(string sucheText, int t)
        {
            SqlCommand sql = new SqlCommand();
            sql.CommandText = "ArtikelSelectTextByString";
            sql.Parameters.AddWithValue("@String", sucheText);
            sql.Parameters.AddWithValue("@t", t);

            return SelectToDatabase(sql);
        }

        public DataTable SelectPrintById(long id)
        {
            SqlCommand sql = new SqlCommand();
            sql.CommandText = "ArtikelSelectPrintById";
            sql.Parameters.Add("@Id", SqlDbType.BigInt);
            sql.Parameters["@Id"].Value = id;

            return SelectToDatabase(sql);
        }

        public DataTable SelectById(long id)
        {
            SqlCommand sql = new SqlCommand();
            sql.CommandText = "ArtikelSelectById";
            sql.Parameters.Add("@Id", SqlDbType.BigInt);
            sql.Parameters["@Id"].Value = id;

            return SelectToDatabase(sql);
        }

        public DataTable SelectByIdLieferant(long id)
        {
            SqlCommand sql = new SqlCommand();
            sql.CommandText = "ArtikelSelectByIdLieferant";
            sql.Parameters.Add("@Id", SqlDbType.BigInt);
            sql.Parameters["@Id"].Value = id;

            return SelectToDatabase(sql);
        }

        public DataTable SelectByIdU(long id)
        {
            SqlCommand sql = new SqlCommand();
            sql.CommandText = "ArtikelSelectByIdU";
            sql.Parameters.Add("@AuftragId", SqlDbType.BigInt);
            sql.Parameters["@AuftragId"].Value = id;

            return SelectToDatabase(sql);
        }

        public DataTable SelectMaxNr(string kreis, int zeit)
        {
            SqlCommand sql = new SqlCommand();
            sql.CommandText = "ArtikelSelectMaxNr";
            sql.Parameters.Add("@NummernKreis", SqlDbType.NVarChar);
            sql.Parameters["@NummernKreis"].Value = kreis;
            sql.Parameters.Add("@NummernZeit", SqlDbType.Int);
            sql.Parameters["@NummernZeit"].Value = zeit;

            return SelectToDatabase(sql);
        }
    }
}
