using System;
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
            Einmal("MessageBoxForm", box => box.DialogResult = antwort);
        }

        /// <summary>Does antwort on the modal window whose type is named so (also Mono's MessageBoxForm) once it is up.</summary>
        public static Timer Einmal(string typ, Action<Form> antwort)
        {
            Timer warten = new Timer { Interval = 100 };
            warten.Tick += (s, e) =>
            {
                foreach (Form f in Application.OpenForms.Cast<Form>().Where(f => f.Modal && f.Visible && f.GetType().Name == typ).ToList())
                {
                    warten.Stop();
                    antwort(f);
                }
            };
            warten.Start();
            return warten;
        }

        /// <summary>Answers each modal window of the type named so (also Mono's MessageBoxForm) with antwort.</summary>
        public static Timer Jedesmal(string typ, Action<Form> antwort)
        {
            Timer warten = new Timer { Interval = 50 };
            warten.Tick += delegate
            {
                foreach (Form f in Application.OpenForms.Cast<Form>().Where(f => f.Modal && f.GetType().Name == typ).ToList())
                    antwort(f);
            };
            warten.Start();
            return warten;
        }
    }
}
