/*
 * A WPF element that draws the AnalyseStr text with GDI+ into an off-screen WriteableBitmap and
 * paints that bitmap in OnRender. Changes to the actual size, the text, a positive
 * DFContentOffset, or any property whose metadata carries the SampleOption flag queue RefreshStaff
 * on the dispatcher. RefreshStaff copies the current size into cached fields, redraws the bitmap
 * and invalidates the visual, so the next OnRender shows the new pixels. The _bsampleStatusDirty
 * flag keeps flagged properties from queuing more than one refresh before it runs.
 */
using System.Windows;
using System.Windows.Media;
using System.Windows.Media.Imaging;
using System.Drawing;
using WPoint = System.Drawing.Point;
using WBrushes = System.Drawing.Brushes;
using WPen = System.Drawing.Pen;
using WColor = System.Drawing.Color;
using DColor = System.Drawing.Color;

namespace GARNOMEX
{
    public class PRTAnalyseStr : FrameworkElement
    {
        /// <summary>
        /// Cached size used both to create the bitmap and as the target rectangle in OnRender;
        /// these defaults apply until the first RefreshStaff copies ActualWidth and ActualHeight.
        /// </summary>
        private double _FactualHeight = 200;
        private double _FactualWidth = 80;
        /// <summary>
        /// Set when a refresh is queued and cleared when RefreshStaff starts; size changes set it
        /// but queue a refresh regardless of its value.
        /// </summary>
        private bool _bsampleStatusDirty;
        /// <summary>
        /// Replaced by each DrawWaveMsg that gets past its size check; while it is null, OnRender
        /// draws nothing.
        /// </summary>
        private WriteableBitmap _waveMsgBitmap;

        /// <summary>
        /// Horizontal start of the text in pixels; DrawWaveMsg uses it as the X of the text layout
        /// rectangle.
        /// </summary>
        public static readonly DependencyProperty DFContentOffsetProperty =
        DependencyProperty.Register("DFContentOffset", typeof(double), typeof(PRTAnalyseStr),
        new SampleMetadata(1d, SampleMetadataOptions.SampleOption));

        public double DFContentOffset
        {
            get { return (double)GetValue(DFContentOffsetProperty); }
            set { SetValue(DFContentOffsetProperty, value); }
        }

        public static readonly DependencyProperty AnalyseStrProperty =
        DependencyProperty.Register("AnalyseStr", typeof(string), typeof(PRTAnalyseStr),
        new SampleMetadata(string.Empty, SampleMetadataOptions.SampleOption));

        public string AnalyseStr
        {
            get { return (string)GetValue(AnalyseStrProperty); }
            set { SetValue(AnalyseStrProperty, value); }
        }

        static PRTAnalyseStr()
        {
            DefaultStyleKeyProperty.OverrideMetadata(typeof(PRTAnalyseStr), new FrameworkPropertyMetadata(typeof(PRTAnalyseStr)));
        }

        protected override void OnPropertyChanged(DependencyPropertyChangedEventArgs e)
        {
            base.OnPropertyChanged(e);

            // Compares object references, so two separately boxed equal doubles are not treated as
            // equal here.
            if (e.NewValue == e.OldValue)
            {
                return;
            }
            string pName = e.Property.Name;
            if (string.Compare(pName, "ActualHeight") == 0 || string.Compare(pName, "ActualWidth") == 0 )
            {
                _bsampleStatusDirty = true;
                this.Dispatcher.BeginInvoke(new SampleOptionChangedDelegate(RefreshStaff),null);
                return;
            }

            if (string.Compare(pName,"AnalyseStr") == 0)
            {
                this.Dispatcher.BeginInvoke(new SampleOptionChangedDelegate(RefreshStaff), null);
                return;
            }

            // An offset of zero or less skips this branch and falls through to the metadata check
            // below.
            if (string.Compare(pName,"DFContentOffset") == 0 && DFContentOffset > 0)
            {
                this.Dispatcher.BeginInvoke(new SampleOptionChangedDelegate(RefreshStaff), null);
                return;
            }

            var wavemetadata = e.Property.GetMetadata(typeof(PRTAnalyseStr)) as SampleMetadata;
            if(wavemetadata != null )
            {
                // Queues a refresh only when none is already pending for a flagged property.
                if( wavemetadata.Options.HasFlag(SampleMetadataOptions.SampleOption) && !_bsampleStatusDirty )
                {
                    _bsampleStatusDirty = true;
                    this.Dispatcher.BeginInvoke(new SampleOptionChangedDelegate(RefreshStaff),null);
                }
            }
        }
       
