using System;
using WeifenLuo.WinFormsUI.Docking;

namespace TeldaTec.Win.Fibu
{
    /// <summary>
    /// Opened from the navigation entry "Buchen". The window has no content yet.
    /// The navigation passes the business year, its first and last day and the SollIst setting.
    /// </summary>
    public class Fibu_Buchen : DockContent
    {
        public Fibu_Buchen(string jahr, DateTime beginn, DateTime ende, int sollist)
        {
            this.Name = "Fibu_Buchen";
            this.TabText = "Fibu Buchen";
            this.Text = "Fibu Buchen";
        }
    }
}
