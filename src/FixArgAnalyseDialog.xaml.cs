/*
 * A dialog for editing the fixed analysis settings held in App.PRTFixArgs, such as pile shape,
 * diameter, expanded base, pile length, concrete grade, wave speed and test date. Each bound
 * setting has a checkbox, a matching input and a binding with an Explicit trigger, so edits stay
 * in the controls and nothing reaches App.PRTFixArgs until OK passes validation and UpdateValue
 * pushes every binding back. Cancel and Escape close the dialog without writing anything. Mouse
 * handlers keep pile length and wave speed from both being fixed while the fixed-time option is
 * selected. The pile shape selection shows or hides the width inputs, and that visibility also
 * decides which widths get validated.
 */
using System.Windows;
using System.Windows.Data;
using System.Windows.Input;
using System.Windows.Controls;
using System.Text.RegularExpressions;

namespace GARNOMEX
{
    public partial class FixArgAnalyseDialog : Window
    {
        private TestDataConverter testDataConverter = new TestDataConverter();
        private FloatTolengthStringConverter floatToStringConverterLength = new FloatTolengthStringConverter();
        private Int32ToStringConverter int32ToStringConverter = new Int32ToStringConverter();
        /// <summary>
        /// Shared converter instance used by the fixed/changing time radio pair and by every
        /// input's IsEnabled binding further down.
        /// </summary>
        private BoolreversalConverter reversalConverter = new BoolreversalConverter();
        private IntToBoolConverter intToBoolConverter = new IntToBoolConverter();
        private GradeTointConverter gradeTointConverter = new GradeTointConverter();
        /// <summary>
        /// Read by the caller after the dialog closes. It ends up true only when OK passes
        /// validation with at least one setting checkbox ticked.
        /// </summary>
        public bool IsOkOrNot = false;
        public FixArgAnalyseDialog()
        {
            // The controls must exist before bindings can be attached to them.
            InitializeComponent();
            // Attaching the bindings copies the current App.PRTFixArgs values into the controls,
            // including cmb_PileShape.SelectedIndex.
            InitializeBinding();
            // Runs after the bindings so the width fields match the stored pile shape rather than
            // the combo box's default index.
            UpdatePileDiameterWidthByPileShape();
        }

