// Stand-in for the Shockwave Flash ActiveX control (AxShockwaveFlashObjects) and the Flash report
// viewer built on it (FlashViewer.FlashViewControl). No Flash player exists here: the controls
// show a placeholder; the report viewer keeps the movie and the XML data it is given and shows them.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.Xml;
using System.Xml.Linq;
using ActiveXStandIns;
using Rallato.Common.ReportViewControl;

namespace AxShockwaveFlashObjects
{
    public class AxShockwaveFlash : AxHostControl
    {
        public AxShockwaveFlash() : base("Flash movie (no Flash player here)") { }

        public bool Playing { get; private set; }

        public void Play() { Playing = true; }
    }
}

namespace Rallato.Common.ReportViewControl
{
    /// <summary>The control a previewable document shows (the Flash report viewer implements it).</summary>
    public interface IRptViewControl : IDisposable
    {
    }
}

namespace FlashViewer
{
    /// <summary>The Flash report viewer: it keeps the movie and the report data handed to it and
    /// shows them as text, a line per field (its Text, which the print puts on paper), since there
    /// is no Flash player to run the movie.</summary>
    public class FlashViewControl : UserControl, IRptViewControl
    {
        private readonly TextBox text = new TextBox();
        private readonly List<string> data = new List<string>();

        public FlashViewControl() : this(false) { }

        public FlashViewControl(bool useNewFlashRoutines)
        {
            text.Multiline = true;
            text.ReadOnly = true;
            text.ScrollBars = ScrollBars.Both;
            text.Dock = DockStyle.Fill;
            Controls.Add(text);
        }

        /// <summary>The movie loaded last (LoadMovie), with its layer.</summary>
        public string MoviePath { get; private set; }
        public int MovieLayer { get; private set; }

        /// <summary>The XML report data added, in order.</summary>
        public IList<string> Data { get { return data.AsReadOnly(); } }

        public bool ReadOnly { get; private set; }
        public bool NavigationDisabled { get; private set; }
        public bool ReportProcessed { get; private set; }

        public void AddOnFlashCall() { }

        public void LoadMovie(int layer, string url)
        {
            MovieLayer = layer;
            MoviePath = url;
            ShowText();
        }

        public void AddData(string xmlText)
        {
            data.Add(xmlText);
            ShowText();
        }

        public void ProcessReport() { ReportProcessed = true; }
        public void ProcessNumberOfPages() { }
        public void SetReadOnly() { ReadOnly = true; }
        public void DisableNavigation() { NavigationDisabled = true; }

        private void ShowText()
        {
            Text = text.Text = "Movie: " + MoviePath + Environment.NewLine + string.Join(Environment.NewLine, data.Select(Fields));
        }

        /// <summary>The report data as the movie would lay it out, a line per field: each element
        /// that holds a value, with its name; data that is not XML as it is.</summary>
        private static string Fields(string xml)
        {
            try
            {
                return string.Join(Environment.NewLine, XDocument.Parse(xml).Descendants().Where(e => !e.HasElements)
                    .Select(e => e.Name.LocalName + ": " + e.Value));
            }
            catch (XmlException)
            {
                return xml;
            }
        }
    }
}
