using System;
using System.Data;
using System.Data.SqlClient;
using TeldaTec.Db.Properties;

namespace TeldaTec.Db
{
    /// <summary>
    /// Class for the user database (ConnectionStringUser): Firma, Benutzer, Reports and the
    /// user settings. Everything here runs on connectionUser, not on the base Connection.
    /// </summary>
    public class TabUser : BaseDataTable
    {
        public TabUser(string tableName)
            : base(tableName)
        {
        }

        /// <summary>
        /// The connection to the user database, created on first access and then reused.
        /// </summary>
        private SqlConnection UserConnection
        {
            get
            {
                if (connectionUser == null)
                    connectionUser = new SqlConnection(Settings.Default.ConnectionStringUser);
                return connectionUser;
            }
        }

        #region Firma
        /// <summary>
        /// Get Firma details by Id and Sachbearbeiter
        /// </summary>
        public DataTable Selectdetails(long id, int sa)
        {
            SqlCommand cmd = new SqlCommand();
            cmd.CommandText = "FirmaSelectdetails";
            cmd.Parameters.Add("@Id", SqlDbType.BigInt);
            cmd.Parameters["@Id"].Value = id;
            cmd.Parameters.Add("@sa", SqlDbType.Int);
            cmd.Parameters["@sa"].Value = sa;
            return SelectToDatabaseuser(cmd);
        }

        /// <summary>
        /// Get all Firma details by Id
        /// </summary>
        public DataTable Selectdetailsall(long id)
        {
            SqlCommand cmd = new SqlCommand();
            cmd.CommandText = "FirmaSelectdetailsall";
            cmd.Parameters.Add("@Id", SqlDbType.BigInt);
            cmd.Parameters["@Id"].Value = id;
            return SelectToDatabaseuser(cmd);
        }

        /// <summary>
        /// Get Firma overview
        /// </summary>
        public DataTable FirmaSelect()
        {
            SqlCommand cmd = new SqlCommand();
            cmd.CommandText = "FirmaSelect";
            return SelectToDatabaseuser(cmd);
        }

        /// <summary>
        /// Get Firma kassa by Id
        /// </summary>
        public DataTable FirmakassaSelect(long id)
        {
            SqlCommand cmd = new SqlCommand();
            cmd.CommandText = "FirmakassaSelect";
            cmd.Parameters.Add("@Id", SqlDbType.BigInt);
            cmd.Parameters["@Id"].Value = id;
            return SelectToDatabaseuser(cmd);
        }

        /// <summary>
        /// Get Firma usertable by Id
        /// </summary>
        public DataTable usertable(string id)
        {
            SqlCommand cmd = new SqlCommand();
            cmd.CommandText = "Firmausertable";
            cmd.Parameters.Add("@Id", SqlDbType.NVarChar);
            cmd.Parameters["@Id"].Value = id;
            return SelectToDatabaseuser(cmd);
        }

        /// <summary>
        /// Get Firma time overview by Id
        /// </summary>
        public DataTable FirmaSelecttime(long id)
        {
            SqlCommand cmd = new SqlCommand();
            cmd.CommandText = "FirmaSelecttime";
            cmd.Parameters.Add("@Id", SqlDbType.BigInt);
            cmd.Parameters["@Id"].Value = id;
            return SelectToDatabaseuser(cmd);
        }
        #endregion

        #region Benutzer
        /// <summary>
        /// Get Bank (bic) by BLZ
        /// </summary>
        public DataTable SelectByBic(string name)
        {
            SqlCommand cmd = new SqlCommand();
            cmd.CommandText = "BenutzerSelectByBic";
            cmd.Parameters.Add("@blz", SqlDbType.NVarChar);
            cmd.Parameters["@blz"].Value = name;
            return SelectToDatabaseuser(cmd);
        }

        /// <summary>
        /// Get Benutzer by Name
        /// </summary>
        public DataTable SelectByName(string name)
        {
            SqlCommand cmd = new SqlCommand();
            cmd.CommandText = "BenutzerSelectByName";
            cmd.Parameters.Add("@Name", SqlDbType.NVarChar);
            cmd.Parameters["@Name"].Value = name;
            return SelectToDatabaseuser(cmd);
        }

        /// <summary>
        /// Get Benutzer table by Name
        /// </summary>
        public DataTable SelectBytable(string name)
        {
            SqlCommand cmd = new SqlCommand();
            cmd.CommandText = "BenutzerSelectBytable";
            cmd.Parameters.Add("@Name", SqlDbType.NVarChar);
            cmd.Parameters["@Name"].Value = name;
            return SelectToDatabaseuser(cmd);
        }

        /// <summary>
        /// Get Benutzer jahr
        /// </summary>
        public DataTable SelectByNamejahr()
        {
            SqlCommand cmd = new SqlCommand();
            cmd.CommandText = "BenutzerSelectByNamejahr";
            return SelectToDatabaseuser(cmd);
        }

        /// <summary>
        /// Get Benutzer by filter
        /// </summary>
        public DataTable SelectByNamefilter(string name)
        {
            SqlCommand cmd = new SqlCommand();
            cmd.CommandText = "BenutzerSelectByNamefilter";
            cmd.Parameters.Add("@Name", SqlDbType.NVarChar);
            cmd.Parameters["@Name"].Value = name;
            return SelectToDatabaseuser(cmd);
        }

        /// <summary>
        /// Get Ort by Plz
        /// </summary>
        public DataTable SelectByNameplz(string name)
        {
            SqlCommand cmd = new SqlCommand();
            cmd.CommandText = "BenutzerSelectByNameplz";
            cmd.Parameters.Add("@plz", SqlDbType.NVarChar);
            cmd.Parameters["@plz"].Value = name;
            return SelectToDatabaseuser(cmd);
        }