        /// <summary>
        /// 综合固定参数数据绑定
        /// </summary>
        private void InitializeBinding()
        {
            // With UpdateSourceTrigger.Explicit, source-to-control updates still happen, but
            // control-to-source writes wait for UpdateSource in UpdateValue, so cancelling leaves
            // App.PRTFixArgs unchanged.
            Binding rdo_FixTimeBinding = new Binding("BIsFixedTime") { Source = App.PRTFixArgs, Mode = BindingMode.TwoWay, UpdateSourceTrigger = UpdateSourceTrigger.Explicit };
            rdo_FixTime.SetBinding(RadioButton.IsCheckedProperty, rdo_FixTimeBinding);
            // Both radio buttons write the same BIsFixedTime property, the second through
            // reversalConverter. Because UpdateValue calls rdo_ChangeTime's UpdateSource after
            // rdo_FixTime's, its value is the one left in the source.
            Binding rdo_ChangeTimeBinding = new Binding("BIsFixedTime") { Source = App.PRTFixArgs, Mode = BindingMode.TwoWay, UpdateSourceTrigger = UpdateSourceTrigger.Explicit, Converter = reversalConverter };
            rdo_ChangeTime.SetBinding(RadioButton.IsCheckedProperty, rdo_ChangeTimeBinding);

            Binding chk_PileShapeBinding = new Binding("BIsFixPileTypestr") { Source = App.PRTFixArgs, Mode = BindingMode.TwoWay, UpdateSourceTrigger = UpdateSourceTrigger.Explicit };
            chk_PileShape.SetBinding(CheckBox.IsCheckedProperty, chk_PileShapeBinding);
            Binding cmb_PileTypeBinding = new Binding("I32PileShape") { Source = App.PRTFixArgs, Mode = BindingMode.TwoWay, UpdateSourceTrigger = UpdateSourceTrigger.Explicit };
            cmb_PileShape.SetBinding(ComboBox.SelectedIndexProperty, cmb_PileTypeBinding);
            Binding chk_PileDiameterBinding = new Binding("BIsFixPileDiameter") { Source = App.PRTFixArgs, Mode = BindingMode.TwoWay, UpdateSourceTrigger = UpdateSourceTrigger.Explicit };
            chk_PileDiameter.SetBinding(CheckBox.IsCheckedProperty, chk_PileDiameterBinding);
            Binding txt_PileDiameterBinding = new Binding("I32PileDiameter") { Source = App.PRTFixArgs, Mode = BindingMode.TwoWay, UpdateSourceTrigger = UpdateSourceTrigger.Explicit };
            txt_PileDiameter.SetBinding(TextBox.TextProperty, txt_PileDiameterBinding);
            Binding txt_PileDiameterWidthBinding = new Binding("I32PileDiameterBreadth") { Source = App.PRTFixArgs, Mode = BindingMode.TwoWay, UpdateSourceTrigger = UpdateSourceTrigger.Explicit };
            txt_PileDiameterWidth.SetBinding(TextBox.TextProperty, txt_PileDiameterWidthBinding);
            Binding chk_ExpandedBaseBinding = new Binding("BIsFixExpandedBase") { Source = App.PRTFixArgs, Mode = BindingMode.TwoWay, UpdateSourceTrigger = UpdateSourceTrigger.Explicit };
            chk_ExpandedBase.SetBinding(CheckBox.IsCheckedProperty, chk_ExpandedBaseBinding);
            Binding txt_ExpandedBaseBinding = new Binding("I32ExpandedBase") { Source = App.PRTFixArgs, Mode = BindingMode.TwoWay, UpdateSourceTrigger = UpdateSourceTrigger.Explicit };
            txt_ExpandedBase.SetBinding(TextBox.TextProperty, txt_ExpandedBaseBinding);
            Binding txt_ExpandedBaseWidthBinding = new Binding("I32ExpandedBaseBreadth") { Source = App.PRTFixArgs, Mode = BindingMode.TwoWay, UpdateSourceTrigger = UpdateSourceTrigger.Explicit };
            txt_ExpandedBaseWidth.SetBinding(TextBox.TextProperty, txt_ExpandedBaseWidthBinding);
            Binding chk_PileLengthBinding = new Binding("BIsFixPileLength") { Source = App.PRTFixArgs, Mode = BindingMode.TwoWay, UpdateSourceTrigger = UpdateSourceTrigger.Explicit };
            chk_PileLength.SetBinding(CheckBox.IsCheckedProperty, chk_PileLengthBinding);
            // The float FPileLength is shown as text through floatToStringConverterLength, and its
            // back-conversion runs only when UpdateValue pushes this binding.
            Binding txt_PileLengthBinding = new Binding("FPileLength") { Source = App.PRTFixArgs, Mode = BindingMode.TwoWay, UpdateSourceTrigger = UpdateSourceTrigger.Explicit, Converter = floatToStringConverterLength };
            txt_PileLength.SetBinding(TextBox.TextProperty, txt_PileLengthBinding);
            Binding chk_ConcreteGradestrBinding = new Binding("BIsFixConcreteGradestr") { Source = App.PRTFixArgs, Mode = BindingMode.TwoWay, UpdateSourceTrigger = UpdateSourceTrigger.Explicit };
            chk_ConcreteGradestr.SetBinding(CheckBox.IsCheckedProperty, chk_ConcreteGradestrBinding);
            // The stored concrete grade is mapped to and from a combo box index by
            // gradeTointConverter.
            Binding Cmb_ConcreteTypeBinding = new Binding("I32ConcreteGradestr") { Source = App.PRTFixArgs, Mode = BindingMode.TwoWay, UpdateSourceTrigger = UpdateSourceTrigger.Explicit, Converter = gradeTointConverter };
            cmb_ConcreteGradestr.SetBinding(ComboBox.SelectedIndexProperty, Cmb_ConcreteTypeBinding);
            Binding chk_WaveSpeedBinding = new Binding("BIsFixWaveSpeed") { Source = App.PRTFixArgs, Mode = BindingMode.TwoWay, UpdateSourceTrigger = UpdateSourceTrigger.Explicit };
            chk_WaveSpeed.SetBinding(CheckBox.IsCheckedProperty, chk_WaveSpeedBinding);
            Binding txt_WaveSpeedBinding = new Binding("I32WaveSpeed") { Source = App.PRTFixArgs, Mode = BindingMode.TwoWay, UpdateSourceTrigger = UpdateSourceTrigger.Explicit };
            txt_WaveSpeed.SetBinding(TextBox.TextProperty, txt_WaveSpeedBinding);

            Binding chk_GroutingDateBinding = new Binding("BIsTestDate") { Source = App.PRTFixArgs, Mode = BindingMode.TwoWay, UpdateSourceTrigger = UpdateSourceTrigger.Explicit };
            chk_GroutingDate.SetBinding(CheckBox.IsCheckedProperty, chk_GroutingDateBinding);
            // TestDate reaches the DatePicker through testDataConverter.
            Binding dp_GroutingDateBinding = new Binding("TestDate") { Source = App.PRTFixArgs, Mode = BindingMode.TwoWay, UpdateSourceTrigger = UpdateSourceTrigger.Explicit, Converter = testDataConverter };
            dp_GroutingDate.SetBinding(DatePicker.SelectedDateProperty, dp_GroutingDateBinding);

            // Unlike the others, these bindings use the PropertyChanged trigger on
            // App.PRTSystemSetData, so the test-date checkbox and picker become enabled or
            // disabled as soon as Int32IsAllowChangeTestDate changes.
            Binding IsAllowChangeTestDateBinding = new Binding("Int32IsAllowChangeTestDate") { Source = App.PRTSystemSetData, Mode = BindingMode.TwoWay, UpdateSourceTrigger = UpdateSourceTrigger.PropertyChanged, Converter = intToBoolConverter };
            chk_GroutingDate.SetBinding(CheckBox.IsEnabledProperty, IsAllowChangeTestDateBinding);
            Binding IsAllowChangeTestDateBinding2 = new Binding("Int32IsAllowChangeTestDate") { Source = App.PRTSystemSetData, Mode = BindingMode.TwoWay, UpdateSourceTrigger = UpdateSourceTrigger.PropertyChanged, Converter = intToBoolConverter };
            dp_GroutingDate.SetBinding(DatePicker.IsEnabledProperty, IsAllowChangeTestDateBinding2);

            // Each input's IsEnabled follows its own checkbox's IsChecked through
            // reversalConverter, reading the control directly so it reacts live. Diameter and
            // diameter width share chk_PileDiameter, and expanded base and its width share
            // chk_ExpandedBase.
            Binding IsEnable3Binding = new Binding("IsChecked") { Source = chk_PileShape, Mode = BindingMode.TwoWay, UpdateSourceTrigger = UpdateSourceTrigger.PropertyChanged, Converter = reversalConverter };
            cmb_PileShape.SetBinding(ComboBox.IsEnabledProperty, IsEnable3Binding);
            Binding IsEnable4Binding = new Binding("IsChecked") { Source = chk_PileDiameter, Mode = BindingMode.TwoWay, UpdateSourceTrigger = UpdateSourceTrigger.PropertyChanged, Converter = reversalConverter };
            txt_PileDiameter.SetBinding(TextBox.IsEnabledProperty, IsEnable4Binding);
            Binding IsEnable5Binding = new Binding("IsChecked") { Source = chk_PileDiameter, Mode = BindingMode.TwoWay, UpdateSourceTrigger = UpdateSourceTrigger.PropertyChanged, Converter = reversalConverter };
            txt_PileDiameterWidth.SetBinding(TextBox.IsEnabledProperty, IsEnable5Binding);
            Binding IsEnable6Binding = new Binding("IsChecked") { Source = chk_ExpandedBase, Mode = BindingMode.TwoWay, UpdateSourceTrigger = UpdateSourceTrigger.PropertyChanged, Converter = reversalConverter };
            txt_ExpandedBase.SetBinding(TextBox.IsEnabledProperty, IsEnable6Binding);
            Binding IsEnable7Binding = new Binding("IsChecked") { Source = chk_ExpandedBase, Mode = BindingMode.TwoWay, UpdateSourceTrigger = UpdateSourceTrigger.PropertyChanged, Converter = reversalConverter };
            txt_ExpandedBaseWidth.SetBinding(TextBox.IsEnabledProperty, IsEnable7Binding);
            Binding IsEnable8Binding = new Binding("IsChecked") { Source = chk_PileLength, Mode = BindingMode.TwoWay, UpdateSourceTrigger = UpdateSourceTrigger.PropertyChanged, Converter = reversalConverter };
            txt_PileLength.SetBinding(TextBox.IsEnabledProperty, IsEnable8Binding);
            Binding IsEnable9Binding = new Binding("IsChecked") { Source = chk_ConcreteGradestr, Mode = BindingMode.TwoWay, UpdateSourceTrigger = UpdateSourceTrigger.PropertyChanged, Converter = reversalConverter };
            cmb_ConcreteGradestr.SetBinding(ComboBox.IsEnabledProperty, IsEnable9Binding);
            Binding IsEnable10Binding = new Binding("IsChecked") { Source = chk_WaveSpeed, Mode = BindingMode.TwoWay, UpdateSourceTrigger = UpdateSourceTrigger.PropertyChanged, Converter = reversalConverter };
            txt_WaveSpeed.SetBinding(TextBox.IsEnabledProperty, IsEnable10Binding);
        }

