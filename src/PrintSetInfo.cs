/*
 * Holds report print and export settings as one object that WPF views can bind to. Each public
 * property keeps its value in a private field. Its setter stores a new value and raises
 * PropertyChanged only when the value differs from the stored one, so bound controls refresh only
 * on real changes. The settings cover which items a report shows, page margins, header, footer and
 * page numbering, and the color, style and thickness of each drawn line. SetValue copies another
 * instance into this one, mostly by writing fields directly so that no events fire, while the
 * curve settings go through their setters and do notify.
 */
using System.ComponentModel;
using System.Collections.ObjectModel;
using Xceed.Wpf.Toolkit;
using System.Collections.Generic;
using System.Windows.Media;
using System.Windows;



namespace GARNOMEX
{
    /// <summary>
    /// AnonymousType = true tells XmlSerializer to treat this type as an anonymous schema type with
    /// no type name of its own. The serializer builds an instance through the implicit
    /// parameterless constructor, so every field initializer below runs first. Stored values then
    /// replace them through the public setters, and a setting absent from the XML keeps its
    /// initializer value.
    /// </summary>
    [System.Xml.Serialization.XmlType(AnonymousType = true)]
    public class PrintSetInfo : INotifyPropertyChanged
    {
        #region 属性定义

        /// <summary>
        /// 信息统计 // 报告，注入，柱状 ，单柱对比 
        /// 0 综合 1 报告控制值 2 注入量 3 进入桩身量 4 直径 5 控制值柱状图
        /// </summary>
        private int m_StatInformation;
        /// <summary>
        /// The field has no initializer, so a new instance starts at 0, the type default. Each
        /// property with a backing field shares this setter shape: compare, store, then notify.
        /// Writing 3 while 3 is already held changes nothing and raises no event.
        /// </summary>
        public int StatInformation
        {
            get
            {
                return m_StatInformation;
            }
            set
            {
                // Skipping equal values stops a two-way binding from echoing the same value back
                // as a change, and it spares PropertyChanged handlers needless work.
                if (value != m_StatInformation)
                {
                    m_StatInformation = value;
                    // The string must spell the property name exactly, because WPF bindings match
                    // PropertyChanged by name. A misspelled string would leave bound controls
                    // showing the old value while the field already holds the new one.
                    OnPropertyChanged("StatInformation");
                }
            }
        }

        /// <summary>
        /// 默认打印尺寸单位
        /// </summary>
        private int m_SingleScaleUnit;
        /// <summary>
        /// Besides notifying, this setter may also flag a curve held by the main window for
        /// redrawing. No other setter in this class does that.
        /// </summary>
        public int SingleScaleUnit
        {
            get
            {
                return m_SingleScaleUnit;
            }
            set
            {
                if (value != m_SingleScaleUnit)
                {
                    m_SingleScaleUnit = value;
                    // Handlers of PropertyChanged run before the redraw flag is set below, so they
                    // still see the flag as it was before this change.
                    OnPropertyChanged("SingleScaleUnit");
                    // A unit change marks the export curve for redrawing only when the print
                    // window is in export mode. The path runs through the application's main
                    // window, so that window must be a MainWindow with myReportView,
                    // ReportRightMessage and ExportPRTCurve all in place. SetValue writes
                    // m_SingleScaleUnit directly, so a copy that changes the unit sets no redraw
                    // flag.
                    if (App.PRTCurrentEWindowDefine == EWindowDefine.Export)
                    {
                        (System.Windows.Application.Current.MainWindow as MainWindow).myReportView.ReportRightMessage.ExportPRTCurve.IsReDraw = true;
                    }
                }
            }
        }

        /// <summary>
        /// 打印语言
        /// </summary>
        private int m_SingleReportLanguage;
        /// <summary>
        /// Starts at 0 and accepts any int. This class stores the number unchanged, so what each
        /// value stands for is decided where it is used.
        /// </summary>
        public int SingleReportLanguage
        {
            get
            {
                return m_SingleReportLanguage;
            }
            set
            {
                if (value != m_SingleReportLanguage)
                {
                    m_SingleReportLanguage = value;
                    OnPropertyChanged("SingleReportLanguage");
                }
            }
        }

        /// <summary>
        /// 工程报告图片行数
        /// </summary>
        private int m_ProjectLineNumber = 2;
        /// <summary>
        /// ProjectLineNumber starts at 2 while ProjectColumnNumber starts at 0. Neither setter
        /// checks its range, so zero or negative counts are stored and announced like any other
        /// value.
        /// </summary>
        public int ProjectLineNumber
        {
            get
            {
                return m_ProjectLineNumber;
            }
            set
            {
                if (value != m_ProjectLineNumber)
                {
                    m_ProjectLineNumber = value;
                    OnPropertyChanged("ProjectLineNumber");
                }
            }
        }

        /// <summary>
        /// 工程打印图片列数
        /// </summary>
        private int m_ProjectColumnNumber;
        /// <summary>
        /// SetValue copies this and the other project report settings straight into their fields.
        /// After a copy, no PropertyChanged is raised for them, and controls bound to them are not
        /// told of the new values.
        /// </summary>
        public int ProjectColumnNumber
        {
            get
            {
                return m_ProjectColumnNumber;
            }
            set
            {
                if (value != m_ProjectColumnNumber)
                {
                    m_ProjectColumnNumber = value;
                    OnPropertyChanged("ProjectColumnNumber");
                }
            }
        }

        /// <summary>
        /// 工程报告尺寸单位
        /// </summary>
        private int m_ProjectScaleUnit;
        /// <summary>
        /// This is separate from SingleScaleUnit: changing this unit only notifies and never marks
        /// the export curve for redrawing.
        /// </summary>
        public int ProjectScaleUnit
        {
            get
            {
                return m_ProjectScaleUnit;
            }
            set
            {
                if (value != m_ProjectScaleUnit)
                {
                    m_ProjectScaleUnit = value;
                    OnPropertyChanged("ProjectScaleUnit");
                }
            }
        }

        /// <summary>
        /// 工程报告字体量度系数
        /// </summary>
        private int m_ProjectCoefficientOfTheFont = 5;
        /// <summary>
        /// Defaults to 5. It is stored as a whole number like the other project report settings,
        /// and any font scaling based on it happens where it is read.
        /// </summary>
        public int ProjectCoefficientOfTheFont
        {
            get
            {
                return m_ProjectCoefficientOfTheFont;
            }
            set
            {
                if (value != m_ProjectCoefficientOfTheFont)
                {
                    m_ProjectCoefficientOfTheFont = value;
                    OnPropertyChanged("ProjectCoefficientOfTheFont");
                }
            }
        }

        /// <summary>
        /// 工程报告图间距
        /// </summary>
        private int m_ProjectWaveInterval = 3;
        /// <summary>
        /// Defaults to 3. Like the row and column counts, it accepts any int without a range check.
        /// </summary>
        public int ProjectWaveInterval
        {
            get
            {
                return m_ProjectWaveInterval;
            }
            set
            {
                if (value != m_ProjectWaveInterval)
                {
                    m_ProjectWaveInterval = value;
                    OnPropertyChanged("ProjectWaveInterval");
                }
            }
        }

        /// <summary>
        /// 工程报告允许批量打印单桩图片
        /// </summary>
        private bool m_IsAllowBatchExportOfSinglePilePictures;
        /// <summary>
        /// This is a plain bool, unlike the bool? display switches that follow. It can only be on
        /// or off, and a new instance starts with it off.
        /// </summary>
        public bool IsAllowBatchExportOfSinglePilePictures
        {
            get
            {
                return m_IsAllowBatchExportOfSinglePilePictures;
            }
            set
            {
                if (value != m_IsAllowBatchExportOfSinglePilePictures)
                {
                    m_IsAllowBatchExportOfSinglePilePictures = value;
                    OnPropertyChanged("IsAllowBatchExportOfSinglePilePictures");
                }
            }
        }

        /// <summary>
        /// 工程名称
        /// </summary>
        private bool? m_PIsShowProjectName = false;
        /// <summary>
        /// The display switches from here on are bool?, which lets them bind to three-state check
        /// boxes whose third state is null. Each default is set in its field initializer, and this
        /// one starts false.
        /// </summary>
        public bool? BPIsShowProjectName
        {
            get
            {
                return m_PIsShowProjectName;
            }
            set
            {
                // The lifted != also compares null. Storing null over false counts as a change and
                // notifies, while storing null over null, or true over true, does not.
                if (value != m_PIsShowProjectName)
                {
                    m_PIsShowProjectName = value;
                    // The field name has no B prefix, but the event carries the property name,
                    // which is the name that bindings and XML serialization see.
                    OnPropertyChanged("BPIsShowProjectName");
                }
            }
        }

        /// <summary>
        /// 桩号
        /// </summary>
        private bool? m_PIsShowPileNum = true;
        /// <summary>
        /// Starts true, so the pile number is switched on in a fresh instance. As with the switch
        /// above, the field name differs from the property name.
        /// </summary>
        public bool? BPIsShowPileNum
        {
            get
            {
                return m_PIsShowPileNum;
            }
            set
            {
                if (value != m_PIsShowPileNum)
                {
                    m_PIsShowPileNum = value;
                    OnPropertyChanged("BPIsShowPileNum");
                }
            }
        }

        /// <summary>
        /// 桩长
        /// </summary>
        private bool? m_BPIsShowPileLength = true;
        /// <summary>
        /// Starts true. From here on, most BP switches have fields named like their properties, and
        /// SetValue copies those fields one by one.
        /// </summary>
        public bool? BPIsShowPileLength
        {
            get
            {
                return m_BPIsShowPileLength;
            }
            set
            {
                if (value != m_BPIsShowPileLength)
                {
                    m_BPIsShowPileLength = value;
                    OnPropertyChanged("BPIsShowPileLength");
                }
            }
        }

        /// <summary>
        /// 波速
        /// </summary>
        private bool? m_BPIsShowWaveSpeed = true;
        public bool? BPIsShowWaveSpeed
        {
            get
            {
                return m_BPIsShowWaveSpeed;
            }
            set
            {
                if (value != m_BPIsShowWaveSpeed)
                {
                    m_BPIsShowWaveSpeed = value;
                    OnPropertyChanged("BPIsShowWaveSpeed");
                }
            }
        }

