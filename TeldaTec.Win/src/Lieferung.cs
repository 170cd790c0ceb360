/*
 * Shows and edits one delivery note. When the form is first shown, it opens the goods grid for id
 * as a Lieferung, copies the note number and date into the header fields, applies the column
 * layout for art, and adds one checkable menu entry per column. Ticking an entry shows or hides
 * that column, and the menu's save item stores the layout. The grid's NewSum event refreshes both
 * totals. Saving writes the header, then the rows, and closes with OK; cancelling closes with
 * Cancel.
 */
#region

using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using TeldaTec.Logik;
using Registrierkasse;
using RchTxtBox = System.Windows.Forms.RichTextBox;

#endregion

namespace TeldaTec.Win
{
    /// <summary>
    /// Form for one delivery note: goods grid, note number, date and live totals, all loaded and
    /// saved through the grid by id.
    /// </summary>
    public class Lieferung : Form
    {
        /// <summary>
        /// Layout key passed to both ColSettingsLoad and ColSettingsSave; it is fixed at
        /// construction.
        /// </summary>
        private readonly int art;
        /// <summary>
        /// The one record this form opens and saves; the header and the rows are both written under
        /// it.
        /// </summary>
        private readonly long id;
        /// <summary>
        /// Set in Lieferung_Shown just before it is passed to Open.
        /// </summary>
        private RvsTyp rvstype;

        private SplitContainer splitContainer1;
        private GridWaren gridWaren1;
        private ToolStrip tMain;
        private ToolStripButton tMainClose;
        private ToolStripButton tMainSave;
        private ToolStripButton tMainCancel;
        private ToolStripSeparator tMainSep1;
        private ToolStripDropDownButton tMainCol;
        private ToolStripMenuItem tMainColSave;
        private ToolStripSeparator tMainColSep1;
        private ToolStripSeparator toolStripSeparator1;
        private ToolStripSeparator toolStripSeparator5;
        private GroupBox groupBox1;
        private Label lblName2L;
        private TextBox txtNr;
        private DateTimePicker dateTimePicker1;
        private Label label1;
        private SplitContainer splitContainer2;
        private Label lblSummeNetto;
        private TextBox txtSummeNetto;
        private Label lblSummeBrutto;
        private TextBox txtSummeBrutto;
        private IContainer components = null;

        /// <summary>
        /// u is not used; art picks the column layout that the grid loads and saves.
        /// </summary>
        public Lieferung(long id, int u, int art)
        {
            // The fields are assigned after the controls exist; nothing reads them until the Shown
            // event.
            InitializeComponent();
            this.art = art;
            this.id = id;
        }

        private void tMainClose_Click(object sender, EventArgs e)
        {
            Close();
        }

        /// <summary>
        /// Runs after the form is first shown. The grid must be opened before number and date are
        /// read from it.
        /// </summary>
        private void Lieferung_Shown(object sender, EventArgs e)
        {
            rvstype = RvsTyp.Lieferung;
            gridWaren1.Open(rvstype, id);

            // Edits to txtNr stay local until Save passes the text back to the grid.
            txtNr.Text = gridWaren1.LieferNr;
            // A single space from the grid falls back to the current time; any other value is read
            // as a date (Mono's picker takes as Text only its own display format).
            if (gridWaren1.LieferDatum != " ") dateTimePicker1.Value = Convert.ToDateTime(gridWaren1.LieferDatum);
            else dateTimePicker1.Value = DateTime.Now;

            // The layout must be applied before the loop below reads col.Visible, so the menu
            // ticks match the visible columns.
            gridWaren1.ColSettingsLoad(art, 1);

            gridWaren1.ColSettingsLoad(art, 1);
            gridWaren1.ColSettingsLoad(art, 1);

            // alle Columns in Menus einlesen
            foreach (DataGridViewColumn col in gridWaren1.Columns)
                if (col.Name != "colId" && col.Name != "colSetId" && col.Name != "colartikelnr" && col.Name != "colart")
                {
                    // Id, set id, article number and type columns get no menu entry and can't be
                    // hidden here. Tag keeps the column name for item_Click.
                    var item = new ToolStripMenuItem(col.HeaderText);
                    // With CheckOnClick, Checked flips before Click is raised, so item_Click sees
                    // the new state.
                    item.CheckOnClick = true;
                    item.Tag = col.Name;
                    item.Size = new System.Drawing.Size(167, 22);
                    item.Click += item_Click;
                    // Setting Checked here raises CheckedChanged, not Click, so building the menu
                    // changes no column.
                    item.Checked = col.Visible;
                    // Entries go below tMainColSave and its separator. Shown fires once per form,
                    // so they are added once.
                    tMainCol.DropDownItems.Add(item);
                }
        }

