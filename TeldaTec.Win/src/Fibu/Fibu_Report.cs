/*
 * Turns accounting, cash register, invoice and label data into C1Report documents inside one
 * docked window. It then prints them, leaves them for the preview pane, writes them to PDF or
 * hands them to a mail form. The Open methods share one path: build the layout path from the rvs
 * setting, load a named layout, set a record source (SELECT text, procedure call or bound table),
 * fill label and picture fields from settings, and render. In most methods a boolean makes a
 * hidden PrintPreviewDialog send the result straight to the printer, after which the window
 * usually closes. OpenTages and Openaaa first write several layouts into a second XML file with a
 * helper report object and load from that. Calls share the connection string, mailbetreff and em
 * for the email button, the cached mail form and the progress window.
 */
namespace TeldaTec.Win.Fibu
{
    using C1.C1Preview;
    using C1.C1Preview.Export;
    using C1.C1Report;
    using C1.Win.C1BarCode;
    using C1.Win.C1Preview;
    using System;
    using System.ComponentModel;
    using System.Data;
    using System.Data.SqlClient;
    using System.Drawing;
    using System.Drawing.Printing;
    using System.Globalization;
    using System.IO;
    using System.Text;
    using System.Windows.Forms;
    using System.Xml;
    using WeifenLuo.WinFormsUI.Docking;
    using Win;
    /// <summary>
    /// Docked window that prints, previews and mails reports. It holds one C1Report instance that
    /// every Open method reuses. Each method loads a named layout from Fibu_Report.xml in the temp
    /// folder named by the rvs setting, then sets RecordSource and ConnectionString, then renders.
    /// Load replaces the whole definition, so field texts, pictures and sources must be set after
    /// it.
    /// </summary>
    public class Fibu_Report : DockContent
    {
        /// <summary>
        /// The constructor replaces this initializer with the OLE DB form of the con setting before
        /// any report runs. After that, only Openauftragannehmen changes it, reading a new value
        /// from a file. Every Open method copies it into c1Report1.DataSource.ConnectionString, and
        /// OpenTages and Openaaa also give it to their helper report.
        /// </summary>
        private string connString = "Provider=SQLOLEDB.1;Integrated Security=SSPI;Persist Security Info=False;Initial Catalog=hacken;Data Source=devpc.example\\MSSQL2014";
        /// <summary>
        /// Progress window of OpenRechnungbuchhaltung. It outlives a single call, so a window still
        /// alive from an earlier call is shown again instead of a second one being created.
        /// </summary>
        private Fortschritt fort;
        /// <summary>
        /// SqlClient connection built from the con setting without a provider prefix. Only
        /// OpenUST30 opens it, runs one command batch and closes it again in a finally block, so it
        /// is closed between calls.
        /// </summary>
        private SqlConnection conn = new SqlConnection();
        private System.ComponentModel.IContainer components = null;
        /// <summary>
        /// Recipient given to OpenBetriebzust and used by the email button when no accounting
        /// address is stored.
        /// </summary>
        private string em = "";
        /// <summary>
        /// PDF file name with a leading separator. The email button uses it as both the file name
        /// and the subject.
        /// </summary>
        private string mailbetreff = "";
        /// <summary>
        /// Contact name for the salutation built by umwandelntext. Nothing in this class assigns
        /// it, so it keeps its empty start value. umwandelntext then takes the default contact
        /// written between the tildes of the template.
        /// </summary>
        private string ansprechpartner = "";
        private ToolStrip tMain;
        private ToolStripButton tMainClose;
        private ToolStripSeparator tMainSep1;
        private ToolStripButton toolStripButton1;
        /// <summary>
        /// Docked preview. InitializeComponent binds its PreviewPane to c1Report1. OpenBetriebzust
        /// and OpenProformarechnung also assign the rendered Document to it and show it explicitly.
        /// </summary>
        private C1PrintPreviewControl c1PrintPreview1;
        /// <summary>
        /// The one report every Open method loads into. Its first definition comes from the form's
        /// resources. Each later Load replaces it, so fields and sources set by one method do not
        /// carry over once the next method loads a layout.
        /// </summary>
        private C1Report c1Report1;
        /// <summary>
        /// Used only by CheckPrinter as a probe: a printer name is assigned to its PrinterSettings
        /// to test validity, and it never prints anything itself.
        /// </summary>
        private PrintDocument printDocument1;
        /// <summary>
        /// Shown by OpenTages and OpenMonat when no stored and valid receipt printer exists for the
        /// register. UseEXDialog is set in InitializeComponent.
        /// </summary>
        private PrintDialog dlgPrint;
        private C1BarCode c1BarCode1;
        /// <summary>
        /// Created on first use and kept while not disposed.
        /// </summary>
        private Mail mail1 = null;

        public Fibu_Report()
        {
            // Must run first, since it creates c1Report1 and the other controls that the
            // assignments below and every Open method rely on.
            this.InitializeComponent();
            // SqlClient takes the setting as it is. connString gets the OLE DB provider prefix
            // because C1Report data sources connect through OLE DB.
            this.conn.ConnectionString = Properties.Settings.Default.con;
            string lb = Properties.Settings.Default.con;
            // With a con setting of "Data Source=S;Integrated Security=SSPI" this yields
            // "Provider=SQLOLEDB.1;Data Source=S;Integrated Security=SSPI". The same setting feeds
            // both connections, so a change of server or database reaches SqlClient and C1Report
            // alike.
            this.connString = "Provider=SQLOLEDB.1;" + lb;
        }

        /// <summary>
        /// Doubles every apostrophe so the value can sit inside a T-SQL string literal, and turns
        /// null into an empty string. For example it's becomes it''s.
        /// </summary>
        private static string SqlText(string value)
        {
            // The result belongs inside quotes the caller writes itself. Null gives '' in the SQL,
            // an empty literal rather than NULL.
            return value == null ? "" : value.Replace("'", "''");
        }

        /// <summary>
        /// Accepts only an optional leading sign, digits and one decimal point under the invariant
        /// culture, and returns the trimmed text unchanged. " -12.5 " gives "-12.5". "1,5", "1e3",
        /// an empty string and null throw FormatException before any SQL text is built.
        /// </summary>
        private static string SqlNumber(string value)
        {
            decimal number;
            // Trim runs before parsing, so spaces around the number pass. Spaces inside it, a
            // thousands separator, an exponent or a currency sign fail because those NumberStyles
            // flags are not set.
            if (value == null || !decimal.TryParse(value.Trim(), NumberStyles.AllowLeadingSign | NumberStyles.AllowDecimalPoint, CultureInfo.InvariantCulture, out number))
            {
                throw new FormatException("Keine gültige Zahl: " + value);
            }
            // The trimmed input is returned, not the parsed decimal, so "007" stays "007" and "+5"
            // stays "+5". SQL Server reads both as numbers.
            return value.Trim();
        }

        /// <summary>
        /// Fills the company header fields. A key for which Laden returns false leaves the layout's
        /// text in place.
        /// </summary>
        public void Stamm()
        {
            // OpenSaldo and OpenAuswertung call this after Load and then write Fieldb2 to Fieldb6
            // themselves. Only the company name, the two tax lines and the two advisor lines come
            // from here. The same out variable is reused for every key, and each field is written
            // only inside the branch of its own successful lookup.
            string text = "";
            if (Logik.Einstellungen.Instance.Laden("Firmenname", out text))
            {
                this.c1Report1.Fields["Fieldname"].Text = text;
            }
            if (Logik.Einstellungen.Instance.Laden("FirmeATU", out text))
            {
                this.c1Report1.Fields["Fieldort"].Text = ("ATU Nr.: " + text);
            }
            if (Logik.Einstellungen.Instance.Laden("FirmeSteuerNr", out text))
            {
                this.c1Report1.Fields["Fieldort1"].Text = ("Steuer Nr.: " + text);
            }
            if (Logik.Einstellungen.Instance.Laden("FirmeBerater", out text))
            {
                this.c1Report1.Fields["Fieldb"].Text = text;
            }
            if (Logik.Einstellungen.Instance.Laden("FirmeBeraterstrasse", out text))
            {
                this.c1Report1.Fields["Fieldb1"].Text = text;
            }
            if (Logik.Einstellungen.Instance.Laden("FirmeBeraterOrt", out text))
            {
                // Appended to Fibu1's street text, so the street must be set first. Without a
                // street, the town is appended to the layout's own text.
                this.c1Report1.Fields["Fieldb1"].Text = this.c1Report1.Fields["Fieldb1"].Text + " " + text;
            }
        }

        public void OpenBestellvorschlag(System.Data.DataTable daten)
        {
            // The rvs setting is joined straight onto the Temp folder name, so rvs "A" gives a
            // folder ending in TempA. Windows file APIs accept the doubled forward slashes as
            // separators. The same expression recurs in each method, so changing it in one place
            // does not move the others.
            string str2 = "c://Alrevan//Temp" + Properties.Settings.Default.rvs + "//Fibu_Report.xml";
            this.c1Report1.Load(str2, "Bestellvorschlag");
            // The DataTable is bound directly, so no SQL runs for this report.
            this.c1Report1.DataSource.Recordset = daten;
            // The connection string is assigned after Recordset, as in the other methods, even
            // though the rows here come from the bound table.
            this.c1Report1.DataSource.ConnectionString = this.connString;
            // Render only builds the document. Nothing here prints or closes the window; the
            // result can be viewed in the preview pane bound to c1Report1 in InitializeComponent.
            this.c1Report1.Render();
        }

        public void OpenTimeexport(string jahr, string art)
        {
            string str2 = "c://Alrevan//Temp" + Properties.Settings.Default.rvs + "//Fibu_Report.xml";
            // art 1, 2 and 3 pick the layout and title. Any other value keeps the previously
            // loaded layout, and SqlNumber still rejects non-numeric text.
            if (art == "1")
            {
                this.c1Report1.Load(str2, "timeexport");
            }
            if (art == "2")
            {
                this.c1Report1.Load(str2, "timeexportur");
            }
            if (art == "3")
            {
                this.c1Report1.Load(str2, "timeexportkr");
            }
            // With jahr "2024" and art "2" the source becomes "timeprintjahr (2024,2)". Both
            // arguments pass SqlNumber first, so a text like "2024a" throws FormatException here.
            // That happens after the layout is loaded but before anything renders.
            this.c1Report1.DataSource.RecordSource = "timeprintjahr (" + SqlNumber(jahr) + "," + SqlNumber(art) + ")";
            // The titles are set only after Load, because a Load discards any field text set
            // before it. Each title ends with jahr exactly as passed, without the trimming that
            // SqlNumber applies for the SQL.
            if (art == "1")
            {
                this.c1Report1.Fields["titleLbl"].Text = "Export ZA  " + jahr;
            }
            if (art == "2")
            {
                this.c1Report1.Fields["titleLbl"].Text = "Export Urlaub  " + jahr;
            }
            if (art == "3")
            {
                this.c1Report1.Fields["titleLbl"].Text = "Export Krank " + jahr;
            }
            this.c1Report1.DataSource.ConnectionString = this.connString;
            this.c1Report1.Render();
        }

        public void Openauftragannehmen(string id)
        {
            string str2 = "c://Alrevan//Temp" + Properties.Settings.Default.rvs + "//Fibu_Report.xml";
            // The optional KAuftrag.txt is looked for in the program folder, not in the Temp
            // folder that holds the layouts.
            string path = Application.StartupPath;
            // Every line of the file overwrites connString, so only the last line counts. The
            // value stays in effect for later reports in this window.
            if (File.Exists(path + "//KAuftrag.txt"))
            {
                TextReader reader = File.OpenText(path + "//KAuftrag.txt");
                // Peek returns -1 at end of file, so an empty file leaves connString unchanged. A
                // file whose last line is empty sets an empty connection string.
                while (reader.Peek() > -1)
                {
                    this.connString = reader.ReadLine();
                }
                reader.Close();
            }
            this.c1Report1.Load(str2, "Auftragannehmen");
            // id is checked by SqlNumber and passed unquoted: "17" gives "auftragannehmen (17)".
            this.c1Report1.DataSource.RecordSource = "auftragannehmen (" + SqlNumber(id) + ")";
            this.c1Report1.DataSource.ConnectionString = this.connString;
            this.c1Report1.Render();
            // Prints directly without showing the dialog, and unlike the other direct prints it
            // leaves the window open.
            PrintPreviewDialog dialog = new PrintPreviewDialog();
            // The dialog object is only a carrier. Its control's Document is the report's
            // Document, so Print goes to whatever printer that document already has set.
            dialog.Document = this.c1Report1.Document;
            dialog.PrintPreviewControl.Zoom = 1.0;
            dialog.PrintPreviewControl.AutoZoom = false;
            dialog.WindowState = FormWindowState.Maximized;
            // Copies is set to 1 on every direct print, overriding any copy count the document's
            // printer settings held before.
            dialog.PrintPreviewControl.Document.PrinterSettings.Copies = 1;
            dialog.PrintPreviewControl.Document.Print();
        }

        public void Openberichtmonats(long id, string Monat)
        {
            string text = "";
            string str2 = "";
            // Path.Combine adds a backslash between the rvs folder and the file name. This reaches
            // the same file as the slash-joined paths of the other methods.
            this.c1Report1.Load(System.IO.Path.Combine("c://Alrevan//Temp" + Properties.Settings.Default.rvs, "Fibu_Report.xml"), "Monatsbericht_natur");
            // SummeBruttosk is the gross sum of the invoice lines. When skontoab is set, the gross
            // is divided by the share left after the discount: 98.00 with a 2 % discount gives 98
            // / 0.98 = 100.00. id is a long and goes into the text unquoted.
            this.c1Report1.DataSource.RecordSource = " SELECT   distinct  ROW_NUMBER() OVER(ORDER BY  Rechnungen.Name1 ) AS Row,   "
                    + "ltrim(rtrim(Rechnungen.Name1 + ' ' + isnull(Rechnungen.Vorname,''))) as Name, Rechnungen.Strasse, Rechnungen.Plz, Rechnungen.Ort,    "
                    + "case when skontoab = 0 then "
                    + "(SELECT Round(SUM(Summe * (cast( MwStSatz AS money) / 100 + 1)), 2) AS Expr1   "
                    + "FROM  RechnungenDetails  "
                    + "WHERE (RechnungId = Rechnungen.Id AND (SetId is null OR SetId = Id)))"
                    + "else  ( "
                    + "(SELECT  " +
                    "ROUND(SUM(Round(Summe,2) * (cast( MwStSatz AS money) / 100 + 1)), 2) AS Expr1 " +
                    "FROM   " +
                    "RechnungenDetails " +
                    "WHERE   " +
                    "(RechnungId = Rechnungen.Id  " +
                    "AND (SetId is null OR SetId = Id)))" +
                    "/ ( (100-Zahlungsbedingungen.skonto)/100.00)) end " +
                    " AS SummeBruttosk,rnummer "
                    + " FROM  Rechnungen INNER JOIN Sachbearbeiter             "
                    + "ON Rechnungen.SachbearbeiterId = Sachbearbeiter.Id INNER JOIN " +
                    "    Kunden ON Rechnungen.KundenId = Kunden.Id  " +
                    "left outer join Zahlungsbedingungen on Zahlungsbedingungen.id = Rechnungen.ZahlungsbedingungId   " +
                    "where   MonatsrechnungId = " + id + "  order by Name  "; 

            this.c1Report1.DataSource.ConnectionString = this.connString;
            // Sa is the stored setting text converted to int, so a non-numeric value throws
            // FormatException here. The long returned by AngeboteStandard serves only as the
            // settings key of the footer text.
            int n = Convert.ToInt32(Properties.Settings.Default.Sa);
            long standard = Logik.DBAccess.AngeboteStandard(0x5f, n);
            if (Logik.Einstellungen.Instance.Laden(standard.ToString(), out str2))
            {
                text = str2;
            }
            // The text is split at '\r'. The first line goes to Field4, and the others are
            // appended to Field3, each followed by a newline. Trim drops the '\n' left over from
            // "\r\n".
            string[] strArray = str2.Split(new char[] { '\r' });
            // Field3 is cleared because the loop appends to it. With the footer "A\r\nB\r\nC",
            // Field4 receives "A" and Field3 receives "B", a newline, "C" and another newline.
            this.c1Report1.Fields["Field3"].Text = "";
            int num3 = 0;
            foreach (string str in strArray)
            {
                if (num3 == 0)
                {
                    this.c1Report1.Fields["Field4"].Text = str.Trim();
                }
                else
                {
                    this.c1Report1.Fields["Field3"].Text = this.c1Report1.Fields["Field3"].Text + str.Trim() + Environment.NewLine;
                }
                num3++;
            }
            // Monat is shown exactly as given, with no parsing or formatting.
            this.c1Report1.Fields["titleLbl2"].Text = Monat;
            this.c1Report1.Render();
        }

        public void OpenBetriebzust(string Kundennummer, string e)
        {
            // Kept as the fallback recipient for the email button.
            this.em = e;
            this.c1Report1.Load(System.IO.Path.Combine("c://Alrevan//Temp" + Properties.Settings.Default.rvs, "Fibu_Report.xml"), "Zustimmungserklärung");
            // Each company value is a scalar subquery on the settings table. A missing key gives
            // NULL in that column. A key stored twice makes SQL Server raise an error, because the
            // subquery then returns more than one value. The customer number passes SqlNumber and
            // is compared unquoted.
            this.c1Report1.DataSource.RecordSource = "  select name1,vorname,strasse,plz,ort,kundennummer " +
                " ,   (select valuestring from Einstellungen where Schluessel ='Firmenname')as Fname,   " +
                "(select valuestring from Einstellungen where Schluessel ='Firmenanschrift')as Fstr,  " +
                "(select valuestring from Einstellungen where Schluessel ='Firmenplz')as Fplz,   (select valuestring from Einstellungen where Schluessel ='Firmenort')as FOrt " +
                "from Kunden where kundennummer =  " + SqlNumber(Kundennummer);
            this.c1Report1.DataSource.ConnectionString = this.connString;
            this.c1Report1.Render();
            // Unlike most methods, this one shows the result in the docked preview pane.
            this.c1PrintPreview1.Document = this.c1Report1.Document;
            this.c1PrintPreview1.Enabled = true;
            this.c1PrintPreview1.Refresh();
            this.c1PrintPreview1.Show();
        }

