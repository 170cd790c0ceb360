using System.Windows.Forms;

namespace TeldaTec.Win
{
    /// <summary>
    /// The main window: a DockPanel that holds the navigation and every window it opens.
    /// </summary>
    public partial class Main : Form
    {
        /// <summary>
        /// mode 0 is the program's own main window, 1 the one handed to Kassa_system.
        /// </summary>
        public Main(int mode)
        {
            InitializeComponent();
        }
    }
}
