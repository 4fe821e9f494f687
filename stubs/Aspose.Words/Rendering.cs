// Stand-in for the page rendering of the Aspose.Words library (paid licence, not used): ImageSaveOptions,
// GraphicsQualityOptions, XpsSaveOptions, PdfSaveOptions, ImageColorMode, ImagePixelFormat, Document.PageCount and
// Document.UpdatePageLayout. The library's layout engine is NOT rebuilt here: this is a plain stand-in that lets the
// program run. Each section counts as one page; a page image (PNG, or EMF) is a blank page of the section's page size at
// the requested resolution; an XPS or PDF file holds one blank page of that size for each section.
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.Drawing.Text;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Runtime.InteropServices;
using System.Text;
using Aspose.Words.Saving;

namespace Aspose.Words.Saving
{
    /// <summary>
    /// Colour mode of page images.
    /// </summary>
    public enum ImageColorMode
    {
        /// <summary>
        /// Full colour.
        /// </summary>
        None,

        /// <summary>
        /// Black and white.
        /// </summary>
        BlackAndWhite
    }

    /// <summary>
    /// Pixel format of page images.
    /// </summary>
    public enum ImagePixelFormat
    {
        /// <summary>
        /// 32 bits a pixel.
        /// </summary>
        Format32BppArgb,

        /// <summary>
        /// 1 bit a pixel, black and white.
        /// </summary>
        Format1bppIndexed
    }

    /// <summary>
    /// Drawing quality settings for page images (kept; the blank stand-in pages draw nothing).
    /// </summary>
    public class GraphicsQualityOptions
    {
        /// <summary>
        /// Smoothing mode.
        /// </summary>
        public SmoothingMode? SmoothingMode { get; set; }

        /// <summary>
        /// Text rendering hint.
        /// </summary>
        public TextRenderingHint? TextRenderingHint { get; set; }

        /// <summary>
        /// Compositing mode.
        /// </summary>
        public CompositingMode? CompositingMode { get; set; }

        /// <summary>
        /// Compositing quality.
        /// </summary>
        public CompositingQuality? CompositingQuality { get; set; }

        /// <summary>
        /// Interpolation mode.
        /// </summary>
        public InterpolationMode? InterpolationMode { get; set; }

        /// <summary>
        /// String format for text.
        /// </summary>
        public StringFormat StringFormat { get; set; }
    }

    /// <summary>
    /// Options for saving one page as an image (Png or Emf).
    /// </summary>
    public class ImageSaveOptions : SaveOptions
    {
        /// <summary>
        /// Creates options for <paramref name="saveFormat"/> (Png or Emf).
        /// </summary>
        public ImageSaveOptions(SaveFormat saveFormat) : base(saveFormat)
        {
        }

        /// <summary>
        /// Zero-based index of the page to save.
        /// </summary>
        public int PageIndex { get; set; }

        /// <summary>
        /// Resolution in dots per inch.
        /// </summary>
        public float Resolution { get; set; } = 96;

        /// <summary>
        /// Colour mode.
        /// </summary>
        public ImageColorMode ImageColorMode { get; set; }

        /// <summary>
        /// Pixel format of a PNG page.
        /// </summary>
        public ImagePixelFormat PixelFormat { get; set; }

        /// <summary>
        /// JPEG quality (kept; pages are not saved as JPEG).
        /// </summary>
        public int JpegQuality { get; set; } = 95;

        /// <summary>
        /// Drawing quality settings.
        /// </summary>
        public GraphicsQualityOptions GraphicsQualityOptions { get; set; }
    }

    /// <summary>
    /// Options for saving as XPS.
    /// </summary>
    public class XpsSaveOptions : SaveOptions
    {
        /// <summary>
        /// Creates options for <paramref name="saveFormat"/> (Xps).
        /// </summary>
        public XpsSaveOptions(SaveFormat saveFormat) : base(saveFormat)
        {
        }

        /// <summary>
        /// Whether to save memory at the cost of time (kept; it changes nothing here).
        /// </summary>
        public bool MemoryOptimization { get; set; }
    }

