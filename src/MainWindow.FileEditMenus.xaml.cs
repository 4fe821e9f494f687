/*
 * WPF command handlers for the main window's File and Edit menus, in Execute/CanExecute pairs;
 * each CanExecute enables its command from App.AppFile.IsOpen, the current window kind
 * (App.PRTCurrentEWindowDefine) and a few extra flags. Save As writes the project data to a new
 * .PRT file, stamps the file with the test date and time, and logs the copy. Print preview and
 * print first build a Word document, either through CMyWord or through App.ReportFileController
 * with Spire.Doc. They convert it to XPS with Aspose.Words and register the package in
 * PackageStore under one shared URI ending in "bin"; the result goes to docViewer or a print
 * queue. Wave-edit commands set myMainView.curveStaff.BWaveMove and then EWaveMove to the
 * requested operation, and most of them record a redo-history item. Zoom commands store the rate
 * in App.PRTSystemSetData.Int32ZoonRate and call SetZoomCheck so that one menu item shows as
 * checked.
 */
using System;
using System.Collections.Generic;
using System.Drawing.Printing;
using System.IO;
using System.IO.Packaging;
using System.Printing;
using System.Threading;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Interop;
using System.Windows.Markup;
using System.Windows.Input;
using System.Windows.Xps;
using System.Windows.Xps.Packaging;
using System.Windows.Xps.Serialization;
using System.Net.Sockets;
using Spire.Doc;
using Aspose.Words;
using Aspose.Words.Saving;
using GARNOMEX.WordOffice;

namespace GARNOMEX
{
    /// <summary>
    /// MainWindow.xaml 的交互逻辑
    /// </summary>
    public partial class MainWindow : Window
    {
        #region 文件菜单

        /// <summary>
        /// 执行命令OnSaveAsFile(另存为RSM Loss档案文件_application)
        /// </summary>
        private void OnSaveAsFile(object sender, ExecutedRoutedEventArgs e)
        {
            // Builds the Save As dialog; the suggested name is the open project's name with
            // "_copy" before a new .PRT extension.
            Microsoft.Win32.SaveFileDialog saveFileDialog = new Microsoft.Win32.SaveFileDialog();
            saveFileDialog.Title = FindResource("RSM_SaveAs") as string;//另存为

            // Keeps only the text after the last backslash; with no backslash LastIndexOf gives
            // -1, so nothing is removed. Example: "D:\data\A-12.PRT" becomes "A-12.PRT".
            string strFile = App.FileProject.OpenFile.Remove(0, App.FileProject.OpenFile.LastIndexOf('\\') + 1);

            // Drops the extension and appends "_copy.PRT", so "A-12.PRT" becomes "A-12_copy.PRT";
            // the name must contain a '.', as Remove with -1 would throw.
            strFile = strFile.Remove(strFile.LastIndexOf('.'));
            strFile += "_copy.PRT";

            saveFileDialog.DefaultExt = "PRT";                         //打开文件的对话框中列出的默认文件类型
            saveFileDialog.Filter = "RSM Low Strain Files|*.PRT;";     //列出的文件类型为RSM低应变文件(.PRT)
            // Default target; replaced by the dialog's chosen name once the user confirms.
            string fileName = strFile;
            saveFileDialog.FileName    = strFile;   //如果用户没有指定任何文件，将在此变量返回默认的打开文件名。
            saveFileDialog.ValidateNames = true;         //保证点击特殊文件名时显示“文件名无效”的对话框
            // With AddExtension false the name is used exactly as typed, so a name entered without
            // ".PRT" is saved without it; OverwritePrompt asks before an existing file is
            // replaced.
            saveFileDialog.AddExtension  = false;
            saveFileDialog.CheckFileExists = false;
            saveFileDialog.CheckPathExists = false;
            saveFileDialog.CreatePrompt    = false;
            saveFileDialog.OverwritePrompt = true;
            saveFileDialog.ValidateNames   = true;       //保证点击特殊文件名时显示“文件名无效”的对话框

            if (saveFileDialog.ShowDialog() == true)
            {
                // When App.IsInput is set, the message control's UpdateValue runs and focus moves
                // to RankMode before anything is written, so whatever that call changes is part of
                // the saved data.
                if (App.IsInput)
                {
                    this.myMainView.messageControl.UpdateValue();
                    this.myMainView.RankMode.Focus();
                }
                // Nothing below runs if the dialog is cancelled; from here on fileName is the
                // user's choice.
                fileName = saveFileDialog.FileName;
                //显示状态栏信息
                UpdateStatusInfo(FindResource("RSM_SavingProjectFile") as string, 0);
                //写档案数据
                App.AppFile.SaveAsFile(App.PRTWaveParaMsg, fileName);

                   // Sets the new file's last-write time to the project's test date and time.
                   // TestDate and TestTime are joined with a space and parsed by
                   // Convert.ToDateTime with the current culture. The local time is then turned
                   // into UTC through DateTimeOffset. Any parse or file error is swallowed, and
                   // the file keeps the time it was written.
                   try
                   {
                       //文件创建时间
                       string strDate = App.PRTWaveParaMsg.CProjectMessagePara.TestDate;
                       string strTime = App.PRTWaveParaMsg.CProjectMessagePara.TestTime;
                       DateTimeOffset dtOff = new DateTimeOffset(Convert.ToDateTime(strDate + " " + strTime));
                       FileInfo fileInfo = new FileInfo(fileName);
                       fileInfo.LastWriteTimeUtc = dtOff.UtcDateTime;
                   }
                    catch (Exception)
                   {
                   }
                #region 记录记录

                // Gathers machine, engineer and pile identifiers for the save record written
                // below.
                string sMachineID = App.PRTWaveParaMsg.CProjectMessagePara.MachineID;


                string sEngName = App.PRTWaveParaMsg.CProjectMessagePara.EngineName;

                // When the project has no engineer name, it is taken from the opened file's name
                // as the text before the first '-'. Example: "A-12.PRT" gives "A"; without a
                // hyphen the name stays empty.
                if (sEngName == "")
                {
                    string strFile1 = App.FileProject.OpenFile;
                    string str = strFile1.Remove(0, strFile1.LastIndexOf('\\') + 1);
                    if (str.Contains("-"))
                    {
                        sEngName = str.Split(new char[] {'-'})[0];
                    }
                }
                string sPile = App.PRTWaveParaMsg.CProjectMessagePara.StrPileID;
                // Logs the copy with the source path (the still-open project) and the new path;
                // the last argument is passed as 0.
                AnalyseSaveRecord.SaveRecord(sMachineID, sEngName, sPile, App.FileProject.OpenFile, fileName, 0);

                    #endregion
                //显示状态栏信息
                UpdateStatusInfo(FindResource("RSM_SaveAsSuccess") as string, 0);
            }
        }

