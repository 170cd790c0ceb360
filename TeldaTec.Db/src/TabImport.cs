/*
 * Calls import-related stored procedures and returns each result as a DataTable from the inherited
 * SelectToDatabase. ImportSelectId and ImportSelectIdDetails are plain id lookups. verrech and
 * verrechmlp send a long list of booking values to lfl_verRechnung and lfl_verRechnung_MLP. Each
 * argument is assigned to a named, typed parameter, and SqlClient converts the given value to that
 * type when the command runs.
 */
using System;
using System.Data;
using System.Data.SqlClient;

namespace TeldaTec.Db
{
    public class TabImport : BaseDataTable
    {
        public TabImport(string tableName)
            : base(tableName)
        { }

        public DataTable ImportSelectIdDetails(long id)
        {
            SqlCommand sql = new SqlCommand();
            sql.CommandText = "ImportSelectIdDetails";
            sql.Parameters.Add("@Id", SqlDbType.BigInt);
            sql.Parameters["@Id"].Value = id;

            return SelectToDatabase(sql);
        }

        public DataTable verrechmlp(string lfbis, float menge, float betrag, int steuer, string text, int sb, long art, string d, int r, float ar, float vor,int s)
        {
            SqlCommand sql = new SqlCommand();
            sql.CommandText = "lfl_verRechnung_MLP";
            sql.Parameters.Add("@lfbis", SqlDbType.BigInt);
            sql.Parameters["@lfbis"].Value = lfbis;

            sql.Parameters.Add("@menge", SqlDbType.Float);
            sql.Parameters["@menge"].Value = menge;

            sql.Parameters.Add("@betrag", SqlDbType.Float);
            sql.Parameters["@betrag"].Value = betrag;

            sql.Parameters.Add("@steuer", SqlDbType.Int);
            sql.Parameters["@steuer"].Value = steuer;

            sql.Parameters.Add("@text", SqlDbType.NText);
            sql.Parameters["@text"].Value = text;

            sql.Parameters.Add("@sb", SqlDbType.Int);
            sql.Parameters["@sb"].Value = sb;

            sql.Parameters.Add("@art", SqlDbType.BigInt);
            sql.Parameters["@art"].Value = art;

            sql.Parameters.Add("@datum", SqlDbType.DateTime);
            sql.Parameters["@datum"].Value = d;

            sql.Parameters.Add("@r", SqlDbType.Int);
            sql.Parameters["@r"].Value = r;

            sql.Parameters.Add("@betragland", SqlDbType.Float);
            sql.Parameters["@betragland"].Value = ar;

            sql.Parameters.Add("@vorw", SqlDbType.Float);
            sql.Parameters["@vorw"].Value = vor;

            sql.Parameters.Add("@sart", SqlDbType.Int);
            sql.Parameters["@sart"].Value = s;


            return SelectToDatabase(sql);
        }

        public DataTable verrech(string lfbis, float menge, float betrag, int steuer, string text, int sb, long art,string d,int r,float ar,string vor)
        {
            SqlCommand sql = new SqlCommand();
            sql.CommandText = "lfl_verRechnung";
            sql.Parameters.Add("@lfbis", SqlDbType.BigInt);
            sql.Parameters["@lfbis"].Value = lfbis;

            sql.Parameters.Add("@menge", SqlDbType.Float);
            sql.Parameters["@menge"].Value = menge;

            sql.Parameters.Add("@betrag", SqlDbType.Float);
            sql.Parameters["@betrag"].Value = betrag;

            sql.Parameters.Add("@steuer", SqlDbType.Int);
            sql.Parameters["@steuer"].Value = steuer;

            sql.Parameters.Add("@text", SqlDbType.NText);
            sql.Parameters["@text"].Value = text;

            sql.Parameters.Add("@sb", SqlDbType.Int);
            sql.Parameters["@sb"].Value = sb;

            sql.Parameters.Add("@art", SqlDbType.BigInt);
            sql.Parameters["@art"].Value = art;

            sql.Parameters.Add("@datum", SqlDbType.DateTime);
            sql.Parameters["@datum"].Value = d;

            sql.Parameters.Add("@r", SqlDbType.Int);
            sql.Parameters["@r"].Value = r;

            sql.Parameters.Add("@betragland", SqlDbType.Float);
            sql.Parameters["@betragland"].Value = ar;

            sql.Parameters.Add("@vorw", SqlDbType.NText);
            sql.Parameters["@vorw"].Value = vor;

            return SelectToDatabase(sql);
        }

        public DataTable ImportSelectId(int art, long id)
        {
            SqlCommand sql = new SqlCommand();
            sql.CommandText = "ImportSelectId";
            sql.Parameters.Add("@Art", SqlDbType.Int);
            sql.Parameters["@Art"].Value = art;
            sql.Parameters.Add("@Id", SqlDbType.BigInt);
            sql.Parameters["@Id"].Value = id;

            return SelectToDatabase(sql);
        }
    }
}
