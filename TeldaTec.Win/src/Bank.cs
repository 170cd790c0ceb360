/*
 * Dialog with two buttons that each record the chosen payment type in Bar and close with OK; the
 * caller reads Bar after the dialog returns.
 */
using System;
using System.Windows.Forms;

namespace TeldaTec.Win
{
    /// <summary>
    /// Asks how a credit note is paid out: Bar is 1 for cash and 3 for bank after OK.
    /// </summary>
    public class Bank : OkDialog
    {
        /// <summary>
        /// Stays 0 if neither button is clicked.
        /// </summary>
        public int Bar = 0;

        private Button cmdBar;
        private Button cmdBank;

        public Bank()
        {
            InitializeComponent();
        }

        private void cmdBar_Click(object sender, EventArgs e)
        {
            Bar = 1;
            DialogResult = DialogResult.OK;
        }

        private void cmdBank_Click(object sender, EventArgs e)
        {
            Bar = 3;
            DialogResult = DialogResult.OK;
        }

        private void InitializeComponent()
        {
            this.cmdBar = new System.Windows.Forms.Button();
            this.cmdBank = new System.Windows.Forms.Button();
            this.SuspendLayout();
            this.cmdBar.Location = new System.Drawing.Point(12, 12);
            this.cmdBar.Name = "cmdBar";
            this.cmdBar.Text = "Bar";
            this.cmdBar.Click += new System.EventHandler(this.cmdBar_Click);
            this.cmdBank.Location = new System.Drawing.Point(93, 12);
            this.cmdBank.Name = "cmdBank";
            this.cmdBank.Text = "Bank";
            this.cmdBank.Click += new System.EventHandler(this.cmdBank_Click);
            Rahmen("Bank", "Zahlungsart", 261, 47, this.cmdBar, this.cmdBank);
            this.ResumeLayout(false);
        }
    }
}
