/*
 * Lets the user pick one report from a combo box filled with DBAccess.ReportsOverview for the
 * given number; the toolbar button copies the shown name into Reportn and sets DialogResult to OK,
 * which closes a modal dialog.
 */
using System;
using System.Windows.Forms;
using TeldaTec.Logik;

namespace TeldaTec.Win
{
    public partial class ReportAuswahl : Form             

    {

        private string reportn, printer;
        int art;


        public ReportAuswahl(int ar)
        {
            
            InitializeComponent();
            cboAn.ValueMember = "Id";
            cboAn.DisplayMember = "Reportname";
            // The list is bound after both member names are set, so entries show Reportname.
            cboAn.DataSource = DBAccess.ReportsOverview(ar);
            System.Drawing.Printing.PrintDocument pd = new System.Drawing.Printing.PrintDocument();
        }

        public string Reportn
        {
            get { return reportn; }
            set { reportn = value; }
        }

        public string Printer
        {
            get { return printer; }
            set { printer = value; }
        }

        private void tMenueClose_Click(object sender, EventArgs e)
        {


            // Text holds the shown name, not the Id value.
            reportn = cboAn.Text;

            this.DialogResult = DialogResult.OK;

        }

        private void groupBox2_Enter(object sender, EventArgs e)
        {

        }
    }
}
