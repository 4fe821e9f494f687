/*
 * AutoGrayImage: the toolbar icon inside MainWindow's Open button. It draws
 * its Source normally while enabled and greyed while disabled; an Image takes IsEnabled from its
 * parent, so it greys whenever the button's command cannot execute.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Media.Imaging;

namespace GARNOMEX
{
    /// <summary>
    /// 禁用时自动变灰的图片
    /// </summary>
    public class AutoGrayImage : Image
    {
        /// <summary>
        /// Redraws on every change of IsEnabled, which does not affect rendering by itself.
        /// </summary>
        public AutoGrayImage()
        {
            IsEnabledChanged += AutoGrayImage_IsEnabledChanged;
        }

        private void AutoGrayImage_IsEnabledChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            InvalidateVisual();
        }

        /// <summary>
        /// While disabled, a bitmap is drawn as 8-bit grey under its own alpha as opacity mask (so
        /// transparent parts stay transparent), and any other source is drawn at half opacity.
        /// </summary>
        protected override void OnRender(DrawingContext dc)
        {
            ImageSource source = Source;
            if (IsEnabled || source == null)
            {
                base.OnRender(dc);
                return;
            }
            Rect rect = new Rect(RenderSize);
            BitmapSource bitmap = source as BitmapSource;
            if (bitmap != null)
            {
                dc.PushOpacityMask(new ImageBrush(bitmap));
                dc.DrawImage(new FormatConvertedBitmap(bitmap, PixelFormats.Gray8, null, 0), rect);
            }
            else
            {
                dc.PushOpacity(0.5);
                dc.DrawImage(source, rect);
            }
            dc.Pop();
        }
    }
}
