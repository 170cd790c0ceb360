/*
 * Fills typed report tables and sets up the docked report viewer for offers, delivery notes,
 * customer details and customer labels, with one public Open method per kind. Each Open method
 * stores reporttyp and id, docks reportViewer, registers one named report data source and the
 * ReportRefresh handler, and picks a report definition: a file name from Einstellungen under a
 * fixed folder for offers, an embedded rdlc for the customer reports. It then copies the rows of a
 * DBAccess print query, column by column, into a typed report table. The offer and delivery note
 * paths also set Kopf and Fus parameters from two checkboxes, build a multi-line address in the
 * first row's Anrede column, and end by storing recipient, subject, number and date in instance
 * fields.
 */
using System;
using System.Data;
using System.IO;
using System.Windows.Forms;
using TeldaTec.Logik;
using TeldaTec.Win.Reports;
using Microsoft.Reporting.WinForms;
using WeifenLuo.WinFormsUI.Docking;

using System.Net.Mail;

using System.Security.Cryptography;


namespace TeldaTec.Win
{
    public partial class Viewer : DockContent
    {
        /// <summary>
        /// Prepares the viewer for the offer with the given id and returns nothing. Its results
        /// stay in the viewer, in the RepAngebot.Angebot table and in the fields ansprechpartner,
        /// b, mail1An, a, anummer, datum and mail1Betreff. Precondition: the print query must
        /// return at least one row. After the copy loop, both the typed table's Rows[0] and
        /// dt.Rows[0] are read, and on an empty result the row indexer throws.
        /// </summary>
        public void OpenAngebot(long id)

