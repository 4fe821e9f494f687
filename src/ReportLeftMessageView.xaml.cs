/*
 * Backs a WPF panel where the project and pile test parameters of the open report are edited. The
 * constructor builds the XAML controls and then ties each one, in code, to a property of the
 * shared App.PRTExportDataMng.CProjectMessagePara object. Most of these links are two-way, so
 * typing writes straight into that object, while the enabled state of several inputs follows flags
 * on App.PRTPrintMessageChange. Key presses and changes of instrument model or standard write the
 * parameters to the open document's JSON file through App.PRTJSONIni. A pile shape change shows or
 * hides the width fields, and UpdateValueOfLength_Precision re-formats the measured pile lengths
 * of the wave entries and copies the selected entry's values back into the panel.
 */
using System;
using System.Text.RegularExpressions;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Data;
using System.Windows.Input;

namespace GARNOMEX
{
    /// <summary>
    /// ReportLeftMessageView.xaml 的交互逻辑
    /// </summary>
    public partial class ReportLeftMessageView : UserControl
    {
        public ReportLeftMessageView()
        {

            // InitializeComponent must run first because it creates the named controls that
            // InitializeBinding calls SetBinding on; in the other order those fields are still
            // null.
            InitializeComponent();
            InitializeBinding();

        }

        internal void UpdateStandradSelectMessage()
        {
        }