        /// <summary>
        /// 执行命令CanExecute_SaveAsfile(另存为RSM Loss档案文件_application)
        /// </summary>
        private void CanExecute_SaveAsfile(object sender, CanExecuteRoutedEventArgs e)
        {
            // Save As is available only while a project file is open.
            if (App.AppFile.IsOpen)
            {
                e.CanExecute = true;
            }
            else
            {
                e.CanExecute = false;
            }
        }
        /// <summary>
        ///系统设置
        /// </summary>
        private void OnSelectItem(object sender, ExecutedRoutedEventArgs e)
        {
            // Opens the system settings modally; the views are refreshed only when the dialog
            // reports bResult.
            SystemSet wnd = new SystemSet();
            wnd.Owner = this;
            wnd.ShowDialog();
            if (wnd.bResult)
            {
                // Flags the curve control to redraw its current view with the new settings.
                myMainView.curveStaff.UpdataCurrentDisplayView = true;
                if (App.PRTCurrentEWindowDefine == EWindowDefine.Main)  
                {
                    // The main view re-applies length precision using the dialog's
                    // iDecimalChangeType.
                    myMainView.messageControl.UpdateValueOfLength_Precision(wnd.iDecimalChangeType);
                }
                if (App.PRTCurrentEWindowDefine == EWindowDefine.Export)
                {
                    // In the export view the left panel gets the change type, while the right
                    // panel's overload takes no argument.
                    myReportView.ReportLeftMessage.UpdateValueOfLength_Precision(wnd.iDecimalChangeType);
                    myReportView.ReportRightMessage.UpdateValueOfLength_Precision();
                }
            }
        }
        /// <summary>
        ///系统设置
        /// </summary>
        private void CanExecute_SelectItem(object sender, CanExecuteRoutedEventArgs e)
        {
            e.CanExecute = true;
        }
        /// <summary>
        /// 打印设置
        /// </summary>
        private void OnPrintSettings(object sender, ExecutedRoutedEventArgs e)
        {
            // In the main window, SetPrintMessageChange is called with App.PRTWaveParaMsg as its
            // own argument before the print settings dialog opens.
            if (App.PRTCurrentEWindowDefine == EWindowDefine.Main)
            {
                App.PRTWaveParaMsg.SetPrintMessageChange(App.PRTWaveParaMsg);
            }
           
            PrintSet wnd = new PrintSet();
            wnd.Owner = this;
            wnd.ShowDialog();
        }
        /// <summary>
        /// 打印设置
        /// </summary>
        private void CanExecute_PrintSettings(object sender, CanExecuteRoutedEventArgs e)
        {
            e.CanExecute = true;
        }

        /// <summary>
        /// 最近文件
        /// </summary>
        private void OnRecentList(object sender, ExecutedRoutedEventArgs e)
        {
        }

        /// <summary>
        /// 最近文件
        /// </summary>
        private void CanExecute_RecentList(object sender, CanExecuteRoutedEventArgs e)
        {
            // The recent-files command is enabled only in the main window.
            if (App.PRTCurrentEWindowDefine == EWindowDefine.Main)
            {
                e.CanExecute = true;
            }
            else
            {
                e.CanExecute = false;
            }
        }
        /// <summary>
        /// 创建单位统计报告2_application
        /// </summary>
        private void OnUnitStatistic(object sender, System.Windows.Input.ExecutedRoutedEventArgs e)
        {
            // Builds the unit statistics report after the user confirms in the dialog shown by
            // DoExportReport; a false return ends the command with no changes.
            CMyWord oMysWords = new CMyWord();
            string saveFileTitle   = string.Empty;
            string exportStatistic = string.Empty;
            saveFileTitle = Application.Current.FindResource("RSM_GenerateStatisticalReports") as string;
            exportStatistic = Application.Current.FindResource("RSM_Exporting") as string;
            if (oMysWords.DoExportReport(saveFileTitle))
            {
                CustomWait.Start();
                UpdateStatusInfo(exportStatistic, 0);
                // Pile lengths and wave speeds are refreshed before SetValue copies the export
                // data into the report writer, so the report uses current values.
                App.PRTExportDataMng.UpdatePileLengthAndWaveSpeed();
                oMysWords.SetValue(App.PRTPrintSetInfo, App.PRTExportDataMng, "");
                // The report is generated on a separate thread, but Join makes the calling UI
                // thread wait until it ends. So ClearValue, stopping the wait indicator and the
                // success message all happen only after the report is finished.
                Thread thread = new Thread(oMysWords.GengrateUnitStatisticReport_Thread);
                thread.Start();
                thread.Join();
                oMysWords.ClearValue();
                CustomWait.Stop();
                UpdateStatusInfo(this.FindResource("RSM_ExportSuccess") as string, 0);
            }
        }