    /// <summary>
    /// Options for saving as PDF.
    /// </summary>
    public class PdfSaveOptions : SaveOptions
    {
        /// <summary>
        /// Creates options for PDF.
        /// </summary>
        public PdfSaveOptions() : base(SaveFormat.Pdf)
        {
        }
    }
}

namespace Aspose.Words
{
    /// <summary>
    /// The page side of a document: a plain stand-in in which each section is one blank page.
    /// </summary>
    public partial class Document
    {
        /// <summary>
        /// The number of pages: here, the number of sections.
        /// </summary>
        public int PageCount
        {
            get { return Sections.Count; }
        }

        /// <summary>
        /// Lays out the pages; this stand-in keeps no layout, so it does nothing.
        /// </summary>
        public void UpdatePageLayout()
        {
        }

        private byte[] Render(SaveOptions saveOptions)
        {
            PageSetup[] pages = ChildNodes.Items.OfType<Section>().Select(s => s.PageSetup).ToArray();
            ImageSaveOptions imageOptions = saveOptions as ImageSaveOptions;
            if (imageOptions != null)
            {
                PageSetup page = pages[System.Math.Max(0, System.Math.Min(imageOptions.PageIndex, pages.Length - 1))];
                return saveOptions.SaveFormat == SaveFormat.Emf ? BlankEmf(page, imageOptions.Resolution) : BlankPng(page, imageOptions);
            }
            return saveOptions.SaveFormat == SaveFormat.Xps ? BlankXps(pages) : BlankPdf(pages);
        }

        private static byte[] BlankPng(PageSetup page, ImageSaveOptions options)
        {
            int width = (int)System.Math.Round(page.PageWidth / 72 * options.Resolution);
            int height = (int)System.Math.Round(page.PageHeight / 72 * options.Resolution);
            bool blackAndWhite = options.PixelFormat == ImagePixelFormat.Format1bppIndexed;
            using (Bitmap bitmap = new Bitmap(width, height, blackAndWhite ? PixelFormat.Format1bppIndexed : PixelFormat.Format32bppArgb))
            using (MemoryStream png = new MemoryStream())
            {
                BitmapData data = bitmap.LockBits(new Rectangle(0, 0, width, height), ImageLockMode.WriteOnly, bitmap.PixelFormat);
                byte[] white = Enumerable.Repeat((byte)0xFF, data.Stride * height).ToArray();
                Marshal.Copy(white, 0, data.Scan0, white.Length);
                bitmap.UnlockBits(data);
                bitmap.SetResolution(options.Resolution, options.Resolution);
                bitmap.Save(png, ImageFormat.Png);
                return png.ToArray();
            }
        }

        private static byte[] BlankEmf(PageSetup page, float resolution)
        {
            int widthPx = (int)System.Math.Round(page.PageWidth / 72 * resolution);
            int heightPx = (int)System.Math.Round(page.PageHeight / 72 * resolution);
            int widthUm = (int)System.Math.Round(page.PageWidth / 72 * 25400);
            int heightUm = (int)System.Math.Round(page.PageHeight / 72 * 25400);
            using (MemoryStream emf = new MemoryStream())
            using (BinaryWriter writer = new BinaryWriter(emf))
            {
                // EMR_HEADER with both extensions (108 bytes), then EMR_EOF (20 bytes).
                writer.Write(1u);
                writer.Write(108u);
                foreach (int value in new[] { 0, 0, widthPx - 1, heightPx - 1, 0, 0, widthUm / 10, heightUm / 10 })
                {
                    writer.Write(value);
                }
                writer.Write(0x464D4520u);
                writer.Write(0x10000u);
                writer.Write(128u);
                writer.Write(2u);
                writer.Write((ushort)1);
                writer.Write((ushort)0);
                writer.Write(0u);
                writer.Write(0u);
                writer.Write(0u);
                foreach (int value in new[] { widthPx, heightPx, widthUm / 1000, heightUm / 1000, 0, 0, 0, widthUm, heightUm })
                {
                    writer.Write(value);
                }
                foreach (uint value in new uint[] { 14, 20, 0, 16, 20 })
                {
                    writer.Write(value);
                }
                writer.Flush();
                return emf.ToArray();
            }
        }

