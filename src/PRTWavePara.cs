/*
 * Holds the state for one open set of pile test waves and drives their processing, analysis and
 * report export. SetValue loads the raw channels from a CAppFileController and inserts an average
 * wave at index 0, so wave k ≥ 1 is channel k. It then builds parallel per-wave lists (head and
 * bottom positions, filter history, shifts, rotations, wavelet steps, defects) and overlays any
 * saved analysis result. CalComprehensive rebuilds each displayed wave from its raw or pasted
 * source by replaying those stored edits in a fixed order, so an edit is a change to a list
 * followed by a rebuild. Length, wave speed and the head-to-bottom sample span are tied together
 * by t = 2L / V, with the sample interval in microseconds. Further methods compute a spectrum, a
 * phase curve and a Morlet time-frequency bitmap, and fill an export table of curve images that is
 * mail-merged into a document template and can be rendered to PNG.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Media;
using System.ComponentModel;
using System.Runtime.InteropServices;
using Spire.Doc.Reporting;
using System.IO;
using System.Drawing;

using System.Drawing.Imaging;
using System.Diagnostics;
using System.Windows.Forms;
using Spire.Doc;
using System.Data;
using Aspose.Words;
using Aspose.Words.Saving;

namespace GARNOMEX
{
    /// <summary>
    /// Wave lists are indexed by wave number: index 0 is the average wave and 1.._WaveCHnNumber are
    /// the file's channels. Most per-wave lists therefore hold _WaveCHnNumber + 1 entries, and
    /// loops written as i &lt;= _WaveCHnNumber cover all of them. Properties that return lists hand
    /// out the live instance, so a caller that adds to or clears one changes this object's state
    /// directly.
    /// </summary>
    public class PRTWavePara : INotifyPropertyChanged
    {
        #region 宏及变量定义

        /// <summary>
        /// Used as the index into every per-wave list, so 0 selects the average wave; lookups
        /// through it need lists of at least _WaveCHnNumber + 1 entries.
        /// </summary>
        private int _Int32CurrentSelectWave;			//当前选择显示的波形序号
        private int _WaveCHnNumber;						//控件显示的波形通道个数
        /// <summary>
        /// Every working buffer in the processing code is allocated with this length, and
        /// FilterAmend scales its peak search window by it.
        /// </summary>
        private int _WaveDataNumber;					//波形数组的长度
        private int _WaveAllCHnNumber;					//数据文件中数据波形通道个数
        /// <summary>
        /// Scratch output for DigitalExpAmplify. CalComprehensiveData reallocates it for each wave
        /// and copies it into that wave's draw buffer, so it only ever holds the wave processed
        /// last.
        /// </summary>
        private float[] m_pfData;						//综合处理后的波形数据
        private AnalyseWaveType analyseWaveType;
        /// <summary>
        /// Rebuilt from scratch by CalTimeFrequencyAnalise; one pixel per coefficient.
        /// </summary>
        private System.Drawing.Bitmap timefrequencybitmap;	//时频分析图像
        /// <summary>
        /// Largest absolute wavelet coefficient of the last time-frequency run; GettimequencyColor
        /// scales colours against it.
        /// </summary>
        private float _Maxtimefrequencyanalsye;			//时频分析的最大值
        private int _Int32SwitchMode;
        private int _Int32DegreeCompactionCal;
        private LookMode _eLookMode;
        private HeadPosition _eheadPosition;
        /// <summary>
        /// Set to true by WavePaste and reset to false at the end of a file load in SetValue.
        /// </summary>
        private bool m_isDeal;
        private bool m_isSave;
        private bool m_isGapIndexChange;
        private bool m_IsAxisFixed;
        private float m_FAxisMax;
        private int m_int32DisplayPointCount;
        private bool m_HasChangeLength;
        private List<bool> lstBIsChNum = new List<bool>();//当前打开的文件中不同通道是否被选中
        private List<float[]> _LFPRTInitData = new List<float[]>();
        //读取文件后保存的数据
        //包括（二维数组）1个平均波形以及_WaveCHnNumber个个别通道的波形波形数据
        private List<float[]> _LFPRTDrawData = new List<float[]>();
        //显示到用户界面上的数据以及处理波形时的数据
        private List<int> _leftDataCount = new List<int>();				//波形左移动的数据个数
        private List<int> _rightDataCount = new List<int>();			//波形右移动的数据个数
        private List<Stack<float>> _LeftData = new List<Stack<float>>();//波形左移量
        private List<Stack<float>> _RightData = new List<Stack<float>>();//波形右移量
        private List<bool> _LBIsCopy = new List<bool>();		//是否完成波形复制
        private List<bool> _LBISSelectForAverage = new List<bool>();	//通道是否参与平均
        /// <summary>
        /// Refilled by InitialZoomRateData with 16 entries of 4, whatever the channel count; the
        /// recover and pre-paste reset paths put entries back to 4.
        /// </summary>
        private List<int> _ZoomRate = new List<int>();					//各通道的缩放比例
        private FillMode _fillMode = FillMode.Nofill;
        private List<float[]> _LFSpectrumData = new List<float[]>();	//频谱数据
        private List<float[]> _LFPhaseData = new List<float[]>();		//相位数据
        private int m_nPhaseRefineIndex = 1;
        private List<float[]> _TimefrequencyAnalyse = new List<float[]>();
        private List<int> _LInt32PileHead = new List<int>();			//桩头位置
        private List<int> _LInt32PileBottom = new List<int>();			//桩底位置
        private List<PileToeType> _LPileToeType = new List<PileToeType>();
        /// <summary>
        /// Head and bottom found by automatic detection in CalGanTouFreeTail. The recover and
        /// pre-paste reset paths copy these back over user-edited positions.
        /// </summary>
        private List<int> _LInt32PileHeadOld = new List<int>();
        private List<int> _LInt32PileBottomOld = new List<int>();
        private DefectDefine _STDefectDefint = new DefectDefine();
        private List<DefectDefine> _LSTDefectDefect = new List<DefectDefine>();
        /// <summary>
        /// Current integration level per wave. CalComprehensiveData compares it with
        /// _LInt32IntegralInitialIndex and integrates or differentiates by the difference on every
        /// rebuild.
        /// </summary>
        private List<int> _LInt32IntegralIndex = new List<int>();
        /// <summary>
        /// Level the loaded data already has: 2 when the file's sensor type is 0 and its integrate
        /// flag is 1, otherwise 1.
        /// </summary>
        private List<int> _LInt32IntegralInitialIndex = new List<int>();
        /// <summary>
        /// One WaveMessage per wave, average included. Each holds that wave's length, speed, filter
        /// settings and history, and exponential amplification.
        /// </summary>
        private List<WaveMessage> _LCWaveMessage = new List<WaveMessage>();
        /// <summary>
        /// Project-level values shown for the selected wave. Many calculations read length, speed
        /// and the sample interval (microseconds) from here rather than from the per-wave messages.
        /// </summary>
        private ProjectMessagePara _projectMessagePara = new ProjectMessagePara();
        private float m_FSenCoefficient = 100f;
        /// <summary>
        /// Fixed at 16 slots; the recover paths set a wave's entry back to LookMode.Time.
        /// </summary>
        private LookMode[] _elLookMode = new LookMode[16];
        private bool m_isSurePileLength = true;
        /// <summary>
        /// Default 100. CalComprehensiveData divides every sample by FSensitivity / probe
        /// coefficient, so equal values leave amplitudes unchanged, and a value of 0 or below is
        /// reset to 100 there.
        /// </summary>
        private float m_FSensitivity = 100f;
        /// <summary>
        /// Signed: a positive count replays PRTWaveMoveUp that many times, a negative count replays
        /// PRTWaveMoveDown.
        /// </summary>
        private List<int> m_UpOrDownCount = new List<int>();	//波形上下平移次数

        /// <summary>
        /// An entry of 1 makes CalComprehensiveData negate that wave on rebuild; any other value
        /// leaves it as is.
        /// </summary>
        private List<int> m_IsWaveReserve = new List<int>();	//标记某些通道是否被倒相处理过
        /// <summary>
        /// Number of filter passes replayed from the start of the wave's stored low/high-pass
        /// history; 0 means the wave is rebuilt unfiltered.
        /// </summary>
        private List<int> m_IsCalFilter = new List<int>();		//标记某些通道是否被进行滤波处理过

        //波形自动旋转零点位置的信息列表，每个波形可以保存多个通道，
        //  一般选择、绘图都是使用每个通道的第一个值
        private List<List<int>> m_LWaveRoaZeroPosition = new List<List<int>>();
        //各通道是否设置了旋转位置
        private bool[] m_bIsWaveRoaPosition = new bool[16];
        //设置旋转零点的位置，一般按单次旋转处理，-1表示按桩头到桩尖处理
        private int[] m_WaveRoaPosition = new int[16] {1000000,1000000,
            1000000,1000000,1000000,1000000
            ,1000000,1000000,1000000
            ,1000000,1000000,1000000,1000000,1000000
            ,1000000,1000000}; //复位

        //设置每个波形，以最大值取多少位置起，是向上或者向下
        private int[] m_Int32IsUporDownSide = new int[16];
        //波形操作手点显示使用
        //自动旋转时的手点显示，自己计算到到下面的队列中
        private List<List<int>> m_LWaveRotatePosition = new List<List<int>>();
        //手动旋转时的手点显示，设置的手点直接到到下面的队列中
        private List<List<int>> m_LWaveRotateNum = new List<List<int>>();
        /// <summary>
        /// The three wavelet lists are parallel per wave: entry i of type, threshold and level
        /// together describe one WaveletAnalyseDataDeal pass, and the passes are replayed in list
        /// order.
        /// </summary>
        private List<List<int>> m_WaveLetDealType = new List<List<int>>();		//小波处理的类型
        private List<List<int>> m_WaveLetDealValve = new List<List<int>>();		//小波处理的阈值
        private List<List<int>> m_WaveLetDealRank = new List<List<int>>();		//小波处理的层数

        /*++++++++++++++++++++++++++++ for v4 ++++++++++++++++++*/
        private List<float> _LFPRTCopyData = new List<float>();
        /// <summary>
        /// One zero buffer per wave, average included. While LBIsPlaster is true for a wave,
        /// CalComprehensiveData uses this buffer as the source in place of the initial data.
        /// </summary>
        private List<float[]> _LFPRTPasteData = new List<float[]>();
        private List<bool> _LBIsPlaster = new List<bool>();				//标记某通道是否被贴修改过
        /// <summary>
        /// One entry per wave; Int32DisplayPointCount reads and writes the selected wave's entry.
        /// </summary>
        private List<int> m_DisplayPointCountList = new List<int>();		//各通道显示的点数
        /// <summary>
        /// Off-screen curve renderer flagged for image export; SetResourceDataDic draws each wave
        /// through it into a vector file.
        /// </summary>
        private PRTCurveSimple pRTCurveSimple = new PRTCurveSimple() { IsJustForExprotImage = true };
        private PRTModel mPRTModel = new PRTModel();
        #endregion

        //构造函数
        public PRTWavePara()
        {
            // Only the selection and counts are zeroed. The lists stay empty until SetValue fills
            // them, so most methods need a loaded file first.
            Int32CurrentSelectWave = 0;
            WaveChnNumber = 0;
            WaveDataNumber = 0;


        }

        ~PRTWavePara()
        {
            _LFPRTInitData.Clear();
            _LFPRTDrawData.Clear();
        }

        public event PropertyChangedEventHandler PropertyChanged;

        private void OnPropertyChanged(string propertyName)
        {
            PropertyChangedEventHandler handler = PropertyChanged;
            if (handler != null)
            {
                handler(this, new PropertyChangedEventArgs(propertyName));
            }
        }

        #region 波形参数及处理

        public bool HasChangeLength
        {
            get { return m_HasChangeLength; }
            set
            {
                if (value != m_HasChangeLength)
                {
                    m_HasChangeLength = value;
                }
            }
        }

        /// <summary>
        /// Written only by CalTimeFrequencyAnalise.
        /// </summary>
        public float Maxtimefrequencyanalsye
        {
            get { return _Maxtimefrequencyanalsye; }
        }

        /// <summary>
        /// The bitmap is replaced on each CalTimeFrequencyAnalise call, so a reference held by a
        /// caller shows the older image.
        /// </summary>
        public System.Drawing.Bitmap TimefrequencyBitmap
        {
            get { return timefrequencybitmap; }
        }

        public List<float[]> TimefrequencyAnalyse
        {
            get { return _TimefrequencyAnalyse; }
        }

        public List<List<int>> WaveLetDealType
        {
            get { return m_WaveLetDealType; }
        }

        public List<List<int>> WaveLetDealValve
        {
            get { return m_WaveLetDealValve; }
        }

        public List<List<int>> WaveLetDealRank
        {
            get { return m_WaveLetDealRank; }
        }

        /// <summary>
        /// Sixteen slots; the recover paths and the average rebuild set a wave's entry back to 0.
        /// </summary>
        public int[] Int32IsUporDownSide
        {
            get { return m_Int32IsUporDownSide; }
        }

        public List<List<int>> LWaveRotatePosition
        {
            get { return m_LWaveRotatePosition; }
        }

        public List<List<int>> LWaveRotateNum
        {
            get { return m_LWaveRotateNum; }
        }

        /// <summary>
        /// Sixteen slots that start at 1000000. InitialWaveRoationData overwrites them all with -1
        /// on every file load.
        /// </summary>
        public int[] WaveRoaPosition
        {
            get { return m_WaveRoaPosition; }
        }

        public List<List<int>> WaveRoaZeroPosition
        {
            get { return m_LWaveRoaZeroPosition; }
        }

        public bool[] BIsWaveRoPosition
        {
            get { return m_bIsWaveRoaPosition; }
        }

        public List<Stack<float>> LeftData
        {
            get { return _LeftData; }
        }

        public List<Stack<float>> RightData
        {
            get { return _RightData; }
        }

        /// <summary>
        /// The setter replaces the whole list. A replacement must still have one entry per wave,
        /// because CalComprehensiveData indexes it by wave number.
        /// </summary>
        public List<int> UpOrDownCount
        {
            get { return m_UpOrDownCount; }
            set { m_UpOrDownCount = value; }
        }

        public List<int> IsWaveReserve
        {
            get { return m_IsWaveReserve; }
        }

        public List<int> IsCalFilter
        {
            get { return m_IsCalFilter; }
        }

        public List<int> DisplayPointCountList
        {
            get { return m_DisplayPointCountList; }
        }

        /// <summary>
        /// Mirrors the selected wave's entry in DisplayPointCountList. A read gives 0 when the
        /// selection lies outside the list, and a write outside it only updates the cached field.
        /// </summary>
        public int Int32DisplayPointCount
        {
            get
            {
                if (_Int32CurrentSelectWave < m_DisplayPointCountList.Count)
                {
                    m_int32DisplayPointCount = m_DisplayPointCountList[_Int32CurrentSelectWave];
                }
                else
                {
                    m_int32DisplayPointCount = 0;
                }
                return m_int32DisplayPointCount;
            }
            set
            {
                m_int32DisplayPointCount = value;
                if (_Int32CurrentSelectWave < m_DisplayPointCountList.Count)
                {
                    m_DisplayPointCountList[_Int32CurrentSelectWave] = m_int32DisplayPointCount;
                }
            }
        }

        /// <summary>
        /// Maps a display setting index to a point count: 0→1024, 1→768, 2→512 and 3→256. Any other
        /// index keeps the 1024 default.
        /// </summary>
        public double GetPointCount(int iDisplayPointCount)
        {
            double pointCount = 1024;
            switch (iDisplayPointCount)
            {
                case 0:
                    pointCount = 1024;
                    break;
                case 1:
                    pointCount = 768;
                    break;
                case 2:
                    pointCount = 512;
                    break;
                case 3:
                    pointCount = 256;
                    break;
            }
            return pointCount;
        }

        /// <summary>
        /// Samples to shift left per wave. PRTWaveMoveLeft replays the shift on each rebuild rather
        /// than shifting once.
        /// </summary>
        public List<int> LeftDataCount
        {
            get { return _leftDataCount; }
        }

        public List<int> RightDataCount
        {
            get { return _rightDataCount; }
        }

        /// <summary>
        /// True keeps the pile length fixed and derives the wave speed; false keeps the speed and
        /// derives the length. The recalculation methods below branch on it.
        /// </summary>
        public bool BIsSurePileLength
        {
            get { return m_isSurePileLength; }
            set { m_isSurePileLength = value; }
        }

        public int PhaseRefineIndex
        {
            get { return m_nPhaseRefineIndex; }
            set { m_nPhaseRefineIndex = value; }
        }

        public bool IsGapIndexChange
        {
            get { return m_isGapIndexChange; }
            set { m_isGapIndexChange = value; }
        }

        public LookMode[] ELLookMode
        {
            get { return _elLookMode; }
        }

        public LookMode ELookMode
        {
            get { return _eLookMode; }
            set { _eLookMode = value; }
        }

        public bool IsAxisFixed
        {
            get { return m_IsAxisFixed; }
            set { m_IsAxisFixed = value; }
        }

        /// <summary>
        /// Filled by GetFAxisMax; 0 when the axis is not fixed.
        /// </summary>
        public float FAxisMax
        {
            get { return m_FAxisMax; }
            set { m_FAxisMax = value; }
        }

        public float FSensitivity
        {
            get { return m_FSensitivity; }
            set { m_FSensitivity = value; }
        }

        /// <summary>
        /// Changing the mode reruns head and bottom detection for every wave with a default head of
        /// 0. This also overwrites the saved Old positions used by the recover methods.
        /// </summary>
        public HeadPosition EHeadPosition
        {
            get { return _eheadPosition; }
            set
            {
                if (_eheadPosition != value)
                {
                    _eheadPosition = value;
                    CalGanTouFreeTail(0);
                }
            }
        }

        public float FSenCoefficient
        {
            get { return m_FSenCoefficient; }
            set { m_FSenCoefficient = value; }
        }

        public bool BIsDeal
        {
            get { return m_isDeal; }
            set { m_isDeal = value; }
        }

        public bool BIsSave
        {
            get { return m_isSave; }
            set { m_isSave = value; }
        }

        public List<WaveMessage> LCWaveMessage
        {
            get { return _LCWaveMessage; }
        }

        public List<int> LInt32IntegralIndex
        {
            get { return _LInt32IntegralIndex; }
        }

        public ProjectMessagePara CProjectMessagePara
        {
            get { return _projectMessagePara; }
        }

        public DefectDefine STDefectDefine
        {
            get { return _STDefectDefint; }
        }

        public List<DefectDefine> LSTDefectDefect
        {
            get { return _LSTDefectDefect; }
        }

        public List<int> LInt32PileHead
        {
            get { return _LInt32PileHead; }
        }

        public List<int> LInt32PileBottom
        {
            get { return _LInt32PileBottom; }
        }

        public List<PileToeType> LPileToeType
        {
            get { return _LPileToeType; }
        }

        public int Int32SwitchMode
        {
            get { return _Int32SwitchMode; }
            set { _Int32SwitchMode = value; }
        }

        public List<bool> LBISSelectForAverage
        {
            get { return _LBISSelectForAverage; }
        }

        public List<float[]> LFSpectrumData
        {
            get { return _LFSpectrumData; }
        }

        public List<float[]> LFPhaseData
        {
            get { return _LFPhaseData; }
        }

        public AnalyseWaveType EAnalyseWaveType
        {
            get { return analyseWaveType; }
            set { analyseWaveType = value; }
        }

        public FillMode EFillMode
        {
            get { return _fillMode; }
            set { _fillMode = value; }
        }

        public List<int> ZoomRateList
        {
            get { return _ZoomRate; }
        }

        /// <summary>
        /// Setting this alone does not load the wave's filter, length or speed into the project
        /// fields; SwitchSelectWave does that.
        /// </summary>
        public int Int32CurrentSelectWave
        {
            get { return _Int32CurrentSelectWave; }
            set { _Int32CurrentSelectWave = value; }
        }

        /// <summary>
        /// Processing source for each wave. Changes here show only after CalComprehensive rebuilds
        /// the draw data.
        /// </summary>
        public List<float[]> LFPRTInitData
        {
            get { return _LFPRTInitData; }
        }

        /// <summary>
        /// Output of CalComprehensive and input to the spectrum, phase, copy and time-frequency
        /// methods.
        /// </summary>
        public List<float[]> LFPRTDrawData
        {
            get { return _LFPRTDrawData; }
        }

        public List<float[]> LFPRTPasteData
        {
            get { return _LFPRTPasteData; }
        }

        /// <summary>
        /// Count of real channels. Per-wave loops run up to this value inclusive, because index 0
        /// is the average.
        /// </summary>
        public int WaveChnNumber
        {
            get { return _WaveCHnNumber; }
            set { _WaveCHnNumber = value; }
        }

        public int WaveAllCHnNumber
        {
            get { return _WaveAllCHnNumber; }
            set { _WaveAllCHnNumber = value; }
        }

        public List<bool> LSTBIsChNum
        {
            get { return lstBIsChNum; }
            set { lstBIsChNum = value; }
        }

        public int WaveDataNumber
        {
            get { return _WaveDataNumber; }
            set { _WaveDataNumber = value; }
        }

        /// <summary>
        /// Filled by WaveCopy already multiplied by sensitivity / probe coefficient.
        /// </summary>
        public List<float> LFPRTCopyData
        {
            get { return _LFPRTCopyData; }
        }

        /// <summary>
        /// Replacing the list must keep one flag per wave, because CalComprehensiveData reads it
        /// for every index.
        /// </summary>
        public List<bool> LBIsPlaster
        {
            get { return _LBIsPlaster; }
            set { _LBIsPlaster = value; }
        }

        //桩头到桩底的时间（秒）
        private float GetPileTime(int index)
        {
            // Converts the head-to-bottom span to seconds. Example: head 100, bottom 350 and a 20
            // µs interval give 250 × 20 / 1e6 = 0.005 s. When head equals bottom the result is 0,
            // and the 2L / t formulas that call this divide by it.
            return (_LInt32PileBottom[index] - LInt32PileHead[index]) * _projectMessagePara.FSampleInterval / 1e+06f;
        }

        //在桩长对应时间的0.7~1.2倍范围内寻找桩底
        private int GetAutoPileBottom(int index, bool isSynthetic)
        {
            // Expected round-trip time in microseconds is 2L / V × 1e6. For example, 10 m at 4000
            // m/s gives 5000 µs, so the search window runs from 3500 to 6000 µs after the head.
            float time = LCWaveMessage[index].m_FMeasureLength / LCWaveMessage[index].m_I32DefaultWaveSpeed * 1e+06f * 2f;
            float minTime = 0.7f * time;
            float maxTime = 1.2f * time;
            int head = LInt32PileHead[index];
            // The window is converted to sample offsets from the head. With a 20 µs interval the
            // example gives head + 175 to head + 300, and the floor and ceiling widen the window
            // by up to one sample at each end.
            int startIndex = (int)Math.Floor((double)(minTime / (int)_projectMessagePara.FSampleInterval)) + head;
            int endIndex = (int)Math.Ceiling((double)(maxTime / (int)_projectMessagePara.FSampleInterval)) + head;
            // The bottom is the strongest positive peak (isSynthetic) or the deepest negative
            // trough inside that window of the initial data.
            return GetMaxId(_LFPRTInitData[index], startIndex, endIndex, isSynthetic);
        }

        public void AutoAnaPileBottom(bool isSynthetic)
        {
            // Runs from 0 to _WaveCHnNumber inclusive, covering the average at index 0 plus each
            // channel.
            for (int i = 0; i <= _WaveCHnNumber; i++)
            {
                LInt32PileBottom[i] = GetAutoPileBottom(i, isSynthetic);
            }
        }

        /// <summary>
        /// Sets the grouting date to the test date minus the concrete age in days, using 14 days
        /// when the age is zero or negative. Both stored dates go through Convert.ToDateTime first,
        /// so an unparsable string throws FormatException before anything is written.
        /// </summary>
        public void UpdateGroutDateByTestDate()
        {
            DateTime testDate = Convert.ToDateTime(CProjectMessagePara.TestDate);
            Convert.ToDateTime(CProjectMessagePara.GroutingDate);
            int concreteAge = CProjectMessagePara.ConcreteAge;
            if (concreteAge <= 0)
            {
                concreteAge = 14;
            }
            DateTime groutingDate = testDate.AddDays(-concreteAge);
            CProjectMessagePara.GroutingDate = groutingDate.ToString("yyyy-MM-dd");
        }

        /// <summary>
        /// Same detection as AutoAnaPileBottom, but it records the before and after bottoms for
        /// undo and keeps length and speed consistent after each new bottom. Each recalculation
        /// spans all waves and takes the project value from the selected wave's time, so the pass
        /// after the last wave decides the final values.
        /// </summary>
        public void AutoAnalysisPileBottom(bool isSynthetic, bool isSaveHistoryItem = true)
        {
            List<int> lstOldBottom = new List<int>();
            List<int> lstNewBottom = new List<int>();
            for (int i = 0; i <= _WaveCHnNumber; i++)
            {
                lstOldBottom.Add(LInt32PileBottom[i]);
                int bottom = GetAutoPileBottom(i, isSynthetic);
                LInt32PileBottom[i] = bottom;
                lstNewBottom.Add(bottom);
                if (BIsSurePileLength)
                {
                    CalWaveSpeedByLengthChanged();
                }
                else
                {
                    CalLengthByWaveSpeedChanged();
                }
            }
            if (isSaveHistoryItem)
            {
                // History and redraw need the main window. Without it the bottoms still change,
                // but nothing is recorded.
                MainWindow mainWindow = System.Windows.Application.Current.MainWindow as MainWindow;
                if (mainWindow != null && mainWindow.myMainView != null)
                {
                    mainWindow.SaveRedoHistoryItem(WaveOperationType.SyntropyPileBottom, -1, lstOldBottom, lstNewBottom);
                    mainWindow.myMainView.curveStaff.UpdataCurrentDisplayView = true;
                }
            }
        }

        /// <summary>
        /// Reapplies a saved list of bottoms from the history (index 0 is the average), then
        /// recomputes speed or length once. lstBotton must hold at least _WaveCHnNumber + 1
        /// entries.
        /// </summary>
        public void RedoAutoAnalysisPileBottom(List<int> lstBotton)
        {
            for (int i = 0; i <= _WaveCHnNumber; i++)
            {
                LInt32PileBottom[i] = lstBotton[i];
            }
            if (BIsSurePileLength)
            {
                CalWaveSpeedByLengthChanged();
            }
            else
            {
                CalLengthByWaveSpeedChanged();
            }
            MainWindow mainWindow = System.Windows.Application.Current.MainWindow as MainWindow;
            if (mainWindow != null && mainWindow.myMainView != null)
            {
                mainWindow.myMainView.curveStaff.UpdataCurrentDisplayView = true;
            }
        }

        /// <summary>
        /// Scans startTime..endTime inclusive, with endTime clamped to the last sample. The start
        /// sample is the initial candidate, and a later sample replaces it only if it is positive
        /// and larger (or negative and smaller); with no such sample the start index is returned.
        /// Synthetic example: values 0.2, -1, 0.5, 0.4 from the start return start + 2.
        /// </summary>
        private int GetMaxId(float[] FAYData, int startTime, int endTime, bool isSynthetic)
        {
            int maxIndex = startTime;
            if (endTime >= FAYData.Length)
            {
                endTime = FAYData.Length - 1;
            }
            if (isSynthetic)
            {
                for (int i = startTime; i <= endTime; i++)
                {
                    if (FAYData[i] > 0f && FAYData[maxIndex] < FAYData[i])
                    {
                        maxIndex = i;
                    }
                }
            }
            else
            {
                for (int i = startTime; i <= endTime; i++)
                {
                    if (FAYData[i] < 0f && FAYData[maxIndex] > FAYData[i])
                    {
                        maxIndex = i;
                    }
                }
            }
            return maxIndex;
        }

        /// <summary>
        /// Acts only in fixed-length mode. It rounds the length to the configured decimal places
        /// via ShareElement.ToString and back, then sets speed = 2L / t for the selected wave; 10 m
        /// over 0.005 s gives 4000 m/s.
        /// </summary>
        public void UpdateValueOfLength()
        {
            if (BIsSurePileLength)
            {
                float time = GetPileTime(Int32CurrentSelectWave);
                CProjectMessagePara.I32WaveSpeed = (int)(2f * Convert.ToSingle(ShareElement.ToString(CProjectMessagePara.FMeasureLength, App.PRTSystemSetData.PileLengthDecimal)) / time);
            }
        }

        /// <summary>
        /// Applies user-fixed parameters to every wave. When the global fixed-time option is on,
        /// the other quantity is recomputed from that wave's own head-to-bottom time; otherwise it
        /// keeps its old value.
        /// </summary>
        public void SetFixArgsValue(FixArgs pRTFixArgs)
        {
            if (pRTFixArgs.BIsFixPileLength)
            {
                for (int i = 0; i <= _WaveCHnNumber; i++)
                {
                    float time = GetPileTime(i);
                    LCWaveMessage[i].m_FMeasureLength = pRTFixArgs.FPileLength;
                    if (App.PRTFixArgs.BIsFixedTime)
                    {
                        LCWaveMessage[i].m_I32DefaultWaveSpeed = (int)(2f * pRTFixArgs.FPileLength / time);
                    }
                }
            }
            // If length and speed are both fixed, this block runs second. With fixed time on, its
            // derived length therefore replaces the fixed length set just above.
            if (pRTFixArgs.BIsFixWaveSpeed)
            {
                for (int i = 0; i <= _WaveCHnNumber; i++)
                {
                    float time = GetPileTime(i);
                    LCWaveMessage[i].m_I32DefaultWaveSpeed = pRTFixArgs.I32WaveSpeed;
                    if (App.PRTFixArgs.BIsFixedTime)
                    {
                        LCWaveMessage[i].m_FMeasureLength = pRTFixArgs.I32WaveSpeed * time / 2f;
                    }
                }
            }
            if (pRTFixArgs.BIsFixPileTypestr)
            {
                CProjectMessagePara.I32PileShape = pRTFixArgs.I32PileShape;
            }
            if (pRTFixArgs.BIsFixPileDiameter)
            {
                CProjectMessagePara.I32PileDiameter = pRTFixArgs.I32PileDiameter;
                CProjectMessagePara.I32PileDiameterBreadth = pRTFixArgs.I32PileDiameterBreadth;
            }
            if (pRTFixArgs.BIsFixExpandedBase)
            {
                CProjectMessagePara.I32ExpandedBase = pRTFixArgs.I32ExpandedBase;
                CProjectMessagePara.I32ExpandedBaseBreadth = pRTFixArgs.I32ExpandedBaseBreadth;
            }
            if (pRTFixArgs.BIsFixConcreteGradestr)
            {
                CProjectMessagePara.I32ConcreteGrade = pRTFixArgs.I32ConcreteGradestr;
            }
        }

        /// <summary>
        /// Computes a shared vertical scale only when the axis is fixed; otherwise the scale stays
        /// 0. It takes the largest absolute value over all draw waves, but a wave whose peak is at
        /// or below 1 is multiplied by 100 first, so a peak of 0.8 counts as 80.
        /// </summary>
        public void GetFAxisMax()
        {
            m_FAxisMax = 0f;
            if (m_IsAxisFixed)
            {
                for (int i = 0; i < _LFPRTDrawData.Count; i++)
                {
                    int multiple = 1;
                    float maxValue = myAlgorithm.GetAbsMaxValue(_LFPRTDrawData[i], _WaveDataNumber);
                    if (maxValue <= 1f)
                    {
                        maxValue *= 100f;
                    }
                    maxValue *= multiple;
                    if (m_FAxisMax < maxValue)
                    {
                        m_FAxisMax = maxValue;
                    }
                }
            }
        }

        public void CalInsertEnergy(int index)
        {
            int startIndex = 0;
            int endIndex = 0;
            int valleyIndex = -1;
            for (int i = _LInt32PileHead[index] - 1; i >= 1; i--)
            {
                if (_LFPRTDrawData[index][i] < _LFPRTDrawData[index][i + 1] && _LFPRTDrawData[index][i] < _LFPRTDrawData[index][i - 1])
                {
                    valleyIndex = i;
                    break;
                }
            }
            if (valleyIndex == -1)
            {
                valleyIndex = _LInt32PileHead[index];
            }

            List<int> lstExtremeIndex = new List<int>();
            List<float> lstExtremeValue = new List<float>();
            List<float> lstAmplitude = new List<float>();
            for (int i = valleyIndex + 1; i < _LInt32PileBottom[index] - 1; i++)
            {
                float[] data = LFPRTDrawData[index];
                if ((data[i] > data[i - 1] && data[i] > data[i + 1]) || (data[i] < data[i - 1] && data[i] < data[i + 1]))
                {
                    lstExtremeIndex.Add(i);
                    lstExtremeValue.Add(data[i]);
                }
            }
            int pairCount = lstExtremeValue.Count;
            if (lstExtremeValue.Count % 2 != 0)
            {
                pairCount--;
            }
            for (int i = 0; i < pairCount; i += 2)
            {
                lstAmplitude.Add(Math.Abs(lstExtremeValue[i]) + Math.Abs(lstExtremeValue[i + 1]));
            }
            int minIndex = -1;
            for (int i = 1; i < lstAmplitude.Count - 1; i++)
            {
                if (lstAmplitude[i] < lstAmplitude[i - 1] && lstAmplitude[i] < lstAmplitude[i + 1])
                {
                    minIndex = i;
                    break;
                }
            }
            if (minIndex == -1)
            {
                startIndex = valleyIndex;
                endIndex = _LInt32PileBottom[index];
            }
            else
            {
                startIndex = valleyIndex;
                endIndex = lstExtremeIndex[minIndex * 2] + (lstExtremeIndex[minIndex * 2] - lstExtremeIndex[minIndex * 2 - 1]) / 2;
            }
        }

        /// <summary>
        /// Clears every "edited" flag, so the next SetPrintMessageChange copies all print fields
        /// from the project data again.
        /// </summary>
        public void RecoverPrintMessage()
        {
            App.PRTPrintMessageChange.BIsEngineNameChange = false;
            App.PRTPrintMessageChange.BIsTestingUnitChange = false;
            App.PRTPrintMessageChange.BIsTestingMemberChange = false;
            App.PRTPrintMessageChange.BIsTestDateChange = false;
            App.PRTPrintMessageChange.BIsInstrumentModelChange = false;
            App.PRTPrintMessageChange.BIsTestStandardChange = false;
            App.PRTPrintMessageChange.BIsPileShapeChange = false;
            App.PRTPrintMessageChange.BIsPileDiameterChange = false;
            App.PRTPrintMessageChange.BIsConcreteGradeChange = false;
        }

        /// <summary>
        /// Copies print fields from the given wave data's project message into the shared print
        /// settings. Any field whose change flag marks it as edited is skipped.
        /// </summary>
        public void SetPrintMessageChange(PRTWavePara PRTWaveParaMsg)
        {
            ProjectMessagePara projectMessage = PRTWaveParaMsg.CProjectMessagePara;
            // For a project report export these three flags are cleared first, so unit, testing
            // member and standard always come from the project data.
            if (App.PRTCurrentEWindowDefine == EWindowDefine.Export && App.PRTCurrentEReportType == EReportType.ProjectReport)
            {
                App.PRTPrintMessageChange.BIsTestingUnitChange = false;
                App.PRTPrintMessageChange.BIsTestingMemberChange = false;
                App.PRTPrintMessageChange.BIsTestStandardChange = false;
            }
            if (!App.PRTPrintMessageChange.BIsEngineNameChange)
            {
                App.PRTPrintMessageChange.EngineName = projectMessage.EngineName;
            }
            if (!App.PRTPrintMessageChange.BIsTestingUnitChange)
            {
                App.PRTPrintMessageChange.TestUnit = projectMessage.TestUnit;
            }
            if (!App.PRTPrintMessageChange.BIsTestingMemberChange)
            {
                App.PRTPrintMessageChange.TestingMember = projectMessage.TestPeople;
            }
            if (!App.PRTPrintMessageChange.BIsTestDateChange)
            {
                App.PRTPrintMessageChange.TestDate = projectMessage.TestDate;
            }
            if (!App.PRTPrintMessageChange.BIsInstrumentModelChange)
            {
                App.PRTPrintMessageChange.InstrumentModel = projectMessage.InstrumentModel;
            }
            if (!App.PRTPrintMessageChange.BIsTestStandardChange)
            {
                App.PRTPrintMessageChange.TestStandard = projectMessage.I32StandradSelect;
            }
            if (!App.PRTPrintMessageChange.BIsPileShapeChange)
            {
                App.PRTPrintMessageChange.I32PileShape = projectMessage.I32PileShape;
            }
            if (!App.PRTPrintMessageChange.BIsPileDiameterChange)
            {
                App.PRTPrintMessageChange.I32PileDiameter = projectMessage.I32PileDiameter;
                App.PRTPrintMessageChange.I32PileDiameterWidth = projectMessage.I32PileDiameterBreadth;
            }
            if (!App.PRTPrintMessageChange.BIsConcreteGradeChange)
            {
                App.PRTPrintMessageChange.I32ConcreteGrade = projectMessage.I32ConcreteGrade;
            }
        }

        /// <summary>
        /// Asks whether to save changes to the open file. On OK it applies the fixed parameters if
        /// they are enabled, saves through App.AppFile and calls AddNotApplyPorjectFilePath; Cancel
        /// leaves the file unsaved.
        /// </summary>
        public void SwitchOpenFile()
        {
            // FileOpenDocumentIndex and FileOpenIndex are used 1-based, hence the -1 on both
            // indexes.
            string message = (System.Windows.Application.Current.FindResource("IXREMEX_SaveChange") as string)
                + App.FileProject.FilePath[App.FileProject.FileOpenDocumentIndex - 1][App.FileProject.FileOpenIndex - 1];
            if (System.Windows.MessageBox.Show(System.Windows.Application.Current.MainWindow as MainWindow, message, "IXREMEX-PRT(W)",
                MessageBoxButton.OKCancel, MessageBoxImage.Asterisk) == MessageBoxResult.OK)
            {
                if (App.PRTFixArgs.BIsUse)
                {
                    App.PRTWaveParaMsg.SetFixArgsValue(App.PRTFixArgs);
                }
                App.AppFile.SaveFile(App.FileProject.OpenFile, App.PRTWaveParaMsg);
                App.FileProject.AddNotApplyPorjectFilePath();
            }
        }

        //把当前的滤波及指数放大参数应用到所有通道
        private void ApplyFilterToAllChannel()
        {
            // Each wave gets the project filter and amplification, and the filter pair is appended
            // to its history with IsCalFilter raised by one. Each call therefore adds one more
            // filter pass on top of earlier ones when CalComprehensiveData replays them, rather
            // than replacing them.
            for (int i = 0; i < LCWaveMessage.Count; i++)
            {
                _LCWaveMessage[i].m_I32HighPassFilter = CProjectMessagePara.I32HighPassFilter;
                _LCWaveMessage[i].m_I32LowPassFilter = CProjectMessagePara.I32LowPassFilter;
                _LCWaveMessage[i].m_ExponentialAmplification = CProjectMessagePara.ExponentialAmplification;
                _LCWaveMessage[i].m_ExponentialInitialPosition = CProjectMessagePara.ExponentialInitialPosition;
                _LCWaveMessage[i].m_LInt32HighPassFilter.Add(CProjectMessagePara.I32HighPassFilter);
                _LCWaveMessage[i].m_LInt32LowPassFilter.Add(CProjectMessagePara.I32LowPassFilter);
                IsCalFilter[i] += 1;
            }
            // Rebuilds every wave so the added pass shows.
            CalComprehensive(true);
            MainWindow mainWindow = System.Windows.Application.Current.MainWindow as MainWindow;
            if (mainWindow != null && mainWindow.myMainView != null)
            {
                mainWindow.myMainView.curveStaff.UpdataCurrentDisplayView = true;
            }
        }

        /// <summary>
        /// Type 0 records current-wave scope only. Type 1 applies the project filter and
        /// amplification to every wave of this file. Type 2 also stores them in FileProject, flags
        /// the current document and empties its not-applied list, so files opened later pick them
        /// up through DealWithApplyAllProject. Other values change nothing.
        /// </summary>
        public void ApplyMessage(int type)
        {
            if (type == 0)
            {
                CProjectMessagePara.ApplyScenarios = 0;
            }
            if (type == 1)
            {
                CProjectMessagePara.ApplyScenarios = 1;
                ApplyFilterToAllChannel();
            }
            if (type == 2)
            {
                CProjectMessagePara.ApplyScenarios = 2;
                ApplyFilterToAllChannel();
                App.FileProject.m_IsApplyAllProject[App.FileProject.FileOpenDocumentIndex - 1] = true;
                App.FileProject.I32HighPassFilter = CProjectMessagePara.I32HighPassFilter;
                App.FileProject.I32LowPassFilter = CProjectMessagePara.I32LowPassFilter;
                App.FileProject.I32ExponentialAmplification = CProjectMessagePara.ExponentialAmplification;
                App.FileProject.I32ExponentialInitialPosition = CProjectMessagePara.ExponentialInitialPosition;
                App.FileProject.ClearNotApplyProjectFilePath();
            }
        }

        /// <summary>
        /// True only when the current document is flagged for project-wide settings and the open
        /// file is absent from that document's exclusion list.
        /// </summary>
        private bool IsApplyAllProjectMessageOrNot()
        {
            bool rv = false;
            int documentIndex = App.FileProject.FileOpenDocumentIndex - 1;
            if (App.FileProject.m_IsApplyAllProject[documentIndex])
            {
                rv = !App.FileProject.m_IsNotAppleAllProjectFilePath[documentIndex].Contains(App.FileProject.OpenFile);
            }
            return rv;
        }

        //根据缺陷生成桩身完整性描述
        private string GetDefectDescription(DefectDefine defectDefect)
        {
            // Only zh-CN and en-US get the prefix, separators and closing text; for any other
            // language every fragment stays empty and the result is an empty string.
            string description = string.Empty;
            if (App.Language == "zh-CN")
            {
                description += "距离桩顶约";
            }
            else if (App.Language == "en-US")
            {
                description += "There is ";
            }

            // Keyed by sample index so the fragments can be ordered from the top of the pile down.
            // Two defects at the same index make Dictionary.Add throw ArgumentException.
            Dictionary<int, string> dicDefectText = new Dictionary<int, string>();
            for (int i = 0; i < defectDefect.DefectNumber; i++)
            {
                int defectPoint = defectDefect.Int32DefectPoint[i];
                // The distance is measured from the selected wave's head using the project speed;
                // a point outside head..bottom reads as 0 m.
                float length = GetLengthFromIndex(defectPoint);
                string lengthText = ShareElement.ToString(length, App.PRTSystemSetData.PileLengthDecimal) + "m";
                string defectName = "";
                switch (defectDefect.defectSeverity[i])
                {
                    case DefectSeverity.Minor:
                        defectName = System.Windows.Application.Current.FindResource("Minor").ToString();
                        break;
                    case DefectSeverity.Severe:
                        defectName = System.Windows.Application.Current.FindResource("Severe").ToString();
                        break;
                }
                if (App.Language == "en-US")
                {
                    defectName += " ";
                }
                switch (defectDefect.defectType[i])
                {
                    case DefectType.Necking:
                        defectName += System.Windows.Application.Current.FindResource("Necking").ToString();
                        break;
                    case DefectType.Contiminated:
                        defectName += System.Windows.Application.Current.FindResource("Contiminated").ToString();
                        break;
                    case DefectType.Fracture:
                        defectName += System.Windows.Application.Current.FindResource("Fracture").ToString();
                        break;
                    case DefectType.Crack:
                        defectName += System.Windows.Application.Current.FindResource("Crack").ToString();
                        break;
                    case DefectType.Defect:
                        defectName += System.Windows.Application.Current.FindResource("Defect").ToString();
                        break;
                    case DefectType.Bulging:
                        defectName += System.Windows.Application.Current.FindResource("Bulging").ToString();
                        break;
                }
                string defectText = "";
                if (App.Language == "zh-CN")
                {
                    defectText = lengthText + defectName + "，";
                }
                else if (App.Language == "en-US")
                {
                    defectText = defectName + " about " + lengthText + ",";
                }
                dicDefectText.Add(defectPoint, defectText);
            }

            //按缺陷位置从上到下排列
            foreach (KeyValuePair<int, string> item in dicDefectText.OrderBy(p => p.Key))
            {
                description += item.Value;
            }
            // Drops the separator after the last defect so the closing text follows directly,
            // giving for example "There is <severity> <type> about 3.50m from the pile top."
            if (description.EndsWith("，") || description.EndsWith(","))
            {
                description = description.Substring(0, description.Length - 1);
            }
            if (App.Language == "zh-CN")
            {
                description += "。";
            }
            else if (App.Language == "en-US")
            {
                description += " from the pile top.";
            }
            return description;
        }

        /// <summary>
        /// Sets the project's integrity text for the selected wave. It is empty when no defect
        /// lists exist, a generated description when that wave has defects, and otherwise the
        /// MC_PileBodyIntegrity resource.
        /// </summary>
        public void UpdateCompleteState()
        {
            CProjectMessagePara.STRCompleteState = "";
            if (LSTDefectDefect.Count <= 0)
            {
                return;
            }
            if (LSTDefectDefect[Int32CurrentSelectWave].isHaveDefect())
            {
                CProjectMessagePara.STRCompleteState = GetDefectDescription(LSTDefectDefect[Int32CurrentSelectWave]);
                return;
            }
            if (CProjectMessagePara.STRCompleteState == "")
            {
                CProjectMessagePara.STRCompleteState = System.Windows.Application.Current.FindResource("MC_PileBodyIntegrity").ToString();
            }
        }

        /// <summary>
        /// Returns the generated description, or an empty string when there are no defect lists or
        /// this set has no defect. When a description is produced it also blanks the project's
        /// integrity text.
        /// </summary>
        public string GetComleteStateByDefect(DefectDefine defectDefect)
        {
            string description = string.Empty;
            if (LSTDefectDefect.Count > 0 && defectDefect.isHaveDefect())
            {
                CProjectMessagePara.STRCompleteState = string.Empty;
                description = GetDefectDescription(defectDefect);
            }
            return description;
        }

        /// <summary>
        /// Computes two frequency figures in hertz from the sample interval (µs) and the sample
        /// count N, after refreshing the selected wave's spectrum.
        /// </summary>
        public void UpdateSpectralInformation()
        {
            float sampleInterval = CProjectMessagePara.FSampleInterval;
            int maxPoint = GetMaxSpectrumPoint();
            if (maxPoint == 0)
            {
                // Bin 0 is raised to 1 so fmax does not come out as 0. A result of -1, meaning no
                // positive bin, is left as it is.
                maxPoint = 1;
            }
            // Example with N = 1024, refinement 1 and a 20 µs interval: (int)(1024 / 2) = 512, and
            // 512 × 1e6 / (20 × 1023) ≈ 25024. A peak bin of 10 gives fmax = 10 × 1e6 / 20460 ≈
            // 488.
            float spectral = (int)(_WaveDataNumber * 1f / (2 * App.PRTSystemSetData.Int32RefinementIndex)) * 1e+06f / (sampleInterval * (_WaveDataNumber - 1));
            float fmax = maxPoint * 1e+06f / (sampleInterval * (_WaveDataNumber - 1));
            CProjectMessagePara.I32SpectralInformation = (int)spectral;
            CProjectMessagePara.I32Fmax = (int)fmax;
        }

        /// <summary>
        /// Recomputes the selected wave's spectrum, then returns the first bin with the largest
        /// magnitude in the lower half, since the upper half of a real signal's FFT mirrors it.
        /// </summary>
        private int GetMaxSpectrumPoint()
        {
            CalSpectrumData();
            float[] spectrum = LFSpectrumData[Int32CurrentSelectWave];
            float maxValue = 0f;
            int maxIndex = -1;
            // The search starts from 0 and -1, so the result is -1 when no bin is above zero.
            for (int i = 0; i < spectrum.Length / 2; i++)
            {
                if (spectrum[i] > maxValue)
                {
                    maxIndex = i;
                    maxValue = spectrum[i];
                }
            }
            return maxIndex;
        }

        public void SetWaveRoaPosition()
        {
        }

        /// <summary>
        /// Reconciles length, speed and bottom after an edit, depending on the global fixed-time
        /// option. With it on, each wave's pile time is kept and the dependent quantity changes.
        /// With it off, types 1 and 2 keep length and speed and move each wave's bottom index
        /// instead.
        /// </summary>
        public void CalGanLengthOrWaveSpeed(int type)
        {
            float time = GetPileTime(_Int32CurrentSelectWave);
            int waveSpeed = _projectMessagePara.I32WaveSpeed;
            float length = _projectMessagePara.FMeasureLength;
            if (App.PRTFixArgs.BIsFixedTime)
            {
                if (type == 1 && BIsSurePileLength)
                {
                    _projectMessagePara.I32WaveSpeed = (int)(2f * length / time);
                    if (_LCWaveMessage.Count > 0)
                    {
                        for (int i = 0; i <= _WaveCHnNumber; i++)
                        {
                            _LCWaveMessage[i].m_FMeasureLength = length;
                            _LCWaveMessage[i].m_I32DefaultWaveSpeed = (int)(2f * length / GetPileTime(i));
                        }
                    }
                }
                if (type == 2 && !BIsSurePileLength)
                {
                    // When the derived length differs by less than 0.001 from the stored one, the
                    // length is not reassigned and only TriggerPropertyChangedFMeasureLength is
                    // called.
                    if (Math.Abs(_projectMessagePara.FMeasureLength - waveSpeed * time / 2f) < 0.001f)
                    {
                        _projectMessagePara.TriggerPropertyChangedFMeasureLength();
                    }
                    else
                    {
                        _projectMessagePara.FMeasureLength = waveSpeed * time / 2f;
                    }
                    if (_LCWaveMessage.Count > 0)
                    {
                        for (int i = 0; i <= _WaveCHnNumber; i++)
                        {
                            _LCWaveMessage[i].m_I32DefaultWaveSpeed = waveSpeed;
                            _LCWaveMessage[i].m_FMeasureLength = waveSpeed * GetPileTime(i) / 2f;
                        }
                    }
                }
                // Types 3 and 4 update only the project value for the selected wave; the per-wave
                // messages are not touched.
                if (type == 3 || type == 4)
                {
                    if (BIsSurePileLength)
                    {
                        _projectMessagePara.I32WaveSpeed = (int)(2f * length / time);
                    }
                    else
                    {
                        _projectMessagePara.FMeasureLength = waveSpeed * time / 2f;
                    }
                }
            }
            else if (type == 1 || type == 2)
            {
                // Without fixed time, the fixed-length branch gives every wave the project length
                // while keeping its own speed.
                if (BIsSurePileLength)
                {
                    if (_LCWaveMessage.Count > 0)
                    {
                        for (int i = 0; i <= _WaveCHnNumber; i++)
                        {
                            _LCWaveMessage[i].m_FMeasureLength = length;
                            int channelSpeed = _LCWaveMessage[i].m_I32DefaultWaveSpeed;
                            int head = LInt32PileHead[i];
                            // Bottom = head + L / V × 2 × 1e6 / interval samples; 10 m at 4000 m/s
                            // with a 20 µs interval gives head + 250. Because each wave keeps its
                            // own speed, the bottoms can differ between waves.
                            _LInt32PileBottom[i] = (int)(length / channelSpeed * 2f * 1e+06f / _projectMessagePara.FSampleInterval) + head;
                        }
                    }
                }
                else
                {
                    int newSpeed = _projectMessagePara.I32WaveSpeed;
                    if (_LCWaveMessage.Count > 0)
                    {
                        for (int i = 0; i <= _WaveCHnNumber; i++)
                        {
                            float channelLength = _LCWaveMessage[i].m_FMeasureLength;
                            _LCWaveMessage[i].m_I32DefaultWaveSpeed = newSpeed;
                            int head = LInt32PileHead[i];
                            // Each wave keeps its own length and takes the new project speed, so
                            // its bottom follows from that pair.
                            _LInt32PileBottom[i] = (int)(channelLength / newSpeed * 2f * 1e+06f / _projectMessagePara.FSampleInterval) + head;
                        }
                    }
                }
            }
            MainWindow mainWindow = System.Windows.Application.Current.MainWindow as MainWindow;
            if (type == 1 || type == 2)
            {
                // Redraws only for types 1 and 2, and only when the window mode is the enum
                // default and the main view exists.
                if (mainWindow != null && mainWindow.myMainView != null && App.PRTCurrentEWindowDefine == default(EWindowDefine))
                {
                    mainWindow.myMainView.curveStaff.UpdataCurrentDisplayView = true;
                }
            }
        }

        /// <summary>
        /// Read-only counterpart of CalWaveSpeedByLengthChanged: returns 2L / t for the selected
        /// wave without storing it.
        /// </summary>
        public int GetWaveSpeedByLength()
        {
            float length = _projectMessagePara.FMeasureLength;
            float time = GetPileTime(_Int32CurrentSelectWave);
            return (int)(2f * length / time);
        }

        /// <summary>
        /// Returns V × t / 2 for the selected wave without storing it; 4000 m/s over 0.005 s gives
        /// 10 m.
        /// </summary>
        public float GetLengthByWaveSpeed()
        {
            int waveSpeed = _projectMessagePara.I32WaveSpeed;
            float time = GetPileTime(_Int32CurrentSelectWave);
            return waveSpeed * time / 2f;
        }

        /// <summary>
        /// Fixed-length recalculation. The project speed comes from the selected wave's time, while
        /// each wave gets the shared length and a speed from its own head-to-bottom time, so speeds
        /// can differ between waves.
        /// </summary>
        public void CalWaveSpeedByLengthChanged()
        {
            float length = _projectMessagePara.FMeasureLength;
            float time = GetPileTime(_Int32CurrentSelectWave);
            _projectMessagePara.I32WaveSpeed = (int)(2f * length / time);
            if (_LCWaveMessage.Count > 0)
            {
                for (int i = 0; i <= _WaveCHnNumber; i++)
                {
                    _LCWaveMessage[i].m_FMeasureLength = length;
                    _LCWaveMessage[i].m_I32DefaultWaveSpeed = (int)(2f * length / GetPileTime(i));
                }
            }
        }

        /// <summary>
        /// Fixed-speed counterpart: every wave takes the project speed and a length from its own
        /// time, and the project length follows the selected wave.
        /// </summary>
        public void CalLengthByWaveSpeedChanged()
        {
            int waveSpeed = _projectMessagePara.I32WaveSpeed;
            float time = GetPileTime(_Int32CurrentSelectWave);
            _projectMessagePara.FMeasureLength = waveSpeed * time / 2f;
            if (_LCWaveMessage.Count > 0)
            {
                for (int i = 0; i <= _WaveCHnNumber; i++)
                {
                    _LCWaveMessage[i].m_I32DefaultWaveSpeed = waveSpeed;
                    _LCWaveMessage[i].m_FMeasureLength = waveSpeed * GetPileTime(i) / 2f;
                }
            }
        }

        /// <summary>
        /// Length and speed are both taken as given, so each wave's bottom moves instead, to head +
        /// 2L / V in samples (head + 250 for 10 m, 4000 m/s and 20 µs).
        /// </summary>
        public void CalByLengthAndWaveSpeedChanged()
        {
            float length = _projectMessagePara.FMeasureLength;
            int waveSpeed = _projectMessagePara.I32WaveSpeed;
            if (_LCWaveMessage.Count > 0)
            {
                for (int i = 0; i <= _WaveCHnNumber; i++)
                {
                    _LCWaveMessage[i].m_FMeasureLength = length;
                    _LCWaveMessage[i].m_I32DefaultWaveSpeed = waveSpeed;
                }
            }
            if (_LCWaveMessage.Count > 0)
            {
                for (int i = 0; i <= _WaveCHnNumber; i++)
                {
                    int head = LInt32PileHead[i];
                    _LInt32PileBottom[i] = (int)(length / waveSpeed * 2f * 1e+06f / _projectMessagePara.FSampleInterval) + head;
                }
            }
        }

        /// <summary>
        /// Loads the newly selected wave into the project fields; call it after
        /// Int32CurrentSelectWave has changed. The project's fixed quantity (length or speed) is
        /// carried over to the new wave and the other is recomputed from that wave's time, so
        /// switching can rewrite the wave's stored values.
        /// </summary>
        public void SwitchSelectWave(int oldSelectIndex)
        {
            if (_LCWaveMessage.Count > 0)
            {
                BIsSwitchChn = true;
                WaveMessage waveMessage = _LCWaveMessage[_Int32CurrentSelectWave];
                CProjectMessagePara.I32HighPassFilter = waveMessage.m_I32HighPassFilter;
                CProjectMessagePara.I32LowPassFilter = waveMessage.m_I32LowPassFilter;
                if (BIsSurePileLength)
                {
                    waveMessage.m_FMeasureLength = CProjectMessagePara.FMeasureLength;
                    float time = GetPileTime(_Int32CurrentSelectWave);
                    waveMessage.m_I32DefaultWaveSpeed = (int)(2f * waveMessage.m_FMeasureLength / time);
                    CProjectMessagePara.I32WaveSpeed = waveMessage.m_I32DefaultWaveSpeed;
                }
                else
                {
                    waveMessage.m_I32DefaultWaveSpeed = CProjectMessagePara.I32WaveSpeed;
                    float time = GetPileTime(_Int32CurrentSelectWave);
                    waveMessage.m_FMeasureLength = waveMessage.m_I32DefaultWaveSpeed * time / 2f;
                    CProjectMessagePara.FMeasureLength = waveMessage.m_FMeasureLength;
                }
                CProjectMessagePara.ExponentialAmplification = waveMessage.m_ExponentialAmplification;
                CProjectMessagePara.I32HeadPosition = _LInt32PileHead[_Int32CurrentSelectWave];
                CProjectMessagePara.I32BottomPosition = _LInt32PileBottom[_Int32CurrentSelectWave];
                // The exponential start never precedes the pile head; an earlier stored start is
                // shown as the head position.
                if (waveMessage.m_ExponentialInitialPosition < CProjectMessagePara.I32HeadPosition)
                {
                    CProjectMessagePara.ExponentialInitialPosition = CProjectMessagePara.I32HeadPosition;
                }
                else
                {
                    CProjectMessagePara.ExponentialInitialPosition = waveMessage.m_ExponentialInitialPosition;
                }
                (System.Windows.Application.Current.MainWindow as MainWindow).myMainView.messageControl.IsRefresh = true;
                BIsSwitchChn = false;
            }
        }

        /// <summary>
        /// Converts a sample index on the selected wave to depth below the head: (index − head) ×
        /// interval × V / 1e6 / 2. For example, 250 samples at 20 µs and 4000 m/s give 10 m;
        /// indices before the head or after the bottom return 0.
        /// </summary>
        private float GetLengthFromIndex(int index)
        {
            if (index < LInt32PileHead[Int32CurrentSelectWave] || index > LInt32PileBottom[Int32CurrentSelectWave])
            {
                return 0f;
            }
            return (index - LInt32PileHead[Int32CurrentSelectWave]) * _projectMessagePara.FSampleInterval * _projectMessagePara.I32WaveSpeed / 1e+06f / 2f;
        }

        /// <summary>
        /// Resets the counts to 3 channels and 1024 samples and empties the per-wave lists, so that
        /// InitilaData can append fresh entries. The fixed 16-slot arrays are not touched here.
        /// </summary>
        private void ClearValue()
        {
            I32ExpoortTotalLength = 0;
            I32EportViewLength = 0;
            I32ExportOffset = 0;
            _WaveCHnNumber = 3;
            LSTBIsChNum.Clear();
            _WaveAllCHnNumber = 3;
            _WaveDataNumber = 1024;
            _LFPRTInitData.Clear();
            _LFPRTPasteData.Clear();
            _LFPRTDrawData.Clear();
            _LeftData.Clear();
            _RightData.Clear();
            _LBIsCopy.Clear();
            _ZoomRate.Clear();
            _LFSpectrumData.Clear();
            _LFPhaseData.Clear();
            _LBISSelectForAverage.Clear();
            _LInt32PileHead.Clear();
            _LInt32PileBottom.Clear();
            _LPileToeType.Clear();
            _LInt32PileHeadOld.Clear();
            _LInt32PileBottomOld.Clear();
            _LSTDefectDefect.Clear();
            m_LWaveRoaZeroPosition.Clear();
            m_LWaveRotatePosition.Clear();
            m_LWaveRotateNum.Clear();
            _LInt32IntegralIndex.Clear();
            _LCWaveMessage.Clear();
            UpOrDownCount.Clear();
            IsWaveReserve.Clear();
            IsCalFilter.Clear();
            LeftDataCount.Clear();
            RightDataCount.Clear();
            m_WaveLetDealType.Clear();
            m_WaveLetDealValve.Clear();
            m_WaveLetDealRank.Clear();
            _TimefrequencyAnalyse.Clear();
            DisplayPointCountList.Clear();
            LBIsPlaster.Clear();
            m_HasChangeLength = false;
        }

        //打开文件后设置各项参数
        public void SetValue(CAppFileController cAppFile, bool IsUpdateSelectCurve = true)
        {
            // The flag marks the load as in progress; it is cleared only on the
            // IsUpdateSelectCurve path.
            m_IsSetOpenFileValue = true;
            ClearValue();
            _Int32CurrentSelectWave = 0;
            _WaveDataNumber = cAppFile.CPRTTestArgs.I32SampleLength;
            _WaveCHnNumber = cAppFile.IEffectChNum;
            _WaveAllCHnNumber = cAppFile.CPRTTestArgs.I32SampleNumber;
            foreach (bool bIsChn in cAppFile.LSTBIsChNum)
            {
                LSTBIsChNum.Add(bIsChn);
            }
            // Raw channels are copied into new arrays before InitilaData runs, because
            // InitAvgWaveData averages exactly these entries and then inserts the average at index
            // 0.
            for (int ch = 0; ch < _WaveCHnNumber; ch++)
            {
                float[] data = new float[_WaveDataNumber];
                for (int i = 0; i < _WaveDataNumber; i++)
                {
                    data[i] = cAppFile.CPRTTestData.LFATestData[ch][i];
                }
                _LFPRTInitData.Add(data);
            }
            // Sample interval and the integrate and sensor flags must be set before InitilaData,
            // because InitilIntegralIndexData reads them.
            _projectMessagePara.InstrumentModel = 3;
            _projectMessagePara.FSampleInterval = cAppFile.CPRTTestArgs.FSampleInterval;
            _projectMessagePara.Int32IntegralOrNot = cAppFile.CPRTTestArgs.I32IsIntegrate;
            _projectMessagePara.Int32SensorType = cAppFile.CPRTTestArgs.I32SensorType;
            InitilaData();
            // Added after the average has been inserted, so there is one paste buffer per wave,
            // index 0 included.
            foreach (float[] initData in _LFPRTInitData)
            {
                _LFPRTPasteData.Add(new float[_WaveDataNumber]);
            }
            // Analysis files restore which channels take part in the average and rebuild wave 0
            // from those channels (channel ch is data index ch + 1). With no channel selected,
            // selectCount is 0 and the float division makes every averaged sample NaN.
            if (CAppFileController.IsAnalyseFileType(cAppFile.PRTOpenFileType))
            {
                for (int ch = 0; ch < _WaveCHnNumber; ch++)
                {
                    _LBISSelectForAverage[ch] = cAppFile.CPRTAnalyseResult.ByteAAverageWave[ch] != 0;
                }
                int selectCount = 0;
                float[] average = new float[WaveDataNumber];
                for (int i = 0; i < WaveDataNumber; i++)
                {
                    average[i] = 0f;
                }
                for (int ch = 0; ch < _WaveCHnNumber; ch++)
                {
                    if (LBISSelectForAverage[ch])
                    {
                        selectCount++;
                        for (int i = 0; i < WaveDataNumber; i++)
                        {
                            average[i] = average[i] + _LFPRTInitData[ch + 1][i];
                        }
                    }
                }
                for (int i = 0; i < WaveDataNumber; i++)
                {
                    average[i] = average[i] / selectCount;
                    _LFPRTInitData[0][i] = average[i];
                    _LFPRTDrawData[0][i] = average[i];
                }
            }
            // Depends on the lists built by InitilaData: it fills the wave messages, runs head and
            // bottom detection and processes every wave.
            SetParaValue(cAppFile);
            MainWindow mainWindow = System.Windows.Application.Current.MainWindow as MainWindow;
            if (!App.IsReportMode)
            {
                mainWindow.SetlookmodeCheck();
            }
            // The remaining steps clamp the exponential starts, apply project-wide settings, fill
            // empty project fields and refresh the UI; report mode skips the window updates.
            if (IsUpdateSelectCurve)
            {
                IntiPileHeadFreeTailMeesage();
                DealWithApplyAllProject();
                SetProjeceMessage();
                if (!App.IsReportMode)
                {
                    WindowChnangeForSwitchFile(IsUpdateSelectCurve);
                    UpdateSpectralInformation();
                    mainWindow.myMainView.messageControl.UpdateValueOfLength_Precision(0);
                    mainWindow.myMainView.messageControl.CalculateConcreteAgeByTestDate();
                }
                BIsDeal = false;
                m_IsSetOpenFileValue = false;
            }
        }

        /// <summary>
        /// Selects the current curve in the main view and sets the zoom selection to 4, matching
        /// the zoom rate 4 that InitialZoomRateData gives every slot.
        /// </summary>
        private void WindowChnangeForSwitchFile(bool IsUpdateSelectCurve)
        {
            MainWindow mainWindow = System.Windows.Application.Current.MainWindow as MainWindow;
            if (IsUpdateSelectCurve && mainWindow != null)
            {
                mainWindow.myMainView.curveStaff.mainDisplayView.ControlSelectPRTCurve(_Int32CurrentSelectWave);
            }
            if (mainWindow != null)
            {
                mainWindow.SetZoomCheck(4);
            }
        }

        /// <summary>
        /// Clamps exponential starts into [head, head + 4/5 of the head-to-bottom span].
        /// </summary>
        private void IntiPileHeadFreeTailMeesage()
        {
            // The limit is computed once from the project's head and bottom. For head 100 and
            // bottom 350, 250 × 4 / 5 + 100 = 300, and every wave is capped at this value while
            // the lower bound uses each wave's own head.
            float limitPosition = (CProjectMessagePara.I32BottomPosition - CProjectMessagePara.I32HeadPosition) * 4f / 5f + CProjectMessagePara.I32HeadPosition;
            if (CProjectMessagePara.ExponentialInitialPosition < CProjectMessagePara.I32HeadPosition)
            {
                CProjectMessagePara.ExponentialInitialPosition = CProjectMessagePara.I32HeadPosition;
            }
            else if (CProjectMessagePara.ExponentialInitialPosition > (int)limitPosition)
            {
                CProjectMessagePara.ExponentialInitialPosition = (int)limitPosition;
            }
            for (int i = 0; i < _LCWaveMessage.Count; i++)
            {
                if (_LCWaveMessage[i].m_ExponentialInitialPosition < LInt32PileHead[i])
                {
                    _LCWaveMessage[i].m_ExponentialInitialPosition = LInt32PileHead[i];
                }
                else if (_LCWaveMessage[i].m_ExponentialInitialPosition > (int)limitPosition)
                {
                    _LCWaveMessage[i].m_ExponentialInitialPosition = (int)limitPosition;
                }
            }
        }

        /// <summary>
        /// Fills blank project text fields and a zero concrete age from the document's stored
        /// project message. When that message exists, the instrument model and standard are always
        /// overwritten.
        /// </summary>
        private void SetProjeceMessage()
        {
            DocProjectmessage docMessage = null;
            if (App.PRTJSONIni.GetProjeceMessage(App.FileProject.FileDocumentPath[App.FileProject.FileOpenDocumentIndex - 1], ref docMessage) && docMessage != null)
            {
                if (string.IsNullOrEmpty(CProjectMessagePara.EngineName))
                {
                    CProjectMessagePara.EngineName = docMessage.m_EngineName;
                }
                if (string.IsNullOrEmpty(CProjectMessagePara.TestUnit))
                {
                    CProjectMessagePara.TestUnit = docMessage.m_TestUnit;
                }
                if (string.IsNullOrEmpty(CProjectMessagePara.ConstructionUnit))
                {
                    CProjectMessagePara.ConstructionUnit = docMessage.m_ConstructionUnit;
                }
                if (string.IsNullOrEmpty(CProjectMessagePara.TestPeople))
                {
                    CProjectMessagePara.TestPeople = docMessage.m_TestPeople;
                }
                if (CProjectMessagePara.ConcreteAge == 0)
                {
                    CProjectMessagePara.ConcreteAge = docMessage.m_ConcreteAge;
                }
                // These two are assigned unconditionally, unlike the fields above.
                CProjectMessagePara.InstrumentModel = docMessage.m_InstrumentModel;
                CProjectMessagePara.I32StandradSelect = docMessage.m_StandradSelect;
            }
        }

        /// <summary>
        /// Appends the per-wave entries the processing code indexes. InitAvgWaveData has to run
        /// after the raw channels are loaded, because it inserts the average at index 0 and builds
        /// the matching draw buffers.
        /// </summary>
        private void InitilaData()
        {
            InitialIsCalFilter();
            InitilaIsSelectData();
            InitialGanTouFreeTailData();
            InitialAnalyseWaveData();
            InitialIsCopyData();
            InitialZoomRateData();
            InitialLeftRightData();
            InitAvgWaveData();
            InitilIntegralIndexData();
            InitiaUpOrDownCount();
            InitialWaveReserve();
            InitialWaveDisplayPointCount();
            InitialWaveRoationData();
            InitialWaveLetDealData();
            InitialDefectData();
            InitialWaveRoaZeroPosition();
        }

        /// <summary>
        /// Creates 16 empty lists in each rotation collection regardless of channel count, so
        /// indices up to 15 are always valid.
        /// </summary>
        private void InitialWaveRoaZeroPosition()
        {
            m_LWaveRoaZeroPosition.Clear();
            m_LWaveRotatePosition.Clear();
            m_LWaveRotateNum.Clear();
            for (int i = 0; i <= 15; i++)
            {
                m_LWaveRoaZeroPosition.Add(new List<int>());
                m_LWaveRotatePosition.Add(new List<int>());
                m_LWaveRotateNum.Add(new List<int>());
            }
        }

        /// <summary>
        /// One empty DefectDefine per wave, average included.
        /// </summary>
        private void InitialDefectData()
        {
            _LSTDefectDefect.Clear();
            for (int i = 0; i < _WaveCHnNumber + 1; i++)
            {
                _LSTDefectDefect.Add(new DefectDefine());
            }
        }

        private void ClearAllDefect()
        {
            for (int i = 0; i < _LSTDefectDefect.Count; i++)
            {
                _LSTDefectDefect[i].ClearDefect();
            }
        }

        private void InitialWaveLetDealData()
        {
            for (int i = 0; i < _WaveCHnNumber + 1; i++)
            {
                m_WaveLetDealType.Add(new List<int>());
                m_WaveLetDealValve.Add(new List<int>());
                m_WaveLetDealRank.Add(new List<int>());
            }
        }

        /// <summary>
        /// Clears all 16 rotation flags and up/down sides and sets every rotation position to -1,
        /// replacing the 1000000 start values.
        /// </summary>
        public void InitialWaveRoationData()
        {
            for (int i = 0; i < 16; i++)
            {
                m_bIsWaveRoaPosition[i] = false;
                m_WaveRoaPosition[i] = -1;
                m_Int32IsUporDownSide[i] = 0;
            }
        }

        private void InitialIsCalFilter()
        {
            for (int i = 0; i < _WaveCHnNumber + 1; i++)
            {
                IsCalFilter.Add(0);
            }
        }

        private void InitialWaveReserve()
        {
            for (int i = 0; i < _WaveCHnNumber + 1; i++)
            {
                IsWaveReserve.Add(0);
            }
        }

        /// <summary>
        /// When Int32IsHoldTensionCompressionState is 1, each wave reuses the saved per-wave entry
        /// from the system settings, which then needs at least _WaveCHnNumber + 1 saved values.
        /// Otherwise every wave gets the default count.
        /// </summary>
        private void InitialWaveDisplayPointCount()
        {
            if (App.PRTSystemSetData.Int32IsHoldTensionCompressionState == 1)
            {
                for (int i = 0; i < _WaveCHnNumber + 1; i++)
                {
                    DisplayPointCountList.Add(App.PRTSystemSetData.DisplayPointCountList[i]);
                }
                return;
            }
            for (int i = 0; i < _WaveCHnNumber + 1; i++)
            {
                DisplayPointCountList.Add(App.PRTSystemSetData.Int32DefaultDisplayPointCount);
            }
        }

        private void InitiaUpOrDownCount()
        {
            for (int i = 0; i < _WaveCHnNumber + 1; i++)
            {
                UpOrDownCount.Add(0);
            }
        }

        /// <summary>
        /// One flag per channel, not per wave, so entry ch pairs with wave ch + 1; every channel
        /// starts selected.
        /// </summary>
        private void InitilaIsSelectData()
        {
            for (int i = 0; i < _WaveCHnNumber; i++)
            {
                _LBISSelectForAverage.Add(true);
            }
        }

        /// <summary>
        /// Heads and bottoms start at 0 with a flat toe, and CalGanTouFreeTail fills in the real
        /// values later. The Old lists get matching entries for the recover paths.
        /// </summary>
        private void InitialGanTouFreeTailData()
        {
            for (int i = 0; i < _WaveCHnNumber + 1; i++)
            {
                _LInt32PileHead.Add(0);
                _LInt32PileBottom.Add(0);
                _LPileToeType.Add(PileToeType.FlatToe);
                _LInt32PileHeadOld.Add(0);
                _LInt32PileBottomOld.Add(0);
            }
        }

        private void InitialAnalyseWaveData()
        {
            for (int i = 0; i < _WaveCHnNumber + 1; i++)
            {
                _LFSpectrumData.Add(new float[_WaveDataNumber]);
                _LFPhaseData.Add(new float[_WaveDataNumber]);
            }
        }

        private void InitialIsCopyData()
        {
            for (int i = 0; i < _WaveCHnNumber + 1; i++)
            {
                _LBIsCopy.Add(false);
                LBIsPlaster.Add(false);
            }
        }

        /// <summary>
        /// Always 16 zoom entries of 4, independent of the channel count.
        /// </summary>
        private void InitialZoomRateData()
        {
            for (int i = 0; i < 16; i++)
            {
                _ZoomRate.Add(4);
            }
        }

        private void InitialLeftRightData()
        {
            for (int i = 0; i < _WaveCHnNumber + 1; i++)
            {
                _leftDataCount.Add(0);
                _rightDataCount.Add(0);
            }
        }

        //计算平均波形并放在第0个位置
        private void InitAvgWaveData()
        {
            // Averages raw channels 0.._WaveCHnNumber − 1 before the insert; samples 1, 2 and 6
            // average to 3. With zero channels the division yields NaN.
            float[] average = new float[_WaveDataNumber];
            for (int i = 0; i < _WaveDataNumber; i++)
            {
                average[i] = 0f;
            }
            for (int ch = 0; ch < _WaveCHnNumber; ch++)
            {
                for (int i = 0; i < _WaveDataNumber; i++)
                {
                    average[i] = average[i] + _LFPRTInitData[ch][i];
                }
            }
            for (int i = 0; i < _WaveDataNumber; i++)
            {
                average[i] = average[i] / _WaveCHnNumber;
            }
            // The insert shifts the channels to indices 1..n, which all later per-wave code
            // assumes.
            _LFPRTInitData.Insert(0, average);
            // Draw data starts as an independent copy, so processing never alters the initial
            // data.
            for (int ch = 0; ch <= _WaveCHnNumber; ch++)
            {
                float[] drawData = new float[_WaveDataNumber];
                for (int i = 0; i < _WaveDataNumber; i++)
                {
                    drawData[i] = _LFPRTInitData[ch][i];
                }
                _LFPRTDrawData.Add(drawData);
            }
        }

        /// <summary>
        /// Initial and current levels are both 2 when the sensor type is 0 and the integrate flag
        /// is 1, otherwise both are 1.
        /// </summary>
        private void InitilIntegralIndexData()
        {
            _LInt32IntegralInitialIndex.Clear();
            _LInt32IntegralIndex.Clear();
            bool bIsIntegrated = _projectMessagePara.Int32SensorType == 0 && _projectMessagePara.Int32IntegralOrNot == 1;
            int integralIndex = bIsIntegrated ? 2 : 1;
            for (int i = 0; i < _WaveCHnNumber + 1; i++)
            {
                _LInt32IntegralInitialIndex.Add(integralIndex);
                _LInt32IntegralIndex.Add(integralIndex);
            }
            // For JSON files with that combination the current level drops to 1. The difference of
            // −1 then makes CalComprehensiveData integrate each wave once on every rebuild.
            if (App.AppFile.PRTOpenFileType == OpenFileType.JSON && bIsIntegrated)
            {
                for (int i = 0; i < _WaveCHnNumber + 1; i++)
                {
                    _LInt32IntegralIndex[i] = 1;
                }
            }
        }

        /// <summary>
        /// Test parameters are always applied first. The analysis overlay is used only for the
        /// listed analysis formats and only when a result was read; other formats keep the
        /// test-parameter values.
        /// </summary>
        private void SetParaValue(CAppFileController cAppFile)
        {
            SetFileMessage(cAppFile);
            switch (cAppFile.PRTOpenFileType)
            {
                case OpenFileType.OldAnalyse:
                case OpenFileType.APRTV100:
                case OpenFileType.APRTV100_1:
                    if (cAppFile.CPRTAnalyseResult != null)
                    {
                        SetFileMessageForNew(cAppFile);
                    }
                    break;
                case OpenFileType.XML_A:
                    if (cAppFile.CPRTAnalyseResult != null)
                    {
                        SetFileMessageForXml(cAppFile);
                    }
                    break;
            }
        }

        /// <summary>
        /// When the project-wide flag covers this file, every wave gets the stored filters and
        /// amplification, and each wave's filter history gains one pass.
        /// </summary>
        private void DealWithApplyAllProject()
        {
            if (IsApplyAllProjectMessageOrNot())
            {
                for (int i = 0; i < _LCWaveMessage.Count; i++)
                {
                    _LCWaveMessage[i].m_I32HighPassFilter = App.FileProject.I32HighPassFilter;
                    _LCWaveMessage[i].m_I32LowPassFilter = App.FileProject.I32LowPassFilter;
                    _LCWaveMessage[i].m_ExponentialAmplification = App.FileProject.I32ExponentialAmplification;
                    // Each wave's start is clamped into [head, head + 4/5 of its span]. With head
                    // 100 and bottom 350 the limit is 300, so a stored start of 400 becomes 300
                    // and one of 50 becomes 100.
                    float limitPosition = (LInt32PileBottom[i] - LInt32PileHead[i]) * 4f / 5f + LInt32PileHead[i];
                    if (App.FileProject.I32ExponentialInitialPosition < LInt32PileHead[i])
                    {
                        _LCWaveMessage[i].m_ExponentialInitialPosition = LInt32PileHead[i];
                    }
                    else if (App.FileProject.I32ExponentialInitialPosition > (int)limitPosition)
                    {
                        _LCWaveMessage[i].m_ExponentialInitialPosition = (int)limitPosition;
                    }
                    else
                    {
                        _LCWaveMessage[i].m_ExponentialInitialPosition = App.FileProject.I32ExponentialInitialPosition;
                    }
                    _LCWaveMessage[i].m_LInt32HighPassFilter.Add(App.FileProject.I32HighPassFilter);
                    _LCWaveMessage[i].m_LInt32LowPassFilter.Add(App.FileProject.I32LowPassFilter);
                    IsCalFilter[i] += 1;
                }
                // Waves are rebuilt before the project fields are updated; the project start takes
                // the stored value without clamping.
                CalComprehensive(true);
                _projectMessagePara.I32HighPassFilter = App.FileProject.I32HighPassFilter;
                _projectMessagePara.I32LowPassFilter = App.FileProject.I32LowPassFilter;
                _projectMessagePara.ExponentialAmplification = App.FileProject.I32ExponentialAmplification;
                _projectMessagePara.ExponentialInitialPosition = App.FileProject.I32ExponentialInitialPosition;
            }
        }

        //计算各通道的桩头和桩底
        private void CalGanTouFreeTail(int defaultI32HeadPosition = 0)
        {
            // Detection runs on the initial data of each wave. A detected head of 0 or 1 is
            // replaced by defaultI32HeadPosition.
            for (int i = 0; i < _WaveCHnNumber + 1; i++)
            {
                _LInt32PileHead[i] = CalPileHead(_LFPRTInitData[i], WaveDataNumber, defaultI32HeadPosition);
                if (_LInt32PileHead[i] == 0 || _LInt32PileHead[i] == 1)
                {
                    _LInt32PileHead[i] = defaultI32HeadPosition;
                }
                // The bottom follows from the project length and speed, and the Old lists keep
                // these automatic values for the recover methods.
                _LInt32PileBottom[i] = CalGanBottom(_LInt32PileHead[i]);
                _LInt32PileHeadOld[i] = _LInt32PileHead[i];
                _LInt32PileBottomOld[i] = _LInt32PileBottom[i];
            }
        }

        /// <summary>
        /// In the default mode the head is the top of the first strong rise. The method finds the
        /// largest-magnitude sample, takes the first index from 1 that exceeds half its magnitude,
        /// then follows rising positive samples up to that maximum. Any mode other than the two
        /// handled here returns 0.
        /// </summary>
        private int CalPileHead(float[] FAYData, int length, int defaultI32HeadPosition)
        {
            int headIndex = 0;
            if (_eheadPosition == default(HeadPosition))
            {
                if (length > 0)
                {
                    int maxIndex = GetMaxID(FAYData, length);
                    int halfIndex = 0;
                    for (int i = 1; i < maxIndex; i++)
                    {
                        if (Math.Abs(FAYData[i]) > Math.Abs(FAYData[maxIndex]) / 2f)
                        {
                            halfIndex = i;
                            break;
                        }
                    }
                    // Example: 0, 1, 3, 6, 9, 10 has its maximum at 5 with half-magnitude 5. The
                    // first sample above 5 is index 3, the rise through 9 and 10 continues, and
                    // the head is 5.
                    int peakIndex = halfIndex;
                    for (int i = halfIndex + 1; i <= maxIndex; i++)
                    {
                        if (Math.Abs(FAYData[i]) > Math.Abs(FAYData[peakIndex]) && FAYData[i] > 0f)
                        {
                            peakIndex = i;
                        }
                        else
                        {
                            break;
                        }
                    }
                    headIndex = peakIndex;
                }
            }
            else if (_eheadPosition == HeadPosition.InitialPoint && length > 0)
            {
                // InitialPoint mode takes the first index from 1 whose magnitude exceeds 1/70 of
                // the peak magnitude, or 0 if none does.
                int maxIndex = GetMaxID(FAYData, length);
                int startIndex = 0;
                for (int i = 1; i < maxIndex; i++)
                {
                    if (Math.Abs(FAYData[i]) > Math.Abs(FAYData[maxIndex]) / 70f)
                    {
                        startIndex = i;
                        break;
                    }
                }
                headIndex = startIndex;
            }
            return headIndex;
        }

        /// <summary>
        /// Index of the largest absolute value in the first length samples; ties keep the earlier
        /// index.
        /// </summary>
        private int GetMaxID(float[] FAYData, int length)
        {
            int maxIndex = 0;
            for (int i = 1; i < length; i++)
            {
                if (Math.Abs(FAYData[maxIndex]) < Math.Abs(FAYData[i]))
                {
                    maxIndex = i;
                }
            }
            return maxIndex;
        }

        private int CalGanFree(int Int32Gantou)
        {
            float time = 2f * _projectMessagePara.FMeasureLength / _projectMessagePara.I32WaveSpeed;
            return Int32Gantou + (int)(time * 1e+06f / _projectMessagePara.FSampleInterval);
        }

        /// <summary>
        /// Bottom = head + 2L / V × 1e6 / interval, capped at WaveDataNumber. For example, 10 m,
        /// 4000 m/s, 20 µs and head 100 give 350.
        /// </summary>
        private int CalGanBottom(int Int32Gantou)
        {
            int bottom = (int)(2f * _projectMessagePara.FMeasureLength / _projectMessagePara.I32WaveSpeed * 1e+06f / _projectMessagePara.FSampleInterval) + Int32Gantou;
            if (bottom > WaveDataNumber)
            {
                bottom = WaveDataNumber;
            }
            return bottom;
        }

        //恢复所有通道的原始波形
        public bool RecoverAllCHnWave(CAppFileController cAppFile)
        {
            // Reloads each channel's raw data and rebuilds wave 0 as the mean of all channels,
            // ignoring the average-selection flags.
            MainWindow mainWindow = System.Windows.Application.Current.MainWindow as MainWindow;
            bool rv = true;
            for (int ch = 1; ch <= _WaveCHnNumber; ch++)
            {
                for (int i = 0; i < _WaveDataNumber; i++)
                {
                    _LFPRTInitData[ch][i] = cAppFile.CPRTTestData.LFATestData[ch - 1][i];
                }
            }
            for (int i = 0; i < _WaveDataNumber; i++)
            {
                float sum = 0f;
                for (int ch = 1; ch <= _WaveCHnNumber; ch++)
                {
                    sum += cAppFile.CPRTTestData.LFATestData[ch - 1][i];
                }
                sum /= _WaveCHnNumber;
                _LFPRTInitData[0][i] = sum;
            }
            // SetFileMessage rebuilds the wave messages, filter counts and project fields from the
            // test parameters and reruns head and bottom detection. That refreshes the Old
            // positions copied back in the loop below.
            SetFileMessage(cAppFile);
            for (int ch = 0; ch < _WaveCHnNumber + 1; ch++)
            {
                // Every per-wave edit returns to its loaded default: shifts, inversion, paste
                // flag, positions, look mode, integration level and display count.
                UpOrDownCount[ch] = 0;
                _leftDataCount[ch] = 0;
                _rightDataCount[ch] = 0;
                m_IsWaveReserve[ch] = 0;
                m_Int32IsUporDownSide[ch] = 0;
                InitialWaveRoaZeroPosition();
                _LBIsPlaster[ch] = false;
                _LInt32PileHead[ch] = _LInt32PileHeadOld[ch];
                _LInt32PileBottom[ch] = _LInt32PileBottomOld[ch];
                _elLookMode[ch] = LookMode.Time;
                _LInt32IntegralIndex[ch] = _LInt32IntegralInitialIndex[ch];
                m_DisplayPointCountList[ch] = App.PRTSystemSetData.Int32DefaultDisplayPointCount;
            }
            ClearAllDefect();
            for (int i = 0; i < _ZoomRate.Count; i++)
            {
                _ZoomRate[i] = 4;
            }
            mainWindow.SetZoomCheck(4);
            for (int ch = 0; ch < _WaveCHnNumber + 1; ch++)
            {
                m_DisplayPointCountList[ch] = App.PRTSystemSetData.Int32DefaultDisplayPointCount;
            }
            Int32DisplayPointCount = App.PRTSystemSetData.Int32DefaultDisplayPointCount;
            CalComprehensive(true);
            for (int i = 0; i < WaveLetDealRank.Count; i++)
            {
                WaveLetDealRank[i].Clear();
                WaveLetDealType[i].Clear();
                WaveLetDealValve[i].Clear();
            }
            // Always true.
            return rv;
        }

        //根据测试参数设置文件信息
        private void SetFileMessage(CAppFileController cAppFile)
        {
            // Start values shared by every wave come from the test parameters; an exponential
            // factor of 0 or below becomes 1, which DigitalExpAmplify treats as no amplification.
            int highPass = cAppFile.CPRTTestArgs.I32HighPassFilter;
            int lowPass = cAppFile.CPRTTestArgs.I32LowPassFilter;
            int defaultFlag = 0;
            float presetLength = cAppFile.CPRTTestArgs.FPresetLength;
            int waveSpeed = cAppFile.CPRTTestArgs.I32DefaultWaveSpeed;
            int expAmplification = cAppFile.CPRTTestArgs.I32E;
            if (expAmplification <= 0)
            {
                expAmplification = 1;
            }
            int expPosition = cAppFile.CPRTTestArgs.I32HeadPosition;
            float expLocation = cAppFile.CPRTTestArgs.FExponentialAmplificationLoc;
            // A location shorter than the preset length is converted to samples after the head: 2
            // m at 4000 m/s and 20 µs gives 2 / 4000 × 2e6 / 20 = 50, so the start is head + 50.
            // Otherwise the start is the stored head position.
            if (expLocation < cAppFile.CPRTTestArgs.FPresetLength)
            {
                float sampleInterval = cAppFile.CPRTTestArgs.FSampleInterval;
                expPosition = Convert.ToInt32(expLocation / waveSpeed * 1e+06f * 2f / sampleInterval) + cAppFile.CPRTTestArgs.I32HeadPosition;
            }
            // Wave messages and filter counts are rebuilt from scratch, one per wave, so any
            // filter history loaded earlier is dropped.
            _LCWaveMessage.Clear();
            m_IsCalFilter.Clear();
            for (int i = 0; i < _WaveCHnNumber + 1; i++)
            {
                _LCWaveMessage.Add(new WaveMessage(highPass, lowPass, presetLength, expAmplification, waveSpeed, expPosition, defaultFlag, 0, null, null));
                m_IsCalFilter.Add(0);
            }
            _projectMessagePara.UnitID = string.Empty;
            //测试时间按秒保存，转换为东八区时间
            DateTime testDate = DateTime.Parse("1970-01-01 00:00:00").AddSeconds(cAppFile.CPRTTestArgs.Int32TestDate);
            // The stored value counts seconds from the epoch in the line above; adding 28800 s
            // moves it forward 8 hours.
            testDate = testDate.AddSeconds(28800d);
            _projectMessagePara.TestDate = testDate.ToString("yyyy-MM-dd");
            _projectMessagePara.TestTime = testDate.ToString("HH:mm:ss");
            // The grouting date defaults to 14 days before the test date.
            _projectMessagePara.GroutingDate = testDate.AddDays(-14d).ToString("yyyy-MM-dd");
            _projectMessagePara.ReportDate = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
            _projectMessagePara.EngineName = cAppFile.CPRTTestArgs.STRProjectName;
            _projectMessagePara.ContractSection = string.Empty;
            _projectMessagePara.InspectionSite = string.Empty;
            _projectMessagePara.ConstructionUnit = string.Empty;
            _projectMessagePara.SupervisionUnit = string.Empty;
            _projectMessagePara.TestUnit = string.Empty;
            _projectMessagePara.TestPeople = string.Empty;
            _projectMessagePara.InstrumentModel = 0;
            _projectMessagePara.ExponentialAmplification = expAmplification;
            _projectMessagePara.ExponentialInitialPosition = expPosition;
            _projectMessagePara.I32HighPassFilter = highPass;
            _projectMessagePara.I32LowPassFilter = lowPass;
            // NUL padding becomes spaces and is trimmed, so an ID made only of NULs counts as
            // empty.
            cAppFile.CPRTTestArgs.STRPileID = cAppFile.CPRTTestArgs.STRPileID.Replace('\0', ' ').Trim();
            if (string.IsNullOrEmpty(cAppFile.CPRTTestArgs.STRPileID))
            {
                string filePath = cAppFile.StrFilePath;
                // An empty ID falls back to the file name without folder or extension, so a path
                // ending in \P12.dat gives P12.
                _projectMessagePara.StrPileID = filePath.Substring(filePath.LastIndexOf('\\') + 1, filePath.LastIndexOf('.') - filePath.LastIndexOf('\\') - 1);
            }
            else
            {
                _projectMessagePara.StrPileID = cAppFile.CPRTTestArgs.STRPileID.Trim();
            }
            _projectMessagePara.I32PileDiameter = cAppFile.CPRTTestArgs.I32PileDiameter;
            _projectMessagePara.I32ExpandedBase = 0;
            _projectMessagePara.I32ExpandedBaseBreadth = 0;
            _projectMessagePara.I32WaveSpeed = waveSpeed;
            _projectMessagePara.FMeasureLength = presetLength;
            _projectMessagePara.FMeasureLengthBak = presetLength;
            _projectMessagePara.FSampleInterval = cAppFile.CPRTTestArgs.FSampleInterval;
            _projectMessagePara.STRCompleteState = System.Windows.Application.Current.FindResource("MC_PileBodyIntegrity").ToString();
            _projectMessagePara.STRMemo = cAppFile.CPRTTestArgs.STRRemark;
            _projectMessagePara.I32PileType = cAppFile.CPRTExtendTestArgs.I32PileClasses;
            _projectMessagePara.I32ConcreteGrade = cAppFile.CPRTExtendTestArgs.I32ConcreteGrade;
            // Grades below 15 are mapped by × 5 + 15, so a stored 3 becomes 30.
            if (_projectMessagePara.I32ConcreteGrade < 15)
            {
                _projectMessagePara.I32ConcreteGrade = _projectMessagePara.I32ConcreteGrade * 5 + 15;
            }
            _projectMessagePara.I32PileShape = cAppFile.CPRTExtendTestArgs.I32PileShape;
            _projectMessagePara.I32PileDiameterBreadth = cAppFile.CPRTExtendTestArgs.I32PileDiameterDiameter;
            _projectMessagePara.I32PointSourceFrom = cAppFile.CPRTExtendTestArgs.I32PointSourceFrom;
            // Detection needs FMeasureLength, I32WaveSpeed and FSampleInterval already set above,
            // because CalGanBottom reads them.
            CalGanTouFreeTail(cAppFile.CPRTTestArgs.I32HeadPosition);
            _projectMessagePara.I32HeadPosition = _LInt32PileHead[_Int32CurrentSelectWave];
            _projectMessagePara.I32BottomPosition = _LInt32PileBottom[_Int32CurrentSelectWave];
            _projectMessagePara.FSensitivity = cAppFile.CPRTTestArgs.FProbeCoefficient;
            _eLookMode = (LookMode)App.PRTSystemSetData.Int32LookMode;
            // Rebuilds all draw data from these fresh settings.
            CalComprehensive(true);
        }

        //分析结果中没有的通道按测试参数生成波形信息
        private WaveMessage CreateDefaultWaveMessage(CAppFileController cAppFile)
        {
            // Gives the same start values SetFileMessage uses, for waves beyond the analysis
            // result's channel count.
            int highPass = cAppFile.CPRTTestArgs.I32HighPassFilter;
            int lowPass = cAppFile.CPRTTestArgs.I32LowPassFilter;
            int defaultFlag = 0;
            float presetLength = cAppFile.CPRTTestArgs.FPresetLength;
            int waveSpeed = cAppFile.CPRTTestArgs.I32DefaultWaveSpeed;
            int expAmplification = cAppFile.CPRTTestArgs.I32E;
            if (expAmplification <= 0)
            {
                expAmplification = 1;
            }
            int expPosition = cAppFile.CPRTTestArgs.I32HeadPosition;
            float expLocation = cAppFile.CPRTTestArgs.FExponentialAmplificationLoc;
            if (expLocation < cAppFile.CPRTTestArgs.FPresetLength)
            {
                float sampleInterval = cAppFile.CPRTTestArgs.FSampleInterval;
                expPosition = Convert.ToInt32(expLocation / waveSpeed * 1e+06f * 2f / sampleInterval) + cAppFile.CPRTTestArgs.I32HeadPosition;
            }
            return new WaveMessage(highPass, lowPass, presetLength, expAmplification, waveSpeed, expPosition, defaultFlag, 0, null, null);
        }

        //读取分析结果中某通道的桩头桩底等信息
        private WaveMessage ReadAnalyseChannel(CAppFileController cAppFile, int channel, bool bHasFilterList)
        {
            // Writes the channel's head, bottom, toe type and integration level straight into the
            // shared lists, then returns its message.
            var analyseResult = cAppFile.CPRTAnalyseResult;
            _LInt32PileHead[channel] = analyseResult.LI32PileHeadPosition[channel];
            _LInt32PileBottom[channel] = analyseResult.LI32PileBottomPosition[channel];
            _LPileToeType[channel] = (PileToeType)analyseResult.LI32PileBottomType[channel];
            _LInt32IntegralIndex[channel] = analyseResult.IntegralCount[channel];
            int highPass = analyseResult.LI32HighPassFilter[channel];
            int lowPass = analyseResult.LI32LowPassFilter[channel];
            float length = analyseResult.LFPileLength[channel];
            int expAmplification = analyseResult.LI32ExponentialAmplification[channel];
            int waveSpeed = analyseResult.LI32WaveSpeed[channel];
            int expPosition = analyseResult.LI32ExponentialInitialPosition[channel];
            int defaultFlag = 0;
            // Filter history is taken only when the format stores it; otherwise the message gets a
            // filter count of 0 and no history lists.
            if (bHasFilterList)
            {
                return new WaveMessage(highPass, lowPass, length, expAmplification, waveSpeed, expPosition, defaultFlag,
                    analyseResult.IsCalFilter[channel], analyseResult.LLI32HighPassFilter[channel], analyseResult.LLI32LowPassFilter[channel]);
            }
            return new WaveMessage(highPass, lowPass, length, expAmplification, waveSpeed, expPosition, defaultFlag, 0, null, null);
        }

        private void ReadDefectData(CAppFileController cAppFile)
        {
            var analyseResult = cAppFile.CPRTAnalyseResult;
            // Skips everything unless the result has exactly one defect count per wave; a wave
            // whose count is 0 keeps its empty DefectDefine.
            if (analyseResult.LbyteDefectNumber == null || analyseResult.LbyteDefectNumber.Count != _WaveCHnNumber + 1)
            {
                return;
            }
            for (int ch = 0; ch < _WaveCHnNumber + 1; ch++)
            {
                if (analyseResult.LbyteDefectNumber[ch] > 0)
                {
                    LSTDefectDefect[ch].DefectNumber = analyseResult.LDefectDefine[ch].DefectNumber;
                    for (int i = 0; i < analyseResult.LbyteDefectNumber[ch]; i++)
                    {
                        LSTDefectDefect[ch].defectType[i] = analyseResult.LDefectDefine[ch].defectType[i];
                        LSTDefectDefect[ch].defectSeverity[i] = analyseResult.LDefectDefine[ch].defectSeverity[i];
                        LSTDefectDefect[ch].Int32DefectPoint[i] = analyseResult.LDefectDefine[ch].Int32DefectPoint[i];
                    }
                }
            }
        }

        private void ReadAnalyseTestDate(CAppFileController cAppFile)
        {
            string strTestDate = cAppFile.CPRTAnalyseResult.StrAnalyTestDate;
            // A date string containing any non-ASCII character is cut to its first 10 characters
            // and only the date is kept. A plain ASCII string is parsed whole and also sets the
            // test time.
            if (BHaveChn(strTestDate))
            {
                DateTime testDate = Convert.ToDateTime(strTestDate.Substring(0, 10));
                _projectMessagePara.TestDate = testDate.ToString("yyyy-MM-dd");
            }
            else
            {
                try
                {
                    DateTime testDate = Convert.ToDateTime(strTestDate);
                    _projectMessagePara.TestDate = testDate.ToString("yyyy-MM-dd");
                    _projectMessagePara.TestTime = testDate.ToString("HH:mm:ss");
                }
                catch (Exception)
                {
                    Convert.ToDateTime(strTestDate.Substring(0, 10));
                }
            }
        }

        //读取分析结果中的工程信息
        private void SetAnalyseProjectMessage(CAppFileController cAppFile)
        {
            var analyseResult = cAppFile.CPRTAnalyseResult;
            // Per-wave values are copied only when the selected wave lies within the analysed
            // count; pile geometry, grade and texts always come from the result.
            if (Int32CurrentSelectWave < analyseResult.I32AnalyCount)
            {
                _projectMessagePara.I32HeadPosition = analyseResult.LI32PileHeadPosition[Int32CurrentSelectWave];
                _projectMessagePara.I32BottomPosition = analyseResult.LI32PileBottomPosition[Int32CurrentSelectWave];
                _projectMessagePara.ExponentialAmplification = analyseResult.LI32ExponentialAmplification[Int32CurrentSelectWave];
                _projectMessagePara.ExponentialInitialPosition = analyseResult.LI32ExponentialInitialPosition[Int32CurrentSelectWave];
                _projectMessagePara.I32WaveSpeed = analyseResult.LI32WaveSpeed[Int32CurrentSelectWave];
                _projectMessagePara.FMeasureLength = analyseResult.LFPileLength[Int32CurrentSelectWave];
                _projectMessagePara.I32HighPassFilter = analyseResult.LI32HighPassFilter[Int32CurrentSelectWave];
                _projectMessagePara.I32LowPassFilter = analyseResult.LI32LowPassFilter[Int32CurrentSelectWave];
            }
            _projectMessagePara.I32PileShape = analyseResult.I32PileShape;
            _projectMessagePara.I32PileDiameter = analyseResult.I32PileDiameter;
            _projectMessagePara.I32PileDiameterBreadth = analyseResult.I32PileDiameterBreadth;
            _projectMessagePara.I32ExpandedBase = analyseResult.I32ExpandedBase;
            _projectMessagePara.I32ExpandedBaseBreadth = analyseResult.I32ExpandedBaseBreadth;
            _projectMessagePara.I32PileType = analyseResult.I32PileType;
            _projectMessagePara.I32ConcreteGrade = analyseResult.ConcreteGrade;
            // A grade of 0 defaults to 30.
            if (_projectMessagePara.I32ConcreteGrade == 0)
            {
                _projectMessagePara.I32ConcreteGrade = 30;
            }
            _projectMessagePara.FSensitivity = analyseResult.FProbeCoefficient;
            _projectMessagePara.ReportDate = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
            _projectMessagePara.STRMemo = analyseResult.STRMemo;
            _projectMessagePara.STRCompleteState = analyseResult.STRCompleteState;
            _projectMessagePara.ConstructionUnit = analyseResult.ConstructionUnit;
            _projectMessagePara.TestPeople = analyseResult.TestPeople;
            _projectMessagePara.TestUnit = analyseResult.TestUnit;
            // An empty project name in the result keeps the name from the test parameters.
            if (!string.IsNullOrEmpty(analyseResult.StrXiangmuName))
            {
                _projectMessagePara.EngineName = analyseResult.StrXiangmuName;
            }
            _projectMessagePara.I32PointSourceFrom = analyseResult.I32PointSourceFrom;
            _eLookMode = analyseResult.ELookMode;
            // Assigned to the field directly, so the EHeadPosition setter's head re-detection does
            // not run.
            _eheadPosition = analyseResult.EheadPosition;
            _projectMessagePara.I32Fmax = analyseResult.Fmax;
            _projectMessagePara.I32F0 = analyseResult.F0;
            _projectMessagePara.I32dFL = analyseResult.DFL;
            _projectMessagePara.I32dFD1 = analyseResult.DFD1;
            _projectMessagePara.I32dFD2 = analyseResult.DFD2;
        }

        //用分析结果中保存的波形替换当前波形
        private void ReadAnalyseWaveData(CAppFileController cAppFile)
        {
            // Stored waves become both the initial and the draw data, so later rebuilds start from
            // this stored result instead of the raw test data.
            _LFPRTInitData.Clear();
            LFPRTDrawData.Clear();
            for (int ch = 0; ch <= _WaveCHnNumber; ch++)
            {
                float[] drawData = new float[WaveDataNumber];
                float[] initData = new float[WaveDataNumber];
                for (int i = 0; i < WaveDataNumber; i++)
                {
                    drawData[i] = cAppFile.CPRTAnalyseResult.LFAWaveData[ch][i];
                    initData[i] = cAppFile.CPRTAnalyseResult.LFAWaveData[ch][i];
                }
                LFPRTDrawData.Add(drawData);
                _LFPRTInitData.Add(initData);
            }
        }

        private void SetFileMessageForNew(CAppFileController cAppFile)
        {
            _LCWaveMessage.Clear();
            var analyseResult = cAppFile.CPRTAnalyseResult;
            // Newer formats restore the stored processing state so CalComprehensive can replay it
            // on the raw data. The old format instead loads the stored waves at the end.
            bool bIsNewAnalyse = cAppFile.PRTOpenFileType != OpenFileType.OldAnalyse;
            try
            {
                for (int ch = 0; ch < _WaveCHnNumber + 1; ch++)
                {
                    // Waves beyond the analysed count get default messages.
                    if (ch >= analyseResult.I32AnalyCount)
                    {
                        _LCWaveMessage.Add(CreateDefaultWaveMessage(cAppFile));
                    }
                    else
                    {
                        if (bIsNewAnalyse)
                        {
                            // These assignments index lists built by InitilaData and by
                            // SetFileMessage, so they rely on both having run.
                            m_IsCalFilter[ch] = analyseResult.IsCalFilter[ch];
                            m_Int32IsUporDownSide[ch] = analyseResult.LByteIsUporDownSide[ch];
                            m_IsWaveReserve[ch] = analyseResult.IsWaveReserve[ch];
                            m_UpOrDownCount[ch] = analyseResult.WaveUpDownCount[ch];
                            LeftDataCount[ch] = analyseResult.LeftMovePoint[ch];
                            RightDataCount[ch] = analyseResult.RightMovePoint[ch];
                            m_DisplayPointCountList[ch] = analyseResult.WaveDisplayPointCount[ch];
                        }
                        _LCWaveMessage.Add(ReadAnalyseChannel(cAppFile, ch, bIsNewAnalyse));
                    }
                }
                // Restores the fixed-length or fixed-speed mode and the selected wave before
                // defects and project fields are read.
                m_isSurePileLength = analyseResult.BIsPileDiameterOrWaveSpeed;
                Int32CurrentSelectWave = analyseResult.I32CurrentSelectWave;
                ReadDefectData(cAppFile);
                if (bIsNewAnalyse)
                {
                    for (int ch = 0; ch < _WaveCHnNumber + 1; ch++)
                    {
                        if (ch < analyseResult.I32AnalyCount)
                        {
                            for (int i = 0; i < analyseResult.WaveLetCount[ch]; i++)
                            {
                                m_WaveLetDealType[ch].Add(analyseResult.WaveLetDealType[ch][i]);
                                m_WaveLetDealValve[ch].Add(analyseResult.WaveLetDealValve[ch][i]);
                                m_WaveLetDealRank[ch].Add(analyseResult.WaveLetDealRank[ch][i]);
                            }
                        }
                    }
                    for (int ch = 0; ch < _WaveCHnNumber + 1; ch++)
                    {
                        if (ch < analyseResult.I32AnalyCount)
                        {
                            for (int i = 0; i < analyseResult.LbyteRotationNumber[ch]; i++)
                            {
                                m_LWaveRoaZeroPosition[ch].Add(analyseResult.RoaZeroPosition[ch][i]);
                            }
                            for (int i = 0; i < analyseResult.LbyteWaveRotateCount[ch]; i++)
                            {
                                m_LWaveRotatePosition[ch].Add(analyseResult.RotatePosition[ch][i]);
                                m_LWaveRotateNum[ch].Add(analyseResult.WaveRotateNum[ch][i]);
                            }
                        }
                    }
                }
                if (!string.IsNullOrEmpty(analyseResult.StrPileID))
                {
                    _projectMessagePara.StrPileID = analyseResult.StrPileID;
                }
                ReadAnalyseTestDate(cAppFile);
            }
            catch (Exception ex)
            {
                // A failure part way through is logged and loading continues with whatever was
                // read before it.
                LogHelper.WriteLog("解析时出现异常:(SetFileMessageForNew)" + ex.Message);
            }
            // The construction date is parsed outside the try, so an unparsable value throws to
            // the caller.
            if (analyseResult.StrAnalyConstructionDate != "")
            {
                DateTime groutingDate = Convert.ToDateTime(analyseResult.StrAnalyConstructionDate);
                _projectMessagePara.GroutingDate = groutingDate.ToString("yyyy-MM-dd HH:mm:ss");
            }
            // Runs after the selected wave has been restored, so the per-wave project values are
            // those of the saved selection.
            SetAnalyseProjectMessage(cAppFile);
            if (bIsNewAnalyse)
            {
                CalComprehensive(true);
                return;
            }
            ReadAnalyseWaveData(cAppFile);
        }

        /// <summary>
        /// Same sequence as SetFileMessageForNew for results without processing history. Grades
        /// below 15 are mapped as in SetFileMessage, and the stored waves replace the data.
        /// </summary>
        private void SetFileMessageForXml(CAppFileController cAppFile)
        {
            _LCWaveMessage.Clear();
            var analyseResult = cAppFile.CPRTAnalyseResult;
            try
            {
                for (int ch = 0; ch < _WaveCHnNumber + 1; ch++)
                {
                    if (ch >= analyseResult.I32AnalyCount)
                    {
                        _LCWaveMessage.Add(CreateDefaultWaveMessage(cAppFile));
                    }
                    else
                    {
                        _LCWaveMessage.Add(ReadAnalyseChannel(cAppFile, ch, false));
                    }
                }
                m_isSurePileLength = analyseResult.BIsPileDiameterOrWaveSpeed;
                Int32CurrentSelectWave = analyseResult.I32CurrentSelectWave;
                ReadDefectData(cAppFile);
                if (!string.IsNullOrEmpty(analyseResult.StrPileID))
                {
                    _projectMessagePara.StrPileID = analyseResult.StrPileID;
                }
                ReadAnalyseTestDate(cAppFile);
            }
            catch (Exception ex)
            {
                LogHelper.WriteLog("解析时出现异常:(SetFileMessageForXml)" + ex.Message);
            }
            if (analyseResult.StrAnalyConstructionDate != "")
            {
                DateTime groutingDate = Convert.ToDateTime(analyseResult.StrAnalyConstructionDate);
                _projectMessagePara.GroutingDate = groutingDate.ToString("yyyy-MM-dd HH:mm:ss");
            }
            SetAnalyseProjectMessage(cAppFile);
            if (_projectMessagePara.I32ConcreteGrade < 15)
            {
                _projectMessagePara.I32ConcreteGrade = _projectMessagePara.I32ConcreteGrade * 5 + 15;
            }
            ReadAnalyseWaveData(cAppFile);
        }

        //字符串中是否含有中文等非ASCII字符
        private bool BHaveChn(string text)
        {
            // Any character above 127 counts, not only Chinese ones.
            for (int i = 0; i < text.Length; i++)
            {
                if (text[i] > 127)
                {
                    return true;
                }
            }
            return false;
        }

        //恢复当前通道的原始波形
        public bool RecoverCurCHnWave(CAppFileController cAppFile)
        {
            // Restores only the selected wave: a channel gets its raw data back, and wave 0 gets
            // the mean of all channels regardless of the average-selection flags.
            MainWindow mainWindow = System.Windows.Application.Current.MainWindow as MainWindow;
            bool rv = true;
            if (_Int32CurrentSelectWave != 0)
            {
                for (int i = 0; i < _WaveDataNumber; i++)
                {
                    _LFPRTInitData[_Int32CurrentSelectWave][i] = cAppFile.CPRTTestData.LFATestData[_Int32CurrentSelectWave - 1][i];
                }
            }
            else
            {
                for (int i = 0; i < _WaveDataNumber; i++)
                {
                    float sum = 0f;
                    for (int ch = 0; ch < _WaveCHnNumber; ch++)
                    {
                        sum += cAppFile.CPRTTestData.LFATestData[ch][i];
                    }
                    _LFPRTInitData[_Int32CurrentSelectWave][i] = sum / _WaveCHnNumber;
                }
            }
            // Project filter, length, speed and diameter go back to the test parameters, and
            // amplification returns to 1 starting at the head.
            CProjectMessagePara.I32HighPassFilter = cAppFile.CPRTTestArgs.I32HighPassFilter;
            CProjectMessagePara.I32LowPassFilter = cAppFile.CPRTTestArgs.I32LowPassFilter;
            CProjectMessagePara.FMeasureLength = cAppFile.CPRTTestArgs.FPresetLength;
            CProjectMessagePara.I32WaveSpeed = cAppFile.CPRTTestArgs.I32DefaultWaveSpeed;
            CProjectMessagePara.I32PileDiameter = cAppFile.CPRTTestArgs.I32PileDiameter;
            CProjectMessagePara.ExponentialAmplification = 1;
            CProjectMessagePara.ExponentialInitialPosition = CProjectMessagePara.I32HeadPosition;
            UpOrDownCount[_Int32CurrentSelectWave] = 0;
            _leftDataCount[_Int32CurrentSelectWave] = 0;
            _rightDataCount[_Int32CurrentSelectWave] = 0;
            m_IsWaveReserve[Int32CurrentSelectWave] = 0;
            m_DisplayPointCountList[Int32CurrentSelectWave] = App.PRTSystemSetData.Int32DefaultDisplayPointCount;
            m_Int32IsUporDownSide[_Int32CurrentSelectWave] = 0;
            LSTDefectDefect[Int32CurrentSelectWave].ClearDefect();
            m_LWaveRoaZeroPosition[Int32CurrentSelectWave].Clear();
            m_LWaveRotatePosition[Int32CurrentSelectWave].Clear();
            m_LWaveRotateNum[Int32CurrentSelectWave].Clear();
            _LInt32PileHead[Int32CurrentSelectWave] = _LInt32PileHeadOld[Int32CurrentSelectWave];
            _LInt32PileBottom[Int32CurrentSelectWave] = _LInt32PileBottomOld[Int32CurrentSelectWave];
            _elLookMode[Int32CurrentSelectWave] = LookMode.Time;
            _ZoomRate[_Int32CurrentSelectWave] = 4;
            mainWindow.SetZoomCheck(4);
            _LInt32IntegralIndex[Int32CurrentSelectWave] = _LInt32IntegralInitialIndex[Int32CurrentSelectWave];
            m_IsCalFilter[Int32CurrentSelectWave] = 0;
            WaveLetDealRank[Int32CurrentSelectWave].Clear();
            WaveLetDealType[Int32CurrentSelectWave].Clear();
            WaveLetDealValve[Int32CurrentSelectWave].Clear();
            _LBIsPlaster[Int32CurrentSelectWave] = false;
            // A fresh zero buffer replaces the paste data, and with LBIsPlaster false the rebuild
            // reads the initial data again.
            _LFPRTPasteData[Int32CurrentSelectWave] = new float[_WaveDataNumber];
            CalComprehensive(false);
            return rv;
        }

        //粘贴复制的波形
        public void WavePaste()
        {
            // Pasting needs the same sample count, interval and wave length as the copy source,
            // compared by exact float equality. Otherwise a message is shown and nothing changes.
            if (WaveDataNumber != Int32WaveCopyDataNumber || _projectMessagePara.FSampleInterval != FSampleCopyInterval
                || _LCWaveMessage[Int32CurrentSelectWave].m_FMeasureLength != FPresetCopyLength)
            {
                System.Windows.MessageBox.Show(System.Windows.Application.Current.FindResource("IXREMEX_PastedDifferent") as string);
                return;
            }
            // The paste flag is raised before the reset so the rebuild below reads the paste
            // buffer.
            _LBIsPlaster[Int32CurrentSelectWave] = true;
            // Shifts, inversion, integration level, wavelet passes, positions and amplification of
            // the target are reset first, so they are not replayed on the pasted samples.
            RecoverBeforPasteWave();
            for (int i = 0; i < _WaveDataNumber; i++)
            {
                _LFPRTDrawData[Int32CurrentSelectWave][i] = LFPRTCopyData[i];
                // Kept in the paste buffer because CalComprehensiveData reads that buffer instead
                // of the initial data while LBIsPlaster is set.
                _LFPRTPasteData[Int32CurrentSelectWave][i] = LFPRTCopyData[i];
            }
            BIsDeal = true;
            CalComprehensive(false);
        }

        //复制当前波形
        public void WaveCopy()
        {
            // Stores the source's sample count, interval and length for WavePaste's compatibility
            // check.
            Int32WaveCopyDataNumber = WaveDataNumber;
            FSampleCopyInterval = _projectMessagePara.FSampleInterval;
            FPresetCopyLength = _LCWaveMessage[Int32CurrentSelectWave].m_FMeasureLength;
            _LFPRTCopyData.Clear();
            for (int i = 0; i < _WaveDataNumber; i++)
            {
                // Samples are multiplied by sensitivity / probe coefficient, which
                // CalComprehensiveData divides out again, so a pasted wave ends at the same scale.
                // With 100 and 50 the copy doubles each sample and the rebuild halves it.
                _LFPRTCopyData.Add(_LFPRTDrawData[Int32CurrentSelectWave][i] * (m_FSensitivity / App.AppFile.CPRTTestArgs.FProbeCoefficient));
            }
        }

        private void PRTWaveMoveLeft(int _Int32WaveIndex, float[] SourceData)
        {
            // Shifts in place by LeftDataCount samples toward index 0 and zero-fills the tail.
            // Moving forward is safe because each read lies ahead of the write; a count of 3 on
            // 1024 samples moves sample 3 to 0 and zeros 1021..1023.
            for (int i = 0; i < _WaveDataNumber; i++)
            {
                if (i + LeftDataCount[_Int32WaveIndex] >= _WaveDataNumber)
                {
                    SourceData[i] = 0f;
                }
                else
                {
                    SourceData[i] = SourceData[i + LeftDataCount[_Int32WaveIndex]];
                }
            }
        }

        private void PRTWaveMoveRight(int _Int32WaveIndex, float[] SourceData)
        {
            // Iterates backwards so each in-place read from i − count has not yet been
            // overwritten; the first RightDataCount samples become 0.
            for (int i = _WaveDataNumber - 1; i >= 0; i--)
            {
                if (i - RightDataCount[_Int32WaveIndex] < 0)
                {
                    SourceData[i] = 0f;
                }
                else
                {
                    SourceData[i] = SourceData[i - RightDataCount[_Int32WaveIndex]];
                }
            }
        }

        private void PRTWaveMoveUp(float[] SourceData)
        {
            // The offset is Int32WaveUDMovePre percent of the signed maximum, so 5 % of 2.0 adds
            // 0.1. Repeated calls recompute the maximum, so a second move adds 5 % of 2.1 = 0.105.
            float maxValue = myAlgorithm.GetMaxValue(SourceData, _WaveDataNumber);
            float offset = (float)(App.PRTSystemSetData.Int32WaveUDMovePre / 100d * maxValue);
            for (int i = 0; i < _WaveDataNumber; i++)
            {
                SourceData[i] = SourceData[i] + offset;
            }
        }

        private void PRTWaveMoveDown(float[] SourceData)
        {
            // Same as PRTWaveMoveUp with the offset negated; the maximum is recomputed on each
            // call here too.
            float maxValue = myAlgorithm.GetMaxValue(SourceData, _WaveDataNumber);
            float offset = (float)(-(App.PRTSystemSetData.Int32WaveUDMovePre / 100d) * maxValue);
            for (int i = 0; i < _WaveDataNumber; i++)
            {
                SourceData[i] = SourceData[i] + offset;
            }
        }

        //波形倒相
        private void PRTWaveReserve(float[] SourceData)
        {
            // Negating twice gives the original wave back; CalComprehensiveData applies this at
            // most once per rebuild.
            for (int i = 0; i < _WaveDataNumber; i++)
            {
                SourceData[i] = -SourceData[i];
            }
        }

        private void RecoverBeforPasteWave()
        {
            // Resets the selected wave's edit state to its loaded defaults before a paste. The
            // filter count and rotation lists stay as they are.
            CProjectMessagePara.ExponentialAmplification = 1;
            CProjectMessagePara.ExponentialInitialPosition = CProjectMessagePara.I32HeadPosition;
            UpOrDownCount[_Int32CurrentSelectWave] = 0;
            _leftDataCount[_Int32CurrentSelectWave] = 0;
            _rightDataCount[_Int32CurrentSelectWave] = 0;
            m_IsWaveReserve[Int32CurrentSelectWave] = 0;
            m_DisplayPointCountList[Int32CurrentSelectWave] = App.PRTSystemSetData.Int32DefaultDisplayPointCount;
            m_Int32IsUporDownSide[_Int32CurrentSelectWave] = 0;
            LSTDefectDefect[Int32CurrentSelectWave].ClearDefect();
            _LInt32PileHead[Int32CurrentSelectWave] = _LInt32PileHeadOld[Int32CurrentSelectWave];
            _LInt32PileBottom[Int32CurrentSelectWave] = _LInt32PileBottomOld[Int32CurrentSelectWave];
            _elLookMode[Int32CurrentSelectWave] = LookMode.Time;
            _ZoomRate[_Int32CurrentSelectWave] = 4;
            _LInt32IntegralIndex[Int32CurrentSelectWave] = _LInt32IntegralInitialIndex[Int32CurrentSelectWave];
            WaveLetDealRank[Int32CurrentSelectWave].Clear();
            WaveLetDealType[Int32CurrentSelectWave].Clear();
            WaveLetDealValve[Int32CurrentSelectWave].Clear();
        }

        //根据选中的通道重新计算平均波形
        public void SetAverageWave()
        {
            // Rebuilds wave 0 of both the draw and the initial data from the channels selected in
            // LBISSelectForAverage (channel ch is wave ch + 1). With none selected the sums are
            // divided by 0 and each sample becomes NaN.
            int selectCount = 0;
            float[] initAverage = new float[WaveDataNumber];
            float[] drawAverage = new float[WaveDataNumber];
            for (int i = 0; i < WaveDataNumber; i++)
            {
                drawAverage[i] = 0f;
                initAverage[i] = 0f;
            }
            for (int ch = 0; ch < _WaveCHnNumber; ch++)
            {
                if (LBISSelectForAverage[ch])
                {
                    selectCount++;
                    for (int i = 0; i < WaveDataNumber; i++)
                    {
                        drawAverage[i] = drawAverage[i] + _LFPRTDrawData[ch + 1][i];
                        initAverage[i] = initAverage[i] + _LFPRTInitData[ch + 1][i];
                    }
                }
            }
            for (int i = 0; i < WaveDataNumber; i++)
            {
                drawAverage[i] = drawAverage[i] / selectCount;
                initAverage[i] = initAverage[i] / selectCount;
                _LFPRTDrawData[0][i] = drawAverage[i];
                _LFPRTInitData[0][i] = initAverage[i];
            }
            // The average's edit state is reset so the next rebuild does not replay integration,
            // filter, shift or wavelet steps recorded for the previous average.
            _LInt32IntegralIndex[0] = _LInt32IntegralInitialIndex[0];
            IsCalFilter[0] = 0;
            m_Int32IsUporDownSide[0] = 0;
            _LCWaveMessage[Int32CurrentSelectWave].m_ExponentialAmplification = _projectMessagePara.ExponentialAmplification;
            _LCWaveMessage[Int32CurrentSelectWave].m_ExponentialInitialPosition = _projectMessagePara.I32HeadPosition;
            m_IsWaveReserve[0] = 0;
            m_UpOrDownCount[0] = 0;
            LeftDataCount[0] = 0;
            RightDataCount[0] = 0;
            WaveLetDealType[0].Clear();
            WaveLetDealValve[0].Clear();
            WaveLetDealRank[0].Clear();
            CalInsertEnergy(0);
        }

        //对所有通道进行综合处理
        public void CalComprehensive(bool IsUpdateAll = false)
        {
            // Rebuilds every wave, average included, in index order.
            for (int i = 0; i < _WaveCHnNumber + 1; i++)
            {
                CalComprehensiveData(i);
            }
        }

        //按积分、滤波、旋转、倒相、平移、小波、灵敏度、指数放大的顺序处理波形
        private void CalComprehensiveData(int _Int32WaveIndex)
        {
            // A negative index does nothing.
            if (_Int32WaveIndex < 0)
            {
                return;
            }
            // data is a working copy, so the source buffers stay unchanged and the whole pipeline
            // can be replayed from scratch after every edit.
            float[] data = new float[WaveDataNumber];
            // m_pfData is shared scratch for DigitalExpAmplify and is reallocated for each wave,
            // so two waves cannot be processed at once.
            m_pfData = new float[WaveDataNumber];
            // A pasted wave is processed from its paste buffer, any other wave from its initial
            // data.
            if (LBIsPlaster[_Int32WaveIndex])
            {
                for (int i = 0; i < WaveDataNumber; i++)
                {
                    data[i] = _LFPRTPasteData[_Int32WaveIndex][i];
                }
            }
            else
            {
                for (int i = 0; i < WaveDataNumber; i++)
                {
                    data[i] = _LFPRTInitData[_Int32WaveIndex][i];
                }
            }

            // The level difference decides the direction: current 1 against initial 2 integrates
            // once, and current 2 against initial 1 differentiates once.
            int integralDiff = _LInt32IntegralIndex[_Int32WaveIndex] - _LInt32IntegralInitialIndex[_Int32WaveIndex];
            if (integralDiff < 0)
            {
                for (int i = 0; i < -integralDiff; i++)
                {
                    PRTWaveIntegral(_Int32WaveIndex, data);
                }
            }
            else if (integralDiff > 0)
            {
                for (int i = 0; i < integralDiff; i++)
                {
                    PRTWaveDerivative(_Int32WaveIndex, data);
                }
            }

            // Replays the first IsCalFilter entries of the wave's filter history, oldest first,
            // each as a low-pass then high-pass pair.
            if (IsCalFilter.Count > _Int32WaveIndex && IsCalFilter[_Int32WaveIndex] >= 1)
            {
                try
                {
                    for (int i = 0; i < IsCalFilter[_Int32WaveIndex]; i++)
                    {
                        int lowPass = _LCWaveMessage[_Int32WaveIndex].m_LInt32LowPassFilter[i];
                        int highPass = _LCWaveMessage[_Int32WaveIndex].m_LInt32HighPassFilter[i];
                        DigitalFilter(data, lowPass, highPass);
                    }
                }
                catch (Exception)
                {
                }
            }

            // Each stored rotation position has a signed count: a positive count tilts the tail up
            // that many times, a negative count tilts it down.
            for (int i = 0; i < m_LWaveRotatePosition[_Int32WaveIndex].Count; i++)
            {
                int rotatePosition = m_LWaveRotatePosition[_Int32WaveIndex][i];
                int rotateNum = m_LWaveRotateNum[_Int32WaveIndex][i];
                if (rotateNum > 0)
                {
                    for (int j = 0; j < rotateNum; j++)
                    {
                        CalWaveRoationUpOrDown(_Int32WaveIndex, true, rotatePosition, data);
                    }
                }
                else if (rotateNum < 0)
                {
                    for (int j = 0; j > rotateNum; j--)
                    {
                        CalWaveRoationUpOrDown(_Int32WaveIndex, false, rotatePosition, data);
                    }
                }
            }

            // Zero rotations chain: each position is rotated from the previous one in the list,
            // and the first from index 0. A position equal to its predecessor is skipped.
            List<int> lstZeroPosition = m_LWaveRoaZeroPosition[_Int32WaveIndex];
            for (int i = 0; i < lstZeroPosition.Count; i++)
            {
                int previousPosition = 0;
                if (i > 0)
                {
                    previousPosition = lstZeroPosition[i - 1];
                }
                if (lstZeroPosition[i] != previousPosition)
                {
                    CalWaveRoaZero(_Int32WaveIndex, lstZeroPosition[i], previousPosition, data);
                }
            }

            // Inversion runs after the rotations, so the rotation offsets are inverted along with
            // the wave.
            if (m_IsWaveReserve[_Int32WaveIndex] == 1)
            {
                PRTWaveReserve(data);
            }

            // Vertical moves run before the horizontal shifts, so the maximum each move uses still
            // includes samples that a later shift pushes out.
            if (m_UpOrDownCount[_Int32WaveIndex] > 0)
            {
                for (int i = 0; i < m_UpOrDownCount[_Int32WaveIndex]; i++)
                {
                    PRTWaveMoveUp(data);
                }
            }
            else if (m_UpOrDownCount[_Int32WaveIndex] < 0)
            {
                int downCount = -m_UpOrDownCount[_Int32WaveIndex];
                for (int i = 0; i < downCount; i++)
                {
                    PRTWaveMoveDown(data);
                }
            }

            // Left and right shifts can both be non-zero; the left shift runs first.
            if (LeftDataCount[_Int32WaveIndex] > 0)
            {
                PRTWaveMoveLeft(_Int32WaveIndex, data);
            }
            if (RightDataCount[_Int32WaveIndex] > 0)
            {
                PRTWaveMoveRight(_Int32WaveIndex, data);
            }

            // Wavelet passes run only when all three lists are non-empty, and they use the level
            // list's count, so the three lists must stay the same length.
            if (WaveLetDealType[_Int32WaveIndex].Count > 0 && WaveLetDealValve[_Int32WaveIndex].Count > 0 && WaveLetDealRank[_Int32WaveIndex].Count > 0)
            {
                int dealCount = WaveLetDealRank[_Int32WaveIndex].Count;
                for (int i = 0; i < dealCount; i++)
                {
                    int dealType = WaveLetDealType[_Int32WaveIndex][i];
                    int dealValve = WaveLetDealValve[_Int32WaveIndex][i];
                    int dealRank = WaveLetDealRank[_Int32WaveIndex][i];
                    WaveletAnalyseDataDeal waveletDeal = new WaveletAnalyseDataDeal(dealType, dealValve, dealRank, _WaveDataNumber, data);
                    waveletDeal.CalData();
                    for (int j = 0; j < _WaveDataNumber; j++)
                    {
                        data[j] = waveletDeal.AShowData[j];
                    }
                }
            }

            // Dividing by sensitivity / probe coefficient rescales the wave: 200 with a
            // coefficient of 100 halves every sample. A probe coefficient of 0 skips the scaling.
            for (int i = 0; i < WaveDataNumber; i++)
            {
                if (m_FSensitivity <= 0f)
                {
                    m_FSensitivity = 100f;
                }
                if (m_FSensitivity != 0f && App.AppFile.CPRTTestArgs.FProbeCoefficient != 0f)
                {
                    data[i] = data[i] / (m_FSensitivity / App.AppFile.CPRTTestArgs.FProbeCoefficient);
                }
            }

            // Amplification runs last, so it scales the fully processed samples between the
            // exponential start and the pile bottom.
            DigitalExpAmplify(_Int32WaveIndex, data);
            // The result comes from m_pfData, which DigitalExpAmplify has just filled for this
            // wave.
            for (int i = 0; i < WaveDataNumber; i++)
            {
                _LFPRTDrawData[_Int32WaveIndex][i] = m_pfData[i];
            }
        }

        private bool CalWaveRoationUpOrDown(bool Upside, float[] Sourcedata)
        {
            int rotatePosition = WaveRoaPosition[Int32CurrentSelectWave];
            if (rotatePosition == -1)
            {
                rotatePosition = _LInt32PileHead[Int32CurrentSelectWave];
            }
            if (rotatePosition >= WaveDataNumber)
            {
                return false;
            }
            float maxValue = Sourcedata[0];
            for (int i = 1; i < WaveDataNumber; i++)
            {
                if (Math.Abs(Sourcedata[i]) > Math.Abs(maxValue))
                {
                    maxValue = Sourcedata[i];
                }
            }
            maxValue = Math.Abs(maxValue);
            float step = maxValue * 0.01f / (WaveDataNumber - rotatePosition);
            if (Upside)
            {
                for (int i = rotatePosition; i < WaveDataNumber; i++)
                {
                    Sourcedata[i] = Sourcedata[i] + step * (i - rotatePosition);
                }
            }
            else
            {
                for (int i = rotatePosition; i < WaveDataNumber; i++)
                {
                    Sourcedata[i] = Sourcedata[i] - step * (i - rotatePosition);
                }
            }
            return true;
        }

        private bool CalWaveRoationUpOrDown(int _Int32WaveIndex, bool Upside, int iRoaPosition, float[] Sourcedata)
        {
            // Positions outside 0..N−1 fall back to the wave's pile head.
            if (iRoaPosition < 0 || iRoaPosition >= WaveDataNumber)
            {
                iRoaPosition = _LInt32PileHead[_Int32WaveIndex];
            }
            // The step is based on the largest magnitude of the wave as processed so far.
            float maxValue = Sourcedata[0];
            for (int i = 1; i < WaveDataNumber; i++)
            {
                if (Math.Abs(Sourcedata[i]) > Math.Abs(maxValue))
                {
                    maxValue = Sourcedata[i];
                }
            }
            maxValue = Math.Abs(maxValue);
            // The ramp runs from 0 at the position to about 1 % of that peak at the end. For peak
            // 5, N = 1024 and position 24 the step is 0.05 / 1000 = 5e-5, so the last sample moves
            // by 0.04995.
            float step = maxValue * 0.01f / (WaveDataNumber - iRoaPosition);
            if (Upside)
            {
                for (int i = iRoaPosition; i < WaveDataNumber; i++)
                {
                    Sourcedata[i] = Sourcedata[i] + step * (i - iRoaPosition);
                }
            }
            else
            {
                for (int i = iRoaPosition; i < WaveDataNumber; i++)
                {
                    Sourcedata[i] = Sourcedata[i] - step * (i - iRoaPosition);
                }
            }
            return true;
        }

        //以上一旋转点为起点，把index处旋转到零点
        private bool CalWaveRoaZero(int _Int32WaveIndex, int index, int previousCircumrotatePoint, float[] m_pfData1)
        {
            // Subtracts a line through (previous, 0) and (index, value at index), which zeroes
            // data[index] and leaves data[previous] unchanged, then subtracts that value from
            // every sample after index. A previous point of -1 means the wave's pile head.
            if (previousCircumrotatePoint == -1)
            {
                previousCircumrotatePoint = _LInt32PileHead[_Int32WaveIndex];
            }
            // An index before the previous point is rotated from sample 0 instead.
            if (index < previousCircumrotatePoint)
            {
                previousCircumrotatePoint = 0;
            }
            float offset = m_pfData1[index];
            if (index - previousCircumrotatePoint == 0)
            {
                return false;
            }
            // Example: previous 100, index 200 and data[200] = 0.5 give a slope of 0.005, so
            // sample 150 drops by 0.25 and every sample after 200 drops by 0.5. Equal points have
            // already returned false.
            float slope = m_pfData1[index] / (index - previousCircumrotatePoint);
            for (int i = previousCircumrotatePoint; i <= index; i++)
            {
                m_pfData1[i] -= (i - previousCircumrotatePoint) * slope;
            }
            // The tail is shifted by the saved original value, keeping it continuous with the
            // zeroed point.
            for (int i = index + 1; i < WaveDataNumber; i++)
            {
                m_pfData1[i] -= offset;
            }
            return true;
        }

        public void PRTWaveIntegral(int _Int32WaveIndex, float[] dSour)
        {
            // Integrates only while the wave's current level is below 2. The step is in seconds
            // (interval µs / 1e6), and the result replaces dSour in place.
            if (_LInt32IntegralIndex[_Int32WaveIndex] < 2)
            {
                float[] result = new float[dSour.Length];
                for (int i = 0; i < dSour.Length; i++)
                {
                    result[i] = 0f;
                }
                myAlgorithm.DigitalIntegrate(dSour, ref result, dSour.Length, _projectMessagePara.FSampleInterval / 1e+06f);
                for (int i = 0; i < dSour.Length; i++)
                {
                    dSour[i] = result[i];
                }
            }
        }

        private void PRTWaveDerivative(int _Int32WaveIndex, float[] dSour)
        {
            // Differentiates in place only while the current level is above 0, with the step in
            // seconds.
            if (_LInt32IntegralIndex[_Int32WaveIndex] > 0)
            {
                float[] result = new float[dSour.Length];
                for (int i = 0; i < dSour.Length; i++)
                {
                    result[i] = 0f;
                }
                myAlgorithm.GetDerivative(dSour, dSour.Length, ref result, _projectMessagePara.FSampleInterval / 1e+06f);
                for (int i = 0; i < dSour.Length; i++)
                {
                    dSour[i] = result[i];
                }
            }
        }

        private void DigitalFilter(float[] SourceData, int m_nLowPass, int m_nHighPass)
        {
            // Low-pass first, then high-pass, each followed by the peak realignment in
            // FilterAmend.
            FilterAmend(true, SourceData, m_nLowPass, m_nHighPass);
            FilterAmend(false, SourceData, m_nLowPass, m_nHighPass);
        }

        private void GetSelectSourceData(ref float[] data)
        {
            for (int i = 0; i < WaveDataNumber; i++)
            {
                data[i] = LFPRTDrawData[Int32CurrentSelectWave][i];
            }
        }

        private void SetSelectSourceData(float[] data)
        {
            for (int i = 0; i < WaveDataNumber; i++)
            {
                LFPRTDrawData[Int32CurrentSelectWave][i] = data[i];
            }
        }

        //滤波并修正滤波后的峰值偏移
        private void FilterAmend(bool bLowFilter, float[] tempSourceData, int m_nLowPass, int m_nHighPass)
        {
            // The peak search covers the first 255/1024 of the wave: 255 samples at 1024 points or
            // 510 at 2048.
            int searchStart = 0;
            int searchLength = 255 * WaveDataNumber / 1024;
            float[] inputData = new float[WaveDataNumber * 2];
            float[] outputData = new float[WaveDataNumber * 2];
            int maxPointBefore = 0;
            int maxPointAfter = 0;
            // Sample 0 is the initial candidate, so maxPointBefore stays 0 when no later sample is
            // larger in magnitude.
            float maxValue = Math.Abs(tempSourceData[0]);
            for (int i = searchStart; i < searchStart + searchLength; i++)
            {
                if (Math.Abs(tempSourceData[i]) > maxValue)
                {
                    maxValue = Math.Abs(tempSourceData[i]);
                    maxPointBefore = i;
                }
            }
            // A low-pass cutoff below 1 is raised to 1.
            if (bLowFilter && m_nLowPass < 1)
            {
                m_nLowPass = 1;
            }
            // Builds a 2N buffer: N/2 copies of the first sample, the wave, then N/2 zeros. The
            // leading copies give the filter a constant lead-in before the real first sample.
            for (int i = 0; i < WaveDataNumber / 2; i++)
            {
                inputData[i] = tempSourceData[0];
            }
            for (int i = WaveDataNumber / 2; i < WaveDataNumber * 1.5; i++)
            {
                inputData[i] = tempSourceData[i - WaveDataNumber / 2];
            }
            for (int i = WaveDataNumber * 3 / 2; i < WaveDataNumber * 2; i++)
            {
                inputData[i] = 0f;
            }
            for (int i = 0; i < WaveDataNumber * 2; i++)
            {
                outputData[i] = 0f;
            }
            if (bLowFilter)
            {
                myAlgorithm.LowpassFilter(inputData, outputData, WaveDataNumber * 2, _projectMessagePara.FSampleInterval, (long)m_nLowPass);
            }
            else
            {
                myAlgorithm.HighpassFilter(inputData, outputData, WaveDataNumber * 2, _projectMessagePara.FSampleInterval, (long)m_nHighPass);
            }
            // Only the middle N samples, the ones that line up with the original wave, are copied
            // back.
            for (int i = WaveDataNumber / 2; i < WaveDataNumber * 3 / 2; i++)
            {
                tempSourceData[i - WaveDataNumber / 2] = outputData[i];
            }
            // After filtering, the peak is searched again within ±200 samples of the old one,
            // clipped to the wave.
            int rangeStart = maxPointBefore - 200;
            int rangeEnd = maxPointBefore + 200;
            if (rangeStart < 0)
            {
                rangeStart = 0;
            }
            if (rangeEnd >= WaveDataNumber)
            {
                rangeEnd = WaveDataNumber - 1;
            }
            // The search follows the sign the old peak position now has, taking the largest value
            // for a positive sample and the smallest for a negative one; it starts from sample 0's
            // value.
            if (tempSourceData[maxPointBefore] >= 0f)
            {
                maxValue = tempSourceData[0];
                for (int i = rangeStart; i < rangeEnd; i++)
                {
                    if (tempSourceData[i] > maxValue)
                    {
                        maxValue = tempSourceData[i];
                        maxPointAfter = i;
                    }
                }
            }
            else
            {
                maxValue = tempSourceData[0];
                for (int i = rangeStart; i < rangeEnd; i++)
                {
                    if (tempSourceData[i] < maxValue)
                    {
                        maxValue = tempSourceData[i];
                        maxPointAfter = i;
                    }
                }
            }
            // Shifts the wave so the filtered peak returns to its old index. For example, a peak
            // moved from 120 to 126 is shifted 6 samples left.
            FilterRevise(tempSourceData, WaveDataNumber, maxPointBefore, maxPointAfter);
        }

        private void FilterRevise(float[] data, int dataLen, int MaxPoint1, int MaxPoint2)
        {
            // A move of more than 200 samples is treated as a different peak and left alone.
            if (Math.Abs(MaxPoint1 - MaxPoint2) > 200)
            {
                return;
            }
            // A positive offset shifts left and repeats the last sample at the end. A negative one
            // shifts right and repeats the first sample at the start.
            int offset = MaxPoint2 - MaxPoint1;
            if (offset > 0)
            {
                for (int i = 0; i < dataLen - offset; i++)
                {
                    data[i] = data[i + offset];
                }
                for (int i = dataLen - offset; i < dataLen; i++)
                {
                    data[i] = data[dataLen - 1];
                }
                return;
            }
            if (offset < 0)
            {
                offset = -offset;
                for (int i = dataLen - 1; i > offset; i--)
                {
                    data[i] = data[i - offset];
                }
                for (int i = offset; i >= 0; i--)
                {
                    data[i] = data[0];
                }
            }
        }

        private void DigitalExpAmplify(int _Int32WaveIndex, float[] SourceData)
        {
            // Copies the processed wave into m_pfData and amplifies it with myAlgorithm.ExpAmplify
            // between the wave's exponential start and its pile bottom.
            for (int i = 0; i < WaveDataNumber; i++)
            {
                m_pfData[i] = SourceData[i];
            }
            // A factor of 1 or less leaves the copy unchanged.
            if (_LCWaveMessage[_Int32WaveIndex].m_ExponentialAmplification > 1)
            {
                myAlgorithm.ExpAmplify(ref m_pfData, WaveDataNumber, _LCWaveMessage[_Int32WaveIndex].m_ExponentialInitialPosition,
                    _LInt32PileBottom[_Int32WaveIndex], _LCWaveMessage[_Int32WaveIndex].m_ExponentialAmplification);
            }
        }

        public void CalSpectrumData()
        {
            // FFT of the selected draw wave with zero imaginary input; the result is stored in
            // that wave's spectrum slot.
            float[] imagData = new float[_WaveDataNumber];
            float[] realData = new float[_WaveDataNumber];
            for (int i = 0; i < _WaveDataNumber; i++)
            {
                imagData[i] = 0f;
                realData[i] = LFPRTDrawData[Int32CurrentSelectWave][i];
            }
            myAlgorithm.FFTS(ref realData, ref imagData, WaveDataNumber);
            for (int i = 0; i < _WaveDataNumber; i++)
            {
                // Magnitude of each bin divided by a fixed 314.
                realData[i] = (float)Math.Sqrt((double)(realData[i] * realData[i] + imagData[i] * imagData[i])) / 314f;
            }
            for (int i = 0; i < _WaveDataNumber; i++)
            {
                _LFSpectrumData[Int32CurrentSelectWave][i] = realData[i];
            }
        }

        public void CalPhaseData()
        {
            // The phase curve is computed from the selected draw wave and stored in that wave's
            // slot.
            float[] phase = new float[_WaveDataNumber];
            float[] data = new float[_WaveDataNumber];
            for (int i = 0; i < _WaveDataNumber; i++)
            {
                phase[i] = 0f;
                data[i] = LFPRTDrawData[Int32CurrentSelectWave][i];
            }
            float sum = 0f;
            // For each sample i from 2 to N−2, sums data[j] / ((i − j) × interval) over j < i − 1
            // and over j > i. The first two samples and the last one stay 0.
            for (int i = 2; i < _WaveDataNumber - 1; i++)
            {
                float sumBefore = 0f;
                float sumAfter = 0f;
                for (int j = 0; j < i - 1; j++)
                {
                    if (i - j != 0)
                    {
                        float distance = (i - j) * _projectMessagePara.FSampleInterval;
                        sumBefore += data[j] / distance;
                    }
                }
                for (int j = i + 1; j < _WaveDataNumber; j++)
                {
                    if (i - j != 0)
                    {
                        float distance = (i - j) * _projectMessagePara.FSampleInterval;
                        sumAfter += data[j] / distance;
                    }
                }
                sum = sumBefore + sumAfter;
                // atan(sum / data[i]); a zero sample gives ±π/2 from an infinite ratio, or NaN
                // when the sum is also 0.
                phase[i] = (float)Math.Atan((double)(sum / data[i]));
            }
            for (int i = 0; i < _WaveDataNumber; i++)
            {
                _LFPhaseData[_Int32CurrentSelectWave][i] = phase[i];
            }
        }

        #endregion

        #region PRTOne 4.0 版本

        /// <summary>
        /// 导出的页数
        /// </summary>
        public int I32ExpoortTotalLength
        {
            // Reset to 0 by ClearValue.
            get;set;
        }

        /// <summary>
        /// 曲线绘制的总长度
        /// </summary>
        public int I32EportViewLength
        {
            // Reset to 0 by ClearValue.
            get;set;
        }

        /// <summary>
        /// 偏移量
        /// </summary>
        public int I32ExportOffset
        {
            // Reset to 0 by ClearValue.
            get;set;
        }
        #endregion

        #region  PRTOne 3.0版本添加

        //由系统设置控制 数据从测试数据设置还是分析数据设置 true 从分析数据设置 false从测试数据设置
        private bool m_isFixArgsAnalysis = false; 
        public bool BIsFixArgsAnalysis
        {
            get { return m_isFixArgsAnalysis; }
            set { m_isFixArgsAnalysis = value; }
        }

        /// <summary>
        /// 以原数据打开
        /// </summary>
        private bool m_bIsRecoverOpenData = false;

        /// <summary>
        /// 旋转零点
        /// </summary>
        private bool m_IsWaveRotationZero = false;
        public bool IsWaveRotationZero
        {
            get { return m_IsWaveRotationZero; }
            set { m_IsWaveRotationZero = value; }
        }
        /// <summary>
        /// 旋转中点
        /// </summary>
        private bool m_IsWaveRotation = false;
        public bool BIsWaveRotation
        {
            get { return m_IsWaveRotation; }
            set { m_IsWaveRotation = value; }
        }

        //在数据下发生变化时是否需要赋值
        private bool m_IsSetOpenFileValue = false; 
        /// <summary>
        /// Raised by SetValue while a file's values are loaded.
        /// </summary>
        public bool BLsSetOpenFileValue
        {
            get { return m_IsSetOpenFileValue; }
            set { m_IsSetOpenFileValue = value; }
        }

        //切换文件时用到的变量
        private bool m_IsSwitchChn = false;
        /// <summary>
        /// Raised by SwitchSelectWave while it rewrites the project fields from a wave.
        /// </summary>
        public bool BIsSwitchChn
        {
            get { return m_IsSwitchChn; }
            set { m_IsSwitchChn = value; }
        }

        float _FSampleCopyInterval; //复制的采样间隔保存变量
        public float FSampleCopyInterval
        {
            get { return _FSampleCopyInterval; }
            set { _FSampleCopyInterval = value; }
        }
        int _Int32WaveCopyDataNumber;//复制的数据长度保存变量
        public int Int32WaveCopyDataNumber
        {
            get { return _Int32WaveCopyDataNumber; }
            set { _Int32WaveCopyDataNumber = value; }
        }
        float _FPresetCopyLength;//复制的预设桩长保存变量
        public float FPresetCopyLength
        {
            get { return _FPresetCopyLength; }
            set { _FPresetCopyLength = value; }
        }
        #endregion

        #region PRTOne时频分析处理函数

        /// <summary>
        /// Colour components as fractions 0..1; GettimequencyColor scales them by 255.
        /// </summary>
        public struct S_Color
        {
            public S_Color(double rr, double gg, double bb)
            { r = rr; g = gg; b = bb; }
            public double r;
            public double g;
            public double b;
        }

        /// <summary>
        /// Colour map for the time-frequency image. GettimequencyColor indexes it from 0 to 255,
        /// from low to high coefficient magnitude.
        /// </summary>
        public S_Color[] color = new S_Color[] {
        new S_Color(0.2422 , 0.1504 , 0.6603),
        new S_Color(0.2444 , 0.1534 , 0.6728),
        new S_Color(0.2464 , 0.1569 , 0.6847),
        new S_Color(0.2484 , 0.1607 , 0.6961),
        new S_Color(0.2503 , 0.1648 , 0.7071),
        new S_Color(0.2522 , 0.1689 , 0.7179),
        new S_Color(0.2540 , 0.1732 , 0.7286),
        new S_Color(0.2558 , 0.1773 , 0.7393),
        new S_Color(0.2576 , 0.1814 , 0.7501),
        new S_Color(0.2594 , 0.1854 , 0.7610),
        new S_Color(0.2611 , 0.1893 , 0.7719),
        new S_Color(0.2628 , 0.1932 , 0.7828),
        new S_Color(0.2645 , 0.1972 , 0.7937),
        new S_Color(0.2661 , 0.2011 , 0.8043),
        new S_Color(0.2676 , 0.2052 , 0.8148),
        new S_Color(0.2691 , 0.2094 , 0.8249),
        new S_Color(0.2704 , 0.2138 , 0.8346),
        new S_Color(0.2717 , 0.2184 , 0.8439),
        new S_Color(0.2729 , 0.2231 , 0.8528),
        new S_Color(0.2740 , 0.2280 , 0.8612),
        new S_Color(0.2749 , 0.2330 , 0.8692),
        new S_Color(0.2758 , 0.2382 , 0.8767),
        new S_Color(0.2766 , 0.2435 , 0.8840),
        new S_Color(0.2774 , 0.2489 , 0.8908),
        new S_Color(0.2781 , 0.2543 , 0.8973),
        new S_Color(0.2788 , 0.2598 , 0.9035),
        new S_Color(0.2794 , 0.2653 , 0.9094),
        new S_Color(0.2798 , 0.2708 , 0.9150),
        new S_Color(0.2802 , 0.2764 , 0.9204),
        new S_Color(0.2806 , 0.2819 , 0.9255),
        new S_Color(0.2809 , 0.2875 , 0.9305),
        new S_Color(0.2811 , 0.2930 , 0.9352),
        new S_Color(0.2813 , 0.2985 , 0.9397),
        new S_Color(0.2814 , 0.3040 , 0.9441),
        new S_Color(0.2814 , 0.3095 , 0.9483),
        new S_Color(0.2813 , 0.3150 , 0.9524),
        new S_Color(0.2811 , 0.3204 , 0.9563),
        new S_Color(0.2809 , 0.3259 , 0.9600),
        new S_Color(0.2807 , 0.3313 , 0.9636),
        new S_Color(0.2803 , 0.3367 , 0.9670),
        new S_Color(0.2798 , 0.3421 , 0.9702),
        new S_Color(0.2791 , 0.3475 , 0.9733),
        new S_Color(0.2784 , 0.3529 , 0.9763),
        new S_Color(0.2776 , 0.3583 , 0.9791),
        new S_Color(0.2766 , 0.3638 , 0.9817),
        new S_Color(0.2754 , 0.3693 , 0.9840),
        new S_Color(0.2741 , 0.3748 , 0.9862),
        new S_Color(0.2726 , 0.3804 , 0.9881),
        new S_Color(0.2710 , 0.3860 , 0.9898),
        new S_Color(0.2691 , 0.3916 , 0.9912),
        new S_Color(0.2670 , 0.3973 , 0.9924),
        new S_Color(0.2647 , 0.4030 , 0.9935),
        new S_Color(0.2621 , 0.4088 , 0.9946),
        new S_Color(0.2591 , 0.4145 , 0.9955),
        new S_Color(0.2556 , 0.4203 , 0.9965),
        new S_Color(0.2517 , 0.4261 , 0.9974),
        new S_Color(0.2473 , 0.4319 , 0.9983),
        new S_Color(0.2424 , 0.4378 , 0.9991),
        new S_Color(0.2369 , 0.4437 , 0.9996),
        new S_Color(0.2311 , 0.4497 , 0.9995),
        new S_Color(0.2250 , 0.4559 , 0.9985),
        new S_Color(0.2189 , 0.4620 , 0.9968),
        new S_Color(0.2128 , 0.4682 , 0.9948),
        new S_Color(0.2066 , 0.4743 , 0.9926),
        new S_Color(0.2006 , 0.4803 , 0.9906),
        new S_Color(0.1950 , 0.4861 , 0.9887),
        new S_Color(0.1903 , 0.4919 , 0.9867),
        new S_Color(0.1869 , 0.4975 , 0.9844),
        new S_Color(0.1847 , 0.5030 , 0.9819),
        new S_Color(0.1831 , 0.5084 , 0.9793),
        new S_Color(0.1818 , 0.5138 , 0.9766),
        new S_Color(0.1806 , 0.5191 , 0.9738),
        new S_Color(0.1795 , 0.5244 , 0.9709),
        new S_Color(0.1785 , 0.5296 , 0.9677),
        new S_Color(0.1778 , 0.5349 , 0.9641),
        new S_Color(0.1773 , 0.5401 , 0.9602),
        new S_Color(0.1768 , 0.5452 , 0.9560),
        new S_Color(0.1764 , 0.5504 , 0.9516),
        new S_Color(0.1755 , 0.5554 , 0.9473),
        new S_Color(0.1740 , 0.5605 , 0.9432),
        new S_Color(0.1716 , 0.5655 , 0.9393),
        new S_Color(0.1686 , 0.5705 , 0.9357),
        new S_Color(0.1649 , 0.5755 , 0.9323),
        new S_Color(0.1610 , 0.5805 , 0.9289),
        new S_Color(0.1573 , 0.5854 , 0.9254),
        new S_Color(0.1540 , 0.5902 , 0.9218),
        new S_Color(0.1513 , 0.5950 , 0.9182),
        new S_Color(0.1492 , 0.5997 , 0.9147),
        new S_Color(0.1475 , 0.6043 , 0.9113),
        new S_Color(0.1461 , 0.6089 , 0.9080),
        new S_Color(0.1446 , 0.6135 , 0.9050),
        new S_Color(0.1429 , 0.6180 , 0.9022),
        new S_Color(0.1408 , 0.6226 , 0.8998),
        new S_Color(0.1383 , 0.6272 , 0.8975),
        new S_Color(0.1354 , 0.6317 , 0.8953),
        new S_Color(0.1321 , 0.6363 , 0.8932),
        new S_Color(0.1288 , 0.6408 , 0.8910),
        new S_Color(0.1253 , 0.6453 , 0.8887),
        new S_Color(0.1219 , 0.6497 , 0.8862),
        new S_Color(0.1185 , 0.6541 , 0.8834),
        new S_Color(0.1152 , 0.6584 , 0.8804),
        new S_Color(0.1119 , 0.6627 , 0.8770),
        new S_Color(0.1085 , 0.6669 , 0.8734),
        new S_Color(0.1048 , 0.6710 , 0.8695),
        new S_Color(0.1009 , 0.6750 , 0.8653),
        new S_Color(0.0964 , 0.6789 , 0.8609),
        new S_Color(0.0914 , 0.6828 , 0.8562),
        new S_Color(0.0855 , 0.6865 , 0.8513),
        new S_Color(0.0789 , 0.6902 , 0.8462),
        new S_Color(0.0713 , 0.6938 , 0.8409),
        new S_Color(0.0628 , 0.6972 , 0.8355),
        new S_Color(0.0535 , 0.7006 , 0.8299),
        new S_Color(0.0433 , 0.7039 , 0.8242),
        new S_Color(0.0328 , 0.7071 , 0.8183),
        new S_Color(0.0234 , 0.7103 , 0.8124),
        new S_Color(0.0155 , 0.7133 , 0.8064),
        new S_Color(0.0091 , 0.7163 , 0.8003),
        new S_Color(0.0046 , 0.7192 , 0.7941),
        new S_Color(0.0019 , 0.7220 , 0.7878),
        new S_Color(0.0009 , 0.7248 , 0.7815),
        new S_Color(0.0018 , 0.7275 , 0.7752),
        new S_Color(0.0046 , 0.7301 , 0.7688),
        new S_Color(0.0094 , 0.7327 , 0.7623),
        new S_Color(0.0162 , 0.7352 , 0.7558),
        new S_Color(0.0253 , 0.7376 , 0.7492),
        new S_Color(0.0369 , 0.7400 , 0.7426),
        new S_Color(0.0504 , 0.7423 , 0.7359),
        new S_Color(0.0638 , 0.7446 , 0.7292),
        new S_Color(0.0770 , 0.7468 , 0.7224),
        new S_Color(0.0899 , 0.7489 , 0.7156),
        new S_Color(0.1023 , 0.7510 , 0.7088),
        new S_Color(0.1141 , 0.7531 , 0.7019),
        new S_Color(0.1252 , 0.7552 , 0.6950),
        new S_Color(0.1354 , 0.7572 , 0.6881),
        new S_Color(0.1448 , 0.7593 , 0.6812),
        new S_Color(0.1532 , 0.7614 , 0.6741),
        new S_Color(0.1609 , 0.7635 , 0.6671),
        new S_Color(0.1678 , 0.7656 , 0.6599),
        new S_Color(0.1741 , 0.7678 , 0.6527),
        new S_Color(0.1799 , 0.7699 , 0.6454),
        new S_Color(0.1853 , 0.7721 , 0.6379),
        new S_Color(0.1905 , 0.7743 , 0.6303),
        new S_Color(0.1954 , 0.7765 , 0.6225),
        new S_Color(0.2003 , 0.7787 , 0.6146),
        new S_Color(0.2061 , 0.7808 , 0.6065),
        new S_Color(0.2118 , 0.7828 , 0.5983),
        new S_Color(0.2178 , 0.7849 , 0.5899),
        new S_Color(0.2244 , 0.7869 , 0.5813),
        new S_Color(0.2318 , 0.7887 , 0.5725),
        new S_Color(0.2401 , 0.7905 , 0.5636),
        new S_Color(0.2491 , 0.7922 , 0.5546),
        new S_Color(0.2589 , 0.7937 , 0.5454),
        new S_Color(0.2695 , 0.7951 , 0.5360),
        new S_Color(0.2809 , 0.7964 , 0.5266),
        new S_Color(0.2929 , 0.7975 , 0.5170),
        new S_Color(0.3052 , 0.7985 , 0.5074),
        new S_Color(0.3176 , 0.7994 , 0.4975),
        new S_Color(0.3301 , 0.8002 , 0.4876),
        new S_Color(0.3424 , 0.8009 , 0.4774),
        new S_Color(0.3548 , 0.8016 , 0.4669),
        new S_Color(0.3671 , 0.8021 , 0.4563),
        new S_Color(0.3795 , 0.8026 , 0.4454),
        new S_Color(0.3921 , 0.8029 , 0.4344),
        new S_Color(0.4050 , 0.8031 , 0.4233),
        new S_Color(0.4184 , 0.8030 , 0.4122),
        new S_Color(0.4322 , 0.8028 , 0.4013),
        new S_Color(0.4463 , 0.8024 , 0.3904),
        new S_Color(0.4608 , 0.8018 , 0.3797),
        new S_Color(0.4753 , 0.8011 , 0.3691),
        new S_Color(0.4899 , 0.8002 , 0.3586),
        new S_Color(0.5044 , 0.7993 , 0.3480),
        new S_Color(0.5187 , 0.7982 , 0.3374),
        new S_Color(0.5329 , 0.7970 , 0.3267),
        new S_Color(0.5470 , 0.7957 , 0.3159),
        new S_Color(0.5609 , 0.7943 , 0.3050),
        new S_Color(0.5748 , 0.7929 , 0.2941),
        new S_Color(0.5886 , 0.7913 , 0.2833),
        new S_Color(0.6024 , 0.7896 , 0.2726),
        new S_Color(0.6161 , 0.7878 , 0.2622),
        new S_Color(0.6297 , 0.7859 , 0.2521),
        new S_Color(0.6433 , 0.7839 , 0.2423),
        new S_Color(0.6567 , 0.7818 , 0.2329),
        new S_Color(0.6701 , 0.7796 , 0.2239),
        new S_Color(0.6833 , 0.7773 , 0.2155),
        new S_Color(0.6963 , 0.7750 , 0.2075),
        new S_Color(0.7091 , 0.7727 , 0.1998),
        new S_Color(0.7218 , 0.7730 , 0.1924),
        new S_Color(0.7344 , 0.7679 , 0.1852),
        new S_Color(0.7468 , 0.7654 , 0.1782),
        new S_Color(0.7590 , 0.7629 , 0.1717),
        new S_Color(0.7710 , 0.7604 , 0.1658),
        new S_Color(0.7829 , 0.7579 , 0.1608),
        new S_Color(0.7945 , 0.7554 , 0.1570),
        new S_Color(0.8060 , 0.7529 , 0.1546),
        new S_Color(0.8172 , 0.7505 , 0.1535),
        new S_Color(0.8281 , 0.7481 , 0.1536),
        new S_Color(0.8389 , 0.7457 , 0.1546),
        new S_Color(0.8495 , 0.7435 , 0.1564),
        new S_Color(0.8600 , 0.7413 , 0.1587),
        new S_Color(0.8703 , 0.7392 , 0.1615),
        new S_Color(0.8804 , 0.7372 , 0.1650),
        new S_Color(0.8903 , 0.7353 , 0.1695),
        new S_Color(0.9000 , 0.7336 , 0.1749),
        new S_Color(0.9093 , 0.7321 , 0.1815),
        new S_Color(0.9184 , 0.7308 , 0.1890),
        new S_Color(0.9272 , 0.7298 , 0.1973),
        new S_Color(0.9357 , 0.7290 , 0.2061),
        new S_Color(0.9440 , 0.7285 , 0.2151),
        new S_Color(0.9523 , 0.7284 , 0.2237),
        new S_Color(0.9606 , 0.7285 , 0.2312),
        new S_Color(0.9689 , 0.7292 , 0.2373),
        new S_Color(0.9770 , 0.7304 , 0.2418),
        new S_Color(0.9842 , 0.7330 , 0.2446),
        new S_Color(0.9900 , 0.7365 , 0.2429),
        new S_Color(0.9946 , 0.7407 , 0.2394),
        new S_Color(0.9966 , 0.7458 , 0.2351),
        new S_Color(0.9971 , 0.7513 , 0.2309),
        new S_Color(0.9972 , 0.7569 , 0.2267),
        new S_Color(0.9971 , 0.7626 , 0.2224),
        new S_Color(0.9969 , 0.7683 , 0.2181),
        new S_Color(0.9966 , 0.7740 , 0.2138),
        new S_Color(0.9962 , 0.7798 , 0.2095),
        new S_Color(0.9957 , 0.7856 , 0.2053),
        new S_Color(0.9949 , 0.7915 , 0.2012),
        new S_Color(0.9938 , 0.7974 , 0.1974),
        new S_Color(0.9923 , 0.8034 , 0.1939),
        new S_Color(0.9906 , 0.8095 , 0.1906),
        new S_Color(0.9885 , 0.8156 , 0.1875),
        new S_Color(0.9861 , 0.8218 , 0.1846),
        new S_Color(0.9835 , 0.8280 , 0.1817),
        new S_Color(0.9807 , 0.8342 , 0.1787),
        new S_Color(0.9778 , 0.8404 , 0.1757),
        new S_Color(0.9748 , 0.8467 , 0.1726),
        new S_Color(0.9720 , 0.8529 , 0.1695),
        new S_Color(0.9694 , 0.8591 , 0.1665),
        new S_Color(0.9671 , 0.8654 , 0.1636),
        new S_Color(0.9651 , 0.8716 , 0.1608),
        new S_Color(0.9634 , 0.8778 , 0.1582),
        new S_Color(0.9619 , 0.8840 , 0.1557),
        new S_Color(0.9608 , 0.8902 , 0.1532),
        new S_Color(0.9601 , 0.8963 , 0.1507),
        new S_Color(0.9596 , 0.9023 , 0.1480),
        new S_Color(0.9595 , 0.9084 , 0.1450),
        new S_Color(0.9597 , 0.9143 , 0.1418),
        new S_Color(0.9601 , 0.9203 , 0.1382),
        new S_Color(0.9608 , 0.9262 , 0.1344),
        new S_Color(0.9618 , 0.9320 , 0.1304),
        new S_Color(0.9629 , 0.9379 , 0.1261),
        new S_Color(0.9642 , 0.9437 , 0.1216),
        new S_Color(0.9657 , 0.9494 , 0.1168),
        new S_Color(0.9674 , 0.9552 , 0.1116),
        new S_Color(0.9692 , 0.9609 , 0.1061),
        new S_Color(0.9711 , 0.9667 , 0.1001),
        new S_Color(0.9730 , 0.9724 , 0.0938),
        new S_Color(0.9749 , 0.9782 , 0.0872),
        new S_Color(0.9769 , 0.9839 , 0.0805) 
        };

        /// <summary>
        /// Wavelet function signature: x is the sample position, a the scale and b the shift. The
        /// transform variants take a frequency instead and ignore the third argument.
        /// </summary>
        public delegate double _real(double x, double a, double b);

        /// <summary>
        /// REAL selects the real wavelet function with sign +1 in cwto3; IMAG selects the imaginary
        /// one with sign −1.
        /// </summary>
        public enum ComplexPart
        {
            REAL = 0,
            IMAG = 1
        }

        /// <summary>
        /// Result of cwto3: a rows × cols coefficient matrix, with one row per scale and one column
        /// per shift step, plus the parameters that produced it.
        /// </summary>
        public struct cwt_t
        {
            public String wname;
            public ComplexPart i;
            public double amin;
            public double astep;
            public double amax;
            public double bstep;
            public Int64 siglen;
            public Int64 rows;
            public Int64 cols;
            public double[][] cwt;
        }

        /// <summary>
        /// Mother wavelet description: effective support [esl, esr] in unscaled units and delegates
        /// for the function and its transform.
        /// </summary>
        public class cwtwlet_t
        {
            /// <summary>
            /// Only "morlet" (support −4..4) and "mexhat" (−5..5) set functions. Any other name
            /// leaves them null and cwto3 returns 1; neither sets an imaginary function, so
            /// ComplexPart.IMAG also returns 1.
            /// </summary>
            public cwtwlet_t(String Wname)
            {
                wname = Wname;


                switch (wname)
                {
                    case "morlet":
                        esl = -4;
                        esr = 4;
                        realfunction = Morletreal;
                        imagfunction = null;
                        realftfunction = Morletrealft;
                        imagftfunction = null;
                        break;
                    case "mexhat":
                        esl = -5;
                        esr = 5;
                        realfunction = MexHatreal;
                        imagfunction = null;
                        realftfunction = MexHatrealft;
                        imagftfunction = null;
                        break;
                    default:
                        break;
                }

            }
            // Morlet小波
            // 实部  
            private double Morletreal(double x, double a, double b)
            {
                // Evaluates exp(−x²/2) · cos(2π · 0.8125 · x) at x = (x − b) / a; a scale of
                // exactly 0 is replaced by 1e-200 to avoid dividing by zero.
                double FB = 2.0, FC = 0.8125;

                /*
                 * Morlet, B=2, C=0.8125 参数
                 */
                if (a == 0)
                    a = TINY;

                x = (x - b) / a;
                return System.Math.Exp(-x * x / FB) * System.Math.Cos(2 * Math.PI * FC * x);
            }

            // ft函数
            private double Morletrealft(double w, double a, double not_used)
            {
                /* Morlet, B=2, C=0.8125 */

                if (System.Math.Abs(a - 0) < 0.000001) // 为0时取TINY
                    a = TINY;


                // Transform at the scaled frequency a · w: √(2π) · cosh(2π · 0.8125 · w) ·
                // exp(−2(w² + (2π · 0.8125)²) / 4).
                w = a * w;
                double w2 = w * w;

                double eps = System.Math.Exp(-2.0 * (w2 + (2 * Math.PI * FC) * (2 * Math.PI * FC)) / (FB * FB));

                // Returns 0 once the exponential factor falls below 1e-200.
                if (eps < TINY)
                    return 0.0;
                double temp = Math.Sqrt(2 * Math.PI) * System.Math.Cosh(2 * Math.PI * FC * w) * eps;
                return temp;
            }

            // MexHat
            private double MexHatreal(double x, double a, double b)
            {
                double c;

                if (a == 0)
                    a = TINY;

                // Evaluates (2/√3) · π^(−1/4) · (1 − x²) · exp(−x²/2) at x = (x − b) / a.
                x = (x - b) / a;
                c = x * x;

                return 2.0 / System.Math.Sqrt(3) * System.Math.Pow(Math.PI, -0.25)
        * (1 - c) * System.Math.Exp(-c / 2.0);
            }

            // MexHat ft
            private double MexHatrealft(double w, double a, double not_used)
            {
                double mexpi;

                if (a == 0)
                    a = TINY;

                // Evaluates (2/√3) · √(2π) · π^(−1/4) · w² · exp(−w²/2) at w scaled by a.
                w = a * w;
                double w2 = w * w;
                mexpi = 1.0 / (System.Math.Pow(Math.PI, 0.25));

                return (2.0 / System.Math.Sqrt(3) * System.Math.Sqrt(2 * Math.PI) * mexpi) *
        w2 * System.Math.Exp(-w2 / 2.0);

            }

            public string wname;
            private const double FB = 2.0, FC = 0.8125;
            private const double TINY = 1e-200;
            /// <summary>
            /// Support bounds in unscaled units. cwto3 tabulates the wavelet over them and
            /// multiplies them by each scale to find the summation window.
            /// </summary>
            public double esl;
            public double esr;

            /// <summary>
            /// Assigned only by the constructor; a null real function makes cwto3 return 1.
            /// </summary>
            public _real realfunction;
            public _real imagfunction;
            public _real realftfunction;
            public _real imagftfunction;

        }

        /// <summary>
        /// Continuous wavelet transform by direct summation. It returns 1 for an invalid range
        /// (amin &gt; amax, a non-positive scale or step, negative ivalp or npoints) or a missing
        /// wavelet function, and 0 on success. cwt receives the matrix and parameters only on
        /// success.
        /// </summary>
        private int cwto3(float[] s, int n,
            float amin, float astep, float amax, float bstep,
            int ivalp, cwtwlet_t wavelet, ComplexPart part, int npoints, ref cwt_t cwt)
        {
            double a, b, esstep, c, d;
            Int64 j, k;
            _real f = null;
            double r;
            Int64 epsl, epsr;
            double[] tbl = null;

            // All range checks come before any allocation, so a rejected call leaves cwt as it
            // was.
            if (amin > amax || amin <= 0 || astep <= 0 || amax <= 0 || bstep <= 0 || ivalp < 0 || npoints < 0)
            {
                return 1;
            }

            double sign;
            if (part == ComplexPart.REAL)
            {
                f = wavelet.realfunction; sign = 1.0;
            }
            else
            {
                f = wavelet.imagfunction; sign = -1.0;
            }

            if (f == null)
            {
                return 1;
            }

            // n = 1024 with bstep 4 gives 256 columns; amin 1, astep 1 and amax 128 give 128 rows.
            cwt.cols = (Int64)System.Math.Ceiling((double)(n / bstep));
            cwt.rows = (Int64)System.Math.Floor((amax - amin) / astep) + 1;
            cwt.cwt = new double[cwt.rows][];
            for (int i = 0; i < cwt.rows; i++)
            {
                cwt.cwt[i] = new double[cwt.cols];
            }

            //
            // 预定义函数，采用表格进行计算
            //
            esstep = (wavelet.esr - wavelet.esl) / (double)npoints;
            // The mother wavelet is tabulated once at scale 1 over its support in npoints steps,
            // so Morlet with 60000 points steps by 8/60000. Every coefficient then looks values up
            // instead of calling the function.
            epsl = (Int64)System.Math.Floor((wavelet.esl / esstep));
            epsr = (Int64)System.Math.Ceiling(wavelet.esr / esstep);

            tbl = new double[epsr - epsl + 2];
            for (k = 0, c = wavelet.esl; k < epsr - epsl + 2; k++, c += esstep)
            {
                tbl[k] = f(c, 1, 0);
            }

            // r converts an offset in wavelet units into a table index.
            r = (epsr - epsl) / (wavelet.esr - wavelet.esl);
            d = 1.0 / ivalp;

            double beta = ivalp * amin;

            for (j = 0, a = amin; j < cwt.rows; j++)
            {
                // With ivalp other than 1, the sub-sample density is recomputed per scale as
                // ceil(ivalp · amin / a), so small scales are summed more finely. With ivalp 1,
                // each sample is used once.
                if (j != 0 && ivalp != 1)
                {
                    ivalp = (int)System.Math.Ceiling(beta / a);
                    d = 1.0 / ivalp;
                }
                double ailb = a * wavelet.esl;
                double aiub = a * wavelet.esr;
                for (k = 0, b = 0.0; k < cwt.cols; k++)
                {
                    // The window is the support scaled by a and shifted by b, clipped to 0..n−1.
                    double ilb = ailb + b;
                    double iub = aiub + b;

                    if (ilb < 0)
                    {
                        ilb = 0;
                    }

                    if (iub >= n)
                    {
                        iub = n - 1;
                    }

                    cwt.cwt[j][k] = 0.0;
                    for (c = ilb; c <= iub; c += d)
                    {
                        double ctb = r * (c - b) / a;
                        // Both the sample index and the table index are truncated to integers.
                        cwt.cwt[j][k] += s[(int)c] * tbl[(int)ctb - epsl];

                    }
                    // Normalised by 1/√a and by the sub-sample count, with the sign of the chosen
                    // part.
                    cwt.cwt[j][k] *= sign / (System.Math.Sqrt(a) * ivalp);
                    b += bstep;
                }
                a += astep;
            }
            //
            // 结构变量
            //
            cwt.amin = amin;
            cwt.astep = astep;
            // Records the last scale actually used, which is below the requested amax when astep
            // does not divide the range.
            cwt.amax = a - astep;
            cwt.bstep = bstep;
            cwt.siglen = n;
            cwt.wname = String.Copy(wavelet.wname);
            cwt.i = part;

            return 0;
        }
        // 波形连续小波变换
        public void CalTimeFrequencyAnalise()
        {
            // Morlet real-part transform of the selected draw wave over scales 1..128 with a shift
            // every 4 samples, painted into a bitmap of ceil(N/4) × 128 pixels.
            cwt_t cwt = new cwt_t();

            int n = 128;
            float amin = 1, astep = 1, amax = n, bstep = 4;
            int ivalp = 1;
            Int32 npoints = 60000;
            cwtwlet_t wavelet = new cwtwlet_t("morlet");
            // The return code is not checked; on failure cwt.cwt stays null and the loop below
            // throws.
            cwto3(LFPRTDrawData[Int32CurrentSelectWave], WaveDataNumber, amin, astep, amax, bstep, ivalp, wavelet, ComplexPart.REAL, npoints, ref cwt);

            // The peak magnitude over all rows sets the colour scale and is kept in
            // Maxtimefrequencyanalsye.
            double Maxvalue = 0;
            for (int i = 0; i < n; i++)
            {
                double value = myAlgorithm.GetAbsMaxValue(cwt.cwt[i],cwt.cwt[i].Length );

                if (value > Maxvalue)
                {
                    Maxvalue = value;
                }
            }
            _Maxtimefrequencyanalsye = (float)Maxvalue;

            if (timefrequencybitmap != null)
            {
                timefrequencybitmap = null;
            }
            timefrequencybitmap = new Bitmap(cwt.cwt[0].Length, n, System.Drawing.Imaging.PixelFormat.Format32bppArgb);

            // Row i holds scale i + 1 and is drawn at y = i, so small scales appear at the top;
            // column x is a shift of x × 4 samples.
            for (int i = n - 1; i >= 0; i--)
            {
                int x = 0;
                int y = 0;

                y = i;
                for (int ii = 0; ii < cwt.cwt[0].Length; ii++)
                {
                    /////算能量数值
                    System.Drawing.Color temp = GettimequencyColor((float)Maxvalue, System.Math.Abs((float)cwt.cwt[i][ii]));
                    x = ii;
                    timefrequencybitmap.SetPixel(x, y, temp);

                }
            }
        }

        private System.Drawing.Color GettimequencyColor(float max, float value)
        {
            // Maps a magnitude to a colour-table index as value / (max / 256), clamped to 0..255.
            // Half of the maximum gives 128, and the maximum itself gives 256, which clamps to
            // 255.
            int v = (int)(value / (max / 256f));
            if (v > 255)
            {
                v = 255;
            }

            if (v < 0)
            {
                v = 0;
            }


            // Table fractions are scaled to 0..255 and truncated.
            int R = (int)(color[v].r * 255);
            int G = (int)(color[v].g * 255);
            int B = (int)(color[v].b * 255);

            System.Drawing.Color temp = System.Drawing.Color.FromArgb(R, G, B);


            return temp;
        }

        #endregion

        #region  用来导出的摸板
        /// <summary>
        /// Temporary image paths from SetResourceDataDic in wave order: index 0 is the average,
        /// then channel 1, 2 and so on.
        /// </summary>
        List<string> lstImageString = new List<string>();

        //准备导出的数据源
        public void SetResourceDataDic()
        {
            // Prepares the single export row. Each wave's curve is rendered to a temporary EMF
            // file and the path stored, then the file name, pile ID, length, speed, category and
            // integrity text are added.
            lstImageString.Clear();

            ReportDataExcel.Instance().ClearData();
            int itemCount = 1;
            DataTable dt = ReportDataExcel.Instance().SourceDataTable;

            int m_dataTableRow = itemCount++;
            int width = 712;
            int height = 92;
            // Three-channel exports use a taller image, 190 instead of 92.
            if (this._WaveCHnNumber == 3)
            {
                height = 92 + 98;
            }

            int borderLeft = 15;
            int borderRight = 10;
            int borderTop = 10;
            int borderBottom = 5;

            #region 原始平均测试曲线
            for (int i = 0; i < _LFPRTInitData.Count; i++)
            {


                this.pRTCurveSimple.SetValue(width, height, borderLeft,
                borderRight, borderTop, borderBottom, this, null,
                EReportType.NoReprot, i);

                this.pRTCurveSimple.IsShowYScale = true;
                this.pRTCurveSimple.IsDrawBiaoShi = true;
                this.pRTCurveSimple.IsDrawCoordinateAxisBox = true;

                this.mPRTModel.Int32LeftMargin = borderLeft;
                this.mPRTModel.Int32RightMargin = borderRight;
                this.mPRTModel.DactualWidth = width;
                this.mPRTModel.DactualHeight = 35.0;

                mPRTModel.SetValue(this, borderLeft, i, 2);
                // Temporary images go into a TempImage folder under the application base, which is
                // created on first use.
                string path = AppDomain.CurrentDomain.SetupInformation.ApplicationBase + "TempImage";
                if (!Directory.Exists(path))
                {
                    Directory.CreateDirectory(path);
                }
                // A GUID keeps each temporary file name distinct.
                string imagePath = path + "\\temp_" + Guid.NewGuid().ToString() + ".emf";

                this.pRTCurveSimple.DrawExportVectorgraph(mPRTModel, imagePath);
                lstImageString.Add(imagePath);
            }

            #endregion

            DataRow dr = dt.NewRow();
            dr["序号"] = m_dataTableRow;
            // The file name without its folder.
            dr["文件名"] = App.FileProject.OpenFile.Remove(0,App.FileProject.OpenFile.LastIndexOf('\\') + 1);
            dr["桩号"] = CProjectMessagePara.StrPileID.Trim('\0');
            dr["桩长"] = ShareElement.ToString(CProjectMessagePara.FMeasureLength,App.PRTSystemSetData.PileLengthDecimal) + "m";
            dr["波速"] = (CProjectMessagePara.I32WaveSpeed) + "m/s";
            // Pile category 0..3 becomes I..IV; any other value leaves the cell unset.
            switch (CProjectMessagePara.I32PileType)
            {
                case 0:
                    dr["桩类别"] = "I";
                    break;
                case 1:
                    dr["桩类别"] = "II";
                    break;
                case 2:
                    dr["桩类别"] = "III";
                    break;
                case 3:
                    dr["桩类别"] = "IV";
                    break;
                default:
                    break;
            }
            dr["描述"] = CProjectMessagePara.STRCompleteState;
            // The table needs an image column for the average and one per channel, and
            // lstImageString has one path per wave in the same order.
            dr["原始平均测试曲线"] = lstImageString[0];
            for (int i = 1; i < _LFPRTInitData.Count; i++)
            {
                string temp = "原始测试曲线" + i;
                dr[temp] = lstImageString[i];
            }
            dt.Rows.Add(dr);

            // The filled table goes back into ReportDataExcel for GetDocumentByData to read.
            ReportDataExcel.Instance().SourceDataTable = dt;
        }


        string m_strDocFilePath = string.Empty;

        public string StrDocFilePath
        {
            get { return m_strDocFilePath; }
            set { m_strDocFilePath = value; }
        }

        /// <summary>
        /// Chooses the output path, stores it in m_strDocFilePath and returns whether one was set.
        /// "FileFormat" creates an empty, uniquely named .dot in the temp folder; "ImageType" asks
        /// for an EMF path and returns false on cancel; any other value returns false.
        /// </summary>
        public bool DoExportSourceData(string title, string filename, 
            string transFromEMFOrBMPImage = "")
        {
            bool rv = false;
            //如果是文档格式
            if (transFromEMFOrBMPImage == "FileFormat")
            {
                string localFilePath = Path.GetTempFileName();
                //取得程序的当前目录
                string path = Path.GetTempPath();
                // 初始化量个文件之间的路径
                m_strDocFilePath = path + filename + Guid.NewGuid().ToString() + ".dot";

                // New GUIDs are drawn until the name is unused, then File.Create reserves it and
                // closes the handle at once.
                while (File.Exists(m_strDocFilePath))
                { m_strDocFilePath = path + filename + Guid.NewGuid().ToString() + ".dot"; }
                File.Create(m_strDocFilePath).Close();
                rv = true;
            }
            else if (transFromEMFOrBMPImage == "ImageType")
            {
                //拆分默认图片名称
                string strDefaultFileName = App.FileProject.OpenFile.Remove(0, App.FileProject.OpenFile.LastIndexOf('\\') + 1);

                // The dialog proposes the open file's name without its extension.
                Microsoft.Win32.SaveFileDialog saveFileDialog = new Microsoft.Win32.SaveFileDialog()
                {
                    Title = title,
                    FileName = Path.GetFileNameWithoutExtension(strDefaultFileName),
                    ValidateNames = true,
                    Filter = "EMF Files|*.emf",
                    DefaultExt = "emf",
                    AddExtension = true,
                    CheckFileExists = false,
                    CheckPathExists = false,
                    CreatePrompt = false,
                    OverwritePrompt = true,
                };

                saveFileDialog.ValidateNames = true;
                //弹出保存文件对话框
                bool? saveFileDialogRv = saveFileDialog.ShowDialog();
                if (saveFileDialogRv == true)
                {
                    filename = saveFileDialog.FileName;

                    m_strDocFilePath = filename;
                    rv = true;
                }
                else
                {
                    rv = false;
                }
            }
            return rv;
        }

        /// <summary>
        /// 导出Word文档
        /// </summary>
        /// <param name="printSetInfo">打印设置</param>
        /// <param name="transFromImageType">image的格式</param>
        /// <returns></returns>
        public bool GengrateReport(PrintSetInfo printSetInfo, string transFromImageType)
        {
            // Depends on DoExportSourceData having set m_strDocFilePath. With an empty image type
            // the merged document is saved there as a .dot and opened; otherwise it is saved to a
            // temporary .docx, Aspose.Words renders it to that path as PNG, and the image is
            // opened.
            Spire.Doc.Document document = GetDocumentByData(printSetInfo, transFromImageType);
            if (document == null)
            {
                return false;
            }

            // An empty string selects document output; any other value selects image output.
            if (transFromImageType == "")
            {
                document.SaveToFile(m_strDocFilePath, FileFormat.Dot);

                OpenCurWord(m_strDocFilePath);

            }
            else
            {
                #region MyRegion
                string path = AppDomain.CurrentDomain.SetupInformation.ApplicationBase + "TempImage";
                if (!Directory.Exists(path))
                {
                    Directory.CreateDirectory(path);
                }
                string imagePath = path + "\\temp_" + Guid.NewGuid().ToString() + ".docx";
                // 首先将修改后的文件中内容保存成docx，然后再转换成图片
                document.SaveToFile(imagePath, FileFormat.Docx);

                Aspose.Words.Document doc = new Aspose.Words.Document(imagePath);

                // Page index 0 renders only the first page.
                ImageSaveOptions imageSaveOpt = AsposeHelper.GetImageSaveOption(Aspose.Words.SaveFormat.Png);
                imageSaveOpt.PageIndex = 0; doc.Save(m_strDocFilePath, imageSaveOpt);
                doc.Cleanup();
                //释放内存
                System.GC.Collect();
                OpenCurPic(m_strDocFilePath);
                #endregion

            }

            document.Close();

            return true;
        }


        /// <summary>
        /// Opens the file with its associated program, maximised; a failure to start is caught and
        /// ignored.
        /// </summary>
        private void OpenCurPic(string m_strDocFilePath)
        {
            try
            {
                System.Diagnostics.Process process = new System.Diagnostics.Process();
                process.StartInfo.FileName = m_strDocFilePath;
                process.StartInfo.WindowStyle = System.Diagnostics.ProcessWindowStyle.Maximized;
                process.Start();
            }
            catch { }
        }

        /// <summary>
        /// Same as OpenCurPic, but a start failure propagates to the caller.
        /// </summary>
        private void OpenCurWord(string wordPath)
        {
            System.Diagnostics.Process process = new System.Diagnostics.Process();
            process.StartInfo.FileName = wordPath;
            process.StartInfo.WindowStyle = System.Diagnostics.ProcessWindowStyle.Maximized;
            process.Start();
        }
        /// <summary>
        /// 按照当前模板来生成输出对应报告
        /// </summary>
        /// <param name="printSetInfo"></param>
        /// <returns></returns>
        public Spire.Doc.Document GetDocumentByData(PrintSetInfo printSetInfo, string transFromImageTypes)
        {
            // The template is chosen by channel count, so three channels load the template whose
            // name ends in 3通道.dot.
            ReportTemplateFile templateFile = new ReportTemplateFile(
                String.Format("ReportTemplate\\导出文档模板{0}通道.dot", this._WaveCHnNumber), "");

            // Merging works on a clone, which leaves the loaded template untouched.
            Spire.Doc.Document doc = templateFile.EDocument.Clone();


            DataTable dt = ReportDataExcel.Instance().GetBookMarkSourceDataTable();
            if (dt == null) { return null; }

            // Image fields are filled from the file paths in the table and resized by the handler.
            doc.MailMerge.MergeImageField += new MergeImageFieldEventHandler(MailMerge_MergeImageFieldWithSize);

            doc.MailMerge.Execute(dt);
            return doc;
        }


        private void MailMerge_MergeImageField(object sender, MergeImageFieldEventArgs field)
        {

            string path = field.FieldValue as string;
            if (!string.IsNullOrEmpty(path) && File.Exists(path))
            {
                field.Image = System.Drawing.Image.FromFile(path);

            }


        }

        /// <summary>
        /// Field values are image file paths, each drawn at a fixed 400 × 130. An empty or missing
        /// path leaves the field without an image.
        /// </summary>
        private void MailMerge_MergeImageFieldWithSize(object sender, MergeImageFieldEventArgs field)
        {
            double fixedWidth = 400;// 测试曲线的大小 
            double fixedHeight = 130;
            string path = field.FieldValue as string;
            if (!string.IsNullOrEmpty(path) && File.Exists(path))
            {
                field.Image = System.Drawing.Image.FromFile(path);
                field.PictureSize = new System.Drawing.SizeF((float)fixedWidth, (float)fixedHeight);
            }
        }
        #endregion
    }
}
