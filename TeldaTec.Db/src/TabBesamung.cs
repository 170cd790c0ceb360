/*
 * Reads two result sets through the inherited SelectToDatabase: a per-customer listing filtered by
 * year and month passed as text, and an unparameterised list from the procedure Besamerid.
 */
namespace TeldaTec.Db
{
    using System.Data.SqlClient;

    public class TabBesamung : BaseDataTable
    {
        SqlConnection connectionUser;

        public TabBesamung(string tableName)
            : base(tableName)
        {
        }

        public System.Data.DataTable SelectOverview(long Id, string j, string m)
        {
            SqlCommand command = new SqlCommand();

            command.CommandText = "Anlegenbuchung";
            command.Parameters.Add("@KundenId", System.Data.SqlDbType.BigInt);
            command.Parameters["@KundenId"].Value = Id;
            
            command.Parameters.Add("@jahr", System.Data.SqlDbType.NVarChar);
            command.Parameters["@Jahr"].Value = j;

            command.Parameters.Add("@monat", System.Data.SqlDbType.NVarChar);
            command.Parameters["@monat"].Value = m;
            return this.SelectToDatabase(command);
        }

        /// <summary>
        /// No parameters are added, so the procedure runs unfiltered.
        /// </summary>
        public System.Data.DataTable Select()
        {
            
            SqlCommand command = new SqlCommand();
            
            command.CommandText = "Besamerid";

            return this.SelectToDatabase(command);
        }
    }
}
