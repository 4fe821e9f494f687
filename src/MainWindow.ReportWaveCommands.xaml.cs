/*
 * Implements MainWindow's command handlers for three jobs: exporting report and waveform images as
 * EMF files, switching between the analysis (Main) page and the report (Export) page, and editing
 * the current waveform with undo and redo. Each command is a pair of handlers: an Executed handler
 * and a CanExecute handler. Every CanExecute handler except the exit one checks
 * App.PRTCurrentEWindowDefine, so report exports run only on the Export page and wave edits only
 * on the Main page. Shared state is held in static App members: the export data
 * (PRTExportDataMng), the print settings (PRTPrintSetInfo), the current wave (PRTWaveParaMsg) and
 * two history lists that these handlers trim to ten entries. Exports build a CMyWord or a
 * PRTCurveSimple/PRTModel pair, draw to a chosen or derived path, and report the elapsed
 * milliseconds in the status bar.
 */
using System;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media.Imaging;
using System.Windows.Threading;

namespace GARNOMEX
{
    /// <summary>
    /// MainWindow.xaml 的交互逻辑
    /// </summary>
    public partial class MainWindow : Window
    {
        #region 报告命令
        //导出图片
        private void OnExportEMFImage(object sender, ExecutedRoutedEventArgs e)
        {
            //检查选中
            if (IsNoneFileChecked(App.PRTExportDataMng))
            {
                // Nothing is exported when no file is checked; the user gets an information box
                // and the handler returns before any dialog appears.
                string sMsg = this.FindResource("IXREMEX_SelectAtLeastOneFile") as string;
                MessageBox.Show(this, sMsg, null, MessageBoxButton.OK, MessageBoxImage.Information);
                return;
            }
            // The status prefix depends on the report type and falls back to the single-report
            // text for any other type.
            string strModuloInfomation = string.Empty;
            strModuloInfomation = this.FindResource("IXREMEX_GenerateSinglePic") as string;
            if (App.PRTCurrentEReportType == EReportType.ProjectReport)
            {
                strModuloInfomation = this.FindResource("IXREMEX_GenerateProPic") as string;
            }
            else if (App.PRTCurrentEReportType == EReportType.SingleReprot)
            {
                strModuloInfomation = this.FindResource("IXREMEX_GenerateSinglePic") as string;
            }

            // Uses the node at CurrentSelectIndex as the basis for the suggested name, so that
            // index must be within LDataNode.
            string sFileName = App.PRTExportDataMng.LDataNode.ToArray()[App.PRTExportDataMng.CurrentSelectIndex].FileName;
            // Strips the extension from the file name and adds a prefix, so "P12.dat" becomes
            // "Single_P12". The name must contain a dot, because LastIndexOf returns -1 otherwise.
            sFileName = "Single_" + sFileName.Remove(sFileName.LastIndexOf('.'));
            // Only when DoExportReport returns true does the rest run; its StrDocFilePath is then
            // read as the target path.
            if (App.ReportFileController.DoExportReport(strModuloInfomation, sFileName, "ImageType"))
            {
                // Keeps only the text after the last dot of the chosen path. For example,
                // "D:\out\P12.emf" yields "emf"; this value is passed to GengrateReport to select
                // the output format.
                string m_strExtension = App.ReportFileController.StrDocFilePath.Remove(0, App.ReportFileController.StrDocFilePath.LastIndexOf('.') + 1);
                CustomWait.Start();
                // The start time is taken before generation, so the elapsed time reported below
                // covers only the generation work and not the dialog.
                DateTime timeStartTimeConsumingTest = DateTime.Now;
                try
                {
                    if (App.PRTCurrentEReportType == EReportType.ProjectReport)
                    {
                        // A JSON round trip gives a separate PrintSetInfo. The margin and spacing
                        // overrides below therefore change only this export and leave
                        // App.PRTPrintSetInfo as it was.
                        PrintSetInfo printSetInfo = Newtonsoft.Json.JsonConvert.DeserializeObject<PrintSetInfo>(Newtonsoft.Json.JsonConvert.SerializeObject(App.PRTPrintSetInfo));
                        printSetInfo.ProjectWaveInterval = 1;
                        printSetInfo.PageUpmargin = 1;
                        printSetInfo.PageLeftMargin = 1;
                        printSetInfo.PageDownMargin = 1;
                        printSetInfo.PageRightMargin = 1;
                        printSetInfo.PageNumberHeight = 0;
                        // The page-number band is 10 when the project name is shown and 5
                        // otherwise; the 0 set just above does not survive either branch.
                        if (printSetInfo.BPIsShowProjectName == true)
                        {
                            printSetInfo.PageNumberHeight = 10;
                        }
                        else
                        {
                            printSetInfo.PageNumberHeight = 5;
                        }
                        printSetInfo.FooterDistance = 0;
                        printSetInfo.HeaderDistance = 0;
                        printSetInfo.LineSpacing = 0;
                        // The vector picture is drawn from the modified settings and the current
                        // export data. UpdatePileLengthAndWaveSpeed is called before SetValue so
                        // the data passed in carries updated pile length and wave speed.
                        CMyWord myWord = new CMyWord(printSetInfo);
                        MemoryStream stream = new MemoryStream();
                        App.PRTExportDataMng.UpdatePileLengthAndWaveSpeed();
                        myWord.SetValue(stream, App.PRTExportDataMng);
                        // The page index passed here is -1, whereas the single-pile export below
                        // passes CurrentSelectIndex and the batch export passes each loop index.
                        myWord.GengratePreviewProReportvectorgraph(App.ReportFileController.StrDocFilePath, -1);
                        CustomWait.Stop();
                        string sFileSuccess = this.FindResource("IXREMEX_SuccessElapsedTime") as string;
                        // The elapsed time is formatted with "f0", so 1234.6 ms is shown as
                        // "1235ms".
                        UpdateStatusInfo(strModuloInfomation + sFileSuccess + (DateTime.Now - timeStartTimeConsumingTest).TotalMilliseconds.ToString("f0") + "ms");
                    }
                    else if (App.PRTCurrentEReportType == EReportType.SingleReprot)
                    {
                        // Single reports take the shared print settings unchanged; success or
                        // failure is decided by the boolean that GengrateReport returns.
                        App.PRTExportDataMng.UpdatePileLengthAndWaveSpeed();
                        if (App.ReportFileController.GengrateReport(App.PRTPrintSetInfo, App.PRTExportDataMng, m_strExtension))
                        {
                            CustomWait.Stop();
                            string sFileSuccess = this.FindResource("IXREMEX_SuccessElapsedTime") as string;
                            UpdateStatusInfo(strModuloInfomation + sFileSuccess + (DateTime.Now - timeStartTimeConsumingTest).TotalMilliseconds.ToString("f0") + "ms");
                        }
                        else
                        {
                            CustomWait.Stop();
                            string sFileFailed = this.FindResource("IXREMEX_ExportFail") as string;
                            MessageBox.Show(this, sFileFailed, null, MessageBoxButton.OK, MessageBoxImage.Error);
                        }
                    }
                }
                catch (Exception)
                {
                    // Any exception from either branch stops the wait indicator and shows the
                    // generic export-failure box. The exception details are not shown or logged.
                    CustomWait.Stop();
                    string sFileFailed = this.FindResource("IXREMEX_ExportFail") as string;
                    MessageBox.Show(this, sFileFailed, null, MessageBoxButton.OK, MessageBoxImage.Error);
                }
            }
        }

