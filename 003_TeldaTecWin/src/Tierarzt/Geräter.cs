using System.Windows.Forms;

namespace TeldaTec.Win.Tierarzt
{
    /// <summary>
    /// Devices with a service interval of one customer, shown inside the customer window's tab.
    /// It has no content yet.
    /// </summary>
    public class Geräter : Form
    {
        public Geräter(long kundenId)
        {
            this.ClientSize = new System.Drawing.Size(600, 400);
            this.Name = "Geräter";
            this.Text = "Geräte";
        }
    }
}
