/*
 * Builds the invoice reports for one invoice with C1 FlexReport, then either prints them or shows
 * them in the viewer's preview control. Each Open method stores its id in Id and, for a cash
 * register, may sign the receipt and save a QR image. It then prepares report definitions from a
 * .flxr file in a temp folder whose name comes from the rvs setting, binds background and
 * signature images, and passes c1Report1 to the printer or to _ppv. Files in that folder carry
 * data between steps, so qr.bmp and the signature PNGs are written before image fields point at
 * them. A combined definition file is written and closed before c1Report1 loads from it. The other
 * members save bytes to files, convert and resize images, handle shortcut keys and fill
 * placeholders in text templates.
 */
using C1.Win.FlexReport;
using C1.Win.C1Document;


using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Windows.Forms;

using System.IO;

using System.Data;
using System.Data.SqlTypes;
using System.Drawing;
using System.Drawing.Printing;

using System.Data.SqlClient;
using System.Xml;

using ZXing;
namespace TeldaTec.Win
{
    public partial class FlexViewer : WeifenLuo.WinFormsUI.Docking.DockContent
    {

        /// <summary>
        /// Prints or previews the invoice for id. When m is true the report goes to the default
        /// printer. When printer is "1", both signatures are read from the database for idd instead
        /// of being captured, and idd also selects the return rows. The layout depends on whether
        /// the invoice has detail rows with abgabe = 0.
        /// </summary>
        public void OpenRechnungena(long id, bool m,int st, string printer,long idd)
        {
            string c1 ;
            string d;
            string e;
            double MwSt = 0;
            double Netto = 0;
            double Brutto = 0;
            // c1r only copies definitions from the source file into the combined file and re-saves
            // them there. c1Report1 is what is shown or printed.
            C1.C1Report.C1Report c1r = new C1.C1Report.C1Report();
            C1.C1Report.C1Report c1r1 = new C1.C1Report.C1Report();
            Id = id;

            // This blank 10x10 bitmap is what qr.bmp holds when no signature or QR code is
            // produced, so Field778 always finds a file.
            Bitmap bmp = new Bitmap(10,10);
            string imgLocation = @"c://Alrevan//Temp" + Properties.Settings.Default.rvs + "//qr.bmp";
            bool Registrierkasse = false;
            bool IsRegistrierkasse = false;
            if (Logik.Einstellungen.Instance.Laden("Registrierkasse", out Registrierkasse))
                IsRegistrierkasse = Registrierkasse;


            // Returns "1" only when the payment condition's ArtId is 1, 4 or 5 and the invoice id
            // is at least the highest Rechnungid booked with Zahlungsart 'Startbeleg'. The result
            // is compared as a string below.
            string IsRegistrierkasse1 = Logik.DBAccess.SQLExstring("  select case when  (ArtId = 1   or ArtId = 4 or ArtId = 5 )   and Rechnungen.Id >= ( select MAX(Rechnungid) from Bezahlt  where Zahlungsart='Startbeleg') then 1 else 0 end  from   Rechnungen   left outer join  Zahlungsbedingungen z  on   z.Id = ZahlungsbedingungId    left outer join Bezahlt b on b.rechnungid = Rechnungen .id  where   Rechnungen.id = " + Id);


            // The first row of this result feeds the tax totals and also the receipt data, so the
            // query must return at least one row.
            DataTable t1 = Logik.DBAccess.Abfragetable("[dbo].[kassa_AuswertungDEB]" + Id);

            {
                // Worked example with mwstb20 = 120, mwstb10 = 110, mwstb13 = 113 and mwstb00 =
                // 50: MwSt is the plain sum, 393.
                MwSt = Convert.ToDouble(t1.Rows[0]["mwstb20"]) + Convert.ToDouble(t1.Rows[0]["mwstb10"]) + Convert.ToDouble(t1.Rows[0]["mwstb13"]) + Convert.ToDouble(t1.Rows[0]["mwstb00"]);

                // With the same figures: 120/6 + 110/11 + 113/1.13*0.13 = 20 + 10 + 13 = 43. This
                // is the part of each amount that lies above its value divided by 1.2, 1.1 or
                // 1.13, and mwstb00 adds nothing.
                Brutto = Convert.ToDouble(t1.Rows[0]["mwstb20"]) / 6 + Convert.ToDouble(t1.Rows[0]["mwstb10"]) / 11 + Convert.ToDouble(t1.Rows[0]["mwstb13"]) / 1.13 * 0.13;

                // With the same figures: 120/1.2 + 110/1.1 + 113/1.13 + 50 = 100 + 100 + 100 + 50
                // = 350. Each amount is divided back by its rate, and mwstb00 is taken in full.
                Netto = Convert.ToDouble(t1.Rows[0]["mwstb20"]) / 1.2 + Convert.ToDouble(t1.Rows[0]["mwstb10"]) / 1.1 + Convert.ToDouble(t1.Rows[0]["mwstb13"]) / 1.13 + Convert.ToDouble(t1.Rows[0]["mwstb00"]);

            }


            // The stored Registrierkasse setting and the per-invoice query must both agree.
            // Otherwise qr.bmp keeps the blank bitmap.
            if (IsRegistrierkasse == true && IsRegistrierkasse1 == "1")
            {
                string bn = t1.Rows[0]["belegnr"].ToString();
                string d12 = "";

                // Overwrites any qr.bmp left from an earlier invoice with the blank image before
                // signing starts.
                bmp.Save(imgLocation);
                // The signing path runs only when Aufbereitet is empty. It sets the invoice to
                // status 5, writes the receipt number and the Sa setting as kassaid into the
                // Bezahlt rows, and lets Beleg.Signieren produce the image. A stored value is
                // instead turned into a 150x150 QR code, except a single space, which leaves the
                // blank image.
                if (Convert.ToString(t1.Rows[0]["Aufbereitet"]) == "")
                {
                    Logik.DBAccess.StatusSp("Update Rechnungen set statusid = 5 where id =" + Id);
                    Logik.DBAccess.StatusSp("Update bezahlt set belegnr =" + bn + ", kassaid =" + Properties.Settings.Default.Sa + " where Rechnungid =" + Id);
                    // The receipt number is passed as rnummer + "/" + belegnr, so rnummer 815 and
                    // belegnr 12 give "815/12".
                    Beleg be = new Beleg(Convert.ToDouble(t1.Rows[0]["mwstb20"]), Convert.ToDouble(t1.Rows[0]["mwstb10"]),
                    Convert.ToDouble(t1.Rows[0]["mwstb13"]), Convert.ToDouble(t1.Rows[0]["mwstb00"]), 0, Convert.ToString(t1.Rows[0]["rnummer"]) + "/" + bn, Convert.ToString(t1.Rows[0]["Datum"]), Convert.ToString(t1.Rows[0]["kid"]), Id,
                    Convert.ToString(t1.Rows[0]["hh"]), Convert.ToString(t1.Rows[0]["DEPid"]));
                    bmp = be.Signieren();
                }
                else
                    if (Convert.ToString(t1.Rows[0]["Aufbereitet"]) != " ")
                    bmp = GenerateQR(150, 150, Convert.ToString(t1.Rows[0]["Aufbereitet"]));

            }

            // Saved again after the branch, so the signed image, the QR image or the blank one
            // replaces the file the report reads.
            bmp.Save(imgLocation);


            // Counts the detail rows with abgabe = 0. The count comes back as text, so only the
            // exact string "0" selects the single-report layout.
            d = Logik.DBAccess.SQLExstring("SELECT  isnull(count(*),0) FROM [Rechnungen] r left outer join [RechnungenDetails] re on rechnungid = r.id   left outer join artikel on artikel.id = artikelnr where r.id = " + Id + "  and re.abgabe = 0 ");
            if (d == "0")
            {
                string Datenbank = "c://Alrevan//Temp" + Properties.Settings.Default.rvs + "//Tierarzt_Report.flxr";
                // With no such rows, "St_Rechnung 2" is loaded straight from the definition file.
                // Only its subreport Field79 is bound, to the return rows for idd.
                c1Report1.Load(Datenbank, "St_Rechnung 2");
                c1Report1.DataSource.RecordSource = "RechnungensammelSelectPrintByIde  (" + Id + ",1,0,1,1)";
                string ssqlRueck = "SELECT r. [Auftragid]   ,r. [Menge]   ,[artikelnrr]    ,[Auftragidr], artikel.Text,au.CreateDate" +
                "  FROM [dbo].[Artikel_Rueckname] r  left outer join Artikel on  Artikel.id = artikelnrr" +
                "  left outer join [dbo].[AuftraegeDetails] au on au.Id = r.Auftragid " +
                "  where Auftragidr = " + idd;
                SubreportField subRueck = (SubreportField)c1Report1.Fields["Field79"];
                subRueck.Subreport.DataSource.RecordSource = ssqlRueck;
                // The subreport needs its own connection string. The main report's connection
                // string is set after both branches.
                subRueck.Subreport.DataSource.ConnectionString = connString;
            }
            else
            {
                // Otherwise a combined definition file, Tierarzt_Report1.flxr, is built. Deleting
                // it first discards the file from an earlier call, and File.Delete does nothing if
                // the file is missing.
                e = "c://Alrevan//Temp" + Properties.Settings.Default.rvs + "//Tierarzt_Report1.flxr";
                File.Delete(e);
                c1 = "c://Alrevan//Temp" + Properties.Settings.Default.rvs + "//Tierarzt_Report.flxr";
                // "AAA" gets the detail rows with abgabe = 1. The query adds per-rate labels and
                // tax amounts, and counts a set only on the row whose SetId equals its own Id. Ohr
                // values starting with 040 are rewritten as the ISO table's KUR followed by nine
                // characters from position 6.
                c1r.Load(c1, "AAA");
                c1r.ReportName = "AAA";

                string ssql2 = "SELECT  datum ,[Menge],re.ChargenNr  ,re.[ArtikelId] ,re.[Text] ,[Einheit] ,[WM]  ,[WF] ,[vdauer]  ,[vfre] ,[vort]   ,re.[Abgabe] ,[Art] ,case when gruppenb <> '  ' then ''" +
" when substring(Ohr,1,3) ='040' then iso.KUR+SUBSTRING(Ohr,6,9)   else Ohr end as  Ohr  ,[b] ,re.[di],re.[diagnose]    ,[nametier]  ,case when substring(Ohr,1,3) ='040' then iso.KUR+SUBSTRING(Ohr,6,9)     else ohr end as  Ohr," +
" case when menge > 1 then gruppenb else '' end  gruppenb   ,[b] ,re.[di],re.[diagnose]    ,[nametier],re.[MwStSatz] ," +
"CASE WHEN re.SetId IS NULL AND    re.MwStSatz = 10 THEN 'MWST 10% ' WHEN NOT re.SetId IS NULL AND re.SetId = re.Id AND   re.MwStSatz = 10 THEN 'MWST 10% ' END AS mwst10," +
" CASE WHEN re.SetId IS NULL AND   re.MwStSatz = 12 THEN 'MWST 12% ' WHEN NOT re.SetId IS NULL AND re.SetId = re.Id AND   re.MwStSatz = 12 THEN 'MWST 12% ' END AS mwst12," +
" CASE WHEN re.SetId IS NULL AND    re.MwStSatz = 13 THEN 'MWST 13% ' WHEN NOT re.SetId IS NULL AND re.SetId = re.Id AND     re.MwStSatz = 13 THEN 'MWST 13% ' END AS mwst13," +
" CASE WHEN re.SetId IS NULL AND     re.MwStSatz = 20 THEN 'MWST 20% ' WHEN NOT re.SetId IS NULL AND re.SetId = re.Id AND     re.MwStSatz = 20 THEN 'MWST 20% ' END AS mwst20," +
" CASE WHEN re.SetId IS NULL AND      re.MwStSatz = 10 THEN (re.summe * 0.1) WHEN NOT re.SetId IS NULL AND     re.SetId = re.Id AND re.MwStSatz = 10 THEN (re.summe * 0.1) END AS mwstb10," +
"      CASE WHEN re.SetId IS NULL AND re.MwStSatz = 12 THEN (re.summe * 0.12)      WHEN NOT re.SetId IS NULL AND re.SetId = re.Id AND      re.MwStSatz = 12 THEN (re.summe * 0.12) END AS mwstb12,"+
" CASE WHEN re.SetId IS NULL AND      re.MwStSatz = 13 THEN (re.summe * 0.13) WHEN NOT re.SetId IS NULL AND " +
"     re.SetId = re.Id AND re.MwStSatz = 13 THEN (re.summe * 0.13) END AS mwstb13,     CASE WHEN re.SetId IS NULL AND re.MwStSatz = 20 THEN (re.summe * 0.2)" +
"    WHEN NOT re.SetId IS NULL AND re.SetId = re.Id AND     re.MwStSatz = 20 THEN (re.summe * 0.2) END AS mwstb20" +
",[Preis] ,[Summe] ,isnull(bio,0) as bio,artikel.Kontierung as kontier   FROM [Rechnungen] r left outer join [RechnungenDetails] re on Rechnungid = r.id   left outer join artikel on artikel.id = artikelnr " +
 " left outer join kunden k on k.id = r.kundenid  left outer join ISO on iso.ISO2 = substring(Ohr,1,3)   where r.id = " + Id + "  and re.abgabe = 1 ";
            c1r.DataSource.RecordSource = ssql2;
                c1r.DataSource.ConnectionString = connString;

                // Each c1r.Save appends one definition to this writer, so "AAA", "Rüchname" and
                // "St_Rechnung 1" end up under one Reports element. The element must be ended and
                // the writer closed before the file is loaded.
                XmlTextWriter writer = new XmlTextWriter(e, System.Text.Encoding.Unicode);
                writer.Formatting = Formatting.Indented;
                writer.Indentation = 2;
                writer.WriteStartDocument();
                writer.WriteStartElement("Reports");
                c1r.Save(writer);

                // "Rüchname" is bound to the Artikel_Rueckname rows whose Auftragidr equals idd,
                // the same query used for Field79 in the other layout.
                c1r.Load(c1, "Rüchname");
                c1r.ReportName = "Rüchname";
                ssql2 = "SELECT r. [Auftragid]   ,r. [Menge]   ,[artikelnrr]    ,[Auftragidr], artikel.Text,au.CreateDate" +
"  FROM [dbo].[Artikel_Rueckname] r  left outer join Artikel on  Artikel.id = artikelnrr" +
                "  left outer join [dbo].[AuftraegeDetails] au on au.Id = r.Auftragid " +
"  where Auftragidr = " + idd;

                c1r.DataSource.RecordSource = ssql2;
c1r.DataSource.ConnectionString = connString;
                c1r.Save(writer);



                // "St_Rechnung 1" is copied without changes. Its data source is set later on
                // c1Report1.
                c1r.Load(c1, "St_Rechnung 1");
                c1r.ReportName = "St_Rechnung 1";

                c1r.Save(writer);

                writer.WriteEndElement();
                writer.Close();






                // Because e is already a full path, Path.Combine returns e unchanged, so the
                // report is read from the combined file just written.
                c1Report1.Load(System.IO.Path.Combine("c://Alrevan//Temp" + Properties.Settings.Default.rvs, e), "St_Rechnung 1");
                c1Report1.DataSource.RecordSource = "RechnungensammelSelectPrintByIde  (" + Id + ",1,0,0,1)";
                TextField tf8 = (TextField)c1Report1.Fields["Field52"];
                tf8.Text = MwSt.ToString("C");
                TextField tf9 = (TextField)c1Report1.Fields["Field70"];
                tf9.Text = Netto.ToString("C");
                TextField tf10 = (TextField)c1Report1.Fields["Field68"];
                tf10.Text = Brutto.ToString("C");
            }
            // This applies to either layout. Field52, Field70 and Field68 show MwSt, Netto and
            // Brutto in the current culture's currency format.
            TextField tf1 = (TextField)c1Report1.Fields["Field52"];
            tf1.Text = MwSt.ToString("C");
            TextField tf2 = (TextField)c1Report1.Fields["Field70"];
            tf2.Text = Netto.ToString("C");
            TextField tf3 = (TextField)c1Report1.Fields["Field68"];
            tf3.Text = Brutto.ToString("C");

            c1Report1.DataSource.ConnectionString = connString;

            String x;
            // The settings StReportImagename and StReportFImagename name image files in the temp
            // folder for Field3 and Field4. When Laden returns false, the field keeps the image
            // from its definition.
            if (Logik.Einstellungen.Instance.Laden("StReportImagename", out x))
            {
                string name = Path.Combine("c://Alrevan//Temp" + Properties.Settings.Default.rvs, x);
                ImageField imgBackground = (ImageField)c1Report1.Fields["Field3"];
                imgBackground.Picture = name.ToString();
            }


            if (Logik.Einstellungen.Instance.Laden("StReportFImagename", out x))
            {
                string name = Path.Combine("c://Alrevan//Temp" + Properties.Settings.Default.rvs, x);
                ImageField imgBackground = (ImageField)c1Report1.Fields["Field4"];
                imgBackground.Picture = name.ToString();
            }

            // With printer "1", both signatures stored for idd (kinds 1 and 2) are written to
            // Unterschrift1.png and UnterschriftLW1.png and bound to Fieldunter1 and Fieldunter2.
            // If SaveData fails it deletes the file, so the field then points to a file that does
            // not exist.
            if (printer == "1")
            {
                byte[] tt = Logik.DBAccess.auftragimagesave((idd), 1);
                SaveData("c://Alrevan//Temp" + Properties.Settings.Default.rvs + "//Unterschrift1.png", tt);
                ImageField FieldSignatur = (ImageField)c1Report1.Fields["Fieldunter1"];
                FieldSignatur.Picture = Path.Combine("c://Alrevan//Temp" + Properties.Settings.Default.rvs, "Unterschrift1.png"); ;

                byte[] tt1 = Logik.DBAccess.auftragimagesave((idd), 2);
                SaveData("c://Alrevan//Temp" + Properties.Settings.Default.rvs + "//UnterschriftLW1.png", tt1);
                ImageField Fieldunter2 = (ImageField)c1Report1.Fields["Fieldunter2"];
                Fieldunter2.Picture = Path.Combine("c://Alrevan//Temp" + Properties.Settings.Default.rvs, "UnterschriftLW1.png");


            }
            else
            {
                // Otherwise, when the LWUnterschrift setting is on, a capture program next to the
                // executable is started and waited for. The picture it leaves in the user's temp
                // folder is shown and stored.
                bool LWUnterschrift = false;
                bool shPraxis = false;
                if (Logik.Einstellungen.Instance.Laden("LWUnterschrift", out LWUnterschrift))
                    shPraxis = LWUnterschrift;
                if (shPraxis == true)
                {
                    System.Diagnostics.ProcessStartInfo start = new System.Diagnostics.ProcessStartInfo(System.IO.Path.GetDirectoryName(System.Windows.Forms.Application.ExecutablePath) + "\\STPadCapt.EXE");
                    // The old capture file is deleted before the start, so a picture from an
                    // earlier run cannot be taken for the new one.
                    System.IO.File.Delete(Path.Combine(System.IO.Path.GetTempPath(), "UnterschriftLW.png"));
                    System.Diagnostics.Process proc = System.Diagnostics.Process.Start(start);
                    // Blocks the UI thread until the capture program exits.
                    proc.WaitForExit();


                    string name = Path.Combine(System.IO.Path.GetTempPath(), "UnterschriftLW.png");
                    // The field is bound even if no file appears. Only the database store is
                    // guarded by File.Exists.
                    ImageField imgBackground = (ImageField)c1Report1.Fields["Fieldunter2"];
                    imgBackground.Picture = name.ToString();

                    if (File.Exists(name))
                    {
                        System.IO.FileInfo fileinfo = new System.IO.FileInfo(name);
                        Int64 filesize = fileinfo.Length;
                        FileStream stream = new FileStream(name, FileMode.Open, FileAccess.Read);
                        BinaryReader reader = new BinaryReader(stream);
                        // The cast to int assumes the file is smaller than int.MaxValue bytes.
                        byte[] photo = reader.ReadBytes((int)filesize);
                        reader.Close();
                        Logik.DBAccess.auftragimagea(idd, photo, 1);

                    }
                }
                // A Unterschrift.png in the application's temp folder, when present, fills
                // Fieldunter1 and is stored for idd with kind 2.
                string nameA = Path.Combine("c://Alrevan//Temp" + Properties.Settings.Default.rvs, "Unterschrift.png");

                if (File.Exists(nameA))
                {

                    ImageField imgBackground = (ImageField)c1Report1.Fields["Fieldunter1"];
                    imgBackground.Picture = nameA.ToString();


                    System.IO.FileInfo fileinfo = new System.IO.FileInfo(nameA);
                    Int64 filesize = fileinfo.Length;
                    FileStream stream = new FileStream(nameA, FileMode.Open, FileAccess.Read);
                    BinaryReader reader = new BinaryReader(stream);
                    byte[] photo = reader.ReadBytes((int)filesize);
                    reader.Close();
                    Logik.DBAccess.auftragimagea(idd, photo, 2);
                }

            }

            // qr.bmp was written above on every path, so Field778 always has an image file to
            // show.
            string d22 = Path.Combine("c://Alrevan//Temp" + Properties.Settings.Default.rvs, "qr.bmp");
            ImageField FieldQRCode = (ImageField)c1Report1.Fields["Field778"];
            FieldQRCode.Picture = d22.ToString();



            // When m is true, the report prints straight to the default printer, whose name a new
            // PrintDocument reports. Otherwise the preview control shows the report.
            if (m == true)
            {
                PrintDocument pd = new PrintDocument();
                String ss = pd.PrinterSettings.PrinterName;
                C1PrintOptions oPrintOptions = new C1PrintOptions();
                oPrintOptions.PrinterSettings = new System.Drawing.Printing.PrinterSettings();
                oPrintOptions.PageSettings = new System.Drawing.Printing.PageSettings();
                oPrintOptions.PrinterSettings.PrinterName = ss;
                c1Report1.Print(oPrintOptions);
            }
            else
            {
                this._ppv.DocumentSource = c1Report1;
            }
        }