        public void OpenTages(string datum, int art, int kassanr, bool a4, bool vale, string kassaname)
        {
            string text;
            string str3;
            string text2 = "";
            // A second report object assembles the temporary layout file, so c1Report1 is not
            // touched until the file is complete and closed.
            C1.C1Report.C1Report report = new C1.C1Report.C1Report();

            str3 = "c://Alrevan//Temp" + Properties.Settings.Default.rvs + "//Fibu_Report1.xml";
            // Fibu_Report1.xml is rebuilt on every call. File.Delete does nothing when the file is
            // missing, and the XmlTextWriter below creates it again.
            File.Delete(str3);
            
            text = "c://Alrevan//Temp" + Properties.Settings.Default.rvs + "//Fibu_Report.xml";
            if (vale)
            {
                // vale selects the small variants of all three layouts: kass1small,
                // kassstornosmall and kasssmall.
                report.Load(text, "kass1small");
                report.ReportName = "kass1small";
            }
            else
            {
                report.Load(text, "kass1");
                report.ReportName = "kass1";
            }
            // This runs after the vale choice, so when a4 and vale are both true the A4 layout is
            // the one saved.
            if (a4)
            {
                report.Load(text, "kass1a4");
                report.ReportName = "kass1a4";
            }
            // The '+' ahead of art is read by SQL Server as a unary plus, so ",1,1,+3" passes 3
            // unchanged. kassanr and art are ints and go in without quotes. Only datum is quoted,
            // after its apostrophes are doubled.
            string str2 = "KassaTagesabschlus (" + kassanr + ",'" + SqlText(datum) + "',1,1,+" + art + ")";
            // Source and connection are set on the helper report before Save, so they are written
            // into the saved definition together with the layout.
            report.DataSource.RecordSource = str2;
            report.DataSource.ConnectionString = this.connString;
            // The three layouts are written into one file under a single Reports element. Each is
            // saved under the name set on ReportName just before Save, because c1Report1 later
            // loads from this file by that name. Renaming one side without the other breaks the
            // match.
            XmlTextWriter writer = new XmlTextWriter(str3, System.Text.Encoding.Unicode);
            writer.Formatting = Formatting.Indented;
            writer.Indentation = 2;
            writer.WriteStartDocument();
            writer.WriteStartElement("Reports");
            // Save writes the first definition as a child of the Reports element opened above. The
            // writer stays open for the next two definitions.
            report.Save(writer);
            text2 = "";
            if (vale)
            {
                report.Load(text, "kassstornosmall");
                report.ReportName = "kassstornosmall";
            }
            else
            {
                report.Load(text, "kassstorno");
                report.ReportName = "kassstorno";
            }
            if (a4)
            {
                report.Load(text, "kassstornoa4");
                report.ReportName = "kassstornoa4";
            }
            // The storno layout gets the date twice, as start and end, with kassanr as the last
            // argument. Register 2 on "01.03.2024" gives RechnungensammelSelectPrintByIdk
            // ('01.03.2024','01.03.2024',1,1,2 ).
            string str5 = " RechnungensammelSelectPrintByIdk ('" + SqlText(datum) + "','" + SqlText(datum) + "',1,1," + kassanr + " ) ";
            report.DataSource.RecordSource = str5;
            report.DataSource.ConnectionString = this.connString;
            report.Save(writer);
            if (vale)
            {
                report.Load(text, "kasssmall");
                report.ReportName = "kasssmall";
            }
            else
            {
                report.Load(text, "kass");
                report.ReportName = "kass";

            }
            if (a4)
            {
                report.Load(text, "kassa4");
                report.ReportName = "kassa4";
            }
            // No source is assigned for this third definition, so it is saved with whatever source
            // the loaded layout carries. c1Report1 sets its own source after loading it.
            report.Save(writer);
            // Closes the Reports element. The file now holds three definitions in the order
            // closing, storno, receipt.
            writer.WriteEndElement();
            string text8 = "";
            // The writer has to be closed before c1Report1 reads the file, so that the closing
            // tags reach the disk.
            writer.Close();
            if (vale)
            {
                // str3 is already rooted at the drive, so Path.Combine returns it unchanged and
                // the folder prefix has no effect.
                this.c1Report1.Load(System.IO.Path.Combine("c://Alrevan//Temp" + Properties.Settings.Default.rvs, str3), "kasssmall");
            }
            else if (!a4)
            {
                this.c1Report1.Load(System.IO.Path.Combine("c://Alrevan//Temp" + Properties.Settings.Default.rvs, str3), "kass");
            }
            else
            {
                this.c1Report1.Load(System.IO.Path.Combine("c://Alrevan//Temp" + Properties.Settings.Default.rvs, str3), "kassa4");
            }
            // a4 loads kassa4 again after the if/else above, so A4 wins over vale here too, as it
            // does in the saved file.
            if (a4)
            {
                this.c1Report1.Load(System.IO.Path.Combine("c://Alrevan//Temp" + Properties.Settings.Default.rvs, str3), "kassa4");              
            }
            // datum must parse as a date under the current culture, or this line throws before
            // anything is printed.
            DateTime d = GetLastDayOfMonth(Convert.ToDateTime(datum));

            // The displayed report uses the same day as start and end, with flags 1,1,1 and
            // kassanr last. This call has one argument more than the storno call saved into the
            // file.
            this.c1Report1.DataSource.RecordSource = " RechnungensammelSelectPrintById ('" + SqlText(datum) + "','" + SqlText(datum) + "',1,1,1," + kassanr + " ) ";
            this.c1Report1.DataSource.ConnectionString = this.connString;
            // Same footer lookup as in Openberichtmonats: the Sa setting must convert to int, and
            // the text stored under the computed key is split into Field4 and Field3.
            int n = Convert.ToInt32(Properties.Settings.Default.Sa);
            long standard = Logik.DBAccess.AngeboteStandard(0x5f, n);
            if (Logik.Einstellungen.Instance.Laden(standard.ToString(), out text8))
            {
                text2 = text8;
            }

            string[] strArray = text8.Split(new char[] { '\r' });
            this.c1Report1.Fields["Field3"].Text = "";
            int num4 = 0;
            foreach (string str4 in strArray)
            {
                if (num4 == 0)
                {
                    this.c1Report1.Fields["Field4"].Text = str4.Trim();
                }
                else
                {
                    this.c1Report1.Fields["Field3"].Text = this.c1Report1.Fields["Field3"].Text + str4.Trim() + Environment.NewLine;
                }
                num4++;

            }
            // Only art values 1, 3 and 4 set a title. Any other art keeps the layout's titleLbl
            // and titleLbl1 texts, although art still went into the procedure call of the saved
            // closing layout.
            if (art == 1)
            {
                this.c1Report1.Fields["titleLbl"].Text = "Tagesabschluss";
            }
            if (art == 3)
            {
                this.c1Report1.Fields["titleLbl"].Text = "Monatsabschluss";
            }
            if (art == 4)
            {
                this.c1Report1.Fields["titleLbl"].Text = "Jahresabschluss";
            }
            if (art == 1)
            {
                // For a day closing, the register name is followed by two spaces and datum as
                // passed, e.g. "Kassa 1  05.03.2024".
                this.c1Report1.Fields["titleLbl1"].Text = kassaname + "  " + datum;
            }

            if (art == 3)
            {
                // datum is cut by position and assumes the form dd.MM.yyyy. Substring(3, 7) gives
                // "MM.yyyy" for the month closing, and Substring(6, 4) gives "yyyy" for the year
                // closing. A shorter string throws ArgumentOutOfRangeException.
                this.c1Report1.Fields["titleLbl1"].Text = kassaname + "  " + datum.Substring(3, 7);
            }

            if (art == 4)
            {
                this.c1Report1.Fields["titleLbl1"].Text = kassaname + "  " + datum.Substring(6, 4);
            }

            text = "";

            // Register 1 uses the plain setting names, and a higher register appends its number.
            // Register 2 therefore reads "Standardkassadrucker2".
            if (kassanr > 1)
            {
                text = "" + kassanr;
            }
            text8 = "0";
            // A missing Druckbeginn setting leaves text8 at "0", so the margin becomes 0 rather
            // than the layout's value. Only a stored empty text keeps the layout margin.
            if (Logik.Einstellungen.Instance.Laden("Druckbeginn", out text2))
            {
                text8 = text2;
            }
            if (text8 != "")
            {
                // C1Report layout measures are in twips, so the Druckbeginn value is scaled by
                // 56.6: a value of 5 gives 283. ToSingle parses with the current culture. An empty
                // setting leaves the layout's own margin.
                this.c1Report1.Layout.MarginLeft = Convert.ToSingle(text8) * 56.6;
            }
            if (Logik.Einstellungen.Instance.Laden(text.ToString(), out text8))
            {
                text2 = text8;
            }
            string text5 = "";
            // Rendering happens before the printer is chosen, so a cancelled or failing printer
            // choice does not discard the rendered pages.
            this.c1Report1.Render();
            PrintPreviewDialog dialog = new PrintPreviewDialog();
            dialog.Document = this.c1Report1.Document;
            dialog.PrintPreviewControl.Zoom = 1.0;
            dialog.PrintPreviewControl.AutoZoom = false;
            dialog.WindowState = FormWindowState.Maximized;
            dialog.PrintPreviewControl.Document.PrinterSettings.Copies = 1;
            string str7 = "";
            // The stored receipt printer is kept per register, under "Standardkassadrucker" plus
            // the suffix built above.
            if (Logik.Einstellungen.Instance.Laden("Standardkassadrucker" + text, out text5))
            {
                str7 = text5;
            }
            // A4 output always goes through the printer dialog, and its choice is not stored. The
            // receipt printer saved for this register therefore never changes on A4 runs.
            if (a4)
            {
                str7 = "";
            }
            // Any exception while choosing the printer is swallowed, so printing still goes ahead
            // on the printer the document already has.
            try
            {
                // CheckPrinter tests the stored name first. A printer that is no longer installed
                // makes the dialog appear, and on a non-A4 run the choice made there replaces the
                // stored name.
                if ((str7 != "") && this.CheckPrinter(str7))
                {
                    dialog.PrintPreviewControl.Document.PrinterSettings.PrinterName = str7;
                }
                else if (this.dlgPrint.ShowDialog(this) == DialogResult.OK)
                {
                    // The chosen name is copied onto the document that will print, not only kept
                    // in dlgPrint's own settings object.
                    dialog.PrintPreviewControl.Document.PrinterSettings.PrinterName = Convert.ToString(this.dlgPrint.PrinterSettings.PrinterName);
                    if (!a4)
                    {
                        Logik.Einstellungen.Instance.Speichern("Standardkassadrucker" + text, Convert.ToString(this.dlgPrint.PrinterSettings.PrinterName));
                    }
                }
            }
            catch (Exception)
            {
                
            }
            // Print also runs when the printer dialog was cancelled. The output then goes to the
            // printer already set on the document.
            dialog.PrintPreviewControl.Document.Print();
        }

       

        /// <summary>
        /// Midnight on the first day of date's month.
        /// </summary>
        public static DateTime GetFirstDayOfMonth(DateTime date)
        {
            return new DateTime(date.Year, date.Month, 1);
        }

        /// <summary>
        /// Uses DaysInMonth, so February gives 29 in a leap year and 28 otherwise.
        /// </summary>
        public static DateTime GetLastDayOfMonth(DateTime date)
        {
            // The time part is dropped: 10 March 2023 at 15:00 gives 31 March 2023 at midnight.
            // OpenTages calls it only after converting its date text.
            return new DateTime(date.Year, date.Month, DateTime.DaysInMonth(date.Year, date.Month));
        }

        public void OpenMonat(string datum, int art, int kassanr, bool a4, bool vale, string kassaname)
        {
            string text2;
            string text = "";
            text2 = "c://Alrevan//Temp" + Properties.Settings.Default.rvs + "//Fibu_Report.xml";
            // Same flow as OpenTages without the temp file. Here the closing title goes to
            // titleLbl1 and the register name and date to titleLbl2, the other way round from
            // OpenTages.
            string str3 = "KassaTagesabschlus (" + kassanr + ",'" + SqlText(datum) + "',1,1," + art + ")";
            if (vale)
            {
                this.c1Report1.Load(System.IO.Path.Combine("c://Alrevan//Temp" + Properties.Settings.Default.rvs, text2), "kassa_Monatsmall");
            }
            else
            {
                this.c1Report1.Load(System.IO.Path.Combine("c://Alrevan//Temp" + Properties.Settings.Default.rvs, text2), "kassa_Monat");
            }
            // Loaded after the vale choice, so A4 wins when both flags are true.
            if (a4)
            {
                this.c1Report1.Load(System.IO.Path.Combine("c://Alrevan//Temp" + Properties.Settings.Default.rvs, text2), "kassa_MonatA4");
            }
            string text5 = "";
            this.c1Report1.DataSource.RecordSource = str3;
            this.c1Report1.DataSource.ConnectionString = this.connString;
            int n = Convert.ToInt32(Properties.Settings.Default.Sa);
            long standard = Logik.DBAccess.AngeboteStandard(0x5f, n);
            if (Logik.Einstellungen.Instance.Laden(standard.ToString(), out text5))
            {
                text = text5;
            }
            string[] strArray = text5.Split(new char[] { '\r' });
            if (art == 1)
            {
                this.c1Report1.Fields["titleLbl1"].Text = "Tagesabschluss";
            }
            if (art == 3)
            {
                this.c1Report1.Fields["titleLbl1"].Text = "Monatsabschluss";
            }
            if (art == 4)
            {
                this.c1Report1.Fields["titleLbl1"].Text = "Jahresabschluss";
            }
            int num4 = 0;
            // Field3 is cleared before the loop appends footer lines to it; otherwise the layout's
            // own text would stay in front of them.
            this.c1Report1.Fields["Field3"].Text = "";
            foreach (string str4 in strArray)
            {
                if (num4 == 0)
                {
                    this.c1Report1.Fields["Field4"].Text = str4.Trim();
                }
                else
                {
                    this.c1Report1.Fields["Field3"].Text = this.c1Report1.Fields["Field3"].Text + str4.Trim() + Environment.NewLine;
                }
                num4++;
            }
            // From here on text2 is the register suffix for the printer key: empty for register 1,
            // the register number otherwise.
            text2 = "";
            if (kassanr > 1)
            {
                text2 = "" + kassanr;
            }
            if (art == 1)
            {
                this.c1Report1.Fields["titleLbl2"].Text = kassaname + "  " + datum;
            }

            if (art == 3)
            {
                // For a month closing, "05.03.2024" becomes "03.2024". For a year closing,
                // Substring(6, 4) below gives "2024".
                this.c1Report1.Fields["titleLbl2"].Text = kassaname + "  " + datum.Substring(3, 7);
            }

            if (art == 4)
            {
                this.c1Report1.Fields["titleLbl2"].Text = kassaname + "  " + datum.Substring(6, 4);
            }
            text5 = "0";
            if (Logik.Einstellungen.Instance.Laden("Druckbeginn", out text))
            {
                text5 = text;
            }
            if (text5 != "")
            {
                // Same scaling as in OpenTages: the setting times 56.6 gives twips, so 5 becomes
                // 283.
                this.c1Report1.Layout.MarginLeft = Convert.ToSingle(text5) * 56.6;
            }
            if (Logik.Einstellungen.Instance.Laden(text2.ToString(), out text5))
            {
                text = text5;
            }
            string text3 = "";
            this.c1Report1.Render();
            PrintPreviewDialog dialog = new PrintPreviewDialog();
            dialog.Document = this.c1Report1.Document;
            dialog.PrintPreviewControl.Zoom = 1.0;
            dialog.PrintPreviewControl.AutoZoom = false;
            dialog.WindowState = FormWindowState.Maximized;
            dialog.PrintPreviewControl.Document.PrinterSettings.Copies = 1;
            string str6 = "";
            if (Logik.Einstellungen.Instance.Laden("Standardkassadrucker" + text2, out text3))
            {
                str6 = text3;
            }
            // As in OpenTages, A4 never uses or stores the receipt printer.
            if (a4)
            {
                str6 = "";
            }
            try
            {
                // As in OpenTages, a valid stored printer is used without asking. Otherwise the
                // dialog asks, and for non-A4 output the answer is stored under this register's
                // key.
                if ((str6 != "") && this.CheckPrinter(str6))
                {
                    dialog.PrintPreviewControl.Document.PrinterSettings.PrinterName = str6;
                }
                else if (this.dlgPrint.ShowDialog(this) == DialogResult.OK)
                {
                    dialog.PrintPreviewControl.Document.PrinterSettings.PrinterName = Convert.ToString(this.dlgPrint.PrinterSettings.PrinterName);
                    if (!a4)
                    {
                        Logik.Einstellungen.Instance.Speichern("Standardkassadrucker" + text2, Convert.ToString(this.dlgPrint.PrinterSettings.PrinterName));
                    }
                }
            }
            catch (Exception)
            {
            }
            // Prints even if the dialog was cancelled or the printer choice threw, using the
            // printer the document already had.
            dialog.PrintPreviewControl.Document.Print();
        }

