using System;
using System.Windows.Forms;

namespace TeldaTec.Win
{
    /// <summary>
    /// Shows the total and date of the credit notes just converted from a series; the caller
    /// reads only OK/Cancel.
    /// </summary>
    public class BezahlungG : Form
    {
        private Label lblSumme;
        private Button cmdOK;
        private Button cmdCancel;

        public BezahlungG(float summe, long id, DateTime datum)
        {
            InitializeComponent();
            lblSumme.Text = "Summe: " + summe.ToString("n") + "   Datum: " + datum.ToShortDateString();
        }

        private void InitializeComponent()
        {
            this.lblSumme = new System.Windows.Forms.Label();
            this.cmdOK = new System.Windows.Forms.Button();
            this.cmdCancel = new System.Windows.Forms.Button();
            this.SuspendLayout();
            this.lblSumme.Location = new System.Drawing.Point(12, 12);
            this.lblSumme.Name = "lblSumme";
            this.lblSumme.Size = new System.Drawing.Size(260, 20);
            this.cmdOK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.cmdOK.Location = new System.Drawing.Point(116, 45);
            this.cmdOK.Name = "cmdOK";
            this.cmdOK.Text = "OK";
            this.cmdCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.cmdCancel.Location = new System.Drawing.Point(197, 45);
            this.cmdCancel.Name = "cmdCancel";
            this.cmdCancel.Text = "Abbrechen";
            // 
            // BezahlungG
            // 
            this.AcceptButton = this.cmdOK;
            this.CancelButton = this.cmdCancel;
            this.ClientSize = new System.Drawing.Size(284, 80);
            this.Controls.AddRange(new System.Windows.Forms.Control[] { this.lblSumme, this.cmdOK, this.cmdCancel });
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Name = "BezahlungG";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Bezahlung";
            this.ResumeLayout(false);
        }
    }
}
