/*
 * Shows, read-only, the time clock rows of one person on one day. The constructor keeps the day
 * and person id and sets the title, and the Load handler then fetches the rows.
 */
using System;
using System.Windows.Forms;
using TeldaTec.Logik;

namespace TeldaTec.Win
{
    /// <summary>
    /// The time clock entries of one employee on one day (DBAccess.Terminal).
    /// </summary>
    public class Terminal : Form
    {
        private DateTime tag;
        private long personid;
        private DataGridView gridDaten;

        public Terminal(DateTime tag, long personid)
        {
            InitializeComponent();
            this.tag = tag;
            this.personid = personid;
            Text = "Terminalzeiten " + tag.ToShortDateString();
        }

        private void Terminal_Load(object sender, EventArgs e)
        {
            // The grid defines no columns of its own, so its columns come from whatever this query
            // returns.
            gridDaten.DataSource = DBAccess.Terminal(tag, personid);
        }

        private void InitializeComponent()
        {
            this.gridDaten = new System.Windows.Forms.DataGridView();
            this.SuspendLayout();
            this.gridDaten.AllowUserToAddRows = false;
            this.gridDaten.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gridDaten.Name = "gridDaten";
            this.gridDaten.ReadOnly = true;
            // 
            // Terminal
            // 
            this.ClientSize = new System.Drawing.Size(600, 350);
            this.Controls.Add(this.gridDaten);
            this.Name = "Terminal";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Load += new System.EventHandler(this.Terminal_Load);
            this.ResumeLayout(false);
        }
    }
}
