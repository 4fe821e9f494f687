/*
 * A WPF options dialog that shows the stored display and system settings from App.PRTSystemSetData
 * in text boxes, radio buttons, color pickers and combo boxes, and on confirmation parses, checks
 * and writes them back before saving them through App.PRTJSONIni. InitializeComponent, then
 * InitData, fill the controls; the constructor then binds the recent-color lists of the three
 * pickers to one shared App.PRTJSONIni property. OkBtnClick parses every text field first and
 * changes no stored value unless all parse, then updates memory, resets wave views when the point
 * count changes, and writes both config files. bResult and iDecimalChangeType record the outcome
 * on the instance once the dialog closes. CurveStyleItem is a change-notifying holder for one
 * curve's label, color, line style and width, and DislaySetting holds a one-item array of them.
 */
#region using

using System;
using System.Linq;

using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Media;
using System.Windows.Controls.Primitives;
using System.ComponentModel;

#endregion

namespace GARNOMEX
{
    /// <summary>
    /// SystemSet.xaml 的交互逻辑
    /// </summary>
    public partial class SystemSet : Window
    {
        /// <summary>
        /// Stays false unless OkBtnClick gets past validation and saves; Cancel, Escape, a negative
        /// day count, bad input or closing the window all leave it false.
        /// </summary>
        public bool bResult = false;
        /// <summary>
        /// Used only as the converter of the one-way binding that drives Chk_AllowChangeTestTime in
        /// InitData.
        /// </summary>
        IntToBoolConverter intToBoolConverter = new IntToBoolConverter();

        /// <summary>
        /// Set only in OkBtnClick: 0 when PileLengthDecimal is unchanged, 1 when it grew, 2 when it
        /// shrank; for example, going from 2 to 3 decimals gives 1.
        /// </summary>
        public int iDecimalChangeType = 0;

        public SystemSet()
        {
            // Must run before InitData, which writes straight into the named controls that
            // InitializeComponent creates.
            InitializeComponent();

            InitData();

            // One Binding object is applied to all three pickers, so each reads and writes the
            // same RecentColors property on App.PRTJSONIni and a color used in one picker shows up
            // in the others.
            Binding bind = new Binding("RecentColors");
            bind.Source = App.PRTJSONIni;
            bind.Mode = BindingMode.TwoWay;
            bind.UpdateSourceTrigger = UpdateSourceTrigger.PropertyChanged;
            CP1.SetBinding(Xceed.Wpf.Toolkit.ColorPicker.RecentColorsProperty, bind);
            CP2.SetBinding(Xceed.Wpf.Toolkit.ColorPicker.RecentColorsProperty, bind);
            CPCursorLine.SetBinding(Xceed.Wpf.Toolkit.ColorPicker.RecentColorsProperty, bind);
        }