        {

            // reporttyp is set first because it is later converted to Int16 and passed to
            // KundenSelectById as its second argument.
            reporttyp = RvsTyp.Angebot;
            this.id = id;
            // Layout stays suspended until the ResumeLayout call after Seitenansicht(0), so all of
            // the viewer property changes below take effect together.
            reportViewer.SuspendLayout();
            reportViewer.BorderStyle = BorderStyle.None;
            reportViewer.Dock = DockStyle.Fill;
            // The data source name has to match the data set name inside the loaded report
            // definition, or the report cannot bind its data.
            ReportDataSource ds1 = new ReportDataSource("RepAngebot_Angebot");
            // Set the data source for the report.
            ds1.Value = AngebotBindingSource;
            reportViewer.LocalReport.DataSources.Add(ds1);
            // External images must be allowed because the header and footer background images are
            // put into the report rows further down as file paths.
            reportViewer.LocalReport.EnableExternalImages = true;
            reportViewer.LocalReport.EnableHyperlinks = true;

            // reportname is reused later as the out target for the Ansprechpartnerzhd setting, so
            // after the copy loop it no longer holds the report file name.
            string reportname = "";
            Einstellungen.Instance.Laden("ReportAngebot", out reportname);
            reportViewer.LocalReport.ReportPath = Path.Combine(@"c://Alrevan//Temp" + Properties.Settings.Default.rvs, reportname);

            reportViewer.Location = new System.Drawing.Point(0, 30);
            reportViewer.Name = "reportViewer";
            reportViewer.ShowBackButton = false;
            reportViewer.ShowDocumentMapButton = false;
            reportViewer.ShowFindControls = false;
            reportViewer.ShowPrintButton = false;
            reportViewer.Size = new System.Drawing.Size(636, 444);
            reportViewer.TabIndex = 13;
            // Offers open at a fixed 100 percent zoom, while the other report kinds in this file
            // use FullPage.
            reportViewer.ZoomMode = ZoomMode.Percent;
            reportViewer.ZoomPercent = 100;
            reportViewer.ReportRefresh += new System.ComponentModel.CancelEventHandler(reportViewer_ReportRefresh);
            string kopfstring = getkopffus();

            // A report name containing "13%" selects the three-parameter variant, and so does the
            // Fibu setting. For example, a name such as "Angebot13%.rdlc" also receives the kopie
            // parameter.
            int pos = reportname.IndexOf("13%");

            if (pos > -1 || Properties.Settings.Default.Fibu)
            {
                // Parameter values are the strings "True" or "False" taken from the checkbox
                // states, because ReportParameter takes its values as strings.
                string kopf = "False";
                if (checkBoxKopf.Checked) kopf = "True";

                var parameters = new ReportParameter[3];
                // The third argument false keeps the parameter out of the viewer's parameter
                // prompt area.
                parameters[0] = new ReportParameter("Kopf", kopf, false);

                string fuss = "False";
                if (checkBoxFus.Checked) fuss = "True";

                parameters[1] = new ReportParameter("Fus", fuss, false);

                string kopie = "False";

                // kopie is always "False" for the offer shown here.
                parameters[2] = new ReportParameter("kopie", kopie, false);
                reportViewer.LocalReport.SetParameters(parameters);
            }
            else
            {
                string kopf = "False";
                if (checkBoxKopf.Checked) kopf = "True";

                var parameters = new ReportParameter[2];
                parameters[0] = new ReportParameter("Kopf", kopf, false);

                string fuss = "False";
                if (checkBoxFus.Checked) fuss = "True";

                parameters[1] = new ReportParameter("Fus", fuss, false);

                reportViewer.LocalReport.SetParameters(parameters);
            }
            DataTable dt = DBAccess.AngeboteSelectPrintById(id);
            // The two byte-array columns are appended after all of the query's columns, so they
            // hold the last two positions. The copy loop uses those positions for the header and
            // footer image paths.
            dt.Columns.Add("RtfText", typeof(System.Byte[]));
            dt.Columns.Add("RtfTextF", typeof(System.Byte[]));
            // Clearing first leaves only this offer's rows in the typed table. It also makes the
            // Rows.Count == 0 test below true exactly while the first source row is being built.
            RepAngebot.Angebot.Rows.Clear();
            
            

            // Each source row becomes a new typed row filled by column position, so the query's
            // column order must match the order of RepAngebot.Angebot. Example with 40 columns
            // after the two additions: indices 0 to 37 are copied and index 15 is replaced by the
            // cleaned text. On the first row only, index 38 gets the header image path and index
            // 39 the footer image path.
            foreach (DataRow r in dt.Rows)
            {
                TeldaTec.Win.Reports.RepAngebot.AngebotRow nr = RepAngebot.Angebot.NewAngebotRow();
                int i = 0;

                for (; i <= dt.Columns.Count; i++)
                {
                    if (i < dt.Columns.Count - 2)
                    {
                        // Text
                       
                        nr[i] = r[i];
                    }
                    // ansprechpartner is reassigned on every column pass, so after the loop it
                    // holds the value from the last source row. That value decides which recipient
                    // lookup runs further down.
                    ansprechpartner = r["Ansprechpartner"].ToString();
                    // Position 15 is fixed. If the query's columns move, a different column is
                    // passed to umwandelntext, and its plain copy from above is overwritten.
                    if (i == 15)
                        nr[i] = umwandelntext(Convert.ToString(r[i]));  // Text Steuerzeichen entfernen

                    else
                    {
                        // Image paths are set only while the typed table is still empty, that is,
                        // for the first source row. Later rows leave both image columns at their
                        // default values.
                        if (RepAngebot.Angebot.Rows.Count == 0)
                        {
                            if (i == dt.Columns.Count - 2)
                            {


                                // Kopfhintergrundbild

                                string imagename;

                                // Laden returning false leaves the column unset, so without the
                                // StReportImagename setting the row carries no header image path.
                                if (Einstellungen.Instance.Laden("StReportImagename", out imagename))
                                {
                                    string imagepath = Path.Combine(@"c://Alrevan//Temp" + Properties.Settings.Default.rvs, imagename);
                                    nr[i] = imagepath;
                                }
                            }

                            if (i == dt.Columns.Count - 1)
                            {

                                // Fußhintergrundbild

                                string imagename;

                                // The footer image follows the same rule with its own setting,
                                // StReportFImagename, so either image can be present without the
                                // other.
                                if (Einstellungen.Instance.Laden("StReportFImagename", out imagename))
                                {
                                    string imagepath = Path.Combine(@"c://Alrevan//Temp" + Properties.Settings.Default.rvs, imagename);
                                    nr[i] = imagepath;
                                }


                            }
                        }
                    }


                }
                RepAngebot.Angebot.Rows.Add(nr);
            }

            // The address block is built only on the first typed row.
            DataRow d = RepAngebot.Angebot.Rows[0];

            string nachname = "";
            // The result goes into reportname. A value of "1" makes the contact person line start
            // with "z. Hd. ", and any other value or a missing setting leaves the prefix empty.
            if (Einstellungen.Instance.Laden("Ansprechpartnerzhd", out reportname))
                if (reportname == "1")
                    nachname = "z. Hd. ";

            // Anrede already holds the salutation from the query, and a line break is appended
            // first so the name lines begin on a new line. Appending a string to the object value
            // stores a string.
            d["Anrede"] += "\r\n";


            // The name line is written only when Name1 is non-empty. With a title it is "Titel
            // Vorname Name1". Without one, a company customer gets Name1 alone, and others get
            // "Vorname Name1", or Name1 alone when Vorname is empty. Example: Anrede "Herr", Titel
            // "Dr.", Vorname "V", Name1 "N", Strasse "S 1", Plz "1010", Ort "Wien" and Land
            // "Österreich" give "Herr\r\nDr. V N\r\nS 1\r\n1010 Wien\r\n".
            if (Convert.ToString(d["Name1"]) != "")
                if (Convert.ToString(d["Titel"]) != "")
                    d["Anrede"] += Convert.ToString(d["Titel"]) + " " + Convert.ToString(d["Vorname"]) + " " + Convert.ToString(d["Name1"]) + "\r\n";
                else
                    if (Convert.ToBoolean(d["Firmenkunde"]))
                    d["Anrede"] += Convert.ToString(d["Name1"]) + "\r\n";
                else if (Convert.ToString(d["Vorname"]) != "")
                    d["Anrede"] += Convert.ToString(d["Vorname"]) + " " + Convert.ToString(d["Name1"]) + "\r\n";
                else
                    d["Anrede"] += Convert.ToString(d["Name1"]) + "\r\n";

            if (Convert.ToString(d["Name2"]) != "")
                d["Anrede"] += Convert.ToString(d["Name2"]) + "\r\n";

            // The contact person line receives the optional "z. Hd. " prefix chosen above.
            if (Convert.ToString(d["Ansprechpartner"]) != "")
                d["Anrede"] += nachname + Convert.ToString(d["Ansprechpartner"]) + "\r\n";

            if (Convert.ToString(d["Strasse"]) != "")
                d["Anrede"] += Convert.ToString(d["Strasse"]) + "\r\n";

            // The "Plz Ort" line is written only when Ort is non-empty, so a postal code without a
            // town is left out.
            if (Convert.ToString(d["Ort"]) != "")
                d["Anrede"] += Convert.ToString(d["Plz"]) + " " + Convert.ToString(d["Ort"]) + "\r\n";

            // The country line is skipped only for exactly "Österreich". Any other value adds a
            // line, and an empty Land adds an empty trailing line.
            if (Convert.ToString(d["Land"]) != "Österreich")
            {
                d["Anrede"] += Convert.ToString(d["Land"]) + "\r\n";
            }

            // Keeps the first typed row's Liefer value in b.
            b = Convert.ToString(d["Liefer"]);            
            // Print layout is switched on only after all rows exist. Seitenansicht(0) then runs
            // before ResumeLayout ends the suspension begun at the top.
            reportViewer.SetDisplayMode(DisplayMode.PrintLayout);

            Seitenansicht(0);

            reportViewer.ResumeLayout();

            DataTable gtsucheempfang = null;
            // A non-empty contact person leads to a lookup by the offer id with the second
            // argument 1. Otherwise the customer is looked up by the first query row's KundenId,
            // with reporttyp converted to Int16.
            if (ansprechpartner != "")
                gtsucheempfang = DBAccess.AnsprechpartnerSelectByIdA(id, 1);
            else
                gtsucheempfang = DBAccess.KundenSelectById(Convert.ToInt64(dt.Rows[0]["KundenId"]), Convert.ToInt16(reporttyp));

            // Recipient data is taken only when exactly one row comes back. With zero or several
            // rows, mail1An and a keep whatever values they held before.
            if (gtsucheempfang != null && gtsucheempfang.Rows.Count == 1)
            {
                mail1An = gtsucheempfang.Rows[0]["Email1"].ToString();

                // a becomes one space-separated line of first name, name, street, postal code,
                // town and three phone fields. Empty fields still leave their separating spaces.
                a = Convert.ToString(gtsucheempfang.Rows[0]["Vorname"]) + " " + Convert.ToString(gtsucheempfang.Rows[0]["Name1"]) + " " + Convert.ToString(gtsucheempfang.Rows[0]["Strasse"]) + " " + Convert.ToString(gtsucheempfang.Rows[0]["Plz"]) + " " + Convert.ToString(gtsucheempfang.Rows[0]["Ort"]) + " " + Convert.ToString(gtsucheempfang.Rows[0]["Telefon1"]) + " " + Convert.ToString(gtsucheempfang.Rows[0]["Telefon2"]) + " " + Convert.ToString(gtsucheempfang.Rows[0]["Telefon3"]);
            }

            // Number and date are read from the first query row, not from the typed table.
            anummer = Convert.ToString(dt.Rows[0]["anummer"]);
            datum = Convert.ToDateTime(dt.Rows[0]["Datum"]);

            // For example, anummer "123" gives the subject "Angebot 123".
            mail1Betreff = "Angebot " + anummer; ;
        }


