using System;
using System.ComponentModel;
using System.IO;
using TeldaTec.Logik;

namespace TeldaTec.Win
{
    /// <summary>
    /// The helpers the Open methods of the viewer call: header/footer flags, mail text and file
    /// name per document type (the same settings keys as FlexViewer), printing and sending.
    /// </summary>
    public partial class Viewer
    {
        /// <summary>
        /// Sets the header and footer buttons from the settings kopf.../fus... of the document
        /// type; a stored true clears the button. The text returned is empty.
        /// </summary>
        private string getkopffus()
        {
            string typ = "";
            switch (reporttyp)
            {
                case RvsTyp.Angebot: typ = "Angebot"; break;
                case RvsTyp.Lieferschein: typ = "Lieferschein"; break;
                case RvsTyp.Auftrag: typ = "Auftrag"; break;
                case RvsTyp.Rechnung: typ = "Rechnung"; break;
                case RvsTyp.Preisanfrage: typ = "Preisan"; break;
                case RvsTyp.Bestellung: typ = "Bestellung"; break;
                // Reminder level "1" reads kopfMahnung, "2" kopfMahnung1 and so on up to "4".
                case RvsTyp.Mahnung: typ = h == "2" || h == "3" || h == "4" ? "Mahnung" + (Convert.ToInt32(h) - 1) : h == "1" ? "Mahnung" : ""; break;
            }
            bool k = false, f = false;
            if (typ != "")
            {
                Einstellungen.Instance.Laden("kopf" + typ, out k);
                Einstellungen.Instance.Laden("fus" + typ, out f);
            }
            checkBoxKopf.Checked = !k;
            checkBoxFus.Checked = !f;
            // As in checkBoxKopf_Click_1: "pick" while checked, "pickok" while not.
            checkBoxKopf.Image = checkBoxKopf.Checked ? Properties.Resources.pick : Properties.Resources.pickok;
            checkBoxFus.Image = checkBoxFus.Checked ? Properties.Resources.pick : Properties.Resources.pickok;
            return "";
        }

        /// <summary>
        /// The stored mail template of the document type; empty for types without one.
        /// </summary>
        private string getmail1Body()
        {
            string schluessel = "";
            switch (reporttyp)
            {
                case RvsTyp.Angebot: schluessel = "StAngeboteMail"; break;
                case RvsTyp.Lieferschein: schluessel = "StLieferscheineMail"; break;
                case RvsTyp.Auftrag: schluessel = "StAuftraegeMail"; break;
                case RvsTyp.Rechnung:
                case RvsTyp.Proforma: schluessel = "StRechnungenMail"; break;
                case RvsTyp.Preisanfrage: schluessel = "StPreisanMail"; break;
                case RvsTyp.Bestellung: schluessel = "StBestellMail"; break;
                case RvsTyp.Gutschrift: schluessel = "StGutschriftMail"; break;
                case RvsTyp.Lieferung1: schluessel = "StTimeMail"; break;
                case RvsTyp.Mahnung: schluessel = h == "2" || h == "3" || h == "4" ? "StMahnungMail" + (Convert.ToInt32(h) - 1) : h == "1" ? "StMahnungMail" : ""; break;
            }
            string text = "";
            if (schluessel != "") Einstellungen.Instance.Laden(schluessel, out text);
            return text ?? "";
        }

        /// <summary>
        /// Replaces #signatur# with the part of the setting StsignaturE (per Sa) after the first "}}".
        /// </summary>
        private string umwandelntextsignatur(string text)
        {
            string signatur;
            Einstellungen.Instance.Laden("StsignaturE" + Properties.Settings.Default.Sa, out signatur);
            int start = (signatur ?? "").IndexOf("}}");
            return text.Replace("#signatur#", start > -1 ? signatur.Remove(0, start + 2) : "");
        }

