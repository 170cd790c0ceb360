/*
 * Lists imported bank statement lines that have no booking yet, split into an expenses tab for
 * negative amounts and an income tab for amounts of zero or more, each with an account combo
 * column. Files dropped on the expenses grid are read line by line into an import procedure, and
 * then a rule procedure assigns accounts. Picking a row by double-click, '+', Enter or the context
 * menu stores it in Kunde and closes the form with OK, so the caller reads the row after the
 * dialog returns. The field konto always holds the table bound to the visible tab: a tab change
 * saves it and then reloads it with the other filter.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.IO;
using System.Text;
using System.Windows.Forms;

namespace TeldaTec.Win.Fibu
{
    public partial class Bankbeleg : Form
    {
        /// <summary>
        /// Progress window, created anew for every line while importing in GetDataTable.
        /// </summary>
        Fortschritt fort;
        /// <summary>
        /// Backing value of art: it stays 0 unless the account dialog opened by toolStripButton2
        /// returns OK, which sets it to 1 and closes the form without setting DialogResult to OK,
        /// so the caller can tell that close apart from a row pick.
        /// </summary>
        int ar = 0;
        int Art;


        public Bankbeleg()
        {
            InitializeComponent();
            // The account column is built in code because its items come from a database query
            // made when the form is constructed, using the current year; it binds Fibukonto_R of
            // each line to Ktonr and shows the Konto text.
            DataGridViewComboBoxColumn columnx = new DataGridViewComboBoxColumn();
            columnx.DataSource = TeldaTec.Logik.DBAccess.fibukontooverview(DateTime.Now.Year, "", "55");
            columnx.DataPropertyName = "Fibukonto_R";
            columnx.Name = "colKonto";


            columnx.ValueMember = "Ktonr";
            columnx.DisplayMember = "Konto";
            columnx.HeaderText = "Konto";
            // Display index 1 moves the column ahead of Datum; with the Id column hidden, it is
            // the first visible column.
            columnx.DisplayIndex = 1;
            columnx.Width = 220;
            columnx.AutoSizeMode = DataGridViewAutoSizeColumnMode.None;
            gridDaten.Columns.Add(columnx);
            // A second, separate instance is needed because a grid column can belong to only one
            // grid.
            DataGridViewComboBoxColumn columnxx = new DataGridViewComboBoxColumn();
            columnxx.DataSource = TeldaTec.Logik.DBAccess.fibukontooverview(DateTime.Now.Year, "", "55");
            columnxx.DataPropertyName = "Fibukonto_R";
            columnxx.Name = "colKonto";

            columnxx.ValueMember = "Ktonr";
            columnxx.DisplayMember = "Konto";
            columnxx.HeaderText = "Konto";
            columnxx.DisplayIndex = 1;
            columnxx.Width = 220;
            columnxx.AutoSizeMode = DataGridViewAutoSizeColumnMode.None;
            gridDatene.Columns.Add(columnxx);
        }

        // ************Properties************ //
        private DataRow kunde;
        /// <summary>
        /// The statement row chosen by the user; it is set only just before the form closes with
        /// OK.
        /// </summary>
        public DataRow Kunde
        {
            get { return kunde; }
            set { kunde = value; }
        }
        // **********Ende Properties********** //

        // ************Events

        private void gridDaten_CellMouseDoubleClick(object sender, DataGridViewCellMouseEventArgs e)
        {
            // MultiSelect is off in the designer, so SelectedRows[0] is the single selected row.
            kunde = ((DataRowView)gridDaten.SelectedRows[0].DataBoundItem).Row;
            DialogResult = DialogResult.OK;
            this.Close();
        }
        private DataTable konto = null;
        private DataTable kontos = null;
        private DataTable kontosm = null;

        private Mykontogridfibukonto gridDaten;
        private ToolStrip tMenue;
        private ToolStripButton tMenueClose;
        private ToolStripSeparator toolStripSeparator6;
        private ContextMenuStrip cListe;
        private ToolStripMenuItem cListeBearbeiten;
        private TabControl tabControl1;
        private TabPage tabPage1;
        private TabPage tabPage2;
        private Mykontogridfibukonto gridDatene;
        private DataGridViewTextBoxColumn idcol;
        private DataGridViewTextBoxColumn colDatum;
        private DataGridViewTextBoxColumn Column1;
        private DataGridViewTextBoxColumn Column2;
        private DataGridViewTextBoxColumn Column3;
        private DataGridViewTextBoxColumn Column4;
        private DataGridViewTextBoxColumn Column5;
        private DataGridViewTextBoxColumn Column6;
        private DataGridViewTextBoxColumn idcola;
        private DataGridViewTextBoxColumn colDatuma;
        private DataGridViewTextBoxColumn Column1a;
        private DataGridViewTextBoxColumn Column2a;
        private DataGridViewTextBoxColumn Column3a;
        private DataGridViewTextBoxColumn Column4a;
        private DataGridViewTextBoxColumn Column7;
        private DataGridViewTextBoxColumn Column8;
        private ToolStripButton toolStripButton1;
        private ToolStripMenuItem verbuchenEinzelnToolStripMenuItem;
        private ToolStripButton toolStripButton2;


        private IContainer components = null;

        private void Bankbeleg_Shown(object sender, EventArgs e)
        {
            // Only lines with a negative amount whose id does not yet appear as Stapel in
            // fibu_BUCH, which leaves out lines already booked; because this runs on Shown, the
            // expenses tab is filled first.
            konto = TeldaTec.Logik.DBAccess.Abfragetable(" select * from  [dbo].[Fibu_Kontoauszug_Raiba] where betrag < 0  and  id not in ( select Stapel  from [dbo].[fibu_BUCH])");
            // With automatic columns off, only the designer columns and the added account column
            // are shown.
            gridDaten.AutoGenerateColumns = false;
            gridDaten.DataSource = konto;
        }
        /// <summary>
        /// Set by KeyDown and KeyPress in the grid, so the Enter handler in KeyUp acts only after a
        /// key went down in the grid itself; a KeyUp whose KeyDown happened elsewhere does nothing.
        /// </summary>
        private bool start = false;
        private void gridDaten_KeyPress(object sender, KeyPressEventArgs e)
        {
            start = true;
            // '+' picks the selected row in the same way as a double-click, but only when a row is
            // selected.
            if (e.KeyChar == '+')
            {
                if (gridDaten.SelectedRows.Count > 0)
                {
                    kunde = ((DataRowView)gridDaten.SelectedRows[0].DataBoundItem).Row;
                    DialogResult = DialogResult.OK;
                    this.Close();
                }
            }
        }
        private void gridDaten_KeyUp(object sender, KeyEventArgs e)
        {
            if (start)
                if (e.KeyCode == Keys.Return)
                {
                    string abfr = gridDaten.SelectedRows[0].Cells[0].Value.ToString();
                    // Releasing Enter returns the selected row as Kunde and closes with OK.
                    kunde = ((DataRowView)gridDaten.SelectedRows[0].DataBoundItem).Row;
                    DialogResult = DialogResult.OK;
                    this.Close();
                }
        }

        private void gridDaten_MouseClick(object sender, MouseEventArgs e)
        {

            // On a right-click over a cell, an unselected row under the mouse replaces the current
            // selection, so the context menu acts on that row; clicks on headers or empty space
            // show no menu.
            DataGridView.HitTestInfo hitTestInfo = gridDaten.HitTest(e.X, e.Y);
            if (e.Button == MouseButtons.Right)
            {
                hitTestInfo = gridDaten.HitTest(e.X, e.Y);
                if (hitTestInfo.Type == DataGridViewHitTestType.Cell)
                    if (!gridDaten.Rows[hitTestInfo.RowIndex].Selected)
                    {
                        gridDaten.ClearSelection();
                        gridDaten.Rows[hitTestInfo.RowIndex].Selected = true;
                    }
                DataGridView.HitTestInfo gridViewHit = gridDaten.HitTest(e.X, e.Y);
                if (gridViewHit.Type == DataGridViewHitTestType.Cell)
                {
                    gridDaten.Rows[gridViewHit.RowIndex].Selected = true;
                    cListe.Show(gridDaten, e.Location);
                }
            }
        }

        private void cListeBearbeiten_Click(object sender, EventArgs e)
        {
            // The context menu is shared by both grids, so the target grid is chosen by the tab
            // text, which must match the designer text "Einnahmen".
            DataGridView grid = tabControl1.SelectedTab.Text == "Einnahmen" ? gridDatene : gridDaten;
            if (grid.SelectedRows.Count > 0)
            {
                // The rule dialog gets the selected line; when it returns OK, Open runs the rules
                // again and reloads the list.
                Bankbeleg_Regel dlg = new Bankbeleg_Regel(((DataRowView)grid.SelectedRows[0].DataBoundItem).Row);

                if (dlg.ShowDialog() == DialogResult.OK)
                {
                    Open(((DataRowView)grid.SelectedRows[0].DataBoundItem).Row);
                }
            }
        }

        /// <summary>After a new rule: the rules applied to the lines without an account, the list read again.</summary>
        private void Open(DataRow rowDaten)
        {
            TeldaTec.Logik.DBAccess.StatusSp(" [dbo].[Fibu_Regel_be]");
            Bankbeleg_Shown(this, EventArgs.Empty);
        }

        private void gridDaten_KeyDown(object sender, KeyEventArgs e)
        {
            start = true;
        }

        private void gridDaten_DragEnter(object sender, DragEventArgs e)
        {
            // Any dragged data is accepted as a copy; DragDrop then reads it as a list of file
            // paths.
            e.Effect = DragDropEffects.Copy;
        }

        private void gridDaten_DragDrop(object sender, DragEventArgs e)
        {
            if (e.Effect == DragDropEffects.Copy)
            {
                string[] FileList = (string[])e.Data.GetData(DataFormats.FileDrop);

                // Every dropped file is imported in turn, and the rule procedure then runs once
                // for all of them.
                foreach (string File in FileList)
                    GetDataTable(File, ';');



                TeldaTec.Logik.DBAccess.StatusSp(" [dbo].[Fibu_Regel_be]");
                // Lets the grid repaint before the modal message box blocks the UI.
                Application.DoEvents();
                MessageBox.Show("ELBA File erfolgreich importiert!", "Elba", MessageBoxButtons.OK, MessageBoxIcon.Warning);

            }
        }

        /// <summary>
        /// Doubles single quotes so a value fits inside a quoted SQL literal, for example it's
        /// becomes it''s.
        /// </summary>
        private static string Sql(string wert)
        {
            return wert.Replace("'", "''");
        }

        private void GetDataTable(string path, char seperator)
        {

            // The first pass only counts the lines, giving the total for the progress display.
            FileStream fs = new FileStream(path, FileMode.Open);

            int rows = 0;
            bool kopfzeile = true;
            bool importieren = true;
            Application.DoEvents();
            using (StreamReader reader = new StreamReader(fs, Encoding.Default))
            {
                while (reader.Peek() > -1)
                {



                    string line = reader.ReadLine();
                    rows++;
                }
                reader.Close();
                fs.Close();
            }
            FileStream fss = new FileStream(path, FileMode.Open);

            using (StreamReader reader = new StreamReader(fss, Encoding.Default))
            {
                // Starts at 1, so the first line is shown as 1 of the total.
                int progress = 1;
                while (reader.Peek() > -1)
                {
                    Application.DoEvents();

                    // A new progress window is opened for each line and closed at the end of that
                    // loop pass.
                    fort = new Fortschritt(progress.ToString(), rows.ToString(), "Datenimport läuft  Bitte warten!");
                    fort.Show();

                    progress++;
                    Application.DoEvents();
                    string line = reader.ReadLine();
                    string[] split = line.Split(seperator);

                    // The first line whose first field is "Buchungsdatum" is treated as the
                    // header: the next line is read in the same pass and imported instead, and
                    // kopfzeile false means no later line is skipped.
                    if (kopfzeile & split[0] == "Buchungsdatum")
                    {
                        kopfzeile = false;
                        line = reader.ReadLine();
                        split = line.Split(seperator);
                        importieren = true;
                    }

                    // Fields are passed by position to the import procedure; amounts get a decimal
                    // point in place of the comma, and some fields also lose their quotes, so
                    // "-12,50" becomes -12.50. A line with fewer than 22 fields throws an index
                    // exception.
                    if (importieren)
                        TeldaTec.Logik.DBAccess.StatusSp(" [dbo].[Raiba_import] '" + Sql(split[5]) + "','" + Sql(split[6].Replace(",", ".")) + "','" + Sql(split[7].Replace(",", ".").Replace("\"", string.Empty)) + "','" + Sql(split[10]) + "','" + Sql(split[11]) + "','" + Sql(split[13]) + "','" + Sql(split[15]) + "','" + Sql(split[16]) + "','" + Sql(split[17]) + "','" + Sql(split[18]) + "','" + Sql(split[21].Replace(",", ".").Replace("\"", string.Empty)) + "'");

                    fort.Close();
                }
                fort.Close();
                reader.Close();
                fss.Close();
            }
            // After the import the expenses grid shows every statement line, booked or not and of
            // either sign, with automatic columns, until the next filtered reload.
            konto = TeldaTec.Logik.DBAccess.Abfragetable(" select * from  [dbo].[Fibu_Kontoauszug_Raiba] ");
            gridDaten.AutoGenerateColumns = true;
            gridDaten.DataSource = konto;
            fort.Close();
            fort.Close();
        }

        private void tabControl1_SelectedIndexChanged(object sender, EventArgs e)
        {
            // When leaving a grid, its pending edit is committed first so that a changed account
            // reaches konto before the table is saved to Fibu_Bankbelege; only then is konto
            // replaced by the other tab's query.
            if (tabControl1.SelectedTab.Text == "Ausgaben") // Aufwandskonten
            {
                this.gridDatene.EndEdit();
                // The binding context, indexed by the grid's data source, gives the
                // CurrencyManager of that table; EndCurrentEdit pushes the edited row into the
                // DataTable.
                CurrencyManager currencyManagerx = (CurrencyManager)this.BindingContext[gridDatene.DataSource];
                currencyManagerx.EndCurrentEdit();
                TeldaTec.Logik.DBAccess.FibuUpdateTable(konto, "Fibu_Bankbelege", 0);
                konto = TeldaTec.Logik.DBAccess.Abfragetable(" select * from  [dbo].[Fibu_Kontoauszug_Raiba] where betrag < 0 and  id not in ( select Stapel  from [dbo].[fibu_BUCH])");
                gridDaten.AutoGenerateColumns = false;
                gridDaten.DataSource = konto;
            }
            // The condition is >= 0, so a line with a zero amount appears under income and never
            // under expenses.
            if (tabControl1.SelectedTab.Text == "Einnahmen") // Ertragskonten
            {
                this.gridDaten.EndEdit();
                CurrencyManager currencyManagerx = (CurrencyManager)this.BindingContext[gridDaten.DataSource];
                currencyManagerx.EndCurrentEdit();
                TeldaTec.Logik.DBAccess.FibuUpdateTable(konto, "Fibu_Bankbelege", 0);
                konto = TeldaTec.Logik.DBAccess.Abfragetable(" select * from  [dbo].[Fibu_Kontoauszug_Raiba] where betrag >= 0 and  id not in ( select Stapel  from [dbo].[fibu_BUCH]) ");
                gridDatene.AutoGenerateColumns = false;
                gridDatene.DataSource = konto;
            }

        }

        private void gridDatene_MouseClick(object sender, MouseEventArgs e)
        {
            DataGridView.HitTestInfo hitTestInfo = gridDatene.HitTest(e.X, e.Y);
            if (e.Button == MouseButtons.Right)
            {
                hitTestInfo = gridDatene.HitTest(e.X, e.Y);
                if (hitTestInfo.Type == DataGridViewHitTestType.Cell)
                    if (!gridDatene.Rows[hitTestInfo.RowIndex].Selected)
                    {
                        gridDatene.ClearSelection();
                        gridDatene.Rows[hitTestInfo.RowIndex].Selected = true;
                    }
                DataGridView.HitTestInfo gridViewHit = gridDatene.HitTest(e.X, e.Y);
                if (gridViewHit.Type == DataGridViewHitTestType.Cell)
                {
                    gridDatene.Rows[gridViewHit.RowIndex].Selected = true;
                    cListe.Show(gridDatene, e.Location);
                }
            }
        }

        private void toolStripButton1_Click(object sender, EventArgs e)
        {
            // Books the statement lines through the procedure, then reloads the visible tab so
            // that lines which now have a Stapel entry in fibu_BUCH drop out of the list.
            TeldaTec.Logik.DBAccess.StatusSp("[dbo].[FibubuchInsert_bank]");

            if ((tabControl1.SelectedTab.Text == "Einnahmen"))
            {
                konto = TeldaTec.Logik.DBAccess.Abfragetable(" select * from  [dbo].[Fibu_Kontoauszug_Raiba] where betrag >= 0 and  id not in ( select Stapel  from [dbo].[fibu_BUCH]) ");
                gridDatene.AutoGenerateColumns = false;
                gridDatene.DataSource = konto;
            }
            else
            {
                konto = TeldaTec.Logik.DBAccess.Abfragetable(" select * from  [dbo].[Fibu_Kontoauszug_Raiba] where betrag < 0 and  id not in ( select Stapel  from [dbo].[fibu_BUCH]) ");
                gridDaten.AutoGenerateColumns = false;
                gridDaten.DataSource = konto;
            }

        }

        private void tMenueClose_Click(object sender, EventArgs e)
        {
            Close();
        }

        private void verbuchenEinzelnToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Returns the selected row of the visible tab's grid as Kunde, the same result as a
            // double-click on the expenses grid.
            DataGridView grid = tabControl1.SelectedTab.Text == "Einnahmen" ? gridDatene : gridDaten;
            if (grid.SelectedRows.Count > 0)
            {
                kunde = ((DataRowView)grid.SelectedRows[0].DataBoundItem).Row;
                DialogResult = DialogResult.OK;
                this.Close();
            }
        }

        /// <summary>
        /// Read by the caller after closing: 1 means the account dialog was confirmed, 0 means it
        /// was not.
        /// </summary>
        public int art
        {
            get { return ar; }
            set { ar = value; }
        }

        private void toolStripButton2_Click(object sender, EventArgs e)
        {
            // Opens the account dialog with fixed arguments; on OK this form closes and Kunde
            // keeps its earlier value.
            Fibu_Konten dlg = new Fibu_Konten("%", "0", 2, "2019");
            if (dlg.ShowDialog() == DialogResult.OK)
            {
                ar = 1;
                this.Close();
            }
        }
    }
}
