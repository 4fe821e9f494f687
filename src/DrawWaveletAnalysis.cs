/*
 * Renders a sampled signal as a red polyline over a light-blue plot area with a labelled
 * horizontal axis, inside a WPF element. SetValue copies the samples and index markers, reads
 * project settings from App, and sets IsReDraw. The property-change handler then queues
 * RefreshStaff on the dispatcher, and _bsampleStatusDirty keeps option changes from queueing a
 * second refresh while one is pending. RefreshStaff records the element size and calls DrawWave,
 * which paints with GDI+ straight into a WriteableBitmap back buffer. CalculateRadio sets the
 * pixel scales first, then the axis and the curve are drawn using them. OnRender only draws that
 * finished bitmap.
 */
namespace GARNOMEX
{
    using System;
    using System.Drawing;
    using System.Drawing.Imaging;
    using System.Windows;
    using System.Windows.Media;
    using System.Windows.Media.Imaging;
    using Color = System.Drawing.Color;
    using Pen = System.Drawing.Pen;
    using PixelFormat = System.Drawing.Imaging.PixelFormat;

    public class DrawWaveletAnalysis : FrameworkElement
    {
        private int _Int32curveIndex;//曲线索引
        private int _Int32WaveNumber = 3;//小波级数
        /// <summary>
        /// True from the moment a RefreshStaff call is queued until it runs; OnPropertyChanged
        /// checks it so option changes do not queue a second refresh, though size changes queue one
        /// regardless.
        /// </summary>
        private bool _bsampleStatusDirty;
        /// <summary>
        /// Horizontal pixels per sample, set by CalculateRadio as plot width divided by sample
        /// count; GetXByCurIndex and GetCurIndex use it to convert between sample index and x.
        /// </summary>
        private double _LFpixelRadioX = 1.0;
        /// <summary>
        /// Vertical pixels per signal unit; zero means there is no usable amplitude, and the curve
        /// is then not drawn.
        /// </summary>
        private double _LFpixelRadioY = 1.0;
        /// <summary>
        /// Largest absolute sample value, the top of the vertical scale; reset to 20 when data is
        /// cleared or no maximum is found.
        /// </summary>
        private float _FmaxY = 20.0f;
        /// <summary>
        /// Horizontal axis span: sample count times interval, then replaced by metres in length
        /// mode or divided by m_ndividedby in time mode.
        /// </summary>
        private float _FmaxX = 40.0f;
        private double _FactualHeight;
        private double _FactualWidth;
        /// <summary>
        /// Plot-area margins in pixels; DrawWave subtracts them, plus 3 pixels, from the element
        /// size to get the axis rectangle.
        /// </summary>
        private int _Int32LeftMargin = 85;
        private int _Int32BottomMargin = 30;
        private int _Int32UpMargin = 5;
        private int _Int32RightMargin;
        /// <summary>
        /// Length of major tick marks; minor ticks are drawn 2 pixels shorter.
        /// </summary>
        private int _Int32AxisScaleLength = 4;
        private int _Int32DisplayMsgLength = 190;
        private int _Int32AxisArowLength;
        private WriteableBitmap _waveBitmap;
        /// <summary>
        /// Count of valid samples in FAYData; SetValue sizes the array to exactly this.
        /// </summary>
        private int _Int32SampleNumber = 0x400;
        private float[] FAYData;
        private float _FSampleInterval = 1f;
        private int _mInt32Integral = 1;
        private float _FDHeight;
        private string m_StrUnitY = "m";
        private int m_UnitMulriple = 1;
        private System.Drawing.Rectangle m_Rectangle;
        /// <summary>
        /// Sample indices given to SetValue as stick head and end; label 0 is placed at the head
        /// index, and in length mode the head-to-end distance sets metres per sample.
        /// </summary>
        private int _Int32FWavePremier;
        private int _Int32GanBottom;
        private LookMode _eLookMode;
        /// <summary>
        /// Wave speed and preset length captured from App settings at each SetValue call.
        /// </summary>
        private int m_I32DefaultWaveSpeed;
        private float m_FPresetLength;
        /// <summary>
        /// Time unit label and its divisor relative to the sample-interval unit, both set by
        /// ComputeUnit.
        /// </summary>
        private string Unit = "us";
        private int m_ndividedby = 1;
        private bool m_isSurePileLength = true;

        /// <summary>
        /// The SampleOption flag on this metadata is what makes OnPropertyChanged queue a redraw
        /// when IsReDraw changes to true.
        /// </summary>
        public static readonly DependencyProperty IsReDrawProperty = DependencyProperty.Register("IsReDraw", typeof(bool), typeof(DrawWaveletAnalysis), new SampleMetadata(false, SampleMetadataOptions.SampleOption));

        public int INT32CurveIndex
        {
            get { return _Int32curveIndex; }
            set { _Int32curveIndex = value; }
        }
        /// <summary>
        /// 小波级数
        /// </summary>
        public int INT32WaveNumber
        {
            get { return _Int32WaveNumber; }
            set { _Int32WaveNumber = value; }
        }

        public bool IsReDraw
        {
            get
            {
                return (bool)GetValue(IsReDrawProperty);
            }
            set
            {
                SetValue(IsReDrawProperty, value);
            }
        }