        public void InitializeBinding()
        {


            // Every binding takes App.PRTExportDataMng.CProjectMessagePara as a fixed Source
            // object read once here, so if that property is later given a new instance, these
            // controls stay attached to the old one. With the PropertyChanged trigger each
            // keystroke is written to the source at once, not on focus loss.
            Binding TBSTRPNBinding = new Binding("EngineName")
            {
                Source = App.PRTExportDataMng.CProjectMessagePara,
                Mode = BindingMode.TwoWay,
                UpdateSourceTrigger = UpdateSourceTrigger.PropertyChanged,
            };
            TBSTRPN.SetBinding(TextBox.TextProperty, TBSTRPNBinding);

            Binding TBTestUnitBinding = new Binding("TestUnit")
            {
                Source = App.PRTExportDataMng.CProjectMessagePara,
                Mode = BindingMode.TwoWay,
                UpdateSourceTrigger = UpdateSourceTrigger.PropertyChanged,
            };
            TBTestUnit.SetBinding(TextBox.TextProperty, TBTestUnitBinding);

            Binding ConstructionUnitBinding = new Binding("ConstructionUnit")
            {
                Source = App.PRTExportDataMng.CProjectMessagePara,
                Mode = BindingMode.TwoWay,
                UpdateSourceTrigger = UpdateSourceTrigger.PropertyChanged,
            };
            ConstructionUnit.SetBinding(TextBox.TextProperty, ConstructionUnitBinding);

            Binding TestPeopleBinding = new Binding("TestPeople")
            {
                Source = App.PRTExportDataMng.CProjectMessagePara,
                Mode = BindingMode.TwoWay,
                UpdateSourceTrigger = UpdateSourceTrigger.PropertyChanged,
            };
            TestPeople.SetBinding(TextBox.TextProperty, TestPeopleBinding);

            // DatePicker.SelectedDate holds a nullable DateTime, so testDataConverter sits between
            // it and TestDate; GroutingDate below uses the same converter instance.
            Binding TestDateBinding = new Binding("TestDate")
            {
                Source = App.PRTExportDataMng.CProjectMessagePara,
                Mode = BindingMode.TwoWay,
                UpdateSourceTrigger = UpdateSourceTrigger.PropertyChanged,
                Converter = testDataConverter,
            };
            TestDate.SetBinding(DatePicker.SelectedDateProperty, TestDateBinding);

            Binding TestTimeBinding = new Binding("TestTime")
            {
                Source = App.PRTExportDataMng.CProjectMessagePara,
                Mode = BindingMode.TwoWay,
                UpdateSourceTrigger = UpdateSourceTrigger.PropertyChanged,
            };
            // The time control is bound through the Xceed toolkit's InputBase.TextProperty, so
            // TestTime is exchanged as text with no converter.
            TestTime.SetBinding(Xceed.Wpf.Toolkit.Primitives.InputBase.TextProperty, TestTimeBinding);

            

            Binding GroutingDateBinding = new Binding("GroutingDate")
            {
                Source = App.PRTExportDataMng.CProjectMessagePara,
                Mode = BindingMode.TwoWay,
                UpdateSourceTrigger = UpdateSourceTrigger.PropertyChanged,
                Converter = testDataConverter,
            };
            GroutingDate.SetBinding(DatePicker.SelectedDateProperty, GroutingDateBinding);

            

            Binding InstrumentModelBinding = new Binding("InstrumentModel")
            {
                Source = App.PRTExportDataMng.CProjectMessagePara,
                Mode = BindingMode.TwoWay,
                UpdateSourceTrigger = UpdateSourceTrigger.PropertyChanged,
            };
            // Combo boxes here bind SelectedIndex, so the source stores the item position, not its
            // text; reordering the items in XAML changes what a stored number means.
            Cmb_InstrumentModel.SetBinding(ComboBox.SelectedIndexProperty, InstrumentModelBinding);

            Binding I32StandradSelectBinding = new Binding("I32StandradSelect")
            {
                Source = App.PRTExportDataMng.CProjectMessagePara,
                Mode = BindingMode.TwoWay,
                UpdateSourceTrigger = UpdateSourceTrigger.PropertyChanged,
            };
            StandradSelect.SetBinding(Selector.SelectedIndexProperty, I32StandradSelectBinding);

            

            // Numeric text boxes go through int32ToStringConverter in both directions, and with
            // the PropertyChanged trigger each typed character causes a conversion back to the
            // integer property.
            Binding I32WaveletFilterBinding = new Binding("I32WaveletFilter")
            {
                Source = App.PRTExportDataMng.CProjectMessagePara,
                Mode = BindingMode.TwoWay,
                UpdateSourceTrigger = UpdateSourceTrigger.PropertyChanged,
                Converter = int32ToStringConverter,
            };
            WaveletFilter.SetBinding(TextBox.TextProperty, I32WaveletFilterBinding);

            Binding I32LowPassFilterBinding = new Binding("I32LowPassFilter")
            {
                Source = App.PRTExportDataMng.CProjectMessagePara,
                Mode = BindingMode.TwoWay,
                UpdateSourceTrigger = UpdateSourceTrigger.PropertyChanged,
                Converter = int32ToStringConverter,
            };
            LowFilter.SetBinding(TextBox.TextProperty, I32LowPassFilterBinding);

            Binding I32HighPassFilterBinding = new Binding("I32HighPassFilter")
            {
                Source = App.PRTExportDataMng.CProjectMessagePara,
                Mode = BindingMode.TwoWay,
                UpdateSourceTrigger = UpdateSourceTrigger.PropertyChanged,
                Converter = int32ToStringConverter,
            };
            HighFilter.SetBinding(TextBox.TextProperty, I32HighPassFilterBinding);

            // The pile shape index bound here is the same SelectedIndex that
            // UpdatePileDiameterWidthByPileShape tests for 0 or 1.
            Binding I32PileShapeBinding = new Binding("I32PileShape")
            {
                Source = App.PRTExportDataMng.CProjectMessagePara,
                Mode = BindingMode.TwoWay,
                UpdateSourceTrigger = UpdateSourceTrigger.PropertyChanged,
                Converter = int32ToStringConverter,
            };
            PileShape.SetBinding(Selector.SelectedIndexProperty, I32PileShapeBinding);

            Binding I32PileDiameterBinding = new Binding("I32PileDiameter")
            {
                Source = App.PRTExportDataMng.CProjectMessagePara,
                Mode = BindingMode.TwoWay,
                UpdateSourceTrigger = UpdateSourceTrigger.PropertyChanged,
                Converter = int32ToStringConverter,
            };
            PileDiameter.SetBinding(TextBox.TextProperty, I32PileDiameterBinding);

            Binding I32PileDiameterBreadthBinding = new Binding("I32PileDiameterBreadth")
            {
                Source = App.PRTExportDataMng.CProjectMessagePara,
                Mode = BindingMode.TwoWay,
                UpdateSourceTrigger = UpdateSourceTrigger.PropertyChanged,
                Converter = int32ToStringConverter,
            };
            PileDiameterWidth.SetBinding(TextBox.TextProperty, I32PileDiameterBreadthBinding);

            Binding I32ExpandedBaseBinding = new Binding("I32ExpandedBase")
            {
                Source = App.PRTExportDataMng.CProjectMessagePara,
                Mode = BindingMode.TwoWay,
                UpdateSourceTrigger = UpdateSourceTrigger.PropertyChanged,
                Converter = int32ToStringConverter,
            };
            ExpandedBase.SetBinding(TextBox.TextProperty, I32ExpandedBaseBinding);

            Binding I32ExpandedBaseBreadthBinding = new Binding("I32ExpandedBaseBreadth")
            {
                Source = App.PRTExportDataMng.CProjectMessagePara,
                Mode = BindingMode.TwoWay,
                UpdateSourceTrigger = UpdateSourceTrigger.PropertyChanged,
                Converter = int32ToStringConverter,
            };
            ExpandedBaseWidth.SetBinding(TextBox.TextProperty, I32ExpandedBaseBreadthBinding);

            Binding I32WaveSpeedBinding = new Binding("I32WaveSpeed")
            {
                Source = App.PRTExportDataMng.CProjectMessagePara,
                Mode = BindingMode.TwoWay,
                UpdateSourceTrigger = UpdateSourceTrigger.PropertyChanged,
                Converter = int32ToStringConverter,
            };
            WaveSpeed.SetBinding(TextBox.TextProperty, I32WaveSpeedBinding);

            // The measured length is the only field using the float converter;
            // UpdateValueOfLength_Precision also rewrites this property and this box's text.
            Binding FMeasureLengthBinding = new Binding("FMeasureLength")
            {
                Source = App.PRTExportDataMng.CProjectMessagePara,
                Mode = BindingMode.TwoWay,
                UpdateSourceTrigger = UpdateSourceTrigger.PropertyChanged,
                Converter = floatToStringConverte3,
            };
            MeasurePileLength.SetBinding(TextBox.TextProperty, FMeasureLengthBinding);

            Binding I32PileTypeBinding = new Binding("I32PileType")
            {
                Source = App.PRTExportDataMng.CProjectMessagePara,
                Mode = BindingMode.TwoWay,
                UpdateSourceTrigger = UpdateSourceTrigger.PropertyChanged,
                Converter = int32ToStringConverter,
            };
            PileType.SetBinding(Selector.SelectedIndexProperty, I32PileTypeBinding);

            Binding I32ConcreteGradeBinding = new Binding("I32ConcreteGrade")
            {
                Source = App.PRTExportDataMng.CProjectMessagePara,
                Mode = BindingMode.TwoWay,
                UpdateSourceTrigger = UpdateSourceTrigger.PropertyChanged,
                Converter = gradeTointConverter,
            };
            // Concrete grade is kept as a selection index passed through gradeTointConverter
            // instead of the integer converter used by the other combo boxes.
            ConcreteGrade.SetBinding(Selector.SelectedIndexProperty, I32ConcreteGradeBinding);

            Binding STRCompleteStateBinding = new Binding("STRCompleteState")
            {
                Source = App.PRTExportDataMng.CProjectMessagePara,
                Mode = BindingMode.TwoWay,
                UpdateSourceTrigger = UpdateSourceTrigger.PropertyChanged,
            };
            CompleteStateRTB.SetBinding(TextBox.TextProperty, STRCompleteStateBinding);

            Binding I32SpectralInformationBinding = new Binding("I32SpectralInformation")
            {
                Source = App.PRTExportDataMng.CProjectMessagePara,
                Mode = BindingMode.TwoWay,
                UpdateSourceTrigger = UpdateSourceTrigger.PropertyChanged,
                Converter = int32ToStringConverter,
            };
            txt_SpectralInformation.SetBinding(TextBox.TextProperty, I32SpectralInformationBinding);

            Binding I32FmaxBinding = new Binding("I32Fmax")
            {
                Source = App.PRTExportDataMng.CProjectMessagePara,
                Mode = BindingMode.TwoWay,
                UpdateSourceTrigger = UpdateSourceTrigger.PropertyChanged,
                Converter = int32ToStringConverter,
            };
            txt_Fmax.SetBinding(TextBox.TextProperty, I32FmaxBinding);

            Binding I32F0Binding = new Binding("I32F0")
            {
                Source = App.PRTExportDataMng.CProjectMessagePara,
                Mode = BindingMode.TwoWay,
                UpdateSourceTrigger = UpdateSourceTrigger.PropertyChanged,
                Converter = int32ToStringConverter,
            };
            txt_F0.SetBinding(TextBox.TextProperty, I32F0Binding);

            Binding I32dFLBinding = new Binding("I32dFL")
            {
                Source = App.PRTExportDataMng.CProjectMessagePara,
                Mode = BindingMode.TwoWay,
                UpdateSourceTrigger = UpdateSourceTrigger.PropertyChanged,
                Converter = int32ToStringConverter,
            };
            txt_dFL.SetBinding(TextBox.TextProperty, I32dFLBinding);

            Binding I32dFD1Binding = new Binding("I32dFD1")
            {
                Source = App.PRTExportDataMng.CProjectMessagePara,
                Mode = BindingMode.TwoWay,
                UpdateSourceTrigger = UpdateSourceTrigger.PropertyChanged,
                Converter = int32ToStringConverter,
            };
            txt_dFD1.SetBinding(TextBox.TextProperty, I32dFD1Binding);

            Binding I32dFD2Binding = new Binding("I32dFD2")
            {
                Source = App.PRTExportDataMng.CProjectMessagePara,
                Mode = BindingMode.TwoWay,
                UpdateSourceTrigger = UpdateSourceTrigger.PropertyChanged,
                Converter = int32ToStringConverter,
            };
            txt_dFD2.SetBinding(TextBox.TextProperty, I32dFD2Binding);

            // From here on, the bindings are one-way from App.PRTPrintMessageChange to IsEnabled,
            // each flag passed through boolreversalConverter before it decides whether the user
            // can edit the field.
            Binding BIsEngineNameChangeBinding = new Binding("BIsEngineNameChange")
            {
                Source = App.PRTPrintMessageChange,
                Mode = BindingMode.OneWay,
                UpdateSourceTrigger = UpdateSourceTrigger.PropertyChanged,
                Converter = boolreversalConverter,
            };
            TBSTRPN.SetBinding(TextBox.IsEnabledProperty, BIsEngineNameChangeBinding);

            Binding BIsTestingUnitChangeBinding = new Binding("BIsTestingUnitChange")
            {
                Source = App.PRTPrintMessageChange,
                Mode = BindingMode.OneWay,
                UpdateSourceTrigger = UpdateSourceTrigger.PropertyChanged,
                Converter = boolreversalConverter,
            };
            TBTestUnit.SetBinding(TextBox.IsEnabledProperty, BIsTestingUnitChangeBinding);

            Binding BIsTestingMemberChangeBinding = new Binding("BIsTestingMemberChange")
            {
                Source = App.PRTPrintMessageChange,
                Mode = BindingMode.OneWay,
                UpdateSourceTrigger = UpdateSourceTrigger.PropertyChanged,
                Converter = boolreversalConverter,
            };
            TestPeople.SetBinding(TextBox.IsEnabledProperty, BIsTestingMemberChangeBinding);

            Binding BIsInstrumentModelChangeBinding = new Binding("BIsInstrumentModelChange")
            {
                Source = App.PRTPrintMessageChange,
                Mode = BindingMode.OneWay,
                UpdateSourceTrigger = UpdateSourceTrigger.PropertyChanged,
                Converter = boolreversalConverter,
            };
            Cmb_InstrumentModel.SetBinding(ComboBox.IsEnabledProperty, BIsInstrumentModelChangeBinding);

            Binding BIsTestStandardChangeBinding = new Binding("BIsTestStandardChange")
            {
                Source = App.PRTPrintMessageChange,
                Mode = BindingMode.OneWay,
                UpdateSourceTrigger = UpdateSourceTrigger.PropertyChanged,
                Converter = boolreversalConverter,
            };
            StandradSelect.SetBinding(ComboBox.IsEnabledProperty, BIsTestStandardChangeBinding);

            Binding BIsPileShapeChangeBinding = new Binding("BIsPileShapeChange")
            {
                Source = App.PRTPrintMessageChange,
                Mode = BindingMode.OneWay,
                UpdateSourceTrigger = UpdateSourceTrigger.PropertyChanged,
                Converter = boolreversalConverter,
            };
            PileShape.SetBinding(ComboBox.IsEnabledProperty, BIsPileShapeChangeBinding);

            Binding BIsPileDiameterChangeBinding = new Binding("BIsPileDiameterChange")
            {
                Source = App.PRTPrintMessageChange,
                Mode = BindingMode.OneWay,
                UpdateSourceTrigger = UpdateSourceTrigger.PropertyChanged,
                Converter = boolreversalConverter,
            };
            // One binding object serves both the diameter and the width box, so a single flag
            // enables or disables the pair together.
            PileDiameter.SetBinding(ComboBox.IsEnabledProperty, BIsPileDiameterChangeBinding);
            PileDiameterWidth.SetBinding(ComboBox.IsEnabledProperty, BIsPileDiameterChangeBinding);

            Binding BIsConcreteGradeChangeBinding = new Binding("BIsConcreteGradeChange")
            {
                Source = App.PRTPrintMessageChange,
                Mode = BindingMode.OneWay,
                UpdateSourceTrigger = UpdateSourceTrigger.PropertyChanged,
                Converter = boolreversalConverter,
            };
            ConcreteGrade.SetBinding(ComboBox.IsEnabledProperty, BIsConcreteGradeChangeBinding);
        }

