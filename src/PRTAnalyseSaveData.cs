/*
 * Holds one pile-test analysis snapshot: per-channel wave settings and markers plus project and
 * pile details, copied between PRTWavePara, this object and AnalyseResult. GetValue fills it from
 * a PRTWavePara and the global App.PRTSystemSetData settings, while SetValue fills a smaller set
 * of fields from an AnalyseResult. Both call ClearValue first, so lists from an earlier load are
 * not appended to. TransData then writes the stored values into an AnalyseResult, building fresh
 * inner lists for the nested per-channel data. TransData reads several lists that only GetValue
 * fills, such as m_IntegralCount and m_IsCalFilter, so GetValue must have run with at least
 * wavechn + 1 channels. PIT_DOSPARAM is a separate serializable record of test parameters and 1024
 * samples, with a Clone that gives the copy its own sample array.
 */
using System;
using System.Collections.Generic;
using System.Linq;


namespace GARNOMEX
{
    /// <summary>
    /// Per-channel lists are parallel: index i in every one of them refers to the same wave
    /// channel, and TransData reads them all by the same i.
    /// </summary>
    public class PRTAnalyseSaveData
    {
        /// <summary>
        /// One byte per entry, 1 when that entry is selected for averaging and 0 otherwise.
        /// GetValue adds one per LBISSelectForAverage entry, and SetValue always adds 15.
        /// </summary>
        public List<byte> m_AvgCalCHn = new List<byte>();

        public String m_GroutingDate = String.Empty;  // 成桩日期

        public String m_TestDate = String.Empty;      // 测试日期
        public String m_ReportDate = String.Empty;    // 报告的日期

        public List<int> m_I32WaveSpeed = new List<int>();                     // 波速

        public List<float> m_FMeasureLength = new List<float>();       // 测量长度

        public List<int> m_HighFilter = new List<int>();                    // 高通滤波

        public List<int> m_lowFilter = new List<int>();                     // 低通滤波

        public List<int> m_IsCalFilter = new List<int>();                   // 是否有滤波

        /// <summary>
        /// One inner list per channel. TransData copies only the first m_IsCalFilter[i] values from
        /// it, so each inner list must hold at least that many.
        /// </summary>
        private List<List<int>> m_LLI32HighPassFilter = new List<List<int>>();       // 高通滤波

        private List<List<int>> m_LLI32LowPassFilter = new List<List<int>>();        // 低通滤波

        public List<int> m_ExponentialAmplification = new List<int>();          // 指数放大

        public List<int> m_ExponentialInitialPosition = new List<int>();        // 指数起始位置   

        public int m_SelectChn;                          // 当前选中通道

        public List<int> m_HeadIndex = new List<int>();                        // 首波位置

        public List<int> m_TailIndex = new List<int>();                         // 桩底位置

        public List<int> m_PileHeadType = new List<int>();                     // 桩头类型

        public List<byte> m_LbyteDefectNumber = new List<byte>();               // 缺陷数

        public List<DefectDefine> m_LstDefectDefine = new List<DefectDefine>();        //缺陷定义

        public List<byte> m_LbyteRotationNumber = new List<byte>();             // 回返波数目

        /// <summary>
        /// One inner list per channel; its length, cast to a byte, is stored in
        /// m_LbyteRotationNumber at the same index.
        /// </summary>
        private List<List<int>> m_RoaZeroPosition = new List<List<int>>();       //回返波位置数组

        public List<byte> m_LbyteUpRotationCount = new List<byte>();            //上行回返位置的数目。

        /// <summary>
        /// Paired with m_UpRotateNumber: TransData copies m_LbyteUpRotationCount[i] entries from
        /// both, so the number list must be at least as long as the position list.
        /// </summary>
        private List<List<int>> m_UpRotatePosition = new List<List<int>>();      //上行回返的位置数组。

        private List<List<int>> m_UpRotateNumber = new List<List<int>>();        //上行回返频率数组。

        /// <summary>
        /// Single flag for the whole record; TransData passes it to BIsPileDiameterOrWaveSpeed,
        /// while the per-channel byte version lives in m_LbyteIsSurePileLength.
        /// </summary>
        public bool m_bIsSurePileLength = true;

        /// <summary>
        /// GetValue stores 0 when BIsSurePileLength is true and 1 when it is false, giving every
        /// channel the same byte.
        /// </summary>
        public List<byte> m_LbyteIsSurePileLength = new List<byte>();         // 是否桩长确认

        public String m_STRCompleteState = String.Empty;              // 竣工记录情况

        public String m_STRMemo = String.Empty;                        // 备注

