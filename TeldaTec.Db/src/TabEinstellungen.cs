/*
 * Reads, writes and deletes settings keyed by a Schluessel string through three stored procedures.
 * SelectByKey passes the key to SelectToDatabase, while InsUpd and DeleteById bind the inherited
 * Connection, open it, read one scalar and close it in finally. A setting carries up to four typed
 * values (text, number, flag, image), and InsUpd always sends all four, as SQL NULL when absent.
 */
using System;
using System.Data;
using System.Data.SqlClient;

namespace TeldaTec.Db
{
    /// <summary>
    /// Class for manage the database table Einstellungen
    /// </summary>
    public class TabEinstellungen : BaseDataTable
    {
        #region Konstruktor
        /// <summary>
        /// Constructur
        /// </summary>
        public TabEinstellungen(string tableName)
            : base(tableName)
        {
        }
        #endregion
        #region Allgemeine DB-Anfragen
        /// <summary>
        /// Get Einstellungen by Schluessel
        /// </summary>
        public DataTable SelectByKey(string schluessel)
        {
            var selectCommand = new SqlCommand();

            selectCommand.CommandText = "EinstellungenSelectBySchluessel";
            selectCommand.Parameters.Add("@Schluessel", SqlDbType.NVarChar);
            selectCommand.Parameters["@Schluessel"].Value = schluessel;
            return (SelectToDatabase(selectCommand));
        }

        /// <summary>
        /// Insert or Update Einstellungen
        /// </summary>
        public bool InsUpd(string schluessel, string valueString, float? valueZahl,
             bool? valueBool,byte [] valueImage)
        {
            var cmd = new SqlCommand();

            cmd.CommandText = "EinstellungenInsUpd";
            cmd.Connection = Connection;
            cmd.CommandType = CommandType.StoredProcedure;
            cmd.Parameters.AddWithValue("@Schluessel", schluessel);
            // Each optional value follows the same pattern: add the parameter with its type, then
            // turn a null argument into DBNull.Value, because SqlClient does not send a parameter
            // whose Value is null at all.
            cmd.Parameters.Add("@ValueString", SqlDbType.NVarChar);
            if (valueString == null)
            {
                cmd.Parameters["@ValueString"].IsNullable = true;
                cmd.Parameters["@ValueString"].SqlValue = DBNull.Value;
            }
            else
            {
                cmd.Parameters["@ValueString"].Value = valueString;
            }

            // The float argument is placed into a parameter typed Decimal.
            cmd.Parameters.Add("@ValueZahl", SqlDbType.Decimal);
            if (valueZahl == null)
            {
                cmd.Parameters["@ValueZahl"].IsNullable = true;
                cmd.Parameters["@ValueZahl"].SqlValue = DBNull.Value;
            }
            else
            {
                cmd.Parameters["@ValueZahl"].Value = valueZahl;
            }

            cmd.Parameters.Add("@ValueBool", SqlDbType.Bit);
            if (valueBool == null)
            {
                cmd.Parameters["@ValueBool"].IsNullable = true;
                cmd.Parameters["@ValueBool"].Value = DBNull.Value;
            }
            else
            {
                cmd.Parameters["@ValueBool"].Value = valueBool;
            }

            // The byte array is sent unchanged as an Image parameter, and a null array becomes SQL
            // NULL.
            cmd.Parameters.Add("@ValueImage", SqlDbType.Image);
            if (valueImage == null)
            {
                cmd.Parameters["@ValueImage"].IsNullable = true;
                cmd.Parameters["@ValueImage"].Value = DBNull.Value;
            }
            else
            {
                cmd.Parameters["@ValueImage"].Value = valueImage;
            }

            // Unlike the delete methods, errors here are not turned into false; they leave the
            // method as exceptions after the connection is closed.
            try
            {
                Connection.Open();
                // A missing row gives null and therefore 0, so only a positive scalar, for example
                // 7, yields true; 0 or a negative value returns false.
                Int64 identityValue = Convert.ToInt64(cmd.ExecuteScalar());

                if (identityValue > 0)
                {
                    return true;
                }

                return false;
            }
            catch (SqlException e)
            {
                // Writes the key, the text value and the error message to the console, then throws
                // the same exception on.
                Console.WriteLine("Insert: EinstellungenInsUpd" + schluessel + ", " + valueString + ", " + e.Message);
                throw e;
            }
            catch (Exception)
            {
                // Every other exception is rethrown unchanged; the finally still closes the
                // connection.
                throw;
            }
            finally
            {
                // Close Everything
                Connection.Close();
            }
        }
        /// <summary>
        /// Einstellung löschen by Id
        /// </summary>
        public bool DeleteById(long id, long lastUpdate)
        {
            // Same contract as the Angebote delete: true only when EinstellungenDelete returns an
            // int 0, and false for any other value or any exception.
            var cmd = new SqlCommand();

            cmd.CommandText = "EinstellungenDelete";
            cmd.Connection = Connection;
            cmd.CommandType = CommandType.StoredProcedure;
            cmd.Parameters.AddWithValue("@Id", id);
            cmd.Parameters.AddWithValue("@LastUpdate", lastUpdate);

            try
            {
                Connection.Open();
                int? retVal = cmd.ExecuteScalar() as int?;

                if (retVal == 0)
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
                // Close Everything
                Connection.Close();
            }
        }
        #endregion
    }
}
