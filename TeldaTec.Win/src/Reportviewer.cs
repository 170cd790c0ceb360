/*
 * Shows reports for invoices, delivery notes and other records in a docked window, and prints
 * them, saves them as PDF or mails them. The public Open methods load a named report definition
 * into c1Report1 from an XML file in a folder built from the rvs setting. They bind it to a
 * stored-procedure call, a SQL text or a DataTable and fill picture and text fields; most then
 * pass the document to the preview control or print it at once. They leave fields such as
 * reporttyp, Id, anummer, mail1An and mail1Betreff behind for the print, save, send and F-key
 * handlers, so a document must be opened before those run. OpenRechnungenb, OpenRechnungena,
 * OpenRechnungen and OpenRechnungen_monats also refresh qr.bmp and may mark the invoice and sign a
 * receipt; the first two also rebuild Fibu_Report1.xml. With the Saandern setting on, a webcam
 * preview lets a still image be stored against the delivery note.
 */
namespace TeldaTec.Win
{
    using AForge.Video;
    using AForge.Video.DirectShow;
    using TeldaTec.Logik;
    using System;
    using System.Collections.Generic;
    using System.Data;
    using System.Data.SqlClient;
    using System.Diagnostics;
    using System.Drawing;
    using System.IO;
    using System.Text;
    using System.Windows.Forms;
    using System.Xml;
    using C1.C1Report;
    using WeifenLuo.WinFormsUI.Docking;
    using ZXing;
    using ZXing.Common;

    public partial class Reportviewer : DockContent
    {
        /// <summary>
        /// Customer text built in OpenLieferschein: first name, name, street, postcode, town and
        /// three phone numbers, joined by spaces. Every Mail this viewer creates receives it, and
        /// it stays empty until OpenLieferschein has run.
        /// </summary>
        private string kundenDaten = "";
        /// <summary>
        /// Key of the open document. farbe, the status updates in cmdPrint_Click, the Mail
        /// constructor and the image store behind checkBox1 and F4 all read it. OpenLieferschein,
        /// OpenRechnungennurb, OpenRechnungena, OpenRechnungen and OpenRechnungen_monats set it;
        /// the other Open methods leave the earlier value, zero on a new viewer.
        /// </summary>
        private long Id;
        private string kameraName = "";
        private Point startPoint;
        private bool _mouseDown = false;

        private System.Data.SqlClient.SqlConnection conn = new SqlConnection();

        private Bitmap _image;

        /// <summary>
        /// Connection string given to the report data sources. The constructor fills it from the
        /// connd setting. OpenSepa, OpenLieferschein, OpenRechnungens, checkBox1_Click and the F4
        /// key replace it with the con setting behind an OLE DB provider prefix, and every other
        /// method that sets a ConnectionString takes whichever of the two is current.
        /// </summary>
        private string connString;
        /// <summary>
        /// Rows of the open document. OpenLieferschein and OpenRechnungen_monats read the number
        /// and date from its first row after binding it, so those calls need their query to return
        /// at least one row.
        /// </summary>
        private DataTable daten;
        /// <summary>
        /// Number chosen by getFileName from reporttyp and passed to the Mail constructor. cmdSend1
        /// calls getFileName before it creates a Mail; OpenRechnungen_monats creates its Mail
        /// before calling getFileName.
        /// </summary>
        private int mailsach;
        private double rechnungsbetrag;
        /// <summary>
        /// Document number that goes into the mail subject and the export file name.
        /// OpenLieferschein takes it from lNummer1 and OpenRechnungen_monats from rnummer.
        /// </summary>
        private string anummer;
        private DateTime datum;
        /// <summary>
        /// Passed to the Mail constructor in cmdSend1. For Mahnung reports it also picks which of
        /// four mail texts getmail1Body loads ("1" to "4"). foto writes the chosen camera's moniker
        /// string into this same field.
        /// </summary>
        private string hinweis;
        private DateTime ddatum;
        private bool sofortDrucken;
        /// <summary>
        /// Recipient for mail1. OpenLieferschein sets it only when the customer query returns
        /// exactly one row, and OpenRechnungen_monats reads it from the invoice's customer.
        /// </summary>
        private string mail1An;
        private string mail1Cc;
        /// <summary>
        /// Mail subject: "Lieferschein " or "Rechnung " followed by anummer.
        /// </summary>
        private string mail1Betreff;
        /// <summary>
        /// Kind of the open document. It picks the copy-count key in druckanzahlf, the status
        /// update in cmdPrint_Click, the file name in getFileName and the mail text in
        /// getmail1Body. farbe passes it as a number to Printrecht.
        /// </summary>
        private RvsTyp reporttyp;
        private string Print;
        /// <summary>
        /// Number that cmdPrint_Click sets from reporttyp and that the Mail constructor receives;
        /// it stays zero until cmdPrint_Click has run.
        /// </summary>
        private int art = 0;
        private string dateiname = "";
        private string zusatzDaten = "";
        private int statusid = 0;
        /// <summary>
        /// Contact name read by OpenLieferschein and umwandelntext. While it has its initial empty
        /// value, OpenLieferschein looks the customer up by KundenId, and umwandelntext takes the
        /// salutation from between the tildes of the mail template.
        /// </summary>
        private string ansprechpartner = "";
        /// <summary>
        /// Mail window reused across sends. cmdSend1 and OpenRechnungen_monats build a new one only
        /// when it is null or disposed.
        /// </summary>
        private Mail mail1 = null;

        #region Felder Kamera

        private AForge.Vision.Motion.MotionDetector detector = new AForge.Vision.Motion.MotionDetector(
            new AForge.Vision.Motion.TwoFramesDifferenceDetector(),
            new AForge.Vision.Motion.MotionAreaHighlighting());

        private int motionDetectionType = 1;
        private int motionProcessingType = 1;

        private const int statLength = 15;
        private int statIndex = 0;
        private int statReady = 0;
        private int[] statCount = new int[statLength];
        private int flash = 0;

        private float motionAlarmLevel = 0.015f;
        private List<float> motionHistory = new List<float>();
        private int detectedObjectsCount = -1;

        private AForge.Video.IVideoSource videoSource = null;

        /// <summary>
        /// Video input devices found by foto. button2_Click indexes this list, so foto has to run
        /// first or the field is still null.
        /// </summary>
        private FilterInfoCollection CaptureDevice;
        /// <summary>
        /// Current capture device. foto and button2_Click each create and start a new one with
        /// FinalFrame_NewFrame attached; checkBox1_Click, F4 and FormClosed stop it if it is
        /// running.
        /// </summary>
        private VideoCaptureDevice FinalFrame;

        #endregion Felder Kamera

        /// <summary>
        /// InitializeComponent creates the designer controls, so it must run before anything
        /// touches them. connString starts from the connd setting, and some Open methods replace it
        /// later.
        /// </summary>
        public Reportviewer()
        {
            InitializeComponent();
            connString = Properties.Settings.Default.connd;
        }

        public void webst()
        {
        }

        /// <summary>
        /// Shows a report from the caller's DataTable. It loads the named report from Op.xml,
        /// writes the period text into Field18, binds the table as Recordset and passes the
        /// document to the preview. The printer name goes to dlgPrint and to the Print field.
        /// </summary>
        public void OpenRchef(DataTable table, string printer, string report, string zeitraum)
        {

            Print = printer;
            string bb = @"c://Alrevan//Temp" + Properties.Settings.Default.rvs + @"//Op.xml";

            dlgPrint.PrinterSettings.PrinterName = printer;

            // bb is already a rooted path, so Path.Combine returns it unchanged and the file
            // loaded is Op.xml itself.
            this.c1Report1.Load(Path.Combine(@"c://Alrevan//Temp" + Properties.Settings.Default.rvs, bb), report);
            c1Report1.Fields["Field18"].Text = zeitraum;
            c1Report1.DataSource.Recordset = table;

            c1PrintPreviewControl1.Document = this.c1Report1.Document;

            c1PrintPreviewControl1.Enabled = true;

            c1PrintPreviewControl1.Refresh();

            c1PrintPreviewControl1.Show();


        }

        /// <summary>
        /// Shows report Elba_sepa_lastschrift for one customer, selected by id straight from the
        /// Kunden table through SQL text that the report runs itself.
        /// </summary>
        public void OpenSepa(long id, Boolean t)
        {

            // reporttyp is set to Lieferschein, so highlighting, copy count and file names follow
            // the delivery-note paths. id is a customer's, so it is not kept as the document's Id,
            // which printing marks as a printed delivery note.
            reporttyp = RvsTyp.Lieferschein;
            Application.DoEvents();
            this.conn.ConnectionString = Properties.Settings.Default.con;
            string verb1 = Properties.Settings.Default.con;
            connString = "Provider=SQLOLEDB.1;" + verb1;
            string path = @"c://Alrevan//Temp" + Properties.Settings.Default.rvs + @"//Fibu_Report.xml";

            c1Report1.Load(path, "Elba_sepa_lastschrift");
            // The isnull around ' '+vorname drops the space when there is no first name: with
            // Titel and vorname NULL and Name1 "X", name is "X", and with vorname "Y" it is "X Y".
            // A NULL in Name1, Strasse, Plz or Ort makes the whole combined column NULL.
            string ss1 = "SELECT id, isnull([Titel],'') +[Name1]+ isnull(' '+vorname,'') as name  ,[Strasse] +' '+ [Plz] +' '+ [Ort] as ort,  [IBAN],kundennummer" +
                " " + "  FROM   [rvs_Tormetra].[dbo].[Kunden]  where id = " + id + "";

            c1Report1.DataSource.RecordSource = ss1;
            c1Report1.DataSource.ConnectionString = connString;
            // farbe reads the Id field, which this method leaves as it was. The button colour
            // therefore follows Printrecht for the previous Id (zero on a new viewer) with the
            // Lieferschein type.
            farbe();
            c1PrintPreviewControl1.Document = this.c1Report1.Document;
            c1PrintPreviewControl1.Enabled = true;
            c1PrintPreviewControl1.Refresh();
            c1PrintPreviewControl1.Show();
        }

        /// <summary>
        /// Shows delivery note id and prepares the mail fields for it. LieferscheinSelectPrintById
        /// fills daten, the settings supply the header and footer pictures, and the stored
        /// signature of type 2 goes into Fieldunter1. Afterwards the customer row gives the
        /// recipient and kundenDaten, and the first data row gives the number for the subject.
        /// </summary>
        public void OpenLieferschein(long id, Boolean t)
        {
            reporttyp = RvsTyp.Lieferschein;
            Application.DoEvents();
            this.conn.ConnectionString = Properties.Settings.Default.con;
            string verb1 = Properties.Settings.Default.con;
            connString = "Provider=SQLOLEDB.1;" + verb1;
            string path = @"c://Alrevan//Temp" + Properties.Settings.Default.rvs + @"//Fibu_Report.xml";

            c1Report1.Load(path, "Lieferschein");
            // The rows are fetched here and bound as Recordset rather than RecordSource, so daten
            // can be read further down.
            daten = TeldaTec.Logik.DBAccess.Abfragetable(" LieferscheinSelectPrintById " + id);
            c1Report1.DataSource.Recordset = daten;
            c1Report1.DataSource.ConnectionString = connString;
            // Id and reporttyp must both be set before farbe runs, because farbe passes both to
            // Printrecht.
            Id = id;
            farbe();
            string verb;
            // Field3 and Field4 get pictures only when StReportImagename and StReportFImagename
            // load, and the file names are resolved inside the report folder. The same pair of
            // lookups recurs in most Open methods.
            if (Einstellungen.Instance.Laden("StReportImagename", out verb))
            {
                string fileoss = Path.Combine(@"c://Alrevan//Temp" + Properties.Settings.Default.rvs, verb);
                c1Report1.Fields["Field3"].Picture = fileoss;
            }
            if (Einstellungen.Instance.Laden("StReportFImagename", out verb))
            {
                string fileossf = Path.Combine(@"c://Alrevan//Temp" + Properties.Settings.Default.rvs, verb);
                c1Report1.Fields["Field4"].Picture = fileossf;
            }

            // If no signature is stored, SaveData returns false and removes the file. Fieldunter1
            // then keeps whatever picture the loaded definition gave it.
            byte[] Data = DBAccess.lieferimagesave(id, 2);
            if (SaveData(Path.Combine(@"c://Alrevan//Temp" + Properties.Settings.Default.rvs, "UnterschriftLW1.png"), Data))
                c1Report1.Fields["Fieldunter1"].Picture = Path.Combine(@"c://Alrevan//Temp" + Properties.Settings.Default.rvs, "UnterschriftLW1.png");
            c1PrintPreviewControl1.Document = this.c1Report1.Document;

            c1PrintPreviewControl1.Enabled = true;

            c1PrintPreviewControl1.Refresh();

            c1PrintPreviewControl1.Show();

            DataTable kunde = null;
            // A contact of three spaces counts as empty. With no contact, the customer is read
            // through the KundenId of the first data row, which throws if the procedure returned
            // no rows.
            if (ansprechpartner != "" & ansprechpartner != "   ")
                kunde = DBAccess.AnsprechpartnerSelectByIdA(id, 3);
            else
                kunde = TeldaTec.Logik.DBAccess.KundenSelectById(Convert.ToInt64(daten.Rows[0]["KundenId"]), Convert.ToInt16(reporttyp));


            if (kunde != null)
            {
                // The recipient is taken only from a single-row result, so with several rows
                // mail1An keeps its previous value. kundenDaten below still uses the first row of
                // any non-empty result.
                if (kunde.Rows.Count == 1)
                {
                    mail1An = kunde.Rows[0]["Email1"].ToString();
                }
            }

            if (kunde != null && kunde.Rows.Count > 0)
                kundenDaten = Convert.ToString(kunde.Rows[0]["Vorname"]) + " " + Convert.ToString(kunde.Rows[0]["Name1"]) + " " + Convert.ToString(kunde.Rows[0]["Strasse"]) + " " + Convert.ToString(kunde.Rows[0]["Plz"]) + " " + Convert.ToString(kunde.Rows[0]["Ort"]) + " " + Convert.ToString(kunde.Rows[0]["Telefon1"]) + " " + Convert.ToString(kunde.Rows[0]["Telefon2"]) + " " + Convert.ToString(kunde.Rows[0]["Telefon3"]);
            // lNummer1 also becomes the suffix of the export file name that getFileName builds.
            anummer = Convert.ToString(daten.Rows[0]["lNummer1"]);
            datum = Convert.ToDateTime(daten.Rows[0]["Datum"]);
            mail1Betreff = "Lieferschein " + anummer;
        }