        /// <summary>
        /// Filled only by GetValue and read by TransData, so SetValue alone leaves it empty.
        /// </summary>
        public List<int> m_WaveUpDownCount = new List<int>();          // 波最小序列号

        /// <summary>
        /// GetValue fills this and m_IsWaveReserve from the same IsWaveReserve source; TransData
        /// passes on only m_IsWaveReserve.
        /// </summary>
        public List<int> m_WaveReversal = new List<int>();             // 波是否反向

        public List<int> m_IntegralCount = new List<int>();            // 积分次数

        public List<int> m_LeftMovePoint = new List<int>();

        public List<int> m_RightMovePoint = new List<int>();

        public int m_UpperFrequencyLimit;                              // 频谱信息

        public int m_Fmax;                                             // 纵坐标最大值的频率

        public int m_F0;                                               // 桩的基本频率

        public int m_dFL;                                              // 桩身完整性系数

        public int m_dFD1;

        public int m_dFD2;

        public int m_I32PileShape;                             // 桩的形状

        public int m_I32PileDiameter;                          // 桩直径

        public int m_I32PileDiameterBreadth;                   // 桩断面 长

        public int m_I32ExpandedBase;                          // 扩大头形状

        public int m_I32ExpandedBaseBreadth;                   // 扩大头尺寸 长

        public int m_I32StandradSelect;                        // 选择标准

        public int m_I32InstrumentModel;                       // 检测仪器类型 单击 双击

        public int m_ConcreteGrade;                            // 砼强度等级

        public int m_I32PileType;                              // 桩类型 : 钢管桩，砼桩，H型钢，其它

        public float m_FSensitivity ;                          // 灵敏度

        public int m_I32PointSourceFrom;                       // 软锤|硬锤

        public LookMode m_eLookMode;                          // 时域图大小

        public HeadPosition m_eheadPosition;                  // 桩头位置

        public string m_UnitID = String.Empty;

        public string m_EngineName = String.Empty;

        public string m_PileID = String.Empty;

        public string m_ContractSection = String.Empty;

        public string m_InspectionSite = String.Empty;

        public String m_ConstructionUnit = String.Empty;

        public String m_SupervisionUnit = String.Empty;

        public String m_TestUnit = String.Empty;

        public String m_TestPeople = String.Empty;

        public String m_MachineID = String.Empty;

        public int m_WaveMovePre;                   // 指数放大  移动量

        /// <summary>
        /// Fixed at 16 slots whatever the channel count; ClearValue sets every slot to 1000000
        /// rather than zero.
        /// </summary>
        public int[] m_WaveRoaPosition = new int[16];                   // 最后的回返波位置

        /// <summary>
        /// Fixed at 16 slots; TransData reads it by channel index, so wavechn must stay below 16.
        /// </summary>
        public int[] m_Int32IsUporDownSide = new int[16];               // 波上 波下区分

        public List<int> m_IsWaveReserve = new List<int>();         // 波是否反向

        /// <summary>
        /// Number of wavelet steps recorded per channel; TransData copies that many entries from
        /// each of the three wavelet lists below.
        /// </summary>
        public int[] chnWaveLetCount = new int[16];

        public List<List<int>> m_WaveLetDealType = new List<List<int>>();  // 小波处理类型

        public List<List<int>> m_WaveLetDealValve = new List<List<int>>();  // 小波处理阀值

        public List<List<int>> m_WaveLetDealRank = new List<List<int>>();  // 小波处理尺度

        public List<int> m_WaveDisplayPointCount = new List<int>();         // 波点数

        /// <summary>
        /// Left at 0 by GetValue unless the hold-tension-compression setting equals 1.
        /// </summary>
        public int m_AvgExtendmultiple;              // 均值波 倍乘

        public int m_Extendmultiple;                 // 倍乘

        /// <summary>
        /// These three export values are copied in by GetValue and zeroed by ClearValue; TransData
        /// does not pass them on.
        /// </summary>
        public int _I32ExpoortTotalLength;

        public int _I32EportViewLength;

        public int _I32ExportOffset;

