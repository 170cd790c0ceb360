using System;
using System.Drawing;
using System.Windows.Forms;
namespace TeldaTec.Win.Fibu
{
    partial class Bankbeleg : System.Windows.Forms.Form
    {
        #region Member
      
        #endregion

        #region Methoden
        // Die Dispose-Methode tätigt die eigene Bereinigung für die Komponente.

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null) 
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        #endregion

        #region Vom Windows Form-Designer generierter Code
        // Erforderliche Methode für die Designerunterstützung. Der Inhalt der Methode kann mit dem Code-Editor nicht geändert werden.
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.tMenue = new System.Windows.Forms.ToolStrip();
            this.tMenueClose = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator6 = new System.Windows.Forms.ToolStripSeparator();
            this.toolStripButton1 = new System.Windows.Forms.ToolStripButton();
            this.cListe = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.cListeBearbeiten = new System.Windows.Forms.ToolStripMenuItem();
            this.verbuchenEinzelnToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.tabControl1 = new System.Windows.Forms.TabControl();
            this.tabPage1 = new System.Windows.Forms.TabPage();
            this.gridDaten = new TeldaTec.Win.Fibu.Mykontogridfibukonto();
            this.idcola = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colDatuma = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column1a = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column2a = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column3a = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column4a = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column7 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column8 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.tabPage2 = new System.Windows.Forms.TabPage();
            this.gridDatene = new TeldaTec.Win.Fibu.Mykontogridfibukonto();
            this.idcol = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colDatum = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column1 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column2 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column3 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column4 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column5 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column6 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.toolStripButton2 = new System.Windows.Forms.ToolStripButton();
            this.tMenue.SuspendLayout();
            this.cListe.SuspendLayout();
            this.tabControl1.SuspendLayout();
            this.tabPage1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gridDaten)).BeginInit();
            this.tabPage2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gridDatene)).BeginInit();
            this.SuspendLayout();
            // 
            // tMenue
            // 
            this.tMenue.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            this.tMenue.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tMenueClose,
            this.toolStripSeparator6,
            this.toolStripButton1,
            this.toolStripButton2});
            this.tMenue.Location = new System.Drawing.Point( 0,  0);
            this.tMenue.Name = "tMenue";
            this.tMenue.Padding = new System.Windows.Forms.Padding( 5,  0,  5,  0);
            this.tMenue.RenderMode = System.Windows.Forms.ToolStripRenderMode.Professional;
            this.tMenue.Size = new System.Drawing.Size( 1398,  25);
            this.tMenue.TabIndex = 12;
            this.tMenue.Text = "Menue";
            // 
            // tMenueClose
            // 
            this.tMenueClose.Image = global::TeldaTec.Win.Properties.Resources.Back;
            this.tMenueClose.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tMenueClose.Name = "tMenueClose";
            this.tMenueClose.Size = new System.Drawing.Size( 78,  22);
            this.tMenueClose.Text = "Schließen";
            this.tMenueClose.Click += new System.EventHandler(this.tMenueClose_Click);
            // 
            // toolStripSeparator6
            // 
            this.toolStripSeparator6.Name = "toolStripSeparator6";
            this.toolStripSeparator6.Size = new System.Drawing.Size( 6,  25);
            // 
            // toolStripButton1
            // 
            this.toolStripButton1.Image = global::TeldaTec.Win.Properties.Resources.buchen;
            this.toolStripButton1.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripButton1.Name = "toolStripButton1";
            this.toolStripButton1.Size = new System.Drawing.Size( 83,  22);
            this.toolStripButton1.Text = "Verbuchen";
            this.toolStripButton1.Click += new System.EventHandler(this.toolStripButton1_Click);
            // 
            // cListe
            // 
            this.cListe.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.cListeBearbeiten,
            this.verbuchenEinzelnToolStripMenuItem});
            this.cListe.Name = "cListe";
            this.cListe.Size = new System.Drawing.Size( 171,  48);
            this.cListe.Text = "Mahnwesen";
            // 
            // cListeBearbeiten
            // 
            this.cListeBearbeiten.Name = "cListeBearbeiten";
            this.cListeBearbeiten.Size = new System.Drawing.Size( 170,  22);
            this.cListeBearbeiten.Text = "&Regel erstellen";
            this.cListeBearbeiten.Click += new System.EventHandler(this.cListeBearbeiten_Click);
            // 
            // verbuchenEinzelnToolStripMenuItem
            // 
            this.verbuchenEinzelnToolStripMenuItem.Name = "verbuchenEinzelnToolStripMenuItem";
            this.verbuchenEinzelnToolStripMenuItem.Size = new System.Drawing.Size( 170,  22);
            this.verbuchenEinzelnToolStripMenuItem.Text = "Verbuchen einzeln";
            this.verbuchenEinzelnToolStripMenuItem.Click += new System.EventHandler(this.verbuchenEinzelnToolStripMenuItem_Click);
            // 
            // tabControl1
            // 
            this.tabControl1.Controls.Add(this.tabPage1);
            this.tabControl1.Controls.Add(this.tabPage2);
            this.tabControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabControl1.Location = new System.Drawing.Point( 0,  25);
            this.tabControl1.Name = "tabControl1";
            this.tabControl1.SelectedIndex = 0;
            this.tabControl1.Size = new System.Drawing.Size( 1398,  568);
            this.tabControl1.TabIndex = 13;
            this.tabControl1.SelectedIndexChanged += new System.EventHandler(this.tabControl1_SelectedIndexChanged);
            // 
            // tabPage1
            // 
            this.tabPage1.Controls.Add(this.gridDaten);
            this.tabPage1.Location = new System.Drawing.Point( 4,  22);
            this.tabPage1.Name = "tabPage1";
            this.tabPage1.Padding = new System.Windows.Forms.Padding( 3);
            this.tabPage1.Size = new System.Drawing.Size( 1390,  542);
            this.tabPage1.TabIndex = 0;
            this.tabPage1.Text = "Ausgaben";
            this.tabPage1.UseVisualStyleBackColor = true;
            // 
            // gridDaten
            // 
            this.gridDaten.AllowDrop = true;
            this.gridDaten.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.gridDaten.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.idcola,
            this.colDatuma,
            this.Column1a,
            this.Column2a,
            this.Column3a,
            this.Column4a,
            this.Column7,
            this.Column8});
            this.gridDaten.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gridDaten.Location = new System.Drawing.Point( 3,  3);
            this.gridDaten.MultiSelect = false;
            this.gridDaten.Name = "gridDaten";
            this.gridDaten.Size = new System.Drawing.Size( 1384,  536);
            this.gridDaten.TabIndex = 9;
            this.gridDaten.CellMouseDoubleClick += new System.Windows.Forms.DataGridViewCellMouseEventHandler(this.gridDaten_CellMouseDoubleClick);
            this.gridDaten.DragDrop += new System.Windows.Forms.DragEventHandler(this.gridDaten_DragDrop);
            this.gridDaten.DragEnter += new System.Windows.Forms.DragEventHandler(this.gridDaten_DragEnter);
            this.gridDaten.KeyDown += new System.Windows.Forms.KeyEventHandler(this.gridDaten_KeyDown);
            this.gridDaten.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.gridDaten_KeyPress);
            this.gridDaten.KeyUp += new System.Windows.Forms.KeyEventHandler(this.gridDaten_KeyUp);
            this.gridDaten.MouseClick += new System.Windows.Forms.MouseEventHandler(this.gridDaten_MouseClick);
            // 
            // idcola
            // 
            this.idcola.DataPropertyName = "Id";
            this.idcola.HeaderText = "Id";
            this.idcola.Name = "idcola";
            this.idcola.Visible = false;
            // 
            // colDatuma
            // 
            this.colDatuma.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
            this.colDatuma.DataPropertyName = "Datum";
            this.colDatuma.HeaderText = "Datum";
            this.colDatuma.Name = "colDatuma";
            // 
            // Column1a
            // 
            this.Column1a.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
            this.Column1a.DataPropertyName = "betrag1";
            this.Column1a.HeaderText = "Betrag";
            this.Column1a.Name = "Column1a";
            // 
            // Column2a
            // 
            this.Column2a.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
            this.Column2a.DataPropertyName = "Auftragsgeberinformation";
            this.Column2a.HeaderText = "Auftragsinformation";
            this.Column2a.Name = "Column2a";
            // 
            // Column3a
            // 
            this.Column3a.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.Column3a.DataPropertyName = "Verwendungszweck";
            this.Column3a.HeaderText = "Verwendungszweck";
            this.Column3a.Name = "Column3a";
            // 
            // Column4a
            // 
            this.Column4a.DataPropertyName = "Zahlungsreferenz";
            this.Column4a.HeaderText = "Zahlungsreferenz";
            this.Column4a.Name = "Column4a";
            // 
            // Column7
            // 
            this.Column7.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
            this.Column7.DataPropertyName = "Kundenname";
            this.Column7.HeaderText = "Kundenname";
            this.Column7.Name = "Column7";
            // 
            // Column8
            // 
            this.Column8.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
            this.Column8.DataPropertyName = "Kundenname2";
            this.Column8.HeaderText = "Kundenname2";
            this.Column8.Name = "Column8";
            // 
            // tabPage2
            // 
            this.tabPage2.Controls.Add(this.gridDatene);
            this.tabPage2.Location = new System.Drawing.Point( 4,  22);
            this.tabPage2.Name = "tabPage2";
            this.tabPage2.Padding = new System.Windows.Forms.Padding( 3);
            this.tabPage2.Size = new System.Drawing.Size( 1390,  542);
            this.tabPage2.TabIndex = 1;
            this.tabPage2.Text = "Einnahmen";
            this.tabPage2.UseVisualStyleBackColor = true;
            // 
            // gridDatene
            // 
            this.gridDatene.AllowDrop = true;
            this.gridDatene.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.gridDatene.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.idcol,
            this.colDatum,
            this.Column1,
            this.Column2,
            this.Column3,
            this.Column4,
            this.Column5,
            this.Column6});
            this.gridDatene.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gridDatene.Location = new System.Drawing.Point( 3,  3);
            this.gridDatene.MultiSelect = false;
            this.gridDatene.Name = "gridDatene";
            this.gridDatene.Size = new System.Drawing.Size( 1384,  536);
            this.gridDatene.TabIndex = 10;
            this.gridDatene.MouseClick += new System.Windows.Forms.MouseEventHandler(this.gridDatene_MouseClick);
            // 
            // idcol
            // 
            this.idcol.DataPropertyName = "Id";
            this.idcol.HeaderText = "Id";
            this.idcol.Name = "idcol";
            this.idcol.Visible = false;
            // 
            // colDatum
            // 
            this.colDatum.DataPropertyName = "Datum";
            this.colDatum.HeaderText = "Datum";
            this.colDatum.Name = "colDatum";
            // 
            // Column1
            // 
            this.Column1.DataPropertyName = "betrag1";
            this.Column1.HeaderText = "Betrag";
            this.Column1.Name = "Column1";
            // 
            // Column2
            // 
            this.Column2.DataPropertyName = "Auftragsgeberinformation";
            this.Column2.HeaderText = "Auftragsinformation";
            this.Column2.Name = "Column2";
            // 
            // Column3
            // 
            this.Column3.DataPropertyName = "Verwendungszweck";
            this.Column3.HeaderText = "Verwendungszweck";
            this.Column3.Name = "Column3";
            // 
            // Column4
            // 
            this.Column4.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.Column4.DataPropertyName = "Zahlungsreferenz";
            this.Column4.HeaderText = "Zahlungsreferenz";
            this.Column4.Name = "Column4";
            // 
            // Column5
            // 
            this.Column5.DataPropertyName = "Kundenname";
            this.Column5.HeaderText = "Kundenname";
            this.Column5.Name = "Column5";
            // 
            // Column6
            // 
            this.Column6.DataPropertyName = "Kundenname2";
            this.Column6.HeaderText = "Kundenname2";
            this.Column6.Name = "Column6";
            // 
            // toolStripButton2
            // 
            this.toolStripButton2.Image = global::TeldaTec.Win.Properties.Resources.Konten;
            this.toolStripButton2.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripButton2.Name = "toolStripButton2";
            this.toolStripButton2.Size = new System.Drawing.Size( 105,  22);
            this.toolStripButton2.Text = "Konten ändern";
            this.toolStripButton2.Click += new System.EventHandler(this.toolStripButton2_Click);
            // 
            // Bankbeleg
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF( 6F,  13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size( 1398,  593);
            this.Controls.Add(this.tabControl1);
            this.Controls.Add(this.tMenue);
            this.Name = "Bankbeleg";
            this.Text = "Bankbeleg";
            this.Shown += new System.EventHandler(this.Bankbeleg_Shown);
            this.tMenue.ResumeLayout( false);
            this.tMenue.PerformLayout();
            this.cListe.ResumeLayout( false);
            this.tabControl1.ResumeLayout( false);
            this.tabPage1.ResumeLayout( false);
            ((System.ComponentModel.ISupportInitialize)(this.gridDaten)).EndInit();
            this.tabPage2.ResumeLayout( false);
            ((System.ComponentModel.ISupportInitialize)(this.gridDatene)).EndInit();
            this.ResumeLayout( false);
            this.PerformLayout();

        }
        #endregion
    }
}
