/*
 * Edits the project and pile parameters of the open record through a WPF user control. The
 * constructor binds most fields two-way to the shared App.PRTWaveParaMsg.CProjectMessagePara
 * object. Fields whose binding uses an Explicit trigger reach the source only when a handler
 * checks, clamps or reverts the typed text and then calls UpdateSource. Pile length and wave speed
 * edits lead to CalGanLengthOrWaveSpeed. Changes to gain or initial position lead to
 * CalComprehensive and set refresh flags on the main window's views. Setting IsRefresh queues
 * Refresh, which re-syncs enablement, labels and fix-args state; fix-args mode copies values into
 * App.PRTFixArgs backups, overwrites them, and BakFixArgs copies them back.
 */
using System;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using Xceed.Wpf.Toolkit.Primitives;
using System.Text.RegularExpressions;
using System.Windows.Threading;
using System.Windows.Data;

namespace GARNOMEX
{
    /// <summary>
    /// MessageControl.xaml 的交互逻辑
    /// </summary>
    public partial class MessageControl : UserControl
    {

        #region 属性

        /// <summary>
        /// Setting this to a different value makes OnPropertyChanged queue Refresh. Refresh sets it
        /// back to false, so a later true counts as a change again and triggers another refresh.
        /// </summary>
        public bool IsRefresh
        {
            get { return (bool)GetValue(IsRefreshMainViewProperty); }
            set { SetValue(IsRefreshMainViewProperty, value); }
        }
        /// <summary>
        /// Set to true when IsRefresh changes, or when a property whose metadata carries the
        /// SampleOption flag changes. Within this class it is only ever set to true, and it is read
        /// only as a guard in OnPropertyChanged.
        /// </summary>
        private bool _bsampleStatusDirty;
        /// <summary>
        /// The registered name "IsRefresh" is the string OnPropertyChanged matches on. The metadata
        /// defaults the value to false and carries the SampleOption flag.
        /// </summary>
        public static readonly DependencyProperty IsRefreshMainViewProperty = DependencyProperty.Register("IsRefresh",
typeof(bool), typeof(MessageControl), new SampleMetadata(false, SampleMetadataOptions.SampleOption));

        #endregion

        #region 监听IsRefresh属性变化

        /// <summary>
        /// WPF calls this for every dependency property change on the control, including inherited
        /// layout and visual properties. The early returns keep the extra work limited to the
        /// properties named below.
        /// </summary>
        protected override void OnPropertyChanged(DependencyPropertyChangedEventArgs e)
        {
            // The base call comes first, so normal WPF change handling still happens before this
            // filtering.
            base.OnPropertyChanged(e);
            // Values that compare equal with == are skipped, so neither the refresh nor the dirty
            // flag is triggered.
            if (e.NewValue == e.OldValue)
                return;

            var name = e.Property.Name;
            // Properties are recognised by their registered name rather than by comparing the
            // DependencyProperty object.
            if (string.Compare(name, "IsRefresh") == 0 || string.Compare(name, "{") == 0)
            {
                _bsampleStatusDirty = true;
                // BeginInvoke puts Refresh on the dispatcher queue instead of running it inside
                // the change callback. A caller that sets IsRefresh = true gets control back at
                // once, and Refresh runs later on the UI thread, once the current work is
                // finished.
                Dispatcher.BeginInvoke(new SampleOptionChangedDelegate(Refresh));
                return;
            }

            // For any other property, the metadata registered for the PRTCurve type is looked up.
            // If that metadata is a SampleMetadata with the SampleOption flag, the control is
            // marked dirty, unless it already is.
            var metadata = e.Property.GetMetadata(typeof(PRTCurve)) as SampleMetadata;
            if (metadata != null && metadata.Options.HasFlag(SampleMetadataOptions.SampleOption) && !_bsampleStatusDirty)
                _bsampleStatusDirty = true;
        }
        #endregion



        #region //自定义控件属性，字段

        /// <summary>
        /// The last grouting date that was accepted as not later than the test date.
        /// CalculateConcreteAgeByTestDate falls back to it when a newly picked grouting date lies
        /// after the test date. It starts at the current time and the constructor replaces it with
        /// the loaded project's date.
        /// </summary>
        private DateTime DtGroutingDateTemp = DateTime.Now;
        /// <summary>
        /// The two date pickers share this converter to move between the project's date strings and
        /// DatePicker.SelectedDate.
        /// </summary>
        private TestDataConverter testDataConverter = new TestDataConverter();
        private FloatToStringConverter floatToStringConverter = new FloatToStringConverter();
        /// <summary>
        /// Used only by the measured pile length binding, which formats its float differently from
        /// the sample interval binding.
        /// </summary>
        private FloatTolengthStringConverter floatToStringConverterLength = new FloatTolengthStringConverter();
        private Int32ToStringConverter int32ToStringConverter = new Int32ToStringConverter();
        private IntToBoolConverter intToBoolConverter = new IntToBoolConverter();
        private GradeTointConverter gradeTointConverter = new GradeTointConverter();
        private Int32TointConverter int32TointConverter = new Int32TointConverter();
        private Int32ToFloatConverter int32ToFloatConverter = new Int32ToFloatConverter();
        private Int32ToFloatExConverter int32ToFloatExConverter = new Int32ToFloatExConverter();

        #endregion








        /// <summary>
        /// Builds the control for whatever project parameters are already loaded into
        /// App.PRTWaveParaMsg when it is created.
        /// </summary>
        public MessageControl()
        {
            // Must run first, because every later step uses named controls that exist only after
            // the XAML is loaded.
            InitializeComponent();

            // Bindings are set up before the visibility update, because
            // UpdatePileDiameterWidthByPileShape reads PileShape.SelectedIndex, and that index
            // holds the project's value only once it is bound.
            InitializeBinding();
            // The exponential gain and initial position controls start disabled. Refresh enables
            // them once a file is open.
            SetExponentialUseful(false);
            UpdateTestDateEnable();
            UpdatePileDiameterWidthByPileShape();
            // 未打开文件时施工日期为空，保留默认的当前时间
            if (App.PRTWaveParaMsg.CProjectMessagePara.GroutingDate != "")
            {
                // Convert.ToDateTime parses with the current culture. A non-empty string that is
                // not a recognisable date throws a FormatException here.
                DtGroutingDateTemp = Convert.ToDateTime(App.PRTWaveParaMsg.CProjectMessagePara.GroutingDate);
            }
        }

