using System;

namespace TeldaTec.Win
{
    /// <summary>
    /// Event data for the position row just reported by a grid: its text and its GF value
    /// (empty or a number as text).
    /// </summary>
    public class SumtEventArgs : EventArgs
    {
        public SumtEventArgs(string text, string gf)
        {
            Text = text;
            GF = gf;
        }

        public string Text { get; private set; }

        public string GF { get; private set; }
    }
}
