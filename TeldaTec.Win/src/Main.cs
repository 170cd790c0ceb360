using System;
using System.IO;
using System.Windows.Forms;
using TeldaTec.Logik;

namespace TeldaTec.Win
{
    /// <summary>
    /// The main window: a DockPanel that holds the navigation and every window it opens.
    /// </summary>
    public partial class Main : Form
    {
        /// <summary>
        /// mode 0 is the program's own main window, which starts the program; 1 the one handed to Kassa_system.
        /// </summary>
        public Main(int mode)
        {
            InitializeComponent();
            if (mode == 0) Starten();
        }

        /// <summary>
        /// The program's start: the clerk it runs as (Settings.Sa) with his mail account, the file types
        /// of documents, the suggestions of the address boxes (postcodes and towns, names, streets, e-mail
        /// addresses), and the report definitions into the report folder.
        /// </summary>
        private static void Starten()
        {
            Positionsdaten.Instance.Loadsachbearbeiter(Convert.ToInt64(Properties.Settings.Default.Sa));
            Positionsdaten.Instance.LoadFilter(Properties.Settings.Default.userid);
            Positionsdaten.Instance.LoadPosPlz();
            Reportsladen();
        }

        /// <summary>
        /// Each report definition shipped in Reports/ beside the program is stored in the database unless
        /// it holds one of that name already (.flxr in the company database, the others in the user
        /// database); the stored file is then written into c://Alrevan//Temp&lt;rvs&gt;, where the viewers
        /// load it from.
        /// </summary>
        private static void Reportsladen()
        {
            string ordner = "c://Alrevan//Temp" + Properties.Settings.Default.rvs;
            Directory.CreateDirectory(ordner);
            foreach (string datei in Directory.GetFiles(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Reports")))
            {
                string name = Path.GetFileName(datei);
                string ziel = Path.Combine(ordner, name);
                if (name.EndsWith(".flxr"))
                {
                    if (Einstellungen.Instance.reportladenr_flxr(name) == null) DBAccess.Reportinsert_flxr(name, File.ReadAllBytes(datei));
                    File.WriteAllBytes(ziel, Einstellungen.Instance.reportladenr_flxr(name));
                }
                else
                {
                    if (Einstellungen.Instance.reportladenr(name) == null) DBAccess.Reportinsert(name, File.ReadAllBytes(datei));
                    if (name.EndsWith(".xml")) File.WriteAllText(ziel, Einstellungen.Instance.reportladen(name));
                    else File.WriteAllBytes(ziel, Einstellungen.Instance.reportladenr(name));
                }
            }
        }
    }
}
