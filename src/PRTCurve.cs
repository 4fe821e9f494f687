/*
 * Draws one waveform channel into a WriteableBitmap and turns mouse input on it into cursor
 * readouts, pile head and bottom markers, defect marks, exponent changes and rotation points.
 * Property changes set a dirty flag and queue RefreshStaff on the dispatcher. RefreshStaff reloads
 * this curve's state from App.PRTWaveParaMsg in SetValue, draws everything with GDI+ into the
 * bitmap's back buffer in DrawWave, and invalidates the element so OnRender shows the new bitmap.
 * The pixel-to-sample mapping lives in GetCurIndex and GetXByCurIndex, both driven by
 * _LFpixelRadioX, which CalculateRadio must set before drawing or hit-testing uses it. Edits are
 * written into the shared App.PRTWaveParaMsg lists indexed by the curve index and recorded through
 * MainWindow.SaveRedoHistoryItem, after which the current display view is refreshed.
 */
using log4net;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.Linq;
using System.Runtime.InteropServices;
using System.Threading;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Media.Imaging;
using System.Windows.Shapes;
using System.Windows.Threading;
using System.Xml.Linq;
using Rectangle = System.Drawing.Rectangle;
using Point = System.Windows.Point;

namespace GARNOMEX
{
    /// <summary>
    /// An element with no visual children: all output is one bitmap drawn in OnRender. Each
    /// instance shows the curve chosen by INT32CurveIndex, and SetValue reloads most fields from
    /// App.PRTWaveParaMsg on every refresh, so the fields here act as a per-draw cache of the
    /// shared data.
    /// </summary>
    public class PRTCurve : System.Windows.FrameworkElement
    {

        public static int asas = 0;
        /// <summary>
        /// Set in CalculateRadio to GetPointCount(0) divided by
        /// GetPointCount(_int32DisplayPointCount). It multiplies the pixels-per-sample ratio and
        /// divides _FmaxX, so with a ratio of 2 each sample takes twice the width and the axis
        /// spans half the time or length.
        /// </summary>
        private float m_fExtensionRatio = 0.0f;

        #region<private 变量>
        /// <summary>
        /// True from the moment a RefreshStaff call is queued until that call starts. The generic
        /// branch of OnPropertyChanged queues a refresh only while this is false, so a burst of
        /// option changes produces one redraw.
        /// </summary>
        private bool _bsampleStatusDirty = false;
        /// <summary>
        /// Upper bound passed to the font fitting for the curve badge text in DrawBiaoShi.
        /// </summary>
        private readonly float FFONTSIZE = 10.0f;
        private double _DactualHeight;
        private double _DactualWidth;
        private int _Int32curveIndex = 0;
        /// <summary>
        /// Horizontal scale in pixels per sample, set by CalculateRadio as axis width ×
        /// m_fExtensionRatio ÷ sample count, e.g. 800 × 1 ÷ 1024 ≈ 0.78. GetCurIndex and
        /// GetXByCurIndex round differently above and below 1, so both must read the same value.
        /// </summary>
        private double _LFpixelRadioX = 1;
        /// <summary>
        /// Vertical scale in pixels per amplitude unit. CalculateRadio sets it to 0 when there is
        /// no usable amplitude, and DrawWave then draws no curve.
        /// </summary>
        private double _LFpixelRadioY = 1;
        /// <summary>
        /// Full-scale amplitude after CalculateRadio rounds it up. With zoom factor z the top edge
        /// of the plot shows _FmaxY ÷ z, e.g. 0.4 at zoom 2 puts 0.2 at the top, which is also what
        /// the Y labels print.
        /// </summary>
        private float _FmaxY = 20.0f;
        /// <summary>
        /// Peak before rounding, handed to the display views so their readout shows the measured
        /// value rather than the rounded axis value.
        /// </summary>
        private float _FmaxYPrecise = 20.0f; //精确显示的幅度值
        /// <summary>
        /// Horizontal span: sample count × sample interval in CalculateRadio, divided by
        /// m_fExtensionRatio, then recomputed in metres or divided into the chosen time unit by
        /// DrawCoordinateAxis.
        /// </summary>
        private float _FmaxX = 40.0f;
        private int _Int32WaveNumber = 3;
        /// <summary>
        /// Used as the denominator of the badge text; 0 falls back to 3 there.
        /// </summary>
        private int _Int32WaveAllNumber = 3;
        // {{2019/11/20增加单峰模式
        private int _Int32AxisArowLength = 0;
        // }}2019/11/20增加单峰模式
        private int _Int32LeftMargin = 95;
        /// <summary>
        /// The plot rectangle is built from these margins as left margin, up margin, width minus 3
        /// minus both side margins, height minus 3 minus up and bottom margins, in DrawWave and in
        /// the mouse handlers alike, so hit tests match what was drawn. The 95-pixel left margin
        /// must hold the 81-pixel Y labels plus the tick length.
        /// </summary>
        private int _Int32RightMargin = 10;
        private int _Int32BottomMargin = 15;
        private int _Int32UpMargin = 5;
        /// <summary>
        /// Length in pixels of major ticks on both axes; minor X ticks are 2 pixels shorter.
        /// </summary>
        private int _Int32AxisScaleLength = 4;
        /// <summary>
        /// Reloaded from WaveDataNumber in SetValue; every loop over FAYData is bounded by it.
        /// </summary>
        private int _Int32SampleNumber = 1024;
        private float _FSampleInterval = 1.0f;
        private int _Int32DisplayMsgLength = 220;
        /// <summary>
        /// Zoom level as stored per curve in ZoomRateList; SetValue maps levels 1 to 8 onto
        /// _FZoonRate.
        /// </summary>
        private Int32 _Int32ZoonRate = 100;
        /// <summary>
        /// Vertical magnification applied through _LFpixelRadioY and _FDHeight; 1.0 shows the
        /// rounded peak at the plot edges.
        /// </summary>
        private float _FZoonRate = 1.0f;
        private bool _bisUpdateFEGPosition = true;//表示是否更新了ModelInfo信息
        /// <summary>
        /// 变量定义
        /// </summary>
        private WriteableBitmap _waveBitmap;//WriteableBitmap替代 context bitmap
        /// <summary>
        /// Samples of this curve from App.PRTWaveParaMsg.LFPRTDrawData. Null until SetValue loads
        /// it; CheckParaOK refuses drawing and readouts while it is null.
        /// </summary>
        float[] FAYData;
        /// <summary>
        /// Mouse X in element coordinates, so it includes the left margin; CalLocation subtracts
        /// the margin. MovingCursor treats a value of 0 or less as never set.
        /// </summary>
        double _DFMouseMoveX = 0;
        double _DFMouseMoveY = 0;
        /// <summary>
        /// True while the last mouse move was inside the plot rectangle; MovingCursor moves the
        /// system cursor only then.
        /// </summary>
        bool isMouseInScope = false;
        /// <summary>
        /// Vertical shift that keeps the zero line centred when zoomed: height ÷ 2 − height ÷ 2 ×
        /// zoom, e.g. height 200 at zoom 2 gives −100, which brings a zero sample from 200 back to
        /// 100.
        /// </summary>
        private float _FDHeight = 0.0f;
        FillMode _EfillMode = FillMode.Nofill;
        /// <summary>
        /// Sample index of the pile head. It is loaded in SetValue and changed by
        /// DrawPileHeadInCursor, and every time and length readout and the zero of the X axis are
        /// measured from it.
        /// </summary>
        private int _Int32FWavePremier;
        /// <summary>
        /// Sample index of the pile bottom, loaded in SetValue and changed by
        /// DrawPileBottomInCursor; the head must not lie after it.
        /// </summary>
        private int _Int32PileBottom;
        /// <summary>
        /// Values 0, 1 and 2 choose which of CalFA, CalFV or CalFD runs and add no suffix, "/s" or
        /// "/s²" to the Y unit label.
        /// </summary>
        private int _mInt32Integral = 1;//积分显示
        /// <summary>
        /// Cursor readouts set by CalculateWaveData and passed to the display views from DrawWave.
        /// _FA, _FV and _FD hold the scaled sample under the cursor, and only the one matching
        /// _mInt32Integral is updated on each call; the others keep older values.
        /// </summary>
        private float _FA = 0;
        private float _FV = 0;
        private float _FD = 0;
        /// <summary>
        /// Time from the pile head to the cursor sample; negative left of the head.
        /// </summary>
        private float _FT = 0;
        private float _FDL = 0;
        private float _FL = 0;
        private float _PT = 0;
        private float _WS = 0;
        private float _MS = 0;
        /// <summary>
        /// Last index picked by a click or by MovingCursor.
        /// </summary>
        private int _CurIndex = 0;
        /// <summary>
        /// Set while the left button drags a selection in the Analyse or SingleWave views.
        /// </summary>
        private bool _IsDefectStatus = false;
        /// <summary>
        /// Copied from WaveRoaPosition on every draw; −1 means no rotation point for this curve.
        /// </summary>
        private int _RotationPosition = -1;
        /// <summary>
        /// Index a new defect is written at. DrawPileDefectInCursor(int, DefectDialog) stores this
        /// field and not its index argument, so callers set it first; it is reset to −1 after
        /// storing.
        /// </summary>
        private int _DefectPosition = -1;
        /// <summary>
        /// Ends of the drag selection, −1 when unset. DrawWave fills the box only when both are
        /// set, and an end equal to the start is kept at −1 so a zero-width box is not drawn.
        /// </summary>
        private int _DefectStartPosition = -1;
        private int _DefectEndPosition = -1;
        /// <summary>
        /// Y unit base, switched to "cm" by ComputeSpeed for small signals, with m_UnitMulriple set
        /// to 100 to match.
        /// </summary>
        private string m_StrUnitY = "m";
        private int m_UnitMulriple = 1;
        LookMode _eLookMode;
        /// <summary>
        /// Time unit text and divisor chosen by ComputeUnit; the divisor is 1, 1000 or 1000000.
        /// </summary>
        private string Unit = "us";
        private int m_ndividedby = 1;
        /// <summary>
        /// Wave speed in m/s used for lengths when m_isSurePileLength is false.
        /// </summary>
        private int m_I32DefaultWaveSpeed = 0;
        /// <summary>
        /// Pile length used for scaling when m_isSurePileLength is true: the head-to-bottom
        /// interval is stretched to exactly this length.
        /// </summary>
        private float m_FPresetLength = 0;
        /// <summary>
        /// When above 0, CalculateFontSize fits the Y labels to this height instead of the drawn
        /// height.
        /// </summary>
        private double _dDisplayFontLength = 0;
        private int _int32DisplayPointCount = 8192;
        /// <summary>
        /// Chooses between scaling by the preset length (true) and by wave speed × time (false) in
        /// every length and speed calculation.
        /// </summary>
        private bool m_isSurePileLength = true;
        /// <summary>
        /// Exponent value printed in the "Exp:" label; changed by the click handlers through
        /// LCWaveMessage.
        /// </summary>
        private int _Int32Exponent = 1;
        /// <summary>
        /// Shared Y label size; CalculateFontSize resets it to 8 and lowers it to the smallest size
        /// that fits every label.
        /// </summary>
        private float m_fontSize = 8.0f; //设置字体大小
        #region<Draw相关颜色定义>
        /// <summary>
        /// The same colour is used for defect, head and bottom lines; they are told apart by the
        /// dash patterns below.
        /// </summary>
        private System.Drawing.Color m_DefectDefineColor = System.Drawing.Color.FromArgb(137, 67, 137);
        private System.Drawing.Color m_PileHeadColor = System.Drawing.Color.FromArgb(137, 67, 137);
        private System.Drawing.Color m_PileBottomColor = System.Drawing.Color.FromArgb(137, 67, 137);
        /// <summary>
        /// GDI+ dash lengths are multiples of the pen width; every pen here has width 1, so the
        /// numbers are pixels of dash and gap.
        /// </summary>
        float[] DefineDottedLineFormat = new float[] { 20.0f, 8.0f };//原理：一{实}一{虚}必须保证为正整数
        float[] PileHeadDottedLineFormat = new float[] { 12.0f, 7.0f, 3.0f, 7.0f };
        float[] PileBottomDottedLineFormat = new float[] { 8.0f, 5.0f, 5.0f, 5.0f, 5.0f, 5.0f };
        #endregion
        /// <summary>
        /// RefreshStaff overwrites this from ActualHeight, so a value set from outside lasts only
        /// until the next refresh.
        /// </summary>
        public double DactualHeight
        {
            get { return _DactualHeight; }
            set
            {
                _DactualHeight = value;
            }
        }
        public double DactualWidth
        {
            get { return _DactualWidth; }
            set
            {
                _DactualWidth = value;
            }
        }
        public int Int32DisplayPointCount
        {
            get { return _int32DisplayPointCount; }
            set { _int32DisplayPointCount = value; }
        }
        /// <summary>
        /// Feeds _dDisplayFontLength, which replaces the plot height while the Y label sizes are
        /// measured.
        /// </summary>
        public double DDisplayFontHeight
        {
            get
            {
                return _dDisplayFontLength;
            }
            set
            {
                _dDisplayFontLength = value;
            }
        }
        public float FFontSize
        {
            get { return m_fontSize; }
            set { m_fontSize = value; }
        }


