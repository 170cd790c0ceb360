using System.Windows.Forms;

namespace TeldaTec.Win
{
    /// <summary>
    /// Start of the till day: shows the change money carried over for the till and the clerk;
    /// the till goes on with the day's receipts after OK.
    /// </summary>
    public class Kassa_Anfang : OkDialog
    {
        private Label lblText;
        private TextBox txtBetrag;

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
            this.SuspendLayout();
            this.lblText.Location = new System.Drawing.Point(12, 12);
            this.lblText.Name = "lblText";
            this.lblText.Size = new System.Drawing.Size(150, 20);
            this.txtBetrag.Location = new System.Drawing.Point(172, 9);
            this.txtBetrag.Name = "txtBetrag";
            this.txtBetrag.ReadOnly = true;
            this.txtBetrag.Size = new System.Drawing.Size(100, 20);
            Dialog("Kassa_Anfang", "Kassa Tagesbeginn", 284, 80, null, this.lblText, this.txtBetrag);
            this.ResumeLayout(false);
        }
    }
}