        /// <summary>
        /// Shows customer details for the given id using the embedded RepKundendetails report, with
        /// a rich text entered by the user in the last column. The EingabeRTF dialog is modal, so
        /// the report table is filled only after the user closes it.
        /// </summary>
        public void OpenKundendetails(long id)
        {
            reporttyp = RvsTyp.Kassa;
            this.id = id;
            reportViewer.SuspendLayout();
            reportViewer.BorderStyle = BorderStyle.None;
            reportViewer.Dock = DockStyle.Fill;
            ReportDataSource ds1 = new ReportDataSource("RepKundendetails_Kundendetails");
            // Set the data source for the report.
            ds1.Value = bindingSource1;
            reportViewer.LocalReport.DataSources.Add(ds1);
            reportViewer.LocalReport.EnableExternalImages = true;
            reportViewer.LocalReport.EnableHyperlinks = true;
            reportViewer.LocalReport.ReportEmbeddedResource = "TeldaTec.Win.Reports.RepKundendetails.rdlc";


            reportViewer.Location = new System.Drawing.Point(0, 30);
            reportViewer.Name = "reportViewer";
            reportViewer.ShowBackButton = false;
            reportViewer.ShowDocumentMapButton = false;
            // Unlike the offer view, export is hidden here and the page is fitted as a whole.
            reportViewer.ShowExportButton = false;
            reportViewer.ShowFindControls = false;
            reportViewer.ShowPrintButton = false;
            reportViewer.Size = new System.Drawing.Size(636, 444);
            reportViewer.TabIndex = 13;
            reportViewer.ZoomMode = ZoomMode.FullPage;
            reportViewer.ReportRefresh += new System.ComponentModel.CancelEventHandler(reportViewer_ReportRefresh);


            DataTable dt = DBAccess.KundendetailsSelectPrintById(id);

            // RtfText becomes the last column, and the loop fills it from the dialog instead of
            // from the query.
            dt.Columns.Add("RtfText", typeof(System.Byte[]));

            EingabeRTF rt = new EingabeRTF();

            string rt1 = "";
            // The entered text is taken only on OK. On cancel, rt1 stays empty, so the first row's
            // last column receives an empty string.
            if (rt.ShowDialog() == DialogResult.OK)
            {
                rt1 = rt.rtf;
                // This sets the DialogResult of the Viewer form itself, not that of the dialog
                // just closed.
                DialogResult = DialogResult.OK;

            }

            // Clearing first makes the Rows.Count == 0 test below true exactly while the first
            // source row is being built.
            RepKundendetails.Kundendetails.Rows.Clear();

            // All columns but the last are copied by position. The last column receives rt1 only
            // on the first row, so with three source rows only the first carries the text.
            foreach (DataRow r in dt.Rows)
            {

                TeldaTec.Win.Reports.RepKundendetails.KundendetailsRow nr = RepKundendetails.Kundendetails.NewKundendetailsRow();

                for (int i = 0; i < dt.Columns.Count; i++)
                {
                    if (i < dt.Columns.Count - 1)
                    {
                        // Text
                        nr[i] = r[i];

                    }
                    else
                    {
                        if (RepKundendetails.Kundendetails.Rows.Count == 0)
                        {
                            if (i == dt.Columns.Count - 1)
                            {
                                nr[i] = rt1;

                            }
                        }
                    }


                }


                RepKundendetails.Kundendetails.Rows.Add(nr);

            }
            reportViewer.SetDisplayMode(DisplayMode.PrintLayout);
            reportViewer.ResumeLayout();
        }

