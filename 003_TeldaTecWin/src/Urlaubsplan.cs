using WeifenLuo.WinFormsUI.Docking;

namespace TeldaTec.Win
{
    /// <summary>
    /// Opened from the navigation entry "Urlaubsplaner". The window has no content yet.
    /// </summary>
    public class Urlaubsplan : DockContent
    {
        public Urlaubsplan()
        {
            this.Name = "Urlaubsplan";
            this.TabText = "Urlaubsplan";
            this.Text = "Urlaubsplan";
        }
    }
}