        /// <summary>
        /// Tests a printer name by assigning it to printDocument1 and reading IsValid. A name that
        /// throws counts as invalid. printDocument1 keeps the last name tested.
        /// </summary>
        private bool CheckPrinter(string printerName)
        {
            bool flag = false;
            try
            {
                this.printDocument1.PrinterSettings.PrinterName = printerName;
                // IsValid is read right after the name is assigned, so the answer refers to this
                // name. printDocument1 keeps the name afterwards, which has no bearing on the
                // report documents that actually print.
                flag = this.printDocument1.PrinterSettings.IsValid;
            }
            catch
            {
                flag = false;
            }
            return flag;
        }

        /// <summary>
        /// k1 and k2 bound ktrnr and appear in the Konten header. Where a query uses them, ko1 and
        /// ko2 filter Kanummer and Kbnummer. a, ko11 and ko22 are header text only. art picks one
        /// of three reports, and an art matching none of them renders whatever c1Report1 held
        /// before.
        /// </summary>
        public void OpenSaldo(string art, string a, bool m, System.DateTime d1, System.DateTime d2, string k1, string k2, string ko1, string ko2, string ko11, string ko22)
        {
            string a2 = "";
            string filename = "c://Alrevan//Temp" + Properties.Settings.Default.rvs + "//Fibu_Report.xml";
            // Rebuilds d1 at midnight by formatting it as day.month.year and parsing it back with
            // the current culture. The culture must read the day first, or day and month swap or
            // parsing fails.
            d1 = Convert.ToDateTime(d1.Day + "." + d1.Month + "." + d1.Year + " 00:00:00");
            if (art == "Konto-Auszug")
            {
                this.c1Report1.Load(filename, "Konto-Auszug");
                // Bookings from d1 at midnight up to 23:59 on the day of d2. The date part of d2
                // is its first ten characters, which assumes a dd.MM.yyyy form.
                this.c1Report1.DataSource.RecordSource = "SELECT   Bdat,belegnr, Text,b.Kontonr,r.konto ,r.[Jahr],(esoll) as asoll,   " +
                    "(ehaben) as ahaben,(esoll)+(soll) as soll,(ehaben)+(haben) as haben,(esoll)+(soll) as sasoll,   (ehaben)+(haben) as sahaben,"+
                    "( select max(Kontonr)  from fibu_Buchungsdetails  where BuchungId = bu.id) gkonto    ,b.Stproz,case when Steuerkonto ='M' then 'Mwst' end as st   " +
                    "FROM fibu_Buch  bu    left outer join [Fibu_Buchungsdetails] b on b.BuchungId = bu.id   left outer join [fibu_Rahmen] r on b.Kontonr = r.Ktonr   "   +
                    "   where  bdat between '" + d1 + "' and '" + d2.ToString().Substring(0, 10) + " 23:59'  and b.Kanummer =" + SqlNumber(ko1) + "  and b.Kbnummer = " + SqlNumber(ko2) + "and   ktrnr between " + SqlNumber(k1) + " and " + SqlNumber(k2) + " order by bdat";
                this.c1Report1.DataSource.ConnectionString = this.connString;
                this.Stamm();
                // These header texts are written after Stamm, so they replace anything Stamm or
                // the layout put in Fieldb2 to Fieldb6.
                this.c1Report1.Fields["Fieldb2"].Text = "Konten " + k1 + " - " + k2;
                this.c1Report1.Fields["Fieldb3"].Text = "Buchungen von " + d1.ToString().Substring(0, 10) + " bis " + d2.ToString().Substring(0, 10);
                this.c1Report1.Fields["Fieldb4"].Text = "Kontenart " + a;
                this.c1Report1.Fields["Fieldb5"].Text = "Kostenstelle " + ko11;
                this.c1Report1.Fields["Fieldb6"].Text = "Konstenträger" + ko22;
            }
            if (art == "Summen- u. Saldenliste")
            {
                // The rvs1 value tested here picks the layout. Any other value uses Saldoliste_alt
                // without the Kanummer and Kbnummer filter.
                if (Properties.Settings.Default.rvs1 != "rvs_Tormetra")
                {
                    this.c1Report1.Load(filename, "Saldoliste_alt");
                    // Saldovortrag rows go to ssaldo and hsaldo instead of soll and haben, so
                    // opening balances are not counted as movements of the period.
                    this.c1Report1.DataSource.RecordSource = 
                        "  select bh.Ktonr ,bh.Konto,isnull(SUM(ssaldo), 0) as ssaldo ,isnull(SUM(hsaldo), 0) as hsaldo ,bh.Klasse,SUM(soll) as soll,SUM(haben) as haben,SUM(ss) as ss,   SUM(hh) as hh,suM(saldo) as saldo "+
"from(select b.Ktonr, b.Konto,   " +
                    "case when b.Saldovortrag = 1 then b.soll end as ssaldo,"+
                    "case when b.Saldovortrag = 1 then haben end as hsaldo,  " +
                    "b.Klasse,"+
                    "case when b.Saldovortrag <> 1 then isnull(b.soll, 0) else 0 end as soll,  " +
                    "case when b.Saldovortrag <> 1 then isnull(b.haben, 0)  else 0 end as haben,  "+
                    "case when b.sasoll - sahaben < 0 then  0 else b.sasoll - sahaben end as ss,  " +
                    "case when b.sasoll - sahaben < 0 then  sahaben - sasoll "+
                    "else 0 end as hh, isnull(b.soll - b.haben, 0) as saldo   "+
"from(SELECT[Ktonr], r.[Konto], Klasse, isnull(Saldovortrag, 0) as Saldovortrag, SUM(soll) as soll, SUM(haben) as haben, SUM(esoll) + SUM(soll) as sasoll, SUM(ehaben) + SUM(haben) as sahaben   "+
"FROM[Fibu_Buchungsdetails] b  left outer join Fibu_Buch bu on bu.id = b.buchungid   left outer join[fibu_Rahmen] r on b.Kontonr = r.Ktonr   "   +
"   where bu.bdat between '" + d1.ToString().Substring(0, 10) + "' and '" + d2.ToString().Substring(0, 10) + " 23:59' and ktrnr between " + SqlNumber(k1) + " and " + SqlNumber(k2) + "  group by r.[Ktonr], r.[Konto], Klasse, Saldovortrag)  as b) as bh" + 
 "  group by bh.[Ktonr] ,bh.[Konto] ,Klasse order by bh.Ktonr ";
                }
                else
                {
                    this.c1Report1.Load(filename, "Saldoliste");
                    // Here opening balances are netted into one esaldo column: soll 100 and haben
                    // 40 on a Saldovortrag row give 60.
                    this.c1Report1.DataSource.RecordSource = "select bh.Ktonr ,bh.Konto,SUM(esaldo ) as esaldo ,bh.Klasse,SUM(soll) as soll,SUM(haben) as haben,SUM(ss) as ss,  SUM(hh) as hh,suM(saldo) as saldo " +
                        "from( select b.Ktonr ,b.Konto  " +
                        ",case when b.Saldovortrag = 1 then   b.soll-haben  else  0 end as esaldo ,b.Klasse,"+
                        "case when b.Saldovortrag <> 1 then isnull(b.soll,0) else 0 end as soll,  "+
                        "case when b.Saldovortrag <> 1 then isnull(b.haben,0 )  else 0 end as haben ,  " +
                        "case when b.sasoll-sahaben < 0 then  0 else b.sasoll-sahaben end as ss,  " +
                        "case when b.sasoll-sahaben < 0 then  sahaben-sasoll "+
                        "    else 0 end as hh,isnull(b.soll-b.haben,0)  as saldo   "+
"from  (SELECT   [Ktonr] ,r.[Konto] ,Klasse,isnull(Saldovortrag,0) as Saldovortrag,SUM(soll) as soll,SUM(haben) as haben,SUM(esoll)+SUM(soll) as sasoll,     " +
"SUM(ehaben)+SUM(haben) as sahaben   "+
"FROM  [Fibu_Buchungsdetails] b     left outer join Fibu_Buch bu on bu.id = b.buchungid   left outer join [fibu_Rahmen] r on b.Kontonr = r.Ktonr     " +
"where  bu.bdat between '" + d1.ToString().Substring(0, 10) + "' and '" + d2.ToString().Substring(0, 10) + " 23:59' and   ktrnr between " + SqlNumber(k1) + " and " + SqlNumber(k2) + " and b.Kanummer =" + SqlNumber(ko1) + "  and b.Kbnummer = " + SqlNumber(ko2) + "  group by r.[Ktonr] ,r.[Konto] ,Klasse ,Saldovortrag  ) as b )" +
"as bh  group by bh.[Ktonr] ,bh.[Konto] ,Klasse  order by bh.Ktonr   ";
                }
                this.c1Report1.DataSource.ConnectionString = this.connString;
                this.Stamm();
                this.c1Report1.Fields["Fieldb2"].Text = "Konten " + k1 + " - " + k2;
                this.c1Report1.Fields["Fieldb3"].Text = "Buchungen von " + d1.ToString().Substring(0, 10) + " bis " + d2.ToString().Substring(0, 10);
                this.c1Report1.Fields["Fieldb4"].Text = "Kontenart " + a;
                this.c1Report1.Fields["Fieldb5"].Text = "Kostenstelle " + ko11;
                this.c1Report1.Fields["Fieldb6"].Text = "Konstenträger" + ko22;
            }
            if (art == "Wareneingangsbuch")
            {
                this.c1Report1.Load(filename, "Wareneingangsbuch");
                // Only detail lines with Bnr 2 are joined for Stproz, so a goods-received entry
                // without such a line still appears, with Stproz NULL. Account names come from the
                // chart of accounts for d2's year.
                this.c1Report1.DataSource.RecordSource = "SELECT ra.Konto ,[LieferantId]   ,[Datum]      ,Belegnr,w.text,Steuerbetrag,soll,Fibu_Buchungsdetails.Stproz " +
                                                         "     FROM [Fibu_Wareneingangsbuch] w      left outer join Fibu_RAHMEN ra on Ktonr = LieferantId " +
                                                         "  and ra.jahr =   " + d2.Year + "    left outer join fibu_buch on fibu_buch.id = [BuchId]   " +
                                                         "   left outer join Fibu_Buchungsdetails on BuchungId  = [BuchId] and Bnr = 2    " +
                                                         " where w.datum between '" + d1.ToString().Substring(0, 10) + "' and '" + d2.ToString().Substring(0, 10) + "' order by Belegnr  ";
                this.c1Report1.DataSource.ConnectionString = this.connString;
                if (Logik.Einstellungen.Instance.Laden("Firmenname", out a2))
                {
                    this.c1Report1.Fields["Fieldname"].Text = a2;
                }
                // Only the company name and the range are filled for this report; Stamm is not
                // called here.
                this.c1Report1.Fields["Fieldb3"].Text = "Buchungen von " + d1.ToString().Substring(0, 10) + " bis " + d2.ToString().Substring(0, 10);
            }
            // The print dialog is never shown. It only supplies a PrintDocument for the rendered
            // report, and Print sends it straight to the printer before the window closes.
            // Otherwise the report is only rendered for the preview pane.
            if (m)
            {
                this.c1Report1.Render();
                PrintPreviewDialog dialog = new PrintPreviewDialog();
                dialog.Document = this.c1Report1.Document;
                dialog.PrintPreviewControl.Zoom = 1.0;
                dialog.PrintPreviewControl.AutoZoom = false;
                dialog.WindowState = FormWindowState.Maximized;
                dialog.PrintPreviewControl.Document.PrinterSettings.Copies = 1;
                dialog.PrintPreviewControl.Document.Print();
                base.Close();
            }
            else
            {
                this.c1Report1.Render();
            }
        }

        public void OpenImpfung(DataRow daten, string str, bool m)
        {
            string text;
            text = "";
            string str3 = "c://Alrevan//Temp" + Properties.Settings.Default.rvs + "//Fibu_Report.xml";
            string path = str3;
            this.c1Report1.Load(path, "Saldoliste_jahre");
            this.c1Report1.DataSource.Recordset = daten;
            // Each "Tier" in str becomes the row's Tiername, so "Tier geimpft" with Tiername "Rex"
            // gives "Rex geimpft". Convert.ToString turns a DBNull Tiername into an empty string.
            str = str.Replace("Tier", Convert.ToString(daten["Tiername"]));
            str = str.Replace("Tier", Convert.ToString(daten["Tiername"]));
            this.c1Report1.Fields["Field4"].Text = str;
            if (Logik.Einstellungen.Instance.Laden("StReportImagename", out text))
            {
                // Path.Combine joins the Temp folder and the stored image name. A stored name that
                // is already rooted is used unchanged.
                string picture = System.IO.Path.Combine("c://Alrevan//Temp" + Properties.Settings.Default.rvs, text);
                this.c1Report1.Fields["Field1"].Picture = picture;
            }
            if (Logik.Einstellungen.Instance.Laden("StReportFImagename", out text))
            {
                string str7 = System.IO.Path.Combine("c://Alrevan//Temp" + Properties.Settings.Default.rvs, text);
                this.c1Report1.Fields["Field2"].Picture = str7;
            }
            this.c1Report1.DataSource.ConnectionString = this.connString;

            if (m)
            {
                this.c1Report1.Render();
                PrintPreviewDialog dialog = new PrintPreviewDialog();
                dialog.Document = this.c1Report1.Document;
                dialog.PrintPreviewControl.Zoom = 1.0;
                dialog.PrintPreviewControl.AutoZoom = false;
                dialog.WindowState = FormWindowState.Maximized;
                dialog.PrintPreviewControl.Document.PrinterSettings.Copies = 1;
                dialog.PrintPreviewControl.Document.Print();
                base.Close();
            }
            else
            {
                this.c1Report1.Render();
            }
        }

        public void OpenKalender(DateTime d, DateTime dd, string sa, bool m)
        {
            string str2 = "c://Alrevan//Temp" + Properties.Settings.Default.rvs + "//Fibu_Report.xml";
            this.c1Report1.Load(str2, "Kalender");
            this.c1Report1.DataSource.ConnectionString = this.connString;
            // sa passes SqlNumber. d and dd enter through DateTime.ToString with the current
            // culture. BETWEEN includes both ends, so an entry starting exactly at dd is listed.
            this.c1Report1.DataSource.RecordSource = " SELECT [Id],[Body] ,[End],[Location],[start] ,[subject]   ,[properties] ,[AuftragId] ,[CreateDate] ,[RechnungId]  ,[Kundenid] ,[Sa]  FROM[dbo].[Schedule] where sa =" + SqlNumber(sa) + " and start between '" + d + "' and '" + dd + "'";
            this.c1Report1.DataSource.ConnectionString = this.connString;
            if (m)
            {
                this.c1Report1.Render();
                PrintPreviewDialog dialog = new PrintPreviewDialog();
                dialog.Document = this.c1Report1.Document;
                dialog.PrintPreviewControl.Zoom = 1.0;
                dialog.PrintPreviewControl.AutoZoom = false;
                dialog.WindowState = FormWindowState.Maximized;
                dialog.PrintPreviewControl.Document.PrinterSettings.Copies = 1;
                dialog.PrintPreviewControl.Document.Print();
                base.Close();
            }
            else
            {
                this.c1Report1.Render();
            }
        }

