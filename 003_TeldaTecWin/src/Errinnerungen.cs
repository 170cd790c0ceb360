using WeifenLuo.WinFormsUI.Docking;

namespace TeldaTec.Win
{
    /// <summary>
    /// Opened from the navigation entry "Errinnerung". The window has no content yet.
    /// </summary>
    public class Errinnerungen : DockContent
    {
        public Errinnerungen()
        {
            this.Name = "Errinnerungen";
            this.TabText = "Erinnerungen";
            this.Text = "Erinnerungen";
        }
    }
}