        /// <summary>
        /// 执行命令CanExecute_UnitStatistic(创建单位统计报告2_application)
        /// </summary>
        private void CanExecute_UnitStatistic(object sender, CanExecuteRoutedEventArgs e)
        {
            // Needs an open file and the export window.
            if (App.AppFile.IsOpen && App.PRTCurrentEWindowDefine == EWindowDefine.Export)
            {
                e.CanExecute = true;
            }
            else
            {
                e.CanExecute = false;
            }
        }


        /// <summary>
        /// 导出Excel
        /// </summary>
        public void ExportExcel(string title, List<PRTWavePara> lstPrtWavePara)
        {
            // Exports a list of wave records; nothing is written unless the dialog returns true.
            // The wait indicator wraps the export.
            CMyExcel oMyExcel = new CMyExcel();
            if (oMyExcel.ShowExportExcelDialog(title, Application.Current.FindResource("RSM_LowTestSourceTable") as string))
            {
                CustomWait.Start();
                UpdateStatusInfo(this.FindResource("RSM_Exporting") as string, 0);
                oMyExcel.DoExportExcel(lstPrtWavePara);
                CustomWait.Stop();
                UpdateStatusInfo(this.FindResource("RSM_ExportSuccess") as string, 0);
            }

        }
        /// <summary>
        /// Single-record overload; isSave is passed straight to DoExportExcel.
        /// </summary>
        public void ExportExcel(string title, PRTWavePara prtWavePara, bool isSave)
        {
            CMyExcel oMyExcel = new CMyExcel();
            if (oMyExcel.ShowExportExcelDialog(title, Application.Current.FindResource("RSM_LowTestSourceTable") as string))
            {
                CustomWait.Start();
                UpdateStatusInfo(this.FindResource("RSM_Exporting") as string, 0);
                oMyExcel.DoExportExcel(prtWavePara, isSave);
                CustomWait.Stop();
                UpdateStatusInfo(this.FindResource("RSM_ExportSuccess") as string, 0);
            }

        }
        /// <summary>
        /// 打印预览
        /// </summary>
        private void OnPrintPreView(object sender, ExecutedRoutedEventArgs e)
        {
            // Swaps the main panel for the document viewer; nothing in this method switches them
            // back.
            mainDockPanel.Visibility = Visibility.Hidden;
            docViewer.Visibility = Visibility.Visible;
            CustomWait.Start();
            // Project reports are rendered by CMyWord into a memory stream. Every other report
            // type goes through a temporary .docx file that LoadXps(string) converts.
            if (App.PRTCurrentEReportType == EReportType.ProjectReport)
            {
                // The elapsed time goes into the status bar in whole milliseconds: "f0" rounds, so
                // 1234.6 ms shows as "1235ms".
                DateTime t1 = DateTime.Now;
                CMyWord oMyWord = new CMyWord();
                MemoryStream oStream = new MemoryStream();
                // Export data is refreshed before SetValue hands it and the stream to CMyWord;
                // GengratePreviewProReport then fills oStream, which LoadXps reads.
                App.PRTExportDataMng.UpdatePileLengthAndWaveSpeed();
                oMyWord.SetValue(oStream, App.PRTPrintSetInfo, App.PRTExportDataMng);
                oMyWord.GengratePreviewProReport();
                LoadXps(oStream);
                UpdateStatusInfo((FindResource("RSM_ProjectSuccessElapsedTime")as string)
                    + (DateTime.Now - t1).TotalMilliseconds.ToString("f0")
                    + "ms", 0);
            }
            else
            {
                DateTime t1 = DateTime.Now;
                App.PRTExportDataMng.UpdatePileLengthAndWaveSpeed();
                // SetReportDic runs after the pile length and wave speed update and before the
                // controller builds the document from App.PRTExportDataMng.
                App.PRTExportDataMng.SetReportDic();
                Spire.Doc.Document document = App.ReportFileController.GetDocumentByData(App.PRTPrintSetInfo, App.PRTExportDataMng, "");
                // A new GUID gives each preview its own .docx under the TempImage folder of the
                // application base; this code neither creates that folder nor deletes the file.
                string strTemp = AppDomain.CurrentDomain.SetupInformation.ApplicationBase + "TempImage\\" + Guid.NewGuid().ToString() + ".docx";
                document.SaveToFile(strTemp, FileFormat.Docx);
                LoadXps(strTemp);
                UpdateStatusInfo((FindResource("RSM_SingleSuccessElapsedTime") as string)
                    + (DateTime.Now - t1).TotalMilliseconds.ToString("f0")
                    + "ms", 0);
            }
            CustomWait.Stop();
        }

