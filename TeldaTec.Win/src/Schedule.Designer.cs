namespace TeldaTec.Win
{
    partial class Schedule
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

        private void InitializeComponent()
        {
            this.gridDaten = new System.Windows.Forms.DataGridView();
            this.tMain = new System.Windows.Forms.ToolStrip();
            this.tMainNew = new System.Windows.Forms.ToolStripButton();
            this.tMainSave = new System.Windows.Forms.ToolStripButton();
            this.tMainDelete = new System.Windows.Forms.ToolStripButton();
            this.tMainExchange = new System.Windows.Forms.ToolStripButton();
            this.tMenueSucheText = new System.Windows.Forms.ToolStripTextBox();
            ((System.ComponentModel.ISupportInitialize)(this.gridDaten)).BeginInit();
            this.tMain.SuspendLayout();
            this.SuspendLayout();
            // 
            // tMain
            // 
            this.tMain.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            this.tMain.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tMenueSucheText,
            this.tMainNew,
            this.tMainSave,
            this.tMainDelete,
            this.tMainExchange});
            this.tMain.Name = "tMain";
            this.tMenueSucheText.Name = "tMenueSucheText";
            this.tMenueSucheText.Size = new System.Drawing.Size(200, 25);
            // Mono sizes a ToolStripTextBox to its text, so an empty box is 1 px wide.
            this.tMenueSucheText.TextBox.MinimumSize = new System.Drawing.Size(200, 0);
            this.tMenueSucheText.ToolTipText = "Suchen (Enter)";
            this.tMenueSucheText.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.tMenueSucheText_KeyPress);
            this.tMainNew.Name = "tMainNew";
            this.tMainNew.Text = "Neu";
            this.tMainNew.Click += new System.EventHandler(this.tMainNew_Click);
            this.tMainSave.Name = "tMainSave";
            this.tMainSave.Text = "Speichern";
            this.tMainSave.Click += new System.EventHandler(this.tMainSave_Click);
            this.tMainDelete.Name = "tMainDelete";
            this.tMainDelete.Text = "Löschen";
            this.tMainDelete.Click += new System.EventHandler(this.tMainDelete_Click);
            this.tMainExchange.Name = "tMainExchange";
            this.tMainExchange.Text = "Exchange";
            this.tMainExchange.ToolTipText = "Termine aus Exchange übernehmen";
            this.tMainExchange.Click += new System.EventHandler(this.tMainExchange_Click);
            // 
            // gridDaten
            // 
            this.gridDaten.AllowUserToAddRows = false;
            this.gridDaten.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gridDaten.Name = "gridDaten";
            this.gridDaten.DataBindingComplete += new System.Windows.Forms.DataGridViewBindingCompleteEventHandler(this.gridDaten_DataBindingComplete);
            // 
            // Schedule
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(600, 400);
            this.Controls.Add(this.gridDaten);
            this.Controls.Add(this.tMain);
            this.Name = "Schedule";
            this.TabText = "Kalender";
            this.Text = "Kalender";
            this.Load += new System.EventHandler(this.Schedule_Load);
            ((System.ComponentModel.ISupportInitialize)(this.gridDaten)).EndInit();
            this.tMain.ResumeLayout(false);
            this.tMain.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        private System.Windows.Forms.DataGridView gridDaten;
        private System.Windows.Forms.ToolStrip tMain;
        private System.Windows.Forms.ToolStripButton tMainNew;
        private System.Windows.Forms.ToolStripButton tMainSave;
        private System.Windows.Forms.ToolStripButton tMainDelete;
        private System.Windows.Forms.ToolStripButton tMainExchange;
        private System.Windows.Forms.ToolStripTextBox tMenueSucheText;
    }
}
