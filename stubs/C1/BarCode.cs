// Plain stand-in for ComponentOne C1.Win.C1BarCode (C1BarCode): the bar code renderer is not available
// here, so the control shows its text only (when ShowText is set).
using System.Drawing;
using System.Windows.Forms;

namespace C1.Win.C1BarCode
{
    public enum CodeTypeEnum { Code128 }

    public class C1BarCode : Control
    {
        public C1BarCode()
        {
            ResizeRedraw = true;
        }

        public int BarHeight { get; set; }

        public CodeTypeEnum CodeType { get; set; }

        public bool ShowText { get; set; }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            if (ShowText)
                TextRenderer.DrawText(e.Graphics, Text, Font, ClientRectangle, ForeColor, TextFormatFlags.HorizontalCenter | TextFormatFlags.Bottom);
        }
    }
}
