/*
 * Produces the output for the report shown in the viewer: it prints it, saves it as a PDF and
 * mails it, then records the result in the database. The document kind in reporttyp drives every
 * path, choosing the PDF file name and mailsach code (getFileName), the mail template key
 * (getmail1Body), the copy count (druckanzahlf), the status-update SQL and the numeric art code.
 * Saving and printing both export the report, run that SQL and mail the file through emdruck when
 * the setting for that kind is on. Each then writes one row to EmailSp and closes the form.
 * getFileName runs before emdruck on both paths, so a newly created Mail receives the current
 * mailsach and art values.
 */
using System;
using System.Drawing.Printing;
using System.IO;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using System.Data.SqlClient;
using System.Drawing.Imaging;
using AForge.Vision.Motion;
using AForge.Video;
using AForge.Video.DirectShow;
using ZXing;
using C1.Win.C1Document;
using C1.Win.C1Document.Export;
using TeldaTec.Logik;
using C1.Win.FlexViewer;
using C1.Win.FlexReport;

namespace TeldaTec.Win
{
    public partial class FlexViewer : WeifenLuo.WinFormsUI.Docking.DockContent
    {
        /// <summary>
        /// Renders the report to a fixed PDF in the temp folder and opens a mail dialog with that
        /// file attached, addressed to the customer configured in the settings.
        /// </summary>
        private void button2_Click(object sender, System.EventArgs e)
        {
            string text4 = "/Dokument.pdf";
            // The folder is the temp root joined directly with the rvs setting, with no separator
            // added between them.
            string text5 = "c://Alrevan//Temp" + Win.Properties.Settings.Default.rvs;
            string filename = text5 + text4;
            string anrede;
            string subject = " ";
            string emIntern = "";
            if (Einstellungen.Instance.Laden("buchhaltungemail", out anrede))
            {
                subject = anrede;
            }
            if (Einstellungen.Instance.Laden("buchhaltungemailint", out anrede))
            {
                emIntern = anrede;
            }
            // ShowOptions false renders the PDF straight to the given file without showing the
            // export options dialog.
            C1.Win.C1Document.Export.PdfFilter pdfFilter = new C1.Win.C1Document.Export.PdfFilter();
            pdfFilter.ShowOptions = false;
            pdfFilter.FileName = filename;
            this.c1Report1.RenderToFilter(pdfFilter);

            // An existing Mail is reused while it is still open; emdruck disposes it after
            // sending, so after an automatic send this branch builds a fresh one with zero id,
            // amount and mailsach and art code 22.
            if (this.mail1 == null || this.mail1.IsDisposed)
            {
                this.mail1 = new Mail(0, 0.0, DateTime.Now,22,"","","", 0);
            }
            this.mail1.From = this.mail1.GetMailFrom();
            this.mail1.AttachmentClear();
            this.mail1.AttachmentAdd(filename);
            // Bcc is cleared before it is filled, so reusing the same Mail instance does not pile
            // up copy addresses from earlier calls.
            this.mail1.mail.Bcc.Clear();
            // Copy addresses come from the current row's Emailbcc column; only when that is empty
            // is the DivMMailName setting used, and only if Laden reports success.
            String emailbcc = Positionsdaten.Instance.SaRowId["Emailbcc"].ToString();
            if (emailbcc == "")
            {
                if (Einstellungen.Instance.Laden("DivMMailName", out emailbcc))
                {
                    string[] mls = emailbcc.Split(';');
                    for (int i = 0; i < mls.Length; i++)
                    {
                        if (mls[i].Trim().Length > 5)
                            this.mail1.mail.Bcc.Add(mls[i].Trim());
                    }
                }
            }
            else
            {
                string[] mls = emailbcc.Split(';');
                for (int i = 0; i < mls.Length; i++)
                {
                    if (mls[i].Trim().Length > 5)
                        this.mail1.mail.Bcc.Add(mls[i].Trim());
                }
            }
            // The recipient is the email1 column of the Kunden row whose id is the kundenid
            // setting, and this value replaces whatever the settings loaded into subject above.
            subject = DBAccess.SQLExstring(" select email1 from [dbo].[Kunden] where id =" + Win.Properties.Settings.Default.kundenid);

            this.mail1.mail.To.Add(subject);
            this.mail1.An = subject;
            this.mail1.Betreff = text4;

            // The stored template for the report kind first goes through umwandelntextsignatur,
            // and that result then goes through umwandelntext.
            this.mail1.BodyRtf = this.umwandelntext(this.umwandelntextsignatur(this.getmail1Body()));
            this.mail1.mail.IsBodyHtml = true;
            // ShowDialog is modal, so the handler returns only after the user closes the mail
            // window.
            this.mail1.ShowDialog();
        }
        /// <summary>
        /// Returns the text stored under the StArtikelMail setting, whatever Laden leaves in its
        /// out value.
        /// </summary>
        private string getmail1Body4()
        {
            string result = "";
            bool flag = false;
            bool flag2 = false;
            
            Einstellungen.Instance.Laden("StArtikelMail", out result);
            return result;
        }
        /// <summary>
        /// Looks up the mail body template for the current report kind; Proforma shares the
        /// Rechnung key, and Mahnung picks one of four keys by the reminder level in h.
        /// </summary>
        private string getmail1Body()
        {
            string result = "";
            bool flag = false;
            bool flag2 = false;
            // Kinds without a case here, such as Bericht, keep the initial empty string as the
            // body.
            switch (this.reporttyp)
            {
                case RvsTyp.Angebot:

                    Einstellungen.Instance.Laden("StAngeboteMail", out result);

                    break;
                case RvsTyp.Lieferschein:
                    Einstellungen.Instance.Laden("StLieferscheineMail", out result);

                    break;
                case RvsTyp.Auftrag:
                    Einstellungen.Instance.Laden("StAuftraegeMail", out result);

                    break;
                case RvsTyp.Rechnung:
                    Einstellungen.Instance.Laden("StRechnungenMail", out result);
                    break;

                case RvsTyp.Proforma:
                    Einstellungen.Instance.Laden("StRechnungenMail", out result);
                    break;
                case RvsTyp.Preisanfrage:
                    Einstellungen.Instance.Laden("StPreisanMail", out result);
                    break;
                case RvsTyp.Bestellung:
                    Einstellungen.Instance.Laden("StBestellMail", out result);
                    break;
                case RvsTyp.Gutschrift:
                    Einstellungen.Instance.Laden("StGutschriftMail", out result);
                    break;
                case RvsTyp.Lieferung1:
                    Einstellungen.Instance.Laden("StTimeMail", out result);
                    break;
                case RvsTyp.Mahnung:

                    // h is compared as text, so only "1" to "4" select a template; any other
                    // value, including " 1" or "5", leaves the result empty.
                    switch (this.h)
                    {
                        case "1":
                            Einstellungen.Instance.Laden("StMahnungMail", out result);
                            break;
                        case "2":
                            Einstellungen.Instance.Laden("StMahnungMail1", out result);
                            break;
                        case "3":
                            Einstellungen.Instance.Laden("StMahnungMail2", out result);
                            break;
                        case "4":
                            Einstellungen.Instance.Laden("StMahnungMail3", out result);
                            break;

                    }
                    break;
            }
            return result;
        }
        /// <summary>
        /// Pressing Enter prints the report once to the system's default printer, then closes the
        /// viewer with DialogResult OK.
        /// </summary>
        private void FlexReport_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (e.KeyChar == '\r')			// EnterKey
            {
                PrintDocument pd = new PrintDocument();
                // A new PrintDocument starts out with the default printer, so its name is taken
                // from there and copied into the C1 print options.
                string pdrName = pd.PrinterSettings.PrinterName;
                C1.Win.C1Document.C1PrintOptions options = new C1.Win.C1Document.C1PrintOptions();
                options.PrinterSettings = new PrinterSettings();

                options.PageSettings = new PageSettings();
                options.PrinterSettings.PrinterName = pdrName;

                c1Report1.Print(options);
                DialogResult = DialogResult.OK;
                Close();
            }

        }

        
        private void FlexReport_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (Win.Properties.Settings.Default.rvs1 == "rvs_Tormetra")
            {
                try
                {
                    // Stopping the video source is attempted only for the rvs_Tormetra setting.
                    // Any exception is dropped so closing goes on.
                    if (FinalFrame != null && FinalFrame.IsRunning) FinalFrame.Stop();
                }
                catch (Exception) { }
            }
            // The result is set to OK however the form is being closed, so callers cannot tell a
            // cancel from a finished print or save.
            this.DialogResult = System.Windows.Forms.DialogResult.OK;
        }
       
        private void FlexReport_KeyUp(object sender, KeyEventArgs e)
        {
            
        }
        /// <summary>
        /// Moves the focus to the tool strip combo box when the viewer opens, so key input goes
        /// there first.
        /// </summary>
        private void FlexReport_Load(object sender, EventArgs e)
        {
            toolStripComboBox1.Focus();
        }
        /// <summary>
        /// Saves the report as a PDF where the user picks, runs the status update for the document
        /// kind, mails the file if configured and logs the save; the form closes even if the dialog
        /// is cancelled.
        /// </summary>
        private void cmdSave_Click(object sender, EventArgs e)
        {
            // Marks the last output action as saved and writes the setting to disk right away, so
            // the value survives even if a later step throws.
            Win.Properties.Settings.Default.artgedruckt = "Gespeichert";
            Win.Properties.Settings.Default.Save();

            // getFileName(false) supplies just the suggested file name; it also sets mailsach and
            // creates the dated temp folder as a side effect.
            this.dlgSave.FileName = getFileName(false);
            DialogResult ddr = this.dlgSave.ShowDialog(this);

            if (ddr == DialogResult.OK)
            {
                C1.Win.C1Document.Export.PdfFilter pdfFilter = new C1.Win.C1Document.Export.PdfFilter();
                pdfFilter.ShowOptions = false;
                pdfFilter.FileName = this.dlgSave.FileName;
                bool emailb = false;
                 string sql2 = "";
                 String Druckart = "";
                 // The existing file is deleted first so the render writes a fresh PDF;
                 // File.Delete does nothing when the file does not exist.
                 File.Delete(this.dlgSave.FileName);
                this.c1Report1.RenderToFilter(pdfFilter);


                // The report is exported to the chosen path a second time, after the PDF render
                // above.
                ExportReport(this.dlgSave.FileName);

                // Each kind gets a Druckart label, an art code written to the log row, and usually
                // an SQL batch that stamps DDatum or moves the status on.
                switch (this.reporttyp)
                { 
                    case RvsTyp.Angebot:
                        Druckart = "signAngebot";
                        sql2 = " update Angebote set  DDatum = '" + DateTime.Now + "' where id = " + this.Id;
                        art = 1;

                        break;
                    case RvsTyp.Lieferschein:
                        Druckart = "signLieferschein";
                        // Only a delivery note still in status 1 moves to status 2, and orders
                        // pointing to it through LieferscheinWId make the same 1-to-2 step.
                        sql2 = " update Lieferscheine set StatusId = 2,DDatum = '" + DateTime.Now + "'  where statusid =1 and  id = " + this.Id + " ; update Auftraege set StatusId = 2 where statusid = 1 and LieferscheinWId = " + this.Id + "";
                        art = 3;
                        break;
                    // Proforma leaves sql2 empty, so saving it changes no document status.
                    case RvsTyp.Proforma:
                        Druckart = "signProforma";
                       
                        art = 2;
                        break;
                    case RvsTyp.Gutschrift:
                        Druckart = "signGutschrift";
                        // When saved, a credit note moves to status 2 from either status 1 or
                        // status 8.
                        sql2 = " update Gutschrift set StatusId = 2 where  (statusid =1 or statusid = 8) and id = " + this.Id;
                        art = 5;
                        break;
                    case RvsTyp.Auftrag:
                        Druckart = "signAuftrag";
                        sql2 = " update Auftraege set  DDatum = '" + DateTime.Now + "' where id = " + this.Id;
                        art = 2;
                        break;
                    case RvsTyp.Preisanfrage:
                        Druckart = "signPreisan";
                        sql2 = " update Lieferungen set  DDatum = '" + DateTime.Now + "' where id = " + this.Id;
                        art = 11;
                        break;
                    case RvsTyp.Bestellung:
                        Druckart = "signBestellung";
                        // The batch starts with BestellungMenge followed by the id, then stamps
                        // DDatum on the Lieferungen row.
                        sql2 = "BestellungMenge " + this.Id + ";update Lieferungen set  DDatum = '" + DateTime.Now + "' where id = " + this.Id;
                        art = 12;
                        break;
                    case RvsTyp.Rechnung:
                        Druckart = "signRechnung";
                        // An invoice in status 1 or 8 moves to status 2 and gets DDatum, and every
                        // order and delivery note linked through RechnungWId is set to status 5,
                        // whatever its current status.
                        sql2 = " update Rechnungen set StatusId = 2,DDatum = '" + DateTime.Now + "'  where (statusid =1 or statusid =8)  and  id = " + this.Id + " ; update Auftraege set StatusId = 5 where  RechnungWId = " + this.Id + " ; update Lieferscheine set StatusId = 5 where  RechnungWId = " + this.Id;

                        float ausgangsbetrag = 0;
                        string kunnmer = "";

                        art = 4;

                        break;
                    case RvsTyp.Mahnung:
                        Druckart = "signMahnung";
                        art = 6;

                        break;
                    // Lieferung1 gets art 6 here, the same code as Mahnung, while the print path
                    // uses 5.
                    case RvsTyp.Lieferung1:
                        Druckart = "signTime";
                        art = 6;

                        break;
                }

                // An empty sql2, as for Proforma, Mahnung and Lieferung1, skips the database call.
                if (sql2 != "")
                    DBAccess.StatusSp(sql2);
                string q = this.dlgSave.FileName;
                bool emaila;
                // When the per-kind email setting is on, the saved file is sent through emdruck;
                // emdruck sees the art value set in the switch above.
                switch (this.reporttyp)
                {

                    case RvsTyp.Angebot:

                        Einstellungen.Instance.Laden("emailAngebot", out emaila);
                        if (emaila) emdruck(q);
                       

                        break;
                    case RvsTyp.Lieferschein:
                        Einstellungen.Instance.Laden("emailLieferschein", out emaila);
                        if (emaila)
                        {
                            emdruck(q);
                           
                        }
                        break;
                    case RvsTyp.Gutschrift:
                        Einstellungen.Instance.Laden("emailGutschrift", out emaila);
                        if (emaila) emdruck(q);
                        break;
                    case RvsTyp.Auftrag:
                        Einstellungen.Instance.Laden("emailAuftrag", out emaila);
                        if (emaila) emdruck(q);
                      
                        break;
                    case RvsTyp.Preisanfrage:
                        Einstellungen.Instance.Laden("emailPreisan", out emaila);
                        if (emaila) emdruck(q);
                       
                        break;
                    case RvsTyp.Bestellung:
                        Einstellungen.Instance.Laden("emailBestell", out emaila);
                        if (emaila) emdruck(q);
                       
                        break;
                    case RvsTyp.Rechnung:
                        Einstellungen.Instance.Laden("emailRechnung", out emaila);
                        if (emaila) emdruck(q);
                      
                        break;
                    case RvsTyp.Proforma:
                        // For Proforma the Rechnung setting is read, but no mail is sent on this
                        // path.
                        Einstellungen.Instance.Laden("emailRechnung", out emaila);
                        break;
                    case RvsTyp.Mahnung:
                        Einstellungen.Instance.Laden("emailMahnung", out emaila);
                        if (emaila) emdruck(q);
                      
                        break;
                }
                // Writes one log row per save; single quotes in the path and login are doubled so
                // they stay inside the SQL literals, and the date is written in the current
                // culture's format.
                sql2 = " Insert into EmailSp (Datum,Export,ArtId,Login,Pc,Druckart,art) values ('" + DateTime.Now + "','" + this.dlgSave.FileName.Replace("'", "''") + "'," + Id + ",'" + Convert.ToString(Win.Properties.Settings.Default.admin).Replace("'", "''") + "','" + System.Windows.Forms.SystemInformation.ComputerName.ToString() + "','Speichern'," + art.ToString() + ")";
               
                Logik.DBAccess.StatusSp(sql2);

                // The "S" code passes the save event to SpDruckDatum together with the current
                // invoice amount.
                SpDruckDatum(Id, "S");
            }
            this.Close();
        }
        /// <summary>
        /// Returns the configured number of printed copies for the current kind as text; Mahnung
        /// uses the delivery-note key and Gutschrift uses the invoice key.
        /// </summary>
        private string druckanzahlf()
        {
            string str2 = "";
            // Kinds without a case keep "1"; the value is a string because drucken converts it
            // only when it compares it.
            string druckAnzahl = "1";

            bool emaila;
            switch (this.reporttyp)
            {
                case RvsTyp.Angebot:
                    Einstellungen.Instance.Laden("txtananzahl", out druckAnzahl);
                    
                    break;
                

                case RvsTyp.Lieferschein:
                    Einstellungen.Instance.Laden("txtlianzahl", out druckAnzahl);
                    
                    break;
               
                case RvsTyp.Mahnung:
                    Einstellungen.Instance.Laden("txtlianzahl", out druckAnzahl);
                    
                    break;
               
                case RvsTyp.Auftrag:
                    Einstellungen.Instance.Laden("txtauanzahl", out druckAnzahl);
                  
                    break;
               
                case RvsTyp.Rechnung:
                    Einstellungen.Instance.Laden("txtreanzahl", out druckAnzahl);
                              
                    break;
                case RvsTyp.Gutschrift:
                    Einstellungen.Instance.Laden("txtreanzahl", out druckAnzahl);

                    break;

            }
            
            // An empty setting also falls back to one copy.
            if(druckAnzahl == "") druckAnzahl = "1";
            return druckAnzahl;


        }
        private void cmdPrint_Click(object sender, EventArgs e)
        {
            drucken();
        }
        /// <summary>
        /// Prints the report, prints a second copy when that is configured, exports it, runs the
        /// status SQL for the kind, mails it if enabled, logs the print and closes the viewer.
        /// </summary>
        private void drucken()
        {
            Win.Properties.Settings.Default.artgedruckt = "Gedruckt";
            Win.Properties.Settings.Default.Save();
            PrintDocument pd = new PrintDocument();
            string pdrName = pd.PrinterSettings.PrinterName;
            C1.Win.C1Document.C1PrintOptions options = new C1.Win.C1Document.C1PrintOptions();
            options.PrinterSettings = new PrinterSettings();
            
            options.PageSettings = new PageSettings();
            options.PrinterSettings.PrinterName = pdrName;
            // The first pass always prints exactly one copy; a second copy, if any, comes from the
            // separate pass below.
            options.PrinterSettings.Copies = 1;
            string exportname = "";
            // The printer name, not a file path, goes into the Export column of the log row.
            exportname = options.PrinterSettings.PrinterName;
            this.c1Report1.Print(options);
            // For invoices the FieldKopie text is changed only after the first print, so only a
            // second pass shows "Kopie".
            if (this.reporttyp == RvsTyp.Rechnung)
            {
                C1.Win.FlexReport.TextField textField2 = (C1.Win.FlexReport.TextField)this.c1Report1.Fields["FieldKopie"];
                textField2.Text = "Kopie";
            }
            // The second pass runs only when the setting is exactly 2; for example "3" still gives
            // a single copy, and text that is not a number makes Convert.ToInt16 throw a
            // FormatException.
            if (Convert.ToInt16(druckanzahlf()) == 2)
            {
                // The report is rendered again so that the changed FieldKopie text is part of the
                // pages sent to the printer.
                this.c1Report1.Render();
                C1.Win.C1Document.C1PrintOptions options2 = new C1.Win.C1Document.C1PrintOptions();
                options2.PrinterSettings = new PrinterSettings();

                options2.PageSettings = new PageSettings();
                options2.PrinterSettings.PrinterName = pdrName;
                options2.PrinterSettings.Copies = 1;

                this.c1Report1.Print(options2);
            }
            bool emailb = false;
            string sql2 = "";
            String Druckart = "";
            String q = "";
            // Without the temp flag this is a bare file name, so the export goes to a relative
            // path and not into the dated folder that getFileName creates.
            this.dlgSave.FileName = this.getFileName(false);
            ExportReport(this.dlgSave.FileName);
            switch (this.reporttyp)
            {
               

                case RvsTyp.Angebot:
                    sql2 = " update Angebote set  DDatum = '" + DateTime.Now + "' where id = " + this.Id;
                    art = 1;
                    Einstellungen.Instance.Laden("emailAngebot", out emailb);
                    if (emailb) emdruck(this.dlgSave.FileName);

                    break;
                
                case RvsTyp.Auftrag:
                    sql2 = " update Auftraege set  DDatum = '" + DateTime.Now + "' where id = " + this.Id;
                    art = 2;
                    Einstellungen.Instance.Laden("emailAuftrag", out emailb);
                    if (emailb) emdruck(this.dlgSave.FileName);

                    break;
                case RvsTyp.Gutschrift:
                    // When printed, a credit note moves from status 1 only; the save path also
                    // accepts status 8.
                    sql2 = " update Gutschrift set StatusId = 2 where statusid =1 and id = " + this.Id;
                    art = 5;
                    Einstellungen.Instance.Laden("emailGutschrift", out emailb);
                    if (emailb) emdruck(this.dlgSave.FileName);

                    break;
                case RvsTyp.Lieferung1:

                    art = 5;
                    Einstellungen.Instance.Laden("emailTime", out emailb);
                    if (emailb) emdruck(this.dlgSave.FileName);

                    break;
                // A Preisanfrage moves its Lieferungen row from status 1 to 2, and whether it is
                // mailed depends on the Lieferschein email setting.
                case RvsTyp.Preisanfrage:

                    sql2 = " update Lieferungen set StatusId = 2 where statusid =1 and id = " + this.Id;
                    art = 11;

                    Einstellungen.Instance.Laden("emailLieferschein", out emailb);
                    if (emailb) emdruck(this.dlgSave.FileName);
                    
                    
                    break;
                case RvsTyp.Bestellung:

                    sql2 = " BestellungMenge " + this.Id;
                    art = 12;
                    Einstellungen.Instance.Laden("emailBestell", out emailb);
                    if (emailb) emdruck(this.dlgSave.FileName);
                    
                    
                    break;
                case RvsTyp.Lieferschein:
                    sql2 = " update Lieferscheine set StatusId = 2, DDatum = '" + DateTime.Now + "' where statusid =1 and  id = " + this.Id + " ; update Auftraege set StatusId = 2 where statusid = 1 and LieferscheinWId = " + this.Id + "";
                    art = 3;
                    Einstellungen.Instance.Laden("emailLieferschein", out emailb);
                    if (emailb) emdruck(this.dlgSave.FileName);

                    break;
                case RvsTyp.Mahnung:
                    art = 6;
                    
                    // The reminder level h must parse as an integer or Convert.ToInt32 throws;
                    // levels 1 to 4 stamp MahnDatum1 to MahnDatum4, only on invoices with statusId
                    // above 3.
                    switch (Convert.ToInt32(h))
                    {
                        case 1:

                            sql2 = "update rechnungen set MahnDatum1 = '" + DateTime.Now + "' where  statusId > 3 and  id = " + this.Id;
                            // q becomes the level's label, which is added to the Druckart text of
                            // the log row below.
                            q = "Zahlungserrinnerung";
                            Einstellungen.Instance.Laden("emailMahnung", out emailb);
                            if (emailb) emdruck(this.dlgSave.FileName);

                            break;
                        case 2:
                            sql2 = "update rechnungen set MahnDatum2 = '" + DateTime.Now + "' where  statusid > 3 and  id  = " + this.Id;
                            q = "Mahnung 1";
                            Einstellungen.Instance.Laden("emailMahnung1", out emailb);
                            if (emailb) emdruck(this.dlgSave.FileName);
                            break;

                        case 3:
                            sql2 = "update rechnungen set MahnDatum3 = '" + DateTime.Now + "' where   statusid > 3 and  id  = " + this.Id;
                            q = "Mahnung 2";
                            Einstellungen.Instance.Laden("emailMahnung2", out emailb);
                            if (emailb) emdruck(this.dlgSave.FileName);
                            break;

                        case 4:
                            sql2 = "update rechnungen set MahnDatum4 = '" + DateTime.Now + "' where   statusid > 3 and  id  = " + this.Id;
                            q = "Mahnung 3";
                            Einstellungen.Instance.Laden("emailMahnung3", out emailb);
                            if (emailb) emdruck(this.dlgSave.FileName);
                            break;
                    }
                    break;
                case RvsTyp.Rechnung:
                    art = 4;
                    sql2 = " update Rechnungen set StatusId = 2, DDatum = '" + DateTime.Now + "' where (statusid =1 or statusid =8)  and  id = " + this.Id + " ; update Auftraege set StatusId = 5 where  RechnungWId = " + this.Id + " ; update Lieferscheine set StatusId = 5 where  RechnungWId = " + this.Id + "";
                    // The invoice batch runs through RechnungenBezahlung here, and a false result
                    // only shows a message; printing goes on either way.
                    if (DBAccess.RechnungenBezahlung(sql2)) { }
                    else
                        MessageBox.Show("Speichern fehlgeschlagen ");
                    Einstellungen.Instance.Laden("emailRechnung", out emailb);
                    if (emailb) emdruck(this.dlgSave.FileName);
                    {
                        // The print date is recorded through SpDruckDatum only when ddatum is not
                        // in the past; for example, a ddatum of yesterday skips it, while one set
                        // later than now records it.
                        if (ddatum < DateTime.Now)
                        {
                        }
                        else
                        {
                            SpDruckDatum(this.Id, "D");
                        }
                    }
                    break;
                // Proforma gets art 22 on this path, not 2 as on the save path, and runs no SQL.
                case RvsTyp.Proforma:
                    art = 22;
                    Einstellungen.Instance.Laden("emailRechnung", out emailb);
                    break;
            }
            // Any non-empty batch from the switch is sent through Mahnungser, and a false result
            // shows a failure message without stopping the print.
            if (sql2 != "")
                if (DBAccess.Mahnungser(sql2)) { }
                else
                    MessageBox.Show("Speichern fehlgeschlagen ");
            // Druckart is "Drucken " followed by the reminder label, for example "Drucken Mahnung
            // 1"; for other kinds q is empty, so it is just "Drucken ".
            sql2 = " Insert into EmailSp (Datum,Export,ArtId,Login,Pc,Druckart,art) values ('" + DateTime.Now + "','" + exportname.Replace("'", "''") + "'," + Id + ",'" + Convert.ToString(Win.Properties.Settings.Default.admin).Replace("'", "''") + "','" + System.Windows.Forms.SystemInformation.ComputerName.ToString() + "','Drucken " + q + "'," + art + ")";
            Logik.DBAccess.StatusSp(sql2);
           
            this.Close();
            DialogResult ss;
        }

        /// <summary>
        /// Builds the mail file name and mailsach code for the current kind, creating a per-call
        /// temp folder named after the current time; the full path is returned only when withTemp
        /// is true.
        /// </summary>
        private string getFileNameem(bool withTemp)
        {
            string text = "Export.pdf";
            switch (this.reporttyp)
            {
                case RvsTyp.Angebot:
                    text = "Angebot_" + this.anummer + ".pdf";
                    this.mailsach = 1;
                    break;
                case RvsTyp.Lieferschein:
                   text = "Lieferschein_" + this.anummer + ".pdf";
                    this.mailsach = 3;
                    break;
              
                case RvsTyp.Auftrag:
                    text = "Auftrag_" + this.anummer + ".pdf";
                    this.mailsach = 2;

                    break;
                case RvsTyp.Rechnung:
                    text = "Rechnung_" + this.anummer + ".pdf";
                    this.mailsach = 4;
                 
                    break;
                case RvsTyp.Gutschrift:
                    text = "Gutschrift_" + this.anummer + ".pdf";
                    this.mailsach = 4;

                    break;
                case RvsTyp.Mahnung:
                    text = "Zahlungserinnerung_" + this.anummer + ".pdf";
                    this.mailsach = 4;
                    break;
               
                case RvsTyp.Preisanfrage:
                    // The Preisanfrage name here uses a space, not an underscore, before the
                    // number.
                    text = "Preisanfrage " + this.anummer + ".pdf";
                    this.mailsach = 0;
                    break;
                case RvsTyp.Lieferung1:
                    // Lieferung1 takes its whole base name from H rather than from anummer.
                    text = H + ".pdf";
                    this.mailsach = 0;
                    break;
                case RvsTyp.Bestellung:
                    text = "Bestellung_" + this.anummer + ".pdf";
                    this.mailsach = 5;
                    break;
             
            }
            string text2 = "c://Alrevan//Temp" + Win.Properties.Settings.Default.rvs;
            // Path.Combine inserts a separator, so this folder is "rvs" inside the rvs-suffixed
            // temp root, unlike getFileName, which appends "rvs" directly.
            text2 = Path.Combine(text2, "rvs");
            try
            {
                Directory.CreateDirectory(text2);
            }
            finally
            {
            }
            // The subfolder name is the current timestamp in the current culture with its colons
            // removed, for example a time of 13:45:10 becomes 134510, so calls in different
            // seconds get different folders.
            text2 = Path.Combine(text2, DateTime.Now.ToString().Replace(":", ""));
            Directory.CreateDirectory(text2);
            if (withTemp)
            {
                text = Path.Combine(text2, text);
            }
            return text;
        }
    
        /// <summary>
        /// Sends the given file as an attachment without showing a dialog, using the context of the
        /// current document, then disposes the Mail so the next send starts with a fresh instance.
        /// </summary>
        public void emdruck(string filename)
        {
            if (this.mail1 == null || this.mail1.IsDisposed)
            {
                // A new Mail receives the document id, amount, date, art, reminder level h, a, b
                // and the mailsach code, so art and mailsach must already be set by the caller.
                this.mail1 = new Mail(this.Id, this.rechnungsbetrag,this.ddatum,this.art, this.h, this.a, this.b, this.mailsach);
            }
            this.mail1.AttachmentClear();
            this.mail1.AttachmentAdd(filename);
            if (this.reporttyp == RvsTyp.Mahnung)
            {
                
            }
            this.mail1.BodyRtf = this.umwandelntext(this.umwandelntextsignatur(this.getmail1Body()));
            String emAn;
            // The recipient comes from the row's Emailbcc column; if that is empty, the
            // DivMMailName setting is used, and if Laden fails, An keeps its earlier value.
            emAn = Positionsdaten.Instance.SaRowId["Emailbcc"].ToString();
            if (emAn == "")
            {
                if (Einstellungen.Instance.Laden("DivMMailName", out emAn))
                    this.mail1.An = emAn;
            }
            else
                this.mail1.An = emAn;
            
            // Cc and subject come from the viewer's own fields, not from the settings.
            this.mail1.Cc = this.mail1Cc;
            this.mail1.Betreff = this.mail1Betreff;
            this.mail1.Sendendruck("",this.a,this.b);
            // Disposing here makes IsDisposed true, so emdruck and button2_Click both build a new
            // Mail on their next use.
            this.mail1.Dispose();
        }

        /// <summary>
        /// Runs the same per-kind status updates as drucken and reads the email setting, but it
        /// prints nothing, exports nothing and sends no mail.
        /// </summary>
        private void Drucken_s(bool t,bool d2)
        {
            bool emailb = false;
            bool automail = true;
            string sql2 = "";
            if (t == true)
            {
                sql2 = "";
            }
          
            string sql = "";
            String q = "";
            
            bool emaila = false;
            switch (this.reporttyp)
            {
                

                case RvsTyp.Angebot:
                    sql = " update Angebote set  DDatum = '" + DateTime.Now + "' where id = " + this.Id;
                    art = 1;
                    Einstellungen.Instance.Laden("emailAngebot", out emaila);

                    break;
                
                case RvsTyp.Auftrag:
                    sql = " update Auftraege set  DDatum = '" + DateTime.Now + "' where id = " + this.Id;
                    art = 2;
                    Einstellungen.Instance.Laden("emailAuftrag", out emaila);

                    break;
                case RvsTyp.Gutschrift:
                    sql = " update Gutschrift set StatusId = 2 where statusid =1 and id = " + this.Id;
                    art = 5;
                    Einstellungen.Instance.Laden("emailGutschrift", out emaila);

                    break;
                case RvsTyp.Lieferung1:

                    art = 5;
                    Einstellungen.Instance.Laden("emailTime", out emaila);

                    break;
                case RvsTyp.Preisanfrage:

                    sql = " update Lieferungen set StatusId = 2 where statusid =1 and id = " + this.Id;
                    art = 11;

                    Einstellungen.Instance.Laden("emailLieferschein", out emaila);


                    break;
                case RvsTyp.Bestellung:

                    // Here the order date comes from the server's GETDATE() and the status is set
                    // with no check on the current status, unlike the print path.
                    sql = " update Lieferungen set StatusId = 2,ddatum = GETDATE () where Id =  " + this.Id;
                    art = 12;
                    Einstellungen.Instance.Laden("emailBestell", out emaila);


                    break;
                case RvsTyp.Lieferschein:
                    sql = " update Lieferscheine set StatusId = 2, DDatum = '" + DateTime.Now + "' where statusid =1 and  id = " + this.Id + " ; update Auftraege set StatusId = 2 where statusid = 1 and LieferscheinWId = " + this.Id + "";
                    art = 3;
                    Einstellungen.Instance.Laden("emailLieferschein", out emaila);
                   
                    break;
                case RvsTyp.Mahnung:
                    art = 6;
                    
                    switch (Convert.ToInt32(h))
                    {
                        case 1:

                            sql = "update rechnungen set MahnDatum1 = '" + DateTime.Now + "' where  statusId > 3 and  id = " + this.Id;
                            q = "Zahlungserrinnerung";
                            Einstellungen.Instance.Laden("emailMahnung", out emaila);
                           

                            break;
                        case 2:
                            sql = "update rechnungen set MahnDatum2 = '" + DateTime.Now + "' where  statusid > 3 and  id  = " + this.Id;
                            q = "Mahnung 1";
                            Einstellungen.Instance.Laden("emailMahnung1", out emaila);
                           
                            break;

                        case 3:
                            sql = "update rechnungen set MahnDatum3 = '" + DateTime.Now + "' where   statusid > 3 and  id  = " + this.Id;
                            q = "Mahnung 2";
                            Einstellungen.Instance.Laden("emailMahnung2", out emaila);
                          
                           break;

                        case 4:
                            sql = "update rechnungen set MahnDatum4 = '" + DateTime.Now + "' where   statusid > 3 and  id  = " + this.Id;
                            q = "Mahnung 3";
                            Einstellungen.Instance.Laden("emailMahnung3", out emaila);
                           
                            break;
                    }
                    break;
                case RvsTyp.Rechnung:
                    art = 4;
                    // Unlike drucken, this invoice batch changes only the statuses and does not
                    // stamp DDatum.
                    sql = " update Rechnungen set StatusId = 2 where (statusid =1 or statusid =8)  and  id = " + this.Id + " ; update Auftraege set StatusId = 5 where  RechnungWId = " + this.Id + " ; update Lieferscheine set StatusId = 5 where  RechnungWId = " + this.Id + "";
                    if (DBAccess.RechnungenBezahlung(sql)) { }
                    else
                        MessageBox.Show("Speichern fehlgeschlagen ");

                    Einstellungen.Instance.Laden("emailRechnung", out emaila);
              
                    {
                        // Same rule as in drucken: SpDruckDatum runs only when ddatum is now or
                        // later.
                        if (ddatum < DateTime.Now)
                        {
                        }
                        else
                        {
                            SpDruckDatum(this.Id, "D");
                        }
                    }
                    break;
                case RvsTyp.Proforma:
                    art = 22;
                    Einstellungen.Instance.Laden("emailRechnung", out emaila);
                    break;
            }
            if (sql != "")
                if (DBAccess.Mahnungser(sql)) { }
                else
                    MessageBox.Show("Speichern fehlgeschlagen ");
            DialogResult ss;
        }
        /// <summary>
        /// Passes the id, the event code ("S" from saving, "D" from printing) and the current
        /// invoice amount to RechnungenDatumSp; it returns true no matter what that call does.
        /// </summary>
        public bool SpDruckDatum(long id, string art)
        {
            DBAccess.RechnungenDatumSp(id, art, this.rechnungsbetrag);
            return true;
        }
        /// <summary>
        /// Same scheme as getFileNameem, used for saving and printing; it differs in the
        /// Preisanfrage name, in adding a Bericht case with mailsach 25, and in how the folder is
        /// built.
        /// </summary>
        private string getFileName(bool withTemp)
        {
            string text = "Export.pdf";
            switch (this.reporttyp)
            {
                case RvsTyp.Angebot:
                    text = "Angebot_" + this.anummer + ".pdf";
                    this.mailsach = 1;
                    break;
                case RvsTyp.Lieferschein:
                    text = "Lieferschein_" + this.anummer + ".pdf";
                    this.mailsach = 3;
                    break;
                case RvsTyp.Auftrag:
                    text = "Auftrag_" + this.anummer + ".pdf";
                    this.mailsach = 2;

                    break;
                case RvsTyp.Rechnung:
                    text = "Rechnung_" + this.anummer + ".pdf";
                    this.mailsach = 4;
                    
                    break;
                case RvsTyp.Gutschrift:
                    text = "Gutschrift_" + this.anummer + ".pdf";
                    this.mailsach = 4;

                    break;
                case RvsTyp.Mahnung:
                    text = "Zahlungserinnerung_" + this.anummer + ".pdf";
                    this.mailsach = 4;
                    break;
                
                case RvsTyp.Preisanfrage:
                   // Preisanfrage gets a fixed name here without the document number, so repeated
                   // saves of different documents suggest the same file name.
                   text = "Stundenblatt .pdf";
                    this.mailsach = 0;
                    break;
                case RvsTyp.Lieferung1:
                    text = H + ".pdf";
                    this.mailsach = 0;
                    break;
                case RvsTyp.Bestellung:
                    text = "Bestellung_" + this.anummer + ".pdf";
                    this.mailsach = 5;
                    break;
                case RvsTyp.Bericht:
                    text = "Bericht_" + this.anummer + ".pdf";
                    this.mailsach = 25;
                    break;

            }
            string text2 = "c://Alrevan//Temp" + Win.Properties.Settings.Default.rvs;
            // "rvs" is appended without a separator, so the folder is a sibling named with an
            // "rvs" suffix, not a subfolder.
            text2 +="rvs";
            try
            {
                Directory.CreateDirectory(text2);
            }
            finally
            {
            }
            text2 = Path.Combine(text2, DateTime.Now.ToString().Replace(":", ""));
            // The timestamped folder is created even when withTemp is false and the caller uses
            // only the bare name.
            Directory.CreateDirectory(text2);
            if (withTemp)
            {
                text = Path.Combine(text2, text);
            }
            return text;
        }
    }
}