        /// <summary>
        /// Read-only; passed to WaveSelectDeal when an unselected curve is clicked.
        /// </summary>
        public int Int32ZoonRate
        {
            get
            {
                return _Int32ZoonRate;
            }
        }
        public double DFMouseMoveX
        {
            get { return _DFMouseMoveX; }
            set { _DFMouseMoveX = value; }
        }
        public double DFMouseMoveY
        {
            get { return _DFMouseMoveY; }
            set { _DFMouseMoveY = value; }
        }
        /// <summary>
        /// 表示是否更新了ModelInfo信息(需要把**ModelInfo的FAX改为根据ZoomRate计算出的值)
        /// </summary>
        public bool BisUpdateFEGPosition
        {
            get { return _bisUpdateFEGPosition; }
            set { _bisUpdateFEGPosition = value; }
        }
        /// <summary>
        /// Read-only from outside; changed only through DrawPileHeadInCursor or reloaded in
        /// SetValue.
        /// </summary>
        public Int32 Int32FWavePremier
        {
            get { return _Int32FWavePremier; }
        }
        public Int32 Int32PileBottom
        {
            get { return _Int32PileBottom; }
        }
        public float FZoonRate
        {
            get
            {
                return _FZoonRate;
            }
            set
            {
                _FZoonRate = value;
            }
        }
        /// <summary>
        /// Index into every per-curve list of App.PRTWaveParaMsg. Index 0 is labelled "AVG" in the
        /// badge; other indexes show "index/total".
        /// </summary>
        public Int32 INT32CurveIndex
        {
            get
            {
                return _Int32curveIndex;
            }
            set
            {
                _Int32curveIndex = value;
            }
        }
        public int INT32WaveNumber
        {
            get
            {
                return _Int32WaveNumber;
            }
            set
            {
                _Int32WaveNumber = value;
            }
        }
        public int INT32WaveAllNumber
        {
            get
            {
                return _Int32WaveAllNumber;
            }
            set
            {
                _Int32WaveAllNumber = value;
            }
        }
        /// <summary>
        /// 是否选中的属性
        /// </summary>
        public bool BisSelect
        {
            // Setting it true queues a redraw through OnPropertyChanged; setting it false does not
            // redraw from there.
            get { return (bool)GetValue(BisSelectProperty); }
            set { SetValue(BisSelectProperty, value); }
        }
        public bool IsReDraw
        {
            // Handlers set this true to request a redraw and RefreshStaff sets it back to false.
            // WPF raises no change when the same value is set again, so that reset is what lets
            // the next true request fire.
            get { return (bool)GetValue(IsReDrawProperty); }
            set { SetValue(IsReDrawProperty, value); }
        }
        /// <summary>
        /// 当前显示属性（主视图，光标视图，放大视图）
        /// </summary>
        public DisplayView CurrentDisplayView
        {
            get { return (DisplayView)GetValue(CurrentDisplayViewProperty); }
            set { SetValue(CurrentDisplayViewProperty, value); }
        }
        #endregion
        #region {构造函数}
        /// <summary>
        /// Each of these properties is registered with SampleMetadata carrying SampleOption, the
        /// flag the generic branch of OnPropertyChanged looks for before queuing a refresh.
        /// </summary>
        public static readonly DependencyProperty BisSelectProperty =
        DependencyProperty.Register("BisSelect", typeof(bool), typeof(PRTCurve),
        new SampleMetadata(false, SampleMetadataOptions.SampleOption));
        public static readonly DependencyProperty IsReDrawProperty =
        DependencyProperty.Register("IsReDraw", typeof(bool), typeof(PRTCurve),
        new SampleMetadata(false, SampleMetadataOptions.SampleOption));
        public static readonly DependencyProperty CurrentDisplayViewProperty =
        DependencyProperty.Register("CurrentDisplayView", typeof(DisplayView), typeof(PRTCurve),
        new SampleMetadata(DisplayView.Main, SampleMetadataOptions.SampleOption));
        /// <summary>
        /// Points the default style key at this type; the drawing itself still comes only from
        /// OnRender.
        /// </summary>
        static PRTCurve()
        {
            DefaultStyleKeyProperty.OverrideMetadata(typeof(PRTCurve),
                new FrameworkPropertyMetadata(typeof(PRTCurve)));
        }
        /// <summary>
        /// Moves the system cursor in screen coordinates; used by MovingCursor to keep the pointer
        /// on the cursor line.
        /// </summary>
        [DllImport("User32.dll")]
        static extern bool SetCursorPos(int X, int Y);
        [DllImport("user32.dll", CharSet = CharSet.Auto)]
        [return: MarshalAs(UnmanagedType.Bool)]
        public static extern bool GetCursorPos(out POINT pt);
        /// <summary>
        /// Two 32-bit ints in declaration order, the layout GetCursorPos writes into.
        /// </summary>
        public struct POINT
        {
            public int X;
            public int Y;
            public POINT(int x, int y)
            {
                this.X = x;
                this.Y = y;
            }
        }
        /// <summary>
        /// 依赖属性更改后 触发图像的更新
        /// </summary>
        /// <param name="e"></param>
        protected override void OnPropertyChanged(DependencyPropertyChangedEventArgs e)
        {
            // Size changes, selection and redraw requests are handled first; anything else is
            // redrawn only if its metadata carries SampleOption.
            base.OnPropertyChanged(e);
            if ((e.NewValue == e.OldValue))
                return;
            string property = e.Property.Name;
            // A size change always queues a refresh, even if one is pending. BeginInvoke runs
            // RefreshStaff later on the UI thread, so ActualWidth and ActualHeight read there hold
            // the new values.
            if (string.Compare(property, "ActualHeight") == 0 ||
                string.Compare(property, "ActualWidth") == 0)
            {
                _bsampleStatusDirty = true;
                Dispatcher.BeginInvoke(new SampleOptionChangedDelegate(RefreshStaff));
                return;
            }
            if (string.Compare(property, "BisSelect") == 0)
            {
                // Deselecting does not redraw here; a deselected curve is redrawn when something
                // else triggers it.
                if (BisSelect == false)
                    return;
                _bsampleStatusDirty = true;
                Dispatcher.BeginInvoke(new SampleOptionChangedDelegate(RefreshStaff));
                return;
            }
            if (string.Compare(property, "IsReDraw") == 0)
            {
                // A false value, including the reset done inside RefreshStaff, stops here; true
                // falls through to the generic check, which queues RefreshStaff.
                if (IsReDraw == false)
                    return;
            }
            // Queue only when no refresh is pending, so many option changes in one pass cause one
            // redraw.
            SampleMetadata metadata = e.Property.GetMetadata(typeof(PRTCurve)) as SampleMetadata;
            if (metadata != null && metadata.Options.HasFlag(SampleMetadataOptions.SampleOption) && _bsampleStatusDirty == false)
            {
                _bsampleStatusDirty = true;
                Dispatcher.BeginInvoke(new SampleOptionChangedDelegate(RefreshStaff));
            }
        }
        #endregion
        /// <summary>
        /// Maps a pixel offset inside the plot to a sample index. Above 1 pixel per sample the
        /// index is rounded up, otherwise truncated. With 2.5 pixels per sample, x = 6 gives 2.4 →
        /// 3; pixel 7 ≠ 6, so sample 2 is chosen if its magnitude is not larger than sample 3's.
        /// </summary>
        private int GetCurIndex(double _DFMouseMoveX)
        {
            int CurIndex = 0;
            if (_LFpixelRadioX > 1)
            {
                CurIndex = (int)Math.Ceiling(_DFMouseMoveX / _LFpixelRadioX);
            }
            else
            {
                CurIndex = (int)(_DFMouseMoveX / _LFpixelRadioX);
            }
            if (CurIndex < 0)
            {
                CurIndex = 0;
                return CurIndex;
            }
            // Any index at N−2 or beyond snaps to the last sample, N−1, before the neighbour
            // comparison below could read past the end.
            if (CurIndex >= _Int32SampleNumber - 2)
            {
                CurIndex = _Int32SampleNumber - 1;
                return CurIndex;
            }

            // When the pixel does not hit a sample exactly, the neighbour on the rounding side
            // wins if its absolute value is smaller or equal.
            if (FAYData != null && GetXByCurIndex(CurIndex) != (int)_DFMouseMoveX)
            {
                if (_LFpixelRadioX > 1)
                {
                    if (Math.Abs(FAYData[CurIndex - 1]) <= Math.Abs(FAYData[CurIndex]))
                    {
                        CurIndex -= 1;
                    }
                }
                else
                {
                    if (Math.Abs(FAYData[CurIndex + 1]) <= Math.Abs(FAYData[CurIndex]))
                    {
                        CurIndex += 1;
                    }
                }
            }
            return CurIndex;
        }
        /// <summary>
        /// Inverse of GetCurIndex with the opposite rounding: truncation above 1 pixel per sample,
        /// ceiling below. With 0.5 pixels per sample, index 5 gives 2.5 → 3. The result is an
        /// offset from the plot's left edge, so callers add RectAxis.X.
        /// </summary>
        public int GetXByCurIndex(int CurIndex)
        {
            int iX = 0;
            if (_LFpixelRadioX > 1)
            {
                iX = (int)(CurIndex * _LFpixelRadioX);
            }
            else
            {
                iX = (int)Math.Ceiling(CurIndex * _LFpixelRadioX);
            }
            if (iX < 0)
            {
                iX = 0;
            }
            return iX;
        }
        //获取当前脉冲点
        public int CalLocation()
        {
            // Converts the stored mouse X to a plot offset, picks the sample and refreshes every
            // readout for it; SetValue also calls this so readouts follow new data.
            int CurIndex = GetCurIndex((_DFMouseMoveX - this._Int32LeftMargin));
            CalculateWaveData(CurIndex);
            return CurIndex;
        }
        /// <summary>
        /// The time offset and the cursor-independent values run every time; only the amplitude
        /// field chosen by _mInt32Integral is updated, and values outside 0 to 2 update none.
        /// </summary>
        private void CalculateWaveData(int CurIndex)
        {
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
            CalFL();
            CalPT();
            CalWS();
            CalMS(CurIndex);
        }
        #region<鼠标动作>
        /// <summary>
        /// Tracks the cursor, maintains the drag selection and requests a redraw on every move,
        /// inside the plot or not.
        /// </summary>
        protected override void OnPreviewMouseMove(System.Windows.Input.MouseEventArgs e)
        {
            base.OnPreviewMouseMove(e);
            bool bIsNeedRefresh = true;
            // Same rectangle DrawWave plots into, so hover tests match the drawn area.
            Rect RectAxis = new Rect(_Int32LeftMargin, _Int32UpMargin, (int)_DactualWidth - 3 - _Int32RightMargin - _Int32LeftMargin, (int)_DactualHeight - 3 - _Int32UpMargin - _Int32BottomMargin);
            Point p = e.GetPosition(this);
            MainWindow mainWindow = System.Windows.Application.Current.MainWindow as MainWindow;
            if (RectAxis.Contains(p))
            {
                _DFMouseMoveX = p.X;
                _DFMouseMoveY = p.Y;
                this.isMouseInScope = true;
                int CurIndex = this.CalLocation();
                // The drag selection exists only in the Analyse and SingleWave views; other views
                // clear it.
                if (mainWindow.myMainView.curveStaff.EDisplayView == DisplayView.Analyse ||
                    mainWindow.myMainView.curveStaff.EDisplayView == DisplayView.SingleWave)
                {
                    if (e.LeftButton == System.Windows.Input.MouseButtonState.Pressed)
                    {
                        _IsDefectStatus = true;
                        // The first move with the button down fixes the start; later moves only
                        // update the end, so the box grows from where the drag began.
                        if (_DefectStartPosition == -1)
                        {
                            _DefectStartPosition = CurIndex;
                        }
                        else
                        {
                            _DefectEndPosition = CurIndex;
                            // Keeping the end at −1 when it equals the start prevents a zero-width
                            // box.
                            if (_DefectEndPosition == _DefectStartPosition)
                            {
                                _DefectEndPosition = -1;
                            }
                        }
                    }
                    else
                    {
                        // Releasing the button ends dragging but keeps the finished selection
                        // visible.
                        _IsDefectStatus = false;
                    }
                }
                else
                {
                    _IsDefectStatus = false;
                    _DefectEndPosition = -1;
                    _DefectStartPosition = -1;
                }
            }
            else//其他视图不显示表面缺陷框选
            {
                // Leaving the plot clears the selection and stops MovingCursor from moving the
                // system cursor.
                this.isMouseInScope = false;
                _IsDefectStatus = false;
                _DefectEndPosition = -1;
                _DefectStartPosition = -1;
            }
            // Both branches set IsReDraw true, which queues RefreshStaff through OnPropertyChanged
            // unless a refresh is already pending.
            if (App.PRTWaveParaMsg.EAnalyseWaveType == AnalyseWaveType.ZoomWave)
            {
                IsReDraw = bIsNeedRefresh;
            }
            else
            {
                IsReDraw = bIsNeedRefresh;
            }
        }
        /// <summary>
        /// Any button press on an unselected curve asks the staff to select it, passing the zoom
        /// level loaded in SetValue.
        /// </summary>
        protected override void OnPreviewMouseDown(System.Windows.Input.MouseButtonEventArgs e)
        {
            base.OnPreviewMouseDown(e);
            MainWindow mainWindow = System.Windows.Application.Current.MainWindow as MainWindow;
            mainWindow.myMainView.paraBar.IsHasFocused = false;
            if (BisSelect == false && mainWindow != null)
            {
                mainWindow.myMainView.curveStaff.WaveSelectDeal(this.INT32CurveIndex, _Int32ZoonRate);
            }

        }
        /// <summary>
        /// Modes are tested in order: rotation point, rotation zero points, then the fixed-time
        /// editing of exponent, head and defects. A double click on the badge is checked afterwards
        /// in every mode, except when a rotation zero click returns early.
        /// </summary>
        protected override void OnPreviewMouseLeftButtonDown(System.Windows.Input.MouseButtonEventArgs e)
        {
            base.OnPreviewMouseLeftButtonDown(e);
            Rect RectAxis = new Rect(_Int32LeftMargin, _Int32UpMargin, (int)_DactualWidth - 3 - _Int32RightMargin - _Int32LeftMargin, (int)_DactualHeight - 3 - _Int32UpMargin - _Int32BottomMargin);
            Point p = e.GetPosition(this);
            // Rotation mode stores one rotation index per curve; DrawWave draws it as a vertical
            // line while rotation mode is on.
            if (App.PRTWaveParaMsg.BIsWaveRotation == true)
            {
                if (RectAxis.Contains(p))
                {
                    _DFMouseMoveX = p.X;
                    int CurIndex = this.CalLocation();
                    _CurIndex = CurIndex;
                    _RotationPosition = CurIndex;
                    App.PRTWaveParaMsg.WaveRoaPosition[_Int32curveIndex] = _RotationPosition;
                    DrawRotationLine();
                }
            }
            else if (App.PRTWaveParaMsg.IsWaveRotationZero)
            {
                if (RectAxis.Contains(p))
                {
                    _DFMouseMoveX = p.X;
                    int CurIndex = this.CalLocation();
                    _CurIndex = CurIndex;
                    _RotationPosition = CurIndex;
                    // Rotation zero mode keeps a list of indexes per curve; clicking an index
                    // already in the list changes nothing.
                    bool isContains = App.PRTWaveParaMsg.WaveRoaZeroPosition[_Int32curveIndex].Contains(_RotationPosition);
                    if (!isContains)
                    {
                        // The before and after lists are separate copies, so the history item
                        // keeps its own values while the live list keeps growing with later
                        // clicks.
                        List<int> oldVal = new List<int>();
                        foreach (int item in App.PRTWaveParaMsg.WaveRoaZeroPosition[_Int32curveIndex])
                        {
                            oldVal.Add(item);
                        }
                        App.PRTWaveParaMsg.WaveRoaZeroPosition[_Int32curveIndex].Add(_RotationPosition);
                        List<int> newVal = new List<int>();
                        foreach (int item in App.PRTWaveParaMsg.WaveRoaZeroPosition[_Int32curveIndex])
                        {
                            newVal.Add(item);
                        }
                        MainWindow mainWindow = System.Windows.Application.Current.MainWindow as MainWindow;
                        // Flags the staff that a rotate-to-zero operation is pending for this
                        // wave.
                        mainWindow.myMainView.curveStaff.EWaveDeal = WaveDeal.RotatZero;
                        mainWindow.myMainView.curveStaff.BWaveDeal = true;
                        mainWindow.SaveRedoHistoryItem(WaveOperationType.waveformRotation, App.PRTWaveParaMsg.Int32CurrentSelectWave, oldVal, newVal);
                    }
                    else
                    {
                        // This return also skips the badge double-click check below.
                        return;
                    }
                }
            }
            else if (App.AppFile.IsOpen &&
                App.PRTCurrentEWindowDefine == EWindowDefine.Main)//单波形的时候 处理指数点的线以及桩头桩尾
            {
                // Editing here applies only in fixed-time acquisition.
                if (App.PRTFixArgs.BIsFixedTime)//只有定时采集的时候是处理
                {
                    // These two hit boxes are the rectangles where DrawCoordinateAxis prints
                    // "Exp:n" (at 75% of the width) and "+5" (at 87.5%), so changing one place
                    // means changing the other.
                    Rect expIndex_plus = new Rect(0.75 * RectAxis.Width + RectAxis.X, RectAxis.Y + RectAxis.Height - 20, 60, 20);
                    Rect expIndex_plus5 = new Rect(0.875 * RectAxis.Width + RectAxis.X, RectAxis.Y + RectAxis.Height - 20, 40, 20);
                    if (expIndex_plus.Contains(p))
                    {
                        int m_ExponentialAmplification = App.PRTWaveParaMsg.LCWaveMessage[_Int32curveIndex].m_ExponentialAmplification;
                        // Left click on "Exp:" raises the exponent by 1, up to 100; the per-curve
                        // and the project copy are kept equal.
                        if (m_ExponentialAmplification < 100)
                        {
                            App.PRTWaveParaMsg.LCWaveMessage[_Int32curveIndex].m_ExponentialAmplification = m_ExponentialAmplification + 1;
                            App.PRTWaveParaMsg.CProjectMessagePara.ExponentialAmplification = m_ExponentialAmplification + 1;
                        }
                    }
                    else if (expIndex_plus5.Contains(p))
                    {
                        int m_ExponentialAmplification = App.PRTWaveParaMsg.LCWaveMessage[_Int32curveIndex].m_ExponentialAmplification;
                        // Left click on "+5" raises by 5, clamped to 100: 90 becomes 95, and 97
                        // becomes 100.
                        if (m_ExponentialAmplification < 96)
                        {
                            App.PRTWaveParaMsg.LCWaveMessage[_Int32curveIndex].m_ExponentialAmplification = m_ExponentialAmplification + 5;
                            App.PRTWaveParaMsg.CProjectMessagePara.ExponentialAmplification = m_ExponentialAmplification + 5;
                        }
                        else
                        {
                            App.PRTWaveParaMsg.LCWaveMessage[_Int32curveIndex].m_ExponentialAmplification = 100;
                            App.PRTWaveParaMsg.CProjectMessagePara.ExponentialAmplification = 100;
                        }
                    }
                    else if (RectAxis.Contains(p))
                    {
                        _DFMouseMoveX = p.X;
                        int CurIndex = this.CalLocation();
                        _CurIndex = CurIndex;
                        _DefectPosition = CurIndex;
                        MainWindow mainWindow = System.Windows.Application.Current.MainWindow as MainWindow;
                        // A click before the pile head moves the head there; a click between head
                        // and bottom opens the defect dialog in mode 0; a click after the bottom
                        // does nothing.
                        if (CurIndex < _Int32FWavePremier)//只设置桩头
                        {
                            DrawPileHeadInCursor(_CurIndex);
                        }
                        else if (_CurIndex <= _Int32PileBottom)
                        {
                            DefectDialog defectDialog = new DefectDialog(0);
                            defectDialog.Owner = mainWindow;
                            defectDialog.ShowDialog();
                            if (!defectDialog.BIsCancel)
                            {
                                DrawPileDefectInCursor(_CurIndex, defectDialog);
                            }
                        }
                    }
                }
            }
            // A double click on the badge rectangle drawn by DrawBiaoShi toggles between the main
            // view and the spectrum view.
            if (e.ClickCount > 1)
            {
                Rect RectSwitch = new Rect(5, 7, 27, 20);
                if (App.AppFile.IsOpen && App.PRTCurrentEWindowDefine == EWindowDefine.Main && RectSwitch.Contains(p))
                {
                    MainWindow mainWindow = System.Windows.Application.Current.MainWindow as MainWindow;
                    if (mainWindow.myMainView.curveStaff.EDisplayView != DisplayView.Main)
                    {
                        mainWindow.SwitchToMainView();
                    }
                    else
                    {
                        mainWindow.SwitchToSpecturmView();
                    }
                }
            }
        }
        protected override void OnPreviewMouseLeftButtonUp(System.Windows.Input.MouseButtonEventArgs e)
        {
        }
        /// <summary>
        /// 当光标所在位置在波形区域双击的时候设置当前的桩头位置
        /// </summary>
        public void DrawPileHeadInCursor()
        {
            // Uses the last recorded mouse X, so the head goes wherever the cursor line currently
            // is.
            Rect RectAxis = new Rect(_Int32LeftMargin, _Int32UpMargin, (int)_DactualWidth - 3 - _Int32RightMargin - _Int32LeftMargin, (int)_DactualHeight - 3 - _Int32UpMargin - _Int32BottomMargin);
            int CurIndex = this.CalLocation();
            _CurIndex = CurIndex;
            DrawPileHeadInCursor(_CurIndex);
        }
        public void DrawPileHeadInCursor(int iCurIndex, bool isUndo = false)
        {
            MainWindow mainWindow = System.Windows.Application.Current.MainWindow as MainWindow;
            // A head after the bottom is refused with a warning and nothing is changed.
            if (iCurIndex > _Int32PileBottom)
            {
                if (mainWindow != null)
                {
                    MessageBox.Show(mainWindow, "桩头必须在桩底之前", "警告", MessageBoxButton.OK, MessageBoxImage.Warning);
                }
                return;
            }
            // The old head comes from the project parameters; it is used for the undo entry and
            // for shifting the exponent start below.
            int nOriValue = App.PRTWaveParaMsg.CProjectMessagePara.I32HeadPosition;
            _Int32FWavePremier = iCurIndex;
            App.PRTWaveParaMsg.LInt32PileHead[INT32CurveIndex] = iCurIndex;
            App.PRTWaveParaMsg.CProjectMessagePara.I32HeadPosition = iCurIndex;  //软件没有显示桩头 
            // Recomputes the derived values with mode 4; the bottom setter uses mode 3.
            App.PRTWaveParaMsg.CalGanLengthOrWaveSpeed(4);
            // Undo replays call this with isUndo true so they neither record a new history item
            // nor remove defects again.
            if (!isUndo)
            {
                // Defects at or before the new head are removed first; ClearDefect records its own
                // history item, so undoing a head move takes two steps.
                ClearDefect(0, iCurIndex);//桩头确定原来的缺陷都归零，增加后可以撤销
                mainWindow.SaveRedoHistoryItem(WaveOperationType.PileHead, App.PRTWaveParaMsg.Int32CurrentSelectWave, nOriValue, iCurIndex);
            }
            // If the head passes the exponent start, the start moves to the head. Otherwise the
            // start shifts by the head's move, capped at 4/5 of the way to the bottom: old head
            // 100, new 80, start 300, bottom 600 gives 280, below the cap 80 + 520 × 4/5 = 496.
            if (iCurIndex > App.PRTWaveParaMsg.LCWaveMessage[INT32CurveIndex].m_ExponentialInitialPosition)
            {
                App.PRTWaveParaMsg.LCWaveMessage[INT32CurveIndex].m_ExponentialInitialPosition = iCurIndex;
                App.PRTWaveParaMsg.CProjectMessagePara.ExponentialInitialPosition = iCurIndex;
            }
            else
            {
                int m_ExponentialInitialPosition = iCurIndex + App.PRTWaveParaMsg.LCWaveMessage[_Int32curveIndex].m_ExponentialInitialPosition - nOriValue;
                if (m_ExponentialInitialPosition > (int)((float)(App.PRTWaveParaMsg.CProjectMessagePara.I32BottomPosition - iCurIndex) * 4 / 5 + iCurIndex))
                {
                    m_ExponentialInitialPosition = (int)((float)(App.PRTWaveParaMsg.CProjectMessagePara.I32BottomPosition - iCurIndex) * 4 / 5 + iCurIndex);
                }
                App.PRTWaveParaMsg.LCWaveMessage[INT32CurveIndex].m_ExponentialInitialPosition = m_ExponentialInitialPosition;
                App.PRTWaveParaMsg.CProjectMessagePara.ExponentialInitialPosition = m_ExponentialInitialPosition;
            }
            mainWindow.myMainView.curveStaff.RefreshCurrentDisplayView();
        }
        /// <summary>
        /// Removes defects on one side of an index: type 0 removes points at or before it, type 1
        /// at or after it. Nothing happens and no history is recorded when the list is empty;
        /// otherwise a history item is saved even if nothing matched.
        /// </summary>
        private void ClearDefect(int type, int iCurIndex)
        {
            MainWindow mainWindow = System.Windows.Application.Current.MainWindow as MainWindow;
            DefectDefine oriDefect = new DefectDefine();
            oriDefect.SetValue(App.PRTWaveParaMsg.LSTDefectDefect[INT32CurveIndex]);
            int nCount = App.PRTWaveParaMsg.LSTDefectDefect[INT32CurveIndex].DefectNumber;
            if (nCount <= 0)
                return;
            // Walking from the last entry down, each removal swaps the match with the last live
            // entry and shortens the count, so the entry swapped in has already been checked. The
            // order of the remaining defects is not preserved.
            for (int i = nCount - 1; i >= 0; i--)
            {
                if (type == 0)
                {
                    if (App.PRTWaveParaMsg.LSTDefectDefect[INT32CurveIndex].Int32DefectPoint[i] <= iCurIndex)
                    {
                        ExchangeDefectPosition(App.PRTWaveParaMsg.LSTDefectDefect[INT32CurveIndex], i, App.PRTWaveParaMsg.LSTDefectDefect[INT32CurveIndex].DefectNumber - 1);
                        App.PRTWaveParaMsg.LSTDefectDefect[INT32CurveIndex].DefectNumber--;
                    }
                }
                else if (type == 1)
                {
                    if (App.PRTWaveParaMsg.LSTDefectDefect[INT32CurveIndex].Int32DefectPoint[i] >= iCurIndex)
                    {
                        ExchangeDefectPosition(App.PRTWaveParaMsg.LSTDefectDefect[INT32CurveIndex], i, App.PRTWaveParaMsg.LSTDefectDefect[INT32CurveIndex].DefectNumber - 1);
                        App.PRTWaveParaMsg.LSTDefectDefect[INT32CurveIndex].DefectNumber--;
                    }
                }
            }
            DefectDefine curDefect = new DefectDefine();
            curDefect.SetValue(App.PRTWaveParaMsg.LSTDefectDefect[INT32CurveIndex]);
            mainWindow.SaveRedoHistoryItem(WaveOperationType.defect, App.PRTWaveParaMsg.Int32CurrentSelectWave, oriDefect, curDefect);
        }
        /// <summary>
        /// Swaps point, severity and type together so the three parallel arrays stay aligned for
        /// one defect; equal indexes, or indexes past DefectNumber, leave the arrays unchanged.
        /// </summary>
        private void ExchangeDefectPosition(DefectDefine defectDefine, int index1, int index2)
        {
            if (index1 == index2)
                return;
            if (index1 > defectDefine.DefectNumber || index2 > defectDefine.DefectNumber)
                return;
            int i32Defect = defectDefine.Int32DefectPoint[index1];
            defectDefine.Int32DefectPoint[index1] = defectDefine.Int32DefectPoint[index2];
            defectDefine.Int32DefectPoint[index2] = i32Defect;

            DefectSeverity defectSeverity = defectDefine.defectSeverity[index1];
            defectDefine.defectSeverity[index1] = defectDefine.defectSeverity[index2];
            defectDefine.defectSeverity[index2] = defectSeverity;

            DefectType defectType = defectDefine.defectType[index1];
            defectDefine.defectType[index1] = defectDefine.defectType[index2];
            defectDefine.defectType[index2] = defectType;
        }
        /// <summary>
        /// 当光标所在位置在波形区域双击的时候设置当前的桩底位置
        /// </summary>
        public void DrawPileBottomInCursor()
        {
            Rect RectAxis = new Rect(_Int32LeftMargin, _Int32UpMargin, (int)_DactualWidth - 3 - _Int32RightMargin - _Int32LeftMargin, (int)_DactualHeight - 3 - _Int32UpMargin - _Int32BottomMargin);
            int CurIndex = this.CalLocation();
            _CurIndex = CurIndex;
            // Keeps the curve's current toe type and moves only the position.
            DrawPileBottomInCursor(new PileBottom(_CurIndex, App.PRTWaveParaMsg.LPileToeType[INT32CurveIndex]));
        }
        public void DrawPileBottomInCursor(PileBottom pileBottom, bool isUndo = false)
        {
            MainWindow mainWindow = System.Windows.Application.Current.MainWindow as MainWindow;
            // A bottom before the head is refused with a warning.
            if (pileBottom.PileBottomCurIndex < _Int32FWavePremier)
            {
                if (mainWindow != null)
                {
                    MessageBox.Show(mainWindow, "桩尾必须在桩头之后", "警告", MessageBoxButton.OK, MessageBoxImage.Warning);
                    return;
                }
            }
            else
            {
                // Old position and toe type are read before being overwritten so the history item
                // can restore both.
                int nOriValue = App.PRTWaveParaMsg.LInt32PileBottom[INT32CurveIndex];
                PileToeType oriPileToeType = App.PRTWaveParaMsg.LPileToeType[INT32CurveIndex];
                _Int32PileBottom = pileBottom.PileBottomCurIndex;
                App.PRTWaveParaMsg.LInt32PileBottom[INT32CurveIndex] = pileBottom.PileBottomCurIndex;  //点击提取数据后软件没有显示桩底 
                App.PRTWaveParaMsg.CProjectMessagePara.I32BottomPosition = pileBottom.PileBottomCurIndex;
                App.PRTWaveParaMsg.LPileToeType[INT32CurveIndex] = pileBottom.EPileToeType;

                App.PRTWaveParaMsg.CalGanLengthOrWaveSpeed(3);
                // Undo replays skip the defect clean-up and the history entry.
                if (!isUndo)//桩尾确定都把缺陷归零了
                {
                    ClearDefect(1, pileBottom.PileBottomCurIndex);
                    mainWindow.SaveRedoHistoryItem(WaveOperationType.PileBottom, App.PRTWaveParaMsg.Int32CurrentSelectWave, new PileBottom(nOriValue, oriPileToeType), pileBottom);
                }
                // The exponent start may not pass 4/5 of the head-to-bottom span: head 100 and
                // bottom 600 give 500, so a start of 520 becomes 500. When it is already within
                // that limit CalComprehensive runs instead.
                float bottomY = (float)(pileBottom.PileBottomCurIndex - _Int32FWavePremier) * 4 / 5 + _Int32FWavePremier;
                if (App.PRTWaveParaMsg.LCWaveMessage[INT32CurveIndex].m_ExponentialInitialPosition > bottomY)
                {
                    App.PRTWaveParaMsg.LCWaveMessage[INT32CurveIndex].m_ExponentialInitialPosition = (int)bottomY;
                    App.PRTWaveParaMsg.CProjectMessagePara.ExponentialInitialPosition = (int)bottomY;
                }
                else
                {
                    App.PRTWaveParaMsg.CalComprehensive();
                }
                mainWindow.myMainView.curveStaff.RefreshCurrentDisplayView();

            }
        }
        /// <summary>
        /// 当光标所在位置在波形区域双击的时候设置当前的缺陷位置
        /// </summary>
        public void DrawPileDefectInCursor()
        {
            Rect RectAxis = new Rect(_Int32LeftMargin, _Int32UpMargin, (int)_DactualWidth - 3 - _Int32RightMargin - _Int32LeftMargin, (int)_DactualHeight - 3 - _Int32UpMargin - _Int32BottomMargin);
            // Uses the last recorded mouse X, then checks the index lies between head and bottom
            // before opening the defect dialog in mode 2.
            int CurIndex = this.CalLocation();
            _CurIndex = CurIndex;
            _DefectPosition = CurIndex;
            MainWindow mainWindow = System.Windows.Application.Current.MainWindow as MainWindow;
            if (_CurIndex < _Int32FWavePremier)
            {
                if (mainWindow != null)
                {
                    MessageBox.Show(mainWindow, "缺陷必须在桩头之后", "警告", MessageBoxButton.OK, MessageBoxImage.Warning);
                    return;
                }
            }
            else if (_CurIndex > _Int32PileBottom)
            {
                if (mainWindow != null)
                {
                    MessageBox.Show(mainWindow, "缺陷必须在桩底之前", "警告", MessageBoxButton.OK, MessageBoxImage.Warning);
                    return;
                }
            }
            else
            {
                DefectDialog defectDialog = new DefectDialog(2);
                defectDialog.Owner = mainWindow;
                defectDialog.ShowDialog();
                if (!defectDialog.BIsCancel)
                {
                    DrawPileDefectInCursor(_CurIndex, defectDialog);
                }
            }
        }
        /// <summary>
        /// Applies the dialog result: with both a type and a severity chosen it appends a defect at
        /// _DefectPosition; if the dialog chose pile head instead, the head moves to iCurIndex.
        /// </summary>
        public void DrawPileDefectInCursor(int iCurIndex, DefectDialog defectDialog)
        {
            MainWindow mainWindow = System.Windows.Application.Current.MainWindow as MainWindow;
            if (defectDialog.IsPressDefectType && defectDialog.IsPressOrderSeverity)
            {
                int nOriValue = App.PRTWaveParaMsg.LSTDefectDefect[INT32CurveIndex].DefectNumber;
                // New defects go at the slot DefectNumber while it is below DefectMax; otherwise a
                // warning is shown and nothing is stored.
                if (nOriValue + 1 <= App.PRTWaveParaMsg.LSTDefectDefect[INT32CurveIndex].DefectMax)
                {
                    DefectDefine oriDefect = new DefectDefine();
                    DefectDefine curDefect = new DefectDefine();
                    // Snapshots before and after the append give the undo history both states.
                    oriDefect.SetValue(App.PRTWaveParaMsg.LSTDefectDefect[INT32CurveIndex]);
                    App.PRTWaveParaMsg.LSTDefectDefect[INT32CurveIndex].Int32DefectPoint[nOriValue] = _DefectPosition;
                    App.PRTWaveParaMsg.LSTDefectDefect[INT32CurveIndex].defectType[nOriValue] = defectDialog.EDefectType;
                    App.PRTWaveParaMsg.LSTDefectDefect[INT32CurveIndex].defectSeverity[nOriValue] = defectDialog.EDefectSeverity;
                    App.PRTWaveParaMsg.LSTDefectDefect[INT32CurveIndex].DefectNumber = nOriValue + 1;
                    curDefect.SetValue(App.PRTWaveParaMsg.LSTDefectDefect[INT32CurveIndex]);
                    mainWindow.SaveRedoHistoryItem(WaveOperationType.defect, App.PRTWaveParaMsg.Int32CurrentSelectWave, oriDefect, curDefect);
                }
                else
                {
                    MessageBox.Show(mainWindow, "缺陷最多为4个", "警告", MessageBoxButton.OKCancel, MessageBoxImage.Warning);
                }
                // Selection and pending-defect fields are cleared even when the list was full, so
                // the next drag starts fresh.
                App.PRTWaveParaMsg.UpdateCompleteState();
                _DefectStartPosition = -1;
                _DefectEndPosition = -1;
                _DefectPosition = -1;
                _IsDefectStatus = false;
                mainWindow.myMainView.curveStaff.RefreshCurrentDisplayView();
            }
            else if (defectDialog.IsPressPileHead)
            {
                DrawPileHeadInCursor(iCurIndex);
            }
        }
        /// <summary>
        /// 当旋转波形标志位启用后，双击指定区域
        /// </summary>
        public void DrawRotationLine()
        {
            // Only refreshes the view; DrawWave draws the rotation line from WaveRoaPosition.
            MainWindow mainWindow = System.Windows.Application.Current.MainWindow as MainWindow;
            mainWindow.myMainView.curveStaff.RefreshCurrentDisplayView();
        }

