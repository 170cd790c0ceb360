/*
 * Wraps the article stored procedures behind one method each, returning either a DataTable or a
 * status value. Lookup methods build a SqlCommand that holds only the procedure name and its
 * parameters, then pass it to the inherited SelectToDatabase, whose DataTable they return
 * unchanged. DeleteById and Kopieren instead bind the command to the inherited Connection
 * themselves, mark it as a stored procedure, open the connection, read one scalar and close the
 * connection in a finally block. Because they open it themselves, the connection must be closed
 * when either of them starts. Failures there come back as false or 0 rather than as exceptions.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Threading;
using System.Timers;
using TeldaTec.Db;
using Timer = System.Timers.Timer;

namespace TeldaTec.Db
{
    /// <summary>
    /// All methods share the connection and the SelectToDatabase path inherited from BaseDataTable;
    /// the class adds no fields of its own.
    /// </summary>
    public class TabArtikel : BaseDataTable
    {
        /// <summary>
        /// The table name is only forwarded to the base class.
        /// </summary>
        public TabArtikel(string tableName)
            : base(tableName)
        {
        }

        #region Methods
        /// <summary>
        /// Kunderf
        /// </summary>
        public DataTable Kunderf(string h)
        {
            SqlCommand cmd = new SqlCommand();// Befehl für die SQL
            cmd.CommandText = "Kundenrf";// Name der gespeicherten Prozedur
            // Every "\r\n" pair is removed before binding, so "12\r\n" becomes "12". A lone "\n"
            // or "\r" stays in place, and a null h throws NullReferenceException before any
            // database work starts.
            cmd.Parameters.AddWithValue("@id", h.Replace("\r\n", ""));
            // The command carries no connection or command type here; like every lookup in this
            // class, it reaches SelectToDatabase in this bare form.
            return SelectToDatabase(cmd);
        }
        /// <summary>
        /// Besamung
        /// </summary>
        public DataTable Besamung(long id)
        {
            SqlCommand cmd = new SqlCommand();// Befehl für die SQL
            cmd.CommandText = "AuftraegebelegungSelectPrintById";// Name der gespeicherten Prozedur
            // id is a long, so AddWithValue infers SqlDbType.BigInt for @id.
            cmd.Parameters.AddWithValue("@id", id);
            return SelectToDatabase(cmd);
        }

        #region SelectWhere-Methoden
        /// <summary>
        /// Select overview
        /// </summary>
        public DataTable SelectOverview(string sql)
        {
            SqlCommand cmd = new SqlCommand();
            cmd.CommandText = "ArtikelSelectOverview";
            // The sql string is handed to ArtikelSelectOverview as an ordinary parameter value; it
            // is not run as command text in this method.
            cmd.Parameters.AddWithValue("@sql", sql);
            return SelectToDatabase(cmd);
        }
        /// <summary>
        /// Delete a table item
        /// </summary>
        public bool DeleteById(long id, Int64 lastUpdate)
        {
            SqlCommand cmd = new SqlCommand();
            cmd.CommandText = "ArtikelDelete";
            // Unlike the lookups, this method sets the connection itself because it reads a single
            // scalar instead of a table.
            cmd.Connection = this.Connection;
            cmd.CommandType = CommandType.StoredProcedure;
            cmd.Parameters.AddWithValue("@Id", id);
            cmd.Parameters.AddWithValue("@LastUpdate", lastUpdate);
            try
            {
                Connection.Open();
                // The `as int?` cast yields null for anything but a boxed int, such as no row,
                // DBNull, or a bigint or decimal value; all of these end in false.
                int? Flag = cmd.ExecuteScalar() as int?;
                // Only a scalar of exactly 0 counts as success; any other number, such as 1 or -1,
                // returns false.
                if (Flag == 0)
                {
                    return true;
                }
                return false;
            }
            catch (Exception)
            {
                // einfaches verhalten
                return false;
            }
            finally
            {
                // Runs after either return and after the catch, so the connection is closed on
                // every path, including when Open itself failed.
                Connection.Close();
            }
        }

        /// <summary>
        /// SelectSucheArtikellager
        /// </summary>
        public DataTable SelectSucheArtikellager(long id)
        {
            SqlCommand cmd = new SqlCommand();
            cmd.CommandText = "ArtikelArtikellager";
            cmd.Parameters.AddWithValue("@Id", id);
             return SelectToDatabase(cmd);
        }

        /// <summary>
        /// SelectSucheArtikelliefer
        /// </summary>
        public DataTable SelectSucheArtikelliefer(string sucheText)
        {
            SqlCommand cmd = new SqlCommand();
            cmd.CommandText = "ArtikelSuchenLieferNr";
            cmd.Parameters.AddWithValue("@String", sucheText);
            return SelectToDatabase(cmd);
        }

       
        /// <summary>
        /// SelectSuche
        /// </summary>
        public DataTable SelectSuche(string sucheText, int t, int gb)
        {
            SqlCommand cmd = new SqlCommand();
            cmd.CommandText = "ArtikelSelectTextByString";
            cmd.Parameters.AddWithValue("@String", sucheText);
            cmd.Parameters.AddWithValue("@t", t);
            // With gb at -1 or below, the @lagerid parameter is left out entirely. For example, gb
            // = -1 sends only @String and @t, while gb = 0 also sends @lagerid = 0.
            if (gb > -1)
                cmd.Parameters.AddWithValue("@lagerid", gb);
            return SelectToDatabase(cmd);
        }

        /// <summary>
        /// SelectSuchezu
        /// </summary>
        public DataTable SelectSuchezu(string sucheText)
        {
            SqlCommand cmd = new SqlCommand();
            cmd.CommandText = "ArtikelSelectByIdzusa";
            cmd.Parameters.AddWithValue("@sq", sucheText);
            return SelectToDatabase(cmd);
        }
        /// <summary>
        /// Fibusuche
        /// </summary>
        public DataTable Fibusuche(long id, int t, int jahr)
        {
            SqlCommand cmd = new SqlCommand();
            cmd.CommandText = "FibuSuche";
            cmd.Parameters.AddWithValue("@Id", id);
            cmd.Parameters.AddWithValue("@t", t);
            // The year goes under the short name @j; id is inferred as BigInt, and t and jahr as
            // Int.
            cmd.Parameters.AddWithValue("@j", jahr);
            return SelectToDatabase(cmd);
        }

        /// <summary>
        /// InventureSuche
        /// </summary>
        public DataTable InventureSuche(String sucheText, int t, long id, int gb)
        {
            SqlCommand cmd = new SqlCommand();
            cmd.CommandText = "ArtikelInventureSuche";
            cmd.Parameters.AddWithValue("@String", sucheText);
            cmd.Parameters.AddWithValue("@t", t);
            // The long id is sent under the name @nr, not @Id.
            cmd.Parameters.AddWithValue("@nr", id);
            // Same rule as in SelectSuche: @lagerid is sent only when gb is 0 or higher.
            if (gb > -1)
                cmd.Parameters.AddWithValue("@lagerid", gb);
            return SelectToDatabase(cmd);
        }
        /// <summary>
		/// stSuche
		/// </summary>
		public DataTable stSuche ( string sucheText)
		{
			SqlCommand cmd = new SqlCommand();
			cmd.CommandText = "ArtikelselctstP";
			cmd.Parameters.AddWithValue("@String", sucheText);
			return SelectToDatabase(cmd);
		}
        /// <summary>
        /// Inventur: stores the count of an article in a store and corrects its stock; gives back the article's stock.
        /// </summary>
        public DataTable Inventur(long id, float menge, int lagerid)
        {
            SqlCommand cmd = new SqlCommand();
            cmd.CommandText = "ArtikelInventur";
            cmd.Parameters.AddWithValue("@Id", id);
            // menge is a float, so AddWithValue types @Menge as SqlDbType.Real. A value such as
            // 2.5f arrives exactly, but 0.1f arrives only as its nearest single-precision value.
            cmd.Parameters.AddWithValue("@Menge", menge);
            cmd.Parameters.AddWithValue("@lagerid", lagerid);
            // Although ArtikelInventur writes data, it runs through the same SelectToDatabase path
            // as the pure lookups, so its result set comes back as a DataTable.
            return SelectToDatabase(cmd);
        }
		/// <summary>
        /// ProduktionSuche
        /// </summary>
		public DataTable ProduktionSuche(string sucheText, int t)
		{
			SqlCommand cmd = new SqlCommand();
			cmd.CommandText = "ArtikelProduktionSuche";
			cmd.Parameters.AddWithValue("@String", sucheText);
			cmd.Parameters.AddWithValue("@t", t);
			return SelectToDatabase(cmd);
		}
        /// <summary>
        /// SelectPrintById
        /// </summary>
        public DataTable SelectPrintById(long id)
        {
            SqlCommand cmd = new SqlCommand();
            cmd.CommandText = "ArtikelSelectPrintById";
            // The parameter is typed explicitly as BigInt before its value is set; AddWithValue
            // with a long would infer the same type.
            cmd.Parameters.Add("@Id", System.Data.SqlDbType.BigInt);
            cmd.Parameters["@Id"].Value = id;
            return SelectToDatabase(cmd);
        }

        /// <summary>
        /// SelectById
        /// </summary>
        public DataTable SelectById(long id)
        {
            SqlCommand cmd = new SqlCommand();
            // Same explicit BigInt typing as SelectPrintById; only the procedure called differs.
            cmd.CommandText = "ArtikelSelectById";
            cmd.Parameters.Add("@Id", System.Data.SqlDbType.BigInt);
            cmd.Parameters["@Id"].Value = id;
            return SelectToDatabase(cmd);
        }
        /// <summary>
        /// SelectSuche1
        /// </summary>
        public DataTable SelectSuche1 ( string sucheText, int t, int h, int gb)
		{
			SqlCommand cmd = new SqlCommand();
			cmd.CommandText = "ArtikelSelectoverwride";
			cmd.Parameters.AddWithValue("@String", sucheText);
			cmd.Parameters.AddWithValue("@t", t);
			cmd.Parameters.AddWithValue("@h",h);
            		// Same @lagerid rule as SelectSuche, with the extra @h value sent to
            		// ArtikelSelectoverwride.
            		if(gb > -1)
                	cmd.Parameters.AddWithValue("@lagerid", gb);
			return SelectToDatabase(cmd);
		}
        /// <summary>
        /// SelectSuchek1
        /// </summary>
        public DataTable SelectSuchek1(string sucheText, int t, int h, int gb)
        {
            SqlCommand cmd = new SqlCommand();
            // Calls the "_k" variant of the same procedure, with the same four inputs and the same
            // gb rule as SelectSuche1.
            cmd.CommandText = "ArtikelSelectoverwride_k";
            cmd.Parameters.AddWithValue("@String", sucheText);
            cmd.Parameters.AddWithValue("@t", t);
            cmd.Parameters.AddWithValue("@h", h);
            if (gb > -1)
                cmd.Parameters.AddWithValue("@lagerid", gb);
            return SelectToDatabase(cmd);
        }
        /// <summary>
		/// SelectSuche11
		/// </summary>
		public DataTable SelectSuche11 ( string sucheText, int t, int h)
		{
			SqlCommand cmd = new SqlCommand();
			// This variant has no gb argument, so ArtikelSelectoverwride1 never receives @lagerid.
			cmd.CommandText = "ArtikelSelectoverwride1";
			cmd.Parameters.AddWithValue("@String", sucheText);
			cmd.Parameters.AddWithValue("@t", t);
			cmd.Parameters.AddWithValue("@h",h);
			
			return SelectToDatabase(cmd);
		}
        /// <summary>
        /// Kopieren
        /// </summary>
        public Int64 Kopieren ( long id )
        {
            try
            {
                SqlCommand myCommand = new SqlCommand();
                myCommand.CommandText = "ArtikelKopieren";
                // The command is built inside the try, so finally closes the connection whatever
                // fails after this point.
                myCommand.Connection = this.Connection;
                myCommand.CommandType = CommandType.StoredProcedure;
                myCommand.Parameters.AddWithValue("@Id", id);
                myCommand.Connection.Open();
                // `as long?` keeps the value only when the procedure returns a bigint; any other
                // type, or no row, gives null, and Convert.ToInt64 turns that null into 0.
                var flag = myCommand.ExecuteScalar() as long?;
                return Convert.ToInt64(flag);
            }
            catch (SqlException)
            {
                // Only SqlException is mapped here, so 0 means either that no bigint came back or
                // that a database error occurred. Other exception types, such as from opening an
                // already open connection, still propagate after finally runs.
                return 0;
            }
            finally
            {
                Connection.Close();
            }
        }

        /// <summary>
        /// SelectSuchestier
        /// </summary>
		public DataTable SelectSuchestier ( string sucheText, string o)
		{
			SqlCommand cmd = new SqlCommand();
			cmd.CommandText = "stier";
			cmd.Parameters.AddWithValue("@String", sucheText);
			// o is passed as a string under @order and is not checked in this method.
			cmd.Parameters.AddWithValue("@order", o);
			return SelectToDatabase(cmd);
		}
		/// <summary>
		/// TierestammSelect [StoredProcedure für ID]
		/// </summary>
		public DataTable TierestammSelect ( long id, int r, long t, long a)
		{
			SqlCommand cmd = new SqlCommand();
			cmd.CommandText="TierStammSelectOverview";
			// Arguments map by parameter name, not by position: id to @KundenId, r to @art as Int,
			// t to @Tierid and a to @Auftragid, the last three as BigInt.
			cmd.Parameters.Add("@KundenId",System.Data.SqlDbType.BigInt);
			cmd.Parameters["@KundenId"].Value=id;
			cmd.Parameters.Add("@art", SqlDbType.Int);
			cmd.Parameters["@art"].Value = r;
			cmd.Parameters.Add("@Tierid",System.Data.SqlDbType.BigInt);
			cmd.Parameters["@Tierid"].Value=t;
			cmd.Parameters.Add("@Auftragid",System.Data.SqlDbType.BigInt);
			cmd.Parameters["@Auftragid"].Value=a;
			return SelectToDatabase(cmd);
		}
		/// <summary>
		/// TierebeSelect [StoredProcedure für ID]
		/// </summary>
		public DataTable TierebeSelect ( long id)
		{
			SqlCommand cmd = new SqlCommand();
			cmd.CommandText="TierStammdetailsSelectById";
			cmd.Parameters.Add("@Id",System.Data.SqlDbType.BigInt);
			cmd.Parameters["@Id"].Value=id;
			return SelectToDatabase(cmd);
		}
		/// <summary>
		/// SelectByIdean
		/// </summary>
		public DataTable SelectByIdean ( long id)
		{
			SqlCommand cmd = new SqlCommand();
			cmd.CommandText="ArtikelSelectByIdean";
			cmd.Parameters.Add("@Id",System.Data.SqlDbType.BigInt);
			cmd.Parameters["@Id"].Value=id;
			return SelectToDatabase(cmd);
		}
		/// <summary>
		/// SelectByIdLieferant
		/// </summary>
		public DataTable SelectByIdLieferant ( long id)
		{
			SqlCommand cmd = new SqlCommand();
			cmd.CommandText="ArtikelSelectByIdLieferant";
			cmd.Parameters.Add("@Id",System.Data.SqlDbType.BigInt);
			cmd.Parameters["@Id"].Value=id;
			return SelectToDatabase(cmd);
		}
		/// <summary>
		/// SelectByIdU
		/// </summary>
		public DataTable SelectByIdU(long id)
		{
			SqlCommand cmd = new SqlCommand();
			cmd.CommandText = "ArtikelSelectByIdU";
			// The id is bound as @AuftragId rather than @Id as in the other by-id lookups, so it
			// must be a value that ArtikelSelectByIdU expects under that name.
			cmd.Parameters.Add("@AuftragId", System.Data.SqlDbType.BigInt);
			cmd.Parameters["@AuftragId"].Value = id;
			return SelectToDatabase(cmd);
		}

        /// <summary>
        /// SelectMaxNr
        /// </summary>
        public DataTable SelectMaxNr(string kreis, int zeit)
        {
            SqlCommand cmd = new SqlCommand();
            cmd.CommandText = "ArtikelSelectMaxNr";
            // NVarChar is added without a size, so SqlClient derives the size from the kreis
            // string at execution. zeit goes as Int under @NummernZeit.
            cmd.Parameters.Add("@NummernKreis", SqlDbType.NVarChar);
			cmd.Parameters["@NummernKreis"].Value = kreis;
            cmd.Parameters.Add("@NummernZeit", System.Data.SqlDbType.Int);
		    cmd.Parameters["@NummernZeit"].Value = zeit;
            return SelectToDatabase(cmd);
        }
        #endregion
        #endregion
    }
}
