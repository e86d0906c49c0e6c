// Stand-in for Crystal Reports (CrystalDecisions.Windows.Forms): the report viewer. It shows the
// data the report was given, table by table, as text, and prints it through the report.
using System.Drawing;
using System.Windows.Forms;
using CrystalDecisions.CrystalReports.Engine;

namespace CrystalDecisions.Windows.Forms
{
    public class CrystalReportViewer : UserControl
    {
        private readonly TextBox text = new TextBox();
        private object reportSource;

        public CrystalReportViewer()
        {
            text.Multiline = true;
            text.ReadOnly = true;
            text.ScrollBars = ScrollBars.Both;
            text.WordWrap = false;
            text.Font = new Font(FontFamily.GenericMonospace, 9f);
            text.Dock = DockStyle.Fill;
            Controls.Add(text);
        }

        public object ReportSource
        {
            get { return reportSource; }
            set { reportSource = value; RefreshReport(); }
        }

        /// <summary>The text the viewer shows.</summary>
        public string ViewerText { get { return text.Text; } }

        public void RefreshReport()
        {
            ReportDocument report = reportSource as ReportDocument;
            text.Text = report != null ? report.GetText() : string.Empty;
        }

        public void PrintReport()
        {
            ReportDocument report = reportSource as ReportDocument;
            if (report != null) report.PrintToPrinter(1, false, 0, 0);
        }
    }
}