        /// <summary>
        /// 初始化调用显示在界面上的曲线显示设置
        /// </summary>
        private void InitData()
        {
            //显示数据
            T1.Text = App.PRTSystemSetData.Int32WaveZoomCof.ToString();
            T2.Text = App.PRTSystemSetData.Int32WavelRMovePoints.ToString();
            T3.Text = App.PRTSystemSetData.Int32WaveUDMovePre.ToString();
            T4.Text = App.PRTSystemSetData.Int32RefinementIndex.ToString();
            T6.Text = App.PRTSystemSetData.Int32AutoClearLogDays.ToString();

            // A stored value of 2 checks Point512 and 0 checks Point1024; any other value changes
            // nothing here, but the block at the end of this method sets both buttons again and
            // maps every non-2 value to Point1024.
            if (App.PRTSystemSetData.Int32DefaultDisplayPointCount == 2)
            {
                this.Point512.IsChecked = true;
                this.Point1024.IsChecked = false;
            }
            else if (App.PRTSystemSetData.Int32DefaultDisplayPointCount == 0)
            {
                this.Point1024.IsChecked = true;
                this.Point512.IsChecked = false;
            }

            // OneWay means ticking the box never writes back to the settings; OkBtnClick stores
            // Int32IsAllowChangeTestDate itself from IsChecked, as 1 or 0.
            Binding bind = new Binding("Int32IsAllowChangeTestDate");
            bind.Source = App.PRTSystemSetData;
            bind.Mode = BindingMode.OneWay;
            bind.UpdateSourceTrigger = UpdateSourceTrigger.PropertyChanged;
            bind.Converter = intToBoolConverter;

            //两个静态测试运行时间：允许修改
            Chk_AllowChangeTestTime.SetBinding(CheckBox.IsCheckedProperty, bind);

            //静拉压静置
            if (App.PRTSystemSetData.Int32IsHoldTensionCompressionState == 1)
            {
                // Only the stored value 1 ticks the box; any other value clears it, and OkBtnClick
                // writes back 1 or 0.
                Chk_AllowMaintain.IsChecked = true;
            }
            else
            {
                Chk_AllowMaintain.IsChecked = false;
            }

            //波形颜色
            byte alpha = App.PRTSystemSetData.WaveColor.A;
            // The stored color's channels are copied one by one into a WPF Color for the picker;
            // OkBtnClick does the reverse with System.Drawing.Color.FromArgb.
            byte red = App.PRTSystemSetData.WaveColor.R;
            byte green = App.PRTSystemSetData.WaveColor.G;
            byte blue = App.PRTSystemSetData.WaveColor.B;

            CP1.SelectedColor = Color.FromArgb(alpha, red, green, blue);

            //波形线型
            if (App.PRTSystemSetData.LineType == 0)
            {
                // LineType 0 selects RB2 and any other value selects RB1, which matches OkBtnClick
                // saving 0 for RB2 and 1 for RB1.
                RB1.IsChecked = false;
                RB2.IsChecked = true;
            }
            else
            {
                RB1.IsChecked = true;
                RB2.IsChecked = false;
            }

            //中线颜色
            alpha = App.PRTSystemSetData.MidLineColor.A;
            blue = App.PRTSystemSetData.MidLineColor.B;
            green = App.PRTSystemSetData.MidLineColor.G;
            red = App.PRTSystemSetData.MidLineColor.R;

            CP2.SelectedColor = Color.FromArgb(alpha, red, green, blue);

            //中线线型
            if (App.PRTSystemSetData.MidLineType == 0)
            {
                // MidLineType 0 selects RB3 and any other value selects RB4; OkBtnClick saves RB3
                // as 0 and RB4 as 1.
                RB3.IsChecked = true;
                RB4.IsChecked = false;
            }
            else
            {
                RB3.IsChecked = false;
                RB4.IsChecked = true;
            }

            //游标线颜色
            alpha = App.PRTSystemSetData.CursorLineColor.A;
            blue = App.PRTSystemSetData.CursorLineColor.B;
            green = App.PRTSystemSetData.CursorLineColor.G;
            red = App.PRTSystemSetData.CursorLineColor.R;

            CPCursorLine.SelectedColor = Color.FromArgb(alpha, red, green, blue);

            //游标线型
            if (App.PRTSystemSetData.CursorLineType == 0)
            {
                // CursorLineType 0 selects the full-line button and any other value selects
                // rb_ImaginaryLine, mirrored when saving.
                rb_CursorLineFullLine.IsChecked = true;
                rb_ImaginaryLine.IsChecked = false;
            }
            else
            {
                rb_CursorLineFullLine.IsChecked = false;
                rb_ImaginaryLine.IsChecked = true;
            }

            // The stored decimal count is one-based and the combo index zero-based, so 3 decimals
            // selects index 2; OkBtnClick adds the 1 back.
            this.CB1.SelectedIndex = App.PRTSystemSetData.PileLengthDecimal - 1;

            float fontSize = App.PRTSystemSetData.FFontSize;
            // Any exception thrown while setting the index is caught and ignored, so the rest of
            // InitData still runs.
            try
            {
                // The float is matched exactly against each listed size; 7.5 and 10.5 are exact in
                // binary, so stored values of those sizes match, and any size not listed selects
                // index 4, the same index FontBackToDefault_Click uses.
                switch (fontSize)
                {
                    case 7.5f:
                        this.chk_FontSize.SelectedIndex = 0;
                        break;
                    case 8:
                        this.chk_FontSize.SelectedIndex = 1;
                        break;
                    case 9:
                        this.chk_FontSize.SelectedIndex = 2;
                        break;
                    case 10:
                        this.chk_FontSize.SelectedIndex = 3;
                        break;
                    case 10.5f:
                        this.chk_FontSize.SelectedIndex = 4;
                        break;
                    case 11:
                        this.chk_FontSize.SelectedIndex = 5;
                        break;
                    case 12:
                        this.chk_FontSize.SelectedIndex = 6;
                        break;
                    case 13:
                        this.chk_FontSize.SelectedIndex = 7;
                        break;
                    default:

                        this.chk_FontSize.SelectedIndex = 4;
                        break;
                }
            }
            catch (Exception exception)
            {

            }

            //静态测试点数
            if (App.PRTSystemSetData.Int32DefaultDisplayPointCount == 2)
            {
                // Runs after the earlier point-count block and so decides the final state: 2
                // checks Point512, and every other value, such as 1, checks Point1024.
                this.Point512.IsChecked = true;
                this.Point1024.IsChecked = false;
            }
            else
            {
                this.Point512.IsChecked = false;
                this.Point1024.IsChecked = true;
            }
        }

