/*
 * Provides supplier-side queries handed to the inherited SelectToDatabase, plus a DeleteById that
 * runs its own scalar command on the inherited Connection. SelectOverview reads
 * AngeboteSelectOverview and patientSelectById reads TierStammSelectById. The procedure names, not
 * the class name, decide which data comes back.
 */
namespace TeldaTec.Db
{
    using System.Data.SqlClient;

    public class TabLieferanten : BaseDataTable
    {
        public TabLieferanten(string tableName)
            : base(tableName)
        {
        }

        public System.Data.DataTable SelectOverview()
        {
            SqlCommand command = new SqlCommand();

            command.CommandText = "AngeboteSelectOverview";
            
            return this.SelectToDatabase(command);
        }

        public System.Data.DataTable SelectMaxNr(string kreis, int zeit)
        {
            SqlCommand command = new SqlCommand();

            command.CommandText = "LieferantSelectMaxNr";
            command.Parameters.Add("@NummernKreis", System.Data.SqlDbType.NVarChar);
            command.Parameters["@NummernKreis"].Value = "Gesamt";
            command.Parameters.Add("@NummernZeit", System.Data.SqlDbType.Int);
            command.Parameters["@NummernZeit"].Value = 0;

            return this.SelectToDatabase(command);
        }


        public System.Data.DataTable SelectById(long id)
        {
            SqlCommand command = new SqlCommand();

            command.CommandText = "LieferantenSelectById";
                command.Parameters.Add("@Id", System.Data.SqlDbType.BigInt);
                command.Parameters["@Id"].Value = id;

            return this.SelectToDatabase(command);
        }

        public System.Data.DataTable patientSelectById(long id)
        {
            SqlCommand command = new SqlCommand();

            command.CommandText = "TierStammSelectById";
            command.Parameters.Add("@Id", System.Data.SqlDbType.BigInt);
            command.Parameters["@Id"].Value = id;

            return this.SelectToDatabase(command);
        }

        /// <summary>
        /// Returns true only when LieferantenDelete yields the int 0 as its scalar. Any other
        /// value, a non-int type, null or a thrown exception gives false.
        /// </summary>
        public bool DeleteById(long id, long lastUpdate)
        {
            SqlCommand command = new SqlCommand();

            command.CommandText = "LieferantenDelete";
            command.Connection = this.Connection;
            command.CommandType = System.Data.CommandType.StoredProcedure;

            command.Parameters.AddWithValue("@Id", id);
            command.Parameters.AddWithValue("@LastUpdate", lastUpdate);

            try
            {
                // Open is called here and not inside SelectToDatabase, so the connection must be
                // closed on entry. Otherwise Open throws, the catch returns false, and finally
                // closes the connection anyway.
                this.Connection.Open();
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
    }
}
