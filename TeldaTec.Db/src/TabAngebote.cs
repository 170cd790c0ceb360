/*
 * Wraps stored-procedure calls for Angebote. Read methods build a SqlCommand with only a procedure
 * name or SQL text and typed parameters, then hand it to the inherited SelectToDatabase or
 * SelectToDatabasetext, which return a DataTable. Write-style methods (conversions, copy, EAN
 * insert, print right, delete) work differently: they bind the inherited Connection and
 * CommandType.StoredProcedure themselves, open the connection, read one scalar with ExecuteScalar
 * and close it in a finally block. All of them open and close the same shared Connection, so on
 * one instance a call must finish before the next one opens it again. Database errors mostly
 * become a neutral return value (0, an empty string or false) instead of an exception.
 */
using System;
using System.Data;
using System.Data.SqlClient;

namespace TeldaTec.Db
{
    /// <summary>
    /// Class for manage the database table Angebote
    /// </summary>
    public class TabAngebote : BaseDataTable
    {
        #region Konstruktor
        /// <summary>
        /// Constructur
        /// </summary>
        public TabAngebote(string tableName)
            : base(tableName)
        {
        }
        #endregion
        #region Allgemeine DB-Anfragen

        public DataTable SelectOverview(string SQL)
        {
            SqlCommand selectCommand = new SqlCommand();
            selectCommand.CommandText = "AngeboteSelectOverview";
            // Added with a type but no size, so SqlClient derives the NVarChar length from the
            // assigned string.
            selectCommand.Parameters.Add("@SQL", SqlDbType.NVarChar);
            selectCommand.Parameters["@SQL"].Value = SQL;
            // Neither Connection nor CommandType is assigned in this method; the command goes to
            // SelectToDatabase with only its text and parameter.
            return (SelectToDatabase(selectCommand));
        }
       
        public long Artikelneu(string s, long id)
        {
            try
            {
                var cmd = new SqlCommand();

                cmd.CommandText = "AngeboteArtikelnrneu";
                // Unlike the select methods, this one binds the inherited Connection and marks the
                // command as a stored procedure itself, because it executes directly instead of
                // going through SelectToDatabase.
                cmd.Connection = Connection;
                cmd.CommandType = CommandType.StoredProcedure;
                cmd.Parameters.AddWithValue("@artikelnr", s);
                cmd.Parameters.AddWithValue("@Id", id);
                // Opened inside try so the finally closes it even when Open or the execution
                // throws; only SqlException is caught, and any other exception still propagates
                // after the close.
                Connection.Open();

                // The as-cast keeps only a boxed long: a bigint result of 42 gives 42, while
                // DBNull, no row (null) or a value of another type such as int gives null, which
                // Convert.ToInt64 turns into 0.
                long? retVal = cmd.ExecuteScalar() as long?;
                return Convert.ToInt64(retVal);
            }
            catch (SqlException)
            {
                // Every SqlException, including one raised by Open, collapses into 0, the same
                // value an empty or non-bigint result produces.
                return 0;
            }
            finally
            {
                Connection.Close();
            }
        }
        /// <summary>
        /// Get Provision overview by Id
        /// </summary>
        /// <param name="Id"></param>
        public DataTable SelectOverviewP(long Id)
        {
            var selectCommand = new SqlCommand();

            // Uses the provision procedure, not an Angebote one, but follows the same
            // SelectToDatabase path as the other readers in this class.
            selectCommand.CommandText = "ProvisionSelectOverview";
            selectCommand.Parameters.Add("@Id", SqlDbType.Int);
            selectCommand.Parameters["@Id"].Value = Id;

            return (SelectToDatabase(selectCommand));
        }

