/*
 * AnalyseResult: the analysis-result block of a .prt file, sibling of TestArgs, ExtendTestArgs, TestData, TestMethod and Coordinate. It holds what
 * one analysis of a file decided (pile data, per-channel settings, defects, the processed waves)
 * and converts it to and from one binary layout through BitConverterHelper. Numbers are 4-byte
 * little-endian, strings UTF-16 in fixed widths, zero-padded. With N channels (the average wave
 * at index 0, then each measured channel) and L samples per wave the block is:
 *
 *   count     int32 N (1..16) — only in the current block
 *   scalars   838 bytes, offsets from the start of this part:
 *             0 StrAnalyTestDate (50) · 50 StrAnalyConstructionDate (50) · 100 ByteAAverageWave (15)
 *             · 115 BIsPileDiameterOrWaveSpeed (1) · 116 I32CurrentSelectWave · 120 UpperFrequencyLimit,
 *             Fmax, F0, DFL, DFD1, DFD2 · 144 I32PileShape, I32PileDiameter, I32PileDiameterBreadth,
 *             I32ExpandedBase, I32ExpandedBaseBreadth, I32PileType, ConcreteGrade · 172 FProbeCoefficient
 *             (float) · 176 I32PointSourceFrom · 180 ELookMode · 184 EheadPosition · 188 STRMemo (200)
 *             · 388 STRCompleteState (200) · 588 TestPeople, TestUnit, ConstructionUnit, StrXiangmuName,
 *             StrPileID (50 each)
 *   channels  N values of each: LI32ChannelNumber, LFPileLength (float), LI32WaveSpeed,
 *             LI32HighPassFilter, LI32LowPassFilter, LI32ExponentialAmplification,
 *             LI32ExponentialInitialPosition, LI32PileHeadPosition, LI32PileBottomPosition,
 *             LI32PileBottomType, IntegralCount; then LbyteDefectNumber (N bytes); then per channel
 *             the DefectDefine's 4 slots as (point, type, severity) int32 triples
 *   waves     LFAWaveData: N × L floats
 *   extension only in the current block: LBIsPileDiameterOrWaveSpeed (N bytes); LbyteRotationNumber
 *             (N bytes) then each channel's RoaZeroPosition; LbyteWaveRotateCount (N bytes) then each
 *             channel's RotatePosition and WaveRotateNum; IsCalFilter (N) then each channel's
 *             LLI32HighPassFilter and LLI32LowPassFilter; LByteIsUporDownSide, IsWaveReserve,
 *             WaveUpDownCount, LeftMovePoint, RightMovePoint (N each); WaveLetCount (N) then each
 *             channel's WaveLetDealType, WaveLetDealValve, WaveLetDealRank; WaveDisplayPointCount (N).
 *             Each sub-list holds as many int32 as the count written before it says.
 *
 * The legacy block (files typed OldAnalyse) is the same without the count and without the
 * extension: it starts straight with the test date, which is why CAppFileController.IsOldAnalyse
 * finds no channel count of 1 to 16 in its first four bytes, and its channel count is the file's
 * sample number plus the average wave. The extension holds exactly what PRTWavePara reads only
 * for a newly analysed file (filter history, rotations, wavelet steps, moves, display counts).
 */
using System.Collections.Generic;

namespace GARNOMEX
{
    public class AnalyseResult
    {
        /// <summary>
        /// Widths in bytes of the fixed string fields: dates, names and the pile ID take 50,
        /// the two free texts (memo, completion state) 200.
        /// </summary>
        private const int ShortStringLength = 50;
        private const int LongStringLength = 200;

        /// <summary>
        /// One flag per measured channel (at most 15, with the average wave making 16).
        /// </summary>
        private const int AverageWaveLength = 15;

        /// <summary>
        /// Highest channel count, average wave included, that a current block may declare.
        /// </summary>
        private const int MaxChannelCount = 16;

        /// <summary>
        /// Defect slots written per channel; a DefectDefine holds this many (its DefectMax).
        /// </summary>
        private const int DefectSlots = 4;

        /// <summary>
        /// Size of the scalar part, see the layout at the top of the file.
        /// </summary>
        private const int ScalarLength = 838;

        /// <summary>
        /// Fixed bytes per channel in the legacy part: eleven 4-byte numbers, the defect count
        /// byte and the defect slots.
        /// </summary>
        private const int ChannelLength = 11 * 4 + 1 + DefectSlots * 12;

        public AnalyseResult()
        {
            Clear();
        }

