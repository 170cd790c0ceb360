/*
 * Runs the stored procedures behind meters, their printouts, protocol images and heat invoices.
 * The queries build a command with text and parameters only and leave execution to the inherited
 * SelectToDatabase. The other methods open the shared Connection themselves and close it in
 * finally, but each handles errors differently: the protocol save and load let exceptions through,
 * while invoice creation turns any exception into false. Calls must not overlap on the shared
 * Connection.
 */
using System;
using System.Data;
using System.Data.SqlClient;

namespace TeldaTec.Db
{
    /// <summary>
    /// Class for manage the database table Zahler
    /// </summary>
    public class TabZahler : BaseDataTable
    {
        public TabZahler(string tableName)
            : base(tableName)
        {
        }

        /// <summary>
        /// Get Zahler for the print of a Rechnung by Kundennummer and RechnungId
        /// </summary>
        public DataTable SelectPrintById(long id, long idn)
        {
            // @Id and @RechnungId are both typed BigInt; the order of the two arguments matters,
            // because both are long and the compiler cannot catch a swap.
            SqlCommand cmd = new SqlCommand();
            cmd.CommandText = "ZahlerSelectPrintById";
            cmd.Parameters.Add("@Id", SqlDbType.BigInt);
            cmd.Parameters["@Id"].Value = id;
            cmd.Parameters.Add("@RechnungId", SqlDbType.BigInt);
            cmd.Parameters["@RechnungId"].Value = idn;
            return SelectToDatabase(cmd);
        }

        /// <summary>
        /// Get Zahler (neu) for the print of a Rechnung by Kundennummer and RechnungId
        /// </summary>
        public DataTable SelectPrintByIdneu(long id, long idn)
        {
            // This takes the same parameters as SelectPrintById and differs only in the procedure
            // it names.
            SqlCommand cmd = new SqlCommand();
            cmd.CommandText = "ZahlerSelectPrintByIdneu";
            cmd.Parameters.Add("@Id", SqlDbType.BigInt);
            cmd.Parameters["@Id"].Value = id;
            cmd.Parameters.Add("@RechnungId", SqlDbType.BigInt);
            cmd.Parameters["@RechnungId"].Value = idn;
            return SelectToDatabase(cmd);
        }

        /// <summary>
        /// Genladen
        /// </summary>
        public DataTable Genladen()
        {
            // The procedure takes no parameters and always reads the same set.
            SqlCommand cmd = new SqlCommand();
            cmd.CommandText = "ZahlerGenladen";
            return SelectToDatabase(cmd);
        }

        /// <summary>
        /// Get Zahler by Id
        /// </summary>
        public DataTable SelectById(long id)
        {
            SqlCommand cmd = new SqlCommand();
            cmd.CommandText = "ZahlerSelectById";
            cmd.Parameters.Add("@Id", SqlDbType.BigInt);
            cmd.Parameters["@Id"].Value = id;
            return SelectToDatabase(cmd);
        }

        /// <summary>
        /// Save the Protokoll image of a Zahler
        /// </summary>
        public bool protokollspeichern(long id, byte[] img)
        {
            SqlCommand cmd = new SqlCommand();
            cmd.CommandText = "Zahlerprotokollspeichern";
            cmd.Connection = Connection;
            cmd.CommandType = CommandType.StoredProcedure;
            cmd.Parameters.AddWithValue("@Id", id);
            // The parameter is typed explicitly as Image, where AddWithValue would infer VarBinary
            // from byte[].
            cmd.Parameters.Add("@ValueImage", SqlDbType.Image);
            cmd.Parameters["@ValueImage"].Value = img;
            try
            {
                Connection.Open();
                // Convert.ToInt64 turns a null scalar into 0, giving false; for example, a
                // returned 1 gives true. There is no catch, so a SqlException reaches the caller
                // after the connection is closed.
                long zahl = Convert.ToInt64(cmd.ExecuteScalar());
                return zahl > 0;
            }
            finally
            {
                Connection.Close();
            }
        }

        /// <summary>
        /// Load the Protokoll image of a Zahler
        /// </summary>
        public byte[] protokollladenr(long id)
        {
            SqlCommand cmd = new SqlCommand();
            cmd.CommandText = "Zahlerprotokollladenr";
            cmd.Connection = Connection;
            cmd.CommandType = CommandType.StoredProcedure;
            cmd.Parameters.AddWithValue("@Id", id);
            try
            {
                Connection.Open();
                // Returns null when there is no row or the stored value is DBNull, so callers must
                // handle null.
                return cmd.ExecuteScalar() as byte[];
            }
            finally
            {
                Connection.Close();
            }
        }

        /// <summary>
        /// Wärmerechnung neu: Zahler by Id with Datum, Stand and Betrag
        /// </summary>
        public DataTable werneu(long id, DateTime datum, float stand, float betrag)
        {
            SqlCommand cmd = new SqlCommand();
            cmd.CommandText = "Zahlerwerneu";
            // Unlike the other queries, the types are inferred: datum becomes DateTime, and stand
            // and betrag become Real.
            cmd.Parameters.AddWithValue("@Id", id);
            cmd.Parameters.AddWithValue("@Datum", datum);
            cmd.Parameters.AddWithValue("@Stand", stand);
            cmd.Parameters.AddWithValue("@Betrag", betrag);
            return SelectToDatabase(cmd);
        }

        /// <summary>
        /// Wärmerechnung erzeugen by Kundennummer and Nr
        /// </summary>
        public bool werzeugen(long knr, long nr)
        {
            SqlCommand cmd = new SqlCommand();
            cmd.CommandText = "Zahlerwerzeugen";
            cmd.Connection = Connection;
            cmd.CommandType = CommandType.StoredProcedure;
            cmd.Parameters.AddWithValue("@Kundennummer", knr);
            cmd.Parameters.AddWithValue("@Nr", nr);
            try
            {
                Connection.Open();
                // Any row count from the procedure is ignored; true means only that nothing threw.
                cmd.ExecuteNonQuery();
                return true;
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
