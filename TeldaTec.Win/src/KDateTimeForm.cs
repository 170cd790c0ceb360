/*
 * Modal payment dialog that proposes an amount and, on OK, hands back the chosen date, the parsed
 * amount and the cash flag in public fields, while the discount value is only displayed;
 * cmdOK_Click is passed to the OkDialog Dialog helper together with the controls.
 */
using System;
using System.Windows.Forms;

namespace TeldaTec.Win
{
    /// <summary>
    /// Payment of several invoices: after OK, d is the payment date, betrag the amount received
    /// (proposed: the full total; the discounted total is shown beside it) and bar tells cash from bank.
    /// </summary>
    public class KDateTimeForm : OkDialog
    {
        public DateTime d = DateTime.Today;
        public float betrag;
        public bool bar = false;

        private DateTimePicker pickerDatum;
        private Label lblBetrag;
        private TextBox txtBetrag;
        private Label lblRabatt;
        private CheckBox chkBar;

        public KDateTimeForm(float betrag, float rabatt)
        {
            InitializeComponent();
            this.betrag = betrag;
            // The amount is written with the current culture so the same culture's TryParse in
            // cmdOK_Click reads it back unchanged.
            txtBetrag.Text = betrag.ToString();
            lblRabatt.Text = "mit Skonto: " + rabatt.ToString();
        }

        private void cmdOK_Click(object sender, EventArgs e)
        {
            // On failure TryParse leaves betrag at 0, and the dialog stays open because
            // DialogResult is not set.
            if (!float.TryParse(txtBetrag.Text, out betrag))
            {
                MessageBox.Show("Bitte einen Betrag eingeben!");
                return;
            }
            d = pickerDatum.Value;
            bar = chkBar.Checked;
            // Setting DialogResult closes the modal dialog, so the three fields are final only
            // after this line.
            DialogResult = DialogResult.OK;
        }

        private void InitializeComponent()
        {
            this.pickerDatum = new System.Windows.Forms.DateTimePicker();
            this.lblBetrag = new System.Windows.Forms.Label();
            this.txtBetrag = new System.Windows.Forms.TextBox();
            this.lblRabatt = new System.Windows.Forms.Label();
            this.chkBar = new System.Windows.Forms.CheckBox();
            this.SuspendLayout();
            this.pickerDatum.Location = new System.Drawing.Point(12, 12);
            this.pickerDatum.Name = "pickerDatum";
            this.pickerDatum.Size = new System.Drawing.Size(260, 20);
            this.lblBetrag.Location = new System.Drawing.Point(12, 41);
            this.lblBetrag.Size = new System.Drawing.Size(60, 20);
            this.lblBetrag.Text = "Betrag:";
            this.txtBetrag.Location = new System.Drawing.Point(75, 38);
            this.txtBetrag.Name = "txtBetrag";
            this.txtBetrag.Size = new System.Drawing.Size(100, 20);
            this.lblRabatt.Location = new System.Drawing.Point(180, 41);
            this.lblRabatt.Name = "lblRabatt";
            this.lblRabatt.Size = new System.Drawing.Size(100, 20);
            this.chkBar.Location = new System.Drawing.Point(12, 64);
            this.chkBar.Name = "chkBar";
            this.chkBar.Text = "Bar";
            Dialog("KDateTimeForm", "Bezahlung", 284, 130, this.cmdOK_Click,
                this.pickerDatum, this.lblBetrag, this.txtBetrag, this.lblRabatt, this.chkBar);
            this.ResumeLayout(false);
        }
    }
}
