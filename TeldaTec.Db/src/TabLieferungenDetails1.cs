/*
 * Holds one conversion call and three delivery lookups. BEUmwandlungByDetailsPR opens the
 * inherited Connection, runs its procedure, reads a bigint scalar and closes the connection in
 * finally, returning 0 on SqlException or on a result that is not a bigint. The lookups hand
 * parameter-only commands to SelectToDatabase.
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
	public class TabLieferungenDetails1 : BaseDataTable
	{
		public TabLieferungenDetails1( string tableName ) : base(tableName)
		{
		}
		#region Methods

		/// <summary>
		/// BEUmwandlungByDetailsPR
		/// </summary>
		public long BEUmwandlungByDetailsPR(long id, long e, long nr, int art, int artneu)
      	{
            	try
            	{
                	SqlCommand myCommand = new SqlCommand();
                	myCommand.CommandText = "BEUmwandlungByDetailsPR";
                	myCommand.Connection = this.Connection;
                	myCommand.CommandType = System.Data.CommandType.StoredProcedure;
                	myCommand.Parameters.AddWithValue("@Id", id);
                	// e goes under @n and nr under @nr, as in the detail conversions of
                	// TabBestellung, and art and artneu are added as Int parameters @Art and
                	// @Artneu.
                	myCommand.Parameters.AddWithValue("@n", e);
                	myCommand.Parameters.AddWithValue("@nr", nr);
                	myCommand.Parameters.AddWithValue("@Art", art);
                	myCommand.Parameters.AddWithValue("@Artneu", artneu);
			    	Connection.Open();
                	// `as long?` keeps only a bigint value; anything else becomes null, and
                	// Convert.ToInt64 returns 0.
                	var flag = myCommand.ExecuteScalar() as long?; 
                
                return Convert.ToInt64(flag);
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
        	/// SelectByBestellungIdU
        	/// </summary>
        	public DataTable SelectByBestellungIdU ( long id, int r)
        	{
            		SqlCommand cmd = new SqlCommand();
			cmd.CommandText = "LieferungenSelectByIdU";
			cmd.Parameters.Add("@Id", System.Data.SqlDbType.BigInt);
			cmd.Parameters["@Id"].Value = id;
			cmd.Parameters.Add("@Art", System.Data.SqlDbType.Int);
			// r is sent as the Int @Art next to the BigInt @Id. Despite the method name, the
			// procedure called is LieferungenSelectByIdU.
			cmd.Parameters["@Art"].Value = r;

			return SelectToDatabase(cmd);
		}

		/// <summary>
		/// SelectByLieferungenId
		/// </summary>
		public DataTable SelectByLieferungenId ( long id )
		{
			SqlCommand cmd = new SqlCommand();
			cmd.CommandText = "LieferungenDetailsSelectByLieferungId";
			cmd.Parameters.Add("@LieferungId", SqlDbType.BigInt);
			cmd.Parameters["@LieferungId"].Value = id;
			return SelectToDatabase(cmd);
		}
        

		#endregion
		
		/// <summary>
		/// SelectByLieferungen1Id
		/// </summary>
		public DataTable SelectByLieferungen1Id ( long id )
		{
			SqlCommand cmd = new SqlCommand();
			// Differs from SelectByLieferungenId only in the procedure it calls.
			cmd.CommandText = "LieferungenDetails1SelectByLieferungId";
			cmd.Parameters.Add("@LieferungId", SqlDbType.BigInt);
			cmd.Parameters["@LieferungId"].Value = id;
			return SelectToDatabase(cmd);
		}
	}
}
