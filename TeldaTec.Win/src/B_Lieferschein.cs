/*
 * Downloads delivery-note XML files from an FTP server and imports their semen positions into the
 * database, then closes the form. When the form is shown, getFileList asks the server for its file
 * names, adds each to listBox1, downloads it next to the executable and deletes it on the server.
 * bst then loads every entry in listBox1 from that directory, creates missing articles, and writes
 * one Lieferungen1Details row per position under Id. listBox1 already holds designer-set entries,
 * so those are loaded too.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using TeldaTec.Logik;
using System.Xml;
using System.Net;
using System.IO;
using System.Linq;

namespace TeldaTec.Win
{
    /// <summary>
    /// Winform zum Abholen und Einlesen der Lieferscheine vom FTP-Server.
    /// </summary>
    public partial class B_Lieferschein : Form
    {
        // Private Felder.

        private string pfad;
        /// <summary>
        /// FTP credentials read once in the constructor; if a setting is missing, the field stays
        /// null.
        /// </summary>
        string user, pas, pin;
        long Kundenid;
        /// <summary>
        /// Directory of the running assembly; getFileList saves downloads here and bst loads from
        /// here, so both must use the same path.
        /// </summary>
        string fit = "";

        /// <summary>
        /// k is stored as Kundenid; id becomes Id, the LieferungId written into every imported
        /// detail row.
        /// </summary>
        public B_Lieferschein(int a, long k,long id)
        {
            InitializeComponent();
            Kundenid = k;
            Id = id;
            fit=Path.GetDirectoryName(System.Reflection.Assembly.GetExecutingAssembly().GetModules()[0].FullyQualifiedName);
            string hlp;
            if (Einstellungen.Instance.Laden("txtftpuser", out hlp))
                user = hlp;
            if (Einstellungen.Instance.Laden("txtftppaswort", out hlp))
                pas = hlp;
            if (Einstellungen.Instance.Laden("txtftppin", out hlp))
                pin = hlp;
        }


        string nr;
        long Id;


        /// <summary>
        /// Writes the detailed root listing of the server to the console; the button is hidden in
        /// the designer.
        /// </summary>
        private void button1_Click(object sender, EventArgs e)
        {
            ftp client = new ftp("files.lieferserver.example", user, pas);
            //List all directory on ftp
            string[] simpleDirectoryListing = client.directoryListDetailed("/");
            string[] simpleDirectoryListing1 = client.directoryListSimple("/");
            for (int zaehler1 = 0; zaehler1 < simpleDirectoryListing.Count(); zaehler1++)
            {
                Console.WriteLine(simpleDirectoryListing[zaehler1]);
            }
            client = null;
        }

        private void button2_Click(object sender, EventArgs e)
        {
            
            getFileList("ftp://files.lieferserver.example/", user, pas);
        }
        /// <summary>
        /// Credentials come from the user and pas fields, not from the username and password
        /// parameters.
        /// </summary>
        private void getFileList(string FTPAddress, string username, string password)

        {
            ftp client = new ftp("files.lieferserver.example", user, pas);
            List<string> result = new List<string>();



            try
            {
                //Create FTP request

                FtpWebRequest request = (FtpWebRequest)WebRequest.Create(FTPAddress);

                // NLST returns bare names, one per line, and each name is used below as both the
                // remote and the local file name.
                request.Method = "NLST";

                request.Credentials = new NetworkCredential(user, pas);
                request.UsePassive = true;
                request.UseBinary = true;
                request.KeepAlive = false;



                //Get the FTP Server's Response Stream

                FtpWebResponse response = (FtpWebResponse)request.GetResponse();

                Stream responseStream = response.GetResponseStream();

                StreamReader reader = new StreamReader(responseStream);
                // Progress only advances while below 98: +10 once connected, +1 per file and per
                // imported row.
                if (progressBar1.Value < 98)
                    progressBar1.Value = progressBar1.Value + 10;
                while (!reader.EndOfStream)

                {
                    // Keeps the form repainting while lines are read.
                    System.Windows.Forms.Application.DoEvents();
                    result.Add(reader.ReadLine());

                }
                reader.Close();
                responseStream.Close();
                response.Close();

            }
            catch (Exception)
            {
                // Lines read before a failure stay in result and are still downloaded below.
                MessageBox.Show("There was an error connecting to the FTP Server");
            }
            if (result.Count != 0)
            {
                foreach (string line in result)

                {
                    listBox1.Items.Add(line);

                    // The remote file is deleted only after the download call, so the next run
                    // does not fetch it again.
                    client.download(line,fit+"\\" + line);
                    if (progressBar1.Value < 98)
                        progressBar1.Value = progressBar1.Value + 1;
                    client.delete(line);

                }
            }
            // Runs even when nothing was fetched, importing whatever listBox1 holds.
            bst();

        
     }

        
        private void button3_Click(object sender, EventArgs e)
        {
            bst();
        }

        /// <summary>
        /// Doubles single quotes for use inside SQL string literals, e.g. O'Brien becomes O''Brien;
        /// null stays null.
        /// </summary>
        private static string SqlText(string wert)
        {
            return wert == null ? null : wert.Replace("'", "''");
        }

        private void bst()
        {
            string pinnr = "";
            string lieferdatum = "";
            try
            {
                XmlDocument doc = new XmlDocument();


                foreach (var one in listBox1.Items)

                {

                    try
                    {
                    // Reset per file so a date from the previous file is not reused.
                    lieferdatum = "";
                    doc.Load(fit+"\\" + one.ToString());



                    // If several nodes match, only the last one's value remains.
                    foreach (XmlNode node1 in doc.SelectNodes("/Root/DatenlieferungBesamungsstation/Empfaenger"))
                    {
                        pinnr = node1["PinCode"].InnerText;
                    }

                    foreach (XmlNode node1 in doc.SelectNodes("/Root/DatenlieferungBesamungsstation/Lieferschein"))
                    {
                        lieferdatum =node1["Lieferdatum"].InnerText;
                    }

                    foreach (XmlNode node1 in doc.SelectNodes("/Root/DatenlieferungBesamungsstation/Lieferschein/SamenPositionen/Samen"))

                    {

                        string artnr = node1["ISOLebensnummer"].InnerText;
                        // Only positions delivered after a fixed cutoff date are imported. An
                        // empty or unparsable Lieferdatum throws here, and the per-file catch
                        // reports it.
                        if (Convert.ToDateTime(lieferdatum) > Convert.ToDateTime("01.01.2016"))
                        {
                            float artikelid = 0;
                            // A result below 1 is treated as "no article yet" for this
                            // ISOLebensnummer in group 3.
                            float hlp = DBAccess.Abfragezahl("   select  ID from artikel where  Verabreichungsdauer ='" + SqlText(artnr) + "' and Artikelgruppe = 3 ");
                            artikelid = hlp;
                            if (hlp < 1)
                            {
                                // Creates the article and its details row, then reads back its ID
                                // so the detail row below can refer to it.
                                DBAccess.StatusSp(" insert into[dbo].[Artikel] ( [ArtikelId] ,Verabreichungsdauer,[Text] ,[MwStSatz],[Favoriten] ,[Artikelgruppe] ,[ArtikelArt] ,[DI]) values (    [dbo].[ohrum] ('" + SqlText(node1["ISOLebensnummer"].InnerText) + "'),'" + SqlText(node1["ISOLebensnummer"].InnerText) + "','" + SqlText(node1["Bezeichnung"].InnerText) + "','" + SqlText(node1["Mwst"].InnerText) + "',1,3,1,'" + SqlText(node1["Rasse"].InnerText) + "')");
                                artikelid = DBAccess.Abfragezahl("   select  ID from artikel where  Artikelid='" + SqlText(artnr) + "' and Artikelgruppe = 3 ");
                                DBAccess.StatusSp("   insert into [dbo].[ArtikelDetails] ([ArtikelId] ,[Menge]  ,[Rabatt] ,[Preis],[Summe]   ,[LastUpdate] ,[Listenpreis] ,[Einkaufspreis] ,[Einheit] ) values  (" + artikelid + ",'" + SqlText(node1["Menge"].InnerText) + "',0,0,0,0,0,'" + SqlText(node1["Preis"].InnerText) + "','Stk')"); 
                            }
                            // One detail row per Samen node, tied to the delivery Id, with the
                            // ISOLebensnummer converted through ohrum.
                            string sql = " insert into [dbo].[Lieferungen1Details] ( [LastUpdate] ,[LieferungId] ,[ArtikelId] ,[Text]  ,[Menge]  ,[Einkaufspreis] ,[MwStSatz] ,[Rabatt]    ,[Preis],[Summe]  ,[Einheit] ,[Liefermenge] ,[ArtikelNr]   ,[Ablaufdatum]  ,[ChargenNr]   ,[liefernr],[lieferdatum])  values(0," + Id + ",[dbo].[ohrum] ('" + SqlText(node1["ISOLebensnummer"].InnerText) + "'),'" + SqlText(node1["Bezeichnung"].InnerText) + "','" + SqlText(node1["Menge"].InnerText) + "','" + SqlText(node1["Preis"].InnerText) + "','" + SqlText(node1["Mwst"].InnerText) + "',0,0,0,'Stk','" + SqlText(node1["Menge"].InnerText) + "','" + artikelid + "','" + SqlText(node1["Produktionsjahr"].InnerText) + "','" + SqlText(node1["Charge"].InnerText) + "',33,'" + SqlText(lieferdatum) + "')";
                            DBAccess.StatusSp(sql);
                            if (progressBar1.Value < 98)
                                progressBar1.Value = progressBar1.Value + 1;

                        }

                    }

                ftp client = new ftp("files.lieferserver.example", user, pas);
                    }
                    catch (Exception expp1)
                    {
                        // A failing file is reported and skipped; the loop goes on with the next
                        // entry.
                        MessageBox.Show(fit + "\\" + one.ToString() + ": " + expp1.Message);
                    }
            }
            
            
            }
            catch (Exception expp)
            {

                // Errors outside the per-file loop are shown in the title bar and in a message
                // box.
                Text= expp.Message;
                MessageBox.Show(expp.Message);
            }
            // The form always closes after an import attempt, whether or not it succeeded.
            Close();
        }

        /// <summary>
        /// The import starts on its own as soon as the form is shown; the Start button is hidden.
        /// </summary>
        private void B_Lieferschein_Shown(object sender, EventArgs e)
        {
            getFileList("ftp://files.lieferserver.example/", user, pas);
         
        }
    }
}
