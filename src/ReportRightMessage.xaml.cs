/*
 * Drives the report's record list: it binds App.PRTExportDataMng.LDataNode to the grid, tracks the
 * selected record through CurrentSelectIndex, and keeps that list, LPRTWavePara and LPRTAppFile in
 * the same order whenever rows are moved or sorted. Every reorder rewrites the records' Number
 * fields and rebuilds LDataNode from them. It then applies the same move to the two parallel
 * lists, sets CurrentSelectIndex and calls RefreshNode. RefreshNode rebinds the grid, restores the
 * selection, redraws the model and recomputes the statistics. The statistics bar covers only
 * checked records and is shown only for project reports: count, max, min, mean, sample standard
 * deviation and coefficient of variation of WaveSpeed. Selecting a row pushes the new index to the
 * data manager and redraws the curve and model, and every move is also reported to
 * ReportDataExcel.
 */
using Aspose.Cells;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Markup;

namespace GARNOMEX
{
    /// <summary>
    /// ReportRightMessage.xaml 的交互逻辑
    /// </summary>
    public partial class ReportRightMessage : UserControl
    {
        /// <summary>
        /// 排序规则，0表示默认排序，1表示文件名排序，2表示日期排序，3表示时间排序，4表示桩编号排序
        /// </summary>
        public int iSortRule = 0;
        public static FloatTolengthStringConverter floatToStringConverter = new FloatTolengthStringConverter();
        public ReportRightMessage()
        {
            InitializeComponent();
        }
        /// <summary>
        /// Rebinds the grid, then rebuilds everything that depends on CurrentSelectIndex and the
        /// check flags; every reorder handler sets CurrentSelectIndex before calling this, so the
        /// selection lands on the moved record.
        /// </summary>
        public void RefreshNode(List<ReportDataNode> dataNodes)
        {
            // Clearing first forces the grid to regenerate its rows, even though callers pass the
            // same LDataNode list that is already bound, so reordered items and changed check
            // flags appear.
            gDagaGrid.ItemsSource = null;
            gDagaGrid.ItemsSource = dataNodes;
            UpdateCurrentSelectItem();
            UpdateModel();
            // Runs on every refresh, so column and statistics visibility follows
            // App.PRTCurrentEReportType as it is at that moment.
            UpdateSPStackPanel();
            UpdateStackPanelValue();
        }
        /// <summary>
        /// Draws the model for the selected record; the count check skips drawing when
        /// CurrentSelectIndex is past the end of LPRTWavePara, and the lookup relies on
        /// LPRTWavePara being in the same order as LDataNode.
        /// </summary>
        private void UpdateModel()
        {
            if (App.PRTExportDataMng.LPRTWavePara.Count > App.PRTExportDataMng.CurrentSelectIndex)
            {
                ExportPRTMode.SetValue(
                App.PRTExportDataMng.LPRTWavePara[App.PRTExportDataMng.CurrentSelectIndex], 10, -1, 2);
                ExportPRTMode.IsReDraw = true;
            }
            
        }
        private void UpdateSPStackPanel()
        {
            // Single reports hide the statistics with Hidden, which keeps their space in the bar,
            // and show the three elevation columns; project reports show the statistics and
            // collapse those columns. Any other report type leaves all of these as they were.
            if (App.PRTCurrentEReportType == EReportType.SingleReprot)
            {
                lb_Number.Visibility = Visibility.Hidden; txt_Number.Visibility = Visibility.Hidden; 
                lb_MinimumSpeed.Visibility = Visibility.Hidden; txt_MinimumSpeed.Visibility = Visibility.Hidden;
                lb_MaximumSpeed.Visibility = Visibility.Hidden; txt_MaximumSpeed.Visibility = Visibility.Hidden;
                lb_AverageSpeed.Visibility = Visibility.Hidden; txt_AverageSpeed.Visibility = Visibility.Hidden;
                lb_StandardDeviation.Visibility = Visibility.Hidden; txt_StandardDeviation.Visibility = Visibility.Hidden;
                lb_CoefficientOfDispersion.Visibility = Visibility.Hidden; txt_CoefficientOfDispersion.Visibility = Visibility.Hidden;

                ColumsDesignPileTopElevation.Visibility = Visibility.Visible;
                ColumsDesignPileEndElevation.Visibility = Visibility.Visible;
                ColumsMeasuredElevationOfPileTop.Visibility = Visibility.Visible;
                return;
            }
            if (App.PRTCurrentEReportType == EReportType.ProjectReport)
            {
                lb_Number.Visibility = Visibility.Visible; txt_Number.Visibility = Visibility.Visible;
                lb_MinimumSpeed.Visibility = Visibility.Visible; txt_MinimumSpeed.Visibility = Visibility.Visible;
                lb_MaximumSpeed.Visibility = Visibility.Visible; txt_MaximumSpeed.Visibility = Visibility.Visible;
                lb_AverageSpeed.Visibility = Visibility.Visible; txt_AverageSpeed.Visibility = Visibility.Visible;
                lb_StandardDeviation.Visibility = Visibility.Visible; txt_StandardDeviation.Visibility = Visibility.Visible;
                lb_CoefficientOfDispersion.Visibility = Visibility.Visible; txt_CoefficientOfDispersion.Visibility = Visibility.Visible;

                ColumsDesignPileTopElevation.Visibility = Visibility.Collapsed;
                ColumsDesignPileEndElevation.Visibility = Visibility.Collapsed;
                ColumsMeasuredElevationOfPileTop.Visibility = Visibility.Collapsed;
            }
        }
        private void UpdateCurrentSelectItem()
        {
            // When this changes the selection the grid raises SelectedCellsChanged, so
            // GDagaGrid_SelectCellsChanged runs and pushes the same index back along with the
            // redraws.
            gDagaGrid.SelectedIndex = App.PRTExportDataMng.CurrentSelectIndex;
        }

