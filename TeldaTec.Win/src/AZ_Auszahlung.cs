using System;
using System.Data;
using System.Windows.Forms;
using TeldaTec.Logik;

namespace TeldaTec.Win
{
    /// <summary>
    /// Correction dialog of the time sheet for one employee, in minutes: typ 1 corrects the leave left
    /// (wert is the leave left; the difference to the value typed is stored), typ 2 the time balance
    /// (the value typed is added, e.g. -120 for two hours paid out). OK stores the correction in the
    /// employee's time accounts (table az: art 2 leave, art 3 time balance) through DBAccess.timeUpdateTable.
    /// </summary>
    public class AZ_Auszahlung : OkDialog
    {
        private Label lblName;
        private TextBox txtWert;
        private TextBox txtText;
        private int typ;
        private long personId;
        private int alt;

        public AZ_Auszahlung(int typ, long personId, string wert, string name, string text)
        {
            InitializeComponent();
            this.typ = typ;
            this.personId = personId;
            int.TryParse(wert, out alt);
            Text = typ == 1 ? "Urlaub korrigieren (Minuten)" : "Arbeitszeit korrigieren (Minuten)";
            lblName.Text = name + ", Stand " + DBAccess.mitarbeitna(personId, typ, DateTime.Today);
            txtWert.Text = wert;
            txtText.Text = text;
        }

        private void cmdOK_Click(object sender, EventArgs e)
        {
            int wert;
            if (!int.TryParse(txtWert.Text, out wert))
            {
                MessageBox.Show("Bitte die Minuten als ganze Zahl eingeben!");
                return;
            }
            DataTable az = new DataTable("az");
            az.Columns.Add("Id", typeof(long));
            az.Columns.Add("LastUpdate", typeof(long));
            az.Columns.Add("Mitarbeiterid", typeof(long));
            az.Columns.Add("art", typeof(int));
            az.Columns.Add("datum", typeof(DateTime));
            az.Columns.Add("ZA", typeof(int));
            az.Columns.Add("urlaub", typeof(int));
            az.Columns.Add("text", typeof(string));
            az.Rows.Add(null, 0, personId, typ == 1 ? 2 : 3, DateTime.Today, typ == 1 ? 0 : wert, typ == 1 ? wert - alt : 0, txtText.Text);
            DBAccess.timeUpdateTable(az, "az");
            DialogResult = DialogResult.OK;
        }

        private void InitializeComponent()
        {
            this.lblName = new System.Windows.Forms.Label();
            this.txtWert = new System.Windows.Forms.TextBox();
            this.txtText = new System.Windows.Forms.TextBox();
            this.SuspendLayout();
            this.lblName.Location = new System.Drawing.Point(12, 9);
            this.lblName.Name = "lblName";
            this.lblName.Size = new System.Drawing.Size(260, 20);
            this.txtWert.Location = new System.Drawing.Point(12, 35);
            this.txtWert.Name = "txtWert";
            this.txtWert.Size = new System.Drawing.Size(260, 20);
            this.txtText.Location = new System.Drawing.Point(12, 61);
            this.txtText.Name = "txtText";
            this.txtText.Size = new System.Drawing.Size(260, 20);
            Dialog("AZ_Auszahlung", null, 284, 131, this.cmdOK_Click, this.lblName, this.txtWert, this.txtText);
            this.ResumeLayout(false);
        }
    }
}
