/*
 * Shows FlexReport documents in a docked viewer pane. OpenSaldo loads a finance layout, builds its
 * SQL record source from a date range and numeric account and cost inputs, and fills header fields
 * through Stamm. It then either prints the report and closes the form, or leaves the report in the
 * pane. OpenMahnungr loads a reminder layout bound to a DataTable from DBAccess, adds optional
 * header and footer images, and collects recipient addresses, a contact line, the document number,
 * the date and a subject for a later mail. Both Open methods call Load on c1Report1 directly, so
 * it must already hold a report instance, and both use connString as prepared by the constructor.
 */
using System;
using System.IO;
using System.Xml.Serialization;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Imaging;
using System.Data;
using System.Windows.Forms;
using WeifenLuo.WinFormsUI.Docking;
using TeldaTec.Logik;
using System.Data.SqlClient;
using System.Globalization;
using ZXing;
using ZXing.Common;
using AForge.Vision.Motion;
using AForge.Video;
using AForge.Video.DirectShow;

namespace TeldaTec.Win
{
    public partial class FlexViewer : DockContent
    {
        /// <summary>
        /// OpenMahnungr first sets this from its id parameter and then replaces it with the Id
        /// column of the first result row.
        /// </summary>
        long Id;
        Point startPoint;
        Bitmap _image;
        #region Felder
        /// <summary>
        /// The constructor gives this its final value: the OLE DB provider prefix followed by the
        /// con setting. Both Open methods then use it as the report data source connection string.
        /// </summary>
        private string connString;
        private Fortschritt fort;
        /// <summary>
        /// Sets the fixed length of statCount.
        /// </summary>
        const int statLength = 15;
        private string j = "";
        string mailAn; string mailCc; string mailBetreff;
        System.Data.DataTable daten;
        int mailsach; double rechnungsbetrag; string anummer; long nummer; DateTime datum; string h; string mahn;
        DateTime ddatum;
        bool m;
        string mail1An;
        string mail1Cc;
        string mail1Betreff;
        /// <summary>
        /// OpenMahnungr sets this to Mahnung before the customer lookups, which receive it
        /// converted to Int16.
        /// </summary>
        RvsTyp reporttyp;
        string Print;
        // Neues Report Object
        C1.Win.FlexReport.C1FlexReport c1Report1;
        /// <summary>
        /// Receives the plain con setting without the provider prefix, because SqlConnection does
        /// not accept a Provider keyword.
        /// </summary>
        private SqlConnection conn = new SqlConnection();
        private bool _mouseDown = false;
        string a = "";

        FilterInfoCollection CaptureDevice;
        VideoCaptureDevice FinalFrame;

        /// <summary>
        /// Pairs two-frame difference detection with highlighting of the areas that moved.
        /// </summary>
        MotionDetector detector = new MotionDetector(
            new TwoFramesDifferenceDetector(),
            new MotionAreaHighlighting());

        int motionDetectionType = 1;
        int motionProcessingType = 1;
        int statIndex = 0;
        int statReady = 0;
        int[] statCount = new int[statLength];
        int flash = 0;
        float motionAlarmLevel = 0.015f;
        List<float> motionHistory = new List<float>();
        int detectedObjectsCount = -1;
        private IVideoSource videoSource = null;

        int art = 0;
        string H = "";
        string b = "";
        int statusid = 0;
        /// <summary>
        /// Starts out empty, so by default OpenMahnungr looks up the customer record. A non-empty
        /// value makes its second lookup read the contact person instead.
        /// </summary>
        string ansprechpartner = "";
        Mail mail1 = null;

        private System.Windows.Forms.ImageList imageList1;
        private System.Windows.Forms.ToolStrip tMain;
        private System.Windows.Forms.ToolStripButton tMainClose;
        private System.Windows.Forms.ToolStripSeparator tMainSep1;
        private System.Windows.Forms.ToolStripButton checkBoxKopf;
        private System.Windows.Forms.ToolStripButton checkBoxFus;
        private System.Windows.Forms.SplitContainer splitContainer1;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
        private System.Windows.Forms.GroupBox groupBox3;
        private System.Windows.Forms.Button cmdSave;
        private System.Windows.Forms.GroupBox groupBox2;
        private System.Windows.Forms.Button cmdPrint;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.Button cmdSend;
        private System.Windows.Forms.SaveFileDialog dlgSave;
        private System.Windows.Forms.Timer timer1;
        private System.Windows.Forms.Timer timer;
        private System.Windows.Forms.Timer alarmTimer;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
        private System.Windows.Forms.ToolStripComboBox toolStripComboBox1;
        private C1.Win.FlexViewer.C1FlexViewerPane _ppv;
        private C1.Win.FlexReport.C1FlexReport c1FlexReport1;
        private System.ComponentModel.IContainer components = null;
        #endregion Felder
        #region FlexReport