        /// <summary>
        /// Same customer details flow as OpenKundendetails, but using the RepKundendetails1 report
        /// and no dialog. The last column of the first row receives the header background image
        /// path instead of rich text.
        /// </summary>
        public void OpenKundendetailsa(long id)
        {
            reporttyp = RvsTyp.Kassa;
            this.id = id;
            reportViewer.SuspendLayout();
            reportViewer.BorderStyle = BorderStyle.None;
            reportViewer.Dock = DockStyle.Fill;
            ReportDataSource ds1 = new ReportDataSource("RepKundendetails_Kundendetails");
            // Set the data source for the report.
            ds1.Value = bindingSource1;
            reportViewer.LocalReport.DataSources.Add(ds1);
            reportViewer.LocalReport.EnableExternalImages = true;
            reportViewer.LocalReport.EnableHyperlinks = true;
            reportViewer.LocalReport.ReportEmbeddedResource = "TeldaTec.Win.Reports.RepKundendetails1.rdlc";


            reportViewer.Location = new System.Drawing.Point(0, 30);
            reportViewer.Name = "reportViewer";
            reportViewer.ShowBackButton = false;
            reportViewer.ShowDocumentMapButton = false;
            reportViewer.ShowExportButton = false;
            reportViewer.ShowFindControls = false;
            reportViewer.ShowPrintButton = false;
            reportViewer.Size = new System.Drawing.Size(636, 444);
            reportViewer.TabIndex = 13;
            reportViewer.ZoomMode = ZoomMode.FullPage;
            reportViewer.ReportRefresh += new System.ComponentModel.CancelEventHandler(reportViewer_ReportRefresh);


            DataTable dt = DBAccess.KundendetailsSelectPrintById(id);

            dt.Columns.Add("RtfText", typeof(System.Byte[]));

            // Clearing first limits the table to this id's rows and lets the Rows.Count test
            // identify the first row.
            RepKundendetails.Kundendetails.Rows.Clear();

            foreach (DataRow r in dt.Rows)
            {

                TeldaTec.Win.Reports.RepKundendetails.KundendetailsRow nr = RepKundendetails.Kundendetails.NewKundendetailsRow();

                // With, say, 20 columns after adding RtfText, indices 0 to 18 are copied and index
                // 19 gets the image path on the first row only.
                for (int i = 0; i < dt.Columns.Count; i++)
                {
                    if (i < dt.Columns.Count - 1)
                    {
                        // Text
                        nr[i] = r[i];

                    }
                    else
                    {
                        if (RepKundendetails.Kundendetails.Rows.Count == 0)
                        {
                            if (i == dt.Columns.Count - 1)
                            {
                                // Kopfhintergrundbild

                                string imagename;

                                // The path is set only when the StReportImagename setting exists;
                                // otherwise the column keeps its default value.
                                if (Einstellungen.Instance.Laden("StReportImagename", out imagename))
                                {
                                    string imagepath = Path.Combine(@"c://Alrevan//Temp" + Properties.Settings.Default.rvs, imagename);
                                    nr[i] = imagepath;
                                }
                            }
                        }
                    }
                }


                RepKundendetails.Kundendetails.Rows.Add(nr);

            }
            reportViewer.SetDisplayMode(DisplayMode.PrintLayout);
            reportViewer.ResumeLayout();
        }