        /// <summary>
        /// The given text becomes the whole command instead of a procedure name and runs through
        /// SelectToDatabasetext; no parameters are attached, so everything the query needs must
        /// already be inside sql.
        /// </summary>
        public DataTable Abfragetable(string sql)
        {
           
            var selectCommand = new SqlCommand();
            selectCommand.CommandText = sql;
            return (SelectToDatabasetext(selectCommand));
        }
        /// <summary>
        /// Same path as Abfragetable: the string is the complete command text, sent through
        /// SelectToDatabasetext without parameters.
        /// </summary>
        public DataTable Abfrageusertable(string sql)
        {

            var selectCommand = new SqlCommand();
            selectCommand.CommandText = sql;
            return (SelectToDatabasetext(selectCommand));
        }
        public DataTable SelectPrintById(long id)
        {
            SqlCommand selectCommand = new SqlCommand();
            selectCommand.CommandText = "AngeboteSelectPrintById";
            selectCommand.Parameters.Add("@Id", SqlDbType.BigInt);
            selectCommand.Parameters["@Id"].Value = id;
            return (SelectToDatabase(selectCommand));
        }
        /// <summary>
        /// Get Angebote by Id
        /// </summary>
        public DataTable SelectById(long id)
        {
            var selectCommand = new SqlCommand();

            // Same shape as SelectPrintById, but a different procedure, so the same id yields the
            // result set of AngeboteSelectById instead.
            selectCommand.CommandText = "AngeboteSelectById";
            selectCommand.Parameters.Add("@Id", SqlDbType.BigInt);
            selectCommand.Parameters["@Id"].Value = id;

            return (SelectToDatabase(selectCommand));
        }
        /// <summary>
        /// Get max Angebote number by Nummernkreis and Zeit
        /// </summary>
        public DataTable SelectMaxNr(string kreis, int zeit )
        {
            var selectCommand = new SqlCommand();

            // The two parts of the number range go as NVarChar @NummernKreis and Int @NummernZeit;
            // the maximum comes back as a DataTable, not as a scalar like the conversion methods.
            selectCommand.CommandText = "AngeboteSelectMaxNr";
            selectCommand.Parameters.Add("@NummernKreis", SqlDbType.NVarChar);
            selectCommand.Parameters["@NummernKreis"].Value = kreis;
            selectCommand.Parameters.Add("@NummernZeit", SqlDbType.Int);
            selectCommand.Parameters["@NummernZeit"].Value = zeit;


            return (SelectToDatabase(selectCommand));
        }
        /// <summary>
        /// Angebote to Umwandeln
        /// </summary>
        public long UmwandlungRById(long id, long e,string sa)
        {
            // Runs AngebotUmwandelnR for offer id with e as @LastUpdate and sa as @sa, and returns
            // the procedure's scalar as a long, or 0 on SqlException or a non-bigint result.
            try
            {
                var cmd = new SqlCommand();

                cmd.CommandText = "AngebotUmwandelnR";
                cmd.Connection = Connection;
                cmd.CommandType = CommandType.StoredProcedure;
                cmd.Parameters.AddWithValue("@Id", id);
                // AddWithValue infers BigInt from the long, so e travels as a 64-bit value; sa is
                // inferred as NVarChar.
                cmd.Parameters.AddWithValue("@LastUpdate", e);
                cmd.Parameters.AddWithValue("@sa", sa);
                Connection.Open();

                // Only a boxed long survives the as-cast; every other scalar, including DBNull,
                // ends as 0 after Convert.ToInt64.
                long? retVal = cmd.ExecuteScalar() as long?;
                return Convert.ToInt64(retVal);
            }
            catch (SqlException)
            {
                return 0;
            }
            finally
            {
                // Close Everything
                Connection.Close();
            }
        }
        /// <summary>
        /// Angebot kopieren
        /// </summary>
        public long AngebotKopieId(long id, long e)
        {
            // Copies an offer through AngebotKopie and returns its scalar as a long; unlike the
            // conversions it sends only @Id and @LastUpdate, with no @sa.
            try
            {
                var cmd = new SqlCommand();

                cmd.CommandText = "AngebotKopie";
                cmd.Connection = Connection;
                cmd.CommandType = CommandType.StoredProcedure;
                cmd.Parameters.AddWithValue("@Id", id);
                cmd.Parameters.AddWithValue("@LastUpdate", e);
                Connection.Open();

                long? retVal = cmd.ExecuteScalar() as long?;
                return Convert.ToInt64(retVal);
            }
            catch (SqlException)
            {
                return 0;
            }
            finally
            {
                // Close Everything
                Connection.Close();
            }
        }   
        /// <summary>
        /// Angebote to Umwandeln
        /// </summary>
        public long UmwandlungLById(long id, long e, string sa)
        {
            // Same sequence as UmwandlungRById, but against AngebotUmwandelnL.
            try
            {
                var cmd = new SqlCommand();

                cmd.CommandText = "AngebotUmwandelnL";
                cmd.Connection = Connection;
                cmd.CommandType = CommandType.StoredProcedure;
                cmd.Parameters.AddWithValue("@Id", id);
                cmd.Parameters.AddWithValue("@LastUpdate", e);
                cmd.Parameters.AddWithValue("@sa", sa);
                Connection.Open();

                long? retVal = cmd.ExecuteScalar() as long?;
                return Convert.ToInt64(retVal);
            }
            catch (SqlException)
            {
                return 0;
            }
            finally
            {
                // Close Everything
                Connection.Close();
            }
        }      
        /// <summary>
        /// Angebote to Umwandeln
        /// </summary>
        public long UmwandlungPById(long id, long e,string sa)
        {
            // Executes AngebotUmwandelnR with @Id, @LastUpdate and @sa, and returns the long
            // scalar or 0.
            try
            {
                var cmd = new SqlCommand();

                cmd.CommandText = "AngebotUmwandelnR";
                cmd.Connection = Connection;
                cmd.CommandType = CommandType.StoredProcedure;
                cmd.Parameters.AddWithValue("@Id", id);
                cmd.Parameters.AddWithValue("@LastUpdate", e);
                cmd.Parameters.AddWithValue("@sa", sa);
                Connection.Open();

                long? retVal = cmd.ExecuteScalar() as long?;
                return Convert.ToInt64(retVal);
            }
            catch (SqlException)
            {
                return 0;
            }
            finally
            {
                // Close Everything
                Connection.Close();
            }
        }         
        /// <summary>
        /// Calls AngebotUmwandelnAn with the same three arguments as the other conversions; 0 again
        /// covers both errors and non-bigint results.
        /// </summary>
        public long UmwandlungByIdAn(long id, long e,string sa)
        {
            try
            {
                var cmd = new SqlCommand();

                cmd.CommandText = "AngebotUmwandelnAn";
                cmd.Connection = Connection;
                cmd.CommandType = CommandType.StoredProcedure;
                cmd.Parameters.AddWithValue("@Id", id);
                cmd.Parameters.AddWithValue("@LastUpdate", e);
                cmd.Parameters.AddWithValue("@sa", sa);
                Connection.Open();

                long? retVal = cmd.ExecuteScalar() as long?;
                return Convert.ToInt64(retVal);
            }
            catch (SqlException)
            {
                return 0;
            }
            finally
            {
                // Close Everything
                Connection.Close();
            }
        }
        public string artikeleancode(long id, string sa)
        {
            try
            {
                var cmd = new SqlCommand();

                cmd.CommandText = "Artikeleaninsert";
                cmd.Connection = Connection;
                cmd.CommandType = CommandType.StoredProcedure;
                cmd.Parameters.AddWithValue("@nr", id);
                cmd.Parameters.AddWithValue("@ean", sa);
                Connection.Open();

                // ToString is called directly on the scalar, so a procedure that returns no row
                // (null) raises NullReferenceException. That exception is not caught here and
                // leaves the method after the finally closes the connection; any non-null value,
                // numeric or text, becomes its string form.
                string  retVal = cmd.ExecuteScalar().ToString();
               
               return retVal ;
            }
            catch (SqlException)
            {
                return "";
            }
            finally
            {
                // Close Everything
                Connection.Close();
            }
        }

