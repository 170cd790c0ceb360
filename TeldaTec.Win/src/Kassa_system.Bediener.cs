/*
 * Part of the till window that handles choosing the operator, parking and restoring receipts,
 * taking a scale reading, the start of the till day and the grid of cash bookings. The current
 * receipt lives in id (-1 while it is new) and in bu1, and buttongeparkt1 and buttongeparkt2 hold
 * up to two parked receipts. Each of these three buttons keeps
 * "receiptId;operatorId;operatorName;number" in its Tag, and geparktherstellen splits that to
 * reload a receipt. The shared field code records the input mode, and panel3 is cleared and
 * refilled with the panel for that mode. baraus is loaded by button20_Click_1 and written back row
 * by row through Insert and Update.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Drawing.Printing;
using System.Windows.Forms;
using System.Data.SqlClient;
using TeldaTec.Logik;
using WeifenLuo.WinFormsUI.Docking;

namespace TeldaTec.Win
{
    public partial class Kassa_system : DockContent
    {
        #region Scanneroptionen

        /// <summary>
        /// Finds the cell under the mouse pointer. It adds up row heights until the running sum
        /// passes the pointer's Y, then does the same for column widths against X; both indices
        /// start at 0 and stay 0 when no row or column passes the pointer.
        /// </summary>
        private TableLayoutPanelCellPosition GetCellPosotion(TableLayoutPanel panel)
        {
            var position = panel.PointToClient(Control.MousePosition);
            var cellPosition = new TableLayoutPanelCellPosition(0, 0);
            var panelSize = panel.Size;
            // Integer division happens before the cast, so the remainder is dropped: a 301-pixel
            // panel with 3 columns gives 100. This even share is used only for AutoSize rows and
            // columns.
            var cellSize = new SizeF((float)(panelSize.Width / panel.ColumnCount), (float)(panelSize.Height / panel.RowCount));

            #region Calculate the row number

            // Absolute rows add their pixel height, Percent rows add their share of the panel
            // height plus the fixed offset, and AutoSize rows add the even share. Example: three
            // Absolute rows of 40 with the pointer at Y=95 give sums of 40, 80 and 120, so Row
            // becomes 2.
            float totalLength = 0;
            for (var index = 0; index < panel.RowCount; index++)
            {
                var sizingMethod = panel.RowStyles[index].SizeType;
                var offset = Convert.ToSingle("0,6");

                var length = panel.RowStyles[index].Height;
                switch (sizingMethod)
                {
                    case SizeType.Absolute:
                        totalLength += length;
                        break;

                    case SizeType.Percent:
                        totalLength += (length / 100) * panelSize.Height + offset;
                        break;

                    case SizeType.AutoSize:
                        totalLength += cellSize.Height;
                        break;
                }
                // The cast truncates the running sum before the comparison, so 79.9 counts as 79.
                if ((int)totalLength > position.Y)
                {
                    cellPosition.Row = index;
                    break;
                }
            }
            #endregion Calculate the row number

            #region Colculate the column number

            // For columns the offset is added to the style width before the switch. Absolute
            // columns therefore get it unscaled, while Percent columns get it scaled by the panel
            // width divided by 100.
            totalLength = 0;
            for (var index = 0; index < panel.ColumnCount; index++)
            {
                var sizingMethod = panel.ColumnStyles[index].SizeType;
                var offset = Convert.ToSingle("0,6");
                var length = panel.ColumnStyles[index].Width + offset;
                switch (sizingMethod)
                {
                    case SizeType.Absolute:
                        totalLength += length;
                        break;

                    case SizeType.Percent:
                        totalLength += (length / 100) * panelSize.Width;
                        break;

                    case SizeType.AutoSize:
                        totalLength += cellSize.Width;
                        break;
                }

                if ((int)totalLength > position.X)
                {
                    cellPosition.Column = index;
                    break;
                }
            }
            #endregion Colculate the column number

            return cellPosition;
        }

        #endregion Scanneroptionen

        #region geparkt

        private void button32_Click(object sender, EventArgs e)
        {
            // wenn neuer Bon
            if (id == -1) return;

            // Parking needs a receipt that already exists, which is why the id -1 check comes
            // first.
            parken();
        }

        /// <summary>
        /// Save runs before the slot check, so the receipt is saved even when both slots are full
        /// and parking is refused. The newest parked receipt always goes into slot 1, and what was
        /// in slot 1 moves to slot 2: with A already parked and B current, slot 1 gets B and slot 2
        /// gets A.
        /// </summary>
        private void parken()
        {
            Save();

            if (buttongeparkt1.Visible)
            {
                if (buttongeparkt2.Visible)
                {
                    MessageBox.Show("Parken nicht möglich");
                    return;
                }

                buttongeparkt2.Text = buttongeparkt1.Text;
                buttongeparkt2.Tag = buttongeparkt1.Tag;
                buttongeparkt2.Visible = true;
                buttongeparkt1.Tag = bu1.Tag;
                buttongeparkt1.Visible = true;
                buttongeparkt1.Text = bu1.Text;

                // The fresh receipt keeps the current operator in its Tag but carries receipt 0 in
                // the first field.
                bu1.Tag = "0;" + bedienerid + ";" + bediener + ";0";
                bu1.Text = "";

                // idalt keeps the id of the receipt just parked. id -1 and newData mark the window
                // as holding a fresh receipt, and SetDirty(false) clears the changed state so
                // nothing unsaved is reported.
                idalt = id;
                // neue Bon.
                id = -1;
                newData = true;
                SetDirty(false);
                // Opening the grid with id -1 shows an empty receipt, and the totals below are
                // reset to match it.
                gridDetails.Open(RvsTyp.Kassa, -1, 1, 0, "0");
                txtgegeben.Text = "0";
                txtretour.Text = "0,00";
                txtgutschein.Text = "0,00";
                txtgesamt.Text = "0,00";
                txtoffen.Text = "0,00";
                txtgutschein.Text = "0,00";
                txtsonder.Text = "0,00";
                // The grid is writable only while posnrnull and gros run, then read-only again, so
                // lines are entered through the scan field.
                gridDetails.ReadOnly = false;
                txteancode.Enabled = true;

                gridDetails.posnrnull(0);
                menge = "";
                txteancode.Text = "";
                gridDetails.gros();
                gridDetails.ReadOnly = true;
                txteancode.Focus();
            }
            else
            {
                // Slot 1 is free, so the current receipt goes straight into it and the same reset
                // as above follows.
                buttongeparkt1.Tag = bu1.Tag;
                buttongeparkt1.Visible = true;
                buttongeparkt1.Text = bu1.Text;
                bu1.Tag = "0;" + bedienerid + ";" + bediener + ";0";
                bu1.Text = "";
                idalt = id;
                id = -1;
                newData = true;
                SetDirty(false);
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
                txteancode.Focus();
            }
        }

        /// <summary>
        /// Reloads the receipt described by a button Tag. Field 0 becomes id, field 2 is shown in
        /// label52, and field 3 chooses Kundenrechte when it is above 0 and Mitarbeiterrechte
        /// otherwise. Convert.ToInt64 throws when field 0 or 3 is not a number, and a Tag with
        /// fewer than four fields throws on the index.
        /// </summary>
        private void geparktherstellen(string jd)
        {
            string[] werte = jd.Split(';');
            label52.Text = werte[3];
            idalt = Convert.ToInt64(werte[0]);
            id = idalt;
            label52.Text = werte[2];
            Rechung();
            Rechnungenneu();
            // The grid is opened for the restored id and the payment fields are cleared, so
            // payment always starts fresh after a switch.
            gridDetails.Open(RvsTyp.Kassa, id, 1, 0, "0");
            txtgegeben.Text = "0";
            txtretour.Text = "0,00";
            txtgutschein.Text = "0,00";
            txtgesamt.Text = "0,00";
            txtoffen.Text = "0,00";
            txtgutschein.Text = "0,00";
            txtsonder.Text = "0,00";
            gridDetails.ReadOnly = false;
            txteancode.Enabled = true;

            gridDetails.posnrnull(1000);
            menge = "";
            txteancode.Text = "";
            gridDetails.gros();
            gridDetails.ReadOnly = true;
            gridDetails.gridDatenselect();

            // Preisliste ermitteln und Kontrolle im Falle MA ob Berechtigung.
            if (Convert.ToInt64(werte[3]) > 0) Kundenrechte(); else Mitarbeiterrechte();
        }
        /// <summary>
        /// When the current receipt is new (id -1), the parked receipt moves into bu1 and slot 1 is
        /// emptied. Otherwise the parked receipt is only loaded: it keeps its slot, the slot is
        /// highlighted green, and bu1 still holds its own receipt for bu1_Click to switch back.
        /// </summary>
        private void buttongeparkt1_Click(object sender, EventArgs e)
        {
            if (id == -1)
            {
                // If the operator panel is still waiting for a customer card, the price and
                // quantity colours and the article group panel are restored first, so the loaded
                // receipt gets the normal entry panel.
                if (groupBox24.Text == "Bitte Kundenkarte scannen")
                {
                    txtpreis.BackColor = System.Drawing.SystemColors.Control;
                    txtmenge.BackColor = System.Drawing.SystemColors.Control;
                    panel3.Controls.Clear();
                    Artikelgruppeanlegen(Artikelgrup.ToString());
                }

                bu1.Text = buttongeparkt1.Text;
                bu1.Tag = buttongeparkt1.Tag;
                geparktherstellen(Convert.ToString(buttongeparkt1.Tag));

                buttongeparkt1.Text = "";
                buttongeparkt1.Tag = "";
                buttongeparkt1.Visible = false;
                bu1.Visible = true;
            }
            else
            {
                geparktherstellen(Convert.ToString(buttongeparkt1.Tag));
                buttongeparkt1.BackColor = System.Drawing.Color.LightGreen;
                buttongeparkt2.BackColor = System.Drawing.SystemColors.Control;
                bu1.BackColor = System.Drawing.SystemColors.Control;
            }
            // In both cases the main button becomes "Bezahlung", because a restored receipt is
            // ready to be paid.
            button15.Text = "Bezahlung";
            button15.BackColor = System.Drawing.Color.LightGreen;
        }

        /// <summary>
        /// Same as slot 1: it takes over the receipt into bu1 when the current one is new and
        /// otherwise switches to it, but without the customer-card reset.
        /// </summary>
        private void buttongeparkt2_Click(object sender, EventArgs e)
        {
            if (id == -1)
            {
                bu1.Text = buttongeparkt2.Text;
                bu1.Tag = buttongeparkt2.Tag;
                geparktherstellen(Convert.ToString(buttongeparkt2.Tag));
                buttongeparkt2.Text = "";
                buttongeparkt2.Tag = "";
                buttongeparkt2.Visible = false;
                bu1.Visible = true;
            }
            else
            {
                buttongeparkt1.BackColor = System.Drawing.SystemColors.Control;
                buttongeparkt2.BackColor = System.Drawing.Color.LightGreen;
                bu1.BackColor = System.Drawing.SystemColors.Control;

                geparktherstellen(Convert.ToString(buttongeparkt2.Tag));
            }
            button15.Text = "Bezahlung";
            button15.BackColor = System.Drawing.Color.LightGreen;
        }
        #endregion geparkt
        #region Fenster
        private void Kassa_system_FormClosed(object sender, FormClosedEventArgs e)
        {
            // Application.Exit ends the whole program only when the Rechte flag read at
            // Substring(47, 1) is "1"; otherwise only this window closes. Rechte must be at least
            // 48 characters long, or Substring throws.
            string rechte = Properties.Settings.Default.Rechte;
            if (rechte.Substring(47, 1) == "1")
            // exit bei Kasse
            Application.Exit();
        }

        private void Kassa_system_Deactivate(object sender, EventArgs e)
        {
        }
        #endregion Fenster
        #region Rechnung
        private void button48_Click(object sender, EventArgs e)
        {
        }
        /// <summary>
        /// Leeren Bon löschen und Fenster schließen
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void button19_Click_1(object sender, EventArgs e)
        {
            // p becomes 1 when either slot still holds a parked receipt, and in that case closing
            // is refused.
            int p = 0;
            if (buttongeparkt1.Visible) p = 1;
            if (buttongeparkt2.Visible) p = 1;
            if (p == 1) MessageBox.Show("Bon sind noch geparkt");
            else
            {
                // This deletes a row only when the newest Rechnungen row has no details and no
                // amount, meaning an empty receipt left open. If a later receipt exists, the
                // condition on MAX(id) matches nothing.
                DBAccess.StatusSp(" delete FROM  [Rechnungen] where ID not in ( select rechnungid  from RechnungenDetails ) and " +
                                     "  Rechnungsbetrag is null   and ID = ( select MAX(id) from Rechnungen ) ");
                Close();
            }
        }

        private void button12_Click(object sender, EventArgs e)
        {
            int p = 0;
            if (buttongeparkt1.Visible) p = 1;
            if (buttongeparkt2.Visible) p = 1;
            // Adding groupBox7 to groupBox6 moves it out of its previous parent, because a control
            // has only one parent; this happens in both branches.
            groupBox6.Controls.Add(groupBox7);
            if (p == 1)
            {
                // The menu opens only when nothing is parked. On Yes the stored procedure runs,
                // but the slot buttons are not changed here.
                DialogResult result1 = MessageBox.Show(" Bon sind noch geparkt. Wollen Sie die Bons löschen ?", "Bon", MessageBoxButtons.YesNo, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button1);
                if (result1 == DialogResult.Yes)
                {
                    DBAccess.StatusSp(" RechnunglöschenKassa");
                }
            }
            else
            {
                dateTimetages.Value = System.DateTime.Now;
                panel3.Controls.Clear();
                code = 12;
                codetxt = "0";
                panelmenu.Visible = true;
                panelmenu.Location = new System.Drawing.Point(1, 1);
                panel3.Controls.Add(panelmenu);
                dataGridView3.AutoGenerateColumns = false;
                DataGridViewCellStyle dataGridViewCellStyle4 = new DataGridViewCellStyle();
                dataGridViewCellStyle4.Alignment = DataGridViewContentAlignment.MiddleRight;
                // Columns[1] must exist on dataGridView3, or indexing it throws; that column is
                // right-aligned for amounts.
                this.dataGridView3.Columns[1].DefaultCellStyle = dataGridViewCellStyle4;

                this.dataGridView3.DataSource = Kass;
                button15.Text = "Kassieren";
                button15.BackColor = System.Drawing.Color.LightGreen;
                groupBox6.Visible = false;
                panel9.Visible = false;

                groupBox5.Visible = true;
                groupBox5.Location = new System.Drawing.Point(5, 8);
            }
        }
        #endregion Rechnung
        #region Kasse/LIVE
        private DataTable Prufsignatur(int kassanr, string a, float b, int be, int art)
        {
            // Returns DBAccess.Fibukassaab's table for the till, the date text a, the amount b,
            // the operator be and art; both callers in this file pass art 0.
            string c;
            c = KassamaxNr(System.DateTime.Now);
            DataTable dt1;
            dt1 = DBAccess.Fibukassaab(kassanr, a, b, be, art);
            return dt1;
        }

        private void button20_Click_1(object sender, EventArgs e)
        {
            dateTimePicker2.Value = System.DateTime.Now;
            panel3.Controls.Clear();
            code = 12;
            codetxt = "0";
            panelmenu.Visible = true;
            panelmenu.Location = new System.Drawing.Point(1, 1);
            panel3.Controls.Add(panelfinanzen);
            dataGridView5.AutoGenerateColumns = false;
            // Kass is read again from the database on every click, so the finance view shows the
            // current state for the date shown in dateTimetages.
            Kass = Prufsignatur(kassanr, dateTimetages.Text.ToString(), Convert.ToSingle(betrag), Convert.ToInt32(bedienerid), 0);
            DataGridViewCellStyle dataGridViewCellStyle4 = new DataGridViewCellStyle();
            dataGridViewCellStyle4.Alignment = DataGridViewContentAlignment.MiddleRight;
            this.dataGridView5.Columns[1].DefaultCellStyle = dataGridViewCellStyle4;

            this.dataGridView5.DataSource = Kass;
            // The day's cash bookings of the till, which "Speichern" (tMainSave_Click_1) writes back.
            SqlCommand buchungen = new SqlCommand("EXEC [dbo].[KassaBuchungen] @kassa, @datum");
            buchungen.Parameters.AddWithValue("@kassa", kassanr);
            // The date is passed as the picker's display text, so its format follows the picker's
            // format.
            buchungen.Parameters.AddWithValue("@datum", dateTimetages.Text);
            baraus = DBAccess.Abfragetable(buchungen);
            gridDatenn.DataSource = baraus;
            button15.Text = "Kassieren";
            button15.BackColor = System.Drawing.Color.LightGreen;
            groupBox6.Visible = false;
            panel9.Visible = false;

            panel17.Visible = true;
            panel17.Location = new System.Drawing.Point(5, 8);
        }

        private void button29_Click(object sender, EventArgs e)
        {
            int p = 0;
            if (buttongeparkt1.Visible) p = 1;
            if (buttongeparkt2.Visible) p = 1;
            // Shutdown is refused while a receipt is parked, the same rule used for closing the
            // window.
            if (p == 1) MessageBox.Show("Bon sind noch geparkt");
            else
            {
                DialogResult result1 = MessageBox.Show("Kassa - Pc wirklich herunterfahren?", "Ausschalten?", MessageBoxButtons.YesNo, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button1);
                if (result1 == DialogResult.Yes)
                {
                    // shutdown.exe with -s -t 6 shuts Windows down after a delay of 6 seconds.
                    System.Diagnostics.Process.Start(Environment.SystemDirectory + @"\shutdown.exe", "-s -t 6");
                }
            }
        }
        #endregion Kasse/LIVE
        #region feinwaage

        /// <summary>
        /// Takes the scale reading as the quantity of the current line and returns to the article
        /// entry panel.
        /// </summary>
        private void button48_Click_1(object sender, EventArgs e)
        {
            // An empty reading becomes "0.00", which the replacements below turn into quantity 0.
            if (textBox3.Text == "") textBox3.Text = "0.00";
            // The port is closed first, so no further scale data is appended while the value is
            // taken.
            if (serialPort1.IsOpen) { serialPort1.Close(); }
            string im = textBox3.Text.Replace(".", ",").Replace("kg","");
            double myValue = Convert.ToDouble(im);
            myValue = Math.Round(myValue, 2);
            gridDetails.Mengeandern(myValue.ToString(), 1);
            panel2.Enabled = true;
            groupBox24.Enabled = true;
            txtpreis.BackColor = System.Drawing.SystemColors.Control;
            panelBorder.Enabled = true;
            txtmenge.BackColor = System.Drawing.SystemColors.Control;
            panel3.Controls.Clear();
            Artikelgruppeanlegen(Artikelgrup.ToString());
            // The discount button is enabled only if button41 is enabled.
            buttonrabatt.Enabled = button41.Enabled;
        }

        /// <summary>
        /// Cancels weighing: it closes the port, calls gridDetails.delete, and reopens the grid for
        /// the same id before returning to article entry.
        /// </summary>
        private void button51_Click_1(object sender, EventArgs e)
        {
            panel2.Enabled = true;
            if (serialPort1.IsOpen) { serialPort1.Close(); }
            gridDetails.delete();
            gridDetails.Open(RvsTyp.Kassa, id, 1, 0, "0");
            txteancode.Focus();
            txtpreis.BackColor = System.Drawing.SystemColors.Control;
            panelBorder.Enabled = true;
            txteancode.Visible = true;
            txtmenge.BackColor = System.Drawing.SystemColors.Control;
            panel3.Controls.Clear();
            txteancode.Enabled = true;
            groupBox24.Enabled = true;
            Artikelgruppeanlegen(Artikelgrup.ToString());
        }

        /// <summary>
        /// SerialPort raises DataReceived on a worker thread, so the chunk is stored in RxString
        /// and Invoke runs DisplayText on the UI thread, blocking until it finishes.
        /// </summary>
        private void serialPort1_DataReceived(object sender, System.IO.Ports.SerialDataReceivedEventArgs e)
        {
            RxString = serialPort1.ReadExisting();
            this.Invoke(new EventHandler(DisplayText));
        }

        private void DisplayText(object sender, EventArgs e)
        {
            // Once the box holds more than 17 characters it is cleared, so it keeps roughly the
            // latest reading. A chunk from ReadExisting can still contain only part of a reading.
            if (textBox3.TextLength > 17) textBox3.Text = "";
            textBox3.AppendText(RxString);
            Application.DoEvents();
        }

        #endregion feinwaage
        #region Bediener

        private void button52_Click_1(object sender, EventArgs e)
        {
            bediner();
        }

        /// <summary>
        /// Switches to choosing an operator. A receipt with a non-zero gross total is parked first,
        /// and the operator panel (code 42) with an empty grid is shown only when that parking
        /// worked or was not needed.
        /// </summary>
        private void bediner()
        {
            textBox27.Text = "";
            groupBox24.Text = "Bitte Kundenkarte scannen";
            label52.Text = "";
            txteancode.Visible = false;
            textBox27.Focus();
            textBox27.Visible = true;
            button15.Text = "Abbruch";
            button15.BackColor = SystemColors.Control;
            textBox25.Text = "";
            panel5.Visible = false;
            groupBox6.Controls.Add(groupBox7);
            groupBox7.Location = new Point(1, 87);
            bool ok = true;
            // The check compares the exact text "0,00 €", so any other text in txtbrutt counts as
            // a total to park.
            if (txtbrutt.Text != "0,00 €")
            {
                ok = parke();
            }
            if (ok)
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
                panel3.Controls.Clear();
                code = 42;
                codetxt = "";
                panelbediener.Visible = true;
                panelbediener.Location = new Point(1, 1);
                panel3.Controls.Add(panelbediener);
                tableLayoutPanel5.Visible = true;
                gridDetails.Open(RvsTyp.Kassa, -1, 1, 0, "0");
                menge = "";
                txteancode.Text = "";
            }
        }

        /// <summary>
        /// Like parken but without resetting the entry fields, and it reports the outcome: false
        /// when both slots are full. Save has already run at that point.
        /// </summary>
        private bool parke()
        {
            Save();
            if (buttongeparkt1.Visible)
            {
                if (buttongeparkt2.Visible)
                {
                    MessageBox.Show("Parken nicht möglich");
                    return false;
                }

                buttongeparkt2.Tag = bu1.Tag;
                buttongeparkt2.Visible = true;
                buttongeparkt2.Text = bu1.Text;
                bu1.Text = "";
                // The fresh Tag holds no receipt and no operator, because the next operator is not
                // chosen yet.
                bu1.Tag = "0;0;0;0";
                id = -1;
                newData = true;
                return true;
            }
            else
            {
                buttongeparkt1.Tag = bu1.Tag;
                buttongeparkt1.Visible = true;
                buttongeparkt1.Text = bu1.Text;
                bu1.Text = "";
                bu1.Tag = "0;0;0;0";
                id = -1;
                newData = true;
                return true;
            }
        }

        /// <summary>
        /// Builds the text "'start' and 'end'" for a SQL BETWEEN covering one till day. The start
        /// is date d at the Kassatagesbeginn setting (default "00:01"), and the end is one day
        /// later minus one second. With 06:00 the range runs from d 06:00:00 to the next day
        /// 05:59:59.
        /// </summary>
        private string kasierheute(string d)
        {
            string ah;
            string b1 = "00:01";
            if (Einstellungen.Instance.Laden("Kassatagesbeginn", out ah))
                b1 = ah.ToString();
            // Convert.ToDateTime parses with the current culture, so d must be a date string in
            // that culture's format, and ToString below writes in that format too.
            DateTime h123 = System.Convert.ToDateTime(d + " " + b1);
            DateTime h124 = h123.AddDays(1.0);
            h124 = h124.AddSeconds(-1.0);
            return "'" + h123.ToString() + "' and '" + h124.ToString() + "'";
        }
        /// <summary>
        /// Kassierungsabfrage
        /// </summary>
        private void besukontrol()
        {
            // gibt es heute eine Kassierung
            string tag = DateTime.Today.ToShortDateString();
            // Kassatagesbeginn gets the till and today's short date as both from and to; a result
            // of 0 opens the start-of-day dialog.
            float g = DBAccess.Abfragezahl("  [dbo].[Kassatagesbeginn]   " + kassanr + ",'" + tag + "','" + tag + "'");
            if (g == 0)
            {
                dateTimetages.Value = System.DateTime.Now;
                // Wechselgeld prüfen
                g = DBAccess.Abfragezahl(@"SELECT tageslos FROM [dbo].[Bezahlt] where ID = ( select MAX(id) from [dbo].[Bezahlt]  where tageslos > 0 " +
                                " and Kassenidentifikationsnummer = " + kassanr + ")");

                // The "n" format adds group separators and two decimals; Kassa_Anfang reads that
                // text back with Convert.ToSingle, which accepts group separators.
                textBox24.Text = g.ToString("n");
                code = 111;
                Kassa_Anfang F = new Kassa_Anfang(bedienerid, g.ToString("n"), kassanr);
                // After OK, Kass is reloaded to show the new booking. On cancel nothing is booked,
                // but the entry reset below still runs.
                if (F.ShowDialog() == DialogResult.OK)
                {
                    dataGridView3.AutoGenerateColumns = false;
                    Kass = Prufsignatur(kassanr, dateTimetages.Text.ToString(), Convert.ToSingle(betrag), Convert.ToInt32(bedienerid), 0);
                    DataGridViewCellStyle dataGridViewCellStyle4 = new DataGridViewCellStyle();
                    dataGridViewCellStyle4.Alignment = DataGridViewContentAlignment.MiddleRight;
                    this.dataGridView3.Columns[1].DefaultCellStyle = dataGridViewCellStyle4;

                    this.dataGridView3.DataSource = Kass;
                }
                gridDetails.posnrnull(0);
                txtpreis.BackColor = System.Drawing.SystemColors.Control;
                txtSollRabatt.Text = "0";
                txtmenge.BackColor = System.Drawing.SystemColors.Control;
                panel3.Controls.Clear();
                Artikelgruppeanlegen(Artikelgrup.ToString());
                button15.Text = "Abbruch";
                button15.BackColor = SystemColors.Control;
            }
        }
        /// <summary>
        /// Click handler for an operator button. sender must be a Button whose Tag holds the
        /// numeric operator id. A button with a Name starts password entry (code 212, pasw = that
        /// Name); a button without a Name logs the operator in at once.
        /// </summary>
        private void besu(object sender, EventArgs e)
        {
            // ah keeps the previous operator id, used at the end to see whether the operator
            // changed and whether anyone was logged in before (0).
            long ah = bedienerid;
            panel10.Visible = false;
            txteancode.Enabled = true;
            var button = sender as Button;
            if (Convert.ToString(button.Name) != "")
            {
                codetxt = "";
                panel5.Visible = true;
                panel5.Location = new Point(10, 10);
                tableLayoutPanel5.Visible = false;
                // The operator id and name change here already, before the password is entered.
                bedienerid = Convert.ToInt32(button.Tag);
                bediener = button.Text.ToString();
                // For "Kunde" the price and discount buttons are not made visible and groupBox7
                // stays where it is.
                if (bediener == "Kunde")
                {
                    buttonmenge.Visible = true;
                    if (Properties.Settings.Default.rvs1 == "rvs_ralvora")
                        button32.Visible = true;
                    button15.Visible = true;
                    button18.Visible = true;
                }
                else
                {
                    panel5.Controls.Add(groupBox7);
                    buttonmenge.Visible = true;
                    buttonpreis.Visible = true;
                    buttonrabatt.Visible = true;
                    if (Properties.Settings.Default.rvs1 == "rvs_ralvora")
                        button32.Visible = true;
                    button15.Visible = true;
                    button18.Visible = true;
                }
                code = 212;
                pasw = Convert.ToString(button.Name);
                textBox25.Focus();
            }
            else
            {
                txteancode.Visible = true;
                buttonmenge.Visible = true;
                buttonpreis.Visible = true;
                buttonrabatt.Visible = true;
                txtgutschein.Enabled = true;
                txtsonder.Enabled = true;
                txtgegeben.Enabled = true;

                if (Properties.Settings.Default.rvs1 == "rvs_ralvora")
                    button32.Visible = true;
                button15.Visible = true;
                button18.Visible = true;
                buttonmenge.Visible = true;
                Mitarbeiterrechte();
                button18.Visible = true;
                textBox27.Visible = false;
                groupBox24.Text = "EAN Code scannen oder mit F3 suchen";
                button15.Visible = true;
                bedienerid = Convert.ToInt32(button.Tag);
                bediener = button.Text.ToString();
                label53.Text = "Aktiver Bediener";
                label52.Text = bediener;
                // The -1 in the Tag means bu1 holds a new receipt, and the trailing 0 makes
                // geparktherstellen apply Mitarbeiterrechte.
                bu1.Tag = "-1;" + bedienerid + ";" + bediener + ";0";
                txteancode.Focus();
                bu1.Text = bediener;
                // prüfenbons runs only when a different operator logs in, and besukontrol only
                // when nobody was logged in before.
                if (ah != bedienerid) prüfenbons();
                if (ah == 0) besukontrol();
                dateTimetages.Value = System.DateTime.Now;
                buttongeparkt1.BackColor = System.Drawing.SystemColors.Control;
                buttongeparkt2.BackColor = System.Drawing.SystemColors.Control;
                bu1.BackColor = System.Drawing.Color.LightGreen;
                panel3.Controls.Clear();
                code = 12;
                codetxt = "0";
                panelmenu.Visible = true;
                panelmenu.Location = new System.Drawing.Point(1, 1);
                panel3.Controls.Add(panelmenu);

                groupBox24.Enabled = true;
                panel2.Enabled = true;
                txtpreis.BackColor = System.Drawing.SystemColors.Control;
                panelBorder.Enabled = true;
                txtmenge.BackColor = System.Drawing.SystemColors.Control;
                txtpreis.BackColor = System.Drawing.SystemColors.Control;
                txtmenge.BackColor = System.Drawing.SystemColors.Control;
                panel3.Controls.Clear();
                Artikelgruppeanlegen(Artikelgrup.ToString());
                button15.Text = "Abbruch";
                button15.BackColor = SystemColors.Control;
                // besukontrol runs again in every case; it opens the dialog only while
                // Kassatagesbeginn returns 0 for today.
                besukontrol();
            }
        }
        #endregion Bediener
        #region Events
        private void timer4_Tick(object sender, EventArgs e)
        {
            // Each tick flips the label between red and white, so it blinks at the timer interval.
            if (labelkeinpreis.BackColor == Color.Red)
                labelkeinpreis.BackColor = Color.White;
            else
                labelkeinpreis.BackColor = Color.Red;
        }

        private void button6_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyValue == 3)
            {
            }
        }
        
  
        private void Kassa_system_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (e.KeyChar == (char)Keys.Return)
            {
                // Controls.Remove works on the form's own control collection, so the sender is
                // removed when it is a direct child of the form.
                Controls.Remove((Control)sender);
                var textBox = sender as TextBox;
                // Enter in txtgegeben while the payment panel is shown calls tbezahlab with true;
                // Enter elsewhere calls it with false unless codetxt is "555".
                if (panelbezahlung.Visible && (textBox != null) && (textBox.Name == "txtgegeben"))
                    tbezahlab(true, 0);
                else
                {
                    if (codetxt != "555")
                        tbezahlab(false, 0);
                }
            }
        }

        /// <summary>
        /// code tracks whether quantity (1) or price (2) is being edited. Entering the quantity
        /// field while price was active first commits the price through Preisandern; from any other
        /// code value nothing is committed.
        /// </summary>
        private void txtmenge_Enter(object sender, EventArgs e)
        {
            if (code != 1)
            {
                if (code == 2)
                {
                    gridDetails.Preisandern(txtpreis.Text);
                }
                code = 1;
            }
        }

        private void txtpreis_Enter(object sender, EventArgs e)
        {
            // The mirror of txtmenge_Enter: leaving quantity for price commits the quantity
            // through Mengeandern before code becomes 2.
            if (code != 2)
            {
                if (code == 1)
                {
                    gridDetails.Mengeandern(txtmenge.Text, 0);
                }
                code = 2;
            }
        }

        private void textBox2_TextChanged(object sender, EventArgs e)
        {
        }
        #endregion Events
        #region IGeneric Funcions

        private void textBox2_Leave(object sender, EventArgs e)
        {
        }

        private void button54_Click(object sender, EventArgs e)
        {
            // code 111 is the change-money entry mode, the same value besukontrol sets before its
            // dialog.
            code = 111;
            groupBox6.Visible = true;
            groupBox6.Location = new Point(1, 1);
            label58.Text = "Wechselgeld";
            groupBox5.Visible = false;
            codetxt = "";
            textBox24.Text = "";
        }

        private void timer5_Tick(object sender, EventArgs e)
        {
            // This assumes a culture format like dd.MM.yyyy HH:mm:ss, where the time is characters
            // 11–18 and the date characters 0–9. A shorter format makes Substring throw.
            label38.Text = System.DateTime.Now.ToString().Substring(11, 8);
            label51.Text = System.DateTime.Now.ToString().Substring(0, 10);
        }

        private void txtgegeben_KeyDown(object sender, KeyEventArgs e)
        {
            if (((e.KeyValue < 48) || (e.KeyValue > 57)) && ((e.KeyValue < 96) || (e.KeyValue > 105)) && e.KeyCode != Keys.Back && e.KeyCode != Keys.Left && e.KeyCode != Keys.Right && e.KeyCode != Keys.Delete && !(e.KeyValue == 187 && !((TextBox)sender).Text.Contains(",")))
            {
            }
        }

        /// <summary>
        /// Writes baraus back to fibu_BUCH: Added rows go through Insert, Modified rows through
        /// Update and Deleted rows through Delete. Unchanged rows are skipped.
        /// </summary>
        private void tMainSave_Click_1(object sender, EventArgs e)
        {
            bool ok;

            int i = 0;
            try
            {
                // AcceptChanges is called only on Added and Modified rows, which stay in the
                // table, so the row count is fixed during the loop and i moves one row per pass.
                while (i < baraus.Rows.Count)
                {
                    DataRow row = baraus.Rows[i];

                    switch (row.RowState)
                    {
                        case DataRowState.Added:
                            ok = Insert(row);
                            if (ok) row.AcceptChanges();
                            i += 1;
                            break;
                        // Delete returns true without touching the database, and the row is not
                        // accepted, so it stays marked as deleted.
                        case DataRowState.Deleted:
                            ok = Delete(row);
                            i += 1;
                            break;
                        case DataRowState.Modified:
                            ok = Update(row);
                            if (ok) row.AcceptChanges();
                            i += 1;
                            break;
                        default:
                            i += 1;
                            break;
                    }
                }
            }
            catch (Exception ex)
            {
                // An exception stops the loop: rows handled before it stay accepted and later rows
                // keep their state, so saving again retries only those.
                MessageBox.Show(ex.Message);
            }
        }

        /// <summary>
        /// Builds an INSERT from the row's columns, skipping Id, the listed names, read-only
        /// columns and columns not mapped as elements. Both lists follow column order, so each name
        /// lines up with its value.
        /// </summary>
        public virtual bool Insert(DataRow row)
        {
            string name;
            string namen = "";
            string werte = "";
            string tabelle = "fibu_BUCH";

            foreach (DataColumn item in row.Table.Columns)
            {
                name = item.ColumnName;
                // Bdat is overwritten with the current time in the row itself before it is read,
                // so the grid shows the booking time as well.
                if (name == "Bdat") row[item.ColumnName] = System.DateTime.Now;

                if (item.ColumnName != "Id" && item.ColumnName != "gesperrt" &&
               item.ColumnName != "lager" &&
               item.ColumnName != "vk" &&
               item.ColumnName != "DDatum" &&
               item.ColumnName != "artid" &&
               item.ColumnName != "URechnungId" &&
               item.ColumnName != "Anzahl" &&
               item.ColumnName != "vk" &&
               item.ReadOnly == false &&
               item.ColumnName != "CreateDate" &&
               item.ColumnName != "Bankname" &&
               item.ColumnName != "lager" &&
                item.ColumnName != "ZsId" &&
               item.ColumnName != "ek" && item.ColumnMapping == MappingType.Element)
                {
                    if (namen == "") namen = name;
                    else namen = namen + "," + name;
                    // A value whose text is empty, including DBNull, becomes Null; any other value
                    // is quoted with single quotes doubled, so a'b is sent as 'a''b'. Values are
                    // written with ToString in the current culture.
                    if (werte == "") if (row[item.ColumnName].ToString() == "") werte = "Null";
                        else werte = "'" + row[item.ColumnName].ToString().Replace("'", "''") + "'";
                    else if (row[item.ColumnName].ToString() == "") werte = werte + ",Null";
                        else werte = werte + ",'" + row[item.ColumnName].ToString().Replace("'", "''") + "'";
                }
            }
            // The method returns true once StatusSp returns, so tMainSave_Click_1 accepts the row
            // unless an exception is thrown.
            DBAccess.StatusSp(" insert into " + tabelle + "(" + namen + ") values (" + werte + ")");
            return true;
        }

        /// <summary>
        /// Builds "col = 'value'" pairs with the same column filter and quoting as Insert, and
        /// updates the row whose id matches the Id column.
        /// </summary>
        public virtual bool Update(DataRow row)
        {
            string name;
            string namen = "";
            string id = "0";
            string werte = "";
            string tabelle = "fibu_BUCH";

            foreach (DataColumn item in row.Table.Columns)
            {
                // Id is excluded from the SET list but read here for the WHERE clause; without an
                // Id column it stays "0".
                if (item.ColumnName == "Id") id = row[item.ColumnName].ToString();
                name = item.ColumnName;
                if (item.ColumnName != "Id" && item.ColumnName != "gesperrt" &&
               item.ColumnName != "lager" &&
               item.ColumnName != "vk" &&
               item.ColumnName != "DDatum" &&
               item.ColumnName != "artid" &&
               item.ColumnName != "URechnungId" &&
               item.ColumnName != "Anzahl" &&
               item.ColumnName != "vk" &&
               item.ReadOnly == false &&
               item.ColumnName != "CreateDate" &&
               item.ColumnName != "Bankname" &&
               item.ColumnName != "lager" &&
               item.ColumnName != "ZsId" &&
               item.ColumnName != "ek" && item.ColumnMapping == MappingType.Element)
                {
                    if (namen == "")
                        if (row[item.ColumnName].ToString() == "") namen = name + " = NULL";
                        else namen = name + " = '" + row[item.ColumnName].ToString().Replace("'", "''") + "'";
                    else if (row[item.ColumnName].ToString() == "") namen = namen + "," + name + " = NULL";
                        else namen = namen + "," + name + " = '" + row[item.ColumnName].ToString().Replace("'", "''") + "'";
                }
            }
            DBAccess.StatusSp(" update " + tabelle + " set " + namen + " where id =" + id);
            return true;
        }

        public virtual bool Delete(DataRow row)
        {
            return true;
        }
        #endregion IGeneric Funcions
        #region gridDatenn

        private void gridDatenn_RowsAdded(object sender, DataGridViewRowsAddedEventArgs e)
        {
        }

        private void gridDatenn_ColumnAdded(object sender, DataGridViewColumnEventArgs e)
        {
        }

        #endregion gridDatenn
        #region bu1
        private void bu1_Click(object sender, EventArgs e)
        {
            // Reloads the receipt held by bu1 and highlights bu1, so green always marks which of
            // the three buttons is loaded.
            geparktherstellen(Convert.ToString(bu1.Tag));
            buttongeparkt1.BackColor = System.Drawing.SystemColors.Control;
            buttongeparkt2.BackColor = System.Drawing.SystemColors.Control;
            bu1.BackColor = System.Drawing.Color.LightGreen;
        }
        #endregion bu1
    }
}
