/*
 * Builds two reports in this viewer form and then either prints them or shows them.
 * OpenRechnungbuchhaltung gets per-payment-kind totals for a date range from DBAccess.Fiburvs and
 * picks a bookkeeping template. It binds the report to a stored-procedure call with the same range
 * and flags, and fills summary fields from the totals. It can also embed header and footer logos
 * resized through ResizePic, then prints directly or writes a PDF and previews it in _ppv.
 * OpenBelegung loads another template for one record, attaches a signature image, and prints or
 * previews the same way. Both methods reuse the shared c1Report1, so each Load replaces the
 * template and any field text set earlier.
 */
using System;
using System.Windows.Forms;
using C1.Win.FlexReport;
using C1.Win.C1Document;
using System.Drawing.Printing;
using WeifenLuo.WinFormsUI.Docking;
using C1.Win.FlexViewer;
using TeldaTec.Logik;
using C1.Win.C1Document.Export;
using System.IO;
using System.Drawing;
using AForge.Video;
namespace TeldaTec.Win
{
    public partial class FlexViewer : WeifenLuo.WinFormsUI.Docking.DockContent
    {
        #region Methoden Printen
        /// <summary>
        /// Combines the payment-kind totals with the report template. d1 and d2 bound both queries
        /// and appear, cut to ten characters, in the title and the PDF name. m chooses printing
        /// over PDF. kopf adds logos. ruck picks the "desc" template variant. chr, chg and ruck
        /// become 0/1 query flags, and buch with kassa become VARbuch.
        /// </summary>
        public void OpenRechnungbuchhaltung(string jahr, bool m, string d1, string d2, bool kopf, bool ruck, bool chr, bool chg, bool buch, bool kassa)
        {
            Application.DoEvents();
            // VARbuch is 2 when kassa and buch are both set, 1 for kassa alone, and 0 otherwise,
            // including buch alone. The non-short-circuit & gives the same result as && here.
            int VARbuch = 0;
            if (kassa & buch)
                VARbuch = 2;
            if (kassa && !buch)
                VARbuch = 1;

            
                // Each row is expected to carry the kind in column b, a count in c, and amounts in
                // b10, b13, b20 and mwstb0 to mwstb20. The table is read twice: once for the
                // progress total and once to fill fields.
                System.Data.DataTable dtAllgaben = DBAccess.Fiburvs(jahr, d1, d2, VARbuch);

                String Kopf;
                String Anzahlausgeben = "0";
                String TemperStr = "";
                String Anzahlausgeber = "0";
                float floatbetr;
                float floatbruck;
                int anzalr = 0;
                // The progress total counts every row, Gutschrift included. A c value that is
                // empty or not numeric makes Convert.ToInt32 throw before any report work starts.
                foreach (System.Data.DataRow row in dtAllgaben.Rows)
                    anzalr += Convert.ToInt32(row["c"].ToString());
           
                // The shared progress window is created only when none exists or the old one was
                // disposed, so an open one is reused. It is closed after the print or PDF branch.
                if (fort == null || fort.IsDisposed)
                {
                    //Fortschrittsanzeige   
                    fort = new Fortschritt(anzalr.ToString(), "120", "Rechnungen werden generiert  Bitte warten!");
                    Application.DoEvents(); //force the form to update
                }
                fort.Show();


                String betrag = "";
                String Temp = "";

                Kopf = "0";
                // Only the exact setting text "Vorsteuer nach erstellen Rechnung" selects the
                // "bil" template pair. A missing setting or any other text falls back to the plain
                // pair, and ruck picks the "desc" variant in both.
                if (Einstellungen.Instance.Laden("StandardEa", out Temp))
                    Kopf = Temp;
                String templatePath = "c://Alrevan//Temp" + Properties.Settings.Default.rvs + "//Verkauf_Report.flxr";
                if (Kopf == "Vorsteuer nach erstellen Rechnung")
                {
                    if (ruck)
                        c1Report1.Load(templatePath, "Bericht_Buchhaltungbildesc");
                    else
                        c1Report1.Load(templatePath, "Bericht_Buchhaltungbil");
                }
                else
                {
                    if (ruck)
                        c1Report1.Load(templatePath, "Bericht_Buchhaltungdesc");
                    else
                        c1Report1.Load(templatePath, "Bericht_Buchhaltung");
                }
                int summera = 0;
                c1Report1.DataSource.ConnectionString = connString;
                // The flags go into the call text as 0 or 1. Convert.ToSingle of 0 or 1 prints the
                // same digits as the integer.
                int True1 = 0;
                int True2 = 0;
                int True3 = 0;
                int True4 = 0;
                if (chr)
                    True1 = 1;
                if (chg)
                    True2 = 1;
                if (ruck)
                    True3 = 1;
                if (kassa)
                    True4 = 1;



                // Text arguments go inside single quotes after EscapeSqlText. Numbers go in
                // unquoted. For example, chr=true, chg=false, ruck=true and VARbuch=2 produce the
                // middle part ",1,0,1,2,'" followed by the admin setting and the machine name.
                c1Report1.DataSource.RecordSource = " RechnungensammelSelectPrintByIdb ('" + EscapeSqlText(d1) + "','" + EscapeSqlText(d2) + "'," + True1 + "," + System.Convert.ToSingle(True2) + "," + System.Convert.ToSingle(True3) + "," + VARbuch + "" + ",'" + EscapeSqlText(Properties.Settings.Default.admin) + "','" + EscapeSqlText(SystemInformation.ComputerName.ToString()) + "' )";


                c1Report1.DataSource.ConnectionString = connString;
                Field Fielda;
                Fielda = (Field)c1Report1.Fields["Field42"];
                // Each date string must have at least ten characters, or Substring throws
                // ArgumentOutOfRangeException.
                Fielda.Text = "Rechnungen von " + d1.ToString().Substring(0, 10) + " bis " + d2.ToString().Substring(0, 10);
                // These totals collect only Bank and Bar rows, not Gutschrift. After the loop they
                // give the net amount shown in rr6.
                double bbb20 = 0;
                double bbb13 = 0;
                double bbb10 = 0;
                double mwstbnullb = 0;
                // Each row fills its own field set by kind: Bank, Bar or Gutschrift. If two rows
                // share a kind, the later one overwrites the fields while the sums still add up.
                // Rows of any other kind only touch r4.
                foreach (System.Data.DataRow row in dtAllgaben.Rows)
                {
                    if (row["b"].ToString() == "Bank")
                    {
                        Field Fieldall;
                        Fieldall = (Field)c1Report1.Fields["r10"];
                        Fieldall.Text = row["c"].ToString();
                        // summera counts only Bank and Bar rows. It ends up in r4.
                        summera += Convert.ToInt32(row["c"]);
                        Anzahlausgeben = row["c"].ToString();
                        Fieldall = (Field)c1Report1.Fields["s1"];
                        Fieldall.Text = " Rechnungen Bank:";
                        Fieldall = (Field)c1Report1.Fields["rr1"];
                        // The row total adds the three rate bases and the zero-rate amount as
                        // floats. For example, 100 + 50 + 200 + 10 shows 360 in the current
                        // culture's currency format.
                        Fieldall.Text = (Convert.ToSingle(row["b10"]) + Convert.ToSingle(row["b13"]) + Convert.ToSingle(row["b20"])
                             + Convert.ToSingle(row["mwstb0"])).ToString("C"); ;
                        // This count is replaced with summera at the end of the same loop pass.
                        Fieldall = (Field)c1Report1.Fields["r4"];
                        Fieldall.Text = row["c"].ToString();
                        mwstbnullb += Convert.ToSingle(row["mwstb0"]);
                        bbb10 += Convert.ToSingle(row["b10"]);
                        bbb13 += Convert.ToSingle(row["b13"]);
                        bbb20 += Convert.ToSingle(row["b20"]);


                        Fieldall = (Field)c1Report1.Fields["rr12"];
                        Fieldall.Text = Convert.ToSingle(row["mwstb0"]).ToString("C");
                        Fieldall = (Field)c1Report1.Fields["rr13"];
                        Fieldall.Text = Convert.ToSingle(row["mwstb10"]).ToString("C");

                        Fieldall = (Field)c1Report1.Fields["rr14"];
                        Fieldall.Text = Convert.ToSingle(row["mwstb13"]).ToString("C");
                        Fieldall = (Field)c1Report1.Fields["rr15"];
                        Fieldall.Text = Convert.ToSingle(row["mwstb20"]).ToString("C");



                        Fieldall = (Field)c1Report1.Fields["rr4"];
                        Fieldall.Text = Convert.ToSingle(row["mwstb0"]).ToString("C");
                        Fieldall = (Field)c1Report1.Fields["rr3"];
                        Fieldall.Text = Convert.ToSingle(row["b10"]).ToString("C");

                        Fieldall = (Field)c1Report1.Fields["rr7"];
                        Fieldall.Text = Convert.ToSingle(row["b13"]).ToString("C");

                        Fieldall = (Field)c1Report1.Fields["rr2"];
                        Fieldall.Text = Convert.ToSingle(row["b20"]).ToString("C");


                        // The zero-rate tax line is always shown as 0.
                        Fieldall = (Field)c1Report1.Fields["r1"];
                        Fieldall.Text = 0.ToString("C");

                        Fieldall = (Field)c1Report1.Fields["r2"];
                        // Tax is the base times the rate, as a double. For example, mwstb10 = 200
                        // gives 20.
                        Fieldall.Text = (Convert.ToSingle(row["mwstb10"]) * 0.1).ToString("C");

                        Fieldall = (Field)c1Report1.Fields["r5"];
                        // For example, mwstb13 = 100 gives a tax of 13.
                        Fieldall.Text = (Convert.ToSingle(row["mwstb13"]) * 0.13).ToString("C");

                        Fieldall = (Field)c1Report1.Fields["r3"];
                        Fieldall.Text = (Convert.ToSingle(row["mwstb20"]) * 0.2).ToString("C");

                    }



                    // Mirrors the Bank block with the Bar field names. It also adds to summera and
                    // the net totals.
                    if (row["b"].ToString() == "Bar")
                    {
                        //Einnahme
                        Field Fieldall;
                        Fieldall = (Field)c1Report1.Fields["r11"];
                        Fieldall.Text = row["c"].ToString();
                        summera += Convert.ToInt32(row["c"]);
                        Fieldall = (Field)c1Report1.Fields["s2"];
                        Fieldall.Text = " Rechnungen Bar:";
                        Fieldall = (Field)c1Report1.Fields["rr5"];
                        Fieldall.Text = (Convert.ToSingle(row["b10"]) + Convert.ToSingle(row["b13"]) + Convert.ToSingle(row["b20"])
                             + Convert.ToSingle(row["mwstb0"])).ToString("C");

                        mwstbnullb += Convert.ToSingle(row["mwstb0"]);
                        bbb10 += Convert.ToSingle(row["b10"]);
                        bbb13 += Convert.ToSingle(row["b13"]);
                        bbb20 += Convert.ToSingle(row["b20"]);


                        Fieldall = (Field)c1Report1.Fields["rr16"];
                        Fieldall.Text = Convert.ToSingle(row["mwstb0"]).ToString("C");
                        Fieldall = (Field)c1Report1.Fields["rr17"];
                        Fieldall.Text = Convert.ToSingle(row["mwstb10"]).ToString("C");

                        Fieldall = (Field)c1Report1.Fields["rr18"];
                        Fieldall.Text = Convert.ToSingle(row["mwstb13"]).ToString("C");
                        Fieldall = (Field)c1Report1.Fields["rr19"];
                        Fieldall.Text = Convert.ToSingle(row["mwstb20"]).ToString("C");


                        Fieldall = (Field)c1Report1.Fields["rr10"];
                        Fieldall.Text = Convert.ToSingle(row["mwstb0"]).ToString("C");
                        Fieldall = (Field)c1Report1.Fields["rr9"];
                        Fieldall.Text = Convert.ToSingle(row["b10"]).ToString("C");

                        Fieldall = (Field)c1Report1.Fields["rr11"];
                        Fieldall.Text = Convert.ToSingle(row["b13"]).ToString("C");

                        Fieldall = (Field)c1Report1.Fields["rr8"];
                        Fieldall.Text = Convert.ToSingle(row["b20"]).ToString("C");
                     

                        Fieldall = (Field)c1Report1.Fields["r6"];
                        Fieldall.Text = 0.ToString("C");

                        Fieldall = (Field)c1Report1.Fields["r7"];
                        Fieldall.Text = (Convert.ToSingle(row["mwstb10"]) * 0.1).ToString("C");

                        Fieldall = (Field)c1Report1.Fields["r9"];
                        Fieldall.Text = (Convert.ToSingle(row["mwstb13"]) * 0.13).ToString("C");

                        Fieldall = (Field)c1Report1.Fields["r8"];
                        Fieldall.Text = (Convert.ToSingle(row["mwstb20"]) * 0.2).ToString("C");
                    }
                    // Credit-note rows fill only their own fields. They add nothing to summera or
                    // the net totals, so r4 and rr6 ignore them.
                    if (row["b"].ToString() == "Gutschrift")
                    {
                        //Gutschrift
                        Field Fieldall;

                        Fieldall = (Field)c1Report1.Fields["rr28"];
                        Fieldall.Text = (Convert.ToSingle(row["b10"]) + Convert.ToSingle(row["b13"]) + Convert.ToSingle(row["b20"])
                             + Convert.ToSingle(row["mwstb0"])).ToString("C");

                        Fieldall = (Field)c1Report1.Fields["r16"];
                        Fieldall.Text = row["c"].ToString();

                        Fieldall = (Field)c1Report1.Fields["rr24"];
                        Fieldall.Text = Convert.ToSingle(row["mwstb0"]).ToString("C");
                        Fieldall = (Field)c1Report1.Fields["rr25"];
                        Fieldall.Text = Convert.ToSingle(row["mwstb10"]).ToString("C");

                        Fieldall = (Field)c1Report1.Fields["rr26"];
                        Fieldall.Text = Convert.ToSingle(row["mwstb13"]).ToString("C");
                        Fieldall = (Field)c1Report1.Fields["rr27"];
                        Fieldall.Text = Convert.ToSingle(row["mwstb20"]).ToString("C");


                        Fieldall = (Field)c1Report1.Fields["rr22"];
                        Fieldall.Text = Convert.ToSingle(row["mwstb0"]).ToString("C");
                        Fieldall = (Field)c1Report1.Fields["rr21"];
                        Fieldall.Text = Convert.ToSingle(row["b10"]).ToString("C");

                        Fieldall = (Field)c1Report1.Fields["rr23"];
                        Fieldall.Text = Convert.ToSingle(row["b13"]).ToString("C");
                        Fieldall = (Field)c1Report1.Fields["rr20"];
                        Fieldall.Text = Convert.ToSingle(row["b20"]).ToString("C");
                      

                        Fieldall = (Field)c1Report1.Fields["r12"];
                        Fieldall.Text = 0.ToString("C");

                        Fieldall = (Field)c1Report1.Fields["r13"];
                        Fieldall.Text = (Convert.ToSingle(row["mwstb10"]) * 0.1).ToString("C");

                        Fieldall = (Field)c1Report1.Fields["r15"];
                        Fieldall.Text = (Convert.ToSingle(row["mwstb13"]) * 0.13).ToString("C");

                        Fieldall = (Field)c1Report1.Fields["r14"];
                        Fieldall.Text = (Convert.ToSingle(row["mwstb20"]) * 0.2).ToString("C");

                    }
                    // Runs after every row, so r4 always shows the running Bank+Bar count. With an
                    // empty table the loop never runs and r4 keeps its template text.
                    Field Fieldall1;
                    Fieldall1 = (Field)c1Report1.Fields["r4"];
                    Fieldall1.Text = summera.ToString();

                }

                //Netbetrag
                Double erg = Math.Round(bbb20 + mwstbnullb + bbb13 + bbb10, 2);
                // Rounded to two places before display. For example, sums of 200, 10, 50 and 100
                // show 360.
                Field Fielderg;
                Fielderg = (Field)c1Report1.Fields["rr6"];
                Fielderg.Text = erg.ToString("C");
                if (kopf)
                {
                    String filenameIm;
                    // The header logo file named in the settings must exist in the temp folder,
                    // since Image.FromFile throws otherwise.
                    if (Einstellungen.Instance.Laden("StReportImagename", out filenameIm))
                    {
                        String filepath1 = Path.Combine("c://Alrevan//Temp" + Properties.Settings.Default.rvs, filenameIm);
                        FileInfo file1 = new FileInfo(filepath1);
                        Image im1 = System.Drawing.Image.FromFile(filepath1);
                        int immax1 = im1.Height;
                        int immay1 = im1.Width;
                        // Large logos are shrunk by the divisor (Length / 12900) / 3, using
                        // integer division. For example, 116100 bytes gives 9 / 3 = 3, so both
                        // sides are divided by 3. The divisor is at least 1, so sizes from 12001
                        // to 38699 bytes keep their size.
                        if (file1.Length > 12000)
                        {
                            immay1 = im1.Width / Convert.ToInt32(Math.Max(1, (file1.Length / 12900) / 3));
                            immax1 = im1.Height / Convert.ToInt32(Math.Max(1, (file1.Length / 12900) / 3));
                        }
                        // Both sides shrink by the same whole divisor and MaxFactor -1 disables
                        // the caps, so ResizePic keeps the aspect ratio. Integer rounding can
                        // leave a thin Transparent border.
                        Image imx1 = ResizePic(im1, immay1, immax1, true, Color.Transparent, -1, -1);
                        String filepat1 = Path.Combine("c://Alrevan//Temp" + Properties.Settings.Default.rvs, "k.png");
                        // The report fields take a file path rather than an image, so the resized
                        // logo is written to k.png. Each call overwrites it, and both Field40 and
                        // Field3 show this one file.
                        imx1.Save(Path.Combine("c://Alrevan//Temp" + Properties.Settings.Default.rvs, "k.png"));
                        ImageField Image;
                        Image = (ImageField)c1Report1.Fields["Field40"];
                        Image.Picture = filepat1;
                        Image = (ImageField)c1Report1.Fields["Field3"];
                        Image.Picture = filepat1;
                    }
                  
                    // The footer logo follows the same load, shrink and save steps, written to
                    // f.png for Field4.
                    if (Einstellungen.Instance.Laden("StReportFImagename", out filenameIm))
                    {
                        String filepath1 = Path.Combine("c://Alrevan//Temp" + Properties.Settings.Default.rvs, filenameIm);
                        FileInfo file1 = new FileInfo(filepath1);
                        ImageField Image;
                        Image im1 = System.Drawing.Image.FromFile(filepath1);
                        int immax1 = im1.Height;
                        int immay1 = im1.Width;
                        if (file1.Length > 12000)
                        {
                            immay1 = im1.Width / Convert.ToInt32(Math.Max(1, (file1.Length / 12900) / 3));
                            immax1 = im1.Height / Convert.ToInt32(Math.Max(1, (file1.Length / 12900) / 3));
                        }
                        Image imx1 = ResizePic(im1, immay1, immax1, true, Color.Transparent, -1, -1);
                        String filepat1 = Path.Combine("c://Alrevan//Temp" + Properties.Settings.Default.rvs, "f.png");
                        imx1.Save(Path.Combine("c://Alrevan//Temp" + Properties.Settings.Default.rvs, "f.png"));
                        Image = (ImageField)c1Report1.Fields["Field4"];
                        Image.Picture = filepat1;
                    }
                }
                c1Report1.DataSource.CommandTimeOut = 111111111;
                c1Report1.DataSource.ConnectionString = connString;

                // Direct printing copies the default printer's name from a fresh PrintDocument
                // into new print options. After printing the form closes itself.
                if (m)// Direkt printen
                {

                    PrintDocument pt = new PrintDocument();
                    string defaultprint =  pt.PrinterSettings.PrinterName;
                    C1PrintOptions OPrint = new C1PrintOptions();
                    OPrint.PrinterSettings = new PrinterSettings();
                    OPrint.PageSettings = new PageSettings();
                    OPrint.PrinterSettings.PrinterName = defaultprint;
                    c1Report1.Print(OPrint);
                    this.Close();

                }
                else
                {
                    String folderName = @"c://Alrevan//Temp" + Properties.Settings.Default.rvs;
                    // The date prefixes become part of the file name, so they must not contain
                    // characters that file names forbid.
                    String filename = "/Rechnungen für BH von " + d1.ToString().Substring(0, 10) + " bis " + d2.ToString().Substring(0, 10) + ".pdf";
                    String fileNamePath = folderName + "//" + filename;
                    String ab;
                    String email = " ";
                    String emailint = "";
                    if (Einstellungen.Instance.Laden("buchhaltungemail", out ab))
                            email = ab;
                    if (Einstellungen.Instance.Laden("buchhaltungemailint", out ab))
                            emailint = ab;

                    // Writes the PDF without an options dialog, then hands the same report to the
                    // viewer for display.
                    c1Report1.RenderToFilter(new PdfFilter() { ShowOptions = false, FileName = fileNamePath });
                    _ppv.DocumentSource = c1Report1;
                }
                fort.Close();

            
        }
        /// <summary>
        /// Doubles each single quote so the value stays inside a quoted literal, turning a'b into
        /// a''b. Null returns null, which concatenation turns into empty text.
        /// </summary>
        private static string EscapeSqlText(string value)
        {
            return value == null ? null : value.Replace("'", "''");
        }
        /// <summary>
        /// Scales Source to fit Width by Height while keeping its aspect ratio, using the smaller
        /// of the two ratios. For example, 400x200 into 100x100 gives ratios 0.25 and 0.5, so the
        /// image becomes 100x50. With Absolut, that image sits centred on a 100x100 canvas at iY =
        /// 25. Without it, the canvas is exactly 100x50. Null Source returns null.
        /// </summary>
        private static Image ResizePic(Image Source, int Width, int Height, bool Absolut, Color Fill, double MaxFactorX, double MaxFactorY)
        {
            if (Source != null)
            {
                double dbWidth = (double)Width / Source.Width;

                // A MaxFactor above -1 caps the scale and shrinks the target side to match. For
                // example, a factor of 1 stops enlargement. -1 never triggers, because -1 > -1 is
                // false.
                if (dbWidth > MaxFactorX & MaxFactorX > -1)
                {
                    Width = (int)(Source.Width * MaxFactorX);
                    dbWidth = MaxFactorX;
                }
                double dbHeight = (double)Height / Source.Height;
                if (dbHeight > MaxFactorY & MaxFactorY > -1)
                {
                    Height = (int)(Source.Height * MaxFactorY);
                    dbHeight = MaxFactorY;
                }

                double dbFaktor;
                if (dbWidth < dbHeight)
                    dbFaktor = dbWidth;
                else
                    dbFaktor = dbHeight;

                int iWidth = (int)(Source.Width * dbFaktor);
                int iHeight = (int)(Source.Height * dbFaktor);

                Bitmap bmpStorage;
                int iX;
                int iY;

                if (Absolut)
                {
                    bmpStorage = new Bitmap(Width, Height);
                    iX = (Width - iWidth) / 2;
                    iY = (Height - iHeight) / 2;
                }
                else
                {
                    bmpStorage = new Bitmap(iWidth, iHeight);
                    iX = 0;
                    iY = 0;
                }

                using (Graphics g = Graphics.FromImage(bmpStorage))
                {
                    // Filling first gives every area outside the drawn image the Fill colour.
                    // Transparent stays transparent when saved as PNG.
                    g.FillRectangle(new SolidBrush(Fill), 0, 0, bmpStorage.Width, bmpStorage.Height);
                    g.InterpolationMode = System.Drawing.Drawing2D.InterpolationMode.HighQualityBicubic;
                    g.DrawImage(Source, new Rectangle(iX, iY, iWidth, iHeight));
                }
                return bmpStorage;
            }
            else
                return null;
        }
        /// <summary>
        /// Loads the besamung_Auf section for record idd, while id selects whose signature image is
        /// read or stored. m prints to the default printer, otherwise the report is shown in _ppv,
        /// and the form stays open in both cases.
        /// </summary>
        public void OpenBelegung(long id, bool m,string printer,string rart, long idd,bool nach)
        {
            System.Data.DataTable tbld = DBAccess.besamung(idd);
            long budnr = 1;
            long anzahl = 1;
            String Connstr = Properties.Settings.Default.connd;
            String templatePath;
            String zeile;
            C1.C1Report.C1Report crpt = new C1.C1Report.C1Report();
            C1.C1Report.C1Report crp = new C1.C1Report.C1Report();
            templatePath = "c://Alrevan//Temp" + Properties.Settings.Default.rvs + "//Tierarzt_Report.flxr";
      
            // templatePath is already a rooted path, so Path.Combine returns it unchanged.
            c1Report1.Load(Path.Combine("c://Alrevan//Temp" + Properties.Settings.Default.rvs, templatePath), "besamung_Auf");
            // idd is a long, so it goes into the call text without quotes.
            c1Report1.DataSource.RecordSource = "AuftraegebelegungSelectPrintById (" + idd + ")";
            c1Report1.DataSource.ConnectionString = Connstr;

            if (nach)
            {
                // File.Delete does not throw when the file is missing, so a first run also works.
                // The file is rebuilt from the stored image bytes of kind 3 for id.
                System.IO.File.Delete(Path.Combine("c://Alrevan//Temp" + Properties.Settings.Default.rvs, "Unterschrift1.png"));
                byte[] A = DBAccess.auftragimagesave(id, 3);
                SaveData(Path.Combine("c://Alrevan//Temp" + Properties.Settings.Default.rvs, "Unterschrift1.png"), A);
                String filepath = Path.Combine("c://Alrevan//Temp" + Properties.Settings.Default.rvs, "Unterschrift1.png");
                ImageField Image;
                Image = (ImageField)c1Report1.Fields["Fieldunter1"];
                Image.Picture = filepath;
            }
            else
            {
                // Without nach, an existing local Unterschrift.png is shown and its bytes are
                // stored for id as kind 2. Any failure is swallowed so the report still prints.
                // The field already points at the file before the read.
                String filepath = Path.Combine("c://Alrevan//Temp" + Properties.Settings.Default.rvs, "Unterschrift.png");
                if (File.Exists(filepath))
                {
                    try
                    {
                        String filep = Path.Combine("c://Alrevan//Temp" + Properties.Settings.Default.rvs, "Unterschrift.png");
                        ImageField Image;
                        Image = (ImageField)c1Report1.Fields["Fieldunter1"];
                        Image.Picture = filep;
                        FileInfo file = new FileInfo(filep);
                        long numBytes = file.Length;

                        FileStream fs = new FileStream(filep, FileMode.Open, FileAccess.Read);
                        BinaryReader br = new BinaryReader(fs);
                        // The file length is cast to Int32, so the whole file is read in one call.
                        Byte[] buffer = br.ReadBytes((Int32)numBytes);
                        br.Close();
                        DBAccess.auftragimagea(id, buffer, 2);
                    }
                    catch (Exception)
                    {
                    }
                }
            }
            // Same default-printer setup as the bookkeeping report.
            if (m)
            {
                PrintDocument pt = new PrintDocument();
                string defaultprint = pt.PrinterSettings.PrinterName;
                C1PrintOptions OPrint = new C1PrintOptions();
                OPrint.PrinterSettings = new PrinterSettings();
                OPrint.PageSettings = new PageSettings();
                OPrint.PrinterSettings.PrinterName = defaultprint;
                c1Report1.Print(OPrint);
            }
            else
            {
                _ppv.DocumentSource = c1Report1;
            }
        }


        #endregion
    }
}
