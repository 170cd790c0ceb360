/*
 * Adds a SelectOverview that runs ArtikelSelectOverview, the same procedure that
 * TabArtikellieferant.SelectOverview calls, through the inherited SelectToDatabase.
 */
using System.Data;
using System.Data.SqlClient;

namespace TeldaTec.Db
{
    public class TabImportDetails : BaseDataTable
    {
        public TabImportDetails(string tableName)
            : base(tableName)
        { }

        public DataTable SelectOverview()
        {
            SqlCommand sql = new SqlCommand();
            sql.CommandText = "ArtikelSelectOverview";
            return SelectToDatabase(sql);
        }
    }
}
