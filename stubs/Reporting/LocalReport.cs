// Plain stand-in for Microsoft.Reporting.WinForms (Microsoft ReportViewer): the report renderer is not
// available here. LocalReport loads the report definition the code names and renders its text boxes and
// tables, filled from the parameters and the data sources, as plain PDF or page images.
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Text;
using System.Xml;
using System.Xml.Linq;
using PlainReports;

namespace Microsoft.Reporting.WinForms
{
    /// <summary>
    /// Renders a report definition as plain paged text, unlike ReportViewer, which lays out the
    /// definition's report items. Process loads the definition from ReportPath or from the embedded
    /// resource. RdlcLayout then fills the text from the parameters and DataSources, and both
    /// Render overloads turn the resulting PlainPages into PDF bytes or into one image stream per
    /// page.
    /// </summary>
    public delegate Stream CreateStreamCallback(string name, string extension, Encoding encoding, string mimeType, bool willSeek);

    public sealed class LocalReport
    {
        private readonly Dictionary<string, ReportParameter> parameters = new Dictionary<string, ReportParameter>();
        private string embeddedResource;
        private Assembly resourceAssembly;

        public string ReportPath { get; set; }

        /// <summary>Name of a manifest resource of the assembly that sets it (or of the entry assembly).</summary>
        public string ReportEmbeddedResource
        {
            get { return embeddedResource; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                embeddedResource = value;
                resourceAssembly = Assembly.GetCallingAssembly();
            }
        }

        /// <summary>
        /// Neither flag is read anywhere in this stub, while ReportViewer blocks external images
        /// and hyperlinks unless they are enabled.
        /// </summary>
        public bool EnableExternalImages { get; set; }

        public bool EnableHyperlinks { get; set; }

        public ReportDataSourceCollection DataSources { get; } = new ReportDataSourceCollection();

        /// <summary>
        /// ReportViewer throws when a name is not a parameter of the report; this stub keeps any
        /// name, and a later value replaces an earlier one.
        /// </summary>
        public void SetParameters(IEnumerable<ReportParameter> values)
        {
            foreach (var p in values)
                parameters[p.Name] = p;
        }

        /// <summary>
        /// deviceInfo is ignored here, so page size and margins stay fixed, whereas ReportViewer
        /// applies them; formats other than PDF, such as Excel or Word, throw here though
        /// ReportViewer renders them.
        /// </summary>
        public byte[] Render(string format, string deviceInfo, out string mimeType, out string encoding,
            out string fileNameExtension, out string[] streams, out Warning[] warnings)
        {
            if (!string.Equals(format, "PDF", StringComparison.OrdinalIgnoreCase))
                throw new NotSupportedException("The stand-in renders the format 'PDF' only, not '" + format + "'.");
            var bytes = Process().ToPdf();
            mimeType = "application/pdf";
            encoding = null;
            fileNameExtension = "pdf";
            streams = new string[0];
            warnings = new Warning[0];
            return bytes;
        }

        /// <summary>Renders "Image" pages, one stream per page from createStream, in the deviceInfo's OutputFormat (EMF, PNG, BMP; TIFF if none).</summary>
        public void Render(string format, string deviceInfo, CreateStreamCallback createStream, out Warning[] warnings)
        {
            if (!string.Equals(format, "Image", StringComparison.OrdinalIgnoreCase))
                throw new NotSupportedException("The stand-in renders page streams for the format 'Image' only, not '" + format + "'.");
            string output = "TIFF";
            if (!string.IsNullOrEmpty(deviceInfo))
                output = XElement.Parse(deviceInfo).Element("OutputFormat")?.Value.Trim().ToUpperInvariant() ?? output;
            var pages = Process();
            for (int i = 0; i < pages.PageCount; i++)
            {
                string name = ReportName() + "_" + (i + 1);
                if (output == "EMF")
                {
                    var bytes = pages.ToEmf(i);
                    createStream(name, "emf", null, "image/x-emf", false).Write(bytes, 0, bytes.Length);
                    continue;
                }
                System.Drawing.Imaging.ImageFormat imageFormat;
                string ext, mime;
                switch (output)
                {
                    case "PNG": imageFormat = System.Drawing.Imaging.ImageFormat.Png; ext = "png"; mime = "image/png"; break;
                    case "BMP": imageFormat = System.Drawing.Imaging.ImageFormat.Bmp; ext = "bmp"; mime = "image/bmp"; break;
                    case "TIFF": imageFormat = System.Drawing.Imaging.ImageFormat.Tiff; ext = "tif"; mime = "image/tiff"; break;
                    default: throw new NotSupportedException("The stand-in writes no '" + output + "' page images.");
                }
                const float dpi = 100f;
                using (var bitmap = new System.Drawing.Bitmap((int)(PlainPages.PageWidth / 72f * dpi), (int)(PlainPages.PageHeight / 72f * dpi)))
                {
                    using (var g = System.Drawing.Graphics.FromImage(bitmap))
                    {
                        g.Clear(System.Drawing.Color.White);
                        pages.DrawPage(g, i, dpi / 72f, System.Drawing.PointF.Empty);
                    }
                    bitmap.Save(createStream(name, ext, null, mime, false), imageFormat);
                }
            }
            warnings = new Warning[0];
        }

