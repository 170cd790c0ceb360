using WeifenLuo.WinFormsUI.Docking;

namespace TeldaTec.Win.Tierarzt
{
    /// <summary>
    /// Opened from the navigation entry "Impf". The window has no content yet.
    /// </summary>
    public class Impf : DockContent
    {
        public Impf(int art)
        {
            this.Name = "Impf";
            this.TabText = "Impfungen";
            this.Text = "Impfungen";
        }
    }
}
