/*
 * Builds a grid with a footer grid stacked below it and keeps the footer aligned with the upper
 * grid and filled with column totals. On load it subscribes to the upper grid's column, binding,
 * cell value and horizontal scroll events. Columns added to or removed from the upper grid are
 * copied into or dropped from the footer. After data binding, or after a change in a Double
 * column, that column's total is written into the footer's single row at the same column index.
 * Resizing, a change in row header width and horizontal scrolling all rerun one layout method,
 * which moves the footer and the "Summe" label.
 */
using System;
using System.Windows.Forms;
using System.ComponentModel;
using System.Drawing;

namespace TeldaTec.Win
{
    /// <summary>
    ///  Ein benutzerdefiniertes `Usercontrol`, das aus zwei sequentiell untereinander positionierten DataGridViews besteht.
    /// </summary>
    /// <remarks>
    ///  <para>
    ///   Das obere DataGridView stellt den Standardbereich dar. Mittels <see cref="Dgv"/> kann es referenziert werden.
    ///   </para> 
    ///  <para>
    ///   Das untere DataGridView ist eine konfigurierte Wiederholung des übergeordneten. Es steht über <see cref="Dgvf"/> zur Anpassung zur Verfügung.
    /// </para>
    /// </remarks>
    public class DgvFooterurs : UserControl
    {
        /// <summary>
        /// Der Index der ersten Datenzeile.
        /// </summary>
        private const int firstRow = 0;

        /// <summary>
        /// Scratch fields used only inside Columns_CollectionChanged; after a call they still hold
        /// the last column that was handled.
        /// </summary>
        private DataGridViewColumn dgc;
        private DataGridViewColumn col;
        /// <summary>
        /// Declared as the nested HeadDgv so the layout code can read the grid's protected
        /// horizontal scroll bar.
        /// </summary>
        private HeadDgv dgvHead;
        private DataGridView dgvFoot;
        private Label lbFootTitel;
        private Label lblSumme;
        private DataGridViewTextBoxColumn colLager;
        private DataGridViewTextBoxColumn colchargennr;
        private DataGridViewTextBoxColumn ColLagermenge;
        private DataGridViewTextBoxColumn ColVerfügbaremenge;
        private DataGridViewTextBoxColumn Column1;
        private DataGridViewTextBoxColumn Column2;
        private DataGridViewTextBoxColumn Column3;
        private DataGridViewTextBoxColumn Column4;
        private DataGridViewTextBoxColumn Column5;
        private IContainer components = null;

        /// <summary>
        /// Initialisiert eine neue Instanz der <see cref="DgvFooterurs"/> Klasse.
        /// </summary>
        public DgvFooterurs()
        {
            // Only Load, SizeChanged and RowHeadersWidthChanged are wired here; the remaining
            // handlers are attached in DgvFooter_Load.
            InitializeComponent();
        }

        /// <summary>
        /// Ruft das obere DataGridView ab.
        /// </summary>
        [Description("Ruft das obere DataGridView ab.")]
        public DataGridView Dgv
        {
            // Callers bind data and add columns through this property; column additions made after
            // Load are mirrored into the footer.
            get { return dgvHead; }
        }
        /// <summary>
        /// Ruft das untere DataGridView ab.
        /// </summary>
        public DataGridView Dgvf
        {
            get { return dgvFoot; }
        }

        /// <summary>
        /// The subscriptions start only here, so the designer columns already created by
        /// InitializeComponent are not copied into the footer.
        /// </summary>
        private void DgvFooter_Load(object sender, EventArgs e)
        {
            // blendet die im Designer sichtbare Überschrift zur Laufzeit aus
            if (!DesignMode) lbFootTitel.Visible = false;
            //  abonnieren von Events des oberen DataGridView
            dgvHead.Columns.CollectionChanged += Columns_CollectionChanged;
            dgvHead.ColumnWidthChanged += dgvHead_ColumnWidthChanged;
            dgvHead.CellValueChanged += dgvHead_CellValueChanged;
            dgvHead.DataBindingComplete += dgvHead_DataBindingComplete;
            dgvHead.HScrollBarValueChanged += dgvHead_HScrollBarValueChanged;
            dgvFoot.SelectionChanged += dgvFoot_SelectionChanged;
            // Places the label at the bottom-left corner of the upper grid, in line with the
            // footer row.
            lblSumme.Location = new Point(dgvHead.Left, dgvHead.Top + dgvHead.Height);
        }

