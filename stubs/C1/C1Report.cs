// Plain stand-in for ComponentOne C1.C1Report (C1Report): the report renderer is not available here.
// Load reads the named report from a definition file, the fields keep what the code sets, and Render,
// RenderToFile and Document give plain pages listing the fields and the data rows.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing.Printing;
using System.IO;
using System.Linq;
using System.Xml;
using System.Xml.Linq;
using PlainReports;

namespace C1.C1Report
{
    public enum FileFormatEnum { PDF, PDFEmbedFonts }

    public class C1Report : PlainReport<DataSource>, ISupportInitialize
    {
        private PlainPrintDocument document;

        public string ReportName
        {
            get { return Title; }
            set { Title = value; }
        }

        public bool UsePrinterResolution { get; set; }

        public Layout Layout { get; } = new Layout();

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

        internal override void ReadFields(XElement report)
        {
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

        internal override string TextOf(string name) => Fields[name]?.Text;

        internal override IEnumerable<KeyValuePair<string, PlainReport<DataSource>>> Lines() =>
            Fields.Where(f => f.Visible).Select(f => new KeyValuePair<string, PlainReport<DataSource>>(
                ReportCore.FieldLine(f.Name, f.Text, f.Picture), f.Subreport));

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

        public void RenderToFile(string fileName, FileFormatEnum format)
        {
            File.WriteAllBytes(fileName, Pages().ToPdf());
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

    public sealed class DataSource : ReportSource
    {
    }

    public sealed class FieldCollection : FieldList<Field>
    {
        internal FieldCollection() : base(f => f.Name)
        {
        }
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
