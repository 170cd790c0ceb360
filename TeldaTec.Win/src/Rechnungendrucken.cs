/*
 * Shows the invoices of a date range in the inherited list and prints the selected ones. The
 * toolbar fields set the filter that Lesen passes to the query, and AktualSuche reloads the list
 * through Lesen after each print run.
 */
using System;
using System.Data;
using System.Windows.Forms;
using TeldaTec.Logik;

namespace TeldaTec.Win
{
    /// <summary>
    /// Opened from the navigation entry "Rechnungendruck": the invoices of the period chosen in the
    /// window (AuswahlSelect), all or only those not yet printed; "Drucken" prints the selected ones
    /// together on the default printer (Viewer.OpenRechnungens) and gives them their print date. A
    /// double click opens the invoice.
    /// </summary>
    public class Rechnungendrucken : Liste
    {
        private DateTimePicker dpVon;
        private DateTimePicker dpBis;
        private ToolStripButton tUngedruckt;
        private ToolStripButton tAnzeigen;
        private ToolStripButton tDrucken;

        public Rechnungendrucken()
            : base("Rechnungen drucken")
        {
            InitializeComponent();
            // The default range runs from the first of the current month through today.
            dpVon.Value = new DateTime(DateTime.Now.Year, DateTime.Now.Month, 1);
            dpBis.Value = DateTime.Now.Date;
        }

        private void InitializeComponent()
        {
            this.dpVon = new System.Windows.Forms.DateTimePicker();
            this.dpBis = new System.Windows.Forms.DateTimePicker();
            this.tUngedruckt = new System.Windows.Forms.ToolStripButton();
            this.tAnzeigen = new System.Windows.Forms.ToolStripButton();
            this.tDrucken = new System.Windows.Forms.ToolStripButton();
            this.dpVon.Format = System.Windows.Forms.DateTimePickerFormat.Short;
            this.dpVon.Name = "dpVon";
            this.dpVon.Width = 110;
            this.dpBis.Format = System.Windows.Forms.DateTimePickerFormat.Short;
            this.dpBis.Name = "dpBis";
            this.dpBis.Width = 110;
            this.tUngedruckt.CheckOnClick = true;
            this.tUngedruckt.Checked = true;
            this.tUngedruckt.Name = "tUngedruckt";
            this.tUngedruckt.Text = "nur ungedruckte";
            this.tAnzeigen.Name = "tAnzeigen";
            this.tAnzeigen.Text = "Anzeigen";
            this.tAnzeigen.Click += delegate { AktualSuche(); };
            this.tDrucken.Name = "tDrucken";
            this.tDrucken.Text = "Drucken";
            this.tDrucken.Click += new System.EventHandler(this.tDrucken_Click);
            this.tMenue.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            new System.Windows.Forms.ToolStripLabel("von"),
            new System.Windows.Forms.ToolStripControlHost(this.dpVon),
            new System.Windows.Forms.ToolStripLabel("bis"),
            new System.Windows.Forms.ToolStripControlHost(this.dpBis),
            this.tUngedruckt,
            this.tAnzeigen,
            this.tDrucken});
            this.tMenue.Visible = true;
        }

        protected override DataTable Lesen()
        {
            // The year argument comes from the start date only, so a range that crosses New Year
            // passes the earlier year. The "nur ungedruckte" button maps to 1 or 0.
            return DBAccess.AuswahlSelect(Convert.ToString(dpVon.Value.Year), dpVon.Value.Date, dpBis.Value.Date, tUngedruckt.Checked ? 1 : 0, 0);
        }

        private void tDrucken_Click(object sender, EventArgs e)
        {
            // Each row gets its own Viewer, which is disposed after it prints and sets print type
            // "D". An exception stops the loop, and the rows before it are already dated.
            foreach (DataGridViewRow zeile in gridDaten.SelectedRows)
                using (Viewer viewer = new Viewer())
                {
                    viewer.OpenRechnungens(Id(zeile), false);
                    viewer.SpDruckDatum(Id(zeile), "D");
                }
            AktualSuche();
        }

        protected override void Auswahl(DataGridViewRow zeile)
        {
            new Rechnungen(Id(zeile), 0).Show(DockPanel);
        }
    }
}
