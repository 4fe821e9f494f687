/*
 * Draws a WPF panel that shows either one column of pile-test wave readings, a column of
 * frequency-analysis readings, or a colour scale with value labels, chosen by Int32MessageType.
 * Callers push values with SetWaveMsgValue or SetAnalyseWaveMsgValue; these only store them, so a
 * redraw comes from a size change, from setting IsReDraw to true, or from SetTimePrequencyMax.
 * OnPropertyChanged queues RefreshStaff on the dispatcher, which snapshots the actual size, paints
 * a new WriteableBitmap through GDI+ in DrawWaveMsg, and invalidates the visual. OnRender then
 * stretches that bitmap over the snapshotted size.
 */
using System;
using System.Windows;
using System.Windows.Ink;
using System.Windows.Media;
using System.Windows.Media.Imaging;
using System.Drawing.Imaging;
using System.Drawing;
using Pen = System.Drawing.Pen;
using PixelFormat = System.Drawing.Imaging.PixelFormat;

namespace GARNOMEX
{
    /// <summary>
    /// 时域波形、速度波形绘图控件
    /// </summary>
    public class PRTCurveMessage : FrameworkElement
    {
        /// <summary>
        /// Passed to the font-fitting helper as a size limit in DrawAnalyseDisplayMsg; the result
        /// is then capped at 8 there anyway.
        /// </summary>
        private readonly float FFONTSIZE = 10;
        private readonly string SFONTFAMILY = "微软雅黑"; //绘图字体
        /// <summary>
        /// Set when a redraw is queued and cleared at the start of RefreshStaff, so further sampled
        /// property changes queue at most one extra RefreshStaff while one is pending.
        /// </summary>
        bool _bsampleStatusDirty = false;
        /// <summary>
        /// Replaced with a new bitmap on every DrawWaveMsg; OnRender draws nothing while it is
        /// still null, for example before the first refresh or when the size guard returns early.
        /// </summary>
        WriteableBitmap _waveMsgBitmap = null;
        /// <summary>
        /// Snapshots of ActualHeight and ActualWidth taken in SetValue; both the bitmap size and
        /// the OnRender target rectangle use them, so they stay in step.
        /// </summary>
        double _FactualHeight = 200;//控件的实际高度
        double _FactualWidth = 80;//控件的实际宽度
        /// <summary>
        /// Reserved strip at the bottom: it is left unfilled below the background in the multi-wave
        /// view and is subtracted from the text bands in DrawAnalyseDisplayMsg.
        /// </summary>
        int _Int32BottomMargin = 15; //控件底部增加的高度,为15个像素
        /// <summary>
        /// In the single-wave view, 0 gives the pale grey background, other even values the light
        /// blue one, and odd values no fill at all.
        /// </summary>
        int _Int32CurrentIndex=0;//索引

        /// <summary>
        /// Selects the label of the first row and which of _FA, _FV or _FD fills the third row; any
        /// other value leaves both rows empty.
        /// </summary>
        int _mInt32Integral = 1;//积分导数标志:0是位移 1是速度 2是加速度
       
        //传感器的测试数据--时域波
        float _FA = 0f;//力
        float _FV = 0f;//速度
        float _FD = 0f;//位移
        float _FT = 0f;//实测
        float _FDL = 0f;//动测--桩长
        float _FL = 0f;//静测的桩长
        float _PT = 0f;//峰值
        float _WS = 0f;//波速
        float _MS = 0f;//测试波速
        /// <summary>
        /// Shown in the first row; very large or very small non-zero magnitudes switch to exponent
        /// notation.
        /// </summary>
        float _MAX = 0f;//幅值max

        /// <summary>
        /// Read during drawing only, so a new value shows after the next refresh.
        /// </summary>
        public int Int32BottomMargin
        {
            get { return _Int32BottomMargin; }
            set { _Int32BottomMargin = value; }
        }

        /// <summary>
        /// 字符大小
        /// </summary>
        public float FFontSize
        {
            // Backing field m_fontSize is used by the wave-reading rows and the colour-scale
            // labels; the analysis rows compute their own size.
            get
            {
                return m_fontSize;
            }
            set
            {
                m_fontSize = value;
            }
        }
        //传感器的测试数据--频域波
        float m_fFmax = 0;//最大频率幅值
        float m_fF = 0;//频率
        float m_fFA = 0;//频率幅值
        float m_fFDFre = 0;//频差
        float m_fDLen = 0;//计算长度