        /// <summary>
        /// 分析的通道数(含平均波形，0 号为平均波形)
        /// </summary>
        public int I32AnalyCount { get; set; }

        /// <summary>
        /// 当前选中的波形
        /// </summary>
        public int I32CurrentSelectWave { get; set; }

        /// <summary>
        /// 是否桩长确认(桩长或波速)
        /// </summary>
        public bool BIsPileDiameterOrWaveSpeed { get; set; }

        /// <summary>
        /// 测试日期
        /// </summary>
        public string StrAnalyTestDate { get; set; }

        /// <summary>
        /// 成桩日期
        /// </summary>
        public string StrAnalyConstructionDate { get; set; }

        /// <summary>
        /// 频谱上限
        /// </summary>
        public int UpperFrequencyLimit { get; set; }

        /// <summary>
        /// 纵坐标最大值的频率
        /// </summary>
        public int Fmax { get; set; }

        /// <summary>
        /// 桩的基本频率
        /// </summary>
        public int F0 { get; set; }

        /// <summary>
        /// 桩身完整性系数
        /// </summary>
        public int DFL { get; set; }

        public int DFD1 { get; set; }

        public int DFD2 { get; set; }

        /// <summary>
        /// 桩的形状
        /// </summary>
        public int I32PileShape { get; set; }

        /// <summary>
        /// 桩形状类型: the number the XML export writes as pileType, which the XML import stores
        /// in I32PileShape, so it reads that same field.
        /// </summary>
        public int I32PileMold
        {
            get { return I32PileShape; }
        }

        /// <summary>
        /// 桩直径(mm)
        /// </summary>
        public int I32PileDiameter { get; set; }

        /// <summary>
        /// 桩断面 长(mm)
        /// </summary>
        public int I32PileDiameterBreadth { get; set; }

        /// <summary>
        /// 扩大头形状
        /// </summary>
        public int I32ExpandedBase { get; set; }

        /// <summary>
        /// 扩大头尺寸 长
        /// </summary>
        public int I32ExpandedBaseBreadth { get; set; }

        /// <summary>
        /// 桩类型
        /// </summary>
        public int I32PileType { get; set; }

        /// <summary>
        /// 砼强度等级
        /// </summary>
        public int ConcreteGrade { get; set; }

        /// <summary>
        /// 灵敏度
        /// </summary>
        public float FProbeCoefficient { get; set; }

        /// <summary>
        /// 备注
        /// </summary>
        public string STRMemo { get; set; }

        /// <summary>
        /// 竣工记录情况
        /// </summary>
        public string STRCompleteState { get; set; }

        /// <summary>
        /// 检测人员
        /// </summary>
        public string TestPeople { get; set; }

        /// <summary>
        /// 检测单位
        /// </summary>
        public string TestUnit { get; set; }

        /// <summary>
        /// 施工单位
        /// </summary>
        public string ConstructionUnit { get; set; }

        /// <summary>
        /// 项目(工程)名称
        /// </summary>
        public string StrXiangmuName { get; set; }

        /// <summary>
        /// 桩号
        /// </summary>
        public string StrPileID { get; set; }

        /// <summary>
        /// 打点距离(锤击点)
        /// </summary>
        public int I32PointSourceFrom { get; set; }

        /// <summary>
        /// 时域图横轴(时间/长度)
        /// </summary>
        public LookMode ELookMode { get; set; }

        /// <summary>
        /// 桩头位置(波峰/起始点)
        /// </summary>
        public HeadPosition EheadPosition { get; set; }

        /// <summary>
        /// Samples per wave of the file the block belongs to; the readers set it to the sample
        /// length they were given, so it is the length of each LFAWaveData entry.
        /// </summary>
        public int Int32SampleLength { get; set; }

        /// <summary>
        /// 通道是否参与平均 (0/1), one byte per measured channel.
        /// </summary>
        public byte[] ByteAAverageWave { get; } = new byte[AverageWaveLength];

        /// <summary>
        /// 通道号
        /// </summary>
        public List<int> LI32ChannelNumber { get; } = new List<int>();

        /// <summary>
        /// 桩长(m)
        /// </summary>
        public List<float> LFPileLength { get; } = new List<float>();

        /// <summary>
        /// 波速(m/s)
        /// </summary>
        public List<int> LI32WaveSpeed { get; } = new List<int>();

        /// <summary>
        /// 高通滤波(Hz)
        /// </summary>
        public List<int> LI32HighPassFilter { get; } = new List<int>();

        /// <summary>
        /// 低通滤波(Hz)
        /// </summary>
        public List<int> LI32LowPassFilter { get; } = new List<int>();

