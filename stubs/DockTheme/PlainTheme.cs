// Stands in for a DockPanelSuite theme package (the VS20xx theme packages are not served, and a
// DockPanel shows nothing without a theme). A plain theme: documents as a strip of text tabs, tool
// windows under a one-line caption; no drag-docking indicators and no auto-hide tabs.
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using WeifenLuo.WinFormsUI.Docking;

namespace DockTheme
{
    /// <summary>Set before the first Show: <c>dockPanel.Theme = new DockTheme.PlainTheme();</c></summary>
    public class PlainTheme : ThemeBase
    {
        public PlainTheme()
        {
            var f = new Factories();
            Extender.DockPaneStripFactory = f;
            Extender.DockPaneCaptionFactory = f;
            Extender.AutoHideStripFactory = f;
            Extender.AutoHideWindowFactory = f;
            Extender.DockWindowFactory = f;
            Extender.DockOutlineFactory = f;
            Extender.DockPaneSplitterControlFactory = f;
            Extender.WindowSplitterControlFactory = f;
            Extender.DockIndicatorFactory = f;
            Extender.PaneIndicatorFactory = f;
            Extender.PanelIndicatorFactory = f;
        }

        class Factories : DockPanelExtender.IDockPaneStripFactory, DockPanelExtender.IDockPaneCaptionFactory,
            DockPanelExtender.IAutoHideStripFactory, DockPanelExtender.IAutoHideWindowFactory,
            DockPanelExtender.IDockWindowFactory, DockPanelExtender.IDockOutlineFactory,
            DockPanelExtender.IDockPaneSplitterControlFactory, DockPanelExtender.IWindowSplitterControlFactory,
            DockPanelExtender.IDockIndicatorFactory, DockPanelExtender.IPaneIndicatorFactory,
            DockPanelExtender.IPanelIndicatorFactory
        {
            public DockPaneStripBase CreateDockPaneStrip(DockPane pane) => new PlainPaneStrip(pane);
            public DockPaneCaptionBase CreateDockPaneCaption(DockPane pane) => new PlainCaption(pane);
            public AutoHideStripBase CreateAutoHideStrip(DockPanel panel) => new EmptyAutoHideStrip(panel);
            public DockPanel.AutoHideWindowControl CreateAutoHideWindow(DockPanel panel) => new DockPanel.AutoHideWindowControl(panel);
            public DockWindow CreateDockWindow(DockPanel dockPanel, DockState dockState) => new PlainDockWindow(dockPanel, dockState);
            public DockOutlineBase CreateDockOutline() => new NoOutline();
            public DockPane.SplitterControlBase CreateSplitterControl(DockPane pane) => new DockPane.SplitterControlBase(pane);
            public SplitterBase CreateSplitterControl(ISplitterHost host) => new SplitterBase();
            public DockPanel.DockDragHandler.DockIndicator CreateDockIndicator(DockPanel.DockDragHandler handler) => new DockPanel.DockDragHandler.DockIndicator(handler);
            // Drag-docking indicators are not drawn: none.
            public DockPanel.IPaneIndicator CreatePaneIndicator(ThemeBase theme) => null;
            public DockPanel.IPanelIndicator CreatePanelIndicator(DockStyle style, ThemeBase theme) => null;
        }

        class PlainDockWindow : DockWindow
        {
            public PlainDockWindow(DockPanel dockPanel, DockState dockState) : base(dockPanel, dockState) { }
        }

        class NoOutline : DockOutlineBase
        {
            protected override void OnShow() { }
            protected override void OnClose() { }
        }

        /// <summary>Auto-hide is not offered. Under Mono the strip would cover the whole panel
        /// (Mono ignores the clipping Region), so it keeps zero size.</summary>
        class EmptyAutoHideStrip : AutoHideStripBase
        {
            public EmptyAutoHideStrip(DockPanel panel) : base(panel) { }
            protected override Rectangle GetTabBounds(Tab tab) => Rectangle.Empty;
            protected override IDockContent HitTest(Point point) => null;
            protected override int MeasureHeight() => 0;
            protected override void SetBoundsCore(int x, int y, int width, int height, BoundsSpecified specified)
                => base.SetBoundsCore(x, y, 0, 0, specified);
        }