        /// <summary>
        /// 显示信息最大宽度
        /// </summary>
        int _Int32DisplayFontLength = 0;   //自适应这个值
        /// <summary>
        /// When it is positive and smaller than the control height, it limits the message area
        /// height, which is also capped by _Int32DisplayMsgLength.
        /// </summary>
        public int Int32DisplayFontLength
        {
            get
            {
                return _Int32DisplayFontLength;
            }
            set
            {
                _Int32DisplayFontLength = value;
            }
        }
        /// <summary>
        /// 最大频率
        /// </summary>
        int m_Int32TimeQuencyMax = 80;
        /// <summary>
        /// 字符大小
        /// </summary>
        float m_fontSize = 8;
        /// <summary>
        /// Upper bound in pixels for the height of the message area. Example: height 300 with
        /// Int32DisplayFontLength 0 gives 190, while height 150 gives 150.
        /// </summary>
        private int _Int32DisplayMsgLength=190;

        /// <summary>
        /// Registers IsReDraw with the sampling metadata so that OnPropertyChanged can recognise
        /// it, default false.
        /// </summary>
        static PRTCurveMessage()
        {
            IsReDrawProperty =
               DependencyProperty.Register(
                   "IsReDraw",//属性名称
                   typeof(bool),//参数类型
                   typeof(PRTCurveMessage),//属性拥有者类型
                   new SampleMetadata(
                       false,//默认值
                       SampleMetadataOptions.SampleOption//信号属性
                   )//扩展的元数据
               );
            // Lets a style keyed on this type be used as the default style.
            DefaultStyleKeyProperty.OverrideMetadata(
                typeof(PRTCurveMessage),
                new FrameworkPropertyMetadata(typeof(PRTCurveMessage)));
        }
        /// <summary>
        /// Top label of the colour scale; the other labels are integer fractions of it.
        /// </summary>
        public int Int32TimeQuencyMax
        {
            get
            {
                return m_Int32TimeQuencyMax;
            }
            set
            {
                m_Int32TimeQuencyMax = value;
            }
        }
        /// <summary>
        /// Stored only; takes effect on the next redraw.
        /// </summary>
        public int Int32CurrentIndex
        {
            get
            {
                return _Int32CurrentIndex;
            }
            set
            {
                _Int32CurrentIndex = value;
            }
        }
        /// <summary>
        /// 1 selects the wave readings, 2 the analysis readings, 3 the colour scale; other values
        /// draw only the background.
        /// </summary>
        int _Int32MessageType = 1;//信息类型 1 波数和频率
        public int Int32MessageType
        {
            get
            {
                return _Int32MessageType;
            }
            set
            {
                _Int32MessageType = value;
            }
        }
        //波形是否重画的属性定义;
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
        /// Assigned once in the static constructor before any instance can read it.
        /// </summary>
        public static readonly DependencyProperty IsReDrawProperty;

        /// <summary>
        /// Every path that redraws goes through a dispatcher BeginInvoke, so the repaint runs later
        /// on the UI thread rather than inside the property change.
        /// </summary>
        protected override void OnPropertyChanged(DependencyPropertyChangedEventArgs e)
        {
            base.OnPropertyChanged(e);
            //都是相同的采样率，不发生变化的话可以直接返回。
            if (e.NewValue == e.OldValue)
            {
                return;
            }
            // Size changes always queue a refresh, even if one is already pending, because the
            // bitmap must be rebuilt at the new size.
            String strPropName = e.Property.Name;
            //监听宽高的变化。宽高变化的话我们修改采样间隔
            if (String.Compare(strPropName, "ActualHeight") == 0 || String.Compare(strPropName, "ActualWidth") == 0)
            {
                // Marks a redraw as pending so the sampled-property branch below does not queue
                // another.
                _bsampleStatusDirty = true;
                this.Dispatcher.BeginInvoke(
                   new SampleOptionChangedDelegate(RefreshStaff));
                return;
            }

            //重画标志置位时刷新
            if (String.Compare(strPropName, "IsReDraw") == 0 && IsReDraw == true)
            {
                this.Dispatcher.BeginInvoke(new SampleOptionChangedDelegate(RefreshStaff));
                return;
            }
            // Any other property registered with SampleMetadata and the SampleOption flag queues a
            // single deferred refresh; properties with ordinary metadata fall through without
            // effect.
            SampleMetadata smMetaData = e.Property.GetMetadata(typeof(PRTCurveMessage)) as SampleMetadata;
            if (smMetaData != null)
            {
                if (smMetaData.Options.HasFlag(SampleMetadataOptions.SampleOption) && _bsampleStatusDirty == false)
                {
                    _bsampleStatusDirty = true;
                    //有信号属性值改变的话我们延时更新。
                    this.Dispatcher.BeginInvoke(new SampleOptionChangedDelegate(RefreshStaff));
                }
            }
        }

