namespace TeldaTec.Win
{
    partial class Startseite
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
            this.lblTitel = new System.Windows.Forms.Label();
            this.lblDatum = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // lblTitel
            // 
            this.lblTitel.AutoSize = true;
            this.lblTitel.Font = new System.Drawing.Font("Microsoft Sans Serif", 20F);
            this.lblTitel.Location = new System.Drawing.Point(24, 24);
            this.lblTitel.Name = "lblTitel";
            this.lblTitel.Text = "TeldaTec";
            // 
            // lblDatum
            // 
            this.lblDatum.AutoSize = true;
            this.lblDatum.Location = new System.Drawing.Point(28, 70);
            this.lblDatum.Name = "lblDatum";
            // 
            // Startseite
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.ClientSize = new System.Drawing.Size(600, 400);
            this.Controls.Add(this.lblTitel);
            this.Controls.Add(this.lblDatum);
            this.Name = "Startseite";
            this.TabText = "Startseite";
            this.Text = "Startseite";
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        private System.Windows.Forms.Label lblTitel;
        private System.Windows.Forms.Label lblDatum;
    }
}
