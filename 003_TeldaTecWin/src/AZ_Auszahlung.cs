using System.Windows.Forms;

namespace TeldaTec.Win
{
    /// <summary>
    /// Correction dialog of the time sheet for one employee: typ 1 corrects the leave, typ 2 the
    /// working time, starting from the given value. Only OK/Cancel is read; no booking is written yet.
    /// </summary>
    public class AZ_Auszahlung : OkDialog
    {
        private Label lblName;
        private TextBox txtWert;

        public AZ_Auszahlung(int typ, long personId, string wert, string name, string text)
        {
            InitializeComponent();
            Text = typ == 1 ? "Urlaub korrigieren" : "Arbeitszeit korrigieren";
            lblName.Text = name;
            txtWert.Text = wert;
        }

        private void InitializeComponent()
        {
            this.lblName = new System.Windows.Forms.Label();
            this.txtWert = new System.Windows.Forms.TextBox();
            this.SuspendLayout();
            this.lblName.Location = new System.Drawing.Point(12, 9);
            this.lblName.Name = "lblName";
            this.lblName.Size = new System.Drawing.Size(260, 20);
            this.txtWert.Location = new System.Drawing.Point(12, 35);
            this.txtWert.Name = "txtWert";
            this.txtWert.Size = new System.Drawing.Size(260, 20);
            Dialog("AZ_Auszahlung", null, 284, 105, null, this.lblName, this.txtWert);
            this.ResumeLayout(false);
        }
    }
}