        /// <summary>
        /// Points the default style key at this type, so a style keyed by it is applied.
        /// </summary>
        static DrawWaveletAnalysis()
        {
            FrameworkElement.DefaultStyleKeyProperty.OverrideMetadata(typeof(DrawWaveletAnalysis), new FrameworkPropertyMetadata(typeof(DrawWaveletAnalysis)));
        }
        /// <summary>
        /// Queues RefreshStaff asynchronously on the dispatcher, so drawing happens after the
        /// current property change completes rather than inside it.
        /// </summary>
        protected override void OnPropertyChanged(DependencyPropertyChangedEventArgs e)
        {
            base.OnPropertyChanged(e);
            if (e.NewValue == e.OldValue)
            {
                return;
            }
            string name = e.Property.Name;
            // Size changes always queue a refresh, even when one is already pending.
            if ((string.Compare(name, "ActualHeight") == 0) || (string.Compare(name, "ActualWidth") == 0))
            {
                _bsampleStatusDirty = true;
                base.Dispatcher.BeginInvoke(new SampleOptionChangedDelegate(RefreshStaff), new object[0]);
                return;
            }
            // Resetting IsReDraw to false at the end of RefreshStaff passes through here;
            // returning stops that reset from queueing another refresh.
            if ((string.Compare(name, "IsReDraw") == 0) && (!IsReDraw))
            {
                return;
            }
            // Only properties registered with SampleMetadata carrying SampleOption trigger a
            // refresh, and only when none is already pending.
            SampleMetadata metadata = e.Property.GetMetadata(typeof(DrawWaveletAnalysis)) as SampleMetadata;
            if (((metadata != null) && metadata.Options.HasFlag(SampleMetadataOptions.SampleOption)) && (!_bsampleStatusDirty))
            {
                _bsampleStatusDirty = true;
                base.Dispatcher.BeginInvoke(new SampleOptionChangedDelegate(RefreshStaff), new object[0]);
            }
        }

        /// <summary>
        /// Draws the bitmap at the size recorded by the last refresh, so after a resize the old
        /// image is shown at its old size until the queued refresh replaces it; before the first
        /// successful DrawWave nothing is drawn.
        /// </summary>
        protected override void OnRender(DrawingContext drawingContext)
        {
            base.OnRender(drawingContext);
            if (_waveBitmap != null)
            {
                base.SetValue(RenderOptions.EdgeModeProperty, EdgeMode.Aliased);
                drawingContext.DrawImage(_waveBitmap, new Rect(0.0, 0.0, _FactualWidth, _FactualHeight));
            }
        }

        protected override void OnInitialized(EventArgs e)
        {
            base.OnInitialized(e);
        }

        /// <summary>
        /// Clears the pending flag first, so changes made during drawing can queue a new refresh;
        /// the size is recorded here because OnRender reads these cached values.
        /// </summary>
        private void RefreshStaff()
        {
            _bsampleStatusDirty = false;
            _FactualHeight = base.ActualHeight;
            _FactualWidth = base.ActualWidth;
            DrawWave();
            base.InvalidateVisual();
            // Returning IsReDraw to false lets the next SetValue's assignment of true register as
            // a change and queue another refresh.
            IsReDraw = false;
        }

        /// <summary>
        /// Drops the old samples and restores the default vertical scale before new data is copied
        /// in.
        /// </summary>
        private void ClearValue()
        {
            FAYData = null;
            _FmaxY = 20f;
        }

        /// <summary>
        /// Copies the first _dataNum values of _transData, so that array must hold at least that
        /// many; wave speed, preset length and the pile-length flag are read from App now and kept
        /// until the next call. No drawing happens here: setting IsReDraw queues it.
        /// </summary>
        public void SetValue(float[] _transData, int m_nStickHead, int m_nStickEnd, float m_fInterval, int _dataNum, int Integral)
        {
            ClearValue();
            _Int32FWavePremier = m_nStickHead;
            _Int32GanBottom = m_nStickEnd;
            _mInt32Integral = Integral;
            _FSampleInterval = m_fInterval;
            _Int32SampleNumber = _dataNum;
            FAYData = new float[_Int32SampleNumber];
            for (int i = 0; i < _dataNum; i++)
            {
                FAYData[i] = _transData[i];
            }
            m_I32DefaultWaveSpeed = App.PRTWaveParaMsg.CProjectMessagePara.I32WaveSpeed;
            m_FPresetLength = App.PRTWaveParaMsg.CProjectMessagePara.FMeasureLength;
            m_isSurePileLength = App.PRTWaveParaMsg.BIsSurePileLength;
            IsReDraw = true;
        }

