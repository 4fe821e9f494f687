/*
 * Loads the analysable wave files of the open project document and keeps, for each file, one
 * parsed wave-parameter object and one file controller. It then turns them into list nodes, report
 * rows and saved files. SetValue is the entry point: it rebuilds the file list from
 * App.FileProject, picks the selection index, opens each file, then copies the selected file's
 * project data into the CProjectMessagePara edit buffer. SetLDataNode must run after SetValue,
 * because the report export and both save methods index LPRTWavePara and LPRTAppFile by node
 * position. Flags in App.PRTPrintMessageChange replace file values when the buffer is filled or
 * report rows are built.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;

namespace GARNOMEX
{
    /// <summary>
    /// App.FileProject目录下有两个list，一为文件目录，二为分析状况，只有可以分析的文件才会被添加至FilePath这个数组中，FilePath这个数组中的位置会与LPRTAppFile、LPRTWavePara中的一致
    /// </summary>
    public class CExportDataController
    {
        private const double A4_HEIGHT = 297d;
        private const double A4_WIDTH = 210d;
        //=========================================
        public List<string[]> FilePath = new List<string[]>();
        /// <summary>
        /// Parsed wave parameters, one per analysable file, in the same order as FilePath[0];
        /// position k here belongs to the file FilePath[0][k].
        /// </summary>
        public List<PRTWavePara> LPRTWavePara = new List<PRTWavePara>();
        /// <summary>
        /// File controllers opened for each file, added in step with LPRTWavePara, so the same
        /// index selects the controller that writes that file back.
        /// </summary>
        public List<CAppFileController> LPRTAppFile = new List<CAppFileController>();
        /// <summary>
        /// Position of the selected file within LPRTWavePara; stays -1 until
        /// CurrentFileAnlayseAndSelectIndex sets it to the open file's position, or to 0 when the
        /// open file is not found.
        /// </summary>
        public int CurrentSelectIndex = -1;
        /// <summary>
        /// True when the file open in App.FileProject is among the analysable files; set on each
        /// call of SetValue.
        /// </summary>
        public bool IsCurrentOpenFileAnalyse = false;
        /// <summary>
        /// Per-file rows built by SetLDataNode; their IsCheckOrNot flags choose which files
        /// SetReportDic exports, and their FilePath values are where the save methods write.
        /// </summary>
        public List<ReportDataNode> LDataNode = new List<ReportDataNode>();
        /// <summary>
        /// Edit buffer for the selected file's project data; SwithcProMessage and
        /// SetPrintSetMessageChangeValue fill it, and SaveProMessage copies it back into
        /// LPRTWavePara.
        /// </summary>
        public ProjectMessagePara CProjectMessagePara = new ProjectMessagePara();
        //=========================================
        public void SetValue()
        {
            // Clearing first matters: GetAnalyseFilePath appends, and the later steps read only
            // FilePath[0]. An array left from an earlier call would be read instead of the new
            // one, and the parsed lists would keep growing.
            this.ClearValue();
            GetAnalyseFilePath();
            // Must follow GetAnalyseFilePath, which supplies FilePath[0], and must precede
            // SwithcProMessage, which reads the CurrentSelectIndex set here.
            IsCurrentOpenFileAnalyse = CurrentFileAnlayseAndSelectIndex();
            GetAnalyseFiledata();
            // With no analysable files LPRTWavePara is empty and CurrentSelectIndex is 0, so the
            // buffer is left as it was instead of indexing an empty list.
            if (LPRTWavePara.Count > 0)
            {
                SwithcProMessage();
            }
        }

        /// <summary>
        /// 更新桩长和波速
        /// </summary>
        public void UpdatePileLengthAndWaveSpeed()
        {
            // Each file's travel time is the sample count between the pile-head and pile-bottom
            // marks of its selected wave, times FSampleInterval, divided by 1,000,000. For
            // example, head 200, bottom 1200 and interval 20 give 1000 * 20 / 1,000,000 = 0.02.
            foreach (PRTWavePara temp in LPRTWavePara)
            {//更新数据,当桩长确定时,通过桩长计算波速;否则通过波速计算桩长;
                // With a fixed length the speed is 2 * length / time, the factor 2 covering the
                // trip down and back; length 15 with time 0.02 gives 1500.
                if (temp.BIsSurePileLength)
                {
                    float f = temp.CProjectMessagePara.FMeasureLength;
                    // The length is first rounded to the configured pile-length decimals through a
                    // string round trip, so the speed is computed from the same length the report
                    // shows.
                    f = Convert.ToSingle(ShareElement.ToString(f, App.PRTSystemSetData.PileLengthDecimal));
                    float length = (temp.LInt32PileBottom[temp.Int32CurrentSelectWave] - temp.LInt32PileHead[temp.Int32CurrentSelectWave]) * temp.CProjectMessagePara.FSampleInterval / 1000000f;
                    // The int cast drops the fraction, so 1499.9 is stored as 1499.
                    int speed = (int)(2 * f / length);
                    temp.CProjectMessagePara.I32WaveSpeed = speed;
                }
                else
                {
                    int i32WaveSpeed = temp.CProjectMessagePara.I32WaveSpeed;
                    // Otherwise the length is time * speed / 2; time 0.02 and speed 3600 give 36.
                    // No rounding happens here; SetReportDic rounds it only when formatting.
                    float fLength = (temp.LInt32PileBottom[temp.Int32CurrentSelectWave] - temp.LInt32PileHead[temp.Int32CurrentSelectWave]) * temp.CProjectMessagePara.FSampleInterval / 1000000f * i32WaveSpeed / 2f;

                    temp.CProjectMessagePara.FMeasureLength = (float)fLength;
                }
            }
        }
        /// <summary>
        /// 清除暂存数据
        /// </summary>
        public void ClearValue()
        {
            // LDataNode is not cleared here; SetLDataNode clears and rebuilds it on its own.
            FilePath.Clear();
            LPRTWavePara.Clear();
            LPRTAppFile.Clear();
        }
        public void SetLDataNode()
        {
            LDataNode.Clear();
            // m_i counts files across all FilePath arrays and must equal each file's position in
            // LPRTWavePara; after SetValue there is one array, so m_i equals j.
            int m_i = 0;
            // List numbers start at 1 while the list indices start at 0.
            int number = 1;
            for (int pathIndex = 0; pathIndex < FilePath.Count; pathIndex++)
            {
                for (int j = 0; j < FilePath[pathIndex].Length; j++)
                {
                    // FileOpenDocumentIndex is used as 1-based, hence the minus one.
                    // GetAnalyseFiledata joins folder and name the same way, so this is the path
                    // each file was loaded from and the path the save methods write to.
                    string p = App.FileProject.FileDocumentPath[(App.FileProject.FileOpenDocumentIndex - 1)] + "\\" + FilePath[pathIndex][j];

                    // Pile ID and completion state are trimmed of '\0' characters at either end so
                    // they do not appear in the list.
                    ReportDataNode temp = new ReportDataNode()
                    {
                        Number = number,
                        FileName = FilePath[pathIndex][j],
                        FilePath = p,
                        PileID = LPRTWavePara[m_i].CProjectMessagePara.StrPileID.Trim('\0'),
                        ReportDate = LPRTWavePara[m_i].CProjectMessagePara.ReportDate,
                        TestDate = LPRTWavePara[m_i].CProjectMessagePara.TestDate,
                        TestTime = LPRTWavePara[m_i].CProjectMessagePara.TestTime,
                        WaveSpeed = LPRTWavePara[m_i].CProjectMessagePara.I32WaveSpeed,
                        PRTWaveParaIndex = m_i,
                        STRCompleteState = LPRTWavePara[m_i].CProjectMessagePara.STRCompleteState.Trim('\0'),
                        FDesignPileTopElevation = LPRTWavePara[m_i].CProjectMessagePara.FDesignPileTopElevation,
                        FDesignPileBottomElevation = LPRTWavePara[m_i].CProjectMessagePara.FDesignPileBottomElevation,
                        FMeasurePileTopElevation = LPRTWavePara[m_i].CProjectMessagePara.FMeasurePileTopElevation
                    };
                    LDataNode.Add(temp);
                    m_i++;
                    number++;
                }
            }
        }
        /// <summary>
        /// 导出报告
        /// </summary>
        public void SetReportDic()
        {
            // Holds the path of the image just drawn; each row stores it in the original-curve
            // column.
            string filePath = "";
            // ReportDataExcel is a shared instance; its data is cleared so rows from an earlier
            // export are not kept.
            ReportDataExcel.Instance().ClearData();
            int i = 0;
            // The row number advances only for checked nodes, so exported rows are numbered 1, 2,
            // 3 with no gaps for unchecked files.
            int number = 1;
            DataTable dt = ReportDataExcel.Instance().ReportDataTable;
            // Every node is visited, but rows and images are produced only for checked ones.
            for (int index = 0; index < LDataNode.Count; index++)
            {
                // The node position is used directly as the LPRTWavePara index. SetLDataNode sets
                // PRTWaveParaIndex to that same position, so the two agree while the nodes were
                // built from the current lists.
                i = index;
                if (LDataNode[index].IsCheckOrNot)
                {
                    // Drawing size of the exported figure. The height is split into four fifths
                    // for the sequence chart and one fifth for the single-frame chart: 302.74 / 5
                    // = 60.55, leaving 302.74 - 60.55 = 242.19.
                    double t_width = 575.4330708661417;
                    double t_height = 302.7435590551181;
                    double t_height2 = t_height / 5;
                    t_height = t_height - t_height2;
                    int t_left = 2;
                    int t_right = 2;
                    int t_order = 10;//序列图间距
                    int t_interval = 5;//逐幅图初始间距
                    PRTCurveSimple t_imagePRT = new PRTCurveSimple();//序列图
                    PRTModel tPRTModel = new PRTModel();//逐幅图
                    // The export flag is set before SetValue hands the chart its size, margins,
                    // spacing, wave data and print settings.
                    t_imagePRT.IsJustForExprotImage = true;
                    t_imagePRT.SetValue(t_width, t_height, t_left, t_right, t_order, t_interval, LPRTWavePara[i], App.PRTPrintSetInfo, EReportType.SingleReprot, -1);
                    // The frame chart gets the full width, the remaining fifth of the height and
                    // the same left and right margins as the sequence chart.
                    tPRTModel.DactualWidth = t_width;
                    tPRTModel.DactualHeight = t_height2;
                    tPRTModel.Int32LeftMargin = t_left;
                    tPRTModel.Int32RightMargin = t_right;

                    tPRTModel.SetValue(LPRTWavePara[i], 0, -1, 2);//逐幅图

                    // Images go to a TempImage folder under the application base directory, which
                    // is created on first use.
                    string imagefolderPath = AppDomain.CurrentDomain.SetupInformation.ApplicationBase + "TempImage";
                    if(!Directory.Exists(imagefolderPath))
                    {
                        Directory.CreateDirectory(imagefolderPath);
                    }

                    // A new GUID in each file name keeps images of separate rows and separate
                    // exports apart; the images are written as EMF vector graphics.
                    string imagePath = imagefolderPath + "\\temp_" + Guid.NewGuid().ToString() + ".emf";
                    // DrawExportVectorgraph receives the frame model and the target path; the row
                    // stores only that path, not the image.
                    t_imagePRT.DrawExportVectorgraph(tPRTModel, imagePath);
                    filePath = imagePath;

                    DataRow dr = dt.NewRow();
                    dr["原始测试曲线"] = filePath;
                    dr["序号"] = number;
                    dr["文件名"] = LDataNode[index].FileName;
                    //委托信息==========================
                    if (App.PRTPrintMessageChange.BIsEngineNameChange)
                    {//工程名称
                        dr["工程名称"] = App.PRTPrintMessageChange.EngineName.Trim('\0');
                    }
                    else
                    {
                        dr["工程名称"] = LPRTWavePara[i].CProjectMessagePara.EngineName;
                    }
                    dr["桩号"] = LPRTWavePara[i].CProjectMessagePara.StrPileID.Trim('\0');
                    if (App.PRTPrintMessageChange.BIsTestingUnitChange)
                    {//检测单位
                        dr["检测单位"] = App.PRTPrintMessageChange.TestUnit.Trim('\0');
                    }
                    else
                    {
                        dr["检测单位"] = LPRTWavePara[i].CProjectMessagePara.TestUnit;
                    }
                    if (App.PRTPrintMessageChange.BIsTestDateChange)
                    {//测试日期
                        dr["测试日期"] = App.PRTPrintMessageChange.TestDate;
                    }
                    else
                    {
                        dr["测试日期"] = LPRTWavePara[i].CProjectMessagePara.TestDate;
                    }
                    if (App.PRTPrintMessageChange.BIsTestingMemberChange)
                    {//检测人
                        dr["测试人"] = App.PRTPrintMessageChange.TestingMember.Trim('\0');
                    }
                    else
                    {
                        dr["测试人"] = LPRTWavePara[i].CProjectMessagePara.TestPeople;
                    }
                    if (App.PRTPrintMessageChange.BIsInstrumentModelChange)
                    {//检测仪器
                        // Overridden instrument and standard codes are turned into text by
                        // CProjectMessagePara methods that take the code, while file values use
                        // the entry's own parameterless methods.
                        dr["测试仪器"] = CProjectMessagePara.GetInstrumentModel(App.PRTPrintMessageChange.InstrumentModel);
                    }
                    else
                    {
                        dr["测试仪器"] = LPRTWavePara[i].CProjectMessagePara.GetInstrumentModel().ToString();
                    }
                    if (App.PRTPrintMessageChange.BIsTestStandardChange)
                    {//检测依据
                        dr["检测依据"] = CProjectMessagePara.GetStandrad(App.PRTPrintMessageChange.TestStandard);
                    }
                    else
                    {
                        dr["检测依据"] = LPRTWavePara[i].CProjectMessagePara.GetStandrad().ToString();
                    }
                    dr["审核人"] = LPRTWavePara[i].CProjectMessagePara.VerfiyPeople;
                    // Takes the first ten characters of the construction date; a shorter string
                    // makes Substring throw, which ends the whole export.
                    dr["施工日期"] = LPRTWavePara[i].CProjectMessagePara.GroutingDate.Substring(0, 10);
                    //=====================================
                    //桩信息=========================
                    int PileShapeIndex = 0;
                    if (App.PRTPrintMessageChange.BIsPileShapeChange)
                    {//桩型
                        PileShapeIndex = App.PRTPrintMessageChange.I32PileShape;
                        dr["桩型"] = CProjectMessagePara.GetPileShapestr(App.PRTPrintMessageChange.I32PileShape);//0圆桩.1方桩
                    }
                    else
                    {
                        PileShapeIndex = LPRTWavePara[i].CProjectMessagePara.I32PileShape;
                        dr["桩型"] = LPRTWavePara[i].CProjectMessagePara.GetPileShapestr();//0圆桩.1方桩
                    }
                    if (App.PRTPrintMessageChange.BIsConcreteGradeChange)
                    {//设计强度
                        dr["设计强度"] = "C" + (App.PRTPrintMessageChange.I32ConcreteGrade);
                    }
                    else
                    {
                        dr["设计强度"] = LPRTWavePara[i].CProjectMessagePara.GetConcreteGradestr();
                    }
                    if (App.PRTPrintMessageChange.BIsPileDiameterChange)
                    {//设计桩径
                        // Shape 0 writes one size, e.g. "800mm ", and any other shape writes both
                        // sizes, e.g. "400mm *500mm".
                        if (PileShapeIndex == 0)
                        {
                            dr["设计桩径"] = App.PRTPrintMessageChange.I32PileDiameter + "mm ";
                        }
                        else
                        {
                            dr["设计桩径"] = App.PRTPrintMessageChange.I32PileDiameter + "mm *" + App.PRTPrintMessageChange.I32PileDiameterWidth + "mm";
                        }
                    }
                    else
                    {
                        if (PileShapeIndex == 0)
                        {
                            dr["设计桩径"] = LPRTWavePara[i].CProjectMessagePara.I32PileDiameter + "mm ";
                        }
                        else
                        {
                            dr["设计桩径"] = LPRTWavePara[i].CProjectMessagePara.I32PileDiameter + "mm *" + LPRTWavePara[i].CProjectMessagePara.I32PileDiameterBreadth + "mm";
                        }
                    }

                    // An elevation of zero or below is written as "-" instead of the number.
                    dr["设计桩顶标高"] = LPRTWavePara[i].CProjectMessagePara.FDesignPileTopElevation.ToString();
                    if (LPRTWavePara[i].CProjectMessagePara.FDesignPileTopElevation <= 0)
                    {
                        dr["设计桩顶标高"] = "-";
                    }
                    dr["设计桩端标高"] = LPRTWavePara[i].CProjectMessagePara.FDesignPileBottomElevation.ToString();
                    if (LPRTWavePara[i].CProjectMessagePara.FDesignPileBottomElevation <= 0)
                    {
                        dr["设计桩端标高"] = "-";
                    }
                    dr["实测桩顶标高"] = LPRTWavePara[i].CProjectMessagePara.FMeasurePileTopElevation.ToString();
                    if (LPRTWavePara[i].CProjectMessagePara.FMeasurePileTopElevation <= 0)
                    {
                        dr["实测桩顶标高"] = "-";
                    }
                    //======================================
                    dr["测试结果"] = LPRTWavePara[i].CProjectMessagePara.STRCompleteState.Trim('\0');
                    // Language setting 0 writes a blank Chinese date template for the submission
                    // date; any other value writes the English template.
                    if (App.PRTPrintSetInfo.SingleReportLanguage == 0)
                    {
                        dr["提交报告时间"] = "    年  月  日";
                    }
                    else
                    {
                        dr["提交报告时间"] = "      Year      Month      Day";
                    }
                    // Length is formatted with the configured number of decimals plus "m"; speed
                    // is written as an integer plus "m/s".
                    dr["桩长"] = ShareElement.ToString(LPRTWavePara[i].CProjectMessagePara.FMeasureLength, App.PRTSystemSetData.PileLengthDecimal) + "m";
                    dr["波速"] = LPRTWavePara[i].CProjectMessagePara.I32WaveSpeed + "m/s";

                    int PileType = (int)(LPRTWavePara[i].CProjectMessagePara.I32PileType);
                    switch (PileType)
                    {
                        case 0: dr["桩类别"] = "I"; break;
                        case 1: dr["桩类别"] = "II"; break;
                        case 2: dr["桩类别"] = "III"; break;
                        case 3: dr["桩类别"] = "IV"; break;
                    }
                    dr["低通"] = LPRTWavePara[i].CProjectMessagePara.I32LowPassFilter + "Hz";
                    dr["高通"] = LPRTWavePara[i].CProjectMessagePara.I32HighPassFilter + "Hz";
                    dr["指数放大"] = LPRTWavePara[i].CProjectMessagePara.ExponentialAmplification;
                    string memo = LPRTWavePara[i].CProjectMessagePara.STRMemo.Trim('\0');
                    // A memo containing "NONE" anywhere is written as empty; the Contains test
                    // already covers the equality test.
                    if (string.IsNullOrEmpty(memo) || memo == "NONE" || memo.Contains("NONE"))
                    {
                        dr["备注"] = "";
                    }
                    else
                    {
                        dr["备注"] = memo;
                    }

                    number++;
                    dt.Rows.Add(dr);
                }
            }
            // The filled table is assigned back to the shared instance so the export reads these
            // rows.
            ReportDataExcel.Instance().ReportDataTable = dt;
        }



        /// <summary>
        /// Collects the names of the analysable files of the open document, keeping their order,
        /// and appends them to FilePath as one array.
        /// </summary>
        public void GetAnalyseFilePath()
        {
            List<string> fi = new List<string>();
            // IsFileAnalyse and App.FileProject.FilePath are parallel per-document arrays:
            // position i flags and names the same file, so each true flag keeps that file's name.
            for (int i = 0; i < App.FileProject.IsFileAnalyse[App.FileProject.FileOpenDocumentIndex - 1].Length; i++)
            {// 0:不可分析;1:表示可分析
                if (App.FileProject.IsFileAnalyse[App.FileProject.FileOpenDocumentIndex - 1][i])//可分析
                {
                    fi.Add(App.FileProject.FilePath[App.FileProject.FileOpenDocumentIndex - 1][i]);
                }
            }
            // An empty array is still added when nothing is analysable, so FilePath[0] exists for
            // the steps that follow.
            FilePath.Add(fi.ToArray());
        }
        /// <summary>
        /// Finds the open file among the analysable ones by rebuilding each full path and comparing
        /// it with App.FileProject.OpenFile; returns whether it was found.
        /// </summary>
        public bool CurrentFileAnlayseAndSelectIndex()
        {
            bool isFileAnalyse = false;//默认不可以分析
            int index = 0;
            // Reads FilePath[0] only, so GetAnalyseFilePath must have run first.
            for (int i = 0; i < FilePath[0].Length; i++)
            {
                // CompareTo is a culture-aware string comparison and 0 means equal; the open path
                // must match the folder, one backslash and the file name exactly as built here.
                if ((App.FileProject.FileDocumentPath[(App.FileProject.FileOpenDocumentIndex - 1)] + "\\" + FilePath[0][i]).CompareTo(App.FileProject.OpenFile) == 0)//当前文件可分析
                {
                    isFileAnalyse = true;
                    break;
                }
                index++;
            }
            // For files a, b and c with b open, the loop stops with index 1; if no path matches,
            // the selection falls back to 0 and false is returned.
            if (isFileAnalyse)
            {
                CurrentSelectIndex = index;
            }
            else
            {
                CurrentSelectIndex = 0;
            }
            return isFileAnalyse;
        }
        public void GetAnalyseFiledata()
        {

            // Opens and parses each file in FilePath[0] order, so LPRTWavePara and LPRTAppFile end
            // up index-aligned with FilePath[0].
            for (int j = 0; j < FilePath[0].Length; j++)
            {
                CAppFileController temFileController = new CAppFileController();
                PRTWavePara temPRTWavePara = new PRTWavePara();
                string savePath = App.FileProject.FileDocumentPath[(App.FileProject.FileOpenDocumentIndex - 1)] + "\\" + FilePath[0][j];
                // The controller is kept in LPRTAppFile because both save methods later write
                // through this same object.
                temFileController.OpenFile(savePath, false);
                temPRTWavePara.SetValue(temFileController, true);
                // The standard selection read from the file is replaced by the application-wide
                // selection held in App.PRTWaveParaMsg.
                temPRTWavePara.CProjectMessagePara.I32StandradSelect = App.PRTWaveParaMsg.CProjectMessagePara.I32StandradSelect;
                LPRTWavePara.Add(temPRTWavePara);
                LPRTAppFile.Add(temFileController);

            }
        }

        /// <summary>
        /// Copies only the project-wide fields (project name, test unit, tester, construction unit
        /// and standard) from the buffer into one file's entry; SaveAllSelectFile uses it to give
        /// every file the same shared data.
        /// </summary>
        public void SaveProMessage(int iSelectIndex)
        {
            LPRTWavePara[iSelectIndex].CProjectMessagePara.EngineName = CProjectMessagePara.EngineName;
            LPRTWavePara[iSelectIndex].CProjectMessagePara.TestUnit = CProjectMessagePara.TestUnit;
            LPRTWavePara[iSelectIndex].CProjectMessagePara.TestPeople = CProjectMessagePara.TestPeople;
            LPRTWavePara[iSelectIndex].CProjectMessagePara.ConstructionUnit = CProjectMessagePara.ConstructionUnit;
            LPRTWavePara[iSelectIndex].CProjectMessagePara.I32StandradSelect = CProjectMessagePara.I32StandradSelect;//测试依据
        }
        /// <summary>
        /// Copies the whole edit buffer into the selected file's entry. The instrument model and
        /// standard also go into App.PRTWaveParaMsg, whose standard GetAnalyseFiledata gives to
        /// every file loaded later.
        /// </summary>
        public void SaveProMessage()
        {
            LPRTWavePara[CurrentSelectIndex].CProjectMessagePara.UnitID = CProjectMessagePara.UnitID;//桩基编号
            LPRTWavePara[CurrentSelectIndex].CProjectMessagePara.StrPileID = CProjectMessagePara.StrPileID;//桩号
            LPRTWavePara[CurrentSelectIndex].CProjectMessagePara.GroutingDate = CProjectMessagePara.GroutingDate;//施工日期
            LPRTWavePara[CurrentSelectIndex].CProjectMessagePara.TestDate = CProjectMessagePara.TestDate;//检测日期
            LPRTWavePara[CurrentSelectIndex].CProjectMessagePara.TestTime = CProjectMessagePara.TestTime;//检测时间
            LPRTWavePara[CurrentSelectIndex].CProjectMessagePara.ReportDate = CProjectMessagePara.ReportDate;//报告日期
            LPRTWavePara[CurrentSelectIndex].CProjectMessagePara.EngineName = CProjectMessagePara.EngineName;//工程名称
            LPRTWavePara[CurrentSelectIndex].CProjectMessagePara.ContractSection = CProjectMessagePara.ContractSection;//工程标段
            LPRTWavePara[CurrentSelectIndex].CProjectMessagePara.InspectionSite = CProjectMessagePara.InspectionSite;//测试地点
            LPRTWavePara[CurrentSelectIndex].CProjectMessagePara.ConstructionUnit = CProjectMessagePara.ConstructionUnit;//施工单位
            LPRTWavePara[CurrentSelectIndex].CProjectMessagePara.SupervisionUnit = CProjectMessagePara.SupervisionUnit;//监理单位
            LPRTWavePara[CurrentSelectIndex].CProjectMessagePara.TestUnit = CProjectMessagePara.TestUnit;//检测单位
            LPRTWavePara[CurrentSelectIndex].CProjectMessagePara.TestPeople = CProjectMessagePara.TestPeople;//测试人id
            LPRTWavePara[CurrentSelectIndex].CProjectMessagePara.MachineID = CProjectMessagePara.MachineID;//测试仪器ID
            LPRTWavePara[CurrentSelectIndex].CProjectMessagePara.I32WaveSpeed = CProjectMessagePara.I32WaveSpeed;
            LPRTWavePara[CurrentSelectIndex].CProjectMessagePara.I32HighPassFilter = CProjectMessagePara.I32HighPassFilter;//高通
            LPRTWavePara[CurrentSelectIndex].CProjectMessagePara.I32LowPassFilter = CProjectMessagePara.I32LowPassFilter;//低通
            LPRTWavePara[CurrentSelectIndex].CProjectMessagePara.I32PileDiameter = CProjectMessagePara.I32PileDiameter;
            LPRTWavePara[CurrentSelectIndex].CProjectMessagePara.I32PileDiameterBreadth = CProjectMessagePara.I32PileDiameterBreadth;
            LPRTWavePara[CurrentSelectIndex].CProjectMessagePara.FMeasureLength = CProjectMessagePara.FMeasureLength;//桩长
            LPRTWavePara[CurrentSelectIndex].CProjectMessagePara.ExponentialAmplification = CProjectMessagePara.ExponentialAmplification;
            LPRTWavePara[CurrentSelectIndex].CProjectMessagePara.ExponentialInitialPosition = CProjectMessagePara.ExponentialInitialPosition;
            LPRTWavePara[CurrentSelectIndex].CProjectMessagePara.FSampleInterval = CProjectMessagePara.FSampleInterval;
            App.PRTWaveParaMsg.CProjectMessagePara.InstrumentModel = CProjectMessagePara.InstrumentModel;
            LPRTWavePara[CurrentSelectIndex].CProjectMessagePara.InstrumentModel = CProjectMessagePara.InstrumentModel;//仪器型号
            App.PRTWaveParaMsg.CProjectMessagePara.I32StandradSelect = CProjectMessagePara.I32StandradSelect;
            LPRTWavePara[CurrentSelectIndex].CProjectMessagePara.I32StandradSelect = CProjectMessagePara.I32StandradSelect;//测试依据
            LPRTWavePara[CurrentSelectIndex].CProjectMessagePara.I32PileType = CProjectMessagePara.I32PileType;//桩类别
            LPRTWavePara[CurrentSelectIndex].CProjectMessagePara.I32PileShape = CProjectMessagePara.I32PileShape;//桩型
            LPRTWavePara[CurrentSelectIndex].CProjectMessagePara.STRCompleteState = CProjectMessagePara.STRCompleteState;
            LPRTWavePara[CurrentSelectIndex].CProjectMessagePara.STRMemo = CProjectMessagePara.STRMemo;
            LPRTWavePara[CurrentSelectIndex].CProjectMessagePara.STRState = CProjectMessagePara.STRState;
            LPRTWavePara[CurrentSelectIndex].CProjectMessagePara.I32WaveletFilter = CProjectMessagePara.I32WaveletFilter;//小波消噪水平Filter
            LPRTWavePara[CurrentSelectIndex].CProjectMessagePara.I32WaveSpeed = CProjectMessagePara.I32WaveSpeed;//波速
            LPRTWavePara[CurrentSelectIndex].CProjectMessagePara.I32ConcreteGrade = CProjectMessagePara.I32ConcreteGrade;//设计强度
            LPRTWavePara[CurrentSelectIndex].CProjectMessagePara.FDesignPileTopElevation = CProjectMessagePara.FDesignPileTopElevation;
            LPRTWavePara[CurrentSelectIndex].CProjectMessagePara.FDesignPileBottomElevation = CProjectMessagePara.FDesignPileBottomElevation;
            LPRTWavePara[CurrentSelectIndex].CProjectMessagePara.FMeasurePileTopElevation = CProjectMessagePara.FMeasurePileTopElevation;
            LPRTWavePara[CurrentSelectIndex].CProjectMessagePara.I32HeadPosition = CProjectMessagePara.I32HeadPosition;
            LPRTWavePara[CurrentSelectIndex].CProjectMessagePara.I32BottomPosition = CProjectMessagePara.I32BottomPosition;
            LPRTWavePara[CurrentSelectIndex].CProjectMessagePara.I32ExpandedBase = CProjectMessagePara.I32ExpandedBase;
            LPRTWavePara[CurrentSelectIndex].CProjectMessagePara.I32ExpandedBaseBreadth = CProjectMessagePara.I32ExpandedBaseBreadth;
            LPRTWavePara[CurrentSelectIndex].CProjectMessagePara.I32SpectralInformation = CProjectMessagePara.I32SpectralInformation;
            LPRTWavePara[CurrentSelectIndex].CProjectMessagePara.I32Fmax = CProjectMessagePara.I32Fmax;
            LPRTWavePara[CurrentSelectIndex].CProjectMessagePara.I32F0 = CProjectMessagePara.I32F0;
            LPRTWavePara[CurrentSelectIndex].CProjectMessagePara.I32dFL = CProjectMessagePara.I32dFL;
            LPRTWavePara[CurrentSelectIndex].CProjectMessagePara.I32dFD1 = CProjectMessagePara.I32dFD1;
            LPRTWavePara[CurrentSelectIndex].CProjectMessagePara.I32dFD2 = CProjectMessagePara.I32dFD2;
            LPRTWavePara[CurrentSelectIndex].CProjectMessagePara.VerfiyPeople = CProjectMessagePara.VerfiyPeople;//审核人id
            LPRTWavePara[CurrentSelectIndex].CProjectMessagePara.ExponentialInitialPosition = CProjectMessagePara.ExponentialInitialPosition;
        }
        /// <summary>
        /// Fills the edit buffer from the selected file's entry, first for the fields that print
        /// settings can override, where a set flag takes the override value, then for the rest,
        /// copied as stored.
        /// </summary>
        public void SwithcProMessage()
        {
            if (App.PRTPrintMessageChange.BIsEngineNameChange)
            {
                CProjectMessagePara.EngineName = App.PRTPrintMessageChange.EngineName;
            }
            else
            {
                CProjectMessagePara.EngineName = LPRTWavePara[CurrentSelectIndex].CProjectMessagePara.EngineName;
            }
            if (App.PRTPrintMessageChange.BIsTestingUnitChange)
            {
                CProjectMessagePara.TestUnit = App.PRTPrintMessageChange.TestUnit;
            }
            else
            {
                CProjectMessagePara.TestUnit = LPRTWavePara[CurrentSelectIndex].CProjectMessagePara.TestUnit;
            }
            if (App.PRTPrintMessageChange.BIsTestingMemberChange)
            {
                CProjectMessagePara.TestPeople = App.PRTPrintMessageChange.TestingMember;
            }
            else
            {
                CProjectMessagePara.TestPeople = LPRTWavePara[CurrentSelectIndex].CProjectMessagePara.TestPeople;
            }
            if (App.PRTPrintMessageChange.BIsTestDateChange)
            {
                CProjectMessagePara.TestDate = App.PRTPrintMessageChange.TestDate;
            }
            else
            {
                CProjectMessagePara.TestDate = LPRTWavePara[CurrentSelectIndex].CProjectMessagePara.TestDate;
            }
            if (App.PRTPrintMessageChange.BIsInstrumentModelChange)
            {
                CProjectMessagePara.InstrumentModel = App.PRTPrintMessageChange.InstrumentModel;
            }
            else
            {
                CProjectMessagePara.InstrumentModel = LPRTWavePara[CurrentSelectIndex].CProjectMessagePara.InstrumentModel;
            }
            if (App.PRTPrintMessageChange.BIsTestStandardChange)
            {
                CProjectMessagePara.I32StandradSelect = App.PRTPrintMessageChange.TestStandard;
            }
            else
            {
                // Without an override the standard comes from App.PRTWaveParaMsg, not the entry;
                // GetAnalyseFiledata gave every entry that same value when loading.
                CProjectMessagePara.I32StandradSelect = App.PRTWaveParaMsg.CProjectMessagePara.I32StandradSelect;
            }
            if (App.PRTPrintMessageChange.BIsPileShapeChange)
            {
                CProjectMessagePara.I32PileShape = App.PRTPrintMessageChange.I32PileShape;
            }
            else
            {
                CProjectMessagePara.I32PileShape = LPRTWavePara[CurrentSelectIndex].CProjectMessagePara.I32PileShape;
            }
            // Diameter and breadth are taken together, whatever the pile shape.
            if (App.PRTPrintMessageChange.BIsPileDiameterChange)
            {
                CProjectMessagePara.I32PileDiameter = App.PRTPrintMessageChange.I32PileDiameter;
                CProjectMessagePara.I32PileDiameterBreadth = App.PRTPrintMessageChange.I32PileDiameterWidth;
            }
            else
            {
                CProjectMessagePara.I32PileDiameter = LPRTWavePara[CurrentSelectIndex].CProjectMessagePara.I32PileDiameter;
                CProjectMessagePara.I32PileDiameterBreadth = LPRTWavePara[CurrentSelectIndex].CProjectMessagePara.I32PileDiameterBreadth;
            }
            if (App.PRTPrintMessageChange.BIsConcreteGradeChange)
            {
                CProjectMessagePara.I32ConcreteGrade = App.PRTPrintMessageChange.I32ConcreteGrade;
            }
            else
            {
                CProjectMessagePara.I32ConcreteGrade = LPRTWavePara[CurrentSelectIndex].CProjectMessagePara.I32ConcreteGrade;
            }
            // The remaining fields have no override and are copied from the entry as stored.
            CProjectMessagePara.UnitID = LPRTWavePara[CurrentSelectIndex].CProjectMessagePara.UnitID;
            CProjectMessagePara.StrPileID = LPRTWavePara[CurrentSelectIndex].CProjectMessagePara.StrPileID;
            CProjectMessagePara.GroutingDate = LPRTWavePara[CurrentSelectIndex].CProjectMessagePara.GroutingDate;
            //测试日期切换上面
            CProjectMessagePara.TestTime = LPRTWavePara[CurrentSelectIndex].CProjectMessagePara.TestTime;
            CProjectMessagePara.ReportDate = LPRTWavePara[CurrentSelectIndex].CProjectMessagePara.ReportDate;
            CProjectMessagePara.ContractSection = LPRTWavePara[CurrentSelectIndex].CProjectMessagePara.ContractSection;
            CProjectMessagePara.InspectionSite = LPRTWavePara[CurrentSelectIndex].CProjectMessagePara.InspectionSite;
            CProjectMessagePara.ConstructionUnit = LPRTWavePara[CurrentSelectIndex].CProjectMessagePara.ConstructionUnit;
            CProjectMessagePara.SupervisionUnit = LPRTWavePara[CurrentSelectIndex].CProjectMessagePara.SupervisionUnit;
            //检测单位切换上面
            //检测者切换上面
            CProjectMessagePara.MachineID = LPRTWavePara[CurrentSelectIndex].CProjectMessagePara.MachineID;
            //仪器型号切换上面
            CProjectMessagePara.I32WaveSpeed = LPRTWavePara[CurrentSelectIndex].CProjectMessagePara.I32WaveSpeed;
            CProjectMessagePara.I32HighPassFilter = LPRTWavePara[CurrentSelectIndex].CProjectMessagePara.I32HighPassFilter;
            CProjectMessagePara.I32LowPassFilter = LPRTWavePara[CurrentSelectIndex].CProjectMessagePara.I32LowPassFilter;
            CProjectMessagePara.FMeasureLength = LPRTWavePara[CurrentSelectIndex].CProjectMessagePara.FMeasureLength;
            CProjectMessagePara.FMeasureLengthBak = LPRTWavePara[CurrentSelectIndex].CProjectMessagePara.FMeasureLengthBak;
            CProjectMessagePara.ExponentialAmplification = LPRTWavePara[CurrentSelectIndex].CProjectMessagePara.ExponentialAmplification;
            CProjectMessagePara.ExponentialInitialPosition = LPRTWavePara[CurrentSelectIndex].CProjectMessagePara.ExponentialInitialPosition;
            CProjectMessagePara.FSampleInterval = LPRTWavePara[CurrentSelectIndex].CProjectMessagePara.FSampleInterval;
            CProjectMessagePara.I32PileType = LPRTWavePara[CurrentSelectIndex].CProjectMessagePara.I32PileType;
            CProjectMessagePara.STRCompleteState = LPRTWavePara[CurrentSelectIndex].CProjectMessagePara.STRCompleteState;
            CProjectMessagePara.STRMemo = LPRTWavePara[CurrentSelectIndex].CProjectMessagePara.STRMemo;
            CProjectMessagePara.STRState = LPRTWavePara[CurrentSelectIndex].CProjectMessagePara.STRState;
            CProjectMessagePara.I32WaveletFilter = LPRTWavePara[CurrentSelectIndex].CProjectMessagePara.I32WaveletFilter;
            CProjectMessagePara.I32WaveSpeed = LPRTWavePara[CurrentSelectIndex].CProjectMessagePara.I32WaveSpeed;
            CProjectMessagePara.FDesignPileTopElevation = LPRTWavePara[CurrentSelectIndex].CProjectMessagePara.FDesignPileTopElevation;
            CProjectMessagePara.FDesignPileBottomElevation = LPRTWavePara[CurrentSelectIndex].CProjectMessagePara.FDesignPileBottomElevation;
            CProjectMessagePara.FMeasurePileTopElevation = LPRTWavePara[CurrentSelectIndex].CProjectMessagePara.FMeasurePileTopElevation;
            CProjectMessagePara.I32HeadPosition = LPRTWavePara[CurrentSelectIndex].CProjectMessagePara.I32HeadPosition;
            CProjectMessagePara.I32BottomPosition = LPRTWavePara[CurrentSelectIndex].CProjectMessagePara.I32BottomPosition;
            CProjectMessagePara.I32ExpandedBase = LPRTWavePara[CurrentSelectIndex].CProjectMessagePara.I32ExpandedBase;
            CProjectMessagePara.I32ExpandedBaseBreadth = LPRTWavePara[CurrentSelectIndex].CProjectMessagePara.I32ExpandedBaseBreadth;
            CProjectMessagePara.I32SpectralInformation = LPRTWavePara[CurrentSelectIndex].CProjectMessagePara.I32SpectralInformation;
            CProjectMessagePara.I32Fmax = LPRTWavePara[CurrentSelectIndex].CProjectMessagePara.I32Fmax;
            CProjectMessagePara.I32F0 = LPRTWavePara[CurrentSelectIndex].CProjectMessagePara.I32F0;
            CProjectMessagePara.I32dFL = LPRTWavePara[CurrentSelectIndex].CProjectMessagePara.I32dFL;
            CProjectMessagePara.I32dFD1 = LPRTWavePara[CurrentSelectIndex].CProjectMessagePara.I32dFD1;
            CProjectMessagePara.I32dFD2 = LPRTWavePara[CurrentSelectIndex].CProjectMessagePara.I32dFD2;
            CProjectMessagePara.VerfiyPeople = LPRTWavePara[CurrentSelectIndex].CProjectMessagePara.VerfiyPeople;
            CProjectMessagePara.ExponentialInitialPosition = LPRTWavePara[CurrentSelectIndex].CProjectMessagePara.ExponentialInitialPosition;
        }

        /// <summary>
        /// 保存所有文件
        /// </summary>
        public bool SaveAllSelectFile()
        {
            // Any exception ends the loop and returns false; files written before the failure stay
            // written.
            bool isSuccess = false;
            try
            {
                SaveProMessage();
                // Needs LDataNode, LPRTAppFile and LPRTWavePara in the same order with at least as
                // many entries as nodes, which holds when SetLDataNode ran after SetValue.
                for (int index = 0; index < LDataNode.Count; index++)
                {
                    string t_path = LDataNode[index].FilePath;
                    SaveProMessage(index);
                    LPRTAppFile[index].SaveFile(t_path, LPRTWavePara[index]);
                    // Called once for each saved file.
                    App.FileProject.AddNotApplyPorjectFilePath();
                }
                isSuccess = true;
            }
            catch (Exception)
            {
            }
            return isSuccess;
        }
        /// <summary>
        /// 保存当前
        /// </summary>
        public bool SaveCurrentSelectFile()
        {
            bool isSuccess = false;
            // The path comes from the node list, so SetLDataNode must have run after SetValue.
            string t_path = LDataNode[CurrentSelectIndex].FilePath;
            SaveProMessage();//当前选中值
            LPRTAppFile[CurrentSelectIndex].SaveFile(t_path, LPRTWavePara[CurrentSelectIndex]);
            App.FileProject.AddNotApplyPorjectFilePath();
            isSuccess = true;
            return isSuccess;
        }

        /// <summary>
        /// Refreshes only the fields print settings can override, each from the override when its
        /// flag is set, else from the selected entry; all other buffer fields keep their values.
        /// </summary>
        internal void SetPrintSetMessageChangeValue()
        {
            if (App.PRTPrintMessageChange.BIsEngineNameChange)
            {
                CProjectMessagePara.EngineName = App.PRTPrintMessageChange.EngineName;
            }
            else
            {
                CProjectMessagePara.EngineName = LPRTWavePara[CurrentSelectIndex].CProjectMessagePara.EngineName;
            }
            if (App.PRTPrintMessageChange.BIsTestingUnitChange)
            {
                CProjectMessagePara.TestUnit = App.PRTPrintMessageChange.TestUnit;
            }
            else
            {
                CProjectMessagePara.TestUnit = LPRTWavePara[CurrentSelectIndex].CProjectMessagePara.TestUnit;
            }
            if (App.PRTPrintMessageChange.BIsTestingMemberChange)
            {
                CProjectMessagePara.TestPeople = App.PRTPrintMessageChange.TestingMember;
            }
            else
            {
                CProjectMessagePara.TestPeople = LPRTWavePara[CurrentSelectIndex].CProjectMessagePara.TestPeople;
            }
            if (App.PRTPrintMessageChange.BIsTestDateChange)
            {
                CProjectMessagePara.TestDate = App.PRTPrintMessageChange.TestDate;
            }
            else
            {
                CProjectMessagePara.TestDate = LPRTWavePara[CurrentSelectIndex].CProjectMessagePara.TestDate;
            }
            if (App.PRTPrintMessageChange.BIsInstrumentModelChange)
            {
                CProjectMessagePara.InstrumentModel = App.PRTPrintMessageChange.InstrumentModel;
            }
            else
            {
                CProjectMessagePara.InstrumentModel = LPRTWavePara[CurrentSelectIndex].CProjectMessagePara.InstrumentModel;
            }
            if (App.PRTPrintMessageChange.BIsTestStandardChange)
            {
                CProjectMessagePara.I32StandradSelect = App.PRTPrintMessageChange.TestStandard;
            }
            else
            {
                // Unlike SwithcProMessage, the standard without an override is read from the
                // selected entry.
                CProjectMessagePara.I32StandradSelect = LPRTWavePara[CurrentSelectIndex].CProjectMessagePara.I32StandradSelect;
            }
            if (App.PRTPrintMessageChange.BIsPileShapeChange)
            {
                CProjectMessagePara.I32PileShape = App.PRTPrintMessageChange.I32PileShape;
            }
            else
            {
                CProjectMessagePara.I32PileShape = LPRTWavePara[CurrentSelectIndex].CProjectMessagePara.I32PileShape;
            }
            if (App.PRTPrintMessageChange.BIsPileDiameterChange)
            {
                CProjectMessagePara.I32PileDiameter = App.PRTPrintMessageChange.I32PileDiameter;
                // Breadth changes only for shape 1; for any other shape it keeps the value the
                // buffer already held.
                if (CProjectMessagePara.I32PileShape == 1)//方桩
                {
                    CProjectMessagePara.I32PileDiameterBreadth = App.PRTPrintMessageChange.I32PileDiameterWidth;
                }
            }
            else
            {
                CProjectMessagePara.I32PileDiameter = LPRTWavePara[CurrentSelectIndex].CProjectMessagePara.I32PileDiameter;
                if (CProjectMessagePara.I32PileShape == 1)//方桩
                {
                    CProjectMessagePara.I32PileDiameterBreadth = LPRTWavePara[CurrentSelectIndex].CProjectMessagePara.I32PileDiameterBreadth;
                }
            }
            if (App.PRTPrintMessageChange.BIsConcreteGradeChange)
            {
                CProjectMessagePara.I32ConcreteGrade = App.PRTPrintMessageChange.I32ConcreteGrade;
            }
            else
            {
                CProjectMessagePara.I32ConcreteGrade = LPRTWavePara[CurrentSelectIndex].CProjectMessagePara.I32ConcreteGrade;
            }
        }
    }
}
