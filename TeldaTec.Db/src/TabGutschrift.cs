/*
 * Gives callers access to Gutschrift data through stored procedures and through raw SQL text.
 * Lookups build a parameterised command and hand it to the inherited SelectToDatabase. Every other
 * method wires its command to the inherited Connection, opens it immediately before executing and
 * closes it in finally, so the connection is closed after every call whether or not the call
 * succeeded. The Umwandlung and Kopie methods share one shape: they send an id plus one or two
 * numbers and return the procedure's scalar as a long, turning any SqlException into 0. Failure is
 * reported differently per method: as a rethrow, 0, false or the text False.
 */
using System;
using System.Data.SqlClient;
using System.Data;

namespace TeldaTec.Db
{
    /// <summary>
    /// Summary description for TabGutschrift.
    /// </summary>
    public class TabGutschrift : BaseDataTable
    {
        /// <summary>
        /// Constructor for Class TabGutschrift
        /// </summary>
        public TabGutschrift(string tableName)
            : base(tableName)
        {
        }
        /// <summary>
        /// Runs Reportladenr with s as a Text parameter and casts the first column of the first row
        /// to byte[]. A non-binary value makes that cast throw. Every exception is rethrown with
        /// the bare throw, which keeps its stack trace.
        /// </summary>
        public byte[] reportladenr_flxr(string s)
        {
            SqlCommand insertCommand = new SqlCommand();
            insertCommand.CommandText = "Reportladenr";
            insertCommand.Connection = Connection;
            insertCommand.CommandType = CommandType.StoredProcedure;
            insertCommand.Parameters.Add("@text", SqlDbType.Text);
            insertCommand.Parameters["@text"].Value = s;


            try
            {
                insertCommand.Connection.Open();
                return (byte[])insertCommand.ExecuteScalar();
            }
            catch (Exception)
            {
                throw;
            }
            finally
            {
                insertCommand.Connection.Close();
            }

        }
        /// <summary>
        /// Stores a path and image bytes through ReportInsert and returns the scalar if it is
        /// positive, otherwise 0. For example, 8 returns 8, while 0, a negative number or a null
        /// result all return 0. Exceptions are rethrown once finally has closed the connection.
        /// </summary>
        public virtual long InsertReport_flxr(string p, byte[] imageSampleData)
        {

            SqlCommand insertCommand = new SqlCommand();
            insertCommand.CommandText = "ReportInsert";
            insertCommand.Connection = Connection;
            insertCommand.CommandType = CommandType.StoredProcedure;

            // Add Parameters to SPROC
            insertCommand.Parameters.AddWithValue("@Pfad ", p);
            insertCommand.Parameters.AddWithValue("@image ", imageSampleData);

            try
            {
                insertCommand.Connection.Open();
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
                insertCommand.Connection.Close();
            }
        }
        public DataTable SelectOverview(string s)
        {
            SqlCommand selectCommand = new SqlCommand();
            selectCommand.CommandText = "GutschriftSelectOverview";
            selectCommand.Parameters.Add("@Sql", SqlDbType.NText);
            selectCommand.Parameters["@Sql"].Value = s;

            return SelectToDatabase(selectCommand);
        }
        /// <summary>
        /// Takes no parameters, so the whole selection is decided by GutschriftSelectOverviewchef.
        /// </summary>
        public DataTable SelectOverviews()
        {
            SqlCommand selectCommand = new SqlCommand();
            selectCommand.CommandText = "GutschriftSelectOverviewchef";

            return SelectToDatabase(selectCommand);

        }
        public DataTable BezahlungZa(long nr)
        {
            SqlCommand selectCommand = new SqlCommand();
            selectCommand.CommandText = "BezahlungZa";
            selectCommand.Parameters.Add("@Id", SqlDbType.BigInt);
            selectCommand.Parameters["@Id"].Value = nr;
            return SelectToDatabase(selectCommand);
        }
        public DataTable Bezahl(long nr)
        {
            SqlCommand selectCommand = new SqlCommand();
            selectCommand.CommandText = "Bezahl";
            selectCommand.Parameters.Add("@Id", SqlDbType.BigInt);
            selectCommand.Parameters["@Id"].Value = nr;
            return SelectToDatabase(selectCommand);
        }

