/*
 * Runs the register form's on-screen keypad, operator unlock, cash-book bookings, parked-receipt
 * recall and payment fields. The shared field code picks where keypad input goes: 111, 112 and 113
 * feed the three cash-book amount boxes, and 212 compares the text with the operator password.
 * codetxt holds the typed text across clicks. button62_Click writes an entered amount as one
 * header via DBAccess.Artikelneu plus detail rows keyed by the returned id. A correct password
 * resets the receipt and rebuilds the group buttons. The payment fields recompute the open amount
 * through sonder on focus changes.
 */
using TeldaTec.Logik;

using System;

using System.Data;
using System.Drawing;
using System.Windows.Forms;
using WeifenLuo.WinFormsUI.Docking;
using Microsoft.Win32;



namespace TeldaTec.Win
{
    public partial class Kassa_system : DockContent

    {


        /// <summary>
        /// Keypad handler shared by every digit button; the clicked button's Tag is the character
        /// to add, or "-" for delete. It edits codetxt, copies the result into the box that code
        /// points at, and in code 212 checks it against pasw after each key.
        /// </summary>
        private void button68_Click(object sender, EventArgs e)
        {
            Button but = sender as Button;
            // Delete removes the last typed character when there is one. When an amount has
            // already been handed over, prüfengeld recomputes the result against it.
            if (but.Tag == "-")
            {
                if (codetxt != "") codetxt = codetxt.Substring(0, codetxt.Length - 1);
                if (txtgegeben.Text != "" && txtgegeben.Text != "0") prüfengeld();
            }
            else
            {

                // A placeholder of "0" or "0,00 €" is replaced rather than extended: "0" followed
                // by key 5 gives "5", and "5" followed by key 3 gives "53".
                if (codetxt == "0,00 €" || codetxt == "0") codetxt = Convert.ToString(but.Tag);
                else codetxt += Convert.ToString(but.Tag);
            }
            // Only one of these targets matches at a time. With any other code the typed text
            // stays in codetxt and is shown nowhere.
            if (code == 111)
            {
                textBox24.Text = codetxt;
            }
            if (code == 112)
            {
                textBox29.Text = codetxt;
            }
            if (code == 113)
            {
                textBox28.Text = codetxt;
            }
            if (code == 212)
            {
                textBox25.Text = codetxt;
                // The comparison runs after every keystroke, so the unlock fires as soon as the
                // typed text equals pasw, with no confirm key.
                if (pasw == codetxt)
                {

                    label53.Text = "Aktiver Bediener";
                    label52.Text = bediener;
                    // bu1.Tag uses the same id;user;name;userid layout that prüfenbons writes. Id
                    // -1 and userid 0 here mark a fresh receipt for the current operator.
                    bu1.Tag = "-1;" + bedienerid + ";" + bediener + ";0"; ;
                    dateTimetages.Value = DateTime.Now;
                    buttongeparkt1.BackColor = SystemColors.Control;
                    buttongeparkt2.BackColor = SystemColors.Control;
                    bu1.BackColor = Color.LightGreen;
                    panel3.Controls.Clear();
                    // Moving code to 12 ends password mode, so further keypad input no longer
                    // reaches textBox25 or the password check.
                    code = 12;
                    codetxt = "0";
                    panelmenu.Visible = true;
                    panelmenu.Location = new Point(1, 1);
                    panel3.Controls.Add(panelmenu);
                    groupBox24.Enabled = true;
                    bu1.Text = bediener;
                    panel2.Enabled = true;
                    txtpreis.BackColor = SystemColors.Control;
                    panelBorder.Enabled = true;
                    txtmenge.BackColor = SystemColors.Control;
                    buttonpreis.Visible = false;
                    buttonmenge.Visible = false;
                    buttonrabatt.Enabled = button41.Enabled;
                    if (Properties.Settings.Default.rvs1 == "rvs_ralvora") button32.Visible = false;
                    button15.Visible = false;
                    button18.Visible = false;
                    // An id other than -1 means a receipt is loaded. It is dropped and all totals
                    // are reset to zero before the operator starts work.
                    if (id != -1)
                    {

                        id = -1;
                        newData = true;
                        gridDetails.Open(RvsTyp.Kassa, -1, 1, 0, "0");
                        txtgegeben.Text = "0";
                        txtretour.Text = "0,00";
                        txtgutschein.Text = "0,00";
                        txtgesamt.Text = "0,00";
                        txtoffen.Text = "0,00";
                        txtgutschein.Text = "0,00";
                        txtsonder.Text = "0,00";
                        // The grid is writable only while posnrnull and gros run, and it is
                        // read-only again afterwards.
                        gridDetails.ReadOnly = false;
                        txteancode.Enabled = true;
                        gridDetails.posnrnull(0);
                        menge = "";
                        txteancode.Text = "";

                        gridDetails.gros();

                        gridDetails.ReadOnly = true;
                    }
                    txtpreis.BackColor = SystemColors.Control;
                    txtmenge.BackColor = SystemColors.Control;
                    panel3.Controls.Clear();
                    // The group buttons are rebuilt after panel3 is emptied, so the panel shows
                    // the articles of the group held in Artikelgrup.
                    Artikelgruppeanlegen(Artikelgrup.ToString());


                }
            }
        }

