/*
 * A docking window loads invoice (Rechnung) and credit note (Gutschrift) records into typed report
 * datasets and shows them in ReportViewer controls. It also saves the shown report as a PDF,
 * optionally signs it, and prints it. Both Open methods follow the same order: set reporttyp, id
 * and statusid; bind a named ReportDataSource; point LocalReport at a report file named by an
 * Einstellungen setting; pass the Kopf/Fus checkbox states as parameters; copy the query rows into
 * the typed table; then build a multi-line address block in the first row's Anrede column. The
 * invoice path drives reportViewer1, while the credit note path and ExportReport drive
 * reportViewer. cmdSave_Click uses reporttyp to choose a status update, a signing setting, an
 * email setting and a log code.
 */
namespace TeldaTec.Win
{
    #region using

    using TeldaTec.Logik;
    using TeldaTec.Win.Reports;
    using Microsoft.Reporting.WinForms;
    using System;
    using System.ComponentModel;
    using System.Data;
    using System.Drawing;
    using System.IO;
    using System.Windows.Forms;

    #endregion

    public partial class Viewer : WeifenLuo.WinFormsUI.Docking.DockContent
    {
        #region public methods

        /// <summary>
        /// Fills reportViewer1 with the invoice selected by id, sets statusid to 1 and stores m. It
        /// does not switch the display mode and does not resume layout; OpenGutschrift does both.
        /// </summary>
        public void OpenRechnungenprint(long id, bool m)
        {
            this.statusid = 1;
            this.reporttyp = RvsTyp.Rechnung;
            this.id = id;
            this.m = m;

			this.reportViewer1.SuspendLayout();
			this.reportViewer1.BorderStyle = BorderStyle.None;
			this.reportViewer1.Dock = DockStyle.Fill;
			// The data source name must match the dataset name declared in the report definition,
			// or the report finds no data. Its value is the binding source, not the typed table
			// that is filled below.
			Microsoft.Reporting.WinForms.ReportDataSource rds2 = new Microsoft.Reporting.WinForms.ReportDataSource("RepRechnungen_Rechnungen");
            rds2.Value = this.RechnungenBindingSource;
            this.reportViewer1.LocalReport.DataSources.Add(rds2);
			// External images are enabled because the image columns filled below hold file paths:
			// qr.png and the header and footer images.
			this.reportViewer1.LocalReport.EnableExternalImages = true;
			this.reportViewer1.LocalReport.EnableHyperlinks = true;
			string customreport = "";
			Einstellungen.Instance.Laden("ReportRechnung", out customreport);
			// The report file name comes from the ReportRechnung setting. The folder is a fixed
			// prefix with Settings.Default.rvs appended directly, with no separator between them.
			// Clearing ReportEmbeddedResource below makes the file path the report source.
			this.reportViewer1.LocalReport.ReportPath = Path.Combine(@"c://Alrevan//Temp" + Win.Properties.Settings.Default.rvs,
			 customreport); this.reportViewer1.Location = new Point(0, 30);
			this.reportViewer1.LocalReport.ReportEmbeddedResource = null;
			this.reportViewer1.Name = "reportViewer";
			this.reportViewer1.ShowBackButton = false;
			this.reportViewer1.ShowDocumentMapButton = false;
			this.reportViewer1.ShowExportButton = false;
			this.reportViewer1.ShowFindControls = false;
			this.reportViewer1.ShowPrintButton = false;
			this.reportViewer1.Size = new Size(636, 444);
			this.reportViewer1.TabIndex = 13;
			this.reportViewer1.ZoomMode = ZoomMode.Percent;
			this.reportViewer1.ZoomPercent = 100;
			this.reportViewer1.ReportRefresh += new CancelEventHandler(reportViewer_ReportRefresh);
			string erf = this.getkopffus();
			// If the report file name contains the text "13%", or the Fibu setting is on, the
			// report also gets the kopie parameter. The chosen report definition must declare
			// whatever parameters it is given.
			int ipos = customreport.IndexOf("13%");

            ReportParameter[] parameters;
            string SKopf, SFus, KopieStr;
            ReportParameter[] parameters1;
            string SKopf1, SFus1;

            if (ipos > -1 || TeldaTec.Win.Properties.Settings.Default.Fibu)
            {
                SKopf = "False";
                if (checkBoxKopf.Checked) SKopf = "True";
                parameters = new ReportParameter[3];
                // The third argument of ReportParameter sets visibility: Kopf and Fus are hidden
                // from the user, while kopie is shown.
                parameters[0] = new ReportParameter("Kopf", SKopf, false);
                SFus = "False";
                if (checkBoxFus.Checked) SFus = "True";
                parameters[1] = new ReportParameter("Fus", SFus, false);
                KopieStr = "true";
                parameters[2] = new ReportParameter("kopie", KopieStr, true);
                this.reportViewer1.LocalReport.SetParameters(parameters);
            }
            else
            {
                SKopf1 = "False";
                if (checkBoxKopf.Checked) SKopf1 = "True";
                parameters1 = new ReportParameter[2];
                parameters1[0] = new ReportParameter("Kopf", SKopf1, false);
                SFus1 = "False";
                if (checkBoxFus.Checked) SFus1 = "True";
                parameters1[1] = new ReportParameter("Fus", SFus1, false);
                this.reportViewer1.LocalReport.SetParameters(parameters1); 
            }

            // Writes a blank 10x10 bitmap as qr.png into the report folder. Its path is placed in
            // the Art column below, so the image reference points to a file that exists.
            string str = System.IO.Path.Combine(@"c://Alrevan//Temp" + Win.Properties.Settings.Default.rvs, "qr.png");
            Bitmap b = new Bitmap(10, 10);
            b.Save(str);

            DataTable rt = DBAccess.RechnungenSelectPrintById(id);

            // Two byte-array columns are appended to the query result. The loop bounds below are
            // counted from this enlarged column count.
            rt.Columns.Add("RtfText", System.Type.GetType("System.Byte[]"));
            rt.Columns.Add("RtfTextF", System.Type.GetType("System.Byte[]"));

            // Clears the typed table so that a second call does not add rows to the ones already
            // shown.
            RepRechnungen.Rechnungen.Rows.Clear();

            foreach (DataRow dr in rt.Rows)
            {
                TeldaTec.Win.Reports.RepRechnungen.RechnungenRow row = this.RepRechnungen.Rechnungen.NewRechnungenRow();
                for (int z = 0; z < rt.Columns.Count; z++)
                {
                    // Query columns are copied by position, so the typed table must have the same
                    // column order. Example: a query with 70 columns gives Count 72. Indexes 0 to
                    // 68 are copied. Index 69 receives the header image path, index 70 receives
                    // the footer image path, and index 71 is left unset.
                    if (z < rt.Columns.Count - 3)
                    {
                        row[z] = dr[z];
                        if (z == 67)
                            rechnungsbetrag = Convert.ToDouble(dr[z]);
                        // This runs on every column pass, so ansprechpartner ends up holding the
                        // Ansprechpartner of the last row.
                        ansprechpartner = dr["Ansprechpartner"].ToString();
                        if (z == 16)
                        {
                            // Column 16 is overwritten with the result of umwandelntext, replacing
                            // the value copied just above.
                            row[z] = umwandelntext(Convert.ToString(dr[z]));
                        }
                        if (z == 56)
                        {
                            // Column 56 sets ddatum. When the column is null, ddatum falls back to
                            // the current time plus one day.
                            if (dr[z] != System.DBNull.Value)
                            {
                                this.ddatum = Convert.ToDateTime(dr[z]);
                            }
                            else
                                this.ddatum = System.DateTime.Now.AddDays(1);
                        }
                    }
                    else
                    {
                        // Image paths are set only on the first row, while the typed table is
                        // still empty. They are set only when the setting exists, since Laden
                        // returns false otherwise.
                        if (RepRechnungen.Rechnungen.Rows.Count == 0)
                        {
                            if (z == rt.Columns.Count - 3)
                            {
                                string picture;
                                if (Einstellungen.Instance.Laden("StReportImagename", out picture))
                                {
                                    var pic = System.IO.Path.Combine(@"c://Alrevan//Temp" + Win.Properties.Settings.Default.rvs, picture);
                                    row[z] = pic;
                                }
                            }
                            if (z == rt.Columns.Count - 2)
                            {
                                string picture;
                                if (Einstellungen.Instance.Laden("StReportFImagename", out picture))
                                {
                                    var pic = System.IO.Path.Combine(@"c://Alrevan//Temp" + Win.Properties.Settings.Default.rvs, picture);
                                    row[z] = pic;
                                }
                            }
                        }
                    }
                }
                this.RepRechnungen.Rechnungen.Rows.Add(row);
            }

            // Rows[0] throws when the query returned no rows; everything below edits only the
            // first row.
            DataRow dr1 = RepRechnungen.Rechnungen.Rows[0];
            str = System.IO.Path.Combine(@"c://Alrevan//Temp" + Win.Properties.Settings.Default.rvs, "qr.png");
            dr1["Art"] = str;
            
            // customreport is reused as the out variable here. A setting value of "1" puts "z. Hd.
            // " in front of the contact person's name.
            string au = "";
            if (Einstellungen.Instance.Laden("Ansprechpartnerzhd", out customreport))
                if (customreport == "1")
                    au = "z. Hd. ";
            // Builds the address block line by line. Example: Anrede "Herr", Titel empty,
            // Firmenkunde false, Vorname "V", Name1 "N", Ort "O", Plz "P", Land "Österreich" gives
            // "Herr\r\nV N\r\nP O\r\n".
            dr1["Anrede"] = dr1["Anrede"] + "\r\n";
            // Each else binds to the nearest if, so Titel and Firmenkunde are checked only when
            // Name1 is not empty. A DBNull in Firmenkunde makes Convert.ToBoolean throw.
            if (Convert.ToString(dr1["Name1"]) != "")
                if (Convert.ToString(dr1["Titel"]) != "")
                    dr1["Anrede"] = dr1["Anrede"] + Convert.ToString(dr1["Titel"]) + " " + Convert.ToString(dr1["Vorname"]) + " " + Convert.ToString(dr1["Name1"]) + "\r\n";
                else
                    if (Convert.ToBoolean(dr1["Firmenkunde"]))
                    dr1["Anrede"] = dr1["Anrede"] + Convert.ToString(dr1["Name1"]) + "\r\n";
                else
                    dr1["Anrede"] = dr1["Anrede"] + Convert.ToString(dr1["Vorname"]) + " " + Convert.ToString(dr1["Name1"]) + "\r\n";
            if (Convert.ToString(dr1["Name2"]) != "")
                dr1["Anrede"] = dr1["Anrede"] + Convert.ToString(dr1["Name2"]) + "\r\n";
            if (Convert.ToString(dr1["Ansprechpartner"]) != "")
                dr1["Anrede"] = dr1["Anrede"] + au + Convert.ToString(dr1["Ansprechpartner"]) + "\r\n";
            if (Convert.ToString(dr1["Strasse"]) != "")
                dr1["Anrede"] = dr1["Anrede"] + Convert.ToString(dr1["Strasse"]) + "\r\n";
            // Plz is printed only together with a non-empty Ort.
            if (Convert.ToString(dr1["Ort"]) != "")
                dr1["Anrede"] = dr1["Anrede"] + Convert.ToString(dr1["Plz"]) + " " + Convert.ToString(dr1["Ort"]) + "\r\n";
            // Any Land other than exactly "Österreich" is appended, including an empty one, which
            // adds a bare line break.
            if (Convert.ToString(dr1["Land"]) != "Österreich")
                dr1["Anrede"] = dr1["Anrede"] + Convert.ToString(dr1["Land"]) + "\r\n";
            this.b = Convert.ToString(dr1["Liefer"]);
        }