        /// <summary>
        /// Enabled only on the Export page; no open-file check is made here.
        /// </summary>
        private void CanExecute_ExportEMFImage(object sender, CanExecuteRoutedEventArgs e)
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

        //导出单张波形图
        private void OnSingleImageBmp(object sender, ExecutedRoutedEventArgs e)
        {
            //检查选中
            if (IsNoneFileChecked(App.PRTExportDataMng))
            {
                // This uses the same empty-selection guard as the EMF report export.
                string sMsg = this.FindResource("IXREMEX_SelectAtLeastOneFile") as string;
                MessageBox.Show(this, sMsg, null, MessageBoxButton.OK, MessageBoxImage.Information);
                return;
            }

            if (App.PRTCurrentEReportType == EReportType.ProjectReport)//导出工程波形图
            {
                // In batch mode one EMF file per wave is written into the project folder and no
                // dialog is shown. Exceptions are written to the status bar and the log, and the
                // finally block stops the wait indicator on every path.
                if (App.PRTPrintSetInfo.IsAllowBatchExportOfSinglePilePictures)//是否批量导出
                {
                    try
                    {
                        CustomWait.Start();
                        ExportAllProWaveBmp();
                    }
                    catch (Exception exception)
                    {
                        string sException = this.FindResource("IXREMEX_ExportProRptFail") as string;
                        UpdateStatusInfo(sException);
                        LogHelper.WriteLog(sException, exception);
                    }
                    finally
                    {
                        CustomWait.Stop();
                    }
                }
                else
                {
                    // In the non-batch path an empty status prefix is passed to DoExportReport,
                    // unlike the EMF report export.
                    string strModuloInfomation = string.Empty;

                    string sFileName = App.PRTExportDataMng.LDataNode.ToArray()[App.PRTExportDataMng.CurrentSelectIndex].FileName;
                    sFileName = "Single_" + sFileName.Remove(sFileName.LastIndexOf('.'));
                    // The suggested name is built the same way as in OnExportEMFImage and has the
                    // same requirement of a dot in the file name.
                    if (App.ReportFileController.DoExportReport(strModuloInfomation, sFileName, "ImageType"))
                    {
                        CustomWait.Start();
                        try
                        {
                            if (App.PRTCurrentEReportType == EReportType.ProjectReport)
                            {
                                //导出工程波形图
                                DateTime timeStartTimeConsumingTest = DateTime.Now;
                                // This uses the parameterless CMyWord and passes
                                // App.PRTPrintSetInfo directly to SetValue, so no margin overrides
                                // are applied here. Only the currently selected pile's page is
                                // drawn.
                                CMyWord myWord = new CMyWord();
                                MemoryStream stream = new MemoryStream();
                                App.PRTExportDataMng.UpdatePileLengthAndWaveSpeed();
                                myWord.SetValue(stream, App.PRTPrintSetInfo, App.PRTExportDataMng);
                                myWord.GengratePreviewProReportvectorgraph(App.ReportFileController.StrDocFilePath, App.PRTExportDataMng.CurrentSelectIndex);

                                // The written file is opened right after drawing and before the
                                // status update; OpenCurPic swallows its own errors.
                                this.OpenCurPic(App.ReportFileController.StrDocFilePath);

                                string sOpenSuccess = this.FindResource("IXREMEX_ExportProRptFailSuccess") as string;
                                // The elapsed milliseconds are appended between the success text
                                // and a localized millisecond suffix.
                                this.UpdateStatusInfo(sOpenSuccess + ((DateTime.Now - timeStartTimeConsumingTest).TotalMilliseconds.ToString("f0") + this.FindResource("IXREMEX_Millisecond")));
                                CustomWait.Stop();
                            }
                        }
                        catch (Exception ex)
                        {
                            CustomWait.Stop();
                            string sFileFailed = (this.FindResource("IXREMEX_ExportFail") as string) + ex.Message.ToString();
                            MessageBox.Show(this, sFileFailed, null, MessageBoxButton.OK, MessageBoxImage.Error);
                        }
                    }
                }
            }
            else if (App.PRTCurrentEReportType == EReportType.SingleReprot)//导出单根桩基波形图
            {
                // For single reports the dialog-based exporter is used in mode 1, which names the
                // file after the selected report node.
                ExportSingleWaveBmp(this.FindResource("IXREMEX_ExportSinglePic") as string, 1);
            }
        }
        /// <summary>
        /// 以EMF格式导出工程报告中所有波形
        /// </summary>
        private void ExportAllProWaveBmp()
        {
            // Writes one EMF per wave into the open project's document folder and overwrites the
            // status text as it goes.
            string sName = "";
            // FileOpenDocumentIndex is used as a 1-based index, so document 1 maps to
            // FileDocumentPath[0].
            String sFilePath = App.FileProject.FileDocumentPath[App.FileProject.FileOpenDocumentIndex - 1] + @"\";

            string sMessage = this.FindResource("IXREMEX_ExportingPic") as string;
            UpdateStatusInfo(sMessage);

            // The loop runs over LPRTWavePara but reads LPRTAppFile at the same index. LPRTAppFile
            // must therefore have at least as many entries as LPRTWavePara.
            for (int i = 0; i < App.PRTExportDataMng.LPRTWavePara.Count; i++)
            {
                String strFileFullPath = App.PRTExportDataMng.LPRTAppFile[i].StrFilePath;
                //报告名称
                string sPRTReportName = this.FindResource("GARNOMEXRpt") as string;
                // The file name is the localized report prefix plus the source file name without
                // folder or extension. For example, "D:\data\P3.dat" gives prefix + "P3" + ".emf".
                sName = sPRTReportName + Path.GetFileName(strFileFullPath.Remove(strFileFullPath.LastIndexOf('.')));
                sName += ".emf";

                PrintSetInfo printSetInfo;
                // Each wave gets its own copy of the print settings and its own CMyWord, so
                // nothing drawn for one wave carries state into the next.
                printSetInfo = Newtonsoft.Json.JsonConvert.DeserializeObject<PrintSetInfo>(Newtonsoft.Json.JsonConvert.SerializeObject(App.PRTPrintSetInfo));

                CMyWord myWord = new CMyWord(printSetInfo);
                MemoryStream stream = new MemoryStream();
                App.PRTExportDataMng.UpdatePileLengthAndWaveSpeed();
                myWord.SetValue(stream, App.PRTExportDataMng);
                // Passing the loop index i selects which pile's page is drawn into that wave's
                // file.
                myWord.GengratePreviewProReportvectorgraph(sFilePath + sName, i);
            }

            // The completion message ends with the folder path, so the user can see where the
            // files were written.
            string sCompleteMessage = this.FindResource("IXREMEX_BulkExportSinglePicSuccess") as string;
            UpdateStatusInfo(sCompleteMessage + sFilePath);
        }
        /// <summary>
        /// The same Export-page gate as CanExecute_ExportEMFImage.
        /// </summary>
        private void CanExecute_SingleImageBmp(object sender, CanExecuteRoutedEventArgs e)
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
        #endregion
        #region 切换页面命令