        private void CalculateRadio(System.Drawing.Rectangle RectAxis)
        {
            if (CheckParaOK())
            {
                _FmaxY = myAlgorithm.GetAbsMaxValue(FAYData, _Int32SampleNumber);
                // A float.MaxValue result is treated as no maximum, which then falls into the
                // default-scale branch below.
                if (_FmaxY == float.MaxValue)
                {
                    _FmaxY = 0f;
                }
            }
            else
            {
                _FmaxY = 0.000000001f;
            }
            // With no usable amplitude the scale falls back to 20 and the Y ratio to zero, which
            // the curve-drawing method reads as do not draw.
            if (_FmaxY <= 0.000000001)
            {
                _FmaxY = 20f;
                _LFpixelRadioY = 0.0;
            }
            else
            {
                // Half the plot height per _FmaxY, so values from +_FmaxY to -_FmaxY span the full
                // height: for height 200 and max 5 the ratio is 20, mapping 5 to the top and -5 to
                // 200 pixels down.
                _LFpixelRadioY = (((double)RectAxis.Height / _FmaxY) / 2.0);
                _FDHeight = (RectAxis.Height / 2) - (RectAxis.Height / 2);
            }
            // Span in sample-interval units; for 1024 samples at interval 10 it is 10240.
            if ((_Int32SampleNumber != 0) && (_FSampleInterval > 0.000000001))
            {
                _FmaxX = _Int32SampleNumber * _FSampleInterval;
            }
            else
            {
                _FmaxX = 40f;
            }
            if (_Int32SampleNumber != 0)
            {
                // For width 512 and 1024 samples this is 0.5 pixel per sample.
                _LFpixelRadioX = (((double)RectAxis.Width * (double)1) / ((double)_Int32SampleNumber));
            }
            else
            {
                _LFpixelRadioX = 1.0;
            }
        }

        /// <summary>
        /// Data counts as usable only with a non-null array, at least one sample and an interval of
        /// at least 1E-07.
        /// </summary>
        private bool CheckParaOK()
        {
            if (((FAYData == null) || (_Int32SampleNumber < 1)) || (_FSampleInterval < 1E-07))
            {
                return false;
            }
            return true;
        }
        /// <summary>
        /// 绘制波形图
        /// </summary>
        private void DrawWave()
        {
            // Skips drawing when the element is under 2 pixels high or under 4 wide, leaving the
            // previous bitmap in place.
            if (((((int)_FactualHeight) - 1) < 1) || ((((int)_FactualWidth) - 1) < 3))
            {
                return;
            }
            // A new bitmap is made on every refresh so its size matches the current element size.
            _waveBitmap = null;
            GC.Collect();
            _waveBitmap = DrawImageTool.CreateWriteableBitmap((int)_FactualWidth, (int)_FactualHeight, 96, 96);
            if (_waveBitmap == null)
            {
                return;
            }
            int PXWidth = (int)_FactualWidth;
            int PXHeight = (int)_FactualHeight;
            // The back buffer is wrapped as a 24-bit GDI+ bitmap at the WriteableBitmap's stride,
            // so drawing goes straight into its memory; this is valid only while the bitmap stays
            // locked, and it reads the pixels as 24 bits each.
            _waveBitmap.Lock();
            using (System.Drawing.Bitmap image = new System.Drawing.Bitmap(PXWidth, PXHeight, _waveBitmap.BackBufferStride, PixelFormat.Format24bppRgb, _waveBitmap.BackBuffer))
            {
                using (Graphics backBufferGraphics = Graphics.FromImage(image))
                {
                    backBufferGraphics.SmoothingMode = App.MSMOOTHINGMODE;
                    backBufferGraphics.CompositingQuality = App.MCOMPOSITINGQUALITY;
                    backBufferGraphics.InterpolationMode = App.MINTERPOLATIONMODE;
                    System.Drawing.Pen pen = new System.Drawing.Pen(Color.FromArgb(210, 210, 210));
                    pen.Width = 0.5f;
                    // For an 800 by 300 element the axis rectangle is x 85, y 5, width 800-3-0-85
                    // = 712, height 300-3-5-30 = 262.
                    System.Drawing.Rectangle rectAxis = new System.Drawing.Rectangle(_Int32LeftMargin, _Int32UpMargin, (PXWidth - 3) - _Int32RightMargin - _Int32LeftMargin, (PXHeight - 3) - _Int32UpMargin - _Int32BottomMargin);
                    SolidBrush solidBrush = new SolidBrush(Color.FromArgb(220, 238, 255));
                    backBufferGraphics.FillRectangle(solidBrush, rectAxis);
                    m_Rectangle = rectAxis;
                    // The ratios must be computed before the axis and curve are drawn, since both
                    // read them.
                    CalculateRadio(rectAxis);
                    DrawCoordinateAxis(backBufferGraphics, pen, rectAxis);
                    DrawWave(backBufferGraphics, pen, rectAxis);
                    pen.Dispose();
                    solidBrush.Dispose();
                    backBufferGraphics.Flush();
                    backBufferGraphics.Dispose();
                }
            }
            // The dirty rectangle must be added while the bitmap is still locked; Unlock then
            // publishes the new pixels, and InvalidateVisual in RefreshStaff asks for OnRender.
            _waveBitmap.AddDirtyRect(new System.Windows.Int32Rect(0, 0, PXWidth, PXHeight));
            _waveBitmap.Unlock();
        }