        /// <summary>
        /// 确定按钮
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OkBtnClick(object sender, RoutedEventArgs e)
        {
            // Used as the owner window for the message boxes below.
            MainWindow win = Application.Current.MainWindow as MainWindow;
            int zoomcof = 0;
            int lrmovepoints = 0;
            int udmovepre = 0;
            int refinementindex = 0;
            int iDefaultDisplayPointCount = 0;
            int iDayCount = 0;

            // One flag per numeric field; a parse failure clears its flag instead of returning, so
            // all fields are tried and a single combined error message is shown.
            bool b1 = true;
            bool b2 = true;
            bool b3 = true;
            bool b4 = true;
            bool b6 = true;

            try
            {
                // Convert.ToInt32 throws FormatException for text such as "" or "1.5" and
                // OverflowException for numbers outside Int32, such as "3000000000"; both clear
                // the flag.
                zoomcof = Convert.ToInt32(T1.Text);
            }
            catch (FormatException e1)
            {
                b1 = false;
            }
            catch (OverflowException)
            {
                b1 = false;
            }

            try
            {
                lrmovepoints = Convert.ToInt32(T2.Text);
            }
            catch (FormatException e2)
            {
                b2 = false;
            }
            catch (OverflowException)
            {
                b2 = false;
            }

            try
            {
                udmovepre = Convert.ToInt32(T3.Text);
            }
            catch (FormatException e3)
            {
                b3 = false;
            }
            catch (OverflowException)
            {
                b3 = false;
            }

            try
            {
                refinementindex = Convert.ToInt32(T4.Text);
            }
            catch (FormatException e4)
            {
                b4 = false;
            }
            catch (OverflowException)
            {
                b4 = false;
            }

            try
            {
                // If neither button is checked the count stays 0, the same value Point1024 gives.
                if (Point512.IsChecked == true)
                {
                    iDefaultDisplayPointCount = 2;
                }
                else if (Point1024.IsChecked == true)
                {
                    iDefaultDisplayPointCount = 0;
                }
            }
            catch (FormatException e2)
            {
            }

            try
            {
                // A negative day count returns at once with a localized message, before the
                // combined format check and before any setting is changed.
                iDayCount = Convert.ToInt32(T6.Text);

                if (iDayCount < 0)
                {
                    string txt = App.Current.FindResource("SS_DaysCanotLessThanZero").ToString();
                    MessageBox.Show(win, txt, null, MessageBoxButton.OK, MessageBoxImage.None);
                    return;
                }
            }
            catch (FormatException e4)
            {
                b6 = false;
            }
            catch (OverflowException)
            {
                b6 = false;
            }

            // Nothing in App.PRTSystemSetData has been changed up to here, so returning leaves
            // every stored setting as it was.
            if (!b1 || !b2 || !b3 || !b4 || !b6)
            {
                string txt = "输入格式错误！";
                MessageBox.Show(win, txt, null, MessageBoxButton.OK, MessageBoxImage.Error);
                return;
            }

            // 设置到内存中
            App.PRTSystemSetData.Int32WaveZoomCof = zoomcof;
            // These values are taken as parsed, with no range check; any Int32, including
            // negatives, is stored.
            App.PRTSystemSetData.Int32WavelRMovePoints = lrmovepoints;
            App.PRTSystemSetData.Int32WaveUDMovePre = udmovepre;
            App.PRTSystemSetData.Int32RefinementIndex = refinementindex;

            //波形细化 命令
            if (App.PRTSystemSetData.Int32DefaultDisplayPointCount != iDefaultDisplayPointCount)
            {
                App.PRTSystemSetData.Int32DefaultDisplayPointCount = iDefaultDisplayPointCount;
                if (App.AppFile.IsOpen && App.FileProject.IsAnalyseFile() == false)
                {
                    AdjustExtendStateByMaxExtend(iDefaultDisplayPointCount);
                }
            }


            // 静态记录时记录最大值
            if (Chk_AllowMaintain.IsChecked == true)
            {
                App.PRTSystemSetData.Int32IsHoldTensionCompressionState = 1;
                // The loop runs from 0 through WaveChnNumber inclusive, writing WaveChnNumber + 1
                // entries, the same count as the loop in AdjustExtendStateByMaxExtend.
                App.PRTSystemSetData.ClearDisplayPointCountList();
                for (int i = 0; i <= App.PRTWaveParaMsg.WaveChnNumber; i++)
                {
                    App.PRTSystemSetData.DisplayPointCountList[i] = App.PRTWaveParaMsg.Int32DisplayPointCount;
                }
            }
            else
            {
                App.PRTSystemSetData.Int32IsHoldTensionCompressionState = 0;
                App.PRTSystemSetData.ClearDisplayPointCountList();
            }

            if (App.PRTSystemSetData.Int32AutoClearLogDays != iDayCount)
            {
                App.PRTSystemSetData.Int32AutoClearLogDays = iDayCount;
            }

            if (Chk_AllowChangeTestTime.IsChecked == true)
            {
                App.PRTSystemSetData.Int32IsAllowChangeTestDate = 1;
            }
            else
            {
                App.PRTSystemSetData.Int32IsAllowChangeTestDate = 0;
            }

            // Reading .Value needs every picker to hold a color; InitData sets all three from the
            // stored colors.
            byte alpha = CP1.SelectedColor.Value.A;
            byte red = CP1.SelectedColor.Value.R;
            byte green = CP1.SelectedColor.Value.G;
            byte blue = CP1.SelectedColor.Value.B;


            App.PRTSystemSetData.WaveColor = System.Drawing.Color.FromArgb(alpha, red, green, blue);

            // LineType is written only when exactly one of RB1 and RB2 is checked, with RB2 giving
            // 0 and RB1 giving 1; if both or neither are checked, the old value stays.
            if (RB1.IsChecked == false)
            {
                if (RB2.IsChecked == true)
                {
                    App.PRTSystemSetData.LineType = 0;
                }
            }
            if (RB1.IsChecked == true)
            {
                if (RB2.IsChecked == false)
                {
                    App.PRTSystemSetData.LineType = 1;
                }
            }

            alpha = CP2.SelectedColor.Value.A;
            red = CP2.SelectedColor.Value.R;
            green = CP2.SelectedColor.Value.G;
            blue = CP2.SelectedColor.Value.B;

            App.PRTSystemSetData.MidLineColor = System.Drawing.Color.FromArgb(alpha, red, green, blue);


            // Same rule as the wave line: RB3 alone gives 0, RB4 alone gives 1, anything else
            // keeps the stored MidLineType.
            if (RB3.IsChecked == true)
            {
                if (RB4.IsChecked == false)
                {
                    App.PRTSystemSetData.MidLineType = 0;
                }
            }
            if (RB3.IsChecked == false)
            {
                if (RB4.IsChecked == true)
                {
                    App.PRTSystemSetData.MidLineType = 1;
                }
            }



            alpha = CPCursorLine.SelectedColor.Value.A;
            red = CPCursorLine.SelectedColor.Value.R;
            green = CPCursorLine.SelectedColor.Value.G;
            blue = CPCursorLine.SelectedColor.Value.B;

            App.PRTSystemSetData.CursorLineColor = System.Drawing.Color.FromArgb(alpha, red, green, blue);

            // Full line alone gives CursorLineType 0, imaginary line alone gives 1, and any other
            // state keeps the stored value.
            if (rb_CursorLineFullLine.IsChecked == true)
            {
                if (rb_ImaginaryLine.IsChecked == false)
                {
                    App.PRTSystemSetData.CursorLineType = 0;
                }
            }
            if (rb_CursorLineFullLine.IsChecked == false)
            {
                if (rb_ImaginaryLine.IsChecked == true)
                {
                    App.PRTSystemSetData.CursorLineType = 1;
                }
            }


            // The previous decimal count is kept to classify the change; for example, a stored 2
            // with index 2 selected becomes 3, which is greater, so iDecimalChangeType is 1.
            int iTemp = App.PRTSystemSetData.PileLengthDecimal;
            App.PRTSystemSetData.PileLengthDecimal = this.CB1.SelectedIndex + 1;

            if (App.PRTSystemSetData.PileLengthDecimal == iTemp)
            {
                iDecimalChangeType = 0;
            }
            else if (App.PRTSystemSetData.PileLengthDecimal > iTemp)
            {
                iDecimalChangeType = 1;
            }
            else if (App.PRTSystemSetData.PileLengthDecimal < iTemp)
            {
                iDecimalChangeType = 2;
            }

            // Writes the point count again with the same mapping as above; if neither button is
            // checked, the value left by the earlier block stays.
            if (Point1024.IsChecked == true)
            {
                App.PRTSystemSetData.Int32DefaultDisplayPointCount = 0;
            }
            else if (Point512.IsChecked == true)
            {
                App.PRTSystemSetData.Int32DefaultDisplayPointCount = 2;
            }

            // Also updates App.FontSize, and it runs before the config files are written below.
            SaveFontSizeAndFontFamily();

            (Application.Current.MainWindow as MainWindow).myMainView.messageControl.IsRefresh = true;

            // 保存到配置文件
            App.PRTJSONIni.WritePrintConfig();
            // Both config files are written only after every in-memory value has been set, with
            // the print config first.
            App.PRTJSONIni.WriteOptionConfig();

            LogHelper.WriteLog(string.Format("选项设置保存成功"));

            // Set just before Close, so this is the only path that leaves bResult true.
            bResult = true;
            Close();
        }

