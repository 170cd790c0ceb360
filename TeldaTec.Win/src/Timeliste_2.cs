/*
 * Partial form for a monthly time sheet. The upper grid, gridDaten, holds one row per day for a
 * person and month. Selecting a day loads that day's bookings into dataGridViewtag for editing and
 * its terminal records into dataGridView1. Editing a booking sets dirty; on the next current-cell
 * change in gridDaten the bookings are completed with the day's date and editor, written to
 * Buchungendetails, and the day's totals are read back into the day row and the balance field.
 * Month and year come from two combo boxes, and printing first checks that the previous month is
 * locked. Row indexes are passed between handlers in zze, zz and related fields, and letzt chains
 * successive updateb calls.
 */
using System;
using System.Data;
using System.Data.OleDb;
using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Imaging;
using System.Xml.Xsl;
using System.Xml.XPath;
using System.Globalization;
using TeldaTec.Logik;
using System.Data.SqlClient;
using WeifenLuo.WinFormsUI.Docking;


namespace TeldaTec.Win

{
    public partial class Timeliste_2 : DockContent
    {

        /// <summary>
        /// Formats a count of minutes as hours:minutes, with the minutes always two digits. Zero or
        /// negative input returns "00:00"; a positive count has no leading zero on the hours.
        /// </summary>
        string minutenstring(int h)
        {
            string a = "00:00";
            if (h > 0)
            {
                // h / 60 is integer division, so x already holds whole hours before the float
                // conversion. For h = 135: y = 2, r = 15, giving "2:15".
                float x = h / 60;
                int y = Convert.ToInt32(x);
                int r = h - (y * 60);
                String p = "";
                // Pads single-digit minutes, so h = 65 gives "1:05" rather than "1:5".
                if (r < 10)
                    p = "0" + Convert.ToString(r);
                else
                    p = Convert.ToString(r);


                a = Convert.ToString(y) + ":" + p;
            }
            return a;


        }






        /// <summary>
        /// Changing the month only sets the reload flags here; the data is reloaded elsewhere, for
        /// example by the step buttons through Mitarbeiter.
        /// </summary>
        private void cbmmonat_SelectedIndexChanged(object sender, EventArgs e)
        {
            personidd = personid;
            erste = true;
        }

        private void cbmJahr_SelectedIndexChanged(object sender, EventArgs e)
        {
            personidd = personid;
            erste = true;
        }

        /// <summary>
        /// When the form is first shown, the last day row is made current, its tooltip shows the
        /// person id, and focus goes to the booking grid.
        /// </summary>
        private void Timeliste_Shown(object sender, EventArgs e)
        {

            if (gridDaten.RowCount > 0)
            {
                // Column 2 is used as the current cell, so the grid scrolls to and highlights the
                // last day of the list.
                gridDaten.CurrentCell = gridDaten.Rows[gridDaten.RowCount - 1].Cells[2];
                gridDaten.Rows[gridDaten.RowCount - 1].Selected = true;
            }
            this.ToolTipText = Convert.ToString(personid);

            dataGridViewtag.Focus();



        }

        private void tMainOverview_Click(object sender, EventArgs e)
        {

            druck();

        }
        /// <summary>
        /// Prints the time sheet for the selected month. A zero from timeprufensperre means the
        /// previous month is not locked; the user is asked to lock it, and no report opens on that
        /// call.
        /// </summary>
        private void druck()
        {



                // The month is passed 1-based, so SelectedIndex 0 (first entry) is sent as 1.
                int jahr = TeldaTec.Logik.DBAccess.timeprufensperre(personid, cbmJahr.Text, Convert.ToString(Convert.ToInt32(cbmmonat.SelectedIndex) + 1));
                if (jahr == 0)
                {
                    DialogResult result1 = MessageBox.Show("Vormonat nicht abgeschlossen? Soll es abgeschlossen werden?", "Abschliesen", MessageBoxButtons.YesNo, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1);
                    if (result1 == DialogResult.Yes)
                    {

                        int j = Convert.ToInt32(cbmJahr.Text);
                        // SelectedIndex is 0-based, so it equals the 1-based number of the
                        // previous month. With the third month selected, index 2 locks month 2.
                        // With the first month selected, index 0 moves to month 12 of the year
                        // before.
                        int m = Convert.ToInt32(cbmmonat.SelectedIndex);
                        if (m == 0)
                        {
                            j = j - 1;
                            m = 12;
                        }
                        // Locks only the entries of art 1 for this person in that previous month
                        // by setting sperre to 1.
                        DBAccess.StatusSp(" update az set sperre = 1 where art =1 and  Mitarbeiterid = " + personid + " and  year(datum) = " + j + " and month(datum) =  " + m);

                    }
                }
                else
                {


                    int ind = zze1;
                    int r = zze;
                    erste = true;

                    // The timer is paused while the viewer opens and is enabled again after
                    // OpenTime returns.
                    timer1.Enabled = false;

                    // An existing viewer is reused unless it was closed, because a disposed form
                    // cannot be shown again.
                    if (viewer == null || viewer.IsDisposed)
                        viewer = new Viewer();
                    viewer.Show(this.DockPanel);
                    // The title and balances come from the current row of bsmit, so a person row
                    // must be current before printing.
                    DataRow myrow = ((DataRowView)bsmit.Current).Row;
                    string titel = "Stundenblatt " + cbmmonat.Text + " " + cbmJahr.Text + ", " + Convert.ToString(myrow["Name1"]) + ", User ID " + Convert.ToString(myrow["personalnr"]);
                    string z1 = Convert.ToString(myrow["istza"]), z2 = Convert.ToString(myrow["istzaalt"]);
                    // Non-negative balances get a leading "+ ", so both signs line up in the text.
                    if (z1.Substring(0, 1) != "-") z1 = "+ " + z1;
                    if (z2.Substring(0, 1) != "-") z2 = "+ " + z2;


                    int jahrWert;
                    // The month-end procedure monatab runs only when the year text parses as a
                    // number; the report still opens if it does not.
                    if (int.TryParse(cbmJahr.Text, out jahrWert))
                        TeldaTec.Logik.DBAccess.StatusSp(" monatab " + personid.ToString() + "," + jahrWert + "," + Convert.ToString(Convert.ToInt32(cbmmonat.SelectedIndex) + 1) + ",2");

                    viewer.OpenTime(personid, d1, d2, titel, false, "");
                    timer1.Enabled = true;
                 }

        }

