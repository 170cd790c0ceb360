using System;
using System.Windows.Forms;
using TeldaTec.Logik;

namespace TeldaTec.Win
{
    /// <summary>
    /// Combines the selected position rows of a document grid into one combined-price row: Ek and
    /// Lp are the purchase and list totals (price times quantity) of the selected rows, Netto is
    /// their Summe total unless another price is entered, MaxPosition the highest position of the
    /// grid. The description is proposed from and kept in the "Kombipreis" setting.
    /// </summary>
    public class Kombipreis : OkDialog
    {
        public string Bezeichnung = "";
        public float Ek = 0;
        public float Lp = 0;
        public float Netto = 0;
        public int MaxPosition = 0;

        private Label lblBezeichnung;
        private TextBox txtBezeichnung;
        private Label lblNetto;
        private TextBox txtNetto;

        public Kombipreis(DataGridView grid, string bezeichnung, int art)
        {
            InitializeComponent();
            foreach (DataGridViewRow row in grid.Rows)
                if (!row.IsNewRow)
                    MaxPosition = Math.Max(MaxPosition, (int)Zahl(row.Cells["colPosition"].Value));
            foreach (DataGridViewRow row in grid.SelectedRows)
            {
                float menge = Zahl(row.Cells["colMenge"].Value);
                Ek += Zahl(row.Cells["colEK"].Value) * menge;
                Lp += Zahl(row.Cells["colLP"].Value) * menge;
                Netto += Zahl(row.Cells["colSumme"].Value);
            }
            txtBezeichnung.Text = bezeichnung;
            txtNetto.Text = Netto.ToString();
        }

        private static float Zahl(object wert)
        {
            return wert == null || wert == DBNull.Value ? 0 : Convert.ToSingle(wert);
        }

        private void cmdOK_Click(object sender, EventArgs e)
        {
            if (!float.TryParse(txtNetto.Text, out Netto))
            {
                MessageBox.Show("Bitte einen Preis eingeben!");
                return;
            }
            Bezeichnung = txtBezeichnung.Text;
            Einstellungen.Instance.Speichern("Kombipreis", Bezeichnung);
            DialogResult = DialogResult.OK;
        }

        private void InitializeComponent()
        {
            this.lblBezeichnung = new System.Windows.Forms.Label();
            this.txtBezeichnung = new System.Windows.Forms.TextBox();
            this.lblNetto = new System.Windows.Forms.Label();
            this.txtNetto = new System.Windows.Forms.TextBox();
            this.SuspendLayout();
            this.lblBezeichnung.Location = new System.Drawing.Point(12, 15);
            this.lblBezeichnung.Size = new System.Drawing.Size(80, 20);
            this.lblBezeichnung.Text = "Bezeichnung:";
            this.txtBezeichnung.Location = new System.Drawing.Point(95, 12);
            this.txtBezeichnung.Name = "txtBezeichnung";
            this.txtBezeichnung.Size = new System.Drawing.Size(277, 20);
            this.lblNetto.Location = new System.Drawing.Point(12, 41);
            this.lblNetto.Size = new System.Drawing.Size(80, 20);
            this.lblNetto.Text = "Preis netto:";
            this.txtNetto.Location = new System.Drawing.Point(95, 38);
            this.txtNetto.Name = "txtNetto";
            this.txtNetto.Size = new System.Drawing.Size(100, 20);
            Dialog("Kombipreis", "Kombipreis", 384, 105, this.cmdOK_Click,
                this.lblBezeichnung, this.txtBezeichnung, this.lblNetto, this.txtNetto);
            this.ResumeLayout(false);
        }
    }
}
