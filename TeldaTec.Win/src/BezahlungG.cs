using System;
using System.Windows.Forms;

namespace TeldaTec.Win
{
    /// <summary>
    /// Shows the total and date of the credit notes just converted from a series; the caller
    /// reads only OK/Cancel.
    /// </summary>
    public class BezahlungG : OkDialog
    {
        private Label lblSumme;

        public BezahlungG(float summe, long id, DateTime datum)
        {
            InitializeComponent();
            lblSumme.Text = "Summe: " + summe.ToString("n") + "   Datum: " + datum.ToShortDateString();
        }

        private void InitializeComponent()
        {
            this.lblSumme = new System.Windows.Forms.Label();
            this.SuspendLayout();
            this.lblSumme.Location = new System.Drawing.Point(12, 12);
            this.lblSumme.Name = "lblSumme";
            this.lblSumme.Size = new System.Drawing.Size(260, 20);
            Dialog("BezahlungG", "Bezahlung", 284, 80, null, this.lblSumme);
            this.ResumeLayout(false);
        }
    }
}
