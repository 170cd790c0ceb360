using System.Drawing;
using System.Windows.Forms;

namespace TeldaTec.Win
{
    /// <summary>
    /// Adds the captions of a designer's fields: each entry is the control that holds the caption, its
    /// text and the left and top of its place.
    /// </summary>
    internal static class Beschriftungen
    {
        public static void Add(params object[][] beschriftungen)
        {
            foreach (object[] beschriftung in beschriftungen)
            {
                Label label = new Label();
                label.AutoSize = true;
                label.Location = new Point((int)beschriftung[2], (int)beschriftung[3]);
                label.Text = (string)beschriftung[1];
                ((Control)beschriftung[0]).Controls.Add(label);
            }
        }
    }
}
