/*
 * Holds the project, pile and wave-processing settings for one test record as bindable properties,
 * and pushes some of them out into the application's shared wave state. Most setters store a
 * changed value and then raise PropertyChanged. Many setters also set App.PRTWaveParaMsg.BIsDeal
 * when the current window is the main window and App.AppFile is open. The amplification,
 * start-position and filter setters also copy their value into the selected entry of
 * App.PRTWaveParaMsg.LCWaveMessage, or into every entry through UpdateAllChannels when
 * ApplyScenarios is 1. I32HeadPosition and ExponentialInitialPosition stay linked through a stored
 * offset, and the Get…str methods turn stored indices into report text.
 */
namespace GARNOMEX
{
    using System;
    using System.Runtime.CompilerServices;
    using System.ComponentModel;
    using System.Windows;

    /// <summary>
    /// Bindable settings object whose setters read and write static App state
    /// (PRTCurrentEWindowDefine, AppFile, PRTWaveParaMsg, PRTPrintSetInfo) as well as their own
    /// fields. Because several setters check ApplyScenarios, BIsSwitchChn and AppFile.IsOpen at the
    /// moment they run, the result of an assignment depends on what those hold at that time. For
    /// example, set ApplyScenarios before the amplification or filter values if the change should
    /// reach every channel.
    /// </summary>
    public class ProjectMessagePara : INotifyPropertyChanged
    {
        #region 工程信息
        /// <summary>
        /// 记录的自由参数变量
        /// </summary>
        private string m_EngineName = string.Empty;

        /// <summary>
        /// 记录的自由参数变量
        /// </summary>
        private string m_TestUnit = string.Empty;


        /// <summary>
        /// 记录的自由参数变量
        /// </summary>
        private string m_ConstructionUnit = string.Empty;

        /// <summary>
        /// 记录的自由参数变量
        /// </summary>
        private string m_TestPeople = string.Empty;

        /// <summary>
        /// 记录的自由参数变量
        /// </summary>
        private string m_TestDate = string.Empty;

        /// <summary>
        /// 记录的自由参数变量
        /// </summary>
        private string m_TestTime = string.Empty;

        /// <summary>
        /// 记录的自由参数变量
        /// </summary>
        private string m_GroutingDate = string.Empty;

        /// <summary>
        /// 记录的自由参数变量
        /// </summary>
        private string m_StrPileID = string.Empty;

        /// <summary>
        /// 记录的自由参数变量
        /// </summary>
        private string m_STRCompleteState = string.Empty;

        /// <summary>
        /// 记录的自由参数变量
        /// </summary>
        private string m_STRMemo = string.Empty;

        /// <summary>
        /// 记录的自由参数变量
        /// </summary>
        private int m_ExponentialAmplification = 1;

        /// <summary>
        /// 记录的自由参数变量
        /// </summary>
        private string m_UnitID = string.Empty;

        /// <summary>
        /// 记录的自由参数变量
        /// </summary>
        private string m_PileLocation = string.Empty;

        /// <summary>
        /// 记录的自由参数变量
        /// </summary>
        private string m_ReportDate = string.Empty;

        /// <summary>
        /// 记录的自由参数变量
        /// </summary>
        private string m_ContractSection = string.Empty;

        /// <summary>
        /// 记录的自由参数变量
        /// </summary>
        private string m_InspectionSite = string.Empty;

        /// <summary>
        /// 记录的自由参数变量
        /// </summary>
        private string m_SupervisionUnit = string.Empty;

        /// <summary>
        /// 记录的自由参数变量
        /// </summary>
        private string m_MachineID = string.Empty;

        /// <summary>
        /// 记录的自由参数变量
        /// </summary>
        private string m_STRState = string.Empty;

        /// <summary>
        /// 记录的自由参数变量
        /// </summary>
        private string m_VerfiyPeople = string.Empty;


        /// <summary>
        /// 记录的自由参数变量
        /// </summary>
        private int m_ConcreteAge = 0;

        /// <summary>
        /// 记录的自由参数变量
        /// </summary>
        private int m_InstrumentModel = 0;



        #endregion

        #region 桩基告身
        /// <summary>
        /// 记录的自由参数变量
        /// </summary>
        private int m_I32StandradSelect = 0;

        /// <summary>
        /// 记录的自由参数变量
        /// </summary>
        private int m_I32PileShape = 0;

        /// <summary>
        /// 记录的自由参数变量
        /// </summary>
        private int m_I32PileType = 0;

        /// <summary>
        /// 记录的自由参数变量
        /// </summary>
        private int m_I32PileDiameter = 0;

        /// <summary>
        /// 记录的自由参数变量
        /// </summary>
        private int m_I32PileDiameterBreadth = 0;


        /// <summary>
        /// 记录的自由参数变量
        /// </summary>
        private int m_I32ExpandedBase = 0;
        /// <summary>
        /// 记录的自由参数变量
        /// </summary>
        private int m_I32ExpandedBaseBreadth = 0;
        #endregion
        #region 波参数
        /// <summary>
        /// 记录的自由参数变量
        /// </summary>
        private int m_I32WaveSpeed = 0;

        /// <summary>
        /// 记录的自由参数变量
        /// </summary>
        private float m_FMeasureLength = 0;

        /// <summary>
        /// 记录的自由参数变量
        /// </summary>
        private float m_FMeasureLengthBak = 0;


        /// <summary>
        /// 记录的自由参数变量
        /// </summary>
        private int m_I32PointSourceFrom = 0;

        /// <summary>
        /// 记录的自由参数变量
        /// </summary>
        private float m_FSampleInterval = 0;

        /// <summary>
        /// 记录的自由参数变量
        /// </summary>
        private int m_I32ConcreteGrade = 0;

        /// <summary>
        /// 记录的自由参数变量
        /// </summary>
        private float m_FSensitivity = 0;

        /// <summary>
        /// 记录的自由参数变量
        /// </summary>
        private int m_I32WaveletFilter = 0;

        /// <summary>
        /// 记录的自由参数变量
        /// </summary>
        private int m_I32HighPassFilter = 0;

        /// <summary>
        /// 记录的自由参数变量
        /// </summary>
        private int m_I32LowPassFilter = 0;

        /// <summary>
        /// 记录的自由参数变量
        /// </summary>
        private int m_ExponentialInitialPosition = 0;

        /// <summary>
        /// 记录的自由参数变量
        /// </summary>
        private int m_ApplyScenarios = 0;

        /// <summary>
        /// 记录的自由参数变量
        /// </summary>
        private int m_I32SpectralInformation = 0;

        /// <summary>
        /// 记录的自由参数变量
        /// </summary>
        private int m_I32Fmax = 0;

        /// <summary>
        /// 记录的自由参数变量
        /// </summary>
        private int m_I32F0 = 0;

        /// <summary>
        /// 记录的自由参数变量
        /// </summary>
        private int m_I32dFL = 0;

        /// <summary>
        /// 记录的自由参数变量
        /// </summary>
        private int m_I32dFD1 = 0;

        /// <summary>
        /// 记录的自由参数变量
        /// </summary>
        private int m_I32dFD2 = 0;


        /// <summary>
        /// 记录的自由参数变量
        /// </summary>
        private float m_FDesignPileTopElevation = 0;
        /// <summary>
        /// 记录的自由参数变量
        /// </summary>
        private float m_FDesignPileBottomElevation = 0;
        /// <summary>
        /// 记录的自由参数变量
        /// </summary>
        private float m_FMeasurePileTopElevation = 0;


        /// <summary>
        /// 记录的自由参数变量
        /// </summary>
        private int m_BSensorType = 0;

        /// <summary>
        /// 记录的自由参数变量
        /// </summary>
        private int m_BIntegralOrNot = 0;

        /// <summary>
        /// 记录的自由参数变量
        /// </summary>
        private int m_I32BTriggerChannel = 1;

        /// <summary>
        /// 记录的自由参数变量
        /// </summary>
        private int m_I32HeadPosition = 0;

        /// <summary>
        /// 记录的自由参数变量
        /// </summary>
        private int m_I32BottomPosition = 0;


        /// <summary>
        /// 记录的自由参数变量
        /// </summary>
        private int m_ExponentialInitialPositionDistance = 0;

        #endregion


        /// <summary>
        /// Called after some values change; does nothing.
        /// </summary>
        private void GetStrStatvValue()
        {
            // The local is assigned and never read, so the calls to this method from the setters
            // have no visible effect and the order of those calls does not matter.
            string strDataValue = string.Empty;
        }

