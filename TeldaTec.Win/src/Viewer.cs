/*
 * Shows business documents and time sheets in a docked ReportViewer window and prepares the mail
 * fields for sending them. Each Open method records the document kind and id and configures
 * reportViewer, in most cases as a local report whose file name is loaded from Einstellungen. It
 * copies the rows returned by Logik.DBAccess position by position into a typed dataset table,
 * builds an address block on the first row where needed, and calls Seitenansicht(0). It then looks
 * up a recipient address in the contact, supplier or employee table and sets the mail subject from
 * the document number. The methods whose names end in s run the matching Open method first and
 * only then call Drucken(true, false).
 */
using System;
using System.Collections.Generic;
using System.Collections;
using System.Linq;
using System.Windows.Forms;
using System.Data;
using System.Data.SqlClient;
using System.IO;
using Microsoft.Win32;
using Logik = TeldaTec.Logik;
using TeldaTec.Logik;
using System.Net;
using Microsoft.Reporting.WinForms;
using System.Net.Security;
using System.Security.Cryptography.X509Certificates;
using TeldaTec.Win;
using TeldaTec.Win.Reports;
using System.Net.Mail;
using C1.C1Preview;
using C1.C1Report;



namespace TeldaTec.Win
{
    public partial class Viewer : WeifenLuo.WinFormsUI.Docking.DockContent
    {
        #region Membervariablen

        SqlConnection conn = new SqlConnection();

        /// <summary>
        /// A second set of recipient, copy and subject fields plus a number; the Open methods shown
        /// here write only to the mail1 fields below.
        /// </summary>
        string mailAn, mailCc, mailBetreff;
        int mailsach;
        /// <summary>
        /// Filled by the Open methods: mail1An from Email1 of the looked-up row, mail1Cc from
        /// Email2 only in OpenTime and OpenPreisanfrage2, and mail1Betreff from a document label
        /// plus its number, or the caller's text in OpenTime.
        /// </summary>
        string mail1An, mail1Cc, mail1Betreff;

        public int art = 0;

        /// <summary>
        /// Kind of the loaded document; OpenTime, OpenPreisanfrage and OpenBestellung set it, while
        /// OpenPreisanfrage2 leaves the previous value in place.
        /// </summary>
        private RvsTyp reporttyp;
        /// <summary>
        /// Key of the loaded record, copied from the Open argument; OpenPreisanfrage2 does not
        /// change it.
        /// </summary>
        private long id;
        private string a = "";
        private string DisplayName = "";
        private string H = "";
        private string b = "";

        private int statusid = 0;
        /// <summary>
        /// Contact name from the Ansprechpartner column; after the copy loop it holds the last
        /// source row's value and decides whether the mail address comes from the contact or the
        /// supplier table.
        /// </summary>
        private string ansprechpartner = "";
        private long Ansprechpartnerid = 0;
        private Mail mail1 = null;
        
        public bool m;

        private string druckername;

        private DateTime ddatum;
        private bool gedruckt = false;
        private double rechnungsbetrag;
        private string h;
        private string Bar;
        /// <summary>
        /// Document number read from the first result row and appended to the mail subject.
        /// </summary>
        private string anummer;
        private long nummer;
        /// <summary>
        /// Date read from the Datum column of the first result row.
        /// </summary>
        private DateTime datum;
        private Main main;
        private Rechnungen rechnungen;
        MailAddress from;

        private string strmail1;
        private string strName;
        private string strServer;
        private string strBenutzer;
        private string strPasswort;

        private Microsoft.Reporting.WinForms.ReportViewer reportViewer1 = new Microsoft.Reporting.WinForms.ReportViewer();

        #endregion

        private IList<Stream> m_streams;

        private int m_currentPageIndex;

        #region Steuerelemente

