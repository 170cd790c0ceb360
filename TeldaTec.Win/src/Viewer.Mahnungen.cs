/*
 * Builds dunning-letter reports in this docked viewer. Each of the three Open methods follows the
 * same steps: it points the local report at a definition file named in the settings, binds the
 * "RepMahnung_Mahnung" data source to MahnungBindingSource, loads rows from DBAccess into
 * RepMahnung.Mahnung, and writes the address block into the first row's Anrede column.
 * OpenMahnungSer then renders and prints without user interaction, stamps the dunning date for
 * level h on the customer's invoices, and logs the print job. OpenMahnungr and OpenMahnung instead
 * set the Kopf/Fus report parameters from the checkboxes and fill the recipient, CC and subject
 * fields for e-mail.
 */
using System;
using System.Data;
using System.Drawing;
using System.Drawing.Printing;
using System.IO;
using System.Windows.Forms;
using TeldaTec.Win.Reports;
using TeldaTec.Logik;
using Microsoft.Reporting.WinForms;

namespace TeldaTec.Win
    {
    public partial class Viewer : WeifenLuo.WinFormsUI.Docking.DockContent
        {

        /// <summary>
        /// Prints the level-h dunning letter for id on printer r without showing a dialog, then
        /// records the date and logs the job. h must be an integer string, because it is converted
        /// with Convert.ToInt16 and Convert.ToInt32 further down. In the update statement, id is
        /// matched against Kundenid.
        /// </summary>
        public void OpenMahnungSer(Int64 id, string h, string r)
            {
            this.reporttyp = RvsTyp.Mahnung;
            this.id = id;
            this.h = h;
            reportViewer.SuspendLayout();
            // The printer must be chosen here, before Print runs at the end of the method.
            dlgPrint.PrinterSettings.PrinterName = r;
            reportViewer.SuspendLayout();
            reportViewer.BorderStyle = BorderStyle.None;
            reportViewer.Dock = DockStyle.Fill;
            // This name must match the dataset name declared in the report definition, or the
            // report has no data to render.
            ReportDataSource ds = new ReportDataSource("RepMahnung_Mahnung");
            ds.Value = MahnungBindingSource;
            this.reportViewer.LocalReport.DataSources.Add(ds);

            // External images must be enabled because the logo columns hold file paths, not image
            // data.
            this.reportViewer.LocalReport.EnableExternalImages = true;
            this.reportViewer.LocalReport.EnableHyperlinks = true;

            string st = "";
            // The setting "ReportMahnung" supplies the report file name. The folder literal and
            // Settings.rvs are joined by plain concatenation, so rvs becomes a suffix of the
            // folder name before Path.Combine appends st.
            Logik.Einstellungen.Instance.Laden("ReportMahnung", out st);
            this.reportViewer.LocalReport.ReportPath = Path.Combine(@"c://Alrevan//Temp" + Properties.Settings.Default.rvs, st);
            this.reportViewer.Location = new Point(0, 30);
            this.reportViewer.Name = "reportViewer";
            this.reportViewer.ShowBackButton = false;
            this.reportViewer.ShowDocumentMapButton = false;
            this.reportViewer.ShowExportButton = false;
            this.reportViewer.ShowFindControls = false;
            this.reportViewer.ShowPrintButton = false;
            this.reportViewer.Size = new System.Drawing.Size(836, 844);
            this.reportViewer.TabIndex = 13;
            this.reportViewer.ZoomMode = Microsoft.Reporting.WinForms.ZoomMode.FullPage;

            // The refresh event is routed to reportViewer_ReportRefresh, so a refresh goes through
            // that handler rather than reloading on its own.
            this.reportViewer.ReportRefresh +=
              new System.ComponentModel.CancelEventHandler(reportViewer_ReportRefresh);


            // The two appended byte-array columns give dt as many columns as the target table.
            // This makes dt's last two positions line up with the logo columns, whose values the
            // copy loop never reads from dr.
            DataTable dt = TeldaTec.Logik.DBAccess.MahnungenSelectPrintById(id, h);
            dt.Columns.Add("RtfText", System.Type.GetType("System.Byte[]"));
            dt.Columns.Add("RtfTextF", System.Type.GetType("System.Byte[]"));


            // Old rows are cleared so that calling this more than once does not mix earlier
            // letters into the report.
            this.RepMahnung.Mahnung.Rows.Clear();
            foreach (DataRow dr in dt.Rows)
                {

                RepMahnung.MahnungRow newrow = this.RepMahnung.Mahnung.NewMahnungRow();

                for (int i = 0; i < dt.Columns.Count; i++)
                    {
                    // Values are copied by position, so dt's column order must match
                    // RepMahnung.Mahnung's. Here all but the last two columns are copied. The
                    // second-to-last gets the header logo path and the last the footer logo.
                    if (i < dt.Columns.Count - 2)
                        newrow[i] = dr[i];
                    else
                        {
                        // Rows.Count stays 0 until the first newrow is added below, so only the
                        // first row gets logo paths. Later rows keep those two columns unset.
                        if (this.RepMahnung.Mahnung.Rows.Count == 0)
                            {
                            if (i == dt.Columns.Count - 2)
                                {
                                string s;
                                // If Laden returns false because the setting is missing, the
                                // header column is left unset and the report shows no header
                                // image.
                                if (Logik.Einstellungen.Instance.Laden("StReportImagename", out s))
                                    {
                                    string logo = Path.Combine(@"c://Alrevan//Temp" + Properties.Settings.Default.rvs, s);
                                    newrow[i] = logo;
                                    }
                                }

                            if (i == dt.Columns.Count - 1)
                                {
                                string s;
                                // The footer logo follows the same rule, using the setting
                                // "StReportFImagename".
                                if (Logik.Einstellungen.Instance.Laden("StReportFImagename", out s))
                                    {
                                    string logo = Path.Combine(@"c://Alrevan//Temp" + Properties.Settings.Default.rvs, s);
                                    newrow[i] = logo;
                                    }
                                }
                            }
                        }
                    }


                // The row is added only after all its columns are set, so the Rows.Count check
                // above sees 0 only while the first row is being built.
                this.RepMahnung.Mahnung.Rows.Add(newrow);
                }




            // The address is composed only on the first row. If the query returns no rows, Rows[0]
            // throws and nothing is printed or updated.
            var row = RepMahnung.Mahnung.Rows[0];
            var anrede = "";

            // When the setting "Ansprechpartnerzhd" is exactly "1", the contact line below gets
            // the prefix "z. Hd. ". Any other value or a missing setting leaves it unprefixed.
            string an;
            if (Logik.Einstellungen.Instance.Laden("Ansprechpartnerzhd", out an))
                if (an == "1")
                    anrede = "z. Hd. ";

            // Anrede keeps its stored salutation and grows line by line. With Titel empty,
            // Firmenkunde true and Name1 "N", "Herr" becomes "Herr\r\nN\r\n". Firmenkunde is only
            // converted when Name1 is non-empty and Titel is empty.
            row["Anrede"] += "\r\n";
            if (Convert.ToString(row["Name1"]) != "")
                if (Convert.ToString(row["Titel"]) != "")
                    row["Anrede"] += Convert.ToString(row["Titel"]) + " " + Convert.ToString(row["Vorname"]) + " " + Convert.ToString(row["Name1"]) + "\r\n";
                else if (Convert.ToBoolean(row["Firmenkunde"]))
                    row["Anrede"] += Convert.ToString(row["Name1"]) + "\r\n";
                else if (Convert.ToString(row["Vorname"]) != "")
                    row["Anrede"] += Convert.ToString(row["Vorname"]) + " " + Convert.ToString(row["Name1"]) + "\r\n";
                else
                    row["Anrede"] += Convert.ToString(row["Name1"]) + "\r\n";

            if (Convert.ToString(row["Name2"]) != "")
                row["Anrede"] += Convert.ToString(row["Name2"]) + "\r\n";

            if (Convert.ToString(row["Ansprechpartner"]) != "")
                row["Anrede"] += anrede + Convert.ToString(row["Ansprechpartner"]) + "\r\n";

            if (Convert.ToString(row["Strasse"]) != "")
                row["Anrede"] += Convert.ToString(row["Strasse"]) + "\r\n";
            // Plz is written only together with Ort, so a postcode without a town is dropped.
            if (Convert.ToString(row["Ort"]) != "")
                row["Anrede"] += Convert.ToString(row["Plz"]) + " " + Convert.ToString(row["Ort"]) + "\r\n";
            // Every country other than "Österreich" is appended. An empty Land also passes the
            // test and adds just a blank line.
            if (Convert.ToString(row["Land"]) != "Österreich")
                row["Anrede"] += Convert.ToString(row["Land"]) + "\r\n";

            // The Liefer value of the first row is kept in the field b.
            this.b = Convert.ToString(row["Liefer"]);
            reportViewer.SetDisplayMode(Microsoft.Reporting.WinForms.DisplayMode.PrintLayout);
            // The page view is set up for the dunning level given by h.
            Seitenansicht(Convert.ToInt16(h));
            reportViewer.ResumeLayout(false);
            reportViewer.ResumeLayout();



            var rep = reportViewer.LocalReport;
            // Rendering fills m_streams with the pages. The page index is reset to 0 so that Print
            // starts from the first rendered page. Both arguments passed to Print are false.
            Export(rep, 8.27f, 11.69f, 0.39f, 0.47f, 0.39f, 0.29f);
            m_currentPageIndex = 0;
            Print(false, false);





            // The rendered page streams are closed once printing has used them.
            foreach (Stream stream in m_streams)
                stream.Close();

            // h selects which of MahnDatum1–4 gets the current time. Only invoices of this
            // customer with a status above 3 are affected. Any h outside 1–4 leaves update empty,
            // and the empty string is still passed on.
            var update = "";

            switch (Convert.ToInt32(h))
                {
                case 1:
                    update = "update rechnungen set MahnDatum1 = '" + DateTime.Now + "' where  statusId > 3 and  Kundenid = " + this.id;
                    break;
                case 2:
                    update = "update rechnungen set MahnDatum2 = '" + DateTime.Now + "' where  statusid > 3 and  Kundenid  = " + this.id;
                    break;
                case 3:
                    update = "update rechnungen set MahnDatum3 = '" + DateTime.Now + "' where   statusid > 3 and  Kundenid  = " + this.id;
                    break;
                case 4:
                    update = "update rechnungen set MahnDatum4 = '" + DateTime.Now + "' where   statusid > 3 and  Kundenid  = " + this.id;
                    break;
                }

            // A failed save only shows a message. The method carries on and still logs the print
            // job.
            if (!TeldaTec.Logik.DBAccess.Mahnungser(update))
                MessageBox.Show("Speichern fehlgeschlagen ");


            foreach (Stream stream in m_streams)
                stream.Close();

            // A new PrinterSettings reports the system default printer. Its name, with single
            // quotes doubled, is logged together with id, the admin login setting, the computer
            // name, the type "Drucken" and art 6.
            PrinterSettings standard = new PrinterSettings();
            var pdfexport = " Insert into EmailSp (Datum,Export,ArtId,Login,Pc,Druckart,art) values ('" + DateTime.Now + "','" +
                            (standard.PrinterName ?? "").Replace("'", "''") + "'," + this.id + ",'" +
                         (Properties.Settings.Default.admin ?? "").Replace("'", "''") + "','" + SystemInformation.ComputerName.ToString() + "','Drucken',6)";

            Logik.DBAccess.StatusSp(pdfexport);
            }

        /// <summary>
        /// Prepares the level-h dunning letter for id for on-screen display and e-mail. It loads
        /// data through MahnungenSelectPrintByrId and prints nothing. Unlike the other two methods,
        /// its address block has no contact line and it does not set b.
        /// </summary>
        public void OpenMahnungr(Int64 id, string h)
            {
            this.reporttyp = RvsTyp.Mahnung;
            this.id = id;
            this.h = h;

            reportViewer.SuspendLayout();
            reportViewer.BorderStyle = BorderStyle.None;
            reportViewer.Dock = DockStyle.Fill;
            ReportDataSource ds = new ReportDataSource("RepMahnung_Mahnung");
            ds.Value = MahnungBindingSource;
            this.reportViewer.LocalReport.DataSources.Add(ds);

            this.reportViewer.LocalReport.EnableExternalImages = true;
            this.reportViewer.LocalReport.EnableHyperlinks = true;

            string st = "";
            Logik.Einstellungen.Instance.Laden("ReportMahnung", out st);
            this.reportViewer.LocalReport.ReportPath = Path.Combine(@"c://Alrevan//Temp" + Properties.Settings.Default.rvs, st);
            this.reportViewer.Location = new Point(0, 30);
            this.reportViewer.Name = "reportViewer";
            this.reportViewer.ShowBackButton = false;
            this.reportViewer.ShowDocumentMapButton = false;
            this.reportViewer.ShowExportButton = false;
            this.reportViewer.ShowFindControls = false;
            this.reportViewer.ShowPrintButton = false;
            this.reportViewer.Size = new System.Drawing.Size(836, 844);
            this.reportViewer.TabIndex = 13;
            this.reportViewer.ZoomMode = Microsoft.Reporting.WinForms.ZoomMode.FullPage;

            this.reportViewer.ReportRefresh +=
              new System.ComponentModel.CancelEventHandler(reportViewer_ReportRefresh);

            string o = getkopffus();
            // The checkbox states become the strings "True"/"False". The third argument, false,
            // hides both parameters from the viewer's parameter area.
            string k = "False";
            if (checkBoxKopf.Checked)
                k = "True";

            string f = "False";
            if (checkBoxFus.Checked)
                f = "True";

            Microsoft.Reporting.WinForms.ReportParameter[] reportParameters = new Microsoft.Reporting.WinForms.ReportParameter[2];
            reportParameters[0] = new Microsoft.Reporting.WinForms.ReportParameter("Kopf", k, false);
            reportParameters[1] = new Microsoft.Reporting.WinForms.ReportParameter("Fus", f, false);
            // The parameters are set before the data is loaded. The report definition must declare
            // Kopf and Fus for SetParameters to accept them.
            reportViewer.LocalReport.SetParameters(reportParameters);


            DataTable dt = TeldaTec.Logik.DBAccess.MahnungenSelectPrintByrId(id, h);
            dt.Columns.Add("RtfText", System.Type.GetType("System.Byte[]"));
            dt.Columns.Add("RtfTextF", System.Type.GetType("System.Byte[]"));


            this.RepMahnung.Mahnung.Rows.Clear();
            foreach (DataRow dr in dt.Rows)
                {

                RepMahnung.MahnungRow newrow = this.RepMahnung.Mahnung.NewMahnungRow();

                for (int i = 0; i < dt.Columns.Count; i++)
                    {
                    if (i < dt.Columns.Count - 2)
                        newrow[i] = dr[i];
                    else
                        {
                        if (this.RepMahnung.Mahnung.Rows.Count == 0)
                            {
                            if (i == dt.Columns.Count - 2)
                                {
                                // The contact name is captured from the first row only. It later
                                // decides whether the recipient address comes from the contact
                                // person or from the customer.
                                ansprechpartner = dr["Ansprechpartner"].ToString();
                                string s;
                                if (Logik.Einstellungen.Instance.Laden("StReportImagename", out s))
                                    {
                                    string logo = Path.Combine(@"c://Alrevan//Temp" + Properties.Settings.Default.rvs, s);
                                    newrow[i] = logo;
                                    }
                                }

                            if (i == dt.Columns.Count - 1)
                                {
                                string s;
                                if (Logik.Einstellungen.Instance.Laden("StReportFImagename", out s))
                                    {
                                    string logo = Path.Combine(@"c://Alrevan//Temp" + Properties.Settings.Default.rvs, s);
                                    newrow[i] = logo;
                                    }
                                }
                            }
                        }
                    }


                this.RepMahnung.Mahnung.Rows.Add(newrow);
                }




            var row = RepMahnung.Mahnung.Rows[0];

            row["Anrede"] += "\r\n";
            // If Name1 is empty, no name line is written at all, whatever Titel, Vorname or
            // Firmenkunde hold.
            if (Convert.ToString(row["Name1"]) != "")
                if (Convert.ToString(row["Titel"]) != "")
                    row["Anrede"] += Convert.ToString(row["Titel"]) + " " + Convert.ToString(row["Vorname"]) + " " + Convert.ToString(row["Name1"]) + "\r\n";
                else if (Convert.ToBoolean(row["Firmenkunde"]))
                    row["Anrede"] += Convert.ToString(row["Name1"]) + "\r\n";
                else if (Convert.ToString(row["Vorname"]) != "")
                    row["Anrede"] += Convert.ToString(row["Vorname"]) + " " + Convert.ToString(row["Name1"]) + "\r\n";
                else
                    row["Anrede"] += Convert.ToString(row["Name1"]) + "\r\n";

            if (Convert.ToString(row["Name2"]) != "")
                row["Anrede"] += Convert.ToString(row["Name2"]) + "\r\n";

            if (Convert.ToString(row["Strasse"]) != "")
                row["Anrede"] += Convert.ToString(row["Strasse"]) + "\r\n";
            if (Convert.ToString(row["Ort"]) != "")
                row["Anrede"] += Convert.ToString(row["Plz"]) + " " + Convert.ToString(row["Ort"]) + "\r\n";
            // As in the other methods, an empty Land adds a blank line.
            if (Convert.ToString(row["Land"]) != "Österreich")
                row["Anrede"] += Convert.ToString(row["Land"]) + "\r\n";

            reportViewer.SetDisplayMode(Microsoft.Reporting.WinForms.DisplayMode.PrintLayout);
            Seitenansicht(Convert.ToInt16(h));
            reportViewer.ResumeLayout();


            // The customer is looked up by the first row's KundenId, with the report type
            // converted to an int. Only an exact single match fills the recipient from Email1 and
            // the CC from Email2.
            var mailtab = TeldaTec.Logik.DBAccess.KundenSelectById(Convert.ToInt64(dt.Rows[0]["KundenId"]), (int)Convert.ToInt16(this.reporttyp));

            if (mailtab != null)
                if (mailtab.Rows.Count == 1)
                    {
                    mail1An = mailtab.Rows[0]["Email1"].ToString();
                    mail1Cc = mailtab.Rows[0]["Email2"].ToString();
                    }

            // The second lookup uses the contact person, queried with id and 4, when one was
            // captured, and the customer otherwise. It overwrites only mail1An, so the CC from the
            // first lookup remains.
            if (ansprechpartner != "")
                mailtab = TeldaTec.Logik.DBAccess.AnsprechpartnerSelectByIdA(id, 4);
            else
                mailtab = TeldaTec.Logik.DBAccess.KundenSelectById(Convert.ToInt64(dt.Rows[0]["KundenId"]), (int)Convert.ToInt16(this.reporttyp));

            if (mailtab != null)
                if (mailtab.Rows.Count == 1)
                    {
                    mail1An = mailtab.Rows[0]["Email1"].ToString();

                    }

            // The invoice number and date come from the first data row. The subject becomes
            // "Zahlungserinnerung " followed by that number.
            this.anummer = Convert.ToString(dt.Rows[0]["rNummer"]);
            this.datum = Convert.ToDateTime(dt.Rows[0]["Datum"]);
            mail1Betreff = "Zahlungserinnerung " + anummer;

            }



        /// <summary>
        /// Shows the dunning letter for id at level h as a preview at 100% zoom and prepares the
        /// e-mail fields. It uses the same query and address logic as OpenMahnungSer, but it
        /// neither prints nor changes the database.
        /// </summary>
        public void OpenMahnung(Int64 id, string h)
            {
            this.reporttyp = RvsTyp.Mahnung;
            this.id = id;
            this.h = h;

            reportViewer.SuspendLayout();
            reportViewer.BorderStyle = BorderStyle.None;
            reportViewer.Dock = DockStyle.Fill;
            ReportDataSource ds = new ReportDataSource("RepMahnung_Mahnung");
            ds.Value = MahnungBindingSource;
            this.reportViewer.LocalReport.DataSources.Add(ds);

            this.reportViewer.LocalReport.EnableExternalImages = true;
            this.reportViewer.LocalReport.EnableHyperlinks = true;

            string st = "";
            Logik.Einstellungen.Instance.Laden("ReportMahnung", out st);
            this.reportViewer.LocalReport.ReportPath = Path.Combine(@"c://Alrevan//Temp" + Properties.Settings.Default.rvs, st);
            this.reportViewer.Location = new Point(0, 30);
            this.reportViewer.Name = "reportViewer";
            this.reportViewer.ShowBackButton = false;
            this.reportViewer.ShowDocumentMapButton = false;
            this.reportViewer.ShowExportButton = false;
            this.reportViewer.ShowFindControls = false;
            this.reportViewer.ShowPrintButton = false;
            this.reportViewer.Size = new System.Drawing.Size(636, 444);
            this.reportViewer.TabIndex = 13;
            // Percent zoom at 100 is used here, in place of the FullPage zoom of the other two
            // methods.
            this.reportViewer.ZoomMode = Microsoft.Reporting.WinForms.ZoomMode.Percent;
            this.reportViewer.ZoomPercent = 100;
            this.reportViewer.ReportRefresh +=
              new System.ComponentModel.CancelEventHandler(reportViewer_ReportRefresh);

            string o = getkopffus();
            string k = "False";
            if (checkBoxKopf.Checked)
                k = "True";

            string f = "False";
            if (checkBoxFus.Checked)
                f = "True";

            Microsoft.Reporting.WinForms.ReportParameter[] reportParameters = new Microsoft.Reporting.WinForms.ReportParameter[2];
            reportParameters[0] = new Microsoft.Reporting.WinForms.ReportParameter("Kopf", k, false);
            reportParameters[1] = new Microsoft.Reporting.WinForms.ReportParameter("Fus", f, false);
            reportViewer.LocalReport.SetParameters(reportParameters);

            DataTable dt = TeldaTec.Logik.DBAccess.MahnungenSelectPrintById(id, h);
            dt.Columns.Add("RtfText", System.Type.GetType("System.Byte[]"));
            dt.Columns.Add("RtfTextF", System.Type.GetType("System.Byte[]"));


            this.RepMahnung.Mahnung.Rows.Clear();
            foreach (DataRow dr in dt.Rows)
                {

                RepMahnung.MahnungRow newrow = this.RepMahnung.Mahnung.NewMahnungRow();

                for (int i = 0; i < dt.Columns.Count; i++)
                    {
                    if (i < dt.Columns.Count - 2)
                        newrow[i] = dr[i];
                    else
                        {
                        if (this.RepMahnung.Mahnung.Rows.Count == 0)
                            {
                            if (i == dt.Columns.Count - 2)
                                {
                                string s;
                                if (Logik.Einstellungen.Instance.Laden("StReportImagename", out s))
                                    {
                                    string logo = Path.Combine(@"c://Alrevan//Temp" + Properties.Settings.Default.rvs, s);
                                    newrow[i] = logo;
                                    }
                                }

                            if (i == dt.Columns.Count - 1)
                                {
                                string s;
                                if (Logik.Einstellungen.Instance.Laden("StReportFImagename", out s))
                                    {
                                    string logo = Path.Combine(@"c://Alrevan//Temp" + Properties.Settings.Default.rvs, s);
                                    newrow[i] = logo;
                                    }
                                }
                            }
                        }
                    }


                this.RepMahnung.Mahnung.Rows.Add(newrow);
                }




            var row = RepMahnung.Mahnung.Rows[0];
            var anrede = "";

            string an;
            if (Logik.Einstellungen.Instance.Laden("Ansprechpartnerzhd", out an))
                if (an == "1")
                    anrede = "z. Hd. ";

            row["Anrede"] += "\r\n";
            if (Convert.ToString(row["Name1"]) != "")
                if (Convert.ToString(row["Titel"]) != "")
                    row["Anrede"] += Convert.ToString(row["Titel"]) + " " + Convert.ToString(row["Vorname"]) + " " + Convert.ToString(row["Name1"]) + "\r\n";
                else if (Convert.ToBoolean(row["Firmenkunde"]))
                    row["Anrede"] += Convert.ToString(row["Name1"]) + "\r\n";
                else if (Convert.ToString(row["Vorname"]) != "")
                    row["Anrede"] += Convert.ToString(row["Vorname"]) + " " + Convert.ToString(row["Name1"]) + "\r\n";
                else
                    row["Anrede"] += Convert.ToString(row["Name1"]) + "\r\n";

            if (Convert.ToString(row["Name2"]) != "")
                row["Anrede"] += Convert.ToString(row["Name2"]) + "\r\n";

            // The contact line is added only when Ansprechpartner is non-empty, and it is prefixed
            // by anrede when "Ansprechpartnerzhd" is "1".
            if (Convert.ToString(row["Ansprechpartner"]) != "")
                row["Anrede"] += anrede + Convert.ToString(row["Ansprechpartner"]) + "\r\n";

            if (Convert.ToString(row["Strasse"]) != "")
                row["Anrede"] += Convert.ToString(row["Strasse"]) + "\r\n";
            if (Convert.ToString(row["Ort"]) != "")
                row["Anrede"] += Convert.ToString(row["Plz"]) + " " + Convert.ToString(row["Ort"]) + "\r\n";
            if (Convert.ToString(row["Land"]) != "Österreich")
                row["Anrede"] += Convert.ToString(row["Land"]) + "\r\n";

            this.b = Convert.ToString(row["Liefer"]);
            reportViewer.SetDisplayMode(Microsoft.Reporting.WinForms.DisplayMode.PrintLayout);
            Seitenansicht(Convert.ToInt16(h));
            reportViewer.ResumeLayout();


            // The recipient and CC come only from the customer record. If the lookup returns no
            // row or more than one, the existing mail1An and mail1Cc values stay unchanged.
            var mailtab = TeldaTec.Logik.DBAccess.KundenSelectById(Convert.ToInt64(dt.Rows[0]["KundenId"]), (int)Convert.ToInt16(this.reporttyp));
            if (mailtab != null)
                if (mailtab.Rows.Count == 1)
                    {
                    mail1An = mailtab.Rows[0]["Email1"].ToString();
                    mail1Cc = mailtab.Rows[0]["Email2"].ToString();
                    }

            // rNummer and Datum are read from the first row. Convert.ToDateTime throws if Datum is
            // not a valid date.
            this.anummer = Convert.ToString(dt.Rows[0]["rNummer"]);
            this.datum = Convert.ToDateTime(dt.Rows[0]["Datum"]);
            mail1Betreff = "Zahlungserinnerung " + anummer;

            }

        }
    }
