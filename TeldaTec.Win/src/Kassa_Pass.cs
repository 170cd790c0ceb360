using System;
using System.Windows.Forms;

namespace TeldaTec.Win
{
    /// <summary>
    /// Asks the customer at the till for a password; pasw holds the input after OK. The till
    /// itself compares it with the customer's stored password.
    /// </summary>
    public class Kassa_Pass : OkDialog
    {
        public string pasw = "";

        private TextBox txtPasswort;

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
            this.SuspendLayout();
            this.txtPasswort.Location = new System.Drawing.Point(12, 12);
            this.txtPasswort.Name = "txtPasswort";
            this.txtPasswort.PasswordChar = '*';
            this.txtPasswort.Size = new System.Drawing.Size(260, 20);
            Dialog("Kassa_Pass", "Passwort", 284, 80, this.cmdOK_Click, this.txtPasswort);
            this.ResumeLayout(false);
        }
    }
}
