/*
 * Builds Word reports for the analysed pile-test files named in a list file, one report per
 * distinct engine name, then ends the process. GetProjectMessage reads the list and keeps the
 * paths that pass the analysis check. OK_click opens each kept file into a CAppFileController and
 * PRTWavePara pair, groups the pairs by CProjectMessagePara.EngineName, and for each group refills
 * the shared App.PRTExportDataMng before running the chosen report generator. Settings and data
 * pass through static App members, so the export manager must be cleared and filled for a group
 * before any generator runs. Every way of closing the window ends in Environment.Exit.
 */
using System;
using System.Collections.Generic;
using System.Windows;

namespace GARNOMEX
{
    public partial class ReportWindow : Window
    {
        public ReportWindow()
        {
            InitializeComponent();
        }

        /// <summary>
        /// 获取项目文件路径信息
        /// </summary>
        /// <returns></returns>
        private List<string> GetProjectMessage()
        {
            // lProject holds every line of the list file, blank lines included; lProjectIsAnalyse
            // holds only the lines that pass IsFileAnalyse, in file order.
            List<string> lProject = new List<string>();
            List<string> lProjectIsAnalyse = new List<string>();

            // 判断文件是否存在
            if (System.IO.File.Exists(App.ReportProjectFileTxtPath))
            {
                // 读取内容
                using (System.IO.FileStream fs = new System.IO.FileStream(App.ReportProjectFileTxtPath, System.IO.FileMode.Open, System.IO.FileAccess.Read))
                {
                    // The reader uses the system default code page unless the file starts with a
                    // byte order mark, in which case the mark decides the encoding.
                    using (System.IO.StreamReader sr = new System.IO.StreamReader(fs, System.Text.Encoding.Default, true))
                    {
                        //循环读取每行内容文字，存入列表中
                        sr.BaseStream.Seek(0, System.IO.SeekOrigin.Begin);
                        string strLine = sr.ReadLine();
                        // ReadLine returns null only at the end of the stream, so every line, even
                        // an empty one, becomes one entry.
                        while (strLine != null)
                        {
                            lProject.Add(strLine);
                            strLine = sr.ReadLine();
                        }
                    }
                }

                if (lProject.Count != 0)
                {
                    // 过滤推算文件
                    for (int j = 0; j < lProject.Count; j++)
                    {
                        // Only paths for which IsFileAnalyse returns true go on, so the result can
                        // be empty even when the list file has lines.
                        if (App.AppFile.IsFileAnalyse(lProject[j]) == true)
                            lProjectIsAnalyse.Add(lProject[j]);
                    }

                    // 获取文件类别
                    for (int i = 0; i < lProjectIsAnalyse.Count; i++)
                    {
                        // Each kept path is assigned to App.FileProject.OpenFile and GetPath is
                        // called on it in turn. The return of GetPath is not used, and after the
                        // loop App.FileProject is left on the last kept path.
                        App.FileProject.OpenFile = lProjectIsAnalyse[i];
                        App.FileProject.GetPath();
                    }
                }
            }

            // The list is empty when the list file is absent or when no line passes the check.
            return lProjectIsAnalyse;
        }

        /// <summary>
        /// 加载完成
        /// </summary>
        private void Window_Loaded(object sender, RoutedEventArgs e)
        {
            // 选择报表类型
            switch (App.PRTCurrentEReportType)
            {
                // Maps the current report type to the combo box index that OK_click reads back: 0
                // is single, 1 is project and 2 is unit statistics. Any other value leaves the
                // selection as it is.
                case EReportType.SingleReprot:
                    ReportType.SelectedIndex = 0;
                    break;
                case EReportType.ProjectReport:
                    ReportType.SelectedIndex = 1;
                    break;
                case EReportType.UnitStaticReport:
                    ReportType.SelectedIndex = 2;
                    break;
            }
        }

