using System.Data;
using System.Windows.Forms;
using TeldaTec.Logik;

namespace TeldaTec.Win
{
    /// <summary>
    /// Opened from the navigation entry "VPI": the offers whose prices are watched against the consumer price
    /// index. The chosen offer (double click or Enter) shows below with its data as VPISelectById reads it.
    /// </summary>
    public class VPI : Liste
    {
        private DataGridView gridAngebot;

        public VPI()
            : base("VPI Index")
        {
            this.gridAngebot = new System.Windows.Forms.DataGridView();
            ((System.ComponentModel.ISupportInitialize)(this.gridAngebot)).BeginInit();
            this.gridAngebot.AllowUserToAddRows = false;
            this.gridAngebot.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.gridAngebot.Height = 120;
            this.gridAngebot.Name = "gridAngebot";
            this.gridAngebot.ReadOnly = true;
            this.Controls.Add(this.gridAngebot);
            ((System.ComponentModel.ISupportInitialize)(this.gridAngebot)).EndInit();
        }

        protected override DataTable Lesen()
        {
            return DBAccess.AngeboteSelectOverview("");
        }

        protected override void Auswahl(DataGridViewRow zeile)
        {
            gridAngebot.DataSource = DBAccess.VPISelectById(Id(zeile));
        }
    }
}