        /// <summary>
        /// 指数放大
        /// </summary>
        public List<int> LI32ExponentialAmplification { get; } = new List<int>();

        /// <summary>
        /// 指数放大起始位置(点)
        /// </summary>
        public List<int> LI32ExponentialInitialPosition { get; } = new List<int>();

        /// <summary>
        /// 桩头位置(点)
        /// </summary>
        public List<int> LI32PileHeadPosition { get; } = new List<int>();

        /// <summary>
        /// 桩底位置(点)
        /// </summary>
        public List<int> LI32PileBottomPosition { get; } = new List<int>();

        /// <summary>
        /// 桩底类型 (PileToeType)
        /// </summary>
        public List<int> LI32PileBottomType { get; } = new List<int>();

        /// <summary>
        /// 积分次数
        /// </summary>
        public List<int> IntegralCount { get; } = new List<int>();

        /// <summary>
        /// 缺陷数
        /// </summary>
        public List<byte> LbyteDefectNumber { get; } = new List<byte>();

        /// <summary>
        /// 缺陷定义
        /// </summary>
        public List<DefectDefine> LDefectDefine { get; } = new List<DefectDefine>();

        /// <summary>
        /// 分析后的波形, one array of Int32SampleLength floats per channel.
        /// </summary>
        public List<float[]> LFAWaveData { get; } = new List<float[]>();

        /// <summary>
        /// 是否桩长确认 per channel (0 confirmed, 1 not).
        /// </summary>
        public List<byte> LBIsPileDiameterOrWaveSpeed { get; } = new List<byte>();

        /// <summary>
        /// 回返波数目
        /// </summary>
        public List<byte> LbyteRotationNumber { get; } = new List<byte>();

        /// <summary>
        /// 回返波位置, LbyteRotationNumber entries per channel.
        /// </summary>
        public List<List<int>> RoaZeroPosition { get; } = new List<List<int>>();

        /// <summary>
        /// 上行回返位置的数目
        /// </summary>
        public List<byte> LbyteWaveRotateCount { get; } = new List<byte>();

        /// <summary>
        /// 上行回返的位置, LbyteWaveRotateCount entries per channel.
        /// </summary>
        public List<List<int>> RotatePosition { get; } = new List<List<int>>();

        /// <summary>
        /// 上行回返次数, LbyteWaveRotateCount entries per channel.
        /// </summary>
        public List<List<int>> WaveRotateNum { get; } = new List<List<int>>();

        /// <summary>
        /// 滤波次数
        /// </summary>
        public List<int> IsCalFilter { get; } = new List<int>();

        /// <summary>
        /// 每次滤波的高通(Hz), IsCalFilter entries per channel.
        /// </summary>
        public List<List<int>> LLI32HighPassFilter { get; } = new List<List<int>>();

        /// <summary>
        /// 每次滤波的低通(Hz), IsCalFilter entries per channel.
        /// </summary>
        public List<List<int>> LLI32LowPassFilter { get; } = new List<List<int>>();

        /// <summary>
        /// 波上 波下区分
        /// </summary>
        public List<int> LByteIsUporDownSide { get; } = new List<int>();

        /// <summary>
        /// 波是否反向
        /// </summary>
        public List<int> IsWaveReserve { get; } = new List<int>();

        /// <summary>
        /// 上下移动次数
        /// </summary>
        public List<int> WaveUpDownCount { get; } = new List<int>();

        /// <summary>
        /// 左移点数
        /// </summary>
        public List<int> LeftMovePoint { get; } = new List<int>();

        /// <summary>
        /// 右移点数
        /// </summary>
        public List<int> RightMovePoint { get; } = new List<int>();

        /// <summary>
        /// 小波处理次数
        /// </summary>
        public List<int> WaveLetCount { get; } = new List<int>();

        /// <summary>
        /// 小波处理类型, WaveLetCount entries per channel.
        /// </summary>
        public List<List<int>> WaveLetDealType { get; } = new List<List<int>>();

        /// <summary>
        /// 小波处理阀值, WaveLetCount entries per channel.
        /// </summary>
        public List<List<int>> WaveLetDealValve { get; } = new List<List<int>>();

        /// <summary>
        /// 小波处理尺度, WaveLetCount entries per channel.
        /// </summary>
        public List<List<int>> WaveLetDealRank { get; } = new List<List<int>>();

        /// <summary>
        /// 显示点数
        /// </summary>
        public List<int> WaveDisplayPointCount { get; } = new List<int>();