        /// <summary>
        /// Loads the credit note with status 5 and then prints it immediately.
        /// </summary>
        public void OpenGutschrifts(long id)
        {
            OpenGutschrift(id, 5);
            Drucken(true, false);
        }

        /// <summary>
        /// Follows the invoice flow, but on reportViewer with bindingSource2. The source column
        /// indexes differ: 61 is the amount and 40 is passed through umwandelntext. Afterwards it
        /// switches to print layout and looks up the customer to fill the email recipient and
        /// subject.
        /// </summary>
        public void OpenGutschrift(long id , int st)
        {
            this.reporttyp = RvsTyp.Gutschrift;

            this.id = id;
            this.statusid = st;
            this.reportViewer.SuspendLayout();

            this.reportViewer.BorderStyle = BorderStyle.None;
            this.reportViewer.Dock = DockStyle.Fill;
            // The name must match the dataset declared in the credit note report definition.
            Microsoft.Reporting.WinForms.ReportDataSource rds2 = new Microsoft.Reporting.WinForms.ReportDataSource("RepGutschrift_Gutschrift");
            rds2.Value = this.bindingSource2;
            this.reportViewer.LocalReport.DataSources.Add(rds2);
            this.reportViewer.LocalReport.EnableExternalImages = true;
            this.reportViewer.LocalReport.EnableHyperlinks = true;
            string customreport = "";
            Einstellungen.Instance.Laden("ReportGutschrift", out customreport);
            this.reportViewer.LocalReport.ReportPath = Path.Combine(@"c://Alrevan//Temp" + Win.Properties.Settings.Default.rvs,
                customreport);
            this.reportViewer.Location = new Point(0,30);
            this.reportViewer.Name = "reportViewer";
            this.reportViewer.ShowBackButton = false;
            this.reportViewer.ShowDocumentMapButton = false;
            this.reportViewer.ShowExportButton = false;
            this.reportViewer.ShowFindControls = false;
            this.reportViewer.ShowPrintButton = false;
            this.reportViewer.Size = new Size(636, 444);
            this.reportViewer.TabIndex = 13;
            this.reportViewer.ZoomMode = ZoomMode.Percent;
            this.reportViewer.ZoomPercent = 100;
            this.reportViewer.ReportRefresh += new CancelEventHandler(reportViewer_ReportRefresh);
            DataTable rt = DBAccess.GutschriftSelectPrintById(id);

            rt.Columns.Add("RtfText", System.Type.GetType("System.Byte[]"));
            rt.Columns.Add("RtfTextF", System.Type.GetType("System.Byte[]"));

            string erf = this.getkopffus();

            string SKopf = "False";
            if (checkBoxKopf.Checked) SKopf = "True";
            // Unlike the invoice path, exactly two parameters are always passed here, so the
            // report must not require kopie.
            ReportParameter[] parameters = new ReportParameter[2];
            parameters[0] = new ReportParameter("Kopf", SKopf, false);
            string SFus = "False";
            if (checkBoxFus.Checked) SFus = "True";
            parameters[1] = new ReportParameter("Fus", SFus, false);
            this.reportViewer.LocalReport.SetParameters(parameters);

            RepGutschrift.Gutschrift.Rows.Clear();
            
            foreach (DataRow dr in rt.Rows)
            {
                TeldaTec.Win.Reports.RepGutschrift.GutschriftRow row = this.RepGutschrift.Gutschrift.NewGutschriftRow();
                for (int z = 0; z < rt.Columns.Count; z++)
                {
                    // Same positional copy as for invoices: the last three column indexes are kept
                    // for the image paths.
                    if (z < rt.Columns.Count - 3)
                    {
                        row[z] = dr[z];
                        if (z == 61)
                                rechnungsbetrag = Convert.ToDouble(dr[z]);
                        if (z == 40)
                        {
                            row[z] = umwandelntext(Convert.ToString(dr[z]));
                        }
                        // Column 56 again drives ddatum, falling back to the current time plus one
                        // day when it is null.
                        if (z == 56)
                        {
                            if (dr[z] != System.DBNull.Value)
                            {
                                this.ddatum = Convert.ToDateTime(dr[z]);
                            }
                            else
                                this.ddatum = System.DateTime.Now.AddDays(1);
                        }
                    }
                    else 
                    {
                        // Header and footer image paths are filled only on the first row.
                        if (RepGutschrift.Gutschrift.Rows.Count == 0)
                        {
                            if (z == rt.Columns.Count - 3)
                            {
                                string picture;
                                if (Einstellungen.Instance.Laden("StReportImagename", out picture))
                                {
                                    var pic = System.IO.Path.Combine(@"c://Alrevan//Temp" + Win.Properties.Settings.Default.rvs, picture);
                                    row[z] = pic;
                                }
                            }
                            if (z == rt.Columns.Count - 2)
                            {
                                string picture;
                                if (Einstellungen.Instance.Laden("StReportFImagename", out picture))
                                {
                                    var pic = System.IO.Path.Combine(@"c://Alrevan//Temp" + Win.Properties.Settings.Default.rvs, picture);
                                    row[z] = pic;
                                }
                            }
                        }
                    }
                }
                

                this.RepGutschrift.Gutschrift.Rows.Add(row);
            }
            // Throws when the credit note query returned no rows.
            DataRow dr1 = RepGutschrift.Gutschrift.Rows[0];
            string au = "";
            if (Einstellungen.Instance.Laden("Ansprechpartnerzhd", out customreport))
                if (customreport == "1")
                    au = "z. Hd. ";
            dr1["Anrede"] = dr1["Anrede"] + "\r\n";
            // Adds one case the invoice path lacks: with no title, a non-company customer and an
            // empty Vorname, only Name1 is written. This avoids a leading space, so Vorname "" and
            // Name1 "N" give "N\r\n".
            if (Convert.ToString(dr1["Name1"]) != "")
                if (Convert.ToString(dr1["Titel"]) != "")
                    dr1["Anrede"] = dr1["Anrede"] + Convert.ToString(dr1["Titel"]) + " " + Convert.ToString(dr1["Vorname"]) + " " + Convert.ToString(dr1["Name1"]) + "\r\n";
                else
                    if (Convert.ToBoolean(dr1["Firmenkunde"]))
                    dr1["Anrede"] = dr1["Anrede"] + Convert.ToString(dr1["Name1"]) + "\r\n";
                else
                    if (Convert.ToString(dr1["Vorname"]) != "")
                    dr1["Anrede"] = dr1["Anrede"] + Convert.ToString(dr1["Vorname"]) + " " + Convert.ToString(dr1["Name1"]) + "\r\n";
                else
                    dr1["Anrede"] = dr1["Anrede"] + Convert.ToString(dr1["Name1"]) + "\r\n";
            if (Convert.ToString(dr1["Name2"]) != "")
                dr1["Anrede"] = dr1["Anrede"] + Convert.ToString(dr1["Name2"]) + "\r\n";
            if (Convert.ToString(dr1["Ansprechpartner"]) != "")
                dr1["Anrede"] = dr1["Anrede"] + au + Convert.ToString(dr1["Ansprechpartner"]) + "\r\n";
            if (Convert.ToString(dr1["Strasse"]) != "")
                dr1["Anrede"] = dr1["Anrede"] + Convert.ToString(dr1["Strasse"]) + "\r\n";
            if (Convert.ToString(dr1["Ort"]) != "")
                dr1["Anrede"] = dr1["Anrede"] + Convert.ToString(dr1["Plz"]) + " " + Convert.ToString(dr1["Ort"]) + "\r\n";
            if (Convert.ToString(dr1["Land"]) != "Österreich")
                dr1["Anrede"] = dr1["Anrede"] + Convert.ToString(dr1["Land"]) + "\r\n";
            this.b = Convert.ToString(dr1["Liefer"]);
            // Print layout shows paged output. ResumeLayout below pairs with the SuspendLayout
            // call at the start.
            this.reportViewer.SetDisplayMode(DisplayMode.PrintLayout);
            Seitenansicht(0);
            this.reportViewer.ResumeLayout();
            // Looks up the customer of the first row, with reporttyp cast to int. A null table or
            // a row count other than one leaves mail1An and a unchanged.
            var table = DBAccess.KundenSelectById(Convert.ToInt64(rt.Rows[0]["KundenId"]), (int)this.reporttyp);
            if (table?.Rows.Count == 1)
            {
                mail1An = table.Rows[0]["Exportrechnung"].ToString();
                a = Convert.ToString(table.Rows[0]["Vorname"])
                    + " " + Convert.ToString(table.Rows[0]["Name1"])
                    + " " + Convert.ToString(table.Rows[0]["Strasse"])
                    + " " + Convert.ToString(table.Rows[0]["Plz"])
                    + " " + Convert.ToString(table.Rows[0]["Ort"])
                    + " " + Convert.ToString(table.Rows[0]["Telefon1"])
                    + " " + Convert.ToString(table.Rows[0]["Telefon2"])
                    + " " + Convert.ToString(table.Rows[0]["Telefon3"]);
            }
            // If Exportrechnung gave an empty address, Email1 is used instead. The gutschriftl
            // setting switches the lookup type to 1; otherwise the same lookup is repeated.
            if (mail1An == "")
            {
                if (TeldaTec.Win.Properties.Settings.Default.gutschriftl)
                    table = DBAccess.KundenSelectById(Convert.ToInt64(rt.Rows[0]["KundenId"]), 1);
                else
                    table = DBAccess.KundenSelectById(Convert.ToInt64(rt.Rows[0]["KundenId"]), (int)this.reporttyp);
                if (table?.Rows.Count == 1)
                {
                    mail1An = table.Rows[0]["Email1"].ToString();
                    a = Convert.ToString(table.Rows[0]["Vorname"])
                    + " " + Convert.ToString(table.Rows[0]["Name1"])
                    + " " + Convert.ToString(table.Rows[0]["Strasse"])
                    + " " + Convert.ToString(table.Rows[0]["Plz"])
                    + " " + Convert.ToString(table.Rows[0]["Ort"])
                    + " " + Convert.ToString(table.Rows[0]["Telefon1"])
                    + " " + Convert.ToString(table.Rows[0]["Telefon2"])
                    + " " + Convert.ToString(table.Rows[0]["Telefon3"]);
                }
            }

            // A DBNull Datum makes Convert.ToDateTime throw. The subject is built from the number,
            // so rNummer "123" gives "Gutschrift 123".
            anummer = Convert.ToString(rt.Rows[0]["rNummer"]);
            datum = Convert.ToDateTime(rt.Rows[0]["Datum"]);
            mail1Betreff = "Gutschrift " + anummer;
        }