        /// <summary>
        /// Loads the .docx with Aspose.Words and saves it as XPS into memory (MemoryOptimization
        /// trades speed for lower memory use). The stream then goes to the MemoryStream overload
        /// for display.
        /// </summary>
        public void LoadXps(string docFilePath)
        {
            Aspose.Words.Document doc = new Aspose.Words.Document(docFilePath);
            MemoryStream stream = new MemoryStream();
            XpsSaveOptions saveOptions = new XpsSaveOptions(SaveFormat.Xps) { MemoryOptimization = true };
            doc.Save(stream, saveOptions);
            LoadXps(stream);
        }
        /// <summary>
        /// Opens the XPS stream as a package and shows it in docViewer. The package is registered
        /// in PackageStore under the application base plus "bin", and XpsDocument resolves its
        /// parts through that URI.
        /// </summary>
        public void LoadXps(MemoryStream ms)
        {
            System.IO.Packaging.Package package = System.IO.Packaging.Package.Open(ms, FileMode.Open, FileAccess.ReadWrite);
            string curPath = AppDomain.CurrentDomain.SetupInformation.ApplicationBase + "bin";
            // The "bin" directory is created if it is missing before its path is turned into the
            // package URI.
            if (!new DirectoryInfo(curPath).Exists)
            {
                Directory.CreateDirectory(curPath);
            }
            Uri curPathUri = new Uri(curPath);
            // PackageStore.AddPackage throws if the URI is already registered, so the earlier
            // package, from a previous preview or print, is removed first; each call replaces that
            // registration.
            System.IO.Packaging.PackageStore.RemovePackage(curPathUri);
            System.IO.Packaging.PackageStore.AddPackage(curPathUri, package);
            XpsDocument doc = new XpsDocument(package, CompressionOption.Normal, curPathUri.AbsoluteUri);
            // The fixed document sequence is handed to the viewer before the XpsDocument is
            // closed, and the package stays registered in PackageStore.
            this.docViewer.Document = doc.GetFixedDocumentSequence();
            doc.Close();

        }
        /// <summary>
        /// 打印预览
        /// </summary>
        private void CanExecute_PrintPreView(object sender, CanExecuteRoutedEventArgs e)
        {
            if (App.PRTCurrentEWindowDefine == EWindowDefine.Export)
            {
                e.CanExecute = true;
            }
            else
            {
                e.CanExecute = false;
            }
        }
        /// <summary>
        /// 打印
        /// </summary>
        private void OnPrintExport(object sender, ExecutedRoutedEventArgs e)
        {
            // Printing starts only if the print dialog returns true, and then uses the queue
            // chosen there.
            PrintDialog pd = new PrintDialog();
            if (pd.ShowDialog() == true)
            {
                if (App.PRTCurrentEReportType == EReportType.ProjectReport)
                {
                    // Project report: CMyWord writes XPS directly into xpsMemoryStream, so no
                    // Word-to-XPS conversion is needed here.
                    CMyWord oMyWord = new CMyWord();
                    MemoryStream xpsMemoryStream = new MemoryStream();
                    App.PRTExportDataMng.UpdatePileLengthAndWaveSpeed();
                    oMyWord.SetValue(App.PRTPrintSetInfo, App.PRTExportDataMng, "");
                    oMyWord.PrintProReport(xpsMemoryStream);
                    System.IO.Packaging.Package p = System.IO.Packaging.Package.Open(xpsMemoryStream, FileMode.Open, FileAccess.ReadWrite);
                    // Same store URI as LoadXps, so printing and previewing replace each other's
                    // registered package.
                    Uri u = new Uri(AppDomain.CurrentDomain.SetupInformation.ApplicationBase + "bin");
                    System.IO.Packaging.PackageStore.RemovePackage(u);
                    System.IO.Packaging.PackageStore.AddPackage(u, p);
                    XpsDocument doc = new XpsDocument(p, CompressionOption.SuperFast, u.AbsoluteUri);
                    XpsDocumentWriter xw = PrintQueue.CreateXpsDocumentWriter(pd.PrintQueue);
                    // WriteAsync returns before printing finishes; the document is spooled to the
                    // selected queue in the background.
                    xw.WriteAsync(doc.GetFixedDocumentSequence());
                }
                else
                {
                    // Other report types follow the preview path: refresh the data, build the
                    // Spire document, save a GUID-named .docx under TempImage, and convert it to
                    // XPS with Aspose.
                    App.PRTExportDataMng.UpdatePileLengthAndWaveSpeed();
                    App.PRTExportDataMng.SetReportDic();
                    Spire.Doc.Document document = App.ReportFileController.GetDocumentByData(App.PRTPrintSetInfo, App.PRTExportDataMng, "");
                    string strTemp = AppDomain.CurrentDomain.SetupInformation.ApplicationBase + "TempImage\\" + Guid.NewGuid().ToString() + ".docx";
                    document.SaveToFile(strTemp, FileFormat.Docx);

                    Aspose.Words.Document doc = new Aspose.Words.Document(strTemp);
                    MemoryStream xpsMemoryStream = new MemoryStream();
                    XpsSaveOptions saveOptions = new XpsSaveOptions(SaveFormat.Xps) { MemoryOptimization = true };
                    doc.Save(xpsMemoryStream, saveOptions);
                    System.IO.Packaging.Package p = System.IO.Packaging.Package.Open(xpsMemoryStream, FileMode.Open, FileAccess.ReadWrite);
                    Uri u = new Uri(AppDomain.CurrentDomain.SetupInformation.ApplicationBase + "bin");
                    System.IO.Packaging.PackageStore.RemovePackage(u);
                    System.IO.Packaging.PackageStore.AddPackage(u, p);
                    // Unlike the project branch, which uses SuperFast, this package is opened with
                    // CompressionOption.Normal.
                    XpsDocument xpsdoc = new XpsDocument(p, CompressionOption.Normal, u.AbsoluteUri);
                    XpsDocumentWriter xw = PrintQueue.CreateXpsDocumentWriter(pd.PrintQueue);
                    xw.WriteAsync(xpsdoc.GetFixedDocumentSequence());

                    xpsdoc.Close();
                }
            }
        }

        /// <summary>
        /// 打印
        /// </summary>
        private void CanExecute_PrintExport(object sender, CanExecuteRoutedEventArgs e)
        {
            // Printing is offered only in the export window.
            if (App.PRTCurrentEWindowDefine == EWindowDefine.Export)
            {
                e.CanExecute = true;
            }
            else
            {
                e.CanExecute = false;
            }
        }

        /// <summary>
        /// 退出
        /// </summary>
        private void OnExit(object sender, ExecutedRoutedEventArgs e)
        {
            // Closes the main window, which ends the session through the window's normal closing
            // path.
            this.Close();
        }

     
        /// <summary>
        /// 退出
        /// </summary>
        private void CanExecute_Exit(object sender, CanExecuteRoutedEventArgs e)
        {
            e.CanExecute = true;
        }
        #endregion
        #region 编辑菜单

