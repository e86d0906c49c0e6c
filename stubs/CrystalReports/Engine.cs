// Stand-in for Crystal Reports (CrystalDecisions.CrystalReports.Engine): a plain report engine. No
// .rpt layout is read; a report keeps the data set it is given (SetDataSource) and, when printed,
// prints that data as text, table by table, through a PrintDocument. The report definition holds
// whatever sections and report objects the code asks for, since the layout is not there.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Drawing.Printing;
using System.Text;

namespace CrystalDecisions.CrystalReports.Engine
{
    public class ReportDocument : Component
    {
        private readonly ReportDefinition reportDefinition = new ReportDefinition();
        private readonly PrintOptions printOptions = new PrintOptions();
        private object dataSource;

        public ReportDefinition ReportDefinition { get { return reportDefinition; } }
        public PrintOptions PrintOptions { get { return printOptions; } }

        /// <summary>The data the report was given by SetDataSource (null before).</summary>
        public object DataSource { get { return dataSource; } }

        /// <summary>True while the report is open (from creation until Close).</summary>
        public bool IsLoaded { get; private set; } = true;

        public void SetDataSource(DataSet dataSet) { dataSource = dataSet; }
        public void SetDataSource(DataTable dataTable) { dataSource = dataTable; }

        public void Close()
        {
            IsLoaded = false;
        }

        /// <summary>The report's data as text: each table with its rows, one column per line.</summary>
        public string GetText()
        {
            StringBuilder sb = new StringBuilder();
            DataSet ds = dataSource as DataSet;
            IEnumerable<DataTable> tables = ds != null ? (IEnumerable<DataTable>)new List<DataTable>(EnumerateTables(ds))
                : dataSource is DataTable ? new[] { (DataTable)dataSource } : new DataTable[0];
            foreach (DataTable t in tables)
            {
                sb.AppendLine("[" + t.TableName + "]");
                foreach (DataRow r in t.Rows)
                {
                    foreach (DataColumn c in t.Columns)
                        if (!(r[c] is byte[]))
                            sb.AppendLine("  " + c.ColumnName + ": " + Convert.ToString(r[c]));
                    sb.AppendLine();
                }
            }
            return sb.ToString();
        }

        private static IEnumerable<DataTable> EnumerateTables(DataSet ds)
        {
            foreach (DataTable t in ds.Tables) yield return t;
        }

        /// <summary>Prints the report's data as text on the printer of PrintOptions (the default
        /// printer when no name is set). Page numbers 0, 0 print every page.</summary>
        public virtual void PrintToPrinter(int nCopies, bool collated, int startPageN, int endPageN)
        {
            string[] lines = GetText().TrimEnd().Split(new[] { Environment.NewLine }, StringSplitOptions.None);
            int next = 0;
            using (PrintDocument doc = new PrintDocument())
            {
                if (!string.IsNullOrEmpty(printOptions.PrinterName))
                    doc.PrinterSettings.PrinterName = printOptions.PrinterName;
                if (!doc.PrinterSettings.IsValid)
                    throw new InvalidPrinterException(doc.PrinterSettings);
                doc.PrinterSettings.Copies = (short)Math.Max(1, nCopies);
                doc.PrinterSettings.Collate = collated;
                if (startPageN > 0)
                {
                    doc.PrinterSettings.PrintRange = PrintRange.SomePages;
                    doc.PrinterSettings.FromPage = startPageN;
                    doc.PrinterSettings.ToPage = endPageN;
                }
                doc.PrintPage += delegate (object sender, PrintPageEventArgs e)
                {
                    // in points, the margins (hundredths of an inch) converted: Mono's printer places text
                    // in points whatever the page unit, and Windows does so when asked
                    e.Graphics.PageUnit = GraphicsUnit.Point;
                    using (Font font = new Font(FontFamily.GenericMonospace, 9f))
                    {
                        float y = e.MarginBounds.Top * 0.72f, h = font.GetHeight(e.Graphics);
                        while (next < lines.Length && y + h <= e.MarginBounds.Bottom * 0.72f)
                        {
                            e.Graphics.DrawString(lines[next++], font, Brushes.Black, e.MarginBounds.Left * 0.72f, y);
                            y += h;
                        }
                    }
                    e.HasMorePages = next < lines.Length;
                };
                doc.Print();
            }
        }
    }

    /// <summary>A report compiled into the program; its layout would be the resource ResourceName.</summary>
    public class ReportClass : ReportDocument
    {
        public virtual string ResourceName { get; set; }
    }

    public class PrintOptions
    {
        public string PrinterName { get; set; }
    }

    public class ReportDefinition
    {
        private readonly Sections sections = new Sections();

        public Sections Sections { get { return sections; } }
    }

    /// <summary>The sections of the report, by position or by name; one the layout would hold is
    /// made when it is first asked for.</summary>
    public class Sections
    {
        private readonly List<Section> byIndex = new List<Section>();
        private readonly Dictionary<string, Section> byName = new Dictionary<string, Section>(StringComparer.OrdinalIgnoreCase);

        public Section this[int index]
        {
            get
            {
                while (byIndex.Count <= index) byIndex.Add(new Section("Section" + (byIndex.Count + 1)));
                return byIndex[index];
            }
        }

        public Section this[string sectionName]
        {
            get
            {
                Section s;
                if (!byName.TryGetValue(sectionName, out s)) byName[sectionName] = s = new Section(sectionName);
                return s;
            }
        }
    }

    public class Section
    {
        private readonly ReportObjects reportObjects = new ReportObjects();

        internal Section(string name) { Name = name; Height = 1440; }

        public string Name { get; private set; }
        /// <summary>In twips.</summary>
        public int Height { get; set; }
        public ReportObjects ReportObjects { get { return reportObjects; } }
    }

    public class ReportObjects
    {
        private readonly List<ReportObject> objects = new List<ReportObject>();

        public ReportObject this[int index]
        {
            get
            {
                while (objects.Count <= index) objects.Add(new ReportObject());
                return objects[index];
            }
        }
    }

    public class ReportObject
    {
        /// <summary>In twips.</summary>
        public int Left { get; set; }
        public int Width { get; set; }
    }
}
