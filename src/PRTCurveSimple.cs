/*
 * Draws one channel of sampled wave data as a scaled curve with axes, a zero line, tick labels,
 * optional fill, defect markers and two vertical position lines, using System.Drawing on a bitmap
 * or a metafile. Data and styles come in through one of the SetValue overloads: from the export
 * manager's selected entry, from the global wave message, or from explicit wave parameters plus
 * print settings. CalculateRadio then turns the sample count, sample interval and peak value into
 * pixel ratios, and DrawCoordinateAxis, DrawWave, DrawDefectDefine and DrawFirstwExpoGAnBPositon
 * all read those ratios. On screen, size changes and IsReDraw changes queue RefreshStaff on the
 * dispatcher; it reloads data, redraws the cached WriteableBitmap and invalidates so OnRender
 * shows it. The export methods repeat the same drawing order into a caller's WriteableBitmap or a
 * metafile, and can add a PRTModel drawing below the curve.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Threading;
using System.Windows;
using System.Windows.Input;
using System.Windows.Interop;
using System.Windows.Media;
using System.Windows.Media.Imaging;

using System.Drawing.Drawing2D;
using System.Drawing.Imaging;



namespace GARNOMEX
{ 
    /// <summary>
    /// A FrameworkElement whose OnRender only shows _waveBitmap. All other drawing goes through
    /// GDI+ into a back buffer, so a visual change needs the bitmap to be redrawn, not just an
    /// InvalidateVisual call.
    /// </summary>
    public class PRTCurveSimple : FrameworkElement
    {
        /// <summary>
        /// Exposes m_fontSize. DrawBiaoShi and CalculateFontSize overwrite it during drawing, and
        /// every other label uses it as an upper bound on its fitted size, so a value set here may
        /// be replaced by the next draw.
        /// </summary>
        public float FFontSize
        {
            get { return m_fontSize; }
            set { m_fontSize = value; }
        }

        /// <summary>
        /// Set when a refresh has been queued on the dispatcher and cleared by RefreshStaff. While
        /// it is set, further sample-option changes queue no more refreshes, so a burst of changes
        /// produces a single redraw.
        /// </summary>
        private bool _bsampleStatusDirty=false;
        
        /// <summary>
        /// Height used for every bitmap and axis rectangle. RefreshStaff overwrites it with
        /// ActualHeight, while export callers set it directly, or through the public SetValue, to
        /// draw at a size that does not depend on layout.
        /// </summary>
        public double DactualHeight
        {
            get { return _DactualHeight; }
            set { _DactualHeight = value; }
        }

        public double DactualWidth
        {
            get { return _DactualWidth; }
            set { _DactualWidth = value; }
        }
        public int Int32RightMargin
        {
            get { return _Int32RightMargin; }
            set { _Int32RightMargin = value; }
        }
        /// <summary>
        /// Passed to App.PRTWaveParaMsg.GetPointCount in CalculateRadio. Its result, set against
        /// GetPointCount(0), becomes fExtendProportion, which stretches the curve horizontally.
        /// </summary>
        public int Int32DisplayPointCount
        {
            get { return _int32DisplayPointCount; }
            set { _int32DisplayPointCount = value; }
        }

        /// <summary>
        /// Horizontal stretch factor computed by CalculateRadio. Both _LFpixelRadioX and _FmaxX are
        /// scaled by it, and the length-mode axis in DrawCoordinateAxis divides by it again, so
        /// CalculateRadio must set it before the axis is drawn.
        /// </summary>
        private float fExtendProportion;

        /// <summary>
        /// Divides _FmaxY for the Y-axis labels only; the curve itself is scaled by _LFpixelRadioY.
        /// With the default of 1 the labels show the axis maximum unchanged.
        /// </summary>
        public float FZoonRate
        {
            get { return _FZoonRate; }
            set { _FZoonRate = value; }
        }

        /// <summary>
        /// Either this flag or the print setting m_BPIsShowOrdinate turns on the Y axis line, ticks
        /// and labels, but DrawCoordinateAxis draws them only in export-only mode. Two export
        /// methods also widen the left margin when either flag is set.
        /// </summary>
        public bool IsShowYScale
        {
            get { return m_isShowYScale; }
            set { m_isShowYScale = value; }
        }

        /// <summary>
        /// When true, each draw path that checks it calls DrawBiaoShi, which puts the channel label
        /// box in the top-left corner.
        /// </summary>
        public bool IsDrawBiaoShi
        {
            get { return m_IsDrawBiaoShi; }
            set { m_IsDrawBiaoShi = value; }
        }

        public bool IsDrawCoordinateAxisBox
        {
            get { return m_isDrawCoordinateAxisBox; }
            set { m_isDrawCoordinateAxisBox = value; }
        }
        /// <summary>
        /// Chooses the X axis: LookMode.Length labels metres and LookMode.Time labels time, both
        /// counted from the _Int32FWavePremier sample. The SetValue overloads and
        /// GetFromPrintSetInfo overwrite it from wave and print settings.
        /// </summary>
        public LookMode ELookMode
        {
            set { _eLookMode = value; }
            get { return _eLookMode; }
        }

        /// <summary>
        /// Makes RefreshStaff use SetValue(1), which reads the global wave message and sets a left
        /// margin of 85. Mouse moves are then ignored, and the on-screen DrawWave skips the defect
        /// and position lines.
        /// </summary>
        public bool IsJustForWaveLetAnalyse
        {
            get { return _IsJustForWaveLetAnalyse; }
            set { _IsJustForWaveLetAnalyse = value; }
        }

        /// <summary>
        /// Export-only mode. RefreshStaff does nothing except clear IsReDraw, pens take their
        /// widths and dash styles from print settings, and the Y labels, the Vmax text and the
        /// reflection label can be drawn.
        /// </summary>
        public bool IsJustForExprotImage
        {
            get { return _IsJustForExprotImage; }
            set { _IsJustForExprotImage = value; }
        }

        /// <summary>
        /// Index into App.PRTExportDataMng.LPRTWavePara. SetValue(0) replaces it with the manager's
        /// CurrentSelectIndex before using it.
        /// </summary>
        public int Int32ExportIndex
        {
            get { return m_Int32ExportIndex; }
            set { m_Int32ExportIndex = value; }
        }

        /// <summary>
        /// Pixel margins around the axis rectangle. Every draw path and OnPreviewMouseMove build
        /// that rectangle as (width − 3 − left − right) by (height − 3 − up − bottom), so pointer
        /// mapping matches the drawing only while the margins are unchanged between a draw and a
        /// move.
        /// </summary>
        private int _Int32LeftMargin = 10;
        private int _Int32UpMargin = 5;
        private int _Int32AxisArowLength;
        private int _Int32curveIndex;

        /// <summary>
        /// Pixels per sample on X and pixels per data unit on Y, both set by CalculateRadio. An X
        /// ratio above 1 and one at or below 1 use different rounding in GetCurIndex and
        /// GetXByCurIndex; a Y ratio of 0 makes DrawWave skip the curve.
        /// </summary>
        private double _LFpixelRadioX = 1;
        private double _LFpixelRadioY = 1;
        /// <summary>
        /// Peak magnitude used as half of the Y range. ComputeSpeed stores the raw peak,
        /// CalculateRadio replaces it with the rounded, unit-scaled value, and a fixed-axis setting
        /// can raise it further.
        /// </summary>
        private float _FmaxY = 20;
        /// <summary>
        /// Total X span in axis units. CalculateRadio sets it from samples × interval, and
        /// DrawCoordinateAxis rescales or replaces it in place for the chosen look mode.
        /// </summary>
        private float _FmaxX = 40;
        /// <summary>
        /// Picks which of CalFA, CalFV or CalFD runs on a mouse move (0, 1 or 2). It also sets the
        /// Y unit suffix: none, /s or /s².
        /// </summary>
        private int _mInt32Integral = 1;

        private bool m_IsDrawBiaoShi;
        private bool m_isDrawCoordinateAxisBox;

        /// <summary>
        /// Cached on-screen image drawn by DrawWave() or DrawExportBitmap() and shown by OnRender.
        /// Each refresh builds a new bitmap rather than resizing this one.
        /// </summary>
        private WriteableBitmap _waveBitmap;

        /// <summary>
        /// Samples of the selected channel. It stays null until a SetValue overload loads it, and
        /// while it is null CheckParaOK turns off drawing and value lookups.
        /// </summary>
        private float[] FAYData;

        private double _DactualHeight;

        private double _DactualWidth;
                
        /// <summary>
        /// Last pointer x inside the axis rectangle, in control coordinates. CalLocation subtracts
        /// the rectangle's left edge before mapping it to a sample.
        /// </summary>
        public double DFMouseMoveX
        {
            get { return _DFMouseMoveX; }
            set { _DFMouseMoveX = value; }
        }

        private double _DFMouseMoveX;

        private float _FDHeight;
        private int _Int32FWavePremier;
        private int _Int32GanBottom;

        /// <summary>
        /// 右边可用于放置标识矩形
        /// </summary>
        private int _Int32RightMargin = 0; 

        private Rectangle m_Rectangle;

        readonly string SFONTFAMILY = "宋体";

        readonly float FFONTSIZE = 11;   //字体及其大小
        readonly string m_sFontFamily = "宋体";
        /// <summary>
        /// Largest font size any label may use. DrawBiaoShi and CalculateFontSize reset it; each
        /// label then fits its own size to its box and uses the smaller of the two.
        /// </summary>
        float m_fontSize = 11;

        /// <summary>
        /// Read-only view of _Int32FWavePremier, the sample index where the head line and the
        /// X-axis zero are drawn.
        /// </summary>
        public int Int32FWavePosition
        {
            get { return _Int32FWavePremier; }
        }


        /// <summary>
        /// Read-only view of _Int32GanBottom, the sample index where the bottom line is drawn.
        /// </summary>
        public int Int32GanBottom
        {
            get { return _Int32GanBottom; }
        }

        /// <summary>
        /// Channel index into the per-channel lists; 0 makes DrawBiaoShi show AVG. The SetValue
        /// overloads overwrite it from the wave parameters.
        /// </summary>
        public int INT32CurveIndex
        {
            get { return _Int32curveIndex; }
            set { _Int32curveIndex = value; }
        }

        private int _Int32WaveNumber = 3;

        /// <summary>
        /// Channel count. The SetValue overloads load samples only when it is positive.
        /// </summary>
        public int INT32WaveNumber
        {
            get { return _Int32WaveNumber; }
            set { _Int32WaveNumber = value; }
        }
        private int _Int32WaveAllNumber = 3;

        /// <summary>
        /// Denominator of the DrawBiaoShi label; a value of 0 falls back to 3.
        /// </summary>
        public int INT32WaveAllNumber
        {
            get { return _Int32WaveAllNumber; }
            set { _Int32WaveAllNumber = value; }
        }

        private float _FA = 0; //计算的波形上当前的A
        /// <summary>
        /// _FV and _FD, like _FA, receive the unit-scaled sample under the pointer. Each move
        /// updates only the one selected by _mInt32Integral.
        /// </summary>
        private float _FV = 0;
        private float _FD = 0;

        /// <summary>
        /// _FT, _FDL, _FL and _PT are filled by CalFT, CalFDL, CalFL and CalPT on each mouse move
        /// inside the axis.
        /// </summary>
        private float _FT = 0;
        private float _FDL = 0;
        private float _FL = 0;
        private float _PT = 0;


        private LookMode _eLookMode = LookMode.Length;

        private bool _IsJustForExprotImage = false;
        private int m_Int32ExportIndex = -1;

        //缺陷定义
        DefectDefine _DefectDefine;
        private bool _IsJustForWaveLetAnalyse;

        /// <summary>
        /// Registered with the SampleOption flag, so OnPropertyChanged queues RefreshStaff when it
        /// turns true. RefreshStaff sets it back to false, and OnPropertyChanged ignores that
        /// change.
        /// </summary>
        public static readonly DependencyProperty IsReDrawProperty =
           DependencyProperty.Register("IsReDraw", typeof(bool), typeof(PRTCurveSimple),
            new SampleMetadata(false, SampleMetadataOptions.SampleOption));

        /// <summary>
        /// OnPreviewMouseMove sets it to true to request a redraw.
        /// </summary>
        public bool IsReDraw
        {
            get
            {
                return (bool)GetValue(IsReDrawProperty);

            }
            set { SetValue(IsReDrawProperty, value); }
        }

        public DisplayView EDisplayView
        {
            get
            {
                return m_DisplayView;
            }
            set
            {
                m_DisplayView = value;
            }
        }
        int m_I32DefaultWaveSpeed;
        float m_FMeasureLength;
        DisplayView m_DisplayView;

        bool m_isProjectReport;
        public static CountdownEvent latch = null;

        /// <summary>
        /// 总采样点数
        /// </summary>
        private int _int32DisplayPointCount;

        /// <summary>
        /// Sample index read from the channel's wave message, only when that list is long enough.
        /// DrawExportVectorgraph measures it from _Int32FWavePremier for the model's head label.
        /// </summary>
        private int _Int32ExponentInitial;

        public int Int32ExponentInitial
        {
            get { return _Int32ExponentInitial; }
        }


        /// <summary>
        /// Points the default style key at this type, so WPF looks up a style keyed to
        /// PRTCurveSimple rather than FrameworkElement.
        /// </summary>
        static PRTCurveSimple()
        {
            FrameworkElement.DefaultStyleKeyProperty.OverrideMetadata(typeof(PRTCurveSimple),
                new FrameworkPropertyMetadata(typeof(PRTCurveSimple)));
        }
        #region
        /// <summary>
        /// Turns property changes into a deferred redraw. Size changes always queue RefreshStaff,
        /// and IsReDraw turning false is ignored, so the reset inside RefreshStaff does not loop.
        /// Any other property whose metadata is SampleMetadata with the SampleOption flag queues a
        /// refresh only when none is pending. BeginInvoke defers the work to the dispatcher, so
        /// several changes in one pass lead to one redraw.
        /// </summary>
        protected override void OnPropertyChanged(DependencyPropertyChangedEventArgs e)
        {
            base.OnPropertyChanged(e);

            if (e.NewValue == e.OldValue)
            {
                return;
            }

            var name = e.Property.Name;
            if (string.Compare(name, "ActualHeight") == 0 ||
                string.Compare(name, "ActualWidth") == 0)
            {
                // Size changes skip the pending check, so each one queues its own RefreshStaff,
                // which re-reads ActualWidth and ActualHeight when it runs.
                _bsampleStatusDirty = true;
                this.Dispatcher.BeginInvoke(new SampleOptionChangedDelegate(RefreshStaff));
            }
            else if (string.Compare(name, "IsReDraw") == 0 && !IsReDraw)
            {
                return;
            }
            else
            {
              
                // Only properties registered with SampleMetadata and the SampleOption flag, such
                // as IsReDraw, reach the refresh below. For other properties the cast yields null
                // and they are ignored.
                var metadata = e.Property.GetMetadata(typeof(PRTCurveSimple)) as SampleMetadata;

                if (metadata != null && metadata.Options.HasFlag(SampleMetadataOptions.SampleOption) && !_bsampleStatusDirty)
                {
                    _bsampleStatusDirty = true;

                    this.Dispatcher.BeginInvoke(new SampleOptionChangedDelegate(RefreshStaff));
                }
            }
        }

        #endregion
        /// <summary>
        /// 获取当前点的下标
        /// </summary>
        /// <returns></returns>
        /// 
        private bool m_isShowYScale;
        /// <summary>
        /// Maps an x offset from the axis left edge to a sample index, the inverse of
        /// GetXByCurIndex. With more than one pixel per sample it rounds up, otherwise it
        /// truncates. The result is clamped to 0..N−1, and any index at or beyond N−2 jumps to N−1.
        /// If the chosen sample's pixel differs from the pointer x, it may step back (ratio &gt; 1)
        /// or forward (ratio ≤ 1) to the neighbour whose absolute value is not larger. Example:
        /// ratio 2.5, x 6 → ceil(2.4) = 3; sample 3 sits at pixel 7 ≠ 6, so index 2 wins when
        /// |data[2]| ≤ |data[3]|.
        /// </summary>
        int GetCurIndex(double _DFMouseMoveX)
        {
            int CurIndex = 0;
            if (_LFpixelRadioX > 1)
            {
                CurIndex = (int)Math.Ceiling(_DFMouseMoveX / _LFpixelRadioX);  //通常情况使用
            }
            else
            {
                CurIndex = (int)(_DFMouseMoveX / _LFpixelRadioX);  //每屏25点时使用
            }

            if (CurIndex < 0)
            {
                CurIndex = 0;
            }
            else if (CurIndex >= (_Int32SampleNumber - 2))
            {
                CurIndex = _Int32SampleNumber - 1;

            }
            else
            {
                if (FAYData != null && GetXByCurIndex(CurIndex) != (int)_DFMouseMoveX)
                {
                    if (_LFpixelRadioX > 1)
                    {
                        if (Math.Abs(FAYData[CurIndex - 1]) <= Math.Abs(FAYData[CurIndex]))
                        {
                            CurIndex--;
                        }
                    }
                    else
                    {
                        if (Math.Abs(FAYData[CurIndex + 1]) <= Math.Abs(FAYData[CurIndex]))
                        {
                            CurIndex++;
                        }
                    }
                }
            }
            return CurIndex;

        }

        /// <summary>
        /// 通过坐标点得到当前选中的数据点
        /// </summary>
        /// <param name="CurIndex">当前的下标</param>
        /// <returns></returns>
        public int GetXByCurIndex(int CurIndex)
        {
            // Inverse of GetCurIndex: truncates the pixel position when the ratio exceeds 1 and
            // rounds it up otherwise, so both mappings agree on the pointer pixel. Example: ratio
            // 2.5, index 3 → 7; ratio 0.78125, index 10 → ceil(7.8125) = 8. Negative results
            // become 0.
            int ShowX = 0;
            if (_LFpixelRadioX > 1)
            {
                ShowX = (int)(CurIndex * _LFpixelRadioX);
            }
            else
            {
                ShowX = (int)Math.Ceiling(CurIndex * _LFpixelRadioX);
            }
            if (ShowX < 0)
            {
                ShowX = 0;
            }
            return ShowX;
        }
        /// <summary>
        /// 根据当前鼠标的位置,计算波形信息
        /// </summary>
        /// <param name="RectAxis"></param>
        /// <returns></returns>
        public int CalLocation(Rect RectAxis)
        {
            // Converts the pointer to a sample index relative to RectAxis. It stores the time,
            // then the scaled sample value in the field selected by _mInt32Integral (any value
            // other than 0, 1 or 2 updates none), then the values from CalFDL, CalFL and CalPT.
            // Returns the index it used.
            int CurIndex = GetCurIndex(_DFMouseMoveX - RectAxis.X);
            CalFT(CurIndex);
            if (_mInt32Integral == 0)
            {
                CalFA(CurIndex);
            }
            if (_mInt32Integral == 1)
            {
                CalFV(CurIndex);
            }
            if (_mInt32Integral == 2)
            {
                CalFD(CurIndex);
            }

            CalFDL(CurIndex);
            CalFL(CurIndex);
            CalPT(CurIndex);
            return CurIndex;

        }
        /// <summary>
        /// 响应鼠标移动事件，完成对鼠标经过部位上波形数据的计算
        /// </summary>
        /// <param name="e"></param>
        protected override void OnPreviewMouseMove(MouseEventArgs e)
        {
            base.OnPreviewMouseMove(e);
            // In wavelet mode the pointer is ignored and no redraw is requested.
            if (_IsJustForWaveLetAnalyse)
                return;
            bool isPileWaveSizeScaleReDraw = true;
            // Same rectangle the draw methods build from the current size and margins. A pointer
            // outside it leaves _DFMouseMoveX and the stored values unchanged.
            Rect RectAxis = new Rect(_Int32LeftMargin, _Int32UpMargin, ((int)_DactualWidth - 3 - _Int32RightMargin - _Int32LeftMargin), ((int)_DactualHeight - 3 - _Int32UpMargin - _Int32BottomMargin));
            System.Windows.Point NowPoint = e.GetPosition(this);

            MainWindow mMainWindow = Application.Current.MainWindow as MainWindow;


            if (RectAxis.Contains(NowPoint))
            {
                _DFMouseMoveX = NowPoint.X;
               
                CalLocation(RectAxis);
            }

            // Requests a redraw on every move, even outside the axis. A change from false to true
            // reaches OnPropertyChanged, which queues RefreshStaff; while a refresh is pending the
            // value is already true and nothing more is queued.
            this.IsReDraw = isPileWaveSizeScaleReDraw;
        }


        #region
        /// <summary>
        /// Draws only the cached bitmap, stretched to the stored size; with no bitmap yet nothing
        /// is shown. Aliased edge mode is set on the element before the image is drawn.
        /// </summary>
        protected override void OnRender(DrawingContext drawingContext)
        {
            base.OnRender(drawingContext);
            if (_waveBitmap != null)
            {
                SetValue(RenderOptions.EdgeModeProperty, EdgeMode.Aliased);
                drawingContext.DrawImage(_waveBitmap, new Rect(0, 0,
                   _DactualWidth,
                    _DactualHeight));
            }
        }
        #endregion

        #region

        protected override void OnInitialized(EventArgs e)
        {
            base.OnInitialized(e);
        }


        #endregion
        #region
        /// <summary>
        /// Dispatcher callback queued by OnPropertyChanged. Outside export-only mode it clears the
        /// pending flag and reloads data through SetValue(1) in wavelet mode or SetValue(0)
        /// otherwise. It then captures the laid-out size, rebuilds _waveBitmap and invalidates so
        /// OnRender shows it. The reload must come before DrawWave, which reads the arrays and
        /// styles it sets. In export-only mode the pending flag stays set: later sample-option
        /// changes queue nothing, while size changes still do.
        /// </summary>
        private void RefreshStaff()
        {
            if (!_IsJustForExprotImage)
            {
                _bsampleStatusDirty = false;

                if (_IsJustForWaveLetAnalyse)
                {
                    SetValue(1);
                }
                else
                {
                    SetValue(0);
                }
                _DactualHeight = this.ActualHeight;
                _DactualWidth = this.ActualWidth;
                DrawWave();

                this.InvalidateVisual();
            }

            // Resetting IsReDraw lets the next mouse move change it to true again and so queue
            // another refresh.
            this.IsReDraw = false;

        }
        #endregion

        /// <summary>
        /// 清空图纸数据变量
        /// </summary>
        private void ClearValue()
        {

            // Dropping the samples makes CheckParaOK fail until a SetValue overload loads new
            // data; the default Y maximum is restored as well.
            FAYData = null;
            _FmaxY = 20;

        }

        /// <summary>
        /// Loads one channel from explicit wave parameters and print settings, for drawing at a
        /// given size and margins outside layout. Order matters: ClearValue runs first, then the
        /// look mode is taken from the wave parameters, and GetFromPrintSetInfo may override it for
        /// project or single reports. An iSelectIndex of −1 keeps the parameters' selected channel.
        /// The sample count must be set before ComputeSpeed, which scans that many samples of the
        /// newly assigned FAYData.
        /// </summary>
        public void SetValue(double width, double height, int LeftMargin, int RightMargin, int BottomMargin, int UpMargin,
            PRTWavePara pRTWavePara, PrintSetInfo printSetInfo, EReportType eReportType = EReportType.NoReprot, int iSelectIndex = -1)
        {
            ClearValue();

            _eLookMode = pRTWavePara.ELookMode;

            GetFromPrintSetInfo(printSetInfo, eReportType);

            _Int32LeftMargin = LeftMargin;
            _Int32RightMargin = RightMargin;
            _Int32BottomMargin = BottomMargin;
            _Int32UpMargin = UpMargin;

            _DactualHeight = height;
            _DactualWidth = width;

            _EfillMode = pRTWavePara.EFillMode;
            if (iSelectIndex == -1)
            {
                _Int32curveIndex = pRTWavePara.Int32CurrentSelectWave;
            }
            else
            {
                _Int32curveIndex = iSelectIndex;
            }
            _Int32SampleNumber = pRTWavePara.WaveDataNumber;

            INT32WaveNumber = pRTWavePara.WaveChnNumber;
            // The total channel count comes from the global wave message, not from pRTWavePara.
            INT32WaveAllNumber = App.PRTWaveParaMsg.WaveAllCHnNumber;

            _FSampleInterval = pRTWavePara.CProjectMessagePara.FSampleInterval;

            if (INT32WaveNumber > 0 && _Int32curveIndex <= INT32WaveNumber)
            {
                FAYData = pRTWavePara.LFPRTDrawData[_Int32curveIndex];
                _Int32FWavePremier = pRTWavePara.LInt32PileHead[_Int32curveIndex];
                _Int32GanBottom = pRTWavePara.LInt32PileBottom[_Int32curveIndex];
                // Truncated product of the sample interval and the sample distance between the two
                // marked positions. Example: interval 20, positions 100 and 600 → 10000.
                // DrawFirstwExpoGAnBPositon prints it in time mode.
                _Int32ReflectionTime = (int)(_FSampleInterval * (_Int32GanBottom - _Int32FWavePremier));
                _mInt32Integral = pRTWavePara.LInt32IntegralIndex[_Int32curveIndex];

                _int32DisplayPointCount = pRTWavePara.DisplayPointCountList[_Int32curveIndex];

                // Runs after FAYData and the sample count are set; it picks cm or m for the Y axis
                // from the raw peak.
                ComputeSpeed();
                m_I32DefaultWaveSpeed = pRTWavePara.LCWaveMessage[_Int32curveIndex].m_I32DefaultWaveSpeed;
                m_FMeasureLength = pRTWavePara.LCWaveMessage[_Int32curveIndex].m_FMeasureLength;

                m_isSurePileLength = pRTWavePara.BIsSurePileLength;

                // Builds a new DefectDefine and assigns DefectNumber plus the first DefectMax
                // entries of each array from the selected channel's defect definition.
                _DefectDefine = null;
                _DefectDefine = new DefectDefine();
                _DefectDefine.DefectNumber = pRTWavePara.LSTDefectDefect[INT32CurveIndex].DefectNumber;
                for (int i32Count = 0; i32Count < pRTWavePara.LSTDefectDefect[INT32CurveIndex].DefectMax; i32Count++)
                {
                    _DefectDefine.defectType[i32Count] = pRTWavePara.LSTDefectDefect[INT32CurveIndex].defectType[i32Count];
                    _DefectDefine.Int32DefectPoint[i32Count] = pRTWavePara.LSTDefectDefect[INT32CurveIndex].Int32DefectPoint[i32Count];
                    _DefectDefine.defectSeverity[i32Count] = pRTWavePara.LSTDefectDefect[INT32CurveIndex].defectSeverity[i32Count];
                }


                // The exponential start index is read only when the wave-message list is long
                // enough; otherwise the previous value stays.
                if (pRTWavePara.LCWaveMessage.Count > _Int32curveIndex)
                {
                    _Int32ExponentInitial = pRTWavePara.LCWaveMessage[_Int32curveIndex].m_ExponentialInitialPosition;
                }
            }

        }


        /// <summary>
        ///  从打印设置信息中得到本对象使用的打印设置参数
        /// </summary>
        /// <param name="printSetInfo"></param>
        /// <param name="eReportType"></param>
        private void GetFromPrintSetInfo(PrintSetInfo printSetInfo, EReportType eReportType)
        {
            // A null print setting returns before anything is read, so every style field keeps its
            // current value or field default.
            if (printSetInfo == null)
                return;
            // Project reports also copy the show flags. Scale unit 0 selects time; any other value
            // selects length.
            if (eReportType == EReportType.ProjectReport)
            {
                if (printSetInfo.ProjectScaleUnit == 0)
                {
                    _eLookMode = LookMode.Time;

                }
                else
                {
                    _eLookMode = LookMode.Length;
                }
                m_BPIsShowSimulatePile = printSetInfo.BPIsShowSimulatePile;
                m_BPIsShowDrawRatio = printSetInfo.BPIsShowDrawRatio;
                m_BPIsShowPileHead = printSetInfo.BPIsShowPileHead;
                m_BPIsShowPileFoot = printSetInfo.BPIsShowPileFoot;
                m_BPIsShowFlaw = printSetInfo.BPIsShowFlaw;
                m_BPIsShowReflectionTime = printSetInfo.BPIsShowReflectionTime;
                m_PIsShowVmax = printSetInfo.PIsShowVmax;
                m_BPIsShowOrdinate = printSetInfo.BPIsShowOrdinate;

            }
            else if (eReportType == EReportType.SingleReprot)
            {
                // Single reports take only the look mode. Other report types keep the mode set
                // from the wave parameters.
                if (printSetInfo.SingleScaleUnit == 0)
                {
                    _eLookMode = LookMode.Time;

                }
                else
                {
                    _eLookMode = LookMode.Length;
                }
            }
            // Colours, line styles and thicknesses are copied for every report type, including
            // NoReprot. Style values later index lstLineType, so each must be between 0 and 4.
            m_WaveColor = StringToColor(printSetInfo.WaveColor);
            m_Int32WaveLineStyle = printSetInfo.Int32WaveLineStyle;
            m_Int32WaveLineThickness = printSetInfo.Int32WaveLineThickness;

            m_XColor = StringToColor(printSetInfo.XColor);
            m_Int32XLineStyle = printSetInfo.Int32XLineStyle;
            m_Int32XLineThickness = printSetInfo.Int32XLineThickness;

            m_YColor = StringToColor(printSetInfo.YColor);
            m_Int32YLineStyle = printSetInfo.Int32YLineStyle;
            m_Int32YLineThickness = printSetInfo.Int32YLineThickness;

            m_ZeroColor = StringToColor(printSetInfo.ZeroColor);
            m_Int32ZeroLineStyle = printSetInfo.Int32ZeroLineStyle;
            m_Int32ZeroLineThickness = printSetInfo.Int32ZeroLineThickness;

            m_PileHeadColor = StringToColor(printSetInfo.PileHeadColor);
            m_Int32PileHeadLineStyle = printSetInfo.Int32PileHeadLineStyle;
            m_Int32PileHeadLineThickness = printSetInfo.Int32PileHeadLineThickness;

            m_PileBottomColor = StringToColor(printSetInfo.PileBottomColor);
            m_Int32PileBottomLineStyle = printSetInfo.Int32PileBottomLineStyle;
            m_Int32PileBottomLineThickness = printSetInfo.Int32PileBottomLineThickness;

            m_DefectColor = StringToColor(printSetInfo.DefectColor);
            m_Int32DefectLineStyle = printSetInfo.Int32DefectLineStyle;
            m_Int32DefectLineThickness = printSetInfo.Int32DefectLineThickness;

            m_AnalogPileColor = StringToColor(printSetInfo.AnalogPileColor);
            m_Int32AnalogPileLineStyle = printSetInfo.Int32AnalogPileLineStyle;
            m_Int32AnalogPileLineThickness = printSetInfo.Int32AnalogPileLineThickness;

            m_Int32AllowSmoothWaveform = printSetInfo.Int32AllowSmoothWaveform;
        }
        /// <summary>
        ///  从系统设置中得到本对象使用的打印设置参数
        /// </summary>
        /// <param name="systemSetData"></param>
        /// <param name="eReportType"></param>
        private void GetFromSystemSetInfo(SystemSetData systemSetData, EReportType eReportType)
        {
            if (systemSetData == null)
                return;

            // On the screen path only the wave and zero-line colours come from system settings;
            // all other style fields keep whatever they held before.
            m_WaveColor = systemSetData.WaveColor;
            m_ZeroColor = systemSetData.MidLineColor;
        }

        /// <summary>
        ///  从字符串转换成颜色
        /// </summary>
        /// <param name="waveColor"></param>
        /// <returns></returns>
        private System.Drawing.Color StringToColor(string waveColor)
        {
            // Parses the text as a 32-bit hexadecimal value after an optional leading '#';
            // FromArgb reads it as alpha, red, green, blue from the high byte down. Example:
            // "#FF102030" → alpha 255, red 0x10, green 0x20, blue 0x30. A six-digit value leaves
            // alpha at 0. Null or empty text gives black, and non-hex text makes Convert.ToInt32
            // throw.
            if (string.IsNullOrEmpty(waveColor))
                return System.Drawing.Color.Black;
            if (waveColor.StartsWith("#"))
            {
                waveColor = waveColor.Substring(1, waveColor.Length - 1);
            }

            return System.Drawing.Color.FromArgb(Convert.ToInt32(waveColor, 16));
        }

        /// <summary>
        /// 设置对象的变量
        /// </summary>
        private void SetValue(int type=0)
        {
            // Reloads data for on-screen drawing from global state. Type 0 reads the export
            // manager's currently selected wave parameters and per-channel messages. Any other
            // type reads App.PRTWaveParaMsg, keeps the current curve index, uses the project wave
            // speed and sets a left margin of 85. Both types start from ClearValue and the system
            // colours.
            MainWindow mMainWindow = Application.Current.MainWindow as MainWindow;
            ClearValue();
            GetFromSystemSetInfo(App.PRTSystemSetData, App.PRTCurrentEReportType);

            _EfillMode = App.PRTWaveParaMsg.EFillMode;
            if (type==0)
            {
                m_Int32ExportIndex = App.PRTExportDataMng.CurrentSelectIndex;
                // An index past the end of the list skips loading and leaves FAYData null from
                // ClearValue, so no curve is drawn; the look mode below is still applied.
                if (m_Int32ExportIndex < App.PRTExportDataMng.LPRTWavePara.Count)
                {
                    _int32DisplayPointCount = App.PRTExportDataMng.LPRTWavePara[m_Int32ExportIndex].Int32DisplayPointCount;
                    _Int32SampleNumber = App.PRTExportDataMng.LPRTWavePara[m_Int32ExportIndex].WaveDataNumber;
                    _Int32WaveNumber = App.PRTExportDataMng.LPRTWavePara[m_Int32ExportIndex].WaveChnNumber;
                    _FSampleInterval = App.PRTExportDataMng.LPRTWavePara[m_Int32ExportIndex].CProjectMessagePara.FSampleInterval;
                    _Int32curveIndex = App.PRTExportDataMng.LPRTWavePara[m_Int32ExportIndex].Int32CurrentSelectWave;
                    if (_Int32WaveNumber > 0 && _Int32curveIndex <= _Int32WaveNumber)
                    {
                        FAYData = App.PRTExportDataMng.LPRTWavePara[m_Int32ExportIndex].LFPRTDrawData[_Int32curveIndex];

                        ComputeSpeed();

                        _Int32FWavePremier = App.PRTExportDataMng.LPRTWavePara[m_Int32ExportIndex].LInt32PileHead[_Int32curveIndex];
                        _Int32GanBottom = App.PRTExportDataMng.LPRTWavePara[m_Int32ExportIndex].LInt32PileBottom[_Int32curveIndex];
                        _mInt32Integral = App.PRTExportDataMng.LPRTWavePara[m_Int32ExportIndex].LInt32IntegralIndex[_Int32curveIndex];
                        m_I32DefaultWaveSpeed = App.PRTExportDataMng.LPRTWavePara[m_Int32ExportIndex].LCWaveMessage[_Int32curveIndex].m_I32DefaultWaveSpeed;
                        m_FMeasureLength = App.PRTExportDataMng.LPRTWavePara[m_Int32ExportIndex].LCWaveMessage[_Int32curveIndex].m_FMeasureLength;

                        m_isSurePileLength = App.PRTExportDataMng.LPRTWavePara[m_Int32ExportIndex].BIsSurePileLength;

                        _DefectDefine = null;
                        _DefectDefine = new DefectDefine();
                        _DefectDefine.DefectNumber = App.PRTExportDataMng.LPRTWavePara[m_Int32ExportIndex].LSTDefectDefect[INT32CurveIndex].DefectNumber;
                        for (int i32Count = 0; i32Count < App.PRTExportDataMng.LPRTWavePara[m_Int32ExportIndex].LSTDefectDefect[INT32CurveIndex].DefectMax; i32Count++)
                        {
                            _DefectDefine.Int32DefectPoint[i32Count] = App.PRTExportDataMng.LPRTWavePara[m_Int32ExportIndex].LSTDefectDefect[INT32CurveIndex].Int32DefectPoint[i32Count];
                            _DefectDefine.defectType[i32Count] = App.PRTExportDataMng.LPRTWavePara[m_Int32ExportIndex].LSTDefectDefect[INT32CurveIndex].defectType[i32Count];
                            _DefectDefine.defectSeverity[i32Count] = App.PRTExportDataMng.LPRTWavePara[m_Int32ExportIndex].LSTDefectDefect[INT32CurveIndex].defectSeverity[i32Count];
                        }
                        if (App.PRTExportDataMng.LPRTWavePara[m_Int32ExportIndex].LCWaveMessage.Count > _Int32curveIndex)
                        {
                            _Int32ExponentInitial = App.PRTExportDataMng.LPRTWavePara[m_Int32ExportIndex].LCWaveMessage[_Int32curveIndex].m_ExponentialInitialPosition;
                        }

                    }

                }
                // The look mode follows the print settings for project and single reports; for
                // other report types it keeps its previous value.
                if (App.PRTCurrentEReportType == EReportType.ProjectReport)
                {
                    if (App.PRTPrintSetInfo.ProjectScaleUnit == 0)
                    {
                        _eLookMode = LookMode.Time;
                    }
                    else
                    {
                        _eLookMode = LookMode.Length;
                    }
                }
                else if (App.PRTCurrentEReportType == EReportType.SingleReprot)
                {
                    if (App.PRTPrintSetInfo.SingleScaleUnit == 0)
                    {
                        _eLookMode = LookMode.Time;
                    }
                    else
                    {
                        _eLookMode = LookMode.Length;
                    }
                }
            }
            else
            {
                // Wavelet mode uses a fixed, wider left margin; DrawWave reads _Int32LeftMargin
                // when it builds the axis rectangle.
                _Int32LeftMargin = 85;
                _Int32SampleNumber = App.PRTWaveParaMsg.WaveDataNumber;

                INT32WaveNumber = App.PRTWaveParaMsg.WaveChnNumber;
                _FSampleInterval = App.PRTWaveParaMsg.CProjectMessagePara.FSampleInterval;
                if (INT32WaveNumber > 0 && _Int32curveIndex <= INT32WaveNumber)
                {
                    FAYData = App.PRTWaveParaMsg.LFPRTDrawData[_Int32curveIndex];

                    ComputeSpeed();

                    _Int32FWavePremier = App.PRTWaveParaMsg.LInt32PileHead[_Int32curveIndex];
                    _Int32GanBottom = App.PRTWaveParaMsg.LInt32PileBottom[_Int32curveIndex];
                    _mInt32Integral = App.PRTWaveParaMsg.LInt32IntegralIndex[_Int32curveIndex];
                    m_I32DefaultWaveSpeed = App.PRTWaveParaMsg.CProjectMessagePara.I32WaveSpeed;

                }
            }
           
        }

        /// <summary>
        /// 绘制标识
        /// </summary>
        /// <param name="backBufferGraphics"></param>
        /// <param name="pen"></param>
        private void DrawBiaoShi(System.Drawing.Graphics backBufferGraphics, System.Drawing.Pen pen)
        {
            // Draws the channel label, "index/total" or AVG for index 0, centred in a 27 × 20 box
            // at the top-left corner. The font size is fitted to the sample text "14/15" rather
            // than to the real label, so every channel gets the same size. That size is stored in
            // m_fontSize and caps every later label in the same draw.
            Rectangle mRectangle = new Rectangle(0, 0, 27, 20);
            string s1 = string.Empty;
            if (INT32WaveAllNumber == 0)
            {
                 s1 = INT32CurveIndex.ToString() + "/" + 3.ToString();
            }
            else
            {
                s1 = INT32CurveIndex.ToString() + "/" + INT32WaveAllNumber.ToString();
            }
            if (INT32CurveIndex == 0)
            {
                s1 = "AVG";
            }
          
            StringFormat sf = new StringFormat(StringFormatFlags.DirectionRightToLeft);
            sf.LineAlignment = StringAlignment.Center;
            sf.Alignment = StringAlignment.Center;
            m_fontSize = ShareElement.GetSuitableFontSize(backBufferGraphics, m_sFontFamily, "14/15", mRectangle, FFONTSIZE, 1);

            backBufferGraphics.DrawString(s1, new Font(m_sFontFamily, m_fontSize), new SolidBrush(System.Drawing.Color.FromArgb(0, 0, 0)), mRectangle, sf);
        }


        /// <summary>
        /// Shrinks fontsize in steps of 0.5 until the title measures at most maxline lines at
        /// maxTextWidth, stopping once the size reaches 1 or less. Example: starting at 11 it
        /// reaches 1 after 20 steps. The result comes back through the ref parameter.
        /// </summary>
        private void GetFontSize(ref float fontsize, string Title, double maxTextWidth,int maxline)
        {
            while (true)
            {
                if (ShareElement.MeasureLineCount(Title, fontsize, "宋体", maxTextWidth) <= maxline)
                {
                    break;
                }
                else
                {
                    if (fontsize > 1)
                    {
                        fontsize = fontsize - 0.5f;
                    }
                    else
                    {
                        break;
                    }
                }
            }
        }

        /// <summary>
        /// 根据当前需要显示的数据计算横坐标和纵坐标的扩展比例
        /// </summary>
        /// <param name="RectAxis"></param>
        private void CalculateRadio(Rectangle RectAxis)
        {
            // Derives all scale factors and must run before the axis, wave, defect and position
            // drawing. Y: the unit-scaled peak is rounded up to 2 significant digits above 10 and
            // to 1 digit otherwise, and ±peak maps to the full height. Example: height 200, peak
            // 0.347 scaled to 34.7 → GetBef gives 35 → 200 / 35 / 2 ≈ 2.86 px per unit. X: samples
            // × interval gives the span; width × fExtendProportion ÷ samples gives pixels per
            // sample, e.g. 800 × 1 / 1024 = 0.78125.
            if (CheckParaOK())
            {
                _FmaxY = myAlgorithm.GetAbsMaxValue(FAYData, _Int32SampleNumber) * m_UnitMulriple;//最大绝对值
                // A result of float.MaxValue from GetAbsMaxValue is treated like an empty result
                // and falls through to the default range below.
                if (_FmaxY == float.MaxValue)
                {
                    _FmaxY = 0;
                }
            }
            else
            {
                _FmaxY = 0.000000001f;
            }
            // With no usable peak the Y range falls back to 20 with a Y ratio of 0, so DrawWave
            // draws no curve.
            if (_FmaxY <= 0.000000001)
            {
                _FmaxY = 20f;
                _LFpixelRadioY = 0; //Y轴比例
            }
            else
            {
                //根据最大波形值提取最大值
                if (_FmaxY > 10)
                {
                    _FmaxY = GetBef(_FmaxY, 2);
                }
                else
                {
                    _FmaxY = GetBef(_FmaxY, 1);
                }
                _LFpixelRadioY = (double)RectAxis.Height / _FmaxY / 2; //Y轴比例
                _FDHeight = RectAxis.Height / 2 - RectAxis.Height / 2;
            }

            if ((_Int32SampleNumber != 0) && (_FSampleInterval > (0.000000001)))
            {
                _FmaxX = _Int32SampleNumber * _FSampleInterval;
            }
            else
            {
                _FmaxX = 40;
            }

            // GetPointCount for 0 divided by GetPointCount for the display setting. Values above 1
            // spread fewer samples across the width, and DrawWave then drops the segments that
            // fall outside the axis.
            fExtendProportion = (float)(App.PRTWaveParaMsg.GetPointCount(0) / App.PRTWaveParaMsg.GetPointCount(_int32DisplayPointCount));
            _FmaxX = _FmaxX / fExtendProportion;
            if (_Int32SampleNumber != 0)
            {
                // At this ratio N samples span width × fExtendProportion pixels, so only the first
                // N / fExtendProportion samples land inside the axis.
                _LFpixelRadioX = (RectAxis.Width * 1.0 * fExtendProportion) / (_Int32SampleNumber);
            }
            else
            {
                _LFpixelRadioX = 1;
            }

        }

        /// <summary>
        /// Rounds f to digit significant digits. When that rounds down, it adds growing multiples
        /// of the rounding error and re-rounds until the result is at least f. Example:
        /// GetBef(23.2, 2): 23 (error 0.2), 23 + 0.4 → 23, 23 + 0.6 → 24, returns 24. The result is
        /// never below f, so the scaled peak stays inside the axis.
        /// </summary>
        public float GetBef(float f, int digit)
        {
            float fMax = ReturnBef(f, digit);
            float fs = f - fMax;

            if (fs != 0)
            {
                int interval = 1;
                while (fMax < f)
                {
                    interval++;
                    fMax = ReturnBef(fMax + fs * interval, digit);
                }
            }
            return fMax;
        }

        /// <summary>
        /// Formats with the G specifier and parses the text back, e.g. 123 with 2 digits →
        /// "1.2E+02" → 120. Both steps use the current culture, so they agree on the decimal
        /// separator.
        /// </summary>
        public float ReturnBef(float bef, int digit)
        {
            return Convert.ToSingle(bef.ToString(string.Format("G{0}", digit)));
        }

        /// <summary>
        /// Shared guard for drawing and value lookups: data loaded, at least one sample, and a
        /// sample interval of at least 1e-7.
        /// </summary>
        private bool CheckParaOK()
        {
            if (FAYData == null || _Int32SampleNumber < 1 || (_FSampleInterval < 0.0000001))
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// Renders the curve into a new WriteableBitmap whose height is this control's height plus
        /// model.DactualHeight, with the PRTModel drawn below when the simulated pile is shown.
        /// Returns false when the stored size is under 2 pixels high or 4 wide, or when no bitmap
        /// can be created. On true, the caller's reference holds the finished, unlocked bitmap.
        /// </summary>
        public bool DrawExportBitmap(ref System.Windows.Media.Imaging.WriteableBitmap _ExportBitmap
            , PRTModel model)
        {
            if (((int)(_DactualHeight - 1) < 1) || ((int)(_DactualWidth - 1) < 3))
            {
                return false;
            }
            // When the Y axis is shown in export-only mode, 60 pixels are added to the current
            // left margins of both this control and the model. The addition builds up, so each
            // call widens them again.
            if (m_BPIsShowOrdinate == true || m_isShowYScale)
            {
                if (_IsJustForExprotImage)
                {
                    _Int32LeftMargin += 60; 
                    model.Int32LeftMargin += 60;
                }
            }

            if (m_BPIsShowSimulatePile != true)
            {
                model.Width = 0;//不显示虚拟桩
                model.Height = 0;//不显示虚拟桩
            }
            model.BPIsShowDrawRatio = m_BPIsShowDrawRatio;
            model.IsExportDrawDefect = true;
            // The bitmap is tall enough for both the curve and the model, while the axis rectangle
            // below uses the curve height alone.
            _ExportBitmap = DrawImageTool.CreateWriteableBitmap((int)_DactualWidth
                , (int)_DactualHeight+(int)model.DactualHeight, 96, 96);
            if (_ExportBitmap == null)
            {
                return false;
            }
            int Width = (int)_DactualWidth;
            int Height = (int)_DactualHeight;
             // The WriteableBitmap stays locked while GDI+ writes into its back buffer through a
             // Bitmap that shares that memory and stride. AddDirtyRect and Unlock afterwards
             // publish the pixels to WPF.
             _ExportBitmap.Lock();
             using (System.Drawing.Bitmap backBuffer = new System.Drawing.Bitmap(Width, Height + (int)model.DactualHeight,
                    _ExportBitmap.BackBufferStride, System.Drawing.Imaging.PixelFormat.Format24bppRgb, _ExportBitmap.BackBuffer))
             {
                 using (System.Drawing.Graphics backBufferGraphics = System.Drawing.Graphics.FromImage(backBuffer))
                 {
                     backBufferGraphics.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.AntiAlias;//解决锯齿
                     backBufferGraphics.TextRenderingHint = System.Drawing.Text.TextRenderingHint.AntiAliasGridFit;//解决字边锯齿
                     backBufferGraphics.CompositingMode = System.Drawing.Drawing2D.CompositingMode.SourceOver;
                     backBufferGraphics.CompositingQuality = App.MCOMPOSITINGQUALITY;
                     backBufferGraphics.InterpolationMode = System.Drawing.Drawing2D.InterpolationMode.High;
                     System.Drawing.Pen pen = new System.Drawing.Pen(System.Drawing.Color.Black);
                     if (_IsJustForExprotImage)
                     {
                         pen.Width = 0.1f;
                     }
                     else
                     {
                         pen.Width = 0.5f;
                     }
                     System.Drawing.Rectangle r = new System.Drawing.Rectangle(1, 1, Width - 3, Height - 3);
                     System.Drawing.Rectangle RectAxis = new System.Drawing.Rectangle(_Int32LeftMargin, _Int32UpMargin,
                         Width - 3 - _Int32RightMargin - _Int32LeftMargin, Height - 3 - _Int32UpMargin - _Int32BottomMargin);
                     System.Drawing.Rectangle RectDisplayMsg = new System.Drawing.Rectangle(RectAxis.X + RectAxis.Width, RectAxis.Y,
                         _Int32RightMargin, _Int32DisplayMsgLength);
                     // When enabled, DrawBiaoShi resets m_fontSize before the axis labels read it
                     // as their cap.
                     if (m_IsDrawBiaoShi)
                     {
                         DrawBiaoShi(backBufferGraphics, pen);
                     }

                     // The ratios must be computed before any of the drawing below reads them.
                     CalculateRadio(RectAxis);


                     DrawCoordinateAxis(backBufferGraphics, pen, RectAxis);

                     DrawWave(backBufferGraphics, pen, RectAxis);

                     DrawDefectDefine(backBufferGraphics, pen, RectAxis);
                     DrawFirstwExpoGAnBPositon(backBufferGraphics, pen, RectAxis);
                     if (m_BPIsShowSimulatePile == true)
                     {
                         // The model is drawn after the curve, offset by the curve height, using
                         // the analog pile and defect styles from the print settings.
                         model.DrawExportBitmap(backBufferGraphics, (int)_DactualHeight, m_AnalogPileColor, m_Int32AnalogPileLineStyle, m_Int32AnalogPileLineThickness, m_DefectColor, m_Int32DefectLineThickness, m_fontSize);
                     }
                     backBufferGraphics.Flush();
                     backBufferGraphics.Dispose();
                 }
             }

            _ExportBitmap.AddDirtyRect(new Int32Rect(0, 0, Width, Height + (int)model.DactualHeight));
            _ExportBitmap.Unlock();
            return true;
        }


        private int _Int32BottomMargin = 30;
        private int _Int32AxisScaleLength = 4;//x轴刻度长度
        private int _Int32YAxisScaleLength = 4;//y轴刻度长度
        private int _Int32DisplayMsgLength = 190;
        private int _Int32SampleNumber = 1024; //实际采样点数
        private float _FSampleInterval = 1F; //采样频率
        private FillMode _EfillMode = FillMode.Nofill;
        /// <summary>
        /// Sets m_fontSize to the smallest size, starting from 11, at which each of the five Y
        /// labels (+max, +max/2, +0, −max/2, −max) fits a 101-pixel-wide box left of the axis. The
        /// label spacing is the height divided by 4 in integers, e.g. height 203 → 50. Like
        /// DrawCoordinateAxis, it may raise _FmaxY to a fixed axis maximum.
        /// </summary>
        private void CalculateFontSize(System.Drawing.Graphics backBufferGraphics, System.Drawing.Rectangle RectAxis)
        {
            m_fontSize = 11F;
            float aimValue = 0;
            int Int32YScaleNum = 4;
            float length = (RectAxis.Height - _Int32AxisArowLength) / Int32YScaleNum;
            if(App.PRTWaveParaMsg.IsAxisFixed)
            {
                if(_FmaxY<App.PRTWaveParaMsg.FAxisMax)
                {
                _FmaxY = App.PRTWaveParaMsg.FAxisMax;
                }
            }
            float showmax = _FmaxY / _FZoonRate;
            string fString = string.Empty;
            float fontTmpSize = 0;
            for (int i = 0; i <= Int32YScaleNum; i++)
            {
                // Decimal places follow the size of the top label: two by default, three below
                // 0.02, four below 0.002 and one above 1000; e.g. 0.015 → "0.015".
                fString = "F2";
                if (Math.Abs(showmax) < 0.02)
                {
                    fString = "F3";
                }
                if (Math.Abs(showmax) < 0.002)
                {
                    fString = "F4";
                }
                if (Math.Abs(showmax) > 1000)
                {
                    fString = "F1";
                }
                if (showmax > 0.000000001)
                {

                    string s = showmax.ToString(fString);
                    aimValue = showmax;
                    float height = 30;
                    if (RectAxis.Height < 120 && RectAxis.Height < 120)
                    {
                        height = RectAxis.Height / 4;
                    }
                  
                    RectangleF r = new RectangleF(RectAxis.X - _Int32AxisScaleLength - 101,
                                                       length * i + RectAxis.Y + _Int32AxisArowLength
                                                   - height / 4, 101, height); //y轴标注
                    switch (i)
                    {
                        case 0:
                            {
                                s = aimValue.ToString(fString);
                            }
                            break;
                        case 1:
                            {
                                aimValue = showmax * 1 / 2;
                                s = aimValue.ToString(fString);
                            }
                            break;
                        case 2:
                            {
                                aimValue = 0;
                                s = aimValue.ToString();
                            }
                            break;
                        case 3:
                            {
                                aimValue = showmax / -2;
                                s = aimValue.ToString(fString);
                            }
                            break;
                        case 4:
                            {
                                aimValue = showmax / -1;
                                s = aimValue.ToString(fString);
                            }
                            break;
                    }

                    string needStr = string.Empty;
                    // The three upper labels are measured with a leading '+', so the fitted size
                    // leaves room for that sign.
                    if (i >= 0 && i <= 2)
                    {
                       needStr = "+" + s;
                    }
                    else
                    {
                        needStr = s;
                    }
                    fontTmpSize = ShareElement.GetSuitableFontSize(backBufferGraphics, "微软雅黑", needStr, new Rectangle((int)r.X,(int)r.Y,(int)r.Width,(int)r.Height), 12, 1);
                    if (m_fontSize > fontTmpSize)
                    {
                        m_fontSize = fontTmpSize;
                    }
                }
            }
        }

        /// <summary>
        /// Records the same drawing as the bitmap export into a metafile at strPath, sized in
        /// pixels to the curve height plus the model height. A scratch bitmap supplies the
        /// reference device context the metafile needs. Returns false only when the stored size is
        /// under 2 pixels high or 4 wide.
        /// </summary>
        public bool DrawExportVectorgraph(PRTModel model,string strPath)
        {
            if (((int)(_DactualHeight - 1) < 1) || ((int)(_DactualWidth - 1) < 3))
            {
                return false;
            }
            // The vector export widens the left margins by 80, again adding to their current
            // values on every call.
            if (m_BPIsShowOrdinate == true || m_isShowYScale)
            {
                if (_IsJustForExprotImage)
                {
                    _Int32LeftMargin += 80;
                    model.Int32LeftMargin += 80;
                }
            }
            // Only when the simulated pile is shown does the model get the ratio flag and defect
            // drawing; otherwise its width and height are set to zero.
            if (m_BPIsShowSimulatePile == true)
            {
                model.BPIsShowDrawRatio = m_BPIsShowDrawRatio;
                model.IsExportDrawDefect = true;

            }
            else
            {
                model.Width = 0;//不显示虚拟桩
                model.Height = 0;//不显示虚拟桩
            }

            int Width = (int)_DactualWidth;
            int Height = (int)_DactualHeight;
            System.Drawing.Graphics bitmapGraphics;
            using (System.Drawing.Bitmap backBuffer = new System.Drawing.Bitmap(Width, (int)(_DactualHeight + model.DactualHeight)))
            {
                using (System.Drawing.Graphics backBufferGraphics = System.Drawing.Graphics.FromImage(backBuffer))
                {
                    System.Drawing.Rectangle r = new System.Drawing.Rectangle(0, 0, Width, (int)(_DactualHeight + model.DactualHeight));
                    // GetHdc ties up backBufferGraphics until ReleaseHdc, so all drawing goes
                    // through bitmapGraphics on the metafile. The device context is released
                    // before the using block disposes the graphics.
                    System.Drawing.Imaging.Metafile metafile = new System.Drawing.Imaging.Metafile(strPath, backBufferGraphics.GetHdc(), r, System.Drawing.Imaging.MetafileFrameUnit.Pixel);
                    bitmapGraphics = System.Drawing.Graphics.FromImage(metafile);

                    System.Drawing.Pen pen = new System.Drawing.Pen(System.Drawing.Color.Black);
                    float PenWidth = 1;
                    if (!_IsJustForExprotImage)
                    {
                        PenWidth = 0.5f;
                    }
                    pen.Width = PenWidth;
                    // With the ordinate shown, label size is first computed from the whole image
                    // rectangle. An enabled DrawBiaoShi right after replaces that m_fontSize with
                    // its own size.
                    if (m_BPIsShowOrdinate == true)
                    {
                        CalculateFontSize(bitmapGraphics, r);
                    }
                    if (m_IsDrawBiaoShi)
                    {
                        DrawBiaoShi(bitmapGraphics, pen);
                    }
                    System.Drawing.Rectangle RectAxis = new System.Drawing.Rectangle(_Int32LeftMargin, _Int32UpMargin, (Width - 3 - _Int32RightMargin - _Int32LeftMargin), (Height - 3 - _Int32UpMargin - _Int32BottomMargin));
                    CalculateRadio(RectAxis);


                    DrawCoordinateAxis(bitmapGraphics, pen, RectAxis);

                    DrawWave(bitmapGraphics, pen, RectAxis);

                    DrawDefectDefine(bitmapGraphics, pen, RectAxis);
                    DrawFirstwExpoGAnBPositon(bitmapGraphics, pen, RectAxis);
                    if (m_BPIsShowSimulatePile == true)
                    {
                        // For project reports the model gets a head label. In time mode it is the
                        // truncated time from _Int32FWavePremier to the exponential start; in
                        // length mode it is that time × wave speed / 2,000,000, in metres.
                        // Example: 50 samples, interval 20, speed 4000 → 1000 us or 2 m.
                        if (App.PRTCurrentEReportType == EReportType.ProjectReport)
                        {
                            model.BDrawPileHead = true;
                            if (_eLookMode == LookMode.Time)
                            {
                                int i = (int)(_FSampleInterval * (Int32ExponentInitial - _Int32FWavePremier));
                                model.Pilehead = i.ToString() + "us";
                            }
                            else
                            {
                                float f = (Int32ExponentInitial - _Int32FWavePremier) * _FSampleInterval * m_I32DefaultWaveSpeed / 2000000f;
                                model.Pilehead = ShareElement.ToString(f, App.PRTSystemSetData.PileLengthDecimal) + "m";
                            }
                        }
                        model.DrawExportBitmap(bitmapGraphics, (int)_DactualHeight, m_AnalogPileColor, m_Int32AnalogPileLineStyle, m_Int32AnalogPileLineThickness, m_DefectColor, m_Int32DefectLineThickness, m_fontSize);
                    }
                    // The metafile graphics are saved, flushed and disposed, and then the metafile
                    // itself, which completes the file, before the reference device context is
                    // released.
                    bitmapGraphics.Save();
                    bitmapGraphics.Flush();
                    bitmapGraphics.Dispose();
                    metafile.Dispose();
                    backBufferGraphics.ReleaseHdc();
                }
            }
            return true;
        }

        /// <summary>
        /// 根据当前显示波形的当前位置生成当前的位图
        /// </summary>
        /// <returns></returns>
        public bool DrawExportBitmap(ref System.Windows.Media.Imaging.WriteableBitmap _ExportBitmap)
        {
            // Bitmap export of the curve alone at the stored size: axes, wave and position lines,
            // with no defect markers and no model. Returns false when the size is under 2 × 4
            // pixels or when no bitmap can be created.
            if (((int)(_DactualHeight - 1) < 1) || ((int)(_DactualWidth - 1) < 3))
            {
                return false;
            }
            _ExportBitmap = DrawImageTool.CreateWriteableBitmap((int)_DactualWidth, (int)_DactualHeight,
                96, 96);
            if (_ExportBitmap == null)
            {
                return false;
            }
            int Width = (int)_DactualWidth;
            int Height = (int)_DactualHeight;
             _ExportBitmap.Lock();
             using (System.Drawing.Bitmap backBuffer = new System.Drawing.Bitmap(Width, Height,
                    _ExportBitmap.BackBufferStride, System.Drawing.Imaging.PixelFormat.Format24bppRgb, _ExportBitmap.BackBuffer))
             {
                 using (System.Drawing.Graphics backBufferGraphics = System.Drawing.Graphics.FromImage(backBuffer))
                 {
                     backBufferGraphics.SmoothingMode = App.MSMOOTHINGMODE;
                     backBufferGraphics.CompositingQuality = App.MCOMPOSITINGQUALITY;
                     backBufferGraphics.InterpolationMode = App.MINTERPOLATIONMODE;
                     System.Drawing.Pen pen = new System.Drawing.Pen(System.Drawing.Color.Black);
                     if (IsJustForExprotImage)
                     {
                         pen.Width = 0.1f;
                     }
                     else
                     {
                         pen.Width = 0.5f;
                     }
                     System.Drawing.Rectangle RectAxis = new System.Drawing.Rectangle(_Int32LeftMargin, _Int32UpMargin, Width - 3 - _Int32LeftMargin - _Int32RightMargin, Height - 3 - _Int32UpMargin - _Int32BottomMargin);
                     m_Rectangle = RectAxis;
                     System.Drawing.Rectangle RectDisplayMsg = new System.Drawing.Rectangle(RectAxis.X + RectAxis.Width, RectAxis.Y, _Int32RightMargin, _Int32DisplayMsgLength);
                     if (m_IsDrawBiaoShi)
                     {
                         DrawBiaoShi(backBufferGraphics, pen);
                     }
                     CalculateRadio(RectAxis);


                     DrawCoordinateAxis(backBufferGraphics, pen, RectAxis);

                     DrawWave(backBufferGraphics, pen, RectAxis);


                     DrawFirstwExpoGAnBPositon(backBufferGraphics, pen, RectAxis);
                     pen.Dispose();
                     backBufferGraphics.Flush();
                     backBufferGraphics.Dispose();

                 }
                 backBuffer.Dispose();

             }

            _ExportBitmap.AddDirtyRect(new Int32Rect(0, 0, Width, Height));
            _ExportBitmap.Unlock();

            return true;
        }

        /// <summary>
        /// Export and print
        /// </summary>
        public void DrawExportBitmap()
        {
            // Redraws _waveBitmap in the same order as the bitmap export, but without the label
            // box or defect markers and without invalidating; the new image appears the next time
            // OnRender runs.
            if (((int)(_DactualHeight - 1) < 1) || ((int)(_DactualWidth - 1) < 3))
            {
                return;
            }
            _waveBitmap = DrawImageTool.CreateWriteableBitmap((int)_DactualWidth, (int)_DactualHeight,
                96, 96);
            if (_waveBitmap == null)
            {
                return;
            }
            System.Windows.Window MaimWindow = Application.Current.MainWindow;
            int Width = (int)_DactualWidth;
            int Height = (int)_DactualHeight;
            System.Drawing.Pen YPen = new System.Drawing.Pen(System.Drawing.Color.Black, 2);
            System.Drawing.SolidBrush XBrush = new System.Drawing.SolidBrush(System.Drawing.Color.Black);
            _waveBitmap.Lock();
            using (System.Drawing.Bitmap backBuffer = new System.Drawing.Bitmap(Width, Height,
                   _waveBitmap.BackBufferStride, System.Drawing.Imaging.PixelFormat.Format24bppRgb, _waveBitmap.BackBuffer))
            {
                using (System.Drawing.Graphics backBufferGraphics = System.Drawing.Graphics.FromImage(backBuffer))
                {
                    backBufferGraphics.SmoothingMode = App.MSMOOTHINGMODE;
                    backBufferGraphics.CompositingQuality = App.MCOMPOSITINGQUALITY;
                    backBufferGraphics.InterpolationMode = App.MINTERPOLATIONMODE;
                    System.Drawing.Pen pen = new System.Drawing.Pen(System.Drawing.Color.Black);
                    if (IsJustForExprotImage)
                    {
                        pen.Width = 0.1f;
                    }
                    else
                    {
                        pen.Width = 0.5f;
                    }
                    System.Drawing.Rectangle RectAxis = new System.Drawing.Rectangle(_Int32LeftMargin, _Int32UpMargin, Width - 3 - _Int32LeftMargin - _Int32RightMargin, Height - 3 - _Int32UpMargin - _Int32BottomMargin);
                    m_Rectangle = RectAxis;
                    System.Drawing.Rectangle RectDisplayMsg = new System.Drawing.Rectangle(RectAxis.X + RectAxis.Width, RectAxis.Y, _Int32RightMargin, _Int32DisplayMsgLength);
                    CalculateRadio(RectAxis);


                    DrawCoordinateAxis(backBufferGraphics, pen, RectAxis);

                    DrawWave(backBufferGraphics, pen, RectAxis);


                    DrawFirstwExpoGAnBPositon(backBufferGraphics, pen, RectAxis);
                    pen.Dispose();
                    backBufferGraphics.Flush();
                    backBufferGraphics.Dispose();

                }
                backBuffer.Dispose();

            }

            _waveBitmap.AddDirtyRect(new Int32Rect(0, 0, Width, Height));
            _waveBitmap.Unlock();
        }

        /// <summary>
        /// 绘制图形
        /// </summary>
        private void DrawWave()
        {
            // On-screen redraw: a new bitmap at the stored size, a light-blue fill of the axis
            // area, a grey 0.5-pixel pen for the axis box, then ratios, axes and the curve.
            // Defects and the two position lines are added except in wavelet mode. A size under 2
            // × 4 pixels returns before _waveBitmap is touched, so the previous image stays.
            if (((int)(_DactualHeight - 1) < 1) || ((int)(_DactualWidth - 1) < 3))
            {
                return;
            }
            _waveBitmap = null;
            _waveBitmap = DrawImageTool.CreateWriteableBitmap((int)_DactualWidth, (int)_DactualHeight,
                96, 96);
            if (_waveBitmap == null)
            {
                return;
            }
            System.Windows.Window MaimWindow = Application.Current.MainWindow;
            int Width = (int)_DactualWidth;
            int Height = (int)_DactualHeight;
            System.Drawing.Pen YPen = new System.Drawing.Pen(System.Drawing.Color.Black, 2);
            System.Drawing.SolidBrush XBrush = new System.Drawing.SolidBrush(System.Drawing.Color.Black);
            _waveBitmap.Lock();
            using (System.Drawing.Bitmap backBuffer = new System.Drawing.Bitmap(Width, Height,
                _waveBitmap.BackBufferStride, System.Drawing.Imaging.PixelFormat.Format24bppRgb, _waveBitmap.BackBuffer))
            {
                using (System.Drawing.Graphics backBufferGraphics = System.Drawing.Graphics.FromImage(backBuffer))
                {
                    backBufferGraphics.SmoothingMode = App.MSMOOTHINGMODE;
                    backBufferGraphics.CompositingQuality = App.MCOMPOSITINGQUALITY;
                    backBufferGraphics.InterpolationMode = App.MINTERPOLATIONMODE;
                    System.Drawing.Pen pen = new System.Drawing.Pen(System.Drawing.Color.FromArgb(210,210,210));
                
                    pen.Width = (float)0.5;

                    //绘制 背景窗口
                    System.Drawing.Rectangle r = new System.Drawing.Rectangle(1, 1, Width - 3, Height - 3);
                    System.Drawing.Rectangle RectAxis = new System.Drawing.Rectangle(_Int32LeftMargin, _Int32UpMargin, Width - 3 - _Int32RightMargin - _Int32LeftMargin, Height - 3 - _Int32UpMargin - _Int32BottomMargin);

                    System.Drawing.SolidBrush br = new System.Drawing.SolidBrush(System.Drawing.Color.FromArgb(220, 238, 255));
                    // The background is filled before the axis so that the grid lines and the
                    // curve are drawn on top of it.
                    backBufferGraphics.FillRectangle(br, RectAxis);

                    m_Rectangle = RectAxis;
                    System.Drawing.Rectangle RectDisplayMsg = new System.Drawing.Rectangle(RectAxis.X + RectAxis.Width, RectAxis.Y, _Int32RightMargin, _Int32DisplayMsgLength);

                    if (m_IsDrawBiaoShi)
                    {
                        DrawBiaoShi(backBufferGraphics, pen);
                    }


                    CalculateRadio(RectAxis);


                    DrawCoordinateAxis(backBufferGraphics, pen, RectAxis);

                    DrawWave(backBufferGraphics, pen, RectAxis);


                    if (!_IsJustForWaveLetAnalyse)
                    {
                        DrawDefectDefine(backBufferGraphics, pen, RectAxis);
                        DrawFirstwExpoGAnBPositon(backBufferGraphics, pen, RectAxis);//画桩底反射波线
                    }

                    pen.Dispose();
                    br.Dispose();
                    YPen.Dispose();
                    XBrush.Dispose();
                    backBufferGraphics.Flush();
                    backBufferGraphics.Dispose();

                }
            }

            {
                _waveBitmap.AddDirtyRect(new Int32Rect(0, 0, Width, Height));
            }
            _waveBitmap.Unlock();
        }

        /// <summary>
        /// Default defect dash for the screen: 20 on, 8 off.
        /// </summary>
        float[] DefineDottedLineFormat = new float[] { 20, 8 };
        float[] PileHeadDottedLineFormat = new float[] { 12, 7, 3, 7 };
        float[] PileBottomDottedLineFormat = new float[] { 8, 5 , 5 , 5 , 5, 5  };
        /// <summary>
        /// Dash patterns indexed by every line-style setting. Entry 0 is solid: it has a single
        /// element, so pens keep their default style. Entries 1–4 alternate on and off lengths in
        /// pen-width units. IsDrawByWaveLineStyle walks the same arrays, in pixels, for the curve.
        /// </summary>
        List<float[]> lstLineType = new List<float[]>() { new float[] { 1 }, new float[] { 8, 8 }, new float[] { 3, 3 }, new float[] { 12, 7, 3, 7 }, new float[] { 8, 5, 5, 5, 5, 5 } };
        /// <summary>
        /// Style defaults used until print or system settings replace them.
        /// </summary>
        System.Drawing.Color m_WaveColor = System.Drawing.Color.FromArgb(50, 124, 255);
        System.Drawing.Color m_XColor = System.Drawing.Color.FromArgb(210, 210, 210);
        System.Drawing.Color m_YColor = System.Drawing.Color.Black;
        System.Drawing.Color m_ZeroColor = System.Drawing.Color.Black;
        System.Drawing.Color m_PileHeadColor = System.Drawing.Color.FromArgb(137, 67, 137);
        /// <summary>
        /// The head and bottom lines default to styles 3 and 4 of lstLineType.
        /// </summary>
        int m_Int32PileHeadLineStyle = 3;
        System.Drawing.Color m_PileBottomColor = System.Drawing.Color.FromArgb(137, 67, 137);
        int m_Int32PileBottomLineStyle = 4;
        System.Drawing.Color m_DefectColor = System.Drawing.Color.FromArgb(137, 67, 137);
        System.Drawing.Color m_AnalogPileColor = System.Drawing.Color.Black;
        bool m_isSurePileLength = true;
        /// <summary>
        /// A thickness of 0 keeps each draw method's default pen width; a value n above 0 gives
        /// width n + 1.
        /// </summary>
        int m_Int32WaveLineStyle = 0;
        int m_Int32WaveLineThickness = 0;

        int m_Int32XLineStyle = 0;
        int m_Int32XLineThickness = 0;

        int m_Int32YLineStyle = 0;
        int m_Int32YLineThickness = 0;

        int m_Int32ZeroLineStyle = 0;
        int m_Int32ZeroLineThickness = 0;

        int m_Int32PileHeadLineThickness = 0;
        int m_Int32PileBottomLineThickness = 0;

        int m_Int32DefectLineStyle = 0;
        int m_Int32DefectLineThickness = 0;

        int m_Int32AnalogPileLineStyle = 0;
        int m_Int32AnalogPileLineThickness = 0;

        /// <summary>
        /// Time-axis unit text and divisor, both set by ComputeUnit.
        /// </summary>
        string Unit = "us";
        int m_ndividedby = 1;
        /// <summary>
        /// Y unit text and the factor applied to samples before scaling, set by ComputeSpeed: m
        /// with 1, or cm with 100.
        /// </summary>
        string m_StrUnitY = "m";
        int m_UnitMulriple = 1;
        bool m_Int32AllowSmoothWaveform = true;
        /// <summary>
        /// Nullable show flags from the project print settings. Where a test reads == true, null
        /// counts as hidden; where it reads == false (defects), null counts as shown.
        /// </summary>
        bool? m_BPIsShowSimulatePile = true;
        bool? m_BPIsShowOrdinate = false;
        bool? m_BPIsShowPileHead =true;
        bool? m_BPIsShowPileFoot =true;
        bool? m_BPIsShowFlaw =true;
        bool? m_BPIsShowDrawRatio =false;
        bool? m_BPIsShowReflectionTime = false;
        int _Int32ReflectionTime = 1;
        bool? m_PIsShowVmax =false;


        int _Int32ZoonRate = 100;
        float _FZoonRate = 1;
        /// <summary>
        /// 绘制坐标形
        /// </summary>
        /// <param name="backBufferGraphics"></param>
        /// <param name="pen"></param>
        /// <param name="RectAxis"></param>
        private void DrawCoordinateAxis(System.Drawing.Graphics backBufferGraphics, System.Drawing.Pen pen, System.Drawing.Rectangle RectAxis)
        {
            // Draws the X axis line, the optional top and right box, the zero line at mid-height,
            // the optional Y axis with labels, and the X ticks and labels for the current look
            // mode. CalculateRadio must run just before: the Y labels read _FmaxY, and time mode
            // divides _FmaxX in place, so a second call without CalculateRadio would divide it
            // again.
            System.Drawing.Pen xpen = new System.Drawing.Pen(m_XColor);
            System.Drawing.Pen ypen = new System.Drawing.Pen(m_YColor);
            System.Drawing.Pen zpen = new System.Drawing.Pen(m_ZeroColor);
            System.Drawing.Color color = System.Drawing.Color.Black;//坐标轴文字颜色
            float PenWidth = 1;
            // On screen the pens are half a pixel wide; export uses 1 unless a thickness setting
            // overrides it.
            if (!_IsJustForExprotImage)
            {
                PenWidth = 0.5f;
            }
            xpen.Width = PenWidth;
            ypen.Width = PenWidth;
            zpen.Width = PenWidth;
            if (m_Int32XLineThickness > 0)
            {
                xpen.Width = m_Int32XLineThickness + 1;
            }
            if (m_Int32YLineThickness >0)
            {
                ypen.Width = m_Int32YLineThickness + 1;
            }
            if (m_Int32ZeroLineThickness >0)
            {
                zpen.Width = m_Int32ZeroLineThickness + 1;
            }
            if (lstLineType[m_Int32XLineStyle].Length > 1)
            {
                xpen.DashPattern = lstLineType[m_Int32XLineStyle];
            }
            if (lstLineType[m_Int32YLineStyle].Length > 1)
            {
                ypen.DashPattern = lstLineType[m_Int32YLineStyle];
            }
            float fontSize = 0;
            float aimValue = 0;
            //绘制X轴线
            backBufferGraphics.DrawLine(xpen, new System.Drawing.PointF(RectAxis.X, RectAxis.Y + RectAxis.Height), new System.Drawing.PointF(RectAxis.X + RectAxis.Width, RectAxis.Y + RectAxis.Height));
            if (m_isDrawCoordinateAxisBox)
            {
                //顶部横线
                backBufferGraphics.DrawLine(pen, new System.Drawing.PointF(RectAxis.X, RectAxis.Y), new System.Drawing.PointF(RectAxis.X + RectAxis.Width, RectAxis.Y));
                //右边竖线
                backBufferGraphics.DrawLine(pen, new System.Drawing.PointF(RectAxis.X + RectAxis.Width, RectAxis.Y), new System.Drawing.PointF(RectAxis.X + RectAxis.Width, RectAxis.Y + RectAxis.Height));
            }
                // In export the axis text uses the X line colour; on screen it stays black.
                if (_IsJustForExprotImage)
                {
                    color = m_XColor;//坐标轴文字颜色
                }
            //绘制中轴
                if (_IsJustForExprotImage)
                {
                    if (lstLineType[m_Int32ZeroLineStyle].Length > 1)
                    {
                        zpen.DashPattern = lstLineType[m_Int32ZeroLineStyle];
                    }
                }
                else
                {
                    if (App.PRTSystemSetData.MidLineType == 0)
                    {
                        zpen.DashStyle = System.Drawing.Drawing2D.DashStyle.Solid;
                    }
                    else
                    {
                        zpen.DashStyle = System.Drawing.Drawing2D.DashStyle.Dash;
                        zpen.DashOffset = 8;
                    }
                }
          
                backBufferGraphics.DrawLine(zpen, new System.Drawing.PointF(RectAxis.X, RectAxis.Y + RectAxis.Height / 2), new System.Drawing.PointF(RectAxis.X + RectAxis.Width, RectAxis.Y + RectAxis.Height / 2));

           
            //绘制Y轴线
            _Int32YAxisScaleLength = 4 + m_Int32YLineThickness;
            // The Y axis, ticks and labels are drawn only in export-only mode, even when the
            // on-screen flag is set.
            if (m_BPIsShowOrdinate == true || m_isShowYScale)
            {
                if (_IsJustForExprotImage)
                {
                  backBufferGraphics.DrawLine(ypen, new System.Drawing.PointF(RectAxis.X, RectAxis.Y), new System.Drawing.PointF(RectAxis.X, RectAxis.Y + RectAxis.Height));
                    System.Drawing.StringFormat fr4 = new System.Drawing.StringFormat(StringFormatFlags.NoWrap);//矩形框向右对齐
                    fr4.LineAlignment = System.Drawing.StringAlignment.Center;
                    fr4.Alignment = System.Drawing.StringAlignment.Far;
                    System.Drawing.StringFormat fr5 = new System.Drawing.StringFormat(StringFormatFlags.NoWrap);
                    fr5.LineAlignment = System.Drawing.StringAlignment.Center;
                    fr5.Alignment = System.Drawing.StringAlignment.Near;
                    int Int32YScaleNum = 4;//Y轴上格子数量减1(格子顶部加一个箭头)
                    // The height is divided by 4 in integers to get the label spacing; e.g. height
                    // 203 → 50, so the labels sit at 0, 50, …, 200 below the top.
                    float length = (RectAxis.Height - _Int32AxisArowLength) / Int32YScaleNum;//格子宽度

                    // A fixed axis maximum can only widen the range. The Y ratio is recomputed to
                    // match, and the curve drawn after this uses the new ratio.
                    if (App.PRTWaveParaMsg.IsAxisFixed)
                    {
                        if (_FmaxY < App.PRTWaveParaMsg.FAxisMax)
                        {
                            _FmaxY = App.PRTWaveParaMsg.FAxisMax;
                            _LFpixelRadioY = (double)RectAxis.Height / _FmaxY / 2; //Y轴比例
                        }
                    }

                    float showmax = _FmaxY / _FZoonRate;
                    string fString = string.Empty;
                    for (int i = 0; i <= Int32YScaleNum; i++)
                    {
                        // Tick marks appear only at the three inner positions; the top and bottom
                        // ends get labels but no tick.
                        if (i != 0 && i != Int32YScaleNum)
                        {
                            backBufferGraphics.DrawLine(ypen, new System.Drawing.PointF(RectAxis.X, length * i + RectAxis.Y + _Int32AxisArowLength), new System.Drawing.PointF(RectAxis.X - _Int32YAxisScaleLength, length * i + RectAxis.Y + _Int32AxisArowLength)); //y轴刻度线
                        }
                        fString = "F2";
                        if (Math.Abs(showmax ) < 0.02)
                        {
                            fString = "F3";
                        }
                        if (Math.Abs(showmax) < 0.002)
                        {
                            fString = "F4";
                        }
                        if (Math.Abs(showmax) > 1000)
                        {
                            fString = "F1";
                        }

                        if (showmax > 0.000000001)
                        {

                            string s = showmax.ToString(fString);
                            aimValue = showmax;
                            float height = 30;
                            if (RectAxis.Height < 120 && RectAxis.Height < 120)
                            {
                                height = RectAxis.Height / 4;
                            }
                            System.Drawing.RectangleF r = new System.Drawing.RectangleF(RectAxis.X - _Int32YAxisScaleLength - 101,
                                                               length * i + RectAxis.Y + _Int32AxisArowLength
                                                           - height / 4, 101, height); //y轴标注
                            switch (i)
                            {
                                case 0:
                                    {
                                        s = aimValue.ToString(fString);
                                    }
                                    break;
                                case 1:
                                    {
                                        aimValue = showmax * 1 / 2;
                                        s = aimValue.ToString(fString);
                                    }
                                    break;
                                case 2:
                                    {
                                        aimValue = 0;
                                        // The zero label uses default formatting, so it prints as
                                        // 0 with no decimals.
                                        s = aimValue.ToString();
                                    }
                                    break;
                                case 3:
                                    {
                                        aimValue = showmax / -2;
                                        s = aimValue.ToString(fString);
                                    }
                                    break;
                                case 4:
                                    {
                                        aimValue = showmax / -1;
                                        s = aimValue.ToString(fString);
                                    }
                                    break;
                            }
                           
                            string needStr = string.Empty;
                            if (i >= 0 && i <= 2)
                            {
                                needStr = "+" + s;
                            }
                            else
                            {
                                needStr = s;
                            }
                            // The size is fitted to the '+'-prefixed text but s is drawn, and the
                            // size is then capped by m_fontSize.
                            fontSize = ShareElement.GetSuitableFontSize(backBufferGraphics, m_sFontFamily, needStr, new System.Drawing.Rectangle((int)r.X, (int)r.Y, (int)r.Width, (int)r.Height), 12, 1);
                            if (m_fontSize < fontSize)
                            {
                                fontSize = m_fontSize;
                            }
                            backBufferGraphics.DrawString(s, new System.Drawing.Font(m_sFontFamily, fontSize), new System.Drawing.SolidBrush(System.Drawing.Color.Black), r, fr4);

                        }
                    }

                    //绘制Y轴单位标号

                    string sUnit = "m"; //单位

                    // The unit suffix follows _mInt32Integral; any other value keeps the plain m.
                    if (_mInt32Integral == 0)
                    {
                        sUnit = m_StrUnitY;
                    }
                    else if (_mInt32Integral == 1)
                    {
                        sUnit = m_StrUnitY + "/s";
                    }
                    else if (_mInt32Integral == 2)
                    {
                        sUnit = m_StrUnitY + "/s²";
                    }
                    System.Drawing.RectangleF rUnit = new System.Drawing.RectangleF(5, 5, 44, 25);

                    fontSize = ShareElement.GetSuitableFontSize(backBufferGraphics, m_sFontFamily, sUnit, new System.Drawing.Rectangle((int)rUnit.X, (int)rUnit.Y, (int)rUnit.Width, (int)rUnit.Height), FFONTSIZE, 1);
                    if (m_fontSize < fontSize)
                    {
                        fontSize = m_fontSize;
                    }
                    // Rotates the drawing frame 270° about a point on the left edge at mid-height,
                    // so the unit text reads bottom to top along the Y axis. ResetTransform
                    // afterwards keeps later drawing unrotated.
                    backBufferGraphics.TranslateTransform(0, (float)_DactualHeight / 2 + rUnit.Width / 2);
                    backBufferGraphics.RotateTransform(270);
                    backBufferGraphics.TranslateTransform(0, 0);
                    backBufferGraphics.DrawString(sUnit, new System.Drawing.Font(m_sFontFamily, fontSize), new System.Drawing.SolidBrush(System.Drawing.Color.Black), rUnit, fr5);
                    backBufferGraphics.ResetTransform();
                }
            }
            //绘制X轴上的数字
            System.Drawing.StringFormat fr1 = new System.Drawing.StringFormat(StringFormatFlags.NoWrap);
            fr1.LineAlignment = System.Drawing.StringAlignment.Center;  //垂直居中
            fr1.Alignment = System.Drawing.StringAlignment.Center;  //水平居中

            System.Drawing.StringFormat fr2 = new System.Drawing.StringFormat(StringFormatFlags.NoWrap);
            fr2.LineAlignment = System.Drawing.StringAlignment.Center;  //垂直居中
            fr2.Alignment = System.Drawing.StringAlignment.Near;  //水平居左
            // X tick length grows with the X line thickness; minor ticks are 2 pixels shorter.
            _Int32AxisScaleLength = 4 + m_Int32XLineThickness;
            // Length axis: f1 is the distance before the _Int32FWavePremier sample and f2 the
            // distance after it. They are scaled either from the measured length between the two
            // marked samples or from interval × wave speed / 2,000,000. Example: measured length
            // 10 m, positions 100 and 600, 1024 samples → f1 = 2, f2 = 18.48, span 20.48.
            if (_eLookMode == LookMode.Length)
            {//以长度为单位的有标尺的X轴的值计算
                float f1 = 0;
                float f2 = 0;
                if (m_isSurePileLength)
                {
                    f1 = _Int32FWavePremier * m_FMeasureLength / (_Int32GanBottom - _Int32FWavePremier);
                    f2 = (_Int32SampleNumber - _Int32FWavePremier) * m_FMeasureLength / (_Int32GanBottom - _Int32FWavePremier);

                }
                else
                {
                    f1 = _Int32FWavePremier * _FSampleInterval * m_I32DefaultWaveSpeed / 2000000;
                    f2 = (_Int32SampleNumber - _Int32FWavePremier) * _FSampleInterval * m_I32DefaultWaveSpeed / 2000000;
                }

                _FmaxX = f1 + f2;//总的长度值
                _FmaxX = _FmaxX / fExtendProportion;
                // The tick step xu is chosen in two passes. First it doubles or halves until the
                // longer side holds 5–10 steps; then it changes by whole units until one step
                // spans 100–200 pixels. Example: longer side 18.48 → xu 2 (9 steps); 800 px for
                // 20.48 makes that 78 px, so xu becomes 3 (117 px).
                float fmaxT = f1 > f2 ? f1 : f2;
                float xu = 5;
                int realNumber = 1;
                float xiu = xu / _FmaxX * RectAxis.Width;
                if (!Double.IsNaN(fmaxT))
                {
                    // A longer side of zero skips the search and keeps the default step of 5.
                    if (fmaxT != 0 && fmaxT != 0)
                    {
                        xu = 1;
                        //遵循增加或者减少到范围内
                        realNumber = (int)(fmaxT / xu);
                        while (realNumber > 10 || realNumber < 5)
                        {

                            //转化成一个合适的值
                            if (realNumber > 10)
                            {
                                xu = xu * 2;
                                realNumber = (int)(fmaxT / xu);
                            }
                            if (realNumber < 5)
                            {
                                xu = xu / 2;
                                realNumber = (int)(fmaxT / xu);
                            }
                        }
                        //遵循增加或者减少到范围内
                        xiu = xu / _FmaxX * RectAxis.Width;

                        while (xiu > 200 || xiu < 100)
                        {
                            if (xiu < 100)
                            {
                                if (xu < 1)
                                {
                                    xu = 1;
                                }
                                else
                                {
                                    xu = xu + 1;
                                }

                                realNumber = (int)(fmaxT / xu);
                                xiu = xu / _FmaxX * RectAxis.Width;
                            }
                            if (xiu > 200)
                            {
                                if (xu <= 1)
                                {
                                    xu = xu / 2;
                                }
                                else
                                {
                                    xu = xu - 1;
                                }
                                realNumber = (int)(fmaxT / xu);
                                xiu = xu / _FmaxX * RectAxis.Width;
                            }

                        }
                        //遵循增加或者减少到范围内
                    }

                }
                // The 0 label sits at the _Int32FWavePremier pixel; negative steps go to its left
                // and positive steps to its right.
                float fHead = GetXByCurIndex(_Int32FWavePremier);
                backBufferGraphics.DrawLine(xpen, new System.Drawing.PointF(RectAxis.X + fHead, RectAxis.Y + RectAxis.Height), new System.Drawing.PointF(RectAxis.X + fHead, RectAxis.Y + RectAxis.Height + _Int32AxisScaleLength)); //x轴刻度线
                System.Drawing.RectangleF rf = new System.Drawing.RectangleF(RectAxis.X + fHead - 25, RectAxis.Y + RectAxis.Height + _Int32AxisScaleLength - 2, 50, 25); //x轴标注

                fontSize = ShareElement.GetSuitableFontSize(backBufferGraphics, m_sFontFamily, "0", new System.Drawing.Rectangle((int)rf.X, (int)rf.Y, (int)rf.Width, (int)rf.Height), 12, 1);
                if (m_fontSize < fontSize)
                {
                    fontSize = m_fontSize;
                }
                backBufferGraphics.DrawString("0",
                    new System.Drawing.Font(m_sFontFamily, fontSize),
                      new System.Drawing.SolidBrush(color),
                     rf, fr1);

                // Leftward pass: each major tick gets a label plus five minor marks towards the
                // right, until the next position would reach the left edge. The remaining minor
                // marks then continue left of the last major tick.
                float fDistance = fHead - xiu;
                int realI = 1;
                while (fDistance > 0)
                {
                    backBufferGraphics.DrawLine(xpen, new System.Drawing.PointF(RectAxis.X + fDistance, RectAxis.Y + RectAxis.Height), new System.Drawing.PointF(RectAxis.X + fDistance, RectAxis.Y + RectAxis.Height + _Int32AxisScaleLength)); //x轴刻度线
                    System.Drawing.RectangleF r = new System.Drawing.RectangleF(RectAxis.X + fDistance - 25, RectAxis.Y + RectAxis.Height + _Int32AxisScaleLength - 2, 50, 25); //x轴标注
                    aimValue = 0 - xu * realI;
                    string s = aimValue.ToString();
                    fontSize = ShareElement.GetSuitableFontSize(backBufferGraphics, m_sFontFamily, s, new System.Drawing.Rectangle((int)r.X, (int)r.Y, (int)r.Width, (int)r.Height), 12, 1);
                    if (m_fontSize < fontSize)
                    {
                        fontSize = m_fontSize;
                    }
                    // A label is drawn only when its tick lies at least 35 pixels left of the axis
                    // end, which leaves room for the unit text drawn there.
                    if (r.Left + 35 <= RectAxis.X + RectAxis.Width - 25)
                    {
                        backBufferGraphics.DrawString(s,
                           new System.Drawing.Font(m_sFontFamily, fontSize),
                             new System.Drawing.SolidBrush(color),
                            r, fr1);
                    }
                    for (int numDivid = 0; numDivid < 5; numDivid++)
                    {
                        backBufferGraphics.DrawLine(xpen, new System.Drawing.PointF(RectAxis.X + fDistance + xiu / 5 * numDivid, RectAxis.Y + RectAxis.Height), new System.Drawing.PointF(RectAxis.X + fDistance + xiu / 5 * numDivid, RectAxis.Y + RectAxis.Height + _Int32AxisScaleLength - 2)); //x轴刻度线
                    }
                    realI = realI + 1;
                    fDistance = fDistance - xiu;
                }
                fDistance = fDistance + xiu;
                if (fDistance > xiu / 5)
                {
                    float wDistance = fDistance - xiu / 5;

                    while (wDistance > 0)
                    {
                        backBufferGraphics.DrawLine(xpen, new System.Drawing.PointF(RectAxis.X + wDistance, RectAxis.Y + RectAxis.Height), new System.Drawing.PointF(RectAxis.X + wDistance, RectAxis.Y + RectAxis.Height + _Int32AxisScaleLength - 2)); //x轴刻度线

                        wDistance = wDistance - xiu / 5;
                    }

                }

                fDistance = fHead + xiu;
                realI = 1;
                // The rightward pass runs while the tick is within the axis width, with a small
                // tolerance so that a tick exactly at the end is kept.
                while ((fDistance < RectAxis.Width) || Math.Abs(fDistance - RectAxis.Width) < 0.000001)
                {
                    backBufferGraphics.DrawLine(xpen, new System.Drawing.PointF(RectAxis.X + fDistance, RectAxis.Y + RectAxis.Height), new System.Drawing.PointF(RectAxis.X + fDistance, RectAxis.Y + RectAxis.Height + _Int32AxisScaleLength)); //x轴刻度线
                    System.Drawing.RectangleF r = new System.Drawing.RectangleF(RectAxis.X + fDistance - 25, RectAxis.Y + RectAxis.Height + _Int32AxisScaleLength - 2, 50, 25); //x轴标注
                    aimValue = xu * realI;
                    string s = aimValue.ToString();
                    fontSize = ShareElement.GetSuitableFontSize(backBufferGraphics, m_sFontFamily, s, new System.Drawing.Rectangle((int)r.X, (int)r.Y, (int)r.Width, (int)r.Height), 12, 1);
                    if (m_fontSize < fontSize)
                    {
                        fontSize = m_fontSize;
                    }
                    if (r.Left + 35 <= RectAxis.X + RectAxis.Width - 25)
                    {
                        backBufferGraphics.DrawString(s,
                            new System.Drawing.Font(m_sFontFamily, fontSize),
                          new System.Drawing.SolidBrush(color),
                         r, fr1);
                    }
                    for (int numDivid = 0; numDivid < 5; numDivid++)
                    {
                        backBufferGraphics.DrawLine(xpen, new System.Drawing.PointF(RectAxis.X + fDistance - xiu / 5 * numDivid, RectAxis.Y + RectAxis.Height), new System.Drawing.PointF(RectAxis.X + fDistance - xiu / 5 * numDivid, RectAxis.Y + RectAxis.Height + _Int32AxisScaleLength - 2)); //x轴刻度线
                    }
                    realI = realI + 1;
                    fDistance = fDistance + xiu;
                }
                fDistance = fDistance - xiu;
                if (Math.Abs(fDistance - RectAxis.Width) >= 0.000001)
                {
                    float wDistance = fDistance + xiu / 5;
                    while (wDistance < RectAxis.Width || Math.Abs(wDistance - RectAxis.Width) < 0.000001)
                    {
                        backBufferGraphics.DrawLine(xpen, new System.Drawing.PointF(RectAxis.X + wDistance, RectAxis.Y + RectAxis.Height), new System.Drawing.PointF(RectAxis.X + wDistance, RectAxis.Y + RectAxis.Height + _Int32AxisScaleLength - 2)); //x轴刻度线

                        wDistance = wDistance + xiu / 5;
                    }

                }
                // The unit text is drawn left-aligned, starting 25 pixels before the axis end.
                string s1 = "m";

                System.Drawing.RectangleF rk = new System.Drawing.RectangleF(RectAxis.X + RectAxis.Width - 25, RectAxis.Y + RectAxis.Height + _Int32AxisScaleLength - 2, 50, 25); //x轴标注

                fontSize = ShareElement.GetSuitableFontSize(backBufferGraphics, m_sFontFamily, s1, new System.Drawing.Rectangle((int)rk.X, (int)rk.Y, (int)rk.Width, (int)rk.Height), 12, 1);
                if (m_fontSize < fontSize)
                {
                    fontSize = m_fontSize;
                }
                backBufferGraphics.DrawString(s1, new System.Drawing.Font(m_sFontFamily, fontSize), new System.Drawing.SolidBrush(color), rk, fr2);
            }
            else if (_eLookMode == LookMode.Time)
            {
                // Time axis: ComputeUnit picks us, ms or s and the divisor applied to _FmaxX, and
                // fMaxT is the part of the span after the _Int32FWavePremier sample. Example: 1024
                // samples at interval 20 → 20480 us, shown as 20.48 ms; position 100 leaves 18.48.
                ComputeUnit();
                _FmaxX = _FmaxX / m_ndividedby;
                float fHead = GetXByCurIndex(_Int32FWavePremier);
                float fMaxT = (float)(_Int32SampleNumber - _Int32FWavePremier) / (float)_Int32SampleNumber * _FmaxX;
                float xu = 5;
                int realNumber = 1;

                float xiu = xu / _FmaxX * RectAxis.Width;
                if (!Double.IsNaN(fMaxT))
                {
                    xu = 1;
                    //遵循增加或者减少到范围内
                    realNumber = (int)(fMaxT / xu);
                    while (realNumber > 10 || realNumber < 5)
                    {

                        //转化成一个合适的值
                        if (realNumber > 10)
                        {
                            xu = xu * 2;
                            realNumber = (int)(fMaxT / xu);
                        }
                        if (realNumber < 5)
                        {
                            xu = xu / 2;
                            realNumber = (int)(fMaxT / xu);
                        }
                    }
                    //遵循增加或者减少到范围内
                    xiu = xu / _FmaxX * RectAxis.Width;

                    while (xiu > 200 || xiu < 100)
                    {
                        if (xiu < 100)
                        {
                            if (xu < 1)
                            {
                                xu = 1;
                            }
                            else
                            {
                                xu = xu + 1;
                            }

                            realNumber = (int)(fMaxT / xu);
                            xiu = xu / _FmaxX * RectAxis.Width;
                        }
                        if (xiu > 200)
                        {
                            if (xu <= 1)
                            {
                                xu = xu / 2;
                            }
                            else
                            {
                                xu = xu - 1;
                            }
                            realNumber = (int)(fMaxT / xu);
                            xiu = xu / _FmaxX * RectAxis.Width;
                        }

                    }
                    //遵循增加或者减少到范围内
                }

                // The tick and label layout below follows the length axis, but with 23-pixel label
                // boxes and labels cut off within 30 pixels of the right end.
                backBufferGraphics.DrawLine(xpen, new System.Drawing.PointF(RectAxis.X + fHead, RectAxis.Y + RectAxis.Height), new System.Drawing.PointF(RectAxis.X + fHead, RectAxis.Y + RectAxis.Height + _Int32AxisScaleLength)); //x轴刻度线
                System.Drawing.RectangleF rf = new System.Drawing.RectangleF(RectAxis.X + fHead - 25, RectAxis.Y + RectAxis.Height + _Int32AxisScaleLength - 2, 50, 25); //x轴标注
                fontSize = ShareElement.GetSuitableFontSize(backBufferGraphics, m_sFontFamily, "0", new System.Drawing.Rectangle((int)rf.X, (int)rf.Y, (int)rf.Width, (int)rf.Height), 12, 1);
                if (m_fontSize < fontSize)
                {
                    fontSize = m_fontSize;
                }
                backBufferGraphics.DrawString("0",
                    new System.Drawing.Font(m_sFontFamily, fontSize),
                      new System.Drawing.SolidBrush(color),
                     rf, fr1);
                float fDistance = fHead - xiu;
                int realI = 1;

                while (fDistance > 0)
                {

                    backBufferGraphics.DrawLine(xpen, new System.Drawing.PointF(RectAxis.X + fDistance, RectAxis.Y + RectAxis.Height), new System.Drawing.PointF(RectAxis.X + fDistance, RectAxis.Y + RectAxis.Height + _Int32AxisScaleLength)); //x轴刻度线
                    System.Drawing.RectangleF r = new System.Drawing.RectangleF(RectAxis.X + fDistance - 25, RectAxis.Y + RectAxis.Height + _Int32AxisScaleLength - 2, 50, 23); //x轴标注
                    aimValue = 0 - xu * realI;
                    string s = aimValue.ToString();
                    fontSize = ShareElement.GetSuitableFontSize(backBufferGraphics, m_sFontFamily, s, new System.Drawing.Rectangle((int)r.X, (int)r.Y, (int)r.Width, (int)r.Height), 12, 1);
                    if (m_fontSize < fontSize)
                    {
                        fontSize = m_fontSize;
                    }
                    if (r.Left + 30 <= RectAxis.X + RectAxis.Width - 25)
                    {

                        backBufferGraphics.DrawString(s,
                           new System.Drawing.Font(m_sFontFamily, fontSize),
                             new System.Drawing.SolidBrush(color),
                            r, fr1);
                    }
                    for (int numDivid = 0; numDivid < 5; numDivid++)
                    {
                        backBufferGraphics.DrawLine(xpen, new System.Drawing.PointF(RectAxis.X + fDistance + xiu / 5 * numDivid, RectAxis.Y + RectAxis.Height), new System.Drawing.PointF(RectAxis.X + fDistance + xiu / 5 * numDivid, RectAxis.Y + RectAxis.Height + _Int32AxisScaleLength - 2)); //x轴刻度线
                    }
                    realI = realI + 1;
                    fDistance = fDistance - xiu;
                }
                fDistance = fDistance + xiu;
                if (fDistance > xiu / 5)
                {
                    float wDistance = fDistance - xiu / 5;

                    while (wDistance > 0)
                    {
                        backBufferGraphics.DrawLine(xpen, new System.Drawing.PointF(RectAxis.X + wDistance, RectAxis.Y + RectAxis.Height), new System.Drawing.PointF(RectAxis.X + wDistance, RectAxis.Y + RectAxis.Height + _Int32AxisScaleLength - 2)); //x轴刻度线

                        wDistance = wDistance - xiu / 5;
                    }

                }

                fDistance = fHead + xiu;
                realI = 1;
                while ((fDistance < RectAxis.Width) || Math.Abs(fDistance - RectAxis.Width) < 0.000001)
                {


                    backBufferGraphics.DrawLine(xpen, new System.Drawing.PointF(RectAxis.X + fDistance, RectAxis.Y + RectAxis.Height), new System.Drawing.PointF(RectAxis.X + fDistance, RectAxis.Y + RectAxis.Height + _Int32AxisScaleLength)); //x轴刻度线
                    System.Drawing.RectangleF r = new System.Drawing.RectangleF(RectAxis.X + fDistance - 25, RectAxis.Y + RectAxis.Height + _Int32AxisScaleLength - 2, 50, 23); //x轴标注
                    string s = (xu * realI).ToString();
                    fontSize = ShareElement.GetSuitableFontSize(backBufferGraphics, m_sFontFamily, s, new System.Drawing.Rectangle((int)r.X, (int)r.Y, (int)r.Width, (int)r.Height), 12, 1);
                    if (m_fontSize < fontSize)
                    {
                        fontSize = m_fontSize;
                    }
                    if (r.Left + 30 <= RectAxis.X + RectAxis.Width - 25)
                    {
                        backBufferGraphics.DrawString(s,
                            new System.Drawing.Font(m_sFontFamily, fontSize),
                          new System.Drawing.SolidBrush(color),
                         r, fr1);
                    }
                    for (int numDivid = 0; numDivid < 5; numDivid++)
                    {
                        backBufferGraphics.DrawLine(xpen, new System.Drawing.PointF(RectAxis.X + fDistance - xiu / 5 * numDivid, RectAxis.Y + RectAxis.Height), new System.Drawing.PointF(RectAxis.X + fDistance - xiu / 5 * numDivid, RectAxis.Y + RectAxis.Height + _Int32AxisScaleLength - 2)); //x轴刻度线

                    }
                    realI = realI + 1;
                    fDistance = fDistance + xiu;
                }
                fDistance = fDistance - xiu;
                if (Math.Abs(fDistance - RectAxis.Width) >= 0.000001)
                {
                    float wDistance = fDistance + xiu / 5;
                    while (wDistance < RectAxis.Width || Math.Abs(wDistance - RectAxis.Width) < 0.000001)
                    {
                        backBufferGraphics.DrawLine(xpen, new System.Drawing.PointF(RectAxis.X + wDistance, RectAxis.Y + RectAxis.Height), new System.Drawing.PointF(RectAxis.X + wDistance, RectAxis.Y + RectAxis.Height + _Int32AxisScaleLength - 2)); //x轴刻度线

                        wDistance = wDistance + xiu / 5;
                    }

                }

                System.Drawing.RectangleF rk = new System.Drawing.RectangleF(RectAxis.X + RectAxis.Width - 25, RectAxis.Y + RectAxis.Height + _Int32AxisScaleLength - 2, 50, 25); //x轴标注
                fontSize = ShareElement.GetSuitableFontSize(backBufferGraphics, m_sFontFamily, Unit, new System.Drawing.Rectangle((int)rk.X, (int)rk.Y, (int)rk.Width, (int)rk.Height), 12, 1);
                if (m_fontSize < fontSize)
                {
                    fontSize = m_fontSize;
                }
                backBufferGraphics.DrawString(Unit, new System.Drawing.Font(m_sFontFamily, fontSize), new System.Drawing.SolidBrush(color), rk, fr2);
            }
            zpen.Dispose();
            xpen.Dispose();
            ypen.Dispose();
        }

        /// <summary>
        /// 当波速太大或太小的时候，更改坐标轴的单位长度
        /// </summary>
        private void ComputeUnit()
        {
            // Chooses the time unit from the full span of samples × interval, counted in us. Each
            // factor of 1000 moves us → ms → s and multiplies the divisor by 1000, stopping at s.
            // Example: 2,500,000 → ms, then s, divisor 1,000,000.
            float total = _Int32SampleNumber * _FSampleInterval;
            Unit = "us";
            m_ndividedby = 1;

            while (total >= 1000)
            {
                total = total / 1000;
                if (Unit == "us")
                {
                    Unit = "ms";
                    m_ndividedby = m_ndividedby * 1000;

                }
                else if (Unit == "ms")
                {
                    Unit = "s";
                    m_ndividedby = m_ndividedby * 1000;
                }
                else
                {
                    break;
                }
            }
        }

        /// <summary>
        /// Chooses the Y unit from the raw peak of the loaded samples: a peak of 1 or less switches
        /// to cm with a factor of 100, so 0.35 is plotted and labelled as 35. It also leaves the
        /// raw peak in _FmaxY for CalculateRadio to replace, so FAYData and the sample count must
        /// be set first.
        /// </summary>
        private void ComputeSpeed()
        {
            m_StrUnitY = "m";
            m_UnitMulriple = 1;
            _FmaxY = myAlgorithm.GetAbsMaxValue(FAYData, _Int32SampleNumber);
            if (_FmaxY <= 1)// 当最大波速小于或等 1m/s,使用cm 为单位
            {
                m_UnitMulriple = 100;
                m_StrUnitY = "cm";
            }

        }

        /// <summary>
        /// 绘制本窗体的波形
        /// </summary>
        /// <param name="backBufferGraphics"></param>
        /// <param name="pen"></param>
        /// <param name="RectAxis"></param>
        private void DrawWave(System.Drawing.Graphics backBufferGraphics, System.Drawing.Pen pen, System.Drawing.Rectangle RectAxis)
        {
            // Plots the samples as a polyline or a smoothed curve, then optionally the Vmax text
            // and the filled lobes. Each sample maps to x = left + GetXByCurIndex(i) and y = top +
            // (_FmaxY − value × factor) × _LFpixelRadioY, so value 0 lands at mid-height. Example:
            // height 200, _FmaxY 35, value 0.1 scaled to 10 → 71.4 px below the top, 28.6 px above
            // the middle.
            System.Drawing.Pen xpen = new System.Drawing.Pen(m_WaveColor);
            float PenWidth = 1;
            // On screen the width follows the system line type: 0 gives 1 pixel, any other value
            // gives 2.
            if (!_IsJustForExprotImage)
            {
                if (App.PRTSystemSetData.LineType == 0)
                {
                    PenWidth = 1f;
                }
                else
                {
                    PenWidth = 2f;
                }
            }

            xpen.Width = PenWidth;
            if (m_Int32WaveLineThickness > 0)
            {
                xpen.Width = m_Int32WaveLineThickness + 1;
            }
            if (CheckParaOK())
            {
                // A zero Y ratio, which CalculateRadio sets when there is no usable peak, skips
                // the curve, the Vmax text and the fill.
                if (_LFpixelRadioY > 0.000000001)
                {
                    int itS = 1;//增加项
                    List<System.Drawing.PointF> points = new List<System.Drawing.PointF>();
                    List<int> lsttmpPoint = new List<int>();
                    List<int> fillData = new List<int>();
                    points.Clear();
                    lsttmpPoint.Clear();
                    fillData.Clear();
                    float accumulatedDistance = 0;
                    System.Windows.Point pt0 = new System.Windows.Point(RectAxis.X + GetXByCurIndex(0),
                                RectAxis.Y + (_FmaxY - FAYData[0] * m_UnitMulriple) * _LFpixelRadioY);
                    PathFigure pf = new PathFigure();
                    pf.StartPoint = pt0;
                    // Each step adds the previous sample to points, and the last step also adds
                    // the final sample, so with two or more samples points holds every sample
                    // once, in order; the fill code depends on that one-to-one order.
                    for (int i = itS; i < _Int32SampleNumber ; i = i + itS)
                    {
                        int pt0Index = i - itS;
                        int pt1Index = i;
                        int pt2Index = i + itS;
                        if (pt2Index >= _Int32SampleNumber)
                        {
                            pt2Index = pt1Index;
                        }
                        float pt0X = RectAxis.X + GetXByCurIndex(pt0Index);
                        float pt0Y = (float)(RectAxis.Y + (_FmaxY - FAYData[pt0Index] * m_UnitMulriple) * _LFpixelRadioY);

                        float pt1X = RectAxis.X + GetXByCurIndex(pt1Index);
                        float pt1Y = (float)(RectAxis.Y + (_FmaxY - FAYData[pt1Index] * m_UnitMulriple) * _LFpixelRadioY);

                        float pt2X = RectAxis.X + GetXByCurIndex(pt2Index);
                        float pt2Y = (float)(RectAxis.Y + (_FmaxY - FAYData[pt2Index] * m_UnitMulriple) * _LFpixelRadioY);

                        System.Drawing.PointF cpt0 = new System.Drawing.PointF(pt0X, pt0Y);
                        System.Drawing.PointF cpt1 = new System.Drawing.PointF(pt1X, pt1Y);
                        System.Drawing.PointF cpt2 = new System.Drawing.PointF(pt2X, pt2Y);

                        // Smoothing runs from the midpoint of the previous segment to the midpoint
                        // of the next, with the sample itself as both control points, so
                        // neighbouring Béziers join at midpoints. At the last sample pt2 equals
                        // pt1, so c1 is the sample itself.
                        System.Drawing.PointF c0 = new System.Drawing.PointF((pt0X + pt1X) / 2, (pt0Y + pt1Y) / 2);
                        System.Drawing.PointF c1 = new System.Drawing.PointF((pt1X + pt2X) / 2, (pt1Y + pt2Y) / 2);
                        points.Add(cpt0);
                        if (i + itS >= _Int32SampleNumber)
                        {
                            points.Add(cpt1);
                            
                        }




                        // Dashing uses the running straight-line length of the curve in pixels.
                        // Each segment is drawn whole or skipped depending on where that running
                        // length falls in the pattern.
                        float iDistance = (float)Math.Sqrt((Math.Abs((float)(cpt0.X - cpt1.X)) * Math.Abs((float)(cpt0.X - cpt1.X)) + Math.Abs((float)(cpt0.Y - cpt1.Y)) * Math.Abs((float)(cpt0.Y - cpt1.Y))));
                        bool isDraw = true;
                        accumulatedDistance += iDistance;
                        isDraw = IsDrawByWaveLineStyle(m_Int32WaveLineStyle, accumulatedDistance, 1);
                        // Segments with either end outside the axis are skipped, which clips
                        // stretched or out-of-range parts; Contains excludes the right and bottom
                        // edges.
                        if (RectAxis.Contains((int)(cpt0.X), (int)(cpt0.Y)) && 
                            RectAxis.Contains((int)(cpt1.X), (int)(cpt1.Y)))
                        {
                            if (isDraw)
                            {
                                if (m_Int32AllowSmoothWaveform)
                                {
                                    backBufferGraphics.DrawBezier(xpen, c0, cpt1, cpt1, c1);
                                }
                                else
                                {
                                    backBufferGraphics.DrawLine(xpen, cpt0, cpt1);
                                }
                            }
                        }
                        
                    }

                    // Vmax shows _FmaxY, the rounded axis maximum after any fixed-axis change, not
                    // the raw sample peak. It is printed in unit/s at the top right of the axis.
                    if (m_PIsShowVmax == true && _IsJustForExprotImage)
                    {
                        int bx = 180;
                        int by = 30;
                        System.Drawing.Rectangle vmaxRect = new System.Drawing.Rectangle(RectAxis.X + RectAxis.Width - bx, RectAxis.Y, bx, by);
                        System.Drawing.StringFormat s1 = new System.Drawing.StringFormat(StringFormatFlags.NoWrap);//矩形框向右对齐
                        s1.LineAlignment = StringAlignment.Near;
                        s1.Alignment = StringAlignment.Far;
                        float assignValue = _FmaxY;
                        string fString = "F2";
                        if (Math.Abs(assignValue) < 0.02)
                        {
                            fString = "F3";
                        }
                        if (Math.Abs(assignValue) < 0.002)
                        {
                            fString = "F4";
                        }
                        if (Math.Abs(assignValue) > 1000)
                        {
                            fString = "F1";
                        }


                        string MaxStr = assignValue.ToString(fString);
                        string showStr = string.Format("Vmax:{0}({1}/s)", MaxStr, m_StrUnitY);
                        float fontSize = ShareElement.GetSuitableFontSize(backBufferGraphics, "Source Han Sans CN", showStr, vmaxRect, FFONTSIZE, 1);
                        if (m_fontSize < fontSize)
                        {
                            fontSize = m_fontSize;
                        }
                        backBufferGraphics.DrawString(showStr,
                            new System.Drawing.Font(m_sFontFamily, fontSize),
                              new System.Drawing.SolidBrush(System.Drawing.Color.Black),
                            vmaxRect, s1);
                    }

                    //填充波形：从横坐标第一个大于零的点开始至下一个小于等于零的点结束，交替填充波形

                    //画出填充
                    if (_EfillMode != FillMode.Nofill)
                    {
                        // Forward fill looks for runs of points above the midline. A run ends at
                        // the first point at or below it, and includes that point only when it
                        // lies exactly on the midline. Each run becomes a polygon that starts and
                        // ends on the midline, with points clamped to the axis top.
                        int tmpA = -1;
                        int tmpB = -1;
                        System.Drawing.SolidBrush sbrush = new System.Drawing.SolidBrush(System.Drawing.Color.DeepSkyBlue);

                        if (_EfillMode == FillMode.Forwardfill || _EfillMode == FillMode.TwoWayfill)
                        {

                            for (int i = 0; i < points.Count; i++)
                            {
                                if (points[i].Y < RectAxis.Y + RectAxis.Height / 2f)
                                {
                                    if (tmpA == -1)
                                    {
                                        tmpA = i;
                                    }
                                }
                                else
                                {
                                    if (tmpA != -1)
                                    {
                                        //最终 A =小于0 点前面的数 B =小于且等于0的点
                                        if (Math.Abs(points[i].Y - (RectAxis.Y + RectAxis.Height / 2f)) < 0.000001)
                                        {
                                            tmpB = i;
                                        }
                                        else
                                        {
                                            tmpB = i - 1;
                                        }
                                        lsttmpPoint.Add(tmpA);
                                        lsttmpPoint.Add(tmpB);
                                        tmpA = -1;
                                        tmpB = -1;
                                    }
                                }
                            }
                            List<System.Drawing.PointF> lstPointF = new List<System.Drawing.PointF>();
                            for (int i = 0; i < lsttmpPoint.Count / 2; i++)
                            {
                                for (int j = lsttmpPoint[i * 2]; j <= lsttmpPoint[i * 2 + 1]; j++)
                                {
                                    PointF centerPoint = new PointF();
                                    //处理第一个点
                                    if (j == lsttmpPoint[i * 2])
                                    {
                                        if (Math.Abs(points[j].Y - (RectAxis.Y + RectAxis.Height / 2f)) >= 0.000001)
                                        {
                                            if (j != 0)   //配合 j-1
                                            {
                                                // The run's first point is joined to the midline by
                                                // a point whose x comes from the slope to the
                                                // previous sample; at index 0 the join drops
                                                // straight down.
                                                float k = (points[j].Y - points[j - 1].Y) / (points[j].X - points[j - 1].X);
                                                float x0 = (points[j].Y - (RectAxis.Y + RectAxis.Height / 2f)) / k + points[j].X;
                                                lstPointF.Add(new PointF(x0, RectAxis.Y + RectAxis.Height / 2f));
                                            }
                                            else
                                            {
                                                lstPointF.Add(new PointF(points[j].X, RectAxis.Y + RectAxis.Height / 2f));
                                            }
                                        }
                                    }

                                    if (points[j].Y < RectAxis.Y)
                                    {
                                        centerPoint.X = points[j].X;
                                        centerPoint.Y = RectAxis.Y;
                                    }
                                    else
                                    {
                                        centerPoint.X = points[j].X;
                                        centerPoint.Y = points[j].Y;
                                    }

                                    lstPointF.Add(centerPoint);

                                    //处理最后一个点
                                    if (j == lsttmpPoint[i * 2 + 1])
                                    {
                                        // A run that reaches the last sample closes straight down
                                        // to the midline below it.
                                        if (j == points.Count - 1)
                                        {
                                            lstPointF.Add(new System.Drawing.PointF(points[j].X, RectAxis.Y + RectAxis.Height / 2f));
                                        }
                                        else if (Math.Abs(points[j].Y - (RectAxis.Y + RectAxis.Height / 2f)) >= 0.000001)
                                        {
                                            float k = (points[j].Y - points[j + 1].Y) / (points[j].X - points[j + 1].X);
                                            float x0 = (points[j].Y - (RectAxis.Y + RectAxis.Height / 2f)) / k + points[j].X;
                                            lstPointF.Add(new System.Drawing.PointF(x0, RectAxis.Y + RectAxis.Height / 2f));
                                        }
                                    }
                                }
                                backBufferGraphics.FillPolygon(sbrush, lstPointF.ToArray(), System.Drawing.Drawing2D.FillMode.Alternate);
                                lstPointF.Clear();
                            }

                        }

                        // Backward fill does the same for points below the midline, clamps to the
                        // axis bottom, and also closes a run that lasts to the final point.
                        if (_EfillMode == FillMode.Backfill || _EfillMode == FillMode.TwoWayfill)
                        {
                            tmpA = -1;
                            tmpB = -1;
                            for (int i = 0; i < points.Count; i++)
                            {
                                if (points[i].Y > RectAxis.Y + RectAxis.Height / 2)
                                {
                                    if (tmpA == -1)
                                    {
                                        tmpA = i;
                                    }
                                    //波形最后处于下方
                                    if (tmpA != -1 && i == points.Count - 1)
                                    {
                                        tmpB = i;
                                        fillData.Add(tmpA);
                                        fillData.Add(tmpB);
                                    }
                                }
                                else
                                {
                                    if (tmpA != -1)
                                    {
                                        if (Math.Abs(points[i].Y - (RectAxis.Y + RectAxis.Height / 2)) < 0.000001)
                                        {
                                            tmpB = i;
                                        }
                                        else
                                        {
                                            tmpB = i - 1;
                                        }
                                        fillData.Add(tmpA);
                                        fillData.Add(tmpB);
                                        tmpA = -1;
                                        tmpB = -1;
                                    }
                                }
                            }

                            int curveIndex = _Int32curveIndex;
                            List<System.Drawing.PointF> lstPointF = new List<System.Drawing.PointF>();
                            for (int i = 0; i < fillData.Count / 2; i++)
                            {
                                for (int j = fillData[i * 2]; j <= fillData[i * 2 + 1]; j++)
                                {
                                    PointF centerPoint = new PointF();
                                    //处理第一个点
                                    if (j == fillData[i * 2])
                                    {
                                        if (Math.Abs(points[j].Y - (RectAxis.Y + RectAxis.Height / 2f)) >= 0.000001)
                                        {
                                            if (j != 0)   //配合 j-1
                                            {
                                                float k = (points[j].Y - points[j - 1].Y) / (points[j].X - points[j - 1].X);
                                                float x0 = (points[j].Y - (RectAxis.Y + RectAxis.Height / 2f)) / k + points[j].X;
                                                lstPointF.Add(new PointF(x0, RectAxis.Y + RectAxis.Height / 2f));
                                            }
                                            else
                                            {
                                                lstPointF.Add(new PointF(points[j].X, RectAxis.Y + RectAxis.Height / 2f));
                                            }
                                        }
                                    }

                                    //转换点坐标
                                    if (points[j].Y > RectAxis.Y + RectAxis.Height)
                                    {
                                        centerPoint.X = points[j].X;
                                        centerPoint.Y = RectAxis.Y + RectAxis.Height;
                                    }
                                    else
                                    {
                                        centerPoint.X = points[j].X;
                                        centerPoint.Y = points[j].Y;
                                    }

                                    lstPointF.Add(centerPoint);

                                    //处理最后一个点
                                    if (j == fillData[i * 2 + 1])
                                    {
                                        //最后一个点 特殊处理
                                        if (j == points.Count - 1)
                                        {
                                            if (Math.Abs(points[j].Y - (RectAxis.Y + RectAxis.Height / 2f)) >= 0.000001)
                                            {
                                                lstPointF.Add(new System.Drawing.PointF(points[j].X, RectAxis.Y + RectAxis.Height / 2f));
                                            }
                                        }
                                        else if (Math.Abs(points[j].Y - (RectAxis.Y + RectAxis.Height / 2f)) >= 0.000001)
                                        {
                                            float k = (points[j].Y - points[j + 1].Y) / (points[j].X - points[j + 1].X);

                                            //如果k为0 计算k时会出错
                                            if (Math.Abs(k - 0) < 0.000001)
                                            {
                                                if (j + 1 == points.Count - 1)
                                                {
                                                    lstPointF.Add(new System.Drawing.PointF(points[j].X, RectAxis.Y + RectAxis.Height / 2f));
                                                }
                                                else
                                                {
                                                    k = (points[j + 1].Y - points[j + 2].Y) / (points[j + 1].X - points[j + 2].X);
                                                    float x0 = (points[j + 1].Y - (RectAxis.Y + RectAxis.Height / 2f)) / k + points[j + 1].X;
                                                    lstPointF.Add(new System.Drawing.PointF(x0, RectAxis.Y + RectAxis.Height / 2f));
                                                }
                                            }
                                            else
                                            {
                                                float x0 = (points[j].Y - (RectAxis.Y + RectAxis.Height / 2f)) / k + points[j].X;
                                                lstPointF.Add(new System.Drawing.PointF(x0, RectAxis.Y + RectAxis.Height / 2f));
                                            }
                                        }

                                    }
                                }
                                backBufferGraphics.FillPolygon(sbrush, lstPointF.ToArray(), System.Drawing.Drawing2D.FillMode.Alternate);
                                lstPointF.Clear();
                            }
                        }
                    }
                }
                xpen.Dispose();
            }

        }

        private System.Windows.Point GetCenterPoint(System.Windows.Point pt1, System.Windows.Point pt2)
        {
            return new System.Windows.Point((pt1.X + pt2.X) / 2, (pt1.Y + pt2.Y) / 2);
        }

        /// <summary>
        /// 是否使用虚线绘制
        /// </summary>
        /// <param name="Int32WaveLineStyle"></param>
        /// <param name="iOrder"></param>
        /// <param name="multiple"></param>
        /// <returns></returns>
        private bool IsDrawByWaveLineStyle(int Int32WaveLineStyle, int iOrder, int multiple)
        {
            // Decides whether position iOrder falls on a dash. It walks the pattern adding
            // multiple × each length: a position first passed inside an even (on) entry returns
            // true, inside an odd (off) entry false. Setting i to −1 restarts the pattern until
            // the position is reached. Example {8, 8}: 20 passes 8 and 16, then 24 is on → true;
            // 10 → false at 16. Style 0 always draws.
            bool isDraw = false;
            if (Int32WaveLineStyle == 0)
            {
                return true;
            }
            float[] fArrLine = lstLineType[Int32WaveLineStyle];
            {
                //循环判定
                int Int32MaxReviser = 0;
                for (int i = 0; i < fArrLine.Length; i++)
                {
                    if (i % 2 == 0)
                    {
                        int i32Check1 = Convert.ToInt32(fArrLine[i]);
                        Int32MaxReviser = Int32MaxReviser + multiple * i32Check1;
                        if (iOrder < Int32MaxReviser)
                        {
                            isDraw = true;
                            return isDraw;
                        }
                    }
                    else
                    {
                        int i32Check1 = Convert.ToInt32(fArrLine[i]);
                        Int32MaxReviser = Int32MaxReviser + multiple * i32Check1;
                        if (iOrder < Int32MaxReviser)
                        {
                            isDraw = false;
                            return isDraw;
                        }
                    }
                    if (i == fArrLine.Length - 1)
                    {
                        i = -1;
                    }
                }
            }

            return isDraw;
        }

        /// <summary>
        /// The same walk for a running length in pixels, used by DrawWave. Example {12, 7, 3, 7}:
        /// 40 passes the bounds 12, 19, 22 and 29, then 41 is on → drawn. The loop ends because
        /// every entry is positive, but its work grows with distance: one pattern cycle per 29
        /// pixels here.
        /// </summary>
        private bool IsDrawByWaveLineStyle(int Int32WaveLineStyle, double accumulatedDistance, int multiple)
        {
            bool isDraw = false;
            if (Int32WaveLineStyle == 0)
            {
                return true;
            }
            float[] fArrLine = lstLineType[Int32WaveLineStyle];
            {
                //循环判定
                int Int32MaxReviser = 0;
                for (int i = 0; i < fArrLine.Length; i++)
                {
                    if (i % 2 == 0)
                    {
                        int i32Check1 = Convert.ToInt32(fArrLine[i]);
                        Int32MaxReviser = Int32MaxReviser + multiple * i32Check1;
                        if (accumulatedDistance < Int32MaxReviser)
                        {
                            isDraw = true;
                            return isDraw;
                        }
                    }
                    else
                    {
                        int i32Check1 = Convert.ToInt32(fArrLine[i]);
                        Int32MaxReviser = Int32MaxReviser + multiple * i32Check1;
                        if (accumulatedDistance < Int32MaxReviser)
                        {
                            isDraw = false;
                            return isDraw;
                        }
                    }
                    if (i == fArrLine.Length - 1)
                    {
                        i = -1;
                    }
                }
            }

            return isDraw;
        }
        /// <summary>
        /// Draws a full-height vertical line at each of the first DefectNumber defect samples. It
        /// is skipped only when the show flag is exactly false, so null still draws. The screen
        /// uses the {20, 8} pattern at width 1; export uses the configured style and a width of
        /// thickness + 1.
        /// </summary>
        private void DrawDefectDefine(System.Drawing.Graphics backBufferGraphics, System.Drawing.Pen pen, System.Drawing.Rectangle RectAxis)
        {
            if (m_BPIsShowFlaw == false)
            {
                return;
            }
            if (_DefectDefine != null && _DefectDefine.isHaveDefect() && CheckParaOK())
            {
                System.Drawing.Pen penDefect = new System.Drawing.Pen(m_DefectColor);
                penDefect.DashPattern = DefineDottedLineFormat;
                penDefect.Width = 1;
                if (_IsJustForExprotImage)
                {
                    penDefect.Width = m_Int32DefectLineThickness + 1;
                    if (lstLineType[m_Int32DefectLineStyle].Length > 1)
                    {
                        penDefect.DashPattern = lstLineType[m_Int32DefectLineStyle];
                    }

                }
                for (int i = 0; i < _DefectDefine.DefectNumber; i++)
                {
                    int defectPoint = 0;
                    defectPoint = _DefectDefine.Int32DefectPoint[i];
                    PointF startPoint = new PointF(RectAxis.X + GetXByCurIndex(defectPoint), RectAxis.Y);
                    PointF endPoint = new PointF(RectAxis.X + GetXByCurIndex(defectPoint), RectAxis.Y + RectAxis.Height);
                    backBufferGraphics.DrawLine(penDefect, startPoint, endPoint);
                }
                penDefect.Dispose();
            }
        }
        /// <summary>
        /// 绘制桩顶和桩底的反射波 
        /// </summary>
        /// <param name="backBufferGraphics"></param>
        /// <param name="pen"></param>
        /// <param name="RectAxis"></param>
        private void DrawFirstwExpoGAnBPositon(System.Drawing.Graphics backBufferGraphics, System.Drawing.Pen pen, System.Drawing.Rectangle RectAxis)
        {
            // Draws vertical lines at the _Int32FWavePremier and _Int32GanBottom samples, each
            // only when its show flag is true. In export mode it can also add a label ending at
            // the bottom line: the reflection time in us, or the measured length in metres with
            // the configured decimals.
            System.Drawing.Pen penHead = new System.Drawing.Pen(m_PileHeadColor);
            System.Drawing.Pen penBottom = new System.Drawing.Pen(m_PileBottomColor);
            float PenWidth = 1;
            if (!_IsJustForExprotImage)
            {
                PenWidth = 0.5f;
            }
            penHead.Width = PenWidth;
            penBottom.Width = PenWidth;
            if (m_Int32PileHeadLineThickness > 0)
            {
                penHead.Width = m_Int32PileHeadLineThickness + 1;
            }
            if (m_Int32PileBottomLineThickness > 0)
            {
                penBottom.Width = m_Int32PileBottomLineThickness + 1;
            }
            if (CheckParaOK())
            {
                if (lstLineType[m_Int32PileHeadLineStyle].Length > 1)
                {
                    penHead.DashPattern = lstLineType[m_Int32PileHeadLineStyle];
                }
                if (lstLineType[m_Int32PileBottomLineStyle].Length > 1)
                {
                    penBottom.DashPattern = lstLineType[m_Int32PileBottomLineStyle];
                }
                System.Drawing.PointF start = new System.Drawing.PointF(RectAxis.X + GetXByCurIndex(_Int32FWavePremier), RectAxis.Y);
                System.Drawing.PointF end = new System.Drawing.PointF(RectAxis.X + GetXByCurIndex(_Int32FWavePremier), RectAxis.Y + RectAxis.Height);
                if (m_BPIsShowPileHead == true)
                {
                    backBufferGraphics.DrawLine(penHead, start, end);
                }
                System.Drawing.PointF start1 = new System.Drawing.PointF(RectAxis.X + GetXByCurIndex(_Int32GanBottom), RectAxis.Y);
                System.Drawing.PointF end2 = new System.Drawing.PointF(RectAxis.X + GetXByCurIndex(_Int32GanBottom), RectAxis.Y + RectAxis.Height);
                if (m_BPIsShowPileFoot == true)
                {
                    backBufferGraphics.DrawLine(penBottom, start1, end2);
                }
                if (_IsJustForExprotImage)
                {
                    if (m_BPIsShowReflectionTime == true)
                    {

                        int bx = 80;
                        int by = 30;
                        // The label box is 80 × 30, with its right edge on the bottom line and its
                        // bottom on the axis bottom; the text is aligned to that corner.
                        System.Drawing.Rectangle backGanBottomTime = new System.Drawing.Rectangle(RectAxis.X + GetXByCurIndex(_Int32GanBottom) - bx, RectAxis.Y + RectAxis.Height - by, bx, by);
                        System.Drawing.StringFormat bytimeFrame = new System.Drawing.StringFormat(StringFormatFlags.NoWrap);//矩形框向右对齐
                        bytimeFrame.LineAlignment = System.Drawing.StringAlignment.Far;
                        bytimeFrame.Alignment = System.Drawing.StringAlignment.Far;
                        string s = "";
                        if (_eLookMode == LookMode.Time)
                        {
                            s = _Int32ReflectionTime.ToString() + "(us)";
                        }
                        else
                        {
                            s = ShareElement.ToString(m_FMeasureLength, App.PRTSystemSetData.PileLengthDecimal)+"m";
                        }
                        float fontSize = ShareElement.GetSuitableFontSize(backBufferGraphics, "Source Han Sans CN", s, backGanBottomTime, FFONTSIZE, 1);
                        if (m_fontSize < fontSize)
                        {
                            fontSize = m_fontSize;
                        }
                        backBufferGraphics.DrawString(s, new System.Drawing.Font(m_sFontFamily, fontSize), new System.Drawing.SolidBrush(System.Drawing.Color.Black), backGanBottomTime, bytimeFrame);

                    }
                }
                penBottom.Dispose();
                penHead.Dispose();
            }
        }

        /// <summary>
        /// 计算当前位置A值
        /// </summary>
        /// <param name="CurIndex">当前X轴下标</param>
        private void CalFA(int CurIndex)
        {
            // Stores the sample under the pointer in the display unit, or 0 when there is no data.
            // CalFV and CalFD below do the same into their own fields.
            if (CheckParaOK())
            {
                _FA = FAYData[CurIndex] * m_UnitMulriple;
            }
            else
            {

                _FA = 0;
            }

        }
        /// <summary>
        /// 计算当前位置的V值
        /// </summary>
        /// <param name="CurIndex">当前点</param>
        private void CalFV(int CurIndex)
        {
            if (CheckParaOK())
            {
                _FV = FAYData[CurIndex] * m_UnitMulriple;
            }
            else
            {

                _FV = 0;
            }

        }
        /// <summary>
        /// 计算位移值
        /// </summary>
        /// <param name="CurIndex">当前是第几个点</param>
        private void CalFD(int CurIndex)
        {
            if (CheckParaOK() == true)
            {
                _FD = FAYData[CurIndex] * m_UnitMulriple;
            }
            else
            {
                _FD = 0;
            }

        }

        private void CalFT(int CurIndex)
        {
            // Time from the _Int32FWavePremier sample, negative before it; e.g. index 150,
            // position 100, interval 20 → 1000.
            _FT = (CurIndex - _Int32FWavePremier) * _FSampleInterval;
        }
        private void CalFDL(int CurIndex)
        {
            // For samples after the position: samples × project wave speed × interval / 2, scaled
            // by 1e-6; e.g. 50 × 4000 × 20 / 2 / 1e6 = 2. At or before the position the previous
            // value stays.
            if (CurIndex > _Int32FWavePremier)
            {
                float fFirst = 0;
                float fLast = (CurIndex - _Int32FWavePremier) * App.PRTWaveParaMsg.CProjectMessagePara.I32WaveSpeed * _FSampleInterval / 2;
                _FDL = fFirst + fLast;
                _FDL = _FDL / 1000000;
            }
        }
        private void CalFL(int CurIndex)
        {
            // Same formula over the span between the two marked samples, independent of the
            // pointer; e.g. 500 samples with speed 4000 and interval 20 → 20.
            float f = (_Int32GanBottom - _Int32FWavePremier) * App.PRTWaveParaMsg.CProjectMessagePara.I32WaveSpeed;
            _FL = f * _FSampleInterval / 2;
            _FL = _FL / 1000000;

        }
        private void CalPT(int CurIndex)
        {
            // Time of the _Int32GanBottom sample counted from sample 0, not from
            // _Int32FWavePremier; e.g. 600 × 20 = 12000.
            _PT = _Int32GanBottom * _FSampleInterval;
        }


    }

}
