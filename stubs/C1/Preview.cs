// Plain stand-in for ComponentOne C1.Win.FlexViewer (C1FlexViewerPane), C1.Win.C1Preview
// (C1PrintPreviewControl) and C1.C1Preview.Export (PdfExporter): the renderer is not available here.
// The previews show the plain pages of the report they are given; the exporter writes them as PDF.
using System;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using PlainReports;

namespace C1.Win.FlexViewer
{
    public enum FlexViewerZoomMode { Custom, PageWidth, WholePage }

    public class C1FlexViewerPane : Control
    {
        private readonly PlainPageView view = new PlainPageView { Dock = DockStyle.Fill };
        private object documentSource;
        private FlexViewerZoomMode zoomMode = FlexViewerZoomMode.Custom;
        private float zoomFactor = 1f;

        public C1FlexViewerPane()
        {
            Controls.Add(view);
        }

        /// <summary>The C1FlexReport shown; its pages are laid out when it is set (an error is shown in their place).</summary>
        public object DocumentSource
        {
            get { return documentSource; }
            set
            {
                documentSource = value;
                view.Show(() => (value as FlexReport.C1FlexReport)?.Pages());
            }
        }

        public FlexViewerZoomMode ZoomMode
        {
            get { return zoomMode; }
            set { zoomMode = value; ApplyZoom(); }
        }

        public float ZoomFactor
        {
            get { return zoomFactor; }
            set { zoomFactor = value; ApplyZoom(); }
        }

        /// <summary>Prints the shown report on the default printer.</summary>
        public void Print()
        {
            if (documentSource is FlexReport.C1FlexReport report)
                using (var document = report.Document())
                    document.Print();
        }

        private void ApplyZoom()
        {
            view.SetZoom(zoomMode == FlexViewerZoomMode.PageWidth ? PlainPageView.Fit.Width
                : zoomMode == FlexViewerZoomMode.WholePage ? PlainPageView.Fit.Page : PlainPageView.Fit.None, zoomFactor);
        }
    }
}

namespace C1.Win.C1Preview
{
    public enum ImageSetEnum { Color }

    public delegate void PreviewPrintEventHandler(object sender, PreviewPrintEventArgs e);

    public class PreviewPrintEventArgs : EventArgs
    {
    }

    public class ExporterOptions
    {
        public ExporterOptions(string exportProvider, string optionsForm, bool a, bool b, bool c)
        {
        }
    }

    public class ExporterOptionsList
    {
        public ExporterOptions[] Content { get; set; }
    }

    /// <summary>The pane of the preview control that shows the pages of its Document.</summary>
    public class C1PreviewPane : Control, ISupportInitialize
    {
        private readonly PlainPageView view = new PlainPageView { Dock = DockStyle.Fill };
        private object document;

        public C1PreviewPane()
        {
            Controls.Add(view);
        }

        /// <summary>A C1Report or the PrintDocument of one; its pages are laid out when it is set and when the report renders (an error is shown in their place).</summary>
        public object Document
        {
            get { return document; }
            set
            {
                if (document is C1.C1Report.C1Report alt) alt.Rendered -= ShowDocument;
                document = value;
                if (value is C1.C1Report.C1Report report) report.Rendered += ShowDocument;
                ShowDocument();
            }
        }

        /// <summary>Lays out the pages of the document: a C1Report's as it was last rendered.</summary>
        private void ShowDocument()
        {
            object value = document;
            if (value is C1.C1Report.C1Report report)
                value = report.Defined ? report.Document : null;
            view.Show(() => (value as PlainPrintDocument)?.Pages());
        }

        public bool IntegrateExternalTools { get; set; }

        public bool ShowToolTips { get; set; }

        public ExporterOptionsList ExportOptions { get; } = new ExporterOptionsList();

        /// <summary>The stand-in has no print button, so it never raises this.</summary>
        public event PreviewPrintEventHandler PreviewPrint;

        public void BeginInit()
        {
        }

        public void EndInit()
        {
        }
    }

    public class C1PreviewThumbnailView : Panel
    {
        public bool UseImageAsThumbnail { get; set; }
    }

    public class C1PrintPreviewControl : Control, ISupportInitialize
    {
        public C1PrintPreviewControl()
        {
            PreviewPane.Dock = DockStyle.Fill;
            Controls.Add(PreviewPane);
        }

        public C1PreviewPane PreviewPane { get; } = new C1PreviewPane();

        public object Document
        {
            get { return PreviewPane.Document; }
            set { PreviewPane.Document = value; }
        }

        public ImageSetEnum ImageSet { get; set; }

        // The stand-in shows the pages only: these side panels and toolbars exist but are not shown.
        public Panel PreviewOutlineView { get; } = new Panel();
        public Panel PreviewTextSearchPanel { get; } = new Panel();
        public C1PreviewThumbnailView PreviewThumbnailView { get; } = new C1PreviewThumbnailView();
        public PreviewToolBars ToolBars { get; } = new PreviewToolBars();

