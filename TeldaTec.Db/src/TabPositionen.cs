/*
 * Runs search and lookup queries around positions, articles and stock. Nearly every method names a
 * stored procedure, attaches its arguments with AddWithValue and returns the DataTable from the
 * inherited SelectToDatabase; AddWithValue infers the SQL type from the CLR type, so long becomes
 * BigInt, int becomes Int, float becomes Real and string becomes NVarChar. Selectartikelnrneu is
 * the exception: it binds the inherited Connection itself, executes a scalar and closes the
 * connection in finally.
 */
using System;
using System.Data;
using System.Data.SqlClient;

namespace TeldaTec.Db
{
    /// <summary>
    /// Class for manage the database table Positionen
    /// </summary>
    public class TabPositionen : BaseDataTable
    {
        #region Konstruktor
        /// <summary>
        /// Constructur
        /// </summary>
        public TabPositionen(string tableName)
            : base(tableName)
        {

        }
        #endregion
        #region Allgemeine DB-Anfragen

        public DataTable SelectText()
        {
            SqlCommand selectCommand = new SqlCommand();

            selectCommand.CommandText = "PositionenSelectText";
            return (SelectToDatabase(selectCommand));
        }
        public DataTable SelectTextA(int art ,long lief)
        {
            SqlCommand selectCommand = new SqlCommand();
            selectCommand.CommandText = "ArtikelSelectText" ;
            selectCommand.Parameters.AddWithValue("@art", art);
            selectCommand.Parameters.AddWithValue("@lief", lief);
            return (SelectToDatabase(selectCommand));
        }
        public DataTable kontsuchen()
        {
            SqlCommand selectCommand = new SqlCommand();

            selectCommand.CommandText = "ArtikelSelectText";
            return (SelectToDatabase(selectCommand));
        }
        public DataTable SelectTextByString(string sucheText, int t, int h)
        {
            SqlCommand selectCommand = new SqlCommand();

            //artikel
            selectCommand.CommandText = "ArtikelSelectTextByStringP";
            // sucheText goes unchanged into @String, and t and h are sent as Int values @t and @h.
            selectCommand.Parameters.AddWithValue("@String", sucheText);
            selectCommand.Parameters.AddWithValue("@t", t);
            selectCommand.Parameters.AddWithValue("@h", h);
            return (SelectToDatabase(selectCommand));
        }
        public DataTable SelectTextByBestellung(string sucheText, int t,string l)
        {
            SqlCommand selectCommand = new SqlCommand();

            //artikel
            selectCommand.CommandText = "ArtikelSelectTextByBestellung";
            selectCommand.Parameters.AddWithValue("@String", sucheText);
            selectCommand.Parameters.AddWithValue("@t", t);
            // l is a string, so @LieferantId is sent as NVarChar text.
            selectCommand.Parameters.AddWithValue("@LieferantId", l);
            return (SelectToDatabase(selectCommand));
        }
        public DataTable SelectKunden(string artikelIds)
        {
            SqlCommand selectCommand = new SqlCommand();

            selectCommand.CommandText = "PositionenSelectKunden";
            // artikelIds goes as a single NVarChar value; this method neither splits nor checks
            // it.
            selectCommand.Parameters.AddWithValue("@artikel", artikelIds);
            return (SelectToDatabase(selectCommand));
        }
        public DataTable SelectDetails(string kundenIds, string artikelIds, string t)
        {
            SqlCommand selectCommand = new SqlCommand();

            selectCommand.CommandText = "PositionenSelectDetails";
            // Parameters are matched by name, not position: t goes to @meng, and kundenIds and
            // artikelIds go to their own parameters.
            selectCommand.Parameters.AddWithValue("@kundenIds", kundenIds);
            selectCommand.Parameters.AddWithValue("@meng", t);
            selectCommand.Parameters.AddWithValue("@artikel ", artikelIds);
            return (SelectToDatabase(selectCommand));
        }
        public DataTable Selectartikelnr(string artikelIds, float  d,int i,long mas,string typ)
        {
            SqlCommand selectCommand = new SqlCommand();

            selectCommand.CommandText = "PositionenSelectAtikelnr";
            // d is sent as a Real @menge, i as Int @art, mas as BigInt @masterid and typ as
            // NVarChar @typ.
            selectCommand.Parameters.AddWithValue("@artikelIds", artikelIds);
            selectCommand.Parameters.AddWithValue("@menge", d);
            selectCommand.Parameters.AddWithValue("@art", i);
            selectCommand.Parameters.AddWithValue("@masterid", mas);
            selectCommand.Parameters.AddWithValue("@typ", typ);

            return (SelectToDatabase(selectCommand));
        }  
        
        public DataTable Selectartikelnrr(string artikelIds, float d)
        {
            SqlCommand selectCommand = new SqlCommand();

            // Shorter form that sends only the article string and the quantity, against
            // PositionenSelectAtikelnrmenge.
            selectCommand.CommandText = "PositionenSelectAtikelnrmenge";
            selectCommand.Parameters.AddWithValue("@artikelIds", artikelIds);
            selectCommand.Parameters.AddWithValue("@menge", d);
            return (SelectToDatabase(selectCommand));
        }               
        public DataTable Selectartikellager(long  artikelIds, long i,long m)
        {
            SqlCommand selectCommand = new SqlCommand();

            selectCommand.CommandText = "PositionenSelectAtikelnrlager";
            // All three values are BigInt: i goes to @vorgangsid and m to @vorgangsnr.
            selectCommand.Parameters.AddWithValue("@artikelIds", artikelIds);
            selectCommand.Parameters.AddWithValue("@vorgangsid", i);
            selectCommand.Parameters.AddWithValue("@vorgangsnr", m);

            return (SelectToDatabase(selectCommand));
        }
        public DataTable Selectartikellagerhistorie(long artikelIds, long i, long m,long d,long dd,int gb)
        {
            SqlCommand selectCommand = new SqlCommand();

            selectCommand.CommandText = "Selectartikellagerhistorie";
            selectCommand.Parameters.AddWithValue("@artikelIds", artikelIds);
            selectCommand.Parameters.AddWithValue("@vorgangsid", i);
            selectCommand.Parameters.AddWithValue("@vorgangsnr", m);
            // d and dd go to @dat and @dat2 as BigInt numbers, not as date values.
            selectCommand.Parameters.AddWithValue("@dat", d);
            selectCommand.Parameters.AddWithValue("@dat2", dd);
            // @Lagerid is attached only when gb is 0 or more: gb = 3 sends @Lagerid = 3, while gb
            // = -1 leaves it out, so the procedure runs without that argument.
            if (gb > -1) selectCommand.Parameters.AddWithValue("@Lagerid", gb);

            
            return (SelectToDatabase(selectCommand));
        }
        public long Selectartikelnrneu(string artikelIds, long id)
        {
            try
            {
                var cmd = new SqlCommand();

                // Executes AngebotUmwandelnR with @artikelIds and @id and returns its scalar as a
                // long.
                cmd.CommandText = "AngebotUmwandelnR";
                cmd.Connection = Connection;
                cmd.CommandType = CommandType.StoredProcedure;
                cmd.Parameters.AddWithValue("@artikelIds", artikelIds);
                cmd.Parameters.AddWithValue("@id", id);
                Connection.Open();

                // Only a boxed long passes the as-cast; any other scalar, and any SqlException,
                // ends as 0.
                long? retVal = cmd.ExecuteScalar() as long?;
                return Convert.ToInt64(retVal);
            }
            catch (SqlException)
            {
                return 0;
            }
            finally
            {
                Connection.Close();
            }
        }
        #endregion
    }
}
