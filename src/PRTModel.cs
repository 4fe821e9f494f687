/*
 * Draws a pile outline with defect markers through GDI+ straight into a WPF WriteableBitmap back
 * buffer, both for the screen and for report export. One of the SetValue overloads first copies a
 * channel's head and toe sample indices, toe shape, defect list, amplification settings and L/D
 * ratio from a PRTWavePara into fields. Property changes then queue RefreshStaff on the
 * dispatcher, which captures the element size, picks the background colour and calls DrawModel;
 * OnRender then draws the bitmap that DrawModel made. Every drawing path runs CalAllPosition
 * first, so the pixels-per-sample scale is set before GetXByCurIndex turns sample indices into x
 * positions. The export overloads reuse DrawHeadToTail and DrawDefect, either into a new bitmap or
 * into a caller's Graphics at a vertical offset, and the export flag switches defects to variants
 * that clear the outline before drawing.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Xml.Serialization;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Media.Imaging;
using Size = System.Windows.Size;
using System.Windows.Threading;
using System.Windows.Media.Animation;
using System.Windows.Shapes;
using System.Threading;
using Rectangle = System.Drawing.Rectangle;
using Point = System.Drawing.Point;
using Color = System.Drawing.Color;

namespace GARNOMEX
{
    public class PRTModel : FrameworkElement
    {
        #region  定义变量
        /// <summary>
        /// Drawn above the start of the amplified section, and only when _Int32Exponent is not 1
        /// and _bDrawPileHead is set.
        /// </summary>
        private string _Pilehead = "0m";                //桩头文字
        /// <summary>
        /// Set when a refresh is queued and cleared at the start of RefreshStaff, so several option
        /// changes made before the dispatcher runs lead to a single redraw.
        /// </summary>
        private bool _bsampleStatusDirty = false;      //焦点是否更改了
        private readonly string m_sFontFamily = "宋体";//桩头文字字体
        private float m_fontSize = 11;                 //字体大小
        /// <summary>
        /// Head and toe are sample indices along the wave, not pixels; CalAllPosition converts them
        /// through GetXByCurIndex into the pixel position fields below.
        /// </summary>
        private int _FXPilehead = 50;                   //桩头X位置
        private int _FXPileBottom = 50;       //桩尾X位置
        /// <summary>
        /// The horizontal margins bound the area that sample indices map onto. The usable width is
        /// the element width minus 3, minus both margins: a width of 600 with the defaults 95 and
        /// 10 leaves 492 pixels.
        /// </summary>
        private int _Int32RightMargin = 10;             //左右起始位置
        private int _Int32LeftMargin = 95;              //左右起始位置
        private int _Int32BottomMargin = 10;            //探头如果不处于最大时，计算公式改变
        private PileToeType _pileBottomType = GARNOMEX.PileToeType.FlatToe;  //zhuangui
        private bool _bDrawPileHead = false;
        private int _defectInterval = 8;                //缺陷宽度
        /// <summary>
        /// Pixel x of head and toe with the left margin already added; the drawing methods skip the
        /// body outline when both are equal.
        /// </summary>
        private float _FXPileheadPosition = 0;          //桩头真正像素X位置（位移后）
        private float _FXPileBottomPosition = 0;        //桩尾真正像素X位置（位移后）

        /// <summary>
        /// Samples per wave, the denominator of the pixel scale; zero makes the scale fall back to
        /// one pixel per sample.
        /// </summary>
        private int _WaveDataNumber = 1024;             //波形数据长度
        /// <summary>
        /// _FZoonRate is derived from _Int32ZoonRate by the parameterless SetValue. _Int32ZoonRate
        /// holds a level code (1 to 8 in that switch), and it is the value a mouse click passes to
        /// the main view.
        /// </summary>
        private float _FZoonRate = 1.0f;                //缩放倍率浮点类型
        private int _Int32ZoonRate = 100;               //缩放倍率
        /// <summary>
        /// An exponent of 1 selects the full-height body layout; any other value shrinks the body
        /// into the lower part and draws a flared outline from _Int32ExponentInitial to the toe.
        /// </summary>
        private int _Int32Exponent = 1;                 //指数放大倍数
        /// <summary>
        /// Pixels per sample, recomputed by CalAllPosition and by DrawDefect before any sample
        /// index is converted.
        /// </summary>
        private double _LFpixelRadioX = 1;              //X轴缩放倍率
        /// <summary>
        /// Size captured in RefreshStaff from ActualWidth and ActualHeight; all geometry reads
        /// these, so a drawing uses the size captured at refresh time rather than the live values.
        /// </summary>
        private double _DactualWidth = 0;               //实际宽度
        private double _DactualHeight = 0;              //实际高度
        private bool _IsReport = false;                 //是否是报告打印调用
        /// <summary>
        /// Bitmap that OnRender draws; DrawModel replaces it completely on every successful call.
        /// </summary>
        private WriteableBitmap _waveBitmap;                // = null;//波形Bitmap
        /// <summary>
        /// Defect list for the shown channel, replaced with a fresh copy by each SetValue overload
        /// that takes wave parameters; it is null until then, which the drawing methods check
        /// before drawing defects.
        /// </summary>
        private DefectDefine STDefectDefine;                //缺陷来源
        /// <summary>
        /// Defect and outline colours start out equal. DrawExportBitmap with a Graphics overwrites
        /// both, together with line style, thickness and font size, and those values stay in place
        /// for later on-screen draws.
        /// </summary>
        private System.Drawing.Color m_DefectColor = System.Drawing.Color.FromArgb(71, 163, 248); //缺陷颜色接口传值
        private System.Drawing.Color m_AnalogPileColor = System.Drawing.Color.FromArgb(71, 163, 248); //缺陷颜色接口传值
        private int _Int32CurrentSelectWave;            //当前波形索引
        /// <summary>
        /// Length-to-diameter ratio shown after the magnification label when m_BPIsShowDrawRatio is
        /// true; the SetValue overloads compute it and truncate it to an integer.
        /// </summary>
        private int _Int32DrawRatio = 1;                //L/D值
        /// <summary>
        /// Sample index where the amplified section begins; the flare curve and the head label
        /// start at its pixel position.
        /// </summary>
        private int _Int32ExponentInitial;              //指数放大起始位置
        /// <summary>
        /// 缺陷线条
        /// </summary>
        private int m_Int32DefectLineStyle;
        /// <summary>
        /// 缺陷线条
        /// </summary>
        private int m_Int32DefectLineThickness;

        /// <summary>
        /// The outline style indexes lstLineType. The outline thickness widens the pen the same way
        /// as the defect thickness, and it also widens the background band that the export defect
        /// drawings clear.
        /// </summary>
        private int m_Int32AnalogPileLineStyle;
        private int m_Int32AnalogPileLineThickness;

        /// <summary>
        /// Dash patterns chosen by a line style. The single-value first entry is drawn solid,
        /// because only entries with more than one value are assigned as DashPattern; the others
        /// alternate dash and gap lengths, such as 8 on and 8 off.
        /// </summary>
        private List<float[]> lstLineType = new List<float[]> {
                    new float[]{1f }
                ,new float[]{8f, 8f }
                ,new float[]{3f, 3f }
                ,new float[]{12f, 7f, 3f, 7f }
                ,new float[]{8f, 5f, 5f, 5f, 5f, 5f }
            };
        /// <summary>
        /// Used both to fill the bitmap and as the erase colour of the defect markers, so the erase
        /// strips only vanish when it matches the background actually painted.
        /// </summary>
        private System.Drawing.Color m_backgroundColor = System.Drawing.Color.White; //背景颜色
        /// <summary>
        /// Selects the ForExport defect variants and a default pen width of 1 instead of 0.5; the
        /// caller sets it, and the drawing methods never change it.
        /// </summary>
        private bool _IsExportDrawDefect = false;//是否是用于导出的绘图
        private WriteableBitmap m_ExportBitmap;             //用于导出的Bitmap对象
        /// <summary>
        /// Curve index that selects this element's zoom level, background tint and amplification
        /// data; it is also sent to the main view on a click.
        /// </summary>
        private int _Int32curveIndex;//波形索引

        /// <summary>
        /// Three-state switch: only true appends the L/D text, while false and null both leave it
        /// out.
        /// </summary>
        public bool? m_BPIsShowDrawRatio;

        #endregion
        #region  定义属性
        public string Pilehead
        {
            get { return _Pilehead; }
            set { _Pilehead = value; }
        }
        /// <summary>
        /// Has an effect only in the amplified layout, where it chooses between a labelled head
        /// edge and a small tick.
        /// </summary>
        public bool BDrawPileHead
        {
            get { return _bDrawPileHead; }
            set { _bDrawPileHead = value; }
        }
        public int Int32RightMargin
        {
            get { return _Int32RightMargin; }
            set { _Int32RightMargin = value; }
        }

        /// <summary>
        /// Acts as the upper limit for the fitted label font sizes.
        /// </summary>
        public float FFontSize
        {
            get { return m_fontSize; }
            set { m_fontSize = value; }
        }
        public int Int32LeftMargin
        {
            get { return _Int32LeftMargin; }
            set { _Int32LeftMargin = value; }
        }

        public float FXPileHeadPosition
        {
            get { return _FXPileheadPosition; }
            set { _FXPileheadPosition = value; }
        }
        public float FXPileBottomPosition
        {
            get { return _FXPileBottomPosition; }
            set { _FXPileBottomPosition = value; }
        }

        public double DactualWidth
        {
            get { return _DactualWidth; }
            set { _DactualWidth = value; }
        }
        public double DactualHeight
        {
            get { return _DactualHeight; }
            set { _DactualHeight = value; }
        }
        public bool IsReport
        {
            get { return _IsReport; }
            set { _IsReport = value; }
        }
        public bool? BPIsShowDrawRatio
        {
            get { return m_BPIsShowDrawRatio; }
            set { m_BPIsShowDrawRatio = value; }
        }

        /// <summary>
        /// Passed to App.PRTWaveParaMsg.GetPointCount to form the ratio between the point count for
        /// index 0 and the displayed one when the pixel scale is built.
        /// </summary>
        private int _int32DisplayPointCount;
        public int Int32DisplayPointCount
        {
            get { return _int32DisplayPointCount; }
            set { _int32DisplayPointCount = value; }
        }
        #endregion


        /// <summary>
        /// Both properties carry SampleMetadata with SampleOption, and OnPropertyChanged checks
        /// that flag to decide whether a change should queue a redraw.
        /// </summary>
        public static readonly DependencyProperty BisSelectProperty =
            DependencyProperty.Register("BisSelect", typeof(bool),
            typeof(PRTModel), new SampleMetadata(false, SampleMetadataOptions.SampleOption));

        /// <summary>
        /// Works as a trigger: setting it to true queues RefreshStaff, which sets it back to false
        /// at the end.
        /// </summary>
        public static readonly DependencyProperty IsReDrawProperty =
            DependencyProperty.Register("IsReDraw", typeof(bool),
            typeof(PRTModel), new SampleMetadata(false, SampleMetadataOptions.SampleOption));
        /// <summary>
        /// Points the default style key at this type, so theme styles keyed on PRTModel apply to
        /// it.
        /// </summary>
        static PRTModel()
        {
            DefaultStyleKeyProperty.OverrideMetadata(typeof(PRTModel),
                new FrameworkPropertyMetadata(typeof(PRTModel)));
        }

        /// <summary>
        /// While this is true, a click does not ask the main view to select the curve again.
        /// </summary>
        public bool BisSelect
        {
            get { return (bool)GetValue(BisSelectProperty); }
            set { SetValue(BisSelectProperty, value); }
        }
        public int INT32CurveIndex
        {
            get { return _Int32curveIndex; }
            set { _Int32curveIndex = value; }
        }

        public WriteableBitmap ExportBitmap
        {
            get
            {
                return m_ExportBitmap;
            }

            set
            {
                m_ExportBitmap = value;
            }
        }

        public bool IsExportDrawDefect
        {
            get { return _IsExportDrawDefect; }
            set { _IsExportDrawDefect = value; }
        }

        #region 属性
        //桩头X位置
        public int FXGanhead
        {
            get { return _FXPilehead; }
            set { _FXPilehead = value; }
        }
        //桩尾X位置
        public int FXPileBottom
        {
            get { return _FXPileBottom; }
            set { _FXPileBottom = value; }
        }

        //桩尾;圆头/方头的
        public PileToeType PileBottomType
        {
            get { return _pileBottomType; }
            set { _pileBottomType = value; }
        }
        #endregion

        #region  重绘

        public bool IsReDraw
        {
            get { return (bool)GetValue(IsReDrawProperty); }
            set { SetValue(IsReDrawProperty, value); }
        }
        /// <summary>
        /// Every path schedules RefreshStaff through Dispatcher.BeginInvoke instead of drawing
        /// here, so the redraw runs after the current property change has finished.
        /// </summary>
        protected override void OnPropertyChanged(DependencyPropertyChangedEventArgs e)
        {
            base.OnPropertyChanged(e);

            if (e.NewValue == e.OldValue)
            {
                return;
            }
            // A size change always queues a refresh, even when one is already pending, because the
            // bitmap has to match the new dimensions.
            if (e.Property.Name.CompareTo("ActualHeight") == 0 || e.Property.Name.CompareTo("ActualWidth") == 0)
            {
                _bsampleStatusDirty = true;
                this.Dispatcher.BeginInvoke(new SampleOptionChangedDelegate(RefreshStaff), null);
            }
            else if (e.Property.Name.CompareTo("IsReDraw") == 0 && this.IsReDraw == true)
            {
                // Only a change of IsReDraw to true takes this branch.
                this.Dispatcher.BeginInvoke(new SampleOptionChangedDelegate(RefreshStaff), null);
            }
            else
            {
                // Any other dependency property queues a refresh only when it was registered with
                // the SampleOption flag and no refresh is pending yet, so a burst of changes
                // collapses into one redraw.
                SampleMetadata metadata = e.Property.GetMetadata(typeof(PRTModel)) as SampleMetadata;
                if (metadata != null && ((metadata.Options & SampleMetadataOptions.SampleOption) != 0) && !_bsampleStatusDirty)
                {
                    _bsampleStatusDirty = true;
                    this.Dispatcher.BeginInvoke(new SampleOptionChangedDelegate(RefreshStaff), null);
                }
            }

        }

        #endregion
        //对画图过程进行重载
        protected override void OnRender(DrawingContext drawingContext)
        {
            base.OnRender(drawingContext);
            // Nothing is drawn until DrawModel has produced a bitmap, which is then stretched over
            // the size captured at refresh time.
            if (null != _waveBitmap)
            { /*清晰度设置 抗锯齿*/
                this.SetValue(RenderOptions.EdgeModeProperty, EdgeMode.Aliased);
                drawingContext.DrawImage(_waveBitmap,
                      new System.Windows.Rect(0, 0, this._DactualWidth, this._DactualHeight));
            }

        }

        /// <summary>
        /// Clicking a curve that is not yet selected passes its curve index and zoom level to the
        /// main view's curve staff.
        /// </summary>
        protected override void OnPreviewMouseDown(MouseButtonEventArgs e)
        {
            base.OnPreviewMouseDown(e);
            System.Windows.Point pMouse = e.GetPosition(this); //当前点

            MainWindow mainParent = Application.Current.MainWindow as MainWindow;
            if (!BisSelect && mainParent != null)
            {
                mainParent.myMainView.curveStaff.WaveSelectDeal(INT32CurveIndex, _Int32ZoonRate);
            }
        }

        #region 生成波形图象：分成三部分：初始化内存图像，画横坐标和背景，画波形

        // 生成波形图象
        private void DrawModel()
        {
            // Needs at least 2 pixels of height and 4 of width. For example, a width of 3.5 gives
            // (int)2.5 = 2, which is below 3, so the method returns and the previous bitmap stays
            // in place.
            if ((int)(_DactualHeight - 1) < 1 || (int)(_DactualWidth - 1) < 3)
            {
                return;
            }
            _waveBitmap = null;
            // Each call allocates a new bitmap at the captured size and 96 DPI, so
            // device-independent units map one to one onto pixels.
            _waveBitmap = DrawImageTool.CreateWriteableBitmap((int)_DactualWidth, (int)_DactualHeight, 96, 96);
            if (null == _waveBitmap)
            {
                return;//????波形
            }
            MainWindow applicationForm = Application.Current.MainWindow as MainWindow;
            int channelBitmapWidth = (int)_DactualWidth;
            int channelBitmapHeight = (int)_DactualHeight;
            _waveBitmap.Lock();
            // Lock gives this code exclusive access to the back buffer. The GDI+ Bitmap wraps that
            // same memory with the same stride, so every GDI+ call writes straight into the WPF
            // bitmap; the wrapper treats the memory as 24-bit RGB, so the buffer has to be laid
            // out that way.
            using (System.Drawing.Bitmap bitmap = new System.Drawing.Bitmap(channelBitmapWidth, channelBitmapHeight, _waveBitmap.BackBufferStride, System.Drawing.Imaging.PixelFormat.Format24bppRgb, _waveBitmap.BackBuffer))
            {
                using (Graphics backBufferGraphics = Graphics.FromImage(bitmap))
                {
                    // Smoothing, compositing and interpolation come from application-wide
                    // settings, so screen and export bitmaps are drawn alike.
                    backBufferGraphics.SmoothingMode = App.MSMOOTHINGMODE;
                    backBufferGraphics.CompositingQuality = App.MCOMPOSITINGQUALITY;
                    backBufferGraphics.InterpolationMode = App.MINTERPOLATIONMODE;
                    //不绘制过长或异常不绘制
                    if (_DactualWidth >= 85)
                    {
                        // Reached only at widths of 85 pixels or more; a narrower bitmap gets no
                        // painting at all, not even the background.
                        Rectangle displayRextangle = new Rectangle(0, 0, channelBitmapWidth, channelBitmapHeight);
                        SolidBrush solidBrush;
                        solidBrush = new SolidBrush((System.Drawing.Color)m_backgroundColor);
                        backBufferGraphics.FillRectangle(solidBrush, displayRextangle);
                        solidBrush.Dispose();

                        #region 画桩身//画桩身及缩放比例
                        // Must run before any drawing, because it sets the pixel scale and the
                        // head and toe positions that DrawHeadToTail and DrawDefect read.
                        CalAllPosition();
                        if (this._FXPileheadPosition != this._FXPileBottomPosition)
                        {
                            // The rectangle runs from the head pixel to the toe pixel with a
                            // 2-pixel inset. Its Y is not used for the body, which DrawHeadToTail
                            // lays out from the captured height; its height only positions the
                            // flare top and the label.
                            Rectangle rectPileRect = new Rectangle((int)this._FXPileheadPosition, 2, (int)(this._FXPileBottomPosition - this._FXPileheadPosition), (int)this._DactualHeight - 4);

                            DrawHeadToTail(backBufferGraphics, rectPileRect);
                        }
                        #endregion
                        #region 绘制缺陷
                        // Defects are drawn here even when head and toe coincide, whereas the
                        // Graphics export overload nests them inside that check.
                        if (STDefectDefine != null && STDefectDefine.isHaveDefect())
                        {
                            DrawDefect(backBufferGraphics, 0);
                        }
                        #endregion
                    }
                    // Flush pushes pending GDI+ work into the back buffer before the area is
                    // marked dirty.
                    backBufferGraphics.Flush();
                    backBufferGraphics.Dispose();
                }
            }
            // Marking the whole area dirty before Unlock makes WPF copy the new pixels on its next
            // render pass.
            _waveBitmap.AddDirtyRect(new System.Windows.Int32Rect(0, 0, channelBitmapWidth, channelBitmapHeight));
            _waveBitmap.Unlock();
        }

        // 通道导出波形图象：循环通道数据，绘制到内存图像中
        public void DrawExportBitmap(System.Drawing.Graphics backBufferGraphics, int topOffset,
            Color AnalogPileColor, int AnalogPileLineStyle, int int32AnalogPileLineThickness,
            Color DefectColor, int Int32DefectLineThickness, float ffontSize)
        {
            // Draws into a caller's report Graphics without creating or clearing a bitmap.
            // topOffset shifts every y coordinate so several piles can be stacked on one page, and
            // positions are computed first because the helpers read them from fields.
            CalAllPosition();

            // These assignments outlive the call: later screen redraws use the same colours,
            // outline style, thicknesses and font size.
            m_AnalogPileColor = AnalogPileColor;
            m_Int32AnalogPileLineStyle = AnalogPileLineStyle;
            m_Int32AnalogPileLineThickness = int32AnalogPileLineThickness;
            m_DefectColor = DefectColor;
            m_Int32DefectLineThickness = Int32DefectLineThickness;
            m_fontSize = ffontSize;

            #region 画桩身

            // When head and toe coincide, neither the body nor the defects are drawn.
            if (this._FXPileheadPosition != this._FXPileBottomPosition)
            {
                Rectangle rectPileRect = new Rectangle((int)this._FXPileheadPosition, 2, (int)(this._FXPileBottomPosition - this._FXPileheadPosition), (int)this._DactualHeight - 4);

                DrawHeadToTail(backBufferGraphics, rectPileRect, topOffset);

                #region 绘制缺陷

                if (STDefectDefine != null && STDefectDefine.isHaveDefect())
                {
                    DrawDefect(backBufferGraphics, topOffset);
                }

                #endregion
            }
            return;
            #endregion
        }


        // 生成波形图象
        public bool DrawExportBitmap(ref WriteableBitmap _ExportBitmap)
        {
            // Same size rule as DrawModel. Returning false here leaves the caller's reference
            // unchanged, while a failed creation below sets it to null.
            if ((int)(_DactualHeight - 1) < 1 || (int)(_DactualWidth - 1) < 3)
            {
                return false;
            }

            // Draws into a fresh bitmap handed back through the ref parameter and leaves
            // _waveBitmap and the on-screen image unchanged; the steps otherwise mirror DrawModel.
            _ExportBitmap = DrawImageTool.CreateWriteableBitmap((int)_DactualWidth, (int)_DactualHeight, 96, 96);
            if (null == _ExportBitmap)
            {
                return false;
            }
            int channelBitmapWidth = (int)_DactualWidth;
            int channelBitmapHeight = (int)_DactualHeight;
            _ExportBitmap.Lock();
            using (System.Drawing.Bitmap bitmap = new System.Drawing.Bitmap(channelBitmapWidth, channelBitmapHeight, _ExportBitmap.BackBufferStride, System.Drawing.Imaging.PixelFormat.Format24bppRgb, _ExportBitmap.BackBuffer))
            {
                using (Graphics backBufferGraphics = Graphics.FromImage(bitmap))
                {
                    backBufferGraphics.SmoothingMode = App.MSMOOTHINGMODE;
                    backBufferGraphics.CompositingQuality = App.MCOMPOSITINGQUALITY;
                    backBufferGraphics.InterpolationMode = App.MINTERPOLATIONMODE;
                    //不绘制过长或异常不绘制
                    if (_DactualWidth >= 85)
                    {
                        Rectangle displayRextangle = new Rectangle(0, 0, channelBitmapWidth, channelBitmapHeight);
                        SolidBrush solidBrush;
                        solidBrush = new SolidBrush((System.Drawing.Color)m_backgroundColor);
                        backBufferGraphics.FillRectangle(solidBrush, displayRextangle);
                        solidBrush.Dispose();

                        #region 画桩身
                        CalAllPosition();
                        if (this._FXPileheadPosition != this._FXPileBottomPosition)
                        {
                            Rectangle rectPileRect = new Rectangle((int)this._FXPileheadPosition, 2, (int)(this._FXPileBottomPosition - this._FXPileheadPosition), (int)this._DactualHeight - 4);
                            DrawHeadToTail(backBufferGraphics, rectPileRect);
                        }
                        #endregion
                        #region 绘制缺陷
                        if (STDefectDefine != null && STDefectDefine.isHaveDefect())
                        {
                            DrawDefect(backBufferGraphics, 0);
                        }
                        #endregion
                    }
                    backBufferGraphics.Flush();
                    backBufferGraphics.Dispose();
                }
            }
            _ExportBitmap.AddDirtyRect(new System.Windows.Int32Rect(0, 0, channelBitmapWidth, channelBitmapHeight));
            _ExportBitmap.Unlock();
            return true;
        }

        private void DrawHeadToTail(System.Drawing.Graphics backBufferGraphics, Rectangle rect, int topOffset = 0)
        {
            // The pen width defaults to 1 for export and 0.5 on screen; a positive thickness
            // setting overrides both with the thickness plus one.
            System.Drawing.Pen drawPen = new System.Drawing.Pen(m_AnalogPileColor);

            //画边界、桩头、桩尾
            {
                float width = 1;

                if (!this._IsExportDrawDefect)
                {
                    width = 0.5F;
                }
                drawPen.Width = width;
                if (this.m_Int32AnalogPileLineThickness > 0)
                {
                    drawPen.Width = (float)(this.m_Int32AnalogPileLineThickness + 1);
                }

                // Only patterns with more than one value are applied, so style 0 stays solid; the
                // style must be a valid index into lstLineType.
                if (this.lstLineType[this.m_Int32AnalogPileLineStyle].Length > 1)
                {
                    drawPen.DashPattern = this.lstLineType[this.m_Int32AnalogPileLineStyle];
                }
                //矩形框
                int iYTmp = 0;
                int iheight = 0;
                // Body layout with h = height - 4. Without amplification it starts at h/5 and is
                // 2h/3 tall; with amplification it starts at h/15 + 2h/5 and is 2h/5 tall. Both
                // end near 13h/15, so the lower edge stays put: with height 64, h is 60 and the
                // body spans 12 to 52 or 28 to 52.
                if (_Int32Exponent == 1)
                {
                    iYTmp = (int)((this._DactualHeight - 4) * (1 / 5.0));
                    iheight = (int)((this._DactualHeight - 4) * (2 / 3.0));
                }
                else
                {
                    iYTmp = (int)((this._DactualHeight - 4) * (1 / 15.0)) + (int)((this._DactualHeight - 4) * (2 / 5.0));
                    iheight = (int)((this._DactualHeight - 4) * (2 / 5.0));
                }
                Rectangle display = new Rectangle(rect.X, iYTmp + topOffset, rect.Width, iheight);
                // A square toe is the plain rectangle; tip and reamed toes are traced point by
                // point so that the right end can change shape.
                if (PileBottomType == GARNOMEX.PileToeType.FlatToe)
                {
                    backBufferGraphics.DrawRectangle(drawPen, display);
                }
                else
                {
                    if (PileBottomType == GARNOMEX.PileToeType.TipToe)//尖头
                    {
                        // Pentagon: the top and bottom edges stop 12 pixels short of the right end
                        // and meet at a point halfway down the body.
                        Point ptTmp1 = new Point(display.X, display.Y);
                        Point ptTmp2 = new Point((display.X + display.Width - 12), display.Y);
                        Point ptTmp3 = new Point((display.X + display.Width), (int)(display.Y + display.Height / 2.0));
                        Point ptTmp4 = new Point(display.X + display.Width - 12, display.Y + display.Height);
                        Point ptTmp5 = new Point(display.X, display.Y + display.Height);

                        backBufferGraphics.DrawLine(drawPen, ptTmp1, ptTmp2);
                        backBufferGraphics.DrawLine(drawPen, ptTmp2, ptTmp3);
                        backBufferGraphics.DrawLine(drawPen, ptTmp3, ptTmp4);
                        backBufferGraphics.DrawLine(drawPen, ptTmp4, ptTmp5);
                        backBufferGraphics.DrawLine(drawPen, ptTmp5, ptTmp1);

                    }
                    else if (PileBottomType == GARNOMEX.PileToeType.ReamToe)//铰刀头
                    {
                        // The last 12 pixels widen by h/10 above and below the body, 6 pixels on
                        // each side when h is 60, giving a stepped, wider toe.
                        Point ptTmp1 = new Point(display.X, display.Y);
                        Point ptTmp2 = new Point(display.X + display.Width - 12, display.Y);
                        Point ptTmp3 = new Point(display.X + display.Width - 12, (int)(display.Y - (this._DactualHeight - 4) * (1.0 / 10)));
                        Point ptTmp4 = new Point(display.X + display.Width, (int)(display.Y - (this._DactualHeight - 4) * (1.0 / 10)));
                        Point ptTmp5 = new Point(display.X + display.Width, (int)(display.Y + iheight + (this._DactualHeight - 4) * (1.0 / 10)));
                        Point ptTmp6 = new Point(display.X + display.Width - 12, (int)(display.Y + iheight + (this._DactualHeight - 4) * (1.0 / 10)));
                        Point ptTmp7 = new Point(display.X + display.Width - 12, display.Y + iheight);
                        Point ptTmp8 = new Point(display.X, display.Y + iheight);

                        backBufferGraphics.DrawLine(drawPen, ptTmp1, ptTmp2);
                        backBufferGraphics.DrawLine(drawPen, ptTmp2, ptTmp3);
                        backBufferGraphics.DrawLine(drawPen, ptTmp3, ptTmp4);
                        backBufferGraphics.DrawLine(drawPen, ptTmp4, ptTmp5);
                        backBufferGraphics.DrawLine(drawPen, ptTmp5, ptTmp6);
                        backBufferGraphics.DrawLine(drawPen, ptTmp6, ptTmp7);
                        backBufferGraphics.DrawLine(drawPen, ptTmp7, ptTmp8);
                        backBufferGraphics.DrawLine(drawPen, ptTmp8, ptTmp1);
                    }
                }

                #region 绘制桩头文字
                // The amplified layout adds an upper outline that curves from the amplification
                // start up to the toe. rect.Height equals h here, and rect.Height / 15 is integer
                // division.
                if (_Int32Exponent != 1)
                {
                    // Curve points: it starts at the amplification start on the body top, the
                    // first control point lies halfway across at the same height, the second lies
                    // on the toe line two thirds of the way up, and it ends at the toe at h/15.
                    // With h = 60 it rises from y 28 to y 4, with the second control point at y
                    // 12.
                    float P2X = _Int32LeftMargin + GetXByCurIndex(_Int32ExponentInitial);
                    float P3X = rect.X + rect.Width;
                    float P2Y = iYTmp + topOffset;
                    float P3Y = rect.Height / 15 + topOffset;
                    PointF pfTmp1 = new PointF(P2X, P2Y);
                    PointF pfTmp2 = new PointF((P3X - P2X) / 2 + P2X, P2Y);
                    PointF pfTmp3 = new PointF((P3X), (2 * (P3Y - P2Y) / 3) + P2Y);
                    PointF pfTmp4 = new PointF((P3X), P3Y);

                    backBufferGraphics.DrawBezier(drawPen, pfTmp1, pfTmp2, pfTmp3, pfTmp4);
                    // Closes the flare with a vertical edge at the toe, from its top down to the
                    // body.
                    backBufferGraphics.DrawLine(drawPen, new Point(rect.X + rect.Width, rect.Height / 15 + topOffset), new Point(rect.X + rect.Width, iYTmp + topOffset));
                    // With the head flag, a vertical edge at the amplification start mirrors the
                    // toe edge and the head text goes in a 50-pixel-wide box above the body;
                    // without it, only a 2-pixel tick marks the start.
                    if (this._bDrawPileHead)
                    {
                        backBufferGraphics.DrawLine(drawPen, new Point(_Int32LeftMargin + GetXByCurIndex(_Int32ExponentInitial), rect.Height / 15 + topOffset),
                          new Point(_Int32LeftMargin + GetXByCurIndex(_Int32ExponentInitial), iYTmp + topOffset));

                        string str_PileHead = this._Pilehead;
                        Rectangle displayPiletHead = new Rectangle(_Int32LeftMargin + GetXByCurIndex(_Int32ExponentInitial), 0 + topOffset, 50, iYTmp);

                        float fFontSizeAuto2 = ShareElement.GetSuitableFontSize(backBufferGraphics, m_sFontFamily,
                            str_PileHead, displayPiletHead, 12, 1);
                        // The fitted size is capped at m_fontSize, and a size more than one point
                        // below the cap is raised by one point. With a cap of 11, 12 becomes 11, 8
                        // becomes 9, and 10.5 stays as it is.
                        if (fFontSizeAuto2 > this.m_fontSize)
                        {
                            fFontSizeAuto2 = this.m_fontSize;
                        }
                        else if (fFontSizeAuto2 + 1 < this.m_fontSize)
                        {
                            fFontSizeAuto2++;
                        }

                        StringFormat stringFormat2;
                        stringFormat2 = new StringFormat(StringFormatFlags.NoWrap);
                        stringFormat2.LineAlignment = StringAlignment.Near;
                        stringFormat2.Alignment = StringAlignment.Near;
                        using (Font font2 = new Font(this.m_sFontFamily, fFontSizeAuto2))
                        using (SolidBrush brush2 = new SolidBrush(System.Drawing.Color.Black))
                        {
                            backBufferGraphics.DrawString(str_PileHead,
                              font2,
                              brush2, displayPiletHead, stringFormat2);
                        }
                        stringFormat2.Dispose();
                    }
                    else
                    {
                        backBufferGraphics.DrawLine(drawPen, new Point(_Int32LeftMargin + GetXByCurIndex(_Int32ExponentInitial), iYTmp + topOffset),
                      new Point(_Int32LeftMargin + GetXByCurIndex(_Int32ExponentInitial), iYTmp - 2 + topOffset));
                    }

                }
                #endregion
                #region 显示放大倍率以及距离线
                // The label is the multiplication sign followed by the exponent, for example ×4,
                // and " L/D=15" is appended when the ratio switch is true.
                string displayPointCount = "×" + _Int32Exponent.ToString();
                if (this.m_BPIsShowDrawRatio == true)
                {
                    displayPointCount += " L/D=" + this._Int32DrawRatio.ToString();
                }

                // The label box starts 4 pixels right of the toe and takes the remaining width; if
                // the toe lies past the right edge, a width of 50 is used instead. Its vertical
                // span, h/5 to h/5 + 2h/3, matches the unamplified body, and the text is centred
                // in it.
                int iWidth = (int)(this._DactualWidth - (rect.X + rect.Width + 4));
                if (iWidth < 0)
                {
                    iWidth = 50;
                }
                Rectangle rect2 = new Rectangle(rect.X + rect.Width + 4, (int)(rect.Height * (1 / 5.0F)) + topOffset, iWidth, (int)(rect.Height * (2.0F / 3.0F)));
                //放大倍数
                float fFontSizeAuto = ShareElement.GetSuitableFontSize(backBufferGraphics, m_sFontFamily,
                    displayPointCount, rect2, 12, 1);
                // Here the fitted size is only capped, never raised.
                if (fFontSizeAuto > this.m_fontSize)
                {
                    fFontSizeAuto = this.m_fontSize;
                }

                StringFormat stringFormat;
                stringFormat = new StringFormat(StringFormatFlags.NoWrap);
                stringFormat.LineAlignment = StringAlignment.Center;
                stringFormat.Alignment = StringAlignment.Near;

                using (Font font = new Font(this.m_sFontFamily, fFontSizeAuto))
                using (SolidBrush brush = new SolidBrush(System.Drawing.Color.Black))
                {
                    backBufferGraphics.DrawString(displayPointCount,
                                                  font,
                                                  brush, rect2, stringFormat);
                }
                stringFormat.Dispose();
                #endregion
            }
            drawPen.Dispose();
        }

        /// <summary>
        /// Recomputes the same pixel scale as CalAllPosition, so defects given as sample indices
        /// line up with the head and toe. realRect carries topOffset in its Y, but each marker
        /// computes its own y values from the captured height.
        /// </summary>
        private void DrawDefect(System.Drawing.Graphics backBufferGraphics, int topOffset = 0)
        {
            _LFpixelRadioX = 0;
            Rectangle realRect = new Rectangle(_Int32LeftMargin, topOffset,
                (int)(this._DactualWidth - 3 - _Int32RightMargin - _Int32LeftMargin), (int)this._DactualHeight);

            if (_WaveDataNumber != 0)
            {
                // With a point-count ratio of 1, 1024 samples and a 492-pixel area, the scale is
                // about 0.48, and a defect at sample 200 maps to 95 + ceil(96.1) = 192.
                float radioDifference = (float)(App.PRTWaveParaMsg.GetPointCount(0) / App.PRTWaveParaMsg.GetPointCount(this._int32DisplayPointCount));
                _LFpixelRadioX = realRect.Width * 1.0 * radioDifference / _WaveDataNumber;
            }
            else
            {
                _LFpixelRadioX = 1;
            }
            // Only the first DefectNumber entries are drawn, and each entry's index must lie
            // within the arrays of the DefectDefine copy.
            for (int i = 0; i < STDefectDefine.DefectNumber; i++)
            {
                int iDefectTmp = realRect.X + GetXByCurIndex(STDefectDefine.Int32DefectPoint[i]);
                // Export mode uses variants that first clear a background band across the outline.
                // Contaminated, crack and generic defects share one drawing in both modes, and
                // types not listed draw nothing.
                if (this._IsExportDrawDefect == true)
                {
                    switch (STDefectDefine.defectType[i])
                    {
                        case DefectType.Necking:
                            DrawDefectNeckingForExport(backBufferGraphics, iDefectTmp, i, topOffset);
                            break;
                        case DefectType.Contiminated:
                            DrawDefectContiminated(backBufferGraphics, iDefectTmp, i, topOffset);
                            break;
                        case DefectType.Fracture:
                            DrawDefectFractureForExport(backBufferGraphics, iDefectTmp, i, topOffset);
                            break;
                        case DefectType.Crack:
                            DrawDefectCrack(backBufferGraphics, iDefectTmp, i, topOffset);
                            break;
                        case DefectType.Defect:
                            DrawDefectDefect(backBufferGraphics, iDefectTmp, i, topOffset);
                            break;
                        case DefectType.Bulging:
                            DrawDefectBulgingForExport(backBufferGraphics, iDefectTmp, i, topOffset);
                            break;
                    }
                    // Skips the screen-mode switch below.
                    continue;
                }
                switch (STDefectDefine.defectType[i])
                {
                    case DefectType.Necking:
                        DrawDefectNecking(backBufferGraphics, iDefectTmp, i, topOffset);
                        break;
                    case DefectType.Contiminated:
                        DrawDefectContiminated(backBufferGraphics, iDefectTmp, i, topOffset);
                        break;
                    case DefectType.Fracture:
                        DrawDefectFracture(backBufferGraphics, iDefectTmp, i, topOffset);
                        break;
                    case DefectType.Crack:
                        DrawDefectCrack(backBufferGraphics, iDefectTmp, i, topOffset);
                        break;
                    case DefectType.Defect:
                        DrawDefectDefect(backBufferGraphics, iDefectTmp, i, topOffset);
                        break;
                    case DefectType.Bulging:
                        DrawDefectBulging(backBufferGraphics, iDefectTmp, i, topOffset);
                        break;
                }
            }
        }

        /// <summary>
        /// Screen necking: two 8-pixel boxes, one hanging h/10 down from the body top and one
        /// rising h/10 from its lower edge. Background strips then erase the outline between the
        /// box sides, so the body appears pinched inward.
        /// </summary>
        private void DrawDefectNecking(System.Drawing.Graphics backBufferGraphics, int iDefectTmp, int index, int topOffset = 0)
        {

            int iY = 0;
            if (_Int32Exponent == 1)
            {
                iY = (int)((this._DactualHeight - 4) * (1 / 5.0));
            }
            else
            {
                iY = (int)((this._DactualHeight - 4) * (1 / 15.0)) + (int)((this._DactualHeight - 4) * (2 / 5.0));
            }

            System.Drawing.Pen drawPen = new System.Drawing.Pen(m_DefectColor);
            float width = 1;

            if (!this._IsExportDrawDefect)
            {
                width = 0.5F;
            }
            drawPen.Width = width;
            if (this.m_Int32DefectLineThickness > 0)
            {
                drawPen.Width = (float)(this.m_Int32DefectLineThickness + 1);
            }

            System.Drawing.Pen erasePen = new System.Drawing.Pen(m_backgroundColor);
            System.Drawing.SolidBrush solidBrush = new System.Drawing.SolidBrush(m_backgroundColor);//背景颜色
            erasePen.Width = width;
            if (this.m_Int32DefectLineThickness > 0)
            {
                erasePen.Width = (float)(this.m_Int32DefectLineThickness + 1);
            }

            Rectangle rectTop = new Rectangle(iDefectTmp - 4, (iY + topOffset), 8, (int)(_DactualHeight - 4) / 10);
            // The bottom box is placed with the unamplified formula h/5 + 2h/3. Because both
            // layouts end near 13h/15, it lands on the lower edge in either layout; with h = 60 it
            // spans y 46 to 52.
            Rectangle rectBottom = new Rectangle(iDefectTmp - 4, ((int)((this._DactualHeight - 4) * (1 / 5.0)) + (int)((this._DactualHeight - 4) * (2 / 3.0)) - (int)((this._DactualHeight - 4) * (1 / 10.0)) + topOffset), 8, (int)((this._DactualHeight - 4) * (1 / 10.0)));

            backBufferGraphics.DrawRectangle(drawPen, rectTop);
            backBufferGraphics.DrawRectangle(drawPen, rectBottom);


            // The erase strips are 7 pixels wide and sit inside the 8-pixel box sides, so the
            // sides survive. The top strip covers 2 rows from the body top, and the bottom strip
            // covers 3 rows ending on the lower edge.
            Rectangle rectTop2 = new Rectangle(iDefectTmp - 3, (iY + topOffset), 7, 2);
            Rectangle rectBottom2 = new Rectangle(iDefectTmp - 3, (int)((this._DactualHeight - 4) * (1.0 / 5) + (this._DactualHeight - 4) * (2.0 / 3)) - 2 + topOffset, 7, 3);

            backBufferGraphics.FillRectangle(solidBrush, rectTop2);
            backBufferGraphics.FillRectangle(solidBrush, rectBottom2);
            drawPen.Dispose();
            erasePen.Dispose();
            solidBrush.Dispose();
        }
        /// <summary>
        /// Export necking clears a band over the outline across the full body height, then draws an
        /// inward U from the top edge and an inverted U from the lower edge, each h/10 deep.
        /// </summary>
        private void DrawDefectNeckingForExport(System.Drawing.Graphics backBufferGraphics, int iDefectTmp, int index, int topOffset = 0)
        {
            double yTop = 0;
            double yBottom = 0;

            // yBottom holds the body height, not a coordinate, so the lower edge is at yTop +
            // yBottom.
            if (_Int32Exponent == 1)
            {
                yTop = (this._DactualHeight - 4) * (1 / 5.0);
                yBottom = (int)((this._DactualHeight - 4) * (2 / 3.0));
            }
            else
            {
                yTop = (this._DactualHeight - 4) * (1 / 15.0) + (this._DactualHeight - 4) * (2 / 5.0);
                yBottom = (int)((this._DactualHeight - 4) * (2 / 5.0));
            }

            System.Drawing.Pen drawPen = new System.Drawing.Pen(m_DefectColor);
            float width = 1;

            if (!this._IsExportDrawDefect)
            {
                width = 0.5F;
            }
            drawPen.Width = width;
            if (this.m_Int32DefectLineThickness > 0)
            {
                drawPen.Width = (float)(this.m_Int32DefectLineThickness + 1);
            }

            System.Drawing.Color colorNecking = System.Drawing.Color.White;
            System.Drawing.Pen erasePen = new System.Drawing.Pen(m_backgroundColor);
            System.Drawing.SolidBrush solidBrush = new System.Drawing.SolidBrush(m_backgroundColor);//背景颜色
            erasePen.Width = width;
            if (this.m_Int32DefectLineThickness > 0)
            {
                erasePen.Width = (float)(this.m_Int32DefectLineThickness + 1);
            }

            // The band reaches the outline thickness plus 2 pixels past both edges, so a thick
            // outline is hidden completely; it uses the outline thickness, not the defect
            // thickness.
            Rectangle rectTmp = new Rectangle(iDefectTmp - 4,
                (int)(yTop + topOffset - (m_Int32AnalogPileLineThickness + 2)), 8, (int)(yBottom) + 2 * (m_Int32AnalogPileLineThickness + 2));
            backBufferGraphics.FillRectangle(solidBrush, rectTmp);



            Point ptTmp1 = new Point(iDefectTmp - 4, (int)(yTop + topOffset));
            Point ptTmp2 = new Point(iDefectTmp - 4, (int)(yTop + topOffset + (this._DactualHeight - 4) * (1.0 / 10)));
            Point ptTmp3 = new Point(iDefectTmp + 4, (int)(yTop + topOffset + (this._DactualHeight - 4) * (1.0 / 10)));
            Point ptTmp4 = new Point(iDefectTmp + 4, (int)(yTop + topOffset));

            // The bottom points run from 5 up to 6, across to 8 and down to 7, mirroring the top
            // U.
            Point ptTmp5 = new Point(iDefectTmp - 4, (int)(yTop + topOffset + yBottom));
            Point ptTmp6 = new Point(iDefectTmp - 4, (int)(yTop + topOffset + yBottom - (this._DactualHeight - 4) * (1.0 / 10)));
            Point ptTmp7 = new Point(iDefectTmp + 4, (int)(yTop + topOffset + yBottom));
            Point ptTmp8 = new Point(iDefectTmp + 4, (int)(yTop + topOffset + yBottom - (this._DactualHeight - 4) * (1.0 / 10)));

            backBufferGraphics.DrawLine(drawPen, ptTmp1, ptTmp2);
            backBufferGraphics.DrawLine(drawPen, ptTmp2, ptTmp3);
            backBufferGraphics.DrawLine(drawPen, ptTmp3, ptTmp4);

            backBufferGraphics.DrawLine(drawPen, ptTmp5, ptTmp6);
            backBufferGraphics.DrawLine(drawPen, ptTmp6, ptTmp8);
            backBufferGraphics.DrawLine(drawPen, ptTmp7, ptTmp8);
            drawPen.Dispose();
            erasePen.Dispose();
            solidBrush.Dispose();
        }

        private void DrawDefectContiminated(System.Drawing.Graphics backBufferGraphics, int iDefectTmp, int index, int topOffset = 0)
        {
            int iY = 0;
            if (_Int32Exponent == 1)
            {
                iY = (int)((this._DactualHeight - 4) * (1 / 5.0));
            }
            else
            {
                iY = (int)((this._DactualHeight - 4) * (1 / 15.0)) + (int)((this._DactualHeight - 4) * (2 / 5.0));
            }

            System.Drawing.Pen drawPen = new System.Drawing.Pen(m_DefectColor);
            float width = 1;

            if (!this._IsExportDrawDefect)
            {
                width = 0.5F;
            }
            drawPen.Width = width;

            float[] dashValues = { 3, 2, 3 };
            drawPen.DashPattern = dashValues;

            backBufferGraphics.DrawLine(drawPen, new Point(iDefectTmp - 1, iY + topOffset),
                new Point(iDefectTmp - 1, (int)((this._DactualHeight - 4) * (2.0 / 3)) + (int)((this._DactualHeight - 4) * (1.0 / 5)) + topOffset));

            backBufferGraphics.DrawLine(drawPen, new Point(iDefectTmp - 3, iY + topOffset),
                new Point(iDefectTmp - 3, (int)((this._DactualHeight - 4) * (2.0 / 3)) + (int)((this._DactualHeight - 4) * (1.0 / 5)) + topOffset));

            backBufferGraphics.DrawLine(drawPen, new Point(iDefectTmp + 1, iY + topOffset),
                new Point(iDefectTmp + 1, (int)((this._DactualHeight - 4) * (2.0 / 3)) + (int)((this._DactualHeight - 4) * (1.0 / 5)) + topOffset));

            backBufferGraphics.DrawLine(drawPen, new Point(iDefectTmp + 3, iY + topOffset),
                new Point(iDefectTmp + 3, (int)((this._DactualHeight - 4) * (2.0 / 3)) + (int)((this._DactualHeight - 4) * (1.0 / 5)) + topOffset));
            drawPen.Dispose();
        }

        /// <summary>
        /// Draws an 8-pixel box over the whole body height, then erases its top and bottom edges
        /// together with the body outline between them, leaving two vertical lines that cut across
        /// the pile.
        /// </summary>
        private void DrawDefectFracture(System.Drawing.Graphics backBufferGraphics, int iDefectTmp, int index, int topOffset = 0)
        {
            int iY = 0;
            int iheight = 0;
            if (_Int32Exponent == 1)
            {
                iY = (int)((this._DactualHeight - 4) * (1 / 5.0));
                iheight = (int)((this._DactualHeight - 4) * (2 / 3.0));
            }
            else
            {
                iY = (int)((this._DactualHeight - 4) * (1 / 15.0)) + (int)((this._DactualHeight - 4) * (2 / 5.0));
                iheight = (int)((this._DactualHeight - 4) * (2 / 5.0));
            }
            Rectangle rectTmp = new Rectangle(iDefectTmp - 4, iY + topOffset, 8, iheight);


            System.Drawing.Pen drawPen = new System.Drawing.Pen(m_DefectColor);
            float width = 1;

            if (!this._IsExportDrawDefect)
            {
                width = 0.5F;
            }
            drawPen.Width = width;
            if (this.m_Int32DefectLineThickness > 0)
            {
                drawPen.Width = (float)(this.m_Int32DefectLineThickness + 1);
            }

            backBufferGraphics.DrawRectangle(drawPen, rectTmp);

            System.Drawing.Pen erasePen = new System.Drawing.Pen(m_backgroundColor);
            System.Drawing.SolidBrush solidBrush = new System.Drawing.SolidBrush(m_backgroundColor);//背景颜色
            erasePen.Width = 0.5F;
            Rectangle rectTop = new Rectangle(iDefectTmp - 3, iY + topOffset, 7, 2);
            Rectangle rectBottom = new Rectangle(iDefectTmp - 3, (int)((this._DactualHeight - 4) * (1.0 / 5) + (this._DactualHeight - 4) * (2.0 / 3)) - 2 + topOffset, 7, 3);

            backBufferGraphics.FillRectangle(solidBrush, rectTop);
            backBufferGraphics.FillRectangle(solidBrush, rectBottom);
            drawPen.Dispose();
            erasePen.Dispose();
            solidBrush.Dispose();
        }
        /// <summary>
        /// Clears a band reaching the outline thickness plus 1 pixel beyond the body, then redraws
        /// only the two vertical sides at x - 4 and x + 4, so the outline is broken between them.
        /// </summary>
        private void DrawDefectFractureForExport(System.Drawing.Graphics backBufferGraphics, int iDefectTmp, int index, int topOffset = 0)
        {
            int iY = 0;
            int iheight = 0;
            if (_Int32Exponent == 1)
            {
                iY = (int)((this._DactualHeight - 4) * (1 / 5.0));
                iheight = (int)((this._DactualHeight - 4) * (2 / 3.0));
            }
            else
            {
                iY = (int)((this._DactualHeight - 4) * (1 / 15.0)) + (int)((this._DactualHeight - 4) * (2 / 5.0));
                iheight = (int)((this._DactualHeight - 4) * (2 / 5.0));
            }

            Rectangle rectTmp = new Rectangle(iDefectTmp - 4, iY + topOffset, 8, iheight);

            System.Drawing.Pen drawPen = new System.Drawing.Pen(m_DefectColor);
            float width = 1;

            if (!this._IsExportDrawDefect)
            {
                width = 0.5F;
            }
            drawPen.Width = width;
            if (this.m_Int32DefectLineThickness > 0)
            {
                drawPen.Width = (float)(this.m_Int32DefectLineThickness + 1);
            }

            System.Drawing.Color colorNecking = System.Drawing.Color.White;
            System.Drawing.Pen erasePen = new System.Drawing.Pen(m_backgroundColor);
            System.Drawing.SolidBrush solidBrush = new System.Drawing.SolidBrush(m_backgroundColor);//背景颜色
            erasePen.Width = width;
            if (this.m_Int32DefectLineThickness > 0)
            {
                erasePen.Width = (float)(this.m_Int32DefectLineThickness + 1);
            }

            Rectangle rectTmp1 = new Rectangle(iDefectTmp - 4,
                (int)(iY + topOffset - (m_Int32AnalogPileLineThickness + 1)), 8, (int)(iheight) + 2 * (m_Int32AnalogPileLineThickness + 1));
            backBufferGraphics.FillRectangle(solidBrush, rectTmp1);



            Point ptTmp1 = new Point(iDefectTmp - 4, (int)(iY + topOffset));
            Point ptTmp2 = new Point(iDefectTmp + 4, (int)(iY + topOffset));

            Point ptTmp3 = new Point(iDefectTmp - 4, (int)(iY + topOffset + iheight));
            Point ptTmp4 = new Point(iDefectTmp + 4, (int)(iY + topOffset + iheight));

            backBufferGraphics.DrawLine(drawPen, ptTmp1, ptTmp3);
            backBufferGraphics.DrawLine(drawPen, ptTmp2, ptTmp4);
            drawPen.Dispose();
            erasePen.Dispose();
            solidBrush.Dispose();
        }

        /// <summary>
        /// A single line from the body top down half the body height: h/3 of 2h/3 without
        /// amplification and h/5 of 2h/5 with it. With h = 60 it runs from 12 to 32.
        /// </summary>
        private void DrawDefectCrack(System.Drawing.Graphics backBufferGraphics, int iDefectTmp, int index, int topOffset = 0)
        {
            int iY = 0;
            int iheight = 0;
            if (_Int32Exponent == 1)
            {
                iY = (int)((this._DactualHeight - 4) * (1 / 5.0));
                iheight = (int)((this._DactualHeight - 4) * (1 / 3.0));
            }
            else
            {
                iY = (int)((this._DactualHeight - 4) * (1 / 15.0)) + (int)((this._DactualHeight - 4) * (2 / 5.0));
                iheight = (int)((this._DactualHeight - 4) * (1 / 5.0));
            }

            System.Drawing.Pen drawPen = new System.Drawing.Pen(m_DefectColor);
            float width = 1;

            if (!this._IsExportDrawDefect)
            {
                width = 0.5F;
            }
            drawPen.Width = width;
            if (this.m_Int32DefectLineThickness > 0)
            {
                drawPen.Width = (float)(this.m_Int32DefectLineThickness + 1);
            }
            backBufferGraphics.DrawLine(drawPen, new Point(iDefectTmp, iY + topOffset), new Point(iDefectTmp, (iY + iheight + topOffset)));
            drawPen.Dispose();

        }
        /// <summary>
        /// Generic defects are drawn exactly like contamination.
        /// </summary>
        private void DrawDefectDefect(System.Drawing.Graphics backBufferGraphics, int iDefectTmp, int index, int topOffset = 0)
        {
            DrawDefectContiminated(backBufferGraphics, iDefectTmp, index, topOffset);
        }

        /// <summary>
        /// Screen bulge: boxes stand h/10 outside the body, above the top edge and below the lower
        /// edge, and the erase strips open the outline into them, so the body appears to swell
        /// outward.
        /// </summary>
        private void DrawDefectBulging(System.Drawing.Graphics backBufferGraphics, int iDefectTmp, int index, int topOffset = 0)
        {
            int iY = 0;
            if (_Int32Exponent == 1)
            {
                iY = (int)((this._DactualHeight - 4) * (1 / 5.0));
            }
            else
            {
                iY = (int)((this._DactualHeight - 4) * (1 / 15.0)) + (int)((this._DactualHeight - 4) * (2 / 5.0));
            }

            // The top box ends at the body top. The bottom box starts at the unamplified lower
            // edge h/5 + 2h/3, computed here with integer division, which also matches the
            // amplified layout.
            Rectangle rectTop = new Rectangle(iDefectTmp - 4, iY - (int)(this._DactualHeight - 4) / 10 + topOffset, 8, (int)(this._DactualHeight - 4) / 10);
            Rectangle rectBottom = new Rectangle(iDefectTmp - 4, (int)(this._DactualHeight - 4) / 5 + (int)(this._DactualHeight - 4) * 2 / 3 + topOffset, 8, (int)(this._DactualHeight - 4) / 10);

            System.Drawing.Pen drawPen = new System.Drawing.Pen(m_DefectColor);
            float width = 1;

            if (!this._IsExportDrawDefect)
            {
                width = 0.5F;
            }
            drawPen.Width = width;
            if (this.m_Int32DefectLineThickness > 0)
            {
                drawPen.Width = (float)(this.m_Int32DefectLineThickness + 1);
            }

            backBufferGraphics.DrawRectangle(drawPen, rectTop);
            backBufferGraphics.DrawRectangle(drawPen, rectBottom);


            System.Drawing.Color colorNecking = System.Drawing.Color.White; //背景颜色画几个背景色的实心块把上端下端遮住
            System.Drawing.Pen erasePen = new System.Drawing.Pen(m_backgroundColor);
            System.Drawing.SolidBrush solidBrush = new System.Drawing.SolidBrush(m_backgroundColor);//背景颜色
            erasePen.Width = 0.5F;
            Rectangle rectTop2 = new Rectangle(iDefectTmp - 3, iY + topOffset, 7, 2);
            Rectangle rectBottom2 = new Rectangle(iDefectTmp - 3, (int)((this._DactualHeight - 4) * (1.0 / 5) + (this._DactualHeight - 4) * (2.0 / 3)) - 2 + topOffset, 7, 3);

            backBufferGraphics.FillRectangle(solidBrush, rectTop2);
            backBufferGraphics.FillRectangle(solidBrush, rectBottom2);
            drawPen.Dispose();
            erasePen.Dispose();
            solidBrush.Dispose();
        }
        /// <summary>
        /// Export bulging clears a band over the outline, then draws outward U shapes h/10 tall
        /// above the top edge and below the lower edge.
        /// </summary>
        private void DrawDefectBulgingForExport(System.Drawing.Graphics backBufferGraphics, int iDefectTmp, int index, int topOffset = 0)
        {
            int iY = 0;
            int iheight = 0;
            if (_Int32Exponent == 1)
            {
                iY = (int)((this._DactualHeight - 4) * (1 / 5.0));
                iheight = (int)((this._DactualHeight - 4) * (2 / 3.0));
            }
            else
            {
                iY = (int)((this._DactualHeight - 4) * (1 / 15.0)) + (int)((this._DactualHeight - 4) * (2 / 5.0));
                iheight = (int)((this._DactualHeight - 4) * (2 / 5.0));
            }

            System.Drawing.Pen drawPen = new System.Drawing.Pen(m_DefectColor);
            float width = 1;

            if (!this._IsExportDrawDefect)
            {
                width = 0.5F;
            }
            drawPen.Width = width;
            if (this.m_Int32DefectLineThickness > 0)
            {
                drawPen.Width = (float)(this.m_Int32DefectLineThickness + 1);
            }

            System.Drawing.Color colorNecking = System.Drawing.Color.White;
            System.Drawing.Pen erasePen = new System.Drawing.Pen(m_backgroundColor);
            System.Drawing.SolidBrush solidBrush = new System.Drawing.SolidBrush(m_backgroundColor);//背景颜色
            erasePen.Width = width;
            if (this.m_Int32DefectLineThickness > 0)
            {
                erasePen.Width = (float)(this.m_Int32DefectLineThickness + 1);
            }

            Rectangle rectTmp = new Rectangle(iDefectTmp - 4,
                (int)(iY + topOffset - (m_Int32AnalogPileLineThickness + 1)), 8, iheight + 2 * (m_Int32AnalogPileLineThickness + 1));
            backBufferGraphics.FillRectangle(solidBrush, rectTmp);



            Point ptTmp1 = new Point(iDefectTmp - 4, (int)(iY + topOffset));
            Point ptTmp2 = new Point(iDefectTmp - 4, (int)(iY + topOffset - (this._DactualHeight - 4) * (1.0 / 10)));
            Point ptTmp3 = new Point(iDefectTmp + 4, (int)(iY + topOffset - (this._DactualHeight - 4) * (1.0 / 10)));
            Point ptTmp4 = new Point(iDefectTmp + 4, (int)(iY + topOffset));

            Point ptTmp5 = new Point(iDefectTmp - 4, (int)(iY + topOffset + iheight));
            Point ptTmp6 = new Point(iDefectTmp - 4, (int)(iY + topOffset + iheight + (this._DactualHeight - 4) * (1.0 / 10)));
            Point ptTmp7 = new Point(iDefectTmp + 4, (int)(iY + topOffset + iheight));
            Point ptTmp8 = new Point(iDefectTmp + 4, (int)(iY + topOffset + iheight + (this._DactualHeight - 4) * (1.0 / 10)));

            backBufferGraphics.DrawLine(drawPen, ptTmp1, ptTmp2);
            backBufferGraphics.DrawLine(drawPen, ptTmp2, ptTmp3);
            backBufferGraphics.DrawLine(drawPen, ptTmp3, ptTmp4);

            backBufferGraphics.DrawLine(drawPen, ptTmp5, ptTmp6);
            backBufferGraphics.DrawLine(drawPen, ptTmp6, ptTmp8);
            backBufferGraphics.DrawLine(drawPen, ptTmp7, ptTmp8);
            drawPen.Dispose();
            erasePen.Dispose();
            solidBrush.Dispose();
        }
        #endregion
        #region 赋值
        //给_Int32Exponent 放大倍率 _FZoonRate缩放倍率赋值
        public void SetValue()
        {
            // The per-curve zoom level is read only when the list holds exactly 16 entries;
            // otherwise level 4, a factor of 1.0, is assumed.
            if (App.PRTWaveParaMsg.ZoomRateList.Count == 16)
            {
                _Int32ZoonRate = App.PRTWaveParaMsg.ZoomRateList[_Int32curveIndex];
            }
            else
            {
                _Int32ZoonRate = 4;
            }

            // Levels 1 to 7 map to fixed factors from 0.2 to 3. Level 8 reads the system
            // coefficient as a percentage, so 150 gives 1.5, and any other level leaves the
            // previous factor in place.
            switch (_Int32ZoonRate)
            {

                case 1:

                    _FZoonRate = (float)0.2;
                    break;
                case 2:
                    _FZoonRate = (float)0.5;
                    break;
                case 3:
                    _FZoonRate = (float)0.7;
                    break;
                case 4:
                    _FZoonRate = (float)1.0;
                    break;
                case 5:
                    _FZoonRate = 1.5F;
                    break;
                case 6:
                    _FZoonRate = 2;
                    break;
                case 7:
                    _FZoonRate = 3;
                    break;
                case 8:
                    _FZoonRate = (float)App.PRTSystemSetData.Int32WaveZoomCof / 100.0F;
                    break;
            }

        }
        //给波形桩头 桩尾赋值 before 2017.09.20
        public void SetValue(int iPileHead, int iPileBottom)
        {
            // Sets only the two sample indices; defects, toe shape and amplification keep their
            // previous values.
            _FXPilehead = iPileHead;
            _FXPileBottom = iPileBottom;
        }

        //给波形桩头 桩尾及指数放大赋值 for 2017.09.18
        public void SetValue(int UpdateChn, PRTWavePara pRTWavePara, float fFontSize = 0, int Int32LeftMargin = 0)
        {

            // A font size of zero or less, and a left margin of 0, both mean keep the current
            // value.
            if (fFontSize > 0)
            {
                FFontSize = fFontSize;
            }
            // All values are read at UpdateChn, which must be a valid index into each per-channel
            // list.
            _int32DisplayPointCount = pRTWavePara.DisplayPointCountList[UpdateChn];
            _FXPilehead = pRTWavePara.LInt32PileHead[UpdateChn];
            _FXPileBottom = pRTWavePara.LInt32PileBottom[UpdateChn];
            _pileBottomType = pRTWavePara.LPileToeType[UpdateChn];
            // A fresh DefectDefine replaces the old one, and all DefectMax slots are copied, not
            // just DefectNumber, so the new object's arrays must hold at least DefectMax entries.
            STDefectDefine = new DefectDefine();
            STDefectDefine.DefectNumber = pRTWavePara.LSTDefectDefect[UpdateChn].DefectNumber;
            for (int i = 0; i < pRTWavePara.LSTDefectDefect[UpdateChn].DefectMax; i++)
            {
                STDefectDefine.Int32DefectPoint[i] = pRTWavePara.LSTDefectDefect[UpdateChn].Int32DefectPoint[i];
                STDefectDefine.defectSeverity[i] = pRTWavePara.LSTDefectDefect[UpdateChn].defectSeverity[i];
                STDefectDefine.defectType[i] = pRTWavePara.LSTDefectDefect[UpdateChn].defectType[i];
            }
            // Amplification data is looked up by _Int32curveIndex rather than UpdateChn, and only
            // when that index is in range; otherwise the previous exponent, start position and L/D
            // stay.
            if (pRTWavePara.LCWaveMessage.Count > _Int32curveIndex)
            {
                _Int32Exponent = pRTWavePara.LCWaveMessage[_Int32curveIndex].m_ExponentialAmplification;
                _Int32ExponentInitial = pRTWavePara.LCWaveMessage[_Int32curveIndex].m_ExponentialInitialPosition;
                // L/D is the measure length times 1000 divided by the diameter, then truncated:
                // 12.5 and 800 give 15.
                _Int32DrawRatio = (int)((pRTWavePara.CProjectMessagePara.FMeasureLength * 1000) / pRTWavePara.CProjectMessagePara.I32PileDiameter);
            }
            _WaveDataNumber = pRTWavePara.WaveDataNumber;
            _Int32CurrentSelectWave = UpdateChn;
            if (Int32LeftMargin != 0)
            {
                _Int32LeftMargin = Int32LeftMargin;
            }
        }
        //给波形桩头 桩尾赋值 for20170918
        //20170918
        public void SetValue(PRTWavePara pRTWavePara, int Int32LeftMargin = 0, int index = -1, int Int32BottomMargin = 2)
        {

            // An index of -1 means the wave currently selected in the parameters; either way, the
            // chosen index also becomes this element's curve index.
            int iIndextmp = pRTWavePara.Int32CurrentSelectWave;
            if (index != -1)
            {
                iIndextmp = index;
            }
            this.INT32CurveIndex = iIndextmp;
            _int32DisplayPointCount = pRTWavePara.DisplayPointCountList[iIndextmp];
            _FXPilehead = pRTWavePara.LInt32PileHead[iIndextmp];
            _FXPileBottom = pRTWavePara.LInt32PileBottom[iIndextmp];
            _pileBottomType = pRTWavePara.LPileToeType[iIndextmp];
            STDefectDefine = new DefectDefine();
            STDefectDefine.DefectNumber = pRTWavePara.LSTDefectDefect[iIndextmp].DefectNumber;
            for (int i = 0; i < pRTWavePara.LSTDefectDefect[iIndextmp].DefectMax; i++)
            {
                STDefectDefine.Int32DefectPoint[i] = pRTWavePara.LSTDefectDefect[iIndextmp].Int32DefectPoint[i];
                STDefectDefine.defectSeverity[i] = pRTWavePara.LSTDefectDefect[iIndextmp].defectSeverity[i];
                STDefectDefine.defectType[i] = pRTWavePara.LSTDefectDefect[iIndextmp].defectType[i];
            }
            _WaveDataNumber = pRTWavePara.WaveDataNumber;
            // Follows the parameters' selection even when another index was passed.
            _Int32CurrentSelectWave = pRTWavePara.Int32CurrentSelectWave;
            // Amplification values are read only when the message list is non-empty.
            if (pRTWavePara.LCWaveMessage.Count > 0)
            {
                _Int32Exponent = pRTWavePara.LCWaveMessage[iIndextmp].m_ExponentialAmplification;
                _Int32ExponentInitial = pRTWavePara.LCWaveMessage[iIndextmp].m_ExponentialInitialPosition;
            }
            if (Int32LeftMargin != 0)
            {
                _Int32LeftMargin = Int32LeftMargin;
            }
            _Int32BottomMargin = Int32BottomMargin;
            _Int32DrawRatio = (int)((pRTWavePara.CProjectMessagePara.FMeasureLength * 1000) / pRTWavePara.CProjectMessagePara.I32PileDiameter);
        }

        /// <summary>
        /// Prepares the parameters' selected wave for export by copying head, toe, toe shape,
        /// defect points, severities and types, and the sample count; amplification, L/D and the display
        /// point count keep their previous values.
        /// </summary>
        public void SetExportValue(PRTWavePara pRTWavePara)
        {
            _FXPilehead = pRTWavePara.LInt32PileHead[pRTWavePara.Int32CurrentSelectWave];
            _FXPileBottom = pRTWavePara.LInt32PileBottom[pRTWavePara.Int32CurrentSelectWave];
            _pileBottomType = pRTWavePara.LPileToeType[pRTWavePara.Int32CurrentSelectWave];
            STDefectDefine = null;
            STDefectDefine = new DefectDefine();
            STDefectDefine.DefectNumber = pRTWavePara.LSTDefectDefect[pRTWavePara.Int32CurrentSelectWave].DefectNumber;
            for (int i = 0; i < pRTWavePara.LSTDefectDefect[pRTWavePara.Int32CurrentSelectWave].DefectMax; i++)
            {
                STDefectDefine.Int32DefectPoint[i] = pRTWavePara.LSTDefectDefect[pRTWavePara.Int32CurrentSelectWave].Int32DefectPoint[i];
                STDefectDefine.defectSeverity[i] = pRTWavePara.LSTDefectDefect[pRTWavePara.Int32CurrentSelectWave].defectSeverity[i];
                STDefectDefine.defectType[i] = pRTWavePara.LSTDefectDefect[pRTWavePara.Int32CurrentSelectWave].defectType[i];
            }
            _WaveDataNumber = pRTWavePara.WaveDataNumber;
            _Int32CurrentSelectWave = pRTWavePara.Int32CurrentSelectWave;
        }

        #endregion

        /// <summary>
        /// Runs from the dispatcher queue. The dirty flag is cleared first, so a change made while
        /// drawing can queue the next refresh.
        /// </summary>
        private void RefreshStaff()
        {
            _bsampleStatusDirty = false;

            SetValue();

            // The size is captured once here, so every drawing step of this refresh uses the same
            // dimensions.
            _DactualWidth = this.ActualWidth;//底板宽度
            _DactualHeight = this.ActualHeight;//底板高度

            Initcolor();
            DrawModel();//绘图
            //图像生成 放在渲染触发的部分
            this.InvalidateVisual();
            // Resetting the trigger lets the next IsReDraw = true register as a change.
            IsReDraw = false;
        }


        /// <summary>
        /// Every refresh starts from white. Rows are tinted only in the real-time window with
        /// display view VIEW1: curve 0 gets one shade, other even curves another, and odd curves
        /// stay white. The application's main window is cast to MainWindow for this check.
        /// </summary>
        private void Initcolor()
        {
            //获取当前窗口
            MainWindow mainWindow = Application.Current.MainWindow as MainWindow; //用于获取放大和缩小波形的方式
            this.m_backgroundColor = System.Drawing.Color.White;

            if (App.PRTCurrentEWindowDefine == EWindowDefine.Main && mainWindow.myMainView.curveStaff.EDisplayView == DisplayView.Main)
            {
                if (INT32CurveIndex == 0)
                {
                    this.m_backgroundColor = System.Drawing.Color.FromArgb(245, 245, 249);
                }
                else if (INT32CurveIndex % 2 == 0)
                {
                    this.m_backgroundColor = System.Drawing.Color.FromArgb(220, 238, 255);
                }
            }
        }
        /// <summary>
        /// 计算桩头桩尾像素
        /// </summary>
        private void CalAllPosition()
        {
            // With width 600, margins 95 and 10, a ratio of 1 and 1024 samples, the area is 492
            // pixels and the scale is 0.48046875, so a head at sample 50 maps to 95 + ceil(24.02)
            // = 120.
            Rectangle realRect = new Rectangle(_Int32LeftMargin, 0, (int)(this._DactualWidth - 3 - _Int32RightMargin - _Int32LeftMargin), (int)this._DactualHeight);
            if (_WaveDataNumber != 0)
            {
                float radioDifference = (float)(App.PRTWaveParaMsg.GetPointCount(0) / App.PRTWaveParaMsg.GetPointCount(this._int32DisplayPointCount));
                _LFpixelRadioX = realRect.Width * 1.0 * radioDifference / _WaveDataNumber;
            }
            else
            {
                _LFpixelRadioX = 1;
            }
            this._FXPileheadPosition = realRect.X + GetXByCurIndex(_FXPilehead);
            this._FXPileBottomPosition = realRect.X + GetXByCurIndex(_FXPileBottom);
        }

        /// <summary>
        /// 根据波形点计算像素位置
        /// </summary>
        /// <param name="CurIndex"></param>
        /// <returns></returns>
        public int GetXByCurIndex(int CurIndex)
        {
            // Scales above 1 truncate, while scales at or below 1 round up, so at 0.48 samples 1
            // and 2 both land on pixel 1 and sample 3 on pixel 2. Negative results clamp to 0, and
            // the result is relative to the left margin.
            int returnValue;
            if (_LFpixelRadioX > 1)
                returnValue = (int)(CurIndex * (_LFpixelRadioX));
            else
                returnValue = (int)Math.Ceiling(CurIndex * (_LFpixelRadioX));
            if (returnValue < 0)
            {
                returnValue = 0;
            }
            return returnValue;
        }  
    }
}
