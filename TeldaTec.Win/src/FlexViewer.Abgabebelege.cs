/*
 * Builds reports with the C1 report engine from named layouts in a report definition file under
 * the temp folder chosen by the rvs setting. Each method binds the layout to SQL data and, for the
 * receipt methods, to signature images, then prints it or shows it in the preview control _ppv.
 * The two receipt methods choose the layout from two flags returned by DBAccess.AAARechnung.
 * Signatures come either from the database, written out to png files, or from local capture files
 * that are stored back to the database. Every method shares c1Report1, so each one loads its
 * layout before it sets data sources or looks up fields.
 */
using System;
using System.Data.SqlClient;
using System.Windows.Forms;
using System.IO;
using System.Data;
using C1.Win.FlexViewer;
using C1.Win.FlexReport;
using C1.C1Report;
using C1.Win.C1Document;
using TeldaTec.Logik;
using System.Linq;

namespace TeldaTec.Win
{
	public partial class FlexViewer : WeifenLuo.WinFormsUI.Docking.DockContent
	{
		/// <summary>
		/// Reads two flags for the order id and picks a layout. If the second flag is 0 it uses
		/// AAAAuf_abgabe. Otherwise the first flag chooses AAABeleg11_Auf (0) or AAABeleg_Auf, the
		/// latter with an item subreport. It then attaches signatures, either from the database
		/// when nach is true or from local files, and prints when m is true or previews otherwise.
		/// </summary>
		public void OpenRechnungenaaa(long id, bool m, string printer, string rart, int printers, bool nach)
		{
			// The result must have at least one row, and its first two columns must convert to
			// int, or the next lines throw.
			System.Data.DataTable dt = DBAccess.AAARechnung(id);

			long filter = Convert.ToInt32(dt.Rows[0][0]);
			long fil = Convert.ToInt32(dt.Rows[0][1]);
			string conn = Properties.Settings.Default.connd;
			string rep;
			string filen;
			if (fil == 0)
			{
				C1Report repo = new C1Report();
				C1Report repp = new C1Report();
				string repoa;
				repoa = @"c://Alrevan//Temp" + Properties.Settings.Default.rvs + @"//Tierarzt_Report.flxr";
				// Path.Combine returns its second argument when that argument is rooted, so the
				// loaded file is exactly repoa.
				this.c1Report1.Load(Path.Combine(@"c://Alrevan//Temp" + Properties.Settings.Default.rvs, repoa), "AAAAuf_abgabe");
				// The trailing 1 is the mode argument of the stored procedure; the other branches
				// pass 0.
				this.c1Report1.DataSource.RecordSource = @"RechnungenaaaSelectPrintById  (" + id + ",1)";
				string qu;
				qu = "SELECT r. [Auftragid]   ,r. [Menge]   ,[artikelnrr]    ,[Auftragidr], artikel.Text,au.CreateDate" +
							 "  FROM [dbo].[Artikel_Rueckname] r " +
							 " left outer join Artikel on  Artikel.id = artikelnrr " +
							 " left outer join [dbo].[AuftraegeDetails] au on au.Id = r.Auftragid  " +
							 " where Auftragidr = " + id;
			}
			else
			{
				C1Report reporu = new C1Report();
				C1Report reporup = new C1Report();
				if (filter == 0)
				{
					string repou;
					repou = @"c://Alrevan//Temp" + Properties.Settings.Default.rvs + @"//Tierarzt_Report.flxr";
					this.c1Report1.Load(Path.Combine(@"c://Alrevan//Temp" + Properties.Settings.Default.rvs, repou), "AAABeleg11_Auf");

					string us = "SELECT r. [Auftragid]   ,r. [Menge]   ,[artikelnrr]    ,[Auftragidr], artikel.Text,au.CreateDate" +
						"  FROM [dbo].[Artikel_Rueckname] r " +
						" left outer join Artikel on  Artikel.id = artikelnrr " +
						 " left outer join [dbo].[AuftraegeDetails] au on au.Id = r.Auftragid  " +
						 " where Auftragidr = " + id;
					// An exception thrown while assigning the record source is caught and ignored,
					// and the same source is assigned again after the inner branch.
					try
					{
						this.c1Report1.DataSource.RecordSource = @"RechnungenaaaSelectPrintById  (" + id + ",0)";
					}
					catch (Exception ee)
					{
					}

				}
				else
				{
					string r = @"c://Alrevan//Temp" + Properties.Settings.Default.rvs + @"//Tierarzt_Report.flxr";
					this.c1Report1.Load(r, "AAABeleg_Auf");

					string st;

					// Selects only the order's detail rows with abgabe = 1. Ohr is blanked for
					// nametier 'Handlungsplan'. When Ohr starts with '040', it becomes iso.KUR
					// plus nine characters from position 6; for '04012345678901' that is KUR
					// followed by '345678901'. A NULL gruppenb becomes a space and a NULL
					// Kontierung becomes 'Tage'.
					st = "SELECT  datum " +
						",[Menge]" +
						",re.ChargenNr" +
						"  ,re.[ArtikelId] " +
						",re.[Text] " +
						",[Einheit] " +
						",[WM]  " +
						",[WF] " +
						",[vdauer]  " +
						",[vfre] " +
						",[vort]   " +
						",re.[Abgabe] " +
						",[Art]   " +
						",[b] " +
						",re.[di]" +
						",re.[diagnose] " +

" ,case when nametier = 'Handlungsplan' then  '' else" +
" case when substring(Ohr,1,3) = '040'  then iso.KUR + SUBSTRING(Ohr, 6, 9) " +
" else ohr end end as Ohr " +
                        ", nametier" +
						",isnull(gruppenb,' ') as gruppenb " +
				  "   , cast(bio as integer) as bio,isnull(artikel.Kontierung, 'Tage') as kontier" +
						"  FROM [Auftraege] r" +
						" left outer join [AuftraegeDetails] re on  Auftragid = r.id  " +
						 " left outer join artikel on artikel.id = artikelnr  " +
						 " left outer join ISO on iso.ISO2 = substring(Ohr, 1, 3)   " +
						 " left outer join kunden k on r.kundenid = k.id    " +
						 " where r.id = " + id +
						 "   and re.abgabe = 1 ";

					// The cast requires the loaded layout to hold a subreport field named Field17.
					// The subreport keeps its own data source, so it needs its own connection
					// string.
					SubreportField Field17 = (SubreportField)this.c1Report1.Fields["Field17"];
					Field17.Subreport.DataSource.RecordSource = st;
					Field17.Subreport.DataSource.ConnectionString = conn;
				}

				this.c1Report1.DataSource.RecordSource = @"RechnungenaaaSelectPrintById  (" + id + ",0)";
			}

			// Applies to whichever layout the branches above loaded.
			this.c1Report1.DataSource.ConnectionString = conn;
			string pa;
			// Bitmap path derived from the VetNr setting. In the capture branch below it is
			// overwritten with the capture file path.
			pa = Path.Combine(@"c://Alrevan//", Properties.Settings.Default.VetNr.ToString() + "ad.Bmp");

			// With nach true, stored images of kinds 3 and 4 are written to Unterschrift1.png and
			// Unterschriftl1.png and bound to the tierunter and lwunter fields. The old file is
			// deleted before the new one is written.
			if (nach)
			{
				System.IO.File.Delete(Path.Combine(@"c://Alrevan//Temp" + Properties.Settings.Default.rvs, "Unterschrift1.png"));
				var Img = DBAccess.auftragimagesave(id, 3);
				SaveData(Path.Combine(@"c://Alrevan//Temp" + Properties.Settings.Default.rvs, "Unterschrift1.png"), Img);
				string pi;
				pi = Path.Combine(@"c://Alrevan//Temp" + Properties.Settings.Default.rvs, "Unterschrift1.png");

				ImageField pic4 = (ImageField)this.c1Report1.Fields["tierunter"];

				pic4.Picture = pi;
				var Img1 = DBAccess.auftragimagesave(id, 4);
				SaveData(Path.Combine(@"c://Alrevan//Temp" + Properties.Settings.Default.rvs, "Unterschriftl1.png"), Img1);
				string py;
				py = Path.Combine(@"c://Alrevan//Temp" + Properties.Settings.Default.rvs, "Unterschriftl1.png");
				ImageField pic5 = (ImageField)this.c1Report1.Fields["lwunter"];

				pic5.Picture = py;
			}
			else
			{
				// Otherwise a local Unterschrift.png, if present, is bound to tierunter and its
				// bytes are stored for the order as image kind 2.
				string pi;
				pi = Path.Combine(@"c://Alrevan//Temp" + Properties.Settings.Default.rvs, "Unterschrift.png");
				if (System.IO.File.Exists(pi))
				{
					ImageField pic4 = (ImageField)this.c1Report1.Fields["tierunter"];
					pic4.Picture = pi;
					System.IO.FileInfo file = new System.IO.FileInfo(@pi);
					long numBytes = file.Length;
					System.IO.FileStream stream = new System.IO.FileStream(@pi, System.IO.FileMode.Open, System.IO.FileAccess.Read);
					System.IO.BinaryReader br = new System.IO.BinaryReader(stream);
					// The cast to int assumes the file is smaller than 2 GB. Closing the reader
					// also closes the underlying stream.
					byte[] dataasbyte = br.ReadBytes((int)numBytes);
					br.Close();
					DBAccess.auftragimagea(id, dataasbyte, 2);
				}

                string anummer;
				// Yields a receipt number of the form SachbearbeiterId/anummer, for example 5 and
				// 120 give "5/120".
				anummer = DBAccess.Exeecutescal(" Select cast(SachbearbeiterId as nvarchar)+'/'+cast(anummer as nvarchar) as Belegnr from auftrege where id =" + id.ToString());
				bool LWUnterschrift = false;
				bool geschok = false;
				// geschok stays false when the LWUnterschrift setting cannot be loaded.
				if (Einstellungen.Instance.Laden("LWUnterschrift", out LWUnterschrift)) geschok = LWUnterschrift;
				if (geschok)
				{
					System.Diagnostics.ProcessStartInfo start;
					// The capture program is expected next to the application executable.
					start = new System.Diagnostics.ProcessStartInfo(System.IO.Path.GetDirectoryName(Application.ExecutablePath) + "\\STPadCapt.EXE");

					// Deleting the previous capture first means a file found afterwards was
					// written by this run. WaitForExit blocks the UI thread until the capture
					// program closes.
					System.IO.File.Delete(Path.Combine(Path.GetTempPath(), "UnterschriftLW.png"));
					System.Diagnostics.Process.Start(start).WaitForExit();
					pa = Path.Combine(Path.GetTempPath(), "UnterschriftLW.png");
					ImageField pic5 = (ImageField)this.c1Report1.Fields["lwunter"];

                    // The field is bound even if no file was produced. Only the database save, as
                    // image kind 1, depends on the file existing.
                    pic5.Picture = pa;
					if (System.IO.File.Exists(pa))
					{
						System.IO.FileInfo file = new System.IO.FileInfo(@pa);
						long numBytes = file.Length;
						System.IO.FileStream stream = new System.IO.FileStream(@pa, System.IO.FileMode.Open, System.IO.FileAccess.Read);
						System.IO.BinaryReader br = new System.IO.BinaryReader(stream);
						byte[] dataasbyte = br.ReadBytes((int)numBytes);
						br.Close();
						DBAccess.auftragimagea(id, dataasbyte, 1);
                    }
				}

				// Binds tierunter to Unterschrift.png whether or not the file exists. Any
				// exception from the field lookup is caught and ignored.
				try
				{
					string pl;
					pl = Path.Combine(@"c://Alrevan//Temp" + Properties.Settings.Default.rvs, "Unterschrift.png");
					ImageField pic3 = (ImageField)this.c1Report1.Fields["tierunter"];

					pic3.Picture = pl;
				}
				catch (Exception ee)
				{

				}
			}

			// A new PrintDocument reports the system default printer, so m true sends the report
			// straight to that printer. Otherwise the report is handed to the preview control.
			if (m)
			{
				System.Drawing.Printing.PrintDocument p = new System.Drawing.Printing.PrintDocument();
				string pname = p.PrinterSettings.PrinterName;
				C1PrintOptions opt = new C1PrintOptions();
				opt.PrinterSettings = new System.Drawing.Printing.PrinterSettings();
				opt.PageSettings = new System.Drawing.Printing.PageSettings();
				// set the printer name...
				opt.PrinterSettings.PrinterName = pname;
				this.c1Report1.Print(opt);
			}
			else
			{
				this._ppv.DocumentSource = this.c1Report1;
			}


		}
		/// <summary>
		/// Loads the Zustimmungserklärung layout for one customer number. Company name, street,
		/// postcode and town come from Einstellungen rows by key. Single quotes in the number are
		/// doubled and null is treated as an empty string. It uses connString rather than the connd
		/// setting and always shows a preview.
		/// </summary>
		public void OpenBetriebzust(string Kundennummer)
		{
			string name1;
			string Vorname ="";
			string name2= "";

			string repor = @"c://Alrevan//Temp" + Properties.Settings.Default.rvs + @"//Tierarzt_Report.flxr";
			this.c1Report1.Load(Path.Combine(@"c://Alrevan//Temp" + Properties.Settings.Default.rvs, "Tierarzt_Report.flxr"), "Zustimmungserklärung");

			this.c1Report1.DataSource.RecordSource = "  select name1,vorname,strasse,plz,ort,kundennummer" +
												 " ,   (select valuestring from Einstellungen where Schluessel ='Firmenname')as Fname" +
												 ",   (select valuestring from Einstellungen where Schluessel ='Firmenanschrift')as Fstr" +
												 ",  (select valuestring from Einstellungen where Schluessel ='Firmenplz')as Fplz" +
												 ",   (select valuestring from Einstellungen where Schluessel ='Firmenort')as FOrt" +
												 " from Kunden where kundennummer =  '" + (Kundennummer ?? "").Replace("'", "''") + "'";

			this.c1Report1.DataSource.ConnectionString = this.connString;
			this._ppv.DocumentSource = this.c1Report1;
		}
		/// <summary>
		/// Builds the Monatsbericht_tierarzt_s report for a date range and the user id in the Sa
		/// setting, with two subreports of summed item quantities.
		/// </summary>
		public void OpenTages_bezahlt(DateTime von, bool m, DateTime bis, int monat, int a)
		{
			// Lets pending window messages run before the report is built.
			System.Windows.Forms.Application.DoEvents();
			
			int ss = 0;
			
			
			// The start keeps von's time of day. The end is bis's date with 23:59 appended, so
			// rows up to 23:59 on the last day are included. Both strings use the current
			// culture's date format.
			string s1 = von.ToString();
			
			string s2 = bis.ToShortDateString() + " 23:59";
			
			string rnbar = "";
			
			string fg = "0";
			string divscol = "";
			
			// fg keeps "0" unless the StandardEa setting loads.
			if (Einstellungen.Instance.Laden("StandardEa", out divscol)) fg = divscol;
			string fl;
			fl = @"c://Alrevan//Temp" + Properties.Settings.Default.rvs + @"//Tierarzt_Report.flxr";

			this.c1Report1.DataSource.ConnectionString = this.connString;

			this.c1Report1.Load(fl, "Monatsbericht_tierarzt_s");

			this.c1Report1.DataSource.ConnectionString = this.connString;
			// Calls Kassa_Ausdruck_tier with a, the two date strings, the Sa user id and a fixed
			// 2.
			this.c1Report1.DataSource.RecordSource = "  [dbo].[Kassa_Ausdruck_tier] (" + a + ", '" + s1 + "', '" + s2 + "'," + Properties.Settings.Default.Sa + ",2)";

			this.c1Report1.DataSource.ConnectionString = this.connString;
			// Field42 sums quantities per article text for orders with besamung NULL and STLager
			// 43 in the range; Field7 does the same for besamung = 1. Both are limited to the Sa
			// user and ordered by text.
			SubreportField Field42 = (SubreportField)this.c1Report1.Fields["Field42"];
			Field42.Subreport.DataSource.RecordSource = "SELECT re.text,suM(menge) as Menge " +
					 " FROM [dbo].[Auftraege] a " +
					 " left outer join[dbo].[AuftraegeDetails] re on AuftragId = a.id " +
					 " left outer join artikel ar on ar.id = re.artikelnr " +
					 "  where besamung is null and STLager = 43 and datum between '" + s1 + "' and  '" + s2 + "'" +
					 " and SachbearbeiterId = " + Properties.Settings.Default.Sa + "" +
					 " group by  re.text,re.artikelnr order by re.text";

			Field42.Subreport.DataSource.ConnectionString = this.connString;

			SubreportField Field7 = (SubreportField)this.c1Report1.Fields["Field7"];
			Field7.Subreport.DataSource.RecordSource = "SELECT re.text,suM(menge) as Menge " +
							" FROM [dbo].[Auftraege] a " +
							" left outer join[dbo].[AuftraegeDetails] re on AuftragId = a.id " +
							" left outer join artikel ar on ar.id = re.artikelnr " +
							"  where besamung = 1  and datum between'" + s1 + "' and  '" + s2 + "' " +
							" and SachbearbeiterId = " + Properties.Settings.Default.Sa + "" +
							" group by  re.text,re.artikelnr order by re.text";
			Field7.Subreport.DataSource.ConnectionString = this.connString;
			this.c1Report1.DataSource.ConnectionString = this.connString;
			if (m)
			{
				System.Drawing.Printing.PrintDocument p = new System.Drawing.Printing.PrintDocument();
				
				string pname = p.PrinterSettings.PrinterName;
				
				C1PrintOptions opt = new C1PrintOptions();
				opt.PrinterSettings = new System.Drawing.Printing.PrinterSettings();
				opt.PageSettings = new System.Drawing.Printing.PageSettings();
				// set the printer name...
				opt.PrinterSettings.PrinterName = pname;
				this.c1Report1.Print(opt);
			}
			else
			{
				this._ppv.DocumentSource = this.c1Report1;
			}
		}