        /// <summary>
        /// 绘制坐标系
        /// </summary>
        /// <param name="backBufferGraphics">图形</param>
        /// <param name="pen">画笔</param>
        /// <param name="RectAxis">坐标区域</param>
        private void DrawCoordinateAxis(Graphics backBufferGraphics,Pen pen,Rectangle RectAxis)
        {
            // Draws the left and bottom axis lines, then in length or time mode a bottom scale
            // whose 0 sits at the head sample, with negative labels to its left and positive ones
            // to its right; any other mode gets only the two lines.
            float LocInterval = 0f;
            //绘制横纵坐标轴
            backBufferGraphics.DrawLine(pen, new System.Drawing.PointF((float)RectAxis.X, (float)RectAxis.Y), new System.Drawing.PointF((float)RectAxis.X, (float)(RectAxis.Y + RectAxis.Height)));//绘制纵坐标轴
            backBufferGraphics.DrawLine(pen, new System.Drawing.PointF((float)RectAxis.X, (float)(RectAxis.Y + RectAxis.Height)), new System.Drawing.PointF((float)(RectAxis.X + RectAxis.Width), (float)(RectAxis.Y + RectAxis.Height)));//绘制横坐标轴

            //零线画笔
            Pen midLinePen = new Pen(App.PRTSystemSetData.MidLineColor);
            if (App.PRTSystemSetData.MidLineType == 0)
            {
                midLinePen.DashStyle = System.Drawing.Drawing2D.DashStyle.Solid;
            }
            else
            {
                midLinePen.DashStyle = System.Drawing.Drawing2D.DashStyle.Dash;
                midLinePen.DashOffset = 8;
            }
            midLinePen.Dispose();
            // Centred format for tick labels; formatHor below left-aligns the unit label at the
            // right end of the axis.
            System.Drawing.StringFormat formatVerVertical = new System.Drawing.StringFormat(System.Drawing.StringFormatFlags.NoWrap)
            {

                LineAlignment = System.Drawing.StringAlignment.Center,
                Alignment = System.Drawing.StringAlignment.Center
            };

            System.Drawing.StringFormat formatHor = new System.Drawing.StringFormat(System.Drawing.StringFormatFlags.NoWrap)
            {
                LineAlignment = System.Drawing.StringAlignment.Center,
                Alignment = System.Drawing.StringAlignment.Near
            };

            if (_eLookMode == LookMode.Length)
            {
                //绘制横坐标轴刻度

                //绘制横坐标轴
                string StrUnit = "m";
                RectangleF rectangleF3 = new RectangleF(RectAxis.X + RectAxis.Width - 20, RectAxis.Y + RectAxis.Height + _Int32AxisScaleLength - 2, 30f, 18f);
                float fFontSize = ShareElement.GetSuitableFontSize(backBufferGraphics, "微软雅黑", StrUnit, new Rectangle((int)rectangleF3.X, (int)rectangleF3.Y, (int)rectangleF3.Width, (int)rectangleF3.Height), 12f, 1f);
                DrawLabel(backBufferGraphics, StrUnit, fFontSize, rectangleF3, formatHor);
                float fForwardM = 0f;
                float fBackWardM = 0f;
                // With a confirmed pile length and the end index after the head, metres per sample
                // is the preset length over the head-to-end sample count: head 100, end 600 and
                // length 10 give 0.02 m, so the 100 samples before the head span 2 m.
                if (m_isSurePileLength && _Int32GanBottom > _Int32FWavePremier)
                {
                    fForwardM = _Int32FWavePremier * m_FPresetLength / (_Int32GanBottom - _Int32FWavePremier);
                    fBackWardM = (_Int32SampleNumber - _Int32FWavePremier) * m_FPresetLength / (_Int32GanBottom - _Int32FWavePremier);
                }
                else
                {
                    // Otherwise distance is sample count times interval times wave speed divided
                    // by 2,000,000: head 100, interval 10 and speed 4000 give 2 m before the head.
                    fForwardM = _Int32FWavePremier * _FSampleInterval * m_I32DefaultWaveSpeed / 2000000;
                    fBackWardM = (_Int32SampleNumber - _Int32FWavePremier) * _FSampleInterval * m_I32DefaultWaveSpeed / 2000000;
                }
                // In length mode the axis span becomes metres, replacing the value CalculateRadio
                // set.
                _FmaxX = fForwardM + fBackWardM;
                float fMax = fForwardM > fBackWardM ? fForwardM : fBackWardM;
                float fIntervalM = 5;
                int nIntervalM = 1;
                // Tick spacing starts at 0.5 and is doubled or halved until the longer side holds
                // 5 to 10 steps: for fMax 12 it goes 0.5 (24 steps), 1 (12), 2 (6). Without a
                // usable fMax the spacing stays 5.
                if (!double.IsNaN(fMax) && fMax != 0)
                {
                    fIntervalM = 0.5f;
                    nIntervalM = (int)(fMax / fIntervalM);
                    while (nIntervalM > 10 || nIntervalM < 5)
                    {
                        if (nIntervalM > 10)
                        {
                            fIntervalM *= 2;
                            nIntervalM = (int)(fMax / fIntervalM);
                        }
                        if (nIntervalM < 5)
                        {
                            fIntervalM /= 2;
                            nIntervalM = (int)(fMax / fIntervalM);
                        }
                    }
                }

                // Pixel width of one tick step, from its share of the full span.
                float fIntervalPixel = fIntervalM / _FmaxX * RectAxis.Width;
                // The head position uses the same index-to-pixel mapping as the curve, so label 0
                // lines up with that sample.
                float fPilePremierPosition = GetXByCurIndex(_Int32FWavePremier);
                backBufferGraphics.DrawLine(pen, new System.Drawing.PointF(RectAxis.X + fPilePremierPosition, (float)(RectAxis.Y + RectAxis.Height)), new System.Drawing.PointF(RectAxis.X + fPilePremierPosition, (float)(RectAxis.Y + RectAxis.Height + _Int32AxisScaleLength)));
                RectangleF rectangleF2 = new RectangleF(RectAxis.X + fPilePremierPosition - 20, RectAxis.Y + RectAxis.Height + _Int32AxisScaleLength - 2, 40f, 20f);
                fFontSize = ShareElement.GetSuitableFontSize(backBufferGraphics, "微软雅黑", "0", new Rectangle((int)rectangleF2.X, (int)rectangleF2.Y, (int)rectangleF2.Width, (int)rectangleF2.Height), 12f, 1f);
                DrawLabel(backBufferGraphics, "0", fFontSize, rectangleF2, formatVerVertical);
                //绘制桩头前刻度线
                float fPosition = fPilePremierPosition - fIntervalPixel;
                int nPrecision = 1;
                // Left of the head, each major tick gets a negative label and five minor ticks
                // toward its right, the first of which lies on the major tick itself; the loop
                // ends once the position reaches zero or less.
                while (fPosition > 0f)
                {
                    backBufferGraphics.DrawLine(pen, new System.Drawing.PointF(RectAxis.X + fPosition, (float)(RectAxis.Y + RectAxis.Height)), new System.Drawing.PointF(RectAxis.X + fPosition, (float)(RectAxis.Y + RectAxis.Height + _Int32AxisScaleLength)));
                    RectangleF rectangleF = new RectangleF(RectAxis.X + fPosition - 20, RectAxis.Y + RectAxis.Height + _Int32AxisScaleLength - 2, 40f, 20f);
                    LocInterval = 0f - fIntervalM * nPrecision;
                    string StrInterval = LocInterval.ToString();
                    fFontSize = ShareElement.GetSuitableFontSize(backBufferGraphics, "微软雅黑", StrInterval, new Rectangle((int)rectangleF.X, (int)rectangleF.Y, (int)rectangleF.Width, (int)rectangleF.Height), 12f, 1f);
                    DrawLabel(backBufferGraphics, StrInterval, fFontSize, rectangleF, formatVerVertical);
                    for (int n5HengSub = 0; n5HengSub < 5; n5HengSub++)
                    {
                        backBufferGraphics.DrawLine(pen, new System.Drawing.PointF(RectAxis.X + fPosition + fIntervalPixel / 5 * n5HengSub, (float)(RectAxis.Y + RectAxis.Height)), new System.Drawing.PointF(RectAxis.X + fPosition + fIntervalPixel / 5 * n5HengSub, (float)(RectAxis.Y + RectAxis.Height + _Int32AxisScaleLength - 2)));
                    }
                    nPrecision++;
                    fPosition = fPosition - fIntervalPixel;
                }
                // Steps back to the last major tick drawn, then fills minor ticks from there to
                // the left edge of the plot.
                fPosition = fPosition + fIntervalPixel;
                if (fPosition > fIntervalPixel / 5)
                {
                    float fSubPosition = fPosition - fIntervalPixel / 5;
                    while (fSubPosition > 0)
                    {
                        backBufferGraphics.DrawLine(pen, new System.Drawing.PointF(RectAxis.X + fSubPosition, (float)(RectAxis.Y + RectAxis.Height)), new System.Drawing.PointF(RectAxis.X + fSubPosition, (float)(RectAxis.Y + RectAxis.Height + _Int32AxisScaleLength - 2)));
                        fSubPosition = fSubPosition - fIntervalPixel / 5;
                    }
                }

                //绘制桩头后刻度线
                fPosition = fPilePremierPosition + fIntervalPixel;
                nPrecision = 1;
                // Right of the head, ticks continue up to the plot width, including one landing on
                // it within 1E-06; each major tick gets five minor ticks counted back toward the
                // previous one.
                while (fPosition < RectAxis.Width || Math.Abs(fPosition - RectAxis.Width) < 0.000001f)
                {
                    backBufferGraphics.DrawLine(pen, new System.Drawing.PointF(RectAxis.X + fPosition, (float)(RectAxis.Y + RectAxis.Height)), new System.Drawing.PointF(RectAxis.X + fPosition, (float)(RectAxis.Y + RectAxis.Height + _Int32AxisScaleLength)));
                    RectangleF rectangleF = new RectangleF(RectAxis.X + fPosition - 20, RectAxis.Y + RectAxis.Height + _Int32AxisScaleLength - 2, 40f, 20f);
                    LocInterval = fIntervalM * nPrecision;
                    string StrInterval = LocInterval.ToString();
                    fFontSize = ShareElement.GetSuitableFontSize(backBufferGraphics, "微软雅黑", StrInterval, new Rectangle((int)rectangleF.X, (int)rectangleF.Y, (int)rectangleF.Width, (int)rectangleF.Height), 12f, 1f);
                    DrawLabel(backBufferGraphics, StrInterval, fFontSize, rectangleF, formatVerVertical);
                    for (int n5HengSub = 0; n5HengSub < 5; n5HengSub++)
                    {
                        backBufferGraphics.DrawLine(pen, new System.Drawing.PointF(RectAxis.X + fPosition - fIntervalPixel / 5 * n5HengSub, (float)(RectAxis.Y + RectAxis.Height)), new System.Drawing.PointF(RectAxis.X + fPosition - fIntervalPixel / 5 * n5HengSub, (float)(RectAxis.Y + RectAxis.Height + _Int32AxisScaleLength - 2)));
                    }
                    nPrecision++;
                    fPosition = fPosition + fIntervalPixel;
                }
                // Back at the last major tick; unless it sits on the right edge, minor ticks are
                // added beyond it up to the edge.
                fPosition = fPosition - fIntervalPixel;
                //倒数第二个刻度小于刻度区的宽度
                if (Math.Abs(fPosition - RectAxis.Width) >= 0.000001f)
                {
                    float fSubPosition = fPosition + fIntervalPixel / 5;
                    while (fSubPosition < RectAxis.Width || Math.Abs(fSubPosition - RectAxis.Width) < 0.000001f)
                    {
                        backBufferGraphics.DrawLine(pen, new System.Drawing.PointF(RectAxis.X + fSubPosition, (float)(RectAxis.Y + RectAxis.Height)), new System.Drawing.PointF(RectAxis.X + fSubPosition, (float)(RectAxis.Y + RectAxis.Height + _Int32AxisScaleLength - 2)));
                        fSubPosition = fSubPosition + fIntervalPixel / 5;
                    }
                }
            }
            //绘制时间坐标轴
            if (_eLookMode == LookMode.Time)
            {
                float fFontSize = 9f;
                //绘制横坐标轴
                ComputeUnit();
                _FmaxX /= m_ndividedby;
                float fPilePremierPosition = GetXByCurIndex(_Int32FWavePremier);
                // Time after the head in the chosen unit: the share of samples after the head
                // times the span.
                float fPileEnd = (float)(_Int32SampleNumber - _Int32FWavePremier) / (float)_Int32SampleNumber * _FmaxX;
                float fIntervalM = 5;
                int nIntervalM = 1;
                // Same 5-to-10 step search as length mode, but sized from the time after the head
                // only.
                if (!double.IsNaN(fPileEnd))
                {
                    fIntervalM = 0.5f;
                    nIntervalM = (int)(fPileEnd / fIntervalM);
                    while (nIntervalM > 10 || nIntervalM < 5)
                    {
                        if (nIntervalM > 10)
                        {
                            fIntervalM *= 2;
                            nIntervalM = (int)(fPileEnd / fIntervalM);
                        }
                        if (nIntervalM < 5)
                        {
                            fIntervalM /= 2;
                            nIntervalM = (int)(fPileEnd / fIntervalM);
                        }
                    }
                }
                float fIntervalPixel = fIntervalM / _FmaxX * RectAxis.Width;
                backBufferGraphics.DrawLine(pen, new System.Drawing.PointF(RectAxis.X + fPilePremierPosition, (float)(RectAxis.Y + RectAxis.Height)), new System.Drawing.PointF(RectAxis.X + fPilePremierPosition, (float)(RectAxis.Y + RectAxis.Height + _Int32AxisScaleLength)));
                RectangleF rectangleF2 = new RectangleF(RectAxis.X + fPilePremierPosition - 20, RectAxis.Y + RectAxis.Height + _Int32AxisScaleLength - 2, 40f, 18f);
                fFontSize = ShareElement.GetSuitableFontSize(backBufferGraphics, "微软雅黑", "0", new Rectangle((int)rectangleF2.X, (int)rectangleF2.Y, (int)rectangleF2.Width, (int)rectangleF2.Height), 12f, 1f);
                DrawLabel(backBufferGraphics, "0", fFontSize, rectangleF2, formatVerVertical);
                //绘制桩头前刻度线
                float fPosition = fPilePremierPosition - fIntervalPixel;
                int nPrecision = 1;
                while (fPosition > 0f)
                {
                    backBufferGraphics.DrawLine(pen, new System.Drawing.PointF(RectAxis.X + fPosition, (float)(RectAxis.Y + RectAxis.Height)), new System.Drawing.PointF(RectAxis.X + fPosition, (float)(RectAxis.Y + RectAxis.Height + _Int32AxisScaleLength)));
                    RectangleF rectangleF = new RectangleF(RectAxis.X + fPosition - 20, RectAxis.Y + RectAxis.Height + _Int32AxisScaleLength - 2, 40f, 18f);
                    LocInterval = 0f - fIntervalM * nPrecision;
                    string StrInterval = LocInterval.ToString();
                    fFontSize = ShareElement.GetSuitableFontSize(backBufferGraphics, "微软雅黑", StrInterval, new Rectangle((int)rectangleF.X, (int)rectangleF.Y, (int)rectangleF.Width, (int)rectangleF.Height), 12f, 1f);
                    DrawLabel(backBufferGraphics, StrInterval, fFontSize, rectangleF, formatVerVertical);
                    for (int n5HengSub = 0; n5HengSub < 5; n5HengSub++)
                    {
                        backBufferGraphics.DrawLine(pen, new System.Drawing.PointF(RectAxis.X + fPosition + fIntervalPixel / 5 * n5HengSub, (float)(RectAxis.Y + RectAxis.Height)), new System.Drawing.PointF(RectAxis.X + fPosition + fIntervalPixel / 5 * n5HengSub, (float)(RectAxis.Y + RectAxis.Height + _Int32AxisScaleLength - 2)));
                    }
                    nPrecision++;
                    fPosition = fPosition - fIntervalPixel;
                }
                fPosition = fPosition + fIntervalPixel;
                if (fPosition > fIntervalPixel / 5)
                {
                    float fSubPosition = fPosition - fIntervalPixel / 5;
                    while (fSubPosition > 0)
                    {
                        backBufferGraphics.DrawLine(pen, new System.Drawing.PointF(RectAxis.X + fSubPosition, (float)(RectAxis.Y + RectAxis.Height)), new System.Drawing.PointF(RectAxis.X + fSubPosition, (float)(RectAxis.Y + RectAxis.Height + _Int32AxisScaleLength - 2)));
                        fSubPosition = fSubPosition - fIntervalPixel / 5;
                    }
                }

                //绘制桩头后刻度线
                fPosition = fPilePremierPosition + fIntervalPixel;
                nPrecision = 1;
                while (fPosition < RectAxis.Width || Math.Abs(fPosition - RectAxis.Width) < 0.000001f)
                {
                    backBufferGraphics.DrawLine(pen, new System.Drawing.PointF(RectAxis.X + fPosition, (float)(RectAxis.Y + RectAxis.Height)), new System.Drawing.PointF(RectAxis.X + fPosition, (float)(RectAxis.Y + RectAxis.Height + _Int32AxisScaleLength)));
                    RectangleF rectangleF = new RectangleF(RectAxis.X + fPosition - 20, RectAxis.Y + RectAxis.Height + _Int32AxisScaleLength - 2, 40f, 18f);
                    string StrInterval = (fIntervalM * nPrecision).ToString();
                    fFontSize = ShareElement.GetSuitableFontSize(backBufferGraphics, "微软雅黑", StrInterval, new Rectangle((int)rectangleF.X, (int)rectangleF.Y, (int)rectangleF.Width, (int)rectangleF.Height), 12f, 1f);
                    DrawLabel(backBufferGraphics, StrInterval, fFontSize, rectangleF, formatVerVertical);
                    for (int n5HengSub = 0; n5HengSub < 5; n5HengSub++)
                    {
                        backBufferGraphics.DrawLine(pen, new System.Drawing.PointF(RectAxis.X + fPosition - fIntervalPixel / 5 * n5HengSub, (float)(RectAxis.Y + RectAxis.Height)), new System.Drawing.PointF(RectAxis.X + fPosition - fIntervalPixel / 5 * n5HengSub, (float)(RectAxis.Y + RectAxis.Height + _Int32AxisScaleLength - 2)));
                    }
                    nPrecision++;
                    fPosition = fPosition + fIntervalPixel;
                }
                fPosition = fPosition - fIntervalPixel;
                //倒数第二个刻度小于刻度区的宽度
                if (Math.Abs(fPosition - RectAxis.Width) >= 0.000001f)
                {
                    float fSubPosition = fPosition + fIntervalPixel / 5;
                    while (fSubPosition < RectAxis.Width || Math.Abs(fSubPosition - RectAxis.Width) < 0.000001f)
                    {
                        backBufferGraphics.DrawLine(pen, new System.Drawing.PointF(RectAxis.X + fSubPosition, (float)(RectAxis.Y + RectAxis.Height)), new System.Drawing.PointF(RectAxis.X + fSubPosition, (float)(RectAxis.Y + RectAxis.Height + _Int32AxisScaleLength - 2)));
                        fSubPosition = fSubPosition + fIntervalPixel / 5;
                    }
                }
                // Unit label chosen by ComputeUnit, placed under the right end of the axis.
                RectangleF rectangleF3 = new RectangleF(RectAxis.X + RectAxis.Width - 20, RectAxis.Y + RectAxis.Height + _Int32AxisScaleLength - 2, 30f, 18f);
                fFontSize = ShareElement.GetSuitableFontSize(backBufferGraphics, "微软雅黑", Unit, new Rectangle((int)rectangleF3.X, (int)rectangleF3.Y, (int)rectangleF3.Width, (int)rectangleF3.Height), 12f, 1f);
                DrawLabel(backBufferGraphics, Unit, fFontSize, rectangleF3, formatHor);
            }
        }
        /// <summary>
        /// 单位处理
        /// </summary>
        private void ComputeUnit()
        {
            // Total duration in sample-interval units, labelled us at first: 2048 samples at 10
            // give 20480, so the loop moves to ms with divisor 1000; 2,000,000 would go on to s
            // with divisor 1,000,000.
            float fUnit = _Int32SampleNumber * _FSampleInterval;
            Unit = "us";
            m_ndividedby = 1;
            while (fUnit >= 1000)
            {
                fUnit /= 1000;
                if (Unit == "us")
                {
                    Unit = "ms";
                    m_ndividedby *= 1000;
                }
                else if (Unit == "ms")
                {
                    Unit = "s";
                    m_ndividedby *= 1000;
                }
                else
                {
                    // Seconds is the largest unit, so the loop stops here even if the value is
                    // still 1000 or more.
                    break;
                }
            }
        }

