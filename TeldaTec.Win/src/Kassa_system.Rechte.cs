/*
 * Runs the checkout form's event handlers for switching between staff and customer-card mode,
 * building article buttons, vouchers and special discounts, and cancelling or reprinting receipts.
 * Login and cancellation handlers store the operator, the selected receipt and its status in form
 * fields, and later handlers read them back: bu1.Tag holds the operator string, and regv, reh and
 * statusidd hold the selected receipt. Handlers that change articles or groups finish by calling
 * Artikelgruppeanlegen or Artikelgruppeanl so the button panel matches the database. Short-lived
 * messages are shown in labelfehlerkunde or label19, and one-shot timers hide them again.
 */
using TeldaTec.Logik;
using Registrierkasse;
using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using WeifenLuo.WinFormsUI.Docking;

namespace TeldaTec.Win
{
    public partial class Kassa_system : DockContent
    {
        /// <summary>
        /// Puts the form into staff mode by enabling the sale, discount and payment controls. It
        /// also clears the stored customer id and saves the settings, so no customer stays attached
        /// to later sales. The active operator is shown from the bediener field, which must be set
        /// before this is called.
        /// </summary>
        private void Mitarbeiterrechte()
        {
            this.button41.Enabled = true;
            this.buttonrabatt.Enabled = this.button41.Enabled;
            this.txteancode.Visible = true;
            groupBox24.Text = "EAN Code scannen oder mit F3 suchen";
            textBox27.Visible = false;
            // button32 is enabled only for this one settings value and is never disabled here, so
            // it keeps whatever state it had before.
            if ((Properties.Settings.Default.rvs1== "rvs_ralvora" )) button32.Enabled = true;
            contextMenuStrip3.Enabled = true;

            contextMenuStrip1.Enabled = true;
            button12.Enabled = true;

            button1.Enabled = true;
            button15.Text = "Abbruch";
            button15.BackColor = System.Drawing.SystemColors.Control;

            button15.Visible = true;
            button15.Enabled = true;
            groupBox1.Enabled = true;
            txtgutschein.Enabled = true;
            txtsonder.Enabled = true;
            txtgegeben.Enabled = true;

            button18.Visible = true;

            buttonmenge.Enabled = true;
            button52.Enabled = true;
            buttonmenge.Enabled = true;
            buttonpreis.Enabled = true;
            button53.BackColor = SystemColors.Control;
            buttonrabatt.Enabled = true;
            // Save persists the empty customer id right away, not only when the application exits.
            Properties.Settings.Default.kundenid = "";
            Properties.Settings.Default.Save();
            label53.Text = "Aktiver Bediener";
            label52.Text = bediener;

            
            groupBox24.Enabled = true;
            panel7.Enabled = true;

        }
        /// <summary>
        /// On Enter, looks up a customer with DBAccess.Kundenrf and signs that customer in as the
        /// operator in customer-card mode. It only continues when exactly one row comes back; zero
        /// or several matches change nothing except clearing textBox25.
        /// </summary>
        void textBox25_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (e.KeyChar == 13)
            {
                DataTable Sp = DBAccess.Kundenrf(textBox27.Text);
                // The input box is cleared before the result is checked, so a failed lookup also
                // leaves it empty.
                textBox25.Text = "";
                if (Sp != null)
                {
                    if (Sp.Rows.Count == 1)
                    {
                        // When checkBox2 is ticked, a password is required. It is compared with
                        // the row's Telefon1 column, and a row with an empty Telefon1 is skipped
                        // with no message.
                        if (checkBox2.Checked == true)
                        {
                            if (Sp.Rows[0]["Telefon1"].ToString() != "")
                            {
                                Kassa_Pass zeit = new Kassa_Pass();
                                // Cancelling the password dialog shows the same error as a wrong
                                // password.
                                if (zeit.ShowDialog() == DialogResult.OK)
                                {
                                    if (zeit.pasw == Sp.Rows[0]["Telefon1"].ToString())
                                    {
                                        txteancode.Enabled = true;
                                        pasw = Sp.Rows[0]["fax2"].ToString();
                                        bedienerid = Convert.ToInt64(Sp.Rows[0]["Id"]);
                                        bediener = Sp.Rows[0]["name"].ToString();
                                        textBox27.Visible = false;
                                        id = -1;
                                        groupBox24.Text = "EAN Code scannen oder mit F3 suchen";
                                        // The operator string is built as "-1;id;name;id".
                                        // gridDetails_Newtex later splits it on ';' and reads
                                        // parts 2 and 3. For id 42 and name X it is "-1;42;X;42".
                                        bu1.Tag = "-1;" + bedienerid + ";" + bediener + ";" + bedienerid;
                                        Kundenrechte();
                                        txtpreis.BackColor = SystemColors.Control;
                                        txteancode.Enabled = true;
                                        txtmenge.BackColor = SystemColors.Control;
                                        panel3.Controls.Clear();
                                        // The article panel is cleared and rebuilt so the customer
                                        // sees the button set that Kundenrechte has just enabled.
                                        Artikelgruppeanlegen(Artikelgrup.ToString());

                                        button15.Text = "Abbruch";
                                        button15.BackColor = SystemColors.Control;
                                        button18.Enabled = false;

                                        prüfenbons();
                                        kundenkarte = true;

                                        // SetKunde runs after the operator fields are set, because
                                        // it is given bedienerid, which now holds the customer's
                                        // row id.
                                        SetKunde(bedienerid);
                                        gridDetails.posnrnull(0);
                                       
                                        contextMenuStrip1.Visible = false;
                                        contextMenuStrip2.Visible = false;
                                        contextMenuStrip3.Visible = false;

                                        txteancode.Focus();
                                        contextMenuStrip2.Enabled = false;

                                    }
                                    else
                                    {
                                        labelfehlerkunde.Text = "Kundenpasswort falsch";
                                        labelfehlerkunde.Visible = true;
                                        timerkundenfehler.Start();
                                    }
                                }
                                else
                                {
                                    labelfehlerkunde.Text = "Kundenpasswort falsch ";
                                    labelfehlerkunde.Visible = true;
                                    timerkundenfehler.Start();
                                }
                                textBox27.Text = "";
                            }
                        }
                        else
                        {
                            // This branch, used when no password is needed, repeats the success
                            // steps above; a change to either login path must be made in both.
                            txteancode.Enabled = true;
                            pasw = Sp.Rows[0]["fax2"].ToString();
                            bedienerid = Convert.ToInt64(Sp.Rows[0]["Id"]);
                            bediener = Sp.Rows[0]["name"].ToString();
                            textBox27.Visible = false;
                            id = -1;
                            groupBox24.Text = "EAN Code scannen oder mit F3 suchen";
                            bu1.Tag = "-1;" + bedienerid + ";" + bediener + ";" + bedienerid;
                            Kundenrechte();
                            txtpreis.BackColor = SystemColors.Control;
                            txteancode.Enabled = true;
                            txtmenge.BackColor = SystemColors.Control;
                            panel3.Controls.Clear();
                            Artikelgruppeanlegen(Artikelgrup.ToString());

                            button15.Text = "Abbruch";
                            button15.BackColor = SystemColors.Control;
                            button18.Enabled = false;

                            prüfenbons();
                            kundenkarte = true;
                            gridDetails.posnrnull(0);

                            SetKunde(bedienerid);
                            contextMenuStrip1.Visible = false;
                            contextMenuStrip2.Visible = false;
                            contextMenuStrip3.Visible = false;

                            txteancode.Focus();
                            contextMenuStrip2.Enabled = false;

                        }
                    }
                }
            }
        }
        /// <summary>
        /// Resets the price and quantity highlighting and rebuilds the article group panel in
        /// panel3 from Artikelgrup.
        /// </summary>
        void button17_Click(object sender, EventArgs e)
        {
            txtpreis.BackColor = SystemColors.Control;
            txtmenge.BackColor = SystemColors.Control;
            panel3.Controls.Clear();
            Artikelgruppeanlegen(Artikelgrup.ToString());

        }
        /// <summary>
        /// Setting codee to 0 ends article-moving mode;
        /// artikelgruppePositionÄndernToolStripMenuItem_Click sets it to 3 to start it.
        /// </summary>
        void ändernArtikelpositionToolStripMenuItem_Click(object sender, EventArgs e)
        {
            codee = 0;
        }
        private void Kassa_system_MouseMove(object sender, MouseEventArgs e)
        {
            System.Windows.Forms.Cursor.Current = Cursors.Default;
        }
        /// <summary>
        /// Acts as a one-shot delay: the first tick hides the customer error label and stops the
        /// timer until the next error starts it again.
        /// </summary>
        private void timerkundenfehler_Tick(object sender, EventArgs e)
        {
            labelfehlerkunde.Visible = false;
            timerkundenfehler.Stop();
        }
        private void panelbezahlung_Leave(object sender, EventArgs e)
        {

        }
        private void button3_Click_2(object sender, EventArgs e)
        {
            Preisandern(0);
        }
        /// <summary>
        /// Deletes the current position, then reloads the grid for the current receipt id so the
        /// row count below reflects the deletion.
        /// </summary>
        private void button4_Click_1(object sender, EventArgs e)
        {
            gridDetails.delete();
            gridDetails.Open(RvsTyp.Kassa,id,1,0,"0");
            // When the receipt has no positions left, button15 goes back to its plain cancel
            // state.
            if (gridDetails.RowCount < 1)
            {
                button15.Text = "Abbruch";
                button15.BackColor = SystemColors.Control;
            }
            txtpreis.BackColor = SystemColors.Control;
            txtmenge.BackColor = SystemColors.Control;
            panel3.Controls.Clear();
            Artikelgruppeanlegen(Artikelgrup.ToString());
            txteancode.Focus();
        }
        /// <summary>
        /// Checks a voucher when Enter is pressed. The value in the box, with € removed, must parse
        /// to more than 5000; otherwise nothing happens.
        /// </summary>
        private void txtgutschein_KeyPress(object sender, KeyPressEventArgs e)
        {
            double summevonges = 0;
            // TryParse leaves summevonges at 0 for text that isn't a number, so such input never
            // gets through the check below.
            Double.TryParse(txtgutschein.Text.Replace("€", ""), out summevonges);
            if (e.KeyChar == 13 && summevonges > 5000)
            {
                DataTable Sp = DBAccess.Gutscheinabfrage(txtgutschein.Text);


                float sum = 0;
                // When no voucher row is found, the box is reset to 0,00 and sum stays 0, so the
                // payment step below is skipped.
                if (Sp.Rows.Count > 0)
                {
                    sum = Convert.ToSingle(Sp.Rows[0]["summe"]);


                }
                else
                {
                    label19.Visible = true;
                    label19.Text = "Der von Ihnen eingescannte Gutschein ist nicht gültig oder leer.";
                    timer6.Start();
                    txtgutschein.Text = "0,00";
                }
                if (sum > 0)
                {
                    GutscheinNr = txtgutschein.Text;
                    float wert = Convert.ToSingle(txtgesamt.Text.Replace("€", ""));
                    float sonder = Convert.ToSingle(txtsonder.Text.Replace("€", ""));

                    label57.Text = sum.ToString("C");
                    // If the voucher is worth more than the total minus the special discount, only
                    // the amount still due is taken from it. Example: total 50, discount 5,
                    // voucher 60 gives a voucher entry of 45 and a remainder of 15. The cash given
                    // is zeroed, and button30 is enabled so payment can finish.
                    if (sum > wert - sonder)
                    {


                        txtgutschein.Text = (wert - sonder).ToString("C");
                        txtgegeben.Text = "0,00";
                        button30.Enabled = true;
                        button30.BackColor = Color.LightGreen;
                        label19.Visible = true;
                        label19.Text = "Gutscheinwert vor Bezahlung " + sum.ToString("c") + "   Restguthaben nach Bezahlung " + (sum - (wert - sonder)).ToString("c");
                        timer6.Start();
                    }
                    else
                    {
                        // The voucher is used up in full, and prüfengeld works out the cash still
                        // due.
                        txtgutschein.Text = sum.ToString("C");
                        label19.Visible = true;
                        label19.Text = "Gutscheinwert vor Bezahlung " + sum.ToString("c") + "   Restguthaben nach Bezahlung 0;00 €";
                        timer6.Start();
                        prüfengeld();
                    }





                    txtgegeben.Focus();

                }

            }
        }
        /// <summary>
        /// Stores the Tag of the group button that opened the menu in the settings before the
        /// article dialog opens, so that dialog can read the group. After the dialog returns OK,
        /// the panel is rebuilt.
        /// </summary>
        void neuenArtikelHinzufügenToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Control ctl = contextMenuStrip1.SourceControl;
            Button bt = ctl as Button;
            string Tag = bt.Tag.ToString();
            Properties.Settings.Default.artikelgruppe = Tag;
            Properties.Settings.Default.Save();