        /// <summary>
        /// 设置信息并打印
        /// </summary>
        private void OK_click(object sender, RoutedEventArgs e)
        {
            // The index is cast straight to ReportStandrad, so the item order in the combo box
            // must match the enum order. With nothing selected, the index is -1 and is cast as is.
            App.PRTPrintSetInfo.EReportStandrad = (ReportStandrad)StandradSelect.SelectedIndex;

            // This reverses the mapping in Window_Loaded. When no item is selected,
            // App.PRTCurrentEReportType keeps its earlier value.
            if (ReportType.SelectedIndex == 0)
            {
                App.PRTCurrentEReportType = EReportType.SingleReprot;
            }
            else if (ReportType.SelectedIndex == 1)
            {
                App.PRTCurrentEReportType = EReportType.ProjectReport;
            }
            else if (ReportType.SelectedIndex == 2)
            {
                App.PRTCurrentEReportType = EReportType.UnitStaticReport;
            }

            List<string> strListProject = GetProjectMessage();

            // With no analysed files, nothing is generated: FAIL goes to the console, and Close
            // raises Closed, whose handler ends the process.
            if (strListProject.Count == 0)
            {
                Console.WriteLine("FAIL");
                this.Close();
                return;
            }

            List<PRTWavePara> lpwp = new List<PRTWavePara>();
            List<CAppFileController> lacfc = new List<CAppFileController>();
            lacfc.Clear();
            lpwp.Clear();

            // lpwp and lacfc are filled in step, so index i refers to the same file in both lists;
            // the group loop below relies on this to pass matching pairs to the export manager.
            for (int i = 0; i < strListProject.Count; i++)
            {
                CAppFileController cacf = new CAppFileController();
                PRTWavePara _pwp = new PRTWavePara();

                string strFilePath = strListProject[i];
                cacf.OpenFile(strFilePath, true);
                _pwp.SetValue(cacf, false);

                lpwp.Add(_pwp);
                lacfc.Add(cacf);
            }

            int num = 0;
            List<string> strNameArry = new List<string>();

            // Collects each distinct EngineName once, in first-seen order. For the first item the
            // name is added at once, and the inner loop then finds it and skips a second add.
            // Example: the names A, B, A give strNameArry [A, B] and num 2.
            for (int i = 0; i < lpwp.Count; i++)
            {
                if (i == 0)
                {
                    num++;
                    strNameArry.Add(lpwp[i].CProjectMessagePara.EngineName);
                }

                bool IsEqual = true;
                for (int j = 0; j < strNameArry.Count; j++)
                {
                    if (strNameArry[j] == lpwp[i].CProjectMessagePara.EngineName)
                    {
                        IsEqual = false;
                        break;
                    }
                }

                if (IsEqual)
                {
                    num++;
                    strNameArry.Add(lpwp[i].CProjectMessagePara.EngineName);
                }
            }

            // The wait indicator stays up across all groups and is stopped only after the last
            // report.
            CustomWait.Start();

            string strMachineID = string.Empty;
            string engineName = string.Empty;
            string strPileID = string.Empty;
            for (int num2 = 0; num2 < strNameArry.Count; num2++)
            {
                CMyWord _CMyWord = new CMyWord();

                // The path is ReportModeFilePath, a backslash, the engine name, an underscore, the
                // current time as yyyyMMddHHmmss, then .doc.
                _CMyWord.StrDocFilePath = App.ReportModeFilePath + '\\' + strNameArry[num2] + "_" + System.DateTime.Now.ToString("yyyyMMddHHmmss") + ".doc";

                //查看情况需加载数据
                App.PRTExportDataMng.ClearValue();
                // The export manager is shared, so it is cleared for each group. Every file whose
                // EngineName equals this group's name is then added, in the same order to
                // LPRTWavePara and LPRTAppFile. strArry gets each added file's name and is added
                // as a single array for the group.
                List<string> strArry = new List<string>();
                strArry.Clear();
                for (int i = 0; i < lpwp.Count; i++)
                {
                    if (lpwp[i].CProjectMessagePara.EngineName == strNameArry[num2])
                    {
                        App.PRTExportDataMng.LPRTWavePara.Add(lpwp[i]);
                        App.PRTExportDataMng.LPRTAppFile.Add(lacfc[i]);
                        strArry.Add(System.IO.Path.GetFileName(strListProject[i]));
                    }
                }
                App.PRTExportDataMng.FilePath.Add(strArry.ToArray());

                App.PRTExportDataMng.SetLDataNode();
                App.PRTExportDataMng.CurrentSelectIndex = 0;
                App.PRTExportDataMng.SwithcProMessage();

                // Index 0 always exists because each group name came from at least one file in
                // lpwp. The print message is set from the group's first file.
                App.PRTWaveParaMsg.SetPrintMessageChange(App.PRTExportDataMng.LPRTWavePara[0]);

                // The single-pile report goes through App.ReportFileController with its own path
                // built the same way. The project and unit statistics reports first call
                // UpdatePileLengthAndWaveSpeed and then use the local CMyWord.
                if (App.PRTCurrentEReportType == EReportType.SingleReprot)
                {
                    App.ReportFileController.StrDocFilePath = App.ReportModeFilePath + '\\' + strNameArry[num2] + "_" + System.DateTime.Now.ToString("yyyyMMddHHmmss") + ".doc";
                    
                    App.ReportFileController.GengrateReport(App.PRTPrintSetInfo, App.PRTExportDataMng, "");
                }
                else if (App.PRTCurrentEReportType == EReportType.ProjectReport)
                {
                    App.PRTExportDataMng.UpdatePileLengthAndWaveSpeed();

                    _CMyWord.SetValue(App.PRTPrintSetInfo, App.PRTExportDataMng, "");
                    _CMyWord.GengrateProReport();
                }
                else if (App.PRTCurrentEReportType == EReportType.UnitStaticReport)
                {
                    App.PRTExportDataMng.UpdatePileLengthAndWaveSpeed();

                    _CMyWord.SetValue(App.PRTPrintSetInfo, App.PRTExportDataMng, "");
                    _CMyWord.GengrateUnitStatisticReport_Thread();
                }

                // The record fields come from the group's first file and are read after the report
                // is generated.
                strMachineID = App.PRTExportDataMng.LPRTWavePara[0].CProjectMessagePara.MachineID;
                engineName = App.PRTExportDataMng.LPRTWavePara[0].CProjectMessagePara.EngineName;
                strPileID = App.PRTExportDataMng.LPRTWavePara[0].CProjectMessagePara.StrPileID;

                if (strListProject.Count > 0)
                {
                    // If the first file has no engine name, one is taken from the group's first
                    // file path: the text after the last backslash, up to the first hyphen. For
                    // example, D:\data\B2-07 gives B2, and a name with no hyphen leaves engineName
                    // empty.
                    if (engineName == "")
                    {
                        string s = App.PRTExportDataMng.LPRTAppFile[0].StrFilePath;
                        string temp = s.Remove(0, s.LastIndexOf('\\') + 1);
                        if (temp.Contains("-"))
                        {
                            engineName = temp.Split('-')[0];
                        }
                    }
                    // A record is saved only in report mode, with code 1, 2 or 3 for single,
                    // project or unit statistics. It stores the group's first file path as the
                    // source and the CMyWord path as the report file.
                    if (App.IsReportMode && App.PRTCurrentEReportType == EReportType.SingleReprot)
                    {
                        AnalyseSaveRecord.SaveRecord(strMachineID, engineName, strPileID, App.PRTExportDataMng.LPRTAppFile[0].StrFilePath, _CMyWord.StrDocFilePath, 1);
                    }
                    else if (App.IsReportMode && App.PRTCurrentEReportType == EReportType.ProjectReport)
                    {
                        //保存检测记录
                        AnalyseSaveRecord.SaveRecord(strMachineID, engineName, strPileID, App.PRTExportDataMng.LPRTAppFile[0].StrFilePath, _CMyWord.StrDocFilePath, 2);
                    }
                    else if (App.IsReportMode && App.PRTCurrentEReportType == EReportType.UnitStaticReport)
                    {
                        //保存检测记录
                        AnalyseSaveRecord.SaveRecord(strMachineID, engineName, strPileID, App.PRTExportDataMng.LPRTAppFile[0].StrFilePath, _CMyWord.StrDocFilePath, 3);
                    }
                }
            }

            // After the last group, END goes to the console, and Close leads through Window_Closed
            // to the exit of the process.
            CustomWait.Stop();
            Console.WriteLine("END");
            this.Close();
        }

        /// <summary>
        /// 取消
        /// </summary>
        private void Cancel_click(object sender, RoutedEventArgs e)
        {
            // 关闭
            Window_Closed(null, null);
        }

        /// <summary>
        /// 窗口关闭
        /// </summary>
        private void Window_Closed(object sender, EventArgs e)
        {
            // This runs as the Closed handler and is also called directly from Cancel_click, so
            // cancelling ends the process without calling Close. Either way, CLOSE is written and
            // the application exits with code 0.
            Console.WriteLine("CLOSE");
            Environment.Exit(0);
        }
    }
}