        /// <summary>
        /// 清空: every scalar back to zero, false or "", the average flags to 0, every list emptied.
        /// </summary>
        public void Clear()
        {
            I32AnalyCount = 0;
            I32CurrentSelectWave = 0;
            BIsPileDiameterOrWaveSpeed = false;
            StrAnalyTestDate = "";
            StrAnalyConstructionDate = "";
            UpperFrequencyLimit = 0;
            Fmax = 0;
            F0 = 0;
            DFL = 0;
            DFD1 = 0;
            DFD2 = 0;
            I32PileShape = 0;
            I32PileDiameter = 0;
            I32PileDiameterBreadth = 0;
            I32ExpandedBase = 0;
            I32ExpandedBaseBreadth = 0;
            I32PileType = 0;
            ConcreteGrade = 0;
            FProbeCoefficient = 0f;
            STRMemo = "";
            STRCompleteState = "";
            TestPeople = "";
            TestUnit = "";
            ConstructionUnit = "";
            StrXiangmuName = "";
            StrPileID = "";
            I32PointSourceFrom = 0;
            ELookMode = LookMode.Time;
            EheadPosition = HeadPosition.Peak;
            Int32SampleLength = 0;
            for (int i = 0; i < AverageWaveLength; i++)
            {
                ByteAAverageWave[i] = 0;
            }
            ClearAllList();
        }

        /// <summary>
        /// 清空所有列表: empties every per-channel list and leaves the scalars and the average flags.
        /// </summary>
        public void ClearAllList()
        {
            LI32ChannelNumber.Clear();
            LFPileLength.Clear();
            LI32WaveSpeed.Clear();
            LI32HighPassFilter.Clear();
            LI32LowPassFilter.Clear();
            LI32ExponentialAmplification.Clear();
            LI32ExponentialInitialPosition.Clear();
            LI32PileHeadPosition.Clear();
            LI32PileBottomPosition.Clear();
            LI32PileBottomType.Clear();
            IntegralCount.Clear();
            LbyteDefectNumber.Clear();
            LDefectDefine.Clear();
            LFAWaveData.Clear();
            LBIsPileDiameterOrWaveSpeed.Clear();
            LbyteRotationNumber.Clear();
            RoaZeroPosition.Clear();
            LbyteWaveRotateCount.Clear();
            RotatePosition.Clear();
            WaveRotateNum.Clear();
            IsCalFilter.Clear();
            LLI32HighPassFilter.Clear();
            LLI32LowPassFilter.Clear();
            LByteIsUporDownSide.Clear();
            IsWaveReserve.Clear();
            WaveUpDownCount.Clear();
            LeftMovePoint.Clear();
            RightMovePoint.Clear();
            WaveLetCount.Clear();
            WaveLetDealType.Clear();
            WaveLetDealValve.Clear();
            WaveLetDealRank.Clear();
            WaveDisplayPointCount.Clear();
        }

        /// <summary>
        /// 读取分析结果(当前格式). The channel count comes from the block itself (1 to 16);
        /// sampleNumber is not needed for it. Returns false, with everything cleared, when the
        /// count is out of range or any part of the block runs past the buffer.
        /// </summary>
        /// <param name="buffer">文件内容</param>
        /// <param name="offset">分析结果起始位置</param>
        /// <param name="sampleNumber">采样通道数</param>
        /// <param name="sampleLength">每道采样点数</param>
        /// <returns>读取成功与否</returns>
        public bool ReadPRTAnalyseResult(byte[] buffer, int offset, int sampleNumber, int sampleLength)
        {
            Clear();
            int i = offset;
            if (!Fits(buffer, i, 4))
            {
                return false;
            }
            int channels = BitConverterHelper.GetInt32(buffer, i);
            i += 4;
            if (channels < 1 || channels > MaxChannelCount
                || !ReadLegacyPart(buffer, ref i, channels, sampleLength)
                || !ReadExtension(buffer, ref i, channels))
            {
                Clear();
                return false;
            }
            I32AnalyCount = channels;
            return true;
        }

        /// <summary>
        /// 读取旧格式分析结果: the block without the leading count and without the extension. It
        /// holds sampleNumber + 1 channels (the average wave, then each measured channel), which
        /// also becomes I32AnalyCount; the extension lists stay empty. Returns false, with
        /// everything cleared, when the block runs past the buffer.
        /// </summary>
        /// <param name="buffer">文件内容</param>
        /// <param name="offset">分析结果起始位置</param>
        /// <param name="sampleNumber">采样通道数</param>
        /// <param name="sampleLength">每道采样点数</param>
        /// <returns>读取成功与否</returns>
        public bool ReadOldPRTAnalyseResult(byte[] buffer, int offset, int sampleNumber, int sampleLength)
        {
            Clear();
            int i = offset;
            int channels = sampleNumber + 1;
            if (sampleNumber < 0 || !ReadLegacyPart(buffer, ref i, channels, sampleLength))
            {
                Clear();
                return false;
            }
            I32AnalyCount = channels;
            return true;
        }

