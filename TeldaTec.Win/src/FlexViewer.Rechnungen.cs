/*
 * Loads report layouts from one .flxr file in a per-installation temp folder and binds data for
 * invoices, delivery notes, price requests, SEPA debits, order acceptances and purchase orders. It
 * also sets the header and footer image fields, colours one button by print right, and fills the
 * mail recipient and subject fields. The Open methods share state on the form: reporttyp, Id,
 * ansprechpartner, anummer, datum, mail1An and mail1Betreff. Each sets reporttyp before farbe
 * runs, because getkopffus chooses its settings by that type. Only the invoice path may sign a
 * cash-register receipt or rebuild a QR image, saves it as qr.png and puts that path into the
 * printed row.
 */
namespace TeldaTec.Win
{
    using System;
    using C1.Win.C1Document;
    using System.Drawing;
    using System.Drawing.Printing;
    using System.Windows.Forms;
    using Microsoft.VisualBasic;
    using System.Data;
    using System.Data.SqlClient;
    using TeldaTec.Logik;
    using WeifenLuo.WinFormsUI.Docking;
    using System.IO;


    using Registrierkasse;
    using System.Linq;
    using System.Drawing.Imaging;




    public partial class FlexViewer : DockContent
    {
        private void cmdSend_Click(object sender, EventArgs e)
        {
            // The mode setting is written and saved before Drucken_s and cmdSend1 run, so it is
            // already stored when they execute.
            Properties.Settings.Default.artgedruckt = "GeMailt";
            Properties.Settings.Default.Save();
            Drucken_s(false, false);
            cmdSend1();

        }
        /// <summary>
        /// Renders whatever layout and data c1Report1 currently holds, so a report must already be
        /// loaded. ShowOptions = false suppresses the options dialog. The catch rethrows, so the
        /// caller receives the original exception.
        /// </summary>
        private void ExportReport(string filename)
        {
            try
            {
                C1.Win.C1Document.Export.PdfFilter kas = new C1.Win.C1Document.Export.PdfFilter();
                kas.ShowOptions = false;
                kas.FileName = filename;
                c1Report1.RenderToFilter(kas);

            }
            catch (Exception)
            {
                throw;
            }
        }
        /// <summary>
        /// Expects reporttyp and Id to be set. getkopffus first sets the header and footer
        /// checkboxes for the current type. The print right for Id and that type, converted to a
        /// short, then picks which button turns light green. A result of 3 resets cmdSend to its
        /// default colour, and values outside 0–3 change no colour.
        /// </summary>
        private void farbe()
        {
            getkopffus();
            Seitenansicht(0);
            int typ = Convert.ToInt16(reporttyp);

            switch (Logik.DBAccess.Printrecht(Id, typ))
            {
                case 0: cmdSave.BackColor = Color.LightGreen;
                    break;
                case 1: cmdPrint.BackColor = Color.LightGreen;
                    break;
                case 2: cmdSend.BackColor = Color.LightGreen;
                    break;
                case 3: cmdSend.BackColor = Color.Empty;
                    break;

            }
        }

        public static Byte[] ImageToByte(Image img)
        {
            // ImageConverter supplies the encoded bytes of the image. OpenRechnungen stores those
            // bytes with the invoice through auftragimagea.
            ImageConverter converter = new ImageConverter();
            return (byte[])converter.ConvertTo(img, typeof(byte[]));
        }