        /// <summary>
        /// 切换到主界面
        /// </summary>
        private void SwitchToMainWindow()
        {
            // This does nothing when the Main page is already active. Otherwise it clears the
            // report grid's items, restores the wave's print message and resets the length
            // precision display to 0.
            if (App.PRTCurrentEWindowDefine != EWindowDefine.Main)
            {
                App.PRTCurrentEWindowDefine = EWindowDefine.Main;
                myReportView.ReportRightMessage.gDagaGrid.ItemsSource = null;
                App.PRTWaveParaMsg.RecoverPrintMessage();
                myMainView.messageControl.UpdateValueOfLength_Precision(0);
            }
        }


        /// <summary>
        /// 切换到报告界面
        /// </summary>
        private void SwitchToReportWindow()
        {
            // The switch is logged with the current time each time it is requested, even when the
            // page is already Export.
            LogHelper.WriteLog("切换到报告界面" + DateTime.Now.ToString());
            if (App.PRTCurrentEWindowDefine != EWindowDefine.Export)
            {
                // The window state is set before the export data is rebuilt. The block runs once
                // per entry into Export, not on repeated requests.
                App.PRTCurrentEWindowDefine = EWindowDefine.Export;

                // SetValue and SetLDataNode are called in this order before LDataNode is handed to
                // the report view's RefreshNode.
                App.PRTExportDataMng.SetValue();
                App.PRTExportDataMng.SetLDataNode();

                myReportView.ReportRightMessage.RefreshNode(App.PRTExportDataMng.LDataNode);
                // SetPrintMessageChange receives the same PRTWaveParaMsg object it is called on.
                App.PRTWaveParaMsg.SetPrintMessageChange(App.PRTWaveParaMsg);

                //初始化报告
                if (!App.IsInitReport)
                {
                    InitReport();
                }
            }
        }
        /// <summary>
        /// 初始化Report
        /// </summary>
        private void InitReport()
        {
            // Two threads are started and not joined. The try covers only creating and starting
            // them, while the thread bodies run later on their own threads.
            try
            {
                Thread spireInitThread = new Thread(InitSpireDocument);
                spireInitThread.Start();

                Thread proInitThread = new Thread(InitProjectReport);
                proInitThread.Start();
            }
            catch (Exception)
            {

            }
            // The flag is set after the try whether or not starting the threads succeeded, so
            // SwitchToReportWindow calls InitReport only while App.IsInitReport is still false.
            App.IsInitReport = true;
        }
        /// <summary>
        /// 初始化spire
        /// </summary>
        private void InitSpireDocument()
        {
            // Loads the single-report document with id 0 and saves it as HTML into a memory stream
            // that is then discarded. The only effect is the work done inside Spire.Doc.
            Spire.Doc.Document document = CReportController.GetDocumentById(0, EReportType.SingleReprot);
            MemoryStream mem = new MemoryStream();
            document.SaveToFile(mem, Spire.Doc.FileFormat.Html);
        }
        /// <summary>
        /// 初始化ProjectReport
        /// </summary>
        private void InitProjectReport()
        {
            // Creates an empty Aspose.Words document and lays it out; the document is not kept.
            Aspose.Words.Document document = new Aspose.Words.Document();
            document.UpdatePageLayout();
        }
        /// <summary>
        /// SwitchPage runs first; afterwards the report type is cleared to NoReprot and the window
        /// state is set to Main directly as well.
        /// </summary>
        private void OnExitExportReport(object sender, ExecutedRoutedEventArgs e)
        {
            SwitchPage(EWindowDefine.Main);
            App.PRTCurrentEReportType = EReportType.NoReprot;
            App.PRTCurrentEWindowDefine = EWindowDefine.Main;
        }