        #region 方法
        /// <summary>
        /// Gets the concretegradestr.
        /// </summary>
        public string GetConcreteGradestr()
        {
            string str0 = string.Empty;

            // Builds the label by putting "C" in front of the stored integer, with no range check.
            // For example, a grade of 30 gives "C30", 0 gives "C0" and -5 gives "C-5".
            str0 = String.Concat("C", m_I32ConcreteGrade.ToString());

            return str0;
        }
        /// <summary>
        /// Gets the type of the pile.
        /// </summary>
        public string GetPileTypestr()
        {
            string str0 = string.Empty;

            // Indices 0 to 3 map to the Roman numerals Ⅰ to Ⅳ, so 2 gives "Ⅲ". Any other value
            // matches no case and leaves the result empty rather than throwing.
            switch (this.m_I32PileType)
            {
                case 0:
                str0 += "Ⅰ";
                    break;
                case 1:
                    str0 += "Ⅱ";
                    break;
                case 2:
                    str0 += "Ⅲ";
                    break;
                case 3:
                    str0 += "Ⅳ";
                    break;
            }
            return str0;
        }

        /// <summary>
        /// Same mapping as the method above, but it reads the argument instead of m_I32PileType, so
        /// callers can label a pile type that is not stored in this object.
        /// </summary>
        public string GetPileTypestr(int iPileType)
        {
            string str0 = string.Empty;
            switch (iPileType)
            {
                case 0:
                    str0 += "Ⅰ";
                    break;
                case 1:
                    str0 += "Ⅱ";
                    break;
                case 2:
                    str0 += "Ⅲ";
                    break;
                case 3:
                    str0 += "Ⅳ";
                    break;
            }
            return str0;
        }
        /// <summary>
        /// Gets the shape of the pile.
        /// </summary>
        public string GetPileShapestr()
        {
            string str0 = string.Empty;

            // Only 0 and 1 give a name. Any other stored shape returns an empty string.
            switch (this.m_I32PileShape)
            {
                case 0:
                    // The report language is read from App.PRTPrintSetInfo on every call, so the
                    // same stored shape gives Chinese text or English text depending on the
                    // language setting at call time.
                    if (App.PRTPrintSetInfo.SingleReportLanguage == (int)ENReportLanguage.CHINESEREPORT)
                    {
                        str0 = "圆桩";
                    }
                    else
                    {
                        str0 = "RoundPile";
                    }
                    break;
                case 1:
                    if (App.PRTPrintSetInfo.SingleReportLanguage == (int)ENReportLanguage.CHINESEREPORT)
                    {
                        str0 = "方桩";
                    }
                    else
                    {
                        str0 = "SquarePile";
                    }
                    break;
            }
            return str0;
        }
        /// <summary>
        /// With type defaulting to 0, a call with no arguments still binds to the parameterless
        /// overload above, because C# prefers the candidate that needs no omitted optional
        /// arguments. A call to this overload with no argument would return the round-pile name,
        /// not the stored shape.
        /// </summary>
        public string GetPileShapestr(int type = 0)
        {
            string str0 = string.Empty;
            switch (type)
            {
                case 0:
                    if (App.PRTPrintSetInfo.SingleReportLanguage == (int)ENReportLanguage.CHINESEREPORT)
                    {
                        str0 = "圆桩";
                    }
                    else
                    {
                        str0 = "RoundPile";
                    }
                    break;
                case 1:
                    if (App.PRTPrintSetInfo.SingleReportLanguage == (int)ENReportLanguage.CHINESEREPORT)
                    {
                        str0 = "方桩";
                    }
                    else
                    {
                        str0 = "SquarePile";
                    }
                    break;
            }

            return str0;



        }

        #endregion
        /// <summary>
        /// Gets or sets the string STRState.
        /// </summary>
        /// <value>The STR state.</value>
        public string STRState
        {
            get
            {
                return this.m_STRState;
            }

            // Unlike most setters here, this one has no equality check, no null-character trim and
            // no dirty flag. Every assignment, including one with the same value, raises a
            // notification.
            set
            {
                this.m_STRState = value;
                this.OnPropertyChanged("STRState");
            }
        }

        /// <summary>
        /// Gets or sets the string TestUnit.
        /// </summary>
        /// <value>The test unit.</value>
        public string TestUnit
        {
            get
            {
                return this.m_TestUnit;
            }

            set
            {
                // The value is compared before it is trimmed. A value that differs from the stored
                // one only by trailing '\0' characters passes this check, is trimmed back to the
                // same text, and still raises a notification.
                if (value != this.m_TestUnit)
                {
                    this.m_TestUnit = value;
                    if (!string.IsNullOrEmpty(m_TestUnit))
                    {
                        // Trim('\0') removes leading and trailing null characters, so "ABC\0\0" is
                        // stored as "ABC". A null or empty value skips the trim and is stored as
                        // given, so a null assignment makes the getter return null.
                        m_TestUnit = m_TestUnit.Trim('\0');
                    }

                    // The window test and the file-open test are nested here instead of joined
                    // with &&. BIsDeal is still set only when both hold, as in the other setters.
                    if ((int)(App.PRTCurrentEWindowDefine) == (int)(EWindowDefine.Main))  //系统
                    {
                        if (App.AppFile.IsOpen) { App.PRTWaveParaMsg.BIsDeal = true; }

                    }
                    this.OnPropertyChanged ("TestUnit");
                }
            }
        }
        /// <summary>
        /// Gets or sets the int32 SensorType.
        /// </summary>
        /// <value>The m_BSensorType.</value>

        public int Int32SensorType
        {
            get
            {
                return this.m_BSensorType;
            }

            // This setter does not compare with the old value and raises no PropertyChanged. Bound
            // controls are not told about the change. When the main window is current and a file
            // is open, it asks the main view's message control to refresh instead.
            set
            {
                this.m_BSensorType = value;

                if ((int)(App.PRTCurrentEWindowDefine) == (int)(EWindowDefine.Main) && App.AppFile.IsOpen)  //系统
                {
                    MainWindow f_mainwd;
                    f_mainwd = System.Windows.Application.Current.MainWindow as MainWindow;
                    // The application's main window may be null or of another type while other
                    // windows are active, so the refresh request is sent only after the as-cast
                    // succeeds.
                    if (f_mainwd != null)
                    {
                        f_mainwd.myMainView.messageControl.IsRefresh = true;
                    }

                }
            }
        }

        /// <summary>
        /// Gets or sets the int32 IntegralOrNot.
        /// </summary>
        /// <value>The m_BIntegralOrNot.</value>

        public int Int32IntegralOrNot
        {
            get
            {
                return this.m_BIntegralOrNot;
            }

            // Only stores the value. There is no notification and no dirty flag, so a UI bound to
            // this property does not update when it changes.
            set
            {
                this.m_BIntegralOrNot = value;
            }
        }

        /// <summary>
        /// Gets or sets the int32 I32StandradSelect.
        /// </summary>
        /// <value>The i32 standrad select.</value>
        public int I32StandradSelect
        {
            get
            {
                return this.m_I32StandradSelect;
            }

            set
            {
                // Besides storing the index, this setter changes the global report standard in
                // App.PRTPrintSetInfo, so it affects report output for the whole application and
                // not only this object.
                if (value != this.m_I32StandradSelect)
                {
                    this.m_I32StandradSelect = value;
                    try
                    {
                        // The index is cast straight to the ReportStandrad enum, so the enum's
                        // member order must match the index order the UI uses for this selection.
                        App.PRTPrintSetInfo.EReportStandrad = (ReportStandrad)m_I32StandradSelect;
                    }
                    catch (Exception)
                    {

                        // If the assignment throws, the global report standard falls back to
                        // JGJ_106_2014, while m_I32StandradSelect keeps the new index.
                        App.PRTPrintSetInfo.EReportStandrad = ReportStandrad.JGJ_106_2014;
                    }
                    MainWindow f_mainwd;
                    f_mainwd = System.Windows.Application.Current.MainWindow as MainWindow;
                    // Runs before the notification, so any later work added to GetStrStatvValue
                    // finishes before bound controls re-read the property.
                    this.GetStrStatvValue();
                    this.OnPropertyChanged("I32StandradSelect");



                }
            }
        }