        public void OpenAuswertung(string a, bool m, System.DateTime d1, System.DateTime d2)
        {
            string text = "";
            string filename = "c://Alrevan//Temp" + Properties.Settings.Default.rvs + "//Fibu_Report.xml";
            // Dates are cut to the first ten characters of the current culture's text. That is the
            // bare date only for a ten-character form like dd.MM.yyyy.
            string von = d1.ToString().Substring(0, 10);
            string bis = d2.ToString().Substring(0, 10);
            if (a == "Summen- u. Saldenliste Jahre")
            {
                // The two earlier periods are the same dates shifted back one and two years.
                // AddYears turns a leap day into the 28th of February.
                string vonVorjahr = d1.AddYears(-1).ToString().Substring(0, 10);
                string bisVorjahr = d2.AddYears(-1).ToString().Substring(0, 10);
                string vonVorvorjahr = d1.AddYears(-2).ToString().Substring(0, 10);
                string bisVorvorjahr = d2.AddYears(-2).ToString().Substring(0, 10);
                this.c1Report1.Load(filename, "Saldoliste_jahre");
                // f and fh hold debit and credit of the previous year, and vf and vfh those of the
                // year before. The cost-unit range 0000 to 9999 is fixed here.
                this.c1Report1.DataSource.RecordSource = " SELECT   [Ktonr] ,r.[Konto] ,Klasse,SUM(soll) as soll,SUM(haben) as haben,  " +
                    "(select SUM(soll)  from [Fibu_Buchungsdetails] bb  left outer join Fibu_Buch bu on bu.id = bb.buchungid   where kontonr = b.kontonr  and  bu.bdat between '" + vonVorjahr + "' and '" + bisVorjahr + " 23:59'  ) as f  " +
                    ",(select SUM(haben)  from [Fibu_Buchungsdetails] bb  left outer join Fibu_Buch bu on bu.id = bb.buchungid   where kontonr = b.kontonr  and  bu.bdat between'" + vonVorjahr + "' and '" + bisVorjahr + " 23:59' ) as fh,  " +
                    "(select SUM(soll)  from [Fibu_Buchungsdetails] bb  left outer join Fibu_Buch bu on bu.id = bb.buchungid   where kontonr = b.kontonr  and  bu.bdat between '" + vonVorvorjahr + "' and '" + bisVorvorjahr + " 23:59'   ) as vf  \t" +
                    ",(select SUM(haben)  from [Fibu_Buchungsdetails] bb  left outer join Fibu_Buch bu on bu.id = bb.buchungid   where kontonr = b.kontonr  and  bu.bdat between '" + vonVorvorjahr + "' and '" + bisVorvorjahr + " 23:59'   ) as vfh    " +
                    "FROM  [Fibu_Buchungsdetails] b    left outer join Fibu_Buch bu on bu.id = b.buchungid      left outer join [fibu_Rahmen] r on b.Kontonr = r.Ktonr   " +
                    "where  bu.bdat between'" + von + "' and '" + bis + " 23:59' and      ktrnr between 0000 and 9999   group by r.[Ktonr] ,r.[Konto] ,Klasse ,Saldovortrag ,b.kontonr ";
                this.c1Report1.DataSource.ConnectionString = this.connString;
                this.Stamm();
                this.c1Report1.Fields["Fieldb3"].Text = "Buchungen von " + von + " bis " + bis;
                this.c1Report1.Fields["Fieldb4"].Text = "Kontenart " + a;
                this.c1Report1.Fields["Fieldb5"].Text = "Kostenstelle ";
                this.c1Report1.Fields["Fieldb6"].Text = "Konstenträger";
            }
            if (a == "OP-Liste Kunden")
            {
                this.c1Report1.Load(filename, "Op_liste");
                this.c1Report1.DataSource.ConnectionString = this.connString;
                // The first part lists unbalanced items still on customer accounts dated before
                // the cut-off. The second part adds items that moved to another account after the
                // cut-off, under their old account. For these it keeps only the earliest later
                // record per invoice, so each shows once.
                this.c1Report1.DataSource.RecordSource = "SELECT op.[Kontonr],r.name1+' '+ISNULL(r.vorname,'') +' '+ ISnull(r.strasse,'') as name, suM([Betrags]) as soll  ,sum([Betragh]) as haben,op.Rechnungid,rnummer,r.datum,op.datum " +
                    "FROM [dbo].[Fibu_Op] op    left outer join Rechnungen r on r.id = op.rechnungid   " +
                    "where Betragh <> Betrags and B_art = 0 and op.KontoNr between 199999 and 299999  and op.datum < '" + d2 + "'    " +
                    "group by op.[Kontonr],op.Rechnungid,r.strasse,r.vorname,r.name1,rnummer,r.datum,op.datum   union    " +
                    "SELECT op.[altKontonr] as kontonr,r.name1+' '+ISNULL(r.vorname,'') +' '+ ISnull(r.strasse,'') as name,    suM([Betrags]) as soll  ,sum([Betragh]) as haben,   op.Rechnungid,rnummer,r.datum,op.datum  " +
                    "FROM [dbo].[Fibu_Op] op     left outer join Rechnungen r on r.id = op.rechnungid   " +
                    "where Betragh <> Betrags and B_art = 0 and op.altKontoNr between 199999 and 299999   and op.datum > '" + d2 + "' " +
                    "and op.datum = ( select MIN(datum) from  [dbo].[Fibu_Op] where op.altKontoNr = altKontoNr and Rechnungid = op.Rechnungid and datum > '" + d2 + "' )     " +
                    "group by op.[altKontonr],op.Rechnungid,r.strasse,r.vorname,r.name1,rnummer,r.datum,op.datum ";
                // d2 is shown with its full ToString text, time included.
                this.c1Report1.Fields["Field10"].Text = " Stichtag: " + d2;
                this.c1Report1.Fields["titleLbl"].Text = "   Op_liste Kunden ";
            }
            if (a == "OP-Liste Lieferanten")
            {
                this.c1Report1.Load(filename, "Op_liste");
                this.c1Report1.DataSource.ConnectionString = this.connString;
                // The supplier list comes from a procedure that takes the cut-off d2 first and d1
                // second, both as DateTime.ToString text.
                this.c1Report1.DataSource.RecordSource = " [dbo].[Fibu_LieferantenOP]  ('" + d2 + "','" + d1 + "')";
                this.c1Report1.Fields["Field10"].Text = " Stichtag: " + d2;
                this.c1Report1.Fields["titleLbl"].Text = "   Op_liste Lieferanten ";
            }
            if (a == "Buchungsjournal")
            {
                this.c1Report1.Load(filename, "Buchungsjournal");
                this.c1Report1.DataSource.ConnectionString = this.connString;
                // Opening-balance lines show esoll and ehaben in place of soll and haben. Lines
                // with bnr 4 are left out.
                this.c1Report1.DataSource.RecordSource = "SELECT [Bdat],b.id as Belegnr ,[Kontonr]    , r.konto,case when text ='Saldovortrag' then esoll else soll end as soll       " +
                    ", case when text ='Saldovortrag' then ehaben else haben end as haben,Text     " +
                    "FROM [fibu_BUCH] b     left outer join [Fibu_Buchungsdetails] bu on bu.BuchungId = b.id    " +
                    "left  outer join Fibu_RAHMEN r on r.Ktonr = Kontonr   and r.jahr =   " + d2.Year + "   " +
                    "where bnr <> 4 and  bdat between '" + d1 + "' and '" + d2 + "'   order by Belegnr,bnr ";
            }
            if (a == "Wareneingangsbuch")
            {
                this.c1Report1.Load(filename, "Wareneingangsbuch");
                if (Properties.Settings.Default.rvs1 != "rvs_Tormetra")
                {
                    // The rvs1 value tested here chooses the source. The default reads the
                    // goods-received book with the supplier's account name from the chart of
                    // accounts for d2's year.
                    this.c1Report1.DataSource.RecordSource = "SELECT r.Konto ,[LieferantId]   ,[Datum]      ,Belegnr,w.text,Steuerbetrag,soll,Fibu_Buchungsdetails.Stproz      " +
                        "FROM [Fibu_Wareneingangsbuch] w      left outer join Fibu_RAHMEN r on Ktonr = LieferantId   and r.jahr =   " + d2.Year + "    " +
                        "left outer join fibu_buch on fibu_buch.id = [BuchId]      left outer join Fibu_Buchungsdetails on BuchungId  = [BuchId] and Bnr = 2     " +
                        "where w.datum between '" + von + "' and '" + bis + "' order by Belegnr  ";
                }
                else
                {
                    // The other source numbers delivery lines newest delivery first and computes
                    // tax from the line sum: 100 at 20 % gives 20.
                    this.c1Report1.DataSource.RecordSource = "        SELECT [LieferantId]    ,[Datum],ROW_NUMBER() OVER(ORDER BY l.id DESC) AS  Belegnr,[Text]       " +
                        ",[Menge],[MwStSatz] as Stproz , Summe as soll ,Summe*(MwStSatz/100) as Steuerbetrag ,li.name1 as Konto    ,externenr  " +
                        "FROM [Lieferungen] l  left outer join Lieferungen1Details ll on ll.LieferungId= l.id    left outer join lieferanten li on li.id = LieferantId    " +
                        "where l.datum between '" + von + "' and '" + bis + "' order by datum  ";
                }
                this.c1Report1.DataSource.ConnectionString = this.connString;
                if (Logik.Einstellungen.Instance.Laden("Firmenname", out text))
                {
                    this.c1Report1.Fields["Fieldname"].Text = text;
                }
                // This report shows the range in Fieldb1, where Stamm would put the advisor's
                // street; Stamm is not called for it.
                this.c1Report1.Fields["Fieldb1"].Text = "Buchungen von " + von + " bis " + bis;
            }
            if (a == "Gewinn u. Verlustrechnung")
            {
                this.c1Report1.Load(filename, "GUV");
                // The end bound is the last day at 23:55.
                this.c1Report1.DataSource.RecordSource = " [dbo].[FibuGuV] ('" + von + "','" + bis + " 23:55',1,1)";
                this.c1Report1.DataSource.ConnectionString = this.connString;
                if (Logik.Einstellungen.Instance.Laden("Firmenname", out text))
                {
                    this.c1Report1.Fields["Fieldname1"].Text = text;
                }
                this.c1Report1.Fields["Fieldb1"].Text = "Buchungen von " + von + " bis " + bis;
            }
            if (a == "Betriebswirtschaftliche Auswertung")
            {
                this.c1Report1.Load(filename, "BW");
                // As in the trial balance, each position shows its balance on one side only. s 300
                // and h 500 give ss 0 and hh 200.
                this.c1Report1.DataSource.RecordSource = "    select b.Posnr,b.Pfad ,b.VarText ,b.Varbez, case when b.s-h < 0 then  0     else b.s-b.h end as ss,  " +
                    "case when b.s-b.h < 0 then  h-s  else 0 end as hh,b.Kennzahl  " +
                    "from(    SELECT [Posnr]   ,[VarText],Kennzahl,Pfad,   [Varbez], sum(soll) as s ,sum(haben) as h     " +
                    "FROM    [Fibu_ausdef] f     left outer join fibu_Rahmen ra on  bwapos =f.[Varbez]        " +
                    "left outer join fibu_Buchungsdetails  de on kontonr = Ktonr    left outer join fibu_buch b on de .buchungid = b.id     " +
                    "where Kennung ='BWA' and bdat between '" + von + "' and '" + bis + "'     " +
                    "group by [Posnr]   ,[VarText] ,[Varbez],Kennzahl ,Pfad  ) as b  order by b.Posnr ";
                this.c1Report1.DataSource.ConnectionString = this.connString;
                if (Logik.Einstellungen.Instance.Laden("Firmenname", out text))
                {
                    this.c1Report1.Fields["Fieldname1"].Text = text;
                }
                this.c1Report1.Fields["Fieldb1"].Text = "Buchungen von " + von + " bis " + bis;
            }
            // A value of a that matches no branch leaves whatever layout and source were loaded
            // before.
            this.c1Report1.DataSource.ConnectionString = this.connString;
            // The print branch closes the window after printing. Otherwise the result is only
            // rendered and stays viewable in the bound preview pane.
            if (m)
            {
                this.c1Report1.Render();
                PrintPreviewDialog dialog = new PrintPreviewDialog();
                dialog.Document = this.c1Report1.Document;
                dialog.PrintPreviewControl.Zoom = 1.0;
                dialog.PrintPreviewControl.AutoZoom = false;
                dialog.WindowState = FormWindowState.Maximized;
                dialog.PrintPreviewControl.Document.PrinterSettings.Copies = 1;
                dialog.PrintPreviewControl.Document.Print();
                base.Close();
            }
            else
            {
                this.c1Report1.Render();
            }
        }

        /// <summary>
        /// Invoice summary for accounting. Per-payment-type totals from Fiburvs fill the header
        /// fields, and the invoice lines come from the stored procedure. m prints directly.
        /// Otherwise the report goes to a PDF in the temp folder.
        /// </summary>
        public void OpenRechnungbuchhaltung(string jahr, bool m, string d1, string d2, bool kopf, bool ruck, bool chr, bool chg, bool buch, bool kassa)
        {
            // DoEvents processes pending window messages before the data work begins.
            System.Windows.Forms.Application.DoEvents();
            int art = 0;
            // Both flags give 2, kassa alone gives 1, and anything else gives 0. The same art goes
            // to Fiburvs and to the procedure below.
            if (kassa & buch)
                art = 2;
            if (kassa && !buch)
                art = 1;
            // The summary table is read once and used twice: first for the total count, then to
            // fill the header fields per payment type.
            DataTable daten = Logik.DBAccess.Fiburvs(jahr, d1, d2, art);
            int gesamt = 0;
            // Column c holds the invoice count per row. The sum is only the total shown in the
            // progress window.
            foreach (DataRow row in daten.Rows)
            {
                // c is read through ToString, so a NULL count becomes "", and Convert.ToInt32
                // throws FormatException before any window appears.
                gesamt += Convert.ToInt32(row["c"].ToString());
            }
            // The progress window is created again only after it was closed or disposed.
            if (this.fort == null || this.fort.IsDisposed)
            {
                // The window is created with the total from the loop above. A window reused from
                // an earlier call keeps the total it was created with.
                this.fort = new Fortschritt(gesamt.ToString(), "120", "Rechnungen werden generiert  Bitte warten!");
                System.Windows.Forms.Application.DoEvents();
            }
            this.fort.Show();
            string text = "";
            string txt = "0";
            // Without a StandardEa setting, txt stays "0", which selects the second layout family
            // below.
            if (Logik.Einstellungen.Instance.Laden("StandardEa", out text))
            {
                txt = text;
            }
            string filename = "c://Alrevan//Temp" + Properties.Settings.Default.rvs + "//Fibu_Report.xml";
            // StandardEa decides between the two layout families, and ruck picks the descending
            // variant within each.
            if (txt == "Vorsteuer nach erstellen Rechnung")
            {
                if (ruck)
                    c1Report1.Load(filename, "Bericht_Buchhaltungbildesc");
                else
                    c1Report1.Load(filename, "Bericht_Buchhaltungbil");
            }
            else
            {
                if (ruck)
                    c1Report1.Load(filename, "Bericht_Buchhaltungdesc");
                else
                    c1Report1.Load(filename, "Bericht_Buchhaltung");
            }
            int anzahl = 0;
            c1Report1.DataSource.ConnectionString = this.connString;
            int chh = 0;
            int chg1 = 0;
            int ruck1 = 0;
            // The flags are turned into 0 or 1 because they go into the procedure call as numbers.
            if (chr)
                chh = 1;
            if (chg)
                chg1 = 1;
            if (ruck)
                ruck1 = 1;
            // The flags go in as 0 or 1. Date texts, the admin setting and the computer name are
            // quoted after their apostrophes are doubled.
            this.c1Report1.DataSource.RecordSource = " RechnungensammelSelectPrintByIdb ('" + SqlText(d1) + "','" + SqlText(d2) + "'," + chh + "," + chg1 + "," + ruck1 + "," + art + ",'"
                + SqlText(Properties.Settings.Default.admin) + "','" + SqlText(SystemInformation.ComputerName.ToString()) + "' )";
            c1Report1.DataSource.ConnectionString = this.connString;
            // d1 and d2 must be at least ten characters long. A shorter text throws here, before
            // the progress window is closed at the end of the method.
            this.c1Report1.Fields["Field42"].Text = "Rechnungen von " + d1.Substring(0, 10) + " bis " + d2.Substring(0, 10);
            double summe10 = 0.0;
            double summe13 = 0.0;
            double summe20 = 0.0;
            double summe0 = 0.0;
            // Only Bank and Bar rows add to the invoice count and to the rate sums. Gutschrift
            // rows fill their own fields but stay out of both totals.
            foreach (DataRow row in daten.Rows)
            {
                // The row's b column names the payment type. Bank and Bar fill parallel field
                // sets, and a type without a branch here is skipped.
                if (row["b"].ToString() == "Bank")
                {
                    float b10 = Convert.ToSingle(row["b10"]);
                    float b13 = Convert.ToSingle(row["b13"]);
                    float b20 = Convert.ToSingle(row["b20"]);
                    float mwstb0 = Convert.ToSingle(row["mwstb0"]);
                    float mwstb10 = Convert.ToSingle(row["mwstb10"]);
                    float mwstb13 = Convert.ToSingle(row["mwstb13"]);
                    float mwstb20 = Convert.ToSingle(row["mwstb20"]);
                    this.c1Report1.Fields["r10"].Text = row["c"].ToString();
                    anzahl += Convert.ToInt32(row["c"]);
                    this.c1Report1.Fields["s1"].Text = " Rechnungen Bank:";
                    // The gross shown is the three rate bases plus the 0 % base: b10 100, b13 50,
                    // b20 200 and mwstb0 10 give 360 in currency format.
                    this.c1Report1.Fields["rr1"].Text = (b10 + b13 + b20 + mwstb0).ToString("C");
                    this.c1Report1.Fields["r4"].Text = row["c"].ToString();
                    // The running rate sums take the bases of Bank and Bar rows, and the 0 % sum
                    // takes mwstb0.
                    summe0 += mwstb0;
                    summe10 += b10;
                    summe13 += b13;
                    summe20 += b20;
                    this.c1Report1.Fields["rr12"].Text = mwstb0.ToString("C");
                    this.c1Report1.Fields["rr13"].Text = mwstb10.ToString("C");
                    this.c1Report1.Fields["rr14"].Text = mwstb13.ToString("C");
                    this.c1Report1.Fields["rr15"].Text = mwstb20.ToString("C");
                    this.c1Report1.Fields["rr4"].Text = mwstb0.ToString("C");
                    this.c1Report1.Fields["rr3"].Text = b10.ToString("C");
                    this.c1Report1.Fields["rr7"].Text = b13.ToString("C");
                    this.c1Report1.Fields["rr2"].Text = b20.ToString("C");
                    // The 0 % tax field is always zero.
                    this.c1Report1.Fields["r1"].Text = 0.ToString("C");
                    // Tax is the base times the rate: a base of 200 at 10 % shows 20. float times
                    // double yields double before formatting.
                    this.c1Report1.Fields["r2"].Text = (mwstb10 * 0.1).ToString("C");
                    this.c1Report1.Fields["r5"].Text = (mwstb13 * 0.13).ToString("C");
                    this.c1Report1.Fields["r3"].Text = (mwstb20 * 0.2).ToString("C");
                }
                if (row["b"].ToString() == "Bar")
                {
                    float b10 = Convert.ToSingle(row["b10"]);
                    float b13 = Convert.ToSingle(row["b13"]);
                    float b20 = Convert.ToSingle(row["b20"]);
                    float mwstb0 = Convert.ToSingle(row["mwstb0"]);
                    float mwstb10 = Convert.ToSingle(row["mwstb10"]);
                    float mwstb13 = Convert.ToSingle(row["mwstb13"]);
                    float mwstb20 = Convert.ToSingle(row["mwstb20"]);
                    // Bar uses r11, s2, rr5, rr8 to rr11, rr16 to rr19 and r6 to r9, in the same
                    // roles as the Bank fields.
                    this.c1Report1.Fields["r11"].Text = row["c"].ToString();
                    anzahl += Convert.ToInt32(row["c"]);
                    this.c1Report1.Fields["s2"].Text = " Rechnungen Bar:";
                    this.c1Report1.Fields["rr5"].Text = (b10 + b13 + b20 + mwstb0).ToString("C");
                    summe0 += mwstb0;
                    summe10 += b10;
                    summe13 += b13;
                    summe20 += b20;
                    this.c1Report1.Fields["rr16"].Text = mwstb0.ToString("C");
                    this.c1Report1.Fields["rr17"].Text = mwstb10.ToString("C");
                    this.c1Report1.Fields["rr18"].Text = mwstb13.ToString("C");
                    this.c1Report1.Fields["rr19"].Text = mwstb20.ToString("C");
                    this.c1Report1.Fields["rr10"].Text = mwstb0.ToString("C");
                    this.c1Report1.Fields["rr9"].Text = b10.ToString("C");
                    this.c1Report1.Fields["rr11"].Text = b13.ToString("C");
                    this.c1Report1.Fields["rr8"].Text = b20.ToString("C");
                    this.c1Report1.Fields["r6"].Text = 0.ToString("C");
                    this.c1Report1.Fields["r7"].Text = (mwstb10 * 0.1).ToString("C");
                    this.c1Report1.Fields["r9"].Text = (mwstb13 * 0.13).ToString("C");
                    this.c1Report1.Fields["r8"].Text = (mwstb20 * 0.2).ToString("C");
                }
                // Credit notes use rr20 to rr28 and r12 to r16. They add nothing to anzahl or to
                // the rate sums.
                if (row["b"].ToString() == "Gutschrift")
                {
                    float b10 = Convert.ToSingle(row["b10"]);
                    float b13 = Convert.ToSingle(row["b13"]);
                    float b20 = Convert.ToSingle(row["b20"]);
                    float mwstb0 = Convert.ToSingle(row["mwstb0"]);
                    float mwstb10 = Convert.ToSingle(row["mwstb10"]);
                    float mwstb13 = Convert.ToSingle(row["mwstb13"]);
                    float mwstb20 = Convert.ToSingle(row["mwstb20"]);
                    this.c1Report1.Fields["rr28"].Text = (b10 + b13 + b20 + mwstb0).ToString("C");
                    this.c1Report1.Fields["r16"].Text = row["c"].ToString();
                    this.c1Report1.Fields["rr24"].Text = mwstb0.ToString("C");
                    this.c1Report1.Fields["rr25"].Text = mwstb10.ToString("C");
                    this.c1Report1.Fields["rr26"].Text = mwstb13.ToString("C");
                    this.c1Report1.Fields["rr27"].Text = mwstb20.ToString("C");
                    this.c1Report1.Fields["rr22"].Text = mwstb0.ToString("C");
                    this.c1Report1.Fields["rr21"].Text = b10.ToString("C");
                    this.c1Report1.Fields["rr23"].Text = b13.ToString("C");
                    this.c1Report1.Fields["rr20"].Text = b20.ToString("C");
                    this.c1Report1.Fields["r12"].Text = 0.ToString("C");
                    this.c1Report1.Fields["r13"].Text = (mwstb10 * 0.1).ToString("C");
                    this.c1Report1.Fields["r15"].Text = (mwstb13 * 0.13).ToString("C");
                    this.c1Report1.Fields["r14"].Text = (mwstb20 * 0.2).ToString("C");
                }
                // r4 is rewritten on every row with the running count. After the loop it holds the
                // Bank plus Bar count, and the value set at the Bank row does not survive.
                this.c1Report1.Fields["r4"].Text = anzahl.ToString();
            }
            // The four rate sums are added and rounded to two decimals. "C" formats with the
            // current culture's currency.
            double gesamtsumme = Math.Round(summe20 + summe0 + summe13 + summe10, 2);
            this.c1Report1.Fields["rr6"].Text = gesamtsumme.ToString("C");
            if (kopf)
            {
                string t;
                if (Logik.Einstellungen.Instance.Laden("StReportImagename", out t))
                {
                    string v = System.IO.Path.Combine("c://Alrevan//Temp" + Properties.Settings.Default.rvs, t);
                    // The header image goes into both Field40 and Field3, and the second image
                    // into Field4. Missing settings leave the layout's own pictures.
                    this.c1Report1.Fields["Field40"].Picture = v;
                    this.c1Report1.Fields["Field3"].Picture = v;
                }
                if (Logik.Einstellungen.Instance.Laden("StReportFImagename", out t))
                {
                    string v = System.IO.Path.Combine("c://Alrevan//Temp" + Properties.Settings.Default.rvs, t);
                    this.c1Report1.Fields["Field4"].Picture = v;
                }
            }
            c1Report1.DataSource.ConnectionString = this.connString;
            if (m)
            {
                c1Report1.Render();
                PrintPreviewDialog dialog = new PrintPreviewDialog();
                dialog.Document = this.c1Report1.Document;
                dialog.PrintPreviewControl.Zoom = 1.0;
                dialog.PrintPreviewControl.AutoZoom = false;
                dialog.WindowState = FormWindowState.Maximized;
                dialog.PrintPreviewControl.Document.PrinterSettings.Copies = 1;
                dialog.PrintPreviewControl.Document.Print();
                this.Close();
            }
            else
            {
                string path = "c://Alrevan//Temp" + Properties.Settings.Default.rvs;
                // d1 and d2 need at least ten characters. The leading "/" lets the name be
                // appended to a folder, and it stays in mailbetreff for the email button.
                this.mailbetreff = "/Rechnungen für BH von " + d1.Substring(0, 10) + " bis " + d2.Substring(0, 10) + ".pdf";
                // mailbetreff stays set after this call, so the email button later reuses it as
                // file name and subject.
                string filename1 = path + "//" + this.mailbetreff;
                this.c1Report1.RenderToFile(filename1, FileFormatEnum.PDF);
            }
            // Reached after both the print and the PDF branch, so the progress window closes in
            // either case.
            this.fort.Close();
        }

