/*
 * Collects the Rechnungen and Bestellung procedures. Lookups return DataTables through
 * SelectToDatabase, the conversion and copy calls return a long read from a scalar, and three
 * methods run SQL text supplied by the caller. Every non-lookup method opens the inherited
 * Connection right before executing and closes it in finally, so none of them may start while the
 * connection is already open. Their failures come back as false, 0 or the string "False", which
 * callers have to test for.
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
	public class TabBestellung : BaseDataTable
	{
		public TabBestellung( string tableName ) : base(tableName)
		{
		}
		#region Methods

        /// <summary>
        /// SelectOverview
        /// </summary>
		public DataTable SelectOverview ( string d1,string d2 )
		{
			SqlCommand cmd = new SqlCommand();
			cmd.CommandText = "BestellungSelectOverview";
            
            		// d1 and d2 go over as VarChar text exactly as given; nothing is parsed or
            		// validated here.
            		cmd.Parameters.Add("@d1", SqlDbType.VarChar);
			cmd.Parameters["@d1"].Value = d1;
            		cmd.Parameters.Add("@d2", SqlDbType.VarChar);
			cmd.Parameters["@d2"].Value = d2;
			return SelectToDatabase(cmd);
		}

        /// <summary>
		///  Rechnung/Liste Selection nach Zahlung in Details 
		/// </summary>
		public DataTable BezahlungZa ( Int64 nr)
		{
			SqlCommand cmd = new SqlCommand();
			cmd.CommandText = "BezahlungZa";
			cmd.Parameters.Add("@Id", SqlDbType.BigInt);
			cmd.Parameters["@Id"].Value = nr;
			return SelectToDatabase(cmd);
		}

        /// <summary>
        /// Rechnung/Liste  änderung mit Summe und Vorkasse
        /// </summary>
		  public DataTable Bezahl ( Int64 nr)
		{
			SqlCommand cmd = new SqlCommand();
			cmd.CommandText = "Bezahl";
			cmd.Parameters.Add("@Id", SqlDbType.BigInt);
			cmd.Parameters["@Id"].Value = nr;
			return SelectToDatabase(cmd);
		}

		/// <summary>
		/// SelectPrintById
		/// </summary>
		public DataTable SelectPrintById ( long id )
		{
			SqlCommand cmd = new SqlCommand();
			// This uses the Rechnungen procedure, as most lookups in this class do.
			cmd.CommandText = "RechnungenSelectPrintById";
			cmd.Parameters.Add("@Id", SqlDbType.BigInt);
			cmd.Parameters["@Id"].Value = id;
			return SelectToDatabase(cmd);
		}

		#region Zusätzliche SQL-Anweisungen
		/// <summary>
        /// SQLDirekt für zusätzlichenSQL-Anweisungen
        /// </summary>
		public bool SQLDirekt( String sql)
		{
			SqlCommand myCommand=new SqlCommand();
			// The text runs as is with CommandType.Text and ExecuteNonQuery. The affected-row
			// count is discarded, so true only means that no exception occurred, even when no rows
			// changed.
			myCommand.CommandText=sql;
			myCommand.Connection=this.Connection;
			myCommand.CommandType=System.Data.CommandType.Text;
			try
			{
				Connection.Open();
				myCommand.ExecuteNonQuery();
				return true;
			}
			catch(Exception)
			{
				// Every exception type ends here as false, including a failure to open the
				// connection.
				return false;
			}
			finally 
			{
				Connection.Close();
			}
		}
        /// <summary>
        /// exDirekt
        /// </summary>
		public int exDirekt( String sql)
		{
			SqlCommand myCommand=new SqlCommand();
			myCommand.CommandText=sql;
			myCommand.Connection=this.Connection;
			myCommand.CommandType=System.Data.CommandType.Text;
			try
			{
				Connection.Open();
				// ExecuteScalar gives null when no rows come back, and Convert.ToInt32 turns that
				// into 0. DBNull or non-numeric text throws and is also caught as 0, so 0 cannot
				// be told apart from a real zero. A decimal 2.5 becomes 2, because Convert rounds
				// half to even.
				int o = Convert.ToInt32(myCommand.ExecuteScalar());
				return Convert.ToInt32(o);
			}
			catch(Exception)
			{
				return 0;
			}
			finally 
			{
				Connection.Close();
			}
		}
        /// <summary>
        /// SQLDirektnetto
        /// </summary>
		public string SQLDirektnetto( String sql)
		{
			SqlCommand myCommand=new SqlCommand();
			myCommand.CommandText=sql;
			myCommand.Connection=this.Connection;
			myCommand.CommandType=System.Data.CommandType.Text;
			try
			{
				Connection.Open();
				// Convert.ToString maps both a missing row (null) and DBNull to an empty string,
				// and it formats numbers with the current culture, so 12.5 may come back as
				// "12,5".
				String s = Convert.ToString(myCommand.ExecuteScalar());
                		return Convert.ToString(s);
			}
			catch(Exception)
			{
				// The literal "False" marks failure; a query whose real result is the text "False"
				// cannot be told apart from an error.
				return "False";
			}
			finally 
			{
				Connection.Close();
			}
		}

        /// <summary>
        /// RechnungKopieId
        /// </summary>
        public long RechnungKopieId(long id, Int64 e)
        {
            try
            {
                SqlCommand myCommand = new SqlCommand();
                myCommand.CommandText = "RechnungKopie";
                myCommand.Connection = this.Connection;
                myCommand.CommandType = System.Data.CommandType.StoredProcedure;
                myCommand.Parameters.AddWithValue("@Id", id);
                // e goes under @LastUpdate next to the id passed to RechnungKopie.
                myCommand.Parameters.AddWithValue("@LastUpdate", e);
                Connection.Open();
                // Only a bigint result survives `as long?`; anything else becomes null, and
                // Convert.ToInt64 then gives 0.
                var flag = myCommand.ExecuteScalar() as long?;
                return Convert.ToInt64(flag);
            }
            catch (SqlException)
            {
                // 0 covers both a SqlException and a missing or non-bigint result. Other exception
                // types still propagate after finally closes the connection.
                return 0;
            }
            finally
            {
                Connection.Close();
            }
        }
        /// <summary>
        /// AuswahlMonatsRListe
        /// </summary>
        public virtual DataTable AuswahlMonatsRListe(String Jahr, int Monat)
        {
            SqlCommand myCommand = new SqlCommand();
            // The procedure name and parameters are set only when StoredProcedureSelect is null.
            // Otherwise the command reaches SelectToDatabase with neither text nor parameters.
            // Because the method is virtual, a derived class can replace this behaviour.
            if (this.StoredProcedureSelect == null)
            {
                    myCommand.CommandText = "RechnungenmonatsSelectOverview";
                    myCommand.Parameters.Add("@Jahr", SqlDbType.VarChar);
                    myCommand.Parameters["@Jahr"].Value = Jahr;
                    myCommand.Parameters.Add("@Monat", SqlDbType.VarChar);
                    // Monat becomes plain text with no padding, so 3 is sent as "3", not "03";
                    // Jahr is passed exactly as given.
                    myCommand.Parameters["@Monat"].Value = Monat.ToString();
                

            }
            return this.SelectToDatabase(myCommand);
        }
        /// <summary>
        /// AuswahlSelectById
        /// </summary>
           public DataTable AuswahlSelectById(long id)
          {
              SqlCommand cmd = new SqlCommand();
              // Uses RechnungenSelectById with the same parameter as SelectById below, so both
              // methods send the same call for the same id.
              cmd.CommandText = "RechnungenSelectById";
              cmd.Parameters.Add("@Id", System.Data.SqlDbType.BigInt);
              cmd.Parameters["@Id"].Value = id;
              return SelectToDatabase(cmd);
          }

		#endregion
        

        /// <summary>
        /// SelectById
        /// </summary>
		public DataTable SelectById ( long id )
		{
			SqlCommand cmd = new SqlCommand();
            		cmd.CommandText = "RechnungenSelectById";
			cmd.Parameters.Add("@Id", System.Data.SqlDbType.BigInt);
			cmd.Parameters["@Id"].Value = id;
			return SelectToDatabase(cmd);
		}

        /// <summary>
        /// SelectByIdL
        /// </summary>
		public DataTable SelectByIdL ( long id )
		{
			SqlCommand cmd = new SqlCommand();
			cmd.CommandText = "RechnungenSelectByIdL";
			cmd.Parameters.Add("@Id", SqlDbType.BigInt);
			cmd.Parameters["@Id"].Value = id;
			return SelectToDatabase(cmd);
		}
		
		/// <summary>
		/// SelectByIdU
		/// </summary>
		public DataTable SelectByIdU ( long id )
		{
			SqlCommand cmd = new SqlCommand();
			cmd.CommandText = "RechnungenDetailsSelectByRechnungenIdU";
			// The parameter name includes a trailing space; the indexer on the next line must use
			// exactly the same string to find it.
			cmd.Parameters.Add("@RechnungenId ", System.Data.SqlDbType.BigInt);
			cmd.Parameters["@RechnungenId "].Value = id;
			return SelectToDatabase(cmd);
		}

        /// <summary>
        /// SelectMaxNr
        /// </summary>
		public DataTable SelectMaxNr ( string kreis, int zeit)
		{
			SqlCommand cmd = new SqlCommand();
			cmd.CommandText = "RechnungenSelectMaxNr";
			// Same shape as TabArtikel.SelectMaxNr, but calls RechnungenSelectMaxNr; the NVarChar
			// size follows the kreis value.
			cmd.Parameters.Add("@NummernKreis", SqlDbType.NVarChar);
			cmd.Parameters["@NummernKreis"].Value = kreis;
			cmd.Parameters.Add("@NummernZeit", System.Data.SqlDbType.Int);
			cmd.Parameters["@NummernZeit"].Value = zeit;
			return SelectToDatabase(cmd);
		}

        /// <summary>
        /// UmwandlungRById
        /// </summary>
		public long UmwandlungRById ( long id, long e)
      		{
            	try
            	{
                	SqlCommand myCommand = new SqlCommand();
                	// Sends the id, with e as @LastUpdate, to RechnungenUmwandelnL and returns the
                	// bigint scalar, or 0 on SqlException or any other result type.
                	myCommand.CommandText = "RechnungenUmwandelnL";
                	myCommand.Connection = this.Connection;
                	myCommand.CommandType = System.Data.CommandType.StoredProcedure;
                	myCommand.Parameters.AddWithValue("@Id", id);
			    	myCommand.Parameters.AddWithValue("@LastUpdate", e);
			    	Connection.Open();
                	var flag = myCommand.ExecuteScalar() as long?;
                return Convert.ToInt64(flag);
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
        /// UmwandlungAnById
        /// </summary>
                public long UmwandlungAnById(long id, long e)
                {
                        try
                        {
                                SqlCommand myCommand = new SqlCommand();
                                // UmwandlungAnById repeats UmwandlungRById with only the procedure
                                // name changed, so a change to the pattern has to be made in all
                                // three whole-record conversions.
                                myCommand.CommandText = "RechnungenUmwandelnAn";
                                myCommand.Connection = this.Connection;
                                myCommand.CommandType = System.Data.CommandType.StoredProcedure;
                                myCommand.Parameters.AddWithValue("@Id", id);
                        myCommand.Parameters.AddWithValue("@LastUpdate", e);
                        Connection.Open();
                                var flag = myCommand.ExecuteScalar() as long?;
                                return Convert.ToInt64(flag);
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
        /// UmwandlungAuById
        /// </summary>
                public long UmwandlungAuById(long id, long e)
                {
                        try
                        {
                                SqlCommand myCommand = new SqlCommand();
                                // Same pattern again, calling the Au procedure; the return value
                                // follows the same bigint-or-0 rule.
                                myCommand.CommandText = "RechnungenUmwandelnAu";
                                myCommand.Connection = this.Connection;
                                myCommand.CommandType = System.Data.CommandType.StoredProcedure;
                                myCommand.Parameters.AddWithValue("@Id", id);
                        myCommand.Parameters.AddWithValue("@LastUpdate", e);
                        Connection.Open();
                                var flag = myCommand.ExecuteScalar() as long?;
                                return Convert.ToInt64(flag);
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
		/// UmwandlungByDetailsL
		/// </summary>
		public long UmwandlungByDetailsL(long id, long e, long nr)
      		{
            	try
            	{
                	SqlCommand myCommand = new SqlCommand();
                	myCommand.CommandText = "RechnungenUmwandelnDetailsL";
                	myCommand.Connection = this.Connection;
                	myCommand.CommandType = System.Data.CommandType.StoredProcedure;
                	myCommand.Parameters.AddWithValue("@Id", id);
                	// In the detail conversions e is bound as @n and nr as @nr, instead of
                	// @LastUpdate as in the whole-record conversions.
                	myCommand.Parameters.AddWithValue("@n", e);
                	myCommand.Parameters.AddWithValue("@nr", nr);
			    	Connection.Open();
                	var flag = myCommand.ExecuteScalar() as long?; 
                
                return Convert.ToInt64(flag);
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
		/// UmwandlungByDetailsAn
		/// </summary>
		public long UmwandlungByDetailsAn(long id, long e, long nr)
      		{
            	try
            	{
                	SqlCommand myCommand = new SqlCommand();
                	// Same inputs and return rule as UmwandlungByDetailsL, calling the DetailsAn
                	// procedure.
                	myCommand.CommandText = "RechnungenUmwandelnDetailsAn";
                	myCommand.Connection = this.Connection;
                	myCommand.CommandType = System.Data.CommandType.StoredProcedure;
                	myCommand.Parameters.AddWithValue("@Id", id);
                	myCommand.Parameters.AddWithValue("@n", e);
                	myCommand.Parameters.AddWithValue("@nr", nr);
			    	Connection.Open();
                	var flag = myCommand.ExecuteScalar() as long?; 
                
                return Convert.ToInt64(flag);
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
		/// UmwandlungByDetailsAu
		/// </summary>
		public long UmwandlungByDetailsAu(long id, long e, long nr)
      		{
            	try
            	{
                	SqlCommand myCommand = new SqlCommand();
                	// Same inputs and return rule as UmwandlungByDetailsL, calling the DetailsAu
                	// procedure.
                	myCommand.CommandText = "RechnungenUmwandelnDetailsAu";
                	myCommand.Connection = this.Connection;
                	myCommand.CommandType = System.Data.CommandType.StoredProcedure;
                	myCommand.Parameters.AddWithValue("@Id", id);
                	myCommand.Parameters.AddWithValue("@n", e);
                	myCommand.Parameters.AddWithValue("@nr", nr);
			    	Connection.Open();
                	var flag = myCommand.ExecuteScalar() as long?; 
                
                return Convert.ToInt64(flag);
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
		/// Delete a table item
		/// </summary>
		public bool DeleteById ( long id )
		{
            		SqlCommand cmd = new SqlCommand();
			// Only @Id is sent, with no LastUpdate value as in the article deletes. Success again
			// means exactly an int 0 returned by BestellungDelete.
			cmd.CommandText = "BestellungDelete";
			cmd.Connection=this.Connection;
			cmd.CommandType=System.Data.CommandType.StoredProcedure;
			cmd.Parameters.AddWithValue("@Id",id);
			try
			{
				Connection.Open();
				int? Flag = cmd.ExecuteScalar() as int?;
				if (Flag == 0)
				{
					return true;
				}
				return false;
				
			}
			catch (Exception )
			{
				// einfaches verhalten
				return false;
			}
			finally 
			{
				// Closes the connection on every path, including the early returns and the catch.
				Connection.Close();
			}
		}
        		#endregion
	}
}
