using System.Data;
using System.Windows.Forms;

namespace TeldaTec.Win.Fibu
{
    /// <summary>
    /// Booking rule for one bank statement line: shows the line's values; the bank window opens
    /// the line again after OK. Editing of rules is not part of the program yet.
    /// </summary>
    public class Bankbeleg_Regel : Form
    {
        private ListBox lstWerte;
        private Panel panelButtons;
        private Button cmdOK;
        private Button cmdCancel;

        public Bankbeleg_Regel(DataRow row)
        {
            InitializeComponent();
            foreach (DataColumn col in row.Table.Columns)
                lstWerte.Items.Add(col.ColumnName + ": " + row[col]);
        }

        private void InitializeComponent()
        {
            this.lstWerte = new System.Windows.Forms.ListBox();
            this.panelButtons = new System.Windows.Forms.Panel();
            this.cmdOK = new System.Windows.Forms.Button();
            this.cmdCancel = new System.Windows.Forms.Button();
            this.panelButtons.SuspendLayout();
            this.SuspendLayout();
            this.lstWerte.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lstWerte.Name = "lstWerte";
            this.panelButtons.Controls.Add(this.cmdOK);
            this.panelButtons.Controls.Add(this.cmdCancel);
            this.panelButtons.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panelButtons.Height = 36;
            this.panelButtons.Name = "panelButtons";
            this.cmdOK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.cmdOK.Location = new System.Drawing.Point(6, 6);
            this.cmdOK.Name = "cmdOK";
            this.cmdOK.Text = "OK";
            this.cmdCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.cmdCancel.Location = new System.Drawing.Point(90, 6);
            this.cmdCancel.Name = "cmdCancel";
            this.cmdCancel.Text = "Abbrechen";
            // 
            // Bankbeleg_Regel
            // 
            this.AcceptButton = this.cmdOK;
            this.CancelButton = this.cmdCancel;
            this.ClientSize = new System.Drawing.Size(400, 350);
            this.Controls.Add(this.lstWerte);
            this.Controls.Add(this.panelButtons);
            this.Name = "Bankbeleg_Regel";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Buchungsregel";
            this.panelButtons.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
