/*
 * Lists every column of a statement line as "name: value" and prefills the search text and account
 * from it; on OK the rule becomes a one-row table written by DBAccess.FibuUpdateTable, and the
 * dialog closes with OK only when that call returns null.
 */
using System;
using System.Data;
using System.Windows.Forms;
using TeldaTec.Logik;

namespace TeldaTec.Win.Fibu
{
    /// <summary>
    /// Booking rule for the bank statement lines, made from one line: the lines whose name, ordering party
    /// or purpose hold the search text (at first the line's name) go to the chosen account. OK stores the
    /// rule; the bank window then applies the rules (Fibu_Regel_be).
    /// </summary>
    public class Bankbeleg_Regel : OkDialog
    {
        private ListBox lstWerte;
        private TextBox txtSuchtext;
        private ComboBox cboKonto;
        private Panel panelRegel;

        public Bankbeleg_Regel(DataRow row)
        {
            InitializeComponent();
            foreach (DataColumn col in row.Table.Columns)
                lstWerte.Items.Add(col.ColumnName + ": " + row[col]);
            txtSuchtext.Text = row["Kundenname"].ToString();
            // DisplayMember and ValueMember are set before DataSource, so the list binds with
            // them; fibukontooverview is read for the current calendar year.
            cboKonto.DisplayMember = "Konto";
            cboKonto.ValueMember = "Ktonr";
            cboKonto.DataSource = DBAccess.fibukontooverview(DateTime.Now.Year, "", "55");
            if (row["Fibukonto_R"] != DBNull.Value) cboKonto.SelectedValue = row["Fibukonto_R"];
        }

        private void cmdOK_Click(object sender, EventArgs e)
        {
            // An empty search text or no chosen account leaves the dialog open and stores nothing.
            if (txtSuchtext.Text.Trim() == "" || cboKonto.SelectedValue == null) return;
            DataTable regel = new DataTable("Fibu_Regel");
            regel.Columns.Add("Id", typeof(long));
            regel.Columns.Add("LastUpdate", typeof(long));
            regel.Columns.Add("Suchtext", typeof(string));
            regel.Columns.Add("Kontonr", typeof(long));
            // Id and LastUpdate go in as 0, and the search text is stored trimmed.
            regel.Rows.Add(0L, 0L, txtSuchtext.Text.Trim(), Convert.ToInt64(cboKonto.SelectedValue));
            if (DBAccess.FibuUpdateTable(regel, "Fibu_Regel", 0) == null)
                DialogResult = DialogResult.OK;
        }

        private void InitializeComponent()
        {
            this.lstWerte = new System.Windows.Forms.ListBox();
            this.txtSuchtext = new System.Windows.Forms.TextBox();
            this.cboKonto = new System.Windows.Forms.ComboBox();
            this.panelRegel = new System.Windows.Forms.Panel();
            this.panelRegel.SuspendLayout();
            this.SuspendLayout();
            this.lstWerte.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lstWerte.Name = "lstWerte";
            Label lblSuchtext = new System.Windows.Forms.Label();
            lblSuchtext.AutoSize = true;
            lblSuchtext.Location = new System.Drawing.Point(6, 9);
            lblSuchtext.Text = "Suchtext";
            this.txtSuchtext.Location = new System.Drawing.Point(90, 6);
            this.txtSuchtext.Name = "txtSuchtext";
            this.txtSuchtext.Size = new System.Drawing.Size(290, 22);
            Label lblKonto = new System.Windows.Forms.Label();
            lblKonto.AutoSize = true;
            lblKonto.Location = new System.Drawing.Point(6, 39);
            lblKonto.Text = "Konto";
            this.cboKonto.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboKonto.Location = new System.Drawing.Point(90, 36);
            this.cboKonto.Name = "cboKonto";
            this.cboKonto.Size = new System.Drawing.Size(290, 22);
            this.panelRegel.Controls.AddRange(new System.Windows.Forms.Control[] { lblSuchtext, this.txtSuchtext, lblKonto, this.cboKonto });
            this.panelRegel.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panelRegel.Height = 66;
            this.panelRegel.Name = "panelRegel";
            this.Controls.Add(this.panelRegel);
            Fenster("Bankbeleg_Regel", "Buchungsregel", 400, 400, new EventHandler(this.cmdOK_Click), true, this.lstWerte);
            this.lstWerte.BringToFront();
            this.panelRegel.ResumeLayout(false);
            this.panelRegel.PerformLayout();
            this.ResumeLayout(false);
        }
    }
}
