using System;
using System.Windows.Forms;
using TeldaTec.Logik;
using WeifenLuo.WinFormsUI.Docking;

namespace TeldaTec.Win
{
    /// <summary>
    /// Article search: the articles ArtikelSuchenSelect finds for the search text and the kind passed
    /// in. The text can be changed and searched again with Enter.
    /// </summary>
    public class ArtikelSuchen : DockContent
    {
        private ToolStrip tMenue;
        private ToolStripTextBox tMenueSucheText;
        private DataGridView gridDaten;
        private int art;

        public ArtikelSuchen(string suchen, int art)
        {
            InitializeComponent();
            this.art = art;
            tMenueSucheText.Text = suchen;
        }

        private void InitializeComponent()
        {
            this.tMenue = new System.Windows.Forms.ToolStrip();
            this.tMenueSucheText = new System.Windows.Forms.ToolStripTextBox();
            this.gridDaten = new System.Windows.Forms.DataGridView();
            this.tMenue.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gridDaten)).BeginInit();
            this.SuspendLayout();
            // 
            // tMenue
            // 
            this.tMenue.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            this.tMenue.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tMenueSucheText});
            this.tMenue.Name = "tMenue";
            // 
            // tMenueSucheText
            // 
            this.tMenueSucheText.Name = "tMenueSucheText";
            this.tMenueSucheText.Size = new System.Drawing.Size(200, 25);
            this.tMenueSucheText.ToolTipText = "Suchen (Enter)";
            this.tMenueSucheText.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.tMenueSucheText_KeyPress);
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
            // ArtikelSuchen
            // 
            this.ClientSize = new System.Drawing.Size(800, 500);
            this.Controls.Add(this.gridDaten);
            this.Controls.Add(this.tMenue);
            this.Name = "ArtikelSuchen";
            this.TabText = "Artikel suchen";
            this.Text = "Artikel suchen";
            this.Load += new System.EventHandler(this.ArtikelSuchen_Load);
            this.tMenue.ResumeLayout(false);
            this.tMenue.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gridDaten)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private void ArtikelSuchen_Load(object sender, EventArgs e)
        {
            AktualSuche();
        }

        private void AktualSuche()
        {
            gridDaten.DataSource = DBAccess.ArtikelSuchenSelect(tMenueSucheText.Text, art);
        }

        private void tMenueSucheText_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (e.KeyChar == '\r')
            {
                AktualSuche();
                e.Handled = true;
            }
        }
    }
}