        private void panel1_Enter(object sender, EventArgs e)
        {
            ers = true;
            sp = true;
        }

        /// <summary>
        /// Returns hours worked between two times, less a pause in minutes, times a factor,
        /// formatted with two decimals. "  :" is the empty masked text; if either time is empty,
        /// the result is "0".
        /// </summary>
        string stdbere(string t1, string t2, string t3, string t4)
        {


            if (t1 != "  :" && t2 != "  :")
            {
                DateTime von = Convert.ToDateTime(t1);
                DateTime bis = Convert.ToDateTime(t2);
                // Only the Hours and Minutes parts of the span are used, so seconds are dropped.
                // For 08:00 to 16:30 with pause 30 and factor 1: 8 + 30/60 - 30/60 = 8, shown as
                // 8.00 with the culture's decimal separator.
                TimeSpan dauer = bis - von;
                decimal stunden = dauer.Hours;
                decimal minuten = dauer.Minutes;
                decimal faktor = Convert.ToDecimal(t4);
                decimal pause = Convert.ToInt32(t3);
                return ((stunden + (minuten / 60) - (pause / 60)) * faktor).ToString("0.00");
            }
            else
                return "0";






        }

        /// <summary>
        /// Loads everything for the selected day. The urlaub and krank fields are reset first, so
        /// they read 0 whenever no single row is selected.
        /// </summary>
        private void gridDaten_SelectionChanged(object sender, EventArgs e)
        {

            txturlaub.Text = "0";
            txtkrank.Text = "0";
            if (gridDaten.SelectedRows.Count == 1)
            {

                DataRow myrow = ((DataRowView)gridDaten.SelectedRows[0].DataBoundItem).Row;
                // A positive tagid1 is consumed once and reset to 0; both branches use the same
                // selected row.
                if (tagid1 > 0)
                {
                    tagid1 = 0;
                }
                else
                    myrow = ((DataRowView)gridDaten.SelectedRows[0].DataBoundItem).Row;

                if (gridDaten.CurrentRow != null)
                    tagid11 = gridDaten.CurrentRow.Index;

                // The day's bookings come from the database by the day row's Id. Each selection
                // creates a new table, so the defaults, the extra column and the ColumnChanged
                // handler are set up again every time.
                tag = TeldaTec.Logik.DBAccess.Selecttag((long)myrow["Id"]);
                tagid = (long)myrow["Id"];
                Kundenidd = Convert.ToInt64(myrow["PersonId"]);
                personid = Convert.ToInt64(myrow["PersonId"]);
                txturlaub.Text = Convert.ToString(myrow["urz"]);
                txtkrank.Text = Convert.ToString(myrow["krz"]);
                // The first ten characters of the date text are taken as the date part. label16
                // keeps this date text, which later handlers prepend to booking times.
                label16.Text = Convert.ToString(myrow["datum"]).Substring(0, 10);
                String dd = Convert.ToString(myrow["datum"]).Substring(0, 10);
                DateTime dd1 = Convert.ToDateTime(dd);
                label17.Text = String.Format("{0:dddd, d MMMM, yyyy}", dd1);
                tag.Columns["Faktor"].DefaultValue = "1";
                tag.Columns["statusId"].DefaultValue = 1;
                // Bearbeiteru is not part of the loaded table. It is added locally with the
                // current admin setting as default, so new rows carry the editor's name.
                DataColumn workCol = new DataColumn("Bearbeiteru");
                tag.Columns.Add(workCol);
                tag.Columns["Bearbeiteru"].DefaultValue = Properties.Settings.Default.admin;
                tag.ColumnChanged += new System.Data.DataColumnChangeEventHandler(einstellungen_ColumnChanged);
                dataGridViewtag.AutoGenerateColumns = false;
                dataGridViewtag.DataSource = tag;
                // Scans the bookings for one still open today: its end time is 00:00 and its bis
                // date equals today's date text. For such a row, the balance is recalculated.
                tagneu = true;
                foreach (DataRow r2 in tag.Rows)
                {

                    string t5 = "";
                    string datumn = "";
                    if (Convert.ToString(r2["bis"]) != "")
                        t5 = Convert.ToString(r2["bis"]).Substring(0, 10);
                    if (Convert.ToString(r2["bis"]) != "")
                        datumn = Convert.ToString(System.DateTime.Now).Substring(0, 10);
                    string t1 = Convert.ToString(r2["Zeitbis"]), t2 = Convert.ToString(r2["Zeitvon"]);
                    // t5 and datumn are both empty when bis is empty, so a row with no bis date
                    // and end time 00:00 also matches.
                    if (t1 == "00:00" && t5 == datumn)
                    {
                        DateTime von1 = Convert.ToDateTime(dd + " " + t2);
                        DateTime bis = System.DateTime.Now;
                        TimeSpan dauer = bis - von1;
                        decimal stunden = dauer.Hours;
                        decimal minuten = dauer.Minutes;
                        String ste = ((stunden + (minuten / 60))).ToString("0.00");
                        float m1 = 0;


                        if (sollstd.Text != "")
                        {
                            // The balance compares Rowmit's iststd with sollstd, both converted to
                            // minutes. With 500 against 480 minutes it shows "0:20". With 450
                            // against 480 it shows "- 0:30" on red. When they are equal it shows
                            // "- 00:00" with the normal colour.
                            int iststd1b = stringminuten(Convert.ToString(Rowmit["iststd"]));
                            int sollstde = stringminuten(sollstd.Text);
                            if (sollstd.Text != "" && iststd.Text != "")
                            {
                                if (iststd1b > sollstde)
                                    Guthaben.Text = minutenstring(iststd1b - sollstde);
                                else
                                    Guthaben.Text = "- " + minutenstring(sollstde - iststd1b);
                                if (iststd1b - sollstde < 0)
                                    Guthaben.BackColor = Color.Red;
                                else
                                    Guthaben.BackColor = SystemColors.Control;
                            }

                        }
                    }


                }


                // Resets the floor that updateb uses for start times to a value earlier than any
                // booking, so the first updated row of the day is never moved forward.
                letzt = System.Convert.ToDateTime("01.01.1900 00:00:01");
                anderung = false;
                TimeSpan ds = new TimeSpan(0, 0, 0, 0);
                TimeSpan ds2 = new TimeSpan(0, 0, 0);
                TimeSpan ds3 = new TimeSpan(0, 0, 0);

                // Loads the terminal records for this person on the day shown in label16 into the
                // lower grid.
                datent = TeldaTec.Logik.DBAccess.Terminal(System.Convert.ToDateTime(label16.Text), personid);
                dataGridView1.AutoGenerateColumns = false;
                dataGridView1.DataSource = datent;







            }
        }