        private string ReportName()
        {
            string name = !string.IsNullOrEmpty(ReportPath) ? Path.GetFileName(ReportPath) : embeddedResource ?? "";
            if (name.EndsWith(".rdlc", StringComparison.OrdinalIgnoreCase) || name.EndsWith(".rdl", StringComparison.OrdinalIgnoreCase))
                name = name.Substring(0, name.LastIndexOf('.'));
            return name.Substring(name.LastIndexOf('.') + 1);
        }

        /// <summary>Loads the report definition (refusing a missing or unreadable one) and lays out its pages.</summary>
        internal PlainPages Process()
        {
            Stream definition = null;
            string label;
            if (!string.IsNullOrEmpty(ReportPath))
            {
                label = ReportPath;
                if (File.Exists(ReportPath)) definition = File.OpenRead(ReportPath);
            }
            else if (!string.IsNullOrEmpty(embeddedResource))
            {
                label = embeddedResource;
                definition = resourceAssembly?.GetManifestResourceStream(embeddedResource)
                    ?? Assembly.GetEntryAssembly()?.GetManifestResourceStream(embeddedResource);
            }
            else
                throw new LocalProcessingException("The report definition for the report has not been specified (neither ReportPath nor ReportEmbeddedResource is set).");
            if (definition == null)
                throw new LocalProcessingException("The report definition '" + label + "' could not be found.");
            XDocument document;
            using (definition)
            {
                try
                {
                    document = XDocument.Load(definition);
                }
                catch (XmlException e)
                {
                    throw new LocalProcessingException("The report definition '" + label + "' is not valid: " + e.Message, e);
                }
            }

            var pages = new PlainPages("Report " + ReportName());
            try
            {
                new RdlcLayout(document.Root, parameters, DataSources).Lay(pages);
            }
            catch (FormatException e)
            {
                throw new LocalProcessingException("The report definition '" + label + "' is not valid: " + e.Message, e);
            }
            return pages;
        }
    }

    public sealed class ReportDataSourceCollection : Collection<ReportDataSource>
    {
    }

    public sealed class ReportDataSource
    {
        public ReportDataSource()
        {
        }

        public ReportDataSource(string name)
        {
            Name = name;
        }

        public ReportDataSource(string name, object dataSourceValue)
        {
            Name = name;
            Value = dataSourceValue;
        }

        public string Name { get; set; }

        /// <summary>A DataTable, BindingSource or other list of rows.</summary>
        public object Value { get; set; }
    }

    public sealed class ReportParameter
    {
        public ReportParameter(string name, string value)
        {
            Name = name;
            Values.Add(value);
        }

        /// <summary>
        /// visible is dropped here; ReportViewer keeps it as the parameter's Visible property.
        /// </summary>
        public ReportParameter(string name, string value, bool visible)
            : this(name, value)
        {
        }

        public string Name { get; set; }

        public System.Collections.Specialized.StringCollection Values { get; } = new System.Collections.Specialized.StringCollection();
    }

    public sealed class Warning
    {
    }

    /// <summary>Thrown when a local report cannot be processed, e.g. when its definition is missing.</summary>
    public sealed class LocalProcessingException : Exception
    {
        public LocalProcessingException(string message, Exception inner = null)
            : base("An error occurred during local report processing. " + message, inner)
        {
        }
    }
}
