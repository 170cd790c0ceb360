/*
 * Records, reverses and shows payments against the open invoice, and also handles its attachments,
 * its conversion into an offer, order, invoice or credit note, and several address and contact
 * controls. AnzeigeBezahl reloads the payment data and recomputes the shared fields betrag,
 * betragskonto, skonto, sk and geschenkt. aus (payment in full), teil (part payment), the skonto
 * option handlers and the payment buttons read those fields, and aus, teil and Loschen write to
 * the database and then call AnzeigeBezahl so the fields match the stored rows. The conversions
 * copy each Urechnung row whose Auswahl is set into a newly created document, open that document's
 * form and close this one. An attachment is a database record whose id is also the file name on
 * the FTPS server, so upload, download and delete each work on both the record and the server
 * file.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Data.SqlClient;
using System.IO;
using System.Linq;
using System.Net;
using System.Windows.Forms;
using TeldaTec.Logik;
using Newtonsoft.Json;
using WeifenLuo.WinFormsUI.Docking;
using Application = System.Windows.Forms.Application;
using ApplicationException = System.ApplicationException;
using DataTable = System.Data.DataTable;
using Exception = System.Exception;
using MessageBox = System.Windows.Forms.MessageBox;

namespace TeldaTec.Win
{
    public partial class Rechnungen : DockContent
    {
        /// <summary>
        /// Books a payment that settles the invoice: one Bezahlt row, then StatusId 5 on the
        /// invoice and on each order, offer and delivery note linked to it through RechnungWId,
        /// then a reload of the payment view.
        /// </summary>
        private void aus()
        {
            string zart, bnk, bwwt;
            // Cash sets the Bar flag to 1 and Bank to 0, and anything else books as bank with the
            // flags reversed; zart is the text stored in Zahlungsart.
            if (optBar.Checked == true)
            {
                zart = "Bar";
                bnk = "1";
                bwwt = "0";
            }
            else
            {
                zart = "Bank";
                bnk = "0";
                bwwt = "1";
            }

            // Amounts go into the SQL text with a decimal point, so a comma from the entry field
            // is swapped, e.g. "196,50" becomes "196.50".
            string geschenkt = textBox7.Text.Replace(',', '.');

            // The skonto option books the reduced open amount and the gross option the full open
            // amount instead of the typed one; if both were checked, the gross check runs last and
            // wins.
            if (raskonto.Checked == true) geschenkt = System.Convert.ToString(betragskonto).Replace(',', '.');
            if (rabetrag.Checked == true) geschenkt = System.Convert.ToString(betrag).Replace(',', '.');
            // delta is the reduced open amount minus the typed amount, e.g. betragskonto 196 and
            // "190" give "6". It is stored in the geschenkt column, so AnzeigeBezahl subtracts it
            // as written off. Convert.ToSingle reads the text in the current culture and throws on
            // text that is not a number.
            string delta = Convert.ToString(betragskonto - Convert.ToSingle(textBox7.Text));
            delta = Convert.ToString(delta).Replace(',', '.');

            // The booked amount is written into both Zahlungsbetrag and Rechnungsbetrag.
            string anzeigen = " insert into Bezahlt (RechnungId,Datum,Zahlungsart,Zahlungsbetrag,Rechnungsbetrag,geschenkt) values ( " + id + ",'" + Convert.ToString(dateTimePicker1.Value) + "','" + zart + "','" + geschenkt + "','" + geschenkt + "','" + delta + "')";
            if (!DBAccess.RechnungenBezahlung(anzeigen)) MessageBox.Show("Speichern fehlgeschlagen ");

            // Four updates run as one batch string; a failed call only shows a message and the
            // method goes on.
            anzeigen = "update rechnungen set StatusId = 5, ZDatum = '" + dateTimePicker1.Value + "' ,Bank = " + bwwt + ",Bar = " + bnk + " where   Id = " + id + " ; update auftraege set StatusId = 5 where RechnungWId = " + id + "; update Angebote set StatusId = 5 where RechnungWId = " + id + " ; update Lieferscheine set statusid = 5 where RechnungWId = " + id + "";
            if (!DBAccess.RechnungenBezahlung(anzeigen)) MessageBox.Show("Speichern fehlgeschlagen ");
            // Reloads the payments so the shared totals and the booking button reflect the row
            // just added.
            AnzeigeBezahl();
            // Selects by list position, whereas Pruefung selects the combo box by status value.
            cboStatus.SelectedIndex = 4;
            textBox7.Text = "0";
            btnErzeugen.Enabled = true;
        }
        private void button5_Click(object sender, EventArgs e)
        {
            teil();
        }
        /// <summary>
        /// Books a part payment: the typed or option-chosen amount is the payment, the open gross
        /// amount goes into Rechnungsbetrag and geschenkt is stored as 0, so a part payment adds
        /// nothing to the written-off sum.
        /// </summary>
        private void teil()
        {
            string zart, bnk, bwwt;
            if (optBar.Checked == true)
            {
                zart = "Bar";
                bnk = "1";
                bwwt = "0";
            }
            else
            {
                zart = "Bank";
                bnk = "0";
                bwwt = "1";
            }

            string geschenkt;

            // rb is the open gross amount at booking time, e.g. 200 open gives "200".
            string rb = System.Convert.ToString(betrag).Replace(',', '.');
            geschenkt = textBox7.Text.Replace(',', '.');

            if (raskonto.Checked == true) geschenkt = System.Convert.ToString(betragskonto).Replace(',', '.');
            if (rabetrag.Checked == true) geschenkt = System.Convert.ToString(betrag).Replace(',', '.');
            string delta = Convert.ToString(betragskonto - Convert.ToSingle(textBox7.Text));


            string anzeigen = " insert into Bezahlt (RechnungId,Datum,Zahlungsart,Zahlungsbetrag,Rechnungsbetrag,geschenkt) values ( " + id + ",'" + Convert.ToString(dateTimePicker1.Value) + "','" + zart + "','" + geschenkt + "','" + rb + "','0')";
            if (!DBAccess.RechnungenBezahlung(anzeigen)) MessageBox.Show("Speichern fehlgeschlagen ");

            // Only the invoice status differs from aus: 2 instead of 5, while linked orders,
            // offers and delivery notes still get 5.
            anzeigen = "update rechnungen set StatusId = 2, ZDatum = '" + dateTimePicker1.Value + "' ,Bank = " + bwwt + ",Bar = " + bnk + " where   Id = " + id + " ; update auftraege set StatusId = 5 where RechnungWId = " + id + "; update Angebote set StatusId = 5 where RechnungWId = " + id + " ; update Lieferscheine set statusid = 5 where RechnungWId = " + id + "";
            if (!DBAccess.RechnungenBezahlung(anzeigen)) MessageBox.Show("Speichern fehlgeschlagen ");

            cboStatus.SelectedIndex = 1;
            AnzeigeBezahl();
            textBox7.Text = "0";
            btnErzeugen.Enabled = true;
        }
        /// <summary>
        /// Takes one payment back: deletes its Bezahlt row by Id, resets the invoice to StatusId 1
        /// with Bar, Bank, ZDatum and Buchhaltung cleared, logs the step and unlocks the editing
        /// controls. The invoice is reset whatever payments remain; AnzeigeBezahl then recomputes
        /// the open amount from the rows left.
        /// </summary>
        private void Loschen(DataRow row)
        {
            string stringzagalong;

            string anzeigen = "Delete Bezahlt where Id = " + (Int64)row["Id"] + "";
            if (!DBAccess.RechnungenBezahlung(anzeigen)) MessageBox.Show("Löschen fehlgeschlagen ");

            // Both branches write the same update and select the first status entry.
            if (pickerddatum.Text == "02.01.1900")
            {
                anzeigen = "update Rechnungen set bar = NULL,bank = NULL,ZDatum = NULL,StatusId = 1,Buchhaltung = NULL where Id = " + id + "";
                cboStatus.SelectedIndex = 0;
            }
            else
            {
                anzeigen = "update Rechnungen set bar = NULL,bank = NULL,ZDatum = NULL,StatusId = 1,Buchhaltung = NULL where Id = " + id + "";
                cboStatus.SelectedIndex = 0;
            }
            if (!DBAccess.RechnungenBezahlung(anzeigen)) MessageBox.Show("Speichern fehlgeschlagen ");
            AnzeigeBezahl();

            // The log row is built here but sent only at the end, after the controls are unlocked.
            stringzagalong = " Insert into EmailSp (Datum,Export,ArtId,Login,Pc,Druckart,art) values ('" + DateTime.Now + "',' ',"+id+",'" + TeldaTec.Win.Properties.Settings.Default.admin + "','" + System.Windows.Forms.SystemInformation.ComputerName.ToString()
                      + "','zurückgestellt auf offen',4) ";

            // Re-enables editing of positions, texts, address and data, and the payment delete and
            // change buttons.
            tMainSave.Enabled = true;
            gridDetails.Enabled = true;
            txtVorwort.Enabled = true;
            txtNachwort.Enabled = true;
            grpAnschrift.Enabled = true;
            groupBox4.Enabled = true;
            grpDaten.Enabled = true;
            gridDetails.ReadOnly = false;
            toolStripButton4.Enabled = true;
            toolStripButton18.Enabled = true;
            DBAccess.StatusSp(stringzagalong);
        }
        /// <summary>
        /// Reloads payment data for this invoice and recomputes the shared fields: betrag (open
        /// gross), betragskonto (open amount after skonto), skonto, sk (days past the skonto date)
        /// and the paid and written-off sums. It then sets the labels, text boxes and booking
        /// button from them. daten supplies invoice sums and skonto terms, and bezahl the booked
        /// payments.
        /// </summary>
        private void AnzeigeBezahl()
        {
            daten = DBAccess.BezahlungZa(id);
            bsrcBezahlt.DataSource = daten;
            // Every total starts at zero on each call, so nothing carries over from an earlier
            // reload.
            skonto = 0;
            betragskonto = 0;
            betrag = 0;
            summen = 0;
            float rb = 0;
            summeb = 0;
            bezahltb = 0;
            geschenkt = 0;
            double rbr = 0;

            bezahl = DBAccess.Bezahl(id);
            gridbezahl.AutoGenerateColumns = false;
            gridbezahl.DataSource = bezahl;

            // Delete and change are enabled only when at least one payment exists.
            if (bezahl.Rows.Count > 0)
            {
                toolStripButton4.Enabled = true;
                toolStripButton18.Enabled = true;
            }
            else
            {
                toolStripButton4.Enabled = false;
                toolStripButton18.Enabled = false;
            }

            // Null cells are skipped; bezahltb sums paid amounts, geschenkt written-off amounts
            // and rbr the Rechnungsbetrag stored with each payment.
            foreach (DataRow row in bezahl.Rows)
            {
                if (row["Zahlungsbetrag"] != DBNull.Value) bezahltb = bezahltb + Convert.ToSingle(row["Zahlungsbetrag"]);
                if (row["geschenkt"] != DBNull.Value) geschenkt = geschenkt + Convert.ToSingle(row["geschenkt"]);
                if (row["Rechnungsbetrag"] != DBNull.Value) rbr = rbr + Convert.ToSingle(row["Rechnungsbetrag"]);
            }
            textBox3.Text = bezahltb.ToString("c");

            // try/finally without catch: if a conversion in the loop throws, the finally block
            // still sets the totals from what was read so far, and the exception then goes on to
            // the caller.
            try
            {
                foreach (DataRow row in daten.Rows)
                {

                    System.DateTime skondatum = dateTimePicker1.Value.AddDays(10);
                    skonto = (Convert.ToSingle(row["skonto"]));

                    // summen and summeb both add every row's invoice amount, while skonto and rb
                    // keep only the last row's values.
                    summen = summen + Convert.ToSingle(row["rechnungsbetrag"]);
                    summeb = summeb + Convert.ToSingle(row["rechnungsbetrag"]);
                    rb = Convert.ToSingle(row["rechnungsbetragsk"]);


                    // sk is the whole days from the skonto date to the payment date minus one,
                    // e.g. sko on the 10th and payment on the 15th give 5 days and sk 4; a payment
                    // before the date gives a negative sk.
                    if (skonto != 0 && row["sko"] != DBNull.Value)
                    {
                        DateTime val1 = Convert.ToDateTime(row["sko"]);
                        DateTime val2 = dateTimePicker1.Value;

                        TimeSpan ts = val2.Subtract(val1);

                        sk = ts.Days - 1;

                        // Inside this branch skonto is never 0, so the skonto option is shown.
                        if (skonto == 0) raskonto.Visible = false; else raskonto.Visible = true;
                        
                        // After the skonto date, txtdifferenz shows the gross divided by (100 -
                        // skonto) / 100, e.g. 98 at 2 % gives 100.
                        if (System.Convert.ToDateTime(row["sko"])<dateTimePicker1.Value) txtdifferenz.Text = (Convert.ToSingle(txtSummeBrutto.Text) / ((100 - skonto) / 100)).ToString("C");

                        // With rechnungsbetragsk at 1 the text is replaced: after the date, by the
                        // gross times that factor (100 at 2 % gives 98); otherwise by the gross
                        // text unchanged.
                        if (rb == 1)
                        {
                            if (System.Convert.ToDateTime(row["sko"]) < dateTimePicker1.Value) txtdifferenz.Text = (Convert.ToSingle(txtSummeBrutto.Text) * ((100 - skonto) / 100)).ToString("C");
                            else txtdifferenz.Text = txtSummeBrutto.Text;
                        }


                    }
                    else
                    {
                        // Without skonto terms there are no overdue days, and the difference
                        // equals the gross.
                        sk = 0;
                        txtdifferenz.Text = txtSummeBrutto.Text;
                    }
                }
            }
            finally
            {


                double xx = rb;
                txtIstbetragskonto.Text = rb.ToString("c");
                // betrag is the invoice sum minus paid minus written off; without the flag,
                // betragskonto starts from the rechnungsbetragsk value itself.
                betrag = summeb - bezahltb - geschenkt;
                betragskonto = rb - bezahltb - geschenkt;

                // With the flag, betragskonto is recomputed with skonto and rounded up to whole
                // cents: summeb 200, skonto 2 and nothing paid give 196, while 119.004 becomes
                // 11900.4, ceiling 11901, then 119.01.
                if (rb == 1)
                {
                    txtIstSumBrutto.Text = (summeb * ((100 - skonto) / 100)).ToString("C");
                    betragskonto = summeb * ((100 - skonto) / 100) - bezahltb - geschenkt;

                    betragskonto = Convert.ToInt32(Math.Ceiling(betragskonto * 100));
                    betragskonto = betragskonto / 100;
                }

                // When the skonto amount is fully covered and paid plus written off equals the
                // recorded Rechnungsbetrag, the gross remainder is zeroed as well, so nothing
                // counts as open.
                if (betragskonto == 0 && bezahltb + geschenkt == rbr) betrag = 0;
                // The overdue warning shows only when the skonto date is passed and something is
                // still open.
                if (sk >0 && betrag >0) label16.Text = " Skonto um "+sk.ToString()+" Tage überschritten"; else label16.Text = "";
                
                raskonto.Text = "Betrag abzüglich Skonto " + betragskonto.ToString("c");

                rabetrag.Text = "Brutto Betrag " + betrag.ToString("c");
                
                // With nothing open, booking is disabled.
                if (betrag == 0) btnErzeugen.Enabled = false; else btnErzeugen.Enabled = true;
                textBox2.Text = betrag.ToString("c");
                textBox7.Focus();
            }
        }
        private void toolStripButton4_Click(object sender, EventArgs e)
        {
            DialogResult result1 = MessageBox.Show("Bezahlung löschen ?",
                             "Bezahlung?",
                               MessageBoxButtons.YesNo,
                              MessageBoxIcon.Exclamation,
                               MessageBoxDefaultButton.Button1);

            // After confirmation, the first selected payment row is taken back through Loschen.
            if (result1 == DialogResult.Yes)
            {
                Loschen(((DataRowView)gridbezahl.SelectedRows[0].DataBoundItem).Row);
            }
        }
        /// <summary>
        /// "Zahlung ändern": the chosen payment comes back into the payment fields, as the credit note's
        /// does, and is taken back (Loschen), so booking it again records it as changed.
        /// </summary>
        private void toolStripButton18_Click(object sender, EventArgs e)
        {
            if (gridbezahl.SelectedRows.Count > 0)
            {
                // Date, type and amount are read before Loschen deletes the row and reloads the
                // grid.
                DataRow row = ((DataRowView)gridbezahl.SelectedRows[0].DataBoundItem).Row;
                dateTimePicker1.Value = Convert.ToDateTime(row["Datum"]);
                if (Convert.ToString(row["Zahlungsart"]) == "Bar") optBar.Checked = true; else optBank.Checked = true;
                // Two decimals in the current culture, e.g. 12.5 gives "12,50" with a German
                // culture.
                string zahlung = Convert.ToSingle(row["Zahlungsbetrag"]).ToString("0.00");
                Loschen(row);
                textBox7.Text = zahlung;
            }
        }
        /// <summary>
        /// Invoice checking (setting Rechnungsprufung), as the credit note's: "Prüfen" (status 7) and "Freigeben"
        /// (status 8) save the invoice first and pass only when each position has its account; "Zurückstellen"
        /// sets it open again. Each is logged.
        /// </summary>
        private void Pruefung(int status, string druckart)
        {
            // Going back to open (1) skips saving and the account check; 7 and 8 save first and
            // stop with a message if any position lacks its account.
            if (status != 1)
            {
                Save();
                if (!gridDetails.prufenkontierung(id))
                {
                    MessageBox.Show("Kontierung fehlerhaft oder nicht vorhanden!");
                    return;
                }
            }
            // The status update and log insert run as one parameterized batch on a fresh
            // connection, which using closes.
            using (SqlConnection con = new SqlConnection(Properties.Settings.Default.con))
            using (SqlCommand cmd = new SqlCommand("update Rechnungen set statusid = @status where id = @id;"
                + " Insert into EmailSp (Datum,Export,ArtId,Login,Pc,Druckart,art) values (@datum,' ',@id,@login,@pc,@druckart,4)", con))
            {
                cmd.Parameters.AddWithValue("@status", status);
                cmd.Parameters.AddWithValue("@id", id);
                cmd.Parameters.AddWithValue("@datum", DateTime.Now);
                cmd.Parameters.AddWithValue("@login", Convert.ToString(Properties.Settings.Default.admin));
                cmd.Parameters.AddWithValue("@pc", SystemInformation.ComputerName);
                cmd.Parameters.AddWithValue("@druckart", druckart);
                con.Open();
                cmd.ExecuteNonQuery();
            }
            // The combo box is set by value, which is the status id, and the form is marked as not
            // dirty.
            cboStatus.SelectedValue = status;
            SetDirty(false);
        }
        private void toolStripButton19_Click(object sender, EventArgs e)
        {
            Pruefung(7, "zur Prüfung angemeldet");
        }
        private void toolStripButton20_Click(object sender, EventArgs e)
        {
            Pruefung(8, "zum Versenden freigegeben");
        }
        private void toolStripButton21_Click(object sender, EventArgs e)
        {
            Pruefung(1, "zurückgestellt auf offen");
        }
        private void raskonto_CheckedChanged(object sender, EventArgs e)
        {
            if (raskonto.Checked ==true) btnErzeugen.Enabled = true;
            // txtbar gets the unformatted open gross amount.
            txtbar.Text = betrag.ToString();
        }
        private void raskonto_Click(object sender, EventArgs e)
        {

            // Only a passed skonto date (sk > 0) leads to a prompt; otherwise the click leaves the
            // choice to CheckedChanged.
            if (sk> 0)
            {
                DialogResult result1 = MessageBox.Show("Trotzdem als Bezahlt verbuchen?",
                             "Zahlungsziel ist überschritten!",
                               MessageBoxButtons.YesNo,
                              MessageBoxIcon.Exclamation,
                               MessageBoxDefaultButton.Button1);

                if (result1 == DialogResult.Yes)
                {
                    // Yes books at once through btnErzeugen_Click with the skonto option checked.
                    raskonto.Checked = true;
                    btnErzeugen_Click(sender, e);
                }
                else
                {
                    // No unchecks the option, switches to bank and puts the reduced amount into
                    // the entry field for retyping, with periods and euro signs removed.
                    raskonto.Checked = false;
                    optBank.Checked = true;

                    textBox7.Text = betragskonto.ToString().Replace(".", "").Replace("€", "");
                    textBox7.Focus();

                }
            }
        }

        private void dateTimePicker1_ValueChanged(object sender, EventArgs e)
        {
            
        }

        private void linkLabel1_LinkClicked_1(object sender, LinkLabelLinkClickedEventArgs e)
        {
            // An existing delivery address is replaced only after confirmation; with an empty name
            // the selection opens directly.
            if (txtNameL.Text != "")
            {
                DialogResult result1 = MessageBox.Show("Wollen Sie die Lieferanschrift wechseln?",
                              "Kunde?",
                                MessageBoxButtons.YesNo,
                               MessageBoxIcon.Exclamation,
                                MessageBoxDefaultButton.Button1);

                if (result1 == DialogResult.Yes) OpenKundenAuswahlL();
            }
            else
            {
                OpenKundenAuswahlL();
            }
        }

        private void txtOrt_TextChanged(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Converts the selected rows into a new offer: the header is created from this invoice
        /// with setting Sa, each Urechnung row with Auswahl set is copied, LastUpdate on the new
        /// details gets the current ticks, then the offer form opens and this form closes.
        /// </summary>
        private void toolStripButton3_Click(object sender, EventArgs e)
        {
            this.txtOrt.Focus();
            // The local id holds the new document's id, while this.id stays the invoice.
            long id = 0;

            id = DBAccess.RechnungenUmwandlungAnById(this.id, 0, TeldaTec.Win.Properties.Settings.Default.Sa);
            try
            {
                foreach (DataRow row in Urechnung.Rows)
                {
                    // A DBNull selection counts as not selected.
                    if (row["Auswahl"] != System.DBNull.Value && Convert.ToBoolean(row["Auswahl"]))
                    {
                        DBAccess.RechnungenUmwandlungByDetailsAn((Int64)row["Id"], id, this.id);
                    }
                }
                DBAccess.StatusSp("update AngeboteDetails set LastUpdate = " + System.DateTime.Now.Ticks + " where AngebotId = " + id + "");
            }

            catch (Exception)
            {
                // A copy failure only shows a message; the new offer is still opened.
                MessageBox.Show("Fehler beim erzeugen von Angebot;");
            }

            int offen;
            // offen is 4 when toolStripButton14 is checked, else 0, and is passed to the new form.
            if (toolStripButton14.Checked == true)
                offen = 4;
            else offen = 0;

            Angebot angebotForm = new Angebot(id, offen);

            angebotForm.Show(this.DockPanel);

            this.Close();
        }
        /// <summary>
        /// Same flow as the offer conversion, producing an order; Auftrag takes an extra 0.
        /// </summary>
        private void toolStripButton7_Click(object sender, EventArgs e)
        {
            this.txtOrt.Focus();
            long id = 0;

            id = DBAccess.RechnungenUmwandlungAuById(this.id, 0, TeldaTec.Win.Properties.Settings.Default.Sa);
            try
            {
                foreach (DataRow row in Urechnung.Rows)
                {
                    if (row["Auswahl"] != System.DBNull.Value && Convert.ToBoolean(row["Auswahl"]))
                    {
                        DBAccess.RechnungenUmwandlungByDetailsAu((Int64)row["Id"], id, this.id);
                    }
                }
                DBAccess.StatusSp("update AuftraegeDetails set LastUpdate = " + System.DateTime.Now.Ticks + " where AuftragId = " + id + "");
            }

            catch (Exception)
            {
                MessageBox.Show("Fehler beim erzeugen von   Auftrag ;");
            }

            int offen;
            if (toolStripButton14.Checked == true)
                offen = 4;
            else
                offen = 0;

            Auftrag auftragForm = new Auftrag(id, offen, 0);

            auftragForm.Show(this.DockPanel);

            this.Close();
        }

        /// <summary>
        /// Adds each selected position to the order list, asking for a quantity per row.
        /// </summary>
        private void button1_Click(object sender, EventArgs e)
        {
            if (gridDetails.SelectedRows.Count == 0)
            {
                MessageBox.Show("Bitte zuerst die Zeilen selektieren die zu Bestellliste hinzugefügt werden sollen!",
                    "Zeilen selektieren", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }

            foreach (DataGridViewRow row in gridDetails.SelectedRows)
            {
                string artikelnr = Convert.ToString(row.Cells["colArtNr"].Value);
                // A blank article number is stored as "0".
                if (artikelnr == "") artikelnr = "0";

                // InputBox shows the position text with default "1" at screen position 50,100, and
                // returns an empty string when cancelled or cleared, which skips only that row.
                string menge = Convert.ToString(Microsoft.VisualBasic.Interaction.InputBox(Convert.ToString(row.Cells["colText"].Value), "Bestellmenge", "1", 50, 100));

                if(menge=="")MessageBox.Show("Zu Bestellliste hinzugefügt abgebrochen");
                else
                {
                    // The address text joins name and first name, then street, then postcode and
                    // place, separated by commas.
                    DBAccess.Bestellliste(txtrNummer.Text, (String)row.Cells["colText"].Value,
                        Convert.ToString(row.Cells["colEK"].Value), Convert.ToString(row.Cells["colEKBrutto"].Value), artikelnr,
                        Convert.ToString(row.Cells["colartikelnr"].Value), txtName.Text + " " + txtVorname.Text + ", " + txtStrasse.Text + ", " + txtPlz.Text + " " + txtOrt.Text, menge);

                    MessageBox.Show("Zu Bestellliste hinzugefügt ");
                }
            }  
        }
        /// <summary>
        /// Same flow as the offer conversion, producing a new invoice shown in a new Rechnungen
        /// form.
        /// </summary>
        private void toolStripButton12_Click(object sender, EventArgs e)
        {
            this.txtOrt.Focus();
            long id = 0;

            id = DBAccess.RechnungenUmwandlungReById(this.id, 0, TeldaTec.Win.Properties.Settings.Default.Sa);
            try
            {
                foreach (DataRow row in Urechnung.Rows)
                {
                    if (row["Auswahl"] != System.DBNull.Value && Convert.ToBoolean(row["Auswahl"]))
                    {
                        DBAccess.RechnungenUmwandlungByDetailsRe((Int64)row["Id"], id, this.id);
                    }
                }
                DBAccess.StatusSp("update RechnungenDetails set LastUpdate = " + System.DateTime.Now.Ticks + " where RechnungId = " + id + "");
            }

            catch (Exception)
            {
                MessageBox.Show("Fehler beim erzeugen von   Rechnungen ;");
            }

            int offen;
            if (toolStripButton14.Checked == true)
                offen = 4;
            else
                offen = 0;

            Rechnungen rechnungendForm = new Rechnungen(id, offen);

            rechnungendForm.Show(this.DockPanel);

            this.Close();
        }
        private void toolStripButton6_Click(object sender, EventArgs e)
        {


        }
        /// <summary>
        /// Removes periods, hyphens, slashes, spaces and parentheses, then wraps the digits between
        /// the settings Tel1s and Tel2s for the current Sa, e.g. "(0664) 123-45" gives Tel1s +
        /// "066412345" + Tel2s.
        /// </summary>
        public string telefon(string Tel)
        {
            string i, j;

            string tell = Tel;
            tell = tell.Replace(".", "");
            tell = tell.Replace("-", "");
            tell = tell.Replace("/", "");
            tell = tell.Replace(" ", "");
            tell = tell.Replace("(", "");
            tell = tell.Replace(")", "");


            // The result of Laden is not checked; the out values are used as they come.
            if (Einstellungen.Instance.Laden("Tel1s" + TeldaTec.Win.Properties.Settings.Default.Sa + "", out string rsQuelle))
            { }
            if (Einstellungen.Instance.Laden("Tel2s" + TeldaTec.Win.Properties.Settings.Default.Sa + "", out string rrQuelle))
            { }

            i = rsQuelle;
            j = rrQuelle;

            return i + tell + j;
        }
        /// <summary>
        /// Requests the address built from the first phone number and discards the response; any
        /// exception is swallowed, so a failure shows nothing.
        /// </summary>
        private void button6_Click(object sender, EventArgs e)
        {
            string tel = telefon(txtTelefon1.Text);
            try
            {
                WebClient webclient = new WebClient();
                byte[] t;

                // Every "+43" in the whole string, setting parts included, becomes "0".
                tel = tel.Replace("+43", "0");
                t = webclient.DownloadData(@tel);
                webclient.Dispose();
            }
            catch (Exception)
            { }
        }
        /// <summary>
        /// Same request for the third phone number.
        /// </summary>
        private void button1_Click_1(object sender, EventArgs e)
        {
            string tel = telefon(txtTelefon3.Text);
            try
            {
                WebClient webclient = new WebClient();
                byte[] t;
                tel = tel.Replace("+43", "0");
                t = webclient.DownloadData(@tel);
                webclient.Dispose();
            }
            catch (Exception)
            { }
        }
        /// <summary>
        /// Same request for the second phone number.
        /// </summary>
        private void button2_Click(object sender, EventArgs e)
        {
            string tel = telefon(txtTelefon2.Text);
            try
            {
                WebClient webclient = new WebClient();
                byte[] t;

                tel = tel.Replace("+43", "0");
                t = webclient.DownloadData(@tel);
                webclient.Dispose();
            }
            catch (Exception)
            { }
        }
        /// <summary>
        /// A company customer hides salutation, title and first name and shows the second name
        /// line; a private customer gets the reverse.
        /// </summary>
        private void optFirmenkundek_CheckedChanged(object sender, EventArgs e)
        {
            lblAnredek.Visible = !optFirmenkundek.Checked;
            cboAnredek.Visible = !optFirmenkundek.Checked;

            lblTitelk.Visible = !optFirmenkundek.Checked;
            cbotitelk.Visible = !optFirmenkundek.Checked;

            lblVornamek.Visible = !optFirmenkundek.Checked;
            txtVornamek.Visible = !optFirmenkundek.Checked;

            lblName2k.Visible = optFirmenkundek.Checked;
            txtName2k.Visible = optFirmenkundek.Checked;
        }

        /// <summary>
        /// Marks every Urechnung row as selected for conversion.
        /// </summary>
        private void alleToolStripMenuItem_Click(object sender, EventArgs e)
        {
            foreach (DataRow row in Urechnung.Rows)
            {
                row["Auswahl"] = true;

            }
        }

        /// <summary>
        /// Clears the selection on every Urechnung row.
        /// </summary>
        private void auswahlAufhebenToolStripMenuItem_Click(object sender, EventArgs e)
        {
            foreach (DataRow row in Urechnung.Rows)
            {
                row["Auswahl"] = false;
            }
           
        }

		/// <summary>
		/// Clicking the Auswahl cell of a row with a SetId flips Auswahl on every Urechnung row
		/// with that SetId, each from its own current value, so a set is chosen together; rows
		/// without a SetId are not handled here.
		/// </summary>
		private void gridDaten_CellContentClick(object sender, DataGridViewCellEventArgs e)
		{
			int c = e.RowIndex;

			if (gridDaten.Columns[e.ColumnIndex].Name == "Auswahl")
			{

				if (gridDaten["colSetId", c].Value != System.DBNull.Value)
				{
					long setid = (System.Int64)gridDaten["colSetId", c].Value;
					long ar1 = (System.Int64)gridDaten["colId", c].Value;
					gridDaten["Auswahl", c].ReadOnly = false;

					foreach (DataRow row in Urechnung.Rows)
					{
						if (row["SetId"] != System.DBNull.Value && Convert.ToInt64(row["SetId"]) == setid)
						{

							if (row["Auswahl"] != System.DBNull.Value && Convert.ToBoolean(row["Auswahl"]) == true)
							{
								row["Auswahl"] = false;
							}
							else
							{
								row["Auswahl"] = true;
							}
						}

					}
				}
			}
		}

		private void gridDetails_Load(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Uploads a file as a document of this invoice: checks the extension against the allowed
        /// list, inserts a record of type "4" for folder rvs1/year, uploads under the new record id
        /// and reloads the list.
        /// </summary>
        private void toolStripButton5_Click(object sender, EventArgs e)
        {

            FTPS FTPS = new FTPS();


            OpenFileDialog openFileDialog1 = new OpenFileDialog();
            openFileDialog1.Filter = Positionsdaten.Instance.Filter_;
            openFileDialog1.CheckFileExists = true;

            if (openFileDialog1.ShowDialog() == DialogResult.OK)
            {
                try
                {
                    bool dateityp = false;
                    FileInfo f = new FileInfo(openFileDialog1.FileName);

                    foreach (DataRow row in Positionsdaten.Instance.Filter1_.Rows)
                    {
                        // FileInfo.Extension includes the dot and is lowercased here, so a list
                        // entry matches only in the form ".pdf".
                        if (f.Extension.ToLower() == row["Filter"].ToString()) dateityp = true;
                    }
                    if (dateityp == false)
                    {

                        MessageBox.Show("Dateityp nicht erlaubt");
                    }
                    else
                    {

                        string pfad1 = TeldaTec.Win.Properties.Settings.Default.rvs1 + "/" + DateTime.Now.Year + "/";
                        string name1 = f.Name;
                        // Integer division gives whole KB rounded down, e.g. 1500 bytes gives " [1
                        // KB]".
                        string Größe1 = " [" + (f.Length / 1024) + " KB]";
                        // The record comes first because its id becomes the remote file name; an
                        // id below 1 stops before any upload.
                        long IdinsertDocumenet = DBAccess.Documentinsert(id, pfad1, name1, Größe1, "4");
                        if (IdinsertDocumenet < 1)
                        {
                            MessageBox.Show("Das Speichern ist fehlgeschlagen!");
                        }
                        else
                        {

                            // The progress window is reused unless it was never made or was closed
                            // and so disposed.
                            if (fort == null || fort.IsDisposed)
                            {
                                fort = new Fortschritt("1", Convert.ToString(ti), "Upload");
                                Application.DoEvents();
                            }

                            fort.Show();
                            Application.DoEvents();
                            FTPS.CurrentDirectory = TeldaTec.Win.Properties.Settings.Default.rvs1 + "/" + Convert.ToString(DateTime.Now.Year);
                            FTPS.MakeDir(f);

                            // An upload failure shows a message; the window is closed and the list
                            // reloaded either way.
                            if (!FTPS.UploadFile(f, IdinsertDocumenet.ToString()))
                                MessageBox.Show("Fehler");

                            fort.Close();
                            datad = DBAccess.DocumentSelectOverview(id, 4);
                            datadocument.AutoGenerateColumns = false;
                            datadocument.DataSource = datad;
                        }
                    }

                }

                catch (Exception oError)
                {
                    MessageBox.Show(oError.Message);
                }
            }
        }

        private void datadocument_SelectionChanged(object sender, EventArgs e)
        {
        }

        private void datadocument_CellMouseDoubleClick(object sender, DataGridViewCellMouseEventArgs e)
        {
            if (e.RowIndex < 0)
                return;
            OpenDucument(((DataRowView)datadocument.Rows[e.RowIndex].DataBoundItem).Row);
        }
        /// <summary>
        /// Downloads the remote file Pfad + id into a local temp folder built from setting rvs
        /// under its stored name, then opens it with the shell's default program; any error shows
        /// its message.
        /// </summary>
        private void OpenDucument(DataRow rowdaten)
        {
            try
            {
                int gesperrt = DBAccess.Rechnunggesperrt((long)rowdaten["Id"]);
                FTPS FTPS = new FTPS();

                if (fort == null || fort.IsDisposed)
                {
                    fort = new Fortschritt("1", Convert.ToString(ti), "Download");
                    Application.DoEvents();
                }
                fort.Show();
                Application.DoEvents();

                long ID1 = (System.Int64)rowdaten["id"];
                string ID = Convert.ToString(ID1);

                if (!FTPS.GetFile((String)rowdaten["Pfad"] + ID, "c://Alrevan//Temp" + TeldaTec.Win.Properties.Settings.Default.rvs + "//" + (String)rowdaten["name"]))
                    MessageBox.Show("Fehler");


                // The window closes before launching, also after a failed download, and
                // Process.Start then tries the local path.
                fort.Close();
                System.Diagnostics.Process p = new System.Diagnostics.Process();
                p.StartInfo.FileName = "c://Alrevan//Temp" + TeldaTec.Win.Properties.Settings.Default.rvs + "//" + (String)rowdaten["name"];
                p.StartInfo.UseShellExecute = true;
                p.Start();
            }

            catch (Exception oError)
            {
                MessageBox.Show(oError.Message);
            }

        }
        /// <summary>
        /// After confirmation, deletes the remote file (named by id in its folder) first, then the
        /// record, then reloads the list; if the remote delete throws, the record stays and the
        /// message is shown.
        /// </summary>
        private void löschen(DataRow row)
        {
            DialogResult result1 = MessageBox.Show("Soll das Dokument gelöscht werden?",
                          "Löschen",
                            MessageBoxButtons.YesNo,
                           MessageBoxIcon.Exclamation,
                            MessageBoxDefaultButton.Button1);

            if (result1 == DialogResult.Yes)
            {
                try
                {
                    FTPS FTPS = new FTPS();
                    long ID1 = (System.Int64)row["id"];
                    string ID = Convert.ToString(ID1);
                    FTPS.CurrentDirectory = (String)row["pfad"];

                    FTPS.DeleteFile(ID);
                    DBAccess.Dokumentloschen((long)row["Id"]);
                    datad = DBAccess.DocumentSelectOverview(id, 4);
                    datadocument.AutoGenerateColumns = false;
                    datadocument.DataSource = datad;

                }
                catch (Exception oError)
                {
                    MessageBox.Show(oError.Message);
                }
            }
        }
        private void tMenueSucheClear_Click(object sender, EventArgs e)
        {
            // Without a selected document the user is told and nothing is deleted.
            if(datadocument.SelectedRows.Count <1)
            {
                MessageBox.Show("Kein Dokument ausgewählt!","Zeile selektieren",MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                return;
            }
                löschen(((DataRowView)datadocument.SelectedRows[0].DataBoundItem).Row);
        }

        private void timer1_Tick(object sender, EventArgs e)
        {
           
        }

        private void optFirmenkundeL_CheckedChanged(object sender, EventArgs e)
        {
            // Company: salutation, title and first name are hidden, the name moves up to 80 and
            // the second name shows at 102.
            if (optFirmenkundeL.Checked)
            {
                lblAnredeL.Visible = false;
                lblAnredeL.Top = 0;
                cboAnredeL.Visible = false;
                cboAnredeL.Top = 3;

                lblTitelL.Visible = false;
                lblTitelL.Top = 0;
                cboTitelL.Visible = false;
                cboTitelL.Top = 3;

                lblVornameL.Visible = false;
                lblVornameL.Top = 80;
                txtVornameL.Visible = false;
                txtVornameL.Top = 80;

                lblNameL.Top = 80;
                txtNameL.Top = 80;

                lblName2L.Visible = true;
                lblName2L.Top = 102;
                txtName2L.Visible = true;
                txtName2L.Top = 102;
            }
            else
            {
                // Private: the hidden fields return, the name sits at 102 and the hidden second
                // name at 124.
                lblAnredeL.Visible = true;
                lblAnredeL.Top = 0;
                cboAnredeL.Visible = true;
                cboAnredeL.Top = 3;

                lblTitelL.Visible = true;
                lblTitelL.Top = 0;
                cboTitelL.Visible = true;
                cboTitelL.Top = 3;

                lblVornameL.Visible = true;
                lblVornameL.Top = 80;
                txtVornameL.Visible = true;
                txtVornameL.Top = 80;

                lblNameL.Top = 102;
                txtNameL.Top = 102;

                lblName2L.Visible = false;
                lblName2L.Top = 124;
                txtName2L.Visible = false;
                txtName2L.Top = 124;
            }
        }


        private void item_Click2(object sender, EventArgs e)
        {
            ToolStripMenuItem item = (ToolStripMenuItem)sender;

            // The Tag names the column; each of the three contact columns has a companion column
            // toggled with it.
            AnsprechpartnerGrid.Columns[item.Tag.ToString()].Visible = item.Checked;
            if (item.Tag.ToString() == "colTelefon1") AnsprechpartnerGrid.Columns["coltel1"].Visible = item.Checked;
            if (item.Tag.ToString() == "colTelefon2") AnsprechpartnerGrid.Columns["coltel2"].Visible = item.Checked;
            if (item.Tag.ToString() == "colEmail") AnsprechpartnerGrid.Columns["colemail1"].Visible = item.Checked;

        }


        private void txtUId_Leave(object sender, EventArgs e)
        {
            // A net invoice needs a UID number, so focus returns to the field while it is empty.
            if (txtUId.Text=="" && chkNettorechnung.Checked)
            {
                MessageBox.Show("UID Nummer muß ausgefüllt werden", "UID - Nummer", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                txtUId.Select();
            }
        }
        private void chkNettorechnung_Leave(object sender, EventArgs e)
        {
            // Same check when leaving the net invoice box.
            if (txtUId.Text == "" && chkNettorechnung.Checked)
            {
                MessageBox.Show("UID Nummer muß ausgefüllt werden", "UID - Nummer", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                txtUId.Select();
            }
        }
        private void splitContainer4_Panel1_Paint(object sender, PaintEventArgs e)
        { }

        private void lblAnredeL_Click(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Same flow as the offer conversion, producing a credit note; it also sums Bruttosumme of
        /// the copied rows into summe.
        /// </summary>
        private void toolStripButton8_Click(object sender, EventArgs e)
        {
            this.txtOrt.Focus();
            long id = 0;
            float summe = 0;
            int a = 1;

            if (a == 1)
            {
                id = DBAccess.RechnungenUmwandlungGById(this.id, 0, TeldaTec.Win.Properties.Settings.Default.Sa);
                try
                {
                    foreach (DataRow row in Urechnung.Rows)
                    {
                        if (row["Auswahl"] != System.DBNull.Value && Convert.ToBoolean(row["Auswahl"]))
                        {
                            DBAccess.RechnungenUmwandlungByDetailsG((Int64)row["Id"], id, this.id);
                            summe = summe + Convert.ToSingle(row["Bruttosumme"]);
                        }
                    }
                        DBAccess.StatusSp("update GutschriftDetails set LastUpdate = " + System.DateTime.Now.Ticks + " where GutschriftId = " + id + "");

                }

                catch (Exception)
                {
                    MessageBox.Show("Fehler beim erzeugen von Gutschrift;");
                }
                int offen;
                if (toolStripButton14.Checked == true)
                    offen = 4;
                else offen = 0;

                Gutschrift angebotForm = new Gutschrift(id, offen);

                angebotForm.Show(this.DockPanel);

                this.Close();
            }
        }

        private void checkBox2_CheckedChanged(object sender, EventArgs e)
        {

        }

        private void button12_Click(object sender, EventArgs e)
        {
           
        }

        private void toolStripButton10_Click(object sender, EventArgs e)
        {
            // EndEdit pushes pending edits of the bound delivery-address controls into kundenl
            // before the table is written.
            bsrcKundenl.EndEdit();
            DBAccess.KundenUpdateTable(kundenl);
            SetDirty(false);
            // Copies every column of the first kundenl row into rowKunde when set; kundenl needs
            // at least one row, and rowKunde every column of it.
            if (rowKunde != null)
            {
                foreach (DataColumn col in kundenl.Columns)
                {
                    rowKunde[col.ColumnName] = kundenl.Rows[0][col.ColumnName];
                }
              }
        }
  
    }
}
