/*
 * Loads one of three printable documents (production order, proforma invoice or order) into
 * reportViewer and prepares the mail fields that go with it. Each Open method follows the same
 * path: it configures the viewer and its data source, sets hidden Kopf/Fus report parameters from
 * the two checkboxes, and copies the rows from a DBAccess query into a typed report table. It adds
 * image paths to the first copied row and rebuilds that row's Anrede column into a multi-line
 * address block. Last, it switches to print layout and looks up a contact or customer for mail1An,
 * a, anummer, datum and mail1Betreff. Fields written here (reporttyp, id, ansprechpartner, a, b,
 * anummer, datum, mail1An, mail1Betreff) stay set for the rest of the class to use after loading,
 * and OpenAuftrags chains loading with Drucken.
 */
using System;
using System.Data;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using TeldaTec.Logik;
using Microsoft.Reporting.WinForms;
using WeifenLuo.WinFormsUI.Docking;

namespace TeldaTec.Win
{
    public partial class Viewer : DockContent
    {
        /// <summary>
        /// Shows a production order from the embedded RepProduktion.rdlc report, bound through
        /// RechnungenBindingSource under the data source name "RepRechnungen_Rechnungen", and also
        /// sets ddatum from source column 56.
        /// </summary>
        public void OpenFertigung(long id)
        {
            // reporttyp is read again at the end, where it is passed as Int16 to KundenSelectById.
            reporttyp = RvsTyp.Fertigungsauftrag;
            this.id = id;
            // The settings value rvs is appended directly, with no separator, and Path.Combine
            // later joins image names onto this base.
            string tempPfad = "c://Alrevan//Temp" + Properties.Settings.Default.rvs;

            // Paired with ResumeLayout after the data is loaded, so the many property changes
            // below don't each trigger a layout pass.
            reportViewer.SuspendLayout();
            reportViewer.BorderStyle = BorderStyle.None;
            reportViewer.Dock = DockStyle.Fill;
            ReportDataSource datenquelle = new ReportDataSource("RepRechnungen_Rechnungen");
            datenquelle.Value = RechnungenBindingSource;
            reportViewer.LocalReport.DataSources.Add(datenquelle);
            // External images are enabled because the image columns receive file paths under
            // tempPfad rather than embedded bytes.
            reportViewer.LocalReport.EnableExternalImages = true;
            reportViewer.LocalReport.EnableHyperlinks = true;
            reportViewer.LocalReport.ReportEmbeddedResource = "TeldaTec.Win.Reports.RepProduktion.rdlc";
            reportViewer.Location = new Point(0, 30);
            reportViewer.Name = "reportViewer";
            reportViewer.ShowBackButton = false;
            reportViewer.ShowDocumentMapButton = false;
            reportViewer.ShowExportButton = false;
            reportViewer.ShowFindControls = false;
            reportViewer.ShowPrintButton = false;
            reportViewer.Size = new Size(636, 444);
            reportViewer.TabIndex = 13;
            reportViewer.ZoomMode = ZoomMode.Percent;
            reportViewer.ZoomPercent = 100;
            reportViewer.ReportRefresh += reportViewer_ReportRefresh;

            // getkopffus runs before the parameters are built, so Kopf and Fus take the checkbox
            // state as it is after that call.
            getkopffus();
            ReportParameter[] parameter = new ReportParameter[2];
            // The third constructor argument hides the parameter from the viewer's parameter area,
            // and the report receives the text "True" or "False" rather than a bool.
            parameter[0] = new ReportParameter("Kopf", checkBoxKopf.Checked ? "True" : "False", false);
            parameter[1] = new ReportParameter("Fus", checkBoxFus.Checked ? "True" : "False", false);
            reportViewer.LocalReport.SetParameters(parameter);

            // Two byte[] columns are appended to the query result, so the last two column indices
            // (Count - 2 and Count - 1) serve as the image slots that the loop fills instead of
            // copying.
            DataTable tabelle = DBAccess.FertigungSelectPrintById(id);
            tabelle.Columns.Add("RtfText", typeof(byte[]));
            tabelle.Columns.Add("RtfTextF", typeof(byte[]));
            // Clearing first keeps rows from an earlier load out of the report.
            RepRechnungen.Rechnungen.Rows.Clear();
            foreach (DataRow quelle in tabelle.Rows)
            {
                var zeile = RepRechnungen.Rechnungen.NewRechnungenRow();
                // Values are copied by position, so the typed table must have its columns in the
                // same order as the query result.
                for (int spalte = 0; spalte < tabelle.Columns.Count; spalte++)
                {
                    // Only the real query columns are copied; the two appended columns are handled
                    // in the else branch.
                    if (spalte < tabelle.Columns.Count - 2)
                    {
                        zeile[spalte] = quelle[spalte];
                        // Reassigned for each column and row, so after the loop it holds the
                        // Ansprechpartner value of the last source row, which decides the contact
                        // lookup below.
                        ansprechpartner = quelle["Ansprechpartner"].ToString();
                        // Column 16 is replaced by the umwandelntext result of its text; the other
                        // two methods do this for column 15.
                        if (spalte == 16) zeile[spalte] = umwandelntext(Convert.ToString(quelle[spalte]));
                        // Column 56 feeds ddatum; a DBNull value gives the current time plus one
                        // day, e.g. loading at 10:00 yields 10:00 tomorrow.
                        if (spalte == 56)
                        {
                            if (quelle[spalte] != DBNull.Value) ddatum = Convert.ToDateTime(quelle[spalte]);
                            else ddatum = DateTime.Now.AddDays(1);
                        }
                    }
                    else if (RepRechnungen.Rechnungen.Rows.Count == 0)
                    {
                        string bildname;
                        // The image path is set only when the setting exists; otherwise the column
                        // stays empty and the report shows no header image.
                        if (spalte == tabelle.Columns.Count - 2 && Einstellungen.Instance.Laden("StReportImagename", out bildname))
                            zeile[spalte] = Path.Combine(tempPfad, bildname);
                        if (spalte == tabelle.Columns.Count - 1 && Einstellungen.Instance.Laden("StReportFImagename", out bildname))
                            zeile[spalte] = Path.Combine(tempPfad, bildname);
                    }
                }
                RepRechnungen.Rechnungen.Rows.Add(zeile);
            }

            string zHd = "";
            string einstellung;
            // The "z. Hd. " prefix is used only when the setting exists and equals "1".
            if (Einstellungen.Instance.Laden("Ansprechpartnerzhd", out einstellung) && einstellung == "1") zHd = "z. Hd. ";

            // The address block is built from the first copied row, so the query must return at
            // least one row, or indexing Rows[0] throws.
            DataRow kopf = RepRechnungen.Rechnungen.Rows[0];
            // Starts from the stored Anrede and appends one line per non-empty part, each ended by
            // CRLF.
            string anrede = kopf["Anrede"] + "\r\n";
            // Name line: title, first and last name when a title exists; only Name1 for company
            // customers; otherwise first and last name. Here an empty Vorname leaves a leading
            // space, because unlike the other two methods there is no separate branch for it.
            if (Convert.ToString(kopf["Name1"]) != "")
            {
                if (Convert.ToString(kopf["Titel"]) != "")
                    anrede += Convert.ToString(kopf["Titel"]) + " " + Convert.ToString(kopf["Vorname"]) + " " + Convert.ToString(kopf["Name1"]) + "\r\n";
                else if (Convert.ToBoolean(kopf["Firmenkunde"]))
                    anrede += Convert.ToString(kopf["Name1"]) + "\r\n";
                else
                    anrede += Convert.ToString(kopf["Vorname"]) + " " + Convert.ToString(kopf["Name1"]) + "\r\n";
            }
            if (Convert.ToString(kopf["Name2"]) != "")
                anrede += Convert.ToString(kopf["Name2"]) + "\r\n";
            if (Convert.ToString(kopf["Ansprechpartner"]) != "")
                anrede += zHd + Convert.ToString(kopf["Ansprechpartner"]) + "\r\n";
            if (Convert.ToString(kopf["Strasse"]) != "")
                anrede += Convert.ToString(kopf["Strasse"]) + "\r\n";
            // Plz is printed only together with a non-empty Ort, so a postcode without a town is
            // dropped.
            if (Convert.ToString(kopf["Ort"]) != "")
                anrede += Convert.ToString(kopf["Plz"]) + " " + Convert.ToString(kopf["Ort"]) + "\r\n";
            // Any country other than "Österreich" gets its own line, and this includes an empty
            // Land, which adds a blank line.
            if (Convert.ToString(kopf["Land"]) != "Österreich")
                anrede += Convert.ToString(kopf["Land"]) + "\r\n";
            // Written back into the typed row so the report shows the composed block through the
            // binding source.
            kopf["Anrede"] = anrede;

            b = Convert.ToString(kopf["Liefer"]);
            reportViewer.SetDisplayMode(DisplayMode.PrintLayout);
            // Seitenansicht(0) runs after print layout is set and before layout resumes.
            Seitenansicht(0);
            reportViewer.ResumeLayout();

            DataTable kontakt;
            // A blank value or exactly three spaces counts as no contact person, and then the
            // customer record is used instead.
            if (ansprechpartner != "" && ansprechpartner != "   ")
                kontakt = DBAccess.AnsprechpartnerSelectByIdA(id, 33);
            else
                kontakt = DBAccess.KundenSelectById(Convert.ToInt64(tabelle.Rows[0]["KundenId"]), Convert.ToInt16(reporttyp));
            // Only a single matching row fills mail1An and a; with zero or several rows both keep
            // their earlier values.
            if (kontakt != null && kontakt.Rows.Count == 1)
            {
                mail1An = kontakt.Rows[0]["Email1"].ToString();
                // a is the contact's name, address and three phone numbers joined by single
                // spaces, so empty parts leave double spaces.
                a = Convert.ToString(kontakt.Rows[0]["Vorname"]) + " " + Convert.ToString(kontakt.Rows[0]["Name1"]) + " " + Convert.ToString(kontakt.Rows[0]["Strasse"]) + " " + Convert.ToString(kontakt.Rows[0]["Plz"]) + " " + Convert.ToString(kontakt.Rows[0]["Ort"]) + " " + Convert.ToString(kontakt.Rows[0]["Telefon1"]) + " " + Convert.ToString(kontakt.Rows[0]["Telefon2"]) + " " + Convert.ToString(kontakt.Rows[0]["Telefon3"]);
            }
            // The number comes from AuNummer1 here, while the other two methods read auNummer.
            anummer = Convert.ToString(tabelle.Rows[0]["AuNummer1"]);
            datum = Convert.ToDateTime(tabelle.Rows[0]["Datum"]);
            mail1Betreff = "Fertigung " + anummer;
        }