        /// <summary>
        /// Right click mirrors the left-click handling: it lowers the exponent, or opens the dialog
        /// in mode 1 to set the pile bottom at the clicked index.
        /// </summary>
        protected override void OnPreviewMouseRightButtonDown(System.Windows.Input.MouseButtonEventArgs e)
        {
            base.OnPreviewMouseRightButtonDown(e);


            Rect RectAxis = new Rect(_Int32LeftMargin, _Int32UpMargin, (int)_DactualWidth - 3 - _Int32RightMargin - _Int32LeftMargin, (int)_DactualHeight - 3 - _Int32UpMargin - _Int32BottomMargin);
            Point p = e.GetPosition(this);
            if (App.AppFile.IsOpen && App.PRTCurrentEWindowDefine == EWindowDefine.Main)//单波形的时候 处理指数点的线以及桩头桩尾
            {
                if (App.PRTFixArgs.BIsFixedTime)//只有定时采集的时候是处理
                {
                    Rect expIndex_plus = new Rect(0.75 * RectAxis.Width + RectAxis.X, RectAxis.Y + RectAxis.Height - 20, 60, 20);
                    Rect expIndex_plus5 = new Rect(0.875 * RectAxis.Width + RectAxis.X, RectAxis.Y + RectAxis.Height - 20, 40, 20);
                    if (expIndex_plus.Contains(p))
                    {
                        int m_ExponentialAmplification = App.PRTWaveParaMsg.LCWaveMessage[_Int32curveIndex].m_ExponentialAmplification;
                        // Right click on "Exp:" lowers the exponent by 1 but never below 1.
                        if (m_ExponentialAmplification > 1)
                        {
                            App.PRTWaveParaMsg.LCWaveMessage[_Int32curveIndex].m_ExponentialAmplification = m_ExponentialAmplification - 1;
                            App.PRTWaveParaMsg.CProjectMessagePara.ExponentialAmplification = m_ExponentialAmplification - 1;
                        }
                    }
                    else if (expIndex_plus5.Contains(p))
                    {
                        int m_ExponentialAmplification = App.PRTWaveParaMsg.LCWaveMessage[_Int32curveIndex].m_ExponentialAmplification;
                        // Right click on "+5" lowers by 5, clamped to 1: 12 becomes 7, and 4
                        // becomes 1.
                        if (m_ExponentialAmplification > 5)
                        {
                            App.PRTWaveParaMsg.LCWaveMessage[_Int32curveIndex].m_ExponentialAmplification = m_ExponentialAmplification - 5;
                            App.PRTWaveParaMsg.CProjectMessagePara.ExponentialAmplification = m_ExponentialAmplification - 5;
                        }
                        else
                        {
                            App.PRTWaveParaMsg.LCWaveMessage[_Int32curveIndex].m_ExponentialAmplification = 1;
                            App.PRTWaveParaMsg.CProjectMessagePara.ExponentialAmplification = 1;
                        }
                    }
                    else if (RectAxis.Contains(p))
                    {
                        _DFMouseMoveX = p.X;
                        int CurIndex = this.CalLocation();
                        _CurIndex = CurIndex;
                        _DefectPosition = CurIndex;
                        MainWindow mainWindow = System.Windows.Application.Current.MainWindow as MainWindow;
                        // The bottom is set only when the dialog is confirmed and its pile bottom
                        // choice was pressed, using the toe type picked in the dialog.
                        DefectDialog defectDialog = new DefectDialog(1);
                        defectDialog.Owner = mainWindow;
                        defectDialog.ShowDialog();
                        if (!defectDialog.BIsCancel)
                        {
                            if (defectDialog.IsPressPileBottom)
                            {
                                DrawPileBottomInCursor(new PileBottom(_CurIndex, defectDialog.EPileToeType));
                            }
                        }
                    }
                }
            }
        }