        private System.Windows.Forms.Panel panelBorderTop;
        private System.Windows.Forms.ContextMenuStrip cTab;
        private System.Windows.Forms.ToolStripMenuItem cTabSchließen;
        private System.Windows.Forms.Panel panelLeft;
        private System.Windows.Forms.Button cmdSave;
        private System.Windows.Forms.Button cmdSend;
        private System.Windows.Forms.Button cmdPrint;
        private System.Windows.Forms.BindingSource AngebotBindingSource;
        private TeldaTec.Win.Reports.RepAngebot RepAngebot;
        private TeldaTec.Win.Reports.RepRechnungen RepRechnungen;
        private System.Windows.Forms.BindingSource RechnungenBindingSource;
        private TeldaTec.Win.Reports.RepAuftraege RepAuftraege;
        private System.Windows.Forms.BindingSource AuftraegeBindingSource;
        private TeldaTec.Win.Reports.RepLieferschein RepLieferschein;
        private System.Windows.Forms.BindingSource LieferscheinBindingSource;
        public Microsoft.Reporting.WinForms.ReportDataSource reportDataSource12;
        public Microsoft.Reporting.WinForms.ReportDataSource reportDataSource11;
        public Microsoft.Reporting.WinForms.ReportDataSource reportDataSource1;
        private TeldaTec.Win.Reports.RepMahnung RepMahnung;
        private System.Windows.Forms.BindingSource MahnungBindingSource;
        public Microsoft.Reporting.WinForms.ReportDataSource reportDataSource13;
        private System.Windows.Forms.ToolStrip tMain;
        private System.Windows.Forms.ToolStripButton tMainClose;
        private System.Windows.Forms.ToolStripSeparator tMainSep1;
        private System.Windows.Forms.SaveFileDialog dlgSave;
        private System.Windows.Forms.Button button1;
        private System.Windows.Forms.PrintDialog dlgPrint;
        private System.Windows.Forms.BindingSource KundenSource;
        private System.Windows.Forms.BindingSource bindingSource1;
        private TeldaTec.Win.Reports.RepKundendetails RepKundendetails;
        private System.Windows.Forms.BindingSource KundendetailsBindingSource;
        private System.Windows.Forms.BindingSource gutbindingSource2;
        private System.Windows.Forms.BindingSource bindingSource2;
        private TeldaTec.Win.Reports.RepGutschrift RepGutschrift;
        /// <summary>
        /// Its Checked state becomes the report parameter Kopf as the string "True" or "False";
        /// OpenTime hides this button and checkBoxFus.
        /// </summary>
        private System.Windows.Forms.ToolStripButton checkBoxKopf;
        private System.Windows.Forms.ToolStripButton checkBoxFus;
        private System.Windows.Forms.BindingSource timebindingSource3;
        private TeldaTec.Win.Reports.timeDataSet timeDataSet;
        private TeldaTec.Win.Reports.timeDataSetTableAdapters.KundeprintTableAdapter kundeprintTableAdapter;
        private TeldaTec.Win.Reports.HeizwerkDataSet heizwerkDataSet;
        private System.Windows.Forms.BindingSource bindingSource3;
        private System.Windows.Forms.BindingSource bindingSource4;
        private TeldaTec.Win.Reports.RepRechneu repRechneu;
        private Microsoft.Reporting.WinForms.ReportViewer reportViewer;
        private System.ComponentModel.IContainer components = null;

        #endregion

        /// <summary>
        /// Only builds the designer-defined controls; no report is loaded until one of the Open
        /// methods runs.
        /// </summary>
        public Viewer()
        {
            InitializeComponent();
        }

        private void cTabSchließen_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// Processes pending window messages, including paint requests, while the form is loading.
        /// </summary>
        private void Viewer_Load(object sender, EventArgs e)
        {
            Application.DoEvents();
        }