        #region 绑定
        /// <summary>
        /// Every binding uses the same source object and TwoWay mode. They differ in trigger and
        /// converter. A PropertyChanged trigger writes to the source on each keystroke or
        /// selection. An Explicit trigger writes only when code calls UpdateSource on the binding
        /// expression, which the KeyDownDeal and SelectionChanged handlers do after their checks.
        /// </summary>
        private void InitializeBinding()
        {

            #region
            // Free-text project fields write back on every keystroke. Pressing Enter in them also
            // saves to disk through the PreviewKeyDown handlers.
            Binding bindEngineName = new Binding("EngineName");
            bindEngineName.Source = App.PRTWaveParaMsg.CProjectMessagePara;
            bindEngineName.Mode = BindingMode.TwoWay;
            bindEngineName.UpdateSourceTrigger = UpdateSourceTrigger.PropertyChanged;
            txt_EngineName.SetBinding(TextBox.TextProperty, bindEngineName);
            #endregion
            #region
            Binding bindTestUnit = new Binding("TestUnit");
            bindTestUnit.Source = App.PRTWaveParaMsg.CProjectMessagePara;
            bindTestUnit.Mode = BindingMode.TwoWay;
            bindTestUnit.UpdateSourceTrigger = UpdateSourceTrigger.PropertyChanged;
            TestUnit.SetBinding(TextBox.TextProperty, bindTestUnit);
            #endregion
            #region
            Binding bindConstrustUnit = new Binding("ConstructionUnit");
            bindConstrustUnit.Source = App.PRTWaveParaMsg.CProjectMessagePara;
            bindConstrustUnit.Mode = BindingMode.TwoWay;
            bindConstrustUnit.UpdateSourceTrigger = UpdateSourceTrigger.PropertyChanged;
            ConstructionUnit.SetBinding(TextBox.TextProperty, bindConstrustUnit);
            #endregion
            #region
            Binding bindTestPeople = new Binding("TestPeople");
            bindTestPeople.Source = App.PRTWaveParaMsg.CProjectMessagePara;
            bindTestPeople.Mode = BindingMode.TwoWay;
            bindTestPeople.UpdateSourceTrigger = UpdateSourceTrigger.PropertyChanged;
            TestPeople.SetBinding(TextBox.TextProperty, bindTestPeople);
            #endregion
            #region
            // Both date pickers bind SelectedDate to string properties through testDataConverter.
            // A date picked here flows into GroutingDate at once and then triggers
            // GroutingDate_SelectedDateChanged.
            Binding bindGroutingDate = new Binding("GroutingDate");
            bindGroutingDate.Source = App.PRTWaveParaMsg.CProjectMessagePara;
            bindGroutingDate.Mode = BindingMode.TwoWay;
            bindGroutingDate.UpdateSourceTrigger = UpdateSourceTrigger.PropertyChanged;
            bindGroutingDate.Converter = testDataConverter;
            GroutingDate.SetBinding(DatePicker.SelectedDateProperty, bindGroutingDate);
            #endregion
            #region
            Binding bindTestDate = new Binding("TestDate");
            bindTestDate.Source = App.PRTWaveParaMsg.CProjectMessagePara;
            bindTestDate.Mode = BindingMode.TwoWay;
            bindTestDate.UpdateSourceTrigger = UpdateSourceTrigger.PropertyChanged;
            bindTestDate.Converter = testDataConverter;
            TestDate.SetBinding(DatePicker.SelectedDateProperty, bindTestDate);

            #endregion
            #region
            // TestTime is an InputBase-derived input control, so its Text property comes from
            // InputBase and not from TextBox.
            Binding bindTestTime = new Binding("TestTime");
            bindTestTime.Source = App.PRTWaveParaMsg.CProjectMessagePara;
            bindTestTime.Mode = BindingMode.TwoWay;
            bindTestTime.UpdateSourceTrigger = UpdateSourceTrigger.PropertyChanged;
            TestTime.SetBinding(InputBase.TextProperty, bindTestTime);
            #endregion
            #region
            // The concrete age text is converted to an int on each keystroke.
            // CalculateGroutDateByTestDate parses the raw text itself rather than reading the
            // converted source value.
            Binding bindConcreteAge = new Binding("ConcreteAge");
            bindConcreteAge.Source = App.PRTWaveParaMsg.CProjectMessagePara;
            bindConcreteAge.Mode = BindingMode.TwoWay;
            bindConcreteAge.UpdateSourceTrigger = UpdateSourceTrigger.PropertyChanged;
            bindConcreteAge.Converter = int32ToStringConverter;
            ConcreteAge.SetBinding(TextBox.TextProperty, bindConcreteAge);
            #endregion
            #region
            Binding bindStrPileID = new Binding("StrPileID");
            bindStrPileID.Source = App.PRTWaveParaMsg.CProjectMessagePara;
            bindStrPileID.Mode = BindingMode.TwoWay;
            bindStrPileID.UpdateSourceTrigger = UpdateSourceTrigger.PropertyChanged;
            PileID.SetBinding(TextBox.TextProperty, bindStrPileID);
            #endregion
            #region
            // The Explicit trigger means a new shape index reaches the source only in
            // PileShape_SelectionChanged, after the width fields have been shown or hidden, and in
            // UpdateFixArgsAnalaysisValue.
            Binding bindPileShape = new Binding("I32PileShape");
            bindPileShape.Source = App.PRTWaveParaMsg.CProjectMessagePara;
            bindPileShape.Mode = BindingMode.TwoWay;
            bindPileShape.UpdateSourceTrigger = UpdateSourceTrigger.Explicit;
            PileShape.SetBinding(System.Windows.Controls.ComboBox.SelectedIndexProperty, bindPileShape);
            #endregion
            #region
            // Reaches the source only after PileDiameterKeyDownDeal has accepted a value in 1 to
            // 10000 or reverted to the stored one.
            Binding bindPileDiameter = new Binding("I32PileDiameter");
            bindPileDiameter.Source = App.PRTWaveParaMsg.CProjectMessagePara;
            bindPileDiameter.Mode = BindingMode.TwoWay;
            bindPileDiameter.UpdateSourceTrigger = UpdateSourceTrigger.Explicit;
            bindPileDiameter.Converter = int32ToStringConverter;
            PileDiameter.SetBinding(TextBox.TextProperty, bindPileDiameter);
            #endregion
            #region
            // Width is used only for rectangular piles. UpdateValue commits it only when
            // I32PileShape is 1.
            Binding bindPileDiameterWidth = new Binding("I32PileDiameterBreadth");
            bindPileDiameterWidth.Source = App.PRTWaveParaMsg.CProjectMessagePara;
            bindPileDiameterWidth.Mode = BindingMode.TwoWay;
            bindPileDiameterWidth.UpdateSourceTrigger = UpdateSourceTrigger.Explicit;
            bindPileDiameterWidth.Converter = int32ToStringConverter;
            PileDiameterWidth.SetBinding(TextBox.TextProperty, bindPileDiameterWidth);
            #endregion
            #region
            // Committed by ExpandedBaseKeyDownDeal, which accepts 0 to 500. Zero is valid here,
            // unlike the diameter.
            Binding bindExpandedBase = new Binding("I32ExpandedBase");
            bindExpandedBase.Source = App.PRTWaveParaMsg.CProjectMessagePara;
            bindExpandedBase.Mode = BindingMode.TwoWay;
            bindExpandedBase.UpdateSourceTrigger = UpdateSourceTrigger.Explicit;
            bindExpandedBase.Converter = int32ToStringConverter;
            ExpandedBase.SetBinding(TextBox.TextProperty, bindExpandedBase);
            #endregion
            #region
            Binding bindExpandedBaseWidth = new Binding("I32ExpandedBaseBreadth");
            bindExpandedBaseWidth.Source = App.PRTWaveParaMsg.CProjectMessagePara;
            bindExpandedBaseWidth.Mode = BindingMode.TwoWay;
            bindExpandedBaseWidth.UpdateSourceTrigger = UpdateSourceTrigger.Explicit;
            bindExpandedBaseWidth.Converter = int32ToStringConverter;
            ExpandedBaseWidth.SetBinding(TextBox.TextProperty, bindExpandedBaseWidth);
            #endregion
            #region
            // Explicit, but WaveSpeedKeyDownDeal assigns I32WaveSpeed directly. UpdateSource is
            // called on this binding only from UpdateValueOfLength_Precision and
            // MeasurePileLength_KeyDown, which push it before the length is recalculated.
            Binding bindWaveSpeed = new Binding("I32WaveSpeed");
            bindWaveSpeed.Source = App.PRTWaveParaMsg.CProjectMessagePara;
            bindWaveSpeed.Mode = BindingMode.TwoWay;
            bindWaveSpeed.UpdateSourceTrigger = UpdateSourceTrigger.Explicit;
            bindWaveSpeed.Converter = int32ToStringConverter;
            PileWaveSpeed.SetBinding(TextBox.TextProperty, bindWaveSpeed);
            #endregion
            #region
            // Uses the length-specific float converter. The text is pushed by
            // PileWaveSpeed_KeyDown and UpdateValueOfLength_Precision, while
            // MeasurePileLengthKeyDownDeal assigns FMeasureLength directly after clamping.
            Binding bindMeasurePileLength = new Binding("FMeasureLength");
            bindMeasurePileLength.Source = App.PRTWaveParaMsg.CProjectMessagePara;
            bindMeasurePileLength.Mode = BindingMode.TwoWay;
            bindMeasurePileLength.UpdateSourceTrigger = UpdateSourceTrigger.Explicit;
            bindMeasurePileLength.Converter = floatToStringConverterLength;
            MeasurePileLength.SetBinding(TextBox.TextProperty, bindMeasurePileLength);
            #endregion

            #region
            // Written back on every keystroke through the int converter, with no range check in
            // this class.
            Binding bindPointSourceFrom = new Binding("I32PointSourceFrom");
            bindPointSourceFrom.Source = App.PRTWaveParaMsg.CProjectMessagePara;
            bindPointSourceFrom.Mode = BindingMode.TwoWay;
            bindPointSourceFrom.UpdateSourceTrigger = UpdateSourceTrigger.PropertyChanged;
            bindPointSourceFrom.Converter = int32ToStringConverter;
            PointSourceFrom.SetBinding(TextBox.TextProperty, bindPointSourceFrom);
            #endregion
            #region
            // Sample interval is a float, written back on each keystroke through
            // floatToStringConverter.
            Binding bindSampleInterval = new Binding("FSampleInterval");
            bindSampleInterval.Source = App.PRTWaveParaMsg.CProjectMessagePara;
            bindSampleInterval.Mode = BindingMode.TwoWay;
            bindSampleInterval.UpdateSourceTrigger = UpdateSourceTrigger.PropertyChanged;
            bindSampleInterval.Converter = floatToStringConverter;
            SampleInterval.SetBinding(TextBox.TextProperty, bindSampleInterval);
            #endregion
            #region
            // Writes back on selection already. PileType_SelectionChanged also calls UpdateSource,
            // which on a PropertyChanged binding writes the same index again.
            Binding bindPileType = new Binding("I32PileType");
            bindPileType.Source = App.PRTWaveParaMsg.CProjectMessagePara;
            bindPileType.Mode = BindingMode.TwoWay;
            bindPileType.UpdateSourceTrigger = UpdateSourceTrigger.PropertyChanged;
            PileType.SetBinding(System.Windows.Controls.ComboBox.SelectedIndexProperty, bindPileType);
            #endregion

            #region
            // gradeTointConverter maps between the combo box index and the stored grade. The index
            // is pushed only by ConcreteGrade_SelectionChanged.
            Binding bindConcreteGrade = new Binding("I32ConcreteGrade");
            bindConcreteGrade.Source = App.PRTWaveParaMsg.CProjectMessagePara;
            bindConcreteGrade.Mode = BindingMode.TwoWay;
            bindConcreteGrade.UpdateSourceTrigger = UpdateSourceTrigger.Explicit;
            bindConcreteGrade.Converter = gradeTointConverter;
            ConcreteGrade.SetBinding(System.Windows.Controls.ComboBox.SelectedIndexProperty, bindConcreteGrade);
            #endregion
            #region
            // No converter, so WPF's default string conversion applies. Sensitivity_KeyDown pushes
            // the text only after it parses as a positive float.
            Binding bindSensitivity = new Binding("FSensitivity");
            bindSensitivity.Source = App.PRTWaveParaMsg.CProjectMessagePara;
            bindSensitivity.Mode = BindingMode.TwoWay;
            bindSensitivity.UpdateSourceTrigger = UpdateSourceTrigger.Explicit;
            Sensitivity.SetBinding(TextBox.TextProperty, bindSensitivity);
            #endregion
            #region
            Binding bindCompleteState = new Binding("STRCompleteState");
            bindCompleteState.Source = App.PRTWaveParaMsg.CProjectMessagePara;
            bindCompleteState.Mode = BindingMode.TwoWay;
            bindCompleteState.UpdateSourceTrigger = UpdateSourceTrigger.PropertyChanged;
            CompleteStateRTB.SetBinding(TextBox.TextProperty, bindCompleteState);
            #endregion
            #region
            Binding bindRemark = new Binding("STRMemo");
            bindRemark.Source = App.PRTWaveParaMsg.CProjectMessagePara;
            bindRemark.Mode = BindingMode.TwoWay;
            bindRemark.UpdateSourceTrigger = UpdateSourceTrigger.PropertyChanged;
            Remark.SetBinding(TextBox.TextProperty, bindRemark);
            #endregion
            #region
            Binding bindWaveletFilter = new Binding("I32WaveletFilter");
            bindWaveletFilter.Source = App.PRTWaveParaMsg.CProjectMessagePara;
            bindWaveletFilter.Mode = BindingMode.TwoWay;
            bindWaveletFilter.UpdateSourceTrigger = UpdateSourceTrigger.Explicit;
            bindWaveletFilter.Converter = int32ToStringConverter;
            WaveletFilter.SetBinding(TextBox.TextProperty, bindWaveletFilter);
            #endregion
            #region
            // Low-pass and high-pass values are pushed by their KeyDownDeal methods after range
            // checks, and by UpdateFilterBinding before Apply, which pushes the raw text without
            // those checks.
            Binding bindLowPassFilter = new Binding("I32LowPassFilter");
            bindLowPassFilter.Source = App.PRTWaveParaMsg.CProjectMessagePara;
            bindLowPassFilter.Mode = BindingMode.TwoWay;
            bindLowPassFilter.UpdateSourceTrigger = UpdateSourceTrigger.Explicit;
            bindLowPassFilter.Converter = int32ToStringConverter;
            LowFilter.SetBinding(TextBox.TextProperty, bindLowPassFilter);
            #endregion
            #region
            Binding bindHighPassFilter = new Binding("I32HighPassFilter");
            bindHighPassFilter.Source = App.PRTWaveParaMsg.CProjectMessagePara;
            bindHighPassFilter.Mode = BindingMode.TwoWay;
            bindHighPassFilter.UpdateSourceTrigger = UpdateSourceTrigger.Explicit;
            bindHighPassFilter.Converter = int32ToStringConverter;
            HighFilter.SetBinding(TextBox.TextProperty, bindHighPassFilter);
            #endregion
            #region
            // Writing on each change lets EP_ValueChanged, which fires on the same edit,
            // recalculate with the new gain already in the source.
            Binding bindExponential = new Binding("ExponentialAmplification");
            bindExponential.Source = App.PRTWaveParaMsg.CProjectMessagePara;
            bindExponential.Mode = BindingMode.TwoWay;
            bindExponential.UpdateSourceTrigger = UpdateSourceTrigger.PropertyChanged;
            bindExponential.Converter = int32ToStringConverter;
            Exponential.SetBinding(InputBase.TextProperty, bindExponential);
            #endregion
            #region
            // The head position writes through on each change. UpdateInitialPosition uses it as
            // the lower bound of the initial position range.
            Binding bindPil = new Binding("I32HeadPosition");
            bindPil.Source = App.PRTWaveParaMsg.CProjectMessagePara;
            bindPil.Mode = BindingMode.TwoWay;
            bindPil.UpdateSourceTrigger = UpdateSourceTrigger.PropertyChanged;
            bindPil.Converter = int32ToStringConverter;
            PileHeadPosition.SetBinding(InputBase.TextProperty, bindPil);
            #endregion
            #region
            // One Binding instance is applied to both the up-down control and the slider. Both
            // follow the same source property, so moving either one updates the other through
            // ExponentialInitialPosition.
            Binding bindExponentialInitialPosition = new Binding("ExponentialInitialPosition");
            bindExponentialInitialPosition.Source = App.PRTWaveParaMsg.CProjectMessagePara;
            bindExponentialInitialPosition.Mode = BindingMode.TwoWay;
            bindExponentialInitialPosition.UpdateSourceTrigger = UpdateSourceTrigger.PropertyChanged;
            InitialPosition.SetBinding(UpDownBase<int?>.ValueProperty, bindExponentialInitialPosition);
            sliderInitialPosition.SetBinding(Slider.ValueProperty, bindExponentialInitialPosition);
            #endregion

            #region
            // The spectrum parameter fields below all write back on each keystroke through the int
            // converter, with no range checks in this class.
            Binding SpectralInformation = new Binding("I32SpectralInformation");
            SpectralInformation.Source = App.PRTWaveParaMsg.CProjectMessagePara;
            SpectralInformation.Mode = BindingMode.TwoWay;
            SpectralInformation.UpdateSourceTrigger = UpdateSourceTrigger.PropertyChanged;
            SpectralInformation.Converter = int32ToStringConverter;
            txt_SpectralInformation.SetBinding(TextBox.TextProperty, SpectralInformation);
            #endregion
            #region
            Binding FMAX = new Binding("I32Fmax");
            FMAX.Source = App.PRTWaveParaMsg.CProjectMessagePara;
            FMAX.Mode = BindingMode.TwoWay;
            FMAX.UpdateSourceTrigger = UpdateSourceTrigger.PropertyChanged;
            FMAX.Converter = int32ToStringConverter;
            txt_Fmax.SetBinding(TextBox.TextProperty, FMAX);
            #endregion
            #region
            Binding F0 = new Binding("I32F0");
            F0.Source = App.PRTWaveParaMsg.CProjectMessagePara;
            F0.Mode = BindingMode.TwoWay;
            F0.UpdateSourceTrigger = UpdateSourceTrigger.PropertyChanged;
            F0.Converter = int32ToStringConverter;
            txt_F0.SetBinding(TextBox.TextProperty, F0);
            #endregion

            #region
            Binding dFL = new Binding("I32dFL");
            dFL.Source = App.PRTWaveParaMsg.CProjectMessagePara;
            dFL.Mode = BindingMode.TwoWay;
            dFL.UpdateSourceTrigger = UpdateSourceTrigger.PropertyChanged;
            dFL.Converter = int32ToStringConverter;
            txt_dFL.SetBinding(TextBox.TextProperty, dFL);
            #endregion

            #region
            Binding dFD1 = new Binding("I32dFD1");
            dFD1.Source = App.PRTWaveParaMsg.CProjectMessagePara;
            dFD1.Mode = BindingMode.TwoWay;
            dFD1.UpdateSourceTrigger = UpdateSourceTrigger.PropertyChanged;
            dFD1.Converter = int32ToStringConverter;
            txt_dFD1.SetBinding(TextBox.TextProperty, dFD1);
            #endregion

            #region
            Binding dFD2 = new Binding("I32dFD2");
            dFD2.Source = App.PRTWaveParaMsg.CProjectMessagePara;
            dFD2.Mode = BindingMode.TwoWay;
            dFD2.UpdateSourceTrigger = UpdateSourceTrigger.PropertyChanged;
            dFD2.Converter = int32ToStringConverter;
            txt_dFD2.SetBinding(TextBox.TextProperty, dFD2);
            #endregion

        }
        #endregion


