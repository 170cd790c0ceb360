/*
 * Fills FlexReport documents and shows them in the form's preview control _ppv. OpenAuswertung
 * picks one accounting report definition by the exact text in a. It binds that report to the
 * database through connString with a SQL query or table function bounded by d1 and d2, fills
 * header fields, and hands it to the preview; when m is set it prints at once and closes.
 * checkBoxKopf_Click switches the header image on the loaded report. cmdSend1 exports the current
 * report and attaches it to the Mail window kept in mail1; for reminders it may add an invoice
 * PDF, then it shows the mail and may print a copy marked "Kopie" before closing.
 */
using System;
using System.Diagnostics;
using System.Drawing;
using System.Windows.Forms;
using TeldaTec.Logik;
using System.IO;
using WeifenLuo.WinFormsUI.Docking;
using System.Drawing.Printing;
using C1.Win.C1BarCode;

using ZXing;
using System.Linq;
using C1.Win.FlexReport;
using C1.Win.C1Document;

namespace TeldaTec.Win
{
	public partial class FlexViewer : WeifenLuo.WinFormsUI.Docking.DockContent
	{
  /// <summary>
  /// Each branch is a separate if on the exact caption in a, so at most one matches. If none
  /// matches, no definition is loaded and c1Report1 keeps whatever it held before. Only the
  /// connection string and the preview handoff at the end still run. Dates are cut with
  /// ToString().Substring(0, 10), which keeps the date part when the current culture writes dates
  /// as ten characters, e.g. 31.12.2023 00:00:00 becomes 31.12.2023.
  /// </summary>
  public  void OpenAuswertung(string a, bool m,DateTime d1, DateTime d2)
        {
            string h;
            // Every branch loads its named report from this one definition file in the temp folder
            // chosen by the rvs setting.
            string report1 = "c://Alrevan//Temp" + Properties.Settings.Default.rvs + "//Fibu_Report.flxr";
            if (a == "Summen- u. Saldenliste Jahre")
            {

                c1Report1.Load(report1, "Saldoliste_jahre");
                // Sums soll and haben per account for the period d1 to d2. Four correlated
                // subqueries add the same sums for that period moved back one year (f, fh) and two
                // years (vf, vfh). Each upper bound gets " 23:59" appended, so bookings on the
                // last day are included. Only rows with ktrnr from 0 to 9999 are counted.
                c1Report1.DataSource.RecordSource = " SELECT   [Ktonr] ,r.[Konto] ,Klasse,SUM(soll) as soll,SUM(haben) as haben,  (select SUM(soll)  from [Fibu_Buchungsdetails] bb  left outer join Fibu_Buch bu on bu.id = bb.buchungid   where kontonr = b.kontonr  and  bu.bdat between '" + d1.AddYears(-1).ToString().Substring(0, 10) + "' and '" + d2.AddYears(-1).ToString().Substring(0, 10) + " 23:59'  ) as f  ,(select SUM(haben)  from [Fibu_Buchungsdetails] bb  left outer join Fibu_Buch bu on bu.id = bb.buchungid   where kontonr = b.kontonr  and  bu.bdat between'" + d1.AddYears(-1).ToString().Substring(0, 10) + "' and '" + d2.AddYears(-1).ToString().Substring(0, 10) + " 23:59' ) as fh,  (select SUM(soll)  from [Fibu_Buchungsdetails] bb  left outer join Fibu_Buch bu on bu.id = bb.buchungid   where kontonr = b.kontonr  and  bu.bdat between '" + d1.AddYears(-2).ToString().Substring(0, 10) + "' and '" + d2.AddYears(-2).ToString().Substring(0, 10) + " 23:59'   ) as vf  \t,(select SUM(haben)  from [Fibu_Buchungsdetails] bb  left outer join Fibu_Buch bu on bu.id = bb.buchungid   where kontonr = b.kontonr  and  bu.bdat between '" + d1.AddYears(-2).ToString().Substring(0, 10) + "' and '" + d2.AddYears(-2).ToString().Substring(0, 10) + " 23:59'   ) as vfh    FROM  [Fibu_Buchungsdetails] b    left outer join Fibu_Buch bu on bu.id = b.buchungid      left outer join [fibu_Rahmen] r on b.Kontonr = r.Ktonr   where  bu.bdat between'" + d1.ToString().Substring(0, 10) + "' and '" + d2.ToString().Substring(0, 10) + " 23:59' and      ktrnr between 0000 and 9999   group by r.[Ktonr] ,r.[Konto] ,Klasse ,Saldovortrag ,b.kontonr ";
                c1Report1.DataSource.ConnectionString = connString;
                Stamm();
                TextField fieldb3 = (TextField)c1Report1.Fields["Fieldb3"];
                fieldb3.Text = "Buchungen von " + d1.ToString().Substring(0, 10) + " bis " + d2.ToString().Substring(0, 10);

                TextField fieldb4 = (TextField)c1Report1.Fields["Fieldb4"];
                fieldb4.Text = "Kontenart " + a;
                TextField fieldb5 = (TextField)c1Report1.Fields["Fieldb5"];
                fieldb5.Text = "Kostenstelle ";
                TextField fieldb6 = (TextField)c1Report1.Fields["Fieldb5"];
                fieldb6.Text = "Konstenträger";


            }
            // Customer open items come from a union of two queries on Fibu_Op. Both need Betragh
            // different from Betrags and B_art 0. Both also need an account number from 199999 to
            // 299999.
            if (a == "OP-Liste Kunden")
            {

                c1Report1.Load(report1, "Op_liste");

                c1Report1.DataSource.ConnectionString = connString;
                // The first part takes items dated before d2 under their current Kontonr. The
                // second part takes items whose altKontoNr is in range and that are dated after
                // d2, keeping only the earliest such row per altKontoNr and Rechnungid, and
                // reports them under altKontonr. d2 is concatenated with its full default
                // ToString, time included.
                c1Report1.DataSource.RecordSource = "SELECT op.[Kontonr],r.name1+' '+ISNULL(r.vorname,'') +' '+ ISnull(r.strasse,'') as name, suM([Betrags]) as soll  ,sum([Betragh]) as haben,op.Rechnungid,rnummer,r.datum,op.datum FROM [dbo].[Fibu_Op] op    left outer join Rechnungen r on r.id = op.rechnungid   where Betragh <> Betrags and B_art = 0 and op.KontoNr between 199999 and 299999  and op.datum < '" + d2 + "'    group by op.[Kontonr],op.Rechnungid,r.strasse,r.vorname,r.name1,rnummer,r.datum,op.datum   union    SELECT op.[altKontonr] as kontonr,r.name1+' '+ISNULL(r.vorname,'') +' '+ ISnull(r.strasse,'') as name,    suM([Betrags]) as soll  ,sum([Betragh]) as haben,   op.Rechnungid,rnummer,r.datum,op.datum  FROM [dbo].[Fibu_Op] op     left outer join Rechnungen r on r.id = op.rechnungid   where Betragh <> Betrags and B_art = 0 and op.altKontoNr between 199999 and 299999   and op.datum > '" + d2 + "' and op.datum = ( select MIN(datum) from  [dbo].[Fibu_Op] where op.altKontoNr = altKontoNr and Rechnungid = op.Rechnungid and datum > '" + d2 + "' )     group by op.[altKontonr],op.Rechnungid,r.strasse,r.vorname,r.name1,rnummer,r.datum,op.datum ";
                TextField field10b = (TextField)c1Report1.Fields["Field10"];
                field10b.Text = " Stichtag: " + d2;

                TextField titleb = (TextField)c1Report1.Fields["titleLbl"];
                titleb.Text = "   Op_liste Kunden ";

     
            }
            if (a == "OP-Liste Lieferanten")
            {

                c1Report1.Load(report1, "Op_liste");

                c1Report1.DataSource.ConnectionString = connString;
                // RecordSource here calls the table function Fibu_LieferantenOP with d2 as the
                // first argument and d1 as the second.
                c1Report1.DataSource.RecordSource = " [dbo].[Fibu_LieferantenOP]  ('"+d2 + "','" +d1+"')";
                TextField field10b = (TextField)c1Report1.Fields["Field10"];
                field10b.Text = " Stichtag: " + d2;

                TextField titleb = (TextField)c1Report1.Fields["titleLbl"];
                titleb.Text = "   Op_liste Lieferanten ";
            }
            // Supplier and customer lists share the Op_liste definition and differ only in data
            // source and title text.
            if (a == "Buchungsjournal")
            {

                c1Report1.Load(report1, "Buchungsjournal");
                c1Report1.DataSource.ConnectionString = connString;
                // Lists every booking line between d1 and d2, ordered by booking id and then bnr,
                // and leaves out lines with bnr 4. Lines whose text is 'Saldovortrag' show esoll
                // and ehaben instead of soll and haben. Account names come from the chart rows of
                // year d2.Year.
                c1Report1.DataSource.RecordSource = "SELECT [Bdat],b.id as Belegnr ,[Kontonr]    , r.konto,case when text ='Saldovortrag' then esoll else soll end as soll       , case when text ='Saldovortrag' then ehaben else haben end as haben,Text     FROM [fibu_BUCH] b     left outer join [Fibu_Buchungsdetails] bu on bu.BuchungId = b.id    left  outer join Fibu_RAHMEN r on r.Ktonr = Kontonr   and r.jahr =   " + d2.Year + "   where bnr <> 4 and  bdat between '" + d1 + "' and '" + d2 + "'   order by Belegnr,bnr ";

            }
            if (a == "Wareneingangsbuch")
            {

                c1Report1.Load(report1, "Wareneingangsbuch");
                // The rvs_Tormetra installation builds the book from deliveries instead. Belegnr
                // is a running number by descending delivery id, and tax is Summe*MwStSatz/100,
                // e.g. 200 at 19 gives 38.
                if (Properties.Settings.Default.rvs1 != "rvs_Tormetra")
                    c1Report1.DataSource.RecordSource = "SELECT r.Konto ,[LieferantId]   ,[Datum]      ,Belegnr,w.text,Steuerbetrag,soll,Fibu_Buchungsdetails.Stproz      FROM [Fibu_Wareneingangsbuch] w      left outer join Fibu_RAHMEN r on Ktonr = LieferantId   and r.jahr =   " + d2.Year + "    left outer join fibu_buch on fibu_buch.id = [BuchId]      left outer join Fibu_Buchungsdetails on BuchungId  = [BuchId] and Bnr = 2     where w.datum between '" + d1.ToString().Substring(0, 10) + "' and '" + d2.ToString().Substring(0, 10) + "' order by Belegnr  ";
                else
                    c1Report1.DataSource.RecordSource = "        SELECT [LieferantId]    ,[Datum],ROW_NUMBER() OVER(ORDER BY l.id DESC) AS  Belegnr,[Text]       ,[Menge],[MwStSatz] as Stproz , Summe as soll ,Summe*(MwStSatz/100) as Steuerbetrag ,li.name1 as Konto    ,externenr  FROM [Lieferungen] l  left outer join Lieferungen1Details ll on ll.LieferungId= l.id    left outer join lieferanten li on li.id = LieferantId    where l.datum between '" + d1.ToString().Substring(0, 10) + "' and '" + d2.ToString().Substring(0, 10) + "' order by datum  ";
                c1Report1.DataSource.ConnectionString = connString;

                // The company name and the date-range line are written only when the Firmenname
                // setting loads. Otherwise both header fields keep the text stored in the report
                // definition.
                if (Einstellungen.Instance.Laden("Firmenname", out h))
                {
                    TextField field1 = (TextField)c1Report1.Fields["Fieldname"];
                    field1.Text = h;

                    TextField fieldb1 = (TextField)c1Report1.Fields["Fieldb1"];
                    fieldb1.Text = "Buchungen von " + d1.ToString().Substring(0, 10) + " bis " + d2.ToString().Substring(0, 10);
                }
                

            }
            if (a == "Gewinn u. Verlustrechnung")
            {

                c1Report1.Load(report1, "GUV");
                c1Report1.DataSource.RecordSource = "    select b.Posnr,b.Pfad ,b.VarText ,b.Varbez, case when b.s-h < 0 then  0     else b.s-b.h end as ss,  case when b.s-b.h < 0 then  h-s  else 0 end as hh,b.Kennzahl,gruppe  from(    SELECT [Posnr]   ,[VarText],Kennzahl,Pfad,   [Varbez], sum(soll) as s ,sum(haben) as h,  ( select VarTExt from  [Fibu_ausdef] g where g.gruppe =f.gruppe and kennzahl= 0 ) as gruppe     FROM    [Fibu_ausdef] f     left outer join fibu_Rahmen ra on  guvpos =f.[Varbez]        left outer join fibu_Buchungsdetails  de on kontonr = Ktonr    left outer join fibu_buch b on de .buchungid = b.id     where Kennung ='GUV'and Kennzahl > 0   and bdat between '" + d1.ToString().Substring(0, 10) + "' and '" + d2.ToString().Substring(0, 10) + "'     group by [Posnr]   ,[VarText] ,[Varbez],Kennzahl ,Pfad,gruppe  ) as b  order by Varbez,  b.Posnr ";
                // Profit and loss rows come from the FibuGuV table function, given d1, d2 ending
                // at 23:55, and two further arguments of 1.
                c1Report1.DataSource.RecordSource = " [dbo].[FibuGuV] ('" + d1.ToString().Substring(0, 10) + "','" + d2.ToString().Substring(0, 10) + " 23:55',1,1)";
                c1Report1.DataSource.ConnectionString = connString;
                if (Einstellungen.Instance.Laden("Firmenname", out h))
                {
                    TextField field1 = (TextField)c1Report1.Fields["Fieldname"];
                    field1.Text = h;

                    TextField fieldb1 = (TextField)c1Report1.Fields["Fieldb1"];
                    fieldb1.Text = "Buchungen von " + d1.ToString().Substring(0, 10) + " bis " + d2.ToString().Substring(0, 10);
                }
            }
            if (a == "Betriebswirtschaftliche Auswertung")
            {
                c1Report1.Load(report1, "BW");
                // Groups bookings by the BWA positions whose Varbez matches an account's bwapos.
                // Each position's balance goes into one column: when soll exceeds haben it goes to
                // ss, otherwise to hh. Example: s = 500 and h = 800 gives ss 0 and hh 300.
                c1Report1.DataSource.RecordSource = "    select b.Posnr,b.Pfad ,b.VarText ,b.Varbez, case when b.s-h < 0 then  0     else b.s-b.h end as ss,  case when b.s-b.h < 0 then  h-s  else 0 end as hh,b.Kennzahl  from(    SELECT [Posnr]   ,[VarText],Kennzahl,Pfad,   [Varbez], sum(soll) as s ,sum(haben) as h     FROM    [Fibu_ausdef] f     left outer join fibu_Rahmen ra on  bwapos =f.[Varbez]        left outer join fibu_Buchungsdetails  de on kontonr = Ktonr    left outer join fibu_buch b on de .buchungid = b.id     where Kennung ='BWA' and bdat between '" + d1.ToString().Substring(0, 10) + "' and '" + d2.ToString().Substring(0, 10) + "'     group by [Posnr]   ,[VarText] ,[Varbez],Kennzahl ,Pfad  ) as b  order by b.Posnr ";
                c1Report1.DataSource.ConnectionString = connString;
                if (Einstellungen.Instance.Laden("Firmenname", out h))
                {
                    // This definition holds the company name in Fieldname1, not Fieldname as in
                    // the other reports.
                    TextField field1 = (TextField)c1Report1.Fields["Fieldname1"];
                    field1.Text = h;

                    TextField fieldb1 = (TextField)c1Report1.Fields["Fieldb1"];
                    fieldb1.Text = "Buchungen von " + d1.ToString().Substring(0, 10) + " bis " + d2.ToString().Substring(0, 10);
                }
            }
            // Set again after the branches, so every path leaves c1Report1 with the current
            // connection string, even when no branch matched.
            c1Report1.DataSource.ConnectionString = connString;

            // With m the report is printed through the preview control and the form closes.
            // Without m it is only shown.
            if (m)
            {
                _ppv.DocumentSource = c1Report1;
                _ppv.Print();
                Close();
            }
            else
                _ppv.DocumentSource = c1Report1;

        }

