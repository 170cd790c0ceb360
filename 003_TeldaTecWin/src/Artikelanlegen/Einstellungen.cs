using WeifenLuo.WinFormsUI.Docking;

namespace TeldaTec.Win.Artikelanlegen
{
    /// <summary>
    /// Settings window, opened from the navigation entry "Einstellungen". It lives in this namespace,
    /// which only ToolNavigation imports, so that it does not hide TeldaTec.Logik.Einstellungen in the
    /// files of TeldaTec.Win. The window has no content yet.
    /// </summary>
    public class Einstellungen : DockContent
    {
        public Einstellungen()
        {
            this.Name = "Einstellungen";
            this.TabText = "Einstellungen";
            this.Text = "Einstellungen";
        }
    }
}
