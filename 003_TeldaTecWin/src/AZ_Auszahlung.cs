using System.Windows.Forms;

namespace TeldaTec.Win
{
    /// <summary>
    /// Correction dialog of the time sheet for one employee: typ 1 corrects the leave, typ 2 the
    /// working time, starting from the given value. Only OK/Cancel is read; no booking is written yet.
    /// </summary>
    public class AZ_Auszahlung : Form
    {
        private Label lblName;
        private TextBox txtWert;
        private Button cmdOK;
        private Button cmdCancel;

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
            this.cmdOK = new System.Windows.Forms.Button();
            this.cmdCancel = new System.Windows.Forms.Button();
            this.SuspendLayout();
            this.lblName.Location = new System.Drawing.Point(12, 9);
            this.lblName.Name = "lblName";
            this.lblName.Size = new System.Drawing.Size(260, 20);
            this.txtWert.Location = new System.Drawing.Point(12, 35);
            this.txtWert.Name = "txtWert";
            this.txtWert.Size = new System.Drawing.Size(260, 20);
            this.cmdOK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.cmdOK.Location = new System.Drawing.Point(116, 70);
            this.cmdOK.Name = "cmdOK";
            this.cmdOK.Text = "OK";
            this.cmdCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.cmdCancel.Location = new System.Drawing.Point(197, 70);
            this.cmdCancel.Name = "cmdCancel";
            this.cmdCancel.Text = "Abbrechen";
            // 
            // AZ_Auszahlung
            // 
            this.AcceptButton = this.cmdOK;
            this.CancelButton = this.cmdCancel;
            this.ClientSize = new System.Drawing.Size(284, 105);
            this.Controls.AddRange(new System.Windows.Forms.Control[] { this.lblName, this.txtWert, this.cmdOK, this.cmdCancel });
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Name = "AZ_Auszahlung";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.ResumeLayout(false);
        }
    }
}