        /// <summary>
        /// Gets or sets the int32 I32PileType.
        /// </summary>
        /// <value>The i32 pile type.</value>
        public int I32PileType
        {
            get
            {
                return this.m_I32PileType;
            }

            set
            {
                // GetPileTypestr() reads the field set here, so bindings that show the
                // Roman-numeral label need this property's notification to refresh.
                if (value != this.m_I32PileType)
                {
                    this.m_I32PileType = value;
                    if ((int)(App.PRTCurrentEWindowDefine) == (int)(EWindowDefine.Main) && (App.AppFile.IsOpen))  //系统
                    {
                        App.PRTWaveParaMsg.BIsDeal = true;
                    }
                    this.GetStrStatvValue();
                    this.OnPropertyChanged("I32PileType");
                }
            }
        }


        /// <summary>
        /// Gets or sets the i32 I32ConcreteGrade.
        /// </summary>
        /// <value>The i32 concrete grade.</value>
        public int I32ConcreteGrade
        {
            get
            {
                return this.m_I32ConcreteGrade;
            }

            set
            {
                // GetConcreteGradestr() reads this field, so the "C"-prefixed label follows this
                // value with no separate update.
                if (value != this.m_I32ConcreteGrade)
                {
                    this.m_I32ConcreteGrade = value;
                    if ((int)(App.PRTCurrentEWindowDefine) == (int)(EWindowDefine.Main) && (App.AppFile.IsOpen))  //系统
                    {
                        App.PRTWaveParaMsg.BIsDeal = true;
                    }
                    this.GetStrStatvValue();
                    this.OnPropertyChanged("I32ConcreteGrade");
                }
            }
        }


        /// <summary>
        /// Gets or sets the string STRCompleteState.
        /// </summary>
        /// <value>The STR complete state.</value>
        public string STRCompleteState
        {
            get
            {
                return this.m_STRCompleteState;
            }

            set
            {
                // Unlike STRMemo below, a change here never sets BIsDeal, so editing this value
                // alone does not mark the open file as changed.
                if (value != this.m_STRCompleteState)
                {
                    this.m_STRCompleteState = value;
                    this.GetStrStatvValue();
                    this.OnPropertyChanged("STRCompleteState");
                }
            }
        }


        /// <summary>
        /// Gets or sets the string STRMemo.
        /// </summary>
        /// <value>The STR memo.</value>
        public string STRMemo
        {
            get
            {
                return this.m_STRMemo;
            }

            set
            {
                if (value != this.m_STRMemo)
                {
                    this.m_STRMemo = value;
                    if ((int)(App.PRTCurrentEWindowDefine) == (int)(EWindowDefine.Main) && (App.AppFile.IsOpen))  //系统
                    {
                        App.PRTWaveParaMsg.BIsDeal = true;
                    }
                    this.GetStrStatvValue();
                    this.OnPropertyChanged("STRMemo");
                }
            }
        }


        /// <summary>
        /// Gets or sets the float FMeasureLength.
        /// </summary>
        /// <value>The f measure length.</value>
        public float FMeasureLength
        {
            get
            {
                return this.m_FMeasureLength;
            }

            set
            {
                // Floats are compared exactly, so any change in the last bits counts as a new
                // value and raises the full update path.
                if (value != this.m_FMeasureLength)
                {
                    this.m_FMeasureLength = value;
                    this.GetStrStatvValue();
                    if ((int)(App.PRTCurrentEWindowDefine) == (int)(EWindowDefine.Main))  //系统
                    {
                        // BIsSwitchChn stops the dirty flag while it is set, so values written
                        // during a channel switch do not mark the file as changed. The copy into
                        // the selected channel below still runs.
                        if ((App.AppFile.IsOpen) && !App.PRTWaveParaMsg.BIsSwitchChn) { App.PRTWaveParaMsg.BIsDeal = true; }
                        // The copy goes only to the entry at Int32CurrentSelectWave, and only when
                        // the list has entries. The other channels keep their own lengths.
                        if (App.PRTWaveParaMsg.LCWaveMessage.Count > 0)
                        {
                            App.PRTWaveParaMsg.LCWaveMessage[App.PRTWaveParaMsg.Int32CurrentSelectWave].m_FMeasureLength = m_FMeasureLength;
                        }


                    }
                    this.OnPropertyChanged("FMeasureLength");
                }
            }
        }

        /// <summary>
        /// 传播深度变化时出发界面刷新管桩深度显示
        /// </summary>
        public void TriggerPropertyChangedFMeasureLength()
        {
            // The setter skips notification when the value is unchanged. This method raises it
            // anyway, so bindings re-read FMeasureLength after related data changes without a new
            // length being assigned.
            this.OnPropertyChanged("FMeasureLength");
        }
        /// <summary>
        /// Gets or sets the float FMeasureLengthBak.
        /// </summary>
        /// <value>The f measure length backup.</value>
        public float FMeasureLengthBak
        {
            get
            {
                return this.m_FMeasureLengthBak;
            }

            set
            {
                // A plain stored value. Changing it never touches App state or the channel list.
                if (value != this.m_FMeasureLengthBak)
                {
                    this.m_FMeasureLengthBak = value;
                    this.OnPropertyChanged("FMeasureLengthBak");
                }
            }
        }

        /// <summary>
        /// Gets or sets the int32 ExponentialAmplification.
        /// </summary>
        /// <value>The m_ExponentialAmplification.</value>
        public int ExponentialAmplification
        {
            get
            {
                return this.m_ExponentialAmplification;
            }

            set
            {
                if (value != this.m_ExponentialAmplification)
                {
                    this.m_ExponentialAmplification = value;
                    if ((int)(App.PRTCurrentEWindowDefine) == (int)(EWindowDefine.Main))  //系统
                    {
                        // The same dirty rule as FMeasureLength: set only when a file is open and
                        // no channel switch is in progress.
                        if ((App.AppFile.IsOpen) && !App.PRTWaveParaMsg.BIsSwitchChn) { App.PRTWaveParaMsg.BIsDeal = true; }
                        // With ApplyScenarios 0, only the selected channel receives the
                        // amplification and the raw start-position field. With 1, every channel is
                        // updated. Any other value updates no channel, but the change is still
                        // stored and notified.
                        if (ApplyScenarios == 0)
                        {
                            if (App.PRTWaveParaMsg.LCWaveMessage.Count > 0)
                            {
                                App.PRTWaveParaMsg.LCWaveMessage[App.PRTWaveParaMsg.Int32CurrentSelectWave].m_ExponentialAmplification = m_ExponentialAmplification;
                                // This copies the field, not the ExponentialInitialPosition
                                // getter, so an unset start of 0 reaches the channel as 0 rather
                                // than as the head position that the getter would report.
                                App.PRTWaveParaMsg.LCWaveMessage[App.PRTWaveParaMsg.Int32CurrentSelectWave].m_ExponentialInitialPosition = m_ExponentialInitialPosition;
                            }
                        }
                        else if (ApplyScenarios == 1)
                        {
                            // UpdateAllChannels also pushes the current start position and both
                            // filter values to every channel and recomputes, so raising only the
                            // amplification also rewrites those settings channel by channel.
                            UpdateAllChannels();
                        }


                    }
                    this.OnPropertyChanged("ExponentialAmplification");
                }
            }
        }