        public void Openaaa(System.DateTime von, bool m, System.DateTime bis, int monat, int a)
        {
            string text;
            string str3;
            C1.C1Report.C1Report report = new C1.C1Report.C1Report();
            str3 = "c://Alrevan//Temp" + Properties.Settings.Default.rvs + "//Fibu_Report1.xml";
            File.Delete(str3);
            text = "c://Alrevan//Temp" + Properties.Settings.Default.rvs + "//Fibu_Report.xml";
            // As in OpenTages, both layouts are written to Fibu_Report1.xml. Only AAAsa gets a
            // record source there, and St_Rechnungsa is then loaded from that file into c1Report1.
            report.Load(text, "AAAsa");
            report.ReportName = "AAAsa";
            // Where Ohr starts with "040", the value becomes the ISO row's KUR followed by nine
            // characters from position 6. For "040AB123456789" that is KUR plus "123456789". Other
            // Ohr values pass unchanged. Only lines with abgabe 1 in the von-to-bis range are
            // selected.
            string str2 = "SELECT  datum ,r.RNummer,[Menge],re.ChargenNr  ,re.[ArtikelId] ,re.[Text] ,[Einheit] ,[WM]  ,[WF] ,[vdauer]  ,[vfre] ,[vort]   ,re.[Abgabe]   ,[Art] " +
                ",case when substring(Ohr,1,3) ='040' then iso.KUR+SUBSTRING(Ohr,6,9)   else Ohr end as  Ohr  ,[b] ,re.[di],re.[diagnose]    ,[nametier]  " +
                ",case when substring(Ohr,1,3) ='040' then iso.KUR+SUBSTRING(Ohr,6,9)    else Ohr end as  Ohr   ,[b] ,re.[di],re.[diagnose]    ,[nametier]  " +
                ",isnull(bio,0) as bio,artikel.Kontierung as kontier  " +
                "FROM [Rechnungen] r left outer join [RechnungenDetails] re on Rechnungid = r.id    left outer join artikel on artikel.id = artikelnr " +
                "left outer join kunden k on k.id = r.kundenid left outer join ISO on iso.ISO2 = substring(Ohr,1,3)   " +
                "where datum between '" + von + "'  and '" + bis + "' and re.abgabe = 1  ";
            report.DataSource.RecordSource = str2;
            report.DataSource.ConnectionString = this.connString;
            XmlTextWriter writer = new XmlTextWriter(str3, System.Text.Encoding.Unicode);
            writer.Formatting = Formatting.Indented;
            writer.Indentation = 2;
            writer.WriteStartDocument();
            writer.WriteStartElement("Reports");
            // Save writes AAAsa with the source just set. St_Rechnungsa is saved next with its
            // layout's own source.
            report.Save(writer);
            report.Load(text, "St_Rechnungsa");
            report.ReportName = "St_Rechnungsa";
            report.Save(writer);
            writer.WriteEndElement();
            // The writer must be closed before the file is loaded on the next line.
            writer.Close();
            this.c1Report1.Load(System.IO.Path.Combine("c://Alrevan//Temp" + Properties.Settings.Default.rvs, str3), "St_Rechnungsa");
            // The source saved with St_Rechnungsa is replaced by a query on Rechnung11 for the
            // same range, again with von and bis as DateTime.ToString text.
            this.c1Report1.DataSource.RecordSource = "SELECT *  FROM [dbo].[Rechnung11]   where datum between '" + von + "'  and  '" + bis + "' ";
            this.c1Report1.DataSource.ConnectionString = this.connString;
            string t;
            if (Logik.Einstellungen.Instance.Laden("StReportImagename", out t))
            {
                string v = System.IO.Path.Combine("c://Alrevan//Temp" + Properties.Settings.Default.rvs, t);
                this.c1Report1.Fields["Field3"].Picture = v;
            }
            if (Logik.Einstellungen.Instance.Laden("StReportFImagename", out t))
            {
                string v = System.IO.Path.Combine("c://Alrevan//Temp" + Properties.Settings.Default.rvs, t);
                this.c1Report1.Fields["Field4"].Picture = v;
            }
            if (m)
            {
                c1Report1.Render();
                PrintPreviewDialog dialog = new PrintPreviewDialog();
                dialog.Document = this.c1Report1.Document;
                dialog.PrintPreviewControl.Zoom = 1.0;
                dialog.PrintPreviewControl.AutoZoom = false;
                dialog.WindowState = FormWindowState.Maximized;
                dialog.PrintPreviewControl.Document.PrinterSettings.Copies = 1;
                dialog.PrintPreviewControl.Document.Print();
            }
            else
            {
                c1Report1.Render();
            }
        }

        public void OpenkassaRechnung_bezahlt_t(System.DateTime von, bool m, System.DateTime bis, int monat, int a)
        {
            System.Windows.Forms.Application.DoEvents();
            // The start keeps von's full ToString text, date and time, in the current culture.
            string von1 = von.ToString();
            // The end bound is the last day at 23:59. The start keeps the full time of von.
            string a1 = bis.ToShortDateString() + " 23:59";
            string ee1 = "";
            string s19 = "0";
            if (Logik.Einstellungen.Instance.Laden("StandardEa", out ee1))
            {
                s19 = ee1;
            }

            string filename;
            filename = "c://Alrevan//Temp" + Properties.Settings.Default.rvs + "//Fibu_Report.xml";

            // Only 0 and 1 load a layout. Other values keep the one loaded before.
            if (a == 0)
                c1Report1.Load(filename, "Monatsbericht_tierarzt_s");
            if (a == 1)
                c1Report1.Load(filename, "Monatsbericht_einz");
            c1Report1.DataSource.ConnectionString = this.connString;
            // The Sa setting is inserted unquoted, exactly as stored. The last argument 3 sets
            // this call apart from OpenTages_bezahlt, which passes 2 to the same procedure.
            this.c1Report1.DataSource.RecordSource = "  [dbo].[Kassa_Ausdruck_tier] (" + a + ", '" + von1 + "', '" + a1 + "'," + Properties.Settings.Default.Sa + ",3)";
            c1Report1.DataSource.ConnectionString = this.connString;
            // Field5 shows both bounds as they go into the call: the start with its time and the
            // end ending in 23:59.
            this.c1Report1.Fields["Field5"].Text = "datum " + von1 + " bis " + a1;

            string te;
            if (Logik.Einstellungen.Instance.Laden("StReportImagename", out te))
            {
            }
            c1Report1.DataSource.ConnectionString = this.connString;
            if (m)
            {
                c1Report1.Render();
                PrintPreviewDialog dr = new PrintPreviewDialog();
                dr.Document = c1Report1.Document;
                dr.PrintPreviewControl.Zoom = 1;
                dr.PrintPreviewControl.AutoZoom = false;
                dr.WindowState = FormWindowState.Maximized;
                dr.PrintPreviewControl.Document.PrinterSettings.Copies = 1;
                dr.PrintPreviewControl.Document.Print();
                this.Close();
            }
            else
            {
                c1Report1.Render();
            }
        }

        public void OpenTages_bezahlt(System.DateTime von, bool m, System.DateTime bis, int monat, int a)
        {
            System.Windows.Forms.Application.DoEvents();

            string von1 = von.ToString();
            // As in OpenkassaRechnung_bezahlt_t, the end bound is bis's short date plus " 23:59",
            // while the start keeps von's time.
            string a1 = bis.ToShortDateString() + " 23:59";
            string ee1 = "";
            string s19 = "0";
            if (Logik.Einstellungen.Instance.Laden("StandardEa", out ee1))
            {
                s19 = ee1;
            }

            string filename;
            filename = "c://Alrevan//Temp" + Properties.Settings.Default.rvs + "//Fibu_Report.xml";
            c1Report1.DataSource.ConnectionString = this.connString;
            // Only this one layout is used, whatever a is, and a still goes into the procedure
            // call.
            c1Report1.Load(filename, "Monatsbericht_tierarzt_s");
            c1Report1.DataSource.ConnectionString = this.connString;
            // Same procedure as OpenkassaRechnung_bezahlt_t, with 2 as the last argument.
            this.c1Report1.DataSource.RecordSource = "  [dbo].[Kassa_Ausdruck_tier] (" + a + ", '" + von1 + "', '" + a1 + "'," + Properties.Settings.Default.Sa + ",2)";
            this.c1Report1.Fields["Field5"].Text = "datum " + von1 + " bis " + a1;


            c1Report1.DataSource.ConnectionString = this.connString;
            // The subreport has its own DataSource, so its source and connection are set
            // separately from the main report. The day is the first ten characters of
            // ToShortDateString.
            c1Report1.Fields["Field7"].Subreport.DataSource.RecordSource = "SELECT text,suM(menge) as menge  FROM [dbo].[Auftraege] a  left outer join [dbo].[AuftraegeDetails] re on AuftragId = a.id  where datum = '"+von.ToShortDateString()+"'  group by text";
            c1Report1.Fields["Field7"].Subreport.DataSource.ConnectionString = this.connString;

            string te;
            if (Logik.Einstellungen.Instance.Laden("StReportImagename", out te))
            {
                string v = System.IO.Path.Combine("c://Alrevan//Temp" + Properties.Settings.Default.rvs, te);
                c1Report1.Fields["Field4"].Picture = v;
            }
            c1Report1.DataSource.ConnectionString = this.connString;
            if (m)
            {
                c1Report1.Render();
                PrintPreviewDialog dr = new PrintPreviewDialog();
                dr.Document = c1Report1.Document;
                dr.PrintPreviewControl.Zoom = 1;
                dr.PrintPreviewControl.AutoZoom = false;
                dr.WindowState = FormWindowState.Maximized;
                dr.PrintPreviewControl.Document.PrinterSettings.Copies = 1;
                dr.PrintPreviewControl.Document.Print();
                this.Close();
            }
            else
            {
                c1Report1.Render();
            }
        }

        public void OpenMonastbericht(string datz, bool m,string a)
        {
            System.Windows.Forms.Application.DoEvents();

            string ee1 = "";
            string s19 = "0";
            if (Logik.Einstellungen.Instance.Laden("StandardEa", out ee1))
            {
                s19 = ee1;
            }

            string filename1;
            filename1 = "c://Alrevan//Temp" + Properties.Settings.Default.rvs + "//Fibu_Report.xml";

            c1Report1.Load(filename1, "Monatsbericht_tierarzt_s");
            c1Report1.DataSource.ConnectionString = this.connString;
            // a passes SqlNumber and is the only argument. datz appears only as text in Field5.
            this.c1Report1.DataSource.RecordSource = "  [dbo].[Monats_Ausdruck_tier] (" + SqlNumber(a) + " )";
            this.c1Report1.Fields["Field5"].Text = "Bericht vom " + datz;


            c1Report1.DataSource.ConnectionString = this.connString;


            string te;
            if (Logik.Einstellungen.Instance.Laden("StReportImagename", out te))
            {
            }
            c1Report1.DataSource.ConnectionString = this.connString;
            if (m)
            {
                c1Report1.Render();
                PrintPreviewDialog dr = new PrintPreviewDialog();
                dr.Document = c1Report1.Document;
                dr.PrintPreviewControl.Zoom = 1;
                dr.PrintPreviewControl.AutoZoom = false;
                dr.WindowState = FormWindowState.Maximized;
                dr.PrintPreviewControl.Document.PrinterSettings.Copies = 1;
                dr.PrintPreviewControl.Document.Print();
                this.Close();
            }
            else
            {
                c1Report1.Render();
            }
        }


