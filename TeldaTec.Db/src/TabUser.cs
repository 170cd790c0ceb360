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

        /// <summary>
        /// A procedure (CommandType.StoredProcedure) or SQL text (CommandType.Text) on the user database.
        /// </summary>
        private SqlCommand UserCommand(string text, CommandType type)
        {
            SqlCommand cmd = new SqlCommand();
            cmd.CommandText = text;
            cmd.Connection = UserConnection;
            cmd.CommandType = type;
            return cmd;
        }

        /// <summary>
        /// Runs cmd with its connection opened for the call and closed again.
        /// </summary>
        private static T Execute<T>(SqlCommand cmd, Func<SqlCommand, T> run)
        {
            try
            {
                cmd.Connection.Open();
                return run(cmd);
            }
            finally
            {
                cmd.Connection.Close();
            }
        }

        /// <summary>
        /// Selects through a procedure of the user database with one parameter.
        /// </summary>
        private DataTable SelectUser(string procedure, string parameter, SqlDbType type, object value)
        {
            SqlCommand cmd = new SqlCommand();
            cmd.CommandText = procedure;
            cmd.Parameters.Add(parameter, type);
            cmd.Parameters[parameter].Value = value;
            return SelectToDatabaseuser(cmd);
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
            return SelectUser("FirmaSelectdetailsall", "@Id", SqlDbType.BigInt, id);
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
            return SelectUser("FirmakassaSelect", "@Id", SqlDbType.BigInt, id);
        }

        /// <summary>
        /// Get Firma usertable by Id
        /// </summary>
        public DataTable usertable(string id)
        {
            return SelectUser("Firmausertable", "@Id", SqlDbType.NVarChar, id);
        }

        /// <summary>
        /// Get Firma time overview by Id
        /// </summary>
        public DataTable FirmaSelecttime(long id)
        {
            return SelectUser("FirmaSelecttime", "@Id", SqlDbType.BigInt, id);
        }
        #endregion

        #region Benutzer
        /// <summary>
        /// Get Bank (bic) by BLZ
        /// </summary>
        public DataTable SelectByBic(string name)
        {
            return SelectUser("BenutzerSelectByBic", "@blz", SqlDbType.NVarChar, name);
        }

        /// <summary>
        /// Get Benutzer by Name
        /// </summary>
        public DataTable SelectByName(string name)
        {
            return SelectUser("BenutzerSelectByName", "@Name", SqlDbType.NVarChar, name);
        }

        /// <summary>
        /// Get Benutzer table by Name
        /// </summary>
        public DataTable SelectBytable(string name)
        {
            return SelectUser("BenutzerSelectBytable", "@Name", SqlDbType.NVarChar, name);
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
            return SelectUser("BenutzerSelectByNamefilter", "@Name", SqlDbType.NVarChar, name);
        }

        /// <summary>
        /// Get Ort by Plz
        /// </summary>
        public DataTable SelectByNameplz(string name)
        {
            return SelectUser("BenutzerSelectByNameplz", "@plz", SqlDbType.NVarChar, name);
        }

        /// <summary>
        /// Get Ortschaft by Plz
        /// </summary>
        public DataTable SelectByNameplz1(string name)
        {
            return SelectUser("BenutzerSelectByNameplz1", "@plz", SqlDbType.NVarChar, name);
        }
        #endregion

        #region Reports
        /// <summary>
        /// Get Reports by Art
        /// </summary>
        public DataTable ReportsSelect(int z)
        {
            return SelectUser("ReportsSelect", "@Art", SqlDbType.Int, z);
        }

        /// <summary>
        /// Insert Report file
        /// </summary>
        public long InsertReport(string p, byte[] imageSampleData)
        {
            SqlCommand cmd = UserCommand("ReportInsert", CommandType.StoredProcedure);
            cmd.Parameters.AddWithValue("@Pfad", p);
            cmd.Parameters.AddWithValue("@image", imageSampleData);
            long nr = Convert.ToInt64(Execute(cmd, c => c.ExecuteScalar()));
            return nr > 0 ? nr : 0;
        }

        /// <summary>
        /// Load Report file as bytes
        /// </summary>
        public byte[] reportladenr(string s)
        {
            return ReportLaden("Reportladenr", s) as byte[];
        }

        /// <summary>
        /// Load Report file as text
        /// </summary>
        public string reportladen(string s)
        {
            return Convert.ToString(ReportLaden("Reportladen", s));
        }

        /// <summary>
        /// The report file that the procedure finds by the text s.
        /// </summary>
        private object ReportLaden(string procedure, string s)
        {
            SqlCommand cmd = UserCommand(procedure, CommandType.StoredProcedure);
            cmd.Parameters.Add("@text", SqlDbType.Text);
            cmd.Parameters["@text"].Value = s;
            return Execute(cmd, c => c.ExecuteScalar());
        }
        #endregion

        #region Einstellungen
        /// <summary>
        /// Insert or Update Einstellungen of the user database
        /// </summary>
        public bool InsUpd(string schluessel, string valueString, float? valueZahl,
             bool? valueBool, byte[] valueImage)
        {
            SqlCommand cmd = UserCommand("EinstellungenInsUpd", CommandType.StoredProcedure);
            cmd.Parameters.AddWithValue("@Schluessel", schluessel);
            cmd.Parameters.Add("@ValueString", SqlDbType.NVarChar).Value = (object)valueString ?? DBNull.Value;
            cmd.Parameters.Add("@ValueZahl", SqlDbType.Decimal).Value = (object)valueZahl ?? DBNull.Value;
            cmd.Parameters.Add("@ValueBool", SqlDbType.Bit).Value = (object)valueBool ?? DBNull.Value;
            cmd.Parameters.Add("@ValueImage", SqlDbType.Image).Value = (object)valueImage ?? DBNull.Value;
            try
            {
                return Convert.ToInt64(Execute(cmd, c => c.ExecuteScalar())) > 0;
            }
            catch (SqlException e)
            {
                Console.WriteLine("Insert: EinstellungenInsUpd" + schluessel + ", " + valueString + ", " + e.Message);
                throw;
            }
        }
        #endregion

        #region SQL
        /// <summary>
        /// Run the given SQL text on the user database
        /// </summary>
        public bool SQLDirekt(string sql)
        {
            SqlCommand cmd = UserCommand(sql, CommandType.Text);
            try
            {
                Execute(cmd, c => c.ExecuteNonQuery());
                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }

        /// <summary>
        /// Run the given SQL text on the user database and return the first value as text
        /// </summary>
        public string SQLDirektstring(string sql)
        {
            SqlCommand cmd = UserCommand(sql, CommandType.Text);
            try
            {
                return Convert.ToString(Execute(cmd, c => c.ExecuteScalar()));
            }
            catch (SqlException)
            {
                return "";
            }
        }

        /// <summary>
        /// Run the given SQL query on the user database
        /// </summary>
        public DataTable Abfrageusertable(string sql)
        {
            SqlCommand cmd = UserCommand(sql, CommandType.Text);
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