        #region 操作行为
        /// <summary>
        /// SP栈控件视图加载完成时触发
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void SP_Loaded(object sender, RoutedEventArgs e)
        {
            
        }
        /// <summary>
        /// 全选按钮单击事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void IsSelectAll_Click(object sender, RoutedEventArgs e)
        {
            // IsChecked is a nullable bool, so comparing with true treats both false and null as
            // clearing every record.
            if (isSelectAll.IsChecked == true)
            {
                for (int Int32Index = 0; Int32Index < App.PRTExportDataMng.LDataNode.Count; Int32Index++)
                {
                    App.PRTExportDataMng.LDataNode[Int32Index].IsCheckOrNot = true;
                }
            }
            else
            {
                for (int Int32Index = 0; Int32Index < App.PRTExportDataMng.LDataNode.Count; Int32Index++)
                {
                    App.PRTExportDataMng.LDataNode[Int32Index].IsCheckOrNot = false;
                }
            }
            // Rebinding makes every row's check box show the new flag and recalculates the
            // statistics.
            this.RefreshNode(App.PRTExportDataMng.LDataNode);
        }

        /// <summary>
        /// 更新长度精度转换及电下表面标绘
        /// </summary>
        public void UpdateValueOfLength_Precision()
        {
            // Only the statistics are recomputed here; the grid is not rebound, so row order and
            // selection stay as they are.
            App.PRTExportDataMng.SetLDataNode();
            UpdateStackPanelValue();


        }
        /// <summary>
        /// 选中数据行时
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void GDagaGrid_SelectCellsChanged(object sender, SelectedCellsChangedEventArgs e)
        {
            // The null check skips the moment in RefreshNode when ItemsSource is set to null and
            // the selection empties, so CurrentSelectIndex is not overwritten with -1.
            if (gDagaGrid.SelectedItem != null)
            {
                // The selected record's index in LDataNode is stored in App.PRTExportDataMng first,
                // before SwithcProMessage and the left panel update are called. It is looked up by
                // item because the grid's own sort on an unhandled column reorders only the view.
                App.PRTExportDataMng.CurrentSelectIndex = App.PRTExportDataMng.LDataNode.IndexOf(gDagaGrid.SelectedItem as ReportDataNode);
                App.PRTExportDataMng.SwithcProMessage();

                MainWindow mainWindow = App.Current.MainWindow as MainWindow;
                if (mainWindow!=null)
                {
                    mainWindow.myReportView.ReportLeftMessage.UpdateValueOfLength_Precision(0);
                }               
                ExportPRTCurve.IsReDraw = true;

                // The model takes the curve's right margin before UpdateModel redraws it.
                ExportPRTMode.Int32RightMargin = ExportPRTCurve.Int32RightMargin;
                this.UpdateModel();
            }
        }
        /// <summary>
        /// 更新统计数据标签控件
        /// </summary>
        private void UpdateStackPanelValue()
        {
            // Int32Number always ends equal to LInt32WaveSpeed.Count; both count only records
            // whose check box is set.
            int Int32Number = 0;
            List<int> LInt32WaveSpeed = new List<int>();

            for (int Int32Index = 0; Int32Index < App.PRTExportDataMng.LDataNode.Count; Int32Index++)
            {
                if (App.PRTExportDataMng.LDataNode[Int32Index].IsCheckOrNot)
                {
                    Int32Number++;
                    LInt32WaveSpeed.Add(App.PRTExportDataMng.LDataNode[Int32Index].WaveSpeed);
                }
            }
            // With nothing checked every box shows 0 instead of calling Max or Min, which throw on
            // an empty sequence.
            if (LInt32WaveSpeed.Count <= 0)
            {
                txt_Number.Text = "0";
                txt_MaximumSpeed.Text = "0";
                txt_MinimumSpeed.Text = "0";
                txt_AverageSpeed.Text = "0";
                txt_StandardDeviation.Text = "0";
                txt_CoefficientOfDispersion.Text = "0";
            }
            else
            {
                txt_Number.Text = Int32Number.ToString();
                // Example with checked speeds 3000, 3500 and 4000: max 4000, min 3000, average
                // 3500.00, standard deviation 500.00 and coefficient of variation 0.143, shown
                // with three decimals unlike the two used elsewhere.
                int maxSpeed = LInt32WaveSpeed.Max();
                txt_MaximumSpeed.Text = maxSpeed.ToString();
                int minSpeed = LInt32WaveSpeed.Min();
                txt_MinimumSpeed.Text = minSpeed.ToString();
                double averageSpeed = LInt32WaveSpeed.Average();
                txt_AverageSpeed.Text = averageSpeed.ToString("F2");
                txt_StandardDeviation.Text = GetStdev(LInt32WaveSpeed).ToString("F2");
                txt_CoefficientOfDispersion.Text = GetCoefficientofVariation(LInt32WaveSpeed).ToString("F3");
            }
        }
        /// <summary>
        /// 获取标准偏差
        /// </summary>
        /// <param name="data">数据的List集合</param>
        /// <returns> 返回标准偏差 </returns>
        public static double GetStdev(List<Int32> data)
        {
            // Sample standard deviation from running sums, sqrt((n·Σx² − (Σx)²) / (n·(n−1))); with
            // 3000, 3500, 4000 that is sqrt((3·37,250,000 − 10,500²) / 6) = sqrt(250,000) = 500.
            // Fewer than two values return 0, which also keeps n−1 from being zero.
            if (data.Count <= 1)
            {
                return 0;
            }

            double Square = 0;
            double Sum = 0;
            int waveSpeedCount = data.Count;

            foreach (int wavespeed in data)
            {
                // wavespeed * wavespeed is multiplied as int before joining the double sum, so it
                // stays exact only for speeds up to 46340.
                Square = Square + wavespeed * wavespeed;
                Sum = Sum + wavespeed;
            }

            return Math.Sqrt((Square * waveSpeedCount - Sum * Sum) / ((waveSpeedCount) * (waveSpeedCount - 1)));
        }
        /// <summary>
        /// 获取离散系数
        /// </summary>
        /// <param name="data">数据的List集合</param>
        /// <returns> 返回离散系数 </returns>
        public static double GetCoefficientofVariation(List<Int32> data)
        {
            // Same sample standard deviation as GetStdev, divided by the mean; fewer than two
            // values give 0.
            if (data.Count <= 1)
            {
                return 0;
            }
            double Square = 0;
            double Sum = 0;
            int waveSpeedCount = data.Count;

            foreach (int wavespeed in data)
            {
                Square = Square + wavespeed * wavespeed;
                Sum = Sum + wavespeed;
            }
            // The division by average is done in double, so a mean of zero yields infinity or NaN
            // instead of an exception.
            double average = Sum / waveSpeedCount;
            return Math.Sqrt((Square * waveSpeedCount - Sum * Sum) / ((waveSpeedCount) * (waveSpeedCount - 1))) / average;
        }

