using WeifenLuo.WinFormsUI.Docking;

namespace TeldaTec.Win
{
    /// <summary>
    /// Opened from the navigation entry "Inventure". The window has no content yet.
    /// </summary>
    public class Inventur_Liste : DockContent
    {
        public Inventur_Liste()
        {
            this.Name = "Inventur_Liste";
            this.TabText = "Inventurliste";
            this.Text = "Inventurliste";
        }
    }
}
