/*
 * Event handlers for a docked monthly booking view. They pick or step through employees, react to
 * branch and month changes, reload the grid with or without a flag, and run menu actions that
 * write to the database through DBAccess.StatusSp before calling Monat() again. The handlers share
 * form fields: personid, tagid, d1, d2, bsmit, Rowmit, buch and the flag erste, which gates combo
 * box reloads. The refresh calls Mitarbeiter(), Monat() and vormitt() run after the selection
 * fields have been updated.
 */
using TeldaTec.Logik;
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Windows.Forms;

namespace TeldaTec.Win
{
    public partial class Timeliste_2 : WeifenLuo.WinFormsUI.Docking.DockContent
    {
        /// <summary>
        /// Gathers the "Column1da" text of every selected row and sorts it by string comparison.
        /// The first and last values become the range passed to the Time dialog, so selected values
        /// "05", "02" and "09" give zeit1 "02" and zeit2 "09".
        /// </summary>
        private void buchungsblockToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (gridDaten.SelectedRows.Count > 0)
            {
                List<string> tageb = new List<string>();
                foreach (DataGridViewRow Myrow in gridDaten.SelectedRows)
                {
                    tageb.Add(Convert.ToString(Myrow.Cells["Column1da"].Value));
                }
                tageb.Sort();
                String zeit1 = tageb[0];
                String zeit2 = tageb[tageb.Count - 1];
                // timer1 stays off while the modal dialog is open and is switched back on
                // afterwards, whatever the dialog returns.
                timer1.Enabled = false;
                Time t = new Time(personid, status, Mitarbeit, zeit1, zeit2);
                t.Height = 230; t.Width = 350;
                if (t.ShowDialog() == DialogResult.OK)
                {
                    erste = true;
                    this.Mitarbeiter();
                    Monat();
                    timer1.Enabled = false;
                    erste = true; this.Mitarbeiter();
                    Monat();
                }
                timer1.Enabled = true;
            }
        }

        /// <summary>
        /// Moves bsmit forward one row and wraps to the first row after the last, so repeated
        /// clicks cycle through all employees.
        /// </summary>
        private void button5_Click(object sender, EventArgs e) //Weiter Mitarbeiter
        {
            if (bsmit != null)
            {
                if (bsmit.Position + 1 < bsmit.Count) bsmit.MoveNext();
                else bsmit.MoveFirst();


                DataRow dr = ((DataRowView)bsmit.Current).Row;
                personid = Convert.ToInt64(dr["Id"]);

                if (personid != 0)
                {
                    // Both values are converted to minutes before the Guthaben text is built. With
                    // a = 130 and b = 100 it shows minutenstring(30) on the normal background.
                    // With a = 100 and b = 130 it shows "- " plus minutenstring(30) on red. Equal
                    // values also take the "- " branch, with a zero difference.
                    var a = stringminuten(Convert.ToString(dr["iststd"]));
                    var b = stringminuten(Convert.ToString(dr["gesamtmonatn"]));
                    iststd.Text = Convert.ToString(dr["iststd"]);
                    sollstd.Text = Convert.ToString(dr["gesamtmonatn"]);
                    // The labels are always overwritten, but Guthaben changes only when both texts
                    // are non-empty; otherwise it keeps its previous value.
                    if (sollstd.Text != "" && iststd.Text != "")
                    {

                        if (a > b) Guthaben.Text = minutenstring(a - b);
                        else Guthaben.Text = "- " + minutenstring(b - a);
                        if (a - b < 0) Guthaben.BackColor = Color.Red;
                        else Guthaben.BackColor = System.Drawing.SystemColors.Control;
                    }


                    Monat();
                    vormitt();
                }
            }
        }

        /// <summary>
        /// Runs Arbeitszeitmodelhalb for the current tagid with mode 1, then reloads the month so
        /// the new soll values are shown.
        /// </summary>
        private void sollArbeitszeitBeiAllenMitarbeiterHalbierenToolStripMenuItem_Click(object sender, EventArgs e)
        {
            DBAccess.StatusSp(" Arbeitszeitmodelhalb " + tagid + ",1");
            Monat();
        }

        /// <summary>
        /// Same procedure as the halving entry but with mode 2, followed by the same reload.
        /// </summary>
        private void sollArbeitszeitNeuVergebenBeiAllenMitarbeiternToolStripMenuItem1_Click(object sender, EventArgs e)
        {
            DBAccess.StatusSp(" Arbeitszeitmodelhalb " + tagid + ",2");
            Monat();
        }