        /// <summary>
        /// Gets or sets the int32 m_ExponentialInitialPosition.
        /// </summary>
        /// <value>The m_ExponentialInitialPosition.</value>
        public int ExponentialInitialPosition
        {
            get
            {
                // A stored 0 means no start has been chosen, so the getter reports the pile-head
                // position instead. For example, with field 0 and head 120 it returns 120, and
                // with field 150 it returns 150. As a result, a true start of 0 cannot be told
                // apart from an unset one.
                if (m_ExponentialInitialPosition == 0)
                {
                    return m_I32HeadPosition;
                }
                return this.m_ExponentialInitialPosition;
            }

            set
            {
                // The check compares with the field, not with the getter. If the getter shows 120
                // because the field is 0 and the head is 120, assigning 120 still counts as a
                // change and runs the full path.
                if (value != this.m_ExponentialInitialPosition)
                {
                    this.m_ExponentialInitialPosition = value;
                    if ((int)(App.PRTCurrentEWindowDefine) == (int)(EWindowDefine.Main))  //系统
                    {
                        // Moving the start marks the file dirty only when amplification is above
                        // 1. With the default of 1, start-position edits alone never set BIsDeal.
                        if ((App.AppFile.IsOpen) && !App.PRTWaveParaMsg.BIsSwitchChn && m_ExponentialAmplification > 1) { App.PRTWaveParaMsg.BIsDeal = true; }
                        if (ApplyScenarios == 0)
                        {
                            // This branch checks both that the list has entries and that the
                            // selected index is inside it before writing, unlike the amplification
                            // and filter setters, which check only the count.
                            if (App.PRTWaveParaMsg.LCWaveMessage.Count > 0 && App.PRTWaveParaMsg.LCWaveMessage.Count > App.PRTWaveParaMsg.Int32CurrentSelectWave)
                            {
                                App.PRTWaveParaMsg.LCWaveMessage[App.PRTWaveParaMsg.Int32CurrentSelectWave].m_ExponentialAmplification = m_ExponentialAmplification;
                                App.PRTWaveParaMsg.LCWaveMessage[App.PRTWaveParaMsg.Int32CurrentSelectWave].m_ExponentialInitialPosition = m_ExponentialInitialPosition;
                            }
                        }
                        else if (ApplyScenarios == 1)
                        {
                            UpdateAllChannels();
                        }
                        // The offset from the head is recorded only when the start is at or after
                        // the head. For example, start 150 with head 120 stores 30. A start below
                        // the head leaves the previous offset as it was. The I32HeadPosition
                        // setter later uses this offset to move the start.
                        if (m_ExponentialInitialPosition >= m_I32HeadPosition)
                        {
                            m_ExponentialInitialPositionDistance = m_ExponentialInitialPosition - m_I32HeadPosition;  //当m_I32HeadPosition发生变化时，m_ExponentialInitialPosition跟着走，完成偏移效果
                        }
                    }


                    this.OnPropertyChanged("ExponentialInitialPosition");
                }
            }
        }


        /// <summary>
        /// Gets or sets the int32 I32SpectralInformation.
        /// </summary>
        /// <value>The i32 spectral information.</value>
        public int I32SpectralInformation
        {
            get
            {
                return this.m_I32SpectralInformation;
            }

            set
            {
                if (value != this.m_I32SpectralInformation)
                {
                    // Only stores and notifies. Nothing in this object reads it, and no App state
                    // changes.
                    this.m_I32SpectralInformation = value;
                    this.OnPropertyChanged("I32SpectralInformation");
                }
            }
        }
        /// <summary>
        /// Gets or sets the int32 ApplyScenarios.
        /// </summary>
        /// <value>The apply scenarios.</value>
        public int ApplyScenarios
        {
            get
            {
                return this.m_ApplyScenarios;
            }

            set
            {
                // Changing the scope does not push existing values to the channels. Only the next
                // changed amplification, start or filter value is applied under the new scope.
                if (value != this.m_ApplyScenarios)
                {
                    this.m_ApplyScenarios = value;
                    this.OnPropertyChanged("ApplyScenarios");
                }
            }
        }



        /// <summary>
        /// Gets or sets the int32 I32Fmax.
        /// </summary>
        /// <value>The i32 Fmax.</value>
        public int I32Fmax
        {
            get
            {
                return this.m_I32Fmax;
            }

            set
            {
                // Like I32F0, I32dFL, I32dFD1 and I32dFD2 below, this only stores the value and
                // notifies. None of these five touch App state or the channel list.
                if (value != this.m_I32Fmax)
                {
                    this.m_I32Fmax = value;
                    this.OnPropertyChanged("I32Fmax");
                }
            }
        }

        /// <summary>
        /// Gets or sets the int32 I32F0.
        /// </summary>
        /// <value>The i32 I32F0.</value>
        public int I32F0
        {
            get
            {
                return this.m_I32F0;
            }

            set
            {
                if (value != this.m_I32F0)
                {
                    this.m_I32F0 = value;
                    this.OnPropertyChanged("I32F0");
                }
            }
        }

        /// <summary>
        /// Gets or sets the int32 I32dFL.
        /// </summary>
        /// <value>The i32 I32dFL.</value>
        public int I32dFL
        {
            get
            {
                return this.m_I32dFL;
            }

            set
            {
                if (value != this.m_I32dFL)
                {
                    this.m_I32dFL = value;
                    this.OnPropertyChanged("I32dFL");
                }
            }
        }


        /// <summary>
        /// Gets or sets the int32 I32dFD1.
        /// </summary>
        /// <value>The i32 I32dFD1.</value>
        public int I32dFD1
        {
            get
            {
                return this.m_I32dFD1;
            }

            set
            {
                if (value != this.m_I32dFD1)
                {
                    this.m_I32dFD1 = value;
                    this.OnPropertyChanged("I32dFD1");
                }
            }
        }


        /// <summary>
        /// Gets or sets the int32 I32dFD2.
        /// </summary>
        /// <value>The i32 I32dFD2.</value>
        public int I32dFD2
        {
            get
            {
                return this.m_I32dFD2;
            }

            set
            {
                if (value != this.m_I32dFD2)
                {
                    this.m_I32dFD2 = value;
                    this.OnPropertyChanged("I32dFD2");
                }
            }
        }



        /// <summary>
        /// Gets or sets the string UnitID.
        /// </summary>
        /// <value>The UnitID.</value>
        public string UnitID
        {
            get
            {
                return this.m_UnitID;
            }

            set
            {
                // The pattern shared by the text fields that may carry '\0' padding is: compare,
                // store, trim null characters, mark dirty when the main window has an open file,
                // then notify. Null is stored as null.
                if (value != this.m_UnitID)
                {
                    this.m_UnitID = value;
                    if (!string.IsNullOrEmpty(m_UnitID))
                    {
                        m_UnitID = m_UnitID.Trim('\0');
                    }

                    if ((int)(App.PRTCurrentEWindowDefine) == (int)(EWindowDefine.Main) && (App.AppFile.IsOpen))  //系统
                    {
                        App.PRTWaveParaMsg.BIsDeal = true;
                    }
                    this.OnPropertyChanged("UnitID");
                }
            }
        }
        /// <summary>
        /// Gets or sets the string StrPileID.
        /// </summary>
        /// <value>The StrPileID.</value>
        public string StrPileID
        {
            get
            {
                return this.m_StrPileID;
            }

            set
            {
                // The pile ID goes through the same compare, trim, dirty and notify steps as
                // UnitID, so null characters are removed before any binding sees the value.
                if (value != this.m_StrPileID)
                {
                    this.m_StrPileID = value;
                    if (!string.IsNullOrEmpty(m_StrPileID))
                    {
                        m_StrPileID = m_StrPileID.Trim('\0');
                    }

                    if ((int)(App.PRTCurrentEWindowDefine) == (int)(EWindowDefine.Main) && (App.AppFile.IsOpen))  //系统
                    {
                        App.PRTWaveParaMsg.BIsDeal = true;
                    }
                    this.OnPropertyChanged("StrPileID");
                }
            }
        }
        /// <summary>
        /// Gets or sets the string GroutingDate.
        /// </summary>
        /// <value>The GroutingDate.</value>
        public string GroutingDate
        {
            get
            {
                return this.m_GroutingDate;
            }

            set
            {
                // The date and time fields are not trimmed of null characters, unlike the ID and
                // name fields, so any '\0' padding in the value is kept.
                if (value != this.m_GroutingDate)
                {
                    this.m_GroutingDate = value;
                    if ((int)(App.PRTCurrentEWindowDefine) == (int)(EWindowDefine.Main) && (App.AppFile.IsOpen))  //系统
                    {
                        App.PRTWaveParaMsg.BIsDeal = true;
                    }
                    this.OnPropertyChanged("GroutingDate");
                }
            }
        }


        /// <summary>
        /// Gets or sets the string TestDate.
        /// </summary>
        /// <value>The TestDate.</value>
        public string TestDate
        {
            get
            {
                return this.m_TestDate;
            }

            set
            {
                // As with GroutingDate, the value is stored exactly as given, and a change sets
                // BIsDeal only when the main window is current with a file open.
                if (value != this.m_TestDate)
                {
                    this.m_TestDate = value;
                    if ((int)(App.PRTCurrentEWindowDefine) == (int)(EWindowDefine.Main) && (App.AppFile.IsOpen))  //系统
                    {
                        App.PRTWaveParaMsg.BIsDeal = true;
                    }
                    this.OnPropertyChanged("TestDate");
                }
            }
        }