        /// <summary>
        /// Shows invoice id with report St_Rechnung and lets the report run
        /// RechnungenSelectPrintByIde itself through RecordSource. It sets neither Id nor
        /// reporttyp, and the second parameter is not read.
        /// </summary>
        public void OpenRechnungens(long id, Boolean t)
        {
            Application.DoEvents();
            this.conn.ConnectionString = Properties.Settings.Default.con;
            string verb1 = Properties.Settings.Default.con;
            connString = "Provider=SQLOLEDB.1;" + verb1;
            string path = @"c://Alrevan//Temp" + Properties.Settings.Default.rvs + @"//Fibu_Report.xml";

            c1Report1.Load(path, "St_Rechnung");

            c1Report1.DataSource.RecordSource = " RechnungenSelectPrintByIde (" + id + ")";

            c1Report1.DataSource.ConnectionString = connString;

            string verb;
            if (Einstellungen.Instance.Laden("StReportImagename", out verb))
            {
                string fileoss = Path.Combine(@"c://Alrevan//Temp" + Properties.Settings.Default.rvs, verb);
                c1Report1.Fields["Field3"].Picture = fileoss;
            }
            if (Einstellungen.Instance.Laden("StReportFImagename", out verb))
            {
                string fileoss = Path.Combine(@"c://Alrevan//Temp" + Properties.Settings.Default.rvs, verb);
                c1Report1.Fields["Field4"].Picture = fileoss;
            }

            c1PrintPreviewControl1.Document = this.c1Report1.Document;

            c1PrintPreviewControl1.Enabled = true;

            c1PrintPreviewControl1.Refresh();

            c1PrintPreviewControl1.Show();
        }

        public void OpenRechnungenw(long id, Boolean m)
        {
        }

        /// <summary>
        /// Renders the summary report Bericht_Brivevia for one month. For invoices with StatusId
        /// above 3, it sums quantity, price and total per line text and mwstsatz, and per Diagnose
        /// where selected. The result is rendered into c1Report1 but not passed to the preview
        /// here.
        /// </summary>
        public void OpenMonatb(string datum, int art, int kassanr)
        {
            string rv = "";

            // datum is read by position, as in a dd.MM.yyyy text: characters 6 to 9 give the year
            // and 3 and 4 the month. A shorter text throws. A non-numeric part leaves zero through
            // TryParse, and the query then matches no invoice.
            string jahr = datum.Substring(6, 4);
            string monat = datum.Substring(3, 2);
            int jahrZahl, monatZahl;
            int.TryParse(jahr, out jahrZahl);
            int.TryParse(monat, out monatZahl);
            c1Report1.Load(Path.Combine(@"c://Alrevan//Temp" + Properties.Settings.Default.rvs, "Fibu_Report.xml"), "Bericht_Brivevia");
            // kassanr 0 means no filter; any other value adds an equality test on the kassa column
            // to the queries that append KassaS.
            string KassaS = " ";
            if (kassanr != 0)
            {
                KassaS = " and kassa = " + kassanr;
            }
            // With the Grosstiere setting the KassaS filter applies and art is ignored. Otherwise
            // art 1 groups by Diagnose without the kassa filter, art 2 blanks Diagnose and always
            // filters kassa 1, and any other art leaves the definition's own RecordSource. The
            // parameter art hides the field of the same name.
            if (Properties.Settings.Default.Grosstiere)
            {

                c1Report1.DataSource.RecordSource = " SELECT " +
                  "   re.Text" +
                   " ,sum([Menge]) as menge" +
                    "      ,sum([Preis]) as preis " +
                    "     ,sum([Summe]) as summe,re.mwstsatz,re.Diagnose" +
                    " FROM Rechnungen r left outer join [RechnungenDetails] re on re.rechnungid = r.id " +
                    " left outer join Artikel a on a.Id = re.ArtikelNr " +
                    "   where " +
                    "  Year(r.datum) =" + jahrZahl + " and month(r.datum) =" + monatZahl + "  and StatusId > 3 and re.TEXT is not null " + KassaS +
                    "   group by re.text,re.Diagnose,re.mwstsatz ";
            }
            else
            {
                if (art == 1)
                    c1Report1.DataSource.RecordSource = " SELECT " +
                   "   re.Text" +
                    " ,sum([Menge]) as menge" +
                     "      ,sum([Preis]) as preis " +
                     "     ,sum([Summe]) as summe,re.mwstsatz,Diagnose" +
                     " FROM Rechnungen r left outer join [RechnungenDetails] re on re.rechnungid = r.id " +
                     " left outer join Artikel a on a.Id = re.ArtikelNr " +
                     "   where " +
                     "  Year(r.datum) =" + jahrZahl + " and month(r.datum) =" + monatZahl + "  and StatusId > 3 and re.TEXT is not null " +
                     "   group by re.text,Diagnose,re.mwstsatz";
                if (art == 2)
                    c1Report1.DataSource.RecordSource = "   SELECT " +
                   "   re.Text" +
                    " ,sum([Menge]) as menge" +
                     "      ,sum([Preis]) as preis " +
                     "     ,sum([Summe]) as summe,re.mwstsatz, ''     as Diagnose" +
                     " FROM Rechnungen r left outer join [RechnungenDetails] re on re.rechnungid = r.id " +
                     " left outer join Artikel a on a.Id = re.ArtikelNr " +
                     "   where " +
                     "  Year(r.datum) =" + jahrZahl + " and month(r.datum) =" + monatZahl + "  and StatusId > 3 and re.TEXT is not null " +
                     "  and kassa = 1   " +
                     "   group by re.text,re.mwstsatz  ";
            }
            // No connection string is built here. The data source gets whatever connString holds:
            // the connd setting, unless an earlier call on this viewer replaced it.
            c1Report1.DataSource.ConnectionString = connString;
            int a1 = System.Convert.ToInt32(Properties.Settings.Default.Sa);
            // The header text is the setting whose key is the number AngeboteStandard returns for
            // 95 and the Sa setting.
            long IAngeboteStamm = DBAccess.AngeboteStandard(95, a1);
            Einstellungen.Instance.Laden(IAngeboteStamm.ToString(), out rv);

            // The header is split at carriage returns. The first line goes to Field4, and each
            // later line, trimmed of the line feed left by the split, is appended to Field3 with a
            // new line. For "A\r\nB\r\nC", Field4 becomes "A" and Field3 "B\r\nC\r\n".
            string[] de = rv.Split('\r');
            c1Report1.Fields["Field3"].Text = "";
            int i = 0;
            foreach (string n in de)
            {
                if (i == 0)
                    c1Report1.Fields["Field4"].Text = n.Trim();
                else
                    c1Report1.Fields["Field3"].Text = c1Report1.Fields["Field3"].Text + n.Trim() + Environment.NewLine;

                i++;
            }
            c1Report1.Fields["titleLbl2"].Text = " von Monat " + monat + " Jahr " + jahr;
            string w = "";
            if (kassanr > 1)
                w = kassanr.ToString();
            Einstellungen.Instance.Laden(w.ToString(), out rv);
            c1Report1.Render();



        }

        /// <summary>
        /// Yearly form of OpenMonatb. It uses the same report and query shape without the month
        /// condition, always groups by Diagnose, filters by kassanr when it is not 0, and titles
        /// the report Jahresauswertung. datum needs at least ten characters, and characters 6 to 9
        /// are the year.
        /// </summary>
        public void Openjahresb(string datum, int art, int kassanr)
        {
            string KassaS = " ";
            if (kassanr != 0)
            {
                KassaS = " and kassa = " + kassanr;
            }
            string rv = "";

            string jahr = datum.Substring(6, 4);
            int jahrZahl;
            int.TryParse(jahr, out jahrZahl);
            c1Report1.Load(Path.Combine(@"c://Alrevan//Temp" + Properties.Settings.Default.rvs, "Fibu_Report.xml"), "Bericht_Brivevia");

            c1Report1.DataSource.RecordSource = " SELECT " +
              "   re.Text" +
               " ,sum([Menge]) as menge" +
                "      ,sum([Preis]) as preis " +
                "     ,sum([Summe]) as summe,re.mwstsatz,Diagnose" +
                " FROM Rechnungen r left outer join [RechnungenDetails] re on re.rechnungid = r.id " +
                " left outer join Artikel a on a.Id = re.ArtikelNr " +
                "   where " +
                "  Year(r.datum) =" + jahrZahl + "   and StatusId > 3 and re.TEXT is not null " + KassaS +
                "   group by re.text,Diagnose,re.mwstsatz ";
            c1Report1.DataSource.ConnectionString = connString;
            int a1 = System.Convert.ToInt32(Properties.Settings.Default.Sa);
            long IAngeboteStamm = DBAccess.AngeboteStandard(95, a1);
            Einstellungen.Instance.Laden(IAngeboteStamm.ToString(), out rv);

            string[] de = rv.Split('\r');
            c1Report1.Fields["Field3"].Text = "";
            int i = 0;
            foreach (string n in de)
            {
                if (i == 0)
                    c1Report1.Fields["Field4"].Text = n.Trim();
                else
                    c1Report1.Fields["Field3"].Text = c1Report1.Fields["Field3"].Text + n.Trim() + Environment.NewLine;
                i++;
            }
            c1Report1.Fields["titleLbl1"].Text = "Jahresauswertung ";
            c1Report1.Fields["titleLbl2"].Text = " von   Jahr " + jahr;
            string w = "";
            if (kassanr > 1)
                w = kassanr.ToString();
            Einstellungen.Instance.Laden(w.ToString(), out rv);
            c1Report1.Render();



        }

        /// <summary>
        /// Shows the besamung report for invoice Id and makes it the current document by setting
        /// Id, reporttyp Rechnung, statusid and sofortDrucken. The signature field comes either
        /// from the database or from a local Unterschrift.png, which is then stored in the
        /// database.
        /// </summary>
        public void OpenRechnungennurb(long Id, Boolean m, int st, string printer, Boolean nach)
        {
            statusid = st;
            reporttyp = RvsTyp.Rechnung;
            this.Id = Id;
            this.sofortDrucken = m;

            Application.DoEvents();
            string path = @"c://Alrevan//Temp" + Properties.Settings.Default.rvs + @"//Fibu_Report.xml";
            c1Report1.Load(path, "besamung");

            c1Report1.DataSource.RecordSource = " RechnungenbelegungSelectPrintById (" + Id + ") ";

            string path1 = Path.Combine(@"c://Alrevan//Temp" + Properties.Settings.Default.rvs, "Unterschrift.png");
            // With nach, image type 3 of Id is written to Unterschrift1.png and Fieldunter1 points
            // at that file.
            if (nach)
            {
                byte[] Data = DBAccess.auftragimagesave(Id, 3);
                SaveData(Path.Combine(@"c://Alrevan//Temp" + Properties.Settings.Default.rvs, "Unterschrift1.png"), Data);

                string file3 = Path.Combine(@"c://Alrevan//Temp" + Properties.Settings.Default.rvs, "Unterschrift1.png");

                c1Report1.Fields["Fieldunter1"].Picture = file3;
            }
            else
            {
                // Without nach, a local Unterschrift.png, when present, is shown and its bytes are
                // stored as image type 2 of Id. Any read or store error is ignored, and the
                // picture stays set.
                if (File.Exists(path1))
                {
                    try
                    {
                        string file3 = Path.Combine(@"c://Alrevan//Temp" + Properties.Settings.Default.rvs, "Unterschrift.png");
                        c1Report1.Fields["Fieldunter1"].Picture = file3;
                        FileInfo fileInfo = new FileInfo(file3);
                        long FileSize = fileInfo.Length;
                        FileStream fileStream3 =
                          new FileStream(file3, FileMode.Open, FileAccess.Read);

                        BinaryReader binaryReader =
                          new BinaryReader(fileStream3);

                        byte[] data = binaryReader.ReadBytes((int)FileSize);
                        binaryReader.Close();
                        DBAccess.auftragimagea(Id, data, 2);

                    }
                    catch (Exception)
                    {

                    }
                }

            }

            daten = (DataTable)c1Report1.DataSource.Recordset;



            c1Report1.DataSource.ConnectionString = connString;

            c1PrintPreviewControl1.Document = this.c1Report1.Document;

            c1PrintPreviewControl1.Enabled = true;

            c1PrintPreviewControl1.Refresh();

            c1PrintPreviewControl1.Show();
        }

