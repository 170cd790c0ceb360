/*
 * Reads Benutzerrechte rows through a separate connection built from
 * Settings.Default.ConnectionStringUser, while SelectByRechnungenId uses the inherited
 * SelectToDatabase path. BenutzerrechteSelect fills its own DataTable named after tableName,
 * applies the inherited SetPrimaryKey and returns it; exceptions propagate to the caller.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using TeldaTec.Db.Properties;

namespace TeldaTec.Db
{
    public class TabBenutzerrecht : BaseDataTable
    {
        /// <summary>
        /// Created once per instance in the constructor and used only by BenutzerrechteSelect.
        /// </summary>
        private SqlConnection connectionUser;

        public TabBenutzerrecht(string tableName)
            : base(tableName)
        { connectionUser = new SqlConnection(Settings.Default.ConnectionStringUser); }
        public DataTable BenutzerrechteSelect(Int64 id)
        {
            SqlCommand sql = new SqlCommand();
            sql.CommandText = "BenutzerrechteSelectbyid";
            sql.Connection = connectionUser;
            sql.CommandType = System.Data.CommandType.StoredProcedure;
            sql.Parameters.Add("@id", System.Data.SqlDbType.NVarChar);
            sql.Parameters["@id"].Value = id;

            SqlDataAdapter sqlda = new SqlDataAdapter();
            DataTable dataTable = new DataTable(tableName);
            sqlda.SelectCommand = sql;
            try
            {
                // SqlDataAdapter.Fill opens the command's connection when it is closed and closes
                // it again afterwards. That is why connectionUser is never opened explicitly here.
                sqlda.Fill(dataTable);
                SetPrimaryKey(dataTable);

                return dataTable;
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

        /// <summary>
        /// Goes through the inherited SelectToDatabase, so it does not use connectionUser.
        /// </summary>
        public DataTable SelectByRechnungenId(long id)
        {
            SqlCommand sql = new SqlCommand();
            sql.CommandText = "RechnungenDetailsSelectByRechnungenId";
            sql.Parameters.Add("@RechnungenId", SqlDbType.BigInt);
            sql.Parameters["@RechnungenId"].Value = id;

            return SelectToDatabase(sql);
        }
    }
}