        /// <summary>
        /// 保存字体和大小
        /// </summary>
        private void SaveFontSizeAndFontFamily()
        {
            // The text shown in the combo box is parsed; empty text returns early and leaves
            // FFontSize and App.FontSize unchanged.
            string sFontSizeItem = chk_FontSize.SelectionBoxItem.ToString();
            if (string.IsNullOrEmpty(sFontSizeItem))
            {
                return;
            }

            // A unit suffix is cut off before parsing: "10.5磅" becomes "10.5" and then 10.5f, and
            // "12pt" becomes 12; text with neither suffix is parsed as it stands.
            if (sFontSizeItem.Contains("磅"))
            {
                App.PRTSystemSetData.FFontSize = Convert.ToSingle(sFontSizeItem.Substring(0, sFontSizeItem.IndexOf("磅")));
            }
            else if (sFontSizeItem.Contains("pt"))
            {
                App.PRTSystemSetData.FFontSize = Convert.ToSingle(sFontSizeItem.Substring(0, sFontSizeItem.IndexOf("pt")));
            }
            else
            {
                App.PRTSystemSetData.FFontSize = Convert.ToSingle(sFontSizeItem);
            }

            // The float is stored as text, so 10.5f becomes "10.5" under the current culture's
            // formatting.
            App.FontSize = App.PRTSystemSetData.FFontSize.ToString();
        }