        /// <summary>
        /// 选中复选框时
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void CB_Checked(object sender, RoutedEventArgs e)
        {
            // isAllChecked becomes true only when the scan reaches the last record with every flag
            // set; an empty list leaves it false, so the select-all box clears.
            bool isAllChecked = false;
            for (int Int32Index = 0; Int32Index < App.PRTExportDataMng.LDataNode.Count; Int32Index++)
            {
                if (!App.PRTExportDataMng.LDataNode[Int32Index].IsCheckOrNot)
                {
                    isAllChecked = false;
                    break;
                }
                if (App.PRTExportDataMng.LDataNode[Int32Index].IsCheckOrNot && Int32Index == App.PRTExportDataMng.LDataNode.Count - 1)
                {
                    isAllChecked = true;
                }
            }
            if (isAllChecked)
            {
                isSelectAll.IsChecked = true;
            }
            else
            {
                isSelectAll.IsChecked = false;
            }

            // Statistics are recomputed from the records' IsCheckOrNot values as the two-way
            // binding has left them.
            UpdateStackPanelValue();
        }
        /// <summary>
        /// 取消复选框时
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void CB_Unchecked(object sender, RoutedEventArgs e)
        {
            //判断全部选中和全部未选中的情况，然后更新全选复选框的值
            bool isAllChecked = false;
            // The first scan mirrors CB_Checked; the second sets isAllUnChecked only when no
            // record is checked. In the branches below the select-all box ends up equal to
            // isAllChecked either way.
            bool isAllUnChecked = false;
            for (int Int32Index = 0; Int32Index < App.PRTExportDataMng.LDataNode.Count; Int32Index++)
            {
                if (!App.PRTExportDataMng.LDataNode[Int32Index].IsCheckOrNot)
                {
                    isAllChecked = false;
                    break;
                }
                if (App.PRTExportDataMng.LDataNode[Int32Index].IsCheckOrNot && Int32Index == App.PRTExportDataMng.LDataNode.Count - 1)
                {
                    isAllChecked = true;
                }
            }
            for (int Int32Index = 0; Int32Index < App.PRTExportDataMng.LDataNode.Count; Int32Index++)
            {
                if (App.PRTExportDataMng.LDataNode[Int32Index].IsCheckOrNot)
                {
                    isAllUnChecked = false;
                    break;
                }
                if (!App.PRTExportDataMng.LDataNode[Int32Index].IsCheckOrNot && Int32Index == App.PRTExportDataMng.LDataNode.Count - 1)
                {
                    isAllUnChecked = true;
                }
            }

            if (isAllChecked || isAllUnChecked)
            {
                if (isAllChecked)
                {
                    isSelectAll.IsChecked = true;
                }
                else
                {
                    isSelectAll.IsChecked = false;
                }
            }
            else
            {
                isSelectAll.IsChecked = false;
            }

            UpdateStackPanelValue();
        }

