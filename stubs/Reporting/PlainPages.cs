// Plain stand-in helper shared by the report renderer stand-ins (Microsoft.Reporting.WinForms and the
// C1 reports; the real renderers are not available here). It lays a report out as plain text pages
// (its parameters, fields and data rows) and writes those pages as a PDF, as EMF page images, onto a
// Graphics (printout) and into an on-screen page view.
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.IO;
using System.Linq;
using System.Windows.Forms;

namespace PlainReports
{
    /// <summary>
    /// Keeps a report as one flat list of wrapped text lines and cuts it into fixed A4 pages of 66
    /// lines each. ToPdf, ToEmf, DrawPage and PlainPageView all read the pages through PageLines,
    /// so every output shows the same page breaks. The imitated renderers follow the report's own
    /// page size, fonts and item positions; none of that reaches these pages.
    /// </summary>
    internal sealed class PlainPages
    {
        // A4 in points, 40 pt margins, 9 pt monospaced text on 11.5 pt lines.
        internal const float PageWidth = 595f, PageHeight = 842f, Margin = 40f, FontSize = 9f, Leading = 11.5f;
        internal const int CharsPerLine = 95, LinesPerPage = 66;

        private readonly List<string> lines = new List<string>();

        public PlainPages(string title)
        {
            Add(title);
            Add(new string('=', Math.Min(Math.Max(title.Length, 1), CharsPerLine)));
        }

        /// <summary>Adds text, split at line breaks and wrapped to the page width.</summary>
        public void Add(string text, string indent = "")
        {
            foreach (var part in (text ?? "").Replace("\r\n", "\n").Split('\n'))
            {
                var rest = indent + part;
                // A 200-character line with no indent becomes 95 characters, then "  " plus 105
                // (107, cut again to 95), then "  " plus the last 12, giving lines of 95, 95 and
                // 14 characters.
                while (rest.Length > CharsPerLine)
                {
                    lines.Add(rest.Substring(0, CharsPerLine));
                    rest = indent + "  " + rest.Substring(CharsPerLine);
                }
                lines.Add(rest);
            }
        }

        /// <summary>Adds the rows of a DataTable, DataRow, DataSet, BindingSource or other list, one line per row.</summary>
        public int AddRows(object source, string indent = "")
        {
            int n = 0;
            foreach (var item in Items(source))
            {
                n++;
                Add(n + ": " + RowText(item), indent);
            }
            if (n == 0) Add("(no rows)", indent);
            return n;
        }

        private static IEnumerable Items(object source)
        {
            if (source is DataTable table) return table.Rows;
            if (source is DataRow row) return new[] { row };
            if (source is IListSource listSource) return listSource.GetList();
            if (source is IEnumerable list && !(source is string)) return list;
            return source == null ? new object[0] : new[] { source };
        }

        private static string RowText(object item)
        {
            if (item is DataRow row)
                return string.Join("; ", row.Table.Columns.Cast<DataColumn>().Select(c => c.ColumnName + "=" + ValueText(row[c])));
            return string.Join("; ", TypeDescriptor.GetProperties(item).Cast<PropertyDescriptor>()
                .Where(p => !typeof(IEnumerable).IsAssignableFrom(p.PropertyType) || p.PropertyType == typeof(string))
                .Select(p => p.Name + "=" + ValueText(p.GetValue(item))));
        }

        private static string ValueText(object value)
        {
            if (value == null || value is DBNull) return "";
            if (value is byte[] bytes) return "(" + bytes.Length + " bytes)";
            return Convert.ToString(value);
        }

        /// <summary>
        /// A count of 133 lines gives (133 + 65) / 66 = 3 pages.
        /// </summary>
        public int PageCount => Math.Max(1, (lines.Count + LinesPerPage - 1) / LinesPerPage);

        private IEnumerable<string> PageLines(int page) => lines.Skip(page * LinesPerPage).Take(LinesPerPage);

        public byte[] ToPdf()
        {
            using (var ms = new MemoryStream())
            {
                var doc = new iTextSharp.text.Document(new iTextSharp.text.Rectangle(PageWidth, PageHeight));
                var writer = iTextSharp.text.pdf.PdfWriter.GetInstance(doc, ms);
                doc.Open();
                var font = iTextSharp.text.pdf.BaseFont.CreateFont(iTextSharp.text.pdf.BaseFont.COURIER, iTextSharp.text.pdf.BaseFont.CP1252, false);
                for (int p = 0; p < PageCount; p++)
                {
                    if (p > 0) doc.NewPage();
                    var cb = writer.DirectContent;
                    cb.BeginText();
                    cb.SetFontAndSize(font, FontSize);
                    float y = PageHeight - Margin - FontSize;
                    foreach (var line in PageLines(p))
                    {
                        cb.SetTextMatrix(Margin, y);
                        cb.ShowText(line);
                        y -= Leading;
                    }
                    cb.EndText();
                }
                doc.Close();
                return ms.ToArray();
            }
        }