        /// <summary>
        /// Only items built in Lieferung_Shown use this handler, so Tag always holds an existing
        /// column name.
        /// </summary>
        private void item_Click(object sender, EventArgs e)
        {
            var item = (ToolStripMenuItem) sender;
            // The column name comes from Tag, and the already toggled check state becomes the
            // column's visibility.
            gridWaren1.Columns[item.Tag.ToString()].Visible = item.Checked;
        }

        /// <summary>
        /// Header first, then Save1 for the same id. Always returns true; exceptions from the grid
        /// reach the caller.
        /// </summary>
        private bool Save()
        {
            // The date goes over as text in the current culture's format.
            gridWaren1.Save(id, txtNr.Text, dateTimePicker1.Value.ToString());
            gridWaren1.Save1(id);
            return true;
        }

        private void tMainSave_Click(object sender, EventArgs e)
        {
            // If Save throws, DialogResult and Close are never reached and the form stays open.
            Save();
            // OK lets the opener tell a save from a plain close.
            DialogResult = DialogResult.OK;
            Close();
        }

        private void txtName2L_TextChanged(object sender, EventArgs e)
        {
        }

        private void tMainColSave_Click(object sender, EventArgs e)
        {
            // Stores the current column visibility under art.
            gridWaren1.ColSettingsSave(art, 0);
        }

        private void splitContainer2_Panel2_Paint(object sender, PaintEventArgs e)
        {
        }

        private void splitContainer2_SplitterMoved(object sender, SplitterEventArgs e)
        {
        }

        /// <summary>
        /// Rounding is for display only and rounds halves to even, e.g. 12.125 shows as 12.12.
        /// </summary>
        private void gridWaren1_NewSum(object sender, SumEventArgs e)
        {
            // ToString uses the current culture, so the decimal separator follows the system
            // settings.
            txtSummeNetto.Text = Math.Round(e.SumNetto, 2).ToString();
            txtSummeBrutto.Text = Math.Round(e.SumBrutto, 2).ToString();
        }

