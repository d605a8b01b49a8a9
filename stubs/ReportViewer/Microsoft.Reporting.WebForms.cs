// STAND-IN: a plain replacement for the report viewer's Microsoft.Reporting.WebForms types, which no
// package registry here serves. It holds only the members that clsJalmetoGlobal uses. It renders no
// report layout: LocalReport.Render("PDF", ...) writes a one-page PDF whose lines are the report path,
// the parameters and the rows of the bound tables, as plain text.
using System;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using System.IO;
using System.Text;

namespace Microsoft.Reporting.WebForms
{
    public class ReportViewer
    {
        private readonly LocalReport localReport = new LocalReport();

        public LocalReport LocalReport
        {
            get { return localReport; }
        }
    }

    public class ReportParameter
    {
        public ReportParameter(string name, string value)
        {
            Name = name;
            Values = new List<string> { value };
        }

        public string Name { get; set; }
        public List<string> Values { get; private set; }
    }

    public class ReportDataSource
    {
        public string Name { get; set; }
        public object Value { get; set; }
    }

    public class Warning
    {
    }

    public class LocalReport
    {
        private readonly List<ReportParameter> parameters = new List<ReportParameter>();
        private readonly List<ReportDataSource> dataSources = new List<ReportDataSource>();

        public string ReportPath { get; set; }

        public IList<ReportDataSource> DataSources
        {
            get { return dataSources; }
        }

        /// <summary>
        /// Has an empty body here, whereas the report viewer's Refresh makes the report be
        /// processed again.
        /// </summary>
        public void Refresh()
        {
        }

        public void SetParameters(IEnumerable<ReportParameter> parameters)
        {
            if (parameters != null)
            {
                // Parameters are appended here, so a name set twice renders two lines; the report
                // viewer sets values by name and throws for a name that the report does not
                // define.
                this.parameters.AddRange(parameters);
            }
        }

        public byte[] Render(string format, string deviceInfo, out string mimeType, out string encoding, out string fileNameExtension, out string[] streams, out Warning[] warnings)
        {
            // Every format but PDF throws here, whereas the report viewer also renders Excel, Word
            // and image formats.
            if (!string.Equals(format, "PDF", StringComparison.OrdinalIgnoreCase))
            {
                throw new NotSupportedException("Only PDF is rendered: " + format);
            }
            mimeType = "application/pdf";
            encoding = null;
            fileNameExtension = "pdf";
            streams = new string[0];
            warnings = new Warning[0];

            List<string> lines = new List<string>();
            // ReportPath is only printed and never read, so a missing report file still renders
            // here, while the report viewer throws.
            lines.Add("Report: " + ReportPath);
            foreach (ReportParameter p in parameters)
            {
                lines.Add(p.Name + " = " + string.Join(", ", p.Values));
            }
            foreach (ReportDataSource source in dataSources)
            {
                lines.Add("Data: " + source.Name);
                DataTable table = source.Value as DataTable;
                if (table == null)
                {
                    continue;
                }
                List<string> cells = new List<string>();
                foreach (DataColumn column in table.Columns)
                {
                    cells.Add(column.ColumnName);
                }
                lines.Add(string.Join(" | ", cells));
                foreach (DataRow row in table.Rows)
                {
                    cells.Clear();
                    foreach (object item in row.ItemArray)
                    {
                        cells.Add(Convert.ToString(item, CultureInfo.InvariantCulture));
                    }
                    lines.Add(string.Join(" | ", cells));
                }
            }
            return WritePdf(lines);
        }

        /// <summary>
        /// One A4 landscape page in Helvetica, one line of text each 14 points; lines past the page's
        /// end are left out.
        /// </summary>
        private static byte[] WritePdf(List<string> lines)
        {
            StringBuilder content = new StringBuilder("BT /F1 10 Tf 36 560 Td 14 TL\n");
            for (int i = 0; i < lines.Count && i < 38; i++)
            {
                string text = lines[i].Replace("\\", "\\\\").Replace("(", "\\(").Replace(")", "\\)");
                content.Append("(").Append(text).Append(") '\n");
            }
            content.Append("ET\n");
            byte[] contentBytes = Encoding.GetEncoding("ISO-8859-1").GetBytes(content.ToString());

            string[] objects =
            {
                "<< /Type /Catalog /Pages 2 0 R >>",
                "<< /Type /Pages /Kids [3 0 R] /Count 1 >>",
                "<< /Type /Page /Parent 2 0 R /MediaBox [0 0 842 595] /Resources << /Font << /F1 4 0 R >> >> /Contents 5 0 R >>",
                "<< /Type /Font /Subtype /Type1 /BaseFont /Helvetica >>",
            };
            MemoryStream pdf = new MemoryStream();
            List<long> offsets = new List<long>();
            Write(pdf, "%PDF-1.4\n");
            for (int i = 0; i < objects.Length; i++)
            {
                offsets.Add(pdf.Position);
                Write(pdf, (i + 1) + " 0 obj\n" + objects[i] + "\nendobj\n");
            }
            offsets.Add(pdf.Position);
            Write(pdf, "5 0 obj\n<< /Length " + contentBytes.Length + " >>\nstream\n");
            pdf.Write(contentBytes, 0, contentBytes.Length);
            Write(pdf, "endstream\nendobj\n");
            long xref = pdf.Position;
            StringBuilder table = new StringBuilder("xref\n0 6\n0000000000 65535 f \n");
            foreach (long offset in offsets)
            {
                table.Append(offset.ToString("D10")).Append(" 00000 n \n");
            }
            table.Append("trailer\n<< /Size 6 /Root 1 0 R >>\nstartxref\n").Append(xref).Append("\n%%EOF\n");
            Write(pdf, table.ToString());
            return pdf.ToArray();
        }

        private static void Write(Stream stream, string text)
        {
            byte[] bytes = Encoding.ASCII.GetBytes(text);
            stream.Write(bytes, 0, bytes.Length);
        }
    }
}
