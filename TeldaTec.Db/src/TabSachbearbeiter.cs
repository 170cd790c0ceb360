/*
 * Reads Sachbearbeiter and related lookup data through stored procedures. Every method builds a
 * SqlCommand with a procedure name and explicitly typed parameters and returns the DataTable from
 * the inherited SelectToDatabase; nothing is written and no connection is opened in this class.
 */
using System.Data;
using System.Data.SqlClient;

namespace TeldaTec.Db
{
    /// <summary>
    /// Class for manage the database table Sachbearbeiter
    /// </summary>
    public class TabSachbearbeiter : BaseDataTable
    {
        #region Konstruktor
        /// <summary>
        /// Constructur
        /// </summary>
        public TabSachbearbeiter(string tableName)
            : base(tableName)
        {
        }
        #endregion
        #region Allgemeine DB-Anfragen

        public DataTable SelectInfobyId(int id)
        {
            var selectCommand = new SqlCommand();

            // The int id fits the Int parameter directly.
            selectCommand.CommandText = "SachbearbeiterSelectInfobyId";
            selectCommand.Parameters.Add("@Id", SqlDbType.Int);
            selectCommand.Parameters["@Id"].Value = id; 

            return (SelectToDatabase(selectCommand));
        }
        public DataTable SelectInfo(bool a)
        {
            var selectCommand = new SqlCommand();

            selectCommand.CommandText = "SachbearbeiterSelectInfo";
            selectCommand.Parameters.Add("@aktiv", SqlDbType.Int);
            selectCommand.Parameters["@aktiv"].Value = a;
            return (SelectToDatabase(selectCommand));
        } 
        public DataTable SelectInfoe(bool a,long i, int r)
        {
            var selectCommand = new SqlCommand();

            // Sends three filters: i and r as Int parameters and a as the Bit @aktiv.
            selectCommand.CommandText = "SachbearbeiterSelectInfoe";
            selectCommand.Parameters.Add("@i", SqlDbType.Int);
            selectCommand.Parameters["@I"].Value = i;
            selectCommand.Parameters.Add("@r", SqlDbType.Int);
            selectCommand.Parameters["@r"].Value = r;
            selectCommand.Parameters.Add("@aktiv", SqlDbType.Bit);
            selectCommand.Parameters["@aktiv"].Value = a;

            return (SelectToDatabase(selectCommand));
        }
        public DataTable SelectInfoArtikelgruppe()
        {
            var selectCommand = new SqlCommand();

            // Reads ArtikelgruppeOverride without parameters, although it lives in this class.
            selectCommand.CommandText = "ArtikelgruppeOverride";

            return (SelectToDatabase(selectCommand));
        }
        public DataTable SelectInfoAn(long id,short t)
        {
            var selectCommand = new SqlCommand();

            // id goes as BigInt @Id and t as SmallInt @art; a short always fits SmallInt, so t is
            // never narrowed.
            selectCommand.CommandText = "AnsprechpartnerSelectInfo";
            selectCommand.Parameters.Add("@Id", SqlDbType.BigInt);
            selectCommand.Parameters["@Id"].Value = id;
            selectCommand.Parameters.Add("@art", SqlDbType.SmallInt);
            selectCommand.Parameters["@art"].Value = t;
            return (SelectToDatabase(selectCommand));
        }
        #endregion
    }
}