        /// <summary>
        /// Deletes one booking by its id. An empty id does nothing. The shared connection is opened
        /// and closed around the single command.
        /// </summary>
        private void deleteb(string t6)
        {
            if (t6 != "")
            {


                String sql = " delete from buchungen  where id = @id";

                SqlCommand comm = new SqlCommand(sql, conn);
                comm.Parameters.AddWithValue("@id", t6);
                conn.Open();
                comm.ExecuteNonQuery();
                conn.    Close();

            }
        }

        /// <summary>
        /// Reopens a booking instead of deleting it. Von is set to the date part of field d, Bis is
        /// cleared, and StatusId becomes 10.
        /// </summary>
        private void deletebn(string d7, string t6)
        {
            if (t6 != "")
            {


                String sql = "update buchungen set von = @von ,  Bis = NULL,StatusId = 10 " + " where  id = @id";

                SqlCommand comm = new SqlCommand(sql, conn);
                comm.Parameters.AddWithValue("@von", d.ToString().Substring(0, 10));
                comm.Parameters.AddWithValue("@id", t6);
                conn.Open();
                comm.ExecuteNonQuery();
                conn.Close();

            }
        }


        /// <summary>
        /// Writes one booking's times, status, factor and pause. It is meant to be called row by
        /// row in time order, because each call raises letzt to the end it wrote.
        /// </summary>
        private void updateb(string t1, string t2, string t3, string t4, string t5, string t6)
        {
            if (t6 != "")
            {
                try
                {

                    // A start earlier than the previous end is moved to that end. With letzt at
                    // 10:00, a start of 09:30 becomes 10:00. Substring(11, 5) takes HH:mm from the
                    // full date-time text.
                    if (System.Convert.ToDateTime(t1) < letzt)
                        t1 = letzt.ToString().Substring(11, 5);
                    // An end earlier than the (possibly moved) start is set to the start, so no
                    // booking gets a negative length. An empty end "  :" is stored as 00:00.
                    if (t2 != "  :" && System.Convert.ToDateTime(t2) < System.Convert.ToDateTime(t1))
                        t2 = t1;
                    if (t2 == "  :")
                        t2 = "00:00";
                    String sql = "update buchungen set von = @von, bis = @bis,Statusid = @status, Faktor = @faktor, Pause = @pause where id = @id";
                    // letzt keeps the end time of this call; the next call compares its start
                    // against it.
                    letzt = Convert.ToDateTime(t2);
                    SqlCommand comm = new SqlCommand(sql, conn);
                    // Start and end are stored as the date text of d followed by the time.
                    comm.Parameters.AddWithValue("@von", d.ToString().Substring(0, 10) + " " + t1);
                    comm.Parameters.AddWithValue("@bis", d.ToString().Substring(0, 10) + " " + t2);
                    comm.Parameters.AddWithValue("@status", t3);
                    // The factor is sent with a dot as decimal separator, so "1,5" becomes "1.5".
                    comm.Parameters.AddWithValue("@faktor", t4.Replace(",", "."));
                    comm.Parameters.AddWithValue("@pause", t5);
                    comm.Parameters.AddWithValue("@id", t6);
                    conn.Open();

                    comm.ExecuteNonQuery();




                }
                finally
                {
                    // The connection is closed even if the update throws, and the exception still
                    // propagates to the caller.
                    conn.Close();
                }


            }
        }

