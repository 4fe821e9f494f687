/*
 * Renders a spectrum or phase curve of one selected wave into a bitmap, either for display inside
 * this WPF element or for export as a WriteableBitmap, as a PNG placed in a Word table cell, or as
 * a vector metafile. On screen, property changes set a dirty flag and queue RefreshStaff on the
 * dispatcher. RefreshStaff reloads data and settings from the global App.PRTWaveParaMsg through
 * SetValue. DrawWave then computes scales with CalculateRadio and draws axes and curve with GDI+
 * into the bitmap's back buffer, and OnRender paints that bitmap. Mouse handlers turn a pointer X
 * into a data index for CalSpectrumData, whose readouts DrawWave shows and forwards to the main
 * window. Export methods read a passed PRTWavePara and overwrite this instance's margins, sizes,
 * curve index and analysis type before running the same scale and drawing methods.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Media.Animation;
using System.Windows.Media.Imaging;
using System.Drawing;
using System.Windows.Shapes;
using System.IO;
using System.Windows.Threading;
using System.Threading;
using Aspose.Words;

namespace GARNOMEX
{
    /// <summary>
    /// 曲线分析（频谱、相位）显示控件
    /// </summary>
    public class PRTAnalyCurve : FrameworkElement
    {
        /// <summary>
        /// 是未标记为脏的，对于当前的曲线分析
        /// </summary>
        private bool _bsampleStatusDirty = false;

        /// <summary>
        /// 实际的高度，同控件的actual height不一样
        /// </summary>
        private double _FactualHeight=0;
        /// <summary>
        /// Width in pixels used for layout and for the bitmap. RefreshStaff copies it from
        /// ActualWidth, while the export methods set it from their width argument, so after an
        /// export it holds the export width until the next refresh.
        /// </summary>
        private double _FactualWidth = 0;
        /// <summary>
        /// Used as the index into the per-curve lists: pile head, pile bottom, wave messages, and
        /// spectrum and phase data. The export methods set it from Int32CurrentSelectWave; SetValue
        /// reads it but never assigns it.
        /// </summary>
        private int _Int32curveIndex = 0;//曲线导入的点数
        /// <summary>
        /// Space to the right of the axis rectangle. Only the export methods assign it, so on
        /// screen it stays at 0 unless an export has run on this instance.
        /// </summary>
        private int _Int32RightMargin = 0;
        /// <summary>
        /// Vertical offset of the phase Y labels and ticks from the axis top. At 0, the four label
        /// intervals divide the full axis height.
        /// </summary>
        private int _Int32AxisArowLength = 0;
        /// <summary>
        /// 真正的位图大小
        /// </summary>
        private WriteableBitmap _waveBitmap = null;
       

        /// <summary>
        /// 横向坐标比例
        /// </summary>
        private double _LFpixelRadioX = 1f;

        /// <summary>
        /// 纵向坐标比例
        /// </summary>
        private double _LFpixelRadioY = 1f;

        /// <summary>
        /// Vertical full-scale value. CalculateRadio sets it to the absolute maximum of FAYData and
        /// falls back to 20 when data are missing or no larger than 1e-9; ClearValue also restores
        /// 20. Curve points map a value v to RectAxis.Y + (_FmaxY - v) * _LFpixelRadioY.
        /// </summary>
        private float _FmaxY = 20f;
        /// <summary>
        /// Horizontal extent whose unit depends on the path. CalculateRadio stores sample count
        /// times interval divided by 1000 for spectra, and the raw product for phase. DrawHScale
        /// overwrites it with metres in length mode and divides it by m_ndividedby in time mode. 40
        /// is the fallback when count or interval is zero.
        /// </summary>
        private float _FmaxX = 40f;
        /// <summary>
        /// Y的数据
        /// </summary>
        private float[] FAYData = null;
        /// <summary>
        /// x轴数据
        /// </summary>
        private float[] FAXData = null;
        /// <summary>
        /// Count of waves in the curve. SetValue and the export methods replace it with
        /// WaveChnNumber, and per-curve data are loaded only when it is positive and the curve
        /// index does not exceed it.
        /// </summary>
        private int _Int32WaveNumber = 3;
        /// <summary>
        /// 横坐标的前面空白
        /// </summary>
        private int _Int32LeftMargin = 95;
        /// <summary>
        /// 纵坐标下面空白的长度
        /// </summary>
        private int _Int32BottomMargin = 30;
        /// <summary>
        /// 纵坐标上方的空白长度
        /// </summary>
        private int _Int32UpMargin = 5;
        /// <summary>
        /// 坐标刻度长度
        /// </summary>
        private int _Int32AxisScaleLength = 5;
        /// <summary>
        /// 显示信息长度
        /// </summary>
        private int _Int32DisplayMsgLength = 190;
        /// <summary>
        /// 采样点数
        /// </summary>
        private int _Int32SampleNumber = 1024;
        /// <summary>
        /// 采样间距,us
        /// </summary>
        private float _FSampleInterval = 1f;
        /// <summary>
        /// 鼠标移动的横坐标
        /// </summary>
        private double _DFMouseMoveX =0;

        /// <summary>
        /// 波的高度
        /// </summary>
        private float _FDHeight =0;
        /// <summary>
        ///颜色填充方式
        /// </summary>
        private FillMode _EfillMode = FillMode.Nofill;
        /// <summary>
        /// 波形数据精化系数
        /// </summary>
        private int _Int32Pinhua = 8;

        /// <summary>
        /// 波形分析类型
        /// </summary>
        private AnalyseWaveType _EanalyseWaveType = AnalyseWaveType.Spectrum;
       
        private int iCellNum = 4;



        #region 光谱
        /// <summary>
        /// 频率单位
        /// </summary>
        string _SpectrumUnit = "Hz";

        /// <summary>
        /// 光谱获取的最大Y
        /// </summary>
        float _SpectrumMaxY;
        /// <summary>
        /// 通过光谱获取的采样频率
        /// </summary>
        float _SpectrumMaxX;
        /// <summary>
        /// These five readouts are written only by CalSpectrumData, and DrawWave passes them as a
        /// group to UpDataAnalyseWaveCalMsg at the end of each on-screen spectrum draw.
        /// </summary>
        float m_fFmax = 0;//主峰，机械扫描中最大的频率值
        float m_fF = 0;//当前频率，机械扫描中光标所标单个值的频率值
        float m_fFA = 0;// 当前频率幅值
        float m_fFDFre = 0;//偏频值
        float m_fDLen = 0;//偏转长度值=0.5 * ( 波速*采样频率)/偏转频率

        /// <summary>
        /// GetSpectrumUnit sets this to 1, 1000 or 1000000 together with the unit string.
        /// DrawSpectrumCoordinate divides _SpectrumMaxX by it so tick labels are in the chosen
        /// unit, and compares it with 1000 to pick kHz step sizes and one-decimal labels.
        /// </summary>
        float fenmu = 1;//横坐标缩比系数


        /// <summary>
        /// Data index of the fixed cursor set by a left click, or -1 for none. With -1,
        /// CalSpectrumData reports a frequency difference of 0 and DrawWave draws no red line.
        /// </summary>
        int m_nFixSubScript = -1;//固定光标
        /// <summary>
        /// While true, the next spectrum DrawWave skips the mouse guide and calls
        /// CalSpectrumData(0) once to seed the readouts, then clears the flag. InitSpectrum sets it
        /// back to true.
        /// </summary>
        bool m_SpectrumisFirst = true;//光谱是第一次
        #endregion
        #region 相位分析
        /// <summary>
        /// Data index of the pile head. DrawHScale multiplies it by _LFpixelRadioX to place the
        /// zero label of the horizontal scale.
        /// </summary>
        int nStickHead = 9;//桩头的位置
        int nStickEnd = 99;//桩底的位置
        float fLenTotal = 0;//桩长
        int nVFree = 3850;//桩上弹性波速
        /// <summary>
        /// Wave speed, loaded from the selected wave's m_I32DefaultWaveSpeed. DrawHScale's length
        /// mode uses it to turn sample time into metres.
        /// </summary>
        int nVInside = 3600;//桩内弹性波速
        #region 背景栅格
        /// <summary>
        /// 缺陷可能位置定义线段
        /// </summary>
        float[] DefineDottedLineFormat = new float[] { 20, 8 };
        System.Drawing.Color m_DefectDefineColor = System.Drawing.Color.FromArgb(137, 67, 137);
        /// <summary>
        /// 桩底虚线段定义
        /// </summary>
        float[] PileHeadDottedLineFormat = new float[] { 12, 7, 3, 7 };//虚线设置
        System.Drawing.Color m_PileHeadColor = System.Drawing.Color.FromArgb(137, 67, 137);
        /// <summary>
        /// 桩头虚线段定义
        /// </summary>
        float[] PileBottomDottedLineFormat = new float[] { 8, 5, 5, 5, 5, 5 };//虚线设置
        System.Drawing.Color m_PileBottomColor = System.Drawing.Color.FromArgb(137, 67, 137);

        List<float[]> _timefrequencyanalyse;//时频分析

        /// <summary>
        /// 时频分析平滑专用
        /// </summary>
        int _Maxtimefrequencyanalsye;
        /// <summary>
        /// Time unit label chosen by ComputeUnit. It is set together with m_ndividedby: divisor 1
        /// for us, 1000 for ms, 1000000 for s.
        /// </summary>
        string Unit = "us";
        /// <summary>
        /// Divisor applied to _FmaxX in time mode so the scale values match Unit.
        /// </summary>
        int m_ndividedby = 1;
        /// <summary>
        /// Phase refinement divisor read from PhaseRefineIndex. The phase curve shows N /
        /// m_nPhaseRefineIndex points across the axis width; for example, 1024 samples with index 2
        /// give 512 points.
        /// </summary>
        int m_nPhaseRefineIndex = 1;
    
        int m_ClickTime;//单击次数
        #endregion
        #endregion

        /// <summary>
        /// 显示模式，长度or时间
        /// </summary>
        LookMode _eLookMode = LookMode.Time; 

        /*
         * 导出图用的导出部分
         * */
        /// <summary>
        /// 真正的位图大小
        /// </summary>
        private WriteableBitmap m_ExportBitmap = null;
        /// <summary>
        /// 扩展比例
        /// </summary>
        float fExtendProportion = 0.4f;

        /// <summary>
        /// 波形显示点数
        /// </summary>
        int _int32DisplayPointCount;

        /// <summary>
        /// Filled by SetValue from DisplayPointCountList for the current curve index.
        /// </summary>
        public int Int32DisplayPointCount
        {
            get { return _int32DisplayPointCount; }
            set { _int32DisplayPointCount = value; }
        }
        /// <summary>
        /// Holds the bitmap built by the Word-cell export overload only during that call, which
        /// sets the field back to null at its end.
        /// </summary>
        public WriteableBitmap ExportBitmap
        {
            get { return m_ExportBitmap; }
            set { m_ExportBitmap = value; }
        }
        /// <summary>
        /// SetValue overwrites this from App.PRTWaveParaMsg.ELookMode on each refresh, so a value
        /// set here lasts only until then.
        /// </summary>
        public LookMode ELookMode
        {
            get
            {
                return _eLookMode;
            }
            set
            {
                _eLookMode = value;
            }
        }
        /// <summary>
        /// Control-relative X of the pointer last seen inside the axis. DrawWave draws the guide
        /// line at this X and derives the label index from it.
        /// </summary>
        public double DFMouseMoveX
        {
            get { return _DFMouseMoveX; }
            set { _DFMouseMoveX = value; }
        }
        /// <summary>
        /// Set by the export methods from their argument. DrawWave and OnPreviewMouseMove consult
        /// App.PRTWaveParaMsg.EAnalyseWaveType instead of this field.
        /// </summary>
        public AnalyseWaveType EAnalyseWaveType
        {
            get { return _EanalyseWaveType; }
            set { _EanalyseWaveType = value; }
        }
        /// <summary>
        /// 控件所在的曲线索引
        /// </summary>
        public int INT32CurveIndex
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
        /// <summary>
        /// Setting this to true queues a redraw through OnPropertyChanged. RefreshStaff sets it
        /// back to false, and that change returns early without queuing another refresh.
        /// </summary>
        public bool IsReDraw
        {
            get { return (bool)GetValue(IsReDrawProperty); }
            set { SetValue(IsReDrawProperty, value); }
        }
        /// <summary>
        /// Changing this queues a refresh because its metadata carries SampleOption.
        /// </summary>
        public DisplayView CurrentDisplayView
        {
            get { return (DisplayView)GetValue(CurrentDisplayViewProperty); }
            set { SetValue(CurrentDisplayViewProperty, value); }
        }
        /// <summary>
        /// Both dependency properties are registered with SampleMetadata carrying SampleOption,
        /// which is the flag OnPropertyChanged checks before queuing RefreshStaff.
        /// </summary>
        public static readonly DependencyProperty IsReDrawProperty =
            DependencyProperty.Register("IsReDraw",
            typeof(bool),
            typeof(PRTAnalyCurve),
            new SampleMetadata(false, SampleMetadataOptions.SampleOption));
        public static readonly DependencyProperty CurrentDisplayViewProperty =
            DependencyProperty.Register("CurrentDisplayView",
            typeof(DisplayView),
            typeof(PRTAnalyCurve),
            new SampleMetadata(DisplayView.Main, SampleMetadataOptions.SampleOption));

        /// <summary>
        /// 静态构造
        /// </summary>
        static PRTAnalyCurve()
        {
            // Points the element's default style key at this type, so a theme style keyed by
            // PRTAnalyCurve is applied.
            DefaultStyleKeyProperty.OverrideMetadata(typeof(PRTAnalyCurve),
                new FrameworkPropertyMetadata(typeof(PRTAnalyCurve)));
        }

        /// <summary>
        /// 导出到给定的位图
        /// </summary>
        /// <param name="waveBitmap"></param>
        /// <param name="width"></param>
        /// <param name="height"></param>
        public void ExportAnalyseWave(ref System.Windows.Media.Imaging.WriteableBitmap waveBitmap, AnalyseWaveType analyseWaveType, double width, double height, int Int32LeftMargin, int Int32RightMargin, int Int32BottomMargin, int Int32UpMargin, PRTWavePara pRTWavePara)
        {
            // Writes a new spectrum or phase image for the given wave parameters into waveBitmap.
            // It copies layout values into this instance's fields, resets the data and reads
            // settings from the passed PRTWavePara, asking it to compute spectrum or phase data
            // before taking the selected wave's array. If the size is too small it returns and
            // leaves waveBitmap unchanged; if creation fails, waveBitmap is left null. Unlike
            // DrawWave, it draws no background band, guide line or readouts, and it uses a black
            // pen.
            _EanalyseWaveType = analyseWaveType;
            _FactualWidth = width;
            _FactualHeight = height;
            _Int32LeftMargin = Int32LeftMargin;
            _Int32RightMargin = Int32RightMargin;
            _Int32UpMargin = Int32UpMargin;
            _Int32BottomMargin = Int32BottomMargin;
            // ClearValue drops FAYData before loading. If the guard below fails, CheckParaOK later
            // fails and only the axes are drawn.
            ClearValue();
            // Fill mode always comes from the global App.PRTWaveParaMsg, not from the passed
            // parameters.
            _EfillMode = (FillMode)App.PRTWaveParaMsg.EFillMode;//填充峰值
            _Int32curveIndex = pRTWavePara.Int32CurrentSelectWave;//当前选中的波型
            _Int32SampleNumber = pRTWavePara.WaveDataNumber;
            INT32WaveNumber = pRTWavePara.WaveChnNumber;//曲线内部的波数量
            _FSampleInterval = pRTWavePara.CProjectMessagePara.FSampleInterval;//采样间距
            // The per-curve lists are indexed by _Int32curveIndex. The guard only checks that the
            // wave count is positive and that the index is not greater than it.
            if ((INT32WaveNumber > 0) && (_Int32curveIndex <= INT32WaveNumber))
            {
                nStickEnd = pRTWavePara.LInt32PileBottom[INT32CurveIndex];
                nStickHead = pRTWavePara.LInt32PileHead[INT32CurveIndex];
                fLenTotal = pRTWavePara.LCWaveMessage[INT32CurveIndex].m_FMeasureLength;
                nVInside = pRTWavePara.LCWaveMessage[INT32CurveIndex].m_I32DefaultWaveSpeed;

                switch (_EanalyseWaveType)
                {
                    case AnalyseWaveType.Spectrum:
                        // The calculation call is made on the passed object before its per-wave
                        // array is read, and both use the passed object rather than the global
                        // one.
                        pRTWavePara.CalSpectrumData();//光谱计算
                        FAYData = pRTWavePara.LFSpectrumData[_Int32curveIndex];
                        _Int32Pinhua = App.PRTSystemSetData.Int32RefinementIndex;
                       
                        break;
                    case AnalyseWaveType.Phase:
                        pRTWavePara.CalPhaseData();//相位计算
                        FAYData = pRTWavePara.LFPhaseData[_Int32curveIndex];
                        m_nPhaseRefineIndex = (int)App.PRTWaveParaMsg.PhaseRefineIndex;
                        
                        break;
                    default:
                        break;
                }
            }
            // Returns when the height is below 2 or the width below 4 pixels, before any bitmap is
            // created.
            if (((Int32)_FactualHeight - 1) < 1 || ((Int32)_FactualWidth - 1) < 3)
            {
                return;
            }
            waveBitmap = null;
            waveBitmap = DrawImageTool.CreateWriteableBitmap((Int32)(_FactualWidth), (Int32)(_FactualHeight), 96, 96);
            if (waveBitmap == null)
            {
                return;
            }
            Int32 width1 = (Int32)_FactualWidth;
            Int32 height1 = (Int32)_FactualHeight;

            // Lock gives access to the back buffer. The GDI+ Bitmap is built over that memory with
            // the WriteableBitmap's stride and a 24-bit RGB layout, so every GDI+ draw writes
            // straight into the WPF bitmap. AddDirtyRect and Unlock below publish the change, so
            // drawing must stay between Lock and Unlock.
            waveBitmap.Lock();
            using (System.Drawing.Bitmap backBufferBmp = new System.Drawing.Bitmap(width1,
                height1, waveBitmap.BackBufferStride, System.Drawing.Imaging.PixelFormat.Format24bppRgb,
                waveBitmap.BackBuffer))
            {
                using (System.Drawing.Graphics backBufferGraphics = System.Drawing.Graphics.FromImage(backBufferBmp))
                {

                    //--------------
                    backBufferGraphics.SmoothingMode = App.MSMOOTHINGMODE;
                    backBufferGraphics.CompositingQuality = App.MCOMPOSITINGQUALITY;
                    backBufferGraphics.InterpolationMode = App.MINTERPOLATIONMODE;
                    //---------------						
                    System.Drawing.Pen pen = new System.Drawing.Pen(System.Drawing.Color.Black);
                    pen.Width = 0.5F;
                    // The axis rectangle shrinks by the margins and a further 3 pixels on the
                    // right and bottom. For example, width 600 with left margin 95 and right
                    // margin 0 gives an axis 502 pixels wide.
                    System.Drawing.Rectangle RectCoordinateAxis = new System.Drawing.Rectangle(_Int32LeftMargin, _Int32UpMargin, width1 - 3 - _Int32RightMargin - _Int32LeftMargin, height1 - 3 - _Int32UpMargin - _Int32BottomMargin);

                    // CalculateRadio takes type 0 for spectrum and 2 for phase. It must run before
                    // the coordinate and wave methods, which read the ratios and maxima it sets.
                    switch (_EanalyseWaveType)
                    {
                        case AnalyseWaveType.Spectrum:
                            CalculateRadio(RectCoordinateAxis, 0);
                            DrawSpectrumCoordinate(backBufferGraphics, pen, RectCoordinateAxis);
                            DrawSpectrumWave(backBufferGraphics, pen, RectCoordinateAxis);
                            break;
                        case AnalyseWaveType.Phase:
                            CalculateRadio(RectCoordinateAxis, 2);
                            DrawPhaseCoordinateAxis(backBufferGraphics, pen, RectCoordinateAxis);
                            DrawPhaseWave(backBufferGraphics, pen, RectCoordinateAxis);
                        
                            break;
                        default:
                            break;
                    }

                    backBufferGraphics.Flush();
                    backBufferGraphics.Dispose();
                    pen.Dispose();
                }
            }

            waveBitmap.AddDirtyRect(new Int32Rect(0,
                0, width1, height1));
            waveBitmap.Unlock();
        }
        /// <summary>
        /// Renders the same image as the bitmap overload into m_ExportBitmap, encodes it as PNG,
        /// and inserts it into an Aspose.Words shape, then the paragraph, then the table cell. The
        /// shape is WaveHeight tall, centred and laid out in the cell. Data loading and size checks
        /// match the other overload.
        /// </summary>
        public void ExportAnalyseWave(Aspose.Words.Tables.Cell cellC, Aspose.Words.Drawing.Shape shape, Aspose.Words.Paragraph paragraph, double WaveHeight, AnalyseWaveType analyseWaveType, double width, double height, int Int32LeftMargin, int Int32RightMargin, int Int32BottomMargin, int Int32UpMargin, PRTWavePara pRTWavePara)
        {
            _EanalyseWaveType = analyseWaveType;
            _FactualWidth = width;
            _FactualHeight = height;
            _Int32LeftMargin = Int32LeftMargin;
            _Int32RightMargin = Int32RightMargin;
            _Int32UpMargin = Int32UpMargin;
            _Int32BottomMargin = Int32BottomMargin;
            ClearValue();
            _EfillMode = (FillMode)App.PRTWaveParaMsg.EFillMode;//填充峰值
            _Int32curveIndex = pRTWavePara.Int32CurrentSelectWave;//当前选中的波型
            _Int32SampleNumber = pRTWavePara.WaveDataNumber;
            INT32WaveNumber = pRTWavePara.WaveChnNumber;//曲线内部的波数量
            _FSampleInterval = pRTWavePara.CProjectMessagePara.FSampleInterval;//采样间距
            if ((INT32WaveNumber > 0) && (_Int32curveIndex <= INT32WaveNumber))
            {
                nStickEnd = pRTWavePara.LInt32PileBottom[INT32CurveIndex];
                nStickHead = pRTWavePara.LInt32PileHead[INT32CurveIndex];
                fLenTotal = pRTWavePara.LCWaveMessage[INT32CurveIndex].m_FMeasureLength;
                nVInside = pRTWavePara.LCWaveMessage[INT32CurveIndex].m_I32DefaultWaveSpeed;

                switch (_EanalyseWaveType)
                {
                    case AnalyseWaveType.Spectrum:
                        pRTWavePara.CalSpectrumData();//光谱计算
                        FAYData = pRTWavePara.LFSpectrumData[_Int32curveIndex];
                        _Int32Pinhua = App.PRTSystemSetData.Int32RefinementIndex;

                        break;
                    case AnalyseWaveType.Phase:
                        pRTWavePara.CalPhaseData();//相位计算
                        FAYData = pRTWavePara.LFPhaseData[_Int32curveIndex];
                        m_nPhaseRefineIndex = (int)App.PRTWaveParaMsg.PhaseRefineIndex;

                        break;
                    default:
                        break;
                }
            }
            if (((Int32)_FactualHeight - 1) < 1 || ((Int32)_FactualWidth - 1) < 3)
            {
                return;
            }
            m_ExportBitmap = null;
            int nactualwidth = (int)_FactualWidth;
            int nactualheight = (int)_FactualHeight;
            // The bitmap is created with DrawImageTool.NormalPixelFormat, while the GDI+ wrappers
            // below treat its buffer as 24-bit RGB with the bitmap's own stride.
            m_ExportBitmap = new WriteableBitmap((int)nactualwidth, (int)nactualheight, 96, 96, DrawImageTool.NormalPixelFormat, null);

            m_ExportBitmap.Lock();
            using (System.Drawing.Bitmap backBufferBmp = new System.Drawing.Bitmap(nactualwidth,
                nactualheight, m_ExportBitmap.BackBufferStride, System.Drawing.Imaging.PixelFormat.Format24bppRgb,
                m_ExportBitmap.BackBuffer))
            {
                using (System.Drawing.Graphics backBufferGraphics = System.Drawing.Graphics.FromImage(backBufferBmp))
                {

                    ////--------------
                    backBufferGraphics.SmoothingMode = App.MSMOOTHINGMODE;
                    backBufferGraphics.CompositingQuality = App.MCOMPOSITINGQUALITY;
                    backBufferGraphics.InterpolationMode = App.MINTERPOLATIONMODE;
                    //---------------						

                    backBufferGraphics.Flush();
                    backBufferGraphics.Dispose();
                }
                backBufferBmp.Dispose();
            }

            m_ExportBitmap.AddDirtyRect(new Int32Rect(0,
                0, nactualwidth, nactualheight));
            m_ExportBitmap.Unlock();


            // Text rendering and formatting modes are attached to the bitmap before the drawing
            // pass below.
            TextOptions.SetTextRenderingMode(m_ExportBitmap, TextRenderingMode.ClearType);
            TextOptions.SetTextFormattingMode(m_ExportBitmap, TextFormattingMode.Display);
            if (m_ExportBitmap == null)
            {
                return;
            }
            Int32 width1 = (Int32)_FactualWidth;
            Int32 height1 = (Int32)_FactualHeight;


            m_ExportBitmap.Lock();
            using (System.Drawing.Bitmap backBufferBmp = new System.Drawing.Bitmap(width1,
                height1, m_ExportBitmap.BackBufferStride, System.Drawing.Imaging.PixelFormat.Format24bppRgb,
                m_ExportBitmap.BackBuffer))
            {
                using (System.Drawing.Graphics backBufferGraphics = System.Drawing.Graphics.FromImage(backBufferBmp))
                {

                    //--------------
                    backBufferGraphics.SmoothingMode = App.MSMOOTHINGMODE;
                    backBufferGraphics.CompositingQuality = App.MCOMPOSITINGQUALITY;
                    backBufferGraphics.InterpolationMode = App.MINTERPOLATIONMODE;
                    //---------------						
                    System.Drawing.Pen pen = new System.Drawing.Pen(System.Drawing.Color.Black);
                    pen.Width = 0.5F;
                    System.Drawing.Rectangle RectCoordinateAxis = new System.Drawing.Rectangle(_Int32LeftMargin, _Int32UpMargin, width1 - 3 - _Int32RightMargin - _Int32LeftMargin, height1 - 3 - _Int32UpMargin - _Int32BottomMargin);

                    switch (_EanalyseWaveType)
                    {
                        case AnalyseWaveType.Spectrum:
                            CalculateRadio(RectCoordinateAxis, 0);
                            DrawSpectrumCoordinate(backBufferGraphics, pen, RectCoordinateAxis);
                            DrawSpectrumWave(backBufferGraphics, pen, RectCoordinateAxis);
                            
                            break;
                        case AnalyseWaveType.Phase:
                            CalculateRadio(RectCoordinateAxis, 2);
                            DrawPhaseCoordinateAxis(backBufferGraphics, pen, RectCoordinateAxis);
                            DrawPhaseWave(backBufferGraphics, pen, RectCoordinateAxis);

                            break;
                        default:
                            break;
                    }

                    backBufferGraphics.Flush();
                    backBufferGraphics.Dispose();
                }
                backBufferBmp.Dispose();
            }

            m_ExportBitmap.AddDirtyRect(new Int32Rect(0,
                0, width1, height1));
            m_ExportBitmap.Unlock();
            // Encodes the finished bitmap as a single-frame PNG for the Word shape.
            PngBitmapEncoder ecd = new PngBitmapEncoder();
            ecd.Frames.Add(BitmapFrame.Create(m_ExportBitmap));
            MemoryStream memoryStream = new MemoryStream();

            ecd.Save(memoryStream);
            shape.ImageData.SetImage(memoryStream);
            shape.Height = WaveHeight;
            shape.HorizontalAlignment = Aspose.Words.Drawing.HorizontalAlignment.Center;
            shape.VerticalAlignment = Aspose.Words.Drawing.VerticalAlignment.Center;
            shape.IsLayoutInCell = true;
            shape.WrapSide = Aspose.Words.Drawing.WrapSide.Both;
            shape.WrapType = Aspose.Words.Drawing.WrapType.None;
            // The shape goes into the paragraph and the paragraph into the caller's cell, so the
            // document holds both afterwards. Clearing the local references below does not remove
            // them from the document.
            paragraph.Runs.Add(shape);
            cellC.ChildNodes.Add(paragraph);

            shape = null;
            paragraph = null;
            m_ExportBitmap = null;
            // Forces a garbage collection after the export bitmap reference has been released.
            GC.Collect();
        }

        #region methods
        /// <summary>
        /// Sets the left and bottom margins for the globally selected analysis type. For spectrum
        /// it also resets the fixed cursor and the first-draw flag, so the next draw reseeds the
        /// readouts from index 0. Other types leave the margins unchanged.
        /// </summary>
        public void InitData()
        {
            switch (App.PRTWaveParaMsg.EAnalyseWaveType)
            {
                case AnalyseWaveType.Spectrum:
                    _Int32LeftMargin = 95;
                    _Int32BottomMargin = 20;
                    InitSpectrum();
                    break;
                case AnalyseWaveType.Phase:
                    _Int32LeftMargin = 95;
                    _Int32BottomMargin = 30;
                    break;
                default:
                    break;
            }
        }
        /// <summary>
        /// 初始化光谱
        /// </summary>
        private void InitSpectrum()
        {
           
            // Both resets take effect on the next spectrum DrawWave: no red fixed cursor is drawn,
            // and CalSpectrumData(0) runs instead of the mouse guide.
            m_nFixSubScript = -1;
            m_SpectrumisFirst = true;
        }
        /// <summary>
        /// Coalesces redraw requests. _bsampleStatusDirty is set when a RefreshStaff is queued and
        /// cleared when it runs, so many SampleOption changes in a row queue one refresh. Size
        /// changes queue a refresh even while one is pending. The refresh runs later through
        /// Dispatcher.BeginInvoke, not inside this call.
        /// </summary>
        protected override void OnPropertyChanged(DependencyPropertyChangedEventArgs e)
        {
            base.OnPropertyChanged(e);

            ////属性值未变化的情况下直接返回
            if (e.NewValue == e.OldValue)
            {
                return;
            }

            string strPropertyName = e.Property.Name;
            if ((0 == string.Compare(strPropertyName, "ActualHeight"))
                || (0 == string.Compare(strPropertyName, "ActualWidth")))
            {
                _bsampleStatusDirty = true;
                this.Dispatcher.BeginInvoke(
                    new SampleOptionChangedDelegate(RefreshStaff));
                return;
            }
            else if (0 == string.Compare(strPropertyName, "IsReDraw"))
            {
                // IsReDraw going to false, as RefreshStaff does at its end, stops here, so
                // resetting the flag never schedules another refresh.
                if (!IsReDraw)
                {
                    return;
                }
            }
            // Only properties whose metadata for this type is SampleMetadata with SampleOption,
            // such as IsReDraw and CurrentDisplayView, trigger a refresh; other properties fall
            // through without effect.
            SampleMetadata metadata = e.Property.GetMetadata(typeof(PRTAnalyCurve)) as SampleMetadata;
            if ((null != metadata) && (metadata.Options.HasFlag(SampleMetadataOptions.SampleOption))
                && !_bsampleStatusDirty)
            {
                _bsampleStatusDirty = true;
                this.Dispatcher.BeginInvoke(
                    new SampleOptionChangedDelegate(RefreshStaff));
            }
        }
        /// <summary>
        /// Tracks the pointer inside the axis rectangle. For spectra it converts X to a data index
        /// and updates the readouts. For other types it forwards X to the main view's
        /// PRTCurveAnalyse element and asks it to recalculate and redraw. IsReDraw is set on every
        /// move.
        /// </summary>
        protected override void OnPreviewMouseMove(MouseEventArgs e)
        {
            base.OnPreviewMouseMove(e);
            // Built the same way as the drawing axis, from the cached _FactualWidth and
            // _FactualHeight, so hit tests match the last drawn layout.
            System.Windows.Rect RectAxis = new System.Windows.Rect(_Int32LeftMargin, _Int32UpMargin, (((Int32)_FactualWidth - 3) - _Int32RightMargin - _Int32LeftMargin), (((Int32)_FactualHeight - 3) - _Int32UpMargin - _Int32BottomMargin));
            System.Windows.Point p = e.GetPosition(this);
            MainWindow w = System.Windows.Application.Current.MainWindow as MainWindow;
            if (RectAxis.Contains(p))
            {
                // Stored only inside the rectangle, so the guide line stays at the last inside
                // position once the pointer leaves.
                _DFMouseMoveX = p.X;
                //频谱和相位
                if (App.PRTWaveParaMsg.EAnalyseWaveType == AnalyseWaveType.Spectrum)
                {
                    // The index is the pixel offset divided by pixels per index. For example, 64
                    // displayed spectrum bins over 500 pixels give 7.8125 px per bin, so a pointer
                    // 78 pixels right of the axis start maps to index 9.
                    int nIndex = (int)((_DFMouseMoveX - RectAxis.X) / _LFpixelRadioX);
                    CalSpectrumData(nIndex);
                }
                else
                {
                    // Phase mode hands the X position to the PRTCurveAnalyse element of the main
                    // view and marks that element for redraw, so it updates together with this
                    // one.
                    w.myMainView.curveStaff.AnalyseDisplayView.PRTCurveAnalyse.DFMouseMoveX = p.X;
                    w.myMainView.curveStaff.AnalyseDisplayView.PRTCurveAnalyse.CalLocation();
                    w.myMainView.curveStaff.AnalyseDisplayView.PRTCurveAnalyse.IsReDraw = true;
                }
            }
            // Requests a redraw on every move, inside the rectangle or not, which queues a refresh
            // whenever the flag was false.
            IsReDraw = true;
        }


        /// <summary>
        /// A left click inside the axis fixes the cursor at the clicked index and recomputes the
        /// readouts, using the same pixel-to-index mapping as mouse move. It does not check the
        /// analysis type and does not set IsReDraw itself.
        /// </summary>
        protected override void OnPreviewMouseLeftButtonDown(MouseButtonEventArgs e)
        {
            base.OnPreviewMouseLeftButtonDown(e);
            System.Windows.Rect RectAxis = new System.Windows.Rect(_Int32LeftMargin, _Int32UpMargin, (((Int32)_FactualWidth - 3) - _Int32RightMargin - _Int32LeftMargin), (((Int32)_FactualHeight - 3) - _Int32UpMargin - _Int32BottomMargin));
            System.Windows.Point p = e.GetPosition(this);
            if (RectAxis.Contains(p))
            {
                _DFMouseMoveX = p.X;
                int nIndex = (int)((_DFMouseMoveX - RectAxis.X) / _LFpixelRadioX);
                m_nFixSubScript = nIndex;
                CalSpectrumData(nIndex);

            }
            
        }

        /// <summary>
        /// The override has an empty body, so no base processing runs for this event.
        /// </summary>
        protected override void OnPreviewMouseLeftButtonUp(MouseButtonEventArgs e)
        {
        }
        protected override void OnMouseEnter(MouseEventArgs e)
        {
            base.OnMouseEnter(e);
        }
        /// <summary>
        /// Draws the cached bitmap at 0,0 using the stored size, not ActualWidth and ActualHeight.
        /// Nothing is drawn until DrawWave has produced a bitmap.
        /// </summary>
        protected override void OnRender(DrawingContext drawingContext)
        {
            base.OnRender(drawingContext);
            if (null == _waveBitmap)
                return;

            drawingContext.DrawImage(_waveBitmap,
                new System.Windows.Rect(0, 0,
                _FactualWidth, _FactualHeight));
        }
        protected override void OnInitialized(EventArgs e)
        {
            base.OnInitialized(e);
        }

        #endregion

        #region Mothods
        /// <summary>
        /// 此方法设置当前曲线分析的各属性
        /// </summary>
        private void RefreshStaff()
        {
            // Clears the dirty flag first, so property changes made during the refresh can queue
            // another one. SetValue must run before DrawWave, which needs the freshly loaded data,
            // and the actual size is copied in between. InvalidateVisual then makes WPF call
            // OnRender with the new bitmap.
            _bsampleStatusDirty = false;
            SetValue();
            _FactualHeight = this.ActualHeight;
            _FactualWidth = this.ActualWidth;
            DrawWave();
            this.InvalidateVisual();
            IsReDraw = false;
        }
        /// <summary>
        /// 清除数据
        /// </summary>
        private void ClearValue()
        {
            // Drops the data array and restores the default vertical scale. Callers then load new
            // data; if loading is skipped, the drawing methods see no data.
            FAYData = null;
            _FmaxY = 20;
        }
        /// <summary>
        /// 获取显示值
        /// </summary>
        private void SetValue()
        {
            // Loads on-screen state from the global App.PRTWaveParaMsg: fill mode, sample count,
            // wave count and interval. When the curve index passes the guard, it also loads pile
            // head and bottom, measure length, wave speed, display point count, and the spectrum
            // or phase array with its refinement. Unlike the export paths, it does not call
            // CalSpectrumData or CalPhaseData first. Margins and the curve index are left
            // unchanged.
            ClearValue();
            _EfillMode = (FillMode)App.PRTWaveParaMsg.EFillMode;//填充峰值
            _Int32SampleNumber = App.PRTWaveParaMsg.WaveDataNumber;
            INT32WaveNumber = App.PRTWaveParaMsg.WaveChnNumber;
            _FSampleInterval = App.PRTWaveParaMsg.CProjectMessagePara.FSampleInterval;

            if ((INT32WaveNumber > 0) && (_Int32curveIndex <= INT32WaveNumber))
            {
                nStickEnd = App.PRTWaveParaMsg.LInt32PileBottom[INT32CurveIndex];
                nStickHead = App.PRTWaveParaMsg.LInt32PileHead[INT32CurveIndex];
                fLenTotal = App.PRTWaveParaMsg.LCWaveMessage[INT32CurveIndex].m_FMeasureLength;
                nVInside = App.PRTWaveParaMsg.LCWaveMessage[INT32CurveIndex].m_I32DefaultWaveSpeed;
                _int32DisplayPointCount = App.PRTWaveParaMsg.DisplayPointCountList[INT32CurveIndex];
                switch (App.PRTWaveParaMsg.EAnalyseWaveType)
                {
                    case AnalyseWaveType.Spectrum:
                        FAYData = App.PRTWaveParaMsg.LFSpectrumData[_Int32curveIndex];
                        _Int32Pinhua = App.PRTSystemSetData.Int32RefinementIndex;
                        break;
                    case AnalyseWaveType.Phase:
                        FAYData = App.PRTWaveParaMsg.LFPhaseData[_Int32curveIndex];
                        m_nPhaseRefineIndex = (int)App.PRTWaveParaMsg.PhaseRefineIndex;
                        break;
                    default:
                        break;
                }
            }
            // Look mode is read outside the guard, so it updates even when no data are loaded.
            _eLookMode = App.PRTWaveParaMsg.ELookMode;

        }
        /// <summary>
        /// 计算比例
        /// </summary>
        /// <param name="RectAxis"></param>
        /// <param name="type"></param>
        private void CalculateRadio(System.Drawing.Rectangle RectAxis, int type)
        {
            // Sets the vertical and horizontal scale fields for the given axis: type 0 for
            // spectrum, 2 for phase, and any other value changes nothing. For spectrum, the
            // maximum maps to the axis height and N / (2 * _Int32Pinhua) values span the width.
            // For phase, -_FmaxY to +_FmaxY fill the height and N / m_nPhaseRefineIndex values
            // span the width.
            switch (type)
            {
                case 0:

                    #region Spectrum
                    if (CheckParaOK())
                    {
                        _FmaxY = (float)myAlgorithm.GetAbsMaxValue(FAYData, _Int32SampleNumber);
                        // A float.MaxValue result is treated as no valid maximum and drops to 0,
                        // which then selects the fallback below.
                        if (_FmaxY == (float.MaxValue))
                        {
                            _FmaxY = 0;
                        }
                    }
                    else
                    {
                        // Invalid input sets a tiny maximum so the next test picks the fallback:
                        // _FmaxY becomes 20 and _LFpixelRadioY 0. Both wave methods then skip
                        // drawing, because they require a ratio above 1e-9.
                        _FmaxY = 1e-09f;
                    }
                    if (_FmaxY <= 1e-09)
                    {
                        _FmaxY = 20;
                        _LFpixelRadioY = 0;
                    }
                    else
                    {
                        // For example, axis height 200 and maximum 0.5 give 400 pixels per unit,
                        // so the peak lands on the axis top.
                        _LFpixelRadioY = ((double)RectAxis.Height) / ((double)_FmaxY);
                        // RectAxis.Height is an int, so the two halves cancel and _FDHeight is 0
                        // for any height; the curve points are not shifted.
                        _FDHeight = 0 - RectAxis.Height / 2 + RectAxis.Height / 2;
                    }
                    if ((_Int32SampleNumber != 0) && (_FSampleInterval > 1e-09))
                    {
                        // Total record time in ms, since the interval is in microseconds. For
                        // example, 1024 samples at 10 give 10.24.
                        _FmaxX = _Int32SampleNumber * _FSampleInterval / 1000f;//毫秒
                    }
                    else
                    {
                        _FmaxX = 40;
                    }
                    if (_Int32SampleNumber != 0)
                    {
                        // Pixels per displayed spectrum bin. For example, 1024 samples, refinement
                        // 8 and a 500-pixel axis give 1024 / 16 = 64 bins and 7.8125 px per bin.
                        _LFpixelRadioX = ((double)RectAxis.Width) / ((float)_Int32SampleNumber / (2 * _Int32Pinhua));
                    }
                    else
                    {
                        _LFpixelRadioX = 1;
                    }

                    #endregion

                    #region Spectrum
                    // _SpectrumMaxX is the highest frequency on the axis: 1e6 / interval / (2 *
                    // _Int32Pinhua) Hz. With a 10 us interval and refinement 8 it is 100000 / 16 =
                    // 6250 Hz, which GetSpectrumUnit turns into kHz with fenmu 1000.
                    _SpectrumMaxY = myAlgorithm.GetAbsMaxValue(FAYData, _Int32SampleNumber);
                    _SpectrumMaxX = (1000000f / _FSampleInterval / (2 * _Int32Pinhua));
                    _SpectrumUnit = GetSpectrumUnit();
                    #endregion
                    break;
                case 2:

                    #region mainWindow
                    if (CheckParaOK())
                    {
                        _FmaxY = (float)myAlgorithm.GetAbsMaxValue(FAYData, _Int32SampleNumber);
                        if (_FmaxY == (float.MaxValue))
                        {
                            _FmaxY = 0;
                        }
                    }
                    else
                    {
                        _FmaxY = 1e-09f;
                    }
                    if (_FmaxY <= 1e-09)
                    {
                        _FmaxY = 20;
                        _LFpixelRadioY = 0;
                    }
                    else
                    {
                        // Half the height per unit, because phase values are signed and centred on
                        // the mid line. For example, height 200 and maximum 90 give about 1.11 px
                        // per unit, so a value of 45 sits 50 px above the mid line.
                        _LFpixelRadioY = ((double)RectAxis.Height) / ((double)_FmaxY) / 2;
                        _FDHeight = 0 - RectAxis.Height / 2 + RectAxis.Height / 2;
                    }
                    if ((_Int32SampleNumber != 0) && (_FSampleInterval > 1e-09))
                    {
                        // Raw record time in the interval's unit, later reduced by ComputeUnit in
                        // DrawHScale. For example, 1024 samples at 10 give 10240, shown as 10.24
                        // ms.
                        _FmaxX = _Int32SampleNumber * _FSampleInterval;
                    }
                    else
                    {
                        _FmaxX = 40;
                    }
                    if (_Int32SampleNumber != 0)
                    {
                        // Pixels per phase point. For example, 1024 samples with refine index 2
                        // over 500 pixels give about 0.977 px per point.
                        _LFpixelRadioX = ((double)RectAxis.Width) / ((float)_Int32SampleNumber / m_nPhaseRefineIndex);
                    }
                    else
                    {
                        _LFpixelRadioX = 1;
                    }
                    #endregion
                   
                    break;
                
                default:
                    break;
            }
        }
        /// <summary>
        /// 检查数据
        /// </summary>
        /// <returns></returns>
        private bool CheckParaOK()
        {
            // Data count as valid only with an array, at least one sample and an interval of at
            // least 1e-7. Both the scale method and the wave methods consult this check.
            if (FAYData == null || _Int32SampleNumber < 1 || _FSampleInterval < 1e-07)
            {
                return false;
            }

            return true;
        }
        /// <summary>
        /// 绘制波形、数据
        /// </summary>
        private void DrawWave()
        {

            // Rebuilds _waveBitmap for on-screen display, using the analysis type from
            // App.PRTWaveParaMsg rather than _EanalyseWaveType. It paints a background band, then
            // scales, axes and curve, then interactive overlays. For spectra these are the mouse
            // guide line, a red frequency label and the fixed cursor, followed by forwarding the
            // readouts to the main window; for phase, only the guide line. It returns early,
            // keeping the previous bitmap, when the height is below 2 or the width below 4.
            if (((Int32)_FactualHeight - 1) < 1 || ((Int32)_FactualWidth - 1) < 3)
            {
                return;
            }

            _waveBitmap = null;
            _waveBitmap = DrawImageTool.CreateWriteableBitmap((Int32)(_FactualWidth), (Int32)(_FactualHeight), 96, 96);
            if (_waveBitmap == null)
            {
                return;
            }
            Int32 width = (Int32)_FactualWidth;
            Int32 height = (Int32)_FactualHeight;

            _waveBitmap.Lock();
            using (System.Drawing.Bitmap backBufferBmp = new System.Drawing.Bitmap(width,
                height, _waveBitmap.BackBufferStride, System.Drawing.Imaging.PixelFormat.Format24bppRgb,
                _waveBitmap.BackBuffer))
            {
                using (System.Drawing.Graphics backBufferGraphics = System.Drawing.Graphics.FromImage(backBufferBmp))
                {

                    //--------------
                    backBufferGraphics.SmoothingMode = App.MSMOOTHINGMODE;
                    backBufferGraphics.CompositingQuality = App.MCOMPOSITINGQUALITY;
                    backBufferGraphics.InterpolationMode = App.MINTERPOLATIONMODE;
                    //---------------						
                    System.Drawing.Pen pen1 = new System.Drawing.Pen(System.Drawing.Color.FromArgb(0xd2, 0xd2, 0xd2));
                    pen1.Width = 0.5F;

                    // The background band runs from the left margin to the right edge and from the
                    // top to just above the bottom margin. It is wider than the axis rectangle,
                    // which starts at _Int32UpMargin and stops 3 + _Int32RightMargin short of the
                    // right edge.
                    System.Drawing.Rectangle RectCoordinateAxis = new System.Drawing.Rectangle(_Int32LeftMargin, 0, width - _Int32LeftMargin, height - 3 - _Int32BottomMargin);
                    System.Drawing.SolidBrush backWaveColor = new System.Drawing.SolidBrush(System.Drawing.Color.FromArgb(220, 238, 255));
                    backBufferGraphics.FillRectangle(backWaveColor, RectCoordinateAxis);

                    switch (App.PRTWaveParaMsg.EAnalyseWaveType)
                    {
                        case AnalyseWaveType.Spectrum:
                            System.Drawing.Rectangle RectCoordinateAxis1 = new System.Drawing.Rectangle(_Int32LeftMargin, _Int32UpMargin, width - 3 - _Int32RightMargin - _Int32LeftMargin, height - 3 - _Int32UpMargin - _Int32BottomMargin);
                            CalculateRadio(RectCoordinateAxis1, 0);
                            DrawSpectrumCoordinate(backBufferGraphics, pen1, RectCoordinateAxis1);
                            DrawSpectrumWave(backBufferGraphics, pen1, RectCoordinateAxis1);

                            // The first draw after InitSpectrum seeds the readouts from index 0
                            // without drawing cursors. The readouts sent below then hold the main
                            // peak and the index-0 values.
                            if (m_SpectrumisFirst)
                            {
                                m_SpectrumisFirst = false;
                                CalSpectrumData(0);
                            }
                            else
                            {
                                // The guide line uses the light grey axis pen at the last mouse X.
                                backBufferGraphics.DrawLine(pen1, new System.Drawing.PointF((float)_DFMouseMoveX, RectCoordinateAxis1.Y), new System.Drawing.PointF((float)_DFMouseMoveX, RectCoordinateAxis1.Y + RectCoordinateAxis1.Height));
                                //鼠标移动改变频谱值
                                int nMouseindex = (int)((_DFMouseMoveX - RectCoordinateAxis1.X) / (_LFpixelRadioX));
                                // Uses the same pixel-to-index mapping as the mouse handlers, with
                                // the ratio just set by CalculateRadio.
                                if (nMouseindex >= 0 && nMouseindex < _Int32SampleNumber)
                                {
                                    // The label box is 24 px tall, centred on the curve height at
                                    // that index, then clamped so it stays between the axis top
                                    // and bottom.
                                    int nPointY = (int)(RectCoordinateAxis1.Y + (_FmaxY - FAYData[nMouseindex]) * _LFpixelRadioY);
                                    int nPointWidth = 100;
                                    System.Drawing.RectangleF rectFre = new System.Drawing.RectangleF((float)_DFMouseMoveX, (float)nPointY - 12, nPointWidth, 24);
                                    if (rectFre.Y < RectCoordinateAxis1.Y)
                                        rectFre.Y = RectCoordinateAxis1.Y;
                                    if (rectFre.Y + rectFre.Height > RectCoordinateAxis1.Bottom)
                                        rectFre.Y = RectCoordinateAxis1.Bottom - rectFre.Height;
                                    // The label always shows m_fF as a whole number of hertz,
                                    // independent of the unit chosen for the axis.
                                    string strTmp = ((int)m_fF).ToString();
                                    strTmp += "Hz";
                                    StringFormat numberStringFormat = new StringFormat(StringFormatFlags.NoWrap);
                                    numberStringFormat.LineAlignment = StringAlignment.Near;
                                    numberStringFormat.Alignment = StringAlignment.Near;
                                    // Within 80 px of the axis's right end, the label moves to the
                                    // left of the guide and aligns right, so the 100 px box stays
                                    // inside the axis.
                                    if ((RectCoordinateAxis1.X + RectCoordinateAxis1.Width - _DFMouseMoveX) < 80)
                                    {
                                        rectFre = new System.Drawing.RectangleF((float)_DFMouseMoveX - nPointWidth, (float)nPointY - 12, nPointWidth, 24);
                                        numberStringFormat.LineAlignment = StringAlignment.Far;
                                        numberStringFormat.Alignment = StringAlignment.Far;
                                    }
                                    float fontSize = ShareElement.GetSuitableFontSize(backBufferGraphics, "微软雅黑", strTmp, new System.Drawing.Rectangle((int)rectFre.X, (int)rectFre.Y, (int)rectFre.Width, (int)rectFre.Height), 12f, 1f);
                                    backBufferGraphics.DrawString(strTmp, new System.Drawing.Font("微软雅黑", fontSize, System.Drawing.FontStyle.Bold | System.Drawing.FontStyle.Underline), new System.Drawing.SolidBrush(System.Drawing.Color.Red), rectFre, numberStringFormat);
                                }
                                //绘制固定光标
                                if (m_nFixSubScript != -1)
                                {
                                    System.Drawing.Pen drawpen = new System.Drawing.Pen(System.Drawing.Color.Red);
                                    // The fixed cursor's X comes from its stored index, so it
                                    // keeps its data position when the width or scale changes.
                                    float fX = (float)(m_nFixSubScript * _LFpixelRadioX + RectCoordinateAxis1.X);
                                    backBufferGraphics.DrawLine(drawpen, new System.Drawing.PointF(fX, RectCoordinateAxis1.Y), new System.Drawing.PointF(fX, RectCoordinateAxis1.Y + RectCoordinateAxis1.Height));
                                }

                            }
                            {
                                MainWindow mw = System.Windows.Application.Current.MainWindow as MainWindow;
                                if (null != mw && null != mw.myMainView)
                                {
                                    // Readouts go to the main view on every spectrum draw,
                                    // including the first one seeded from index 0. A missing main
                                    // window or view skips this step.
                                    mw.myMainView.curveStaff.AnalyseDisplayView.UpDataAnalyseWaveCalMsg(m_fFmax, m_fF, m_fFA, m_fFDFre, m_fDLen);
                                }
                            }
                            break;
                        case AnalyseWaveType.Phase:
                            System.Drawing.Rectangle RectCoordinateAxis2 = new System.Drawing.Rectangle(_Int32LeftMargin, _Int32UpMargin, width - 3 - _Int32RightMargin - _Int32LeftMargin, height - 3 - _Int32UpMargin - _Int32BottomMargin);
                            CalculateRadio(RectCoordinateAxis2, 2);
                            DrawPhaseCoordinateAxis(backBufferGraphics, pen1, RectCoordinateAxis2);
                            // After the curve, a guide line is drawn only when the stored mouse X
                            // lies horizontally inside the axis; the test point sits one pixel
                            // below the top edge.
                            DrawPhaseWave(backBufferGraphics, pen1, RectCoordinateAxis2);
                            //绘制觅线
                            if (RectCoordinateAxis2.Contains((int)_DFMouseMoveX, RectCoordinateAxis2.Y + 1))
                                backBufferGraphics.DrawLine(pen1, new System.Drawing.PointF((float)_DFMouseMoveX, (float)RectCoordinateAxis2.Y), new System.Drawing.PointF((float)_DFMouseMoveX, (float)RectCoordinateAxis2.Y + RectCoordinateAxis2.Height));
                            break;
                        
                        default:
                            break;
                    }

                    backBufferGraphics.Flush();
                    backBufferGraphics.Dispose();
                }

            }
            // The dirty rect covers the whole bitmap, since everything was redrawn.
            _waveBitmap.AddDirtyRect(new System.Windows.Int32Rect(0,
                0, width, height));
            _waveBitmap.Unlock();
        }
        /// <summary>
        /// 绘制水平刻度
        /// </summary>
        /// <param name="backBufferGraphics"></param>
        /// <param name="pen"></param>
        /// <param name="RectAxis"></param>
        private void DrawHScale(System.Drawing.Graphics backBufferGraphics, System.Drawing.Pen pen, System.Drawing.Rectangle RectAxis)
        {
            // Draws the horizontal scale for the phase view, called from DrawPhaseCoordinateAxis.
            // The zero mark sits at the pile head's pixel position, nStickHead * _LFpixelRadioX.
            // Major ticks every (width - 5) / 10 pixels run left with negative labels and right
            // with positive labels, each with minor ticks. Partial minor ticks fill the space
            // beyond the last major tick at either end. Only the Length and Time look modes draw
            // anything.
            System.Drawing.StringFormat numberStringFormat = new System.Drawing.StringFormat(System.Drawing.StringFormatFlags.NoWrap);
            numberStringFormat.LineAlignment = System.Drawing.StringAlignment.Center;
            numberStringFormat.Alignment = System.Drawing.StringAlignment.Far;
            System.Drawing.StringFormat numberStringFormat1 = new System.Drawing.StringFormat(System.Drawing.StringFormatFlags.NoWrap);
            numberStringFormat1.LineAlignment = System.Drawing.StringAlignment.Center;
            numberStringFormat1.Alignment = System.Drawing.StringAlignment.Near;
            if (_eLookMode == LookMode.Length)
            {

                int ntest = nStickHead;
                #region 长度模式
                //-------------------------显示单位坐标
                string strUnit = "m";
                System.Drawing.RectangleF rct = new System.Drawing.RectangleF(RectAxis.X + RectAxis.Width, RectAxis.Y + RectAxis.Height - 5, 30, 20);
                float num8Size = ShareElement.GetSuitableFontSize(backBufferGraphics, "微软雅黑", strUnit, new System.Drawing.Rectangle((int)rct.X, (int)rct.Y, (int)rct.Width, (int)rct.Height), 12f, 1f);
                backBufferGraphics.DrawString(strUnit, new System.Drawing.Font("微软雅黑", num8Size), new System.Drawing.SolidBrush(System.Drawing.Color.Black), rct, numberStringFormat1);

                //-------------------------显示坐标刻度
                float m_FMax = _Int32SampleNumber * _FSampleInterval * nVInside / 2000000f;//最大有单位的值
                // Depth range in metres: samples times interval in us, divided by 1e6, times wave
                // speed, then halved. For example, 1024 samples at 10 us and 3600 m/s give 18.432
                // m.
                _FmaxX = m_FMax;

                // The value per major tick truncates the range to an integer first: 18.432 m gives
                // 18 / 10 = 1.8. Ranges below 10 give fractional steps and ranges below 1 give 0.
                float dScaleWidth = (float)((Int32)(_FmaxX) / 10f);
                // The zero point is offset by the pile head index, so the labels count from the
                // pile head position, not from the axis start.
                float dRPointX = (float)(ntest * _LFpixelRadioX);//pileHead 在显示界面上的位移

                // Major tick spacing in pixels is fixed at a tenth of the width less 5 px,
                // whatever the range; for example, a 505 px axis gives 50 px per tick.
                float dScaleValueWidth = (float)((RectAxis.Width - 5) / 10f);

                backBufferGraphics.DrawLine(pen, new System.Drawing.PointF(RectAxis.X + dRPointX, RectAxis.Y + RectAxis.Height),
                        new System.Drawing.PointF(RectAxis.X + dRPointX, RectAxis.Y + RectAxis.Height + _Int32AxisScaleLength));

                // The zero label's box ends 8 px right of its tick, while the other labels' boxes
                // end 20 px right; all are right-aligned.
                System.Drawing.RectangleF rectRatioValue = new System.Drawing.RectangleF(RectAxis.X + dRPointX - 32, RectAxis.Y + RectAxis.Height + _Int32AxisScaleLength - 2, 40, 20);
                num8Size = ShareElement.GetSuitableFontSize(backBufferGraphics, "微软雅黑",
                    "0",
                    new System.Drawing.Rectangle((int)rectRatioValue.X, (int)rectRatioValue.Y, (int)rectRatioValue.Width,
                    (int)rectRatioValue.Height), 12f, 1f);
                backBufferGraphics.DrawString("0", new System.Drawing.Font("微软雅黑",
                    num8Size), new System.Drawing.SolidBrush(System.Drawing.Color.Black),
                    rectRatioValue, numberStringFormat);
                //由0值方向画刻度

                float dRPointXTmp = (float)(dRPointX - (dScaleValueWidth));//当前值下的X
                int scaleNum = 1;//由0到当前值的刻度
                // Walks left from one step before the zero point while still inside the axis,
                // labelling -1, -2 steps and so on. Each major tick carries four shorter ticks to
                // its right.
                while (dRPointXTmp > 0)
                {
                    backBufferGraphics.DrawLine(pen, new System.Drawing.PointF(RectAxis.X + dRPointXTmp, RectAxis.Y + RectAxis.Height),
                    new System.Drawing.PointF(RectAxis.X + dRPointXTmp, RectAxis.Y + RectAxis.Height + _Int32AxisScaleLength));
                    //---------------绘制刻度坐标
                    rectRatioValue = new System.Drawing.RectangleF(RectAxis.X + dRPointXTmp - 20, RectAxis.Y + RectAxis.Height + _Int32AxisScaleLength - 2, 40, 20);
                    string strValue = (0 - dScaleWidth * scaleNum).ToString("F");
                    num8Size = ShareElement.GetSuitableFontSize(backBufferGraphics, "微软雅黑", strValue,
                        new System.Drawing.Rectangle((int)rectRatioValue.X, (int)rectRatioValue.Y, (int)rectRatioValue.Width,
                        (int)rectRatioValue.Height), 12f, 1f);
                    backBufferGraphics.DrawString(strValue,
                        new System.Drawing.Font("微软雅黑", num8Size),
                        new System.Drawing.SolidBrush(System.Drawing.Color.Black),
                        rectRatioValue, numberStringFormat);
                    //----------绘制每个刻度的细xian
                    for (int i = 0; i < 5; i++)
                    {
                        backBufferGraphics.DrawLine(pen, new System.Drawing.PointF(RectAxis.X + dRPointXTmp + dScaleValueWidth / 5 * i, RectAxis.Y + RectAxis.Height),
                        new System.Drawing.PointF(RectAxis.X + dRPointXTmp + dScaleValueWidth / 5 * i, RectAxis.Y + RectAxis.Height + _Int32AxisScaleLength - 2));
                    }
                    scaleNum++;
                    dRPointXTmp -= dScaleValueWidth;
                }
                #region 确保最左侧第一个格子是完整的
                //---最左侧的一个细格，长度经常不一致
                dRPointXTmp += dScaleValueWidth;
                // The preceding addition undoes the last decrement, so dRPointXTmp is back on the
                // leftmost major tick, or on the zero point when none was drawn. Minor ticks then
                // continue leftward to the axis start if more than one minor step of room remains.
                if (dRPointXTmp > dScaleValueWidth / 5)
                {
                    float dRPointXTmp1 = dRPointXTmp - dScaleValueWidth / 5;
                    while (dRPointXTmp1 > 0)
                    {
                        backBufferGraphics.DrawLine(pen, new System.Drawing.PointF(RectAxis.X + dRPointXTmp1, RectAxis.Y + RectAxis.Height),
                        new System.Drawing.PointF(RectAxis.X + dRPointXTmp1, RectAxis.Y + RectAxis.Height + _Int32AxisScaleLength - 2));
                        dRPointXTmp1 -= dScaleValueWidth / 5;
                    }
                }
                #endregion
                //=======================从0值方向画刻度
                dRPointXTmp = (float)(dRPointX + (dScaleValueWidth));//当前值下的X+一个格
                scaleNum = 1;
                // Walks right, allowing a tick exactly at the right end within 1e-6. Here the
                // minor ticks sit to the left of each major tick, filling the gap back toward the
                // previous one.
                while (dRPointXTmp < RectAxis.Width || Math.Abs(dRPointXTmp - RectAxis.Width) < 1e-06)
                {
                    backBufferGraphics.DrawLine(pen, new System.Drawing.PointF(RectAxis.X + dRPointXTmp, RectAxis.Y + RectAxis.Height),
                    new System.Drawing.PointF(RectAxis.X + dRPointXTmp, RectAxis.Y + RectAxis.Height + _Int32AxisScaleLength));
                    //---------------绘制刻度坐标
                    rectRatioValue = new System.Drawing.RectangleF(RectAxis.X + dRPointXTmp - 20, RectAxis.Y + RectAxis.Height + _Int32AxisScaleLength - 2, 40, 20);
                    string strValue = (dScaleWidth * scaleNum).ToString("F");
                    num8Size = ShareElement.GetSuitableFontSize(backBufferGraphics, "微软雅黑", strValue,
                        new System.Drawing.Rectangle((int)rectRatioValue.X, (int)rectRatioValue.Y, (int)rectRatioValue.Width,
                        (int)rectRatioValue.Height), 12f, 1f);
                    backBufferGraphics.DrawString(strValue,
                        new System.Drawing.Font("微软雅黑", num8Size),
                        new System.Drawing.SolidBrush(System.Drawing.Color.Black),
                        rectRatioValue, numberStringFormat);
                    //----------绘制每个刻度的细xian
                    for (int i = 0; i < 5; i++)
                    {
                        backBufferGraphics.DrawLine(pen, new System.Drawing.PointF(RectAxis.X + dRPointXTmp - dScaleValueWidth / 5 * i, RectAxis.Y + RectAxis.Height),
                        new System.Drawing.PointF(RectAxis.X + dRPointXTmp - dScaleValueWidth / 5 * i, RectAxis.Y + RectAxis.Height + _Int32AxisScaleLength - 2));
                    }
                    scaleNum++;
                    dRPointXTmp += dScaleValueWidth;
                }

                #region 确保最右侧的一个格子是完整的
                //---最右侧的一个细格，长度经常不一致
                dRPointXTmp -= dScaleValueWidth;
                // Back on the rightmost major tick. If it is not on the right edge, minor ticks
                // continue rightward up to the edge.
                if (Math.Abs(dRPointXTmp - RectAxis.Width) >= 1e-06)
                {
                    float dRPointXTmp1 = (float)(dRPointXTmp + dScaleValueWidth / 5f);
                    while (dRPointXTmp1 < RectAxis.Width || Math.Abs(dRPointXTmp1 - RectAxis.Width) < 1e-06)
                    {
                        backBufferGraphics.DrawLine(pen, new System.Drawing.PointF(RectAxis.X + dRPointXTmp1, RectAxis.Y + RectAxis.Height),
                            new System.Drawing.PointF(RectAxis.X + dRPointXTmp1, RectAxis.Y + RectAxis.Height + _Int32AxisScaleLength - 2));
                        dRPointXTmp1 += dScaleValueWidth / 5;
                    }
                }
                #endregion
                #endregion
            }
            if (_eLookMode == LookMode.Time)
            {

                // ComputeUnit must run first, because it resets Unit and m_ndividedby from the
                // total time, and _FmaxX is divided by that divisor next. CalculateRadio resets
                // _FmaxX before each draw, so the division does not accumulate.
                ComputeUnit();//确定Unit

                #region 时间模式
                //------------------显示单位
                float num8Size = 0;
                System.Drawing.RectangleF rct2;

                _FmaxX /= m_ndividedby;
                float dRPointX =(float)( nStickHead * _LFpixelRadioX);//pileHead 在显示界面上的位移
                float dScaleWidth = (float)((RectAxis.Width - 5) / 10f);//每格的像素宽度
                // For example, 10240 us total becomes 10.24 ms, and (int)10.24 / 10 gives 1.00 ms
                // per major tick; labels use two decimals.
                float dScaleValue = (float)((Int32)(_FmaxX) / 10f);//每格的刻度值
                backBufferGraphics.DrawLine(pen, new System.Drawing.PointF(RectAxis.X + dRPointX, RectAxis.Y + RectAxis.Height),
                        new System.Drawing.PointF(RectAxis.X + dRPointX, RectAxis.Y + RectAxis.Height + _Int32AxisScaleLength));
                System.Drawing.RectangleF rectRatioValue = new System.Drawing.RectangleF(RectAxis.X + dRPointX - 32, RectAxis.Y + RectAxis.Height + _Int32AxisScaleLength - 2, 40, 18);
                num8Size = ShareElement.GetSuitableFontSize(backBufferGraphics, "微软雅黑",
                    "0",
                    new System.Drawing.Rectangle((int)rectRatioValue.X, (int)rectRatioValue.Y, (int)rectRatioValue.Width,
                    (int)rectRatioValue.Height), 12f, 1f);
                backBufferGraphics.DrawString("0", new System.Drawing.Font("微软雅黑",
                    num8Size), new System.Drawing.SolidBrush(System.Drawing.Color.Black),
                    rectRatioValue, numberStringFormat);

                float dRPointXTmp = (float)(dRPointX - (dScaleWidth));//当前值下的X
                int scaleNum = 1;//由0到当前值的刻度
                while (dRPointXTmp > 0)
                {
                    backBufferGraphics.DrawLine(pen, new System.Drawing.PointF(RectAxis.X + dRPointXTmp, RectAxis.Y + RectAxis.Height),
                    new System.Drawing.PointF(RectAxis.X + dRPointXTmp, RectAxis.Y + RectAxis.Height + _Int32AxisScaleLength));
                    //---------------绘制刻度坐标
                    rectRatioValue = new System.Drawing.RectangleF(RectAxis.X + dRPointXTmp - 20, RectAxis.Y + RectAxis.Height + _Int32AxisScaleLength - 2, 40, 18);
                    string strValue = (0 - dScaleValue * scaleNum).ToString("f2");
                    num8Size = ShareElement.GetSuitableFontSize(backBufferGraphics, "微软雅黑", strValue,
                        new System.Drawing.Rectangle((int)rectRatioValue.X, (int)rectRatioValue.Y, (int)rectRatioValue.Width,
                        (int)rectRatioValue.Height), 12f, 1f);
                    backBufferGraphics.DrawString(strValue,
                        new System.Drawing.Font("微软雅黑", num8Size),
                        new System.Drawing.SolidBrush(System.Drawing.Color.Black),
                        rectRatioValue, numberStringFormat);
                    //----------绘制每个刻度的细xian
                    for (int i = 0; i < 5; i++)
                    {
                        backBufferGraphics.DrawLine(pen, new System.Drawing.PointF(RectAxis.X + dRPointXTmp + dScaleWidth / 5 * i, RectAxis.Y + RectAxis.Height),
                        new System.Drawing.PointF(RectAxis.X + dRPointXTmp + dScaleWidth / 5 * i, RectAxis.Y + RectAxis.Height + _Int32AxisScaleLength - 2));
                    }
                    scaleNum++;
                    dRPointXTmp -= dScaleWidth;
                }

                #region 确保最左侧第一个格子是完整的
                //---最左侧的一个细格，长度经常不一致
                dRPointXTmp += dScaleWidth;
                if (dRPointXTmp > dScaleWidth / 5)
                {
                    float dRPointXTmp1 = dRPointXTmp - dScaleWidth / 5;
                    while (dRPointXTmp1 > 0)
                    {
                        backBufferGraphics.DrawLine(pen, new System.Drawing.PointF(RectAxis.X + dRPointXTmp1, RectAxis.Y + RectAxis.Height),
                        new System.Drawing.PointF(RectAxis.X + dRPointXTmp1, RectAxis.Y + RectAxis.Height + _Int32AxisScaleLength - 2));
                        dRPointXTmp1 -= dScaleWidth / 5;
                    }
                }
                #endregion
                //=======================从0值方向画刻度
                dRPointXTmp =(float)( dRPointX + (dScaleWidth));//当前值下的X+一个格
                scaleNum = 1;
                while (dRPointXTmp < RectAxis.Width || Math.Abs(dRPointXTmp - RectAxis.Width) < 1e-06)
                {
                    backBufferGraphics.DrawLine(pen, new System.Drawing.PointF(RectAxis.X + dRPointXTmp, RectAxis.Y + RectAxis.Height),
                    new System.Drawing.PointF(RectAxis.X + dRPointXTmp, RectAxis.Y + RectAxis.Height + _Int32AxisScaleLength));
                    //---------------绘制刻度坐标
                    rectRatioValue = new System.Drawing.RectangleF(RectAxis.X + dRPointXTmp - 20, RectAxis.Y + RectAxis.Height + _Int32AxisScaleLength - 2, 40, 18);
                    // The last label moves 10 px left when no further major tick fits, pulling it
                    // away from the right edge and the unit label drawn there.
                    if (dRPointXTmp + dScaleWidth > RectAxis.Width)
                    {
                        rectRatioValue.X = rectRatioValue.X - 10;
                    }
                    string strValue = ((dScaleValue * scaleNum)).ToString("f2");
                    num8Size = ShareElement.GetSuitableFontSize(backBufferGraphics, "微软雅黑",
                         strValue,
                        new System.Drawing.Rectangle((int)rectRatioValue.X, (int)rectRatioValue.Y, (int)rectRatioValue.Width,
                        (int)rectRatioValue.Height), 12f, 1f);
                    backBufferGraphics.DrawString(strValue,
                        new System.Drawing.Font("微软雅黑", num8Size),
                        new System.Drawing.SolidBrush(System.Drawing.Color.Black),
                        rectRatioValue, numberStringFormat);
                    //----------绘制每个刻度的细xian
                    for (int i = 0; i < 5; i++)
                    {
                        backBufferGraphics.DrawLine(pen, new System.Drawing.PointF(RectAxis.X + dRPointXTmp - dScaleWidth / 5 * i, RectAxis.Y + RectAxis.Height),
                        new System.Drawing.PointF(RectAxis.X + dRPointXTmp - dScaleWidth / 5 * i, RectAxis.Y + RectAxis.Height + _Int32AxisScaleLength - 2));
                    }
                    scaleNum++;
                    dRPointXTmp += dScaleWidth;
                }

                #region 确保最右侧的一个格子是完整的
                //---最右侧的一个细格，长度经常不一致
                dRPointXTmp -= dScaleWidth;
                if (Math.Abs(dRPointXTmp - RectAxis.Width) >= 1e-06)
                {
                    float dRPointXTmp1 = (float)(dRPointXTmp + dScaleWidth / 5f);
                    while (dRPointXTmp1 < RectAxis.Width || Math.Abs(dRPointXTmp1 - RectAxis.Width) < 1e-06)
                    {
                        backBufferGraphics.DrawLine(pen, new System.Drawing.PointF(RectAxis.X + dRPointXTmp1, RectAxis.Y + RectAxis.Height),
                            new System.Drawing.PointF(RectAxis.X + dRPointXTmp1, RectAxis.Y + RectAxis.Height + _Int32AxisScaleLength - 2));
                        dRPointXTmp1 += dScaleWidth / 5;
                    }
                }
                #endregion


                // The unit label goes just right of the axis end, near the axis line, aligned
                // left.
                rct2 = new System.Drawing.RectangleF(RectAxis.X + RectAxis.Width, RectAxis.Y + RectAxis.Height - 5, 30, 20);
                num8Size = ShareElement.GetSuitableFontSize(backBufferGraphics, "微软雅黑",
                    Unit, new System.Drawing.Rectangle((int)rct2.X, (int)rct2.Y,
                    (int)rct2.Width, (int)rct2.Height), 12f, 1f);
                backBufferGraphics.DrawString(
                Unit,
                new System.Drawing.Font("微软雅黑", num8Size),
                new System.Drawing.SolidBrush(System.Drawing.Color.Black),
                rct2, numberStringFormat1);
                #endregion
            }

        }
        /// <summary>
        /// 计算 显示单位
        /// </summary>
        private void ComputeUnit()
        {
            // Picks the largest of us, ms and s that keeps the total time at or above 1, dividing
            // by 1000 per step. For example, 1024 samples at 10 us is 10240 us, giving ms and
            // divisor 1000, while 2000000 us gives s and 1000000. Reaching s stops the loop even
            // when the value is still 1000 or more.
            Unit = "us";
            m_ndividedby = 1;
            float fTimeDepth = _Int32SampleNumber * _FSampleInterval;//all time
            while (fTimeDepth >= 1000f)
            {
                fTimeDepth /= 1000f;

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
                    break;
                }
            }
        }
        //绘制坐标轴
        private void DrawPhaseCoordinateAxis(System.Drawing.Graphics backBufferGraphics, System.Drawing.Pen pen, System.Drawing.Rectangle RectAxis)
        {
            #region 绘制Y轴
            // Draws the phase axes: the Y and X lines, a mid line in the configured colour and
            // style, small arrowheads at the top of Y and the right end of X, and five Y labels.
            // It then draws the horizontal scale through DrawHScale. The mid line is the zero
            // level for phase values and the reference for FillWave.
            backBufferGraphics.DrawLine(pen, new System.Drawing.PointF((float)RectAxis.X, (float)RectAxis.Y),
                new System.Drawing.PointF((float)(RectAxis.X), (float)(RectAxis.Y + RectAxis.Height)));
            #endregion
            #region  画X的线
            backBufferGraphics.DrawLine(pen, new System.Drawing.PointF((float)RectAxis.X, (float)(RectAxis.Y + RectAxis.Height)),
                new System.Drawing.PointF((float)(RectAxis.X + RectAxis.Width), (float)(RectAxis.Y + RectAxis.Height)));
            #endregion
            #region 画Y轴虚线背景栅格
            System.Drawing.Pen pen1 = new System.Drawing.Pen(App.PRTSystemSetData.MidLineColor);
            // MidLineType 0 gives a solid mid line; any other value gives a dashed one with a dash
            // offset of 8.
            if (App.PRTSystemSetData.MidLineType == 0)
            {
                pen1.DashStyle = System.Drawing.Drawing2D.DashStyle.Solid;
            }
            else
            {
                pen1.DashStyle = System.Drawing.Drawing2D.DashStyle.Dash;
                pen1.DashOffset = 8;
            }
            backBufferGraphics.DrawLine(pen1, new System.Drawing.PointF((float)RectAxis.X, (float)(RectAxis.Y + RectAxis.Height / 2)),
                new System.Drawing.PointF((float)(RectAxis.X + RectAxis.Width), (float)(RectAxis.Y + RectAxis.Height / 2)));
            #endregion
            #region Y坐标
            backBufferGraphics.DrawLine(pen, new System.Drawing.PointF((float)RectAxis.X, (float)RectAxis.Y),
                new System.Drawing.PointF((float)(RectAxis.X - 2), (float)(RectAxis.Y + 3)));
            backBufferGraphics.DrawLine(pen, new System.Drawing.PointF((float)RectAxis.X, (float)RectAxis.Y),
                new System.Drawing.PointF((float)(RectAxis.X + 2), (float)(RectAxis.Y + 3)));
            backBufferGraphics.DrawLine(pen, new System.Drawing.PointF((float)(RectAxis.X + RectAxis.Width), (float)(RectAxis.Y + RectAxis.Height)),
                new System.Drawing.PointF((float)(RectAxis.X + RectAxis.Width - 3), (float)(RectAxis.Y + RectAxis.Height - 2)));
            backBufferGraphics.DrawLine(pen, new System.Drawing.PointF((float)(RectAxis.X + RectAxis.Width), (float)(RectAxis.Y + RectAxis.Height)),
                new System.Drawing.PointF((float)(RectAxis.X + RectAxis.Width - 3), (float)(RectAxis.Y + RectAxis.Height + 2)));
            System.Drawing.StringFormat numberStringFormat = new System.Drawing.StringFormat(System.Drawing.StringFormatFlags.NoWrap);
            numberStringFormat.LineAlignment = System.Drawing.StringAlignment.Center;
            numberStringFormat.Alignment = System.Drawing.StringAlignment.Far;
            //绘制5个刻度 0到5刻度的一半长度
            float height = (float)((RectAxis.Height - _Int32AxisArowLength) / 4.0);
            float num = _FmaxY;
            for (int sitedraw = 0; sitedraw < 5; sitedraw++)
            {
                if (sitedraw != 0 && sitedraw != 4)
                    backBufferGraphics.DrawLine(pen, new System.Drawing.PointF((float)RectAxis.X, height * sitedraw + RectAxis.Y + _Int32AxisArowLength),
                        new System.Drawing.PointF((float)(RectAxis.X - _Int32AxisScaleLength), height * sitedraw + RectAxis.Y + _Int32AxisArowLength));
                // The label base is fixed at 90 regardless of _FmaxY, so the labels read 90.00,
                // 45.00, 0, -45.00 and -90.00 from top to bottom.
                num = 90;
                if (num <= 1e-09)
                    continue;
                
                string strTemp = num.ToString("f2");
                // Labels are right-aligned in a 78 px box ending 2 px left of the axis and centred
                // on their tick. The top label's box instead starts at the axis top.
                System.Drawing.RectangleF scaleRect = new System.Drawing.RectangleF((float)(RectAxis.X - 80), height * sitedraw + RectAxis.Y + _Int32AxisArowLength - 6, 78, 12);
                switch (sitedraw)
                {
                    case 0:
                        scaleRect = new System.Drawing.RectangleF((float)(RectAxis.X - 80), (float)RectAxis.Y, 78, 12);
                        strTemp = num.ToString("f2");
                        break;
                    case 1:
                        strTemp = (num / 2f).ToString("f2");
                        break;
                    case 2:
                        strTemp = (0).ToString();
                        break;
                    case 3:
                        strTemp = (num / -2).ToString("f2");
                        break;
                    case 4:
                        strTemp = (num / -1).ToString("f2");
                        break;
                    default:
                        break;
                }
                backBufferGraphics.DrawString(strTemp, new System.Drawing.Font("微软雅黑", 9f), new System.Drawing.SolidBrush(System.Drawing.Color.Black), scaleRect, numberStringFormat);
            }
            #endregion
            //绘制水平刻度
            DrawHScale(backBufferGraphics, pen, RectAxis);
        }
     
        /// <summary>
        /// Draws the phase curve as straight segments between consecutive points 0 to N /
        /// m_nPhaseRefineIndex - 1 in the configured wave colour. It then passes the collected
        /// points to FillWave for the chosen fill. Nothing is drawn when the data are invalid or
        /// the vertical ratio is 0.
        /// </summary>
        private void DrawPhaseWave(System.Drawing.Graphics backBufferGraphics, System.Drawing.Pen pen, System.Drawing.Rectangle RectAxis)
        {
            if (CheckParaOK() && (_LFpixelRadioY > 1e-09))
            {


                int nPointNum = 1;

                System.Collections.Generic.List<System.Drawing.PointF> LlocPointF = new System.Collections.Generic.List<PointF>();
                for (int LocPaintF = nPointNum; LocPaintF < _Int32SampleNumber / m_nPhaseRefineIndex; LocPaintF += nPointNum)
                {
                    int nLink = LocPaintF - nPointNum;
                    int nPri = LocPaintF;
                    System.Drawing.PointF pointf1 = new System.Drawing.PointF((float)(RectAxis.X + _LFpixelRadioX * (LocPaintF - nPointNum)),
                        (float)(RectAxis.Y + (_FmaxY - FAYData[nLink]) * _LFpixelRadioY));
                    System.Drawing.PointF pointf2 = new System.Drawing.PointF((float)(RectAxis.X + _LFpixelRadioX * LocPaintF),
                        (float)(RectAxis.Y + (_FmaxY - FAYData[nPri]) * _LFpixelRadioY));

                    pointf1.Y = (float)pointf1.Y + _FDHeight;
                    pointf2.Y = (float)pointf2.Y + _FDHeight;
                    // Each segment adds its start point and the last segment also adds its end
                    // point, so LlocPointF holds every displayed point once in X order. FillWave
                    // needs that order to find runs above or below the mid line.
                    LlocPointF.Add(pointf1);
                    if (LocPaintF + nPointNum >= _Int32SampleNumber / m_nPhaseRefineIndex)
                    {
                        LlocPointF.Add(pointf2);
                    }
                    System.Drawing.Pen pen2 = new System.Drawing.Pen(App.PRTSystemSetData.WaveColor);

                    backBufferGraphics.DrawLine(pen2, pointf1, pointf2);
                }

                FillWave(backBufferGraphics, RectAxis, LlocPointF, _EfillMode);

            }
        }
        /// <summary>
        /// Draws the spectrum curve from the axis bottom, value 0, up to the top, value _FmaxY, as
        /// segments between consecutive bins, then optionally fills beneath it.
        /// </summary>
        private void DrawSpectrumWave(System.Drawing.Graphics backBufferGraphics, System.Drawing.Pen pen, System.Drawing.Rectangle RectAxis)
        {
            if (CheckParaOK() && (_LFpixelRadioY > 1e-09))
            {
                int nPointNum = 1;
                System.Collections.Generic.List<System.Drawing.PointF> LlocPointF = new System.Collections.Generic.List<PointF>();
                LlocPointF.Clear();
                // Only the first N / (2 * _Int32Pinhua) bins are drawn, matching the width ratio
                // from CalculateRadio; for example, 1024 samples and refinement 8 draw 64 points.
                for (int LocPaintF = nPointNum; LocPaintF < _Int32SampleNumber / (2 * _Int32Pinhua); LocPaintF += nPointNum)
                {
                    int nLink = LocPaintF - nPointNum;
                    int nPri = LocPaintF;
                    System.Drawing.PointF pointf1 = new System.Drawing.PointF((float)(RectAxis.X + _LFpixelRadioX * (LocPaintF - nPointNum)),
                        (float)(RectAxis.Y + (_FmaxY - FAYData[nLink]) * _LFpixelRadioY));
                    System.Drawing.PointF pointf2 = new System.Drawing.PointF((float)(RectAxis.X + _LFpixelRadioX * LocPaintF),
                        (float)(RectAxis.Y + (_FmaxY - FAYData[nPri]) * _LFpixelRadioY));

                    pointf1.Y = (float)pointf1.Y + _FDHeight;
                    pointf2.Y = (float)pointf2.Y + _FDHeight;
                    LlocPointF.Add(pointf1);
                    if (LocPaintF + nPointNum >= (_Int32SampleNumber / (2 * _Int32Pinhua)))
                    {
                        LlocPointF.Add(pointf2);
                    }
                    System.Drawing.Pen pen2 = new System.Drawing.Pen(App.PRTSystemSetData.WaveColor);

                    backBufferGraphics.DrawLine(pen2, pointf1, pointf2);
                }
                // The spectrum fill is one polygon: down to the axis bottom at the first X, along
                // the curve, and down again at the last X. It fills the whole area under the curve
                // for any fill mode other than Nofill. It indexes the first and last collected
                // points, which exist once at least two bins are drawn.
                if (_EfillMode != FillMode.Nofill)
                {
                    System.Collections.Generic.List<PointF> Llocpointf = new System.Collections.Generic.List<PointF>();
                    Llocpointf.Add(new PointF(LlocPointF[0].X, RectAxis.Y + RectAxis.Height));
                    for (int i = 0; i < LlocPointF.Count; i++)
                    {
                        Llocpointf.Add(LlocPointF[i]);
                    }
                    Llocpointf.Add(new PointF(LlocPointF[LlocPointF.Count - 1].X, RectAxis.Y + RectAxis.Height));
                    System.Drawing.SolidBrush drawbrush = new System.Drawing.SolidBrush(System.Drawing.Color.DeepSkyBlue);
                    backBufferGraphics.FillPolygon(drawbrush, Llocpointf.ToArray(), System.Drawing.Drawing2D.FillMode.Alternate);
                }
            }
        }
        /// <summary>
        /// 获取光谱刻度单位
        /// </summary>
        /// <returns></returns>
        private string GetSpectrumUnit()
        {
            // Chooses the axis unit from _SpectrumMaxX and sets fenmu to match: 6250 Hz gives kHz
            // and 1000, while 500 Hz gives Hz and 1. The returned string and fenmu must stay in
            // step, because DrawSpectrumCoordinate divides by fenmu.
            string strUnit = string.Empty;
            if (_SpectrumMaxX >= 1000000)
            {
                strUnit = "MHz";
                fenmu = 1000000f;
            }
            else if (_SpectrumMaxX >= 1000)
            {
                strUnit = "kHz";
                fenmu = 1000f;
            }
            else
            {
                strUnit = "Hz";
                fenmu = 1f;
            }
            return strUnit;
        }
        /// <summary>
        /// 绘制光谱坐标
        /// </summary>
        /// <param name="backBufferGraphics"></param>
        /// <param name="pen"></param>
        /// <param name="RectAxis"></param>
        private void DrawSpectrumCoordinate(System.Drawing.Graphics backBufferGraphics, System.Drawing.Pen pen, System.Drawing.Rectangle RectAxis)
        {
            // Draws the spectrum X axis with an arrowhead, the unit label below the right end, and
            // frequency ticks with labels. Spectra get no Y axis line or Y labels.
            backBufferGraphics.DrawLine(pen, new System.Drawing.PointF((float)RectAxis.X, (float)(RectAxis.Y + RectAxis.Height)),
                new System.Drawing.PointF((float)(RectAxis.X + RectAxis.Width), (float)(RectAxis.Y + RectAxis.Height)));
            backBufferGraphics.DrawLine(pen, new System.Drawing.PointF((float)(RectAxis.X + RectAxis.Width), (float)(RectAxis.Y + RectAxis.Height)),
                new System.Drawing.PointF((float)(RectAxis.X + RectAxis.Width - 3), (float)(RectAxis.Y + RectAxis.Height - 2)));
            backBufferGraphics.DrawLine(pen, new System.Drawing.PointF((float)(RectAxis.X + RectAxis.Width), (float)(RectAxis.Y + RectAxis.Height)),
                new System.Drawing.PointF((float)(RectAxis.X + RectAxis.Width - 3), (float)(RectAxis.Y + RectAxis.Height + 2)));

            //显示单位
            System.Drawing.StringFormat numberStringFormat = new System.Drawing.StringFormat(StringFormatFlags.NoWrap);
            numberStringFormat.LineAlignment = StringAlignment.Center;
            numberStringFormat.Alignment = StringAlignment.Far;
            System.Drawing.Rectangle unitScaleRect = new System.Drawing.Rectangle(RectAxis.X + RectAxis.Width - 30,
                RectAxis.Y + RectAxis.Height + 4, 30, 20);
            float fontSize = ShareElement.GetSuitableFontSize(backBufferGraphics, "微软雅黑", _SpectrumUnit, unitScaleRect, 12f, 1f);
            backBufferGraphics.DrawString(_SpectrumUnit, new System.Drawing.Font("微软雅黑", fontSize), new System.Drawing.SolidBrush(System.Drawing.Color.Black), (System.Drawing.RectangleF)unitScaleRect, numberStringFormat);
            #region 横坐标上画刻度
            // The initial step is 1 in kHz, or 100 in Hz or MHz. pos2 counts how many whole steps
            // fit in the range.
            float num1 = 1f;//刻度间隔
            int pos2 = 1;
            if (fenmu == 1000f)
            {
                num1 = 1f;
                pos2 = (int)Math.Floor(_SpectrumMaxX / fenmu / num1);
            }
            else
            {
                num1 = 100f;
                pos2 = (int)Math.Floor(_SpectrumMaxX / fenmu / num1);
            }

            float sacle_width = RectAxis.Width / (_SpectrumMaxX / num1 / fenmu);
            if (!double.IsNaN(_SpectrumMaxX))
            {
                // This loop brings the tick count into 5 to 10. Too many ticks doubles the step
                // and rounds it to one significant digit; too few halves it.
                while (pos2 > 10 || pos2 < 5)
                {
                    if (pos2 > 10)
                    {
                        num1 *= 2f;
                        num1 = Convert.ToSingle(num1.ToString("G1"));
                        pos2 = (int)Math.Floor(_SpectrumMaxX / fenmu / num1);
                    }
                    if (pos2 < 5)
                    {
                        num1 /= 2f;
                        pos2 = (int)Math.Floor(_SpectrumMaxX / fenmu / num1);
                    }
                }
                sacle_width = RectAxis.Width / (_SpectrumMaxX / num1 / fenmu);
            }
            // This loop aims for 100 to 200 px per major tick by growing or shrinking the step, in
            // steps of 0.05 for kHz and 100 otherwise.
            while (RectAxis.Width > 0 && (sacle_width < 100f || sacle_width > 200f))
            {
                if (sacle_width < 100f)
                {
                    if (fenmu == 1000f)
                    {
                        if (num1 < 0.05f)
                        {
                            num1 = 0.05f;
                        }
                        else
                        {
                            num1 += 0.05f;
                        }
                    }
                    else
                    {
                        if (num1 < 100f)
                        {
                            num1 = 100f;
                        }
                        else
                        {
                            num1 += 100f;
                        }
                    }


                    pos2 = (int)Math.Floor(_SpectrumMaxX / fenmu / num1);
                    sacle_width = RectAxis.Width / (_SpectrumMaxX / num1 / fenmu);
                }
                //减最好健壮性
                if (sacle_width > 200f)
                {
                    if (fenmu == 1000f)
                    {
                        if (num1 <= 0.05f)
                        {
                            num1 /= 2f;
                        }
                        else
                        {
                            num1 -= 0.05f;
                        }
                    }
                    else
                    {
                        if (num1 <= 100f)
                        {
                            num1 /= 2f;
                        }
                        else
                        {
                            num1 -= 100f;
                        }
                    }
                    pos2 = (int)Math.Floor(_SpectrumMaxX / fenmu / num1);
                    sacle_width = RectAxis.Width / (_SpectrumMaxX / num1 / fenmu);
                }
            }
            // The final step is rounded to one significant digit, which can undo the pixel tuning.
            // For example, 6250 Hz on a 500 px axis starts at a 1 kHz step (80 px) and climbs by
            // 0.05 to about 1.25 to reach 100 px. G1 rounding returns it to 1, so ticks end up 80
            // px apart, six steps from 0.
            num1 = (float)Convert.ToSingle(num1.ToString("G1"));

            pos2 = (int)Math.Floor(_SpectrumMaxX / fenmu / num1);
            sacle_width = RectAxis.Width / (_SpectrumMaxX / num1 / fenmu);

            float sacle_short = sacle_width / 5f;
            // Major ticks run from 0 to pos2. Index 10 gets neither a major tick nor minor ticks,
            // but still gets a label.
            for (int i = 0; i <= pos2; i++)
            {
                if (i != 10)
                {
                    backBufferGraphics.DrawLine(pen,
                        new PointF(RectAxis.X + sacle_width * i, RectAxis.Y + RectAxis.Height),
                        new PointF(RectAxis.X + sacle_width * i, RectAxis.Y + RectAxis.Height + 4));
                }

                if (i != 10)
                {
                    for (int j = 1; j < 5; j++)
                    {
                        backBufferGraphics.DrawLine(pen,
                            new PointF(RectAxis.X + sacle_width * i + sacle_short * j, RectAxis.Y + RectAxis.Height),
                            new PointF(RectAxis.X + sacle_width * i + sacle_short * j, RectAxis.Y + RectAxis.Height + 2));
                    }
                }
                string strTemp = string.Empty;
                if (fenmu == 1000f)
                {
                    strTemp = (i * num1).ToString("f1");
                }
                else
                {
                    strTemp = (i * num1).ToString("f0");
                }
                System.Drawing.StringFormat sf = new System.Drawing.StringFormat(System.Drawing.StringFormatFlags.NoWrap);
                sf.LineAlignment = System.Drawing.StringAlignment.Center;
                sf.Alignment = System.Drawing.StringAlignment.Center;
                System.Drawing.Rectangle rect = new System.Drawing.Rectangle((int)(RectAxis.X + (sacle_width * i) - 15f), RectAxis.Bottom + 5, 30, 20);
                //频谱模式下条件参数过大且平推过多时横坐标标度值遮挡绘图区
                if (rect.X+rect.Width<= (RectAxis.X+RectAxis.Width-rect.Width))
                {
                    float fntsize = ShareElement.GetSuitableFontSize(backBufferGraphics,
                                 "微软雅黑", strTemp, rect, 12f, 1f);
        
                                backBufferGraphics.DrawString(strTemp,
                                    new System.Drawing.Font("微软雅黑", fntsize),
                                    new System.Drawing.SolidBrush(System.Drawing.Color.Black),
                                    (System.Drawing.RectangleF)rect, sf);
                }
            }
            #endregion
        }
        /// <summary>
        /// 计算光谱数据
        /// </summary>
        /// <param name="index"></param>
        private void CalSpectrumData(int index)
        {
            // Computes the readouts for a data index: main peak frequency, frequency and amplitude
            // at the index, frequency distance to the fixed cursor, and a length derived from that
            // distance. Frequencies use 1e6 / (interval * (N - 1)) Hz per index; with 10 us and
            // 1024 samples that is about 97.75 Hz, so index 9 reads about 880 Hz. It returns
            // without changes when there are no data.
            if (FAYData == null)
            {
                return;
            }
            // Negative indices become 0; an index at or past N is reduced by one only.
            if (index < 0)
            {
                index = 0;
            }
            else if (index >= _Int32SampleNumber)
            {
                index = index - 1;
            }
            // The peak search covers the first N / 2 values, and a peak at index 0 is reported as
            // index 1.
            int max_index = GetMaxSpectrumPoint();
            if (max_index == 0)
            {
                max_index = 1;
            }
            m_fFmax = max_index * 1000000f / (_FSampleInterval * (_Int32SampleNumber - 1));
            m_fF = index * 1000000f / (_FSampleInterval * (_Int32SampleNumber - 1));
            m_fFA = FAYData[index];
            // Distance in bins to the fixed cursor, or 0 when none is fixed.
            int length = Math.Abs(m_nFixSubScript - index);
            if (m_nFixSubScript == -1)
            {
                length = 0;
            }
            m_fFDFre = (length * 1000000f) / (_FSampleInterval * (_Int32SampleNumber - 1));
            float length1 = Math.Abs(m_fFDFre);
            // Frequency differences below 1 Hz are treated as 1 Hz for the length, which also
            // covers a distance of 0.
            if (length1 < 1)
            {
                length1 = 1;
            }
            // Half the project wave speed divided by the frequency difference, rounded to two
            // decimals. For example, speed 3600 and a 900 Hz difference give 0.5 * 3600 * 100 /
            // 900 = 200, so 2.00.
            m_fDLen = (int)(0.5 * App.PRTWaveParaMsg.CProjectMessagePara.I32WaveSpeed * 100d / length1 + 0.5) / 100f;
        }
        /// <summary>
        /// Returns the index of the first largest value among the first N / 2 entries; it stays -1
        /// when no entry is above 0.
        /// </summary>
        private int GetMaxSpectrumPoint()
        {
            float fmax = 0;
            int max_index = -1;
            for (int i = 0; i < (_Int32SampleNumber / 2); i++)
            {
                if (FAYData[i] > fmax)
                {
                    max_index = i;
                    fmax = FAYData[i];
                }
            }
            return max_index;
        }

        /// <summary>
        /// Fills the areas between the phase curve and the mid line Y + H / 2. Forward fill finds
        /// runs of points above the mid line (smaller Y), back fill finds runs below it, and
        /// two-way does both. Each run becomes one polygon that starts and ends on the mid line.
        /// Run ends are linearly interpolated to the crossing, and interior points are clamped to
        /// the axis top for forward fill or the bottom for back fill.
        /// </summary>
        private void FillWave(System.Drawing.Graphics backBufferGraphics, System.Drawing.Rectangle RectAxis, System.Collections.Generic.List<System.Drawing.PointF> pointFs, FillMode _EfillMode)
        {
            System.Collections.Generic.List<int> asubscriptList = new List<int>();
            System.Collections.Generic.List<int> bsubscriptList = new List<int>();
            if (_EfillMode != FillMode.Nofill)
            {


                int begin = -1;
                int end = -1;
                System.Drawing.SolidBrush drawbrush = new System.Drawing.SolidBrush(System.Drawing.Color.DeepSkyBlue);
                if (_EfillMode == FillMode.Forwardfill || _EfillMode == FillMode.TwoWayfill)
                {
                    #region aDirection
                    for (int i = 0; i < pointFs.Count; i++)
                    {
                        // A run opens at the first point above the mid line and closes at the next
                        // point that is not. A point on the mid line within 1e-6 ends the run
                        // inclusively; otherwise the run ends at the previous point. A run still
                        // open at the last point is closed there.
                        if (pointFs[i].Y < (RectAxis.Y + RectAxis.Height / 2f))
                        {
                            if (begin == -1)
                            {
                                begin = i;
                            }
                            if (begin != -1 && i == pointFs.Count - 1)
                            {
                                end = i;

                                asubscriptList.Add(begin);
                                asubscriptList.Add(end);
                            }
                        }
                        else
                        {
                            if (begin != -1)
                            {
                                if (Math.Abs(pointFs[i].Y - (RectAxis.Y + RectAxis.Height / 2f)) < 1e-06)
                                {
                                    end = i;
                                }
                                else
                                {
                                    end = i - 1;
                                }

                                asubscriptList.Add(begin);
                                asubscriptList.Add(end);
                                begin = -1;
                                end = -1;
                            }
                        }
                    }


                    System.Collections.Generic.List<PointF> FillFs = new System.Collections.Generic.List<PointF>();
                    for (int j = 0; j < asubscriptList.Count / 2; j++)
                    {
                        for (int k = asubscriptList[j * 2]; k <= asubscriptList[j * 2 + 1]; k++)
                        {
                            System.Drawing.PointF p1 = new System.Drawing.PointF();
                            #region 确定是值区间边缘的点
                            if (k == asubscriptList[j * 2])
                            {
                                if (Math.Abs(pointFs[k].Y - (RectAxis.Y + RectAxis.Height / 2f)) >= 1e-06)
                                {
                                    if (k != 0)
                                    {
                                        float fSlope = (pointFs[k].Y - pointFs[k - 1].Y) / (pointFs[k].X - pointFs[k - 1].X);
                                        float fx1 = pointFs[k].X - (pointFs[k].Y - (RectAxis.Y + RectAxis.Height / 2f)) / fSlope;
                                        FillFs.Add(new PointF(fx1, RectAxis.Y + RectAxis.Height / 2f));
                                    }
                                    else
                                    {
                                        FillFs.Add(new PointF(pointFs[k].X, RectAxis.Y + RectAxis.Height / 2f));
                                    }
                                }
                                else
                                {
                                    p1.X = pointFs[k].X;
                                    p1.Y = pointFs[k].Y;
                                    FillFs.Add(p1);
                                }
                            }
                            else if (k == asubscriptList[j * 2 + 1])
                            {
                                // A run reaching the end of the list closes straight down to the
                                // mid line at the last X, since no following point exists to
                                // interpolate with.
                                if (k == pointFs.Count - 1)
                                {
                                    FillFs.Add(new System.Drawing.PointF(pointFs[k].X, RectAxis.Y + RectAxis.Height / 2f));
                                }
                                else
                                {
                                    if (Math.Abs(pointFs[k].Y - (RectAxis.Y + RectAxis.Height / 2f)) >= 1e-06)
                                    {

                                        float fSlope = (pointFs[k].Y - pointFs[k + 1].Y) / (pointFs[k].X - pointFs[k + 1].X);
                                        float fx1 = pointFs[k].X - (pointFs[k].Y - (RectAxis.Y + RectAxis.Height / 2f)) / fSlope;

                                        FillFs.Add(new PointF(fx1, RectAxis.Y + RectAxis.Height / 2f));
                                    }
                                    else
                                    {
                                        p1.X = pointFs[k].X;
                                        p1.Y = pointFs[k].Y;
                                        FillFs.Add(p1);
                                    }
                                }
                            }
                            else
                            {
                                // Interior points above the axis top are pulled to the top, so the
                                // fill stays inside the axis.
                                if (pointFs[k].Y < RectAxis.Y)
                                {
                                    p1.X = pointFs[k].X;
                                    p1.Y = (float)RectAxis.Y;
                                }
                                else
                                {
                                    p1.X = pointFs[k].X;
                                    p1.Y = pointFs[k].Y;
                                }
                                FillFs.Add(p1);

                            }

                            #endregion
                        }


                       // One polygon per run, filled with a fixed DeepSkyBlue brush.
                       backBufferGraphics.FillPolygon(drawbrush, FillFs.ToArray());

                        FillFs.Clear();
                    }
                    #endregion
                }

                // Back fill resets begin and end, so in two-way mode nothing left over from the
                // forward pass carries over; it also keeps its own index list.
                if (_EfillMode == FillMode.Backfill || _EfillMode == FillMode.TwoWayfill)
                {
                    begin = -1;
                    end = -1;

                    #region bDirection
                    for (int i = 0; i < pointFs.Count; i++)
                    {
                        if (pointFs[i].Y > (RectAxis.Y + RectAxis.Height / 2))
                        {
                            if (begin == -1)
                            {
                                begin = i;
                            }
                            if (begin != -1 && i == pointFs.Count - 1)
                            {
                                end = i;

                                bsubscriptList.Add(begin);
                                bsubscriptList.Add(end);
                            }
                        }
                        else
                        {
                            if (begin != -1)
                            {
                                if (Math.Abs(pointFs[i].Y - (RectAxis.Y + RectAxis.Height / 2)) < 1e-06)
                                {
                                    end = i;
                                }
                                else
                                {
                                    end = i - 1;
                                }

                                bsubscriptList.Add(begin);
                                bsubscriptList.Add(end);
                                begin = -1;
                                end = -1;
                            }
                        }
                    }


                    System.Collections.Generic.List<PointF> FillFs = new System.Collections.Generic.List<PointF>();
                    for (int j = 0; j < bsubscriptList.Count / 2; j++)
                    {
                        for (int k = bsubscriptList[j * 2]; k <= bsubscriptList[j * 2 + 1]; k++)
                        {
                            System.Drawing.PointF p1 = new System.Drawing.PointF();
                            #region 确定是值区间边缘的点
                            if (k == bsubscriptList[j * 2])
                            {
                                if (Math.Abs(pointFs[k].Y - (RectAxis.Y + RectAxis.Height / 2f)) >= 1e-06)
                                {
                                    if (k != 0)
                                    {
                                        float fSlope = (pointFs[k].Y - pointFs[k - 1].Y) / (pointFs[k].X - pointFs[k - 1].X);
                                        float fx1 = pointFs[k].X - (pointFs[k].Y - (RectAxis.Y + RectAxis.Height / 2f)) / fSlope;
                                        FillFs.Add(new PointF(fx1, RectAxis.Y + RectAxis.Height / 2f));
                                    }
                                    else
                                    {
                                        FillFs.Add(new PointF(pointFs[k].X, RectAxis.Y + RectAxis.Height / 2f));
                                    }
                                }
                                else
                                {
                                    p1.X = pointFs[k].X;
                                    p1.Y = pointFs[k].Y;
                                    FillFs.Add(p1);
                                }
                            }
                            else if (k == bsubscriptList[j * 2 + 1])
                            {
                                if (k == pointFs.Count - 1)
                                {
                                    FillFs.Add(new System.Drawing.PointF(pointFs[k].X, RectAxis.Y + RectAxis.Height / 2f));
                                }
                                else
                                {
                                    if (Math.Abs(pointFs[k].Y - (RectAxis.Y + RectAxis.Height / 2f)) >= 1e-06)
                                    {
                                        float fSlope = (pointFs[k].Y - pointFs[k + 1].Y) / (pointFs[k].X - pointFs[k + 1].X);
                                        // A flat segment has no crossing with the mid line, so
                                        // back fill uses the slope of the next segment instead, or
                                        // drops to the mid line when the next point is the last
                                        // one.
                                        if (Math.Abs(fSlope - 0) < 1e-06)
                                        {
                                            if (k + 1 == pointFs.Count - 1)
                                            {
                                                FillFs.Add(new PointF(pointFs[k].X, RectAxis.Y + RectAxis.Height / 2f));
                                            }
                                            else
                                            {
                                                fSlope = (pointFs[k + 1].Y - pointFs[k + 2].Y) / (pointFs[k + 1].X - pointFs[k + 2].X);
                                                float fx2 = pointFs[k + 1].X - (pointFs[k + 1].Y - (RectAxis.Y + RectAxis.Height / 2f)) / fSlope;
                                                FillFs.Add(new PointF(fx2, RectAxis.Y + RectAxis.Height / 2f));
                                            }
                                        }
                                        else
                                        {
                                            float fx1 = pointFs[k].X - (pointFs[k].Y - (RectAxis.Y + RectAxis.Height / 2f)) / fSlope;
                                            FillFs.Add(new PointF(fx1, RectAxis.Y + RectAxis.Height / 2f));
                                        }

                                    }
                                    else
                                    {
                                        p1.X = pointFs[k].X;
                                        p1.Y = pointFs[k].Y;
                                        FillFs.Add(p1);
                                    }
                                }
                            }
                            else
                            {
                                // Interior points below the axis bottom are clamped to it.
                                if (pointFs[k].Y > (RectAxis.Y + RectAxis.Height))
                                {
                                    p1.X = pointFs[k].X;
                                    p1.Y = (float)RectAxis.Y + RectAxis.Height;
                                }
                                else
                                {
                                    p1.X = pointFs[k].X;
                                    p1.Y = pointFs[k].Y;
                                }
                                FillFs.Add(p1);
                            }
                            #endregion
                        }


                        backBufferGraphics.FillPolygon(drawbrush, FillFs.ToArray());

                        FillFs.Clear();
                    }
                    #endregion
                }

            }
        }
       
        /// <summary>
        /// 导出简单矢量图
        /// </summary>
        /// <param name="analyseWaveType"></param>
        /// <param name="width"></param>
        /// <param name="height"></param>
        /// <param name="Int32LeftMargin"></param>
        /// <param name="Int32RightMargin"></param>
        /// <param name="Int32BottomMargin"></param>
        /// <param name="Int32UpMargin"></param>
        /// <param name="pRTWavePara"></param>
        /// <param name="strPath"></param>
        /// <returns></returns>
        public  bool DrawExportVectorgraph(AnalyseWaveType analyseWaveType, double width, double height, int Int32LeftMargin, int Int32RightMargin, int Int32BottomMargin, int Int32UpMargin, PRTWavePara pRTWavePara, string strPath)
        {
            // Writes the spectrum or phase image as a metafile at strPath. It returns false
            // without changing any field when the width is below 2 or the height below 4.
            // Otherwise it loads data and layout like the bitmap exports and returns true after
            // drawing. A temporary bitmap's Graphics supplies the reference device context, and
            // drawing goes to a Graphics over the metafile, so axes, text and curve are stored as
            // vector records.
            if (((Int32)width - 1) < 1 || ((Int32)height - 1) < 3)
            {
                return false;
            }
            _EanalyseWaveType = analyseWaveType;
            _FactualWidth = width;
            _FactualHeight = height;
            _Int32LeftMargin = Int32LeftMargin;
            _Int32RightMargin = Int32RightMargin;
            _Int32UpMargin = Int32UpMargin;
            _Int32BottomMargin = Int32BottomMargin;
            ClearValue();
            _EfillMode = (FillMode)App.PRTWaveParaMsg.EFillMode;//填充峰值
            _Int32curveIndex = pRTWavePara.Int32CurrentSelectWave;//当前选中的波型
            _Int32SampleNumber = pRTWavePara.WaveDataNumber;
            INT32WaveNumber = pRTWavePara.WaveChnNumber;//曲线内部的波数量
            _FSampleInterval = pRTWavePara.CProjectMessagePara.FSampleInterval;//采样间距
            if ((INT32WaveNumber > 0) && (_Int32curveIndex <= INT32WaveNumber))
            {
                nStickEnd = pRTWavePara.LInt32PileBottom[INT32CurveIndex];
                nStickHead = pRTWavePara.LInt32PileHead[INT32CurveIndex];
                fLenTotal = pRTWavePara.LCWaveMessage[INT32CurveIndex].m_FMeasureLength;
                nVInside = pRTWavePara.LCWaveMessage[INT32CurveIndex].m_I32DefaultWaveSpeed;

                switch (_EanalyseWaveType)
                {
                    case AnalyseWaveType.Spectrum:
                        pRTWavePara.CalSpectrumData();//光谱计算
                        FAYData = pRTWavePara.LFSpectrumData[_Int32curveIndex];
                        _Int32Pinhua = App.PRTSystemSetData.Int32RefinementIndex;
                        break;
                    case AnalyseWaveType.Phase:
                        pRTWavePara.CalPhaseData();//相位计算
                        FAYData = pRTWavePara.LFPhaseData[_Int32curveIndex];
                        m_nPhaseRefineIndex = (int)App.PRTWaveParaMsg.PhaseRefineIndex;
                        break;
                    default:
                        break;
                }
            }
          
            Int32 width1 = (Int32)_FactualWidth;
            Int32 height1 = (Int32)_FactualHeight;

            using (Bitmap backBufferBmp = new Bitmap(width1,
            height1))
            {
                using (Graphics g1 = Graphics.FromImage(backBufferBmp))
                {
                    // The metafile at strPath is recorded with the bitmap Graphics' device context
                    // as its reference.
                    System.Drawing.Imaging.Metafile metafile = new System.Drawing.Imaging.Metafile(strPath, g1.GetHdc());
                    Graphics backBufferGraphics = Graphics.FromImage(metafile);//矢量图
                    System.Drawing.Pen pen1 =  new System.Drawing.Pen(System.Drawing.Color.Black);
                    pen1.Width = 1f;
                    // Uses the margin arguments directly; they equal the fields just set, so the
                    // rectangle matches the other export paths.
                    System.Drawing.Rectangle RectCoordinateAxis = new System.Drawing.Rectangle(Int32LeftMargin, Int32UpMargin, width1 - 3 - Int32RightMargin - Int32LeftMargin, height1 - 3 - Int32UpMargin - Int32BottomMargin);

                    switch (_EanalyseWaveType)
                    {
                        case AnalyseWaveType.Spectrum:
                            CalculateRadio(RectCoordinateAxis, 0);
                            DrawSpectrumCoordinate(backBufferGraphics, pen1, RectCoordinateAxis);
                            DrawSpectrumWave(backBufferGraphics, pen1, RectCoordinateAxis);
                            break;
                        case AnalyseWaveType.Phase:
                            CalculateRadio(RectCoordinateAxis, 2);
                            DrawPhaseCoordinateAxis(backBufferGraphics, pen1, RectCoordinateAxis);
                            DrawPhaseWave(backBufferGraphics, pen1, RectCoordinateAxis);

                            break;
                        default:
                            break;
                    }
                    pen1.Dispose();
                    backBufferGraphics.Save();
                    backBufferGraphics.Flush();
                    // Disposing the metafile's Graphics ends recording before the Metafile itself
                    // is disposed.
                    backBufferGraphics.Dispose();
                    metafile.Dispose();
                }
                   
            }
            
         
            return true;
        }
        #endregion
    }
}
