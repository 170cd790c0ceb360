/*
 * Drives the payment stage of the cash register form. button15's caption acts as the state label,
 * and each click moves between article entry, the payment panel, cancelling an empty receipt and
 * switching parked receipts. The payment panel sets the shared field code to 3. button30 then
 * calls tbezahlab, which branches on code and on which payment button is highlighted green, and
 * either books cash or card or hands over to AuftLiefer or AuftRech. The amount text boxes hold
 * comma-decimal euro strings that are parsed with Convert.ToSingle under the current culture, so
 * they depend on a culture that uses a comma as the decimal separator.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Linq.Expressions;
using System.Windows.Forms;
using Microsoft.Exchange.WebServices.Data;
using TeldaTec.Logik;
using WeifenLuo.WinFormsUI.Docking;

namespace TeldaTec.Win
{
    public partial class Kassa_system : DockContent
    {
        /// <summary>
        /// The caption of button15 decides the action: "zurück" leaves the payment panel,
        /// "Kassieren" returns to article entry, "Abbruch" cancels an empty receipt, and any other
        /// caption with a non-zero total opens the payment panel. The button colour is set again at
        /// the end from the resulting caption.
        /// </summary>
        private void button15_Click(object sender, EventArgs e)
        {
            // Every click clears the change, voucher and delivery-note highlight first, so the
            // payment panel always opens from zero values.
            txtretour.Text = "0";
            label57.Text = "";
            button53.BackColor = SystemColors.Control;
            txtgutschein.Text = "0,00 €";
            // Leaving the payment panel is only possible while the receipt still has a total; with
            // "0,00 €" the click falls through to the empty-receipt handling below.
            if (button15.Text == "zurück" && txtbrutt.Text != "0,00 €")
            {
                gridDetails.posnrnull(0);
                txtpreis.BackColor = SystemColors.Control;
                txtSollRabatt.Text = "0";
                txtmenge.BackColor = SystemColors.Control;
                panel3.Controls.Clear();
                // Rebuilds the article group buttons in panel3, which was just cleared. This puts
                // the screen back into article entry.
                Artikelgruppeanlegen(Artikelgrup.ToString());
                button15.Text = "Bezahlung";
                button15.BackColor = Color.LightGreen;
            }
            else
            {
                // An empty receipt is handled separately: it can be cancelled, or a parked receipt
                // can take the active slot.
                if (txtbrutt.Text == "0,00 €")
                {
                    // For any caption other than "Kassieren" or "Abbruch", bediner() runs before
                    // the checks below, so those checks see the state it leaves behind.
                    if (button15.Text != "Kassieren" && button15.Text != "Abbruch")

                        bediner();

                    if (button15.Text == "Kassieren")
                    {
                        gridDetails.posnrnull(0);
                        txtpreis.BackColor = SystemColors.Control;
                        txtSollRabatt.Text = "0";
                        txtmenge.BackColor = SystemColors.Control;
                        panel3.Controls.Clear();
                        Artikelgruppeanlegen(Artikelgrup.ToString());
                        // The total is checked again after the article groups are rebuilt. With an
                        // unchanged empty total the caption becomes "Abbruch", and the check below
                        // then acts in this same click.
                        if (txtbrutt.Text == "0,00 €")
                            button15.Text = "Abbruch";
                        else
                        {
                            button15.Text = "Bezahlung";
                            button15.BackColor = Color.LightGreen;
                        }
                    }
                    // The receipt row is deleted only when no parked receipt is shown, so parked
                    // work is never dropped here. Example: caption "Kassieren", total "0,00 €",
                    // both parked buttons hidden; the caption turns "Abbruch", row id is deleted,
                    // id becomes -1 and bediner() runs.
                    if (button15.Text == "Abbruch" && buttongeparkt1.Visible == false && buttongeparkt2.Visible == false)
                    {
                        DBAccess.StatusSp(" delete from rechnungen where id = " + id.ToString());
                        id = -1;
                        bediner();
                    }


                    // A highlighted parked receipt in slot 1 moves into bu1, and slot 2 shifts up
                    // into slot 1. Slot 2 is hidden by that shift, so the next block cannot also
                    // fire for the same receipt.
                    if (buttongeparkt1.Visible == true && buttongeparkt1.BackColor == Color.LightGreen && button15.Text != "Abbruch")
                    {
                        bu1.BackColor = Color.LightGreen;
                        bu1.Text = buttongeparkt1.Text;
                        bu1.Tag = buttongeparkt1.Tag;
                        bu1.Visible = true;
                        buttongeparkt1.Text = "";
                        buttongeparkt1.Tag = "";
                        buttongeparkt1.Visible = false;
                        if (buttongeparkt2.Visible == true)
                        {
                            buttongeparkt1.Text = buttongeparkt2.Text;
                            buttongeparkt1.Tag = buttongeparkt2.Tag;
                            buttongeparkt2.Text = "";
                            buttongeparkt2.Tag = "";
                            buttongeparkt2.Visible = false;
                            buttongeparkt1.Visible = true;
                        }
                    }
                    // The same move for a highlighted slot 2. Only bu1 is made visible here; bu1's
                    // colour is left as it is.
                    if (buttongeparkt2.Visible == true && buttongeparkt2.BackColor == Color.LightGreen && button15.Text != "Abbruch")
                    {
                        bu1.Text = buttongeparkt2.Text;
                        bu1.Tag = buttongeparkt2.Tag;
                        bu1.Visible = true;
                        buttongeparkt2.Text = "";
                        buttongeparkt2.Tag = "";
                        buttongeparkt2.Visible = false;
                    }

                }
                else
                {


                    // With a non-zero total, "Kassieren" only returns to article entry and offers
                    // "Bezahlung" again.
                    if (button15.Text == "Kassieren")
                    {
                        gridDetails.posnrnull(0);
                        txtpreis.BackColor = SystemColors.Control;
                        txtSollRabatt.Text = "0";
                        txtmenge.BackColor = SystemColors.Control;
                        panel3.Controls.Clear();
                        Artikelgruppeanlegen(Artikelgrup.ToString());
                        button15.Text = "Bezahlung";
                    }
                    else
                    {

                        txtgegeben.Text = "";
                        // Opens the payment panel. txtgesamt keeps the invoice total, and
                        // prüfengeld compares the given amount against txtoffen.
                        txtgesamt.Text = txtbrutt.Text;

                        wechselgeld = false;

                        // The given amount is prefilled with the full total, so an exact cash
                        // payment needs no input.
                        txtgegeben.Text = txtbrutt.Text;
                        button28.Visible = true;
                        button30.Visible = true;
                        button50.Visible = true;
                        button49.Visible = true;
                        button50.Text = "BAR";
                        button49.Text = "Bankomat";
                        button15.Text = "zurück";
                        // Cash (button50) is preselected. tbezahlab reads the payment method only
                        // from these button colours.
                        button50.BackColor = Color.LightGreen;

                        groupBox25.Visible = true;
                        groupBox2.Visible = false;
                        groupBox1.Visible = true;


                        txtpreis.BackColor = SystemColors.Control;
                        txtSollRabatt.BackColor = SystemColors.Control;
                        txtmenge.BackColor = SystemColors.Control;

                        // code 3 marks payment mode for tbezahlab, button28_Click and the focus
                        // rule at the end of tbezahlab.
                        code = 3;
                        panel3.Controls.Clear();

                        button53.Text = "Lieferschein";

                        // Resets the banknote accumulator used by button33_Click.
                        codetxt = "0";

                        panelbezahlung.Visible = true;
                        panelbezahlung.Location = new Point(1, 1);
                        panel3.Controls.Add(panelbezahlung);
                        panelbezahlung.Controls.Add(groupBox1);
                        string[] strErg;
                        string s;
                        // bu1.Tag holds four ';'-separated parts, as built in tbezahlab: "-1;" +
                        // bedienerid + ";" + bediener + ";0". A tag with fewer than four parts
                        // makes strErg[3] throw.
                        s = bu1.Tag.ToString();
                        strErg = s.Split(';');
                        if (wechselgeld == true)
                            tbezahlab(true, 0);

                        // The fourth part of the tag goes into idalt. A non-zero value sends the
                        // receipt straight to a delivery note instead of leaving the payment panel
                        // open.
                        idalt = Convert.ToInt64(strErg[3]);
                        bool gut = true;
                        if (idalt != 0)
                        {

                            // txtgegeben was just set to the total, so this tests the receipt
                            // total itself. A negative total, for example from deposit returns, is
                            // refused and the screen goes back to article entry.
                            float loe = Convert.ToSingle(
                            txtgegeben.Text
                                    .Replace("€", "")
                                    );
                            if (loe < 0
                                )
                            {
                                MessageBox.Show("Durch die Pfandrückgabe ergibt Ihr Einkauf einen Negativbetrag, dies ist leider nicht möglich.  Bitte den Pfand in den Öffnungszeiten zurückgeben oder einen Artikel einkaufen dass der Rechnungsbetrag positiv wird.");
                                gut = false;
                                menge = "";
                                txtpreis.BackColor = SystemColors.Control;
                                txtSollRabatt.Text = "0";
                                txtmenge.BackColor = SystemColors.Control;
                                panel3.Controls.Clear();
                                Artikelgruppeanlegen(Artikelgrup.ToString());
                                button15.Text = "Bezahlung";
                                button15.BackColor = Color.LightGreen;

                            }
                            else if (gut == true)
                            {
                                gut = true;
                                // Converts the receipt into a delivery note, then clears bu1 and
                                // opens an empty Kassa grid with id -1 so the next sale starts
                                // fresh.
                                AuftLiefer();
                                bu1.Visible = false;
                                bu1.Text = "";
                                bu1.Tag = "";
                                id = -1;
                                gridDetails.Open(RvsTyp.Kassa, -1, 1, 0, "0");
                                bediner();
                            }
                        }
                    }
                    // Focus is placed on the given-amount box after every non-empty branch,
                    // including the ones that returned to article entry.
                    txtgegeben.Focus();
                }
            }
            // Red marks captions that undo or cancel, and green marks the ones that advance.
            if (button15.Text == "Abbruch" || button15.Text == "zurück")
            {
                button15.BackColor = Color.Red;
            }
            else
            {
                button15.BackColor = Color.LightGreen;
            }
        }

        /// <summary>
        /// Recomputes the change whenever the given amount changes. Only Kundengab and offen decide
        /// the outcome; the other parsed values are read but not used in the comparison.
        /// </summary>
        private void prüfengeld()

        {


            // An empty or newline-only entry counts as zero, so Convert.ToSingle below does not
            // fail on it.
            if (txtgegeben.Text == "" || txtgegeben.Text == "\r\n")
                txtgegeben.Text = "0";
            try
            {
                float Rechnungsbetrag = Convert.ToSingle(txtgesamt.Text
                        .Replace("€", "")
                        );
                float Kundengab = Convert.ToSingle(txtgegeben.Text
                        .Replace("€", ""));

                float Gutschein = Convert.ToSingle(txtgutschein.Text
                        .Replace("€", ""));

                float offen = Convert.ToSingle(txtoffen.Text
                        .Replace("€", ""));

                float retour;
                float Sonderrabatt = Convert.ToSingle(txtsonder.Text
                        .Replace("€", ""));


                // Example: offen "23,40 €", given "50" gives 26,60 shown with "n2", and the finish
                // button button30 is enabled.
                if (Kundengab >= offen)
                {
                    retour = Kundengab - offen;
                    txtretour.Text = retour.ToString("n2");
                    button30.Enabled = true;
                    button30.BackColor = Color.LightGreen;
                }
                else
                {
                    // A short payment disables finishing only while cash is selected. With another
                    // method highlighted, button30 keeps its previous state.
                    if (button50.BackColor == Color.LightGreen)
                    {
                        button30.BackColor = SystemColors.Control; button30.Enabled = false;
                        txtretour.Text = "-";
                    }
                }
            }
            catch (Exception)
            {
                // Any unparsable box resets given and voucher to "0". The TextChanged guard skips
                // "0", so this does not call prüfengeld again.
                txtgegeben.Text = "0";
                txtgutschein.Text = "0";
            }
            finally
            {
            }
        }

        /// <summary>
        /// Runs on every keystroke or programmatic change of the given amount.
        /// </summary>
        private void txtgegeben_TextChanged(object sender, EventArgs e)
        {
            // Converts a typed dot into the comma that the current-culture parse in prüfengeld
            // expects.
            txtgegeben.Text = txtgegeben.Text.Replace(".", ",");
            // "0" is skipped, which also stops the catch in prüfengeld from re-entering it.
            if (txtgegeben.Text != "" && txtgegeben.Text != "0")
                prüfengeld();

        }

        private void button33_Click(object sender, EventArgs e)
        {
            // Shared handler for the banknote buttons; each button carries its face value in Tag.
            Button b = sender as Button;

            // Entering the given field empties codetxt; the first banknote then counts from 0.
            codetxt = (Convert.ToSingle(codetxt == "" ? "0" : codetxt) + Convert.ToSingle(b.Tag)).ToString();

            // Example: codetxt "0", then buttons tagged 20 and 50 give "20" and then "70" in
            // txtgegeben, which triggers prüfengeld.
            txtgegeben.Text = codetxt;
        }



        /// <summary>
        /// Selects invoice payment, but only in payment mode (code 3). The green colour is what
        /// tbezahlab later reads as the choice, and finishing is enabled because an invoice needs
        /// no cash amount.
        /// </summary>
        private void button28_Click(object sender, EventArgs e)
        {
            if (code == 3)
            {
                button28.BackColor = Color.LightGreen;
                button50.BackColor = SystemColors.Control;
                button53.BackColor = SystemColors.Control;
                button49.BackColor = SystemColors.Control;
                button30.Enabled = true;
                button30.BackColor = Color.LightGreen;

            }

        }


        /// <summary>
        /// Invoice path: saves the receipt, makes sure there is an address, applies the default
        /// terms, converts it through rechlief into a printed delivery note, prints the invoice and
        /// sets its status to 2.
        /// </summary>
        private void AuftRech()
        {

            // The receipt id is captured first because rechlief replaces id with the new delivery
            // note id. All later calls here must use idneu.
            Int64 idneu = id;
            Save();
            bool gut = true;

            idalt = id;

            // Asks for a billing address only when a customer name exists but no street. Answering
            // No only skips the delivery-address question; the invoice is still produced.
            if (txtStrasse.Text == "")
            {
                if (txtName.Text != "")
                {
                    DialogResult dlgResult1 = MessageBox.Show("Für eine Rechnung muss eine Rechnungsanschrift ausgewählt werden. Möchten Sie jetzt eine Rechnungsanschrift auswählen?  ", "Bitte einen Kunden auswählen.", MessageBoxButtons.YesNo, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1);
                    if (dlgResult1 == System.Windows.Forms.DialogResult.Yes)
                        OpenKundenAuswahl();
                    if (dlgResult1 == System.Windows.Forms.DialogResult.No)
                        gut = false;
                    if ((gut == true))
                    {
                        DialogResult dlgResult = MessageBox.Show(" Rechnungsanschrift gleich Lieferanschrift?", "Lieferadresse?", MessageBoxButtons.YesNo, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1);
                        if (dlgResult == System.Windows.Forms.DialogResult.No)
                            OpenKundenAuswahlL();
                    }
                }
            }
            // Default delivery and payment terms are loaded from Einstellungen and applied only
            // when present. The same variable zb is reused for both.
            float zb = 0;
            if (Einstellungen.Instance.Laden("StandardLb", ref zb) == true)
                cboLb.SelectedValue = zb;
            if (Einstellungen.Instance.Laden("StandardZbr", ref zb) == true)
                cboZb.SelectedValue = zb;

            cboSb.SelectedValue = Properties.Settings.Default.Sa;
            // EndEdit commits the bound combo values into rechnung before the table update writes
            // them.
            bsrcrechnung.EndEdit();

            DBAccess.RechnungenUpdateTable(rechnung);
            Save();

            // After this call, id refers to the delivery note, not the receipt.
            rechlief();

            // Runs with the saved receipt id, then prints that receipt as invoice before setting
            // its status.
            DBAccess.Rechnungsperrenloschen(idneu);

            Print(false, idneu);
            DBAccess.StatusSp(" update Rechnungen set statusid = 2 where id =" + idneu);
        }

        /// <summary>
        /// Delivery note path: converts the receipt into a delivery note, sets the note's status to
        /// 2 and deletes the original receipt with its details. A customer named exactly "BAR "
        /// (with the trailing space) gets none of this.
        /// </summary>
        private void AuftLiefer()
        {

            Save();
            bool gut = true;
            // idalt keeps the receipt id, because rechlief below overwrites id.
            idalt = id;
            if (txtStrasse.Text == "")
            {
                if (txtName.Text != "")
                {


                    DialogResult dlgResult = MessageBox.Show("Für einen Lieferschein muss eine Rechnungsanschrift ausgewählt werden. Möchten Sie jetzt eine Rechnungsanschrift auswählen?  ", "Bitte einen Kunden auswählen.", MessageBoxButtons.YesNo, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1);
                    if (dlgResult == System.Windows.Forms.DialogResult.Yes)
                        OpenKundenAuswahl();
                    if (dlgResult == System.Windows.Forms.DialogResult.No)
                        gut = false;
                    if ((gut == true))
                    {

                        DialogResult dlgResult2 = MessageBox.Show(" Rechnungsanschrift gleich Lieferanschrift?", "Lieferadresse?", MessageBoxButtons.YesNo, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1);
                        if (dlgResult2 == System.Windows.Forms.DialogResult.No)
                            OpenKundenAuswahlL();
                    }
                }

                // The commit and table update run only when the street was empty, so an address
                // chosen in the dialogs above is written back.
                bsrcrechnung.EndEdit();

                DBAccess.RechnungenUpdateTable(rechnung);
            }
            if (txtName.Text != "BAR ")
            {
                Save();
                idalt = id;

                rechlief();
                // Here id is already the delivery note id returned by rechlief.
                DBAccess.StatusSp(" update Lieferscheine set statusid = 2 where id =" + id);

                // The audit delete trigger is turned off in this statement and only turned back on
                // at the end of the next one. The details are deleted before the receipt row, and
                // the two statements must run in this order.
                DBAccess.StatusSp(" DISABLE TRIGGER [dbo].[udt_Test_Audit_delete] ON [dbo].[RechnungenDetails]; delete from rechnungendetails where rechnungid = " + idalt.ToString());
                DBAccess.StatusSp(" delete from rechnungen where id = " + idalt.ToString() + ";ENABLE TRIGGER [dbo].[udt_Test_Audit_delete] ON [dbo].[RechnungenDetails];");
                gridDetails.posnrnull(0);
            }
        }

        /// <summary>
        /// Converts the current receipt into a delivery note, generates it through a hidden
        /// Lieferschein form, prints it and resets the grid position numbering.
        /// </summary>
        private void rechlief()
        {
            // From here on, id holds the delivery note id returned by the conversion.
            id = DBAccess.RechnungenUmwandlungLByIdkassa(id, 0, Properties.Settings.Default.Sa);
            Lieferschein f = new Lieferschein(id, 0);
            f.Show();
            // The form is shown before lerzeugen runs and closed right after; it exists only to
            // produce the document.
            f.lerzeugen();
            f.Close();
            DBAccess.Lieferscheinsperrenloschen(id);

            BerichteD b = new BerichteD();
            // Prints with the gegeben and retour fields that tbezahlab fills after a completed
            // payment.
            b.printLieferschein(id, gegeben, retour, kassanr);
            b.Close();

            DBAccess.Lieferscheinsperrenloschen(id);
            gridDetails.posnrnull(0);

        }

        /// <summary>
        /// Finish button for the payment panel. It checks the open amount and then books the
        /// payment through tbezahlab(true, 0).
        /// </summary>
        private void button30_Click(object sender, EventArgs e)
        {
            float loe = Convert.ToSingle(
                               Convert.ToSingle(txtoffen.Text
                                                        .Replace("€", ""))
                              );

            // The limit applies to every payment method. Example: 9.999,99 € is booked, while
            // 10.000,00 € only shows the message.
            if (loe < 10000)
                tbezahlab(true, 0);
            else
                MessageBox.Show("Gesamtbetrag für Bar kassierung zu hoch.(max @10.000,-");

        }



        /// <summary>
        /// Central dispatcher that completes whatever edit or payment the field code stands for: 1
        /// quantity, 2 price, 3 payment (only when tr is true), 4 position discount or delete, 12
        /// back to articles. artt selects payment terms 5 (Eigenverbrauch) or 6 (Verderb); 0 means
        /// normal sale.
        /// </summary>
        private void tbezahlab(bool tr, int artt)
        {
            bool gut = true;
            string EV = "Bar";
            // A pending quantity change is written and saved before any other branch runs.
            if (mengeandern == true)
            {
                gridDetails.Mengeandern(txtmenge.Text, 1);
                mengeandern = false;
                Save();
            }
            if (code == 1)
            {
                gridDetails.Mengeandern(txtmenge.Text, 1);
                txtpreis.BackColor = SystemColors.Control;
                txtmenge.BackColor = SystemColors.Control;
                panel3.Controls.Clear();

                Artikelgruppeanlegen(Artikelgrup.ToString());
                gridDetails.gridDatenselect();
                gridDetails.Focus();
            }
            if (code == 2)
            {


                // When the line text contains "Sonderrabatt", the entered price is negated, since
                // loe - loe - loe equals -loe. Example: "5" becomes "-5" and the line reduces the
                // total.
                int laenge = txttext.Text.IndexOf("Sonderrabatt");
                if (laenge > -1)
                {
                    float loe = Convert.ToSingle(
                               txtpreis.Text); txtpreis.Text = (loe - loe - loe).ToString();
                }
                gridDetails.Preisandern(txtpreis.Text);
                Save();
                txtpreis.BackColor = SystemColors.Control;
                txtmenge.BackColor = SystemColors.Control;
                panel3.Controls.Clear();

                Artikelgruppeanlegen(Artikelgrup.ToString());
                gridDetails.gridDatenselect();
                gridDetails.Focus();
            }
            // Payment stage. A highlighted delivery-note or invoice button takes the document
            // path; otherwise the receipt is settled as cash or card.
            if (code == 3 & tr == true)
            {
                if (button53.BackColor == Color.LightGreen || button28.BackColor == Color.LightGreen)
                {
                    // artt 5 and 6 assign the matching payment terms before the document is
                    // created.
                    if (artt == 5)
                    {
                        if (!DBAccess.RechnungenBezahlung(" update Rechnungen set ZahlungsbedingungId = Zahlungsbedingungen.Id from Zahlungsbedingungen  where  Zahlungsbedingungen.artid = 5  and Rechnungen.id = " + id))
                            MessageBox.Show("Speichern fehlgeschlagen ");
                    }
                    if (artt == 6)
                    {
                        if (!DBAccess.RechnungenBezahlung(" update Rechnungen set ZahlungsbedingungId = Zahlungsbedingungen.Id from Zahlungsbedingungen  where  Zahlungsbedingungen.artid = 6  and Rechnungen.id = " + id))
                            MessageBox.Show("Speichern fehlgeschlagen ");
                    }
                    if (button53.BackColor == Color.LightGreen)
                    {
                        float loe = Convert.ToSingle(
                               txtgegeben.Text
                                        .Replace("€", "")
                                        );
                        // A negative receipt total is refused for a delivery note. gut stays
                        // false, so the invoice step and the reset below are skipped.
                        if (loe < 0)
                        {
                            MessageBox.Show("Durch die Pfandrückgabe ergibt Ihr Einkauf einen Negativbetrag, dies ist leider nicht möglich.  Bitte den Pfand in den Öffnungszeiten zurückgeben oder einen Artikel einkaufen dass der Rechnungsbetrag positiv wird.");
                            gut = false;
                        }
                        else
                            AuftLiefer();
                    }
                    if ((gut == true))
                    {
                        gut = true;
                        // Both button53 and button28 can be green; then the delivery note is
                        // created first and the invoice after it.
                        if (button28.BackColor == Color.LightGreen)
                            AuftRech();
                        bu1.Visible = false;
                        bu1.Text = "";
                        bu1.Tag = "";
                        id = -1;
                        gridDetails.Open(RvsTyp.Kassa, -1, 1, 0, "0");
                        bediner();
                    }
                }
                else
                {
                    // The card flag is recomputed from button49's colour on every payment. It
                    // later decides whether the cash-change panel is shown.
                    Bankomat = false;
                    if (button49.BackColor == Color.LightGreen)
                    {
                        Bankomat = true;
                        if (!DBAccess.RechnungenBezahlung(" update Rechnungen set ZahlungsbedingungId = Zahlungsbedingungen.Id from Zahlungsbedingungen  where  Zahlungsbedingungen.artid = 1 and Zahlungsbedingungen.Name = 'Bankomat' and Rechnungen.id = " + id))
                            MessageBox.Show("Speichern fehlgeschlagen ");
                    }
                    else
                    {
                        if (!DBAccess.RechnungenBezahlung(" update Rechnungen set ZahlungsbedingungId = Zahlungsbedingungen.Id from Zahlungsbedingungen  where  Zahlungsbedingungen.artid = 1 and Zahlungsbedingungen.Name = 'Bar' and Rechnungen.id = " + id))
                            MessageBox.Show("Speichern fehlgeschlagen ");
                        // Eigenverbrauch and Verderb exist only on the cash branch. Their terms
                        // overwrite the 'Bar' terms just written, and EV carries the label on to
                        // bezahlung.
                        if (artt == 5)
                        {
                            EV = "Eigenverbrauch";
                            if (!DBAccess.RechnungenBezahlung(" update Rechnungen set ZahlungsbedingungId = Zahlungsbedingungen.Id from Zahlungsbedingungen  where  Zahlungsbedingungen.artid = 5  and Rechnungen.id = " + id))
                                MessageBox.Show("Speichern fehlgeschlagen ");
                        }
                        if (artt == 6)
                        {
                            EV = "Verderb";
                            if (!DBAccess.RechnungenBezahlung(" update Rechnungen set ZahlungsbedingungId = Zahlungsbedingungen.Id from Zahlungsbedingungen  where  Zahlungsbedingungen.artid = 6  and Rechnungen.id = " + id))
                                MessageBox.Show("Speichern fehlgeschlagen ");
                        }
                    }

                    float Rechnungsbetrag = Convert.ToSingle(txtbrutt.Text
                                        .Replace("€", "")
                                        );
                    float Kundengab = Convert.ToSingle(txtgegeben.Text
                                    .Replace("€", ""));

                    float Gutschein = Convert.ToSingle(txtgutschein.Text
                                    .Replace("€", ""));

                    float offen = Convert.ToSingle(txtoffen.Text
                                    .Replace("€", ""));
                    float Sonderrabatt = Convert.ToSingle(txtsonder.Text
                                    .Replace("€", ""));

                    // Unlike prüfengeld, this check applies to card payments too, so the given
                    // amount must cover the open amount for every method.
                    if (Kundengab >= offen)
                    {
                        // A special discount is stored as part of the receipt before saving.
                        if (Sonderrabatt != 0)
                            gridDetails.SonderrabattCreate(id, Sonderrabatt);

                        Save();
                        if (button53.BackColor != Color.LightGreen && button28.BackColor != Color.LightGreen)
                            bezahlung(EV);

                        // Kept in fields so that printing, including rechlief, uses the amounts of
                        // this payment.
                        gegeben = txtgegeben.Text.Replace("€", "");
                        retour = txtretour.Text.Replace("€", "");
                        gutscheinalt = txtgutschein.Text.Replace("€", "");
                        idprint = id;

                        // With the Grosstiere setting the receipt opens in a docked viewer, which
                        // is created again if it was closed; otherwise a receipt is printed
                        // directly.
                        if (Properties.Settings.Default.Grosstiere)
                        {
                            if (viewer == null || viewer.IsDisposed)
                                viewer = new Viewer();

                            viewer.Show(DockPanel);
                            viewer.OpenRechnungen(id, false, 1);

                        }
                        else
                        {
                            BerichteD b = new BerichteD();
                            b.printRechnung(id, gegeben, retour, gutscheinalt, "0", true, kassanr, "Beleg", kid);
                            b.Close();
                        }
                        DBAccess.Rechnungsperrenloschen(id);


                        // Only cash payments show the given and change amounts, and timer7 starts
                        // with that panel.
                        if (!Bankomat)
                        {
                            timer7.Start();

                            panel10.Visible = true;
                            double gegeb = Convert.ToDouble(txtgegeben.Text
                                                    .Replace("€", ""));
                            double retou = Convert.ToDouble(txtretour.Text
                                                    .Replace("€", ""));
                            label12.Text = gegeb.ToString("c");
                            label22.Text = retou.ToString("c");
                        }
                        buttonpreis.Visible = false;
                        buttonmenge.Visible = false;
                        buttonrabatt.Enabled = button41.Enabled;
                        button32.Visible = false;
                        button15.Visible = false;
                        button18.Visible = false;
                        // The receipt is finished: id -1 and an empty total make the next action
                        // start a new receipt.
                        id = -1;
                        txtbrutt.Text = "0,00 €";
                        // Frees whichever slot held the paid receipt. A green slot 2 is simply
                        // cleared.
                        if (buttongeparkt2.BackColor == Color.LightGreen && buttongeparkt2.Visible == true)
                        {
                            buttongeparkt2.Visible = false;
                            buttongeparkt2.Text = "";
                            buttongeparkt2.Tag = "";
                        }
                        // When slot 1 was paid and slot 2 is in use, slot 2's receipt moves into
                        // slot 1, which stays visible.
                        if (buttongeparkt1.BackColor == Color.LightGreen && buttongeparkt1.Visible == true)
                        {
                            if (buttongeparkt2.Visible == true)
                            {
                                buttongeparkt2.Visible = false;
                                buttongeparkt1.Text = buttongeparkt2.Text;
                                buttongeparkt1.Tag = buttongeparkt2.Tag;
                            }
                            else
                            {
                                buttongeparkt1.Visible = false;
                                buttongeparkt1.Text = "";
                                buttongeparkt1.Tag = "";
                            }
                        }

                        // When the active bu1 receipt was paid, it takes the next parked receipt
                        // (slot 2 first, then slot 1). With none left it gets a fresh tag for the
                        // current operator and is hidden.
                        if (bu1.BackColor == Color.LightGreen)
                        {
                            if (buttongeparkt2.Visible == true)
                            {
                                buttongeparkt2.Visible = false;
                                bu1.Text = buttongeparkt2.Text;
                                bu1.Tag = buttongeparkt2.Tag;

                            }
                            else
                            if (buttongeparkt1.Visible == true)
                            {
                                buttongeparkt1.Visible = false;
                                bu1.Text = buttongeparkt1.Text;
                                bu1.Tag = buttongeparkt1.Tag;
                            }
                            else
                            {

                                bu1.Visible = false;
                                bu1.Text = "";
                                // The same four-part tag format that button15_Click splits; "-1"
                                // and "0" mark a receipt not yet stored.
                                bu1.Tag = "-1;" + bedienerid + ";" + bediener + ";0";
                            }
                        }

                        // bqn records whether a remaining receipt was restored. The first visible
                        // one among bu1, slot 1 and slot 2 is reloaded with geparktherstellen and
                        // highlighted.
                        int bqn = 0;
                        if (bu1.Visible == true)
                        {
                            buttonpreis.Visible = true;
                            buttonmenge.Visible = true;
                            buttonrabatt.Visible = true;
                            if (Properties.Settings.Default.rvs1 == "rvs_musterhof")
                                button32.Visible = true;
                            button15.Visible = true;
                            button18.Visible = true;
                            geparktherstellen(Convert.ToString(bu1.Tag));
                            bqn = 1;
                            bu1.BackColor = Color.LightGreen;

                            button15.Text = "Bezahlen";
                            button15.BackColor = Color.LightGreen;
                        }
                        if (bqn == 0 && buttongeparkt1.Visible == true)
                        {
                            buttonpreis.Visible = true;
                            buttonmenge.Visible = true;
                            buttonrabatt.Visible = true;
                            if (Properties.Settings.Default.rvs1 == "rvs_musterhof")
                                button32.Visible = true;
                            button15.Visible = true;
                            button18.Visible = true;
                            bqn = 1;
                            buttongeparkt1.BackColor = Color.LightGreen;
                            geparktherstellen(Convert.ToString(buttongeparkt1.Tag));
                            button15.Text = "Bezahlen";
                            button15.BackColor = Color.LightGreen;
                        }
                        if (bqn == 0 && buttongeparkt2.Visible == true)
                        {
                            bqn = 1;
                            buttongeparkt2.BackColor = Color.LightGreen;
                            geparktherstellen(Convert.ToString(buttongeparkt2.Tag));
                            button15.Text = "Bezahlen";
                            button15.BackColor = Color.LightGreen;
                        }
                        // Without any remaining receipt, either the operator login runs or the
                        // whole screen is reset to its start state.
                        if (bqn == 0)
                        {
                            if (bedineranmeldung == true)
                                bediner();
                            else
                            {
                                bu1.Visible = false;
                                panelBorder.Enabled = false;
                                panel2.Enabled = false;
                                button30.Visible = false;
                                button50.Visible = false;
                                button49.Visible = false;
                                groupBox25.Visible = false;
                                groupBox1.Visible = false;
                                panelwaage.Visible = false;
                                gridDetails.Open(RvsTyp.Kassa, -1, 1, 0, "0");
                                menge = "";
                                txteancode.Text = "";
                                txteancode.Visible = true;

                                buttonmenge.Visible = true;
                                buttonpreis.Visible = true;
                                buttonrabatt.Visible = true;
                                txtgutschein.Enabled = true;
                                txtsonder.Enabled = true;
                                txtgegeben.Enabled = true;
                                if (Properties.Settings.Default.rvs1 == "rvs_musterhof")
                                    button32.Visible = true;
                                button15.Visible = true;
                                button18.Visible = true;
                                buttonmenge.Visible = true;
                                Mitarbeiterrechte();
                                button18.Visible = true;
                                textBox27.Visible = false;
                                groupBox24.Text = "EAN Code scannen oder mit F3 suchen";
                                button15.Visible = true;
                                label53.Text = "Aktiver Bediener";
                                label52.Text = bediener;
                                bu1.Tag = "-1;" + bedienerid + ";" + bediener + ";0";
                                txteancode.Focus();
                                bu1.Text = bediener;
                                dateTimetages.Value = DateTime.Now;
                                buttongeparkt1.BackColor = SystemColors.Control;
                                buttongeparkt2.BackColor = SystemColors.Control;
                                bu1.BackColor = Color.LightGreen;
                                panel3.Controls.Clear();
                                // code 12 with the menu panel marks the idle start screen; codetxt
                                // is reset for the next payment.
                                code = 12;
                                codetxt = "0";
                                panelmenu.Visible = true;
                                panelmenu.Location = new Point(1, 1);
                                panel3.Controls.Add(panelmenu);
                            }

                        }
                        else
                        {
                            txtpreis.BackColor = SystemColors.Control;
                            txtSollRabatt.Text = "0";
                            txtmenge.BackColor = SystemColors.Control;
                            panel3.Controls.Clear();
                            Artikelgruppeanlegen(Artikelgrup.ToString());
                        }
                        txteancode.Focus();
                        txteancode.Focus();
                    }
                    else
                    {
                        // The receipt stays open so a new amount can be entered.
                        MessageBox.Show("Betrag bei Gegeben ist zu niedrig, bitte Betrag erneut eingeben ");
                        txtgegeben.Focus();
                    }
                }



            }
            if (code == 4)
            {

                // A position is deleted only when the discount box is "0" and the line text does
                // not start with "Rabatt". Example: "Brot" with "0" is deleted, while "Rabatt 10%"
                // keeps the line and updates its quantity.
                if ((txttext.Text.Length < 6 && txtSollRabatt.Text == "0")
                    || ((txttext.Text.Length > 5 && txttext.Text.Substring(0, 6) != "Rabatt") && txtSollRabatt.Text == "0"))
                {
                    gridDetails.delete();

                    gridDetails.Open(RvsTyp.Kassa, id, 1, 0, "0");
                    txteancode.Focus();
                }
                else
                {
                    Save();
                    // Single quotes in the quantity are doubled before they go into the SQL text.
                    // posid identifies the edited row.
                    DBAccess.StatusSp(" update RechnungenDetails set menge = '" + txtmenge.Text.Replace("'", "''") + "' where id = " + posid);
                    gridDetails.Open(RvsTyp.Kassa, id, 1, 0, "0");
                }
                txtpreis.BackColor = SystemColors.Control;
                txtmenge.BackColor = SystemColors.Control;
                panel3.Controls.Clear();
                Artikelgruppeanlegen(Artikelgrup.ToString());
                gridDetails.gridDatenselect();
                gridDetails.Focus();
            }
            // Only returns to the article group buttons.
            if (code == 12)
            {
                txtpreis.BackColor = SystemColors.Control;
                txtmenge.BackColor = SystemColors.Control;
                panel3.Controls.Clear();
                Artikelgruppeanlegen(Artikelgrup.ToString());
                gridDetails.gridDatenselect();
                gridDetails.Focus();
            }
            // Recomputes the open amount from the total minus voucher and special discount.
            // Example: gesamt 50,00 €, voucher 10,00 €, special 5,00 € gives 35,00 €. A bare ","
            // is skipped because it cannot be parsed.
            if (code == 3 && codz == 2 && txtgegeben.Text != "")
            {
                if (txtsonder.Text != "," && txtgutschein.Text != "," && txtgegeben.Text != ",")
                {
                    float Rechnungsbetrag = Convert.ToSingle(txtbrutt.Text
                                     .Replace("€", ""));
                    float Kundengab = Convert.ToSingle(
                        txtgegeben.Text
                        .Replace("€", ""));
                    float Gutschein = Convert.ToSingle(
                        txtgutschein.Text
                        .Replace("€", ""));

                    float offen = Convert.ToSingle(txtgesamt.Text
                        .Replace("€", ""));

                    float Sonderrabatt = Convert.ToSingle(txtsonder.Text
                        .Replace("€", ""));
                    txtoffen.Text = (offen - Gutschein - Sonderrabatt).ToString("C");
                    txtsonder.Text = Sonderrabatt.ToString("C");
                    txtgutschein.Text = Gutschein.ToString("C");

                }
                txtgegeben.Focus();
            }
            // Same calculation for codz 1, but parse errors reset given and voucher, "0" as given
            // is skipped, and focus moves to the special discount box.
            if (code == 3 && codz == 1 && txtgegeben.Text != "")
            {
                if (txtsonder.Text != "," && txtgutschein.Text != "," && txtgegeben.Text != "," && txtgegeben.Text != "0")
                {
                    try
                    {
                        float Rechnungsbetrag = Convert.ToSingle(txtbrutt.Text
                             .Replace("€", ""));
                        float Kundengab = Convert.ToSingle(
                            txtgegeben.Text
                            .Replace("€", ""));
                        float Gutschein = Convert.ToSingle(
                            txtgutschein.Text
                            .Replace("€", ""));

                        float offen = Convert.ToSingle(txtgesamt.Text
                            .Replace("€", ""));
                        float Sonderrabatt = Convert.ToSingle(txtsonder.Text
                            .Replace("€", ""));
                        txtoffen.Text = (offen - Gutschein - Sonderrabatt).ToString("C");
                        txtsonder.Text = Sonderrabatt.ToString("C");
                        txtgutschein.Text = Gutschein.ToString("C");
                    }
                    catch (Exception)
                    {
                        txtgegeben.Text = "0";
                        txtgutschein.Text = "0";
                    }
                }
                txtsonder.Focus();
            }
            // In payment mode the focus set by the branches above is kept; every other mode
            // returns to the EAN field for scanning.
            if (code != 3) txteancode.Focus();
        }


        private void txtSollRabatt_Validated(object sender, EventArgs e)
        {
        }
        /// <summary>
        /// Only an editable box is checked. The text with "%" removed must parse as a number under
        /// the current culture, otherwise the cancel keeps focus in the box.
        /// </summary>
        private void txtSollRabatt_Validating(object sender, CancelEventArgs e)
        {
            if (txtSollRabatt.ReadOnly == false)
            {
                double x = 0;
                if (double.TryParse(txtSollRabatt.Text.Replace("%", ""), out x) == false)
                {
                    MessageBox.Show("Falsche Eingabe!");
                    e.Cancel = true;
                }
            }
        }
        /// <summary>
        /// Only in position edit mode (code 4) does typing a percentage rewrite the line as a
        /// discounted price plus a negative discount amount.
        /// </summary>
        private void txtSollRabatt_TextChanged(object sender, EventArgs e)
        {

            if (code == 4)
            {
                float rab;
                double loe = 0;
                double istbetrag = 0;
                // tmpValue holds the starting text, so an unchanged value does nothing. Values
                // above 100 are capped so the price cannot go below zero.
                if (tmpValue != txtSollRabatt.Text && double.TryParse(txtSollRabatt.Text, out istbetrag))
                {
                    if (istbetrag > 100)
                    {
                        istbetrag = 100;
                    }
                    // Convert.ToInt32 rounds to the nearest whole percent, with halves going to
                    // the even number: 12.5 gives 12.
                    rab = 100 - Convert.ToInt32(istbetrag);
                    loe = betrag * rab / 100;


                    txtpreis.Text = loe.ToString("C");
                    txtSollBrutto.Text = (loe * Convert.ToSingle(txtmenge.Text)).ToString("C");
                    // Example: betrag 12,00 €, 25 % and quantity 2 give a unit price of 9,00 €, a
                    // line total of 18,00 € and a price change of "-6".
                    loe = (betrag - loe) * Convert.ToSingle(
                        txtmenge.Text);
                    gridDetails.Preisandern(("-" + loe).ToString());

                    button30.Enabled = true;

                    // The line text records the percentage; that "Rabatt" prefix is what keeps the
                    // line from being deleted in tbezahlab's code 4 branch.
                    gridDetails.Textandern("Rabatt " + txtSollRabatt.Text + "%");
                }

            }
        }
    }
}
