/*
 * Owner-draws combo box items that implement IStaffComboBoxItemInfo as two texts on one row: the
 * display string on the left and the status string in a right-hand column. The column width is the
 * widest EProviderType status text, measured once with the combo's font and cached. Attach
 * switches the combo to fixed owner drawing and subscribes the draw handler; the virtual getters
 * let a subclass change font, format, brush and column width.
 */
using Rallato.Common.Progress;
using Rallato.PORep;
using Rallato.Common.Helpers;
using System;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace Rallato.Shared.Forms.SearchableComboBoxHelpers
{
    /// <summary>
    /// Helper class used to paint ProviderDisplayString and ProviderStatusString as a single item.
    /// </summary>
    public class StaffComboBoxItemPainter
    {
        private ComboBox _comboBox;
        /// <summary>
        /// -1 marks the width as not yet measured; once set it is reused for the life of the
        /// painter, so a later font change does not remeasure it.
        /// </summary>
        private int _maxProviderStatusTextWidth;

        private StaffComboBoxItemPainter()
        {
            _maxProviderStatusTextWidth = -1;
        }

        /// <summary>
        /// Attaches to given <see cref="ComboBox"/> control.
        /// </summary>
        /// <param name="comboBox">A combo box to attach to.</param>
        /// <returns>A new instance of <see cref="StaffComboBoxItemPainter"/> object.</returns>
        public static StaffComboBoxItemPainter Attach(ComboBox comboBox)
        {
            var p = new StaffComboBoxItemPainter
            {
                _comboBox = comboBox ?? throw new ArgumentNullException(nameof(comboBox))
            };
            // Without an owner-draw mode the DrawItem event is not raised; the fixed mode gives
            // every item the same height.
            p._comboBox.DrawMode = DrawMode.OwnerDrawFixed;
            p._comboBox.DrawItem += p.OnComboBoxDrawItem;

            return p;
        }

        /// <summary>
        /// Get font used in the combo box for drawing item's text.
        /// </summary>
        /// <returns></returns>
        protected virtual Font GetItemFont()
        {
            return _comboBox.Font;
        }

        /// <summary>
        /// Get string format object used in the combo box.
        /// </summary>
        /// <returns></returns>
        protected virtual StringFormat GetItemStringFormat()
        {
            // A new format is built per call; NoWrap and ellipsis trimming keep each text on one
            // line inside its rectangle.
            return new StringFormat
            {
                Trimming = StringTrimming.EllipsisCharacter,
                LineAlignment = StringAlignment.Center,
                FormatFlags = StringFormatFlags.NoWrap
            };
        }

        /// <summary>
        /// Get brush used for drawing item's text.
        /// </summary>
        /// <param name="itemState"></param>
        /// <returns></returns>
        protected virtual Brush GetItemTextBrush(DrawItemState itemState)
        {
            Brush brush = SystemBrushes.ControlText;

            if (itemState.HasFlag(DrawItemState.Selected))
            {
                brush = SystemBrushes.HighlightText;
            }

            return brush;
        }

        /// <summary>
        /// Get width of the item's text for ProviderStatusString.
        /// </summary>
        /// <returns></returns>
        protected virtual int GetMaxProviderStatusTextWidth()
        {
            if (_maxProviderStatusTextWidth < 0)
            {
                _maxProviderStatusTextWidth = CalculateMaxProviderStatusTextWidth();
            }

            return _maxProviderStatusTextWidth;
        }

        private void OnComboBoxDrawItem(object sender, DrawItemEventArgs e)
        {
            // Index is -1 when there is no item to draw, such as an empty edit portion.
            if (e.Index < 0 || _comboBox.Items.Count <= 0)
            {
                return;
            }

            // Items that do not implement the interface get nothing drawn, not even a background.
            if (!(_comboBox.Items[e.Index] is IStaffComboBoxItemInfo itemInfo))
            {
                return;
            }

            e.DrawBackground();

            Rectangle r = e.Bounds;
            if (e.State.HasFlag(DrawItemState.Selected))
            {
                e.Graphics.FillRectangle(SystemBrushes.Highlight, r);
            }

            // For example, with a 200-pixel row and a 59-pixel status width, textWidth is 143: the
            // display text gets x to x+143 and the status text starts at x+143.
            int textWidth = r.Width - GetMaxProviderStatusTextWidth() + 2;
            RectangleF r1 = new RectangleF(r.Location, new Size(textWidth, r.Height));
            RectangleF r2 = new RectangleF(r.X + textWidth, r.Y, textWidth, r.Height);

            string text1 = itemInfo.GetProviderDisplayString();
            string text2 = itemInfo.GetProviderStatusString();

            e.Graphics.DrawString(text1, GetItemFont(), GetItemTextBrush(e.State), r1, GetItemStringFormat());
            e.Graphics.DrawString(text2, GetItemFont(), GetItemTextBrush(e.State), r2, GetItemStringFormat());

            e.DrawFocusRectangle();
        }

        private int CalculateMaxProviderStatusTextWidth()
        {
            int maxWidth = 0;

            // The Graphics is disposed at the end of the using block; each EProviderType value's
            // StringValue text is measured with the combo's font.
            using (var g = _comboBox.CreateGraphics())
            {
                foreach (EProviderType status in Enum.GetValues(typeof(EProviderType)).OfType<EProviderType>())
                {
                    string s = status.StringValue();
                    var size = g.MeasureString(s, _comboBox.Font);
                    if (maxWidth < size.Width)
                    {
                        maxWidth = (int)size.Width;
                    }
                }
            }

            // Widths are truncated to int and 5 pixels of padding are added; a widest text of 53.6
            // pixels gives 58.
            return maxWidth + 5;
        }

    }


}
