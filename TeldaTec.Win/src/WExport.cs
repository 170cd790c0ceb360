/*
 * Runs the monthly invoice exports from a docked window. The month, year and date controls choose
 * the period. Each button either opens a list or viewer window or runs one export. The export
 * handlers read document counters from a year-keyed INI section, empty the dBASE export tables,
 * fetch rows through DBAccess, write one semicolon-separated bank line per row to a text file, and
 * insert booking rows with positional OLE DB parameters. Three of them write the advanced counters
 * back after a Yes answer. The counter fields and the lazily created connections are shared by all
 * handlers, so each numbering handler first reloads or resets the counters it uses.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;
using System.Data.OleDb;
using System.Data.SqlClient;

using TeldaTec.Logik;
using System.IO;
using System.Text;

using Ionic.Zip;
using System.Drawing;

using Ini;
using WeifenLuo.WinFormsUI.Docking;

namespace TeldaTec.Win

   
{
    /// <summary>
    /// Docked window for the monthly invoices. It exports bank text files and accounting bookings
    /// to dBASE tables and keeps document counters in INI files.
    /// </summary>
    public class WExport : DockContent
    {
        /// <summary>
        /// Holds the last result set fetched by an export handler. Each export overwrites it, and
        /// button2_Click_1, button7_Click and button8_Click then pass it whole to their report
        /// windows.
        /// </summary>
        private DataTable auswahl;
        /// <summary>
        /// Kept so button1_Click_1 can show the existing list window again instead of creating a
        /// second one.
        /// </summary>
        private MonatsRechnungListeNeu monatsRechnungListeneu;
        /// <summary>
        /// Kept for the same reuse rule in button5_Click_1.
        /// </summary>
        private MonatsRechnungListe monatsRechnungListe;
        /// <summary>
        /// Running document counters for AR, ER and BE numbers, loaded from and written back to an
        /// INI file.
        /// </summary>
        int ar = 0;
        int er = 0;
        /// <summary>
        /// The be value is also stored under the BANUMMER and SONUMMER keys. Every write-back in
        /// this class puts the same number under all three keys.
        /// </summary>
        int be = 0;

        private PictureBox pictureBox1;
        private Panel panel1;
        private Panel panel2;
        private Panel panel3;
        private Panel panel6;
        private Panel panel7;
        private Panel panel8;
        private TableLayoutPanel tableLayoutPanel2;
        private GroupBox groupBox4;
        private Label label4;
        /// <summary>
        /// The month is taken from SelectedIndex rather than from the item text, so the empty first
        /// item must stay at index 0.
        /// </summary>
        private ComboBox MonatMail;
        /// <summary>
        /// Limited to 2009–2100 by InitializeComponent. Its Text and Value feed the year arguments
        /// of the DBAccess queries.
        /// </summary>
        private NumericUpDown Jahrm;
        private Label label9;
        private ToolStrip tMenue;
        private ToolStripButton tMenueClose;
        private ToolStripSeparator tMenueSep0;
        private Button button1;
        private SaveFileDialog EXPORT;
        private PrintDialog dlgPrint;
        private ToolStripButton toolStripButton1;
        private Label label1;
        private GroupBox groupBox2;
        /// <summary>
        /// Gives the invoice date for MonatsRechnungListeNeu and the date printed in the bank
        /// lines. In button2_Click_1 and button3_Click_1 it also gives the three booking date
        /// columns.
        /// </summary>
        private DateTimePicker datumneu;
        private GroupBox groupBox3;
        private Button button5;
        private ListBox lstReports;
        private GroupBox groupBox1;
        private Label label3;
        /// <summary>
        /// With txtgnr, bounds the credit note number range. Both are passed to DBAccess as typed,
        /// also to elbaExport.
        /// </summary>
        private TextBox txtgbisnr;
        private Label label2;
        private TextBox txtgnr;
        private Button button4;
        private Button button6;
         /// <summary>
         /// Reference date passed to every DBAccess export query except MonatsrechnungExport.
         /// </summary>
         private DateTimePicker dateTimePicker1;
        
        private GroupBox groupBox5;
        private Button button2;
        private Button button3;
        private Button button7;
        /// <summary>
        /// Holds the four-digit financial year set by WExport_Load. It names the INI section, and
        /// its last two digits name the Paradox tables.
        /// </summary>
        private TextBox textBox1;
        private Button button8;

        /// <summary>
        /// The dBASE tables are the .dbf files in the root of drive F. With Jet's dBASE driver the
        /// folder is the database and each file is a table.
        /// </summary>
        string strCon = @"Provider=Microsoft.Jet.OLEDB.4.0;Data Source=f:\;Extended Properties=dBASE IV;User ID=Admin;Password=;";


        // The connections are made when a handler first uses them: where OLE DB is missing (Mono) creating one throws,
        // and the window would not open.
        OleDbConnection jet, paradox;
        /// <summary>
        /// Created on first access and cached in jet. Handlers open and close it around each
        /// command and never hold it open across statements.
        /// </summary>
        OleDbConnection con { get { return jet ?? (jet = new OleDbConnection(@"Provider=Microsoft.Jet.OLEDB.4.0;Data Source=f:\;Extended Properties=dBASE IV;User ID=Admin;Password=;")); } }
        /// <summary>
        /// Paradox tables in this folder, named per year such as FOP20.DB and FZAHL20.db.
        /// </summary>
        OleDbConnection cond { get { return paradox ?? (paradox = new OleDbConnection(@"Provider=Microsoft.Jet.OLEDB.4.0;Extended Properties=Paradox 7.x; Data Source=C:\\gswin\00004;Mode=ReadWrite;")); } }

        Viewer viewer = null;

        /// <summary>
        /// Designer container that Dispose releases.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// InitializeComponent must run first, so MonatMail and Jahrm exist before the
        /// previous-month preselection below.
        /// </summary>
        public WExport()
        {

            InitializeComponent();

            // Preselects the previous month. January gives 0, which wraps to December of the
            // previous year.
            int monat = Convert.ToInt16(DateTime.Now.Month) -1;
            int jahr = Convert.ToInt16(DateTime.Now.Year)  ;

            if (monat < 1)
            {
                monat = 12;
                jahr -= 1;


            }

            // MonatMail starts with an empty entry, so SelectedIndex equals the month number (1 =
            // Jänner … 12 = Dezember).
            MonatMail.SelectedIndex = monat;
            // Jahrm accepts only 2009 to 2100, so a computed year outside that range makes the
            // Value assignment throw ArgumentOutOfRangeException.
            Jahrm.Value = jahr;

        }

        /// <summary>
        /// Wired to FormClosing by InitializeComponent. It leaves the event arguments alone, so
        /// closing is never cancelled here.
        /// </summary>
        private void Startseite_FormClosing(object sender, FormClosingEventArgs e)
        {
        }


        /// <summary>
        /// Returns true once a report entry is selected and no exception is raised. The wait cursor
        /// is set only after the empty-selection check.
        /// </summary>
        private bool LoadReport()
        {
            // Returns false without touching the cursor when no report is selected.
            if (lstReports.Text.Length == 0) return false;
            bool success = true;
            this.Cursor = Cursors.WaitCursor;
            try
            {


            }
            catch (Exception ex)
            {
                MessageBox.Show("Failed to load the report:\r\n" + ex.Message);
                success = false;
            }
            // Runs after both the try and the catch path, so the cursor returns to normal whether
            // or not loading failed.
            this.Cursor = Cursors.Default;
            return success;
        }






        /// <summary>
        /// Opens a new Viewer in the same DockPanel as this window and calls OpenAngebot with 1.
        /// Each click creates another viewer.
        /// </summary>
        private void button2_Click(object sender, EventArgs e)
        {

           Viewer pan = new Viewer();
           pan.Show(this.DockPanel);
           pan.OpenAngebot(1);

        }





        /// <summary>
        /// Closes this docked window. The close button wired into tMenue is toolStripButton1, which
        /// does the same.
        /// </summary>
        private void tMenueClose_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// If the empty first month entry is selected, the date text becomes "01.0.&lt;year&gt;",
        /// which Convert.ToDateTime rejects with a FormatException before any window is created.
        /// </summary>
        private void button1_Click_1(object sender, EventArgs e)
        {
            // An open list window is reused. A new one is only created once the previous one has
            // been closed.
            if (monatsRechnungListeneu == null || monatsRechnungListeneu.IsDisposed)

            {
                // The first of the month is built as text and parsed with the current culture,
                // e.g. "01.2.2024". This relies on a day.month.year date order.
                monatsRechnungListeneu = new MonatsRechnungListeNeu(Jahrm.Text,MonatMail.SelectedIndex,
                    Convert.ToDateTime("01." + MonatMail.SelectedIndex + "." + Jahrm.Text)
                    ,datumneu.Value);

            }

            // Docks the list into the DockPanel hosting this window, whether the instance is new
            // or kept from before.
            monatsRechnungListeneu.Show(this.DockPanel);

        }

        /// <summary>
        /// Writes the selected month's invoice rows from DBAccess.MonatsrechnungExport to a text
        /// file chosen in a save dialog. Cancelling only shows a message.
        /// </summary>
        private void button4_Click_1(object sender, EventArgs e)
        {
            // The dialog is local and is disposed after writing. The designer's EXPORT dialog is
            // not used here.
            SaveFileDialog saveFileDialog1 = new SaveFileDialog();
            saveFileDialog1.DefaultExt = "txt";
            saveFileDialog1.Filter = "Text file (*.txt)|*.txt|XML file (*.xml)|*.xml|All files (*.*)|*.*";
            saveFileDialog1.AddExtension = true;
            saveFileDialog1.RestoreDirectory = true;
            saveFileDialog1.Title = "Export?";
            saveFileDialog1.InitialDirectory = @"C:/";



           if (saveFileDialog1.ShowDialog() == DialogResult.OK)
              {


                  // AppendText creates the file when it does not exist yet.
                  FileInfo fifi = new FileInfo(saveFileDialog1.FileName);
                // AppendText adds to an existing file, so exporting twice to the same name doubles
                // the lines.
                StreamWriter sw = fifi.AppendText();

                // Writes one semicolon-separated line per row: name, bank code, account, gross
                // total.
                auswahl = DBAccess.MonatsrechnungExport(Jahrm.Text,MonatMail.SelectedIndex);

                // An empty result leaves the file with no new lines but still creates it if it was
                // missing.
                foreach (DataRow row in auswahl.Rows)
                {
                    // Values are written in their default string form, so SummeBrutto uses the
                    // current culture's decimal separator, e.g. "12,50" under a German culture.
                    sw.Write(row["Name1"] + ";" + row["blz"] + ";" + row["konto"] + ";" + row["SummeBrutto"]);
                    sw.Write(Environment.NewLine);
                }

                saveFileDialog1.Dispose();
                saveFileDialog1 = null;
               
                // Close flushes the buffered lines to disk. Until then the file may be incomplete.
                sw.Close();




            }
            else
            {
                MessageBox.Show("You hit cancel or closed the dialog.");
            }


        }

        /// <summary>
        /// Same reuse rule as button1_Click_1, but MonatsRechnungListe is created without the
        /// period or date arguments.
        /// </summary>
        private void button5_Click_1(object sender, EventArgs e)
        {
            if (monatsRechnungListe == null || monatsRechnungListe.IsDisposed)

            {
                monatsRechnungListe = new MonatsRechnungListe();
            }

            monatsRechnungListe.Show(this.DockPanel);

        }

        /// <summary>
        /// Wired to toolStripButton1, the only item in tMenue.
        /// </summary>
        private void toolStripButton1_Click(object sender, EventArgs e)
        {
            this.Close();
        }



        /// <summary>
        /// Passes straight through to DBAccess.Monatsdruck. The double-click handler ignores the
        /// returned flag.
        /// </summary>
        public bool Monatsdruck(long id, string art)
        {
            return DBAccess.Monatsdruck(id, art);
        }





        private void lstReports_MouseDoubleClick(object sender, MouseEventArgs e)
        {
            // These texts must match the entries of lstReports exactly, or the double-click does
            // nothing.
            if (lstReports.Text == "Sammelrechnung AR")
            {



                // The AR entry passes id 22 and the BE entry id 2212, each with its own type text.
                Monatsdruck(22, "AR") ;


            }


            if (lstReports.Text == "Sammelrechnung BE") Monatsdruck(2212, "BE");

            // Runs for every double-click, even when the text matched neither entry. It returns
            // false only when nothing is selected.
            LoadReport();



        }

        private void button3_Click(object sender, EventArgs e)
        {
        }
        /// <summary>
        /// Stores the counter fields in section F2009 of the INI file under c:\gswin\00001. The
        /// export handlers use the 00004 folder and a section chosen by year.
        /// </summary>
        private void writeini()
        {
            IniFile ini = new IniFile(@"c:\gswin\00001\datei.ini");

            ini.IniWriteValue("F2009", "ARNUMMER", ar.ToString());
            ini.IniWriteValue("F2009", "BENUMMER", be.ToString());
            ini.IniWriteValue("F2009", "BANUMMER", be.ToString());
            ini.IniWriteValue("F2009", "SONUMMER", be.ToString());



        }

        /// <summary>
        /// Bank file for the credit note range, wired to button4. It has the same dialog and append
        /// behaviour as button4_Click_1, but each line starts with fixed payer fields and ends with
        /// a fixed last field.
        /// </summary>
        private void button4_Click(object sender, EventArgs e)
        {
            SaveFileDialog saveFileDialog1 = new SaveFileDialog();
            saveFileDialog1.DefaultExt = "txt";
            saveFileDialog1.Filter = "Text file (*.txt)|*.txt|XML file (*.xml)|*.xml|All files (*.*)|*.*";
            saveFileDialog1.AddExtension = true;
            saveFileDialog1.RestoreDirectory = true;
            saveFileDialog1.Title = "Export?";
            saveFileDialog1.InitialDirectory = @"C:/";

            if (saveFileDialog1.ShowDialog() == DialogResult.OK)
            {


                FileInfo fifi = new FileInfo(saveFileDialog1.FileName);
                StreamWriter sw = fifi.AppendText();

                // Range of credit note numbers from txtgnr to txtgbisnr, plus the date from
                // dateTimePicker1.
                auswahl = DBAccess.gutschriftExport(Convert.ToString(Jahrm.Value), txtgnr.Text, txtgbisnr.Text, Convert.ToString(dateTimePicker1.Value));

                foreach (DataRow row in auswahl.Rows)
                {
                    // Field order is the fixed prefix, name, bank code, account, gross total, then
                    // the fixed last field. A name containing a semicolon shifts every field after
                    // it.
                    sw.Write("UW;Waermeverbund Beispielort ; 00000;AT000000000000000000;" + row["Name1"] + ";" + row["blz"] + ";" + row["konto"] + ";" + row["SummeBrutto"] + ";AT00ZZZ00000000000");
                    sw.Write(Environment.NewLine);
                }

                saveFileDialog1.Dispose();
                saveFileDialog1 = null;

                sw.Close();




            }
            else
            {
                MessageBox.Show("You hit cancel or closed the dialog.");
            }

        }

        /// <summary>
        /// Credit note export to e.txt and to the FIB_EXPliefer and FIB_EXPlieferbank tables. Each
        /// row gets one bank line, an ER-numbered booking with konto 5000 and a B-numbered counter
        /// booking with gkonto 2800. The ER and BE counters are saved only after the user confirms.
        /// </summary>
        private void button6_Click(object sender, EventArgs e)
        {
            // Financial year text that names the INI section for both the read and the write-back.
            string a = textBox1.Text;
            IniFile ini = new IniFile(@"c:\gswin\00004\datei.ini");
            // Counters come from the section "F" plus the year typed in textBox1. A missing or
            // non-numeric entry makes Convert.ToInt32 throw before any file is touched.
            er = Convert.ToInt32(ini.IniReadValue("F" + a, "ERNummer"));
            be = Convert.ToInt32(ini.IniReadValue("F" + a, "BENUMMER"));
            string re = "";
            string ern = "";
            StreamWriter sw;
            string uu = datumneu.Value.Month.ToString("0:MMMM");
            FileInfo fifi = new FileInfo(@"f:\elbamonat\e.txt");
            // FileMode.OpenOrCreate does not truncate, so the old file is deleted first. Otherwise
            // a shorter export would leave the tail of the previous one behind.
            if (fifi.Exists) fifi.Delete();

            // Opened for write only. The file was deleted just before, so the stream starts empty.
            FileStream fs = new FileStream(@"f:\elbamonat\e.txt", FileMode.OpenOrCreate, FileAccess.Write);
            // Encoding.Default writes the ANSI code page, which keeps umlauts in names and texts
            // as single bytes.
            sw = new StreamWriter(fs, Encoding.Default);

			// Same connection string as the strCon field. This handler builds its own connection
			// instead of using con.
			string strCon = @"Provider=Microsoft.Jet.OLEDB.4.0;Data Source=f:\;Extended Properties=dBASE IV;User ID=Admin;Password=;";
			OleDbConnection conn = new OleDbConnection(strCon);


            conn.Open();
            // Both export tables are emptied first, so each run replaces their contents instead of
            // adding to them.
            OleDbCommand comm = new OleDbCommand("delete from [FIB_EXPliefer.dbf] ", conn);





            comm.ExecuteNonQuery();

            // Closed after each delete, so the second delete below runs on a freshly opened
            // connection.
            conn.Close();

            conn.Open();
            OleDbCommand comm1 = new OleDbCommand("delete from [FIB_EXPlieferbank.dbf] ", conn);
            comm1.ExecuteNonQuery();
            conn.Close();

            // Same query and arguments as button4_Click, so both exports select the same credit
            // note rows.
            auswahl = DBAccess.gutschriftExport(Convert.ToString(Jahrm.Value), txtgnr.Text, txtgbisnr.Text, Convert.ToString(dateTimePicker1.Value));






            DialogResult result;

            // Both counters advance once per row and stay in step from their INI start values.
            // Starting from er = 41 and be = 17, the first row gets ER00042 and B000018.
            foreach (DataRow row in auswahl.Rows)
            {

                // The date is written with Convert.ToString and so uses the current culture's date
                // and time format. summebrutto appears twice, once as the amount field and once
                // after the Brutto label.
                sw.Write("UW;" + Convert.ToString(datumneu.Value) + ";AT000000000000000000;;AT00ZZZ00000000000;Waermeverbund Beispielort;" +row["Name1"] + ";" + row["summebrutto"] + ";" + row["blz"] + ";" + row["konto"] + ";;2;EUR;ATU00000000;Hackgut ;Netto: " + row["summenetto"] + ";MWST: " +  row["MWST"] +";Brutto: " + row["summebrutto"] + ";" + row["kundennr"]+";RCUR");
                sw.Write(Environment.NewLine);

                er++;

                // The checks run from the widest range to the narrowest, and each later match
                // overwrites ern, which pads the number to five digits: er = 7 gives "ER00007", er
                // = 123 gives "ER00123". From 100000 on no branch matches and ern keeps its
                // previous value.
                if (er < 100000)

                    ern = "ER" + er ?? "";

                if (er < 10000)

                    ern = "ER0" + er ?? "";

                if (er < 1000)

                    ern = "ER00" + er ?? "";

                if (er < 100)


                    ern = "ER000" + er ?? "";

                if (er < 10)

                    ern = "ER0000" + er ?? "";









                // Padding with spaces lets Substring cut a fixed width even when the name is short
                // or empty.
                string abbucher = row["name1"] + "                                           ";

                // betrag, betrags and betragn get summebrutto, mwst and summenetto in that order.
                // opnummer takes the row column, gkonto the customer number, and all three date
                // columns the row's datum.
                string sql = "insert into [FIB_EXPliefer.dbf] (programm,opnummer,konto,gkonto,betrag,betrags,betragn,stcode,stproz,beleg,[text],datum,redatum,fadatum,bem,kakenn,kbkenn) values ('ff',?,'5000',?,?,?,?,'13','12',?,?,?,?,?,' ',' ',' ')";
                // The text column gets the first 22 characters of the padded name, and beleg gets
                // the ER number built above.
                object[] werte = new object[] { Convert.ToString(row["row"]), Convert.ToString(row["kundennr"]), row["summebrutto"].ToString(), row["mwst"].ToString(), row["summenetto"].ToString(), ern, abbucher.Substring(0, 22), Convert.ToString(row["datum"]), Convert.ToString(row["datum"]), Convert.ToString(row["datum"]) };



                // The connection is opened and closed around every single statement, so each
                // insert stands on its own and earlier rows stay written if a later one fails.
                conn.Open();
                OleDbCommand comm3 = new OleDbCommand(sql, conn);
                // OLE DB binds "?" placeholders by position, not by name, so the order of werte
                // must match the order of the question marks in sql exactly.
                foreach (object wert in werte)
                    comm3.Parameters.AddWithValue("?", wert);



                comm3.ExecuteNonQuery();

                // The B number is derived after the ER booking is written, from the counter
                // advanced here.
                be++;

                // Pads to six digits after the B: be = 7 gives "B000007", be = 1234 gives
                // "B001234".
                if (be < 100000)

                    re = "B0" + be ?? "";

                if (be < 10000)

                    re = "B00" + be ?? "";

                if (be < 1000)

                    re = "B000" + be ?? "";

                if (be < 100)


                    re = "B0000" + be ?? "";

                if (be < 10)

                    re = "B00000" + be ?? "";
                // Closed before the second insert. That insert opens the same connection again.
                conn.Close();
                string bb1 = ("b000000" + be.ToString() )?? "";
                // Counter booking: gkonto is fixed to 2800, konto takes the customer number,
                // betrag and betragn both get the gross total, betrags is '0', and beleg gets the
                // B number.
                sql = "insert into [FIB_EXPlieferbank.dbf] (programm,opnummer,gkonto,konto,betrag,betrags,betragn,stcode,stproz,beleg,[text],datum,redatum,fadatum,bem,kakenn,kbkenn) values ('ff',?,'2800',?,?,'0',?,'0','0',?,?,?,?,?,' ',' ',' ')";
                werte = new object[] { Convert.ToString(row["row"]), Convert.ToString(row["kundennr"]), row["summebrutto"].ToString(), row["summebrutto"].ToString(), re, abbucher.Substring(0, 22), Convert.ToString(row["datum"]), Convert.ToString(row["datum"]), Convert.ToString(row["datum"]) };


                conn.Open();
                OleDbCommand comm2 = new OleDbCommand(sql, conn);
                foreach (object wert in werte)
                    comm2.Parameters.AddWithValue("?", wert);
             
                comm2.ExecuteNonQuery();
                conn.Close();









             }
            // The bank file is closed before the question, so e.txt is complete whether the user
            // answers Yes or No.
            sw.Close();


           result = MessageBox.Show("speichern Fibu?",
                                             "Fibu ?",
                                           MessageBoxButtons.YesNo, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1);
            // On No the ER and BE numbers used in this run are not stored, and the next run starts
            // from the old values again.
            if (result == DialogResult.Yes)
            {

                // Uses the same path and the same section text a as the read at the start, so the
                // counters return to the section they came from.
                IniFile ii = new IniFile(@"c:\gswin\00004\datei.ini");
                ii.IniWriteValue("F"+a, "ERNUMMER", er.ToString());
                ii.IniWriteValue("F" + a, "BENUMMER", be.ToString());
                ii.IniWriteValue("F" + a, "BANUMMER", be.ToString());
                ii.IniWriteValue("F" + a, "SONUMMER", be.ToString());
            }
            



        }



        /// <summary>
        /// AR bookings for the period. It reads the AR counter from section F2018 into a local
        /// variable, empties FIB_EXP.dbf, and for each elbaExport row inserts one booking with
        /// gkonto 4001, numbered AR…/18, and records that number on the customer through
        /// DBAccess.StatusSp. It writes no bank file, and the field ar is left unchanged.
        /// </summary>
        private void button3_Click_1(object sender, EventArgs e)
        {
          
                 IniFile ini = new IniFile(@"c:\gswin\00004\datei.ini");

                 // This local ar hides the ar field for the rest of the method.
                 int ar = Convert.ToInt32(ini.IniReadValue("F2018", "ARNummer"));
                 be = Convert.ToInt32(ini.IniReadValue("F2018", "BENUMMER"));



                 string re = "";
                 string ern = "";

                 string strCon = @"Provider=Microsoft.Jet.OLEDB.4.0;Data Source=f:\;Extended Properties=dBASE IV;User ID=Admin;Password=;";

                OleDbConnection conn = new OleDbConnection(strCon);
              


                conn.Open();
                    // The table is emptied before the loop, so FIB_EXP.dbf ends up holding only
                    // this run's bookings.
                    OleDbCommand comm = new OleDbCommand("delete from [FIB_EXP.dbf] ", conn);





                    comm.ExecuteNonQuery();

                    conn.Close();


                    conn.Open();
                    OleDbCommand comm1 = new OleDbCommand("delete from [FIB_EXP.dbf] ", conn);
                    comm1.ExecuteNonQuery();
                    conn.Close();

            string ute = "";

            // Takes the year, the credit note range and the date just like the credit note
            // exports, but runs elbaExport.
            auswahl = DBAccess.elbaExport(Convert.ToString(Jahrm.Value), txtgnr.Text, txtgbisnr.Text, Convert.ToString(dateTimePicker1.Value));

            foreach (DataRow row in auswahl.Rows)
                    {
                // Scaling by 100 before rounding to two places keeps up to four decimals of rest,
                // e.g. 12.34567 becomes about 12.3457.
                double a = System.Math.Round(Convert.ToSingle(row["rest"]) * 100f, 2) / 100d;

                // Positive amounts become EZ lines and zero or negative ones UW lines.
                if (a > 0) ute = "EZ"; else ute = "UW";



                // Removing the minus sign gives the amount without its sign, so the bank file
                // never contains negative values.
                string t = Convert.ToString(Convert.ToDouble(row["rest"]));
                        t = t.Replace("-", "");

                float betr = Convert.ToSingle(t);

                // With a = 120.00 this yields mwst = 100.00 (120 / 1.2) and netto = 20.00, so mwst
                // holds the net share and netto the 20 % tax. The insert below stores netto in
                // betrags and mwst in betragn.
                double mwst = System.Math.Round(a / 1.2 * 100, 2);
                mwst /= 100;
                double netto = ((System.Math.Round(a * 100, 2) - System.Math.Round(mwst * 100, 2)) / 100); ;

                // Incremented before the number is built, so the INI value is treated as the last
                // number already used. From 100000 on no branch matches and ern keeps the previous
                // row's number.
                ar = ar + 1;
                                  
              // Five-digit AR number with the fixed suffix "/18": ar = 42 gives "AR00042/18".
              if (ar < 100000) 
                        ern = "AR"+ ar + "/18" ;
                    
                    if (ar < 10000)
                    ern = "AR0"  + ar + "/18";
                    if (ar < 1000)
                    ern = "AR00"  + ar + "/18";
                    if (ar < 100)

                          ern = "AR000"  + ar + "/18";
                            if (ar < 10)
                           ern = "AR0000"  + ar + "/18";
            
               

                // Padded so that Substring(0, 30) below cannot run past the end of a short or
                // empty text.
                string abbucher = row["text"]+ "                                           ";

                
                // opnummer and konto get the customer number, with a trailing space added to
                // konto. gkonto is 4001, tax code and rate are the literals 02 and 20, and all
                // three date columns take datumneu.
                string sql = "insert into [FIB_EXP.dbf] (programm,opnummer,konto,gkonto,betrag,betrags,betragn,stcode,stproz,beleg,[text],datum,redatum,fadatum,bem,kakenn,kbkenn) values ('ff',?,?,'4001',?,?,?,'02','20',?,?,?,?,?,' ',' ',' ')";
                object[] werte = new object[] { Convert.ToString(row["kundennr"]), row["kundennr"] + " ", a.ToString(), netto.ToString(), mwst.ToString(), ern, abbucher.Substring(0, 30), datumneu.Value.ToString(), datumneu.Value.ToString(), datumneu.Value.ToString() };
                        // Stores the AR number just assigned against the customer. The customer
                        // number has its quotes doubled because it is spliced into the SQL text.
                        DBAccess.StatusSp(" update Betragneu set rnummer = '" + ern + "' where Kundennr ='" + Convert.ToString(row["kundennr"]).Replace("'", "''") + "'");


                // StatusSp has already stored the number on the customer before this insert runs,
                // so a failing insert leaves that update in place.
                conn.Open();

                        OleDbCommand comm3 = new OleDbCommand(sql, conn);
                        foreach (object wert in werte)
                            comm3.Parameters.AddWithValue("?", wert);
                   


                    comm3.ExecuteNonQuery();

                    conn.Close();


             }  
         
        }

        /// <summary>
        /// Direct debit bank export. For each elbaExport row flagged Einzug it writes a bank line
        /// to ab.txt and a 2800 booking to FIB_EXP.dbf numbered from B00001/16, then opens one
        /// report on the whole result set.
        /// </summary>
        private void button2_Click_1(object sender, EventArgs e)
        {
            string y = "19";
            IniFile ini = new IniFile(@"c:\gswin\00004\datei.ini");
            
            // Local ar hides the field. Together with be reset below, no counter from the INI file
            // affects this run.
            int ar = Convert.ToInt32(ini.IniReadValue("F2020", "ARNummer"));
            be = Convert.ToInt32(ini.IniReadValue("F2020", "BENUMMER"));
            string re = "";
            string er = "";

            string uu = datumneu.Value.Month.ToString("0:MMMM");
            FileInfo fifi = new FileInfo(@"f:\elbamonat\ab.txt");
            if (fifi.Exists) fifi.Delete();

            FileStream fs = new FileStream(@"f:\elbamonat\ab.txt", FileMode.OpenOrCreate, FileAccess.Write);
            // Encoding.Default writes the ANSI code page, as in the other bank files.
            StreamWriter sw = new StreamWriter(fs, Encoding.Default);


            // con is a shared field, so each use opens and closes it again and it is never left
            // open between handlers.
            con.Open();
            OleDbCommand comm = new OleDbCommand("delete from [FIB_EXP.dbf] ", con);


            con.Close();

            con.Open();
            OleDbCommand comm1 = new OleDbCommand("delete from [FIB_EXP.dbf] ", con);
            comm1.ExecuteNonQuery();
            con.Close();

            cond.Open();
            OleDbCommand comm1d = new OleDbCommand("delete from FOP"+y+".DB ", cond);
            cond.Close();

            cond.Open();
            OleDbCommand comm1e = new OleDbCommand("delete from [FZAHL"+y+".db] ", cond);

            cond.Close();

            SaveFileDialog saveFileDialog1 = new SaveFileDialog();
            // The counter read from the INI file is discarded, so numbering in this run always
            // starts at 1, and nothing is written back afterwards.
            be = 0;
            // y was "19" for the Paradox table names above; from here on it only supplies the
            // document number suffix.
            y = "16";
            saveFileDialog1.DefaultExt = "txt";
            saveFileDialog1.Filter = "Text file (*.txt)|*.txt|XML file (*.xml)|*.xml|All files (*.*)|*.*";
            saveFileDialog1.AddExtension = true;
            saveFileDialog1.RestoreDirectory = true;
            saveFileDialog1.Title = "Export?";
            saveFileDialog1.InitialDirectory = @"C:/";

            Reportviewer report;
            string ute = "";

            // Same query and arguments as button3_Click_1.
            auswahl = DBAccess.elbaExport(Convert.ToString(Jahrm.Value), txtgnr.Text, txtgbisnr.Text, Convert.ToString(dateTimePicker1.Value));

            // Rows with Einzug false are skipped entirely: they get no line, no booking and no
            // number.
            foreach (DataRow row in auswahl.Rows)
            {

                // Only customers flagged for direct debit are exported.
                if (Convert.ToBoolean(row["Einzug"]))
                {
                    // The exported amount is the remaining balance plus the open amount.
                    double a = System.Math.Round((Convert.ToSingle(row["rest"]) + Convert.ToSingle(row["offen"])) * 100f, 2) / 100d;

                    // The sign picks the line type before it is dropped. rest + offen = -30.5
                    // gives UW, and t then holds the same amount without the minus.
                    if (a > 0) ute = "EZ"; else ute = "UW";

                    string t = Convert.ToString(Convert.ToDouble(row["rest"]) + Convert.ToDouble(row["offen"]));
                    t = t.Replace("-", "");

                    // Parsed back from that text with the current culture, so betr is the absolute
                    // value of the same sum.
                    float betr = Convert.ToSingle(t);

                    // Same split as the AR export: gross 120.00 gives mwst = 100.00 (net) and
                    // netto = 20.00 (tax). The bank line below prints them under the labels
                    // "Netto" and "MWST" in that order.
                    double mwst = System.Math.Round(a / 1.2 * 100, 2);
                    mwst /= 100;
                    double netto = (System.Math.Round(a * 100, 2) - System.Math.Round(mwst * 100, 2)) / 100;

                    be++;
                    // Five-digit document number with the suffix taken from y, which is "16" at
                    // this point: be = 5 gives "B00005/16".
                    if (be < 100000)
                        re = "B" + be + "/" + y;
                    if (be < 10000)
                        re = "B0" + be + "/" + y;
                    if (be < 1000)
                        re = "B00" + be + "/" + y;
                    if (be < 100)
                        re = "B000" + be + "/" + y;
                    if (be < 10)
                        re = "B0000" + be + "/" + y;

                    string abbucher = row["text"] + "                                           ";

                    // Only the 2800 booking is written here. konto is 2800, gkonto takes the
                    // customer number with a trailing space, betrag and betragn both get the
                    // signed amount a, betrags is '0', and beleg gets the B number.
                    string sql = "insert into [FIB_EXP.dbf] (programm,opnummer,gkonto,konto,betrag,betrags,betragn,stcode,stproz,beleg,[text],datum,redatum,fadatum,bem,kakenn,kbkenn) values ('ff',?,?,'2800',?,'0',?,'0','0',?,?,?,?,?,' ',' ',' ')";
                    object[] werte = new object[] { Convert.ToString(row["kundennr"]), row["kundennr"] + " ", a.ToString(), a.ToString(), re, abbucher.Substring(0, 30), datumneu.Value.ToString(), datumneu.Value.ToString(), datumneu.Value.ToString() };

                    con.Open();

                    OleDbCommand comm3 = new OleDbCommand(sql, con);
                    foreach (object wert in werte)
                        comm3.Parameters.AddWithValue("?", wert);

                    comm3.ExecuteNonQuery();

                    // Closed after each row, so no connection is held open during the bank line
                    // work below.
                    con.Close();

                    // Recomputed from the unsigned amount betr, so a negative rest still gives
                    // positive net and tax figures in the bank line.
                    mwst = System.Math.Round(betr / 1.2 * 100, 2);
                    mwst /= 100;
                    netto = (System.Math.Round(betr * 100f, 2) - System.Math.Round(mwst * 100, 2)) / 100;

                    // Field order: type, date, fixed account fields, the row text, the unsigned
                    // amount t, bank code and account. Then the amounts follow, formatted with "c"
                    // in the current culture's currency format, and finally the customer number.
                    string zeile = ute + ";" + datumneu.Value.ToString() + ";AT000000000000000000;;AT00ZZZ00000000000;Waermeverbund Beispielort;" + row["text"].ToString() + ";" + t + ";" + row["blz"].ToString() + ";" + row["konto"].ToString() + ";2;EUR;ATU00000000;Wärme Jahresrechnung 2019/20;Netto: " + mwst.ToString("c") + "  MWST: " + netto.ToString("c") + ";Brutto: " + betr.ToString("c") + ";000000000000;" + row["kundennr"] + ";RCUR";
                    sw.Write(zeile);
                    sw.Write(Environment.NewLine);
                }
            }

            saveFileDialog1.Dispose();
            saveFileDialog1 = null;
            // Closing the writer before the report opens leaves ab.txt complete even if the report
            // fails.
            sw.Close();

            // The report gets every row of auswahl, including those skipped for Einzug.
            report = new Reportviewer();
            report.WindowState = FormWindowState.Maximized;
            report.Show(this.DockPanel);
            report.OpenHeizwerkmonat(auswahl, 1, "beleg fibu");
        }

        /// <summary>
        /// Monthly heating export. It reads the AR and BE counters for the financial year, fetches
        /// rows numbered from the next free values, and writes a 4001 booking for every row. Rows
        /// with Bb = 0 also get an EZ bank line in elba.txt and a 2800 booking. The counters are
        /// saved on Yes, and AR and BE report windows open at the end.
        /// </summary>
        private void button7_Click(object sender, EventArgs e)
        {
            // Two-digit year for the Paradox table names: "2020" gives "20". textBox1 must hold at
            // least four characters, otherwise Substring throws.
            string y = textBox1.Text.Substring(2, 2);
            cond.Open();
            OleDbCommand comm1 = new OleDbCommand("delete from fop"+y+".DB ", cond);
            cond.Close();

           cond.Open();
            OleDbCommand comm1e = new OleDbCommand("delete from [fzahl"+y+".db] ", cond);

            cond.Close();


            string a = textBox1.Text;
            // Kept open as a local object so the same file and section serve both the read and the
            // write-back.
            IniFile ini = new IniFile(@"c:\gswin\00004\datei.ini");

            // The INI section is "F" plus the financial year from textBox1, e.g. "F2020".
            ar = Convert.ToInt32(ini.IniReadValue("F" + a, "ARNUMMER"));
            be = Convert.ToInt32(ini.IniReadValue("F" + a, "BENUMMER"));



            string re = "";
            string er = "";


            // FIB_EXP.dbf is emptied before the loop, so it ends up holding only this run's
            // bookings.
            con.Open();
            OleDbCommand comm = new OleDbCommand("delete from [FIB_EXP.dbf] ", con);





            comm.ExecuteNonQuery();

            con.Close();


            // Month and year in the current culture's year-month pattern, used in the booking text
            // of the bank line.
            string uu = string.Format("{0:y}", datumneu.Value);
            FileInfo fifi = new FileInfo(@"f:\elbamonat\elba.txt");
            if (fifi.Exists) fifi.Delete();

            // The file was deleted just before, so each run starts elba.txt from empty.
            FileStream fs = new FileStream(@"f:\elbamonat\elba.txt", FileMode.OpenOrCreate, FileAccess.Write);
            StreamWriter sw = new StreamWriter(fs, Encoding.Default);


            // The counters in the INI file hold the last number used, so the query is given the
            // next free ones.
            ar = ar + 1;
            be = be + 1;
            // The loop reads the assigned numbers back from the ar and be columns of the returned
            // rows.
            auswahl = DBAccess.MonatsrechnungExportheiz(dateTimePicker1.Value, ar.ToString(), be.ToString());


            DialogResult result;

            foreach (DataRow row in auswahl.Rows)
            {
                string a1 = row["name1"] + "                                           ";

                // gkonto is the literal 4001 and konto the customer number; betrag, betrags and
                // betragn get brutto, mwst and netto, and beleg the row's ar text. The ar counter
                // is later parsed from characters 2 to 7 of that text, so "AR001234" gives 1234.
                string sql = "insert into [FIB_EXP.dbf] (programm,opnummer,gkonto,konto,betrag,betrags,betragn,stcode,stproz,beleg,[text],datum,redatum,fadatum,bem,kakenn,kbkenn) values ('ff',?,4001,?,?,?,?,'02','20',?,?,?,?,?,' ',' ',' ')";
                // The first ten characters of the date text are the date part when the culture
                // prints dd.MM.yyyy before the time.
                object[] werte = new object[] { Convert.ToString(row["kundennr"]), Convert.ToString(row["kundennr"]), row["brutto"].ToString(), row["mwst"].ToString(), row["netto"].ToString(), Convert.ToString(row["ar"]), Convert.ToString(row["name1"]), row["datum"].ToString().Substring(0, 10), row["datum"].ToString().Substring(0, 10), row["datum"].ToString().Substring(0, 10) };
                // Amounts are inserted into the SQL text as literals, so a decimal comma is turned
                // into a point: "120,50" becomes "120.50". Text values have their single quotes
                // doubled.
                DBAccess.StatusSp(" [dbo].[FibubuchInsert_mo] 0,'" + row["datum"].ToString().Substring(0, 10) + "','" + row["ar"].ToString().Replace("'", "''") + "','" + row["name1"].ToString().Replace("'", "''") + "',1,'S',2019,1,'" + row["kundennr"].ToString().Replace("'", "''") + "','4001','" + row["brutto"].ToString().Replace(",", ".") + "','" + row["netto"].ToString().Replace(",", ".") + "'");
                // After the insert the counter follows the number the query actually assigned.
                // Characters 2 to 7 of the "ar" value are parsed, so a shorter value throws. When
                // the loop ends, ar holds the last number used, which is what gets saved to the
                // INI file.
                ar = Convert.ToInt32(row["ar"].ToString().Substring(2, 6));

                // The dBASE insert runs after the StatusSp call, so a failing insert leaves that
                // booking already sent.
                con.Open();
                OleDbCommand comm3 = new OleDbCommand(sql, con);
                foreach (object wert in werte)
                    comm3.Parameters.AddWithValue("?", wert);



                comm3.ExecuteNonQuery();

                con.Close();

                string iban = "";
                string bic = "";
                string creditor = "";
                string gelesen = "";
                // Laden reports whether the setting exists. When it does not, iban, bic or
                // creditor stay empty and the bank line gets empty fields.
                if (Einstellungen.Instance.Laden("Firmeniban", out gelesen)) iban = gelesen;
                if (Einstellungen.Instance.Laden("Firmenbic", out gelesen)) bic = gelesen;
                if (Einstellungen.Instance.Laden("Firmencreditor", out gelesen)) creditor = gelesen;

                // Only rows with Bb = 0 produce a bank line and the matching 2800 booking. All
                // rows get the 4001 booking above.
                if (Convert.ToInt16(row["Bb"]) == 0)
                {
                    // Spaces are stripped from the account number only. The line ends with the
                    // customer number, the name and a fixed date text.
                    sw.Write("EZ;" + Convert.ToString(datumneu.Value) + ";Waermeverbund Beispielort;" + row["Name1"] + ";" + row["brutto"] + ";" + row["blz"] + ";" + row["konto"].ToString().Replace(" ", "") + ";;2;EUR;Wärmerechnung " + uu + ";Netto: " + row["netto"] + "MWST: " + row["mwst"] + ";ATU00000000 Brutto: " + row["brutto"].ToString() + ";RCUR;" + iban + ";" + bic + ";" + creditor + ";" + row["kundennr"].ToString() + ";" + row["Name1"] + ";01.07.2020");
                    sw.Write(Environment.NewLine);

                    // Same column layout as the 4001 booking, with konto fixed to 2800, gkonto the
                    // customer number, betrag and betragn the gross amount, and beleg the row's be
                    // text.
                    sql = "insert into [FIB_EXP.dbf] (programm,opnummer,gkonto,konto,betrag,betrags,betragn,stcode,stproz,beleg,[text],datum,redatum,fadatum,bem,kakenn,kbkenn) values ('ff',?,?,2800,?,'0',?,0,0,?,?,?,?,?,' ',' ',' ')";
                    werte = new object[] { Convert.ToString(row["kundennr"]), Convert.ToString(row["kundennr"]), row["brutto"].ToString(), row["brutto"].ToString(), Convert.ToString(row["be"]), Convert.ToString(row["name1"]), row["datum"].ToString().Substring(0, 10), row["datum"].ToString().Substring(0, 10), row["datum"].ToString().Substring(0, 10) };
                    // The matching 2800 booking goes through StatusSp with the same quote doubling
                    // and decimal point replacement as the 4001 call. Next, be is parsed from
                    // characters 1 to 6 of the be text, so "B000123" gives 123.
                    DBAccess.StatusSp(" [dbo].[FibubuchInsert_mo] 0,'" + row["datum"].ToString().Substring(0, 10) + "','" + row["ar"].ToString().Replace("'", "''") + "','" + row["name1"].ToString().Replace("'", "''") + "',1,'S',2019,2,'2800','" + row["kundennr"].ToString().Replace("'", "''") + "','" + row["brutto"].ToString().Replace(",", ".") + "','" + row["netto"].ToString().Replace(",", ".") + "'");
                    // be is only advanced for rows with Bb = 0. Rows without a bank line leave the
                    // saved BE counter unchanged.
                    be = Convert.ToInt32(row["be"].ToString().Substring(1, 6));

                    con.Open();
                    OleDbCommand comm2 = new OleDbCommand(sql, con);
                    foreach (object wert in werte)
                        comm2.Parameters.AddWithValue("?", wert);

                    comm2.ExecuteNonQuery();

                    con.Close();
                }
            }
            // Closed before the question, so the bank file is complete whichever answer is given.
            sw.Close();


            result = MessageBox.Show("Wollen Sie den Fibu speichern?",
                                        "Fibu Nr?",
                                      MessageBoxButtons.YesNo, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1);
            if (result == DialogResult.Yes)
            {
                // The counters are only persisted on Yes. Answering No leaves the INI file as it
                // was, so a repeated run hands out the same AR and BE numbers again.
                ini.IniWriteValue("F" + a, "ARNUMMER", ar.ToString());
                ini.IniWriteValue("F" + a, "BENUMMER", be.ToString());
                ini.IniWriteValue("F" + a, "BANUMMER", be.ToString());
                ini.IniWriteValue("F" + a, "SONUMMER", be.ToString());



            }


        
            // Two report windows are opened on the same data: view 1 for the AR documents and view
            // 2 for the BE documents.
            Reportviewer report = new Reportviewer();
            report.WindowState = FormWindowState.Maximized;
            report.Show(this.DockPanel);
            // View 1 with the AR title. The second window below uses view 2 with the BE title on
            // the same auswahl.
            report.OpenHeizwerkmonat(auswahl,1,"AR");
            Reportviewer report1 = new Reportviewer();
            report1.WindowState = FormWindowState.Maximized;
            report1.Show(this.DockPanel);
            // auswahl still holds every row, so the BE report also includes rows whose Bb was not
            // 0.
            report1.OpenHeizwerkmonat(auswahl, 2, "BE");
        }

        private void WExport_Load(object sender, EventArgs e)
        {
            // Financial year runs from July: in March 2021 the box shows 2020, in September 2021
            // it shows 2021. This value selects the INI section and the Paradox tables.
            DateTime da = DateTime.Now;
            // This replaces the designer's initial text, so a typed year only counts if it is
            // entered after the window has loaded.
            if (da.Month > 6)
              textBox1.Text = (da.Year).ToString();
            else
                textBox1.Text = (da.Year -1).ToString();

            
        }

        /// <summary>
        /// Same steps as button7_Click with a UW line in place of the EZ line: counters from the
        /// financial-year section, FIB_EXP.dbf emptied, elba.txt rewritten, a 4001 booking for
        /// every row, and a bank line plus a 2800 booking for rows with Bb = 0. It then saves on
        /// Yes and opens the two reports. Unlike button7_Click it makes no DBAccess.StatusSp calls.
        /// </summary>
        private void button8_Click(object sender, EventArgs e)
        {
            // Two-digit year for the Paradox table names. textBox1 must hold at least four
            // characters.
            string y = textBox1.Text.Substring(2, 2);
            cond.Open();
            OleDbCommand comm1 = new OleDbCommand("delete from fop"+y+".DB ", cond);
            cond.Close();

            cond.Open();
            OleDbCommand comm1e = new OleDbCommand("delete from [fzahl"+y+".db] ", cond);

            cond.Close();


            string a = textBox1.Text;
            IniFile ini = new IniFile(@"c:\gswin\00004\datei.ini");

            // Section "F" plus textBox1, the same key as in button7_Click. Both handlers therefore
            // share one pair of counters.
            ar = Convert.ToInt32(ini.IniReadValue("F" + a, "ARNUMMER"));
            be = Convert.ToInt32(ini.IniReadValue("F" + a, "BENUMMER"));



            string re = "";
            string er = "";


            con.Open();
            OleDbCommand comm = new OleDbCommand("delete from [FIB_EXP.dbf] ", con);





            comm.ExecuteNonQuery();

            con.Close();


            string uu = string.Format("{0:y}", datumneu.Value);
            FileInfo fifi = new FileInfo(@"f:\elbamonat\elba.txt");
            if (fifi.Exists) fifi.Delete();

            FileStream fs = new FileStream(@"f:\elbamonat\elba.txt", FileMode.OpenOrCreate, FileAccess.Write);
            StreamWriter sw = new StreamWriter(fs, Encoding.Default);


            ar = ar + 1;
            be = be + 1;
            // Receives the next free numbers, as in button7_Click.
            auswahl = DBAccess.MonatsrechnungExportheiz(dateTimePicker1.Value, ar.ToString(), be.ToString());


            DialogResult result;

            foreach (DataRow row in auswahl.Rows)
            {

                string a1 = row["name1"] + "                                           ";

                string sql = "insert into [FIB_EXP.dbf] (programm,opnummer,gkonto,konto,betrag,betrags,betragn,stcode,stproz,beleg,[text],datum,redatum,fadatum,bem,kakenn,kbkenn) values ('ff',?,4001,?,?,?,?,'02','20',?,?,?,?,?,' ',' ',' ')";
                object[] werte = new object[] { Convert.ToString(row["kundennr"]), Convert.ToString(row["kundennr"]), row["brutto"].ToString(), row["mwst"].ToString(), row["netto"].ToString(), Convert.ToString(row["ar"]), Convert.ToString(row["name1"]), row["datum"].ToString().Substring(0, 10), row["datum"].ToString().Substring(0, 10), row["datum"].ToString().Substring(0, 10) };
                // ar follows the row's assigned number at once, before the insert runs: "AR001234"
                // gives 1234.
                ar = Convert.ToInt32(row["ar"].ToString().Substring(2, 6));

                con.Open();
                OleDbCommand comm3 = new OleDbCommand(sql, con);
                foreach (object wert in werte)
                    comm3.Parameters.AddWithValue("?", wert);



                comm3.ExecuteNonQuery();

                con.Close();

                string iban = "";
                string bic = "";
                string creditor = "";
                string gelesen = "";
                if (Einstellungen.Instance.Laden("Firmeniban", out gelesen)) iban = gelesen;
                if (Einstellungen.Instance.Laden("Firmenbic", out gelesen)) bic = gelesen;
                if (Einstellungen.Instance.Laden("Firmencreditor", out gelesen)) creditor = gelesen;

                if (Convert.ToInt16(row["Bb"]) == 0)
                {
                    // Same field layout as the bank line in button6_Click, with a fixed booking
                    // text, and with amounts printed as the row values' default text.
                    sw.Write("UW;" + datumneu.Value + ";AT000000000000000000;;AT00ZZZ00000000000;Waermeverbund Beispielort;" + row["Name1"] + ";" + row["brutto"] + ";" + row["blz"] + ";" + row["konto"] + ";;2;EUR;ATU00000000;Rücküberweisung Fehlbuchung von 11.12.2018 ;Netto: " + row["netto"] + ";MWST: " + row["MWST"] + ";Brutto: " + row["brutto"] + ";" + row["kundennr"] + ";RCUR");
                    sw.Write(Environment.NewLine);

                    sql = "insert into [FIB_EXP.dbf] (programm,opnummer,gkonto,konto,betrag,betrags,betragn,stcode,stproz,beleg,[text],datum,redatum,fadatum,bem,kakenn,kbkenn) values ('ff',?,?,2800,?,'0',?,0,0,?,?,?,?,?,' ',' ',' ')";
                    werte = new object[] { Convert.ToString(row["kundennr"]), Convert.ToString(row["kundennr"]), row["brutto"].ToString(), row["brutto"].ToString(), Convert.ToString(row["be"]), Convert.ToString(row["name1"]), row["datum"].ToString().Substring(0, 10), row["datum"].ToString().Substring(0, 10), row["datum"].ToString().Substring(0, 10) };
                    // Only rows with Bb = 0 move be, so after the loop it holds the last B number
                    // actually used: "B000123" gives 123.
                    be = Convert.ToInt32(row["be"].ToString().Substring(1, 6));

                    con.Open();
                    OleDbCommand comm2 = new OleDbCommand(sql, con);
                    foreach (object wert in werte)
                        comm2.Parameters.AddWithValue("?", wert);

                    comm2.ExecuteNonQuery();

                    con.Close();
                }


            }
            sw.Close();


            result = MessageBox.Show("Wollen Sie den Fibu speichern?",
                                        "Fibu Nr?",
                                      MessageBoxButtons.YesNo, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1);
            // No keeps the INI file unchanged, so a repeated run hands out the same AR and BE
            // numbers again.
            if (result == DialogResult.Yes)
            {
                ini.IniWriteValue("F" + a, "ARNUMMER", ar.ToString());
                ini.IniWriteValue("F" + a, "BENUMMER", be.ToString());
                ini.IniWriteValue("F" + a, "BANUMMER", be.ToString());
                ini.IniWriteValue("F" + a, "SONUMMER", be.ToString());



            }
            // Both reports show every row of auswahl, including those without a bank line.
            Reportviewer report = new Reportviewer();
            report.WindowState = FormWindowState.Maximized;
            report.Show(this.DockPanel);
            report.OpenHeizwerkmonat(auswahl, 1, "AR");
            Reportviewer report1 = new Reportviewer();
            report1.WindowState = FormWindowState.Maximized;
            report1.Show(this.DockPanel);
            report1.OpenHeizwerkmonat(auswahl, 2, "BE");

        }

        /// <summary>
        /// Disposes only the designer container when called from Dispose(). The base class then
        /// releases the window itself.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // Only the designer components container is disposed here. The OLE DB connection
            // fields are not part of it.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the control tree. panel6 fills the window with panel7 and panel8 inside, and
        /// tableLayoutPanel2 places the period box, the invoice box, the print box, the export box
        /// and the report list in a two-column grid. It wires the button, list, load and closing
        /// events to the handlers above. It fills MonatMail with an empty entry plus the twelve
        /// months, which the index-based month logic needs. It creates button4 hidden, gives
        /// textBox1 an initial year that WExport_Load replaces, and adds only toolStripButton1 to
        /// tMenue.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(WExport));
            this.panel1 = new Panel();
            this.panel2 = new Panel();
            this.panel3 = new Panel();
            this.pictureBox1 = new PictureBox();
            this.panel6 = new Panel();
            this.panel7 = new Panel();
            this.label1 = new Label();
            this.panel8 = new Panel();
            this.tableLayoutPanel2 = new TableLayoutPanel();
            this.lstReports = new ListBox();
            this.groupBox4 = new GroupBox();
            this.label4 = new Label();
            this.MonatMail = new ComboBox();
            this.Jahrm = new NumericUpDown();
            this.label9 = new Label();
            this.groupBox2 = new GroupBox();
            this.groupBox5 = new GroupBox();
            this.button2 = new Button();
            this.button3 = new Button();
            this.datumneu = new DateTimePicker();
            this.button1 = new Button();
            this.groupBox3 = new GroupBox();
            this.button5 = new Button();
            this.groupBox1 = new GroupBox();
            this.button8 = new Button();
            this.textBox1 = new TextBox();
            this.button7 = new Button();
            this.dateTimePicker1 = new DateTimePicker();
            this.button6 = new Button();
            this.label3 = new Label();
            this.txtgbisnr = new TextBox();
            this.label2 = new Label();
            this.button4 = new Button();
            this.txtgnr = new TextBox();
            this.tMenue = new ToolStrip();
            this.toolStripButton1 = new ToolStripButton();
            this.tMenueClose = new ToolStripButton();
            this.tMenueSep0 = new ToolStripSeparator();
            this.EXPORT = new SaveFileDialog();
            this.dlgPrint = new PrintDialog();
            this.panel2.SuspendLayout();
            this.panel3.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            this.panel6.SuspendLayout();
            this.panel7.SuspendLayout();
            this.panel8.SuspendLayout();
            this.tableLayoutPanel2.SuspendLayout();
            this.groupBox4.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.Jahrm)).BeginInit();
            this.groupBox2.SuspendLayout();
            this.groupBox5.SuspendLayout();
            this.groupBox3.SuspendLayout();
            this.groupBox1.SuspendLayout();
            this.tMenue.SuspendLayout();
            this.SuspendLayout();
            // 
            // panel1
            // 
            this.panel1.BackColor = SystemColors.Control;
            this.panel1.Dock = DockStyle.Top;
            this.panel1.Location = new Point(0, 0);
            this.panel1.Name = "panel1";
            this.panel1.Size = new Size(1273, 5);
            this.panel1.TabIndex = 0;
            // 
            // panel2
            // 
            this.panel2.BackColor = Color.Gainsboro;
            this.panel2.Controls.Add(this.panel3);
            this.panel2.Dock = DockStyle.Bottom;
            this.panel2.Location = new Point(0, 703);
            this.panel2.Name = "panel2";
            this.panel2.Size = new Size(1273, 53);
            this.panel2.TabIndex = 2;
            // 
            // panel3
            // 
            this.panel3.BackColor = Color.White;
            this.panel3.Controls.Add(this.pictureBox1);
            this.panel3.Dock = DockStyle.Bottom;
            this.panel3.Location = new Point(0, 3);
            this.panel3.Name = "panel3";
            this.panel3.Size = new Size(1273, 50);
            this.panel3.TabIndex = 5;
            // 
            // pictureBox1
            // 
            this.pictureBox1.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Right;
            this.pictureBox1.BackColor = Color.White;
            this.pictureBox1.Image = global::TeldaTec.Win.Properties.Resources.RVSLogo;
            this.pictureBox1.Location = new Point(992, 6);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new Size(274, 40);
            this.pictureBox1.SizeMode = PictureBoxSizeMode.Zoom;
            this.pictureBox1.TabIndex = 4;
            this.pictureBox1.TabStop = false;
            // 
            // panel6
            // 
            this.panel6.Controls.Add(this.panel7);
            this.panel6.Dock = DockStyle.Fill;
            this.panel6.Location = new Point(0, 5);
            this.panel6.Name = "panel6";
            this.panel6.Padding = new Padding(13);
            this.panel6.Size = new Size(1273, 698);
            this.panel6.TabIndex = 4;
            // 
            // panel7
            // 
            this.panel7.BackColor = Color.Gainsboro;
            this.panel7.Controls.Add(this.label1);
            this.panel7.Controls.Add(this.panel8);
            this.panel7.Dock = DockStyle.Fill;
            this.panel7.Location = new Point(13, 13);
            this.panel7.Margin = new Padding(13);
            this.panel7.Name = "panel7";
            this.panel7.Padding = new Padding(1, 30, 1, 1);
            this.panel7.Size = new Size(1247, 672);
            this.panel7.TabIndex = 26;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.label1.Location = new Point(10, 14);
            this.label1.Name = "label1";
            this.label1.Size = new Size(174, 13);
            this.label1.TabIndex = 2;
            this.label1.Text = "Monatsrechnungen verwalten";
            // 
            // panel8
            // 
            this.panel8.BackColor = Color.White;
            this.panel8.Controls.Add(this.tableLayoutPanel2);
            this.panel8.Dock = DockStyle.Fill;
            this.panel8.Location = new Point(1, 30);
            this.panel8.Name = "panel8";
            this.panel8.Size = new Size(1245, 641);
            this.panel8.TabIndex = 0;
            // 
            // tableLayoutPanel2
            // 
            this.tableLayoutPanel2.ColumnCount = 2;
            this.tableLayoutPanel2.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 27.37478F));
            this.tableLayoutPanel2.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 72.62521F));
            this.tableLayoutPanel2.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 20F));
            this.tableLayoutPanel2.Controls.Add(this.lstReports, 0, 2);
            this.tableLayoutPanel2.Controls.Add(this.groupBox4, 0, 0);
            this.tableLayoutPanel2.Controls.Add(this.groupBox2, 1, 0);
            this.tableLayoutPanel2.Controls.Add(this.groupBox3, 0, 1);
            this.tableLayoutPanel2.Controls.Add(this.groupBox1, 1, 1);
            this.tableLayoutPanel2.Location = new Point(3, 3);
            this.tableLayoutPanel2.Name = "tableLayoutPanel2";
            this.tableLayoutPanel2.RowCount = 4;
            this.tableLayoutPanel2.RowStyles.Add(new RowStyle(SizeType.Percent, 11.03166F));
            this.tableLayoutPanel2.RowStyles.Add(new RowStyle(SizeType.Percent, 7.150153F));
            this.tableLayoutPanel2.RowStyles.Add(new RowStyle(SizeType.Percent, 81.92033F));
            this.tableLayoutPanel2.RowStyles.Add(new RowStyle(SizeType.Absolute, 20F));
            this.tableLayoutPanel2.Size = new Size(1231, 979);
            this.tableLayoutPanel2.TabIndex = 5;
            // 
            // lstReports
            // 
            this.lstReports.Dock = DockStyle.Left;
            this.lstReports.IntegralHeight = false;
            this.lstReports.Items.AddRange(new object[] {
            "Sammelrechnung AR",
            "Sammelrechnung BE"});
            this.lstReports.Location = new Point(3, 176);
            this.lstReports.Name = "lstReports";
            this.lstReports.Size = new Size(311, 778);
            this.lstReports.TabIndex = 22;
            this.lstReports.MouseDoubleClick += new MouseEventHandler(this.lstReports_MouseDoubleClick);
            // 
            // groupBox4
            // 
            this.groupBox4.Controls.Add(this.label4);
            this.groupBox4.Controls.Add(this.MonatMail);
            this.groupBox4.Controls.Add(this.Jahrm);
            this.groupBox4.Controls.Add(this.label9);
            this.groupBox4.Location = new Point(3, 3);
            this.groupBox4.Name = "groupBox4";
            this.groupBox4.Size = new Size(272, 87);
            this.groupBox4.TabIndex = 1;
            this.groupBox4.TabStop = false;
            this.groupBox4.Text = "Auswahl  Zeitraum von Monatsrechnung";
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new Point(23, 55);
            this.label4.Name = "label4";
            this.label4.Size = new Size(37, 13);
            this.label4.TabIndex = 12;
            this.label4.Text = "Monat";
            // 
            // MonatMail
            // 
            this.MonatMail.FormattingEnabled = true;
            this.MonatMail.Items.AddRange(new object[] {
            "",
            "Jänner",
            "Februar",
            "März",
            "April",
            "Mai",
            "Juni",
            "Juli",
            "August",
            "September",
            "Oktober",
            "November",
            "Dezember"});
            this.MonatMail.Location = new Point(69, 55);
            this.MonatMail.Name = "MonatMail";
            this.MonatMail.Size = new Size(101, 21);
            this.MonatMail.TabIndex = 11;
            this.MonatMail.Text = "Jänner";
            // 
            // Jahrm
            // 
            this.Jahrm.Location = new Point(69, 23);
            this.Jahrm.Maximum = new decimal(new int[] { 2100, 0, 0, 0 });
            this.Jahrm.Minimum = new decimal(new int[] { 2009, 0, 0, 0 });
            this.Jahrm.Name = "Jahrm";
            this.Jahrm.Size = new Size(63, 20);
            this.Jahrm.TabIndex = 10;
            this.Jahrm.Value = new decimal(new int[] { 2009, 0, 0, 0 });
            // 
            // label9
            // 
            this.label9.AutoSize = true;
            this.label9.Location = new Point(23, 30);
            this.label9.Name = "label9";
            this.label9.Size = new Size(27, 13);
            this.label9.TabIndex = 7;
            this.label9.Text = "Jahr";
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.groupBox5);
            this.groupBox2.Controls.Add(this.datumneu);
            this.groupBox2.Controls.Add(this.button1);
            this.groupBox2.Location = new Point(339, 3);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new Size(880, 97);
            this.groupBox2.TabIndex = 19;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "Monatsrechnungen erstellen zum Datum";
            // 
            // groupBox5
            // 
            this.groupBox5.Controls.Add(this.button2);
            this.groupBox5.Controls.Add(this.button3);
            this.groupBox5.Location = new Point(250, 18);
            this.groupBox5.Name = "groupBox5";
            this.groupBox5.Size = new Size(383, 73);
            this.groupBox5.TabIndex = 17;
            this.groupBox5.TabStop = false;
            this.groupBox5.Text = "Jahres ende";
            // 
            // button2
            // 
            this.button2.Location = new Point(200, 24);
            this.button2.Name = "button2";
            this.button2.Size = new Size(113, 23);
            this.button2.TabIndex = 7;
            this.button2.Text = "Export Bank";
            this.button2.UseVisualStyleBackColor = true;
            this.button2.Click += new EventHandler(this.button2_Click_1);
            // 
            // button3
            // 
            this.button3.Location = new Point(69, 25);
            this.button3.Name = "button3";
            this.button3.Size = new Size(125, 23);
            this.button3.TabIndex = 6;
            this.button3.Text = "Export . Fibu AR";
            this.button3.UseVisualStyleBackColor = true;
            this.button3.Click += new EventHandler(this.button3_Click_1);
            // 
            // datumneu
            // 
            this.datumneu.Location = new Point(26, 23);
            this.datumneu.Name = "datumneu";
            this.datumneu.Size = new Size(213, 20);
            this.datumneu.TabIndex = 16;
            // 
            // button1
            // 
            this.button1.Location = new Point(26, 64);
            this.button1.Name = "button1";
            this.button1.Size = new Size(213, 27);
            this.button1.TabIndex = 15;
            this.button1.Text = "Monatsrechnungen erstellen";
            this.button1.UseVisualStyleBackColor = true;
            this.button1.Click += new EventHandler(this.button1_Click_1);
            // 
            // groupBox3
            // 
            this.groupBox3.Controls.Add(this.button5);
            this.groupBox3.Location = new Point(3, 108);
            this.groupBox3.Name = "groupBox3";
            this.groupBox3.Size = new Size(272, 62);
            this.groupBox3.TabIndex = 21;
            this.groupBox3.TabStop = false;
            this.groupBox3.Text = "Ausgewählte drucken";
            // 
            // button5
            // 
            this.button5.Location = new Point(26, 24);
            this.button5.Name = "button5";
            this.button5.Size = new Size(213, 32);
            this.button5.TabIndex = 17;
            this.button5.Text = "Monatsrechnungen  drucken und mailen";
            this.button5.UseVisualStyleBackColor = true;
            this.button5.Click += new EventHandler(this.button5_Click_1);
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.button8);
            this.groupBox1.Controls.Add(this.textBox1);
            this.groupBox1.Controls.Add(this.button7);
            this.groupBox1.Controls.Add(this.dateTimePicker1);
            this.groupBox1.Controls.Add(this.button6);
            this.groupBox1.Controls.Add(this.label3);
            this.groupBox1.Controls.Add(this.txtgbisnr);
            this.groupBox1.Controls.Add(this.label2);
            this.groupBox1.Controls.Add(this.button4);
            this.groupBox1.Controls.Add(this.txtgnr);
            this.groupBox1.Location = new Point(339, 108);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new Size(865, 62);
            this.groupBox1.TabIndex = 24;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "groupBox1";
            // 
            // button8
            // 
            this.button8.Location = new Point(214, 19);
            this.button8.Name = "button8";
            this.button8.Size = new Size(75, 23);
            this.button8.TabIndex = 9;
            this.button8.Text = "button8";
            this.button8.UseVisualStyleBackColor = true;
            this.button8.Click += new EventHandler(this.button8_Click);
            // 
            // textBox1
            // 
            this.textBox1.Location = new Point(141, 19);
            this.textBox1.Name = "textBox1";
            this.textBox1.Size = new Size(67, 20);
            this.textBox1.TabIndex = 8;
            this.textBox1.Text = "2020";
            // 
            // button7
            // 
            this.button7.Location = new Point(26, 20);
            this.button7.Name = "button7";
            this.button7.Size = new Size(75, 23);
            this.button7.TabIndex = 7;
            this.button7.Text = "Monat";
            this.button7.UseVisualStyleBackColor = true;
            this.button7.Click += new EventHandler(this.button7_Click);
            // 
            // dateTimePicker1
            // 
            this.dateTimePicker1.Location = new Point(723, 23);
            this.dateTimePicker1.Name = "dateTimePicker1";
            this.dateTimePicker1.Size = new Size(136, 20);
            this.dateTimePicker1.TabIndex = 6;
            // 
            // button6
            // 
            this.button6.Location = new Point(604, 19);
            this.button6.Name = "button6";
            this.button6.Size = new Size(113, 23);
            this.button6.TabIndex = 5;
            this.button6.Text = "Export Bank u. Fibu";
            this.button6.UseVisualStyleBackColor = true;
            this.button6.Click += new EventHandler(this.button6_Click);
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new Point(303, 43);
            this.label3.Name = "label3";
            this.label3.Size = new Size(93, 13);
            this.label3.TabIndex = 4;
            this.label3.Text = "bis  Gutschrifts Nr.";
            // 
            // txtgbisnr
            // 
            this.txtgbisnr.Location = new Point(402, 36);
            this.txtgbisnr.Name = "txtgbisnr";
            this.txtgbisnr.Size = new Size(61, 20);
            this.txtgbisnr.TabIndex = 3;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new Point(298, 16);
            this.label2.Name = "label2";
            this.label2.Size = new Size(98, 13);
            this.label2.TabIndex = 2;
            this.label2.Text = "von  Gutschrifts Nr.";
            // 
            // button4
            // 
            this.button4.Location = new Point(473, 20);
            this.button4.Name = "button4";
            this.button4.Size = new Size(125, 23);
            this.button4.TabIndex = 0;
            this.button4.Text = "Export Bank u. Fibu";
            this.button4.UseVisualStyleBackColor = true;
            this.button4.Visible = false;
            this.button4.Click += new EventHandler(this.button4_Click);
            // 
            // txtgnr
            // 
            this.txtgnr.Location = new Point(402, 10);
            this.txtgnr.Name = "txtgnr";
            this.txtgnr.Size = new Size(61, 20);
            this.txtgnr.TabIndex = 1;
            // 
            // tMenue
            // 
            this.tMenue.GripStyle = ToolStripGripStyle.Hidden;
            this.tMenue.Items.AddRange(new ToolStripItem[] {
            this.toolStripButton1});
            this.tMenue.Location = new Point(0, 5);
            this.tMenue.Name = "tMenue";
            this.tMenue.Padding = new Padding(5, 0, 5, 0);
            this.tMenue.RenderMode = ToolStripRenderMode.Professional;
            this.tMenue.Size = new Size(1273, 25);
            this.tMenue.TabIndex = 5;
            this.tMenue.Text = "Menue";
            // 
            // toolStripButton1
            // 
            this.toolStripButton1.Image = ((Image)(resources.GetObject("toolStripButton1.Image")));
            this.toolStripButton1.ImageTransparentColor = Color.Magenta;
            this.toolStripButton1.Name = "toolStripButton1";
            this.toolStripButton1.Size = new Size(78, 22);
            this.toolStripButton1.Text = "Schließen";
            this.toolStripButton1.Click += new EventHandler(this.toolStripButton1_Click);
            // 
            // tMenueClose
            // 
            this.tMenueClose.Image = ((Image)(resources.GetObject("tMenueClose.Image")));
            this.tMenueClose.ImageTransparentColor = Color.Magenta;
            this.tMenueClose.Name = "tMenueClose";
            this.tMenueClose.Size = new Size(72, 22);
            this.tMenueClose.Text = "Schließen";
            this.tMenueClose.Click += new EventHandler(this.tMenueClose_Click);
            // 
            // tMenueSep0
            // 
            this.tMenueSep0.Name = "tMenueSep0";
            this.tMenueSep0.Size = new Size(6, 25);
            // 
            // EXPORT
            // 
            this.EXPORT.InitialDirectory = "c:\\";
            // 
            // dlgPrint
            // 
            this.dlgPrint.UseEXDialog = true;
            // 
            // WExport
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.BackColor = SystemColors.Window;
            this.ClientSize = new Size(1273, 756);
            this.Controls.Add(this.tMenue);
            this.Controls.Add(this.panel6);
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.panel2);
            this.DockAreas = DockAreas.Float | DockAreas.Document;
            this.Name = "WExport";
            this.ShowHint = DockState.Document;
            this.TabText = "Monatsrechnungen";
            this.Text = "Monatsrechnungen";
            this.FormClosing += new FormClosingEventHandler(this.Startseite_FormClosing);
            this.Load += new EventHandler(this.WExport_Load);
            this.panel2.ResumeLayout(false);
            this.panel3.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            this.panel6.ResumeLayout(false);
            this.panel7.ResumeLayout(false);
            this.panel7.PerformLayout();
            this.panel8.ResumeLayout(false);
            this.tableLayoutPanel2.ResumeLayout(false);
            this.groupBox4.ResumeLayout(false);
            this.groupBox4.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.Jahrm)).EndInit();
            this.groupBox2.ResumeLayout(false);
            this.groupBox5.ResumeLayout(false);
            this.groupBox3.ResumeLayout(false);
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.tMenue.ResumeLayout(false);
            this.tMenue.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