        /// <summary>
        /// Loads the time report for record id between d1 and d2; h becomes the mail subject, r a
        /// printer name when non-empty, and dr true calls Drucken right after loading.
        /// </summary>
        public void OpenTime(long id, DateTime d1,DateTime d2, string h, bool dr, string r)
        {
            H = h;
            checkBoxKopf.Visible = false;
            checkBoxFus.Visible = false;
            reporttyp = RvsTyp.Lieferung1;
            this.id = id;
            // An empty r keeps whatever printer the print dialog already has.
            if (r != "") dlgPrint.PrinterSettings.PrinterName = r;
            #region ReportViewer

            // Paired with the ResumeLayout near the end of this method, so the many property
            // changes below cause a single layout pass.
            reportViewer.SuspendLayout();

                reportViewer.BorderStyle = BorderStyle.None;
                reportViewer.Dock = DockStyle.Fill;

                // The name DataSet1 has to match the data set name the report definition expects,
                // or the report finds no data.
                ReportDataSource rpd = new ReportDataSource("DataSet1");
                rpd.Value = timebindingSource3;
                // Neither the data source nor the ReportRefresh handler added below is removed
                // here, so each Open call on the same Viewer adds one more of each.
                reportViewer.LocalReport.DataSources.Add(rpd);

                reportViewer.LocalReport.EnableExternalImages = true;
                reportViewer.LocalReport.EnableHyperlinks = true;
                string myreport;
            // The report file name comes from the ReportTime setting; if loading fails, myreport
            // is whatever Laden returns through out.
            Logik.Einstellungen.Instance.Laden("ReportTime", out myreport);
            Logik.Einstellungen.Instance.Laden("ReportTime", out myreport);
            // The rvs setting is appended to the base folder string without a separator, and
            // Path.Combine then joins the report file name with one.
            reportViewer.LocalReport.ReportPath = Path.Combine(@"c://Alrevan//Temp" +
                TeldaTec.Win.Properties.Settings.Default.rvs, myreport);
 
                reportViewer.Location = new System.Drawing.Point(0, 30);
                reportViewer.Name = "reportViewer";
                reportViewer.ShowBackButton = false;
                reportViewer.ShowDocumentMapButton = false;
                reportViewer.ShowFindControls = false;
                reportViewer.ShowPrintButton = false;
                reportViewer.Size = new System.Drawing.Size(636, 444);
                reportViewer.TabIndex = 13;
                reportViewer.ZoomMode = ZoomMode.PageWidth;
                reportViewer.ZoomPercent = 100;
                reportViewer.ReportRefresh += new System.ComponentModel.CancelEventHandler(reportViewer_ReportRefresh);

                DataTable data = null;

                // Falls back to the Kundeprint query only when the first query returns null; an
                // empty table is kept and gives an empty report.
                data = Logik.DBAccess.TimeSelectPrintById(id, d1,d2,"MitarbeiterprinttagStd");
                if(data == null)
                    data = Logik.DBAccess.TimeSelectPrintById(id, d1, d2, "Kundeprint");

                // Clears rows from any earlier load so the report shows only this query's result.
                timeDataSet.Kundeprint.Rows.Clear();

                foreach (DataRow r1 in data.Rows)
                {
                    timeDataSet.KundeprintRow row3 = timeDataSet.Kundeprint.NewKundeprintRow();
                    // Copies by position, so the query's column order must match the typed
                    // Kundeprint table; only indexes below Count - 1 are copied, e.g. 5 source
                    // columns copy indexes 0 to 3 and the last column is dropped.
                    for (int i = 0; i <= data.Columns.Count; i++)
                    {
                        if (i < data.Columns.Count - 1)
                        {
                            row3[i] = r1[i];
                        }                     
                        else
                        {
                            if (timeDataSet.Kundeprint.Rows.Count == 0)
                            {
                            }
                        }
                    }
                    timeDataSet.Kundeprint.Rows.Add(row3);
                }
               


                reportViewer.SetDisplayMode(Microsoft.Reporting.WinForms.DisplayMode.PrintLayout);

                // The employee lookup needs a first row; with no rows the mail fields keep their
                // previous values.
                if(data.Rows.Count>0)
                {
                    // Uses PersonId of the first row only, so all rows are treated as belonging to
                    // one employee for mailing.
                    DataTable dataless = Logik.DBAccess.MitarbeiterSelectById(Convert.ToInt64(data.Rows[0]["PersonId"]));

                    // Addresses are taken only when exactly one employee row matches; zero or
                    // several matches leave mail1An and mail1Cc unchanged.
                    if (dataless != null && dataless.Rows.Count == 1)
                    {
                        mail1An = dataless.Rows[0]["Email1"].ToString();
                        mail1Cc = dataless.Rows[0]["Email2"].ToString();
                    }
                }

                
                Seitenansicht(0);

                reportViewer.ResumeLayout();

                mail1Betreff = h;

                // Printing, when requested, happens after the data, layout and mail fields are all
                // set.
                if(dr)Drucken(true,false);

            #endregion

        }