        /// <summary>
        /// Confirm button for the cash-book entry box. The active code chooses which booking is
        /// written. Every path ends by returning to groupBox5 with codetxt emptied.
        /// </summary>
        private void button62_Click(object sender, EventArgs e)
        {
            if (code == 111)
            {
                double err;
                // A booking is written only when the text differs from tmpValue and parses as a
                // number. An unchanged or non-numeric entry just closes the box.
                if (tmpValue != textBox24.Text && (double.TryParse(textBox24.Text, out err)))
                {
                    string s11;
                    string tid = "00:01";
                    // The booking time defaults to 00:01 and is replaced by the Kassatagesbeginn
                    // setting when Einstellungen can load it.
                    if (Einstellungen.Instance.Laden("Kassatagesbeginn", out s11)) tid = s11;

                    ander1 = false;
                    // A call to Fibu_Buchunglöschen with the same booking number, timestamp and
                    // register number runs before the new header is inserted.
                    DBAccess.StatusSp(" Fibu_Buchunglöschen 112,'" + dateTimetages.Text.Substring(0, 10) + " " + tid + "'," + kassanr.ToString());
                    // Substring(0, 10) keeps the date part of the picker text. Substring(6, 4) is
                    // the year field of a dd.MM.yyyy text. Both need the picker text to be at
                    // least that long.
                    string inserti = "FibubuchInsert " + kassanr.ToString() + ",'" + dateTimetages.Text.Substring(0, 10) +
                        " " + tid + "','Bar','Tagesbeginn',112,'D'," +
                    dateTimetages.Text.Substring(6, 4) + "," + bedienerid.ToString();
                    // Artikelneu returns the new header's id. Every detail row below uses it as
                    // BuchungId.
                    long b = DBAccess.Artikelneu(inserti);
                    // The Replace chain turns a comma-decimal entry into a dot-decimal SQL
                    // literal. For example, 1.234,56 loses the thousands dot and becomes 1234.56.
                    DBAccess.StatusSp(" insert into  Fibu_Buchungsdetails (  [BuchungId] ,[Kontonr],soll,bnr,kanummer) values ( " + b + ",2700,'" + (textBox24.Text).Replace(".", "").Replace(",", ".") + "',112," + kassanr.ToString() + ")");
                }
            }
            if (code == 112)
            {
                double err;
                panel9.Visible = false;
                if (tmpValue != textBox29.Text && (double.TryParse(textBox29.Text, out err)))
                {

                    double taus = 0;
                    double taus1 = 0;
                    ander1 = false;
                    string ust = "00";
                    string ust2 = "00";
                    // The rate text decides the split of the gross amount. At 10, a gross of 110
                    // gives taus = 110 / 11 = 10 as the tax part and taus1 = 110 / 1.1 = 100 as
                    // the net part.
                    if (comboBox4.Text == "10")
                    {
                        ust = "01";
                        taus = (Convert.ToDouble(textBox29.Text)) / 11;
                        ust2 = "2510";
                        taus1 = Convert.ToDouble(Convert.ToDouble(textBox29.Text) / 1.1);
                    }
                    // At 20, a gross of 120 gives taus = 120 / 6 = 20 and taus1 = 120 / 1.2 = 100.
                    // With any other rate text, taus and taus1 stay 0 and ust stays "00".
                    if (comboBox4.Text == "20")
                    {
                        ust = "02";
                        taus = (Convert.ToDouble(textBox29.Text)) / 6;
                        ust2 = "2520";

                        taus1 = Convert.ToDouble(Convert.ToDouble(textBox29.Text) / 1.2);
                    }


                    string inserti = "FibubuchInsert " + kassanr + ",'" + dateTimetages.Text + "','Bar','" + comboBox5.Text.Replace("'", "''") +
                                                "',111,'D'," +
                    dateTimetages.Text.Substring(6, 4) + "," + bedienerid;
                    long b = DBAccess.Artikelneu(inserti);
                    // The first detail row holds the full gross amount with the rate, the ust code
                    // and the tax part. It is written for every rate, including one that matches
                    // neither branch.
                    DBAccess.StatusSp("  Fibu_BuchungsdetailsInsert   " + b + ",0,2700,0,0,0,'" + (textBox29.Text).Replace(".", "").Replace(",", ".") + "' ,'Kassa'," + comboBox4.Text + ",'" + ust + "'," +
                     kassanr + ",0," + ust2 + ",'" + (taus).ToString().Replace(".", "").Replace(",", ".") + "',111,0");
                    // For a 10 or 20 rate, two more rows split the amount: the net part with the
                    // tax account and tax figure, and the tax part alone on account 2510 or 2520.
                    if (comboBox4.Text == "10")
                    {
                        DBAccess.StatusSp("   insert into  Fibu_Buchungsdetails (BuchungId  ,LastUpdate ,Kontonr   ,ehaben   ,esoll  ,soll  ,haben     ,Stproz   ,StId    ,Kanummer,Kbnummer      ,Steuerkonto  ,Steuerbetrag ,Bnr  ,SAkonto ) values (" +
                               b + ",0,5400,0,0,'" + (taus1).ToString().Replace(".", "").Replace(".", "").Replace(",", ".") + "',0,10,'01'," +
                     kassanr + ",0,2510,     '" + (taus).ToString().Replace(".", "").Replace(",", ".") + "' ,111,0)  ");
                        DBAccess.StatusSp("    insert into  Fibu_Buchungsdetails (BuchungId  ,LastUpdate ,Kontonr   ,ehaben   ,esoll ,haben ,soll        ,Stproz   ,StId    ,Kanummer,Kbnummer      ,Steuerkonto  ,Steuerbetrag ,Bnr  ,SAkonto ) values (" +
                              b + ",0,2510,0,0,0,'" + (taus).ToString().Replace(".", "").Replace(",", ".") + "',10,'01'," +
                        kassanr + ",0,Null,      Null ,111,0) ");
                    }
                    if (comboBox4.Text == "20")
                    {
                        DBAccess.StatusSp("   insert into  Fibu_Buchungsdetails (BuchungId  ,LastUpdate ,Kontonr   ,ehaben   ,esoll  ,soll  ,haben     ,Stproz   ,StId    ,Kanummer,Kbnummer      ,Steuerkonto  ,Steuerbetrag ,Bnr  ,SAkonto ) values (" +
                               b + ",0,5400,0,0,'" + (taus1).ToString().Replace(".", "").Replace(",", ".") + "',0,20,'02'," +
                     kassanr + ",0,2520,     '" + (taus).ToString().Replace(".", "").Replace(",", ".") + "' ,111,0)  ");
                        DBAccess.StatusSp("    insert into  Fibu_Buchungsdetails (BuchungId  ,LastUpdate ,Kontonr   ,ehaben   ,esoll ,haben ,soll        ,Stproz   ,StId    ,Kanummer,Kbnummer      ,Steuerkonto  ,Steuerbetrag ,Bnr  ,SAkonto ) values (" +
                              b + ",0,2520,0,0,0,'" + (taus).ToString().Replace(".", "").Replace(",", ".") + "',20,'02'," +
                        kassanr + ",0,Null,      Null ,111,0) ");
                    }

                    comboBox4.Visible = false;
                }
            }
            if (code == 113)
            {
                double err;
                panel11.Visible = false;
                if (tmpValue != textBox28.Text && (double.TryParse(textBox28.Text, out err)))
                {

                    double taus = 0;
                    ander1 = false;
                    string ust = "00";
                    string ust2 = "00";
                    // A withdrawal and a deposit each write two rows of equal amount on accounts
                    // 2700 and 9600. The soll and haben sides are swapped between the two cases.
                    // Any other comboBox6 text writes nothing.
                    if (comboBox6.Text == "Privatentnahme")
                    {
                        string inserti = "FibubuchInsert " + kassanr + ",'" + dateTimetages.Text + "','Privatentnahme','" + comboBox6.Text +
                          "',108,'D'," +
                         dateTimetages.Text.Substring(6, 4) + "," + bedienerid;
                        long b = DBAccess.Artikelneu(inserti);
                        DBAccess.StatusSp(" insert into  Fibu_Buchungsdetails (  [BuchungId] ,[Kontonr],haben,bnr,Kanummer) values ( " + b + ",2700,'" + (textBox28.Text).Replace(".", "").Replace(",", ".") + "',108," + kassanr + ")");
                        DBAccess.StatusSp(" insert into  Fibu_Buchungsdetails (  [BuchungId] ,[Kontonr],soll,bnr,Kanummer) values ( " + b + ",9600,'" + (textBox28.Text).Replace(".", "").Replace(",", ".") + "',108," + kassanr + ")");
                    }
                    if (comboBox6.Text == "Privateinlage")
                    {
                        string inserti = "FibubuchInsert " + kassanr + ",'" + dateTimetages.Text + "','Privateinlage','" + comboBox6.Text +
                         "',109,'D'," +
                        dateTimetages.Text.Substring(6, 4) + "," + bedienerid + ",109";
                        long b = DBAccess.Artikelneu(inserti);
                        DBAccess.StatusSp(" insert into  Fibu_Buchungsdetails (  [BuchungId] ,[Kontonr],soll,bnr,Kanummer) values ( " + b + ",2700,'" + (textBox28.Text).Replace(".", "").Replace(",", ".") + "',109," + kassanr + ")");
                        DBAccess.StatusSp(" insert into  Fibu_Buchungsdetails (  [BuchungId] ,[Kontonr],haben,bnr,Kanummer) values ( " + b + ",9600,'" + (textBox28.Text).Replace(".", "").Replace(",", ".") + "',109," + kassanr + ")");
                    }
                }
            }
            // This runs for every code, even when nothing was booked. It hides the entry group and
            // clears codetxt so the next keypad input starts empty.
            groupBox6.Visible = false;
            groupBox5.Visible = true;
            groupBox5.Location = new Point(1, 8);
            codetxt = "";
        }
        /// <summary>
        /// Opens the cash-book entry for code 112, but only when the date picker shows today. The
        /// dates are compared as short date strings, so the time of day is ignored.
        /// </summary>
        private void button5_Click_1(object sender, EventArgs e)
        {

            if (dateTimetages.Value.ToShortDateString() == DateTime.Now.ToShortDateString())
            {
                panel11.Visible = false;
                panel9.Visible = true;

                comboBox5.Text = "";
                textBox29.Text = "";

                textBox24.Text = "";
                comboBox4.Visible = true;

                code = 112;
                groupBox6.Visible = true;
                groupBox6.Location = new System.Drawing.Point(0, 0);
                groupBox5.Visible = false;
                // ValueMember and DisplayMember are set before DataSource, so the combo binds
                // straight to the Text column of the Fibu_Text table.
                comboBox5.ValueMember = "Text";
                comboBox4.Visible = false;
                comboBox5.DisplayMember = "Text";
                comboBox5.DataSource = DBAccess.Abfragetable("Fibu_Text");

            }

        }


