/*
 * Wraps one data table's calls to SQL Server stored procedures, plus a few inline queries that
 * read one image column. Each public method builds a new SqlCommand. Lookups pass it to the
 * inherited SelectToDatabase and return the DataTable it produces. The other methods open the
 * inherited Connection themselves, run ExecuteScalar or ExecuteReader, and close it again. Because
 * they all share that one Connection, calls on an instance must run one after another, since
 * SqlConnection.Open throws if the connection is already open. Most scalar helpers turn a
 * SqlException into 0, an empty string or false, so those values also stand for failure.
 */
using System;
using System.Linq;
using System.Data.SqlClient;
using System.Data;

namespace TeldaTec.Db
{
	/// <summary>
	/// Has no fields of its own; the only state its methods touch is the Connection and
	/// SelectToDatabase it inherits, so methods depend on each other only through that shared
	/// connection.
	/// </summary>
	public class TabAuftraege : BaseDataTable
	{
			/// <summary>
			/// Passes the table name straight to BaseDataTable and sets nothing else; every method
			/// below uses the inherited Connection as it finds it.
			/// </summary>
			public TabAuftraege(string tableName)
			: base(tableName)
		{

		}

			public DataTable SelectById1(long id)
        {
            SqlCommand selectCmd = new SqlCommand();
            selectCmd.CommandText = "AuftragSelectById1";

            selectCmd.Parameters.Add("@Id", SqlDbType.BigInt);
            selectCmd.Parameters["@Id"].Value = id;

            return SelectToDatabase(selectCmd);
        }

				/// <summary>
				/// Returns one binary column, aliased u, for the given id, with r choosing the
				/// query. 1 and 3 run the same settings lookup, 2 matches id against RechnungWId
				/// and 4 matches it against Id; both 2 and 4 read UnterLW. Only the first row read
				/// is used, and no rows or a NULL u both give null.
				/// </summary>
				public byte[] auftragimagesave(long id, int r)
        {
            byte[] b = null;
            SqlCommand selectCmd = new SqlCommand();
            if (r == 1)
            {
                // The inner query builds a key from the fixed prefix and the row's
                // SachbearbeiterId, so SachbearbeiterId 7 looks up Schluessel
                // 'StReportUnterschrift7'. If no settings row has that key, u is NULL and the
                // method returns null.
                selectCmd.CommandText = "Select (SELECT [ValueImage]  FROM [dbo].[Einstellungen] where Schluessel ='StReportUnterschrift' +cast(SachbearbeiterId as nvarchar)) as u  from [dbo].[Auftraege] where Id = @Id";
            }
            if (r == 2)
            {
                // Here id is compared with RechnungWId, not Id. When several rows share that value
                // the query has no ORDER BY, so the server decides which row's UnterLW is read
                // first.
                selectCmd.CommandText = "Select UnterLW as u from [dbo].[Auftraege] where RechnungWId = @Id";
            }
            if (r == 3)
            {
                selectCmd.CommandText = "Select (SELECT [ValueImage]  FROM [dbo].[Einstellungen] where Schluessel ='StReportUnterschrift' +cast(SachbearbeiterId as nvarchar)) as u  from [dbo].[Auftraege] where Id = @Id";
            }
            if (r == 4)
            {
                selectCmd.CommandText = "Select UnterLW as u from [dbo].[Auftraege] where Id = @Id";
            }
            // Added after the branches so all four queries share it; AddWithValue with a long
            // gives a BigInt parameter. When r is none of 1 to 4, CommandText stays empty and
            // ExecuteReader throws instead of returning.
            selectCmd.Parameters.AddWithValue("@Id", id);

            selectCmd.Connection = Connection;
            selectCmd.CommandType = CommandType.Text;
            try
            {
                // Opened here rather than through SelectToDatabase, so this method must not run
                // while another call holds the shared connection open.
                Connection.Open();
                System.Data.SqlClient.SqlDataReader reader = selectCmd.ExecuteReader();
                if (reader.HasRows)
                {
                    // Every branch inside the loop returns on the first pass, so at most one row
                    // is examined.
                    while (reader.Read())
                    {
                        // DBNull is tested before the cast because casting DBNull.Value to byte[]
                        // would throw InvalidCastException.
                        if (reader["u"] != System.DBNull.Value)
                        {
                            b = (byte[])reader["u"];

                            if (b != null)
                            {
                                reader.Close();
                                Connection.Close();

                                return b;
                            }
                            else
                            {
                                reader.Close();
                                Connection.Close();
                                return null;
                            }
                        }
                        else
                        {
                            reader.Close();
                            Connection.Close();
                            return null;
                        }

                    }
                }
                    // Reached only when the reader had no rows; b is still null, so null is
                    // returned after closing.
                    reader.Close();
                    Connection.Close();
                }
                catch (SqlException e)
                {
                    throw e;
                }
                return b;

        }

				/// <summary>
				/// Same shape and result rules as auftragimagesave. Only r equal to 2 differs: it
				/// reads UnterLW from the lieferscheine table by that table's id. For r 1, 3 and 4
				/// the queries against Auftraege are the same as in auftragimagesave.
				/// </summary>
				public byte[] lieferscheinimagesave(long id, int r)
        {
            byte[] b = null;
            SqlCommand selectCmd = new SqlCommand();
            if (r == 1)
            {
                selectCmd.CommandText = "Select (SELECT [ValueImage]  FROM [dbo].[Einstellungen] where Schluessel ='StReportUnterschrift' +cast(SachbearbeiterId as nvarchar)) as u  from [dbo].[Auftraege] where Id = @Id";
            }
            if (r == 2)
            {
                // The only branch here that treats id as a lieferscheine id; every other branch
                // looks id up as an Auftraege Id.
                selectCmd.CommandText = "Select UnterLW as u from [dbo].[lieferscheine] where id = @Id";
            }
            if (r == 3)
            {
                selectCmd.CommandText = "Select (SELECT [ValueImage]  FROM [dbo].[Einstellungen] where Schluessel ='StReportUnterschrift' +cast(SachbearbeiterId as nvarchar)) as u  from [dbo].[Auftraege] where Id = @Id";
            }
            if (r == 4)
            {
                selectCmd.CommandText = "Select UnterLW as u from [dbo].[Auftraege] where Id = @Id";
            }
            selectCmd.Parameters.AddWithValue("@Id", id);

            selectCmd.Connection = Connection;
            selectCmd.CommandType = CommandType.Text;
            try
            {
                Connection.Open();
                System.Data.SqlClient.SqlDataReader reader = selectCmd.ExecuteReader();
                if (reader.HasRows)
                {
                    // As in auftragimagesave, every branch returns on the first row, so no more
                    // than one row is read.
                    while (reader.Read())
                    {
                        if (reader["u"] != System.DBNull.Value)
                        {
                            b = (byte[])reader["u"];

                            if (b != null)
                            {
                                reader.Close();
                                Connection.Close();

                                return b;
                            }
                            else
                            {
                                reader.Close();
                                Connection.Close();
                                return null;
                            }
                        }
                        else
                        {
                            reader.Close();
                            Connection.Close();
                            return null;
                        }

                    }
                }
                    // Reached only when the query returned no rows, so b is still null.
                    reader.Close();
                    Connection.Close();
                }
                catch (SqlException e)
                {
                    throw e;
                }
                return b;

        }