        /// <summary>
        /// Initialisiert ein neues Object von <see cref="FlexViewer"/>
        /// </summary>
        public FlexViewer()
        {
            InitializeComponent();

            // The connd value read here is replaced three lines later, so only the con setting
            // with the provider prefix reaches the reports.
            connString = TeldaTec.Win.Properties.Settings.Default.connd;
            conn.ConnectionString = TeldaTec.Win.Properties.Settings.Default.con;
            String connectionString = TeldaTec.Win.Properties.Settings.Default.con;
            connString = "Provider=SQLOLEDB.1;" + connectionString;

        }

        /// <summary>
        /// Schliesst das <see cref="FlexViewer"/>
        /// </summary>
        private void button1_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// Liefert eine ganze Zahl für die SQL-Abfrage, sonst NULL
        /// </summary>
        private static string SqlZahl(string wert)
        {
            long zahl;
            // NumberStyles.Integer allows surrounding blanks and a leading sign, and the invariant
            // culture keeps parsing independent of regional settings. For example, " 42 " becomes
            // "42" and "-7" becomes "-7". Null, "4a" or a number too large for long all give the
            // literal NULL, and a NULL comparison in the WHERE clause matches no row.
            if (wert != null && long.TryParse(wert.Trim(), NumberStyles.Integer, CultureInfo.InvariantCulture, out zahl))
                return zahl.ToString(CultureInfo.InvariantCulture);
            return "NULL";
        }

