namespace TeldaTec.Win.Tierarzt
{
    partial class Artikel_suchen
    {
        /// <summary>
        /// Erforderliche Designervariable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Verwendete Ressourcen bereinigen.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Designeransicht

        /// <summary>
        /// Erforderliche Methode für die Designerunterstützung. 
        /// Der Inhalt der Methode darf nicht mit dem Code-Editor geändert werden.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.tMenue = new System.Windows.Forms.ToolStrip();
            this.tMenueClose = new System.Windows.Forms.ToolStripButton();
            this.tMenueSep0 = new System.Windows.Forms.ToolStripSeparator();
            this.toolStripLabel1 = new System.Windows.Forms.ToolStripLabel();
            this.tMenueSucheWo = new System.Windows.Forms.ToolStripTextBox();
            this.tMenueFilter1 = new System.Windows.Forms.ToolStripButton();
            this.tMenueFilter2 = new System.Windows.Forms.ToolStripButton();
            this.gridArtikelSuchen = new System.Windows.Forms.DataGridView();
            this.timer1 = new System.Windows.Forms.Timer(this.components);
            this.dataGridViewTextBoxColumn1 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn2 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn3 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn4 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn5 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column1 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column4 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column2 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column5 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column3 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.tMenue.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gridArtikelSuchen)).BeginInit();
            this.SuspendLayout();
            // 
            // tMenue
            // 
            this.tMenue.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            this.tMenue.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tMenueClose,
            this.tMenueSep0,
            this.toolStripLabel1,
            this.tMenueSucheWo,
            this.tMenueFilter1,
            this.tMenueFilter2});
            this.tMenue.Location = new System.Drawing.Point(0, 0);
            this.tMenue.Name = "tMenue";
            this.tMenue.Padding = new System.Windows.Forms.Padding(5, 0, 5, 0);
            this.tMenue.RenderMode = System.Windows.Forms.ToolStripRenderMode.Professional;
            this.tMenue.Size = new System.Drawing.Size(946, 25);
            this.tMenue.TabIndex = 6;
            this.tMenue.Text = "Menue";
            // 
            // tMenueClose
            // 
            this.tMenueClose.Image = global::TeldaTec.Win.Properties.Resources.Back;
            this.tMenueClose.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tMenueClose.Name = "tMenueClose";
            this.tMenueClose.Size = new System.Drawing.Size(73, 22);
            this.tMenueClose.Text = "Abbruch";
            this.tMenueClose.Click += new System.EventHandler(this.tMenueClose_Click);
            // 
            // tMenueSep0
            // 
            this.tMenueSep0.Name = "tMenueSep0";
            this.tMenueSep0.Size = new System.Drawing.Size(6, 25);
            // 
            // toolStripLabel1
            // 
            this.toolStripLabel1.Name = "toolStripLabel1";
            this.toolStripLabel1.Size = new System.Drawing.Size(46, 22);
            this.toolStripLabel1.Text = "Suchen";
            // 
            // tMenueSucheWo
            // 
            this.tMenueSucheWo.AutoSize = false;
            this.tMenueSucheWo.Name = "tMenueSucheWo";
            this.tMenueSucheWo.Size = new System.Drawing.Size(150, 25);
            // Mono sizes a ToolStripTextBox to its text, so an empty box is 1 px wide.
            this.tMenueSucheWo.TextBox.MinimumSize = new System.Drawing.Size(150, 0);
            this.tMenueSucheWo.KeyDown += new System.Windows.Forms.KeyEventHandler(this.tMenueSucheWo_KeyDown);
            this.tMenueSucheWo.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.tMenueSucheWo_KeyPress);
            // 
            // tMenueFilter1
            // 
            this.tMenueFilter1.CheckOnClick = true;
            this.tMenueFilter1.Image = global::TeldaTec.Win.Properties.Resources.StatusOrange;
            this.tMenueFilter1.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tMenueFilter1.Name = "tMenueFilter1";
            this.tMenueFilter1.Size = new System.Drawing.Size(100, 22);
            this.tMenueFilter1.Text = "Keine Abgabe";
            this.tMenueFilter1.CheckedChanged += new System.EventHandler(this.tMenueFilter1_CheckedChanged);
            // 
            // tMenueFilter2
            // 
            this.tMenueFilter2.CheckOnClick = true;
            this.tMenueFilter2.Image = global::TeldaTec.Win.Properties.Resources.StatusSchwarz;
            this.tMenueFilter2.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tMenueFilter2.Name = "tMenueFilter2";
            this.tMenueFilter2.Size = new System.Drawing.Size(68, 22);
            this.tMenueFilter2.Text = "Abgabe";
            this.tMenueFilter2.CheckedChanged += new System.EventHandler(this.tMenueFilter1_CheckedChanged);
            this.tMenueFilter2.Click += new System.EventHandler(this.tMenueFilter2_Click);
            // 
            // gridArtikelSuchen
            // 
            this.gridArtikelSuchen.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.gridArtikelSuchen.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.Column1,
            this.Column4,
            this.Column2,
            this.Column5,
            this.Column3});
            this.gridArtikelSuchen.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gridArtikelSuchen.Location = new System.Drawing.Point(0, 25);
            this.gridArtikelSuchen.Name = "gridArtikelSuchen";
            this.gridArtikelSuchen.ReadOnly = true;
            this.gridArtikelSuchen.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.gridArtikelSuchen.Size = new System.Drawing.Size(946, 556);
            this.gridArtikelSuchen.TabIndex = 7;
            this.gridArtikelSuchen.KeyDown += new System.Windows.Forms.KeyEventHandler(this.gridArtikelSuchen_KeyDown);
            // 
            // timer1
            // 
            this.timer1.Tick += new System.EventHandler(this.timer1_Tick);
            // 
            // dataGridViewTextBoxColumn1
            // 
            this.dataGridViewTextBoxColumn1.DataPropertyName = "Id";
            this.dataGridViewTextBoxColumn1.HeaderText = "Id";
            this.dataGridViewTextBoxColumn1.Name = "dataGridViewTextBoxColumn1";
            this.dataGridViewTextBoxColumn1.ReadOnly = true;
            this.dataGridViewTextBoxColumn1.Visible = false;
            // 
            // dataGridViewTextBoxColumn2
            // 
            this.dataGridViewTextBoxColumn2.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.dataGridViewTextBoxColumn2.DataPropertyName = "Text";
            this.dataGridViewTextBoxColumn2.HeaderText = "Text";
            this.dataGridViewTextBoxColumn2.Name = "dataGridViewTextBoxColumn2";
            this.dataGridViewTextBoxColumn2.ReadOnly = true;
            // 
            // dataGridViewTextBoxColumn3
            // 
            this.dataGridViewTextBoxColumn3.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.dataGridViewTextBoxColumn3.DataPropertyName = "Menge";
            this.dataGridViewTextBoxColumn3.HeaderText = "Menge";
            this.dataGridViewTextBoxColumn3.Name = "dataGridViewTextBoxColumn3";
            this.dataGridViewTextBoxColumn3.ReadOnly = true;
            // 
            // dataGridViewTextBoxColumn4
            // 
            this.dataGridViewTextBoxColumn4.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
            this.dataGridViewTextBoxColumn4.DataPropertyName = "Abgabe";
            this.dataGridViewTextBoxColumn4.HeaderText = "Abgabe";
            this.dataGridViewTextBoxColumn4.Name = "dataGridViewTextBoxColumn4";
            this.dataGridViewTextBoxColumn4.ReadOnly = true;
            this.dataGridViewTextBoxColumn4.Width = 80;
            // 
            // dataGridViewTextBoxColumn5
            // 
            this.dataGridViewTextBoxColumn5.DataPropertyName = "Menge";
            this.dataGridViewTextBoxColumn5.HeaderText = "Menge";
            this.dataGridViewTextBoxColumn5.Name = "dataGridViewTextBoxColumn5";
            this.dataGridViewTextBoxColumn5.ReadOnly = true;
            // 
            // Column1
            // 
            this.Column1.DataPropertyName = "Id";
            this.Column1.HeaderText = "Id";
            this.Column1.Name = "Column1";
            this.Column1.ReadOnly = true;
            this.Column1.Visible = false;
            // 
            // Column4
            // 
            this.Column4.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
            this.Column4.DataPropertyName = "artikelart";
            this.Column4.HeaderText = "Art";
            this.Column4.Name = "Column4";
            this.Column4.ReadOnly = true;
            this.Column4.Width = 140;
            // 
            // Column2
            // 
            this.Column2.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.Column2.DataPropertyName = "Text";
            this.Column2.HeaderText = "Text";
            this.Column2.Name = "Column2";
            this.Column2.ReadOnly = true;
            // 
            // Column5
            // 
            this.Column5.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
            this.Column5.DataPropertyName = "Abgabe";
            this.Column5.HeaderText = "Abgabe";
            this.Column5.Name = "Column5";
            this.Column5.ReadOnly = true;
            this.Column5.Width = 80;
            // 
            // Column3
            // 
            this.Column3.DataPropertyName = "Menge";
            this.Column3.HeaderText = "Menge";
            this.Column3.Name = "Column3";
            this.Column3.ReadOnly = true;
            // 
            // Artikel_suchen
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(946, 581);
            this.Controls.Add(this.gridArtikelSuchen);
            this.Controls.Add(this.tMenue);
            this.Name = "Artikel_suchen";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Artikel_suchen";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.Artikel_suchen_FormClosing);
            this.Shown += new System.EventHandler(this.Artikel_suchen_Shown);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.Artikel_suchen_KeyDown);
            this.tMenue.ResumeLayout(false);
            this.tMenue.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gridArtikelSuchen)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.ToolStrip tMenue;
        private System.Windows.Forms.ToolStripButton tMenueClose;
        private System.Windows.Forms.ToolStripSeparator tMenueSep0;
        private System.Windows.Forms.ToolStripLabel toolStripLabel1;
        private System.Windows.Forms.ToolStripTextBox tMenueSucheWo;
        private System.Windows.Forms.DataGridView gridArtikelSuchen;
        private System.Windows.Forms.Timer timer1;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn1;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn2;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn3;
        private System.Windows.Forms.ToolStripButton tMenueFilter1;
        private System.Windows.Forms.ToolStripButton tMenueFilter2;
        private System.Windows.Forms.DataGridViewTextBoxColumn Column1;
        private System.Windows.Forms.DataGridViewTextBoxColumn Column4;
        private System.Windows.Forms.DataGridViewTextBoxColumn Column2;
        private System.Windows.Forms.DataGridViewTextBoxColumn Column5;
        private System.Windows.Forms.DataGridViewTextBoxColumn Column3;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn4;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn5;
    }
}