        /// <summary>
        /// 选择波恢复当前通道
        /// </summary>
        private void OnRecoverPreCHn(object sender, ExecutedRoutedEventArgs e)
        {
            // Asks for confirmation first; only OK restores the current channel.
            string strTip = this.FindResource("RSM_RestoreCurrentChan") as string;
            string strTitle = this.FindResource("RSM_Warning") as string;
            //如果选择"确定"按钮对话框返回MessageBoxResult.OK;如果选择"取消"按钮对话框返回MessageBoxResult.Cancel
            if (MessageBoxResult.OK == MessageBox.Show(this, strTip, strTitle, MessageBoxButton.OKCancel, MessageBoxImage.Warning))
            {
                // Requests the restore by setting BWaveMove and then EWaveMove, the pair every
                // wave edit in this region uses in this order; nothing is recorded in history.
                myMainView.curveStaff.BWaveMove = true;
                myMainView.curveStaff.EWaveMove = WaveMove.Recover;
            }
        }

        /// <summary>
        /// 选择波恢复当前通道
        /// </summary>
        private void CanExecute_RecoverPreCHn(object sender, CanExecuteRoutedEventArgs e)
        {
            // Enabled only with an open file in the main window.
            if (App.AppFile.IsOpen
                && App.PRTCurrentEWindowDefine == EWindowDefine.Main)
            {
                e.CanExecute = true;
            }
            else
            {
                e.CanExecute = false;
            }
        }

        /// <summary>
        /// 恢复所有通道的锤击波形_application
        /// </summary>
        private void OnRecoverAllCHn(object sender, ExecutedRoutedEventArgs e)
        {
            string strTip = this.FindResource("RSM_RestoreAllChan") as string;
            string strTitle = this.FindResource("RSM_Warning") as string;

            //如果选择"确定"按钮对话框返回MessageBoxResult.OK;如果选择"取消"按钮对话框返回MessageBoxResult.Cancel
            if (MessageBoxResult.OK == MessageBox.Show(this, strTip, strTitle, MessageBoxButton.OKCancel, MessageBoxImage.Warning))
            {
                // Besides requesting RecoverAll, resets the title to the open file and clears both
                // the undo and the redo lists, so no earlier edit can be replayed onto the
                // restored waves. It then rebuilds the parameter tree and refreshes the view.
                myMainView.curveStaff.BWaveMove = true;
                myMainView.curveStaff.EWaveMove = WaveMove.RecoverAll;
                UpdateTitle(App.FileProject.OpenFile);
                App.CommandHistoryItemList.Clear();
                App.CommandRedoHistoryItemList.Clear();
                myMainView.paraBar.InitialTreeNode(App.FileProject.FileDocumentPath, App.FileProject.FilePath,App.FileProject.IsFileAnalyse);
                this.RefreshView();
            }
        }

        /// <summary>
        /// 恢复所有通道的锤击波形_application
        /// </summary>
        private void CanExecute_RecoverAllCHn(object sender, CanExecuteRoutedEventArgs e)
        {
            // 本命令的快捷键是空格，参数框获得焦点时空格是输入的文字
            if (App.AppFile.IsOpen
                && App.PRTCurrentEWindowDefine == EWindowDefine.Main
                && !App.IsShortCutStop)
            {
                e.CanExecute = true;
            }
            else
            {
                e.CanExecute = false;
            }
        }

        /// <summary>
        /// 波拷贝
        /// </summary>
        private void OnWaveCopy(object sender, ExecutedRoutedEventArgs e)
        {
            // Copy only requests the operation; unlike the move commands it adds no history item.
            myMainView.curveStaff.BWaveMove = true;
            myMainView.curveStaff.EWaveMove = WaveMove.Copy;
        }

        /// <summary>
        /// 波拷贝
        /// </summary>
        private void CanExecute_WaveCopy(object sender, CanExecuteRoutedEventArgs e)
        {
            if (App.AppFile.IsOpen
                && App.PRTCurrentEWindowDefine == EWindowDefine.Main)
            {
                e.CanExecute = true;
            }
            else
            {
                e.CanExecute = false;
            }
        }

        /// <summary>
        /// 波粘贴
        /// </summary>
        private void OnWavePlaster(object sender, ExecutedRoutedEventArgs e)
        {
            // Paste requests the operation and, like copy, records no history.
            myMainView.curveStaff.BWaveMove = true;
            myMainView.curveStaff.EWaveMove = WaveMove.Plaster;
        }

        /// <summary>
        /// 波粘贴
        /// </summary>
        private void CanExecute_WavePlaster(object sender, CanExecuteRoutedEventArgs e)
        {
            if (App.AppFile.IsOpen
                   && App.PRTCurrentEWindowDefine == EWindowDefine.Main)
            {
                e.CanExecute = true;
            }
            else
            {
                e.CanExecute = false;
            }
        }

        /// <summary>
        /// 左移
        /// </summary>
        private void OnMoveLeft(object sender, ExecutedRoutedEventArgs e)
        {
            // The move request is followed by a redo-history item holding the operation type and
            // the selected wave index from Int32CurrentSelectWave; the two trailing arguments are
            // null.
            myMainView.curveStaff.BWaveMove = true;
            myMainView.curveStaff.EWaveMove = WaveMove.Left;
            this.SaveRedoHistoryItem(WaveOperationType.WaveMoveLeft,App.PRTWaveParaMsg.Int32CurrentSelectWave,null,null);
        }

        /// <summary>
        /// 左移
        /// </summary>
        private void CanExecute_MoveLeft(object sender, CanExecuteRoutedEventArgs e)
        {   
            if (App.AppFile.IsOpen
                 && App.PRTCurrentEWindowDefine == EWindowDefine.Main)
            {
                e.CanExecute = true;
            }
            else
            {
                e.CanExecute = false;
            }
        }

