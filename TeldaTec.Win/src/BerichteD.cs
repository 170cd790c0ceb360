/*
 * Prints a till receipt or a delivery note on a receipt printer without showing a form.
 * printRechnung and printLieferschein each rebuild the shared fields zeilen, qr and code from the
 * database and then call Drucken, which sizes one page to fit those lines, the QR image and the
 * code, and draws them in points. For a receipt without a stored code the evaluation picks a Beleg
 * subtype, signs it and reads the code back; a reprint rebuilds the QR image from the stored code.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Drawing.Printing;
using System.Text;
using System.Windows.Forms;
using System.Data.SqlClient;
using TeldaTec.Logik;

namespace TeldaTec.Win
{
    /// <summary>
    /// Druck der Kassa: Bon (Rechnung der Kassa) und Lieferschein auf dem Bondrucker, über
    /// System.Drawing.Printing. Wird erzeugt, druckt und wird geschlossen, ohne sich zu zeigen.
    /// Ein Bon, der noch keine Signatur hat, wird vor dem Druck signiert (Beleg.Signieren:
    /// maschinenlesbarer Code und QR-Code); ein Nachdruck druckt den gespeicherten Code.
    /// </summary>
    public class BerichteD : Form
    {
        /// <summary>
        /// 315 hundredths of an inch is about 227 points; Drucken uses it both as the paper width
        /// and to centre the QR image.
        /// </summary>
        private const int Breite = 315;            // Breite des 80-mm-Bons in 1/100 Zoll
        private const int Zeichen = 32;            // Zeichen je Zeile
        private const float Zeile = 10;            // Zeilenabstand in Punkt
        private const float QR = 110;              // Seite des QR-Codes in Punkt
        private readonly Font schrift = new Font(FontFamily.GenericMonospace, 7F);
        private readonly Font fett = new Font(FontFamily.GenericMonospace, 9F, FontStyle.Bold);
        private readonly Font klein = new Font(FontFamily.GenericMonospace, 5F);

        /// <summary>
        /// Set by each print method just before Drucken reads them, so two prints must not overlap
        /// on one instance.
        /// </summary>
        private List<string> zeilen;
        private Bitmap qr;
        private string code;

        public BerichteD()
        {
            this.Name = "BerichteD";
            this.Text = "Berichte";
        }

        /// <summary>
        /// Bon id mit dem kassierten Betrag, dem Retourgeld und dem Gutschein, wie die Kassa sie
        /// zeigt; belegart ist "Beleg", "Monatsbeleg" oder "Jahresbeleg", kid der Name der Kassa
        /// (Kassenidentifikationsnummer). betrag und m (neuer Bon oder Kopie) ändern den Druck nicht:
        /// Summen und Nachdruck ergeben sich aus dem Bon selbst.
        /// </summary>
        public void printRechnung(long id, string kassiert, string heraus, string gutschein, string betrag, bool m, int kassanr, string belegart, string kid)
        {
            DataTable rechnung = DBAccess.RechnungenSelectById(id);
            // An unknown id prints nothing.
            if (rechnung.Rows.Count == 0) return;
            DataRow r = rechnung.Rows[0];
            DataTable positionen = DBAccess.RechnungenDetailsSelectByRechnungenId(id, 1);

            // Bruttobeträge je Steuersatz, wie die Registrierkasse sie signiert.
            SortedDictionary<double, double> saetze = new SortedDictionary<double, double>();
            double summe = 0;
            zeilen = Kopf(kassanr, kid);
            int status = Convert.ToInt32(r["StatusId"] == DBNull.Value ? 0 : r["StatusId"]);
            // One command object serves both reads of the evaluation, before and after signing.
            SqlCommand auswertung = new SqlCommand("EXEC [dbo].[kassa_AuswertungDEB] @id");
            auswertung.Parameters.AddWithValue("@id", id);
            DataTable deb = DBAccess.Abfragetable(auswertung);
            string zahlungsart = deb.Rows.Count > 0 ? Convert.ToString(deb.Rows[0]["Zahlungsart"]) : "";
            string aufbereitet = deb.Rows.Count > 0 ? Convert.ToString(deb.Rows[0]["Aufbereitet"]) : "";
            // Der Stornobeleg hat negative Beträge; der stornierte Bon selbst behält beim Nachdruck seinen Titel.
            string titel = zahlungsart == "Startbeleg" ? zahlungsart : status == 3 && Zahl(r["Rechnungsbetrag"]) < 0 ? "Storno" : belegart;
            // A non-empty Aufbereitet means the receipt already has its code, so this print is
            // marked as a reprint.
            zeilen.Add(titel + (aufbereitet != "" ? " (Nachdruck)" : ""));
            zeilen.Add("Beleg-Nr: " + r["RNummer"] + "  " + Convert.ToDateTime(r["Datum"]).ToString("dd.MM.yyyy HH:mm"));
            if (Convert.ToString(r["Name1"]) != "")
                zeilen.Add((r["Vorname"] + " " + r["Name1"]).Trim());
            zeilen.Add(new string('-', Zeichen));
            foreach (DataRow p in positionen.Rows)
            {
                double satz = Zahl(p["MwStSatz"]);
                // Each position is made gross and rounded before summing: Summe 10.00 at 20 %
                // gives 12.00, which is added to summe and to saetze[20].
                double brutto = Math.Round(Zahl(p["Summe"]) * (1 + satz / 100), 2);
                summe += brutto;
                saetze[satz] = (saetze.ContainsKey(satz) ? saetze[satz] : 0) + brutto;
                zeilen.Add(Zahl(p["Menge"]).ToString("0.##") + " x " + p["Text"]);
                zeilen.Add(Rechts(brutto.ToString("n2") + " " + satz.ToString("0") + "%"));
            }
            zeilen.Add(new string('-', Zeichen));
            zeilen.Add(Rechts("Summe EUR " + summe.ToString("n2")));
            // The sorted dictionary lists rates in ascending order; the tax is taken back out of
            // the gross, e.g. 12.00 at 20 % gives 12.00 - 12.00 / 1.2 = 2.00.
            foreach (KeyValuePair<double, double> s in saetze)
                zeilen.Add(Rechts(s.Key.ToString("0") + "% MwSt von " + s.Value.ToString("n2") + ": " + (s.Value - s.Value / (1 + s.Key / 100)).ToString("n2")));
            if (zahlungsart != "")
                zeilen.Add("Zahlungsart: " + zahlungsart);
            zeilen.Add(Rechts("Gegeben " + Zahl(kassiert).ToString("n2")));
            zeilen.Add(Rechts("Retour " + Zahl(heraus).ToString("n2")));
            if (Zahl(gutschein) != 0)
                zeilen.Add(Rechts("Gutschein " + Zahl(gutschein).ToString("n2")));

            // Cleared first so a QR image or code from the previous print on this instance never
            // carries over.
            qr = null;
            code = aufbereitet;
            // Signing happens only when no code is stored yet and the evaluation returned a row.
            if (aufbereitet == "" && deb.Rows.Count > 0)
            {
                string kasse = kassanr.ToString();
                string belegNr = r["RNummer"] + "/" + deb.Rows[0]["belegnr"];
                string datum = Convert.ToString(r["Datum"]);
                string depid = Convert.ToString(deb.Rows[0]["DEPid"]);
                // Only these four rates reach the Beleg, each rounded to two places, with 0 for a
                // rate the receipt does not use.
                double s20 = Satz(saetze, 20), s10 = Satz(saetze, 10), s13 = Satz(saetze, 13), s0 = Satz(saetze, 0);
                Beleg beleg = null;
                // The order of checks matters: Startbeleg wins over the belegart, a monthly or
                // yearly belegart over status 3, and any other payment type leaves beleg null, so
                // no QR code is printed and code stays empty.
                if (zahlungsart == "Startbeleg")
                    beleg = new Startbeleg(kid, belegNr, datum, id, kasse, depid);
                else if (belegart == "Monatsbeleg" || belegart == "Jahresbeleg")
                    beleg = new Monatsbeleg(kid, belegNr, datum, id, kasse, depid);
                else if (status == 3)
                    beleg = new Stornobeleg(s20, s10, s13, s0, 0, belegNr, datum, kid, id, kasse, depid);
                else if (zahlungsart == "Bar" || zahlungsart == "Bankomat" || zahlungsart == "Beleg")
                    beleg = new Beleg(s20, s10, s13, s0, 0, belegNr, datum, kid, id, kasse, depid);
                if (beleg != null)
                {
                    qr = beleg.Signieren();
                    // The evaluation is read again after Signieren so that code holds the
                    // Aufbereitet value as it stands after signing, not the empty one read before.
                    code = Convert.ToString(DBAccess.Abfragetable(auswertung).Rows[0]["Aufbereitet"]);
                }
            }
            else if (aufbereitet != "")
                qr = Beleg.QRCode(aufbereitet);
            Drucken(titel + " " + r["RNummer"], kassanr);
        }

        /// <summary>Lieferschein id, an der Kassa aus einem Bon gemacht, mit Gegeben und Retour.</summary>
        public void printLieferschein(long id, string gegeben, string retour, int kassanr)
        {
            DataTable lieferschein = DBAccess.LieferscheinSelectById(id);
            if (lieferschein.Rows.Count == 0) return;
            DataRow l = lieferschein.Rows[0];
            zeilen = Kopf(kassanr, "");
            zeilen.Add("Lieferschein");
            zeilen.Add("Lieferschein-Nr: " + l["LNummer"] + "  " + Convert.ToDateTime(l["Datum"]).ToString("dd.MM.yyyy"));
            foreach (string feld in new[] { "Name1", "Strasse" })
                if (Convert.ToString(l[feld]) != "")
                    zeilen.Add(Convert.ToString(l[feld]));
            if (Convert.ToString(l["Ort"]) != "")
                zeilen.Add((l["Plz"] + " " + l["Ort"]).Trim());
            zeilen.Add(new string('-', Zeichen));
            foreach (DataRow p in DBAccess.LieferscheinDetailsSelectByAngebotId(id, 1).Rows)
                zeilen.Add(Zahl(p["Menge"]).ToString("0.##") + " x " + p["Text"]);
            zeilen.Add(new string('-', Zeichen));
            zeilen.Add(Rechts("Gegeben " + Zahl(gegeben).ToString("n2")));
            zeilen.Add(Rechts("Retour " + Zahl(retour).ToString("n2")));
            qr = null;
            code = "";
            Drucken("Lieferschein " + l["LNummer"], kassanr);
        }

        /// <summary>Firmenname (Einstellung) und Kassa.</summary>
        private static List<string> Kopf(int kassanr, string kid)
        {
            List<string> kopf = new List<string>();
            string firma;
            // The firm name line appears only when the setting exists and is not empty.
            if (Einstellungen.Instance.Laden("Firmenname", out firma) && firma != "")
                kopf.Add(firma);
            kopf.Add("Kassa " + kassanr + (kid != "" ? " " + kid : ""));
            return kopf;
        }

        private static double Satz(SortedDictionary<double, double> saetze, double satz)
        {
            return saetze.ContainsKey(satz) ? Math.Round(saetze[satz], 2) : 0;
        }

        private static double Zahl(object wert)
        {
            double d;
            // The euro sign and surrounding spaces are stripped and parsing follows the current
            // culture; null, DBNull or text that does not parse gives 0.
            return double.TryParse(Convert.ToString(wert).Replace("€", "").Trim(), out d) ? d : 0;
        }

        private static string Rechts(string text)
        {
            // Right-aligns within 32 characters; longer text is left as it is.
            return text.PadLeft(Zeichen);
        }

        /// <summary>
        /// Druckt auf dem Bondrucker der Kassa (Einstellung Standardkassadrucker, ab Kassa 2 mit
        /// ihrer Nummer), sonst auf dem Standarddrucker; die Seite ist so lang wie der Bon. Gemessen
        /// wird in Punkt: so passen Schrift und QR-Bild auch unter Mono zueinander.
        /// </summary>
        private void Drucken(string name, int kassanr)
        {
            using (PrintDocument druck = new PrintDocument())
            {
                string drucker;
                // Kassa 1 reads Standardkassadrucker, Kassa 2 reads Standardkassadrucker2; a
                // missing or empty setting leaves the default printer.
                if (Einstellungen.Instance.Laden("Standardkassadrucker" + (kassanr > 1 ? kassanr.ToString() : ""), out drucker) && drucker != "")
                    druck.PrinterSettings.PrinterName = drucker;
                druck.DocumentName = name;
                List<string> signatur = Umbrechen(code);
                // When the code ends with an underscore and the Base64 of Beleg.Ausgefallen, that
                // text is printed as a line above the code.
                if (code != "" && code.EndsWith("_" + Convert.ToBase64String(Encoding.UTF8.GetBytes(Beleg.Ausgefallen))))
                    signatur.Insert(0, Beleg.Ausgefallen);
                // Height in points: 20 of margin, the lines plus one spare, the QR image with 10
                // of spacing, and the code lines; with 20 lines, a QR image and 3 code lines that
                // is 20 + 210 + 120 + 30 = 380, which the next step turns into 380 * 100 / 72 =
                // 527 hundredths of an inch.
                float hoehe = 20 + (zeilen.Count + 1) * Zeile + (qr != null ? QR + 10 : 0) + signatur.Count * Zeile;
                druck.DefaultPageSettings.PaperSize = new PaperSize("Bon", Breite, (int)(hoehe * 100 / 72));
                druck.DefaultPageSettings.Margins = new Margins(0, 0, 0, 0);
                druck.PrintPage += (s, e) =>
                {
                    e.Graphics.PageUnit = GraphicsUnit.Point;
                    float y = 10;
                    for (int i = 0; i < zeilen.Count; i++)
                    {
                        // Only the first line, the firm name or else the Kassa line, is bold and
                        // takes 1.3 line heights.
                        e.Graphics.DrawString(zeilen[i], i == 0 ? fett : schrift, Brushes.Black, 10, y);
                        y += i == 0 ? Zeile * 1.3f : Zeile;
                    }
                    if (qr != null)
                    {
                        // Integer math gives 315 * 72 / 100 = 226 points of width, so the
                        // 110-point image starts at (226 - 110) / 2 = 58.
                        e.Graphics.DrawImage(qr, (Breite * 72 / 100 - QR) / 2, y + 5, QR, QR);
                        y += QR + 10;
                    }
                    foreach (string zeile in signatur)
                    {
                        e.Graphics.DrawString(zeile, klein, Brushes.Black, 10, y);
                        // Code lines are drawn at 0.75 of the line height reserved for them, so
                        // the page keeps some room below.
                        y += Zeile * 0.75f;
                    }
                    e.HasMorePages = false;
                };
                druck.Print();
            }
        }

        /// <summary>Der maschinenlesbare Code in Zeilen zu 50 Zeichen.</summary>
        private static List<string> Umbrechen(string text)
        {
            List<string> teile = new List<string>();
            // A 120-character code gives lines of 50, 50 and 20; an empty code gives no lines.
            for (int i = 0; i < text.Length; i += 50)
                teile.Add(text.Substring(i, Math.Min(50, text.Length - i)));
            return teile;
        }
    }
}