        /// <summary>
        /// Exiting is always allowed, including when no report is open.
        /// </summary>
        private void CanExecute_ExitExportReport(object sender, CanExecuteRoutedEventArgs e)
        {
            e.CanExecute = true;
        }



        /// <summary>
        /// The report type and radio state are set before SwitchPage. Any exception is logged with
        /// its message and otherwise ignored.
        /// </summary>
        private void OnSingleReprot(object sender, ExecutedRoutedEventArgs e)
        {
            try
            {
                App.PRTCurrentEReportType = EReportType.SingleReprot;
                SingleReport.IsChecked = true;
                SwitchPage(EWindowDefine.Export);
            }
            catch (Exception ex)
            {
                LogHelper.WriteLog("生成单根报告失败，原因：" + ex.Message);
            }

        }

        /// <summary>
        /// Report generation is offered only on the Main page, with a file open and at least one
        /// analysed file in the project.
        /// </summary>
        private void CanExecute_GenSingleReprot(object sender, CanExecuteRoutedEventArgs e)
        {
            if (App.AppFile.IsOpen && App.FileProject.IsHaveAnalyseFile() && App.PRTCurrentEWindowDefine == EWindowDefine.Main)
            {
                e.CanExecute = true;
            }
            else
            {
                e.CanExecute = false;
            }
        }

        /// <summary>
        /// This mirrors OnSingleReprot with the project report type and radio button.
        /// </summary>
        private void OnProjectReport(object sender, ExecutedRoutedEventArgs e)
        {
            try
            {
                App.PRTCurrentEReportType = EReportType.ProjectReport;
                ProjectReport.IsChecked = true;
                SwitchPage(EWindowDefine.Export);
            }
            catch (Exception ex)
            {
                LogHelper.WriteLog("生成工程报告失败，原因：" + ex.Message);
            }

        }

        /// <summary>
        /// Uses the same conditions as CanExecute_GenSingleReprot.
        /// </summary>
        private void CanExecute_GenProjectReport(object sender, CanExecuteRoutedEventArgs e)
        {
            if (App.AppFile.IsOpen && App.FileProject.IsHaveAnalyseFile() && App.PRTCurrentEWindowDefine == EWindowDefine.Main)
            {
                e.CanExecute = true;
            }
            else
            {
                e.CanExecute = false;
            }
        }
        #endregion
        #region  导出界面-》波形命令
        //导出单张波形图
        private void OnSingleWaveBmp(object sender, ExecutedRoutedEventArgs e)
        {
            // Mode 2 names the file after the open file and the current wave; see
            // ExportSingleWaveBmp(string, int).
            ExportSingleWaveBmp(this.FindResource("IXREMEX_ExportSingleWavePic") as string, 2);
        }
        /// <summary>
        /// 以EMF格式导出所有波形
        /// </summary>
        public void ExportSingleWaveBmp()
        {
            // Every wave in the export data is drawn to "<report prefix><pile id>.emf" in the
            // project folder without a dialog. The status bar ends with the result of the last
            // wave.
            string sName = "";
            String sFilePath = App.FileProject.FileDocumentPath[App.FileProject.FileOpenDocumentIndex - 1] + @"\";
            foreach (PRTWavePara prtWavePara in App.PRTExportDataMng.LPRTWavePara)
            {
                //报告名称
                string sPRTReportName = this.FindResource("GARNOMEXRpt") as string;
                // The name is built from StrPileID, so two waves with the same pile id write to
                // the same path.
                sName = sPRTReportName + prtWavePara.CProjectMessagePara.StrPileID;
                sName += ".emf";

                UpdateStatusInfo(this.FindResource("IXREMEX_ExportingPic") as string);

                PRTCurveSimple prtCurveSimple = new PRTCurveSimple();
                PRTModel prtModel = new PRTModel();
                int leftMargin = 2;
                int rightMargin = 2;
                int upMargin = 10;
                int downMargin = 5;
                // The curve is 768 by 330 with margins left 2, right 2, top 10 and bottom 5, and
                // it is drawn with report type NoReprot.
                prtCurveSimple.SetValue(768, 330, leftMargin, rightMargin, upMargin, downMargin, prtWavePara, App.PRTPrintSetInfo, EReportType.NoReprot, -1);

                //波形数据
                prtModel.Int32LeftMargin = leftMargin;
                // The model takes the same left and right margins as the curve so that the two
                // layers share horizontal scaling inputs. Its height is fixed at 50.
                prtModel.Int32RightMargin = rightMargin;
                prtModel.DactualWidth = 768;
                prtModel.DactualHeight = 50;
                // The wave, followed by the values 0, -1 and 2, is passed as given; the
                // dialog-based exporter passes its left margin in the second position instead of
                // 0.
                prtModel.SetValue(prtWavePara, 0, -1, 2);

                // DrawExportVectorgraph writes straight to the target path and its boolean only
                // picks the status text; failure does not stop the loop.
                if (prtCurveSimple.DrawExportVectorgraph(prtModel, sFilePath + sName))
                {
                    UpdateStatusInfo(this.FindResource("IXREMEX_ExportSuccess") as string);
                }
                else
                {
                    UpdateStatusInfo(this.FindResource("IXREMEX_ExportFail") as string);
                }
            }
        }