        /// <summary>
        /// 右移
        /// </summary>
        private void OnMoveright(object sender, ExecutedRoutedEventArgs e)
        {
            // Same pattern as the left move, with WaveMove.Right and WaveMoveright recorded in
            // history.
            myMainView.curveStaff.BWaveMove = true;
            myMainView.curveStaff.EWaveMove = WaveMove.Right;
            this.SaveRedoHistoryItem(WaveOperationType.WaveMoveright,App.PRTWaveParaMsg.Int32CurrentSelectWave, null, null);
        }

        /// <summary>
        /// 右移
        /// </summary>
        private void CanExecute_Moveright(object sender, CanExecuteRoutedEventArgs e)
        {
            if (App.AppFile.IsOpen
                 && App.PRTCurrentEWindowDefine == EWindowDefine.Main)
            {
                e.CanExecute = true;
            }
            else
            {
                e.CanExecute = false;
            }
        }
        /// <summary>
        /// wave上移
        /// </summary>
        private void OnWaveMoveUp(object sender, ExecutedRoutedEventArgs e)
        {
            // Upward move; the history item stores WaveMoveUp with the selected wave index.
            myMainView.curveStaff.BWaveMove = true;
            myMainView.curveStaff.EWaveMove = WaveMove.UP;

            this.SaveRedoHistoryItem(WaveOperationType.WaveMoveUp, App.PRTWaveParaMsg.Int32CurrentSelectWave, null, null);
        }

        /// <summary>
        /// wave上移
        /// </summary>
        private void CanExecute_WaveMoveUp(object sender, CanExecuteRoutedEventArgs e)
        {
            if (App.AppFile.IsOpen
                 && App.PRTCurrentEWindowDefine == EWindowDefine.Main)
            {
                e.CanExecute = true;
            }
            else
            {
                e.CanExecute = false;
            }

        }

        /// <summary>
        /// wave下移
        /// </summary>
        private void OnWaveMoveDown(object sender, ExecutedRoutedEventArgs e)
        {
            // Downward move, recorded as WaveMoveDown for the selected wave.
            myMainView.curveStaff.BWaveMove = true;
            myMainView.curveStaff.EWaveMove = WaveMove.Down;
            this.SaveRedoHistoryItem(WaveOperationType.WaveMoveDown, App.PRTWaveParaMsg.Int32CurrentSelectWave, null, null);
        }

        /// <summary>
        /// wave下移
        /// </summary>
        private void CanExecute_WaveMoveDown(object sender, CanExecuteRoutedEventArgs e)
        {
            if (App.AppFile.IsOpen
                 && App.PRTCurrentEWindowDefine == EWindowDefine.Main)
            {
                e.CanExecute = true;
            }
            else
            {
                e.CanExecute = false;
            }
        }

        /// <summary>
        /// wave反向
        /// </summary>
        private void OnWaveMoveReverse(object sender, ExecutedRoutedEventArgs e)
        {
            // Reverses the selected wave, recorded as WaveMoveReverse in history.
            myMainView.curveStaff.BWaveMove = true;
            myMainView.curveStaff.EWaveMove = WaveMove.Reverse;
            this.SaveRedoHistoryItem(WaveOperationType.WaveMoveReverse,App.PRTWaveParaMsg.Int32CurrentSelectWave, null, null);
        }

        /// <summary>
        /// wave反向
        /// </summary>
        private void CanExecute_WaveMoveReverse(object sender, CanExecuteRoutedEventArgs e)
        {
            if (App.AppFile.IsOpen
                 && App.PRTCurrentEWindowDefine == EWindowDefine.Main)
            {
                e.CanExecute = true;
            }
            else
            {
                e.CanExecute = false;
            }
        }

        /// <summary>
        /// wave延長
        /// </summary>
        private void OnWaveExtend(object sender, ExecutedRoutedEventArgs e)
        {
            // Extends the selected wave and records WaveExtend in history.
            myMainView.curveStaff.BWaveMove = true;
            myMainView.curveStaff.EWaveMove = WaveMove.Extend;
            this.SaveRedoHistoryItem(WaveOperationType.WaveExtend,App.PRTWaveParaMsg.Int32CurrentSelectWave, null, null);
        }

        /// <summary>
        /// wave延長
        /// </summary>
        private void CanExecute_WaveExtend(object sender, CanExecuteRoutedEventArgs e)
        {
            // Extend also needs a file that IsAnalyseFile reports false for.
            if (App.AppFile.IsOpen
                 && App.PRTCurrentEWindowDefine == EWindowDefine.Main
                 && !App.FileProject.IsAnalyseFile())
            {
                // Only a display point count of exactly 3 blocks extend; every other value,
                // including ones outside 0 to 3, leaves it enabled.
                if (App.PRTWaveParaMsg.Int32DisplayPointCount == 3)
                {
                    e.CanExecute = false;
                }
                else
                {
                    e.CanExecute = true;
                }
            }
            else
            {
                e.CanExecute = false;
            }
        }

        /// <summary>
        /// wave压缩
        /// </summary>
        private void OnWaveCompress(object sender, ExecutedRoutedEventArgs e)
        {
            // Compresses the selected wave and records WaveCompress in history.
            myMainView.curveStaff.BWaveMove = true;
            myMainView.curveStaff.EWaveMove = WaveMove.Compress;
            this.SaveRedoHistoryItem(WaveOperationType.WaveCompress,App.PRTWaveParaMsg.Int32CurrentSelectWave, null, null);
        }

