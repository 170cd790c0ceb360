/*
 * Wraps delivery, order and price request stored procedures as methods of a BaseDataTable
 * subclass. Read methods pass an SqlCommand that holds the procedure name and typed parameters to
 * the inherited SelectToDatabase. BEUmwandlungByIdPR and DeleteById open the inherited Connection
 * themselves, read one scalar and close the connection in finally.
 */
using System;
using System.Data;
using System.Data.SqlClient;

namespace TeldaTec.Db
{
	public class TabLieferungen : BaseDataTable
	{
		public TabLieferungen(string tableName) : base(tableName) {}

        public DataTable prSelectPrintById(long id)
        {
            SqlCommand cmd = new SqlCommand();
            cmd.CommandText = "PreisanfrageSelectPrintById";
            cmd.Parameters.Add("@Id", SqlDbType.BigInt);
            cmd.Parameters["@Id"].Value = id;
            return SelectToDatabase(cmd);
        }

        public DataTable StatusId(int art)
        {
            SqlCommand cmd = new SqlCommand();
            cmd.CommandText = "LieferungStatusId";
            cmd.Parameters.Add("@Art", SqlDbType.Int);
            cmd.Parameters["@Art"].Value = art;
            return SelectToDatabase(cmd);
        }

        public DataTable BESelectPrintById(long id)
        {
            SqlCommand cmd = new SqlCommand();
            cmd.CommandText = "BestellSelectPrintById";
            cmd.Parameters.Add("@Id", SqlDbType.BigInt);
            cmd.Parameters["@Id"].Value = id;
            return SelectToDatabase(cmd);
        }

        public long BEUmwandlungByIdPR(long id, long e, int art, int artneu)
        {
            try
            {
                SqlCommand cmd = new SqlCommand();
                cmd.CommandText = "BEUmwandlungByIdPR";
                cmd.Connection = this.Connection;
                cmd.CommandType = CommandType.StoredProcedure;
                cmd.Parameters.AddWithValue("@Id", id);
                cmd.Parameters.AddWithValue("@LastUpdate", e);
                cmd.Parameters.AddWithValue("@Art", art);
                cmd.Parameters.AddWithValue("@Artneu", artneu);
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

		public DataTable SelectOverview(string s)
		{
			SqlCommand cmd = new SqlCommand();
			cmd.CommandText = "LieferungenSelectOverview";
            cmd.Parameters.Add("@SQL", SqlDbType.NVarChar);
            cmd.Parameters["@SQL"].Value = s;
			return SelectToDatabase(cmd);
		}

		public DataTable SelectPrintById(long id)
		{
			SqlCommand cmd = new SqlCommand();
			cmd.CommandText = "LieferungenSelectPrintById";
			cmd.Parameters.Add("@Id", SqlDbType.BigInt);
			cmd.Parameters["@Id"].Value = id;
			return SelectToDatabase(cmd);
		}

		public DataTable SelectById(long id,int r)
		{
			SqlCommand cmd = new SqlCommand();
			cmd.CommandText = "LieferungenSelectById";

			cmd.Parameters.Add("@Id", SqlDbType.BigInt);
			cmd.Parameters["@Id"].Value = id;

			cmd.Parameters.Add("@Art", SqlDbType.Int);
			cmd.Parameters["@Art"].Value = r;

			return SelectToDatabase(cmd);
		}

		public DataTable SelectMaxNr(string kreis, int zeit,int art)
		{
			SqlCommand cmd = new SqlCommand();
			cmd.CommandText = "LieferungenSelectMaxNr";
			cmd.Parameters.Add("@NummernKreis", SqlDbType.NVarChar);
			cmd.Parameters["@NummernKreis"].Value = kreis;

			cmd.Parameters.Add("@NummernZeit", SqlDbType.Int);
			cmd.Parameters["@NummernZeit"].Value = zeit;

			cmd.Parameters.Add("@Art", SqlDbType.Int);
			cmd.Parameters["@Art"].Value = art;

			return SelectToDatabase(cmd);
		}

		/// <summary>
		/// Returns true only for an int scalar of 0; any other result, or any exception, gives
		/// false. The connection is closed in finally in every case.
		/// </summary>
		public bool DeleteById(long id, long lastUpdate)
		{
			SqlCommand cmd = new SqlCommand();
			cmd.CommandText = "LieferungenDelete";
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
