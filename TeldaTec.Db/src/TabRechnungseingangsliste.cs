/*
 * Serves an incoming-invoice list. SelectOverview passes a caller-built string to the list
 * procedure. The remaining members repeat the article reads and delete of TabRechnungseingang,
 * except that SelectById here calls ArtikelSelectById. Reads go through the inherited
 * SelectToDatabase, while DeleteById opens and closes the inherited Connection itself.
 */
namespace TeldaTec.Db
{
    using System.Data.SqlClient;

    public class TabRechnungseingangsliste : BaseDataTable
    {
        public TabRechnungseingangsliste(string tableName)
            : base(tableName)
        {
        }

        public System.Data.DataTable SelectOverview(string h)
        {
            SqlCommand command = new SqlCommand();

            command.CommandText = "RechnungseingangslisteOverview";
            command.Parameters.AddWithValue("@sql", h);
            return this.SelectToDatabase(command);
        }

        /// <summary>
        /// Returns true only for an int 0 scalar; DBNull, a bigint 0, any other number or any
        /// exception gives false. Because the connection is opened here, it must be closed on
        /// entry, and finally closes it on every path.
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

        public System.Data.DataTable SelectSucheArtikellager(long id)
        {
            SqlCommand command = new SqlCommand();

            command.CommandText = "ArtikelArtikellager";
            // id goes through AddWithValue and is inferred as BigInt.
            command.Parameters.AddWithValue("@Id", id);

            return this.SelectToDatabase(command);
        }

        public System.Data.DataTable SelectById(long id)
        {
            SqlCommand command = new SqlCommand();

            command.CommandText = "ArtikelSelectById";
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
        /// Passes kreis and zeit as typed NVarChar and Int parameters and returns the procedure's
        /// rows as a DataTable.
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