        /// <summary>
        /// 将模型数据移到最下边
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void DownToBottomClick(object sender, RoutedEventArgs e)
        {
            int Int32SelectIndex = App.PRTExportDataMng.LDataNode.IndexOf(gDagaGrid.SelectedItem as ReportDataNode);
            
            
            // Moves the selected record to the end in four steps: rewrite Number, rebuild
            // LDataNode from a SortedList keyed by Number, apply the same move to LPRTWavePara and
            // LPRTAppFile, then rebind. Every Number must be distinct, since SortedList.Add throws
            // on a duplicate key.
            if (Int32SelectIndex >= 0 && Int32SelectIndex != App.PRTExportDataMng.LDataNode.Count - 1)
            {
                ReportDataNode[] dataNodes = App.PRTExportDataMng.LDataNode.ToArray();
                int Int32Number = dataNodes[Int32SelectIndex].Number;
                // Example with five records numbered 1 to 5 and index 1 selected: it takes Number
                // 5, the rows at indexes 2, 3 and 4 drop from 3, 4, 5 to 2, 3, 4, and sorting puts
                // it last. This assumes Numbers run 1..Count in list order.
                dataNodes[Int32SelectIndex].Number = App.PRTExportDataMng.LDataNode.Count;
                for (int Int32Index = 0; Int32Index < App.PRTExportDataMng.LDataNode.Count; Int32Index++)
                {
                    if (Int32Index > Int32SelectIndex)
                    {
                        dataNodes[Int32Index].Number = dataNodes[Int32Index].Number - 1;
                    }
                }
                SortedList<int, ReportDataNode> sortedLDataNode = new SortedList<int, ReportDataNode>();
                for (int Int32Index = 0; Int32Index < App.PRTExportDataMng.LDataNode.Count; Int32Index++)
                {
                    sortedLDataNode.Add(dataNodes[Int32Index].Number, dataNodes[Int32Index]);
                }

                IList<ReportDataNode> values = sortedLDataNode.Values;
                App.PRTExportDataMng.LDataNode.Clear();
                for (int Int32Index = 0; Int32Index < values.Count; Int32Index++)
                {
                    App.PRTExportDataMng.LDataNode.Add(values[Int32Index]);
                }
                //交换波形数据和附加数据
                MoveToEnd(App.PRTExportDataMng.LPRTWavePara, Int32SelectIndex);
                // Both parallel lists get the same move as LDataNode; Int32SelectIndex holds the
                // record's old position in LDataNode.
                MoveToEnd(App.PRTExportDataMng.LPRTAppFile, Int32SelectIndex);

                // Set before RefreshNode so UpdateCurrentSelectItem selects the moved record at
                // its new last position.
                App.PRTExportDataMng.CurrentSelectIndex =  App.PRTExportDataMng.LDataNode.Count - 1;
                this.RefreshNode(App.PRTExportDataMng.LDataNode);

                // Passes the record's Number from before the move along with the operation kind.
                ReportDataExcel.Instance().RefreshReportDataExcel(Int32Number, OperationType.DownToBottom);
            }
            
        }

