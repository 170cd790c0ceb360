/*
 * Provides incoming-invoice access built on the inherited BaseDataTable. Reads return the
 * DataTable from SelectToDatabase, and DeleteById runs a scalar on the inherited Connection, which
 * it opens and closes itself. Most methods call Artikel procedures; only SelectById calls
 * RechnungseingangSelectById.
 */
namespace TeldaTec.Db
{
    using System.Data.SqlClient;

    public class TabRechnungseingang : BaseDataTable
    {
        public TabRechnungseingang(string tableName)
            : base(tableName)
        {
        }

        public System.Data.DataTable SelectOverview()
        {
            SqlCommand command = new SqlCommand();

            command.CommandText = "ArtikelSelectOverview";

            return this.SelectToDatabase(command);
        }

        /// <summary>
        /// Calls ArtikelDelete with id and lastUpdate. Success means the first column of the first
        /// row is an int 0. A null, non-int or non-zero result, or any exception, returns false.
        /// finally closes the connection whether Open succeeded or not.
        /// </summary>
        public bool DeleteById(long id, long lastUpdate)
        {
            SqlCommand command = new SqlCommand();

            command.CommandText = "ArtikelDelete";
            command.Connection = this.Connection;
            command.CommandType = System.Data.CommandType.StoredProcedure;

            command.Parameters.AddWithValue("@Id", id);
            command.Parameters.AddWithValue("@LastUpdate", lastUpdate);

            try
            {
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

        /// <summary>
        /// Here id goes through AddWithValue, so its type is inferred as BigInt from the long.
        /// </summary>
        public System.Data.DataTable SelectSucheArtikellager(long id)
        {
            SqlCommand command = new SqlCommand();

            command.CommandText = "ArtikelArtikellager";
            command.Parameters.AddWithValue("@Id", id);

            return this.SelectToDatabase(command);
        }

        public System.Data.DataTable SelectById(long id)
        {
            SqlCommand command = new SqlCommand();

            command.CommandText = "RechnungseingangSelectById";
            command.Parameters.Add("@Id", System.Data.SqlDbType.BigInt);
            command.Parameters["@Id"].Value = id;

            return this.SelectToDatabase(command);
        }

        public System.Data.DataTable SelectByIdLieferant(long id)
        {
            SqlCommand command = new SqlCommand();

            command.CommandText = "ArtikelSelectByIdLieferant";
            command.Parameters.Add("@Id", System.Data.SqlDbType.BigInt);
            command.Parameters["@Id"].Value = id;

            return this.SelectToDatabase(command);
        }

        /// <summary>
        /// kreis is typed NVarChar and zeit Int. ArtikelSelectMaxNr's result comes back as a
        /// DataTable, not a scalar, so any number is found in its rows.
        /// </summary>
        public System.Data.DataTable SelectMaxNr(string kreis, int zeit)
        {
            SqlCommand command = new SqlCommand();

            command.CommandText = "ArtikelSelectMaxNr";
            command.Parameters.Add("@NummernKreis", System.Data.SqlDbType.NVarChar);
            command.Parameters["@NummernKreis"].Value = kreis;
            command.Parameters.Add("@NummernZeit", System.Data.SqlDbType.Int);
            command.Parameters["@NummernZeit"].Value = zeit;

            return this.SelectToDatabase(command);
        }
    }
}
