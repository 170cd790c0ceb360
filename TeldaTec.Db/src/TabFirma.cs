/*
 * Gives access to one table through stored procedures and raw SQL. Read methods build an
 * SqlCommand with a procedure name and typed parameters and pass it to SelectToDatabase without
 * setting a connection or command type. Write and copy methods set the inherited Connection on the
 * command, open it just before executing, turn failures into a return value and close it in a
 * finally block, so every call leaves the connection closed. Callers see a failure only as false,
 * or as 0 from the methods that return a long.
 */
using System;
using System.Data;
using System.Data.SqlClient;
namespace TeldaTec.Db
{
	public class TabFirma : BaseDataTable
	{
		public TabFirma(string tableName)
			: base(tableName)
		{
		}

		public DataTable SelectOverview()
		{
			SqlCommand com = new SqlCommand();
			com.CommandText = "RechnungenSelectOverview";
			return SelectToDatabase(com);
		}



		public DataTable SelectPrintById(long id)
		{
			SqlCommand com = new SqlCommand();

			com.CommandText = "RechnungenSelectPrintById";

			// The parameter is declared as BigInt to match the long id, and its value is then
			// assigned through the name indexer.
			com.Parameters.Add("@Id", SqlDbType.BigInt);
			com.Parameters["@Id"].Value = id;

			return SelectToDatabase(com);
		}

        


		/// <summary>
		/// Runs the caller's text as a non-query on the shared connection. Any exception, including
		/// one from Open, becomes false. The affected row count is discarded, so true means only
		/// that nothing threw.
		/// </summary>
		public bool SQLDirekt(string sql)
		{
			SqlCommand com = new SqlCommand();
			com.CommandText = sql;
			com.Connection = Connection;
			com.CommandType = CommandType.Text;
			try
			{
				Connection.Open();

				com.ExecuteNonQuery();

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


		public long RechnungKopieId(long id, long lastUpdate)
		{
			try
			{
				SqlCommand com = new SqlCommand();

				com.CommandText = "RechnungKopie";
				com.Connection = Connection;
				com.CommandType = CommandType.StoredProcedure;

				com.Parameters.AddWithValue("@Id", id);
				com.Parameters.AddWithValue("@LastUpdate", lastUpdate);

				Connection.Open();
				// A scalar that is null, DBNull or anything other than a boxed long makes the cast
				// yield null, and Convert.ToInt64 turns that into 0. So 0 means both "no id" and a
				// caught SqlException, while other exceptions propagate once finally has closed
				// the connection.
				long? i = com.ExecuteScalar() as long?;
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


        public virtual DataTable AuswahlMonatsRListe(string Jahr, int Monat)
        {
            SqlCommand com = new SqlCommand();
            if (StoredProcedureSelect == null)
            {
                com.CommandText = "RechnungenmonatsSelectOverview";

                com.Parameters.Add("@Jahr", SqlDbType.VarChar);
                com.Parameters["@Jahr"].Value = Jahr;
                com.Parameters.Add("@Monat", SqlDbType.VarChar);
                // The month is sent as unpadded text, so 3 becomes "3", not "03".
                com.Parameters["@Monat"].Value = Monat.ToString();
            }

            return SelectToDatabase(com);
        }

        public DataTable AuswahlSelectById(long id)
		{
			SqlCommand com = new SqlCommand();

			com.CommandText = "RechnungenSelectById";

			com.Parameters.Add("@Id", SqlDbType.BigInt);
			com.Parameters["@Id"].Value = id;
			return SelectToDatabase(com);
		}




		/// <summary>
		/// AuswahlSelectById builds exactly the same command.
		/// </summary>
		public DataTable SelectById(long id)
		{
			SqlCommand com = new SqlCommand();

			com.CommandText = "RechnungenSelectById";

			com.Parameters.Add("@Id", SqlDbType.BigInt);
			com.Parameters["@Id"].Value = id;

			return SelectToDatabase(com);
		}


		public DataTable SelectMaxNr(string kreis, int zeit)
		{
			SqlCommand com = new SqlCommand();

			com.CommandText = "RechnungenSelectMaxNr";

			com.Parameters.Add("@NummernKreis", SqlDbType.NVarChar);
			com.Parameters["@NummernKreis"].Value = kreis;
			com.Parameters.Add("@NummernZeit", SqlDbType.Int);
			com.Parameters["@NummernZeit"].Value = zeit;
			return SelectToDatabase(com);
		}





		public long UmwandlungRById(long id, long lastUpdate)
		{
			try
			{
				SqlCommand com = new SqlCommand();

				com.CommandText = "RechnungenUmwandelnL";
				com.Connection = Connection;
				com.CommandType = CommandType.StoredProcedure;

				com.Parameters.AddWithValue("@Id", id);
				com.Parameters.AddWithValue("@LastUpdate", lastUpdate);

				Connection.Open();
				long? i = com.ExecuteScalar() as long?;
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

		public bool DeleteById(long id, long lastUpdate)
		{
			SqlCommand com = new SqlCommand();
			com.CommandText = "RechnungenDelete";
			com.Connection = Connection;
			com.CommandType = CommandType.StoredProcedure;

           
			com.Parameters.AddWithValue("@Id", id);
			com.Parameters.AddWithValue("@LastUpdate", lastUpdate);

			try
			{
				Connection.Open();
				// Only a boxed int equal to 0 gives true. A result of 1 gives false, and so do
				// null, DBNull or a bigint 0, because the cast yields null for them.
				int? rc = com.ExecuteScalar() as int?;
				if (rc == 0)
					return true;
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