        protected override void OnRender(DrawingContext drawingContext)
        {
            base.OnRender(drawingContext);
            // The bitmap is drawn over the size snapshot from the last refresh, so between a
            // resize and its queued refresh it is stretched to the old size.
            if (_waveMsgBitmap != null)
            {

                // Aliased edges stop the bitmap from being smoothed when it is placed.
                SetValue(
                  RenderOptions.EdgeModeProperty,
                  EdgeMode.Aliased
                  );
                // The bitmap has 96 dpi, so at that scale one bitmap pixel matches one
                // device-independent unit.
                drawingContext.DrawImage(_waveMsgBitmap, new Rect(0, 0, _FactualWidth, _FactualHeight));
            }
        }

        //绘制信息面板
        void DrawWaveMsg()
        {
            //修正高度错误调成时导致的绘图错误
            if ((int)(_FactualHeight - 1) < 1 || (int)(_FactualWidth - 1) < 3)
            {
                // Returns early when the height is below 2 or the width below 4, leaving the
                // previous bitmap in place.
                return;
            }

            _waveMsgBitmap = null;
            // Created at the snapshot size each time; if the helper returns null, nothing is drawn
            // and the old bitmap reference has already been cleared.
            _waveMsgBitmap = DrawImageTool.CreateWriteableBitmap((int)_FactualWidth, (int)_FactualHeight, 96, 96);
            if (_waveMsgBitmap == null)
            {
                return;
            }

            int iWidth = (int)_FactualWidth;
            int iHeight = (int)_FactualHeight;
            // The back buffer is only valid for writing while locked; Unlock follows AddDirtyRect
            // at the end.
            _waveMsgBitmap.Lock();
            // The GDI+ bitmap writes straight into the WPF back buffer with its stride, treating
            // the pixels as 24-bit RGB, so the layout of the created bitmap must match for the
            // colours and rows to line up.
            using (Bitmap backBufferBitmap = new Bitmap(iWidth,
                      iHeight,
                      _waveMsgBitmap.BackBufferStride,
                      PixelFormat.Format24bppRgb,
                      _waveMsgBitmap.BackBuffer))
            {
                using (Graphics backBufferGraphics =
                      Graphics.FromImage(backBufferBitmap))
                {
                    //图像的设置
                    backBufferGraphics.SmoothingMode = App.MSMOOTHINGMODE;
                    backBufferGraphics.CompositingQuality = App.MCOMPOSITINGQUALITY;
                    backBufferGraphics.InterpolationMode = App.MINTERPOLATIONMODE;

                    #region 基本参数
                    Pen pen = new Pen(System.Drawing.Color.FromArgb(71, 163, 248));
                    pen.Width = 0.5f;
                    // Starts one pixel to the left so the fill also covers column 0 without a
                    // seam.
                    Rectangle rectDisplay = new Rectangle(-1, 0, iWidth, iHeight);
                    //常规矩形
                    int rectHeight = _Int32DisplayMsgLength;
                    // Chooses the message height: min(Int32DisplayFontLength, 190) when that
                    // length is positive and below the height, otherwise min(height, 190).
                    // Example: height 300 and length 120 give 120; length 250 gives 190.
                    if (_Int32DisplayFontLength < iHeight && _Int32DisplayFontLength > 0)
                    {
                        if (_Int32DisplayFontLength > _Int32DisplayMsgLength)
                        {
                            rectHeight = _Int32DisplayMsgLength;
                        }
                        else
                        {
                            rectHeight = _Int32DisplayFontLength;
                        }
                    }
                    else if (iHeight > _Int32DisplayMsgLength)
                    {
                        rectHeight = _Int32DisplayMsgLength;
                    }
                    else
                    {
                        rectHeight = iHeight;
                    }
                    // Inset by one pixel at the top and left, and three in width, so the separator
                    // lines stay inside the bitmap.
                    Rectangle rectDisplayMsg = new Rectangle(1, 1, iWidth - 3, rectHeight);
                    #endregion

                    //绘制背景
                    if (((Application.Current.MainWindow) as MainWindow).myMainView.curveStaff.EDisplayView == DisplayView.SingleWave)
                    {
                        // The view mode is read from the main window's curve control at draw time,
                        // so a change there shows only on the next redraw.
                        if (_Int32CurrentIndex == 0)
                        {
                            using (SolidBrush coordinateBrush = new SolidBrush(System.Drawing.Color.FromArgb(245, 245, 249)))
                            backBufferGraphics.FillRectangle(coordinateBrush, rectDisplay);
                        }
                        else if (_Int32CurrentIndex % 2 == 0)
                        {
                            using (SolidBrush coordinateBrush = new SolidBrush(System.Drawing.Color.FromArgb(220, 238, 255)))
                            backBufferGraphics.FillRectangle(coordinateBrush, rectDisplay);
                        }
                    }
                    else
                    {
                        // In other views the bottom margin plus 3 pixels is left unfilled.
                        Rectangle rectDisplay2 = new Rectangle(-1, 0, iWidth, iHeight - _Int32BottomMargin - 3);
                        using (SolidBrush coordinateBrush = new SolidBrush(System.Drawing.Color.FromArgb(220, 238, 255)))
                        backBufferGraphics.FillRectangle(coordinateBrush, rectDisplay2);
                    }


                    // Each message type fills the same bitmap; only one branch matches any given
                    // value.
                    if (_Int32MessageType == 1)
                    {
                        DrawDisplayMsg(backBufferGraphics, pen, rectDisplayMsg);
                    }
                    if (_Int32MessageType == 2)
                    {
                        DrawAnalyseDisplayMsg(backBufferGraphics, pen, rectDisplayMsg);
                    }

                    //时频图的信息主体
                    if (_Int32MessageType == 3)
                    {
                        // The colour scale is offset 10 pixels right and 20 down and made 48
                        // pixels shorter, which leaves room for the top and bottom labels.
                        Rectangle rect = new Rectangle(rectDisplay.X + 10, rectDisplay.Y + (15 + 5), rectDisplay.Width, rectDisplay.Height - 48);
                        DrawTimePrequencyRuler(backBufferGraphics, pen, rect);
                    }

                    pen.Dispose();
                    backBufferGraphics.Flush();
                    backBufferGraphics.Dispose();
                }
            }
            // Marks the whole bitmap as changed so WPF copies the new back buffer on the next
            // render.
            _waveMsgBitmap.AddDirtyRect(new Int32Rect(0, 0, iWidth, iHeight));
            _waveMsgBitmap.Unlock();
        }
        /// <summary>
        /// 设置时频标尺的最大值
        /// </summary>
        /// <param name="max"></param>
        public void SetTimePrequencyMax(int max)
        {
            // Stored, then IsReDraw is set to true, which queues RefreshStaff through
            // OnPropertyChanged when it was false.
            m_Int32TimeQuencyMax = max;
            IsReDraw = true;
        }
        /// <summary>
        /// Draws a vertical colour bar one third of the rectangle wide, with five value labels to
        /// its right.
        /// </summary>
        private void DrawTimePrequencyRuler(Graphics backBufferGraphics, Pen pen, Rectangle rectangle)
        {
            // Builds the palette at 256 rows and lets DrawImage stretch it to the rectangle
            // height, so each palette entry covers a band of rows rather than one pixel.
            Bitmap bit = new Bitmap(rectangle.Width / 3, 256, System.Drawing.Imaging.PixelFormat.Format32bppArgb);
            //设置图片中每一个像素的颜色
            for (int i = 0; i < 256; i++)
            {
                for (int j = 0; j < rectangle.Width / 3; j++)
                {
                    // Row i takes palette entry 255 - i, so the top row shows entry 255 and the
                    // bottom row entry 0; components in 0..1 are scaled to 0..255.
                    int r = (int)((App.PRTWaveParaMsg.color[255 - i].r * 255));
                    int g = (int)((App.PRTWaveParaMsg.color[255 - i].g * 255));
                    int b = (int)((App.PRTWaveParaMsg.color[255 - i].b * 255));

                    bit.SetPixel(j, i, System.Drawing.Color.FromArgb(r, g, b));
                }
            }
            // Stretched to a third of the width and the full rectangle height.
            backBufferGraphics.DrawImage(bit, rectangle.X, rectangle.Y, rectangle.Width / 3, rectangle.Height);
            bit.Dispose();
            // Walks every row but only draws at the rows where a label belongs; with a zero or
            // negative height no labels are drawn.
            for (int i = 0; i < rectangle.Height; i++)
            {
                // A 40 by 20 box centred on row i, 2 pixels right of the colour bar.
                Rectangle instanceRectangle = new Rectangle(rectangle.X + rectangle.Width / 3 + 2, rectangle.Y + i - 10, 40, 20);

                StringFormat stringFormat = new StringFormat(StringFormatFlags.NoWrap);
                stringFormat.LineAlignment = StringAlignment.Center;
                stringFormat.Alignment = StringAlignment.Near;
                // Labels use integer division. Example: a maximum of 80 gives 80, 60, 40, 20 and 0
                // from top to bottom, while 90 gives 90, 67, 45, 22 and 0.
                if (i == rectangle.Height / 4)
                {
                    string instance = ((Int32TimeQuencyMax * 3) / 4).ToString();
                    backBufferGraphics.DrawString(instance, new System.Drawing.Font(new System.Drawing.FontFamily(SFONTFAMILY), m_fontSize, System.Drawing.FontStyle.Regular), new SolidBrush(System.Drawing.Color.FromArgb(71, 163, 248)), instanceRectangle, stringFormat);
                }
                if (i == rectangle.Height / 2)
                {
                    string instance = (Int32TimeQuencyMax / 2).ToString();
                    backBufferGraphics.DrawString(instance, new System.Drawing.Font(new System.Drawing.FontFamily(SFONTFAMILY), m_fontSize, System.Drawing.FontStyle.Regular), new SolidBrush(System.Drawing.Color.FromArgb(71, 163, 248)), instanceRectangle, stringFormat);
                }
                if (i == (rectangle.Height * 3) / 4)
                {
                    string instance = (Int32TimeQuencyMax / 4).ToString();
                    backBufferGraphics.DrawString(instance, new System.Drawing.Font(new System.Drawing.FontFamily(SFONTFAMILY), m_fontSize, System.Drawing.FontStyle.Regular), new SolidBrush(System.Drawing.Color.FromArgb(71, 163, 248)), instanceRectangle, stringFormat);
                }
                // The bottom label is lifted by 4 pixels so it is not clipped at the lower edge.
                if (i == rectangle.Height - 1)
                {
                    instanceRectangle.Y = instanceRectangle.Y - 4;//上下偏移
                    string instance = (0).ToString();
                    backBufferGraphics.DrawString(instance, new System.Drawing.Font(new System.Drawing.FontFamily(SFONTFAMILY), m_fontSize, System.Drawing.FontStyle.Regular), new SolidBrush(System.Drawing.Color.FromArgb(71, 163, 248)), instanceRectangle, stringFormat);
                }
                // The top label is pushed down by 4 pixels for the same reason at the upper edge.
                if (i == 0)
                {
                    instanceRectangle.Y = instanceRectangle.Y + 4;//上下偏移
                    string instance = Int32TimeQuencyMax.ToString();
                    backBufferGraphics.DrawString(instance, new System.Drawing.Font(new System.Drawing.FontFamily(SFONTFAMILY), m_fontSize, System.Drawing.FontStyle.Regular), new SolidBrush(System.Drawing.Color.FromArgb(71, 163, 248)), instanceRectangle, stringFormat);
                }
            }
        }

