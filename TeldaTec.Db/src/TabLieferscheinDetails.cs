/*
 * Reads detail rows for several kinds of parent through stored procedures; each method builds an
 * SqlCommand with typed parameters and returns the table from SelectToDatabase. The three monthly
 * methods share one parameter set, @Art, @Monat, @Jahr and @sa, and differ only in the procedure
 * they name, so any change to that set must be made in all three.
 */
using System.Data;
using System.Data.SqlClient;
namespace TeldaTec.Db
{
	public class TabLieferscheinDetails : BaseDataTable
	{
		public TabLieferscheinDetails(string tableName)
			: base(tableName)
		{
		}

		public DataTable SelectByLieferscheinId(long id)
		{
			SqlCommand com = new SqlCommand();
			com.CommandText = "LieferscheinDetailsSelectByAngebotId";

			com.Parameters.Add("@LieferscheinId", SqlDbType.BigInt);
			com.Parameters["@LieferscheinId"].Value = id;
			return SelectToDatabase(com);
		}
		public DataTable SelectByMonatsumwandel(int id, int Monat,int jahr,string sa)
		{
			SqlCommand com = new SqlCommand();
			com.CommandText = "LieferscheinnUmwandelnLMonat";

			com.Parameters.Add("@Art", SqlDbType.Int);
			com.Parameters["@Art"].Value = id;

			com.Parameters.Add("@Monat", SqlDbType.Int);
			com.Parameters["@Monat"].Value = Monat;

			com.Parameters.Add("@Jahr", SqlDbType.Int);
			com.Parameters["@Jahr"].Value = jahr;


			com.Parameters.Add("@sa", SqlDbType.NVarChar);
			com.Parameters["@sa"].Value = sa;
			return SelectToDatabase(com);
		}

		/// <summary>
		/// Takes the same four arguments as BehandlungMonatsumwandel and differs from it only in
		/// the procedure name.
		/// </summary>
		public DataTable BehandlungMonatsumwandel1(int id, int Monat, int jahr, string sa)
		{
			SqlCommand com = new SqlCommand();
			com.CommandText = "AuftragUmwandelnLMonat1";

			com.Parameters.Add("@Art", SqlDbType.Int);
			com.Parameters["@Art"].Value = id;

			com.Parameters.Add("@Monat", SqlDbType.Int);
			com.Parameters["@Monat"].Value = Monat;

			com.Parameters.Add("@Jahr", SqlDbType.Int);
			com.Parameters["@Jahr"].Value = jahr;


			com.Parameters.Add("@sa", SqlDbType.NVarChar);
			com.Parameters["@sa"].Value = sa;
			return SelectToDatabase(com);
		}

		public DataTable BehandlungMonatsumwandel(int id, int Monat, int jahr, string sa)
		{
			SqlCommand com = new SqlCommand();
			com.CommandText = "AuftragUmwandelnLMonat";

			com.Parameters.Add("@Art", SqlDbType.Int);
			com.Parameters["@Art"].Value = id;

			com.Parameters.Add("@Monat", SqlDbType.Int);
			com.Parameters["@Monat"].Value = Monat;

			com.Parameters.Add("@Jahr", SqlDbType.Int);
			com.Parameters["@Jahr"].Value = jahr;


			com.Parameters.Add("@sa", SqlDbType.NVarChar);
			com.Parameters["@sa"].Value = sa;
			return SelectToDatabase(com);
		}

		public DataTable SelectByFertigungId(long id)
		{
			SqlCommand com = new SqlCommand();
			com.CommandText = "FertigungDetailsSelectByAngebotId";

			// The id is bound under the name @LieferscheinId, the same name SelectByLieferscheinId
			// uses.
			com.Parameters.Add("@LieferscheinId", SqlDbType.BigInt);
			com.Parameters["@LieferscheinId"].Value = id;
			return SelectToDatabase(com);
		}


		public DataTable SelectByLieferscheinIdKunde(long id)
		{
			SqlCommand com = new SqlCommand();
			com.CommandText = "LieferscheinSelectByIdkunde";

			// Here the long argument is bound to @Kunde rather than to a document id parameter.
			com.Parameters.Add("@Kunde", SqlDbType.BigInt);
			com.Parameters["@Kunde"].Value = id;
			return SelectToDatabase(com);
		}
	}
}