        /// <summary>
        /// Returns text encoded as a QR code of width by height pixels with Margin 0. The invoice
        /// methods call it with 150 by 150 for a non-blank Aufbereitet value.
        /// </summary>
        public System.Drawing.Bitmap GenerateQR(int width, int height, string text)
        {
            var Writer = new BarcodeWriter();
            EncodingOptions Options = new EncodingOptions
            {
                Width = width,
                Height = height,
                Margin = 0
            };
            Writer.Options = Options;
            Writer.Format = BarcodeFormat.QR_CODE;

            // Wrapping the writer's result in new Bitmap gives the caller a bitmap of its own to
            // return.
            Bitmap QrBitMap = new Bitmap(Writer.Write(text));

            return QrBitMap;
        }

        /// <summary>
        /// Shows or prints invoice Id with St_Rechnung_besamung. It first refreshes qr.bmp, then
        /// writes Fibu_Report1.xml holding an edited besamung2 and an unchanged
        /// St_Rechnung_besamung, and loads the latter from that file. The parameter Id hides the
        /// field, so the field keeps its earlier value.
        /// </summary>
        public void OpenRechnungenb(long Id, Boolean m, int st, string printer,long idd)
        {
            // A blank 10 by 10 bitmap is the default. When no receipt code applies, qr.bmp is
            // overwritten with this empty image, so Field778 does not show an earlier invoice's
            // code.
            System.Drawing.Bitmap qrjpgjdf = new System.Drawing.Bitmap(10, 10);
            string path22 = @"c://Alrevan//Temp" + Properties.Settings.Default.rvs + @"//qr.bmp";
            bool re = false;
            bool re56 = false;
            if (Einstellungen.Instance.Laden("Registrierkasse", out re))
                re56 = re;

            // ds1 is compared with "1". The query yields 1 when ArtId is 1, 4 or 5 and the invoice
            // id is not below the highest Rechnungid paid with Zahlungsart 'Startbeleg'. With no
            // such row the comparison is unknown and the result is 0.
            string ds1 = DBAccess.SQLExstring(" "+
                
                " select case when  (ArtId = 1  " +
                " or ArtId = 4 or ArtId = 5 ) " +
                "  and Rechnungen.Id >= (select MAX(Rechnungid) from Bezahlt  where Zahlungsart='Startbeleg') " +
                " then 1 else 0 end " +
                " from " +
                " Rechnungen  " +
                " left outer join " +
                " Zahlungsbedingungen z" +
                " on " +
                " z.Id = ZahlungsbedingungId" +
                "  " +
                "left outer join Bezahlt b on b.rechnungid = Rechnungen .id " +
                "  where  Rechnungen.id = " + Id + "");
            // The receipt logic runs only when the Registrierkasse setting loads as true and ds1
            // is "1". kassa_AuswertungDEB must then return at least one row, because the code
            // reads Rows[0].
            if (re56 && ds1 == "1")
            {
                string rehn_artbez;

                DataTable dvdfb = TeldaTec.Logik.DBAccess.Abfragetable("[dbo].[kassa_AuswertungDEB]"+Id);
                rehn_artbez = (dvdfb.Rows[0]["belegnr"]).ToString();
                long belegnr;
                long.TryParse(rehn_artbez, out belegnr);
                // The blank image is saved before the branch, so qr.bmp is already replaced even
                // if Beleg or GenerateQR throws later.
                qrjpgjdf.Save(path22);
                // An empty Aufbereitet (Convert.ToString turns a database NULL into an empty
                // string) starts the signing. The invoice gets status 5 and its Bezahlt rows get
                // belegnr, which is 0 if the column did not parse. A Beleg is then built from the
                // four mwstb amounts, rnummer/belegnr and the other columns, and the bitmap from
                // Signieren becomes the code.
                if (Convert.ToString(dvdfb.Rows[0]["Aufbereitet"]) == "")
                {
                    DBAccess.StatusSp("Update Rechnungen set statusid = 5 where id =" + Id);
                    DBAccess.StatusSp("Update bezahlt set belegnr =" + belegnr + " where Rechnungid =" + Id);
                    Beleg Bonausdrucken = new Beleg(Convert.ToDouble(dvdfb.Rows[0]["mwstb20"]), Convert.ToDouble(dvdfb.Rows[0]["mwstb10"]), Convert.ToDouble(dvdfb.Rows[0]["mwstb13"]), Convert.ToDouble(dvdfb.Rows[0]["mwstb00"]), 0, Convert.ToString(dvdfb.Rows[0]["rnummer"]) + "/" + rehn_artbez, Convert.ToString(dvdfb.Rows[0]["Datum"]), Convert.ToString(dvdfb.Rows[0]["kid"]), Id, Convert.ToString(dvdfb.Rows[0]["hh"]), Convert.ToString(dvdfb.Rows[0]["DEPid"]));
                    qrjpgjdf = Bonausdrucken.Signieren();
                }
                else
                {
                    // A value other than a single space is encoded as a 150 by 150 QR code; a
                    // single space keeps the blank image.
                    if (Convert.ToString(dvdfb.Rows[0]["Aufbereitet"]) != " ")
                        qrjpgjdf = GenerateQR(150, 150, Convert.ToString(dvdfb.Rows[0]["Aufbereitet"]));
                }
            }
            qrjpgjdf.Save(path22);

            // c1Report2 only serves to copy definitions into Fibu_Report1.xml and is never
            // rendered.
            C1.C1Report.C1Report c1Report2 = new C1.C1Report.C1Report();
            string path1 = @"c://Alrevan//Temp" + Properties.Settings.Default.rvs + @"//Fibu_Report1.xml";
            // The combined file is rebuilt on every call. File.Delete does nothing when the file
            // is missing.
            File.Delete(path1);
            string path = @"c://Alrevan//Temp" + Properties.Settings.Default.rvs + @"//Fibu_Report.xml";

            c1Report2.Load(path, "besamung2");
            c1Report2.ReportName = "besamung2";
            string st3 = " RechnungenbelegungSelectPrintById (" + Id + ") ";
            c1Report2.DataSource.RecordSource = st3;
            c1Report2.DataSource.ConnectionString = connString;

            // The writer puts every Save output under one Reports root in UTF-16, so
            // c1Report1.Load below can pick St_Rechnung_besamung out of the file by name.
            XmlTextWriter writer = new XmlTextWriter(path1, Encoding.Unicode);
            writer.Formatting = Formatting.Indented;
            writer.Indentation = 2;
            writer.WriteStartDocument();
            writer.WriteStartElement("Reports");

            // With printer "1", the stored signature is written to Unterschrift1.png, and
            // Fieldunter1 of besamung2 points at it before the definition is saved into the file.
            if (printer == "1")
            {
                byte[] Data = DBAccess.auftragimagesave(Id, 1);
                if (SaveData(Path.Combine(@"c://Alrevan//Temp" + Properties.Settings.Default.rvs, "Unterschrift1.png"), Data))
                    c1Report2.Fields["Fieldunter1"].Picture = Path.Combine(@"c://Alrevan//Temp" + Properties.Settings.Default.rvs, "Unterschrift1.png");
            }

            // besamung2 is saved with its new data source and picture before the second Load
            // replaces the definition held in c1Report2.
            c1Report2.Save(writer);

            c1Report2.Load(path, "St_Rechnung_besamung");
            c1Report2.ReportName = "St_Rechnung_besamung";
            c1Report2.Save(writer);

            writer.WriteEndElement();
            writer.Close();

            // path1 is rooted, so Path.Combine yields path1 and the report comes from the freshly
            // written file, not from Fibu_Report.xml.
            c1Report1.Load(Path.Combine(@"c://Alrevan//Temp" + Properties.Settings.Default.rvs, path1), "St_Rechnung_besamung");
            c1Report1.DataSource.RecordSource = "RechnungensammelSelectPrintByIde  (" + Id + ",1,1,0,1)";
            c1Report1.DataSource.ConnectionString = connString;

            string verb;
            if (Einstellungen.Instance.Laden("StReportImagename", out verb))
            {
                string fileoss = Path.Combine(@"c://Alrevan//Temp" + Properties.Settings.Default.rvs, verb);
                c1Report1.Fields["Field3"].Picture = fileoss;
            }
            if (Einstellungen.Instance.Laden("StReportFImagename", out verb))
            {
                string fileoss = Path.Combine(@"c://Alrevan//Temp" + Properties.Settings.Default.rvs, verb);
                c1Report1.Fields["Field4"].Picture = fileoss;
            }

            string path321 = Path.Combine(@"c://Alrevan//Temp" + Properties.Settings.Default.rvs, "qr.bmp");
            c1Report1.Fields["Field778"].Picture = path321;

            // With m, the report is rendered and sent straight to the printer as one copy, on
            // printer when that text is not empty. Otherwise the document goes to the preview and
            // printing is left to the user.
            if (m)
            {
                c1Report1.Render();
                // The PrintPreviewDialog is never shown. It only supplies a PrintPreviewControl
                // whose Document, the report's print document, is printed directly. The other
                // print paths in this class use the same pattern.
                PrintPreviewDialog printPreview = new PrintPreviewDialog();
                printPreview.Document = c1Report1.Document;
                printPreview.PrintPreviewControl.Zoom = 1D;
                printPreview.PrintPreviewControl.AutoZoom = false;
                printPreview.WindowState = FormWindowState.Maximized;
                printPreview.PrintPreviewControl.Document.PrinterSettings.Copies = 1;
                if (printer != "")
                    printPreview.PrintPreviewControl.Document.PrinterSettings.PrinterName = printer;
                printPreview.PrintPreviewControl.Document.Print();
            }
            else
            {
                c1PrintPreviewControl1.Document = this.c1Report1.Document;
                c1PrintPreviewControl1.Enabled = true;
                c1PrintPreviewControl1.Refresh();
                c1PrintPreviewControl1.Show();
            }
        }



        /// <summary>
        /// Writes Data to FileName and reports success. Any exception, including one from a null
        /// Data (no signature stored), yields false instead of propagating, and the file is removed,
        /// so a report does not show one written earlier.
        /// </summary>
        protected bool SaveData(string FileName, byte[] Data)
        {
            BinaryWriter Writer = null;

            try
            {
                Writer = new BinaryWriter(System.IO.File.OpenWrite(FileName));

                Writer.Write(Data);

                Writer.Flush();

                Writer.Close();
            }
            catch (Exception)
            {
                // The writer is closed first because an open handle would keep Windows from
                // deleting the file.
                if (Writer != null) Writer.Close();
                if (File.Exists(FileName)) File.Delete(FileName);
                return false;
            }
            return (true);
        }