        public void BeginInit()
        {
        }

        public void EndInit()
        {
        }
    }

    public class PreviewToolBars
    {
        public FileToolBar File { get; } = new FileToolBar();
        public NavigationToolBar Navigation { get; } = new NavigationToolBar();
        public PageToolBar Page { get; } = new PageToolBar();
        public TextToolBar Text { get; } = new TextToolBar();
        public ZoomToolBar Zoom { get; } = new ZoomToolBar();
    }

    public class FileToolBar
    {
        public ToolStripButton Open { get; } = new ToolStripButton();
        public ToolStripButton PageSetup { get; } = new ToolStripButton();
        public ToolStripButton Print { get; } = new ToolStripButton();
        public ToolStripButton Reflow { get; } = new ToolStripButton();
        public ToolStripButton Save { get; } = new ToolStripButton();
        public string ToolTipFileOpen { get; set; }
        public string ToolTipFileSave { get; set; }
        public string ToolTipPageSetup { get; set; }
        public string ToolTipPrint { get; set; }
        public string ToolTipReflow { get; set; }
    }

    public class NavigationToolBar
    {
        public ToolStripButton GoFirst { get; } = new ToolStripButton();
        public ToolStripButton GoLast { get; } = new ToolStripButton();
        public ToolStripButton GoNext { get; } = new ToolStripButton();
        public ToolStripButton GoPrev { get; } = new ToolStripButton();
        public ToolStripButton HistoryNext { get; } = new ToolStripButton();
        public ToolStripButton HistoryPrev { get; } = new ToolStripButton();
        public ToolStripLabel LblOfPages { get; } = new ToolStripLabel();
        public ToolStripLabel LblPage { get; } = new ToolStripLabel();
        public string ToolTipGoToFirstPage { get; set; }
        public string ToolTipGoToLastPage { get; set; }
        public string ToolTipGoToNextPage { get; set; }
        public string ToolTipGoToPrevPage { get; set; }
        public string ToolTipHistoryNext { get; set; }
        public string ToolTipHistoryPrev { get; set; }
        public string ToolTipPageNo { get; set; }
    }

    public class PageToolBar
    {
        public ToolStripButton Continuous { get; } = new ToolStripButton();
        public ToolStripButton Facing { get; } = new ToolStripButton();
        public ToolStripButton FacingContinuous { get; } = new ToolStripButton();
        public ToolStripButton Single { get; } = new ToolStripButton();
        public string ToolTipViewContinuous { get; set; }
        public string ToolTipViewFacing { get; set; }
        public string ToolTipViewFacingContinuous { get; set; }
        public string ToolTipViewSinglePage { get; set; }
    }

    public class TextToolBar
    {
        public ToolStripButton Find { get; } = new ToolStripButton();
        public ToolStripButton Hand { get; } = new ToolStripButton();
        public ToolStripButton SelectText { get; } = new ToolStripButton();
        public string ToolTipFind { get; set; }
        public string ToolTipToolHand { get; set; }
        public string ToolTipToolTextSelect { get; set; }
    }

    public class ZoomToolBar
    {
        public ToolStripButton ZoomIn { get; } = new ToolStripButton();
        public ToolStripButton ZoomOut { get; } = new ToolStripButton();
        public ToolStripDropDownButton ZoomTool { get; } = new ToolStripDropDownButton();
        public ToolStripMenuItem ZoomInTool { get; } = new ToolStripMenuItem();
        public ToolStripMenuItem ZoomOutTool { get; } = new ToolStripMenuItem();
        public string ToolTipToolZoomIn { get; set; }
        public string ToolTipToolZoomOut { get; set; }
        public string ToolTipZoomFactor { get; set; }
        public string ToolTipZoomIn { get; set; }
        public string ToolTipZoomOut { get; set; }
        public string ToolTipZoomTool { get; set; }
    }
}

namespace C1.C1Preview.Export
{
    public class PdfExporter
    {
        /// <summary>The C1Report to export.</summary>
        public object Document { get; set; }

        public bool ShowOptions { get; set; } = true;

        public bool UseCompression { get; set; } = true;

        public bool EmbedTrueTypeFonts { get; set; }

        /// <summary>
        /// ShowOptions, UseCompression and EmbedTrueTypeFonts are never read, so the bytes from
        /// ToPdf are written as they are. ComponentOne's exporter, by contrast, shows its options
        /// dialog when ShowOptions is true and applies the compression and font-embedding settings.
        /// </summary>
        public void Export(string fileName)
        {
            var report = Document as C1.C1Report.C1Report
                ?? throw new InvalidOperationException("PdfExporter.Document must be a C1Report.");
            File.WriteAllBytes(fileName, report.Pages().ToPdf());
        }
    }
}
