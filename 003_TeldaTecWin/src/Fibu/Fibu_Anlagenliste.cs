using System;
using WeifenLuo.WinFormsUI.Docking;

namespace TeldaTec.Win.Fibu
{
    /// <summary>
    /// Opened from the navigation entry "Anlagen". The window has no content yet.
    /// The navigation passes the business year, its first and last day and the SollIst setting.
    /// </summary>
    public class Fibu_Anlagenliste : DockContent
    {
        public Fibu_Anlagenliste(string jahr, DateTime beginn, DateTime ende, int sollist)
        {
            this.Name = "Fibu_Anlagenliste";
            this.TabText = "Anlagenliste";
            this.Text = "Anlagenliste";
        }
    }
}
