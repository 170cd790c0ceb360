/*
 * Modal article picker for a treatment record. It loads articles joined with their details,
 * narrows them by the Abgabe toggles and by a prefix typed in the toolbar box, and books the
 * chosen row. Loading happens in AktualSuche1 when the form is shown and when a toggle changes.
 * Other keystrokes in the box start timer1, whose tick applies the text filter to the table
 * already loaded. Enter in the box or in the grid books the selected article, either through a
 * stored procedure call for treatments or through BehandlungUmwandlungByDetailseinzel, and then
 * closes the form with OK.
 */
using System;
using TeldaTec.Logik;
using System.Linq;
using System.Windows.Forms;
using System.Data;

namespace TeldaTec.Win.Tierarzt
{
    public partial class Artikel_suchen : Form
    {
        DataTable artikel;
        long Id=0;
        string Tiername=null;
        string Ohr=null;
        string diak = null;
        string DI = null;
        string B = null;
        string ART = null;
        string gru = null;
        DataRow artikeln;
        /// <summary>
        /// Stores the animal and treatment values for the later booking calls. h pre-fills the
        /// search box, and abgabe is not kept.
        /// </summary>
        public Artikel_suchen(long id, string name, string ohr, string diaknose, string di, string art, string b, string h, int abgabe,string gruppenbeh)
        {
            InitializeComponent();
            Id = id;
            gru = gruppenbeh; 
            Tiername = name;
            Ohr = ohr;
            DI = di;
            diak = diaknose;
            B = b;
            ART = art;
            tMenueSucheWo.Text = h;
        }

        /// <summary>
        /// Turns a value into text for a quoted SQL literal by doubling single quotes, so O'Brien
        /// becomes O''Brien. A null value gives an empty string.
        /// </summary>
        private static string SqlText(object value)
        {
            return Convert.ToString(value).Replace("'", "''");
        }

        private void Artikel_suchen_Shown(object sender, EventArgs e)
        {
            AktualSuche1();
        }

        private void timer1_Tick(object sender, EventArgs e)
        {
            AktualSuche();
        }

        /// <summary>
        /// Any key other than Down or Enter starts timer1, so the text filter is applied on a later
        /// tick rather than inside the key handler.
        /// </summary>
        private void tMenueSucheWo_KeyDown(object sender, KeyEventArgs e)
        {
            // Key code 40 is the Down arrow, which moves focus into the grid so its rows can be
            // walked with the arrow keys.
            if (e.KeyValue == 40)
                gridArtikelSuchen.Focus();
            else
                if (e.KeyCode == Keys.Return)
                {
                    if (gridArtikelSuchen.SelectedRows.Count == 0)
                        return;
                    // The grid is bound to the artikel DataTable, so each row's bound item is a
                    // DataRowView over its source row.
                    artikeln = ((DataRowView)gridArtikelSuchen.SelectedRows[0].DataBoundItem).Row;
                    float m = Convert.ToSingle(artikeln["menge"]);
                    bool w = Convert.ToBoolean(artikeln["waage"]);
                    string art = Convert.ToString(artikeln["artikelart"]);
                    // Weighed articles ask for the amount and propose 1. Cancelling, or entering
                    // text that is not a number, returns without booking and leaves the dialog
                    // open.
                    if (w)
                    {
                        if (!float.TryParse(Microsoft.VisualBasic.Interaction.InputBox("Menge", "Menge", "1"), out m))
                            return;
                    }
                    // Rows from Artikelgruppe 2 carry the text Behandlung (see the query in
                    // AktualSuche1). They go through the stored procedure with the article Id,
                    // this form's Id, a zero and the saved settings values. Every other article
                    // books through BehandlungUmwandlungByDetailseinzel with the amount, where a
                    // comma becomes a dot, so 1,5 is passed as 1.5.
                    if (art == "Behandlung")
                        DBAccess.StatusSp("[dbo].[SerieUmwandelnDetailsAu] " + Convert.ToString(artikeln["Id"]) + "," + Id + "," + "0" + ",'" + SqlText(TeldaTec.Win.Properties.Settings.Default.Art) + "','"
            + SqlText(TeldaTec.Win.Properties.Settings.Default.b) + "'" + 
            ",'" + SqlText(TeldaTec.Win.Properties.Settings.Default.ohr) + "','" + SqlText(TeldaTec.Win.Properties.Settings.Default.di) + "'" +
            ",'" + SqlText(TeldaTec.Win.Properties.Settings.Default.Diagnose) + "','" + SqlText(TeldaTec.Win.Properties.Settings.Default.nametier) + "'");
                    else
                        DBAccess.BehandlungUmwandlungByDetailseinzel(Convert.ToInt64(artikeln["Id"]), Id, m.ToString().Replace(",", "."), diak, DI, "", "", "", true, "", B, Ohr, Tiername, ART, gru);
                    
                    this.DialogResult = DialogResult.OK;
                    this.Close();
                }
                else
                    timer1.Start();
        }