        // 通过读取外部数据，获取整体数据，使用/调用该方法来填充每一个字段的值。
        public void GetValue(PRTWavePara pRTWavePara)
        {
            // Clearing first means a second call replaces the per-channel lists instead of
            // appending to them.
            ClearValue();

            int nLength = pRTWavePara.WaveChnNumber;
            // The bound is inclusive, so WaveChnNumber is the last channel index: a value of 3
            // copies channels 0 to 3, four entries, and every source list must hold at least
            // WaveChnNumber + 1 items.
            for (int i = 0; i <= nLength; i++)
            {
                m_LeftMovePoint.Add(pRTWavePara.LeftDataCount[i]);
                m_RightMovePoint.Add(pRTWavePara.RightDataCount[i]);
                m_IsCalFilter.Add(pRTWavePara.IsCalFilter[i]);
                m_HighFilter.Add(pRTWavePara.LCWaveMessage[i].m_I32HighPassFilter);
                m_lowFilter.Add(pRTWavePara.LCWaveMessage[i].m_I32LowPassFilter);
                // The inner filter lists are added as the same List objects held by the source, so
                // later edits to those lists show up here too.
                m_LLI32HighPassFilter.Add(pRTWavePara.LCWaveMessage[i].m_LInt32HighPassFilter);
                m_LLI32LowPassFilter.Add(pRTWavePara.LCWaveMessage[i].m_LInt32LowPassFilter);

                m_ExponentialAmplification.Add(pRTWavePara.LCWaveMessage[i].m_ExponentialAmplification);
                m_ExponentialInitialPosition.Add(pRTWavePara.LCWaveMessage[i].m_ExponentialInitialPosition);
                m_WaveUpDownCount.Add(pRTWavePara.UpOrDownCount[i]);
                m_WaveReversal.Add(pRTWavePara.IsWaveReserve[i]);

                m_IntegralCount.Add(pRTWavePara.LInt32IntegralIndex[i]);

                m_HeadIndex.Add(pRTWavePara.LInt32PileHead[i]);
                m_TailIndex.Add(pRTWavePara.LInt32PileBottom[i]);
                m_PileHeadType.Add((int)pRTWavePara.LPileToeType[i]);
                m_FMeasureLength.Add(pRTWavePara.LCWaveMessage[i].m_FMeasureLength);
                m_I32WaveSpeed.Add(pRTWavePara.LCWaveMessage[i].m_I32DefaultWaveSpeed);

                // The casts to byte wrap in the default unchecked context, so a count of 256 would
                // be stored as 0.
                m_LbyteDefectNumber.Add((byte)pRTWavePara.LSTDefectDefect[i].DefectNumber);
                m_LstDefectDefine.Add(pRTWavePara.LSTDefectDefect[i]);

                // The stored count and the list come from the same source entry, so they match as
                // long as the list holds fewer than 256 positions.
                m_LbyteRotationNumber.Add((byte)pRTWavePara.WaveRoaZeroPosition[i].Count);
                m_RoaZeroPosition.Add(pRTWavePara.WaveRoaZeroPosition[i]);

                m_LbyteUpRotationCount.Add((byte)pRTWavePara.LWaveRotatePosition[i].Count);
                m_UpRotatePosition.Add(pRTWavePara.LWaveRotatePosition[i]);
                m_UpRotateNumber.Add(pRTWavePara.LWaveRotateNum[i]);

                m_IsWaveReserve.Add(pRTWavePara.IsWaveReserve[i]);


                m_WaveDisplayPointCount.Add(pRTWavePara.DisplayPointCountList[i]);

                // The flag is read once per channel but never varies, so all channels get the same
                // byte.
                if (pRTWavePara.BIsSurePileLength==true)
                {
                    m_LbyteIsSurePileLength.Add((byte)0);
                }
                else
                {
                    m_LbyteIsSurePileLength.Add((byte)1);
                }
            }

            m_UpperFrequencyLimit = pRTWavePara.CProjectMessagePara.I32SpectralInformation;
            m_Fmax = pRTWavePara.CProjectMessagePara.I32Fmax;
            m_F0 = pRTWavePara.CProjectMessagePara.I32F0;
            m_dFL = pRTWavePara.CProjectMessagePara.I32dFL;
            m_dFD1 = pRTWavePara.CProjectMessagePara.I32dFD1;
            m_dFD2 = pRTWavePara.CProjectMessagePara.I32dFD2;

            // Both multiples are taken from the system settings only when the hold state equals 1;
            // otherwise they are forced to 0.
            if (App.PRTSystemSetData.Int32IsHoldTensionCompressionState == 1)
            {
                m_AvgExtendmultiple = App.PRTSystemSetData.Int32AvgWaveExtendIndex;
                m_Extendmultiple = App.PRTSystemSetData.INt32ExtendIndex;
            }
            else
            {
                m_AvgExtendmultiple = 0;
                m_Extendmultiple = 0;
            }

            m_WaveMovePre = App.PRTSystemSetData.Int32WaveUDMovePre ;

            // Copies all 16 slots regardless of channel count, so both source arrays must have at
            // least 16 elements.
            for (int j = 0; j < 16; j++)
            {
                m_WaveRoaPosition[j] = pRTWavePara.WaveRoaPosition[j];
                m_Int32IsUporDownSide[j]= pRTWavePara.Int32IsUporDownSide[j];
            }


            m_UnitID = pRTWavePara.CProjectMessagePara.UnitID;

            m_PileID = pRTWavePara.CProjectMessagePara.StrPileID;

            m_GroutingDate = pRTWavePara.CProjectMessagePara.GroutingDate;
            // Date and time are joined with one space, so an empty time leaves a trailing space.
            m_TestDate = pRTWavePara.CProjectMessagePara.TestDate + " " + pRTWavePara.CProjectMessagePara.TestTime;
            m_ReportDate = pRTWavePara.CProjectMessagePara.ReportDate;

            m_EngineName = pRTWavePara.CProjectMessagePara.EngineName;
            m_ContractSection = pRTWavePara.CProjectMessagePara.ContractSection;
            m_InspectionSite = pRTWavePara.CProjectMessagePara.InspectionSite;

            m_ConstructionUnit = pRTWavePara.CProjectMessagePara.ConstructionUnit;
            m_SupervisionUnit = pRTWavePara.CProjectMessagePara.SupervisionUnit;
            m_TestUnit = pRTWavePara.CProjectMessagePara.TestUnit;
            m_TestPeople = pRTWavePara.CProjectMessagePara.TestPeople;
            m_MachineID = pRTWavePara.CProjectMessagePara.MachineID;

            m_I32PileShape = pRTWavePara.CProjectMessagePara.I32PileShape;
            m_I32PileDiameter = pRTWavePara.CProjectMessagePara.I32PileDiameter;
            m_I32PileDiameterBreadth = pRTWavePara.CProjectMessagePara.I32PileDiameterBreadth;
            m_I32ExpandedBase = pRTWavePara.CProjectMessagePara.I32ExpandedBase;
            m_I32ExpandedBaseBreadth = pRTWavePara.CProjectMessagePara.I32ExpandedBaseBreadth;
            m_ConcreteGrade = pRTWavePara.CProjectMessagePara.I32ConcreteGrade;
            m_I32StandradSelect = pRTWavePara.CProjectMessagePara.I32StandradSelect;
            m_I32InstrumentModel = pRTWavePara.CProjectMessagePara.InstrumentModel;
            m_I32PileType = pRTWavePara.CProjectMessagePara.I32PileType;
            m_FSensitivity = pRTWavePara.CProjectMessagePara.FSensitivity;

            m_STRCompleteState = pRTWavePara.CProjectMessagePara.STRCompleteState;
            m_STRMemo = pRTWavePara.CProjectMessagePara.STRMemo;

            m_SelectChn = pRTWavePara.Int32CurrentSelectWave;
            m_I32PointSourceFrom = pRTWavePara.CProjectMessagePara.I32PointSourceFrom;

            m_eLookMode = pRTWavePara.ELookMode;
            m_eheadPosition = pRTWavePara.EHeadPosition;
            m_bIsSurePileLength = pRTWavePara.BIsSurePileLength;
            // This first pass creates one empty list per channel in each wavelet collection and
            // records the step count. It must run before the copy loop below, which indexes these
            // lists by nChn. More than 16 channels would overrun chnWaveLetCount.
            for (int nChn = 0; nChn < pRTWavePara.WaveLetDealType.Count; nChn++)
            {
                List<int> pList0 = new List<int>();
                List<int> pList1 = new List<int>();
                List<int> pList2 = new List<int>();

                m_WaveLetDealType.Add(pList0);
                m_WaveLetDealValve.Add(pList1);
                m_WaveLetDealRank.Add(pList2);
                chnWaveLetCount[nChn] = pRTWavePara.WaveLetDealType[nChn].Count;
            }

            // Values are copied one by one, so these wavelet lists are independent of the source.
            // The type list's counts set the bound, and the valve and rank lists must be at least
            // as long.
            for (int nChn = 0; nChn < pRTWavePara.WaveLetDealType.Count; nChn++)
            {
                for (int i = 0; i < pRTWavePara.WaveLetDealType[nChn].Count; i++)
                {
                    m_WaveLetDealType[nChn].Add(pRTWavePara.WaveLetDealType[nChn][i]);
                    m_WaveLetDealValve[nChn].Add(pRTWavePara.WaveLetDealValve[nChn][i]);
                    m_WaveLetDealRank[nChn].Add(pRTWavePara.WaveLetDealRank[nChn][i]);
                }
            }

            _I32ExpoortTotalLength = pRTWavePara.I32ExpoortTotalLength;
            _I32EportViewLength = pRTWavePara.I32EportViewLength;
            _I32ExportOffset = pRTWavePara.I32ExportOffset;

            // Converts each bool to a byte, 1 for selected and 0 otherwise, so the entry count
            // follows LBISSelectForAverage and not the channel count.
            for (int i = 0; i < pRTWavePara.LBISSelectForAverage.Count; i++)
            {
                if (pRTWavePara.LBISSelectForAverage[i] == false)
                {
                    m_AvgCalCHn.Add((byte)0);
                }
                else
                {
                    m_AvgCalCHn.Add((byte)1);
                }
            }
        }