        /// <summary>
        /// Gets or sets the string TestTime.
        /// </summary>
        /// <value>The TestTime.</value>
        public string TestTime
        {
            get
            {
                return this.m_TestTime;
            }

            set
            {
                if (value != this.m_TestTime)
                {
                    this.m_TestTime = value;
                    if ((int)(App.PRTCurrentEWindowDefine) == (int)(EWindowDefine.Main) && (App.AppFile.IsOpen))  //系统
                    {
                        App.PRTWaveParaMsg.BIsDeal = true;
                    }
                    this.OnPropertyChanged("TestTime");
                }
            }
        }
        /// <summary>
        /// Gets or sets the string ReportDate.
        /// </summary>
        /// <value>The ReportDate.</value>
        public string ReportDate
        {
            get
            {
                return this.m_ReportDate;
            }

            set
            {
                if (value != this.m_ReportDate)
                {
                    this.m_ReportDate = value;
                    if ((int)(App.PRTCurrentEWindowDefine) == (int)(EWindowDefine.Main) && (App.AppFile.IsOpen))  //系统
                    {
                        App.PRTWaveParaMsg.BIsDeal = true;
                    }
                    this.OnPropertyChanged("ReportDate");
                }
            }
        }
        /// <summary>
        /// Gets or sets the string EngineName.
        /// </summary>
        /// <value>The EngineName.</value>
        public string EngineName
        {
            get
            {
                return this.m_EngineName;
            }

            set
            {
                if (value != this.m_EngineName)
                {
                    // As with the other trimmed fields, the trim happens after the equality test,
                    // so a value that differs only in '\0' padding still raises a notification.
                    this.m_EngineName = value;
                    if (!string.IsNullOrEmpty(m_EngineName))
                    {
                        m_EngineName = m_EngineName.Trim('\0');
                    }

                    if ((int)(App.PRTCurrentEWindowDefine) == (int)(EWindowDefine.Main) && (App.AppFile.IsOpen))  //系统
                    {
                        App.PRTWaveParaMsg.BIsDeal = true;
                    }
                    this.OnPropertyChanged("EngineName");
                }
            }
        }
        /// <summary>
        /// Gets or sets the string ContractSection.
        /// </summary>
        /// <value>The ContractSection.</value>
        public string ContractSection
        {
            get
            {
                return this.m_ContractSection;
            }

            set
            {
                if (value != this.m_ContractSection)
                {
                    this.m_ContractSection = value;
                    if (!string.IsNullOrEmpty(m_ContractSection))
                    {
                        m_ContractSection = m_ContractSection.Trim('\0');
                    }

                    if ((int)(App.PRTCurrentEWindowDefine) == (int)(EWindowDefine.Main) && (App.AppFile.IsOpen))  //系统
                    {
                        App.PRTWaveParaMsg.BIsDeal = true;
                    }
                    this.OnPropertyChanged("ContractSection");
                }
            }
        }


        /// <summary>
        /// Gets or sets the string InspectionSite.
        /// </summary>
        /// <value>The InspectionSite.</value>
        public string InspectionSite
        {
            get
            {
                return this.m_InspectionSite;
            }

            set
            {
                if (value != this.m_InspectionSite)
                {
                    this.m_InspectionSite = value;
                    if (!string.IsNullOrEmpty(m_InspectionSite))
                    {
                        m_InspectionSite = m_InspectionSite.Trim('\0');
                    }

                    if ((int)(App.PRTCurrentEWindowDefine) == (int)(EWindowDefine.Main) && (App.AppFile.IsOpen))  //系统
                    {
                        App.PRTWaveParaMsg.BIsDeal = true;
                    }
                    this.OnPropertyChanged("InspectionSite");
                }
            }
        }


        /// <summary>
        /// Gets or sets the string ConstructionUnit.
        /// </summary>
        /// <value> m_ConstructionUnit.</value>
        public string ConstructionUnit
        {
            get
            {
                return this.m_ConstructionUnit;
            }

            set
            {
                if (value != this.m_ConstructionUnit)
                {
                    this.m_ConstructionUnit = value;
                    if (!string.IsNullOrEmpty(m_ConstructionUnit))
                    {
                        m_ConstructionUnit = m_ConstructionUnit.Trim('\0');
                    }

                    if ((int)(App.PRTCurrentEWindowDefine) == (int)(EWindowDefine.Main) && (App.AppFile.IsOpen))  //系统
                    {
                        App.PRTWaveParaMsg.BIsDeal = true;
                    }
                    this.OnPropertyChanged("ConstructionUnit");
                }
            }
        }


        /// <summary>
        /// Gets or sets the string SupervisionUnit.
        /// </summary>
        /// <value>The SupervisionUnit.</value>
        public string SupervisionUnit
        {
            get
            {
                return this.m_SupervisionUnit;
            }

            set
            {
                // Besides the usual dirty flag, this setter has no other side effect. The blank
                // lines before the notification do not change the order of steps shared with the
                // other text fields.
                if (value != this.m_SupervisionUnit)
                {
                    this.m_SupervisionUnit = value;
                    if (!string.IsNullOrEmpty(m_SupervisionUnit))
                    {
                        m_SupervisionUnit = m_SupervisionUnit.Trim('\0');
                    }

                    if ((int)(App.PRTCurrentEWindowDefine) == (int)(EWindowDefine.Main) && (App.AppFile.IsOpen))  //系统
                    {
                        App.PRTWaveParaMsg.BIsDeal = true;
                    }

                    this.OnPropertyChanged("SupervisionUnit");
                }
            }
        }


        /// <summary>
        /// Gets or sets the string TestPeople.
        /// </summary>
        /// <value>The TestPeople.</value>
        public string TestPeople
        {
            get
            {
                return this.m_TestPeople;
            }

            set
            {
                if (value != this.m_TestPeople)
                {
                    this.m_TestPeople = value;
                    if (!string.IsNullOrEmpty(m_TestPeople))
                    {
                        m_TestPeople = m_TestPeople.Trim('\0');
                    }

                    if ((int)(App.PRTCurrentEWindowDefine) == (int)(EWindowDefine.Main) && (App.AppFile.IsOpen))  //系统
                    {
                        App.PRTWaveParaMsg.BIsDeal = true;
                    }
                    this.OnPropertyChanged("TestPeople");
                }
            }
        }


        /// <summary>
        /// Gets or sets the string VerfiyPeople.
        /// </summary>
        /// <value>The VerfiyPeople.</value>
        public string VerfiyPeople
        {
            get
            {
                return this.m_VerfiyPeople;
            }

            set
            {
                if (value != this.m_VerfiyPeople)
                {
                    this.m_VerfiyPeople = value;
                    if (!string.IsNullOrEmpty(m_VerfiyPeople))
                    {
                        m_VerfiyPeople = m_VerfiyPeople.Trim('\0');
                    }

                    if ((int)(App.PRTCurrentEWindowDefine) == (int)(EWindowDefine.Main) && (App.AppFile.IsOpen))  //系统
                    {
                        App.PRTWaveParaMsg.BIsDeal = true;
                    }
                    this.OnPropertyChanged("VerfiyPeople");
                }
            }
        }



        /// <summary>
        /// Gets or sets the string MachineID.
        /// </summary>
        /// <value>The MachineID.</value>
        public string MachineID
        {
            get
            {
                return this.m_MachineID;
            }

            set
            {
                if (value != this.m_MachineID)
                {
                    this.m_MachineID = value;
                    if (!string.IsNullOrEmpty(m_MachineID))
                    {
                        m_MachineID = m_MachineID.Trim('\0');
                    }

                    if ((int)(App.PRTCurrentEWindowDefine) == (int)(EWindowDefine.Main) && (App.AppFile.IsOpen))  //系统
                    {
                        App.PRTWaveParaMsg.BIsDeal = true;
                    }
                    this.OnPropertyChanged("MachineID");
                }
            }
        }
        /// <summary>
        /// Gets or sets the int32 InstrumentModel.
        /// </summary>
        /// <value>The InstrumentModel.</value>
        public int InstrumentModel
        {
            get
            {
                return this.m_InstrumentModel;
            }

            set
            {
                // GetInstrumentModel() reads this index, so the model label shown in reports
                // follows this value directly.
                if (value != this.m_InstrumentModel)
                {
                    this.m_InstrumentModel = value;
                    if ((int)(App.PRTCurrentEWindowDefine) == (int)(EWindowDefine.Main) && (App.AppFile.IsOpen))  //系统
                    {
                        App.PRTWaveParaMsg.BIsDeal = true;
                    }
                    this.OnPropertyChanged("InstrumentModel");
                }
            }
        }
        /// <summary>
        /// Gets or sets the int32 ConcreteAge.
        /// </summary>
        /// <value>The ConcreteAge.</value>
        public int ConcreteAge
        {
            get
            {
                return this.m_ConcreteAge;
            }

            set
            {
                // A change marks the file dirty under the same window and file-open condition as
                // the text fields. No channel data is touched.
                if (value != this.m_ConcreteAge)
                {
                    this.m_ConcreteAge = value;
                    if ((int)(App.PRTCurrentEWindowDefine) == (int)(EWindowDefine.Main) && (App.AppFile.IsOpen))  //系统
                    {
                        App.PRTWaveParaMsg.BIsDeal = true;
                    }
                    this.OnPropertyChanged("ConcreteAge");
                }
            }
        }