        /// <summary>
        /// 根据静态测试点数调整所有显示视图的波形扩展状态
        /// </summary>
        /// <param name="iPointCount"></param>
        private void AdjustExtendStateByMaxExtend(int iPointCount)
        {
            MainWindow win = Application.Current.MainWindow as MainWindow;
            // win2 refers to the same window as win.
            MainWindow win2 = win;
            if (win != null && win2.myMainView != null)
            {
                // 修改静态显示点数
                for (int i = 0; i < App.PRTWaveParaMsg.WaveChnNumber + 1; i++)
                {
                    // The loop writes WaveChnNumber + 1 entries, so a WaveChnNumber of 4 sets
                    // indices 0 to 4; this fills the PRTWaveParaMsg list, not the PRTSystemSetData
                    // list.
                    App.PRTWaveParaMsg.DisplayPointCountList[i] = iPointCount;
                }
                // The main, single-wave and analysis views are each reset with the new point
                // count.
                win2.myMainView.curveStaff.mainDisplayView.RecoverMainDisplayViewWaveExtendToZero(iPointCount);
                win2.myMainView.curveStaff.singleWaveDisplayView.RecoverSingleDisplayViewWaveExtendToZero(iPointCount);
                win2.myMainView.curveStaff.AnalyseDisplayView.RecoverAnalyseDisplayViewWaveExtendToZero(iPointCount);
            }
        }

