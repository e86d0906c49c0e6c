/*
 * Draws a button whose face shows an optional image, then up to three text lines: a bold header, a
 * sub-header and a caption in the control's own font. OnPaint draws the frame or background, calls
 * DrawImage to scale and place the image, and moves the text's left edge past it. It then calls
 * DrawText, which uses the three Calculate helpers to stack the lines around the vertical middle.
 * Text always reads empty, so the base painting never draws a label. The keyboard mnemonic is
 * taken from Header instead.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using System.ComponentModel;

namespace Rallato.Controls
{
    public class SelectionButton : Button
    {
        #region constants
        private const TextFormatFlags _defaultFlags = TextFormatFlags.NoPadding | TextFormatFlags.EndEllipsis;
        #endregion constants

        #region constructor

        public SelectionButton()
        {
            // Header fonts take the control's font name at construction, so a later Font change
            // does not update them. The header is 11 point bold and the sub-header 9 point
            // regular. Both colours start as SteelBlue.
            HeaderTextFont = new Font(this.Font.Name, 11, FontStyle.Bold);
            HeaderSubTextFont = new Font(this.Font.Name, 9, FontStyle.Regular);
            HeaderColor = Color.FromKnownColor(KnownColor.SteelBlue);
            SubHeaderColor = Color.FromKnownColor(KnownColor.SteelBlue);
        }

        #endregion constructor

        #region properties

        [Browsable(true)]
        [EditorBrowsable(EditorBrowsableState.Always)]
        [DefaultValue("")]
        [Description("header text.")]
        [Category("Text")]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        public string Header { get; set; }

        [Browsable(true)]
        [EditorBrowsable(EditorBrowsableState.Always)]
        [DefaultValue("")]
        [Description("Sub-header text.")]
        [Category("Text")]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        public string SubHeader { get; set; }

        [Browsable(true)]
        [EditorBrowsable(EditorBrowsableState.Always)]
        [DefaultValue("")]
        [Description("main caption text")]
        [Category("Text")]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        public string Caption { get; set; }

        [Browsable(true)]
        [EditorBrowsable(EditorBrowsableState.Always)]
        [Category("Text")]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        public Font HeaderTextFont { get; set; }

        [Browsable(true)]
        [EditorBrowsable(EditorBrowsableState.Always)]
        [Category("Text")]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        public Font HeaderSubTextFont { get; set; }

        public Color HeaderColor { get; set; }

        public Color SubHeaderColor { get; set; }

        [Browsable(false)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public override string Text
        {
            get
            {
                return string.Empty;
            }
        }

        [Browsable(false)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public override ContentAlignment TextAlign
        {
            get
            {
                return base.TextAlign;
            }
            set
            {
                base.TextAlign = value;
            }
        }

        public Image Image { get; set; }

        /// <summary>
        /// Both placeholder sizes are half the button height, giving a square. For example, Height
        /// 64 gives 32 by 32.
        /// </summary>
        public int MaxIconPlaceholderWidth
        {
            get { return this.Height / 2; }
        }

        public int MaxIconPlaceholderHeight
        {
            get { return this.Height / 2; }
        }
        
        #endregion properties

        #region protected methods

        /// <summary>
        /// The base result is not used. True and a click come only when charCode matches the
        /// '&amp;'-marked character in Header.
        /// </summary>
        protected override bool ProcessMnemonic(char charCode)
        {
            base.ProcessMnemonic(charCode);
            if (IsMnemonic(charCode, this.Header))
            {
                PerformClick();
                return true;
            }
            return false;
        }

        protected override void OnPaint(PaintEventArgs pevent)
        {
            // The full button face is drawn only when focused, the form's accept button or under
            // the mouse; otherwise just the background, giving a flat look. FindForm may return
            // null when the button is not hosted on a form.
            Form parentForm = FindForm();
            // Cursor.Position is in screen coordinates, so it is converted to client coordinates
            // before the hover test.
            if (this.Focused || (parentForm != null && parentForm.AcceptButton == this) || this.ClientRectangle.Contains(this.PointToClient(Cursor.Position)))
                base.OnPaint(pevent);
            else
                base.OnPaintBackground(pevent);
            int textLeft = Padding.Left;
            if(Image != null)
            {
                //Calculate a new image size based on the aspect ratio of the original and the button size
                int iconImageWidth;
                int imageLeft;
                DrawImage(pevent, out iconImageWidth, out imageLeft);

                // The text starts after the left padding twice, the image width and twice the
                // image's left offset, leaving an equal gap on each side of the image. For
                // example, with Padding.Left 3, image width 32 and imageLeft 16, textLeft is 3 + 3
                // + 32 + 32 = 70.
                textLeft += this.Padding.Left + imageLeft*2 + iconImageWidth;

            }

            DrawText(pevent.Graphics, textLeft);
        }

        #endregion protected methods
        #region private methods

        private void DrawText(Graphics graphics, int textLeft)
        {

            Size subHeaderTextSize = TextRenderer.MeasureText(SubHeader, HeaderSubTextFont);
            // The base line is the vertical middle. Without a caption it drops by half the
            // sub-header height so the header and sub-header pair is centred. For example, Height
            // 64 and a sub-header height of 16 give 40, so the sub-header top is 32.
            int baseTextTop = this.Height / 2;
            if (string.IsNullOrWhiteSpace(Caption))
                baseTextTop = baseTextTop + subHeaderTextSize.Height / 2 ;

            var subHeaderPos = CalculateSubHeaderLocation(textLeft, baseTextTop, subHeaderTextSize);
            var headerPos = CalculateHeaderLoaction(textLeft, baseTextTop, subHeaderTextSize.Height);
            var captionPos = CalculateCaptionLocation(textLeft, subHeaderPos.Y, subHeaderTextSize.Height);
                        
            // With keyboard cues hidden, HidePrefix removes the underline, but '&' characters are
            // still not drawn.
            TextFormatFlags flags = TextFormatFlags.NoPadding | TextFormatFlags.EndEllipsis;
            if (!ShowKeyboardCues)
            {
                flags |= TextFormatFlags.HidePrefix;
            }
            TextRenderer.DrawText(graphics, Header, HeaderTextFont, headerPos, HeaderColor, flags);
            TextRenderer.DrawText(graphics, SubHeader, HeaderSubTextFont, subHeaderPos, SubHeaderColor, flags);
            TextRenderer.DrawText(graphics, Caption, this.Font, captionPos, this.ForeColor, flags);
        }

        private void DrawImage(PaintEventArgs pevent, out int iconImageWidth, out int imageLeft)
        {
            // The image is scaled by a ratio computed from its size and MaxIconPlaceholderHeight.
            // Both sides use the same ratio, which keeps the aspect ratio.
            double ratio = Rallato.Imaging.ImageImporter.CalculateResizeRatio(Image.Width, Image.Height, MaxIconPlaceholderHeight);
            iconImageWidth = (int)(Image.Width * ratio);    // Grab the adjusted widths
            int imageHeight = (int)(Image.Height * ratio);  // Grab the adjusted heights

            // Calculate the centered placement of the image to display
            imageLeft = (this.Height - iconImageWidth) / 2;
            int imageTop = (this.Height - imageHeight) / 2;
            // Draw the action icon image
            pevent.Graphics.DrawImage(Image, new Rectangle(imageLeft, imageTop, iconImageWidth, imageHeight));
        }

        private Point CalculateSubHeaderLocation(int baseTextLeft, int baseY, Size subHeaderTextSize)
        {
            Point subHeaderPos = new Point(baseTextLeft, baseY);
            // Padding moves the text by Top minus Bottom. For example, Top 4 and Bottom 2 shift it
            // down by 2 pixels.
            subHeaderPos.Y = subHeaderPos.Y - Padding.Bottom + Padding.Top;
            subHeaderPos.Y -= (subHeaderTextSize.Height / 2);

            return subHeaderPos;
        }

        private Point CalculateHeaderLoaction(int baseTextLeft, int baseY, int baseTextHeight)
        {
            Size headerTextSize = TextRenderer.MeasureText(Header, HeaderTextFont);
            Point headerPos = new Point(baseTextLeft, baseY);
            headerPos.Y = headerPos.Y - Padding.Bottom + Padding.Top;
            // The header is lifted one sub-header height above the base line, then by half its own
            // height. For example, with base 40, sub-header height 16 and header height 20, Y is
            // 40 - 16 - 10 = 14.
            headerPos.Y = headerPos.Y - baseTextHeight;
            headerPos.Y -= (headerTextSize.Height / 2);

            return headerPos;
        }

        private Point CalculateCaptionLocation(int baseTextLeft, int baseY, int baseTextHeight)
        {
            Point captionPos = new Point(baseTextLeft, baseY);
            // baseY is the sub-header's top, so the caption starts right below the sub-header. For
            // example, top 24 and height 16 give 40. Padding is not applied here.
            captionPos.Y = captionPos.Y + baseTextHeight;

            return captionPos;
        }
        #endregion private methods
    }
}