        //清空数据
        public void ClearValue()
        {
            // Empties every list and resets the counters and fixed arrays. It leaves the string
            // fields and the pile and spectral scalars as they were, so each filler overwrites
            // only what it assigns.
            m_AvgCalCHn.Clear();

            m_I32WaveSpeed.Clear();
            m_FMeasureLength.Clear();

            m_LeftMovePoint.Clear();
            m_RightMovePoint.Clear();

            m_HighFilter.Clear();
            m_lowFilter.Clear();
            m_IsCalFilter.Clear();
            m_LLI32HighPassFilter.Clear();
            m_LLI32LowPassFilter.Clear();
            m_ExponentialAmplification.Clear();
            m_ExponentialInitialPosition.Clear();

            m_WaveUpDownCount.Clear();    
            m_WaveReversal.Clear();  
            m_IntegralCount.Clear();     

            m_HeadIndex.Clear();
            m_TailIndex.Clear();
            m_PileHeadType.Clear();

            m_LbyteDefectNumber.Clear();
            m_LbyteRotationNumber.Clear();
            m_LbyteUpRotationCount.Clear();
            m_LbyteIsSurePileLength.Clear();

            m_LstDefectDefine.Clear();

            m_AvgExtendmultiple = 0;
            m_Extendmultiple = 0;
            m_WaveMovePre = 0;
            m_IsWaveReserve.Clear();
            m_WaveDisplayPointCount.Clear();
            m_RoaZeroPosition.Clear();
            m_UpRotatePosition.Clear();
            m_UpRotateNumber.Clear();

            // The 16-slot arrays are reset in place rather than reallocated, since they keep their
            // fixed length.
            for (int i = 0; i < 16; i++)
            {
                m_WaveRoaPosition[i] = 1000000;
                m_Int32IsUporDownSide[i] = 0;
            }

            for (int i = 0; i < 16; i++)
            {
                chnWaveLetCount[i] = 0;
            }

            _I32ExpoortTotalLength = 0;
            _I32EportViewLength = 0;
            _I32ExportOffset = 0;

            m_WaveLetDealType.Clear();
            m_WaveLetDealValve.Clear();
            m_WaveLetDealRank.Clear();
        }

