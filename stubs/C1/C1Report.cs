// Plain stand-in for ComponentOne C1.C1Report (C1Report): the report renderer is not available here.
// Load reads the named report from a definition file, the fields keep what the code sets, and Render,
// RenderToFile and Document give plain pages listing the fields and the data rows.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing.Printing;
using System.IO;
using System.Xml;
using System.Xml.Linq;
using PlainReports;

namespace C1.C1Report
{
    public enum FileFormatEnum { PDF, PDFEmbedFonts }

    public class C1Report : Component, ISupportInitialize
    {
        private PlainPages rendered;
        private PlainPrintDocument document;
        private bool defined;

        public string ReportName { get; set; }

        public bool UsePrinterResolution { get; set; }

        public Layout Layout { get; } = new Layout();

        public DataSource DataSource { get; private set; } = new DataSource();

        public FieldCollection Fields { get; private set; } = new FieldCollection();

        /// <summary>The report's definition as XML (a Report element); setting it loads that definition.</summary>
        public string ReportDefinition
        {
            get
            {
                var text = new StringWriter();
                using (var writer = XmlWriter.Create(text, new XmlWriterSettings { OmitXmlDeclaration = true, Indent = true }))
                    Save(writer);
                return text.ToString();
            }
            set
            {
                if (string.IsNullOrEmpty(value)) Apply(null);
                else Apply(XElement.Parse(value));
            }
        }

        /// <summary>A printable document of the report: the pages of the last Render, or else of the report as it is when printed.</summary>
        public PrintDocument Document => document ?? (document = new PlainPrintDocument(Pages));

        public void Load(string fileName, string reportName)
        {
            Apply(ReportCore.Load(fileName, reportName));
        }

        private void Apply(XElement report)
        {
            rendered = null;
            defined = report != null;
            ReportName = ReportCore.Text(report, "Name") ?? ReportName;
            var source = ReportCore.Child(report, "DataSource");
            DataSource = new DataSource
            {
                ConnectionString = ReportCore.Text(source, "ConnectionString"),
                RecordSource = ReportCore.Text(source, "RecordSource"),
            };
            Fields = new FieldCollection();
            if (report == null) return;
            foreach (var f in ReportCore.Fields(report))
            {
                var field = new Field(ReportCore.Text(f, "Name"))
                {
                    Text = ReportCore.Text(f, "Text"),
                    Picture = ReportCore.Text(f, "Picture"),
                    Visible = !string.Equals(ReportCore.Text(f, "Visible"), "False", StringComparison.OrdinalIgnoreCase),
                };
                var sub = ReportCore.Subreport(f);
                if (sub != null)
                {
                    field.Subreport = new C1Report();
                    field.Subreport.Apply(sub);
                }
                Fields.Add(field);
            }
        }

        /// <summary>Writes the definition (name, data source, fields with their values) as a Report element.</summary>
        public void Save(XmlWriter writer)
        {
            writer.WriteStartElement("Report");
            writer.WriteElementString("Name", ReportName ?? "");
            writer.WriteStartElement("DataSource");
            writer.WriteElementString("ConnectionString", DataSource.ConnectionString ?? "");
            writer.WriteElementString("RecordSource", DataSource.RecordSource ?? "");
            writer.WriteEndElement();
            writer.WriteStartElement("Fields");
            foreach (var f in Fields)
            {
                writer.WriteStartElement("Field");
                writer.WriteElementString("Name", f.Name);
                if (f.Text != null) writer.WriteElementString("Text", f.Text);
                if (f.Picture is string path) writer.WriteElementString("Picture", path);
                if (!f.Visible) writer.WriteElementString("Visible", "False");
                if (f.Subreport != null)
                {
                    writer.WriteStartElement("Subreport");
                    f.Subreport.Save(writer);
                    writer.WriteEndElement();
                }
                writer.WriteEndElement();
            }
            writer.WriteEndElement();
            writer.WriteEndElement();
        }

        /// <summary>Lays out the report's pages, fetching its rows.</summary>
        public void Render()
        {
            rendered = Compose();
        }

        public void RenderToFile(string fileName, FileFormatEnum format)
        {
            File.WriteAllBytes(fileName, Pages().ToPdf());
        }

        internal PlainPages Pages() => rendered ?? Compose();

        internal bool Defined => defined;

        private PlainPages Compose()
        {
            if (!defined)
                throw new InvalidOperationException("No report definition has been loaded into the report '" + ReportName + "'.");
            var pages = new PlainPages("Report " + ReportName);
            AddContent(pages, "");
            return pages;
        }

        private void AddContent(PlainPages pages, string indent)
        {
            foreach (var f in Fields)
            {
                if (!f.Visible) continue;
                pages.Add(ReportCore.FieldLine(f.Name, f.Text, f.Picture), indent);
                if (f.Subreport != null && f.Subreport.defined)
                    f.Subreport.AddContent(pages, indent + "    ");
            }
            pages.Add("Rows:", indent);
            pages.AddRows(DataSource.Rows(), indent + "  ");
        }

        public void BeginInit()
        {
        }

        public void EndInit()
        {
        }
    }

    public sealed class Layout
    {
        /// <summary>Left margin in twips; the plain pages keep their own margins.</summary>
        public double MarginLeft { get; set; }
    }

    public sealed class DataSource
    {
        private object fetched;
        private string connectionString, recordSource;

        public string ConnectionString
        {
            get { return connectionString; }
            set { connectionString = value; fetched = null; }
        }

        public string RecordSource
        {
            get { return recordSource; }
            set { recordSource = value; fetched = null; }
        }

        private object recordset;

        /// <summary>The rows the code set (a DataTable or DataRow), or else those last fetched from RecordSource.</summary>
        public object Recordset
        {
            get { return recordset ?? fetched; }
            set { recordset = value; }
        }

        internal object Rows() => recordset ?? (fetched = ReportCore.Rows(null, connectionString, recordSource, 0));
    }

    public sealed class FieldCollection : IEnumerable<Field>
    {
        private readonly List<Field> fields = new List<Field>();

        /// <summary>The field of that name, or null.</summary>
        public Field this[string name] => fields.Find(f => string.Equals(f.Name, name, StringComparison.OrdinalIgnoreCase));

        internal void Add(Field field) => fields.Add(field);

        public IEnumerator<Field> GetEnumerator() => fields.GetEnumerator();

        System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator() => fields.GetEnumerator();
    }

    public sealed class Field
    {
        internal Field(string name)
        {
            Name = name;
        }

        public string Name { get; }

        public string Text { get; set; }

        /// <summary>A picture file path or Image.</summary>
        public object Picture { get; set; }

        public bool Visible { get; set; } = true;

        public C1Report Subreport { get; set; }
    }
}
