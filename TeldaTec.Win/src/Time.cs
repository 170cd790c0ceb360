/*
 * Fills a status list from a table, sets the two date pickers from date texts that parse, and on
 * OK books the chosen status for the range, or keeps the dialog open while no status is chosen.
 */
using System;
using System.Data;
using System.Windows.Forms;
using TeldaTec.Logik;

namespace TeldaTec.Win
{
    /// <summary>
    /// Books a status (leave, sick leave ...) for an employee on every day from von to bis through
    /// DBAccess.timeblock; closes with OK once booked. status is the time sheet's table of booking
    /// states (Id and text).
    /// </summary>
    public class Time : OkDialog
    {
        private long personid;
        private Label lblName;
        private ComboBox cboStatus;
        private DateTimePicker pickerVon;
        private DateTimePicker pickerBis;

        public Time(long personid, DataTable status, string name, string von, string bis)
        {
            InitializeComponent();
            this.personid = personid;
            lblName.Text = name;
            if (status != null)
            {
                cboStatus.ValueMember = "Id";
                // The first string column becomes the shown text; if the table has none,
                // DisplayMember stays unset.
                foreach (DataColumn col in status.Columns)
                    if (col.DataType == typeof(string))
                    {
                        cboStatus.DisplayMember = col.ColumnName;
                        break;
                    }
                cboStatus.DataSource = status;
            }
            DateTime d;
            // A text that does not parse, such as an empty one, keeps the picker's current value.
            if (DateTime.TryParse(von, out d)) pickerVon.Value = d;
            if (DateTime.TryParse(bis, out d)) pickerBis.Value = d;
        }

        private void cmdOK_Click(object sender, EventArgs e)
        {
            // With a null status table the list is empty, so OK always ends here.
            if (cboStatus.SelectedValue == null)
            {
                MessageBox.Show("Bitte einen Status auswählen!");
                return;
            }
            // .Date drops the picked time, so 14:30 on the von day books from midnight of that
            // day.
            DBAccess.timeblock(personid, pickerVon.Value.Date, pickerBis.Value.Date, Convert.ToInt32(cboStatus.SelectedValue));
            DialogResult = DialogResult.OK;
        }

        private void InitializeComponent()
        {
            this.lblName = new System.Windows.Forms.Label();
            this.cboStatus = new System.Windows.Forms.ComboBox();
            this.pickerVon = new System.Windows.Forms.DateTimePicker();
            this.pickerBis = new System.Windows.Forms.DateTimePicker();
            this.SuspendLayout();
            this.lblName.Location = new System.Drawing.Point(12, 9);
            this.lblName.Name = "lblName";
            this.lblName.Size = new System.Drawing.Size(300, 20);
            this.cboStatus.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboStatus.Location = new System.Drawing.Point(12, 35);
            this.cboStatus.Name = "cboStatus";
            this.cboStatus.Size = new System.Drawing.Size(300, 21);
            this.pickerVon.Location = new System.Drawing.Point(12, 65);
            this.pickerVon.Name = "pickerVon";
            this.pickerVon.Size = new System.Drawing.Size(145, 20);
            this.pickerBis.Location = new System.Drawing.Point(167, 65);
            this.pickerBis.Name = "pickerBis";
            this.pickerBis.Size = new System.Drawing.Size(145, 20);
            Dialog("Time", "Zeitraum buchen", 324, 135, this.cmdOK_Click,
                this.lblName, this.cboStatus, this.pickerVon, this.pickerBis);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.Sizable;
            this.ResumeLayout(false);
        }
    }
}