        /// <summary>
        /// Get Ortschaft by Plz
        /// </summary>
        public DataTable SelectByNameplz1(string name)
        {
            SqlCommand cmd = new SqlCommand();
            cmd.CommandText = "BenutzerSelectByNameplz1";
            cmd.Parameters.Add("@plz", SqlDbType.NVarChar);
            cmd.Parameters["@plz"].Value = name;
            return SelectToDatabaseuser(cmd);
        }
        #endregion

        #region Reports
        /// <summary>
        /// Get Reports by Art
        /// </summary>
        public DataTable ReportsSelect(int z)
        {
            SqlCommand cmd = new SqlCommand();
            cmd.CommandText = "ReportsSelect";
            cmd.Parameters.Add("@Art", SqlDbType.Int);
            cmd.Parameters["@Art"].Value = z;
            return SelectToDatabaseuser(cmd);
        }

        /// <summary>
        /// Insert Report file
        /// </summary>
        public long InsertReport(string p, byte[] imageSampleData)
        {
            SqlCommand cmd = new SqlCommand();
            cmd.CommandText = "ReportInsert";
            cmd.Connection = UserConnection;
            cmd.CommandType = CommandType.StoredProcedure;
            cmd.Parameters.AddWithValue("@Pfad", p);
            cmd.Parameters.AddWithValue("@image", imageSampleData);
            try
            {
                cmd.Connection.Open();
                long nr = Convert.ToInt64(cmd.ExecuteScalar());
                return nr > 0 ? nr : 0;
            }
            finally
            {
                cmd.Connection.Close();
            }
        }

        /// <summary>
        /// Load Report file as bytes
        /// </summary>
        public byte[] reportladenr(string s)
        {
            SqlCommand cmd = new SqlCommand();
            cmd.CommandText = "Reportladenr";
            cmd.Connection = UserConnection;
            cmd.CommandType = CommandType.StoredProcedure;
            cmd.Parameters.Add("@text", SqlDbType.Text);
            cmd.Parameters["@text"].Value = s;
            try
            {
                cmd.Connection.Open();
                return cmd.ExecuteScalar() as byte[];
            }
            finally
            {
                cmd.Connection.Close();
            }
        }

        /// <summary>
        /// Load Report file as text
        /// </summary>
        public string reportladen(string s)
        {
            SqlCommand cmd = new SqlCommand();
            cmd.CommandText = "Reportladen";
            cmd.Connection = UserConnection;
            cmd.CommandType = CommandType.StoredProcedure;
            cmd.Parameters.Add("@text", SqlDbType.Text);
            cmd.Parameters["@text"].Value = s;
            try
            {
                cmd.Connection.Open();
                return Convert.ToString(cmd.ExecuteScalar());
            }
            finally
            {
                cmd.Connection.Close();
            }
        }
        #endregion

        #region Einstellungen
        /// <summary>
        /// Insert or Update Einstellungen of the user database
        /// </summary>
        public bool InsUpd(string schluessel, string valueString, float? valueZahl,
             bool? valueBool, byte[] valueImage)
        {
            SqlCommand cmd = new SqlCommand();
            cmd.CommandText = "EinstellungenInsUpd";
            cmd.Connection = UserConnection;
            cmd.CommandType = CommandType.StoredProcedure;
            cmd.Parameters.AddWithValue("@Schluessel", schluessel);
            cmd.Parameters.Add("@ValueString", SqlDbType.NVarChar).Value = (object)valueString ?? DBNull.Value;
            cmd.Parameters.Add("@ValueZahl", SqlDbType.Decimal).Value = (object)valueZahl ?? DBNull.Value;
            cmd.Parameters.Add("@ValueBool", SqlDbType.Bit).Value = (object)valueBool ?? DBNull.Value;
            cmd.Parameters.Add("@ValueImage", SqlDbType.Image).Value = (object)valueImage ?? DBNull.Value;
            try
            {
                cmd.Connection.Open();
                return Convert.ToInt64(cmd.ExecuteScalar()) > 0;
            }
            catch (SqlException e)
            {
                Console.WriteLine("Insert: EinstellungenInsUpd" + schluessel + ", " + valueString + ", " + e.Message);
                throw;
            }
            finally
            {
                cmd.Connection.Close();
            }
        }
        #endregion

        #region SQL
        /// <summary>
        /// Run the given SQL text on the user database
        /// </summary>
        public bool SQLDirekt(string sql)
        {
            SqlCommand cmd = new SqlCommand();
            cmd.CommandText = sql;
            cmd.Connection = UserConnection;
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
        /// Run the given SQL text on the user database and return the first value as text
        /// </summary>
        public string SQLDirektstring(string sql)
        {
            SqlCommand cmd = new SqlCommand();
            cmd.CommandText = sql;
            cmd.Connection = UserConnection;
            cmd.CommandType = CommandType.Text;
            try
            {
                cmd.Connection.Open();
                return Convert.ToString(cmd.ExecuteScalar());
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
        /// Run the given SQL query on the user database
        /// </summary>
        public DataTable Abfrageusertable(string sql)
        {
            SqlCommand cmd = new SqlCommand();
            cmd.CommandText = sql;
            cmd.Connection = UserConnection;
            cmd.CommandType = CommandType.Text;
            SqlDataAdapter da = new SqlDataAdapter(cmd);
            DataTable table = new DataTable(tableName);
            try
            {
                da.Fill(table);
                SetPrimaryKey(table);
                return table;
            }
            finally
            {
                cmd.Connection.Close();
            }
        }

        /// <summary>
        /// Set Benutzer: run the given SQL text on the user database
        /// </summary>
        public bool Setbenutzer(string sql)
        {
            return SQLDirekt(sql);
        }
        #endregion
    }
}
