using System;
using System.Windows.Forms;

namespace TeldaTec.Win
{
    /// <summary>
    /// Asks for a date; d holds it after OK.
    /// </summary>
    public class DateTimeForm : Form
    {
        public DateTime d = DateTime.Today;

        private DateTimePicker pickerDatum;
        private Button cmdOK;
        private Button cmdCancel;

        public DateTimeForm()
        {
            InitializeComponent();
        }

        private void cmdOK_Click(object sender, EventArgs e)
        {
            d = pickerDatum.Value;
            DialogResult = DialogResult.OK;
        }

        private void InitializeComponent()
        {
            this.pickerDatum = new System.Windows.Forms.DateTimePicker();
            this.cmdOK = new System.Windows.Forms.Button();
            this.cmdCancel = new System.Windows.Forms.Button();
            this.SuspendLayout();
            this.pickerDatum.Location = new System.Drawing.Point(12, 12);
            this.pickerDatum.Name = "pickerDatum";
            this.pickerDatum.Size = new System.Drawing.Size(260, 20);
            this.cmdOK.Location = new System.Drawing.Point(116, 45);
            this.cmdOK.Name = "cmdOK";
            this.cmdOK.Text = "OK";
            this.cmdOK.Click += new System.EventHandler(this.cmdOK_Click);
            this.cmdCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.cmdCancel.Location = new System.Drawing.Point(197, 45);
            this.cmdCancel.Name = "cmdCancel";
            this.cmdCancel.Text = "Abbrechen";
            // 
            // DateTimeForm
            // 
            this.AcceptButton = this.cmdOK;
            this.CancelButton = this.cmdCancel;
            this.ClientSize = new System.Drawing.Size(284, 80);
            this.Controls.AddRange(new System.Windows.Forms.Control[] { this.pickerDatum, this.cmdOK, this.cmdCancel });
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Name = "DateTimeForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Datum";
            this.ResumeLayout(false);
        }
    }
}
