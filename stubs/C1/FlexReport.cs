// Plain stand-in for ComponentOne C1.Win.FlexReport (C1FlexReport), C1.Win.C1Document (C1PrintOptions)
// and C1.Win.C1Document.Export (PdfFilter): the report renderer is not available here. Load reads the
// named report from a definition file, the fields keep what the code sets, and Render, RenderToFilter
// and Print give plain pages listing the fields and the data rows.
using System;
using System.Collections.Generic;
using System.Drawing.Printing;
using System.IO;
using System.Linq;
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
    public class C1FlexReport : PlainReport<DataSource>
    {
        public FieldCollection Fields { get; private set; } = new FieldCollection();

        internal override void ReadFields(XElement report)
        {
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

        internal override string TextOf(string name) => (Fields[name] as TextField)?.Text;

        internal override IEnumerable<KeyValuePair<string, PlainReport<DataSource>>> Lines() =>
            Fields.Where(f => f.Visible).Select(f => new KeyValuePair<string, PlainReport<DataSource>>(
                ReportCore.FieldLine(f.Name, (f as TextField)?.Text, (f as ImageField)?.Picture), (f as SubreportField)?.Subreport));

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
    }

    public sealed class DataSource : ReportSource
    {
        /// <summary>Seconds the RecordSource query may run.</summary>
        public int CommandTimeOut { get; set; }

        internal override int Timeout => CommandTimeOut;
    }

    public sealed class FieldCollection : FieldList<FieldBase>
    {
        internal FieldCollection() : base(f => f.Name)
        {
        }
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
