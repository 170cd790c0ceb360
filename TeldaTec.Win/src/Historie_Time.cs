/*
 * Read-only grid form whose rows come from DBAccess.Historie, queried with the day id and the two
 * kinds passed to the constructor.
 */
using System;
using System.Windows.Forms;
using TeldaTec.Logik;

namespace TeldaTec.Win
{
    /// <summary>
    /// Change history of one booking day of the time sheet: DBAccess.Historie for the day's id
    /// and the two history kinds given.
    /// </summary>
    public class Historie_Time : Form
    {
        private long tagid;
        private int art;
        private int art1;
        private DataGridView gridDaten;

        public Historie_Time(long tagid, int art, int art1)
        {
            InitializeComponent();
            this.tagid = tagid;
            this.art = art;
            this.art1 = art1;
        }

        /// <summary>
        /// The query runs on Load rather than in the constructor, so the database is read only when
        /// the form is shown.
        /// </summary>
        private void Historie_Time_Load(object sender, EventArgs e)
        {
            gridDaten.DataSource = DBAccess.Historie(tagid, art, art1);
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
            // Historie_Time
            // 
            this.ClientSize = new System.Drawing.Size(700, 400);
            this.Controls.Add(this.gridDaten);
            this.Name = "Historie_Time";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Historie";
            this.Load += new System.EventHandler(this.Historie_Time_Load);
            this.ResumeLayout(false);
        }
    }
}
