/*
 * Handles the invoice list's filters and printing, and the matching of bank statement entries
 * (ELBA) to invoices. CSV or XLSX files dropped on gridDetails are sent row by row to Elba_import,
 * Elba_zuordnung runs, and elladen loads the unbooked entries into dataGridView1, which then takes
 * gridDetails' place. Dragging selected invoices from gridDaten onto an entry in dataGridView1
 * inserts rows into Elba_Rechungid, and selecting an entry highlights its linked invoices. The
 * Monas field carries the current filter to AktualSuche, Merk keeps the sort across reloads, and
 * bezahlt passes a value between CellFormatting calls.
 */
using System;
using System.Data;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using System.Data.OleDb;
using TeldaTec.Logik;
using WeifenLuo.WinFormsUI.Docking;

namespace TeldaTec.Win
{
    public partial class RechnungenListe : DockContent
    {
        private void toolStripButton4_Click(object sender, EventArgs e)
        {

            // Datum is formatted with SQL Server style 104 (dd.mm.yyyy) so it can be compared as
            // text with the date shown on the button.
            Monas = " CONVERT(CHAR(10), Datum,104 ) = '" + toolStripButton4.Text + "'";
            AktualSuche();
        }






        /// <summary>
        /// Each choice rebuilds Monas with the same date condition and, for "Auto" and
        /// "Ordination", a fixed Sachbearbeiterid. Any other item leaves Monas as it was, but the
        /// list is still refreshed.
        /// </summary>
        private void toolStripComboBox2_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (toolStripComboBox2.SelectedItem == "Auto")
                Monas = " CONVERT(CHAR(10), Datum,104 ) = '" + toolStripButton4.Text + "' and Sachbearbeiterid = 12 ";

            if (toolStripComboBox2.SelectedItem == "Alle")
                Monas = " CONVERT(CHAR(10), Datum,104 ) = '" + toolStripButton4.Text + "'  ";

            if (toolStripComboBox2.SelectedItem == "Ordination")
                Monas = " CONVERT(CHAR(10), Datum,104 ) = '" + toolStripButton4.Text + "' and Sachbearbeiterid = 14 ";



            AktualSuche();
        }

        /// <summary>
        /// Typing and picking from the list both refresh, so a free text value is applied without a
        /// selection change.
        /// </summary>
        private void toolStripComboBox3_TextChanged(object sender, EventArgs e)
        {
            AktualSuche();
        }

        private void toolStripComboBox3_SelectedIndexChanged(object sender, EventArgs e)
        {
            AktualSuche();
        }


        private void druckenToolStripMenuItem_Click_1(object sender, EventArgs e)
        {


            string Wds = "";

            if (gridDaten.SelectedRows.Count > 0)
            {
                // One Viewer is created lazily and reused for all rows. A fresh one is made only
                // after the old one was disposed.
                if (viewer == null || viewer.IsDisposed) viewer = new Viewer();

                foreach (DataGridViewRow gRow in gridDaten.SelectedRows)
                {
                    // The setting is read again for every row. If Laden fails, Wds keeps the value
                    // from the previous row, or "" for the first.
                    if (Einstellungen.Instance.Laden("Rechnungaaa", out string s))
                        Wds = s;


                    if (Wds == "1")
                    {
                        // In this mode, rows whose Column1e holds any value are skipped without
                        // notice. A null cell converts to "" and is printed.
                        if (Convert.ToString(gRow.Cells["Column1e"].Value) == "")
                        {
                            Reportviewer f = new Reportviewer();
                            // The cast unboxes rcolId and works only when the cell holds a long.
                            // Otherwise it throws InvalidCastException.
                            f.OpenRechnungen((long)gRow.Cells["rcolId"].Value, true, 5);
                        }
                    }
                    else if (Properties.Settings.Default.report)
                    {
                        FlexViewer f = new FlexViewer();
                        f.OpenRechnungen((long)gRow.Cells["rcolId"].Value, true, 5);
                    }
                    else
                    {

                        // Used only when neither the Rechnungaaa setting is "1" nor
                        // Settings.report is set.
                        viewer.OpenRechnungens((long)gRow.Cells["rcolId"].Value, false);
                    }
                }
            }
        }

        private void tMenueSucheText_Click(object sender, EventArgs e)
        {

        }

