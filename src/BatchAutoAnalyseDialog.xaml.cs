/*
 * Builds a dialog that applies one set of project, pile-shape, concrete-grade and
 * length/wave-speed settings to many PRT files in a folder and re-saves them after automatic
 * analysis. The constructor lists the folder's .prt files that are not yet of an analysed file
 * type, all checked, and SetValue then fills the inputs from the currently open file and remembers
 * its length and wave speed for later restoring. While the user edits, the handlers open the first
 * checked file to preview a derived length or wave speed and to show values taken from file.
 * OK_Click gathers the checked paths, DoBatchAutoAnalyse opens, overwrites, recomputes and saves
 * each one, and the main window is refreshed afterwards.
 */
using log4net;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Collections.ObjectModel;
using System.IO;
using System.Text.RegularExpressions;

namespace GARNOMEX
{
    /// <summary>
    /// BatchAutoAnalyseDialog.xaml 的交互逻辑
    /// </summary>
    public partial class BatchAutoAnalyseDialog : Window
    {
        #region 变量
        /// <summary>
        /// Folder holding the opened file, cut from the constructor's path; every .prt file in it
        /// is a candidate for the batch list.
        /// </summary>
        public String PRTFileFolderPath = "";
        /// <summary>
        /// Full paths of the checked files, rebuilt by OK_Click on each click and read by
        /// DoBatchAutoAnalyse in list order.
        /// </summary>
        private List<String> m_vecFilePathNames = new List<String>();

        /// <summary>
        /// Backing store of ListBoxItems; each entry carries the display name, full path and
        /// checked state of one file.
        /// </summary>
        private ObservableCollection<ListBoxDataItem> listBoxItems = new ObservableCollection<ListBoxDataItem>();
        /// <summary>
        /// Parameters of the file open in the main window, stored by SetValue; used to restore pile
        /// shape and concrete grade when their from-file box is cleared. Until SetValue runs it is
        /// a fresh PRTWavePara.
        /// </summary>
        private PRTWavePara m_OpenfileWavePara = new PRTWavePara();

        /// <summary>
        /// Pile length and wave speed from SetValue, 0 if it is never called. UpdateFixPara and
        /// UpdateFromFileMess write them back into the text boxes when the mode changes or a
        /// from-file box is cleared, so the stored value, not the last typed one, is what gets
        /// restored.
        /// </summary>
        private float m_fPileLength = 0;
        private Int32 m_iPileWaveSpeed = 0;
        #endregion

        /// <summary>
        /// 窗口构造函数
        /// </summary>
        public BatchAutoAnalyseDialog(String strPath)
        {
            InitializeComponent();
            // strPath must contain a backslash: with none, LastIndexOf returns -1 and Substring
            // throws. For "Dir\a.prt" the folder becomes "Dir".
            PRTFileFolderPath = strPath.Substring(0, strPath.LastIndexOf('\\'));
            InitFile();                     // 初始化文件 
            InitMessage();                  // 初始化参数
            // Applied directly here because Cbk_PileShape_SelectionChanged ignores a selection
            // that has no removed item, as the first one does.
            UpdatePileDiameterWidthByPileShape();
            UpdateTestDateEnable();
        }
        /// <summary>
        /// Copies the open file's project data into the inputs. TestDate must be parseable by
        /// Convert.ToDateTime or this throws. The mode combo is set to 0 or 1 only, never to mode
        /// 2.
        /// </summary>
        public void SetValue(PRTWavePara pRTWave)
        {
            m_OpenfileWavePara = pRTWave;
            String Projectname = pRTWave.CProjectMessagePara.EngineName;
            String ConstructionUnit = pRTWave.CProjectMessagePara.ConstructionUnit;
            String TestUnit = pRTWave.CProjectMessagePara.TestUnit;
            String TestPeople = pRTWave.CProjectMessagePara.TestPeople;

            String TestDate = pRTWave.CProjectMessagePara.TestDate;

            txt_ProjectName.Text = Projectname;
            txt_TestUnit.Text = TestUnit;
            txt_ConstructionUnit.Text = ConstructionUnit;
            txt_TestPeople.Text = TestPeople;

            dp_TestDate.SelectedDate = Convert.ToDateTime(TestDate);

            // Index 0 fixes the length and derives wave speed; index 1 fixes the wave speed and
            // derives length.
            cmb_fixedPara.SelectedIndex = pRTWave.BIsSurePileLength ? 0 : 1;

            cbk_PileShape.SelectedIndex = pRTWave.CProjectMessagePara.I32PileShape;
            PileDiameter.Text = pRTWave.CProjectMessagePara.I32PileDiameter.ToString();
            PileDiameterWidth.Text = pRTWave.CProjectMessagePara.I32PileDiameterBreadth.ToString();
            ExpandedBase.Text = pRTWave.CProjectMessagePara.I32ExpandedBase.ToString();
            ExpandedBaseWidth.Text = pRTWave.CProjectMessagePara.I32ExpandedBaseBreadth.ToString();

            m_fPileLength = pRTWave.CProjectMessagePara.FMeasureLength;
            m_iPileWaveSpeed = pRTWave.CProjectMessagePara.I32WaveSpeed;

            // Formatted with the system's pile-length decimal setting, as everywhere else the
            // length is shown.
            MeasurePileLength.Text = ShareElement.ToString(m_fPileLength, App.PRTSystemSetData.PileLengthDecimal);
            PileWaveSpeed.Text = m_iPileWaveSpeed.ToString();

            // Maps a grade to a combo index: 30 gives 30/5-3 = 3 and 15 gives 0. Values below 15
            // or not a multiple of 5 also give 0, so they show as the first entry;
            // DoBatchAutoAnalyse reverses the mapping with (index+3)*5.
            int nGrade = pRTWave.CProjectMessagePara.I32ConcreteGrade;
            // 处理兼容RSM 在测C14旧数据 的情况
            if (nGrade < 15 || nGrade % 5 != 0)
            {// 非C15至C80，显示非法数据
                nGrade = 0;
            }
            else
            {
                nGrade = (nGrade / 5) - 3;
            }
            ConcreteGrade.SelectedIndex = nGrade;
        }

