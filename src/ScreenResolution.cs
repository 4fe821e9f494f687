/*
 * Screen resolutions offered as choices, each with a Description giving its name and pixel size.
 */
using System.ComponentModel;

namespace GARNOMEX
{
    /// <summary>
    /// Members take implicit values from zero in the order written, FullHD first.
    /// </summary>
    public enum ScreenResolution
    {
        [Description("FullHD(1920×1080)")]
        FullHD,
        [Description("WSXGA+(1680×1050)")]
        WSXGAP,
        [Description("SXGA+(1280×1024)")]
        SXGAP,
        [Description("WXGA+(1440×900)")]
        WXGAP,
        [Description("WXGA_Wide(1366×768)")]
        WXGAWide,
        [Description("XGA(1024×768)")]
        XGA,
        [Description("SVGA(800×600)")]
        SVGA
    }
} 