        /// <summary>
        /// Any text change in this box marks the form data as changed through anderung.
        /// </summary>
        private void TextBox3_TextChanged(object sender, EventArgs e)
        {
            anderung = true;
        }


        /// <summary>
        /// Reloads the person's month and selects the row last entered again. zze is captured
        /// before Mitarbeiter runs, because the reload can change it.
        /// </summary>
        private void toolStripButton1_Click(object sender, EventArgs e)
        {
            int ind = zze1;
            int r = zze;
            erste = true;
            Mitarbeiter();
            gridDaten.ClearSelection();
            gridDaten.Rows[r].Selected = true;
            gridDaten.CurrentCell = gridDaten.Rows[r].Cells[2];
        }

        private void splitContainer1_Panel1_Paint(object sender, PaintEventArgs e)
        {

        }

        private void toolStripMenuItem2_Click(object sender, EventArgs e)
        {
            ColSettingsSave1();
        }

        private void toolStripMenuItem1_Click(object sender, EventArgs e)
        {
            ColSettingsSave2();
        }

        /// <summary>
        /// Fills the weekday and week columns and colours weekend and Monday rows. The values are
        /// read from the bound row.
        /// </summary>
        private void gridDaten_CellFormatting(object sender, DataGridViewCellFormattingEventArgs e)
        {
            string a = "";
            string k = "";
            // If the row has no readable bound data, the exception is swallowed and a and k stay
            // empty, so that row gets no text and no colour.
            try
            {
                a = ((DataRowView)gridDaten.Rows[e.RowIndex].DataBoundItem)["Wochentag"].ToString(); ;
                k = "KW" + ((DataRowView)gridDaten.Rows[e.RowIndex].DataBoundItem)["KW"].ToString(); ;
            }
            catch (Exception ex)
            {
            }
            if (gridDaten.Columns[e.ColumnIndex].Name == "Column1w")
                e.Value = a;
            // The calendar week appears only on Monday rows, so each week is labelled once.
            if (gridDaten.Columns[e.ColumnIndex].Name == "Column1kw" && a == "Mo")
                e.Value = k;
            // Monday rows are light grey, Sunday rows strong red and Saturday rows pale red; other
            // days keep the grid's style.
            switch (a)
            {
                case "Mo":
                    e.CellStyle.BackColor = System.Drawing.Color.LightGray;
                    break;
                case "So":
                    e.CellStyle.BackColor = Color.FromArgb(237, 111, 111);
                    break;
                case "Sa":
                    e.CellStyle.BackColor = Color.FromArgb(249, 204, 204);
                    break;
            }
        }
        private void Control_KeyUp(object sender, System.Windows.Forms.KeyEventArgs e)
        {
            // && binds tighter than ||, so this fires on F3 alone or on Ctrl+F.
            if (e.KeyCode == System.Windows.Forms.Keys.F3 || e.Control && e.KeyCode == System.Windows.Forms.Keys.F)
            {
                Suche();
            }
        }






        /// <summary>
        /// Shows a search message only when the current cell is in column 1; for any other column
        /// nothing visible happens.
        /// </summary>
        private void Suche()
        {
            float preis = 0;

            long faktor;
            float m1 = 0;
            float m = 0, sewe;
            if (dataGridViewtag.SelectedRows.Count == 1)
            {
               
            }
            if (dataGridViewtag.CurrentCell.ColumnIndex == 1)
            {
                MessageBox.Show("Suche Artikel....");
            }
        }



        /// <summary>
        /// Marking these characters as handled stops the grid's default key handling from receiving
        /// them. The range covers '0' to '9' and '`' to 'i'.
        /// </summary>
        private void dataGridViewtag_KeyPress(object sender, KeyPressEventArgs e)
        {
            if ((e.KeyChar >= '0' && e.KeyChar <= '9') || e.KeyChar >= '`' && !(e.KeyChar > 'i'))   // Nureingabe Ziffern
            {
                e.Handled = true;

            }

        }

