/*
 * Wraps stored procedure calls for customers, employees and related data as methods of a
 * BaseDataTable subclass. Most methods build an SqlCommand that holds only the procedure name and
 * typed parameters, then hand it to the inherited SelectToDatabase, which returns a DataTable.
 * Kundekopie and the two delete methods instead set the inherited Connection and CommandType
 * themselves, open the connection and read a single scalar. These methods close the connection in
 * a finally block, so the connection is left closed whether they succeed or fail.
 */
using System;
using System.Data;
using System.Data.SqlClient;

namespace TeldaTec.Db
{
	/// <summary>
	/// Passes the table name unchanged to the BaseDataTable constructor; the instance that
	/// DatabaseManager builds uses "Kunden".
	/// </summary>
	public class TabKunden : BaseDataTable
	{
		public TabKunden(string tableName) : base(tableName) {}

		public DataTable SelectPrintById(long id)
		{
			SqlCommand cmd = new SqlCommand();
			cmd.CommandText = "KundendetailsSelectPrintById";
			cmd.Parameters.Add("@Id", SqlDbType.BigInt);
			cmd.Parameters["@Id"].Value = id;
			return SelectToDatabase(cmd);
		}

		/// <summary>
		/// Returns the long that the procedure yields, or 0 when a SqlException occurs. Only
		/// SqlException is caught, so other exceptions propagate after the finally block closes the
		/// connection.
		/// </summary>
		public long Kundekopie(long id)
		{
			try
			{
				SqlCommand cmd = new SqlCommand();
				cmd.CommandText = "Kundekopie";
				cmd.Connection = this.Connection;
				cmd.CommandType = CommandType.StoredProcedure;
				cmd.Parameters.AddWithValue("@Id", id);

				Connection.Open();
				// The as long? cast gives null when the scalar is null, DBNull or any type other
				// than a boxed long, such as int or decimal. Convert.ToInt64 then receives null
				// and returns 0. For example, a boxed 42L returns 42, while a boxed 42 of type int
				// returns 0.
				long? res = cmd.ExecuteScalar() as long?;
				return Convert.ToInt64(res);
			}
			catch (SqlException)
			{
				return 0;
			}
			finally
			{
				// Runs even when Open itself failed; SqlConnection.Close does not throw on a
				// connection that is already closed.
				Connection.Close();
			}
		}

		/// <summary>
		/// AddWithValue infers NVarChar from the string. A null sucheText leaves the parameter
		/// value null, and ADO.NET then omits the parameter instead of sending NULL.
		/// </summary>
		public DataTable SelectSuchezu(string sucheText)
		{
			SqlCommand cmd = new SqlCommand();
			cmd.CommandText = "KundeSelectByIdzusa";
			cmd.Parameters.AddWithValue("@sq", sucheText);
			return SelectToDatabase(cmd);
		}

		public DataTable SelectPrintByIdet(long id)
		{
			SqlCommand cmd = new SqlCommand();
			cmd.CommandText = "KundenetSelectPrintById";
			cmd.Parameters.Add("@Id", SqlDbType.BigInt);
			cmd.Parameters["@Id"].Value = id;
			return SelectToDatabase(cmd);
		}

		/// <summary>
		/// Sends both the id and art to KundenSelectById. Both parameters are typed explicitly,
		/// BigInt and Int.
		/// </summary>
		public DataTable SelectById(long id, int art)
		{
			SqlCommand cmd = new SqlCommand();
			cmd.CommandText = "KundenSelectById";

			cmd.Parameters.Add("@Id", SqlDbType.BigInt);
			cmd.Parameters["@Id"].Value = id;

			cmd.Parameters.Add("@art", SqlDbType.Int);
			cmd.Parameters["@art"].Value = art;

			return SelectToDatabase(cmd);
		}

        public DataTable SelectByIdmit(long id)
        {
            SqlCommand cmd = new SqlCommand();
            cmd.CommandText = "MitarbeiterSelectById";

            cmd.Parameters.Add("@Id", SqlDbType.BigInt);
            cmd.Parameters["@Id"].Value = id;

            return SelectToDatabase(cmd);
        }