        /// <summary>
        /// Verhindert eine Auswahl im unteren <see cref="DataGridView"/>.
        /// </summary>
        private void dgvFoot_SelectionChanged(object sender, EventArgs e)
        {
            // The footer is display only, so any selection is cleared as soon as it appears.
            if (dgvFoot.SelectedCells != null)
                if (dgvFoot.SelectedCells.Count > 0)
                    dgvFoot.ClearSelection();
        }

        /// <summary>
        /// Horizontal-BildlaufleistenBearbeiten, damit die Spalten untereinander übereinstimmen.
        /// </summary>
        private void dgvHead_HScrollBarValueChanged(object sender, EventArgs e)
        {
            // Reruns the layout so the footer moves sideways together with the scrolled upper
            // grid.
            DgvFooter_SizeChanged(this, EventArgs.Empty);
        }
        /// <summary>
        /// Berechnet nach der Datenbindung die Summen im <see cref="dgvFoot"/>.
        /// </summary>
        private void dgvHead_DataBindingComplete(object sender, DataGridViewBindingCompleteEventArgs e)
        {
            // Without footer columns there is no cell to hold a total.
            if ((dgvFoot.Columns == null) || (dgvFoot.Columns.Count == 0))
                return;
            
            // Creates the single total row on the first binding; later bindings reuse it. The
            // footer does not allow user-added rows, so its row count starts at 0.
            if (dgvFoot.Rows.Count == 0) dgvFoot.Rows.Add();

            // Spalten-basierte Ergebnisse berechnen
            foreach (DataGridViewColumn dgvCol in dgvHead.Columns)
                AlleZellenInFooterAddieren(dgvCol.Index);
        }

        private void dgvHead_CellValueChanged(object sender, DataGridViewCellEventArgs e)
        {
            // Changes in columns of any other type leave the footer unchanged.
            if (dgvHead.Columns[e.ColumnIndex].ValueType == typeof(Double))
                AlleZellenInFooterAddieren(e.ColumnIndex);
        }

        /// <summary>
        /// Adds up every row of one column into the field summe, skipping null and DBNull cells
        /// such as the upper grid's empty new row. The cast needs each value to be a boxed double.
        /// Example: cells 2.5, null and 4 give 6.5 in footer cell [columnIndex, 0].
        /// </summary>
        private void AlleZellenInFooterAddieren(int columnIndex)
        {
            // Spalte mit Doubles berechnen
            if (dgvHead.Columns[columnIndex].ValueType != typeof(Double)) return;
            // summe is reset for each column, so after a call it holds the total of the last
            // column summed.
            summe = 0;
            foreach (DataGridViewRow row in dgvHead.Rows)
                if ((row.Cells[columnIndex].Value == null) || (row.Cells[columnIndex].Value == DBNull.Value))
                    continue;
                else
                    summe += (double)row.Cells[columnIndex].Value;
            // Footer cells are matched to head columns by index, not by name. Footer row 0 is
            // added only by dgvHead_DataBindingComplete; before that there is nowhere to write.
            if (dgvFoot.Rows.Count > firstRow)
                dgvFoot[columnIndex, firstRow].Value = summe;
        }

        private void dgvHead_ColumnWidthChanged(object sender, DataGridViewColumnEventArgs e)
        {
            return;
        }

