using System.Windows.Forms;

namespace TeldaTec.Win
{
    /// <summary>
    /// Start of the till day: shows the change money carried over for the till and the clerk;
    /// the till goes on with the day's receipts after OK.
    /// </summary>
    public class Kassa_Anfang : Form
    {
        private Label lblText;
        private TextBox txtBetrag;
        private Button cmdOK;
        private Button cmdCancel;

        public Kassa_Anfang(long bedienerid, string betrag, int kassanr)
        {
            InitializeComponent();
            lblText.Text = "Kassa " + kassanr + ": Wechselgeld";
            txtBetrag.Text = betrag;
        }

        private void InitializeComponent()
        {
            this.lblText = new System.Windows.Forms.Label();
            this.txtBetrag = new System.Windows.Forms.TextBox();
            this.cmdOK = new System.Windows.Forms.Button();
            this.cmdCancel = new System.Windows.Forms.Button();
            this.SuspendLayout();
            this.lblText.Location = new System.Drawing.Point(12, 12);
            this.lblText.Name = "lblText";
            this.lblText.Size = new System.Drawing.Size(150, 20);
            this.txtBetrag.Location = new System.Drawing.Point(172, 9);
            this.txtBetrag.Name = "txtBetrag";
            this.txtBetrag.ReadOnly = true;
            this.txtBetrag.Size = new System.Drawing.Size(100, 20);
            this.cmdOK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.cmdOK.Location = new System.Drawing.Point(116, 45);
            this.cmdOK.Name = "cmdOK";
            this.cmdOK.Text = "OK";
            this.cmdCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.cmdCancel.Location = new System.Drawing.Point(197, 45);
            this.cmdCancel.Name = "cmdCancel";
            this.cmdCancel.Text = "Abbrechen";
            // 
            // Kassa_Anfang
            // 
            this.AcceptButton = this.cmdOK;
            this.CancelButton = this.cmdCancel;
            this.ClientSize = new System.Drawing.Size(284, 80);
            this.Controls.AddRange(new System.Windows.Forms.Control[] { this.lblText, this.txtBetrag, this.cmdOK, this.cmdCancel });
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Name = "Kassa_Anfang";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Kassa Tagesbeginn";
            this.ResumeLayout(false);
        }
    }
}