        private int GetWaveLetDataLength()
        {
            return 0;
        }

        public bool ReadPRTAnalyseSaveData(byte[] buffer, int offset, int Int32SN, OpenFileType openFileType = OpenFileType.Error)
        {
            return false;
        }

        public bool WritePRTAnalyseSaveData(ref byte[] buffer, int offset, int wavechn, PRTWavePara pRTWavePara)
        {
            return false;
        }

        /// <summary>
        /// Fills a subset of the fields from an AnalyseResult. Fields it does not assign, such as
        /// m_PileID and the per-channel integral, filter-count and display-point lists, stay
        /// cleared or keep their earlier values.
        /// </summary>
        public void SetValue(AnalyseResult cPRTAnalyseResult, int wavechn)
        {
            ClearValue();

            // Always reads 15 entries, whatever wavechn is, so ByteAAverageWave must have at least
            // 15 elements.
            for (int i = 0; i < 15; i++)
            {
                m_AvgCalCHn.Add(cPRTAnalyseResult.ByteAAverageWave[i]);
            }

            m_SelectChn = cPRTAnalyseResult.I32CurrentSelectWave;

            m_TestDate = cPRTAnalyseResult.StrAnalyTestDate;

            m_GroutingDate = cPRTAnalyseResult.StrAnalyConstructionDate;

            m_UpperFrequencyLimit = cPRTAnalyseResult.UpperFrequencyLimit;
            m_Fmax = cPRTAnalyseResult.Fmax;
            m_F0 = cPRTAnalyseResult.F0;
            m_dFL = cPRTAnalyseResult.DFL;

            m_dFD1 = cPRTAnalyseResult.DFD1;
            m_dFD2 = cPRTAnalyseResult.DFD2;

            m_I32PileShape = cPRTAnalyseResult.I32PileShape;
            m_I32PileDiameter = cPRTAnalyseResult.I32PileDiameter;
            m_I32PileDiameterBreadth = cPRTAnalyseResult.I32PileDiameterBreadth;
            m_ConcreteGrade = cPRTAnalyseResult.ConcreteGrade;

            // The probe coefficient of the result is stored in the sensitivity field, matching the
            // reverse copy in TransData.
            m_FSensitivity = cPRTAnalyseResult.FProbeCoefficient;
            m_I32PileType = cPRTAnalyseResult.I32PileType;



            // wavechn is the last channel index: a value of 2 copies channels 0, 1 and 2. Each
            // source list must hold at least wavechn + 1 entries.
            for (int i = 0; i < wavechn + 1; i++)
            {
                m_FMeasureLength.Add(cPRTAnalyseResult.LFPileLength[i]);
                m_I32WaveSpeed.Add(cPRTAnalyseResult.LI32WaveSpeed[i]);
                m_HighFilter.Add(cPRTAnalyseResult.LI32HighPassFilter[i]);
                m_lowFilter.Add(cPRTAnalyseResult.LI32LowPassFilter[i]);
                m_ExponentialAmplification.Add(cPRTAnalyseResult.LI32ExponentialAmplification[i]);
                m_ExponentialInitialPosition.Add(cPRTAnalyseResult.LI32ExponentialInitialPosition[i]);
                m_HeadIndex.Add(cPRTAnalyseResult.LI32PileHeadPosition[i]);
                m_TailIndex.Add(cPRTAnalyseResult.LI32PileBottomPosition[i]);
                m_PileHeadType.Add(cPRTAnalyseResult.LI32PileBottomType[i]);
                m_LbyteDefectNumber.Add(cPRTAnalyseResult.LbyteDefectNumber[i]);
                m_LstDefectDefine.Add(cPRTAnalyseResult.LDefectDefine[i]);

                m_LbyteRotationNumber.Add(cPRTAnalyseResult.LbyteRotationNumber[i]);
                // As in GetValue, the inner position lists are stored as the same objects the
                // result holds.
                m_RoaZeroPosition.Add(cPRTAnalyseResult.RoaZeroPosition[i]);

                m_LbyteUpRotationCount.Add(cPRTAnalyseResult.LbyteWaveRotateCount[i]);
                m_UpRotatePosition.Add(cPRTAnalyseResult.RotatePosition[i]);
                m_UpRotateNumber.Add(cPRTAnalyseResult.WaveRotateNum[i]);

                m_LbyteIsSurePileLength.Add(cPRTAnalyseResult.LBIsPileDiameterOrWaveSpeed[i]);
            }
        }

