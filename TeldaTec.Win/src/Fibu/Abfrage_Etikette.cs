/*
 * Dialog whose public fields carry the answer back: the constructor seeds ch and the check box,
 * and only the OK handler copies the controls into begi, anz and ch before closing with OK;
 * otherwise they keep 1, 1 and the passed flag.
 */
using System;
using System.Windows.Forms;

namespace TeldaTec.Win.Fibu
{
    /// <summary>
    /// Asks how to print article labels: after OK, begi is the first label position on the sheet,
    /// anz the number of labels and ch whether the small labels are used.
    /// </summary>
    public class Abfrage_Etikette : OkDialog
    {
        public int begi = 1;
        public int anz = 1;
        public bool ch;

        private Label lblBegi;
        private NumericUpDown numBegi;
        private Label lblAnz;
        private NumericUpDown numAnz;
        private CheckBox chkKlein;

        public Abfrage_Etikette(bool klein)
        {
            InitializeComponent();
            ch = klein;
            chkKlein.Checked = klein;
        }

        private void cmdOK_Click(object sender, EventArgs e)
        {
            // The spin boxes allow only 1 to 1000, so both casts yield a value in that range.
            begi = (int)numBegi.Value;
            anz = (int)numAnz.Value;
            ch = chkKlein.Checked;
            DialogResult = DialogResult.OK;
        }

        private void InitializeComponent()
        {
            this.lblBegi = new System.Windows.Forms.Label();
            this.numBegi = new System.Windows.Forms.NumericUpDown();
            this.lblAnz = new System.Windows.Forms.Label();
            this.numAnz = new System.Windows.Forms.NumericUpDown();
            this.chkKlein = new System.Windows.Forms.CheckBox();
            this.SuspendLayout();
            this.lblBegi.Location = new System.Drawing.Point(12, 14);
            this.lblBegi.Size = new System.Drawing.Size(110, 20);
            this.lblBegi.Text = "Beginn bei Etikett:";
            this.numBegi.Location = new System.Drawing.Point(130, 12);
            this.numBegi.Maximum = new decimal(new int[] { 1000, 0, 0, 0 });
            this.numBegi.Minimum = new decimal(new int[] { 1, 0, 0, 0 });
            this.numBegi.Name = "numBegi";
            this.numBegi.Size = new System.Drawing.Size(80, 20);
            this.numBegi.Value = new decimal(new int[] { 1, 0, 0, 0 });
            this.lblAnz.Location = new System.Drawing.Point(12, 40);
            this.lblAnz.Size = new System.Drawing.Size(110, 20);
            this.lblAnz.Text = "Anzahl:";
            this.numAnz.Location = new System.Drawing.Point(130, 38);
            this.numAnz.Maximum = new decimal(new int[] { 1000, 0, 0, 0 });
            this.numAnz.Minimum = new decimal(new int[] { 1, 0, 0, 0 });
            this.numAnz.Name = "numAnz";
            this.numAnz.Size = new System.Drawing.Size(80, 20);
            this.numAnz.Value = new decimal(new int[] { 1, 0, 0, 0 });
            this.chkKlein.Location = new System.Drawing.Point(12, 64);
            this.chkKlein.Name = "chkKlein";
            this.chkKlein.Text = "kleine Etiketten";
            this.chkKlein.Size = new System.Drawing.Size(150, 20);
            Dialog("Abfrage_Etikette", "Etiketten", 284, 130, this.cmdOK_Click,
                this.lblBegi, this.numBegi, this.lblAnz, this.numAnz, this.chkKlein);
            this.ResumeLayout(false);
        }
    }
}