        /// <summary>
        /// 混凝土强度等级
        /// </summary>
        private bool? m_BPIsShowStrengthGrade = true;
        public bool? BPIsShowStrengthGrade
        {
            get
            {
                return m_BPIsShowStrengthGrade;
            }
            set
            {
                if (value != m_BPIsShowStrengthGrade)
                {
                    m_BPIsShowStrengthGrade = value;
                    OnPropertyChanged("BPIsShowStrengthGrade");
                }
            }
        }

        /// <summary>
        /// 桩类型
        /// </summary>
        private bool? m_BPIsShowPileType = false;
        /// <summary>
        /// Starts false here, whereas the separate BSIsShowPileType switch starts true. The two are
        /// stored apart and copied apart.
        /// </summary>
        public bool? BPIsShowPileType
        {
            get
            {
                return m_BPIsShowPileType;
            }
            set
            {
                if (value != m_BPIsShowPileType)
                {
                    m_BPIsShowPileType = value;
                    OnPropertyChanged("BPIsShowPileType");
                }
            }
        }

        /// <summary>
        /// 桩径
        /// </summary>
        private bool? m_BPIsShowPileDiameter = true;
        public bool? BPIsShowPileDiameter
        {
            get
            {
                return m_BPIsShowPileDiameter;
            }
            set
            {
                if (value != m_BPIsShowPileDiameter)
                {
                    m_BPIsShowPileDiameter = value;
                    OnPropertyChanged("BPIsShowPileDiameter");
                }
            }
        }

        /// <summary>
        /// 检测日期
        /// </summary>
        private bool? m_BPIsShowPileDate = true;
        /// <summary>
        /// Starts true, like pile length, wave speed and diameter above. Most of the switches that
        /// follow start false.
        /// </summary>
        public bool? BPIsShowPileDate
        {
            get
            {
                return m_BPIsShowPileDate;
            }
            set
            {
                if (value != m_BPIsShowPileDate)
                {
                    m_BPIsShowPileDate = value;
                    OnPropertyChanged("BPIsShowPileDate");
                }
            }
        }

        /// <summary>
        /// 检测时的滤波系数
        /// </summary>
        private bool? m_BPIsShowLowPass = false;
        /// <summary>
        /// Starts false, as do BPIsShowExp, BPIsShowInstrumentModel, BPIsShowTestTime,
        /// BPIsShowRemark, BPIsShowConstructionMateria and BPIsConstructionDateOrStadium below.
        /// </summary>
        public bool? BPIsShowLowPass
        {
            get
            {
                return m_BPIsShowLowPass;
            }
            set
            {
                if (value != m_BPIsShowLowPass)
                {
                    m_BPIsShowLowPass = value;
                    OnPropertyChanged("BPIsShowLowPass");
                }
            }
        }

        /// <summary>
        /// 指数放大
        /// </summary>
        private bool? m_BPIsShowExp = false;
        public bool? BPIsShowExp
        {
            get
            {
                return m_BPIsShowExp;
            }
            set
            {
                if (value != m_BPIsShowExp)
                {
                    m_BPIsShowExp = value;
                    OnPropertyChanged("BPIsShowExp");
                }
            }
        }

        /// <summary>
        /// 仪器型号
        /// </summary>
        private bool? m_BPIsShowInstrumentModel = false;
        public bool? BPIsShowInstrumentModel
        {
            get
            {
                return m_BPIsShowInstrumentModel;
            }
            set
            {
                if (value != m_BPIsShowInstrumentModel)
                {
                    m_BPIsShowInstrumentModel = value;
                    OnPropertyChanged("BPIsShowInstrumentModel");
                }
            }
        }

        /// <summary>
        /// 检测时间
        /// </summary>
        private bool? m_BPIsShowTestTime = false;
        public bool? BPIsShowTestTime
        {
            get
            {
                return m_BPIsShowTestTime;
            }
            set
            {
                if (value != m_BPIsShowTestTime)
                {
                    m_BPIsShowTestTime = value;
                    OnPropertyChanged("BPIsShowTestTime");
                }
            }
        }

        /// <summary>
        /// 备注
        /// </summary>
        private bool? m_BPIsShowRemark = false;
        public bool? BPIsShowRemark
        {
            get
            {
                return m_BPIsShowRemark;
            }
            set
            {
                if (value != m_BPIsShowRemark)
                {
                    m_BPIsShowRemark = value;
                    OnPropertyChanged("BPIsShowRemark");
                }
            }
        }

        /// <summary>
        /// 施工情况
        /// </summary>
        private bool? m_BPIsShowConstructionMateria = false;
        /// <summary>
        /// The property name is kept exactly as spelled because XmlSerializer uses it as the
        /// element name. Renaming it would leave values saved under the old name unread, and the
        /// PropertyChanged string and any bindings would have to change with it.
        /// </summary>
        public bool? BPIsShowConstructionMateria
        {
            get
            {
                return m_BPIsShowConstructionMateria;
            }
            set
            {
                if (value != m_BPIsShowConstructionMateria)
                {
                    m_BPIsShowConstructionMateria = value;
                    OnPropertyChanged("BPIsShowConstructionMateria");
                }
            }
        }

        /// <summary>
        /// 施工日期或龄期
        /// </summary>
        private bool? m_BPIsConstructionDateOrStadium = false;
        /// <summary>
        /// Starts false here, while the BS counterpart BSisConstructionDateOrStadium starts true.
        /// </summary>
        public bool? BPIsConstructionDateOrStadium
        {
            get
            {
                return m_BPIsConstructionDateOrStadium;
            }
            set
            {
                if (value != m_BPIsConstructionDateOrStadium)
                {
                    m_BPIsConstructionDateOrStadium = value;
                    OnPropertyChanged("BPIsConstructionDateOrStadium");
                }
            }
        }

        /// <summary>
        /// 正反模拟
        /// </summary>
        private bool? m_BPIsShowSimulatePile = true;
        /// <summary>
        /// Starts true, as do BPIsShowIntegrityAssessment, BPIsShowWaveform and BPIsShowDrawRatio
        /// below. BPIsShowSpectral, which sits between them, starts false.
        /// </summary>
        public bool? BPIsShowSimulatePile
        {
            get
            {
                return m_BPIsShowSimulatePile;
            }
            set
            {
                if (value != m_BPIsShowSimulatePile)
                {
                    m_BPIsShowSimulatePile = value;
                    OnPropertyChanged("BPIsShowSimulatePile");
                }
            }
        }

        /// <summary>
        /// 频普
        /// </summary>
        private bool? m_BPIsShowSpectral = false;
        public bool? BPIsShowSpectral
        {
            get
            {
                return m_BPIsShowSpectral;
            }
            set
            {
                if (value != m_BPIsShowSpectral)
                {
                    m_BPIsShowSpectral = value;
                    OnPropertyChanged("BPIsShowSpectral");
                }
            }
        }

        /// <summary>
        /// 桩身完整性评定
        /// </summary>
        private bool? m_BPIsShowIntegrityAssessment = true;
        public bool? BPIsShowIntegrityAssessment
        {
            get
            {
                return m_BPIsShowIntegrityAssessment;
            }
            set
            {
                if (value != m_BPIsShowIntegrityAssessment)
                {
                    m_BPIsShowIntegrityAssessment = value;
                    OnPropertyChanged("BPIsShowIntegrityAssessment");
                }
            }
        }

        /// <summary>
        /// 波形
        /// </summary>
        private bool? m_BPIsShowWaveform = true;
        public bool? BPIsShowWaveform
        {
            get
            {
                return m_BPIsShowWaveform;
            }
            set
            {
                if (value != m_BPIsShowWaveform)
                {
                    m_BPIsShowWaveform = value;
                    OnPropertyChanged("BPIsShowWaveform");
                }
            }
        }

        /// <summary>
        /// 显示比例
        /// </summary>
        private bool? m_BPIsShowDrawRatio = true;
        public bool? BPIsShowDrawRatio
        {
            get
            {
                return m_BPIsShowDrawRatio;
            }
            set
            {
                if (value != m_BPIsShowDrawRatio)
                {
                    m_BPIsShowDrawRatio = value;
                    OnPropertyChanged("BPIsShowDrawRatio");
                }
            }
        }

        /// <summary>
        /// 最大值
        /// </summary>
        private bool? m_PIsShowVmax = false;
        /// <summary>
        /// This property name drops the B prefix its neighbors carry. Bindings, the event string
        /// and the XML element all use PIsShowVmax as written.
        /// </summary>
        public bool? PIsShowVmax
        {
            get
            {
                return m_PIsShowVmax;
            }
            set
            {
                if (value != m_PIsShowVmax)
                {
                    m_PIsShowVmax = value;
                    OnPropertyChanged("PIsShowVmax");
                }
            }
        }

        /// <summary>
        /// 线条类型 桩顶
        /// </summary>
        private bool? m_BPIsShowPileHead = true;
        /// <summary>
        /// Starts true and matches by name the PileHeadColor, Int32PileHeadLineStyle and
        /// Int32PileHeadLineThickness settings further down. This class stores all of them
        /// independently and ties none of them to another.
        /// </summary>
        public bool? BPIsShowPileHead
        {
            get
            {
                return m_BPIsShowPileHead;
            }
            set
            {
                if (value != m_BPIsShowPileHead)
                {
                    m_BPIsShowPileHead = value;
                    OnPropertyChanged("BPIsShowPileHead");
                }
            }
        }

        /// <summary>
        /// 线条类型 桩底
        /// </summary>
        private bool? m_BPIsShowPileFoot = true;
        /// <summary>
        /// This switch is named PileFoot while the matching line settings below use PileBottom.
        /// They are separate properties with no link inside this class.
        /// </summary>
        public bool? BPIsShowPileFoot
        {
            get
            {
                return m_BPIsShowPileFoot;
            }
            set
            {
                if (value != m_BPIsShowPileFoot)
                {
                    m_BPIsShowPileFoot = value;
                    OnPropertyChanged("BPIsShowPileFoot");
                }
            }
        }