        /// <summary>
        /// Shows the price request as a server-side report instead of a local one; data must hold
        /// at least one row with LieferantId, beNummer and Datum, which are used only for the mail
        /// fields.
        /// </summary>
        public void OpenPreisanfrage2(long id, DataTable data)
        {

            #region ReportViewer

            reportViewer.SuspendLayout();
                // The user name and password come from application settings, with an empty domain.
                reportViewer.ServerReport.ReportServerCredentials.NetworkCredentials = new System.Net.NetworkCredential(TeldaTec.Win.Properties.Settings.Default.ReportServerBenutzer, TeldaTec.Win.Properties.Settings.Default.ReportServerPasswort, "");
                // Remote mode makes the report server fetch the data itself, so no local data
                // source is added here.
                reportViewer.ProcessingMode = Microsoft.Reporting.WinForms.ProcessingMode.Remote;
                reportViewer.ServerReport.ReportPath = "/RVS/RepPreisanfrage";
                reportViewer.ServerReport.ReportServerUrl = new System.Uri("http://report.example/reportserver");


                Microsoft.Reporting.WinForms.ReportParameter[] param = new Microsoft.Reporting.WinForms.ReportParameter[2];

                // Passes a connection string built from the con setting as catalog, and the record
                // key as text, to the server report.
                param[0] = new Microsoft.Reporting.WinForms.ReportParameter("conn", "Data Source=RVS;Initial Catalog=" + TeldaTec.Win.Properties.Settings.Default.con, false);
                param[1] = new Microsoft.Reporting.WinForms.ReportParameter("Id", Convert.ToString(id), false);

                // A second SuspendLayout on top of the one above; layout suspension is counted, so
                // both ResumeLayout calls at the end are needed before layout runs again.
                reportViewer.SuspendLayout();

                reportViewer.BorderStyle = BorderStyle.None;
                reportViewer.Dock = DockStyle.Fill;
               
                reportViewer.ServerReport.SetParameters(param);

                reportViewer.Location = new System.Drawing.Point(0, 30);
                reportViewer.Name = "reportViewer";
                reportViewer.ShowBackButton = false;
                reportViewer.ShowDocumentMapButton = false;
                reportViewer.ShowFindControls = false;
                reportViewer.ShowPrintButton = false;
                reportViewer.Size = new System.Drawing.Size(636, 444);
                reportViewer.TabIndex = 13;
                reportViewer.ZoomMode = Microsoft.Reporting.WinForms.ZoomMode.PageWidth;
                reportViewer.ZoomPercent = 100;
                reportViewer.ReportRefresh += new System.ComponentModel.CancelEventHandler(reportViewer_ReportRefresh);

               

                string kopffus = getkopffus();

                // Report parameters are strings, so the checked state is passed as "True" or
                // "False".
                string kpf = "False";
                if (checkBoxKopf.Checked) kpf = "True";

                Microsoft.Reporting.WinForms.ReportParameter[] param1 = new Microsoft.Reporting.WinForms.ReportParameter[2];

                param1[0] = new Microsoft.Reporting.WinForms.ReportParameter("Kopf", kpf, false);

                string fus = "False";
                if (checkBoxFus.Checked) fus = "True";

                param1[1] = new Microsoft.Reporting.WinForms.ReportParameter("Fus", fus, false);

                reportViewer.LocalReport.SetParameters(param1);
                reportViewer.RefreshReport();
                reportViewer.ResumeLayout(false);
                reportViewer.ResumeLayout();

                // Rows[0] throws when data is empty, so callers must pass at least one row.
                DataTable dataless = Logik.DBAccess.LieferantenSelectById(Convert.ToInt64(data.Rows[0]["LieferantId"]));

                if (dataless != null && dataless.Rows.Count == 1)
                {
                    mail1An = dataless.Rows[0]["Email1"].ToString();
                    mail1Cc = dataless.Rows[0]["Email2"].ToString();
                }
                anummer = Convert.ToString(data.Rows[0]["beNummer"]);
                datum = Convert.ToDateTime(data.Rows[0]["Datum"]);
                // The subject uses beNummer from the passed table, labelled "Angebot".
                mail1Betreff = "Angebot " + anummer;
            #endregion
        }

        /// <summary>
        /// Loads the price request and then calls Drucken(true, false) straight away, with no
        /// preview step in between.
        /// </summary>
        public void OpenPreisanfrages(long id)
        {
            OpenPreisanfrage(id);
            Drucken(true,false);
        }

