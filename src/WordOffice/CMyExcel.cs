/*
 * Exports low-strain pile wave data from PRTWavePara objects to an Excel workbook with
 * Aspose.Cells, saves it to a temporary .xltm file and opens it. ShowExportExcelDialog must run
 * first, because it builds the file path in _strExcelPath and creates the empty file there. Either
 * DoExportExcel overload then rebuilds the workbook with CreateExcel, fills it, saves it and
 * starts the file. The list overload writes one result sheet per pile, and the single-pile
 * overload writes one sheet of raw or processed data across all channels. The methods share the
 * workbook, the current sheet, the cell style and the path as instance fields.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Aspose.Cells;
using System.Diagnostics;
using System.IO;

namespace GARNOMEX.WordOffice
{       
    /// <summary>
    /// excel操作类
    /// </summary>
    public class CMyExcel
    {
        /// <summary>
        /// Excel路径
        /// </summary>
        private string _strExcelPath = string.Empty;

        /// <summary>
        /// Workbook built by CreateExcel; it stays null before the first export, so AddSheet and
        /// SelectWorkSheet are only usable after CreateExcel has run.
        /// </summary>
        Workbook book;
        /// <summary>
        /// Current worksheet that every cell write targets; AddSheet and SelectWorkSheet move it.
        /// </summary>
        Worksheet sheet;
        /// <summary>
        /// Shared body style, created on first use by CreateNormalStyle and reused for every sheet
        /// of this instance.
        /// </summary>
        Style _normalCellStyle;

        /// <summary>
        /// Holds no setup; the export path is set later by ShowExportExcelDialog.
        /// </summary>
        public CMyExcel()
        { 
        
        }

        ~CMyExcel()
        { 

        }

        ///<summary>
        ///创建常规样式
        ///</summary>
        private void CreateNormalStyle()
        {
            // The style object is created once, but the centering, font and size-12 settings are
            // applied again on every call.
            if (_normalCellStyle == null)
            {
                _normalCellStyle = new Aspose.Cells.Style();
            }
            _normalCellStyle.HorizontalAlignment = Aspose.Cells.TextAlignmentType.Center;
            _normalCellStyle.Font.Name = @"宋体";
            _normalCellStyle.Font.Size = 12;
        }

        /// <summary>
        /// 新开一个Excel
        /// </summary>
        /// <param name="strFilePath">excel路径</param>
        /// <param name="sheetnum">sheet数量，默认为1</param>
        private void CreateExcel(string strFilePath,int sheetnum = 1)
        {
            // Each call replaces any earlier workbook. A new workbook starts with one sheet at
            // index 0, which becomes current.
            book = new Workbook();
            sheet = book.Worksheets[0];
            ///默认是一个sheet，如果需要创建多个，这里需要做相应处理
            if (sheetnum > 1)
            {
                // Adds sheets up to the requested count. For example, sheetnum 3 adds "NewSheet1"
                // and "NewSheet2", giving three sheets, and leaves the last one added as current,
                // so callers pick sheets by index afterwards.
                for (int i = 1; i < sheetnum; i++)
                {
                    AddSheet("NewSheet" + i.ToString());
                }
            }
            // DoExportExcel passes _strExcelPath back in, so the path set by ShowExportExcelDialog
            // is kept.
            _strExcelPath = strFilePath;
        }

        /// <summary>
        /// 增加Sheet
        /// </summary>
        /// <param name="sheetName"></param>
        public bool AddSheet(string sheetName)
        {
            // The added sheet becomes the current sheet. The method returns true only when Add
            // gives null, and CreateExcel ignores the result.
            sheet = book.Worksheets.Add(sheetName);
            if (sheet == null)
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// 获得当前的sheet
        /// </summary>
        /// <param name="index"></param>
        public bool SelectWorkSheet(int index)
        {
            if (book.Worksheets != null)
            {
                // When index is not below the sheet count, false is returned and the current sheet
                // is left unchanged.
                if (book.Worksheets.Count > index)
                {
                    sheet = book.Worksheets[index];
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// 在指定路径保存Excel
        /// </summary>
        private void SaveExcel()
        {
            try
            {
                if (book != null)
                {
                    // The .xltm file name built by ShowExportExcelDialog matches this Xltm save
                    // format.
                    book.Save(_strExcelPath, Aspose.Cells.SaveFormat.Xltm);
                }
            }
            catch(Exception ex)
            {
                // The error is logged and swallowed, so DoExportExcel still goes on to open
                // whatever file is at the path.
                LogHelper.WriteLog("保存excel时报错", ex);
            }
        }

        /// <summary>
        /// 导出Excel
        /// </summary>
        /// <param name="lstPrtWavePara">要导出的桩数据</param>
        /// <returns></returns>
        public void DoExportExcel(List<PRTWavePara> lstPrtWavePara)
        {
            //Excel表数,数据
            int iSheetNumber = lstPrtWavePara.Count;
            // With an empty list the export stops here, before any workbook is built or file
            // opened.
            if (iSheetNumber <= 0)
            {
                LogHelper.WriteLog("执行导出Excel数据异常，数据为空！");
                return;
            }

            //创建Excel，并写入数据
            CreateExcel(_strExcelPath, iSheetNumber);
            // The sheet count was set to the pile count, so EditResultExcel can pair the n-th pile
            // with sheet index n.
            EditResultExcel(lstPrtWavePara);
            //指定路径保存文件
            SaveExcel();
            //打开保存的excel
            OpenCurExcel(_strExcelPath);
        }

        /// <summary>
        /// 导出Excel
        /// </summary>
        /// <param name="pRTWavePara">要导出的桩数据</param>
        /// <param name="isSave">true ：导出保存，操作后的数据</param>
        /// <returns></returns>
        public void DoExportExcel(PRTWavePara pRTWavePara,bool isSave)
        {
            ///打开文件
            CreateExcel(_strExcelPath);

            // Only one sheet exists here. isSave selects processed drawing data when true and
            // initial data when false.
            EditResourceExcel(pRTWavePara,isSave);

            //指定路径保存文件
            SaveExcel();

            //打开保存的excel
            OpenCurExcel(_strExcelPath);
        }

        /// <summary>
        /// 编辑结果的excel数据
        /// </summary>
        /// <param name="lstpRTWavePara"></param>
        private void EditResultExcel(List<PRTWavePara> lstpRTWavePara)
        {
            ///创建默认样式
            CreateNormalStyle();
            // index follows the pile being written so each pile lands on its own sheet;
            // lstSheetName collects the sheet names already used on this pass.
            int index = 0;
            List<string> lstSheetName = new List<string>();
            foreach (PRTWavePara pRTWavePara in lstpRTWavePara)
            {
                // Always in range here, because CreateExcel made as many sheets as there are
                // piles.
                SelectWorkSheet(index);
                #region 参数
                if (!lstSheetName.Contains(pRTWavePara.CProjectMessagePara.StrPileID))
                {
                    sheet.Name = pRTWavePara.CProjectMessagePara.StrPileID;
                    lstSheetName.Add(pRTWavePara.CProjectMessagePara.StrPileID);
                }
                else
                {
                    // A repeated pile ID gets the first free suffix from (1) to (99). For example,
                    // the third pile named A becomes "A(2)" after "A" and "A(1)". If all 99 are
                    // taken, the sheet keeps its earlier name.
                    for (int j = 1; j < 100; j++)
                    {
                        if (!lstSheetName.Contains(pRTWavePara.CProjectMessagePara.StrPileID + "(" + j.ToString() + ")"))
                        {
                            sheet.Name = pRTWavePara.CProjectMessagePara.StrPileID + "(" + j.ToString() + ")";
                            lstSheetName.Add(pRTWavePara.CProjectMessagePara.StrPileID + "(" + j.ToString() + ")");
                            break;
                        }
                    }
                }

                //将正文外观应用到sheet中
                //设置了这个值后，之前的所有格式被重置
                sheet.Cells.ApplyStyle(_normalCellStyle, new StyleFlag()
                {
                    VerticalAlignment = true,
                    HorizontalAlignment = true,
                    FontName = true,
                    FontColor = true,
                    FontSize = true
                });
                //通道数，波点数
                int iWaveChnNum = pRTWavePara.WaveChnNumber;
                // The time column is each point index times this interval: with an interval of 20,
                // point 5 shows 100.
                int iWaveDataNum = pRTWavePara.WaveDataNumber;
                //采样间隔
                int iSampleInterval = Convert.ToInt32(pRTWavePara.CProjectMessagePara.FSampleInterval);
                //波数据
                List<float[]> lstWaveData = null;
                // Only index 0 of this list is exported below; the raw-data export writes that
                // same index under CHAVG.
                lstWaveData = pRTWavePara.LFPRTDrawData;

                //工程信息行
                sheet.Cells[0, 0].Value = @"低应变结果数据格式";
                // Project rows 1 to 9 put labels in column 0 and values in column 1; row 10 stays
                // blank as a spacer.
                sheet.Cells[1, 0].Value = @"项目";
                sheet.Cells[2, 0].Value = @"工程名称";
                sheet.Cells[2, 1].Value = pRTWavePara.CProjectMessagePara.EngineName;
                sheet.Cells[3, 0].Value = @"检测单位";
                sheet.Cells[3, 1].Value = pRTWavePara.CProjectMessagePara.TestUnit;
                sheet.Cells[4, 0].Value = @"施工单位";
                sheet.Cells[4, 1].Value = pRTWavePara.CProjectMessagePara.ConstructionUnit;
                sheet.Cells[5, 0].Value = @"检测人员";
                sheet.Cells[5, 1].Value = pRTWavePara.CProjectMessagePara.TestPeople;
                sheet.Cells[6, 0].Value = @"测试日期";
                sheet.Cells[6, 1].Value = pRTWavePara.CProjectMessagePara.TestDate;
                sheet.Cells[7, 0].Value = @"测试时间";
                sheet.Cells[7, 1].Value = pRTWavePara.CProjectMessagePara.TestTime;
                sheet.Cells[8, 0].Value = @"仪器型号";
                sheet.Cells[8, 1].Value = pRTWavePara.CProjectMessagePara.GetInstrumentModel();
                sheet.Cells[9, 0].Value = @"检测依据";
                sheet.Cells[9, 1].Value = pRTWavePara.CProjectMessagePara.GetStandrad(); 

                //桩信息行
                //预留一行，与第九行间隔一行
                sheet.Cells[11, 0].Value = @"";//桩信息
                sheet.Cells[11, 1].Value = @"";
                sheet.Cells[12, 0].Value = @"桩号";
                sheet.Cells[12, 1].Value = pRTWavePara.CProjectMessagePara.StrPileID;
                sheet.Cells[13, 0].Value = @"桩长（m）";
                // The length is formatted with the decimal count from the system settings.
                sheet.Cells[13, 1].Value = ShareElement.ToString(pRTWavePara.CProjectMessagePara.FMeasureLength, App.PRTSystemSetData.PileLengthDecimal);
                sheet.Cells[14, 0].Value = @"桩径（mm）";
                // Pile shape 0 writes a single diameter number. Any other shape writes
                // "diameter*breadth" as text, for example 800 and 600 give "800*600"; the expanded
                // base below follows the same rule.
                if (pRTWavePara.CProjectMessagePara.I32PileShape == 0)
                {
                    sheet.Cells[14, 1].Value = pRTWavePara.CProjectMessagePara.I32PileDiameter;
                }
                else
                {
                    sheet.Cells[14, 1].Value = pRTWavePara.CProjectMessagePara.I32PileDiameter.ToString() + "*"
                        + pRTWavePara.CProjectMessagePara.I32PileDiameterBreadth.ToString();
                }
                sheet.Cells[15, 0].Value = @"扩底（mm）";
                if (pRTWavePara.CProjectMessagePara.I32PileShape == 0)
                {
                    sheet.Cells[15, 1].Value = pRTWavePara.CProjectMessagePara.I32ExpandedBase;
                }
                else
                {
                    sheet.Cells[15, 1].Value = pRTWavePara.CProjectMessagePara.I32ExpandedBase.ToString() + "*"
                        + pRTWavePara.CProjectMessagePara.I32ExpandedBaseBreadth.ToString();
                }
                sheet.Cells[16, 0].Value = @"波速（m / s）";
                sheet.Cells[16, 1].Value = pRTWavePara.CProjectMessagePara.I32WaveSpeed;
                sheet.Cells[17, 0].Value = @"指数放大";
                // Amplification and filter values are taken from LCWaveMessage at the selected
                // wave index, the same index used for the pile head, bottom and defects below.
                sheet.Cells[17, 1].Value = pRTWavePara.LCWaveMessage[pRTWavePara.Int32CurrentSelectWave].m_ExponentialAmplification;
                sheet.Cells[18, 0].Value = @"小波滤波";
                sheet.Cells[18, 1].Value = pRTWavePara.LCWaveMessage[pRTWavePara.Int32CurrentSelectWave].m_I32SmallPassFilter;
                sheet.Cells[19, 0].Value = @"高通滤波";
                sheet.Cells[19, 1].Value = pRTWavePara.LCWaveMessage[pRTWavePara.Int32CurrentSelectWave].m_I32HighPassFilter;
                sheet.Cells[20, 0].Value = @"低通滤波";
                sheet.Cells[20, 1].Value = pRTWavePara.LCWaveMessage[pRTWavePara.Int32CurrentSelectWave].m_I32LowPassFilter;
                sheet.Cells[21, 0].Value = @"砼等级";
                sheet.Cells[21, 1].Value = pRTWavePara.CProjectMessagePara.GetConcreteGradestr();
                sheet.Cells[22, 0].Value = @"桩类别";
                sheet.Cells[22, 1].Value = pRTWavePara.CProjectMessagePara.GetPileTypestr();
                sheet.Cells[23, 0].Value = @"完整性描述";
                sheet.Cells[23, 1].Value = pRTWavePara.CProjectMessagePara.STRCompleteState;
               
                //判断值
                sheet.Cells[24, 0].Value = @"频率上限";
                sheet.Cells[24, 1].Value = pRTWavePara.CProjectMessagePara.I32SpectralInformation;
                sheet.Cells[25, 0].Value = @"FMAX（Hz）";
                sheet.Cells[25, 1].Value = pRTWavePara.CProjectMessagePara.I32Fmax;
                sheet.Cells[26, 0].Value = @"F0（Hz）";
                sheet.Cells[26, 1].Value = pRTWavePara.CProjectMessagePara.I32F0;
                sheet.Cells[27, 0].Value = @"dFL（Hz）";
                sheet.Cells[27, 1].Value = pRTWavePara.CProjectMessagePara.I32dFL;
                sheet.Cells[28, 0].Value = @"dFD1（Hz）";
                sheet.Cells[28, 1].Value = pRTWavePara.CProjectMessagePara.I32dFD1;
                sheet.Cells[29, 0].Value = @"dFD2（Hz）";
                sheet.Cells[29, 1].Value = pRTWavePara.CProjectMessagePara.I32dFD2;

                //确认值
                sheet.Cells[30, 0].Value = @"桩头起始点序号";
                sheet.Cells[30, 1].Value = pRTWavePara.LInt32PileHead[pRTWavePara.Int32CurrentSelectWave];
                sheet.Cells[31, 0].Value = @"桩底终止点序号";
                sheet.Cells[31, 1].Value = pRTWavePara.LInt32PileBottom[pRTWavePara.Int32CurrentSelectWave];
                sheet.Cells[32, 0].Value = @"缺陷1的点序号";
                sheet.Cells[33, 0].Value = @"缺陷2的点序号";
                sheet.Cells[34, 0].Value = @"缺陷3的点序号";
                sheet.Cells[35, 0].Value = @"缺陷4的点序号";
                // The defect cells get values only when the defect list is non-empty and the
                // selected wave reports a defect; otherwise only the four labels are written. At
                // least four defect points must exist.
                if (pRTWavePara.LSTDefectDefect.Count > 0
                    && pRTWavePara.LSTDefectDefect[pRTWavePara.Int32CurrentSelectWave].isHaveDefect())
                {
                    int int0 = pRTWavePara.LSTDefectDefect[pRTWavePara.Int32CurrentSelectWave].Int32DefectPoint[0];
                    int int1 = pRTWavePara.LSTDefectDefect[pRTWavePara.Int32CurrentSelectWave].Int32DefectPoint[1];
                    int int2 = pRTWavePara.LSTDefectDefect[pRTWavePara.Int32CurrentSelectWave].Int32DefectPoint[2];
                    int int3 = pRTWavePara.LSTDefectDefect[pRTWavePara.Int32CurrentSelectWave].Int32DefectPoint[3];

                    // A negative point index means that defect is absent, so its cell gets an
                    // empty string instead of a number.
                    if (int0 < 0)
                    {
                        sheet.Cells[32, 1].Value = "";//缺陷1，没有就传空值
                    }
                    else
                    {
                        sheet.Cells[32, 1].Value = int0;//缺陷1，没有就传空值
                    }
                    if (int1 < 0)
                    {
                        sheet.Cells[33, 1].Value = "";//缺陷2，没有就传空值
                    }
                    else
                    {
                        sheet.Cells[33, 1].Value = int1;//缺陷2，没有就传空值
                    }
                    if (int2 < 0)
                    {
                        sheet.Cells[34, 1].Value = "";//缺陷3，没有就传空值
                    }
                    else
                    {
                        sheet.Cells[34, 1].Value = int2;//缺陷3，没有就传空值
                    }
                    if (int3 < 0)
                    {
                        sheet.Cells[35, 1].Value = "";//缺陷4，没有就传空值
                    }
                    else
                    {
                        sheet.Cells[35, 1].Value = int3;//缺陷4，没有就传空值
                    }
                }

                sheet.Cells[36, 0].Value = @"结果波形通道号";
                // Wave index 0 is labelled CHAVG and any other index n is labelled CHn, so channel
                // numbers follow the wave index directly.
                if (pRTWavePara.Int32CurrentSelectWave == 0)
                {
                    sheet.Cells[36, 1].Value = "CHAVG";
                }
                else
                {
                    sheet.Cells[36, 1].Value = "CH" + pRTWavePara.Int32CurrentSelectWave.ToString();
                }
                sheet.Cells[37, 0].Value = @"参与平均波形计算的通道号";
                //波形计算平均的通道
                string strMyDes = "";
                // Flags are zero-based but channels are listed one-based: flags true, false, true
                // give "1、3" once the trailing separator is removed.
                for (int i = 0; i < iWaveChnNum; i++)
                {
                    if (pRTWavePara.LBISSelectForAverage[i])
                    {
                        strMyDes += (i + 1).ToString() + "、";
                    }
                }
                //去除最后一个顿号
                if(strMyDes.EndsWith("、"))
                {
                    // Only the trailing separator is removed; when no channel is selected the cell
                    // stays empty.
                    strMyDes = strMyDes.Substring(0, strMyDes.Length - 1);
                }
                
                
                sheet.Cells[37, 1].Value = strMyDes;

                //将占一行的行合并
                for (int i = 1; i <= ( 37 + 1 ); i++)
                {
                    //以第1行为例，起始行，起始列，行数，列数
                    sheet.Cells.Merge(i, 1, 1, 2);
                }
                //点数定义行
                sheet.Cells[39, 0].Value = @"点数序号";
                // The loop above merges columns 1 and 2 in rows 1 through 38, so this header row
                // stays unmerged. Point i is then written to row 40+i, with index, time and the
                // value as text with up to six decimals.
                sheet.Cells[39, 1].Value = @"对应时间（us）";
                sheet.Cells[39, 2].Value = @"m/s";


                //波数据
                for (int i = 0; i < iWaveDataNum; i++)
                {
                    //点数序号
                    sheet.Cells[40 + i, 0].Value = i;
                    //对应时间
                    sheet.Cells[40 + i, 1].Value = i * iSampleInterval;
                    //m/s列，目前就直接使用通道第一列数据导出
                    sheet.Cells[40 + i, 2].Value = lstWaveData[0][i].ToString("0.######");
                }

                //调整每一列的尺寸
                sheet.AutoFitColumns();
                // Columns and rows are auto-fitted after all values are in, so the widths follow
                // the final content.
                sheet.AutoFitRows();
	            #endregion

                // Advances to the next sheet for the next pile.
                index++;

            }


        }

        /// <summary>
        /// 编辑原始数据的excel数据
        /// </summary>
        /// <param name="pRTWavePara"></param>
        /// <param name="isSave">true ：导出保存，操作后的数据</param>
        private void EditResourceExcel(PRTWavePara pRTWavePara,bool isSave)
        {
            ///创建默认样式
            CreateNormalStyle();

            #region 参数

            // The fixed name goes on sheet 0, the only sheet CreateExcel made for this overload.
            sheet.Name = "原始数据数据格式";

            //将正文外观应用到sheet中
            //设置了这个值后，之前的所有格式被重置
            sheet.Cells.ApplyStyle(_normalCellStyle, new StyleFlag()
            {
                VerticalAlignment = true,
                HorizontalAlignment = true,
                FontName = true,
                FontColor = true,
                FontSize = true
            });
            //通道数，波点数
            int iWaveChnNum = pRTWavePara.WaveChnNumber;
            int iWaveDataNum = pRTWavePara.WaveDataNumber;
            //采样间隔
            int iSampleInterval = Convert.ToInt32(pRTWavePara.CProjectMessagePara.FSampleInterval);
            //波数据
            List<float[]> lstWaveData = null;
            // false exports the initial recorded data; true exports the current drawing data.
            if (isSave == false)
            {
                lstWaveData = pRTWavePara.LFPRTInitData;
            }
            else
            {
                lstWaveData = pRTWavePara.LFPRTDrawData;
            }
            //工程信息行
            sheet.Cells[0, 0].Value = @"低应变原始数据格式";
            // Rows 1 to 10 hold project and pile information as label/value pairs in columns 0 and
            // 1.
            sheet.Cells[1, 0].Value = @"项目";
            sheet.Cells[2, 0].Value = @"工程名称";
            sheet.Cells[2, 1].Value = pRTWavePara.CProjectMessagePara.EngineName;
            sheet.Cells[3, 0].Value = @"检测单位";
            sheet.Cells[3, 1].Value = pRTWavePara.CProjectMessagePara.TestUnit;
            sheet.Cells[4, 0].Value = @"施工单位";
            sheet.Cells[4, 1].Value = pRTWavePara.CProjectMessagePara.ConstructionUnit;
            sheet.Cells[5, 0].Value = @"检测人员";
            sheet.Cells[5, 1].Value = pRTWavePara.CProjectMessagePara.TestPeople;
            sheet.Cells[6, 0].Value = @"测试日期";
            sheet.Cells[6, 1].Value = pRTWavePara.CProjectMessagePara.TestDate;
            sheet.Cells[7, 0].Value = @"测试时间";
            sheet.Cells[7, 1].Value = pRTWavePara.CProjectMessagePara.TestTime;

            //桩信息行
            sheet.Cells[8, 0].Value = @"桩号";
            sheet.Cells[8, 1].Value = pRTWavePara.CProjectMessagePara.StrPileID;

            sheet.Cells[9, 0].Value = @"采样数量";
            // The sample count comes from the application's open file, not from this pile.
            sheet.Cells[9, 1].Value = App.AppFile.Int32SampleNumber;

            sheet.Cells[10, 0].Value = @"备注";
            sheet.Cells[10, 1].Value = pRTWavePara.CProjectMessagePara.STRMemo;

            //通道标题行，最后一列为平均波
            for (int i = 0; i < iWaveChnNum; i++)
            {
                // Channel n gets its header in column n+1, and CHAVG follows at column chn+2. For
                // example, 4 channels give CH1 to CH4 in columns 2 to 5 and CHAVG in column 6.
                sheet.Cells[11, i + 2].Value = "CH" + (i + 1).ToString();
            }
            sheet.Cells[11, iWaveChnNum + 2].Value = "CHAVG";

            //预设桩长
            sheet.Cells[12, 0].Value = @"预设桩长（m）";
            List<float> lPresetLength = new List<float>();
            // Per-channel entries sit at indexes 1 to chn and the average at index 0. Index 0 is
            // appended last so the list order matches the header columns; the speed, integral,
            // amplification, filter and pile-head rows use the same order.
            for (int i = 1; i < iWaveChnNum + 1; i++)
            {
                lPresetLength.Add(pRTWavePara.LCWaveMessage[i].m_FMeasureLength);
            }
            lPresetLength.Add(pRTWavePara.LCWaveMessage[0].m_FMeasureLength);
            for (int i = 0; i < iWaveChnNum + 1; i++)
            {
                sheet.Cells[12, i + 2].Value = ShareElement.ToString(lPresetLength[i], App.PRTSystemSetData.PileLengthDecimal);
            }

            //预设波速
            sheet.Cells[13, 0].Value = @"预设波速（m / s）";
            List<float> lPresetWaveSpeed = new List<float>();
            for (int i = 1; i < iWaveChnNum + 1; i++)
            {
                lPresetWaveSpeed.Add((float)pRTWavePara.LCWaveMessage[i].m_I32DefaultWaveSpeed);
            }
            lPresetWaveSpeed.Add((float)pRTWavePara.LCWaveMessage[0].m_I32DefaultWaveSpeed);
            for (int i = 0; i < iWaveChnNum + 1; i++)
            {
                sheet.Cells[13, i + 2].Value = lPresetWaveSpeed[i];
            }

            sheet.Cells[14, 0].Value = @"桩径（mm）";
            if (pRTWavePara.CProjectMessagePara.I32PileShape == 0)
            {
                sheet.Cells[14, 1].Value = pRTWavePara.CProjectMessagePara.I32PileDiameter;
            }
            else
            {
                sheet.Cells[14, 1].Value = pRTWavePara.CProjectMessagePara.I32PileDiameter.ToString() + "*"
                    + pRTWavePara.CProjectMessagePara.I32PileDiameterBreadth.ToString();
            }

            sheet.Cells[15, 0].Value = @"采样间隔（μs）";
            sheet.Cells[15, 1].Value = pRTWavePara.CProjectMessagePara.FSampleInterval;

            //积分状态
            sheet.Cells[16, 0].Value = @"是否积分";
            List<string> lIntegral = new List<string>();
            // Codes map 2 to integrated, 1 to untouched and 0 to differentiated. Any other code
            // repeats the label of the channel before it, or "integrated" for the first channel.
            string strIntegral = "已积分";
            for (int i = 1; i < iWaveChnNum + 1; i++)
            {
                if (pRTWavePara.LInt32IntegralIndex[i] == 2)
                {
                    strIntegral = "已积分";
                }
                else if (pRTWavePara.LInt32IntegralIndex[i] == 1)
                {
                    strIntegral = "未操作";
                }
                else if (pRTWavePara.LInt32IntegralIndex[i] == 0)
                {
                    strIntegral = "已微分";
                }
                lIntegral.Add(strIntegral);
            }
            // The average entry at index 0 is converted the same way and placed last, under CHAVG.
            if (pRTWavePara.LInt32IntegralIndex[0] == 2)
            {
                strIntegral = "已积分";
            }
            else if (pRTWavePara.LInt32IntegralIndex[0] == 1)
            {
                strIntegral = "未操作";
            }
            else if (pRTWavePara.LInt32IntegralIndex[0] == 0)
            {
                strIntegral = "已微分";
            }
            lIntegral.Add(strIntegral);
            for (int i = 0; i < iWaveChnNum + 1; i++)
            {
                sheet.Cells[16, i + 2].Value = lIntegral[i];
            }

            //指数放大
            sheet.Cells[18, 0].Value = @"指数放大";
            // Row 17 is left blank; the amplification row is row 18.
            List<int> lIndexMagn = new List<int>();
            for (int i = 1; i < iWaveChnNum + 1; i++)
            {
                lIndexMagn.Add(pRTWavePara.LCWaveMessage[i].m_ExponentialAmplification);
            }
            lIndexMagn.Add(pRTWavePara.LCWaveMessage[0].m_ExponentialAmplification);
            for (int i = 0; i < iWaveChnNum + 1; i++)
            {
                sheet.Cells[18, i + 2].Value = lIndexMagn[i];
            }

            //高通滤波
            List<int> lIndexHighFilter = new List<int>();
            // As with amplification, the values are collected in channel-then-average order and
            // written across from column 2.
            for (int i = 1; i < iWaveChnNum + 1; i++)
            {
                lIndexHighFilter.Add(pRTWavePara.LCWaveMessage[i].m_I32HighPassFilter);
            }
            lIndexHighFilter.Add(pRTWavePara.LCWaveMessage[0].m_I32HighPassFilter);
            sheet.Cells[19, 0].Value = @"高通滤波";
            for (int i = 0; i < iWaveChnNum + 1; i++)
            {
                sheet.Cells[19, i + 2].Value = lIndexHighFilter[i];
            }
            //低通滤波
            List<int> lIndexLowFilter = new List<int>();
            for (int i = 1; i < iWaveChnNum + 1; i++)
            {
                lIndexLowFilter.Add(pRTWavePara.LCWaveMessage[i].m_I32LowPassFilter);
            }
            lIndexLowFilter.Add(pRTWavePara.LCWaveMessage[0].m_I32LowPassFilter);
            sheet.Cells[20, 0].Value = @"低通滤波";
            for (int i = 0; i < iWaveChnNum + 1; i++)
            {
                sheet.Cells[20, i + 2].Value = lIndexLowFilter[i];
            }

            //确认值
            sheet.Cells[21, 0].Value = @"桩头起始点序号";
            // Start-point indexes come from LInt32PileHead in the same channel-then-average order.
            List<int> lHead = new List<int>();
            for (int i = 1; i < iWaveChnNum + 1; i++)
            {
                lHead.Add(pRTWavePara.LInt32PileHead[i]);
            }
            lHead.Add(pRTWavePara.LInt32PileHead[0]);
            for (int i = 0; i < iWaveChnNum + 1; i++)
            {
                sheet.Cells[21, i + 2].Value = lHead[i];
            }

            // Unlike the per-channel rows above, this text sits in column 1 only.
            sheet.Cells[22, 0].Value = @"参与平均波形计算的通道号";
            //波形计算平均的通道
            string strMyDes = "";
            for (int i = 0; i < iWaveChnNum; i++)
            {
                if (pRTWavePara.LBISSelectForAverage[i])
                {
                    strMyDes += (i + 1).ToString() + "、";
                }
            }
            //去除最后一个顿号
            if (strMyDes.EndsWith("、"))
            {
                strMyDes = strMyDes.Substring(0, strMyDes.Length - 1);
            }
            sheet.Cells[22, 1].Value = strMyDes;

            //点数序号
            sheet.Cells[24, 0].Value = @"点数序号";
            sheet.Cells[24, 1].Value = @"对应时间(μs)";
            // Row 23 stays blank. The next line merges row 24 from column 2 across chn+1 columns,
            // so "m/s" spans every channel column and CHAVG.
            sheet.Cells[24, 2].Value = @"m/s";
            ///合并通道列
            sheet.Cells.Merge(24, 2, 1, iWaveChnNum + 1);
            //波数据
            for (int i = 0; i < iWaveDataNum; i++)
            {
                //点数序号
                sheet.Cells[25 + i, 0].Value = i;
                //对应时间
                sheet.Cells[25 + i, 1].Value = i * iSampleInterval;
                //最后一列作为平均波列
                sheet.Cells[25 + i, iWaveChnNum + 2].Value = lstWaveData[0][i].ToString("0.######");
                // Point i goes to row 25+i: entry j+1 fills column j+2 and entry 0 fills the last
                // column. For example, with 2 channels, point 3 is in row 28, with CH1 in column
                // 2, CH2 in column 3 and the average in column 4. Every entry must hold at least
                // iWaveDataNum points.
                for (int j = 0; j < iWaveChnNum; j++)
                {
                    //波数据行
                    sheet.Cells[25 + i, j + 2].Value = lstWaveData[j + 1][i].ToString("0.######");
                }
            }

            //调整每一列的尺寸
            sheet.AutoFitColumns();
            // Sizes are fitted after every row is written, so the columns follow the widest
            // values.
            sheet.AutoFitRows();
            #endregion

        }


        
        /// <summary>
        /// 打开已保存的Excel
        /// </summary>
        /// <param name="wordPath">Excel路径</param>
        /// <returns></returns>
        private void OpenCurExcel(string wordPath)
        {
            //调用windows应用打开Excel
            Process excel = new Process();
            // The saved file's own path is the start target, shown maximized. The method returns
            // right after Start, without waiting.
            excel.StartInfo.FileName = wordPath;
            excel.StartInfo.WindowStyle = ProcessWindowStyle.Maximized;
            excel.Start();

        }

        /// <summary>
        /// 在临时目录生成Excel路径
        /// </summary>
        /// <param name="title">抬头</param>
        /// <param name="filename">文件名</param>
        /// <returns></returns>
        public bool ShowExportExcelDialog(string title,string filename)
        {
            //得到临时文件目录
            //获取当前系统的临时文件夹
            string tmp1 = Path.GetTempFileName();
            // The path is the temp directory, then the file name, a new GUID and ".xltm". For
            // example, "Result" becomes "<temp>Result<guid>.xltm".
            string strRealPath = Path.GetTempPath();
            _strExcelPath = strRealPath + filename + System.Guid.NewGuid().ToString() + ".xltm";

            // A new GUID is drawn until the path names no existing file.
            while (File.Exists(_strExcelPath))
            {
                _strExcelPath = strRealPath + filename + System.Guid.NewGuid().ToString() + ".xltm";
            }
            //创建空白文件
            File.Create(_strExcelPath).Close();
            // The empty file is created and closed before returning; an error during creation
            // propagates to the caller instead of returning false.
            return true;
        }

    }
}
