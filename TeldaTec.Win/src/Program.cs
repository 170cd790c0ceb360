using System;
using System.Windows.Forms;

namespace TeldaTec.Win
{
    static class Program
    {
        /// <summary>
        /// Opens the main window with the navigation docked on its left.
        /// </summary>
        [STAThread]
        static void Main()
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            // As .NET does by default: an uncaught error shows its dialog, where Mono would end the program.
            Application.ThreadException += (sender, e) => new ThreadExceptionDialog(e.Exception).ShowDialog();
            Main main = new Main(0);
            new ToolNavigation().Show(main.dockPanel);
            Application.Run(main);
        }
    }
}