        /// <summary>
        /// Überträgt Änderungen an den Spalten von <see cref="Dgv"/> auf das untere DataGridView. 
        /// </summary>
        private void Columns_CollectionChanged(object sender, CollectionChangeEventArgs e)
        {
            // Add copies only the cell template, name, data property name and value type; width
            // and header text are not copied.
            switch (e.Action)
            {
                case CollectionChangeAction.Add:
                    dgc = e.Element as DataGridViewColumn;
                    if (dgc == null) return;

                    // Kopierte Spalten in untere DataGrid
                    col = new DataGridViewColumn(dgc.CellTemplate);
                    col.Name = dgc.Name;
                    col.DataPropertyName = dgc.DataPropertyName;
                    col.ValueType = dgc.ValueType;
                    // Clamps the insert position so that a column whose index lies past the
                    // footer's end is appended. Example: head index 6 with 5 footer columns
                    // inserts at 5.
                    dgvFoot.Columns.Insert(Math.Min(dgc.Index, dgvFoot.Columns.Count), col);
                    break;
                case CollectionChangeAction.Remove:
                    dgc = e.Element as DataGridViewColumn;
                    // Matches by name; if no footer column has that name, the indexer returns null
                    // and nothing is removed.
                    col = dgvFoot.Columns[dgc.Name];
                    if (col != null) dgvFoot.Columns.Remove(col);
                    break;
                default:
                    // Invalidate footer to refresh formatting
                    dgvFoot.Invalidate();
                    break;
            }
        }

        // dies wird bei der horizontalen Formatierung verwendet, von der das 2. Datagrid abhängt.
        private void DgvFooter_SizeChanged(object sender, EventArgs e)
        {
            // The scroll bar was captured in the HeadDgv constructor; Show is called before its
            // values are read.
            HScrollBar hs = dgvHead.HorizontScrollBar;
            hs.Show();

            lblSumme.Location = new Point(dgvHead.Left, dgvHead.Top + dgvHead.Height);

            // The label width follows the row header width but never drops below the label's
            // minimum width. Example: 65 gives 65, and 30 gives 44.
            if (dgvHead.RowHeadersWidth != lblSumme.Width)
                if (dgvHead.RowHeadersWidth > lblSumme.MinimumSize.Width)
                    lblSumme.Width = dgvHead.RowHeadersWidth;
                else
                    lblSumme.Width = lblSumme.MinimumSize.Width;

            // The footer has no row headers and no scroll bars. Moving it left by the scroll
            // offset, and widening it by the same amount, keeps its columns under the scrolled
            // columns of the upper grid. Example: row headers 65 and scroll value 40 over minimum
            // 0 put the footer at left 25.
            int shift = hs.Value - hs.Minimum;
            // Verschieben zur Formatierung des unteren DGV-Gegenstücks
            dgvFoot.Left = dgvHead.RowHeadersWidth - shift;
            dgvFoot.Top = dgvHead.Top + dgvHead.Height;
            dgvFoot.Width = dgvHead.Width + shift;

            // If user resized down, enforce bound
            if (hs.LargeChange + hs.Value > hs.Maximum)
                hs.Value = hs.Maximum - hs.LargeChange;
        }
        /// <summary>
        /// Public working total written by AlleZellenInFooterAddieren.
        /// </summary>
        public double summe = 0;

