/*
 * Provides two Serie lookups. One fills its own DataTable through an adapter and sets that table's
 * primary key; the other relies on the inherited SelectToDatabase.
 */
using System;
using System.Data.SqlClient;
using System.Data;

namespace TeldaTec.Db
{
    public class TabSerie : BaseDataTable
    {
        public TabSerie(string tableName)
            : base(tableName)
        {
        }
        public DataTable SachSelectbyid(long id)
        {
            SqlCommand selectCommand = new SqlCommand();
            selectCommand.CommandText = "SachSelectbyid";
            selectCommand.Connection = Connection;
            selectCommand.CommandType = CommandType.StoredProcedure;
            selectCommand.Parameters.Add("@id", SqlDbType.NVarChar);
            selectCommand.Parameters["@id"].Value = id;

            SqlDataAdapter adapter = new SqlDataAdapter();
            DataTable dt = new DataTable(tableName);
            adapter.SelectCommand = selectCommand;
            try
            {
                adapter.Fill(dt);
                SetPrimaryKey(dt);
                return dt;
            }
            catch (Exception)
            {
                throw;
            }
            finally
            {
                Connection.Close();
            }
        }
        public DataTable SerieSelectById(long id, int r)
        {
            SqlCommand selectCommand = new SqlCommand();
            selectCommand.CommandText = "SerieSelectById";
            selectCommand.Parameters.Add("@Id", SqlDbType.BigInt);
            selectCommand.Parameters["@Id"].Value = id;
            selectCommand.Parameters.Add("@r", SqlDbType.Int);
            selectCommand.Parameters["@r"].Value = r;
            return SelectToDatabase(selectCommand);
        }
    }
}