        public void OpenkassaRechnung_bezahlt(System.DateTime von, bool m, System.DateTime bis, int monat, int a)
        {
            System.Windows.Forms.Application.DoEvents();
            string von1 = von.ToString();
            string a1 = bis.ToShortDateString() + " 23:59";
            string ee1 = "";
            string s19 = "0";
            if (Logik.Einstellungen.Instance.Laden("StandardEa", out ee1))
            {
                s19 = ee1;
            }

            string filename;
            filename = "c://Alrevan//Temp" + Properties.Settings.Default.rvs + "//Fibu_Report.xml";

            if (a == 0)
                c1Report1.Load(filename, "Monatsbericht_tierarzt");
            if (a == 1)
                c1Report1.Load(filename, "Monatsbericht_einz");
            c1Report1.DataSource.ConnectionString = this.connString;
            // This variant calls Kassa_Ausdruck with three arguments and writes the range into
            // Field2 instead of Field5.
            this.c1Report1.DataSource.RecordSource = "  [dbo].[Kassa_Ausdruck] ("+a+", '" + von1 + "', '" + a1 + "')";
            this.c1Report1.Fields["Field2"].Text = "datum " + von1 + " bis " + a1;


            c1Report1.DataSource.ConnectionString = this.connString;

            string te;
            if (Logik.Einstellungen.Instance.Laden("StReportImagename", out te))
            {
                string v = System.IO.Path.Combine("c://Alrevan//Temp" + Properties.Settings.Default.rvs, te);
                this.c1Report1.Fields["Field3433"].Picture = v;
            }
            c1Report1.DataSource.ConnectionString = this.connString;
            if (m)
            {
                c1Report1.Render();
                PrintPreviewDialog dr = new PrintPreviewDialog();
                dr.Document = c1Report1.Document;
                dr.PrintPreviewControl.Zoom = 1;
                dr.PrintPreviewControl.AutoZoom = false;
                dr.WindowState = FormWindowState.Maximized;
                dr.PrintPreviewControl.Document.PrinterSettings.Copies = 1;
                dr.PrintPreviewControl.Document.Print();
                this.Close();
            }
            else
            {
                c1Report1.Render();
            }
        }

        public void OpenRechnung_bezahlt(string j, bool m,string mo, int monat)
        {
            System.Windows.Forms.Application.DoEvents();

            string ee1 = "";
            string s19 = "0";
            if (Logik.Einstellungen.Instance.Laden("StandardEa", out ee1))
            {
                s19 = ee1;
            }

            string filename;
            filename = "c://Alrevan//Temp" + Properties.Settings.Default.rvs + "//Fibu_Report.xml";
            c1Report1.Load(filename, "Regionatur_m");
            c1Report1.DataSource.ConnectionString = this.connString;
            // j is quoted after its apostrophes are doubled, and monat goes in as an int: "2024"
            // and 3 give Rechnungen_Bezahlt_Fibu ('2024',3 ).
            this.c1Report1.DataSource.RecordSource = " Rechnungen_Bezahlt_Fibu ('"+SqlText(j)+"',"+monat+" )";
            // mo is display text only and is placed between the fixed prefix and j.
            this.c1Report1.Fields["titleLbl"].Text = "Aufstellung aller bezahlten Rechnungen " +mo+" "+ j;


            c1Report1.DataSource.ConnectionString = this.connString;

            string te;
            if (Logik.Einstellungen.Instance.Laden("StReportImagename", out te))
            {
                string v = System.IO.Path.Combine("c://Alrevan//Temp" + Properties.Settings.Default.rvs, te);
                this.c1Report1.Fields["Field4"].Picture = v;
            }
            c1Report1.DataSource.ConnectionString = this.connString;
            if (m)
            {
                c1Report1.Render();
                PrintPreviewDialog dr = new PrintPreviewDialog();
                dr.Document = c1Report1.Document;
                dr.PrintPreviewControl.Zoom = 1;
                dr.PrintPreviewControl.AutoZoom = false;
                dr.WindowState = FormWindowState.Maximized;
                dr.PrintPreviewControl.Document.PrinterSettings.Copies = 1;
                dr.PrintPreviewControl.Document.Print();
                this.Close();
            }
            else
            {
                c1Report1.Render();
            }
        }

        public void Openartikele(long id)
        {
            string filename = "c://Alrevan//Temp" + Properties.Settings.Default.rvs + "//Fibu_Report.xml";

            this.c1Report1.Load(filename, "artikelet");

            c1Report1.DataSource.ConnectionString = this.connString;
            // The table name includes the database, so this query reads that database whatever the
            // connection's default catalog is.
            this.c1Report1.DataSource.RecordSource = " SELECT a.[ArtikelId]  ,[Text] ,[MwStSatz],Preis,Listenpreis "+
                " FROM [rvs_Tormetra].[dbo].[Artikel]  a  left outer join artikeldetails ar on ar.artikelid = a.id  where a.id ="+id;
            this.c1Report1.Render();
            PrintPreviewDialog pp = new PrintPreviewDialog();
            pp.Document = this.c1Report1.Document;
            pp.PrintPreviewControl.Zoom = 1;
            pp.PrintPreviewControl.AutoZoom = false;
            pp.WindowState = FormWindowState.Maximized;
            pp.PrintPreviewControl.Document.PrinterSettings.Copies = 1;
            pp.PrintPreviewControl.Document.Print();
            // This method always prints directly and then closes the window; it has no preview
            // branch.
            this.Close();
        }

        public void OpenEanartikel(long id,string ar,string mail,string li, bool klein)
        {
            string begi ="";
            string anz ="";
            // The dialog starts with the caller's klein value, and its ch result decides the
            // layout afterwards.
            Abfrage_Etikette ab = new Abfrage_Etikette(klein);
            if (ab.ShowDialog() == DialogResult.OK)
            {
                klein = ab.ch;
                begi = ab.begi.ToString();
                // The procedure gets a start and an end position, not a count: a start of 3 with
                // 10 labels passes 3 and 13. On cancel nothing happens.
                anz = (ab.begi + ab.anz).ToString();
                System.Windows.Forms.Application.DoEvents();

                string ee1 = "";
                string s19 = "0";
                if (Logik.Einstellungen.Instance.Laden("StandardEa", out ee1))
                {
                    s19 = ee1;
                }

                string filename;
                // This path uses backslashes before the rvs suffix and forward slashes after it;
                // Windows accepts both as separators.
                filename = "c:\\Alrevan\\Temp" + Properties.Settings.Default.rvs + "//Fibu_Report.xml";
                if (klein)
                    c1Report1.Load(filename, "bestellklein");
                else
                    c1Report1.Load(filename, "bestell");
                c1Report1.DataSource.ConnectionString = this.connString;
                // li passes through SqlNumber. begi and anz come from integers.
                this.c1Report1.DataSource.RecordSource = " Eanprint (" + id + "," + SqlNumber(li) + "," + begi + "," + anz + " )";

                string path = "c:\\Alrevan\\Temp" + Properties.Settings.Default.rvs;
                // Strips umlauts and line breaks from the article text so it can serve as a file
                // name.
                ar = um(ar);
                // The name is "\Artikel", two spaces, the cleaned article text and ".pdf". It
                // stays in mailbetreff, so a later press of the email button reuses it.
                this.mailbetreff = "\\Artikel  " + ar + ".pdf";
                string filename1 = path + this.mailbetreff;
                this.c1Report1.RenderToFile(filename1, FileFormatEnum.PDF);

                if ((this.mail1 == null) || this.mail1.IsDisposed)
                {
                    this.mail1 = new Mail(0L, 0.0, DateTime.Now, 0, "", "", "", 0);
                }
                // Clears attachments first, because the mail form may still hold the PDF of an
                // earlier call.
                this.mail1.AttachmentClear();
                this.mail1.AttachmentAdd(filename1);
                // The body is the stored signature text with any #signatur# replaced by that same
                // text, then run through the salutation template.
                this.mail1.BodyRtf = this.umwandelntext(this.umwandelntextsignatur(this.getmail1Body()));

                // The recipient is the mail argument as passed. Unlike the email button, nothing
                // is added to mail.To here.
                mail1.An = mail;
                mail1.Betreff = "Artikeletikett im Anhang";

                // ShowDialog is modal, so the window closes only after the mail form is dismissed.
                mail1.ShowDialog(base.DockPanel);

                this.Close();
            }
        }

        public void OpenEanartikelet(long id, bool klein)
        {
            string begi = "";
            string anz = "";
            Abfrage_Etikette ab = new Abfrage_Etikette(klein);
            if (ab.ShowDialog() == DialogResult.OK)
            {
                klein = ab.ch;
                begi = ab.begi.ToString();
                anz = (ab.begi + ab.anz).ToString();
                System.Windows.Forms.Application.DoEvents();

                string ee1 = "";
                string s19 = "0";
                if (Logik.Einstellungen.Instance.Laden("StandardEa", out ee1))
                {
                    s19 = ee1;
                }

                string filename;
                filename = "c:\\Alrevan\\Temp" + Properties.Settings.Default.rvs + "//Fibu_Report.xml";
                if (klein)
                    c1Report1.Load(filename, "bestellklein");
                else
                    c1Report1.Load(filename, "bestell");
                c1Report1.DataSource.ConnectionString = this.connString;
                // Passes 0 where OpenEanartikel passes li.
                this.c1Report1.DataSource.RecordSource = " Eanprint (" + id + ",0," + begi + "," + anz + " )";
                // The result is only rendered. On cancel nothing is loaded, and c1Report1 keeps
                // its previous report.
                this.c1Report1.Render();
            }
        }

        public void OpenEanartikelet_r(long id,bool klein,string b,string e)
        {
            System.Windows.Forms.Application.DoEvents();
            string ee1 = "";
            string s19 = "0";
            if (Logik.Einstellungen.Instance.Laden("StandardEa", out ee1))
            {
                s19 = ee1;
            }

            string filename;
            filename = "c:\\Alrevan\\Temp" + Properties.Settings.Default.rvs + "//Fibu_Report.xml";
           
           c1Report1.Load(filename, "Regaleti");
            c1Report1.DataSource.ConnectionString = this.connString;
            // The CAST rounds Preis to two decimals, so 3.456 shows as 3.46.
            this.c1Report1.DataSource.RecordSource = "  select  Ver,v ,Artikelname,Einheit  " +
                ",CAST(Preis   AS DECIMAL(19,2)) as Preis,ei from eanArtikelv   ";

            this.c1Report1.Render();
        }

        /// <summary>
        /// Replaces lower-case umlauts with two letters and removes "\r\n". Upper-case umlauts and
        /// ß stay. g must not be null.
        /// </summary>
        public string um(string g)
        {
            string ga = g;

            ga = g.Replace("ä", "ae");
            ga = ga.Replace("ö", "oe");
            ga = ga.Replace("ü", "ue");
            ga =ga.Replace("ü", "ue");
            // Only the pair "\r\n" is removed; a lone "\r" or "\n" stays in the text.
            ga = ga.Replace("\r\n","");
            return ga;
        }

        public void Openkundenkarte(long id, string ar, string mail, string li, bool klein)
        {
            string begi = "";
            string anz = "";
            Abfrage_Etikette ab = new Abfrage_Etikette(klein);
            // On cancel the method returns before anything is loaded, so c1Report1 keeps its
            // previous report.
            if (ab.ShowDialog() == DialogResult.OK)
            {
                klein = ab.ch;
                begi = ab.begi.ToString();
                anz = (ab.begi + ab.anz).ToString();
            }
            else
                return;
            System.Windows.Forms.Application.DoEvents();

            string ee1 = "";
            string s19 = "0";
            if (Logik.Einstellungen.Instance.Laden("StandardEa", out ee1))
            {
                s19 = ee1;
            }

            string filename;
            filename = "c://Alrevan//Temp" + Properties.Settings.Default.rvs + "//Fibu_Report.xml";
            c1Report1.Load(filename, "kunde");
            c1Report1.DataSource.ConnectionString = this.connString;
            // The second argument is an empty string literal, and begi and anz come from the
            // dialog's integers. A start of 3 with 10 labels and id 5 gives Eanprintk (5,'',3,13
            // ).
            this.c1Report1.DataSource.RecordSource = " Eanprintk (" + id + ",'',"+ begi + "," + anz+ " )";
            this.c1Report1.Render();
        }

        public void OpenProformarechnung(long id, bool m, string d1, string d2, bool kopf, bool ruck, bool chr, bool chg,bool buch)
        {
            System.Windows.Forms.Application.DoEvents();
            string text;
            string txt = "0";
            int chh = 0;
            int chg1 = 0;
            int ruck1 = 0;
            if (Logik.Einstellungen.Instance.Laden("StandardEa", out text))
            {
                txt = text;
            }

            string filename;
            filename = "c://Alrevan//Temp" + Properties.Settings.Default.rvs + "//Fibu_Report.xml";
            c1Report1.Load(filename, "Proformarechnung");
            c1Report1.DataSource.ConnectionString = this.connString;
            if (chr)
                chh = 1;
            if (chg)
                chg1 = 1;
            if (ruck)
                ruck1 = 1;
            // The flags become 0 or 1, and the last argument is fixed at 0: id 42 with only chr
            // set gives ProformarechnungSelectPrintByIde (42, 1, 0,0,0).
            this.c1Report1.DataSource.RecordSource = " ProformarechnungSelectPrintByIde (" + id + ", " + chh + ", " + chg1 + "," + ruck1 + ",0)";
            c1Report1.DataSource.ConnectionString = this.connString;
            if (kopf)
            {
                string t;
                if (Logik.Einstellungen.Instance.Laden("StReportImagename", out t))
                {
                    string v = System.IO.Path.Combine("c://Alrevan//Temp" + Properties.Settings.Default.rvs, t);
                    this.c1Report1.Fields["Field3"].Picture = v;
                }
                if (Logik.Einstellungen.Instance.Laden("StReportFImagename", out t))
                {
                    string v = System.IO.Path.Combine("c://Alrevan//Temp" + Properties.Settings.Default.rvs, t);
                    this.c1Report1.Fields["Field4"].Picture = v;
                }
            }
            c1Report1.DataSource.ConnectionString = this.connString;
            if (m)
            {
                c1Report1.Render();
                PrintPreviewDialog dialog = new PrintPreviewDialog();
                dialog.Document = this.c1Report1.Document;
                dialog.PrintPreviewControl.Zoom = 1.0;
                dialog.PrintPreviewControl.AutoZoom = false;
                dialog.WindowState = FormWindowState.Maximized;
                dialog.PrintPreviewControl.Document.PrinterSettings.Copies = 1;
                dialog.PrintPreviewControl.Document.Print();
                this.Close();
            }
            else
            {
                // With m false the report goes to the docked preview pane instead of only being
                // rendered.
                this.c1PrintPreview1.Document = this.c1Report1.Document;
                this.c1PrintPreview1.Enabled = true;
                this.c1PrintPreview1.Refresh();
                this.c1PrintPreview1.Show();
            }
        }

        public void OpenRechnungbuchhaltunge(long id, bool m, string d1, string d2, bool kopf, bool ruck, bool chr, bool chg, bool buch)
        {
            System.Windows.Forms.Application.DoEvents();
            string text;
            string txt = "0";
            int chh = 0;
            int chg1 = 0;
            int ruck1 = 0;
            if (Logik.Einstellungen.Instance.Laden("StandardEa", out text))
            {
                txt = text;
            }

            string filename;
            filename = "c://Alrevan//Temp" + Properties.Settings.Default.rvs + "//Fibu_Report.xml";
            if (ruck)
            c1Report1.Load(filename, "Bericht_Buchhaltungeinzel");
            else
            c1Report1.Load(filename, "Bericht_Buchhaltungeinzel");
            c1Report1.DataSource.ConnectionString = this.connString;
            if (chr)
                chh = 1;
            if (chg)
                chg1 = 1;
            if (ruck)
                ruck1 = 1;
            // Same argument order as the pro-forma call: id, the three flags as 0 or 1, then 0.
            this.c1Report1.DataSource.RecordSource = " RechnungensammelSelectPrintByIde (" + id + ", " + chh + ", " + chg1 + "," + ruck1 + ",0)";
            c1Report1.DataSource.ConnectionString = this.connString;
            if (kopf)
            {
                string t;
                if (Logik.Einstellungen.Instance.Laden("StReportImagename", out t))
                {
                    string v = System.IO.Path.Combine("c://Alrevan//Temp" + Properties.Settings.Default.rvs, t);
                    this.c1Report1.Fields["Field3"].Picture = v;
                }
                if (Logik.Einstellungen.Instance.Laden("StReportFImagename", out t))
                {
                    string v = System.IO.Path.Combine("c://Alrevan//Temp" + Properties.Settings.Default.rvs, t);
                    this.c1Report1.Fields["Field4"].Picture = v;
                }
            }
            c1Report1.DataSource.ConnectionString = this.connString;
            if (m)
            {
                c1Report1.Render();
                PrintPreviewDialog dialog = new PrintPreviewDialog();
                dialog.Document = this.c1Report1.Document;
                dialog.PrintPreviewControl.Zoom = 1.0;
                dialog.PrintPreviewControl.AutoZoom = false;
                dialog.WindowState = FormWindowState.Maximized;
                dialog.PrintPreviewControl.Document.PrinterSettings.Copies = 1;
                dialog.PrintPreviewControl.Document.Print();
                this.Close();
            }
            else
            {
                string path = "c://Alrevan//Temp" + Properties.Settings.Default.rvs;
                this.mailbetreff = "/" + d1 + ".pdf";
                // The PDF goes to the Zipdatei subfolder and is named after d1, so d1 must be
                // usable as a file name.
                string filename1 = path + "//Zipdatei//" + this.mailbetreff;
                this.c1Report1.RenderToFile(filename1, FileFormatEnum.PDF);
            }
        }

        public void Opensammelgut(bool m,string dat)
        {
            string filename;
            filename = "c://Alrevan//Temp" + Properties.Settings.Default.rvs + "//Fibu_Report.xml";
            c1Report1.Load(filename, "Sammelrechnungg");
            // dat is quoted after its apostrophes are doubled. No date check happens before the
            // call.
            this.c1Report1.DataSource.RecordSource = " Sammelrechnungg ('" + SqlText(dat) + "')";
            c1Report1.DataSource.ConnectionString = this.connString;
            if (m)
            {
                c1Report1.Render();
                PrintPreviewDialog dialog = new PrintPreviewDialog();
                dialog.Document = this.c1Report1.Document;
                dialog.PrintPreviewControl.Zoom = 1.0;
                dialog.PrintPreviewControl.AutoZoom = false;
                dialog.WindowState = FormWindowState.Maximized;
                dialog.PrintPreviewControl.Document.PrinterSettings.Copies = 1;
                dialog.PrintPreviewControl.Document.Print();
                this.Close();
            }
            else
            {
                c1Report1.Render();
            }
        }