        /// <summary>
        /// 缺陷标识
        /// </summary>
        private bool? m_BPIsShowFlaw = true;
        /// <summary>
        /// Starts true. The look of the defect line comes from DefectColor, Int32DefectLineStyle
        /// and Int32DefectLineThickness, each stored on its own.
        /// </summary>
        public bool? BPIsShowFlaw
        {
            get
            {
                return m_BPIsShowFlaw;
            }
            set
            {
                if (value != m_BPIsShowFlaw)
                {
                    m_BPIsShowFlaw = value;
                    OnPropertyChanged("BPIsShowFlaw");
                }
            }
        }

        /// <summary>
        /// 标识线
        /// </summary>
        private bool? m_BPIsShowOrdinate = false;
        /// <summary>
        /// Starts false, as does the reflection time switch below, which is the last BP switch
        /// SetValue copies.
        /// </summary>
        public bool? BPIsShowOrdinate
        {
            get
            {
                return m_BPIsShowOrdinate;
            }
            set
            {
                if (value != m_BPIsShowOrdinate)
                {
                    m_BPIsShowOrdinate = value;
                    OnPropertyChanged("BPIsShowOrdinate");
                }
            }
        }

        /// <summary>
        /// 显示反射时间
        /// </summary>
        private bool? m_BPIsShowReflectionTime = false;
        public bool? BPIsShowReflectionTime
        {
            get
            {
                return m_BPIsShowReflectionTime;
            }
            set
            {
                if (value != m_BPIsShowReflectionTime)
                {
                    m_BPIsShowReflectionTime = value;
                    OnPropertyChanged("BPIsShowReflectionTime");
                }
            }
        }

        /// <summary>
        /// 工程报告模板文件ID
        /// </summary>
        private int m_ProjectReportTemplateFileID = 1;
        /// <summary>
        /// Starts at 1, while ESingleReportTemplateFileID starts at 0 because its field has no
        /// initializer. SetValue copies both IDs straight into their fields.
        /// </summary>
        public int ProjectReportTemplateFileID
        {
            get
            {
                return m_ProjectReportTemplateFileID;
            }
            set
            {
                if (value != m_ProjectReportTemplateFileID)
                {
                    m_ProjectReportTemplateFileID = value;
                    OnPropertyChanged("ProjectReportTemplateFileID");
                }
            }
        }

        //--------------------------------------------------------
        /// <summary>
        /// 编号/测点号
        /// </summary>
        private bool? m_BSIsShowSerialNumber = true;
        /// <summary>
        /// The BS switches from here stand apart from the BP ones above even where the items match,
        /// such as pile number and length. Each has its own default, field and binding.
        /// </summary>
        public bool? BSIsShowSerialNumber
        {
            get
            {
                return m_BSIsShowSerialNumber;
            }
            set
            {
                if (value != m_BSIsShowSerialNumber)
                {
                    m_BSIsShowSerialNumber = value;
                    OnPropertyChanged("BSIsShowSerialNumber");
                }
            }
        }

        /// <summary>
        /// 桩号
        /// </summary>
        private bool? m_BSIsShowPileNum = true;
        public bool? BSIsShowPileNum
        {
            get
            {
                return m_BSIsShowPileNum;
            }
            set
            {
                if (value != m_BSIsShowPileNum)
                {
                    m_BSIsShowPileNum = value;
                    OnPropertyChanged("BSIsShowPileNum");
                }
            }
        }

        /// <summary>
        /// 桩长
        /// </summary>
        private bool? m_BSIsShowPileLength = true;
        public bool? BSIsShowPileLength
        {
            get
            {
                return m_BSIsShowPileLength;
            }
            set
            {
                if (value != m_BSIsShowPileLength)
                {
                    m_BSIsShowPileLength = value;
                    OnPropertyChanged("BSIsShowPileLength");
                }
            }
        }

        /// <summary>
        /// 桩径
        /// </summary>
        private bool? m_BSsShowPileDiameter = true;
        /// <summary>
        /// The name BSsShowPileDiameter is used as it stands by the field, the property, the event
        /// string and the XML element. All four must change together if it is renamed.
        /// </summary>
        public bool? BSsShowPileDiameter
        {
            get
            {
                return m_BSsShowPileDiameter;
            }
            set
            {
                if (value != m_BSsShowPileDiameter)
                {
                    m_BSsShowPileDiameter = value;
                    OnPropertyChanged("BSsShowPileDiameter");
                }
            }
        }

        /// <summary>
        /// 波速
        /// </summary>
        private bool? m_BSIsShowWaveSpeed = true;
        public bool? BSIsShowWaveSpeed
        {
            get
            {
                return m_BSIsShowWaveSpeed;
            }
            set
            {
                if (value != m_BSIsShowWaveSpeed)
                {
                    m_BSIsShowWaveSpeed = value;
                    OnPropertyChanged("BSIsShowWaveSpeed");
                }
            }
        }

        /// <summary>
        /// 桩类型
        /// </summary>
        private bool? m_BSIsShowPileType = true;

        /// <summary>
        /// 桩身完整性描述
        /// </summary>
        private bool? m_BSIsShowCompleteDescription = true;
        /// <summary>
        /// Starts true. The next two switches split date and time: the date starts true and the
        /// time starts false.
        /// </summary>
        public bool? BSIsShowCompleteDescription
        {
            get
            {
                return m_BSIsShowCompleteDescription;
            }
            set
            {
                if (value != m_BSIsShowCompleteDescription)
                {
                    m_BSIsShowCompleteDescription = value;
                    OnPropertyChanged("BSIsShowCompleteDescription");
                }
            }
        }

        /// <summary>
        /// 施工日期
        /// </summary>
        private bool? m_BSIsShowTestDate = true;
        public bool? BSIsShowTestDate
        {
            get
            {
                return m_BSIsShowTestDate;
            }
            set
            {
                if (value != m_BSIsShowTestDate)
                {
                    m_BSIsShowTestDate = value;
                    OnPropertyChanged("BSIsShowTestDate");
                }
            }
        }

        /// <summary>
        /// 施工时间
        /// </summary>
        private bool? m_BSIsShowTestTime = false;
        public bool? BSIsShowTestTime
        {
            get
            {
                return m_BSIsShowTestTime;
            }
            set
            {
                if (value != m_BSIsShowTestTime)
                {
                    m_BSIsShowTestTime = value;
                    OnPropertyChanged("BSIsShowTestTime");
                }
            }
        }

        /// <summary>
        /// 设计扩底
        /// </summary>
        private bool? m_BSIsShowExpandedBase = false;
        /// <summary>
        /// Starts false, as do BSIsShowRemark and BSIsShowConstructionMaterial below, while
        /// BSIsShowStrength between them starts true.
        /// </summary>
        public bool? BSIsShowExpandedBase
        {
            get
            {
                return m_BSIsShowExpandedBase;
            }
            set
            {
                if (value != m_BSIsShowExpandedBase)
                {
                    m_BSIsShowExpandedBase = value;
                    OnPropertyChanged("BSIsShowExpandedBase");
                }
            }
        }

        /// <summary>
        /// 混凝土强度
        /// </summary>
        private bool? m_BSIsShowStrength = true;
        public bool? BSIsShowStrength
        {
            get
            {
                return m_BSIsShowStrength;
            }
            set
            {
                if (value != m_BSIsShowStrength)
                {
                    m_BSIsShowStrength = value;
                    OnPropertyChanged("BSIsShowStrength");
                }
            }
        }

        /// <summary>
        /// 备注
        /// </summary>
        private bool? m_BSIsShowRemark = false;
        public bool? BSIsShowRemark
        {
            get
            {
                return m_BSIsShowRemark;
            }
            set
            {
                if (value != m_BSIsShowRemark)
                {
                    m_BSIsShowRemark = value;
                    OnPropertyChanged("BSIsShowRemark");
                }
            }
        }

        /// <summary>
        /// 施工材料与工艺
        /// </summary>
        private bool? m_BSIsShowConstructionMaterial = false;
        public bool? BSIsShowConstructionMaterial
        {
            get
            {
                return m_BSIsShowConstructionMaterial;
            }
            set
            {
                if (value != m_BSIsShowConstructionMaterial)
                {
                    m_BSIsShowConstructionMaterial = value;
                    OnPropertyChanged("BSIsShowConstructionMaterial");
                }
            }
        }

        /// <summary>
        /// 施工日期/龄期
        /// </summary>
        private bool? m_BSisConstructionDateOrStadium = true;
        /// <summary>
        /// The lowercase "is" in this name is kept as written in the field, the property, the event
        /// string and SetValue.
        /// </summary>
        public bool? BSisConstructionDateOrStadium
        {
            get
            {
                return m_BSisConstructionDateOrStadium;
            }
            set
            {
                if (value != m_BSisConstructionDateOrStadium)
                {
                    m_BSisConstructionDateOrStadium = value;
                    OnPropertyChanged("BSisConstructionDateOrStadium");
                }
            }
        }

        /// <summary>
        /// 左页边距
        /// </summary>
        private int _PageleftMargin = 20;
        /// <summary>
        /// Margins default to 20 for left and top and 15 for right and bottom. The property is
        /// PageLeftMargin while its field is _PageleftMargin, and the event uses the property
        /// spelling. No setter checks that margins are positive or fit the page.
        /// </summary>
        public int PageLeftMargin
        {
            get
            {
                return _PageleftMargin;
            }
            set
            {
                if (value != _PageleftMargin)
                {
                    _PageleftMargin = value;
                    OnPropertyChanged("PageLeftMargin");
                }
            }
        }

        /// <summary>
        /// 上页边距
        /// </summary>
        private int _PageUpMargin = 20;
        /// <summary>
        /// The property name PageUpmargin, with its lowercase m, is what bindings and XML use, and
        /// the event string matches it.
        /// </summary>
        public int PageUpmargin
        {
            get
            {
                return _PageUpMargin;
            }
            set
            {
                if (value != _PageUpMargin)
                {
                    _PageUpMargin = value;
                    OnPropertyChanged("PageUpmargin");
                }
            }
        }