        /// <summary>
        /// Shows the "besamung" report for id in the preview. When nach is true it uses the kind 3
        /// signature stored for Id. Otherwise it shows a local Unterschrift.png, if present, and
        /// stores it with kind 2.
        /// </summary>
        public void OpenRechnungennurb(long id, bool m,int st, string printer, bool nach)
        {
            Id = id;
            // Lets pending window messages run before the report is loaded.
            System.Windows.Forms.Application.DoEvents();
            string Datenbank = "c://Alrevan//Temp" + Properties.Settings.Default.rvs + "//Tierarzt_Report.flxr";
            c1Report1.Load(Datenbank, "besamung");
            c1Report1.DataSource.RecordSource = " RechnungenbelegungSelectPrintById (" + Id + ") ";
           string uu = Path.Combine("c://Alrevan//Temp" + Properties.Settings.Default.rvs, "Unterschrift.png");


            if (nach)
            {
                byte[] tt = Logik.DBAccess.auftragimagesave((Id), 3);
                SaveData("c://Alrevan//Temp" + Properties.Settings.Default.rvs + "//Unterschrift1.png", tt);
                string name = Path.Combine("c://Alrevan//Temp" + Properties.Settings.Default.rvs, "Unterschrift1.png");

                ImageField imgBackground = (ImageField)c1Report1.Fields["Fieldunter1"];
                imgBackground.Picture = name.ToString();


            }
            else
            {
                if (File.Exists(uu))
                {


                    // Any error while binding, reading or storing the signature is swallowed, so
                    // the report still opens without it.
                    try
                    {
                        string name = Path.Combine("c://Alrevan//Temp" + Properties.Settings.Default.rvs, "Unterschrift.png");

                        ImageField imgBackground = (ImageField)c1Report1.Fields["Fieldunter1"];
                        imgBackground.Picture = name.ToString();


                        System.IO.FileInfo fileinfo = new System.IO.FileInfo(name);
                        Int64 filesize = fileinfo.Length;
                        FileStream stream = new FileStream(name, FileMode.Open, FileAccess.Read);
                        BinaryReader reader = new BinaryReader(stream);
                        byte[] photo = reader.ReadBytes((int)filesize);
                        reader.Close();
                        Logik.DBAccess.auftragimagea(Id, photo, 2);
                    }
                    catch (Exception)
                    {

                    }

                }
            }

            // daten takes the data source's Recordset as a DataTable. This happens before the
            // connection string below is set.
            daten = (DataTable)c1Report1.DataSource.Recordset;
            c1Report1.DataSource.ConnectionString = connString;
            this._ppv.DocumentSource = c1Report1;

            DataTable t1 = null;
        }