        public DataTable Selecturlaubstat(long id)
        {
            SqlCommand cmd = new SqlCommand();
            cmd.CommandText = "urlaubstatistik";

            cmd.Parameters.Add("@Id", SqlDbType.BigInt);
            cmd.Parameters["@Id"].Value = id;

            return SelectToDatabase(cmd);
        }

        public DataTable Selectaz(long id)
        {
            SqlCommand cmd = new SqlCommand();
            cmd.CommandText = "AzSelectById";

            cmd.Parameters.Add("@Id", SqlDbType.BigInt);
            cmd.Parameters["@Id"].Value = id;

            return SelectToDatabase(cmd);
        }

        public DataTable SelectByIddetailsmit(long id)
        {
            SqlCommand cmd = new SqlCommand();
            cmd.CommandText = "MitarbeiterdetailsSelectById";

            cmd.Parameters.Add("@Id", SqlDbType.BigInt);
            cmd.Parameters["@Id"].Value = id;

            return SelectToDatabase(cmd);
        }

        /// <summary>
        /// SqlDbType.Date carries only the date part, so the time of day in d and d2 does not reach
        /// the procedure.
        /// </summary>
        public DataTable SelectByIdurlaub(long id, DateTime d, DateTime d2, int art)
        {
            SqlCommand cmd = new SqlCommand();
            cmd.CommandText = "urlaubgrafik";

            cmd.Parameters.Add("@Id", SqlDbType.BigInt);
            cmd.Parameters["@Id"].Value = id;

            cmd.Parameters.Add("@datum1", SqlDbType.Date);
            cmd.Parameters["@datum1"].Value = d;
            cmd.Parameters.Add("@datum2", SqlDbType.Date);
            cmd.Parameters["@datum2"].Value = d2;

            cmd.Parameters.Add("@art", SqlDbType.Int);
            cmd.Parameters["@art"].Value = art;

            return SelectToDatabase(cmd);
        }

        public DataTable SelectByIddetailszeit(long id)
        {
            SqlCommand cmd = new SqlCommand();
            cmd.CommandText = "MitarbeiterzeitSelectById";

            cmd.Parameters.Add("@Id", SqlDbType.BigInt);
            cmd.Parameters["@Id"].Value = id;

            return SelectToDatabase(cmd);
        }

		public DataTable emailSelectById(long id)
		{
			SqlCommand cmd = new SqlCommand();
			cmd.CommandText = "KundenemailSelectById";

			cmd.Parameters.Add("@Id", SqlDbType.BigInt);
			cmd.Parameters["@Id"].Value = id;

			return SelectToDatabase(cmd);
		}

		public DataTable reemailSelectById(long id)
		{
			SqlCommand cmd = new SqlCommand();
			cmd.CommandText = "KundenreemailSelectById";

			cmd.Parameters.Add("@Id", SqlDbType.BigInt);
			cmd.Parameters["@Id"].Value = id;

			return SelectToDatabase(cmd);
		}

		public DataTable guttmailSelectById(long id)
		{
			SqlCommand cmd = new SqlCommand();
			cmd.CommandText = "KundengutmailSelectById";

			cmd.Parameters.Add("@Id", SqlDbType.BigInt);
			cmd.Parameters["@Id"].Value = id;

			return SelectToDatabase(cmd);
		}

        public DataTable SelectOverview(string sql)
		{
			SqlCommand cmd = new SqlCommand();
			cmd.CommandText = "KundenSelectOverview";
			cmd.Parameters.Add("@SQL", SqlDbType.NText);
			cmd.Parameters["@SQL"].Value = sql;
			return SelectToDatabase(cmd);
		}

        public DataTable SelectOverviewemail(string sql)
		{
			SqlCommand cmd = new SqlCommand();
			cmd.CommandText = "KundenSelectOverviewemail";
			cmd.Parameters.Add("@SQL", SqlDbType.NText);
			cmd.Parameters["@SQL"].Value = sql;
			return SelectToDatabase(cmd);
		}

