/*
 * Collects assorted read-only stored procedure calls, including lookups by type, branch and staff
 * lists, time bookings, terminal and map data, and status, device and factor tables. Every method
 * builds a fresh SqlCommand, adds typed parameters by name, sets their values through the
 * Parameters indexer and returns what the inherited SelectToDatabase produces. Parameters declared
 * as SqlDbType.Date carry only the date part of a DateTime. TimePrintById uses DateTime
 * parameters, which keep the time of day.
 */
using System;
using System.Data;
using System.Data.SqlClient;

namespace TeldaTec.Db
{
    public class TabBezeichnung : BaseDataTable
    {
        public TabBezeichnung(string tableName)
            : base(tableName)
        { }

        public DataTable Selecth(string h)
        {
            SqlCommand sql = new SqlCommand();
            sql.CommandText = "BezeichnungSelectInfoh";
            sql.Parameters.Add("@Art", SqlDbType.Text);
            sql.Parameters["@Art"].Value = h;

            return SelectToDatabase(sql);
        }

        public DataTable Select(Int16 r)
        {
            SqlCommand sql = new SqlCommand();
            sql.CommandText = "BezeichnungSelectInfo";
            sql.Parameters.Add("@Art", SqlDbType.SmallInt);
            sql.Parameters["@Art"].Value = r;

            return SelectToDatabase(sql);
        }

        public DataTable filiSelect(int r)
        {
            SqlCommand sql = new SqlCommand();
            sql.CommandText = "Filiale";
            sql.Parameters.Add("@firmaid", SqlDbType.Int);
            sql.Parameters["@firmaid"].Value = r;

            return SelectToDatabase(sql);
        }

        public DataTable Mitarbeiter(int monat, int jahr, int filialleid, int r, DateTime d1, DateTime d2, long g)
        {
            SqlCommand sql = new SqlCommand();
            sql.CommandText = "Selectpersonneu";

            sql.Parameters.Add("@monat", SqlDbType.Int);
            sql.Parameters["@monat"].Value = monat;

            sql.Parameters.Add("@jahr", SqlDbType.Int);
            sql.Parameters["@jahr"].Value = jahr;

            sql.Parameters.Add("@filialleid", SqlDbType.Int);
            sql.Parameters["@filialleid"].Value = filialleid;

            sql.Parameters.Add("@firmaid", SqlDbType.Int);
            sql.Parameters["@firmaid"].Value = r;

            sql.Parameters.Add("@datu", SqlDbType.Date);
            sql.Parameters["@datu"].Value = d1;

            sql.Parameters.Add("@datu2", SqlDbType.Date);
            sql.Parameters["@datu2"].Value = d2;

            sql.Parameters.Add("@mitid", SqlDbType.Int);
            sql.Parameters["@mitid"].Value = g;

            return SelectToDatabase(sql);
        }

        public DataTable Terminal(DateTime d, long id)
        {
            SqlCommand sql = new SqlCommand();
            sql.CommandText = "Terminalzeit";
            sql.Parameters.Add("@id", SqlDbType.BigInt);
            sql.Parameters["@id"].Value = id;

            sql.Parameters.Add("@datu2", SqlDbType.Date);
            sql.Parameters["@datu2"].Value = d;

            return SelectToDatabase(sql);
        }

        public DataTable googlemaps(DateTime d, DateTime d2, long id)
        {
            SqlCommand sql = new SqlCommand();
            sql.CommandText = "Googlemaps";
            sql.Parameters.Add("@id", SqlDbType.BigInt);
            sql.Parameters["@id"].Value = id;

            sql.Parameters.Add("@d", SqlDbType.Date);
            sql.Parameters["@d"].Value = d;

            sql.Parameters.Add("@d2", SqlDbType.Date);
            sql.Parameters["@d2"].Value = d2;

            return SelectToDatabase(sql);
        }

        /// <summary>
        /// Lists staff for one firmaid and filialleid pair through Selectpersonover.
        /// </summary>
        public DataTable Mitarbeiterover(int firmaid, int filialleid)
        {
            SqlCommand sql = new SqlCommand();
            sql.CommandText = "Selectpersonover";
            sql.Parameters.Add("@firmaid", SqlDbType.Int);
            sql.Parameters["@firmaid"].Value = firmaid;

            sql.Parameters.Add("@filialleid", SqlDbType.Int);
            sql.Parameters["@filialleid"].Value = filialleid;

            return SelectToDatabase(sql);
        }