        /// <summary>
        /// Attached in InitializeComponent, so it is active even before Load runs.
        /// </summary>
        private void dgvHead_RowHeadersWidthChanged(object sender, EventArgs e)
        {
            DgvFooter_SizeChanged(this, EventArgs.Empty);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer layout: the upper grid gets four text columns; the footer gets five read-only
        /// columns with column headers hidden, no row headers and no scroll bars. The label
        /// lbFootTitel is shown only in the designer.
        /// </summary>
        private void InitializeComponent()
        {
            DataGridViewCellStyle headColumnHeadersStyle = new DataGridViewCellStyle();
            DataGridViewCellStyle headDefaultStyle = new DataGridViewCellStyle();
            DataGridViewCellStyle headRowHeadersStyle = new DataGridViewCellStyle();
            DataGridViewCellStyle footColumnHeadersStyle = new DataGridViewCellStyle();
            DataGridViewCellStyle footDefaultStyle = new DataGridViewCellStyle();
            DataGridViewCellStyle footRowHeadersStyle = new DataGridViewCellStyle();
            this.dgvHead = new HeadDgv();
            this.colLager = new DataGridViewTextBoxColumn();
            this.colchargennr = new DataGridViewTextBoxColumn();
            this.ColLagermenge = new DataGridViewTextBoxColumn();
            this.ColVerfügbaremenge = new DataGridViewTextBoxColumn();
            this.dgvFoot = new DataGridView();
            this.lbFootTitel = new Label();
            this.lblSumme = new Label();
            this.Column1 = new DataGridViewTextBoxColumn();
            this.Column2 = new DataGridViewTextBoxColumn();
            this.Column3 = new DataGridViewTextBoxColumn();
            this.Column4 = new DataGridViewTextBoxColumn();
            this.Column5 = new DataGridViewTextBoxColumn();
            ((ISupportInitialize)(this.dgvHead)).BeginInit();
            ((ISupportInitialize)(this.dgvFoot)).BeginInit();
            this.SuspendLayout();
            // 
            // dgvHead
            // 
            this.dgvHead.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            headColumnHeadersStyle.Alignment = DataGridViewContentAlignment.MiddleLeft;
            headColumnHeadersStyle.BackColor = SystemColors.Control;
            headColumnHeadersStyle.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            headColumnHeadersStyle.ForeColor = SystemColors.WindowText;
            headColumnHeadersStyle.SelectionBackColor = SystemColors.Highlight;
            headColumnHeadersStyle.SelectionForeColor = SystemColors.HighlightText;
            headColumnHeadersStyle.WrapMode = DataGridViewTriState.True;
            this.dgvHead.ColumnHeadersDefaultCellStyle = headColumnHeadersStyle;
            this.dgvHead.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvHead.Columns.AddRange(new DataGridViewColumn[] {
            this.colLager,
            this.colchargennr,
            this.ColLagermenge,
            this.ColVerfügbaremenge});
            headDefaultStyle.Alignment = DataGridViewContentAlignment.MiddleLeft;
            headDefaultStyle.BackColor = SystemColors.Window;
            headDefaultStyle.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            headDefaultStyle.ForeColor = SystemColors.ControlText;
            headDefaultStyle.SelectionBackColor = SystemColors.Highlight;
            headDefaultStyle.SelectionForeColor = SystemColors.HighlightText;
            headDefaultStyle.WrapMode = DataGridViewTriState.False;
            this.dgvHead.DefaultCellStyle = headDefaultStyle;
            this.dgvHead.Location = new Point(3, 0);
            this.dgvHead.Name = "dgvHead";
            headRowHeadersStyle.Alignment = DataGridViewContentAlignment.MiddleLeft;
            headRowHeadersStyle.BackColor = SystemColors.Control;
            headRowHeadersStyle.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            headRowHeadersStyle.ForeColor = SystemColors.WindowText;
            headRowHeadersStyle.SelectionBackColor = SystemColors.Highlight;
            headRowHeadersStyle.SelectionForeColor = SystemColors.HighlightText;
            headRowHeadersStyle.WrapMode = DataGridViewTriState.True;
            this.dgvHead.RowHeadersDefaultCellStyle = headRowHeadersStyle;
            this.dgvHead.RowHeadersWidth = 65;
            this.dgvHead.Size = new Size(660, 278);
            this.dgvHead.TabIndex = 0;
            this.dgvHead.RowHeadersWidthChanged += new EventHandler(this.dgvHead_RowHeadersWidthChanged);
            // 
            // colLager
            // 
            this.colLager.AutoSizeMode = DataGridViewAutoSizeColumnMode.None;
            this.colLager.DataPropertyName = "datum";
            this.colLager.HeaderText = "Datum";
            this.colLager.Name = "colLager";
            this.colLager.Width = 137;
            // 
            // colchargennr
            // 
            this.colchargennr.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
            this.colchargennr.DataPropertyName = "Text";
            this.colchargennr.HeaderText = "Text";
            this.colchargennr.Name = "colchargennr";
            // 
            // ColLagermenge
            // 
            this.ColLagermenge.AutoSizeMode = DataGridViewAutoSizeColumnMode.None;
            this.ColLagermenge.DataPropertyName = "Urlaub";
            this.ColLagermenge.HeaderText = "Urlaub zugang";
            this.ColLagermenge.Name = "ColLagermenge";
            this.ColLagermenge.Width = 60;
            // 
            // ColVerfügbaremenge
            // 
            this.ColVerfügbaremenge.AutoSizeMode = DataGridViewAutoSizeColumnMode.None;
            this.ColVerfügbaremenge.DataPropertyName = "Verbraucht";
            this.ColVerfügbaremenge.HeaderText = "Urlaub Verbraucht";
            this.ColVerfügbaremenge.Name = "ColVerfügbaremenge";
            this.ColVerfügbaremenge.Width = 70;
            // 
            // dgvFoot
            // 
            this.dgvFoot.AllowUserToAddRows = false;
            this.dgvFoot.AllowUserToResizeColumns = false;
            this.dgvFoot.AllowUserToResizeRows = false;
            this.dgvFoot.Anchor = AnchorStyles.None;
            footColumnHeadersStyle.Alignment = DataGridViewContentAlignment.MiddleLeft;
            footColumnHeadersStyle.BackColor = SystemColors.Control;
            footColumnHeadersStyle.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            footColumnHeadersStyle.ForeColor = SystemColors.WindowText;
            footColumnHeadersStyle.SelectionBackColor = SystemColors.Highlight;
            footColumnHeadersStyle.SelectionForeColor = SystemColors.HighlightText;
            footColumnHeadersStyle.WrapMode = DataGridViewTriState.True;
            this.dgvFoot.ColumnHeadersDefaultCellStyle = footColumnHeadersStyle;
            this.dgvFoot.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvFoot.ColumnHeadersVisible = false;
            this.dgvFoot.Columns.AddRange(new DataGridViewColumn[] {
            this.Column1,
            this.Column2,
            this.Column3,
            this.Column4,
            this.Column5});
            footDefaultStyle.Alignment = DataGridViewContentAlignment.MiddleLeft;
            footDefaultStyle.BackColor = SystemColors.Window;
            footDefaultStyle.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            footDefaultStyle.ForeColor = SystemColors.ControlText;
            footDefaultStyle.SelectionBackColor = SystemColors.Highlight;
            footDefaultStyle.SelectionForeColor = SystemColors.HighlightText;
            footDefaultStyle.WrapMode = DataGridViewTriState.False;
            this.dgvFoot.DefaultCellStyle = footDefaultStyle;
            this.dgvFoot.Location = new Point(47, 278);
            this.dgvFoot.Name = "dgvFoot";
            this.dgvFoot.ReadOnly = true;
            footRowHeadersStyle.Alignment = DataGridViewContentAlignment.MiddleLeft;
            footRowHeadersStyle.BackColor = SystemColors.Control;
            footRowHeadersStyle.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            footRowHeadersStyle.ForeColor = SystemColors.WindowText;
            footRowHeadersStyle.SelectionBackColor = SystemColors.Highlight;
            footRowHeadersStyle.SelectionForeColor = SystemColors.HighlightText;
            footRowHeadersStyle.WrapMode = DataGridViewTriState.True;
            this.dgvFoot.RowHeadersDefaultCellStyle = footRowHeadersStyle;
            this.dgvFoot.RowHeadersVisible = false;
            this.dgvFoot.ScrollBars = ScrollBars.None;
            this.dgvFoot.SelectionMode = DataGridViewSelectionMode.CellSelect;
            this.dgvFoot.ShowEditingIcon = false;
            this.dgvFoot.Size = new Size(616, 26);
            this.dgvFoot.TabIndex = 1;
            // 
            // lbFootTitel
            // 
            this.lbFootTitel.Anchor = AnchorStyles.Bottom;
            this.lbFootTitel.AutoSize = true;
            this.lbFootTitel.Location = new Point(307, 283);
            this.lbFootTitel.Name = "lbFootTitel";
            this.lbFootTitel.Size = new Size(46, 13);
            this.lbFootTitel.TabIndex = 2;
            this.lbFootTitel.Text = "Fußzeile";
            // 
            // lblSumme
            // 
            this.lblSumme.BorderStyle = BorderStyle.FixedSingle;
            this.lblSumme.Location = new Point(0, 278);
            this.lblSumme.Margin = new Padding(0);
            this.lblSumme.MinimumSize = new Size(44, 21);
            this.lblSumme.Name = "lblSumme";
            this.lblSumme.Size = new Size(44, 25);
            this.lblSumme.TabIndex = 3;
            this.lblSumme.Text = "Summe";
            this.lblSumme.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // Column1
            // 
            this.Column1.AutoSizeMode = DataGridViewAutoSizeColumnMode.None;
            this.Column1.HeaderText = "Datum";
            this.Column1.Name = "Column1";
            this.Column1.ReadOnly = true;
            this.Column1.Width = 137;
            // 
            // Column2
            // 
            this.Column2.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
            this.Column2.HeaderText = "Text";
            this.Column2.Name = "Column2";
            this.Column2.ReadOnly = true;
            // 
            // Column3
            // 
            this.Column3.AutoSizeMode = DataGridViewAutoSizeColumnMode.None;
            this.Column3.HeaderText = "Lager menge";
            this.Column3.Name = "Column3";
            this.Column3.ReadOnly = true;
            this.Column3.Width = 60;
            // 
            // Column4
            // 
            this.Column4.AutoSizeMode = DataGridViewAutoSizeColumnMode.None;
            this.Column4.HeaderText = "Verfügbare menge";
            this.Column4.Name = "Column4";
            this.Column4.ReadOnly = true;
            this.Column4.Width = 70;
            // 
            // Column5
            // 
            this.Column5.AutoSizeMode = DataGridViewAutoSizeColumnMode.None;
            this.Column5.HeaderText = "Column5";
            this.Column5.Name = "Column5";
            this.Column5.ReadOnly = true;
            this.Column5.Width = 60;
            // 
            // DgvFooterurs
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Controls.Add(this.lblSumme);
            this.Controls.Add(this.lbFootTitel);
            this.Controls.Add(this.dgvFoot);
            this.Controls.Add(this.dgvHead);
            this.Name = "DgvFooterurs";
            this.Size = new Size(666, 303);
            this.Load += new EventHandler(this.DgvFooter_Load);
            this.SizeChanged += new EventHandler(this.DgvFooter_SizeChanged);
            ((ISupportInitialize)(this.dgvHead)).EndInit();
            ((ISupportInitialize)(this.dgvFoot)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        /// <summary>
        /// Für die Vererbung des Zugriffs auf die interne Scroll-Leiste.
        /// </summary>
        private class HeadDgv : DataGridView
        {
            /// <summary>
            /// Für den privaten Zugriff auf geschützte Member.
            /// </summary>
            public HScrollBar HorizontScrollBar;
            /// <summary>
            /// Initialisiert eine neue Instanz der <see cref="HeadDgv"/> Klasse.
            /// </summary>
            public HeadDgv()
            {
                // HorizontalScrollBar is protected on DataGridView; subclassing is what makes it
                // reachable. Its ValueChanged event is forwarded as HScrollBarValueChanged.
                HorizontalScrollBar.ValueChanged += HorizontalScrollBar_ValueChanged;
                HorizontScrollBar = (HScrollBar)HorizontalScrollBar;
            }

            /// <summary>
            /// Ein Ereignis, das der horizontalen Scroll-Leiste zugeordnet ist.
            /// </summary>
            public event EventHandler HScrollBarValueChanged;

            /// <summary>
            ///  Wird bei einer Änderung des Werts der horizontalen Scroll-Leiste aufgerufen.
            ///  Diese ruft das Ereignis <see cref="HScrollBarValueChanged"/> auf.
            /// </summary>
            private void HorizontalScrollBar_ValueChanged(object sender, EventArgs e)
            {
                // Passes the scroll bar as sender; nothing is raised when no handler is attached.
                HScrollBarValueChanged?.Invoke(HorizontalScrollBar, EventArgs.Empty);
            }
        }
    }
}