        public DataTable Auftragzeit(long id,string h)
		{
			SqlCommand cmd = new SqlCommand();
            cmd.CommandText = "Auftragzeit";
			cmd.Parameters.Add("@Id", SqlDbType.BigInt);
			cmd.Parameters["@Id"].Value = id;
			cmd.Parameters.Add("@g", SqlDbType.Text);
			cmd.Parameters["@g"].Value = h;
			return SelectToDatabase(cmd);
		}

        public DataTable SelectOverviewmit(string sql)
        {
            SqlCommand cmd = new SqlCommand();
            cmd.CommandText = "MitarbeiterSelectOverview";
            cmd.Parameters.Add("@SQL", SqlDbType.NText);
            cmd.Parameters["@SQL"].Value = sql;
            return SelectToDatabase(cmd);
        }

		public DataTable SelectMaxNr(string kreis, int zeit)
		{
			SqlCommand cmd = new SqlCommand();
			cmd.CommandText = "KundenSelectMaxNr";
			cmd.Parameters.Add("@NummernKreis", SqlDbType.NVarChar);
			cmd.Parameters["@NummernKreis"].Value = "Gesamt";

			cmd.Parameters.Add("@NummernZeit", SqlDbType.Int);
			cmd.Parameters["@NummernZeit"].Value = 0;
			return SelectToDatabase(cmd);
		}

        public DataTable SelectMaxNrm(string kreis, int zeit)
        {
            SqlCommand cmd = new SqlCommand();
            cmd.CommandText = "MitarbeiterSelectMaxNr";
            cmd.Parameters.Add("@NummernKreis", SqlDbType.NVarChar);
            cmd.Parameters["@NummernKreis"].Value = "Gesamt";

            cmd.Parameters.Add("@NummernZeit", SqlDbType.Int);
            cmd.Parameters["@NummernZeit"].Value = 0;
            return SelectToDatabase(cmd);
        }

        /// <summary>
        /// Takes no parameters; the whole result comes from MitarbeiterSelectKenn.
        /// </summary>
        public DataTable SelectMaxkenn()
        {
            SqlCommand cmd = new SqlCommand();
            cmd.CommandText = "MitarbeiterSelectKenn";
            return SelectToDatabase(cmd);
        }

	   /// <summary>
	   /// Returns true only when the procedure's scalar is the int 0. A nonzero int, null, DBNull
	   /// or a non-int type gives false, and so does any exception, so false does not say which of
	   /// these happened.
	   /// </summary>
	   public bool DeleteById(long id, long lastUpdate)
		{
			SqlCommand cmd = new SqlCommand();
			cmd.CommandText = "KundenDelete";
			cmd.Connection = this.Connection;
			cmd.CommandType = CommandType.StoredProcedure;
			cmd.Parameters.AddWithValue("@Id", id);
			cmd.Parameters.AddWithValue("@LastUpdate", lastUpdate);
			try
			{
				Connection.Open();
				// The as int? cast makes a decimal or bigint result count as "not 0"; for example,
				// a boxed 0L yields null and therefore false.
				int? i = cmd.ExecuteScalar() as int?;
				if (i == 0)
				{
					return true;
				}
				else
				{
					return false;
				}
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

        /// <summary>
        /// Follows the same open, scalar, compare-with-0 and close sequence as DeleteById, but
        /// against the procedure deciveDelete.
        /// </summary>
        public bool DeleteBydeciveId(long id, long lastUpdate)
        {
            SqlCommand cmd = new SqlCommand();
            cmd.CommandText = "deciveDelete";
            cmd.Connection = this.Connection;
            cmd.CommandType = CommandType.StoredProcedure;
            cmd.Parameters.AddWithValue("@Id", id);
            cmd.Parameters.AddWithValue("@LastUpdate", lastUpdate);
            try
            {
                Connection.Open();
                int? i = cmd.ExecuteScalar() as int?;
                if (i == 0)
                {
                    return true;
                }
                else
                {
                    return false;
                }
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