        /// <summary>
        /// Instance field initializers run before the constructor body, so these converters already
        /// exist when the constructor calls InitializeBinding; each panel instance owns its own
        /// set.
        /// </summary>
        private TestDataConverter testDataConverter = new TestDataConverter();

        private FloatTolengthStringConverter floatToStringConverte3 = new FloatTolengthStringConverter();

        private Int32ToStringConverter int32ToStringConverter = new Int32ToStringConverter();

        private GradeTointConverter gradeTointConverter = new GradeTointConverter();

        private BoolreversalConverter boolreversalConverter = new BoolreversalConverter();

        private void UserControl_Loaded(object sender, RoutedEventArgs e)
        {
        }

        private void PreviewTextInput(object sender, TextCompositionEventArgs e)
        {
            // Only the characters of the text being typed are tested. Input holding any character
            // other than a digit, '.' or '-' is marked handled and so never reaches the box: for
            // example "7" passes and "a" is dropped. The rule checks the typed characters alone,
            // not the whole resulting text.
            Regex regex = new Regex(@"[^0-9.-]+");
            e.Handled = regex.IsMatch(e.Text);
        }

        private void PileShape_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // RemovedItems is empty when a selection is made with no previous one, as on first
            // load through the binding, so only a real change from one shape to another updates
            // the layout.
            if (e.RemovedItems.Count > 0)
            {
                UpdatePileDiameterWidthByPileShape();
            }

        }

