/*
 * Builds, prints and logs a monthly document for one record: OpenMonatsreport handles an invoice
 * (Rechnung) and OpenMonatsreportg a credit note (Gutschrift). Each call sets up the shared
 * reportViewer and loads the report file named in the settings. It then copies the print query's
 * rows into the typed report table (RepRechnungen or RepGutschrift), rewrites the first row's
 * Anrede into a multi-line address block and fills mail1An and a from the contact data. Finally it
 * exports and prints the report, closes the streams in m_streams, calls the matching sperren
 * method and writes an EmailSp log row. Fields such as rechnungsbetrag, ddatum and b stay set on
 * the Viewer afterwards.
 */
using TeldaTec.Win.Reports;
using Microsoft.Reporting.WinForms;
using Microsoft.VisualBasic;
using Microsoft.VisualBasic.CompilerServices;
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Drawing.Imaging;
using System.Drawing.Printing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using System.Xml.Serialization;

namespace TeldaTec.Win
{
	public partial class Viewer:WeifenLuo.WinFormsUI.Docking.DockContent
	{
		/// <summary>
		/// k and f set the header (Kopf) and footer (Fus) switches, and drucker is written into
		/// dlgPrint before anything is rendered, so the later Print call uses that printer.
		/// </summary>
		public void OpenMonatsreport(long id, string drucker,bool k,bool f)
		{
			this.checkBoxKopf.Checked = k;
			this.checkBoxFus.Checked = f;

			// reporttyp is cast to short and then int for KundenSelectById further down, so the
			// type must be set before that lookup.
			this.reporttyp = Logik.RvsTyp.Rechnung;

			this.dlgPrint.PrinterSettings.PrinterName = drucker;


			this.reportViewer.SuspendLayout();

			this.reportViewer.BorderStyle = System.Windows.Forms.BorderStyle.None;
			reportViewer.Dock = System.Windows.Forms.DockStyle.Fill;

			//bind to the report viewer

			Microsoft.Reporting.WinForms.ReportDataSource reportDataSource = new Microsoft.Reporting.WinForms.ReportDataSource("RepRechnungen_Rechnungen", (object)this.RechnungenBindingSource);

			// A new ReportDataSource is added on each call and is bound to
			// RechnungenBindingSource, which exposes the RepRechnungen table filled below.
			this.reportViewer.LocalReport.DataSources.Add((Microsoft.Reporting.WinForms.ReportDataSource)reportDataSource);
			this.reportViewer.LocalReport.EnableExternalImages = true;
			this.reportViewer.LocalReport.EnableHyperlinks = true;

			string sr;
			TeldaTec.Logik.Einstellungen.Instance.Laden("ReportRechnung", out sr);


			// The report definition file is looked up in the fixed temp folder with the rvs
			// setting appended. The file name comes from the ReportRechnung setting, and the logo
			// and QR image paths below are built the same way.
			this.reportViewer.LocalReport.ReportPath = System.IO.Path.Combine("c://Alrevan//Temp" + TeldaTec.Win.Properties.Settings.Default.rvs, sr);
			this.reportViewer.Location = new Point(0, 30);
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




			// Refreshing the viewer raises ReportRefresh, so reportViewer_ReportRefresh runs for
			// each refresh of this report.
			this.reportViewer.ReportRefresh += new CancelEventHandler(this.reportViewer_ReportRefresh);

			// If the configured report file name contains the text "13%", or the Fibu setting is
			// on, a third parameter kopie = "False" is passed. Any other layout gets only Kopf and
			// Fus.
			int DblSt = sr.IndexOf("13%");
			if (DblSt > -1 || TeldaTec.Win.Properties.Settings.Default.Fibu)
			{
				string GKopf = "False";
				if (checkBoxKopf.Checked)
					GKopf = "True";

				ReportParameter[] parameters = new ReportParameter[3];
				parameters[0] = new ReportParameter("Kopf", GKopf, false);

				string GFus = "False";
				if (checkBoxFus.Checked)
					GFus = "True";
				parameters[1] = new ReportParameter("Fus", GFus, false);

				string kopie = "False";
				parameters[2] = new ReportParameter("kopie", kopie, false);

				this.reportViewer.LocalReport.SetParameters(parameters);
			}
			else
			{
				string GKopf = "False";
				if (checkBoxKopf.Checked)
					GKopf = "True";

				ReportParameter[] parameters = new ReportParameter[2];
				parameters[0] = new ReportParameter("Kopf", GKopf, false);

				string GFus = "False";
				if (checkBoxFus.Checked)
					GFus = "True";
				parameters[1] = new ReportParameter("Fus", GFus, false);


				this.reportViewer.LocalReport.SetParameters(parameters);
			}


			bool fk = false;
			string employee = "";
			bool Kasse = false;
			// Kasse stays false unless the Registrierkasse setting can be loaded, and then it
			// takes that setting's value.
			if (TeldaTec.Logik.Einstellungen.Instance.Laden("Registrierkasse", out fk))
				Kasse = fk;

			// Returns "1" only when the invoice's ArtId is 1, 4 or 5 and its Id is at least the
			// highest Rechnungid that has a payment of type 'Startbeleg'. Any other case returns
			// "0". Only "1" combined with Kasse takes the register branch below.
			string erg = TeldaTec.Logik.DBAccess.SQLExstring("  select case when  (ArtId = 1   or ArtId = 4 or ArtId = 5 )   and Rechnungen.Id >= ( select MAX(Rechnungid) from Bezahlt  where Zahlungsart='Startbeleg') then 1 else 0 end  from   Rechnungen   left outer join  Zahlungsbedingungen z  on   z.Id = ZahlungsbedingungId    left outer join Bezahlt b on b.rechnungid = Rechnungen .id  where   Rechnungen.id = " + id);
			employee = System.IO.Path.Combine("c://Alrevan//Temp" + TeldaTec.Win.Properties.Settings.Default.rvs, "qr.png");
			// A blank 10×10 bitmap is written to qr.png before any branch runs, so the image path
			// later stored in the Art column points to an existing file even when no QR code is
			// generated.
			Bitmap img = new Bitmap(10, 10);
			img.Save(employee);

			//angemeldete Kasse
			if (Kasse && erg == "1")
			{
				// The register number is the sachbearbeiter's kassanr for the user in the Sa
				// setting, with 1 when it is null. It is then stored on the invoice in
				// Rechnungen.kassa.
				string kkstr = System.Convert.ToString(TeldaTec.Logik.DBAccess.Abfragezahl("Select isnull(kassanr,1) from sachbearbeiter where id =" + TeldaTec.Win.Properties.Settings.Default.Sa));
				string kassazbstr = TeldaTec.Logik.DBAccess.SQLExstring(" Select text from bezeichnungen where id = " + kkstr.ToString());
				if (kkstr != "1")

					kassazbstr = TeldaTec.Logik.DBAccess.SQLExstring(" Select text from bezeichnungen where id = " + kkstr.ToString());

				TeldaTec.Logik.DBAccess.StatusSp("update Rechnungen set kassa =  " + kkstr + " where id =" + id);
				
				string strbelegnr = "1";
				string strbelegqr = "";
				string strbelegZahlungsart = "0";
				
				// Only the first row of the kassa_AuswertungDEB result is read, so an empty result
				// makes the Rows[0] access throw. Note the mapping: strbelegZahlungsart holds
				// DEPid and strbelegNummer holds Zahlungsart.
				DataTable ddt = TeldaTec.Logik.DBAccess.Abfragetable("[dbo].[kassa_AuswertungDEB] " + id);

				strbelegnr = ddt.Rows[0]["belegnr"].ToString();
				strbelegqr = ddt.Rows[0]["Aufbereitet"].ToString();
				strbelegZahlungsart = ddt.Rows[0]["DEPid"].ToString();
				string  strbelegNummer = ddt.Rows[0]["Zahlungsart"].ToString();

				// When the Aufbereitet text is empty, the receipt number is written to the
				// invoice's bezahlt rows.
				if (strbelegqr == "")
					TeldaTec.Logik.DBAccess.StatusSp(" update bezahlt set Belegnr =" + strbelegnr + " where  RechnungId = " + id);

				
				bool Kasseo = false;
				bool Kasseon = false;
				if (TeldaTec.Logik.Einstellungen.Instance.Laden("RegistrierkasseOnline", out Kasseo))
					Kasseon = Kasseo;

				// A 150×150 QR image of Aufbereitet replaces the blank bitmap unless Aufbereitet
				// is exactly one space. Either image is then saved over qr.png.
				if (strbelegqr != " ")
					img = GenerateQR(150, 150, strbelegqr);

				img.Save(System.IO.Path.Combine("c://Alrevan//Temp" + TeldaTec.Win.Properties.Settings.Default.rvs, "qr.png"));
			}
			else
				TeldaTec.Logik.DBAccess.StatusSp("update bezahlt set Kassenidentifikationsnummer = null where rechnungid =" + id);

			// This query is the source for every row of the report table. The two byte[] columns
			// added next shift Count, so Count-3 is the query's last column, Count-2 is RtfText
			// and Count-1 is RtfTextF.
			DataTable brec = TeldaTec.Logik.DBAccess.RechnungenSelectPrintById(id);


			System.Data.DataColumn textc = new System.Data.DataColumn("RtfText", System.Type.GetType("System.Byte[]"));
			brec.Columns.Add(textc);

			DataColumn textf = new System.Data.DataColumn("RtfTextF", System.Type.GetType("System.Byte[]"));
			brec.Columns.Add(textf);


			RepRechnungen.Rechnungen.Rows.Clear();

			foreach (System.Data.DataRow dr in brec.Rows)
			{
				RepRechnungen.RechnungenRow rr;
				rr = RepRechnungen.Rechnungen.NewRechnungenRow();
				for (int j = 0; j < brec.Columns.Count; j++)
				{
					// Every column except the last three is copied by position. Example: 70 query
					// columns make Count 72, so indices 0–68 are copied, index 69 gets the logo
					// path and index 70 the footer image path.
					if (j < brec.Columns.Count - 3)
					{
						rr[j] = dr[j];
					}
					// Column 67 is read as a double into rechnungsbetrag for every row, so the
					// last row's value is the one kept.
					if (j == 67)
						rechnungsbetrag = System.Convert.ToDouble(dr[j]);

					// ansprechpartner is overwritten on each pass, so after the loop it holds the
					// last row's value. It later chooses between the contact-person and customer
					// lookup.
					ansprechpartner = dr["Ansprechpartner"].ToString();
					// Index 16 is copied first and then replaced with the result of umwandelntext.
					if (j == 16)
						rr[j] = umwandelntext(System.Convert.ToString(dr[j]));



					//Duedate**
					if (j == 56)
					{
						// A null in column 56 sets ddatum to tomorrow's date and time. Otherwise
						// the column is converted with Convert.ToDateTime.
						if (dr[j] != System.DBNull.Value)
							ddatum = System.Convert.ToDateTime(dr[j]);
						else ddatum = System.DateTime.Now.AddDays(1);
					}
					else
					{
						//Logo
						if (RepAngebot.Angebot.Rows.Count == 0)
						{
							// The logo and footer image paths are only written while
							// RepAngebot.Angebot has no rows. Each path is written only if its
							// setting loads.
							if (j == brec.Columns.Count - 3)
							{
								string cc;
								if (TeldaTec.Logik.Einstellungen.Instance.Laden("StReportImagename", out cc))
								{

									string ss = System.IO.Path.Combine("c://Alrevan//Temp" + TeldaTec.Win.Properties.Settings.Default.rvs, cc);

									rr[j] = ss;
								}
							}

							if (j == brec.Columns.Count - 2)
							{
								string ff;
								if (TeldaTec.Logik.Einstellungen.Instance.Laden("StReportFImagename", out ff))
								{

									string ss = System.IO.Path.Combine("c://Alrevan//Temp" + TeldaTec.Win.Properties.Settings.Default.rvs, ff);

									rr[j] = ss;
								}
							}
						}
					}

				}

				// Rows.Clear above keeps rows from earlier calls out of the table before these are
				// added.
				RepRechnungen.Rechnungen.Rows.Add(rr);
			}

			// Only the first row gets the QR path and the address block, and an empty query result
			// makes this line throw.
			RepRechnungen.RechnungenRow r = ((RepRechnungen.RechnungenRow)(RepRechnungen.Rechnungen.Rows[0]));


			employee = System.IO.Path.Combine("c://Alrevan//Temp" + TeldaTec.Win.Properties.Settings.Default.rvs, "qr.png");
			r["Art"] = employee;



			string az = "";
			string fz = "";
			// "z. Hd. " is put before the contact person only when the Ansprechpartnerzhd setting
			// loads and equals "1".
			if (TeldaTec.Logik.Einstellungen.Instance.Laden("Ansprechpartnerzhd", out fz))
				if (fz == "1")
					az = "z. Hd. ";

			// Anrede becomes its own first line, and each non-empty part after it adds one line.
			// Example: Anrede A, no Titel, not Firmenkunde, Vorname V, Name1 N gives "A\r\nV
			// N\r\n" before the address lines.
			r["Anrede"] =System.Convert.ToString(r["Anrede"]) +"\r\n";

			if ("" != System.Convert.ToString(r["Name1"]))
			{
				if ("" != System.Convert.ToString(r["Titel"]))
					r["Anrede"] = System.Convert.ToString(r["Anrede"]) +System.Convert.ToString(r["Titel"]) + " " + System.Convert.ToString(r["Vorname"]) + " " + System.Convert.ToString(r["Name1"]) + "\r\n";
				else if (System.Convert.ToBoolean(r["Firmenkunde"]))
					r["Anrede"] = System.Convert.ToString(r["Anrede"]) + System.Convert.ToString(r["Name1"]) + "\r\n";
				else
					r["Anrede"] = System.Convert.ToString(r["Anrede"]) + System.Convert.ToString(r["Vorname"]) + " " + System.Convert.ToString(r["Name1"]) + "\r\n";


			}

			if ("" != System.Convert.ToString(r["Name2"]))
			{
				r["Anrede"] =System.Convert.ToString(r["Anrede"]) + System.Convert.ToString(r["Name2"]) + "\r\n";
			}

			if ("" != System.Convert.ToString(r["Ansprechpartner"]))
			{
				r["Anrede"] = System.Convert.ToString(r["Anrede"]) + az + System.Convert.ToString(r["Ansprechpartner"]) + "\r\n";
			}

			if ("" != System.Convert.ToString(r["Strasse"]))
			{
				r["Anrede"] =System.Convert.ToString(r["Anrede"]) + System.Convert.ToString(r["Strasse"]) + "\r\n";
			}

			if (!("" == System.Convert.ToString(r["Ort"])))
			{
				r["Anrede"] =System.Convert.ToString(r["Anrede"])
					+System.Convert.ToString(r["Plz"]) + " " + System.Convert.ToString(r["Ort"]) + "\r\n";
			}

			// The country line is added for every Land other than exactly "Österreich", so an
			// empty Land adds an empty line.
			if (!("Österreich" == System.Convert.ToString(r["Land"])))
			{
				r["Anrede"] = System.Convert.ToString(r["Anrede"]) + System.Convert.ToString(r["Land"]) + "\r\n";
			}

			this.b = System.Convert.ToString(r["Liefer"]);



			// reporttyp (Rechnung here) is passed to the customer lookup as its numeric value.
			DataTable k5 = TeldaTec.Logik.DBAccess.KundenSelectById(Convert.ToInt64(brec.Rows[0]["KundenId"]), (int)((int)(short)this.reporttyp));

			if (ansprechpartner != "")
			{
				// With a contact person on the invoice, the contact data comes from
				// AnsprechpartnerSelectByIdA with 4; otherwise it comes from the customer record.
				k5 = TeldaTec.Logik.DBAccess.AnsprechpartnerSelectByIdA(id, 4);
			}
			else
			{


				k5 = TeldaTec.Logik.DBAccess.KundenSelectById(Convert.ToInt64(brec.Rows[0]["KundenId"]), (int)((int)(short)this.reporttyp));

			}


			// mail1An and a are only updated when exactly one contact row comes back; otherwise
			// they keep earlier values.
			if (k5 != null && k5.Rows.Count == 1)
			{
				mail1An = k5.Rows[0]["Email1"].ToString();
				// a is one space-separated line of name, street, postcode, town and three phone
				// numbers.
				this.a = System.Convert.ToString(k5.Rows[0]["Vorname"]) + " " + System.Convert.ToString(k5.Rows[0]["Name1"]) + " " + System.Convert.ToString(k5.Rows[0]["Strasse"]) + " " + System.Convert.ToString(k5.Rows[0]["Plz"]) + " " + System.Convert.ToString(k5.Rows[0]["Ort"]) + " " + System.Convert.ToString(k5.Rows[0]["Telefon1"]) + " " + System.Convert.ToString(k5.Rows[0]["Telefon2"]) + " " + System.Convert.ToString(k5.Rows[0]["Telefon3"]);
			}





			{
				// These values replace the Kopf and Fus parameters set above. Kopf is "True" only
				// when k is true, and Fus is "True" only when f is true. The kopie parameter is
				// not passed here.
				string GKopf = "False";
				if (k)
					GKopf = "True";

				ReportParameter[] parameters = new ReportParameter[2];
				parameters[0] = new ReportParameter("Kopf", GKopf, false);

				string GFus = "False";
				if (f)
					GFus = "True";
				parameters[1] = new ReportParameter("Fus", GFus, false);

				this.reportViewer.LocalReport.SetParameters(parameters);
			}


			// Data and parameters are all in place at this point, so the report is rendered with
			// the filled table.
			this.reportViewer.RefreshReport();

			reportViewer.SetDisplayMode(DisplayMode.PrintLayout);
			Seitenansicht(99);

			this.reportViewer.ResumeLayout();





			LocalReport rptToPrint = reportViewer.LocalReport;
			// 8.27 × 11.69 inches is A4; the four margin values are passed in the order Export
			// takes them.
			Export(rptToPrint, 8.27f, 11.69f, 0.39f, 0.39f, 0.39f, 0.29f);



			// The streams in m_streams are closed only after Print returns, and the page index is
			// reset so a later print starts at page 0.
			this.Print(false,true);




			m_currentPageIndex = 0;

			foreach (Stream stream in m_streams)
			{
				stream.Close();
			}



			// Rechnungensperren runs only after printing has finished.
			TeldaTec.Logik.DBAccess.Rechnungensperren(Int64.Parse(id.ToString()));

			PrinterSettings aa = new PrinterSettings();


			// DateTime.Now is written in the current culture's text format. Single quotes in the
			// printer name and the admin login are doubled, and ArtId holds the invoice id with
			// art 4.
			String data =
				" Insert into EmailSp (Datum,Export,ArtId,Login,Pc,Druckart,art) values ('" +
				DateTime.Now + "','" +
				(this.dlgPrint.PrinterSettings.PrinterName + "").Replace("'", "''") + "'," +
				id + ",'" +
				(TeldaTec.Win.Properties.Settings.Default.admin + "").Replace("'", "''") + "','" +
				System.Windows.Forms.SystemInformation.ComputerName.ToString() + "','Drucken Monat',4)";

			TeldaTec.Logik.DBAccess.StatusSp(data);
		}