        /// <summary>Draws a page with its top left corner at origin, unitsPerPoint graphics units to a point.</summary>
        public void DrawPage(Graphics g, int page, float unitsPerPoint, PointF origin)
        {
            var state = g.Save();
            g.TranslateTransform(origin.X, origin.Y);
            g.ScaleTransform(unitsPerPoint, unitsPerPoint);
            g.SmoothingMode = SmoothingMode.AntiAlias;
            float y = Margin;
            foreach (var line in PageLines(page))
            {
                // As glyph outlines: Mono draws text on a printer's page scaled once more, as if its units were points.
                using (var path = new GraphicsPath())
                {
                    path.AddString(line, FontFamily.GenericMonospace, 0, FontSize, new PointF(Margin, y), StringFormat.GenericTypographic);
                    g.FillPath(Brushes.Black, path);
                }
                y += Leading;
            }
            g.Restore(state);
        }

        /// <summary>
        /// A page as an enhanced metafile at 600 dpi. The text is written as filled glyph outlines
        /// (paths of Bezier curves), which Mono's metafile player can draw; it draws no text records.
        /// </summary>
        public byte[] ToEmf(int page)
        {
            // Writes the EMF records by hand. The body is built first so that the header can state
            // the total byte size (88 plus the body) and the record count (the body's records plus
            // the header itself).
            const float dpi = 600f;
            int w = (int)Math.Round(PageWidth / 72f * dpi), h = (int)Math.Round(PageHeight / 72f * dpi);
            var body = new MemoryStream();
            var bw = new BinaryWriter(body);
            int records = 0;
            void Record(int type, params int[] args)
            {
                bw.Write(type);
                bw.Write(8 + 4 * args.Length);
                foreach (var a in args) bw.Write(a);
                records++;
            }
            Record(37, unchecked((int)0x80000004));                      // EMR_SELECTOBJECT stock BLACK_BRUSH
            float scale = dpi / 72f, y = Margin;
            foreach (var line in PageLines(page))
            {
                using (var path = new GraphicsPath())
                {
                    path.AddString(line, FontFamily.GenericMonospace, 0, FontSize * scale,
                        new PointF(Margin * scale, y * scale), StringFormat.GenericTypographic);
                    y += Leading;
                    if (path.PointCount == 0) continue;
                    var pts = path.PathPoints;
                    var types = path.PathTypes;
                    Record(59);                                            // EMR_BEGINPATH
                    for (int k = 0; k < pts.Length;)
                    {
                        Record(27, (int)Math.Round(pts[k].X), (int)Math.Round(pts[k].Y)); // EMR_MOVETOEX
                        var curve = new List<PointF>();
                        var current = pts[k++];
                        while (k < pts.Length && (types[k] & 7) != 0)
                        {
                            bool closes;
                            if ((types[k] & 7) == 3 && k + 2 < pts.Length)
                            {
                                curve.Add(pts[k]); curve.Add(pts[k + 1]); curve.Add(pts[k + 2]);
                                current = pts[k + 2];
                                closes = (types[k + 2] & 0x80) != 0;
                                k += 3;
                            }
                            else
                            {
                                // a straight segment as a Bezier curve with its control points on the ends
                                curve.Add(current); curve.Add(pts[k]); curve.Add(pts[k]);
                                current = pts[k];
                                closes = (types[k] & 0x80) != 0;
                                k++;
                            }
                            if (closes) break;
                        }
                        if (curve.Count > 0)
                        {
                            bw.Write(88);                                  // EMR_POLYBEZIERTO16
                            bw.Write(28 + 4 * curve.Count);
                            bw.Write(0); bw.Write(0); bw.Write(w); bw.Write(h);
                            bw.Write(curve.Count);
                            foreach (var p in curve)
                            {
                                bw.Write((short)Math.Round(p.X));
                                bw.Write((short)Math.Round(p.Y));
                            }
                            records++;
                        }
                        Record(61);                                        // EMR_CLOSEFIGURE
                    }
                    Record(60);                                            // EMR_ENDPATH
                    Record(62, 0, 0, w, h);                                // EMR_FILLPATH
                }
            }
            Record(14, 0, 16, 20);                                         // EMR_EOF
            bw.Flush();

            var ms = new MemoryStream();
            var hw = new BinaryWriter(ms);
            hw.Write(1); hw.Write(88);                                     // EMR_HEADER
            hw.Write(0); hw.Write(0); hw.Write(w - 1); hw.Write(h - 1);    // bounds, device units
            hw.Write(0); hw.Write(0);                                      // frame, 0.01 mm
            hw.Write((int)(PageWidth / 72f * 2540f)); hw.Write((int)(PageHeight / 72f * 2540f));
            hw.Write(0x464D4520); hw.Write(0x10000);                       // " EMF", version
            hw.Write(88 + (int)body.Length); hw.Write(records + 1);
            hw.Write((short)1); hw.Write((short)0);                        // handles, reserved
            hw.Write(0); hw.Write(0); hw.Write(0);                         // description, palette
            hw.Write(w); hw.Write(h);                                      // reference device, pixels
            hw.Write((int)Math.Round(PageWidth / 72f * 25.4f)); hw.Write((int)Math.Round(PageHeight / 72f * 25.4f));
            body.WriteTo(ms);
            return ms.ToArray();
        }
    }

