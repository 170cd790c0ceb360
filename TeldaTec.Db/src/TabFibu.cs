/*
 * Gathers the bookkeeping queries and commands. Most methods build a SqlCommand with a procedure
 * name and AddWithValue parameters and return the DataTable from the inherited SelectToDatabase.
 * DeleteById, fibukontokopieren and fibukontoloschen instead bind the command to the inherited
 * Connection, open it, read one scalar and close it in finally, so the connection must be closed
 * when they are called. AddWithValue infers each parameter type from the .NET type of its
 * argument: strings go as NVarChar, int as Int, long as BigInt and float as Real.
 */
namespace TeldaTec.Db
{
    using System;
    using System.Data.SqlClient;

    public class TabFibu : BaseDataTable
    {
        public TabFibu(string tableName)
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
        /// Deletes an article row guarded by lastUpdate. It returns true only when the first column
        /// of the first row is the int 0. Any other value, a null or non-int result, or any
        /// exception (which is swallowed here) gives false. finally closes the connection on every
        /// path, including when Open itself fails.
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
            catch (Exception)
            {
                return false;
            }
            finally
            {
                this.Connection.Close();
            }
        }

        public System.Data.DataTable FibuanlagenId(long Id, int j)
        {
            SqlCommand command = new SqlCommand();

            command.CommandText = "FibuanlagenId";
            command.Parameters.AddWithValue("@Id", Id);
            command.Parameters.AddWithValue("@Jahr", j);


            return this.SelectToDatabase(command);
        }

        public System.Data.DataTable Fibukassaab(int j, string a, float b, int be, int art)
        {
            SqlCommand command = new SqlCommand();

            command.CommandText = "KassaTagesabschlus";
            command.Parameters.AddWithValue("@Id", j);
            command.Parameters.AddWithValue("@Datum", a);
            command.Parameters.AddWithValue("@kassastand", b);
            command.Parameters.AddWithValue("@Bedienerid", be);
            command.Parameters.AddWithValue("@art", art);
            return this.SelectToDatabase(command);
        }

        public System.Data.DataTable Fibubuchungselectoverview(string j, string a, int art)
        {
            // Maps the booking kind to one letter. Only the exact text "Dialogbuchung" gives "D";
            // any other text gives "S", including null or a different case such as
            // "dialogbuchung".
            if (a == "Dialogbuchung")
                a = "D";
            else
                a = "S";
            SqlCommand command = new SqlCommand();

            command.CommandText = "Fibubuchungselectoverview";
            command.Parameters.AddWithValue("@Jahr", j);
            command.Parameters.AddWithValue("@Art", a);
            command.Parameters.AddWithValue("@Buchungsart", art);

            return this.SelectToDatabase(command);
        }

        /// <summary>
        /// The two bounds d and d2 are passed as NVarChar text, with no conversion here.
        /// </summary>
        public System.Data.DataTable FibuU30(string d,string d2)
        {
            SqlCommand command = new SqlCommand();

            command.CommandText = "fibuU30";
            command.Parameters.AddWithValue("@d", d);
            command.Parameters.AddWithValue("@d2", d2);

            return this.SelectToDatabase(command);
        }

        public System.Data.DataTable Fibubuchungid(long id)
        {
            SqlCommand command = new SqlCommand();

            command.CommandText = "Fibubuchungselectid";
            command.Parameters.AddWithValue("@Id", id);

            return this.SelectToDatabase(command);
        }

         public System.Data.DataTable Fibuanlagenoverview(string Art)
        {
            SqlCommand command = new SqlCommand();

            command.CommandText = "Fibuanlagenoverview";
            command.Parameters.AddWithValue("@art", Art);

            return this.SelectToDatabase(command);
        }

         public System.Data.DataTable fibubuchungsart(int k, int jahr)
         {
             SqlCommand command = new SqlCommand();

             command.CommandText = "fibubuchungsart";
             command.Parameters.AddWithValue("@art", k);
             command.Parameters.AddWithValue("@jahr", jahr);
             return this.SelectToDatabase(command);
         }

        /// <summary>
        /// Account k and kind a go as NVarChar, and year ja goes as Int.
        /// </summary>
        public System.Data.DataTable fibukonto(string k, string a, int ja)
        {
            SqlCommand command = new SqlCommand();

            command.CommandText = "Fibukontosuche";
            command.Parameters.AddWithValue("@Konto", k);
            command.Parameters.AddWithValue("@art", a);
            command.Parameters.AddWithValue("@jahr", ja);
            return this.SelectToDatabase(command);
        }

        public System.Data.DataTable fibubetrag(string d, string dd)
        {
            SqlCommand command = new SqlCommand();

            command.CommandText = "fibubetrag";
            command.Parameters.AddWithValue("@d", d);
            command.Parameters.AddWithValue("@dd", dd);
            return this.SelectToDatabase(command);
        }
        /// <summary>
        /// Runs fibukontokopieren for Id and year j and returns its scalar as a long. Only a bigint
        /// result survives the "as long?" cast. An int, decimal, DBNull or empty result becomes
        /// null, and Convert.ToInt64(null) turns that into 0. So bigint 42 gives 42, but int 42
        /// gives 0. A SqlException also yields 0; other exceptions propagate after finally closes
        /// the connection.
        /// </summary>
        public long  fibukontokopieren(long Id, int j)
        {
            try
            {
                SqlCommand command = new SqlCommand();

                command.CommandText = "fibukontokopieren";
                command.Connection = this.Connection;
                command.CommandType = System.Data.CommandType.StoredProcedure;

                command.Parameters.AddWithValue("@Id", Id);
                command.Parameters.AddWithValue("@j", j);

                this.Connection.Open();
                long? contentId = command.ExecuteScalar() as long? ;

                return Convert.ToInt64(contentId);
            }
            catch (SqlException )
            {
                return 0;
            }
            finally
            {
                this.Connection.Close();
            }
        }