        /// <summary>The one-line title above a tool window.</summary>
        class PlainCaption : DockPaneCaptionBase
        {
            public PlainCaption(DockPane pane) : base(pane) { SetStyle(ControlStyles.ResizeRedraw | ControlStyles.OptimizedDoubleBuffer, true); }
            protected override int MeasureHeight() => Font.Height + 6;
            protected override void OnRefreshChanges() => Invalidate();
            /// <summary>
            /// Only the title is drawn. The themed DockPanelSuite captions also draw close,
            /// auto-hide and options buttons, so a tool window here has none.
            /// </summary>
            protected override void OnPaint(PaintEventArgs e)
            {
                bool active = DockPane.IsActivated;
                e.Graphics.Clear(active ? SystemColors.ActiveCaption : SystemColors.InactiveCaption);
                TextRenderer.DrawText(e.Graphics, DockPane.CaptionText, Font, new Rectangle(4, 0, Width - 4, Height),
                    active ? SystemColors.ActiveCaptionText : SystemColors.InactiveCaptionText,
                    TextFormatFlags.VerticalCenter | TextFormatFlags.EndEllipsis);
            }
        }

        /// <summary>A row of text tabs; the active one is light. A document strip has a close cross
        /// at its right end that closes the active document.</summary>
        class PlainPaneStrip : DockPaneStripBase
        {
            public PlainPaneStrip(DockPane pane) : base(pane) { SetStyle(ControlStyles.ResizeRedraw | ControlStyles.OptimizedDoubleBuffer, true); }

            bool IsDocument => Appearance == DockPane.AppearanceStyle.Document;
            int TabHeight => Font.Height + 8;
            Rectangle CloseBox => new Rectangle(Width - TabHeight, 0, TabHeight, TabHeight);

            protected override int MeasureHeight() => IsDocument || Tabs.Count > 1 ? TabHeight : 0;
            protected override void OnRefreshChanges() => Invalidate();
            /// <summary>
            /// This only repaints. Tabs that run past the strip's width are not scrolled into view,
            /// whereas the themed DockPanelSuite strips bring the tab into view.
            /// </summary>
            protected override void EnsureTabVisible(IDockContent content) => Invalidate();

            protected override Rectangle GetTabBounds(Tab tab)
            {
                int x = 0;
                foreach (Tab t in Tabs)
                {
                    int w = TextRenderer.MeasureText(t.Content.DockHandler.TabText ?? "", Font).Width + 16;
                    if (t == tab)
                        return new Rectangle(x, IsDocument ? 0 : Height - TabHeight, w, TabHeight);
                    x += w;
                }
                return Rectangle.Empty;
            }

            protected override int HitTest(Point point)
            {
                for (int i = 0; i < Tabs.Count; i++)
                    if (GetTabBounds(Tabs[i]).Contains(point))
                        return i;
                return -1;
            }

            public override GraphicsPath GetOutline(int index)
            {
                var path = new GraphicsPath();
                path.AddRectangle(RectangleToScreen(GetTabBounds(Tabs[index])));
                return path;
            }

            protected override void OnPaint(PaintEventArgs e)
            {
                e.Graphics.Clear(SystemColors.ControlDark);
                foreach (Tab tab in Tabs)
                {
                    Rectangle r = GetTabBounds(tab);
                    bool active = tab.Content == DockPane.ActiveContent;
                    e.Graphics.FillRectangle(active ? SystemBrushes.Window : SystemBrushes.Control, r);
                    e.Graphics.DrawRectangle(SystemPens.ControlDarkDark, r.X, r.Y, r.Width - 1, r.Height - 1);
                    TextRenderer.DrawText(e.Graphics, tab.Content.DockHandler.TabText, Font, r, SystemColors.ControlText,
                        TextFormatFlags.HorizontalCenter | TextFormatFlags.VerticalCenter);
                }
                if (IsDocument && CanCloseActive)
                    TextRenderer.DrawText(e.Graphics, "×", Font, CloseBox, SystemColors.ControlText,
                        TextFormatFlags.HorizontalCenter | TextFormatFlags.VerticalCenter);
            }

            bool CanCloseActive => DockPane.ActiveContent != null && DockPane.ActiveContent.DockHandler.CloseButton
                && DockPane.ActiveContent.DockHandler.CloseButtonVisible;

            protected override void OnMouseUp(MouseEventArgs e)
            {
                base.OnMouseUp(e);
                if (e.Button == MouseButtons.Left && IsDocument && CanCloseActive && CloseBox.Contains(e.Location))
                    TryCloseTab(Tabs.IndexOf(DockPane.ActiveContent));
            }
        }
    }
}