        /// <summary>
        /// Loads an order and prints it straight away with Drucken(true, false); loading must come
        /// first because Drucken works on the report just set up.
        /// </summary>
        public void OpenAuftrags(long id)
        {
            OpenAuftrag(id);
            Drucken(true, false);
        }

        /// <summary>
        /// Shows a proforma invoice from a report file on disk rather than an embedded resource;
        /// the file name is "ReportProforma_13%" plus eng, under tempPfad.
        /// </summary>
        public void OpenPro(long id, string eng)
        {
            reporttyp = RvsTyp.Proforma;
            this.id = id;
            string tempPfad = "c://Alrevan//Temp" + Properties.Settings.Default.rvs;

            reportViewer.SuspendLayout();
            reportViewer.BorderStyle = BorderStyle.None;
            reportViewer.Dock = DockStyle.Fill;
            // Uses the same data source name and binding source as OpenAuftrag, so both fill
            // RepAuftraege.Auftraege.
            ReportDataSource datenquelle = new ReportDataSource("RepAuftraege_Auftraege");
            datenquelle.Value = AuftraegeBindingSource;
            reportViewer.LocalReport.DataSources.Add(datenquelle);
            reportViewer.LocalReport.EnableExternalImages = true;
            reportViewer.LocalReport.EnableHyperlinks = true;
            string reportDatei = "ReportProforma_13%" + eng;
            reportViewer.LocalReport.ReportPath = Path.Combine(tempPfad, reportDatei);
            reportViewer.Location = new Point(0, 30);
            reportViewer.Name = "reportViewer";
            reportViewer.ShowBackButton = false;
            reportViewer.ShowDocumentMapButton = false;
            reportViewer.ShowExportButton = false;
            reportViewer.ShowFindControls = false;
            reportViewer.ShowPrintButton = false;
            reportViewer.Size = new Size(636, 444);
            reportViewer.TabIndex = 13;
            // FullPage zoom fits a whole page, unlike the fixed 100 percent used for production
            // orders.
            reportViewer.ZoomMode = ZoomMode.FullPage;
            reportViewer.ReportRefresh += reportViewer_ReportRefresh;

            getkopffus();
            // reportDatei always contains "13%" here, so this branch always runs and the Fibu
            // setting never changes the outcome.
            if (reportDatei.IndexOf("13%") > -1 || Properties.Settings.Default.Fibu)
            {
                ReportParameter[] parameter = new ReportParameter[3];
                parameter[0] = new ReportParameter("Kopf", checkBoxKopf.Checked ? "True" : "False", false);
                parameter[1] = new ReportParameter("Fus", checkBoxFus.Checked ? "True" : "False", false);
                // LocalReport.SetParameters rejects parameters the report does not declare, so
                // "kopie" is sent only on the branch that expects the report to define it.
                parameter[2] = new ReportParameter("kopie", "False", false);
                reportViewer.LocalReport.SetParameters(parameter);
            }
            else
            {
                ReportParameter[] parameter = new ReportParameter[2];
                parameter[0] = new ReportParameter("Kopf", checkBoxKopf.Checked ? "True" : "False", false);
                parameter[1] = new ReportParameter("Fus", checkBoxFus.Checked ? "True" : "False", false);
                reportViewer.LocalReport.SetParameters(parameter);
            }

            DataTable tabelle = DBAccess.ProformaSelectPrintById(id);
            tabelle.Columns.Add("RtfText", typeof(byte[]));
            tabelle.Columns.Add("RtfTextF", typeof(byte[]));
            RepAuftraege.Auftraege.Rows.Clear();
            foreach (DataRow quelle in tabelle.Rows)
            {
                var zeile = RepAuftraege.Auftraege.NewAuftraegeRow();
                for (int spalte = 0; spalte < tabelle.Columns.Count; spalte++)
                {
                    // Copies every query column but the two appended ones; column 15 is then
                    // overwritten by the umwandelntext result.
                    if (spalte < tabelle.Columns.Count - 2) zeile[spalte] = quelle[spalte];
                    ansprechpartner = quelle["Ansprechpartner"].ToString();
                    if (spalte == 15)
                        zeile[spalte] = umwandelntext(Convert.ToString(quelle[spalte]));
                    else if (RepAuftraege.Auftraege.Rows.Count == 0)
                    {
                        string bildname;
                        if (spalte == tabelle.Columns.Count - 2 && Einstellungen.Instance.Laden("StReportImagename", out bildname))
                            zeile[spalte] = Path.Combine(tempPfad, bildname);
                        if (spalte == tabelle.Columns.Count - 1 && Einstellungen.Instance.Laden("StReportFImagename", out bildname))
                            zeile[spalte] = Path.Combine(tempPfad, bildname);
                    }
                }
                RepAuftraege.Auftraege.Rows.Add(zeile);
            }

            DataRow kopf = RepAuftraege.Auftraege.Rows[0];
            string zHd = "";
            string einstellung;
            if (Einstellungen.Instance.Laden("Ansprechpartnerzhd", out einstellung) && einstellung == "1") zHd = "z. Hd. ";

            string anrede = kopf["Anrede"] + "\r\n";
            if (Convert.ToString(kopf["Name1"]) != "")
            {
                if (Convert.ToString(kopf["Titel"]) != "")
                    anrede += Convert.ToString(kopf["Titel"]) + " " + Convert.ToString(kopf["Vorname"]) + " " + Convert.ToString(kopf["Name1"]) + "\r\n";
                else if (Convert.ToBoolean(kopf["Firmenkunde"]))
                    anrede += Convert.ToString(kopf["Name1"]) + "\r\n";
                else if (Convert.ToString(kopf["Vorname"]) != "")
                    anrede += Convert.ToString(kopf["Vorname"]) + " " + Convert.ToString(kopf["Name1"]) + "\r\n";
                else
                    anrede += Convert.ToString(kopf["Name1"]) + "\r\n";
            }
            if (Convert.ToString(kopf["Name2"]) != "")
                anrede += Convert.ToString(kopf["Name2"]) + "\r\n";
            if (Convert.ToString(kopf["Ansprechpartner"]) != "")
                anrede += zHd + Convert.ToString(kopf["Ansprechpartner"]) + "\r\n";
            if (Convert.ToString(kopf["Strasse"]) != "")
                anrede += Convert.ToString(kopf["Strasse"]) + "\r\n";
            if (Convert.ToString(kopf["Ort"]) != "")
                anrede += Convert.ToString(kopf["Plz"]) + " " + Convert.ToString(kopf["Ort"]) + "\r\n";
            if (Convert.ToString(kopf["Land"]) != "Österreich")
                anrede += Convert.ToString(kopf["Land"]) + "\r\n";
            kopf["Anrede"] = anrede;

            // b keeps the Liefer text of the first row.
            b = Convert.ToString(kopf["Liefer"]);
            reportViewer.SetDisplayMode(DisplayMode.PrintLayout);
            Seitenansicht(0);
            reportViewer.ResumeLayout();

            DataTable kontakt;
            // Only an empty string counts as no contact person here; the second argument is 2, not
            // the 33 used for production orders.
            if (ansprechpartner != "")
                kontakt = DBAccess.AnsprechpartnerSelectByIdA(id, 2);
            else
                kontakt = DBAccess.KundenSelectById(Convert.ToInt64(tabelle.Rows[0]["KundenId"]), Convert.ToInt16(reporttyp));
            if (kontakt != null && kontakt.Rows.Count == 1)
            {
                mail1An = kontakt.Rows[0]["Email1"].ToString();
                a = Convert.ToString(kontakt.Rows[0]["Vorname"]) + " " + Convert.ToString(kontakt.Rows[0]["Name1"]) + " " + Convert.ToString(kontakt.Rows[0]["Strasse"]) + " " + Convert.ToString(kontakt.Rows[0]["Plz"]) + " " + Convert.ToString(kontakt.Rows[0]["Ort"]) + " " + Convert.ToString(kontakt.Rows[0]["Telefon1"]) + " " + Convert.ToString(kontakt.Rows[0]["Telefon2"]) + " " + Convert.ToString(kontakt.Rows[0]["Telefon3"]);
            }
            // The mail subject below is built from this number.
            anummer = Convert.ToString(tabelle.Rows[0]["auNummer"]);
            datum = Convert.ToDateTime(tabelle.Rows[0]["Datum"]);
            mail1Betreff = "Proformarechnung " + anummer;
        }