        /// <summary>
        /// The button image follows the checked state. When checked and a StReportImagename setting
        /// exists, Field3 gets that file from the temp folder; when unchecked, Field3 is cleared.
        /// Reassigning DocumentSource makes the preview pick up the changed field.
        /// </summary>
        private void checkBoxKopf_Click(object sender, EventArgs e)
        {
            string name = "False";
            if (checkBoxKopf.Checked)
                checkBoxKopf.Image = Properties.Resources.pickok;
            else
                checkBoxKopf.Image = Properties.Resources.pick;
            if (checkBoxKopf.Checked)
                name = "True";
            if (checkBoxKopf.Checked)
            {
                string imagename;
                if (Einstellungen.Instance.Laden("StReportImagename", out imagename))
                {
                  
                    string uri = Path.Combine("c://Alrevan//Temp" + Properties.Settings.Default.rvs, imagename);
                    ImageField field3 = (ImageField)c1Report1.Fields["Field3"];
                    field3.Picture = uri;
                }
            }
            else
            {
                ImageField field3 = (ImageField)c1Report1.Fields["Field3"];
                field3.Picture = null;
                
            }
            _ppv.DocumentSource = c1Report1;
        }

        #region Menu strip

        private void tMainClose_Click(object sender, EventArgs e)
        {
            Close();
        }

