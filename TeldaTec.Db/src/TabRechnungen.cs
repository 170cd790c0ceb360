/*
 * Wraps calls to SQL Server for the table whose name is given to the constructor. Each method
 * builds a fresh SqlCommand, sets either a stored procedure name or caller-supplied SQL text,
 * binds its arguments as parameters, and returns either a DataTable or one converted value. The
 * table-returning methods pass the command to the inherited SelectToDatabase, or in one case
 * SelectToDatabaseuser, with only text and parameters set. The scalar and non-query methods set
 * Connection and CommandType themselves, open the connection inside try and close it in finally.
 * Most failures come back as a fallback value (false, 0, "" or "False") rather than as an
 * exception, so a caller can tell a failure from a genuine zero or empty result only where the two
 * differ.
 */
using System;
using System.Data;
using System.Data.SqlClient;

namespace TeldaTec.Db
{
    /// <summary>
    /// Derives from BaseDataTable, which receives the table name. The tableName, Connection,
    /// connectionUser and StoredProcedureSelect members used below are not declared in this class,
    /// so they come from that base.
    /// </summary>
    public class TabRechnungen : BaseDataTable
    {
        /// <summary>
        /// Passes the table name on unchanged. No connection is opened here; each method opens one
        /// only for the length of its own call.
        /// </summary>
        public TabRechnungen(string tableName) : base(tableName) { }
        public DataTable SelectById1(long id)
        {
            // Only the command text and @Id are set. The connection and command type are left to
            // SelectToDatabase, as in every table method here that does not set them itself.
            SqlCommand cmd = new SqlCommand();
            cmd.CommandText = "RechnungenSelectById1";
            cmd.Parameters.Add("@Id", SqlDbType.BigInt); cmd.Parameters["@Id"].Value = id;
            return SelectToDatabase(cmd);
        }
        public virtual DataTable Auswahlrinder(int lfbis)
        {
            SqlCommand cmd = new SqlCommand();
            if (StoredProcedureSelect == null)
            {
                cmd.CommandText = "RinderselectOverview";
                cmd.Parameters.Add("@lfbis", SqlDbType.Int); cmd.Parameters["@lfbis"].Value = lfbis;
            }
            return SelectToDatabase(cmd);
        }
        /// <summary>
        /// Sales of the invoices from von to bis, summed per customer (art 0) or per article (art 1), at most anzahl rows.
        /// </summary>
        public DataTable Auswertung(int art, int anzahl, DateTime von, DateTime bis)
        {
            SqlCommand cmd = new SqlCommand();
            // The dates are sent under the names @d1 and @d2, with von mapped to @d1 and bis to
            // @d2. The procedure must declare exactly these names, because a stored procedure call
            // binds its arguments by name.
            cmd.CommandText = "Auswertung";
            cmd.Parameters.Add("@art", SqlDbType.Int); cmd.Parameters["@art"].Value = art;
            cmd.Parameters.Add("@anzahl", SqlDbType.Int); cmd.Parameters["@anzahl"].Value = anzahl;
            cmd.Parameters.Add("@d1", SqlDbType.DateTime); cmd.Parameters["@d1"].Value = von;
            cmd.Parameters.Add("@d2", SqlDbType.DateTime); cmd.Parameters["@d2"].Value = bis;
            return SelectToDatabase(cmd);
        }
        public DataTable SelectOverviewSerie(string sql)
        {
            SqlCommand cmd = new SqlCommand();
            cmd.CommandText = "RechnungenSelectOverviewSerie";
            cmd.Parameters.Add("@SQL", SqlDbType.NText); cmd.Parameters["@SQL"].Value = sql;
            return SelectToDatabase(cmd);
        }
        public DataTable FertigungSelectPrintById(long id)
        {
            SqlCommand cmd = new SqlCommand();
            cmd.CommandText = "FertigungSelectPrintById";
            cmd.Parameters.Add("@Id", SqlDbType.BigInt); cmd.Parameters["@Id"].Value = id;
            return SelectToDatabase(cmd);
        }
        public DataTable FertigungSelectById(long id)
        {
            SqlCommand cmd = new SqlCommand();
            cmd.CommandText = "FertigungSelectById";
            cmd.Parameters.Add("@Id", SqlDbType.BigInt); cmd.Parameters["@Id"].Value = id;
            return SelectToDatabase(cmd);
        }
        public DataTable SelectOverview(string sql)
        {
            SqlCommand cmd = new SqlCommand();
            cmd.CommandText = "RechnungenSelectOverview";
            cmd.Parameters.Add("@SQL", SqlDbType.NText); cmd.Parameters["@SQL"].Value = sql;
            return SelectToDatabase(cmd);
        }
        public DataTable SelectOverviews(string sql)
        {
            SqlCommand cmd = new SqlCommand();
            cmd.CommandText = "RechnungenSelectOverviewchef";
            cmd.Parameters.Add("@SQL", SqlDbType.NText); cmd.Parameters["@SQL"].Value = sql;
            return SelectToDatabase(cmd);
        }
        public DataTable BezahlungZa(Int64  nr)
        {
            SqlCommand cmd = new SqlCommand();
            cmd.CommandText = "BezahlungZa";
            cmd.Parameters.Add("@Id", SqlDbType.BigInt); cmd.Parameters["@Id"].Value = nr;
            return SelectToDatabase(cmd);
        }
        public DataTable AuszahlungZa(Int64 nr)
        {
            SqlCommand cmd = new SqlCommand();
            cmd.CommandText = "AuszahlungZa";
            cmd.Parameters.Add("@Id", SqlDbType.BigInt); cmd.Parameters["@Id"].Value = nr;
            return SelectToDatabase(cmd);
        }
        /// <summary>
        /// Unlike the other table methods, this one hands the command to SelectToDatabaseuser
        /// rather than SelectToDatabase, so SMSselectinfo runs through that other inherited path.
        /// </summary>
        public DataTable SMSanzeige(Int64 nr)
        {
            SqlCommand cmd = new SqlCommand();
            cmd.CommandText = "SMSselectinfo";
            cmd.Parameters.Add("@Id", SqlDbType.BigInt); cmd.Parameters["@Id"].Value = nr;
            return SelectToDatabaseuser(cmd);
        }
        public DataTable Bezahl(Int64 nr)
        {
            SqlCommand cmd = new SqlCommand();
            cmd.CommandText = "Bezahl";
            cmd.Parameters.Add("@Id", SqlDbType.BigInt); cmd.Parameters["@Id"].Value = nr;
            return SelectToDatabase(cmd);
        }
        public DataTable Auszahl(Int64 nr)
        {
            SqlCommand cmd = new SqlCommand();
            cmd.CommandText = "Auszahl";
            cmd.Parameters.Add("@Id", SqlDbType.BigInt); cmd.Parameters["@Id"].Value = nr;
            return SelectToDatabase(cmd);
        }
        /// <summary>
        /// Calls RechnungenSelectPrintById. SelectById uses RechnungenSelectById, which is a
        /// different procedure, for the same kind of id.
        /// </summary>
        public DataTable SelectPrintById(long id)
        {
            SqlCommand cmd = new SqlCommand();
            cmd.CommandText = "RechnungenSelectPrintById";
            cmd.Parameters.Add("@Id", SqlDbType.BigInt); cmd.Parameters["@Id"].Value = id;
            return SelectToDatabase(cmd);
        }
        public DataTable SelectkassaById(string id)
        {
            SqlCommand cmd = new SqlCommand();
            cmd.CommandText = "KassatagesPrintById";
            cmd.Parameters.Add("@d",SqlDbType.Text); cmd.Parameters["@d"].Value = id;
            return SelectToDatabase(cmd);
        }
        public DataTable SelectkassaBy(string id)
        {
            SqlCommand cmd = new SqlCommand();
            cmd.CommandText = "KassatagesBy";
            cmd.Parameters.Add("@d", SqlDbType.Text); cmd.Parameters["@d"].Value = id;
            return SelectToDatabase(cmd);
        }
        /// <summary>
        /// Runs sql as plain text and reports success only. It returns true once ExecuteNonQuery
        /// completes and false on any exception. The affected-row count is thrown away, so a
        /// statement that matches no rows still gives true.
        /// </summary>
        public bool SBDirekt(string  sql)
        {
            SqlCommand cmd = new SqlCommand();
            cmd.CommandText = sql;
            cmd.Connection= Connection;
            cmd.CommandType = CommandType.Text;
            
            try
            {
                
                // Open sits inside try, so a connection that cannot be opened ends in the catch
                // and returns false. The finally still calls Close, which does nothing on a
                // connection that never opened.
                Connection.Open();
                cmd.ExecuteNonQuery();
                return true;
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
        /// <summary>
        /// Fills the DataTable itself instead of calling SelectToDatabase. It sets the connection
        /// and StoredProcedure type, names the table after tableName, and applies
        /// BaseDataTable.SetPrimaryKey before returning.
        /// </summary>
        public DataTable SelectByHandy(long id)
        {
            SqlCommand cmd = new SqlCommand();
            cmd.CommandText = "HandySelectOverview";
            cmd.Connection = Connection;
            cmd.CommandType = CommandType.StoredProcedure;
            cmd.Parameters.Add("@Id", SqlDbType.BigInt);
            cmd.Parameters["@Id"].Value = id;
            SqlDataAdapter adapter = new SqlDataAdapter();
            DataTable data = new DataTable(tableName);
            adapter.SelectCommand = cmd;
            try
            {
                // Fill opens the connection when it is closed and closes it again afterwards, so
                // no explicit Open is needed. The finally Close also covers a connection that was
                // already open before the call.
                adapter.Fill(data);
                BaseDataTable.SetPrimaryKey(data);
                return data;
            }
            catch (Exception)
            {
                // Errors from Fill or SetPrimaryKey reach the caller. The bare throw keeps the
                // original stack trace, and the finally closes the connection first.
                throw;
            }
            finally
            {
                Connection.Close();
            }

        }
        /// <summary>
        /// Runs the text against the database in the ConnectionStringUser setting, not against
        /// Connection. Each call replaces connectionUser with a new SqlConnection, so afterwards
        /// that member holds this call's connection, closed by the finally.
        /// </summary>
        public bool SQLuser(string sql)
        {
            connectionUser = new SqlConnection(Properties.Settings.Default.ConnectionStringUser);
            SqlCommand cmd = new SqlCommand();
            cmd.CommandText = sql;
            cmd.Connection = connectionUser;
            cmd.CommandType = CommandType.Text;

            try
            {
                cmd.Connection.Open();
                cmd.ExecuteNonQuery();
                return true;
            }
            catch (Exception)
            {
                return false;
            }

            finally
            {
                cmd.Connection.Close();
            }
        }
        /// <summary>
        /// Returns the first column of the first row as a long, but only when that value is a SQL
        /// bigint.
        /// </summary>
        public long SQLEx1(string sql)
        {
            SqlCommand cmd = new SqlCommand();
            cmd.CommandText = sql;
            cmd.Connection = Connection;
            cmd.CommandType = CommandType.Text;
            try
            {
                Connection.Open();
                // The as long? cast yields null for an int, decimal or NULL value and for an empty
                // result, and Convert.ToInt64(null) is 0. For example, SELECT CAST(7 AS bigint)
                // gives 7, while SELECT 7 gives 0.
                long? id = cmd.ExecuteScalar() as long?;
                return Convert.ToInt64(id);
            }
            catch (SqlException )
            {
                return 0;
            }

            finally
            {
                Connection.Close();
            }
        }
        public string SQLExstringf(string sql)
        {
           // Builds its own local connection from ConnectionStringUser, so it touches neither
           // Connection nor connectionUser. Apart from that it follows SQLExstring.
           SqlConnection connection = new SqlConnection();
            SqlCommand cmd = new SqlCommand();
            cmd.CommandText = sql;
            connection.ConnectionString = Properties.Settings.Default.ConnectionStringUser;
            cmd.Connection = connection;
            cmd.CommandType = CommandType.Text;
            string name = "";
            try
            {
                cmd.Connection.Open();
                // Convert.ToString turns both a missing row and a NULL value into "". Those
                // results therefore match the "" returned for an SqlException.
                name = Convert.ToString(cmd.ExecuteScalar());
                return Convert.ToString(name);
            }
            catch (SqlException)
            {
                return "";
            }

            finally
            {
                cmd.Connection.Close();
            }
        }
        /// <summary>
        /// Returns the scalar as text through Convert.ToString, which formats with the current
        /// culture. A decimal 12.5, for example, reads "12,5" under a German culture.
        /// </summary>
        public string SQLExstring(string sql)
        {
            SqlCommand cmd = new SqlCommand();
            cmd.CommandText = sql;
            cmd.Connection = Connection;
            cmd.CommandType = CommandType.Text;
            string name= "";
            try
            {
                Connection.Open();
                // No row gives "" as a NULL value does: the callers test for "".
                name = Convert.ToString(cmd.ExecuteScalar());
                return Convert.ToString(name);
            }
            catch (SqlException)
            {
                return "";
            }

            finally
            {
                Connection.Close();
            }
        }
        /// <summary>
        /// Same steps and results as SQLDirekt and SBDirekt: the text runs on Connection, giving
        /// true when it completes and false on any exception.
        /// </summary>
        public bool SQLDirektzeit(string sql)
        {
            SqlCommand cmd = new SqlCommand();
            cmd.CommandText = sql;
            cmd.Connection = Connection;
            cmd.CommandType = CommandType.Text;
            
            try
            {
                cmd.Connection.Open();
                cmd.ExecuteNonQuery();
                return true;
            }
            catch (Exception)
            {
                return false;
            }

            finally
            {
                cmd.Connection.Close();
            }
        }
        /// <summary>
        /// Executes caller-built SQL text without parameters. The row count is discarded, so true
        /// means only that no exception occurred.
        /// </summary>
        public bool SQLDirekt(string sql)
        {
            SqlCommand cmd = new SqlCommand();
            cmd.CommandText = sql;
            cmd.Connection = Connection;
            cmd.CommandType = CommandType.Text;

            try
            {
                cmd.Connection.Open();
                cmd.ExecuteNonQuery();
                return true;
            }
            catch (Exception)
            {
                return false;
            }

            finally
            {
                cmd.Connection.Close();
            }
        }
        /// <summary>
        /// Converts the scalar with Convert.ToBoolean. A bit 1 or any nonzero number gives true,
        /// the texts "True" and "False" parse, and a missing row gives false.
        /// </summary>
        public bool Abfragebool(string sql)
        {
            SqlCommand cmd = new SqlCommand();
            cmd.CommandText = sql;
            cmd.Connection = Connection;
            cmd.CommandType = CommandType.Text;           
            try
            {
                Connection.Open();
                // A NULL value, or text such as "1", makes Convert throw. The catch turns that
                // into false, the same answer as a real false or a database error.
                return Convert.ToBoolean(cmd.ExecuteScalar());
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
        /// <summary>
        /// Convert.ToSingle narrows the scalar to float, which keeps about seven significant
        /// digits. A decimal 123456789, for example, comes back as 123456792. A missing row gives
        /// 0, and NULL or any error also ends as 0.
        /// </summary>
        public float Abfragezahl(string sql)
        {
            SqlCommand cmd = new SqlCommand();
            cmd.CommandText = sql;
            cmd.Connection = Connection;
            cmd.CommandType = CommandType.Text;
            try
            {
                Connection.Open();
                return Convert.ToSingle (cmd.ExecuteScalar());
            }
            catch (Exception)
            {
                return 0;
            }
            finally
            {
                Connection.Close();
            }
        }
        /// <summary>
        /// Convert.ToInt32 accepts int, smaller integer types and numeric text. A decimal rounds to
        /// the nearest integer with ties to even, so 2.5 gives 2 and 3.5 gives 4. A bigint beyond
        /// Int32 range overflows and, like NULL, ends as 0.
        /// </summary>
        public int Abfrageint(string sql)
        {
            SqlCommand cmd = new SqlCommand();
            cmd.CommandText = sql;
            cmd.Connection = Connection;
            cmd.CommandType = CommandType.Text;
            try
            {
                Connection.Open();
                return Convert.ToInt32(cmd.ExecuteScalar());
            }
            catch (Exception)
            {
                return 0;
            }
            finally
            {
                Connection.Close();
            }
        }
        /// <summary>
        /// Converts with Convert.ToInt64 instead of as long?, so int, decimal and numeric-text
        /// results are accepted. SELECT 7 gives 7 here but 0 in SQLEx1, and a numeric such as the
        /// one SCOPE_IDENTITY() returns also converts.
        /// </summary>
        public long SQLDirektneu(string sql)
        {
            SqlCommand cmd = new SqlCommand();
            cmd.CommandText = sql;
            cmd.Connection = Connection;
            cmd.CommandType = CommandType.Text;
            
            try
            {
                Connection.Open();
                return Convert.ToInt64(cmd.ExecuteScalar());
            }
            catch (Exception)
            {
                return 0;
            }

            finally
            {
                Connection.Close();
            }
        }
        /// <summary>
        /// Converts the scalar to Int32 once; the second Convert.ToInt32 on an int returns it
        /// unchanged. Any exception gives 0, including an overflow from a value above 2147483647.
        /// </summary>
        public Int32 exDirekt(string sql)
        {
            SqlCommand cmd = new SqlCommand();
            cmd.CommandText = sql;
            cmd.Connection = Connection;
            cmd.CommandType = CommandType.Text;

            try
            {
                Connection.Open();
               Int32 rz = Convert.ToInt32 (cmd.ExecuteScalar());
                return Convert.ToInt32(rz);
            }
            catch (Exception)
            {
                return 0;
            }

            finally
            {
                Connection.Close();
            }
        }
        /// <summary>
        /// Returns the scalar as text: "" for a missing row or NULL, and the literal "False" when
        /// anything throws.
        /// </summary>
        public string SQLDirektnetto(string sql)
        {
            SqlCommand cmd = new SqlCommand();
            cmd.CommandText = sql;
            cmd.Connection = Connection;
            cmd.CommandType = CommandType.Text;
            try
            {
                Connection.Open();
                // A bit column holding 0 also converts to "False", so that result reads the same
                // as a failure.
                string brutto= Convert.ToString(cmd.ExecuteScalar());
                return Convert.ToString (brutto);
            }
            catch (Exception)
            {
                return "False";
            }

            finally
            {
                Connection.Close();
            }
        }
        public  Int64 RechnungKopieId(long id,long e)
        {
            

            try
            {
                SqlCommand cmd = new SqlCommand();
                cmd.CommandText = "RechnungKopie";
                cmd.Connection = Connection;
                cmd.CommandType = CommandType.StoredProcedure;
                cmd.Parameters.AddWithValue("@Id", id);
                cmd.Parameters.AddWithValue("@LastUpdate", e);
                
                Connection.Open();
               
                // As in SQLEx1, only a bigint scalar survives the as long? cast. Any other value,
                // an empty result or an SqlException all yield 0, so 0 is the caller's only sign
                // that no number came back.
                long? lfdnr = cmd.ExecuteScalar() as long?;
                return Convert.ToInt64(lfdnr);
               
            }
            catch (SqlException )
            {
                return 0;
            }

            finally
            {
                Connection.Close();
            }
        }
        public virtual DataTable ANum(string g)
        {
            SqlCommand cmd = new SqlCommand();
            if (StoredProcedureSelect == null)
            {
                cmd.CommandText = "Anummer";
                cmd.Parameters.Add("@a", SqlDbType.VarChar); cmd.Parameters["@a"].Value = g;
                
            }
            return SelectToDatabase(cmd);
        }
        /// <summary>
        /// Jahr goes through as given. Monat goes as its digits with no padding, so 3 becomes "3".
        /// datumneu goes as the text from DateTime.ToString in the current culture, bound to a
        /// parameter typed DateTime. Nothing is bound while StoredProcedureSelect is set.
        /// </summary>
        public virtual DataTable AuswahlMonatsRListe(string Jahr, int Monat,DateTime datumneu)
        {
            SqlCommand cmd = new SqlCommand();
            if (StoredProcedureSelect == null)
            {
                cmd.CommandText = "RechnungenmonatsSelectOverview";
                cmd.Parameters.Add("@Jahr", SqlDbType.VarChar); cmd.Parameters["@Jahr"].Value = Jahr;
                cmd.Parameters.Add("@Monat", SqlDbType.VarChar); cmd.Parameters["@Monat"].Value = Monat.ToString ();
                cmd.Parameters.Add("@datumneu", SqlDbType.DateTime); cmd.Parameters["@datumneu"].Value = datumneu.ToString();
            }
            return SelectToDatabase(cmd);
        }
        public virtual DataTable AuswahlMonatsRDListe(int r)
        {
            SqlCommand cmd = new SqlCommand();
            if (StoredProcedureSelect == null)
            {
                cmd.CommandText = "RechnungenmonatsSelectOverviewdruck";
                cmd.Parameters.Add("@r", SqlDbType.SmallInt); cmd.Parameters["@r"].Value = r;
            }
            return SelectToDatabase(cmd);
        }
       

        /// <summary>
        /// Sends the same procedure and parameter as SelectById, so both return the same table for
        /// the same id.
        /// </summary>
        public DataTable AuswahlSelectById(long id)
        {
            SqlCommand cmd = new SqlCommand();
            cmd.CommandText = "RechnungenSelectById";
            cmd.Parameters.Add("@Id", SqlDbType.BigInt); cmd.Parameters["@Id"].Value = id;
            return SelectToDatabase(cmd);
        }
        public DataTable SelectById(long id)
        {
            SqlCommand cmd = new SqlCommand();
            cmd.CommandText = "RechnungenSelectById";
            cmd.Parameters.Add("@Id", SqlDbType.BigInt); cmd.Parameters["@Id"].Value = id;
            return SelectToDatabase(cmd);
        }
        /// <summary>
        /// Calls RechnungenSelectByIdL; otherwise built like SelectById.
        /// </summary>
        public DataTable SelectByIdL(long id)
        {
            SqlCommand cmd = new SqlCommand();
            cmd.CommandText = "RechnungenSelectByIdL";
            cmd.Parameters.Add("@Id", SqlDbType.BigInt); cmd.Parameters["@Id"].Value = id;
            return SelectToDatabase(cmd);
        }
        /// <summary>
        /// The parameter name includes a trailing space, and the indexer looks it up with the same
        /// string. The two strings must stay identical, or the lookup finds no parameter.
        /// </summary>
        public DataTable SelectByIdU(long id)
        {
            SqlCommand cmd = new SqlCommand();
            cmd.CommandText = "RechnungenDetailsSelectByRechnungenIdU";
            cmd.Parameters.Add("@RechnungenId ", SqlDbType.BigInt); cmd.Parameters["@RechnungenId "].Value = id;
            return SelectToDatabase(cmd);
        }
        public DataTable SelectMaxNr(string kreis, int zeit)
        {
            SqlCommand cmd = new SqlCommand();
            cmd.CommandText = "RechnungenSelectMaxNr";
            cmd.Parameters.Add("@NummernKreis", SqlDbType.NVarChar); cmd.Parameters["@NummernKreis"].Value = kreis;
            cmd.Parameters.Add("@NummernZeit", SqlDbType.Int); cmd.Parameters["@NummernZeit"].Value = zeit;
            return SelectToDatabase(cmd);
        }
        public DataTable SelectMaxNrt(string kreis, int zeit,int kassa)
        {
            SqlCommand cmd = new SqlCommand();
            cmd.CommandText = "RechnungenSelectMaxNr";
            cmd.Parameters.Add("@NummernKreis", SqlDbType.NVarChar); cmd.Parameters["@NummernKreis"].Value = kreis;
            cmd.Parameters.Add("@NummernZeit", SqlDbType.Int); cmd.Parameters["@NummernZeit"].Value = zeit;
            cmd.Parameters.Add("@kassa", SqlDbType.Int); cmd.Parameters["@kassa"].Value = kassa;
            return SelectToDatabase(cmd);
        }
        public DataTable SelectMaxNrk(string kreis, int zeit,int z)
        {
            SqlCommand cmd = new SqlCommand();
            cmd.CommandText = "KassaSelectMaxNr";
            cmd.Parameters.Add("@NummernKreis", SqlDbType.NVarChar); cmd.Parameters["@NummernKreis"].Value = kreis;
            cmd.Parameters.Add("@NummernZeit", SqlDbType.Int); cmd.Parameters["@NummernZeit"].Value = zeit;
            cmd.Parameters.Add("@Kassanr", SqlDbType.Int); cmd.Parameters["@Kassanr"].Value = z;
            return SelectToDatabase(cmd);
        }
        /// <summary>
        /// Same pattern as RechnungKopieId, but calls RechnungKopieSerie. The result is the bigint
        /// scalar, or 0 for an error, NULL or any non-bigint value.
        /// </summary>
        public Int64 UmwandlungSerieById(long id, long e)
        {


            try
            {
                SqlCommand cmd = new SqlCommand();
                cmd.CommandText = "RechnungKopieSerie";
                cmd.Connection = Connection;
                cmd.CommandType = CommandType.StoredProcedure;
                cmd.Parameters.AddWithValue("@Id", id);
                cmd.Parameters.AddWithValue("@LastUpdate", e);

                Connection.Open();

                long? lfdnr = cmd.ExecuteScalar() as long?;
                return Convert.ToInt64(lfdnr);

            }
            catch (SqlException )
            {
                return 0;
            }

            finally
            {
                Connection.Close();
            }
        }
        public Int64 Nummerholen(long Id, int art)
        {


            try
            {
                SqlCommand cmd = new SqlCommand();
                cmd.CommandText = "RechnungNummerholen";
                cmd.Connection = Connection;
                cmd.CommandType = CommandType.StoredProcedure;
                cmd.Parameters.AddWithValue("@Id", Id);
                cmd.Parameters.AddWithValue("@art", art);
   
                Connection.Open();

                long? lfdnr = cmd.ExecuteScalar() as long?;
                return Convert.ToInt64(lfdnr);

            }
            catch (SqlException )
            {
                return 0;
            }

            finally
            {
                Connection.Close();
            }
        }
        public Int64 AuswahlMonatsAErz(long Id, DateTime datumneu, DateTime datumalt)
        {
            try
            {
                SqlCommand cmd = new SqlCommand();
                cmd.CommandText = "AuftragKopieM";
                cmd.Connection = Connection;
                cmd.CommandType = CommandType.StoredProcedure;
                cmd.Parameters.AddWithValue("@Id", Id);
                cmd.Parameters.AddWithValue("@Datum", datumneu);
                cmd.Parameters.AddWithValue("@datumalt", datumalt);

                Connection.Open();

                long? lfdnr = cmd.ExecuteScalar() as long?;
                return Convert.ToInt64(lfdnr);

            }
            catch (SqlException )
            {
                return 0;
            }

            finally
            {
                Connection.Close();
            }
        }
        /// <summary>
        /// Same parameters and result handling as AuswahlMonatsAErz, but calls RechnungKopieM.
        /// </summary>
        public Int64 AuswahlMonatsRErz(long Id, DateTime datumneu, DateTime datumalt)
        {
            try
            {
                SqlCommand cmd = new SqlCommand();
                cmd.CommandText = "RechnungKopieM";
                cmd.Connection = Connection;
                cmd.CommandType = CommandType.StoredProcedure;
                cmd.Parameters.AddWithValue("@Id", Id);
                cmd.Parameters.AddWithValue("@Datum", datumneu);
                cmd.Parameters.AddWithValue("@datumalt", datumalt);
              
                Connection.Open();

                long? lfdnr = cmd.ExecuteScalar() as long?;
                return Convert.ToInt64(lfdnr);

            }
            catch (SqlException )
            {
                return 0;
            }

            finally
            {
                Connection.Close();
            }
        }
        /// <summary>
        /// Returns the scalar as text. A NULL value gives "", because DBNull prints as empty.
        /// </summary>
        public string Mitarbeiternach(long Id, int z, DateTime  d)
        {


            try
            {
                SqlCommand cmd = new SqlCommand();
                cmd.CommandText = "Mitarbeiteraz";
                cmd.Connection = Connection;
                cmd.CommandType = CommandType.StoredProcedure;
                cmd.Parameters.AddWithValue("@Id", Id);
                cmd.Parameters.AddWithValue("@art", z);
                cmd.Parameters.AddWithValue("@datum", d);
                Connection.Open();
                // If the procedure returns no row, ExecuteScalar gives null and ToString throws
                // NullReferenceException. The SqlException handler does not catch that, so it
                // reaches the caller after the finally runs.
                string anzahl = cmd.ExecuteScalar().ToString();
                return Convert.ToString(anzahl);

            }
            catch (SqlException )
            {
                return "";
            }

            finally
            {
                Connection.Close();
            }
        }
        public Int64 Suchensach(long id ,int z)
        {


            try
            {
                SqlCommand cmd = new SqlCommand();
                cmd.CommandText = "Suchensach";
                cmd.Connection = Connection;
                cmd.CommandType = CommandType.StoredProcedure;
                cmd.Parameters.AddWithValue("@Id", id);
                cmd.Parameters.AddWithValue("@art", z);
                Connection.Open();
               long? max = cmd.ExecuteScalar() as long?;
                return Convert.ToInt64(max);
            }
            catch (SqlException )
            {
                return 0;
            }
            finally
            {
                Connection.Close();
            }
        }
        public Int64 UmwandlungRByIdkassa(long id, long e,string sa)
        {


            try
            {
                SqlCommand cmd = new SqlCommand();
                cmd.CommandText = "RechnungenUmwandelnLkassa";
                cmd.Connection = Connection;
                cmd.CommandType = CommandType.StoredProcedure;
                cmd.Parameters.AddWithValue("@Id", id);
                cmd.Parameters.AddWithValue("@LastUpdate", e);
                cmd.Parameters.AddWithValue("@sa", sa);
                
                Connection.Open();

                long? lfdnr = cmd.ExecuteScalar() as long?;
                return Convert.ToInt64(lfdnr);

            }
            catch (SqlException )
            {
                return 0;
            }

            finally
            {
                Connection.Close();
            }
        }
        public Int64 Rechungzart(long id)
        {


            try
            {
                SqlCommand cmd = new SqlCommand();
                cmd.CommandText = "RechnungenZahlart";
                cmd.Connection = Connection;
                cmd.CommandType = CommandType.StoredProcedure;
                cmd.Parameters.AddWithValue("@Id", id);

                Connection.Open();

                long? lfdnr = cmd.ExecuteScalar() as long?;
                return Convert.ToInt64(lfdnr);

            }
            catch (SqlException )
            {
                return 0;
            }

            finally
            {
                Connection.Close();
            }
        }
        public Int64 UmwandlungRById(long id, long e,string sa)
        {


            try
            {
                SqlCommand cmd = new SqlCommand();
                cmd.CommandText = "RechnungenUmwandelnL";
                cmd.Connection = Connection;
                cmd.CommandType = CommandType.StoredProcedure;
                cmd.Parameters.AddWithValue("@Id", id);
                cmd.Parameters.AddWithValue("@LastUpdate", e);
                cmd.Parameters.AddWithValue("@sa", sa);

                Connection.Open();

                long? lfdnr = cmd.ExecuteScalar() as long?;
                return Convert.ToInt64(lfdnr);

            }
            catch (SqlException )
            {
                return 0;
            }

            finally
            {
                Connection.Close();
            }
        } 
        public Int32 timeprufensperre(long id, string j, string m)
        {

            try
            {
                SqlCommand cmd = new SqlCommand();
                cmd.CommandText = "Timeprufensperre";
                cmd.Connection = Connection;
                cmd.CommandType = CommandType.StoredProcedure;
                cmd.Parameters.AddWithValue("@KundenId", id);
                cmd.Parameters.AddWithValue("@Jahr", j);
                cmd.Parameters.AddWithValue("@Monat", m);
                Connection.Open();

                // The as int? cast lets only a SQL int through. A bigint, bit, NULL or empty
                // result gives 0, as does an SqlException.
                int? lfdnr = cmd.ExecuteScalar() as int?;
                return Convert.ToInt32(lfdnr);

            }
            catch (SqlException )
            {
                return 0;
            }

            finally
            {
                Connection.Close();
            }
        }
        public Int64 TextbausteinId(string id, int e)
        {


            try
            {
                SqlCommand cmd = new SqlCommand();
                cmd.CommandText = "TextbausteinId";
                cmd.Connection = Connection;
                cmd.CommandType = CommandType.StoredProcedure;
                cmd.Parameters.AddWithValue("@Id", id);
                cmd.Parameters.AddWithValue("@LastUpdate", e);

                Connection.Open();

                long? lfdnr = cmd.ExecuteScalar() as long?;
                return Convert.ToInt64(lfdnr);

            }
            catch (SqlException )
            {
                return 0;
            }

            finally
            {
                Connection.Close();
            }
        }
        /// <summary>
        /// Calls RechnungenUmwandelnG, with the same parameters and 0 fallback as UmwandlungRById.
        /// </summary>
        public Int64 UmwandlungGById(long id, long e, string sa)
        {
            try
            {
                SqlCommand cmd = new SqlCommand();
                cmd.CommandText = "RechnungenUmwandelnG";
                cmd.Connection = Connection;
                cmd.CommandType = CommandType.StoredProcedure;
                cmd.Parameters.AddWithValue("@Id", id);
                cmd.Parameters.AddWithValue("@LastUpdate",e);
                cmd.Parameters.AddWithValue("@sa", sa);
                Connection.Open();

                long? lfdnr = cmd.ExecuteScalar() as long?;
                return Convert.ToInt64(lfdnr);

            }
            catch (SqlException )
            {
                return 0;
            }

            finally
            {
                Connection.Close();
            }
        }
        /// <summary>
        /// Calls RechnungenUmwandelnAn, with the same parameters and 0 fallback as UmwandlungRById.
        /// </summary>
        public Int64 UmwandlungAnById(long id, long e,string sa)
        {


            try
            {
                SqlCommand cmd = new SqlCommand();
                cmd.CommandText = "RechnungenUmwandelnAn";
                cmd.Connection = Connection;
                cmd.CommandType = CommandType.StoredProcedure;
                cmd.Parameters.AddWithValue("@Id", id);
                cmd.Parameters.AddWithValue("@LastUpdate", e);
                cmd.Parameters.AddWithValue("@sa", sa);
                Connection.Open();

                long? lfdnr = cmd.ExecuteScalar() as long?;
                return Convert.ToInt64(lfdnr);

            }
            catch (SqlException )
            {
                return 0;
            }

            finally
            {
                Connection.Close();
            }
        }
        public Int64 Artikelneu(string s,long id )
        {
            try
            {
                SqlCommand cmd = new SqlCommand();
                cmd.CommandText = "RechnungArtikelnrneu";
                cmd.Connection = Connection;
                cmd.CommandType = CommandType.StoredProcedure;
                cmd.Parameters.AddWithValue("@artikelnr", s);
                cmd.Parameters.AddWithValue("@Id", id);
                Connection.Open();

                long? lfdnr = cmd.ExecuteScalar() as long?;
                return Convert.ToInt64(lfdnr);

            }
            catch (SqlException )
            {
                return 0;
            }

            finally
            {
                Connection.Close();
            }
        }
        /// <summary>
        /// Calls RechnungenUmwandelnR, with the same parameters and 0 fallback as UmwandlungRById.
        /// </summary>
        public Int64 UmwandlungReById(long id, long e,string sa)
        {


            try
            {
                SqlCommand cmd = new SqlCommand();
                cmd.CommandText = "RechnungenUmwandelnR";
                cmd.Connection = Connection;
                cmd.CommandType = CommandType.StoredProcedure;
                cmd.Parameters.AddWithValue("@Id", id);
                cmd.Parameters.AddWithValue("@LastUpdate", e);
                cmd.Parameters.AddWithValue("@sa", sa);
                Connection.Open();

                long? lfdnr = cmd.ExecuteScalar() as long?;
                return Convert.ToInt64(lfdnr);

            }
            catch (SqlException )
            {
                return 0;
            }

            finally
            {
                Connection.Close();
            }
        }
        /// <summary>
        /// Calls RechnungenUmwandelnAu, with the same parameters and 0 fallback as UmwandlungRById.
        /// </summary>
        public Int64 UmwandlungAuById(long id, long e,string sa)
        {


            try
            {
                SqlCommand cmd = new SqlCommand();
                cmd.CommandText = "RechnungenUmwandelnAu";
                cmd.Connection = Connection;
                cmd.CommandType = CommandType.StoredProcedure;
                cmd.Parameters.AddWithValue("@Id", id);
                cmd.Parameters.AddWithValue("@LastUpdate", e);
                cmd.Parameters.AddWithValue("@sa", sa);
                Connection.Open();

                long? lfdnr = cmd.ExecuteScalar() as long?;
                return Convert.ToInt64(lfdnr);

            }
            catch (SqlException )
            {
                return 0;
            }

            finally
            {
                Connection.Close();
            }
        }
        public Int64 UmwandlungByDetailsL(long id, long e, long nr)
        {


            try
            {
                SqlCommand cmd = new SqlCommand();
                cmd.CommandText = "RechnungenUmwandelnDetailsL";
                cmd.Connection = Connection;
                cmd.CommandType = CommandType.StoredProcedure;
                cmd.Parameters.AddWithValue("@Id", id);
                cmd.Parameters.AddWithValue("@n", e);
                cmd.Parameters.AddWithValue("@nr", nr);
                Connection.Open();

                long? lfdnr = cmd.ExecuteScalar() as long?;
                return Convert.ToInt64(lfdnr);

            }
            catch (SqlException )
            {
                return 0;
            }

            finally
            {
                Connection.Close();
            }
        }
        public Int64 UmwandlungByDetailsG(long id, long e,long nr)
        {


            try
            {
                SqlCommand cmd = new SqlCommand();
                cmd.CommandText = "RechnungenUmwandelnDetailsG";
                cmd.Connection = Connection;
                cmd.CommandType = CommandType.StoredProcedure;
                cmd.Parameters.AddWithValue("@Id", id);
                cmd.Parameters.AddWithValue("@n", e);
                cmd.Parameters.AddWithValue("@nr", nr);
                Connection.Open();

                long? lfdnr = cmd.ExecuteScalar() as long?;
                return Convert.ToInt64(lfdnr);

            }
            catch (SqlException )
            {
                return 0;
            }

            finally
            {
                Connection.Close();
            }
        }
        /// <summary>
        /// Calls RechnungenUmwandelnDetailsR, which is not the same as the method's Re suffix. The
        /// parameters match the other Details methods.
        /// </summary>
        public Int64 UmwandlungByDetailsRe(long id, long e,long nr)
        {


            try
            {
                SqlCommand cmd = new SqlCommand();
                cmd.CommandText = "RechnungenUmwandelnDetailsR";
                cmd.Connection = Connection;
                cmd.CommandType = CommandType.StoredProcedure;
                cmd.Parameters.AddWithValue("@Id", id);
                cmd.Parameters.AddWithValue("@n", e);
                cmd.Parameters.AddWithValue("@nr", nr);
                Connection.Open();

                long? lfdnr = cmd.ExecuteScalar() as long?;
                return Convert.ToInt64(lfdnr);

            }
            catch (SqlException )
            {
                return 0;
            }

            finally
            {
                Connection.Close();
            }
        }
        /// <summary>
        /// Calls RechnungenUmwandelnDetailsAn. The result is the bigint scalar, or 0.
        /// </summary>
        public Int64 UmwandlungByDetailsAn(long id, long e, long nr)
        {


            try
            {
                SqlCommand cmd = new SqlCommand();
                cmd.CommandText = "RechnungenUmwandelnDetailsAn";
                cmd.Connection = Connection;
                cmd.CommandType = CommandType.StoredProcedure;
                cmd.Parameters.AddWithValue("@Id", id);
                cmd.Parameters.AddWithValue("@n", e);
                cmd.Parameters.AddWithValue("@nr", nr);
                Connection.Open();

                long? lfdnr = cmd.ExecuteScalar() as long?;
                return Convert.ToInt64(lfdnr);

            }
            catch (SqlException )
            {
                return 0;
            }

            finally
            {
                Connection.Close();
            }
        }
        /// <summary>
        /// Calls RechnungenUmwandelnDetailsAu. The result is the bigint scalar, or 0.
        /// </summary>
        public Int64 UmwandlungByDetailsAu(long id, long e, long nr)
        {


            try
            {
                SqlCommand cmd = new SqlCommand();
                cmd.CommandText = "RechnungenUmwandelnDetailsAu";
                cmd.Connection = Connection;
                cmd.CommandType = CommandType.StoredProcedure;
                cmd.Parameters.AddWithValue("@Id", id);
                cmd.Parameters.AddWithValue("@n", e);
                cmd.Parameters.AddWithValue("@nr", nr);
                Connection.Open();

                long? lfdnr = cmd.ExecuteScalar() as long?;
                return Convert.ToInt64(lfdnr);

            }
            catch (SqlException )
            {
                return 0;
            }

            finally
            {
                Connection.Close();
            }
        }
        public bool DeleteById(long id, long lastUpdate)
        {
            SqlCommand cmd = new SqlCommand();
            cmd.CommandText = "RechnungenDelete";
            cmd.Connection = Connection;
            cmd.CommandType = CommandType.StoredProcedure;
            cmd.Parameters.AddWithValue("@Id", id);
            cmd.Parameters.AddWithValue("@LastUpdate", lastUpdate);
           
            try
            {
                Connection.Open();
                int? returnValue = cmd.ExecuteScalar() as int?;
                // Only an int scalar equal to 0 counts as success. When returnValue is null, the
                // nullable comparison is false, so a bigint, a NULL or no result at all returns
                // false. A procedure ending in SELECT 0 gives true, and SELECT 1 gives false.
                if (returnValue == 0) return true;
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