		/// <summary>
		/// Credit-note version of OpenMonatsreport: same setup, copy, address and print steps, with
		/// no register or QR handling. Kopf and Fus come from the checkboxes' current state, and
		/// this.id is stored.
		/// </summary>
		public void OpenMonatsreportg(long id, string drucker)
		{
			this.reporttyp = Logik.RvsTyp.Gutschrift;

			this.id = id;

			this.dlgPrint.PrinterSettings.PrinterName = drucker;

			this.reportViewer.SuspendLayout();

			this.reportViewer.BorderStyle = System.Windows.Forms.BorderStyle.None;
			reportViewer.Dock = System.Windows.Forms.DockStyle.Fill;

			//bind to the report viewer

			Microsoft.Reporting.WinForms.ReportDataSource reportDataSource = new Microsoft.Reporting.WinForms.ReportDataSource("RepGutschrift_Gutschrift", (object)this.bindingSource2);

			this.reportViewer.LocalReport.DataSources.Add((Microsoft.Reporting.WinForms.ReportDataSource)reportDataSource);
			this.reportViewer.LocalReport.EnableExternalImages = true;
			this.reportViewer.LocalReport.EnableHyperlinks = true;

			string sr;
			TeldaTec.Logik.Einstellungen.Instance.Laden("ReportGutschrift", out sr);


			this.reportViewer.LocalReport.ReportPath = System.IO.Path.Combine("c://Alrevan//Temp" + TeldaTec.Win.Properties.Settings.Default.rvs, sr);
			this.reportViewer.Location = new Point(0, 30);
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




			this.reportViewer.ReportRefresh += new CancelEventHandler(this.reportViewer_ReportRefresh);
			// After the two byte[] columns are added, Count-3, Count-2 and Count-1 have the same
			// meaning as in OpenMonatsreport.
			DataTable brec = TeldaTec.Logik.DBAccess.GutschriftSelectPrintById(id);

			System.Data.DataColumn textc = new System.Data.DataColumn("RtfText", System.Type.GetType("System.Byte[]"));
			brec.Columns.Add(textc);

			System.Data.DataColumn textf = new System.Data.DataColumn("RtfTextF", System.Type.GetType("System.Byte[]"));
			brec.Columns.Add(textf);


			string sr1 = getkopffus();

			string GKopf = "False";
			if (checkBoxKopf.Checked)
				GKopf = "True";

			ReportParameter[] parameters = new ReportParameter[2];
			parameters[0] = new ReportParameter("Kopf", GKopf, false);

			string GFus = "False";
			if (checkBoxFus.Checked)
				GFus = "True";
			parameters[1] = new ReportParameter("Fus", GFus, false);


			this.reportViewer.LocalReport.SetParameters(parameters);


			RepGutschrift.Gutschrift.Rows.Clear();

			foreach (System.Data.DataRow dr in brec.Rows)
			{
				RepGutschrift.GutschriftRow rr;
				rr = RepGutschrift.Gutschrift.NewGutschriftRow();
				for (int j = 0; j < brec.Columns.Count; j++)
				{
					if (j < brec.Columns.Count - 3)
					{
						rr[j] = dr[j];
						// In this loop the index checks sit inside the copy branch, so columns 61,
						// 40 and 56 are only handled when they lie below Count-3. Column 61 feeds
						// rechnungsbetrag and 40 goes through umwandelntext.
						if (j == 61)
							rechnungsbetrag = System.Convert.ToDouble(dr[j]);

						if (j == 40)
							rr[j] = umwandelntext(System.Convert.ToString(dr[j]));

						//Duedate**
						if (j == 56)
						{
							if (dr[j] != System.DBNull.Value)
								ddatum = System.Convert.ToDateTime(dr[j]);
							else ddatum = System.DateTime.Now.AddDays(1);
						}
					}
					else
					{
						//Logo
						if (RepGutschrift.Gutschrift.Rows.Count == 0)
						{
							if (j == brec.Columns.Count - 3)
							{
								string cc;
								if (TeldaTec.Logik.Einstellungen.Instance.Laden("StReportImagename", out cc))
								{

									string ss = System.IO.Path.Combine("c://Alrevan//Temp" + TeldaTec.Win.Properties.Settings.Default.rvs, cc);

									rr[j] = ss;

								}
							}

							if (j == brec.Columns.Count - 2)
							{
								string ff;
								if (TeldaTec.Logik.Einstellungen.Instance.Laden("StReportFImagename", out ff))
								{

									string ss = System.IO.Path.Combine("c://Alrevan//Temp" + TeldaTec.Win.Properties.Settings.Default.rvs, ff);

									rr[j] = ss;
								}
							}
						}
					}
				}

				RepGutschrift.Gutschrift.Rows.Add(rr);
			}

			// As above, a query with no rows makes this throw; the address block is built on the
			// first row only.
			RepGutschrift.GutschriftRow r = (RepGutschrift.GutschriftRow)(RepGutschrift.Gutschrift.Rows[0]);

			string az = "";
			string fz = "";
			if (TeldaTec.Logik.Einstellungen.Instance.Laden("Ansprechpartnerzhd", out fz))
				if (fz == "1")
					az = "z. Hd. ";

			r["Anrede"] = System.Convert.ToString(r["Anrede"]) + "\r\n";

			if ("" != System.Convert.ToString(r["Name1"]))
			{
				if ("" != System.Convert.ToString(r["Titel"]))
					r["Anrede"] =System.Convert.ToString(r["Anrede"]) + System.Convert.ToString(r["Titel"]) + " " + System.Convert.ToString(r["Vorname"]) + " " + System.Convert.ToString(r["Name1"]) + "\r\n";
				else if (System.Convert.ToBoolean(r["Firmenkunde"]))
					r["Anrede"] =System.Convert.ToString(r["Anrede"])+ System.Convert.ToString(r["Name1"]) + "\r\n";
				else
					r["Anrede"] =System.Convert.ToString(r["Anrede"])+ System.Convert.ToString(r["Vorname"]) + " " + System.Convert.ToString(r["Name1"]) + "\r\n";


			}

			if ("" != System.Convert.ToString(r["Name2"]))
			{
				r["Anrede"] =System.Convert.ToString(r["Anrede"]) + System.Convert.ToString(r["Name2"]) + "\r\n";
			}

			if ("" != System.Convert.ToString(r["Ansprechpartner"]))
			{
				r["Anrede"] =System.Convert.ToString(r["Anrede"]) + az + System.Convert.ToString(r["Ansprechpartner"]) + "\r\n";
			}

			if ("" != System.Convert.ToString(r["Strasse"]))
			{
				r["Anrede"] =System.Convert.ToString(r["Anrede"]) + System.Convert.ToString(r["Strasse"]) + "\r\n";
			}

			if (!("" == System.Convert.ToString(r["Ort"])))
			{
				r["Anrede"] =System.Convert.ToString(r["Anrede"])
					+System.Convert.ToString(r["Plz"]) + " " + System.Convert.ToString(r["Ort"]) + "\r\n";
			}

			if (!("Österreich" == System.Convert.ToString(r["Land"])))
			{
				r["Anrede"] =System.Convert.ToString(r["Anrede"]) + System.Convert.ToString(r["Land"]) + "\r\n";
			}
			this.b = System.Convert.ToString(r["Liefer"]);

			reportViewer.SetDisplayMode(DisplayMode.PrintLayout);
			Seitenansicht(99);

			this.reportViewer.ResumeLayout();



			DataTable k5 = TeldaTec.Logik.DBAccess.KundenSelectById(Convert.ToInt64(brec.Rows[0]["KundenId"]), (int)((int)(short)this.reporttyp));

			// ansprechpartner is not assigned in this method, so this branch depends on the value
			// left by an earlier call on this Viewer. The contact lookup uses 5 here.
			if (ansprechpartner != "")
			{
				k5 = TeldaTec.Logik.DBAccess.AnsprechpartnerSelectByIdA(id, 5);
			}
			else
			{


				k5 = TeldaTec.Logik.DBAccess.KundenSelectById(Convert.ToInt64(brec.Rows[0]["KundenId"]), (int)((int)(short)this.reporttyp));

			}


			if (k5 != null && k5.Rows.Count == 1)
			{
				mail1An = k5.Rows[0]["Email1"].ToString();
				this.a = System.Convert.ToString(k5.Rows[0]["Vorname"]) + " " + System.Convert.ToString(k5.Rows[0]["Name1"]) + " " + System.Convert.ToString(k5.Rows[0]["Strasse"]) + " " + System.Convert.ToString(k5.Rows[0]["Plz"]) + " " + System.Convert.ToString(k5.Rows[0]["Ort"]) + " " + System.Convert.ToString(k5.Rows[0]["Telefon1"]) + " " + System.Convert.ToString(k5.Rows[0]["Telefon2"]) + " " + System.Convert.ToString(k5.Rows[0]["Telefon3"]);
			}

			reportViewer.SetDisplayMode(DisplayMode.PrintLayout);
			Seitenansicht(99);

			this.reportViewer.ResumeLayout();





			LocalReport rptToPrint = reportViewer.LocalReport;
			Export(rptToPrint, 8.27f, 11.69f, 0.39f, 0.39f, 0.39f, 0.29f);



			this.Print(false, true);




			m_currentPageIndex = 0;

			foreach (Stream stream in m_streams)
			{
				stream.Close();
			}

			// The credit note is passed to Gutschriftsperren after printing, and the log row uses
			// art 5.
			TeldaTec.Logik.DBAccess.Gutschriftsperren(Int64.Parse(id.ToString()));

			PrinterSettings aa = new PrinterSettings();


			String data =
				" Insert into EmailSp (Datum,Export,ArtId,Login,Pc,Druckart,art) values ('" +
				DateTime.Now + "','" +
				(this.dlgPrint.PrinterSettings.PrinterName + "").Replace("'", "''") + "'," +
				id + ",'" +
				(TeldaTec.Win.Properties.Settings.Default.admin + "").Replace("'", "''") + "','" +
				System.Windows.Forms.SystemInformation.ComputerName.ToString() + "','Drucken Monat',5)";

			TeldaTec.Logik.DBAccess.StatusSp(data);

			//Datum drucken

			SpDruckDatum(id, "D");
			//speichern 
			string msg;
			// SpDruckDatum records the print date with "D" first. OpenRechnungenbuch(id, false, 2)
			// then runs only when the Buchhaltung_sofort setting loads as "1".
			if (TeldaTec.Logik.Einstellungen.Instance.Laden("Buchhaltung_sofort", out msg))
				if (msg == "1")
					OpenRechnungenbuch(id, false, 2);
		}
	}

}