        /// <summary>
        /// Shows or prints invoice id and makes it the current Id. It refreshes qr.bmp as
        /// OpenRechnungenb does, picks a layout by whether the invoice has lines with abgabe 0,
        /// fills the header, footer and signature pictures, and then prints or previews. idd keys
        /// the returned-article query and the signature images.
        /// </summary>
        public void OpenRechnungena(long id, Boolean m, int st, string printer, long idd)
        {
            C1.C1Report.C1Report c1Report2 = new C1.C1Report.C1Report();
            Id = id;
            double mwst20 = 0;
            double mwst10 = 0;
            System.Drawing.Bitmap qrjpgjdf = new System.Drawing.Bitmap(10, 10);
            string path22 = @"c://Alrevan//Temp" + Properties.Settings.Default.rvs + @"//qr.bmp";
            bool re = false;
            bool re56 = false;
            if (Einstellungen.Instance.Laden("Registrierkasse", out re))
                re56 = re;

            string ds1 = DBAccess.SQLExstring(" " +

                " select case when  (ArtId = 1  " +
                " or ArtId = 4 or ArtId = 5 ) " +
                "  and Rechnungen.Id >= (select MAX(Rechnungid) from Bezahlt  where Zahlungsart='Startbeleg') " +
                " then 1 else 0 end " +
                " from " +
                " Rechnungen  " +
                " left outer join " +
                " Zahlungsbedingungen z" +
                " on " +
                " z.Id = ZahlungsbedingungId" +
                "  " +
                "left outer join Bezahlt b on b.rechnungid = Rechnungen .id " +
                "  where  Rechnungen.id = " + Id + "");


            // The kassa_AuswertungDEB row is read outside the receipt condition, so this method
            // needs the procedure to return a row for every invoice.
            DataTable dvdfb = TeldaTec.Logik.DBAccess.Abfragetable("[dbo].[kassa_AuswertungDEB]"+Id);
            // mwst20 is the sum of the four mwstb amounts; Field52 shows it in the St_Rechnung 1
            // layout.
            mwst20 = Convert.ToDouble(dvdfb.Rows[0]["mwstb20"]) +
               Convert.ToDouble(dvdfb.Rows[0]["mwstb10"]) +
                Convert.ToDouble(dvdfb.Rows[0]["mwstb13"]) +
               Convert.ToDouble(dvdfb.Rows[0]["mwstb00"]);
            // mwst10 adds mwstb20/6, mwstb10/11 and mwstb13/1.13*0.13 and leaves mwstb00 out. For
            // 120, 110 and 113 that is 20 + 10 + 13 = 43, since 120/6 equals 120/1.2*0.2 and
            // 110/11 equals 110/1.1*0.1.
            mwst10 = Convert.ToDouble(dvdfb.Rows[0]["mwstb20"]) / 6 + Convert.ToDouble(dvdfb.Rows[0]["mwstb10"]) / 11 + Convert.ToDouble(dvdfb.Rows[0]["mwstb13"]) / 1.13 * .13;

            double netto = 0;
            // netto divides the amounts by 1.2, 1.10 and 1.13 and adds mwstb00 unchanged. For 120,
            // 110, 113 and 5 this gives 100 + 100 + 100 + 5 = 305, so netto plus mwst10 equals
            // mwst20 (305 + 43 = 348).
            netto = (Convert.ToDouble(dvdfb.Rows[0]["mwstb20"])) / 1.2 +
            (Convert.ToDouble(dvdfb.Rows[0]["mwstb10"])) / 1.10 +
            (Convert.ToDouble(dvdfb.Rows[0]["mwstb13"])) / 1.13 + (Convert.ToDouble(dvdfb.Rows[0]["mwstb00"]));

            if (re56 && ds1 == "1")
            {



                string rehn_artbez;

                rehn_artbez = (dvdfb.Rows[0]["belegnr"]).ToString();
                long belegnr;
                long.TryParse(rehn_artbez, out belegnr);
                qrjpgjdf.Save(path22);
                if (Convert.ToString(dvdfb.Rows[0]["Aufbereitet"]) == "")
                {
                    DBAccess.StatusSp("Update Rechnungen set statusid = 5 where id =" + Id);
                    DBAccess.StatusSp("Update bezahlt set belegnr =" + belegnr + " where Rechnungid =" + Id);
                    Beleg Bonausdrucken = new Beleg(Convert.ToDouble(dvdfb.Rows[0]["mwstb20"]), Convert.ToDouble(dvdfb.Rows[0]["mwstb10"]), Convert.ToDouble(dvdfb.Rows[0]["mwstb13"]), Convert.ToDouble(dvdfb.Rows[0]["mwstb00"]), 0, Convert.ToString(dvdfb.Rows[0]["rnummer"]) + "/" + rehn_artbez, Convert.ToString(dvdfb.Rows[0]["Datum"]), Convert.ToString(dvdfb.Rows[0]["kid"]), Id, Convert.ToString(dvdfb.Rows[0]["hh"]), Convert.ToString(dvdfb.Rows[0]["DEPid"]));
                    qrjpgjdf = Bonausdrucken.Signieren();
                }
                else
                {
                    if (Convert.ToString(dvdfb.Rows[0]["Aufbereitet"]) != " ")
                        qrjpgjdf = GenerateQR(150, 150, Convert.ToString(dvdfb.Rows[0]["Aufbereitet"]));
                }
            }
            qrjpgjdf.Save(path22);

            string ccdf;

            string path, path1;


            XmlTextWriter writer;




            // ccdf counts the invoice lines with abgabe 0, returned as text. "0" selects
            // St_Rechnung 2 straight from Fibu_Report.xml. Any other count builds Fibu_Report1.xml
            // around St_Rechnung 1.
            ccdf = TeldaTec.Logik.DBAccess.SQLExstring(" SELECT  isnull(count(*),0) FROM [Rechnungen] r left outer join [RechnungenDetails] re" +
                " on rechnungid = r.id   left outer join artikel on artikel.id = artikelnr where r.id = " + id+
                @"  and re.abgabe = 0 ");
            conn.Close();
            if (ccdf == "0")
            {

                path = @"c://Alrevan//Temp" + Properties.Settings.Default.rvs + @"//Fibu_Report.xml";

                c1Report1.Load(path, "St_Rechnung 2");

                c1Report1.DataSource.RecordSource = " RechnungensammelSelectPrintByIde  (" + id + ",1,0,1,1)";

                string st3;
                st3 = "SELECT r. [Auftragid]" +
            "   ,r. [Menge]" +
            "   ,[artikelnrr]" +
            "    ,[Auftragidr], artikel.Text,au.CreateDate " +
            "  FROM [dbo].[Artikel_Rueckname] r" +
                "  left outer join Artikel on " +
                "  Artikel.id = artikelnrr" +
                "  left outer join [dbo].[AuftraegeDetails] au on au.Id = r.Auftragid" +
                "   where Auftragidr = " + idd + "";
                // The Field79 subreport lists the returned articles from Artikel_Rueckname whose
                // Auftragidr is idd, with the article text and the creation date of the order
                // line.
                c1Report1.Fields["Field79"].Subreport.DataSource.RecordSource = st3;
                c1Report1.Fields["Field79"].Subreport.DataSource.ConnectionString = connString;

            }
            else
            {
                // Fibu_Report1.xml is rebuilt under one Reports root from three definitions of
                // Fibu_Report.xml. AAA and Rüchname get data sources here, and St_Rechnung 1 is
                // copied unchanged.
                path1 = @"c://Alrevan//Temp" + Properties.Settings.Default.rvs + @"//Fibu_Report1.xml";

                if (File.Exists(path1))
                { File.Delete(path1); }
                path = @"c://Alrevan//Temp" + Properties.Settings.Default.rvs + @"//Fibu_Report.xml";

                c1Report2.Load(path, "AAA");
                c1Report2.ReportName = "AAA";

                // AAA selects the invoice lines with abgabe 1. An Ohr starting with 040 is
                // rewritten as the KUR column of the ISO row matched by its first three characters
                // plus characters 6 to 14. The mwst labels and amounts for rates 10, 12, 13 and 20
                // count only on lines without SetId or on the line whose SetId equals its own Id.
                string st3 = "SELECT  datum " +

           " ,[Menge]" +
           " ,re.ChargenNr" +
            "  ,re.[ArtikelId]" +
            " ,re.[Text]" +
            " ,[Einheit]" +
            " ,[WM]" +
            " ,[WF]" +
      " ,[vdauer]" +
      " ,[vfre]" +
      " ,[vort]" +
      "  ,re.[Abgabe]" +
      " ,[Art]" +
      " ,case when gruppenb <> '  ' then '' when substring(Ohr,1,3) ='040' then iso.KUR+SUBSTRING(Ohr,6,9)" +
      "   else Ohr end as " +
      "  Ohr" +
      " ,[b]" +
      " ,re.[di]" +
      " ,re.[diagnose]" +
      " ,[nametier] " +
      " ,case when substring(Ohr,1,3) ='040' then iso.KUR+SUBSTRING(Ohr,6,9) " +
      "    else ohr end as " +
      "  Ohr, case when menge > 1 then gruppenb else '' end " +
      "  gruppenb" +
      " ,[b]" +
      " ,re.[di]" +
      " ,re.[diagnose]" +
      " ,[nametier]" +
      ",re.[MwStSatz]," +
      "        CASE   WHEN re.SetId IS NULL AND   re.MwStSatz = 10 THEN 'MWST 10% '     WHEN NOT re.SetId IS NULL AND re.SetId = re.Id AND   re.MwStSatz = 10 THEN 'MWST 10% '  END AS mwst10,  CASE  WHEN re.SetId IS NULL AND   re.MwStSatz = 12 THEN 'MWST 12% '    WHEN NOT re.SetId IS NULL AND re.SetId = re.Id AND   re.MwStSatz = 12 THEN 'MWST 12% '     END AS mwst12,  CASE    WHEN re.SetId IS NULL AND    re.MwStSatz = 13 THEN 'MWST 13% '  WHEN NOT re.SetId IS NULL AND re.SetId = re.Id AND     re.MwStSatz = 13 THEN 'MWST 13% '      END AS mwst13,  CASE  WHEN re.SetId IS NULL AND     re.MwStSatz = 20 THEN 'MWST 20% '    WHEN NOT re.SetId IS NULL AND re.SetId = re.Id AND     re.MwStSatz = 20 THEN 'MWST 20% '       END AS mwst20,  CASE    WHEN re.SetId IS NULL AND      re.MwStSatz = 10 THEN (re.summe * .1)     WHEN NOT re.SetId IS NULL AND     re.SetId = re.Id AND re.MwStSatz = 10 THEN (re.summe * .1)  END AS mwstb10,      CASE      WHEN re.SetId IS NULL AND re.MwStSatz = 12 THEN (re.summe * .12)      WHEN NOT re.SetId IS NULL AND      re.SetId = re.Id AND      re.MwStSatz = 12 THEN (re.summe * .12)    END AS mwstb12,       CASE     WHEN re.SetId IS NULL AND      re.MwStSatz = 13 THEN (re.summe * .13)   WHEN NOT re.SetId IS NULL AND      re.SetId = re.Id AND re.MwStSatz = 13 THEN (re.summe * .13)        END AS mwstb13,     CASE  WHEN re.SetId IS NULL AND re.MwStSatz = 20 THEN (re.summe * .2)    WHEN NOT re.SetId IS NULL AND re.SetId = re.Id AND     re.MwStSatz = 20 THEN (re.summe * .2)   END AS mwstb20" +
      ",[Preis]" +
           " ,[Summe] ,isnull(bio,0)" +
            " as bio,artikel.Kontierung as kontier " +
           " FROM [Rechnungen] r" +
           " left outer join [RechnungenDetails] re on Rechnungid = r.id  " +
           " left outer join artikel on artikel.id = artikelnr" +
           " left outer join kunden k on k.id = r.kundenid" +
           " left outer join ISO on iso.ISO2 = substring(Ohr,1,3)" +
           "  where r.id = " + Id + "  and re.abgabe = 1 ";

                c1Report2.DataSource.RecordSource = st3;
                c1Report2.DataSource.ConnectionString = connString;


                writer = new XmlTextWriter(path1, Encoding.Unicode);
                writer.Formatting = Formatting.Indented;
                writer.Indentation = 2;
                writer.WriteStartDocument();
                writer.WriteStartElement("Reports");

                // Each Save appends the definition currently loaded in c1Report2. The order of
                // Load, data-source change and Save therefore decides what the file holds.
                c1Report2.Save(writer);


                c1Report2.Load(path, "Rüchname");
                c1Report2.ReportName = "Rüchname";

                st3 = "SELECT r. [Auftragid]" +
                "   ,r. [Menge]" +
                "   ,[artikelnrr]" +
                "    ,[Auftragidr], artikel.Text, au.CreateDate " +
                "  FROM [dbo].[Artikel_Rueckname] r" +
                    "  left outer join Artikel on " +
                    "  Artikel.id = artikelnrr" +
                    "  left outer join [dbo].[AuftraegeDetails] au on au.Id = r.Auftragid" +
                    "   where Auftragidr = " + idd + "";
                c1Report2.DataSource.RecordSource = st3;
                c1Report2.DataSource.ConnectionString = connString;

                c1Report2.Save(writer);

                c1Report2.Load(path, "St_Rechnung 1");
                c1Report2.ReportName = "St_Rechnung 1";
                c1Report2.Save(writer);

                writer.WriteEndElement();
                writer.Close();

                // path1 is rooted, so this loads St_Rechnung 1 from the file just written, which
                // also holds the edited AAA and Rüchname definitions.
                c1Report1.Load(Path.Combine(@"c://Alrevan//Temp" + Properties.Settings.Default.rvs, path1), "St_Rechnung 1");
                c1Report1.DataSource.RecordSource = " RechnungensammelSelectPrintByIde  (" + Id + ",1,0,0,1)";

                // Only this layout gets the totals computed above; the "C" format renders them as
                // currency in the current culture.
                c1Report1.Fields["Field52"].Text = mwst20.ToString("C");
                c1Report1.Fields["Field70"].Text = netto.ToString("C");
                c1Report1.Fields["Field68"].Text = mwst10.ToString("C");
            }
            c1Report1.DataSource.ConnectionString = connString;

            string verb;
            if (Einstellungen.Instance.Laden("StReportImagename", out verb))
            {
                string fileoss = Path.Combine(@"c://Alrevan//Temp" + Properties.Settings.Default.rvs, verb);
                c1Report1.Fields["Field3"].Picture = fileoss;
            }
            if (Einstellungen.Instance.Laden("StReportFImagename", out verb))
            {
                string fileoss = Path.Combine(@"c://Alrevan//Temp" + Properties.Settings.Default.rvs, verb);
                c1Report1.Fields["Field4"].Picture = fileoss;
            }
            byte[] Data;
            bool verb12;
            Boolean verb123 = false;
            // printer "1" takes both signatures of idd from the database. Type 1 goes to
            // Fieldunter1 through Unterschrift1.png, and type 2 goes to Fieldunter2 through
            // UnterschriftLW1.png.
            if (printer == "1")
            {
                Data = DBAccess.auftragimagesave(idd, 1);
                SaveData(Path.Combine(@"c://Alrevan//Temp" + Properties.Settings.Default.rvs, "Unterschrift1.png"), Data);


                c1Report1.Fields["Fieldunter1"].Picture = Path.Combine(@"c://Alrevan//Temp" + Properties.Settings.Default.rvs, "Unterschrift1.png");



                Data = DBAccess.auftragimagesave(idd, 2);
                SaveData(Path.Combine(@"c://Alrevan//Temp" + Properties.Settings.Default.rvs, "UnterschriftLW1.png"), Data);
                c1Report1.Fields["Fieldunter2"].Picture = Path.Combine(@"c://Alrevan//Temp" + Properties.Settings.Default.rvs, "UnterschriftLW1.png");
            }
            else
            {
                // Otherwise, when the LWUnterschrift setting is true, STPadCapt.EXE from the
                // program folder is run and awaited. The picture it leaves in the temp folder is
                // shown in Fieldunter2 and, if present, stored as image type 1 of idd.
                if (Einstellungen.Instance.Laden("LWUnterschrift", out verb12))
                    verb123 = verb12;
                if (verb123)
                {

                    ProcessStartInfo info = new ProcessStartInfo(System.IO.Path.GetDirectoryName(Application.ExecutablePath) + "\\STPadCapt.EXE");

                    // The old temp picture is deleted before the tool starts, so a file found
                    // afterwards was written by this run.
                    File.Delete(Path.Combine(Path.GetTempPath(), "UnterschriftLW.png"));
                    Process.Start(info).WaitForExit();
                    string path2 = Path.Combine(Path.GetTempPath(), "UnterschriftLW.png");
                    c1Report1.Fields["Fieldunter2"].Picture = path2;
                    if (File.Exists(path2))
                    {
                        FileInfo fileInfo = new FileInfo(path2);
                        long FileSize = fileInfo.Length;
                        FileStream fileStream3 =
                          new FileStream(path2, FileMode.Open, FileAccess.Read);

                        BinaryReader binaryReader =
                          new BinaryReader(fileStream3);

                        byte[] data = binaryReader.ReadBytes((int)FileSize);
                        binaryReader.Close();
                        DBAccess.auftragimagea(idd, data, 1);
                    }
                }
                // A local Unterschrift.png, if present, is shown in Fieldunter1 and stored as
                // image type 2 of idd.
                string path3 = Path.Combine(@"c://Alrevan//Temp" + Properties.Settings.Default.rvs, "Unterschrift.png");
                if (File.Exists(path3))
                {
                    c1Report1.Fields["Fieldunter1"].Picture = path3;

                    FileInfo fileInfo = new FileInfo(path3);
                    long FileSize = fileInfo.Length;
                    FileStream fileStream3 =
                      new FileStream(path3, FileMode.Open, FileAccess.Read);

                    BinaryReader binaryReader =
                      new BinaryReader(fileStream3);

                    byte[] data = binaryReader.ReadBytes((int)FileSize);
                    binaryReader.Close();
                    DBAccess.auftragimagea(idd, data, 2);
                }
            }

            string path321 = Path.Combine(@"c://Alrevan//Temp" + Properties.Settings.Default.rvs, "qr.bmp");
            c1Report1.Fields["Field778"].Picture = path321;

            if (m)
            {
                c1Report1.Render();
                PrintPreviewDialog printPreview = new PrintPreviewDialog();
                printPreview.Document = c1Report1.Document;
                printPreview.PrintPreviewControl.Zoom = 1D;
                printPreview.PrintPreviewControl.AutoZoom = false;
                printPreview.WindowState = FormWindowState.Maximized;
                printPreview.PrintPreviewControl.Document.PrinterSettings.Copies = 1;
                if (printer != "")
                    printPreview.PrintPreviewControl.Document.PrinterSettings.PrinterName = printer;
                printPreview.PrintPreviewControl.Document.Print();
            }
            else
            {
                c1PrintPreviewControl1.Document = this.c1Report1.Document;
                c1PrintPreviewControl1.Enabled = true;
                c1PrintPreviewControl1.Refresh();

                c1PrintPreviewControl1.Show();
            }
        }