        /// <summary>
        /// Gets or sets the int32 I32PileDiameter.
        /// </summary>
        /// <value>The i32 I32PileDiameter.</value>
        public int I32PileDiameter
        {
            get
            {
                return this.m_I32PileDiameter;
            }

            set
            {
                // Pile diameter and breadth only mark the file dirty and notify. No channel entry
                // or recomputation follows from them.
                if (value != this.m_I32PileDiameter)
                {
                    this.m_I32PileDiameter = value;
                    if ((int)(App.PRTCurrentEWindowDefine) == (int)(EWindowDefine.Main) && (App.AppFile.IsOpen))  //系统
                    {
                        App.PRTWaveParaMsg.BIsDeal = true;
                    }


                    this.OnPropertyChanged("I32PileDiameter");
                }
            }
        }

        /// <summary>
        /// Gets or sets the int32 I32PileDiameterBreadth.
        /// </summary>
        /// <value>The i32 I32PileDiameterBreadth.</value>
        public int I32PileDiameterBreadth
        {
            get
            {
                return this.m_I32PileDiameterBreadth;
            }

            set
            {
                if (value != this.m_I32PileDiameterBreadth)
                {
                    this.m_I32PileDiameterBreadth = value;
                    if ((int)(App.PRTCurrentEWindowDefine) == (int)(EWindowDefine.Main) && (App.AppFile.IsOpen))  //系统
                    {
                        App.PRTWaveParaMsg.BIsDeal = true;
                    }
                    this.OnPropertyChanged("I32PileDiameterBreadth");
                }
            }
        }

        /// <summary>
        /// Gets or sets the int32 I32HighPassFilter.
        /// </summary>
        /// <value>The m_I32HighPassFilter.</value>

        public int I32HighPassFilter
        {
            get
            {
                return this.m_I32HighPassFilter;
            }

            set
            {
                // Like ExponentialAmplification, except that only the high-pass value is copied
                // when ApplyScenarios is 0. With 1, UpdateAllChannels also rewrites amplification,
                // start and low-pass on every channel.
                if (value != this.m_I32HighPassFilter)
                {
                    this.m_I32HighPassFilter = value;
                    if ((int)(App.PRTCurrentEWindowDefine) == (int)(EWindowDefine.Main))  //系统
                    {
                        if ((App.AppFile.IsOpen) && !App.PRTWaveParaMsg.BIsSwitchChn) { App.PRTWaveParaMsg.BIsDeal = true; }
                        if (ApplyScenarios == 0)
                        {
                            // Only the count is checked here, so Int32CurrentSelectWave must
                            // already point inside LCWaveMessage when this setter runs in the main
                            // window.
                            if (App.PRTWaveParaMsg.LCWaveMessage.Count > 0)
                            {
                                App.PRTWaveParaMsg.LCWaveMessage[App.PRTWaveParaMsg.Int32CurrentSelectWave].m_I32HighPassFilter = m_I32HighPassFilter;
                            }
                        }
                        else if (ApplyScenarios == 1)
                        {
                            UpdateAllChannels();
                        }


                    }
                    this.OnPropertyChanged("I32HighPassFilter");
                }
            }
        }

        /// <summary>
        /// Gets or sets the int32 I32LowPassFilter.
        /// </summary>
        /// <value>The m_I32LowPassFilter.</value>

        public int I32LowPassFilter
        {
            get
            {
                return this.m_I32LowPassFilter;
            }

            set
            {
                // Mirror of I32HighPassFilter for the low-pass value, with the same dirty rule and
                // the same ApplyScenarios branches.
                if (value != this.m_I32LowPassFilter)
                {
                    this.m_I32LowPassFilter = value;
                    if ((int)(App.PRTCurrentEWindowDefine) == (int)(EWindowDefine.Main))  //系统
                    {
                        if ((App.AppFile.IsOpen) && !App.PRTWaveParaMsg.BIsSwitchChn) { App.PRTWaveParaMsg.BIsDeal = true; }
                        if (ApplyScenarios == 0)
                        {
                            if (App.PRTWaveParaMsg.LCWaveMessage.Count > 0)
                            {
                                App.PRTWaveParaMsg.LCWaveMessage[App.PRTWaveParaMsg.Int32CurrentSelectWave].m_I32LowPassFilter = m_I32LowPassFilter;
                            }
                        }
                        else if (ApplyScenarios == 1)
                        {
                            UpdateAllChannels();
                        }



                    }
                    this.OnPropertyChanged("I32LowPassFilter");
                }
            }
        }

        /// <summary>
        /// Gets or sets the float FSampleInterval.
        /// </summary>
        /// <value>The f Sample Interval.</value>
        public float FSampleInterval
        {
            get
            {
                return this.m_FSampleInterval;
            }

            set
            {
                // Only stores and notifies. The sample interval is not copied to any channel by
                // this setter.
                if (value != this.m_FSampleInterval)
                {
                    this.m_FSampleInterval = value;
                    this.OnPropertyChanged("FSampleInterval");
                }
            }
        }

        /// <summary>
        /// Gets or sets the f designPileTopELevation DesignPileTopElevation.
        /// </summary>
        /// <value>The DesignPileTopElevation.</value>
        public float FDesignPileTopElevation
        {
            get
            {
                return this.m_FDesignPileTopElevation;
            }

            set
            {
                // The design and measured elevation values below only store and notify. None of
                // them mark the file dirty or affect the channels.
                if (value != this.m_FDesignPileTopElevation)
                {
                    this.m_FDesignPileTopElevation = value;
                    this.OnPropertyChanged("FDesignPileTopElevation");
                }
            }
        }
        /// <summary>
        /// Gets or sets the float FDesignPileBottomElevation.
        /// </summary>
        /// <value>The DesignPileBottomElevation.</value>
        public float FDesignPileBottomElevation
        {
            get
            {
                return this.m_FDesignPileBottomElevation;
            }

            set
            {
                if (value != this.m_FDesignPileBottomElevation)
                {
                    this.m_FDesignPileBottomElevation = value;
                    this.OnPropertyChanged("FDesignPileBottomElevation");
                }
            }
        }
        /// <summary>
        /// Gets or sets the float FMeasurePileTopElevation.
        /// </summary>
        /// <value>The MeasurePileTopElevation.</value>
        public float FMeasurePileTopElevation
        {
            get
            {
                return this.m_FMeasurePileTopElevation;
            }

            set
            {
                if (value != this.m_FMeasurePileTopElevation)
                {
                    this.m_FMeasurePileTopElevation = value;
                    this.OnPropertyChanged("FMeasurePileTopElevation");
                }
            }
        }

        /// <summary>
        /// Gets or sets the int32 I32WaveletFilter.
        /// </summary>
        /// <value>The i32 I32WaveletFilter.</value>
        public int I32WaveletFilter
        {
            get
            {
                return this.m_I32WaveletFilter;
            }

            set
            {
                // Only stores and notifies. Unlike the high-pass and low-pass values, the wavelet
                // setting is never copied into LCWaveMessage.
                if (value != this.m_I32WaveletFilter)
                {
                    this.m_I32WaveletFilter = value;
                    this.OnPropertyChanged("I32WaveletFilter");
                }
            }
        }

