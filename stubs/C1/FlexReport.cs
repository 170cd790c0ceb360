// Plain stand-in for ComponentOne C1.Win.FlexReport (C1FlexReport), C1.Win.C1Document (C1PrintOptions)
// and C1.Win.C1Document.Export (PdfFilter): the report renderer is not available here. Load reads the
// named report from a definition file, the fields keep what the code sets, and Render, RenderToFilter
// and Print give plain pages listing the fields and the data rows.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing.Printing;
using System.IO;
using System.Xml.Linq;
using C1.Win.C1Document;
using C1.Win.C1Document.Export;
using PlainReports;

namespace C1.Win.C1Document
{
    public class C1PrintOptions
    {
        public PrinterSettings PrinterSettings { get; set; }

        public PageSettings PageSettings { get; set; }
    }
}

namespace C1.Win.C1Document.Export
{
    public class PdfFilter
    {
        public string FileName { get; set; }

        /// <summary>The stand-in shows no options dialog either way.</summary>
        public bool ShowOptions { get; set; } = true;
    }
}

namespace C1.Win.FlexReport
{
    public class C1FlexReport : Component
    {
        private PlainPages rendered;
        private bool defined;
        private string reportName;

        public DataSource DataSource { get; private set; } = new DataSource();

        public FieldCollection Fields { get; private set; } = new FieldCollection();

        public void Load(string fileName, string reportName)
        {
            Apply(ReportCore.Load(fileName, reportName));
        }

        private void Apply(XElement report)
        {
            rendered = null;
            defined = true;
            reportName = ReportCore.Text(report, "Name");
            var source = ReportCore.Child(report, "DataSource");
            DataSource = new DataSource
            {
                ConnectionString = ReportCore.Text(source, "ConnectionString"),
                RecordSource = ReportCore.Text(source, "RecordSource"),
            };
            Fields = new FieldCollection();
            foreach (var f in ReportCore.Fields(report))
            {
                string name = ReportCore.Text(f, "Name"), kind = f.Name.LocalName;
                var sub = ReportCore.Subreport(f);
                FieldBase field;
                if (kind == "SubreportField" || (kind != "TextField" && kind != "ImageField" && sub != null))
                {
                    var subreport = new C1FlexReport();
                    if (sub != null) subreport.Apply(sub);
                    field = new SubreportField(name) { Subreport = subreport };
                }
                else if (kind == "ImageField" || (kind != "TextField" && ReportCore.Child(f, "Picture") != null))
                    field = new ImageField(name) { Picture = ReportCore.Text(f, "Picture") };
                else
                    field = new Field(name) { Text = ReportCore.Text(f, "Text") };
                field.Visible = !string.Equals(ReportCore.Text(f, "Visible"), "False", StringComparison.OrdinalIgnoreCase);
                Fields.Add(field);
            }
        }

        /// <summary>Lays out the report's pages, fetching its rows.</summary>
        public void Render()
        {
            rendered = Compose();
        }

        public void RenderToFilter(PdfFilter filter)
        {
            File.WriteAllBytes(filter.FileName, Pages().ToPdf());
        }

        public void Print(C1PrintOptions options)
        {
            using (var document = Document())
            {
                if (options?.PrinterSettings != null) document.PrinterSettings = options.PrinterSettings;
                if (options?.PageSettings != null) document.DefaultPageSettings = options.PageSettings;
                document.Print();
            }
        }

        internal PrintDocument Document() => new PlainPrintDocument(Pages);

        internal PlainPages Pages() => rendered ?? Compose();

        private PlainPages Compose()
        {
            if (!defined)
                throw new InvalidOperationException("No report definition has been loaded into the report.");
            var pages = new PlainPages("Report " + reportName);
            AddContent(pages, "");
            return pages;
        }

        private void AddContent(PlainPages pages, string indent)
        {
            foreach (var f in Fields)
            {
                if (!f.Visible) continue;
                pages.Add(ReportCore.FieldLine(f.Name, (f as TextField)?.Text, (f as ImageField)?.Picture), indent);
                if (f is SubreportField s && s.Subreport != null && s.Subreport.defined)
                    s.Subreport.AddContent(pages, indent + "    ");
            }
            pages.Add("Rows:", indent);
            pages.AddRows(DataSource.Rows(), indent + "  ");
        }
    }

    public sealed class DataSource
    {
        private object fetched, recordset;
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

        /// <summary>Seconds the RecordSource query may run.</summary>
        public int CommandTimeOut { get; set; }

        /// <summary>The rows the code set (a DataTable), or else those last fetched from RecordSource.</summary>
        public object Recordset
        {
            get { return recordset ?? fetched; }
            set { recordset = value; }
        }

        internal object Rows() => recordset ?? (fetched = ReportCore.Rows(null, connectionString, recordSource, CommandTimeOut));
    }

    public sealed class FieldCollection : IEnumerable<FieldBase>
    {
        private readonly List<FieldBase> fields = new List<FieldBase>();

        /// <summary>The field of that name, or null.</summary>
        public FieldBase this[string name] => fields.Find(f => string.Equals(f.Name, name, StringComparison.OrdinalIgnoreCase));

        internal void Add(FieldBase field) => fields.Add(field);

        public IEnumerator<FieldBase> GetEnumerator() => fields.GetEnumerator();

        System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator() => fields.GetEnumerator();
    }

    public abstract class FieldBase
    {
        internal FieldBase(string name)
        {
            Name = name;
        }

        public string Name { get; }

        /// <summary>From the definition; a hidden field is left out of the pages.</summary>
        internal bool Visible { get; set; } = true;
    }

    public class TextField : FieldBase
    {
        internal TextField(string name) : base(name)
        {
        }

        public string Text { get; set; }
    }

    /// <summary>A text field; the definition's text fields are made as Field, so they cast to Field and to TextField.</summary>
    public class Field : TextField
    {
        internal Field(string name) : base(name)
        {
        }
    }

    public class ImageField : FieldBase
    {
        internal ImageField(string name) : base(name)
        {
        }

        /// <summary>A picture file path or Image.</summary>
        public object Picture { get; set; }
    }

    public class SubreportField : FieldBase
    {
        internal SubreportField(string name) : base(name)
        {
        }

        public C1FlexReport Subreport { get; set; }
    }
}
