using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace TeldaTec.Win
{
    /// <summary>
    /// A sidebar of bands. Each band is a caption button over its content; the selected band's
    /// content fills the space between the captions above it and the captions below it. A click
    /// on a caption selects its band.
    /// </summary>
    public class OutlookBar : Panel
    {
        private const int CaptionHeight = 24;
        private readonly List<Button> captions = new List<Button>();
        private readonly List<Control> contents = new List<Control>();
        private int selected = -1;

        /// <summary>
        /// Starts with no bands.
        /// </summary>
        public void Initialize()
        {
            Controls.Clear();
            captions.Clear();
            contents.Clear();
            selected = -1;
        }

        /// <summary>
        /// Adds a band with its caption and content. The first band added is selected.
        /// </summary>
        public void AddBand(string caption, Control content)
        {
            Button button = new Button();
            button.Text = caption;
            button.Tag = captions.Count;
            button.Click += new EventHandler(Caption_Click);
            captions.Add(button);
            contents.Add(content);
            Controls.Add(button);
            Controls.Add(content);
            if (selected < 0) selected = 0;
            ArrangeBands();
        }

        /// <summary>
        /// Shows the content of the band at index; an index without a band changes nothing.
        /// </summary>
        public void SelectBand(int index)
        {
            if (index < 0 || index >= captions.Count) return;
            selected = index;
            ArrangeBands();
        }

        private void Caption_Click(object sender, EventArgs e)
        {
            SelectBand((int)((Control)sender).Tag);
        }

        protected override void OnResize(EventArgs eventargs)
        {
            base.OnResize(eventargs);
            ArrangeBands();
        }

        private void ArrangeBands()
        {
            int width = ClientSize.Width;
            int top = 0;
            int bottom = ClientSize.Height - (captions.Count - 1 - selected) * CaptionHeight;
            for (int i = 0; i < captions.Count; i++)
            {
                if (i <= selected)
                {
                    captions[i].SetBounds(0, top, width, CaptionHeight);
                    top += CaptionHeight;
                }
                else
                {
                    captions[i].SetBounds(0, bottom + (i - selected - 1) * CaptionHeight, width, CaptionHeight);
                }
                contents[i].Visible = i == selected;
            }
            if (selected >= 0) contents[selected].SetBounds(0, top, width, Math.Max(0, bottom - top));
        }
    }
}