        /// <summary>
        /// Gets or sets the int32 I32WaveSpeed.
        /// </summary>
        /// <value>The i32 wave speed.</value>
        public int I32WaveSpeed
        {
            get
            {
                return this.m_I32WaveSpeed;
            }

            set
            {
                // The speed goes only to the selected channel, into its default-speed field. There
                // is no ApplyScenarios branch, so other channels keep their speeds.
                if (value != this.m_I32WaveSpeed)
                {
                    this.m_I32WaveSpeed = value;
                    if ((int)(App.PRTCurrentEWindowDefine) == (int)(EWindowDefine.Main))  //系统
                    {
                        if ((App.AppFile.IsOpen) && !App.PRTWaveParaMsg.BIsSwitchChn) { App.PRTWaveParaMsg.BIsDeal = true; }
                        // Both the non-empty test and the index test guard the write, so an
                        // out-of-range selection skips the copy while the value is still stored
                        // and notified.
                        if (App.PRTWaveParaMsg.LCWaveMessage.Count > 0 && App.PRTWaveParaMsg.LCWaveMessage.Count > App.PRTWaveParaMsg.Int32CurrentSelectWave)
                        {

                            App.PRTWaveParaMsg.LCWaveMessage[App.PRTWaveParaMsg.Int32CurrentSelectWave].m_I32DefaultWaveSpeed = m_I32WaveSpeed;                          
                        }

                    }
                    this.OnPropertyChanged("I32WaveSpeed");
                }
            }
        }

        /// <summary>
        /// Gets or sets the int32 I32PileShape.
        /// </summary>
        /// <value>The i32 pile shape.</value>
        public int I32PileShape
        {
            get
            {
                return this.m_I32PileShape;
            }

            set
            {
                // No dirty flag is set, so changing the shape alone does not mark an open file as
                // changed. GetPileShapestr() reads this field.
                if (value != this.m_I32PileShape)
                {
                    this.m_I32PileShape = value;
                    this.OnPropertyChanged("I32PileShape");
                }
            }
        }


        /// <summary>
        /// Gets or sets the int32 I32ExpandedBase.
        /// </summary>
        /// <value>The i32 expanded base.</value>
        public int I32ExpandedBase
        {
            get
            {
                return this.m_I32ExpandedBase;
            }

            set
            {
                // The expanded-base size and breadth only store and notify.
                if (value != this.m_I32ExpandedBase)
                {
                    this.m_I32ExpandedBase = value;
                    this.OnPropertyChanged("I32ExpandedBase");
                }
            }
        }

        /// <summary>
        /// Gets or sets the int32 I32ExpandedBaseBreadth.
        /// </summary>
        /// <value>The i32 expanded base breadth.</value>
        public int I32ExpandedBaseBreadth
        {
            get
            {
                return this.m_I32ExpandedBaseBreadth;
            }

            set
            {
                if (value != this.m_I32ExpandedBaseBreadth)
                {
                    this.m_I32ExpandedBaseBreadth = value;
                    this.OnPropertyChanged("I32ExpandedBaseBreadth");
                }
            }
        }

        /// <summary>
        /// Gets or sets the int32 I32HeadPosition.
        /// </summary>
        /// <value>The i32 head position.</value>
        public int I32HeadPosition
        {
            get
            {
                return this.m_I32HeadPosition;
            }

            set
            {
                // The notification is raised before the start position is adjusted below, and
                // ExponentialInitialPosition raises no notification of its own here. Handlers that
                // read it during this event may see the old start.
                if (value != this.m_I32HeadPosition)
                {
                    this.m_I32HeadPosition = value;
                    this.OnPropertyChanged("I32HeadPosition");
                    // The start is realigned only in the main window with a file open. The fields
                    // are written directly, so channel entries and BIsDeal are not updated by a
                    // head move.
                    if ((int)(App.PRTCurrentEWindowDefine) == (int)(EWindowDefine.Main) && (App.AppFile.IsOpen))  //系统
                    {
                        // If the head passes the stored start, the start snaps to the head and the
                        // offset resets. For example, start 100 and new head 130 give start 130
                        // and offset 0. An unset start of 0 is passed by any positive head.
                        if (m_I32HeadPosition > m_ExponentialInitialPosition)
                        {
                            m_ExponentialInitialPosition = m_I32HeadPosition;
                            m_ExponentialInitialPositionDistance = 0;
                        }
                        else if ((m_ExponentialInitialPositionDistance > 0) && (m_I32HeadPosition + m_ExponentialInitialPositionDistance > m_I32BottomPosition) && (m_I32BottomPosition > m_I32HeadPosition))
                        {
                            // Keeps the start from moving past the bottom when the saved offset
                            // would overshoot. For example, with offset 60, bottom 180 and new
                            // head 130, the sum 190 exceeds 180, so the start becomes 180 and the
                            // offset becomes 50.
                            m_ExponentialInitialPosition = m_I32BottomPosition;
                            m_ExponentialInitialPositionDistance = m_I32BottomPosition - m_I32HeadPosition;
                        }
                        else if (m_ExponentialInitialPositionDistance >= 0)
                        {
                            // Otherwise the start follows the head at the saved offset. For
                            // example, with offset 60, moving the head to 90 puts the start at
                            // 150.
                            m_ExponentialInitialPosition = m_I32HeadPosition + m_ExponentialInitialPositionDistance;
                        }
                        (System.Windows.Application.Current.MainWindow as MainWindow).myMainView.messageControl.IsRefresh = true;
                    }




                }
            }
        }

        /// <summary>
        /// Gets or sets the int32 I32PointSourceFrom.
        /// </summary>
        /// <value>The i32 Point Source From.</value>
        public int I32PointSourceFrom
        {
            get
            {
                return this.m_I32PointSourceFrom;
            }

            set
            {
                // Only stores and notifies.
                if (value != this.m_I32PointSourceFrom)
                {
                    this.m_I32PointSourceFrom = value;
                    this.OnPropertyChanged("I32PointSourceFrom");
                }
            }
        }

        /// <summary>
        /// Gets or sets the float FSensitivity.
        /// </summary>
        /// <value>The f sensitivity.</value>
        public float FSensitivity
        {
            get
            {
                return this.m_FSensitivity;
            }

            set
            {
                // A change marks the file dirty, unless a channel switch is in progress, but is
                // not copied into any channel.
                if (value != this.m_FSensitivity)
                {
                    this.m_FSensitivity = value;
                    if ((int)(App.PRTCurrentEWindowDefine) == (int)(EWindowDefine.Main))
                    {
                        if ((App.AppFile.IsOpen) && !App.PRTWaveParaMsg.BIsSwitchChn) { App.PRTWaveParaMsg.BIsDeal = true; }
                    }
                        // The notification is raised whatever window is current, not only when the
                        // main window is active.
                        this.OnPropertyChanged("FSensitivity");
                }
            }
        }


        /// <summary>
        /// Gets or sets the int32 I32BTriggerChannel.
        /// </summary>
        /// <value>The i32 BTrigger Channel.</value>
        public int I32BTriggerChannel
        {
            get
            {
                return this.m_I32BTriggerChannel;
            }

            set
            {
                // The field starts at 1 rather than 0. The setter only stores and notifies.
                if (value != this.m_I32BTriggerChannel)
                {
                    this.m_I32BTriggerChannel = value;
                    this.OnPropertyChanged("I32BTriggerChannel");
                }
            }
        }


        /// <summary>
        /// Gets or sets the int32 I32BottomPosition.
        /// </summary>
        /// <value>The i32 m_I32BottomPosition.</value>
        public int I32BottomPosition
        {
            get
            {
                return this.m_I32BottomPosition;
            }

            set
            {
                // Moving the bottom does not move the start position now. The bottom is used only
                // as the upper clamp the next time I32HeadPosition changes.
                if (value != this.m_I32BottomPosition)
                {
                    this.m_I32BottomPosition = value;
                    this.OnPropertyChanged("I32BottomPosition");
                }
            }
        }