        /// <summary>
        /// 确定事件
        /// </summary>
        private void OKBtn_Click(object sender, RoutedEventArgs e)
        {
            //打钩情况下才修正
            if (chk_PileShape.IsChecked == true || chk_PileDiameter.IsChecked == true || chk_ExpandedBase.IsChecked == true || chk_PileLength.IsChecked == true || chk_ConcreteGradestr.IsChecked == true || chk_WaveSpeed.IsChecked == true || chk_GroutingDate.IsChecked == true)
            {
                // Only the setting checkboxes count here. A change to the time radio buttons alone
                // still gets written by UpdateValue, but IsOkOrNot stays false.
                IsOkOrNot = true;
            }

            // On a validation failure the dialog stays open, a message and focus point at the bad
            // field, and no binding is pushed.
            if (!CheckDataLegal())
            {
                IsOkOrNot = false;
                return;
            }

            // Writes the validated control values to App.PRTFixArgs before closing, so the caller
            // sees the new values once the window is gone.
            UpdateValue();
            Close();
        }
        /// <summary>
        /// 验证数据的合法性
        /// </summary>
        /// <returns></returns>
        private bool CheckDataLegal()
        {
            // Only checked fields are validated, and pile length and wave speed are not checked in
            // this method. It returns at the first failure, so at most one message appears per OK.
            bool result = true;
            if (chk_PileDiameter.IsChecked == true)
            {
                int i32PileDiameter;
                // Diameter must parse as an int in 1..10000. For example, "0" or "12.5" fails
                // here, while "800" passes.
                if (!int.TryParse(txt_PileDiameter.Text, out i32PileDiameter) || i32PileDiameter < 1 || i32PileDiameter > 10000)
                {
                    // The main window, if it is a MainWindow, owns the message box.
                    MainWindow mainWindow = Application.Current.MainWindow as MainWindow;
                    string msg = "输入\"桩直径\"数据错误，请输入1~10000之间的整数";
                    MessageBox.Show(mainWindow, msg, null, MessageBoxButton.OK, MessageBoxImage.Hand);
                    txt_PileDiameter.Focus();
                    return false;
                }
                // The width is only checked when it is visible, which
                // UpdatePileDiameterWidthByPileShape ties to pile shape index 1. A collapsed width
                // is skipped even if its text is invalid.
                if (txt_PileDiameterWidth.Visibility == Visibility.Visible)
                {
                    int i32PileDiameterWidth;
                    if (!int.TryParse(txt_PileDiameterWidth.Text, out i32PileDiameterWidth) || i32PileDiameterWidth < 1 || i32PileDiameterWidth > 10000)
                    {
                        MainWindow mainWindow = Application.Current.MainWindow as MainWindow;
                        string msg = "输入\"桩直径宽度\"数据错误，请输入1~10000之间的整数";
                        MessageBox.Show(mainWindow, msg, null, MessageBoxButton.OK, MessageBoxImage.Hand);
                        txt_PileDiameterWidth.Focus();
                        return false;
                    }
                }
            }
            if (chk_ExpandedBase.IsChecked == true)
            {
                int i32ExpandedBase;
                // The expanded base accepts 0, unlike the diameter, so the range here is 0..10000.
                if (!int.TryParse(txt_ExpandedBase.Text, out i32ExpandedBase) || i32ExpandedBase < 0 || i32ExpandedBase > 10000)
                {
                    MainWindow mainWindow = Application.Current.MainWindow as MainWindow;
                    string msg = "输入\"扩底\"数据错误，请输入0~10000之间的整数";
                    MessageBox.Show(mainWindow, msg, null, MessageBoxButton.OK, MessageBoxImage.Hand);
                    txt_ExpandedBase.Focus();
                    return false;
                }
                // Same visibility rule as the diameter width.
                if (txt_ExpandedBaseWidth.Visibility == Visibility.Visible)
                {
                    int i32ExpandedBaseWidth;
                    if (!int.TryParse(txt_ExpandedBaseWidth.Text, out i32ExpandedBaseWidth) || i32ExpandedBaseWidth < 0 || i32ExpandedBaseWidth > 10000)
                    {
                        MainWindow mainWindow = Application.Current.MainWindow as MainWindow;
                        string msg = "输入\"扩底宽度\"数据错误，请输入0~10000之间的整数";
                        MessageBox.Show(mainWindow, msg, null, MessageBoxButton.OK, MessageBoxImage.Hand);
                        txt_ExpandedBaseWidth.Focus();
                        return false;
                    }
                }
            }
            // Reached only when every checked field passed, so this is true.
            return result;
        }
        /// <summary>
        /// 取消按钮事件
        /// </summary>
        private void CancelBtn_Click(object sender, RoutedEventArgs e)
        {
            // No UpdateSource call happens here, so edits made in the dialog are dropped and
            // App.PRTFixArgs keeps its earlier values.
            IsOkOrNot = false;
            this.Close();
        }
        private void FixArgAnalyseDialog_Loaded(object sender, RoutedEventArgs e)
        {
        }