        private void button7_Click(object sender, EventArgs e)
        {
            
            var bcolor = button7.BackColor;
            // The first branch applies while the button's BackColor is the named system color
            // Control. It paints the button LightGreen and loads the month with flag 1; the other
            // branch clears the color and loads with flag 0.
            if (bcolor.Name == "Control")
            {
                // The date text is "01.<SelectedIndex + 1>.<cbmJahr>", so index 2 gives month 3.
                // Convert.ToDateTime parses it with the current culture, which must accept a
                // day-first dotted format.
                d1 = FirstDayOfMonthFromDateTime(Convert.ToDateTime("01." + Convert.ToString(Convert.ToInt32(cbmmonat.SelectedIndex) + 1) + "." + cbmJahr.Text));
                d2 = LastDayOfMonthFromDateTime(Convert.ToDateTime("01." + Convert.ToString(Convert.ToInt32(cbmmonat.SelectedIndex) + 1) + "." + cbmJahr.Text));

                button7.BackColor = Color.LightGreen;
                buch = DBAccess.Selectmonat(personid, d1, d2, 1);
                

            }
            else
            {
                d1 = FirstDayOfMonthFromDateTime(Convert.ToDateTime("01." + Convert.ToString(Convert.ToInt32(cbmmonat.SelectedIndex) + 1) + "." + cbmJahr.Text));
                d2 = LastDayOfMonthFromDateTime(Convert.ToDateTime("01." + Convert.ToString(Convert.ToInt32(cbmmonat.SelectedIndex) + 1) + "." + cbmJahr.Text));


                 button7.BackColor = new Color();
                buch = DBAccess.Selectmonat(personid, d1, d2, 0);
                
            }
            label15.Text = cbmmonat.Text; ;
            // Rowmit must already hold an employee row whose "Id" is a boxed long, otherwise the
            // cast throws.
            Kundenidd = (long)Rowmit["Id"];

            Mitarbeit = Convert.ToString(Rowmit["name1"]) + " " + Convert.ToString(Rowmit["vorname"]);
            // With column generation off, only the columns defined on gridDaten show the data of
            // buch.
            gridDaten.AutoGenerateColumns = false;
            DataGridViewRow row = this.gridDaten.RowTemplate;
            row.Height = 20;
            row.MinimumHeight = 20;
            gridDaten.DataSource = buch;
        }

        

        private void cbmfilialle_SelectedIndexChanged_1(object sender, EventArgs e)
        {
            // Nothing happens until a month is chosen, because d1 and d2 are built from the month
            // index.
            if (Convert.ToInt32(cbmmonat.SelectedIndex) > -1)
            {
                DataRowView dr = (DataRowView)cbmfilialle.SelectedItem;
                int id = 0;
                // With no branch selected, Kundenid becomes 0.
                if (dr != null)
                    id = Convert.ToInt32(dr["Id"]);
                Kundenid = id;




                d1 = FirstDayOfMonthFromDateTime(Convert.ToDateTime("01." + Convert.ToString(Convert.ToInt32(cbmmonat.SelectedIndex) + 1) + "." + cbmJahr.Text));
                d2 = LastDayOfMonthFromDateTime(Convert.ToDateTime("01." + Convert.ToString(Convert.ToInt32(cbmmonat.SelectedIndex) + 1) + "." + cbmJahr.Text));
                bsmit.Position = 1;
                this.Mitarbeiter();
                Monat();
                vormitt();

            }
        }

        

        private void txtsuch_KeyPress_1(object sender, KeyPressEventArgs e)
        {
            // Enter starts the employee search unless erte is set; marking the key handled keeps
            // it from reaching the text box.
            if ((Keys)e.KeyChar == Keys.Enter)
            {
                if (!erte) this.Mitarbeiter();
                e.Handled = true;
            }
        }

        private void tMenueSucheClear_Click(object sender, EventArgs e)
        {
            txtsuch.Text = "";
            this.Mitarbeiter();
        }

        private void tMenueSucheStart_Click(object sender, EventArgs e)
        {
            this.Mitarbeiter();
        }

        /// <summary>
        /// Setting erste here lets the following SelectedIndexChanged reload data, so selection
        /// changes without a preceding mouse press are ignored.
        /// </summary>
        private void comboBox1_MouseDown(object sender, MouseEventArgs e)
        {
            erste = true;
        }

        private void comboBox1_SelectedValueChanged(object sender, EventArgs e)
        {


        }