        /// <summary>
        /// Cancel for the entry box. It hides every entry panel and puts the pay button back to its
        /// Bezahlung state.
        /// </summary>
        private void button58_Click(object sender, EventArgs e)
        {
            groupBox6.Visible = false;
            panel9.Visible = false;
            panel11.Visible = false;
            groupBox5.Visible = true;

            button15.Text = "Bezahlung";
            button15.BackColor = Color.LightGreen;
            // If the cancel happens during password entry (code 212), bediner is called.
            if (code == 212) bediner();
        }

        private void button2_Click_1(object sender, EventArgs e)
        {
            OpenKundenAuswahlL();
        }

        /// <summary>
        /// Restores the receipt stored in bu1.Tag and marks bu1 as the selected parked slot.
        /// </summary>
        private void bu1_Click_1(object sender, EventArgs e)
        {
            geparktherstellen(Convert.ToString(bu1.Tag));
            buttongeparkt1.BackColor = SystemColors.Control;
            buttongeparkt2.BackColor = SystemColors.Control;
            bu1.BackColor = Color.LightGreen;
            button15.Text = "Bezahlung";

        }

        /// <summary>
        /// Writes the Testauto value "0" and the Testauto1 value "1" as expandable strings under
        /// the shown HKEY_CURRENT_USER key, then restarts the application.
        /// </summary>
        private void button56_Click(object sender, EventArgs e)
        {

            Microsoft.Win32.Registry.SetValue(@"HKEY_CURRENT_USER\RegistrySetValueExample", "Testauto", "0"
                             , RegistryValueKind.ExpandString);
            Microsoft.Win32.Registry.SetValue(@"HKEY_CURRENT_USER\RegistrySetValueExample", "Testauto1", "1"
                            , RegistryValueKind.ExpandString);


            // Restart starts a new instance. The surrounding ExitThread calls end the message loop
            // of the current one.
            Application.ExitThread();
            Application.Restart();
            Application.ExitThread();
        }

