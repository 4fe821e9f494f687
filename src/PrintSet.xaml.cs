/*
 * Edits the print settings in a dialog. The constructor binds almost every control two-way to
 * App.PRTPrintSetInfo or App.PRTPrintMessageChange with UpdateSourceTrigger.Explicit, so edits
 * stay in the controls until OkBtnClick runs UpdateValue. Cancel, Escape or closing the window
 * leaves both objects as they were. Window_Loaded fills the font lists and shows the report panel
 * that matches the export mode. Event handlers keep the controls consistent while the user edits:
 * header and footer fields follow their checkboxes, a non-solid line style forces the first width,
 * and the project report's row count and wave interval are checked against DicLineNumWaveInterval.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Printing;

namespace GARNOMEX
{
    /// <summary>
    /// 打印设置界面
    /// </summary>
    public partial class PrintSet : System.Windows.Window
    {
        #region 声明需要使用到的变量


        //RuleLength与int的转换器RuleLengthTointConverter
        private RuleLengthTointConverter ruleLengthTointConverter = new RuleLengthTointConverter();
        //TitleLocation与int的转换器
        private TitleLocationConverter titleLocationConvertr = new TitleLocationConverter();
        //TestData与DateTime?的转换器
        private TestDataConverter testDataConverter = new TestDataConverter();
        //Grade与int的转换器
        private GradeTointConverter gradeTointConverter = new GradeTointConverter();
        //String与Color与Converter
        private StringToColorConvertr stringToColorConvertr = new StringToColorConvertr();
        //Bool取反Convertr
        private BoolreversalConverter boolreversalConverter = new BoolreversalConverter();


        //字典结构LineNumber与WaveInterval的对应关系（行数<--->波形间距）
        Dictionary<int, int> DicLineNumWaveInterval = new Dictionary<int, int>() { { 3, 50 }, { 4, 35 }, { 5, 25 }, { 6, 20 }, { 7, 16 }, { 8, 12 }, { 9, 10 }, { 10, 8 } };


        #endregion 声明需要使用到的变量


        #region 构造函数


        /// <summary>
        /// Builds the window in a fixed order. InitializeComponent creates the named controls, and
        /// the bindings then load the stored values into them. Only after that are the
        /// header/footer enable states and the pile-diameter width box set, because both steps read
        /// control values (DYYMEI, DYYJIAO, Cmb_PileShape) that the bindings have just filled.
        /// Calling InitHeaderFooter or UpdatePileDiameterWidthByPileShape before InitializeBinding
        /// would base them on the controls' initial values instead of the stored settings.
        /// </summary>
        public PrintSet()
        {
            InitializeComponent();
            //绑定
            InitializeBinding();
            //初始化页眉页脚的标题
            InitHeaderFooter();
            //根据钢筋笼形状更新钢筋笼直径
            UpdatePileDiameterWidthByPileShape();
            // When a project report is being exported, the test-unit, testing-member and
            // test-standard override checkboxes are locked so their state cannot be changed here.
            // UpdateBindingMessageChange still pushes their bound values on OK, because it does
            // not look at IsEnabled. In every other case the three checkboxes are enabled
            // explicitly.
            if (App.PRTCurrentEWindowDefine == EWindowDefine.Export
                  && App.PRTCurrentEReportType == EReportType.ProjectReport)
            {
                Chb_TestUnit.IsEnabled = false;
                Chb_TestingMember.IsEnabled = false;
                Chb_TestStandard.IsEnabled = false;
            }
            else
            {
                Chb_TestUnit.IsEnabled = true;
                Chb_TestingMember.IsEnabled = true;
                Chb_TestStandard.IsEnabled = true;
            }
        }


        /// <summary>
        /// 初始化页眉页脚标题
        /// </summary>
        private void InitHeaderFooter()
        {
            // Enables the header title, font, size and position controls when the header checkbox
            // is checked, and disables them when it is unchecked. The footer checkbox does the
            // same for the footer's four controls. A null IsChecked value matches neither branch
            // and leaves the controls as they were. After construction, the DYYMEI_ and DYYJIAO_
            // Checked and Unchecked handlers keep the same rule.
            if (DYYMEI.IsChecked == true)
            {
                BiaoTiTB.IsEnabled = true;
                CBfontFamily.IsEnabled = true;
                PageHeaderFootSize.IsEnabled = true;
                BiaoTiLocation.IsEnabled = true;
            }
            else if (DYYMEI.IsChecked == false)
            {
                BiaoTiTB.IsEnabled = false;
                CBfontFamily.IsEnabled = false;
                PageHeaderFootSize.IsEnabled = false;
                BiaoTiLocation.IsEnabled = false;
            }
            if (DYYJIAO.IsChecked == true)
            {
                BiaoTiTB_1.IsEnabled = true;
                CBfootFamily2.IsEnabled = true;
                PageFooterSize.IsEnabled = true;
                BiaoTiLocation_1.IsEnabled = true;
            }
            else if (DYYJIAO.IsChecked == false)
            {
                BiaoTiTB_1.IsEnabled = false;
                CBfootFamily2.IsEnabled = false;
                PageFooterSize.IsEnabled = false;
                BiaoTiLocation_1.IsEnabled = false;
            }
        }


        #endregion //构造函数


        #region 绑定数据


        /// <summary>
        /// 绑定数据 按照Ini打印输出数据赋值
        /// </summary>
        private void InitializeBinding()
        {
            //报告模板
            InitalizeReportTemplete();
            //打印样式设置
            InitalizePrintStyleSet();
            //页面设置
            InitalizePrintPageSet();
            //线型设置
            InitalizePrintLinetypeSet();
            //信息设置
            InitalizePrintMessageChangeBinding();
        }
       
        
        /// <summary>
        /// 报告模板
        /// </summary>
        private void InitalizeReportTemplete()
        {
            #region 设置单桩报告选择
            // ESingleReportTemplateFileID packs two choices into one number: template index 1 adds
            // 2 and language index 1 adds 4. So 0 is (template 0, language 0), 2 is (1, 0), 4 is
            // (0, 1) and 6 is (1, 1). UpdateValue rebuilds the ID the same way. Any other stored
            // ID leaves both combo boxes on their initial selection.
            switch (App.PRTPrintSetInfo.ESingleReportTemplateFileID)
            {
                case 0:
                    cmb_SingleTemplate.SelectedIndex = 0;
                    cmb_SingleReportLanguage.SelectedIndex = 0;
                    break;
                case 2:
                    cmb_SingleTemplate.SelectedIndex = 1;
                    cmb_SingleReportLanguage.SelectedIndex = 0;
                    break;
                case 4:
                    cmb_SingleTemplate.SelectedIndex = 0;
                    cmb_SingleReportLanguage.SelectedIndex = 1;
                    break;
                case 6:
                    cmb_SingleTemplate.SelectedIndex = 1;
                    cmb_SingleReportLanguage.SelectedIndex = 1;
                    break;
                default:
                    break;
            }

            //设置单桩报告语言
            Binding singleReportLanguage = new Binding("SingleReportLanguage")
            {
                Source = App.PRTPrintSetInfo,
                Mode = BindingMode.TwoWay,
                UpdateSourceTrigger = UpdateSourceTrigger.Explicit,
            };
            // Setting this binding reads SingleReportLanguage into the language combo box. That
            // replaces the language index chosen by the switch above, so only the template index
            // from the switch survives.
            cmb_SingleReportLanguage.SetBinding(ComboBox.SelectedIndexProperty, singleReportLanguage);

            //设置单桩报告单位
            Binding singleReportUnit = new Binding("SingleScaleUnit")
            {
                Source = App.PRTPrintSetInfo,
                Mode = BindingMode.TwoWay,
                UpdateSourceTrigger = UpdateSourceTrigger.Explicit,

            };
            cmb_SingleReportUnit.SetBinding(ComboBox.SelectedIndexProperty, singleReportUnit);


            //设置统计信息
            Binding statInformation = new Binding("StatInformation")
            {
                Source = App.PRTPrintSetInfo,
                Mode = BindingMode.TwoWay,
                UpdateSourceTrigger = UpdateSourceTrigger.Explicit,
            };
            // One Binding object serves both statistics combo boxes, so both start from
            // StatInformation. UpdateValue pushes cmb_StatInformation2 in its project-report
            // section and cmb_StatInformation1 later in its template section. If the two differ,
            // the value from cmb_StatInformation1 is the one left in the source.
            cmb_StatInformation1.SetBinding(ComboBox.SelectedIndexProperty, statInformation);
            cmb_StatInformation2.SetBinding(ComboBox.SelectedIndexProperty, statInformation);

            #endregion //设置单桩报告选择

            #region 设置成果报告选择

            // ProjectReportTemplateFileID uses the odd numbers 1, 3, 5 and 7 for combo indexes 0
            // to 3; any other ID leaves the selection unchanged. This value is not bound:
            // UpdateValue writes it back by converting the Tag of the selected item, not its
            // index.
            switch (App.PRTPrintSetInfo.ProjectReportTemplateFileID)
            {
                case 1:
                    cmb_ReportTemplate.SelectedIndex = 0;
                    break;
                case 3:
                    cmb_ReportTemplate.SelectedIndex = 1;
                    break;
                case 5:
                    cmb_ReportTemplate.SelectedIndex = 2;
                    break;
                case 7:
                    cmb_ReportTemplate.SelectedIndex = 3;
                    break;
                default:
                    break;
            }
            //绑定成果报告行数
            Binding LineNumber = new Binding("ProjectLineNumber")
            {
                Source = App.PRTPrintSetInfo,
                Mode = BindingMode.TwoWay,
                UpdateSourceTrigger = UpdateSourceTrigger.Explicit
            };
            // The handlers read this combo's index plus 3 as the report's row count and look that
            // up in DicLineNumWaveInterval, whose keys run from 3 to 10. Index 0 therefore means 3
            // rows and index 7 means 10 rows.
            Cmb_LineNumber.SetBinding(ComboBox.SelectedIndexProperty, LineNumber);

            //绑定成果报告列数
            Binding ProjectColumnNumber = new Binding("ProjectColumnNumber")
            {
                Source = App.PRTPrintSetInfo,
                Mode = BindingMode.TwoWay,
                UpdateSourceTrigger = UpdateSourceTrigger.Explicit
            };
            cmb_ColumnNumber.SetBinding(ComboBox.SelectedIndexProperty, ProjectColumnNumber);
            //绑定成果报告波形比例

            Binding ProjectScaleUnit = new Binding("ProjectScaleUnit")
            {
                Source = App.PRTPrintSetInfo,
                Mode = BindingMode.TwoWay,
                UpdateSourceTrigger = UpdateSourceTrigger.Explicit
            };
            cmb_ProjectUnit.SetBinding(ComboBox.SelectedIndexProperty, ProjectScaleUnit);

            //绑定字体数字倍数
            Binding ProjectCoefficientOfTheFont = new Binding("ProjectCoefficientOfTheFont")
            {
                Source = App.PRTPrintSetInfo,
                Mode = BindingMode.TwoWay,
                UpdateSourceTrigger = UpdateSourceTrigger.Explicit
            };
            cmb_CoefficientOfTheFont.SetBinding(ComboBox.SelectedIndexProperty, ProjectCoefficientOfTheFont);

            //绑定波形间距
            Binding ProjectWaveInterval = new Binding("ProjectWaveInterval")
            {
                Source = App.PRTPrintSetInfo,
                Mode = BindingMode.TwoWay,
                UpdateSourceTrigger = UpdateSourceTrigger.Explicit
            };
            // The wave interval is bound as plain text. While B6 is visible,
            // Txt_WaveInterval_TextChanged rewrites the text to a whole number between 3 and 50
            // and checks it against the row count.
            txt_WaveInterval.SetBinding(TextBox.TextProperty, ProjectWaveInterval);


            // The batch-export flag for single-pile pictures is bound like the other
            // project-report options and is written back only on OK.
            Binding bIsAllowBatchExportOfSinglePilePictures = new Binding("IsAllowBatchExportOfSinglePilePictures")
            {
                Source = App.PRTPrintSetInfo,
                Mode = BindingMode.TwoWay,
                UpdateSourceTrigger = UpdateSourceTrigger.Explicit
            };
            cbo_AllowBatchExportOfSinglePilePictures.SetBinding(CheckBox.IsCheckedProperty, bIsAllowBatchExportOfSinglePilePictures);
            #endregion //设置成果报告选择

        }


        /// <summary>
        /// 通过ID获取文件路径
        /// </summary>
        /// <param name="I32Id">ID</param>
        /// <returns>文件路径</returns>
        public ReportTemplateFile GetDocumentById(int I32Id, EReportType eReportType)
        {

            // Scans App.PRTReportTemplateFileLists in list order and returns the first entry whose
            // Int32No and eReportType both match. It returns null when nothing matches or the list
            // is empty, so callers must handle a null result.
            if (App.PRTReportTemplateFileLists.Count > 0)
            {
                foreach (ReportTemplateFile item in App.PRTReportTemplateFileLists)
                {
                    if ((item.Int32No == I32Id) && (item.eReportType == eReportType))
                    {
                        return item;
                    }
                }
            }
            return null;
        }

        /// <summary>
        /// 打印输出数据与信息修改数据进行绑定
        /// </summary>
        private void InitalizePrintMessageChangeBinding()
        {
            #region 清空成果报告下拉项
            // The three history combo boxes are cleared before refilling so their items hold only
            // the stored lists. The items just offer earlier entries; the current value comes from
            // the Text bindings further down.
            Cmb_EngineName.Items.Clear();
            Cmb_TestUnit.Items.Clear();
            Cmb_TestingMember.Items.Clear();
            #endregion //清空成果报告下拉项


            #region 设置下拉项
            if (App.PRTPrintMessageChange.LstProjectName.Count > 0)
            {
                // Walks each history list from its end, so the most recently added entry appears
                // first; UpdateBindingMessageChange appends new names at the end. Null or empty
                // strings are skipped. For a stored list ["A", "B", "C"] the drop-down shows C, B,
                // A.
                for (int i = App.PRTPrintMessageChange.LstProjectName.Count - 1; i >= 0; i--)
                {
                    var item = App.PRTPrintMessageChange.LstProjectName[i];
                    if (!string.IsNullOrEmpty(item))
                    {
                        var comboBoxItem = new System.Windows.Controls.ComboBoxItem() { Content = item };
                        Cmb_EngineName.Items.Add(comboBoxItem);
                    }
                }
            }

            if (App.PRTPrintMessageChange.LstTestingUnit.Count > 0)
            {
                for (int i = App.PRTPrintMessageChange.LstTestingUnit.Count - 1; i >= 0; i--)
                {
                    var item = App.PRTPrintMessageChange.LstTestingUnit[i];
                    if (!string.IsNullOrEmpty(item))
                    {
                        var comboBoxItem = new System.Windows.Controls.ComboBoxItem() { Content = item };
                        Cmb_TestUnit.Items.Add(comboBoxItem);
                    }
                }
            }

            if (App.PRTPrintMessageChange.LstTestingMember.Count > 0)
            {
                for (int i = App.PRTPrintMessageChange.LstTestingMember.Count - 1; i >= 0; i--)
                {
                    var item = App.PRTPrintMessageChange.LstTestingMember[i];
                    if (!string.IsNullOrEmpty(item))
                    {
                        var comboBoxItem = new System.Windows.Controls.ComboBoxItem() { Content = item };
                        Cmb_TestingMember.Items.Add(comboBoxItem);
                    }
                }
            }

            #endregion //设置下拉项


            #region 设置报告信息
            // Each report field gets a checkbox bound to a BIs…Change flag and a value control
            // bound to the matching property of App.PRTPrintMessageChange. All of them are
            // Explicit and are pushed together by UpdateBindingMessageChange.
            Binding bIsEngineNameChange = new Binding("BIsEngineNameChange")
            {
                Source = App.PRTPrintMessageChange,
                Mode = BindingMode.TwoWay,
                UpdateSourceTrigger = UpdateSourceTrigger.Explicit
            };
            Chb_ProjectName.SetBinding(CheckBox.IsCheckedProperty, bIsEngineNameChange);

            Binding engineName = new Binding("EngineName")
            {
                Source = App.PRTPrintMessageChange,
                Mode = BindingMode.TwoWay,
                UpdateSourceTrigger = UpdateSourceTrigger.Explicit
            };
            Cmb_EngineName.SetBinding(ComboBox.TextProperty, engineName);


            Binding bIsTestingUnitChange = new Binding("BIsTestingUnitChange")
            {
                Source = App.PRTPrintMessageChange,
                Mode = BindingMode.TwoWay,
                UpdateSourceTrigger = UpdateSourceTrigger.Explicit
            };
            Chb_TestUnit.SetBinding(CheckBox.IsCheckedProperty, bIsTestingUnitChange);

            Binding testUnit = new Binding("TestUnit")
            {
                Source = App.PRTPrintMessageChange,
                Mode = BindingMode.TwoWay,
                UpdateSourceTrigger = UpdateSourceTrigger.Explicit
            };
            Cmb_TestUnit.SetBinding(ComboBox.TextProperty, testUnit);


            Binding bIsTestingMemberChange = new Binding("BIsTestingMemberChange")
            {
                Source = App.PRTPrintMessageChange,
                Mode = BindingMode.TwoWay,
                UpdateSourceTrigger = UpdateSourceTrigger.Explicit
            };
            Chb_TestingMember.SetBinding(CheckBox.IsCheckedProperty, bIsTestingMemberChange);

            Binding testingMember = new Binding("TestingMember")
            {
                Source = App.PRTPrintMessageChange,
                Mode = BindingMode.TwoWay,
                UpdateSourceTrigger = UpdateSourceTrigger.Explicit
            };
            Cmb_TestingMember.SetBinding(ComboBox.TextProperty, testingMember);

            Binding bIsTestDateChange = new Binding("BIsTestDateChange")
            {
                Source = App.PRTPrintMessageChange,
                Mode = BindingMode.TwoWay,
                UpdateSourceTrigger = UpdateSourceTrigger.Explicit
            };
            Chb_TestDate.SetBinding(CheckBox.IsCheckedProperty, bIsTestDateChange);

            // TestDate passes through testDataConverter because DatePicker.SelectedDate holds a
            // DateTime? value. Conversion in both directions is left to that converter.
            Binding testDate = new Binding("TestDate")
            {
                Source = App.PRTPrintMessageChange,
                Mode = BindingMode.TwoWay,
                UpdateSourceTrigger = UpdateSourceTrigger.Explicit,
                Converter = testDataConverter
            };
            DP_TestDate.SetBinding(DatePicker.SelectedDateProperty, testDate);

            Binding bIsInstrumentModelChange = new Binding("BIsInstrumentModelChange")
            {
                Source = App.PRTPrintMessageChange,
                Mode = BindingMode.TwoWay,
                UpdateSourceTrigger = UpdateSourceTrigger.Explicit
            };
            Chb_InstrumentModel.SetBinding(CheckBox.IsCheckedProperty, bIsInstrumentModelChange);

            Binding instrumentModel = new Binding("InstrumentModel")
            {
                Source = App.PRTPrintMessageChange,
                Mode = BindingMode.TwoWay,
                UpdateSourceTrigger = UpdateSourceTrigger.Explicit
            };
            // Instrument model, test standard, pile shape and concrete grade are stored as
            // selection indexes. Only the concrete grade index passes through a converter,
            // gradeTointConverter.
            Cmb_InstrumentModel.SetBinding(ComboBox.SelectedIndexProperty, instrumentModel);

            Binding bIsTestStandardChange = new Binding("BIsTestStandardChange")
            {
                Source = App.PRTPrintMessageChange,
                Mode = BindingMode.TwoWay,
                UpdateSourceTrigger = UpdateSourceTrigger.Explicit
            };
            Chb_TestStandard.SetBinding(CheckBox.IsCheckedProperty, bIsTestStandardChange);

            Binding testStandard = new Binding("TestStandard")
            {
                Source = App.PRTPrintMessageChange,
                Mode = BindingMode.TwoWay,
                UpdateSourceTrigger = UpdateSourceTrigger.Explicit
            };
            Cmb_TestStandard.SetBinding(ComboBox.SelectedIndexProperty, testStandard);

            Binding bIsPileShapeChange = new Binding("BIsPileShapeChange")
            {
                Source = App.PRTPrintMessageChange,
                Mode = BindingMode.TwoWay,
                UpdateSourceTrigger = UpdateSourceTrigger.Explicit
            };
            Chb_PileShape.SetBinding(CheckBox.IsCheckedProperty, bIsPileShapeChange);

            // The pile shape index also decides whether the second diameter box is visible. It
            // must therefore be bound before the constructor calls
            // UpdatePileDiameterWidthByPileShape.
            Binding i32PileShape = new Binding("I32PileShape")
            {
                Source = App.PRTPrintMessageChange,
                Mode = BindingMode.TwoWay,
                UpdateSourceTrigger = UpdateSourceTrigger.Explicit
            };
            Cmb_PileShape.SetBinding(ComboBox.SelectedIndexProperty, i32PileShape);


            Binding bIsPileDiameterChange = new Binding("BIsPileDiameterChange")
            {
                Source = App.PRTPrintMessageChange,
                Mode = BindingMode.TwoWay,
                UpdateSourceTrigger = UpdateSourceTrigger.Explicit
            };
            Chb_PileDiameter.SetBinding(CheckBox.IsCheckedProperty, bIsPileDiameterChange);

            Binding i32PileDiameter = new Binding("I32PileDiameter")
            {
                Source = App.PRTPrintMessageChange,
                Mode = BindingMode.TwoWay,
                UpdateSourceTrigger = UpdateSourceTrigger.Explicit
            };
            Txt_PileDiameter.SetBinding(TextBox.TextProperty, i32PileDiameter);


            // I32PileDiameterWidth is shown only when Cmb_PileShape's index is 1. It is still
            // bound and pushed on OK whatever the shape is.
            Binding i32PileDiameterWidth = new Binding("I32PileDiameterWidth")
            {
                Source = App.PRTPrintMessageChange,
                Mode = BindingMode.TwoWay,
                UpdateSourceTrigger = UpdateSourceTrigger.Explicit
            };
            Txt_PileDiameterWidth.SetBinding(TextBox.TextProperty, i32PileDiameterWidth);

            Binding bIsConcreteGradeChange = new Binding("BIsConcreteGradeChange")
            {
                Source = App.PRTPrintMessageChange,
                Mode = BindingMode.TwoWay,
                UpdateSourceTrigger = UpdateSourceTrigger.Explicit
            };
            Chb_ConcreteGrade.SetBinding(CheckBox.IsCheckedProperty, bIsConcreteGradeChange);

            Binding i32ConcreteGrade = new Binding("I32ConcreteGrade")
            {
                Source = App.PRTPrintMessageChange,
                Mode = BindingMode.TwoWay,
                UpdateSourceTrigger = UpdateSourceTrigger.Explicit,
                Converter = gradeTointConverter
            };
            Cmb_ConcreteGrade.SetBinding(ComboBox.SelectedIndexProperty, i32ConcreteGrade);
            #endregion //设置报告信息

        }


        /// <summary>
        /// 打印样式设置
        /// </summary>
        private void InitalizePrintStyleSet()
        {
            //单桩--项目名称
            Binding bPIsShowProjectName = new Binding("BPIsShowProjectName")
            {
                Source = App.PRTPrintSetInfo,
                Mode = BindingMode.TwoWay,
                UpdateSourceTrigger = UpdateSourceTrigger.Explicit
            };
            // Each print-style checkbox maps to one Boolean of App.PRTPrintSetInfo: the chb_Pro_
            // boxes bind the BP… properties and the chb_Sta_ boxes bind the BS… properties.
            // UpdateValue pushes every one of them in the same grouping.
            chb_Pro_ProjectName.SetBinding(CheckBox.IsCheckedProperty, bPIsShowProjectName);

            //单桩--桩号
            Binding bPIsShowPileNum = new Binding("BPIsShowPileNum")
            {
                Source = App.PRTPrintSetInfo,
                Mode = BindingMode.TwoWay,
                UpdateSourceTrigger = UpdateSourceTrigger.Explicit
            };
            chb_Pro_PileNum.SetBinding(CheckBox.IsCheckedProperty, bPIsShowPileNum);

            //单桩--桩长
            Binding bPIsShowPileLength = new Binding("BPIsShowPileLength")
            {
                Source = App.PRTPrintSetInfo,
                Mode = BindingMode.TwoWay,
                UpdateSourceTrigger = UpdateSourceTrigger.Explicit
            };
            chb_Pro_PileLength.SetBinding(CheckBox.IsCheckedProperty, bPIsShowPileLength);

            //单桩--波速
            Binding bPIsShowWaveSpeed = new Binding("BPIsShowWaveSpeed")
            {
                Source = App.PRTPrintSetInfo,
                Mode = BindingMode.TwoWay,
                UpdateSourceTrigger = UpdateSourceTrigger.Explicit
            };
            chb_Pro_WaveSpeed.SetBinding(CheckBox.IsCheckedProperty, bPIsShowWaveSpeed);

            //单桩--混凝土等级
            Binding bPIsShowStrengthGrade = new Binding("BPIsShowStrengthGrade")
            {
                Source = App.PRTPrintSetInfo,
                Mode = BindingMode.TwoWay,
                UpdateSourceTrigger = UpdateSourceTrigger.Explicit
            };
            chb_Pro_StrengthGrade.SetBinding(CheckBox.IsCheckedProperty, bPIsShowStrengthGrade);

            //单桩--桩类型
            Binding bPIsShowPileType = new Binding("BPIsShowPileType")
            {
                Source = App.PRTPrintSetInfo,
                Mode = BindingMode.TwoWay,
                UpdateSourceTrigger = UpdateSourceTrigger.Explicit
            };
            chb_Pro_PileType.SetBinding(CheckBox.IsCheckedProperty, bPIsShowPileType);

            //单桩-桩径
            Binding bPIsShowPileDiameter = new Binding("BPIsShowPileDiameter")
            {
                Source = App.PRTPrintSetInfo,
                Mode = BindingMode.TwoWay,
                UpdateSourceTrigger = UpdateSourceTrigger.Explicit
            };
            chb_Pro_PileDiameter.SetBinding(CheckBox.IsCheckedProperty, bPIsShowPileDiameter);

            //单桩--日期
            Binding bPIsShowPileDate = new Binding("BPIsShowPileDate")
            {
                Source = App.PRTPrintSetInfo,
                Mode = BindingMode.TwoWay,
                UpdateSourceTrigger = UpdateSourceTrigger.Explicit
            };
            chb_Pro_TestDate.SetBinding(CheckBox.IsCheckedProperty, bPIsShowPileDate);

            //单桩--时间
            Binding bPIsShowTestTime = new Binding("BPIsShowTestTime")
            {
                Source = App.PRTPrintSetInfo,
                Mode = BindingMode.TwoWay,
                UpdateSourceTrigger = UpdateSourceTrigger.Explicit
            };
            chb_Pro_TestTime.SetBinding(CheckBox.IsCheckedProperty, bPIsShowTestTime);

            //单桩--时间滤波
            Binding bPIsShowLowPass = new Binding("BPIsShowLowPass")
            {
                Source = App.PRTPrintSetInfo,
                Mode = BindingMode.TwoWay,
                UpdateSourceTrigger = UpdateSourceTrigger.Explicit
            };
            chb_Pro_LowPass.SetBinding(CheckBox.IsCheckedProperty, bPIsShowLowPass);


            //单桩--指数放大
            Binding bPIsShowExp = new Binding("BPIsShowExp")
            {
                Source = App.PRTPrintSetInfo,
                Mode = BindingMode.TwoWay,
                UpdateSourceTrigger = UpdateSourceTrigger.Explicit
            };
            chb_Pro_Exp.SetBinding(CheckBox.IsCheckedProperty, bPIsShowExp);

            //单桩--检测仪器
            Binding bPIsShowInstrumentModel = new Binding("BPIsShowInstrumentModel")
            {
                Source = App.PRTPrintSetInfo,
                Mode = BindingMode.TwoWay,
                UpdateSourceTrigger = UpdateSourceTrigger.Explicit
            };
            chb_Pro_InstrumentModel.SetBinding(CheckBox.IsCheckedProperty, bPIsShowInstrumentModel);

            //单桩--备注
            Binding bPIsShowRemark = new Binding("BPIsShowRemark")
            {
                Source = App.PRTPrintSetInfo,
                Mode = BindingMode.TwoWay,
                UpdateSourceTrigger = UpdateSourceTrigger.Explicit
            };
            chb_Pro_Remark.SetBinding(CheckBox.IsCheckedProperty, bPIsShowRemark);


            //单桩--施工参数
            Binding bPIsShowConstructionMateria = new Binding("BPIsShowConstructionMateria")
            {
                Source = App.PRTPrintSetInfo,
                Mode = BindingMode.TwoWay,
                UpdateSourceTrigger = UpdateSourceTrigger.Explicit
            };
            chb_Pro_ConstructionMaterial.SetBinding(CheckBox.IsCheckedProperty, bPIsShowConstructionMateria);

            //单桩--显示日期
            Binding bPIsConstructionDateOrStadium = new Binding("BPIsConstructionDateOrStadium")
            {
                Source = App.PRTPrintSetInfo,
                Mode = BindingMode.TwoWay,
                UpdateSourceTrigger = UpdateSourceTrigger.Explicit
            };
            // Two radio buttons share BPIsConstructionDateOrStadium. Radio_Pro_ConstructionDate
            // shows the flag as it is, while Radio_Pro_Stadium shows it through
            // boolreversalConverter, so true checks the first button and false the second.
            // UpdateValue pushes both, the reversed one last, so the stored value is the negation
            // of Radio_Pro_Stadium's state.
            this.Radio_Pro_ConstructionDate.SetBinding(CheckBox.IsCheckedProperty, bPIsConstructionDateOrStadium);

            //单桩--显示龄期
            Binding bPIsConstructionDateOrStadium1 = new Binding("BPIsConstructionDateOrStadium")
            {
                Source = App.PRTPrintSetInfo,
                Mode = BindingMode.TwoWay,
                UpdateSourceTrigger = UpdateSourceTrigger.Explicit,
                Converter = boolreversalConverter
            };
            this.Radio_Pro_Stadium.SetBinding(CheckBox.IsCheckedProperty, bPIsConstructionDateOrStadium1);

            //单桩 -- 模拟桩
            Binding bPIsShowSimulatePile = new Binding("BPIsShowSimulatePile")
            {
                Source = App.PRTPrintSetInfo,
                Mode = BindingMode.TwoWay,
                UpdateSourceTrigger = UpdateSourceTrigger.Explicit
            };
            chb_Pro_SimulatePile.SetBinding(CheckBox.IsCheckedProperty, bPIsShowSimulatePile);

            //单桩--频谱曲线
            Binding bPIsShowSpectral = new Binding("BPIsShowSpectral")
            {
                Source = App.PRTPrintSetInfo,
                Mode = BindingMode.TwoWay,
                UpdateSourceTrigger = UpdateSourceTrigger.Explicit
            };
            chb_Pro_Spectral.SetBinding(CheckBox.IsCheckedProperty, bPIsShowSpectral);

            //单桩--桩身完整性分析
            Binding bPIsShowIntegrityAssessment = new Binding("BPIsShowIntegrityAssessment")
            {
                Source = App.PRTPrintSetInfo,
                Mode = BindingMode.TwoWay,
                UpdateSourceTrigger = UpdateSourceTrigger.Explicit
            };
            chb_Pro_IntegrityAssessment.SetBinding(CheckBox.IsCheckedProperty, bPIsShowIntegrityAssessment);

            //单桩--显示波形
            Binding bPIsShowWaveform = new Binding("BPIsShowWaveform")
            {
                Source = App.PRTPrintSetInfo,
                Mode = BindingMode.TwoWay,
                UpdateSourceTrigger = UpdateSourceTrigger.Explicit
            };
            chb_Pro_Waveform.SetBinding(CheckBox.IsCheckedProperty, bPIsShowWaveform);

            //单桩--不显示图距比
            Binding bPIsShowDrawRatio = new Binding("BPIsShowDrawRatio")
            {
                Source = App.PRTPrintSetInfo,
                Mode = BindingMode.TwoWay,
                UpdateSourceTrigger = UpdateSourceTrigger.Explicit
            };
            chb_Pro_DrawRatio.SetBinding(CheckBox.IsCheckedProperty, bPIsShowDrawRatio);

            //单桩--指标
            Binding PIsShowVmax = new Binding("PIsShowVmax")
            {
                Source = App.PRTPrintSetInfo,
                Mode = BindingMode.TwoWay,
                UpdateSourceTrigger = UpdateSourceTrigger.Explicit
            };
            chb_Pro_Vmax.SetBinding(CheckBox.IsCheckedProperty, PIsShowVmax);

            //单桩--桩顶标记（文字）
            Binding bPIsShowPileHead = new Binding("BPIsShowPileHead")
            {
                Source = App.PRTPrintSetInfo,
                Mode = BindingMode.TwoWay,
                UpdateSourceTrigger = UpdateSourceTrigger.Explicit
            };
            chb_Pro_PileHead.SetBinding(CheckBox.IsCheckedProperty, bPIsShowPileHead);


            //单桩--桩底标记（文字）
            Binding bPIsShowPileFoot = new Binding("BPIsShowPileFoot")
            {
                Source = App.PRTPrintSetInfo,
                Mode = BindingMode.TwoWay,
                UpdateSourceTrigger = UpdateSourceTrigger.Explicit
            };
            chb_Pro_PileFoot.SetBinding(CheckBox.IsCheckedProperty, bPIsShowPileFoot);

            //单桩--损伤标记
            Binding bPIsShowFlaw = new Binding("BPIsShowFlaw")
            {
                Source = App.PRTPrintSetInfo,
                Mode = BindingMode.TwoWay,
                UpdateSourceTrigger = UpdateSourceTrigger.Explicit
            };
            chb_Pro_Flaw.SetBinding(CheckBox.IsCheckedProperty, bPIsShowFlaw);

            //单桩--坐标标记
            Binding bPIsShowOrdinate = new Binding("BPIsShowOrdinate")
            {
                Source = App.PRTPrintSetInfo,
                Mode = BindingMode.TwoWay,
                UpdateSourceTrigger = UpdateSourceTrigger.Explicit
            };
            chb_Pro_Ordinate.SetBinding(CheckBox.IsCheckedProperty, bPIsShowOrdinate);

            //单桩--反射时刻标记
            Binding bPIsShowReflectionTime = new Binding("BPIsShowReflectionTime")
            {
                Source = App.PRTPrintSetInfo,
                Mode = BindingMode.TwoWay,
                UpdateSourceTrigger = UpdateSourceTrigger.Explicit
            };
            chb_Pro_ReflectionTime.SetBinding(CheckBox.IsCheckedProperty, bPIsShowReflectionTime);

            //统计--显示序列号
            Binding bSIsShowSerialNumber = new Binding("BSIsShowSerialNumber")
            {
                Source = App.PRTPrintSetInfo,
                Mode = BindingMode.TwoWay,
                UpdateSourceTrigger = UpdateSourceTrigger.Explicit
            };
            chb_Sta_SerialNumber.SetBinding(CheckBox.IsCheckedProperty, bSIsShowSerialNumber);


            //统计 --显示桩号
            Binding bSIsShowPileNum = new Binding("BSIsShowPileNum")
            {
                Source = App.PRTPrintSetInfo,
                Mode = BindingMode.TwoWay,
                UpdateSourceTrigger = UpdateSourceTrigger.Explicit
            };
            chb_Sta_PileNum.SetBinding(CheckBox.IsCheckedProperty, bSIsShowPileNum);

            //统计--显示桩长
            Binding bSIsShowPileLength = new Binding("BSIsShowPileLength")
            {
                Source = App.PRTPrintSetInfo,
                Mode = BindingMode.TwoWay,
                UpdateSourceTrigger = UpdateSourceTrigger.Explicit
            };
            chb_Sta_PileLength.SetBinding(CheckBox.IsCheckedProperty, bSIsShowPileLength);

            //统计--显示桩径
            Binding bSsShowPileDiameter = new Binding("BSsShowPileDiameter")
            {
                Source = App.PRTPrintSetInfo,
                Mode = BindingMode.TwoWay,
                UpdateSourceTrigger = UpdateSourceTrigger.Explicit
            };
            chb_Sta_PileDiameter.SetBinding(CheckBox.IsCheckedProperty, bSsShowPileDiameter);

            //统计--显示波速
            Binding bSIsShowWaveSpeed = new Binding("BSIsShowWaveSpeed")
            {
                Source = App.PRTPrintSetInfo,
                Mode = BindingMode.TwoWay,
                UpdateSourceTrigger = UpdateSourceTrigger.Explicit
            };
            chb_Sta_WaveSpeed.SetBinding(CheckBox.IsCheckedProperty, bSIsShowWaveSpeed);

            //统计--显示桩身类型
            Binding bSIsShowPileType = new Binding("BSIsShowPileType")
            {
                Source = App.PRTPrintSetInfo,
                Mode = BindingMode.TwoWay,
                UpdateSourceTrigger = UpdateSourceTrigger.Explicit
            };
            chb_Sta_PileType.SetBinding(CheckBox.IsCheckedProperty, bSIsShowPileType);

            //统计--显示综合描述
            Binding bSIsShowCompleteDescription = new Binding("BSIsShowCompleteDescription")
            {
                Source = App.PRTPrintSetInfo,
                Mode = BindingMode.TwoWay,
                UpdateSourceTrigger = UpdateSourceTrigger.Explicit
            };
            chb_Sta_CompleteDescription.SetBinding(CheckBox.IsCheckedProperty, bSIsShowCompleteDescription);

            //统计--显示日期
            Binding bSIsShowTestDate = new Binding("BSIsShowTestDate")
            {
                Source = App.PRTPrintSetInfo,
                Mode = BindingMode.TwoWay,
                UpdateSourceTrigger = UpdateSourceTrigger.Explicit
            };
            chb_Sta_TestDate.SetBinding(CheckBox.IsCheckedProperty, bSIsShowTestDate);

            //统计--显示时间
            Binding bSIsShowTestTime = new Binding("BSIsShowTestTime")
            {
                Source = App.PRTPrintSetInfo,
                Mode = BindingMode.TwoWay,
                UpdateSourceTrigger = UpdateSourceTrigger.Explicit
            };
            chb_Sta_TestTime.SetBinding(CheckBox.IsCheckedProperty, bSIsShowTestTime);

            //统计--显示扩底
            Binding bSIsShowExpandedBase = new Binding("BSIsShowExpandedBase")
            {
                Source = App.PRTPrintSetInfo,
                Mode = BindingMode.TwoWay,
                UpdateSourceTrigger = UpdateSourceTrigger.Explicit
            };
            chb_Sta_ExpandedBase.SetBinding(CheckBox.IsCheckedProperty, bSIsShowExpandedBase);

            //统计--显示强度
            Binding bSIsShowStrength = new Binding("BSIsShowStrength")
            {
                Source = App.PRTPrintSetInfo,
                Mode = BindingMode.TwoWay,
                UpdateSourceTrigger = UpdateSourceTrigger.Explicit
            };
            chb_Sta_Strength.SetBinding(CheckBox.IsCheckedProperty, bSIsShowStrength);

            //统计--显示备注
            Binding bSIsShowRemark = new Binding("BSIsShowRemark")
            {
                Source = App.PRTPrintSetInfo,
                Mode = BindingMode.TwoWay,
                UpdateSourceTrigger = UpdateSourceTrigger.Explicit
            };
            chb_Sta_Remark.SetBinding(CheckBox.IsCheckedProperty, bSIsShowRemark);

            //统计--显示施工参数
            Binding bSIsShowConstructionMaterial = new Binding("BSIsShowConstructionMaterial")
            {
                Source = App.PRTPrintSetInfo,
                Mode = BindingMode.TwoWay,
                UpdateSourceTrigger = UpdateSourceTrigger.Explicit
            };
            chb_Sta_ConstructionMaterial.SetBinding(CheckBox.IsCheckedProperty, bSIsShowConstructionMaterial);

            //统计--显示日期
            Binding bSIsConstructionDateOrStadium = new Binding("BSisConstructionDateOrStadium")
            {
                Source = App.PRTPrintSetInfo,
                Mode = BindingMode.TwoWay,
                UpdateSourceTrigger = UpdateSourceTrigger.Explicit
            };
            // Same pair pattern for BSisConstructionDateOrStadium: Radio_Sta_ReflectionTime binds
            // the flag directly and Radio_Sta_ReportTemplate binds it through the inverter.
            // UpdateValue pushes Radio_Sta_ReportTemplate last, so its reversed state is the value
            // that remains.
            this.Radio_Sta_ReflectionTime.SetBinding(CheckBox.IsCheckedProperty, bSIsConstructionDateOrStadium);

            //统计--显示龄期
            Binding bSIsConstructionDateOrStadium1 = new Binding("BSisConstructionDateOrStadium")
            {
                Source = App.PRTPrintSetInfo,
                Mode = BindingMode.TwoWay,
                UpdateSourceTrigger = UpdateSourceTrigger.Explicit,
                Converter = boolreversalConverter
            };
            this.Radio_Sta_ReportTemplate.SetBinding(CheckBox.IsCheckedProperty, bSIsConstructionDateOrStadium1);
        }


        /// <summary>
        /// 页边距设置
        /// </summary>
        private void InitalizePrintPageSet()
        {
            //页边距设置-左
            Binding pageLeftMargin = new Binding("PageLeftMargin")
            {
                Source = App.PRTPrintSetInfo,
                Mode = BindingMode.TwoWay,
                UpdateSourceTrigger = UpdateSourceTrigger.Explicit
            };
            // The margins, the start page number and the total page count use Xceed IntegerUpDown
            // controls. They are bound directly to their properties with no converter.
            XCTK_Left.SetBinding(Xceed.Wpf.Toolkit.IntegerUpDown.ValueProperty, pageLeftMargin);


            //页边距设置-上
            Binding pageUpmargin = new Binding("PageUpmargin")
            {
                Source = App.PRTPrintSetInfo,
                Mode = BindingMode.TwoWay,
                UpdateSourceTrigger = UpdateSourceTrigger.Explicit
            };
            XCTK_UP.SetBinding(Xceed.Wpf.Toolkit.IntegerUpDown.ValueProperty, pageUpmargin);


            //页边距设置-右
            Binding pageRight = new Binding("PageRightMargin")
            {
                Source = App.PRTPrintSetInfo,
                Mode = BindingMode.TwoWay,
                UpdateSourceTrigger = UpdateSourceTrigger.Explicit
            };
            XCTK_Right.SetBinding(Xceed.Wpf.Toolkit.IntegerUpDown.ValueProperty, pageRight);


            //页边距设置-下
            Binding pageDown = new Binding("PageDownMargin")
            {
                Source = App.PRTPrintSetInfo,
                Mode = BindingMode.TwoWay,
                UpdateSourceTrigger = UpdateSourceTrigger.Explicit
            };
            XCTK_Down.SetBinding(Xceed.Wpf.Toolkit.IntegerUpDown.ValueProperty, pageDown);



            //页码设置--是否打印页码
            Binding isPrintPageNumer = new Binding("IsPrintPageNumber")
            {
                Source = App.PRTPrintSetInfo,
                Mode = BindingMode.TwoWay,
                UpdateSourceTrigger = UpdateSourceTrigger.Explicit
            };
            // The page-number options are the print flag, the style index, the position index, the
            // start number and the total count. UpdateValue pushes all of them in its page
            // section.
            DYYM.SetBinding(CheckBox.IsCheckedProperty, isPrintPageNumer);

            //页码样式
            Binding YMYSCBIndex = new Binding("PageStyle")
            {
                Source = App.PRTPrintSetInfo,
                Mode = BindingMode.TwoWay,
                UpdateSourceTrigger = UpdateSourceTrigger.Explicit
            };
            YMYSCB.SetBinding(ComboBox.SelectedIndexProperty, YMYSCBIndex);


            //页码位置
            Binding YMWZCBIndex = new Binding("PageLocation")
            {
                Source = App.PRTPrintSetInfo,
                Mode = BindingMode.TwoWay,
                UpdateSourceTrigger = UpdateSourceTrigger.Explicit
            };
            YMWZCB.SetBinding(ComboBox.SelectedIndexProperty, YMWZCBIndex);

            //起始页码数
            Binding qsym = new Binding("StartPageNumber")
            {
                Source = App.PRTPrintSetInfo,
                Mode = BindingMode.TwoWay,
                UpdateSourceTrigger = UpdateSourceTrigger.Explicit
            };
            XCTK_QSYM.SetBinding(Xceed.Wpf.Toolkit.IntegerUpDown.ValueProperty, qsym);



            //总页数
            Binding zjye = new Binding("TotalPageNumber")
            {
                Source = App.PRTPrintSetInfo,
                Mode = BindingMode.TwoWay,
                UpdateSourceTrigger = UpdateSourceTrigger.Explicit
            };
            XCTK_ZJYE.SetBinding(Xceed.Wpf.Toolkit.IntegerUpDown.ValueProperty, zjye);


            //页眉标题
            Binding isHeaderTitle = new Binding("IsPrintPageHeader")
            {
                Source = App.PRTPrintSetInfo,
                Mode = BindingMode.TwoWay,
                UpdateSourceTrigger = UpdateSourceTrigger.Explicit
            };
            // The header checkbox value bound here is what InitHeaderFooter reads later in the
            // constructor to enable or disable the header fields.
            DYYMEI.SetBinding(CheckBox.IsCheckedProperty, isHeaderTitle);


            //页眉标题填充
            Binding pageHeaderTitle = new Binding("PageHeaderTitle")
            {
                Source = App.PRTPrintSetInfo,
                Mode = BindingMode.TwoWay,
                UpdateSourceTrigger = UpdateSourceTrigger.Explicit
            };
            BiaoTiTB.SetBinding(TextBox.TextProperty, pageHeaderTitle);


            //页眉字号
            Binding pageHeaderFontSize = new Binding("PageHeaderFontSize")
            {
                Source = App.PRTPrintSetInfo,
                Mode = BindingMode.TwoWay,
                UpdateSourceTrigger = UpdateSourceTrigger.Explicit
            };
            PageHeaderFootSize.SetBinding(ComboBox.SelectedIndexProperty, pageHeaderFontSize);


            //页眉标题的位置
            Binding pageHeaderTitleLocation = new Binding("PageHeaderTitleLocation")
            {
                Source = App.PRTPrintSetInfo,
                Mode = BindingMode.TwoWay,
                UpdateSourceTrigger = UpdateSourceTrigger.Explicit,
                Converter = titleLocationConvertr,
            };
            // Title positions are converted between the combo index and the stored value by
            // titleLocationConvertr, one instance shared by header and footer. The header and
            // footer fonts are not bound: Window_Loaded selects them, and UpdateValue writes the
            // selected item's text.
            BiaoTiLocation.SetBinding(ComboBox.SelectedIndexProperty, pageHeaderTitleLocation);


            //页脚标题
            Binding isFooterTitle = new Binding("IsPrintPageFooter")
            {
                Source = App.PRTPrintSetInfo,
                Mode = BindingMode.TwoWay,
                UpdateSourceTrigger = UpdateSourceTrigger.Explicit
            };
            // The footer checkbox plays the same part for the footer fields as DYYMEI does for the
            // header.
            DYYJIAO.SetBinding(CheckBox.IsCheckedProperty, isFooterTitle);


            //页脚标题填充
            Binding pageFooterTitle = new Binding("PageFooterTitle")
            {
                Source = App.PRTPrintSetInfo,
                Mode = BindingMode.TwoWay,
                UpdateSourceTrigger = UpdateSourceTrigger.Explicit
            };
            BiaoTiTB_1.SetBinding(TextBox.TextProperty, pageFooterTitle);



            //页脚字号
            Binding pageFooterFontSize = new Binding("PageFooterFontSize")
            {
                Source = App.PRTPrintSetInfo,
                Mode = BindingMode.TwoWay,
                UpdateSourceTrigger = UpdateSourceTrigger.Explicit
            };
            PageFooterSize.SetBinding(ComboBox.SelectedIndexProperty, pageFooterFontSize);


            //页脚标题的位置
            Binding pageFooterTitleLocation = new Binding("PageFooterTitleLocation")
            {
                Source = App.PRTPrintSetInfo,
                Mode = BindingMode.TwoWay,
                UpdateSourceTrigger = UpdateSourceTrigger.Explicit,
                Converter = titleLocationConvertr,
            };
            BiaoTiLocation_1.SetBinding(ComboBox.SelectedIndexProperty, pageFooterTitleLocation);
        }


        /// <summary>
        /// 线型设置
        /// </summary>
        private void InitalizePrintLinetypeSet()
        {
            //波形GroupBox
            Binding waveColor = new Binding("WaveColor")
            {
                Source = App.PRTPrintSetInfo,
                Mode = BindingMode.TwoWay,
                UpdateSourceTrigger = UpdateSourceTrigger.Explicit,
                Converter = stringToColorConvertr
            };
            // Each drawn element (wave, X, Y, zero, pile head, pile bottom, defect and analog
            // pile) gets three controls. A colour picker is bound through stringToColorConvertr,
            // so the colour is stored as a string; a line-style index and a thickness index are
            // bound directly. The style SelectionChanged handlers further down tie each thickness
            // to its style.
            XCTK_WaveColor.SetBinding(Xceed.Wpf.Toolkit.ColorPicker.SelectedColorProperty, waveColor);

            Binding int32WaveLineStyle = new Binding("Int32WaveLineStyle")
            {
                Source = App.PRTPrintSetInfo,
                Mode = BindingMode.TwoWay,
                UpdateSourceTrigger = UpdateSourceTrigger.Explicit
            };
            cmb_WaveLineStyle.SetBinding(ComboBox.SelectedIndexProperty, int32WaveLineStyle);

            Binding int32WaveLineThickness = new Binding("Int32WaveLineThickness")
            {
                Source = App.PRTPrintSetInfo,
                Mode = BindingMode.TwoWay,
                UpdateSourceTrigger = UpdateSourceTrigger.Explicit
            };
            cmb_WaveLineThickness.SetBinding(ComboBox.SelectedIndexProperty, int32WaveLineThickness);

            //绑定X轴GroupBox

            Binding xColor = new Binding("XColor")
            {
                Source = App.PRTPrintSetInfo,
                Mode = BindingMode.TwoWay,
                UpdateSourceTrigger = UpdateSourceTrigger.Explicit,
                Converter = stringToColorConvertr
            };
            XCTK_XColor.SetBinding(Xceed.Wpf.Toolkit.ColorPicker.SelectedColorProperty, xColor);

            Binding int32XLineStyle = new Binding("Int32XLineStyle")
            {
                Source = App.PRTPrintSetInfo,
                Mode = BindingMode.TwoWay,
                UpdateSourceTrigger = UpdateSourceTrigger.Explicit
            };
            cmb_XColorLineStyle.SetBinding(ComboBox.SelectedIndexProperty, int32XLineStyle);

            Binding int32XLineThickness = new Binding("Int32XLineThickness")
            {
                Source = App.PRTPrintSetInfo,
                Mode = BindingMode.TwoWay,
                UpdateSourceTrigger = UpdateSourceTrigger.Explicit
            };
            cmb_XLineThickness.SetBinding(ComboBox.SelectedIndexProperty, int32XLineThickness);
            //绑定Y轴GroupBox
            Binding yColor = new Binding("YColor")
            {
                Source = App.PRTPrintSetInfo,
                Mode = BindingMode.TwoWay,
                UpdateSourceTrigger = UpdateSourceTrigger.Explicit,
                Converter = stringToColorConvertr
            };
            XCTK_YColor.SetBinding(Xceed.Wpf.Toolkit.ColorPicker.SelectedColorProperty, yColor);

            Binding int32YLineStyle = new Binding("Int32YLineStyle")
            {
                Source = App.PRTPrintSetInfo,
                Mode = BindingMode.TwoWay,
                UpdateSourceTrigger = UpdateSourceTrigger.Explicit
            };
            cmb_YLineStyle.SetBinding(ComboBox.SelectedIndexProperty, int32YLineStyle);

            Binding int32YLineThickness = new Binding("Int32YLineThickness")
            {
                Source = App.PRTPrintSetInfo,
                Mode = BindingMode.TwoWay,
                UpdateSourceTrigger = UpdateSourceTrigger.Explicit
            };
            cmb_YLineThickness.SetBinding(ComboBox.SelectedIndexProperty, int32YLineThickness);

            //绑定零线GroupBox
            Binding zeroColor = new Binding("ZeroColor")
            {
                Source = App.PRTPrintSetInfo,
                Mode = BindingMode.TwoWay,
                UpdateSourceTrigger = UpdateSourceTrigger.Explicit,
                Converter = stringToColorConvertr
            };
            XCTK_ZeroColor.SetBinding(Xceed.Wpf.Toolkit.ColorPicker.SelectedColorProperty, zeroColor);

            Binding int32ZeroLineStyle = new Binding("Int32ZeroLineStyle")
            {
                Source = App.PRTPrintSetInfo,
                Mode = BindingMode.TwoWay,
                UpdateSourceTrigger = UpdateSourceTrigger.Explicit
            };
            cmb_ZeroLineStyle.SetBinding(ComboBox.SelectedIndexProperty, int32ZeroLineStyle);

            Binding int32ZeroLineThickness = new Binding("Int32ZeroLineThickness")
            {
                Source = App.PRTPrintSetInfo,
                Mode = BindingMode.TwoWay,
                UpdateSourceTrigger = UpdateSourceTrigger.Explicit
            };
            cmb_ZeroLineThickness.SetBinding(ComboBox.SelectedIndexProperty, int32ZeroLineThickness);

            //绑定桩顶线GroupBox
            Binding pileHeadColor = new Binding("PileHeadColor")
            {
                Source = App.PRTPrintSetInfo,
                Mode = BindingMode.TwoWay,
                UpdateSourceTrigger = UpdateSourceTrigger.Explicit,
                Converter = stringToColorConvertr
            };
            XCTK_PileHeadColor.SetBinding(Xceed.Wpf.Toolkit.ColorPicker.SelectedColorProperty, pileHeadColor);

            Binding int32PileHeadLineStyle = new Binding("Int32PileHeadLineStyle")
            {
                Source = App.PRTPrintSetInfo,
                Mode = BindingMode.TwoWay,
                UpdateSourceTrigger = UpdateSourceTrigger.Explicit
            };
            cmb_PileHeadLineStyle.SetBinding(ComboBox.SelectedIndexProperty, int32PileHeadLineStyle);


            Binding int32PileHeadLineThickness = new Binding("Int32PileHeadLineThickness")
            {
                Source = App.PRTPrintSetInfo,
                Mode = BindingMode.TwoWay,
                UpdateSourceTrigger = UpdateSourceTrigger.Explicit
            };
            cmb_PileHeadLineThickness.SetBinding(ComboBox.SelectedIndexProperty, int32PileHeadLineThickness);

            //绑定桩底线GroupBox
            Binding pileBottomColor = new Binding("PileBottomColor")
            {
                Source = App.PRTPrintSetInfo,
                Mode = BindingMode.TwoWay,
                UpdateSourceTrigger = UpdateSourceTrigger.Explicit,
                Converter = stringToColorConvertr
            };
            XCTK_PileBottomColor.SetBinding(Xceed.Wpf.Toolkit.ColorPicker.SelectedColorProperty, pileBottomColor);

            Binding int32PileBottomLineStyle = new Binding("Int32PileBottomLineStyle")
            {
                Source = App.PRTPrintSetInfo,
                Mode = BindingMode.TwoWay,
                UpdateSourceTrigger = UpdateSourceTrigger.Explicit
            };
            cmb_PileBottomLineStyle.SetBinding(ComboBox.SelectedIndexProperty, int32PileBottomLineStyle);

            Binding int32PileBottomLineThickness = new Binding("Int32PileBottomLineThickness")
            {
                Source = App.PRTPrintSetInfo,
                Mode = BindingMode.TwoWay,
                UpdateSourceTrigger = UpdateSourceTrigger.Explicit
            };
            cmb_PileBottomLineThickness.SetBinding(ComboBox.SelectedIndexProperty, int32PileBottomLineThickness);


            //绑定缺陷线GroupBox
            Binding defectColor = new Binding("DefectColor")
            {
                Source = App.PRTPrintSetInfo,
                Mode = BindingMode.TwoWay,
                UpdateSourceTrigger = UpdateSourceTrigger.Explicit,

                Converter = stringToColorConvertr
            };
            XCTK_DefectColor.SetBinding(Xceed.Wpf.Toolkit.ColorPicker.SelectedColorProperty, defectColor);

            Binding int32DefectLineStyle = new Binding("Int32DefectLineStyle")
            {
                Source = App.PRTPrintSetInfo,
                Mode = BindingMode.TwoWay,
                UpdateSourceTrigger = UpdateSourceTrigger.Explicit
            };
            cmb_DefectLineStyle.SetBinding(ComboBox.SelectedIndexProperty, int32DefectLineStyle);

            Binding int32DefectLineThickness = new Binding("Int32DefectLineThickness")
            {
                Source = App.PRTPrintSetInfo,
                Mode = BindingMode.TwoWay,
                UpdateSourceTrigger = UpdateSourceTrigger.Explicit
            };
            cmb_DefectLineThickness.SetBinding(ComboBox.SelectedIndexProperty, int32DefectLineThickness);
            //绑定模拟桩GroupBox
            Binding analogPileColor = new Binding("AnalogPileColor")
            {
                Source = App.PRTPrintSetInfo,
                Mode = BindingMode.TwoWay,
                UpdateSourceTrigger = UpdateSourceTrigger.Explicit,
                Converter = stringToColorConvertr
            };
            XCTK_AnalogPileColor.SetBinding(Xceed.Wpf.Toolkit.ColorPicker.SelectedColorProperty, analogPileColor);


            Binding int32AnalogPileLineStyle = new Binding("Int32AnalogPileLineStyle")
            {
                Source = App.PRTPrintSetInfo,
                Mode = BindingMode.TwoWay,
                UpdateSourceTrigger = UpdateSourceTrigger.Explicit
            };
            cmb_AnalogPileLineStyle.SetBinding(ComboBox.SelectedIndexProperty, int32AnalogPileLineStyle);

            Binding int32AnalogPileLineThickness = new Binding("Int32AnalogPileLineThickness")
            {
                Source = App.PRTPrintSetInfo,
                Mode = BindingMode.TwoWay,
                UpdateSourceTrigger = UpdateSourceTrigger.Explicit
            };
            cmb_AnalogPileLineThickness.SetBinding(ComboBox.SelectedIndexProperty, int32AnalogPileLineThickness);

            //绑定平滑波形checkbox
            Binding allowSmoothWaveform = new Binding("Int32AllowSmoothWaveform")
            {
                Source = App.PRTPrintSetInfo,
                Mode = BindingMode.TwoWay,
                UpdateSourceTrigger = UpdateSourceTrigger.Explicit
            };
            chb_AllowSmoothWaveform.SetBinding(CheckBox.IsCheckedProperty, allowSmoothWaveform);

            //绑定取色器的RecentColors(由于其他的取色器的色都是一样的所以说色版也是一样的)

            Binding recentClors = new Binding("RecentColors")
            {
                Source = App.PRTJSONIni,
                Mode = BindingMode.TwoWay,
                UpdateSourceTrigger = UpdateSourceTrigger.PropertyChanged
            };
            // Unlike every other binding here, RecentColors comes from App.PRTJSONIni and updates
            // its source on PropertyChanged. A change of a picker's RecentColors property
            // therefore reaches the source at once, without waiting for OK. One Binding object
            // feeds all eight pickers, so they are all bound to the same source property.
            XCTK_WaveColor.SetBinding(Xceed.Wpf.Toolkit.ColorPicker.RecentColorsProperty, recentClors);
            XCTK_XColor.SetBinding(Xceed.Wpf.Toolkit.ColorPicker.RecentColorsProperty, recentClors);
            XCTK_YColor.SetBinding(Xceed.Wpf.Toolkit.ColorPicker.RecentColorsProperty, recentClors);
            XCTK_ZeroColor.SetBinding(Xceed.Wpf.Toolkit.ColorPicker.RecentColorsProperty, recentClors);
            XCTK_PileHeadColor.SetBinding(Xceed.Wpf.Toolkit.ColorPicker.RecentColorsProperty, recentClors);
            XCTK_PileBottomColor.SetBinding(Xceed.Wpf.Toolkit.ColorPicker.RecentColorsProperty, recentClors);
            XCTK_DefectColor.SetBinding(Xceed.Wpf.Toolkit.ColorPicker.RecentColorsProperty, recentClors);
            XCTK_AnalogPileColor.SetBinding(Xceed.Wpf.Toolkit.ColorPicker.RecentColorsProperty, recentClors);
        }


        #endregion //绑定数据


        #region 按钮组_确定与取消

        /// <summary>
        /// “确定”按钮事件
        /// </summary>
        private void OkBtnClick(object sender, RoutedEventArgs e)
        {
            // Saves in a fixed order. UpdateValue first copies every control into
            // App.PRTPrintSetInfo and App.PRTPrintMessageChange, and only then is WritePrintConfig
            // called. In export mode the export manager then receives the report-info changes, and
            // for a single report SetLDataNode is called as well. UpdateValue reads the selected
            // items of the two font combo boxes, so those boxes, filled in Window_Loaded, must
            // have a selection by then.
            UpdateValue();
            App.PRTJSONIni.WritePrintConfig();
            if (App.PRTCurrentEWindowDefine == EWindowDefine.Export)
            {
                App.PRTExportDataMng.SetPrintSetMessageChangeValue();
                if (App.PRTCurrentEReportType == EReportType.SingleReprot)
                {
                    App.PRTExportDataMng.SetLDataNode();
                }
            }
            // The log entry is written only after every step above has returned; the window closes
            // last.
            LogHelper.WriteLog(string.Format("打印设置保存成功"));
            this.Close();
        }


        /// <summary>
        /// 更新值
        /// </summary>
        private void UpdateValue()
        {
            #region 打印样式设置
            //单桩--项目名称
            chb_Pro_ProjectName.GetBindingExpression(CheckBox.IsCheckedProperty).UpdateSource();
            //单桩--桩号
            chb_Pro_PileNum.GetBindingExpression(CheckBox.IsCheckedProperty).UpdateSource();
            //单桩--桩长
            chb_Pro_PileLength.GetBindingExpression(CheckBox.IsCheckedProperty).UpdateSource();
            //单桩--波速
            chb_Pro_WaveSpeed.GetBindingExpression(CheckBox.IsCheckedProperty).UpdateSource();
            //单桩--混凝土等级
            chb_Pro_StrengthGrade.GetBindingExpression(CheckBox.IsCheckedProperty).UpdateSource();
            //单桩-----桩类型
            chb_Pro_PileType.GetBindingExpression(CheckBox.IsCheckedProperty).UpdateSource();
            //单桩--桩径
            chb_Pro_PileDiameter.GetBindingExpression(CheckBox.IsCheckedProperty).UpdateSource();
            //单桩--日期
            chb_Pro_TestDate.GetBindingExpression(CheckBox.IsCheckedProperty).UpdateSource();
            //单桩--时间滤波
            chb_Pro_LowPass.GetBindingExpression(CheckBox.IsCheckedProperty).UpdateSource();
            //单桩--指数放大
            chb_Pro_Exp.GetBindingExpression(CheckBox.IsCheckedProperty).UpdateSource();
            //单桩--检测仪器
            chb_Pro_InstrumentModel.GetBindingExpression(CheckBox.IsCheckedProperty).UpdateSource();
            //单桩--时间 
            chb_Pro_TestTime.GetBindingExpression(CheckBox.IsCheckedProperty).UpdateSource();
            //单桩--备注
            chb_Pro_Remark.GetBindingExpression(CheckBox.IsCheckedProperty).UpdateSource();
            //单桩--施工参数
            chb_Pro_ConstructionMaterial.GetBindingExpression(CheckBox.IsCheckedProperty).UpdateSource();
            Radio_Pro_ConstructionDate.GetBindingExpression(CheckBox.IsCheckedProperty).UpdateSource();
            Radio_Pro_Stadium.GetBindingExpression(CheckBox.IsCheckedProperty).UpdateSource();
            //单桩--模拟桩
            chb_Pro_SimulatePile.GetBindingExpression(CheckBox.IsCheckedProperty).UpdateSource();
            //单桩--频谱曲线
            chb_Pro_Spectral.GetBindingExpression(CheckBox.IsCheckedProperty).UpdateSource();
            //桩--桩身完整性分析
            chb_Pro_IntegrityAssessment.GetBindingExpression(CheckBox.IsCheckedProperty).UpdateSource();
            //单桩--显示波形
            chb_Pro_Waveform.GetBindingExpression(CheckBox.IsCheckedProperty).UpdateSource();
            //单桩--不显示图距比
            chb_Pro_DrawRatio.GetBindingExpression(CheckBox.IsCheckedProperty).UpdateSource();
            //单桩--指标
            chb_Pro_Vmax.GetBindingExpression(CheckBox.IsCheckedProperty).UpdateSource();
            //单桩--桩顶标记（文字）
            chb_Pro_PileHead.GetBindingExpression(CheckBox.IsCheckedProperty).UpdateSource();
            //单桩--桩底标记（文字）
            chb_Pro_PileFoot.GetBindingExpression(CheckBox.IsCheckedProperty).UpdateSource();
            //单桩--损伤标记
            chb_Pro_Flaw.GetBindingExpression(CheckBox.IsCheckedProperty).UpdateSource();
            //单桩--坐标标记
            chb_Pro_Ordinate.GetBindingExpression(CheckBox.IsCheckedProperty).UpdateSource();
            //单桩--反射时刻标记
            chb_Pro_ReflectionTime.GetBindingExpression(CheckBox.IsCheckedProperty).UpdateSource();



            //统计--显示序列号
            chb_Sta_SerialNumber.GetBindingExpression(CheckBox.IsCheckedProperty).UpdateSource();
            //统计 --显示桩号
            chb_Sta_PileNum.GetBindingExpression(CheckBox.IsCheckedProperty).UpdateSource();
            //统计--显示桩长
            chb_Sta_PileLength.GetBindingExpression(CheckBox.IsCheckedProperty).UpdateSource();
            //统计--显示桩径
            chb_Sta_PileDiameter.GetBindingExpression(CheckBox.IsCheckedProperty).UpdateSource();
            //统计--显示波速
            chb_Sta_WaveSpeed.GetBindingExpression(CheckBox.IsCheckedProperty).UpdateSource();
            //统计--显示桩身类型
            chb_Sta_PileType.GetBindingExpression(CheckBox.IsCheckedProperty).UpdateSource();
            //统计--显示综合描述
            chb_Sta_CompleteDescription.GetBindingExpression(CheckBox.IsCheckedProperty).UpdateSource();
            //统计--显示日期
            chb_Sta_TestDate.GetBindingExpression(CheckBox.IsCheckedProperty).UpdateSource();
            //统计--显示时间
            chb_Sta_TestTime.GetBindingExpression(CheckBox.IsCheckedProperty).UpdateSource();
            //统计--显示扩底
            chb_Sta_ExpandedBase.GetBindingExpression(CheckBox.IsCheckedProperty).UpdateSource();
            //统计--显示强度
            chb_Sta_Strength.GetBindingExpression(CheckBox.IsCheckedProperty).UpdateSource();
            //统计--显示备注
            chb_Sta_Remark.GetBindingExpression(CheckBox.IsCheckedProperty).UpdateSource();
            //统计--显示施工参数
            chb_Sta_ConstructionMaterial.GetBindingExpression(CheckBox.IsCheckedProperty).UpdateSource();
            //统计--显示日期
            Radio_Sta_ReflectionTime.GetBindingExpression(CheckBox.IsCheckedProperty).UpdateSource();
            //统计--显示龄期
            Radio_Sta_ReportTemplate.GetBindingExpression(CheckBox.IsCheckedProperty).UpdateSource();


            #endregion //打印样式设置


            #region 页面设置
            //页边距设置-上
            XCTK_UP.GetBindingExpression(Xceed.Wpf.Toolkit.IntegerUpDown.ValueProperty).UpdateSource();
            //页边距设置-下
            XCTK_Down.GetBindingExpression(Xceed.Wpf.Toolkit.IntegerUpDown.ValueProperty).UpdateSource();
            //页边距设置-左
            XCTK_Left.GetBindingExpression(Xceed.Wpf.Toolkit.IntegerUpDown.ValueProperty).UpdateSource();
            //页边距设置-右
            XCTK_Right.GetBindingExpression(Xceed.Wpf.Toolkit.IntegerUpDown.ValueProperty).UpdateSource();
            //页眉标题
            DYYMEI.GetBindingExpression(CheckBox.IsCheckedProperty).UpdateSource();
            //页眉标题填充
            BiaoTiTB.GetBindingExpression(TextBox.TextProperty).UpdateSource();
            //页眉字体选择
            App.PRTPrintSetInfo.PageHeaderFont = (CBfontFamily.SelectedItem as System.Windows.Controls.ComboBoxItem).Content.ToString();
            //页眉字号
            PageHeaderFootSize.GetBindingExpression(ComboBox.SelectedIndexProperty).UpdateSource();
            //页眉标题的位置
            BiaoTiLocation.GetBindingExpression(ComboBox.SelectedIndexProperty).UpdateSource();
            //页脚标题
            DYYJIAO.GetBindingExpression(CheckBox.IsCheckedProperty).UpdateSource();
            //页脚标题填充
            BiaoTiTB_1.GetBindingExpression(TextBox.TextProperty).UpdateSource();
            //页脚字体选择
            App.PRTPrintSetInfo.PageFooterFont = (CBfootFamily2.SelectedItem as System.Windows.Controls.ComboBoxItem).Content.ToString();
            //页脚字号
            PageFooterSize.GetBindingExpression(ComboBox.SelectedIndexProperty).UpdateSource();
            //页脚标题的位置
            BiaoTiLocation_1.GetBindingExpression(ComboBox.SelectedIndexProperty).UpdateSource();



            //页码设置--是否打印页码
            DYYM.GetBindingExpression(CheckBox.IsCheckedProperty).UpdateSource();
            //页码样式
            YMYSCB.GetBindingExpression(ComboBox.SelectedIndexProperty).UpdateSource();
            //页码位置
            YMWZCB.GetBindingExpression(ComboBox.SelectedIndexProperty).UpdateSource();
            //起始页码数
            XCTK_QSYM.GetBindingExpression(Xceed.Wpf.Toolkit.IntegerUpDown.ValueProperty).UpdateSource();
            //总页数
            XCTK_ZJYE.GetBindingExpression(Xceed.Wpf.Toolkit.IntegerUpDown.ValueProperty).UpdateSource();
            #endregion //页面设置


            #region 线型设置
            //波形
            XCTK_WaveColor.GetBindingExpression(Xceed.Wpf.Toolkit.ColorPicker.SelectedColorProperty).UpdateSource();
            // Style and thickness indexes are pushed after the colour. By this point the
            // line-style handlers have already reset the thickness to index 0 for any style
            // changed to a non-solid one during this session.
            cmb_WaveLineStyle.GetBindingExpression(ComboBox.SelectedIndexProperty).UpdateSource();
            cmb_WaveLineThickness.GetBindingExpression(ComboBox.SelectedIndexProperty).UpdateSource();

            //X 轴
            XCTK_XColor.GetBindingExpression(Xceed.Wpf.Toolkit.ColorPicker.SelectedColorProperty).UpdateSource();
            cmb_XColorLineStyle.GetBindingExpression(ComboBox.SelectedIndexProperty).UpdateSource();
            cmb_XLineThickness.GetBindingExpression(ComboBox.SelectedIndexProperty).UpdateSource();

            //Y 轴
            XCTK_YColor.GetBindingExpression(Xceed.Wpf.Toolkit.ColorPicker.SelectedColorProperty).UpdateSource();
            cmb_YLineStyle.GetBindingExpression(ComboBox.SelectedIndexProperty).UpdateSource();
            cmb_YLineThickness.GetBindingExpression(ComboBox.SelectedIndexProperty).UpdateSource();

            //零线
            XCTK_ZeroColor.GetBindingExpression(Xceed.Wpf.Toolkit.ColorPicker.SelectedColorProperty).UpdateSource();
            cmb_ZeroLineStyle.GetBindingExpression(ComboBox.SelectedIndexProperty).UpdateSource();
            cmb_ZeroLineThickness.GetBindingExpression(ComboBox.SelectedIndexProperty).UpdateSource();

            //桩顶线
            XCTK_PileHeadColor.GetBindingExpression(Xceed.Wpf.Toolkit.ColorPicker.SelectedColorProperty).UpdateSource();
            cmb_PileHeadLineStyle.GetBindingExpression(ComboBox.SelectedIndexProperty).UpdateSource();
            cmb_PileHeadLineThickness.GetBindingExpression(ComboBox.SelectedIndexProperty).UpdateSource();

            //桩低线
            XCTK_PileBottomColor.GetBindingExpression(Xceed.Wpf.Toolkit.ColorPicker.SelectedColorProperty).UpdateSource();
            cmb_PileBottomLineStyle.GetBindingExpression(ComboBox.SelectedIndexProperty).UpdateSource();
            cmb_PileBottomLineThickness.GetBindingExpression(ComboBox.SelectedIndexProperty).UpdateSource();

            //缺陷线
            XCTK_DefectColor.GetBindingExpression(Xceed.Wpf.Toolkit.ColorPicker.SelectedColorProperty).UpdateSource();
            cmb_DefectLineStyle.GetBindingExpression(ComboBox.SelectedIndexProperty).UpdateSource();
            cmb_DefectLineThickness.GetBindingExpression(ComboBox.SelectedIndexProperty).UpdateSource();

            //模拟桩
            XCTK_AnalogPileColor.GetBindingExpression(Xceed.Wpf.Toolkit.ColorPicker.SelectedColorProperty).UpdateSource();
            cmb_AnalogPileLineStyle.GetBindingExpression(ComboBox.SelectedIndexProperty).UpdateSource();
            cmb_AnalogPileLineThickness.GetBindingExpression(ComboBox.SelectedIndexProperty).UpdateSource();

            //平滑波形
            chb_AllowSmoothWaveform.GetBindingExpression(CheckBox.IsCheckedProperty).UpdateSource();
            #endregion //线型设置


            #region 成果报告
            //成果报告模板语言
            App.PRTPrintSetInfo.ProjectReportTemplateFileID = Convert.ToInt32((cmb_ReportTemplate.SelectedItem as System.Windows.Controls.ComboBoxItem).Tag);

            //成果报告比例单位
            cmb_ProjectUnit.GetBindingExpression(ComboBox.SelectedIndexProperty).UpdateSource();
            //成果报告统计信息
            cmb_StatInformation2.GetBindingExpression(ComboBox.SelectedIndexProperty).UpdateSource();
            //成果报告行数
            Cmb_LineNumber.GetBindingExpression(ComboBox.SelectedIndexProperty).UpdateSource();
            //成果报告列数
            cmb_ColumnNumber.GetBindingExpression(ComboBox.SelectedIndexProperty).UpdateSource();
            //成果报告字体数字倍数
            cmb_CoefficientOfTheFont.GetBindingExpression(ComboBox.SelectedIndexProperty).UpdateSource();
            //绑定波形间距
            txt_WaveInterval.GetBindingExpression(TextBox.TextProperty).UpdateSource();


            cbo_AllowBatchExportOfSinglePilePictures.GetBindingExpression(CheckBox.IsCheckedProperty).UpdateSource();

            #endregion //成果报告


            #region 报告模板
            //单桩报告语言
            cmb_SingleReportLanguage.GetBindingExpression(ComboBox.SelectedIndexProperty).UpdateSource();
            //单桩报告比例单位
            cmb_SingleReportUnit.GetBindingExpression(ComboBox.SelectedIndexProperty).UpdateSource();
            //单桩附表信息
            cmb_StatInformation1.GetBindingExpression(ComboBox.SelectedIndexProperty).UpdateSource();

            //单桩报告模板样式
            if (cmb_SingleTemplate.SelectedIndex == 0 && cmb_SingleReportLanguage.SelectedIndex == 0)
            {
                // Rebuilds the single-report template ID from the two indexes, reversing the
                // switch in InitalizeReportTemplete: template index 1 adds 2 and language index 1
                // adds 4. For example, template 1 with language 1 gives 6. If either index is
                // neither 0 nor 1, the stored ID keeps its earlier value. The language index is
                // read after its binding was pushed, so SingleReportLanguage and the ID agree.
                App.PRTPrintSetInfo.ESingleReportTemplateFileID = 0;
            }
            else if (cmb_SingleTemplate.SelectedIndex == 1 && cmb_SingleReportLanguage.SelectedIndex == 0)
            {
                App.PRTPrintSetInfo.ESingleReportTemplateFileID = 2;
            }
            else if (cmb_SingleTemplate.SelectedIndex == 0 && cmb_SingleReportLanguage.SelectedIndex == 1)
            {
                App.PRTPrintSetInfo.ESingleReportTemplateFileID = 4;
            }
            else if (cmb_SingleTemplate.SelectedIndex == 1 && cmb_SingleReportLanguage.SelectedIndex == 1)
            {
                App.PRTPrintSetInfo.ESingleReportTemplateFileID = 6;
            }
            #endregion //报告模板



            // Report-info fields are handled last, after all print settings have been pushed.
            UpdateBindingMessageChange();
        }

        /// <summary>
        /// 更新打印报告中更改的信息
        /// </summary>
        private void UpdateBindingMessageChange()
        {
            #region 更新下拉性选择


            //判断工程名称重复
            if (!App.PRTPrintMessageChange.LstProjectName.Contains(Cmb_EngineName.Text) && !string.IsNullOrEmpty(Cmb_EngineName.Text.Trim()))
            {
                // The typed text is appended to the history only when it is not already in the
                // list and is not blank after trimming. The text is stored and compared untrimmed,
                // so "A" and "A " count as different entries.
                App.PRTPrintMessageChange.LstProjectName.Add(Cmb_EngineName.Text);
            }
            //判断多余七项 删除多余项
            if (App.PRTPrintMessageChange.LstProjectName.Count > 7)
            {
                // Trims the history to seven entries by removing from the front, where the oldest
                // names sit. The loop runs Count − 7 times: with nine entries it runs for i = 8
                // and i = 7, removing index 0 twice and leaving seven. The same rule is repeated
                // below for testing units and testing members.
                for (int i = App.PRTPrintMessageChange.LstProjectName.Count - 1; i >= 7; i--)
                {
                    App.PRTPrintMessageChange.LstProjectName.RemoveAt(0);
                }
            }

            //判断检测单位重复
            if (!App.PRTPrintMessageChange.LstTestingUnit.Contains(Cmb_TestUnit.Text) && !string.IsNullOrEmpty(Cmb_TestUnit.Text.Trim()))
            {
                App.PRTPrintMessageChange.LstTestingUnit.Add(Cmb_TestUnit.Text);
            }
            //判断多余七项 删除
            if (App.PRTPrintMessageChange.LstTestingUnit.Count > 7)
            {
                for (int i = App.PRTPrintMessageChange.LstTestingUnit.Count - 1; i >= 7; i--)
                {
                    App.PRTPrintMessageChange.LstTestingUnit.RemoveAt(0);
                }
            }

            //判断检测人员重复
            if (!App.PRTPrintMessageChange.LstTestingMember.Contains(Cmb_TestingMember.Text) && !string.IsNullOrEmpty(Cmb_TestingMember.Text.Trim()))
            {
                App.PRTPrintMessageChange.LstTestingMember.Add(Cmb_TestingMember.Text);
            }
            //判断多余七项
            if (App.PRTPrintMessageChange.LstTestingMember.Count > 7)
            {
                for (int i = App.PRTPrintMessageChange.LstTestingMember.Count - 1; i >= 7; i--)
                {
                    App.PRTPrintMessageChange.LstTestingMember.RemoveAt(0);
                }
            }
            #endregion //更新下拉性选择



            #region 设置报告信息

            //工程名称
            Chb_ProjectName.GetBindingExpression(CheckBox.IsCheckedProperty).UpdateSource();
            // The history updates above read each combo's text before these pushes. The pushes
            // then copy each override flag and its value into App.PRTPrintMessageChange.
            Cmb_EngineName.GetBindingExpression(ComboBox.TextProperty).UpdateSource();
            //检测单位
            Chb_TestUnit.GetBindingExpression(CheckBox.IsCheckedProperty).UpdateSource();
            Cmb_TestUnit.GetBindingExpression(ComboBox.TextProperty).UpdateSource();
            //检测人员
            Chb_TestingMember.GetBindingExpression(CheckBox.IsCheckedProperty).UpdateSource();
            Cmb_TestingMember.GetBindingExpression(ComboBox.TextProperty).UpdateSource();
            //检测日期
            Chb_TestDate.GetBindingExpression(CheckBox.IsCheckedProperty).UpdateSource();
            DP_TestDate.GetBindingExpression(DatePicker.SelectedDateProperty).UpdateSource();
            //检测仪器
            Chb_InstrumentModel.GetBindingExpression(CheckBox.IsCheckedProperty).UpdateSource();
            Cmb_InstrumentModel.GetBindingExpression(ComboBox.SelectedIndexProperty).UpdateSource();
            //检测标准
            Chb_TestStandard.GetBindingExpression(CheckBox.IsCheckedProperty).UpdateSource();
            Cmb_TestStandard.GetBindingExpression(ComboBox.SelectedIndexProperty).UpdateSource();
            //钢筋笼形状
            Chb_PileShape.GetBindingExpression(CheckBox.IsCheckedProperty).UpdateSource();
            Cmb_PileShape.GetBindingExpression(ComboBox.SelectedIndexProperty).UpdateSource();
            //钢筋笼直径
            Chb_PileDiameter.GetBindingExpression(CheckBox.IsCheckedProperty).UpdateSource();
            Txt_PileDiameter.GetBindingExpression(TextBox.TextProperty).UpdateSource();
            // Both diameter boxes are pushed whatever Cmb_PileShape shows, so the hidden width
            // box's value is written too.
            Txt_PileDiameterWidth.GetBindingExpression(TextBox.TextProperty).UpdateSource();
            //混凝土等级
            Chb_ConcreteGrade.GetBindingExpression(CheckBox.IsCheckedProperty).UpdateSource();
            Cmb_ConcreteGrade.GetBindingExpression(ComboBox.SelectedIndexProperty).UpdateSource();
            #endregion //设置报告信息
        }

        /// <summary>
        /// “取消”按钮事件
        /// </summary>
        private void CancelBtnClick(object sender, RoutedEventArgs e)
        {
            // Closing without pushing the bindings discards every edit, because all bindings
            // except the recent-colours one are Explicit.
            this.Close();
        }

        #endregion //按钮组_确定与取消


        #region 左侧导航菜单的选中

        /// <summary>
        /// 显示边框
        /// </summary>
        /// <param name="index"></param>
        private void ShowSelectBorder(int index)
        {
            // Highlights one entry of the left navigation. It first hides B1 to B6 and resets all
            // six tiles to the plain background with black text. The switch then shows the
            // matching B element and applies the highlight brushes for the given index. Indexes 1
            // to 6 match the G1 to G6 click handlers; any other value leaves everything in the
            // reset state. The brushes are created anew on every call.
            System.Windows.Media.SolidColorBrush blue = new System.Windows.Media.SolidColorBrush(System.Windows.Media.Color.FromRgb(203, 230, 255));
            System.Windows.Media.SolidColorBrush Orange = new System.Windows.Media.SolidColorBrush(System.Windows.Media.Color.FromRgb(39, 151, 255));
            System.Windows.Media.SolidColorBrush Nocolor = new System.Windows.Media.SolidColorBrush(System.Windows.Media.Color.FromRgb(249, 249, 249));
            System.Windows.Media.SolidColorBrush Black = new System.Windows.Media.SolidColorBrush(System.Windows.Media.Colors.Black);
            //先将所有边框至为不可见
            B1.Visibility = Visibility.Hidden;
            B2.Visibility = Visibility.Hidden;
            B3.Visibility = Visibility.Hidden;
            B4.Visibility = Visibility.Hidden;
            B5.Visibility = Visibility.Hidden;
            B6.Visibility = Visibility.Hidden;

            b_PrintStyleSet.Background = Nocolor;
            lb_PrintStyleSet.Foreground = Black;
            b_PrintPageSet.Background = Nocolor;
            lb_PrintPageSet.Foreground = Black;
            b_PrintLinetypeSet.Background = Nocolor;
            lb_PrintLinetypeSet.Foreground = Black;
            b_PrintInform.Background = Nocolor;
            lb_PrintInform.Foreground = Black;
            b_SinglePile.Background = Nocolor;
            lb_SinglePile.Foreground = Black;
            b_ProjectReport.Background = Nocolor;
            lb_ProjectReport.Foreground = Black;


            switch (index)
            {
                //打印样式设置
                case 1:
                    B1.Visibility = Visibility.Visible;
                    b_PrintStyleSet.Background = blue;
                    lb_PrintStyleSet.Foreground = Orange;
                    break;
                //页面设置
                case 2:
                    B2.Visibility = Visibility.Visible;
                    b_PrintPageSet.Background = blue;
                    lb_PrintPageSet.Foreground = Orange;
                    break;
                //线性设置
                case 3:
                    B3.Visibility = Visibility.Visible;
                    b_PrintLinetypeSet.Background = blue;
                    lb_PrintLinetypeSet.Foreground = Orange;
                    break;
                //报告信息
                case 4:
                    B4.Visibility = Visibility.Visible;
                    b_PrintInform.Background = blue;
                    lb_PrintInform.Foreground = Orange;
                    break;
                //单桩报告模块
                case 5:
                    B5.Visibility = Visibility.Visible;
                    b_SinglePile.Background = blue;
                    lb_SinglePile.Foreground = Orange;
                    break;
                //成果报告模块
                case 6:
                    // Making B6 visible is what lets Cmb_LineNumber_SelectionChanged and
                    // Txt_WaveInterval_TextChanged act; while any other index is selected, both
                    // return at once.
                    B6.Visibility = Visibility.Visible;
                    b_ProjectReport.Background = blue;
                    lb_ProjectReport.Foreground = Orange;
                    break;

                default:
                    break;
            }
        }

        //鼠标单击事件
        private void G1MouseLeftButtonDown(object sender, System.Windows.Input.MouseButtonEventArgs e)
        {
            // Each click handler selects its navigation index and marks the event handled, so the
            // click is not routed further up to parent elements.
            ShowSelectBorder(1);
            e.Handled = true;
        }

        private void G2MouseLeftButtonDown(object sender, System.Windows.Input.MouseButtonEventArgs e)
        {
            ShowSelectBorder(2);
            e.Handled = true;
        }

        private void G3MouseLeftButtonDown(object sender, System.Windows.Input.MouseButtonEventArgs e)
        {
            ShowSelectBorder(3);
            e.Handled = true;
        }

        private void G4MouseLeftButtonDown(object sender, System.Windows.Input.MouseButtonEventArgs e)
        {
            ShowSelectBorder(4);
            e.Handled = true;
        }
        private void G5MouseLeftButtonDown(object sender, System.Windows.Input.MouseButtonEventArgs e)
        {
            ShowSelectBorder(5);
            e.Handled = true;
        }

        private void G6MouseLeftButtonDown(object sender, System.Windows.Input.MouseButtonEventArgs e)
        {

            ShowSelectBorder(6);
            e.Handled = true;
        }

        /// <summary>
        /// Opens the system print dialog. Its result and the chosen printer are not read, so
        /// nothing from the dialog is stored by this window.
        /// </summary>
        private void PrintMachineSet(object sender, RoutedEventArgs e)
        {
            System.Windows.Controls.PrintDialog printDlg = new System.Windows.Controls.PrintDialog();
            printDlg.ShowDialog();
        }

        #endregion //左侧导航菜单的选中

        /// <summary>
        /// 页眉页脚等相关的字
        /// </summary>
        private void Window_Loaded(object sender, RoutedEventArgs e)
        {
            //字体选中的行数
            int zitidefaultrow = 0;
            //页眉字体的行数
            int zitiheaderrow = -1;
            //字体的脚的行数
            int zitifooterrow = -1;
            // Fills both font combo boxes with every installed family, using the family's zh-cn
            // name when it has one and its en-us name otherwise; a family with neither name is
            // skipped. Both boxes receive one item per family in the same step, so an index means
            // the same font in both. The default row is the one named "宋体" if that name is listed,
            // and row 0 otherwise.
            foreach (var items in System.Windows.Media.Fonts.SystemFontFamilies)
            { 
                string fname;
                var name = items.FamilyNames;
                if (name.ContainsKey(System.Windows.Markup.XmlLanguage.GetLanguage("zh-cn")))
                {

                    if (name.TryGetValue(System.Windows.Markup.XmlLanguage.GetLanguage("zh-cn"), out fname))
                    {
                        CBfontFamily.Items.Add(new System.Windows.Controls.ComboBoxItem() { Content = fname });
                        CBfootFamily2.Items.Add(new System.Windows.Controls.ComboBoxItem() { Content = fname });
                        // zitidefaultrow is computed from CBfootFamily2's count, which equals
                        // CBfontFamily's count because both boxes gain an item together. It is
                        // only set on the zh-cn path.
                        if (fname == "宋体")
                        {
                            zitidefaultrow = CBfootFamily2.Items.Count - 1;
                        }
                        if (fname == App.PRTPrintSetInfo.PageHeaderFont)
                        {
                            zitiheaderrow = CBfontFamily.Items.Count - 1;
                        }
                        if (fname == App.PRTPrintSetInfo.PageFooterFont)
                        {
                            zitifooterrow = CBfootFamily2.Items.Count - 1;
                        }
                    }

                }
                else
                {
                    // Fallback for families without a zh-cn name. The stored header and footer
                    // fonts are compared against the name that was actually added, so a saved font
                    // matches only under the same language name.
                    string fname2;
                    if (name.TryGetValue(System.Windows.Markup.XmlLanguage.GetLanguage("en-us"), out fname2))
                    {
                        CBfontFamily.Items.Add(new System.Windows.Controls.ComboBoxItem() { Content = fname2 });
                        CBfootFamily2.Items.Add(new System.Windows.Controls.ComboBoxItem() { Content = fname2 });
                        if (fname2 == App.PRTPrintSetInfo.PageHeaderFont)
                        {
                            zitiheaderrow = CBfontFamily.Items.Count - 1;
                        }
                        if (fname2 == App.PRTPrintSetInfo.PageFooterFont)
                        {
                            zitifooterrow = CBfootFamily2.Items.Count - 1;
                        }
                    }
                }
            }
            // Both lists start on the default row. A stored header or footer font found in the
            // list then overrides it, each box separately, so header and footer can end up on
            // different fonts.
            CBfontFamily.SelectedIndex = zitidefaultrow;
            CBfootFamily2.SelectedIndex = zitidefaultrow;
            if (zitiheaderrow != -1)
            {
                CBfontFamily.SelectedIndex = zitiheaderrow;
            }
            if (zitifooterrow != -1)
            {
                CBfootFamily2.SelectedIndex = zitifooterrow;
            }


            // Hides both report panels, then shows at most one: the single-report panel when
            // exporting a SingleReprot, or the project-report panel when exporting a
            // ProjectReport. Outside export mode both panels stay hidden.
            Grid_SingleReport.Visibility = Visibility.Hidden;
            Grid_ProjectReport.Visibility = Visibility.Hidden;

            if (App.PRTCurrentEWindowDefine == EWindowDefine.Export
                &&App.PRTCurrentEReportType == EReportType.SingleReprot)
            {
                Grid_SingleReport.Visibility = Visibility.Visible;
            }
            else if (App.PRTCurrentEWindowDefine == EWindowDefine.Export
                && App.PRTCurrentEReportType == EReportType.ProjectReport)
            {
                Grid_ProjectReport.Visibility = Visibility.Visible;
            }
        }

        //页眉取消与开启的事件
        private void DYYMEI_Checked(object sender, RoutedEventArgs e)
        {
            // Enables the four header controls when the header checkbox becomes checked, and
            // DYYMEI_Unchecked disables them. Together with InitHeaderFooter, this keeps the
            // header controls enabled exactly while the box is checked.
            if (DYYMEI.IsChecked == true)
            {
                BiaoTiTB.IsEnabled = true;
                CBfontFamily.IsEnabled = true;
                PageHeaderFootSize.IsEnabled = true;
                BiaoTiLocation.IsEnabled = true;
            }
        }

        private void DYYMEI_Unchecked(object sender, RoutedEventArgs e)
        {
            if (DYYMEI.IsChecked == false)
            {
                BiaoTiTB.IsEnabled = false;
                CBfontFamily.IsEnabled = false;
                PageHeaderFootSize.IsEnabled = false;
                BiaoTiLocation.IsEnabled = false;
            }
        }

        //页脚取消与开启的事件
        private void DYYJIAO_Checked(object sender, RoutedEventArgs e)
        {
            // Footer counterpart of the header handlers; it switches the footer title, font, size
            // and position controls together.
            if (DYYJIAO.IsChecked == true)
            {
                BiaoTiTB_1.IsEnabled = true;
                CBfootFamily2.IsEnabled = true;
                PageFooterSize.IsEnabled = true;
                BiaoTiLocation_1.IsEnabled = true;
            }
        }

        private void DYYJIAO_Unchecked(object sender, RoutedEventArgs e)
        {
            if (DYYJIAO.IsChecked == false)
            {
                BiaoTiTB_1.IsEnabled = false;
                CBfootFamily2.IsEnabled = false;
                PageFooterSize.IsEnabled = false;
                BiaoTiLocation_1.IsEnabled = false;
            }
        }

        /// <summary>
        /// 编辑模式钢筋笼形状事件
        /// </summary>
        private void Cmb_PileShape_SelectionChanged(object sender, System.Windows.Controls.SelectionChangedEventArgs e)
        {
            // RemovedItems is empty for a first selection, such as the binding setting the index
            // from -1, so only a change away from an earlier shape updates the width box. The
            // constructor handles the initial state by calling UpdatePileDiameterWidthByPileShape
            // directly.
            if (e.RemovedItems.Count > 0)
            {
                UpdatePileDiameterWidthByPileShape();
            }
        }


        /// <summary>
        /// 根据钢筋笼形状更新钢筋笼直径的样式
        /// </summary>
        private void UpdatePileDiameterWidthByPileShape()
        {
            // Index 0 hides the width box and TxtBlockProductSign, and index 1 shows them. Any
            // other index, including -1 when nothing is selected, leaves their visibility
            // unchanged.
            if (Cmb_PileShape.SelectedIndex == 0)//圆形
            {
                this.TxtBlockProductSign.Visibility = Visibility.Hidden;
                Txt_PileDiameterWidth.Visibility = Visibility.Hidden;
            }
            else if (Cmb_PileShape.SelectedIndex == 1)//方型
            {
                this.TxtBlockProductSign.Visibility = Visibility.Visible;
                Txt_PileDiameterWidth.Visibility = Visibility.Visible;
            }
        }


        /// <summary>
        /// Unchecking the statistics date also unchecks the statistics time. Checking the date
        /// again leaves the time unchecked.
        /// </summary>
        private void Chb_Sta_TestDate_Unchecked(object sender, RoutedEventArgs e)
        {
            chb_Sta_TestTime.IsChecked = false;
        }

        /// <summary>
        /// Same coupling for the single-pile date and time checkboxes.
        /// </summary>
        private void Chb_Pro_TestDate_Unchecked(object sender, RoutedEventArgs e)
        {
            chb_Pro_TestTime.IsChecked = false;
        }

        /// <summary>
        /// Rejects any typed chunk that contains a character other than a digit, '.' or '-'. For
        /// "12" the regex finds no match and the input is accepted; for "1a" it matches "a", and
        /// Handled = true drops the whole chunk. The position and count of '.' and '-' are not
        /// checked, so "1-.2" passes.
        /// </summary>
        private void OnlyNumTextInput(object sender, System.Windows.Input.TextCompositionEventArgs e)
        {
            System.Text.RegularExpressions.Regex regex = new System.Text.RegularExpressions.Regex("[^0-9.-]+");
            e.Handled = regex.IsMatch(e.Text);
        }

        /// <summary>
        /// Checks a newly chosen row count against the current wave interval. The row count is
        /// SelectedIndex + 3, and its largest allowed interval comes from DicLineNumWaveInterval.
        /// If the interval is larger, LineNumAndWaveIntervalDialog asks the user: yes lowers the
        /// interval to that maximum, and no restores the largest row count the interval allows.
        /// Example: interval 30, user picks 6 rows (index 3), maximum 20. Yes sets the text to 20;
        /// no computes GetLimitValue(30) = 4 and selects index 1.
        /// </summary>
        private void Cmb_LineNumber_SelectionChanged(object sender, System.Windows.Controls.SelectionChangedEventArgs e)
        {
            // Returns unless B6 is visible, which ShowSelectBorder(6) sets.
            if (this.B6.Visibility != System.Windows.Visibility.Visible)
                return;
            // A first selection with nothing removed, such as the one made by the binding, is not
            // checked.
            if (e.RemovedItems.Count > 0)
            {
                int temp_setLineNum = this.Cmb_LineNumber.SelectedIndex + 3;
                int temp_setWaveInterval = DicLineNumWaveInterval[temp_setLineNum];
                int temp_WaveInterval;
                // An empty box is filled with "3", the smallest interval. That assignment raises
                // TextChanged, which runs Txt_WaveInterval_TextChanged before this method
                // continues. Text that still does not parse as an int is treated as 3.
                if (this.txt_WaveInterval.Text == "")
                {
                    this.txt_WaveInterval.Text = (3.ToString());
                }
                if (!int.TryParse(this.txt_WaveInterval.Text, out temp_WaveInterval))
                {
                    temp_WaveInterval = 3;
                }
                // GetLimitValue gives the largest row count whose maximum still admits the current
                // interval. It is used only if the user declines the dialog.
                int temp_limitValue = GetLimitValue(temp_WaveInterval);
                if (temp_WaveInterval > temp_setWaveInterval)//当原始来年波形间距大于设定的波形间距 当原始波形大于此时行数能允许的最大波形间距
                {
                    // This path passes 0 to the dialog, while the text-change path passes 1.
                    // SetValue receives the interval, the row count that interval allows, the
                    // chosen row count and that row count's maximum.
                    LineNumAndWaveIntervalDialog lineNumAndWaveIntervalDialog = new LineNumAndWaveIntervalDialog(0);
                    lineNumAndWaveIntervalDialog.SetValue(temp_WaveInterval, temp_limitValue, temp_setLineNum, temp_setWaveInterval);
                    lineNumAndWaveIntervalDialog.ShowDialog();
                    if (lineNumAndWaveIntervalDialog.DialogResult == true)//对话框选择是
                    {
                        // Setting the text raises Txt_WaveInterval_TextChanged. It re-checks the
                        // new value against the same row count and finds it equal to the maximum,
                        // so it opens no second dialog.
                        this.txt_WaveInterval.Text = (DicLineNumWaveInterval[temp_setLineNum].ToString());
                    }
                    else
                    {
                        // Setting SelectedIndex raises this handler again. For interval 30 it
                        // selects 4 rows, whose maximum of 35 admits the interval, so the second
                        // pass opens no dialog.
                        this.Cmb_LineNumber.SelectedIndex = temp_limitValue - 3;

                    }
                }
            }
        }

        /// <summary>
        /// 波形间距改变事件
        /// </summary>
        private void Txt_WaveInterval_TextChanged(object sender, System.Windows.Controls.TextChangedEventArgs e)
        {
            // Same guard as the row-count handler: it returns unless B6 is visible.
            if (this.B6.Visibility != System.Windows.Visibility.Visible)
                return;
            // Normalises the text: an empty box becomes "3" (raising this handler again), anything
            // that is not an int is treated as 3, and the parsed value is written back. For
            // example, "007" becomes "7".
            if (this.txt_WaveInterval.Text == "")
            {
                this.txt_WaveInterval.Text = (3.ToString());
            }
            int temp_WaveInterval;
            if (!int.TryParse(this.txt_WaveInterval.Text, out temp_WaveInterval))
            {
                temp_WaveInterval = 3;
            }
            this.txt_WaveInterval.Text = (temp_WaveInterval.ToString());
            int temp_setLineNum = this.Cmb_LineNumber.SelectedIndex + 3;//行数
            int temp_setWaveInterval = DicLineNumWaveInterval[temp_setLineNum];//波形间距
            // Values below 3 are shown as "3" and values above 50 as "50", the two ends of
            // DicLineNumWaveInterval. The handler is detached around those writes so that setting
            // Text does not run this method again.
            if (temp_WaveInterval < 3)
            {
                this.txt_WaveInterval.TextChanged -= new System.Windows.Controls.TextChangedEventHandler(this.Txt_WaveInterval_TextChanged);
                this.txt_WaveInterval.Text = (3.ToString());
                this.txt_WaveInterval.TextChanged += new System.Windows.Controls.TextChangedEventHandler(this.Txt_WaveInterval_TextChanged);
            }
            else if (temp_WaveInterval > 50)
            {
                temp_WaveInterval = 50;
                this.txt_WaveInterval.TextChanged -= new System.Windows.Controls.TextChangedEventHandler(this.Txt_WaveInterval_TextChanged);
                this.txt_WaveInterval.Text = (50.ToString());
                this.txt_WaveInterval.TextChanged += new System.Windows.Controls.TextChangedEventHandler(this.Txt_WaveInterval_TextChanged);
            }
            int temp_limitValue = GetLimitValue(temp_WaveInterval);
            // Checks the interval against the maximum for the current row count. If it is larger,
            // LineNumAndWaveIntervalDialog asks whether to keep it: yes keeps the interval and
            // lowers the row count to GetLimitValue's result, no replaces the interval with the
            // row count's maximum. Example: 4 rows allow 35, and typing 40 gives a limit of 3. Yes
            // selects index 0 (3 rows, maximum 50); no sets the text to 35.
            if (temp_WaveInterval > temp_setWaveInterval)//当原始来年波形间距大于设定的波形间距 当原始波形大于此时行数能允许的最大波形间距
            {
                LineNumAndWaveIntervalDialog lineNumAndWaveIntervalDialog = new LineNumAndWaveIntervalDialog(1);
                lineNumAndWaveIntervalDialog.SetValue(temp_WaveInterval, temp_limitValue, temp_setLineNum, temp_setWaveInterval);
                lineNumAndWaveIntervalDialog.ShowDialog();
                if (lineNumAndWaveIntervalDialog.DialogResult == true)//对话框选择是
                {
                    this.txt_WaveInterval.Text = (temp_WaveInterval.ToString());
                    // Changing the row count raises Cmb_LineNumber_SelectionChanged, which finds
                    // the kept interval within the new row count's maximum.
                    this.Cmb_LineNumber.SelectedIndex = temp_limitValue - 3;
                }
                else
                {
                    this.txt_WaveInterval.Text = (temp_setWaveInterval.ToString());
                }
            }
            // Moves the caret after the last character once the rewrites above are done.
            this.txt_WaveInterval.SelectionStart = this.txt_WaveInterval.Text.Length;
        }

        /// <summary>
        /// Finds the largest row count whose maximum interval still covers iWaveInterval. It
        /// returns the i in 3…9 with DicLineNumWaveInterval[i+1] &lt; iWaveInterval ≤
        /// DicLineNumWaveInterval[i]. With the table 3→50 … 10→8, an interval of 30 lies in (25,
        /// 35] and gives 4, and 12 lies in (10, 12] and gives 8. Any interval of 8 or less falls
        /// through to 10. Callers subtract 3 to get the combo index.
        /// </summary>
        private int GetLimitValue(int iWaveInterval)
        {
            for (int i = 3; i < 10; i++)
            {
                if (iWaveInterval <= DicLineNumWaveInterval[i] && iWaveInterval > DicLineNumWaveInterval[i + 1])
                {
                    return i;
                }
            }
            return 10;
        }

        //页面KeyDown事件
        private void Window_KeyDown(object sender, System.Windows.Input.KeyEventArgs e)
        {
            // Enter runs the OK path and Escape the Cancel path, passing null sender and args
            // because neither handler reads them. In WPF, Key.Enter and Key.Return have the same
            // value, so the second test repeats the first.
            if (e.Key == System.Windows.Input.Key.Enter || e.Key == System.Windows.Input.Key.Return)
            {
                this.OkBtnClick(null, null);
            }
            if (e.Key == System.Windows.Input.Key.Escape)
            {
                this.CancelBtnClick(null, null);
            }
        }


        /// <summary>
        /// When the newly selected colour is already in the recent list, moves that entry to the
        /// end and keeps its name. A colour that is not in the list leaves the list unchanged here.
        /// The pickers' RecentColors are all bound to the same App.PRTJSONIni.RecentColors
        /// property.
        /// </summary>
        private void ISRecentColorsHasColor(System.Collections.ObjectModel.ObservableCollection<Xceed.Wpf.Toolkit.ColorItem> recentColors, System.Windows.Media.Color? selectedColor)
        {
            for (int index = 0; index < recentColors.Count; index++)
            {
                if (recentColors[index].Color == selectedColor)
                {
                    string colorName = recentColors[index].Name;
                    recentColors.RemoveAt(index);
                    recentColors.Add(new Xceed.Wpf.Toolkit.ColorItem(selectedColor, colorName));
                }
            }
        }


        //XCTK_WaveColor取色器SelectedColorChanged事件
        private void XCTK_WaveColor_SelectedColorChanged(object sender, RoutedPropertyChangedEventArgs<System.Windows.Media.Color?> e)
        {
            // Each picker's SelectedColorChanged handler passes its own recent list and its own
            // selected colour to ISRecentColorsHasColor.
            ISRecentColorsHasColor(XCTK_WaveColor.RecentColors, XCTK_WaveColor.SelectedColor);
        }

        private void XCTK_XColor_SelectedColorChanged(object sender, RoutedPropertyChangedEventArgs<System.Windows.Media.Color?> e)
        {
            ISRecentColorsHasColor(XCTK_XColor.RecentColors, XCTK_XColor.SelectedColor);
        }

        private void XCTK_YColor_SelectedColorChanged(object sender, RoutedPropertyChangedEventArgs<System.Windows.Media.Color?> e)
        {
            ISRecentColorsHasColor(XCTK_YColor.RecentColors, XCTK_YColor.SelectedColor);
        }

        private void XCTK_ZeroColor_SelectedColorChanged(object sender, RoutedPropertyChangedEventArgs<System.Windows.Media.Color?> e)
        {
            ISRecentColorsHasColor(XCTK_ZeroColor.RecentColors, XCTK_ZeroColor.SelectedColor);
        }

        private void XCTK_PileHeadColor_SelectedColorChanged(object sender, RoutedPropertyChangedEventArgs<System.Windows.Media.Color?> e)
        {
            ISRecentColorsHasColor(XCTK_PileHeadColor.RecentColors, XCTK_PileHeadColor.SelectedColor);
        }

        private void XCTK_PileBottomColor_SelectedColorChanged(object sender, RoutedPropertyChangedEventArgs<System.Windows.Media.Color?> e)
        {
            ISRecentColorsHasColor(XCTK_PileBottomColor.RecentColors, XCTK_PileBottomColor.SelectedColor);
        }

        private void XCTK_DefectColor_SelectedColorChanged(object sender, RoutedPropertyChangedEventArgs<System.Windows.Media.Color?> e)
        {
            ISRecentColorsHasColor(XCTK_DefectColor.RecentColors, XCTK_DefectColor.SelectedColor);
        }

        private void XCTK_AnalogPileColor_SelectedColorChanged(object sender, RoutedPropertyChangedEventArgs<System.Windows.Media.Color?> e)
        {
            ISRecentColorsHasColor(XCTK_AnalogPileColor.RecentColors, XCTK_AnalogPileColor.SelectedColor);
        }



        /// <summary>
        /// Keeps the wave line width consistent with its style. A style index above 0 forces width
        /// index 0, shows the message if the width had to change, and disables the width box; style
        /// index 0 enables it again. The RemovedItems test skips a first selection, so a style
        /// loaded by the binding does not change the width box until the style itself is changed.
        /// </summary>
        private void Cmb_WaveLineStyle_SelectionChanged(object sender, System.Windows.Controls.SelectionChangedEventArgs e)
        {
            if (e.RemovedItems.Count > 0)
            {
                if (cmb_WaveLineStyle.SelectedIndex > 0)
                {
                    if (cmb_WaveLineThickness.SelectedIndex != 0)
                    {
                        System.Windows.MessageBox.Show("线型为非实线时，线宽只能为1！", null, System.Windows.MessageBoxButton.OK, System.Windows.MessageBoxImage.Asterisk);
                        cmb_WaveLineThickness.SelectedIndex = 0;
                    }
                    cmb_WaveLineThickness.IsEnabled = false;
                }
                else
                {
                    cmb_WaveLineThickness.IsEnabled = true;
                }
            }
        }


        /// <summary>
        /// Same rule for the X-axis style/width pair.
        /// </summary>
        private void Cmb_XColorLineStyle_SelectionChanged(object sender, System.Windows.Controls.SelectionChangedEventArgs e)
        {
            if (e.RemovedItems.Count > 0)
            {
                if (cmb_XColorLineStyle.SelectedIndex > 0)
                {
                    if (cmb_XLineThickness.SelectedIndex != 0)
                    {
                        System.Windows.MessageBox.Show("线型为非实线时，线宽只能为1！", null,
                            System.Windows.MessageBoxButton.OK, System.Windows.MessageBoxImage.Asterisk);
                        cmb_XLineThickness.SelectedIndex = 0;
                    }
                    cmb_XLineThickness.IsEnabled = false;
                }
                else
                {
                    cmb_XLineThickness.IsEnabled = true;
                }
            }
        }

        /// <summary>
        /// Same rule for the Y-axis pair; the handlers that follow repeat it for the zero, pile
        /// head, pile bottom, defect and analog pile pairs, each on its own two combo boxes.
        /// </summary>
        private void Cmb_YLineStyle_SelectionChanged(object sender, System.Windows.Controls.SelectionChangedEventArgs e)
        {
            if (e.RemovedItems.Count > 0)
            {
                if (cmb_YLineStyle.SelectedIndex > 0)
                {
                    if (cmb_YLineThickness.SelectedIndex != 0)
                    {
                        System.Windows.MessageBox.Show("线型为非实线时，线宽只能为1！", null,
                            System.Windows.MessageBoxButton.OK, System.Windows.MessageBoxImage.Asterisk);
                        cmb_YLineThickness.SelectedIndex = 0;
                    }
                    cmb_YLineThickness.IsEnabled = false;
                }
                else
                {
                    cmb_YLineThickness.IsEnabled = true;
                }
            }
        }

        private void Cmb_ZeroLineStyle_SelectionChanged(object sender, System.Windows.Controls.SelectionChangedEventArgs e)
        {
            if (e.RemovedItems.Count > 0)
            {
                if (cmb_ZeroLineStyle.SelectedIndex > 0)
                {
                    if (cmb_ZeroLineThickness.SelectedIndex != 0)
                    {
                        System.Windows.MessageBox.Show("线型为非实线时，线宽只能为1！", null,
                            System.Windows.MessageBoxButton.OK, System.Windows.MessageBoxImage.Asterisk);
                        cmb_ZeroLineThickness.SelectedIndex = 0;
                    }
                    cmb_ZeroLineThickness.IsEnabled = false;
                }
                else
                {
                    cmb_ZeroLineThickness.IsEnabled = true;
                }
            }
        }

        private void Cmb_PileHeadLineStyle_SelectionChanged(object sender, System.Windows.Controls.SelectionChangedEventArgs e)
        {
            if (e.RemovedItems.Count > 0)
            {
                if (cmb_PileHeadLineStyle.SelectedIndex > 0)
                {
                    if (cmb_PileHeadLineThickness.SelectedIndex != 0)
                    {
                        System.Windows.MessageBox.Show("线型为非实线时，线宽只能为1！", null,
                            System.Windows.MessageBoxButton.OK, System.Windows.MessageBoxImage.Asterisk);
                        cmb_PileHeadLineThickness.SelectedIndex = 0;
                    }
                    cmb_PileHeadLineThickness.IsEnabled = false;
                }
                else
                {
                    cmb_PileHeadLineThickness.IsEnabled = true;
                }
            }
        }

        private void Cmb_PileBottomLineStyle_SelectionChanged(object sender, System.Windows.Controls.SelectionChangedEventArgs e)
        {
            if (e.RemovedItems.Count > 0)
            {
                if (cmb_PileBottomLineStyle.SelectedIndex > 0)
                {
                    if (cmb_PileBottomLineThickness.SelectedIndex != 0)
                    {
                        System.Windows.MessageBox.Show("线型为非实线时，线宽只能为1！", null,
                            System.Windows.MessageBoxButton.OK, System.Windows.MessageBoxImage.Asterisk);
                        cmb_PileBottomLineThickness.SelectedIndex = 0;
                    }
                    cmb_PileBottomLineThickness.IsEnabled = false;
                }
                else
                {
                    cmb_PileBottomLineThickness.IsEnabled = true;
                }
            }
        }

        private void Cmb_DefectLineStyle_SelectionChanged(object sender, System.Windows.Controls.SelectionChangedEventArgs e)
        {
            if (e.RemovedItems.Count > 0)
            {
                if (cmb_DefectLineStyle.SelectedIndex > 0)
                {
                    if (cmb_DefectLineThickness.SelectedIndex != 0)
                    {
                        System.Windows.MessageBox.Show("线型为非实线时，线宽只能为1！", null,
                            System.Windows.MessageBoxButton.OK, System.Windows.MessageBoxImage.Asterisk);
                        cmb_DefectLineThickness.SelectedIndex = 0;
                    }
                    cmb_DefectLineThickness.IsEnabled = false;
                }
                else
                {
                    cmb_DefectLineThickness.IsEnabled = true;
                }
            }
        }

        private void Cmb_AnalogPileLineStyle_SelectionChanged(object sender, System.Windows.Controls.SelectionChangedEventArgs e)
        {
            if (e.RemovedItems.Count > 0)
            {
                if (cmb_AnalogPileLineStyle.SelectedIndex > 0)
                {
                    if (cmb_AnalogPileLineThickness.SelectedIndex != 0)
                    {
                        System.Windows.MessageBox.Show("线型为非实线时，线宽只能为1！", null,
                            System.Windows.MessageBoxButton.OK, System.Windows.MessageBoxImage.Asterisk);
                        cmb_AnalogPileLineThickness.SelectedIndex = 0;
                    }
                    cmb_AnalogPileLineThickness.IsEnabled = false;
                }
                else
                {
                    cmb_AnalogPileLineThickness.IsEnabled = true;
                }
            }
        }

        /// <summary>
        /// Unchecking the coordinate marks also unchecks chb_Pro_Vmax. Checking the coordinate
        /// marks again leaves Vmax unchecked.
        /// </summary>
        private void Chb_Pro_Ordinate_Unchecked(object sender, RoutedEventArgs e)
        {
            chb_Pro_Vmax.IsChecked = false;
        }
    }
}