        /// <summary>
        /// 下移按钮
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void DownClick(object sender, RoutedEventArgs e)
        {
            int Int32SelectIndex = App.PRTExportDataMng.LDataNode.IndexOf(gDagaGrid.SelectedItem as ReportDataNode);

            // Nothing happens when the last row is selected.
            if (Int32SelectIndex >= 0 && Int32SelectIndex < App.PRTExportDataMng.LDataNode.Count - 1)
            {
                ReportDataNode[] dataNodes = App.PRTExportDataMng.LDataNode.ToArray();
                int Int32Number = dataNodes[Int32SelectIndex].Number;
                // The selected Number goes up by one and the next row takes the old value, e.g.
                // Numbers 2 and 3 at indexes 1 and 2 become 3 and 2; the line after reads the
                // value just incremented, so the order of these two lines matters.
                dataNodes[Int32SelectIndex].Number = dataNodes[Int32SelectIndex].Number + 1;
                dataNodes[Int32SelectIndex + 1].Number = dataNodes[Int32SelectIndex].Number - 1;

                SortedList<int, ReportDataNode> sortedLDataNode = new SortedList<int, ReportDataNode>();
                for (int Int32Index = 0; Int32Index < App.PRTExportDataMng.LDataNode.Count; Int32Index++)
                {
                    sortedLDataNode.Add(dataNodes[Int32Index].Number, dataNodes[Int32Index]);
                }
                IList<ReportDataNode> values = sortedLDataNode.Values;
                App.PRTExportDataMng.LDataNode.Clear();
                for (int Int32Index = 0; Int32Index < values.Count; Int32Index++)
                {
                    App.PRTExportDataMng.LDataNode.Add(values[Int32Index]);
                }
                //交换波形数据和附加数据
                Swap(App.PRTExportDataMng.LPRTWavePara, Int32SelectIndex, Int32SelectIndex + 1);
                Swap(App.PRTExportDataMng.LPRTAppFile, Int32SelectIndex, Int32SelectIndex + 1);

                // The selection follows the record one row down.
                App.PRTExportDataMng.CurrentSelectIndex++;
                this.RefreshNode(App.PRTExportDataMng.LDataNode);

                ReportDataExcel.Instance().RefreshReportDataExcel(Int32Number, OperationType.Down);
            }
           
        }
        /// <summary>
        /// 上移按钮
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void UpTClick(object sender, RoutedEventArgs e)
        {
            int Int32SelectIndex = App.PRTExportDataMng.LDataNode.IndexOf(gDagaGrid.SelectedItem as ReportDataNode);
           
            if (Int32SelectIndex > 0)
            {
                ReportDataNode[] dataNodes = App.PRTExportDataMng.LDataNode.ToArray();
                int Int32Number = dataNodes[Int32SelectIndex].Number;
                // Mirror of DownClick: the selected Number drops by one and the row above takes
                // the old value, e.g. Numbers 3 and 2 at indexes 2 and 1 become 2 and 3.
                dataNodes[Int32SelectIndex].Number = dataNodes[Int32SelectIndex].Number - 1;
                dataNodes[Int32SelectIndex - 1].Number = dataNodes[Int32SelectIndex].Number + 1;
                SortedList<int, ReportDataNode> sortedLDataNode = new SortedList<int, ReportDataNode>();
                for (int Int32Index = 0; Int32Index < App.PRTExportDataMng.LDataNode.Count; Int32Index++)
                {
                    sortedLDataNode.Add(dataNodes[Int32Index].Number, dataNodes[Int32Index]);
                }
                IList<ReportDataNode> values = sortedLDataNode.Values;
                App.PRTExportDataMng.LDataNode.Clear();
                for (int Int32Index = 0; Int32Index < values.Count; Int32Index++)
                {
                    App.PRTExportDataMng.LDataNode.Add(values[Int32Index]);
                }
                //交换波形数据和附加数据
                Swap(App.PRTExportDataMng.LPRTWavePara, Int32SelectIndex, Int32SelectIndex -1);
                Swap(App.PRTExportDataMng.LPRTAppFile, Int32SelectIndex, Int32SelectIndex - 1);

                // The selection follows the record one row up.
                App.PRTExportDataMng.CurrentSelectIndex--;
                this.RefreshNode(App.PRTExportDataMng.LDataNode);

                ReportDataExcel.Instance().RefreshReportDataExcel(Int32Number, OperationType.Up);
            }
           
        }
        /// <summary>
        /// 将模型数据移到最上边
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void UpToTopClick(object sender, RoutedEventArgs e)
        {
            int Int32SelectIndex = App.PRTExportDataMng.LDataNode.IndexOf(gDagaGrid.SelectedItem as ReportDataNode);
            
            
            if (Int32SelectIndex > 0)
            {
                ReportDataNode[] dataNodes = App.PRTExportDataMng.LDataNode.ToArray();
                int Int32Number = dataNodes[Int32SelectIndex].Number;
                // Example with index 3 (Number 4) selected: it takes Number 1 and rows 0..2 go
                // from 1, 2, 3 to 2, 3, 4, so the rebuilt list puts it first while the others keep
                // their relative order.
                dataNodes[Int32SelectIndex].Number = 1;
                for (int Int32Index = 0; Int32Index < App.PRTExportDataMng.LDataNode.Count; Int32Index++)
                {
                    if (Int32Index < Int32SelectIndex)
                    {
                        dataNodes[Int32Index].Number = dataNodes[Int32Index].Number + 1;
                    }
                }
                SortedList<int, ReportDataNode> sortedLDataNode = new SortedList<int, ReportDataNode>();
                for (int Int32Index = 0; Int32Index < App.PRTExportDataMng.LDataNode.Count; Int32Index++)
                {
                    sortedLDataNode.Add(dataNodes[Int32Index].Number, dataNodes[Int32Index]);
                }
                IList<ReportDataNode> values = sortedLDataNode.Values;
                App.PRTExportDataMng.LDataNode.Clear();
                for (int Int32Index = 0; Int32Index < values.Count; Int32Index++)
                {
                    App.PRTExportDataMng.LDataNode.Add(values[Int32Index]);
                }
                //交换波形数据和附加数据
                MoveToTop(App.PRTExportDataMng.LPRTWavePara, Int32SelectIndex);
                // MoveToTop removes the entry at the old index and inserts it at 0, the same shift
                // the renumbering gave LDataNode.
                MoveToTop(App.PRTExportDataMng.LPRTAppFile, Int32SelectIndex);

                App.PRTExportDataMng.CurrentSelectIndex = 0;
                this.RefreshNode(App.PRTExportDataMng.LDataNode);

                ReportDataExcel.Instance().RefreshReportDataExcel(Int32Number, OperationType.UpToTop);
            }
        }

