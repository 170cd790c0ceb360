using WeifenLuo.WinFormsUI.Docking;

namespace TeldaTec.Win
{
    /// <summary>
    /// Opened from the navigation entry "Umsatzstatistik". The window has no content yet.
    /// </summary>
    public class Umsatzstatistik : DockContent
    {
        public Umsatzstatistik()
        {
            this.Name = "Umsatzstatistik";
            this.TabText = "Umsatzstatistik";
            this.Text = "Umsatzstatistik";
        }
    }
}