        private void comboBox1_SelectedIndexChanged(object sender, EventArgs e)
        {

            if (erste)
            {

                // Uses the bound row of the chosen item; a null item or personid 0 skips the
                // balance update.
                DataRowView dr = (DataRowView)comboBox1.SelectedItem;

                if (dr != null)
                {
                    personid = Convert.ToInt64(dr["Id"]);
                    if (personid != 0)
                    {
                        var a = stringminuten(Convert.ToString(dr["iststd"]));
                        var b = stringminuten(Convert.ToString(dr["gesamtmonatn"]));
                        iststd.Text = Convert.ToString(dr["iststd"]);
                        sollstd.Text = Convert.ToString(dr["gesamtmonatn"]);
                        if (sollstd.Text != "" && iststd.Text != "")
                        {

                            if (a > b) Guthaben.Text = minutenstring(a - b);
                            else Guthaben.Text = "- " + minutenstring(b - a);
                            if (a - b < 0) Guthaben.BackColor = Color.Red;
                            else Guthaben.BackColor = System.Drawing.SystemColors.Control;
                        }
                    }

                    Monat();

                }
            }
        }

        /// <summary>
        /// Records the first selected booking as pause-accepted by inserting a BuchungFehler row.
        /// It then re-reads the day check for tagid and writes each result row into grid row zz and
        /// the text boxes, so with several result rows the last one wins.
        /// </summary>
        private void pauseFehlerOKToolStripMenuItem_Click(object sender, EventArgs e)
        {

            // Needs at least one selected grid row; SelectedRows[0] throws on an empty selection.
            DataRow row = ((DataRowView)gridDaten.SelectedRows[0].DataBoundItem).Row;
            var id = (long)row["Id"];
            DBAccess.StatusSp(" insert into BuchungFehler ( Buchungid,pause) values (" + id + ",1)");
            pruf = DBAccess.Selecttagpruf(tagid);
            foreach (DataRow PRow in pruf.Rows)
            {
                gridDaten.Rows[zz].Cells["Column1"].Value = PRow["pause"];
                gridDaten.Rows[zz].Cells["Column3"].Value = PRow["krank"];
                gridDaten.Rows[zz].Cells["Urlaub"].Value = PRow["urlaub"];
                gridDaten.Rows[zz].Cells["Column8"].Value = PRow["buchung"];
                gridDaten.Rows[zz].Cells["Column1Std"].Value = PRow["ist"];
                gridDaten.Rows[zz].Cells["Column2"].Value = PRow["Fehler"];
                iststd.Text = Convert.ToString(PRow["ArbeitszeitMitFakt"]);
                txturlaub.Text = Convert.ToString(PRow["urlaubstage"]);
                txtkrank.Text = Convert.ToString(PRow["krankstage"]);
                Int64 gfr = 1;
                try
                {
                    Int64.TryParse(Convert.ToString(PRow["anwesend"]), out gfr);
                }
                catch (Exception)
                {
                }
            }
        }

        private void druckenToolStripMenuItem_Click(object sender, EventArgs e)
        {
           


        }

        /// <summary>
        /// Like the pause entry but sets the status column, and it does not refresh the grid
        /// afterwards.
        /// </summary>
        private void statusFehlerOKToolStripMenuItem_Click(object sender, EventArgs e)
        {
            DataRow row = ((DataRowView)gridDaten.SelectedRows[0].DataBoundItem).Row;
            var id = (long)row["Id"];
            DBAccess.StatusSp(" insert into BuchungFehler ( Buchungid,status) values (" + id + ",1)");

        }

        private void contextMenuStrip1_Opening(object sender, System.ComponentModel.CancelEventArgs e)
        {

        }

        private void historieToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Historie_Time t = new Historie_Time(tagid, 45, 45);
            if (t.ShowDialog() == DialogResult.OK)
            {
            }
        }

        private void tagLöschenToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Deletion runs only after the user answers Yes.
            DialogResult result1 = MessageBox.Show("Tag wirklch löschen?", "Löschen", MessageBoxButtons.YesNo);

            if (result1 == DialogResult.Yes)
            {
                DataRow row = ((DataRowView)gridDaten.SelectedRows[0].DataBoundItem).Row;
                var id = (long)row["Id"];
                // BuchungsDetails rows for the booking are deleted before the Buchungen row
                // itself, so no detail rows are left pointing to a removed booking.
                DBAccess.StatusSp(" delete  FROM [dbo].[BuchungsDetails] where buchungid = "+id.ToString() );
                DBAccess.StatusSp(" delete  FROM [dbo].[Buchungen] where id =   "+id.ToString());
                Monat();
            }
        }

        private void sollNullStellenToolStripMenuItem_Click(object sender, EventArgs e)
        {
            DataRow row = ((DataRowView)gridDaten.SelectedRows[0].DataBoundItem).Row;
            var id = (long)row["Id"];
            // Sets the soll time of the first selected booking to zero, then reloads the month.
            DBAccess.StatusSp(" update [dbo].[Buchungen] set soll= '00:00:00' where id = " + id.ToString() );
            Monat();
        }

        /// <summary>
        /// Disposes the designer components container only on explicit disposal, then lets the
        /// docking base class release its own resources.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