        /// <summary>
        /// 48–57 are the top-row digit keys and 96–105 the numeric keypad digits; those key-downs
        /// are left unhandled so the grid processes them.
        /// </summary>
        private void dataGridViewtag_KeyDown(object sender, KeyEventArgs e)
        {
            int ru = 0;
            if ((e.KeyValue >= 48 && e.KeyValue <= 57) || (e.KeyValue >= 96 && !(e.KeyValue > 105)))   // Nureingabe Ziffern
            {
                e.Handled = false;

            }
            // Numeric-pad plus (107) reloads the day's bookings from the database, with the same
            // defaults, column and handler as on day selection. The grid then shows the fresh
            // table in place of the previous one.
            if (e.KeyValue == 107) //add +-key
                {
                tag = TeldaTec.Logik.DBAccess.Selecttag(tagid);
                tag.Columns["Faktor"].DefaultValue = "1";
                tag.Columns["statusId"].DefaultValue = 1;
                DataColumn workCol = new DataColumn("Bearbeiteru");
                tag.Columns.Add(workCol);
                tag.Columns["Bearbeiteru"].DefaultValue = Properties.Settings.Default.admin;
                tag.ColumnChanged += new System.Data.DataColumnChangeEventHandler(einstellungen_ColumnChanged);
                dataGridViewtag.AutoGenerateColumns = false;
                dataGridViewtag.DataSource = tag;
            }

            // F3 in column 5 stamps the current time (HH:mm) into Von, and in column 6 into bis.
            // EndEdit and EndCurrentEdit then push the value into the bound row, so the edit
            // counts as finished.
            if (e.KeyCode == Keys.F3)
            {

                        ru = dataGridViewtag.CurrentCell.RowIndex;
                        if (dataGridViewtag.CurrentCell.ColumnIndex == 5)
                            dataGridViewtag["Von", ru].Value = System.DateTime.Now.ToString().Substring(11, 5);
                        if (dataGridViewtag.CurrentCell.ColumnIndex == 6)
                            dataGridViewtag["bis", ru].Value = System.DateTime.Now.ToString().Substring(11, 5);

                        dataGridViewtag.EndEdit();
                        CurrencyManager currencyManager1 = (CurrencyManager)BindingContext[dataGridViewtag.DataSource];
                        currencyManager1.EndCurrentEdit();
                    }

        }

        private void dataGridViewtag_KeyUp(object sender, KeyEventArgs e)
        {
            if (e.KeyValue == 107) //add +-key
            {

            }

            if ((e.KeyValue >= 48 && e.KeyValue <= 57) || (e.KeyValue >= 96 && !(e.KeyValue > 105)))   // Nureingabe Ziffern
            {
                e.Handled = false;

            }

        }

        /// <summary>
        /// Every key press in the booking grid clears AllowDrop, so a later drop is refused until
        /// AllowDrop is set again.
        /// </summary>
        private void dataGridViewtag_PreviewKeyDown(object sender, PreviewKeyDownEventArgs e)
        {
            int ind=0;
            int sp = 0;
            if (dataGridViewtag.CurrentCell != null)
                 ind = dataGridViewtag.CurrentCell.RowIndex;
            if (dataGridViewtag.CurrentCell != null)
                sp = dataGridViewtag.CurrentCell.ColumnIndex;
            if (e.KeyCode==Keys.Add)
            {

            }


            dataGridViewtag.AllowDrop = false;
        }

        /// <summary>
        /// Before validating, the day row being edited (zze) is saved to zz.
        /// gridDaten_CurrentCellChanged writes the recalculated totals to that row.
        /// </summary>
        private void dataGridViewtag_CellEndEdit(object sender, DataGridViewCellEventArgs e)
        {
            zz1 = zze1;
            zz = zze;

            DateTime fDate;

            System.Globalization.CultureInfo enUS = System.Globalization.CultureInfo.InvariantCulture;
            try
            {
                // The time is parsed together with the day's date from label16 in the current
                // culture. A time such as 25:70 fails, shows a message and resets the cell to
                // 00:00.
                string x = this.label16.Text + " " + dataGridViewtag["Von", e.RowIndex].Value;
                 fDate = DateTime.Parse(x);
            }
            catch (FormatException)
            {
                MessageBox.Show("Fehlerhafte Zeit");
                dataGridViewtag["Von", e.RowIndex].Value = "00:00";

            }
            try
            {
                fDate = DateTime.Parse(this.label16.Text + " " + dataGridViewtag["bis", e.RowIndex].Value);
            }
            catch (FormatException)
            {
                MessageBox.Show("Fehlerhafte Zeit");
                dataGridViewtag["bis", e.RowIndex].Value = "00:00";

            }
        }

