using WeifenLuo.WinFormsUI.Docking;

namespace TeldaTec.Win.Tierarzt
{
    /// <summary>
    /// Opened from the navigation entry "Angebote" under Grosstiere. The window has no content yet.
    /// </summary>
    public class RinderStamm : DockContent
    {
        public RinderStamm()
        {
            this.Name = "RinderStamm";
            this.TabText = "Rinderstamm";
            this.Text = "Rinderstamm";
        }
    }
}
