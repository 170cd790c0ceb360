/*
 * Dialog that lets the user pick or build a text and hands it back through Uber after the dialog
 * closes with OK. With art 21 it shows two numeric text boxes that buttons step up and down, and
 * Übernehmen joins them; any other art lists rows loaded by Logik.DBAccess.BezeichnungSelect and
 * returns the Text of the row the user selects. The erste flag, set by Shown and read by
 * SelectionChanged, keeps the grid's binding selection from closing the dialog early. Callers show
 * it modally and read Uber once it returns.
 */
namespace TeldaTec.Win
{
    #region Using Directives

    using System;
    using System.ComponentModel;
    using System.Data;
    using System.Drawing;
    using System.Drawing.Drawing2D;
    using System.Windows.Forms;

    #endregion

    /// <summary>
    /// Suchformular
    /// </summary>
    public class Suchen : Form
    {
        #region Fields

        private int Art;
        private DataTable datalager;
        private string uber;
        private DataRow kunde;
        private string h;
        private ToolStrip tMenue;
        private ToolStripButton tMenueClose;
        private ToolStripSeparator toolStripSeparator6;
        private DataGridViewTextBoxColumn dataGridViewTextBoxColumn1;
        private GroupBox groupBox1;
        private Button button1;
        private Label label1;
        private TextBox txt2;
        private TextBox txt1;
        private Button button4;
        private Button button2;
        private Button button5;
        private DataGridView dataGridView1;
        private DataGridViewTextBoxColumn Column1;
        private Button button3;
        /// <summary>
        /// Stays false until Shown fires, so only selections the user makes after display are
        /// accepted.
        /// </summary>
        private bool erste = false;
        private IContainer components = null;

        #endregion

        #region Constructors

        /// <summary>
        /// Konstruiert Suchformular
        /// </summary>
        /// <param name="art">Art der Auswahl</param>
        /// <param name="zahl">Textvorgabe</param>
        public Suchen(short art, string zahl)
        {
            InitializeComponent();

            this.h = zahl;
            // Mode 21 edits a two-part number instead of listing texts. zahl must split into at
            // least two parts, e.g. "12,30" gives 12 and 30.
            if (art == 21)
            {
                this.dataGridView1.Visible = false;
                // Any of the four separators works, e.g. "8:15" gives 8 and 15. Parts after the
                // second are ignored, and fewer than two parts throws on split[1].
                var split = zahl.Split(new char[] { ' ', ',', '.', ':' });
                this.txt1.Text = split[0];
                this.txt2.Text = split[1];
            }
            else
            {
                this.dataGridView1.Visible = true;
                // Fill replaces the designer position at x 305, so the grid covers the whole group
                // box.
                this.dataGridView1.Dock = DockStyle.Fill;
                // Rows must carry a "Text" column, which both the grid column and the selection
                // handler read.
                this.datalager = Logik.DBAccess.BezeichnungSelect(art);
                // Only the designer column bound to "Text" is shown.
                this.dataGridView1.AutoGenerateColumns = false;

                this.dataGridView1.DataSource = this.datalager;
            }
        }

        #endregion

        #region Public Properties

        /// <summary>
        /// Suchergebniss
        /// </summary>
        public string Uber
        {
            // Null until a grid selection or Übernehmen sets it, and Zurück leaves it unchanged.
            get
            {
                return this.uber;
            }

            set { this.uber = value; }
        }

        #endregion

        #region Protected Methods

        /// <summary>
        /// Releases the designer container when there is one, then lets the base form dispose its
        /// controls.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && this.components != null)
            {
                this.components.Dispose();
            }

            base.Dispose(disposing);
        }

        #endregion

        #region Private Methods

        /// <summary>
        /// On a modal dialog this ends ShowDialog with Cancel and does not touch uber.
        /// </summary>
        private void tMenueClose_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        private void dataGridView1_SelectionChanged(object sender, EventArgs e)
        {
            // Binding selects a row before the form is shown. Without this flag the dialog would
            // close at once with that row.
            if (this.erste && this.dataGridView1.SelectedRows.Count > 0)
            {
                // The source is a DataTable, so each bound item is a DataRowView whose Row is the
                // underlying DataRow.
                this.kunde = ((DataRowView)this.dataGridView1.SelectedRows[0].DataBoundItem).Row;
                // A DBNull value converts to an empty string.
                this.uber = Convert.ToString(this.kunde["Text"]);
                // Setting DialogResult closes the modal dialog, so a single selection ends the
                // search.
                this.DialogResult = DialogResult.OK;
            }
        }