        #endregion Menu strip
        #region Buttons unten


        /// <summary>
        /// The current report is exported first, so its file exists before it is attached. A new
        /// Mail is built only when none exists or the old one was disposed. Otherwise the user
        /// decides whether its fields are replaced, and answering No keeps the old attachments,
        /// body and recipients.
        /// </summary>
        private void cmdSend1()
        {
            bool neu = true;

            string downpath = getFileName(true);
            ExportReport(downpath);

            switch (reporttyp)
            {
                case RvsTyp.Proforma:
                    // Proforma documents use art 22 in the Mail constructor; other types keep the
                    // art value already set.
                    art = 22;
                    break;
            }
            if (mail1 == null || mail1.IsDisposed == true)
            {
                this.mail1 = new Mail(Id, rechnungsbetrag, ddatum, art, h, a, b, mailsach);
            }
            else
            {
                if ((MessageBox.Show("Sollen die bereits vorhandenen Mail-Daten (Felder) überschrieben werden?",
                              "Überschreiben?",
                               MessageBoxButtons.YesNo,
                               MessageBoxIcon.Question) == DialogResult.No))
                {
                    neu = false;
                }
            }
            if (neu)
            {
                mail1.AttachmentClear();
                mail1.AttachmentAdd(downpath);
                Debug.WriteLine("attachmentAdd: " + downpath);
                // A reminder also gets the invoice as a PDF. reporttyp is switched to Rechnung for
                // farbe() and the invoice report, and set back to Mahnung afterwards.
                if (reporttyp == RvsTyp.Mahnung)     // Mahnung automatisch dabei ?
                {
                    reporttyp = RvsTyp.Rechnung;
                    farbe();
                    var report1 = "c://Alrevan//Temp" + Properties.Settings.Default.rvs + "//Verkauf_Report.flxr";
                       c1FlexReport1.Load(report1, "Bericht_Rechnung");
                    // daten must hold at least one row, because zbart and RNummer are read from
                    // Rows[0].
                    daten = DBAccess.Abfragetable(" RechnungensammelSelectPrintByIde " + Id + ", 1,0,0,2 ");

                        c1FlexReport1.DataSource.Recordset = daten;
                        c1FlexReport1.DataSource.ConnectionString = connString;
                    string imagename;
                    // For zbart "2" a 150 by 150 QR code is built from the text returned by
                    // bankzahlung_mahnung. It is saved as qrb.png in the temp folder, and Fieldqrc
                    // points to that file.
                    if (Convert.ToString(daten.Rows[0]["zbart"]) == "2")
                    {
                        Bitmap bar1 = new Bitmap(10, 10);
                        string s = DBAccess.SQLExstring(" [dbo].[bankzahlung_mahnung]  " + Id + "," + h);
                        bar1 = GenerateQR(150, 150, s);
                        bar1.Save(Path.Combine("c://Alrevan//Temp" + Properties.Settings.Default.rvs, "qrb.png"));
                        ImageField field8 = (ImageField)c1FlexReport1.Fields["Fieldqrc"];
                        field8.Picture = Path.Combine("c://Alrevan//Temp" + Properties.Settings.Default.rvs, "qrb.png");
                    }

                    if (checkBoxKopf.Checked)
                    {
                        if (Einstellungen.Instance.Laden("StReportImagename", out imagename))
                        {
                          
                            downpath = Path.Combine("c://Alrevan//Temp" + Properties.Settings.Default.rvs, imagename);
                            ImageField field3 = (ImageField)c1FlexReport1.Fields["Field3"];
                            field3.Picture = downpath;
                        }
                    }
                    // The footer image is added only when checkBoxFus is checked and the
                    // StReportFImagename setting exists.
                    if (checkBoxFus.Checked)
                    {
                        if (Einstellungen.Instance.Laden("StReportFImagename", out imagename))
                        {
                          
                            string uri = Path.Combine("c://Alrevan//Temp" + Properties.Settings.Default.rvs, imagename);
                            ImageField field4 = (ImageField)c1FlexReport1.Fields["Field4"];
                            field4.Picture = uri;
                        }
                    }
                    var filter = new C1.Win.C1Document.Export.PdfFilter();
                    filter.ShowOptions = false;
                    var m = "c://Alrevan//Temp" + Properties.Settings.Default.rvs;
                    anummer =Convert.ToString( daten.Rows[0]["RNummer"]);
                    // The PDF is named after the invoice number, e.g. RNummer 1234 gives 1234.pdf
                    // in the temp folder, and any earlier file of that name is written over.
                    filter.FileName = m + "\\"+anummer +".pdf";
                        c1FlexReport1.RenderToFilter(filter);
                        mail1.AttachmentAdd(filter.FileName);

                    // Restoring Mahnung matters because the copy printing below tests reporttyp
                    // again.
                    reporttyp = RvsTyp.Mahnung;

                }

                // The body goes through umwandelntextsignatur and then umwandelntext before it is
                // set as RTF.
                mail1.BodyRtf = umwandelntext(umwandelntextsignatur(getmail1Body()));
                mail1.An = mail1An;
                mail1.Cc = mail1Cc;
                mail1.Betreff = mail1Betreff;

            }
            // The mail window is shown modally on the dock panel, so printing and closing wait
            // until it is dismissed.
            mail1.ShowDialog(DockPanel);
            // The copy marked "Kopie" is printed from c1Report1 only with the Fibu setting or for
            // rvs_CalroZo, and only for invoices and reminders.
            if (TeldaTec.Win.Properties.Settings.Default.Fibu || TeldaTec.Win.Properties.Settings.Default.rvs1 == "rvs_CalroZo")
            {
               
                if (reporttyp == RvsTyp.Rechnung || reporttyp == RvsTyp.Mahnung)
                {
                    TextField fieldk = (TextField)c1Report1.Fields["FieldKopie"];
                    fieldk.Text = "Kopie";
                    c1Report1.Render();
                   
                    // A fresh PrintDocument supplies the default printer's name. The copy goes
                    // there as a single copy with new page settings.
                    PrintDocument pd1 = new PrintDocument();
                    string strPrinter = pd1.PrinterSettings.PrinterName;
                    C1PrintOptions options = new C1PrintOptions();
                    options.PrinterSettings = new System.Drawing.Printing.PrinterSettings();
                    options.PageSettings = new System.Drawing.Printing.PageSettings();
                    options.PrinterSettings.PrinterName = strPrinter;
                    options.PrinterSettings.Copies = 1;
                    c1Report1.Print(options);
                }
            
            }
         // The viewer closes after every send, whether or not a copy was printed.
         Close();
        }

        /// <summary>
        /// Disposes the designer component container only on an explicit Dispose, then lets the
        /// docking base class release the window.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #endregion Buttons unten
    }
}
