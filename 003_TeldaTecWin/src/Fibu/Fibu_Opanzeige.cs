using WeifenLuo.WinFormsUI.Docking;

namespace TeldaTec.Win.Fibu
{
    /// <summary>
    /// Opened from the navigation entry "Fibu_Op". The window has no content yet.
    /// </summary>
    public class Fibu_Opanzeige : DockContent
    {
        public Fibu_Opanzeige()
        {
            this.Name = "Fibu_Opanzeige";
            this.TabText = "Offene Posten";
            this.Text = "Offene Posten";
        }
    }
}