        /// <summary>
        /// Bytes WriteFile will write for this analysis: the channel count is the wave's channel
        /// count plus the average wave (prtWavePara.WaveChnNumber + 1), each wave has
        /// prtWavePara.WaveDataNumber samples, and the variable sub-lists take the counts these
        /// lists hold now (call it after PRTAnalyseSaveData.TransData, as WriteFile is).
        /// </summary>
        /// <param name="prtWavePara">当前波形分析参数</param>
        /// <returns>分析结果的字节数</returns>
        public int GetByteLength(PRTWavePara prtWavePara)
        {
            int channels = prtWavePara.WaveChnNumber + 1;
            int length = 4 + ScalarLength + channels * ChannelLength + 4 * channels * prtWavePara.WaveDataNumber;
            // Extension: three byte lists and eight int lists of one value per channel.
            length += 3 * channels + 4 * 8 * channels;
            for (int ch = 0; ch < channels; ch++)
            {
                length += 4 * (LbyteRotationNumber[ch] + 2 * LbyteWaveRotateCount[ch] + 2 * IsCalFilter[ch] + 3 * WaveLetCount[ch]);
            }
            return length;
        }

        /// <summary>
        /// 写文件: writes the current block at offset, GetByteLength(prtWavePara) bytes. The lists
        /// come from this object (filled by PRTAnalyseSaveData.TransData); from prtWavePara come
        /// the channel count, the sample length and the waves as they are drawn now
        /// (LFPRTDrawData), which become the block's LFAWaveData. The buffer must already be
        /// large enough; the result is always true.
        /// </summary>
        /// <param name="buffer">文件缓存</param>
        /// <param name="offset">分析结果起始位置</param>
        /// <param name="prtWavePara">当前波形分析参数</param>
        /// <returns>写入成功与否</returns>
        public bool WriteFile(ref byte[] buffer, int offset, PRTWavePara prtWavePara)
        {
            int channels = prtWavePara.WaveChnNumber + 1;
            int sampleLength = prtWavePara.WaveDataNumber;
            int i = offset;
            BitConverterHelper.WriteBytes(channels, buffer, i);
            i += 4;

            // Scalars.
            WriteString(StrAnalyTestDate, buffer, ref i, ShortStringLength);
            WriteString(StrAnalyConstructionDate, buffer, ref i, ShortStringLength);
            BitConverterHelper.WriteBytes(ByteAAverageWave, buffer, i, AverageWaveLength);
            i += AverageWaveLength;
            BitConverterHelper.WriteBytes((byte)(BIsPileDiameterOrWaveSpeed ? 1 : 0), buffer, i);
            i += 1;
            WriteInt(I32CurrentSelectWave, buffer, ref i);
            WriteInt(UpperFrequencyLimit, buffer, ref i);
            WriteInt(Fmax, buffer, ref i);
            WriteInt(F0, buffer, ref i);
            WriteInt(DFL, buffer, ref i);
            WriteInt(DFD1, buffer, ref i);
            WriteInt(DFD2, buffer, ref i);
            WriteInt(I32PileShape, buffer, ref i);
            WriteInt(I32PileDiameter, buffer, ref i);
            WriteInt(I32PileDiameterBreadth, buffer, ref i);
            WriteInt(I32ExpandedBase, buffer, ref i);
            WriteInt(I32ExpandedBaseBreadth, buffer, ref i);
            WriteInt(I32PileType, buffer, ref i);
            WriteInt(ConcreteGrade, buffer, ref i);
            BitConverterHelper.WriteBytes(FProbeCoefficient, buffer, i);
            i += 4;
            WriteInt(I32PointSourceFrom, buffer, ref i);
            WriteInt((int)ELookMode, buffer, ref i);
            WriteInt((int)EheadPosition, buffer, ref i);
            WriteString(STRMemo, buffer, ref i, LongStringLength);
            WriteString(STRCompleteState, buffer, ref i, LongStringLength);
            WriteString(TestPeople, buffer, ref i, ShortStringLength);
            WriteString(TestUnit, buffer, ref i, ShortStringLength);
            WriteString(ConstructionUnit, buffer, ref i, ShortStringLength);
            WriteString(StrXiangmuName, buffer, ref i, ShortStringLength);
            WriteString(StrPileID, buffer, ref i, ShortStringLength);

            // Per-channel values of the legacy part.
            WriteInts(LI32ChannelNumber, channels, buffer, ref i);
            for (int ch = 0; ch < channels; ch++)
            {
                BitConverterHelper.WriteBytes(LFPileLength[ch], buffer, i);
                i += 4;
            }
            WriteInts(LI32WaveSpeed, channels, buffer, ref i);
            WriteInts(LI32HighPassFilter, channels, buffer, ref i);
            WriteInts(LI32LowPassFilter, channels, buffer, ref i);
            WriteInts(LI32ExponentialAmplification, channels, buffer, ref i);
            WriteInts(LI32ExponentialInitialPosition, channels, buffer, ref i);
            WriteInts(LI32PileHeadPosition, channels, buffer, ref i);
            WriteInts(LI32PileBottomPosition, channels, buffer, ref i);
            WriteInts(LI32PileBottomType, channels, buffer, ref i);
            WriteInts(IntegralCount, channels, buffer, ref i);
            WriteBytes(LbyteDefectNumber, channels, buffer, ref i);
            for (int ch = 0; ch < channels; ch++)
            {
                DefectDefine defect = LDefectDefine[ch];
                for (int s = 0; s < DefectSlots; s++)
                {
                    WriteInt(defect.Int32DefectPoint[s], buffer, ref i);
                    WriteInt((int)defect.defectType[s], buffer, ref i);
                    WriteInt((int)defect.defectSeverity[s], buffer, ref i);
                }
            }

            // Waves.
            for (int ch = 0; ch < channels; ch++)
            {
                float[] wave = prtWavePara.LFPRTDrawData[ch];
                for (int j = 0; j < sampleLength; j++)
                {
                    BitConverterHelper.WriteBytes(wave[j], buffer, i);
                    i += 4;
                }
            }

            // Extension.
            WriteBytes(LBIsPileDiameterOrWaveSpeed, channels, buffer, ref i);
            WriteBytes(LbyteRotationNumber, channels, buffer, ref i);
            for (int ch = 0; ch < channels; ch++)
            {
                WriteInts(RoaZeroPosition[ch], LbyteRotationNumber[ch], buffer, ref i);
            }
            WriteBytes(LbyteWaveRotateCount, channels, buffer, ref i);
            for (int ch = 0; ch < channels; ch++)
            {
                WriteInts(RotatePosition[ch], LbyteWaveRotateCount[ch], buffer, ref i);
                WriteInts(WaveRotateNum[ch], LbyteWaveRotateCount[ch], buffer, ref i);
            }
            WriteInts(IsCalFilter, channels, buffer, ref i);
            for (int ch = 0; ch < channels; ch++)
            {
                WriteInts(LLI32HighPassFilter[ch], IsCalFilter[ch], buffer, ref i);
                WriteInts(LLI32LowPassFilter[ch], IsCalFilter[ch], buffer, ref i);
            }
            WriteInts(LByteIsUporDownSide, channels, buffer, ref i);
            WriteInts(IsWaveReserve, channels, buffer, ref i);
            WriteInts(WaveUpDownCount, channels, buffer, ref i);
            WriteInts(LeftMovePoint, channels, buffer, ref i);
            WriteInts(RightMovePoint, channels, buffer, ref i);
            WriteInts(WaveLetCount, channels, buffer, ref i);
            for (int ch = 0; ch < channels; ch++)
            {
                WriteInts(WaveLetDealType[ch], WaveLetCount[ch], buffer, ref i);
                WriteInts(WaveLetDealValve[ch], WaveLetCount[ch], buffer, ref i);
                WriteInts(WaveLetDealRank[ch], WaveLetCount[ch], buffer, ref i);
            }
            WriteInts(WaveDisplayPointCount, channels, buffer, ref i);
            return true;
        }