        /// <summary>
        /// Fills in start and end times for a booking whose kind is marked SetStunden in the status
        /// table. The times come from the working hours returned for the day.
        /// </summary>
        private void calcField(string field, int rowIndex)
        {

            String b1 = "";
            if (!(dataGridViewtag["colBezeichnung", rowIndex].Value == DBNull.Value))
                b1 = Convert.ToString(dataGridViewtag["colBezeichnung", rowIndex].Value);
            DateTime ua;
            string beginn = "";
            string ende = "";
            foreach (DataRow r1 in status.Rows)
            {
                // The kind cell holds a status Id, which is compared as text with each status
                // row's Id.
                if (r1["Id"].ToString() == b1 && Convert.ToBoolean(r1["SetStunden"]))
                {
                    urlaubsuchen = TeldaTec.Logik.DBAccess.Selectursuch(tagid);
                    foreach (DataRow r2 in urlaubsuchen.Rows)
                    {
                        beginn = r2["arbeitsbeginn"].ToString();
                        ende = r2["arbeitsende"].ToString();
                        // A working begin or end of 00:00:00 counts as unset, so d1 or d2 from the
                        // same row is used instead.
                        if (r2["arbeitsbeginn"].ToString() == "00:00:00")
                            beginn = r2["d1"].ToString();
                        if (r2["arbeitsende"].ToString() == "00:00:00")
                            ende = r2["d2"].ToString();
                        // Times are filled only into empty cells or cells showing 00:00, so times
                        // typed by the user stay.
                        if (dataGridViewtag["Von", rowIndex].Value == DBNull.Value)
                        {
                            dataGridViewtag["Von", rowIndex].Value = beginn;
                            dataGridViewtag["bis", rowIndex].Value = ende;
                        }
                        if (dataGridViewtag["Von", rowIndex].Value.ToString() == "00:00")
                            dataGridViewtag["Von", rowIndex].Value = beginn;
                        if (dataGridViewtag["bis", rowIndex].Value == DBNull.Value)
                            dataGridViewtag["bis", rowIndex].Value = ende;
                        if (dataGridViewtag["bis", rowIndex].Value.ToString() == "00:00")
                            dataGridViewtag["bis", rowIndex].Value = ende;
                    }
                    // tagi and colli are the booking id and column recorded by the last
                    // right-click in dataGridViewtag_CellMouseDown.
                    long pruefung = TeldaTec.Logik.DBAccess.timeprüf(tagi, colli, 2);
                }
            }




 
        string von="";
            if (!(dataGridViewtag["Von", rowIndex].Value == DBNull.Value))
                von = Convert.ToString(dataGridViewtag["Von", rowIndex].Value);
            string bis = "";
            if (!(dataGridViewtag["bis", rowIndex].Value == DBNull.Value))
                bis = Convert.ToString(dataGridViewtag["bis", rowIndex].Value);

            // Any Von or bis cell still empty is set to 00:00. This matches the marker that the
            // cell formatting paints red.
            if (von == "")
                dataGridViewtag["Von", rowIndex].Value = "00:00";
            if (bis == "")
                dataGridViewtag["bis", rowIndex].Value = "00:00";
            if (von == "")
                von = "00:00";
            if (bis == "")
                bis = "00:00";
        }

        /// <summary>
        /// Steps back one month. From the first month it selects the previous year entry and the
        /// twelfth month; the combo boxes' own change handlers also fire.
        /// </summary>
        private void button1_Click(object sender, EventArgs e)
        {
            personidd = personid;
            if (cbmmonat.SelectedIndex==0)
            {
                cbmJahr.SelectedIndex = cbmJahr.SelectedIndex - 1; 
                cbmmonat.SelectedIndex = 11;
            }
            else
                cbmmonat.SelectedIndex = cbmmonat.SelectedIndex - 1;
            erste = true;
           Mitarbeiter();
        }

        /// <summary>
        /// Steps forward one month. From the twelfth month it moves to the first month and advances
        /// the year only if a later year entry exists. At the last year entry the year stays
        /// unchanged.
        /// </summary>
        private void button2_Click(object sender, EventArgs e)
        {
            personidd = personid;
            if (cbmmonat.SelectedIndex == 11)
            {
                if (cbmJahr.Items.Count-1 > cbmJahr.SelectedIndex )
                cbmJahr.SelectedIndex = cbmJahr.SelectedIndex + 1;
                cbmmonat.SelectedIndex = 0;
            }
            else
                cbmmonat.SelectedIndex = cbmmonat.SelectedIndex + 1;
            erste = true;
           Mitarbeiter();
        }


