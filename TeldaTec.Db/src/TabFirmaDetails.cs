/*
 * Reads the detail rows of one parent record by passing its id as a BigInt parameter to a stored
 * procedure through SelectToDatabase.
 */
using System.Data;
using System.Data.SqlClient;
namespace TeldaTec.Db
{
	public class TabFirmaDetails : BaseDataTable
	{
		public TabFirmaDetails(string tableName)
			: base(tableName)
		{
		}

		public DataTable SelectByRechnungenId(long id)
		{
			SqlCommand com = new SqlCommand();
			com.CommandText = "RechnungenDetailsSelectByRechnungenId";

			com.Parameters.Add("@RechnungenId", SqlDbType.BigInt);
			com.Parameters["@RechnungenId"].Value = id;
			return SelectToDatabase(com);
		}
	}
}