        private void UpdatePileDiameterWidthByPileShape()
        {
            // Index 0 collapses the two width labels and boxes, which frees their layout space.
            // Index 1 shows them again. Any other index, including -1 for no selection, leaves the
            // current visibility as it is.
            if (PileShape.SelectedIndex == 0)
            {
                TxtBlockPileDiameter.Visibility = Visibility.Collapsed;
                TxtBlockExpandedBase.Visibility = Visibility.Collapsed;
                PileDiameterWidth.Visibility = Visibility.Collapsed;
                ExpandedBaseWidth.Visibility = Visibility.Collapsed;
            }
            else if (PileShape.SelectedIndex == 1)
            {
                TxtBlockPileDiameter.Visibility = Visibility.Visible;
                TxtBlockExpandedBase.Visibility = Visibility.Visible;
                PileDiameterWidth.Visibility = Visibility.Visible;
                ExpandedBaseWidth.Visibility = Visibility.Visible;
            }
        }

        private void SaveProjectMessage()
        {
            // FileOpenDocumentIndex is treated as 1-based: a value of 1 selects
            // FileDocumentPath[0]. It must be at least 1 and within the list, or the lookup
            // throws. The parameters are first handed over for that path, then the JSON is written
            // to the same path, and that order must be kept.
            App.PRTJSONIni.DocProjectmessageChange(App.PRTExportDataMng.CProjectMessagePara, App.FileProject.FileDocumentPath[App.FileProject.FileOpenDocumentIndex - 1]);
            App.PRTJSONIni.WritePRTJsonIni(App.FileProject.FileDocumentPath[App.FileProject.FileOpenDocumentIndex - 1]);
        }