        /// <summary>
        /// 右页边距
        /// </summary>
        private int _PageRightMargin = 15;
        public int PageRightMargin
        {
            get
            {
                return _PageRightMargin;
            }
            set
            {
                if (value != _PageRightMargin)
                {
                    _PageRightMargin = value;
                    OnPropertyChanged("PageRightMargin");
                }
            }
        }

        /// <summary>
        /// 下页边距
        /// </summary>
        private int _PageDownMargin = 15;
        public int PageDownMargin
        {
            get
            {
                return _PageDownMargin;
            }
            set
            {
                if (value != _PageDownMargin)
                {
                    _PageDownMargin = value;
                    OnPropertyChanged("PageDownMargin");
                }
            }
        }

        /// <summary>
        /// 是否显示页码
        /// </summary>
        private bool _IsPrintPageNumber = true;
        /// <summary>
        /// A plain bool, so page numbering is simply on or off. It starts on, while the text header
        /// and footer switches start off.
        /// </summary>
        public bool IsPrintPageNumber
        {
            get
            {
                return _IsPrintPageNumber;
            }
            set
            {
                if (value != _IsPrintPageNumber)
                {
                    _IsPrintPageNumber = value;
                    OnPropertyChanged("IsPrintPageNumber");
                }
            }
        }

        /// <summary>
        /// 页码样式
        /// </summary>
        private int _PageStyle = 0;
        /// <summary>
        /// Starts at 0. Any int is stored, and the meaning of each style number is decided where it
        /// is used.
        /// </summary>
        public int PageStyle
        {
            get
            {
                return _PageStyle;
            }
            set
            {
                if (value != _PageStyle)
                {
                    _PageStyle = value;
                    OnPropertyChanged("PageStyle");
                }
            }
        }

        /// <summary>
        /// 起始页
        /// </summary>
        private int _StartPageNumber = 1;
        /// <summary>
        /// Starts at 1 and accepts any int, including zero or negatives, without a check.
        /// </summary>
        public int StartPageNumber
        {
            get
            {
                return _StartPageNumber;
            }
            set
            {
                if (value != _StartPageNumber)
                {
                    _StartPageNumber = value;
                    OnPropertyChanged("StartPageNumber");
                }
            }
        }

        /// <summary>
        /// 页码位置 0左上 1 中上 2 右上 3左下 4 中下 5右下
        /// </summary>
        private int _PageLocation = 0;
        /// <summary>
        /// Starts at 0. Values outside those listed in the comment above are stored and announced
        /// the same as listed ones.
        /// </summary>
        public int PageLocation
        {
            get
            {
                return _PageLocation;
            }
            set
            {
                if (value != _PageLocation)
                {
                    _PageLocation = value;
                    OnPropertyChanged("PageLocation");
                }
            }
        }

        /// <summary>
        /// 总页码
        /// </summary>
        private int _TotalPageNumber = 5;
        /// <summary>
        /// Starts at 5. It is only stored and announced here, and nothing in this class derives it
        /// from a count of pages.
        /// </summary>
        public int TotalPageNumber
        {
            get
            {
                return _TotalPageNumber;
            }
            set
            {
                if (value != _TotalPageNumber)
                {
                    _TotalPageNumber = value;
                    OnPropertyChanged("TotalPageNumber");
                }
            }
        }

        /// <summary>
        /// 是否打印文字页眉
        /// </summary>
        private bool _IsPrintPageHeader = false;
        /// <summary>
        /// Starts false. This switch and the header text, font, size and location below are
        /// separate properties, and setting one changes none of the others.
        /// </summary>
        public bool IsPrintPageHeader
        {
            get
            {
                return _IsPrintPageHeader;
            }
            set
            {
                if (value != _IsPrintPageHeader)
                {
                    _IsPrintPageHeader = value;
                    OnPropertyChanged("IsPrintPageHeader");
                }
            }
        }

        /// <summary>
        /// 页眉
        /// </summary>
        private string _PageHeaderTitle = "示例公司";
        /// <summary>
        /// String comparison with != is by value, so setting an equal string raises nothing, while
        /// setting null over text counts as a change. A fresh instance carries the placeholder
        /// default until a stored or copied title replaces it.
        /// </summary>
        public string PageHeaderTitle
        {
            get
            {
                return _PageHeaderTitle;
            }
            set
            {
                if (value != _PageHeaderTitle)
                {
                    _PageHeaderTitle = value;
                    OnPropertyChanged("PageHeaderTitle");
                }
            }
        }

        /// <summary>
        /// 页眉字体
        /// </summary>
        private string _PageHeaderFont = Application.Current.FindResource("RSM_SimSun") as string;
        /// <summary>
        /// The field initializer looks up the application resource RSM_SimSun when the object is
        /// built. FindResource throws if no such resource exists, and a resource that is not a
        /// string leaves the font null through the as cast. A PrintSetInfo can therefore only be
        /// created while the WPF application and its resources are loaded.
        /// </summary>
        public string PageHeaderFont
        {
            get
            {
                return _PageHeaderFont;
            }
            set
            {
                if (value != _PageHeaderFont)
                {
                    _PageHeaderFont = value;
                    OnPropertyChanged("PageHeaderFont");
                }
            }
        }

        /// <summary>
        /// 页眉字号
        /// </summary>
        private int _PageHeaderFontSize = 8;
        /// <summary>
        /// Defaults to 8, the same as the footer size. It is stored as an int with no bounds.
        /// </summary>
        public int PageHeaderFontSize
        {
            get
            {
                return _PageHeaderFontSize;
            }
            set
            {
                if (value != _PageHeaderFontSize)
                {
                    _PageHeaderFontSize = value;
                    OnPropertyChanged("PageHeaderFontSize");
                }
            }
        }

        /// <summary>
        /// 标题展示位置
        /// </summary>
        private ETitleLocation _PageHeaderTitleLocation;
        /// <summary>
        /// The field has no initializer, so it starts at the enum value 0, as does the footer
        /// location.
        /// </summary>
        public ETitleLocation PageHeaderTitleLocation
        {
            get
            {
                return _PageHeaderTitleLocation;
            }
            set
            {
                if (value != _PageHeaderTitleLocation)
                {
                    _PageHeaderTitleLocation = value;
                    OnPropertyChanged("PageHeaderTitleLocation");
                }
            }
        }

        /// <summary>
        /// 是否打印文字页脚
        /// </summary>
        private bool _IsPrintPageFooter = false;
        /// <summary>
        /// Starts false, like the header switch. The footer settings mirror the header ones one for
        /// one.
        /// </summary>
        public bool IsPrintPageFooter
        {
            get
            {
                return _IsPrintPageFooter;
            }
            set
            {
                if (value != _IsPrintPageFooter)
                {
                    _IsPrintPageFooter = value;
                    OnPropertyChanged("IsPrintPageFooter");
                }
            }
        }

        /// <summary>
        /// 页脚
        /// </summary>
        private string _PageFooterTitle = "示例公司";
        public string PageFooterTitle
        {
            get
            {
                return _PageFooterTitle;
            }
            set
            {
                if (value != _PageFooterTitle)
                {
                    _PageFooterTitle = value;
                    OnPropertyChanged("PageFooterTitle");
                }
            }
        }

        /// <summary>
        /// 页脚字体
        /// </summary>
        private string _PageFooterFont = Application.Current.FindResource("RSM_SimSun") as string;
        /// <summary>
        /// Taken from the same RSM_SimSun resource as the header font when the object is
        /// constructed, so that resource must exist here too.
        /// </summary>
        public string PageFooterFont
        {
            get
            {
                return _PageFooterFont;
            }
            set
            {
                if (value != _PageFooterFont)
                {
                    _PageFooterFont = value;
                    OnPropertyChanged("PageFooterFont");
                }
            }
        }

        /// <summary>
        /// 页脚字体大小
        /// </summary>
        private int _PageFooterFontSize = 8;
        public int PageFooterFontSize
        {
            get
            {
                return _PageFooterFontSize;
            }
            set
            {
                if (value != _PageFooterFontSize)
                {
                    _PageFooterFontSize = value;
                    OnPropertyChanged("PageFooterFontSize");
                }
            }
        }

        /// <summary>
        /// 页码标题展示位置
        /// </summary>
        private ETitleLocation _PageFooterTitleLocation;
        /// <summary>
        /// Starts at the enum value 0 because the field has no initializer.
        /// </summary>
        public ETitleLocation PageFooterTitleLocation
        {
            get
            {
                return _PageFooterTitleLocation;
            }
            set
            {
                if (value != _PageFooterTitleLocation)
                {
                    _PageFooterTitleLocation = value;
                    OnPropertyChanged("PageFooterTitleLocation");
                }
            }
        }

        /// <summary>
        /// 页码距页底距离
        /// </summary>
        public int PageNumberHeight = 10;

        /// <summary>
        /// 页脚距页底距离
        /// </summary>
        public int FooterDistance = 9;

        /// <summary>
        /// 页眉距上边距
        /// </summary>
        public int HeaderDistance = 9;

        /// <summary>
        /// 行距
        /// </summary>
        public int LineSpacing = 6;

        /// <summary>
        /// 历史颜色值列
        /// </summary>
        private List<string> m_LstRecentColors = new List<string>();
        /// <summary>
        /// The four plain public fields just above carry no change notification, and XmlSerializer
        /// writes public fields just as it writes properties. This setter compares list references,
        /// not contents: assigning a new list with the same entries still notifies. SetValue
        /// instead clears and refills the existing list in place, which raises nothing.
        /// </summary>
        public List<string> LstRecentColors
        {
            get => m_LstRecentColors;
            set
            {
                if (value != m_LstRecentColors)
                {
                    m_LstRecentColors = value;
                    OnPropertyChanged("LstRecentColors");
                }
            }
        }

