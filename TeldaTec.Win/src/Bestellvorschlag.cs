/*
 * Lists the articles that DBAccess.ArtikelSelectByIdLieferant returns for the supplier picked in
 * the toolbar combo box, using the Liste base. Laden fills the supplier list, Lesen supplies the
 * table, and every change of supplier calls AktualSuche. Drucken passes the table bound to
 * gridDaten to a new Fibu_Report window.
 */
using System;
using System.Data;
using System.Windows.Forms;
using TeldaTec.Logik;

namespace TeldaTec.Win
{
    /// <summary>
    /// Opened from the navigation entry "Bestellung" and "Bestell-Liste": the order proposal. For the
    /// supplier chosen on the toolbar, the articles whose stock is below their Mindestbestand with the
    /// quantity to order (ArtikelSelectByIdLieferant); "Drucken" prints it (Fibu_Report.OpenBestellvorschlag).
    /// </summary>
    public class Bestellvorschlag : Liste
    {
        private ToolStripComboBox tMenueLieferant;
        private ToolStripButton tMenuePrint;

        public Bestellvorschlag()
            : base("Bestellvorschlag")
        {
            InitializeComponent();
        }

        private void InitializeComponent()
        {
            this.tMenueLieferant = new System.Windows.Forms.ToolStripComboBox();
            this.tMenuePrint = new System.Windows.Forms.ToolStripButton();
            // 
            // tMenueLieferant
            // 
            this.tMenueLieferant.ComboBox.DisplayMember = "Name1";
            this.tMenueLieferant.ComboBox.ValueMember = "Id";
            this.tMenueLieferant.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.tMenueLieferant.Name = "tMenueLieferant";
            this.tMenueLieferant.Size = new System.Drawing.Size(250, 25);
            this.tMenueLieferant.ToolTipText = "Lieferant";
            this.tMenueLieferant.SelectedIndexChanged += new System.EventHandler(this.tMenueLieferant_SelectedIndexChanged);
            // 
            // tMenuePrint
            // 
            this.tMenuePrint.Name = "tMenuePrint";
            this.tMenuePrint.Text = "Drucken";
            this.tMenuePrint.Click += new System.EventHandler(this.tMenuePrint_Click);
            this.tMenue.Items.AddRange(new System.Windows.Forms.ToolStripItem[] { this.tMenueLieferant, this.tMenuePrint });
            this.tMenue.Visible = true;
        }

        protected override void Laden()
        {
            tMenueLieferant.ComboBox.DataSource = DBAccess.LieferantenSelect();
            base.Laden();
        }

        protected override DataTable Lesen()
        {
            // SelectedValue is a long only while a supplier is selected and its Id column holds
            // Int64 values. Otherwise, for example with an empty list, 0 is passed on.
            long lieferant = tMenueLieferant.ComboBox.SelectedValue is long ? (long)tMenueLieferant.ComboBox.SelectedValue : 0;
            return DBAccess.ArtikelSelectByIdLieferant(lieferant);
        }

        private void tMenueLieferant_SelectedIndexChanged(object sender, EventArgs e)
        {
            AktualSuche();
        }

        private void tMenuePrint_Click(object sender, EventArgs e)
        {
            Fibu.Fibu_Report druck = new Fibu.Fibu_Report();
            druck.Show();
            // The cast expects gridDaten to be bound to a DataTable. The report window is shown
            // before it is filled.
            druck.OpenBestellvorschlag((DataTable)gridDaten.DataSource);
        }
    }
}