        /// <summary>
        /// Shows or prints invoice id with the Rechnung3 layout. It refreshes qr.bmp as the other
        /// invoice methods do, sets the current-document fields and puts qr.bmp into Field25d. The
        /// direct print sets no printer name.
        /// </summary>
        public void OpenRechnungen(long id, Boolean m, int st)

        {
            this.Id = id;
            double mwst20 = 0;
            double mwst10 = 0;
            System.Drawing.Bitmap qrjpgjdf = new System.Drawing.Bitmap(10, 10);
            string path22 = @"c://Alrevan//Temp" + Properties.Settings.Default.rvs + @"//qr.bmp";
            bool re = false;
            bool re56 = false;
            if (Einstellungen.Instance.Laden("Registrierkasse", out re))
                re56 = re;

            string ds1 = DBAccess.SQLExstring(" " +

                " select case when  (ArtId = 1  " +
                " or ArtId = 4 or ArtId = 5 ) " +
                "  and Rechnungen.Id >= (select MAX(Rechnungid) from Bezahlt  where Zahlungsart='Startbeleg') " +
                " then 1 else 0 end " +
                " from " +
                " Rechnungen  " +
                " left outer join " +
                " Zahlungsbedingungen z" +
                " on " +
                " z.Id = ZahlungsbedingungId" +
                "  " +
                "left outer join Bezahlt b on b.rechnungid = Rechnungen .id " +
                "  where  Rechnungen.id = " + Id + "");
          

         // As in OpenRechnungena, the kassa row is read outside the receipt condition, so
         // kassa_AuswertungDEB must return a row for id.
         DataTable   dvdfb = TeldaTec.Logik.DBAccess.Abfragetable("[dbo].[kassa_AuswertungDEB]"+id);
            mwst20 = Convert.ToDouble(dvdfb.Rows[0]["mwstb20"]) + Convert.ToDouble(dvdfb.Rows[0]["mwstb10"]) + Convert.ToDouble(dvdfb.Rows[0]["mwstb13"]) + Convert.ToDouble(dvdfb.Rows[0]["mwstb00"]);
            mwst10 = Convert.ToDouble(dvdfb.Rows[0]["mwstb20"]) / 6 + Convert.ToDouble(dvdfb.Rows[0]["mwstb10"]) / 11 + Convert.ToDouble(dvdfb.Rows[0]["mwstb13"]) / 1.13 * .13;

            double netto = 0;
            netto = (Convert.ToDouble(dvdfb.Rows[0]["mwstb20"])) / 1.2 +
            (Convert.ToDouble(dvdfb.Rows[0]["mwstb10"])) / 1.10 +
            (Convert.ToDouble(dvdfb.Rows[0]["mwstb13"])) / 1.13 + (Convert.ToDouble(dvdfb.Rows[0]["mwstb00"]));

            if (re56 && ds1 == "1")
            {



                string rehn_artbez;

                rehn_artbez = (dvdfb.Rows[0]["belegnr"]).ToString();
                long belegnr;
                long.TryParse(rehn_artbez, out belegnr);
                qrjpgjdf.Save(path22);
                if (Convert.ToString(dvdfb.Rows[0]["Aufbereitet"]) == "")
                {
                    DBAccess.StatusSp("Update Rechnungen set statusid = 5 where id =" + Id);
                    DBAccess.StatusSp("Update bezahlt set belegnr =" + belegnr + " where Rechnungid =" + Id);
                    Beleg Bonausdrucken = new Beleg(Convert.ToDouble(dvdfb.Rows[0]["mwstb20"]), Convert.ToDouble(dvdfb.Rows[0]["mwstb10"]), Convert.ToDouble(dvdfb.Rows[0]["mwstb13"]), Convert.ToDouble(dvdfb.Rows[0]["mwstb00"]), 0, Convert.ToString(dvdfb.Rows[0]["rnummer"]) + "/" + rehn_artbez, Convert.ToString(dvdfb.Rows[0]["Datum"]), Convert.ToString(dvdfb.Rows[0]["kid"]), Id, Convert.ToString(dvdfb.Rows[0]["hh"]), Convert.ToString(dvdfb.Rows[0]["DEPid"]));
                    qrjpgjdf = Bonausdrucken.Signieren();
                }
                else
                {
                    if (Convert.ToString(dvdfb.Rows[0]["Aufbereitet"]) != " ")
                        qrjpgjdf = GenerateQR(150, 150, Convert.ToString(dvdfb.Rows[0]["Aufbereitet"]));
                }
            }
            qrjpgjdf.Save(path22);







            // These fields are set only after qr.bmp is written. reporttyp Rechnung makes the
            // later print, send and save handlers take their invoice cases.
            statusid = st;
            reporttyp = RvsTyp.Rechnung;

            this.sofortDrucken = m;
            Application.DoEvents();
            string path = @"c://Alrevan//Temp" + Properties.Settings.Default.rvs + @"//Fibu_Report.xml";
            c1Report1.Load(path, "Rechnung3");

            c1Report1.DataSource.RecordSource = " RechnungensammelSelectPrintByIder (" + id + ", 1,0,0,0 )";

            c1Report1.DataSource.ConnectionString = connString;

            // The state of the Fußzeile button decides whether Field4 gets the footer picture.
            // Field3 is not set in this method.
            if (checkBoxFus.Checked)
            {
                string verb;
                if (Einstellungen.Instance.Laden("StReportFImagename", out verb))
                {
                    string fileoss = Path.Combine(@"c://Alrevan//Temp" + Properties.Settings.Default.rvs, verb);
                    c1Report1.Fields["Field4"].Picture = fileoss;
                }
            }
            c1Report1.Fields["Field25d"].Picture = path22;

            if (m)
            {
                c1Report1.Render();
                PrintPreviewDialog printPreview = new PrintPreviewDialog();
                printPreview.Document = c1Report1.Document;
                printPreview.PrintPreviewControl.Zoom = 1D;
                printPreview.PrintPreviewControl.AutoZoom = false;
                printPreview.WindowState = FormWindowState.Maximized;
                printPreview.PrintPreviewControl.Document.PrinterSettings.Copies = 1;
                printPreview.PrintPreviewControl.Document.Print();
            }
            else
            {
                c1PrintPreviewControl1.Document = this.c1Report1.Document;
                c1PrintPreviewControl1.Enabled = true;
                c1PrintPreviewControl1.Refresh();
                c1PrintPreviewControl1.Show();
            }
        }

