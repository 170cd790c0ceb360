/*
 * An OK dialog with one date picker, laid out by the OkDialog helper Dialog.
 */
using System;
using System.Windows.Forms;

namespace TeldaTec.Win
{
    /// <summary>
    /// Asks for a date; d holds it after OK.
    /// </summary>
    public class DateTimeForm : OkDialog
    {
        public DateTime d = DateTime.Today;

        private DateTimePicker pickerDatum;

        public DateTimeForm()
        {
            InitializeComponent();
        }

        private void cmdOK_Click(object sender, EventArgs e)
        {
            // Closing without OK leaves d at the date set at construction.
            d = pickerDatum.Value;
            DialogResult = DialogResult.OK;
        }

        private void InitializeComponent()
        {
            this.pickerDatum = new System.Windows.Forms.DateTimePicker();
            this.SuspendLayout();
            this.pickerDatum.Location = new System.Drawing.Point(12, 12);
            this.pickerDatum.Name = "pickerDatum";
            this.pickerDatum.Size = new System.Drawing.Size(260, 20);
            Dialog("DateTimeForm", "Datum", 284, 80, this.cmdOK_Click, this.pickerDatum);
            this.ResumeLayout(false);
        }
    }
}