        /// <summary>
        /// Builds customer labels for the given id with the same column-copy scheme as
        /// OpenKundendetailsa. The rows come from KundenetSelectPrintById, the report is
        /// RepKundenetikette, and reporttyp is Kunden here.
        /// </summary>
        public void OpenKundenetiketten(long id)
        {
            reporttyp = RvsTyp.Kunden;
            this.id = id;
            reportViewer.SuspendLayout();
            reportViewer.BorderStyle = BorderStyle.None;
            reportViewer.Dock = DockStyle.Fill;
            // Labels reuse the Kundendetails data source name, binding source and typed table, so
            // the label report has to use that data set name.
            ReportDataSource ds1 = new ReportDataSource("RepKundendetails_Kundendetails");
            // Set the data source for the report.
            ds1.Value = bindingSource1;
            reportViewer.LocalReport.DataSources.Add(ds1);
            reportViewer.LocalReport.EnableExternalImages = true;
            reportViewer.LocalReport.EnableHyperlinks = true;
            reportViewer.LocalReport.ReportEmbeddedResource = "TeldaTec.Win.Reports.RepKundenetikette.rdlc";


            reportViewer.Location = new System.Drawing.Point(0, 30);
            reportViewer.Name = "reportViewer";
            reportViewer.ShowBackButton = false;
            reportViewer.ShowDocumentMapButton = false;
            reportViewer.ShowExportButton = false;
            reportViewer.ShowFindControls = false;
            reportViewer.ShowPrintButton = false;
            reportViewer.Size = new System.Drawing.Size(636, 444);
            reportViewer.TabIndex = 13;
            reportViewer.ZoomMode = ZoomMode.FullPage;
            reportViewer.ReportRefresh += new System.ComponentModel.CancelEventHandler(reportViewer_ReportRefresh);


            DataTable dt = DBAccess.KundenetSelectPrintById(id);

            dt.Columns.Add("RtfText", typeof(System.Byte[]));

            // Clearing first limits the table to this id's rows and lets the Rows.Count test mark
            // the first row for the image path.
            RepKundendetails.Kundendetails.Rows.Clear();

            foreach (DataRow r in dt.Rows)
            {

                TeldaTec.Win.Reports.RepKundendetails.KundendetailsRow nr = RepKundendetails.Kundendetails.NewKundendetailsRow();

                for (int i = 0; i < dt.Columns.Count; i++)
                {
                    if (i < dt.Columns.Count - 1)
                    {
                        // Text
                        nr[i] = r[i];

                    }
                    else
                    {
                        if (RepKundendetails.Kundendetails.Rows.Count == 0)
                        {
                            if (i == dt.Columns.Count - 1)
                            {
                                // Kopfhintergrundbild

                                string imagename;

                                // As in the other customer reports, only the first row gets the
                                // header image path, and only when the setting exists.
                                if (Einstellungen.Instance.Laden("StReportImagename", out imagename))
                                {
                                    string imagepath = Path.Combine(@"c://Alrevan//Temp" + Properties.Settings.Default.rvs, imagename);
                                    nr[i] = imagepath;
                                }
                            }
                        }
                    }
                }


                RepKundendetails.Kundendetails.Rows.Add(nr);

            }
            reportViewer.SetDisplayMode(DisplayMode.PrintLayout);
            reportViewer.ResumeLayout();
        }