        /// <summary>
        /// Asks for a name and inserts it as a new article group, written as Art 2 with sort 999
        /// and akassa 1. The group buttons are then reloaded through Artikelgruppeanl.
        /// </summary>
        private void artikelnÄndernToolStripMenuItem_Click(object sender, EventArgs e)
        {
            InputBoxResult b = InputBox.Show("Neuer Name", "Artikelgruppe Neu", "", 300, 300);

            if (b.ReturnCode == DialogResult.OK)
            {
                // Single quotes in the name are doubled so they stay inside the SQL string
                // literal, and a null result is written as an empty name.
                DBAccess.StatusSp(" insert into  Bezeichnungen ( text,Art,sort,akassa) values ( '" + (b.Text ?? "").Replace("'", "''") + "',2,999,1 )");
                Artikelgruppeanl();
            }
        }

        private void toolStripMenuItem6_Click(object sender, EventArgs e)
        {

        }

        private void toolStripMenuItem3_Click(object sender, EventArgs e)
        {

        }

        private void bu1_ContextMenuStripChanged(object sender, EventArgs e)
        {
            codee = 3;
        }

        /// <summary>
        /// Records which article button opened the context menu. The menu items that follow act on
        /// artid.
        /// </summary>
        private void contextMenuStrip3_Opening(object sender, System.ComponentModel.CancelEventArgs e)
        {
            Control con = contextMenuStrip3.SourceControl;
            Button but = con as Button;
            // The source button's Tag must hold a number, because Convert.ToInt64 parses it.
            artid = Convert.ToInt64(but.Tag);
        }

