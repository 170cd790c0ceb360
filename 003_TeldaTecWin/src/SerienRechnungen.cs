using System.Windows.Forms;

namespace TeldaTec.Win
{
    /// <summary>
    /// Serial invoices of an invoice or series template, opened from Rechnungen and SerieRechnung;
    /// only OK/Cancel is read. It has no content yet.
    /// </summary>
    public class SerienRechnungen : Form
    {
        private Button cmdClose;

        public SerienRechnungen(long id)
        {
            InitializeComponent();
        }

        private void InitializeComponent()
        {
            this.cmdClose = new System.Windows.Forms.Button();
            this.SuspendLayout();
            this.cmdClose.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.cmdClose.Location = new System.Drawing.Point(197, 45);
            this.cmdClose.Name = "cmdClose";
            this.cmdClose.Text = "Schließen";
            // 
            // SerienRechnungen
            // 
            this.CancelButton = this.cmdClose;
            this.ClientSize = new System.Drawing.Size(284, 80);
            this.Controls.Add(this.cmdClose);
            this.Name = "SerienRechnungen";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Serienrechnungen";
            this.ResumeLayout(false);
        }
    }
}