        /// <summary>
        /// Rebuilds an AnalyseResult for channels 0 to wavechn from the stored values; the
        /// pRTWavePara argument is not read.
        /// </summary>
        public bool TransData(AnalyseResult cPRTAnalyseResult, int wavechn, PRTWavePara pRTWavePara)
        {
            // bflag is never changed, so the method returns false.
            bool bflag = false;
            // Emptying the result's lists first keeps the Add calls below from appending after old
            // channels.
            cPRTAnalyseResult.ClearAllList();

            // Count of channels analysed; wavechn 2 gives 3.
            cPRTAnalyseResult.I32AnalyCount = wavechn + 1;

            // Writes by index into the result's array, which must be at least as long as
            // m_AvgCalCHn, for example 15 entries after SetValue.
            for (int i = 0; i < m_AvgCalCHn.Count; i++)
            {
                cPRTAnalyseResult.ByteAAverageWave[i] = m_AvgCalCHn[i];
            }
            cPRTAnalyseResult.BIsPileDiameterOrWaveSpeed = m_bIsSurePileLength;

            cPRTAnalyseResult.I32CurrentSelectWave = m_SelectChn;

            cPRTAnalyseResult.StrAnalyTestDate = m_TestDate;

            cPRTAnalyseResult.StrAnalyConstructionDate = m_GroutingDate;

            cPRTAnalyseResult.UpperFrequencyLimit = m_UpperFrequencyLimit;
            cPRTAnalyseResult.Fmax = m_Fmax;
            cPRTAnalyseResult.F0 = m_F0;
            cPRTAnalyseResult.DFL = m_dFL;

            cPRTAnalyseResult.DFD1 = m_dFD1;
            cPRTAnalyseResult.DFD2 = m_dFD2;

            cPRTAnalyseResult.I32PileShape = m_I32PileShape;
            cPRTAnalyseResult.I32PileDiameter = m_I32PileDiameter;
            cPRTAnalyseResult.I32PileDiameterBreadth = m_I32PileDiameterBreadth;
            cPRTAnalyseResult.I32ExpandedBase = m_I32ExpandedBase;
            cPRTAnalyseResult.I32ExpandedBaseBreadth = m_I32ExpandedBaseBreadth;
            cPRTAnalyseResult.ConcreteGrade = m_ConcreteGrade;
            cPRTAnalyseResult.I32PileType = m_I32PileType;
            cPRTAnalyseResult.FProbeCoefficient = m_FSensitivity;
            cPRTAnalyseResult.STRMemo = m_STRMemo;
            cPRTAnalyseResult.STRCompleteState = m_STRCompleteState;
            cPRTAnalyseResult.TestPeople = m_TestPeople;
            cPRTAnalyseResult.TestUnit = m_TestUnit;
            cPRTAnalyseResult.ConstructionUnit = m_ConstructionUnit;
            // The engine name is sent to StrXiangmuName; the other project strings filled by
            // GetValue, such as m_UnitID and m_ContractSection, are not passed.
            cPRTAnalyseResult.StrXiangmuName = m_EngineName;
            cPRTAnalyseResult.I32PointSourceFrom = m_I32PointSourceFrom;
            cPRTAnalyseResult.ELookMode = m_eLookMode;
            cPRTAnalyseResult.EheadPosition = m_eheadPosition;

            cPRTAnalyseResult.StrPileID = m_PileID;
            

            // Every list indexed below must hold at least wavechn + 1 entries, which GetValue
            // guarantees when WaveChnNumber is at least wavechn.
            for (int i = 0; i < wavechn + 1; i++)
            {
                cPRTAnalyseResult.LI32ChannelNumber.Add(i);
                cPRTAnalyseResult.LFPileLength.Add(m_FMeasureLength[i]);
                cPRTAnalyseResult.LI32WaveSpeed.Add(m_I32WaveSpeed[i]);
                cPRTAnalyseResult.LI32HighPassFilter.Add(m_HighFilter[i]);
                cPRTAnalyseResult.LI32LowPassFilter.Add(m_lowFilter[i]);
                cPRTAnalyseResult.LI32ExponentialAmplification.Add(m_ExponentialAmplification[i]);
                cPRTAnalyseResult.LI32ExponentialInitialPosition.Add(m_ExponentialInitialPosition[i]);
                cPRTAnalyseResult.LI32PileHeadPosition.Add(m_HeadIndex[i]);
                cPRTAnalyseResult.LI32PileBottomPosition.Add(m_TailIndex[i]);
                cPRTAnalyseResult.LI32PileBottomType.Add(m_PileHeadType[i]);
                cPRTAnalyseResult.LbyteDefectNumber.Add(m_LbyteDefectNumber[i]);
                cPRTAnalyseResult.LDefectDefine.Add(m_LstDefectDefine[i]);

                // The count written is the list length cast to a byte, while the copy loop below
                // uses the stored byte count. With 300 positions both give 44, so only the first
                // 44 positions are copied.
                cPRTAnalyseResult.LbyteRotationNumber.Add((byte)m_RoaZeroPosition[i].Count);
                List<int> pRoaZeroPosition = new List<int>();
                // Copying into a new list keeps the result from sharing inner lists with this
                // object.
                for (int j = 0; j < m_LbyteRotationNumber[i]; j++)
                {
                    pRoaZeroPosition.Add(m_RoaZeroPosition[i][j]);
                }
                cPRTAnalyseResult.RoaZeroPosition.Add(pRoaZeroPosition);


                // Same pattern as the return-wave positions: the count comes from the position
                // list, and the copy bound from m_LbyteUpRotationCount, which GetValue set from
                // that same list.
                cPRTAnalyseResult.LbyteWaveRotateCount.Add((byte)m_UpRotatePosition[i].Count);
                List<int> pLUpRotatePosition = new List<int>();
                List<int> pLUpRotateNumber = new List<int>();
                for (int j = 0; j < m_LbyteUpRotationCount[i]; j++)
                {
                    pLUpRotatePosition.Add(m_UpRotatePosition[i][j]);
                    pLUpRotateNumber.Add(m_UpRotateNumber[i][j]);
                }
                cPRTAnalyseResult.RotatePosition.Add(pLUpRotatePosition);
                cPRTAnalyseResult.WaveRotateNum.Add(pLUpRotateNumber);


                cPRTAnalyseResult.LBIsPileDiameterOrWaveSpeed.Add(m_LbyteIsSurePileLength[i]);

                cPRTAnalyseResult.IntegralCount.Add(m_IntegralCount[i]);

                //滤波设置放在 滤波函数处，因为滤波参数变化后 比较麻烦。
                cPRTAnalyseResult.IsCalFilter.Add(m_IsCalFilter[i]);
                List<int> pLI32HighPassFilter = new List<int>();
                List<int> pLI32LowPassFilter = new List<int>();
                // m_IsCalFilter[i] acts as the number of filter entries to copy, not only as a
                // flag: a value of 2 copies the first two high-pass and low-pass values, and 0
                // copies none.
                for (int j = 0; j < m_IsCalFilter[i]; j++)
                {
                    pLI32HighPassFilter.Add(m_LLI32HighPassFilter[i][j]);
                    pLI32LowPassFilter.Add(m_LLI32LowPassFilter[i][j]);
                }
                cPRTAnalyseResult.LLI32HighPassFilter.Add(pLI32HighPassFilter);
                cPRTAnalyseResult.LLI32LowPassFilter.Add(pLI32LowPassFilter);

                // Read from the fixed 16-slot array, so any wavechn above 15 throws here.
                cPRTAnalyseResult.LByteIsUporDownSide.Add(m_Int32IsUporDownSide[i]);

                cPRTAnalyseResult.IsWaveReserve.Add(m_IsWaveReserve[i]);
                cPRTAnalyseResult.WaveUpDownCount.Add(m_WaveUpDownCount[i]);

                //以下字段都计算可以忽略
                cPRTAnalyseResult.LeftMovePoint.Add(m_LeftMovePoint[i]);
                cPRTAnalyseResult.RightMovePoint.Add(m_RightMovePoint[i]);

                // chnWaveLetCount[i] sets how many wavelet steps are copied; a channel with no
                // steps gets three empty lists.
                cPRTAnalyseResult.WaveLetCount.Add(chnWaveLetCount[i]);
                List<int> pWaveLetDealType = new List<int>();
                List<int> pWaveLetDealValve = new List<int>();
                List<int> pWaveLetDealRank = new List<int>();

                for (int j = 0; j < chnWaveLetCount[i]; j++)
                {
                    pWaveLetDealType.Add(m_WaveLetDealType[i][j]);
                    pWaveLetDealValve.Add(m_WaveLetDealValve[i][j]);
                    pWaveLetDealRank.Add(m_WaveLetDealRank[i][j]);
                }
                cPRTAnalyseResult.WaveLetDealType.Add(pWaveLetDealType);
                cPRTAnalyseResult.WaveLetDealValve.Add(pWaveLetDealValve);
                cPRTAnalyseResult.WaveLetDealRank.Add(pWaveLetDealRank);


                cPRTAnalyseResult.WaveDisplayPointCount.Add(m_WaveDisplayPointCount[i]);
            }
            return bflag;
        }
    }

