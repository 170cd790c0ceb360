using System;
using WeifenLuo.WinFormsUI.Docking;

namespace TeldaTec.Win.Fibu
{
    /// <summary>
    /// Opened from the navigation entry "Auswertungfibu". The window has no content yet.
    /// The navigation passes the business year, its first and last day and the SollIst setting.
    /// </summary>
    public class Fibu_Auswertung : DockContent
    {
        public Fibu_Auswertung(string jahr, DateTime beginn, DateTime ende, int sollist)
        {
            this.Name = "Fibu_Auswertung";
            this.TabText = "Fibu Auswertung";
            this.Text = "Fibu Auswertung";
        }
    }
}