        /// <summary>
        /// Works like OpenRechnungena, but for the "besamung" layout and without tax totals. The
        /// combined file holds "besamung2" and "St_Rechnung_besamung", and the latter is shown with
        /// the flags (Id,1,1,0,1).
        /// </summary>
        public void OpenRechnungenb(long id, bool m,int st, string printer,long idd)
        {
            Bitmap bmp = new Bitmap(10, 10);
            string imgLocation = @"c://Alrevan//Temp" + Properties.Settings.Default.rvs + "//qr.bmp";
            string c1;
            string e;
            bool Registrierkasse = false;
            bool IsRegistrierkasse = false;
            Id = id;

            if (Logik.Einstellungen.Instance.Laden("Registrierkasse", out Registrierkasse))
                IsRegistrierkasse = Registrierkasse;


            string IsRegistrierkasse1 = Logik.DBAccess.SQLExstring("  select case when  (ArtId = 1   or ArtId = 4 or ArtId = 5 )   and Rechnungen.Id >= ( select MAX(Rechnungid) from Bezahlt  where Zahlungsart='Startbeleg') then 1 else 0 end  from   Rechnungen   left outer join  Zahlungsbedingungen z  on   z.Id = ZahlungsbedingungId    left outer join Bezahlt b on b.rechnungid = Rechnungen .id  where   Rechnungen.id = " + Id);


            if (IsRegistrierkasse == true && IsRegistrierkasse1 == "1")
            {
                // Here the receipt row is needed only for signing, so the query runs only when
                // both register conditions hold.
                DataTable t1 = Logik.DBAccess.Abfragetable("[dbo].[kassa_AuswertungDEB]" + Id);

                string bn = t1.Rows[0]["belegnr"].ToString();

                bmp.Save(imgLocation);
                if (Convert.ToString(t1.Rows[0]["Aufbereitet"]) == "")
                {
                    Logik.DBAccess.StatusSp("Update Rechnungen set statusid = 5 where id =" + Id);
                    Logik.DBAccess.StatusSp("Update bezahlt set belegnr =" + bn + ", kassaid =" + Properties.Settings.Default.Sa + " where Rechnungid =" + Id);
                    Beleg be = new Beleg(Convert.ToDouble(t1.Rows[0]["mwstb20"]), Convert.ToDouble(t1.Rows[0]["mwstb10"]),
                    Convert.ToDouble(t1.Rows[0]["mwstb13"]), Convert.ToDouble(t1.Rows[0]["mwstb00"]), 0, Convert.ToString(t1.Rows[0]["rnummer"]) + "/" + bn, Convert.ToString(t1.Rows[0]["Datum"]), Convert.ToString(t1.Rows[0]["kid"]), Id,
                    Convert.ToString(t1.Rows[0]["hh"]), Convert.ToString(t1.Rows[0]["DEPid"]));
                    bmp = be.Signieren();
                }
                else
                    if (Convert.ToString(t1.Rows[0]["Aufbereitet"]) != " ")
                    bmp = GenerateQR(150, 150, Convert.ToString(t1.Rows[0]["Aufbereitet"]));

            }

            bmp.Save(imgLocation);


            C1.C1Report.C1Report c1r = new C1.C1Report.C1Report();
            C1.C1Report.C1Report c1r1 = new C1.C1Report.C1Report();
            e = "c://Alrevan//Temp" + Properties.Settings.Default.rvs + "//Tierarzt_Report1.flxr";
            File.Delete(e);
            {
                c1 = "c://Alrevan//Temp" + Properties.Settings.Default.rvs + "//Tierarzt_Report.flxr";
                // "besamung2" gets RechnungenbelegungSelectPrintById for Id as its record source
                // before it is saved into the combined file.
                c1r.Load(c1, "besamung2");
                c1r.ReportName = "besamung2";
                string ssql2 = " RechnungenbelegungSelectPrintById (" + Id + ") ";
                c1r.DataSource.RecordSource = ssql2;
                c1r.DataSource.ConnectionString = connString;

                XmlTextWriter writer = new XmlTextWriter(e, System.Text.Encoding.Unicode);
                writer.Formatting = Formatting.Indented;
                writer.Indentation = 2;
                writer.WriteStartDocument();
                writer.WriteStartElement("Reports");
                // With printer "1", the kind 1 signature for Id is written to Unterschrift1.png
                // and set on Fieldunter1 of "besamung2" before Save. The saved definition
                // therefore carries that picture path.
                if (printer == "1")
                {
                    byte[] tt = Logik.DBAccess.auftragimagesave((Id), 1);
                    SaveData("c://Alrevan//Temp" + Properties.Settings.Default.rvs + "//Unterschrift1.png", tt);
                    c1r.Fields["Fieldunter1"].Picture = System.IO.Path.Combine("c://Alrevan//Temp" + Properties.Settings.Default.rvs, "Unterschrift1.png");
                }
                else
                {
                    object test;
                    test = System.IO.Path.Combine("c://Alrevan//Temp" + Properties.Settings.Default.rvs, "Unterschrift.png");
                }

                c1r.Save(writer);


                // "St_Rechnung_besamung" is copied unchanged as the second definition. The writer
                // must be closed before c1Report1 reads the file.
                c1r.Load(c1, "St_Rechnung_besamung");
                c1r.ReportName = "St_Rechnung_besamung";
                c1r.Save(writer);
                writer.WriteEndElement();
                writer.Close();

                // e is a rooted path, so Path.Combine yields e itself.
                c1Report1.Load(System.IO.Path.Combine("c://Alrevan//Temp" + Properties.Settings.Default.rvs, e), "St_Rechnung_besamung");
                c1Report1.DataSource.RecordSource = "RechnungensammelSelectPrintByIde  (" + Id + ",1,1,0,1)";
                c1Report1.DataSource.ConnectionString = connString;
            }



        String x;
        string name;
        // These are the same background-image settings and fields as in OpenRechnungena, applied
        // to the "besamung" layout.
        if (Logik.Einstellungen.Instance.Laden("StReportImagename", out x))
            {
                name = Path.Combine("c://Alrevan//Temp" + Properties.Settings.Default.rvs, x);
                ImageField imgBackground = (ImageField)c1Report1.Fields["Field3"];
                imgBackground.Picture = name.ToString();
            }
 
            if (Logik.Einstellungen.Instance.Laden("StReportFImagename", out x))
            {
                name = Path.Combine("c://Alrevan//Temp" + Properties.Settings.Default.rvs, x);
            ImageField imgBackground = (ImageField)c1Report1.Fields["Field4"];
                imgBackground.Picture = name.ToString();
            }

        
        // qr.bmp was saved earlier in this method on every path, blank or signed.
        string d23 = Path.Combine("c://Alrevan//Temp" + Properties.Settings.Default.rvs, "qr.bmp");
        ImageField FieldQRCode = (ImageField)c1Report1.Fields["Field778"];
        FieldQRCode.Picture = d23.ToString();

        // When m is true the report goes to the default printer, otherwise to the preview, as in
        // OpenRechnungena.
        if (m == true)
            {
                PrintDocument pd = new PrintDocument();
                String ss = pd.PrinterSettings.PrinterName;
                C1PrintOptions oPrintOptions = new C1PrintOptions();
                oPrintOptions.PrinterSettings = new System.Drawing.Printing.PrinterSettings();
                oPrintOptions.PageSettings = new System.Drawing.Printing.PageSettings();
                oPrintOptions.PrinterSettings.PrinterName = ss;
                c1Report1.Print(oPrintOptions);
            }
            else
            {
                this._ppv.DocumentSource = c1Report1;
            }
        }
        /// <summary>
        /// Returns false instead of throwing on a null array (no signature stored) or any I/O error,
        /// and then removes the file, so a report does not show one written earlier.
        /// </summary>
        protected bool SaveData(string FileName, byte[] Data)
        {
            BinaryWriter Writer = null;
            try
            {
                Writer = new BinaryWriter(File.OpenWrite(FileName));
                Writer.Write(Data);
                Writer.Flush();
                Writer.Close();
            }
            catch (Exception)
            {
                if (Writer != null) Writer.Close();
                if (File.Exists(FileName)) File.Delete(FileName);
                return false;
            }
            return true;
        }
        /// <summary>
        /// Returns the image's bytes as produced by ImageConverter.ConvertTo for byte[].
        /// </summary>
        public static byte[] converterDemo(System.Drawing.Image x)
        {
            System.Drawing.ImageConverter _imageConverter = new System.Drawing.ImageConverter();
            byte[] xByte = (byte[])_imageConverter.ConvertTo(x, typeof(byte[]));
            return xByte;
        }