        /// <summary>
        /// 历史颜色Name列
        /// </summary>
        private List<string> m_LstRecentColorNames = new List<string>();
        /// <summary>
        /// This list is kept index for index with LstRecentColors. SetValue fills both lists in one
        /// loop, so entry i here names the color at entry i there. Code that adds to one list
        /// outside SetValue has to add to the other to keep them aligned.
        /// </summary>
        public List<string> LstRecentColorNames
        {
            get => m_LstRecentColorNames;
            set
            {
                if (value != m_LstRecentColorNames)
                {
                    m_LstRecentColorNames = value;
                    OnPropertyChanged("LstRecentColorNames");
                }
            }
        }

        /// <summary>
        /// 波形线颜色
        /// </summary>
        private string m_WaveColor = System.Windows.Media.Colors.Black.ToString();
        /// <summary>
        /// Colors are kept as strings. The default comes from Color.ToString, which gives the
        /// #AARRGGBB form. Comparison is plain string inequality, so #FF000000 and #ff000000 count
        /// as different values, and the second write notifies even though both name the same color.
        /// </summary>
        public string WaveColor
        {
            get => m_WaveColor;
            set
            {
                if (value != m_WaveColor)
                {
                    m_WaveColor = value;
                    OnPropertyChanged("WaveColor");
                }
            }
        }

        /// <summary>
        /// 波形线条类型
        /// </summary>
        private int m_Int32WaveLineStyle = 0;
        /// <summary>
        /// Line styles are int codes stored as given. The wave, axes, zero line and simulated pile
        /// default to 0, while the pile head, pile bottom and defect lines default to 3, 4 and 2.
        /// </summary>
        public int Int32WaveLineStyle
        {
            get => m_Int32WaveLineStyle;
            set
            {
                if (value != m_Int32WaveLineStyle)
                {
                    m_Int32WaveLineStyle = value;
                    OnPropertyChanged("Int32WaveLineStyle");
                }
            }
        }

        /// <summary>
        /// 波形线厚度
        /// </summary>
        private int m_Int32WaveLineThickness = 2;
        /// <summary>
        /// Every thickness in this section defaults to 2 and accepts any int, zero and negatives
        /// included.
        /// </summary>
        public int Int32WaveLineThickness
        {
            get => m_Int32WaveLineThickness;
            set
            {
                if (value != m_Int32WaveLineThickness)
                {
                    m_Int32WaveLineThickness = value;
                    OnPropertyChanged("Int32WaveLineThickness");
                }
            }
        }

        /// <summary>
        /// X轴颜色
        /// </summary>
        private string m_XColor = System.Windows.Media.Colors.Black.ToString();
        /// <summary>
        /// The X axis, Y axis and zero line each take the same three settings as the wave line
        /// (color, style and thickness), with the same defaults.
        /// </summary>
        public string XColor
        {
            get => m_XColor;
            set
            {
                if (value != m_XColor)
                {
                    m_XColor = value;
                    OnPropertyChanged("XColor");
                }
            }
        }

        /// <summary>
        /// X轴类型
        /// </summary>
        private int m_Int32XLineStyle = 0;
        public int Int32XLineStyle
        {
            get => m_Int32XLineStyle;
            set
            {
                if (value != m_Int32XLineStyle)
                {
                    m_Int32XLineStyle = value;
                    OnPropertyChanged("Int32XLineStyle");
                }
            }
        }

        /// <summary>
        /// X轴厚度
        /// </summary>
        private int m_Int32XLineThickness = 2;
        public int Int32XLineThickness
        {
            get => m_Int32XLineThickness;
            set
            {
                if (value != m_Int32XLineThickness)
                {
                    m_Int32XLineThickness = value;
                    OnPropertyChanged("Int32XLineThickness");
                }
            }
        }

        /// <summary>
        /// Y轴颜色
        /// </summary>
        private string m_YColor = System.Windows.Media.Colors.Black.ToString();
        /// <summary>
        /// Starts as the string form of black, like the X axis and zero line colors.
        /// </summary>
        public string YColor
        {
            get => m_YColor;
            set
            {
                if (value != m_YColor)
                {
                    m_YColor = value;
                    OnPropertyChanged("YColor");
                }
            }
        }

        /// <summary>
        /// Y轴类型
        /// </summary>
        private int m_Int32YLineStyle = 0;
        public int Int32YLineStyle
        {
            get => m_Int32YLineStyle;
            set
            {
                if (value != m_Int32YLineStyle)
                {
                    m_Int32YLineStyle = value;
                    OnPropertyChanged("Int32YLineStyle");
                }
            }
        }

        /// <summary>
        /// Y轴厚度
        /// </summary>
        private int m_Int32YLineThickness = 2;
        public int Int32YLineThickness
        {
            get => m_Int32YLineThickness;
            set
            {
                if (value != m_Int32YLineThickness)
                {
                    m_Int32YLineThickness = value;
                    OnPropertyChanged("Int32YLineThickness");
                }
            }
        }

        /// <summary>
        /// 零线颜色
        /// </summary>
        private string m_ZeroColor = System.Windows.Media.Colors.Black.ToString();
        /// <summary>
        /// The zero line has its own color, style and thickness, which SetValue copies through the
        /// setters just like the axes.
        /// </summary>
        public string ZeroColor
        {
            get => m_ZeroColor;
            set
            {
                if (value != m_ZeroColor)
                {
                    m_ZeroColor = value;
                    OnPropertyChanged("ZeroColor");
                }
            }
        }

        /// <summary>
        /// 零线类型
        /// </summary>
        private int m_Int32ZeroLineStyle = 0;
        public int Int32ZeroLineStyle
        {
            get => m_Int32ZeroLineStyle;
            set
            {
                if (value != m_Int32ZeroLineStyle)
                {
                    m_Int32ZeroLineStyle = value;
                    OnPropertyChanged("Int32ZeroLineStyle");
                }
            }
        }

        /// <summary>
        /// 零线厚度
        /// </summary>
        private int m_Int32ZeroLineThickness = 2;
        public int Int32ZeroLineThickness
        {
            get => m_Int32ZeroLineThickness;
            set
            {
                if (value != m_Int32ZeroLineThickness)
                {
                    m_Int32ZeroLineThickness = value;
                    OnPropertyChanged("Int32ZeroLineThickness");
                }
            }
        }

        /// <summary>
        /// 桩顶颜色
        /// </summary>
        private string m_PileHeadColor = "#FF894389";
        /// <summary>
        /// The pile head, pile bottom and defect lines share this default color string. It is
        /// written in the same #AARRGGBB form that Color.ToString produces for the other defaults.
        /// </summary>
        public string PileHeadColor
        {
            get => m_PileHeadColor;
            set
            {
                if (value != m_PileHeadColor)
                {
                    m_PileHeadColor = value;
                    OnPropertyChanged("PileHeadColor");
                }
            }
        }

        /// <summary>
        /// 桩顶类型
        /// </summary>
        private int m_Int32PileHeadLineStyle = 3;
        /// <summary>
        /// Starts at 3, unlike the 0 used for the wave and axis lines.
        /// </summary>
        public int Int32PileHeadLineStyle
        {
            get => m_Int32PileHeadLineStyle;
            set
            {
                if (value != m_Int32PileHeadLineStyle)
                {
                    m_Int32PileHeadLineStyle = value;
                    OnPropertyChanged("Int32PileHeadLineStyle");
                }
            }
        }

        /// <summary>
        /// 桩顶厚度
        /// </summary>
        private int m_Int32PileHeadLineThickness = 2;
        public int Int32PileHeadLineThickness
        {
            get => m_Int32PileHeadLineThickness;
            set
            {
                if (value != m_Int32PileHeadLineThickness)
                {
                    m_Int32PileHeadLineThickness = value;
                    OnPropertyChanged("Int32PileHeadLineThickness");
                }
            }
        }

        /// <summary>
        /// 桩底颜色
        /// </summary>
        private string m_PileBottomColor = "#FF894389";
        /// <summary>
        /// The bottom line color starts with the same string as the head and defect colors, but it
        /// is stored separately.
        /// </summary>
        public string PileBottomColor
        {
            get => m_PileBottomColor;
            set
            {
                if (value != m_PileBottomColor)
                {
                    m_PileBottomColor = value;
                    OnPropertyChanged("PileBottomColor");
                }
            }
        }

        /// <summary>
        /// 桩底类型
        /// </summary>
        private int m_Int32PileBottomLineStyle = 4;
        /// <summary>
        /// Starts at 4, while the defect line starts at 2, so the three marker lines default to
        /// three different style codes.
        /// </summary>
        public int Int32PileBottomLineStyle
        {
            get => m_Int32PileBottomLineStyle;
            set
            {
                if (value != m_Int32PileBottomLineStyle)
                {
                    m_Int32PileBottomLineStyle = value;
                    OnPropertyChanged("Int32PileBottomLineStyle");
                }
            }
        }

        /// <summary>
        /// 桩底厚度
        /// </summary>
        private int m_Int32PileBottomLineThickness = 2;
        public int Int32PileBottomLineThickness
        {
            get => m_Int32PileBottomLineThickness;
            set
            {
                if (value != m_Int32PileBottomLineThickness)
                {
                    m_Int32PileBottomLineThickness = value;
                    OnPropertyChanged("Int32PileBottomLineThickness");
                }
            }
        }

        /// <summary>
        /// 缺陷颜色
        /// </summary>
        private string m_DefectColor = "#FF894389";
        /// <summary>
        /// The defect color shares the pile head default, but changing one does not change the
        /// other.
        /// </summary>
        public string DefectColor
        {
            get => m_DefectColor;
            set
            {
                if (value != m_DefectColor)
                {
                    m_DefectColor = value;
                    OnPropertyChanged("DefectColor");
                }
            }
        }

        /// <summary>
        /// 缺陷类型
        /// </summary>
        private int m_Int32DefectLineStyle = 2;
        public int Int32DefectLineStyle
        {
            get => m_Int32DefectLineStyle;
            set
            {
                if (value != m_Int32DefectLineStyle)
                {
                    m_Int32DefectLineStyle = value;
                    OnPropertyChanged("Int32DefectLineStyle");
                }
            }
        }