        private static byte[] BlankXps(PageSetup[] pages)
        {
            const string ns = "http://schemas.microsoft.com/xps/2005/06";
            using (MemoryStream xps = new MemoryStream())
            {
                using (System.IO.Packaging.Package package = System.IO.Packaging.Package.Open(xps, FileMode.Create, FileAccess.ReadWrite))
                {
                    StringBuilder fixedDocument = new StringBuilder("<FixedDocument xmlns=\"" + ns + "\">");
                    for (int i = 0; i < pages.Length; i++)
                    {
                        string pageName = "/Documents/1/Pages/" + (i + 1) + ".fpage";
                        AddXpsPart(package, pageName, "fixedpage", string.Format(CultureInfo.InvariantCulture,
                            "<FixedPage xmlns=\"{0}\" Width=\"{1:0.##}\" Height=\"{2:0.##}\" xml:lang=\"und\" />",
                            ns, pages[i].PageWidth * 96 / 72, pages[i].PageHeight * 96 / 72));
                        fixedDocument.Append("<PageContent Source=\"" + pageName + "\" />");
                    }
                    AddXpsPart(package, "/Documents/1/FixedDocument.fdoc", "fixeddocument", fixedDocument.Append("</FixedDocument>").ToString());
                    AddXpsPart(package, "/FixedDocumentSequence.fdseq", "fixeddocumentsequence", "<FixedDocumentSequence xmlns=\"" + ns
                        + "\"><DocumentReference Source=\"/Documents/1/FixedDocument.fdoc\" /></FixedDocumentSequence>");
                    package.CreateRelationship(new System.Uri("/FixedDocumentSequence.fdseq", System.UriKind.Relative),
                        System.IO.Packaging.TargetMode.Internal, ns + "/fixedrepresentation");
                }
                return xps.ToArray();
            }
        }

        private static void AddXpsPart(System.IO.Packaging.Package package, string name, string kind, string xml)
        {
            System.IO.Packaging.PackagePart part = package.CreatePart(new System.Uri(name, System.UriKind.Relative),
                "application/vnd.ms-package.xps-" + kind + "+xml");
            byte[] bytes = Encoding.UTF8.GetBytes(xml);
            using (Stream stream = part.GetStream(FileMode.Create))
            {
                stream.Write(bytes, 0, bytes.Length);
            }
        }

        private static byte[] BlankPdf(PageSetup[] pages)
        {
            StringBuilder pdf = new StringBuilder("%PDF-1.4\n");
            int objectCount = pages.Length + 2;
            int[] offsets = new int[objectCount + 1];
            offsets[1] = pdf.Length;
            pdf.Append("1 0 obj\n<< /Type /Catalog /Pages 2 0 R >>\nendobj\n");
            offsets[2] = pdf.Length;
            pdf.Append("2 0 obj\n<< /Type /Pages /Kids [")
                .Append(string.Join(" ", Enumerable.Range(3, pages.Length).Select(n => n + " 0 R")))
                .Append("] /Count ").Append(pages.Length).Append(" >>\nendobj\n");
            for (int i = 0; i < pages.Length; i++)
            {
                offsets[i + 3] = pdf.Length;
                pdf.AppendFormat(CultureInfo.InvariantCulture,
                    "{0} 0 obj\n<< /Type /Page /Parent 2 0 R /Resources << >> /MediaBox [0 0 {1:0.##} {2:0.##}] >>\nendobj\n",
                    i + 3, pages[i].PageWidth, pages[i].PageHeight);
            }
            int xref = pdf.Length;
            pdf.Append("xref\n0 ").Append(objectCount + 1).Append("\n0000000000 65535 f \n");
            for (int n = 1; n <= objectCount; n++)
            {
                pdf.Append(offsets[n].ToString("D10", CultureInfo.InvariantCulture)).Append(" 00000 n \n");
            }
            pdf.Append("trailer\n<< /Size ").Append(objectCount + 1).Append(" /Root 1 0 R >>\nstartxref\n").Append(xref).Append("\n%%EOF\n");
            return Encoding.ASCII.GetBytes(pdf.ToString());
        }
    }
}