        /// <summary>
        /// Prints invoice Id when m is true, then mails it without showing a dialog. It renders
        /// Rechnung3 from rows fetched into daten and exports the PDF to a fresh temp folder. It
        /// then fills and sends mail1, records the print date with art "M" and logs the mail in
        /// EmailSp.
        /// </summary>
        public void OpenRechnungen_monats(long Id, Boolean m, int st)
        {
            double mwst20 = 0;
            double mwst10 = 0;
            System.Drawing.Bitmap qrjpgjdf = new System.Drawing.Bitmap(10, 10);
            string path22 = @"c://Alrevan//Temp" + Properties.Settings.Default.rvs + @"//qr.bmp";
            bool re = false;
            bool re56 = false;
            if (Einstellungen.Instance.Laden("Registrierkasse", out re))
                re56 = re;

            string ds1 = DBAccess.SQLExstring(" " +

                " select case when  (ArtId = 1  " +
                " or ArtId = 4 or ArtId = 5 ) " +
                "  and Rechnungen.Id >= (select MAX(Rechnungid) from Bezahlt  where Zahlungsart='Startbeleg') " +
                " then 1 else 0 end " +
                " from " +
                " Rechnungen  " +
                " left outer join " +
                " Zahlungsbedingungen z" +
                " on " +
                " z.Id = ZahlungsbedingungId" +
                "  " +
                "left outer join Bezahlt b on b.rechnungid = Rechnungen .id " +
                "  where  Rechnungen.id = " + Id + "");

            DataTable dvdfb = TeldaTec.Logik.DBAccess.Abfragetable("[dbo].[kassa_AuswertungDEB]" + Id);
            mwst20 = Convert.ToDouble(dvdfb.Rows[0]["mwstb20"]) + Convert.ToDouble(dvdfb.Rows[0]["mwstb10"]) + Convert.ToDouble(dvdfb.Rows[0]["mwstb13"]) + Convert.ToDouble(dvdfb.Rows[0]["mwstb00"]);
            mwst10 = Convert.ToDouble(dvdfb.Rows[0]["mwstb20"]) / 6 + Convert.ToDouble(dvdfb.Rows[0]["mwstb10"]) / 11 + Convert.ToDouble(dvdfb.Rows[0]["mwstb13"]) / 1.13 * .13;

            double netto = 0;
            netto = (Convert.ToDouble(dvdfb.Rows[0]["mwstb20"])) / 1.2 +
            (Convert.ToDouble(dvdfb.Rows[0]["mwstb10"])) / 1.10 +
            (Convert.ToDouble(dvdfb.Rows[0]["mwstb13"])) / 1.13 + (Convert.ToDouble(dvdfb.Rows[0]["mwstb00"]));

            if (re56 && ds1 == "1")
            {
                string rehn_artbez;

                rehn_artbez = (dvdfb.Rows[0]["belegnr"]).ToString();
                long belegnr;
                long.TryParse(rehn_artbez, out belegnr);
                qrjpgjdf.Save(path22);
                if (Convert.ToString(dvdfb.Rows[0]["Aufbereitet"]) == "")
                {
                    DBAccess.StatusSp("Update Rechnungen set statusid = 5 where id =" + Id);
                    DBAccess.StatusSp("Update bezahlt set belegnr =" + belegnr + " where Rechnungid =" + Id);
                    Beleg Bonausdrucken = new Beleg(Convert.ToDouble(dvdfb.Rows[0]["mwstb20"]), Convert.ToDouble(dvdfb.Rows[0]["mwstb10"]), Convert.ToDouble(dvdfb.Rows[0]["mwstb13"]), Convert.ToDouble(dvdfb.Rows[0]["mwstb00"]), 0, Convert.ToString(dvdfb.Rows[0]["rnummer"]) + "/" + rehn_artbez, Convert.ToString(dvdfb.Rows[0]["Datum"]), Convert.ToString(dvdfb.Rows[0]["kid"]), Id, Convert.ToString(dvdfb.Rows[0]["hh"]), Convert.ToString(dvdfb.Rows[0]["DEPid"]));
                    qrjpgjdf = Bonausdrucken.Signieren();
                }
                else
                {
                    if (Convert.ToString(dvdfb.Rows[0]["Aufbereitet"]) != " ")
                        qrjpgjdf = GenerateQR(150, 150, Convert.ToString(dvdfb.Rows[0]["Aufbereitet"]));
                }
            }
            qrjpgjdf.Save(path22);

            statusid = st;
            reporttyp = RvsTyp.Rechnung;
            this.Id = Id;

            this.sofortDrucken = m;
            Application.DoEvents();
            string path = @"c://Alrevan//Temp" + Properties.Settings.Default.rvs + @"//Fibu_Report.xml";
            c1Report1.Load(path, "Rechnung3");

            // The rows are fetched into daten instead of set as RecordSource, so the first row's
            // rnummer and Datum can be read for the subject below; at least one row is needed.
            daten = TeldaTec.Logik.DBAccess.Abfragetable(" RechnungensammelSelectPrintByIder " + Id + ", 1, 0, 0, 0");
            c1Report1.DataSource.Recordset = daten;
            c1Report1.DataSource.ConnectionString = connString;

            if (checkBoxKopf.Checked)
            {
                string verb;
                Einstellungen.Instance.Laden("StReportImagename", out verb);
            }
            if (checkBoxFus.Checked)
            {
                string verb;
                if (Einstellungen.Instance.Laden("StReportFImagename", out verb))
                {
                    string fileoss = Path.Combine(@"c://Alrevan//Temp" + Properties.Settings.Default.rvs, verb);
                    c1Report1.Fields["Field4"].Picture = fileoss;
                }
            }
            c1Report1.Fields["Field25d"].Picture = path22;
            c1Report1.Render();

            if (m)
            {
                PrintPreviewDialog printPreview = new PrintPreviewDialog();
                printPreview.Document = c1Report1.Document;
                printPreview.PrintPreviewControl.Zoom = 1D;
                printPreview.PrintPreviewControl.AutoZoom = false;
                printPreview.WindowState = FormWindowState.Maximized;
                printPreview.PrintPreviewControl.Document.PrinterSettings.Copies = 1;
                printPreview.PrintPreviewControl.Document.Print();
            }

            bool fda = true;
            // A Mail is created only when it is missing or disposed. An existing one is reused
            // without asking, and its fields are overwritten below.
            if (mail1 == null || mail1.IsDisposed)
            {
                mail1 = new Mail(Id, rechnungsbetrag, ddatum, art, "", kundenDaten, zusatzDaten, mailsach);
            }

            // The recipient is email1 of the customer linked to the invoice.
            mail1An = TeldaTec.Logik.DBAccess.SQLExstring(" SELECT email1 FROM [rvs_weldator].[dbo].[Rechnungen] r left outer join kunden k on k.id = kundenid where r.id = " + Id + "");
            anummer = Convert.ToString(daten.Rows[0]["rnummer"]);
            datum = Convert.ToDateTime(daten.Rows[0]["Datum"]);

            mail1Betreff = "Rechnung " + anummer;


            // getFileName(true) also sets mailsach and creates a time-stamped folder, and the PDF
            // is written there before it is attached.
            string fileName = getFileName(true);

            ExportReport(fileName);
            if (fda)
            {

                mail1.From = mail1.GetMailFrom();
                mail1.AttachmentClear();
                mail1.AttachmentAdd(fileName);
                // The address goes into the message's To list and into An. Bcc is cleared and Cc
                // emptied, so values from an earlier send do not carry over.
                mail1.mail.To.Add(mail1An);
                mail1.An = mail1An;
                mail1.Cc = "";
                mail1.mail.Bcc.Clear();
                mail1.Betreff = mail1Betreff;
                // The body is the mail template for reporttyp with #signatur# replaced first and
                // the salutation placeholders second, so placeholders inside the signature are
                // resolved as well.
                mail1.BodyRtf = umwandelntext(umwandelntextsignatur(getmail1Body()));
                mail1.mail.IsBodyHtml = true;

            }
            mail1.SendenMonats(kundenDaten, zusatzDaten);
            mail1.Close();
            // SpDruckDatum records the print date with art "M" and rechnungsbetrag. The EmailSp
            // insert then logs the time, recipient, Id, login, computer name and the fixed art 4,
            // doubling single quotes in the recipient so the SQL literal stays intact.
            SpDruckDatum(Id, "M");
            string qry = " Insert into EmailSp (Datum,Export,ArtId,Login,Pc,Druckart,art) values " +
      "('" + System.DateTime.Now + "'" + "," +
      "'" + (mail1.An ?? "").Replace("'", "''") + "'" + "," +
      "" + Id + "" + "," +
      "'" + Properties.Settings.Default.admin + "'" + "," +
      "'" + System.Windows.Forms.SystemInformation.ComputerName.ToString() + "'" + "," +
      "'" + "Mail" + "'" + "," +
      "4)";

            DBAccess.StatusSp(qry);

        }

        /// <summary>
        /// Passes the document id, art and rechnungsbetrag to RechnungenDatumSp and returns true
        /// whenever that call does not throw.
        /// </summary>
        public bool SpDruckDatum(long id, string art)
        {
            DBAccess.RechnungenDatumSp(id, art, rechnungsbetrag);

            return true;
        }

        /// <summary>
        /// Shows a report from Heiz.xml bound to the caller's table. With r == 2, a DataView row
        /// filter keeps only rows whose bb is 0, and ToTable copies them, so the caller's table is
        /// left as it was. path is rooted, so Path.Combine returns it unchanged.
        /// </summary>
        public void OpenHeizwerkmonat(System.Data.DataTable table, int r, string report)
        {
            string path = @"c://Alrevan//Temp" + Properties.Settings.Default.rvs + @"//Heiz.xml";
            if (r == 2)
                table = new DataView(table, " bb =0 ", "", DataViewRowState.CurrentRows).ToTable();
            c1Report1.Load(Path.Combine(@"c://Alrevan//Temp" + Properties.Settings.Default.rvs, path), report);

            c1Report1.DataSource.Recordset = table;

            c1PrintPreviewControl1.Document = this.c1Report1.Document;

            c1PrintPreviewControl1.Enabled = true;

            c1PrintPreviewControl1.Refresh();

            c1PrintPreviewControl1.Show();

        }

        /// <summary>
        /// Returns the copy count as text from the setting for reporttyp. Angebot, Lieferschein,
        /// Auftrag and Rechnung have their own keys, Mahnung shares the Lieferschein key and
        /// Gutschrift the Rechnung key. Other types keep "1", and an empty setting also becomes
        /// "1".
        /// </summary>
        private string druckanzahlf()
        {
            string pl = "1";
            switch (reporttyp)
            {
                case RvsTyp.Angebot:
                    Einstellungen.Instance.Laden("txtananzahl", out pl);
                    break;
                case RvsTyp.Lieferschein:
                    Einstellungen.Instance.Laden("txtlianzahl", out pl);
                    break;
                case RvsTyp.Mahnung:
                    Einstellungen.Instance.Laden("txtlianzahl", out pl);
                    break;
                case RvsTyp.Auftrag:
                    Einstellungen.Instance.Laden("txtauanzahl", out pl);
                    break;
                case RvsTyp.Rechnung:
                    Einstellungen.Instance.Laden("txtreanzahl", out pl);
                    break;
                case RvsTyp.Gutschrift:
                    Einstellungen.Instance.Laden("txtreanzahl", out pl);
                    break;

                default:
                    break;
            }

            if (pl == "")
                pl = "1";

            return pl;
        }

        /// <summary>
        /// Prints the rendered report at once with the configured copy count, records the print for
        /// the document type and closes the viewer. For a Lieferschein, the delivery note and the
        /// orders linked by LieferscheinWId move from status 1 to 2. Proforma, Mahnung and
        /// Lieferung1 only set art.
        /// </summary>
        private void cmdPrint_Click(object sender, EventArgs e)
        {
            c1Report1.Render();
            PrintPreviewDialog printPreview = new PrintPreviewDialog();
            printPreview.Document = c1Report1.Document;
            printPreview.PrintPreviewControl.Zoom = 1D;
            printPreview.PrintPreviewControl.AutoZoom = false;
            printPreview.WindowState = FormWindowState.Maximized;
            // Convert.ToInt16 throws if the copy-count setting is not a number, and nothing is
            // printed or updated then.
            printPreview.PrintPreviewControl.Document.PrinterSettings.Copies = Convert.ToInt16(druckanzahlf());
            printPreview.PrintPreviewControl.Document.Print();

            string qry = "";
            string qry1 = "";
            switch (reporttyp)
            {
                case RvsTyp.Angebot:
                    qry1 = "signAngebot";
                    qry = " update Angebote set  DDatum = '" + DateTime.Now + "' where id = " + Id + "";
                    art = 1;
                    break;
                case RvsTyp.Lieferschein:
                    qry1 = "signLieferschein";
                    qry = " update Lieferscheine set StatusId = 2 where statusid =1 and  id = " + Id + " ; update Auftraege set StatusId = 2 where statusid = 1 and LieferscheinWId = " + Id + "";
                    art = 3;
                    break;
                case RvsTyp.Proforma:
                    qry1 = "signProforma";
                    art = 2;
                    break;
                case RvsTyp.Gutschrift:
                    qry1 = "signGutschrift";
                    qry = " update Gutschrift set StatusId = 2 where  (statusid =1 or statusid = 8) and id = " + Id + "";
                    art = 5;
                    break;
                case RvsTyp.Auftrag:
                    qry1 = "signAuftrag";
                    qry = " update Auftraege set  DDatum = '" + DateTime.Now + "' where id = " + Id + "";
                    art = 2;
                    break;

                case RvsTyp.Preisanfrage:
                    qry1 = "signPreisan";
                    qry = " update Lieferungen set  DDatum = '" + DateTime.Now + "' where id = " + Id + "";
                    art = 11;
                    break;
                case RvsTyp.Bestellung:
                    qry1 = "signBestellung";
                    qry = "BestellungMenge " + Id + ";update Lieferungen set  DDatum = '" + DateTime.Now + "' where id = " + Id + "";
                    art = 12;
                    break;
                // For an invoice, the invoice's own status moves to 2 only from 1 or 8. Orders and
                // delivery notes with RechnungWId = Id get status 5 whatever their current status.
                case RvsTyp.Rechnung:
                    qry1 = "signRechnung";
                    qry = " update Rechnungen set StatusId = 2 where (statusid =1 or statusid =8)  and  id = " + Id + " ; update Auftraege set StatusId = 5 where  RechnungWId = " + Id + " ; update Lieferscheine set StatusId = 5 where  RechnungWId = " + Id + "";
                    art = 4;

                    break;
                case RvsTyp.Mahnung:
                    qry1 = "signMahnung";
                    art = 6;
                    break;
                case RvsTyp.Lieferung1:
                    qry1 = "signTime";
                    art = 6;
                    break;

                default:
                    break;
            }
            if (qry != "")
                DBAccess.StatusSp(qry);
            Close();
        }

