/*
 * Defines an empty form titled "Fehler" with a 284×262 client area, whose Load handler does
 * nothing and which holds no controls beyond its base form.
 */
using System;
using System.Windows.Forms;

namespace TeldaTec.Win
{
    public class Fehler : Form
    {
        private System.ComponentModel.IContainer components = null;

        public Fehler()
        {
            InitializeComponent();
        }

        private void Fehler_Load(object sender, EventArgs e)
        {
            
        }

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
            this.SuspendLayout();
            // 
            // Fehler
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(284, 262);
            this.Name = "Fehler";
            this.Text = "Fehler";
            this.Load += new System.EventHandler(this.Fehler_Load);
            this.ResumeLayout(false);

        }
    }
}