        /// <summary>
        /// Gets the instrument model name.
        /// </summary>
        public string GetInstrumentModel()
        {
            string str0 = string.Empty;

            // Indices 0 to 13 each map to a fixed model label. Any other index returns an empty
            // string.
            switch (this.m_InstrumentModel)
            {
                case 0:
                    str0 = "IXREMEX-PRT(W)";

                    break;

                case 1:
                    str0 = "IXREMEX-LSPIT";
                    break;
                case 2:
                    str0 = "IXREMEX-PRT(T)";
                    break;
                case 3:
                    str0 = "IXREMEX-PRT";
                    break;
                case 4:
                    str0 = "IXREMEX-PDT";
                    break;
                case 5:
                    str0 = "IXREMEX-PDT(F)";
                    break;
                case 6:
                    str0 = "IXREMEX-PRT(M)";
                    break;
                case 7:
                    str0 = "IXREMEX-PDT(A)";
                    break;
                case 8:
                    str0 = "IXREMEX-PDT(B)";
                    break;
                case 9:
                    str0 = "IXREMEX-PRT(N)";
                    break;
                case 10:
                    str0 = "IXREMEX-PRT(S)";
                    break;
                case 11:
                    str0 = "IXREMEX-PRT(R)";
                    break;
                case 12:
                    str0 = "IXREMEX-PRT(P)";
                    break;
                case 13:
                    str0 = "IXREMEX-PDT(D)";
                    break;
            }
            return str0;
        }
        /// <summary>
        /// Same table as above, keyed on the argument instead of m_InstrumentModel. A new model
        /// label has to be added to both switches.
        /// </summary>
        public string GetInstrumentModel(int iInstrumentModel)
        {
            string str0 = string.Empty;

            switch (iInstrumentModel)
            {
                case 0:
                    str0 = "IXREMEX-PRT(W)";

                    break;

                case 1:
                    str0 = "IXREMEX-LSPIT";
                    break;
                case 2:
                    str0 = "IXREMEX-PRT(T)";
                    break;
                case 3:
                    str0 = "IXREMEX-PRT";
                    break;
                case 4:
                    str0 = "IXREMEX-PDT";
                    break;
                case 5:
                    str0 = "IXREMEX-PDT(F)";
                    break;
                case 6:
                    str0 = "IXREMEX-PRT(M)";
                    break;
                case 7:
                    str0 = "IXREMEX-PDT(A)";
                    break;
                case 8:
                    str0 = "IXREMEX-PDT(B)";
                    break;
                case 9:
                    str0 = "IXREMEX-PRT(N)";
                    break;
                case 10:
                    str0 = "IXREMEX-PRT(S)";
                    break;
                case 11:
                    str0 = "IXREMEX-PRT(R)";
                    break;
                case 12:
                    str0 = "IXREMEX-PRT(P)";
                    break;
                case 13:
                    str0 = "IXREMEX-PDT(D)";
                    break;
            }
            return str0;
        }

        /// <summary>
        /// Gets the name of the selected standard.
        /// </summary>
        public string GetStandrad()
        {
            string str0 = string.Empty;

            // Indices 0 to 10 map to fixed standard labels, and any other index returns empty.
            // This reads only m_I32StandradSelect, not the ReportStandrad value that the
            // I32StandradSelect setter writes to App.PRTPrintSetInfo.
            switch (this.m_I32StandradSelect)
            {
                case 0:
                    str0 = "JGJ 106-2014";

                    break;

                case 1:
                    str0 = "ASTM D5882-07";
                    break;
                case 2:
                    str0 = "TB 10218-2008";
                    break;
                case 3:
                    str0 = "JTG/T F81-01-2004";
                    break;
                case 4:
                    str0 = "DBJ 15-60-2008";
                    break;
                case 5:
                    str0 = "SJG 09-2015";
                    break;
                case 6:
                    str0 = "JGJ 340-2015";
                    break;
                case 7:
                    str0 = "JTJ 249-2001";
                    break;
                case 8:
                    str0 = "TB 10218-2019";
                    break;
                case 9:
                    str0 = "DBJ/T 15-60-2019";
                    break;
                case 10:
                    str0 = "JTG/T 3512-2020";
                    break;
            }
            return str0;
        }
        /// <summary>
        /// Same table keyed on the argument. It must be kept in step with the parameterless
        /// version.
        /// </summary>
        public string GetStandrad(int _I32StandradSelect)
        {
            string str0 = string.Empty;

            switch (_I32StandradSelect)
            {
                case 0:
                    str0 = "JGJ 106-2014";

                    break;

                case 1:
                    str0 = "ASTM D5882-07";
                    break;
                case 2:
                    str0 = "TB 10218-2008";
                    break;
                case 3:
                    str0 = "JTG/T F81-01-2004";
                    break;
                case 4:
                    str0 = "DBJ 15-60-2008";
                    break;
                case 5:
                    str0 = "SJG 09-2015";
                    break;
                case 6:
                    str0 = "JGJ 340-2015";
                    break;
                case 7:
                    str0 = "JTJ 249-2001";
                    break;
                case 8:
                    str0 = "TB 10218-2019";
                    break;
                case 9:
                    str0 = "DBJ/T 15-60-2019";
                    break;
                case 10:
                    str0 = "JTG/T 3512-2020";
                    break;
            }
            return str0;
        }



        /// <summary>
        /// Copies the amplification and filter settings to every channel and refreshes the view.
        /// </summary>
        public void UpdateAllChannels()
        {
            
            // 检查通道集合是否有至少一个元素
            if (App.PRTWaveParaMsg.LCWaveMessage.Count > 0)
            {
                               
                // Each channel i also indexes LInt32PileBottom[i] and LInt32PileHead[i], so those
                // lists need at least as many entries as LCWaveMessage.
                for (int i = 0; i < App.PRTWaveParaMsg.LCWaveMessage.Count; i++)
                {
                    // Every channel receives the same amplification. The start position is then
                    // clamped to that channel's own pile range.
                    App.PRTWaveParaMsg.LCWaveMessage[i].m_ExponentialAmplification = m_ExponentialAmplification;
                    // The upper limit for the start sits four fifths of the way from the pile head
                    // to the pile bottom. For example, head 100 and bottom 600 give 100 + 500 ×
                    // 0.8 = 500.
                    float f_PileBottomLoseCoordinate = ((App.PRTWaveParaMsg.LInt32PileBottom[i] - App.PRTWaveParaMsg.LInt32PileHead[i]) * 4.0f / 5.0f + App.PRTWaveParaMsg.LInt32PileHead[i]);
                    // The stored start is clamped into [head, limit]. With head 100 and limit 500,
                    // a start of 50 becomes 100, 550 becomes 500, and 300 stays 300. An unset
                    // start of 0 lies below any positive head, so it becomes the head.
                    if (m_ExponentialInitialPosition < App.PRTWaveParaMsg.LInt32PileHead[i])
                    {
                        App.PRTWaveParaMsg.LCWaveMessage[i].m_ExponentialInitialPosition = App.PRTWaveParaMsg.LInt32PileHead[i];
                    }
                    else if (m_ExponentialInitialPosition > (int)(f_PileBottomLoseCoordinate))
                    {
                        // The (int) cast truncates toward zero, so a limit of 499.8 becomes 499.
                        App.PRTWaveParaMsg.LCWaveMessage[i].m_ExponentialInitialPosition = (int)(f_PileBottomLoseCoordinate);
                    }
                    else
                    {
                        App.PRTWaveParaMsg.LCWaveMessage[i].m_ExponentialInitialPosition = m_ExponentialInitialPosition;
                    }
                    // Both filters are copied unconditionally, so every channel ends with the
                    // filter values held here, whichever property started the update.
                    App.PRTWaveParaMsg.LCWaveMessage[i].m_I32LowPassFilter = m_I32LowPassFilter;
                    App.PRTWaveParaMsg.LCWaveMessage[i].m_I32HighPassFilter = m_I32HighPassFilter;
                }
                // Recomputation runs once, after every channel has been written, so it sees a
                // consistent set of settings. With an empty list neither the recomputation nor the
                // view refresh happens.
                App.PRTWaveParaMsg.CalComprehensive(false);
                MainWindow f_mainwd = System.Windows.Application.Current.MainWindow as MainWindow;
                // The main window or its view may not exist yet, so the display update is
                // requested only when both are present.
                if (f_mainwd != null && f_mainwd.myMainView != null)
                {
                    f_mainwd.myMainView.curveStaff.UpdataCurrentDisplayView = true;
                }
            }
        }


       



        #region 实现   INotifyPropertyChanged   接口

        /// <summary>
        /// Raised with the property's name by most setters. Int32SensorType, Int32IntegralOrNot and
        /// the derived start adjustments in I32HeadPosition never raise it.
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged;

        private void OnPropertyChanged(string propertyName)
        {
            // Skips raising when no handler is attached, so setters can run before any binding
            // exists.
            if (this.PropertyChanged != null)
            {
                this.PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }

        #endregion
    }

}
