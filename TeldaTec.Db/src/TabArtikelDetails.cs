/*
 * Wraps two stored procedures for article detail rows: one deletes a row checked against a
 * last-update stamp, and one reads a row by id into a DataTable. DeleteById runs its own command
 * on the inherited Connection. SelectById passes a command with no connection or command type set
 * here to the inherited SelectToDatabase.
 */
namespace TeldaTec.Db
{
    using System.Data;
    using System.Data.SqlClient;

    public class TabArtikelDetails : BaseDataTable
    {
        public TabArtikelDetails(string tableName)
            : base(tableName)
        {
        }


        public bool DeleteById(long id, long lastUpdate)
        {
            SqlCommand command = new SqlCommand();

            command.CommandText = "ArtikelDetailsDelete";
            command.Connection = this.Connection;
            command.CommandType = System.Data.CommandType.StoredProcedure;

            command.Parameters.AddWithValue("@Id", id);
            command.Parameters.AddWithValue("@LastUpdate", lastUpdate);

            try
            {
                this.Connection.Open();
                // Only an int 0 in the first column of the first row counts as success. A null,
                // DBNull, another number type or a non-zero value makes the cast or the comparison
                // fail and yields false.
                int? contentId = command.ExecuteScalar() as int?;

                if (contentId == 0)
                {
                    return true;
                }

                return false;
            }
            catch (System.Exception)
            {
                return false;
            }
            finally
            {
                this.Connection.Close();
            }
        }

        public System.Data.DataTable SelectById(long id)
        {
            SqlCommand command = new SqlCommand();

            command.CommandText = "ArtikelDetailsSelectById";
            command.Parameters.Add("@Id", System.Data.SqlDbType.BigInt);
            command.Parameters["@Id"].Value = id;

            return this.SelectToDatabase(command);
        }
    }
}