        /// <summary>
        /// 绘制波数据的显示详细内容
        /// </summary>
        private void DrawDisplayMsg(Graphics backBufferGraphics, Pen pen, Rectangle rectDisplayMsg)
        {
            //设置字符的偏移
            StringFormat stringFormat = new StringFormat(StringFormatFlags.NoWrap);
            // Text sits at the bottom of each band, just above its separator line.
            stringFormat.LineAlignment = StringAlignment.Far;
            stringFormat.Alignment = StringAlignment.Near;

            // Divides the area into seven equal bands using integer division, draws six separators
            // and fills bands 1 to 6, leaving the seventh empty. Example: height 190 gives
            // 27-pixel bands with lines at y = 28, 55, 82 and so on.
            for (int i = 1; i < 7; i++)
            {
                backBufferGraphics.DrawLine(pen, rectDisplayMsg.X, rectDisplayMsg.Y + ((rectDisplayMsg.Height) / 7) * i, rectDisplayMsg.X + rectDisplayMsg.Width, rectDisplayMsg.Y + (rectDisplayMsg.Height) / 7 * i);
                RectangleF tRectF = new RectangleF(rectDisplayMsg.X, rectDisplayMsg.Y + (rectDisplayMsg.Height) / 7 * (i - 1), rectDisplayMsg.Width, rectDisplayMsg.Height / 7);
                //内容
                string instance = string.Empty;
                switch (i)
                {
                    case 1:
                        // Only 0, 1 and 2 set a label; other values leave the row with the number
                        // alone.
                        if (_mInt32Integral == 0)
                        {
                            instance = "Dmax:";
                        }
                        if (_mInt32Integral == 1)
                        {
                            instance = "Vmax:";
                        }
                        if (_mInt32Integral == 2)
                        {
                            instance = "Amax:";
                        }

                        // Exponent form is used above 1000 in magnitude or for non-zero values
                        // below 0.01. Exactly 0 prints as 0.00, and 0.005 prints as 5.00E-003.
                        if (_MAX > 1000 || _MAX < -1000 || ((_MAX < 0.01 && _MAX > 0) || (_MAX < 0 && _MAX > -0.01)))
                        {
                            instance += _MAX.ToString("E2");
                        }
                        else
                        {
                            instance += _MAX.ToString("f2");
                        }
                        break;
                    case 2:
                        // Peak value followed by the measured value in brackets, both with no
                        // decimals.
                        instance = "T:" + ShareElement.ToString(_PT,0) + "[" + ShareElement.ToString(_FT,0) + "]us";
                        break;
                    case 3:
                        if (_mInt32Integral == 0)
                        {
                            // In mode 0 the row shows _FA and only the 1000 limit switches to
                            // exponent form.
                            if (_FA > 1000 || _FA < -1000)
                            {
                                instance = "D:" + _FA.ToString("E2");
                            }
                            else
                            {
                                instance = "D:" + _FA.ToString("f2");
                            }
                        }
                        if (_mInt32Integral == 1)
                        {
                            // In mode 1 any magnitude below 0.1, including 0, uses exponent form,
                            // so 0 prints as 0.00E+000.
                            if (_FV > 1000 || _FV < -1000 || (_FV < 0.1 && _FV > -0.1))
                            {
                                instance = "V:" + _FV.ToString("E2");
                            }
                            else
                            {
                                instance = "V:" + _FV.ToString("f2");
                            }
                        }
                        if (_mInt32Integral == 2)
                        {
                            // In mode 2 the row shows _FD, and magnitudes below 0.01, including 0,
                            // use exponent form.
                            if (_FD > 1000 || _FD < -1000 || (_FD < 0.01 && _FD > -0.01))
                            {
                                instance = "A:" + _FD.ToString("E2");
                            }
                            else
                            {
                                instance = "A:" + _FD.ToString("f2");
                            }
                        }
                        break;
                    case 4:
                        // Decimal places come from the system settings, shared with row 6 and the
                        // analysis dLen row.
                        instance = "dL:" + ShareElement.ToString(_FDL,App.PRTSystemSetData.PileLengthDecimal);
                        break;
                    case 5:
                        // Without a confirmed pile length, the bracket repeats _WS; once
                        // confirmed, it shows _MS.
                        if (!App.PRTWaveParaMsg.BIsSurePileLength)
                        {
                            instance = "C:" + ShareElement.ToString(_WS, 0) + "m/s[" + ShareElement.ToString(_WS, 0) + "]";
                        }
                        else
                        {
                            instance = "C:" + ShareElement.ToString(_WS, 0) + "m/s[" + ShareElement.ToString(_MS, 0) + "]";
                        }
                        break;
                    case 6:
                        instance = "L:" + ShareElement.ToString(_FL,App.PRTSystemSetData.PileLengthDecimal);
                        break;
                }
                // Font and brush are created and disposed for each row.
                using (System.Drawing.Font font = new System.Drawing.Font(SFONTFAMILY, m_fontSize))
                using (SolidBrush brush = new SolidBrush(System.Drawing.Color.FromArgb(71, 163, 248)))
                    backBufferGraphics.DrawString(instance, font, brush, tRectF, stringFormat);
            }
        }
        /// <summary>
        /// 绘制频域分析数据的显示详细内容
        /// </summary>
        private void DrawAnalyseDisplayMsg(Graphics backBufferGraphics, Pen pen, Rectangle rectDisplayMsg)
        {
            //设置字符的偏移
            StringFormat stringFormat = new StringFormat(StringFormatFlags.NoWrap);
            // Bottom-aligned, left-aligned and without wrapping, the same as the wave readings.
            stringFormat.LineAlignment = StringAlignment.Far;
            stringFormat.Alignment = StringAlignment.Near;

            // One text band of (height - bottom margin) / 5, used only to pick a font size.
            RectangleF rectFSize = new RectangleF(rectDisplayMsg.X, rectDisplayMsg.Y + ((rectDisplayMsg.Height)-_Int32BottomMargin) / 5, rectDisplayMsg.Width, (rectDisplayMsg.Height - _Int32BottomMargin) / 5);
            string sInstance = "T:3000m/s[3000]";
            // Fits a sample string to one band, then caps the result at 8 so rows never grow past
            // it.
            float fSize = ShareElement.GetSuitableFontSize(backBufferGraphics, SFONTFAMILY, sInstance, new Rectangle((int)rectFSize.X, (int)rectFSize.Y, (int)rectFSize.Width, (int)rectFSize.Height), FFONTSIZE);
            if (fSize > 8)
            {
                fSize = 8;
            }
            for (int i = 1; i <= 5; i++)
            {
                // Separator lines use height / 5 spacing while text bands use (height - margin) /
                // 5, so text sits above its line. Example: height 190 and margin 15 give lines
                // every 38 pixels and text bands of 35 pixels starting at 0, 35, 70 and so on.
                backBufferGraphics.DrawLine(pen, rectDisplayMsg.X, rectDisplayMsg.Y + ((rectDisplayMsg.Height)) / 5 * i, rectDisplayMsg.X + rectDisplayMsg.Width, rectDisplayMsg.Y + (rectDisplayMsg.Height) / 5 * i);
                // Band i - 1 ends at 35·i in the example above, a few pixels above the matching
                // line.
                RectangleF tRectF = new RectangleF(rectDisplayMsg.X, rectDisplayMsg.Y + ((rectDisplayMsg.Height)-_Int32BottomMargin) / 5 * (i - 1), rectDisplayMsg.Width, (rectDisplayMsg.Height - _Int32BottomMargin) / 5);
                //内容
                string instance = string.Empty;
                switch (i)
                {
                    case 1:
                        instance = "Fmax: " + m_fFmax.ToString("f0") + "Hz";
                        break;
                    case 2:
                        instance = "F: " + m_fF.ToString("f0") + "Hz";
                        break;
                    case 3:
                        // Same exponent rule as the first wave row: above 1000 in magnitude or
                        // non-zero below 0.01.
                        if (m_fFA > 1000 || m_fFA < -1000 || ((m_fFA < 0.01 && m_fFA > 0) || (m_fFA < 0 && m_fFA > -0.01)))
                        {
                            instance = "FA: " + m_fFA.ToString("E2");
                        }
                        else
                        {
                            instance = "FA: " + m_fFA.ToString("f2");
                        }
                        break;
                    case 4:
                        instance = "dFre: " + m_fFDFre.ToString("f0") + "Hz";
                        break;
                    case 5:
                        instance = "dLen: " + ShareElement.ToString(m_fDLen, App.PRTSystemSetData.PileLengthDecimal) + "m";
                        break;
                }
                using (Font font = new Font(SFONTFAMILY, fSize))
                using (SolidBrush brush = new SolidBrush(System.Drawing.Color.FromArgb(71, 163, 248)))
                    backBufferGraphics.DrawString(instance, font, brush, tRectF, stringFormat);
            }
        }