        private void tMainClose_Click(object sender, EventArgs e)
        {
            Close();
        }

        /// <summary>
        /// Saves the report as PDF with embedded fonts to the file chosen in dlgSave. The viewer
        /// closes whether or not a file was chosen.
        /// </summary>
        private void cmdSave_Click(object sender, EventArgs e)
        {
            if (dlgSave.ShowDialog(this) == DialogResult.OK)
            {
                this.c1Report1.RenderToFile(dlgSave.FileName, FileFormatEnum.PDFEmbedFonts);
            }
            Close();
        }

        /// <summary>
        /// Returns the export file name for reporttyp, with "Export.pdf" for unlisted types, and
        /// sets mailsach as a side effect. With withTemp, the name is placed in a new folder named
        /// after the current time, under the report folder plus "rvs". For example, anummer 1234 on
        /// a Rechnung gives Rechnung_1234.pdf in that folder.
        /// </summary>
        private string getFileName(bool withTemp)
        {
            string mailfile = "Export.pdf";
            switch (reporttyp)
            {
                case RvsTyp.Angebot:
                    mailfile = "Angebot_" + anummer + ".pdf";
                    mailsach = 1;
                    break;
                case RvsTyp.Lieferschein:
                    mailfile = "Lieferschein_" + anummer + ".pdf";
                    mailsach = 3;
                    break;
                case RvsTyp.Auftrag:
                    mailfile = "Auftrag_" + anummer + ".pdf";
                    mailsach = 2;
                    break;
                case RvsTyp.Rechnung:
                    mailfile = "Rechnung_" + anummer + ".pdf";
                    mailsach = 4;
                    break;
                case RvsTyp.Gutschrift:
                    mailfile = "Gutschrift_" + anummer + ".pdf";
                    mailsach = 4;
                    break;
                case RvsTyp.Mahnung:
                    mailfile = "Zahlungserinnerung_" + anummer + ".pdf";
                    mailsach = 4;
                    break;
                case RvsTyp.Preisanfrage:
                    mailfile = "Stundenblatt .pdf";
                    mailsach = 0;
                    break;
                case RvsTyp.Lieferung1:
                    mailfile = dateiname + ".pdf";
                    mailsach = 0;
                    break;
                case RvsTyp.Bestellung:
                    mailfile = "Bestellung_" + anummer + ".pdf";
                    mailsach = 5;
                    break;
                case RvsTyp.Bericht:
                    mailfile = "Bericht_" + anummer + ".pdf";
                    mailsach = 25;
                    break;
                default:
                    break;
            }
            string verz = @"c://Alrevan//Temp" + Properties.Settings.Default.rvs;
            verz += "rvs";
            try
            {
                System.IO.Directory.CreateDirectory(verz);
            }
            finally
            {
            }
            // Colons are stripped because Windows folder names may not contain them. Two calls
            // within the same second share one folder.
            verz = Path.Combine(verz, DateTime.Now.ToString().Replace(":", ""));
            System.IO.Directory.CreateDirectory(verz);
            if (withTemp)
            {
                mailfile = Path.Combine(verz, mailfile);
            }
            return mailfile;
        }

        /// <summary>
        /// Renders c1Report1 to filename as PDF with embedded fonts; any error reaches the caller
        /// unchanged.
        /// </summary>
        private void ExportReport(string filename)
        {
            try
            {
                this.c1Report1.RenderToFile(filename, FileFormatEnum.PDFEmbedFonts);
            }
            catch (Exception)
            {
                throw;
            }
        }

        private void cmdSend_Click(object sender, EventArgs e)
        {
            cmdSend1();
        }