        public void Opensammelrechnung(bool m, string dat)
        {
            string filename;
            filename = "c://Alrevan//Temp" + Properties.Settings.Default.rvs + "//Fibu_Report.xml";
            c1Report1.Load(filename, "Sammelrechnung");
            this.c1Report1.DataSource.RecordSource = " Sammelrechnung ('" + SqlText(dat) + "')";
            c1Report1.DataSource.ConnectionString = this.connString;
            if (m)
            {
                c1Report1.Render();
                PrintPreviewDialog dialog = new PrintPreviewDialog();
                dialog.Document = this.c1Report1.Document;
                dialog.PrintPreviewControl.Zoom = 1.0;
                dialog.PrintPreviewControl.AutoZoom = false;
                dialog.WindowState = FormWindowState.Maximized;
                dialog.PrintPreviewControl.Document.PrinterSettings.Copies = 1;
                dialog.PrintPreviewControl.Document.Print();
                this.Close();
            }
            else
            {
                c1Report1.Render();
            }
        }

        public void Opensammelrechnung2(bool m, string dat)
        {
            string filename;
            filename = "c://Alrevan//Temp" + Properties.Settings.Default.rvs + "//Fibu_Report.xml";
            c1Report1.Load(filename, "Monatsauswertung");
            // Rows are grouped by artikelnr only, and the article name comes from a correlated
            // subquery. A unit missing from Einheiten makes menge*faktor NULL, which SUM skips.
            // MonatsrechnungId is compared with a quoted text, which SQL Server converts for the
            // comparison.
            this.c1Report1.DataSource.RecordSource = " select artikelnr,( select text from artikel where id = artikelnr ) as Artkelname  , sum(menge*e.faktor), sum( preis) as netto,ROUND(SUM((Summe) * (cast( MwStSatz AS money) / 100 + 1)), 2)  as brutto  "+
                                                     " FROM         Rechnungen r INNER JOIN     RechnungenDetails re on re .rechnungid = r.id left outer join Einheiten e on e.Einheit = re.Einheit " +
                                                     "   where MonatsrechnungId = '" + SqlText(dat) + "'   group by artikelnr";
            c1Report1.DataSource.ConnectionString = this.connString;
            if (m)
            {
                c1Report1.Render();
                PrintPreviewDialog dialog = new PrintPreviewDialog();
                dialog.Document = this.c1Report1.Document;
                dialog.PrintPreviewControl.Zoom = 1.0;
                dialog.PrintPreviewControl.AutoZoom = false;
                dialog.WindowState = FormWindowState.Maximized;
                dialog.PrintPreviewControl.Document.PrinterSettings.Copies = 1;
                dialog.PrintPreviewControl.Document.Print();
                this.Close();
            }
            else
            {
                c1Report1.Render();
            }
        }

        public void OpenUST30(bool m,System.DateTime d1, System.DateTime d2,int q)
        {
            string filename;
            filename = "c://Alrevan//Temp" + Properties.Settings.Default.rvs + "//Fibu_Report.xml";
            c1Report1.Load(filename, "U30");
            c1Report1.DataSource.ConnectionString = this.connString;
            // The four form images are expected under these fixed names in the temp folder.
            this.c1Report1.Fields["Field3"].Picture = "c://Alrevan//Temp" + Properties.Settings.Default.rvs + "//U301.png";
            this.c1Report1.Fields["Field10"].Picture = "c://Alrevan//Temp" + Properties.Settings.Default.rvs + "//U302.png";
            this.c1Report1.Fields["Field1"].Picture = "c://Alrevan//Temp" + Properties.Settings.Default.rvs + "//U303.png";
            this.c1Report1.Fields["Field4"].Picture = "c://Alrevan//Temp" + Properties.Settings.Default.rvs + "//U304.png";
            // monat first gets d1's month without a leading zero, e.g. "3". Each quarter branch
            // clears it again.
            this.c1Report1.Fields["monat"].Text = d1.Month.ToString();
            // q from 1 to 4 fills the first and last month of that quarter into monat1 and monat2.
            // Other values leave those fields as the layout has them.
            if (q == 1)
            {
                this.c1Report1.Fields["monat1"].Text = "01";
                this.c1Report1.Fields["monat2"].Text = "03";
                this.c1Report1.Fields["monat"].Text = "";
            }
            if (q == 2)
            {
                this.c1Report1.Fields["monat1"].Text = "04";
                this.c1Report1.Fields["monat2"].Text = "06";
                this.c1Report1.Fields["monat"].Text = "";
            }
            if (q == 3)
            {
                this.c1Report1.Fields["monat1"].Text = "07";
                this.c1Report1.Fields["monat2"].Text = "09";
                this.c1Report1.Fields["monat"].Text = "";
            }
            if (q == 4)
            {
                this.c1Report1.Fields["monat1"].Text = "10";
                this.c1Report1.Fields["monat2"].Text = "12";
                this.c1Report1.Fields["monat"].Text = "";
            }
            c1Report1.DataSource.ConnectionString = this.connString;
            // The source stays plain text until Render, so the procedure below must have filled
            // Fibu_U30 by then.
            this.c1Report1.DataSource.RecordSource = "Select * FROM [Fibu_U30]";
            float gutzulass;
            string te;
            try
            {
                // One batch fills Fibu_U30 through the procedure and then reads [095] from it. The
                // report's RecordSource reads the same table at Render, so this call has to come
                // before Render. isnull turns a NULL field into 0. A table with no rows makes
                // reader["d"] throw.
                string str5 = "fibuU30  '" + d1.ToString().Substring(0, 10) + "','" + d2.ToString().Substring(0, 10) + "' ; SELECT isnull([095],0) as d  FROM  [Fibu_U30] ";
                // The command uses the field connection built from the con setting, not
                // connString. A connection string read from KAuftrag.txt therefore does not reach
                // it.
                SqlCommand selectCommand = new SqlCommand(str5, this.conn);
                // Open sits inside the try, so the finally still runs if Open fails. Close on a
                // connection that is not open does nothing.
                this.conn.Open();
                SqlDataReader reader = selectCommand.ExecuteReader();
                reader.Read();
                // Only the first row's [095] value is read, even if the table holds several rows.
                gutzulass = Convert.ToSingle(reader["d"]);
                reader.Close();
            }
            finally
            {
                // The connection is closed even when the command or the reader throws, so a later
                // call can open it again.
                this.conn.Close();
            }
            // A value above zero shows Fieldzahl. Zero or below shows Fieldgut.
            if (gutzulass > 0)
                this.c1Report1.Fields["Fieldzahl"].Visible = true;
            else
                this.c1Report1.Fields["Fieldgut"].Visible = true;

            if (Logik.Einstellungen.Instance.Laden("Firmenname", out te))
            {
                this.c1Report1.Fields["Fieldname"].Text = te;
            }
            // FirmeFi, its street, its town and FirmeFit fill Field5 to Field8. The company
            // address goes to Fieldname1 (street), Fieldname2 (town) and Fieldname3 (postcode).
            if (Logik.Einstellungen.Instance.Laden("FirmeFi", out te))
            {
                this.c1Report1.Fields["Field5"].Text = te;
            }
            if (Logik.Einstellungen.Instance.Laden("FirmeFistrasse", out te))
            {
                this.c1Report1.Fields["Field6"].Text = te;
            }
            if (Logik.Einstellungen.Instance.Laden("FirmeFiOrt", out te))
            {
                this.c1Report1.Fields["Field7"].Text = te;
            }
            if (Logik.Einstellungen.Instance.Laden("FirmeFit", out te))
            {
                this.c1Report1.Fields["Field8"].Text = te;
            }
            if (Logik.Einstellungen.Instance.Laden("Firmenanschrift", out te))
            {
                this.c1Report1.Fields["Fieldname1"].Text = te;
            }
            if (Logik.Einstellungen.Instance.Laden("Firmenplz", out te))
            {
                this.c1Report1.Fields["Fieldname3"].Text = te;
            }
            if (Logik.Einstellungen.Instance.Laden("Firmenort", out te))
            {
                this.c1Report1.Fields["Fieldname2"].Text = te;
            }

            if (Logik.Einstellungen.Instance.Laden("FirmeSteuerNr", out te))
            {
                // The tax number is cut by position: characters 0–1, 3–5 and 7–10, skipping the
                // separators at 2 and 6. "12 345/6789" gives "12", "345" and "6789". Fewer than 11
                // characters throws.
                this.c1Report1.Fields["st1"].Text = te.Substring(0, 2);
                this.c1Report1.Fields["st2"].Text = te.Substring(3, 3);
                this.c1Report1.Fields["st3"].Text = te.Substring(7, 4);
            }
            // This runs after the quarter branches, so monat ends up as d1's month for every q.
            this.c1Report1.Fields["monat"].Text = d1.Month.ToString();
            if (m)
            {
                c1Report1.Render();
                PrintPreviewDialog dialog = new PrintPreviewDialog();
                dialog.Document = this.c1Report1.Document;
                dialog.PrintPreviewControl.Zoom = 1.0;
                dialog.PrintPreviewControl.AutoZoom = false;
                dialog.WindowState = FormWindowState.Maximized;
                dialog.PrintPreviewControl.Document.PrinterSettings.Copies = 1;
                dialog.PrintPreviewControl.Document.Print();
                this.Close();
            }
            else
            {
                c1Report1.Render();
            }
        }

        private void tMainClose_Click(object sender, System.EventArgs e)
        {
            base.Close();
        }

        /// <summary>
        /// Exports whatever c1Report1 last rendered to PDF and opens it in the mail form.
        /// mailbetreff serves as both the file name and the subject.
        /// </summary>
        private void toolStripButton1_Click(object sender, System.EventArgs e)
        {
            // mailbetreff starts with a path separator so it can be appended straight to the
            // folder. Reports that set none are saved as Datei.pdf.
            if (this.mailbetreff == "")
            {
                this.mailbetreff = "\\Datei.pdf";
            }
            string path = "c://Alrevan//Temp" + Properties.Settings.Default.rvs;
            string filename = path + this.mailbetreff;
            string empf;
            // em holds the recipient given to OpenBetriebzust, or stays empty when that method was
            // not called in this window.
            string empfemail = this.em;

            string empfcc = "";
            // A stored accounting address replaces the recipient passed to OpenBetriebzust.
            if (Logik.Einstellungen.Instance.Laden("buchhaltungemail", out empf))
            {
                empfemail = empf;

            }

            // If stored, buchhaltungemailint becomes the Cc text.
            if (Logik.Einstellungen.Instance.Laden("buchhaltungemailint", out empf))
            {
                empfcc = empf;

            }
            PdfExporter exporter = new PdfExporter();
            // The PDF is built from the report object itself, not from the preview control.
            this.c1Report1.UsePrinterResolution = false;
            exporter.Document = this.c1Report1;
            exporter.ShowOptions = false;
            exporter.UseCompression = false;
            exporter.EmbedTrueTypeFonts = true;
            // The export works from c1Report1 as it stands, with the layout, fields and source of
            // the last Open call.
            exporter.Export(filename);
            // The mail form is kept while it is not disposed, so attachments are cleared before
            // the new PDF is added.
            if ((this.mail1 == null) || this.mail1.IsDisposed)
            {
                this.mail1 = new Mail(0L, 0.0, DateTime.Now, 22, "", "", "", 0);
            }
            // From is refreshed on every press, and attachments are cleared so that only this PDF
            // is attached.
            this.mail1.From = this.mail1.GetMailFrom();
            this.mail1.AttachmentClear();
            this.mail1.AttachmentAdd(filename);
            // MailAddressCollection.Add throws on an empty string, so To is only filled when an
            // address exists.
            if (empfemail != "")
                this.mail1.mail.To.Add(empfemail);
            this.mail1.An = empfemail;
            this.mail1.Cc = empfcc;
            string a;
            // ToString on a DBNull value gives "", which leads to the DivMMailName branch.
            a = Logik.Positionsdaten.Instance.SaRowId["Emailbcc"].ToString();
            // The Emailbcc value of the current row wins, and DivMMailName is used only when that
            // value is empty. Both lists are split at ';' and trimmed. Entries of five characters
            // or fewer are skipped, which also drops the blanks left by trailing separators.
            if (a == "")
            {
                if (Logik.Einstellungen.Instance.Laden("DivMMailName", out a))
                {
                    // With one three-character entry and one twelve-character entry, only the
                    // second is added to Bcc.
                    string[] s = a.Split(new char[] { ';' });
                    for (int i = 0; i < s.Length; i++)
                    {
                        if (s[i].Trim().Length > 5)
                            this.mail1.mail.Bcc.Add(s[i].Trim());
                    }
                }
            }
            else
            {
                string[] s = a.Split(new char[] { ';' });
                for (int i = 0; i < s.Length; i++)
                {
                    if (s[i].Trim().Length > 5)
                        this.mail1.mail.Bcc.Add(s[i].Trim());
                }
            }
            // The subject is the file name with its leading separator and .pdf, e.g. "\Datei.pdf"
            // when no report set a name.
            this.mail1.Betreff = this.mailbetreff;
            // The body starts from the stored signature text. #signatur# is filled in, and then
            // the salutation template is applied.
            this.mail1.BodyRtf = this.umwandelntext(this.umwandelntextsignatur(this.getmail1Body()));
            this.mail1.mail.IsBodyHtml = true;
            this.mail1.ShowDialog(base.DockPanel);
        }

        /// <summary>
        /// Replaces "#signatur#" with the signature stored for the current Sa value.
        /// </summary>
        public string umwandelntextsignatur(string text)
        {
            string t;
            Logik.Einstellungen.Instance.Laden("StsignaturE" + Properties.Settings.Default.Sa, out t);
            return text.Replace("#signatur#", t);
        }

        /// <summary>
        /// Fills a salutation template. The text between the first pair of '~' is the default
        /// contact, used when ansprechpartner is empty. The text between the next pair of '|' is
        /// used otherwise. Both marked parts are removed from the output. "#r#" becomes "r" only
        /// when the contact starts with "Her". For example, "Liebe#r# ~Herr~#ansprechpartner#"
        /// becomes "Lieber Herr", and with "Frau" between the tildes it becomes "Liebe Frau".
        /// </summary>
        public string umwandelntext(string text)
        {
            // ll starts as the set contact and is replaced by the default contact when none is
            // set.
            string ll = this.ansprechpartner;

            // Text without '~' comes back unchanged.
            int i = text.IndexOf("~");
            if (i > -1)
            {
                // m is text without the first '~', so i now points at the first character of the
                // default contact.
                string m = text.Remove(i, 1);
                string mm = m;
                // ii is the closing '~' in m. In "Liebe ~Frau~x", i is 6 and ii is 10, so the
                // default contact is m.Substring(6, 4), which is "Frau".
                int ii = mm.IndexOf("~");
                if (this.ansprechpartner == "")
                {

                    // Without a contact, a "|!|" marker is dropped; with a contact, it becomes
                    // "!".
                    mm = mm.Replace("|!|", "");

                    // Needs a second '~' after the first. Without one, ii is -1 and Substring
                    // throws.
                    ll = mm.Substring(i, ii - i);
                }
                else
                    mm = mm.Replace("|!|", "!");
                // Removes the default contact and its closing '~', so "Liebe Frau~x" becomes
                // "Liebe x".
                mm = mm.Remove(i, ii + 1 - i);
                int iii = mm.IndexOf("|");
                if (iii > -1)
                {
                    // After the first '|' is removed, iiiii is the position of the closing '|'.
                    // The alternative text between them is taken only when a contact is set.
                    mm = mm.Remove(iii, 1);
                    int iiiii = mm.IndexOf("|");
                    if (this.ansprechpartner != "")
                    {
                        ll = mm.Substring(iii, iiiii - iii);
                    }
                    // The marked alternative is removed in both cases, closing '|' included.
                    mm = mm.Remove(iii, iiiii + 1 - iii);
                }
                // The chosen contact must have at least three characters, or Substring throws.
                if (ll.Substring(0, 3) == "Her")
                    mm = mm.Replace("#r#", "r");
                else
                    mm = mm.Replace("#r#", "");



                // Every #ansprechpartner# is replaced by the chosen contact.
                return mm.Replace("#ansprechpartner#", ll);
            }
            else
                return text;
        }

        /// <summary>
        /// Returns the same setting that umwandelntextsignatur inserts. A "#signatur#" inside this
        /// body is therefore replaced by the signature text again.
        /// </summary>
        private string getmail1Body()
        {
            string text;
            string s;
            s = Win.Properties.Settings.Default.Sa;
            Logik.Einstellungen.Instance.Laden("StsignaturE" + s, out text);
            return text;
        }