        /// <summary>
        /// Fills the salutation of a template as FlexViewer.umwandelntext does: ~default name~ is
        /// used without a contact person, |name| with one, |!| becomes "!" with one; #r# becomes
        /// "r" for a name beginning "Her", and #ansprechpartner# the name. Text without "~" stays.
        /// </summary>
        private string umwandelntext(string text)
        {
            int start = text.IndexOf("~");
            if (start < 0) return text;
            string name = ansprechpartner;
            string aa = text.Remove(start, 1);
            int ende = aa.IndexOf("~");
            if (ansprechpartner == "")
            {
                aa = aa.Replace("|!|", "");
                name = aa.Substring(start, ende - start);
            }
            else
                aa = aa.Replace("|!|", "!");
            aa = aa.Remove(start, ende + 1 - start);
            int start1 = aa.IndexOf("|");
            if (start1 > -1)
            {
                aa = aa.Remove(start1, 1);
                int ende1 = aa.IndexOf("|");
                if (ansprechpartner != "") name = aa.Substring(start1, ende1 - start1);
                aa = aa.Remove(start1, ende1 + 1 - start1);
            }
            aa = aa.Replace("#r#", name.StartsWith("Her") ? "r" : "");
            return aa.Replace("#ansprechpartner#", name);
        }

        /// <summary>
        /// File name of the export by document type (and mailsach for the mail); with withTemp
        /// it lies in a new time-stamped folder under c://Alrevan//Temp&lt;rvs&gt;\rvs.
        /// </summary>
        private string getFileName(bool withTemp)
        {
            string text = "Export.pdf";
            switch (reporttyp)
            {
                case RvsTyp.Angebot: text = "Angebot_" + anummer + ".pdf"; mailsach = 1; break;
                case RvsTyp.Lieferschein: text = "Lieferschein_" + anummer + ".pdf"; mailsach = 3; break;
                case RvsTyp.Auftrag: text = "Auftrag_" + anummer + ".pdf"; mailsach = 2; break;
                case RvsTyp.Rechnung: text = "Rechnung_" + anummer + ".pdf"; mailsach = 4; break;
                case RvsTyp.Gutschrift: text = "Gutschrift_" + anummer + ".pdf"; mailsach = 4; break;
                case RvsTyp.Mahnung: text = "Zahlungserinnerung_" + anummer + ".pdf"; mailsach = 4; break;
                case RvsTyp.Preisanfrage: text = "Preisanfrage_" + anummer + ".pdf"; mailsach = 0; break;
                case RvsTyp.Lieferung1: text = H + ".pdf"; mailsach = 0; break;
                case RvsTyp.Bestellung: text = "Bestellung_" + anummer + ".pdf"; mailsach = 5; break;
            }
            if (!withTemp) return text;
            string ordner = Path.Combine("c://Alrevan//Temp" + Properties.Settings.Default.rvs, "rvs", DateTime.Now.ToString("yyyyMMddHHmmss"));
            Directory.CreateDirectory(ordner);
            return Path.Combine(ordner, text);
        }

        /// <summary>
        /// The certificate password is kept as entered in the settings; nothing encodes it.
        /// </summary>
        private string DeCode(string passwort)
        {
            return passwort;
        }

        /// <summary>
        /// Prints the shown report on the printer of dlgPrint without the dialog (pr takes its
        /// settings, as in Print); gedruckt marks the document printed when the window closes.
        /// </summary>
        private void Drucken(bool gedruckt, bool pr)
        {
            Export(reportViewer.LocalReport, 8.27f, 11.69f, 0.39f, 1.02f, 0.39f, 0.29f);
            m_currentPageIndex = 0;
            Print(false, pr);
            foreach (Stream stream in m_streams)
                stream.Close();
            this.gedruckt = gedruckt;
            // A printed invoice gets its print date and the status printed (2), as the hidden print button's
            // SpDruckDatum gives it, so that it reaches dunning while it is not paid.
            if (gedruckt && reporttyp == RvsTyp.Rechnung)
                SpDruckDatum(id, "D");
        }

        /// <summary>
        /// Sends the file with the mail window to the document's addresses, with the template of
        /// the document type as text.
        /// </summary>
        private void emdruck(string filename)
        {
            if (mail1 == null || mail1.IsDisposed)
                mail1 = new Mail(id, rechnungsbetrag, ddatum, art, h, a, b, mailsach);
            mail1.AttachmentClear();
            mail1.AttachmentAdd(filename);
            mail1.BodyRtf = umwandelntext(umwandelntextsignatur(getmail1Body()));
            mail1.An = mail1An;
            mail1.Cc = mail1Cc;
            mail1.Betreff = mail1Betreff;
            mail1.Sendendruck("", a, b);
            mail1.Dispose();
        }

        private void cmdSend_Click(object sender, EventArgs e)
        {
            string datei = getFileName(true);
            ExportReport(datei);
            emdruck(datei);
        }

        private void reportViewer_ReportRefresh(object sender, CancelEventArgs e)
        {
            // The refresh runs with the header and footer parameters already set.
        }
    }
}
