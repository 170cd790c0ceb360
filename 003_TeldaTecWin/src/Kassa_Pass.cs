using System;
using System.Windows.Forms;

namespace TeldaTec.Win
{
    /// <summary>
    /// Asks the customer at the till for a password; pasw holds the input after OK. The till
    /// itself compares it with the customer's stored password.
    /// </summary>
    public class Kassa_Pass : Form
    {
        public string pasw = "";

        private TextBox txtPasswort;
        private Button cmdOK;
        private Button cmdCancel;

        public Kassa_Pass()
        {
            InitializeComponent();
        }

        private void cmdOK_Click(object sender, EventArgs e)
        {
            pasw = txtPasswort.Text;
            DialogResult = DialogResult.OK;
        }

        private void InitializeComponent()
        {
            this.txtPasswort = new System.Windows.Forms.TextBox();
            this.cmdOK = new System.Windows.Forms.Button();
            this.cmdCancel = new System.Windows.Forms.Button();
            this.SuspendLayout();
            this.txtPasswort.Location = new System.Drawing.Point(12, 12);
            this.txtPasswort.Name = "txtPasswort";
            this.txtPasswort.PasswordChar = '*';
            this.txtPasswort.Size = new System.Drawing.Size(260, 20);
            this.cmdOK.Location = new System.Drawing.Point(116, 45);
            this.cmdOK.Name = "cmdOK";
            this.cmdOK.Text = "OK";
            this.cmdOK.Click += new System.EventHandler(this.cmdOK_Click);
            this.cmdCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.cmdCancel.Location = new System.Drawing.Point(197, 45);
            this.cmdCancel.Name = "cmdCancel";
            this.cmdCancel.Text = "Abbrechen";
            // 
            // Kassa_Pass
            // 
            this.AcceptButton = this.cmdOK;
            this.CancelButton = this.cmdCancel;
            this.ClientSize = new System.Drawing.Size(284, 80);
            this.Controls.AddRange(new System.Windows.Forms.Control[] { this.txtPasswort, this.cmdOK, this.cmdCancel });
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Name = "Kassa_Pass";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Passwort";
            this.ResumeLayout(false);
        }
    }
}