        protected override void OnRender(DrawingContext drawingContext)
        {
            base.OnRender(drawingContext);

            if( _waveMsgBitmap != null )
            {
                this.SetValue(RenderOptions.EdgeModeProperty, EdgeMode.Aliased);
                //将底层位图绘制到现实窗口中
                drawingContext.DrawImage(_waveMsgBitmap, new Rect(0, 0, _FactualWidth, _FactualHeight));
            }
        }

        private void DrawWaveMsg()
        {
            // Leaves the previous bitmap in place when the element is too small. For example, a
            // width of 3.5 gives (int)2.5 = 2, which is below 3, so nothing is redrawn.
            if ((unchecked((int)(_FactualHeight - 1))) < 1 || (unchecked((int)(_FactualWidth - 1))) < 3)
            {
                return;
            }

            _waveMsgBitmap = null;
            _waveMsgBitmap = DrawImageTool.CreateWriteableBitmap(unchecked((int)_FactualWidth),unchecked((int)_FactualHeight),96,96);
            if (_waveMsgBitmap == null)
            {
                return;
            }

            Window mainwindow = System.Windows.Application.Current.MainWindow;

            int width = unchecked((int)_FactualWidth);
            int height = unchecked((int)_FactualHeight);

            WPen bluePen = new WPen(WColor.Black, 2);
            SolidBrush brush = new SolidBrush(WColor.Black);

            // The lock keeps the back buffer in place while the GDI+ Bitmap below wraps the same
            // memory and stride. Drawing through it therefore writes straight into the
            // WriteableBitmap's pixels, read as 24 bits per pixel.
            _waveMsgBitmap.Lock();

            using (Bitmap bitmap = new Bitmap(width, height, _waveMsgBitmap.BackBufferStride, global::System.Drawing.Imaging.PixelFormat.Format24bppRgb, _waveMsgBitmap.BackBuffer))
            {
                using (Graphics g = Graphics.FromImage(bitmap))
                {
                    g.SmoothingMode = App.MSMOOTHINGMODE;
                    g.CompositingQuality = App.MCOMPOSITINGQUALITY;
                    g.InterpolationMode = App.MINTERPOLATIONMODE;
                    WPen p = new WPen(WColor.Black);
                    p.Width = 0.5f;
                    
                    StringFormat format = new StringFormat();  //格式控制
                    format.LineAlignment = StringAlignment.Near;
                    format.Alignment = StringAlignment.Near;
                    // The rectangle starts at the offset and is 3 pixels narrower and shorter than
                    // the bitmap. For example, a width of 80 and an offset of 1 give X = 1 and a
                    // width of 77.
                    RectangleF recF = new RectangleF((float)DFContentOffset, 1, width - 3, height - 3);

                    using (Font font = new Font("宋体", 11))
                    {
                        g.DrawString(AnalyseStr, font, brush, recF, format);
                    }
                    p.Dispose();
                    format.Dispose();


                    g.Flush();
                    g.Dispose();
                }
            }
            // Marks the whole bitmap as changed before Unlock, so WPF picks up the new pixels.
            _waveMsgBitmap.AddDirtyRect(new global::System.Windows.Int32Rect(0, 0, width, height));
            _waveMsgBitmap.Unlock();
            bluePen.Dispose();
            brush.Dispose();
        }

        private void RefreshStaff()
        {
            // Cleared first, so property changes made during the redraw can queue another refresh.
            _bsampleStatusDirty = false;

            _FactualWidth = this.ActualWidth;
            _FactualHeight = this.ActualHeight;

            DrawWaveMsg();
            // Schedules OnRender, which paints the freshly drawn bitmap.
            this.InvalidateVisual();
        }

    }
}