        private void tMainClose_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// Renders reportViewer's local report as PDF bytes and writes them to filename.
        /// FileMode.Create overwrites an existing file. The catch rethrows unchanged, so errors
        /// reach the caller.
        /// </summary>
        private void ExportReport(string filename)
        {
            try
            {
                string mimeType, encoding, filenameExtension;
                string[] streams;
                Warning[] warnings;
                var bytes = this.reportViewer.LocalReport.Render(
                "PDF", null, out mimeType, out encoding, out filenameExtension,
                out streams, out warnings);

                using (FileStream stream = new FileStream(filename, FileMode.Create))
                {
                    stream.Write(bytes, 0, bytes.Length);
                    stream.Flush();
                    stream.Close();
                }
            }
            catch (Exception)
            {
                throw;
            }
        }

        /// <summary>
        /// Does the same as ExportReport, but renders reportViewer1.
        /// </summary>
        private void ExportReport1(string filename)
        {
            try
            {
                string mimeType, encoding, filenameExtension;
                string[] streams;
                Warning[] warnings;
                var bytes = this.reportViewer1.LocalReport.Render(
                "PDF", null, out mimeType, out encoding, out filenameExtension,
                out streams, out warnings);

                using (FileStream stream = new FileStream(filename, FileMode.Create))
                {
                    stream.Write(bytes, 0, bytes.Length);
                    stream.Flush();
                    stream.Close();
                }
            }
            catch (Exception)
            {
                throw;
            }
        }