        /// <summary>
        /// Edits the article captured in artid, then always reloads the current group so any
        /// changes show.
        /// </summary>
        private void toolStripMenuItem4_Click(object sender, EventArgs e)
        {
            Artikel art = new Artikel(artid);
            art.WindowState = FormWindowState.Maximized;
            art.ShowDialog();
            Artikelgruppeanlegen(Artikelgrup.ToString());

        }

        /// <summary>
        /// Stores the current group in the artikelgruppe setting, then opens an Artikel form with
        /// id 0. The group buttons are rebuilt only when the dialog returns OK.
        /// </summary>
        private void neuenArtikelAnlegenToolStripMenuItem_Click(object sender, EventArgs e)
        {
            TeldaTec.Win.Properties.Settings.Default.artikelgruppe = Artikelgrup.ToString();
            Artikel art = new Artikel(0);
            if (art.ShowDialog() == DialogResult.OK)
            {
                Artikelgruppeanlegen(Artikelgrup.ToString());
            }
        }
        /// <summary>
        /// Loads an empty receipt through the "-1;0;0;0" tag and rebuilds the group panel. The x
        /// test is always true here.
        /// </summary>
        private void prüfenbonsa()
        {
            int x = 1;
            if (x > 0)
            {
                bu1.Tag = "-1;0;0;0";
                geparktherstellen(Convert.ToString(bu1.Tag));
                buttongeparkt1.BackColor = SystemColors.Control;
                buttongeparkt2.BackColor = SystemColors.Control;
                bu1.BackColor = Color.LightGreen;
                panel3.Controls.Clear();
                Artikelgruppeanlegen(Artikelgrup.ToString());
                string[] userdaten;
                string tt = bu1.Tag.ToString();
                userdaten = tt.Split(';');
                // With this tag, field 2 is "0", so the label shows 0, and field 3 gives idalt =
                // 0. The block that disables the editing buttons is therefore skipped.
                label52.Text = userdaten[2];
                idalt = Convert.ToInt64(userdaten[3]);
                if (idalt != 0)
                {
                    buttonpreis.Enabled = false;
                    buttonrabatt.Enabled = button41.Enabled;
                    button32.Enabled = false;
                    button12.Enabled = false;
                    button1.Enabled = false;
                    button52.Enabled = false;
                }
            }
        }
        /// <summary>
        /// Finds today's open receipts (StatusId 1) for the current operator and puts up to three
        /// of them on bu1, buttongeparkt1 and buttongeparkt2. The first one found is then restored.
        /// </summary>
        private void prüfenbons()
        {


            // The clause adds " and Benutzer = ..." directly after "between " + from. The string
            // from kasierheute must therefore supply both bounds of the range itself.
            string from = kasierheute(DateTime.Now.ToString().Substring(0, 10));

            DataTable dt0 = DBAccess.RechnungenSelectOverview(" where StatusId=1 and Rechnungen.datum between " + from + " and Benutzer = " + bedienerid.ToString());

            int x = 0;
            // x counts the rows. Only rows 0, 1 and 2 fill a button, and any further rows are read
            // but not shown.
            foreach (DataRow dr0 in dt0.Rows)
            {
                if (x == 0)
                {
                    bu1.Visible = true;
                    // Substring(11, 8) takes the hh:mm:ss part of a "dd.MM.yyyy hh:mm:ss" date
                    // text, so the button shows the user name followed by the time.
                    bu1.Text = dr0["Benutzername"].ToString() + " " + dr0["Datum"].ToString().Substring(11, 8);
                    bu1.Tag = dr0["Id"].ToString() + ";" + dr0["benutzer"].ToString() + ";" + dr0["Benutzername"].ToString() + ";" + dr0["benutzerid"].ToString();
                }
                if (x == 1)
                {
                    buttongeparkt1.Visible = true;
                    buttongeparkt1.Text = dr0["Benutzername"].ToString() + " " + dr0["Datum"].ToString().Substring(11, 8);
                    buttongeparkt1.Tag = dr0["Id"].ToString() + ";" + dr0["benutzer"].ToString() + ";" + dr0["Benutzername"].ToString() + ";" + dr0["benutzerid"].ToString();

                }
                if (x == 2)
                {
                    buttongeparkt2.Visible = true;
                    buttongeparkt2.Text = dr0["Benutzername"].ToString() + " " + dr0["Datum"].ToString().Substring(11, 8);
                    buttongeparkt2.Tag = dr0["Id"].ToString() + ";" + dr0["benutzer"].ToString() + ";" + dr0["Benutzername"].ToString() + ";" + dr0["benutzerid"].ToString();

                }
                x = x + 1;
            }
            // When at least one receipt was found, the one in bu1 is restored and its tag fields
            // set the label and idalt.
            if (x > 0)
            {
                geparktherstellen(Convert.ToString(bu1.Tag));
                buttongeparkt1.BackColor = SystemColors.Control;
                buttongeparkt2.BackColor = SystemColors.Control;
                bu1.BackColor = Color.LightGreen;
                panel3.Controls.Clear();
                Artikelgruppeanlegen(Artikelgrup.ToString());
                string[] userdaten;
                string tt = bu1.Tag.ToString();
                userdaten = tt.Split(';');
                label52.Text = userdaten[2];
                button15.Text = "Bezahlung";
                button15.BackColor = Color.LightGreen;
                // Field 3 of the tag is benutzerid. A nonzero value locks price, rabatt and the
                // other editing buttons, and the rabatt button follows button41.
                idalt = Convert.ToInt64(userdaten[3]);
                if (idalt != 0)
                {
                    buttonpreis.Enabled = false;
                    buttonrabatt.Enabled = button41.Enabled;
                    button32.Enabled = false;
                    button12.Enabled = false;
                    button1.Enabled = false;
                    button52.Enabled = false;
                }
            }
        }