        private void MessageControl_Loaded(object sender, RoutedEventArgs e)
        {

        }


        /// <summary>
        /// Return or Tab commits the high-pass value. Passing true also asks the main view to
        /// reprocess the wave with digital filtering.
        /// </summary>
        private void HighFilter_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.Key == Key.Return || e.Key ==Key.Tab)
            {
                HighFilterKeyDownDeal(true);
            }
        }


        /// <summary>
        /// Blocks any typed text that contains a character other than a digit, '.' or '-', by
        /// marking the input as handled before it reaches the text box. It also records in
        /// App.IsInput that something was typed, which LoseFocus_Input checks before it commits.
        /// </summary>
        private void Text_PreviewTextInput(object sender, TextCompositionEventArgs e)
        {
            // For example, typing "a" or "," matches and is blocked, while "7", "." or "-" do not
            // match and go through. A string such as "1-.2" can still be built, so the later parse
            // decides whether it is valid.
            Regex re = new Regex("[^0-9.-]+"); //regex that matches disallowed text
            e.Handled = re.IsMatch(e.Text);
            App.IsInput = true;
        }
        /// <summary>
        /// Return or Tab commits the low-pass value, with the same reprocessing request as the
        /// high-pass handler.
        /// </summary>
        private void LowFileter_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.Key == Key.Return || e.Key == Key.Tab)
            {
                LowFileterKeyDownDeal(true);
            }

        }
        private void GanWaveSpeed_KeyDown(object sender, KeyEventArgs e)
        {

        }

        /// <summary>
        /// Shared lost-focus handler. It always clears the shortcut-stop flag, then commits only if
        /// characters were typed since the last commit, choosing the routine from the control that
        /// lost focus.
        /// </summary>
        private void LoseFocus_Input(object sender, RoutedEventArgs e)
        {
            TxtLostFocus(sender, e);
            if (App.IsInput == true)
            {
                if (e.OriginalSource == MeasurePileLength)
                {
                    MeasurePileLengthKeyDownDeal();
                    // Records that the user changed the length. UpdateValueOfLength_Precision(1)
                    // then leaves the length alone instead of restoring the backup.
                    App.PRTWaveParaMsg.HasChangeLength = true;

                }
                else if (e.OriginalSource == PileWaveSpeed)
                {
                    WaveSpeedKeyDownDeal();
                }
                else if (e.OriginalSource == PileDiameter || e.OriginalSource == PileDiameterWidth)
                {
                    // Diameter edits run the wave speed routine, so the recalculation takes the
                    // wave speed path, CalGanLengthOrWaveSpeed(2). The diameter text itself is not
                    // pushed to the source here.
                    WaveSpeedKeyDownDeal();
                }
            }
        }
        private void GanxiWaveSpeed_PreviewMouseLeftButtonUp(object sender, MouseButtonEventArgs e)
        {
        }
        private void GanxiWaveSpeed_KeyDown(object sender, KeyEventArgs e)
        {
        }
        private void WailuLength_KeyDown(object sender, KeyEventArgs e)
        {
        }
        private void DesignEnoughPST_KeyDown(object sender, KeyEventArgs e)
        {
        }
        private void MeasureEnoughPST_KeyDown(object sender, KeyEventArgs e)
        {
        }
        /// <summary>
        /// Runs only when a file is open, and hands the fix-args analysis to the main window. The
        /// null arguments stand for sender and event args.
        /// </summary>
        private void FixArgsButton_Click(object sender, RoutedEventArgs e)
        {
            if (App.AppFile.IsOpen == true)
            {
                MainWindow window = System.Windows.Application.Current.MainWindow as MainWindow;
                window.OnFixArgsAnalysis(null, null);
            }


        }

        /// <summary>
        /// 标记参数是否也刷新
        /// </summary>
        public void UpdateValueOfLength_Precision(int iType=0)
        {
            // BIsDeal is saved here and written back at the end, so any change the recalculation
            // calls make to it is undone before returning.
            bool bIsDealX = App.PRTWaveParaMsg.BIsDeal;
            // When the length is not marked as the fixed input, the wave speed is the value to
            // hold, and the recalculation goes through the wave speed routine.
            if (App.PRTWaveParaMsg.BIsSurePileLength == false)
            {
                WaveSpeedKeyDownDeal();
            }
            else
            {
                // iType 0 only pushes and recalculates. iType 2 takes a snapshot of the current
                // length as the backup and clears the user-edit flag. iType 1 restores the backup,
                // but only when the user has not edited the length and a non-zero backup exists.
                if(iType !=0)
                {
                    if(iType ==2)
                    {
                        App.PRTWaveParaMsg.CProjectMessagePara.FMeasureLengthBak = App.PRTWaveParaMsg.CProjectMessagePara.FMeasureLength;
                        App.PRTWaveParaMsg.HasChangeLength = false;
                    }
                    else if(iType == 1)
                    {
                        if (App.PRTWaveParaMsg.HasChangeLength == false && App.PRTWaveParaMsg.CProjectMessagePara.FMeasureLengthBak !=0)
                        {
                            // Example: length 12.3450 and backup 12.3452 differ by 0.0002, under
                            // 0.001, so only a change notification is raised to refresh bound
                            // views. With a backup of 12.5 the difference is 0.155, so the backup
                            // value is assigned.
                            if(Math.Abs(App.PRTWaveParaMsg.CProjectMessagePara.FMeasureLength - App.PRTWaveParaMsg.CProjectMessagePara.FMeasureLengthBak) < 0.001)
                            {
                                App.PRTWaveParaMsg.CProjectMessagePara.TriggerPropertyChangedFMeasureLength();
                            }
                            else
                            {
                                App.PRTWaveParaMsg.CProjectMessagePara.FMeasureLength = App.PRTWaveParaMsg.CProjectMessagePara.FMeasureLengthBak;
                            }
                            

                        }
                    }
                    
                }
                    // Both texts are pushed before the recalculation, so
                    // MeasurePileLengthKeyDownDeal works with the wave speed the user sees as well
                    // as the length.
                    PileWaveSpeed.GetBindingExpression(TextBox.TextProperty).UpdateSource();
                MeasurePileLength.GetBindingExpression(TextBox.TextProperty).UpdateSource();
                MeasurePileLengthKeyDownDeal();
            }

            App.PRTWaveParaMsg.BIsDeal = bIsDealX;

        }

        #region [处理增益波速之间的联动]


        /// <summary>
        /// Reacts to a change in exponential gain. While BLsSetOpenFileValue is true, values are
        /// being loaded from a file and no recalculation is done. Otherwise CalComprehensive(false)
        /// runs and each curve view is flagged to redraw.
        /// </summary>
        private void EP_ValueChanged(object sender, RoutedPropertyChangedEventArgs<object> e)
        {
            MainWindow window = System.Windows.Application.Current.MainWindow as MainWindow;
            if (window != null && window.myMainView != null)
            {
                if (App.PRTWaveParaMsg.BLsSetOpenFileValue == false)
                {
                    App.PRTWaveParaMsg.CalComprehensive(false);

                    // In the analyse view the current view is refreshed through
                    // UpdataCurrentDisplayView. In any other view the analyse view is flagged
                    // directly, so it is up to date when it is shown.
                    if (window.myMainView.curveStaff.EDisplayView == DisplayView.Analyse)
                    {
                        window.myMainView.curveStaff.UpdataCurrentDisplayView = true;
                        window.myMainView.curveStaff.mainDisplayView.IsRefreshMainView = true;
                        window.myMainView.curveStaff.singleWaveDisplayView.IsRefreshSingleWaveView = true;
                    }
                    else
                    {
                        window.myMainView.curveStaff.mainDisplayView.IsRefreshMainView = true;

                        window.myMainView.curveStaff.AnalyseDisplayView.IsRefreshAnalyseView = true;

                        window.myMainView.curveStaff.singleWaveDisplayView.IsRefreshSingleWaveView = true;
                    }


                }
            }
        }

        /// <summary>
        /// Limits the initial position to the range from the head position to four fifths of the
        /// way to the bottom position. Example: head 100 and bottom 600 give (600-100)*4/5+100 =
        /// 500, so the range is 100 to 500.
        /// </summary>
        private void UpdateInitialPosition()
        {
            float fMax = (App.PRTWaveParaMsg.CProjectMessagePara.I32BottomPosition - App.PRTWaveParaMsg.CProjectMessagePara.I32HeadPosition) * 4f / 5f + App.PRTWaveParaMsg.CProjectMessagePara.I32HeadPosition;

            InitialPosition.Minimum = App.PRTWaveParaMsg.CProjectMessagePara.I32HeadPosition;
            // The up-down control takes an int maximum, so a fractional result is truncated, for
            // example 500.8 becomes 500. The slider keeps the float.
            InitialPosition.Maximum = (int)fMax;

            sliderInitialPosition.Minimum = App.PRTWaveParaMsg.CProjectMessagePara.I32HeadPosition;
            sliderInitialPosition.Maximum = fMax;

            // The value is assigned again after the bounds change, so both controls show the
            // stored position within the new limits.
            InitialPosition.Value = App.PRTWaveParaMsg.CProjectMessagePara.ExponentialInitialPosition;
            sliderInitialPosition.Value = App.PRTWaveParaMsg.CProjectMessagePara.ExponentialInitialPosition;
        }
       

        private void Rb_SingleRecord_Checked(object sender, RoutedEventArgs e)
        {
            // Each radio button stores its scope in ApplyScenarios as an int. ApplyButton_Click
            // reads the radio buttons themselves and not this stored value.
            App.PRTWaveParaMsg.CProjectMessagePara.ApplyScenarios =(int) ApplyScenarios.ApplySingleRecord;
        }

        private void Rb_SingleAnchor_Checked(object sender, RoutedEventArgs e)
        {
            App.PRTWaveParaMsg.CProjectMessagePara.ApplyScenarios = (int)ApplyScenarios.ApplyAllRecordInSinglePile;
        }

        private void RB_AllProject_Checked(object sender, RoutedEventArgs e)
        {
            App.PRTWaveParaMsg.CProjectMessagePara.ApplyScenarios = (int)ApplyScenarios.ApplyAllPilesRecordInProject;
        }



        /// <summary>
        /// Applies the current parameters to one record, to all records of the current pile, or to
        /// every pile in the project. The filter texts are pushed first, so values typed but not
        /// yet confirmed are included.
        /// </summary>
        private void ApplyButton_Click(object sender, RoutedEventArgs e)
        {
            if (Rb_SingleRecord.IsChecked == true)
            {
                UpdateFilterBinding();
                App.PRTWaveParaMsg.ApplyMessage((int)ApplyScenarios.ApplySingleRecord);
            }

            else if (Rb_SingleAnchor.IsChecked == true)
            {
                UpdateFilterBinding();
                App.PRTWaveParaMsg.ApplyMessage((int)ApplyScenarios.ApplyAllRecordInSinglePile);

            }
            else if (RB_AllProject.IsChecked == true)
            {
                // The project-wide scope changes data in every file, so it runs only after the
                // user confirms with OK. Cancel applies nothing.
                if (MessageBox.Show(System.Windows.Application.Current.MainWindow, "确认应用到整个工程？", "警告：该操作会改变所有工程中文件数据！", MessageBoxButton.OKCancel, MessageBoxImage.Exclamation) == MessageBoxResult.OK)
                {
                    UpdateFilterBinding();
                    App.PRTWaveParaMsg.ApplyMessage((int)ApplyScenarios.ApplyAllPilesRecordInProject);
                }
            }
        }
        #endregion

        #region 处理波速
        /// <summary>
        /// 波速
        /// </summary>
        public void PileWaveSpeed_PreviewMouseLeftButtonUp(object sender, MouseButtonEventArgs e)
        {

            // Clicking into the wave speed field makes wave speed the held value, so the main
            // window adjusts the length to match.
            App.PRTWaveParaMsg.BIsSurePileLength = false;


            MainWindow window = System.Windows.Application.Current.MainWindow as MainWindow;
            if (window != null && window.myMainView != null)
            {
                window.AdjustGanLenthWaveSpeed();
            }

        }


        /// <summary>
        /// 桩长
        /// </summary>
        public void MeasurePileLength_PreviewMouseLeftButtonUp(object sender, MouseButtonEventArgs e)
        {
            // Clicking into the length field makes length the held value, so the main window
            // adjusts the wave speed instead.
            App.PRTWaveParaMsg.BIsSurePileLength = true;


            MainWindow window = System.Windows.Application.Current.MainWindow as MainWindow;
            if (window != null && window.myMainView != null)
            {
                window.AdjustGanLenthWaveSpeed();
            }
        }


        private void PileWaveSpeed_KeyDown(object sender, KeyEventArgs e)
        {

            if (e.Key == Key.Return || e.Key == Key.Tab)
            {
                // The length text is pushed first, so the wave speed recalculation sees the length
                // the user entered.
                MeasurePileLength.GetBindingExpression(TextBox.TextProperty).UpdateSource();
                WaveSpeedKeyDownDeal();
            }

        }
        private void MeasurePileLength_KeyDown(object sender, KeyEventArgs e)
        {

            if (e.Key == Key.Return || e.Key == Key.Tab)
            {
                // The wave speed text is pushed before the length is committed. Setting
                // HasChangeLength stops UpdateValueOfLength_Precision(1) from overwriting the
                // length with its backup.
                PileWaveSpeed.GetBindingExpression(TextBox.TextProperty).UpdateSource();
                MeasurePileLengthKeyDownDeal();
                App.PRTWaveParaMsg.HasChangeLength = true;
            }



        }



        /// <summary>
        /// Parses the length text and clamps it to 0.01 through 100. Examples: "150" becomes 100,
        /// "0" becomes 0.01, and "abc" or an empty box keeps the stored length, because
        /// Convert.ToSingle throws FormatException for those.
        /// </summary>
        public void MeasurePileLengthKeyDownDeal()
        {
            float I32MeasureLengths = 0;
            try
            {
                I32MeasureLengths = Convert.ToSingle(MeasurePileLength.Text);
                if (I32MeasureLengths < 0.01f)
                {
                    I32MeasureLengths = 0.01f;
                }
                if (I32MeasureLengths > 100)
                {
                    I32MeasureLengths = 100;
                }
            }
            catch (FormatException)
            {
                I32MeasureLengths = App.PRTWaveParaMsg.CProjectMessagePara.FMeasureLength;
            }
            // The result is assigned to the source directly instead of through the Explicit
            // binding. The length-based recalculation runs only when a file is open.
            App.PRTWaveParaMsg.CProjectMessagePara.FMeasureLength = I32MeasureLengths;
            if (App.AppFile.IsOpen == true)
            {
                App.PRTWaveParaMsg.CalGanLengthOrWaveSpeed(1);

            }

            // Clearing IsInput means the next lost focus does not commit the same value again.
            App.IsInput = false;

        }

        /// <summary>
        /// Parses the wave speed as an int and clamps it to 1 through 10000. Examples: "0" becomes
        /// 1, "12000" becomes 10000, and "3.5" or an empty box keeps the stored speed, because
        /// Convert.ToInt32 throws FormatException for those.
        /// </summary>
        public void WaveSpeedKeyDownDeal()
        {
            int I32WaveSpeeds = 0;
            try
            {
                I32WaveSpeeds = Convert.ToInt32(PileWaveSpeed.Text);

                if (I32WaveSpeeds < 1)
                {
                    I32WaveSpeeds = 1;
                }
                if (I32WaveSpeeds > 10000)
                {
                    I32WaveSpeeds = 10000;
                }
            }
            catch (FormatException)
            {
                I32WaveSpeeds = App.PRTWaveParaMsg.CProjectMessagePara.I32WaveSpeed;
            }
            App.PRTWaveParaMsg.CProjectMessagePara.I32WaveSpeed = I32WaveSpeeds;
            if (App.AppFile.IsOpen == true)
            {
                // Mode 2 recalculates from wave speed, matching the 1 used by the length routine.
                App.PRTWaveParaMsg.CalGanLengthOrWaveSpeed(2);
            }


            App.IsInput = false;
        }
        #endregion


        #region 刷新全部变化
        /// <summary>
        /// Runs from the dispatcher queue after IsRefresh changes. It brings enablement, the
        /// sensitivity label, the initial position range and the fix-args button in line with the
        /// current file and settings.
        /// </summary>
        private void Refresh()
        {
            if (App.AppFile.IsOpen == true)
            {
                SetExponentialUseful(true);
            }
            else
            {
                SetExponentialUseful(false);

            }
            Int32 test = App.PRTWaveParaMsg.CProjectMessagePara.Int32SensorType;
            // The label is checked for null before any control is touched. If it is missing, the
            // rest of the refresh is skipped, including the IsRefresh reset.
            if (TxtBlockSensitivity == null)
            {
                return;
            }

            // Sensor type 0 shows the sensitivity unit mv/g. Any other sensor type shows mv/(m/s).
            // The label text before the unit comes from the MC_Sensitivity resource.
            if (test == 0)
            {
                TxtBlockSensitivity.Text =
                    Application.Current.FindResource("MC_Sensitivity").ToString() + "(mv/g):";
            }
            else if (test != 0)
            {
                TxtBlockSensitivity.Text =
                    Application.Current.FindResource("MC_Sensitivity").ToString() + "(mv/(m/s)):";
            }

            UpdateInitialPosition();
            UpdateTestDateEnable();

            SetfixArgsButtonEnable();
            // The button caption and locked fields are updated only when fix-args use is switched
            // on. SetfixArgsButtonEnable has already unlocked the fields when it is off.
            if (App.PRTFixArgs.BIsUse == true)
            {
                SetfixArgsContent();
            }
            // Resetting to false is itself a change, so one more Refresh is queued. In that run
            // the value is already false, WPF reports no change, and the chain stops.
            IsRefresh = false;
        }

        /// <summary>
        /// Locks the fixed fields and shows the cancel caption while fix-args analysis is active.
        /// Otherwise it unlocks them and shows the normal caption, with both captions taken from
        /// resources.
        /// </summary>
        private void SetfixArgsContent()
        {

            if (App.PRTWaveParaMsg.BIsFixArgsAnalysis == true)
            {
                SetFixAnanlyseState(true);
                string CancleFixArgs = System.Windows.Application.Current.FindResource("MC_CancleFixArgs").ToString();

                SetfixArgsButtonContent(CancleFixArgs);
            }
            else
            {
                SetFixAnanlyseState(false);
                string FixArgs = System.Windows.Application.Current.FindResource("MC_FixArgs").ToString();

                SetfixArgsButtonContent(FixArgs);

            }

        }


        /// <summary>
        /// The system setting decides whether test date and time can be edited. A fixed test date
        /// in the fix-args settings disables them even when the setting allows editing.
        /// </summary>
        private void UpdateTestDateEnable()
        {
            if (App.PRTSystemSetData.Int32IsAllowChangeTestDate == 1)
            {
                TestDate.IsEnabled = true;
                TestTime.IsEnabled = true;
            }
            else
            {
                TestDate.IsEnabled = false;
                TestTime.IsEnabled = false;

            }
            if (App.PRTFixArgs.BIsTestDate == true)
            {
                TestDate.IsEnabled = false;
                TestTime.IsEnabled = false;

            }

        }



        /// <summary>
        /// Commits every validated field in turn, length first, then wave speed. Each step may show
        /// its own error box. The width fields are committed only for the rectangular shape, index
        /// 1, and the filters are committed without requesting reprocessing.
        /// </summary>
        public void UpdateValue()
        {
            MeasurePileLengthKeyDownDeal();
            WaveSpeedKeyDownDeal();
            PileDiameterKeyDownDeal();
            ExpandedBaseKeyDownDeal();

            if(App.PRTWaveParaMsg.CProjectMessagePara.I32PileShape == 1)
            {
                PileDiameterWidthKeyDownDeal();
                ExpandedBaseWidthKeyDownDeal();
            }
            HighFilterKeyDownDeal();
            LowFileterKeyDownDeal();
        }
        private void PileDiameter_KeyDown(object sender, KeyEventArgs e)
        {

            if (e.Key == Key.Return || e.Key == Key.Tab)
            {
                PileDiameterKeyDownDeal();
            }


        }

        private void PileDiameterWidth_KeyDown(object sender, KeyEventArgs e)
        {

            if (e.Key == Key.Return || e.Key == Key.Tab)
            {
                PileDiameterWidthKeyDownDeal();
            }

        }

        private void ExpandedBase_KeyDown(object sender, KeyEventArgs e)
        {

            if (e.Key == Key.Return || e.Key == Key.Tab)
            {
                ExpandedBaseKeyDownDeal();
            }

        }

        private void ExpandedBaseWidth_KeyDown(object sender, KeyEventArgs e)
        {

            if (e.Key == Key.Return || e.Key == Key.Tab)
            {
                ExpandedBaseWidthKeyDownDeal();
            }

        }

        /// <summary>
        /// Unlike length and wave speed, an out-of-range diameter is not clamped. The stored value
        /// is kept and an error box is shown. Examples: "800" is accepted, while "0", "20000" or
        /// "x" keep the stored diameter and show the error.
        /// </summary>
        private void PileDiameterKeyDownDeal()
        {
            int I32PileDiameter = 0;
            bool bMsgOrNot = false;
            MainWindow window = System.Windows.Application.Current.MainWindow as MainWindow;
            try
            {
                I32PileDiameter = Convert.ToInt32(PileDiameter.Text);
                if (I32PileDiameter < 1)
                {
                    bMsgOrNot = true;

                    I32PileDiameter = App.PRTWaveParaMsg.CProjectMessagePara.I32PileDiameter;
                }
                if (I32PileDiameter > 10000)
                {
                    bMsgOrNot = true;

                    I32PileDiameter = App.PRTWaveParaMsg.CProjectMessagePara.I32PileDiameter;
                }
            }
            catch (FormatException)
            {
                I32PileDiameter = App.PRTWaveParaMsg.CProjectMessagePara.I32PileDiameter;
                bMsgOrNot = true;

            }
            if (bMsgOrNot == true)
            {

                string str = "输入\"桩直径\"数据错误，请输入1~10000之间的整数";
                MessageBox.Show(window, str, null, MessageBoxButton.OK, MessageBoxImage.Error);
            }



            // The box is rewritten with the final value, which both normalises the text (for
            // example "0800" becomes "800") and puts the reverted value back. Only then is it
            // pushed through the Explicit binding.
            PileDiameter.Text = I32PileDiameter.ToString("");
            PileDiameter.GetBindingExpression(TextBox.TextProperty).UpdateSource();


            App.IsInput = false;


        }
        /// <summary>
        /// Same accept-or-revert rule as the diameter, for the width of rectangular piles, range 1
        /// to 10000.
        /// </summary>
        private void PileDiameterWidthKeyDownDeal()
        {
            int I32PileDiameterWidth = 0;
            bool bMsgOrNot = false;
            MainWindow window = System.Windows.Application.Current.MainWindow as MainWindow;
            try
            {
                I32PileDiameterWidth = Convert.ToInt32(PileDiameterWidth.Text);
                if (I32PileDiameterWidth < 1)
                {
                    bMsgOrNot = true;

                    I32PileDiameterWidth = App.PRTWaveParaMsg.CProjectMessagePara.I32PileDiameterBreadth;
                }
                if (I32PileDiameterWidth > 10000)
                {
                    bMsgOrNot = true;

                    I32PileDiameterWidth = App.PRTWaveParaMsg.CProjectMessagePara.I32PileDiameterBreadth;

                }


            }
            catch (FormatException)
            {
                I32PileDiameterWidth = App.PRTWaveParaMsg.CProjectMessagePara.I32PileDiameterBreadth;
                bMsgOrNot = true;

            }
            if (bMsgOrNot == true)
            {

                string str = "输入\"桩直径宽度\"数据错误，请输入1~10000之间的整数";
                MessageBox.Show(window, str, null, MessageBoxButton.OK, MessageBoxImage.Error);
            }

            PileDiameterWidth.Text = I32PileDiameterWidth.ToString("");
            PileDiameterWidth.GetBindingExpression(TextBox.TextProperty).UpdateSource();
           
            App.IsInput = false;
        }
        /// <summary>
        /// Accepts 0 to 500. An empty or non-numeric box, or a value outside the range, keeps the
        /// stored expanded base and shows the error box.
        /// </summary>
        private void ExpandedBaseKeyDownDeal()
        {
            int I32ExpandedBase = 0;
            bool bMsgOrNot = false;

            MainWindow window = System.Windows.Application.Current.MainWindow as MainWindow;
            try
            {
                I32ExpandedBase = Convert.ToInt32(ExpandedBase.Text);
                if (I32ExpandedBase < 0)
                {
                    bMsgOrNot = true;

                    I32ExpandedBase = App.PRTWaveParaMsg.CProjectMessagePara.I32ExpandedBase;
                }
                if (I32ExpandedBase > 500)
                {
                    bMsgOrNot = true;
                    I32ExpandedBase = App.PRTWaveParaMsg.CProjectMessagePara.I32ExpandedBase;
                }
            }
            catch (FormatException)
            {
                I32ExpandedBase = App.PRTWaveParaMsg.CProjectMessagePara.I32ExpandedBase;
                bMsgOrNot = true;

            }
            if (bMsgOrNot == true)
            {

                string str = "输入\"桩扩底\"数据错误，请输入0~500之间的整数";
                MessageBox.Show(window, str, null, MessageBoxButton.OK, MessageBoxImage.Error);
            }
            ExpandedBase.Text = I32ExpandedBase.ToString("");
            ExpandedBase.GetBindingExpression(TextBox.TextProperty).UpdateSource();
           
            App.IsInput = false;
        }
        /// <summary>
        /// Same rule as the expanded base, 0 to 500, for the width of rectangular piles.
        /// </summary>
        private void ExpandedBaseWidthKeyDownDeal()
        {
            int I32ExpandedBaseWidth = 0;
            bool bMsgOrNot = false;

            MainWindow window = System.Windows.Application.Current.MainWindow as MainWindow;
            try
            {
                I32ExpandedBaseWidth = Convert.ToInt32(ExpandedBaseWidth.Text);
                if (I32ExpandedBaseWidth < 0)
                {
                    bMsgOrNot = true;

                    I32ExpandedBaseWidth = App.PRTWaveParaMsg.CProjectMessagePara.I32ExpandedBaseBreadth;
                }
                if (I32ExpandedBaseWidth > 500)
                {
                    bMsgOrNot = true;
                    I32ExpandedBaseWidth = App.PRTWaveParaMsg.CProjectMessagePara.I32ExpandedBaseBreadth;
                }
            }
            catch (FormatException)
            {
                I32ExpandedBaseWidth = App.PRTWaveParaMsg.CProjectMessagePara.I32ExpandedBaseBreadth;
                bMsgOrNot = true;

            }
            if (bMsgOrNot == true)
            {

                string str = "输入\"桩扩底宽度\"数据错误，请输入0~500之间的整数";
                MessageBox.Show(window, str, null, MessageBoxButton.OK, MessageBoxImage.Error);
            }
            ExpandedBaseWidth.Text = I32ExpandedBaseWidth.ToString("");
            ExpandedBaseWidth.GetBindingExpression(TextBox.TextProperty).UpdateSource();
            
            App.IsInput = false;
        }



        /// <summary>
        /// Accepts 0 to 50000 and otherwise reverts with an error box. When isUpdate is true and a
        /// file is open, it sets the curve processing to digital filtering and raises the flag that
        /// makes the main view reprocess.
        /// </summary>
        private void HighFilterKeyDownDeal(bool isUpdate = false)
        {
            int iHighFilter = 0;
            bool bMsgOrNot = false;

            MainWindow window = System.Windows.Application.Current.MainWindow as MainWindow;
            try
            {
                iHighFilter = Convert.ToInt32(HighFilter.Text);
                if (iHighFilter < 0)
                {
                    bMsgOrNot = true;

                    iHighFilter = App.PRTWaveParaMsg.CProjectMessagePara.I32HighPassFilter;
                }
                if (iHighFilter > 50000)
                {
                    bMsgOrNot = true;
                    iHighFilter = App.PRTWaveParaMsg.CProjectMessagePara.I32HighPassFilter;
                }
            }
            catch (FormatException)
            {
                iHighFilter = App.PRTWaveParaMsg.CProjectMessagePara.I32HighPassFilter;
                bMsgOrNot = true;

            }
            if (bMsgOrNot == true)
            {

                string str = "输入\"高通滤波\"数据错误，请输入0~50000之间的整数";
                MessageBox.Show(window, str, null, MessageBoxButton.OK, MessageBoxImage.Error);
            }
            HighFilter.Text = iHighFilter.ToString("");
            HighFilter.GetBindingExpression(TextBox.TextProperty).UpdateSource();

            if (isUpdate == true)
            {
                MainWindow mywindow = System.Windows.Application.Current.MainWindow as MainWindow;
                if (mywindow != null && mywindow.myMainView != null && App.AppFile.IsOpen == true)
                {
                    mywindow.myMainView.curveStaff.EWaveDeal = WaveDeal.DigitalFiltering;
                    mywindow.myMainView.curveStaff.BWaveDeal = true;
                }
            }
            App.IsInput = false;

        }

        /// <summary>
        /// Same pattern as the high-pass routine, with an upper limit of 500000.
        /// </summary>
        private void LowFileterKeyDownDeal(bool isUpdate = false)
        {


            int iLowFilter = 0;
            bool bMsgOrNot = false;

            MainWindow window = System.Windows.Application.Current.MainWindow as MainWindow;
            try
            {
                iLowFilter = Convert.ToInt32(LowFilter.Text);
                if (iLowFilter < 0)
                {
                    bMsgOrNot = true;

                    iLowFilter = App.PRTWaveParaMsg.CProjectMessagePara.I32LowPassFilter;
                }
                if (iLowFilter > 500000)
                {
                    bMsgOrNot = true;
                    iLowFilter = App.PRTWaveParaMsg.CProjectMessagePara.I32LowPassFilter;
                }
            }
            catch (FormatException)
            {
                iLowFilter = App.PRTWaveParaMsg.CProjectMessagePara.I32LowPassFilter;
                bMsgOrNot = true;

            }
            if (bMsgOrNot == true)
            {

                string str = "输入\"低通滤波\"数据错误，请输入0~500000之间的整数";
                MessageBox.Show(window, str, null, MessageBoxButton.OK, MessageBoxImage.Error);
            }
            LowFilter.Text = iLowFilter.ToString("");
            LowFilter.GetBindingExpression(TextBox.TextProperty).UpdateSource();

            if (isUpdate == true)
            {
                MainWindow mywindow = System.Windows.Application.Current.MainWindow as MainWindow;
                if (mywindow != null && mywindow.myMainView != null && App.AppFile.IsOpen == true)
                {
                    mywindow.myMainView.curveStaff.EWaveDeal = WaveDeal.DigitalFiltering;
                    mywindow.myMainView.curveStaff.BWaveDeal = true;
                }
            }
            App.IsInput = false;

        }

        /// <summary>
        /// Pushes both filter texts without range checks. ApplyButton_Click calls it so the applied
        /// parameters include filter values not yet confirmed with Enter or Tab.
        /// </summary>
        private void UpdateFilterBinding()
        {
            LowFilter.GetBindingExpression(TextBox.TextProperty).UpdateSource();
            HighFilter.GetBindingExpression(TextBox.TextProperty).UpdateSource();
        }


        private void WaveletFilter_KeyDown(object sender, KeyEventArgs e)
        {
        }


        /// <summary>
        /// Works like EP_ValueChanged, but first recalculates the allowed range from the current
        /// head and bottom positions, so the new position is held within the limits before
        /// CalComprehensive runs.
        /// </summary>
        private void InitialPosition_ValueChanged(object sender, RoutedPropertyChangedEventArgs<object> e)
        {
            MainWindow window = System.Windows.Application.Current.MainWindow as MainWindow;
            if (window != null && window.myMainView != null)
            {
                if (App.PRTWaveParaMsg.BLsSetOpenFileValue == false)
                {
                    UpdateInitialPosition();
                    App.PRTWaveParaMsg.CalComprehensive(false);

                    if (window.myMainView.curveStaff.EDisplayView == DisplayView.Analyse)
                    {
                        window.myMainView.curveStaff.UpdataCurrentDisplayView = true;
                        window.myMainView.curveStaff.mainDisplayView.IsRefreshMainView = true;
                        window.myMainView.curveStaff.singleWaveDisplayView.IsRefreshSingleWaveView = true;
                    }
                    else
                    {
                        window.myMainView.curveStaff.mainDisplayView.IsRefreshMainView = true;
                        window.myMainView.curveStaff.AnalyseDisplayView.IsRefreshAnalyseView = true;

                        window.myMainView.curveStaff.singleWaveDisplayView.IsRefreshSingleWaveView = true;
                    }
                }

            }


        }


        #endregion

        /// <summary>
        /// 根据拟合时，解除和设置其他参数能设置或者不能
        /// </summary>
        /// <param name="fix"></param>
        public void SetFixAnanlyseState(bool fix)
        {
            // With fix true, each field is disabled when its fix flag is set. Diameter and
            // diameter width share one flag, as do both expanded base fields. Test date and time
            // follow the fix flag only when the system setting allows date editing. With fix
            // false, everything is enabled again and the dates follow the system setting alone.
            if (fix == true)
            {
                PileShape.IsEnabled = !App.PRTFixArgs.BIsFixPileTypestr;
                PileDiameter.IsEnabled = !App.PRTFixArgs.BIsFixPileDiameter;
                PileDiameterWidth.IsEnabled = !App.PRTFixArgs.BIsFixPileDiameter;
                ExpandedBase.IsEnabled = !App.PRTFixArgs.BIsFixExpandedBase;
                ExpandedBaseWidth.IsEnabled = !App.PRTFixArgs.BIsFixExpandedBase;
                MeasurePileLength.IsEnabled = !App.PRTFixArgs.BIsFixPileLength;
                ConcreteGrade.IsEnabled = !App.PRTFixArgs.BIsFixConcreteGradestr;
                PileWaveSpeed.IsEnabled = !App.PRTFixArgs.BIsFixWaveSpeed;
                if (App.PRTSystemSetData.Int32IsAllowChangeTestDate == 1)
                {
                    TestDate.IsEnabled = !App.PRTFixArgs.BIsTestDate;
                    TestTime.IsEnabled = !App.PRTFixArgs.BIsTestDate;

                }
            }
            else
            {
                PileShape.IsEnabled = true;
                PileDiameter.IsEnabled = true;
                PileDiameterWidth.IsEnabled = true;
                ExpandedBase.IsEnabled = true;
                ExpandedBaseWidth.IsEnabled = true;
                MeasurePileLength.IsEnabled = true;
                ConcreteGrade.IsEnabled = true;
                PileWaveSpeed.IsEnabled = true;
                if (App.PRTSystemSetData.Int32IsAllowChangeTestDate == 1)
                {
                    TestDate.IsEnabled = true;
                    TestTime.IsEnabled = true;

                }
                else
                {
                    TestDate.IsEnabled = false;
                    TestTime.IsEnabled = false;

                }

            }
        }

        /// <summary>
        /// 需要拟合分析时，需要设置指数放大
        /// </summary>
        /// <param name="isUseExponential"></param>
        public void SetExponentialUseful(bool isUseExponential)
        {
            // Enables or disables the gain and initial position inputs and their sliders together.
            if (isUseExponential == true)
            {
                Exponential.IsEnabled = true;
                sliderExponential.IsEnabled = true;
                InitialPosition.IsEnabled = true;
                sliderInitialPosition.IsEnabled = true;
            }
            else
            {
                Exponential.IsEnabled = false;
                sliderExponential.IsEnabled = false;
                InitialPosition.IsEnabled = false;
                sliderInitialPosition.IsEnabled = false;
            }
        }

        /// <summary>
        /// Turns the head position input's typing and enabled state, and its slider, on or off
        /// together.
        /// </summary>
        public void SetPileHeadUseful(bool isUsePileHead)
        {
            if (isUsePileHead == true)
            {
                PileHeadPosition.AllowTextInput = true;
                sliderPileHeadPosition.IsEnabled = true;
                PileHeadPosition.IsEnabled = true;
                
                sliderPileHeadPosition.IsEnabled = true;
            }
            else
            {
                PileHeadPosition.AllowTextInput = false;
                sliderPileHeadPosition.IsEnabled = false;
                PileHeadPosition.IsEnabled = false;
                sliderPileHeadPosition.IsEnabled = false;
            }
        }

        /// <summary>
        /// 根据拟合分析按钮是否使用，决定所有分析参数是否也要进行拟合
        /// </summary>
        /// <param name="IsUseFixArgs"></param>
        public void UpdateFixArgsAnalaysisValue(bool IsUseFixArgs)
        {
            // For each parameter flagged as fixed, the current value is copied into the matching
            // backup in App.PRTFixArgs before the fixed value is written. BakFixArgs relies on
            // those backups. Length is handled before wave speed, so when both are fixed the wave
            // speed recalculation runs last. A false argument changes nothing.
            if (IsUseFixArgs == true)
            {
                if (App.PRTFixArgs.BIsFixPileTypestr == true)
                {
                    // Pile shape is set through the combo box, and its Explicit binding is pushed,
                    // so the visible selection and the source both take the fixed shape.
                    App.PRTFixArgs.I32PileShapeBak = PileShape.SelectedIndex;
                    PileShape.SelectedIndex = App.PRTFixArgs.I32PileShape;
                    PileShape.GetBindingExpression(ComboBox.SelectedIndexProperty).UpdateSource();
                }

                if (App.PRTFixArgs.BIsFixPileLength == true)
                {
                    App.PRTFixArgs.FPileLengthBak = App.PRTWaveParaMsg.CProjectMessagePara.FMeasureLength;
                    App.PRTWaveParaMsg.CProjectMessagePara.FMeasureLength = App.PRTFixArgs.FPileLength;
                    // Marking the length as held makes mode 1 of the recalculation derive the wave
                    // speed from the fixed length.
                    App.PRTWaveParaMsg.BIsSurePileLength = true;
                    App.PRTWaveParaMsg.CalGanLengthOrWaveSpeed(1);
                }
                if (App.PRTFixArgs.BIsFixWaveSpeed == true)
                {
                    App.PRTFixArgs.I32WaveSpeedBak = App.PRTWaveParaMsg.CProjectMessagePara.I32WaveSpeed;
                    App.PRTWaveParaMsg.CProjectMessagePara.I32WaveSpeed = App.PRTFixArgs.I32WaveSpeed;
                    App.PRTWaveParaMsg.BIsSurePileLength = false;
                    App.PRTWaveParaMsg.CalGanLengthOrWaveSpeed(2);
                }
                if (App.PRTFixArgs.BIsFixPileDiameter == true)
                {
                    App.PRTFixArgs.I32PileDiameterBak = App.PRTWaveParaMsg.CProjectMessagePara.I32PileDiameter;
                    App.PRTFixArgs.I32PileDiameterBreadthBak = App.PRTWaveParaMsg.CProjectMessagePara.I32PileDiameterBreadth;
                    App.PRTWaveParaMsg.CProjectMessagePara.I32PileDiameter = App.PRTFixArgs.I32PileDiameter;
                    App.PRTWaveParaMsg.CProjectMessagePara.I32PileDiameterBreadth = App.PRTFixArgs.I32PileDiameterBreadth;
                }
                if (App.PRTFixArgs.BIsFixExpandedBase == true)
                {
                    App.PRTFixArgs.I32ExpandedBaseBak = App.PRTWaveParaMsg.CProjectMessagePara.I32ExpandedBase;
                    App.PRTFixArgs.I32ExpandedBaseBreadthBak = App.PRTWaveParaMsg.CProjectMessagePara.I32ExpandedBaseBreadth;
                    App.PRTWaveParaMsg.CProjectMessagePara.I32ExpandedBase = App.PRTFixArgs.I32ExpandedBase;
                    App.PRTWaveParaMsg.CProjectMessagePara.I32ExpandedBaseBreadth = App.PRTFixArgs.I32ExpandedBaseBreadth;
                }
                if (App.PRTFixArgs.BIsFixConcreteGradestr == true)
                {
                    App.PRTFixArgs.I32ConcreteGradestrBak = App.PRTWaveParaMsg.CProjectMessagePara.I32ConcreteGrade;
                    App.PRTWaveParaMsg.CProjectMessagePara.I32ConcreteGrade = App.PRTFixArgs.I32ConcreteGradestr;
                }

                if ((App.PRTSystemSetData.Int32IsAllowChangeTestDate == 1) && (App.PRTFixArgs.BIsTestDate == true))
                {
                    App.PRTFixArgs.TestDateBak = App.PRTWaveParaMsg.CProjectMessagePara.TestDate;
                    App.PRTWaveParaMsg.CProjectMessagePara.TestDate = App.PRTFixArgs.TestDate;
                }
                // BIsDeal is cleared after any of the values are overwritten.
                App.PRTWaveParaMsg.BIsDeal = false;


            }
        }
        /// <summary>
        /// 当关闭拟合时，需要将参数恢复到拟合之前
        /// </summary>
        public void BakFixArgs()
        {
            // Restores only the parameters whose fix flag is set now, from the backups saved by
            // UpdateFixArgsAnalaysisValue. Shape is written straight to the source here rather
            // than through the combo box, and no recalculation is run.
            if (App.PRTFixArgs.BIsFixPileTypestr == true)
            {

                App.PRTWaveParaMsg.CProjectMessagePara.I32PileShape = App.PRTFixArgs.I32PileShapeBak;

            }
            if (App.PRTFixArgs.BIsFixPileLength == true)
            {
                App.PRTWaveParaMsg.CProjectMessagePara.FMeasureLength = App.PRTFixArgs.FPileLengthBak;
            }
            if (App.PRTFixArgs.BIsFixWaveSpeed == true)
            {
                App.PRTWaveParaMsg.CProjectMessagePara.I32WaveSpeed = App.PRTFixArgs.I32WaveSpeedBak;
            }
            if (App.PRTFixArgs.BIsFixPileDiameter == true)
            {
                App.PRTWaveParaMsg.CProjectMessagePara.I32PileDiameter = App.PRTFixArgs.I32PileDiameterBak;
                App.PRTWaveParaMsg.CProjectMessagePara.I32PileDiameterBreadth = App.PRTFixArgs.I32PileDiameterBreadthBak;
            }
            if (App.PRTFixArgs.BIsFixExpandedBase == true)
            {
                App.PRTWaveParaMsg.CProjectMessagePara.I32ExpandedBase = App.PRTFixArgs.I32ExpandedBaseBak;
                App.PRTWaveParaMsg.CProjectMessagePara.I32ExpandedBaseBreadth = App.PRTFixArgs.I32ExpandedBaseBreadthBak;
            }
            if (App.PRTFixArgs.BIsFixConcreteGradestr == true)
            {
                App.PRTWaveParaMsg.CProjectMessagePara.I32ConcreteGrade = App.PRTFixArgs.I32ConcreteGradestrBak;
            }
            // The test date is restored only under the same two conditions that caused it to be
            // overwritten.
            if ((App.PRTSystemSetData.Int32IsAllowChangeTestDate == 1) && (App.PRTFixArgs.BIsTestDate == true))
            {
                App.PRTWaveParaMsg.CProjectMessagePara.TestDate = App.PRTFixArgs.TestDateBak;
            }
            App.PRTWaveParaMsg.BIsDeal = false;


        }
        /// <summary>
        /// 根据开关决定拟合按钮是否能使用
        /// </summary>
        public void SetfixArgsButtonEnable()
        {
            // With fix-args use switched off, the button is disabled and all fields are unlocked,
            // so no field stays locked.
            if (App.PRTFixArgs.BIsUse == true)
            {
                fixArgsButton.IsEnabled = true;
            }
            else
            {
                fixArgsButton.IsEnabled = false;
                SetFixAnanlyseState(false);
            }
        }
        /// <summary>
        /// 设置拟合按钮的文字是拟合分析还是取消拟合分析
        /// </summary>
        /// <param name="text"></param>
        public void SetfixArgsButtonContent(string text)
        {
            fixArgsButton.Content = text;
        }

        /// <summary>
        /// Enter derives the grouting date from the test date and concrete age, and saves the
        /// project only if there was a test date to work from.
        /// </summary>
        private void ConcreteAge_PreviewKeyDown(object sender, KeyEventArgs e)
        {
            if (e.Key == Key.Return)
            {
                if (CalculateGroutDateByTestDate())
                {
                    SaveProjectMessage();
                }
            }
        }

        /// <summary>
        /// In the free-text fields, Enter saves the project message to disk. The text is already in
        /// the source, because these bindings write on each keystroke.
        /// </summary>
        private void TestUnit_PreviewKeyDown(object sender, KeyEventArgs e)
        {
            if (e.Key == Key.Return)
            {
                SaveProjectMessage();
            }
        }

        private void ConstructionUnit_PreviewKeyDown(object sender, KeyEventArgs e)
        {
            if (e.Key == Key.Return)
            {
                SaveProjectMessage();
            }
        }

        private void TestPeople_PreviewKeyDown(object sender, KeyEventArgs e)
        {
            if (e.Key == Key.Return)
            {
                SaveProjectMessage();
            }
        }

        private void txt_EngineName_PreviewKeyDown(object sender, KeyEventArgs e)
        {
            if (e.Key == Key.Return)
            {
                SaveProjectMessage();
            }
        }

        /// <summary>
        /// Sets the grouting date to the test date minus the concrete age in days. Returns false
        /// and changes nothing if no test date is picked. An empty, non-numeric, zero or negative
        /// age falls back to 14 days. For example, "28" gives a date 28 days before the test date,
        /// and "abc" or "-3" gives 14 days before.
        /// </summary>
        private bool CalculateGroutDateByTestDate()
        {
            /*有检测日期*/
            if (!TestDate.SelectedDate.HasValue)
            {
                return false;
            }

            int ConcreteAgeInDays = 14;
            if (ConcreteAge.Text.Trim() != "")
            {
                if (!int.TryParse(ConcreteAge.Text.Trim(), out ConcreteAgeInDays))
                {
                    ConcreteAgeInDays = 14;
                }
            }
            if (ConcreteAgeInDays <= 0)
            {
                ConcreteAgeInDays = 14;
            }

            DateTime TestDateInTime = Convert.ToDateTime(TestDate.SelectedDate);
            DateTime GroutingDateInTime = TestDateInTime.AddDays(0 - ConcreteAgeInDays);

            // Setting SelectedDate raises GroutingDate_SelectedDateChanged, which calls
            // CalculateConcreteAgeByTestDate to recompute the age from the stored date strings.
            GroutingDate.SelectedDate = GroutingDateInTime;

            return true;
        }

        /// <summary>
        /// Recomputes the concrete age as the whole days between the stored grouting and test
        /// dates. With no test date it does nothing. With no grouting date it derives one from the
        /// age instead.
        /// </summary>
        public void CalculateConcreteAgeByTestDate()
        {
            if (App.PRTWaveParaMsg.CProjectMessagePara.TestDate == "")
            {
                return;
            }
            if (App.PRTWaveParaMsg.CProjectMessagePara.GroutingDate == "")
            {
                CalculateGroutDateByTestDate();
                return;
            }

            DateTime GroutingDateInTime = Convert.ToDateTime(App.PRTWaveParaMsg.CProjectMessagePara.GroutingDate);
            DateTime TestDateInTime = Convert.ToDateTime(App.PRTWaveParaMsg.CProjectMessagePara.TestDate);

            TimeSpan ts2 = TestDateInTime.Subtract(GroutingDateInTime);

            int Days = ts2.Days;
            // A grouting date after the test date is rejected with a message. The last accepted
            // date is restored if it is still before the test date; otherwise the date is derived
            // from the age. Either path sets SelectedDate again and re-enters this method through
            // the change handler.
            if (Days < 0)
            { // 检测日期小于承台时间
                MessageBox.Show(Application.Current.FindResource("IXREMEX_CompletionMustLessTestDate").ToString());

                if (TestDateInTime.Subtract(DtGroutingDateTemp).Days > 0)
                {
                    GroutingDate.SelectedDate = DtGroutingDateTemp;
                }
                else
                {
                    CalculateGroutDateByTestDate();
                
                }
            }
            else if (Days >= 0)
            {
                // The accepted date is remembered as the fallback for later rejections. The age
                // box shows the day difference, for example 28 for dates four weeks apart.
                DtGroutingDateTemp = Convert.ToDateTime(App.PRTWaveParaMsg.CProjectMessagePara.GroutingDate);
                ConcreteAge.Text = Days.ToString();
            }

            MainWindow window = System.Windows.Application.Current.MainWindow as MainWindow;
            if (window != null && window.myMainView != null)
            {
                // After the dates are settled, the main window adjusts length and wave speed,
                // since the age may enter that calculation.
                window.AdjustGanLenthWaveSpeed();
            }
        }

        /// <summary>
        /// A change with no removed items is one where the previous date was empty, such as the
        /// first value set through binding. It is ignored, so loading does not trigger a
        /// recalculation.
        /// </summary>
        private void GroutingDate_SelectedDateChanged(object sender, SelectionChangedEventArgs e)
        {
            if (e.RemovedItems.Count <= 0)
                return;

            CalculateConcreteAgeByTestDate();
        }

        /// <summary>
        /// Writes the project message of the open document into the JSON data and then writes the
        /// file for that document's path. FileOpenDocumentIndex is treated as one-based, so 1
        /// selects the first path.
        /// </summary>
        private void SaveProjectMessage()
        {
            App.PRTJSONIni.DocProjectmessageChange(App.PRTWaveParaMsg.CProjectMessagePara, App.FileProject.FileDocumentPath[App.FileProject.FileOpenDocumentIndex - 1]);
            App.PRTJSONIni.WritePRTJsonIni(App.FileProject.FileDocumentPath[App.FileProject.FileOpenDocumentIndex - 1]);
        }

        private void PileShape_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // A change with nothing removed is the initial selection set through binding, so it is
            // skipped.
            if (e.RemovedItems.Count <= 0)
                return;

            // The width fields are shown or hidden before the new index is pushed to the source.
            UpdatePileDiameterWidthByPileShape();

            PileShape.GetBindingExpression(ComboBox.SelectedIndexProperty).UpdateSource();
        }

        private void UpdatePileDiameterWidthByPileShape()
        {
            // Index 0 hides the width fields and their separator text blocks. Index 1 shows them.
            // Any other index leaves their visibility unchanged.
            if (PileShape.SelectedIndex == 0)   // 圆形
            {
                TxtBlockProductSign.Visibility = Visibility.Collapsed;
                TxtBlockProductSign2.Visibility = Visibility.Collapsed;
                PileDiameterWidth.Visibility = Visibility.Collapsed;
                ExpandedBaseWidth.Visibility = Visibility.Collapsed;
            }
            else if (PileShape.SelectedIndex == 1)  // 矩形
            {
                TxtBlockProductSign.Visibility = Visibility.Visible;
                TxtBlockProductSign2.Visibility = Visibility.Visible;
                PileDiameterWidth.Visibility = Visibility.Visible;
                ExpandedBaseWidth.Visibility = Visibility.Visible;
            }
        }

        /// <summary>
        /// Return or Tab commits the sensitivity only when the text is a positive float. Otherwise
        /// the box is reset to the stored value. For example, "2.5" is pushed, while "0", "-1" or
        /// "abc" restore the previous text.
        /// </summary>
        private void Sensitivity_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.Key == Key.Return || e.Key == Key.Tab)
            {
                float fSensitivity;
                if (!float.TryParse(Sensitivity.Text, out fSensitivity) || fSensitivity <= 0)
                {
                    Sensitivity.Text = App.PRTWaveParaMsg.CProjectMessagePara.FSensitivity.ToString();
                }
                else
                    Sensitivity.GetBindingExpression(TextBox.TextProperty).UpdateSource();
            }
        }

        /// <summary>
        /// Same character filter as Text_PreviewTextInput, but it does not set App.IsInput, so
        /// fields using it are not committed by LoseFocus_Input.
        /// </summary>
        private void OnlyNumTextInput(object sender, TextCompositionEventArgs e)
        {
            Regex re = new Regex("[^0-9.-]+"); //regex that matches disallowed text

            e.Handled = re.IsMatch(e.Text);
        }

        private void ConcreteGrade_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // A change with nothing removed is the initial bound value, and the Explicit binding
            // is pushed only for real user changes.
            if (e.RemovedItems.Count <= 0)
                return;
            ConcreteGrade.GetBindingExpression(ComboBox.SelectedIndexProperty).UpdateSource();
        }

        private void PileType_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            if (e.RemovedItems.Count <= 0)
                return;
            PileType.GetBindingExpression(ComboBox.SelectedIndexProperty).UpdateSource();
        }

        /// <summary>
        /// App.IsShortCutStop is true while one of these fields has focus and false once focus
        /// leaves. LoseFocus_Input clears it through this method as well.
        /// </summary>
        private void TxtLostFocus(object sender, RoutedEventArgs e)
        {
            App.IsShortCutStop = false;
        }
        private void TxtGotFocus(object sender, RoutedEventArgs e)
        {
            App.IsShortCutStop = true;
        }


    }



}
