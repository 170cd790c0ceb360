/*
 * A fixed tool window, centred on screen, whose caption and bar are set once from two numeric
 * strings.
 */
using System;
using System.Windows.Forms;

namespace TeldaTec.Win
{
    /// <summary>
    /// Progress window: a caption and a bar standing at current of total. Callers show a new one
    /// for each step and close the old one.
    /// </summary>
    public class Fortschritt : Form
    {
        private Label lblText;
        private ProgressBar progressBar1;

        public Fortschritt(string current, string total, string caption)
        {
            InitializeComponent();
            int wert, gesamt;
            int.TryParse(current, out wert);
            int.TryParse(total, out gesamt);
            lblText.Text = caption;
            // Strings that don't parse leave 0, and Maximum is at least Value and 1, so Value
            // always fits. For example "7" of "5" shows 7 of 7, and "x" of "x" shows 0 of 1.
            progressBar1.Maximum = Math.Max(Math.Max(gesamt, wert), 1);
            progressBar1.Value = Math.Max(wert, 0);
        }

        private void InitializeComponent()
        {
            this.lblText = new System.Windows.Forms.Label();
            this.progressBar1 = new System.Windows.Forms.ProgressBar();
            this.SuspendLayout();
            // 
            // lblText
            // 
            this.lblText.Location = new System.Drawing.Point(12, 9);
            this.lblText.Name = "lblText";
            this.lblText.Size = new System.Drawing.Size(360, 20);
            // 
            // progressBar1
            // 
            this.progressBar1.Location = new System.Drawing.Point(12, 35);
            this.progressBar1.Name = "progressBar1";
            this.progressBar1.Size = new System.Drawing.Size(360, 23);
            // 
            // Fortschritt
            // 
            this.ClientSize = new System.Drawing.Size(384, 70);
            this.Controls.Add(this.lblText);
            this.Controls.Add(this.progressBar1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.Name = "Fortschritt";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Fortschritt";
            this.ResumeLayout(false);
        }
    }
}
