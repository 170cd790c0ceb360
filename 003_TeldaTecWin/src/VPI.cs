using WeifenLuo.WinFormsUI.Docking;

namespace TeldaTec.Win
{
    /// <summary>
    /// Opened from the navigation entry "VPI". The window has no content yet.
    /// </summary>
    public class VPI : DockContent
    {
        public VPI()
        {
            this.Name = "VPI";
            this.TabText = "VPI Index";
            this.Text = "VPI Index";
        }
    }
}