        /// <summary>
        /// new Bitmap(image, size) scales to exactly the given size, so the aspect ratio changes
        /// unless size matches it. The caller owns the returned bitmap.
        /// </summary>
        public static System.Drawing.Image resizeImage(System.Drawing.Image imgToResize, System.Drawing.Size size)
        {
            return (System.Drawing.Image)(new System.Drawing.Bitmap(imgToResize, size));
        }
        /// <summary>
        /// Shortcut keys: F1 exports c1Report1 to a PDF chosen in dlgSave, F9 calls drucken, F2
        /// calls cmdSend1 and Escape closes the form. One event carries one KeyCode, so the checks
        /// do not combine.
        /// </summary>
        private void FlexReport_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == System.Windows.Forms.Keys.F1)
            {
                // Open save dialog and parse filename
                if (dlgSave.ShowDialog(this) == DialogResult.OK)
                {
                    // Create filter non-interactively
                    var filter = new C1.Win.C1Document.Export.PdfFilter();

                    // Set parameters so the filter knows where to save the file,
                    // and don't show dialog for changing settings.
                    filter.ShowOptions = false;
                    filter.FileName = dlgSave.FileName;

                    // Render to filter in order to create export document.
                    c1Report1.RenderToFilter(filter);
                }
            }
              
            if (e.KeyCode == System.Windows.Forms.Keys.F9)
            {
                drucken();
            }
            if (e.KeyCode == System.Windows.Forms.Keys.F2)
            {
                cmdSend1();

            }
            if (e.KeyCode == System.Windows.Forms.Keys.Escape)
                this.Close();
            if (e.KeyCode == System.Windows.Forms.Keys.Escape)
                this.Close();
        }

        /// <summary>
        /// Replaces "#signatur#" in text with the part of the setting StsignaturE + Sa that follows
        /// the first "}}". A setting "{{x}}Gruß" gives "Gruß". Without "}}", aa stays "", so the
        /// placeholder is simply removed.
        /// </summary>
        public string umwandelntextsignatur(string text)
        {
            int o;
            string SignaturEinstellungen;
            //signatur?
            if (Logik.Einstellungen.Instance.Laden("StsignaturE" + Properties.Settings.Default.Sa, out SignaturEinstellungen))
            {
                o = 1;
            }

            string aa = "";
            int start_replace = SignaturEinstellungen.IndexOf("}}");
            if (start_replace > -1)
                aa = SignaturEinstellungen.Remove(0, start_replace + 2);

            text = text.Replace("#signatur#", aa);
            return text;
        }
        /// <summary>
        /// Fills a salutation template using the ansprechpartner field. Only the first "~…~" pair
        /// and the first "|…|" pair after it are handled. Text without "~" is returned unchanged.
        /// </summary>
        public string umwandelntext(string text)
        {




            string ssAnsprech = ansprechpartner;

            // Trace for "Sehr geehrte#r# ~Damen~|Herr|". With ansprechpartner empty, ssAnsprech
            // becomes "Damen", both sections are cut and "#r#" is dropped, giving "Sehr geehrte ".
            // With ansprechpartner set, ssAnsprech becomes "Herr" and the result is "Sehr geehrter
            // ".
            int start = text.IndexOf("~");
            if (start > -1)
            {
                string str1 = text.Remove(start, 1);

                string aa = str1;

                // end is found in str1, where the opening "~" is already gone, so it counts from
                // the same base as start.
                int end = aa.IndexOf("~");
                //ausfüllen
                if (ansprechpartner == "")
                {
                    // "|!|" becomes "" when ansprechpartner is empty and "!" otherwise. end was
                    // found before this replacement, so the Substring and Remove below assume no
                    // "|!|" lies before the closing "~".
                    aa = aa.Replace("|!|", "");
                    ssAnsprech = aa.Substring(start, end - start);
                }
                else
                    aa = aa.Replace("|!|", "!");


                // Removes the tilde section, from start through the closing "~", in both cases.
                aa = aa.Remove(start, end + 1 - start);

                //frau herr name
                int start1 = aa.IndexOf("|");

                if (start1 > -1)
                {

                    aa = aa.Remove(start1, 1);

                    // As with the tildes, end1 is searched after the opening "|" is removed, and
                    // the Remove below drops the text and its closing "|".
                    int end1 = aa.IndexOf("|");
                    //ausfüllen
                    if (ansprechpartner != "")
                    {
                        ssAnsprech = aa.Substring(start1, end1 - start1);
                    }
                    aa = aa.Remove(start1, end1 + 1 - start1);
                }


                // ssAnsprech must have at least three characters here, because Substring(0, 3)
                // throws otherwise. A value starting with "Her" turns "#r#" into "r"; any other
                // value removes it.
                if (ssAnsprech.Substring(0, 3) == "Her")
                    aa = aa.Replace("#r#", "r");
                else
                    aa = aa.Replace("#r#", "");

                // "#ansprechpartner#" receives ssAnsprech, which is the tilde text or the pipe
                // text chosen above. It does not receive the ansprechpartner field's own value.
                return aa.Replace("#ansprechpartner#", ssAnsprech);

            }
            else
                return text;
        }
    }
}
