using WeifenLuo.WinFormsUI.Docking;

namespace TeldaTec.Win.Tierarzt
{
    /// <summary>
    /// Opened from the navigation entry "Grossrinder" when a Weldator.ini lies next to the program.
    /// The window has no content yet.
    /// </summary>
    public class Weldator : DockContent
    {
        public Weldator(int id, int art)
        {
            this.Name = "Weldator";
            this.TabText = "Weldator";
            this.Text = "Weldator";
        }
    }
}
