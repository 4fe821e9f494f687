/*
 * Stores the program's settings as XML: a system options file and a print settings file in the
 * application folder, and one project information file inside each project folder.
 * PRTXMLController's constructor reads both settings files and pushes the loaded options into
 * App.PRTSystemSetData through SetConfigMessage. GetConfigMessage copies them back before
 * WriteOptionConfig saves them. Project information is kept in an in-memory list keyed by document
 * path: GetProjeceMessage fills it from disk on a miss, DocProjectmessageChange edits or adds
 * entries, and WritePRTJsonIni writes one entry back to its folder. File reads and writes catch
 * exceptions, log them and return false instead of throwing.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Xml.Serialization;
using System.Collections.ObjectModel;
using Xceed.Wpf.Toolkit;

namespace GARNOMEX
{
    /// <summary>
    /// Information for one project, read from and written to the project information file in its
    /// folder. XmlSerializer writes public fields as elements, so every m_ field here lands in the
    /// file. XmlSerializer also needs the parameterless constructor. m_DocumnetPath is the key the
    /// controller compares against when looking up, editing or saving an entry.
    /// </summary>
    [XmlTypeAttribute(AnonymousType = true)]
    public class DocProjectmessage
    {
        /// <summary>
        /// 工程名
        /// </summary>
        public string m_EngineName = string.Empty;

        /// <summary>
        /// 测试单位
        /// </summary>
        public string m_TestUnit = string.Empty;

        /// <summary>
        /// 施工单位
        /// </summary>
        public string m_ConstructionUnit = string.Empty;

        /// <summary>
        /// 检测人员
        /// </summary>
        public string m_TestPeople = string.Empty;

        /// <summary>
        /// 混凝土龄期
        /// </summary>
        public int m_ConcreteAge;

        /// <summary>
        /// 仪器型号
        /// </summary>
        public int m_InstrumentModel;

        /// <summary>
        /// 检测标准
        /// </summary>
        public int m_StandradSelect;

        /// <summary>
        /// 设备编号
        /// </summary>
        public string m_MachineID = string.Empty;

        /// <summary>
        /// 文档路径
        /// </summary>
        public string m_DocumnetPath = string.Empty;

        /// <summary>
        /// 构造函数为类对象初始化变量
        /// </summary>
        public DocProjectmessage()
        {

        }
    }

    /// <summary>
    /// 系统配置信息类
    /// </summary>
    [XmlTypeAttribute(AnonymousType = true)]
    [XmlRootAttribute(Namespace = "", IsNullable = false)]
    public class OptionSettingsCompilations
    {
        /// <summary>
        /// Set to "Settings" by the controller constructor. When ReadOptionConfig loads a file, the
        /// deserialized value replaces it.
        /// </summary>
        public string System { get; set; }

        /// <summary>
        /// After ReadOptionConfig this is the same instance as the controller's PRTConfigMessage.
        /// After WriteOptionConfig it points at PRTConfigMessage again, so edits through either
        /// reference affect the other.
        /// </summary>
        public OptionMessageSet OptionMessageSetInfo { get; set; }
    }

    /// <summary>
    /// Field initializers below act as defaults. XmlSerializer constructs the object first and then
    /// overwrites only the elements present in the file, so an options file missing an element
    /// keeps the value set here.
    /// </summary>
    [XmlTypeAttribute(AnonymousType = true)]
    public class OptionMessageSet
    {

        /// <summary>
        /// Defaults to 100. It is copied as-is to App.PRTSystemSetData.Int32WaveZoomCof by
        /// SetConfigMessage.
        /// </summary>
        private int _Int32WaveZoomCof = 100;
        /// <summary>
        /// 波形纵向缩放系数
        /// </summary>
        public int Int32WaveZoomCof
        {
            get { return _Int32WaveZoomCof; }
            set { _Int32WaveZoomCof = value; }
        }

        /// <summary>
        /// Defaults to 10 points.
        /// </summary>
        private int _Int32WavelRMovePoints = 10;
        /// <summary>
        /// 波形左右移动点数
        /// </summary>
        public int Int32WavelRMovePoints
        {
            get { return _Int32WavelRMovePoints; }
            set { _Int32WavelRMovePoints = value; }
        }

        /// <summary>
        /// Defaults to 10.
        /// </summary>
        private int _Int32WaveUDMovePre = 10;
        /// <summary>
        /// 波形纵向移动系数
        /// </summary>
        public int Int32WaveUDMovePre
        {
            get { return _Int32WaveUDMovePre; }
            set { _Int32WaveUDMovePre = value; }
        }

        /// <summary>
        /// Defaults to 8.
        /// </summary>
        private int _Int32RefinementIndex = 8;
        /// <summary>
        /// 波形细化系数
        /// </summary>
        public int Int32RefinementIndex
        {
            get { return _Int32RefinementIndex; }
            set { _Int32RefinementIndex = value; }
        }

        /// <summary>
        /// Defaults to 4.
        /// </summary>
        private int _Int32ExtendIndexMax = 4;
        /// <summary>
        /// 波形拉伸系数
        /// </summary>
        public int Int32ExtendIndexMax
        {
            get { return _Int32ExtendIndexMax; }
            set { _Int32ExtendIndexMax = value; }
        }

        /// <summary>
        /// Defaults to 30 days when no options file or element supplies a value.
        /// </summary>
        private int _Int32AutoClearLogDays = 30;
        /// <summary>
        /// 日志清理时间
        /// </summary>
        public int Int32AutoClearLogDays
        {
            get { return _Int32AutoClearLogDays; }
            set { _Int32AutoClearLogDays = value; }
        }

        /// <summary>
        /// No initializer, so it starts at 0 unless the file sets it.
        /// </summary>
        private int _Int32IsAllowChangeTestDate ;
        /// <summary>
        /// 检测时间
        /// </summary>
        public int Int32IsAllowChangeTestDate
        {
            get { return _Int32IsAllowChangeTestDate; }
            set { _Int32IsAllowChangeTestDate = value; }
        }

        /// <summary>
        /// No initializer, so it starts at 0.
        /// </summary>
        private int _Int32IsHoldTensionCompressionState;
        /// <summary>
        /// 是否保留拉压状态
        /// </summary>
        public int Int32IsHoldTensionCompressionState
        {
            get { return _Int32IsHoldTensionCompressionState; }
            set { _Int32IsHoldTensionCompressionState = value; }
        }

        /// <summary>
        /// No initializer, so it starts at 0.
        /// </summary>
        private int _Int32LookMode;
        /// <summary>
        /// 波形查看模式
        /// </summary>
        public int Int32LookMode
        {
            get { return _Int32LookMode; }
            set { _Int32LookMode = value; }
        }

        /// <summary>
        /// Color.Name on an unnamed color gives its ARGB value as hex without '#'. For (50, 124,
        /// 255) with alpha 255 that is "ff327cff". SetConfigMessage parses this string back with
        /// base 16.
        /// </summary>
        private string _WaveColor = System.Drawing.Color.FromArgb(50, 124, 255).Name.ToString();
        /// <summary>
        /// 波形颜色
        /// </summary>
        public string WaveColor
        {
            get { return _WaveColor; }
            set { _WaveColor = value; }
        }
        /// <summary>
        /// No initializer, so 0 is the default line type.
        /// </summary>
        private int _LineType;
        /// <summary>
        /// 实线
        /// </summary>
        public int LineType
        {
            get { return _LineType; }
            set { _LineType = value; }
        }

        /// <summary>
        /// Default is the hex ARGB text of (210, 210, 210), that is "ffd2d2d2". The string is
        /// stored rather than a Color so the serializer writes plain text.
        /// </summary>
        private string _MidLineColor = System.Drawing.Color.FromArgb(210, 210, 210).Name.ToString();
        /// <summary>
        /// 中线颜色
        /// </summary>
        public string MidLineColor
        {
            get { return _MidLineColor; }
            set { _MidLineColor = value; }
        }
        /// <summary>
        /// Unlike LineType and CursorLineType, this one defaults to 1.
        /// </summary>
        private int _MidLineType = 1;
        /// <summary>
        /// 中线线型
        /// </summary>
        public int MidLineType
        {
            get { return _MidLineType; }
            set { _MidLineType = value; }
        }

        /// <summary>
        /// Same default text as MidLineColor, "ffd2d2d2".
        /// </summary>
        private string _CursorLineColor = System.Drawing.Color.FromArgb(210, 210, 210).Name.ToString();
        /// <summary>
        /// 游标线颜色
        /// </summary>
        public string CursorLineColor
        {
            get { return _CursorLineColor; }
            set { _CursorLineColor = value; }
        }
        /// <summary>
        /// No initializer, so it starts at 0.
        /// </summary>
        private int _CursorLineType;
        /// <summary>
        /// 游标线型
        /// </summary>
        public int CursorLineType
        {
            get { return _CursorLineType; }
            set { _CursorLineType = value; }
        }

        /// <summary>
        /// Defaults to 1.
        /// </summary>
        private int _PileLengthDecimal = 1;
        /// <summary>
        /// 桩长小数点
        /// </summary>
        public int PileLengthDecimal
        {
            get { return _PileLengthDecimal; }
            set { _PileLengthDecimal = value; }
        }

        /// <summary>
        /// 默认显示点数
        /// </summary>
        private int _Int32DefaultDisplayPointCount;
        /// <summary>
        /// Its backing field has no initializer, so the default is 0.
        /// </summary>
        public int Int32DefaultDisplayPointCount
        {
            set
            {
                _Int32DefaultDisplayPointCount = value;
            }
            get
            {
                return _Int32DefaultDisplayPointCount;
            }
        }

        /// <summary>
        /// Defaults to 100.
        /// </summary>
        private int _Int32ZoonRate = 100;
        /// <summary>
        /// 记录缩放比例
        /// </summary>
        public int Int32ZoonRate
        {
            get { return _Int32ZoonRate; }
            set { _Int32ZoonRate = value; }
        }

        /// <summary>
        /// Defaults to 10.0.
        /// </summary>
        private float _FFontSize = 10.0f;
        /// <summary>
        /// 录入界面字体大小字号
        /// </summary>
        public float FFontSize
        {
            get { return _FFontSize; }
            set { _FFontSize = value; }
        }

        /// <summary>
        /// Defaults to the culture name "zh-CN". The string is passed unchanged to
        /// App.PRTSystemSetData.SLanguage.
        /// </summary>
        private string _SLanguage = "zh-CN";
        /// <summary>
        /// 语言
        /// </summary>
        public string SLanguage
        {
            get { return _SLanguage; }
            set { _SLanguage = value; }
        }

        /// <summary>
        /// Empty by default. SetConfigMessage and GetConfigMessage copy it verbatim.
        /// </summary>
        private string _strPRTToPITPath = "";
        /// <summary>
        /// 判图软件路径,1.0.0.1s版本
        /// </summary>
        public string StrPRTToPITPath
        {
            get { return _strPRTToPITPath; }
            set { _strPRTToPITPath = value; }
        }
    }
    

    /// <summary>
    /// 打印信息配置类
    /// </summary>
    [XmlTypeAttribute(AnonymousType = true)]
    [XmlRootAttribute(Namespace = "", IsNullable = false)]
    public class PrintSettingsCompilations
    {

        /// <remarks/>
        public string System
        {
            // Set to "Settings" by the controller constructor before any read.
            get;
            set;
        }
     
        /// <remarks/>
        public PrintSetInfo MyprintSetInfo
        {
            // After ReadPrintConfig this is the same instance as the controller's PRTPrintSetInfo.
            // WritePrintConfig assigns it again before saving.
            get;
            set;
        }

        public PrintMessageChange MyPrintMessageChange
        {
            // Filled from App.PRTPrintMessageChange in WritePrintConfig. On read it is handed to
            // App.PRTPrintMessageChange.SetValue.
            get;
            set;
        }


    }

    /// <summary>
    /// Print layout values with their defaults: 20 for the left and top margins, 15 for the right
    /// and bottom margins, page numbers on, and header and footer off. Each setter assigns only
    /// when the new value differs. For the String members, != compares text, not references.
    /// </summary>
    [XmlTypeAttribute(AnonymousType = true)]
    public class PrintMessageSet
    {
        /// <summary>
        /// 打印页左边距
        /// </summary>
        private int _PageleftMargin = 20;
        /// <summary>
        /// Defaults to 20.
        /// </summary>
        public int PageLeftMargin
        {
            get { return _PageleftMargin; }
            set
            {
                if (value != _PageleftMargin)
                {
                    _PageleftMargin = value;
                }
            }
        }

         /// <summary>
         /// 打印页上边距
         /// </summary>
        private int _PageUpMargin = 20;
        /// <summary>
        /// Defaults to 20.
        /// </summary>
        public int PageUpmargin
        {
            get { return _PageUpMargin; }
            set
            {
                if (value != _PageUpMargin)
                {
                    _PageUpMargin = value;
                }
            }
        }
        /// <summary>
        /// 打印页右边距
        /// </summary>
        private int _PageRightMargin =15;
        /// <summary>
        /// Defaults to 15.
        /// </summary>
        public int PageRightMargin
        {
            get { return _PageRightMargin; }
            set
            {
                if (value != _PageRightMargin)
                {
                    _PageRightMargin = value;
                }
            }
        }

        /// <summary>
        /// 打印页下边距
        /// </summary>
        private int _PageDownMargin = 15;
        /// <summary>
        /// Defaults to 15.
        /// </summary>
        public int PageDownMargin
        {
            get { return _PageDownMargin; }
            set
            {
                if (value != _PageDownMargin)
                {
                    _PageDownMargin = value;
                }
            }
        }

        /// <summary>
        /// 是否打印页码
        /// </summary>
        private bool _IsPrintPageNumber = true;
        /// <summary>
        /// Defaults to true.
        /// </summary>
        public bool IsPrintPageNumber
        {
            get { return _IsPrintPageNumber; }
            set
            {
                if (value != _IsPrintPageNumber)
                {
                    _IsPrintPageNumber = value;
                }
            }
        }
        /// <summary>
        /// 打印风格
        /// </summary>
        private int _PageStyle = 0;
        /// <summary>
        /// Defaults to 0.
        /// </summary>
        public int PageStyle
        {
            get { return _PageStyle; }
            set
            {
                if (value != _PageStyle)
                {
                    _PageStyle = value;
                }
            }
        }
        /// <summary>
        /// 起始页码
        /// </summary>
        private int _StartPageNumber = 1;
        /// <summary>
        /// Defaults to 1.
        /// </summary>
        public int StartPageNumber
        {
            get { return _StartPageNumber; }
            set
            {
                if (value != _StartPageNumber)
                {
                    _StartPageNumber = value;
                }
            }
        }

        /// <summary>
        /// 页码显示
        /// </summary>
        private int _PageLocation = 0;
        /// <summary>
        /// Defaults to 0.
        /// </summary>
        public int PageLocation
        {
            get { return _PageLocation; }
            set
            {
                if (value != _PageLocation)
                {
                    _PageLocation = value;
                }
            }
        }

        /// <summary>
        /// 总页数
        /// </summary>
        private int _TotalPageNumber = 5;
        /// <summary>
        /// Defaults to 5.
        /// </summary>
        public int TotalPageNumber
        {
            get { return _TotalPageNumber; }
            set
            {
                if (value != _TotalPageNumber)
                {
                    _TotalPageNumber = value;
                }

            }
        }

        /// <summary>
        /// 是否打印页眉
        /// </summary>
        private bool _IsPrintPageHeader = false;
        /// <summary>
        /// Defaults to false, so the header text and font below have no effect until this is turned
        /// on.
        /// </summary>
        public bool IsPrintPageHeader
        {
            get { return _IsPrintPageHeader; }
            set
            {
                if (value != _IsPrintPageHeader)
                {
                    _IsPrintPageHeader = value;
                }
            }
        }

        /// <summary>
        /// 页眉文字
        /// </summary>
        private String _PageHeaderTitle = "示例科技";
        public String PageHeaderTitle
        {
            get { return _PageHeaderTitle; }
            set
            {
                if (value != _PageHeaderTitle)
                {
                    _PageHeaderTitle = value;
                }

            }
        }
        /// <summary>
        /// 页眉字体
        /// </summary>
        private String _PageHeaderFont = "宋体";
        /// <summary>
        /// Defaults to the font family name "宋体".
        /// </summary>
        public String PageHeaderFont
        {
            get { return _PageHeaderFont; }
            set
            {
                if (value != _PageHeaderFont)
                {
                    _PageHeaderFont = value;
                }
            }
        }

        /// <summary>
        /// 页眉字体大小
        /// </summary>
        private int _PageHeaderFontSize =8;
        /// <summary>
        /// Defaults to 8.
        /// </summary>
        public int PageHeaderFontSize
        {
            get { return _PageHeaderFontSize; }
            set
            {
                if (value != _PageHeaderFontSize)
                {
                    _PageHeaderFontSize = value;
                }

            }
        }
        /// <summary>
        /// 页眉位置
        /// </summary>
        private ETitleLocation _PageHeaderTitleLocation;
        /// <summary>
        /// The backing field has no initializer, so it starts at the enum member whose value is 0.
        /// </summary>
        public ETitleLocation PageHeaderTitleLocation
        {
            get { return _PageHeaderTitleLocation; }
            set
            {
                if (value != _PageHeaderTitleLocation)
                {
                    _PageHeaderTitleLocation = value;
                }
            }
        }

        /// <summary>
        /// 是否打印页脚
        /// </summary>
        private bool _IsPrintPageFooter = false;
        /// <summary>
        /// Defaults to false.
        /// </summary>
        public bool IsPrintPageFooter
        {
            get { return _IsPrintPageFooter; }
            set
            {
                if (value != _IsPrintPageFooter)
                {
                    _IsPrintPageFooter = value;
                }
            }
        }

        /// <summary>
        /// 页脚文字
        /// </summary>
        private String _PageFooterTitle = "示例科技";
        public String PageFooterTitle
        {
            get { return _PageFooterTitle; }
            set
            {
                if (value != _PageFooterTitle)
                {
                    _PageFooterTitle = value;
                }
            }
        }

        /// <summary>
        /// 页脚字体
        /// </summary>
        private String _PageFooterFont = "宋体";
        /// <summary>
        /// Defaults to "宋体", the same as the header font.
        /// </summary>
        public String PageFooterFont
        {
            get { return _PageFooterFont; }
            set
            {
                if (value != _PageFooterFont)
                {
                    _PageFooterFont = value;
                }
            }
        }

        /// <summary>
        /// 页脚字体大小
        /// </summary>
        private int _PageFooterFontSize = 8;
        /// <summary>
        /// Defaults to 8.
        /// </summary>
        public int PageFooterFontSize
        {
            get { return _PageFooterFontSize; }
            set
            {
                if (value != _PageFooterFontSize)
                {
                    _PageFooterFontSize = value;
                }
            }
        }

        /// <summary>
        /// 页脚文字位置
        /// </summary>
        private ETitleLocation _PageFooterTitleLocation;
        /// <summary>
        /// Starts at the enum member whose value is 0, the same as the header location.
        /// </summary>
        public ETitleLocation PageFooterTitleLocation
        {
            get { return _PageFooterTitleLocation; }
            set
            {
                if (value != _PageFooterTitleLocation)
                {
                    _PageFooterTitleLocation = value;
                }
            }
        }
    }


    /// <summary>
    /// 配置文件读写类
    /// </summary>
    public class PRTXMLController
    {
        /// <summary>
        /// 工程文件信息列表
        /// </summary>
        private List<DocProjectmessage> LstFileDocumnetProjectmessage = new List<DocProjectmessage>();

        /// <summary>
        /// Appended straight onto a project folder path. For a path like "D:\proj" this gives
        /// "D:\proj/PRTProjectMessage.xml", so callers pass the folder without a trailing
        /// separator.
        /// </summary>
        private const string PRTjsoniniFilePath = "/PRTProjectMessage.xml";

        /// <summary>
        /// 最近使用颜色码
        /// </summary>
        public ObservableCollection<ColorItem> RecentColors
        {
            // Filled by ReadPrintConfig from the last saved colors. It is passed into
            // PRTPrintSetInfo.SetValue by WritePrintConfig so the colors are saved with the print
            // settings.
            get { return m_RecentColors; }
            set
            {
                if (value != m_RecentColors)
                {
                    m_RecentColors = value;
                }
            }
        }
        /// <summary>
        /// 最近选中的颜色
        /// </summary>
        private ObservableCollection<ColorItem> m_RecentColors = new ObservableCollection<ColorItem>();

        #region  PRT功能

        /// <summary>
        /// 系统配置信息类
        /// </summary>
        public OptionSettingsCompilations m_SettingsCompilations = new OptionSettingsCompilations();

        /// <summary>
        /// 打印信息配置类
        /// </summary>
        public PrintSettingsCompilations m_PrintSettingsCompilations = new PrintSettingsCompilations();

        /// <summary>
        /// 指定类型XML文件的存储路径（PRT）
        /// </summary>
        private string PRTXmlOptionConfigFilePath = AppDomain.CurrentDomain.SetupInformation.ApplicationBase + "PRTSettingConfig.xml";

        /// <summary>
        /// 指定类型XML文件的存储路径（PRT）
        /// </summary>
        private string PRTXmlPrintConfigFilePath = AppDomain.CurrentDomain.SetupInformation.ApplicationBase + "PRTPrintConfig.xml";

        /// <summary>
        /// 配置文件系统设置信息实体类
        /// </summary>
        public OptionMessageSet PRTConfigMessage = new OptionMessageSet();

        /// <summary>
        /// 打印页
        /// </summary>
        public PrintSetInfo PRTPrintSetInfo = new PrintSetInfo();

        /// <summary>
        /// 构造函数（PRT）
        /// </summary>
        public PRTXMLController()
        {
            // Set before reading so that a fresh object still has this value if no file exists and
            // it is later written. A successful read replaces both objects with the deserialized
            // ones.
            m_SettingsCompilations.System = "Settings";
            m_PrintSettingsCompilations.System = "Settings";

            //读取功能设置信息
            this.ReadOptionConfig();

            //读取打印设置信息
            if (this.ReadPrintConfig() == true)
            {
                // Runs only when the print file was loaded. ReadPrintConfig has already made a
                // SetValue call on App.PRTPrintSetInfo with the same object.
                App.PRTPrintSetInfo.SetValue(this.PRTPrintSetInfo, null);
            }

            //设置配置信息
            SetConfigMessage();
        }


        /// <summary>
        /// 设置配置信息（PRT）
        /// </summary>
        public void SetConfigMessage()
        {
            // Copies every option from PRTConfigMessage into App.PRTSystemSetData. The constructor
            // calls this even when no options file exists, in which case the class defaults are
            // used.
            App.PRTSystemSetData.Int32WaveZoomCof = PRTConfigMessage.Int32WaveZoomCof;
            App.PRTSystemSetData.Int32WavelRMovePoints = PRTConfigMessage.Int32WavelRMovePoints;
            App.PRTSystemSetData.Int32WaveUDMovePre = PRTConfigMessage.Int32WaveUDMovePre;
            App.PRTSystemSetData.Int32RefinementIndex = PRTConfigMessage.Int32RefinementIndex;
            App.PRTSystemSetData.Int32ExtendIndexMax = PRTConfigMessage.Int32ExtendIndexMax;
            App.PRTSystemSetData.Int32AutoClearLogDays = PRTConfigMessage.Int32AutoClearLogDays;
            App.PRTSystemSetData.Int32IsAllowChangeTestDate = PRTConfigMessage.Int32IsAllowChangeTestDate;
            App.PRTSystemSetData.Int32IsHoldTensionCompressionState = PRTConfigMessage.Int32IsHoldTensionCompressionState;
            App.PRTSystemSetData.Int32LookMode = PRTConfigMessage.Int32LookMode;

            // An empty color string skips the assignment, so the App color keeps whatever value it
            // already had.
            if (PRTConfigMessage.WaveColor != "")
            {
                // Convert.ToInt32 with base 16 does not accept a leading '#', so it is stripped.
                // The stripped text is written back into PRTConfigMessage.
                if (PRTConfigMessage.WaveColor.StartsWith("#"))
                {
                    PRTConfigMessage.WaveColor = PRTConfigMessage.WaveColor.Substring(1, PRTConfigMessage.WaveColor.Length - 1);
                }
                // Convert.ToInt32("ff327cff", 16) exceeds int.MaxValue but parses to the negative
                // int with the same bits. FromArgb(int) then reads alpha 255, red 50, green 124,
                // blue 255.
                App.PRTSystemSetData.WaveColor = System.Drawing.Color.FromArgb(Convert.ToInt32(PRTConfigMessage.WaveColor, 16));
            }

            App.PRTSystemSetData.LineType = PRTConfigMessage.LineType;

            // Same empty check and '#' stripping as WaveColor.
            if (PRTConfigMessage.MidLineColor != "")
            {
                if (PRTConfigMessage.MidLineColor.StartsWith("#"))
                {
                    PRTConfigMessage.MidLineColor = PRTConfigMessage.MidLineColor.Substring(1, PRTConfigMessage.MidLineColor.Length - 1);
                }
                // For the default "ffd2d2d2" this gives alpha 255 with red, green and blue all
                // 210.
                App.PRTSystemSetData.MidLineColor = System.Drawing.Color.FromArgb(Convert.ToInt32(PRTConfigMessage.MidLineColor, 16));
            }

            App.PRTSystemSetData.MidLineType = PRTConfigMessage.MidLineType;
            // Same empty check and '#' stripping as WaveColor.
            if (PRTConfigMessage.CursorLineColor != "")
            {
                if (PRTConfigMessage.CursorLineColor.StartsWith("#"))
                {
                    PRTConfigMessage.CursorLineColor = PRTConfigMessage.CursorLineColor.Substring(1, PRTConfigMessage.CursorLineColor.Length - 1);
                }
                // The parsed hex ARGB value becomes the App cursor line color.
                App.PRTSystemSetData.CursorLineColor = System.Drawing.Color.FromArgb(Convert.ToInt32(PRTConfigMessage.CursorLineColor, 16));
            }

            App.PRTSystemSetData.CursorLineType = PRTConfigMessage.CursorLineType;
            App.PRTSystemSetData.PileLengthDecimal = PRTConfigMessage.PileLengthDecimal;
            App.PRTSystemSetData.Int32ZoonRate = PRTConfigMessage.Int32ZoonRate;
            App.PRTSystemSetData.Int32DefaultDisplayPointCount = PRTConfigMessage.Int32DefaultDisplayPointCount;
            App.PRTSystemSetData.FFontSize = PRTConfigMessage.FFontSize;
            App.PRTSystemSetData.SLanguage = PRTConfigMessage.SLanguage;
            App.PRTSystemSetData.StrPRTToPITPath = PRTConfigMessage.StrPRTToPITPath;
        }



        /// <summary>
        /// 获取配置信息（PRT）
        /// </summary>
        public void GetConfigMessage()
        {
            // The reverse of SetConfigMessage: it pulls the live App values into PRTConfigMessage.
            // WriteOptionConfig calls it first, so the saved file reflects the current App state
            // rather than what was last read.
            PRTConfigMessage.Int32WaveZoomCof = App.PRTSystemSetData.Int32WaveZoomCof;
            PRTConfigMessage.Int32WavelRMovePoints = App.PRTSystemSetData.Int32WavelRMovePoints;
            PRTConfigMessage.Int32WaveUDMovePre = App.PRTSystemSetData.Int32WaveUDMovePre;
            PRTConfigMessage.Int32RefinementIndex = App.PRTSystemSetData.Int32RefinementIndex;
            PRTConfigMessage.Int32ExtendIndexMax = App.PRTSystemSetData.Int32ExtendIndexMax;
            PRTConfigMessage.Int32AutoClearLogDays = App.PRTSystemSetData.Int32AutoClearLogDays;
            PRTConfigMessage.Int32IsAllowChangeTestDate = App.PRTSystemSetData.Int32IsAllowChangeTestDate;
            PRTConfigMessage.Int32IsHoldTensionCompressionState = App.PRTSystemSetData.Int32IsHoldTensionCompressionState;
            PRTConfigMessage.Int32LookMode = App.PRTSystemSetData.Int32LookMode;

            // Colors are stored through Color.Name, the same text form that SetConfigMessage
            // parses on the next start.
            PRTConfigMessage.WaveColor = App.PRTSystemSetData.WaveColor.Name.ToString();
            PRTConfigMessage.LineType = App.PRTSystemSetData.LineType;

            PRTConfigMessage.MidLineColor = App.PRTSystemSetData.MidLineColor.Name.ToString();
            PRTConfigMessage.MidLineType = App.PRTSystemSetData.MidLineType;

            PRTConfigMessage.CursorLineColor = App.PRTSystemSetData.CursorLineColor.Name.ToString();
            PRTConfigMessage.CursorLineType = App.PRTSystemSetData.CursorLineType;
            PRTConfigMessage.PileLengthDecimal = App.PRTSystemSetData.PileLengthDecimal;
            PRTConfigMessage.Int32ZoonRate = App.PRTSystemSetData.Int32ZoonRate;
            PRTConfigMessage.FFontSize = App.PRTSystemSetData.FFontSize;
            PRTConfigMessage.SLanguage = App.PRTSystemSetData.SLanguage;
            PRTConfigMessage.StrPRTToPITPath = App.PRTSystemSetData.StrPRTToPITPath;
            PRTConfigMessage.Int32DefaultDisplayPointCount = App.PRTSystemSetData.Int32DefaultDisplayPointCount;
        }

        /// <summary>
        /// 读取系统配置信息（PRT）
        /// </summary>
        /// <returns>是否读取成功</returns>
        public bool ReadOptionConfig()
        {
            // Returns false when the file is absent. In that case m_SettingsCompilations and
            // PRTConfigMessage keep the objects created by the field initializers.
            bool b = false;
            try
            {
                if (File.Exists(PRTXmlOptionConfigFilePath))
                {
                    string text = File.ReadAllText(PRTXmlOptionConfigFilePath);
                    m_SettingsCompilations = XMLHelper.DESerializer<OptionSettingsCompilations>(text);
                    // PRTConfigMessage now references the deserialized inner object rather than a
                    // copy.
                    PRTConfigMessage = m_SettingsCompilations.OptionMessageSetInfo;
                    b = true;
                }
            }
            catch (Exception ex)
            {
                // Any read or deserialization error is logged, and the method reports false.
                LogHelper.WriteLog("读取系统信息时异常", ex);
                b = false;
            }

            return b;
        }
        /// <summary>
        /// 向配置文件的系统配置部分写信息（PRT）
        /// </summary>
        /// <returns>是否写入成功</returns>
        public bool WriteOptionConfig()
        {
            bool b = false;
            try
            {
                // Must run before serialization so that changes made through App.PRTSystemSetData
                // are included.
                GetConfigMessage();
                m_SettingsCompilations.OptionMessageSetInfo = PRTConfigMessage;

                string xmlString = XMLHelper.XmlSerialize(m_SettingsCompilations);
                // Passing false for append makes StreamWriter overwrite the whole file instead of
                // adding to it.
                StreamWriter sw = new StreamWriter(PRTXmlOptionConfigFilePath, false);
                sw.Write(xmlString);
                // Close flushes the buffered text to disk. An exception thrown by Write skips this
                // line and goes to the catch.
                sw.Close();
                b = true;
            }
            catch (Exception ex)
            {
                LogHelper.WriteLog("WriteOptionConfig时异常", ex);
                b = false;
            }
            return b;
        }

        /// <summary>
        /// 从配置文件中读取系统打印信息(PRT)
        /// </summary>
        /// <returns>是否读取成功</returns>
        public bool ReadPrintConfig()
        {
            // Returns false when the print file is absent. The App print objects and RecentColors
            // are then left untouched.
            bool b = false;
            try
            {
                if (File.Exists(PRTXmlPrintConfigFilePath))
                {
                    string text = File.ReadAllText(PRTXmlPrintConfigFilePath);
                    m_PrintSettingsCompilations=XMLHelper.DESerializer<PrintSettingsCompilations>(text);
                    this.PRTPrintSetInfo = m_PrintSettingsCompilations.MyprintSetInfo;
                    // Hands the loaded print info to the App-level object along with null as the
                    // second argument. WritePrintConfig makes the reverse call with RecentColors.
                    App.PRTPrintSetInfo.SetValue(this.PRTPrintSetInfo, null);

                    // Only the last 10 saved colors are loaded. For example, with 14 entries the
                    // start index is 4, so indexes 4 to 13 are read. With 10 or fewer, the loop
                    // starts at 0.
                    int RecentColorsCount = 0;
                    if (PRTPrintSetInfo.LstRecentColors.Count > 10)
                    {
                        RecentColorsCount = PRTPrintSetInfo.LstRecentColors.Count - 10;
                    }
                    for (int i = RecentColorsCount; i < PRTPrintSetInfo.LstRecentColors.Count; i++)
                    {
                        string colorStr = PRTPrintSetInfo.LstRecentColors[i];
                        // The '#' is stripped because Convert.ToInt32 with base 16 rejects it.
                        if (colorStr.StartsWith("#"))
                        {
                            colorStr = colorStr.Substring(1, colorStr.Length - 1);
                        }
                        System.Drawing.Color color = System.Drawing.Color.FromArgb(Convert.ToInt32(colorStr, 16));
                        // Converts the System.Drawing color to a WPF color channel by channel, as
                        // ColorItem takes a System.Windows.Media.Color.
                        System.Windows.Media.Color color1 = System.Windows.Media.Color.FromArgb(
                            color.A,
                            color.R,
                            color.G,
                            color.B
                            );
                        string colorName = "";
                        // The names list is read by the same index i. An index past its end
                        // throws, the exception is swallowed, and the color keeps an empty name.
                        try
                        {
                            colorName = PRTPrintSetInfo.LstRecentColorNames[i];
                        }
                        catch
                        {
                        }

                        ColorItem recentColor = new ColorItem(color1, colorName);
                        if (recentColor != null)  
                        {
                            // Items are appended to whatever RecentColors already holds. The
                            // collection is not cleared first.
                            RecentColors.Add(recentColor);
                        }
                    }
                    // Runs only after all recent colors were converted. A parse error in any color
                    // jumps to the catch and skips this line.
                    App.PRTPrintMessageChange.SetValue(m_PrintSettingsCompilations.MyPrintMessageChange);
                    b = true;
                }


            }
            catch (Exception ex)
            {
                
                LogHelper.WriteLog("读取打印信息时异常", ex);
                // Deserialization can fail after m_PrintSettingsCompilations was assigned. If that
                // left it null, a fresh object is created so WritePrintConfig has something to
                // fill.
                if (m_PrintSettingsCompilations == null)
                {
                    m_PrintSettingsCompilations = new PrintSettingsCompilations();
                }
                b = false;
            }
            return b;
        }
        /// <summary>
        /// 写入打印设置信息(PRT)
        /// </summary>
        /// <returns>写入打印设置是否成功</returns>
        public bool WritePrintConfig()
        {
            bool b = false;
            try
            {

                // Refreshes PRTPrintSetInfo from the App print info and RecentColors before
                // saving, mirroring the SetValue call made on load.
                this.PRTPrintSetInfo.SetValue(App.PRTPrintSetInfo, RecentColors);
                m_PrintSettingsCompilations.MyprintSetInfo = this.PRTPrintSetInfo;
                // Stores a reference to the App object itself, not a copy.
                m_PrintSettingsCompilations.MyPrintMessageChange = App.PRTPrintMessageChange;

                string xmlString = XMLHelper.XmlSerialize(m_PrintSettingsCompilations);
                // Overwrites the print file completely, as append is false.
                StreamWriter sw = new StreamWriter(PRTXmlPrintConfigFilePath, false);
                sw.Write(xmlString);
                sw.Close();
                b = true;
            }
            catch (Exception ex)
            {
                LogHelper.WriteLog("WritePrintConfig时异常", ex);
                b = false;
            }
            return b;
        }

        /// <summary>
        /// 判断工程文件信息是否存在
        /// </summary>
        /// <param name="docmentPath">文件路径</param>
        /// <returns></returns>
        public bool IsDocumentPathExist(string docmentPath)
        {
            // Searches only the in-memory list, never the disk. A project whose file exists but
            // was never loaded counts as absent.
            bool bRet = false;
            try
            {
                for (int i = 0; i < LstFileDocumnetProjectmessage.Count; i++)
                {
                    // string.CompareTo uses a culture-sensitive, case-sensitive comparison. Paths
                    // that differ in letter case or a trailing separator are treated as different.
                    if (docmentPath.CompareTo(LstFileDocumnetProjectmessage[i].m_DocumnetPath) == 0)
                    {
                        bRet = true;
                        break;
                    }


                }
            }
            catch (Exception)
            {
            }

            // Any exception in the loop, such as a null docmentPath, is swallowed, and the result
            // is false.
            return bRet;
        }

        /// <summary>
        /// 读取JSON INI机制的工程信息
        /// </summary>
        /// <param name="docmentPath">文档路径</param>
        /// <param name="docProjectmessage">工程信息</param>
        /// <returns></returns>
        public bool GetProjeceMessage(string docmentPath, ref DocProjectmessage docProjectmessage)
        {
            // Checks the cache first and falls back to the project folder file. On a hit the ref
            // argument is replaced with the cached or loaded object; on a miss it is left
            // unchanged.
            bool b = false;          
            bool isExcist= false;
            for (int i = 0; i < LstFileDocumnetProjectmessage.Count; i++)
            {
                // Null entries are skipped. The returned object is the cached instance itself, so
                // edits to it change the cache.
                if (LstFileDocumnetProjectmessage[i] != null && docmentPath.CompareTo(LstFileDocumnetProjectmessage[i].m_DocumnetPath) == 0)
                {
                    isExcist = true;
                    b = true;
                    docProjectmessage = LstFileDocumnetProjectmessage[i];
                    break;
                }
            }
            // Only when the path is not cached does the method touch the disk.
            if (!isExcist)
            {
                try
                {
                    // 从工程目录下的工程信息文件读取，并加入列表
                    if (File.Exists(docmentPath + PRTjsoniniFilePath))
                    {
                        string text = File.ReadAllText(docmentPath + PRTjsoniniFilePath);
                        docProjectmessage = XMLHelper.DESerializer<DocProjectmessage>(text);
                        // The loaded object is added to the cache. Later lookups for the same path
                        // return it without reading the file again.
                        LstFileDocumnetProjectmessage.Add(docProjectmessage);
                        b = true;
                    }
                }
                catch (Exception ex)
                {
                    LogHelper.WriteLog("读取工程信息时异常", ex);
                    // A failure while reading or deserializing returns false, and nothing is added
                    // to the cache.
                    b = false;
                }
            }

            return b;
        }
        /// <summary>
        /// 更改工程文件
        /// </summary>
        /// <param name="projectMessagePara"> 工程文件信息</param>
        /// <param name="docmentPath">文档路径</param>
        public void DocProjectmessageChange(ProjectMessagePara projectMessagePara, string docmentPath)
        {
            // Checks only the cache. When it matches, GetProjeceMessage returns that cached
            // instance from the cache, so the assignments below edit it in place.
            if (IsDocumentPathExist(docmentPath))
            {
                DocProjectmessage projectmessageTmp = null;

                GetProjeceMessage(docmentPath, ref projectmessageTmp);
                // Copies the parameter fields onto the cached entry. m_MachineID is not touched
                // here, so it keeps its existing value.
                projectmessageTmp.m_EngineName = projectMessagePara.EngineName;
                projectmessageTmp.m_TestUnit = projectMessagePara.TestUnit;
                projectmessageTmp.m_ConstructionUnit = projectMessagePara.ConstructionUnit;
                projectmessageTmp.m_TestPeople = projectMessagePara.TestPeople;
                projectmessageTmp.m_ConcreteAge = projectMessagePara.ConcreteAge;
                projectmessageTmp.m_InstrumentModel = projectMessagePara.InstrumentModel;
                projectmessageTmp.m_StandradSelect = projectMessagePara.I32StandradSelect;
                projectmessageTmp.m_DocumnetPath = docmentPath;

            }
            else
            {
                // No cached entry exists for this path, so a new one is built with m_MachineID
                // left empty. Nothing is written to disk until WritePRTJsonIni is called.
                DocProjectmessage docProjectmessage = new DocProjectmessage();
                docProjectmessage.m_EngineName = projectMessagePara.EngineName;
                docProjectmessage.m_TestUnit = projectMessagePara.TestUnit;
                docProjectmessage.m_ConstructionUnit = projectMessagePara.ConstructionUnit;
                docProjectmessage.m_TestPeople = projectMessagePara.TestPeople;
                docProjectmessage.m_ConcreteAge = projectMessagePara.ConcreteAge;
                docProjectmessage.m_InstrumentModel = projectMessagePara.InstrumentModel;
                docProjectmessage.m_StandradSelect = projectMessagePara.I32StandradSelect;
                docProjectmessage.m_DocumnetPath = docmentPath;

                // Adding to the cache makes later IsDocumentPathExist, GetProjeceMessage and
                // WritePRTJsonIni calls find this entry.
                LstFileDocumnetProjectmessage.Add(docProjectmessage);

            }
        }
        /// <summary>
        /// 写入工程文件
        /// </summary>
        /// <param name="docmentPath">文件路径</param>
        /// <returns></returns>
        public bool WritePRTJsonIni(string docmentPath)
        {
            bool blRet = false;


            try
            {

                // Used as-is when no cached entry has this path, in which case a
                // default-constructed project object is serialized to the file.
                DocProjectmessage docProjectmessageTmp = new DocProjectmessage();
                for (int i = 0; i < LstFileDocumnetProjectmessage.Count; i++)
                {
                    // Uses the same culture-sensitive, case-sensitive path match as
                    // IsDocumentPathExist.
                    if (docmentPath.CompareTo(LstFileDocumnetProjectmessage[i].m_DocumnetPath) == 0)
                    {
                        docProjectmessageTmp = LstFileDocumnetProjectmessage[i];
                        break;
                    }
                }

                string xmlString = XMLHelper.XmlSerialize(docProjectmessageTmp);
                // The target is the project folder plus PRTjsoniniFilePath. Any existing file
                // there is overwritten.
                StreamWriter sw = new StreamWriter(docmentPath + PRTjsoniniFilePath, false);
                sw.Write(xmlString);
                sw.Close();
                blRet = true;

            }
            catch (Exception ex)
            {
                // Errors are logged, and blRet stays false. Unlike the other methods, it is not
                // reassigned here.
                LogHelper.WriteLog("写入工程信息时异常", ex);
            }

            return blRet;
        }

        #endregion  PRT功能

    }
}