        #region 初始化参数
        private void InitMessage()
        {
        }
        #endregion

        #region 初始化pile文件
        /// <summary>
        /// Rebuilds the list from the folder: every .prt file is read whole and only files whose
        /// type IsAnalyseFileType rejects are listed, checked. An unreadable file is skipped by the
        /// inner catch; a missing or inaccessible folder is swallowed by the outer catch and leaves
        /// the list empty.
        /// </summary>
        private void InitFile()
        {
            DirectoryInfo dyInfo = new DirectoryInfo(PRTFileFolderPath);
            ListBoxItems.Clear();
            try
            {
                foreach (FileInfo file in dyInfo.GetFiles())
                {
                    // ToLower makes the extension test case-insensitive, so .PRT files are
                    // included too.
                    if (Path.GetExtension(file.FullName).ToLower() == ".prt")
                    {
                        try
                        {
                            Byte[] bstring;
                            using (System.IO.FileStream fileOpen = new System.IO.FileStream(file.FullName, System.IO.FileMode.Open, System.IO.FileAccess.Read))
                            {
                                long nFileLen = fileOpen.Length;
                                bstring = new Byte[nFileLen];
                                fileOpen.Read(bstring, 0, (int)nFileLen);
                                fileOpen.Close();
                            }

                            // The file type is read from the raw bytes; files already of an
                            // analysed type are left out of the list.
                            bool bIsProcessed = CAppFileController.IsAnalyseFileType(App.AppFile.GetFileType(bstring));
                            if (!bIsProcessed)
                                ListBoxItems.Add(new ListBoxDataItem() { Name = file.Name, IsChecked = true, FullName = file.FullName });
                        }
                        catch (Exception)
                        {
                            // 加载批量文件中的其中一个文件时，出现异常问题～
                        }

                    }
                }

                // Checking this radio runs RadioButton_SelectAll_Checked, which sets every item
                // checked again.
                this.RadioButton_SelectAll.IsChecked = true;
                // Sorting runs once after all files are added, since GetFiles does not promise any
                // order.
                SortByFileName();
            }
            catch (Exception)
            {
                // 加载批量文件的文件时，出现异常问题～
            }
        }

        /// <summary>
        /// Bubble sort: for each i the inner loop walks from the end down to i+1 and swaps
        /// neighbours whenever ShareElement.CarmpareString returns true for the earlier and later
        /// name, so the final order is whatever that comparison defines. With n items it makes up
        /// to n(n-1)/2 comparisons.
        /// </summary>
        private void SortByFileName()
        {
            if (ListBoxItems.Count <= 0) return;

            for (int i = 0; i < ListBoxItems.Count - 1; ++i)
            {
                for (int j = ListBoxItems.Count - 1; j > i; --j)
                {
                    if (ShareElement.CarmpareString(ListBoxItems[j - 1].Name, ListBoxItems[j].Name))
                    {
                        // Items are swapped by assigning clones through the indexer, so the
                        // ObservableCollection raises replace notifications for the bound list.
                        ListBoxDataItem listBoxItemTemp = (ListBoxDataItem)ListBoxItems[j].DeepClone();
                        ListBoxItems[j] = (ListBoxDataItem)ListBoxItems[j - 1].DeepClone();
                        ListBoxItems[j - 1] = (ListBoxDataItem)listBoxItemTemp.DeepClone();
                    }
                }
            }
        }

        /// <summary>
        /// Public so the XAML can bind the file list to it; the handlers below read and set check
        /// states through it.
        /// </summary>
        public ObservableCollection<ListBoxDataItem> ListBoxItems
        {
            get
            {
                return listBoxItems;
            }
            set
            {
                listBoxItems = value;
            }
        }
        #endregion

        #region 事件响应
        /// <summary>
        /// 对话框挂载前，进行初始化操作
        /// </summary>
        private void BatchAutoAnalysedialog_Loaded(object sender, RoutedEventArgs e)
        {
            // These subscriptions take effect only from Loaded on, so selections set earlier, such
            // as by SetValue, do not reach these handlers through them.
            cmb_fixedPara.SelectionChanged += new SelectionChangedEventHandler(Cmb_fixedPara_SelectionChanged);
            cmb_PileBottomLocation.SelectionChanged += new SelectionChangedEventHandler(Cmb_PileBottomLocation_SelectionChanged);
            // Sets the enabled state of the length and wave-speed inputs for the mode already
            // selected.
            UpdateFixPara();
        }