            Artikel Artikel2 = new Artikel(0);
            Artikel2.WindowState = FormWindowState.Maximized;
            if (Artikel2.ShowDialog() == DialogResult.OK)
            {
                Artikelgruppeanlegen(Artikelgrup.ToString());

            }
        }
        /// <summary>
        /// The menu item's text doubles as the on/off state. "Position ändern" turns article moving
        /// on (codee 3), and any other text turns it off (codee 0). The warning label is visible
        /// only while moving is on.
        /// </summary>
        private void artikelgruppePositionÄndernToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (artikelgruppePositionÄndernToolStripMenuItem.Text == "Position ändern")
            {
                codee = 3;
                artikelgruppePositionÄndernToolStripMenuItem.Text = "Position ändern beenden";
                labelfehlerkunde.Text = "Artikel verschieben aktiv – kassieren nicht möglich ";
                labelfehlerkunde.Visible = true;
               

            }
            else
            {
                artikelgruppePositionÄndernToolStripMenuItem.Text = "Position ändern";
                codee = 0;
                labelfehlerkunde.Text = "Artikel verschieben aktiv – kassieren nicht möglich ";
                labelfehlerkunde.Visible = false;


            }
        }
        void ändernArtikelpositionAusschaltenToolStripMenuItem_Click(object sender, EventArgs e)
        {
            codee = 0;
        }
        /// <summary>
        /// Sets which position buttons are enabled whenever the grid reports new text, based on the
        /// text itself, the operator string in bu1.Tag and the GF code.
        /// </summary>
        void gridDetails_Newtex(object sender, SumtEventArgs e)
        {

            panel10.Visible = false;
            int raws = gridDetails.RowCount;
            button18.Enabled = true;
            bool freigebevorhanden = true;
            int gf = 0;


            // An empty GF leaves gf at 0, so none of the GF rules at the end apply.
            if (e.GF != "") gf = Convert.ToInt32(e.GF);

            // This block runs only for text exactly six characters long.
            if (e.Text.Length > 5 && e.Text.Length < 7)
            {
                int a = e.Text.IndexOf("Sonderrabatt");
                if (a > -1)
                {
                    buttonmenge.Enabled = false; buttonrabatt.Enabled = false; freigebevorhanden = false;

                }
                if (e.Text.Length > 5 && e.Text.Substring(0, 6) == "Rabatt" || e.Text.Substring(0, 6) == "Pfand ")
                {

                    button18.Enabled = false;
                    buttonpreis.Enabled = false; buttonmenge.Enabled = false; buttonrabatt.Enabled = false; freigebevorhanden = false;
                }


            }
            // Unless a rule above cleared the flag, the operator string is read back. The buttons
            // are turned back on only when its fourth part is 0. Example: "-1;42;X;42" gives idalt
            // 42, so they keep their current state.
            if (freigebevorhanden == true)
            {
                string[] b;
                string Tag = bu1.Tag.ToString();

                // Strings of six characters or fewer are ignored, which keeps the b[2] and b[3]
                // reads from going past a short tag.
                if (Tag.Length > 6)
                {
                    b = Tag.Split(';');

                    label52.Text = b[2];
                    idalt = Convert.ToInt64(b[3]);
                    if (idalt == 0)
                    {
                        buttonpreis.Enabled = true;
                        buttonmenge.Enabled = true;
                        buttonrabatt.Enabled = true;

                    }
                }

            }

            // These GF codes run last, so they override anything the operator string enabled
            // above.
            if (gf == 7) buttonmenge.Enabled = false;
            if (gf == 10) buttonpreis.Enabled = false;
            if (gf == 9) buttonmenge.Enabled = false;
        }

        /// <summary>
        /// Opens the article capture container in mode 0 for the current operator and till, and
        /// rebuilds the article panel after OK. The handlers below do the same, with the mode given
        /// as the first argument.
        /// </summary>
        void artikelErfassenToolStripMenuItem_Click(object sender, EventArgs e)
        {
            FormContainer sm = new FormContainer(0, "", "", bedienerid, kassanr);
            if (sm.ShowDialog() == DialogResult.OK)
            {
                Artikelgruppeanlegen(Artikelgrup.ToString());
            }

        }
        /// <summary>
        /// Detaches the article last stored in artid from its group by setting Artikelgruppe to
        /// NULL, then rebuilds the panel; the article row itself is kept.
        /// </summary>
        void artikelEntfernenToolStripMenuItem_Click(object sender, EventArgs e)
        {
            DBAccess.StatusSp(" update artikel set Artikelgruppe = NULL where id = " + artid);
            Artikelgruppeanlegen(Artikelgrup.ToString());
        }
        private void artkelErfassenToolStripMenuItem_Click(object sender, EventArgs e)
        {
            FormContainer sm = new FormContainer(0, "", "", bedienerid, kassanr);
            if (sm.ShowDialog() == DialogResult.OK)
            {
                Artikelgruppeanlegen(Artikelgrup.ToString());
            }
        }
        private void button31_Click_1(object sender, EventArgs e)
        {
            FormContainer sm = new FormContainer(0, "", "", bedienerid, kassanr);
            if (sm.ShowDialog() == DialogResult.OK)
            {
                Artikelgruppeanlegen(Artikelgrup.ToString());
            }
        }
        private void button35_Click(object sender, EventArgs e)
        {
            FormContainer sm = new FormContainer(2, "", "", bedienerid, kassanr);
            if (sm.ShowDialog() == DialogResult.OK)
            {
                Artikelgruppeanlegen(Artikelgrup.ToString());
            }

        }
        void button17_Click_1(object sender, EventArgs e)
        {
            FormContainer sm = new FormContainer(1, "", "", bedienerid, kassanr);
            if (sm.ShowDialog() == DialogResult.OK)
            {
                Artikelgruppeanlegen(Artikelgrup.ToString());
            }
        }
        /// <summary>
        /// On Enter, checks that the special discount is not larger than the invoice total; a
        /// larger value is reset to 0,00 with a timed message.
        /// </summary>
        private void txtsonder_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (e.KeyChar == 13)
            {
                try
                {


                    // If either amount can't be converted, the exception is swallowed and the
                    // discount entry is left unchanged.
                    float wert = Convert.ToSingle(txtgesamt.Text.Replace("€", ""));
                    float sonder = Convert.ToSingle(txtsonder.Text.Replace("€", ""));

                    if (sonder > wert)
                    {


                        txtsonder.Text = "0,00";
                        label19.Visible = true;
                        label19.Text = "Der von Ihnen eingegebene Sonderrabatt ist nicht möglich, da dieser mehr als die Rechnungssumme ausmacht.";
                        timer6.Start();


                    }
                }
                catch (Exception)
                {
                }

            }
        }
        /// <summary>
        /// One-shot hide for label19, which the voucher and discount handlers show after starting
        /// timer6.
        /// </summary>
        private void timer6_Tick(object sender, EventArgs e)
        {
            label19.Visible = false;
            timer6.Stop();
        }
        private void button37_Click(object sender, EventArgs e)
        {
        }
        void button34_Click(object sender, EventArgs e)
        {
            Artikelliste Artikel2 = new Artikelliste(-1);

            Artikel2.WindowState = FormWindowState.Maximized;
            if (Artikel2.ShowDialog() == DialogResult.OK)
            {
                Artikelgruppeanlegen(Artikelgrup.ToString());

            }
        }

        void button16_Click_2(object sender, EventArgs e)
        {

            Kundenliste Artikel2 = new Kundenliste(-1);

            Artikel2.WindowState = FormWindowState.Maximized;
            if (Artikel2.ShowDialog() == DialogResult.OK)
            {
               

            }
        }

        void button36_Click(object sender, EventArgs e)
        {

            Lieferantenliste Artikel2 = new Lieferantenliste(-1);

            Artikel2.WindowState = FormWindowState.Maximized;
            if (Artikel2.ShowDialog() == DialogResult.OK)
            {


            }
        }
        /// <summary>
        /// Writes the edited text into the current grid position when the box loses focus, then
        /// locks the box again.
        /// </summary>
        private void txttext_Leave(object sender, EventArgs e)
        {
            gridDetails.Textandern(txttext.Text);
            txttext.ReadOnly = true;
        }
        /// <summary>
        /// Same reset as button17_Click, but it also sets the target discount to 0 before
        /// rebuilding the panel.
        /// </summary>
        private void button37_Click_1(object sender, EventArgs e)
        {
            txtpreis.BackColor = SystemColors.Control;
            txtSollRabatt.Text = "0";
            txtmenge.BackColor = SystemColors.Control;
            panel3.Controls.Clear();
            Artikelgruppeanlegen(Artikelgrup.ToString());
        }
        /// <summary>
        /// After a Yes answer, deletes the group named by the source button's Tag and detaches its
        /// articles in one statement batch.
        /// </summary>
        private void artikelgruppeLöschenToolStripMenuItem_Click(object sender, EventArgs e)
        {
            DialogResult result = MessageBox.Show("Artikelgruppe löschen?", "Artikelgruppe", MessageBoxButtons.YesNo, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1);
            if (result == DialogResult.Yes)
            {
                Control ctl = contextMenuStrip1.SourceControl;
                Button bt = ctl as Button;
                string Tag = bt.Tag.ToString();
                long gruppeId;
                // A Tag that isn't a number runs no SQL, but the group panel is still refreshed
                // below.
                if (long.TryParse(Tag, out gruppeId))
                {
                    DBAccess.StatusSp(" delete from Bezeichnungen  where id = " + gruppeId + "; update artikel set Artikelgruppe = NULL where artikelgruppe = " + gruppeId);
                }
                Artikelgruppeanl();
            }
        }
        /// <summary>
        /// Opens the group-entry view in panel11 with empty fields and sets code to 113. groupBox6
        /// is moved to the top left and groupBox5 is hidden.
        /// </summary>
        private void button38_Click(object sender, EventArgs e)
        {
            panel11.Visible = true;
            panel9.Visible = false;
            comboBox5.Text = "";
            textBox28.Text = "";
            textBox24.Text = "";
            comboBox4.Visible = true;
            code = 113;
            groupBox6.Visible = true;
            groupBox6.Location = new Point(1, 1);
            groupBox5.Visible = false;




        }
        /// <summary>
        /// Loads the result of Prufsignatur for the chosen day into dataGridView3.
        /// AutoGenerateColumns is turned off first so only the designer's columns are shown, and
        /// column 1 is right-aligned. groupBox5_VisibleChanged runs the same steps.
        /// </summary>
        private void dateTimetages_ValueChanged(object sender, EventArgs e)
        {
            dataGridView3.AutoGenerateColumns = false;
            Kass = Prufsignatur(kassanr, dateTimetages.Text, Convert.ToSingle(betrag), Convert.ToInt32(bedienerid), 0);
            DataGridViewCellStyle style = new DataGridViewCellStyle();
            style.Alignment = DataGridViewContentAlignment.MiddleRight;
            dataGridView3.Columns[1].DefaultCellStyle = style;

            dataGridView3.DataSource = Kass;
        }

        private void tableLayoutPanel4_Paint(object sender, PaintEventArgs e)
        {

        }
        private void groupBox5_EnabledChanged(object sender, EventArgs e)
        {


        }

        private void groupBox5_VisibleChanged(object sender, EventArgs e)
        {
            dataGridView3.AutoGenerateColumns = false;
            Kass = Prufsignatur(kassanr, dateTimetages.Text, Convert.ToSingle(betrag), Convert.ToInt32(bedienerid), 0);
            DataGridViewCellStyle style = new DataGridViewCellStyle();
            style.Alignment = DataGridViewContentAlignment.MiddleRight;
            dataGridView3.Columns[1].DefaultCellStyle = style;

            dataGridView3.DataSource = Kass;
        }

        private void txtbrutt_TextChanged(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Hides panel10 once and stops; gridDetails_Newtex also hides it on every grid update.
        /// </summary>
        private void timer7_Tick(object sender, EventArgs e)
        {
            timer7.Stop();
            panel10.Visible = false;
        }
        private void button40_Click(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Replaces the article panel with the cancellation panel and sets its day picker to now,
        /// so today's receipts can be listed.
        /// </summary>
        private void button41_Click(object sender, EventArgs e)
        {
            panel3.Controls.Clear();
            dateTimetages1.Value = DateTime.Now;
            codetxt = "";
            panelstorno.Visible = true;
            panelstorno.Location = new Point(1, 1);
            panel3.Controls.Add(panelstorno);
        }
        /// <summary>
        /// Lists this till's receipts for the picked day. The result of kasierheute is placed after
        /// "between", so it has to supply both range bounds.
        /// </summary>
        private void dateTimePicker2_ValueChanged(object sender, EventArgs e)
        {
            string datum = kasierheute(dateTimetages1.Value.ToString().Substring(0, 10));
            dataGridView4.AutoGenerateColumns = false;


            DataTable dt = DBAccess.RechnungenSelectOverview(" where kassa = " + kassanr + " and Rechnungen.zdatum between " + datum);


            DataGridViewRow row = dataGridView4.RowTemplate;
            row.Height = 40;
            row.MinimumHeight = 40;
            int fontsize = 10;
            row.DefaultCellStyle.Font = new System.Drawing.Font("Arial", fontsize, FontStyle.Italic);
            dataGridView4.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            dataGridView4.DataSource = dt;
            // The date is compared as the first ten characters of the formatted date-time.
            // Cancelling with button40 is allowed only when the picked day is today.
            if (dateTimetages1.Value.ToString().Substring(0, 10) == System.DateTime.Now.ToString().Substring(0, 10)) button40.Enabled = true;
            else button40.Enabled = false;
        }

        /// <summary>
        /// Stores the Id, number and status of the single selected receipt. The cancel and reprint
        /// buttons work on these fields, so a row must be selected first.
        /// </summary>
        private void dataGridView4_SelectionChanged(object sender, EventArgs e)
        {
            if (dataGridView4.SelectedRows.Count == 1)
            {
                DataRow thisRow = ((DataRowView)dataGridView4.SelectedRows[0].DataBoundItem).Row;

                regv = (long)thisRow["Id"];
                reh = thisRow["rnummer"].ToString();
                statusidd = Convert.ToInt32(thisRow["Statusid"]);
            }
        }

        /// <summary>
        /// Cancels the selected receipt. Status 3 is treated as already cancelled and stops here.
        /// </summary>
        private void button40_Click_1(object sender, EventArgs e)
        {
            if (statusidd == 3)
            {
                MessageBox.Show("Ist schon storniert ");
                return;
            }
            string datum = kasierheute(System.DateTime.Now.ToString().Substring(0, 10));

            DialogResult result = MessageBox.Show("Soll der Bon " + reh + " storniert werden?", "Storno", MessageBoxButtons.YesNo, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1);
            if (result == DialogResult.Yes)
            {
                // The receipt is marked as status 3 before the grid reloads, so the reload shows
                // the new status.
                DBAccess.StatusSp(" update Rechnungen set Statusid = 3 where id = " + regv);
                dataGridView4.AutoGenerateColumns = false;


                DataTable dt = DBAccess.RechnungenSelectOverview(" where kassa = " + kassanr + " and Rechnungen.datum between " + datum);
                // The stored procedure is called with the receipt id. Its return value is used as
                // the receipt id for both the payment lookup and the printout below.
                long psku = DBAccess.SQLEx("[dbo].[KassabonerstellenStorno] " + regv);


                DataGridViewRow row = dataGridView4.RowTemplate;
                row.Height = 40;
                row.MinimumHeight = 40;
                int fontsize = 10;
                row.DefaultCellStyle.Font = new System.Drawing.Font("Arial", fontsize, FontStyle.Italic);
                dataGridView4.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
                dataGridView4.DataSource = dt;


                DataTable umsatz = DBAccess.Bezahl(psku);
                float heraus = 0;
                float kassiert = 0;
                float gutschein = 0;
                float Rechnungsbetrag = 0;
                // Adds up every payment row of that receipt into the cash received, change,
                // voucher and invoice totals passed to printRechnung. Example: rows with kassiert
                // 20 and 10 give 30.
                foreach (DataRow row1 in umsatz.Rows)
                {
                    kassiert = kassiert + Convert.ToSingle(row1["kassiert"]);
                    heraus = heraus + Convert.ToSingle(row1["heraus"]);
                    gutschein = gutschein + Convert.ToSingle(row1["gutschein"]);
                    Rechnungsbetrag = Rechnungsbetrag + Convert.ToSingle(row1["Rechnungsbetrag"]);
                }
                BerichteD Bericht1 = new BerichteD();
                Bericht1.printRechnung(psku, kassiert.ToString(), heraus.ToString(), gutschein.ToString(), Rechnungsbetrag.ToString(), false, kassanr, "Beleg",kid);
                Bericht1.Close();
            }



        }

        /// <summary>
        /// Reprints the selected receipt with the same adding up as the cancellation, but on regv
        /// itself; nothing in the database is changed.
        /// </summary>
        private void button42_Click(object sender, EventArgs e)
        {

            DataTable umsatz = DBAccess.Bezahl(regv);
            float heraus = 0;
            float kassiert = 0;
            float gutschein = 0;
            float Rechnungsbetrag = 0;
            foreach (DataRow row1 in umsatz.Rows)
            {
                kassiert = kassiert + Convert.ToSingle(row1["kassiert"]);
                heraus = heraus + Convert.ToSingle(row1["heraus"]);
                gutschein = gutschein + Convert.ToSingle(row1["gutschein"]);
                Rechnungsbetrag = Rechnungsbetrag + Convert.ToSingle(row1["Rechnungsbetrag"]);
            }
            BerichteD Bericht1 = new BerichteD();
            Bericht1.printRechnung(regv, kassiert.ToString(), heraus.ToString(), gutschein.ToString(), Rechnungsbetrag.ToString(), false, kassanr, "Beleg", kid);
            Bericht1.Close();

        }

        /// <summary>
        /// Puts a status image into the rcolStatus column, picked by the row's StatusId from 1 to
        /// 8; any other value leaves the cell as it is.
        /// </summary>
        private void dataGridView4_CellFormatting(object sender, DataGridViewCellFormattingEventArgs e)
        {
            if (dataGridView4.Columns[e.ColumnIndex].Name == "rcolStatus")
            {

                long status = 1;
                try
                {
                    // If the StatusId text doesn't parse, TryParse sets status to 0, so the
                    // default case applies. If reading the row throws first, status stays 1 and
                    // the orange image is shown.
                    long.TryParse(((DataRowView)dataGridView4.Rows[e.RowIndex].DataBoundItem)["StatusId"].ToString(), out status);
                }
                catch (Exception )
                {
                }
                switch (status)
                {
                    case 1:
                        e.Value = Properties.Resources.StatusOrange;
                        break;
                    case 2:
                        e.Value = Properties.Resources.StatusSchwarz;
                        break;
                    case 3:
                        e.Value = Properties.Resources.StatusBlau;
                        break;
                    case 4:
                        e.Value = Properties.Resources.StatusRot;
                        break;
                    case 5:
                        e.Value = Properties.Resources.StatusGrün;
                        break;
                    case 6:
                        e.Value = Properties.Resources.StatusTuerkis;
                        break;
                    case 7:
                        e.Value = Properties.Resources.lila;
                        break;
                    case 8:
                        e.Value = Properties.Resources.hellgelb2;
                        break;

                    default:
                        break;
                }

            }


        }

        /// <summary>
        /// Saves the colour chosen in the dialog as its ARGB integer in the Farbe column for the
        /// article in artid, then rebuilds the panel. The source button's Tag is read but not used
        /// for the update.
        /// </summary>
        private void diesenArtikelFarbeÄndernToolStripMenuItem_Click(object sender, EventArgs e)

        {
            Control ctl = contextMenuStrip3.SourceControl;
            Button bt = ctl as Button;
            string Tag = bt.Tag.ToString();

            if (colorDialog1.ShowDialog() == DialogResult.OK)
            {
                int farf = colorDialog1.Color.ToArgb();
                DBAccess.StatusSp(" update Artikel set Farbe = '" + farf + "' where id = " + artid);

                Artikelgruppeanlegen(Artikelgrup.ToString());
            }
        }

        private void contextMenuStrip1_Opening(object sender, System.ComponentModel.CancelEventArgs e)
        {

        }

        /// <summary>
        /// Moves the dragged button to the cell under the pointer and saves that cell for the
        /// article. Column goes to sort and row to sorty; for example, column 2, row 3 stores sort
        /// 2 and sorty 3.
        /// </summary>
        private void tableLayoutPanel1_DragDrop(object sender, DragEventArgs e)
        {
            TableLayoutPanelCellPosition tlp = GetCellPosotion(tableLayoutPanel1);

            Button btn = (Button)e.Data.GetData(typeof(Button));
            string Tag = btn.Tag.ToString();

            TableLayoutPanel panel = sender as TableLayoutPanel;
            tableLayoutPanel1.Controls.Add(
                (Button)e.Data.GetData(typeof(Button)),
                tlp.Column, tlp.Row);

            long artikelId;
            // Buttons whose Tag isn't a number are still moved on screen, but their position is
            // not saved.
            if (long.TryParse(btn.Tag.ToString(), out artikelId))
            {
                DBAccess.StatusSp(" update artikel set sort =" + tlp.Column + "  where id = " + artikelId);
                DBAccess.StatusSp(" update artikel set sorty =" + tlp.Row + "  where id = " + artikelId);
            }

        }

        /// <summary>
        /// Allows only a move effect, which is what lets the DragDrop handler above receive the
        /// button.
        /// </summary>
        private void tableLayoutPanel1_DragEnter(object sender, DragEventArgs e)
        {
            e.Effect = DragDropEffects.Move;
        }
    }
}
