/*
 * Start-of-day dialog for one till that shows the proposed change money for editing. OK first runs
 * Fibu_Buchunglöschen for booking type 112, today and the till, then writes a fibu_BUCH header
 * dated today and one detail row carrying the amount.
 */
using System;
using System.Data.SqlClient;
using System.Windows.Forms;
using TeldaTec.Logik;

namespace TeldaTec.Win
{
    /// <summary>
    /// Start of the till day: shows the change money carried over for the till and the clerk, which OK books as the
    /// day's change money (as Menü ▸ Wechselgeld does); the till goes on with the day's receipts after OK.
    /// </summary>
    public class Kassa_Anfang : OkDialog
    {
        private Label lblText;
        private TextBox txtBetrag;
        private long bedienerid;
        private int kassanr;

        public Kassa_Anfang(long bedienerid, string betrag, int kassanr)
        {
            InitializeComponent();
            lblText.Text = "Kassa " + kassanr + ": Wechselgeld";
            txtBetrag.Text = betrag;
            this.bedienerid = bedienerid;
            this.kassanr = kassanr;
        }

        private void Buchen(object sender, EventArgs e)
        {
            // The three statements run as one batch, so SCOPE_IDENTITY() returns the Id of the
            // fibu_BUCH row inserted just before it; splitting the batch would break that link
            // between header and detail.
            SqlCommand buchung = new SqlCommand("EXEC Fibu_Buchunglöschen 112, @tag, @kassa "
                + "INSERT INTO fibu_BUCH (Bdat, Text, Art, Buchungsart, Zahlungsart, Jahr, Kassa, Bedienerid) VALUES (CONVERT(DATETIME, @tag, 104), 'Tagesbeginn', 'D', 112, 'Bar', @jahr, @kassa, @bediener) "
                + "INSERT INTO Fibu_Buchungsdetails (BuchungId, Kontonr, soll, bnr, Kanummer) VALUES (SCOPE_IDENTITY(), 2700, @betrag, 112, @kassa)");
            // The dd.MM.yyyy text is the format that CONVERT style 104 reads back as a DATETIME.
            buchung.Parameters.AddWithValue("@tag", DateTime.Today.ToString("dd.MM.yyyy"));
            buchung.Parameters.AddWithValue("@jahr", DateTime.Today.Year);
            buchung.Parameters.AddWithValue("@kassa", kassanr);
            buchung.Parameters.AddWithValue("@bediener", bedienerid);
            // Convert.ToSingle throws for text that is not a number in the current culture;
            // because this happens before Abfragetable, nothing is booked in that case.
            buchung.Parameters.AddWithValue("@betrag", Convert.ToSingle(txtBetrag.Text));
            DBAccess.Abfragetable(buchung);
            DialogResult = DialogResult.OK;
        }

        private void InitializeComponent()
        {
            this.lblText = new System.Windows.Forms.Label();
            this.txtBetrag = new System.Windows.Forms.TextBox();
            this.SuspendLayout();
            this.lblText.Location = new System.Drawing.Point(12, 12);
            this.lblText.Name = "lblText";
            this.lblText.Size = new System.Drawing.Size(150, 20);
            this.txtBetrag.Location = new System.Drawing.Point(172, 9);
            this.txtBetrag.Name = "txtBetrag";
            this.txtBetrag.Size = new System.Drawing.Size(100, 20);
            Dialog("Kassa_Anfang", "Kassa Tagesbeginn", 284, 80, Buchen, this.lblText, this.txtBetrag);
            this.ResumeLayout(false);
        }
    }
}