        /// <summary>
        /// KeyPreview is on, so these keys reach the form before the preview control. F1 and Enter
        /// both print directly and close, and Escape only closes.
        /// </summary>
        private void Fibu_Report_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.F1)
            {
                // Render runs again before printing, so the printout reflects the current fields
                // and source rather than an older rendering.
                this.c1Report1.Render();
                PrintPreviewDialog dialog = new PrintPreviewDialog();
                dialog.Document = this.c1Report1.Document;
                dialog.PrintPreviewControl.Zoom = 1.0;
                dialog.PrintPreviewControl.AutoZoom = false;
                dialog.WindowState = FormWindowState.Maximized;
                dialog.PrintPreviewControl.Document.PrinterSettings.Copies = 1;
                dialog.PrintPreviewControl.Document.Print();
                this.Close();
            }
            if (e.KeyCode == Keys.Return)
            {
                this.c1Report1.Render();
                PrintPreviewDialog dialog = new PrintPreviewDialog();
                dialog.Document = this.c1Report1.Document;
                dialog.PrintPreviewControl.Zoom = 1.0;
                dialog.PrintPreviewControl.AutoZoom = false;
                dialog.WindowState = FormWindowState.Maximized;
                dialog.PrintPreviewControl.Document.PrinterSettings.Copies = 1;
                dialog.PrintPreviewControl.Document.Print();
                this.Close();
            }
            if (e.KeyCode == Keys.Escape)
                this.Close();

        }

        protected override void Dispose(bool disposing)
        {
            // components is disposed only when disposing is true and it is set; base.Dispose runs
            // in every case.
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(Fibu_Report));
            this.tMain = new ToolStrip();
            this.tMainClose = new ToolStripButton();
            this.tMainSep1 = new ToolStripSeparator();
            this.toolStripButton1 = new ToolStripButton();
            this.c1PrintPreview1 = new C1PrintPreviewControl();
            this.c1Report1 = new C1Report();
            this.printDocument1 = new PrintDocument();
            this.dlgPrint = new PrintDialog();
            this.c1BarCode1 = new C1BarCode();
            this.tMain.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.c1PrintPreview1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.c1PrintPreview1.PreviewPane)).BeginInit();
            this.c1PrintPreview1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.c1Report1)).BeginInit();
            this.SuspendLayout();
            // 
            // tMain
            // 
            this.tMain.GripStyle = ToolStripGripStyle.Hidden;
            this.tMain.Items.AddRange(new ToolStripItem[] {
            this.tMainClose,
            this.tMainSep1,
            this.toolStripButton1});
            this.tMain.Location = new Point(0, 0);
            this.tMain.Name = "tMain";
            this.tMain.Padding = new Padding(5, 0, 5, 0);
            this.tMain.RenderMode = ToolStripRenderMode.Professional;
            this.tMain.Size = new Size(992, 25);
            this.tMain.TabIndex = 15;
            this.tMain.Text = "toolStrip1";
            // 
            // tMainClose
            // 
            this.tMainClose.ImageTransparentColor = Color.Magenta;
            this.tMainClose.Name = "tMainClose";
            this.tMainClose.Size = new Size(62, 22);
            this.tMainClose.Text = "Schließen";
            this.tMainClose.Click += new System.EventHandler(this.tMainClose_Click);
            // 
            // tMainSep1
            // 
            this.tMainSep1.Name = "tMainSep1";
            this.tMainSep1.Size = new Size(6, 25);
            // 
            // toolStripButton1
            // 
            this.toolStripButton1.ImageTransparentColor = Color.Magenta;
            this.toolStripButton1.Name = "toolStripButton1";
            this.toolStripButton1.Size = new Size(40, 22);
            this.toolStripButton1.Text = "Email";
            this.toolStripButton1.Click += new EventHandler(this.toolStripButton1_Click);
            // 
            // c1PrintPreview1
            // 
            this.c1PrintPreview1.Dock = DockStyle.Fill;
            this.c1PrintPreview1.ImageSet = C1.Win.C1Preview.ImageSetEnum.Color;
            this.c1PrintPreview1.Location = new Point(0, 25);
            this.c1PrintPreview1.Name = "c1PrintPreview1";
            // 
            // c1PrintPreview1.PreviewOutlineView
            // 
            this.c1PrintPreview1.PreviewOutlineView.Dock = DockStyle.Fill;
            this.c1PrintPreview1.PreviewOutlineView.Location = new Point(0, 0);
            this.c1PrintPreview1.PreviewOutlineView.Name = "OutlineView";
            this.c1PrintPreview1.PreviewOutlineView.Size = new Size(165, 427);
            this.c1PrintPreview1.PreviewOutlineView.TabIndex = 0;
            // 
            // c1PrintPreview1.PreviewPane
            // 
            this.c1PrintPreview1.PreviewPane.Document = this.c1Report1;
            this.c1PrintPreview1.PreviewPane.ExportOptions.Content = new C1.Win.C1Preview.ExporterOptions[] {
            new C1.Win.C1Preview.ExporterOptions("C1dExportProvider", "C1.C1Preview.Export.C1dOptionsForm", false, true, false),
            new C1.Win.C1Preview.ExporterOptions("RtfExportProvider", "C1.C1Preview.Export.RtfOptionsForm", false, true, true),
            new C1.Win.C1Preview.ExporterOptions("DocxExportProvider", "C1.C1Preview.Export.DocxOptionsForm", false, true, true),
            new C1.Win.C1Preview.ExporterOptions("EmfExportProvider", "C1.C1Preview.Export.EmfOptionsForm", false, true, true),
            new C1.Win.C1Preview.ExporterOptions("TiffExportProvider", "C1.C1Preview.Export.ImagesOptionsForm", false, true, true),
            new C1.Win.C1Preview.ExporterOptions("PngExportProvider", "C1.C1Preview.Export.ImagesOptionsForm", false, true, true),
            new C1.Win.C1Preview.ExporterOptions("JpegExportProvider", "C1.C1Preview.Export.ImagesOptionsForm", false, true, true),
            new C1.Win.C1Preview.ExporterOptions("GifExportProvider", "C1.C1Preview.Export.ImagesOptionsForm", false, true, true),
            new C1.Win.C1Preview.ExporterOptions("BmpExportProvider", "C1.C1Preview.Export.ImagesOptionsForm", false, true, true),
            new C1.Win.C1Preview.ExporterOptions("HtmlExportProvider", "C1.C1Preview.Export.HtmlOptionsForm", false, true, true),
            new C1.Win.C1Preview.ExporterOptions("C1dxExportProvider", "C1.C1Preview.Export.C1dOptionsForm", false, true, false),
            new C1.Win.C1Preview.ExporterOptions("ReportHTMLExportProvider", "C1.C1Preview.Export.ReportHtmlOptionsForm", false, true, true),
            new C1.Win.C1Preview.ExporterOptions("ReportRTFExportProvider", "C1.C1Preview.Export.ReportRtfOptionsForm", false, true, true),
            new C1.Win.C1Preview.ExporterOptions("ReportTextExportProvider", "C1.C1Preview.Export.ReportTextOptionsForm", false, true, true),
            new C1.Win.C1Preview.ExporterOptions("ReportMetafileExportProvider", "C1.C1Preview.Export.DefaultExportOptionsForm", false, true, true),
            new C1.Win.C1Preview.ExporterOptions("ReportOpenXmlExportProvider", "C1.C1Preview.Export.DefaultExportOptionsForm", false, true, true)};
            this.c1PrintPreview1.PreviewPane.IntegrateExternalTools = true;
            this.c1PrintPreview1.PreviewPane.ShowToolTips = false;
            this.c1PrintPreview1.PreviewPane.TabIndex = 0;
            // 
            // c1PrintPreview1.PreviewTextSearchPanel
            // 
            this.c1PrintPreview1.PreviewTextSearchPanel.Dock = DockStyle.Right;
            this.c1PrintPreview1.PreviewTextSearchPanel.Location = new Point(530, 0);
            this.c1PrintPreview1.PreviewTextSearchPanel.MinimumSize = new Size(200, 240);
            this.c1PrintPreview1.PreviewTextSearchPanel.Name = "PreviewTextSearchPanel";
            this.c1PrintPreview1.PreviewTextSearchPanel.Size = new Size(200, 453);
            this.c1PrintPreview1.PreviewTextSearchPanel.TabIndex = 0;
            this.c1PrintPreview1.PreviewTextSearchPanel.Visible = false;
            // 
            // c1PrintPreview1.PreviewThumbnailView
            // 
            this.c1PrintPreview1.PreviewThumbnailView.Dock = DockStyle.Fill;
            this.c1PrintPreview1.PreviewThumbnailView.Location = new Point(0, 0);
            this.c1PrintPreview1.PreviewThumbnailView.Name = "ThumbnailView";
            this.c1PrintPreview1.PreviewThumbnailView.Size = new Size(165, 597);
            this.c1PrintPreview1.PreviewThumbnailView.TabIndex = 0;
            this.c1PrintPreview1.PreviewThumbnailView.UseImageAsThumbnail = false;
            this.c1PrintPreview1.Size = new Size(992, 670);
            this.c1PrintPreview1.TabIndex = 16;
            this.c1PrintPreview1.Text = "c1PrintPreviewControl1";
            this.c1PrintPreview1.ToolBars.File.Open.Name = "btnFileOpen";
            this.c1PrintPreview1.ToolBars.File.Open.Size = new Size(16, 22);
            this.c1PrintPreview1.ToolBars.File.PageSetup.Name = "btnPageSetup";
            this.c1PrintPreview1.ToolBars.File.PageSetup.Size = new Size(23, 22);
            this.c1PrintPreview1.ToolBars.File.Print.Name = "btnPrint";
            this.c1PrintPreview1.ToolBars.File.Print.Size = new Size(23, 22);
            this.c1PrintPreview1.ToolBars.File.Reflow.Name = "btnReflow";
            this.c1PrintPreview1.ToolBars.File.Reflow.Size = new Size(23, 22);
            this.c1PrintPreview1.ToolBars.File.Save.Name = "btnFileSave";
            this.c1PrintPreview1.ToolBars.File.Save.Size = new Size(23, 22);
            this.c1PrintPreview1.ToolBars.File.ToolTipFileOpen = "";
            this.c1PrintPreview1.ToolBars.File.ToolTipFileSave = "";
            this.c1PrintPreview1.ToolBars.File.ToolTipPageSetup = "";
            this.c1PrintPreview1.ToolBars.File.ToolTipPrint = "";
            this.c1PrintPreview1.ToolBars.File.ToolTipReflow = "";
            this.c1PrintPreview1.ToolBars.Navigation.GoFirst.Name = "btnGoFirst";
            this.c1PrintPreview1.ToolBars.Navigation.GoFirst.Size = new Size(23, 22);
            this.c1PrintPreview1.ToolBars.Navigation.GoLast.Name = "btnGoLast";
            this.c1PrintPreview1.ToolBars.Navigation.GoLast.Size = new Size(23, 22);
            this.c1PrintPreview1.ToolBars.Navigation.GoNext.Name = "btnGoNext";
            this.c1PrintPreview1.ToolBars.Navigation.GoNext.Size = new Size(23, 22);
            this.c1PrintPreview1.ToolBars.Navigation.GoPrev.Name = "btnGoPrev";
            this.c1PrintPreview1.ToolBars.Navigation.GoPrev.Size = new Size(23, 22);
            this.c1PrintPreview1.ToolBars.Navigation.HistoryNext.Name = "btnHistoryNext";
            this.c1PrintPreview1.ToolBars.Navigation.HistoryNext.Size = new Size(16, 22);
            this.c1PrintPreview1.ToolBars.Navigation.HistoryPrev.Name = "btnHistoryPrev";
            this.c1PrintPreview1.ToolBars.Navigation.HistoryPrev.Size = new Size(16, 22);
            this.c1PrintPreview1.ToolBars.Navigation.LblOfPages.Name = "lblOfPages";
            this.c1PrintPreview1.ToolBars.Navigation.LblOfPages.Size = new Size(0, 22);
            this.c1PrintPreview1.ToolBars.Navigation.LblPage.Name = "lblPage";
            this.c1PrintPreview1.ToolBars.Navigation.LblPage.Size = new Size(0, 22);
            this.c1PrintPreview1.ToolBars.Navigation.ToolTipGoToFirstPage = "";
            this.c1PrintPreview1.ToolBars.Navigation.ToolTipGoToLastPage = "";
            this.c1PrintPreview1.ToolBars.Navigation.ToolTipGoToNextPage = "";
            this.c1PrintPreview1.ToolBars.Navigation.ToolTipGoToPrevPage = "";
            this.c1PrintPreview1.ToolBars.Navigation.ToolTipHistoryNext = "";
            this.c1PrintPreview1.ToolBars.Navigation.ToolTipHistoryPrev = "";
            this.c1PrintPreview1.ToolBars.Navigation.ToolTipPageNo = null;
            this.c1PrintPreview1.ToolBars.Page.Continuous.Name = "btnPageContinuous";
            this.c1PrintPreview1.ToolBars.Page.Continuous.Size = new Size(23, 22);
            this.c1PrintPreview1.ToolBars.Page.Facing.Name = "btnPageFacing";
            this.c1PrintPreview1.ToolBars.Page.Facing.Size = new Size(23, 22);
            this.c1PrintPreview1.ToolBars.Page.FacingContinuous.Name = "btnPageFacingContinuous";
            this.c1PrintPreview1.ToolBars.Page.FacingContinuous.Size = new Size(23, 22);
            this.c1PrintPreview1.ToolBars.Page.Single.Name = "btnPageSingle";
            this.c1PrintPreview1.ToolBars.Page.Single.Size = new Size(23, 22);
            this.c1PrintPreview1.ToolBars.Page.ToolTipViewContinuous = "";
            this.c1PrintPreview1.ToolBars.Page.ToolTipViewFacing = "";
            this.c1PrintPreview1.ToolBars.Page.ToolTipViewFacingContinuous = "";
            this.c1PrintPreview1.ToolBars.Page.ToolTipViewSinglePage = "";
            this.c1PrintPreview1.ToolBars.Text.Find.Name = "btnFind";
            this.c1PrintPreview1.ToolBars.Text.Find.Size = new Size(23, 22);
            this.c1PrintPreview1.ToolBars.Text.Hand.Name = "btnHandTool";
            this.c1PrintPreview1.ToolBars.Text.Hand.Size = new Size(23, 22);
            this.c1PrintPreview1.ToolBars.Text.SelectText.Name = "btnSelectTextTool";
            this.c1PrintPreview1.ToolBars.Text.SelectText.Size = new Size(23, 22);
            this.c1PrintPreview1.ToolBars.Text.ToolTipFind = "";
            this.c1PrintPreview1.ToolBars.Text.ToolTipToolHand = "";
            this.c1PrintPreview1.ToolBars.Text.ToolTipToolTextSelect = "";
            this.c1PrintPreview1.ToolBars.Zoom.ToolTipToolZoomIn = null;
            this.c1PrintPreview1.ToolBars.Zoom.ToolTipToolZoomOut = null;
            this.c1PrintPreview1.ToolBars.Zoom.ToolTipZoomFactor = null;
            this.c1PrintPreview1.ToolBars.Zoom.ToolTipZoomIn = "";
            this.c1PrintPreview1.ToolBars.Zoom.ToolTipZoomOut = "";
            this.c1PrintPreview1.ToolBars.Zoom.ToolTipZoomTool = "";
            this.c1PrintPreview1.ToolBars.Zoom.ZoomIn.Name = "btnZoomIn";
            this.c1PrintPreview1.ToolBars.Zoom.ZoomIn.Size = new Size(23, 22);
            this.c1PrintPreview1.ToolBars.Zoom.ZoomInTool.Name = "itemZoomInTool";
            this.c1PrintPreview1.ToolBars.Zoom.ZoomInTool.Size = new Size(67, 22);
            this.c1PrintPreview1.ToolBars.Zoom.ZoomOut.Name = "btnZoomOut";
            this.c1PrintPreview1.ToolBars.Zoom.ZoomOut.Size = new Size(23, 22);
            this.c1PrintPreview1.ToolBars.Zoom.ZoomOutTool.Name = "itemZoomOutTool";
            this.c1PrintPreview1.ToolBars.Zoom.ZoomOutTool.Size = new Size(67, 22);
            this.c1PrintPreview1.ToolBars.Zoom.ZoomTool.DropDownItems.AddRange(new ToolStripItem[] {
            this.c1PrintPreview1.ToolBars.Zoom.ZoomInTool,
            this.c1PrintPreview1.ToolBars.Zoom.ZoomOutTool});
            this.c1PrintPreview1.ToolBars.Zoom.ZoomTool.Name = "btnZoomTool";
            this.c1PrintPreview1.ToolBars.Zoom.ZoomTool.Size = new Size(16, 22);
            // 
            // c1Report1
            // 
            this.c1Report1.ReportDefinition = resources.GetString("c1Report1.ReportDefinition");
            this.c1Report1.ReportName = "c1Report1";
            // 
            // dlgPrint
            // 
            this.dlgPrint.UseEXDialog = true;
            // 
            // c1BarCode1
            // 
            this.c1BarCode1.BarHeight = 30;
            this.c1BarCode1.CodeType = C1.Win.C1BarCode.CodeTypeEnum.Code128;
            this.c1BarCode1.Font = new Font("Courier New", 8.25F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.c1BarCode1.Location = new Point(443, 342);
            this.c1BarCode1.Name = "c1BarCode1";
            this.c1BarCode1.ShowText = true;
            this.c1BarCode1.Size = new Size(106, 10);
            this.c1BarCode1.TabIndex = 23;
            this.c1BarCode1.Text = "c1BarCode1";
            // 
            // Fibu_Report
            // 
            this.AutoScaleDimensions = new SizeF(6, 13);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(992, 695);
            this.Controls.Add(this.c1PrintPreview1);
            this.Controls.Add(this.tMain);
            this.Controls.Add(this.c1BarCode1);
            this.KeyPreview = true;
            this.Name = "Fibu_Report";
            this.TabText = "Fibu_Report";
            this.Text = "Fibu_Report";
            this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.Fibu_Report_KeyDown);
            this.tMain.ResumeLayout(false);
            this.tMain.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.c1PrintPreview1.PreviewPane)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.c1PrintPreview1)).EndInit();
            this.c1PrintPreview1.ResumeLayout(false);
            this.c1PrintPreview1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.c1Report1)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion
    }
}
