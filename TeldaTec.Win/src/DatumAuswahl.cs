using System.Windows.Forms;

namespace TeldaTec.Win
{
    /// <summary>
    /// Confirms a report run for the date range chosen in the reports window; only OK/Cancel is read.
    /// </summary>
    public class DatumAuswahl : OkDialog
    {
        private Label lblText;

        public DatumAuswahl()
        {
            InitializeComponent();
        }

        private void InitializeComponent()
        {
            this.lblText = new System.Windows.Forms.Label();
            this.SuspendLayout();
            this.lblText.Location = new System.Drawing.Point(12, 12);
            this.lblText.Name = "lblText";
            this.lblText.Size = new System.Drawing.Size(270, 30);
            this.lblText.Text = "Auswertung für den gewählten Zeitraum erstellen?";
            Dialog("DatumAuswahl", "Zeitraum", 284, 80, null, this.lblText);
            this.ResumeLayout(false);
        }
    }
}
