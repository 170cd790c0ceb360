/*
 * Shows a sales table and its bar chart in a dockable window. The button passes the toolbar's
 * grouping index and day range to DBAccess.Umsatzstatistik, binds the result to the grid and turns
 * the same rows into ZedGraph bars. Nothing loads before the first click.
 */
using System;
using System.Data;
using System.Windows.Forms;
using TeldaTec.Logik;
using WeifenLuo.WinFormsUI.Docking;
using ZedGraph;

namespace TeldaTec.Win
{
    /// <summary>
    /// Opened from the navigation entry "Umsatzstatistik": the net sales of the invoices of a period per customer or
    /// per article (the largest twenty), listed and drawn as bars.
    /// </summary>
    public class Umsatzstatistik : DockContent
    {
        private ToolStrip tMenue;
        private ToolStripComboBox tMenueArt;
        private DateTimePicker dtpVon;
        private DateTimePicker dtpBis;
        private ToolStripButton tMenueAnzeigen;
        private DataGridView gridDaten;
        private ZedGraphControl grafik;
        private DataTable umsatz;

        public Umsatzstatistik()
        {
            InitializeComponent();
            tMenueArt.SelectedIndex = 0;
            dtpVon.Value = new DateTime(DateTime.Today.Year, 1, 1);
            dtpBis.Value = DateTime.Today;
        }

        private void InitializeComponent()
        {
            this.tMenue = new System.Windows.Forms.ToolStrip();
            this.tMenueArt = new System.Windows.Forms.ToolStripComboBox();
            this.dtpVon = new System.Windows.Forms.DateTimePicker();
            this.dtpBis = new System.Windows.Forms.DateTimePicker();
            this.tMenueAnzeigen = new System.Windows.Forms.ToolStripButton();
            this.gridDaten = new System.Windows.Forms.DataGridView();
            this.grafik = new ZedGraph.ZedGraphControl();
            ((System.ComponentModel.ISupportInitialize)(this.gridDaten)).BeginInit();
            this.tMenue.SuspendLayout();
            this.SuspendLayout();
            // 
            // tMenue
            // 
            this.tMenue.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            this.tMenue.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tMenueArt,
            new System.Windows.Forms.ToolStripLabel("von"),
            new System.Windows.Forms.ToolStripControlHost(this.dtpVon),
            new System.Windows.Forms.ToolStripLabel("bis"),
            new System.Windows.Forms.ToolStripControlHost(this.dtpBis),
            this.tMenueAnzeigen});
            this.tMenue.Name = "tMenue";
            this.tMenueArt.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.tMenueArt.Items.AddRange(new object[] { "Kunden", "Artikel" });
            this.tMenueArt.Name = "tMenueArt";
            this.dtpVon.Format = System.Windows.Forms.DateTimePickerFormat.Short;
            this.dtpVon.Name = "dtpVon";
            this.dtpVon.Width = 100;
            this.dtpBis.Format = System.Windows.Forms.DateTimePickerFormat.Short;
            this.dtpBis.Name = "dtpBis";
            this.dtpBis.Width = 100;
            this.tMenueAnzeigen.Name = "tMenueAnzeigen";
            this.tMenueAnzeigen.Text = "Anzeigen";
            this.tMenueAnzeigen.Click += new System.EventHandler(this.tMenueAnzeigen_Click);
            // 
            // gridDaten
            // 
            this.gridDaten.AllowUserToAddRows = false;
            this.gridDaten.Dock = System.Windows.Forms.DockStyle.Top;
            this.gridDaten.Height = 200;
            this.gridDaten.Name = "gridDaten";
            this.gridDaten.ReadOnly = true;
            // 
            // grafik
            // 
            this.grafik.Dock = System.Windows.Forms.DockStyle.Fill;
            this.grafik.Name = "grafik";
            // 
            // Umsatzstatistik
            // 
            this.ClientSize = new System.Drawing.Size(800, 600);
            this.Controls.Add(this.grafik);
            this.Controls.Add(this.gridDaten);
            this.Controls.Add(this.tMenue);
            this.Name = "Umsatzstatistik";
            this.TabText = "Umsatzstatistik";
            this.Text = "Umsatzstatistik";
            ((System.ComponentModel.ISupportInitialize)(this.gridDaten)).EndInit();
            this.tMenue.ResumeLayout(false);
            this.tMenue.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        /// <summary>
        /// Reads the sales of the period and draws each row's net amount as a bar labelled with the customer's or
        /// article's name.
        /// </summary>
        private void tMenueAnzeigen_Click(object sender, EventArgs e)
        {
            // The end bound is the last second of the chosen day: 31.03. gives 01.04. 00:00 minus
            // one second, so sales up to 31.03. 23:59:59 are counted.
            umsatz = DBAccess.Umsatzstatistik(tMenueArt.SelectedIndex, dtpVon.Value.Date, dtpBis.Value.Date.AddDays(1).AddSeconds(-1));
            gridDaten.DataSource = umsatz;
            GraphPane pane = grafik.GraphPane;
            pane.CurveList.Clear();
            pane.Title.Text = "Umsatz " + dtpVon.Value.ToShortDateString() + " - " + dtpBis.Value.ToShortDateString();
            pane.XAxis.Title.Text = tMenueArt.Text;
            pane.YAxis.Title.Text = "Netto";
            string[] namen = new string[umsatz.Rows.Count];
            double[] netto = new double[umsatz.Rows.Count];
            for (int i = 0; i < umsatz.Rows.Count; i++)
            {
                // The label is read by position from column 1 and the amount by the name netto; a
                // DBNull amount draws as a bar of height zero.
                namen[i] = Convert.ToString(umsatz.Rows[i][1]);
                netto[i] = umsatz.Rows[i]["netto"] == DBNull.Value ? 0 : Convert.ToDouble(umsatz.Rows[i]["netto"]);
            }
            // With no x values and a text axis, the i-th bar takes the i-th entry of namen, so
            // both arrays must keep the row order.
            pane.AddBar("Netto", null, netto, System.Drawing.Color.SteelBlue);
            pane.XAxis.Type = AxisType.Text;
            pane.XAxis.Scale.TextLabels = namen;
            grafik.AxisChange();
            grafik.Invalidate();
        }
    }
}
