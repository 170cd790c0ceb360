/*
 * Loads one monthly invoice (Rechnung) or credit note (Gutschrift) by id into the viewer's local
 * report and builds the recipient address block into the Anrede field of the first row. It then
 * exports the report, optionally through PDFSigner with a certificate, attaches the file to the
 * Mail window and sends it. Finally it stamps the record through SpDruckDatum and writes an
 * EmailSp row. Both methods run in the same order and share the Viewer fields reporttyp, id,
 * rechnungsbetrag, ddatum, a, b, anummer, datum, mail1, mail1An and mail1Betreff. Each field is
 * set before the call that passes it on: a and b before SendenMonats, and anummer and datum before
 * getFileName.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Drawing.Printing;
using System.IO;
using System.Windows.Forms;
using TeldaTec.Logik;
using TeldaTec.Win;
using TeldaTec.Win.Reports;
using Microsoft.Reporting.WinForms;
using Mail = TeldaTec.Win.Mail;

namespace TeldaTec.Win
{
    public partial class Viewer : WeifenLuo.WinFormsUI.Docking.DockContent
    {
        /// <summary>
        /// Runs the invoice variant: it binds RepRechnungen, reads mail data through
        /// rechmailSelectById and logs art 4. Returns early with nothing sent if signing is enabled
        /// and the certificate cannot be loaded.
        /// </summary>
        public void OpenMonatsmailgutschrift(long id)
        {
            reporttyp = RvsTyp.Rechnung;
            this.id = id;
            m = m;


            reportViewer.SuspendLayout();
            reportViewer.BorderStyle = BorderStyle.None;
            reportViewer.Dock = DockStyle.Fill;


            // The name given here is the dataset name the report definition looks up, so it has to
            // match the dataset name in the report file.
            ReportDataSource reportDataSourc = new ReportDataSource("RepRechnungen_Rechnungen");
            reportDataSourc.Value = RechnungenBindingSource;
            reportViewer.LocalReport.DataSources.Add(reportDataSourc);
            reportViewer.LocalReport.EnableExternalImages = true;
            reportViewer.LocalReport.EnableHyperlinks = true;
            string dateiname = "";
            Einstellungen.Instance.Laden("ReportRechnung", out dateiname);
            reportViewer.LocalReport.ReportPath = Path.Combine("c://Alrevan//Temp" + Properties.Settings.Default.rvs, dateiname);
            reportViewer.Location = new Point(0, 30);
            reportViewer.Name = "reportViewer";

            reportViewer.ShowBackButton = false;
            reportViewer.ShowDocumentMapButton = false;
            reportViewer.ShowExportButton = false;
            reportViewer.ShowFindControls = false;
            reportViewer.ShowPrintButton = false;
            reportViewer.Size = new Size(636, 444);
            reportViewer.TabIndex = 13;
            reportViewer.ZoomMode = ZoomMode.FullPage;
            reportViewer.ZoomPercent = 100;
            // Each call adds one more subscription, so calling this method twice on one Viewer
            // runs reportViewer_ReportRefresh twice per refresh.
            reportViewer.ReportRefresh += new System.ComponentModel.CancelEventHandler(this.reportViewer_ReportRefresh);


            string kopffusauswahl = getkopffus();
            string kopf = "False";
            if (checkBoxKopf.Checked) kopf = "True";
            // Kopf and Fus pass the header and footer checkbox states as the strings "True" or
            // "False". The false argument keeps the parameters out of the viewer's prompt area.
            ReportParameter rp = new ReportParameter("Kopf", kopf, false);

            string fus = "False";
            if (checkBoxFus.Checked) fus = "True";
            ReportParameter rp1 = new ReportParameter("Fus", fus, false);



            reportViewer.LocalReport.SetParameters(new ReportParameter[] { rp, rp1 }); //paramter uebergabe string

            DataTable dt = DBAccess.RechnungenSelectPrintById(id);
            // The two byte columns added here go to the end of dt and lengthen it by two. This
            // moves where the tail branch of the copy loop below begins.
            DataColumn col = new DataColumn("RtfText", Type.GetType("System.Byte[]"));
            dt.Columns.Add(col);
            col = new DataColumn("RtfTextF", Type.GetType("System.Byte[]"));
            dt.Columns.Add(col);
            // Clearing the typed table first means it holds only the rows of this id.
            RepRechnungen.Rechnungen.Rows.Clear();
            foreach (DataRow dr in dt.Rows)
            {
                RepRechnungen.RechnungenRow r = RepRechnungen.Rechnungen.NewRechnungenRow();
                for (int i = 0; i < dt.Columns.Count; i++)
                {
                    // The copy is positional. With 70 columns after the additions, indices 0 to 66
                    // are copied, 67 gets the StReportImagename path, 68 gets the
                    // StReportFImagename path, and 69 is left unset.
                    if (i < dt.Columns.Count - 3)
                    {
                        r[i] = dr[i];
                        // Column 65 supplies rechnungsbetrag and column 56 supplies ddatum; both
                        // are later handed to the Mail constructor. Ansprechpartner is read on
                        // every pass, so the value from the last data row is the one kept.
                        if (i == 65) rechnungsbetrag = Convert.ToDouble(dr[i]);
                        ansprechpartner = dr["Ansprechpartner"].ToString();
                        // Column 16 replaces the copied raw value with the output of
                        // umwandelntext.
                        if (i == 16) r[i] = umwandelntext(Convert.ToString(dr[i]));
                        if (i == 56)
                        {
                            // A DBNull date falls back to the current time plus one day.
                            if (dr[i] != DBNull.Value)
                                ddatum = Convert.ToDateTime((dr[i]));
                            else
                                ddatum = DateTime.Now.AddDays(1);
                        }
                    }
                    else
                    {
                        // Image paths are set only while the typed table is still empty, so only
                        // the first row carries them. Each path is written only if its setting
                        // loads.
                        if (RepRechnungen.Rechnungen.Rows.Count == 0)
                        {
                            if (i == dt.Columns.Count - 3)
                            {
                                string imagename;
                                if (Einstellungen.Instance.Laden("StReportImagename", out imagename))
                                {
                                    string image1 = Path.Combine("c://Alrevan//Temp" +
                                                                 Properties.Settings.Default.rvs, imagename);
                                    r[i] = image1;
                                }
                            }

                            if (i == dt.Columns.Count - 2)
                            {
                                string rfimagename;
                                if (Einstellungen.Instance.Laden("StReportFImagename", out rfimagename))
                                {
                                    string image2 = Path.Combine("c://Alrevan//Temp" +
                                                                 Properties.Settings.Default.rvs, rfimagename);
                                    r[i] = image2;
                                }

                            }
                        }
                    }
                }
                RepRechnungen.Rechnungen.Rows.Add(r);
            }



            // Indexing row 0 throws when the query returned no rows. All later steps depend on at
            // least one row.
            DataRow row = RepRechnungen.Rechnungen.Rows[0];
            string zh = "";

            // The dateiname variable is reused here. The "z. Hd. " prefix is placed before the
            // contact person only when the Ansprechpartnerzhd setting is "1".
            if (Einstellungen.Instance.Laden("Ansprechpartnerzhd", out dateiname))
                if (dateiname == "1")
                    zh = "z. Hd. ";

            // Address lines are appended to the existing Anrede text, each ending in CRLF.
            row["Anrede"] += "\r\n";

            // The else branches bind to the Titel check, so no name line is added at all when
            // Name1 is empty. Otherwise the line is Titel Vorname Name1, or Name1 alone for a
            // company customer, or Vorname Name1.
            if (Convert.ToString(row["Name1"]) != "")
                if (Convert.ToString(row["Titel"]) != "")
                    row["Anrede"] += Convert.ToString(row["Titel"]) + " " + Convert.ToString(row["Vorname"]) + " " +
                                     Convert.ToString(row["Name1"]) + "\r\n";
                else if (Convert.ToBoolean(row["Firmenkunde"]))
                    row["Anrede"] += Convert.ToString(row["Name1"]) + "\r\n";
                else
                    row["Anrede"] += Convert.ToString(row["Vorname"]) + " " + Convert.ToString(row["Name1"]) + "\r\n";
            if (Convert.ToString(row["Name2"]) != "")
                row["Anrede"] += Convert.ToString(row["Name2"]) + "\r\n";
            if (Convert.ToString(row["Ansprechpartner"]) != "")
                row["Anrede"] += zh + Convert.ToString(row["Ansprechpartner"]) + "\r\n";
            if (Convert.ToString(row["Strasse"]) != "")
                row["Anrede"] += Convert.ToString(row["Strasse"]) + "\r\n";

            // Plz is written only as part of the Ort line, so a postcode without a town is
            // dropped.
            if (Convert.ToString(row["Ort"]) != "")
                row["Anrede"] += Convert.ToString(row["Plz"]) + " " + Convert.ToString(row["Ort"]) + "\r\n";
            // A country line is added for every Land other than "Österreich". An empty Land
            // therefore adds a bare CRLF.
            if (Convert.ToString(row["Land"]) != "Österreich")
                row["Anrede"] += Convert.ToString(row["Land"]) + "\r\n";



            // b holds the Liefer value and goes both into the Mail constructor and into
            // SendenMonats.
            b = Convert.ToString(row["Liefer"]);
            reportViewer.SetDisplayMode(DisplayMode.PrintLayout);
            Seitenansicht(0);
            reportViewer.ResumeLayout();
            reportViewer.SetDisplayMode(DisplayMode.PrintLayout);
            Seitenansicht(99);
            reportViewer.ResumeLayout();
            LocalReport report = this.reportViewer.LocalReport;

            var mdt = DBAccess.rechmailSelectById(id);
            mail1An = "";
            a = "";
            bool ausfuellen = true;
            // A Mail window is created if none exists or the previous one was disposed. If one is
            // still open, the user chooses whether its fields are overwritten.
            if (mail1 == null || mail1.IsDisposed)
            {
                // a was reset to empty just above, so the constructor gets an empty string. The
                // address summary filled in below reaches the mail only through SendenMonats.
                mail1 = new Mail(id, rechnungsbetrag, ddatum, art, "", a, b, mailsach);
            }
            else
            {
                if (MessageBox.Show("Sollen die bereits vorhandenen Mail-Daten (Felder) überschrieben werden?", "Überschreiben?",
                    MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.No)
                {
                    ausfuellen = false;
                }
            }
            if (mdt != null)
            {
                // The recipient and the summary string a are set only when exactly one mail row
                // exists. Otherwise both stay empty.
                if (mdt.Rows.Count == 1)
                {
                    mail1An = mdt.Rows[0]["Email"].ToString();

                    a = Convert.ToString(mdt.Rows[0]["Vorname"]) + " " +
                        Convert.ToString(mdt.Rows[0]["Name1"]) + " " +
                        Convert.ToString(mdt.Rows[0]["Strasse"]) + " " +
                        Convert.ToString(mdt.Rows[0]["Plz"]) + " " +
                        Convert.ToString(mdt.Rows[0]["Ort"]) + " " +
                        Convert.ToString(mdt.Rows[0]["Telefon1"]) + " " +
                        Convert.ToString(mdt.Rows[0]["Telefon2"]) + " " +
                        Convert.ToString(mdt.Rows[0]["Telefon3"]);
                }
            }



            // These are read from the raw query table, not from the typed row. The subject is
            // "Rechnung " followed by the number.
            anummer = Convert.ToString(dt.Rows[0]["rNummer"]);
            datum = Convert.ToDateTime(dt.Rows[0]["Datum"]);
            mail1Betreff = "Rechnung " + anummer;





            string filename = getFileName(true);



            // Signing takes place only when the signMonatsrechnung setting yields true; otherwise
            // the report is exported straight to filename.
            bool signMonatsrechnung = false;
            string cert1 = "";
            string certpas1 = "";
            if (Einstellungen.Instance.Laden("signMonatsrechnung", out signMonatsrechnung))
                signMonatsrechnung = signMonatsrechnung;

            if (signMonatsrechnung)
            {
                // The temporary export name is the current time with its colons removed, because
                // colons are not permitted in Windows file names.
                string unsigned = DateTime.Now.ToString().Replace(":", "");
                ExportReport(unsigned);
                // These are the default coordinates. certl1 overrides xlast, certl2 ylast, certl3
                // pagenumberx and certl4 pagenumbery, and Sign receives them in that order.
                string pagenumberx = "240";
                string pagenumbery = "370";
                string xlast = "600";
                string ylast = "650";

                string imgnamex = "240";
                Cert cert = null;
                string certpas = "";
                try
                {
                    if (Einstellungen.Instance.Laden("certpas", out certpas1)) certpas = certpas1;
                    if (Einstellungen.Instance.Laden("certl1", out imgnamex)) xlast = imgnamex;
                    if (Einstellungen.Instance.Laden("certl2", out imgnamex)) ylast = imgnamex;
                    if (Einstellungen.Instance.Laden("certl3", out imgnamex)) pagenumberx = imgnamex;
                    if (Einstellungen.Instance.Laden("certl4", out imgnamex)) pagenumbery = imgnamex;

                    if (Einstellungen.Instance.Laden("cert", out cert1))
                    {
                    }
                    // The certificate file is looked up in the same base folder as the report. Its
                    // password is the certpas setting passed through DeCode. Any exception from
                    // the settings or from Cert ends up in the catch below.
                    cert = new Cert("c://Alrevan//Temp" + Properties.Settings.Default.rvs + "\\" + cert1, DeCode(certpas));
                }
                catch (Exception ex) //no cert available
                {
                    // Returning here skips the mail, SpDruckDatum and the EmailSp row, although
                    // the unsigned export has already been written.
                    MessageBox.Show("Das Zertifikat konnte nicht geladen werden. Die Mail wurde nicht gesendet.\r\n" + ex.Message,
                        "Zertifikat", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return;
                }

                MetaData metaData = new MetaData();
                metaData.Author = "";
                metaData.Title = "";
                metaData.Subject = "";
                metaData.Keywords = "";
                metaData.Creator = "";
                metaData.Producer = "";



                // PDFSigner receives both the temporary export name and the final filename that is
                // attached below, together with empty metadata.
                new PDFSigner(unsigned, filename, cert, metaData).Sign(
                    xlast,
                    ylast,
                    pagenumberx,
                    pagenumbery);
            }
            else ExportReport(filename);
            // When the user declined to overwrite, all the mail fields below keep their previous
            // contents, but the mail is still sent with the new a and b.
            if (ausfuellen)
            {
                mail1.From = mail1.GetMailFrom();
                // The attachments are cleared first, so the mail carries only this report file.
                mail1.AttachmentClear();
                mail1.AttachmentAdd(filename);
                mail1.mail.To.Add(mail1An);
                mail1.An = mail1An;
                mail1.Cc = "";

                mail1.mail.Bcc.Clear();

                // cert1 is reused to hold the Bcc list. A non-empty Emailbcc value from
                // Positionsdaten takes precedence over the DivMMailName setting.
                cert1 = Positionsdaten.Instance.SaRowId["Emailbcc"].ToString();


                if (cert1 == "")
                {
                    if (Einstellungen.Instance.Laden("DivMMailName", out cert1))
                    {
                        string[] m1 = cert1.Split(new char[] { ';' });
                        for (int i = 0; i < m1.Length; i++)
                        {
                            if (m1[i].Trim().Length > 5) mail1.mail.Bcc.Add(m1[i].Trim());
                        }
                    }
                }
                else
                {
                    string[] m2 = cert1.Split(new char[] { ';' });
                    for (int i = 0; i < m2.Length; i++)
                    {
                        if (m2[i].Trim().Length > 5) mail1.mail.Bcc.Add(m2[i].Trim());
                    }
                }

                mail1.Betreff = mail1Betreff;
                // The body is built as getmail1Body, then umwandelntextsignatur, then
                // umwandelntext, and the result is assigned to BodyRtf while the message is marked
                // as HTML.
                mail1.BodyRtf = umwandelntext(umwandelntextsignatur(getmail1Body()));
                mail1.mail.IsBodyHtml = true;
            }
            // Sending and closing also happen when the fields were not refilled.
            mail1.SendenMonats(a, b);
            mail1.Close();


            // The "M" flag is recorded for this id through SpDruckDatum once the mail has been
            // sent.
            SpDruckDatum(id, "M");

            // Single quotes in the recipient, login and computer name are doubled for the SQL
            // literal. The timestamp uses the current culture's format, and art 4 marks the
            // invoice variant.
            string str2 = " Insert into EmailSp (Datum,Export,ArtId,Login,Pc,Druckart,art) values ('" + DateTime.Now + "','" + (mail1.An ?? "").Replace("'", "''") + "'," +
                          id + ",'" + (Properties.Settings.Default.admin ?? "").Replace("'", "''") + "','" + SystemInformation.ComputerName.ToString().Replace("'", "''") +
                          "','Mail',4)";
            DBAccess.StatusSp(str2);
        }

        /// <summary>
        /// Runs the credit-note variant, which works like OpenMonatsmailgutschrift except for the
        /// points noted below. It binds RepGutschrift, sets statusid to 5, reads mail data through
        /// gutmailSelectById and logs art 5.
        /// </summary>
        public void OpenMonatsmailgutschriftliefer(long id)
        {
            reporttyp = RvsTyp.Gutschrift;
            this.id = id;
            statusid = 5;

            reportViewer.SuspendLayout();
            reportViewer.BorderStyle = BorderStyle.None;
            reportViewer.Dock = DockStyle.Fill;


            // This dataset name has to match the one inside the Gutschrift report definition given
            // by the ReportGutschrift setting.
            ReportDataSource reportDataSrc = new ReportDataSource("RepGutschrift_Gutschrift");
            reportDataSrc.Value = this.bindingSource2;
            reportViewer.LocalReport.DataSources.Add(reportDataSrc);
            reportViewer.LocalReport.EnableExternalImages = true;
            reportViewer.LocalReport.EnableHyperlinks = true;
            string dateiname = "";
            Einstellungen.Instance.Laden("ReportGutschrift", out dateiname);
            reportViewer.LocalReport.ReportPath = Path.Combine(("c://Alrevan//Temp" +
                                                                Properties.Settings.Default.rvs),
                dateiname);
            reportViewer.Location = new Point(0, 30);
            reportViewer.Name = "reportViewer";

            reportViewer.ShowBackButton = false;
            reportViewer.ShowDocumentMapButton = false;
            reportViewer.ShowExportButton = false;
            reportViewer.ShowFindControls = false;
            reportViewer.ShowPrintButton = false;
            reportViewer.Size = new Size(636, 444);
            reportViewer.TabIndex = 13;
            reportViewer.ZoomMode = ZoomMode.FullPage;
            reportViewer.ZoomPercent = 100;
            // As in the invoice variant, each call adds another ReportRefresh subscription.
            this.reportViewer.ReportRefresh += new System.ComponentModel.CancelEventHandler(this.reportViewer_ReportRefresh);



            // The two byte columns are appended to the end of the credit-note query table.
            DataTable dt = DBAccess.GutschriftSelectPrintById(id);
            DataColumn col = new DataColumn("RtfText", Type.GetType("System.Byte[]"));
            dt.Columns.Add(col);
            col = new DataColumn("RtfTextF", Type.GetType("System.Byte[]"));
            dt.Columns.Add(col);


            string kopffusauswahl = getkopffus();
            string kopf = "False";
            if (checkBoxKopf.Checked) kopf = "True";
            ReportParameter rp = new ReportParameter("Kopf", kopf, false);

            string fus = "False";
            if (checkBoxFus.Checked) fus = "True";
            ReportParameter rp1 = new ReportParameter("Fus", fus, false);



            // The parameters are set after the columns are added, which has no effect on the
            // positional copy.
            reportViewer.LocalReport.SetParameters(new ReportParameter[] { rp, rp1 }); //paramter uebergabe string
            RepGutschrift.Gutschrift.Rows.Clear();
            foreach (DataRow dr in dt.Rows)
            {
                RepGutschrift.GutschriftRow r = RepGutschrift.Gutschrift.NewGutschriftRow();
                for (int i = 0; i < dt.Columns.Count; i++)
                {
                    // Here the tail is only the last two columns. With 70 columns, indices 0 to 67
                    // are copied, 68 gets the StReportImagename path and 69 gets the
                    // StReportFImagename path.
                    if (i < dt.Columns.Count - 2)
                    {
                        r[i] = dr[i];
                        // In this table column 61 supplies rechnungsbetrag, column 40 is passed
                        // through umwandelntext, and column 56 supplies ddatum, with tomorrow used
                        // when it is DBNull.
                        if (i == 61) rechnungsbetrag = Convert.ToDouble(dr[i]);
                        if (i == 40) r[i] = umwandelntext(Convert.ToString(dr[i]));
                        if (i == 56)
                        {
                            if (dr[i] != DBNull.Value)
                                ddatum = Convert.ToDateTime((dr[i]));
                            else
                                ddatum = DateTime.Now.AddDays(1);
                        }

                    }
                    else
                    {
                        // As in the invoice variant, only the first credit-note row receives the
                        // image paths.
                        if (RepGutschrift.Gutschrift.Rows.Count == 0)
                        {
                            if (i == dt.Columns.Count - 2)
                            {
                                string imagename;
                                if (Einstellungen.Instance.Laden("StReportImagename", out imagename))
                                {
                                    string image1 =
                                        Path.Combine("c://Alrevan//Temp" + Properties.Settings.Default.rvs,
                                            imagename);
                                    r[i] = image1;
                                }
                            }
                            if (i == dt.Columns.Count - 1)
                            {
                                string rfimagename;
                                if (Einstellungen.Instance.Laden("StReportFImagename", out rfimagename))
                                {
                                    string image2 =
                                        Path.Combine("c://Alrevan//Temp" + Properties.Settings.Default.rvs,
                                            rfimagename);
                                    r[i] = image2;
                                }
                            }
                        }
                    }
                }


                RepGutschrift.Gutschrift.Rows.Add(r);
            }


            // This throws when GutschriftSelectPrintById returned no rows.
            DataRow row = RepGutschrift.Gutschrift.Rows[0];

            string zh = "";
            if (Einstellungen.Instance.Laden("Ansprechpartnerzhd", out dateiname))
                if (dateiname == "1")
                    zh = "z. Hd. ";

            row["Anrede"] += "\r\n";
            // The name line follows the same rules as in the invoice variant: Titel Vorname Name1,
            // Name1 alone for a company, or Vorname Name1, and nothing when Name1 is empty.
            if (Convert.ToString(row["Name1"]) != "")
                if (Convert.ToString(row["Titel"]) != "")
                    row["Anrede"] += Convert.ToString(row["Titel"]) + " " + Convert.ToString(row["Vorname"]) + " " +
                                     Convert.ToString(row["Name1"]) + "\r\n";
                else if (Convert.ToBoolean(row["Firmenkunde"]))
                    row["Anrede"] += Convert.ToString(row["Name1"]) + "\r\n";
                else
                    row["Anrede"] += Convert.ToString(row["Vorname"]) + " " + Convert.ToString(row["Name1"]) + "\r\n";
            if (Convert.ToString(row["Name2"]) != "")
                row["Anrede"] += Convert.ToString(row["Name2"]) + "\r\n";
            if (Convert.ToString(row["Ansprechpartner"]) != "")
                row["Anrede"] += zh + Convert.ToString(row["Ansprechpartner"]) + "\r\n";
            if (Convert.ToString(row["Strasse"]) != "")
                row["Anrede"] += Convert.ToString(row["Strasse"]) + "\r\n";
            if (Convert.ToString(row["Ort"]) != "")
                row["Anrede"] += Convert.ToString(row["Plz"]) + " " + Convert.ToString(row["Ort"]) + "\r\n";
            // A country line is added for every Land other than "Österreich", including an empty
            // Land.
            if (Convert.ToString(row["Land"]) != "Österreich")
                row["Anrede"] += Convert.ToString(row["Land"]) + "\r\n";



            b = Convert.ToString(row["Liefer"]);
            reportViewer.SetDisplayMode(DisplayMode.PrintLayout);
            Seitenansicht(0);
            reportViewer.ResumeLayout();
            reportViewer.SetDisplayMode(DisplayMode.PrintLayout);
            Seitenansicht(99);
            reportViewer.ResumeLayout();
            LocalReport report = this.reportViewer.LocalReport;

            //mail

            var mdt = DBAccess.gutmailSelectById(id);
            // The recipient and the summary a are reset before the lookup, so both stay empty
            // unless exactly one mail row is returned.
            mail1An = "";
            a = "";
            bool ausfuellen = true;
            if (mail1 == null || mail1.IsDisposed)
            {
                mail1 = new Mail(id, rechnungsbetrag, ddatum, art, "", a, b, mailsach);
            }
            else
            {
                if (MessageBox.Show("Sollen die bereits vorhandenen Mail-Daten (Felder) überschrieben werden?", "Überschreiben?",
                    MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.No)
                {
                    ausfuellen = false;
                }
            }
            if (mdt != null)
            {
                // If there are zero rows or more than one, no recipient is filled in.
                if (mdt.Rows.Count == 1)
                {
                    mail1An = mdt.Rows[0]["Email"].ToString();

                    a = Convert.ToString(mdt.Rows[0]["Vorname"]) + " " +
                        Convert.ToString(mdt.Rows[0]["Name1"]) + " " +
                        Convert.ToString(mdt.Rows[0]["Strasse"]) + " " +
                        Convert.ToString(mdt.Rows[0]["Plz"]) + " " +
                        Convert.ToString(mdt.Rows[0]["Ort"]) + " " +
                        Convert.ToString(mdt.Rows[0]["Telefon1"]) + " " +
                        Convert.ToString(mdt.Rows[0]["Telefon2"]) + " " +
                        Convert.ToString(mdt.Rows[0]["Telefon3"]);
                }
            }



            anummer = Convert.ToString(dt.Rows[0]["rNummer"]);
            datum = Convert.ToDateTime(dt.Rows[0]["Datum"]);
            // The credit-note mail also uses the subject prefix "Rechnung ".
            mail1Betreff = "Rechnung " + anummer;


            string filename = getFileName(true);

            bool signMonatsrechnung = false;
            string cert1 = "";
            string certpas1 = "";
            if (Einstellungen.Instance.Laden("signMonatsrechnung", out signMonatsrechnung))
                signMonatsrechnung = signMonatsrechnung;

            // When signing is on, the report is first exported under a time-based name and then
            // handed to PDFSigner along with filename.
            if (signMonatsrechnung)
            {
                string unsigned = DateTime.Now.ToString().Replace(":", "");
                ExportReport(unsigned);
                string xfirst = "240";
                string yfirst = "370";
                string xlast = "600";
                string ylast = "650";

                string imgnamex = "240";
                Cert cert = null;
                string certpas = "";
                try
                {
                    if (Einstellungen.Instance.Laden("certpas", out certpas1)) certpas = certpas1;
                    if (Einstellungen.Instance.Laden("certl1", out imgnamex)) xlast = imgnamex;
                    if (Einstellungen.Instance.Laden("certl2", out imgnamex)) ylast = imgnamex;
                    // certl3 and certl4 override xfirst and yfirst, which are passed to Sign as
                    // the third and fourth arguments.
                    if (Einstellungen.Instance.Laden("certl3", out imgnamex)) xfirst = imgnamex;
                    if (Einstellungen.Instance.Laden("certl4", out imgnamex)) yfirst = imgnamex;

                    if (Einstellungen.Instance.Laden("cert", out cert1))
                    {
                    }

                    cert = new Cert("c://Alrevan//Temp" + Properties.Settings.Default.rvs + "\\" + cert1,
                        DeCode(certpas));
                }
                catch (Exception ex) //no cert available
                {
                    // A failed certificate load ends the method with no mail and no log row.
                    MessageBox.Show("Das Zertifikat konnte nicht geladen werden. Die Mail wurde nicht gesendet.\r\n" + ex.Message,
                        "Zertifikat", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return;
                }

                MetaData metaData = new MetaData();
                metaData.Author = "";
                metaData.Title = "";
                metaData.Subject = "";
                metaData.Keywords = "";
                metaData.Creator = "";
                metaData.Producer = "";


                new PDFSigner(unsigned, filename, cert, metaData).Sign(
                    xlast,
                    ylast,
                    xfirst,
                    yfirst);
            }
            else ExportReport(filename);
            if (ausfuellen)
            {
                mail1.From = mail1.GetMailFrom();
                mail1.AttachmentClear();
                mail1.AttachmentAdd(filename);
                mail1.mail.To.Add(mail1An);
                mail1.An = mail1An;
                mail1.Cc = "";

                mail1.mail.Bcc.Clear();

                // As in the invoice variant, cert1 is reused for the Bcc list, and the
                // Positionsdaten value takes precedence over the DivMMailName setting.
                cert1 = Positionsdaten.Instance.SaRowId["Emailbcc"].ToString();


                if (cert1 == "")
                {
                    if (Einstellungen.Instance.Laden("DivMMailName", out cert1))
                    {
                        string[] m1 = cert1.Split(new char[] { ';' });
                        for (int i = 0; i < m1.Length; i++)
                        {
                            if (m1[i].Trim().Length > 5) mail1.mail.Bcc.Add(m1[i].Trim());
                        }
                    }
                }
                else
                {
                    // Only trimmed entries longer than 5 characters become Bcc recipients.
                    string[] m2 = cert1.Split(new char[] { ';' });
                    for (int i = 0; i < m2.Length; i++)
                    {
                        if (m2[i].Trim().Length > 5) mail1.mail.Bcc.Add(m2[i].Trim());
                    }
                }

                mail1.Betreff = mail1Betreff;
                mail1.BodyRtf = umwandelntext(umwandelntextsignatur(getmail1Body()));
                mail1.mail.IsBodyHtml = true;
            }
            // The mail is sent even when the user chose not to overwrite the existing fields.
            mail1.SendenMonats(a, b);
            mail1.Close();


            SpDruckDatum(id, "M");

            // The log row has the same layout as in the invoice variant, with art 5 marking the
            // credit-note variant.
            string str2 = " Insert into EmailSp (Datum,Export,ArtId,Login,Pc,Druckart,art) values ('" + DateTime.Now + "','" + (mail1.An ?? "").Replace("'", "''") + "'," +
                          id + ",'" + (Properties.Settings.Default.admin ?? "").Replace("'", "''") + "','" + SystemInformation.ComputerName.ToString().Replace("'", "''") +
                          "','Mail',5)";
            DBAccess.StatusSp(str2);
        }
    }
}
