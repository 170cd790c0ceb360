using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;
using TeldaTec.Logik;

namespace TeldaTec.Win
{
    /// <summary>
    /// Survey list: the open (status 1), current (2) or both kinds of surveys of UmfrageSelectOverview, found by the
    /// search box in the survey's description and its customer's number, name and town (Tools.GetSuchFilterSQLu).
    /// </summary>
    public class UmfrageListe : Suchliste
    {
        /// <summary>The columns the search looks in.</summary>
        private static readonly Dictionary<string, Suchfeld> felder = new Dictionary<string, Suchfeld> {
            { "AuBezeichnung", Suchfeld.Alle }, { "KKundennummer", Suchfeld.Alle }, { "KName1", Suchfeld.Alle }, { "KOrt", Suchfeld.Alle } };

        private ToolStripComboBox tMenueStatus;

        public UmfrageListe()
            : base("Umfragen")
        {
            this.tMenueStatus = new System.Windows.Forms.ToolStripComboBox();
            this.tMenueStatus.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.tMenueStatus.Items.AddRange(new object[] { "offen und aktuell", "offen", "aktuell" });
            this.tMenueStatus.Name = "tMenueStatus";
            this.tMenueStatus.Size = new System.Drawing.Size(140, 25);
            this.tMenueStatus.SelectedIndex = 0;
            this.tMenueStatus.SelectedIndexChanged += delegate { AktualSuche(); };
            this.tMenue.Items.Add(this.tMenueStatus);
        }

        protected override DataTable Lesen()
        {
            string status = new[] { "StatusId=1 OR StatusId=2", "StatusId=1", "StatusId=2" }[tMenueStatus.SelectedIndex];
            // The search names the columns of the list as read before; the first read has no search text.
            string suche = Tools.GetSuchFilterSQLu((DataTable)gridDaten.DataSource, tMenueSucheText.Text, "Alle", felder);
            return DBAccess.UmfrageSelectOverview(" Where (" + status + ") and (" + suche + ")");
        }
    }
}