    /// <summary>
    /// Flat record of one test's parameters, descriptive strings and a fixed block of 1024 signed
    /// 16-bit samples.
    /// </summary>
    [Serializable]
    public class PIT_DOSPARAM
    {
        public float PileL;
        public float PileC;
        public float SampleFre;
        public short TestIndex1;
        public float TestParaA;
        public float TestParaB;

        public long T1;
        public long TestIndex2;

        public float TestPara1;
        public float TestPara2;
        public float TestPara3;
        public float TestPara4;
        public float TestPara5;
        public float TestPara6;
        public float TestPara7;
        public float TestPara8;

        public float fWL;
        public float fWE;
        public float fWS;
        public float fMA;
        public float fMD;
        public float fL0;
        public float fHI;
        public float fPV;
        public Int16 fT1;
        public Int16 TestFlag;
        public float TestPara10;

        public string PileInf1 = "";
        public string PileIndex = "";
        public string strDesc = "";
        public string strInfo = "";
        public string TestDate = "";
        /// <summary>
        /// Always allocated at 1024 samples; Clone gives the copy its own array.
        /// </summary>
        public Int16[] Data = new Int16[1024];
        public string Company = "";
        public string Project = "";
        public string PileID = "";
        public string PileDescription = "";
        public string PileInformation = "";
        public string TestTime = "";
        public string Backup = "";

        /// <summary>
        /// Returns the constant 2500 whatever the field values or string lengths.
        /// </summary>
        public int GetLength()
        {
            return 2500;
        }

        /// <summary>
        /// 深拷贝
        /// </summary>
        /// <returns></returns>
        public PIT_DOSPARAM Clone()
        {
            //  深拷贝
            PIT_DOSPARAM copy = (PIT_DOSPARAM)this.MemberwiseClone();
            // MemberwiseClone shares the reference to the sample array, so it is cloned here to
            // keep edits to the copy away from the original. A null array stays null. Strings can
            // stay shared because they are immutable.
            copy.Data = Data == null ? null : (Int16[])Data.Clone();
            return copy;
        }


    }
}