        /// <summary>
        /// Sets the invoice state before farbe, because farbe reads reporttyp and Id. It may sign
        /// or rebuild the QR image and address-formats the print row before binding. It then works
        /// out the mail recipient and subject and prints at once when m is true.
        /// </summary>
        public void OpenRechnungen(long id, bool m, int st)
        {
            statusid = st;
            reporttyp = RvsTyp.Rechnung;
            Id = id;
            this.m = m;

            farbe();
            string str = "";
            // The stored default report name is replaced by the invoice's own report column
            // whenever that column is not empty.
            Logik.Einstellungen.Instance.Laden("ReportRechnung", out str);
            string stre = "";
            stre = Logik.DBAccess.SQLExstring(" Select report  from [dbo].[Rechnungen] where id = " + id);
            if (stre != "") str = stre;

            conn.ConnectionString = Properties.Settings.Default.con;
            //' create connectionstring
            string constr = Properties.Settings.Default.con;
            // The report engine's connection string is the application's SQL Server connection
            // string with an OLE DB provider prefix.
            connString = "Provider=SQLOLEDB.1;" + constr;
            string pfadzudatei = "c://Alrevan//Temp" + Properties.Settings.Default.rvs + "//Verkauf_Report.flxr";
            // All layouts come from the same Verkauf_Report.flxr in the folder named by the rvs
            // setting; here the "Rechnungen" layout is loaded.
            c1Report1.Load(pfadzudatei, "Rechnungen");
            bool bar = false;

            double tax0 = 0;
            double tax1 = 0;
            double tax2 = 0;
            double taxa1 = 0;
            bool Registrierkasse = false;
            string qr;

            bool reg = false;
            // reg becomes true only when the Registrierkasse setting loads and is true. A missing
            // setting leaves it false.
            if (Logik.Einstellungen.Instance.Laden("Registrierkasse", out Registrierkasse)) reg = Registrierkasse;
            // Yields "1" only when the invoice's ArtId is 1, 4 or 5 and its id is at or above the
            // newest Bezahlt row with Zahlungsart 'Startbeleg'. With no such row MAX returns NULL,
            // the comparison is not true and the result is "0", so no receipt is signed.
            string belnz = Logik.DBAccess.SQLExstring("  select case when  (ArtId = 1   or ArtId = 4 or ArtId = 5 )   and Rechnungen.Id >= ( select MAX(Rechnungid) from Bezahlt  where Zahlungsart='Startbeleg') then 1 else 0 end  from   Rechnungen   left outer join  Zahlungsbedingungen z  on   z.Id = ZahlungsbedingungId    left outer join Bezahlt b on b.rechnungid = Rechnungen .id  where   Rechnungen.id = " + id);

            qr = System.IO.Path.Combine("c://Alrevan//Temp" + Properties.Settings.Default.rvs, "qr.png");
            Bitmap btm = new Bitmap(10, 10);
            // Writes a blank 10×10 bitmap to qr.png every time. This replaces an image left by an
            // earlier invoice, and btm stays blank whenever no branch below assigns a signed or
            // generated image.
            btm.Save(qr);

            if (reg && belnz == "1")
            {
                // ISNULL makes the register number default to 1 when the clerk from the Sa setting
                // has none.
                string stringkassanr = Convert.ToString(Logik.DBAccess.Abfragezahl("Select isnull(kassanr,1) from sachbearbeiter where id =" + Properties.Settings.Default.Sa));
                string kassenbez = Logik.DBAccess.SQLExstring(" Select text from bezeichnungen where id = " + stringkassanr.ToString());
                if (stringkassanr != "1") kassenbez = Logik.DBAccess.SQLExstring(" Select text from bezeichnungen where id = " + stringkassanr.ToString());
                // The invoice is stamped with the register number before its receipt data is read.
                Logik.DBAccess.StatusSp("update Rechnungen set kassa =  " + stringkassanr + " where id =" + id);
                string belnr = "1";
                string qrt = "";
                string DEPid = "0";
                // Row 0 of this procedure's result supplies the receipt number, the prepared text
                // (Aufbereitet), DEPid, payment type, invoice number and date. An empty result
                // throws on Rows[0].
                System.Data.DataTable dt1 = Logik.DBAccess.Abfragetable("[dbo].[kassa_AuswertungDEB] " + id.ToString());
                belnr = dt1.Rows[0]["belegnr"].ToString();
                qrt = dt1.Rows[0]["Aufbereitet"].ToString();
                DEPid = dt1.Rows[0]["DEPid"].ToString();
                string Zahlungsart = dt1.Rows[0]["Zahlungsart"].ToString();

                // An empty Aufbereitet means the receipt has not been signed yet, so its receipt
                // number is first written to the invoice's Bezahlt rows.
                if (qrt == "") Logik.DBAccess.StatusSp(" update bezahlt set Belegnr =" + belnr + " where  RechnungId = " + id);
                bool OnlineR = false;
                if (Logik.Einstellungen.Instance.Laden("RegistrierkasseOnline", out Registrierkasse)) OnlineR = Registrierkasse;
                // An unsigned receipt is signed now with freshly computed tax totals. An already
                // prepared one is only turned back into a QR image from its stored text.
                if (qrt == "")
                {                 

                    System.Data.DataTable ST;
                    // reg is always true inside this block, so only the Fibu setting selects the
                    // bookkeeping totals over the invoice view.
                    if (reg && Properties.Settings.Default.Fibu)
                    {
                        // Runs Fibuko_1 for the invoice, then sums haben minus soll per tax rate
                        // over booking numbers 2 to 3 of that invoice.
                        ST = Logik.DBAccess.Abfragetable(" [dbo].[Fibuko_1] " + id + " ;" + "SELECT   bb.[Stproz]  ,suM([haben]) -sum([soll]) as g    FROM [dbo].[fibu_BUCH] left outer join  [dbo].[Fibu_Buchungsdetails] bb on BuchungId = fibu_BUCH.id   where Lfdnt =  " + id + " and  Bnr between  2  and 3  group by bb.Stproz");
                        foreach (DataRow row in ST.Rows)
                        {
                            // Rows are matched on the rate's text. "13" goes to tax1, "20" to
                            // tax2, "10" to taxa1 and "0" to tax0. Other rates are ignored, and a
                            // rate with no row keeps 0.
                            if (Convert.ToString(row["Stproz"]) == "13") tax1 = Convert.ToDouble(row["g"]);
                            if (Convert.ToString(row["Stproz"]) == "20") tax2 = Convert.ToDouble(row["g"]);
                            if (Convert.ToString(row["Stproz"]) == "10") taxa1 = Convert.ToDouble(row["g"]);
                            if (Convert.ToString(row["Stproz"]) == "0") tax0 = Convert.ToDouble(row["g"]);
                        }
                    }
                    else
                    {
                        // The aggregate has no GROUP BY, so it returns exactly one row, and ISNULL
                        // turns an invoice without lines into zeros. Each sum is multiplied by 1 +
                        // 1/rate. A summed 20 at 20 % gives 20 × 6 = 120, 10 at 10 % gives 10 × 11
                        // = 110, and 13 at 13 % gives 13 / 0.13 × 1.13 = 113.
                        ST = Logik.DBAccess.Abfragetable(" SELECT isnull(ROUND( (sum([mwstb10])*11),2),0) as mwstb10 ,isnull(ROUND(sum([mwstb00]),2),0) as mwstb00 ,isnull(ROUND(((sum([mwstb13])/0.13)*1.13),2),0) as mwstb13   ,isnull(ROUND((sum([mwstb20])*6),2),0)  as mwstb20  FROM [dbo].[Rechnung11] where id = " + id);

                        foreach (DataRow row in ST.Rows)
                        {
                            // The loop body runs once, since the query yields a single row.
                            tax1 = Convert.ToDouble(row["mwstb13"]);
                            tax2 = Convert.ToDouble(row["mwstb20"]);
                            taxa1 = Convert.ToDouble(row["mwstb10"]);
                            tax0 = Convert.ToDouble(row["mwstb00"]);
                        }
                    }

                    
                    // Status 3 signs a Stornobeleg instead of a normal receipt. Its label is the
                    // invoice number and receipt number joined by a slash, for example "1045" and
                    // "12" give "1045/12".
                    if (st == 3)
                    {
                        // The tax values are passed in the order 20 %, 10 %, 13 %, 0 %, followed
                        // by a fixed 0.
                        Stornobeleg Sa = new Stornobeleg(tax2, taxa1, tax1, tax0, 0, dt1.Rows[0]["rnummer"].ToString() + "/" + belnr, dt1.Rows[0]["Datum"].ToString(), kassenbez, id, stringkassanr, DEPid);                      
                        btm = Sa.Signieren();
                    }
                    else
                    {
                        // Payment types are compared exactly, including "Bar  " with two trailing
                        // spaces. Any other type that is not "Startbeleg" leaves btm as the blank
                        // bitmap.
                        if (Zahlungsart == "Bar  " || Zahlungsart == "Bankomat" || Zahlungsart == "Bar" || Zahlungsart == "Beleg")
                        {
                            Beleg Ba = new Beleg(tax2, taxa1, tax1, tax0, 0, dt1.Rows[0]["rnummer"].ToString() + "/" + belnr, dt1.Rows[0]["Datum"].ToString(), kassenbez, id, stringkassanr, DEPid);
                            btm = Ba.Signieren();
                        }
                        if (Zahlungsart == "Startbeleg")
                        {                          
                            // A Startbeleg is signed with no tax amounts, only the register name,
                            // label, date, invoice id, register number and DEPid.
                            Startbeleg Ba = new Startbeleg(kassenbez, dt1.Rows[0]["rnummer"].ToString() + "/" + belnr, dt1.Rows[0]["Datum"].ToString(), id, stringkassanr, DEPid);
                            btm = Ba.Signieren();
                        }                        
                    }
                }
                else
                {
                    // A stored text of a single space keeps the blank bitmap. Any other stored
                    // text is rendered as a 150×150 QR image.
                    if (qrt != " ") btm = GenerateQR(150, 150, qrt);
                }

                // The final image, signed, regenerated or blank, overwrites qr.png. Its bytes are
                // also stored for the invoice through auftragimagea with the argument 5.
                btm.Save(System.IO.Path.Combine("c://Alrevan//Temp" + Properties.Settings.Default.rvs, "qr.png"));
                Byte[] dat = ImageToByte(btm);
                Logik.DBAccess.auftragimagea(id, dat, 5);
            }
            else
                Logik.DBAccess.StatusSp("update bezahlt set Kassenidentifikationsnummer = null where rechnungid =" + id);
            // The print row must exist, since Rows[0] is read without a count check.
            DataTable dt = Logik.DBAccess.RechnungenSelectPrintById(id);

            DataRow dr = dt.Rows[0];
            rechnungsbetrag = Convert.ToDouble(dr["Rechnungsbetrag"]);
            ansprechpartner = dr["Ansprechpartner"].ToString();
            if (dr["Bar"].ToString() == "Bar") bar = true;

            qr = System.IO.Path.Combine("c://Alrevan//Temp" + Properties.Settings.Default.rvs, "qr.png");

            // Art in the print row is overwritten with the qr.png path, so the bound data carries
            // the file path.
            dr["Art"] = qr;


            string cZhd = "";
            // "z. Hd. " is added before the contact only when the Ansprechpartnerzhd setting loads
            // and equals "1". Loading it reuses str, replacing the report name loaded above.
            if (Logik.Einstellungen.Instance.Laden("Ansprechpartnerzhd", out str)) if (str == "1") cZhd = "z. Hd. ";

            // Builds the address block in Anrede, one line per part. With a Titel set, the second
            // line is Titel, Vorname and Name1 even for company customers. Plz is printed only
            // together with a non-empty Ort. A country line is added unless Land is exactly
            // "Österreich".
            dr["Anrede"] = dr["Anrede"] + "\r\n";
            if (Convert.ToString(dr["Name1"]) != "")
                if (Convert.ToString(dr["Titel"]) != "")
                    dr["Anrede"] = dr["Anrede"] + Convert.ToString(dr["Titel"]) + " " + Convert.ToString(dr["Vorname"]) + " " + Convert.ToString(dr["Name1"]) + "\r\n";
                else if (Convert.ToBoolean(dr["Firmenkunde"]))
                    dr["Anrede"] = dr["Anrede"] + Convert.ToString(dr["Name1"]) + "\r\n";
                else if (Convert.ToString(dr["Vorname"]) != "")
                    dr["Anrede"] = dr["Anrede"] + Convert.ToString(dr["Vorname"]) + " " + Convert.ToString(dr["Name1"]) + "\r\n";
                else
                    dr["Anrede"] = dr["Anrede"] + Convert.ToString(dr["Name1"]) + "\r\n";

            if (Convert.ToString(dr["Name2"]) != "")
                dr["Anrede"] = dr["Anrede"] + Convert.ToString(dr["Name2"]) + "\r\n";
            if (Convert.ToString(dr["Ansprechpartner"]) != "")
                dr["Anrede"] = dr["Anrede"] + cZhd + Convert.ToString(dr["Ansprechpartner"]) + "\r\n";
            if (Convert.ToString(dr["Strasse"]) != "")
                dr["Anrede"] = dr["Anrede"] + Convert.ToString(dr["Strasse"]) + "\r\n";
            if (Convert.ToString(dr["Ort"]) != "")
                dr["Anrede"] = dr["Anrede"] + Convert.ToString(dr["Plz"]) + " " + Convert.ToString(dr["Ort"]) + "\r\n";
            if (Convert.ToString(dr["Land"]) != "Österreich")
                dr["Anrede"] = dr["Anrede"] + Convert.ToString(dr["Land"]) + "\r\n";
            b = Convert.ToString(dr["Liefer"]);
            // The edited row table is bound only after the address block and QR path are written
            // into it, so the report shows those changes.
            c1Report1.DataSource.Recordset = dt;
            Seitenansicht(0);
            _ppv.DocumentSource = c1Report1;


            DataTable dt2 = null;
            // Exportrechnung of the customer becomes the recipient only when exactly one customer
            // row is returned.
            dt2 = Logik.DBAccess.KundenSelectById(Convert.ToInt64(dt.Rows[0]["KundenId"]), Convert.ToInt16(reporttyp));
            if (dt2 != null && dt2.Rows.Count == 1)
                mail1An = dt2.Rows[0]["Exportrechnung"].ToString();
            // With no export address, Email1 is taken from the invoice's contact (kind 4) when the
            // print row names one, otherwise from the customer record again.
            if (mail1An == "")
            {
                if (ansprechpartner != "")
                    dt2 = Logik.DBAccess.AnsprechpartnerSelectByIdA(id, 4);
                else dt2 = Logik.DBAccess.KundenSelectById(Convert.ToInt64(dt.Rows[0]["KundenId"]), Convert.ToInt16(reporttyp));
                if (dt2 != null && dt2.Rows.Count == 1)
                {
                    mail1An = dt2.Rows[0]["Email1"].ToString();
                }
            }

            // With no row for the customer the line stays empty.
            if (dt2 != null && dt2.Rows.Count > 0)
                a = Convert.ToString(dt2.Rows[0]["Vorname"]) + " "
                    + Convert.ToString(dt2.Rows[0]["Name1"]) + " "
                    + Convert.ToString(dt2.Rows[0]["Strasse"]) + " "
                    + Convert.ToString(dt2.Rows[0]["Plz"]) + " "
                    + Convert.ToString(dt2.Rows[0]["Ort"]) + " "
                    + Convert.ToString(dt2.Rows[0]["Telefon1"]) + " "
                    + Convert.ToString(dt2.Rows[0]["Telefon2"]) + " "
                    + Convert.ToString(dt2.Rows[0]["Telefon3"]);
            anummer = Convert.ToString(dt.Rows[0]["rNummer"]);
            datum = Convert.ToDateTime(dt.Rows[0]["Datum"]);
            ansprechpartner = Convert.ToString(dt.Rows[0]["ansprechpartner"]);
            // The mail subject is "Rechnung " followed by the invoice number, for example
            // "Rechnung 1045".
            mail1Betreff = "Rechnung " + anummer;
            // The invoice lists hand m = true to print at once, as Viewer.OpenRechnungens does.
            if (m) drucken();
        }
        /// <summary>
        /// Binds the "Lieferschein_ID" layout to the Lieferschein1 row of id. With t true it
        /// renders, prints and closes the viewer; otherwise it shows the preview.
        /// </summary>
        public void OpenLieferschein(long id, bool t)
        {
            reporttyp = RvsTyp.Lieferschein;
            // DoEvents lets the form process pending window messages before the report is loaded.
            System.Windows.Forms.Application.DoEvents();
            conn.ConnectionString = Properties.Settings.Default.con;
            //' create connectionstring
            string constr = Properties.Settings.Default.con;
            connString = "Provider=SQLOLEDB.1;" + constr;
            Id = id;
            string pfadzudatei = "c://Alrevan//Temp" + Properties.Settings.Default.rvs + "//Verkauf_Report.flxr";

            c1Report1.Load(pfadzudatei, "Lieferschein_ID");

            daten = Logik.DBAccess.Abfragetable(" select * from Lieferschein1  where Lieferschein1.id = " + id);
            c1Report1.DataSource.Recordset = daten;

            c1Report1.DataSource.ConnectionString = connString;
            Id = id;
            // farbe must run before the checkbox tests below, because getkopffus sets both boxes
            // from the delivery-note settings.
            farbe();

            string img;
            // A checked box places the configured header image file from the temp folder into
            // Field3. The footer image goes into Field4 in the same way. An unchecked box or a
            // missing setting leaves the layout's own picture.
            if (checkBoxKopf.Checked)
            {
                if (Logik.Einstellungen.Instance.Laden("StReportImagename", out img))
                {
                    string pfadzudateihtml = System.IO.Path.Combine("c://Alrevan//Temp" + Properties.Settings.Default.rvs, img);
                    C1.Win.FlexReport.ImageField picturekopf = (C1.Win.FlexReport.ImageField)c1Report1.Fields["Field3"];
                    picturekopf.Picture = pfadzudateihtml;
                }
            }
            if (checkBoxFus.Checked)
            {
                if (Logik.Einstellungen.Instance.Laden("StReportFImagename", out img))
                {
                    string pfadzudateihtml = System.IO.Path.Combine("c://Alrevan//Temp" + Properties.Settings.Default.rvs, img);
                    C1.Win.FlexReport.ImageField picturefus = (C1.Win.FlexReport.ImageField)c1Report1.Fields["Field4"];
                    picturefus.Picture = pfadzudateihtml;
                }
            }
            DataTable dt2 = null;

            // ansprechpartner still holds the value from the last document opened on this form.
            // Empty or three spaces selects the customer record; anything else selects the
            // delivery note's contact (kind 3).
            if (ansprechpartner != "" & ansprechpartner != "   ")
                dt2 = Logik.DBAccess.AnsprechpartnerSelectByIdA(id, 3);
            else dt2 = Logik.DBAccess.KundenSelectById(Convert.ToInt64(daten.Rows[0]["KundenId"]), Convert.ToInt16(reporttyp));

            // A recipient is set only for exactly one row, while the info line below needs just
            // one row or more.
            if (dt2 != null && dt2.Rows.Count == 1)
            {
                mail1An = dt2.Rows[0]["Email1"].ToString();
            }

            if (dt2 != null && dt2.Rows.Count > 0)
                a = Convert.ToString(dt2.Rows[0]["Vorname"]) + " "
                   + Convert.ToString(dt2.Rows[0]["Name1"]) + " "
                   + Convert.ToString(dt2.Rows[0]["Strasse"]) + " "
                   + Convert.ToString(dt2.Rows[0]["Plz"]) + " "
                   + Convert.ToString(dt2.Rows[0]["Ort"]) + " "
                   + Convert.ToString(dt2.Rows[0]["Telefon1"]) + " "
                   + Convert.ToString(dt2.Rows[0]["Telefon2"]) + " "
                   + Convert.ToString(dt2.Rows[0]["Telefon3"]);
            // Number and date come from the lNummer1 and Datum columns of the first delivery-note
            // row, which must exist.
            anummer = Convert.ToString(daten.Rows[0]["lNummer1"]);
            datum = Convert.ToDateTime(daten.Rows[0]["Datum"]);
            mail1Betreff = "Lieferschein " + anummer;
            Seitenansicht(0);
            if (t)
            {
                // Rendering first gives drucken a finished document before the viewer closes.
                c1Report1.Render();
                drucken();
                this.Close();
            }
            else
            {
                _ppv.DocumentSource = c1Report1;

            }


        }
        /// <summary>
        /// Follows the delivery-note flow with the "Preisanfrage" layout. The partner comes from
        /// the row's LieferantId, looked up through KundenSelectById with the Preisanfrage type.
        /// The preview is always shown, whatever t is.
        /// </summary>
        public void OpenPreisanfrage(long id, bool t)
        {
            reporttyp = RvsTyp.Preisanfrage;
            System.Windows.Forms.Application.DoEvents();
            conn.ConnectionString = Properties.Settings.Default.con;
            //' create connectionstring
            string constr = Properties.Settings.Default.con;
            connString = "Provider=SQLOLEDB.1;" + constr;
            string pfadzudatei = "c://Alrevan//Temp" + Properties.Settings.Default.rvs + "//Verkauf_Report.flxr";
            c1Report1.Load(pfadzudatei, "Preisanfrage");
            DataTable dt1 = Logik.DBAccess.PreisanfrageSelectPrintById(id);

            c1Report1.DataSource.Recordset = dt1;
            c1Report1.DataSource.ConnectionString = connString;
            Id = id;
            farbe();

            string img;
            if (checkBoxKopf.Checked)
            {
                if (Logik.Einstellungen.Instance.Laden("StReportImagename", out img))
                {
                    string pfadzudateihtml = System.IO.Path.Combine("c://Alrevan//Temp" + Properties.Settings.Default.rvs, img);
                    C1.Win.FlexReport.ImageField picturekopf = (C1.Win.FlexReport.ImageField)c1Report1.Fields["Field3"];
                    picturekopf.Picture = pfadzudateihtml;
                }
            }
            if (checkBoxFus.Checked)
            {
                if (Logik.Einstellungen.Instance.Laden("StReportFImagename", out img))
                {
                    string pfadzudateihtml = System.IO.Path.Combine("c://Alrevan//Temp" + Properties.Settings.Default.rvs, img);
                    C1.Win.FlexReport.ImageField picturefus = (C1.Win.FlexReport.ImageField)c1Report1.Fields["Field4"];
                    picturefus.Picture = pfadzudateihtml;
                }
            }
            Seitenansicht(0);
            _ppv.DocumentSource = c1Report1;

            DataTable dt2 = null;

            if (ansprechpartner != "" & ansprechpartner != "   ")
                dt2 = Logik.DBAccess.AnsprechpartnerSelectByIdA(id, 3);
            else dt2 = Logik.DBAccess.KundenSelectById(Convert.ToInt64(dt1.Rows[0]["LieferantId"]), Convert.ToInt16(reporttyp));

            if (dt2 != null && dt2.Rows.Count == 1)
            {
                mail1An = dt2.Rows[0]["Email1"].ToString();
            }

            if (dt2 != null && dt2.Rows.Count > 0)
                a = Convert.ToString(dt2.Rows[0]["Vorname"]) + " "
                   + Convert.ToString(dt2.Rows[0]["Name1"]) + " "
                   + Convert.ToString(dt2.Rows[0]["Strasse"]) + " "
                   + Convert.ToString(dt2.Rows[0]["Plz"]) + " "
                   + Convert.ToString(dt2.Rows[0]["Ort"]) + " "
                   + Convert.ToString(dt2.Rows[0]["Telefon1"]) + " "
                   + Convert.ToString(dt2.Rows[0]["Telefon2"]) + " "
                   + Convert.ToString(dt2.Rows[0]["Telefon3"]);
            anummer = Convert.ToString(dt1.Rows[0]["anummer"]);
            datum = Convert.ToDateTime(dt1.Rows[0]["Datum"]);
            mail1Betreff = "Preisanfrage " + anummer;
        }
        /// <summary>
        /// Reads the header (kopf…) and footer (fus…) flags for the current reporttyp. For Mahnung
        /// the key depends on h: "1" uses kopfMahnung, "2" to "4" use the suffixes 1 to 3. The
        /// checkboxes get the inverted values, so a stored true leaves a box unchecked. Types not
        /// listed, or h outside "1"–"4", leave both flags false, so both boxes end up checked. The
        /// returned string is always empty.
        /// </summary>
        private string getkopffus()
        {
            string s = "";

            bool k = false;
            bool f = false;

            switch (reporttyp)
            {
                case RvsTyp.Angebot:
                    Logik.Einstellungen.Instance.Laden("kopfAngebot", out k);
                    Logik.Einstellungen.Instance.Laden("fusAngebot", out f);
                    break;
                case RvsTyp.Lieferschein:
                    Logik.Einstellungen.Instance.Laden("kopfLieferschein", out k);
                    Logik.Einstellungen.Instance.Laden("fusLieferschein", out f);
                    break;
                case RvsTyp.Auftrag:
                    Logik.Einstellungen.Instance.Laden("kopfAuftrag", out k);
                    Logik.Einstellungen.Instance.Laden("fusAuftrag", out f);
                    break;
                case RvsTyp.Rechnung:
                    Logik.Einstellungen.Instance.Laden("kopfRechnung", out k);
                    Logik.Einstellungen.Instance.Laden("fusRechnung", out f);
                    break;
                case RvsTyp.Preisanfrage:
                    Logik.Einstellungen.Instance.Laden("kopfPreisan", out k);
                    Logik.Einstellungen.Instance.Laden("fusPreisan", out f);
                    break;
                case RvsTyp.Bestellung:
                    Logik.Einstellungen.Instance.Laden("kopfBestellung", out k);
                    Logik.Einstellungen.Instance.Laden("fusBestellung", out f);
                    break;
                case RvsTyp.Mahnung:
                    switch (h)
                    {
                        case "1":
                            Logik.Einstellungen.Instance.Laden("kopfMahnung", out k);
                            Logik.Einstellungen.Instance.Laden("fusMahnung", out f);
                            break;
                        case "2":
                            Logik.Einstellungen.Instance.Laden("kopfMahnung1", out k);
                            Logik.Einstellungen.Instance.Laden("fusMahnung1", out f);
                            break;
                        case "3":
                            Logik.Einstellungen.Instance.Laden("kopfMahnung2", out k);
                            Logik.Einstellungen.Instance.Laden("fusMahnung2", out f);
                            break;
                        case "4":
                            Logik.Einstellungen.Instance.Laden("kopfMahnung3", out k);
                            Logik.Einstellungen.Instance.Laden("fusMahnung3", out f);
                            break;
                    }
                    break;
            }
            if (k) k = false; else k = true;
            if (f) f = false; else f = true;


            checkBoxKopf.Checked = k;
            checkBoxFus.Checked = f;
            // Each checkbox image follows its state: pickok when checked, pick when not.
            if (checkBoxKopf.Checked) checkBoxKopf.Image = Properties.Resources.pickok; else checkBoxKopf.Image = Properties.Resources.pick;
            if (checkBoxFus.Checked) checkBoxFus.Image = Properties.Resources.pickok; else checkBoxFus.Image = Properties.Resources.pick;
            return s;
        }
        /// <summary>
        /// Loads the "Elba_sepa_lastschrift" layout through a SQL RecordSource, not a DataTable.
        /// reporttyp is set to Lieferschein, so farbe uses the delivery-note header and footer
        /// settings.
        /// </summary>
        public void OpenSepa(long id, bool t)
        {
            reporttyp = RvsTyp.Lieferschein;
            System.Windows.Forms.Application.DoEvents();
            conn.ConnectionString = Properties.Settings.Default.con;
            //' create connectionstring
            string constr = Properties.Settings.Default.con;
            connString = "Provider=SQLOLEDB.1;" + constr;
            string pfadzudatei = "c://Alrevan//Temp" + Properties.Settings.Default.rvs + "//Verkauf_Report.flxr";

            c1Report1.Load(pfadzudatei, "Elba_sepa_lastschrift");
            // Here id is a customer id, since the query reads Kunden directly; it is not kept as the
            // document's Id, which printing, saving and mailing take for a delivery note's.
            c1Report1.DataSource.RecordSource = "SELECT id, isnull([Titel],'') +[Name1]+ isnull(' '+vorname,'') as name  ,[Strasse] +' '+ [Plz] +' '+ [Ort] as ort,  [IBAN],kundennummer   FROM   [rvs_Tormetra].[dbo].[Kunden]  where id = " + id;
            c1Report1.DataSource.ConnectionString = connString;
            farbe();
            _ppv.DocumentSource = c1Report1;
        }
        /// <summary>
        /// Loads the "Auftragannehmen" layout, fed by the auftragannehmen procedure. With m true it
        /// prints straight to the default printer; otherwise it shows the preview. farbe is not
        /// called, so button colours and checkboxes keep their previous state.
        /// </summary>
        public void Openauftragannehmen(string id, bool m)
        {
            reporttyp = RvsTyp.Preisanfrage;
            System.Windows.Forms.Application.DoEvents();
            conn.ConnectionString = Properties.Settings.Default.con;
            //' create connectionstring
            string constr = Properties.Settings.Default.con;
            connString = "Provider=SQLOLEDB.1;" + constr;
            string pfadzudatei = "c://Alrevan//Temp" + Properties.Settings.Default.rvs + "//Verkauf_Report.flxr";

            c1Report1.Load(pfadzudatei, "Auftragannehmen");
            // The string id is parsed as a long, so a non-numeric id throws FormatException before
            // any query runs. The number is written back in invariant form, for example "42" gives
            // "auftragannehmen (42)".
            long auftragId = Convert.ToInt64(id, System.Globalization.CultureInfo.InvariantCulture);
            c1Report1.DataSource.RecordSource = "auftragannehmen (" + auftragId.ToString(System.Globalization.CultureInfo.InvariantCulture) + ")";
            c1Report1.DataSource.ConnectionString = connString;
            if (m)
            {
                c1Report1.Render();
                // A new PrintDocument's settings name the system default printer, and that name is
                // copied into fresh print options before printing.
                PrintDocument Drucker = new PrintDocument();
                string strDefaultPrinter = Drucker.PrinterSettings.PrinterName;
                C1.Win.C1Document.C1PrintOptions POptions = new C1.Win.C1Document.C1PrintOptions();
                POptions.PrinterSettings = new System.Drawing.Printing.PrinterSettings();
                POptions.PageSettings = new System.Drawing.Printing.PageSettings();
                POptions.PrinterSettings.PrinterName = strDefaultPrinter;
                c1Report1.Print(POptions);
            }
            else
            {
                _ppv.DocumentSource = c1Report1;
            }
            Seitenansicht(0);
        }
        /// <summary>
        /// Binds the "Bestellung" layout to the order's print rows. The recipient comes from the
        /// order's contact (kind 11) when ansprechpartner is set, otherwise from the supplier in
        /// LieferantId. Unlike the other document types, no customer info line is built here.
        /// </summary>
        public void OpenBestellung(long id, bool t)
        {
            reporttyp = RvsTyp.Bestellung;
            System.Windows.Forms.Application.DoEvents();
            conn.ConnectionString = Properties.Settings.Default.con;
            //' create connectionstring
            string constr = Properties.Settings.Default.con;
            connString = "Provider=SQLOLEDB.1;" + constr;
            string pfadzudatei = "c://Alrevan//Temp" + Properties.Settings.Default.rvs + "//Verkauf_Report.flxr";

            c1Report1.Load(pfadzudatei, "Bestellung");
            DataTable dt1 = Logik.DBAccess.BestellSelectPrintById(id);

            c1Report1.DataSource.Recordset = dt1;

            c1Report1.DataSource.ConnectionString = connString;
            Id = id;
            farbe();

            string img;
            if (checkBoxKopf.Checked)
            {
                if (Logik.Einstellungen.Instance.Laden("StReportImagename", out img))
                {
                    string pfadzudateihtml = System.IO.Path.Combine("c://Alrevan//Temp" + Properties.Settings.Default.rvs, img);
                    C1.Win.FlexReport.ImageField picturekopf = (C1.Win.FlexReport.ImageField)c1Report1.Fields["Field3"];
                    picturekopf.Picture = pfadzudateihtml;
                }
            }
            if (checkBoxFus.Checked)
            {
                if (Logik.Einstellungen.Instance.Laden("StReportFImagename", out img))
                {
                    string pfadzudateihtml = System.IO.Path.Combine("c://Alrevan//Temp" + Properties.Settings.Default.rvs, img);
                    C1.Win.FlexReport.ImageField picturefus = (C1.Win.FlexReport.ImageField)c1Report1.Fields["Field4"];
                    picturefus.Picture = pfadzudateihtml;
                }
            }
            Seitenansicht(0);
            DataTable dt2 = null;

            if (ansprechpartner != "")
                dt2 = Logik.DBAccess.AnsprechpartnerSelectByIdA(id, 11);
            else dt2 = Logik.DBAccess.LieferantenSelectById(Convert.ToInt64(dt1.Rows[0]["LieferantId"]));

            if (dt2 != null && dt2.Rows.Count == 1)
            {
                mail1An = dt2.Rows[0]["Email1"].ToString();
            }


            // Number and date are read from the first order row, which must exist. The subject
            // becomes "Bestellung " followed by that number.
            anummer = Convert.ToString(dt1.Rows[0]["anummer"]);
            datum = Convert.ToDateTime(dt1.Rows[0]["Datum"]);
            mail1Betreff = "Bestellung " + anummer;
            _ppv.DocumentSource = c1Report1;
        }

    }
}
