using System;
using System.Drawing;
using System.Windows.Forms;

namespace TeldaTec.Win
{
    /// <summary>
    /// The content of an OutlookBar band: a column of captioned icons.
    /// </summary>
    public class IconPanel : FlowLayoutPanel
    {
        public IconPanel()
        {
            FlowDirection = FlowDirection.TopDown;
            WrapContents = false;
            AutoScroll = true;
        }

        /// <summary>
        /// Adds a button showing the image above the caption. Its Tag is the PanelIcon, and a
        /// click calls onClick with the button as sender.
        /// </summary>
        public void AddIcon(string caption, Image image, EventHandler onClick)
        {
            Button button = new Button();
            button.Text = caption;
            button.Image = image;
            button.TextImageRelation = TextImageRelation.ImageAboveText;
            button.FlatStyle = FlatStyle.Flat;
            button.FlatAppearance.BorderSize = 0;
            button.Size = new Size(110, 44);
            button.Tag = new PanelIcon(caption);
            button.Click += onClick;
            Controls.Add(button);
        }
    }
}
