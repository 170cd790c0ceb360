/*
 * Builds invoice reports in the docked viewer and prepares or sends them by mail. OpenRechnungen
 * loads one invoice by id into the local report's RepRechnungen dataset. When the cash-register
 * setting applies, it also signs a receipt and stores its QR image. It then assembles the address
 * block, applies the stored zoom, and fills the shared mail fields (recipient, subject, customer
 * summary) that other members of this partial class read later. OpenMonatsmail1 repeats the load
 * without signing, then exports, attaches, sends and logs the mail in one pass. Seitenansicht maps
 * the report type to a stored zoom choice, and OpenRechnungenneu points the viewer at a server
 * report instead.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;

using System.Data.SqlClient;
using System.Drawing.Printing;
using System.Net.Mail;

using Microsoft.Reporting.WinForms;
using WeifenLuo.WinFormsUI.Docking;

using System.Net;
using System.IO;
using TeldaTec.Logik;
using TeldaTec.Win.Reports;


namespace TeldaTec.Win
{
    public partial class Viewer : DockContent
    {

        /// <summary>
        /// Renders the invoice with this id, exports it to a file and sends it at once through the
        /// Mail form. The fields set on the way (rechnungsbetrag, ddatum, a, b, anummer, mail1An,
        /// mail1Betreff) feed the Mail constructor and the mail properties below, so their
        /// assignments must come before the export.
        /// </summary>
        public void OpenMonatsmail1(long id)
        {
            // reporttyp must be set first because Seitenansicht and KundenSelectById both read it.
            reporttyp = RvsTyp.Rechnung;
            reportViewer.SuspendLayout();
            reportViewer.BorderStyle = System.Windows.Forms.BorderStyle.None;
            reportViewer.Dock = System.Windows.Forms.DockStyle.Fill;

            // The data source name must match the dataset name declared in the report definition,
            // or the report finds no data.
            ReportDataSource reportDataSource1 = new ReportDataSource("RepRechnungen_Rechnungen");

            reportDataSource1.Value = RechnungenBindingSource;

            this.reportViewer.LocalReport.DataSources.Add(reportDataSource1);
            // External images are enabled because the image columns filled below hold file paths,
            // not image bytes.
            this.reportViewer.LocalReport.EnableExternalImages = true;
            this.reportViewer.LocalReport.EnableHyperlinks = true;

            string rextemplate = "";

            // The report file name comes from the ReportRechnung setting and is resolved inside
            // the temp folder formed from the fixed prefix plus the rvs setting.
            Einstellungen.Instance.Laden("ReportRechnung", out rextemplate);
            this.reportViewer.LocalReport.ReportPath = Path.Combine("c://Alrevan//Temp" + Properties.Settings.Default.rvs, rextemplate);
            this.reportViewer.Location = new System.Drawing.Point(0, 30);
            this.reportViewer.Name = "reportViewer";
            this.reportViewer.ShowBackButton = false;
            this.reportViewer.ShowDocumentMapButton = false;
            this.reportViewer.ShowExportButton = false;
            this.reportViewer.ShowFindControls = false;
            this.reportViewer.ShowPrintButton = false;
            this.reportViewer.Size = new System.Drawing.Size(636, 444);
            this.reportViewer.TabIndex = 13;
            this.reportViewer.ZoomMode = Microsoft.Reporting.WinForms.ZoomMode.FullPage;
            this.reportViewer.ReportRefresh += new System.ComponentModel.CancelEventHandler(this.reportViewer_ReportRefresh);

            string sp = getkopffus();
            // Header and footer visibility reach the report as the strings "True" or "False",
            // taken from the two checkboxes; this report receives only Kopf and Fus.
            string kopf = "False";
            if (checkBoxKopf.Checked) kopf = "True";
            ReportParameter[] parameter = new ReportParameter[2];
            parameter[0] = new ReportParameter("Kopf", kopf);
            string fus = "False";
            if (checkBoxFus.Checked) fus = "True";
            parameter[1] = new ReportParameter("Fus", fus);
            reportViewer.LocalReport.SetParameters(parameter);
            // Two byte-array columns are appended, so the copy loop works by position and the
            // column order must match RechnungenRow. With 70 query columns, Count becomes 72:
            // indexes 0–68 are copied, index 69 (Count-3) can get the header image path, index 70
            // (Count-2) the footer image path, and index 71 stays empty.
            DataTable rtable = DBAccess.RechnungenSelectPrintById(id);
            rtable.Columns.Add("RtfText", System.Type.GetType("System.Byte[]"));
            rtable.Columns.Add("RtfTextF", System.Type.GetType("System.Byte[]"));
            // Clearing the table first means the report shows only this invoice's rows.
            RepRechnungen.Rechnungen.Rows.Clear();


            foreach (DataRow r in rtable.Rows)
            {
                RepRechnungen.RechnungenRow nrow = RepRechnungen.Rechnungen.NewRechnungenRow();
                for (int i = 0; i < rtable.Columns.Count; i++)
                {
                    if (i < rtable.Columns.Count - 3)
                    {
                        nrow[i] = r[i];
                    }
                    // Column 65 is read by position as the invoice amount. It is later passed to
                    // the Mail constructor and used by SpDruckDatum.
                    if (i == 65) rechnungsbetrag = Convert.ToDouble(r[i]);
                    ansprechpartner = r["Ansprechpartner"].ToString();
                    // Column 16 is overwritten with the umwandelntext conversion of its raw text.
                    if (i == 16) nrow[i] = umwandelntext(Convert.ToString(r[i]));
                    // Column 56 fills ddatum; a null value falls back to tomorrow. The else branch
                    // covers every other index.
                    if (i == 56)
                    {
                        if (r[i] != DBNull.Value)
                            ddatum = Convert.ToDateTime(r[i]);
                        else
                            ddatum = DateTime.Now.AddDays(1);
                    }
                    else
                    {
                        // Image paths are set only while the RepAngebot.Angebot table holds no
                        // rows, and only when the matching setting is found.
                        if (RepAngebot.Angebot.Rows.Count == 0)
                        {
                            if (i == rtable.Columns.Count - 3)
                            {
                                string imagename;
                                if (Einstellungen.Instance.Laden("StReportImagename", out imagename))
                                {
                                    string bi = Path.Combine("c://Alrevan//Temp" + Properties.Settings.Default.rvs, imagename);
                                    nrow[i] = bi;
                                }
                            }
                            if (i == rtable.Columns.Count - 2)
                            {
                                string imagename;
                                if (Einstellungen.Instance.Laden("StReportFImagename", out imagename))
                                {
                                    string bi = Path.Combine("c://Alrevan//Temp" + Properties.Settings.Default.rvs, imagename);
                                    nrow[i] = bi;
                                }
                            }
                        }
                    }

                }
                RepRechnungen.Rechnungen.Rows.Add(nrow);
            }

            // Rows[0] requires the print query to have returned at least one row; only this first
            // row gets the address block.
            DataRow frow = RepRechnungen.Rechnungen.Rows[0];

            // When Ansprechpartnerzhd is "1", the contact line is prefixed with "z. Hd. ".
            string ans = "";
            string rext;
            if (Einstellungen.Instance.Laden("Ansprechpartnerzhd", out rext))
                if (rext == "1") ans = "z. Hd. ";

            // Anrede grows into a multi-line address. The order is: salutation, name line, Name2,
            // contact, street, postal code and city, then country. With Titel "Dr.", Vorname "A"
            // and Name1 "B", the name line is "Dr. A B".
            frow["Anrede"] += "\r\n";
            // The else-if chain belongs to the Titel check, so an empty Name1 adds no name line at
            // all. A company customer without a title gets Name1 alone.
            if (Convert.ToString(frow["Name1"]) != "")
                if (Convert.ToString(frow["Titel"]) != "")
                    frow["Anrede"] += Convert.ToString(frow["Titel"]) + " " + Convert.ToString(frow["Vorname"]) + " " + Convert.ToString(frow["Name1"]) + "\r\n";
                else if (Convert.ToBoolean(frow["Firmenkunde"]))
                    frow["Anrede"] += Convert.ToString(frow["Name1"]) + "\r\n";
                else
                    frow["Anrede"] += Convert.ToString(frow["Vorname"]) + " " + Convert.ToString(frow["Name1"]) + "\r\n";
            if (Convert.ToString(frow["Name2"]) != "") frow["Anrede"] += Convert.ToString(frow["Name2"]) + "\r\n";
            if (Convert.ToString(frow["Ansprechpartner"]) != "") frow["Anrede"] += ans + Convert.ToString(frow["Ansprechpartner"]) + "\r\n";
            if (Convert.ToString(frow["Strasse"]) != "") frow["Anrede"] += Convert.ToString(frow["Strasse"]) + "\r\n";
            if (Convert.ToString(frow["Ort"]) != "") frow["Anrede"] += Convert.ToString(frow["Plz"]) + " " + Convert.ToString(frow["Ort"]) + "\r\n";
            // The country line is skipped only for the exact text "Österreich"; an empty Land
            // still appends an empty line.
            if (Convert.ToString(frow["Land"]) != "Österreich") frow["Anrede"] += Convert.ToString(frow["Land"]) + "\r\n";

            // b carries the delivery text into the Mail constructor.
            b = Convert.ToString(frow["Liefer"]);

            LocalReport report = reportViewer.LocalReport;

            reportViewer.SetDisplayMode(DisplayMode.PrintLayout);
            // Passing 99 makes Seitenansicht use the monthly report zoom key for invoices.
            Seitenansicht(99);

            reportViewer.ResumeLayout();


            // ansprechpartner holds the value from the last copied row. If it is set, recipient
            // data comes from the contact lookup with kind 4; otherwise it comes from the customer
            // record.
            DataTable kunde = null;
            if (ansprechpartner != "")
                kunde = DBAccess.AnsprechpartnerSelectByIdA(id, 4);
            else
                kunde = DBAccess.KundenSelectById(Convert.ToInt64(rtable.Rows[0]["KundenId"]), (int)reporttyp);

            // Only a result with exactly one row updates mail1An and a; otherwise they keep
            // earlier values.
            if (kunde != null)
                if (kunde.Rows.Count == 1)
                {
                    mail1An = kunde.Rows[0]["Email1"].ToString();
                    a = Convert.ToString(kunde.Rows[0]["Vorname"]) + " " + Convert.ToString(kunde.Rows[0]["Name1"]) + " " +
                    Convert.ToString(kunde.Rows[0]["Strasse"]) + " " + Convert.ToString(kunde.Rows[0]["Plz"]) + " " + Convert.ToString(kunde.Rows[0]["Ort"]) + " " +
                    Convert.ToString(kunde.Rows[0]["Telefon1"]) + " " + Convert.ToString(kunde.Rows[0]["Telefon2"]) + " " +
                    Convert.ToString(kunde.Rows[0]["Telefon3"]);
                }

            anummer = Convert.ToString(rtable.Rows[0]["rNummer"]);
            datum = Convert.ToDateTime(rtable.Rows[0]["Datum"]);
            mail1Betreff = "Rechnung " + anummer;

            // o decides whether the mail fields and attachment are replaced on the Mail form.
            bool o = true;
            // The report is exported to this file before the file is attached.
            string outpath = getFileName(true);
            ExportReport(outpath);
            // A new Mail form is built when none exists or the old one is disposed. Otherwise the
            // user is asked, and answering No keeps the existing fields while the mail is still
            // sent.
            if (mail1 == null || mail1.IsDisposed)
                mail1 = new Mail(id, rechnungsbetrag, ddatum, (int)art, "", a, b, mailsach);
            else
            {
                if (MessageBox.Show("Sollen die bereits vorhandenen Mail-Daten (Felder) überschrieben werden?", "Überschreiben?",
                    MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.No)
                {
                    o = false;
                }
            }
            if (o)
            {
                mail1.AttachmentClear();
                mail1.AttachmentAdd(outpath);
                mail1.BodyRtf = getmail1Body();
                mail1.An = mail1An;
                mail1.Cc = mail1Cc;
                mail1.Betreff = mail1Betreff;
            }
            // Show, Senden and Close run back to back, so the mail leaves without further input.
            // Close disposes a form opened with Show, so the next call takes the construction
            // branch.
            mail1.Show();
            mail1.Senden();
            mail1.Close();

            // "M" records the mail send as the print kind for this invoice.
            SpDruckDatum(id, "M");
            // Logs the send in EmailSp with the time, recipient, invoice id, login, computer name,
            // Druckart 'Mail' and art 4. Single quotes in text values are doubled for the SQL
            // literal.
            string sql = " Insert into EmailSp (Datum,Export,ArtId,Login,Pc,Druckart,art) values ('" + DateTime.Now + "','" + Convert.ToString(mail1.An).Replace("'", "''") + "'," + id + ",'" + Convert.ToString(Properties.Settings.Default.admin).Replace("'", "''") + "','" + SystemInformation.ComputerName.ToString().Replace("'", "''") + "','Mail',4)";

            DBAccess.StatusSp(sql);
        }


        /// <summary>
        /// Records the print date of kind art together with the current rechnungsbetrag field, so
        /// an Open method must have set that amount first; always returns true.
        /// </summary>
        public bool SpDruckDatum(long id, string art)
        {
            DBAccess.RechnungenDatumSp(id, art, rechnungsbetrag);
            return true;
        }
        /// <summary>
        /// Records a dunning print date and returns the database call's result.
        /// </summary>
        public bool MDruckDatum(long id, string at)
        {
            return DBAccess.MahnungenDatumSp(id, at);
        }
        /// <summary>
        /// Chooses the settings key by reporttyp. For Proforma and Rechnung, ar 99 selects the
        /// monthly key. For Mahnung, ar is appended, so ar 2 gives "comStMahnungReport2". Types not
        /// listed leave the key empty.
        /// </summary>
        public bool Seitenansicht(short ar)
        {
            string sst = "";
            switch (reporttyp)
            {
                case RvsTyp.Angebot:
                    sst = "comStAngebotReport";
                    break;
                case RvsTyp.Lieferschein:
                    sst = "comStLieferscheinReport";
                    break;
                case RvsTyp.Auftrag:
                    sst = "comStAuftragReport";
                    break;
                case RvsTyp.Lieferung:
                    sst = "comStPreisanReport";
                    break;
                case RvsTyp.Proforma:
                    if (ar == 99)
                        sst = "comStMonatReport";
                    else
                        sst = "comStRechnungenReport";
                    break;
                case RvsTyp.Rechnung:
                    if (ar == 99)
                        sst = "comStMonatReport";
                    else
                        sst = "comStRechnungenReport";
                    break;
                case RvsTyp.Lieferung1:
                    sst = "comStZeitReport";
                    break;
                case RvsTyp.Mahnung:
                    sst = "comStMahnungReport" + ar;
                    break;
            }
            string v = "";
            // Only the Seitenbreite check depends on Laden succeeding; the later comparisons test
            // v regardless. A value not listed leaves the current zoom unchanged.
            if (Einstellungen.Instance.Laden(sst, out v))
                if (v == "Seitenbreite")
                    reportViewer.ZoomMode = ZoomMode.PageWidth;
            if (v == "Gesamteseite")
                reportViewer.ZoomMode = ZoomMode.FullPage;
            if (v == "200 %")
            {
                reportViewer.ZoomMode = ZoomMode.Percent;
                reportViewer.ZoomPercent = 200;
            }
            if (v == "150 %")
            {
                reportViewer.ZoomMode = ZoomMode.Percent;
                reportViewer.ZoomPercent = 150;
            }
            if (v == "100 %")
            {
                reportViewer.ZoomMode = ZoomMode.Percent;
                reportViewer.ZoomPercent = 100;
            }
            if (v == "50 %")
            {
                reportViewer.ZoomMode = ZoomMode.Percent;
                reportViewer.ZoomPercent = 50;
            }
            if (v == "25 %")
            {
                reportViewer.ZoomMode = ZoomMode.Percent;
                reportViewer.ZoomPercent = 25;
            }
            return true;
        }

        /// <summary>
        /// Shows the invoice as a server report. Credentials come from settings, the report path is
        /// fixed, and parameters pass a connection string and the id.
        /// </summary>
        public void OpenRechnungenneu(long id, bool m)
        {
            reportViewer.SuspendLayout();
            this.reportViewer.ServerReport.ReportServerCredentials.NetworkCredentials = new System.Net.NetworkCredential(Properties.Settings.Default.ReportServerBenutzer, Properties.Settings.Default.ReportServerPasswort, "");
            this.reportViewer.ServerReport.ReportPath = "/Report Parts/RepRechnungen";
            List<ReportParameter> parameter = new List<ReportParameter>();
            parameter.Add(new ReportParameter("conn", "Data Source=RVS;Initial Catalog=rvs_Test"));
            parameter.Add(new ReportParameter("Id", id.ToString()));
            reportViewer.ServerReport.SetParameters(parameter);

            this.reportViewer.ZoomMode = Microsoft.Reporting.WinForms.ZoomMode.Percent;
            this.reportViewer.ZoomPercent = 100;
            this.reportViewer.ReportRefresh += new System.ComponentModel.CancelEventHandler(this.reportViewer_ReportRefresh);
            this.reportViewer.RefreshReport();
        }
        /// <summary>
        /// Loads the invoice with status 1 and prints it immediately.
        /// </summary>
        public void OpenRechnungens(long id, bool m)
        {
            OpenRechnungen(id, m, 1);
            Drucken(true, false);
        }
        /// <summary>
        /// Loads an invoice into the local report. st is kept in statusid and selects the storno
        /// receipt when it is 3. id and m are stored for later use by other members.
        /// </summary>
        public void OpenRechnungen(long id, bool m, int st)
        {
            statusid = st;
            reporttyp = RvsTyp.Rechnung;
            this.id = id;
            this.m = m;
            reportViewer.SuspendLayout();
            reportViewer.BorderStyle = System.Windows.Forms.BorderStyle.None;
            reportViewer.Dock = System.Windows.Forms.DockStyle.Fill;

            ReportDataSource reportDataSource1 = new ReportDataSource("RepRechnungen_Rechnungen");

            reportDataSource1.Value = RechnungenBindingSource;

            this.reportViewer.LocalReport.DataSources.Add(reportDataSource1);
            this.reportViewer.LocalReport.EnableExternalImages = true;
            this.reportViewer.LocalReport.EnableHyperlinks = true;

            string rextemplate = "";

            Einstellungen.Instance.Laden("ReportRechnung", out rextemplate);
            string rex = "";
            // A report name stored on the invoice row overrides the ReportRechnung setting when
            // non-empty.
            rex = DBAccess.SQLExstring(" Select report  from [dbo].[Rechnungen] where id = " + id);
            if (rex != "") rextemplate = rex;

            this.reportViewer.LocalReport.ReportPath = Path.Combine("c://Alrevan//Temp" + Properties.Settings.Default.rvs, rextemplate);
            this.reportViewer.Location = new System.Drawing.Point(0, 30);
            this.reportViewer.Name = "reportViewer";
            this.reportViewer.ShowBackButton = false;
            this.reportViewer.ShowDocumentMapButton = false;
            this.reportViewer.ShowExportButton = false;
            this.reportViewer.ShowFindControls = false;
            this.reportViewer.ShowPrintButton = false;
            this.reportViewer.Size = new System.Drawing.Size(636, 444);
            this.reportViewer.TabIndex = 13;
            this.reportViewer.ZoomMode = Microsoft.Reporting.WinForms.ZoomMode.Percent;
            this.reportViewer.ZoomPercent = 100;
            this.reportViewer.ReportRefresh += new System.ComponentModel.CancelEventHandler(this.reportViewer_ReportRefresh);

            string sp = getkopffus();
            // Templates whose name contains "13%", or any template when Fibu is set, get a third
            // parameter, kopie, fixed to "False". For example, a name like "Rechnung13%.rdlc"
            // takes this branch.
            int w13 = rextemplate.IndexOf("13%");
            if (w13 > -1 || Properties.Settings.Default.Fibu)
            {
                string kopf = "False";
                if (checkBoxKopf.Checked) kopf = "True";
                ReportParameter[] parameter = new ReportParameter[3];
                parameter[0] = new ReportParameter("Kopf", kopf);
                string fus = "False";
                if (checkBoxFus.Checked) fus = "True";
                parameter[1] = new ReportParameter("Fus", fus);
                string kopie = "False";
                parameter[2] = new ReportParameter("kopie", kopie);
                reportViewer.LocalReport.SetParameters(parameter);
            }
            else
            {
                string kopf = "False";
                if (checkBoxKopf.Checked) kopf = "True";
                ReportParameter[] parameter = new ReportParameter[2];
                parameter[0] = new ReportParameter("Kopf", kopf);
                string fus = "False";
                if (checkBoxFus.Checked) fus = "True";
                parameter[1] = new ReportParameter("Fus", fus);
                reportViewer.LocalReport.SetParameters(parameter);
            }

            // Per-tax-rate totals for 20, 10, 13 and 0 percent, passed to the receipt signing
            // below.
            bool barquittung = false;
            double d13 = 0;
            double d10 = 0;
            double d20 = 0;
            double d0 = 0;
            string q = "";

            bool t = false;
            bool registerkasse = false;
            // The receipt branch needs both the Registrierkasse setting and the query result "1".
            if (Einstellungen.Instance.Laden("Registrierkasse", out t))
                registerkasse = t;
            // Returns 1 when the invoice's ArtId is 1, 4 or 5 and its id is at or above the
            // highest invoice id with a 'Startbeleg' payment; otherwise 0.
            string bar = DBAccess.SQLExstring(@"  select case when  (ArtId = 1   or ArtId = 4 or ArtId = 5 )   and Rechnungen.Id >= ( select MAX(Rechnungid) from Bezahlt  where Zahlungsart='Startbeleg') then 1 else 0 end  from   Rechnungen   left outer join  Zahlungsbedingungen z  on   z.Id = ZahlungsbedingungId    left outer join Bezahlt b on b.rechnungid = Rechnungen .id  where   Rechnungen.id = " + id);
            // A blank 10×10 bitmap is written to qr.png first, so the path the report shows always
            // exists, even when no receipt is signed.
            q = Path.Combine("c://Alrevan//Temp" + Properties.Settings.Default.rvs, "qr.png");
            Bitmap qr = new Bitmap(10, 10);
            qr.Save(q);
            if (registerkasse && bar == "1")
            {

                // The register number comes from the current clerk's record and defaults to 1 when
                // null. Its text in bezeichnungen serves as the register id, and the number is
                // stored on the invoice.
                string kassa = Convert.ToString(DBAccess.Abfragezahl("Select isnull(kassanr,1) from sachbearbeiter where id =" + Properties.Settings.Default.Sa));
                string kassaid = DBAccess.SQLExstring(" Select text from bezeichnungen where id = " + kassa.ToString());
                if (kassa != "1")
                    kassaid = DBAccess.SQLExstring(" Select text from bezeichnungen where id = " + kassa.ToString());
                DBAccess.StatusSp("update Rechnungen set kassa =  " + kassa + " where id =" + id);
                string belegnr = "1";
                string Aufbereitet = "";
                string DEPid = "0";
                // The procedure's first row supplies belegnr, Aufbereitet, DEPid, Zahlungsart,
                // rnummer and Datum; an empty result fails at Rows[0].
                DataTable t1 = DBAccess.Abfragetable("[dbo].[kassa_AuswertungDEB] " + id);
                belegnr = t1.Rows[0]["belegnr"].ToString();
                Aufbereitet = t1.Rows[0]["Aufbereitet"].ToString();
                DEPid = t1.Rows[0]["DEPid"].ToString();
                string Zahlungsart = t1.Rows[0]["Zahlungsart"].ToString();

                // An empty Aufbereitet marks an unsigned receipt. The receipt number is then
                // written to the payment rows and a new signature is produced below.
                if (Aufbereitet == "")
                    DBAccess.StatusSp(" update bezahlt set Belegnr =" + belegnr + " where  RechnungId = " + id);


                bool t2 = false;
                bool regon = false;
                if (Einstellungen.Instance.Laden("RegistrierkasseOnline", out t2))
                    regon = t2;
                if (Aufbereitet == "")
                {
                    // With Fibu, totals per rate come from the bookings with Bnr 2 to 3 as haben
                    // minus soll, grouped by Stproz. Rates other than 0, 10, 13 and 20 are
                    // ignored.
                    if (registerkasse && Properties.Settings.Default.Fibu)
                    {
                        DataTable t4 = DBAccess.Abfragetable(" [dbo].[Fibuko_1] " + id + " ;SELECT   bb.[Stproz]  ,suM([haben]) -sum([soll]) as g    FROM [dbo].[fibu_BUCH] left outer join  [dbo].[Fibu_Buchungsdetails] bb on BuchungId = fibu_BUCH.id   where Lfdnt =  " + id + @" and  Bnr between  2  and 3  group by bb.Stproz");
                        foreach (DataRow dr in t4.Rows)
                        {
                            if (Convert.ToString(dr["Stproz"]) == "13") d13 = Convert.ToDouble(dr["g"]);
                            if (Convert.ToString(dr["Stproz"]) == "20") d20 = Convert.ToDouble(dr["g"]);
                            if (Convert.ToString(dr["Stproz"]) == "10") d10 = Convert.ToDouble(dr["g"]);
                            if (Convert.ToString(dr["Stproz"]) == "0") d0 = Convert.ToDouble(dr["g"]);

                        }
                    }
                    else
                    {
                        // Otherwise gross amounts are rebuilt from tax sums: the 10% tax ×11, the
                        // 20% tax ×6, and the 13% tax /0.13×1.13. For example, 20% tax of 10 gives
                        // 60, and 10% tax of 5 gives 55.
                        DataTable t4 = DBAccess.Abfragetable(" SELECT isnull(ROUND( (sum([mwstb10])*11),2),0) as mwstb10 ,isnull(ROUND(sum([mwstb00]),2),0) as mwstb00 ,isnull(ROUND(((sum([mwstb13])/0.13)*1.13),2),0) as mwstb13   ,isnull(ROUND((sum([mwstb20])*6),2),0)  as mwstb20  FROM [dbo].[Rechnung11] where id = " + id);
                        foreach (DataRow dr in t4.Rows)
                        {
                            d13 = Convert.ToDouble(dr["mwstb13"]);
                            d20 = Convert.ToDouble(dr["mwstb20"]);
                            d10 = Convert.ToDouble(dr["mwstb10"]);
                            d0 = Convert.ToDouble(dr["mwstb00"]);

                        }

                    }


                    // Status 3 signs a storno receipt. Otherwise the payment kind chooses the
                    // receipt type, and "Bar  " with trailing spaces matches like "Bar". Kinds not
                    // listed keep the blank bitmap. The receipt label is rnummer, a slash, then
                    // belegnr.
                    if (st == 3)
                    {
                        Stornobeleg b = new Stornobeleg(d20, d10, d13, d0, 0, t1.Rows[0]["rnummer"].ToString() + "/" + belegnr, t1.Rows[0]["Datum"].ToString(), kassaid, id, kassa, DEPid);
                        qr = b.Signieren();
                    }
                    else
                    {
                        if (Zahlungsart == "Bar  " || Zahlungsart == "Bankomat" || Zahlungsart == "Bar" || Zahlungsart == "Beleg")
                        {
                            Beleg b = new Beleg(d20, d10, d13, d0, 0, t1.Rows[0]["rnummer"].ToString() + "/" + belegnr, t1.Rows[0]["Datum"].ToString(), kassaid, id, kassa, DEPid);
                            qr = b.Signieren();
                        }
                        if (Zahlungsart == "Startbeleg")
                        {
                            Startbeleg b = new Startbeleg(kassaid, t1.Rows[0]["rnummer"].ToString() + "/" + belegnr, t1.Rows[0]["Datum"].ToString(), id, kassa, DEPid);
                            qr = b.Signieren();
                        }

                    }
                }
                else
                {
                    // An already signed receipt is redrawn as a 150×150 QR from its stored text; a
                    // single space keeps the blank bitmap.
                    if (Aufbereitet != " ")
                        qr = GenerateQR(150, 150, Aufbereitet);
                }

                // The final image (signed, redrawn or blank) overwrites qr.png and is also stored
                // as bytes with kind 5. Without the receipt branch, the register number on the
                // payment rows is cleared instead.
                qr.Save(Path.Combine("c://Alrevan//Temp" + Properties.Settings.Default.rvs, "qr.png"));
                byte[] ri = ImageToByte(qr);
                DBAccess.auftragimagea(id, ri, 5);

            }
            else DBAccess.StatusSp("update bezahlt set Kassenidentifikationsnummer = null where rechnungid =" + id);


            // Same positional copy as the mail path, with two appended columns. Here the amount
            // comes from column 67, and the image paths are set only while the target table is
            // still empty, which means only for the first row.
            DataTable rtable = DBAccess.RechnungenSelectPrintById(id);
            rtable.Columns.Add("RtfText", System.Type.GetType("System.Byte[]"));
            rtable.Columns.Add("RtfTextF", System.Type.GetType("System.Byte[]"));
            RepRechnungen.Rechnungen.Rows.Clear();

            foreach (DataRow r in rtable.Rows)
            {
                RepRechnungen.RechnungenRow nrow = RepRechnungen.Rechnungen.NewRechnungenRow();
                for (int i = 0; i < rtable.Columns.Count; i++)
                {
                    if (i < rtable.Columns.Count - 3)
                    {
                        nrow[i] = r[i];
                        if (i == 67) rechnungsbetrag = Convert.ToDouble(r[i]);
                        ansprechpartner = r["Ansprechpartner"].ToString();
                        if (i == 16) nrow[i] = umwandelntext(Convert.ToString(r[i]));

                        if (i == 56)
                        {
                            if (r[i] != DBNull.Value)
                                ddatum = Convert.ToDateTime(r[i]);
                            else
                                ddatum = DateTime.Now.AddDays(1);
                        }
                    }
                    else
                    {
                        if (RepRechnungen.Rechnungen.Rows.Count == 0)
                        {
                            if (i == rtable.Columns.Count - 3)
                            {
                                string imagename;
                                if (Einstellungen.Instance.Laden("StReportImagename", out imagename))
                                {
                                    string bi = Path.Combine("c://Alrevan//Temp" + Properties.Settings.Default.rvs, imagename);
                                    nrow[i] = bi;
                                }
                            }
                            // barquittung becomes true when column 30 of the first row reads
                            // "Bar".
                            if (r[30].ToString() == "Bar") barquittung = true;
                            if (i == rtable.Columns.Count - 2)
                            {
                                string imagename;
                                if (Einstellungen.Instance.Laden("StReportFImagename", out imagename))
                                {
                                    string bi = Path.Combine("c://Alrevan//Temp" + Properties.Settings.Default.rvs, imagename);

                                    nrow[i] = bi;
                                }
                            }
                        }

                    }
                }
                RepRechnungen.Rechnungen.Rows.Add(nrow);
            }
            // Rows[0] requires at least one invoice row.
            DataRow frow = RepRechnungen.Rechnungen.Rows[0];

            q = Path.Combine("c://Alrevan//Temp" + Properties.Settings.Default.rvs, "qr.png");

            // The first row's Art column holds the qr.png path, so the report shows the QR as an
            // external image.
            frow["Art"] = q;
            string ans = "";
            string rext;
            if (Einstellungen.Instance.Laden("Ansprechpartnerzhd", out rext))
                if (rext == "1") ans = "z. Hd. ";

            frow["Anrede"] += "\r\n";
            // Builds the same address block as the mail path, except that a missing Vorname yields
            // Name1 alone, without a leading space.
            if (Convert.ToString(frow["Name1"]) != "")
                if (Convert.ToString(frow["Titel"]) != "")
                    frow["Anrede"] += Convert.ToString(frow["Titel"]) + " " + Convert.ToString(frow["Vorname"]) + " " + Convert.ToString(frow["Name1"]) + "\r\n";
                else if (Convert.ToBoolean(frow["Firmenkunde"]))
                    frow["Anrede"] += Convert.ToString(frow["Name1"]) + "\r\n";
                else if (Convert.ToString(frow["Vorname"]) != "")
                    frow["Anrede"] += Convert.ToString(frow["Vorname"]) + " " + Convert.ToString(frow["Name1"]) + "\r\n";
                else
                    frow["Anrede"] += Convert.ToString(frow["Name1"]) + "\r\n";

            if (Convert.ToString(frow["Name2"]) != "") frow["Anrede"] += Convert.ToString(frow["Name2"]) + "\r\n";
            if (Convert.ToString(frow["Ansprechpartner"]) != "") frow["Anrede"] += ans + Convert.ToString(frow["Ansprechpartner"]) + "\r\n";
            if (Convert.ToString(frow["Strasse"]) != "") frow["Anrede"] += Convert.ToString(frow["Strasse"]) + "\r\n";
            if (Convert.ToString(frow["Ort"]) != "") frow["Anrede"] += Convert.ToString(frow["Plz"]) + " " + Convert.ToString(frow["Ort"]) + "\r\n";
            if (Convert.ToString(frow["Land"]) != "Österreich") frow["Anrede"] += Convert.ToString(frow["Land"]) + "\r\n";
            b = Convert.ToString(frow["Liefer"]);


            reportViewer.SetDisplayMode(DisplayMode.PrintLayout);
            // 0 selects the regular invoice zoom key.
            Seitenansicht(0);
            reportViewer.ResumeLayout();

            DataTable kunde = null;
            // The recipient first comes from the customer's Exportrechnung field. If that is
            // empty, it falls back to Email1 from the contact lookup or the customer record.
            kunde = DBAccess.KundenSelectById(Convert.ToInt64(rtable.Rows[0]["KundenId"]), (int)reporttyp);
            if (kunde != null)
                if (kunde.Rows.Count == 1)
                    mail1An = kunde.Rows[0]["Exportrechnung"].ToString();
            if (mail1An == "")
            {
                if (ansprechpartner != "")
                    kunde = DBAccess.AnsprechpartnerSelectByIdA(id, 4);
                else
                    kunde = DBAccess.KundenSelectById(Convert.ToInt64(rtable.Rows[0]["KundenId"]), (int)reporttyp);
                if (kunde != null)
                    if (kunde.Rows.Count == 1)
                    {
                        mail1An = kunde.Rows[0]["Email1"].ToString();
                    }


            }

            // a is built from the first row of whichever customer or contact table was loaded
            // last.
            if (kunde != null && kunde.Rows.Count > 0)
            a = Convert.ToString(kunde.Rows[0]["Vorname"]) + " " + Convert.ToString(kunde.Rows[0]["Name1"]) + " " +
            Convert.ToString(kunde.Rows[0]["Strasse"]) + " " + Convert.ToString(kunde.Rows[0]["Plz"]) + " " + Convert.ToString(kunde.Rows[0]["Ort"]) + " " +
            Convert.ToString(kunde.Rows[0]["Telefon1"]) + " " + Convert.ToString(kunde.Rows[0]["Telefon2"]) + " " +
            Convert.ToString(kunde.Rows[0]["Telefon3"]);
            anummer = Convert.ToString(rtable.Rows[0]["rNummer"]);
            datum = Convert.ToDateTime(rtable.Rows[0]["Datum"]);
            // ansprechpartner is reset from the first row, replacing the value left by the copy
            // loop.
            ansprechpartner = Convert.ToString(rtable.Rows[0]["ansprechpartner"]);

            mail1Betreff = "Rechnung " + anummer;
        }
    }
}