        /// <summary>
        /// Reads the scalars, the per-channel values, the defects and the waves from i on and
        /// moves i past them; false when they do not fit the buffer, when sampleLength is
        /// negative, or when a defect count exceeds the slots.
        /// </summary>
        private bool ReadLegacyPart(byte[] buffer, ref int i, int channels, int sampleLength)
        {
            if (sampleLength < 0
                || !Fits(buffer, i, ScalarLength + (long)channels * ChannelLength + 4L * channels * sampleLength))
            {
                return false;
            }
            Int32SampleLength = sampleLength;

            StrAnalyTestDate = ReadString(buffer, ref i, ShortStringLength);
            StrAnalyConstructionDate = ReadString(buffer, ref i, ShortStringLength);
            for (int k = 0; k < AverageWaveLength; k++)
            {
                ByteAAverageWave[k] = BitConverterHelper.GetByte(buffer, i + k);
            }
            i += AverageWaveLength;
            BIsPileDiameterOrWaveSpeed = BitConverterHelper.GetBool(buffer, i);
            i += 1;
            I32CurrentSelectWave = ReadInt(buffer, ref i);
            UpperFrequencyLimit = ReadInt(buffer, ref i);
            Fmax = ReadInt(buffer, ref i);
            F0 = ReadInt(buffer, ref i);
            DFL = ReadInt(buffer, ref i);
            DFD1 = ReadInt(buffer, ref i);
            DFD2 = ReadInt(buffer, ref i);
            I32PileShape = ReadInt(buffer, ref i);
            I32PileDiameter = ReadInt(buffer, ref i);
            I32PileDiameterBreadth = ReadInt(buffer, ref i);
            I32ExpandedBase = ReadInt(buffer, ref i);
            I32ExpandedBaseBreadth = ReadInt(buffer, ref i);
            I32PileType = ReadInt(buffer, ref i);
            ConcreteGrade = ReadInt(buffer, ref i);
            FProbeCoefficient = BitConverterHelper.GetFloat(buffer, i);
            i += 4;
            I32PointSourceFrom = ReadInt(buffer, ref i);
            ELookMode = (LookMode)ReadInt(buffer, ref i);
            EheadPosition = (HeadPosition)ReadInt(buffer, ref i);
            STRMemo = ReadString(buffer, ref i, LongStringLength);
            STRCompleteState = ReadString(buffer, ref i, LongStringLength);
            TestPeople = ReadString(buffer, ref i, ShortStringLength);
            TestUnit = ReadString(buffer, ref i, ShortStringLength);
            ConstructionUnit = ReadString(buffer, ref i, ShortStringLength);
            StrXiangmuName = ReadString(buffer, ref i, ShortStringLength);
            StrPileID = ReadString(buffer, ref i, ShortStringLength);

            ReadInts(LI32ChannelNumber, channels, buffer, ref i);
            for (int ch = 0; ch < channels; ch++)
            {
                LFPileLength.Add(BitConverterHelper.GetFloat(buffer, i));
                i += 4;
            }
            ReadInts(LI32WaveSpeed, channels, buffer, ref i);
            ReadInts(LI32HighPassFilter, channels, buffer, ref i);
            ReadInts(LI32LowPassFilter, channels, buffer, ref i);
            ReadInts(LI32ExponentialAmplification, channels, buffer, ref i);
            ReadInts(LI32ExponentialInitialPosition, channels, buffer, ref i);
            ReadInts(LI32PileHeadPosition, channels, buffer, ref i);
            ReadInts(LI32PileBottomPosition, channels, buffer, ref i);
            ReadInts(LI32PileBottomType, channels, buffer, ref i);
            ReadInts(IntegralCount, channels, buffer, ref i);
            ReadBytes(LbyteDefectNumber, channels, buffer, ref i);
            for (int ch = 0; ch < channels; ch++)
            {
                if (LbyteDefectNumber[ch] > DefectSlots)
                {
                    return false;
                }
                DefectDefine defect = new DefectDefine();
                defect.DefectNumber = LbyteDefectNumber[ch];
                for (int s = 0; s < DefectSlots; s++)
                {
                    defect.Int32DefectPoint[s] = ReadInt(buffer, ref i);
                    defect.defectType[s] = (DefectType)ReadInt(buffer, ref i);
                    defect.defectSeverity[s] = (DefectSeverity)ReadInt(buffer, ref i);
                }
                LDefectDefine.Add(defect);
            }

            for (int ch = 0; ch < channels; ch++)
            {
                float[] wave = new float[sampleLength];
                for (int j = 0; j < sampleLength; j++)
                {
                    wave[j] = BitConverterHelper.GetFloat(buffer, i);
                    i += 4;
                }
                LFAWaveData.Add(wave);
            }
            return true;
        }