        private void elbaVerbuchungToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // The booking window is docked into the same DockPanel as this list.
            Elba_Verbuchen elv = new Elba_Verbuchen();
            elv.Show(DockPanel);

        }

        private void gridDetails_DragDrop(object sender, DragEventArgs e)
        {
            // gridDetails_DragEnter always sets Copy, so every drop onto gridDetails gets here.
            if (e.Effect == DragDropEffects.Copy)
            {
                string[] FileList = (string[])e.Data.GetData(DataFormats.FileDrop);

                foreach (string file in FileList)
                {
                    // Extensions are matched without regard to case. Files of any other type are
                    // ignored.
                    if (file.ToLower().EndsWith(".csv"))
                    {

                        GetDataTable(file, ';');
                    }
                    if (file.ToLower().EndsWith(".xlsx"))
                    {

                        ReadExcel(file);
                    }
                }
                // The view switches to the statement grid and the message is shown even if no file
                // matched. The message appears before Elba_zuordnung runs.
                gridDetails.Dock = DockStyle.None;
                gridDetails.Visible = false;
                dataGridView1.Dock = DockStyle.Fill;
                dataGridView1.Visible = true;
                Application.DoEvents();
                MessageBox.Show("ELBA File erfolgreich importiert!", "Elba", MessageBoxButtons.OK, MessageBoxIcon.Warning);


                bool _Ret = DBAccess.StatusSp("   [dbo].[Elba_zuordnung] ");

                // elladen runs Elba_zuordnung again before it reloads dataGridView1.
                elladen();
            }
        }

        /// <summary>
        /// Reads the fixed sheet Sheet0 through the ACE OLEDB provider and sends each data row to
        /// Elba_import. Rows are sent one by one, so an exception stops the import at that row
        /// while earlier rows stay stored.
        /// </summary>
        private void ReadExcel(string sFile)
        {
            OleDbCommand objCommand = null;
            OleDbConnection objConnection = null;
            OleDbDataAdapter objAdapter1 = null;

            DataSet objDataset1 = new DataSet();

            string sConnectionString;

            // HDR=NO makes the columns appear as F1, F2 and so on, and puts the header row among
            // the data. IMEX=1 with ImportMixedTypes=Text reads mixed columns as text.
            sConnectionString = "Provider=Microsoft.ACE.OLEDB.12.0;Data Source=" + sFile +
                ";Extended Properties=\"Excel 12.0;IMEX=1;HDR=NO;TypeGuessRows=0;ImportMixedTypes=Text\"";



            try
            {


                objConnection = new OleDbConnection(sConnectionString);
                objConnection.Open();

                objAdapter1 = new OleDbDataAdapter("select * from [Sheet0$]", objConnection);

                DataTable dtSheet = new DataTable();
                objAdapter1.Fill(dtSheet);

                int i = 1;

                foreach (DataRow dRow in dtSheet.Rows)
                {
                    Application.DoEvents();
                    // A new progress window is created, shown and closed for each row.
                    // Application.DoEvents lets it paint during the loop.
                    fort = new Fortschritt(i.ToString(), dtSheet.Rows.Count.ToString(), "Datenimport läuft  Bitte warten!");
                    fort.Show();
                    i = i + 1;
                    Application.DoEvents();

                    // The header row is recognised by "Buchungsdatum" in F1. The call passes F1,
                    // F7, and F2 joined with F9, with single quotes doubled so they stay inside
                    // the SQL string literals.
                    if (Convert.ToString(dRow["F1"]) != "Buchungsdatum")
                        DBAccess.StatusSp(@" [dbo].[Elba_import]  '" + Convert.ToString(dRow["F1"]).Replace("'", "''") + "','" + Convert.ToString(dRow["F7"]).Replace("'", "''") + "','" + (Convert.ToString(dRow["F2"]) + " " + Convert.ToString(dRow["F9"])).Replace("'", "''") + "'");

                    fort.Close();

                }
            }
            catch (System.Exception ex)
            {
                MessageBox.Show(ex.Message);
            }


            finally
            {
                if (objAdapter1 != null)
                {
                    objAdapter1.Dispose();
                    objAdapter1 = null;
                }

                if (objConnection != null)
                {
                    objConnection.Close();
                    objConnection.Dispose();
                    objConnection = null;
                }
            }

        }
        /// <summary>
        /// Imports a delimited text file in two passes. The first pass only counts lines to give
        /// the progress total, and the second sends each line to Elba_import.
        /// </summary>
        private void GetDataTable(string path, char seperator)
        {
            // The first stream is closed before the second pass opens the file again, so
            // FileMode.Open does not meet a file that is still open.
            FileStream fs = new FileStream(path, FileMode.Open);

            int i1 = 0;

            using (StreamReader sr = new StreamReader(fs, System.Text.Encoding.Default))
            {

                while (sr.Peek() > -1)
                {
                    string rLine = sr.ReadLine();
                    // A header line plus three data lines gives i1 = 4, so the progress window
                    // shows positions 1 to 4 of 4.
                    i1 = i1 + 1;
                }
                sr.Close();
                fs.Close();
            }



            FileStream obFileStream = new FileStream(path, FileMode.Open);


            bool first = true;
            bool notoff = true;
            System.Windows.Forms.Application.DoEvents();
            using (StreamReader sr = new StreamReader(obFileStream, System.Text.Encoding.Default))
            {
                int i = 1;
                while (sr.Peek() > -1)
                {
                    Application.DoEvents();
                    fort = new Fortschritt(i.ToString(), i1.ToString(), "Datenimport läuft  Bitte warten!");
                    fort.Show();
                    i = i + 1;
                    Application.DoEvents();
                    string line = sr.ReadLine();
                    string[] split = line.Split(seperator);
                    // first becomes false only when a header is found. Without a header, every
                    // line is checked, so a later line starting with "Buchungsdatum" would still
                    // switch the layout.
                    if (first && split[0] == "Buchungsdatum")
                    {

                        first = false;
                        // The header line is dropped by reading the next line in the same pass.
                        // notoff=false then selects the header layout for the rest of the file.
                        line = sr.ReadLine();
                        split = line.Split(seperator);
                        notoff = false;


                    }
                    // Files without a header use columns 0, 3 and 1. The decimal comma becomes a
                    // dot, so "12,50" is sent as 12.50, and quotes in the amount and text are
                    // removed rather than doubled.
                    if (notoff)
                        DBAccess.StatusSp(@" [dbo].[Elba_import]  '" + split[0].Replace("'", "''") + "','" + split[3].Replace(",", ".").Replace("'", "") + "','" + split[1].Replace("'", "") + "'");
                    else
                        DBAccess.StatusSp(@" [dbo].[Elba_import]  '" + split[0].Replace("'", "''") + "','" + split[6].Replace(",", ".").Replace("'", "''") + "','" + (split[1] + " " + split[8]).Replace("'", "''") + "'");

                    fort.Close();

                }

                fort.Close();


                sr.Close();
                obFileStream.Close();
            }
        }

        private void gridDetails_DragEnter(object sender, DragEventArgs e)
        {
            // Accepting every drag as Copy is what lets gridDetails_DragDrop pass its effect
            // check.
            e.Effect = DragDropEffects.Copy;
        }

        private void dataGridView1_SelectionChanged(object sender, EventArgs e)
        {
            // Reacts only when exactly one statement entry is selected. The invoice selection is
            // cleared and replaced by the invoices linked to that entry.
            if (dataGridView1.SelectedRows.Count == 1)
            {
                if (dataGridView1.SelectedRows[0].DataBoundItem != null)
                {
                    DataRow drow = ((DataRowView)dataGridView1.SelectedRows[0].DataBoundItem).Row;

                    foreach (DataGridViewRow gRow in gridDaten.SelectedRows)
                    {
                        gRow.Selected = false;

                    }



                    // The left join can return rows with a null Rechnungid, and the loop below
                    // skips them.
                    DataTable dtable = DBAccess.Abfragetable(@"SELECT  Rechnungid FROM [dbo].[Elba_Rechungid] e  left outer join [dbo].rechnungen r on r.id = Rechnungid  where ElbaId = "
                                                             + drow["Id"].ToString());



                    foreach (DataRow dRow in dtable.Rows)
                    {
                        int i = 0;
                        // i is kept in step with the row index of gridDaten. With several linked
                        // invoices, each one is selected, and the grid scrolls to the last one
                        // found.
                        foreach (DataGridViewRow gRow in gridDaten.Rows)
                        {
                            if ((dRow["Rechnungid"] != DBNull.Value) && Convert.ToInt32(gRow.Cells["rcolId"].Value) == Convert.ToInt32(dRow["Rechnungid"]))
                            {

                                gridDaten.Rows[i].Selected = true;
                                gridDaten.FirstDisplayedScrollingRowIndex = i;


                            }
                            i = i + 1;

                        }
                    }

                }
            }
        }

        private void contextMenuStrip1_Opening(object sender, System.ComponentModel.CancelEventArgs e)
        {

        }

        private void toolStripMenuItem1_Click(object sender, EventArgs e)
        {
            gridDetails.Dock = DockStyle.Fill;
            dataGridView1.Dock = DockStyle.None;
            dataGridView1.Visible = false;
            gridDetails.Visible = true;
        }

        private void dataGridView1_MouseClick(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Right)
            {
                contextMenuStrip1.Show(dataGridView1, e.Location);
            }
        }

        /// <summary>
        /// Runs Elba_zuordnung and reloads the grid only when the call returns true. Otherwise the
        /// grid keeps its old data.
        /// </summary>
        private void elladen()
        {
            bool _Ret = DBAccess.StatusSp("   [dbo].[Elba_zuordnung] ");
            if (_Ret)
            {
                // Lists the entries of Art 'Gutschrift' or 'ELBA' that are not yet verbucht, with
                // the sum of the linked invoices' Rechnungsbetragsk and the link count. The skonto
                // column reads 'offen' when that sum is under 97 percent of Betrag. For example,
                // Betrag 100 with a sum of 90 gives 90, so 'offen', while a sum of 98 gives
                // 'Skonto'. Entries with no links have a null sum, and the CASE falls through to
                // 'Skonto'.
                DataTable dtable = DBAccess.Abfragetable(@"select g.id,g.Datum,g.Text,g.Betrag,g.Betragneu,g.anz, case when ((100/ g.Betrag)*g.Betragneu ) < 97 then 'offen' else 'Skonto' end as skonto from (SELECT  e.[Id] ,[Datum]    ,[Text] ,[Betrag] ,(SELECT sum(Rechnungsbetragsk) FROM [dbo].[Elba_Rechungid]  t       left outer join [dbo].rechnungen r on r.id = Rechnungid  where ElbaId= e.id ) as betragneu ,isnull(Skonto,'Skonto') as Skonto ,Count(el.[Rechnungid]) as anz  FROM [dbo].[Elba_File] e     left outer join [dbo].[Elba_Rechungid] el on ElbaId = e.id  where  ( Art = 'Gutschrift' or Art = 'ELBA' ) and verbucht is null  	 Group by e.[Id] ,[Datum]    ,[Text] ,[Betrag] ,Skonto) as g ");

                // With automatic columns off, only the designer's columns are shown, bound to the
                // query fields by name.
                dataGridView1.AutoGenerateColumns = false;
                dataGridView1.DataSource = dtable;
            }
        }

        private void toolStripMenuItem3_Click(object sender, EventArgs e)
        {

            // After the Elba_Verbuchen call, both lists are reloaded and the view switches back to
            // the invoices.
            bool _Ret = DBAccess.StatusSp("[dbo].[Elba_Verbuchen] ");
            elladen();
            AktualSuche();
            gridDetails.Dock = DockStyle.Fill;
            dataGridView1.Dock = DockStyle.None;
            dataGridView1.Visible = false;
            gridDetails.Visible = true;
        }

        private void dataGridView1_DragDrop(object sender, DragEventArgs e)
        {
            // gridDaten_MouseMove starts its drag with Copy only, which matches this check.
            if (e.AllowedEffect == DragDropEffects.Copy)
            {
                int i1 = 0;


                // Reassigning DataSource in elladen resets the scroll position and the sort. The
                // first visible row and the sort column are saved here and restored after the
                // reload.
                if (dataGridView1.Rows.Count > 0 && dataGridView1.FirstDisplayedCell != null)
                    i1 = dataGridView1.FirstDisplayedCell.RowIndex; ;

                if (dataGridView1.SortedColumn != null)
                {
                    Merk[0] = dataGridView1.SortedColumn.Name;
                    Merk[1] = dataGridView1.SortedColumn.HeaderCell.SortGlyphDirection.ToString();
                }


                foreach (DataGridViewRow gRow in gridDaten.SelectedRows)
                {
                    // Cell 1 is inserted as the Rechnungid and cell 28 as Betragsk, both taken by
                    // position from the invoice row.
                    string s = Convert.ToString(gRow.Cells[1].Value);
                    float sk = Convert.ToSingle(gRow.Cells[28].Value);
                    string _text = e.Data.GetData(typeof(string)) as string;
                    Point clientPoint = dataGridView1.PointToClient(new Point(e.X, e.Y));
                    var rowIndex = dataGridView1.HitTest(clientPoint.X, clientPoint.Y).RowIndex;
                    var columnIndex = dataGridView1.HitTest(clientPoint.X, clientPoint.Y).ColumnIndex;


                    // A drop outside any cell inserts nothing, but the grid is still reloaded.
                    if (rowIndex > -1 && columnIndex > -1)
                    {

                        dataGridView1.Rows[rowIndex].Cells[columnIndex].Value = (string)e.Data.GetData(typeof(string));

                        string Tokenid = dataGridView1[0, rowIndex].Value.ToString();
                        float Bez = DBAccess.Abfragezahl("Select betrag from [dbo].[Elba_File] where id = " + Tokenid);
                        // Each dropped invoice adds one link row. The entry's Betrag from
                        // Elba_File is stored as elbabezahlt, with decimal commas turned into dots
                        // for SQL.
                        bool _Ret = DBAccess.StatusSp(" insert into [dbo].[Elba_Rechungid] ([ElbaId]   ,[Rechnungid] ,Betragsk,elbabezahlt) values "
                                                            + "(" + Tokenid + "," + s + ",'" + sk.ToString().Replace(",", ".") + "','" + Bez.ToString().Replace(",", ".") + "')");

                    }



                }
                elladen();
                // The scroll position is restored only when it was not the top row and that row
                // still exists after the reload.
                if (i1 != 0 && i1 < dataGridView1.Rows.Count)
                    dataGridView1.FirstDisplayedScrollingRowIndex = i1;



                if (Merk[0] != null)
                {
                    // Merk[1] holds the name of the sort glyph's SortOrder, so any value except
                    // "Ascending" sorts descending.
                    if (Merk[1] == "Ascending")
                        dataGridView1.Sort(dataGridView1.Columns[Merk[0]], System.ComponentModel.ListSortDirection.Ascending);
                    else
                        dataGridView1.Sort(dataGridView1.Columns[Merk[0]], System.ComponentModel.ListSortDirection.Descending);
                }

            }
        }

        private void dataGridView1_DragEnter(object sender, DragEventArgs e)
        {
            e.Effect = DragDropEffects.Copy;
        }


        private void gridDaten_MouseMove(object sender, MouseEventArgs e)
        {
            if ((e.Button & MouseButtons.Left) == MouseButtons.Left)
            {
                // If the mouse moves outside the rectangle, start the drag.
                if (dragBoxFromMouseDown != Rectangle.Empty &&
                    !dragBoxFromMouseDown.Contains(e.X, e.Y))
                {
                    // Proceed with the drag-and-drop, passing in the selected rows.
                    DragDropEffects dropEffect = gridDaten.DoDragDrop(gridDaten.SelectedRows, DragDropEffects.Copy);


                }
            }
        }

        private void gridDaten_MouseDown(object sender, MouseEventArgs e)
        {
            // The drag of the selected invoices starts once the mouse leaves this box around the point pressed.
            Size dragSize = SystemInformation.DragSize;
            // The box is centred on the press point. A 4 by 4 system drag size at (100, 50) gives
            // a rectangle from (98, 48) that is 4 wide and 4 high.
            dragBoxFromMouseDown = new Rectangle(new Point(e.X - dragSize.Width / 2, e.Y - dragSize.Height / 2), dragSize);
        }

        private void gridDetails_MouseClick(object sender, MouseEventArgs e)
        {

            if (e.Button == MouseButtons.Right)
            {
                contextMenuStrip2.Show(gridDetails, e.Location);
            }

        }

        private void toolStripMenuItem4_Click(object sender, EventArgs e)
        {
            gridDetails.Dock = DockStyle.None;
            gridDetails.Visible = false;
            dataGridView1.Dock = DockStyle.Fill;
            dataGridView1.Visible = true;
            // Switching to the statement view always reloads it, which also runs Elba_zuordnung.
            elladen();
        }

        private void gridDetails_MouseDown(object sender, MouseEventArgs e)
        {
        }
        private void löschenToolStripMenuItem_Click(object sender, EventArgs e)
        {
            DialogResult fResult =
    MessageBox.Show("Wollen Sie den Datensatz löschen?", "Löschen?", MessageBoxButtons.YesNo, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1);
            if (fResult == DialogResult.Yes)
            {
                if (dataGridView1.SelectedRows.Count > 0)
                {
                    foreach (DataGridViewRow gRow in dataGridView1.SelectedRows)
                    {
                        // Entries are only marked verbucht = 1. elladen lists only rows where
                        // verbucht is null, so they disappear from the grid. Column14 holds the
                        // entry id.
                        DBAccess.StatusSp(" update [dbo].[Elba_File] set verbucht = 1 where id = " + Convert.ToString(gRow.Cells["Column14"].Value));
                    }
                    elladen();
                }
            }

        }

        private void beendenToolStripMenuItem_Click(object sender, EventArgs e)
        {
            gridDetails.Dock = DockStyle.Fill;
            dataGridView1.Dock = DockStyle.None;
            dataGridView1.Visible = false;
            gridDetails.Visible = true;
        }

        /// <summary>
        /// bezahlt carries Column4 of a row over to the Column7 cell of the same row. This relies
        /// on Column4 being formatted first. A DBNull in Column4 leaves the value from the last row
        /// that had one.
        /// </summary>
        private void dataGridView1_CellFormatting(object sender, DataGridViewCellFormattingEventArgs e)
        {
            if (dataGridView1.Columns[e.ColumnIndex].Name == "Column4")
            {
                if (e.Value != DBNull.Value)
                {
                    bezahlt = Convert.ToDouble(e.Value);
                }
            }


            if (dataGridView1.Columns[e.ColumnIndex].Name == "Column7")
            {
                if (e.Value != DBNull.Value)
                {

                    double Betrag = Convert.ToDouble(e.Value);

                    // Column7 is coloured red when it is larger than the value taken from Column4.
                    if (bezahlt < Betrag)
                        e.CellStyle.BackColor = Color.Red;

                }
            }



        }

        private void verknüpfungAufhebenToolStripMenuItem_Click(object sender, EventArgs e)
        {

            DialogResult fResult =
MessageBox.Show("Wollen Sie die Verknüpfung löschen?", "Löschen?", MessageBoxButtons.YesNo, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1);
            if (fResult == DialogResult.Yes)
            {
                if (dataGridView1.SelectedRows.Count > 0)
                {
                    foreach (DataGridViewRow gRow in dataGridView1.SelectedRows)
                    {
                        // All links of the entry are removed and manuell is set to 1. The reload
                        // below uses the elladen query but does not run Elba_zuordnung first.
                        DBAccess.StatusSp(" delete  FROM [dbo].[Elba_Rechungid] where elbaid  = " + Convert.ToString(gRow.Cells["Column14"].Value));
                        DBAccess.StatusSp(" update [dbo].[Elba_File] set manuell =1 where id = " + Convert.ToString(gRow.Cells["Column14"].Value));


                    }
                    DataTable dtable =



                    DBAccess.Abfragetable(@"select g.id,g.Datum,g.Text,g.Betrag,g.Betragneu,g.anz, case when ((100/ g.Betrag)*g.Betragneu ) < 97 then 'offen' else 'Skonto' end as skonto from (SELECT  e.[Id] ,[Datum]    ,[Text] ,[Betrag] ,(SELECT sum(Rechnungsbetragsk) FROM [dbo].[Elba_Rechungid]  t       left outer join [dbo].rechnungen r on r.id = Rechnungid  where ElbaId= e.id ) as betragneu ,isnull(Skonto,'Skonto') as Skonto ,Count(el.[Rechnungid]) as anz  FROM [dbo].[Elba_File] e     left outer join [dbo].[Elba_Rechungid] el on ElbaId = e.id  where  ( Art = 'Gutschrift' or Art = 'ELBA' ) and verbucht is null  	 Group by e.[Id] ,[Datum]    ,[Text] ,[Betrag] ,Skonto) as g ");

                    dataGridView1.AutoGenerateColumns = false;
                    dataGridView1.DataSource = dtable;


                }

            }


        }

        private void statusAufBezahltÄndernToolStripMenuItem_Click(object sender, EventArgs e)
        {

            foreach (DataGridViewRow gRow in gridDaten.SelectedRows)
            {
                // Sets statusid to 5 for every selected invoice, one statement per row, and then
                // reruns the current search.
                DBAccess.StatusSp(" update rechnungen set statusid = 5 where id = " + Convert.ToString(gRow.Cells["rcolId"].Value));

            }
            AktualSuche();
        }

        protected override void Dispose(bool disposing)
        {
            // components is disposed only on an explicit Dispose and not from a finalizer. The
            // base class then releases the docking resources.
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }

}