        /// <summary>
        /// 更新绑定
        /// </summary>
        private void UpdateValue()
        {
            // Pushes every Explicit binding, each through its converter where one is set. Width
            // fields are pushed even while collapsed, so their last text is still written back.
            rdo_FixTime.GetBindingExpression(RadioButton.IsCheckedProperty).UpdateSource();
            rdo_ChangeTime.GetBindingExpression(RadioButton.IsCheckedProperty).UpdateSource();
            chk_PileShape.GetBindingExpression(CheckBox.IsCheckedProperty).UpdateSource();
            cmb_PileShape.GetBindingExpression(ComboBox.SelectedIndexProperty).UpdateSource();
            chk_PileDiameter.GetBindingExpression(CheckBox.IsCheckedProperty).UpdateSource();
            txt_PileDiameter.GetBindingExpression(TextBox.TextProperty).UpdateSource();
            txt_PileDiameterWidth.GetBindingExpression(TextBox.TextProperty).UpdateSource();
            chk_ExpandedBase.GetBindingExpression(CheckBox.IsCheckedProperty).UpdateSource();
            txt_ExpandedBase.GetBindingExpression(TextBox.TextProperty).UpdateSource();
            txt_ExpandedBaseWidth.GetBindingExpression(TextBox.TextProperty).UpdateSource();
            chk_PileLength.GetBindingExpression(CheckBox.IsCheckedProperty).UpdateSource();
            txt_PileLength.GetBindingExpression(TextBox.TextProperty).UpdateSource();
            chk_ConcreteGradestr.GetBindingExpression(CheckBox.IsCheckedProperty).UpdateSource();
            cmb_ConcreteGradestr.GetBindingExpression(ComboBox.SelectedIndexProperty).UpdateSource();
            chk_WaveSpeed.GetBindingExpression(CheckBox.IsCheckedProperty).UpdateSource();
            txt_WaveSpeed.GetBindingExpression(TextBox.TextProperty).UpdateSource();

            chk_GroutingDate.GetBindingExpression(CheckBox.IsCheckedProperty).UpdateSource();
            dp_GroutingDate.GetBindingExpression(DatePicker.SelectedDateProperty).UpdateSource();
        }