		/// <summary>
		/// Follows the same flow as OpenRechnungenaaa. The differences are that the first two
		/// layouts come from Fibu_Report.xml, the filter 0 layout is AAABeleg1_Auf, and the VetNr
		/// bitmap is bound to Field1.
		/// </summary>
		public void OpenRechnungenaaa1(long id, bool m, string printer, string rart, int printers, bool nach)
		{
			System.Data.DataTable dt = DBAccess.AAARechnung(id);

			long filter = Convert.ToInt32(dt.Rows[0][0]);
			long fil = Convert.ToInt32(dt.Rows[0][1]);
			string conn = Properties.Settings.Default.connd;
			string pl;
			ImageField pic3;
			string pi;
			string rep;
			string filen;
			if (fil == 0)
			{
				C1Report repo = new C1Report();
				C1Report repp = new C1Report();
				string repoa;
				repoa = @"c://Alrevan//Temp" + Properties.Settings.Default.rvs + @"//Fibu_Report.xml";
                // Path.Combine returns repoa unchanged because repoa is already rooted.
                this.c1Report1.Load(Path.Combine(@"c://Alrevan//Temp" + Properties.Settings.Default.rvs, repoa), "AAAAuf_abgabe");
				this.c1Report1.DataSource.RecordSource = @"RechnungenaaaSelectPrintById  (" + id + ",1)";
				string qu;
				qu = "SELECT r. [Auftragid]   ,r. [Menge]   ,[artikelnrr]    ,[Auftragidr], artikel.Text,au.CreateDate" +
							 "  FROM [dbo].[Artikel_Rueckname] r " +
							 " left outer join Artikel on  Artikel.id = artikelnrr " +
							 " left outer join [dbo].[AuftraegeDetails] au on au.Id = r.Auftragid  " +
							 " where Auftragidr = " + id;
			}
			else
			{
				C1Report reporu = new C1Report();
				C1Report reporup = new C1Report();
				if (filter == 0)
				{
					string repou;
					repou = @"c://Alrevan//Temp" + Properties.Settings.Default.rvs + @"//Fibu_Report.xml";
					this.c1Report1.Load(Path.Combine(@"c://Alrevan//Temp" + Properties.Settings.Default.rvs, repou), "AAABeleg1_Auf");

					string us = "SELECT r. [Auftragid]   ,r. [Menge]   ,[artikelnrr]    ,[Auftragidr], artikel.Text,au.CreateDate" +
						"  FROM [dbo].[Artikel_Rueckname] r " +
						" left outer join Artikel on  Artikel.id = artikelnrr " +
						 " left outer join [dbo].[AuftraegeDetails] au on au.Id = r.Auftragid  " +
						 " where Auftragidr = " + id;
					try
					{
						this.c1Report1.DataSource.RecordSource = @"RechnungenaaaSelectPrintById  (" + id + ",0)";
					}
					catch (Exception ee)
					{
					}

				}
				else
				{
					string r = @"c://Alrevan//Temp" + Properties.Settings.Default.rvs + @"//Tierarzt_Report.flxr";
					// This layout still comes from Tierarzt_Report.flxr, not from the xml
					// definition used by the other two branches.
					this.c1Report1.Load(r, "AAABeleg_Auf");

					string st;

					st = "SELECT  datum " +
						",[Menge]" +
						",re.ChargenNr" +
						"  ,re.[ArtikelId] " +
						",re.[Text] " +
						",[Einheit] " +
						",[WM]  " +
						",[WF] " +
						",[vdauer]  " +
						",[vfre] " +
						",[vort]   " +
						",re.[Abgabe] " +
						",[Art]   " +
						",[b] " +
						",re.[di]" +
						",re.[diagnose] " +

" ,case when nametier = 'Handlungsplan' then  '' else" +
" case when substring(Ohr,1,3) = '040'  then iso.KUR + SUBSTRING(Ohr, 6, 9) " +
" else ohr end end as Ohr " +
                        ", nametier" +
						",isnull(gruppenb,' ') as gruppenb " +
				  "   , cast(bio as integer) as bio,isnull(artikel.Kontierung, 'Tage') as kontier" +
						"  FROM [Auftraege] r" +
						" left outer join [AuftraegeDetails] re on  Auftragid = r.id  " +
						 " left outer join artikel on artikel.id = artikelnr  " +
						 " left outer join ISO on iso.ISO2 = substring(Ohr, 1, 3)   " +
						 " left outer join kunden k on r.kundenid = k.id    " +
						 " where r.id = " + id +
						 "   and re.abgabe = 1 ";

					SubreportField Field17 = (SubreportField)this.c1Report1.Fields["Field17"];
					Field17.Subreport.DataSource.RecordSource = st;
					Field17.Subreport.DataSource.ConnectionString = conn;
				}

				this.c1Report1.DataSource.RecordSource = @"RechnungenaaaSelectPrintById  (" + id + ",0)";
			}

			this.c1Report1.DataSource.ConnectionString = conn;
			string pa;
			pa = Path.Combine(@"c://Alrevan//", Properties.Settings.Default.VetNr.ToString() + "ad.Bmp");

			// The lookup needs a Field1 image field in every layout this method can load. pa here
			// is still the VetNr bitmap path.
			ImageField pic1 = (ImageField)this.c1Report1.Fields["Field1"];
			pic1.Picture = pa;

			if (nach)
			{
				System.IO.File.Delete(Path.Combine(@"c://Alrevan//Temp" + Properties.Settings.Default.rvs, "Unterschrift1.png"));
				var Img = DBAccess.auftragimagesave(id, 3);
				SaveData(Path.Combine(@"c://Alrevan//Temp" + Properties.Settings.Default.rvs, "Unterschrift1.png"), Img);
				string pil;
				pil = Path.Combine(@"c://Alrevan//Temp" + Properties.Settings.Default.rvs, "Unterschrift1.png");

				ImageField pic4 = (ImageField)this.c1Report1.Fields["tierunter"];

				pic4.Picture = pil;
				var Img1 = DBAccess.auftragimagesave(id, 4);
				SaveData(Path.Combine(@"c://Alrevan//Temp" + Properties.Settings.Default.rvs, "Unterschriftl1.png"), Img1);
				string pyl;
				pyl = Path.Combine(@"c://Alrevan//Temp" + Properties.Settings.Default.rvs, "Unterschriftl1.png");
				ImageField pic5 = (ImageField)this.c1Report1.Fields["lwunter"];

				pic5.Picture = pyl;
			}
			else
			{
				string pio;
				pio = Path.Combine(@"c://Alrevan//Temp" + Properties.Settings.Default.rvs, "Unterschrift.png");
				if (System.IO.File.Exists(pio))
				{
					ImageField pic4r = (ImageField)this.c1Report1.Fields["tierunter"];
					pic4r.Picture = pio;
					System.IO.FileInfo file = new System.IO.FileInfo(@pio);
					long numBytes = file.Length;
					System.IO.FileStream stream = new System.IO.FileStream(@pio, System.IO.FileMode.Open, System.IO.FileAccess.Read);
					System.IO.BinaryReader br = new System.IO.BinaryReader(stream);
					byte[] dataasbyte = br.ReadBytes((int)numBytes);
					br.Close();
					DBAccess.auftragimagea(id, dataasbyte, 2);
				}

                string anummer;
				// Same receipt number query as in OpenRechnungenaaa.
				anummer = DBAccess.Exeecutescal(" Select cast(SachbearbeiterId as nvarchar)+'/'+cast(anummer as nvarchar) as Belegnr from auftrege where id =" + id.ToString());
				bool LWUnterschrift = false;
				bool geschok = false;
				if (Einstellungen.Instance.Laden("LWUnterschrift", out LWUnterschrift)) geschok = LWUnterschrift;
				if (geschok)
				{
					System.Diagnostics.ProcessStartInfo start;
					start = new System.Diagnostics.ProcessStartInfo(System.IO.Path.GetDirectoryName(Application.ExecutablePath) + "\\STPadCapt.EXE");

					System.IO.File.Delete(Path.Combine(Path.GetTempPath(), "UnterschriftLW.png"));
					// Waits for the capture program before checking for its output file.
					System.Diagnostics.Process.Start(start).WaitForExit();
					pa = Path.Combine(Path.GetTempPath(), "UnterschriftLW.png");
					ImageField pic5 = (ImageField)this.c1Report1.Fields["lwunter"];

                    pic5.Picture = pa;
					if (System.IO.File.Exists(pa))
					{
						System.IO.FileInfo file = new System.IO.FileInfo(@pa);
						long numBytes = file.Length;
						System.IO.FileStream stream = new System.IO.FileStream(@pa, System.IO.FileMode.Open, System.IO.FileAccess.Read);
						System.IO.BinaryReader br = new System.IO.BinaryReader(stream);
						byte[] dataasbyte = br.ReadBytes((int)numBytes);
						br.Close();
						DBAccess.auftragimagea(id, dataasbyte, 1);
						}
				}


				try
				{
					pl = Path.Combine(@"c://Alrevan//Temp" + Properties.Settings.Default.rvs, "Unterschrift.png");
					pic3 = (ImageField)this.c1Report1.Fields["tierunter"];

					pic3.Picture = pl;
				}
				catch (Exception ee)
				{

				}
			}

			if (m)
			{
				System.Drawing.Printing.PrintDocument p = new System.Drawing.Printing.PrintDocument();
				string pname = p.PrinterSettings.PrinterName;
				C1PrintOptions opt = new C1PrintOptions();
				opt.PrinterSettings = new System.Drawing.Printing.PrinterSettings();
				opt.PageSettings = new System.Drawing.Printing.PageSettings();
				// set the printer name...
				opt.PrinterSettings.PrinterName = pname;
				this.c1Report1.Print(opt);
			}
			else
			{
				this._ppv.DocumentSource = this.c1Report1;
			}


		}
		/// <summary>
		/// Returns a query for a customer's street, postcode, town and a combined name for the
		/// given id. Under SQL Server's default setting, a NULL name1 or Vorname makes the combined
		/// name NULL.
		/// </summary>
		private string SqlText(long nr)
		{
			return " SELECT  Strasse,Plz,ort " +
				",name1 + ' ' + Vorname as name  " +
				" from kunden where id = " + nr;
		}
	}
}
