/*
 * Maps provision and Positionen lookups to stored procedures. Each method puts its arguments into
 * a SqlCommand and returns the DataTable from the inherited SelectToDatabase, with no connection
 * handling of its own.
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
	public class TabProvision : BaseDataTable
	{
		public TabProvision( string tableName ) : base(tableName)
		{
		}
		#region Methods
		/// <summary>
		/// SelectByProvisionId
		/// </summary>
		public DataTable SelectByProvisionId ( long id )
		{
			SqlCommand cmd = new SqlCommand();
			cmd.CommandText = "ProvisionSelectOverviewId";
			cmd.Parameters.Add("@Id",SqlDbType.BigInt);
			cmd.Parameters["@Id"].Value=id;
			return SelectToDatabase(cmd);
		}
		/// <summary>
		///SelectText
		/// </summary>
		public DataTable SelectText()
		{
			SqlCommand cmd = new SqlCommand();
			// No parameters are added, so PositionenSelectText gets an empty parameter collection.
			cmd.CommandText="PositionenSelectText";
			return SelectToDatabase(cmd);
		}
		/// <summary>
		///SelectTextByString
		/// </summary>
		public DataTable SelectTextByString(string sucheText)
		{
			SqlCommand cmd = new SqlCommand();
			cmd.CommandText="PositionenSelectTextByString";
			cmd.Parameters.AddWithValue("@String",sucheText);
			return SelectToDatabase(cmd);
		}
		/// <summary>
		///SelectKunden
		/// </summary>
		public DataTable SelectKunden(string texte, string artikelIds)
		{
			SqlCommand cmd = new SqlCommand();
			cmd.CommandText="PositionenSelectKunden";
			// texte and artikelIds go over as single strings exactly as given; any list inside
			// them is neither split nor checked here.
			cmd.Parameters.AddWithValue("@texte",texte);
			cmd.Parameters.AddWithValue("@artikelIds",artikelIds);
			return SelectToDatabase(cmd);
		}
		/// <summary>
		///SelectDetails
		/// </summary>
		public DataTable SelectDetails(string kundenIds, string texte, string artikelIds)
		{
			SqlCommand cmd = new SqlCommand();
			cmd.CommandText="PositionenSelectDetails";
			// Adds kundenIds to the same two strings that SelectKunden sends; AddWithValue infers
			// NVarChar for all three.
			cmd.Parameters.AddWithValue("@kundenIds", kundenIds);
			cmd.Parameters.AddWithValue("@texte", texte);
			cmd.Parameters.AddWithValue("@artikelIds", artikelIds);
			return SelectToDatabase(cmd);
		}		
		
		#endregion
	}
}