        /// <summary>
        /// 缺陷厚度
        /// </summary>
        private int m_Int32DefectLineThickness = 2;
        public int Int32DefectLineThickness
        {
            get => m_Int32DefectLineThickness;
            set
            {
                if (value != m_Int32DefectLineThickness)
                {
                    m_Int32DefectLineThickness = value;
                    OnPropertyChanged("Int32DefectLineThickness");
                }
            }
        }

        /// <summary>
        /// 正反模拟桩身颜色
        /// </summary>
        private string m_AnalogPileColor = System.Windows.Media.Colors.Black.ToString();
        /// <summary>
        /// The simulated pile line defaults to the same color, style and thickness as the wave
        /// line.
        /// </summary>
        public string AnalogPileColor
        {
            get => m_AnalogPileColor;
            set
            {
                if (value != m_AnalogPileColor)
                {
                    m_AnalogPileColor = value;
                    OnPropertyChanged("AnalogPileColor");
                }
            }
        }

        /// <summary>
        /// 正反模拟桩身类型
        /// </summary>
        private int m_Int32AnalogPileLineStyle = 0;
        public int Int32AnalogPileLineStyle
        {
            get => m_Int32AnalogPileLineStyle;
            set
            {
                if (value != m_Int32AnalogPileLineStyle)
                {
                    m_Int32AnalogPileLineStyle = value;
                    OnPropertyChanged("Int32AnalogPileLineStyle");
                }
            }
        }

        /// <summary>
        /// 正反模拟桩身厚度
        /// </summary>
        private int m_Int32AnalogPileLineThickness = 2;
        public int Int32AnalogPileLineThickness
        {
            get => m_Int32AnalogPileLineThickness;
            set
            {
                if (value != m_Int32AnalogPileLineThickness)
                {
                    m_Int32AnalogPileLineThickness = value;
                    OnPropertyChanged("Int32AnalogPileLineThickness");
                }
            }
        }

        /// <summary>
        /// 允许平滑波形
        /// </summary>
        private bool m_Int32AllowSmoothWaveform = true;
        /// <summary>
        /// Despite its Int32 prefix, this is a plain bool that starts true. SetValue copies it
        /// through the setter, so a copy that changes it notifies.
        /// </summary>
        public bool Int32AllowSmoothWaveform
        {
            get => m_Int32AllowSmoothWaveform;
            set
            {
                if (value != m_Int32AllowSmoothWaveform)
                {
                    m_Int32AllowSmoothWaveform = value;
                    OnPropertyChanged("Int32AllowSmoothWaveform");
                }
            }
        }

        /// <summary>
        /// 判定桩长类型
        /// </summary>
        private ReportStandrad m_ReportStandrad;
        /// <summary>
        /// The field has no initializer, so it starts at the enum value 0. SetValue copies neither
        /// this nor ElengthStandrad below, so both keep this instance's own values after a copy.
        /// </summary>
        public ReportStandrad EReportStandrad
        {
            get => m_ReportStandrad;
            set
            {
                if (value != m_ReportStandrad)
                {
                    m_ReportStandrad = value;
                    OnPropertyChanged("EReportStandrad");
                }
            }
        }

        /// <summary>
        /// 长度单位
        /// </summary>
        private LengthStandrad m_lengthStandrad;
        /// <summary>
        /// Starts at the enum value 0, like EReportStandrad.
        /// </summary>
        public LengthStandrad ElengthStandrad
        {
            get => m_lengthStandrad;
            set
            {
                if (value != m_lengthStandrad)
                {
                    m_lengthStandrad = value;
                    OnPropertyChanged("ElengthStandrad");
                }
            }
        }

        /// <summary>
        /// 声测桩长度计算
        /// </summary>
        private RuleLength m_SRuleLength = RuleLength.Length;
        /// <summary>
        /// Starts at RuleLength.Length, set in the field initializer. Unlike the two enums above,
        /// SetValue copies it.
        /// </summary>
        public RuleLength ESRuleLength
        {
            get => m_SRuleLength;
            set
            {
                if (value != m_SRuleLength)
                {
                    m_SRuleLength = value;
                    OnPropertyChanged("ESRuleLength");
                }
            }
        }

        /// <summary>
        /// 缺陷评定
        /// </summary>
        private bool? m_SIsShowDefect = false;
        /// <summary>
        /// Starts false, as do BSIsShowSpectrum and BSIsShowPhase below, while BSIsPrintDesignParam
        /// and BSIsPrintTestParam start true.
        /// </summary>
        public bool? BSIsShowDefect
        {
            get
            {
                return m_SIsShowDefect;
            }
            set
            {
                if (value != m_SIsShowDefect)
                {
                    m_SIsShowDefect = value;
                    OnPropertyChanged("BSIsShowDefect");
                }
            }
        }

        /// <summary>
        /// 超声波频谱图
        /// </summary>
        private bool? m_SIsShowSpectrum = false;
        public bool? BSIsShowSpectrum
        {
            get
            {
                return m_SIsShowSpectrum;
            }
            set
            {
                if (value != m_SIsShowSpectrum)
                {
                    m_SIsShowSpectrum = value;
                    OnPropertyChanged("BSIsShowSpectrum");
                }
            }
        }

        /// <summary>
        /// 各测点波到达时间差
        /// </summary>
        private bool? m_SIsShowPhase = false;
        public bool? BSIsShowPhase
        {
            get
            {
                return m_SIsShowPhase;
            }
            set
            {
                if (value != m_SIsShowPhase)
                {
                    m_SIsShowPhase = value;
                    OnPropertyChanged("BSIsShowPhase");
                }
            }
        }

        /// <summary>
        /// 打印设计参数
        /// </summary>
        private bool? m_SIsPrintDesignParam = true;
        public bool? BSIsPrintDesignParam
        {
            get
            {
                return m_SIsPrintDesignParam;
            }
            set
            {
                if (value != m_SIsPrintDesignParam)
                {
                    m_SIsPrintDesignParam = value;
                    OnPropertyChanged("BSIsPrintDesignParam");
                }
            }
        }

        /// <summary>
        /// 打印检测参数
        /// </summary>
        private bool? m_SIsPrintTestParam = true;
        public bool? BSIsPrintTestParam
        {
            get
            {
                return m_SIsPrintTestParam;
            }
            set
            {
                if (value != m_SIsPrintTestParam)
                {
                    m_SIsPrintTestParam = value;
                    OnPropertyChanged("BSIsPrintTestParam");
                }
            }
        }

        /// <summary>
        /// 桩类
        /// </summary>
        private bool? m_SIsShowPileType = true;
        /// <summary>
        /// The property name matches the earlier field m_BSIsShowPileType, but the property reads
        /// and writes m_SIsShowPileType. The two fields are separate, and SetValue copies each of
        /// them.
        /// </summary>
        public bool? BSIsShowPileType
        {
            get
            {
                return m_SIsShowPileType;
            }
            set
            {
                if (value != m_SIsShowPileType)
                {
                    m_SIsShowPileType = value;
                    OnPropertyChanged("BSIsShowPileType");
                }
            }
        }

        /// <summary>
        /// 桩径
        /// </summary>
        private bool? m_SIsShowDiameter = true;
        /// <summary>
        /// Starts true. SetValue copies it through its field m_SIsShowDiameter, which is separate
        /// from the one behind BSsShowPileDiameter above.
        /// </summary>
        public bool? BSIsShowDiameter
        {
            get
            {
                return m_SIsShowDiameter;
            }
            set
            {
                if (value != m_SIsShowDiameter)
                {
                    m_SIsShowDiameter = value;
                    OnPropertyChanged("BSIsShowDiameter");
                }
            }
        }

        /// <summary>
        /// 设计桩长
        /// </summary>
        private bool? m_SIsShowTotalLength = true;
        public bool? BSIsShowTotalLength
        {
            get
            {
                return m_SIsShowTotalLength;
            }
            set
            {
                if (value != m_SIsShowTotalLength)
                {
                    m_SIsShowTotalLength = value;
                    OnPropertyChanged("BSIsShowTotalLength");
                }
            }
        }

        /// <summary>
        /// 有效桩长
        /// </summary>
        private bool? m_SIsShowExposeLength = true;
        public bool? BSIsShowExposeLength
        {
            get
            {
                return m_SIsShowExposeLength;
            }
            set
            {
                if (value != m_SIsShowExposeLength)
                {
                    m_SIsShowExposeLength = value;
                    OnPropertyChanged("BSIsShowExposeLength");
                }
            }
        }

        /// <summary>
        /// 入岩段长
        /// </summary>
        private bool? m_SIsShowInsertRockLength = true;
        public bool? BSIsShowInsertRockLength
        {
            get
            {
                return m_SIsShowInsertRockLength;
            }
            set
            {
                if (value != m_SIsShowInsertRockLength)
                {
                    m_SIsShowInsertRockLength = value;
                    OnPropertyChanged("BSIsShowInsertRockLength");
                }
            }
        }

        /// <summary>
        /// 泌水度
        /// </summary>
        private bool? m_SIsSHowMiShiDu = true;
        /// <summary>
        /// The name BSIsSHowMiShiDu, with its capital H, is used as written in the property, the
        /// event string and the XML element.
        /// </summary>
        public bool? BSIsSHowMiShiDu
        {
            get
            {
                return m_SIsSHowMiShiDu;
            }
            set
            {
                if (value != m_SIsSHowMiShiDu)
                {
                    m_SIsSHowMiShiDu = value;
                    OnPropertyChanged("BSIsSHowMiShiDu");
                }
            }
        }

        /// <summary>
        /// 其他
        /// </summary>
        private bool? m_SIsShowOther = true;
        public bool? BSIsShowOther
        {
            get
            {
                return m_SIsShowOther;
            }
            set
            {
                if (value != m_SIsShowOther)
                {
                    m_SIsShowOther = value;
                    OnPropertyChanged("BSIsShowOther");
                }
            }
        }

        /// <summary>
        /// 检测结论状态
        /// </summary>
        private bool? m_SIsShowResultState = true;
        public bool? BSIsShowResultState
        {
            get
            {
                return m_SIsShowResultState;
            }
            set
            {
                if (value != m_SIsShowResultState)
                {
                    m_SIsShowResultState = value;
                    OnPropertyChanged("BSIsShowResultState");
                }
            }
        }