        /// <summary>
        /// wave压缩
        /// </summary>
        private void CanExecute_WaveCompress(object sender, CanExecuteRoutedEventArgs e)
        {
            if (App.AppFile.IsOpen
                 && App.PRTCurrentEWindowDefine == EWindowDefine.Main
                 && !App.FileProject.IsAnalyseFile())
            {
                // Only a display point count of exactly 0 blocks compress, the counterpart of
                // extend's check for 3.
                if (App.PRTWaveParaMsg.Int32DisplayPointCount == 0)
                {
                    e.CanExecute = false;
                }
                else
                {
                    e.CanExecute = true;
                }
            }
            else
            {
                e.CanExecute = false;
            }
        }

        /// <summary>
        /// 设置波放大倍数
        /// </summary>
        /// <param name="data"></param>
        private void SetWaveAnplification(int data)
        {
            // Accepts any rate, while SetZoomCheck only knows 1 to 8; other values are stored but
            // leave the menu checks as they were.
            myMainView.curveStaff.BWaveMove = true;
            myMainView.curveStaff.EWaveMove = WaveMove.Zoom;
            App.PRTSystemSetData.Int32ZoonRate = data;
            SetZoomCheck(data);
        }

        /// <summary>
        /// 波放大倍数1倍
        /// </summary>
        private void OnWaveAmplificationFactorOne(object sender, ExecutedRoutedEventArgs e)
        {
            // Fixed-rate zoom: requests a zoom, stores rate 1 in the system settings and checks
            // the matching menu item; the other numbered handlers differ only in the rate.
            myMainView.curveStaff.BWaveMove = true;
            myMainView.curveStaff.EWaveMove = WaveMove.Zoom;
            App.PRTSystemSetData.Int32ZoonRate = 1;

            SetZoomCheck(1);
        }

        /// <summary>
        /// 波放大倍数1倍
        /// </summary>
        private void CanExecute_WaveAmplificationFactorOne(object sender, CanExecuteRoutedEventArgs e)
        {
            // Each zoom factor is enabled with an open file in the main window.
            if (App.AppFile.IsOpen
                 && App.PRTCurrentEWindowDefine == EWindowDefine.Main)
            {
                e.CanExecute = true;
            }
            else
            {
                e.CanExecute = false;
            }
        }

        /// <summary>
        /// 波放大倍数2倍
        /// </summary>
        private void OnWaveAmplificationFactorTwo(object sender, ExecutedRoutedEventArgs e)
        {
            // Rate 2; SetZoomCheck maps it to FiveMI.
            myMainView.curveStaff.BWaveMove = true;
            myMainView.curveStaff.EWaveMove = WaveMove.Zoom;
            App.PRTSystemSetData.Int32ZoonRate = 2;

            SetZoomCheck(2);
        }

        /// <summary>
        /// 波放大倍数2倍
        /// </summary>
        private void CanExecute_WaveAmplificationFactorTwo(object sender, CanExecuteRoutedEventArgs e)
        {
            if (App.AppFile.IsOpen
                 && App.PRTCurrentEWindowDefine == EWindowDefine.Main)
            {
                e.CanExecute = true;
            }
            else
            {
                e.CanExecute = false;
            }
        }

        /// <summary>
        /// 波放大倍数3倍
        /// </summary>
        private void OnWaveAmplificationFactorThree(object sender, ExecutedRoutedEventArgs e)
        {
            // Rate 3, which maps to SevenMI.
            myMainView.curveStaff.BWaveMove = true;
            myMainView.curveStaff.EWaveMove = WaveMove.Zoom;
            App.PRTSystemSetData.Int32ZoonRate = 3;

            SetZoomCheck(3);
        }

        /// <summary>
        /// 波放大倍数3倍
        /// </summary>
        private void CanExecute_WaveAmplificationFactorThree(object sender, CanExecuteRoutedEventArgs e)
        {
            if (App.AppFile.IsOpen
                 && App.PRTCurrentEWindowDefine == EWindowDefine.Main)
            {
                e.CanExecute = true;
            }
            else
            {
                e.CanExecute = false;
            }
        }

        /// <summary>
        /// Rate 4, which maps to TenMI.
        /// </summary>
        private void OnWaveAmplificationFactorFour(object sender, ExecutedRoutedEventArgs e)
        {
            myMainView.curveStaff.BWaveMove = true;
            myMainView.curveStaff.EWaveMove = WaveMove.Zoom;
            App.PRTSystemSetData.Int32ZoonRate = 4;

            SetZoomCheck(4);
        }

        /// <summary>
        /// 波放大倍数4倍
        /// </summary>
        private void CanExecute_WaveAmplificationFactorFour(object sender, CanExecuteRoutedEventArgs e)
        {
            if (App.AppFile.IsOpen
                 && App.PRTCurrentEWindowDefine == EWindowDefine.Main)
            {
                e.CanExecute = true;
            }
            else
            {
                e.CanExecute = false;
            }
        }

        /// <summary>
        /// Rate 5, which maps to TFMI.
        /// </summary>
        private void OnWaveAmplificationFactorFive(object sender, ExecutedRoutedEventArgs e)
        {
            myMainView.curveStaff.BWaveMove = true;
            myMainView.curveStaff.EWaveMove = WaveMove.Zoom;
            App.PRTSystemSetData.Int32ZoonRate = 5;

            SetZoomCheck(5);
        }

        /// <summary>
        /// 波放大倍数5倍
        /// </summary>
        private void CanExecute_WaveAmplificationFactorFive(object sender, CanExecuteRoutedEventArgs e)
        {
            if (App.AppFile.IsOpen
                 && App.PRTCurrentEWindowDefine == EWindowDefine.Main)
            {
                e.CanExecute = true;
            }
            else
            {
                e.CanExecute = false;
            }
        }

        /// <summary>
        /// Rate 6, which maps to TTenMI.
        /// </summary>
        private void OnWaveAmplificationFactorSix(object sender, ExecutedRoutedEventArgs e)
        {
            myMainView.curveStaff.BWaveMove = true;
            myMainView.curveStaff.EWaveMove = WaveMove.Zoom;
            App.PRTSystemSetData.Int32ZoonRate = 6;

            SetZoomCheck(6);
        }

