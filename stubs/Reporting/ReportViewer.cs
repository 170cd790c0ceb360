// Plain stand-in for Microsoft.Reporting.WinForms (Microsoft ReportViewer): the report renderer is not
// available here. The viewer shows the plain pages of its LocalReport (on RefreshReport and when it is set
// to print layout), or the processing error in their place; a ServerReport cannot be processed, as no report server is available to it.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Net;
using System.Windows.Forms;
using PlainReports;

namespace Microsoft.Reporting.WinForms
{
    public enum ZoomMode { FullPage, PageWidth, Percent }

    public enum ProcessingMode { Local, Remote }

    public enum DisplayMode { Normal, PrintLayout }

    public delegate void RenderingCompleteEventHandler(object sender, RenderingCompleteEventArgs e);

    public sealed class RenderingCompleteEventArgs : EventArgs
    {
        internal RenderingCompleteEventArgs(Exception exception)
        {
            Exception = exception;
        }

        /// <summary>The error that stopped processing, or null.</summary>
        public Exception Exception { get; }
    }

    public class ReportViewer : UserControl
    {
        private readonly PlainPageView view = new PlainPageView { Dock = DockStyle.Fill };
        private ZoomMode zoomMode = ZoomMode.Percent;
        private int zoomPercent = 100;
        private bool refreshing;

        public ReportViewer()
        {
            Controls.Add(view);
        }

        public LocalReport LocalReport { get; } = new LocalReport();

        public ServerReport ServerReport { get; } = new ServerReport();

        public ProcessingMode ProcessingMode { get; set; }

        public ZoomMode ZoomMode
        {
            get { return zoomMode; }
            set { zoomMode = value; ApplyZoom(); }
        }

        public int ZoomPercent
        {
            get { return zoomPercent; }
            set { zoomPercent = value; ApplyZoom(); }
        }

        // The stand-in has no toolbar; these keep what the code sets.
        public bool ShowBackButton { get; set; } = true;
        public bool ShowDocumentMapButton { get; set; } = true;
        public bool ShowExportButton { get; set; } = true;
        public bool ShowFindControls { get; set; } = true;
        public bool ShowPrintButton { get; set; } = true;

        public event CancelEventHandler ReportRefresh;

        public event RenderingCompleteEventHandler RenderingComplete;

        /// <summary>The stand-in always shows whole pages; switching to print layout shows the report's pages as RefreshReport does.</summary>
        public void SetDisplayMode(DisplayMode mode)
        {
            if (mode == DisplayMode.PrintLayout) RefreshReport();
        }

        /// <summary>Processes the report and shows its pages; a processing error is shown in their place and passed to RenderingComplete.</summary>
        public void RefreshReport()
        {
            if (!refreshing && ReportRefresh != null)
            {
                var cancel = new CancelEventArgs();
                refreshing = true;
                try { ReportRefresh(this, cancel); }
                finally { refreshing = false; }
                if (cancel.Cancel) return;
            }
            Exception error = view.Show(() =>
            {
                if (ProcessingMode == ProcessingMode.Remote)
                    throw new InvalidOperationException("The report server " + ServerReport.ReportServerUrl + " cannot be reached: the stand-in has no report server, so the server report '" + ServerReport.ReportPath + "' cannot be processed.");
                return LocalReport.Process();
            });
            RenderingComplete?.Invoke(this, new RenderingCompleteEventArgs(error));
        }

        private void ApplyZoom()
        {
            switch (zoomMode)
            {
                case ZoomMode.FullPage: view.SetZoom(PlainPageView.Fit.Page, 1f); break;
                case ZoomMode.PageWidth: view.SetZoom(PlainPageView.Fit.Width, 1f); break;
                default: view.SetZoom(PlainPageView.Fit.None, zoomPercent / 100f); break;
            }
        }
    }

    public sealed class ServerReport
    {
        public string ReportPath { get; set; }

        public Uri ReportServerUrl { get; set; }

        public ReportServerCredentials ReportServerCredentials { get; } = new ReportServerCredentials();

        /// <summary>The server report is never processed here (no report server), so its parameters go nowhere.</summary>
        public void SetParameters(IEnumerable<ReportParameter> values)
        {
        }
    }

    public sealed class ReportServerCredentials
    {
        public ICredentials NetworkCredentials { get; set; }
    }
}
