/*
 * Holds two table wrappers for serial invoices. TabSerieRechnungDetails reads detail rows and
 * counts through SelectToDatabase. TabSerieRechnung selects a header by id and deletes it, using
 * the same open, ExecuteScalar and close pattern as the other DeleteById methods, where only an
 * Int32 zero reply means true.
 */
using System.Data;
using System.Data.SqlClient;
using System;
namespace TeldaTec.Db
{
    public class TabSerieRechnungDetails : BaseDataTable
    {
        public TabSerieRechnungDetails(string tableName)
            : base(tableName)
        { }

        public DataTable SelectBySerieRechnungenId(long id)
        {
            SqlCommand sql = new SqlCommand();
            sql.CommandText = "RechnungenDetailsSelectBySerieRechnungenId";
            sql.Parameters.Add("@RechnungenId", SqlDbType.BigInt);
            sql.Parameters["@RechnungenId"].Value = id;
            sql.Parameters.Add("@Art", SqlDbType.VarChar);
            sql.Parameters["@Art"].Value = "";

            return SelectToDatabase(sql);
        }

        public DataTable SelectByaaaId(long id)
        {
            SqlCommand sql = new SqlCommand();
            sql.CommandText = "RechnungenaaaSelectPrintByIdanzahl";
            sql.Parameters.Add("@Id", SqlDbType.BigInt);
            sql.Parameters["@Id"].Value = id;

            return SelectToDatabase(sql);
        }

    }

    public class TabSerieRechnung : BaseDataTable
    {
        public TabSerieRechnung(string tableName)
            : base(tableName)
        { }

        public DataTable SelectById(long id)
        {
            SqlCommand sql = new SqlCommand();
            sql.CommandText = "SerieRechnungenSelectById";
            sql.Parameters.Add("@Id", SqlDbType.BigInt);
            sql.Parameters["@Id"].Value = id;

            return SelectToDatabase(sql);
        }

        public bool DeleteById(long id, long lastUpdate)
        {
            SqlCommand sql = new SqlCommand();
            sql.CommandText = "SerieRechnungDelete";
            sql.Connection = Connection;
            sql.CommandType = System.Data.CommandType.StoredProcedure;
            sql.Parameters.AddWithValue("@Id", id);
            sql.Parameters.AddWithValue("@LastUpdate", lastUpdate);
            try
            {
                Connection.Open();
                int? r = sql.ExecuteScalar() as int?;
                if (r == 0)
                {
                    return true;
                }
                return false;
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