        private void RefreshStaff()
        {
            // Cleared first so that property changes made during or after this refresh can queue
            // the next one.
            _bsampleStatusDirty = false;
            // The size snapshot must be taken before drawing, because DrawWaveMsg and OnRender
            // both read it.
            SetValue();
            DrawWaveMsg();
            // Requests OnRender, which draws the new bitmap.
            this.InvalidateVisual();

            // Reset so that the next assignment of true is a real change and queues another
            // refresh.
            IsReDraw = false;
        }
        /// <summary>
        /// 设置显示的数据
        /// </summary>
        /// <param name="Int32Integral"></param>
        /// <param name="FA"></param>
        /// <param name="FV"></param>
        /// <param name="FD"></param>
        /// <param name="FT"></param>
        /// <param name="FDL"></param>
        /// <param name="FL"></param>
        /// <param name="PF"></param>
        /// <param name="WS"></param>
        /// <param name="MS"></param>
        /// <param name="MAX"></param>
        public void SetWaveMsgValue(int Int32Integral,
                                    float FA, float FV, float FD,
        float FT, float FDL, float FL, float PF, float WS, float MS, float MAX, float fontSize = 0)
        {
            // A font size of 0 or less keeps the current m_fontSize.
            if (fontSize > 0)
            {
                this.FFontSize = fontSize;
            }
            // Only stores the values; nothing is redrawn until a resize or IsReDraw set to true
            // triggers RefreshStaff.
            _FA = FA;
            _FV = FV;
            _FD = FD;
            _FT = FT;
            _FDL = FDL;
            _FL = FL;

            _mInt32Integral = Int32Integral;
            // The PF argument is stored as the peak value shown first in row 2.
            _PT = PF;
            _WS = WS;
            _MS = MS;
            _MAX = MAX;
        }