        /// <summary>
        ///取消按钮
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void CancelBtnClick(object sender, RoutedEventArgs e)
        {
            // Closes without touching bResult or any setting, so pending edits are discarded.
            this.Close();
        }

        /// <summary>
        /// 标签选择
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void G1MouseLeftButtonDown(object sender, System.Windows.Input.MouseButtonEventArgs e)
        {
            // The chosen tab header gets a light-blue background with blue text and the other gets
            // a near-white background with black text; B1 is shown and B2 hidden, and Hidden keeps
            // its layout space.
            System.Windows.Media.SolidColorBrush scbOne = new System.Windows.Media.SolidColorBrush(System.Windows.Media.Color.FromRgb(203, 230, 255));
            System.Windows.Media.SolidColorBrush scbTwo = new System.Windows.Media.SolidColorBrush(System.Windows.Media.Color.FromRgb(39, 151, 255));
            System.Windows.Media.SolidColorBrush scbThree = new System.Windows.Media.SolidColorBrush(System.Windows.Media.Color.FromRgb(249, 249, 249));
            System.Windows.Media.SolidColorBrush scbFour = new System.Windows.Media.SolidColorBrush(System.Windows.Media.Colors.Black);
            bor_SystemSet.Background = scbOne;
            lb_SystemSet.Foreground = scbTwo;
            bor_DisplaySet.Background = scbThree;
            lb_DispalySet.Foreground = scbFour;
            B1.Visibility = Visibility.Visible;
            B2.Visibility = Visibility.Hidden;
            // Marking the event handled stops the click from routing further up the tree.
            e.Handled = true;
        }

        /// <summary>
        /// Mirror of G1MouseLeftButtonDown: highlights the display tab and shows B2 instead of B1.
        /// </summary>
        private void G2MouseLeftButtonDown(object sender, System.Windows.Input.MouseButtonEventArgs e)
        {
            System.Windows.Media.SolidColorBrush scbOne = new System.Windows.Media.SolidColorBrush(System.Windows.Media.Color.FromRgb(203, 230, 255));
            System.Windows.Media.SolidColorBrush scbTwo = new System.Windows.Media.SolidColorBrush(System.Windows.Media.Color.FromRgb(39, 151, 255));
            System.Windows.Media.SolidColorBrush scbThree = new System.Windows.Media.SolidColorBrush(System.Windows.Media.Color.FromRgb(249, 249, 249));
            System.Windows.Media.SolidColorBrush scbFour = new System.Windows.Media.SolidColorBrush(System.Windows.Media.Colors.Black);
            bor_DisplaySet.Background = scbOne;
            lb_DispalySet.Foreground = scbTwo;
            bor_SystemSet.Background = scbThree;
            lb_SystemSet.Foreground = scbFour;
            B1.Visibility = Visibility.Hidden;
            B2.Visibility = Visibility.Visible;
            e.Handled = true;
        }