        #endregion
        #region <波形绘制模块>
        /// <summary>
        /// Shows the cached bitmap stretched over the element; before the first DrawWave nothing is
        /// drawn. Aliased edges keep the bitmap from being blurred.
        /// </summary>
        protected override void OnRender(System.Windows.Media.DrawingContext drawingContext)
        {
            base.OnRender(drawingContext);
            if (_waveBitmap != null)
            {
                SetValue(RenderOptions.EdgeModeProperty, EdgeMode.Aliased);
                drawingContext.DrawImage(_waveBitmap, new Rect(0, 0, _DactualWidth, _DactualHeight));
            }
        }
        /// <summary>
        /// 初始化方法
        /// </summary>
        /// <param name="e"></param>
        protected override void OnInitialized(EventArgs e)
        {
            base.OnInitialized(e);
        }
        /// <summary>
        /// 光标移动程序
        /// </summary>
        /// <param name="iCursorPoint">流动步长</param>
        public void MovingCursor(int iCursorPoint)
        {
            // Moves the cursor line by a pixel step, keeping it inside the plot, and recomputes
            // readouts.
            Rect RectAxis = new Rect(_Int32LeftMargin, _Int32UpMargin, (int)_DactualWidth - 3 - _Int32RightMargin - _Int32LeftMargin, (int)_DactualHeight - 3 - _Int32UpMargin - _Int32BottomMargin);
            // With no recorded mouse position, movement starts from the pile head.
            if (_DFMouseMoveX <= 0)
            {
                _DFMouseMoveX = GetXByCurIndex(Int32FWavePremier) + RectAxis.X;
            }
            // At the edges the step is reduced to the distance actually moved: 5 pixels right of
            // the left edge, a step of −10 becomes −5 and X lands on the edge. The system cursor
            // below then moves by the same reduced step.
            if (_DFMouseMoveX + iCursorPoint < RectAxis.X)  //光标超过左边界
            {
                iCursorPoint = (int)(RectAxis.X - _DFMouseMoveX);
                _DFMouseMoveX = RectAxis.X;
            }
            else if (_DFMouseMoveX + iCursorPoint > RectAxis.X + RectAxis.Width)
            {
                iCursorPoint = (int)(RectAxis.X + RectAxis.Width - _DFMouseMoveX);
                _DFMouseMoveX = RectAxis.X + RectAxis.Width;
            }
            else
            {
                _DFMouseMoveX += iCursorPoint;
            }
            int CurIndex = this.CalLocation();    // 计算出当前流标的位置
            _CurIndex = CurIndex;
            // Moves the system cursor with the line only while the mouse is over the plot, so the
            // next mouse move reports the same position.
            if (this.isMouseInScope == true)
            {
                //移动鼠标光标使鼠标一起移动
                POINT point = new POINT(0, 0);
                GetCursorPos(out point);
                PRTCurve.SetCursorPos(point.X + iCursorPoint, point.Y);
            }
            IsReDraw = true;
        }
        /// <summary>
        /// 对界面进行刷新
        /// </summary>
        private void RefreshStaff()
        {
            // The flag is cleared first so changes made while this runs can queue a new refresh.
            // Data are loaded before the cached size is updated; the size is then read by
            // DrawWave.
            this._bsampleStatusDirty = false;//数据已提取不是最新的了
            SetValue();
            this._DactualHeight = this.ActualHeight;
            this._DactualWidth = this.ActualWidth;
            App.PRTWaveParaMsg.GetFAxisMax();
            DrawWave();  // 绘制图形
            // DrawWave replaced the bitmap; this makes WPF call OnRender again to show it.
            this.InvalidateVisual();
            // Resetting to false lets the next request to true raise a property change.
            IsReDraw = false;
        }
        /// <summary>
        /// 清空上次绘图的数据 ,准备新一轮的绘图
        /// </summary>
        private void ClearValue()
        {
            // Drops the old data so a curve whose index is outside the channel range draws empty
            // instead of keeping stale samples.
            this.FAYData = null;
            _FmaxY = 20.0f;
        }
        private void SetValue()
        {
            // Pulls all per-curve settings and data for _Int32curveIndex from App.PRTWaveParaMsg.
            ClearValue();//清空上次绘图的数据
                         // 从堆栈空间获取所需的Flg
            _EfillMode = App.PRTWaveParaMsg.EFillMode; // MODE属性
            // The zoom list is trusted only with exactly 16 entries; otherwise level 4 (factor
            // 1.0) is used.
            if (App.PRTWaveParaMsg.ZoomRateList.Count == 16)
            {
                _Int32ZoonRate = App.PRTWaveParaMsg.ZoomRateList[_Int32curveIndex];
            }
            else
            {
                _Int32ZoonRate = 4;
            }
            // Levels 1 to 7 map to fixed factors from 0.2 to 3.0; level 8 uses the system setting
            // in percent, e.g. 250 gives 2.5. Any other level leaves the previous factor in place.
            switch (_Int32ZoonRate)
            {
                case 1:
                    _FZoonRate = 0.2f;
                    break;
                case 2:
                    _FZoonRate = 0.5f;
                    break;
                case 3:
                    _FZoonRate = 0.7f;
                    break;
                case 4:
                    _FZoonRate = 1.0f;
                    break;
                case 5:
                    _FZoonRate = 1.5f;
                    break;
                case 6:
                    _FZoonRate = 2.0f;
                    break;
                case 7:
                    _FZoonRate = 3.0f;
                    break;
                case 8:
                    _FZoonRate = (float)(App.PRTSystemSetData.Int32WaveZoomCof) / 100;
                    break;
            }
            _Int32SampleNumber = App.PRTWaveParaMsg.WaveDataNumber;// int Int32SampleNumber 采样个数
            INT32WaveNumber = App.PRTWaveParaMsg.WaveChnNumber; // int iFensansCount
            INT32WaveAllNumber = App.PRTWaveParaMsg.WaveAllCHnNumber;
            _FSampleInterval = App.PRTWaveParaMsg.CProjectMessagePara.FSampleInterval; // 间隔时间
            _eLookMode = App.PRTWaveParaMsg.ELookMode;
            // Index 0 is valid alongside 1 to WaveChnNumber, so the bound is inclusive.
            if (this.INT32WaveNumber > 0 && _Int32curveIndex <= INT32WaveNumber)
            {
                this.FAYData = App.PRTWaveParaMsg.LFPRTDrawData[_Int32curveIndex]; // 波形数据
                // Needs FAYData already set, because it picks the Y unit from this curve's peak.
                this.ComputeSpeed();
                _Int32FWavePremier = App.PRTWaveParaMsg.LInt32PileHead[_Int32curveIndex];
                _Int32PileBottom = App.PRTWaveParaMsg.LInt32PileBottom[_Int32curveIndex];
                _mInt32Integral = App.PRTWaveParaMsg.LInt32IntegralIndex[_Int32curveIndex];
                _int32DisplayPointCount = App.PRTWaveParaMsg.DisplayPointCountList[_Int32curveIndex];
                m_I32DefaultWaveSpeed = App.PRTWaveParaMsg.CProjectMessagePara.I32WaveSpeed;
                m_FPresetLength = App.PRTWaveParaMsg.CProjectMessagePara.FMeasureLength;
                m_isSurePileLength = App.PRTWaveParaMsg.BIsSurePileLength;
            }
            // The exponent is read only when LCWaveMessage has an entry for this curve; otherwise
            // the last value stays.
            if (App.PRTWaveParaMsg.LCWaveMessage.Count > _Int32curveIndex)
            {
                _Int32Exponent = App.PRTWaveParaMsg.LCWaveMessage[_Int32curveIndex].m_ExponentialAmplification;
            }
            // Recomputes readouts for the current mouse X so they match the newly loaded data.
            CalLocation();
        }
        /// <summary>
        /// 计算一个PIXEL所对应的数据（Y,X）
        /// 作用：精度换显示，节约资源
        /// </summary>
        private void CalculateRadio(Rectangle RectAxis)
        {
            // 计算出Y轴点位与实际值的关系
            if (this.CheckParaOK())
            {
                // Peak magnitude scaled into the display unit, so with cm the peak is 100 times
                // the stored value.
                _FmaxY = myAlgorithm.GetAbsMaxValue(FAYData, _Int32SampleNumber) * this.m_UnitMulriple;
                // A float.MaxValue result is treated as no amplitude.
                if (_FmaxY == float.MaxValue)
                {
                    _FmaxY = 0;
                }
                // With a fixed axis all curves share FAxisMax: a larger peak raises the shared
                // value, and a smaller one is drawn against it.
                if (App.PRTWaveParaMsg.IsAxisFixed)
                {
                    if (_FmaxY >= App.PRTWaveParaMsg.FAxisMax)
                    {
                        App.PRTWaveParaMsg.FAxisMax = _FmaxY;
                    }
                    else
                    {
                        _FmaxY = App.PRTWaveParaMsg.FAxisMax;
                    }
                }
            }
            else
            {
                // Invalid data fall into the no-amplitude branch below.
                _FmaxY = 0.000000001f;
            }
            // Copied before rounding so the readout views get the measured peak.
            _FmaxYPrecise = _FmaxY;
            // No amplitude: fall back to 20 for the labels and set the Y scale to 0 so DrawWave
            // draws no curve.
            if (_FmaxY <= 0.000000001)
            {
                _FmaxY = 20.0f;
                _FmaxYPrecise = 20.0f;
                _LFpixelRadioY = 0;
            }
            else
            {
                //处理数据 只保留两位有效数字
                if (_FmaxY > 10)
                {
                    _FmaxY = GetBef(_FmaxY, 2);
                }
                else
                {
                    _FmaxY = GetBef(_FmaxY, 1);
                }
                // Half the plot height maps to _FmaxY at zoom 1. The centre shift keeps zero on
                // the middle line when zoomed.
                _LFpixelRadioY = (double)RectAxis.Height / (double)_FmaxY / 2.0 * _FZoonRate;
                // CenterShift
                _FDHeight = RectAxis.Height / 2 - (RectAxis.Height / 2) * _FZoonRate;

            }
            //计算YX的比例
            // 一个PIXEL对应着道长度的多少倍
            if (_Int32SampleNumber != 0 && _FSampleInterval > 0.000000001)
            {
                // Total span in the unit of the sample interval; without valid values 40 is used.
                _FmaxX = _Int32SampleNumber * _FSampleInterval;  // 采样间隔微秒
            }
            else
            {
                _FmaxX = 40.0f;
            }
            // The point counts come from GetPointCount; the ratio also divides the X span below.
            m_fExtensionRatio = (float)(App.PRTWaveParaMsg.GetPointCount(0) / App.PRTWaveParaMsg.GetPointCount(_int32DisplayPointCount));//防止data已经被压缩
            _FmaxX = _FmaxX / m_fExtensionRatio;
            if (_Int32SampleNumber != 0)
            {
                // Example: width 700, ratio 1 and 1024 samples give about 0.68 pixels per sample,
                // so GetCurIndex truncates.
                _LFpixelRadioX = RectAxis.Width * 1.0 * m_fExtensionRatio / _Int32SampleNumber;
            }
            else
            {
                _LFpixelRadioX = 1;
            }
            // In time mode the unit and divisor are chosen here as well as in DrawCoordinateAxis.
            if (_eLookMode == LookMode.Time)
                ComputeUnit();
        }
        /// <summary>
        /// Rounds f to digit significant figures and, if that lands below f, steps upward by
        /// multiples of the rounding error and rounds again until the value is not below f. For
        /// 12.3 and 2 digits: 12 is too low with error 0.3, so 12 + 0.6 = 12.6 rounds to 13.
        /// </summary>
        public float GetBef(float f, int digit)
        {
            float bef = ReturnBef(f, digit);
            float distance = f - bef;
            if (distance != 0)
            {
                int i = 1;
                while (bef < f)
                {
                    i++;
                    bef = ReturnBef(bef + distance * i, digit);
                }
            }
            return bef;
        }
        /// <summary>
        /// Rounds through the "G" format string and parses it back with the current culture on both
        /// sides.
        /// </summary>
        public float ReturnBef(float bef, int digit)
        {
            return Convert.ToSingle(bef.ToString(string.Format("G{0}", digit)));
        }
        /// <summary>
        /// 计算出那行Y轴标识的字体大小
        /// </summary>
        private void CalculateFontSize(System.Drawing.Graphics backBufferGraphics, Rectangle RectAxis)
        {
            // Finds one font size for all five Y labels by measuring each in its box and keeping
            // the smallest fit, starting from 8.
            m_fontSize = 8;
            float fmaxY = 0;
            int tempIndex = 4;
            // Rectangle is a struct, so replacing the height changes only this local copy, not the
            // plot.
            if (_dDisplayFontLength > 0)
            {
                RectAxis.Height = (int)(_dDisplayFontLength - 3 - _Int32UpMargin - _Int32BottomMargin);
            }
            float fLength = (RectAxis.Height - this._Int32AxisArowLength) / tempIndex;
            // The fixed-axis override also changes _FmaxY, which DrawCoordinateAxis then reads.
            if (App.PRTWaveParaMsg.IsAxisFixed && _FmaxY < App.PRTWaveParaMsg.FAxisMax)
            {
                _FmaxY = App.PRTWaveParaMsg.FAxisMax;
            }

            // Labels are +top, +half, 0, −half and −top, where top = _FmaxY ÷ zoom, e.g. 0.4 at
            // zoom 2 gives 0.20, 0.10, 0, −0.10, −0.20.
            float startvalue = (this._FmaxY) / _FZoonRate;
            string floatFormat = string.Empty;
            for (int index = 0; index <= tempIndex; index++)
            {
                // Smaller values get more decimals (F3 below 0.02, F4 below 0.002) and values
                // above 1000 get one; DrawCoordinateAxis uses the same rules, so measured and
                // drawn text agree.
                floatFormat = "F2";
                if (Math.Abs(startvalue) < 0.02)
                {
                    floatFormat = "F3";
                }
                if (Math.Abs(startvalue) < 0.002)
                {
                    floatFormat = "F4";
                }
                if (Math.Abs(startvalue) > 1000)
                {
                    floatFormat = "F1";
                }
                // A zero or negative top value skips every label, and the size stays 8.
                if (startvalue <= 0.000000001)
                    continue;
                string text = startvalue.ToString(floatFormat);
                fmaxY = startvalue;
                float _dWidthOrHeight = 20.0f;
                // Label boxes are 81 pixels wide and 20 high, or a quarter of the plot height on
                // plots under 80 pixels.
                if (RectAxis.Height < 80) _dWidthOrHeight = RectAxis.Height / 4;
                System.Drawing.RectangleF RectFString = new System.Drawing.RectangleF(RectAxis.X - this._Int32AxisScaleLength - 81, fLength * index + RectAxis.Y + this._Int32AxisArowLength - _dWidthOrHeight / 4, 81, _dWidthOrHeight);
                switch (index)
                {
                    case 0:
                        fmaxY = startvalue / 1f;
                        text = fmaxY.ToString(floatFormat);
                        break;
                    case 1:
                        fmaxY = startvalue * (float)1 / (float)2;
                        text = fmaxY.ToString(floatFormat);
                        break;
                    case 2:
                        fmaxY = 0.0f;
                        text = fmaxY.ToString();
                        break;
                    case 3:
                        fmaxY = startvalue / -2f;
                        text = fmaxY.ToString(floatFormat);
                        break;
                    case 4:
                        fmaxY = startvalue / -1f;
                        text = fmaxY.ToString(floatFormat);
                        break;
                }
                string tempStr = string.Empty;
                // The measured text has a leading "+" on the top three labels (so "+0" in the
                // middle), one character more than the drawn labels.
                if (index >= 0 && index <= 2)
                {
                    tempStr = "+" + text;
                }
                else
                {
                    tempStr = text;
                }
                //字体大小
                float fontSize = ShareElement.GetSuitableFontSize(backBufferGraphics, "微软雅黑", tempStr, new Rectangle((int)RectFString.X, (int)RectFString.Y, (int)RectFString.Width, (int)RectFString.Height), 12f, 1f);
                // The smallest size over all labels wins, so every label fits at the shared size.
                if (m_fontSize > fontSize)
                    m_fontSize = fontSize;
            }
        }
        /// <summary>
        /// 参数检测 是否满足绘图需求
        /// </summary>
        /// <returns></returns>
        private bool CheckParaOK()
        {
            // Drawing and readouts need data, at least one sample and a positive interval.
            if (FAYData == null || _Int32SampleNumber < 1 ||
                _FSampleInterval < 0.00000001f)
            {
                return false;
            }
            return true;
        }

