/*
 * Lets the user edit one day's time bookings in dataGridViewtag, which is bound to the DataTable
 * tag, and keeps the month grid gridDaten and the total boxes in step with the database. When an
 * edited cell is committed, both times are parsed against the day text in label16. The day's rows
 * are then checked for order, saved through DBAccess.ZeitDetailsUpdateTable, cut back to HH:mm,
 * and the day's totals from Selecttagpruf are written back to gridDaten. The menu handlers call
 * DBAccess routines and then reload tag in the same way. They depend on rolli, colli and tagi from
 * dataGridViewtag_CellStateChanged and on Rowin from gridDaten_MouseClick, so those handlers must
 * have run first. The remaining handlers step through the employee list in bsmit, open dialogs and
 * reload the month, with timer1 turned off while they run.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using TeldaTec.Logik;

namespace TeldaTec.Win
{
    public partial class Timeliste_2 : WeifenLuo.WinFormsUI.Docking.DockContent
    {


        /// <summary>
        /// Runs each time a cell value is committed. It parses the row's Von and bis first, then,
        /// when dirty is set, checks the order of all rows, saves, refreshes the totals and queues
        /// a reload of the day. When a time is rejected, the save path is skipped for that change
        /// and only calcField runs.
        /// </summary>
        private void dataGridViewtag_CellValueChanged(object sender, DataGridViewCellEventArgs e)
        {
            
            // The local a is a flag. It stays 2 when both times parse and becomes 21 when either
            // is rejected; 21 both re-hooks the handler and skips the save block.
            int a = 2;
            DateTime dateTimeOrig, dateTimeKorr ;
            // Row index -1 is the header. For it nothing is parsed and a stays 2, so the save
            // block below still runs when dirty is set.
            if (e.RowIndex >-1)
            {
                    try
                    {
                    
                    // The day text and the cell value are joined with a space, so a cell holding
                    // 07:30 parses as that time on the shown day. DateTime.Parse reads the string
                    // in the current culture.
                    dateTimeOrig = DateTime.Parse(label16.Text + " " +(dataGridViewtag["Von",e.RowIndex].Value));
                        
                    }catch(Exception ex)
                    {
                        MessageBox.Show("Fehlerhafte Zeit");

                    // A time that cannot be read is reset to "00:00" and focus moves back to the
                    // column of the bad value, so it can be entered again; the reset does not
                    // raise this handler again.
                    dataGridViewtag.CellValueChanged -= dataGridViewtag_CellValueChanged;
                    dataGridViewtag["Von", e.RowIndex].Value = "00:00";
                    dataGridViewtag.CurrentCell = dataGridViewtag.Rows[e.RowIndex].Cells[5];
                    a = 21;
                }
                try
                {
                    // Same check for the end time. The existing comment on the Von branch applies
                    // here too, with the current cell put back on the bis column instead.
                    dateTimeKorr = DateTime.Parse(label16.Text + " "+ (dataGridViewtag["bis", e.RowIndex].Value));
                }  
                    catch(Exception ex)
                    {
                        MessageBox.Show("Fehlerhafte Zeit");

                    // If both times fail, this second removal finds no subscription and does
                    // nothing, so the single re-add below still leaves exactly one subscription.
                    dataGridViewtag.CellValueChanged -= dataGridViewtag_CellValueChanged;
                    dataGridViewtag["bis", e.RowIndex].Value = "00:00";
                    dataGridViewtag.CurrentCell = dataGridViewtag.Rows[e.RowIndex].Cells[6];
                    a = 21;
                }
                // The handler is re-hooked only after both resets, so neither write of 00:00
                // re-entered it.
                if (a == 21) dataGridViewtag.CellValueChanged += dataGridViewtag_CellValueChanged;

                // calcField receives the edited column's name and row. It runs whether or not a
                // time was rejected.
                calcField(dataGridViewtag.Columns[e.ColumnIndex].Name, e.RowIndex);
            }

            // The save path needs both times parsed (or the header row) and, inside, dirty set.
            // dirty is cleared at the end of the block.
            if (a != 21)
            {

                string o, p;
                int zeit;
                DateTime Zeitvon, Zeitbis, str2;
                o = "";
                p = "";
                zeit = 0;
                // The variable date holds the previous row's bis while the rows are scanned. Its
                // fixed starting value marks "no previous row", and the check below compares
                // against its string form.
                DateTime date = Convert.ToDateTime("01.01.1900");

                if (dirty == true)
                {
                    // zz is set from zze before it indexes the gridDaten row that receives the
                    // day's totals below.
                    zz = zze;
                    
                    // Ending the edit through the CurrencyManager pushes the pending grid value
                    // into its DataRow, so the scan and the save below see the new time.
                    CurrencyManager cm = (CurrencyManager)this.BindingContext[dataGridViewtag.DataSource];
                    cm.EndCurrentEdit();
                    // Mono's grid is still in edit mode while it raises CellValueChanged for the value
                    // being committed, and ending the edit again there would raise it again.
                    if (!dataGridViewtag.IsCurrentCellInEditMode) dataGridViewtag.EndEdit();
                    // Scans the rows in table order. A row's von must not lie before the previous
                    // row's bis, and a bis other than midnight must not lie before its own von.
                    // Example: 08:00–12:00 followed by 11:30–15:00 fails, because 11:30 is before
                    // 12:00. The colour is set on the edited cell whichever row is being checked,
                    // so the last comparison made decides it.
                    foreach (DataRow row1 in tag.Rows)
                    {
                        // Deleted rows are skipped, since reading their current values throws
                        // DeletedRowInaccessibleException.
                        if (row1.RowState == DataRowState.Deleted) continue;
                        o = Convert.ToString(row1["Zeitvon"]);
                        p = Convert.ToString(row1["Zeitbis"]);
                        Zeitvon = Convert.ToDateTime(label16.Text + " " + row1["Zeitvon"]);
                        Zeitbis = Convert.ToDateTime(label16.Text + " " + row1["Zeitbis"]);
                        // The first row has no predecessor, so its von is not compared while date
                        // still holds its starting value.
                        if (Convert.ToString(date) != "01.01.1900 00:00:00")
                        {
                            if (Zeitvon < date)
                            {
                                zeit = 1;

                                dataGridViewtag.Rows[e.RowIndex].Cells[e.ColumnIndex].Style.BackColor = Color.Red;
                            }
                            else
                                dataGridViewtag.Rows[e.RowIndex].Cells[e.ColumnIndex].Style.BackColor = SystemColors.Window;

                        }
                        // Characters 11 to 18 of the date-time string are the time part. A bis at
                        // 00:00:00 is treated as open and is not compared with its von.
                        if (Convert.ToString(Zeitbis).Substring(11, 8) != "00:00:00")
                        {
                            if (Zeitbis < Zeitvon)
                            {
                                zeit = 1;

                                dataGridViewtag.Rows[e.RowIndex].Cells[e.ColumnIndex].Style.BackColor = Color.Red;
                            }
                            else
                                dataGridViewtag.Rows[e.RowIndex].Cells[e.ColumnIndex].Style.BackColor = SystemColors.Window;
                        }
                        // This row's bis becomes the reference for the next row's von.
                        date = Zeitbis;

                    }
                    // Before the save, each added or modified row gets the day's booking id tagid
                    // and the user name from the settings. Empty times become 00:00, and both
                    // times get the day text in front, so the database receives full date-times.
                    // Unchanged rows keep their short HH:mm values.
                    foreach (DataRow row1 in tag.Rows)
                    {
                        if (row1.RowState != DataRowState.Deleted)
                        {
                            if (row1.RowState != DataRowState.Unchanged)
                            {
                                row1["BuchungId"] = tagid;
                                row1["Bearbeiteru"] = TeldaTec.Win.Properties.Settings.Default.admin;
                                if (row1["Zeitvon"].ToString() == "") row1["Zeitvon"] = "00:00";
                                if (row1["Zeitbis"].ToString() == "") row1["Zeitbis"] = "00:00";
                                if (row1["Zeitvon"] != "") row1["Zeitvon"] = label16.Text + " " + row1["Zeitvon"];
                                if (row1["Zeitbis"] != "") row1["Zeitbis"] = label16.Text + " " + row1["Zeitbis"];

                            }
                        }
                    }
                    // Writes the pending inserts, updates and deletes of tag to Buchungendetails.
                    DBAccess.ZeitDetailsUpdateTable(tag, "Buchungendetails", 0);
                    // After the save, any time longer than 15 characters is cut back to five
                    // characters from position 11. Example: "dd.MM.yyyy 07:30:00" becomes "07:30",
                    // which restores the HH:mm form the grid shows.
                    foreach (DataRow row1 in tag.Rows)
                    {
                        if (row1["Zeitvon"].ToString().Length > 15)
                            if (row1["Zeitvon"] != "")
                                row1["Zeitvon"] = row1["Zeitvon"].ToString().Substring(11, 5);
                        if (row1["Zeitbis"].ToString().Length > 15)
                            if (row1["Zeitbis"] != "")
                                row1["Zeitbis"] = row1["Zeitbis"].ToString().Substring(11, 5);

                    }
                    // Each row returned by Selecttagpruf overwrites the same gridDaten row and the
                    // three text boxes, so with several rows the last one wins.
                    pruf = DBAccess.Selecttagpruf(tagid);
                    foreach (DataRow row2 in pruf.Rows)
                    {
                        gridDaten.Rows[zz].Cells["Column1"].Value = row2["pause"];
                        gridDaten.Rows[zz].Cells["Column3"].Value = row2["krank"];
                        gridDaten.Rows[zz].Cells["Urlaub"].Value = row2["urlaub"];
                        gridDaten.Rows[zz].Cells["Column8"].Value = row2["buchung"];
                        gridDaten.Rows[zz].Cells["Column1Std"].Value = row2["ist"];
                        gridDaten.Rows[zz].Cells["Column2"].Value = row2["Fehler"];
                        iststd.Text = Convert.ToString(row2["ArbeitszeitMitFakt"]);
                        txturlaub.Text = Convert.ToString(row2["urlaubstage"]);
                        txtkrank.Text = Convert.ToString(row2["krankstage"]);
                    }
                    // The balance compares h, the month's ist from Rowmit, with h1, the soll from
                    // sollstd, both converted to minutes by stringminuten. Example: h = 9630 and
                    // h1 = 10080 give "- " plus minutenstring(450) on red. If h equals h1, the
                    // text is "- " plus minutenstring(0), but the background stays Control because
                    // 0 is not below 0.
                    int h, h1;
                    if (sollstd.Text != "")
                    {
                        h = stringminuten(Convert.ToString(Rowmit["iststd"]));
                        h1 = stringminuten(sollstd.Text);
                        if (sollstd.Text != "" && iststd.Text != "")
                        {
                            if (h > h1)
                                Guthaben.Text = minutenstring(h - h1);
                            else
                                Guthaben.Text = "- " + minutenstring(h1 - h);
                            if ((h - h1) < 0)
                                Guthaben.BackColor = System.Drawing.Color.Red;
                            else
                                Guthaben.BackColor = System.Drawing.SystemColors.Control;
                        }
                    }
                    foreach (DataRow row in tag.Rows)
                    {
                        string datum;
                        if (Convert.ToString(row["bis"]) == "")
                            datum = label16.Text;
                        else
                            datum = Convert.ToString(row["bis"]).Substring(0, 10);
                        string datumakt = Convert.ToString(DateTime.Now).Substring(0, 10);
                        string zeit2 = Convert.ToString(row["Zeitbis"]);
                        string zeit1 = Convert.ToString(row["Zeitvon"]);
                        if (zeit2 == "00:00" && datum == datumakt)
                        {
                            var akttime = Convert.ToDateTime(datum + " " + zeit1);
                            DateTime now = (DateTime.Now);
                            TimeSpan span = now - akttime;
                            decimal Stunde = span.Hours;
                            decimal minuten = span.Minutes;
                        }
                    }
                    // dirty is cleared now, before the queued reload runs, so the next committed
                    // edit is the one that saves again.
                    dirty = false;
                    // The day is bound again once the grid has moved on to the next cell, not while it
                    // commits the edit: Mono's grid would move into the rows of the replaced table.
                    BeginInvoke((MethodInvoker)delegate
                    {
                    // Column and row are read when the queued delegate runs, after the grid has
                    // moved to its next cell. They are used to put the current cell back after
                    // rebinding.
                    int spalte = dataGridViewtag.CurrentCell.ColumnIndex;
                    int zeile = dataGridViewtag.CurrentCell.RowIndex;
                    // Loads the day again and gives the new table the defaults and the Bearbeiteru
                    // column. The same setup appears in zeileEinfügen, zeitLöschen and settime.
                    tag = DBAccess.Selecttag(tagid);
                    tag.Columns["Faktor"].DefaultValue = "1";
                    tag.Columns["statusId"].DefaultValue = 1;
                    DataColumn dc = new DataColumn("Bearbeiteru");
                    tag.Columns.Add(dc);
                    tag.Columns["Bearbeiteru"].DefaultValue = TeldaTec.Win.Properties.Settings.Default.admin;
                    // The ColumnChanged handler is attached to each newly loaded table, because
                    // the replaced table's subscription does not carry over.
                    tag.ColumnChanged += new DataColumnChangeEventHandler(einstellungen_ColumnChanged);

                    dataGridViewtag.AutoGenerateColumns = false;
                    // Mono's grid raises CellValueChanged while it binds the reloaded day; this handler is not meant for that.
                    dataGridViewtag.CellValueChanged -= dataGridViewtag_CellValueChanged;
                    dataGridViewtag.DataSource = tag;
                    dataGridViewtag.CellValueChanged += dataGridViewtag_CellValueChanged;

                    zeit = 0;
                    // Lines Mono's grid made of its new line (Enter in bis moves there) are not in the reloaded day; then the new line is current.
                    dataGridViewtag.CurrentCell = dataGridViewtag.Rows[Math.Min(zeile, dataGridViewtag.Rows.Count - 1)].Cells[spalte];
                    });


                }
            }
        }
        /// <summary>
        /// Stores the row just entered in dataGridViewmit in zze1.
        /// </summary>
        private void dataGridViewmit_RowEnter(object sender, DataGridViewCellEventArgs e)
        {
            zze1 = e.RowIndex;

        }


        /// <summary>
        /// Opens the Time dialog for the date range of the rows selected in gridDaten, or for the
        /// current moment when none are selected. On OK it reloads the employee list and the month.
        /// </summary>
        private void button4_Click(object sender, EventArgs e)
        {
            
            // timer1 stays off while the dialog is open and is switched back on at the end,
            // whatever the dialog returns.
            timer1.Enabled = false;
            int z1, z2;
            z1 = zze1;
            z2 = zze;
            // Without a selection, this current date-time text serves as both ends of the range.
            String monat = DateTime.Now.ToString();
            if (gridDaten.SelectedRows.Count > 0)
            {


                List<String> lines = new List<string>();
                foreach (DataGridViewRow row in gridDaten.SelectedRows)
                {

                    lines.Add(Convert.ToString(row.Cells["Column1da"].Value));
                }

                // The Column1da texts are sorted as strings, and the first and last entries become
                // the range. With one selected row, both ends are the same.
                lines.Sort();
                string erstesDatum = lines[0];
                string letztesDatum = lines[lines.Count - 1];
                timer1.Enabled = false;
                Time tim = new Time(personid, status, Mitarbeit, erstesDatum, letztesDatum);
                tim.Height = 230;
                tim.Width = 350;
                if (tim.ShowDialog() == DialogResult.OK)
                {

                    // erste is set to true before each call pair; Mitarbeiter and Monat run twice
                    // in a row.
                    erste = true;
                    Mitarbeiter();
                    Monat();
                    timer1.Enabled = false;
                    erste = true;
                    Mitarbeiter();
                    Monat();

                }
            }
            else
            {
                Time tim = new Time(personid, status, Mitarbeit, monat, monat);
                tim.Height = 230;
                tim.Width = 350;
                if (tim.ShowDialog() == DialogResult.OK)
                {

                    erste = true;
                    Mitarbeiter();
                    Monat();
                    timer1.Enabled = false;
                    erste = true;
                    Mitarbeiter();
                    Monat();

                }

            }
            timer1.Enabled = true;
        }

       
        /// <summary>
        /// erste is cleared before closing. dataGridViewtag_RowsRemoved saves only while erste is
        /// false.
        /// </summary>
        private void tMainClose_Click(object sender, EventArgs e)
        {
 
            erste = false;
            Close();
        }

        /// <summary>
        /// F9 calls druck. Any key down also turns timer1 off, and this handler does not turn it
        /// back on.
        /// </summary>
        private void Timeliste_KeyDown(object sender, KeyEventArgs e)
        {
            
            if (e.KeyCode == Keys.F9)
            {
                druck();

            }

            timer1.Enabled = false;
        }
        private void Timeliste_KeyUp(object sender, KeyEventArgs e)
        {
        }

        /// <summary>
        /// When rows leave the day grid while zz is not 0 and erste is false, the table is saved
        /// and the totals and balance are refreshed as in the value-change path, then dirty is
        /// cleared.
        /// </summary>
        private void dataGridViewtag_RowsRemoved(object sender, DataGridViewRowsRemovedEventArgs e)
        {
            bool a;
            a = ers;
            if (zz != 0)
            {
                if (erste == false)
                {

                    DBAccess.ZeitDetailsUpdateTable(tag, "Buchungendetails", 0);
                    pruf = DBAccess.Selecttagpruf(tagid);
                    foreach (DataRow row2 in pruf.Rows)
                    {
                        gridDaten.Rows[zz].Cells["Column1"].Value = row2["pause"];
                        gridDaten.Rows[zz].Cells["Column3"].Value = row2["krank"];
                        gridDaten.Rows[zz].Cells["Urlaub"].Value = row2["urlaub"];
                        gridDaten.Rows[zz].Cells["Column8"].Value = row2["buchung"];
                        gridDaten.Rows[zz].Cells["Column1Std"].Value = row2["ist"];
                        gridDaten.Rows[zz].Cells["Column2"].Value = row2["Fehler"];
                        iststd.Text = Convert.ToString(row2["ArbeitszeitMitFakt"]);
                        txturlaub.Text = Convert.ToString(row2["urlaubstage"]);
                        txtkrank.Text = Convert.ToString(row2["krankstage"]);
                        long.TryParse(Convert.ToString(row2["anwesend"]), out var t2);
                    }
                    if (sollstd.Text != "")
                    {
                        int h, h1;
                        // Here the ist minutes come from Rowmit, as in the value-change path;
                        // zeitLöschen and settime use the iststd box instead.
                        h = stringminuten(Convert.ToString(Rowmit["iststd"]));
                        h1 = stringminuten(sollstd.Text);
                        if (sollstd.Text != "" && iststd.Text != "")
                        {
                            if (h > h1)
                                Guthaben.Text = minutenstring(h - h1);
                            else
                                Guthaben.Text = "- " + minutenstring(h1 - h);
                            if ((h - h1) < 0)
                                Guthaben.BackColor = System.Drawing.Color.Red;
                            else
                                Guthaben.BackColor = System.Drawing.SystemColors.Control;
                        }
                    }
                    dirty = false;
                }
            }

        }
        
        /// <summary>
        /// Turns on AllowDrop for the day grid once a drag from it gives feedback.
        /// </summary>
        private void dataGridViewtag_GiveFeedback(object sender, GiveFeedbackEventArgs e)
        {
            dataGridViewtag.AllowDrop = true;
        }
        /// <summary>
        /// Calls timeprüf with the row id tagi and column colli captured by
        /// dataGridViewtag_CellStateChanged and the mode 1, then rebinds a freshly loaded day.
        /// </summary>
        private void zeileEinfügenToolStripMenuItem_Click(object sender, EventArgs e)
        {
            long z = DBAccess.timeprüf(tagi, colli, 1);
            tag = DBAccess.Selecttag(tagid);
            tag.Columns["Faktor"].DefaultValue = "1";
            tag.Columns["statusId"].DefaultValue = 1;
            DataColumn dc = new DataColumn("Bearbeiteru");
            tag.Columns.Add(dc);
            tag.Columns["Bearbeiteru"].DefaultValue = TeldaTec.Win.Properties.Settings.Default.admin;
            tag.ColumnChanged += new DataColumnChangeEventHandler(einstellungen_ColumnChanged);
            dataGridViewtag.AutoGenerateColumns = false;
            dataGridViewtag.DataSource = tag;


        }


        /// <summary>
        /// Calls timeprüf with mode 2 for the cell captured in tagi and colli, refreshes the totals
        /// and balance from the database, and reloads and rebinds the day.
        /// </summary>
        private void zeitLöschenToolStripMenuItem_Click(object sender, EventArgs e)
        {
            long z = DBAccess.timeprüf(tagi, colli, 2);
            pruf = DBAccess.Selecttagpruf(tagid);
            foreach (DataRow row2 in pruf.Rows)
            {
                gridDaten.Rows[zz].Cells["Column1"].Value = row2["pause"];
                gridDaten.Rows[zz].Cells["Column3"].Value = row2["krank"];
                gridDaten.Rows[zz].Cells["Urlaub"].Value = row2["urlaub"];
                gridDaten.Rows[zz].Cells["Column8"].Value = row2["buchung"];
                gridDaten.Rows[zz].Cells["Column1Std"].Value = row2["ist"];
                gridDaten.Rows[zz].Cells["Column2"].Value = row2["Fehler"];
                iststd.Text = Convert.ToString(row2["ArbeitszeitMitFakt"]);
                txturlaub.Text = Convert.ToString(row2["urlaubstage"]);
                txtkrank.Text = Convert.ToString(row2["krankstage"]);
                long.TryParse(Convert.ToString(row2["anwesend"]), out var t2);
            }
            if (sollstd.Text != "")
            {
                int h, h1;
                h = stringminuten(iststd.Text);
                h1 = stringminuten(sollstd.Text);
                if (sollstd.Text != "" && iststd.Text != "")
                {
                    if (h > h1)
                        Guthaben.Text = minutenstring(h - h1);
                    else
                        Guthaben.Text = "- " + minutenstring(h1 - h);
                    if ((h - h1) < 0)
                        Guthaben.BackColor = System.Drawing.Color.Red;
                    else
                        Guthaben.BackColor = System.Drawing.SystemColors.Control;
                }
            }
            // dirty is cleared before the reload, so the rebinding does not count as an unsaved
            // edit.
            dirty = false;
            tag = DBAccess.Selecttag(tagid);
            tag.Columns["Faktor"].DefaultValue = "1";
            tag.Columns["statusId"].DefaultValue = 1;
            DataColumn dc = new DataColumn("Bearbeiteru");
            tag.Columns.Add(dc);
            tag.Columns["Bearbeiteru"].DefaultValue = TeldaTec.Win.Properties.Settings.Default.admin;
            tag.ColumnChanged += new DataColumnChangeEventHandler(einstellungen_ColumnChanged);
            dataGridViewtag.AutoGenerateColumns = false;
            dataGridViewtag.DataSource = tag;

        }

        /// <summary>
        /// Adds an empty row to tag and writes the day text plus 00:00 into cell 1 of grid row t -
        /// 1, the position of the table's new last row.
        /// </summary>
        private void zeileEinfügenToolStripMenuItem1_Click(object sender, EventArgs e)
        {
            
            tag.Rows.Add();
            int t = tag.Rows.Count;
            dataGridViewtag.Rows[t - 1].Cells[1].Value = label16.Text + " 00:00" ;
        }

        private void dataGridViewtag_EditingControlShowing(object sender, DataGridViewEditingControlShowingEventArgs e)
        {

        }
   

        private void comboBox_SelectedIndexChanged(object sender, EventArgs e)
        {

            ComboBox box = (ComboBox)sender;
            int result = box.SelectedIndex;
            // Moves the current cell of the day grid to column 7 of row rolli.
            dataGridViewtag.CurrentCell = dataGridViewtag.Rows[rolli].Cells[7];
        }

        /// <summary>
        /// Opens the Terminal dialog for the person and the date held in cell 1 of row rolli. The
        /// dialog result is not used.
        /// </summary>
        private void terminalZeitenToolStripMenuItem_Click(object sender, EventArgs e)
        {
            DateTime tage = Convert.ToDateTime(dataGridViewtag.Rows[rolli].Cells[1].Value);
            Terminal term = new Terminal(tage, personid);
            if (term.ShowDialog() == DialogResult.OK)
            {
            }
        }

        private void cListe_Opening(object sender, CancelEventArgs e)
        {

        }

        /// <summary>
        /// Records the row and column of the cell whose state changed in rolli and colli. For
        /// columns 4 and 5 only, it also takes the row id from cell 0 into tagi, which the menu
        /// handlers pass to timeprüf.
        /// </summary>
        private void dataGridViewtag_CellStateChanged(object sender, DataGridViewCellStateChangedEventArgs e)
        {
            long pr = 0;
            rolli = e.Cell.RowIndex;
            colli = e.Cell.ColumnIndex;
            if (colli > 3 && colli < 6)
            {
                tagi = Convert.ToInt64(dataGridViewtag.Rows[e.Cell.RowIndex].Cells[0].Value);
            }
        }

        private void dataGridViewtag_SelectionChanged(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Saves the day, loads the Selectursuch rows for tagid, and fills the times of day-grid
        /// row Rowin that are empty or 00:00, then calls calcField for that row.
        /// </summary>
        private void box_SelectedIndexChanged(object sender, EventArgs e)
        {
            DateTime dateTimeOrig;
            string dateTimeKorr = "" ;
            string dateTimeKorr1 = "";

            DBAccess.ZeitDetailsUpdateTable(tag, "Buchungendetails", 0);
            urlaubsuchen = DBAccess.Selectursuch(tagid);
            foreach (DataRow row2 in urlaubsuchen.Rows)
            {
                dateTimeKorr = row2["arbeitsbeginn"].ToString();
                dateTimeKorr1 = row2["arbeitsende"].ToString();
                // arbeitsbeginn and arbeitsende fall back to d1 and d2 when they read 00:00:00.
                // Example: arbeitsbeginn 00:00:00 with d1 08:00 puts 08:00 into an empty Von.
                if (row2["arbeitsbeginn"].ToString() == "00:00:00")
                    dateTimeKorr = row2["d1"].ToString();
                if (row2["arbeitsende"].ToString() == "00:00:00")
                    dateTimeKorr1 = row2["d2"].ToString();

                // A DBNull Von fills both cells. Values that read 00:00 are replaced one by one.
                // With several returned rows, later rows change only the cells that still read
                // 00:00.
                if (dataGridViewtag["Von", Rowin].Value == System.DBNull.Value)
                {
                    dataGridViewtag["Von", Rowin].Value = dateTimeKorr;
                    dataGridViewtag["bis", Rowin].Value = dateTimeKorr1;
                }
                if (dataGridViewtag["Von", Rowin].Value.ToString() == "00:00")
                    dataGridViewtag["Von", Rowin].Value = dateTimeKorr;
                if (dataGridViewtag["bis", Rowin].Value == System.DBNull.Value)
                    dataGridViewtag["bis", Rowin].Value = dateTimeKorr1;
                if (dataGridViewtag["bis", Rowin].Value.ToString() == "00:00")
                    dataGridViewtag["bis", Rowin].Value = dateTimeKorr1;


            }
            // An empty column name is passed, since no single column was edited.
            calcField("", Rowin);

        }

        private void googleMapsToolStripMenuItem_Click(object sender, EventArgs e)
        {

            // Opens the map for the person with the shown day as both start and end.
            GoogleMaps GoogleMaps = new GoogleMaps (personid, Convert.ToDateTime(label16.Text), Convert.ToDateTime(label16.Text));
            GoogleMaps.ShowDialog();
        }
        /// <summary>
        /// Retrieves the first day of the month given
        /// </summary>
        public static DateTime GetFirstDayOfMonth(DateTime givenDate)
        {
            //Just returns the 1st day of the date
            return new DateTime(givenDate.Year, givenDate.Month, 1);
        }

        /// <summary>
        /// Retrieves the last day of the month given
        /// </summary>
        public static DateTime GetTheLastDayOfMonth(DateTime givenDate)
        {
            // Example: any date in February of a leap year gives 1 February, then 1 March after
            // AddMonths(1), and 29 February after one day is subtracted.
            DateTime lastDayOfMonth;
            //Finds the first day of the month
            lastDayOfMonth = GetFirstDayOfMonth(givenDate);
            //Adds a month and takes a day away to get the last day of month
            lastDayOfMonth = lastDayOfMonth.AddMonths(1);
            return lastDayOfMonth.Subtract(new TimeSpan(1, 0, 0, 0));
        }
        private void toolStripMenuItem7_Click(object sender, EventArgs e)
        {

            // The first day is parsed from "01." plus the month text plus the year text in the
            // current culture. The last day then comes from GetTheLastDayOfMonth.
            DateTime firstDayCurrentMonth = Convert.ToDateTime ("01." + cbmmonat.Text + "."+ cbmJahr.Text);
            DateTime lastDayCurrentMonth = GetTheLastDayOfMonth(firstDayCurrentMonth);
            GoogleMaps GoogleMaps = new GoogleMaps(personid, firstDayCurrentMonth, lastDayCurrentMonth);
            GoogleMaps.ShowDialog();
        }
        private void dataGridViewtag_SelectionChanged_1(object sender, EventArgs e)
        {

        }


        private void dataGridViewtag_UserDeletingRow(object sender, DataGridViewRowCancelEventArgs e)
        {
            // Runs before the row is removed. It passes the row id from cell 0, or 0 when that
            // value is not a long, with mode 4. The deletion is not cancelled.
            long zee = DBAccess.timeprüf((e.Row.Cells[0].Value as long?) ?? 0, colli, 4);
        }

        private void dataGridViewtag_UserDeletedRow(object sender, DataGridViewRowEventArgs e)
        {
        }


        /// <summary>
        /// Sends the fixed code t for the person and shown day through timeeinzel, then reloads the
        /// selected gridDaten day. It sets tagid, the labels and the holiday and sick boxes, binds
        /// tag, refreshes totals and balance, and loads and binds tag a second time. gridDaten
        /// needs a selected row, since SelectedRows[0] throws without one.
        /// </summary>
        private void settime(int t)
        {
            long re;
                re = DBAccess.timeeinzel(personid, Convert.ToDateTime(label16.Text), t);
                
                DataRow dr = ((DataRowView)gridDaten.SelectedRows[0].DataBoundItem).Row;
                tagid11 = gridDaten.CurrentRow.Index;
                tag = DBAccess.Selecttag((long)dr["Id"]);
                tagid = (long)dr["Id"];
           txturlaub.Text = Convert.ToString(dr["urz"]); 
            txtkrank.Text = Convert.ToString(dr["krz"]);
            // label16 keeps the first 10 characters of datum. That text is the day prefix that
            // every time parse and save in this class puts in front of a time.
            label16.Text = Convert.ToString(dr["datum"]).Substring(0, 10);
            String to = Convert.ToString(dr["datum"]).Substring(0, 10);
            DateTime dateTime = Convert.ToDateTime(to);
            // Weekday and month names come from the current culture.
            label17.Text = String.Format("{0:dddd, d MMMM, yyyy}", dateTime);
            tag.Columns["Faktor"].DefaultValue = "1";
                tag.Columns["statusId"].DefaultValue = 1;
                DataColumn dc = new DataColumn("Bearbeiteru");
                tag.Columns.Add(dc);
                tag.Columns["Bearbeiteru"].DefaultValue = TeldaTec.Win.Properties.Settings.Default.admin;
                tag.ColumnChanged += new DataColumnChangeEventHandler(einstellungen_ColumnChanged);
                dataGridViewtag.AutoGenerateColumns = false;
                dataGridViewtag.DataSource = tag;
                pruf = DBAccess.Selecttagpruf(tagid);
                foreach (DataRow row2 in pruf.Rows)
                {
                    gridDaten.Rows[zz].Cells["Column1"].Value = row2["pause"];
                    gridDaten.Rows[zz].Cells["Column3"].Value = row2["krank"];
                    gridDaten.Rows[zz].Cells["Urlaub"].Value = row2["urlaub"];
                    gridDaten.Rows[zz].Cells["Column8"].Value = row2["buchung"];
                    gridDaten.Rows[zz].Cells["Column1Std"].Value = row2["ist"];
                    gridDaten.Rows[zz].Cells["Column2"].Value = row2["Fehler"];
                    iststd.Text = Convert.ToString(row2["ArbeitszeitMitFakt"]);
                    txturlaub.Text = Convert.ToString(row2["urlaubstage"]);
                    txtkrank.Text = Convert.ToString(row2["krankstage"]);
                    long.TryParse(Convert.ToString(row2["anwesend"]), out var t2);
                }

                if (sollstd.Text != "")
                {
                    int h, h1;
                    h = stringminuten(iststd.Text);
                    h1 = stringminuten(sollstd.Text);
                    if (sollstd.Text != "" && iststd.Text != "")
                    {
                        if (h > h1)
                            Guthaben.Text = minutenstring(h - h1);
                        else
                            Guthaben.Text = "- " + minutenstring(h1 - h);
                        if ((h - h1) < 0)
                            Guthaben.BackColor = System.Drawing.Color.Red;
                        else
                            Guthaben.BackColor = System.Drawing.SystemColors.Control;
                    }
                }
                dirty = false;

                tag = DBAccess.Selecttag(tagid);
                tag.Columns["Faktor"].DefaultValue = "1";
                tag.Columns["statusId"].DefaultValue = 1;
                DataColumn dc1 = new DataColumn("Bearbeiteru");
                tag.Columns.Add(dc1);
                tag.Columns["Bearbeiteru"].DefaultValue = TeldaTec.Win.Properties.Settings.Default.admin;
                tag.ColumnChanged += new DataColumnChangeEventHandler(einstellungen_ColumnChanged);
                dataGridViewtag.AutoGenerateColumns = false;
                dataGridViewtag.DataSource = tag;

        }
        /// <summary>
        /// Each of these menu handlers passes its own fixed code to settime.
        /// </summary>
        private void urlaubToolStripMenuItem_Click(object sender, EventArgs e)
        {
            settime(3);
        }
        private void krankToolStripMenuItem_Click(object sender, EventArgs e)
        {
            settime(6);
        }

        private void arztToolStripMenuItem_Click(object sender, EventArgs e)
        {
            settime(5);
        }

        private void sonderurlaubToolStripMenuItem_Click(object sender, EventArgs e)
        {
            settime(4);
        }

        private void schulungToolStripMenuItem_Click(object sender, EventArgs e)
        {
            settime(8);
        }

        private void feiertagToolStripMenuItem_Click(object sender, EventArgs e)
        {
            settime(2);
        }

        /// <summary>
        /// A right click on a cell selects only that row unless it is already selected, then opens
        /// contextMenuStrip1 at the pointer. Every click also sets Rowin from a hit test on
        /// dataGridViewtag with the same coordinates, which gives -1 when no row is hit.
        /// </summary>
        private void gridDaten_MouseClick(object sender, MouseEventArgs e)
        {
            DataGridView.HitTestInfo hitTest = gridDaten.HitTest(e.X, e.Y);
            if (e.Button == MouseButtons.Right)
            {

                hitTest = gridDaten.HitTest(e.X, e.Y);
                if (hitTest.Type == DataGridViewHitTestType.Cell)
                    if (hitTest.Type == DataGridViewHitTestType.Cell)
                    {
                        if (!gridDaten.Rows[hitTest.RowIndex].Selected)
                            if (!gridDaten.Rows[hitTest.RowIndex].Selected)
                            {
                                gridDaten.ClearSelection();
                                gridDaten.Rows[hitTest.RowIndex].Selected = true;
                                gridDaten.Rows[hitTest.RowIndex].Selected = true;
                            }
                    }


                DataGridView.HitTestInfo hitTest1 = gridDaten.HitTest(e.X, e.Y);
                if (hitTest1.Type == DataGridViewHitTestType.Cell)
                {
                    int rowIndex = gridDaten.HitTest(e.X, e.Y).RowIndex;
                    int columnIndex = gridDaten.HitTest(e.X, e.Y).ColumnIndex;

                    contextMenuStrip1.Show(gridDaten, e.Location);
                }
            }
            Rowin = dataGridViewtag.HitTest(e.X, e.Y).RowIndex;


        }

        private void toolStripMenuItem6_Click(object sender, EventArgs e)
        {
            // Sends the text Arbeitszeitmodelhalb with tagid and the argument 1 to StatusSp, then
            // reloads the month; the next handler does the same with 2.
            DBAccess.StatusSp(" Arbeitszeitmodelhalb " + tagid + ",1");
            Monat();
        }

        private void sollArbeitszeitNeuVergebenBeiAllenMitarbeiternToolStripMenuItem_Click(object sender, EventArgs e)
        {
            DBAccess.StatusSp(" Arbeitszeitmodelhalb " + tagid + ",2");
            Monat();



        }

        private void Timeliste_PreviewKeyDown(object sender, PreviewKeyDownEventArgs e)
        {

        }


        /// <summary>
        /// The employee list and the month are reloaded only while a month is selected. The year
        /// handler below checks the month box too.
        /// </summary>
        private void cbmmonat_TextChanged(object sender, EventArgs e)
        {
            if (cbmmonat.SelectedIndex>-1)
            {
                Mitarbeiter();
                Monat();
            }


        }
        private void cbmJahr_TextChanged(object sender, EventArgs e)
        {
            if (cbmmonat.SelectedIndex > -1)
            {
                Mitarbeiter();
                Monat();
            }
        }

        private void korUrlaubToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (gridDaten.SelectedRows.Count > 0)
            {
                string personidi = personid.ToString();

                // Opens AZ_Auszahlung in mode 1 with Rowmit's id, its neuerurlaub converted to
                // minutes as text, and the first and last name. On OK the list is reloaded and the
                // row held in zze is selected again at column 2.
                AZ_Auszahlung az = new AZ_Auszahlung(1, Convert.ToInt64(Rowmit["Id"]), stringminuten( Rowmit["neuerurlaub"].ToString()).ToString(), Rowmit["Vorname"].ToString() + " " + Rowmit["Name1"].ToString(),"");

                if (az.ShowDialog() == DialogResult.OK)
                {

                    int z1, z2;
                    z1 = zze1;
                    z2 = zze;
                    erste = true;
                    Mitarbeiter();
                    {
                        gridDaten.ClearSelection();
                        gridDaten.Rows[z2].Selected = true;
                        gridDaten.CurrentCell = gridDaten.Rows[z2].Cells[2];
                    }
                    }

            }
        }

        private void korAZToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (gridDaten.SelectedRows.Count > 0)
            {
                string personidi = Rowmit["Id"].ToString();

                // Mode 2 passes 0 as the amount and the comboBox1 text as the name; after OK the
                // row held in zze is selected again.
                AZ_Auszahlung az = new AZ_Auszahlung(2, Convert.ToInt64(Rowmit["Id"]),"0", comboBox1.Text, "");
                if (az.ShowDialog() == DialogResult.OK)
                {

                    int z1, z2;
                    z1 = zze1;
                    z2 = zze;
                    erste = true;
                    Mitarbeiter();
                    gridDaten.Rows[z2].Selected = true;
                    gridDaten.CurrentCell = gridDaten.Rows[z2].Cells[2];
                }

            }
        }

        /// <summary>
        /// Reloads the employee list and selects again the gridDaten row that zze held before the
        /// reload.
        /// </summary>
        private void toolStripButton3_Click(object sender, EventArgs e)
        {
            int z1, z2;
            z1 = zze1;
            z2 = zze;
            erste = true;
            Mitarbeiter();
            {
                gridDaten.ClearSelection();
                gridDaten.Rows[z2].Selected = true;
                gridDaten.CurrentCell = gridDaten.Rows[z2].Cells[2];
            }
        }
        private void txtsuch_KeyPress(object sender, KeyPressEventArgs e)
        {
        }

        private void Timeliste_2_Activated(object sender, EventArgs e)
        {
        }

        private void mitarbeiterStammdatenToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Opens the master-data form for personid as a docked window in the same DockPanel,
            // without waiting for it to close.
            Mitarbeiter mt = new Mitarbeiter(personid , 0);

            mt.Show(this.DockPanel);
        }

        private void monatFreischaltenToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Selected index 0 maps to month 12 of the previous year, and any other index is used
            // as the month number. Example: index 0 with year text Y locks month 12 of Y - 1. The
            // update sets sperre to 1 for the person's rows with art 1 in that month.
            int iJahr = Convert.ToInt32(cbmJahr.Text);
            int iMonat = Convert.ToInt32(cbmmonat.SelectedIndex);
            if (iMonat == 0)
            {
                iMonat = 12;
                iJahr = iJahr - 1;
            }
            DBAccess.StatusSp($@" update az set sperre = 1 where art =1 and  Mitarbeiterid = { personid} and  year(datum) = " + iJahr + " and month(datum) =  " + iMonat + "");

        }

        /// <summary>
        /// Steps bsmit one employee back and wraps to the last entry when Position - 1 is not above
        /// 0. Example: from position 1 the step goes to the last entry. An id of 0 keeps the
        /// previous personid. The ist, soll and balance are then shown, and the month and the
        /// neighbour names are reloaded.
        /// </summary>
        private void button6_Click(object sender, EventArgs e)
        {
            if (bsmit != null)
            {

                long gesid;
                gesid = personid;
                DataRowView drw = (DataRowView)cbmfilialle.SelectedItem;
                int filialleid = 0;
                if (drw != null)
                    filialleid = Convert.ToInt32(drw["Id"]);
                if (bsmit.Position - 1 > 0)
                    bsmit.MovePrevious();
                else
                    bsmit.MoveLast();

                DataRow drr = ((DataRowView)bsmit.Current).Row;
                    personid = Convert.ToInt64(drr["Id"]);
                if (personid == 0)
                    personid = gesid;
                if (personid != 0)
                {
                    
                        int h, h1;
                        // Here h and h1 come from the employee row's iststd and gesamtmonatn, and
                        // the boxes are filled from the same values before the balance is formed.
                        h = stringminuten(Convert.ToString(drr["iststd"]));
                        h1 = stringminuten(Convert.ToString(drr["gesamtmonatn"]));
                        iststd.Text = Convert.ToString(drr["iststd"]);
                        sollstd.Text = Convert.ToString(drr["gesamtmonatn"]);
                        if (sollstd.Text != "" && iststd.Text != "")
                        {
                            if (h > h1)
                                Guthaben.Text = minutenstring(h - h1);
                            else
                                Guthaben.Text = "- " + minutenstring(h1 - h);
                            if ((h - h1) < 0)
                                Guthaben.BackColor = System.Drawing.Color.Red;
                            else
                                Guthaben.BackColor = System.Drawing.SystemColors.Control;
                        }

                        Monat();
                        vormitt();
                    }
            }
            String inT = "";
        }
        /// <summary>
        /// Shows the previous and next employee names in label21 and label22 by moving bsmit one
        /// step and back, so the position ends where it started. erste is false only during these
        /// moves. label21 is updated only when Position - 1 is above 0, and label22 only when a
        /// next entry exists.
        /// </summary>
        private void vormitt()
        {
            erste = false;
            if (bsmit.Position - 1 > 0)
            {
                bsmit.MovePrevious();
                DataRow drrvor = ((DataRowView)bsmit.Current).Row;
                label21.Text = drrvor["Name1"].ToString() + " " + drrvor["Vorname"].ToString();
                bsmit.MoveNext();
            }
            if (bsmit.Position + 1 < bsmit.Count)
            {
                bsmit.MoveNext();
                DataRow drrvor = ((DataRowView)bsmit.Current).Row;
                label22.Text = drrvor["Name1"].ToString() + " " + drrvor["Vorname"].ToString();
                bsmit.MovePrevious();
            }
            erste = true;
        }
    }
}