        /// <summary>
        /// Keyboard route for the operator password. It does the same unlock as the keypad and also
        /// restores rights, resets the receipt and reloads parked receipts.
        /// </summary>
        private void textBox25_TextChanged(object sender, EventArgs e)
        {
            // "0" is skipped because it is the reset value that the unlock itself writes to
            // codetxt.
            if (textBox25.Text != "0")
            {
                codetxt = textBox25.Text;
                if (pasw == textBox25.Text)
                {
                    button15.Text = "Abbruch";
                    button15.BackColor = SystemColors.Control;
                    label53.Text = "Aktiver Bediener";
                    label52.Text = bediener;
                    textBox27.Visible = false;
                    groupBox24.Text = "EAN Code scannen oder mit F3 suchen";
                    txtgutschein.Enabled = true;
                    txtsonder.Enabled = true;
                    txtgegeben.Enabled = true;
                    bu1.Tag = "-1;" + bedienerid + ";" + bediener + ";0"; ;
                    txteancode.Visible = true;
                    buttonmenge.Visible = true;
                    buttonpreis.Visible = true;
                    buttonrabatt.Visible = true;
                    if (Properties.Settings.Default.rvs1 == "rvs_ralvora") button32.Visible = true;
                    button15.Visible = true;
                    button18.Visible = true;
                    buttonmenge.Visible = true;
                    button18.Visible = true;
                    if (Properties.Settings.Default.rvs1 == "rvs_ralvora") button32.Visible = true;
                    button15.Visible = true;

                    Mitarbeiterrechte();
                    groupBox6.Visible = false;
                    panel9.Visible = false;
                    groupBox5.Visible = true;
                    txteancode.Enabled = true;
                    dateTimetages.Value = DateTime.Now;
                    buttongeparkt1.BackColor = SystemColors.Control;
                    buttongeparkt2.BackColor = SystemColors.Control;
                    bu1.BackColor = Color.LightGreen;
                    panel3.Controls.Clear();
                    code = 12;
                    codetxt = "0";
                    panelmenu.Visible = true;
                    panelmenu.Location = new Point(1, 1);
                    panel3.Controls.Add(panelmenu);
                    txteancode.Enabled = true;
                    groupBox24.Enabled = true;
                    button12.Enabled = true;
                    if (Properties.Settings.Default.rvs1 == "rvs_ralvora") button32.Enabled = true;
                    contextMenuStrip3.Enabled = true;
                    contextMenuStrip1.Enabled = true;
                    button12.Enabled = true;
                    button1.Enabled = true;
                    button52.Enabled = true;
                    buttonpreis.Enabled = true;
                    buttonrabatt.Enabled = true;
                    groupBox24.Enabled = true;
                    bu1.Text = bediener;
                    panel2.Enabled = true;
                    txtpreis.BackColor = SystemColors.Control;
                    panelBorder.Enabled = true;
                    txtmenge.BackColor = SystemColors.Control;
                    // As in the keypad unlock, a loaded receipt is dropped and the totals are
                    // zeroed before work starts.
                    if (id != -1)
                    {

                        id = -1;
                        newData = true;
                        gridDetails.Open(RvsTyp.Kassa, -1, 1, 0, "0");
                        txtgegeben.Text = "0";
                        txtretour.Text = "0,00";
                        txtgutschein.Text = "0,00";
                        txtgesamt.Text = "0,00";
                        txtoffen.Text = "0,00";
                        txtgutschein.Text = "0,00";
                        txtsonder.Text = "0,00";
                        gridDetails.ReadOnly = false;
                        txteancode.Enabled = true;
                        gridDetails.posnrnull(0);
                        menge = "";
                        txteancode.Text = "";

                        gridDetails.gros();

                        gridDetails.ReadOnly = true;
                    }
                    txtpreis.BackColor = SystemColors.Control;
                    txtmenge.BackColor = SystemColors.Control;
                    panel3.Controls.Clear();
                    Artikelgruppeanlegen(Artikelgrup.ToString());
                    // prüfenbons runs last, after the receipt reset, so a parked receipt it finds
                    // is loaded on top of the empty state rather than being cleared.
                    besukontrol();
                    prüfenbons();
                }
            }
        }



        /// <summary>
        /// Opens the article list. The current group is rebuilt only when the list returns OK.
        /// </summary>
        private void artikellisteToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Artikelliste art = new Artikelliste(-1);
            art.WindowState = FormWindowState.Maximized;

