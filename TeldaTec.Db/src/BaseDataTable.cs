/*
 * Wraps one named database table: it reads rows into DataTables through stored procedures or text
 * commands, and writes changed rows back through procedures named from the table name or a passed
 * prefix plus Insert, Update or Delete. Most select helpers build a SqlCommand and pass it to
 * SelectToDatabase, which binds the shared, lazily created Connection, fills a DataTable named
 * after tableName and sets an Id key. The UpdateTable family walks a table's rows by RowState,
 * calls the matching row method, and collects pre-save copies of rows that failed into an error
 * table, returning null when none failed. Each row method opens its connection, runs
 * ExecuteScalar, accepts or rejects the row's changes based on the scalar, and closes the
 * connection in finally. Because calls share one connection field, calls on one instance must not
 * overlap, and two further connections from settings serve Updatev and the Firma and user paths.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using TeldaTec.Db.Properties;
using Microsoft.Win32;
using System.Diagnostics;
namespace TeldaTec.Db
{
    /// <summary>
    /// Holds the table name, a tick stamp taken at construction and up to three SqlConnections;
    /// Dispose releases only the main Connection.
    /// </summary>
    public class BaseDataTable:IDisposable
    {
        /// <summary>
        /// Name passed to the constructor; every filled DataTable gets it, and Insert, Update,
        /// Delete, InsertFirma and UpdateFirma use it as the prefix of their procedure names.
        /// </summary>
        public string TableName
        {
            get { return tableName; }
        }

        /// <summary>
        /// Ticks of DateTime.Now taken once in the constructor; Insertvst and Updatevst write this
        /// same value into LastUpdate, so every row they save through one instance carries the same
        /// stamp.
        /// </summary>
        public long TimeStamp
        {
            get { return startTime; }
        }

        /// <summary>
        /// Replaced with a new connection built from ConnectionStringUser on each call to
        /// SelectToDatabaseuser, InsertFirma and UpdateFirma.
        /// </summary>
        public SqlConnection connectionUser;
        public string benutz;
        public string Benutz
        {
            get { return benutz; }
            set { benutz = value; }
        }
        /// <summary>
        /// When set, every select helper that checks it sends this name instead of its own
        /// procedure name and adds none of its own parameters.
        /// </summary>
        private string spSelect;
        /// <summary>
        /// Holt und Setzt den Source zum speicher der Stored Procedure select.
        /// </summary>
        public string StoredProcedureSelect
        {
            get
            {
                return spSelect;
            }
            set
            {
                spSelect = value;
            }
        } 
        protected string tableName;
        private Stopwatch stopwatch;
        /// <summary>
        /// Set once in the constructor and exposed read-only through TimeStamp.
        /// </summary>
        private long startTime;
        public SqlConnection connection;

        /// <summary>
        /// Creates the connection from ConnectionStringTxt on first read and returns that same
        /// object on later reads; a caller may supply its own through the setter, and assigning
        /// null makes the next read build a fresh one.
        /// </summary>
        protected SqlConnection Connection
        {
            get
            {
                if (connection == null)
                    connection = new SqlConnection(Settings.Default.ConnectionStringTxt);

                return connection;
            }
            set { connection = value; }
        }

        /// <summary>
        /// Fills a DataSet from Stammzahlerprint on Connection and writes it, schema included, to
        /// Stammzahlerprint.xml in the current working directory, replacing any earlier file. The
        /// finally block is empty, so any database or file error reaches the caller, and true is
        /// the only value ever returned.
        /// </summary>
        public bool SelectToprint(SqlCommand preparedCommand)
        {
            try
            {
                preparedCommand.Connection = Connection;
                SqlCommand cmd = new SqlCommand("Stammzahlerprint", preparedCommand.Connection);
                SqlDataAdapter da = new SqlDataAdapter(cmd);
                DataSet ds = new DataSet();
                // Fill opens the connection when it finds it closed and closes it again afterward,
                // so no explicit Open is needed here.
                da.Fill(ds, "Stammzahlerprint");
                ds.WriteXml("Stammzahlerprint.xml", XmlWriteMode.WriteSchema); 

                return true;
            }
            finally { }
        }
        private SqlConnection connectiontime;
        /// <summary>
        /// Built lazily from ConnectionStringTxttime in the same way as Connection; Updatev is the
        /// only method here that uses it.
        /// </summary>
        protected SqlConnection Connectiontime
        {
            get
            {
                if (connectiontime == null)
                connectiontime = new SqlConnection(Settings.Default.ConnectionStringTxttime);
                return connectiontime;
            }
            set { connectiontime = value; }
        }
        int uq = 0;
        /// <summary>
        /// Takes the tick stamp once, so a long-lived instance keeps writing that same LastUpdate
        /// value from Insertvst and Updatevst.
        /// </summary>
        public BaseDataTable(string tableName)
        {
            this.tableName = tableName;
            stopwatch = Stopwatch.StartNew();
            startTime = DateTime.Now.Ticks;
        }

        #region IDisposable Members

        /// <summary>
        /// This is the implementation of the IDisposable pattern
        /// </summary>
        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Unmanaged resources need to be disposed.
        /// Connection does this.
        /// </summary> 
        protected virtual void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (Connection != null)
                {
                    Connection.Dispose();
                }
            }
        }

        #endregion

        /// <summary>
        /// Makes a 64-bit Id column the primary key and numbers new client rows downward from -1.
        /// Example: three rows added in the client get Ids -1, -2 and -3, which cannot clash with
        /// the positive Ids the database returns; Insert then overwrites each with the value from
        /// the server. A table with no Id column, or with an Id of another type such as Int32, is
        /// left without a key.
        /// </summary>
        protected static void SetPrimaryKey(DataTable table)
        {
            if (table == null)
            {
                throw new ArgumentNullException("table", "Parameter ist null");
            }

            // IndexOf returns -1 for a missing column, so the Id indexer below is only reached
            // when the column exists.
            if (table.Columns.IndexOf("Id") >= 0 &&
                table.Columns["Id"].DataType.FullName == "System.Int64")
            {
                table.PrimaryKey = new DataColumn[] { table.Columns["Id"] };
                table.Columns["Id"].AutoIncrement = true;
                table.Columns["Id"].AutoIncrementSeed = -1;
                table.Columns["Id"].AutoIncrementStep = -1;
            }
        }

        /// <summary>
        /// Runs the prepared command as plain SQL text on Connection and returns a table named
        /// tableName; any error reaches the caller unchanged, and the connection is closed in every
        /// case.
        /// </summary>
        public DataTable SelectToDatabaseSQL(SqlCommand preparedCommand)  
        {
            // The caller's command is rebound to the shared connection on every call, so any
            // connection it carried before is replaced.
            preparedCommand.Connection = Connection;
            preparedCommand.CommandType = CommandType.Text;
            SqlDataAdapter da = new SqlDataAdapter();
            DataTable table = new DataTable(tableName);
            da.SelectCommand = preparedCommand;
            try
            {
                da.Fill(table);
                SetPrimaryKey(table);
                return table;
            }
            catch (Exception) { throw; }
            finally
            {
                Connection.Close();
            }

        }


        /// <summary>
        /// Same as SelectToDatabaseSQL, but the command runs as a stored procedure; errors
        /// propagate to the caller.
        /// </summary>
        public DataTable timeSelectToDatabase(SqlCommand preparedCommand)  
        {
            preparedCommand.Connection = Connection;
            preparedCommand.CommandType = CommandType.StoredProcedure;
            SqlDataAdapter da = new SqlDataAdapter();
            DataTable table = new DataTable(tableName);
            da.SelectCommand = preparedCommand;
            try
            {
                da.Fill(table);
                int start = table.Rows.Count;
                SetPrimaryKey(table);
                return table;
            }
            catch (Exception) { throw; }
            finally
            {
                Connection.Close();
            }

        }
        /// <summary>
        /// Loads the rows of ZeitSelectid for one 64-bit id, with the key set by SetPrimaryKey;
        /// errors reach the caller.
        /// </summary>
        public DataTable ZeitSelect(long id)
        {
            SqlCommand preparedCommand = new SqlCommand();
            // Closing first ensures Fill finds the connection closed, so Fill opens it and closes
            // it again itself.
            Connection.Close();
            preparedCommand.CommandText = "ZeitSelectid";
            preparedCommand.Connection = Connection;
            preparedCommand.CommandType = CommandType.StoredProcedure;
            preparedCommand.Parameters.Add("@id", SqlDbType.BigInt);
            preparedCommand.Parameters["@id"].Value = id;
            SqlDataAdapter da = new SqlDataAdapter();
            DataTable table = new DataTable(tableName);
            da.SelectCommand = preparedCommand;
            try
            {
                da.Fill(table);
                SetPrimaryKey(table);
                return table;
            }
            catch (Exception) { throw; }
            finally
            {
                Connection.Close();
            }



        }
        /// <summary>
        /// Sends the int year as a BigInt parameter to ZeitSelectfeier; the int widens to 64 bits
        /// without loss.
        /// </summary>
        public DataTable ZeitSelectfeier(int jahr)
        {
            SqlCommand preparedCommand = new SqlCommand();
            Connection.Close();
            preparedCommand.CommandText = "ZeitSelectfeier";
            preparedCommand.Connection = Connection;
            preparedCommand.CommandType = CommandType.StoredProcedure;
            preparedCommand.Parameters.Add("@jahr", SqlDbType.BigInt);
            preparedCommand.Parameters["@jahr"].Value = jahr;
            SqlDataAdapter da = new SqlDataAdapter();
            DataTable table = new DataTable(tableName);
            da.SelectCommand = preparedCommand;
            try
            {
                da.Fill(table);
                SetPrimaryKey(table);
                return table;
            }
            catch (Exception) { throw; }
            finally
            {
                Connection.Close();
            }



        }
        /// <summary>
        /// Same pattern as ZeitSelect, for procedure ZeitSelectdetailsid.
        /// </summary>
        public DataTable ZeitSelectdetails(long id)
        {
            SqlCommand preparedCommand = new SqlCommand();
            Connection.Close();
            preparedCommand.CommandText = "ZeitSelectdetailsid";
            preparedCommand.Connection = Connection;
            preparedCommand.CommandType = CommandType.StoredProcedure;
            preparedCommand.Parameters.Add("@id", SqlDbType.BigInt);
            preparedCommand.Parameters["@id"].Value = id;
            SqlDataAdapter da = new SqlDataAdapter();
            DataTable table = new DataTable(tableName);
            da.SelectCommand = preparedCommand;
            try
            {
                da.Fill(table);
                SetPrimaryKey(table);
                return table;
            }
            catch (Exception) { throw; }
            finally
            {
                Connection.Close();
            }



        }


        /// <summary>
        /// Schickt alle Änderungen an einen DataTable an die Datenbank. Es werden nur insert, update und delete unterstützt.
        /// </summary>
        /// <param name="table">Gefüllter DataTable</param>
        /// <returns>Eine Kopie des übergebenen DataTable mit den Rows die beim Speichern einen Fehler erzeugt haben.</returns>
        public DataTable UpdateTablevst(DataTable table,string t,int u)
        {
            // Writes a table's changes through the procedures t+Insert, t+Update and t+Delete, all
            // on Connection. Unlike UpdateTable, an added row is skipped when the most recent
            // added-or-deleted row handled before it was a deleted one, or, before any such row,
            // when u is 9.
            bool result;
            DataRow newRow = null;
            DataTable dtFehler = Utils.CloneTableStructure(table);
            int i = 0;
            // uq carries the skip flag from one loop pass to the next: 9 means the next added row
            // is not inserted. Example with u = 0 and rows Deleted, Added, Added: the delete sets
            // uq to 9; the first added row is left in Added state with result true, and uq returns
            // to 0; the second added row is inserted.
            uq = u;
            try
            {
                // The count is read on every pass because a successful delete removes the row from
                // the table.
                while (i < table.Rows.Count)
                {
                    DataRow row = table.Rows[i];
                    
                    // Only changed rows are copied. newRow keeps the copy of the latest changed
                    // row, and that copy goes into the error table if the write fails.
                    if (row.RowState != DataRowState.Unchanged)
                    {
                        newRow = dtFehler.NewRow();
                        Utils.CopyRow(row, newRow);
                    }

                    result = true;
                    switch (row.RowState)
                    {
                        case DataRowState.Added:
                            // When uq is 9, the insert is skipped and result stays true, so the
                            // row remains in Added state and is not listed as an error.
                            if (uq != 9)
                            result = Insertvst(row, t);
                            i++;
                            // Any added row, inserted or skipped, clears the flag.
                            uq = 0;
                            break;

                        // i stays put. After Deletevst accepts the deletion, the row is gone and
                        // the next row slides into index i. If the delete is rejected, the row
                        // returns to Unchanged, and the default case moves past it on the next
                        // pass.
                        case DataRowState.Deleted:
                            result = Deletevst(row, t);
                            // Marks the next added row to be skipped, whatever the delete
                            // returned.
                            uq = 9;
                            break;

                        case DataRowState.Modified:
                            result = Updatevst(row, t);
                            i++;
                            break;

                        default:
                            i++;
                            break;

                    }
                    // A false result means the procedure did not report success; the pre-save copy
                    // is kept in the error table, and the loop goes on with the next row.
                    if (!result)
                    {
                        dtFehler.Rows.Add(newRow);
                    }
                }
            }
            catch (Exception ex)
            {
                // An exception ends the loop. The copy of the row being saved is added and the
                // exception is rethrown, so rows after it stay unsaved.
                dtFehler.Rows.Add(newRow);
                throw ex;
            }
            // Null rather than an empty table signals that every changed row was saved or skipped.
            if (dtFehler.Rows.Count == 0)
            {
                return null;
            }
            else
            {
                return dtFehler;
            }
        }

        public virtual bool Updatevst(DataRow row,string t)
        {
            if (row == null)
            {
                throw new ArgumentNullException("row", "Übergabe von null");
            }



            string name;
            SqlCommand command = new SqlCommand();
            command.CommandText = t+"Update";
            command.Connection = Connection;
            command.CommandType = CommandType.StoredProcedure;

            // LastUpdate is set before the loop, so the new stamp is what goes into the
            // @LastUpdate parameter.
            row["LastUpdate"] = TimeStamp;
            foreach (DataColumn col in row.Table.Columns)
            {
                // Columns in this list, read-only columns and columns not mapped as elements
                // produce no parameter; a name that appears twice in the list has no extra effect.
                if (col.ColumnName != "AnDatum" && !col.ReadOnly && col.ColumnName != "AnStatusId" && col.ColumnName != "lager" && col.ColumnName != "vk" && col.ColumnName != "ek" && col.ColumnName != "AuDatum" && col.ColumnName != "AuStatusId" && col.ColumnName != "DDatum"
                    && col.ColumnName != "UAuftragId" && col.ColumnName != "LiStatusId" && col.ColumnName != "CreateDate" && col.ColumnName != "gesperrt"&& col.ColumnName != "URechnungId"&& col.ColumnName != "Anzahl" && col.ColumnName != "vk" && col.ColumnName != "lager" && col.ColumnName != "ek" && col.ColumnName != "Bank")

                {
                    name = "@" + col.ColumnName;
                    if (col.ColumnMapping == MappingType.Element)
                    {
                        command.Parameters.AddWithValue(name, row[col.ColumnName]);
                    }
                }
            }
            try
            {
                command.Connection.Open();
                // The as int? cast yields null for a DBNull, a null or a long result, and the
                // comparison with 1 treats null as failure.
                int? result = command.ExecuteScalar() as int?;

                if (result == 1)
                {
                    row.AcceptChanges();
                    return true;
                }
                else
                {
                    row.RejectChanges();
                    return false;
                }
            }
            catch (Exception ex)
            {
                Console.WriteLine("Update: " + TableName +
                    row["Id"].ToString() + ", " +
                     ex.Message);
                // RejectChanges returns the row to its last accepted values before the exception
                // moves on, so the table does not keep the unsaved edit.
                row.RejectChanges();
                throw ex;
            }
            finally
            {
                Connection.Close();
            }

        }
        /// <summary>
        /// Central reader for the select helpers: it runs the command as a stored procedure on
        /// Connection and sets the Id key. Any failure is caught, and the table is returned as far
        /// as Fill got, so a caller sees an empty or partial table rather than an exception.
        /// </summary>
        public DataTable SelectToDatabase(SqlCommand preparedCommand)
        {
            preparedCommand.Connection = Connection;
            preparedCommand.CommandType = CommandType.StoredProcedure;
            // CommandTimeout is in seconds, so 20000 allows about five and a half hours before the
            // client gives up.
            preparedCommand.CommandTimeout = 20000;
            SqlDataAdapter da = new SqlDataAdapter();
            DataTable table = new DataTable(tableName);
            da.SelectCommand = preparedCommand;
            try
            {
                da.Fill(table);
                int start = table.Rows.Count;
                SetPrimaryKey(table);
                return table;
            }
            catch (Exception)
            {

                ApplicationException ex =
                    new ApplicationException("Internetverbindung ausgefallen");
                // The table returned here has no primary key, because SetPrimaryKey is not reached
                // when Fill throws.
                return table;
            }
            finally { Connection.Close(); }
        }

        /// <summary>
        /// Behaves like SelectToDatabase on failure, but runs a plain SQL text command with the
        /// default timeout.
        /// </summary>
        public DataTable SelectToDatabasetext(SqlCommand preparedCommand)
        {
            preparedCommand.Connection = Connection;
            preparedCommand.CommandType = CommandType.Text;
            SqlDataAdapter da = new SqlDataAdapter();
            DataTable table = new DataTable(tableName);
            da.SelectCommand = preparedCommand;
            try
            {
                da.Fill(table);
                int start = table.Rows.Count;
                SetPrimaryKey(table);
                return table;
            }
            catch (Exception)
            {

                ApplicationException ex =
                    new ApplicationException("Internetverbindung ausgefallen");
                return table;
            }
            finally { Connection.Close(); }
        }

        /// <summary>
        /// Reads through HeizwerkSelect unless StoredProcedureSelect names another procedure.
        /// </summary>
        public virtual DataTable HeizwerkSelect()
        {
            SqlCommand command = new SqlCommand();
            if (StoredProcedureSelect == null)
            {
                command.CommandText = "HeizwerkSelect";
            }
            else
            {
                command.CommandText = spSelect;
            }
            return SelectToDatabase(command);
        }

        /// <summary>
        /// Schickt alle Änderungen an einen DataTable an die Datenbank. Es werden nur insert, update und delete unterstützt.
        /// </summary>
        /// <param name="table">Gefüllter DataTable</param>
        /// <returns>Eine Kopie des übergebenen DataTable mit den Rows die beim Speichern einen Fehler erzeugt haben.</returns>
        public DataTable UpdateTabletime(DataTable table,string name)
        {
            // Writes added rows with Insertvst on Connection and modified rows with Updatev on
            // Connectiontime, both using name as the procedure prefix. Deleted rows stay in the
            // table in Deleted state and are never sent.
            bool result;
            DataRow newRow = null;
            DataTable dtFehler = Utils.CloneTableStructure(table);
            int i = 0;
            try
            {
                while (i < table.Rows.Count)
                {
                    DataRow row = table.Rows[i];

                    if (row.RowState != DataRowState.Unchanged)
                    {
                        newRow = dtFehler.NewRow();
                        Utils.CopyRow(row, newRow);
                    }

                    result = true;
                    switch (row.RowState)
                    {
                        // A deleted row is not written here; the next row is taken.
                        case DataRowState.Deleted:
                            i++;
                            break;

                        case DataRowState.Added:
                            result = Insertvst(row,name);
                            i++;
                            break;

                        case DataRowState.Modified:
                            result = Updatev(row,name);
                            i++;
                            break;

                        default:
                            i++;
                            break;

                    }
                    if (!result)
                    {
                        dtFehler.Rows.Add(newRow);
                    }
                }
            }
            catch (Exception ex)
            {
                dtFehler.Rows.Add(newRow);
                throw ex;
            }
            if (dtFehler.Rows.Count == 0)
            {
                return null;
            }
            else
            {
                return dtFehler;
            }
        }

        /// <summary>
        /// Inserts a row through t+Insert on Connection, with LastUpdate set to TimeStamp and Id
        /// left out because the procedure supplies it. The scalar result is read as the new Id: a
        /// positive value is written into Id and the row accepted. Zero, a negative value, or a
        /// null scalar (which Convert.ToInt64 turns into 0) returns false and leaves the row in
        /// Added state with its client Id.
        /// </summary>
        public virtual bool Insertvst(DataRow row,string t)
        {
            if (row == null)
            {
                throw new ArgumentNullException("row", "Übergabe von null");
            }
            string name;
            SqlCommand command = new SqlCommand();
            command.CommandText = t + "Insert";
            command.Connection = Connection;
            command.CommandType = CommandType.StoredProcedure;

            row["LastUpdate"] = TimeStamp;
            
            foreach (DataColumn col in row.Table.Columns)
            {
                name = "@" + col.ColumnName;
                // Besides the listed names, read-only and non-element columns are skipped; Insert
                // excludes a slightly different set of names.
                if (col.ColumnName != "Id" && col.ColumnName!= "gesperrt" && col.ColumnName != "lager" && col.ColumnName != "vk"
                    && col.ColumnName != "DDatum" && col.ColumnName != "Bank" && col.ColumnName != "URechnungId"
                    && col.ColumnName != "Anzahl" && col.ColumnName != "vk" && !col.ReadOnly && col.ColumnName != "CreateDate" && col.ColumnName != "lager" && col.ColumnName != "ek" && col.ColumnMapping == MappingType.Element)
                {
                    command.Parameters.AddWithValue(name, row[col.ColumnName]);
                }
            }
            try
            {
                command.Connection.Open();
                // Example: the procedure returns 57 as an int or a decimal; Convert.ToInt64 gives
                // 57, which replaces a client Id such as -1.
                long newId = Convert.ToInt64(command.ExecuteScalar());
                if (newId > 0)
                {
                    row["Id"] = newId;
                    row.AcceptChanges();
                    return true;
                }
                else
                {
                    return false;

                }
            }
            catch (Exception ex)
            {
                Console.WriteLine("Insert: " + TableName +
                     row["Id"].ToString() + ", " +
                      ex.Message);
                throw ex;
            }
            finally
            {
                // command.Connection is the shared Connection, so this closes it for the next
                // caller.
                command.Connection.Close();

            }

        }

        /// <summary>
        /// Like Updatevst, but runs on Connectiontime. The name parameter is first used to build
        /// name+Update and then reused as the loop's parameter name, so the procedure name must be
        /// set before the loop starts.
        /// </summary>
        public virtual bool Updatev(DataRow row, string name)
        {
            if (row == null)
            {
                throw new ArgumentNullException("row", "Übergabe von null");
            }



            SqlCommand command = new SqlCommand();
            command.CommandText = name + "Update";
            command.Connection = Connectiontime;
            command.CommandType = CommandType.StoredProcedure;

            row["LastUpdate"] = TimeStamp;
            foreach (DataColumn col in row.Table.Columns)
            {
                if (col.ColumnName != "AnDatum" && !col.ReadOnly && col.ColumnName != "AnStatusId" && col.ColumnName != "lager" && col.ColumnName != "vk" && col.ColumnName != "ek" && col.ColumnName != "AuDatum" && col.ColumnName != "AuStatusId" && col.ColumnName != "DDatum"
                    && col.ColumnName != "UAuftragId" && col.ColumnName != "LiStatusId" && col.ColumnName != "CreateDate" && col.ColumnName != "gesperrt" && col.ColumnName != "URechnungId" && col.ColumnName != "Anzahl" && col.ColumnName != "vk" && col.ColumnName != "lager" && col.ColumnName != "ek" && col.ColumnName != "Bank")

                {
                    name = "@" + col.ColumnName;
                    if (col.ColumnMapping == MappingType.Element)
                    {
                        command.Parameters.AddWithValue(name, row[col.ColumnName]);
                    }
                }
            }
            try
            {
                command.Connection.Open();
                int? result = command.ExecuteScalar() as int?;

                if (result == 1)
                {
                    row.AcceptChanges();
                    return true;
                }
                else
                {
                    row.RejectChanges();
                    return false;
                }
            }
            catch (Exception ex)
            {
                row.RejectChanges();
                throw ex;
            }
            finally
            {
                command.Connection.Close();
            }

        }

        /// <summary>
        /// Reads through a new connection from ConnectionStringUser, which also replaces
        /// connectionUser; Fill opens and closes that connection itself, and errors propagate to
        /// the caller.
        /// </summary>
        public DataTable SelectToDatabaseuser(SqlCommand preparedCommand)
        {
            connectionUser = new SqlConnection(Settings.Default.ConnectionStringUser);
            preparedCommand.Connection = connectionUser;
            preparedCommand.CommandType = CommandType.StoredProcedure;
            SqlDataAdapter da = new SqlDataAdapter();
            DataTable table = new DataTable(tableName);
            da.SelectCommand = preparedCommand;
            try
            {
                da.Fill(table);
                int start = table.Rows.Count;
                SetPrimaryKey(table);
                return table;
            }
            catch (Exception) { throw; }
            finally { Connection.Close(); }
        }

        /// <summary>
        /// m is used directly as the procedure name unless StoredProcedureSelect overrides it.
        /// </summary>
        public virtual DataTable Selectmail(string m)
        {
            SqlCommand command = new SqlCommand();
            if (StoredProcedureSelect == null)
            {
                command.CommandText = m;
            }
            else
            {
                command.CommandText = spSelect;
            }
            return SelectToDatabase(command);
        }


        public virtual DataTable Selectmail1(string m,string h)
        {
            SqlCommand command = new SqlCommand();
            if (StoredProcedureSelect == null)
            {


                command.CommandText = m;
                command.Parameters.Add("@plz",  SqlDbType.VarChar);
                command.Parameters["@plz"].Value = h;


            }
            else
            {
                command.CommandText = spSelect;


            }
            return SelectToDatabase(command);



        }


        public virtual DataTable SelectEmail(long Id)
        {
            SqlCommand command = new SqlCommand();
            if (StoredProcedureSelect == null)
            {
                command.CommandText = "EmailSelect";
                command.Parameters.Add("@KundenId", SqlDbType.BigInt);
                command.Parameters["@KundenId"].Value = Id;
            }
            else
            {
                command.CommandText = spSelect;
            }
            return SelectToDatabase(command);
        }




            public virtual DataTable Selectsa()
        {
            SqlCommand command = new SqlCommand();
            if (StoredProcedureSelect == null)
            {
                command.CommandText = "SachbearbeiterSelect";
                command.Parameters.Add("@TableName", SqlDbType.VarChar);
                command.Parameters["@TableName"].Value = tableName;
            }
            else
            {
                command.CommandText = spSelect;
            }
            return SelectToDatabase(command);
        }

        /// <summary>
        /// Reads SachbearbeiterSelectInfo with no parameters.
        /// </summary>
        public virtual DataTable Selectsach()
        {
            SqlCommand command = new SqlCommand();
            if (StoredProcedureSelect == null)
            {
                command.CommandText = "SachbearbeiterSelectInfo";

            }
            else
            {
                command.CommandText = spSelect;
            }
            return SelectToDatabase(command);
        }


        /// <summary>
        /// Default reader: BaseSelect receives the instance's table name, so one procedure serves
        /// every table; derived classes may override it.
        /// </summary>
        public virtual DataTable Select()
        {
            SqlCommand command = new SqlCommand();
            if (StoredProcedureSelect == null)
            {
                command.CommandText = "BaseSelect";
                command.Parameters.Add("@TableName", SqlDbType.VarChar);
                command.Parameters["@TableName"].Value = tableName;
            }
            else
            {
                command.CommandText = spSelect;
            }
            return SelectToDatabase(command);
        }

        /// <summary>
        /// Always runs lieferantoverview; unlike the other helpers, it does not look at
        /// StoredProcedureSelect.
        /// </summary>
        public virtual DataTable LieferSelectoverview()
        {
            SqlCommand command = new SqlCommand();
            {
                command.CommandText = "lieferantoverview";
            }
            return SelectToDatabase(command);
        }

       
        public DataTable SelectOverview(string sql)
        {
            SqlCommand command = new SqlCommand();
            command.CommandText = "LieferantenSelectOverview";
            command.Parameters.Add("@SQL", SqlDbType.NText);
            command.Parameters["@SQL"].Value = sql;
            return SelectToDatabase(command);
        }
        /// <summary>
        /// Like Select, but BaseSelect receives the argument as the table name instead of the
        /// instance's own; the returned DataTable is still named after tableName.
        /// </summary>
        public virtual DataTable Selectean(string table)
        {
            SqlCommand command = new SqlCommand();
            if (StoredProcedureSelect == null)
            {

                command.CommandText = "BaseSelect";
                command.Parameters.Add("@TableName", SqlDbType.VarChar);
                command.Parameters["@TableName"].Value = table;
            }
            
            
                else
            {
                command.CommandText = spSelect;
            }
            return SelectToDatabase(command);
        }

        /// <summary>
        /// Same as Selectmail: n is the procedure name.
        /// </summary>
        public virtual DataTable Selectn1(string n)
        {
            SqlCommand command = new SqlCommand();
            if (StoredProcedureSelect == null)
            {

                command.CommandText =n;


            }
            else
            {
                command.CommandText = spSelect;


            }
            return SelectToDatabase(command);
        }

        /// <summary>
        /// Same as Selectean, with the table name taken from n.
        /// </summary>
        public virtual DataTable Selectn( string n)
        {
            SqlCommand command = new SqlCommand();
            if (StoredProcedureSelect == null)
            {

                command.CommandText = "BaseSelect";
                command.Parameters.Add("@TableName",  SqlDbType.VarChar);
                command.Parameters["@TableName"].Value = n;
              

            }
            else
            {
                command.CommandText = spSelect;
               

            }
            return SelectToDatabase(command);
        }
        public virtual DataTable Selectfiliale(long  Id)
        {
            SqlCommand command = new SqlCommand();
            if (StoredProcedureSelect == null)
            {
                command.CommandText = "filialledetailsselect";
                command.Parameters.Add("@id", SqlDbType.BigInt);
                command.Parameters["@id"].Value = Id;
            }
                else
            {
                command.CommandText = spSelect;
            }
            return SelectToDatabase(command);
        }

        /// <summary>
        /// Sends art as Int and Id as BigInt to EinheitenSelect.
        /// </summary>
        public virtual DataTable Selecteinheiten(int art,long Id)
        {
            SqlCommand command = new SqlCommand();
            if (StoredProcedureSelect == null)
            {
                command.CommandText = "EinheitenSelect";
                command.Parameters.Add("@art", SqlDbType.Int);
                command.Parameters["@art"].Value = art;
                command.Parameters.Add("@id", SqlDbType.BigInt);
                command.Parameters["@id"].Value = Id;
            }
            else
            {
                command.CommandText = spSelect;
            }
            return SelectToDatabase(command);
        }



        /// <summary>
        /// Reads SelectLieferantenartikel without parameters.
        /// </summary>
        public virtual DataTable SelectLieferantenartikel()
        {
            SqlCommand command = new SqlCommand();
            if (StoredProcedureSelect == null )
            {
                command.CommandText = "SelectLieferantenartikel";
            }
            else
            {
                command.CommandText = spSelect;
            }
            return SelectToDatabase(command);
        }

        /// <summary>
        /// Sends the year text, two DateTime bounds and two ints to MonatsDruckR; all five
        /// parameters are dropped when StoredProcedureSelect is set.
        /// </summary>
        public virtual DataTable AuswahlSelect(string Jahr, DateTime d1, DateTime d2 ,int r, int kassa)
        {
            SqlCommand command = new SqlCommand();
            if (StoredProcedureSelect == null)
            {
                command.CommandText = "MonatsDruckR";
                command.Parameters.Add("@Jahr", SqlDbType.VarChar);
                command.Parameters["@Jahr"].Value = Jahr;
                command.Parameters.Add("@d1", SqlDbType.DateTime);
                command.Parameters["@d1"].Value = d1;
                command.Parameters.Add("@d2", SqlDbType.DateTime);
                command.Parameters["@d2"].Value = d2;
                command.Parameters.Add("@r", SqlDbType.Int );
                command.Parameters["@r"].Value = r;
                command.Parameters.Add("@kassa", SqlDbType.Int);
                command.Parameters["@kassa"].Value = kassa;
            }
            else
            {
                command.CommandText = spSelect;
            }
            return SelectToDatabase(command);
        }

        public virtual DataTable AuswahlSelectg(string Jahr, DateTime d1, DateTime d2, int r)
        {
            SqlCommand command = new SqlCommand();
            if (StoredProcedureSelect == null)
            {
                command.CommandText = "MonatsDruckRG";
                command.Parameters.Add("@Jahr", SqlDbType.VarChar);
                command.Parameters["@Jahr"].Value = Jahr;
                command.Parameters.Add("@d1", SqlDbType.DateTime);
                command.Parameters["@d1"].Value = d1;
                command.Parameters.Add("@d2", SqlDbType.DateTime);
                command.Parameters["@d2"].Value = d2;
                command.Parameters.Add("@r", SqlDbType.Int);
                command.Parameters["@r"].Value = r;
               
            }
            else
            {
                command.CommandText = spSelect;
            }
            return SelectToDatabase(command);
        }
        public virtual DataTable gutschriftExport(string Jahr, string von, string bis)
        {
            SqlCommand command = new SqlCommand();
            if (StoredProcedureSelect == null)
            {
                command.CommandText = "GutschriftExportExport";
                command.Parameters.Add("@Jahr", SqlDbType.VarChar);
                command.Parameters["@Jahr"].Value = Jahr;
                command.Parameters.Add("@Nummer", SqlDbType.VarChar);
                command.Parameters["@Nummer"].Value = von.ToString();
                command.Parameters.Add("@Nummerbis", SqlDbType.VarChar);
                command.Parameters["@Nummerbis"].Value = bis.ToString();
               
            }
            else
            {
                command.CommandText = spSelect;
            }
            return SelectToDatabase(command);
        }
        
        /// <summary>
        /// The month is sent as VarChar text without padding: 3 becomes "3", and 12 becomes "12".
        /// </summary>
        public virtual DataTable MonatsrechnungExport(string Jahr, int Monat)
        {
            SqlCommand command = new SqlCommand();
            if (StoredProcedureSelect == null)
            {
                command.CommandText = "MonatsrechnungExport";
                command.Parameters.Add("@Jahr", SqlDbType.VarChar);
                command.Parameters["@Jahr"].Value = Jahr;
                command.Parameters.Add("@Monat", SqlDbType.VarChar);
                command.Parameters["@Monat"].Value = Monat.ToString();
               
            }
            else
            {
                command.CommandText = spSelect;
            }
            return SelectToDatabase(command);
        }
        /// <summary>
        /// datum is a string bound to a DateTime parameter, so it is converted when the command
        /// runs. Text that cannot be read as a date makes the call fail, and SelectToDatabase then
        /// returns an empty table.
        /// </summary>
        public virtual DataTable GutschriftExport(string datum)
        {
            SqlCommand command = new SqlCommand();
            if (StoredProcedureSelect == null)
            {
                command.CommandText = "BankeinzugslisteelbagutPrintBy";
              
                command.Parameters.Add("@datum", SqlDbType.DateTime);
                command.Parameters["@datum"].Value = datum;
            }
            else
            {
                command.CommandText = spSelect;
            }
            return SelectToDatabase(command);
        }


        /// <summary>
        /// Inserts through TableName+Insert on Connection, setting LastUpdate to the current ticks
        /// rather than TimeStamp. Id and a fixed list of names are not sent. A positive scalar
        /// becomes the row's Id and the row is accepted; anything else returns false, and the row
        /// stays Added.
        /// </summary>
        public virtual bool Insert(DataRow row)
        {
            if (row == null)
            {
                throw new ArgumentNullException("row", "Übergabe von null");
            }

            string name;
            SqlCommand command = new SqlCommand();
            command.CommandText = TableName + "Insert";
            command.Connection = Connection;
            command.CommandType = CommandType.StoredProcedure;

            // Ticks count 100-nanosecond units (10,000,000 per second), so each call writes a new,
            // larger value; Update later sends this value back as @LastUpdateOld.
            row["LastUpdate"] = DateTime.Now.Ticks;
            foreach (DataColumn col in row.Table.Columns)
            {
                name = "@" + col.ColumnName;
                if (col.ColumnName != "Id" && col.ColumnName!="gesperrt" && col.ColumnName != "lager" && col.ColumnName != "vk"
                    && col.ColumnName != "DDatum" && col.ColumnName != "artid" && col.ColumnName != "URechnungId"
                    && col.ColumnName != "Anzahl" && col.ColumnName != "vk" && !col.ReadOnly && col.ColumnName != "CreateDate" && col.ColumnName != "Bankname" && col.ColumnName != "lager" && col.ColumnName != "ZsId" && col.ColumnName != "ek" && col.ColumnMapping == MappingType.Element)
                    
                {
                    command.Parameters.AddWithValue(name, row[col.ColumnName]);
                }
                
            }
            try
            {

                Connection.Open();
                long newId = Convert.ToInt64(command.ExecuteScalar());
                if (newId > 0)
                {
                    row["Id"] = newId;
                    row.AcceptChanges();
                    return true;
                }
                else
                {
                    return false;

                }
            }
            catch (Exception ex)
            {
                Console.WriteLine("Insert: " + TableName +
                     row["Id"].ToString() + ", " +
                      ex.Message);
                throw ex;
            }
            finally
            {
                Connection.Close();
                // The registry write sits in finally, so it follows every insert attempt on the
                // table named Kunden, whether the insert succeeded, returned false or threw;
                // Update writes 2 to the same value.
                if (TableName == "Kunden")
                {
                    Registry.SetValue("HKEY_CURRENT_USER\\RegistrySetValueExample", "Excange", "1", RegistryValueKind.ExpandString);
                }
            }

        }

        public virtual DataTable MonatsrechnungExportheiz(DateTime d, string ar, string bb)
        {
            SqlCommand command = new SqlCommand();
            if (StoredProcedureSelect == null)
            {
                command.CommandText = "MonatsrechnungExportheiz";
                command.Parameters.AddWithValue("@datum", d);
                command.Parameters.AddWithValue("@ar", ar);
                command.Parameters.AddWithValue("@ba", bb);

            }
            else
            {
                command.CommandText = spSelect;
            }
            return SelectToDatabase(command);
        }




        /// <summary>
        /// Returns the scalar from StandardBezeichnungSelectInfo as a long, mapping zero, negative
        /// values and a null result to 0; a DBNull result throws from Convert.ToInt64, and that
        /// exception is rethrown.
        /// </summary>
        public virtual long standart(int art,int sa)
        {
            SqlCommand command = new SqlCommand();
            command.CommandText = "StandardBezeichnungSelectInfo";
            command.Connection = Connection;
            command.CommandType = CommandType.StoredProcedure;
            command.Parameters.AddWithValue("@art", art);
            command.Parameters.AddWithValue("@sa", sa);

            try
            {
                Connection.Open();
                long newId = Convert.ToInt64(command.ExecuteScalar());
                if (newId > 0)
                {
                    return newId;
                }
                else
                {
                    return 0;

                }
            }
            catch (Exception ex)
            {
                Console.WriteLine("Insert: " +
     ", " +
      ex.Message);
                throw ex;
            }
            finally
            {
                Connection.Close();

            }

        }


        /// <summary>
        /// Inserts through TableName+Insert on a fresh connection from ConnectionStringUser. It
        /// sends every element column except Id, includes read-only columns, and sets no LastUpdate
        /// stamp. The positive-Id rule is the same as in Insert.
        /// </summary>
        public virtual bool InsertFirma(DataRow row)
        {
            if (row == null)
            {
                throw new ArgumentNullException("row", "Übergabe von null");
            }
            // A new connection object is created on each call and closed in finally; the one
            // previously held in connectionUser is replaced.
            connectionUser = new SqlConnection();
            connectionUser.ConnectionString = Settings.Default.ConnectionStringUser;
            string name;
            SqlCommand command = new SqlCommand();
            command.CommandText = TableName + "Insert";
            command.Connection = connectionUser;
            command.CommandType = CommandType.StoredProcedure;


            foreach (DataColumn col in row.Table.Columns)
            {
                name = "@" + col.ColumnName;
                if (col.ColumnName != "Id" && col.ColumnMapping == MappingType.Element)
                {
                    command.Parameters.AddWithValue(name, row[col.ColumnName]);
                }
            }
            try
            {
                connectionUser.Open();
                long newId = Convert.ToInt64(command.ExecuteScalar());
                if (newId > 0)
                {
                    row["Id"] = newId;
                    row.AcceptChanges();
                    return true;
                }
                else
                {
                    return false;

                }
            }
            catch (Exception ex)
            {
                Console.WriteLine("Insert: " + TableName +
                     row["Id"].ToString() + ", " +
                      ex.Message);
                throw ex;
            }
            finally
            {
                connectionUser.Close();

            }

        }

        /// <summary>
        /// Deletes through TableName+Delete, sending the Original Id and LastUpdate because a row
        /// in Deleted state has no current version to read. Success here is a scalar of exactly 0,
        /// the reverse of the update methods; anything else rolls the row back to Unchanged and
        /// returns false.
        /// </summary>
        public virtual bool Delete(DataRow row)
        {
            if (row == null)
            {
                throw new ArgumentNullException("row", "Übergabe von null");
            }
            SqlCommand command = new SqlCommand();
            command.CommandText = TableName + "Delete";
            command.Connection = Connection;
            command.CommandType = CommandType.StoredProcedure;

            command.Parameters.AddWithValue("@Id", row["Id", DataRowVersion.Original]);
            command.Parameters.AddWithValue("@LastUpdate", row["LastUpdate", DataRowVersion.Original]);
            try
            {
                Connection.Open();
                int? result =
                    command.ExecuteScalar() as int?;
                // AcceptChanges on a deleted row removes it from its table, which is why the
                // UpdateTable loops do not advance the index after a delete.
                if (result == 0)
                {
                    row.AcceptChanges();
                    return true;
                }
                else
                {
                    row.RejectChanges();
                    return false;
                }
            }
            catch (Exception ex)
            {
                Console.WriteLine("Delete: " + TableName +
                    row["Id", DataRowVersion.Original].ToString() + ", " +
                     ex.Message);
                row.RejectChanges();
                throw ex;
            }
            finally
            {
                Connection.Close();
            }

        }

        /// <summary>
        /// Same as Delete, with the procedure prefix taken from t instead of TableName.
        /// </summary>
        public virtual bool Deletevst(DataRow row,string t)
        {
            if (row == null)
            {
                throw new ArgumentNullException("row", "Übergabe von null");
            }
            SqlCommand command = new SqlCommand();
            command.CommandText = t + "Delete";
            command.Connection = Connection;
            command.CommandType = CommandType.StoredProcedure;

            command.Parameters.AddWithValue("@Id", row["Id", DataRowVersion.Original]);
            command.Parameters.AddWithValue("@LastUpdate", row["LastUpdate", DataRowVersion.Original]);
            try
            {
                Connection.Open();
                int? result =
                    command.ExecuteScalar() as int?;
                if (result == 0)
                {
                    row.AcceptChanges();
                    return true;
                }
                else
                {
                    row.RejectChanges();
                    return false;
                }
            }
            catch (Exception ex)
            {
                Console.WriteLine("Delete: " + TableName +
                    row["Id", DataRowVersion.Original].ToString() + ", " +
                     ex.Message);
                row.RejectChanges();
                throw ex;
            }
            finally
            {
                Connection.Close();
            }
        }
        /// <summary>
        /// Aktualisiert den DataRow.
        /// </summary>
        /// <param name="row">DataRow der gespeichert werden soll.</param>
        /// <returns>Bricht die Überprüfung ab falls einer der Stores fehlschlägt.</returns>
        public virtual bool Update(DataRow row)
        {
            // Writes a modified row through TableName+Update on Connection. The current LastUpdate
            // is sent as @LastUpdateOld before the row is stamped with new ticks, and the
            // procedure must return the int 1. Any other scalar means the row was not updated, and
            // its edits are discarded with RejectChanges.
            if (row == null)
            {
                throw new ArgumentNullException("row", "Übergabe von null");
            }



            string name;
            SqlCommand command = new SqlCommand();
            command.CommandText = TableName + "Update";
            command.Connection = Connection;
            command.CommandType = CommandType.StoredProcedure;

            // The old stamp must be read before the new ticks are written; swapping the two steps
            // would send the new value as the old one. Convert.ToInt64 throws on a DBNull
            // LastUpdate.
            var LastUpdateOld = Convert.ToInt64(row["LastUpdate"]);
            command.Parameters.AddWithValue("@LastUpdateOld", LastUpdateOld);
            row["LastUpdate"] = DateTime.Now.Ticks;
            foreach (DataColumn col in row.Table.Columns)
            {
                // UpdateDate, if present, is set from the new ticks before its own parameter is
                // added, so the database receives the same moment as LastUpdate.
                if (col.ColumnName == "UpdateDate")
                {
                    DateTime d = new DateTime(Convert.ToInt64(row["LastUpdate"]));
                    row["UpdateDate"] = d;
                }
               if (col.ColumnName != "AnDatum" && !col.ReadOnly && col.ColumnName != "AnStatusId" && col.ColumnName != "lager" && col.ColumnName != "vk" && col.ColumnName != "ek" && col.ColumnName!= "AuDatum" && col.ColumnName != "AuStatusId" && col.ColumnName != "DDatum"
                    && col.ColumnName != "artid" && col.ColumnName != "UAuftragId" && col.ColumnName != "LiStatusId" && col.ColumnName != "CreateDate" &&col.ColumnName != "Bankname"&& col.ColumnName!= "gesperrt" && col.ColumnName != "URechnungId" && col.ColumnName != "Anzahl" && col.ColumnName != "vk" && col.ColumnName != "lager"&& col.ColumnName!= "ZsId"&& col.ColumnName !="ek" && col.ColumnName !="arti")
                 
                {
                    name = "@" + col.ColumnName;
                    if (col.ColumnMapping == MappingType.Element)
                    {
                        command.Parameters.AddWithValue(name, row[col.ColumnName]);
                    }
                }
            }
            try
            {
                Connection.Open();
                Console.WriteLine("Vor SP-Aufruf (alt : neu): {0} : {1}",
                    LastUpdateOld, row["LastUpdate"]);
                int? result = command.ExecuteScalar() as int?;

                // Only an int 1 counts: a procedure that returns a bigint 1, or returns nothing,
                // lands in the else branch.
                if (result == 1)
                {
                    row.AcceptChanges();
                    return true;
                }
                else
                {
                    row.RejectChanges();
                    return false;
                }
            }
            catch (Exception ex)
            {
                Console.WriteLine("Update: " + TableName +
                    row["Id"].ToString() + ", " +
                     ex.Message);
                row.RejectChanges();
                throw ex;
            }
            finally
            {
                Connection.Close();
                // Runs in finally, so the value 2 is written after every update attempt, for any
                // table and any outcome.
                Registry.SetValue("HKEY_CURRENT_USER\\RegistrySetValueExample", "Excange", "2", RegistryValueKind.ExpandString);
            }

        }
        /// <summary>
        /// Updates through TableName+Update on a fresh ConnectionStringUser connection without
        /// touching LastUpdate. Its exclusion list has no ReadOnly test, so read-only columns are
        /// sent when they are mapped as elements.
        /// </summary>
        public virtual bool UpdateFirma(DataRow row)
        {
            if (row == null)
            {
                throw new ArgumentNullException("row", "Übergabe von null");
            }
            connectionUser = new SqlConnection();
            connectionUser.ConnectionString = Settings.Default.ConnectionStringUser;
            string name;
            SqlCommand command = new SqlCommand();
            command.CommandText = TableName + "Update";
            command.Connection = connectionUser;
            command.CommandType = CommandType.StoredProcedure;



            foreach (DataColumn col in row.Table.Columns)
            {
                if (col.ColumnName != "AnNummer" && col.ColumnName != "AnDatum" && col.ColumnName !="AnStatusId"
                    && col.ColumnName != "AuNummer" && col.ColumnName != "AuDatum" && col.ColumnName != "AuStatusId"
                    && col.ColumnName != "LiNummer"&& col.ColumnName != "ZsId" && col.ColumnName != "LiDatum"&& col.ColumnName != "LiStatusId")

                {
                    name = "@" + col.ColumnName;
                    if (col.ColumnMapping == MappingType.Element)
                {
                    command.Parameters.AddWithValue(name, row[col.ColumnName]);
                }
              }
            }
            try
            {
                connectionUser.Open();
                int? result = command.ExecuteScalar() as int?;

                if (result == 1)
                {
                    row.AcceptChanges();
                    return true;
                }
                else
                {
                    row.RejectChanges();
                    return false;
                }
            }
            catch (Exception ex)
            {
                Console.WriteLine("Update: " + TableName +
                    row["Id"].ToString() + ", " +
                     ex.Message);
                row.RejectChanges();
                throw ex;
            }
            finally
            {
                connectionUser.Close();
            }

        }

        /// <summary>
        /// Runs BaseClear with this instance's table name and ignores the affected-row count;
        /// errors propagate after the connection is closed.
        /// </summary>
        public void ClearTable()
        {
            SqlCommand command = new SqlCommand();
            command.Connection = Connection;
            command.CommandType = CommandType.StoredProcedure;
            command.CommandText = "BaseClear";
            command.Parameters.Add("@TableName", SqlDbType.VarChar);
            command.Parameters["@TableName"].Value = tableName;
            try
            {
                Connection.Open();
                int result = command.ExecuteNonQuery();
                return;
            }
            catch (Exception)
            {
                throw;
            }
            finally { Connection.Close(); }
        }

        /// <summary>
        /// Schickt alle Änderungen an einen DataTable an die Datenbank. Es werden nur insert, update und delete unterstützt.
        /// </summary>
        /// <param name="table">Gefüllter DataTable</param>
        /// <returns>Eine Kopie des übergebenen DataTable mit den Rows die beim Speichern einen Fehler erzeugt haben.</returns>
        public DataTable UpdateTable(DataTable table)
        {
            // Standard write-back: Insert, Update and Delete with TableName as the prefix, one row
            // at a time in table order. Example with rows Added, Deleted, Modified, all
            // succeeding: i is 0 for the insert and moves to 1; the delete removes its row, so the
            // modified row slides to index 1 and is updated there; the loop ends with i at 2 and a
            // count of 2.
            bool result;
            

            DataRow newRow = null;
            DataTable dtFehler = Utils.CloneTableStructure(table);
            int i = 0;
            try
            {
                while (i < table.Rows.Count)
                {
                    DataRow row = table.Rows[i];
                    if (row.RowState != DataRowState.Unchanged)
                    {
                        newRow = dtFehler.NewRow();
                        Utils.CopyRow(row, newRow);
                    }

                    result = true;
                    switch (row.RowState)
                    {
                        case DataRowState.Added:
                            result = Insert(row);
                            i++;
                            break;

                        case DataRowState.Deleted:
                            result = Delete(row);                           
                            break;

                        case DataRowState.Modified:
                            result = Update(row);
                            i++;
                            break;

                        default:
                            i++;
                            break;
                    }
                    if (!result)
                    {
                        dtFehler.Rows.Add(newRow);
                    }
                }
            }
            catch (Exception ex)
            {
                dtFehler.Rows.Add(newRow);
                throw ex;
            }
            if (dtFehler.Rows.Count == 0)
            {
                return null;
            }
            else
            {
                return dtFehler;
            }
        }
        /// <summary>
        /// Sends four text parameters to elbaExport; a null von, bis or datum throws from ToString
        /// before the call.
        /// </summary>
        public virtual DataTable elbaExport(string Jahr,string von,string bis,string datum)
        {
            SqlCommand command = new SqlCommand();
            if (StoredProcedureSelect == null)
            {
                command.CommandText = "elbaExport";
                command.Parameters.Add("@Jahr", SqlDbType.VarChar);
                command.Parameters["@Jahr"].Value = Jahr;
                command.Parameters.Add("@von", SqlDbType.VarChar);
                command.Parameters["@von"].Value = von.ToString();
                command.Parameters.Add("@bis", SqlDbType.VarChar);
                command.Parameters["@bis"].Value = bis.ToString();
                command.Parameters.Add("@datum", SqlDbType.VarChar);
                command.Parameters["@datum"].Value = datum.ToString();
            }
            else
            {
                command.CommandText = spSelect;
            }
            return SelectToDatabase(command);
        }
        public virtual DataTable gutschriftExport(string Jahr, string von, string bis, string datum)
        {
            SqlCommand command = new SqlCommand();
            if (StoredProcedureSelect == null)
            {
                command.CommandText = "GutschriftExportExport";
                command.Parameters.Add("@Jahr", SqlDbType.VarChar);
                command.Parameters["@Jahr"].Value = Jahr;
                command.Parameters.Add("@von", SqlDbType.VarChar);
                command.Parameters["@von"].Value = von.ToString();
                command.Parameters.Add("@bis", SqlDbType.VarChar);
                command.Parameters["@bis"].Value = bis.ToString();
                command.Parameters.Add("@datum", SqlDbType.VarChar);
                command.Parameters["@datum"].Value = datum.ToString();
            }
            else
            {
                command.CommandText = spSelect;
            }
            return SelectToDatabase(command);
        }

        /// <summary>
        /// Schickt alle Änderungen an einen DataTable an die Datenbank. Es werden nur insert, update und delete unterstützt.
        /// </summary>
        /// <param name="table">Gefüllter DataTable</param>
        /// <returns>Eine Kopie des übergebenen DataTable mit den Rows die beim Speichern einen Fehler erzeugt haben.</returns>
        public DataTable UpdateTableFirma(DataTable table)
        {
            // Firma variant: added and modified rows go through InsertFirma and UpdateFirma on the
            // ConnectionStringUser connection, while deleted rows use Delete on the main
            // Connection. Unlike UpdateTable, an exception is rethrown without adding the current
            // row's copy to the error table.
            bool result;
            DataRow newRow = null;
            DataTable dtFehler = Utils.CloneTableStructure(table);
            int i = 0;
            try
            {
                while (i < table.Rows.Count)
                {
                    DataRow row = table.Rows[i];

                    if (row.RowState != DataRowState.Unchanged)
                    {

                        newRow = dtFehler.NewRow();
                        Utils.CopyRow(row, newRow);
                    }

                    result = true;
                    switch (row.RowState)
                    {
                        case DataRowState.Added:
                            result = InsertFirma(row);
                            i++;
                            break;

                        case DataRowState.Deleted:
                            result = Delete(row);
                            break;

                        case DataRowState.Modified:
                            result = UpdateFirma(row);
                            i++;
                            break;

                        default:
                            i++;
                            break;
                    }
                    if (!result)
                    {
                        dtFehler.Rows.Add(newRow);
                    }

                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
            if (dtFehler.Rows.Count == 0)
            {
                return null;
            }
            else
            {
                return dtFehler;
            }
        }
        /// <summary>
        /// Writes back only the rows visible through the table's DefaultView under filter, a
        /// DataView row filter expression, then clears the filter so the default view shows every
        /// row again.
        /// </summary>
        public DataTable UpdateTableView(DataTable table, string filter)
        {
            bool result;
            DataRow newRow = null;
            DataTable dtFehler = Utils.CloneTableStructure(table);
            int i = 0;
            try
            {
                // Setting RowFilter replaces any filter already on the default view; an invalid
                // expression throws here, before any row is written.
                table.DefaultView.RowFilter = filter;
                while (i < table.DefaultView.Count)
                {
                    // The view holds DataRowView wrappers; Row gives the underlying DataRow, whose
                    // state drives the switch.
                    DataRow row = table.DefaultView[i].Row;

                    if (row.RowState != DataRowState.Unchanged)
                    {

                        newRow = dtFehler.NewRow();
                        Utils.CopyRow(row, newRow);
                    }

                    result = true;
                    switch (row.RowState)
                    {
                        case DataRowState.Added:
                            result = Insert(row);
                            i++;
                            break;

                        case DataRowState.Deleted:
                            result = Delete(row);
                            break;

                        case DataRowState.Modified:
                            result = Update(row);
                            i++;
                            break;

                        default:
                            i++;
                            break;
                    }
                    if (!result)
                    {
                        dtFehler.Rows.Add(newRow);
                    }

                }
                table.DefaultView.RowFilter = "";
            }
            catch (Exception ex)
            {
                throw ex;
            }
            if (dtFehler.Rows.Count == 0)
            {
                return null;
            }
            else
            {
                return dtFehler;
            }
        }

    }
}