        public long UmwandlungByIdAu(long id, long e, string sa)
        {
            try
            {
                var cmd = new SqlCommand();

                cmd.CommandText = "AngebotUmwandeln";
                cmd.Connection = Connection;
                cmd.CommandType = CommandType.StoredProcedure;
                cmd.Parameters.AddWithValue("@Id", id);
                cmd.Parameters.AddWithValue("@LastUpdate", e);
                cmd.Parameters.AddWithValue("@sa", sa);
                Connection.Open();

                long? retVal = cmd.ExecuteScalar() as long?;
                return Convert.ToInt64(retVal);
            }
            catch (SqlException)
            {
                return 0;
            }
            finally
            {
                // Close Everything
                Connection.Close();
            }
        }
        /// <summary>
        /// Asks Printrecht about one id and art; 0 results from a SqlException, from DBNull or no
        /// row, and from any scalar that is not a boxed int, such as a bigint.
        /// </summary>
        public int Printrechtt(long id, int art)
        {
            try
            {
                var cmd = new SqlCommand();

                cmd.CommandText = "Printrecht";
                cmd.Connection = Connection;
                cmd.CommandType = CommandType.StoredProcedure;
                cmd.Parameters.AddWithValue("@Id", id);
                cmd.Parameters.AddWithValue("@art", art);
                Connection.Open();

                int? retVal = cmd.ExecuteScalar() as int?;
                // Convert.ToInt16 narrows to short before the implicit widening back to int, so an
                // int outside -32768 to 32767 throws OverflowException, which the SqlException
                // handler does not catch.
                return Convert.ToInt16(retVal);
            }
            catch (SqlException)
            {
                return 0;
            }
            finally
            {
                // Close Everything
                Connection.Close();
            }
        }
        public long UmwandlungByDetails(long id, long e,long nr)
        {
            try
            {
                var cmd = new SqlCommand();

                cmd.CommandText = "AngebotUmwandelndetails";
                cmd.Connection = Connection;
                cmd.CommandType = CommandType.StoredProcedure;
                cmd.Parameters.AddWithValue("@Id", id);
                cmd.Parameters.AddWithValue("@n", e);
                cmd.Parameters.AddWithValue("@nr",nr);
                Connection.Open();

                long? retVal = cmd.ExecuteScalar() as long?;
                return Convert.ToInt64(retVal);
            }
            catch (SqlException)
            {
                return 0;
            }
            finally
            {
                // Close Everything
                Connection.Close();
            }
        }
        public long UmwandlungByDetailsAn(long id, long e, long nr)
        {
            try
            {
                var cmd = new SqlCommand();

                cmd.CommandText = "AngeboteUmwandelndetailsAn";
                cmd.Connection = Connection;
                cmd.CommandType = CommandType.StoredProcedure;
                cmd.Parameters.AddWithValue("@Id", id);
                cmd.Parameters.AddWithValue("@n", e);
                cmd.Parameters.AddWithValue("@nr", nr);
                Connection.Open();

                long? retVal = cmd.ExecuteScalar() as long?;
                return Convert.ToInt64(retVal);
            }
            catch (SqlException)
            {
                return 0;
            }
            finally
            {
                // Close Everything
                Connection.Close();
            }
        }         
        public long UmwandlungByDetailsAnp4p(long id, string e)
        {
            try
            {
                var cmd = new SqlCommand();

                cmd.CommandText = "AngeboteUmwandelndetailsAnp4p";
                cmd.Connection = Connection;
                cmd.CommandType = CommandType.StoredProcedure;
                cmd.Parameters.AddWithValue("@Id", id);
                cmd.Parameters.AddWithValue("@n", e);
                Connection.Open();

                long? retVal = cmd.ExecuteScalar() as long?;
                return Convert.ToInt64(retVal);
            }
            catch (SqlException)
            {
                return 0;
            }
            finally
            {
                // Close Everything
                Connection.Close();
            }
        }         
        public long UmwandlungByDetailsAu(long id, long e,long nr)
        {
            try
            {
                var cmd = new SqlCommand();

                cmd.CommandText = "AngebotUmwandelndetails";
                cmd.Connection = Connection;
                cmd.CommandType = CommandType.StoredProcedure;
                cmd.Parameters.AddWithValue("@Id", id);
                cmd.Parameters.AddWithValue("@n", e);
                cmd.Parameters.AddWithValue("@nr", nr);
                Connection.Open();

                long? retVal = cmd.ExecuteScalar() as long?;
                return Convert.ToInt64(retVal);
            }
            catch (SqlException)
            {
                return 0;
            }
            finally
            {
                // Close Everything
                Connection.Close();
            }
        }
        public long UmwandlungLByDetails(long id, long e,long nr)
        {
            try
            {
                var cmd = new SqlCommand();

                cmd.CommandText = "AngebotUmwandelndetailsL";
                cmd.Connection = Connection;
                cmd.CommandType = CommandType.StoredProcedure;
                cmd.Parameters.AddWithValue("@Id", id);
                cmd.Parameters.AddWithValue("@n", e);
                cmd.Parameters.AddWithValue("@nr",nr);
                Connection.Open();

                long? retVal = cmd.ExecuteScalar() as long?;
                return Convert.ToInt64(retVal);
            }
            catch (SqlException)
            {
                return 0;
            }
            finally
            {
                // Close Everything
                Connection.Close();
            }
        }     
        public long UmwandlungRByDetails(long id, long e,long nr)
        {
            try
            {
                var cmd = new SqlCommand();

                cmd.CommandText = "AngebotUmwandelndetailsR";
                cmd.Connection = Connection;
                cmd.CommandType = CommandType.StoredProcedure;
                cmd.Parameters.AddWithValue("@Id", id);
                cmd.Parameters.AddWithValue("@n", e);
                cmd.Parameters.AddWithValue("@nr",nr);
                Connection.Open();

                long? retVal = cmd.ExecuteScalar() as long?;
                return Convert.ToInt64(retVal);
            }
            catch (SqlException)
            {
                return 0;
            }
            finally
            {
                // Close Everything
                Connection.Close();
            }
        }

        /// <summary>
        /// Angebote to Delete
        /// </summary>
        public bool DeleteById(long id, long lastUpdate)
        {
            // The command is built before try, so only Open and ExecuteScalar are guarded; unlike
            // the other methods, this one catches every exception type, not just SqlException.
            var cmd = new SqlCommand();

            cmd.CommandText = "AngeboteDelete";
            cmd.Connection = Connection;
            cmd.CommandType = CommandType.StoredProcedure;
            cmd.Parameters.AddWithValue("@Id", id);
            cmd.Parameters.AddWithValue("@LastUpdate", lastUpdate);

            try
            {
                Connection.Open();
                // Only a boxed int 0 counts as success: a scalar 0 returns true, while 1, a bigint
                // 0, DBNull or no row (null, which compares unequal to 0) all return false.
                int? retVal = cmd.ExecuteScalar() as int?;

                if (retVal == 0)
                {
                    return true;
                }

                return false;
            }
            catch (Exception)
            {
                // Any failure, database or otherwise, also returns false, so a refused delete and
                // an error look the same to the caller.
                return false;
            }
            finally
            {
                // Close Everything
                Connection.Close();
            }
        }
        #endregion
    }
}