        public DataTable SelectByIdU(long id)
        {
            SqlCommand selectCommand = new SqlCommand();
            selectCommand.CommandText = "GutschriftDetailsSelectByGutschriftIdU";
            selectCommand.Parameters.Add("@GutschriftId", SqlDbType.BigInt);
            selectCommand.Parameters["@GutschriftId"].Value = id;
            return SelectToDatabase(selectCommand);
        }
        public long UmwandlungByDetailsG(long id, long e, long nr)
        {
            try
            {
                SqlCommand command = new SqlCommand();
                command.CommandText = "GutschriftUmwandelnDetailsG";
                command.Connection = Connection;
                command.CommandType = CommandType.StoredProcedure;
                command.Parameters.AddWithValue("@Id", id);
                command.Parameters.AddWithValue("@n", e);
                command.Parameters.AddWithValue("@nr", nr);
                Connection.Open();
                long? ergebnis = command.ExecuteScalar() as long?;
                return (Convert.ToInt64(ergebnis));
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

        public long UmwandlungGById(long id, long e, string sa)
        {
            try
            {
                SqlCommand command = new SqlCommand();
                command.CommandText = "GutschriftUmwandelnG";
                command.Connection = Connection;
                command.CommandType = CommandType.StoredProcedure;
                command.Parameters.AddWithValue("@Id", id);
                command.Parameters.AddWithValue("@LastUpdate", e);
                command.Parameters.AddWithValue("@sa", sa);
                Connection.Open();
                long? ergebnis = command.ExecuteScalar() as long?;
                return (Convert.ToInt64(ergebnis));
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
        public DataTable SelectPrintById(long id)
        {
            SqlCommand selectCommand = new SqlCommand();
            selectCommand.CommandText = "GutschriftSelectPrintById";
            selectCommand.Parameters.Add("@Id", SqlDbType.BigInt);
            selectCommand.Parameters["@Id"].Value = id;
            return SelectToDatabase(selectCommand);
        }

        /// <summary>
        /// Executes sql as plain text and reports only whether it ran. It returns true when
        /// ExecuteNonQuery completes and false on any exception; the affected-row count is
        /// discarded.
        /// </summary>
        public bool SQLDirekt(string sql)
        {
            SqlCommand command = new SqlCommand();
            command.CommandText = sql;
            command.Connection = Connection;
            command.CommandType = CommandType.Text;

            try
            {
                Connection.Open();
                command.ExecuteNonQuery();
            }
            catch (Exception)
            {
                return false;
            }
            finally
            {
                Connection.Close();

            }
            return true;
        }
        /// <summary>
        /// Executes sql and returns the first column of the first row as an int. If there are no
        /// rows, the null scalar converts to 0. Any exception also returns 0, including a
        /// non-numeric value or one too large for Int32.
        /// </summary>
        public int exDirekt(string sql)
        {
            SqlCommand command = new SqlCommand();
            command.CommandText = sql;
            command.Connection = Connection;
            command.CommandType = CommandType.Text;

            try
            {
                Connection.Open();
                int er = Convert.ToInt32(command.ExecuteScalar());
                // er is already an int, so this conversion returns it unchanged.
                return Convert.ToInt32(er);
            }
            catch (Exception)
            {
                return 0;
            }
            finally
            {
                Connection.Close();

            }

        }

        /// <summary>
        /// Executes sql and returns the first scalar converted to text. On any exception it returns
        /// the literal string False instead of throwing.
        /// </summary>
        public string SQLDirektnetto(string sql)
        {
            SqlCommand command = new SqlCommand();
            command.CommandText = sql;
            command.Connection = Connection;
            command.CommandType = CommandType.Text;

            try
            {
                Connection.Open();
                string er = Convert.ToString(command.ExecuteScalar());
                return Convert.ToString(er);
            }
            catch (Exception)
            {
                return "False";
            }
            finally
            {
                Connection.Close();

            }
        }
        public long RechnungKopieId(long id, long e)
        {
            try
            {
                SqlCommand command = new SqlCommand();
                command.CommandText = "GutschriftKopie";
                command.Connection = Connection;
                command.CommandType = CommandType.StoredProcedure;
                command.Parameters.AddWithValue("@Id", id);
                command.Parameters.AddWithValue("@LastUpdate", e);
                Connection.Open();
                long? ergebnis = command.ExecuteScalar() as long?;
                return (Convert.ToInt64(ergebnis));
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
        /// Queries RechnungenSelectById rather than a Gutschrift procedure, passing the given id.
        /// </summary>
        public DataTable AuswahlSelectById(long id)
        {
            SqlCommand selectCommand = new SqlCommand();
            selectCommand.CommandText = "RechnungenSelectById";
            selectCommand.Parameters.Add("@Id", SqlDbType.BigInt);
            selectCommand.Parameters["@Id"].Value = id;
            return SelectToDatabase(selectCommand);
        }
        public DataTable SelectById(long id)
        {
            SqlCommand selectCommand = new SqlCommand();
            selectCommand.CommandText = "GutschriftSelectById";
            selectCommand.Parameters.Add("@Id", SqlDbType.BigInt);
            selectCommand.Parameters["@Id"].Value = id;
            return SelectToDatabase(selectCommand);
        }
        public DataTable SelectByIdL(long id)
        {
            SqlCommand selectCommand = new SqlCommand();
            selectCommand.CommandText = "GutschriftSelectByIdL";
            selectCommand.Parameters.Add("@Id", SqlDbType.BigInt);
            selectCommand.Parameters["@Id"].Value = id;
            return SelectToDatabase(selectCommand);
        }
        /// <summary>
        /// The parameter is added under a name that ends in a space, and its value is set through
        /// that exact key. The indexer lookup must use the same string, trailing space included, or
        /// it throws.
        /// </summary>
        public DataTable SelectByIdUz(long id)
        {
            SqlCommand selectCommand = new SqlCommand();
            selectCommand.CommandText = "GutschriftDetailsSelectByRechnungenIdU";
            selectCommand.Parameters.Add("@GutschriftId ", SqlDbType.BigInt);
            selectCommand.Parameters["@GutschriftId "].Value = id;
            return SelectToDatabase(selectCommand);
        }
        public DataTable SelectMaxNr(string kreis, int zeit)
        {
            SqlCommand selectCommand = new SqlCommand();
            selectCommand.CommandText = "GutschriftSelectMaxNr";
            selectCommand.Parameters.Add("@NummernKreis", SqlDbType.NVarChar);
            selectCommand.Parameters["@NummernKreis"].Value = kreis;
            selectCommand.Parameters.Add("@NummernZeit", SqlDbType.Int);
            selectCommand.Parameters["@NummernZeit"].Value = zeit;
            return SelectToDatabase(selectCommand);
        }

        public long UmwandlungRById(long id, long e)
        {
            try
            {
                SqlCommand command = new SqlCommand();
                command.CommandText = "GutschriftUmwandelnL";
                command.Connection = Connection;
                command.CommandType = CommandType.StoredProcedure;
                command.Parameters.AddWithValue("@Id", id);
                command.Parameters.AddWithValue("@LastUpdate", e);
                Connection.Open();
                long? ergebnis = command.ExecuteScalar() as long?;
                return (Convert.ToInt64(ergebnis));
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
        /// Same as UmwandlungRById, but against GutschriftUmwandelnAn.
        /// </summary>
        public long UmwandlungAnById(long id, long e)
        {
            try
            {
                SqlCommand command = new SqlCommand();
                command.CommandText = "GutschriftUmwandelnAn";
                command.Connection = Connection;
                command.CommandType = CommandType.StoredProcedure;
                command.Parameters.AddWithValue("@Id", id);
                command.Parameters.AddWithValue("@LastUpdate", e);
                Connection.Open();
                long? ergebnis = command.ExecuteScalar() as long?;
                return (Convert.ToInt64(ergebnis));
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
        /// Same two-parameter pattern against GutschriftUmwandelnR.
        /// </summary>
        public long UmwandlungReById(long id, long e)
        {
            try
            {
                SqlCommand command = new SqlCommand();
                command.CommandText = "GutschriftUmwandelnR";
                command.Connection = Connection;
                command.CommandType = CommandType.StoredProcedure;
                command.Parameters.AddWithValue("@Id", id);
                command.Parameters.AddWithValue("@LastUpdate", e);
                Connection.Open();
                long? ergebnis = command.ExecuteScalar() as long?;
                return (Convert.ToInt64(ergebnis));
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
        /// Same two-parameter pattern against GutschriftUmwandelnAu.
        /// </summary>
        public long UmwandlungAuById(long id, long e)
        {
            try
            {
                SqlCommand command = new SqlCommand();
                command.CommandText = "GutschriftUmwandelnAu";
                command.Connection = Connection;
                command.CommandType = CommandType.StoredProcedure;
                command.Parameters.AddWithValue("@Id", id);
                command.Parameters.AddWithValue("@LastUpdate", e);
                Connection.Open();
                long? ergebnis = command.ExecuteScalar() as long?;
                return (Convert.ToInt64(ergebnis));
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

        public long UmwandlungByDetailsL(long id, long e, long nr)
        {
            try
            {
                SqlCommand command = new SqlCommand();
                command.CommandText = "GutschriftUmwandelnDetailsL";
                command.Connection = Connection;
                command.CommandType = CommandType.StoredProcedure;
                command.Parameters.AddWithValue("@Id", id);
                command.Parameters.AddWithValue("@n", e);
                command.Parameters.AddWithValue("@nr", nr);
                Connection.Open();
                long? ergebnis = command.ExecuteScalar() as long?;
                return (Convert.ToInt64(ergebnis));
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
        /// Same three-parameter pattern against GutschriftUmwandelnDetailsR.
        /// </summary>
        public long UmwandlungByDetailsRe(long id, long e, long nr)
        {
            try
            {
                SqlCommand command = new SqlCommand();
                command.CommandText = "GutschriftUmwandelnDetailsR";
                command.Connection = Connection;
                command.CommandType = CommandType.StoredProcedure;
                command.Parameters.AddWithValue("@Id", id);
                command.Parameters.AddWithValue("@n", e);
                command.Parameters.AddWithValue("@nr", nr);
                Connection.Open();
                long? ergebnis = command.ExecuteScalar() as long?;
                return (Convert.ToInt64(ergebnis));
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
        /// Same three-parameter pattern against GutschriftUmwandelnDetailsAn.
        /// </summary>
        public long UmwandlungByDetailsAn(long id, long e, long nr)
        {
            try
            {
                SqlCommand command = new SqlCommand();
                command.CommandText = "GutschriftUmwandelnDetailsAn";
                command.Connection = Connection;
                command.CommandType = CommandType.StoredProcedure;
                command.Parameters.AddWithValue("@Id", id);
                command.Parameters.AddWithValue("@n", e);
                command.Parameters.AddWithValue("@nr", nr);
                Connection.Open();
                long? ergebnis = command.ExecuteScalar() as long?;
                return (Convert.ToInt64(ergebnis));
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
        /// Same three-parameter pattern against GutschriftUmwandelnDetailsAu.
        /// </summary>
        public long UmwandlungByDetailsAu(long id, long e, long nr)
        {
            try
            {
                SqlCommand command = new SqlCommand();
                command.CommandText = "GutschriftUmwandelnDetailsAu";
                command.Connection = Connection;
                command.CommandType = CommandType.StoredProcedure;
                command.Parameters.AddWithValue("@Id", id);
                command.Parameters.AddWithValue("@n", e);
                command.Parameters.AddWithValue("@nr", nr);
                Connection.Open();
                long? ergebnis = command.ExecuteScalar() as long?;
                return (Convert.ToInt64(ergebnis));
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
        /// Deletes through GutschriftDelete, sending lastUpdate along with the id. It reports
        /// success only when the scalar is an int equal to 0. A scalar of 0 gives true and 1 gives
        /// false. No row, or a bigint 0, fails the as int? test and becomes null; null == 0 is
        /// false, so the result is false. Any exception also returns false.
        /// </summary>
        public bool DeleteById(long id, long lastUpdate)
        {
            SqlCommand command = new SqlCommand();
            command.CommandText = "GutschriftDelete";
            command.Connection = Connection;
            command.CommandType = CommandType.StoredProcedure;
            command.Parameters.AddWithValue("@Id", id);
            command.Parameters.AddWithValue("@LastUpdate", lastUpdate);

            try
            {
                Connection.Open();
                int? count = command.ExecuteScalar() as int?;
                if (count == 0)
                    return true;
                else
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

    }
}
