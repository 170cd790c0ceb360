/*
 * Wraps two article search procedures and one delete. The searches hand a parameter-only
 * SqlCommand to SelectToDatabase, while DeleteById opens and closes the inherited Connection
 * itself and reports success as a bool.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Threading;
using System.Timers;

using TeldaTec.Db;
using Timer = System.Timers.Timer;

namespace TeldaTec.Db
{
	public class TabArtikelSuchen : BaseDataTable
	{
		public TabArtikelSuchen( string tableName ) : base(tableName)
		{
		}
		#region Methods

        /// <summary>
        /// ArtikelSuchen
        /// </summary>
        public DataTable ArtikelSuchen ( string suchen ,long a)
		{
			SqlCommand cmd = new SqlCommand();
			cmd.CommandText = "ArtikelSuchen";
			cmd.Parameters.Add("@suchen", System.Data.SqlDbType.VarChar);
			cmd.Parameters["@suchen"].Value = suchen;
			// Here a is a long bound as BigInt under @art, whereas ArtikelSuchenimp binds its art
			// as Int, so the same parameter name goes out with different SQL types.
			cmd.Parameters.Add("@art", System.Data.SqlDbType.BigInt);
			cmd.Parameters["@art"].Value = a;
			return SelectToDatabase(cmd);
		}

        /// <summary>
        /// ArtikelSuchenimp
        /// </summary>
        public DataTable ArtikelSuchenimp(string suchen, int art)
        {
            SqlCommand cmd = new SqlCommand();
            cmd.CommandText = "ArtikelSuchenimp";
            cmd.Parameters.Add("@suchen", System.Data.SqlDbType.VarChar);
            cmd.Parameters["@suchen"].Value = suchen;
            cmd.Parameters.Add("@art", System.Data.SqlDbType.Int);
            cmd.Parameters["@art"].Value = art;
            return SelectToDatabase(cmd);
        }

		/// <summary>
		/// Delete a table item
		/// </summary>
		public bool DeleteById ( long id, Int64 lastUpdate )
		{
            		SqlCommand cmd = new SqlCommand();
			cmd.CommandText = "ArtikelSuchenDelete";
			cmd.Connection=this.Connection;
			cmd.CommandType=CommandType.StoredProcedure;
			cmd.Parameters.AddWithValue("@Id",id);
			cmd.Parameters.AddWithValue("@LastUpdate",lastUpdate);
			try
			{
				Connection.Open();
				// As in TabArtikel.DeleteById, only a returned int 0 gives true. A null result,
				// other types, other numbers and any exception all give false, and finally closes
				// the connection.
				int? Flag = cmd.ExecuteScalar() as int?;
				if (Flag == 0)
				{
					return true;
				}
				return false;
				
			}
			catch (Exception )
			{
				// einfaches verhalten
				return false;
			}
			finally 
			{
				Connection.Close();
			}
		}
        		#endregion
	}
}