        /// <summary>
        /// Reads the extension from i on; false as soon as a list, or a sub-list by the count
        /// written before it, does not fit the buffer or a count is negative.
        /// </summary>
        private bool ReadExtension(byte[] buffer, ref int i, int channels)
        {
            if (!Fits(buffer, i, 2L * channels))
            {
                return false;
            }
            ReadBytes(LBIsPileDiameterOrWaveSpeed, channels, buffer, ref i);
            ReadBytes(LbyteRotationNumber, channels, buffer, ref i);
            for (int ch = 0; ch < channels; ch++)
            {
                if (!ReadSubList(RoaZeroPosition, LbyteRotationNumber[ch], buffer, ref i))
                {
                    return false;
                }
            }
            if (!Fits(buffer, i, channels))
            {
                return false;
            }
            ReadBytes(LbyteWaveRotateCount, channels, buffer, ref i);
            for (int ch = 0; ch < channels; ch++)
            {
                if (!ReadSubList(RotatePosition, LbyteWaveRotateCount[ch], buffer, ref i)
                    || !ReadSubList(WaveRotateNum, LbyteWaveRotateCount[ch], buffer, ref i))
                {
                    return false;
                }
            }
            if (!Fits(buffer, i, 4L * channels))
            {
                return false;
            }
            ReadInts(IsCalFilter, channels, buffer, ref i);
            for (int ch = 0; ch < channels; ch++)
            {
                if (!ReadSubList(LLI32HighPassFilter, IsCalFilter[ch], buffer, ref i)
                    || !ReadSubList(LLI32LowPassFilter, IsCalFilter[ch], buffer, ref i))
                {
                    return false;
                }
            }
            if (!Fits(buffer, i, 4L * 6 * channels))
            {
                return false;
            }
            ReadInts(LByteIsUporDownSide, channels, buffer, ref i);
            ReadInts(IsWaveReserve, channels, buffer, ref i);
            ReadInts(WaveUpDownCount, channels, buffer, ref i);
            ReadInts(LeftMovePoint, channels, buffer, ref i);
            ReadInts(RightMovePoint, channels, buffer, ref i);
            ReadInts(WaveLetCount, channels, buffer, ref i);
            for (int ch = 0; ch < channels; ch++)
            {
                if (!ReadSubList(WaveLetDealType, WaveLetCount[ch], buffer, ref i)
                    || !ReadSubList(WaveLetDealValve, WaveLetCount[ch], buffer, ref i)
                    || !ReadSubList(WaveLetDealRank, WaveLetCount[ch], buffer, ref i))
                {
                    return false;
                }
            }
            if (!Fits(buffer, i, 4L * channels))
            {
                return false;
            }
            ReadInts(WaveDisplayPointCount, channels, buffer, ref i);
            return true;
        }