        /// <summary>
        /// Shows an order using the report file named by the ReportAuftrag setting, combined with
        /// tempPfad.
        /// </summary>
        public void OpenAuftrag(long id)
        {
            reporttyp = RvsTyp.Auftrag;
            this.id = id;
            string tempPfad = "c://Alrevan//Temp" + Properties.Settings.Default.rvs;

            reportViewer.SuspendLayout();
            reportViewer.BorderStyle = BorderStyle.None;
            reportViewer.Dock = DockStyle.Fill;
            ReportDataSource datenquelle = new ReportDataSource("RepAuftraege_Auftraege");
            datenquelle.Value = AuftraegeBindingSource;
            reportViewer.LocalReport.DataSources.Add(datenquelle);
            reportViewer.LocalReport.EnableExternalImages = true;
            reportViewer.LocalReport.EnableHyperlinks = true;
            string reportDatei = "";
            // The out value of Laden replaces the empty default, so the report file depends
            // entirely on the stored setting.
            Einstellungen.Instance.Laden("ReportAuftrag", out reportDatei);
            reportViewer.LocalReport.ReportPath = Path.Combine(tempPfad, reportDatei);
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
            reportViewer.ReportRefresh += reportViewer_ReportRefresh;

            getkopffus();
            // Three parameters, including kopie = "False", are sent when the configured file name
            // contains "13%" or the Fibu setting is on; otherwise only Kopf and Fus are sent.
            if (reportDatei.IndexOf("13%") > -1 || Properties.Settings.Default.Fibu)
            {
                ReportParameter[] parameter = new ReportParameter[3];
                parameter[0] = new ReportParameter("Kopf", checkBoxKopf.Checked ? "True" : "False", false);
                parameter[1] = new ReportParameter("Fus", checkBoxFus.Checked ? "True" : "False", false);
                parameter[2] = new ReportParameter("kopie", "False", false);
                reportViewer.LocalReport.SetParameters(parameter);
            }
            else
            {
                ReportParameter[] parameter = new ReportParameter[2];
                parameter[0] = new ReportParameter("Kopf", checkBoxKopf.Checked ? "True" : "False", false);
                parameter[1] = new ReportParameter("Fus", checkBoxFus.Checked ? "True" : "False", false);
                reportViewer.LocalReport.SetParameters(parameter);
            }

            DataTable tabelle = DBAccess.AuftraegeSelectPrintById(id);
            tabelle.Columns.Add("RtfText", typeof(byte[]));
            tabelle.Columns.Add("RtfTextF", typeof(byte[]));
            // Clears rows from an earlier load before filling, because proforma and order both use
            // this same typed table.
            RepAuftraege.Auftraege.Rows.Clear();
            foreach (DataRow quelle in tabelle.Rows)
            {
                var zeile = RepAuftraege.Auftraege.NewAuftraegeRow();
                for (int spalte = 0; spalte < tabelle.Columns.Count; spalte++)
                {
                    if (spalte < tabelle.Columns.Count - 2) zeile[spalte] = quelle[spalte];
                    // As in the other methods, after the loop this holds the last row's
                    // Ansprechpartner and picks between the contact and customer lookup.
                    ansprechpartner = quelle["Ansprechpartner"].ToString();
                    if (spalte == 15)
                        zeile[spalte] = umwandelntext(Convert.ToString(quelle[spalte]));
                    else if (RepAuftraege.Auftraege.Rows.Count == 0)
                    {
                        string bildname;
                        if (spalte == tabelle.Columns.Count - 2 && Einstellungen.Instance.Laden("StReportImagename", out bildname))
                            zeile[spalte] = Path.Combine(tempPfad, bildname);
                        if (spalte == tabelle.Columns.Count - 1 && Einstellungen.Instance.Laden("StReportFImagename", out bildname))
                            zeile[spalte] = Path.Combine(tempPfad, bildname);
                    }
                }
                RepAuftraege.Auftraege.Rows.Add(zeile);
            }

            // Needs at least one printed row; the address block and the later lookups read row 0.
            DataRow kopf = RepAuftraege.Auftraege.Rows[0];
            string zHd = "";
            string einstellung;
            if (Einstellungen.Instance.Laden("Ansprechpartnerzhd", out einstellung) && einstellung == "1") zHd = "z. Hd. ";

            string anrede = kopf["Anrede"] + "\r\n";
            if (Convert.ToString(kopf["Name1"]) != "")
            {
                if (Convert.ToString(kopf["Titel"]) != "")
                    anrede += Convert.ToString(kopf["Titel"]) + " " + Convert.ToString(kopf["Vorname"]) + " " + Convert.ToString(kopf["Name1"]) + "\r\n";
                else if (Convert.ToBoolean(kopf["Firmenkunde"]))
                    anrede += Convert.ToString(kopf["Name1"]) + "\r\n";
                else if (Convert.ToString(kopf["Vorname"]) != "")
                    anrede += Convert.ToString(kopf["Vorname"]) + " " + Convert.ToString(kopf["Name1"]) + "\r\n";
                else
                    anrede += Convert.ToString(kopf["Name1"]) + "\r\n";
            }
            if (Convert.ToString(kopf["Name2"]) != "")
                anrede += Convert.ToString(kopf["Name2"]) + "\r\n";
            // The contact person line gets the optional "z. Hd. " prefix decided above.
            if (Convert.ToString(kopf["Ansprechpartner"]) != "")
                anrede += zHd + Convert.ToString(kopf["Ansprechpartner"]) + "\r\n";
            if (Convert.ToString(kopf["Strasse"]) != "")
                anrede += Convert.ToString(kopf["Strasse"]) + "\r\n";
            if (Convert.ToString(kopf["Ort"]) != "")
                anrede += Convert.ToString(kopf["Plz"]) + " " + Convert.ToString(kopf["Ort"]) + "\r\n";
            if (Convert.ToString(kopf["Land"]) != "Österreich")
                anrede += Convert.ToString(kopf["Land"]) + "\r\n";
            kopf["Anrede"] = anrede;

            b = Convert.ToString(kopf["Liefer"]);
            reportViewer.SetDisplayMode(DisplayMode.PrintLayout);
            Seitenansicht(0);
            reportViewer.ResumeLayout();

            DataTable kontakt;
            // A non-empty contact person leads to AnsprechpartnerSelectByIdA with the order id;
            // otherwise the customer is looked up by KundenId with reporttyp as Int16.
            if (ansprechpartner != "")
                kontakt = DBAccess.AnsprechpartnerSelectByIdA(id, 2);
            else
                kontakt = DBAccess.KundenSelectById(Convert.ToInt64(tabelle.Rows[0]["KundenId"]), Convert.ToInt16(reporttyp));
            if (kontakt != null && kontakt.Rows.Count == 1)
            {
                mail1An = kontakt.Rows[0]["Email1"].ToString();
                a = Convert.ToString(kontakt.Rows[0]["Vorname"]) + " " + Convert.ToString(kontakt.Rows[0]["Name1"]) + " " + Convert.ToString(kontakt.Rows[0]["Strasse"]) + " " + Convert.ToString(kontakt.Rows[0]["Plz"]) + " " + Convert.ToString(kontakt.Rows[0]["Ort"]) + " " + Convert.ToString(kontakt.Rows[0]["Telefon1"]) + " " + Convert.ToString(kontakt.Rows[0]["Telefon2"]) + " " + Convert.ToString(kontakt.Rows[0]["Telefon3"]);
            }
            anummer = Convert.ToString(tabelle.Rows[0]["auNummer"]);
            // datum is taken from the query result, not from the typed row, so the value is the
            // one the database returned.
            datum = Convert.ToDateTime(tabelle.Rows[0]["Datum"]);
            // The subject is "Auftrag " followed by the order number, e.g. number 1234 gives
            // "Auftrag 1234".
            mail1Betreff = "Auftrag " + anummer;
        }
    }
}
