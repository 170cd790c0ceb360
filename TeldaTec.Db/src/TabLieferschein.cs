/*
 * Wraps the stored procedures for one document table. Read methods put a procedure name and
 * parameters on an SqlCommand and pass it to SelectToDatabase. Artikelneu, LieferscheinKopieId and
 * DeleteById run their procedure on the inherited Connection, opening it inside the call and
 * closing it in finally. Failures show only in the return values: 0 from the long methods and
 * false from DeleteById.
 */
using System;
using System.Data;
using System.Data.SqlClient;
namespace TeldaTec.Db
{
	public class TabLieferschein : BaseDataTable
	{
		public TabLieferschein(string tableName)
			: base(tableName)
		{
		}




		public long Artikelneu(string nr, long id)
		{
			try
			{
				SqlCommand com = new SqlCommand();

				com.CommandText = "LieferscheineArtikelnrneu";
				com.Connection = Connection;
				com.CommandType = CommandType.StoredProcedure;

				com.Parameters.AddWithValue("@artikelnr", nr);
				com.Parameters.AddWithValue("@Id", id);


				Connection.Open();
				// Any scalar that is not a boxed long, including null or DBNull, becomes 0. That
				// is the same value returned for a caught SqlException, and other exceptions still
				// escape after the connection is closed.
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



		/// <summary>
		/// The string is bound as an NVarChar parameter value for the procedure; this method does
		/// not run it as command text.
		/// </summary>
		public DataTable SelectOverview(string sql)
		{
			SqlCommand com = new SqlCommand();
			com.CommandText = "LieferscheinSelectOverview";

			com.Parameters.Add("@Sql", SqlDbType.NVarChar);
			com.Parameters["@Sql"].Value = sql;
			return SelectToDatabase(com);
		}

		/// <summary>
		/// Follows the same pattern as SelectOverview and differs only in the procedure it names.
		/// </summary>
		public DataTable fertigSelectOverview(string sql)
		{
			SqlCommand com = new SqlCommand();
			com.CommandText = "FertigungsauftragSelectOverview";

			com.Parameters.Add("@Sql", SqlDbType.NVarChar);
			com.Parameters["@Sql"].Value = sql;
			return SelectToDatabase(com);
		}

		public DataTable SelectPrintById(long id)
		{
			SqlCommand com = new SqlCommand();

			com.CommandText = "LieferscheinSelectPrintById";

			com.Parameters.Add("@Id", SqlDbType.BigInt);
			com.Parameters["@Id"].Value = id;

			return SelectToDatabase(com);
		}


		


		public long LieferscheinKopieId(long id, long lastUpdate)
		{
			try
			{
				SqlCommand com = new SqlCommand();

				com.CommandText = "LieferscheinKopie";
				com.Connection = Connection;
				com.CommandType = CommandType.StoredProcedure;

				com.Parameters.AddWithValue("@Id", id);
				com.Parameters.AddWithValue("@LastUpdate", lastUpdate);

				Connection.Open();
				long? i = com.ExecuteScalar() as long?;
				// Uses the same mapping to 0 as Artikelneu, so a caller cannot tell a failed copy
				// from a procedure that returned no long.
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

		public DataTable SelectById(long id)
		{
			SqlCommand com = new SqlCommand();

			com.CommandText = "LieferscheinSelectById";

			com.Parameters.Add("@Id", SqlDbType.BigInt);
			com.Parameters["@Id"].Value = id;

			return SelectToDatabase(com);
		}

        public DataTable SelectByIdU(string id)
        {
            SqlCommand com = new SqlCommand();

            com.CommandText = "LieferscheinSelectByIdU";

            // Unlike SelectById, the id here is a string bound as the Text type, so no numeric
            // conversion takes place on this side.
            com.Parameters.Add("@LieferscheinId", SqlDbType.Text);
            com.Parameters["@LieferscheinId"].Value = id;

            return SelectToDatabase(com);
        }



		public DataTable SelectMaxNr(string kreis, int zeit)
		{
			SqlCommand com = new SqlCommand();

			com.CommandText = "LieferscheinSelectMaxNr";

			com.Parameters.Add("@NummernKreis", SqlDbType.NVarChar);
			com.Parameters["@NummernKreis"].Value = kreis;
			com.Parameters.Add("@NummernZeit", SqlDbType.Int);
			com.Parameters["@NummernZeit"].Value = zeit;
			return SelectToDatabase(com);
		}

		public bool DeleteById(long id, long lastUpdate)
		{
			SqlCommand com = new SqlCommand();
			com.CommandText = "LieferscheinDelete";
			com.Connection = Connection;
			com.CommandType = CommandType.StoredProcedure;


			com.Parameters.AddWithValue("@Id", id);
			com.Parameters.AddWithValue("@LastUpdate", lastUpdate);

			try
			{
				Connection.Open();
				// Returns true only when the procedure gives back an int 0. Any other int, a null
				// or non-int result, or any exception gives false, and because the command is
				// built before the try, only Open and execution are covered.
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