        /// <summary>
        /// 设置频域的计算数据
        /// </summary>
        /// <param name="fFmax"></param>
        /// <param name="fF"></param>
        /// <param name="fFA"></param>
        /// <param name="fFDFre"></param>
        /// <param name="fDLen"></param>
        public void SetAnalyseWaveMsgValue(float fFmax, float fF, float fFA, float fFDFre, float fDLen)
        {
            // Only stores the values; they are shown on the next refresh when Int32MessageType is
            // 2.
            m_fFmax = fFmax;
            m_fF = fF;
            m_fFA = fFA;
            m_fFDFre = fFDFre;
            m_fDLen = fDLen;
        }

        private void SetValue()
        {
            // Copies the layout size so a redraw uses one consistent size even if layout changes
            // again before OnRender.
            _FactualHeight = this.ActualHeight;
            _FactualWidth = this.ActualWidth;
        }
        private void AdjustFontSizeByHeight()
        {
            // Thresholds are strict: height 220 gives 12, exactly 200 gives 11, and 100 or less
            // gives 8.
            if (ActualHeight > 300)
            {
                fontSize = 14;
            }
            else if (ActualHeight > 250)
            {
                fontSize = 13;
            }
            else if (ActualHeight > 200)
            {
                fontSize = 12;
            }
            else if (ActualHeight > 150)
            {
                fontSize = 11;
            }
            else if (ActualHeight > 100)
            {
                fontSize = 10;
            }
            else
            {
                fontSize = 8;
            }
        }
        /// <summary>
        /// Written only by AdjustFontSizeByHeight; it is separate from m_fontSize, which the
        /// drawing code reads.
        /// </summary>
        int fontSize = 14;
    }//Class_end
}//namespace_end