			public bool saimage(
		long id, byte[] valueImage, int r)
		{
			SqlCommand insertCmd = new SqlCommand();

			insertCmd.CommandText = "SaimageSave";
			insertCmd.Connection = Connection;
			insertCmd.CommandType = System.Data.CommandType.StoredProcedure;
            insertCmd.Parameters.AddWithValue("@Id", id);
			// Typed explicitly as Image so the byte array is sent as binary. A null array leaves
			// the parameter without a value, which SQL Server reports as a missing parameter
			// unless the procedure declares a default.
			insertCmd.Parameters.Add("@ValueImage", SqlDbType.Image);
			insertCmd.Parameters["@ValueImage"].Value = valueImage;
            insertCmd.Parameters.AddWithValue("@art", r);

			// Unlike the insert helpers further down, errors are not swallowed here. Both catch
			// blocks pass the exception on to the caller, and finally closes the connection on
			// every path.
			try
			{
				Connection.Open();
				// Convert.ToInt64 accepts an int, bigint or decimal result alike. A null scalar,
				// as when the procedure selects no row, becomes 0 and so false, while a DBNull
				// result throws InvalidCastException.
				long zahl = System.Convert.ToInt64(insertCmd.ExecuteScalar());
				if (zahl > 0)
				{
					return true;
				}
				else
				{
					return false;
				}
			}
			catch (SqlException ex)
			{
				throw ex;
			}
			catch (Exception)
			{
				throw;
			}
			finally
			{
				Connection.Close();
			}
		}

			public bool auftragimage(
		long id, byte[] valueImage, int r)
		{
			SqlCommand insertCmd = new SqlCommand();

            insertCmd.CommandText = "AuftragimageSave";
			insertCmd.Connection = Connection;
			insertCmd.CommandType = System.Data.CommandType.StoredProcedure;
            insertCmd.Parameters.AddWithValue("@Id", id);
			insertCmd.Parameters.Add("@ValueImage", SqlDbType.Image);
			insertCmd.Parameters["@ValueImage"].Value = valueImage;
            insertCmd.Parameters.AddWithValue("@art", r);

			try
			{
				Connection.Open();
				// An int 0 or no row at all both end as false; only a positive scalar counts as a
				// reported save.
				long zahl = System.Convert.ToInt64(insertCmd.ExecuteScalar());
				if (zahl > 0)
				{
					return true;
				}
				else
				{
					return false;
				}
			}
			catch (SqlException ex)
			{
				throw ex;
			}
			catch (Exception)
			{
				throw;
			}
			finally
			{
				Connection.Close();
			}
		}

				public long BehandlungInsert(int id,int e,string exr,string client,long i)
        {
            try
            {
                SqlCommand insertCmd = new SqlCommand();

                insertCmd.CommandText = "BehandlungInsert";
                insertCmd.Connection = Connection;
                insertCmd.CommandType = System.Data.CommandType.StoredProcedure;

                insertCmd.Parameters.AddWithValue("@Kundennummer", id);
                insertCmd.Parameters.AddWithValue("@SachbearbeiterId", e);
                insertCmd.Parameters.AddWithValue("@ExterneNr", exr);
                insertCmd.Parameters.AddWithValue("@client", client);
                insertCmd.Parameters.AddWithValue("@id", i);
                // Opened through the command, which points at the same shared Connection that the
                // finally block closes.
                insertCmd.Connection.Open();
                // The as-cast keeps the value only when the procedure returns a bigint. An int,
                // decimal, DBNull or no row leaves id1 null, and Convert.ToInt64 then yields 0.
                // For example, a bigint 42 returns 42, but the same 42 returned as an int returns
                // 0.
                Nullable<long> id1 = insertCmd.ExecuteScalar() as Nullable<long>;
                return System.Convert.ToInt64(id1);
            }
            catch (SqlException)
            {
                // Any SQL error also yields 0, so a 0 result cannot be told apart from a procedure
                // that returned nothing usable.
                return 0;
            }
            finally
            {
                // Runs even after the catch has returned 0, so the connection is closed after
                // success and failure alike.
                Connection.Close();
            }
        }