        /// <summary>
        /// 以EMF格式导出波形
        /// </summary>
        /// <param name="title"></param>
        public void ExportSingleWaveBmp(string title, int iType)
        {
            // Asks for a target path and then draws one wave as EMF. iType 1 suggests a name from
            // the selected report node; any other value suggests the open file name plus the
            // current wave number.
            Microsoft.Win32.SaveFileDialog Save = new Microsoft.Win32.SaveFileDialog();
            string strFilePath = "";
            Save.Title = title;
            if (iType == 1)
            {
                int iSelectIndex = App.PRTExportDataMng.CurrentSelectIndex;
                // Mode 1 reads LDataNode at CurrentSelectIndex, so a report selection must exist.
                string sFileName = App.PRTExportDataMng.LDataNode[iSelectIndex].FileName;
                // The localized single-picture prefix is joined to the node file name without its
                // extension; the name must contain a dot.
                sFileName = (this.FindResource("GARNOMEXSinglePic") as string) + sFileName.Remove(sFileName.LastIndexOf('.'));
                strFilePath = sFileName;
                Save.FileName = sFileName;
            }
            else
            {
                // Keeps only the part after the last backslash. For example, "C:\data\P12.dat"
                // becomes "P12.dat".
                string sOpenFile = App.FileProject.OpenFile.Remove(0, App.FileProject.OpenFile.LastIndexOf('\\') + 1);
                string sCurrentWave = App.PRTWaveParaMsg.Int32CurrentSelectWave.ToString();
                // Wave number 0 is written as "7" in the suggested name; all other numbers are
                // used as they are.
                if (sCurrentWave == "0")
                {
                    sCurrentWave = "7";
                }
                // "P12.dat" with wave 3 gives "P12_3", and with wave 0 gives "P12_7".
                sOpenFile = sOpenFile.Remove(sOpenFile.LastIndexOf('.')) + "_" + sCurrentWave;
                strFilePath = sOpenFile;
                Save.FileName = sOpenFile;
            }

            // The filter has a single entry whose pattern is *.emf. AddExtension with DefaultExt
            // "emf" appends the extension when the user leaves it off.
            Save.Filter = (this.FindResource("IXREMEX_ExportEMF") as string) + @" | *.emf";
            Save.ValidateNames = true;
            Save.DefaultExt = "emf";
            Save.AddExtension = true;
            Save.CheckFileExists = false;
            Save.CheckPathExists = false;
            Save.CreatePrompt = false;
            // Overwriting an existing file asks for confirmation; a missing folder or file is not
            // checked for.
            Save.OverwritePrompt = true;
            Save.ValidateNames = true;

            // When the dialog is cancelled nothing is drawn and the wait indicator is never
            // started.
            if (Save.ShowDialog() == true)
            {
                // The chosen path replaces the suggested name that strFilePath held before.
                strFilePath = Save.FileName;
                CustomWait.Start();
                UpdateStatusInfo(this.FindResource("IXREMEX_ExportingPic") as string);
                DateTime timeStartTimeConsumingTest = DateTime.Now;
                //当界面为分析界面的时候
                if (App.PRTCurrentEWindowDefine == EWindowDefine.Main)
                {
                    // On the Main page a fresh curve is built from the current wave, 768 by 350
                    // with margins 0/5/15/5 and IsJustForExprotImage set.
                    PRTCurveSimple prtCurveSimple = new PRTCurveSimple();
                    prtCurveSimple.IsJustForExprotImage = true;
                    PRTModel prtModel = new PRTModel();
                    int m_prtWidth = 768;
                    int m_prtHeight = 350;
                    int leftMargin = 0;
                    int rightMargin = 5;
                    int upMargin = 15;
                    int downMargin = 5;
                    prtCurveSimple.SetValue(m_prtWidth, m_prtHeight, leftMargin, rightMargin, upMargin, downMargin, App.PRTWaveParaMsg, App.PRTPrintSetInfo, EReportType.NoReprot, -1);

                    //波形数据
                    prtModel.DactualWidth = m_prtWidth;
                    prtModel.Int32LeftMargin = leftMargin;
                    prtModel.Int32RightMargin = rightMargin;
                    prtModel.DactualHeight = 50;
                    prtModel.SetValue(App.PRTWaveParaMsg, leftMargin, -1, 2);

                    if (prtCurveSimple.DrawExportVectorgraph(prtModel, strFilePath))
                    {
                        UpdateStatusInfo((this.FindResource("IXREMEX_SuccessElapsedTime") as string) + ((DateTime.Now - timeStartTimeConsumingTest).TotalMilliseconds.ToString("f0") + "ms"));
                    }
                    else
                    {
                        UpdateStatusInfo(this.FindResource("IXREMEX_ExportFail") as string);
                    }
                }
                else
                {
                    //报告生成界面
                    PRTModel prtModel = null;
                    // On the Export page the report view's existing curve and model are reused.
                    // Their sizes are set to 768 by 350 and 768 by 50, and those changes remain on
                    // the view's objects after the export.
                    PRTCurveSimple curveSimple = myReportView.ReportRightMessage.ExportPRTCurve;
                    prtModel = myReportView.ReportRightMessage.ExportPRTMode;

                    // The Main-page CanExecute for this command blocks the Export page, so this
                    // branch is reached through OnSingleImageBmp for single reports.
                    curveSimple.DactualWidth = 768;
                    curveSimple.DactualHeight = 350;

                    prtModel.DactualWidth = 768;
                    prtModel.DactualHeight = 50;

                    // Either branch reports elapsed milliseconds on success and the generic
                    // failure text otherwise.
                    if (curveSimple.DrawExportVectorgraph(prtModel, strFilePath))
                    {
                        UpdateStatusInfo((this.FindResource("IXREMEX_SuccessElapsedTime") as string) + ((DateTime.Now - timeStartTimeConsumingTest).TotalMilliseconds.ToString("f0") + "ms"));
                    }
                    else
                    {
                        UpdateStatusInfo(this.FindResource("IXREMEX_ExportFail") as string);
                    }
                }

                // The file is opened whether or not drawing succeeded, and the wait indicator is
                // stopped afterwards.
                OpenCurPic(strFilePath);
                CustomWait.Stop();
            }

        }
        /// <summary>
        /// 转化为位图
        /// </summary>
        /// <param name="wbm"></param>
        /// <returns></returns>
        public BitmapImage ConvertWriteableBitmapToBitmapImage(WriteableBitmap wbm)
        {
            // Encodes the bitmap to PNG in memory and decodes it back as a BitmapImage.
            BitmapImage image = new BitmapImage();
            using (MemoryStream stream = new MemoryStream())
            {
                PngBitmapEncoder encoder = new PngBitmapEncoder();
                encoder.Frames.Add(BitmapFrame.Create(wbm));
                encoder.Save(stream);
                stream.Position = 0;
                image.BeginInit();
                // OnLoad makes EndInit read the whole stream, so the image remains valid after the
                // using block disposes the stream.
                image.CacheOption = BitmapCacheOption.OnLoad;
                image.StreamSource = stream;
                image.EndInit();
                // Freezing makes the image read-only and usable from threads other than the one
                // that created it.
                image.Freeze();
            }
            return image;
        }

