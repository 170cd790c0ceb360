using WeifenLuo.WinFormsUI.Docking;

namespace TeldaTec.Win
{
    /// <summary>
    /// Window for booking ELBA bank payments, opened from the invoice list. It has no content yet.
    /// </summary>
    public class Elba_Verbuchen : DockContent
    {
        public Elba_Verbuchen()
        {
            this.ClientSize = new System.Drawing.Size(800, 500);
            this.Name = "Elba_Verbuchen";
            this.TabText = "Elba verbuchen";
            this.Text = "Elba verbuchen";
        }
    }
}