        private void Suchen_Shown(object sender, EventArgs e)
        {
            // Runs after the first display, when the binding's own selection has already happened.
            this.erste = true;
        }

        private void button1_Click(object sender, EventArgs e)
        {
            // Convert.ToInt16 throws on empty, non-numeric or out-of-range text. The stepped value
            // has no upper or lower limit.
            int k = Convert.ToInt16(this.txt1.Text);
            // The sum is done in int, e.g. "32767" becomes "32768", which the next click can't
            // parse as a short.
            this.txt1.Text = (k + 1).ToString();
        }

        private void button2_Click(object sender, EventArgs e)
        {
            int k = Convert.ToInt16(this.txt1.Text);
            // Goes below zero freely, e.g. "0" becomes "-1".
            this.txt1.Text = (k - 1).ToString();
        }

        private void button4_Click(object sender, EventArgs e)
        {
            int k = Convert.ToInt16(this.txt2.Text);
            // The second part steps by ten, e.g. 30 becomes 20.
            this.txt2.Text = (k - 10).ToString();
        }

        private void button3_Click(object sender, EventArgs e)
        {
            int k = Convert.ToInt16(this.txt2.Text);
            // Plus ten, e.g. 50 becomes 60.
            this.txt2.Text = (k + 10).ToString();
        }

        private void button5_Click(object sender, EventArgs e)
        {
            // The parts are joined with a comma, e.g. 12 and 40 give "12,40", which the
            // constructor can split again.
            this.uber = this.txt1.Text + "," + this.txt2.Text;
            // Hand-typed text in either box is returned as typed, without the parse done by the
            // step buttons.
            this.DialogResult = DialogResult.OK;
        }

        private void button1_MouseDown(object sender, MouseEventArgs e)
        {
        }

