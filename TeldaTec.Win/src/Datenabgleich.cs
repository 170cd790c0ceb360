/*
 * Synchronizes a local SQL Server database with a sync server, table by table, driven by the rows
 * of Abgleichtabelle, whose sid column is the highest id both sides already hold and whose
 * slastupdate column is the change stamp of the last exchange. start() backs up the local
 * database, pushes new local rows (behandlun, with child rows via rdet) and changed local rows
 * (behandlungupdate) to the server, refreshes the sync ids and, for users whose abgleich value is
 * 2, runs server(). server() restores Server.bak, pulls new and changed server rows
 * (behandlunserver, rdetserver, behandlungupdateserver), refreshes the ids and saves a fresh
 * Server.bak. All statements are built as text through nullg and spalte, and the copy routines
 * catch failures in their row loops and record them in the shared Fehler flag. Connection strings
 * come from Datei.ini in the constructor; without it the form lists SQL Server instances to pick
 * from, and closing the form restarts the application.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.IO;
using System.Windows.Forms;
using Ini ;

namespace TeldaTec.Win
{
    public partial class Datenabgleich : Form
    {
        String mailbetreff;
        int nr;
        /// <summary>
        /// Backup target used only by button3_Click.
        /// </summary>
        String extractPath = "c:\\\\Weldator\\\\weldator.bak";
        /// <summary>
        /// Register number passed to Abgleichidselect and kassasasperren; the constructor
        /// overwrites the 75.
        /// </summary>
        int kassanr = 75;
        /// <summary>
        /// Local database connection; stays empty when Datei.ini is missing, and button11_Click
        /// repoints it to the rvs_user catalog on the chosen instance.
        /// </summary>
        String connStr = "";
         /// <summary>
         /// Local database name used as catalog in connStr and in the backup and restore
         /// statements.
         /// </summary>
         String Dantenbankname="offline";
         int Mandant=0;
        SqlConnection conn = new SqlConnection();
        /// <summary>
        /// Sync server connection built from the [RVS] section; stays null when Datei.ini is
        /// missing.
        /// </summary>
        String connStringserver;
        /// <summary>
        /// Connection to the rvs_user catalog on the local instance; start() reads the user's
        /// abgleich value through it.
        /// </summary>
        String connuserStr = "";
        /// <summary>
        /// Set by the copy routines when a row loop fails; start() clears it first and turns it
        /// into an exception at the end, so one failed table makes the whole run report as
        /// incomplete.
        /// </summary>
        bool Fehler = false;
        String nam = "";
        String ansprechpartner = "";
         String ip="";
      Button btButton = new Button();
     
        bool Sperre = false;
        int x;
        int y;
        /// <summary>
        /// Stores the arguments, then builds the three connection strings from the [RVS] section of
        /// Datei.ini; datenbank becomes the catalog of both the local and the server connection.
        /// </summary>
        public Datenabgleich(bool sperre ,String datenbank, int mandant,int Kassanr)
        {
            InitializeComponent();
          

            Sperre = sperre;
            kassanr = Kassanr;
            Mandant = mandant;
              Dantenbankname = datenbank;
            
            // Without the ini file no connection string is built; the directory is created so
            // button11_Click can write the file there, and groupBox2 with the instance list is
            // shown instead.
            if (System.IO.File.Exists("c://Alrevan//RVS//Datei.ini"))
            {
                Ini.IniFile f = new IniFile("c://Alrevan//RVS//Datei.ini");
                string server = System.Convert.ToString(f.IniReadValue("RVS", "server"));
                string instanz = System.Convert.ToString(f.IniReadValue("RVS", "instanz"));
                 string serverserver = System.Convert.ToString(f.IniReadValue("RVS", "serverserver"));
                string serverinstanz = System.Convert.ToString(f.IniReadValue("RVS", "serverinstanz"));
                // The sync server's password is the installation's, kept beside its name; none ships with the program.
                string serverpasswort = System.Convert.ToString(f.IniReadValue("RVS", "serverpasswort"));

                // With Integrated Security=SSPI, SqlClient authenticates with the Windows account,
                // so the User ID part has no effect.
                connStr = "Integrated Security=SSPI;Persist Security Info=False;User ID=rvs;Initial Catalog=" + Dantenbankname + ";Data Source=" + server + "\\" + instanz;
                connuserStr = "Integrated Security=SSPI;Persist Security Info=False;User ID=rvs;Initial Catalog=rvs_user;Data Source=" + server + "\\" + instanz;
                
                // An empty serverserver falls back to the fixed sync host on port 2667 with user
                // rvs; otherwise the named server and instance are used with user vet.
                if(serverserver != "")
                {
                    connStringserver = "Data Source=" + serverserver + "\\" + serverinstanz + ";Initial Catalog=" + datenbank + ";Persist Security Info=True;User ID=vet;Password=" + serverpasswort;
                }
                else connStringserver = "Data Source=rvs-sync.example,2667;Initial Catalog=" + datenbank + ";Persist Security Info=True;User ID=rvs;Password=" + serverpasswort;
               

               
            }
            else
            {
                if (!Directory.Exists("c://Alrevan//RVS")) Directory.CreateDirectory("c://Alrevan//RVS");
                groupBox2.Visible = true;
            }
           label1.Text = "";
          
           
        }
        /// <summary>
        /// Runs Abgleichidselect 2 for this register, then copies each row returned by
        /// Abgleichidselect 1 into Abgleichtabelle: its id becomes sid and its lastupdate becomes
        /// slastupdate of the entry whose id equals the row's nr.
        /// </summary>
        private void button1_Click(object sender, EventArgs e)
        {
            SqlConnection conn = new SqlConnection(connStr);
            // conn2 is a separate connection because conn stays busy with the open reader; connStr
            // enables no MARS, so a second command on conn would fail.
            SqlConnection conn2 = new SqlConnection(connStr);
            string selectidd;
            selectidd = "Abgleichidselect 2 ," + kassanr.ToString();
            SqlCommand commandd = new SqlCommand(selectidd, conn);
            conn.Open();
            commandd.ExecuteNonQuery();
            conn.Close();
            selectidd = "Abgleichidselect 1 ";
            SqlCommand commandd1 = new SqlCommand(selectidd, conn);
            conn.Open();

             SqlDataReader dReaderd = commandd1.ExecuteReader();
             int bt = 13;
             int v = 0;
             while (dReaderd.Read())
             {
                
                 // Values go in unquoted, so they must be numeric; e.g. id 120, lastupdate 500, nr
                 // 4 gives "update Abgleichtabelle set sid = 120 ,slastupdate = 500 where id = 4".
                 SqlCommand newCommand = new SqlCommand(" update Abgleichtabelle set sid = " + dReaderd["id"].ToString() + " ,slastupdate = " + dReaderd["lastupdate"].ToString()  + " where id = " + dReaderd["nr"].ToString(), conn2);
                 conn2.Open();
                 newCommand.ExecuteNonQuery();
                 conn2.Close();
             
             }

            dReaderd.Close();
            conn.Close();
        }
        /// <summary>
        /// Runs Abgleichidselect 2 with the register number on the local database; start(),
        /// server() and button8_Click call it after a sync step.
        /// </summary>
        private void  serveridholen()
        {
           
            SqlConnection conn = new SqlConnection(connStr);
            string selectidd;
            selectidd = "Abgleichidselect 2 ," + kassanr.ToString();
            SqlCommand commandd = new SqlCommand(selectidd, conn);
            conn.Open();
            commandd.ExecuteNonQuery();
            conn.Close();
        }


        /// <summary>
        /// Pulls changed rows from the server: every server row with id at or below sidd and
        /// lastupdate above slad overwrites the local row with the same id, all columns except Id,
        /// and each statement is appended to timelogserver.txt.
        /// </summary>
        private void behandlungupdateserver(String name, long idd, long sidd, long slad, int le)
        {

            long n = 0;
            long k1 = 0;
            SqlConnection conn = new SqlConnection(connStringserver);
            SqlConnection conn2 = new SqlConnection(connStringserver);
            SqlConnection conn3 = new SqlConnection(connStr);

            string selecte;

            // sidd bounds the rows both sides already hold and slad is the last exchange's stamp;
            // e.g. sidd 120 and slad 500 pick ids up to 120 changed after 500.
            selecte = "SELECT *  FROM " + name + " where id <=  " + sidd.ToString() + " and  lastupdate > " + slad.ToString();
            SqlCommand command = new SqlCommand(selecte, conn);
            conn.Open();
            SqlDataReader dReader = command.ExecuteReader();

            progressBar2.Value = 10;
            // DoEvents lets the form repaint and react while the sync runs on the UI thread.
            Application.DoEvents();

            string zaehler = "0";

            string q1 = "";
            string a = "";
            string d = "";
            try
            {
                while (dReader.Read())
                {
                    q1 = "";
                    d = "";
                    a = "";

                    for (int j = 0; j < dReader.FieldCount; j++)
                    {

                        // Id only selects the target row; the comparison is case-sensitive, so the
                        // column must be named exactly Id to be left out of the SET list.
                        if (dReader.GetName(j) == "Id")
                            n = System.Convert.ToInt64(dReader[j]);
                        else
                        {
                            // Builds "[col] = value" pairs; commas in every value, text included,
                            // become dots before quoting, and empty values become NULL.
                            if (d == "")
                                d = spalte(dReader.GetName(j)) + " = " + nullg(dReader[j].ToString().Replace(",", "."));
                            else
                                d = d + "," + spalte(dReader.GetName(j)) + " = " + nullg(dReader[j].ToString().Replace(",", "."));

                        }
                    }
                  
                   // The update goes to the local database while the reader stays open on the
                   // server connection.
                   conn3.Open();

                    string q;
                    q = " update " + name + " set " + d + " where id = " + n  ;
                    SqlCommand command2 = new SqlCommand(q, conn3);
                    command2.ExecuteNonQuery().ToString();
                    conn3.Close();

                    // The log file is reopened and appended to once per row.
                    StreamWriter sw1 = new StreamWriter("c://Alrevan//RVS//timelogserver.txt", true);
                    sw1.WriteLine(q);

                    sw1.Close();
                }

                dReader.Close();

                conn.Close();
            }
            catch (Exception e)
            {
                // Any failure ends this table's loop; later rows are skipped and only Fehler
                // records it.
                Fehler = true;
                conn3.Close();
                dReader.Close();
                conn.Close();
                    }
        }

        /// <summary>
        /// Pushes changed local rows: every local row with id at or below sidd and lastupdate above
        /// slad is written over the server row with that id, but only while that server row's
        /// lastupdate is still below slad, so a server row changed after the last exchange keeps
        /// its values.
        /// </summary>
        private void behandlungupdate(String name, long idd, long sidd, long slad, int le)
        {

            long n = 0;
            long k1 = 0;
            SqlConnection conn = new SqlConnection(connStr);
            SqlConnection conn2 = new SqlConnection(connStr);
            SqlConnection conn3 = new SqlConnection(connStringserver);

            string selecte;

            selecte = "SELECT *  FROM " + name + " where id <=  " + sidd.ToString() + " and  lastupdate > " + slad.ToString();
            SqlCommand command = new SqlCommand(selecte, conn);
            conn.Open();
            SqlDataReader dReader = command.ExecuteReader();

            progressBar2.Value = 10;
            Application.DoEvents();

            string zaehler = "0";

            string q1 = "";
            string a = "";
            string d = "";
            try
            {
                while (dReader.Read())
                {
                    q1 = "";
                    d = "";
                    a = "";

                    for (int j = 0; j < dReader.FieldCount; j++)
                    {

                        if (dReader.GetName(j) == "Id")
                            n = System.Convert.ToInt64(dReader[j]);
                        else
                        {
                            if (d == "")
                                d = spalte(dReader.GetName(j)) + " = " + nullg(dReader[j].ToString().Replace(",", "."));
                            else
                                d = d + "," + spalte(dReader.GetName(j)) + " = " + nullg(dReader[j].ToString().Replace(",", "."));

                        }
                    }
                   conn3.Open();

                    string q;
                    // E.g. slad 500: local row 40 with lastupdate 620 replaces server row 40 if
                    // that row's lastupdate is 480, and leaves it alone if it is 510.
                    q = " update " + name + " set " + d + " where id = " + n + " and  lastupdate < " + slad.ToString() ;
                    SqlCommand command2 = new SqlCommand(q, conn3);
                    command2.ExecuteNonQuery().ToString();
                    conn3.Close();
                }
                   

            
                dReader.Close();

                conn.Close();
            }
            catch (Exception e)
            {
                Fehler = true;
                conn3.Close();
                dReader.Close();
                conn.Close();
            }
        }



        /// <summary>
        /// Pushes new local rows: each local row with id above sidd is inserted on the server
        /// without its Id, so the server numbers it, and the new id is read back with
        /// SCOPE_IDENTITY into k. For Artikel, Kunden and Lieferanten the local and server ids then
        /// go to Abgleichidberichtigung with codes 1, 2 and 3, and when le is 1 rdet copies the
        /// row's children.
        /// </summary>
        private void behandlun(String name, long idd,long sidd, long oid,int le  )
        {
          
            long n = 0;
            long k1 = 0;
            SqlConnection conn = new SqlConnection(connStr);
            SqlConnection conn2 = new SqlConnection(connStr);
            SqlConnection conn3 = new SqlConnection(connStringserver);

            string selecte;

            selecte = "SELECT *  FROM " + name + " where id >  " + sidd.ToString();
            SqlCommand command = new SqlCommand(selecte, conn);
            conn.Open();
            SqlDataReader dReader = command.ExecuteReader();

            progressBar2.Value = 10;
            Application.DoEvents();

            string zaehler = "0";
          
            string q1 = "";
            string a = "";
            string d = "";
            try
            {
                string schluessel = "";
                while (dReader.Read())
                {
                   q1 = "";
                    a = "";
                    d = "";

                    for (int j = 0; j < dReader.FieldCount; j++)
                    {

                        if (dReader.GetName(j) == "Id")
                            n = System.Convert.ToInt64(dReader[j]);
                        else
                        {
                            // a collects the bracketed column names and d the quoted values in the
                            // same order, Id left out of both.
                            if (a == "")
                                a = spalte(dReader.GetName(j));
                            else
                                a = a + "," + spalte(dReader.GetName(j));
                             // schluessel keeps the quoted key for the Einstellungen existence
                             // check; for Artikel the Text column fills it as well.
                             if (dReader.GetName(j) == "Schluessel")
                                schluessel = nullg(dReader[j].ToString().Replace(",", "."));

                            if ((name == "Artikel") && (dReader.GetName(j) == "Text"))
                                schluessel = nullg(dReader[j].ToString().Replace(",", "."));

                            d = d + nullg(dReader[j].ToString().Replace(",", "."));
                           
                            if (j < dReader.FieldCount - 1)
                                d = d + ",";

                            

                            
                        }
                    }
                    conn3.Open();
                 


                    string q;
                    String k = "", t = "";
                    // Einstellungen rows are inserted only if no row with the same Schluessel
                    // exists; when the insert is skipped SCOPE_IDENTITY yields NULL, k becomes an
                    // empty string and rdet is not called.
                    if (name == "Einstellungen")
                    {
                        t = "IF not EXISTS(SELECT 1 FROM [dbo].[Einstellungen]  WHERE Schluessel=  " + schluessel + ") ";
                    }
                    
                        // E.g. columns Name and Preis with values O'Neil and 3,5 give "Insert into
                        // Artikel ([Name],[Preis]) values ( 'O''Neil','3.5'); select
                        // SCOPE_IDENTITY()".
                        q = t + " Insert into " + name + " (" + a + ") values ( " + d + "); select SCOPE_IDENTITY()";

                        SqlCommand command2 = new SqlCommand(q, conn3);
                        k = command2.ExecuteScalar().ToString();
                        conn3.Close();
                        // E.g. local Artikel 121 that became server id 845 runs
                        // "Abgleichidberichtigung 1,121,845" on the local database.
                        if (name == "Artikel")
                        {
                            conn2.Open();
                            q = " Abgleichidberichtigung  1," + n.ToString() + "," + k;
                            SqlCommand newCommand = new SqlCommand(q, conn2);
                            newCommand.ExecuteNonQuery();
                            conn2.Close();
                        }
                        if (name == "Kunden")
                        {
                            conn2.Open();
                            q = " Abgleichidberichtigung  2," + n + "," + k;
                            SqlCommand newCommand = new SqlCommand(q, conn2);
                            newCommand.ExecuteNonQuery();
                            conn2.Close();

                        }
                        if (name == "Lieferanten")
                        {
                            conn2.Open();
                            q = " Abgleichidberichtigung 3," + n + "," + k;
                            SqlCommand newCommand1 = new SqlCommand(q, conn2);
                            newCommand1.ExecuteNonQuery();

                            conn2.Close();
                        }
                        // Child rows follow only for entries flagged leer = 1 and only when an
                        // insert produced an id.
                        if (le == 1)
                            if (k != "")
                                rdet(idd, k, n);
                    
                }

                dReader.Close();

                conn.Close();
            }
            catch (Exception e)
            {
                // A failure stops this table; rows already inserted on the server stay there.
                Fehler = true;
                conn3.Close();
                dReader.Close();
                conn.Close();
            }
        }
        /// <summary>
        /// Copies the children of one pushed parent: for each Abgleichtabelle entry whose
        /// obertabelleid is idd, every local row of that child table whose Subtabelle column equals
        /// the old parent id dnr is inserted on the server with that column set to the new parent
        /// id nr.
        /// </summary>
        private void rdet(long idd,String nr, long dnr )
        {
            SqlConnection conn = new SqlConnection(connStr);
            SqlConnection conn1 = new SqlConnection(connStr);
            SqlConnection conn2 = new SqlConnection(connStringserver);

                string selecte;
                // The outer reader stays open on conn while conn1 reads child rows and conn2
                // writes to the server, hence three connections.
                selecte = "SELECT [Id] ,[Tabelle],isnull([sid],0) as sid,Subtabelle FROM [dbo].[Abgleichtabelle] where obertabelleid= " + idd;
                SqlCommand command = new SqlCommand(selecte, conn);
                conn.Open();
                SqlDataReader dReader = command.ExecuteReader();

                while (dReader.Read())
                {
                    string selecte1;

                    selecte1 = "SELECT *  FROM " + dReader["Tabelle"].ToString() + " where " + dReader["Subtabelle"].ToString() + " = " + dnr + " order by id ";
                    SqlCommand command1 = new SqlCommand(selecte1, conn1);
                    conn1.Open();
                    SqlDataReader dReader1 = command1.ExecuteReader();
                  
                    progressBar2.Value = 10;
                    Application.DoEvents();

                    try
                    {
                        long n;
                        string dz = "";
                        selecte = "";
                        while (dReader1.Read())
                        {
                            
                         
                            
                            selecte = "";
                            dz = "";
                            for (int j = 0; j < dReader1.FieldCount; j++)
                            {
                               
                                  // Id is left out of the column list so the server numbers the
                                  // child row.
                                  if (dReader1.GetName(j) == "Id")
                                    n = System.Convert.ToInt64(dReader[j]);
                                else
                                {
                                    if (dz == "")
                                        dz = spalte(dReader1.GetName(j));
                                    else
                                        dz = dz + "," + spalte(dReader1.GetName(j));
                                    // The link column gets the new parent id; e.g. a child of
                                    // local parent 121 that became server id 845 is inserted with
                                    // '845' there.
                                    if (dReader1.GetName(j) == dReader["Subtabelle"].ToString())
                                        selecte = selecte + nullg(nr);
                                    else
                                        selecte = selecte + nullg(dReader1[j].ToString().Replace(",", "."));

                                    if (j < dReader1.FieldCount - 1)
                                        selecte = selecte + ",";
                                    
                                }
                            }
                            selecte = " Insert into " + dReader["Tabelle"].ToString() + " (" + dz + ") values ( " + selecte + "); select Max(Id) from " + dReader["Tabelle"].ToString();
                            conn2.Open();
                            SqlCommand newCommand = new SqlCommand(selecte, conn2);
                            string k = newCommand.ExecuteScalar().ToString();
                            conn2.Close();
                            selecte = " ";
                        }
                        dReader1.Close();

                        conn1.Close();
                    }
                    catch (Exception e)
                    {
                        // A failure ends the copy for this child table only; the outer loop goes
                        // on with the next child table.
                        Fehler = true;
                        conn2.Close();
                        dReader1.Close();
                        conn1.Close();
                    }
                    conn1.Close();
                }
                dReader.Close();
                conn.Close();
        }
        /// <summary>
        /// Turns a value into a SQL literal: single quotes are doubled and the result quoted, e.g.
        /// O'Neil becomes 'O''Neil'; an empty string, which is also what a database NULL gives
        /// through ToString, becomes Null.
        /// </summary>
        private  String nullg(String h)
        {
            h = h.Replace("'", "''");
            if (h == "")
                return "Null";
            else
                return "'" + h + "'";
        }
        /// <summary>
        /// Brackets a column name and doubles any closing bracket in it, e.g. a]b becomes [a]]b].
        /// </summary>
        private String spalte(String h)
        {
            return "[" + h.Replace("]", "]]") + "]";
        }

        private void Form1_Load(object sender, EventArgs e)
        {
          
        }
        private void subtabelle()
        {
           

        }

        private void button2_Click(object sender, EventArgs e)
        {
            start();
        }
        /// <summary>
        /// Runs a full exchange; any exception, including the one raised when Fehler is set, is
        /// shown in a message box and leaves the form open, while success closes it and so restarts
        /// the application.
        /// </summary>
        private void start()
        {
            
            try
            {
                SqlConnection conn1 = new SqlConnection(connStr);
                SqlConnection conn = new SqlConnection(connStr);
                Fehler = false;
                // One restore point per run; colons are replaced because a file name cannot
                // contain them.
                backup("backup_" + DateTime.Now.ToString().Replace(":","_"));
               
                string selecte;
                // Only top-level tables (Subtabelle null) are pushed here, in sort order; child
                // tables are reached through rdet from their parent.
                selecte = "SELECT [Id] ,[Tabelle],isnull([sid],0) as sid,isnull(obertabelleid,0) as obertabelleid,isnull(leer,0) as le FROM [dbo].[Abgleichtabelle] where  Subtabelle is null order by sort ";
                SqlCommand command = new SqlCommand(selecte, conn);
                conn.Open();
                SqlDataReader dReader = command.ExecuteReader();
                int bt = 13;
                int z = 0;
                while (dReader.Read())
                {

                    Application.DoEvents();
                    label1.Text = dReader["Tabelle"].ToString();
                    behandlun(dReader["Tabelle"].ToString(), System.Convert.ToInt64(dReader["Id"]), System.Convert.ToInt64(dReader["sid"]), System.Convert.ToInt64(dReader["obertabelleid"]), System.Convert.ToInt16(dReader["le"]));
                }
               
                dReader.Close();
                conn.Close();


                // Every Abgleichtabelle entry, child tables included, is checked for changed rows.
                selecte = "SELECT [Id] ,[Tabelle],isnull([sid],0) as sid,isnull(slastupdate,0) as slastupdate,isnull(leer,0) as le FROM [dbo].[Abgleichtabelle]  ";
                SqlCommand command4 = new SqlCommand(selecte, conn);
                conn.Open();
                SqlDataReader dReader4 = command4.ExecuteReader();
                while (dReader4.Read())
                {

                    Application.DoEvents();
                    label1.Text = dReader4["Tabelle"].ToString();
                    behandlungupdate(dReader4["Tabelle"].ToString(), System.Convert.ToInt64(dReader4["Id"]), System.Convert.ToInt64(dReader4["sid"]), System.Convert.ToInt64(dReader4["slastupdate"]), System.Convert.ToInt16(dReader4["le"]));
                   
                }

                dReader4.Close();
                conn.Close();


                // Runs after both push loops and before server() reads Abgleichtabelle again.
                string selectidd;
                selectidd = "Abgleichidselect 2 ," + kassanr.ToString();
                SqlCommand commandd = new SqlCommand(selectidd, conn);
                conn.Open();
                commandd.ExecuteNonQuery();
                conn.Close();

                SqlConnection conn4 = new SqlConnection(connuserStr);


                string selectidd1;
                // Parameterized with the logged-in user's id; with no matching user ExecuteScalar
                // returns null, the ToString call throws and the run ends in the catch below.
                selectidd1 = "SELECT  [abgleich]  FROM [rvs_user].[dbo].[Benutzer] where id = @id";
                SqlCommand commandd1 = new SqlCommand(selectidd1, conn4);
                commandd1.Parameters.AddWithValue("@id", Properties.Settings.Default.userid.ToString());
                conn4.Open();
                string benutzerid = commandd1.ExecuteScalar().ToString();
                conn4.Close();

                // Only users whose abgleich value is 2 pull server data; for others the run ends
                // after the push.
                if (benutzerid == "2")
                     server();

              

                   // server() sets Fehler too, so a partial pull is reported here as well.
                   if (Fehler) throw new Exception("Abgleich unvollständig");
                   MessageBox.Show("Abgleich erfolgreich");
                   Close();
                
            }
            catch (Exception e1)
            {
                MessageBox.Show("Fehler " + e1.Message);
            }
        }
          private void button7_Click(object sender, EventArgs e)
        {
            server();
        }
        /// <summary>
        /// Pulls server data into the local database: restores Server.bak, inserts new server rows
        /// and their children, applies changed server rows, refreshes the ids, saves a new
        /// Server.bak and calls kassasasperren through Logik.DBAccess. It has no catch of its own,
        /// so an error outside the per-table loops reaches the caller.
        /// </summary>
        private void server()
        {
            // Nothing is restored before the first Server.bak exists; afterwards the local
            // database returns to the state saved at the end of the previous pull, after start()
            // has already pushed local rows to the server.
            restore("Server");

            SqlConnection conn = new SqlConnection(connStr);
            SqlConnection conn2 = new SqlConnection(connStringserver);

            

            string selecte;
            selecte = "SELECT [Id] ,[Tabelle],isnull([sid],0) as sid,isnull(obertabelleid,0) as obertabelleid,isnull(leer,0) as le FROM [dbo].[Abgleichtabelle] where  Subtabelle is null order by sort ";
            SqlCommand command = new SqlCommand(selecte, conn);
            command.CommandTimeout = 10000;
            conn.Open();
            SqlDataReader dReader = command.ExecuteReader();
            int bt = 13;
            string sort = "";
      
            int z = 0;
            while (dReader.Read())
            {

                // progressBar1 grows two points per table while below 97; e.g. at 96 it moves to
                // 98 and then stays until set to 100.
                if (progressBar1.Value < 97)
                    progressBar1.Value = progressBar1.Value + 2;

                progressBar2.Value = 0;
                Application.DoEvents();

                label1.Text = dReader["Tabelle"].ToString();
                behandlunserver(dReader["Tabelle"].ToString(), System.Convert.ToInt64(dReader["Id"]), System.Convert.ToInt64(dReader["sid"]), System.Convert.ToInt64(dReader["obertabelleid"]), System.Convert.ToInt16(dReader["le"]));
                progressBar2.Value = 60;
                Application.DoEvents();

                sort = System.Convert.ToString(dReader["sid"]);

            }

            dReader.Close();
            conn.Close();
            // slastupdate is read under the alias clastupdate and passed as the stamp for the
            // pull.
            selecte = "SELECT [Id] ,[Tabelle],isnull([sid],0) as sid,isnull(slastupdate,0) as clastupdate,isnull(leer,0) as le FROM [dbo].[Abgleichtabelle]  ";
            SqlCommand command1 = new SqlCommand(selecte, conn);
            conn.Open();
            SqlDataReader dReader1 = command1.ExecuteReader();
            
            while (dReader1.Read())
            {

                behandlungupdateserver(dReader1["Tabelle"].ToString(), System.Convert.ToInt64(dReader1["Id"]), System.Convert.ToInt64(dReader1["sid"]), System.Convert.ToInt64(dReader1["clastupdate"]), System.Convert.ToInt16(dReader1["le"]));

            }

            dReader1.Close();
            conn.Close();
            // The fresh Server.bak is taken after the ids are refreshed, so the next
            // restore("Server") starts from this state.
            serveridholen();
            backup("Server");
           
            
            
            progressBar1.Value = 100;
            progressBar2.Value = 100;
            
            Logik.DBAccess.StatusSp("kassasasperren " + kassanr + "," + Mandant + ",1");
            return ;
        }

        /// <summary>
        /// Copies server rows with id above sidd into the same local table, keeping their Id, and
        /// logs each statement. A row is inserted only when Logik.DBAccess.SQLEx returns 0 for a
        /// lookup of its id; k then takes Max(Id) of the local table and, for le = 1, rdetserver
        /// copies the children.
        /// </summary>
        private void behandlunserver(String name, long idd, long sidd, long oid, int le)
        {

            long n = 0;
            long k1 = 0;
            SqlConnection conn = new SqlConnection(connStr);
            SqlConnection conn2 = new SqlConnection(connStringserver);

            string selecte;

            selecte = "SELECT *  FROM " + name + " where id >  " + sidd.ToString();
            SqlCommand command = new SqlCommand(selecte, conn2);
            command.CommandTimeout = 10000;
            conn2.Open();
            SqlDataReader dReader = command.ExecuteReader();

            progressBar2.Value = 80;
            Application.DoEvents();

            string zaehler = "0";

            string q1 = "";
            string a = "";
            string d = "";
            try
            {
                string schluessel = "";
                while (dReader.Read())
                {
                    q1 = "";
                    a = "";
                    d = "";
                    for (int j = 0; j < dReader.FieldCount; j++)
                    {

                        if (dReader.GetName(j) == "Schluessel")
                            schluessel = nullg(dReader[j].ToString().Replace(",", "."));

                        // Unlike the push, Id stays in the column list so the local row gets the
                        // server's id.
                        if (dReader.GetName(j) == "Id")
                            n = System.Convert.ToInt64(dReader[j]);
                        if (a == "")
                            a = spalte(dReader.GetName(j));
                        else
                            a = a + "," + spalte(dReader.GetName(j));
                        d = d + nullg(dReader[j].ToString().Replace(",", "."));
                        if (j < dReader.FieldCount - 1)
                            d = d + ",";
                    }
                    progressBar2.Value = 50;
                    

                    String k = "", t = "";
                    if (name == "Einstellungen")
                    {
                        t = "IF not EXISTS(SELECT 1 FROM [dbo].[Einstellungen]  WHERE Schluessel=  " + schluessel + ") ";
                    }
                    if (a != "")
                    {
                        long anzahl = Logik.DBAccess.SQLEx(" select isnull(id,'') from " + name + " where id = " + n);
                        if (anzahl == 0)
                        {
                            conn.Open();
                            // IDENTITY_INSERT ON lets explicit values go into the identity column;
                            // SQL Server allows it for only one table per session at a time.
                            d = "SET IDENTITY_INSERT " + name + " ON;" + t + "  Insert into " + name + " (" + a + ") values ( " + d + "); select Max(Id) from " + name;
                            SqlCommand command2 = new SqlCommand(d, conn);
                            k = command2.ExecuteScalar().ToString();
                        }
                        conn.Close();

                        StreamWriter sw1 = new StreamWriter("c://Alrevan//RVS\\timelogserver.txt", true);
                        sw1.WriteLine(d);

                        sw1.Close();
                      
                        {
                            // k stays empty when the insert was skipped, so rows already present
                            // locally get no child copy.
                            if (le == 1)
                                if (k != "")
                                    rdetserver(idd, k, n);
                        }
                        d = "";
                        a = "";
                    }
                }
                conn.Open();
                // Switched off after the last row so later plain inserts into this table number
                // themselves again.
                d = "SET IDENTITY_INSERT " + name + " Off; ";
                SqlCommand command3 = new SqlCommand(d, conn);
                command3.ExecuteNonQuery();
                conn.Close();
                dReader.Close();

                conn2.Close();
            }
            catch (Exception e)
            {
                Fehler = true;
                conn.Close();
                dReader.Close();
                conn2.Close();
            }
        }
        /// <summary>
        /// Copies the children of one pulled parent: for each local Abgleichtabelle entry with
        /// obertabelleid idd, server rows whose Subtabelle column equals dnr are inserted locally
        /// with every column, Id included, under IDENTITY_INSERT ON, which is switched off again
        /// after each row. nr is not substituted here, so the link column keeps the server value.
        /// </summary>
        private void rdetserver(long idd, String nr, long dnr)
        {
            SqlConnection conn = new SqlConnection(connStringserver);
            SqlConnection conn1 = new SqlConnection(connStringserver);
            SqlConnection conn2 = new SqlConnection(connStr);
            SqlConnection conn3 = new SqlConnection(connStr);

            string selecte;
            // The child table list comes from the local Abgleichtabelle, while the rows come from
            // the server.
            selecte = "SELECT [Id] ,[Tabelle],isnull([sid],0) as sid,Subtabelle FROM [dbo].[Abgleichtabelle] where obertabelleid= " + idd;
            SqlCommand command = new SqlCommand(selecte, conn2);
            command.CommandTimeout = 10000;
           conn2.Open();
            SqlDataReader dReader = command.ExecuteReader();

            while (dReader.Read())
            {
                string  selecte1;

                selecte1 = "SELECT *  FROM " + dReader["Tabelle"].ToString() + " where " + dReader["Subtabelle"].ToString() + " = " + dnr + " order by id ";
                SqlCommand command1 = new SqlCommand(selecte1, conn);
                conn.Open();
                SqlDataReader dReader1 = command1.ExecuteReader();

                progressBar2.Value = 10;
                Application.DoEvents();

                try
                {
                    string dz = "";
                    selecte = "";
                    while (dReader1.Read())
                    {
                        selecte = " ";

                        for (int j = 0; j < dReader1.FieldCount; j++)
                        {

                            if (dz == "")
                                dz = spalte(dReader1.GetName(j));
                            else
                                dz = dz + "," + spalte(dReader1.GetName(j));

                            selecte = selecte + nullg(dReader1[j].ToString().Replace(",", "."));

                          
                            if (j < dReader1.FieldCount - 1)
                                selecte = selecte + ",";
                        }
                        selecte = "SET IDENTITY_INSERT " + dReader["Tabelle"].ToString() + " ON;  Insert into " + dReader["Tabelle"].ToString() + " (" + dz + ") values ( " + selecte + "); select Max(Id) from " + dReader["Tabelle"].ToString();
                        conn3.Open();
                        SqlCommand newCommand = new SqlCommand(selecte, conn3);
                        string k = newCommand.ExecuteScalar().ToString();
                        conn3.Close();
                        // dz must be emptied per row, since its empty state decides whether a
                        // comma goes before the next column name.
                        dz = "";
                        selecte = " ";


                        conn3.Open();
                        selecte = "SET IDENTITY_INSERT " + dReader["Tabelle"].ToString() + " Off; ";
                        SqlCommand command3 = new SqlCommand(selecte, conn3);
                        command3.ExecuteNonQuery();
                        conn3.Close();
                    }
                    dReader1.Close();

                    conn.Close();
                }
                catch (Exception e)
                {
                    Fehler = true;
                    conn.Close();
                    dReader1.Close();
                    conn.Close();
                    conn3.Close();
                }
                conn.Close();
            }
            progressBar2.Value = 90;
            Application.DoEvents();
            dReader.Close();
            conn.Close();
            conn2.Close();
        }
        /// <summary>
        /// Reads a whole file into a byte array sized from its length; Read may return fewer bytes
        /// than asked, so the loop continues from offset sum until it returns 0, and finally closes
        /// the stream even when a read fails.
        /// </summary>
        public static byte[] ReadFile(string filePath)
        {
            byte[] buffer;
            FileStream fileStream = new FileStream(filePath, FileMode.Open, FileAccess.Read);
            try
            {
                int length = (int)fileStream.Length;  // get file length
                buffer = new byte[length];            // create buffer
                int count;                            // actual number of bytes read
                int sum = 0;                          // total number of bytes read

                // read until Read method returns 0 (end of the stream has been reached)
                while ((count = fileStream.Read(buffer, sum, length - sum)) > 0)
                    sum += count;  // sum is a buffer offset for next reading
            }
            finally
            {
                fileStream.Close();
            }
            return buffer;
        }

        private void button8_Click(object sender, EventArgs e)
        {
            serveridholen();
        }

        /// <summary>
        /// Writes a full backup of the rvstes database to extractPath over the local connection;
        /// WITH FORMAT overwrites any backup sets already in that file.
        /// </summary>
        private void button3_Click(object sender, EventArgs e)
        {
            SqlConnection conn = new SqlConnection(connStr);
            conn.Open();
            string sql1 = " BACKUP DATABASE rvstes TO DISK = '" + this.extractPath + "'  WITH FORMAT,  MEDIANAME = 'Z_SQLServerBackups', NAME = 'Full Backup of rvstes ' ";
            SqlCommand myCommand3 = new SqlCommand(sql1, conn);
            myCommand3.CommandTimeout = 10000;
            myCommand3.ExecuteNonQuery();
            conn.Close();
        }

        private void button4_Click(object sender, EventArgs e)
        {
            restore("w");
        }
        private void backup(string nam)
        {
            SqlConnection conn = new SqlConnection(connStr);
            conn.Open();
            string sql1 = " BACKUP DATABASE  " + Dantenbankname + " TO DISK = 'c://Alrevan//RVS//" + nam + ".bak'  WITH FORMAT,  MEDIANAME = 'Z_SQLServerBackups', NAME = 'Full Backup of  " + Dantenbankname + " ' ";
            SqlCommand myCommand3 = new SqlCommand(sql1, conn);
            myCommand3.CommandTimeout = 10000;
            myCommand3.ExecuteNonQuery();
            conn.Close();
        }
        private void restore(string nam)
        {
            if (System.IO.File.Exists("c://Alrevan//RVS//" + nam + ".bak"))
            {
                SqlConnection conn = new SqlConnection(connStr);

                try
                {
                    label1.Text = " Weldator restore";
                    Application.DoEvents();
                    string sql4 = "ALTER DATABASE  " + Dantenbankname + " SET SINGLE_USER WITH ROLLBACK IMMEDIATE";
                    SqlCommand myCommand4 = new SqlCommand(sql4, conn);
                    conn.Open();
                    myCommand4.CommandTimeout = 100000;
                    myCommand4.ExecuteNonQuery();
                    conn.Close();
                    progressBar1.Value = 75;

                    label1.Text = " Weldator Restore1";
                    Application.DoEvents();

                    // USE MASTER moves this session off the database being restored, which RESTORE
                    // needs.
                    string sql = " USE MASTER; RESTORE DATABASE " + Dantenbankname + " FROM DISK='c://Alrevan//RVS//" + nam + ".bak'";
                    SqlCommand myCommand = new SqlCommand(sql, conn);
                    conn.Open();
                    myCommand.CommandTimeout = 100000;
                    myCommand.ExecuteNonQuery();
                    conn.Close();

                    label1.Text = " Weldator Restore2";
                    Application.DoEvents();

                    progressBar1.Value = 100;
                    progressBar2.Value = 100;
                    label1.Text = " Fertig";
                    Application.DoEvents();

                }
                catch (Exception e)
                {
                    MessageBox.Show("Fehler " + e.Message);
                    string sql2 = "ALTER DATABASE " + Dantenbankname + " SET MULTI_USER ";
                    SqlCommand myCommand2 = new SqlCommand(sql2, conn);
                    conn.Close();
                    conn.Open();
                    myCommand2.CommandTimeout = 100000;
                    myCommand2.ExecuteNonQuery();
                    conn.Close();
                }
                finally
                {
                    string sql2 = "ALTER DATABASE " + Dantenbankname + " SET MULTI_USER ";
                    SqlCommand myCommand2 = new SqlCommand(sql2, conn);
                    conn.Close();
                    conn.Open();
                    myCommand2.CommandTimeout = 100000;
                    myCommand2.ExecuteNonQuery();
                    conn.Close();
                }
            }

        }

        /// <summary>
        /// Runs kassasasperren with the register number, Mandant and 1 directly on the sync server,
        /// the same procedure and arguments server() passes through Logik.DBAccess at its end.
        /// </summary>
        private void button9_Click(object sender, EventArgs e)
        {
            SqlConnection conn = new SqlConnection(connStringserver);
            SqlConnection conn2 = new SqlConnection(connStr);

            string selectidd;
            selectidd = "kassasasperren " + kassanr + "," + Mandant + ",1";
            SqlCommand commandd = new SqlCommand(selectidd, conn);
            conn.Open();
            commandd.ExecuteNonQuery();
            conn.Close();
            
        }
        private void button10_Click(object sender, EventArgs e)
        {
         
        }

        /// <summary>
        /// Stores the selected row's server and instance, plus the rvs setting, in Datei.ini, then
        /// writes a connection string for the local database on that instance into
        /// Mandanten.Datenbank for this Mandant, over a connection to the rvs_user catalog. Nothing
        /// happens without a selected row, and connStr keeps pointing at rvs_user until the restart
        /// on close rebuilds it.
        /// </summary>
        private void button11_Click(object sender, EventArgs e)
        {
            if (dataGridView1.SelectedRows.Count > 0)
            {
                DataRow dr1 = ((DataRowView)dataGridView1.SelectedRows[0].DataBoundItem).Row;
                string zt = Convert.ToString(dr1["ServerName"]);
                string sj = Convert.ToString(dr1["InstanceName"]);
                Ini.IniFile f = new IniFile("c://Alrevan//RVS//Datei.ini");
                f.IniWriteValue("RVS", "Name", Convert.ToString(Properties.Settings.Default.rvs));
                f.IniWriteValue("RVS", "server", zt);
                f.IniWriteValue("RVS", "instanz", sj);

                connStr = "Integrated Security=SSPI;Persist Security Info=False;User ID=rvs;Initial Catalog=rvs_user;Data Source=" + zt + "\\" + sj;
                                
                SqlConnection conn = new SqlConnection(connStr);
                conn.Open();
                SqlCommand command = new SqlCommand("Update Mandanten set Datenbank = @datenbank where id = @id", conn);
                command.Parameters.AddWithValue("@datenbank", "Integrated Security=SSPI;Persist Security Info=False;User ID=rvs;Initial Catalog=" + Dantenbankname + ";Data Source=" + zt + "\\" + sj);
                command.Parameters.AddWithValue("@id", Mandant);
                command.ExecuteNonQuery();
                conn.Close();
            }
        }
        private void Datenabgleich_Shown(object sender, EventArgs e)
        {
            // With the setup group shown, the grid lists SQL Server instances visible on the
            // network; button11_Click reads its ServerName and InstanceName columns.
            if (groupBox2.Visible)
            {
                 dataGridView1.DataSource = System.Data.Sql.SqlDataSourceEnumerator.Instance.GetDataSources();
            }
            else
            {
                string id = Logik.DBAccess.SQLExstring(" select max(sid) from Abgleichtabelle ");
                if (id == "") {
                }

            }
        }

        private void Datenabgleich_FormClosing(object sender, FormClosingEventArgs e)
        {

        }

        /// <summary>
        /// Closing the form restarts the application, so a new Datei.ini or a restored database is
        /// picked up by a fresh start.
        /// </summary>
        private void Datenabgleich_FormClosed(object sender, FormClosedEventArgs e)
        {
            Application.ExitThread();
            Application.Restart();
            Application.ExitThread();
        }

    }



}
