/*
 * Provides member lookups and a delete. The read methods set a procedure name and explicitly typed
 * parameters and return the DataTable from the inherited SelectToDatabase. DeleteById opens the
 * inherited Connection, reads one scalar and closes the connection in finally. DeleteById calls
 * MitarbeiterDelete, so that procedure name decides which rows it affects.
 */
namespace TeldaTec.Db
{
    using System.Data.SqlClient;

    public class TabMitglied : BaseDataTable
    {
        public TabMitglied(string tableName)
            : base(tableName)
        {
        }

        public System.Data.DataTable SelectById(long id, int r)
        {
            SqlCommand command = new SqlCommand();

            command.CommandText = "MitgliedSelectInfo";
            command.Parameters.Add("@Id", System.Data.SqlDbType.BigInt);
            command.Parameters["@Id"].Value = id;
            command.Parameters.Add("@Art", System.Data.SqlDbType.BigInt);
            command.Parameters["@Art"].Value = r;
            

            return this.SelectToDatabase(command);
        }
        /// <summary>
        /// d and dd are strings placed in DateTime parameters, and SqlClient converts them when the
        /// command runs. Each must therefore be text that converts to a date.
        /// </summary>
        public System.Data.DataTable SelectByver( long id, int r,string d,string dd)
        {
            SqlCommand command = new SqlCommand();

            command.CommandText = "MitgliedSelectInfoverrechnung";
            command.Parameters.Add("@Id", System.Data.SqlDbType.BigInt);
            command.Parameters["@Id"].Value = id;
            command.Parameters.Add("@Art", System.Data.SqlDbType.BigInt);
            command.Parameters["@Art"].Value = r;
            command.Parameters.Add("@von", System.Data.SqlDbType.DateTime);
            command.Parameters["@von"].Value = d;
            command.Parameters.Add("@bis", System.Data.SqlDbType.DateTime);
            command.Parameters["@bis"].Value = dd;
            return this.SelectToDatabase(command);
        }

        public System.Data.DataTable SelectByAngebotIdU(long id)
        {
            SqlCommand command = new SqlCommand();

            command.CommandText = "AngeboteDetailsSelectByAngebotIdU";
            command.Parameters.Add("@AngebotId", System.Data.SqlDbType.BigInt);
            command.Parameters["@AngebotId"].Value = id;

            return this.SelectToDatabase(command);
        }

        /// <summary>
        /// Returns true only for an int 0 scalar from MitarbeiterDelete. Anything else, including a
        /// caught exception, gives false, and finally closes the connection afterwards.
        /// </summary>
        public bool DeleteById(long id, long lastUpdate)
        {
            SqlCommand command = new SqlCommand();

            command.CommandText = "MitarbeiterDelete";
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

        public System.Data.DataTable SelectByAngebotIdKunde(long id)
        {
            SqlCommand command = new SqlCommand();

            command.CommandText = "AngebotSelectByIdkunde";

            command.Parameters.Add("@Kunde", System.Data.SqlDbType.BigInt);
            command.Parameters["@Kunde"].Value = id;

            return this.SelectToDatabase(command);
        }
    }
}