        public bool DrawExportBitmap(ref WriteableBitmap _ExportBitmap, PRTModel model, int Int32LeftMargin = 20)
        {
            return false;
        }
        /// <summary>
        /// 绘制图形facr
        /// </summary>
        private void DrawWave()
        {
            // Plots under 2 pixels high or 4 wide are not drawn and the old bitmap stays.
            if ((int)(_DactualHeight - 1) < 1 || (int)(_DactualWidth - 1) < 3) return;
            _waveBitmap = null;
            // A new bitmap per draw, sized to the cached actual size; OnRender draws whatever this
            // holds.
            _waveBitmap = DrawImageTool.CreateWriteableBitmap((int)_DactualWidth, (int)_DactualHeight, 96, 96);
            if (_waveBitmap == null)
                return;
            int width = (int)_DactualWidth;
            int height = (int)_DactualHeight;
            // The GDI+ Bitmap is given the WriteableBitmap's stride and back buffer, so GDI+
            // drawing lands directly in the displayed pixels. The 24bpp format here has to match
            // the pixel format CreateWriteableBitmap produces, and the buffer stays locked until
            // Unlock below.
            _waveBitmap.Lock();
            using (Bitmap bitmap = new Bitmap(width, height, _waveBitmap.BackBufferStride, System.Drawing.Imaging.PixelFormat.Format24bppRgb, _waveBitmap.BackBuffer))
            {
                using (System.Drawing.Graphics backBufferGraphics = System.Drawing.Graphics.FromImage(bitmap))
                {
                    // 初始化新的backGraphics
                    backBufferGraphics.SmoothingMode = App.MSMOOTHINGMODE;
                    backBufferGraphics.CompositingQuality = App.MCOMPOSITINGQUALITY;
                    backBufferGraphics.InterpolationMode = App.MINTERPOLATIONMODE;
                    backBufferGraphics.PixelOffsetMode = System.Drawing.Drawing2D.PixelOffsetMode.HighQuality;
                    System.Drawing.Pen pen = new System.Drawing.Pen(System.Drawing.Color.FromArgb(210, 210, 210));
                    pen.Width = 0.5f;
                    System.Drawing.Rectangle RectBackGound = new System.Drawing.Rectangle(0, 0, width, height + 1); //背景区域Y轴方向加１个像素
                    System.Drawing.Rectangle RectAxis = new System.Drawing.Rectangle(_Int32LeftMargin, _Int32UpMargin, width - 3 - _Int32RightMargin - _Int32LeftMargin, height - 3 - _Int32UpMargin - _Int32BottomMargin);//坐标区域
                    MainWindow mainWindow = System.Windows.Application.Current.MainWindow as MainWindow;
                    //绘制背景
                    if (mainWindow.myMainView.curveStaff.EDisplayView == DisplayView.Main)
                    {
                        // In the main view curve 0 gets a grey fill and other even-numbered curves
                        // a light blue one, so neighbouring rows alternate; odd curves get no fill
                        // here.
                        if (this.INT32CurveIndex == 0 && mainWindow.myMainView.curveStaff.EDisplayView == DisplayView.Main)
                        {
                            SolidBrush softbrush = new SolidBrush(System.Drawing.Color.FromArgb(245, 245, 249));
                            backBufferGraphics.FillRectangle(softbrush, RectBackGound);
                            softbrush.Dispose();
                        }
                        else if (_Int32curveIndex % 2 == 0 && this.INT32CurveIndex != 0 && mainWindow.myMainView.curveStaff.EDisplayView == DisplayView.Main)
                        {
                            SolidBrush softbrush = new SolidBrush(System.Drawing.Color.FromArgb(220, 238, 255));
                            backBufferGraphics.FillRectangle(softbrush, RectBackGound);
                            softbrush.Dispose();
                        }
                    }
                    else
                    {
                        // In other views only the area right of the left margin and above the X
                        // labels is tinted.
                        System.Drawing.Rectangle RectWaterMark = new System.Drawing.Rectangle(_Int32LeftMargin, 0, width - _Int32LeftMargin, height - 3 - _Int32BottomMargin);
                        SolidBrush softbrush = new SolidBrush(System.Drawing.Color.FromArgb(220, 238, 255));
                        backBufferGraphics.FillRectangle(softbrush, RectWaterMark);
                        softbrush.Dispose();
                    }
                    // The order matters: CalculateRadio sets the scales and _FmaxY that the font
                    // fitting, axis, wave and marker drawing read, and the curve is drawn before
                    // the markers so they stay visible on top.
                    DrawBiaoShi(backBufferGraphics, pen);
                    CalculateRadio(RectAxis);
                    CalculateFontSize(backBufferGraphics, RectAxis);
                    DrawCoordinateAxis(backBufferGraphics, pen, RectAxis);
                    DrawWave(backBufferGraphics, pen, RectAxis); //绘制波形
                    DrawDefectDefine(backBufferGraphics, pen, RectAxis);  //缺陷
                    // Readouts computed by CalLocation in SetValue go to whichever view is
                    // showing, together with the unrounded peak and the fitted font size.
                    if (mainWindow.myMainView.curveStaff.EDisplayView == DisplayView.Main)
                    {
                        mainWindow.myMainView.curveStaff.mainDisplayView.UpdateWaveMsg(_Int32curveIndex, _mInt32Integral, this._FA, this._FV, this._FD, this._FT, this._FDL, this._FL, this._PT, this._WS, this._MS, this._FmaxYPrecise, m_fontSize);
                        if (App.AppFile.IsOpen && _Int32curveIndex <= App.PRTWaveParaMsg.WaveChnNumber)
                        {
                            mainWindow.myMainView.curveStaff.mainDisplayView.UpdateModel(_Int32curveIndex, App.PRTWaveParaMsg, m_fontSize);
                        }
                    }
                    if (mainWindow.myMainView.curveStaff.EDisplayView == DisplayView.SingleWave)
                    {
                        mainWindow.myMainView.curveStaff.singleWaveDisplayView.UpdateSingleWaveMsg(_mInt32Integral, this._FA, this._FV, this._FD, this._FT, this._FDL, this._FL, this._PT, this._WS, this._MS, this._FmaxYPrecise);
                    }
                    if (mainWindow.myMainView.curveStaff.EDisplayView == DisplayView.Analyse)
                    {
                        mainWindow.myMainView.curveStaff.AnalyseDisplayView.UpdateAnalyseWaveMsg(_mInt32Integral, this._FA, this._FV, this._FD, this._FT, this._FDL, this._FL, this._PT, this._WS, this._MS, this._FmaxYPrecise);
                    }
                    // Head and bottom lines come after the readouts and before the cursor line, so
                    // the cursor stays on top.
                    DrawFirstwExpoGAnBPositon(backBufferGraphics, pen, RectAxis);  //绘制桩头桩尾

                    System.Drawing.Pen cursorPen = new System.Drawing.Pen(App.PRTSystemSetData.CursorLineColor);
                    if (App.PRTSystemSetData.CursorLineType == 0)
                    {
                        cursorPen.DashStyle = System.Drawing.Drawing2D.DashStyle.Solid;
                    }
                    else
                    {
                        cursorPen.DashStyle = System.Drawing.Drawing2D.DashStyle.Dash;
                        cursorPen.DashOffset = 8;
                    }
                    // The cursor line is drawn only when its X lies within the plot's horizontal
                    // range.
                    if (this.CheckParaOK())
                    {
                        if (RectAxis.Contains((int)_DFMouseMoveX, RectAxis.Y + 1))
                        {
                            backBufferGraphics.DrawLine(cursorPen, new System.Drawing.PointF((float)_DFMouseMoveX, RectAxis.Y), new System.Drawing.PointF((float)_DFMouseMoveX, (RectAxis.Y + RectAxis.Height)));
                        }
                    }
                    //拟绘制波形线条
                    _RotationPosition = App.PRTWaveParaMsg.WaveRoaPosition[_Int32curveIndex];
                    // The rotation line shows only while rotation mode is on, even if a position
                    // is stored.
                    if (_RotationPosition != -1 && App.PRTWaveParaMsg.BIsWaveRotation == true)
                    {
                        int iX = RectAxis.X + GetXByCurIndex(_RotationPosition);
                        if (RectAxis.Contains(iX, RectAxis.Y + 1))
                        {
                            backBufferGraphics.DrawLine(pen, new System.Drawing.Point(iX, RectAxis.Y), new System.Drawing.Point(iX, RectAxis.Y + RectAxis.Height));
                        }
                    }
                    cursorPen.Dispose();
                    pen.Dispose();
                    backBufferGraphics.Flush();
                    backBufferGraphics.Dispose();
                }
            }


            // Marks the whole bitmap changed before unlocking so WPF picks up every pixel GDI+
            // wrote.
            _waveBitmap.AddDirtyRect(new System.Windows.Int32Rect(
                0, 0, width, height));
            _waveBitmap.Unlock();
        }