        /// <summary>
        /// Adds to target one list of count int32 read from i on; false when count is negative or
        /// the values do not fit the buffer.
        /// </summary>
        private static bool ReadSubList(List<List<int>> target, int count, byte[] buffer, ref int i)
        {
            if (count < 0 || !Fits(buffer, i, 4L * count))
            {
                return false;
            }
            List<int> values = new List<int>();
            ReadInts(values, count, buffer, ref i);
            target.Add(values);
            return true;
        }

        private static bool Fits(byte[] buffer, long position, long length)
        {
            return position >= 0 && position + length <= buffer.Length;
        }

        private static int ReadInt(byte[] buffer, ref int i)
        {
            int value = BitConverterHelper.GetInt32(buffer, i);
            i += 4;
            return value;
        }

        private static void ReadInts(List<int> target, int count, byte[] buffer, ref int i)
        {
            for (int k = 0; k < count; k++)
            {
                target.Add(ReadInt(buffer, ref i));
            }
        }

        private static void ReadBytes(List<byte> target, int count, byte[] buffer, ref int i)
        {
            for (int k = 0; k < count; k++)
            {
                target.Add(BitConverterHelper.GetByte(buffer, i));
                i += 1;
            }
        }

        private static string ReadString(byte[] buffer, ref int i, int length)
        {
            string value = BitConverterHelper.GetStringByUnicode(buffer, i, length);
            i += length;
            return value;
        }

        private static void WriteInt(int value, byte[] buffer, ref int i)
        {
            BitConverterHelper.WriteBytes(value, buffer, i);
            i += 4;
        }

        private static void WriteInts(List<int> values, int count, byte[] buffer, ref int i)
        {
            for (int k = 0; k < count; k++)
            {
                WriteInt(values[k], buffer, ref i);
            }
        }

        private static void WriteBytes(List<byte> values, int count, byte[] buffer, ref int i)
        {
            for (int k = 0; k < count; k++)
            {
                BitConverterHelper.WriteBytes(values[k], buffer, i);
                i += 1;
            }
        }

        private static void WriteString(string value, byte[] buffer, ref int i, int length)
        {
            BitConverterHelper.WriteBytesByUnicode(value, buffer, i, length);
            i += length;
        }
    }
}