        /// <summary>
        /// Loads a price request into the shared RepAngebot table as a local report, builds the
        /// recipient address block on the first row, and picks the mail address from the contact or
        /// the supplier.
        /// </summary>
        public void OpenPreisanfrage(long id)
        {
            reporttyp = RvsTyp.Preisanfrage;

            this.id = id;
            #region ReportViewer

            reportViewer.SuspendLayout();

                reportViewer.BorderStyle = BorderStyle.None;
                reportViewer.Dock = DockStyle.Fill;

                // The same data source name and binding source are used by OpenBestellung, so both
                // documents share one report table layout.
                ReportDataSource rpd = new ReportDataSource("RepAngebot_Angebot");
                rpd.Value = AngebotBindingSource;
                reportViewer.LocalReport.DataSources.Add(rpd);

                reportViewer.LocalReport.EnableExternalImages = true;
                reportViewer.LocalReport.EnableHyperlinks = true;

                string myreport;
                // The report file name comes from the ReportPreisAn setting.
                Logik.Einstellungen.Instance.Laden("ReportPreisAn", out myreport);
                reportViewer.LocalReport.ReportPath = Path.Combine(@"c://Alrevan//Temp" + TeldaTec.Win.Properties.Settings.Default.rvs, myreport);
 

                reportViewer.Location = new System.Drawing.Point(0, 30);
                reportViewer.Name = "reportViewer";
                reportViewer.ShowBackButton = false;
                reportViewer.ShowDocumentMapButton = false;
                reportViewer.ShowFindControls = false;
                reportViewer.ShowPrintButton = false;
                reportViewer.Size = new System.Drawing.Size(636, 444);
                reportViewer.TabIndex = 13;
                reportViewer.ZoomMode = ZoomMode.PageWidth;
                reportViewer.ZoomPercent = 100;
                reportViewer.ReportRefresh += new System.ComponentModel.CancelEventHandler(reportViewer_ReportRefresh);

                DataTable data = Logik.DBAccess.PreisanfrageSelectPrintById(id);
                // The two byte-array columns make the source two columns wider than the query
                // result; the copy loop skips their values and uses those two positions in the
                // target row for image paths.
                data.Columns.Add("RtfText", typeof(System.Byte[]));
                data.Columns.Add("RtfTextF", typeof(System.Byte[]));

                string kopffus = getkopffus();

                string kpf = "False";
                if (checkBoxKopf.Checked) kpf = "True";

                Microsoft.Reporting.WinForms.ReportParameter[] param1 = new Microsoft.Reporting.WinForms.ReportParameter[2];

                param1[0] = new Microsoft.Reporting.WinForms.ReportParameter("Kopf", kpf, false);

                string fus = "False";
                if (checkBoxFus.Checked) fus = "True";

                param1[1] = new Microsoft.Reporting.WinForms.ReportParameter("Fus", fus, false);

                reportViewer.LocalReport.SetParameters(param1);


                RepAngebot.Angebot.Rows.Clear();

                // All query rows are copied, but only the first one gets the image paths and the
                // address block.
                foreach (DataRow r1 in data.Rows)
                {
                    RepAngebot.AngebotRow row3 = RepAngebot.Angebot.NewAngebotRow();
                    // Worked example: a 20-column query grows to Count 22; indexes 0 to 19 are
                    // copied, index 15 is replaced by umwandelntext, indexes 20 and 21 receive
                    // image paths on the first row only, and index 22 writes nothing.
                    for (int i = 0; i <= data.Columns.Count; i++)
                    {
                        if (i < data.Columns.Count - 2)
                        {
                            row3[i] = r1[i];
                        }
                        // Overwritten on every column of every row, so after the loop it holds the
                        // Ansprechpartner of the last row.
                        ansprechpartner = r1["Ansprechpartner"].ToString();
                        // Column 15 is copied as usual and then replaced by the result of
                        // umwandelntext on its string value.
                        if (i == 15) row3[i] = umwandelntext(Convert.ToString(r1[i]));
                        else
                        {
                            // The target table is still empty only while the first row is being
                            // built, so image paths go on that row alone.
                            if (RepAngebot.Angebot.Rows.Count == 0)
                            {
                                if (i == data.Columns.Count - 2)
                                {
                                    string iname;
                                    // When a setting fails to load, that image column stays at its
                                    // default value.
                                    if (Logik.Einstellungen.Instance.Laden("StReportImagename", out iname))
                                    {
                                        string imagename = Path.Combine(@"c://Alrevan//Temp" + TeldaTec.Win.Properties.Settings.Default.rvs, iname);
                                        row3[i] = imagename;
                                    }
                                }
                                if (i == data.Columns.Count - 1)
                                {
                                    string finame;
                                    if (Logik.Einstellungen.Instance.Laden("StReportFImagename", out finame))
                                    {
                                        string imagenamea = Path.Combine(@"c://Alrevan//Temp" + TeldaTec.Win.Properties.Settings.Default.rvs, finame);
                                        row3[i] = imagenamea;
                                    }
                                }
                            }
                        }
                    }
                    RepAngebot.Angebot.Rows.Add(row3);
                }
                // With the Ansprechpartnerzhd setting equal to "1", the contact line gets the
                // prefix "z. Hd. "; any other value or a failed load adds no prefix.
                string ansprechpartnerzhd = "";
                string anw;
                if (Logik.Einstellungen.Instance.Laden("Ansprechpartnerzhd", out anw))
                    if (anw == "1") ansprechpartnerzhd = "z. Hd. ";

                // Rows[0] throws if the query returned no rows, so a price request needs at least
                // one row.
                DataRow drR = RepAngebot.Angebot.Rows[0];
                
                // Builds the address block by appending lines to the salutation; e.g. Anrede
                // "Herr", Titel "Dr.", Vorname "X", Name1 "Y", Plz "1010", Ort "Z", Land
                // "Österreich" gives "Herr", "Dr. X Y", "1010 Z" with no country line.
                drR["Anrede"] += "\r\n";
                // With an empty Name1 no name line is written at all; otherwise the title form
                // wins, then company customers get Name1 alone, then Vorname plus Name1, then
                // Name1 alone.
                if (Convert.ToString(drR["Name1"]) != "")
                    if (Convert.ToString(drR["Titel"]) != "")
                    {
                         drR["Anrede"] +=
                            Convert.ToString(drR["Titel"]) + " " +
                            Convert.ToString(drR["Vorname"]) + " " +
                            Convert.ToString(drR["Name1"]) + "\r\n";
                    }
                    else
                        if (Convert.ToBoolean(drR["Firmenkunde"]))
                        {
                            drR["Anrede"] += Convert.ToString(drR["Name1"]) + "\r\n";
                        }
                        else
                            if (Convert.ToString(drR["Vorname"]) != "")
                            {
                                drR["Anrede"] += Convert.ToString(drR["Vorname"]) + " " + Convert.ToString(drR["Name1"]) + "\r\n";
                            }
                            else
                            {
                                drR["Anrede"] += Convert.ToString(drR["Name1"]) + "\r\n";
                            }


                // Each following line is written only when its field is non-empty; Plz is printed
                // only together with a non-empty Ort.
                if (Convert.ToString(drR["Name2"]) != "")
                    drR["Anrede"] += Convert.ToString(drR["Name2"]) + "\r\n";
                if (Convert.ToString(drR["Ansprechpartner"]) != "")
                    drR["Anrede"] += ansprechpartnerzhd + Convert.ToString(drR["Ansprechpartner"]) + "\r\n";
                if (Convert.ToString(drR["Strasse"]) != "")
                    drR["Anrede"] += Convert.ToString(drR["Strasse"]) + "\r\n";
                if (Convert.ToString(drR["Ort"]) != "")
                    drR["Anrede"] += Convert.ToString(drR["Plz"]) + " " + Convert.ToString(drR["Ort"]) + "\r\n";
                // The country line is left out only for "Österreich"; an empty Land is not equal
                // to it, so it adds an empty line.
                if (Convert.ToString(drR["Land"]) != "Österreich")
                    drR["Anrede"] += Convert.ToString(drR["Land"]) + "\r\n";

                b = Convert.ToString(drR["Liefer"]);

                reportViewer.SetDisplayMode(DisplayMode.PrintLayout);



                Seitenansicht(0);

                reportViewer.ResumeLayout();

                // A contact name on the last row switches the lookup to the contact record for
                // this id with kind 6; otherwise the supplier of the first row is used.
                DataTable dataless=null;
                if (ansprechpartner != "")
                    dataless = Logik.DBAccess.AnsprechpartnerSelectByIdA(id, 6);
                else
                    dataless=Logik.DBAccess.LieferantenSelectById(Convert.ToInt64(data.Rows[0]["LieferantId"]));

                // Only Email1 is taken, and only for exactly one match; mail1Cc keeps any earlier
                // value.
                if (dataless != null && dataless.Rows.Count == 1)
                {
                    mail1An = dataless.Rows[0]["Email1"].ToString();
                }
                anummer = Convert.ToString(data.Rows[0]["anummer"]);
                datum = Convert.ToDateTime(data.Rows[0]["Datum"]);
                // The subject is "Preisanfrage " followed by the anummer of the first row.
                mail1Betreff = "Preisanfrage " + anummer;
            #endregion
        }