        /// <summary>
        /// Creates and disposes a font and a black brush for each label, drawing the text inside
        /// the given rectangle with the given alignment.
        /// </summary>
        private static void DrawLabel(Graphics g, string text, float fontSize, RectangleF rect, System.Drawing.StringFormat format)
        {
            using (Font font = new Font("微软雅黑", fontSize))
            using (SolidBrush brush = new SolidBrush(Color.Black))
            {
                g.DrawString(text, font, brush, rect, format);
            }
        }

        private void DrawWave(Graphics backBufferGraphics, Pen pen, System.Drawing.Rectangle RectAxis)
        {
            // Draws the curve only when data is usable and the vertical scale is non-zero.
            if (CheckParaOK() && (_LFpixelRadioY > 0.000000001))
            {
                // Above 1024 samples only every decimateFactor-th sample is joined, keeping about
                // 1024 segments: 4096 samples give factor 4 and segments 0-4, 4-8 and so on.
                // Integer division means 1500 samples give factor 1, so every sample is joined.
                int decimateFactor = 1;
                if (_Int32SampleNumber > 0x400)
                {
                    decimateFactor = _Int32SampleNumber / 0x400;
                }
                int num14 = decimateFactor;
                // Each step draws a line from sample num14-decimateFactor to num14; the loop stops
                // before num14 reaches the sample count, so indices stay in range and samples
                // after the last full step are not joined.
                while (num14 < _Int32SampleNumber)
                {
                    int num8 = num14 - decimateFactor;
                    int num10 = num14;
                     // Y is measured down from the top: a value of _FmaxY lands on the top edge
                     // and -_FmaxY on the bottom edge.
                     System.Drawing.PointF point = new System.Drawing.PointF(RectAxis.X + (float)(_LFpixelRadioX * (num14 - decimateFactor)), (float)(RectAxis.Y + ((_FmaxY - FAYData[num8]) * _LFpixelRadioY)));
                    System.Drawing.PointF tf2 = new System.Drawing.PointF(RectAxis.X + (float)(_LFpixelRadioX * num14), (float)(RectAxis.Y + ((_FmaxY - FAYData[num10]) * _LFpixelRadioY)));
                    Pen DrawSub = new Pen(Color.Red);
                    backBufferGraphics.DrawLine(DrawSub, point, tf2);
                    DrawSub.Dispose();
                    num14 += decimateFactor;
                }

            }
        }

