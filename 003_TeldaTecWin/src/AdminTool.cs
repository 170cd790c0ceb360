using WeifenLuo.WinFormsUI.Docking;

namespace TeldaTec.Win
{
    /// <summary>
    /// Opened from the navigation entry "Admin". The window has no content yet.
    /// </summary>
    public class AdminTool : DockContent
    {
        public AdminTool()
        {
            this.Name = "AdminTool";
            this.TabText = "Administration";
            this.Text = "Administration";
        }
    }
}
