using System.Windows.Forms;

namespace TeldaTec.Win
{
    /// <summary>
    /// Confirms a report run for the date range chosen in the reports window; only OK/Cancel is read.
    /// </summary>
    public class DatumAuswahl : Form
    {
        private Label lblText;
        private Button cmdOK;
        private Button cmdCancel;

        public DatumAuswahl()
        {
            InitializeComponent();
        }

        private void InitializeComponent()
        {
            this.lblText = new System.Windows.Forms.Label();
            this.cmdOK = new System.Windows.Forms.Button();
            this.cmdCancel = new System.Windows.Forms.Button();
            this.SuspendLayout();
            this.lblText.Location = new System.Drawing.Point(12, 12);
            this.lblText.Name = "lblText";
            this.lblText.Size = new System.Drawing.Size(270, 30);
            this.lblText.Text = "Auswertung für den gewählten Zeitraum erstellen?";
            this.cmdOK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.cmdOK.Location = new System.Drawing.Point(116, 45);
            this.cmdOK.Name = "cmdOK";
            this.cmdOK.Text = "OK";
            this.cmdCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.cmdCancel.Location = new System.Drawing.Point(197, 45);
            this.cmdCancel.Name = "cmdCancel";
            this.cmdCancel.Text = "Abbrechen";
            // 
            // DatumAuswahl
            // 
            this.AcceptButton = this.cmdOK;
            this.CancelButton = this.cmdCancel;
            this.ClientSize = new System.Drawing.Size(284, 80);
            this.Controls.AddRange(new System.Windows.Forms.Control[] { this.lblText, this.cmdOK, this.cmdCancel });
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Name = "DatumAuswahl";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Zeitraum";
            this.ResumeLayout(false);
        }
    }
}
