/*
 * Builds a fresh Aspose.Words image-save options object for the requested format, with 300 dpi,
 * 1-bit indexed black-and-white pixels and anti-aliased, high-interpolation rendering.
 */
namespace GARNOMEX
{
    using System.Drawing;
    using System.Drawing.Drawing2D;
    using System.Drawing.Text;

    public class AsposeHelper
    {
        public static Aspose.Words.Saving.ImageSaveOptions GetImageSaveOption(Aspose.Words.SaveFormat png)
        {
            // The wrappers are needed because these option properties are nullable;
            // GenericTypographic lays out text without the default padding.
            Aspose.Words.Saving.GraphicsQualityOptions graphicsQuality = new Aspose.Words.Saving.GraphicsQualityOptions
            {
                SmoothingMode = new SmoothingMode?(SmoothingMode.AntiAlias),
                TextRenderingHint = new TextRenderingHint?(TextRenderingHint.AntiAliasGridFit),
                CompositingMode = new CompositingMode?(CompositingMode.SourceOver),
                CompositingQuality = new CompositingQuality?(CompositingQuality.AssumeLinear),
                InterpolationMode = new InterpolationMode?(InterpolationMode.High),
                StringFormat = StringFormat.GenericTypographic
            };
            // At 300 dpi a 1-inch width renders to 300 pixels; JpegQuality only affects JPEG
            // output.
            Aspose.Words.Saving.ImageSaveOptions imageSaveOptions = new Aspose.Words.Saving.ImageSaveOptions(png)
            {
                Resolution = 300f,
                ImageColorMode = Aspose.Words.Saving.ImageColorMode.BlackAndWhite,
                PixelFormat = Aspose.Words.Saving.ImagePixelFormat.Format1bppIndexed,
                JpegQuality = 80
            };
            imageSaveOptions.GraphicsQualityOptions = graphicsQuality;
            return imageSaveOptions;
        }
    }
}
