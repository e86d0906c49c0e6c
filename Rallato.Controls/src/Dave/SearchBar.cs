using System;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace Rallato.Controls.Dave
{
    /// <summary>
    /// A search box bound to an <see cref="ObjectListView"/>: the list shows only the rows in which
    /// some column's text contains what is typed. While empty it shows its cue text in grey.
    /// </summary>
    public class SearchBar : TextBox
    {
        private ObjectListView _boundControl;
        private string _cueText = "Search";

        public event EventHandler CueTextChanged;

        [DefaultValue(null)]
        public ObjectListView BoundControl
        {
            get { return _boundControl; }
            set { _boundControl = value; }
        }

        [DefaultValue("Search")]
        public string CueText
        {
            get { return _cueText; }
            set
            {
                _cueText = value;
                Invalidate();
            }
        }

        protected override void OnTextChanged(EventArgs e)
        {
            base.OnTextChanged(e);
            ApplyFilter();
            CueTextChanged?.Invoke(this, e);
        }

        /// <summary>Filters the bound list by the text typed (case-insensitive, any shown column).</summary>
        public void ApplyFilter()
        {
            if (_boundControl == null)
                return;
            string text = Text.Trim();
            if (text.Length == 0)
            {
                _boundControl.ModelFilter = null;
                return;
            }
            _boundControl.ModelFilter = delegate (object row)
            {
                return _boundControl.Columns.OfType<OLVColumn>().Any(c =>
                    c.GetStringValue(row).IndexOf(text, StringComparison.CurrentCultureIgnoreCase) >= 0);
            };
        }

        protected override void WndProc(ref Message m)
        {
            base.WndProc(ref m);
            const int WM_PAINT = 0x000F;
            if (m.Msg == WM_PAINT && Text.Length == 0 && !Focused && !string.IsNullOrEmpty(_cueText))
            {
                using (Graphics g = CreateGraphics())
                    TextRenderer.DrawText(g, _cueText, Font, ClientRectangle, SystemColors.GrayText, BackColor,
                        TextFormatFlags.Left | TextFormatFlags.VerticalCenter);
            }
        }
    }
}
