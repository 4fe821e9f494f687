/*
 * Code-behind for the main window: it loads project files chosen from a dialog or passed in
 * App.ArgsOpenFile, keeps the title, status bar and project tree in step, and runs the save,
 * save-all, recover, convert and export commands. Nearly all state is shared through static App
 * members: AppFile holds the loaded file, FileProject the project path and open-file name,
 * PRTWaveParaMsg the wave data, and two lists hold undo/redo history. Opening follows one order:
 * AppFile.OpenFile, then FileProject.OpenFile and GetPath, then paraBar.InitialTreeNode, then
 * RefreshView. Each command handler is paired with a CanExecute handler, most of which require the
 * main page and a loaded file.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Interop;
using System.Windows.Media;
using Microsoft.Win32;
using System.IO;
using System.ComponentModel;

namespace GARNOMEX
{
    /// <summary>
    /// MainWindow.xaml 的交互逻辑
    /// </summary>
    
    public partial class MainWindow : Window
    {
        /// <summary>
        /// Installs a hook through HookTool using this window's Win32 handle, obtained by
        /// HookWindowsHookEx from the constructor.
        /// </summary>
        HookTool hookTool = new HookTool();
        private List<string> keyList = new List<string>();//记录快捷键

        public MainWindow()
        {
            InitializeComponent();
            HookWindowsHookEx();
            // Turns off the input method for this window, so keys reach the window's handlers as
            // plain key input.
            System.Windows.Input.InputMethod.SetIsInputMethodEnabled(this, false);//用于禁用输入法
        }

        public void HookWindowsHookEx()
        {
            hookTool.hookWindowsHookEx(new WindowInteropHelper(this).Handle);
        }

        //当启动该软件或点击文件窗口时，打开文件
        public void OpenFileByClickDocument()
        {
            // An empty argument means no file was passed in, so nothing is opened and the status
            // bar is left alone.
            if (App.ArgsOpenFile != "")
            {
                UpdateStatusInfo(this.FindResource("RSM_OpeningProjectFile") as string);
                bool bIsOpenFile = OpenFile(App.ArgsOpenFile);
                if (bIsOpenFile)
                {
                    UpdateStatusInfo(this.FindResource("RSM_OpenProjectFile") as string);
                    // FileProject.OpenFile is set only after a successful open; OpenFile itself
                    // never sets it, so every caller has to do this before GetPath and the tree
                    // rebuild.
                    App.FileProject.OpenFile = App.ArgsOpenFile;
                    App.FileProject.GetPath();
                    myMainView.paraBar.InitialTreeNode(App.FileProject.FileDocumentPath, App.FileProject.FilePath, App.FileProject.IsFileAnalyse);
                    if (App.AppFile.IsOpen)
                    {
                        try
                        {
                            // The refresh and report setup share one try block, so an exception
                            // from either is reported on the status bar instead of escaping the
                            // startup path.
                            RefreshView();
                            InitReport();
                        }
                        catch (Exception ex)
                        {
                            UpdateStatusInfo(this.FindResource("RSM_RefreshError") as string + ex.Message);
                        }
                    }
                }
                else
                {
                    UpdateStatusInfo(this.FindResource("RSM_OpenProjectFileFail") as string);
                }
            }
        }

        //切换页面
        private void SwitchPage(EWindowDefine WindowDefine)
        {
            switch (WindowDefine)
            {
                case EWindowDefine.Main:
                {
                    myMainView.Visibility = Visibility.Visible;
                    myReportView.Visibility = Visibility.Hidden;

                    MainToolBar.Visibility = Visibility.Visible;
                    ReportToolBar.Visibility = Visibility.Hidden;
                    
                    // Leaving the report page clears both report toggle buttons, so neither one
                    // shows as pressed on the main page.
                    ProjectReport.IsChecked = false;
                    SingleReport.IsChecked = false;

                    SwitchToMainWindow();
                }
                break;
                case EWindowDefine.Export:
                {
                    myMainView.Visibility = Visibility.Hidden;
                    myReportView.Visibility = Visibility.Visible;

                    MainToolBar.Visibility = Visibility.Hidden;
                    ReportToolBar.Visibility = Visibility.Visible;

                    SwitchToReportWindow();
                }
                break;
            }
        }

        //更新语言
        private void UpdateLanguage()
        {
           
        }

        //添加最近打开文件列表
        public bool OpenFile( string filePath )
        {
            // Opens the file and reports success; it does not set FileProject.OpenFile or refresh
            // the views, which callers do themselves.
            bool bIsOpenFile = App.AppFile.OpenFile(filePath, true);
            if (bIsOpenFile)
            {
                UpdateTitle(filePath);

                // Undo and redo history refer to the previously loaded file, so both lists are
                // emptied once a new file is in place.
                App.CommandHistoryItemList.Clear();
                App.CommandRedoHistoryItemList.Clear();

                RecentFileList.InsertFile(filePath);  //添加最近打开文件列表                
            }
            else
            {
                // On failure the tree is rebuilt from whatever path FileProject still holds, so
                // the tree panel stays consistent with the last known project.
                App.FileProject.GetPath();
                myMainView.paraBar.InitialTreeNode(App.FileProject.FileDocumentPath, App.FileProject.FilePath, App.FileProject.IsFileAnalyse);
            }

            return bIsOpenFile;
        }

        /// <summary>
        /// Does the whole open sequence in one call, including title, history reset, project path,
        /// tree and refresh, and returns false after cleanup when the file can't be opened.
        /// </summary>
        private Boolean FileOpenCore(string filepath)
        {
            UpdateStatusInfo(this.FindResource("RSM_OpeningProjectFile") as string);
            bool bIsOpenFile = App.AppFile.OpenFile(filepath, true);
            if (bIsOpenFile)
            {
                UpdateTitle(filepath);

                App.CommandHistoryItemList.Clear();
                App.CommandRedoHistoryItemList.Clear();

                App.FileProject.OpenFile = filepath;
                App.FileProject.GetPath();
                myMainView.paraBar.InitialTreeNode(App.FileProject.FileDocumentPath, App.FileProject.FilePath, App.FileProject.IsFileAnalyse);

                if (App.AppFile.IsOpen)
                {
                    RefreshView();
                }
            }
            else
            {
                // A path that fails to open is removed from the recent-file list, and the message
                // box tells the user it was removed.
                RecentFileList.RemoveFile(filepath);
                UpdateStatusInfo(this.FindResource("RSM_OpenProjectFileFail") as string);

                App.FileProject.GetPath();
                myMainView.paraBar.InitialTreeNode(App.FileProject.FileDocumentPath, App.FileProject.FilePath, App.FileProject.IsFileAnalyse);

                string str = "文件无法打开或不存在，已从列表中删除";
                MessageBox.Show(this, str, null, MessageBoxButton.OK, MessageBoxImage.Error);

                return false;
            }
            UpdateStatusInfo(this.FindResource("RSM_OpenProjectFile") as string);
            return true;
        }

        /// <summary>
        /// A value of 0 hides the progress bar and a positive value shows it. A negative value
        /// keeps the current visibility but is still stored. The DataContext must be a
        /// StatusBarInfo, otherwise DC is null and the property writes throw.
        /// </summary>
        public void UpdateStatusInfo(string prompt,int value = 0)
        {
            StatusBarInfo DC = statusbar1.DataContext as StatusBarInfo;
            DC.PromptLabel = prompt;

            if(value == 0 && DC.VisibleProgress == Visibility.Visible)
            {
                DC.VisibleProgress = Visibility.Hidden;
            }
            else if(value>0 && DC.VisibleProgress == Visibility.Hidden)
            {
                DC.VisibleProgress = Visibility.Visible;
            }
            DC.ValueProgress = value;
            // Setting DataContext to null and then back makes WPF re-evaluate every binding on the
            // status bar, so the changed properties appear even without change notifications.
            statusbar1.DataContext = null;
            statusbar1.DataContext = DC;
            // Each status message is also written to the log.
            LogHelper.WriteLog(prompt);
        }

        //刷新视图
        public void RefreshView()
        {
            // When this system setting equals 1, the display point counts are pushed into the
            // system settings before the wave data is reloaded.
            if (App.PRTSystemSetData.Int32IsHoldTensionCompressionState == 1)
            {
                App.PRTSystemSetData.UpdateDisplayPointCountList(App.PRTWaveParaMsg.DisplayPointCountList);
            }
           
            // Reloads the shared wave data from the currently opened file; the views flagged below
            // draw from it.
            App.PRTWaveParaMsg.SetValue(App.AppFile, true);

            // Fixed-argument analysis values are pushed into the message panel only when the
            // loaded file is not an analyse-type file.
            if (App.PRTWaveParaMsg.BIsFixArgsAnalysis && !CAppFileController.IsAnalyseFileType(App.AppFile.PRTOpenFileType))
            {
                myMainView.messageControl.UpdateFixArgsAnalaysisValue(true);
                myMainView.messageControl.IsRefresh = true;
            }

            myMainView.messageControl.IsRefresh = true;
            // Only the view now on screen is flagged for redraw. The analyse view first recomputes
            // its spectrum or phase data; any other analyse type is redrawn without recomputing.
            switch (myMainView.curveStaff.EDisplayView)
            {
                case DisplayView.Main:
                    {
                        myMainView.curveStaff.mainDisplayView.IsRefreshMainView = true;
                    }
                    break;
                case DisplayView.SingleWave:
                    {
                        myMainView.curveStaff.singleWaveDisplayView.IsRefreshSingleWaveView = true;
                    }
                    break;
                case DisplayView.Analyse:
                    {
                        switch (App.PRTWaveParaMsg.EAnalyseWaveType)
                        {
                            case AnalyseWaveType.Spectrum:
                                {
                                    App.PRTWaveParaMsg.CalSpectrumData();
                                    break;
                                }
                            case AnalyseWaveType.Phase:
                                {
                                    App.PRTWaveParaMsg.CalPhaseData();
                                    break;
                                }
                        }
                        myMainView.curveStaff.AnalyseDisplayView.IsRefreshAnalyseView = true;
                    }
                    break;
                default:
                    {
                        myMainView.curveStaff.mainDisplayView.IsRefreshMainView = true;
                    }
                    break;
            }
        }

        //更新标题
        public void UpdateTitle(String filePath="")
        {
            // Builds the title from a resource string, the app name and, if a path is given, four
            // spaces and the path. With no path the title ends after the app name.
            String title = this.FindResource("RSM-LSPIT") as string;
            title += myAppVersionInfo.AppName;
            if(!String.IsNullOrEmpty(filePath))
            {
                title += "    " + filePath;
            }
            this.Title = title;
        }

        //判断是否含有缺陷点
        private Boolean IsHasFlaw()
        {
            Boolean result = false;
            // Indexes the defect list with the currently selected wave, so Int32CurrentSelectWave
            // must be a valid index into LSTDefectDefect.
            if (App.PRTWaveParaMsg.LSTDefectDefect[App.PRTWaveParaMsg.Int32CurrentSelectWave].DefectNumber > 0)
            {
                result = true;
            }
            return result;
        }

        //是否有撤销操作
        private Boolean IsHasUndoDisposeOperate()
        {
            // Undo is available whenever the history list has at least one entry.
            if (App.CommandHistoryItemList.Count > 0)
            {
                return true;
            }
            return false;
        }

        //是否有恢复操作
        private Boolean IsHasRedoDisposeOperate()
        {
            if (App.CommandRedoHistoryItemList.Count > 0)
            {
                return true;
            }
            return false;
        }

        //判断当前打钢管桩的情况需要适应桩长和水速不可用
        public void AdjustGanLenthWaveSpeed()
        {
            // When BIsSurePileLength is set, the pile-length box is tinted light blue and wave
            // speed is white; otherwise the tint goes to wave speed. Exactly one of the two boxes
            // ends up tinted here.
            if (App.PRTWaveParaMsg.BIsSurePileLength)
            {
                myMainView.messageControl.MeasurePileLength.Background = new SolidColorBrush(Color.FromRgb(220, 238, 255));
                myMainView.messageControl.PileWaveSpeed.Background = new SolidColorBrush(Colors.White);
            }
            else
            {
                myMainView.messageControl.MeasurePileLength.Background = new SolidColorBrush(Colors.White);
                myMainView.messageControl.PileWaveSpeed.Background = new SolidColorBrush(Color.FromRgb(220, 238, 255));
            }

            //锚桩检测
            if (App.PRTWaveParaMsg.BIsFixArgsAnalysis)
            {
                if (App.PRTFixArgs.BIsFixPileLength)
                {
                    myMainView.messageControl.MeasurePileLength.Background = new SolidColorBrush(Colors.White);
                }
                if (App.PRTFixArgs.BIsFixWaveSpeed)
                {
                    myMainView.messageControl.PileWaveSpeed.Background = new SolidColorBrush(Colors.White);
                }
            }

            // Flags the main curve view so the change shows on the next redraw.
            myMainView.curveStaff.mainDisplayView.IsRefreshMainView = true;
        }
        //打开工程文件
        void OnOpenFile(object sender, ExecutedRoutedEventArgs e)
        {
            OpenFileDialog OpenFileDialogtemp = new OpenFileDialog();
            OpenFileDialogtemp.Title = Application.Current.FindResource("RSM_OpenFoundationProjectFile") as String;
            String strFoundationFile = Application.Current.FindResource("RSM_FoundationFile") as String;
            // The XML filter is offered only when XML reading is enabled. FilterIndex 1 selects
            // the PRT filter, which is listed first in both cases.
            if (App.BCanReadXMLFile)
            {
                String str = Application.Current.FindResource("RSM_XmlFile") as String;
                OpenFileDialogtemp.Filter = strFoundationFile + "|*.PRT;*.prt|" + str + "|*.xml;*.XML";
            }
            else
            {
                OpenFileDialogtemp.Filter = strFoundationFile + "|*.PRT;*.prt";
            }
            OpenFileDialogtemp.Multiselect = false;
            OpenFileDialogtemp.FileName = string.Empty;
            OpenFileDialogtemp.FilterIndex = 1;
            OpenFileDialogtemp.RestoreDirectory = true;
            OpenFileDialogtemp.CheckFileExists = true;
            OpenFileDialogtemp.CheckPathExists = false;
            OpenFileDialogtemp.DefaultExt = "PRT";
            bool? result = OpenFileDialogtemp.ShowDialog();
            if (result == true)
            {
                UpdateStatusInfo(this.FindResource("RSM_OpeningProjectFile") as string);
                string strOpenFileName = OpenFileDialogtemp.FileName;
                bool bIsOpenFile = OpenFile(strOpenFileName);
                if (bIsOpenFile)
                {
                    UpdateStatusInfo(this.FindResource("RSM_OpenProjectFile") as string);
                }
                else
                {
                    UpdateStatusInfo(this.FindResource("RSM_OpenProjectFileFail") as string);
                }
                if (bIsOpenFile)
                {
                    App.FileProject.OpenFile = strOpenFileName;
                }
                // The project path and tree are refreshed whether or not the open succeeded; on
                // failure OpenFile has already rebuilt the tree once.
                App.FileProject.GetPath();
                myMainView.paraBar.InitialTreeNode(App.FileProject.FileDocumentPath, App.FileProject.FilePath, App.FileProject.IsFileAnalyse);
                // The refresh is gated on AppFile.IsOpen rather than on bIsOpenFile, so it runs
                // whenever AppFile reports a loaded file.
                if (App.AppFile.IsOpen)
                {
                    RefreshView();
                    InitReport();
                }
            }
        }

        //打开工程文件是否可以执行事件
        void CanExecute_Openfile(object sender, CanExecuteRoutedEventArgs e)
        {
            // Opening a project is allowed only while the main page is shown.
            if (App.PRTCurrentEWindowDefine == EWindowDefine.Main)
            {
                e.CanExecute = true;
            }
            else
            {
                e.CanExecute = false;
            }
        }
        
        //保存工程文件
        void OnSaveFile(object sender, ExecutedRoutedEventArgs e)
        {
            // If a field is still being edited, its value is pushed into the data first, and focus
            // moves to RankMode so the editing box loses focus before saving.
            if (App.IsInput)
            {
                myMainView.messageControl.UpdateValue();
                myMainView.RankMode.Focus();
            }
            if (App.PRTCurrentEWindowDefine == EWindowDefine.Main)
            {
                // Fixed arguments in use are copied into the wave data, so the saved file includes
                // them.
                if (App.PRTFixArgs.BIsUse)
                {
                    App.PRTWaveParaMsg.SetFixArgsValue(App.PRTFixArgs);
                }
                bool bIsSaveFile = App.AppFile.SaveFile(App.FileProject.OpenFile, App.PRTWaveParaMsg);
                if (bIsSaveFile)
                {
                    //保存文件时展开文件树
                    if (App.FileProject.OpenFile.Contains(".json") || App.FileProject.OpenFile.Contains(".JSON"))
                    {
                        App.FileProject.GetPath();
                        myMainView.paraBar.InitialTreeNode(App.FileProject.FileDocumentPath, App.FileProject.FilePath, App.FileProject.IsFileAnalyse);
                    }
                    else if (App.FileProject.SetCurrentOpenFileAnalyse())
                    {
                        myMainView.paraBar.InitialTreeNode(App.FileProject.FileDocumentPath, App.FileProject.FilePath, App.FileProject.IsFileAnalyse);
                    }
                    
                    App.FileProject.AddNotApplyPorjectFilePath();

                    if (App.FileProject.OpenFile.Contains(".json") || App.FileProject.OpenFile.Contains(".JSON"))
                    {
                        // A JSON project file is reopened with ".prt" appended to its full name,
                        // for example "a.json" becomes "a.json.prt", and the tree selection moves
                        // to that entry.
                        App.AppFile.OpenFile(App.FileProject.OpenFile + ".prt", true);
                        myMainView.paraBar.SwitchItemPro(App.FileProject.OpenFile + ".prt");
                    }

                    // When XML support is enabled, every successful save also writes the XML file.
                    if (App.BCanReadXMLFile)
                    {
                        App.AppFile.SaveXmlFile(App.FileProject.OpenFile, App.PRTWaveParaMsg);
                    }
                }
            }
            else
            {
                // On the export page, saving stores every selected export file instead of the
                // current project file.
                App.PRTExportDataMng.SaveAllSelectFile();
            }

            //底层入库
            string machineId = App.PRTWaveParaMsg.CProjectMessagePara.MachineID;
            string engineName = App.PRTWaveParaMsg.CProjectMessagePara.EngineName;
            // If no engine name is stored, it is taken from the file name: the text after the last
            // backslash, up to the first '-'. For example "A12-3.PRT" gives "A12"; with no '-' the
            // name stays empty.
            if (engineName == "")
            {
                string tmpname = App.FileProject.OpenFile;
                string filename = tmpname.Remove(0, tmpname.LastIndexOf('\\') + 1);
                if (filename.Contains("-"))
                {
                    engineName = (filename.Split('-'))[0];
                }
            }
            string pileId = App.PRTWaveParaMsg.CProjectMessagePara.StrPileID;

            // The record is written after every save command, whichever page is active and whether
            // or not the file save succeeded.
            AnalyseSaveRecord.SaveRecord(machineId, engineName, pileId, App.FileProject.OpenFile, App.FileProject.OpenFile, 0);

            myMainView.messageControl.IsRefresh = true;
            // Clears the processed flag on the wave data once the save is done.
            App.PRTWaveParaMsg.BIsDeal = false;
        }

        //保存工程文件是否可以执行事件
        void CanExecute_Savefile(object sender, CanExecuteRoutedEventArgs e)
        {
            // Saving needs a loaded file; unlike opening, it is allowed on any page.
            if (App.AppFile.IsOpen)
            {
                e.CanExecute = true;
            }
            else
            {
                e.CanExecute = false;
            }
        }

        //保存Xml文件
        void OnSaveXmlFile(object sender, ExecutedRoutedEventArgs e)
        {
            App.AppFile.SaveXmlFile(App.FileProject.OpenFile, App.PRTWaveParaMsg);
        }

        //保存Xml文件是否可以执行事件
        void CanExecute_SaveXmlfile(object sender, CanExecuteRoutedEventArgs e)
        {
            if (App.AppFile.IsOpen)
            {
                e.CanExecute = true;
            }
            else
            {
                e.CanExecute = false;
            }
        }

        //rsm文件转换
        void OnRsmFileTrans(object sender, ExecutedRoutedEventArgs e)
        {
            String tip = this.FindResource("Pit_SelectRsm") as string;

            System.Windows.Forms.FolderBrowserDialog dialog = new System.Windows.Forms.FolderBrowserDialog();
            dialog.Description = tip;

            if (dialog.ShowDialog() == System.Windows.Forms.DialogResult.OK)
            {
                string path = dialog.SelectedPath;

                List<String> rsmFiles = new List<string>();

                // Only files directly in the chosen folder are scanned, not subfolders, and the
                // ".rsm" match ignores case.
                DirectoryInfo folder = new DirectoryInfo(path);
                foreach (FileInfo file in folder.GetFiles())
                {
                    if (Path.GetExtension(file.FullName).ToLower() == ".rsm")
                    {
                        rsmFiles.Add(file.FullName);
                    }
                }

                int flag = 0;
                bool dia = false;
                int unityPileDiameter = 0;
                foreach (String ph in rsmFiles)
                {
                    // Each file gets its own CAppFileController, so the conversion does not touch
                    // App.AppFile or the loaded project.
                    CAppFileController myAppFile = new CAppFileController();
                    myAppFile.OpenIXREMEXFile(ph);

                    int i32pileDiameter = myAppFile.CPRTTestArgs.I32PileDiameter;
                    
                    // The target keeps the source path and swaps the extension after the last dot,
                    // so "pile1.rsm" becomes "pile1.PRT".
                    String aimPh = ph.Remove(ph.LastIndexOf('.')) + ".PRT";

                    // If the target already exists, the user is asked to confirm; anything but OK
                    // skips this file without converting it.
                    if (File.Exists(aimPh) && MessageBox.Show(this, "已存在，是否覆盖", "RSM_LSPIT", MessageBoxButton.OKCancel, MessageBoxImage.Exclamation)
                        != MessageBoxResult.OK)
                        continue;
                    // The diameter dialog appears for each file until the user confirms with
                    // IsUnity set. After that, every later file gets the stored diameter without
                    // asking. Cancelling keeps the file's own diameter and asks again for the next
                    // file.
                    if (!dia)
                    {
                        IXREMEXFileTransDialog mess = new IXREMEXFileTransDialog();
                        mess.setValue(aimPh, i32pileDiameter);
                        mess.Owner = this;
                        mess.ShowDialog();
                        if (mess.DialogResult == true)
                        {
                            myAppFile.CPRTTestArgs.I32PileDiameter = mess._I32PileDiameter;
                            unityPileDiameter = mess._I32PileDiameter;
                            dia = mess.IsUnity;
                        }
                    }
                    else
                    {
                        myAppFile.CPRTTestArgs.I32PileDiameter = unityPileDiameter;
                    }


                    // Converted files are saved in the PRTV3 format; flag records whether at least
                    // one save succeeded.
                    if (myAppFile.SaveFile(aimPh, OpenFileType.PRTV3))
                    {
                        flag = 1;
                    }
                }
                // Success is reported if any file converted, even if others failed or were
                // skipped; an empty folder or all-failed run reports failure.
                if (flag == 1)
                {
                    String strTip = this.FindResource("Pit_ConvertSuccess") as string;
                    MessageBox.Show(this, strTip, null, MessageBoxButton.OK, MessageBoxImage.None);
                }
                else
                {
                    String strWarning = this.FindResource("Pit_ConvertFailed") as string;
                    MessageBox.Show(this, strWarning, null, MessageBoxButton.OK, MessageBoxImage.Error);
                }

            }
        }
        
        //rsm文件转换是否可以执行事件
        void CanExecute_RsmFileTrans(object sender, CanExecuteRoutedEventArgs e)
        {
            e.CanExecute = true;
        }

        //PRTToPIT
        void OnPRTToPIT(object sender, ExecutedRoutedEventArgs e)
        {
            // The conversion dialog opens with the path stored in the system settings.
            PRTToPITDialog myPRTToPIT =new PRTToPITDialog(App.PRTSystemSetData.StrPRTToPITPath);
            myPRTToPIT.ShowDialog();
        }

        //PRTToPIT是否可以执行事件
        void CanExecute_PRTToPIT(object sender, CanExecuteRoutedEventArgs e)
        {
            e.CanExecute = true;
        }

        //保存工程内所有文件
        void OnSaveAllFile(object sender, ExecutedRoutedEventArgs e)
        {
            // Same fixed-argument copy as the single save, so the current file is stored with its
            // fixed values.
            if (App.PRTFixArgs.BIsUse)
            {
                App.PRTWaveParaMsg.SetFixArgsValue(App.PRTFixArgs);
            }
            bool isSaveFile = App.AppFile.SaveFile(App.FileProject.OpenFile, App.PRTWaveParaMsg);
            //保存当前桩文件并展开
            if (isSaveFile)
            {
                App.FileProject.SetCurrentOpenFileAnalyse();
            }
            // The open-file index is captured before the bulk save and written back after it, so
            // the current position in the project is kept whatever the bulk save does to it.
            int FileOpenIndex = App.FileProject.FileOpenIndex;
            //保存所有工程文件
            CAppFileController.SaveAllFileInProject();
            //恢复刷新前文件打开位置
            App.FileProject.FileOpenIndex = FileOpenIndex;
            App.PRTWaveParaMsg.BIsDeal = false;
            //恢复操作
            bool bIsOpenFile = OpenFile(App.FileProject.OpenFile);
            if (bIsOpenFile)
            {
                myMainView.paraBar.InitialTreeNode(App.FileProject.FileDocumentPath, App.FileProject.FilePath, App.FileProject.IsFileAnalyse);
                App.PRTWaveParaMsg.BIsDeal = false;
                UpdateTitle(App.FileProject.OpenFile);
                RefreshView();
            }
        }

        //保存工程文件内的所有文件是否可以执行事件
        void CanExecute_SaveAllFile(object sender, CanExecuteRoutedEventArgs e)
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

        //恢复工程文件内的文件
        void OnRecoverAllProject(object sender, ExecutedRoutedEventArgs e)
        {
            MessageDialog dialog = new MessageDialog();
            dialog.Owner = this;
            dialog.ShowDialog();
            // The recovery runs only when the confirmation dialog returns 1; any other value
            // cancels it.
            if (dialog.returnValue == 1)
            {
                CAppFileController.RecoverAllFileInProject();
                App.PRTWaveParaMsg.BIsDeal = false;
                //恢复操作
                bool bIsOpenFile = App.AppFile.OpenFile(App.FileProject.OpenFile, true);
                if (bIsOpenFile)
                {
                    UpdateTitle(App.FileProject.OpenFile);

                    App.CommandHistoryItemList.Clear();
                    App.CommandRedoHistoryItemList.Clear();
                    myMainView.paraBar.InitialTreeNode(App.FileProject.FileDocumentPath, App.FileProject.FilePath, App.FileProject.IsFileAnalyse);

                    if (App.AppFile.IsOpen)
                    {
                        RefreshView();
                    }
                }
            }
        }

        //恢复工程文件内的文件是否可以执行事件
        void CanExecute_RecoverAllProject(object sender, CanExecuteRoutedEventArgs e)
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

        //导出Excel文件
        void OnExportCurrentStateExcel(object sender, ExecutedRoutedEventArgs e)
        {
            // Exports the current wave data and passes its processed flag along with a fixed
            // caption string.
            ExportExcel("导出Excel", App.PRTWaveParaMsg, App.PRTWaveParaMsg.BIsDeal);
        }

        //导出Excel是否可以执行事件
        void CanExecute_ExportCurrentStateExcel(object sender, CanExecuteRoutedEventArgs e)
        {
            if (App.PRTCurrentEWindowDefine == EWindowDefine.Main && App.AppFile.IsOpen)
            {
                e.CanExecute = true;
            }
            else
            {
                e.CanExecute = false;
            }
        }

        //导出报告Image
        void OnExportCurrentStateImage(object sender, ExecutedRoutedEventArgs e)
        {
            string strDialogTitle = Application.Current.FindResource("RSM_ExportCurrentCurvePicture") as string;
            string strCurrentMenuInfo = string.Empty;
            string strExportingInfo = Application.Current.FindResource("RSM_Exporting") as string + strDialogTitle;
            
            String defaultName = "Pile_" + App.PRTWaveParaMsg.CProjectMessagePara.StrPileID;
            //弹出另存为对话框
            bool outPutType = App.ReportFileController.DoExportReport(Application.Current.FindResource("RSM_SaveAs") as string, defaultName, "ImageType");
            if (outPutType)
            {
                String fileType = App.ReportFileController.StrDocFilePath.Remove(0, App.ReportFileController.StrDocFilePath.LastIndexOf('.') + 1);

                // The wait indicator is stopped on both the success and the exception path, so it
                // never stays up after the export ends.
                CustomWait.Start();
                DateTime dtStart = DateTime.Now;
                try
                {
                    CMyWord cWordUtil = new CMyWord();
                    MemoryStream stream = new MemoryStream();
                    cWordUtil.SetValue(App.PRTPrintSetInfo, App.PRTWaveParaMsg);
                    cWordUtil.GengratePreviewCurrentStateReport(App.ReportFileController.StrDocFilePath);
                    CustomWait.Stop();
                    // Elapsed time is shown in whole milliseconds, for example 1234.6 ms prints as
                    // "1235ms".
                    UpdateStatusInfo(strDialogTitle + this.FindResource("RSM_SuccessElapsedTime") + (DateTime.Now - dtStart).TotalMilliseconds.ToString("f0") + "ms");
                }
                catch (Exception)
                {
                    CustomWait.Stop();
                    string msg = this.FindResource("RSM_ExportFail") as string;
                    MessageBox.Show(this, msg, null, MessageBoxButton.OK, MessageBoxImage.Error);
                }
            }
        }

        //导出报告Image是否可以执行事件
        void CanExecute_ExportCurrentStateImage(object sender, CanExecuteRoutedEventArgs e)
        {
            if (App.PRTCurrentEWindowDefine == EWindowDefine.Main && App.AppFile.IsOpen)
            {
                e.CanExecute = true;
            }
            else
            {
                e.CanExecute = false;
            }

        }

        //导出报告Word
        void OnExportCurrentStateWord(object sender, ExecutedRoutedEventArgs e)
        {

            string strCurrentMenuInfo = string.Empty;
            strCurrentMenuInfo = Application.Current.FindResource("RSM_ExportCurrentCurveFile") as string;

            // The wait indicator starts before DoExportReport, so it is already showing while that
            // call runs and is stopped on every exit path below.
            CustomWait.Start();
            try
            {
                CMyWord cExportForExcel = new CMyWord();
                DateTime dtStart = DateTime.Now;
                if (cExportForExcel.DoExportReport(strCurrentMenuInfo))
                {
                    cExportForExcel.SetValue(App.PRTPrintSetInfo, App.PRTWaveParaMsg);
                    cExportForExcel.GengrateCurrentStateReport();
                    CustomWait.Stop();
                    UpdateStatusInfo(this.FindResource("RSM_CurrentCurveGeneratedSuccess") as string + "，" + this.FindResource("RSM_ElapsedTime") + (DateTime.Now - dtStart).TotalMilliseconds.ToString("f0") + "ms");
                }
                else
                {
                    CustomWait.Stop();
                    // A false result from DoExportReport is treated as a failure: the status bar
                    // shows the elapsed time and an error box follows.
                    UpdateStatusInfo(this.FindResource("RSM_CurrentCurveGeneratedFail") as string + "，" + this.FindResource("RSM_ElapsedTime") + (DateTime.Now - dtStart).TotalMilliseconds.ToString("f0") + "ms");
                    string msg = this.FindResource("RSM_CurrentCurveGeneratedFail") as string + "!";
                    MessageBox.Show(this, msg, null, MessageBoxButton.OK, MessageBoxImage.Error);
                }
            }
            catch (Exception)
            {
                CustomWait.Stop();
                string msg = this.FindResource("RSM_CurrentCurveGeneratedFail") as string + "!";
                MessageBox.Show(this, msg, null, MessageBoxButton.OK, MessageBoxImage.Error);
            }
        }

        //导出报告Word是否可以执行事件
        void CanExecute_ExportCurrentStateWord(object sender, CanExecuteRoutedEventArgs e)
        {
            // Word export requires the main page and a loaded file, the same rule as the Excel and
            // image exports.
            if (App.PRTCurrentEWindowDefine == EWindowDefine.Main && App.AppFile.IsOpen)
            {
                e.CanExecute = true;
            }
            else
            {
                e.CanExecute = false;
            }
        }
    }
}
