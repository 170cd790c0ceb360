using System;
using WeifenLuo.WinFormsUI.Docking;

namespace TeldaTec.Win
{
    /// <summary>
    /// The start page, shown when the program has no connection set and from the Startseite entry.
    /// </summary>
    public partial class Startseite : DockContent
    {
        public Startseite()
        {
            InitializeComponent();
            st();
        }

        /// <summary>
        /// Shows today's date under the title.
        /// </summary>
        public void st()
        {
            lblDatum.Text = DateTime.Now.ToLongDateString();
        }
    }
}