        /// <summary>
        /// 桩类型
        /// </summary>
        private bool? m_SIsShowPileTypeMsg = false;
        /// <summary>
        /// Starts false, as do BSIsShowGroutMaterial and BSIsShowWallRockRank below. The remaining
        /// S switches after them start true.
        /// </summary>
        public bool? BSIsShowPileTypeMsg
        {
            get
            {
                return m_SIsShowPileTypeMsg;
            }
            set
            {
                if (value != m_SIsShowPileTypeMsg)
                {
                    m_SIsShowPileTypeMsg = value;
                    OnPropertyChanged("BSIsShowPileTypeMsg");
                }
            }
        }

        /// <summary>
        /// 桩注浆材料
        /// </summary>
        private bool? m_SIsShowGroutMaterial = false;
        public bool? BSIsShowGroutMaterial
        {
            get
            {
                return m_SIsShowGroutMaterial;
            }
            set
            {
                if (value != m_SIsShowGroutMaterial)
                {
                    m_SIsShowGroutMaterial = value;
                    OnPropertyChanged("BSIsShowGroutMaterial");
                }
            }
        }

        /// <summary>
        /// 嵌岩深度
        /// </summary>
        private bool? m_SIsShowWallRockRank = false;
        public bool? BSIsShowWallRockRank
        {
            get
            {
                return m_SIsShowWallRockRank;
            }
            set
            {
                if (value != m_SIsShowWallRockRank)
                {
                    m_SIsShowWallRockRank = value;
                    OnPropertyChanged("BSIsShowWallRockRank");
                }
            }
        }

        /// <summary>
        /// 设计泠底
        /// </summary>
        private bool? m_SIsShowDesignGanLength = true;
        public bool? BSIsShowDesignGanLength
        {
            get
            {
                return m_SIsShowDesignGanLength;
            }
            set
            {
                if (value != m_SIsShowDesignGanLength)
                {
                    m_SIsShowDesignGanLength = value;
                    OnPropertyChanged("BSIsShowDesignGanLength");
                }
            }
        }

        /// <summary>
        /// 实测桩长
        /// </summary>
        private bool? m_SIsShowMeasureGanLength = true;
        public bool? BSIsShowMeasureGanLength
        {
            get
            {
                return m_SIsShowMeasureGanLength;
            }
            set
            {
                if (value != m_SIsShowMeasureGanLength)
                {
                    m_SIsShowMeasureGanLength = value;
                    OnPropertyChanged("BSIsShowMeasureGanLength");
                }
            }
        }

        /// <summary>
        /// 有效桩长阈值
        /// </summary>
        private bool? m_SIsShowExposeLengthStr = true;
        public bool? BSIsShowExposeLengthStr
        {
            get
            {
                return m_SIsShowExposeLengthStr;
            }
            set
            {
                if (value != m_SIsShowExposeLengthStr)
                {
                    m_SIsShowExposeLengthStr = value;
                    OnPropertyChanged("BSIsShowExposeLengthStr");
                }
            }
        }

        /// <summary>
        /// 泌水度阈值
        /// </summary>
        private bool? m_SIsShowMiShiDuStr = true;
        public bool? BSIsShowMiShiDuStr
        {
            get
            {
                return m_SIsShowMiShiDuStr;
            }
            set
            {
                if (value != m_SIsShowMiShiDuStr)
                {
                    m_SIsShowMiShiDuStr = value;
                    OnPropertyChanged("BSIsShowMiShiDuStr");
                }
            }
        }

        /// <summary>
        /// 桩长偏差结果
        /// </summary>
        private bool? m_SIsShowLength = true;
        public bool? BSIsShowLength
        {
            get
            {
                return m_SIsShowLength;
            }
            set
            {
                if (value != m_SIsShowLength)
                {
                    m_SIsShowLength = value;
                    OnPropertyChanged("BSIsShowLength");
                }
            }
        }

        /// <summary>
        /// 桩身完整性类别
        /// </summary>
        private bool? m_SIsShowMaoGuRank = true;
        public bool? BSIsShowMaoGuRank
        {
            get
            {
                return m_SIsShowMaoGuRank;
            }
            set
            {
                if (value != m_SIsShowMaoGuRank)
                {
                    m_SIsShowMaoGuRank = value;
                    OnPropertyChanged("BSIsShowMaoGuRank");
                }
            }
        }

        /// <summary>
        /// 注浆量
        /// </summary>
        private bool? m_SIsShowMaoGuLength = true;
        /// <summary>
        /// This property name drops the B prefix used by its neighbors, and the event string
        /// follows the property name.
        /// </summary>
        public bool? SIsShowMaoGuLength
        {
            get
            {
                return m_SIsShowMaoGuLength;
            }
            set
            {
                if (value != m_SIsShowMaoGuLength)
                {
                    m_SIsShowMaoGuLength = value;
                    OnPropertyChanged("SIsShowMaoGuLength");
                }
            }
        }
        

        /// <summary>
        /// 声波透射法打印报告模板文件ID
        /// </summary>
        private int m_SingleReportTemplateFileID;
        /// <summary>
        /// An int despite its E prefix. It starts at 0 because the field has no initializer.
        /// </summary>
        public int ESingleReportTemplateFileID
        {
            get
            {
                return m_SingleReportTemplateFileID;
            }
            set
            {
                if (value != m_SingleReportTemplateFileID)
                {
                    m_SingleReportTemplateFileID = value;
                    OnPropertyChanged("ESingleReportTemplateFileID");
                }
            }
        }

        /// <summary>
        /// 输出图片格式
        /// </summary>
        private int _ImageType = 0;
        /// <summary>
        /// Starts at 0. SetValue does not copy this value, so an instance keeps its own image type
        /// after a copy.
        /// </summary>
        public int ImageType
        {
            get
            {
                return _ImageType;
            }
            set
            {
                if (value != _ImageType)
                {
                    _ImageType = value;
                    OnPropertyChanged("ImageType");
                }
            }
        }

        /// <summary>
        /// 压实度计算方式 0 JGT-380规范  1 JT/T 812¡ª2017 2 JTG/T 3512 ¨C 2020
        /// </summary>
        public int Int32DegreeCompactionCal
        {
            // An auto-property, so setting it raises no PropertyChanged, and controls bound to it
            // are not told of changes, including the one SetValue makes. Any int beyond those
            // listed above is stored without a check.
            get;set;
        }
        #endregion

        #region 公共方法