        /// <summary>
        /// Loads the order and then calls Drucken(true, false) straight away.
        /// </summary>
        public void OpenBestellungs(long id)
        {
            OpenBestellung(id);
            Drucken(true,false);
        }

        /// <summary>
        /// Follows the same steps as OpenPreisanfrage, differing only in the report setting
        /// ReportBestell, the query BestellSelectPrintById, contact kind 11 and the subject label
        /// "Bestellung".
        /// </summary>
        public void OpenBestellung(long id)
        {
            reporttyp = RvsTyp.Bestellung;
            this.id = id;
            #region ReportViewer

            reportViewer.SuspendLayout();

                reportViewer.BorderStyle = BorderStyle.None;
                reportViewer.Dock = DockStyle.Fill;

                ReportDataSource rpd = new ReportDataSource("RepAngebot_Angebot");
                rpd.Value = AngebotBindingSource;
                reportViewer.LocalReport.DataSources.Add(rpd);

                reportViewer.LocalReport.EnableExternalImages = true;
                reportViewer.LocalReport.EnableHyperlinks = true;

                string myreport;
                Logik.Einstellungen.Instance.Laden("ReportBestell", out myreport);
                reportViewer.LocalReport.ReportPath = Path.Combine(@"c://Alrevan//Temp" + TeldaTec.Win.Properties.Settings.Default.rvs, myreport);

                reportViewer.Location = new System.Drawing.Point(0, 30);
                reportViewer.Name = "reportViewer";
                reportViewer.ShowBackButton = false;
                reportViewer.ShowDocumentMapButton = false;
                reportViewer.ShowFindControls = false;
                reportViewer.ShowPrintButton = false;
                reportViewer.Size = new System.Drawing.Size(636, 444);
                reportViewer.TabIndex = 13;
                reportViewer.ZoomMode = ZoomMode.PageWidth;
                reportViewer.ZoomPercent = 100;
                reportViewer.ReportRefresh += new System.ComponentModel.CancelEventHandler(reportViewer_ReportRefresh);

                // As in OpenPreisanfrage, two byte-array columns are appended so the last two
                // target positions can take image paths.
                DataTable data = Logik.DBAccess.BestellSelectPrintById(id);
                data.Columns.Add("RtfText", typeof(System.Byte[]));
                data.Columns.Add("RtfTextF", typeof(System.Byte[]));

                string kopffus = getkopffus();

                string kpf = "False";
                if (checkBoxKopf.Checked) kpf = "True";

                Microsoft.Reporting.WinForms.ReportParameter[] param1 = new Microsoft.Reporting.WinForms.ReportParameter[2];

                param1[0] = new Microsoft.Reporting.WinForms.ReportParameter("Kopf", kpf, false);

                string fus = "False";
                if (checkBoxFus.Checked) fus = "True";

                param1[1] = new Microsoft.Reporting.WinForms.ReportParameter("Fus", fus, false);


                reportViewer.LocalReport.SetParameters(param1);

                RepAngebot.Angebot.Rows.Clear();

                foreach (DataRow r1 in data.Rows)
                {
                    RepAngebot.AngebotRow row3 = RepAngebot.Angebot.NewAngebotRow();
                    // Same positional copy as in OpenPreisanfrage: indexes below Count - 2 are
                    // copied, index 15 is converted, and the first row receives the two image
                    // paths.
                    for (int i = 0; i <= data.Columns.Count; i++)
                    {
                        if (i < data.Columns.Count - 2)
                        {
                            row3[i] = r1[i];
                        }
                        ansprechpartner = r1["Ansprechpartner"].ToString();
                        if (i == 15) row3[i] = umwandelntext(Convert.ToString(r1[i]));
                        else
                        {
                            if (RepAngebot.Angebot.Rows.Count == 0)
                            {
                                if (i == data.Columns.Count - 2)
                                {
                                    string iname;
                                    if (Logik.Einstellungen.Instance.Laden("StReportImagename", out iname))
                                    {
                                        string imagename = Path.Combine(@"c://Alrevan//Temp" + TeldaTec.Win.Properties.Settings.Default.rvs, iname);
                                        row3[i] = imagename;
                                    }
                                }
                                if (i == data.Columns.Count - 1)
                                {
                                    string finame;
                                    if (Logik.Einstellungen.Instance.Laden("StReportFImagename", out finame))
                                    {
                                        string imagenamea = Path.Combine(@"c://Alrevan//Temp" + TeldaTec.Win.Properties.Settings.Default.rvs, finame);
                                        row3[i] = imagenamea;
                                    }
                                }
                            }
                        }
                    }
                    RepAngebot.Angebot.Rows.Add(row3);
                }
                
                // Rows[0] throws if the order query returned no rows.
                DataRow drR = RepAngebot.Angebot.Rows[0];

                string ansprechpartnerzhd = "";

                string anw;
                if (Logik.Einstellungen.Instance.Laden("Ansprechpartnerzhd", out anw))
                    if (anw == "1") ansprechpartnerzhd = "z. Hd. ";

                // The address block is built with the same rules as in OpenPreisanfrage, including
                // the optional "z. Hd. " prefix and the omitted "Österreich" line.
                drR["Anrede"] += "\r\n";
                if (Convert.ToString(drR["Name1"]) != "")
                    if (Convert.ToString(drR["Titel"]) != "")
                    {
                        drR["Anrede"] +=
                            Convert.ToString(drR["Titel"]) + " " +
                            Convert.ToString(drR["Vorname"]) + " " +
                            Convert.ToString(drR["Name1"]) + "\r\n";
                    }
                    else
                        if (Convert.ToBoolean(drR["Firmenkunde"]))
                        {
                            drR["Anrede"] += Convert.ToString(drR["Name1"]) + "\r\n";
                        }
                        else
                            if (Convert.ToString(drR["Vorname"]) != "")
                            {
                                drR["Anrede"] += Convert.ToString(drR["Vorname"]) + " " + Convert.ToString(drR["Name1"]) + "\r\n";
                            }
                            else
                            {
                                drR["Anrede"] += Convert.ToString(drR["Name1"]) + "\r\n";
                            }

                if (Convert.ToString(drR["Name2"]) != "")
                    drR["Anrede"] += Convert.ToString(drR["Name2"]) + "\r\n";
                if (Convert.ToString(drR["Ansprechpartner"]) != "")
                    drR["Anrede"] += ansprechpartnerzhd + Convert.ToString(drR["Ansprechpartner"]) + "\r\n";
                if (Convert.ToString(drR["Strasse"]) != "")
                    drR["Anrede"] += Convert.ToString(drR["Strasse"]) + "\r\n";
                if (Convert.ToString(drR["Ort"]) != "")
                    drR["Anrede"] += Convert.ToString(drR["Plz"]) + " " + Convert.ToString(drR["Ort"]) + "\r\n";
                if (Convert.ToString(drR["Land"]) != "Österreich")
                    drR["Anrede"] += Convert.ToString(drR["Land"]) + "\r\n";

                b = Convert.ToString(drR["Liefer"]);

                reportViewer.SetDisplayMode(DisplayMode.PrintLayout);

                
                Seitenansicht(0);

                reportViewer.ResumeLayout();

                DataTable dataless = null;
                // Kind 11 selects the contact record for orders, where price requests use 6.
                if (ansprechpartner != "")
                    dataless = Logik.DBAccess.AnsprechpartnerSelectByIdA(id, 11);
                else
                    dataless = Logik.DBAccess.LieferantenSelectById(Convert.ToInt64(data.Rows[0]["LieferantId"]));

                if (dataless != null && dataless.Rows.Count == 1)
                {
                    mail1An = dataless.Rows[0]["Email1"].ToString();
                }
                anummer = Convert.ToString(data.Rows[0]["anummer"]);
                datum = Convert.ToDateTime(data.Rows[0]["Datum"]);
                // The subject is "Bestellung " followed by the anummer of the first row.
                mail1Betreff = "Bestellung " + anummer;
            #endregion
        }

        /// <summary>
        /// Runs OpenAngebot and then calls Drucken(true, false), the same two-step pattern as the
        /// other methods ending in s.
        /// </summary>
        public void OpenAngebots(long id)
        {
            OpenAngebot(id);
            Drucken(true,false);
        }
    }
}