        private void Cmb_InstrumentModel_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // The same RemovedItems guard as for pile shape, so filling or first selecting the
            // combo box does not write the file.
            if (e.RemovedItems.Count > 0)
            {
                SaveProjectMessage();
            }
        }

        private void ProjectMessagePreviewKeyDown(object sender, KeyEventArgs e)
        {
            // PreviewKeyDown is raised before the key reaches the text box. The saved values are
            // therefore the ones before this keystroke, and the edit it makes is written by the
            // next key press or selection save.
            SaveProjectMessage();
        }

        private void StandradSelect_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // Saves only when an earlier standard was replaced, not on the first selection.
            if (e.RemovedItems.Count > 0)
            {
                SaveProjectMessage();
            }
        }

        /// <summary>
        /// 桩长数值精度更新
        /// </summary>
        /// <param name="iType">0：桩长数值改变  1：精度改变 2:保存当前设置的桩长 用于精度改变计算速度</param>
        public void UpdateValueOfLength_Precision(int iType = 0)
        {
            // Only entries whose BIsSurePileLength is set are touched; the lengths of all other
            // entries in LPRTWavePara stay as they are.
            foreach (PRTWavePara temPRTWavePara in App.PRTExportDataMng.LPRTWavePara)
            {
                PRTWavePara prtwavePara = temPRTWavePara;
                if (prtwavePara.BIsSurePileLength)
                {
                    if (iType != 0)
                    {
                        if (iType == 2)
                        {
                            // Mode 2 stores the present length as the backup and clears
                            // HasChangeLength, which lets a later mode 1 call restore from it.
                            prtwavePara.CProjectMessagePara.FMeasureLengthBak = prtwavePara.CProjectMessagePara.FMeasureLength;
                            prtwavePara.HasChangeLength = false;
                        }
                        else if (iType == 1 && prtwavePara.HasChangeLength == false && prtwavePara.CProjectMessagePara.FMeasureLengthBak != 0)
                        {
                            // Mode 1 restores only when HasChangeLength is false and a non-zero
                            // backup exists, so a backup of 0 is never restored. Values within
                            // 0.001 count as equal: 12.3456 against a backup of 12.3455 only
                            // raises the change notification. Otherwise, for example with a backup
                            // of 12.345 and a current value of 12.3, the length goes back to
                            // 12.345 before it is formatted again.
                            if (Math.Abs(prtwavePara.CProjectMessagePara.FMeasureLength - prtwavePara.CProjectMessagePara.FMeasureLengthBak) < 0.001f)
                            {
                                prtwavePara.CProjectMessagePara.TriggerPropertyChangedFMeasureLength();
                            }
                            else
                            {
                                prtwavePara.CProjectMessagePara.FMeasureLength = prtwavePara.CProjectMessagePara.FMeasureLengthBak;
                            }
                        }
                    }

                    // In every mode the length is turned into text by ShareElement.ToString with
                    // the configured PileLengthDecimal and parsed back with Convert.ToSingle. The
                    // stored float then holds whatever that text form keeps, and the wave speed is
                    // recalculated from the new length.
                    float fTem = prtwavePara.CProjectMessagePara.FMeasureLength;
                    prtwavePara.CProjectMessagePara.FMeasureLength = Convert.ToSingle(
                        ShareElement.ToString(fTem, App.PRTSystemSetData.PileLengthDecimal));
                    prtwavePara.CalWaveSpeedByLengthChanged();
                }
            }

            // CurrentSelectIndex must be a valid position in LPRTWavePara or this indexer throws;
            // the selected entry's values are then copied into the shared object the panel is
            // bound to.
            PRTWavePara tem = App.PRTExportDataMng.LPRTWavePara[App.PRTExportDataMng.CurrentSelectIndex];
            if (tem.BIsSurePileLength)
            {
                App.PRTExportDataMng.CProjectMessagePara.FMeasureLength = tem.CProjectMessagePara.FMeasureLength;

                float fTem = App.PRTExportDataMng.CProjectMessagePara.FMeasureLength;

                // Writing Text on this two-way bound box also sends the formatted string back
                // through the length converter to FMeasureLength, so the box and the source end up
                // with the same formatted value.
                MeasurePileLength.Text = ShareElement.ToString(fTem, App.PRTSystemSetData.PileLengthDecimal);
                // Wave speed is copied only for a confirmed length, because only those entries had
                // CalWaveSpeedByLengthChanged run in the loop above.
                App.PRTExportDataMng.CProjectMessagePara.I32WaveSpeed = tem.CProjectMessagePara.I32WaveSpeed;
                WaveSpeed.Text = Convert.ToString(App.PRTExportDataMng.CProjectMessagePara.I32WaveSpeed);
            }
            else
            {
                // For an unconfirmed length, only the length and its text are refreshed, and the
                // panel's wave speed is left unchanged.
                App.PRTExportDataMng.CProjectMessagePara.FMeasureLength = tem.CProjectMessagePara.FMeasureLength;
                MeasurePileLength.Text = ShareElement.ToString(App.PRTExportDataMng.CProjectMessagePara.FMeasureLength, App.PRTSystemSetData.PileLengthDecimal);
            }
        }
    }
}
