using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;

namespace Rallato.Imaging
{
    /// <summary>
    /// The size that fits a source size into a target box while keeping its aspect ratio.
    /// Heights come before widths, for both the target and the source.
    /// </summary>
    public class AspectRatio
    {
        public AspectRatio(int targetHeight, int targetWidth, int sourceHeight, int sourceWidth)
        {
            double scale = Math.Min((double)targetHeight / sourceHeight, (double)targetWidth / sourceWidth);
            NewHeight = Math.Max(1, (int)Math.Round(sourceHeight * scale));
            NewWidth = Math.Max(1, (int)Math.Round(sourceWidth * scale));
        }

        public int NewWidth { get; private set; }
        public int NewHeight { get; private set; }
    }

    public static class ImageFilters
    {
        /// <summary>
        /// A copy of the image scaled down to fit maxWidth x maxHeight; an image that already fits
        /// is copied at its size.
        /// </summary>
        public static Image ResizeImageMaintainAspectRatio(Image image, int maxWidth, int maxHeight)
        {
            int width = image.Width, height = image.Height;
            if (width > maxWidth || height > maxHeight)
            {
                AspectRatio ar = new AspectRatio(maxHeight, maxWidth, height, width);
                width = ar.NewWidth;
                height = ar.NewHeight;
            }
            Bitmap result = new Bitmap(width, height);
            using (Graphics g = Graphics.FromImage(result))
            {
                g.InterpolationMode = InterpolationMode.HighQualityBicubic;
                g.DrawImage(image, 0, 0, width, height);
            }
            return result;
        }

        /// <summary>
        /// The text drawn in the font and colour on the back colour, wrapped to width pixels; the
        /// image is at least minHeight pixels high.
        /// </summary>
        public static Image CreateImageFromText(string text, Font font, Color textColor, Color backColor, int minHeight, int width)
        {
            text = text ?? string.Empty;
            SizeF size;
            using (Bitmap measure = new Bitmap(1, 1))
            using (Graphics g = Graphics.FromImage(measure))
                size = g.MeasureString(text, font, width);
            Bitmap result = new Bitmap(width, Math.Max(minHeight, (int)Math.Ceiling(size.Height)));
            using (Graphics g = Graphics.FromImage(result))
            using (Brush brush = new SolidBrush(textColor))
            {
                g.Clear(backColor);
                g.DrawString(text, font, brush, new RectangleF(0, 0, width, result.Height));
            }
            return result;
        }
    }

    public static class ImageImporter
    {
        /// <summary>
        /// The factor that scales an image of the given size so its longer side is maxSize; 1 for
        /// an empty image.
        /// </summary>
        public static double CalculateResizeRatio(int width, int height, int maxSize)
        {
            int longer = Math.Max(width, height);
            return longer <= 0 ? 1.0 : (double)maxSize / longer;
        }

        public static bool IsTIFFile(string fileName)
        {
            string ext = Path.GetExtension(fileName ?? string.Empty).ToUpperInvariant();
            return ext == ".TIF" || ext == ".TIFF";
        }

        /// <summary>
        /// The image of a file, read through memory so the file is not held open (it may be
        /// deleted at once); null when it is not an image.
        /// </summary>
        public static Image SafeLoadImage(string fileName)
        {
            try
            {
                using (MemoryStream ms = new MemoryStream(File.ReadAllBytes(fileName)))
                using (Image image = Image.FromStream(ms))
                    return new Bitmap(image);
            }
            catch (Exception e)
            {
                Console.WriteLine("[E] Unable to load image " + fileName + ": " + e.Message);
                return null;
            }
        }

        /// <summary>
        /// The image of a file scaled down to at most maxResolution on each side; null when it is
        /// not an image.
        /// </summary>
        public static Image SafeLoadDisplayImage(string fileName, int maxResolution)
        {
            using (Image image = SafeLoadImage(fileName))
                return image == null ? null : ImageFilters.ResizeImageMaintainAspectRatio(image, maxResolution, maxResolution);
        }

        /// <summary>
        /// Each page of a multi-page TIFF as its own bitmap.
        /// </summary>
        public static IEnumerable<Image> UnpackTiffPages(string fileName)
        {
            List<Image> pages = new List<Image>();
            using (Image tiff = Image.FromFile(fileName))
            {
                int count = tiff.GetFrameCount(FrameDimension.Page);
                for (int i = 0; i < count; i++)
                {
                    tiff.SelectActiveFrame(FrameDimension.Page, i);
                    pages.Add(new Bitmap(tiff));
                }
            }
            return pages;
        }
    }

    public static class ImageExporter
    {
        /// <summary>
        /// Saves the image in the format; JPEG takes the quality (0-100).
        /// </summary>
        public static void SaveToFile(string fileName, Image image, ImageFormat format, long quality)
        {
            if (format.Guid == ImageFormat.Jpeg.Guid)
            {
                ImageCodecInfo codec = ImageCodecInfo.GetImageEncoders().First(c => c.FormatID == ImageFormat.Jpeg.Guid);
                using (EncoderParameters parameters = new EncoderParameters(1))
                {
                    parameters.Param[0] = new EncoderParameter(Encoder.Quality, quality);
                    image.Save(fileName, codec, parameters);
                }
            }
            else
                image.Save(fileName, format);
        }

        /// <summary>
        /// Writes the image as a JPEG no larger than maxResolution on either side. False when the
        /// image is null.
        /// </summary>
        public static bool SaveJPEGWithMaxSize(Image image, string fileName, long quality, int maxResolution)
        {
            if (image == null)
                return false;
            using (Image resized = ImageFilters.ResizeImageMaintainAspectRatio(image, maxResolution, maxResolution))
                SaveToFile(fileName, resized, ImageFormat.Jpeg, quality);
            return true;
        }

        /// <summary>
        /// Reads an image file and writes it again as a JPEG no larger than maxResolution.
        /// </summary>
        public static bool ResaveAsJPeg(string sourceFileName, string destFileName, long quality, int maxResolution)
        {
            if (string.IsNullOrEmpty(sourceFileName) || !File.Exists(sourceFileName))
                return false;
            // Read through memory, so the source file is free when it is also the destination.
            using (MemoryStream ms = new MemoryStream(File.ReadAllBytes(sourceFileName)))
            using (Image image = Image.FromStream(ms))
                return SaveJPEGWithMaxSize(image, destFileName, quality, maxResolution);
        }
    }
}