        /// <summary>
        /// Exports the report to a temp PDF, opens the Mail window for it and then closes the
        /// viewer. If a Mail exists and the user declines overwriting, it keeps its fields.
        /// Otherwise the attachment, body, recipient, Cc and subject are replaced with the values
        /// the Open method left.
        /// </summary>
        private void cmdSend1()
        {
            bool q = true;
            string fileName = getFileName(true);
            ExportReport(fileName);
            if (mail1 == null || mail1.IsDisposed)
            {
                mail1 = new Mail(Id, rechnungsbetrag, ddatum, art, hinweis, kundenDaten, zusatzDaten, mailsach);
            }
            else
            {
                if (MessageBox.Show("Sollen die bereits vorhandenen Mail-Daten (Felder) überschrieben werden?", "Überschreiben?", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.No)
                {
                    q = false;
                }
            }
            if (q)
            {
                mail1.AttachmentClear();
                mail1.AttachmentAdd(fileName);
                // getmail1Body also unchecks the Kopfzeile button while it builds the text.
                mail1.BodyRtf = umwandelntext(umwandelntextsignatur(getmail1Body()));
                mail1.An = mail1An;
                mail1.Cc = mail1Cc;
                mail1.Betreff = mail1Betreff;
            }
            // ShowDialog is modal, with the dock panel as owner, so the viewer closes only after
            // the Mail window is dismissed.
            mail1.ShowDialog(this.DockPanel);
            this.Close();
        }

        /// <summary>
        /// CheckOnClick has already toggled Checked when Click fires, so the handler sees the new
        /// state. While checked, the header picture is set again. In both states the document is
        /// passed to the preview once more so the change shows.
        /// </summary>
        private void checkBoxKopf_Click(object sender, EventArgs e)
        {
            if (checkBoxKopf.Checked) checkBoxKopf.Image = Properties.Resources.pick;
            else checkBoxKopf.Image = Properties.Resources.pickok;
            if (checkBoxKopf.Checked)
            {
                string verb;
                if (Einstellungen.Instance.Laden("StReportImagename", out verb))
                {
                    string fileoss = Path.Combine(@"c://Alrevan//Temp" + Properties.Settings.Default.rvs, verb);
                    c1Report1.Fields["Field3"].Picture = fileoss;
                }
            }
            c1PrintPreviewControl1.Document = this.c1Report1.Document;

            c1PrintPreviewControl1.Enabled = true;

            c1PrintPreviewControl1.Refresh();

            c1PrintPreviewControl1.Show();
        }

        /// <summary>
        /// Footer version of checkBoxKopf_Click, working on Field4 and the StReportFImagename
        /// setting.
        /// </summary>
        private void checkBoxFus_Click(object sender, EventArgs e)
        {
            if (checkBoxFus.Checked) checkBoxFus.Image = Properties.Resources.pick;
            else checkBoxFus.Image = Properties.Resources.pickok;
            if (checkBoxFus.Checked)
            {
                string verb;
                if (Einstellungen.Instance.Laden("StReportFImagename", out verb))
                {
                    string fileoss = Path.Combine(@"c://Alrevan//Temp" + Properties.Settings.Default.rvs, verb);
                    c1Report1.Fields["Field4"].Picture = fileoss;
                }
            }
            c1PrintPreviewControl1.Document = this.c1Report1.Document;

            c1PrintPreviewControl1.Enabled = true;

            c1PrintPreviewControl1.Refresh();

            c1PrintPreviewControl1.Show();
        }

        /// <summary>
        /// Returns the mail template for reporttyp from the settings. Types without a key, and a
        /// Mahnung whose hinweis is not "1" to "4", get an empty text.
        /// </summary>
        private string getmail1Body()
        {
            string s = "";
            bool zkh = false;
            switch (reporttyp)
            {
                case RvsTyp.Angebot:
                    Einstellungen.Instance.Laden("StAngeboteMail", out s);
                    break;
                case RvsTyp.Lieferschein:
                    Einstellungen.Instance.Laden("StLieferscheineMail", out s);
                    break;

                case RvsTyp.Auftrag:
                    Einstellungen.Instance.Laden("StAuftraegeMail", out s);
                    break;
                case RvsTyp.Rechnung:
                    Einstellungen.Instance.Laden("StRechnungenMail", out s);
                    break;
                case RvsTyp.Preisanfrage:
                    Einstellungen.Instance.Laden("StPreisanMail", out s);
                    break;
                case RvsTyp.Bestellung:
                    Einstellungen.Instance.Laden("StBestellMail", out s);
                    break;
                case RvsTyp.Gutschrift:
                    Einstellungen.Instance.Laden("StGutschriftMail", out s);
                    break;
                case RvsTyp.Lieferung1:
                    Einstellungen.Instance.Laden("StTimeMail", out s);
                    break;
                case RvsTyp.Mahnung:
                    switch (hinweis)
                    {
                        case "1":
                            Einstellungen.Instance.Laden("StMahnungMail", out s);
                            break;

                        case "2":
                            Einstellungen.Instance.Laden("StMahnungMail1", out s);
                            break;

                        case "3":
                            Einstellungen.Instance.Laden("StMahnungMail2", out s);
                            break;

                        case "4":
                            Einstellungen.Instance.Laden("StMahnungMail3", out s);
                            break;

                    }
                    break;
                default:
                    break;
            }
            // zkh is always false, so every call leaves the Kopfzeile button unchecked.
            checkBoxKopf.Checked = zkh;

            return s;
        }

        /// <summary>
        /// Replaces every #signatur# in text with the setting named StsignaturE followed by the Sa
        /// setting.
        /// </summary>
        public string umwandelntextsignatur(string text)
        {
            string r;
            Einstellungen.Instance.Laden("StsignaturE" + Properties.Settings.Default.Sa, out r);

            return text.Replace("#signatur#", r);
        }

        /// <summary>
        /// Resolves the salutation in a mail template; a text without a tilde comes back unchanged.
        /// Otherwise the template must hold a ~...~ pair and may hold a |...| pair. The tilde text
        /// is used when ansprechpartner is empty and the pipe text when it is set, and both pairs
        /// are cut out. Example with an empty contact: "Sehr geehrte#r# ~Damen und
        /// Herren~|X|#ansprechpartner#" becomes "Sehr geehrte Damen und Herren".
        /// </summary>
        public string umwandelntext(string text)
        {
            string dasurg = ansprechpartner;
            int offs = text.IndexOf("~");
            if (offs > -1)
            {

                string dfc = text.Remove(offs, 1);
                string dfc1 = dfc;
                int offs1 = dfc1.IndexOf("~");
                // A missing second tilde leaves offs1 at -1, and Substring throws. With an empty
                // contact each "|!|" marker vanishes; with a contact it becomes "!".
                if (ansprechpartner == "")
                {
                    dfc1 = dfc1.Replace("|!|", "");
                    dasurg = dfc1.Substring(offs, offs1 - offs);
                }
                else
                    dfc1 = dfc1.Replace("|!|", "!");
                dfc1 = dfc1.Remove(offs, offs1 + 1 - offs);
                // After the tilde section is gone, the first pipe pair is removed. With a contact
                // set, the text between the pipes becomes the salutation, so ansprechpartner
                // itself is inserted only when no pipes are present.
                int offs2 = dfc1.IndexOf("|");
                if (offs2 > -1)
                {
                    dfc1 = dfc1.Remove(offs2, 1);
                    int offs3 = dfc1.IndexOf("|");
                    if (ansprechpartner != "")
                    {
                        dasurg = dfc1.Substring(offs2, offs3 - offs2);
                    }
                    dfc1 = dfc1.Remove(offs2, offs3 + 1 - offs2);
                }
                // dasurg needs at least three characters here, or Substring throws. A text
                // starting with "Her" turns #r# into "r"; anything else drops #r#.
                if (dasurg.Substring(0, 3) == "Her")
                    dfc1 = dfc1.Replace("#r#", "r");
                else
                    dfc1 = dfc1.Replace("#r#", "");

                return dfc1.Replace("#ansprechpartner#", dasurg);
            }
            else
                return text;
        }

        /// <summary>
        /// Prints one copy of the rendered report directly and closes the viewer. It neither reads
        /// the copy-count setting nor updates any status.
        /// </summary>
        private void toolStripButton1_Click(object sender, EventArgs e)
        {
            c1Report1.Render();
            PrintPreviewDialog printPreview = new PrintPreviewDialog();
            printPreview.Document = c1Report1.Document;
            printPreview.PrintPreviewControl.Zoom = 1D;
            printPreview.PrintPreviewControl.AutoZoom = false;
            printPreview.WindowState = FormWindowState.Maximized;
            printPreview.PrintPreviewControl.Document.PrinterSettings.Copies = 1;
            printPreview.PrintPreviewControl.Document.Print();
            this.Close();
        }

        #region KeyDownEvents

        private void pictureBox1_MouseDown(object sender, MouseEventArgs e)
        {
            startPoint = e.Location;
            _mouseDown = true;
        }

        private void button3_Click(object sender, EventArgs e)
        {
            foto();
        }

        /// <summary>
        /// Converts an image to a byte array through ImageConverter. checkBox1_Click and F4 use it
        /// to store the captured still.
        /// </summary>
        public static byte[] converterDemo(Image x)
        {
            ImageConverter _imageConverter = new ImageConverter();
            byte[] xByte = (byte[])_imageConverter.ConvertTo(x, typeof(byte[]));
            return xByte;
        }

        /// <summary>
        /// Returns a new bitmap scaled to size, leaving the source image as it was.
        /// </summary>
        public static System.Drawing.Image resizeImage(System.Drawing.Image imgToResize, Size size)
        {
            return (System.Drawing.Image)(new Bitmap(imgToResize, size));
        }

        /// <summary>
        /// Runs for each camera frame on the capture thread. The frame is copied and scaled to 200
        /// by 150, then shown in pictureBox1 on the UI thread, where timer1 is also started.
        /// </summary>
        private void FinalFrame_NewFrame(object sender, AForge.Video.NewFrameEventArgs eventArgs)
        {
            // The event's frame belongs to the video source, so a clone is taken and disposed once
            // the scaled copy exists.
            Bitmap frame = (Bitmap)eventArgs.Frame.Clone();
            Image bild = resizeImage(frame, new Size(200, 150));
            frame.Dispose();
            try
            {
                // BeginInvoke queues the update without blocking the capture thread, because
                // controls may only be touched on the UI thread.
                BeginInvoke(new Action(() =>
                {
                    Image alt = pictureBox1.Image;
                    pictureBox1.Image = bild;
                    // The replaced image is disposed unless imgCapture still shows it as the
                    // confirmed still, which has to stay valid.
                    if (alt != null && alt != imgCapture.Image)
                        alt.Dispose();
                    timer1.Start();
                }));
            }
            catch (InvalidOperationException)
            {
                // BeginInvoke throws InvalidOperationException when the form's handle does not
                // exist, for example after closing. The scaled image is then disposed here, since
                // no UI code will take it.
                bild.Dispose();
            }
        }

        /// <summary>
        /// Starts the first listed camera. CaptureDevice is filled only by foto, and an empty list
        /// makes the index throw.
        /// </summary>
        private void button2_Click(object sender, EventArgs e)
        {
            FinalFrame = new VideoCaptureDevice(CaptureDevice[0].MonikerString);
            FinalFrame.NewFrame += new NewFrameEventHandler(FinalFrame_NewFrame);
            FinalFrame.Start();
        }

        /// <summary>
        /// With Saandern, the camera controls become visible and the Speichern button is hidden;
        /// without it, the designer layout stays, with the camera controls hidden.
        /// </summary>
        private void Reportviewer_Load(object sender, EventArgs e)
        {
            if (Properties.Settings.Default.Saandern)
            {
                imgCapture.Visible = true;
                pictureBox1.Visible = true;
                checkBox1.Visible = true;
                button2.Visible = true;
                button3.Visible = true;
                cmdSave.Visible = false;
            }
        }

        /// <summary>
        /// Confirms the delivery. It stores the current preview frame as image type 3 of Id,
        /// reloads the delivery note with its signature and stops the camera if it was started.
        /// </summary>
        private void checkBox1_Click(object sender, EventArgs e)
        {
            // The still is the frame currently in pictureBox1. It is stored as image type 3 of Id
            // before the delivery note is reloaded.
            imgCapture.Image = pictureBox1.Image;
            byte[] cod = converterDemo(imgCapture.Image);
            TeldaTec.Logik.DBAccess.saimagea(Id, cod, 3);
            Application.DoEvents();
            this.conn.ConnectionString = Properties.Settings.Default.con;
            string verb1 = Properties.Settings.Default.con;
            connString = "Provider=SQLOLEDB.1;" + verb1;
            string path = @"c://Alrevan//Temp" + Properties.Settings.Default.rvs + @"//Fibu_Report.xml";

            c1Report1.Load(path, "Lieferschein");
            // The reload lets the report run LieferscheinSelectPrintById itself through
            // RecordSource and the OLE DB connString set above, instead of binding daten.
            c1Report1.DataSource.RecordSource = " LieferscheinSelectPrintById (" + Id + ")";
            c1Report1.DataSource.ConnectionString = connString;
            string verb;
            if (Einstellungen.Instance.Laden("StReportImagename", out verb))
            {
                string fileoss = Path.Combine(@"c://Alrevan//Temp" + Properties.Settings.Default.rvs, verb);
                c1Report1.Fields["Field3"].Picture = fileoss;
            }
            if (Einstellungen.Instance.Laden("StReportFImagename", out verb))
            {
                string fileoss = Path.Combine(@"c://Alrevan//Temp" + Properties.Settings.Default.rvs, verb);
                c1Report1.Fields["Field4"].Picture = fileoss;
            }

            byte[] Data = DBAccess.lieferimagesave(Id, 2);
            SaveData(Path.Combine(@"c://Alrevan//Temp" + Properties.Settings.Default.rvs, "UnterschriftLW1.png"), Data);
            c1Report1.Fields["Fieldunter1"].Picture = Path.Combine(@"c://Alrevan//Temp" + Properties.Settings.Default.rvs, "UnterschriftLW1.png");
            c1PrintPreviewControl1.Document = this.c1Report1.Document;

            c1PrintPreviewControl1.Enabled = true;
            // After the refresh, the camera and all three timers are stopped, so no frame or tick
            // follows the confirmation.
            timer1.Stop();
            c1PrintPreviewControl1.Refresh();

            if (FinalFrame != null && FinalFrame.IsRunning)
                FinalFrame.Stop();
            timer.Stop();
            alarmTimer.Stop();
        }

        /// <summary>
        /// Lists the video input devices and starts capturing from one of them, with
        /// FinalFrame_NewFrame attached.
        /// </summary>
        private void foto()
        {
            CaptureDevice = new FilterInfoCollection(FilterCategory.VideoInputDevice);//Ermittelt eine Liste der angeschlossenen Kameras.
            // The loop overwrites kameraName and hinweis on each pass, so the last listed device
            // is the one started. With no device, hinweis keeps its earlier value.
            foreach (AForge.Video.DirectShow.FilterInfo VideoCaptureDevice in CaptureDevice)
            {
                kameraName = VideoCaptureDevice.Name;
                hinweis = VideoCaptureDevice.MonikerString;
            }

            FinalFrame = new VideoCaptureDevice(hinweis);
            FinalFrame.NewFrame += new NewFrameEventHandler(FinalFrame_NewFrame);
            FinalFrame.Start();
        }

        private void Reportviewer_Activated(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// The camera is stopped on close only when the rvs1 setting has one specific value. Errors
        /// while stopping are caught, so they do not escape the close.
        /// </summary>
        private void Reportviewer_FormClosed(object sender, FormClosedEventArgs e)
        {
            if (Properties.Settings.Default.rvs1 == "rvs_Tormetra")
            {
                try
                {
                    if (FinalFrame != null)
                        if (FinalFrame.IsRunning)
                            FinalFrame.Stop();
                }
                catch (Exception)
                {
                }
            }
        }

        #endregion KeyDownEvents

        private void tableLayoutPanel1_Paint(object sender, PaintEventArgs e)
        {
        }

        private void checkBox1_CheckedChanged(object sender, EventArgs e)
        {
        }

        private void timer1_Tick(object sender, EventArgs e)
        {
        }

        private void c1PrintPreviewControl1_PreviewPane_PreviewPrint(object sender, C1.Win.C1Preview.PreviewPrintEventArgs e)
        {
        }

        /// <summary>
        /// Marks one action button green from Printrecht for Id and reporttyp: 0 Speichern, 1
        /// Drucken, 2 Mail Senden. 3 resets the send button's colour, and other values change
        /// nothing. Colours set earlier on other buttons are not cleared.
        /// </summary>
        private void farbe()
        {
            int programmntyp = Convert.ToInt16(reporttyp);
            switch (TeldaTec.Logik.DBAccess.Printrecht(Id, programmntyp))
            {
                case 0:   // speichern

                    cmdSave.BackColor = Color.LightGreen;
                    break;
                case 1:   //  drucken
                    cmdPrint.BackColor = Color.LightGreen;
                    break;
                case 2:   //  versenden
                    cmdSend.BackColor = Color.LightGreen;
                    break;
                case 3:
                    cmdSend.BackColor = Color.Empty;
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// Keyboard shortcuts. KeyPreview is on, so the form sees keys before the focused control.
        /// F1 saves as PDF without closing, F9 and F7 print one copy, F3 starts the camera, F2
        /// sends, F4 confirms the delivery note, Return prints and closes, and Escape closes. The
        /// group box captions F1, F9 and F2 label the matching buttons.
        /// </summary>
        private void Reportviewer_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.F1)
            {
                if (dlgSave.ShowDialog(this) == DialogResult.OK)
                {
                    this.c1Report1.RenderToFile(dlgSave.FileName, FileFormatEnum.PDFEmbedFonts);
                }
            }
            if (e.KeyCode == Keys.F9)
            {
                c1Report1.Render();
                PrintPreviewDialog printPreview = new PrintPreviewDialog();
                printPreview.Document = c1Report1.Document;
                printPreview.PrintPreviewControl.Zoom = 1D;
                printPreview.PrintPreviewControl.AutoZoom = false;
                printPreview.WindowState = FormWindowState.Maximized;
                printPreview.PrintPreviewControl.Document.PrinterSettings.Copies = 1;
                printPreview.PrintPreviewControl.Document.Print();
            }
            // Foto starten
            if (e.KeyCode == Keys.F3)
            {
                foto();
            }
            if (e.KeyCode == Keys.F2)
            {
                cmdSend1();
            }
            // F4 follows checkBox1_Click, but stores the still and stops the camera and timers
            // only with the Saandern setting. Without it, the key just reloads the delivery note
            // with its signature.
            if (e.KeyCode == Keys.F4)
            {
                if (Properties.Settings.Default.Saandern)
                {
                    imgCapture.Image = pictureBox1.Image;
                    byte[] cod = converterDemo(imgCapture.Image);
                    TeldaTec.Logik.DBAccess.saimagea(Id, cod, 3);
                }
                Application.DoEvents();
                this.conn.ConnectionString = Properties.Settings.Default.con;
                string verb1 = Properties.Settings.Default.con;
                connString = "Provider=SQLOLEDB.1;" + verb1;
                string path = @"c://Alrevan//Temp" + Properties.Settings.Default.rvs + @"//Fibu_Report.xml";

                c1Report1.Load(path, "Lieferschein");
                c1Report1.DataSource.RecordSource = " LieferscheinSelectPrintById (" + Id + ")";
                c1Report1.DataSource.ConnectionString = connString;
                string verb;
                if (Einstellungen.Instance.Laden("StReportImagename", out verb))
                {
                    string fileoss = Path.Combine(@"c://Alrevan//Temp" + Properties.Settings.Default.rvs, verb);
                    c1Report1.Fields["Field3"].Picture = fileoss;
                }
                if (Einstellungen.Instance.Laden("StReportFImagename", out verb))
                {
                    string fileoss = Path.Combine(@"c://Alrevan//Temp" + Properties.Settings.Default.rvs, verb);
                    c1Report1.Fields["Field4"].Picture = fileoss;
                }

                byte[] Data = DBAccess.lieferimagesave(Id, 2);
                SaveData(Path.Combine(@"c://Alrevan//Temp" + Properties.Settings.Default.rvs, "UnterschriftLW1.png"), Data);
                c1Report1.Fields["Fieldunter1"].Picture = Path.Combine(@"c://Alrevan//Temp" + Properties.Settings.Default.rvs, "UnterschriftLW1.png");
                c1PrintPreviewControl1.Document = this.c1Report1.Document;

                c1PrintPreviewControl1.Enabled = true;

                c1PrintPreviewControl1.Refresh();
                if (Properties.Settings.Default.Saandern)
                {

                    timer1.Stop();
                    if (FinalFrame != null && FinalFrame.IsRunning)
                        FinalFrame.Stop();
                    timer.Stop();
                    alarmTimer.Stop();
                }
            }
            // Return prints one copy and closes. The checks after it still run for the same key
            // but match nothing.
            if (e.KeyCode == Keys.Return)
            {
                c1Report1.Render();
                PrintPreviewDialog printPreview = new PrintPreviewDialog();
                printPreview.Document = c1Report1.Document;
                printPreview.PrintPreviewControl.Zoom = 1D;
                printPreview.PrintPreviewControl.AutoZoom = false;
                printPreview.WindowState = FormWindowState.Maximized;
                printPreview.PrintPreviewControl.Document.PrinterSettings.Copies = 1;
                printPreview.PrintPreviewControl.Document.Print();
                Close();
            }
            if (e.KeyCode == Keys.Escape)
                Close();
            if (e.KeyCode == Keys.F7)
            {
                c1Report1.Render();
                PrintPreviewDialog printPreview = new PrintPreviewDialog();
                printPreview.Document = c1Report1.Document;
                printPreview.PrintPreviewControl.Zoom = 1D;
                printPreview.PrintPreviewControl.AutoZoom = false;
                printPreview.WindowState = FormWindowState.Maximized;
                printPreview.PrintPreviewControl.Document.PrinterSettings.Copies = 1;
                printPreview.PrintPreviewControl.Document.Print();
            }
        }
    }
}
