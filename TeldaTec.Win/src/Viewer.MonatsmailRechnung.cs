/*
 * Builds a monthly invoice for one invoice id in the embedded report viewer, exports it to a PDF
 * file, signs it with a certificate if configured, and mails it through the shared mail1 window
 * before logging the send in EmailSp. Both methods take the same path: bind
 * RepRechnungen.Rechnungen to the report, copy the query rows into it, compose the address block
 * in Anrede, export, fill mail1 and send. OpenMonatsmailOutlook takes the recipient as an
 * argument, turns header and footer off, and can add a second attachment and a bookkeeping step.
 * OpenMonatsmailrechnung reads header and footer from the check boxes and looks up the recipient
 * itself. Both write viewer fields such as rechnungsbetrag, ddatum, a, b, anummer and mail1An,
 * which the mail window and the file-name and body helpers read afterwards.
 */
using WeifenLuo.WinFormsUI.Docking;
using System;
using System.ComponentModel;
using System.Windows.Forms;
using System.Data;
using System.IO;
using TeldaTec.Logik;
using TeldaTec.Win.Reports;
using Microsoft.Reporting.WinForms;
using TeldaTec.Win.Properties;
using System.Drawing;
using System.Drawing.Printing;

namespace TeldaTec.Win
{
	public partial class Viewer : DockContent
	{
		/// <summary>
		/// Sends invoice id to the address given in mail, whatever address the database holds. The
		/// prompt below, the extra Monatsre attachment, the second log row and the optional
		/// bookkeeping call are what set this method apart from OpenMonatsmailrechnung.
		/// </summary>
		public void OpenMonatsmailOutlook(long id, string mail)
		{
		
			this.reporttyp = RvsTyp.Rechnung;
			this.id = id;
            this.m = m;
            this.reportViewer.SuspendLayout();
			this.reportViewer.BorderStyle = BorderStyle.None;
			this.reportViewer.Dock = DockStyle.Fill;
			// Define the report data source
			ReportDataSource ds = new ReportDataSource();
			// The name must match the dataset name in the report definition, or the report gets no
			// rows from RechnungenBindingSource.
			ds.Name = "RepRechnungen_Rechnungen";
			ds.Value = this.RechnungenBindingSource;
			this.reportViewer.LocalReport.DataSources.Add(ds);
			// External images are needed because the image columns filled below hold file paths in
			// the temp folder rather than image bytes.
			this.reportViewer.LocalReport.EnableExternalImages = true;
			this.reportViewer.LocalReport.EnableHyperlinks = true;

			// Set the report layout
			// Define the report layout
			String ReportTyp = "";
			Einstellungen.Instance.Laden("ReportRechnung", out ReportTyp);
			// The layout file name comes from the ReportRechnung setting and is resolved inside
			// the fixed temp folder joined with Settings.Default.rvs.
			this.reportViewer.LocalReport.ReportPath = Path.Combine(@"c://Alrevan//Temp" + Settings.Default.rvs, ReportTyp);

			this.reportViewer.Location = new System.Drawing.Point(0, 30);
			this.reportViewer.Name = "reportViewer";
			this.reportViewer.ShowBackButton = false;
			this.reportViewer.ShowDocumentMapButton = false;
			this.reportViewer.ShowExportButton = false;
			this.reportViewer.ShowFindControls = false;
			this.reportViewer.ShowPrintButton = false;
			this.reportViewer.Size = new System.Drawing.Size(636, 444);
			this.reportViewer.TabIndex = 13;
			this.reportViewer.ZoomMode = ZoomMode.PageWidth;
			this.reportViewer.ZoomPercent = 100;

			this.reportViewer.ReportRefresh += new CancelEventHandler(reportViewer_ReportRefresh);

			string kopffus = getkopffus();
			int ust13 = ReportTyp.IndexOf("13%");
			// A layout whose file name contains "13%", or an active Fibu setting, gets the third
			// parameter kopie. Any other layout gets only Kopf and Fus.
			if (ust13 > -1 || Settings.Default.Fibu)
			{
				// Here all parameters are fixed to "False", so header, footer and copy marker are
				// off whatever the check boxes show.
				string k = "False";
				k = "False";
				ReportParameter[] reportParameters = new ReportParameter[3];
				reportParameters[0] = new ReportParameter("Kopf", k, false);
				string f = "False";
				f = "False";
				reportParameters[1] = new ReportParameter("Fus", f, false);
				string c = "False";
				reportParameters[2] = new ReportParameter("kopie", c, false);
				this.reportViewer.LocalReport.SetParameters(reportParameters);

			}
			else
			{

				string k = "False";
				ReportParameter[] reportParameters = new ReportParameter[2];
				reportParameters[0] = new ReportParameter("Kopf", k, false);
				string f = "False";
				reportParameters[1] = new ReportParameter("Fus", f, false);
				this.reportViewer.LocalReport.SetParameters(reportParameters);
			}


			DataTable t = null;

			t = DBAccess.RechnungenSelectPrintById(id);

			// The two byte-array columns make t two columns wider than the query result, and the
			// copy loop below counts from that widened total.
			t.Columns.Add("RtfText", System.Type.GetType("System.Byte[]"));
			t.Columns.Add("RtfTextF", System.Type.GetType("System.Byte[]"));
			RepRechnungen.Rechnungen.Rows.Clear();
			foreach (DataRow row in t.Rows)
			{
				RepRechnungen.RechnungenRow destRow = RepRechnungen.Rechnungen.NewRechnungenRow();
				// Columns before Count-3 are copied by index. For a query with 70 columns, t has
				// 72: indices 0 to 68 are copied, 69 and 70 receive image paths, and 71 is left
				// unset.
				for (int i = 0; i < t.Columns.Count; i++)
				{
					if (i < t.Columns.Count - 3)
					{
						destRow[i] = row[i];
						// rechnungsbetrag and ansprechpartner are overwritten on every row, so
						// with several rows the last row's values remain.
						if (i == 65) rechnungsbetrag = Convert.ToDouble(row[i]);
						ansprechpartner = row["Ansprechpartner"].ToString();
						// Column index 16 is passed through umwandelntext before it goes into the
						// report row.
						if (i == 16) destRow[i] = umwandelntext(Convert.ToString(row[i]));
						if (i == 56)
						{
							// A null at column index 56 sets ddatum to one day after now. ddatum
							// is later passed to the Mail constructor.
							if (row[i] != DBNull.Value) ddatum = Convert.ToDateTime(row[i]);
							else ddatum = DateTime.Now.AddDays(1);
						}


					}
					else
					{
						// destRow is added only after the inner loop, so the count is zero only
						// while the first row is filled. Later rows get no image paths.
						if (RepRechnungen.Rechnungen.Rows.Count == 0)
						{

							if (i == (t.Columns.Count - 3))
							{
								var reportImagename = "";
								if (Einstellungen.Instance.Laden("StReportImagename", out reportImagename))
								{
									string path = Path.Combine(@"c://Alrevan//Temp" + Settings.Default.rvs, reportImagename);
									destRow[i] = path;
								}
							}

							if (i == (t.Columns.Count - 2))
							{
								var reportImagename = "";
								if (Einstellungen.Instance.Laden("StReportFImagename", out reportImagename))
								{
									string path = Path.Combine(@"c://Alrevan//Temp" + Settings.Default.rvs, reportImagename);
									destRow[i] = path;
								}
							}
						}
					}



				}
				RepRechnungen.Rechnungen.Rows.Add(destRow);

			}
			// Rows[0] throws if the query returned no rows. The address block and Art are written
			// into the first row only.
			DataRow dr = RepRechnungen.Rechnungen.Rows[0];
			// A blank 10 by 10 bitmap is saved as qr.png in the temp folder, and its path goes
			// into column Art, so the report finds an image file there.
			Bitmap image2 = new Bitmap(10, 10);
			image2.Save(Path.Combine(@"c://Alrevan//Temp" + Settings.Default.rvs, "qr.png"));
			string path1 = Path.Combine(@"c://Alrevan//Temp" + Settings.Default.rvs, "qr.png");
			dr["Art"] = path1;



			string zhd = "";
			var Ansprechpartnerzhd = "";
			if (Einstellungen.Instance.Laden("Ansprechpartnerzhd", out Ansprechpartnerzhd))
				if (Ansprechpartnerzhd == "1") zhd = "z. Hd. ";
			// Anrede grows line by line. With Anrede "Herr", an empty Titel and Firmenkunde false,
			// it becomes "Herr", then "Vorname Name1", then the optional Name2, contact, street
			// and "Plz Ort" lines, each ending in CRLF.
			dr["Anrede"] += "\r\n";
			// The else-if and else bind to the Titel test, so all three name forms apply only when
			// Name1 is not empty.
			if (Convert.ToString(dr["Name1"]) != "")
				if (Convert.ToString(dr["Titel"]) != "")
					dr["Anrede"] +=
						 Convert.ToString(dr["Titel"]) + " " +
						 Convert.ToString(dr["Vorname"]) + " " +
						 Convert.ToString(dr["Name1"]) + "\r\n";
				else if (Convert.ToBoolean(dr["Firmenkunde"]))
					dr["Anrede"] += Convert.ToString(dr["Name1"]) + "\r\n";
				else
					dr["Anrede"] +=
						  Convert.ToString(dr["Vorname"]) + " " +
						  Convert.ToString(dr["Name1"]) + "\r\n";
			if (Convert.ToString(dr["Name2"]) != "")
				dr["Anrede"] += Convert.ToString(dr["Name2"]) + "\r\n";
			if (Convert.ToString(dr["Ansprechpartner"]) != "")
				dr["Anrede"] += zhd + Convert.ToString(dr["Ansprechpartner"]) + "\r\n";
			if (Convert.ToString(dr["Strasse"]) != "")
				dr["Anrede"] += Convert.ToString(dr["Strasse"]) + "\r\n";
			if (Convert.ToString(dr["Ort"]) != "")
				dr["Anrede"] +=
					 Convert.ToString(dr["Plz"]) + " " +
					 Convert.ToString(dr["Ort"]) + "\r\n";
			// Any Land other than exactly "Österreich", an empty one included, adds its own line.
			if (Convert.ToString(dr["Land"]) != "Österreich")
				dr["Anrede"] +=
					 Convert.ToString(dr["Land"]) + "\r\n";
			// b is passed both to the Mail constructor and to SendenMonats.
			b = Convert.ToString(dr["Liefer"]);
			this.reportViewer.SetDisplayMode(DisplayMode.PrintLayout);
			Seitenansicht(0);
			this.reportViewer.ResumeLayout();
			this.reportViewer.SetDisplayMode(DisplayMode.PrintLayout);
			Seitenansicht(99);
			this.reportViewer.ResumeLayout();
			LocalReport r = this.reportViewer.LocalReport;
			// Its Email value is replaced by the mail argument below, so from this lookup only the
			// contact text in a is used.
			DataTable _dt = DBAccess.SeriemailSelectById(id);

			bool mailsenden = true;
			// mail1 is reused while it exists and is not disposed. A new Mail receives a from an
			// earlier call, because a is refreshed only further down.
			if (mail1 == null || mail1.IsDisposed)
			{
				mail1 = new Mail(id, rechnungsbetrag, ddatum, art, "", a, b, mailsach);
			}
			else
			{

				// Answering No keeps the existing mail fields. Recipients, attachments, subject
				// and body are not refilled, yet SendenMonats still runs.
				if (MessageBox.Show("Sollen die bereits vorhandenen Mail-Daten (Felder) überschrieben werden?", "Überschreiben?", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.No)
				{
					mailsenden = false;
				}
			}


			if (_dt != null)
			{ if (_dt.Rows.Count == 1)
				{

					mail1An = _dt.Rows[0]["Email"].ToString();

					a = Convert.ToString(_dt.Rows[0]["Vorname"]) + " " +
						Convert.ToString(_dt.Rows[0]["Name1"]) + " " +
						Convert.ToString(_dt.Rows[0]["Strasse"]) + " " +
						Convert.ToString(_dt.Rows[0]["Plz"]) + " " +
						Convert.ToString(_dt.Rows[0]["Ort"]) + " " +
						Convert.ToString(_dt.Rows[0]["Telefon1"]) + " " +
						Convert.ToString(_dt.Rows[0]["Telefon2"]) + " " +
						Convert.ToString(_dt.Rows[0]["Telefon3"]);
				}
			}
			// The argument always wins over the address from the lookup above.
			mail1An = mail;

			// The first row of t supplies the invoice number for the subject and the date.
			anummer = Convert.ToString(t.Rows[0]["rNummer"]);
			datum = Convert.ToDateTime(t.Rows[0]["Datum"]);
			mail1Betreff = "Rechnung " + anummer;

			string FILE_NAME = getFileName(true);


			bool signrg = false;
			String psw = "";
			String path2 = "";
			Einstellungen.Instance.Laden("signMonatsrechnung", out signrg);
			if (signrg == true)
			{
				// The unsigned export goes to a name built from the current time with colons
				// removed. PDFSigner reads it and writes the signed file to FILE_NAME, which is
				// the file attached.
				String FILE_NAME_SIGN = DateTime.Now.ToString().Replace(":", "");
				ExportReport(FILE_NAME_SIGN);
				// These are the default stamp values. Parameterpage is only a scratch target:
				// certl1 sets width, certl2 height, certl3 y and certl4 x, and each default stays
				// when its setting does not load.
				String Parameterx = "240";
				String Parametery = "370";
				String Parameterwidth = "600";
				String Parameterheight = "650";
				String Parameterpage = "240";

				Cert c = null;
				try
				{
					if (Einstellungen.Instance.Laden("certpas", out path2))
						psw = path2;
					if (Einstellungen.Instance.Laden("certl1", out Parameterpage))
						Parameterwidth = Parameterpage;
					if (Einstellungen.Instance.Laden("certl2", out Parameterpage))
						Parameterheight = Parameterpage;
					if (Einstellungen.Instance.Laden("certl3", out Parameterpage))
						Parametery = Parameterpage;
					if (Einstellungen.Instance.Laden("certl4", out Parameterpage))
						Parameterx = Parameterpage;

					if (Einstellungen.Instance.Laden("cert", out path2))
					{

					}
					// The certificate file is looked up in the temp folder under the name read
					// into path2, and the stored password is passed through DeCode.
					c = new Cert(@"c://Alrevan//Temp" + Settings.Default.rvs + "\\" + path2, DeCode(psw));
				}
				catch (Exception ex)
				{
					// Any failure while loading settings or the certificate returns here, before
					// the mail is filled, sent or logged.
					MessageBox.Show("Das Zertifikat konnte nicht geladen werden, die Rechnung wurde nicht versendet: " + ex.Message, "Fehler", MessageBoxButtons.OK, MessageBoxIcon.Error);
					return;
				}

				MetaData signingData = new MetaData();
				signingData.Author = "";
				signingData.Title = "";
				signingData.Subject = "";
				signingData.Keywords = "";
				signingData.Creator = "";
				signingData.Producer = "";

				PDFSigner pdSigner = new PDFSigner(FILE_NAME_SIGN, FILE_NAME, c, signingData);
				// Sign takes width and height before x and y.
				pdSigner.Sign(Parameterwidth, Parameterheight, Parameterx, Parametery);
			}
			else ExportReport(FILE_NAME);
			// Export has already happened at this point, whether the fields are refilled or not.
			if (mailsenden)
			{
				mail1.From = mail1.GetMailFrom();
				mail1.AttachmentClear();
				mail1.AttachmentAdd(FILE_NAME);
				// A non-empty Monatsre setting is attached as a second file and later gets its own
				// log row.
				if (Settings.Default.Monatsre.ToString() != "") mail1.AttachmentAdd(Settings.Default.Monatsre.ToString());
				mail1.mail.To.Add(mail1An);

				mail1.An = mail1An;
				mail1.Cc = "";
				mail1.mail.Bcc.Clear();

				// Bcc addresses come from the record's Emailbcc value. If that is empty, they fall
				// back to the DivMMailName setting.
				string bcc = Positionsdaten.Instance.SaRowId["Emailbcc"].ToString();
				if (bcc == "")
				{
					if (Einstellungen.Instance.Laden("DivMMailName", out bcc))
					{
						String[] cc = bcc.Split(';');
						for (int i = 0; i <= cc.Length - 1; i++)
						{
							if (cc[i].Trim().Length > 5) mail1.mail.Bcc.Add(cc[i].Trim());
                        }
				}
				}
				else
				{
					String[] cc = bcc.Split(';');
					for (int i = 0; i <= cc.Length - 1; i++)
					{
						if (cc[i].Trim().Length > 5) mail1.mail.Bcc.Add(cc[i].Trim());
                    }
				}

				mail1.Betreff = mail1Betreff;
				// The body text passes through umwandelntextsignatur first and then through
				// umwandelntext.
				mail1.BodyRtf = umwandelntext(umwandelntextsignatur(getmail1Body()));
				mail1.mail.IsBodyHtml = true;
			}
			mail1.SendenMonats(a, b);
			// The UI thread waits two seconds after sending, before mail1 is closed.
			System.Threading.Thread.Sleep(2000);
            mail1.Close();
            SpDruckDatum(id, "M");
			// The log row stores the time, recipient, invoice id, login and computer name with
			// Druckart 'Mail' and art 4. Single quotes in the address and login are doubled for
			// the SQL literal.
			String ss = " Insert into EmailSp (Datum,Export,ArtId,Login,Pc,Druckart,art) values ('" + DateTime.Now + "','" + (mail1.An ?? "").Replace("'", "''") + "'," + id + ",'" + (Settings.Default.admin ?? "").Replace("'", "''") + "','" + SystemInformation.ComputerName.ToString() + "','Mail',4)";

			DBAccess.StatusSp(ss);
			if (Settings.Default.Monatsre.ToString() != "")
			{
				ss = " Insert into EmailSp (Datum,Export,ArtId,Login,Pc,Druckart,art) values ('" + DateTime.Now + "','" + (mail1.An ?? "").Replace("'", "''") + "'," + id + ",'" + (Settings.Default.admin ?? "").Replace("'", "''") + "','" + SystemInformation.ComputerName.ToString() + "','Mail " + Settings.Default.Monatsre.ToString().Replace("'", "''") + "',4)";

				DBAccess.StatusSp(ss);
			}
			path2 = "";
			// When Buchhaltung_sofort is "1", the invoice is passed straight on to
			// OpenRechnungenbuch.
			if (Einstellungen.Instance.Laden("Buchhaltung_sofort", out path2)) if (path2 == "1") this.OpenRechnungenbuch(this.id, false, 2);
		}

		/// <summary>
		/// Sends invoice id to the address found by rechmailSelectById. It stops with a message
		/// when no single address is found, and it never asks before refilling an open mail window.
		/// </summary>
		public void OpenMonatsmailrechnung(long id)
		{
			this.reporttyp = RvsTyp.Rechnung;
			this.id = id;
			this.m = m;
			this.reportViewer.SuspendLayout();
			this.reportViewer.BorderStyle = BorderStyle.None;
			this.reportViewer.Dock = DockStyle.Fill;
			// Define the report data source
			ReportDataSource ds = new ReportDataSource();
			ds.Name = "RepRechnungen_Rechnungen";
			ds.Value = this.RechnungenBindingSource;
			this.reportViewer.LocalReport.DataSources.Add(ds);
			this.reportViewer.LocalReport.EnableExternalImages = true;
			this.reportViewer.LocalReport.EnableHyperlinks = true;

			// Set the report layout
			// Define the report layout
			String ReportTyp = "";
			Einstellungen.Instance.Laden("ReportRechnung", out ReportTyp);
			this.reportViewer.LocalReport.ReportPath = Path.Combine(@"c://Alrevan//Temp" + Settings.Default.rvs, ReportTyp);

			this.reportViewer.Location = new System.Drawing.Point(0, 30);
			this.reportViewer.Name = "reportViewer";
			this.reportViewer.ShowBackButton = false;
			this.reportViewer.ShowDocumentMapButton = false;
			this.reportViewer.ShowExportButton = false;
			this.reportViewer.ShowFindControls = false;
			this.reportViewer.ShowPrintButton = false;
			this.reportViewer.Size = new System.Drawing.Size(636, 444);
			this.reportViewer.TabIndex = 13;
			this.reportViewer.ZoomMode = ZoomMode.PageWidth;
			this.reportViewer.ZoomPercent = 100;

			this.reportViewer.ReportRefresh += new CancelEventHandler(reportViewer_ReportRefresh);

			string kopffus = getkopffus();
			int ust13 = ReportTyp.IndexOf("13%");
			if (ust13 > -1 || Settings.Default.Fibu)
			{
				string k = "False";
				// Unlike the Outlook variant, header and footer follow the check boxes here.
				if (checkBoxKopf.Checked) k = "True";
				ReportParameter[] reportParameters = new ReportParameter[3];
				reportParameters[0] = new ReportParameter("Kopf", k, false);
				string f = "False";
				if (checkBoxFus.Checked) f = "True";
				reportParameters[1] = new ReportParameter("Fus", f, false);
				string c = "False";
				reportParameters[2] = new ReportParameter("kopie", c, false);
				this.reportViewer.LocalReport.SetParameters(reportParameters);

			}
			else
			{

				string k = "False";
				if (checkBoxKopf.Checked) k = "True";
				ReportParameter[] reportParameters = new ReportParameter[2];
				reportParameters[0] = new ReportParameter("Kopf", k, false);
				string f = "False";
				if (checkBoxFus.Checked) f = "True";
				reportParameters[1] = new ReportParameter("Fus", f, false);
				this.reportViewer.LocalReport.SetParameters(reportParameters);
			}


			DataTable t = null;

			t = DBAccess.RechnungenSelectPrintById(id);

			t.Columns.Add("RtfText", System.Type.GetType("System.Byte[]"));
			t.Columns.Add("RtfTextF", System.Type.GetType("System.Byte[]"));
			RepRechnungen.Rechnungen.Rows.Clear();
			foreach (DataRow row in t.Rows)
			{
				RepRechnungen.RechnungenRow destRow = RepRechnungen.Rechnungen.NewRechnungenRow();
				for (int i = 0; i < t.Columns.Count; i++)
				{
					if (i < t.Columns.Count - 3)
					{
						destRow[i] = row[i];
						if (i == 65) rechnungsbetrag = Convert.ToDouble(row[i]);
						ansprechpartner = row["Ansprechpartner"].ToString();
						if (i == 16) destRow[i] = umwandelntext(Convert.ToString(row[i]));
						if (i == 56)
						{
							if (row[i] != DBNull.Value) ddatum = Convert.ToDateTime(row[i]);
							else ddatum = DateTime.Now.AddDays(1);
						}
					}
					else
					{
						if (RepRechnungen.Rechnungen.Rows.Count == 0)
						{
							if (i == (t.Columns.Count - 3))
							{
								var reportImagename = "";
								if (Einstellungen.Instance.Laden("StReportImagename", out reportImagename))
								{
									string path = Path.Combine(@"c://Alrevan//Temp" + Settings.Default.rvs, reportImagename);
									destRow[i] = path;
								}
							}
							if (i == (t.Columns.Count - 2))
							{
								var reportImagename = "";
								if (Einstellungen.Instance.Laden("StReportFImagename", out reportImagename))
								{
									string path = Path.Combine(@"c://Alrevan//Temp" + Settings.Default.rvs, reportImagename);
									destRow[i] = path;
								}
							}
						}
					}
				}
				RepRechnungen.Rechnungen.Rows.Add(destRow);
			}
			DataRow dr = RepRechnungen.Rechnungen.Rows[0];

			string zhd = "";
			var Ansprechpartnerzhd = "";
			if (Einstellungen.Instance.Laden("Ansprechpartnerzhd", out Ansprechpartnerzhd))
				if (Ansprechpartnerzhd == "1") zhd = "z. Hd. ";
			dr["Anrede"] += "\r\n";
			if (Convert.ToString(dr["Name1"]) != "")
				if (Convert.ToString(dr["Titel"]) != "")
					dr["Anrede"] +=
						 Convert.ToString(dr["Titel"]) + " " +
						 Convert.ToString(dr["Vorname"]) + " " +
						 Convert.ToString(dr["Name1"]) + "\r\n";
				else if (Convert.ToBoolean(dr["Firmenkunde"]))
					dr["Anrede"] += Convert.ToString(dr["Name1"]) + "\r\n";
				else
					dr["Anrede"] +=
						  Convert.ToString(dr["Vorname"]) + " " +
						  Convert.ToString(dr["Name1"]) + "\r\n";
			if (Convert.ToString(dr["Name2"]) != "")
				dr["Anrede"] += Convert.ToString(dr["Name2"]) + "\r\n";
			if (Convert.ToString(dr["Ansprechpartner"]) != "")
				dr["Anrede"] += zhd + Convert.ToString(dr["Ansprechpartner"]) + "\r\n";
			if (Convert.ToString(dr["Strasse"]) != "")
				dr["Anrede"] += Convert.ToString(dr["Strasse"]) + "\r\n";
			if (Convert.ToString(dr["Ort"]) != "")
				dr["Anrede"] +=
					 Convert.ToString(dr["Plz"]) + " " +
					 Convert.ToString(dr["Ort"]) + "\r\n";
			if (Convert.ToString(dr["Land"]) != "Österreich")
				dr["Anrede"] +=
					 Convert.ToString(dr["Land"]) + "\r\n";
			b = Convert.ToString(dr["Liefer"]);
			this.reportViewer.SetDisplayMode(DisplayMode.PrintLayout);
			Seitenansicht(0);
			this.reportViewer.ResumeLayout();
			this.reportViewer.SetDisplayMode(DisplayMode.PrintLayout);
			Seitenansicht(99);
			this.reportViewer.ResumeLayout();
			LocalReport r = this.reportViewer.LocalReport;
			// This lookup supplies both the recipient and the contact text in a.
			DataTable _dt = DBAccess.rechmailSelectById(id);

			bool mailsenden = true;
			// There is no overwrite prompt here, so mailsenden stays true and the fields are
			// always refilled.
			if (mail1 == null || mail1.IsDisposed)
			{
				mail1 = new Mail(id, rechnungsbetrag, ddatum, art, "", a, b, mailsach);
			}


			// Clearing the field keeps an address from an earlier call from being reused when the
			// lookup finds nothing.
			mail1An = null;
			if (_dt != null)
			{
				if (_dt.Rows.Count == 1)
				{

					// The recipient is taken only when exactly one row is returned. Otherwise
					// mail1An stays empty and nothing is sent.
					mail1An = _dt.Rows[0]["Email"].ToString();

					a = Convert.ToString(_dt.Rows[0]["Vorname"]) + " " +
						Convert.ToString(_dt.Rows[0]["Name1"]) + " " +
						Convert.ToString(_dt.Rows[0]["Strasse"]) + " " +
						Convert.ToString(_dt.Rows[0]["Plz"]) + " " +
						Convert.ToString(_dt.Rows[0]["Ort"]) + " " +
						Convert.ToString(_dt.Rows[0]["Telefon1"]) + " " +
						Convert.ToString(_dt.Rows[0]["Telefon2"]) + " " +
						Convert.ToString(_dt.Rows[0]["Telefon3"]);
				}
			}

			// Returning here happens before any export, so no PDF is written and nothing is
			// logged.
			if (String.IsNullOrEmpty(mail1An))
			{
				MessageBox.Show("Für die Rechnung " + id + " wurde keine eindeutige E-Mail-Adresse gefunden, sie wurde nicht versendet.", "Fehler", MessageBoxButtons.OK, MessageBoxIcon.Error);
				return;
			}

			anummer = Convert.ToString(t.Rows[0]["rNummer"]);
			datum = Convert.ToDateTime(t.Rows[0]["Datum"]);

			mail1Betreff = "Rechnung " + anummer;

			string FILE_NAME = getFileName(true);

			bool signrg = false;
			String psw = "";
			String path2 = "";
			Einstellungen.Instance.Laden("signMonatsrechnung", out signrg);
			if (signrg == true)
			{
				string FILE_NAME_SIGN = DateTime.Now.ToString().Replace(":", "");
				ExportReport(FILE_NAME_SIGN);
				String Parameterx = "240";
				String Parametery = "370";
				String Parameterwidth = "600";
				String Parameterheight = "650";
				String Parameterpage = "240";

				Cert c = null;
				try
				{
					if (Einstellungen.Instance.Laden("certpas", out path2))
						psw = path2;
					if (Einstellungen.Instance.Laden("certl1", out Parameterpage))
						Parameterwidth = Parameterpage;
					if (Einstellungen.Instance.Laden("certl2", out Parameterpage))
						Parameterheight = Parameterpage;
					if (Einstellungen.Instance.Laden("certl3", out Parameterpage))
						Parametery = Parameterpage;
					if (Einstellungen.Instance.Laden("certl4", out Parameterpage))
						Parameterx = Parameterpage;

					if (Einstellungen.Instance.Laden("cert", out path2))
					{

					}
					c = new Cert(@"c://Alrevan//Temp" + Settings.Default.rvs + "\\" + path2, DeCode(psw));
				}
				catch (Exception ex)
				{
					MessageBox.Show("Das Zertifikat konnte nicht geladen werden, die Rechnung wurde nicht versendet: " + ex.Message, "Fehler", MessageBoxButtons.OK, MessageBoxIcon.Error);
					return;
				}

				MetaData signingData = new MetaData();
				signingData.Author = "";
				signingData.Title = "";
				signingData.Subject = "";
				signingData.Keywords = "";
				signingData.Creator = "";
				signingData.Producer = "";

				PDFSigner pdSigner = new PDFSigner(FILE_NAME_SIGN, FILE_NAME, c, signingData);
				pdSigner.Sign(Parameterwidth, Parameterheight, Parameterx, Parametery);
			}
			else ExportReport(FILE_NAME);
			if (mailsenden)
			{
				mail1.From = mail1.GetMailFrom();
				mail1.AttachmentClear();
				mail1.AttachmentAdd(FILE_NAME);
				// Only the invoice PDF is attached. The Monatsre setting plays no part in this
				// method.
				mail1.mail.To.Add(mail1An);

				mail1.An = mail1An;
				mail1.Cc = "";
				mail1.mail.Bcc.Clear();

				string bcc = Positionsdaten.Instance.SaRowId["Emailbcc"].ToString();
				if (bcc == "")
				{
					if (Einstellungen.Instance.Laden("DivMMailName", out bcc))
					{
						String[] cc = bcc.Split(';');
						for (int i = 0; i <= cc.Length - 1; i++)
						{
							if (cc[i].Trim().Length > 5) mail1.mail.Bcc.Add(cc[i].Trim());
						}
					}
				}
				else
				{
					String[] cc = bcc.Split(';');
					for (int i = 0; i <= cc.Length - 1; i++)
					{
						if (cc[i].Trim().Length > 5) mail1.mail.Bcc.Add(cc[i].Trim());
					}
				}

				mail1.Betreff = mail1Betreff;
				mail1.BodyRtf = umwandelntext(umwandelntextsignatur(getmail1Body()));
				mail1.mail.IsBodyHtml = true;
			}
			mail1.SendenMonats(a, b);
			// mail1 is closed right after sending, with no wait.
			mail1.Close();
			SpDruckDatum(id, "M");
			// One log row is written. No row for an extra attachment and no bookkeeping step
			// follow.
			String ss = " Insert into EmailSp (Datum,Export,ArtId,Login,Pc,Druckart,art) values ('" + DateTime.Now + "','" + (mail1.An ?? "").Replace("'", "''") + "'," + id + ",'" + (Settings.Default.admin ?? "").Replace("'", "''") + "','" + SystemInformation.ComputerName.ToString() + "','Mail',4)";

			DBAccess.StatusSp(ss);

		}

	}
}
