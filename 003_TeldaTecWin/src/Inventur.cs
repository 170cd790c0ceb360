using WeifenLuo.WinFormsUI.Docking;

namespace TeldaTec.Win
{
    /// <summary>
    /// Opened from the navigation entry "Inventur". The window has no content yet.
    /// </summary>
    public class Inventur : DockContent
    {
        public Inventur()
        {
            this.Name = "Inventur";
            this.TabText = "Inventur";
            this.Text = "Inventur";
        }
    }
}
