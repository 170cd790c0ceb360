using WeifenLuo.WinFormsUI.Docking;

namespace TeldaTec.Win
{
    /// <summary>
    /// Opened from the navigation entry "Fibueinstellungen". The window has no content yet.
    /// </summary>
    public class EinstellungFibu : DockContent
    {
        public EinstellungFibu()
        {
            this.Name = "EinstellungFibu";
            this.TabText = "Einstellungen Fibu";
            this.Text = "Einstellungen Fibu";
        }
    }
}