        /// <summary>
        /// Escape closes the dialog the same way as the Cancel button, saving nothing.
        /// </summary>
        private void Window_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.Key == Key.Escape)
                Cancel_Click(null, null);
        }

        /// <summary>
        /// Collects the checked paths in list order, runs the batch and reports the number saved. A
        /// result of -1 means validation failed, so no count is shown, the dialog stays open and
        /// the user can correct the inputs.
        /// </summary>
        private void OK_Click(object sender, RoutedEventArgs e)
        {
            // 取所有文件名
            m_vecFilePathNames.Clear();
            bool bIsCurrentAnalysedFile = false;
            foreach (ListBoxDataItem item in ListBoxItems)
            {
                if (item.IsChecked == true)
                {
                    String strItem = item.FullName;
                    String strCurrentFileName = App.AppFile.StrFilePath;
                    // An exact match with the main window's file path means that file is about to
                    // be rewritten and must be reopened afterwards.
                    if (strItem.CompareTo(strCurrentFileName) == 0)
                        bIsCurrentAnalysedFile = true;
                    m_vecFilePathNames.Add(strItem);
                }
            }

            int iSCount = DoBatchAutoAnalyse();
            MainWindow view = (MainWindow)Application.Current.MainWindow;
            if (iSCount > 0)
            {
                //利用本地语言包的内容替换MessageBox里面的内容
                String sCount = (this.FindResource("BAA_SuccessFiles") as String) + iSCount.ToString();
                // The message is the localized resource text followed by the count.
                MessageBox.Show(view, sCount, "", MessageBoxButton.OK, MessageBoxImage.Asterisk);

                MainWindow mainWindow = (MainWindow)Application.Current.MainWindow;
                // Undo and redo histories are cleared after any successful save, since the saved
                // files may no longer match what those histories record.
                App.CommandHistoryItemList.Clear();
                App.CommandRedoHistoryItemList.Clear();

                if (bIsCurrentAnalysedFile)
                {
                    // The open file is reloaded from disk so the main view shows the saved values;
                    // BIsDeal is set false both before and after the reopen.
                    App.PRTWaveParaMsg.BIsDeal = false;
                    App.AppFile.OpenFile(App.AppFile.StrFilePath, true);

                    // The project tree is rebuilt in both branches so the rewritten files show
                    // their new state.
                    App.FileProject.GetPath();
                    mainWindow.myMainView.paraBar.InitialTreeNode(App.FileProject.FileDocumentPath, App.FileProject.FilePath, App.FileProject.IsFileAnalyse);
                    mainWindow.RefreshView();
                    App.PRTWaveParaMsg.BIsDeal = false;
                }
                else
                {
                    App.FileProject.GetPath();
                    mainWindow.myMainView.paraBar.InitialTreeNode(App.FileProject.FileDocumentPath, App.FileProject.FilePath, App.FileProject.IsFileAnalyse);
                    mainWindow.RefreshView();
                }

                this.Close();
            }
            else if (iSCount == 0)
            {
                // With zero successes the same message reports 0 and the dialog still closes.
                String sCount = (this.FindResource("BAA_SuccessFiles") as String) + iSCount.ToString();
                MessageBox.Show(view, sCount, "", MessageBoxButton.OK, MessageBoxImage.Asterisk);
                this.Close();
            }
        }

        /// <summary>
        /// 批量进行自动分析操作
        /// </summary>
        private int DoBatchAutoAnalyse()
        {

            // Returns -1 when validation fails, otherwise the number of files saved. A file that
            // cannot be opened is skipped, and a save that throws is skipped through continue;
            // neither is counted, so 5 checked files with one failed open give at most 4.
            int iSCount = m_vecFilePathNames.Count;
            int bWriteSuccessCount = 0;
            // Empty text fields leave the matching value of each file unchanged; only non-empty
            // entries are applied below.
            string projectName = txt_ProjectName.Text.ToString().Trim();
            string testUnit = txt_TestUnit.Text.ToString().Trim();
            string engineerOrgunit = txt_ConstructionUnit.Text.ToString().Trim();
            string testPeople = txt_TestPeople.Text.ToString().Trim();

            // Null when no date is picked; otherwise written into each file as yyyy-MM-dd.
            string testDate = dp_TestDate.SelectedDate?.ToString("yyyy-MM-dd");

            // 设置文件打开位置
            MainWindow view = (MainWindow)Application.Current.MainWindow;

            // Only the project name and, when allowed, the test date produce a message; the
            // numeric checks below return -1 silently.
            if (string.IsNullOrEmpty(projectName))
            {
                string Caption = this.FindResource("BAA_ProjectNameCannotBlank") as String;
                MessageBox.Show(view, Caption, "", MessageBoxButton.OK, MessageBoxImage.Asterisk);
                return -1;
            }

            if (App.PRTSystemSetData.Int32IsAllowChangeTestDate == 1 && string.IsNullOrEmpty(testDate))
            {
                string Caption = this.FindResource("BAA_TestingDateCannotBlank") as String;
                MessageBox.Show(view, Caption, "", MessageBoxButton.OK, MessageBoxImage.Asterisk);
                return -1;
            }

            // Pile dimensions are parsed only when they are not taken from file, and all four must
            // be integers or the batch stops. Because && stops early, later values stay 0 after
            // the first failure.
            int iPileDiameter = 0, iPileDiameterWidth = 0, iExpandedBase = 0, iExpandedBaseWidth = 0;
            if (cbk_PileShapeFromFile.IsChecked == false &&
                !(Int32.TryParse(PileDiameter.Text, out iPileDiameter) && Int32.TryParse(PileDiameterWidth.Text, out iPileDiameterWidth)
                  && Int32.TryParse(ExpandedBase.Text, out iExpandedBase) && Int32.TryParse(ExpandedBaseWidth.Text, out iExpandedBaseWidth)))
            {
                return -1;
            }
            float fMeasureLength = 0;
            int iWaveSpeed = 0;
            // Length is parsed unless mode 1 is chosen or it comes from file; wave speed unless
            // mode 0 is chosen or it comes from file. In mode 2 both must parse. A value that is
            // not needed stays 0 and is never written.
            if ((cmb_fixedPara.SelectedIndex != 1 && cbk_PileLengthFromFile.IsChecked == false && !Single.TryParse(MeasurePileLength.Text, out fMeasureLength))
                || (cmb_fixedPara.SelectedIndex != 0 && cbk_PileWaveSpeedFromFile.IsChecked == false && !Int32.TryParse(PileWaveSpeed.Text, out iWaveSpeed)))
            {
                return -1;
            }

            for (int i = 0; i < iSCount; i++)
            {
                String strFilePathTemp = m_vecFilePathNames[i];
                // Each file gets its own controller and parameter object, so no values carry over
                // from the previous file.
                CAppFileController appFile = new CAppFileController();
                PRTWavePara paraWaveData = new PRTWavePara();
                if (appFile.OpenFile(strFilePathTemp, false))
                {
                    // Loads the file's own values first; the settings below overwrite only what
                    // the dialog supplies.
                    paraWaveData.SetValue(appFile, true);

                    // 时初设置为公共选项的值
                    if (!string.IsNullOrEmpty(projectName))           // 工程名称
                        paraWaveData.CProjectMessagePara.EngineName = projectName;
                    if (!string.IsNullOrEmpty(testUnit))
                        paraWaveData.CProjectMessagePara.TestUnit = testUnit;
                    if (!string.IsNullOrEmpty(engineerOrgunit))
                        paraWaveData.CProjectMessagePara.ConstructionUnit = engineerOrgunit;
                    if (!string.IsNullOrEmpty(testPeople))
                        paraWaveData.CProjectMessagePara.TestPeople = testPeople;

                    // The date is applied only when the system setting allows changes, followed by
                    // UpdateGroutDateByTestDate on the same object.
                    if (App.PRTSystemSetData.Int32IsAllowChangeTestDate == 1 && !string.IsNullOrEmpty(testDate))
                    {
                        paraWaveData.CProjectMessagePara.TestDate = testDate;
                        paraWaveData.UpdateGroutDateByTestDate();
                    }
                    // 桩的直径 桩的形状
                    if (cbk_PileShapeFromFile.IsChecked == false)
                    {
                        paraWaveData.CProjectMessagePara.I32PileShape = cbk_PileShape.SelectedIndex;
                        paraWaveData.CProjectMessagePara.I32PileDiameter = iPileDiameter;
                        paraWaveData.CProjectMessagePara.I32PileDiameterBreadth = iPileDiameterWidth;
                        paraWaveData.CProjectMessagePara.I32ExpandedBase = iExpandedBase;
                        paraWaveData.CProjectMessagePara.I32ExpandedBaseBreadth = iExpandedBaseWidth;
                    }

                    // 固定策略中的参数
                    if (cmb_fixedPara.SelectedIndex != 2)
                    {
                        if (cmb_PileBottomLocation.SelectedIndex == 0)
                            paraWaveData.AutoAnaPileBottom(true);
                        else
                            paraWaveData.AutoAnaPileBottom(false);

                        if (cmb_fixedPara.SelectedIndex == 0)
                        {
                            paraWaveData.BIsSurePileLength = true;

                            if (cbk_PileLengthFromFile.IsChecked == false)
                            {
                                // Without from-file, the typed length replaces each file's own
                                // length before wave speed is derived.
                                paraWaveData.CProjectMessagePara.FMeasureLength = fMeasureLength;
                            }
                            paraWaveData.CalWaveSpeedByLengthChanged();
                        }
                        else if (cmb_fixedPara.SelectedIndex == 1)
                        {
                            paraWaveData.BIsSurePileLength = false;

                            if (cbk_PileWaveSpeedFromFile.IsChecked == false)
                            {
                                paraWaveData.CProjectMessagePara.I32WaveSpeed = iWaveSpeed;
                            }
                            paraWaveData.CalLengthByWaveSpeedChanged();
                        }
                    }
                    else
                    {
                        paraWaveData.BIsSurePileLength = true;

                        if (cbk_PileLengthFromFile.IsChecked == false)
                        {
                            paraWaveData.CProjectMessagePara.FMeasureLength = fMeasureLength;
                        }
                        if (cbk_PileWaveSpeedFromFile.IsChecked == false)
                        {
                            paraWaveData.CProjectMessagePara.I32WaveSpeed = iWaveSpeed;
                        }
                        paraWaveData.CalByLengthAndWaveSpeedChanged();
                    }

                    // Index to grade: index 3 gives (3+3)*5 = 30 and index 0 gives 15.
                    if (cbk_ConcreteGradeFromFile.IsChecked == false)
                    {
                        Int32 iGrade = ConcreteGrade.SelectedIndex;
                        iGrade = (iGrade + 3) * 5;
                        paraWaveData.CProjectMessagePara.I32ConcreteGrade = iGrade;
                    }

                    // A save that throws, such as in a folder without write access, skips this
                    // file without counting it.
                    bool bSaveFlag = false;
                    try
                    {
                        bSaveFlag = appFile.SaveFile(strFilePathTemp, paraWaveData);
                    }
                    catch { /*考虑到无写权限的文件夹，这里可能会报异常*/ continue; }

                    if (bSaveFlag == true)
                        bWriteSuccessCount += 1;
                }
            }
            return bWriteSuccessCount;
        }

        /// <summary>
        /// 取消操作
        /// </summary>
        private void Cancel_Click(object sender, RoutedEventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// 全选
        /// </summary>
        private void RadioButton_SelectAll_Checked(object sender, RoutedEventArgs e)
        {
            // Marks every file checked when the select-all radio becomes checked, including when
            // InitFile checks it.
            foreach (ListBoxDataItem lstItem in ListBoxItems)
            {
                lstItem.IsChecked = true;
            }
        }

        /// <summary>
        /// 取消全选或反选操作
        /// </summary>
        private void RadioButton_DisSelectAll_Click(object sender, RoutedEventArgs e)
        {
            // Cycles the selection: none checked checks all, all checked unchecks all, and a mix
            // inverts each item, so 2 of 5 checked becomes 3 of 5. The radios are then set to
            // match.
            if (CheckIsSelectNone())
            {
                foreach (ListBoxDataItem lstItem in ListBoxItems)
                {
                    lstItem.IsChecked = true;
                }
                RadioButton_SelectAll.IsChecked = true;
            }
            else if (CheckIsSelectAll())
            {
                foreach (ListBoxDataItem lstItem in ListBoxItems)
                {
                    lstItem.IsChecked = false;
                }
                RadioButton_DisSelectAll.IsChecked = true; ;
            }
            else
            {
                foreach (ListBoxDataItem lstItem in ListBoxItems)
                {
                    lstItem.IsChecked = !lstItem.IsChecked;
                }
                RadioButton_DisSelectAll.IsChecked = false;
                RadioButton_SelectPart.IsChecked = true;
            }
        }

        private void CheckListBox_SourceUpdated(object sender, SelectionChangedEventArgs e)
        {
            // After the user changes checks, selects the radio that matches the selection, then
            // refreshes the from-file fields from whichever file is now first checked.
            if (CheckIsSelectAll())
            {
                RadioButton_SelectAll.IsChecked = true;
            }
            else if (CheckIsSelectNone())
            {
                RadioButton_DisSelectAll.IsChecked = true;
            }
            else
            {
                RadioButton_SelectPart.IsChecked = true;
            }

            // Tag "0" matches no specific option, so only fields whose from-file box is checked
            // are refreshed.
            UpdateFromFileMess("0");
        }



        /// <summary>
        /// 更新从文件获取选中状态的设置项的参数值
        /// </summary>
        /// <param name="sTag">指明是哪个选项，"1":桩身形状相关；"2":桩身混凝土强度等级；"3":桩长相关；"4":桩波速相关</param>
        private void UpdateFromFileMess(string sTag = "0")
        {
            // Opens the first checked file and fills every field whose from-file box is checked
            // with that file's values; for the tag's own option with its box cleared, the field
            // goes back to the values kept from SetValue. With no checked file First throws and
            // the catch ignores it, leaving the fields unchanged.
            try
            {
                // 去第一个文件
                String FilePathName = ListBoxItems.Where(x => x.IsChecked == true).First().FullName;

                CAppFileController appFile = new CAppFileController();
                PRTWavePara para = new PRTWavePara();
                if (!appFile.OpenFile(FilePathName, false))
                {
                    MessageBox.Show(Application.Current.FindResource("RSM_CheckOneOrMoreFile").ToString());
                    return;
                }

                para.SetValue(appFile, true);


                #region 【桩长、桩波速】从文件变动时的刷新
                // For the length and wave-speed tags, the pile bottom and the derived value are
                // recomputed on the loaded copy first, so the values shown below match the current
                // mode.
                if (sTag == "3" || sTag == "4")//桩长、桩波速
                {
                    int iPileBottom = cmb_PileBottomLocation.SelectedIndex;
                    if (cmb_fixedPara.SelectedIndex != 2)
                    {
                        if (iPileBottom == 0)
                            para.AutoAnaPileBottom(true);
                        else
                            para.AutoAnaPileBottom(false);

                        if (cmb_fixedPara.SelectedIndex == 0)
                        {
                            para.CalWaveSpeedByLengthChanged();
                        }
                        else
                        {
                            para.CalLengthByWaveSpeedChanged();
                        }
                    }
                }
                #endregion

                #region 桩身形状相关的刷新
                if (cbk_PileShapeFromFile.IsChecked == true)
                {
                    cbk_PileShape.SelectedIndex = para.CProjectMessagePara.I32PileShape;
                    PileDiameter.Text = para.CProjectMessagePara.I32PileDiameter.ToString();
                    PileDiameterWidth.Text = para.CProjectMessagePara.I32PileDiameterBreadth.ToString();
                    ExpandedBase.Text = para.CProjectMessagePara.I32ExpandedBase.ToString();
                    ExpandedBaseWidth.Text = para.CProjectMessagePara.I32ExpandedBaseBreadth.ToString();
                }
                else if (sTag == "1")
                {
                    cbk_PileShape.SelectedIndex = m_OpenfileWavePara.CProjectMessagePara.I32PileShape;
                    PileDiameter.Text = m_OpenfileWavePara.CProjectMessagePara.I32PileDiameter.ToString();
                    PileDiameterWidth.Text = m_OpenfileWavePara.CProjectMessagePara.I32PileDiameterBreadth.ToString();
                    ExpandedBase.Text = m_OpenfileWavePara.CProjectMessagePara.I32ExpandedBase.ToString();
                    ExpandedBaseWidth.Text = m_OpenfileWavePara.CProjectMessagePara.I32ExpandedBaseBreadth.ToString();
                }
                #endregion


                #region 混凝土强度等级相关的刷新
                // Same grade-to-index mapping as SetValue: 25 gives 25/5-3 = 2.
                if (cbk_ConcreteGradeFromFile.IsChecked == true)
                {
                    int nGrade = para.CProjectMessagePara.I32ConcreteGrade;
                    if (nGrade < 15 || nGrade % 5 != 0)
                    {// 非C15至C80，显示非法数据
                        nGrade = 0;
                    }
                    else
                    {
                        nGrade = (nGrade / 5) - 3;
                    }
                    ConcreteGrade.SelectedIndex = nGrade;
                }
                else if (sTag == "2")
                {
                    int nGrade = m_OpenfileWavePara.CProjectMessagePara.I32ConcreteGrade;
                    if (nGrade < 15 || nGrade % 5 != 0)
                    {// 非C15至C80，显示非法数据
                        nGrade = 0;
                    }
                    else
                    {
                        nGrade = (nGrade / 5) - 3;
                    }
                    ConcreteGrade.SelectedIndex = nGrade;
                }
                #endregion


                #region 【桩长、桩波速】从文件变动时的刷新
                // When the box is cleared, tag "3" restores the wave-speed text and tag "4"
                // restores the length text from the stored fields.
                if (cbk_PileWaveSpeedFromFile.IsChecked == true)
                {
                    PileWaveSpeed.Text = para.CProjectMessagePara.I32WaveSpeed.ToString();
                }
                else if (sTag == "3")
                {
                    PileWaveSpeed.Text = m_iPileWaveSpeed.ToString();
                }

                if (cbk_PileLengthFromFile.IsChecked == true)
                {
                    MeasurePileLength.Text = ShareElement.ToString(para.CProjectMessagePara.FMeasureLength, App.PRTSystemSetData.PileLengthDecimal);
                }
                else if (sTag == "4")
                {
                    MeasurePileLength.Text = ShareElement.ToString(m_fPileLength, App.PRTSystemSetData.PileLengthDecimal);
                }
                #endregion
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// True when no item is unchecked, so an empty list also counts as all selected.
        /// </summary>
        private bool CheckIsSelectAll()
        {
            foreach (ListBoxDataItem lstItem in ListBoxItems)
            {
                if (lstItem.IsChecked == false)
                    return false;
            }
            return true;
        }

        /// <summary>
        /// True when no item is checked; for an empty list both this and CheckIsSelectAll are true,
        /// and RadioButton_DisSelectAll_Click takes its first branch.
        /// </summary>
        private bool CheckIsSelectNone()
        {
            foreach (ListBoxDataItem lstItem in ListBoxItems)
            {
                if (lstItem.IsChecked == true)
                    return false;
            }
            return true;
        }

        private void Cbk_FromFile_Checked(object sender, RoutedEventArgs e)
        {
            // The Tag holds the option code "1" to "4" described on UpdateFromFileMess; a sender
            // that is not a CheckBox throws here.
            String _Tag = (sender as CheckBox).Tag.ToString();
            UpdateFromFileMess(_Tag);

            // For length or wave speed, the input enable states are recalculated and the derived
            // value for the current mode is recomputed by calling the focus handler directly.
            if (_Tag == "3" || _Tag == "4")
            {
                UpdateFixPara();
                if (cmb_fixedPara.SelectedIndex == 0)
                    MeasurePileLength_LostFocus(null, null);
                if (cmb_fixedPara.SelectedIndex == 1)
                    PileWaveSpeed_LostFocus(null, null);
            }
        }

        private void Cbk_FromFile_Unchecked(object sender, RoutedEventArgs e)
        {
            // Same steps as when checked; UpdateFromFileMess now restores the stored value for the
            // cleared option.
            String _Tag = (sender as CheckBox).Tag.ToString();
            UpdateFromFileMess(_Tag);

            if (_Tag == "3" || _Tag == "4")
            {
                UpdateFixPara();
                if (cmb_fixedPara.SelectedIndex == 0)
                    MeasurePileLength_LostFocus(null, null);
                if (cmb_fixedPara.SelectedIndex == 1)
                    PileWaveSpeed_LostFocus(null, null);
            }
        }

        private void Cmb_fixedPara_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            UpdateFixPara();
        }

        /// <summary>
        /// Sets which length and wave-speed inputs can be edited: in mode 0 the length is editable
        /// and wave speed is derived, in mode 1 the reverse, and in mode 2 both are editable and
        /// the pile-bottom choice is disabled. Each branch resets the text to the values stored
        /// from SetValue, and a checked from-file box finally disables its text box.
        /// </summary>
        private void UpdateFixPara()
        {
            if (cmb_fixedPara.SelectedIndex == 0)
            {
                // Wave speed is derived in this mode, so it cannot also come from file.
                cbk_PileWaveSpeedFromFile.IsChecked = false;
                cbk_PileWaveSpeedFromFile.IsEnabled = false;
                cbk_PileLengthFromFile.IsEnabled = true;
                MeasurePileLength.IsEnabled = true;
                PileWaveSpeed.IsEnabled = false;

                cmb_PileBottomLocation.IsEnabled = true;
                MeasurePileLength.Text = ShareElement.ToString(m_fPileLength, App.PRTSystemSetData.PileLengthDecimal);
            }
            else if (cmb_fixedPara.SelectedIndex == 1)
            {
                cbk_PileLengthFromFile.IsChecked = false;
                cbk_PileLengthFromFile.IsEnabled = false;
                cbk_PileWaveSpeedFromFile.IsEnabled = true;
                PileWaveSpeed.IsEnabled = true;
                MeasurePileLength.IsEnabled = false;

                cmb_PileBottomLocation.IsEnabled = true;
                PileWaveSpeed.Text = m_iPileWaveSpeed.ToString();
            }
            else if (cmb_fixedPara.SelectedIndex == 2)
            {
                cbk_PileLengthFromFile.IsEnabled = true;
                cbk_PileWaveSpeedFromFile.IsEnabled = true;
                if (cbk_PileLengthFromFile.IsChecked == false)
                    MeasurePileLength.IsEnabled = true;
                if (cbk_PileWaveSpeedFromFile.IsChecked == false)
                    PileWaveSpeed.IsEnabled = true;

                // Mode 2 uses both entered values and skips the automatic pile-bottom step, so the
                // choice is disabled.
                cmb_PileBottomLocation.IsEnabled = false;
                MeasurePileLength.Text = ShareElement.ToString(m_fPileLength, App.PRTSystemSetData.PileLengthDecimal);
                PileWaveSpeed.Text = m_iPileWaveSpeed.ToString();
            }

            if (cbk_PileWaveSpeedFromFile.IsChecked == true)
            {
                PileWaveSpeed.IsEnabled = false;
            }
            if (cbk_PileLengthFromFile.IsChecked == true)
            {
                MeasurePileLength.IsEnabled = false;
            }
        }

        /// <summary>
        /// Previews the wave speed mode 0 would produce for the first checked file: it opens that
        /// file, locates the pile bottom as chosen, then derives speed from the typed length. If no
        /// checked file can be loaded, a message is shown and nothing changes.
        /// </summary>
        private void MeasurePileLength_LostFocus(object sender, RoutedEventArgs e)
        {
            PRTWavePara para = new PRTWavePara();

            try
            {
                // 取第一个选中的文件
                String FilePathName = ListBoxItems.Where(x => x.IsChecked == true).First().FullName;

                CAppFileController appFile = new CAppFileController();

                if (!appFile.OpenFile(FilePathName, false))
                {
                    MessageBox.Show(Application.Current.FindResource("RSM_CheckOneOrMoreFile").ToString());
                    return;
                }

                para.SetValue(appFile, true);
            }
            catch (Exception )
            {
                MessageBox.Show(Application.Current.FindResource("RSM_CheckOneOrMoreFile").ToString());
                return;
            }
            
            int iPileBottom = cmb_PileBottomLocation.SelectedIndex;
            if (cmb_fixedPara.SelectedIndex != 2)
            {
                if (iPileBottom == 0)
                    para.AutoAnaPileBottom(true);
                else
                    para.AutoAnaPileBottom(false);
            }

            if (cmb_fixedPara.SelectedIndex == 0)
            {
                // The file's own length, kept as the fallback when the text does not convert.
                float fLengthThreshold = para.CProjectMessagePara.FMeasureLength;
                if (cbk_PileLengthFromFile.IsChecked == false)
                    para.CProjectMessagePara.FMeasureLength = m_fPileLength;

                float fItemLengthValue = 0;

                try
                {
 
                        // The typed length is clamped to 0.01..100, so 150 is treated as 100.
                        fItemLengthValue = Convert.ToSingle(MeasurePileLength.Text);
                        if (fItemLengthValue < 0.01) fItemLengthValue = (float)0.01;
                        if (fItemLengthValue > 100.0) fItemLengthValue = (float)100.0;
                            

                }
                catch (System.FormatException )
                {
                    MeasurePileLength.Text = ShareElement.ToString(fLengthThreshold, App.PRTSystemSetData.PileLengthDecimal);
                    fItemLengthValue = fLengthThreshold;
                }

                // Travel time between the pile head and bottom markers of the selected wave:
                // sample count times FSampleInterval, divided by 1000000. For 400 samples at an
                // interval of 20 this gives 0.008.
                float fTimes= (para.LInt32PileBottom[para.Int32CurrentSelectWave] - para.LInt32PileHead[para.Int32CurrentSelectWave])* para.CProjectMessagePara.FSampleInterval / 1000000;

                // Wave speed = 2 x length / time, truncated to int: 2 x 10 / 0.008 gives 2500.
                int fFlag = (int)(2.0f * fItemLengthValue  / fTimes);
                    PileWaveSpeed.Text =fFlag.ToString();
          

            }
        }

        /// <summary>
        /// Previews the length mode 1 would produce from the typed wave speed, loading the first
        /// checked file the same way as MeasurePileLength_LostFocus.
        /// </summary>
        private void PileWaveSpeed_LostFocus(object sender, RoutedEventArgs e)
        {

            PRTWavePara para = new PRTWavePara();

            try
            {
                // 取第一个选中的文件
                String FilePathName = ListBoxItems.Where(x => x.IsChecked == true).First().FullName;

                CAppFileController appFile = new CAppFileController();

                if (!appFile.OpenFile(FilePathName, false))
                {
                    MessageBox.Show(Application.Current.FindResource("RSM_CheckOneOrMoreFile").ToString());
                    return;
                }

                para.SetValue(appFile, true);
            }
            catch (Exception )
            {
                MessageBox.Show(Application.Current.FindResource("RSM_CheckOneOrMoreFile").ToString());
                return;
            }
            
            int iPileBottom = cmb_PileBottomLocation.SelectedIndex;
            if (cmb_fixedPara.SelectedIndex != 2)
            {
                if (iPileBottom == 0)
                    para.AutoAnaPileBottom(true);
                else
                    para.AutoAnaPileBottom(false);
            }

            if (cmb_fixedPara.SelectedIndex == 1)
            {
                int iWaveSpeedThreshold = para.CProjectMessagePara.I32WaveSpeed;
                if (cbk_PileWaveSpeedFromFile.IsChecked == false)
                    para.CProjectMessagePara.I32WaveSpeed = m_iPileWaveSpeed;

                int iItemWaveSpeedValue = 0;

                try
                {
                    // The typed speed is clamped to 1..10000; text that does not convert falls
                    // back to the file's speed, which is also written back to the box.
                    iItemWaveSpeedValue = Convert.ToInt32(PileWaveSpeed.Text);
                    if (iItemWaveSpeedValue < 1) iItemWaveSpeedValue = 1;
                    if (iItemWaveSpeedValue > 10000) iItemWaveSpeedValue = 10000;
                }
                catch (System.FormatException)
                {
                    PileWaveSpeed.Text = iWaveSpeedThreshold.ToString();
                    iItemWaveSpeedValue = iWaveSpeedThreshold;
                }

                float fTimes = (para.LInt32PileBottom[para.Int32CurrentSelectWave] - para.LInt32PileHead[para.Int32CurrentSelectWave]) * para.CProjectMessagePara.FSampleInterval / 1000000;

                // Length = speed x time / 2: 2500 x 0.008 / 2 gives 10.
                float fFlag = (float)iItemWaveSpeedValue * fTimes / 2.0f ;
                MeasurePileLength.Text = ShareElement.ToString(fFlag, App.PRTSystemSetData.PileLengthDecimal);
            }
        }

        private void PileWaveSpeed_KeyDown(object sender, KeyEventArgs e)
        {
            // Return or Tab runs the same preview as leaving the box.
            if (e.Key == Key.Return || e.Key == Key.Tab)
            {
                PileWaveSpeed_LostFocus(null, null);
            }
        }

        private void MeasurePileLength_KeyDown(object sender, KeyEventArgs e)
        {
            // Return or Tab runs the same wave-speed preview as leaving the length box.
            if (e.Key == Key.Return || e.Key == Key.Tab)
            {
                MeasurePileLength_LostFocus(null, null);
            }
        }

        /// <summary>
        /// Blocks typed text containing anything but digits, '.' or '-'. Only each typed piece is
        /// checked, so text like "1..2" can still form; the LostFocus handlers then fall back
        /// through their FormatException catch.
        /// </summary>
        private void OnlyNumTextInput(object sender, TextCompositionEventArgs e)
        {
            Regex re = new Regex("[^0-9.-]+");
            e.Handled = re.IsMatch(e.Text);
        }

        private void Cbk_PileShape_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // Only a change from an earlier selection updates the fields; the first selection is
            // handled by the constructor's call.
            if (e.RemovedItems.Count > 0)
            {
                UpdatePileDiameterWidthByPileShape();
            }
        }

        /// <summary>
        /// Index 0 hides the width inputs and their labels, index 1 shows them; any other index
        /// leaves them as they are.
        /// </summary>
        private void UpdatePileDiameterWidthByPileShape()
        {
            if (cbk_PileShape.SelectedIndex == 0)
            {
                tb_PileDiameterWidth.Visibility = System.Windows.Visibility.Collapsed;
                tb_PileExpandedWidth.Visibility = System.Windows.Visibility.Collapsed;
                PileDiameterWidth.Visibility = System.Windows.Visibility.Collapsed;
                ExpandedBaseWidth.Visibility = System.Windows.Visibility.Collapsed;
            }
            else if (cbk_PileShape.SelectedIndex == 1)
            {
                tb_PileDiameterWidth.Visibility = System.Windows.Visibility.Visible;
                tb_PileExpandedWidth.Visibility = System.Windows.Visibility.Visible;
                PileDiameterWidth.Visibility = System.Windows.Visibility.Visible;
                ExpandedBaseWidth.Visibility = System.Windows.Visibility.Visible;
            }
            
        }

        private void UpdateTestDateEnable()
        {
            // The same setting decides in DoBatchAutoAnalyse whether a test date is required and
            // written.
            if (App.PRTSystemSetData.Int32IsAllowChangeTestDate == 1)
            {
                this.dp_TestDate.IsEnabled = true;
            }
            else
            {
                this.dp_TestDate.IsEnabled = false;//测试日期置为灰色，并且不可更改
            }
        }

        /// <summary>
        /// 桩底位置更改
        /// </summary>
        private void Cmb_PileBottomLocation_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // Recomputes the derived value for the first checked file with the new pile-bottom
            // choice: mode 0 shows the wave speed from the length, mode 1 the length from the wave
            // speed, and mode 2 changes nothing. Any failure, including text that does not convert
            // or no checked file, is ignored silently.
            try
            {
                // 取第一个选中的文件
                String FilePathName = ListBoxItems.Where(x => x.IsChecked == true).First().FullName;

                CAppFileController appFile = new CAppFileController();
                PRTWavePara para = new PRTWavePara();
                if (!appFile.OpenFile(FilePathName, false))
                {
                    MessageBox.Show(Application.Current.FindResource("RSM_CheckOneOrMoreFile").ToString());
                    return;
                }

                para.SetValue(appFile, true);

                int iPileBottom = cmb_PileBottomLocation.SelectedIndex;
                if (cmb_fixedPara.SelectedIndex != 2)
                {
                    if (iPileBottom == 0)
                        para.AutoAnaPileBottom(true);
                    else
                        para.AutoAnaPileBottom(false);

                    if (cmb_fixedPara.SelectedIndex == 0)
                    {
                        para.BIsSurePileLength = true;

                        if (cbk_PileLengthFromFile.IsChecked == false)
                        {
                            // Unlike the LostFocus handlers, the text is converted here without
                            // clamping.
                            para.CProjectMessagePara.FMeasureLength = Convert.ToSingle(MeasurePileLength.Text.ToString());
                        }
                        para.CalWaveSpeedByLengthChanged();
                        PileWaveSpeed.Text = para.CProjectMessagePara.I32WaveSpeed.ToString();
                    }
                    else
                    {
                        para.BIsSurePileLength = false;

                        if (cbk_PileWaveSpeedFromFile.IsChecked == false)
                        {
                            para.CProjectMessagePara.I32WaveSpeed = Convert.ToInt32(PileWaveSpeed.Text.ToString());
                        }
                        para.CalLengthByWaveSpeedChanged();
                        MeasurePileLength.Text = ShareElement.ToString(para.CProjectMessagePara.FMeasureLength, App.PRTSystemSetData.PileLengthDecimal);
                    }
                }
            }
            catch (Exception)
            {
            }
           
        }
        #endregion
    }
}
