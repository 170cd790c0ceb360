using System;
using WeifenLuo.WinFormsUI.Docking;
using TeldaTec.Logik;

namespace TeldaTec.Win
{
    /// <summary>
    /// The calendar: the list of appointments. Its tab text starts with "Kale", which is how
    /// ToolNavigation finds an open calendar.
    /// </summary>
    public partial class Schedule : DockContent
    {
        public Schedule()
        {
            InitializeComponent();
        }

        private void Schedule_Load(object sender, EventArgs e)
        {
            gridDaten.DataSource = DBAccess.ScheduleSelectById();
        }
    }
}