            if (art.ShowDialog() == DialogResult.OK)
            {
                Artikelgruppeanlegen(Artikelgrup.ToString());
            }
        }
        private void contextMenuStrip2_Opening(object sender, System.ComponentModel.CancelEventArgs e)
        {
        }

        /// <summary>
        /// Same as the other article-list entry, but it first stores the current group in the
        /// settings and saves them.
        /// </summary>
        private void artikellisteToolStripMenuItem1_Click(object sender, EventArgs e)
        {
            TeldaTec.Win.Properties.Settings.Default.artikelgruppe = Artikelgrup.ToString();
            TeldaTec.Win.Properties.Settings.Default.Save();
            Artikelliste art = new Artikelliste(-1);
            art.WindowState = FormWindowState.Maximized;
            if (art.ShowDialog() == DialogResult.OK)
            {
                Artikelgruppeanlegen(Artikelgrup.ToString());
            }
        }

        private void neuenArtikelAnlegenToolStripMenuItem1_Click(object sender, EventArgs e)
        {
            TeldaTec.Win.Properties.Settings.Default.artikelgruppe = Artikelgrup.ToString();
            TeldaTec.Win.Properties.Settings.Default.Save();
            Artikel art = new Artikel(0);
            art.WindowState = FormWindowState.Maximized;
            if (art.ShowDialog() == DialogResult.OK)
            {
                Artikelgruppeanlegen(Artikelgrup.ToString());
            }
        }

        /// <summary>
        /// Renames the article group of the button that opened the menu. That button's Tag holds
        /// its Bezeichnungen id.
        /// </summary>
        private void artikelgruppeNamenÄndernToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Control con = contextMenuStrip1.SourceControl;
            Button but = con as Button;
            string id11 = but.Tag.ToString();
            InputBoxResult b = InputBox.Show("alte Artikelgruppenbezeichung " + but.Text.ToString() + "\n\r \n\r \n\r neue Artikelgruppenbezeichung", "Artikelgruppe umbenennen", "", 300, 300);

