using System.Linq;
using System.Windows.Forms;

namespace TeldaTec.Tests.Win
{
    /// <summary>What a user answers to the program's questions.</summary>
    static class Frage
    {
        /// <summary>The next message box is answered with the given button.</summary>
        public static void Beantworten(DialogResult antwort)
        {
            var timer = new Timer { Interval = 100 };
            timer.Tick += (s, e) =>
            {
                foreach (Form box in Application.OpenForms.Cast<Form>().Where(f => f.Modal && f.GetType().Name == "MessageBoxForm").ToList())
                {
                    timer.Stop();
                    box.DialogResult = antwort;
                }
            };
            timer.Start();
        }
    }
}
