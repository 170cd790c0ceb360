/*
 * Reads detail rows for Angebote: each method builds a SqlCommand naming a stored procedure,
 * attaches one BigInt parameter and returns the DataTable from the inherited SelectToDatabase. The
 * two offer-id readers differ only in the procedure they call, while the third filters by customer
 * instead.
 */
using System.Data;
using System.Data.SqlClient;

namespace TeldaTec.Db
{
    /// <summary>
    /// Class for manage the database table AngeboteDetails
    /// </summary>
    public class TabAngeboteDetails : BaseDataTable
    {
        #region Konstruktor
        /// <summary>
        /// Constructur
        /// </summary>
        public TabAngeboteDetails(string tableName)
            : base(tableName)
        {
        }
        #endregion
        #region Allgemeine DB-Anfragen
        public DataTable SelectByAngebotId(long id)
        {
            var selectCommand = new SqlCommand();

            selectCommand.CommandText = "AngeboteDetailsSelectByAngebotId";
            selectCommand.Parameters.Add("@AngebotId", SqlDbType.BigInt);
            selectCommand.Parameters["@AngebotId"].Value = id;
            return (SelectToDatabase(selectCommand));
        }
        public DataTable SelectByAngebotIdU(long id)
        {
            var selectCommand = new SqlCommand();

            // Takes the same @AngebotId parameter as SelectByAngebotId, but calls the U-suffixed
            // procedure.
            selectCommand.CommandText = "AngeboteDetailsSelectByAngebotIdU";
            selectCommand.Parameters.Add("@AngebotId", SqlDbType.BigInt);
            selectCommand.Parameters["@AngebotId"].Value = id;
            return (SelectToDatabase(selectCommand));
        }
        public DataTable SelectByAngebotIdKunde(long id)
        {
            var selectCommand = new SqlCommand();

            selectCommand.CommandText = "AngebotSelectByIdkunde";
            // The argument goes into @Kunde of AngebotSelectByIdkunde, so this selects by
            // customer, not by the offer id the method name mentions.
            selectCommand.Parameters.Add("@Kunde", SqlDbType.BigInt);
            selectCommand.Parameters["@Kunde"].Value = id;
            return (SelectToDatabase(selectCommand));
        }
        #endregion
    }
}