        private void Chk_FontSize_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {

        }

        /// <summary>
        /// 设置默认字体大小
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void FontBackToDefault_Click(object sender, RoutedEventArgs e)
        {
            // Index 4 is also the fallback in InitData; FFontSize and App.FontSize are updated in
            // memory at once, so cancelling the dialog afterwards does not undo them, while the
            // config files are only written by OkBtnClick.
            this.chk_FontSize.SelectedIndex = 4;
            SaveFontSizeAndFontFamily();
        }

        private void PreviewTextInput(object sender, System.Windows.Input.TextCompositionEventArgs e)
        {
            // Typed text that contains any character other than a digit, '.' or '-' is blocked;
            // "a" is rejected, while "-" and "1.5" get through, and OkBtnClick then rejects "1.5"
            // because it is not an integer.
            System.Text.RegularExpressions.Regex regex = new System.Text.RegularExpressions.Regex("[^0-9.-]+"); //正则表达式
            e.Handled = regex.IsMatch(e.Text);
        }

        private void CP1_SelectedColorChanged(object sender, RoutedPropertyChangedEventArgs<Color?> e)
        {
            // All three pickers share ISRecentColorsHasColor, each passing its own recent list and
            // current color.
            ISRecentColorsHasColor(CP1.RecentColors, CP1.SelectedColor);
        }
        private void CP2_SelectedColorChanged(object sender, RoutedPropertyChangedEventArgs<Color?> e)
        {
            ISRecentColorsHasColor(CP2.RecentColors, CP2.SelectedColor);
        }
        private void CPCursorLine_SelectedColorChanged(object sender, RoutedPropertyChangedEventArgs<Color?> e)
        {
            ISRecentColorsHasColor(CPCursorLine.RecentColors, CPCursorLine.SelectedColor);
        }


        /// <summary>
        /// 最近使用颜色  是否包含颜色
        /// </summary>
        /// <param name="recentColors">颜色选择框的最近使用颜色</param>
        /// <param name="selectedColor">颜色选择框当前颜色</param>
        private void ISRecentColorsHasColor(System.Collections.ObjectModel.ObservableCollection<Xceed.Wpf.Toolkit.ColorItem> recentColors, Color? selectedColor)
        {
            // Each entry equal to the selected color is removed and appended with its original
            // name, moving the color to the end; for [A,B,C] with A selected the list becomes
            // [B,C,A], and when the loop later reaches the appended A, re-appending it leaves the
            // order unchanged.
            for (int i = 0; i < recentColors.Count; i++)
            {
                // A null selected color matches entries whose Color is null, because Color?
                // compares by value.
                if (recentColors[i].Color == selectedColor)
                {
                    string name = recentColors[i].Name;
                    recentColors.RemoveAt(i);
                    recentColors.Add(new Xceed.Wpf.Toolkit.ColorItem(selectedColor, name));
                }
            }
        }

        private void Window_KeyDown(object sender, System.Windows.Input.KeyEventArgs e)
        {
            // Enter runs the same path as the OK button, so invalid input shows the same error
            // messages.
            if (e.Key == System.Windows.Input.Key.Enter)
            {
                // OkBtnClick and CancelBtnClick never read sender or e, so passing null is
                // accepted.
                OkBtnClick(null, null);
            }

            if (e.Key == System.Windows.Input.Key.Escape)
            {
                CancelBtnClick(null, null);
            }
        }
    }