            if (b.ReturnCode == DialogResult.OK)
            {
                // The id is placed in the SQL unquoted, so the Tag must be numeric. The new name
                // has its quotes doubled, and a null name becomes empty.
                DBAccess.StatusSp(" update Bezeichnungen set text = '" + (b.Text ?? "").Replace("'", "''") + "' where id = " + id11);
                Artikelgruppeanl();
            }


        }

        /// <summary>
        /// Lets the user pick a new colour for the article group and stores it in the group's kurz
        /// column as text.
        /// </summary>
        private void artikelgruppeFarbeÄndernToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Control con = contextMenuStrip1.SourceControl;
            Button but = con as Button;
            string id11 = but.Tag.ToString();
            if (colorDialog1.ShowDialog() == DialogResult.OK)
            {
                // ToArgb packs alpha, red, green and blue into one int. Opaque pure red becomes
                // 0xFFFF0000, which is stored as -65536.
                int iRed = colorDialog1.Color.ToArgb();

                DBAccess.StatusSp(" update Bezeichnungen set kurz = '" + iRed.ToString() + "' where id = " + id11);
                Artikelgruppeanl();
            }
        }

        /// <summary>
        /// Focus on the voucher field: the given amount is reset to "0" first, so sonder computes
        /// the open amount without an old cash figure.
        /// </summary>
        private void txtgutschein_Enter(object sender, EventArgs e)
        {
            txtgegeben.Text = "0"; sonder();
            txtgutschein.BackColor = Color.LightGoldenrodYellow;
            txtsonder.BackColor = SystemColors.Control;
            txtgegeben.BackColor = SystemColors.Control;
            // codz records the focused payment field: 1 for the voucher, 2 for the special amount
            // and 0 for the given amount. codetxt is emptied so keypad input starts fresh.
            codz = 1;
            codetxt = "";
            txtgutschein.SelectAll();
        }

        private void txtsonder_Enter(object sender, EventArgs e)
        {
            sonder();
            txtsonder.BackColor = Color.LightGoldenrodYellow;
            txtgegeben.BackColor = SystemColors.Control;
            txtgutschein.BackColor = SystemColors.Control;

            codetxt = "";
            codz = 2;
            txtsonder.SelectAll();

        }

        private void txtgegeben_Enter(object sender, EventArgs e)
        {
            sonder();
            txtgegeben.BackColor = Color.LightGoldenrodYellow;
            txtsonder.BackColor = SystemColors.Control;
            txtgutschein.BackColor = SystemColors.Control;
            codetxt = "";
            codz = 0;
            txtgegeben.SelectAll();

        }
        /// <summary>
        /// Recomputes the open amount as total minus voucher minus special amount. It writes the
        /// two deductions back in currency format and then runs prüfengeld against the given
        /// amount.
        /// </summary>
        private void sonder()
        {
            button30.Enabled = false;
            // An empty field, or one holding only a comma, would fail to convert, so the
            // calculation is skipped until both deductions hold a value.
            if (txtsonder.Text != "," && txtgutschein.Text != "," && txtsonder.Text != "" && txtgutschein.Text != "")
            {
                float brutt = Convert.ToSingle(txtbrutt.Text.Replace("€", ""));
                float gutschein = Convert.ToSingle(txtgutschein.Text.Replace("€", ""));
                float bruttto = Convert.ToSingle(txtgesamt.Text.Replace("€", ""));
                float sonders = Convert.ToSingle(txtsonder.Text.Replace("€", ""));

                // A voucher value of 10000 or more leaves every field unchanged.
                if (gutschein < 10000)
                {

                    // For example, a total of 50, a voucher of 10 and a special amount of 5 give
                    // an open amount of 35, shown in the current culture's currency format. The
                    // euro sign is stripped before the next parse.
                    txtoffen.Text = (bruttto - gutschein - sonders).ToString("C");
                    txtsonder.Text = sonders.ToString("C");
                    txtgutschein.Text = gutschein.ToString("C");




                    // An empty given amount is set to "0" first, so prüfengeld always gets a
                    // value.
                    if (txtgegeben.Text == "") txtgegeben.Text = "0";
                    if (txtgegeben.Text != "") prüfengeld();
                }
            }
        }
        /// <summary>
        /// On leaving the voucher field, the given amount is prefilled with the open amount if it
        /// is still "0". sonder then runs again so prüfengeld sees the new given amount.
        /// </summary>
        private void txtgutschein_Leave(object sender, EventArgs e)
        {
            sonder();
            if (txtgegeben.Text == "0") txtgegeben.Text = txtoffen.Text;
            sonder();
        }

        private void txtsonder_Leave(object sender, EventArgs e)
        {

            sonder();

        }

        private void txtgutschein_MouseDown(object sender, MouseEventArgs e)
        {
            txtgutschein.SelectAll();
        }

        private void txtsonder_MouseDown(object sender, MouseEventArgs e)
        {
            txtsonder.SelectAll();

        }

        private void txtgegeben_MouseDown(object sender, MouseEventArgs e)
        {
            txtgegeben.SelectAll();
        }

        /// <summary>
        /// Closes the entry group. If password entry was active (code 212), bediner is called.
        /// </summary>
        private void button16_Click_1(object sender, EventArgs e)
        {
            groupBox6.Visible = false;
            groupBox5.Visible = true;
            if (code == 212) bediner();
        }
        /// <summary>
        /// Handles a voucher code typed or scanned into textBox26, and acts only when Enter is
        /// pressed.
        /// </summary>
        private void textBox26_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (e.KeyChar == (char)13)
            {
                // Line breaks from the scanner are removed before the code is used. Kontierung
                // gets the code before the voucher lookup.
                gridDetails.Kontierung(textBox26.Text.Replace("\r\n", ""));
                DataTable dt0 = DBAccess.Gutscheinabfrage(textBox26.Text.Replace("\r\n", ""));

                if (dt0.Rows.Count > 0)
                {

                    float gutt = Convert.ToSingle(dt0.Rows[0]["summe"]);
                    string jjj0 = " Gutscheinwert'" + textBox26.Text.Replace("\r\n", "") + "'";

                    // Only a voucher with a positive sum shows its number, name and date in
                    // panel8. A sum of zero or less, or an unknown code, goes to Preisandern(180).
                    if (gutt > 0)
                    {
                        label67.Text = textBox26.Text.Replace("\r\n", "");
                        label68.Text = dt0.Rows[0]["name"].ToString();
                        label69.Text = dt0.Rows[0]["datum"].ToString();
                        panel8.Visible = true;
                        textBox26.Text = "";

                    }
                    else Preisandern(180);

                }
                else
                {
                    Preisandern(180);


                }
            }
        }

        /// <summary>
        /// Puts the form into a restricted mode: editing, article menus and price buttons are
        /// disabled, and the pay button shows Abbruch.
        /// </summary>
        private void Kundenrechte()
        {
            txteancode.Visible = true;
            button41.Enabled = false;
            textBox27.Visible = false;
            button32.Enabled = false;
            contextMenuStrip3.Enabled = false;
            contextMenuStrip1.Enabled = false;
            button12.Enabled = false;
            button1.Enabled = false;
            button15.Text = "Abbruch";
            button15.BackColor = SystemColors.Control;
            button15.Visible = true;
            button15.Enabled = true;
            buttonmenge.Enabled = false;
            button52.Enabled = false;
            buttonmenge.Enabled = false;
            buttonpreis.Enabled = false;
            // button41 was disabled a few lines above, so the rabatt button ends up disabled too.
            buttonrabatt.Enabled = button41.Enabled;
            // The stored customer id is cleared and the setting is saved.
            TeldaTec.Win.Properties.Settings.Default.kundenid = "";
            TeldaTec.Win.Properties.Settings.Default.Save();
            label53.Text = "Aktiver Bediener";
            label52.Text = bediener;
            groupBox24.Enabled = true;
            panel7.Enabled = false;
        }
    }
}