        /// <summary>
        /// 波速保护处理
        /// </summary>
        private void WaveSpeed_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            // With fixed time selected and pile length already checked, clicking the unchecked
            // wave speed box is refused. Setting e.Handled stops the click from ticking it, which
            // keeps at most one of pile length and wave speed fixed.
            if (rdo_FixTime.IsChecked == true && chk_WaveSpeed.IsChecked == false && chk_PileLength.IsChecked == true)
            {
                MessageBox.Show(this, "固定时间差时,桩长和波速只能固定一个", "提示", MessageBoxButton.OK, MessageBoxImage.Asterisk);
                chk_WaveSpeed.IsChecked = false;
                e.Handled = true;
            }
        }

        /// <summary>
        /// 桩长保护处理
        /// </summary>
        private void PileLength_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            // This mirrors the wave speed guard: with fixed time selected and wave speed already
            // checked, pile length cannot be ticked as well.
            if (rdo_FixTime.IsChecked == true && chk_PileLength.IsChecked == false && chk_WaveSpeed.IsChecked == true)
            {
                MessageBox.Show(this, "固定时间差时,桩长和波速只能固定一个", "提示", MessageBoxButton.OK, MessageBoxImage.Asterisk);
                chk_PileLength.IsChecked = false;
                e.Handled = true;
            }
        }

        /// <summary>
        /// 固定时间差保护处理
        /// </summary>
        private void FixTime_PreviewMouseDown(object sender, MouseButtonEventArgs e)
        {
            // A preview event runs before the radio button handles the press. It blocks switching
            // to fixed time while pile length and wave speed are both already checked.
            if (rdo_FixTime.IsChecked == false && chk_PileLength.IsChecked == true && chk_WaveSpeed.IsChecked == true)
            {
                MessageBox.Show(this, "固定时间差时,桩长和波速只能固定一个", "提示", MessageBoxButton.OK, MessageBoxImage.Asterisk);
                rdo_FixTime.IsChecked = false;
                e.Handled = true;
            }
        }

        /// <summary>
        /// 桩型改变事件处理
        /// </summary>
        private void Cmb_PileShape_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // This is skipped when nothing was deselected, such as the first selection. The
            // constructor already set the initial visibility.
            if (e.RemovedItems.Count > 0)
            {
                UpdatePileDiameterWidthByPileShape();
            }
        }
        /// <summary>
        /// 根据桩型不同更新宽度
        /// </summary>
        private void UpdatePileDiameterWidthByPileShape()
        {
            // Index 0 hides both width inputs and their TxtBlockProductSign labels, and index 1
            // shows them. Any other index, such as -1 with no selection, leaves the current
            // visibility unchanged.
            if (cmb_PileShape.SelectedIndex == 0)
            {
                TxtBlockProductSign.Visibility = Visibility.Collapsed;
                TxtBlockProductSign2.Visibility = Visibility.Collapsed;
                txt_PileDiameterWidth.Visibility = Visibility.Collapsed;
                txt_ExpandedBaseWidth.Visibility = Visibility.Collapsed;
            }
            else if (cmb_PileShape.SelectedIndex == 1)
            {
                TxtBlockProductSign.Visibility = Visibility.Visible;
                TxtBlockProductSign2.Visibility = Visibility.Visible;
                txt_PileDiameterWidth.Visibility = Visibility.Visible;
                txt_ExpandedBaseWidth.Visibility = Visibility.Visible;
            }
        }
        /// <summary>
        /// 只允许输入数字
        /// </summary>
        private void OnlyNumTextInput(object sender, TextCompositionEventArgs e)
        {
            // The pattern matches any run of characters other than digits, '.' and '-'. A match
            // sets Handled and rejects the typed text, so "7" gets through and "a" is blocked.
            // Digits, dots and minus signs are not checked for order, so a value like "1-.2" can
            // be typed, and any int field holding it is rejected by int.TryParse in
            // CheckDataLegal.
            Regex re = new Regex("[^0-9.-]+");
            e.Handled = re.IsMatch(e.Text);
        }

        /// <summary>
        /// 按键事件
        /// </summary>
        private void Window_KeyDown(object sender, KeyEventArgs e)
        {
            // Return acts exactly like the OK button, including validation. Null sender and args
            // are passed because neither handler reads them.
            if (e.Key == Key.Return)
            {
                OKBtn_Click(null, null);
            }
            if (e.Key == Key.Escape)
            {
                // Escape acts like Cancel, closing without pushing any binding.
                CancelBtn_Click(null, null);
            }
        }
    }
}
