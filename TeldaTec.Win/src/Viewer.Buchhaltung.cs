/*
 * Helpers and invoice loaders for the Viewer form. OpenRechnungenbuch loads one invoice into the
 * report datasets and builds the address block. It then exports the report to a file, optionally
 * signs it as a PDF, mails it to the bookkeeping address and logs the send. OpenRechnungenw loads
 * the same invoice data plus two related tables for a second report layout and prepares customer
 * mail fields without sending. Both fill form fields such as id, m, reporttyp, rechnungsbetrag,
 * ddatum, b and datum, which other Viewer members such as the Mail constructor and getFileName
 * read afterwards.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using TeldaTec.Win.Reports;
using Microsoft.Reporting.WinForms;
using ZedGraph;
using Registrierkasse;
using TeldaTec.Logik;
using System.Drawing.Drawing2D;

using System.IO;
using ZXing;
using TeldaTec.Win;
using WeifenLuo.WinFormsUI.Docking;
using System.Drawing.Imaging;

namespace TeldaTec.Win
{
    public partial class Viewer : DockContent
    {
        /// <summary>
        /// Serializes an Image to a byte array through ImageConverter, which produces the image's
        /// encoded bytes rather than raw pixel data.
        /// </summary>
        public static byte[] ImageToByte(Image img)
        {
            var converter = new ImageConverter();
            return (byte[])converter.ConvertTo(img, typeof(byte[]));
        }

        

        /// <summary>
        /// Renders text as a QR code bitmap of the requested pixel size with ZXing and returns a
        /// new Bitmap copied from the writer's result.
        /// </summary>
        public Bitmap GenerateQR(int width, int height, string text)
        {


            BarcodeWriter writer = new BarcodeWriter();
            // Margin 0 stops ZXing from adding its own quiet-zone border inside the requested
            // width and height.
            ZXing.Common.EncodingOptions options = new ZXing.Common.EncodingOptions
            {
                Width = width,
                Height = height,
                Margin = 0
            };
            writer.Options = options;
            writer.Format = ZXing.BarcodeFormat.QR_CODE;

            Bitmap bmp = new Bitmap(writer.Write(text));
            return bmp;


        }


        /// <summary>
        /// Loads invoice id into the bookkeeping report and mails the exported file, end to end; st
        /// is kept in statusid and m in the field m. Early exit happens only when loading the
        /// signing certificate throws, in which case nothing is mailed or logged.
        /// </summary>
        public void OpenRechnungenbuch(Int64 id, Boolean m, int st)
        {
            statusid = st;
            reporttyp = RvsTyp.Rechnung;
            this.id = id;
            this.m = m;
            this.reportViewer.SuspendLayout();
            this.reportViewer.BorderStyle = BorderStyle.None;
            this.reportViewer.Dock = DockStyle.Fill;
            // The data source name must match the dataset name in the report definition, or the
            // report cannot bind RechnungenBindingSource.
            var reportDataSource1 = new ReportDataSource("RepRechnungen_Rechnungen") {Value = this.RechnungenBindingSource};
            this.reportViewer.LocalReport.DataSources.Add(reportDataSource1);
            // External images are enabled because the image columns filled below hold file paths,
            // not embedded image bytes.
            this.reportViewer.LocalReport.EnableExternalImages = true;
            this.reportViewer.LocalReport.EnableHyperlinks = true;
            String Ergebnis = "";
            this.reportViewer.LocalReport.ReportPath = System.IO.Path.Combine(@"c://Alrevan//Temp" + TeldaTec.Win.Properties.Settings.Default.rvs + "", "ReportRechnungbuch");

            this.reportViewer.Location = new System.Drawing.Point(0, 30);
            this.reportViewer.Name = "reportViewer";
          
            
            // Back, document map, export, find and print controls are hidden, so output leaves
            // this view only through the export and mail path below.
            this.reportViewer.ShowBackButton = false;
            this.reportViewer.ShowDocumentMapButton = false;
            this.reportViewer.ShowExportButton = false;
            this.reportViewer.ShowFindControls = false;         
            this.reportViewer.ShowPrintButton = false;
            this.reportViewer.Size = new System.Drawing.Size(636, 444);
            this.reportViewer.TabIndex = 13;
            this.reportViewer.ZoomMode = ZoomMode.Percent;
            this.reportViewer.ZoomPercent = 100;
            this.reportViewer.ReportRefresh += new System.ComponentModel.CancelEventHandler(this.reportViewer_ReportRefresh);

            string Port = getkopffus();
            // Ergebnis is still empty here, so found is -1 and the Fibu setting alone decides
            // which parameter set is passed.
            int found = Ergebnis.IndexOf("13%");
            if (found > -1 || TeldaTec.Win.Properties.Settings.Default.Fibu)
            {
                var _Kopf = "False";
                if (this.checkBoxKopf.Checked)
                    _Kopf = "True";
                // With Fibu on, the report gets three parameters: Kopf and Fus taken from the
                // header and footer checkboxes as the strings "True" or "False", plus kopie.
                ReportParameter[] rParams = new ReportParameter[3];
                rParams[0] = new ReportParameter("Kopf", _Kopf, false);

                var _Fus = "False";
                if (this.checkBoxFus.Checked)
                    _Fus = "True";
                rParams[1] = new ReportParameter("Fus", _Fus, false);

                // kopie is always passed as "False" in this method.
                var _kopie = "False";


                rParams[2] = new ReportParameter("kopie", _kopie, false);
               



                reportViewer.LocalReport.SetParameters(rParams);
            }
            else
            {                
                var _Kopf = "False";
                if (this.checkBoxKopf.Checked)
                    _Kopf = "True";
                // Without Fibu only Kopf and Fus are set, so the report definition in use must not
                // require a kopie parameter in that case.
                ReportParameter[] rParams = new ReportParameter[2];
                rParams[0] = new ReportParameter("Kopf", _Kopf, false);              
                

                var _Fus = "False";
                if (this.checkBoxFus.Checked)
                    _Fus = "True";
                rParams[1] = new ReportParameter("Fus", _Fus, false);
                


                reportViewer.LocalReport.SetParameters(rParams);
            }


            // --- Rechnungskopf

            #region

            DataTable rechnungen = DBAccess.RechnungenSelectPrintById(id);

            // Two byte-array columns are appended to the query result so its column count lines up
            // with the typed Rechnungen table, whose columns are filled by position below.
            rechnungen.Columns.Add("RtfText", Type.GetType("System.Byte[]"));
            rechnungen.Columns.Add("RtfTextF", Type.GetType("System.Byte[]"));

            // Clearing first means the typed table holds only rows of this invoice; the
            // "Rows.Count == 0" test below relies on that.
            this.RepRechnungen.Rechnungen.Rows.Clear();

            foreach (DataRow rechnung in rechnungen.Rows)
            {
                RepRechnungen.RechnungenRow rechnungenRow = this.RepRechnungen.Rechnungen.NewRechnungenRow();
                for (int i = 0; i < rechnungen.Columns.Count; i++)
                {
                    // Columns before the last three are copied by position. Of the last three
                    // positions, only the third-last and second-last get values, and only on the
                    // first row. The last position stays unset.
                    if (i < rechnungen.Columns.Count - 3)
                    {
                        rechnungenRow[i] = rechnung[i];

                        // Column position 65 holds the invoice amount in this layout, kept in
                        // rechnungsbetrag for the Mail object.
                        if (i == 65)
                            rechnungsbetrag = Convert.ToDouble(rechnung[i]);

                        // ansprechpartner is reassigned on every column pass, so after the loop it
                        // holds the value of the last invoice row.
                        ansprechpartner = rechnung["Ansprechpartner"].ToString();




                        //Anrede...
                        if (i == 16)
                            rechnungenRow[i] = umwandelntext(
                               Convert.ToString(rechnung[i]));



                        // Position 56 is the due date; a database null falls back to tomorrow,
                        // e.g. run on the 10th gives the 11th at the current time.
                        if (i == 56)
                        {
                            if ((rechnung[i]) != DBNull.Value)
                                ddatum = Convert.ToDateTime(rechnung[i]);
                            else
                                ddatum = DateTime.Now.AddDays(1);
                        }




                    }
                    else
                    {
                        // No row has been added yet only while the first invoice row is being
                        // built, so the image paths land on that row alone.
                        if (this.RepRechnungen.Rechnungen.Rows.Count == 0)
                        {
                            // The header image name comes from the StReportImagename setting and
                            // is combined with the same temp folder as the report file.
                            if (i == rechnungen.Columns.Count - 3)
                            {
                                if (TeldaTec.Logik.Einstellungen.Instance.Laden("StReportImagename", out Ergebnis))
                                {
                                    var str = Ergebnis;
                                    str = System.IO.Path.Combine(@"c://Alrevan//Temp" + TeldaTec.Win.Properties.Settings.Default.rvs + "", str);
                                    rechnungenRow[i] = str;

                                }
                            }

                            // The footer image name comes from StReportFImagename; if either
                            // setting is missing, its column stays empty.
                            if (i == rechnungen.Columns.Count - 2)
                            {
                                if (TeldaTec.Logik.Einstellungen.Instance.Laden("StReportFImagename", out Ergebnis))
                                {
                                    var str = Ergebnis;
                                    str = System.IO.Path.Combine(@"c://Alrevan//Temp" + TeldaTec.Win.Properties.Settings.Default.rvs + "", str);
                                    rechnungenRow[i] = str;

                                }
                            }
                        }
                    }
                }
                // Rows are added after filling, which is why Rows.Count stays 0 during the first
                // row's column loop.
                RepRechnungen.Rechnungen.Rows.Add(rechnungenRow);
            }



            // The address block is built on the first row only; an invoice id with no rows makes
            // Rows[0] throw.
            DataRow re = this.RepRechnungen.Rechnungen.Rows[0];
            var Ansprechpartnerzhdbrief = "";
            // When the Ansprechpartnerzhd setting is "1", the contact line below is prefixed with
            // "z. Hd. ".
            if (Logik.Einstellungen.Instance.Laden("Ansprechpartnerzhd", out Ergebnis))
                if (Ergebnis == "1")
                    Ansprechpartnerzhdbrief = "z. Hd. ";

            // Anrede becomes a multi-line address block: each part that is present is appended
            // followed by CRLF, e.g. salutation, then name, then street, then postcode and town.
            re["Anrede"] = re["Anrede"] + "\r\n";
            
            // The name line is used only if Name1 is set: with a title it is Titel Vorname Name1,
            // for a company customer only Name1, otherwise Vorname Name1.
            if ((Convert.ToString(re["Name1"]) != "") )
                if ((Convert.ToString(re["Titel"]) != ""))
                    re["Anrede"] = re["Anrede"] + Convert.ToString(re["Titel"]) + " " +
                                   Convert.ToString(re["Vorname"]) + " " + Convert.ToString(re["Name1"]) + "\r\n";
                else if (Convert.ToBoolean(re["Firmenkunde"]))
                    re["Anrede"] = re["Anrede"] + Convert.ToString(re["Name1"]) + "\r\n";
                else
                    re["Anrede"] = re["Anrede"] + Convert.ToString(re["Vorname"]) + " " + Convert.ToString(re["Name1"]) +
                                   "\r\n";



            if (Convert.ToString(re["Name2"]) != "")

                re["Anrede"] = re["Anrede"] + Convert.ToString(re["Name2"]) + "\r\n";

            if (Convert.ToString(re["Ansprechpartner"]) != "")

                re["Anrede"] = re["Anrede"] + Ansprechpartnerzhdbrief + Convert.ToString(re["Ansprechpartner"]) + "\r\n";

            if (Convert.ToString(re["Strasse"]) != "")
                re["Anrede"] = re["Anrede"] + Convert.ToString(re["Strasse"]) + "\r\n";

            // The postcode is written only together with a non-empty Ort, on one line as Plz,
            // space, Ort.
            if (Convert.ToString(re["Ort"]) != "")
                re["Anrede"] = re["Anrede"] + Convert.ToString(re["Plz"]) + " " + Convert.ToString(re["Ort"]) + "\r\n";

            // The country line is omitted only for exactly "Österreich", so any other country, or
            // an empty one, still adds a line.
            if (Convert.ToString(re["Land"]) != "Österreich")
                re["Anrede"] = re["Anrede"] + Convert.ToString(re["Land"]) + "\r\n";

            // The Liefer column is kept in b and later passed to Sendenbuchhaltung.
            b = Convert.ToString(re["Liefer"]);

            this.reportViewer.SetDisplayMode(DisplayMode.PrintLayout);
            Seitenansicht(0);
            this.reportViewer.ResumeLayout();

            #endregion


            #region Mailvorbereitung

            // The mail subject uses the stored rNummer column directly, e.g. rNummer "2024-17"
            // gives "Rechnung 2024-17".
            anummer = Convert.ToString(rechnungen.Rows[0]["rNummer"]);
            datum = Convert.ToDateTime(rechnungen.Rows[0]["Datum"]);
            mail1Betreff = "Rechnung " + anummer;

            // The target file name is taken before export, because the same name is both the
            // export or signing target and the mail attachment.
            var fileName = getFileName(true);


            // The recipient comes from the buchhaltungemail setting; if the setting is missing,
            // mail1An keeps whatever value it already had.
            if (TeldaTec.Logik.Einstellungen.Instance.Laden("buchhaltungemail", out Ergebnis))
            {
                mail1An = Ergebnis;
            }

            var signMonatsrechnung = false;

            // signMonatsrechnung stays false unless the setting exists and is true, so unsigned
            // export is the default.
            if (TeldaTec.Logik.Einstellungen.Instance.Laden("signMonatsrechnung", out signMonatsrechnung))
            {
                signMonatsrechnung = signMonatsrechnung;

            }



            var passwd = "";
            var zert = "";
            // With signing, the report is exported under a temporary name and the signer writes
            // fileName; without signing, the report is exported straight to fileName.
            if (signMonatsrechnung == true)
            {
                // The temporary name is the current date and time text with colons removed, so it
                // varies with the culture's date format.
                var out_id = System.DateTime.Now.ToString().Replace(":", "");
                ExportReport(out_id);
                // Default signature box coordinates, used for any of the certl settings that is
                // missing.
                var l1 = "240";
                var l2 = "370";
                var l3 = "600";
                var l4 = "650";
                var lsc = "240";

                Cert cert = null;
                try
                {
                    if (TeldaTec.Logik.Einstellungen.Instance.Laden("certpas", out zert))
                        passwd = zert;

                    // The settings map crosswise: certl1 goes to l3 and certl2 to l4, certl3 to l1
                    // and certl4 to l2. Sign(l3, l4, l1, l2) therefore receives certl1 to certl4
                    // in that order, or "600", "650", "240", "370" when none is set.
                    if (TeldaTec.Logik.Einstellungen.Instance.Laden("certl1", out lsc))
                        l3 = lsc;

                    if (TeldaTec.Logik.Einstellungen.Instance.Laden("certl2", out lsc))
                        l4 = lsc;

                    if (TeldaTec.Logik.Einstellungen.Instance.Laden("certl3", out lsc))
                        l1 = lsc;

                    if (TeldaTec.Logik.Einstellungen.Instance.Laden("certl4", out lsc))
                        l2 = lsc;

                    TeldaTec.Logik.Einstellungen.Instance.Laden("cert", out zert);

                    // The certificate file is looked up in the same temp folder by the name in the
                    // cert setting, and its password comes from certpas passed through DeCode.
                    cert = new Cert("c://Alrevan//Temp" + TeldaTec.Win.Properties.Settings.Default.rvs + "" + "\\" + zert, DeCode(passwd));
                }
                catch (Exception ex)
                {
                    // Any failure while loading settings or the certificate shows the message and
                    // returns, so no file is produced, no mail is sent and nothing is logged.
                    MessageBox.Show("Die Rechnung konnte nicht signiert werden: " + ex.Message, "Signatur",
                        MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return;
                }


                // The signed PDF gets empty document metadata fields.
                MetaData Meta = new MetaData();
                Meta.Author = "";
                Meta.Title = "";
                Meta.Subject = "";
                Meta.Keywords = "";
                Meta.Creator = "";
                Meta.Producer = "";

                PDFSigner testt = new PDFSigner(out_id, fileName, cert, Meta);
                testt.Sign(l3, l4, l1, l2);
            }
            else
                ExportReport(fileName);




            // The Mail object is built from invoice id, amount, due date, the form's art, a and b
            // fields and mailsach; the following steps replace its attachments and recipients.
            mail1 = new Mail(id, rechnungsbetrag, ddatum, art, "", a, b, mailsach);




            mail1.From = mail1.GetMailFrom();
            // Attachments are cleared first so only this invoice file is attached.
            mail1.AttachmentClear();
            mail1.AttachmentAdd(fileName);
            mail1.mail.To.Add(mail1An);
            mail1.An = mail1An;
            mail1.Cc = "";

            // BCC addresses come from Emailbcc of Positionsdaten.Instance.SaRowId; only when that
            // is empty is the DivMMailName setting used instead.
            mail1.mail.Bcc.Clear();
            var Email = Logik.Positionsdaten.Instance.SaRowId["Emailbcc"].ToString();
            if (Email == "")
            {
                if (
                    TeldaTec.Logik.Einstellungen.Instance.Laden("DivMMailName",
                        out Email))
                {
                    var email_array = Email.Split(new[] { ';' });
                    for (var i = 0; i < email_array.Length; i++)
                    {
                        if (email_array[i].Trim().Length > 5)
                            mail1.mail.Bcc.Add(email_array[i].Trim());
                    }
                }
            }
            else
            {
                var email_array = Email.Split(new[] { ';' });
                for (var i = 0; i < email_array.Length; i++)
                {
                    if (email_array[i].Trim().Length > 5)
                        mail1.mail.Bcc.Add(email_array[i].Trim());
                }
            }

            // The body text from getmail1Body passes first through umwandelntextsignatur, then
            // umwandelntext, and is marked as HTML.
            mail1.Betreff = mail1Betreff;
            mail1.BodyRtf = umwandelntext(umwandelntextsignatur(getmail1Body()));
            mail1.mail.IsBodyHtml = true;            
            // Sending happens before the print date is written and the log row is inserted, so a
            // throwing send leaves both undone.
            mail1.Sendenbuchhaltung(this.a, this.b);
            mail1.Close();

            // Records the mail send for this invoice through SpDruckDatum with mode "M".
            SpDruckDatum(id, "M");

            // Logs the send in EmailSp. Text values have single quotes doubled for the SQL
            // literal, the invoice id is inserted as a number, Datum is the current time in the
            // culture's text format, and art is 4.
            var insertsp = " Insert into EmailSp (Datum,Export,ArtId,Login,Pc,Druckart,art) values ('"
                           + System.DateTime.Now + "','" + Convert.ToString(mail1.An).Replace("'", "''")
                           + "'," + this.id + ",'"
                           + Convert.ToString(TeldaTec.Win.Properties.Settings.Default.admin).Replace("'", "''") + "','"
                           + SystemInformation.ComputerName.ToString().Replace("'", "''") + "','"
                           + "Mail Buchhaltung"
                           + "',4)";
            DBAccess.StatusSp(insertsp);

            #endregion

        }

        /// <summary>
        /// Loads invoice id into the report layout named by the ReportWarme setting, together with
        /// the Zahler and repneu tables, and prepares mailAn, mailCc and mailBetreff without
        /// sending anything.
        /// </summary>
        public void OpenRechnungenw(Int64 id, Boolean m) {
            reporttyp = RvsTyp.Rechnung;
            this.id = id;
            this.m = m;
            this.reportViewer.SuspendLayout();
            this.reportViewer.BorderStyle = BorderStyle.None;
            this.reportViewer.Dock = DockStyle.Fill;
            var reportDataSource1 = new ReportDataSource("RepRechnungen_Rechnungen") { Value = this.RechnungenBindingSource };
            this.reportViewer.LocalReport.DataSources.Add(reportDataSource1);
            // Two more data sources bind the Zahler and repneu tables; their names must match the
            // datasets in that report definition.
            var reportDataSource2 = new ReportDataSource("HeizwerkDataSet_Zahler") { Value = this.bindingSource4 };
            this.reportViewer.LocalReport.DataSources.Add(reportDataSource2);
            var reportDataSource3 = new ReportDataSource("RepRechneu_repneu") { Value = this.bindingSource3 };
            this.reportViewer.LocalReport.DataSources.Add(reportDataSource3);
            this.reportViewer.LocalReport.EnableExternalImages = true;
            this.reportViewer.LocalReport.EnableHyperlinks = true;
            String Ergebnis = "";
            // The report file name comes entirely from the ReportWarme setting and is combined
            // with the rvs temp folder.
            TeldaTec.Logik.Einstellungen.Instance.Laden("ReportWarme", out Ergebnis);
            this.reportViewer.LocalReport.ReportPath = System.IO.Path.Combine(@"c://Alrevan//Temp" + TeldaTec.Win.Properties.Settings.Default.rvs + "", Ergebnis);

            this.reportViewer.Location = new System.Drawing.Point(0, 30);
            this.reportViewer.Name = "reportViewer";
            this.reportViewer.ShowBackButton = false;
            this.reportViewer.ShowDocumentMapButton = false;
            this.reportViewer.ShowExportButton = false;
            this.reportViewer.ShowFindControls = false;
            this.reportViewer.ShowPrintButton = false;
            this.reportViewer.Size = new System.Drawing.Size(636, 444);
            this.reportViewer.TabIndex = 13;
            this.reportViewer.ZoomMode = ZoomMode.Percent;
            this.reportViewer.ZoomPercent = 100;
            this.reportViewer.ReportRefresh += new System.ComponentModel.CancelEventHandler(this.reportViewer_ReportRefresh);


            #region Rechnungskopf

            DataTable rechnungen = DBAccess.RechnungenSelectPrintById(id);

            rechnungen.Columns.Add("RtfText", Type.GetType("System.Byte[]"));
            rechnungen.Columns.Add("RtfTextF", Type.GetType("System.Byte[]"));

            this.RepRechnungen.Rechnungen.Rows.Clear();

            foreach (DataRow rechnung in rechnungen.Rows)
            {
                RepRechnungen.RechnungenRow rechnungenRow = this.RepRechnungen.Rechnungen.NewRechnungenRow();
                for (int i = 0; i < rechnungen.Columns.Count; i++)
                {
                    if (i < rechnungen.Columns.Count - 3) {
                        rechnungenRow[i] = rechnung[i];

                        // In this method the invoice amount is read from column position 67
                        // instead of 65.
                        if (i == 67)
                            rechnungsbetrag = Convert.ToDouble(rechnung[i]);


                        if (i == 56) {
                            if ((rechnung[i]) != DBNull.Value)
                                ddatum = Convert.ToDateTime(rechnung[i]);
                            else
                                ddatum = DateTime.Now.AddDays(1);
                        }

                    }
                    else {
                        // Same rule as in OpenRechnungenbuch: header and footer image paths are
                        // written only on the first row and come from the StReportImagename and
                        // StReportFImagename settings.
                        if (this.RepRechnungen.Rechnungen.Rows.Count == 0) {
                            if (i == rechnungen.Columns.Count - 3) {
                                if (TeldaTec.Logik.Einstellungen.Instance.Laden("StReportImagename", out Ergebnis)) {
                                    var str = Ergebnis;
                                    str = System.IO.Path.Combine(@"c://Alrevan//Temp" + TeldaTec.Win.Properties.Settings.Default.rvs + "", str);
                                    rechnungenRow[i] = str;

                                }
                            }

                            if (i == rechnungen.Columns.Count - 2) {
                                if (TeldaTec.Logik.Einstellungen.Instance.Laden("StReportFImagename", out Ergebnis)) {
                                    var str = Ergebnis;
                                    str = System.IO.Path.Combine(@"c://Alrevan//Temp" + TeldaTec.Win.Properties.Settings.Default.rvs + "", str);
                                    rechnungenRow[i] = str;

                                }
                            }
                        }
                    }
                }
                RepRechnungen.Rechnungen.Rows.Add(rechnungenRow);
            }
            



            var Ansprechpartnerzhdbrief = "";
            var re = this.RepRechnungen.Rechnungen.Rows[0];
            if (Logik.Einstellungen.Instance.Laden("Ansprechpartnerzhd", out Ergebnis))
                if (Ergebnis == "1")
                    Ansprechpartnerzhdbrief = "z. Hd. ";

            // Unlike OpenRechnungenbuch, the Anrede column is not passed through umwandelntext
            // before this block is appended.
            re["Anrede"] = re["Anrede"] + "\r\n";

            // This variant adds one more case: a private customer without Vorname gets only Name1,
            // so no leading space appears on that line.
            if ((Convert.ToString(re["Name1"]) != ""))
                if ((Convert.ToString(re["Titel"]) != ""))
                    re["Anrede"] = re["Anrede"] + Convert.ToString(re["Titel"]) + " " +
                                   Convert.ToString(re["Vorname"]) + " " + Convert.ToString(re["Name1"]) + "\r\n";
                else if (Convert.ToBoolean(re["Firmenkunde"]))
                    re["Anrede"] = re["Anrede"] + Convert.ToString(re["Name1"]) + "\r\n";

                else if ((Convert.ToString(re["Vorname"]) != ""))

                    re["Anrede"] = re["Anrede"] + Convert.ToString(re["Vorname"]) + " " + Convert.ToString(re["Name1"]) +
                                   "\r\n";
                else
                    re["Anrede"] = re["Anrede"] + Convert.ToString(re["Name1"]) +
                                   "\r\n";



            if (Convert.ToString(re["Name2"]) != "")

                re["Anrede"] = re["Anrede"] + Convert.ToString(re["Name2"]) + "\r\n";

            if (Convert.ToString(re["Ansprechpartner"]) != "")

                re["Anrede"] = re["Anrede"] + Ansprechpartnerzhdbrief + Convert.ToString(re["Ansprechpartner"]) + "\r\n";

            if (Convert.ToString(re["Strasse"]) != "")
                re["Anrede"] = re["Anrede"] + Convert.ToString(re["Strasse"]) + "\r\n";

            if (Convert.ToString(re["Ort"]) != "")
                re["Anrede"] = re["Anrede"] + Convert.ToString(re["Plz"]) + " " + Convert.ToString(re["Ort"]) + "\r\n";

            if (Convert.ToString(re["Land"]) != "Österreich")
                re["Anrede"] = re["Anrede"] + Convert.ToString(re["Land"]) + "\r\n";

            b = Convert.ToString(re["Liefer"]);

            #endregion


            #region Zahler

            // Zahler rows are loaded by the Kundennummer of the first invoice row together with
            // the invoice id.
            DataTable zahler = DBAccess.RechnungenPrintByIdZahler(Convert.ToInt64(rechnungen.Rows[0]["Kundennummer"]), id);
            this.heizwerkDataSet.Zahler.Rows.Clear();
            foreach (DataRow zahlen in zahler.Rows)
            {
                HeizwerkDataSet.ZahlerRow zahlenRow = this.heizwerkDataSet.Zahler.NewZahlerRow();
                for (int i = 0; i < zahler.Columns.Count; i++)
                {
                    // Every column except the last is copied by position into the typed Zahler
                    // row; the last column is left at its default.
                    if (i < zahler.Columns.Count - 1)
                        zahlenRow[i] = zahlen[i];
                }
                this.heizwerkDataSet.Zahler.Rows.Add(zahlenRow);
            }

            #endregion

            #region Zahlerneu

            // repneu is filled the same way from the Zahlerneu query, also skipping its last
            // column.
            DataTable zahlerneu = DBAccess.RechnungenPrintByIdZahlerneu(Convert.ToInt64(rechnungen.Rows[0]["Kundennummer"]), id);
            this.repRechneu.repneu.Rows.Clear();
            foreach (DataRow zahlennneu in zahlerneu.Rows)
            {
                RepRechneu.repneuRow zahlenneuRow = this.repRechneu.repneu.NewrepneuRow();
                for (int i = 0; i < zahlerneu.Columns.Count; i++)
                {
                    if (i < zahlerneu.Columns.Count - 1)
                        zahlenneuRow[i] = zahlennneu[i];
                }
                this.repRechneu.repneu.Rows.Add(zahlenneuRow);
            }

            #endregion


            this.reportViewer.SetDisplayMode(DisplayMode.PrintLayout);
            Seitenansicht(0);

            this.reportViewer.ResumeLayout();

            #region Mailvorbereitung

            // Customer data is looked up by the KundenId of the first invoice row, with the report
            // type passed as Int16.
            DataTable k = DBAccess.KundenSelectById(Convert.ToInt64(rechnungen.Rows[0]["KundenId"]), (Int16)reporttyp);

            // The customer addresses are taken only when exactly one customer row comes back;
            // otherwise mailAn and mailCc keep their earlier values.
            if ((k != null) && (k.Rows.Count == 1))
            {
                mailAn = k.Rows[0]["Email1"].ToString();
                mailCc = k.Rows[0]["Email2"].ToString();
            }

            nummer = Convert.ToInt32(rechnungen.Rows[0]["Nummer"]);
            datum = Convert.ToDateTime(rechnungen.Rows[0]["Datum"]);
            // The subject uses a number built by Utils.CreateRNummer from Nummer and Datum, unlike
            // the stored rNummer used in OpenRechnungenbuch.
            mailBetreff = "Rechnung " + Utils.CreateRNummer(nummer, datum);

            #endregion

        }
    }
}