        /// <summary>
        /// Öffnet das Saldo <see cref="FlexViewer"/>
        /// </summary>
        public void OpenSaldo(string art, string a, bool m, DateTime d1, DateTime d2, string k1, string k2, string ko1, string ko2, string ko11, string ko22)
        {
            string c = "";
            // Both branches load named layouts from this one report file, whose folder name ends
            // with the rvs setting.
            string f = @"c://Alrevan//Temp" + TeldaTec.Win.Properties.Settings.Default.rvs + @"//Fibu_Report.flxr";

            // Drops the time of day so that the range starts at midnight. The text is parsed with
            // the current culture, which must read the day.month.year order.
            d1 = Convert.ToDateTime(d1.Day + "." + d1.Month + "." + d1.Year + " " + "00:00:00");


            // art selects the layout. Any other value loads nothing here, yet the pane below still
            // receives c1Report1 as it stands.
            if (art == "Konto-Auszug")
            {
                // The query returns one row per booking detail. Its soll and haben columns add the
                // opening amounts esoll and ehaben to the period amounts. gkonto is the highest
                // account number among the details of the same booking, and st reads Mwst when
                // Steuerkonto is M.
                c1Report1.Load(f, "Konto-Auszug");

                //populating FlexReport dataSource
                //
                c1Report1.DataSource.RecordSource = "SELECT   Bdat,belegnr, Text,b.Kontonr,r.konto ,r.[Jahr],(esoll) as asoll,   (ehaben) as ahaben,(esoll)+(soll) as soll,(ehaben)+(haben) as haben,(esoll)+(soll) as sasoll,   (ehaben)+(haben) as sahaben,( select max(Kontonr)  from fibu_Buchungsdetails  where BuchungId = bu.id) gkonto    ,b.Stproz,case when Steuerkonto ='M' then 'Mwst' end as st   FROM fibu_Buch  bu    left outer join [Fibu_Buchungsdetails] b on b.BuchungId = bu.id   left outer join [fibu_Rahmen] r on b.Kontonr = r.Ktonr "
+ @"     where  bdat between '" + d1 + "' and '" + d2.ToString().Substring(0, 10) + " 23:59'  and b.Kanummer =" + SqlZahl(ko1)
+ @"  and b.Kbnummer = " + SqlZahl(ko1) + @"" + @"and   ktrnr between " + SqlZahl(k1) + " and " + SqlZahl(k2) + " order by bdat";

                // The date filter ends at 23:59 of d2 by taking the first ten characters of
                // d2.ToString(). This relies on the culture's date text beginning with a
                // ten-character date such as dd.MM.yyyy.
                c1Report1.DataSource.ConnectionString = connString;

                // Stamm has to run after Load, because it writes into the fields of the layout
                // just loaded.
                Stamm();
                C1.Win.FlexReport.TextField Fieldb2 = (C1.Win.FlexReport.TextField)c1Report1.Fields["Fieldb2"];
                Fieldb2.Text = "Konten " + k1 + " - " + k2;
                C1.Win.FlexReport.TextField Fieldb3 = (C1.Win.FlexReport.TextField)c1Report1.Fields["Fieldb3"];
                Fieldb3.Text = "Buchungen von " + d1.ToString().Substring(0, 10) + " bis " + d2.ToString().Substring(0, 10);

                C1.Win.FlexReport.TextField Fieldb4 = (C1.Win.FlexReport.TextField)c1Report1.Fields["Fieldb4"];
                Fieldb4.Text = "Kontenart " + a;

                C1.Win.FlexReport.TextField ko = (C1.Win.FlexReport.TextField)c1Report1.Fields["Fieldb5"];
                ko.Text = "Kostenstelle " + ko11;


                C1.Win.FlexReport.TextField koo = (C1.Win.FlexReport.TextField)c1Report1.Fields["Fieldb5"];
                koo.Text = "Konstenträger" + ko22;



            }

            if (art == "Summen- u. Saldenliste")
            {


                // The innermost query sums the period and opening plus period totals per account,
                // class and carry-forward flag, with a null flag counted as 0. The middle level
                // puts soll minus haben into esaldo only for carry-forward rows, and period soll
                // and haben only for the others. It splits the closing balance into ss or hh; for
                // example, sasoll 500 and sahaben 800 give ss 0 and hh 300. The outer level sums
                // all of this per account.
                c1Report1.Load(f, "Saldoliste");

                //populating FlexReport dataSource
                //

                c1Report1.DataSource.RecordSource = @"select bh.Ktonr ,bh.Konto,SUM(esaldo ) as esaldo ,bh.Klasse,SUM(soll) as soll,SUM(haben) as haben,SUM(ss) as ss,  SUM(hh) as hh,suM(saldo) as saldo
            from(
			select b.Ktonr ,b.Konto
			,case when b.Saldovortrag = 1 then  
            b.soll-haben
				else  0 end as esaldo
			,b.Klasse,case when b.Saldovortrag <> 1 then isnull(b.soll,0) else 0 end as soll,  case when b.Saldovortrag <> 1 then isnull(b.haben,0 ) 
            else 0 end as haben ,  case when b.sasoll-sahaben < 0 then 0 else b.sasoll-sahaben end as ss,  
            case when b.sasoll-sahaben < 0 then  sahaben-sasoll     else 0 end as hh,isnull(b.soll-b.haben,0)  as saldo
			from(
			SELECT   [Ktonr] ,r.[Konto] ,Klasse,isnull(Saldovortrag,0) as Saldovortrag,SUM(soll) as soll,SUM(haben) as haben,SUM(esoll)+SUM(soll) as sasoll, 
            SUM(ehaben)+SUM(haben) as sahaben  
			FROM  [Fibu_Buchungsdetails] b 
            left outer join Fibu_Buch bu on bu.id = b.buchungid   
            left outer join [fibu_Rahmen] r on b.Kontonr = r.Ktonr 
            where  bu.bdat between '" + d1.ToString().Substring(0, 10) + "' and '" + d2.ToString().Substring(0, 10) + @" 23:59' and   ktrnr between " + SqlZahl(k1) + " and " + SqlZahl(k2) + @" and b.Kanummer =" + SqlZahl(ko1) + @"
            and b.Kbnummer = " + SqlZahl(ko1) + @" 
            group by r.[Ktonr] ,r.[Konto] ,Klasse ,Saldovortrag
            )
            as b
            )
            as bh
            group by bh.[Ktonr] ,bh.[Konto] ,Klasse      
            order by bh.Ktonr   
            ";

                // As in the statement above, the ranges pass through SqlZahl, so non-numeric input
                // yields no rows.
                c1Report1.DataSource.ConnectionString = connString;

                Stamm();
                C1.Win.FlexReport.TextField Fieldb2 = (C1.Win.FlexReport.TextField)c1Report1.Fields["Fieldb2"];
                Fieldb2.Text = "Konten " + k1 + " - " + k2;
                C1.Win.FlexReport.TextField Fieldb3 = (C1.Win.FlexReport.TextField)c1Report1.Fields["Fieldb3"];
                Fieldb3.Text = "Buchungen von " + d1.ToString().Substring(0, 10) + " bis " + d2.ToString().Substring(0, 10);

                C1.Win.FlexReport.TextField Fieldb4 = (C1.Win.FlexReport.TextField)c1Report1.Fields["Fieldb4"];
                Fieldb4.Text = "Kontenart " + a;

                C1.Win.FlexReport.TextField ko = (C1.Win.FlexReport.TextField)c1Report1.Fields["Fieldb5"];
                ko.Text = "Kostenstelle " + ko11;


                C1.Win.FlexReport.TextField koo = (C1.Win.FlexReport.TextField)c1Report1.Fields["Fieldb5"];
                koo.Text = "Konstenträger" + ko22;

            }


            // When m is true, the report is handed to the pane before Print, since the pane prints
            // its DocumentSource. The form closes once Print returns. Otherwise the report is only
            // displayed.
            if (m)
            {
                this._ppv.DocumentSource = c1Report1;
                _ppv.Print();
                this.Close();
            }
            else
            {
                this._ppv.DocumentSource = c1Report1;

            }
        }
        /// <summary>
        /// Each company setting is written only when Laden returns true, so a missing setting
        /// leaves the layout's own text in that field. The layout must contain every field named
        /// here, because the casts assume TextField entries.
        /// </summary>
        public void Stamm()
        {
            string fieldname;
            string c = "";
            //Stammdaten

            //Firma 
            if (Einstellungen.Instance.Laden("Firmenname", out fieldname))
            {
                C1.Win.FlexReport.TextField Fieldname = (C1.Win.FlexReport.TextField)c1Report1.Fields["Fieldname"];
                Fieldname.Text = fieldname;
            }

            if (Einstellungen.Instance.Laden("FirmeATU", out fieldname))
            {
                C1.Win.FlexReport.TextField Fieldort = (C1.Win.FlexReport.TextField)c1Report1.Fields["Fieldort"];
                Fieldort.Text = "ATU Nr.: " + fieldname;
            }

            if (Einstellungen.Instance.Laden("FirmeSteuerNr", out fieldname))
            {
                C1.Win.FlexReport.TextField Fieldort1 = (C1.Win.FlexReport.TextField)c1Report1.Fields["Fieldort1"];
                Fieldort1.Text = "Steuer Nr.: " + fieldname;
            }

            if (Einstellungen.Instance.Laden("FirmeBerater", out fieldname))
            {
                C1.Win.FlexReport.TextField Fieldb = (C1.Win.FlexReport.TextField)c1Report1.Fields["Fieldb"];
                Fieldb.Text = fieldname;
            }

            if (Einstellungen.Instance.Laden("FirmeBeraterstrasse", out fieldname))
            {
                C1.Win.FlexReport.TextField Fieldb2 = (C1.Win.FlexReport.TextField)c1Report1.Fields["Fieldb1"];
                Fieldb2.Text = fieldname;
                c = fieldname;
            }
            // Fieldb1 first gets the street alone, which is kept in c. When the city setting
            // exists, Fieldb1 is rewritten as street, space, city. Without a street setting, the
            // text starts with a space.
            if (Einstellungen.Instance.Laden("FirmeBeraterOrt", out fieldname))
            {
                C1.Win.FlexReport.TextField Fieldb1 = (C1.Win.FlexReport.TextField)c1Report1.Fields["Fieldb1"];
                Fieldb1.Text = c + " " + fieldname;
            }
        }
        public System.Drawing.Bitmap GenerateQR(int width, int height, string text)
        {
            // Zero margin lets the code fill the whole requested width and height. The writer's
            // output is wrapped in a new Bitmap that is returned to the caller.
            var writer = new ZXing.BarcodeWriter();
            var criteria = new EncodingOptions { Width = width, Height = height, Margin = 0 };
            writer.Options = criteria;
            writer.Format = BarcodeFormat.QR_CODE;
            System.Drawing.Bitmap result = new System.Drawing.Bitmap(writer.Write(text));
            return result;
        }
        /// <summary>
        /// Öffnet das Mahnungen <see cref="FlexViewer"/>
        /// </summary>
        public void OpenMahnungr(long id, string hs)
        {
            // reporttyp is set first, because the customer lookups further down pass it along.
            reporttyp = RvsTyp.Mahnung;
            this.Id = id;
            this.h = hs;
            farbe();

            string c = @"c://Alrevan//Temp" + TeldaTec.Win.Properties.Settings.Default.rvs + @"//Verkauf_Report.flxr";
            // Unlike OpenSaldo, this report is bound to a ready DataTable through Recordset
            // instead of a SQL RecordSource.
            c1Report1.Load(c, "Bericht_Mahnung");

            //populating FlexReport dataSource
            //
            System.Data.DataTable t = TeldaTec.Logik.DBAccess.MahnungenSelectPrintByrId(id, hs);

            // The later code reads t.Rows[0] several times, so the query must return at least one
            // row.
            c1Report1.DataSource.Recordset = t;
            c1Report1.DataSource.ConnectionString = connString;

            this._ppv.DocumentSource = c1Report1;

            // Bildaufbereitung
            //
            DataRow r = t.Rows[0];

            string picture;

            // The header image is set only when the toolbar button is checked and the
            // StReportImagename setting exists. Its file name is combined with the report folder
            // path. The footer below follows the same rule with its own setting and Field4.
            if (this.checkBoxKopf.Checked)
            {
                if (Einstellungen.Instance.Laden("StReportImagename", out picture))
                {
                    string path = System.IO.Path.Combine(@"c://Alrevan//Temp" + TeldaTec.Win.Properties.Settings.Default.rvs, picture);

                    C1.Win.FlexReport.ImageField f = (C1.Win.FlexReport.ImageField)c1Report1.Fields["Field3"];
                    f.Picture = path;
                }
            }

            if (this.checkBoxFus.Checked)
            {
                if (Einstellungen.Instance.Laden("StReportFImagename", out picture))
                {
                    string path = System.IO.Path.Combine(@"c://Alrevan//Temp" + TeldaTec.Win.Properties.Settings.Default.rvs, picture);

                    C1.Win.FlexReport.ImageField f = (C1.Win.FlexReport.ImageField)c1Report1.Fields["Field4"];
                    f.Picture = path;
                }

            }

            // hs must be integer text that fits Int16, otherwise Convert throws before any mail
            // data is collected.
            Seitenansicht(Convert.ToInt16(hs));

            DataTable t1 = TeldaTec.Logik.DBAccess.KundenSelectById(Convert.ToInt64(t.Rows[0]["KundenId"]), Convert.ToInt16(reporttyp));
            // Exactly one customer row is required to take both addresses. Otherwise the mail
            // fields keep their earlier values.
            if (t1 != null && t1.Rows.Count == 1)
            {
                mail1An = t1.Rows[0]["Email1"].ToString();
                mail1Cc = t1.Rows[0]["Email2"].ToString();
            }

            // This replaces the id argument. The contact lookup below still receives the original
            // id parameter.
            Id = Convert.ToInt64(t.Rows[0]["Id"]);


            // The second lookup only refreshes the main address. The Cc address stays as taken
            // from the customer record.
            if (ansprechpartner != "") t1 = TeldaTec.Logik.DBAccess.AnsprechpartnerSelectByIdA(id, 4);
            else t1 = TeldaTec.Logik.DBAccess.KundenSelectById(Convert.ToInt64(t.Rows[0]["KundenId"]), Convert.ToInt16(reporttyp));
            if (t1 != null && t1.Rows.Count == 1)
            {
                mail1An = t1.Rows[0]["Email1"].ToString();
            }

            // With no row from the second lookup the line stays empty.
            if (t1 != null && t1.Rows.Count > 0)
                a = Convert.ToString(t1.Rows[0]["Vorname"]) + " " + Convert.ToString(t1.Rows[0]["Name1"]) + " " + Convert.ToString(t1.Rows[0]["Strasse"]) + " " +
                    Convert.ToString(t1.Rows[0]["Plz"]) + " " + Convert.ToString(t1.Rows[0]["Ort"]) + " " + Convert.ToString(t1.Rows[0]["Telefon1"]) + " " + Convert.ToString(t1.Rows[0]["Telefon2"]) + " " + Convert.ToString(t1.Rows[0]["Telefon3"]);


            // This value feeds the subject. For example, an rNummer of 1234 gives
            // "Zahlungserinnerung 1234".
            anummer = Convert.ToString(t.Rows[0]["rNummer"]);


            // Convert.ToDateTime throws on a DBNull value, so the Datum column must be filled.
            datum = Convert.ToDateTime(t.Rows[0]["Datum"]);

            mail1Betreff = "Zahlungserinnerung " + anummer;
        }


        #endregion FlexReport
    }
}