        /// <summary>
        /// Closes without saving; the opener reads nothing again.
        /// </summary>
        private void tMainCancel_Click(object sender, EventArgs e)
        {
            // Only the DialogResult differs from the Close button's handler.
            DialogResult = DialogResult.Cancel;
            Close();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Layout is suspended while the controls are built and resumed at the end, so positions
        /// are computed once. The Shown and NewSum handlers that drive the form are attached here.
        /// label1 starts hidden, so the date picker shows without its caption.
        /// </summary>
        private void InitializeComponent()
        {
            splitContainer1 = new SplitContainer();
            groupBox1 = new GroupBox();
            dateTimePicker1 = new DateTimePicker();
            label1 = new Label();
            lblName2L = new Label();
            txtNr = new TextBox();
            tMain = new ToolStrip();
            tMainClose = new ToolStripButton();
            tMainSave = new ToolStripButton();
            tMainCancel = new ToolStripButton();
            tMainSep1 = new ToolStripSeparator();
            tMainCol = new ToolStripDropDownButton();
            tMainColSave = new ToolStripMenuItem();
            tMainColSep1 = new ToolStripSeparator();
            toolStripSeparator1 = new ToolStripSeparator();
            toolStripSeparator5 = new ToolStripSeparator();
            splitContainer2 = new SplitContainer();
            gridWaren1 = new GridWaren();
            lblSummeNetto = new Label();
            txtSummeNetto = new TextBox();
            lblSummeBrutto = new Label();
            txtSummeBrutto = new TextBox();
            ((ISupportInitialize) splitContainer1).BeginInit();
            splitContainer1.Panel1.SuspendLayout();
            splitContainer1.Panel2.SuspendLayout();
            splitContainer1.SuspendLayout();
            groupBox1.SuspendLayout();
            tMain.SuspendLayout();
            ((ISupportInitialize) splitContainer2).BeginInit();
            splitContainer2.Panel1.SuspendLayout();
            splitContainer2.Panel2.SuspendLayout();
            splitContainer2.SuspendLayout();
            SuspendLayout();
            // 
            // splitContainer1
            // 
            splitContainer1.Dock = DockStyle.Fill;
            splitContainer1.Location = new Point(0, 0);
            splitContainer1.Name = "splitContainer1";
            splitContainer1.Orientation = Orientation.Horizontal;
            splitContainer1.Panel1.Controls.Add(groupBox1);
            splitContainer1.Panel1.Controls.Add(tMain);
            splitContainer1.Panel2.Controls.Add(splitContainer2);
            splitContainer1.Size = new System.Drawing.Size(1122, 576);
            splitContainer1.SplitterDistance = 75;
            splitContainer1.TabIndex = 0;
            // 
            // groupBox1
            // 
            groupBox1.Controls.Add(dateTimePicker1);
            groupBox1.Controls.Add(label1);
            groupBox1.Controls.Add(lblName2L);
            groupBox1.Controls.Add(txtNr);
            groupBox1.Location = new Point(3, 29);
            groupBox1.Name = "groupBox1";
            groupBox1.Size = new System.Drawing.Size(1140, 50);
            groupBox1.TabIndex = 11;
            groupBox1.TabStop = false;
            groupBox1.Text = "Liefer - Daten";
            // 
            // dateTimePicker1
            // 
            dateTimePicker1.Location = new Point(502, 20);
            dateTimePicker1.Name = "dateTimePicker1";
            dateTimePicker1.Size = new System.Drawing.Size(200, 20);
            dateTimePicker1.TabIndex = 10;
            // 
            // label1
            // 
            label1.AutoSize = true;
            label1.Location = new Point(395, 27);
            label1.Name = "label1";
            label1.Size = new System.Drawing.Size(101, 13);
            label1.TabIndex = 9;
            label1.Text = "Lieferschein Datum:";
            label1.Visible = false;
            // 
            // lblName2L
            // 
            lblName2L.AutoSize = true;
            lblName2L.Location = new Point(38, 27);
            lblName2L.Name = "lblName2L";
            lblName2L.Size = new System.Drawing.Size(84, 13);
            lblName2L.TabIndex = 7;
            lblName2L.Text = "Lieferschein Nr.:";
            // 
            // txtNr
            // 
            txtNr.Location = new Point(128, 24);
            txtNr.Name = "txtNr";
            txtNr.Size = new System.Drawing.Size(226, 20);
            txtNr.TabIndex = 8;
            txtNr.TextChanged += txtName2L_TextChanged;
            // 
            // tMain
            // 
            tMain.GripStyle = ToolStripGripStyle.Hidden;
            tMain.Items.AddRange(new ToolStripItem[]
            {
                tMainClose, tMainSave, tMainCancel, tMainSep1, tMainCol, toolStripSeparator1, toolStripSeparator5
            });
            tMain.Location = new Point(0, 0);
            tMain.Name = "tMain";
            tMain.Padding = new Padding(5, 0, 5, 0);
            tMain.RenderMode = ToolStripRenderMode.Professional;
            tMain.Size = new System.Drawing.Size(1122, 25);
            tMain.TabIndex = 10;
            tMain.Text = "toolStrip1";
            // 
            // tMainClose
            // 
            tMainClose.Image = Properties.Resources.Back;
            tMainClose.ImageTransparentColor = Color.Magenta;
            tMainClose.Name = "tMainClose";
            tMainClose.Size = new System.Drawing.Size(78, 22);
            tMainClose.Text = "Schließen";
            tMainClose.Click += tMainClose_Click;
            // 
            // tMainSave
            // 
            tMainSave.Image = Properties.Resources.Speichern;
            tMainSave.ImageTransparentColor = Color.Magenta;
            tMainSave.Name = "tMainSave";
            tMainSave.Size = new System.Drawing.Size(79, 22);
            tMainSave.Text = "Speichern";
            tMainSave.Click += tMainSave_Click;
            // 
            // tMainCancel
            // 
            tMainCancel.Image = Properties.Resources.Critical;
            tMainCancel.ImageTransparentColor = Color.Magenta;
            tMainCancel.Name = "tMainCancel";
            tMainCancel.Size = new System.Drawing.Size(85, 22);
            tMainCancel.Text = "Abbrechen";
            tMainCancel.Click += tMainCancel_Click;
            // 
            // tMainSep1
            // 
            tMainSep1.Name = "tMainSep1";
            tMainSep1.Size = new System.Drawing.Size(6, 25);
            // 
            // tMainCol
            // 
            tMainCol.DisplayStyle = ToolStripItemDisplayStyle.Image;
            tMainCol.DropDownItems.AddRange(new ToolStripItem[] {tMainColSave, tMainColSep1});
            tMainCol.Image = Properties.Resources.Tabelle;
            tMainCol.ImageTransparentColor = Color.Magenta;
            tMainCol.Name = "tMainCol";
            tMainCol.Size = new System.Drawing.Size(29, 22);
            tMainCol.Text = "Spalten speichern";
            // 
            // tMainColSave
            // 
            tMainColSave.Name = "tMainColSave";
            tMainColSave.Size = new System.Drawing.Size(167, 22);
            tMainColSave.Text = "Spalten speichern";
            tMainColSave.Click += tMainColSave_Click;
            // 
            // tMainColSep1
            // 
            tMainColSep1.Name = "tMainColSep1";
            tMainColSep1.Size = new System.Drawing.Size(164, 6);
            // 
            // toolStripSeparator1
            // 
            toolStripSeparator1.Name = "toolStripSeparator1";
            toolStripSeparator1.Size = new System.Drawing.Size(6, 25);
            // 
            // toolStripSeparator5
            // 
            toolStripSeparator5.Name = "toolStripSeparator5";
            toolStripSeparator5.Size = new System.Drawing.Size(6, 25);
            // 
            // splitContainer2
            // 
            splitContainer2.Dock = DockStyle.Fill;
            splitContainer2.Location = new Point(0, 0);
            splitContainer2.Name = "splitContainer2";
            splitContainer2.Orientation = Orientation.Horizontal;
            splitContainer2.Panel1.Controls.Add(gridWaren1);
            splitContainer2.Panel2.Controls.Add(lblSummeNetto);
            splitContainer2.Panel2.Controls.Add(txtSummeNetto);
            splitContainer2.Panel2.Controls.Add(lblSummeBrutto);
            splitContainer2.Panel2.Controls.Add(txtSummeBrutto);
            splitContainer2.Panel2.Paint += splitContainer2_Panel2_Paint;
            splitContainer2.Size = new System.Drawing.Size(1122, 497);
            splitContainer2.SplitterDistance = 451;
            splitContainer2.TabIndex = 2;
            splitContainer2.SplitterMoved += splitContainer2_SplitterMoved;
            // 
            // gridWaren1
            // 
            gridWaren1.Dock = DockStyle.Fill;
            gridWaren1.Location = new Point(0, 0);
            gridWaren1.Name = "gridWaren1";
            gridWaren1.ReadOnly = false;
            gridWaren1.RowCount = 1;
            gridWaren1.Size = new System.Drawing.Size(1122, 451);
            gridWaren1.TabIndex = 1;
            gridWaren1.NewSum += gridWaren1_NewSum;
            // 
            // lblSummeNetto
            // 
            lblSummeNetto.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            lblSummeNetto.AutoSize = true;
            lblSummeNetto.Location = new Point(532, 13);
            lblSummeNetto.Name = "lblSummeNetto";
            lblSummeNetto.Size = new System.Drawing.Size(72, 13);
            lblSummeNetto.TabIndex = 4;
            lblSummeNetto.Text = "Summe netto:";
            // 
            // txtSummeNetto
            // 
            txtSummeNetto.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            txtSummeNetto.Location = new Point(607, 10);
            txtSummeNetto.Name = "txtSummeNetto";
            txtSummeNetto.ReadOnly = true;
            txtSummeNetto.Size = new System.Drawing.Size(100, 20);
            txtSummeNetto.TabIndex = 2;
            txtSummeNetto.Text = "0";
            txtSummeNetto.TextAlign = HorizontalAlignment.Right;
            // 
            // lblSummeBrutto
            // 
            lblSummeBrutto.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            lblSummeBrutto.AutoSize = true;
            lblSummeBrutto.Location = new Point(713, 13);
            lblSummeBrutto.Name = "lblSummeBrutto";
            lblSummeBrutto.Size = new System.Drawing.Size(75, 13);
            lblSummeBrutto.TabIndex = 5;
            lblSummeBrutto.Text = "Summe brutto:";
            // 
            // txtSummeBrutto
            // 
            txtSummeBrutto.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            txtSummeBrutto.Location = new Point(794, 10);
            txtSummeBrutto.Name = "txtSummeBrutto";
            txtSummeBrutto.ReadOnly = true;
            txtSummeBrutto.Size = new System.Drawing.Size(100, 20);
            txtSummeBrutto.TabIndex = 3;
            txtSummeBrutto.Text = "0";
            txtSummeBrutto.TextAlign = HorizontalAlignment.Right;
            // 
            // Lieferung
            // 
            AutoScaleDimensions = new SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            ClientSize = new System.Drawing.Size(1122, 576);
            Controls.Add(splitContainer1);
            Name = "Lieferung";
            Text = "Lieferung";
            Shown += Lieferung_Shown;
            splitContainer1.Panel1.ResumeLayout(false);
            splitContainer1.Panel1.PerformLayout();
            splitContainer1.Panel2.ResumeLayout(false);
            ((ISupportInitialize) splitContainer1).EndInit();
            splitContainer1.ResumeLayout(false);
            groupBox1.ResumeLayout(false);
            groupBox1.PerformLayout();
            tMain.ResumeLayout(false);
            tMain.PerformLayout();
            splitContainer2.Panel1.ResumeLayout(false);
            splitContainer2.Panel2.ResumeLayout(false);
            splitContainer2.Panel2.PerformLayout();
            ((ISupportInitialize) splitContainer2).EndInit();
            splitContainer2.ResumeLayout(false);
            ResumeLayout(false);
        }
    }
}