				public long BehandlungByDetailseinzelb(long id,long e,string vort,bool abg, string charg, string ohr, string name, string art)
        {
            try
            {
                SqlCommand insertCmd = new SqlCommand();

                insertCmd.CommandText = "BehandlungByDetailseinzelInsertb";
                insertCmd.Connection = Connection;
                insertCmd.CommandType = System.Data.CommandType.StoredProcedure;

                insertCmd.Parameters.AddWithValue("@Id", id);
                insertCmd.Parameters.AddWithValue("@n", e);
                // A null string passed here, or to any AddWithValue below, leaves that parameter
                // unset. Unless the procedure declares a default, the call then fails with a
                // SqlException and the method returns 0.
                insertCmd.Parameters.AddWithValue("@vort", vort);
                insertCmd.Parameters.AddWithValue("@Abgabe", abg);
                insertCmd.Parameters.AddWithValue("@ChargenNr", charg);
                insertCmd.Parameters.AddWithValue("@ohr", ohr);
                insertCmd.Parameters.AddWithValue("@name", name);
                insertCmd.Parameters.AddWithValue("@art", art);
                insertCmd.Connection.Open();
                Nullable<long> id1 = insertCmd.ExecuteScalar() as Nullable<long>;
                return System.Convert.ToInt64(id1);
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

				/// <summary>
				/// The widest of the detail inserts sends fifteen values to
				/// BehandlungByDetailseinzelInsert1. Quantities and counts arrive as strings, so
				/// any conversion to numbers happens inside the procedure. Returns the bigint
				/// scalar, or 0.
				/// </summary>
				public long BehandlungByDetailseinzel(long id,long e,string me,string wm,string wf,string vdauer,string vfrre,string vort,bool abg, string charg, string b, string ohr, string name, string art, string gr)
        {
            try
            {
                SqlCommand insertCmd = new SqlCommand();

                insertCmd.CommandText = "BehandlungByDetailseinzelInsert1";
                insertCmd.Connection = Connection;
                insertCmd.CommandType = System.Data.CommandType.StoredProcedure;

                insertCmd.Parameters.AddWithValue("@Id", id);
                insertCmd.Parameters.AddWithValue("@n", e);
                insertCmd.Parameters.AddWithValue("@Menge", me);
                // Here wm and wf are sent as @diak and @di, whereas BehandlungByDetailseinzelkl
                // and BehandlungByDetails send them as @WM and @WF.
                insertCmd.Parameters.AddWithValue("@diak", wm);
                insertCmd.Parameters.AddWithValue("@di", wf);
                insertCmd.Parameters.AddWithValue("@vdauer", vdauer);
                insertCmd.Parameters.AddWithValue("@vfre", vfrre);
                insertCmd.Parameters.AddWithValue("@vort", vort);
                insertCmd.Parameters.AddWithValue("@Abgabe", abg);
                insertCmd.Parameters.AddWithValue("@ChargenNr", charg);
                insertCmd.Parameters.AddWithValue("@b", b);
                insertCmd.Parameters.AddWithValue("@ohr", ohr);
                insertCmd.Parameters.AddWithValue("@name", name);
                insertCmd.Parameters.AddWithValue("@art", art);
                // gr is the one value this method sends beyond BehandlungByDetailseinzelkl, and it
                // goes to @gruppenbeh.
                insertCmd.Parameters.AddWithValue("@gruppenbeh", gr);
                insertCmd.Connection.Open();
                Nullable<long> id1 = insertCmd.ExecuteScalar() as Nullable<long>;
                return System.Convert.ToInt64(id1);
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

			public long BehandlungByDetailseinzelkl(long id,long e,string me,string wm,string wf,string vdauer,string vfrre,string vort,bool abg, string charg, string b, string ohr, string name, string art)
        {
            try
            {
                SqlCommand insertCmd = new SqlCommand();

                insertCmd.CommandText = "BehandlungByDetailseinzelInsertkl";
                insertCmd.Connection = Connection;
                insertCmd.CommandType = System.Data.CommandType.StoredProcedure;

                insertCmd.Parameters.AddWithValue("@Id", id);
                insertCmd.Parameters.AddWithValue("@n", e);
                insertCmd.Parameters.AddWithValue("@Menge", me);
                insertCmd.Parameters.AddWithValue("@WM", wm);
                insertCmd.Parameters.AddWithValue("@WF", wf);
                insertCmd.Parameters.AddWithValue("@vdauer", vdauer);
                insertCmd.Parameters.AddWithValue("@vfre", vfrre);
                insertCmd.Parameters.AddWithValue("@vort", vort);
                insertCmd.Parameters.AddWithValue("@Abgabe", abg);
                insertCmd.Parameters.AddWithValue("@ChargenNr", charg);
                insertCmd.Parameters.AddWithValue("@b", b);
                insertCmd.Parameters.AddWithValue("@ohr", ohr);
                insertCmd.Parameters.AddWithValue("@name", name);
                insertCmd.Parameters.AddWithValue("@art", art);
                                

                insertCmd.Connection.Open();
                Nullable<long> id1 = insertCmd.ExecuteScalar() as Nullable<long>;
                return System.Convert.ToInt64(id1);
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

				public string execute(string n)
        {
            try
            {
                SqlCommand insertCmd = new SqlCommand();

                insertCmd.CommandText = "Executescal";
                insertCmd.Connection = Connection;
                insertCmd.CommandType = System.Data.CommandType.StoredProcedure;
                insertCmd.Parameters.AddWithValue("@sql", n);
                insertCmd.Connection.Open();
				// Numbers come back in their current-culture string form, so a decimal 3.5 reads
				// as 3,5 on a thread whose culture uses a comma for decimals.
				String result = System.Convert.ToString(insertCmd.ExecuteScalar());
				return System.Convert.ToString(result);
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
				/// Unlike the other by-id lookups, the id here is a string sent as NVarChar, with
				/// its size inferred from the value. Callers must pass it already in the form the
				/// procedure matches.
				/// </summary>
				public DataTable BesamungSelectById(string id)
        {
            SqlCommand selectCmd = new SqlCommand();
            selectCmd.CommandText = "BesamungSelectById";

            selectCmd.Parameters.Add("@Id", SqlDbType.NVarChar);
            selectCmd.Parameters["@Id"].Value = id;

            return SelectToDatabase(selectCmd);
        }

			public DataTable SelectOverviewumfrage(string SQL)
        {
            SqlCommand selectCmd = new SqlCommand();
            selectCmd.CommandText = "UmfrageSelectOverview";

            selectCmd.Parameters.Add("@SQL", SqlDbType.NVarChar);
            selectCmd.Parameters["@SQL"].Value = SQL;

            return SelectToDatabase(selectCmd);
        }

			/// <summary>
			/// Same forwarding pattern as SelectOverviewumfrage, with BehandlungSelectOverviewohr
			/// as the target.
			/// </summary>
			public DataTable BehandlungSelectOverviewohr(string SQL)
        {
            SqlCommand selectCmd = new SqlCommand();
            selectCmd.CommandText = "BehandlungSelectOverviewohr";

            selectCmd.Parameters.Add("@SQL", SqlDbType.NVarChar);
            selectCmd.Parameters["@SQL"].Value = SQL;

            return SelectToDatabase(selectCmd);
        }

			/// <summary>
			/// Same forwarding pattern, for AuftraegeSelectOverview; the caller's string is passed
			/// on untouched.
			/// </summary>
			public DataTable SelectOverview(string SQL)
        {
            SqlCommand selectCmd = new SqlCommand();
            selectCmd.CommandText = "AuftraegeSelectOverview";

            selectCmd.Parameters.Add("@SQL", SqlDbType.NVarChar);
            selectCmd.Parameters["@SQL"].Value = SQL;

            return SelectToDatabase(selectCmd);
        }

			public DataTable Gutscheinabfrage(string sql)
        {
            SqlCommand selectCmd = new SqlCommand();
            selectCmd.CommandText = "Gutscheinwert";

            selectCmd.Parameters.Add("@Gutscheinnr", SqlDbType.Text);
            selectCmd.Parameters["@Gutscheinnr"].Value = sql;

            return SelectToDatabase(selectCmd);
        }


				public DataTable Selectaus(long id,int art)
        {
            SqlCommand selectCmd = new SqlCommand();
            selectCmd.CommandText = "AuftraegeAuswahl";

            selectCmd.Parameters.Add("@Id", SqlDbType.BigInt);
            selectCmd.Parameters["@Id"].Value = id;
            
            selectCmd.Parameters.Add("@art", SqlDbType.Int);
            selectCmd.Parameters["@art"].Value = art;

            return SelectToDatabase(selectCmd);
        }

				/// <summary>
				/// Unlike the Detailseinzel variants, the quantity me is a float and wm and wf are
				/// ints, so AddWithValue sends them as Real and Int. The scalar result follows the
				/// bigint-or-zero rule.
				/// </summary>
				public long BehandlungByDetails(long id,long e,float me,int wm,int wf,string vdauer,string vfrre,string vort,bool abg, string charg, string b, string ohr, string name, string art)
        {
            try
            {
                SqlCommand insertCmd = new SqlCommand();

                insertCmd.CommandText = "BehandlungByDetailsInsert";
                insertCmd.Connection = Connection;
                insertCmd.CommandType = System.Data.CommandType.StoredProcedure;

                insertCmd.Parameters.AddWithValue("@Id", id);
                insertCmd.Parameters.AddWithValue("@n", e);
                // A float holds about seven significant digits, so a quantity such as 1234.567 may
                // arrive as a nearby binary value rather than exactly.
                insertCmd.Parameters.AddWithValue("@Menge", me);
                insertCmd.Parameters.AddWithValue("@WM", wm);
                insertCmd.Parameters.AddWithValue("@WF", wf);
                insertCmd.Parameters.AddWithValue("@vdauer", vdauer);
                insertCmd.Parameters.AddWithValue("@vfre", vfrre);
                insertCmd.Parameters.AddWithValue("@vort", vort);
                insertCmd.Parameters.AddWithValue("@Abgabe", abg);
                insertCmd.Parameters.AddWithValue("@ChargenNr", charg);
                insertCmd.Parameters.AddWithValue("@b", b);
                insertCmd.Parameters.AddWithValue("@ohr", ohr);
                insertCmd.Parameters.AddWithValue("@name", name);
                insertCmd.Parameters.AddWithValue("@art", art);
                insertCmd.Connection.Open();
                Nullable<long> id1 = insertCmd.ExecuteScalar() as Nullable<long>;
                return System.Convert.ToInt64(id1);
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

			public DataTable SelectPrintById(long id)
        {
            SqlCommand selectCmd = new SqlCommand();
            selectCmd.CommandText = "AuftraegeSelectPrintById";

            selectCmd.Parameters.Add("@Id", SqlDbType.BigInt);
            selectCmd.Parameters["@Id"].Value = id;

            return SelectToDatabase(selectCmd);
        }

				public long Artikelneu(string s, long id)
        {
            try
            {
                SqlCommand insertCmd = new SqlCommand();

                insertCmd.CommandText = "AuftraegeArtikelnrneu";
                insertCmd.Connection = Connection;
                insertCmd.CommandType = System.Data.CommandType.StoredProcedure;

                insertCmd.Parameters.AddWithValue("@artikelnr", s);
                insertCmd.Parameters.AddWithValue("@Id", id);
                Connection.Open();
                Nullable<long> id1 = insertCmd.ExecuteScalar() as Nullable<long>;
                return System.Convert.ToInt64(id1);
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

			public DataTable SelectById(long id)
        {
            SqlCommand selectCmd = new SqlCommand();
            selectCmd.CommandText = "AuftraegeSelectById";

            selectCmd.Parameters.Add("@Id", SqlDbType.BigInt);
            selectCmd.Parameters["@Id"].Value = id;

            return SelectToDatabase(selectCmd);
        }

				public DataTable AuftragLieferscheinanzahl(long id)
        {
            SqlCommand selectCmd = new SqlCommand();
            selectCmd.CommandText = "AuftragLieferscheinanzahl";

            selectCmd.Parameters.Add("@Id", SqlDbType.BigInt);
            selectCmd.Parameters["@Id"].Value = id;

            return SelectToDatabase(selectCmd);
        }

				public DataTable AuftragFertigunganzahl(long id)
        {
            SqlCommand selectCmd = new SqlCommand();
            selectCmd.CommandText = "AuftragFertigunganzahl";

            selectCmd.Parameters.Add("@Id", SqlDbType.BigInt);
            selectCmd.Parameters["@Id"].Value = id;

            return SelectToDatabase(selectCmd);
        }

				public DataTable AuftragLieferscheinneu(long id)
        {
            SqlCommand selectCmd = new SqlCommand();
            selectCmd.CommandText = "AuftragLieferscheinneu";

            selectCmd.Parameters.Add("@Id", SqlDbType.BigInt);
            selectCmd.Parameters["@Id"].Value = id;

            return SelectToDatabase(selectCmd);
        }

				public DataTable AuftragFertigungneu(long id)
        {
            SqlCommand selectCmd = new SqlCommand();
            selectCmd.CommandText = "AuftragFertigungneu";

            selectCmd.Parameters.Add("@Id", SqlDbType.BigInt);
            selectCmd.Parameters["@Id"].Value = id;

            return SelectToDatabase(selectCmd);
        }

			/// <summary>
			/// The only lookup here with no parameters: scheduleoverview receives an empty
			/// parameter list.
			/// </summary>
			public DataTable SelectByschedule()
        {
            SqlCommand selectCmd = new SqlCommand();
            selectCmd.CommandText = "scheduleoverview";

            return SelectToDatabase(selectCmd);
        }

			public DataTable SelectByKalenderid(long id,int a,string Su,string d)
        {
            SqlCommand selectCmd = new SqlCommand();
            selectCmd.CommandText = "Kalenderid";

            selectCmd.Parameters.Add("@Id", SqlDbType.BigInt);
            selectCmd.Parameters["@Id"].Value = id;
            selectCmd.Parameters.Add("@art", SqlDbType.Int);
            selectCmd.Parameters["@art"].Value = a;
            selectCmd.Parameters.Add("@d", SqlDbType.NVarChar);
            selectCmd.Parameters["@d"].Value = d;
            selectCmd.Parameters.Add("@s", SqlDbType.NVarChar);
            selectCmd.Parameters["@s"].Value = Su;

            return SelectToDatabase(selectCmd);
        }

			public DataTable SelectByIdU(long id,int art)
        {
            SqlCommand selectCmd = new SqlCommand();
            selectCmd.CommandText = "AuftraegeSelectByIdU";

            selectCmd.Parameters.Add("@AuftragId", SqlDbType.BigInt);
            selectCmd.Parameters["@AuftragId"].Value = id;

            selectCmd.Parameters.Add("@art", SqlDbType.Int);
            selectCmd.Parameters["@art"].Value = art;

            return SelectToDatabase(selectCmd);
        }

			public DataTable SelectMaxNr(string kreis, int zeit)
        {
            SqlCommand selectCmd = new SqlCommand();
            selectCmd.CommandText = "AuftraegeSelectMaxNr";

            selectCmd.Parameters.Add("@NummernKreis", SqlDbType.NVarChar);
            selectCmd.Parameters["@NummernKreis"].Value = kreis;

            selectCmd.Parameters.Add("@NummernZeit", SqlDbType.Int);
            selectCmd.Parameters["@NummernZeit"].Value = zeit;

            return SelectToDatabase(selectCmd);
        }

			public long UmwandlungRById(long id, long e,string sa)
        {
            try
            {
                SqlCommand insertCmd = new SqlCommand();

                insertCmd.CommandText = "AuftraegeUmwandelnR";
                insertCmd.Connection = Connection;
                insertCmd.CommandType = System.Data.CommandType.StoredProcedure;

                insertCmd.Parameters.AddWithValue("@Id", id);
                insertCmd.Parameters.AddWithValue("@LastUpdate", e);
                insertCmd.Parameters.AddWithValue("@sa", sa);

                Connection.Open();
                Nullable<long> id1 = insertCmd.ExecuteScalar() as Nullable<long>;
                return System.Convert.ToInt64(id1);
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

			/// <summary>
			/// Same call shape as UmwandlungRById, targeting AuftraegeUmwandelnL.
			/// </summary>
			public long UmwandlungLById(long id, long e,string sa)
        {
            try
            {
                SqlCommand insertCmd = new SqlCommand();

                insertCmd.CommandText = "AuftraegeUmwandelnL";
                insertCmd.Connection = Connection;
                insertCmd.CommandType = System.Data.CommandType.StoredProcedure;

                insertCmd.Parameters.AddWithValue("@Id", id);
                insertCmd.Parameters.AddWithValue("@LastUpdate", e);
                insertCmd.Parameters.AddWithValue("@sa", sa);

                Connection.Open();
                Nullable<long> id1 = insertCmd.ExecuteScalar() as Nullable<long>;
                return System.Convert.ToInt64(id1);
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

			/// <summary>
			/// Same call shape again, for AuftraegeUmwandelnF.
			/// </summary>
			public long UmwandlungFById(long id, long e,string sa)
        {
            try
            {
                SqlCommand insertCmd = new SqlCommand();

                insertCmd.CommandText = "AuftraegeUmwandelnF";
                insertCmd.Connection = Connection;
                insertCmd.CommandType = System.Data.CommandType.StoredProcedure;

                insertCmd.Parameters.AddWithValue("@Id", id);
                insertCmd.Parameters.AddWithValue("@LastUpdate", e);
                insertCmd.Parameters.AddWithValue("@sa", sa);

                Connection.Open();
                Nullable<long> id1 = insertCmd.ExecuteScalar() as Nullable<long>;
                return System.Convert.ToInt64(id1);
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

				public long UmwandlungRByDetails(long id, long e, long nr, float rest)
        {
            try
            {
                SqlCommand insertCmd = new SqlCommand();

                // This name differs from the one UmwandlungRByDetailsR calls only in letter case.
                // Whether both reach the same procedure depends on the database collation.
                insertCmd.CommandText = "AuftraegeUmwandelndetailsR";
                insertCmd.Connection = Connection;
                insertCmd.CommandType = System.Data.CommandType.StoredProcedure;

                insertCmd.Parameters.AddWithValue("@Id", id);
                insertCmd.Parameters.AddWithValue("@n", e);
                insertCmd.Parameters.AddWithValue("@nr", nr);
                insertCmd.Parameters.AddWithValue("@rest", rest);
                Connection.Open();
                Nullable<long> id1 = insertCmd.ExecuteScalar() as Nullable<long>;
                return System.Convert.ToInt64(id1);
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

			/// <summary>
			/// Sends the same four values as UmwandlungRByDetails to AuftraegeUmwandelnDetailsL.
			/// </summary>
			public long UmwandlungLByDetails(long id, long e, long nr, float rest)
        {
            try
            {
                SqlCommand insertCmd = new SqlCommand();

                insertCmd.CommandText = "AuftraegeUmwandelnDetailsL";
                insertCmd.Connection = Connection;
                insertCmd.CommandType = System.Data.CommandType.StoredProcedure;

                insertCmd.Parameters.AddWithValue("@Id", id);
                insertCmd.Parameters.AddWithValue("@n", e);
                insertCmd.Parameters.AddWithValue("@nr", nr);
                insertCmd.Parameters.AddWithValue("@rest", rest);
                Connection.Open();
                Nullable<long> id1 = insertCmd.ExecuteScalar() as Nullable<long>;
                return System.Convert.ToInt64(id1);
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

		/// <summary>
		/// Sends the same four values again, to AuftraegeUmwandelnDetailsF.
		/// </summary>
		public long UmwandlungfertigungByDetails(long id, long e, long nr, float rest)
        {
            try
            {
                SqlCommand insertCmd = new SqlCommand();

                insertCmd.CommandText = "AuftraegeUmwandelnDetailsF";
                insertCmd.Connection = Connection;
                insertCmd.CommandType = System.Data.CommandType.StoredProcedure;

                insertCmd.Parameters.AddWithValue("@Id", id);
                insertCmd.Parameters.AddWithValue("@n", e);
                insertCmd.Parameters.AddWithValue("@nr", nr);
                insertCmd.Parameters.AddWithValue("@rest", rest);
                Connection.Open();
                Nullable<long> id1 = insertCmd.ExecuteScalar() as Nullable<long>;
                return System.Convert.ToInt64(id1);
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

			public long AuftraegeKopieId(long id, long e)
        {
            try
            {
                SqlCommand insertCmd = new SqlCommand();

                insertCmd.CommandText = "AuftragKopie";
                insertCmd.Connection = Connection;
                insertCmd.CommandType = System.Data.CommandType.StoredProcedure;

                insertCmd.Parameters.AddWithValue("@Id", id);
                insertCmd.Parameters.AddWithValue("@LastUpdate", e);

                Connection.Open();
                Nullable<long> id1 = insertCmd.ExecuteScalar() as Nullable<long>;
                return System.Convert.ToInt64(id1);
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

			public long UmwandlungRLById(long id, long e,string sa)
        {
            try
            {
                SqlCommand insertCmd = new SqlCommand();

                insertCmd.CommandText = "LieferscheineUmwandelnR";
                insertCmd.Connection = Connection;
                insertCmd.CommandType = System.Data.CommandType.StoredProcedure;

                insertCmd.Parameters.AddWithValue("@Id", id);
                insertCmd.Parameters.AddWithValue("@LastUpdate", e);
                insertCmd.Parameters.AddWithValue("@sa", sa);

                Connection.Open();
                Nullable<long> id1 = insertCmd.ExecuteScalar() as Nullable<long>;
                return System.Convert.ToInt64(id1);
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

			/// <summary>
			/// Sends the same trio to LieferscheineUmwandelng.
			/// </summary>
			public long UmwandlunggutLById(long id, long e,string sa)
        {
            try
            {
                SqlCommand insertCmd = new SqlCommand();

                insertCmd.CommandText = "LieferscheineUmwandelng";
                insertCmd.Connection = Connection;
                insertCmd.CommandType = System.Data.CommandType.StoredProcedure;

                insertCmd.Parameters.AddWithValue("@Id", id);
                insertCmd.Parameters.AddWithValue("@LastUpdate", e);
                insertCmd.Parameters.AddWithValue("@sa", sa);

                Connection.Open();
                Nullable<long> id1 = insertCmd.ExecuteScalar() as Nullable<long>;
                return System.Convert.ToInt64(id1);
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

			public long timeprüf(long id,int e,int sa)
        {
            try
            {
                SqlCommand insertCmd = new SqlCommand();

                insertCmd.CommandText = "Buchungstageinfügen3";
                insertCmd.Connection = Connection;
                insertCmd.CommandType = System.Data.CommandType.StoredProcedure;

                insertCmd.Parameters.AddWithValue("@Id", id);
                insertCmd.Parameters.AddWithValue("@col", e);
                insertCmd.Parameters.AddWithValue("@art", sa);

                Connection.Open();
                Nullable<long> id1 = insertCmd.ExecuteScalar() as Nullable<long>;
                return System.Convert.ToInt64(id1);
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

			/// <summary>
			/// Sends exactly the same procedure and parameters as UmwandlungRById, so the two
			/// methods behave identically.
			/// </summary>
			public long UmwandlungRByIdR(long id, long e, string sa)
        {
            try
            {
                SqlCommand insertCmd = new SqlCommand();

                insertCmd.CommandText = "AuftraegeUmwandelnR";
                insertCmd.Connection = Connection;
                insertCmd.CommandType = System.Data.CommandType.StoredProcedure;

                insertCmd.Parameters.AddWithValue("@Id", id);
                insertCmd.Parameters.AddWithValue("@LastUpdate", e);
                insertCmd.Parameters.AddWithValue("@sa", sa);

                Connection.Open();
                Nullable<long> id1 = insertCmd.ExecuteScalar() as Nullable<long>;
                return System.Convert.ToInt64(id1);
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

			/// <summary>
			/// Like UmwandlungRById, but calls AuftraegeUmwandelnRr.
			/// </summary>
			public long UmwandlungRByIdRr(long id, long e,string sa)
        {
            try
            {
                SqlCommand insertCmd = new SqlCommand();

                insertCmd.CommandText = "AuftraegeUmwandelnRr";
                insertCmd.Connection = Connection;
                insertCmd.CommandType = System.Data.CommandType.StoredProcedure;

                insertCmd.Parameters.AddWithValue("@Id", id);
                insertCmd.Parameters.AddWithValue("@LastUpdate", e);
                insertCmd.Parameters.AddWithValue("@sa", sa);

                Connection.Open();
                Nullable<long> id1 = insertCmd.ExecuteScalar() as Nullable<long>;
                return System.Convert.ToInt64(id1);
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

			public long buchungnurtag1(long id,DateTime d)
        {
            try
            {
                SqlCommand insertCmd = new SqlCommand();

                insertCmd.CommandText = "Anlegenbuchungnurtag";
                insertCmd.Connection = Connection;
                insertCmd.CommandType = System.Data.CommandType.StoredProcedure;

                insertCmd.Parameters.AddWithValue("@KundenId", id);
                // DateTime.MinValue, the default value, lies below the SQL datetime range. The
                // error this raises is not a SqlException, so it escapes the catch instead of
                // becoming 0.
                insertCmd.Parameters.AddWithValue("@tag", d);
				Connection.Open();
                Nullable<long> id1 = insertCmd.ExecuteScalar() as Nullable<long>;
                return System.Convert.ToInt64(id1);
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

				public long UmwandlungByIdAn(long id, long e,string sa)
        {
            try
            {
                SqlCommand insertCmd = new SqlCommand();

                insertCmd.CommandText = "AuftraegeUmwandelnAn";
                insertCmd.Connection = Connection;
                insertCmd.CommandType = System.Data.CommandType.StoredProcedure;

                insertCmd.Parameters.AddWithValue("@Id", id);
                insertCmd.Parameters.AddWithValue("@LastUpdate", e);
                insertCmd.Parameters.AddWithValue("@sa", sa);

                Connection.Open();
                Nullable<long> id1 = insertCmd.ExecuteScalar() as Nullable<long>;
                return System.Convert.ToInt64(id1);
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

			public long timeblock(long id, DateTime d,DateTime dd,int a)
        {
            try
            {
                SqlCommand insertCmd = new SqlCommand();

                insertCmd.CommandText = "Anlegenbuchungblock";
                insertCmd.Connection = Connection;
                insertCmd.CommandType = System.Data.CommandType.StoredProcedure;

                insertCmd.Parameters.AddWithValue("@KundenId", id);
                insertCmd.Parameters.AddWithValue("@datum1", d);
                insertCmd.Parameters.AddWithValue("@datum2", dd);
                insertCmd.Parameters.AddWithValue("@statusid", a);
				Connection.Open();
                Nullable<long> id1 = insertCmd.ExecuteScalar() as Nullable<long>;
                return System.Convert.ToInt64(id1);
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

				public long timeeinzel(long id,long tagid, DateTime d,int a)
        {
            try
            {
                SqlCommand insertCmd = new SqlCommand();

                insertCmd.CommandText = "Anlegenbuchungeinzel1";
                insertCmd.Connection = Connection;
                insertCmd.CommandType = System.Data.CommandType.StoredProcedure;

                insertCmd.Parameters.AddWithValue("@KundenId", id);
                insertCmd.Parameters.AddWithValue("@tag", d);
                insertCmd.Parameters.AddWithValue("@buchungId", tagid);
                insertCmd.Parameters.AddWithValue("@statusid", a);
				Connection.Open();
                Nullable<long> id1 = insertCmd.ExecuteScalar() as Nullable<long>;
                return System.Convert.ToInt64(id1);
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

			public long timeeinzel(long id, DateTime d, int a)
        {
            try
            {
                SqlCommand insertCmd = new SqlCommand();

                insertCmd.CommandText = "Anlegenbuchungeinzel";
                insertCmd.Connection = Connection;
                insertCmd.CommandType = System.Data.CommandType.StoredProcedure;

                insertCmd.Parameters.AddWithValue("@KundenId", id);
                insertCmd.Parameters.AddWithValue("@datum1", d);
                insertCmd.Parameters.AddWithValue("@statusid", a);
                Connection.Open();
                Nullable<long> id1 = insertCmd.ExecuteScalar() as Nullable<long>;
                return System.Convert.ToInt64(id1);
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

			/// <summary>
			/// Sends the usual trio to LieferscheineUmwandelnL.
			/// </summary>
			public long UmwandlungByIdL(long id, long e,string sa)
        {
            try
            {
                SqlCommand insertCmd = new SqlCommand();

                insertCmd.CommandText = "LieferscheineUmwandelnL";
                insertCmd.Connection = Connection;
                insertCmd.CommandType = System.Data.CommandType.StoredProcedure;

                insertCmd.Parameters.AddWithValue("@Id", id);
                insertCmd.Parameters.AddWithValue("@LastUpdate", e);
                insertCmd.Parameters.AddWithValue("@sa", sa);
                Connection.Open();
                Nullable<long> id1 = insertCmd.ExecuteScalar() as Nullable<long>;
                return System.Convert.ToInt64(id1);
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

			public long UmwandlungByDetailsAn(long id, long e, long nr)
        {
            try
            {
                SqlCommand insertCmd = new SqlCommand();

                insertCmd.CommandText = "AuftraegeUmwandelnDetailsAn";
                insertCmd.Connection = Connection;
                insertCmd.CommandType = System.Data.CommandType.StoredProcedure;

                insertCmd.Parameters.AddWithValue("@Id", id);
                insertCmd.Parameters.AddWithValue("@n", e);
                insertCmd.Parameters.AddWithValue("@nr", nr);
                Connection.Open();
                Nullable<long> id1 = insertCmd.ExecuteScalar() as Nullable<long>;
                return System.Convert.ToInt64(id1);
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

			/// <summary>
			/// Sends the same three values to LieferscheineUmwandelnDetailsL.
			/// </summary>
			public long UmwandlungByDetailsLL(long id, long e, long nr)
        {
            try
            {   
                SqlCommand insertCmd = new SqlCommand();

                insertCmd.CommandText = "LieferscheineUmwandelnDetailsL";
                insertCmd.Connection = Connection;
                insertCmd.CommandType = System.Data.CommandType.StoredProcedure;

                insertCmd.Parameters.AddWithValue("@Id", id);
                insertCmd.Parameters.AddWithValue("@n", e);
                insertCmd.Parameters.AddWithValue("@nr", nr);
                Connection.Open();
                Nullable<long> id1 = insertCmd.ExecuteScalar() as Nullable<long>;
                return System.Convert.ToInt64(id1);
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

			public long UmwandlungByIdAu(long id, long e,string sa,bool r)
        {
            try
            {
                SqlCommand insertCmd = new SqlCommand();

                insertCmd.CommandText = "AuftraegeUmwandelnAu";
                insertCmd.Connection = Connection;
                insertCmd.CommandType = System.Data.CommandType.StoredProcedure;

                insertCmd.Parameters.AddWithValue("@Id", id);
                insertCmd.Parameters.AddWithValue("@LastUpdate", e);
                insertCmd.Parameters.AddWithValue("@sa", sa);
                insertCmd.Parameters.AddWithValue("@r", r);
                Connection.Open();
                Nullable<long> id1 = insertCmd.ExecuteScalar() as Nullable<long>;
                return System.Convert.ToInt64(id1);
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

			/// <summary>
			/// Single-parameter call to Artikelkopieren that returns the bigint scalar, or 0.
			/// </summary>
			public long artkop(long id)
        {
            try
            {
                SqlCommand insertCmd = new SqlCommand();

                insertCmd.CommandText = "Artikelkopieren";
                insertCmd.Connection = Connection;
                insertCmd.CommandType = System.Data.CommandType.StoredProcedure;

                insertCmd.Parameters.AddWithValue("@Id", id);
                Connection.Open();
                Nullable<long> id1 = insertCmd.ExecuteScalar() as Nullable<long>;
                return System.Convert.ToInt64(id1);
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

			/// <summary>
			/// Sends the same three detail values to AuftraegeUmwandelnDetailsAu.
			/// </summary>
			public long UmwandlungByDetailsAu(long id, long e, long nr)
        {
            try
            {
                SqlCommand insertCmd = new SqlCommand();

                insertCmd.CommandText = "AuftraegeUmwandelnDetailsAu";
                insertCmd.Connection = Connection;
                insertCmd.CommandType = System.Data.CommandType.StoredProcedure;

                insertCmd.Parameters.AddWithValue("@Id", id);
                insertCmd.Parameters.AddWithValue("@n", e);
                insertCmd.Parameters.AddWithValue("@nr", nr);
                Connection.Open();
                Nullable<long> id1 = insertCmd.ExecuteScalar() as Nullable<long>;
                return System.Convert.ToInt64(id1);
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

			/// <summary>
			/// Calls AuftraegeUmwandelnDetailsR with the same four values as UmwandlungRByDetails,
			/// whose procedure name differs only in letter case.
			/// </summary>
			public long UmwandlungRByDetailsR(long id, long e, long nr, float rest)
        {
            try
            {
                SqlCommand insertCmd = new SqlCommand();

                insertCmd.CommandText = "AuftraegeUmwandelnDetailsR";
                insertCmd.Connection = Connection;
                insertCmd.CommandType = System.Data.CommandType.StoredProcedure;

                insertCmd.Parameters.AddWithValue("@Id", id);
                insertCmd.Parameters.AddWithValue("@n", e);
                insertCmd.Parameters.AddWithValue("@nr", nr);
                insertCmd.Parameters.AddWithValue("@rest", rest);
                Connection.Open();
                Nullable<long> id1 = insertCmd.ExecuteScalar() as Nullable<long>;
                return System.Convert.ToInt64(id1);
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

			/// <summary>
			/// Despite sharing a prefix with UmwandlungRByDetails, this method calls
			/// LieferscheineUmwandelnDetailsR and sends no rest value.
			/// </summary>
			public long UmwandlungRByDetailsL(long id, long e, long nr)
        {
            try
            {
                SqlCommand insertCmd = new SqlCommand();

                insertCmd.CommandText = "LieferscheineUmwandelnDetailsR";
                insertCmd.Connection = Connection;
                insertCmd.CommandType = System.Data.CommandType.StoredProcedure;

                insertCmd.Parameters.AddWithValue("@Id", id);
                insertCmd.Parameters.AddWithValue("@n", e);
                insertCmd.Parameters.AddWithValue("@nr", nr);
                Connection.Open();
                Nullable<long> id1 = insertCmd.ExecuteScalar() as Nullable<long>;
                return System.Convert.ToInt64(id1);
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

			/// <summary>
			/// Sends the same three detail values to LieferscheineUmwandelnDetailsG.
			/// </summary>
			public long UmwandlungRByDetailsG(long id, long e, long nr)
        {
            try
            {
                SqlCommand insertCmd = new SqlCommand();

                insertCmd.CommandText = "LieferscheineUmwandelnDetailsG";
                insertCmd.Connection = Connection;
                insertCmd.CommandType = System.Data.CommandType.StoredProcedure;

                insertCmd.Parameters.AddWithValue("@Id", id);
                insertCmd.Parameters.AddWithValue("@n", e);
                insertCmd.Parameters.AddWithValue("@nr", nr);
                Connection.Open();
                Nullable<long> id1 = insertCmd.ExecuteScalar() as Nullable<long>;
                return System.Convert.ToInt64(id1);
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

			/// <summary>
			/// Calls AuftraegeDelete with id and lastUpdate, and returns true only when the
			/// procedure's scalar is an int equal to 0.
			/// </summary>
			public bool DeleteById(long id, long lastUpdate)
        {
            SqlCommand deleteCmd = new SqlCommand();
            deleteCmd.CommandText = "AuftraegeDelete";
            deleteCmd.Connection = Connection;
            deleteCmd.CommandType = System.Data.CommandType.StoredProcedure;

            deleteCmd.Parameters.AddWithValue("@Id", id);
            deleteCmd.Parameters.AddWithValue("@LastUpdate", lastUpdate);

            try
            {
                Connection.Open();
                // The as-cast keeps only int results, so a bigint 0, a DBNull or no row give null
                // and lead to false. For example, an int 0 returns true and an int 1 returns
                // false.
                Nullable<int> result = deleteCmd.ExecuteScalar() as Nullable<int>;
                if (result == 0 && result != null)
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
            catch (Exception)
            {
                // Every exception ends here as false, including Open on an already open
                // connection, whereas the other helpers catch only SqlException.
                return false;
            }
            finally
            {
                Connection.Close();
            }
        }
		}
}
