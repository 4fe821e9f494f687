/*
 * Lists the .prt files of a chosen folder, lets the user tick some of them, and writes the ticked
 * files into one PIT_DOS ".a" file through CFilePIT_DOS.SaveFile. OKBtn_Click copies the ticked
 * paths into m_vecFilePathNames and then calls PartConvert or AvgConvert, depending on BChgMode.
 * PartConvert writes one record per active channel. AvgConvert averages a pile's channels into a
 * single record. Both methods treat files whose names share the text before '+' as one pile and
 * run the same pipeline: start index (PTopIndex), differencing (DatDivi), scaling to shorts
 * (ChgPIT_DOSDat) and header fields (PIT_DOSDatPara). Files with a non-zero sensor type are
 * collected in m_UnVaildFileNameVect, and ShowUnVaildFileName reports them after the run.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.IO;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using Microsoft.Win32;
using log4net;
namespace GARNOMEX
{
    public partial class PRTToPITDialog
    {
        /// <summary>
        /// An optional folder path is added as an already-selected combo item, so the dialog opens
        /// with that folder chosen.
        /// </summary>
        public PRTToPITDialog(string strPath="")
        {
            InitializeComponent();
            
            if (!String.IsNullOrEmpty(strPath))
            {
                Cmb_FilePath.Items.Add(new ComboBoxItem { Content = strPath, IsSelected = true });
            }

            // BChgMode raises no change notification, so this two-way binding only gives the radio
            // button its starting value (true) and then writes the user's choice back into the
            // property.
            System.Windows.Data.Binding myBind = new System.Windows.Data.Binding("BChgMode");
            myBind.Source = this;
            myBind.Mode = System.Windows.Data.BindingMode.TwoWay;
            myBind.UpdateSourceTrigger = System.Windows.Data.UpdateSourceTrigger.Default;
            rdo_Respectively.SetBinding(System.Windows.Controls.Primitives.ToggleButton.IsCheckedProperty, myBind);

            // Same arrangement for BIsPeak: rdo_Start starts checked and its state flows back into
            // m_PTopMode, which the conversions read.
            System.Windows.Data.Binding peakbind = new System.Windows.Data.Binding("BIsPeak");
            peakbind.Source = this;
            peakbind.Mode = System.Windows.Data.BindingMode.TwoWay;
            peakbind.UpdateSourceTrigger = System.Windows.Data.UpdateSourceTrigger.Default;
            rdo_Start.SetBinding(System.Windows.Controls.Primitives.ToggleButton.IsCheckedProperty, peakbind);
        }

        /// <summary>
        /// Set whenever the combo selection changes. It is the save dialog's start folder, and its
        /// last path segment, cut at the first dot, becomes each record's Project field.
        /// </summary>
        public string PRTFileFolderPath = "";
        /// <summary>
        /// Rebuilt from the ticked list items on every OK click. PIT_DOSDatPara indexes into it
        /// with the loop index of the conversion methods.
        /// </summary>
        List<string> m_vecFilePathNames = new List<string>(); //待转换文件路径集合

        /// <summary>
        /// Names of files skipped because their sensor type is not 0. The list is cleared at the
        /// start of every conversion and shown afterwards in tb_WornText.
        /// </summary>
        public List<string> m_UnVaildFileNameVect = new List<string>();
        /// <summary>
        /// True selects PartConvert (one record per channel); false selects AvgConvert (one
        /// averaged record per pile).
        /// </summary>
        public bool BChgMode
        {
            get { return m_ChgMode; }
            set { m_ChgMode = value; }
        }
        private bool m_ChgMode = true;

        /// <summary>
        /// True makes the conversions pass PTopMode 1 to PTopIndex, which then searches back from
        /// the rising edge for a start point. False passes 0, and the raw peak index is used
        /// instead.
        /// </summary>
        public bool BIsPeak
        {
            get { return m_PTopMode; }
            set { m_PTopMode = value; }
        }
        private bool m_PTopMode = true;

        /// <summary>
        /// Items shown in the file list. Their IsChecked flags decide which files are converted and
        /// drive the state of the three selection radio buttons.
        /// </summary>
        public ObservableCollection<ListBoxDataItem> ListBoxItems
        {
            get { return listBoxItems; }
            set { listBoxItems = value; }
        }
        private ObservableCollection<ListBoxDataItem> listBoxItems = new ObservableCollection<ListBoxDataItem>();

        #region 点击确定按钮——转换方式（分别转换与综合转换）
        /// <summary>
        /// Steps run in a fixed order: refuse an empty selection, ask for the target path, rebuild
        /// the path list from the ticked items in list order, convert, then report skipped files
        /// and the result. Cancelling the save dialog returns before any state is touched.
        /// </summary>
        private void OKBtn_Click(object sender, RoutedEventArgs e)
        {
            if (CheckIsSelectNone())
            {
                System.Windows.MessageBox.Show("请先选择需要转换的文件！");
                return;
            }

            // Only the "*.a" filter is offered. With AddExtension false, the name the user types
            // is passed to the converter as it stands. OverwritePrompt asks before an existing
            // file is replaced.
            SaveFileDialog saveFileDialog = new SaveFileDialog
            {
                Title = System.Windows.Application.Current.FindResource("IXREMEX_SaveAs") as string,
                InitialDirectory = PRTFileFolderPath,
                DefaultExt = "a",
                Filter = "PIT_DOS|*.a",
                ValidateNames = true, //验证文件名是否有效
                AddExtension = false, //是否自动添加后缀名
                CheckFileExists = false, //是否检验文件是否存在，不存在则新建
                CheckPathExists = false, //是否检验位置是否存在
                CreatePrompt = false, //当文件名不存在时是否会弹出提示框
                OverwritePrompt = true, //文件名是否已被使用
            };
            if (saveFileDialog.ShowDialog() != true) return;

#region 保存文件

            // Both lists are cleared so that paths and skipped names left over from an earlier OK
            // click in the same dialog do not carry into this run.
            m_vecFilePathNames.Clear();
            m_UnVaildFileNameVect.Clear();
            foreach (var item in ListBoxItems)
            {
                if (!item.IsChecked) continue;
                string path = item.FullName;
                m_vecFilePathNames.Add(path);
            }

            // The flag holds the result of SaveFile. It is false when nothing was collected, for
            // example when every ticked file failed to open or had a non-zero sensor type.
            bool retflag = false;
            if (BChgMode)
            {
                retflag = PartConvert(saveFileDialog.FileName);
            }
            else
            {
                retflag = AvgConvert(saveFileDialog.FileName);
            }
            //转换完成后显示不合法的文件名
            ShowUnVaildFileName();
            //转换成功提醒
            if (retflag)
            {
                System.Windows.MessageBox.Show(FindResource("Pit_ConvertSuccess") as string);
            }
            else
            {
                string strRet = FindResource("Pit_ConvertFailed") as string;
                System.Windows.MessageBox.Show(System.Windows.Application.Current.MainWindow as MainWindow, strRet, null, MessageBoxButton.OK, MessageBoxImage.Error);
            }
#endregion
        }
        #endregion

        #region 分支转换
        /// <summary>
        /// 分支转换方式
        /// </summary>
        private bool PartConvert(string FileName)
        {
            // Produces one record per active channel. Each pile's records are numbered 1, 2, 3… in
            // TestIndex1, continuing across its companion files. The method returns the result of
            // SaveFile, or false when no record was collected.
            int PileNum = m_vecFilePathNames.Count;

            CFilePIT_DOS PIT_DOSFile = new CFilePIT_DOS(); //用于保存对象文件内容
            PIT_DOSPARAM Param; //保存文件头及波形数据
            // Index in VectDifChanels where the companions found for the current pile begin.
            // Entries before it belong to earlier piles.
            int FilePathNo = 0; //本桩其他通道文件的起始位置

            List<string> VectDifChanels = new List<string>();

            #region 循环读取文件生成波形数据集合
            for (int i = 0; i < PileNum; i++)
            {
                //8通道桩换通道分别添加
                string PileStr = m_vecFilePathNames[i];
                bool ExistChanel = false;   //同一个桩号不同通道的识别标签
                // A path already claimed as a companion of an earlier pile has been written
                // together with that pile, so it is not processed a second time here.
                for (int j = 0; j < VectDifChanels.Count; j++)
                {
                    if (VectDifChanels[j] == PileStr)
                    {
                        ExistChanel = true;
                        break;
                    }
                }
                if (ExistChanel)
                {
                    continue;//添加过该桩文件，说明还有其他通道的桩文件，跳过
                }

                CAppFileController PRTWave = new CAppFileController();
                // Captured before the companion scan appends anything, so the range
                // FilePathNo..Count afterwards holds exactly this pile's companions.
                FilePathNo = VectDifChanels.Count();

                // A file that fails to open is skipped without being reported. Its companions are
                // not claimed either, so each of them is later handled as a pile of its own.
                if (PRTWave.OpenFile(PileStr, false))
                {
                    //判断是否为长桩，添加该桩的剩余通道桩
                    string CompareNameStr = "";
                    // Only files later in the list are scanned, so grouping relies on list order.
                    // Example: "A1+1.prt" and "A1+2.prt" both yield the prefix "A1", so the second
                    // becomes a companion of the first. Names without '+' give an empty prefix and
                    // never group.
                    for (int n = i + 1; n < PileNum; n++)
                    {
                        string NextPileStr = m_vecFilePathNames[n];
                        string MergeChannelStr = "";    //存放本桩标
                        string TargChannelStr = "";     //存放目标桩标

                        // Keeps the text after the last backslash. LastIndexOf returns -1 when
                        // there is none, so Remove(0, 0) leaves the whole string.
                        CompareNameStr = PileStr.Remove(0, PileStr.LastIndexOf(@"\") + 1);
                        if (CompareNameStr.Contains('+'))
                        {
                            MergeChannelStr = CompareNameStr.Split('+')[0];
                        }
                        CompareNameStr = NextPileStr.Remove(0, NextPileStr.LastIndexOf(@"\") + 1);
                        if (CompareNameStr.Contains('+'))
                        {
                            TargChannelStr = CompareNameStr.Split('+')[0];
                        }

                        if (MergeChannelStr != "" && TargChannelStr != "" && MergeChannelStr == TargChannelStr)
                        {
                            VectDifChanels.Add(NextPileStr);
                        }
                    }

                    #region 处理数据
                    // The companions were already claimed above, so for a rejected file they are
                    // skipped as well, and only the first file's name is reported.
                    if (PRTWave.CPRTTestArgs.I32SensorType != 0) //传感器类型不是加速度
                    {
                        string PileTri = PileStr.Remove(0, PileStr.LastIndexOf(@"\") + 1);
                        m_UnVaildFileNameVect.Add(PileTri);
                    }
                    else
                    {
                        // Every channel is handled as exactly 1024 samples, so each LFATestData
                        // row must hold at least that many.
                        float[] tmpData = new float[1024];
                        float[] tmpVDat = new float[1024];
                        short[] tmpVDat_ForPIT = new short[1024];
                        short TestIndexDepth = 0;

                        //写入文件头
                        Param = new PIT_DOSPARAM();
                        // Fills the header fields once from the first file. The channel loops then
                        // overwrite only the per-record fields and store a clone each time.
                        PIT_DOSDatPara(Param, PRTWave, i, TestIndexDepth, 0.0f);

                        // I32SampleNumber is used as the channel count. A channel is skipped when
                        // its LSTBIsChNum flag is false or missing.
                        for (int m = 0; m < PRTWave.CPRTTestArgs.I32SampleNumber; m++)  //从不同的测点获取数据
                        {
                            if (m >= PRTWave.LSTBIsChNum.Count || !PRTWave.LSTBIsChNum[m]) continue;
                            tmpData = new float[1024];
                            tmpVDat = new float[1024];
                            tmpVDat_ForPIT = new short[1024];
                            for (int j = 0; j < 1024; j++)
                            {
                                tmpData[j] = PRTWave.CPRTTestData.LFATestData[m][j];
                            }

                            int PTopMode = 0;   //是否峰起点标记
                            if (m_PTopMode)
                            {
                                PTopMode = 1;
                            }

                            int TrigNP = 1; //触发都设为正数,正负标记
                            float ST = PRTWave.CPRTTestArgs.FSampleInterval;
                            // The start index is computed on the raw samples, before differencing.
                            // The float sample interval is truncated to int on the way in.
                            Int64 tmpIndex = PTopIndex(tmpData, 1024, (int)ST, TrigNP, PTopMode);

                            //得到实际波速数据，存放在tmpVDat
                            if (PRTWave.CPRTTestArgs.I32SensorType == 0 || PRTWave.CPRTTestArgs.I32SensorType != 0 && PRTWave.CPRTTestArgs.I32IsIntegrate == 0)
                            {
                                DatDivi(tmpData, tmpVDat, 1024, (int)ST);
                            }
                            else
                            {
                                for (int j = 0; j < 1024; j++)
                                {
                                    tmpVDat[j] = tmpData[j];
                                }
                            }

                            float k = PRTWave.CPRTTestArgs.FProbeCoefficient;
                            if (PRTWave.CPRTTestArgs.I32SensorType != 0)
                            {
                                k = 100;
                            }
                            float tmpk = 0;

                            //得到PIT_DOS的整数形式数据
                            ChgPIT_DOSDat(tmpVDat, tmpVDat_ForPIT, tmpk, TrigNP, k);

                            //写入项目
                            string tmpPileID = PRTWave.CPRTTestArgs.STRPileID.Trim('\0');
                            tmpPileID = tmpPileID.Trim();
                            if (tmpPileID.Contains('+'))
                            {
                                tmpPileID = tmpPileID.Split('+')[0];
                            }

                            if (tmpPileID.Length > 8)
                            {
                                Param.PileIndex = tmpPileID.Substring(0, 8);
                                Param.PileID = tmpPileID.Length > 20 ? tmpPileID.Substring(0, 20) : tmpPileID.PadRight(20);
                            }
                            else
                            {
                                Param.PileIndex = tmpPileID.PadRight(8);
                                Param.PileID = tmpPileID.PadRight(20);
                            }

                            // The project name is the last segment of the folder path, cut at its
                            // first dot. Example: "D:\jobs\P01.PRF" gives "P01".
                            string tmpProjectNO = PRTFileFolderPath.Substring(PRTFileFolderPath.LastIndexOf(@"\") + 1);
                            tmpProjectNO.Replace(".PIF", "");
                            tmpProjectNO.Replace(".pif", "");
                            tmpProjectNO.Replace(".PRF", "");
                            tmpProjectNO.Replace(".prf", "");
                            if (tmpProjectNO.Contains('.'))
                            {
                                tmpProjectNO = tmpProjectNO.Split('.')[0];
                            }
                            // The project name plus a NUL is stored unpadded. This replaces the
                            // 20-character padded value that PIT_DOSDatPara set.
                            tmpPileID = tmpProjectNO + '\0';

                            Param.Project = tmpPileID;
                            // TestPara5 and fMD are set to 0 when BPointSourceDistance is 0 and to
                            // I32E otherwise, replacing the header values.
                            Param.TestPara5 = PRTWave.CPRTExtendTestArgs.BPointSourceDistance == 0 ? 0 : PRTWave.CPRTTestArgs.I32E; ;
                            Param.fMD = Param.TestPara5;

                            // TestIndexDepth is not reset between the primary file and its
                            // companions, so a pile with 4 + 4 active channels numbers its records
                            // 1 to 8.
                            Param.TestIndex1 = (short)(TestIndexDepth + 1);
                            TestIndexDepth = (short)(TestIndexDepth + 1);

                            int tmpStackWay = PRTWave.CPRTExtendTestArgs.I32StackingWay;
                            byte tmpStackFold = PRTWave.CPRTExtendTestArgs.ByteStackingFold[m];
                            // When BPointSourceDistance is 2 or 4, TestIndex2 takes the channel's
                            // stacking fold; otherwise it is 1. ByteStackingFold must hold an
                            // entry for every channel index m.
                            Param.TestIndex2 = PRTWave.CPRTExtendTestArgs.BPointSourceDistance == 2 || PRTWave.CPRTExtendTestArgs.BPointSourceDistance == 4
                                ? tmpStackFold
                                : (byte)1;
                            // Replaces the default of 100 from PIT_DOSDatPara with the start or
                            // peak index that PTopIndex found.
                            Param.T1 = tmpIndex;

                            for (int j = 0; j < 1024; j++)
                            {
                                Param.Data[j] = tmpVDat_ForPIT[j];
                            }
                            PIT_DOSPARAM tmpparam = new PIT_DOSPARAM();
                            // Param is reused and overwritten for every channel, so a clone is
                            // stored to keep records that were already added unchanged.
                            tmpparam = Param.Clone();
                            PIT_DOSFile.lstPIT_DOSPARAMs.Add(tmpparam);

                        }

                        //对长桩进行分支的拆分出其他桩的文件（长桩会被拆分为不同文件名的桩）
                        for (int n = FilePathNo; n < VectDifChanels.Count; n++)
                        {
                            // Companions reuse the primary file's header fields (date, length,
                            // speed and so on) and rewrite only the per-channel fields. Their
                            // sensor type is not checked; only the primary file's type decides.
                            CAppFileController PRTWavetmp = new CAppFileController();
                            // A companion that cannot be opened is skipped silently, and its
                            // channels are simply absent from the output.
                            if (!PRTWavetmp.OpenFile(VectDifChanels[n], false)) continue;

                            for (int m = 0; m < PRTWavetmp.CPRTTestArgs.I32SampleNumber; m++)  //从不同的测点获取数据
                            {
                                if (m < PRTWavetmp.LSTBIsChNum.Count && PRTWavetmp.LSTBIsChNum[m])
                                {
                                    tmpData = new float[1024];
                                    for (int j = 0; j < 1024; j++)
                                    {
                                        tmpData[j] = PRTWavetmp.CPRTTestData.LFATestData[m][j];
                                    }

                                    int PTopMode = 0;   //是否峰起点标记
                                    if (m_PTopMode)
                                    {
                                        PTopMode = 1;
                                    }

                                    int TrigNP = 1; //触发都设为正数,正负标记
                                    float ST = PRTWavetmp.CPRTTestArgs.FSampleInterval;
                                    Int64 tmpIndex = PTopIndex(tmpData, 1024, (int)ST, TrigNP, PTopMode);

                                    //得到实际波速数据，存放在tmpVDat
                                    if (PRTWavetmp.CPRTTestArgs.I32SensorType == 0 || PRTWavetmp.CPRTTestArgs.I32SensorType != 0 && PRTWavetmp.CPRTTestArgs.I32IsIntegrate == 0)
                                    {
                                        DatDivi(tmpData, tmpVDat, 1024, (int)ST);
                                    }
                                    else
                                    {
                                        for (int j = 0; j < 1024; j++)
                                        {
                                            tmpVDat[j] = tmpData[j];
                                        }
                                    }

                                    float k = PRTWavetmp.CPRTTestArgs.FProbeCoefficient;
                                    if (PRTWavetmp.CPRTTestArgs.I32SensorType != 0)
                                    {
                                        k = 100;
                                    }
                                    float tmpk = 0;

                                    //得到PIT_DOS的整数形式数据
                                    ChgPIT_DOSDat(tmpVDat, tmpVDat_ForPIT, tmpk, TrigNP, k);

                                    //写入项目
                                    string tmpPileID = PRTWavetmp.CPRTTestArgs.STRPileID.Trim('\0');
                                    tmpPileID = tmpPileID.Trim();
                                    if (tmpPileID.Contains('+'))
                                    {
                                        tmpPileID = tmpPileID.Split('+')[0];
                                    }

                                    if (tmpPileID.Length > 8)
                                    {
                                        Param.PileIndex = tmpPileID.Substring(0, 8);
                                        Param.PileID = tmpPileID.Length > 20 ? tmpPileID.Substring(0, 20) : tmpPileID.PadRight(20);
                                    }
                                    else
                                    {
                                        Param.PileIndex = tmpPileID.PadRight(8);
                                        Param.PileID = tmpPileID.PadRight(20);
                                    }

                                    string tmpProjectNO = PRTFileFolderPath.Substring(PRTFileFolderPath.LastIndexOf(@"\") + 1);
                                    tmpProjectNO.Replace(".PIF", "");
                                    tmpProjectNO.Replace(".pif", "");
                                    tmpProjectNO.Replace(".PRF", "");
                                    tmpProjectNO.Replace(".prf", "");
                                    if (tmpProjectNO.Contains('.'))
                                    {
                                        tmpProjectNO = tmpProjectNO.Split('.')[0];
                                    }
                                    tmpPileID = tmpProjectNO + '\0';

                                    Param.Project = tmpPileID;
                                    Param.TestPara5 = PRTWavetmp.CPRTExtendTestArgs.BPointSourceDistance == 0 ? 0 : PRTWavetmp.CPRTTestArgs.I32E; ;
                                    Param.fMD = Param.TestPara5;

                                    Param.TestIndex1 = (short)(TestIndexDepth + 1);
                                    TestIndexDepth = (short)(TestIndexDepth + 1);

                                    int tmpStackWay = PRTWavetmp.CPRTExtendTestArgs.I32StackingWay;
                                    byte tmpStackFold = PRTWavetmp.CPRTExtendTestArgs.ByteStackingFold[m];
                                    Param.TestIndex2 = PRTWavetmp.CPRTExtendTestArgs.BPointSourceDistance == 2 || PRTWavetmp.CPRTExtendTestArgs.BPointSourceDistance == 4
                                        ? tmpStackFold
                                        : (byte)1;
                                    Param.T1 = tmpIndex;

                                    for (int j = 0; j < 1024; j++)
                                    {
                                        Param.Data[j] = tmpVDat_ForPIT[j];
                                    }
                                    PIT_DOSPARAM tmpparam = new PIT_DOSPARAM();
                                    tmpparam = Param.Clone();
                                    PIT_DOSFile.lstPIT_DOSPARAMs.Add(tmpparam);


                                }
                            }
                        }
                    }
                    #endregion
                }
            }
            #endregion

            // SaveFile is called only when at least one record was collected, so an empty run
            // writes no file.
            bool tmpFlag = false;
            if (PIT_DOSFile.lstPIT_DOSPARAMs.Count > 0)
            {
                tmpFlag = PIT_DOSFile.SaveFile(FileName);
            }
            else
            {
                tmpFlag = false;
            }
            return tmpFlag;
        }

        string CharTypeTransform(string __str, string __buf)
        {
            return __buf;
        }
        /// <summary>
        /// Finds the largest absolute sample and sets the gain to 32767 × fSensitivity / 49033.25.
        /// While gain × max truncates to 0, the gain is multiplied by 10. Each output is the gain,
        /// times the sign tmpNP, times the sample, truncated to short. Example: a gain of 32767 and
        /// a max of 0.00001 give 0.33; ×10 gives 3.3, so the loop stops.
        /// </summary>
        private void ChgPIT_DOSDat(float[] VDat, short[] VDat_ForPIT, float k, int tmpNP,
                                            float fSensitivity)
        {   //把数据转换为0.0008*2^15-1字的范围
            int i;
            float tmpmax = 0;
            for (i = 0; i <= 1023; i++)
            {
                if (tmpmax < Math.Abs(VDat[i])) tmpmax = Math.Abs(VDat[i]);
            }

            k = (float)(0x7fff * fSensitivity / 49033.25);  //调整k增益数据  通道数据上限统一

            short tmpValue = (short)(k * tmpmax);
            float tmpValue2 = k * tmpmax;

            // For all-zero input the gain is multiplied by 10 once and the while loop does not
            // run, because tmpmax is 0. Every output is then 0.
            if (tmpValue == 0 && tmpValue2 < 0.999999)
            {
                k *= 10;
                tmpValue2 = k * tmpmax;
                tmpValue = (short)(k * tmpmax);
                while (tmpValue == 0 && tmpValue2 < 0.999999 && tmpmax > 0)
                {
                    k *= 10;
                    tmpValue = (short)(k * tmpmax);
                }
            }
            // A lower bound keeps the gain from collapsing toward zero when fSensitivity is tiny
            // or zero.
            if (k < 0.0000000001) k = 0.0000000001f;

            k = tmpNP * k;

            for (i = 0; i <= 1023; i++)
            {
                VDat_ForPIT[i] = (short)(k * VDat[i]);
            }
            k = k / 100;  //除以100是由于每次转换后像缓存区移动2个字节的数据长度，与每次0.02ms的时间对应
        }
        /// <summary>
        /// Forward difference divided by the sample interval, with Time in microseconds converted
        /// to seconds. Example: with Time 20 the step is 0.00002 s, so samples 0 then 0.001 give
        /// 50. The last output slot repeats the one before it.
        /// </summary>
        private void DatDivi(float[] Sour, float[] Dest, int DatLen, int Time)
        {//整体差分
            int i, DatLenth;
            float tmp;
            // With DatLen 1024, i runs from 0 to 1022 and reads Sour[i+1] up to index 1023,
            // staying inside the buffer.
            DatLenth = DatLen - 2;  //由于计算公式的限制，现将上限下降1个数值，最后的差分值使用倒数第2个数值差分值赋值
            tmp = Time / 1000000.0f;
            for (i = 0; i <= DatLenth; i++)
            {
                Dest[i] = (Sour[i + 1] - Sour[i]) / tmp;
            }
            Dest[DatLen - 1] = Dest[DatLenth];  //将下限调整至1024
        }
        /// <summary>
        /// Removes a baseline, finds the largest deviation in the first 256 samples, and returns
        /// that peak index when PTopMode is 0. Otherwise it walks back from the rising edge to a
        /// start point. The data must hold at least 1024 samples.
        /// </summary>
        private Int64 PTopIndex(float[] WaveDat, int DatNum, int ST, int TrigNP,
                                      int PTopMode)
        {
            Int64 i64Topindex = 0;
            int j;
            float tmpMaxDat;
            float max;
            int maxpoint;

            float all, last;

            float[] tmpDatForPara = new float[1024];

            //均值化处理
            all = 0;
            // The mean of the first 32 samples is taken as the baseline and subtracted from all
            // 1024 samples.
            for (j = 0; j <= 31; j++)
            {
                all = all + WaveDat[j];
            }
            all = (float)(all / 32.0);

            //数据均值化
            for (j = 0; j <= 1023; j++)
            {
                tmpDatForPara[j] = WaveDat[j] - all;
            }

            //寻找最大点
            max = System.Math.Abs(tmpDatForPara[0]);
            maxpoint = 0;
            // The peak search covers samples 0 to 255 only, so a larger value later in the record
            // does not count as the peak.
            for (j = 0; j <= 255; j++)
            {
                if (max < Math.Abs(tmpDatForPara[j]))
                {
                    max = Math.Abs(tmpDatForPara[j]);
                    maxpoint = j;
                }
            }

            last = (float)(max / 4.0f);
            TrigNP = 1;
            for (j = 0; j <= maxpoint; j++)
            {
                if (last < Math.Abs(tmpDatForPara[j]))
                {
                    if (tmpDatForPara[j] < 0)
                    {
                        TrigNP = -1;
                    }
                    else
                    {
                        TrigNP = 1;
                    }
                    break;
                }
            }

            if (PTopMode == 0)
            {
                tmpMaxDat = (float)(max / 2.0);
                i64Topindex = maxpoint;
            }
            else
            {
                //确定幅值
                float tmp;
                float tmpDeta = 0;

                tmp = max;

                int tmpPoint = 0;

                // Takes the first sample whose magnitude lies between max/2 and max/1.5, together
                // with its rise from the previous sample. Example: with max 8 the band is 4 to
                // 5.33. When no sample falls in the band, tmpPoint stays 0 and the method returns
                // 1.
                for (int i = 0; i < DatNum; i++)
                {
                    if (tmp / 2d < System.Math.Abs(tmpDatForPara[i]) && tmp / 1.5 > System.Math.Abs(tmpDatForPara[i]))
                    {
                        tmpDeta = i > 0 ? System.Math.Abs(tmpDatForPara[i]) - System.Math.Abs(tmpDatForPara[i - 1]) : 0;
                        tmpPoint = i;
                        break;
                    }
                }

                i64Topindex = 1;

                Int64 n = 0;
                // Since && binds tighter than ||, the stop test reads: (small local slope compared
                // with the next one, and a next step of at most tmpDeta/3, and |x| < max/6) or |x|
                // < max/15. With max 8, any sample below 0.53 stops the walk. When nothing matches
                // down to index 1, the result stays 1.
                for (n = tmpPoint; n > 0; n--) //找起跳点
                {
                    if ((System.Math.Abs(tmpDatForPara[n]) - System.Math.Abs(tmpDatForPara[n - 1])) <
                        (System.Math.Abs(tmpDatForPara[n + 1]) - System.Math.Abs(tmpDatForPara[n])) / 2.5 &&
                        System.Math.Abs(tmpDatForPara[n + 1]) - System.Math.Abs(tmpDatForPara[n]) <= tmpDeta / 3 &&
                        System.Math.Abs(tmpDatForPara[n]) < tmp / 6f || Math.Abs(tmpDatForPara[n]) < tmp / 15f)
                    {
                        i64Topindex = n;
                        break;
                    }
                }
            }

            return i64Topindex;
        }
        /// <summary>
        /// Fills the header fields shared by every record of a pile from the opened file's test
        /// arguments. The callers then override TestIndex1, T1, Project, PileIndex/PileID,
        /// TestPara5 and fMD.
        /// </summary>
        private void PIT_DOSDatPara(PIT_DOSPARAM Param, CAppFileController SourParam,
                                          int PileIndex, int vTestIndex, float K)
        {
            int ParaLen = Param.GetLength();
            string tmpPileID = m_vecFilePathNames[PileIndex];

            Param.PileInf1 = "".PadRight(8);

            // Int32TestDate is read as seconds from 1970-01-01, shifted by a fixed 28800 seconds,
            // and stored as "yyyyMMdd" and "HH:mm:ss" strings.
            DateTime sampletime = DateTime.Parse("1970-01-01 00:00:00").AddSeconds(SourParam.CPRTTestArgs.Int32TestDate);
            sampletime = sampletime.AddSeconds(28800);
            string sampleDate = sampletime.ToString("yyyyMMdd");
            string sampleTime = sampletime.ToString("HH:mm:ss");

            Param.TestDate = sampleDate;
            Param.TestTime = sampleTime;
            Param.PileL = SourParam.CPRTTestArgs.FPresetLength;
            // The default wave speed is divided by 1000. The sampling rate is 1 000 000 /
            // interval; an interval of 20 gives 50000.
            Param.PileC = (float)(SourParam.CPRTTestArgs.I32DefaultWaveSpeed / 1000.0);
            Param.SampleFre = (float)(1000000.0 / SourParam.CPRTTestArgs.FSampleInterval);
            Param.TestIndex1 = (short)PileIndex;
            Param.TestParaA = 1;
            // TestParaB is taken from four fixed bytes reinterpreted as a float with BitConverter,
            // which uses the machine's byte order.
            byte[] b = { 0x1f, 0x85, 0xeb, 0x38 };
            float tempF = System.BitConverter.ToSingle(b, 0);
            Param.TestParaB = tempF;
            Param.T1 = 100;
            Param.Company = "".PadRight(20);

            // 写入项目编号的方式：
            string projectNo = PRTFileFolderPath.Substring(PRTFileFolderPath.LastIndexOf(@"\") + 1);
            projectNo.Replace(".PIF", "");
            projectNo.Replace(".pif", "");
            projectNo.Replace(".PRF", "");
            projectNo.Replace(".prf", "");
            if (projectNo.Contains('.'))
            {
                projectNo = projectNo.Split('.')[0];
            }
            projectNo = projectNo + '\0';
            Param.Project = projectNo.PadRight(20);

            // The raw pile ID is only NUL-trimmed here, not cut at '+'. The callers replace it
            // with the cut version afterwards.
            tmpPileID = SourParam.CPRTTestArgs.STRPileID.Trim('\0');
            if (tmpPileID.Length > 8)
            {
                Param.PileIndex = tmpPileID.Substring(0, 8);
                Param.PileID = tmpPileID.Length > 20 ? tmpPileID.Substring(0, 20) : tmpPileID.PadRight(20);
            }
            else
            {
                Param.PileIndex = tmpPileID.PadRight(8);
                Param.PileID = tmpPileID.PadRight(20);
            }

            // The pile diameter is written as its decimal text into strDesc (8 characters) and
            // PileDescription (20 characters).
            string tmp = SourParam.CPRTTestArgs.I32PileDiameter.ToString();
            Param.PileDescription = "".PadRight(20);
            Param.strInfo = "".PadRight(8);
            if (tmp.Length > 8)
            {
                Param.strDesc = tmp.PadRight(8);
            }
            else
            {
                Param.strDesc = tmp.PadRight(8);
            }
            if (tmp.Length > 20)
            {
                Param.PileDescription = tmp.Substring(0, 20);
            }
            else
            {
                Param.PileDescription = tmp.PadRight(20);
            }
            Param.PileInformation = "".PadRight(20);
            Param.TestIndex2 = 0;
            // The sensitivity is stored as 1000 / probe coefficient; a coefficient of 0 gives
            // infinity.
            Param.TestPara1 = 1000 / SourParam.CPRTTestArgs.FProbeCoefficient; //灵敏度，加速度缩小了1千倍
            Param.TestPara2 = 1;
            Param.TestPara3 = 1;
            Param.TestPara4 = SourParam.CPRTTestArgs.I32E;
            Param.TestPara5 = 0.1f * SourParam.CPRTTestArgs.FExponentialAmplificationLoc;
            // TestPara6 and fL0 get the same value, 1 000 000 / (low-pass setting × sample
            // interval). Example: 1000 × 20 gives 50.
            Param.TestPara6 =
                (float)(1000000.0 / (SourParam.CPRTTestArgs.I32LowPassFilter * SourParam.CPRTTestArgs.FSampleInterval));
            Param.TestPara7 = 0;
            Param.TestPara8 = 0;

            // The length is scaled by 10 for fWE and by 0.1 for fMD, and the wave speed by 10 for
            // fWS.
            Param.fWE = (float)(10.0F * SourParam.CPRTTestArgs.FPresetLength);
            Param.fWS = (float)(10.0F * SourParam.CPRTTestArgs.I32DefaultWaveSpeed);
            Param.fMA = SourParam.CPRTTestArgs.I32E;
            Param.fMD = (float)(0.1 * SourParam.CPRTTestArgs.FPresetLength);
            Param.fL0 =
                (float)(1000000.0 /
                        (SourParam.CPRTTestArgs.I32LowPassFilter * SourParam.CPRTTestArgs.FSampleInterval));
            Param.fHI = 0;
            Param.fPV = 0;
            Param.fT1 = 32;
            Param.TestFlag = 0;
            Param.TestPara10 = 1;
        }
        #endregion

        #region 综合转换
        /// <summary>
        /// 综合转换方式
        /// </summary>
        private bool AvgConvert(string FileName)
        {
            // Produces one record per pile. The method sums the rows of the primary file and its
            // opened companions sample by sample, divides by the total channel count, then runs
            // the same start-index, differencing and scaling steps. It returns the result of
            // SaveFile, or false when nothing was collected.
            int PileNum = m_vecFilePathNames.Count;  //选择的桩号

            CFilePIT_DOS PIT_DOSFile = new CFilePIT_DOS(); //用于保存对象文件内容
            PIT_DOSPARAM Param; //保存文件头及波形数据
            int FilePathNo = 0; //测试到的文件位置

            List<string> VectDifChanels = new List<string>();

            #region 通过实际文件生成波形数据
            for (int i = 0; i < PileNum; i++)
            {
                //8通道桩换通道分别添加
                string PileStr = m_vecFilePathNames[i];
                bool ExistChanel = false; //同一个桩号不同通道的识别标签
                for (int j = 0; j < VectDifChanels.Count; j++)
                {
                    if (VectDifChanels[j] == PileStr)
                    {
                        ExistChanel = true;
                        break;
                    }
                }
                if (ExistChanel)
                {
                    continue; //添加过该桩文件，说明还有其他通道的桩文件，跳过
                }

                CAppFileController PRTWave = new CAppFileController();
                FilePathNo = VectDifChanels.Count();

                // Unlike PartConvert, a failed open skips the companion scan explicitly. Unclaimed
                // companions are later treated as piles of their own.
                if (!PRTWave.OpenFile(PileStr, false)) continue;

                //判断是否为长桩，添加该桩的剩余通道桩
                string CompareNameStr = "";
                for (int n = i + 1; n < PileNum; n++)
                {
                    string NextPileStr = m_vecFilePathNames[n];
                    string MergeChannelStr = "";
                    string TargChannelStr = "";

                    CompareNameStr = PileStr.Remove(0, PileStr.LastIndexOf(@"\") + 1);
                    if (CompareNameStr.Contains('+'))
                    {
                        MergeChannelStr = CompareNameStr.Split('+')[0];
                    }
                    CompareNameStr = NextPileStr.Remove(0, NextPileStr.LastIndexOf(@"\") + 1);
                    if (CompareNameStr.Contains('+'))
                    {
                        TargChannelStr = CompareNameStr.Split('+')[0];
                    }
                    if (MergeChannelStr != "" && TargChannelStr != "" && MergeChannelStr == TargChannelStr)
                    {
                        VectDifChanels.Add(NextPileStr);
                    }
                }

                #region 处理数据
                if (PRTWave.CPRTTestArgs.I32SensorType != 0) //传感器类型不是加速度
                {
                    string PileTri = PileStr.Remove(0, PileStr.LastIndexOf(@"\") + 1);
                    m_UnVaildFileNameVect.Add(PileTri);
                }
                else
                {
                    float[] tmpData = new float[1024];
                    float[] tmpVDat = new float[1024];
                    short[] tmpVDat_ForPIT = new short[1024];

                    // Starts with the primary file's channel count and grows by each opened
                    // companion's count; the total is the divisor of the average.
                    int tmpCHNum = PRTWave.CPRTTestArgs.I32SampleNumber;
                    //写入文件头
                    Param = new PIT_DOSPARAM();
                    PIT_DOSDatPara(Param, PRTWave, i, 0, 0.0f);

                    tmpData = new float[1024];
                    tmpVDat = new float[1024];
                    tmpVDat_ForPIT = new short[1024];

                    //综合文件的数据
                    List<CAppFileController> vect_PRTWave = new List<CAppFileController>();
                    int tmpPRTWaveSize = 0;
                    // Only companions that open are kept, and tmpPRTWaveSize counts them for the
                    // summing loop below.
                    for (int j = FilePathNo; j < VectDifChanels.Count; j++)
                    {
                        CAppFileController tmp_PRTWave = new CAppFileController();
                        if (tmp_PRTWave.OpenFile(VectDifChanels[j], false))
                        {
                            tmpCHNum = tmpCHNum + tmp_PRTWave.CPRTTestArgs.I32SampleNumber;
                            vect_PRTWave.Add(tmp_PRTWave);
                            tmpPRTWaveSize += 1;
                        }
                    }
                    for (int j = 0; j < 1024; j++)
                    {
                        //读取数据并进行叠加
                        for (int m = 0; m < tmpCHNum; m++)  //从不同的测点获取数据
                        {
                            if (m < PRTWave.CPRTTestData.LFATestData.Count)
                            {
                                tmpData[j] += PRTWave.CPRTTestData.LFATestData[m][j];
                            }
                        }
                        for (int w = 0; w < tmpPRTWaveSize; w++)  //从通道拆分后的文件里获取数据
                        {
                            for (int c = 0; c < vect_PRTWave[w].CPRTTestArgs.I32SampleNumber; c++)
                            {
                                if (c < vect_PRTWave[w].CPRTTestData.LFATestData.Count)
                                {
                                    tmpData[j] += vect_PRTWave[w].CPRTTestData.LFATestData[c][j];
                                }
                            }
                        }
                    }

                    for (int j = 0; j < 1024; j++)
                    {
                        // Example: 4 primary rows plus 4 companion rows give tmpCHNum 8, and each
                        // summed sample is divided by 8.
                        tmpData[j] = (float)(tmpData[j] / tmpCHNum);
                    }

                    int PTopMode = 0;   //是否峰起点标记
                    if (m_PTopMode)
                    {
                        PTopMode = 1;
                    }
                    int TrigNP = 1; //触发都设为正数,正负标记
                    float ST = PRTWave.CPRTTestArgs.FSampleInterval; //采样间隔
                    Int64 tmpIndex = PTopIndex(tmpData, 1024, (int)ST, TrigNP, PTopMode);

                    //得到实际波速数据，存放在tmpVDat
                    if (PRTWave.CPRTTestArgs.I32SensorType == 0 || PRTWave.CPRTTestArgs.I32SensorType != 0 && PRTWave.CPRTTestArgs.I32IsIntegrate == 0)
                    {
                        DatDivi(tmpData, tmpVDat, 1024, (int)ST);
                    }
                    else
                    {
                        for (int j = 0; j < 1024; j++)
                        {
                            tmpVDat[j] = tmpData[j];
                        }
                    }
                    float k = PRTWave.CPRTTestArgs.FProbeCoefficient;
                    if (PRTWave.CPRTTestArgs.I32SensorType != 0)
                    {
                        k = 100;
                    }
                    float tmpk = 0;
                    //得到PIT_DOS的整数形式数据
                    ChgPIT_DOSDat(tmpVDat, tmpVDat_ForPIT, tmpk, TrigNP, k);

                    //写入项目
                    string tmpPileID = PRTWave.CPRTTestArgs.STRPileID.Trim('\0'); //桩号
                    tmpPileID = tmpPileID.Trim();  //去除空格
                    if (tmpPileID.Contains('+'))
                    {
                        tmpPileID = tmpPileID.Split('+')[0];
                    }

                    if (tmpPileID.Length > 8)
                    {
                        Param.PileIndex = tmpPileID.Substring(0, 8);
                        Param.PileID = tmpPileID.Length > 20 ? tmpPileID.Substring(0, 20) : tmpPileID.PadRight(20);
                    }
                    else
                    {
                        Param.PileIndex = tmpPileID.PadRight(8);
                        Param.PileID = tmpPileID.PadRight(20);
                    }

                    string tmpProjectNO = PRTFileFolderPath.Substring(PRTFileFolderPath.LastIndexOf(@"\") + 1);
                    tmpProjectNO.Replace(".PIF", "");
                    tmpProjectNO.Replace(".pif", "");
                    tmpProjectNO.Replace(".PRF", "");
                    tmpProjectNO.Replace(".prf", "");
                    if (tmpProjectNO.Contains('.'))
                    {
                        tmpProjectNO = tmpProjectNO.Split('.')[0];
                    }
                    tmpPileID = tmpProjectNO + '\0';

                    Param.Project = tmpPileID;
                    Param.TestPara5 = PRTWave.CPRTExtendTestArgs.BPointSourceDistance == 0 ? 0 : PRTWave.CPRTTestArgs.I32E;
                    Param.fMD = Param.TestPara5;

                    Param.TestIndex1 = 1;
                    // When BPointSourceDistance is 2 or at least 4, TestIndex2 totals the stacking
                    // folds, with a fold of 0 counted as 1. Primary channels count only when
                    // active, companion channels always. Example: active folds {0, 3} give 4.
                    // Otherwise TestIndex2 is the channel count.
                    if (PRTWave.CPRTExtendTestArgs.BPointSourceDistance >= 2 &&
                        PRTWave.CPRTExtendTestArgs.BPointSourceDistance != 3)
                    {
                        Param.TestIndex2 = 0;
                        for (int l = 0; l < PRTWave.CPRTTestArgs.I32SampleNumber; l++)
                        {
                            if (PRTWave.LSTBIsChNum[l])
                            {
                                if (PRTWave.CPRTExtendTestArgs.ByteStackingFold[l] == 0)
                                {
                                    Param.TestIndex2 += 1;
                                }
                                else
                                {
                                    Param.TestIndex2 += PRTWave.CPRTExtendTestArgs.ByteStackingFold[l];
                                }
                            }
                        }
                        for (int j = 0; j < tmpPRTWaveSize; j++)
                        {
                            for (int l = 0; l < vect_PRTWave[j].CPRTTestArgs.I32SampleNumber; l++)
                            {
                                if (vect_PRTWave[j].CPRTExtendTestArgs.ByteStackingFold[l] == 0)
                                {
                                    Param.TestIndex2 += 1;
                                }
                                else
                                {
                                    Param.TestIndex2 += vect_PRTWave[j].CPRTExtendTestArgs.ByteStackingFold[l];
                                }
                            }
                        }
                    }
                    else
                    {
                        Param.TestIndex2 = tmpCHNum;
                    }
                    // The companions list is only used to build this one record.
                    vect_PRTWave.Clear();

                    Param.T1 = tmpIndex;

                    for (int j = 0; j < 1024; j++)
                    {
                        Param.Data[j] = tmpVDat_ForPIT[j];
                    }
                    // A new Param is created for every pile, so it is stored directly without
                    // cloning.
                    PIT_DOSFile.lstPIT_DOSPARAMs.Add(Param);
                }
                #endregion
            }
            #endregion
            bool tmpFlag = false;
            if (PIT_DOSFile.lstPIT_DOSPARAMs.Count > 0)
            {
                tmpFlag = PIT_DOSFile.SaveFile(FileName);
            }
            else
            {
                tmpFlag = false;
            }
            return tmpFlag;
        }
        #endregion

        /// <summary>
        /// Writes the "Pit_Remark" text followed by the skipped names joined with " ; " and closed
        /// by " .". Example: a.prt and b.prt give "…a.prt ; b.prt .". With no names the text box is
        /// cleared.
        /// </summary>
        private void ShowUnVaildFileName()
        {
            int Number = m_UnVaildFileNameVect.Count();
            tb_WornText.Text = "";
            if (Number > 0)
            {
                string strRet = FindResource("Pit_Remark") as string;
                tb_WornText.Text = strRet;

                for (int i = 0; i < Number; i++)
                {
                    tb_WornText.Text += m_UnVaildFileNameVect[i];
                    if (i != Number - 1)
                    {
                        tb_WornText.Text += " ; ";
                    }
                    else
                    {
                        tb_WornText.Text += " .";
                    }
                }
            }
        }

        private void CancelBtn_Click(object sender, RoutedEventArgs e)
        {
            Close();
        }

        /// <summary>
        /// Each chosen folder is added as a new selected combo item, even if it is already listed.
        /// The path is also saved to the app's settings file.
        /// </summary>
        private void Button_Click(object sender, RoutedEventArgs e)
        {
            System.Windows.Forms.FolderBrowserDialog folderBrowserDialog = new System.Windows.Forms.FolderBrowserDialog();
            folderBrowserDialog.SelectedPath = PRTFileFolderPath;
            if (folderBrowserDialog.ShowDialog() == System.Windows.Forms.DialogResult.OK)
            {
                Cmb_FilePath.Items.Add(new ComboBoxItem { Content = folderBrowserDialog.SelectedPath, IsSelected = true });
                App.PRTSystemSetData.StrPRTToPITPath = folderBrowserDialog.SelectedPath;
                App.PRTJSONIni.WriteOptionConfig();
            }
        }

        /// <summary>
        /// Reloads the list from the selected folder. Only ".prt" files are taken, with the
        /// extension compared in lower case, and each starts ticked before sorting. Errors while
        /// listing the folder are swallowed, leaving the list empty.
        /// </summary>
        private void Cmb_FilePath_SelectionChanged(object sender, System.Windows.Controls.SelectionChangedEventArgs e)
        {
            PRTFileFolderPath = ((ComboBoxItem)Cmb_FilePath.SelectedItem).Content.ToString();
            DirectoryInfo folder = new DirectoryInfo(PRTFileFolderPath);
            ListBoxItems.Clear();
            try
            {
                foreach (FileInfo file in folder.GetFiles())
                {
                    if (Path.GetExtension(file.FullName).ToLower() != ".prt") continue;
                    ListBoxItems.Add(new ListBoxDataItem() { Name = file.Name, IsChecked = true, FullName = file.FullName });
                }
                RadioButton_SelectAll.IsChecked = true;
                SortByFileName();
            }
            catch (Exception)
            { }

        }

        //对ListBox进行排序
        private void SortByFileName()
        {
            // Bubble sort: each pass moves from the end toward i and swaps neighbours whenever
            // ShareElement.CarmpareString returns true for (earlier, later). Swapped entries are
            // replaced by deep clones through the collection's indexer.
            if (ListBoxItems.Count <= 0) return;

            for (int i = 0; i < ListBoxItems.Count - 1; i++)
            {
                for (int j = ListBoxItems.Count - 1; j > i; j--)
                {
                    if (ShareElement.CarmpareString(ListBoxItems[j - 1].Name, ListBoxItems[j].Name))
                    {
                        ListBoxDataItem item = (ListBoxDataItem)ListBoxItems[j].DeepClone();
                        ListBoxItems[j] = (ListBoxDataItem)ListBoxItems[j - 1].DeepClone();
                        ListBoxItems[j - 1] = (ListBoxDataItem)item.DeepClone();
                    }
                }
            }
        }


        /// <summary>
        /// 判断ListBox内是否全被选中
        /// </summary>
        /// <returns>true：全被选中 false：部分或者不选中</returns>
        private bool CheckIsSelectAll()
        {
            // Returns true for an empty list, so CheckListBox_SourceUpdated marks "select all"
            // when no files are shown.
            foreach (var item in ListBoxItems)
            {
                if (!item.IsChecked)
                {
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// 判断ListBox内是否没选中
        /// </summary>
        /// <returns>true：全都没选中 false：部分或全选</returns>
        private bool CheckIsSelectNone()
        {
            // Also returns true for an empty list, which makes OKBtn_Click show the "select files
            // first" message.
            foreach (var item in ListBoxItems)
            {
                if (item.IsChecked)
                {
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// Ticks every item whenever the "select all" button becomes checked, including when the
        /// folder loader checks it.
        /// </summary>
        private void RadioButton_SelectAll_Checked(object sender, RoutedEventArgs e)
        {
            foreach (var item in ListBoxItems)
            {
                item.IsChecked = true;
            }
        }

        /// <summary>
        /// Three cases: nothing ticked ticks everything, everything ticked clears everything, and a
        /// mixed selection is inverted item by item. Example: ticks [on, off, on] become [off, on,
        /// off], and "part" is marked.
        /// </summary>
        private void RadioButton_DisSelectAll_Click(object sender, RoutedEventArgs e)
        {
            if (CheckIsSelectNone())
            {
                foreach (var item in ListBoxItems)
                {
                    item.IsChecked = true;
                }
                RadioButton_SelectAll.IsChecked = true;
                return;
            }
            if (CheckIsSelectAll())
            {
                foreach (var item in ListBoxItems)
                {
                    item.IsChecked = false;
                }
                RadioButton_DisSelectAll.IsChecked = true;
                return;
            }
            foreach (var item in ListBoxItems)
            {
                item.IsChecked = !item.IsChecked;
            }
            RadioButton_DisSelectAll.IsChecked = false;
            RadioButton_SelectPart.IsChecked = true;
        }

        /// <summary>
        /// Keeps the three radio buttons in step with the ticks: all ticked, none ticked, otherwise
        /// part. The "all" test runs first, so an empty list counts as all.
        /// </summary>
        private void CheckListBox_SourceUpdated(object sender, SelectionChangedEventArgs e)
        {
            if (CheckIsSelectAll())
            {
                RadioButton_SelectAll.IsChecked = true;
                return;
            }
            if (CheckIsSelectNone())
            {
                RadioButton_DisSelectAll.IsChecked = true;
                return;
            }
            RadioButton_SelectPart.IsChecked = true;
        }

        /// <summary>
        /// Enter runs the same path as the OK button and Escape closes the dialog. The handlers get
        /// null arguments, which they do not read.
        /// </summary>
        private void Window_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.Key == Key.Return)//响应回车
            {
                OKBtn_Click(null, null);
            }
            if (e.Key == Key.Escape)//响应ESC
            {
                CancelBtn_Click(null, null);
            }
        }
    }
}