    #region CurveStyleItem

    /// <summary>
    /// 显示曲线对话框中的信息
    /// </summary>
    public class CurveStyleItem : INotifyPropertyChanged
    {
        /// <summary>
        /// Defaults: empty label, black, and style and width index 0.
        /// </summary>
        private string _sLabelContent = "";
        private System.Windows.Media.Color _clr = System.Windows.Media.Colors.Black;
        private int _styleIndex = 0;
        private int _widthIndex = 0;

        public CurveStyleItem()
        {
        }

        /// <summary>
        /// Reads through the public getters but assigns the fields directly, so building a copy
        /// raises no PropertyChanged.
        /// </summary>
        public CurveStyleItem(CurveStyleItem other)
        {
            this._sLabelContent = other.sLabelContent;
            this._clr = other.clrValue;
            this._styleIndex = other.lineStyleIndex;
            this._widthIndex = other.lineWidthIndex;
        }

        /// <summary>
        /// Overwrites all four fields without going through the setters, so bound views get no
        /// change notification even when values differ.
        /// </summary>
        public void Copy(CurveStyleItem other)
        {
            this._sLabelContent = other.sLabelContent;
            this._clr = other.clrValue;
            this._styleIndex = other.lineStyleIndex;
            this._widthIndex = other.lineWidthIndex;
        }

        public string sLabelContent
        {
            set
            {
                // The event fires only when the value actually changes; strings compare by
                // content.
                if (this._sLabelContent != value)
                {
                    this._sLabelContent = value;
                    this.OnPropertyChanged("sLabelContent");
                }
            }
            get
            {
                return this._sLabelContent;
            }
        }

        public System.Windows.Media.Color clrValue
        {
            set
            {
                // Assigning an equal color raises no event.
                if (this._clr != value)
                {
                    this._clr = value;
                    this.OnPropertyChanged("clrValue");
                }
            }
            get
            {
                return this._clr;
            }
        }

        public int lineStyleIndex
        {
            set
            {
                // An unchanged index raises no event, as with the other setters.
                if (this._styleIndex != value)
                {
                    this._styleIndex = value;
                    this.OnPropertyChanged("lineStyleIndex");
                }
            }
            get
            {
                return this._styleIndex;
            }
        }


        public int lineWidthIndex
        {
            set
            {
                if (this._widthIndex != value)
                {
                    this._widthIndex = value;
                    this.OnPropertyChanged("lineWidthIndex");
                }
            }
            get
            {
                return this._widthIndex;
            }
        }

        public event PropertyChangedEventHandler PropertyChanged;
        /// <summary>
        /// Raising with no subscribers does nothing because of the null check.
        /// </summary>
        private void OnPropertyChanged(string PropertyName)
        {
            if (this.PropertyChanged != null)
            {
                this.PropertyChanged(this, new PropertyChangedEventArgs(PropertyName));
            }
        }
    }

    /// <summary>
    /// 显示设置
    /// </summary>
    public class DislaySetting
    {
        /// <summary>
        /// The array and its count are set together by InitilizedCurveStyle.
        /// </summary>
        private CurveStyleItem[] _curveStyleItems;
        private int _curveStyleItemCount = 1;

        public DislaySetting()
        {
            this.InitilizedCurveStyle();
        }

        private void InitilizedCurveStyle()
        {
            // Creates one item labeled "X-Y曲线" with the default black color and index 0 for style
            // and width; the count is set to 1 to match the array length.
            this._curveStyleItems = new CurveStyleItem[]
			{
				new CurveStyleItem(){
					sLabelContent = "X-Y曲线"
				}
			};
            this._curveStyleItemCount = 1;
        }

        /// <summary>
        /// Returns the same array instance, so callers edit the stored items in place.
        /// </summary>
        public CurveStyleItem[] CurveStyleItems
        {
            get
            {
                return this._curveStyleItems;
            }
        }

        public int CurveStyleItemCount
        {
            get
            {
                return this._curveStyleItemCount;
            }
        }
    }


    #endregion CurveStyleItem

}