         public long fibukontoloschen(string nr, int j)
         {
             try
             {
                 SqlCommand command = new SqlCommand();

                 command.CommandText = "fibukontoloschen";
                 command.Connection = this.Connection;
                 command.CommandType = System.Data.CommandType.StoredProcedure;

                 command.Parameters.AddWithValue("@ktonr", nr);
                 command.Parameters.AddWithValue("@j", j);

                 this.Connection.Open();
                 long? contentId = command.ExecuteScalar() as long?;

                 return Convert.ToInt64(contentId);
             }
             catch (SqlException)
             {
                 return 0;
             }
             finally
             {
                 this.Connection.Close();
             }
         }

         public System.Data.DataTable fibubuch(long id,int z)
        {
            SqlCommand command = new SqlCommand();

            command.CommandText = "Fibubuch";
            command.Parameters.AddWithValue("@Id", id);
            command.Parameters.AddWithValue("@art", z);

            return this.SelectToDatabase(command);
        }

        public System.Data.DataTable FibuAnlagendetailsId(long id, int j)
        {
            SqlCommand command = new SqlCommand();

            command.CommandText = "FibuanlagendetailsId";
            command.Parameters.AddWithValue("@Id", id);
            command.Parameters.AddWithValue("@Jahr", j);


            return this.SelectToDatabase(command);
        }

        public System.Data.DataTable fibusoll(int r, long id)
        {
            SqlCommand command = new SqlCommand();

            command.CommandText = "Fibusoll";
            command.Parameters.AddWithValue("@Art", r);
            command.Parameters.AddWithValue("@Id", id);


            return this.SelectToDatabase(command);
        }

        public System.Data.DataTable fiburvs(string jahr,string d1,string d2,int g)
        {
            SqlCommand command = new SqlCommand();

            command.CommandText = "Fibu_RVSubernahme";
            command.Parameters.AddWithValue("@Jahr", jahr);
            command.Parameters.AddWithValue("@d1", d1);
            command.Parameters.AddWithValue("@d2", d2);
            command.Parameters.AddWithValue("@buch", g);


            return this.SelectToDatabase(command);
        }



         public System.Data.DataTable Fibukontos(int j, long k)
         {
             SqlCommand command = new SqlCommand();

             command.CommandText = "Fibukontos";
             command.Parameters.AddWithValue("@Jahr",j );
             command.Parameters.AddWithValue("@Konto", k);
             return this.SelectToDatabase(command);
         }

        /// <summary>
        /// No parameters are added, so every row the procedure returns comes back.
        /// </summary>
        public System.Data.DataTable fibujahr()
        {
            SqlCommand command = new SqlCommand();

            command.CommandText = "FibuJahr";
            return this.SelectToDatabase(command);
        }

        public System.Data.DataTable fibuop(int j, string k, int art)
        {
            SqlCommand command = new SqlCommand();

            command.CommandText = "FibuOP";
            command.Parameters.AddWithValue("@Jahr", j);
            command.Parameters.AddWithValue("@Konto", k);
            command.Parameters.AddWithValue("@art", art);
            return this.SelectToDatabase(command);
        }

         public System.Data.DataTable fibukontooverview(int a,string s,string art)
         {
             SqlCommand command = new SqlCommand();

             command.CommandText = "Fibukontooverview";
             command.Parameters.AddWithValue("@Jahr", a);
             command.Parameters.AddWithValue("@sql", s);
             command.Parameters.AddWithValue("@art", art);
             return this.SelectToDatabase(command);
         }

        public System.Data.DataTable fibukontosalden(int a, string s, string art,string m)
        {
            SqlCommand command = new SqlCommand();

            command.CommandText = "Fibukontosalden";
            command.Parameters.AddWithValue("@Jahr", a);
            command.Parameters.AddWithValue("@sql", s);
            command.Parameters.AddWithValue("@art", art);
            command.Parameters.AddWithValue("@m",m);
            return this.SelectToDatabase(command);
        }

         public System.Data.DataTable fibusteuer(string s)
         {
             SqlCommand command = new SqlCommand();

             command.CommandText = "Fibusteuer";
             command.Parameters.AddWithValue("@sql", s);
             return this.SelectToDatabase(command);
         }

        public System.Data.DataTable fibuausdef(string s)
         {
             SqlCommand command = new SqlCommand();

             command.CommandText = "Fibuausdef";
             command.Parameters.AddWithValue("@art", s);
             return this.SelectToDatabase(command);
         }

         public System.Data.DataTable FibuKostenstelle(int s)
         {
             SqlCommand command = new SqlCommand();

             command.CommandText = "FibuKostenstelle";
             command.Parameters.AddWithValue("@art", s);
             return this.SelectToDatabase(command);
         }

         /// <summary>
         /// Differs from fibujahr by filtering on the int year s through FibuJahrselect.
         /// </summary>
         public System.Data.DataTable FibuJahr(int s)
         {
             SqlCommand command = new SqlCommand();

             command.CommandText = "FibuJahrselect";
             command.Parameters.AddWithValue("@Jahr", s);
             return this.SelectToDatabase(command);
         }

    }
}
