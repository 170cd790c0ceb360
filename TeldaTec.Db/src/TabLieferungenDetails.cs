/*
 * Runs the delivery-detail stored procedures in two patterns. The DataTable queries build a
 * command with only its text and typed parameters and hand it to the inherited SelectToDatabase.
 * The scalar calls bind to the inherited Connection, open it, read one value as Int64 and close it
 * in finally. A SqlException becomes 0, so callers cannot tell a failure from an empty result. All
 * scalar calls share one Connection, so they must not overlap: opening it while it is already open
 * throws InvalidOperationException, which is not caught.
 */
using System;
using System.Data;
using System.Data.SqlClient;

namespace TeldaTec.Db
{
    /// <summary>
    /// Class for manage the database table LieferungenDetails. SelectByLieferungenId and the
    /// one-argument SelectByLieferungen1Id come from TabLieferungenDetails1.
    /// </summary>
    public class TabLieferungenDetails : TabLieferungenDetails1
    {
        public TabLieferungenDetails(string tableName)
            : base(tableName)
        {
        }

        /// <summary>
        /// Get LieferungenDetails1 by LieferungId and Art
        /// </summary>
        public DataTable SelectByLieferungen1Id(long id, int a)
        {
            // The parameter list differs from the inherited one-argument form, so this overloads
            // it rather than hiding it; @Art is sent next to @LieferungId.
            SqlCommand cmd = new SqlCommand();
            cmd.CommandText = "LieferungenDetails1SelectByLieferungId";
            cmd.Parameters.Add("@LieferungId", SqlDbType.BigInt);
            cmd.Parameters["@LieferungId"].Value = id;
            cmd.Parameters.Add("@Art", SqlDbType.Int);
            cmd.Parameters["@Art"].Value = a;
            return SelectToDatabase(cmd);
        }

        /// <summary>
        /// Get LieferungenDetails by ArtikelId
        /// </summary>
        public DataTable SelectByArtikelId(long id)
        {
            // The command gets no connection or command type here; only its text and the BigInt
            // parameter are set.
            SqlCommand cmd = new SqlCommand();
            cmd.CommandText = "LieferungenDetailsSelectByArtikelId";
            cmd.Parameters.Add("@ArtikelId", SqlDbType.BigInt);
            cmd.Parameters["@ArtikelId"].Value = id;
            return SelectToDatabase(cmd);
        }

        /// <summary>
        /// Get the Lieferung of an Artikel by text, Artikelnr and Hersteller
        /// </summary>
        public long SelectByArtikelnrLiefer(string text, string artikel, string hersteller)
        {
            try
            {
                SqlCommand cmd = new SqlCommand();
                cmd.CommandText = "LieferungenDetailsSelectByArtikelnrLiefer";
                // The command must use the same Connection object that is opened and closed below.
                cmd.Connection = Connection;
                cmd.CommandType = CommandType.StoredProcedure;
                cmd.Parameters.AddWithValue("@text", text);
                cmd.Parameters.AddWithValue("@Artikelnr", artikel);
                cmd.Parameters.AddWithValue("@Hersteller", hersteller);
                // Open sits inside try, so the finally block closes the connection even when Open
                // itself fails.
                Connection.Open();
                // Only a boxed Int64 survives the as-cast. A scalar of 17 as bigint returns 17,
                // while 17 as int, DBNull or no row gives null, which Convert.ToInt64 turns into
                // 0.
                long? res = cmd.ExecuteScalar() as long?;
                return Convert.ToInt64(res);
            }
            catch (SqlException)
            {
                // A failed procedure returns 0, the same value as "no delivery found".
                return 0;
            }
            finally
            {
                Connection.Close();
            }
        }

        /// <summary>
        /// Preisanfrage position to Umwandeln
        /// </summary>
        public long UmwandlungLByDetails(long id, long e, float menge, long artikel)
        {
            try
            {
                SqlCommand cmd = new SqlCommand();
                cmd.CommandText = "LieferungenUmwandelnDetailsL";
                cmd.Connection = Connection;
                cmd.CommandType = CommandType.StoredProcedure;
                cmd.Parameters.AddWithValue("@Id", id);
                // The argument e is sent as @n.
                cmd.Parameters.AddWithValue("@n", e);
                // AddWithValue infers Real from float, so the quantity keeps single precision; for
                // example, 0.1f arrives as about 0.1000000015.
                cmd.Parameters.AddWithValue("@Menge", menge);
                cmd.Parameters.AddWithValue("@ArtikelId", artikel);
                Connection.Open();
                // As above, 0 comes back when the procedure yields no Int64.
                long? res = cmd.ExecuteScalar() as long?;
                return Convert.ToInt64(res);
            }
            catch (SqlException)
            {
                return 0;
            }
            finally
            {
                Connection.Close();
            }
        }

        /// <summary>
        /// Preisanfrage to Umwandeln
        /// </summary>
        public long UmwandlungLBy(long id, int art)
        {
            try
            {
                SqlCommand cmd = new SqlCommand();
                cmd.CommandText = "LieferungenUmwandelnL";
                cmd.Connection = Connection;
                cmd.CommandType = CommandType.StoredProcedure;
                cmd.Parameters.AddWithValue("@Id", id);
                // art is sent as @Art and inferred as Int.
                cmd.Parameters.AddWithValue("@Art", art);
                Connection.Open();
                long? res = cmd.ExecuteScalar() as long?;
                return Convert.ToInt64(res);
            }
            catch (SqlException)
            {
                return 0;
            }
            finally
            {
                Connection.Close();
            }
        }

        /// <summary>
        /// A new article numbered nr from position id of a price request or order; the article's id.
        /// </summary>
        public long Artikelneu(string nr, long id)
        {
            try
            {
                SqlCommand com = new SqlCommand();
                com.CommandText = "LieferungenArtikelnrneu";
                com.Connection = Connection;
                com.CommandType = CommandType.StoredProcedure;
                // nr is passed as a string and inferred as NVarChar.
                com.Parameters.AddWithValue("@artikelnr", nr);
                com.Parameters.AddWithValue("@Id", id);
                Connection.Open();
                long? i = com.ExecuteScalar() as long?;
                // A result of 0 means no article id, whether the procedure returned nothing,
                // returned a non-Int64 value or failed.
                return Convert.ToInt64(i);
            }
            catch (SqlException)
            {
                return 0;
            }
            finally
            {
                Connection.Close();
            }
        }
    }
}