        /// <summary>
        /// Sets dirty, which makes the next current-cell change in gridDaten save the day's
        /// bookings.
        /// </summary>
        private void SetDirty()
        {
            // Set the editing flag to true if not already set.
            if (!dirty)
            {
                dirty = true;

            }
        }
        // Event handler for the CurrentCellChanged event.
        private void gridDaten_CurrentCellChanged(object sender, EventArgs e)
        {

            // Commits the pending cell edit and the bound row first, so the last typed value is
            // part of the table that gets saved.
            if (dirty)
            {
                dataGridViewtag.EndEdit();
                CurrencyManager currencyManager1 = (CurrencyManager)BindingContext[dataGridViewtag.DataSource];
                currencyManager1.EndCurrentEdit();


                foreach (DataRow pr in tag.Rows)
                {
                    // Only added and modified rows are completed; unchanged and deleted rows are
                    // saved as they are.
                    if (!(pr.RowState == DataRowState.Deleted || pr.RowState == DataRowState.Unchanged))
                            {

                            pr["BuchungId"] = tagid;
                        pr["Bearbeiteru"] = Properties.Settings.Default.admin;
                        // Empty times become 00:00, and every time is prefixed with the day's date
                        // text. "08:00" becomes the label16 date followed by 08:00, ready for the
                        // database.
                        if (pr["Zeitvon"].ToString() == "")
                            pr["Zeitvon"] = "00:00";
                        if (pr["Zeitbis"].ToString() == "")
                            pr["Zeitbis"] = "00:00";
                        if (pr["Zeitvon"] != "")
                            pr["Zeitvon"] = label16.Text + " " + pr["Zeitvon"];
                        if (pr["Zeitbis"] != "")
                            pr["Zeitbis"] = label16.Text + " " + pr["Zeitbis"];
                    }
                }
                // Writes the changed rows to Buchungendetails. The totals for the day are then
                // read back with Selecttagpruf and copied into day row zz and the summary fields.
                TeldaTec.Logik.DBAccess.ZeitDetailsUpdateTable(tag,"Buchungendetails",0);
                pruf = TeldaTec.Logik.DBAccess.Selecttagpruf(tagid);
                foreach (DataRow r in pruf.Rows)
                {
                    gridDaten.Rows[zz].Cells["Column1"].Value = r["pause"];
                    gridDaten.Rows[zz].Cells["Column3"].Value = r["krank"];
                    gridDaten.Rows[zz].Cells["Urlaub"].Value = r["urlaub"];
                    gridDaten.Rows[zz].Cells["Column8"].Value = r["buchung"];
                    gridDaten.Rows[zz].Cells["Column1Std"].Value = r["ist"];
                    gridDaten.Rows[zz].Cells["Column2"].Value = r["Fehler"];
                    iststd.Text = Convert.ToString(r["ArbeitszeitMitFakt"]);
                    txturlaub.Text = Convert.ToString(r["urlaubstage"]);
                    txtkrank.Text = Convert.ToString(r["krankstage"]);
                    long n = 1;
                    try
                    {
                        long.TryParse(Convert.ToString(r["anwesend"]), out n);
                    }
                    catch (Exception ex)
                    {

                    }

                }

                // Recalculates the balance the same way as on day selection, now that the saved
                // bookings may have changed the totals.
                if (sollstd.Text != "")
                {

                    int iststd1b = stringminuten(Convert.ToString(Rowmit["iststd"]));
                    int sollstde = stringminuten(sollstd.Text);
                    if (sollstd.Text != "" && iststd.Text != "")
                    {
                        if (iststd1b > sollstde)
                            Guthaben.Text = minutenstring(iststd1b - sollstde);
                        else
                            Guthaben.Text = "- " + minutenstring(sollstde - iststd1b);
                        if (iststd1b - sollstde < 0)
                            Guthaben.BackColor = Color.Red;
                        else
                            Guthaben.BackColor = SystemColors.Control;
                    }
                }

                // Clearing dirty means later cell changes do not save again until another edit
                // begins.
                dirty = false;
            }



            // zz and zz1 move to the row now entered, so the next save writes its totals to that
            // row.
            zz = zze;
            zz1 = zze1;
        }
        /// <summary>
        /// Adds a booking day for the person on a date picked in a dialog, then reloads the month.
        /// The timer is paused while the dialog is open.
        /// </summary>
        private void button3_Click(object sender, EventArgs e)
        {
            timer1.Enabled = false;
            DateTimeForm a = new DateTimeForm();
            string c = "";
            if (a.ShowDialog() == DialogResult.OK)
            {

                // Only the first ten characters, the date part of the picked value, are passed to
                // Buchungstageinfügen.
                c = System.Convert.ToString(a.d).Substring(0, 10 );
             
                if (!TeldaTec.Logik.DBAccess.zeitsql("Buchungstageinfügen " + personid + ",'"+ c + "'"))
                    MessageBox.Show("Speichern fehlgeschlagen ");
               Monat();

            }
            timer1.Enabled = true;
        }

        /// <summary>
        /// Keeps the index of the last day row entered; other handlers use it to find the row to
        /// update or select again.
        /// </summary>
        private void gridDaten_RowEnter(object sender, DataGridViewCellEventArgs e)
        {
            zze = e.RowIndex;
        }

        /// <summary>
        /// If the day has no booking yet, a day booking is created for the current date before the
        /// first edit.
        /// </summary>
        private void dataGridViewtag_CellBeginEdit(object sender, DataGridViewCellCancelEventArgs e)
        {
            if (buch.Rows.Count == 0)
            {
                tagid = TeldaTec.Logik.DBAccess.buchungnurtag(personid, System.DateTime.Now);
                // The month is read again and shows the new day (when it is the month shown); the edit goes on
                // in that day's booking line, which gets the key typed.
                Monat();
                e.Cancel = true;
                if (dataGridViewtag.DataSource == null) return;
                dataGridViewtag.CurrentCell = dataGridViewtag[e.ColumnIndex, dataGridViewtag.NewRowIndex];
                dataGridViewtag.BeginEdit(true);
                return;
            }
            // Any real edit start marks the day as needing a save.
            dirty = true;
            String d1;
            int cl = e.ColumnIndex;
            // Starting an edit in column 7 sets the kind cell of that row to 3.
            if (cl == 7)
            {
                dataGridViewtag["colBezeichnung", e.RowIndex].Value = 3;
            }
        }

        /// <summary>
        /// A Von or bis value of 00:00 means no time is set and is painted red.
        /// </summary>
        private void dataGridViewtag_CellFormatting(object sender, DataGridViewCellFormattingEventArgs e)
        {

            if (dataGridViewtag.Columns[e.ColumnIndex].Name == "Von")
            {
                if (e.Value != null)
                {
                    if (e.Value.ToString() == "00:00")
                        e.CellStyle.BackColor = System.Drawing.Color.Red;
                }
            }

            if (dataGridViewtag.Columns[e.ColumnIndex].Name == "bis")
            {
                if (e.Value != null)
                {
                    if (e.Value.ToString() == "00:00")
                        e.CellStyle.BackColor = System.Drawing.Color.Red;
                }
            }

            // Mono's combo box cell shows the kind's number; its name is given here.
            if (dataGridViewtag.Columns[e.ColumnIndex] == colBezeichnung && e.Value != null && e.Value != DBNull.Value)
            {
                DataRow[] art = status.Select("Id = " + Convert.ToInt64(e.Value));
                if (art.Length > 0)
                {
                    e.Value = art[0]["Bezeichnung"];
                    e.FormattingApplied = true;
                }
            }
        }