        /// <summary>
        /// 绘制坐标轴方法
        /// </summary>
        /// <param name="backBufferGraphics">绘图所用的语法</param>
        /// <param name="pen">绘图所用的笔尖大小、颜色</param>
        /// <param name="RectAxis">坐标区域</param>
        private void DrawCoordinateAxis(System.Drawing.Graphics backBufferGraphics, System.Drawing.Pen pen, Rectangle RectAxis)
        {
            // Draws axes, the middle line, Y labels, the rotated Y unit, the X scale in metres or
            // time, and the exponent labels.
            int tempInt = 0;

            // Left and bottom edges of the plot are the Y and X axes.
            backBufferGraphics.DrawLine(pen, new PointF(RectAxis.X, RectAxis.Y), new PointF(RectAxis.X, RectAxis.Y + RectAxis.Height));
            backBufferGraphics.DrawLine(pen, new PointF(RectAxis.X, RectAxis.Y + RectAxis.Height), new PointF(RectAxis.X + RectAxis.Width, RectAxis.Y + RectAxis.Height));

            //绘制Y轴中线
            System.Drawing.Pen centralpen = new System.Drawing.Pen(App.PRTSystemSetData.MidLineColor);
            // Middle line style and colour come from system settings; it marks the zero of the
            // signal.
            if (App.PRTSystemSetData.MidLineType == 0)
            {
                centralpen.DashStyle = System.Drawing.Drawing2D.DashStyle.Solid;
            }
            else
            {
                centralpen.DashStyle = System.Drawing.Drawing2D.DashStyle.Dash;
                centralpen.DashOffset = 8;
            }
            backBufferGraphics.DrawLine(centralpen, new PointF(RectAxis.X, RectAxis.Y + RectAxis.Height / 2), new PointF(RectAxis.X + RectAxis.Width, RectAxis.Y + RectAxis.Height / 2));
            centralpen.Dispose();


            //绘制Y轴箭头
            backBufferGraphics.DrawLine(pen, new PointF(RectAxis.X, RectAxis.Y), new PointF(RectAxis.X - 2, RectAxis.Y + 3));
            backBufferGraphics.DrawLine(pen, new PointF(RectAxis.X, RectAxis.Y), new PointF(RectAxis.X + 2, RectAxis.Y + 3));
            backBufferGraphics.DrawLine(pen, new PointF(RectAxis.X + RectAxis.Width, RectAxis.Y + RectAxis.Height), new PointF(RectAxis.X + RectAxis.Width - 3, RectAxis.Y + RectAxis.Height - 2));
            backBufferGraphics.DrawLine(pen, new PointF(RectAxis.X + RectAxis.Width, RectAxis.Y + RectAxis.Height), new PointF(RectAxis.X + RectAxis.Width - 3, RectAxis.Y + RectAxis.Height + 2));

            //文字绘制方法
            System.Drawing.StringFormat sf = new System.Drawing.StringFormat(System.Drawing.StringFormatFlags.NoWrap);
            sf.LineAlignment = System.Drawing.StringAlignment.Center;
            sf.Alignment = System.Drawing.StringAlignment.Far;

            // Uses the size found by CalculateFontSize, so this must run after it.
            System.Drawing.Font font = new Font("微软雅黑", m_fontSize);
            System.Drawing.SolidBrush brush = new System.Drawing.SolidBrush(System.Drawing.Color.Black);
            System.Drawing.StringFormat sfAY = new System.Drawing.StringFormat(System.Drawing.StringFormatFlags.NoWrap);
            sfAY.LineAlignment = System.Drawing.StringAlignment.Center;
            sfAY.Alignment = System.Drawing.StringAlignment.Near;
            //绘制Y轴 
            //  近区:0-3 中区:4-6 中下区:7-8 远区：9-10
            tempInt = 4;//刻度个数;

            // Four equal intervals give five label rows from top to bottom; _Int32AxisArowLength
            // is 0, so the first row is the top edge.
            float fLength = (RectAxis.Height - this._Int32AxisArowLength) / tempInt;
            //Y轴大小是否定死
            if (App.PRTWaveParaMsg.IsAxisFixed && _FmaxY < App.PRTWaveParaMsg.FAxisMax)
            {
                _FmaxY = App.PRTWaveParaMsg.FAxisMax;
            }
            float startvalue = (this._FmaxY) / _FZoonRate;
            string floatFormat = string.Empty;
            for (int index = 0; index <= tempInt; index++)
            {
                // Tick marks only at the three inner rows; the axis ends already show the outer
                // ones.
                if (index != 0 && index != tempInt)  //绘制Y轴刻度线
                {
                    backBufferGraphics.DrawLine(pen, new PointF(RectAxis.X, fLength * index + RectAxis.Y + this._Int32AxisArowLength), new PointF(RectAxis.X - this._Int32AxisScaleLength, fLength * index + RectAxis.Y + this._Int32AxisArowLength));
                }

                floatFormat = "F2";
                if (Math.Abs(startvalue) < 0.02)
                {
                    floatFormat = "F3";
                }
                if (Math.Abs(startvalue) < 0.002)
                {
                    floatFormat = "F4";
                }
                if (Math.Abs(startvalue) > 1000)
                {
                    floatFormat = "F1";
                }
                if (startvalue <= 0.000000001)
                    continue;
                string text = startvalue.ToString(floatFormat);
                float fmaxY = startvalue;
                float _dWidthOrHeight = 20.0f;
                if (RectAxis.Height < 80) _dWidthOrHeight = RectAxis.Height / 4;
                // Right-aligned label box ending at the tick: X = plot X − 4 − 81, i.e. 10 with
                // the 95-pixel margin.
                System.Drawing.RectangleF RectFString = new System.Drawing.RectangleF(RectAxis.X - this._Int32AxisScaleLength - 81, fLength * index + RectAxis.Y + this._Int32AxisArowLength - _dWidthOrHeight / 4, 81, _dWidthOrHeight);
                switch (index)
                {
                    case 0:
                        fmaxY = startvalue / 1.0f;
                        text = fmaxY.ToString(floatFormat);
                        break;
                    case 1:
                        fmaxY = startvalue * 1 / 2;
                        text = fmaxY.ToString(floatFormat);
                        break;
                    case 2:
                        fmaxY = 0.0f;
                        text = fmaxY.ToString();
                        break;
                    case 3:
                        fmaxY = startvalue / -2;
                        text = fmaxY.ToString(floatFormat);
                        break;
                    case 4:
                        fmaxY = startvalue / -1;
                        text = fmaxY.ToString(floatFormat);
                        break;

                }
                System.Drawing.Font fontAY = new Font("微软雅黑", m_fontSize);
                System.Drawing.SolidBrush brushAY = new System.Drawing.SolidBrush(System.Drawing.Color.Black);
                backBufferGraphics.DrawString(text, fontAY, brushAY, RectFString, sf);
                fontAY.Dispose();
                brushAY.Dispose();
            }

            //绘制X轴 
            string _m_strUnitY = "m";
            // Unit suffix follows the integral mode; the base unit is m or cm from ComputeSpeed.
            if (_mInt32Integral == 0)
            {
                _m_strUnitY = m_StrUnitY;
            }
            else if (_mInt32Integral == 1)
            {
                _m_strUnitY = m_StrUnitY + "/s";
            }
            else if (_mInt32Integral == 2)
            {
                _m_strUnitY = m_StrUnitY + "/s²";
            }

            System.Drawing.RectangleF RectFStringUnitY = new System.Drawing.RectangleF(5, 5, 44, 25);  //输出Y轴单位
            // Moves the origin down to half the height plus half the 44-pixel box and turns it by
            // 270 degrees, so the unit reads bottom to top near the vertical middle of the left
            // edge.
            backBufferGraphics.TranslateTransform(0.0f, (float)_DactualHeight / 2.0f + ((float)RectFStringUnitY.Width / 2.0f));//将坐标原点移动到(坐标原点+矩形的width/2)
            backBufferGraphics.RotateTransform(270.0f);
            backBufferGraphics.TranslateTransform(0.0f, 0.0f);
            backBufferGraphics.DrawString(_m_strUnitY, font, brush, RectFStringUnitY, sfAY);
            //复原
            backBufferGraphics.ResetTransform();

            //X轴
            System.Drawing.StringFormat sf1 = new System.Drawing.StringFormat(System.Drawing.StringFormatFlags.NoWrap);
            sf1.LineAlignment = System.Drawing.StringAlignment.Center;
            sf1.Alignment = System.Drawing.StringAlignment.Center;
            System.Drawing.StringFormat sfAX = new System.Drawing.StringFormat(System.Drawing.StringFormatFlags.NoWrap);
            sfAX.LineAlignment = System.Drawing.StringAlignment.Center;
            sfAX.Alignment = System.Drawing.StringAlignment.Far;
            // In length mode X labels are distances from the pile head in metres, negative to the
            // left of it.
            if (_eLookMode == LookMode.Length)
            {
                string AX = "m";
                System.Drawing.RectangleF RectFStringAX = new System.Drawing.RectangleF(RectAxis.X + RectAxis.Width - 20, RectAxis.Y + RectAxis.Height + this._Int32AxisScaleLength - 2, 30, 18);
                backBufferGraphics.DrawString(AX, font, brush, RectFStringAX, sf1);
                float preFixLenth1 = 0.0f;
                float preFixLenth2 = 0;
                // With a preset length each sample is preset ÷ (bottom − head) metres; otherwise
                // interval × speed ÷ 2 ÷ 1e6, e.g. 10 µs at 4000 m/s gives 0.02 m per sample. The
                // two values are the spans before and after the head.
                if (m_isSurePileLength)
                {
                    preFixLenth1 = (float)_Int32FWavePremier * m_FPresetLength / (_Int32PileBottom - _Int32FWavePremier);
                    preFixLenth2 = (float)(_Int32SampleNumber - _Int32FWavePremier) * m_FPresetLength / (_Int32PileBottom - _Int32FWavePremier);
                }
                else
                {
                    preFixLenth1 = (float)_Int32FWavePremier * this._FSampleInterval * m_I32DefaultWaveSpeed / 2000000;//m
                    preFixLenth2 = (float)(_Int32SampleNumber - _Int32FWavePremier) * this._FSampleInterval * m_I32DefaultWaveSpeed / 2000000;//m

                }
                // Replaces the span from CalculateRadio with the total length in metres, scaled by
                // the extension ratio.
                _FmaxX = preFixLenth1 + preFixLenth2;
                _FmaxX = _FmaxX / m_fExtensionRatio;
                float maxLenth = preFixLenth1 > preFixLenth2 ? preFixLenth1 : preFixLenth2;
                float DistancePrecision = 5;//unit是ｍ
                int loopCount = 1;
                float distancePix = DistancePrecision / _FmaxX * RectAxis.Width;//距离对应的像素值
                // From 1 m, the step doubles or halves until the longer side holds 5 to 10 steps:
                // 23 m gives 23 → step 2 (11) → step 4 (5). It then moves by whole metres, or
                // halves below 1 m, until one step is 100 to 200 pixels: 4 m on a 30 m span 700
                // pixels wide is 93 pixels, so 5 m (117 pixels) is used.
                if (!double.IsNaN(maxLenth) && maxLenth != 0 && !float.IsInfinity(maxLenth) && maxLenth > 0)
                {
                    DistancePrecision = 1;
                    loopCount = (int)(maxLenth / DistancePrecision);
                    while (loopCount > 10 || loopCount < 5)
                    {
                        if (loopCount <= 0)
                        {
                            break;
                        }
                        if (loopCount > 10)
                        {
                            DistancePrecision = DistancePrecision * 2;
                            loopCount = (int)(maxLenth / DistancePrecision);
                        }
                        if (loopCount < 5)
                        {
                            DistancePrecision = DistancePrecision / 2;
                            loopCount = (int)(maxLenth / DistancePrecision);
                        }
                    }
                    distancePix = DistancePrecision / _FmaxX * RectAxis.Width;
                    /*循环计算刻度间距控制在100～200像素范围内*/
                    while (distancePix > 200 || distancePix < 100)
                    {
                        if (distancePix <= 0)
                        {
                            break;
                        }
                        if (distancePix < 100)
                        {
                            if (DistancePrecision < 1)
                            {
                                DistancePrecision = 1;
                            }
                            else
                            {
                                DistancePrecision++;
                            }
                            loopCount = (int)(maxLenth / DistancePrecision);
                            distancePix = DistancePrecision / _FmaxX * RectAxis.Width;
                        }
                        if (distancePix > 200)
                        {
                            if (DistancePrecision <= 1)
                            {
                                DistancePrecision = DistancePrecision / 2f;
                            }
                            else
                            {
                                DistancePrecision--;
                            }
                            loopCount = (int)(maxLenth / DistancePrecision);
                            distancePix = DistancePrecision / _FmaxX * RectAxis.Width;
                        }
                    }
                }

                //起始刻度在桩头位置
                float fix1p = GetXByCurIndex(_Int32FWavePremier);
                // The scale is anchored at the pile head, labelled 0, and built outward to both
                // sides.
                var xy = RectAxis.X;
                backBufferGraphics.DrawLine(pen, new PointF(xy + fix1p, RectAxis.Y + RectAxis.Height),
                        new PointF(xy + fix1p,
                            RectAxis.Y + RectAxis.Height + this._Int32AxisScaleLength));
                System.Drawing.RectangleF RectFStringAX2 = new System.Drawing.RectangleF(xy + fix1p - 20, RectAxis.Y + RectAxis.Height + this._Int32AxisScaleLength - 2, 40, 18);
                backBufferGraphics.DrawString("0", font, brush, RectFStringAX2, sf1);
                // Major ticks go leftwards by one step until they pass the left edge, each with
                // four minor ticks between it and the next major tick to its right.
                float tempLenth = fix1p - distancePix;
                int tempi = 1;
                while (tempLenth > 0)
                {
                    //绘制X轴刻度线
                    backBufferGraphics.DrawLine(pen, new PointF(xy + tempLenth, RectAxis.Y + RectAxis.Height),
                        new PointF(xy + tempLenth,
                            RectAxis.Y + RectAxis.Height + this._Int32AxisScaleLength));
                    System.Drawing.RectangleF RectFStringAX1 = new System.Drawing.RectangleF(xy + tempLenth - 20, RectAxis.Y + RectAxis.Height + this._Int32AxisScaleLength - 2, 40, 20);
                    float fvalue1 = -DistancePrecision * tempi;//中心点距离增加还是减少
                    string strvalue = (fvalue1).ToString();// redraw x scales
                    // A label is drawn only if its box starts at least 50 pixels before the right
                    // end of the axis, keeping it clear of the unit text there.
                    if (RectFStringAX1.Left + 30 <= RectAxis.X + RectAxis.Width - 20)
                    {
                        backBufferGraphics.DrawString(strvalue, font, brush, RectFStringAX1, sf1);
                    }
                    for (int i = 0; i < 5; i++)//每个单位刻度分５个小刻度
                    {
                        backBufferGraphics.DrawLine(pen, new PointF(xy + tempLenth + (float)(distancePix * i / 5), RectAxis.Y + RectAxis.Height),
                        new PointF(xy + tempLenth + (float)(distancePix * i / 5),
                            RectAxis.Y + RectAxis.Height + this._Int32AxisScaleLength - 2));
                    }
                    tempi++;
                    tempLenth -= distancePix;
                }
                // The part left of the last full step gets minor ticks only.
                tempLenth += distancePix;
                if (tempLenth > (float)distancePix / 5)
                {
                    float f2 = tempLenth - (float)distancePix / 5;
                    while (f2 > 0)
                    {
                        backBufferGraphics.DrawLine(pen, new PointF(xy + f2, RectAxis.Y + RectAxis.Height),
                            new PointF(xy + f2,
                                RectAxis.Y + RectAxis.Height + this._Int32AxisScaleLength - 2));
                        f2 -= (float)distancePix / 5;
                    }
                }
                //max==>right
                tempi = 1;
                // Rightwards major ticks continue up to the axis width, with a small tolerance so
                // a tick landing exactly on the end is drawn.
                float f1 = fix1p + distancePix;
                while (f1 < RectAxis.Width || Math.Abs((float)(f1 - RectAxis.Width)) < 0.000001)
                {
                    backBufferGraphics.DrawLine(pen, new PointF(xy + f1, RectAxis.Y + RectAxis.Height),
                        new PointF(xy + f1,
                            RectAxis.Y + RectAxis.Height + this._Int32AxisScaleLength));
                    System.Drawing.RectangleF RectFStringAX1 = new System.Drawing.RectangleF(xy + f1 - 20, RectAxis.Y + RectAxis.Height + this._Int32AxisScaleLength - 2, 40, 20);
                    float fvalue1 = DistancePrecision * tempi;//中心点距离增加还是减少
                    string strvalue = (fvalue1).ToString();// redraw x scales
                    if (RectFStringAX1.Left + 30 <= RectAxis.X + RectAxis.Width - 20)
                    {
                        backBufferGraphics.DrawString(strvalue, font, brush, RectFStringAX1, sf1);
                    }
                    for (int i = 0; i < 5; i++)//每个单位刻度分５个小刻度
                    {
                        backBufferGraphics.DrawLine(pen, new PointF(xy + f1 - (float)(distancePix * i / 5), RectAxis.Y + RectAxis.Height),
                        new PointF(xy + f1 - (float)(distancePix * i / 5),
                            RectAxis.Y + RectAxis.Height + this._Int32AxisScaleLength - 2));
                    }
                    tempi++;
                    f1 += distancePix;
                }
                // The remainder past the last full step gets minor ticks up to the right end.
                f1 -= distancePix;
                if (Math.Abs((float)(f1 - RectAxis.Width)) >= 0.000001)
                {
                    float f2 = f1 + (float)distancePix / 5;
                    while (f2 < RectAxis.Width || Math.Abs(f2 - RectAxis.Width) < 0.000001)
                    {
                        backBufferGraphics.DrawLine(pen, new PointF(xy + f2, RectAxis.Y + RectAxis.Height),
                        new PointF(xy + f2,
                            RectAxis.Y + RectAxis.Height + this._Int32AxisScaleLength - 2));
                        f2 += (float)distancePix / 5;
                    }
                }
            }

            // In time mode X labels are times from the pile head in the unit chosen by
            // ComputeUnit.
            if (_eLookMode == LookMode.Time)
            {
                ComputeUnit();   //根据采样总时长确定时间单位
                _FmaxX = _FmaxX / m_ndividedby;
                float fix1p = GetXByCurIndex(_Int32FWavePremier);
                // Time after the head, e.g. 1024 samples of 10 µs give 10.24 ms; with the head at
                // 100 that is 924 ÷ 1024 × 10.24 ≈ 9.24 ms.
                float fValue = (float)(_Int32SampleNumber - _Int32FWavePremier) / _Int32SampleNumber * _FmaxX;
                // A head beyond the last sample ends the axis drawing here, without the exponent
                // labels.
                if (fValue < 0)
                {
                    font.Dispose();
                    brush.Dispose();
                    return;
                }
                int loopCount = 1;
                float DistancePix1 = 5;
                float distancePix = DistancePix1 / _FmaxX * RectAxis.Width;
                if (!double.IsNaN(fValue))
                {
                    DistancePix1 = 1;
                    loopCount = (int)(fValue / DistancePix1);
                    // Same step search as the length axis: 9.24 ms keeps 1 ms, which is 68 pixels
                    // on a 700-pixel axis, so 2 ms (137 pixels) is used.
                    while (loopCount > 10 || loopCount < 5)
                    {
                        if (loopCount > 10)
                        {
                            DistancePix1 = DistancePix1 * 2;
                            loopCount = (int)(fValue / (DistancePix1));
                        }
                        if (loopCount < 5)
                        {
                            DistancePix1 = DistancePix1 / 2;
                            loopCount = (int)(fValue / (DistancePix1));
                        }
                    }
                    distancePix = DistancePix1 / _FmaxX * RectAxis.Width;
                    while (distancePix > 200 || distancePix < 100)
                    {
                        if (distancePix < 100)
                        {
                            if (DistancePix1 < 1)
                            {
                                DistancePix1 = 1;
                            }
                            else
                            {
                                DistancePix1++;
                            }
                            loopCount = (int)(fValue / DistancePix1);
                            distancePix = DistancePix1 / _FmaxX * RectAxis.Width;
                        }
                        if (distancePix > 200)
                        {
                            if (DistancePix1 <= 1)
                            {
                                DistancePix1 = DistancePix1 / 2;
                            }
                            else
                            {
                                DistancePix1 = DistancePix1 - 1;
                            }
                            loopCount = (int)(fValue / DistancePix1);
                            distancePix = DistancePix1 / _FmaxX * RectAxis.Width;
                        }
                    }
                }

                //绘制X轴 
                var xy = RectAxis.X;

                backBufferGraphics.DrawLine(pen, new PointF(xy + fix1p, RectAxis.Y + RectAxis.Height),
                    new PointF(xy + fix1p,
                        RectAxis.Y + RectAxis.Height + this._Int32AxisScaleLength));
                System.Drawing.RectangleF RectFStringAX2 = new System.Drawing.RectangleF(xy + fix1p - 20, RectAxis.Y + RectAxis.Height + this._Int32AxisScaleLength - 2, 40, 18);
                backBufferGraphics.DrawString("0", font, brush, RectFStringAX2, sf1);
                #region Images

                // Ticks and labels follow the same layout as the length axis, anchored at the
                // head.
                float tempLenth = fix1p - distancePix;
                int tempi = 1;
                while (tempLenth > 0)
                {
                    //绘制X轴刻度线
                    backBufferGraphics.DrawLine(pen, new PointF(xy + tempLenth, RectAxis.Y + RectAxis.Height),
                        new PointF(xy + tempLenth,
                            RectAxis.Y + RectAxis.Height + this._Int32AxisScaleLength));
                    System.Drawing.RectangleF RectFStringAX1 = new System.Drawing.RectangleF(xy + tempLenth - 20, RectAxis.Y + RectAxis.Height + this._Int32AxisScaleLength - 2, 40, 18);
                    float fvalue1 = -DistancePix1 * tempi;//中心点距离增加还是减少
                    string strvalue = (fvalue1).ToString();// redraw x scales
                    if (RectFStringAX1.Left + 30 <= RectAxis.X + RectAxis.Width - 20)
                    {
                        backBufferGraphics.DrawString(strvalue, font, brush, RectFStringAX1, sf1);
                    }
                    for (int i = 0; i < 5; i++)//每个单位刻度分５个小刻度
                    {
                        backBufferGraphics.DrawLine(pen, new PointF(xy + tempLenth + (float)(distancePix * i / 5), RectAxis.Y + RectAxis.Height),
                        new PointF(xy + tempLenth + (float)(distancePix * i / 5),
                            RectAxis.Y + RectAxis.Height + this._Int32AxisScaleLength - 2));
                    }
                    tempi++;
                    tempLenth -= distancePix;
                }
                tempLenth += distancePix;
                if (tempLenth > (float)distancePix / 5)
                {
                    float f2 = tempLenth - (float)distancePix / 5;
                    while (f2 > 0)
                    {
                        backBufferGraphics.DrawLine(pen, new PointF(xy + f2, RectAxis.Y + RectAxis.Height),
                            new PointF(xy + f2,
                                RectAxis.Y + RectAxis.Height + this._Int32AxisScaleLength - 2));
                        f2 -= (float)distancePix / 5;
                    }
                }
                /*Using the second way to draw the rest of the line*/
                //max==>right
                tempLenth = fix1p + distancePix;
                tempi = 1;
                while (tempLenth < RectAxis.Width || Math.Abs((float)(tempLenth - RectAxis.Width)) < 0.000001)
                {
                    backBufferGraphics.DrawLine(pen, new PointF(xy + tempLenth, RectAxis.Y + RectAxis.Height),
                        new PointF(xy + tempLenth,
                            RectAxis.Y + RectAxis.Height + this._Int32AxisScaleLength));
                    System.Drawing.RectangleF RectFStringAX1 = new System.Drawing.RectangleF(xy + tempLenth - 20, RectAxis.Y + RectAxis.Height + this._Int32AxisScaleLength - 2, 40, 18);
                    float fvalue1 = DistancePix1 * tempi;//中心点距离增加还是减少
                    string strvalue = (fvalue1).ToString();// redraw x scales
                    if (RectFStringAX1.Left + 30 <= RectAxis.X + RectAxis.Width - 20)
                    {
                        backBufferGraphics.DrawString(strvalue, font, brush, RectFStringAX1, sf1);
                    }
                    for (int i = 0; i < 5; i++)//每个单位刻度分５个小刻度
                    {
                        backBufferGraphics.DrawLine(pen, new PointF(xy + tempLenth - (float)(distancePix * i / 5), RectAxis.Y + RectAxis.Height),
                        new PointF(xy + tempLenth - (float)(distancePix * i / 5),
                            RectAxis.Y + RectAxis.Height + this._Int32AxisScaleLength - 2));
                    }
                    tempi++;
                    tempLenth += distancePix;
                }
                tempLenth -= distancePix;
                if (Math.Abs((float)(tempLenth - RectAxis.Width)) >= 0.000001)
                {
                    float f2 = tempLenth + (float)distancePix / 5;
                    while (f2 < RectAxis.Width || Math.Abs(f2 - RectAxis.Width) < 0.000001)
                    {
                        backBufferGraphics.DrawLine(pen, new PointF(xy + f2, RectAxis.Y + RectAxis.Height),
                        new PointF(xy + f2,
                            RectAxis.Y + RectAxis.Height + this._Int32AxisScaleLength - 2));
                        f2 += (float)distancePix / 5;
                    }
                }
                /*end Using the second way to draw the rest of the line*/
                //最大位置Y轴方向
                System.Drawing.RectangleF RectFStringAX = new System.Drawing.RectangleF(RectAxis.X + RectAxis.Width - 20, RectAxis.Y + RectAxis.Height + this._Int32AxisScaleLength - 2, 30, 18);
                // Unit text sits right-aligned at the end of the X axis.
                backBufferGraphics.DrawString(Unit, font, brush, RectFStringAX, sfAX);
                #endregion
            }
            // "Exp:n" and "+5" occupy the rectangles the click handlers test; keep their positions
            // in sync.
            string _LeftRightRatio = string.Format("Exp:{0}", _Int32Exponent.ToString());
            System.Drawing.RectangleF ExpoRatio_plus = new System.Drawing.RectangleF(0.75f * RectAxis.Width + RectAxis.X, RectAxis.Y + RectAxis.Height - 20, 60, 20);
            System.Drawing.StringFormat sfAY_plus = new System.Drawing.StringFormat(System.Drawing.StringFormatFlags.NoWrap);
            sfAY_plus.LineAlignment = System.Drawing.StringAlignment.Center;
            sfAY_plus.Alignment = System.Drawing.StringAlignment.Near;
            backBufferGraphics.DrawString(_LeftRightRatio, font, brush, ExpoRatio_plus, sfAY_plus);
            string plus5str = string.Format("+5", _Int32Exponent.ToString());
            System.Drawing.RectangleF Rect_plus5 = new System.Drawing.RectangleF(0.875f * RectAxis.Width + RectAxis.X, RectAxis.Y + RectAxis.Height - 20, 40, 20);
            backBufferGraphics.DrawString(plus5str, font, brush, Rect_plus5, sfAY_plus);
            font.Dispose();
            brush.Dispose();
        }
        /// <summary>
        /// Picks the largest unit that keeps the total duration at or above 1: 1024 samples × 10 µs
        /// = 10240 µs becomes 10.24 ms with divisor 1000. Seconds is the largest unit.
        /// </summary>
        private void ComputeUnit()
        {
            float fMsValue = _Int32SampleNumber * _FSampleInterval;

            Unit = "us";
            m_ndividedby = 1;
            while (fMsValue >= 1000.0)
            {
                fMsValue /= 1000.0f;
                if (Unit == "us")  //unit match to ms or s
                {
                    Unit = "ms";
                    m_ndividedby *= 1000;
                }
                else if (Unit == "ms")
                {
                    m_ndividedby *= 1000;
                    Unit = "s";
                }
                else
                {
                    break;
                }
            }

        }
        /// <summary>
        /// 根据波形最大幅值确定Y轴单位
        /// </summary>
        private void ComputeSpeed()
        {
            // Chooses the Y unit from this curve's peak: a peak of 1.0 or less is shown in cm with
            // multiplier 100, e.g. 0.004 becomes 0.4. The _FmaxY written here is replaced later by
            // CalculateRadio.
            m_StrUnitY = "m";
            m_UnitMulriple = 1;
            _FmaxY = myAlgorithm.GetAbsMaxValue(FAYData, _Int32SampleNumber); //求出一个波形最大的值 
            if (_FmaxY <= 1.0)
            {
                m_UnitMulriple = 100;
                m_StrUnitY = "cm";
            }
        }
        /// <summary>
        /// 绘制子视图的序号
        /// </summary>
        private void DrawBiaoShi(System.Drawing.Graphics backBufferGraphics, System.Drawing.Pen pen)
        {
            // The same 27 × 20 rectangle is the double-click area that switches views; blue marks
            // the selected curve, grey the others.
            System.Drawing.Rectangle BiaoShiRectangle = new System.Drawing.Rectangle(5, 7, 27, 20);
            if (BisSelect)
            {
                using (System.Drawing.SolidBrush selBrush = new System.Drawing.SolidBrush(System.Drawing.Color.FromArgb(71, 163, 248)))
                {
                    backBufferGraphics.FillRectangle(selBrush, BiaoShiRectangle);
                }
            }
            else
            {
                using (System.Drawing.SolidBrush unselBrush = new System.Drawing.SolidBrush(System.Drawing.Color.FromArgb(221, 221, 228)))
                {
                    backBufferGraphics.FillRectangle(unselBrush, BiaoShiRectangle);
                }
            }
            backBufferGraphics.DrawRectangle(pen, BiaoShiRectangle);

            string fstring = string.Empty;
            // With no total known the denominator shows 3.
            if (INT32WaveAllNumber == 0)
            {
                fstring = _Int32curveIndex.ToString() + "/" + 3.ToString();
            }
            else
            {
                fstring = _Int32curveIndex.ToString() + "/" + INT32WaveAllNumber.ToString();
            }
            // Curve 0 is labelled "AVG" instead of a number.
            if (_Int32curveIndex == 0)
            {
                fstring = "AVG";
            }
            System.Drawing.StringFormat sf1 = new System.Drawing.StringFormat(System.Drawing.StringFormatFlags.DirectionRightToLeft);
            sf1.LineAlignment = System.Drawing.StringAlignment.Center;
            sf1.Alignment = System.Drawing.StringAlignment.Center;
            // Fitted to the badge rectangle with FFONTSIZE as the upper bound.
            float fontSize = ShareElement.GetSuitableFontSize(backBufferGraphics, "Source Han Sans CN", fstring, BiaoShiRectangle, FFONTSIZE, 1);
            using (System.Drawing.Font biaoShiFont = new System.Drawing.Font("Source Han Sans CN", fontSize))
            using (System.Drawing.SolidBrush textBrush = new System.Drawing.SolidBrush(System.Drawing.Color.FromArgb(255, 255, 255)))
            {
                backBufferGraphics.DrawString(fstring, biaoShiFont, textBrush, BiaoShiRectangle, sf1);
            }
        }
        /// <summary>
        /// 绘制波形及填充区域
        /// </summary>
        /// <param name="backBufferGraphics"></param>
        /// <param name="pen"></param>
        /// <param name="RectAxis"></param>
        private void DrawWave(System.Drawing.Graphics backBufferGraphics, System.Drawing.Pen pen, Rectangle RectAxis)
        {
            // Draws the selection box, the curve and the fills; nothing is drawn when the data are
            // invalid or there is no amplitude.
            if (this.CheckParaOK() && _LFpixelRadioY > 0.000000001)
            {
                MainWindow mainWindow = System.Windows.Application.Current.MainWindow as MainWindow;
                // Step between compared samples; 1 pairs each sample with the next.
                var i1 = 1; //原为使用绘图点跳过ｉ１个点继续绘制下一个点
                List<System.Drawing.PointF> lsPntF = new List<System.Drawing.PointF>();
                List<int> lsIntFrontDefectPointMark = new List<int>();
                List<int> lsIntBackDefectPointMark = new List<int>();
                lsPntF.Clear();
                lsIntFrontDefectPointMark.Clear();
                lsIntBackDefectPointMark.Clear();
                if (mainWindow != null)
                {
                    // The selection box is filled before the curve so the curve stays on top of
                    // it.
                    if (mainWindow.myMainView.curveStaff.EDisplayView == DisplayView.Analyse ||
                        mainWindow.myMainView.curveStaff.EDisplayView == DisplayView.SingleWave)
                    {
                        if (_DefectStartPosition != -1 && _DefectEndPosition != -1)
                        {
                            float x1 = 0;
                            float x2 = 0;
                            if (_DefectStartPosition <= _DefectEndPosition)
                            {
                                x1 = RectAxis.X + GetXByCurIndex(_DefectStartPosition);
                            }
                            if (_DefectEndPosition <= _DefectStartPosition)
                            {
                                x1 = RectAxis.X + GetXByCurIndex(_DefectEndPosition);
                            }
                            x2 = Math.Abs(GetXByCurIndex(_DefectEndPosition) - GetXByCurIndex(_DefectStartPosition));
                            System.Drawing.RectangleF DefectRect = new System.Drawing.RectangleF(x1, RectAxis.Y,
                                x2, RectAxis.Height);
                            SolidBrush softbrush = new SolidBrush(System.Drawing.Color.LightBlue);
                            backBufferGraphics.FillRectangle(softbrush, DefectRect);
                        }
                    }
                }

                PathFigure path = new PathFigure();
                path.StartPoint = (new System.Windows.Point(RectAxis.X + GetXByCurIndex(0),
                    RectAxis.Y + (_FmaxY - FAYData[0] * this.m_UnitMulriple) * _LFpixelRadioY));
                // Line width comes from the system setting: 1 pixel for type 0, otherwise 2.
                System.Drawing.Pen pen1 = new System.Drawing.Pen(App.PRTSystemSetData.WaveColor);
                if (App.PRTSystemSetData.LineType == 0)
                {
                    pen1.Width = 1;
                }
                else
                {
                    pen1.Width = 2;
                }
                // Each pass draws the segment between samples i − 1 and i.
                for (int i = i1; i < _Int32SampleNumber; i += i1)  //i-i1 is relative to i2
                {
                    int i2 = i - i1;
                    int i3 = i; //如果偏移 一个像素 则波形不正确 
                    // A pair with a NaN sample draws nothing and adds no fill point.
                    if (!float.IsNaN(FAYData[i2]) && !float.IsNaN(FAYData[i3]))
                    {
                        // Y = plot top + (_FmaxY − sample × unit multiplier) × pixels per unit,
                        // then shifted by _FDHeight; a zero sample lands on the middle line at any
                        // zoom.
                        System.Drawing.PointF pt1 = new System.Drawing.PointF(RectAxis.X + GetXByCurIndex(i2),
                                (float)(RectAxis.Y + (_FmaxY - FAYData[i2] * this.m_UnitMulriple) * _LFpixelRadioY));

                        System.Drawing.PointF pt2 = new System.Drawing.PointF(RectAxis.X + GetXByCurIndex(i3),
                                (float)(RectAxis.Y + (_FmaxY - FAYData[i3] * this.m_UnitMulriple) * _LFpixelRadioY));
                        //shift down height
                        pt1.Y += _FDHeight; pt2.Y += _FDHeight;
                        // Fill points are collected before clipping, so fills see the raw
                        // positions and clamp them separately.
                        lsPntF.Add(pt1);
                        if (i + i1 + 2 >= _Int32SampleNumber)
                        {
                            lsPntF.Add(pt2);
                        }
                        // Segments with both ends above or both below the plot are skipped;
                        // otherwise the end outside is moved to where the segment crosses the top
                        // or bottom edge.
                        if (!((pt2.Y > RectAxis.Y + RectAxis.Height || pt2.Y < RectAxis.Y) &&
                            (pt1.Y > RectAxis.Y + RectAxis.Height || pt1.Y < RectAxis.Y)))
                        {
                            if (pt1.Y > RectAxis.Y +
                            RectAxis.Height || pt1.Y < RectAxis.Y)
                            {
                                if (pt1.Y > RectAxis.Y + RectAxis.Height)
                                {
                                    // Slope of the segment; the crossing X is found by solving for
                                    // the edge Y from the inside point.
                                    float sharlPie = (pt1.Y - pt2.Y) / (pt1.X - pt2.X);
                                    float Xshar = (RectAxis.Y + RectAxis.Height - pt2.Y) / sharlPie + pt2.X;
                                    pt1 = new PointF(Xshar, RectAxis.Y + RectAxis.Height);
                                }
                                else
                                {
                                    float sharlPie = (pt1.Y - pt2.Y) / (pt1.X - pt2.X);
                                    float Xshar = (RectAxis.Y - pt2.Y) / sharlPie + pt2.X;
                                    pt1 = new PointF(Xshar, RectAxis.Y);
                                }
                            }
                            else if (pt2.Y > RectAxis.Y +
                            RectAxis.Height || pt2.Y < RectAxis.Y)
                            {
                                if (pt2.Y > RectAxis.Y + RectAxis.Height)
                                {
                                    float sharlPie = (pt1.Y - pt2.Y) / (pt1.X - pt2.X);
                                    float Xshar = (RectAxis.Y + RectAxis.Height - pt2.Y) / sharlPie + pt2.X;
                                    pt2 = new PointF(Xshar, RectAxis.Y + RectAxis.Height);
                                }
                                else
                                {
                                    float sharlPie = (pt1.Y - pt2.Y) / (pt1.X - pt2.X);
                                    float Xshar = (RectAxis.Y - pt2.Y) / sharlPie + pt2.X;
                                    pt2 = new PointF(Xshar, RectAxis.Y);
                                }
                            }
                            // Segments ending past the right edge are not drawn.
                            if (pt2.X > RectAxis.X + RectAxis.Width)
                            {
                            }
                            else
                            {
                                backBufferGraphics.DrawLine(pen1, pt1, pt2);//绘图顺序存在依赖关系＂drawline＂－＂fillpolygon＂－ｄｒａｗｃｕｒｓｏｒｌｉｎｅｓ
                            }
                        }
                      
                    }
                }
                #region<绘制填充区域>
                // Fills the areas between the curve and the middle line: forward fill above it
                // (positive samples), backward fill below it, two-way both.
                if (_EfillMode != FillMode.Nofill)
                {
                    int fillBeginPos = -1;
                    int fillEndPos = -1;
                    SolidBrush softbrush = new SolidBrush(System.Drawing.Color.DeepSkyBlue);
                    if (_EfillMode == FillMode.Forwardfill || _EfillMode == FillMode.TwoWayfill)
                    {
                        // Finds runs of consecutive points above the middle line and stores each
                        // run's first and last index in pairs; a run still open at the last point
                        // is closed there.
                        for (int i = 0; i < lsPntF.Count; i++)
                        {
                            if (lsPntF[i].Y < (RectAxis.Y + (RectAxis.Height / 2.0f)))
                            {
                                if (fillBeginPos == -1)
                                {
                                    fillBeginPos = i;
                                }
                                if (fillBeginPos != -1 && i == lsPntF.Count - 1)
                                {
                                    fillEndPos = i;
                                    lsIntFrontDefectPointMark.Add(fillBeginPos);
                                    lsIntFrontDefectPointMark.Add(fillEndPos);
                                }
                            }
                            else
                            {
                                if (fillBeginPos != -1)
                                {
                                    // A point exactly on the middle line ends the run and is
                                    // included; otherwise the run ends at the previous point.
                                    if (Math.Abs(lsPntF[i].Y - (RectAxis.Y + RectAxis.Height / 2.0f)) < 0.000001f)
                                    {
                                        fillEndPos = i;
                                    }
                                    else
                                    {
                                        fillEndPos = i - 1;
                                    }
                                    lsIntFrontDefectPointMark.Add(fillBeginPos);
                                    lsIntFrontDefectPointMark.Add(fillEndPos);
                                    fillBeginPos = -1;
                                    fillEndPos = -1;
                                }
                            }
                        }
                        List<System.Drawing.PointF> ltempPntF = new List<System.Drawing.PointF>();
                        // Each run becomes one polygon: start on the middle line, follow the
                        // curve, end on the middle line.
                        for (int mum = 0; mum < lsIntFrontDefectPointMark.Count / 2; mum++)
                        {
                            for (int i = lsIntFrontDefectPointMark[mum * 2]; i <= lsIntFrontDefectPointMark[mum * 2 + 1]; i++)
                            {
                                System.Drawing.PointF templsPntF = new PointF();
                                if (i == lsIntFrontDefectPointMark[mum * 2])
                                {
                                    // The start of a run is moved to where the segment from the
                                    // previous point crosses the middle line; at index 0 it is
                                    // dropped straight onto the line.
                                    if (!(Math.Abs(lsPntF[i].Y - (RectAxis.Y + RectAxis.Height / 2f)) < 0.000001f))
                                    {
                                        if (i != 0)
                                        {
                                            float xError = (lsPntF[i].Y - lsPntF[i - 1].Y) / (lsPntF[i].X - lsPntF[i - 1].X);
                                            float x2 = lsPntF[i].X - (lsPntF[i].Y - (RectAxis.Y + RectAxis.Height / 2f)) / xError;
                                            ltempPntF.Add(new System.Drawing.PointF(x2, RectAxis.Y + RectAxis.Height / 2f));
                                        }
                                        else
                                        {
                                            ltempPntF.Add(new System.Drawing.PointF(lsPntF[i].X, RectAxis.Y + RectAxis.Height / 2f));
                                        }
                                    }
                                    else
                                    {
                                        templsPntF.X = lsPntF[i].X;templsPntF.Y = lsPntF[i].Y;
                                        ltempPntF.Add(templsPntF);
                                    }
                                }
                                else if (i == lsIntFrontDefectPointMark[mum * 2 + 1])
                                {
                                    // The end of a run is moved to where the segment to the next
                                    // point crosses the middle line; at the last point it is
                                    // dropped straight onto the line.
                                    if (i == (lsPntF.Count - 1))
                                    {
                                        ltempPntF.Add(new System.Drawing.PointF(lsPntF[i].X, RectAxis.Y + RectAxis.Height / 2f));
                                    }
                                    else
                                    {
                                        if (!(Math.Abs(lsPntF[i].Y - (RectAxis.Y + RectAxis.Height / 2f)) < 0.000001f))
                                        {
                                            float xError = (lsPntF[i].Y - lsPntF[i + 1].Y) / (lsPntF[i].X - lsPntF[i + 1].X);
                                            float x2 = lsPntF[i].X - (lsPntF[i].Y - (RectAxis.Y + RectAxis.Height / 2f)) / xError;
                                            ltempPntF.Add(new System.Drawing.PointF(x2, RectAxis.Y + RectAxis.Height / 2f));
                                        }
                                        else
                                        {
                                            templsPntF.X = lsPntF[i].X;templsPntF.Y = lsPntF[i].Y;
                                            ltempPntF.Add(templsPntF);
                                        }
                                    }
                                }
                                else
                                {
                                    // Points inside a run above the plot are clamped to the top
                                    // edge so the fill stays inside.
                                    if (lsPntF[i].Y < RectAxis.Y)
                                    {
                                        templsPntF.X = lsPntF[i].X;
                                        templsPntF.Y = RectAxis.Y;
                                    }
                                    else
                                    {
                                        templsPntF.X = lsPntF[i].X;
                                        templsPntF.Y = lsPntF[i].Y;
                                    }
                                    ltempPntF.Add(templsPntF);
                                }
                            }
                            backBufferGraphics.FillPolygon(softbrush, ltempPntF.ToArray(), System.Drawing.Drawing2D.FillMode.Alternate);
                            ltempPntF.Clear();
                        }
                    }
                    // Same run search and polygon building for points below the middle line,
                    // clamped to the bottom edge.
                    if (_EfillMode == FillMode.Backfill || _EfillMode == FillMode.TwoWayfill)
                    {
                        fillBeginPos = -1;
                        fillEndPos = -1;
                        for (int i = 0; i < lsPntF.Count; i++)
                        {
                            if (lsPntF[i].Y > (RectAxis.Y + RectAxis.Height / 2))
                            {
                                if (fillBeginPos == -1)
                                {
                                    fillBeginPos = i;
                                }
                                if (fillBeginPos != -1 && i == lsPntF.Count - 1)
                                {
                                    fillEndPos = i;
                                    lsIntBackDefectPointMark.Add(fillBeginPos);
                                    lsIntBackDefectPointMark.Add(fillEndPos);
                                }
                            }
                            else
                            {
                                if (fillBeginPos != -1)
                                {
                                    if (Math.Abs(lsPntF[i].Y - (RectAxis.Y + RectAxis.Height / 2)) < 0.000001f)
                                    {
                                        fillEndPos = i;
                                    }
                                    else
                                    {
                                        fillEndPos = i - 1;
                                    }
                                    lsIntBackDefectPointMark.Add(fillBeginPos);
                                    lsIntBackDefectPointMark.Add(fillEndPos);
                                    fillBeginPos = -1;
                                    fillEndPos = -1;
                                }
                            }
                        }
                        List<System.Drawing.PointF> ltempPntF = new List<System.Drawing.PointF>();
                        for (int mum = 0; mum < lsIntBackDefectPointMark.Count / 2; mum++)
                        {
                            for (int i = lsIntBackDefectPointMark[mum * 2]; i <= lsIntBackDefectPointMark[mum * 2 + 1];
                                i++)
                            {
                                System.Drawing.PointF templsPntF = new PointF();
                                if (i == lsIntBackDefectPointMark[mum * 2])
                                {
                                    if (!(Math.Abs(lsPntF[i].Y - (RectAxis.Y + RectAxis.Height / 2f)) < 0.000001f))
                                    {
                                        if (i != 0)
                                        {
                                            float xError = (lsPntF[i].Y - lsPntF[i - 1].Y) / (lsPntF[i].X - lsPntF[i - 1].X);
                                            float x2 = lsPntF[i].X - (lsPntF[i].Y - (RectAxis.Y + RectAxis.Height / 2f)) / xError;
                                            ltempPntF.Add(new System.Drawing.PointF(x2, RectAxis.Y + RectAxis.Height / 2f));
                                        }
                                        else
                                        {
                                            ltempPntF.Add(new System.Drawing.PointF(lsPntF[i].X,
                                                RectAxis.Y + RectAxis.Height / 2f));
                                        }
                                    }
                                    else
                                    {
                                        templsPntF.X = lsPntF[i].X;templsPntF.Y = lsPntF[i].Y;
                                        ltempPntF.Add(templsPntF);
                                    }
                                }
                                else if (i == lsIntBackDefectPointMark[mum * 2 + 1])
                                {
                                    if (i == (lsPntF.Count - 1))
                                    {
                                        ltempPntF.Add(new System.Drawing.PointF(lsPntF[i].X, RectAxis.Y + RectAxis.Height / 2f));
                                    }
                                    else
                                    {
                                        if (!(Math.Abs(lsPntF[i].Y - (RectAxis.Y + RectAxis.Height / 2f)) < 0.000001f))
                                        {
                                            float xError = (lsPntF[i].Y - lsPntF[i + 1].Y) / (lsPntF[i].X - lsPntF[i + 1].X);
                                            // A flat segment never crosses the middle line, so the
                                            // crossing is taken from the following segment
                                            // instead, or dropped straight down at the end of the
                                            // list.
                                            if (Math.Abs(xError - 0) < 0.000001f)
                                            {
                                                if (i + 1 == (lsPntF.Count - 1))
                                                {
                                                    ltempPntF.Add(new System.Drawing.PointF(lsPntF[i].X,
                                                        RectAxis.Y + RectAxis.Height / 2f));
                                                }
                                                else
                                                {
                                                    xError = (lsPntF[i + 1].Y - lsPntF[i + 2].Y) / (lsPntF[i + 1].X - lsPntF[i + 2].X);
                                                    float x2 = lsPntF[i + 1].X - (lsPntF[i + 1].Y - (RectAxis.Y + RectAxis.Height / 2f)) / xError;
                                                    ltempPntF.Add(new System.Drawing.PointF(x2, RectAxis.Y + RectAxis.Height / 2f));
                                                }
                                            }
                                            else
                                            {
                                                float x2 = lsPntF[i].X - (lsPntF[i].Y - (RectAxis.Y + RectAxis.Height / 2f)) / xError;
                                                ltempPntF.Add(new System.Drawing.PointF(x2, RectAxis.Y + RectAxis.Height / 2f));
                                            }
                                        }
                                        else
                                        {
                                            templsPntF.X = lsPntF[i].X;templsPntF.Y = lsPntF[i].Y;
                                            ltempPntF.Add(templsPntF);
                                        }
                                    }
                                }
                                else
                                {
                                    if (lsPntF[i].Y > RectAxis.Y + RectAxis.Height)
                                    {
                                        templsPntF.X = lsPntF[i].X;
                                        templsPntF.Y = RectAxis.Y + RectAxis.Height;
                                    }
                                    else
                                    {
                                        templsPntF.X = lsPntF[i].X;
                                        templsPntF.Y = lsPntF[i].Y;
                                    }
                                    ltempPntF.Add(templsPntF);
                                }
                            }
                            backBufferGraphics.FillPolygon(softbrush, ltempPntF.ToArray(), System.Drawing.Drawing2D.FillMode.Alternate);
                            ltempPntF.Clear();
                        }
                    }      
                }
                #endregion
                pen1.Dispose();  //绘图完后需要销毁体
            }
        }
        /// <summary>
        /// 绘制用户定义的缺陷线条
        /// </summary>
        /// <param name="backBufferGraphics"></param>
        /// <param name="pen"></param>
        /// <param name="RectAxis"></param>
        private void DrawDefectDefine(System.Drawing.Graphics backBufferGraphics, System.Drawing.Pen pen, Rectangle RectAxis)
        {
            // Draws one dashed vertical line per stored defect, only when this curve has defects
            // and valid data.
            if (App.PRTWaveParaMsg.LSTDefectDefect.Count > _Int32curveIndex && App.PRTWaveParaMsg.LSTDefectDefect[_Int32curveIndex].isHaveDefect() && this.CheckParaOK())
            {
                System.Drawing.Pen tempPen = new System.Drawing.Pen(m_DefectDefineColor);
                tempPen.DashPattern = DefineDottedLineFormat;
                tempPen.Width = 1;
                for (int index = 0; index < App.PRTWaveParaMsg.LSTDefectDefect[_Int32curveIndex].DefectNumber; index++)
                {
                    int tempIndex = 0;
                    tempIndex = App.PRTWaveParaMsg.LSTDefectDefect[_Int32curveIndex].Int32DefectPoint[index];
                    System.Drawing.PointF TopPoint = new System.Drawing.PointF(RectAxis.X + GetXByCurIndex(tempIndex), RectAxis.Y);
                    System.Drawing.PointF BottomPoint = new System.Drawing.PointF(RectAxis.X + GetXByCurIndex(tempIndex), RectAxis.Y + RectAxis.Height);
                    backBufferGraphics.DrawLine(tempPen, TopPoint, BottomPoint);
                }
                tempPen.Dispose();
            }
        }
        /// <summary>
        /// 绘制指数桩头桩尾线条
        /// </summary>
        /// <param name="backBufferGraphics"></param>
        /// <param name="pen"></param>
        /// <param name="RectAxis"></param>
        private void DrawFirstwExpoGAnBPositon(System.Drawing.Graphics backBufferGraphics, System.Drawing.Pen pen, Rectangle RectAxis)
        {
            // Draws the head and bottom as full-height dashed lines told apart by their dash
            // patterns.
            if (this.CheckParaOK())
            {
                System.Drawing.Pen tempPen = new System.Drawing.Pen(m_PileHeadColor);
                tempPen.DashPattern = PileHeadDottedLineFormat;
                tempPen.Width = 1;
                //绘制桩头
                System.Drawing.PointF TopPoint = new System.Drawing.PointF(RectAxis.X + GetXByCurIndex(_Int32FWavePremier), RectAxis.Y);
                System.Drawing.PointF BottomPoint = new System.Drawing.PointF(RectAxis.X + GetXByCurIndex(_Int32FWavePremier), RectAxis.Y + RectAxis.Height);
                backBufferGraphics.DrawLine(tempPen, TopPoint, BottomPoint);
                /*绘制桩底桩尾线条*/
                TopPoint = new System.Drawing.PointF(RectAxis.X + GetXByCurIndex(_Int32PileBottom), RectAxis.Y);
                BottomPoint = new System.Drawing.PointF(RectAxis.X + GetXByCurIndex(_Int32PileBottom), RectAxis.Y + RectAxis.Height);
                tempPen.Color = m_PileBottomColor;
                tempPen.DashPattern = PileBottomDottedLineFormat;
                backBufferGraphics.DrawLine(tempPen, TopPoint, BottomPoint);
                tempPen.Dispose();
            }
        }
        #region 参数计算
        /// <summary>
        /// Sample under the cursor in the display unit; CalFV and CalFD below store the same value
        /// in their own fields, and the integral mode decides which one is refreshed.
        /// </summary>
        private void CalFA(int CurIndex)
        {
            if (this.CheckParaOK())
            {
                this._FA = this.FAYData[CurIndex] * this.m_UnitMulriple;
            }
            else
            {
                this._FA = 0.0f;
            }
        }
        private void CalFV(int CurIndex)
        {
            if (this.CheckParaOK())
            {
                this._FV = (this.FAYData[CurIndex] * this.m_UnitMulriple);
            }
            else
            {
                this._FV = 0.0f;
            }
        }
        private void CalFD(int CurIndex)
        {
            if (this.CheckParaOK())
            {
                this._FD = FAYData[CurIndex] * m_UnitMulriple;
            }
            else
            {
                this._FD = 0.0f;
            }
        }
        /// <summary>
        /// Time from the head: (index − head) × interval, e.g. (150 − 100) × 10 µs = 500 µs.
        /// </summary>
        private void CalFT(int CurIndex)
        {
            this._FT = (CurIndex - this._Int32FWavePremier) * this._FSampleInterval;
        }
        /// <summary>
        /// Distance from head to cursor, 0 at or before the head. With preset 12 m, head 100,
        /// bottom 700, index 400: 12 ÷ 600 × 300 = 6 m; by speed, 300 × 4000 × 10 ÷ 2 ÷ 1e6 = 6 m.
        /// </summary>
        private void CalFDL(int CurIndex)
        {
            if (CurIndex > this._Int32FWavePremier)
            {
                if (m_isSurePileLength)
                {
                    this._FDL = m_FPresetLength / (this._Int32PileBottom - this._Int32FWavePremier) * (CurIndex - this._Int32FWavePremier);
                }
                else
                {
                    float S0 = 0;
                    float S1 = (CurIndex - this._Int32FWavePremier) * App.PRTWaveParaMsg.CProjectMessagePara.I32WaveSpeed * _FSampleInterval / 2;
                    _FDL = S0 + S1;
                    _FDL /= 1000000f;
                }
            }
            else if (CurIndex <= this._Int32FWavePremier)
            {
                this._FDL = 0;
            }
        }
        /// <summary>
        /// Pile length: the preset value, or (bottom − head) × speed × interval ÷ 2 ÷ 1e6, e.g. 600
        /// × 4000 × 10 ÷ 2e6 = 12 m.
        /// </summary>
        private void CalFL()
        {
            if (m_isSurePileLength)
            {
                this._FL = this.m_FPresetLength;
            }
            else
            {
                float S0 = 0, S1;
                S1 = (this._Int32PileBottom - this._Int32FWavePremier) * App.PRTWaveParaMsg.CProjectMessagePara.I32WaveSpeed;
                this._FL = S0 + S1 * this._FSampleInterval / 2;
                _FL /= 1000000f;
            }
        }
        /// <summary>
        /// Time between head and bottom in the unit of the sample interval.
        /// </summary>
        private void CalPT()
        {
            this._PT = (this._Int32PileBottom - this._Int32FWavePremier) * this._FSampleInterval;
        }
        /// <summary>
        /// Speed from the preset length: length ÷ (head-to-bottom time) × 2 × 1e6, e.g. 12 ÷ 6000 ×
        /// 2e6 = 4000 m/s; without a preset the project speed is used directly.
        /// </summary>
        private void CalWS()
        {
            if (m_isSurePileLength)
            {
                this._WS = m_FPresetLength / ((_Int32PileBottom - _Int32FWavePremier) * this._FSampleInterval) * 2 * 1000000;
            }
            else
            {
                this._WS = App.PRTWaveParaMsg.CProjectMessagePara.I32WaveSpeed;
            }
        }
        /// <summary>
        /// With a preset length, preset ÷ ((index − head) × interval) × 2e6; otherwise the project
        /// speed scaled by the cursor's share of the head-to-bottom span, e.g. 4000 ÷ 600 × 300 =
        /// 2000.
        /// </summary>
        private void CalMS(int CurIndex)
        {
            if (m_isSurePileLength)
            {
                this._MS = m_FPresetLength / ((CurIndex - this._Int32FWavePremier) * this._FSampleInterval) * 2 * 1000000;
            }
            else
            {
                this._MS = (float)App.PRTWaveParaMsg.CProjectMessagePara.I32WaveSpeed / (float)(this._Int32PileBottom - this._Int32FWavePremier) * (CurIndex - this._Int32FWavePremier);
            }
        }
        #endregion
        #endregion
    }
}