        /// <summary>
        /// 打开图片
        /// </summary>
        /// <param name="m_strDocFilePath"></param>
        private void OpenCurPic(string m_strDocFilePath)
        {
            try
            {
                // Starts a process on the file path with a maximized window. Any exception is
                // caught and ignored, so the export's status message is left as it is.
                System.Diagnostics.Process proRun = new System.Diagnostics.Process();
                proRun.StartInfo.FileName = m_strDocFilePath;
                proRun.StartInfo.WindowStyle = System.Diagnostics.ProcessWindowStyle.Maximized;
                proRun.Start();
            }
            catch
            {
            }
        }

        /// <summary>
        /// Enabled only on the Main page with a file open, so OnSingleWaveBmp always takes the
        /// analysis-page branch of the exporter.
        /// </summary>
        private void CanExecute_SingleWaveBmp(object sender, CanExecuteRoutedEventArgs e)
        {
            if (App.AppFile.IsOpen && App.PRTCurrentEWindowDefine == EWindowDefine.Main)
            {
                e.CanExecute = true;
            }
            else
            {
                e.CanExecute = false;
            }
        }

        /// <summary>
        /// Both Spectrum and Phase open the same dialog. Only Spectrum requests a redraw, and only
        /// when the dialog was not cancelled; other analysis types do nothing.
        /// </summary>
        private void OnSetIntervalPoint(object sender, ExecutedRoutedEventArgs e)
        {
            if (App.PRTWaveParaMsg.EAnalyseWaveType == AnalyseWaveType.Spectrum)
            {
                RefinementIndexDialog spectrumDialog = new RefinementIndexDialog();
                spectrumDialog.Owner = this;

                spectrumDialog.ShowDialog();
                if (spectrumDialog.BIsCancel == false)
                {
                    myMainView.curveStaff.UpdataCurrentDisplayView = true;//刷新图形显示
                }
            }
            else if (App.PRTWaveParaMsg.EAnalyseWaveType == AnalyseWaveType.Phase)
            {
                RefinementIndexDialog spectrumDialog = new RefinementIndexDialog();
                spectrumDialog.Owner = this;
                spectrumDialog.ShowDialog();
            }
        }

        /// <summary>
        /// Also requires the curve view to be in Analyse display mode.
        /// </summary>
        private void CanExecute_SetIntervalPoint(object sender, CanExecuteRoutedEventArgs e)
        {
            if (App.AppFile.IsOpen && App.PRTCurrentEWindowDefine == EWindowDefine.Main && this.myMainView.curveStaff.EDisplayView == DisplayView.Analyse)
            {
                e.CanExecute = true;
            }
            else
            {
                e.CanExecute = false;
            }
        }
        /// <summary>
        /// 记录一步波形操作，供撤销使用；与重做列表一样最多保留10步
        /// </summary>
        public void SaveRedoHistoryItem(WaveOperationType operationType, int currentSelectWave, object previousState, object presentState)
        {
            // Before each add the list is cut down to its last nine items, so it holds at most ten
            // afterwards. For example, with 12 items RemoveRange(0, 3) leaves 9, and the add makes
            // 10.
            if (App.CommandHistoryItemList.Count >= 10)
            {
                App.CommandHistoryItemList.RemoveRange(0, App.CommandHistoryItemList.Count - 9);
            }
            // The item stores BIsDeal as it is at recording time together with the wave index and
            // the before and after states.
            App.CommandHistoryItemList.Add(new CommandHistoryItem(operationType, currentSelectWave, previousState, presentState, App.PRTWaveParaMsg.BIsDeal));
        }

        /// <summary>
        /// 撤销
        /// </summary>
        private void OnUndo(object sender, ExecutedRoutedEventArgs e)
        {
            // Takes the newest history item. The list must not be empty; this command runs only
            // when CanExecute_Undo passes IsHasUndoDisposeOperate.
            CommandHistoryItem CommandItem = App.CommandHistoryItemList[App.CommandHistoryItemList.Count - 1];
            if (CommandItem.CanUndo)
            {
                CommandItem.Undo();
            }
            // The item leaves the history and moves to the redo list even when CanUndo is false
            // and Undo was not called.
            App.CommandHistoryItemList.Remove(CommandItem);
            if (App.CommandRedoHistoryItemList.Count >= 10)
            {
                // Walks down from the end and removes indices below Count minus 9, keeping the
                // newest nine. With 12 items, indices 2, 1 and 0 go because Count shrinks with
                // each removal, and the add below brings the count back to ten.
                for (int i = App.CommandRedoHistoryItemList.Count - 1; i >= 0; i--)
                {
                    if (i < App.CommandRedoHistoryItemList.Count - 9)
                    {
                        App.CommandRedoHistoryItemList.RemoveAt(i);
                    }
                }
            }
            App.CommandRedoHistoryItemList.Add(CommandItem);
        }