        /// <summary>
        /// 波放大倍数6倍
        /// </summary>
        private void CanExecute_WaveAmplificationFactorSix(object sender, CanExecuteRoutedEventArgs e)
        {
            if (App.AppFile.IsOpen
                 && App.PRTCurrentEWindowDefine == EWindowDefine.Main)
            {
                e.CanExecute = true;
            }
            else
            {
                e.CanExecute = false;
            }
        }

        /// <summary>
        /// Rate 7, which maps to THTenMI.
        /// </summary>
        private void OnWaveAmplificationFactorSeven(object sender, ExecutedRoutedEventArgs e)
        {
            myMainView.curveStaff.BWaveMove = true;
            myMainView.curveStaff.EWaveMove = WaveMove.Zoom;
            App.PRTSystemSetData.Int32ZoonRate = 7;

            SetZoomCheck(7);
        }

        /// <summary>
        /// 波放大倍数7倍
        /// </summary>
        private void CanExecute_WaveAmplificationFactorSeven(object sender, CanExecuteRoutedEventArgs e)
        {
            if (App.AppFile.IsOpen
                 && App.PRTCurrentEWindowDefine == EWindowDefine.Main)
            {
                e.CanExecute = true;
            }
            else
            {
                e.CanExecute = false;
            }
        }

        /// <summary>
        /// Rate 8, the last case SetZoomCheck handles, which maps to DefineY.
        /// </summary>
        private void OnWaveAmplificationFactorEight(object sender, ExecutedRoutedEventArgs e)
        {
            myMainView.curveStaff.BWaveMove = true;
            myMainView.curveStaff.EWaveMove = WaveMove.Zoom;
            App.PRTSystemSetData.Int32ZoonRate = 8;

            SetZoomCheck(8);
        }

        /// <summary>
        /// 波放大倍数8倍
        /// </summary>
        private void CanExecute_WaveAmplificationFactorEight(object sender, CanExecuteRoutedEventArgs e)
        {
            if (App.AppFile.IsOpen
                 && App.PRTCurrentEWindowDefine == EWindowDefine.Main)
            {
                e.CanExecute = true;
            }
            else
            {
                e.CanExecute = false;
            }
        }

        /// <summary>
        /// Makes the menu checks act like radio buttons: rate n checks the nth item of TwoMI,
        /// FiveMI, SevenMI, TenMI, TFMI, TTenMI, THTenMI, DefineY and clears the rest. Example: 3
        /// checks SevenMI only. A value outside 1 to 8 matches no case and changes nothing.
        /// </summary>
        public void SetZoomCheck(int data)
        {
            switch(data)
            {
                // Rate 1 checks the first item, TwoMI.
                case 1:
                    TwoMI.IsChecked = true;
                    FiveMI.IsChecked = false;
                    SevenMI.IsChecked = false;
                    TenMI.IsChecked = false;
                    TFMI.IsChecked = false;
                    TTenMI.IsChecked = false;
                    THTenMI.IsChecked = false;
                    DefineY.IsChecked = false;
                    break;
                case 2:
                    TwoMI.IsChecked = false;
                    FiveMI.IsChecked = true;
                    SevenMI.IsChecked = false;
                    TenMI.IsChecked = false;
                    TFMI.IsChecked = false;
                    TTenMI.IsChecked = false;
                    THTenMI.IsChecked = false;
                    DefineY.IsChecked = false;
                    break;
                case 3:
                    TwoMI.IsChecked = false;
                    FiveMI.IsChecked = false;
                    SevenMI.IsChecked = true;
                    TenMI.IsChecked = false;
                    TFMI.IsChecked = false;
                    TTenMI.IsChecked = false;
                    THTenMI.IsChecked = false;
                    DefineY.IsChecked = false;
                    break;
                case 4:
                    TwoMI.IsChecked = false;
                    FiveMI.IsChecked = false;
                    SevenMI.IsChecked = false;
                    TenMI.IsChecked = true;
                    TFMI.IsChecked = false;
                    TTenMI.IsChecked = false;
                    THTenMI.IsChecked = false;
                    DefineY.IsChecked = false;
                    break;
                case 5:
                    TwoMI.IsChecked = false;
                    FiveMI.IsChecked = false;
                    SevenMI.IsChecked = false;
                    TenMI.IsChecked = false;
                    TFMI.IsChecked = true;
                    TTenMI.IsChecked = false;
                    THTenMI.IsChecked = false;
                    DefineY.IsChecked = false;
                    break;
                case 6:
                    TwoMI.IsChecked = false;
                    FiveMI.IsChecked = false;
                    SevenMI.IsChecked = false;
                    TenMI.IsChecked = false;
                    TFMI.IsChecked = false;
                    TTenMI.IsChecked = true;
                    THTenMI.IsChecked = false;
                    DefineY.IsChecked = false;
                    break;
                case 7:
                    TwoMI.IsChecked = false;
                    FiveMI.IsChecked = false;
                    SevenMI.IsChecked = false;
                    TenMI.IsChecked = false;
                    TFMI.IsChecked = false;
                    TTenMI.IsChecked = false;
                    THTenMI.IsChecked = true;
                    DefineY.IsChecked = false;
                    break;
                // Rate 8 checks DefineY, the last item.
                case 8:
                    TwoMI.IsChecked = false;
                    FiveMI.IsChecked = false;
                    SevenMI.IsChecked = false;
                    TenMI.IsChecked = false;
                    TFMI.IsChecked = false;
                    TTenMI.IsChecked = false;
                    THTenMI.IsChecked = false;
                    DefineY.IsChecked = true;
                    break;
            }
        }
        #endregion
        #region 视图菜单

        #endregion
    }
}