        private void tMenueSucheWo_KeyPress(object sender, KeyPressEventArgs e)
        {
        }
        /// <summary>
        /// Applies the search text as a prefix filter on the Text column and sorts by Text; typing
        /// Pen gives like 'Pen%'. It needs artikel loaded by AktualSuche1 first.
        /// </summary>
        void AktualSuche()
        {
            timer1.Stop();
            string filter =
            "  ( Convert(Text, System.String) like '" + tMenueSucheWo.Text.Replace("'", "''") + "%' )";
            artikel.DefaultView.RowFilter = filter;
            artikel.DefaultView.Sort = "Text";
            if (gridArtikelSuchen.Rows.Count > 0)
            {
                // Index 1 is the first visible column, because column 0 holds the hidden Id and a
                // hidden cell cannot become the current cell.
                gridArtikelSuchen.CurrentCell = gridArtikelSuchen.Rows[0].Cells[1];
                gridArtikelSuchen.Rows[0].Selected = true;
            }
        }

        /// <summary>
        /// Does the same booking as Enter in the search box, except that the treatment call passes
        /// the Ohr and Tiername values from the constructor instead of the saved settings.
        /// </summary>
        private void gridArtikelSuchen_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                if (gridArtikelSuchen.SelectedRows.Count > 0)
                {
                    artikeln = ((DataRowView)gridArtikelSuchen.SelectedRows[0].DataBoundItem).Row;
                    float m = Convert.ToSingle(artikeln["menge"]);
                    bool w = Convert.ToBoolean(artikeln["waage"]);
                    string art = Convert.ToString(artikeln["artikelart"]);
                    if (w)
                    {
                        if (!float.TryParse(Microsoft.VisualBasic.Interaction.InputBox("Menge", "Menge", "1"), out m))
                            return;
                    }
                    if (art == "Behandlung")
                        DBAccess.StatusSp("[dbo].[SerieUmwandelnDetailsAu] " + Convert.ToString(artikeln["Id"]) + "," + Id + "," + "0" + ",'" + SqlText(TeldaTec.Win.Properties.Settings.Default.Art) + "','"
            + SqlText(TeldaTec.Win.Properties.Settings.Default.b) + "'" +
            ",'" + SqlText(Ohr) + "','" + SqlText(TeldaTec.Win.Properties.Settings.Default.di) + "'" +
            ",'" + SqlText(TeldaTec.Win.Properties.Settings.Default.Diagnose) + "','" + SqlText(Tiername) + "'");
                    else
                        DBAccess.BehandlungUmwandlungByDetailseinzel(Convert.ToInt64(artikeln["Id"]), Id, m.ToString().Replace(",", "."), diak, DI, "", "", "", true, "", B, Ohr, Tiername, ART,gru);

                this.DialogResult = DialogResult.OK;
                    this.Close();
                }
            }
        }

        private void Artikel_suchen_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Escape)
            {
                this.DialogResult = DialogResult.OK;
                this.Close();
            }

        }

        private void tMenueFilter1_CheckedChanged(object sender, EventArgs e)
        {
            AktualSuche1();
        }
        /// <summary>
        /// Reloads the whole article list with the toggles added to the WHERE clause. Only Keine
        /// Abgabe gives and (Abgabe = 0 ), both give and (Abgabe = 0  OR Abgabe = 1 ), and neither
        /// adds nothing. Artikelgruppe 3 is always left out.
        /// </summary>
        void AktualSuche1()
        {
            string f1= "";
            if (tMenueFilter1.Checked)
                f1 += "Abgabe = 0 ";
            if (f1.Length > 0 && tMenueFilter2.Checked)
                f1 += " OR ";
            if (tMenueFilter2.Checked)
                f1 += "Abgabe = 1 ";



            if (f1 != "")
                f1 = " and (" + f1 + ")";

            artikel = DBAccess.Abfragetable("Select a.Id,Text,menge,isnull(waage,0) as waage,case when  Artikelgruppe  = 2 then 'Behandlung'  else 'Einzel Artikel'  end as artikelart  ,Abgabe  from[dbo].[Artikel] a left outer join ArtikelDetails ar on ar.ArtikelId =a.id  where Artikelgruppe <> 3" + f1);
            // This is set before binding so that only the designer columns, bound by
            // DataPropertyName, appear. The new table starts without the prefix filter until
            // AktualSuche runs again.
            gridArtikelSuchen.AutoGenerateColumns = false;
            gridArtikelSuchen.DataSource = artikel;

            tMenueSucheWo.SelectionStart = 0;
            tMenueSucheWo.Select(1, 1);
            // Focus returns to the search box so typing can go on after a reload.
            tMenueSucheWo.Focus();
        }

        private void tMenueFilter2_Click(object sender, EventArgs e)
        {
            AktualSuche1();
        }

        private void tMenueClose_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// Sets OK on every close, including the Abbruch button, so the caller gets OK whether or
        /// not an article was booked.
        /// </summary>
        private void Artikel_suchen_FormClosing(object sender, FormClosingEventArgs e)
        {
            this.DialogResult = DialogResult.OK;
        }
    }
}
