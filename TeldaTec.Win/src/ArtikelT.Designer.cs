using System;
using TeldaTec.Logik;

namespace TeldaTec.Win
{
    partial class ArtikelT
    {
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Article list of the Grosstiere mode (ToolNavigation opens it modally with 0 and "").
        /// </summary>
        public ArtikelT(int art, string text)
        {
            InitializeComponent();
            AktualSuchehi();
        }

        /// <summary>
        /// Reloads the article list; the filters and dates are settled by the callers first.
        /// </summary>
        private void AktualSuchehi()
        {
            gridDaten.DataSource = DBAccess.ArtikelSelectOverview("");
        }

        private void InitializeComponent()
        {
            this.tMenue = new System.Windows.Forms.ToolStrip();
            this.tMenueFilter2 = new System.Windows.Forms.ToolStripButton();
            this.tMenueFilter3 = new System.Windows.Forms.ToolStripButton();
            this.toolStripLabel1 = new System.Windows.Forms.ToolStripLabel();
            this.gridDaten = new System.Windows.Forms.DataGridView();
            this.Behandlungsblock = new System.Windows.Forms.GroupBox();
            this.dateTimePicker1 = new System.Windows.Forms.DateTimePicker();
            this.dateTimePicker2 = new System.Windows.Forms.DateTimePicker();
            this.checkBox10 = new System.Windows.Forms.CheckBox();
            this.button3 = new System.Windows.Forms.Button();
            this.button4 = new System.Windows.Forms.Button();
            this.gridDetails14 = new TeldaTec.Win.GridArtikel();
            this.tMenue.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gridDaten)).BeginInit();
            this.Behandlungsblock.SuspendLayout();
            this.SuspendLayout();
            // 
            // tMenue
            // 
            this.tMenue.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            this.tMenue.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tMenueFilter2,
            this.tMenueFilter3,
            this.toolStripLabel1});
            this.tMenue.Name = "tMenue";
            // 
            // tMenueFilter2
            // 
            this.tMenueFilter2.CheckOnClick = true;
            this.tMenueFilter2.Name = "tMenueFilter2";
            this.tMenueFilter2.Text = "Filter 2";
            // 
            // tMenueFilter3
            // 
            this.tMenueFilter3.CheckOnClick = true;
            this.tMenueFilter3.Name = "tMenueFilter3";
            this.tMenueFilter3.Text = "Filter 3";
            // 
            // toolStripLabel1
            // 
            this.toolStripLabel1.Name = "toolStripLabel1";
            this.toolStripLabel1.Text = "Zeitraum";
            // 
            // gridDaten
            // 
            this.gridDaten.AllowUserToAddRows = false;
            this.gridDaten.AllowUserToDeleteRows = false;
            this.gridDaten.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gridDaten.Name = "gridDaten";
            this.gridDaten.ReadOnly = true;
            this.gridDaten.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            // 
            // Behandlungsblock
            // 
            this.Behandlungsblock.Controls.Add(this.dateTimePicker1);
            this.Behandlungsblock.Controls.Add(this.dateTimePicker2);
            this.Behandlungsblock.Controls.Add(this.checkBox10);
            this.Behandlungsblock.Controls.Add(this.button3);
            this.Behandlungsblock.Controls.Add(this.button4);
            this.Behandlungsblock.Controls.Add(this.gridDetails14);
            this.Behandlungsblock.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.Behandlungsblock.Name = "Behandlungsblock";
            this.Behandlungsblock.Size = new System.Drawing.Size(800, 260);
            this.Behandlungsblock.Text = "Behandlung";
            this.Behandlungsblock.Enter += new System.EventHandler(this.Behandlungsblock_Enter);
            // 
            // dateTimePicker1
            // 
            this.dateTimePicker1.Location = new System.Drawing.Point(6, 19);
            this.dateTimePicker1.Name = "dateTimePicker1";
            this.dateTimePicker1.Size = new System.Drawing.Size(200, 20);
            this.dateTimePicker1.ValueChanged += new System.EventHandler(this.dateTimePicker1_ValueChanged_1);
            // 
            // dateTimePicker2
            // 
            this.dateTimePicker2.Location = new System.Drawing.Point(212, 19);
            this.dateTimePicker2.Name = "dateTimePicker2";
            this.dateTimePicker2.Size = new System.Drawing.Size(200, 20);
            this.dateTimePicker2.ValueChanged += new System.EventHandler(this.dateTimePicker2_ValueChanged);
            // 
            // checkBox10
            // 
            this.checkBox10.Location = new System.Drawing.Point(418, 19);
            this.checkBox10.Name = "checkBox10";
            this.checkBox10.Size = new System.Drawing.Size(100, 20);
            this.checkBox10.Text = "Abgabe";
            this.checkBox10.CheckedChanged += new System.EventHandler(this.checkBox10_CheckedChanged);
            // 
            // button3
            // 
            this.button3.Location = new System.Drawing.Point(524, 17);
            this.button3.Name = "button3";
            this.button3.Size = new System.Drawing.Size(90, 23);
            this.button3.Text = "Bearbeiten";
            this.button3.Click += new System.EventHandler(this.button3_Click);
            // 
            // button4
            // 
            this.button4.Location = new System.Drawing.Point(524, 17);
            this.button4.Name = "button4";
            this.button4.Size = new System.Drawing.Size(90, 23);
            this.button4.Text = "Fertig";
            this.button4.Visible = false;
            this.button4.Click += new System.EventHandler(this.button4_Click);
            // 
            // gridDetails14
            // 
            this.gridDetails14.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.gridDetails14.Enabled = false;
            this.gridDetails14.Location = new System.Drawing.Point(6, 46);
            this.gridDetails14.Name = "gridDetails14";
            this.gridDetails14.Size = new System.Drawing.Size(788, 208);
            // 
            // ArtikelT
            // 
            this.ClientSize = new System.Drawing.Size(800, 600);
            this.Controls.Add(this.gridDaten);
            this.Controls.Add(this.Behandlungsblock);
            this.Controls.Add(this.tMenue);
            this.Name = "ArtikelT";
            this.TabText = "Artikel";
            this.Text = "Artikel";
            this.tMenue.ResumeLayout(false);
            this.tMenue.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gridDaten)).EndInit();
            this.Behandlungsblock.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.ToolStrip tMenue;
        private System.Windows.Forms.ToolStripButton tMenueFilter2;
        private System.Windows.Forms.ToolStripButton tMenueFilter3;
        private System.Windows.Forms.ToolStripLabel toolStripLabel1;
        private System.Windows.Forms.DataGridView gridDaten;
        private System.Windows.Forms.GroupBox Behandlungsblock;
        private System.Windows.Forms.DateTimePicker dateTimePicker1;
        private System.Windows.Forms.DateTimePicker dateTimePicker2;
        private System.Windows.Forms.CheckBox checkBox10;
        private System.Windows.Forms.Button button3;
        private System.Windows.Forms.Button button4;
        private GridArtikel gridDetails14;
    }
}