        /// <summary>
        /// Requires a file open on the Main page and an undoable operation as reported by
        /// IsHasUndoDisposeOperate.
        /// </summary>
        private void CanExecute_Undo(object sender, CanExecuteRoutedEventArgs e)
        {
            if (App.AppFile.IsOpen && App.PRTCurrentEWindowDefine == EWindowDefine.Main && IsHasUndoDisposeOperate())
            {
                e.CanExecute = true;
            }
            else
            {
                e.CanExecute = false;
            }
        }
        /// <summary>
        /// 重做
        /// </summary>
        private void OnRedo(object sender, ExecutedRoutedEventArgs e)
        {
            // Takes the newest redo item. If CanRedo is false the item is left in place and
            // nothing changes.
            CommandHistoryItem CommandItem = App.CommandRedoHistoryItemList[App.CommandRedoHistoryItemList.Count - 1];
            if (CommandItem.CanRedo)
            {
                if (CommandItem.Redo())
                {
                    // A successful Redo moves the item back onto the history list, which is
                    // trimmed the same way as the redo list in OnUndo.
                    App.CommandRedoHistoryItemList.Remove(CommandItem);
                    if (App.CommandHistoryItemList.Count >= 10)
                    {
                        for (int i = App.CommandHistoryItemList.Count - 1; i >= 0; i--)
                        {
                            if (i < App.CommandHistoryItemList.Count - 9)
                            {
                                App.CommandHistoryItemList.RemoveAt(i);
                            }
                        }
                    }
                    App.CommandHistoryItemList.Add(CommandItem);
                }
                else
                {
                    // A failed Redo discards the item, so it cannot be redone or undone
                    // afterwards.
                    App.CommandRedoHistoryItemList.Remove(CommandItem);
                }
            }
        }

        /// <summary>
        /// Mirrors CanExecute_Undo, using IsHasRedoDisposeOperate.
        /// </summary>
        private void CanExecute_Redo(object sender, CanExecuteRoutedEventArgs e)
        {
            if (App.AppFile.IsOpen && App.PRTCurrentEWindowDefine == EWindowDefine.Main && IsHasRedoDisposeOperate())
            {
                e.CanExecute = true;
            }
            else
            {
                e.CanExecute = false;
            }
        }

        /// <summary>
        /// 撤销一个缺陷
        /// </summary>
        private void OnRevokeDefect(object sender, ExecutedRoutedEventArgs e)
        {
            // The operation type is set before BFlawDeal, so whatever reacts to the flag sees
            // CancelOne rather than an earlier type.
            this.myMainView.curveStaff.EFlawOperatType = FlawOperatType.CancelOne;
            this.myMainView.curveStaff.BFlawDeal = true;
        }

        /// <summary>
        /// Both defect-revoke commands need a file open on the Main page and at least one defect,
        /// as reported by IsHasFlaw.
        /// </summary>
        private void CanExecute_RevokeDefect(object sender, CanExecuteRoutedEventArgs e)
        {
            if (App.AppFile.IsOpen && App.PRTCurrentEWindowDefine == EWindowDefine.Main && IsHasFlaw())
            {
                e.CanExecute = true;
            }
            else
            {
                e.CanExecute = false;
            }
        }

        /// <summary>
        /// 撤销所有缺陷
        /// </summary>
        private void OnRevokeAllDefects(object sender, ExecutedRoutedEventArgs e)
        {
            this.myMainView.curveStaff.EFlawOperatType = FlawOperatType.CancelAll;
            this.myMainView.curveStaff.BFlawDeal = true;
        }

        private void CanExecute_RevokeAllDefects(object sender, CanExecuteRoutedEventArgs e)
        {
            if (App.AppFile.IsOpen && App.PRTCurrentEWindowDefine == EWindowDefine.Main && IsHasFlaw())
            {
                e.CanExecute = true;
            }
            else
            {
                e.CanExecute = false;
            }
        }





        //积分
        private void OnIntegral(object sender, ExecutedRoutedEventArgs e)
        {
            // The type is set before the BWaveDeal flag, following the same order as the defect
            // commands.
            this.myMainView.curveStaff.EWaveDeal = WaveDeal.Integral;
            this.myMainView.curveStaff.BWaveDeal = true;
            // A history item is recorded only when the current wave's integral index is at least
            // 1. For example, index 0 gives -1 and nothing is recorded.
            if (App.PRTWaveParaMsg.LInt32IntegralIndex[App.PRTWaveParaMsg.Int32CurrentSelectWave] - 1 >= 0)
            {
                SaveRedoHistoryItem(WaveOperationType.integral, App.PRTWaveParaMsg.Int32CurrentSelectWave, null, null);
            }
        }

        private void CanExecute_Integral(object sender, CanExecuteRoutedEventArgs e)
        {
            if (App.AppFile.IsOpen && App.PRTCurrentEWindowDefine == EWindowDefine.Main)
            {
                e.CanExecute = true;
            }
            else
            {
                e.CanExecute = false;
            }
        }

        //微分
        private void OnDifferential(object sender, ExecutedRoutedEventArgs e)
        {
            this.myMainView.curveStaff.EWaveDeal = WaveDeal.Differential;
            this.myMainView.curveStaff.BWaveDeal = true;
            // A history item is recorded only when the index is at most 1. For example, index 2
            // gives 3, which fails the check of 3 ≤ 2.
            if (App.PRTWaveParaMsg.LInt32IntegralIndex[App.PRTWaveParaMsg.Int32CurrentSelectWave] + 1 <= 2)
            {
                SaveRedoHistoryItem(WaveOperationType.differential, App.PRTWaveParaMsg.Int32CurrentSelectWave, null, null);
            }
        }

        private void CanExecute_Differential(object sender, CanExecuteRoutedEventArgs e)
        {
            if (App.AppFile.IsOpen && App.PRTCurrentEWindowDefine == EWindowDefine.Main)
            {
                e.CanExecute = true;
            }
            else
            {
                e.CanExecute = false;
            }
        }