        /// <summary>
        /// Maps a mouse x offset inside the plot to a sample index, rounding up when a sample spans
        /// more than one pixel and truncating otherwise, then clamping below at 0. Indices from
        /// _Int32SampleNumber-2 up snap to the last sample. When the index does not map back to the
        /// same pixel, it moves one sample back (wide samples) or forward (narrow samples) if that
        /// neighbour's magnitude is not larger.
        /// </summary>
        private int GetCurIndex(double _DFMouseMoveX)
        {
            int nCurveInterval = 0;
            if (_LFpixelRadioX > 1.0)
            {
                nCurveInterval = (int)Math.Ceiling((double)(_DFMouseMoveX / _LFpixelRadioX));
            }
            else
            {
                nCurveInterval = (int)(_DFMouseMoveX / _LFpixelRadioX);
            }
            if (nCurveInterval < 0)
            {
                nCurveInterval = 0;
            }
            else if (nCurveInterval >= (_Int32SampleNumber - 2))
            {
                nCurveInterval = _Int32SampleNumber - 1;
            }
            else if (GetXByCurIndex(nCurveInterval) != (int)_DFMouseMoveX)
            {
                if (_LFpixelRadioX > 1.0)
                {
                    if (Math.Abs(FAYData[nCurveInterval - 1]) <= Math.Abs(FAYData[nCurveInterval]))
                    {
                        nCurveInterval--;
                    }
                }
                else if (Math.Abs(FAYData[nCurveInterval + 1]) <= Math.Abs(FAYData[nCurveInterval]))
                {
                    nCurveInterval++;
                }
            }
            return nCurveInterval;
        }

        /// <summary>
        /// Inverse mapping of GetCurIndex: truncates when there is more than one pixel per sample
        /// and rounds up otherwise, never below 0. At 2.5 pixels per sample index 3 gives 7; at 0.5
        /// it gives ceil(1.5) = 2.
        /// </summary>
        public int GetXByCurIndex(int CurIndex)
        {
            int Xloc = 0;
            if (_LFpixelRadioX > 1.0)
            {
                Xloc = (int)(CurIndex * _LFpixelRadioX);
            }
            else
            {
                Xloc = (int)Math.Ceiling((double)(CurIndex * _LFpixelRadioX));
            }
            if (Xloc < 0)
            {
                Xloc = 0;
            }
            return Xloc;
        }
    }
}
