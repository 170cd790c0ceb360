namespace TeldaTec.Win
{
    partial class GridArtikel
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Vom Komponenten-Designer generierter Code

        private void InitializeComponent()
        {
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle3 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle4 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle5 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle6 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle7 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle8 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle9 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle10 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle11 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle12 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle13 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle14 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle15 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle16 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle17 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle18 = new System.Windows.Forms.DataGridViewCellStyle();
            this.gridDaten = new System.Windows.Forms.DataGridView();
            this.colId = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colSetId = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colPosition = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colMenge = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colArtNr = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colarti = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colText = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colMwSt = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colEK = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colEKBrutto = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colDB = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colDBBrutto = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colDBProz = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colLP = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colLPBrutto = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colRabatt = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colPreis = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colPreisBrutto = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colSumme = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colSummeBrutto = new System.Windows.Forms.DataGridViewTextBoxColumn();
            ((System.ComponentModel.ISupportInitialize)(this.gridDaten)).BeginInit();
            this.SuspendLayout();
            // 
            // gridDaten
            // 
            this.gridDaten.AllowUserToAddRows = false;
            this.gridDaten.AllowUserToDeleteRows = false;
            dataGridViewCellStyle1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(230)))), ((int)(((byte)(230)))), ((int)(((byte)(230)))));
            this.gridDaten.AlternatingRowsDefaultCellStyle = dataGridViewCellStyle1;
            dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle2.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle2.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle2.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle2.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle2.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle2.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.gridDaten.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle2;
            this.gridDaten.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.gridDaten.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.colId,
            this.colSetId,
            this.colPosition,
            this.colMenge,
            this.colArtNr,
            this.colarti,
            this.colText,
            this.colMwSt,
            this.colEK,
            this.colEKBrutto,
            this.colDB,
            this.colDBBrutto,
            this.colDBProz,
            this.colLP,
            this.colLPBrutto,
            this.colRabatt,
            this.colPreis,
            this.colPreisBrutto,
            this.colSumme,
            this.colSummeBrutto});
            dataGridViewCellStyle3.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle3.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle3.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle3.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle3.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle3.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle3.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.gridDaten.DefaultCellStyle = dataGridViewCellStyle3;
            this.gridDaten.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gridDaten.Location = new System.Drawing.Point(0, 0);
            this.gridDaten.Name = "gridDaten";
            dataGridViewCellStyle4.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle4.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle4.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle4.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle4.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle4.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle4.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.gridDaten.RowHeadersDefaultCellStyle = dataGridViewCellStyle4;
            this.gridDaten.RowHeadersWidth = 25;
            this.gridDaten.Size = new System.Drawing.Size(1109, 379);
            this.gridDaten.TabIndex = 7;
            this.gridDaten.CellContentClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.gridDaten_CellContentClick);
            this.gridDaten.CellEndEdit += new System.Windows.Forms.DataGridViewCellEventHandler(this.gridDaten_CellEndEdit);
            this.gridDaten.CellFormatting += new System.Windows.Forms.DataGridViewCellFormattingEventHandler(this.gridDaten_CellFormatting_1);
            this.gridDaten.DataError += new System.Windows.Forms.DataGridViewDataErrorEventHandler(this.gridDaten_DataError);
            this.gridDaten.EditingControlShowing += new System.Windows.Forms.DataGridViewEditingControlShowingEventHandler(this.gridDaten_EditingControlShowing);
            this.gridDaten.RowsAdded += new System.Windows.Forms.DataGridViewRowsAddedEventHandler(this.gridDaten_RowsAdded);
            this.gridDaten.UserAddedRow += new System.Windows.Forms.DataGridViewRowEventHandler(this.gridDaten_UserAddedRow);
            this.gridDaten.Leave += new System.EventHandler(this.gridDaten_Leave);
            // 
            // colId
            // 
            this.colId.DataPropertyName = "Id";
            this.colId.HeaderText = "Id";
            this.colId.Name = "colId";
            this.colId.Visible = false;
            // 
            // colSetId
            // 
            this.colSetId.DataPropertyName = "SetId";
            this.colSetId.HeaderText = "SetId";
            this.colSetId.Name = "colSetId";
            this.colSetId.Visible = false;
            // 
            // colPosition
            // 
            this.colPosition.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
            this.colPosition.DataPropertyName = "Position";
            dataGridViewCellStyle5.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            dataGridViewCellStyle5.Format = "N0";
            dataGridViewCellStyle5.NullValue = "0";
            this.colPosition.DefaultCellStyle = dataGridViewCellStyle5;
            this.colPosition.HeaderText = "Pos";
            this.colPosition.Name = "colPosition";
            this.colPosition.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.colPosition.Visible = false;
            this.colPosition.Width = 35;
            // 
            // colMenge
            // 
            this.colMenge.DataPropertyName = "Menge";
            this.colMenge.HeaderText = "Menge";
            this.colMenge.Name = "colMenge";
            // 
            // colArtNr
            // 
            this.colArtNr.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
            this.colArtNr.DataPropertyName = "ArtikelId";
            this.colArtNr.HeaderText = "Art Nr.";
            this.colArtNr.Name = "colArtNr";
            this.colArtNr.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.colArtNr.Width = 50;
            // 
            // colarti
            // 
            this.colarti.DataPropertyName = "arti";
            this.colarti.HeaderText = "Artikel Nr.";
            this.colarti.Name = "colarti";
            this.colarti.Visible = false;
            // 
            // colText
            // 
            this.colText.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.colText.DataPropertyName = "Text";
            this.colText.DividerWidth = 1;
            this.colText.HeaderText = "Text";
            this.colText.Name = "colText";
            this.colText.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // colMwSt
            // 
            this.colMwSt.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
            this.colMwSt.DataPropertyName = "MwStSatz";
            dataGridViewCellStyle6.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            dataGridViewCellStyle6.Format = "N2";
            dataGridViewCellStyle6.NullValue = "0,00";
            this.colMwSt.DefaultCellStyle = dataGridViewCellStyle6;
            this.colMwSt.DividerWidth = 1;
            this.colMwSt.HeaderText = "MwSt. Satz";
            this.colMwSt.Name = "colMwSt";
            this.colMwSt.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.colMwSt.Width = 40;
            // 
            // colEK
            // 
            this.colEK.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
            this.colEK.DataPropertyName = "Einkaufspreis";
            dataGridViewCellStyle7.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            dataGridViewCellStyle7.Format = "N2";
            dataGridViewCellStyle7.NullValue = "0,00";
            this.colEK.DefaultCellStyle = dataGridViewCellStyle7;
            this.colEK.HeaderText = "Einkauf Netto";
            this.colEK.Name = "colEK";
            this.colEK.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.colEK.Width = 50;
            // 
            // colEKBrutto
            // 
            this.colEKBrutto.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
            this.colEKBrutto.DataPropertyName = "EKBrutto";
            dataGridViewCellStyle8.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            dataGridViewCellStyle8.Format = "N2";
            dataGridViewCellStyle8.NullValue = "0,00";
            this.colEKBrutto.DefaultCellStyle = dataGridViewCellStyle8;
            this.colEKBrutto.DividerWidth = 1;
            this.colEKBrutto.HeaderText = "Einkauf Brutto";
            this.colEKBrutto.Name = "colEKBrutto";
            this.colEKBrutto.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.colEKBrutto.Width = 50;
            // 
            // colDB
            // 
            this.colDB.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
            this.colDB.DataPropertyName = "DB";
            dataGridViewCellStyle9.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            dataGridViewCellStyle9.Format = "N2";
            dataGridViewCellStyle9.NullValue = "0,00";
            this.colDB.DefaultCellStyle = dataGridViewCellStyle9;
            this.colDB.HeaderText = "DB Netto";
            this.colDB.Name = "colDB";
            this.colDB.ReadOnly = true;
            this.colDB.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.colDB.Width = 50;
            // 
            // colDBBrutto
            // 
            this.colDBBrutto.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
            this.colDBBrutto.DataPropertyName = "DBBrutto";
            dataGridViewCellStyle10.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            dataGridViewCellStyle10.Format = "N2";
            dataGridViewCellStyle10.NullValue = "0,00";
            this.colDBBrutto.DefaultCellStyle = dataGridViewCellStyle10;
            this.colDBBrutto.HeaderText = "DB Brutto";
            this.colDBBrutto.Name = "colDBBrutto";
            this.colDBBrutto.ReadOnly = true;
            this.colDBBrutto.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.colDBBrutto.Width = 50;
            // 
            // colDBProz
            // 
            this.colDBProz.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
            this.colDBProz.DataPropertyName = "DBProz";
            dataGridViewCellStyle11.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            dataGridViewCellStyle11.Format = "N2";
            dataGridViewCellStyle11.NullValue = "0,00";
            this.colDBProz.DefaultCellStyle = dataGridViewCellStyle11;
            this.colDBProz.HeaderText = "DB Proz.";
            this.colDBProz.Name = "colDBProz";
            this.colDBProz.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.colDBProz.Width = 50;
            // 
            // colLP
            // 
            this.colLP.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
            this.colLP.DataPropertyName = "Listenpreis";
            dataGridViewCellStyle12.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            dataGridViewCellStyle12.Format = "N2";
            dataGridViewCellStyle12.NullValue = "0,00";
            this.colLP.DefaultCellStyle = dataGridViewCellStyle12;
            this.colLP.HeaderText = "Listenpreis Netto";
            this.colLP.Name = "colLP";
            this.colLP.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.colLP.Width = 50;
            // 
            // colLPBrutto
            // 
            this.colLPBrutto.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
            this.colLPBrutto.DataPropertyName = "LPBrutto";
            dataGridViewCellStyle13.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            dataGridViewCellStyle13.Format = "N2";
            dataGridViewCellStyle13.NullValue = "0,00";
            this.colLPBrutto.DefaultCellStyle = dataGridViewCellStyle13;
            this.colLPBrutto.DividerWidth = 1;
            this.colLPBrutto.HeaderText = "Listenpreis Brutto";
            this.colLPBrutto.Name = "colLPBrutto";
            this.colLPBrutto.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.colLPBrutto.Width = 50;
            // 
            // colRabatt
            // 
            this.colRabatt.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
            this.colRabatt.DataPropertyName = "Rabatt";
            dataGridViewCellStyle14.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            dataGridViewCellStyle14.Format = "N2";
            dataGridViewCellStyle14.NullValue = "0,00";
            this.colRabatt.DefaultCellStyle = dataGridViewCellStyle14;
            this.colRabatt.DividerWidth = 1;
            this.colRabatt.HeaderText = "Rabatt";
            this.colRabatt.Name = "colRabatt";
            this.colRabatt.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.colRabatt.Width = 50;
            // 
            // colPreis
            // 
            this.colPreis.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
            this.colPreis.DataPropertyName = "Preis";
            dataGridViewCellStyle15.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            dataGridViewCellStyle15.Format = "N2";
            dataGridViewCellStyle15.NullValue = "0,00";
            this.colPreis.DefaultCellStyle = dataGridViewCellStyle15;
            this.colPreis.HeaderText = "Preis Netto";
            this.colPreis.Name = "colPreis";
            this.colPreis.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.colPreis.Width = 50;
            // 
            // colPreisBrutto
            // 
            this.colPreisBrutto.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
            this.colPreisBrutto.DataPropertyName = "PreisBrutto";
            dataGridViewCellStyle16.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            dataGridViewCellStyle16.Format = "N2";
            dataGridViewCellStyle16.NullValue = "0,00";
            this.colPreisBrutto.DefaultCellStyle = dataGridViewCellStyle16;
            this.colPreisBrutto.DividerWidth = 1;
            this.colPreisBrutto.HeaderText = "Preis Brutto";
            this.colPreisBrutto.Name = "colPreisBrutto";
            this.colPreisBrutto.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.colPreisBrutto.Width = 50;
            // 
            // colSumme
            // 
            this.colSumme.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
            this.colSumme.DataPropertyName = "Summe";
            dataGridViewCellStyle17.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            dataGridViewCellStyle17.BackColor = System.Drawing.SystemColors.ControlLight;
            dataGridViewCellStyle17.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle17.Format = "N2";
            dataGridViewCellStyle17.NullValue = "0,00";
            this.colSumme.DefaultCellStyle = dataGridViewCellStyle17;
            this.colSumme.HeaderText = "Summe Netto";
            this.colSumme.Name = "colSumme";
            this.colSumme.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.colSumme.Width = 60;
            // 
            // colSummeBrutto
            // 
            this.colSummeBrutto.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
            this.colSummeBrutto.DataPropertyName = "SummeBrutto";
            dataGridViewCellStyle18.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            dataGridViewCellStyle18.BackColor = System.Drawing.SystemColors.ControlLight;
            dataGridViewCellStyle18.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle18.Format = "N2";
            dataGridViewCellStyle18.NullValue = "0,00";
            this.colSummeBrutto.DefaultCellStyle = dataGridViewCellStyle18;
            this.colSummeBrutto.DividerWidth = 1;
            this.colSummeBrutto.HeaderText = "Summe Brutto";
            this.colSummeBrutto.Name = "colSummeBrutto";
            this.colSummeBrutto.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.colSummeBrutto.Width = 60;
            // 
            // GridArtikel
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.gridDaten);
            this.Name = "GridArtikel";
            this.Size = new System.Drawing.Size(1109, 379);
            ((System.ComponentModel.ISupportInitialize)(this.gridDaten)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.DataGridView gridDaten;
        private System.Windows.Forms.DataGridViewTextBoxColumn colId;
        private System.Windows.Forms.DataGridViewTextBoxColumn colSetId;
        private System.Windows.Forms.DataGridViewTextBoxColumn colPosition;
        private System.Windows.Forms.DataGridViewTextBoxColumn colMenge;
        private System.Windows.Forms.DataGridViewTextBoxColumn colArtNr;
        private System.Windows.Forms.DataGridViewTextBoxColumn colarti;
        private System.Windows.Forms.DataGridViewTextBoxColumn colText;
        private System.Windows.Forms.DataGridViewTextBoxColumn colMwSt;
        private System.Windows.Forms.DataGridViewTextBoxColumn colEK;
        private System.Windows.Forms.DataGridViewTextBoxColumn colEKBrutto;
        private System.Windows.Forms.DataGridViewTextBoxColumn colDB;
        private System.Windows.Forms.DataGridViewTextBoxColumn colDBBrutto;
        private System.Windows.Forms.DataGridViewTextBoxColumn colDBProz;
        private System.Windows.Forms.DataGridViewTextBoxColumn colLP;
        private System.Windows.Forms.DataGridViewTextBoxColumn colLPBrutto;
        private System.Windows.Forms.DataGridViewTextBoxColumn colRabatt;
        private System.Windows.Forms.DataGridViewTextBoxColumn colPreis;
        private System.Windows.Forms.DataGridViewTextBoxColumn colPreisBrutto;
        private System.Windows.Forms.DataGridViewTextBoxColumn colSumme;
        private System.Windows.Forms.DataGridViewTextBoxColumn colSummeBrutto;
    }
}
