using System;
using System.Windows.Forms;

namespace TeldaTec.Win
{
    /// <summary>
    /// Dialog of the till that shows one page after the other: art 0 ("Artikel erfassen") a new
    /// article, 1 ("Lieferant") FormLieferantt, 2 ("Lieferung") FormLieferant, 3 ("Abschluss") the
    /// day's closing Abschlus2 with the cash in the till (betrag) of the day datum. A page moves on
    /// through bstart; the dialog ends with OK when the last page is done.
    /// </summary>
    public class FormContainer : Form
    {
        /// <summary>Id of the supplier a page has just created.</summary>
        public long lieferantid = 0;

        private Form seite;
        private int art;
        private string betrag;
        private string datum;
        private long bedienerid;
        private int kassanr;

        public FormContainer(int art, string betrag, string datum, long bedienerid, int kassanr)
        {
            // Amount, date, clerk and till are for the closing page Abschlus2 (art 3).
            InitializeComponent();
            this.art = art;
            this.betrag = betrag;
            this.datum = datum;
            this.bedienerid = bedienerid;
            this.kassanr = kassanr;
        }

        /// <summary>
        /// The first page is shown once the dialog is up: under Mono ShowDialog disables every open
        /// form but itself, a page shown before included.
        /// </summary>
        private void FormContainer_Load(object sender, EventArgs e)
        {
            if (art == 1)
                Zeigen(new FormLieferantt(this));
            else if (art == 2)
                Zeigen(new FormLieferant(this));
            else if (art == 3)
                Zeigen(new Abschlus2(this, betrag, datum, bedienerid, kassanr));
            else
                Zeigen(new Artikel(0));
        }

        /// <summary>
        /// Next step: 2 (article for the till) and 3 (article with EAN code) open a new article;
        /// any other step (FormLieferantt's 99, Abschlus2's 22) ends the dialog with OK.
        /// </summary>
        public void bstart(int art)
        {
            if (art == 2 || art == 3)
                Zeigen(new Artikel(0));
            else
                DialogResult = DialogResult.OK;
        }

        private void Zeigen(Form neu)
        {
            if (seite != null)
            {
                seite.FormClosed -= seite_FormClosed;
                seite.Close();
            }
            seite = neu;
            seite.TopLevel = false;
            seite.FormBorderStyle = FormBorderStyle.None;
            seite.Dock = DockStyle.Fill;
            seite.FormClosed += seite_FormClosed;
            Controls.Add(seite);
            seite.Show();
        }

        /// <summary>A page that closes itself (the article editor) ends the dialog with its result.</summary>
        private void seite_FormClosed(object sender, FormClosedEventArgs e)
        {
            DialogResult = seite.DialogResult == DialogResult.OK ? DialogResult.OK : DialogResult.Cancel;
        }

        private void InitializeComponent()
        {
            this.SuspendLayout();
            // 
            // FormContainer
            // 
            this.ClientSize = new System.Drawing.Size(800, 500);
            this.Name = "FormContainer";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Kassa";
            this.Load += new System.EventHandler(this.FormContainer_Load);
            this.ResumeLayout(false);
        }
    }
}