        private void dataGridViewtag_Enter(object sender, EventArgs e)
        {
            timestopp = false;
        }

        /// <summary>
        /// A right-click on a cell selects only that booking row, clears the day grid's selection
        /// and opens the cListe context menu at the pointer.
        /// </summary>
        private void dataGridViewtag_MouseClick(object sender, MouseEventArgs e)
        {

            DataGridView.HitTestInfo m;
            m = dataGridViewtag.HitTest(e.X, e.Y);
            if (e.Button == MouseButtons.Right )
            {
                m = dataGridViewtag.HitTest(e.X, e.Y);
                if (m.Type ==  DataGridViewHitTestType.Cell)
                if (m.Type ==  DataGridViewHitTestType.Cell)

                {
                    if (!dataGridViewtag.Rows[m.RowIndex].Selected)
                        if (!dataGridViewtag.Rows[m.RowIndex].Selected)
                    {
                            gridDaten.ClearSelection();
                            dataGridViewtag.ClearSelection();
                            dataGridViewtag.Rows[m.RowIndex].Selected = true;
                            dataGridViewtag.Rows[m.RowIndex].Selected = true;
                        }
                }
                DataGridView.HitTestInfo hitTest = dataGridViewtag.HitTest(e.X, e.Y);
                if (hitTest.Type == DataGridViewHitTestType.Cell)
                {
                    int rowIndex = dataGridViewtag.HitTest(e.X, e.Y).RowIndex;
                     int columnIndex =dataGridViewtag.HitTest(e.X, e.Y).ColumnIndex;

                    cListe.Show((Control)dataGridViewtag, e.Location);

                }
            }
            // Rowin stores the row under the pointer on every click; it is -1 when the click is
            // outside the rows.
            Rowin = dataGridViewtag.HitTest(e.X, e.Y).RowIndex;
        }

        private void dataGridViewtag_Leave(object sender, EventArgs e)
        {
            
        }

        /// <summary>
        /// A right-press records the row and column; for columns 4–6 it also records the booking id
        /// from cell 0 in tagi, which calcField uses.
        /// </summary>
        private void dataGridViewtag_CellMouseDown(object sender, DataGridViewCellMouseEventArgs e)
        {

            Int64 tagid = 0;
            if (e.Button == MouseButtons.Right)
            {
                rolli = e.RowIndex;
                colli = e.ColumnIndex;


                if (colli > 3 && colli < 7)
                {

                    tagi = Convert.ToInt64(dataGridViewtag.Rows[e.RowIndex].Cells[0].Value);
                }
            }
            else
            {
                // A left-press in column 1 also selects the cell in column 4 of the same row.
                if (e.ColumnIndex==1)
                    dataGridViewtag.Rows[e.RowIndex].Cells[4].Selected = true;
                // A left-press on a filled cell in columns 4–6 starts a drag of its text.
                // DoDragDrop does not return until the drag ends. Mono's new line holds DBNull, not null.
                if (e.RowIndex > -1 && e.ColumnIndex < 7 && e.ColumnIndex > 3 && Convert.ToString(dataGridViewtag.Rows[e.RowIndex].Cells[e.ColumnIndex].Value) != "")
                {
                    dataGridViewtag.DoDragDrop(dataGridViewtag.Rows[e.RowIndex].Cells[e.ColumnIndex].Value.ToString(), DragDropEffects.Move);
                }
            }
        }

        /// <summary>
        /// Only text data is accepted, and as a move; anything else shows the no-drop cursor.
        /// </summary>
        private void dataGridViewtag_DragEnter(object sender, DragEventArgs e)
        {
            if (e.Data.GetDataPresent(typeof(System.String)))
            {
                e.Effect = DragDropEffects.Move;
            }
            else
                e.Effect = DragDropEffects.None;
        }

        /// <summary>
        /// Writes the dragged text into the cell under the drop point, only while AllowDrop is set.
        /// The screen coordinates from the event are converted to grid coordinates first.
        /// </summary>
        private void dataGridViewtag_DragDrop(object sender, DragEventArgs e)
        {

            if (dataGridViewtag.AllowDrop)
            {

                if (e.Data.GetDataPresent(typeof(System.String)))
                {
                    System.Drawing.Point clientPoint = dataGridViewtag.PointToClient(new Point(e.X, e.Y));
                    int row_index = this.dataGridViewtag.HitTest(clientPoint.X, clientPoint.Y).RowIndex;
                    int rowCount = tag.Rows.Count;

                    dataGridViewtag.Rows[dataGridViewtag.HitTest(clientPoint.X, clientPoint.Y).RowIndex].Cells[dataGridViewtag.HitTest(clientPoint.X, clientPoint.Y).ColumnIndex].Value = (String)e.Data.GetData(typeof(System.String));


                }
                // AllowDrop is cleared after the drop, so each enabling allows a single drop.
                dataGridViewtag.AllowDrop = false;
            }
        }

        private void dataGridViewtag_CurrentCellDirtyStateChanged(object sender, EventArgs e)
        {

        }

    }

}
