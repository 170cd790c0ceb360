using WeifenLuo.WinFormsUI.Docking;

namespace TeldaTec.Win
{
    /// <summary>
    /// Opened from the navigation entry "SMS". The window has no content yet.
    /// The navigation passes an empty text.
    /// </summary>
    public class SMS : DockContent
    {
        public SMS(string text)
        {
            this.Name = "SMS";
            this.TabText = "SMS senden";
            this.Text = "SMS senden";
        }
    }
}