        /// <summary>
        /// 排序方法
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void GDagaGrid_Sorting(object sender, DataGridSortingEventArgs e)
        {
            // Headers are DynamicResource strings, so the header text is compared with the same
            // resources to find the clicked column; other columns, such as wave speed, fall
            // through to the grid's own sorting because e.Handled stays false.
            string Str = e.Column.Header.ToString();
            ReportDataNode[] dataNodes = App.PRTExportDataMng.LDataNode.ToArray();
            // Remembers the selected record by its PRTWaveParaIndex so the selection can be found
            // again after reordering.
            int currentIndex = dataNodes[App.PRTExportDataMng.CurrentSelectIndex].PRTWaveParaIndex;
            // The comparer never reports two keys as equal, so records whose sort keys match are
            // all kept.
            Dictionary<string, ReportDataNode> dit = new Dictionary<string, ReportDataNode>(new MyDictionaryComparer());
            var fileNameName = Application.Current.FindResource("RM_FileName").ToString();
            var pileIdName = Application.Current.FindResource("RM_PileId").ToString();
            var testDateName = Application.Current.FindResource("RM_TestDate").ToString();
            var testTimeName = Application.Current.FindResource("RM_TestTime").ToString();
            if (Str.CompareTo(fileNameName) == 0
                || Str.CompareTo(pileIdName) == 0
                || Str.CompareTo(testDateName) == 0
                || Str.CompareTo(testTimeName) == 0)
            {
                if (Str.CompareTo(fileNameName) == 0)
                {
                    // Each header toggles between its own rule and 0, so a second click on the
                    // same header switches to the opposite order, while clicking a different
                    // header always starts in that header's rule.
                    if (iSortRule == 1) iSortRule = 0;
                    else iSortRule = 1;
                    for (int Int32Index = 0; Int32Index < App.PRTExportDataMng.LDataNode.Count; Int32Index++)
                    {
                        string strValue = null;
                        // The key drops the last four characters of the file name, e.g. "P01.dat"
                        // gives "P01"; names shorter than four characters make Substring throw.
                        strValue = dataNodes[Int32Index].FileName.Substring(0, dataNodes[Int32Index].FileName.Length - 4);
                        dit.Add(strValue, dataNodes[Int32Index]);
                    }

                }
                else if (Str.CompareTo(testDateName) == 0)
                {
                    if (iSortRule == 2) iSortRule = 0;
                    else iSortRule = 2;
                    for (int Int32Index = 0; Int32Index < App.PRTExportDataMng.LDataNode.Count; Int32Index++)
                    {
                        string strDate = null;
                        // The date key is the first ten characters of TestDate; shorter values
                        // make Substring throw.
                        strDate = dataNodes[Int32Index].TestDate.Substring(0, 10);
                        dit.Add(strDate, dataNodes[Int32Index]);
                    }
                }
                else if (Str.CompareTo(testTimeName) == 0)
                {
                    if (iSortRule == 3) iSortRule = 0;
                    else iSortRule = 3;
                    for (int Int32Index = 0; Int32Index < App.PRTExportDataMng.LDataNode.Count; Int32Index++)
                    {
                        string strTime = null;
                        strTime = dataNodes[Int32Index].TestTime;
                        dit.Add(strTime, dataNodes[Int32Index]);
                    }
                }
                else
                {
                    if (iSortRule == 4) iSortRule = 0;
                    else iSortRule = 4;
                    for (int Int32Index = 0; Int32Index < App.PRTExportDataMng.LDataNode.Count; Int32Index++)
                    {
                        string strPileId = null;
                        strPileId = dataNodes[Int32Index].PileID;
                        dit.Add(strPileId, dataNodes[Int32Index]);
                    }
                }
                // A Dictionary's Keys and Values enumerate in matching order, so strSortList[i] is
                // the key of ldataNodeSort[i].
                List<string> strSortList = dit.Keys.ToList();
                List<ReportDataNode> ldataNodeSort = dit.Values.ToList();
                // Bubble sort that carries each key's record along; the swap condition is inverted
                // in rule 0, which gives the reverse order.
                for (int Int32Index = 0; Int32Index < strSortList.Count - 1; Int32Index++)
                {
                    for (int Int32Jndex = strSortList.Count - 1; Int32Jndex > Int32Index; Int32Jndex--)
                    {
                        // By operator precedence the test reads (rule not 0 and CarmpareString) or
                        // (rule 0 and not CarmpareString).
                        if (iSortRule != 0 && ShareElement.CarmpareString(strSortList[Int32Jndex - 1], strSortList[Int32Jndex])
                            ||
                            (iSortRule == 0 && !ShareElement.CarmpareString(strSortList[Int32Jndex - 1], strSortList[Int32Jndex])))
                        {
                            string strTemp = strSortList[Int32Jndex];
                            strSortList[Int32Jndex] = strSortList[Int32Jndex - 1];
                            strSortList[Int32Jndex - 1] = strTemp;
                            ReportDataNode dataNodesTemp = ldataNodeSort[Int32Jndex];
                            ldataNodeSort[Int32Jndex] = ldataNodeSort[Int32Jndex - 1];
                            ldataNodeSort[Int32Jndex - 1] = dataNodesTemp;

                            // Each swap is mirrored at once in ReportDataExcel, LPRTWavePara and
                            // LPRTAppFile, so those follow every step of the bubble sort rather
                            // than only the final order; this assumes they start in the same order
                            // as LDataNode.
                            ReportDataExcel.Instance().RefreshReportDataExcel(Int32Jndex, OperationType.Down);

                            //交换波形数据和附加数据
                            Swap(App.PRTExportDataMng.LPRTWavePara, Int32Jndex - 1, Int32Jndex);
                            Swap(App.PRTExportDataMng.LPRTAppFile, Int32Jndex - 1, Int32Jndex);
                        }
                    }
                }
                // The rebuilt list is renumbered 1..Count, restoring the order the move buttons
                // rely on, and CurrentSelectIndex is set to wherever the remembered record landed.
                App.PRTExportDataMng.LDataNode.Clear();
                for (int Int32Index = 0; Int32Index < ldataNodeSort.Count; Int32Index++)
                {
                    ldataNodeSort[Int32Index].Number = Int32Index + 1;
                    App.PRTExportDataMng.LDataNode.Add(ldataNodeSort[Int32Index]);
                    if (currentIndex == ldataNodeSort[Int32Index].PRTWaveParaIndex)
                    {
                        App.PRTExportDataMng.CurrentSelectIndex = Int32Index;
                    }
                }
                this.RefreshNode(App.PRTExportDataMng.LDataNode);
                // Marks the event handled so the grid does not apply its own sort on top of this
                // one.
                e.Handled = true;
            }
        }
        /// <summary>
        /// 列表中两个对象交换位置
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="list"></param>
        /// <param name="index1"></param>
        /// <param name="index2"></param>
        /// <returns></returns>
        private List<T> Swap<T>(List<T> list, int index1, int index2)
        {
            // Exchanges two entries in place; the returned list is the same instance and callers
            // ignore it. Both indexes must be in range.
            T temp = list[index1];
            list[index1] = list[index2];
            list[index2] = temp;
            return list;
        }
        /// <summary>
        /// 列表中的对象移到最前面
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="list"></param>
        /// <param name="index1"></param>
        /// <returns></returns>
        private List<T> MoveToTop<T>(List<T> list, int index1)
        {
            // Removing first shifts the entries before index1 down by one, so after inserting at 0
            // they keep their relative order; the list is changed in place.
            T temp = list[index1];
            list.RemoveAt(index1);
            list.Insert(0, temp);
            return list;
        }
        /// <summary>
        /// 列表中的对象移到最后面
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="list"></param>
        /// <param name="index1"></param>
        /// <returns></returns>
        private List<T> MoveToEnd<T>(List<T> list, int index1)
        {
            // After RemoveAt, list.Count is the end position, so Insert appends the entry; e.g.
            // index 1 of [a, b, c] gives [a, c, b].
            T temp = list[index1];
            list.RemoveAt(index1);
            list.Insert(list.Count, temp);
            return list;
        }

        
        private void GDagaGrid_LoadingRow(object sender, DataGridRowEventArgs e)
        {
        }
        public void UpdateExportWaveMsg(
            int Int32Integral,
            float FA, float FV, float FD, float FT,
            float FDL, float FL, float PT)
        {
        }
        #endregion

        private void Btn_ImportingDatabase_Click(object sender, RoutedEventArgs e)
        {
           
            // Shows the project-information dialog modally, owned by the main window; if the main
            // window is not a MainWindow the cast gives null and the dialog has no owner. Its
            // result is not read here.
            MainWindow win = App.Current.MainWindow as MainWindow;
            EngineeringInformationInputDialog engineeringInformationInputDialog = 
                new EngineeringInformationInputDialog();
            engineeringInformationInputDialog.Owner = win;
            engineeringInformationInputDialog.ShowDialog();
        }
    }
}