        /// <summary>
        /// Asks for a target path, updates the document status, and writes a PDF there. The PDF is
        /// signed when the type's signing setting is on. It then optionally emails the file and
        /// logs the save in EmailSp.
        /// </summary>
        private void cmdSave_Click(object sender, EventArgs e)
        {
            this.dlgSave.FileName = getFileName(false);
            if (this.dlgSave.ShowDialog(this) == System.Windows.Forms.DialogResult.OK)
            {
                bool pdfdata;
                bool email;
                string passwort="";
                string mynote = "";
                string sql="";
                string sqlname = "";
                // A second generated name serves as the output path of the signed PDF.
                string signfile = getFileName(true);

                // Each block sets the signing setting key, an optional status SQL batch and the
                // art code written to the log. At most one block matches. Proforma, Mahnung and
                // Lieferung1 run no status SQL.
                if (reporttyp == RvsTyp.Angebot)
                {
                    sqlname = "signAngebot";
                    // DateTime.Now is inserted as a string in the current culture's format.
                    sql = " update Angebote set  DDatum = '" + System.DateTime.Now + "' where id = " + id;
                    this.art = 1;
                }

                if (reporttyp == RvsTyp.Lieferschein)
                {
                    sqlname = "signLieferschein";
                    // Only documents with status 1 move to 2, so saving a document that has
                    // already advanced leaves its status alone.
                    sql = " update Lieferscheine set StatusId = 2 where statusid =1 and  id = " + id + " ; update Auftraege set StatusId = 2 where statusid = 1 and LieferscheinWId = " + id ;
                    this.art = 3;
                }

                if (reporttyp == RvsTyp.Proforma)
                {
                    sqlname = "signProforma";
                    this.art = 2;
                }

                if (reporttyp == RvsTyp.Gutschrift)
                {
                    sqlname = "signGutschrift";
                    sql = " update Gutschrift set StatusId = 2 where  (statusid =1 or statusid = 8) and id = " + id;
                    this.art = 5;
                }

                if (reporttyp == RvsTyp.Auftrag)
                {
                    sqlname = "signAuftrag";
                    sql = " update Auftraege set  DDatum = '" + System.DateTime.Now + "' where id = " + id;
                    this.art = 2;
                }

                if (reporttyp == RvsTyp.Preisanfrage)
                {
                    sqlname = "signPreisan";
                    sql = " update Lieferungen set  DDatum = '" + System.DateTime.Now + "' where id = " + id;
                    this.art = 11;

                }

                if (reporttyp == RvsTyp.Bestellung)
                {
                    sqlname = "signBestellung";
                    // The batch first runs BestellungMenge with the id, then updates the DDatum of
                    // the matching Lieferungen row.
                    sql = "BestellungMenge " + id + ";update Lieferungen set  DDatum = '" + System.DateTime.Now + "' where id = " + id;
                    this.art = 12;
                }

                if (reporttyp == RvsTyp.Rechnung)
                {
                    sqlname = "signRechnung";
                    // Example: for id 42, invoice 42 moves from status 1 or 8 to 2, and every
                    // Auftraege and Lieferscheine row with RechnungWId 42 gets status 5.
                    sql = " update Rechnungen set StatusId = 2 where (statusid =1 or statusid =8)  and  id = " + id + " ; update Auftraege set StatusId = 5 where  RechnungWId = " + id + " ; update Lieferscheine set StatusId = 5 where  RechnungWId = " + id;
                    this.art = 4;
                }
                if (reporttyp == RvsTyp.Mahnung)
                {
                    sqlname = "signMahnung";
                    this.art = 6;
                }
                if (reporttyp == RvsTyp.Lieferung1)
                {
                    sqlname = "signTime";
                    this.art = 6;
                }
                // The status update runs before any export, so it stays in place even if signing
                // or export fails later.
                if (sql != "")
                    DBAccess.StatusSp(sql);

                Einstellungen.Instance.Laden(sqlname, out pdfdata);

                if (pdfdata)
                {
                    // The unsigned PDF goes to a relative path made from the current time with the
                    // colons removed, so it lands in the process's working directory.
                    string site = DateTime.Now.ToString().Replace(":","");

                    this.ExportReport(site);
                    // These are default strings for the four signer arguments. Settings certl1 to
                    // certl4 override a1, a2, a5 and a3 in that order, and Sign receives them in
                    // the order a1, a2, a5, a3, which matches certl1 to certl4.
                    string a5 = "240";
                    string a3 = "370";
                    string a1 = "600";
                    string a2 = "650";
                    string y = "240";
                    Cert cert = null;

                    // The certificate file named by the cert setting is opened with the certpas
                    // password passed through DeCode. On any failure the message is shown and the
                    // method returns, so the status update is already done but nothing is written
                    // to the chosen path and nothing is logged.
                    try
                    {
                        if (Einstellungen.Instance.Laden("certpas", out mynote)) passwort = mynote;
                        if (Einstellungen.Instance.Laden("certl1", out y)) a1 = y;
                        if (Einstellungen.Instance.Laden("certl2", out y)) a2 = y;
                        if (Einstellungen.Instance.Laden("certl3", out y)) a5 = y;
                        if (Einstellungen.Instance.Laden("certl4", out y)) a3 = y;
                        Einstellungen.Instance.Laden("cert", out mynote);
                        cert = new Cert(@"c://Alrevan//Temp" + TeldaTec.Win.Properties.Settings.Default.rvs + "\\" + mynote, DeCode(passwort));
                    }
                    catch (Exception ex)
                    {
                        MessageBox.Show(this, ex.Message);
                        return;
                    }


                    // All metadata fields are set to empty strings.
                    var metaData = new MetaData();
                    metaData.Author = "";
                    metaData.Title = "";
                    metaData.Subject = "";
                    metaData.Keywords = "";
                    metaData.Creator = "";
                    metaData.Producer = "";

                    // The signer reads the temporary PDF and writes signfile. The target is
                    // deleted first because File.Copy without overwrite fails when the target
                    // exists.
                    var pdfSigner = new PDFSigner(site, signfile, cert, metaData);
                    pdfSigner.Sign(a1, a2, a5, a3);
                    System.IO.File.Delete(dlgSave.FileName);
                    System.IO.File.Copy(signfile, dlgSave.FileName); 

  
                }
                else

                    this.ExportReport(this.dlgSave.FileName);

                // The email step runs only for types whose setting is on. Proforma loads
                // emailRechnung but does not send, and Lieferung1 has no email block.
                if (reporttyp == RvsTyp.Angebot)
                {
                    Einstellungen.Instance.Laden("emailAngebot", out email);
                    if (email) emdruck(this.dlgSave.FileName);
                }

                if (reporttyp == RvsTyp.Lieferschein)
                {
                    Einstellungen.Instance.Laden("emailLieferschein", out email);
                    if (email) emdruck(this.dlgSave.FileName);
                }
                if (reporttyp == RvsTyp.Gutschrift)
                {
                    Einstellungen.Instance.Laden("emailGutschrift", out email);
                    if (email) emdruck(this.dlgSave.FileName);
                }
                if (reporttyp == RvsTyp.Auftrag)
                {
                    Einstellungen.Instance.Laden("emailAuftrag", out email);
                    if (email) emdruck(this.dlgSave.FileName);
                }
                if (reporttyp == RvsTyp.Preisanfrage)
                {
                    Einstellungen.Instance.Laden("emailPreisan", out email);
                    if (email) emdruck(this.dlgSave.FileName);
                }
                if (reporttyp == RvsTyp.Bestellung)
                {
                    Einstellungen.Instance.Laden("emailBestell", out email);
                    if (email) emdruck(this.dlgSave.FileName);
                }
                if (reporttyp == RvsTyp.Rechnung)
                {
                    Einstellungen.Instance.Laden("emailRechnung", out email);
                    if (email) emdruck(this.dlgSave.FileName);

                }
                if (reporttyp == RvsTyp.Proforma)
                {
                    Einstellungen.Instance.Laden("emailRechnung", out email);

                }
                if (reporttyp == RvsTyp.Mahnung)
                {
                    Einstellungen.Instance.Laden("emailMahnung", out email);
                    if (email) emdruck(this.dlgSave.FileName);
                }
                // Logs the save. Single quotes are doubled in the file name, the admin setting and
                // the computer name. art keeps its earlier value when no type block matched.
                sql = " Insert into EmailSp (Datum,Export,ArtId,Login,Pc,Druckart,art) values ('"
                    + System.DateTime.Now + "','" + dlgSave.FileName.Replace("'", "''") + "'," + id + ",'"
                    + Convert.ToString(Win.Properties.Settings.Default.admin).Replace("'", "''") + "','"
                    + System.Windows.Forms.SystemInformation.ComputerName.ToString().Replace("'", "''") + "','Speichern',"+art+")";

                DBAccess.StatusSp(sql);
                SpDruckDatum(id,"S");
            }
        }

        /// <summary>
        /// Prints, then closes the window unless the Heizwerk setting is on.
        /// </summary>
        private void cmdPrint_Click(object sender, EventArgs e)
        {
            this.Drucken(true, false);
            if (!TeldaTec.Win.Properties.Settings.Default.Heizwerk)
                this.Close();
        }

        #endregion
    }
}