        /// <summary>
        /// Opens the delivery note for the given id and then calls Drucken(true, false). The call
        /// comes only after OpenLieferschein has filled the table and set the mail and number
        /// fields.
        /// </summary>
        public void OpenLieferscheins(long id)
        {
            OpenLieferschein(id);
            Drucken(true, false);
        }

        /// <summary>
        /// Delivery note counterpart of the offer view, with the same image handling, address block
        /// and recipient lookup. It always passes two parameters, reads the number from lNummer1
        /// and uses the subject prefix Lieferschein. LieferscheinSelectPrintById must return at
        /// least one row, because Rows[0] is read after the loop.
        /// </summary>
        public void OpenLieferschein(long id)
        {
            reporttyp = RvsTyp.Lieferschein;
            this.id = id;
            reportViewer.SuspendLayout();
            reportViewer.BorderStyle = BorderStyle.None;
            reportViewer.Dock = DockStyle.Fill;
            ReportDataSource ds1 = new ReportDataSource("RepLieferschein_Lieferschein");

            string reportname = "";
            // reportname is overwritten later by the Ansprechpartnerzhd lookup.
            Einstellungen.Instance.Laden("ReportLieferschein", out reportname);
            reportViewer.LocalReport.ReportPath = Path.Combine(@"c://Alrevan//Temp" + Properties.Settings.Default.rvs, reportname);

            // Set the data source for the report.
            ds1.Value = LieferscheinBindingSource;
            reportViewer.LocalReport.DataSources.Add(ds1);
            reportViewer.LocalReport.EnableExternalImages = true;
            reportViewer.LocalReport.EnableHyperlinks = true;
            reportViewer.LocalReport.ReportEmbeddedResource = "TeldaTec.Win.Reports.RepLieferschein.rdlc";


            reportViewer.Location = new System.Drawing.Point(0, 30);
            reportViewer.Name = "reportViewer";
            reportViewer.ShowBackButton = false;
            reportViewer.ShowDocumentMapButton = false;
            reportViewer.ShowExportButton = false;
            reportViewer.ShowFindControls = false;
            reportViewer.ShowPrintButton = false;
            reportViewer.Size = new System.Drawing.Size(636, 444);
            reportViewer.TabIndex = 13;
            reportViewer.ZoomMode = ZoomMode.FullPage;
            reportViewer.ReportRefresh += new System.ComponentModel.CancelEventHandler(reportViewer_ReportRefresh);
            DataTable dt = DBAccess.LieferscheinSelectPrintById(id);

            dt.Columns.Add("RtfText", typeof(System.Byte[]));
            // The two byte-array columns take the last two positions, which the loop fills with
            // the header and footer image paths.
            dt.Columns.Add("RtfTextF", typeof(System.Byte[]));

            string kopfstring = getkopffus();

            string kopf = "False";
            if (checkBoxKopf.Checked) kopf = "True";

            // Delivery notes always pass just Kopf and Fus, with no kopie parameter, whatever the
            // report name.
            var parameters = new ReportParameter[2];
            parameters[0] = new ReportParameter("Kopf", kopf, false);


            string fuss = "False";
            if (checkBoxFus.Checked) fuss = "True";

            parameters[1] = new ReportParameter("Fus", fuss, false);

            reportViewer.LocalReport.SetParameters(parameters);

            // Clearing first makes the Rows.Count == 0 test true only while the first source row
            // is being built.
            RepLieferschein.Lieferschein.Rows.Clear();


            foreach (DataRow r in dt.Rows)
            {
               
                   
                  
                   
                        TeldaTec.Win.Reports.RepLieferschein.LieferscheinRow nr = RepLieferschein.Lieferschein.NewLieferscheinRow();
                        // Copying, text cleaning at index 15 and the image paths on the first row
                        // follow fixed positions. For example, with 30 columns indices 0 to 27 are
                        // copied, and on the first row only 28 gets the header image and 29 the
                        // footer image.
                        for (int i = 0; i < dt.Columns.Count; i++)
                        {
                            if (i < dt.Columns.Count - 2)
                            {
                                // Text

                                nr[i] = r[i];

                            }
                            // Reassigned on each pass, so after the loop ansprechpartner holds the
                            // last source row's value.
                            ansprechpartner = r["Ansprechpartner"].ToString();
                            if (i == 15)
                                nr[i] = umwandelntext(Convert.ToString(r[i]));  // Textsteuerzeichen entfernen

                            else
                            {
                                if (RepLieferschein.Lieferschein.Rows.Count == 0)
                                {
                                    if (i == dt.Columns.Count - 2)
                                    {

                                        string imagename;

                                        if (Einstellungen.Instance.Laden("StReportImagename", out imagename))
                                        {
                                            string imagepath = Path.Combine(@"c://Alrevan//Temp" + Properties.Settings.Default.rvs, imagename);
                                            nr[i] = imagepath;
                                        }

                                        // Kopfhintergrundbild
                                    }

                                    if (i == dt.Columns.Count - 1)
                                    {

                                        // Fußhintergrundbild

                                        string imagename;

                                        if (Einstellungen.Instance.Laden("StReportFImagename", out imagename))
                                        {
                                            string imagepath = Path.Combine(@"c://Alrevan//Temp" + Properties.Settings.Default.rvs, imagename);
                                            nr[i] = imagepath;
                                        }

                                    }
                                }
                            }



                        }


                        RepLieferschein.Lieferschein.Rows.Add(nr);

                   
            }
            // The address block goes into the first typed row only.
            DataRow d = RepLieferschein.Lieferschein.Rows[0];

            string nachname = "";

            // The value "1" makes the contact person line start with "z. Hd. ".
            if (Einstellungen.Instance.Laden("Ansprechpartnerzhd", out reportname))
                if (reportname == "1")
                    nachname = "z. Hd. ";

            // Anrede erzeugen mit Zeilenende
            d["Anrede"] += "\r\n";



            // Same name-line rules as for offers: title first, then company customer, then first
            // name with name, else the name alone.
            if (Convert.ToString(d["Name1"]) != "")
                if (Convert.ToString(d["Titel"]) != "")
                    d["Anrede"] += Convert.ToString(d["Titel"]) + " " + Convert.ToString(d["Vorname"]) + " " + Convert.ToString(d["Name1"]) + "\r\n";
                else
                    if (Convert.ToBoolean(d["Firmenkunde"]))
                    d["Anrede"] += Convert.ToString(d["Name1"]) + "\r\n";
                else if (Convert.ToString(d["Vorname"]) != "")
                    d["Anrede"] += Convert.ToString(d["Vorname"]) + " " + Convert.ToString(d["Name1"]) + "\r\n";
                else
                    d["Anrede"] += Convert.ToString(d["Name1"]) + "\r\n";

            if (Convert.ToString(d["Name2"]) != "")
                d["Anrede"] += Convert.ToString(d["Name2"]) + "\r\n";

            if (Convert.ToString(d["Ansprechpartner"]) != "")
                d["Anrede"] += nachname + Convert.ToString(d["Ansprechpartner"]) + "\r\n";

            if (Convert.ToString(d["Strasse"]) != "")
                d["Anrede"] += Convert.ToString(d["Strasse"]) + "\r\n";


            if (Convert.ToString(d["Ort"]) != "")
                d["Anrede"] += Convert.ToString(d["Plz"]) + " " + Convert.ToString(d["Ort"]) + "\r\n";

            // Only exactly "Österreich" suppresses the country line.
            if (Convert.ToString(d["Land"]) != "Österreich")
            {
                d["Anrede"] += Convert.ToString(d["Land"]) + "\r\n";
            }

            // Print layout and Seitenansicht(0) run before the layout suspension ends.
            reportViewer.SetDisplayMode(DisplayMode.PrintLayout);

            Seitenansicht(0);

            reportViewer.ResumeLayout();


            // lNummer1            
            DataTable gtsucheempfang = null;
            // Besides an empty value, exactly three spaces also count as no contact person. The
            // contact lookup passes 3 here instead of the 1 used for offers.
            if (ansprechpartner != "" && ansprechpartner != "   ")
                gtsucheempfang = DBAccess.AnsprechpartnerSelectByIdA(id, 3);
            else
                gtsucheempfang = DBAccess.KundenSelectById(Convert.ToInt64(dt.Rows[0]["KundenId"]), Convert.ToInt16(reporttyp));

            // Recipient fields change only when exactly one row is found.
            if (gtsucheempfang != null && gtsucheempfang.Rows.Count == 1)
            {
                mail1An = gtsucheempfang.Rows[0]["Email1"].ToString();

                a = Convert.ToString(gtsucheempfang.Rows[0]["Vorname"]) + " " + Convert.ToString(gtsucheempfang.Rows[0]["Name1"]) + " " + Convert.ToString(gtsucheempfang.Rows[0]["Strasse"]) + " " + Convert.ToString(gtsucheempfang.Rows[0]["Plz"]) + " " + Convert.ToString(gtsucheempfang.Rows[0]["Ort"]) + " " + Convert.ToString(gtsucheempfang.Rows[0]["Telefon1"]) + " " + Convert.ToString(gtsucheempfang.Rows[0]["Telefon2"]) + " " + Convert.ToString(gtsucheempfang.Rows[0]["Telefon3"]);
            }


            // The delivery note number is read from lNummer1 into the same anummer field used for
            // offers. For lNummer1 55 the subject becomes "Lieferschein 55".
            anummer = Convert.ToString(dt.Rows[0]["lNummer1"]);
            datum = Convert.ToDateTime(dt.Rows[0]["Datum"]);

            mail1Betreff = "Lieferschein " + anummer; ;
        }

       

       
    }
}