        public DataTable Selectmonat(long personid, DateTime d1, DateTime d2, int art)
        {
            SqlCommand sql = new SqlCommand();
            sql.CommandText = "Selectmonatneu";
            sql.Parameters.Add("@KundenId", SqlDbType.BigInt);
            sql.Parameters["@KundenId"].Value = personid;
           
            sql.Parameters.Add("@datu", SqlDbType.Date);
            sql.Parameters["@datu"].Value = d1;

            sql.Parameters.Add("@datu2", SqlDbType.Date);
            sql.Parameters["@datu2"].Value = d2;

            sql.Parameters.Add("@art", SqlDbType.Int);
            sql.Parameters["@art"].Value = art;

            return SelectToDatabase(sql);
        }

        public DataTable Selecttag(long id)
        {
            SqlCommand sql = new SqlCommand();
            sql.CommandText = "Selecttag";
            sql.Parameters.Add("@Id", SqlDbType.BigInt);
            sql.Parameters["@Id"].Value = id;

            return SelectToDatabase(sql);
        }

        public DataTable Selectursuch(long id)
        {
            SqlCommand sql = new SqlCommand();
            sql.CommandText = "Selecttimeurlaub";
            sql.Parameters.Add("@BuchungsId", SqlDbType.BigInt);
            sql.Parameters["@BuchungsId"].Value = id;

            return SelectToDatabase(sql);
        }

        public DataTable Selecttagpruf(long id)
        {
            SqlCommand sql = new SqlCommand();
            sql.CommandText = "Buchungstagprufen";
            sql.Parameters.Add("@BuchungId", SqlDbType.BigInt);
            sql.Parameters["@BuchungId"].Value = id;

            return SelectToDatabase(sql);
        }

        public DataTable Selecttag(long personid, DateTime d1)
        {
            SqlCommand sql = new SqlCommand();
            sql.CommandText = "Selecttag";
            sql.Parameters.Add("@KundenId", SqlDbType.BigInt);
            sql.Parameters["@KundenId"].Value = personid;

            sql.Parameters.Add("@datu", SqlDbType.Date);
            sql.Parameters["@datu"].Value = d1;

            return SelectToDatabase(sql);
        }

        public DataTable TimePrintById(long id, DateTime d1, DateTime d2, string rep)
        {
            SqlCommand sql = new SqlCommand();
            sql.CommandText = rep;
            sql.Parameters.Add("@KundenId", SqlDbType.BigInt);
            sql.Parameters["@KundenId"].Value = id;

            sql.Parameters.Add("@datu", SqlDbType.DateTime);
            sql.Parameters["@datu"].Value = d1;

            sql.Parameters.Add("@datu2", SqlDbType.DateTime);
            sql.Parameters["@datu2"].Value = d2;

            return SelectToDatabase(sql);
        }

        public DataTable Selectstatus(int z)
        {
            SqlCommand sql = new SqlCommand();
            sql.CommandText = "selectstatus";
            sql.Parameters.Add("@Id", SqlDbType.Int);
            sql.Parameters["@Id"].Value = z;

            return SelectToDatabase(sql);
        }

        /// <summary>
        /// Takes no parameters and returns the selectazeit result as given.
        /// </summary>
        public DataTable SelectAZeit()
        {
            SqlCommand sql = new SqlCommand();
            sql.CommandText = "selectazeit";
            return SelectToDatabase(sql);
        }

        public DataTable Selectdevice(int id)
        {
            SqlCommand sql = new SqlCommand();
            sql.CommandText = "Selectdevice";
            sql.Parameters.Add("@Id", SqlDbType.Int);
            sql.Parameters["@Id"].Value = id;

            return SelectToDatabase(sql);
        }

        /// <summary>
        /// Parameterless call to Selectfaktor.
        /// </summary>
        public DataTable Selectfaktor()
        {
            SqlCommand sql = new SqlCommand();
            sql.CommandText = "Selectfaktor";

            return SelectToDatabase(sql);
        }

        public DataTable Selectperson(int m, Int16 jahr, Int16 f, Int16 firma)
        {
            SqlCommand sql = new SqlCommand();
            sql.CommandText = "Selectperson";

            sql.Parameters.Add("@monat", SqlDbType.Int);
            sql.Parameters["@monat"].Value = m;

            sql.Parameters.Add("@jahr", SqlDbType.Int);
            sql.Parameters["@jahr"].Value = jahr;

            sql.Parameters.Add("@filialleid", SqlDbType.Int);
            sql.Parameters["@filialleid"].Value = f;

            sql.Parameters.Add("@firmaid", SqlDbType.Int);
            sql.Parameters["@firmaid"].Value = firma;

            return SelectToDatabase(sql);
        }

    }
}