        /// <summary>
        /// Designer layout. button1 and button3 sit above txt1 and txt2 and raise them, while
        /// button2 and button4 sit below and lower them. Column1 binds the grid to "Text".
        /// </summary>
        private void InitializeComponent()
        {
            this.tMenue = new ToolStrip();
            this.tMenueClose = new ToolStripButton();
            this.toolStripSeparator6 = new ToolStripSeparator();
            this.groupBox1 = new GroupBox();
            this.dataGridView1 = new DataGridView();
            this.Column1 = new DataGridViewTextBoxColumn();
            this.button5 = new Button();
            this.button4 = new Button();
            this.button2 = new Button();
            this.button1 = new Button();
            this.label1 = new Label();
            this.txt2 = new TextBox();
            this.txt1 = new TextBox();
            this.button3 = new Button();
            this.dataGridViewTextBoxColumn1 = new DataGridViewTextBoxColumn();
            this.tMenue.SuspendLayout();
            this.groupBox1.SuspendLayout();
            ((ISupportInitialize)this.dataGridView1).BeginInit();
            this.SuspendLayout();

            // tMenue
            this.tMenue.GripStyle = ToolStripGripStyle.Hidden;
            this.tMenue.Items.AddRange(new ToolStripItem[] { this.tMenueClose, this.toolStripSeparator6 });
            this.tMenue.Location = new Point(0, 0);
            this.tMenue.Name = "tMenue";
            this.tMenue.Padding = new Padding(5, 0, 5, 0);
            this.tMenue.RenderMode = ToolStripRenderMode.Professional;
            this.tMenue.Size = new Size(459, 25);
            this.tMenue.TabIndex = 12;
            this.tMenue.Text = "Menue";

            // tMenueClose
            this.tMenueClose.Image = Properties.Resources.Back;
            this.tMenueClose.ImageTransparentColor = Color.Magenta;
            this.tMenueClose.Name = "tMenueClose";
            this.tMenueClose.Size = new Size(64, 22);
            this.tMenueClose.Text = "Zurück";
            this.tMenueClose.Click += new EventHandler(this.tMenueClose_Click);

            // toolStripSeparator6
            this.toolStripSeparator6.Name = "toolStripSeparator6";
            this.toolStripSeparator6.Size = new Size(6, 25);

            // groupBox1
            this.groupBox1.Controls.Add(this.dataGridView1);
            this.groupBox1.Controls.Add(this.button5);
            this.groupBox1.Controls.Add(this.button4);
            this.groupBox1.Controls.Add(this.button2);
            this.groupBox1.Controls.Add(this.button1);
            this.groupBox1.Controls.Add(this.label1);
            this.groupBox1.Controls.Add(this.txt2);
            this.groupBox1.Controls.Add(this.txt1);
            this.groupBox1.Controls.Add(this.button3);
            this.groupBox1.Font = new Font("Microsoft Sans Serif", 14f, FontStyle.Regular, GraphicsUnit.Point, 0);
            this.groupBox1.Location = new Point(21, 28);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new Size(438, 378);
            this.groupBox1.TabIndex = 14;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Eingabe ";

            // dataGridView1
            this.dataGridView1.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dataGridView1.Columns.AddRange(new DataGridViewColumn[] { this.Column1 });
            this.dataGridView1.Location = new Point(305, 25);
            this.dataGridView1.Name = "dataGridView1";
            this.dataGridView1.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            this.dataGridView1.Size = new Size(422, 353);
            this.dataGridView1.TabIndex = 14;
            this.dataGridView1.SelectionChanged += new EventHandler(this.dataGridView1_SelectionChanged);

            // Column1
            this.Column1.DataPropertyName = "Text";
            this.Column1.HeaderText = "Text";
            this.Column1.Name = "Column1";

            // button5
            this.button5.Location = new Point(103, 245);
            this.button5.Name = "button5";
            this.button5.Size = new Size(142, 49);
            this.button5.TabIndex = 7;
            this.button5.Text = "Übernehmen";
            this.button5.UseVisualStyleBackColor = true;
            this.button5.Click += new EventHandler(this.button5_Click);

            // button4
            this.button4.Image = Properties.Resources.pf21;
            this.button4.Location = new Point(197, 183);
            this.button4.Name = "button4";
            this.button4.Size = new Size(59, 56);
            this.button4.TabIndex = 6;
            this.button4.UseVisualStyleBackColor = true;
            this.button4.Click += new EventHandler(this.button4_Click);

            // button2
            this.button2.Font = new Font("Microsoft Sans Serif", 9.75f, FontStyle.Regular, GraphicsUnit.Point, 0);
            this.button2.Image = Properties.Resources.pf21;
            this.button2.Location = new Point(115, 183);
            this.button2.Name = "button2";
            this.button2.Size = new Size(53, 56);
            this.button2.TabIndex = 4;
            this.button2.UseVisualStyleBackColor = true;
            this.button2.Click += new EventHandler(this.button2_Click);

            // button1
            this.button1.Image = Properties.Resources.pf1;
            this.button1.Location = new Point(115, 80);
            this.button1.Name = "button1";
            this.button1.Size = new Size(53, 62);
            this.button1.TabIndex = 3;
            this.button1.UseVisualStyleBackColor = true;
            this.button1.Click += new EventHandler(this.button1_Click);
            this.button1.MouseDown += new MouseEventHandler(this.button1_MouseDown);

            // label1
            this.label1.AutoSize = true;
            this.label1.Font = new Font("Microsoft Sans Serif", 14.25f, FontStyle.Bold, GraphicsUnit.Point, 0);
            this.label1.Location = new Point(175, 148);
            this.label1.Name = "label1";
            this.label1.Size = new Size(16, 24);
            this.label1.TabIndex = 2;
            this.label1.Text = ".";

            // txt2
            this.txt2.Font = new Font("Microsoft Sans Serif", 16f, FontStyle.Bold, GraphicsUnit.Point, 0);
            this.txt2.Location = new Point(197, 148);
            this.txt2.Name = "txt2";
            this.txt2.Size = new Size(59, 32);
            this.txt2.TabIndex = 1;

            // txt1
            this.txt1.Font = new Font("Microsoft Sans Serif", 16f, FontStyle.Bold, GraphicsUnit.Point, 0);
            this.txt1.Location = new Point(115, 148);
            this.txt1.Name = "txt1";
            this.txt1.Size = new Size(53, 32);
            this.txt1.TabIndex = 0;

            // button3
            this.button3.Image = Properties.Resources.pf1;
            this.button3.Location = new Point(197, 80);
            this.button3.Name = "button3";
            this.button3.Size = new Size(59, 62);
            this.button3.TabIndex = 15;
            this.button3.UseVisualStyleBackColor = true;
            this.button3.Click += new EventHandler(this.button3_Click);

            // dataGridViewTextBoxColumn1
            this.dataGridViewTextBoxColumn1.DataPropertyName = "Text";
            this.dataGridViewTextBoxColumn1.HeaderText = "Text";
            this.dataGridViewTextBoxColumn1.Name = "dataGridViewTextBoxColumn1";

            // Suchen
            this.AutoScaleDimensions = new SizeF(6f, 13f);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(459, 443);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.tMenue);
            this.Name = "Suchen";
            this.Text = "Suchen";
            this.Shown += new EventHandler(this.Suchen_Shown);
            this.tMenue.ResumeLayout(false);
            this.tMenue.PerformLayout();
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            ((ISupportInitialize)this.dataGridView1).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion
    }
}