        //指数放大
        private void OnExponentialAmplification(object sender, ExecutedRoutedEventArgs e)
        {
            // The dialog starts with the current exponent. Nothing changes when it is cancelled.
            ExponentDialog exponentDialog = new ExponentDialog();
            exponentDialog.Owner = this;
            exponentDialog.SetValue(App.PRTWaveParaMsg.CProjectMessagePara.ExponentialAmplification);
            exponentDialog.ShowDialog();
            if (exponentDialog.BIsCancel == false)
            {
                // The old and new exponents are recorded before the new value is assigned, so undo
                // can restore the previous exponent.
                SaveRedoHistoryItem(WaveOperationType.exponential,
                    App.PRTWaveParaMsg.Int32CurrentSelectWave,
                    App.PRTWaveParaMsg.CProjectMessagePara.ExponentialAmplification,
                    exponentDialog.Int32Expondent);
                // The new exponent is stored on the project parameters before the wave-processing
                // flag and the redraw are requested.
                App.PRTWaveParaMsg.CProjectMessagePara.ExponentialAmplification = exponentDialog.Int32Expondent;
                this.myMainView.curveStaff.EWaveDeal = WaveDeal.ExponentialAmplification;
                this.myMainView.curveStaff.BWaveDeal = true;
                myMainView.curveStaff.UpdataCurrentDisplayView = true;
            }
        }

        private void CanExecute_ExponentialAmplification(object sender, CanExecuteRoutedEventArgs e)
        {
            if (App.AppFile.IsOpen && App.PRTCurrentEWindowDefine == EWindowDefine.Main)
            {
                e.CanExecute = true;
            }
            else
            {
                e.CanExecute = false;
            }
        }

        //波形旋转
        private void OnWaveRotation(object sender, ExecutedRoutedEventArgs e)
        {
            //打开波形定位时，再点击此按钮，关闭波形定位，开启波形旋转
            if (App.PRTWaveParaMsg.IsWaveRotationZero == true)
            {
                //当前波形需要回旋正位置
                App.PRTWaveParaMsg.IsWaveRotationZero = false;

                // Turning rotation off clears both radio buttons and both toggle buttons and
                // disables the up/down buttons, leaving neither mode active.
                Rotation.IsChecked = false;
                Location.IsChecked = false;
                WaveformRotationUp.IsEnabled = false;
                WaveformRotationDown.IsEnabled = false;
                BT_WaveRotate.IsChecked = false;
            }
            else
            {
                //关闭当前波形定位
                App.PRTWaveParaMsg.IsWaveRotationZero = true;
                // Rotation and location are exclusive: turning rotation on clears BIsWaveRotation,
                // unchecks the location controls and keeps the up/down buttons disabled.
                App.PRTWaveParaMsg.BIsWaveRotation = false;
                Rotation.IsChecked = true;
                Location.IsChecked = false;
                BT_WaveformLocation.IsChecked = false;
                WaveformRotationUp.IsEnabled = false;
                WaveformRotationDown.IsEnabled = false;
                BT_WaveRotate.IsChecked = true;
                // SetWaveRoaPosition is called only when a mode is switched on, after both flags
                // have been set.
                App.PRTWaveParaMsg.SetWaveRoaPosition();
            }
        }

        private void CanExecute_WaveRotation(object sender, CanExecuteRoutedEventArgs e)
        {
            if (App.AppFile.IsOpen && App.PRTCurrentEWindowDefine == EWindowDefine.Main)
            {
                e.CanExecute = true;
            }
            else
            {
                e.CanExecute = false;
            }
        }
        /// <summary>
        /// The Executed handler delegates to the public method so the same toggle can be triggered
        /// from code.
        /// </summary>
        private void OnWaveformLocationPosition(object sender, ExecutedRoutedEventArgs e)
        {
            WaveformLocationPosition();
        }
        /// <summary>
        /// Toggles location mode and mirrors OnWaveRotation. This is the only mode that enables the
        /// rotate up/down buttons.
        /// </summary>
        public void WaveformLocationPosition()
        {

            //打开波形旋转时，再点击此按钮，关闭波形旋转，开启波形定位
            if (App.PRTWaveParaMsg.BIsWaveRotation == true)
            {
                //当前波形需要回到最初位置
                App.PRTWaveParaMsg.BIsWaveRotation = false;

                Rotation.IsChecked = false;
                Location.IsChecked = false;
                WaveformRotationUp.IsEnabled = false;
                WaveformRotationDown.IsEnabled = false;
                BT_WaveformLocation.IsChecked = false;
            }
            else
            {
                //关闭当前波形旋转
                App.PRTWaveParaMsg.BIsWaveRotation = true;
                // Turning location on clears IsWaveRotationZero so that rotation mode is off.
                App.PRTWaveParaMsg.IsWaveRotationZero = false;
                Rotation.IsChecked = false;
                Location.IsChecked = true;
                WaveformRotationUp.IsEnabled = true;
                WaveformRotationDown.IsEnabled = true;
                BT_WaveformLocation.IsChecked = true;
                BT_WaveRotate.IsChecked = false;
                App.PRTWaveParaMsg.SetWaveRoaPosition();
            }

        }

        /// <summary>
        /// The same file-open and Main-page gate as wave rotation.
        /// </summary>
        private void CanExecute_WaveformLocation(object sender, CanExecuteRoutedEventArgs e)
        {
            if (App.AppFile.IsOpen && App.PRTCurrentEWindowDefine == EWindowDefine.Main)
            {
                e.CanExecute = true;
            }
            else
            {
                e.CanExecute = false;
            }
        }

        /// <summary>
        /// Passes 1 to OnWaveformrotationUpOrDown to select the up direction.
        /// </summary>
        private void OnWaveformrotationUp(object sender, ExecutedRoutedEventArgs e)
        {
            OnWaveformrotationUpOrDown(1);
        }

        /// <summary>
        /// In addition to the usual checks, this command needs location mode (BIsWaveRotation) to
        /// be on.
        /// </summary>
        private void CanExecute_WaveformrotationUp(object sender, CanExecuteRoutedEventArgs e)
        {
            if (App.AppFile.IsOpen && App.PRTWaveParaMsg.BIsWaveRotation && App.PRTCurrentEWindowDefine == EWindowDefine.Main)
            {
                e.CanExecute = true;
            }
            else
            {
                e.CanExecute = false;
            }
        }
        #endregion
    }
}