        /// <summary>
        /// 赋值
        /// </summary>
        /// <param name="printSetInfo"></param>
        public void SetValue(PrintSetInfo printSetInfo,ObservableCollection<ColorItem> colorItems = null)
        {
            //文件选择
            m_SingleReportTemplateFileID = printSetInfo.m_SingleReportTemplateFileID;
            // SetValue copies the given instance into this one. This first block writes private
            // fields directly, which C# allows within the same class, so no setter runs: no
            // PropertyChanged fires and the SingleScaleUnit redraw flag is not set. A null
            // printSetInfo throws NullReferenceException on the very first field read, before any
            // field has changed.
            m_SingleReportLanguage = printSetInfo.m_SingleReportLanguage;
            m_SingleScaleUnit = printSetInfo.m_SingleScaleUnit;
            // Passing this instance itself is allowed. Every field is copied onto itself
            // unchanged, though the recent-color lists below are still cleared and refilled from
            // colorItems.
            m_StatInformation = printSetInfo.m_StatInformation;
            m_ProjectReportTemplateFileID = printSetInfo.m_ProjectReportTemplateFileID;
            m_ProjectScaleUnit = printSetInfo.m_ProjectScaleUnit;
            m_ProjectLineNumber = printSetInfo.m_ProjectLineNumber;
            m_ProjectColumnNumber = printSetInfo.m_ProjectColumnNumber;
            m_ProjectWaveInterval = printSetInfo.m_ProjectWaveInterval;
            m_ProjectCoefficientOfTheFont = printSetInfo.m_ProjectCoefficientOfTheFont;
            // The picture export switch is copied with the other project settings, and like them
            // it bypasses its setter.
            m_IsAllowBatchExportOfSinglePilePictures = printSetInfo.m_IsAllowBatchExportOfSinglePilePictures;

            //设计参数
            m_PIsShowProjectName = printSetInfo.m_PIsShowProjectName;
            // The BP display switches are copied field by field, so no PropertyChanged is raised
            // for any of them, even where the copied value differs.
            m_PIsShowPileNum = printSetInfo.m_PIsShowPileNum;
            m_BPIsShowPileLength = printSetInfo.m_BPIsShowPileLength;
            m_BPIsShowWaveSpeed = printSetInfo.m_BPIsShowWaveSpeed;
            m_BPIsShowStrengthGrade = printSetInfo.m_BPIsShowStrengthGrade;
            m_BPIsShowPileType = printSetInfo.m_BPIsShowPileType;
            m_BPIsShowPileDiameter = printSetInfo.m_BPIsShowPileDiameter;
            m_BPIsShowPileDate = printSetInfo.m_BPIsShowPileDate;
            m_BPIsShowLowPass = printSetInfo.m_BPIsShowLowPass;
            m_BPIsShowExp = printSetInfo.m_BPIsShowExp;
            m_BPIsShowInstrumentModel = printSetInfo.m_BPIsShowInstrumentModel;
            m_BPIsShowTestTime = printSetInfo.m_BPIsShowTestTime;
            m_BPIsShowRemark = printSetInfo.m_BPIsShowRemark;
            m_BPIsShowConstructionMateria = printSetInfo.m_BPIsShowConstructionMateria;
            m_BPIsConstructionDateOrStadium = printSetInfo.m_BPIsConstructionDateOrStadium;
            m_BPIsShowSimulatePile = printSetInfo.m_BPIsShowSimulatePile;
            m_BPIsShowSpectral = printSetInfo.m_BPIsShowSpectral;
            m_BPIsShowIntegrityAssessment = printSetInfo.m_BPIsShowIntegrityAssessment;
            m_BPIsShowWaveform = printSetInfo.m_BPIsShowWaveform;
            m_BPIsShowDrawRatio = printSetInfo.m_BPIsShowDrawRatio;
            m_PIsShowVmax = printSetInfo.m_PIsShowVmax;
            m_BPIsShowPileHead = printSetInfo.m_BPIsShowPileHead;
            m_BPIsShowPileFoot = printSetInfo.m_BPIsShowPileFoot;
            m_BPIsShowFlaw = printSetInfo.m_BPIsShowFlaw;
            m_BPIsShowOrdinate = printSetInfo.m_BPIsShowOrdinate;
            m_BPIsShowReflectionTime = printSetInfo.m_BPIsShowReflectionTime;

            //打印选项
            m_BSIsShowSerialNumber = printSetInfo.m_BSIsShowSerialNumber;
            // The BS switches are copied the same direct way, including m_BSIsShowPileType, which
            // is distinct from the field behind BSIsShowPileType.
            m_BSIsShowPileNum = printSetInfo.m_BSIsShowPileNum;
            m_BSIsShowPileLength = printSetInfo.m_BSIsShowPileLength;
            m_BSsShowPileDiameter = printSetInfo.m_BSsShowPileDiameter;
            m_BSIsShowWaveSpeed = printSetInfo.m_BSIsShowWaveSpeed;
            m_BSIsShowPileType = printSetInfo.m_BSIsShowPileType;
            m_BSIsShowCompleteDescription = printSetInfo.m_BSIsShowCompleteDescription;
            m_BSIsShowTestDate = printSetInfo.m_BSIsShowTestDate;
            m_BSIsShowTestTime = printSetInfo.m_BSIsShowTestTime;
            m_BSIsShowExpandedBase = printSetInfo.m_BSIsShowExpandedBase;
            m_BSIsShowStrength = printSetInfo.m_BSIsShowStrength;
            m_BSIsShowRemark = printSetInfo.m_BSIsShowRemark;
            m_BSIsShowConstructionMaterial = printSetInfo.m_BSIsShowConstructionMaterial;
            m_BSisConstructionDateOrStadium = printSetInfo.m_BSisConstructionDateOrStadium;

            //页面设置
            _PageleftMargin = printSetInfo._PageleftMargin;
            // Page layout fields are copied directly too. Strings such as titles and fonts are
            // shared by reference. Because .NET strings are immutable, a later change to either
            // instance's title replaces its reference rather than altering the shared text.
            _PageUpMargin = printSetInfo._PageUpMargin;
            _PageRightMargin = printSetInfo._PageRightMargin;
            _PageDownMargin = printSetInfo._PageDownMargin;
            _IsPrintPageNumber = printSetInfo._IsPrintPageNumber;
            _PageStyle = printSetInfo._PageStyle;
            _StartPageNumber = printSetInfo._StartPageNumber;
            _PageLocation = printSetInfo._PageLocation;
            _TotalPageNumber = printSetInfo._TotalPageNumber;
            _IsPrintPageHeader = printSetInfo._IsPrintPageHeader;
            _PageHeaderTitle = printSetInfo._PageHeaderTitle;
            _PageHeaderFont = printSetInfo._PageHeaderFont;
            _PageHeaderFontSize = printSetInfo._PageHeaderFontSize;
            _PageHeaderTitleLocation = printSetInfo._PageHeaderTitleLocation;
            _IsPrintPageFooter = printSetInfo._IsPrintPageFooter;
            _PageFooterTitle = printSetInfo._PageFooterTitle;
            _PageFooterFont = printSetInfo._PageFooterFont;
            _PageFooterFontSize = printSetInfo._PageFooterFontSize;
            _PageFooterTitleLocation = printSetInfo._PageFooterTitleLocation;

            //曲线设置
            WaveColor = printSetInfo.WaveColor;
            // From here the curve settings go through their setters, so each value that differs
            // raises its own PropertyChanged. For example, copying a source whose wave color and
            // thickness differ from this instance's raises two events, one per changed property.
            Int32WaveLineStyle = printSetInfo.Int32WaveLineStyle;
            Int32WaveLineThickness = printSetInfo.Int32WaveLineThickness;
            XColor = printSetInfo.XColor;
            Int32XLineStyle = printSetInfo.Int32XLineStyle;
            Int32XLineThickness = printSetInfo.Int32XLineThickness;
            YColor = printSetInfo.YColor;
            Int32YLineStyle = printSetInfo.Int32YLineStyle;
            Int32YLineThickness = printSetInfo.Int32YLineThickness;
            ZeroColor = printSetInfo.ZeroColor;
            Int32ZeroLineStyle = printSetInfo.Int32ZeroLineStyle;
            Int32ZeroLineThickness = printSetInfo.Int32ZeroLineThickness;
            PileHeadColor = printSetInfo.PileHeadColor;
            Int32PileHeadLineStyle = printSetInfo.Int32PileHeadLineStyle;
            Int32PileHeadLineThickness = printSetInfo.Int32PileHeadLineThickness;
            PileBottomColor = printSetInfo.PileBottomColor;
            Int32PileBottomLineStyle = printSetInfo.Int32PileBottomLineStyle;
            Int32PileBottomLineThickness = printSetInfo.Int32PileBottomLineThickness;
            DefectColor = printSetInfo.DefectColor;
            Int32DefectLineStyle = printSetInfo.Int32DefectLineStyle;
            Int32DefectLineThickness = printSetInfo.Int32DefectLineThickness;
            AnalogPileColor = printSetInfo.AnalogPileColor;
            Int32AnalogPileLineStyle = printSetInfo.Int32AnalogPileLineStyle;
            Int32AnalogPileLineThickness = printSetInfo.Int32AnalogPileLineThickness;
            // This is the last value copied through a setter. The block after the color lists goes
            // back to direct field writes.
            Int32AllowSmoothWaveform = printSetInfo.Int32AllowSmoothWaveform;

            //颜色设置列
            m_LstRecentColors.Clear();
            // The recent-color lists are not taken from printSetInfo at all. Both are emptied here
            // and rebuilt only from colorItems, so passing null leaves them empty. They are
            // modified in place, so their setters do not run and no PropertyChanged is raised for
            // them.
            m_LstRecentColorNames.Clear();
            if (colorItems != null)
            {
                // iIndex counts the items taken, starting at 1, and the loop stops once it passes
                // 10, keeping at most ten colors. With 15 items, items 1 to 10 are added, iIndex
                // reaches 11 on the eleventh and the loop breaks out. With 4 items, all four are
                // added.
                int iIndex = 1;
                foreach (ColorItem colorItem in colorItems)
                {
                    if (iIndex > 10)
                    {
                        break;
                    }
                    // Each color is stored as the string its ToString gives, with its name at the
                    // same index in the other list, keeping the two lists aligned entry by entry.
                    m_LstRecentColors.Add(colorItem.Color.ToString());
                    m_LstRecentColorNames.Add(colorItem.Name.ToString());
                    iIndex++;
                }
            }

            //声测桩
            m_SRuleLength = printSetInfo.m_SRuleLength;
            // The last block copies straight into fields again. SetValue never copies
            // EReportStandrad, ElengthStandrad, ImageType, or the public fields PageNumberHeight,
            // FooterDistance, HeaderDistance and LineSpacing, so they keep this instance's values.
            m_SIsShowDefect = printSetInfo.m_SIsShowDefect;
            m_SIsShowSpectrum = printSetInfo.m_SIsShowSpectrum;
            m_SIsShowPhase = printSetInfo.m_SIsShowPhase;
            m_SIsPrintDesignParam = printSetInfo.m_SIsPrintDesignParam;
            m_SIsPrintTestParam = printSetInfo.m_SIsPrintTestParam;
            m_SIsShowPileType = printSetInfo.m_SIsShowPileType;
            m_SIsShowDiameter = printSetInfo.m_SIsShowDiameter;
            m_SIsShowTotalLength = printSetInfo.m_SIsShowTotalLength;
            m_SIsShowExposeLength = printSetInfo.m_SIsShowExposeLength;
            m_SIsShowInsertRockLength = printSetInfo.m_SIsShowInsertRockLength;
            m_SIsSHowMiShiDu = printSetInfo.m_SIsSHowMiShiDu;
            m_SIsShowOther = printSetInfo.m_SIsShowOther;
            m_SIsShowResultState = printSetInfo.m_SIsShowResultState;
            m_SIsShowPileTypeMsg = printSetInfo.m_SIsShowPileTypeMsg;
            m_SIsShowGroutMaterial = printSetInfo.m_SIsShowGroutMaterial;
            m_SIsShowWallRockRank = printSetInfo.m_SIsShowWallRockRank;
            m_SIsShowDesignGanLength = printSetInfo.m_SIsShowDesignGanLength;
            m_SIsShowMeasureGanLength = printSetInfo.m_SIsShowMeasureGanLength;
            m_SIsShowExposeLengthStr = printSetInfo.m_SIsShowExposeLengthStr;
            m_SIsShowMiShiDuStr = printSetInfo.m_SIsShowMiShiDuStr;
            m_SIsShowLength = printSetInfo.m_SIsShowLength;
            m_SIsShowMaoGuRank = printSetInfo.m_SIsShowMaoGuRank;
            m_SIsShowMaoGuLength = printSetInfo.m_SIsShowMaoGuLength;
            // Copied through its auto-property, which raises no event.
            Int32DegreeCompactionCal = printSetInfo.Int32DegreeCompactionCal;
        }
        #endregion

        #region PropertyChanged
        /// <summary>
        /// The only event of the class. Every setter that has a backing field raises it, each time
        /// with that property's own name.
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged;  
        /// <summary>
        /// Each setter calls this right after storing the new value, so a handler reading the
        /// property back gets the new value. Because the name is passed as a string, a renamed
        /// property needs its string updated by hand.
        /// </summary>
        private void OnPropertyChanged(string propertyName)  
        {  
            // With no handler attached, the ?. skips the call, and the event arguments are not
            // even created. Instances built only for copying or deserialization therefore notify
            // nobody.
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));  
        }  
        #endregion
    }
}