    /// <summary>Shows the pages of a report one under the other, or a message in their place.</summary>
    internal sealed class PlainPageView : Panel
    {
        internal enum Fit { None, Width, Page }

        private const int Gap = 10;
        private PlainPages pages;
        private string message;
        private Fit fit = Fit.None;
        private float zoom = 1f;

        public PlainPageView()
        {
            AutoScroll = true;
            DoubleBuffered = true;
            ResizeRedraw = true;
            BackColor = SystemColors.AppWorkspace;
        }

        public PlainPages Pages => pages;

        public void ShowPages(PlainPages value)
        {
            pages = value;
            message = null;
            Relayout();
        }

        public void ShowMessage(string value)
        {
            pages = null;
            message = value;
            Relayout();
        }

        /// <summary>Shows the pages that layout gives, or the error that stopped it in their place; returns that error or null.</summary>
        public Exception Show(Func<PlainPages> layout)
        {
            try
            {
                ShowPages(layout());
                return null;
            }
            catch (Exception e)
            {
                ShowMessage(e.Message);
                return e;
            }
        }

        public void SetZoom(Fit newFit, float newZoom)
        {
            fit = newFit;
            zoom = newZoom > 0 ? newZoom : 1f;
            Relayout();
        }

        private float PixelsPerPoint
        {
            get
            {
                float w = Math.Max(1, ClientSize.Width - 2 * Gap), h = Math.Max(1, ClientSize.Height - 2 * Gap);
                switch (fit)
                {
                    case Fit.Width: return w / PlainPages.PageWidth;
                    case Fit.Page: return Math.Min(w / PlainPages.PageWidth, h / PlainPages.PageHeight);
                    // At zoom 1 a point is 96/72 pixels, so an A4 page is drawn at 793 by 1122
                    // pixels.
                    default: return zoom * 96f / 72f;
                }
            }
        }

        private void Relayout()
        {
            float ppp = PixelsPerPoint;
            AutoScrollMinSize = pages == null ? Size.Empty : new Size(
                (int)(PlainPages.PageWidth * ppp) + 2 * Gap,
                pages.PageCount * ((int)(PlainPages.PageHeight * ppp) + Gap) + Gap);
            Invalidate();
        }

        protected override void OnResize(EventArgs e)
        {
            base.OnResize(e);
            if (fit != Fit.None) Relayout();
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            if (message != null)
                e.Graphics.DrawString(message, Font, Brushes.Black, new RectangleF(Gap, Gap, Math.Max(1, ClientSize.Width - 2 * Gap), Math.Max(1, ClientSize.Height - 2 * Gap)));
            if (pages == null) return;
            float ppp = PixelsPerPoint;
            int pw = (int)(PlainPages.PageWidth * ppp), ph = (int)(PlainPages.PageHeight * ppp);
            for (int i = 0; i < pages.PageCount; i++)
            {
                var page = new Rectangle(AutoScrollPosition.X + Gap, AutoScrollPosition.Y + Gap + i * (ph + Gap), pw, ph);
                if (!page.IntersectsWith(e.ClipRectangle)) continue;
                e.Graphics.FillRectangle(Brushes.White, page);
                e.Graphics.DrawRectangle(Pens.Black, page);
                pages.DrawPage(e.Graphics, i, ppp, page.Location);
            }
        }
    }
}
