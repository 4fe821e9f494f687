/*
 * Runs the application's startup and holds the static state the rest of the program reads.
 * App_Startup, raised from base.OnStartup, sets the registry keys, merges the theme dictionaries
 * and creates the shared controllers. OnStartup then limits how many copies run and reads the
 * launch command line into the report and open-file fields. It also applies the language and font
 * size from the loaded system settings and clears old logs and temporary images. Language and
 * FontSize switch resources by moving an already merged dictionary to the end of the merged list.
 */
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Windows;
using System.Windows.Threading;

namespace GARNOMEX
{
    /// <summary>
    /// App.xaml 的交互逻辑
    /// </summary>
    public partial class App : Application
    {
        /// <summary>
        /// Win32 ShowWindow import; in this class it is called only on another running copy's main
        /// window when too many copies are open.
        /// </summary>
        [DllImport("user32.dll", EntryPoint = "ShowWindow", ExactSpelling = true, CharSet = CharSet.Auto)]
        public static extern int ShowWindow(IntPtr hwnd, int nCmdShow);
        /// <summary>
        /// Shared GDI+ drawing quality settings kept as mutable statics, so a change made by any
        /// code is seen by every later reader.
        /// </summary>
        public static System.Drawing.Drawing2D.SmoothingMode MSMOOTHINGMODE = System.Drawing.Drawing2D.SmoothingMode.Default;
        public static System.Drawing.Drawing2D.InterpolationMode MINTERPOLATIONMODE = System.Drawing.Drawing2D.InterpolationMode.HighQualityBilinear;
        public static System.Drawing.Drawing2D.CompositingQuality MCOMPOSITINGQUALITY = System.Drawing.Drawing2D.CompositingQuality.HighQuality;

        public static EWindowDefine PRTCurrentEWindowDefine = EWindowDefine.Main;

        /// <summary>
        /// Backing fields for the static properties below; each setter compares against its field
        /// and does nothing when the value is unchanged.
        /// </summary>
        static string language;
        static string fontsize;
        static string fontfamily;
        static string windowStyle;

        /// <summary>
        /// 当前报告类型
        /// </summary>
        public static EReportType PRTCurrentEReportType = EReportType.NoReprot;

        public static bool IsShortCutStop = false;

        //存储启动exe传入的第二个参数path
        public static bool IsArgsOpenFile = false;
        /// <summary>
        /// Path of the .prt file found on the command line; stays empty in report mode, when no
        /// launch arguments are given, or when no segment names a .prt file.
        /// </summary>
        public static string ArgsOpenFile = string.Empty;

        //是否以单独打印报告文件
        public static bool IsReportMode = false;

        /// <summary>
        /// 打印外部数据txt路径
        /// </summary>
        public static string ReportProjectFileTxtPath = string.Empty;

        /// <summary>
        /// 需要打印的报告文件源文件数据路径
        /// </summary>
        public static string ReportModeFilePath = string.Empty;

        /// <summary>
        /// 单桩报告打印模式
        /// </summary>
        public static bool IsSingleReportMode = false;

        public static bool IsInput = false;

        public static List<CommandHistoryItem> CommandHistoryItemList = new List<CommandHistoryItem>();

        public static List<CommandHistoryItem> CommandRedoHistoryItemList = new List<CommandHistoryItem>();

        //报告是否被初始化
        public static bool IsInitReport = false;

        /// <summary>
        /// 能否读取Json文件
        /// </summary>
        public static bool BCanReadJsonFile = false;

        /// <summary>
        /// 能否读取Xml文件
        /// </summary>
        public static bool BCanReadXMLFile = false;

        /// <summary>
        /// Initial registry path; App_Startup replaces it through SetRegistryKey with one built
        /// from the assembly name, and AppRegistryKey returns whichever is current.
        /// </summary>
        private string _strAppRegistryKey = @"Software\calritra\IXREMEX_LSPIT";
        public App()
        {
            // Subscribed in the constructor so the handler is in place before any startup code
            // runs on the UI thread.
            DispatcherUnhandledException += App_DispatcherUnhandledException;
        }
        #region 系统初始化
        protected override void OnStartup(StartupEventArgs e)
        {
            // base.OnStartup raises the Startup event, so App_Startup runs here and creates
            // PRTSystemSetData and the other globals that the language, font and cleanup steps
            // below read; moving this call later would leave them null.
            base.OnStartup(e);
            string arg = string.Empty;

            //检测程序是否已经启动
            // When more than five processes with this name are listed, this one included, the first
            // listed process that is not this one stops startup. Example: with five such processes
            // listed, startup goes on; with six, the message is shown.
            Process instance = Process.GetCurrentProcess();
            Process[] processes = Process.GetProcessesByName(instance.ProcessName);
            foreach (Process process in processes)
            {
                if (process.Id != instance.Id && processes.Length > 5)
                {
                    MessageBox.Show("程序同时启动已超过5个!");
                    // Shutdown only requests the exit, so the next line still runs, and the return
                    // skips all argument parsing and settings work.
                    Current.Shutdown();
                    ShowWindow(process.MainWindowHandle, 5);

                    return;
                }
            }

            //获取主程序带的路径，判断是否导入文件
            if (e.Args.Length > 0)
            {
                //---------------判断是单个报告，还是工程报告---------------

                for (int argi = 0; argi < e.Args.Length; argi++)
                {
                    // The first of the three report flags found wins, because each branch leaves
                    // the loop; without any of them the command line is read for a .prt file to
                    // open.
                    if (e.Args[argi] == "-report")
                    {
                        IsReportMode = true;
                        IsArgsOpenFile = false;
                        PRTCurrentEReportType = EReportType.SingleReprot;
                        break;
                    }
                    else if (e.Args[argi] == "-projectreport")
                    {
                        IsReportMode = true;
                        IsArgsOpenFile = false;
                        PRTCurrentEReportType = EReportType.ProjectReport;
                        break;
                    }
                    else if (e.Args[argi] == "-unitreport")
                    {
                        IsReportMode = true;
                        IsArgsOpenFile = false;
                        PRTCurrentEReportType = EReportType.UnitStaticReport;
                        break;
                    }
                }

                // The raw command line is used instead of e.Args so quoted paths can be taken out
                // whole by splitting on double quotes.
                string comLine = Environment.CommandLine;
                if (IsReportMode)
                {
                    string projectFileTxtPath = String.Empty;//如果是工程报告，记录txt路径
                    string modeFilePath = String.Empty;//如果是单个报告，记录模板路径

                    // Any segment containing the letters txt anywhere becomes the project text
                    // path, and from then on every non-empty segment, that one included,
                    // overwrites the template path. Example: "app.exe" -report "C:\a\data.txt"
                    // "C:\b\t.dot" splits into app.exe, -report, the txt path, a single space and
                    // the dot path, so the template path ends as C:\b\t.dot; with nothing after
                    // the txt it equals the txt path.
                    string[] temps = comLine.Split('"');
                    //判断如果是获取txt和模板文件的
                    for (int i = 0; i < temps.Length; i++)
                    {
                        if (temps[i].Contains("txt"))
                        {
                            projectFileTxtPath = temps[i];
                        }

                        if (projectFileTxtPath != string.Empty)
                        {
                            if (temps[i] != "")
                            {
                                modeFilePath = temps[i];
                            }
                        }
                    }

                    ReportProjectFileTxtPath = projectFileTxtPath;
                    ReportModeFilePath = modeFilePath;

                    // Report mode opens the report window instead of the main window that the
                    // end of OnStartup starts.
                    StartupUri = new Uri("Report/ReportWindow.xaml", UriKind.Relative);
                }
                else
                {
                    #region 双击.prt文件打开时获取文件路径
                    //从命令行中查找.prt文件路径
                    string[] temps = comLine.Split('"');
                    // The first segment containing .prt in any letter case is taken, with its
                    // leading spaces trimmed.
                    for (int i = 0; i < temps.Length; i++)
                    {
                        if (temps[i].ToLower().Contains(".prt"))
                        {
                            arg = temps[i].TrimStart();

                            IsArgsOpenFile = true;

                            break;
                        }
                    }

                    // When the command line was not quoted, the .prt segment still holds the
                    // executable path, so everything up to .exe plus one separator character is
                    // cut off. Example: C:\x\app.exe C:\d\f.prt has .exe at index 8, so 13
                    // characters are removed, leaving C:\d\f.prt.
                    int iBaseCommandLength = arg.IndexOf(".exe");
                    if (iBaseCommandLength != -1)
                    {
                        arg = arg.Remove(0, iBaseCommandLength + 5);
                    }
                    #endregion
                }

                // Also runs in report mode, where arg is still empty.
                ArgsOpenFile = arg;
                LogHelper.WriteLog(string.Format("正在打开路径为{0}的文件", arg));
            }

            //设置系统分辨率
            GetScreenResolutionRatio();

            //设置语言
            if (!string.IsNullOrEmpty(PRTSystemSetData.SLanguage))
            {
                // The static language field starts null, so without a saved language the else
                // branch chooses zh-CN on the first start.
                Language = PRTSystemSetData.SLanguage;
            }
            else
            {
                Language = string.IsNullOrEmpty(Language) ? "zh-CN" : Language;
            }

            //设置字体大小
            if (PRTSystemSetData.FFontSize > 0)
            {
                // A positive size is used as text, so the setter looks for FontSize plus that
                // text; otherwise 10 is used, and if FontSize10.xaml is not merged the setter
                // falls back to the 10.5 dictionary.
                FontSize = PRTSystemSetData.FFontSize.ToString();
            }
            else
            {
                FontSize = string.IsNullOrEmpty(FontSize) ? "10" : FontSize;
            }

            //清除历史临时文件
            try
            {
                //清理Log文件夹里面的文件
                string logFilePath = AppDomain.CurrentDomain.SetupInformation.ApplicationBase + "Log";
                // Zero or a negative value turns log clearing off.
                int iAutoClearLogDays = PRTSystemSetData.Int32AutoClearLogDays;

                if (iAutoClearLogDays > 0)
                {
                    LogHelper.DeleteLogs(logFilePath, iAutoClearLogDays);
                }

                string strTempPictureFile = AppDomain.CurrentDomain.SetupInformation.ApplicationBase + "TempImage";
                // The equality test needs the attributes to be exactly Directory, so a folder that
                // also carries other flags, such as hidden or read-only, is left in place;
                // otherwise the folder and all its contents are removed.
                if (Directory.Exists(strTempPictureFile) && File.GetAttributes(strTempPictureFile) == FileAttributes.Directory)
                {
                    Directory.Delete(strTempPictureFile, true);
                }
            }
            catch (Exception ex)
            {
                // Any cleanup failure is only logged, so startup continues with whatever files
                // remain.
                LogHelper.WriteLog(string.Format("删除文件错误！"), ex);
            }

            LogHelper.WriteLog(string.Format("系统初始化成功", new object[0]));

            // MainWindow.Layout builds the main window in code, so it is started here rather than
            // through a StartupUri; report mode has set StartupUri to the report window instead.
            if (!IsReportMode)
            {
                new MainWindow().Show();
            }
        }

        /// <summary>
        /// 删除指定目录和文件的函数
        /// </summary>
        /// <param name="Path"></param>
        static void DeleteFile(string Path)
        {
            // Only top-level entries that are files are deleted; subfolders and their contents are
            // left, and a file that cannot be deleted is skipped so the loop goes on.
            DirectoryInfo info = new DirectoryInfo(Path);

            // attributes of directory
            info.Attributes = FileAttributes.Normal & FileAttributes.Directory;

            // attributes of file
            File.SetAttributes(Path, FileAttributes.Normal);

            FileSystemInfo[] infoFile = info.GetFileSystemInfos();

            foreach (FileSystemInfo fi in infoFile)
            {
                if (File.Exists(fi.FullName))
                {
                    try
                    {
                        fi.Delete();
                    }

                    catch (Exception)
                    {
                    }
                }
            }
        }
        #endregion

        #region 全局设置语言，尺寸，字体类型
        /// <summary>
        ///切换全局语言和控件大小
        /// </summary>
        public static string Language
        {
            get
            {
                return language;
            }
            set
            {
                // Only an already merged dictionary is reused: the match is removed and added back
                // so it becomes the last merged dictionary, and WPF resource lookup takes the last
                // match, so its strings win. The stored value keeps the requested language even
                // when zh-CN is used, and if neither is merged nothing else changes.
                if (language != value)
                {

                    language = value;
                    // Dictionaries without a Source are skipped because the match below compares
                    // Source.OriginalString.
                    var dictList = new List<ResourceDictionary>();
                    foreach (ResourceDictionary dictionary in Current.Resources.MergedDictionaries)
                    {
                        if (dictionary != null && dictionary.Source != null)
                        {
                            dictList.Add(dictionary);
                        }
                    }

                    // Example: Language en-US looks for Language/StringResource.en-US.xaml,
                    // compared exactly and case-sensitively with how the dictionary's source was
                    // written.
                    string requestedLanguage = string.Format("Language/StringResource.{0}.xaml", Language);
                    var dict = dictList.FirstOrDefault(d => d.Source.OriginalString.Equals(requestedLanguage));

                    if (dict == null)
                    {
                        requestedLanguage = "Language/StringResource.zh-CN.xaml";
                        dict = dictList.FirstOrDefault(d => d.Source.OriginalString.Equals(requestedLanguage));
                    }

                    if (dict != null)
                    {
                        Current.Resources.MergedDictionaries.Remove(dict);
                        Current.Resources.MergedDictionaries.Add(dict);
                    }
                }
            }
        }

        public static string FontSize
        {
            get
            {
                return fontsize;
            }
            set
            {
                // Works like Language: the chosen size dictionary is moved to the end of the
                // merged list so its values override earlier ones, and the stored value keeps what
                // was asked for even when the 10.5 fallback is used.
                if (fontsize != value)
                {

                    fontsize = value;
                    var dictList = new List<ResourceDictionary>();
                    foreach (ResourceDictionary dictionary in Current.Resources.MergedDictionaries)
                    {
                        if (dictionary != null && dictionary.Source != null)
                        {
                            dictList.Add(dictionary);
                        }
                    }

                    string requestedfontsize = string.Format("ResourceDictionary/myCustom/FontSkin/FontSize{0}.xaml", fontsize);
                    var fontSize = dictList.FirstOrDefault(d => d.Source.OriginalString.Equals(requestedfontsize));
                    if (fontSize == null)
                    {
                        requestedfontsize = "ResourceDictionary/myCustom/FontSkin/FontSize10.5.xaml";
                        fontSize = dictList.FirstOrDefault(d => d.Source.OriginalString.Equals(requestedfontsize));
                    }

                    if (fontSize != null)
                    {
                        Current.Resources.MergedDictionaries.Remove(fontSize);
                        Current.Resources.MergedDictionaries.Add(fontSize);
                    }

                    // When a merged dictionary has exactly this source, the size dictionary chosen
                    // above is moved to the end once more.
                    string requestedfont = string.Format("ResourceDictionary/myCustom/FontSkin/Font");
                    var font = dictList.FirstOrDefault(d => d.Source.OriginalString.Equals(requestedfont));
                    if (font != null)
                    {
                        Current.Resources.MergedDictionaries.Remove(fontSize);
                        Current.Resources.MergedDictionaries.Add(fontSize);
                    }
                }
            }
        }

        public static string FontFamily
        {
            get
            {
                return fontfamily;
            }
            set
            {
                if (fontfamily != value)
                {
                    fontfamily = value;
                    var dictList = new List<ResourceDictionary>();
                    foreach (ResourceDictionary dictionary in Current.Resources.MergedDictionaries)
                    {
                        if (dictionary != null && dictionary.Source != null)
                        {
                            dictList.Add(dictionary);
                        }
                    }
                }
            }
        }

        public static string WindowStyle
        {
            get
            {
                return windowStyle;
            }
            set
            {
                if (windowStyle != value)
                {
                    windowStyle = value;
                }
            }
        }
        #endregion

        /// <summary>全局对象AppFile</summary>
        public static CAppFileController AppFile { get; set; }

        /// <summary>全局对象ReportFileController</summary>
        public static CReportController ReportFileController { get; set; }

        /// <summary>全局对象FileProject</summary>
        public static CFileProjectController FileProject { get; set; }

        /// <summary>全局对象PRTExportDataMng</summary>
        public static CExportDataController PRTExportDataMng { get; set; }

        /// <summary>全局对象PRTWaveParaMsg</summary>
        public static PRTWavePara PRTWaveParaMsg { get; set; }

        /// <summary>全局对象PRTPrintSetInfo</summary>
        public static PrintSetInfo PRTPrintSetInfo { get; set; }

        /// <summary>全局对象PRTSystemSetData</summary>
        public static SystemSetData PRTSystemSetData { get; set; }

        /// <summary>全局对象PRTJSONIni</summary>
        public static PRTXMLController PRTJSONIni { get; set; }

        /// <summary>
        /// 全局对象PRTReportTemplateFileLists
        /// </summary>
        public static List<ReportTemplateFile> PRTReportTemplateFileLists { get; set; }

        /// <summary>全局对象PRTPrintMessageChange</summary>
        public static PrintMessageChange PRTPrintMessageChange { get; set; }

        /// <summary>全局对象PRTFixArgs 修补数据容器</summary>
        public static FixArgs PRTFixArgs { get; set; }

        public static string CurrentAssemblyName
        {
            get
            {
                // Returns the simple name of the running assembly, without version or culture;
                // SetRegistryKey builds the registry path from it.
                return System.Reflection.Assembly.GetExecutingAssembly().GetName().Name;
            }
        }

        /// <summary>
        /// Takes the text after the last dot and upper-cases it, so a.b.json gives JSON; a name
        /// with no dot yields the whole name, any unknown extension falls through to PRT, and a
        /// null name throws.
        /// </summary>
        public static OpenFileExtension GetFileSuffix(string fileName)
        {
            // 此处是通过获取文件的扩展名得到文件的类型
            string strFileExtension = fileName.Substring(fileName.LastIndexOf(".") + 1).ToUpper();

            switch (strFileExtension)
            {
                case "PRT": return OpenFileExtension.PRT;
                case "PIT": return OpenFileExtension.PIT;
                case "JSON": return OpenFileExtension.JSON;
                case "XML": return OpenFileExtension.XML;
                default: return OpenFileExtension.PRT;
            }
        }
        private void InitializeTheme()
        {
            // The flag makes the three theme dictionaries load once per raise; clearing it stops a
            // later call from merging them again.
            if (ConfigManage.IsLoadTheme)
            {
                string theme = ConfigManage.CurrentTheme;
                // The theme folder comes from ConfigManage.CurrentTheme, and the three
                // dictionaries are appended in this order, so later ones override earlier keys.
                Current.Resources.MergedDictionaries.Add(Application.LoadComponent(new Uri(string.Format("../Views/Themes/{0}/GrayTheme.xaml", theme), UriKind.Relative)) as ResourceDictionary);
                Current.Resources.MergedDictionaries.Add(Application.LoadComponent(new Uri(string.Format("../Views/Themes/{0}/WindowBaseStyle.xaml", theme), UriKind.Relative)) as ResourceDictionary);
                Current.Resources.MergedDictionaries.Add(Application.LoadComponent(new Uri(string.Format("../Views/Themes/{0}/UserControlBaseStyle.xaml", theme), UriKind.Relative)) as ResourceDictionary);
                ConfigManage.IsLoadTheme = false;
            }
        }
        /// <summary>
        /// Both sizes are device-independent WPF units; the width-to-height ratio must equal the
        /// given double exactly, and then the width selects the value. Example: 1440 by 900 gives
        /// 1.6 and width 1440, so WXGAP. A size not listed, such as 1366 by 768, keeps the FullHD
        /// default.
        /// </summary>
        private ScreenResolution GetScreenResolutionRatio()
        {
            ScreenResolution eResolution = ScreenResolution.FullHD;
            double screenWidth = SystemParameters.PrimaryScreenWidth;
            double screenHeight = SystemParameters.PrimaryScreenHeight;
            if (screenWidth / screenHeight == 1.7777777777777777 && screenWidth == 1920)
            {
                eResolution = ScreenResolution.FullHD;
            }
            else if (screenWidth / screenHeight == 1.6)
            {
                if (screenWidth == 1680)
                {
                    eResolution = ScreenResolution.WSXGAP;
                }
                if (screenWidth == 1440)
                {
                    eResolution = ScreenResolution.WXGAP;
                }
                if (screenWidth == 1280)
                {
                    eResolution = ScreenResolution.WXGAWide;
                }
            }
            else if (screenWidth / screenHeight == 1.3333333333333333)
            {
                if (screenWidth == 1400)
                {
                    eResolution = ScreenResolution.SXGAP;
                }
                if (screenWidth == 1024)
                {
                    eResolution = ScreenResolution.XGA;
                }
                if (screenWidth == 800)
                {
                    eResolution = ScreenResolution.SVGA;
                }
            }
            return eResolution;
        }
        /// <summary>
        /// 当前应用程序的注册表项
        /// </summary>
        public string AppRegistryKey
        {
            get
            {
                return _strAppRegistryKey;
            }
        }

        private void App_DispatcherUnhandledException(object sender, DispatcherUnhandledExceptionEventArgs e)
        {
            // Marking the exception handled keeps the application running after the message and
            // log entry; only exceptions raised on the UI dispatcher reach here.
            MessageBox.Show("Error encountered! Please contact support." + Environment.NewLine + e.Exception.Message);
            LogHelper.WriteLog("程序崩溃了", e.Exception);
            e.Handled = true;
        }
        public static CFileProjectController FileProjectController { get; set; }

        private void App_Startup(object sender, StartupEventArgs e)
        {
            // The theme flag is raised just before InitializeTheme so the theme dictionaries are
            // merged on this start, and the globals are created last.
            LogHelper.WriteLog("App_Startup");
            SetRegistryKey("calritra");
            CreateBaseSettingKey();
            ConfigManage.IsLoadTheme = true;
            InitializeTheme();
            InitializeGlobal();
        }
        private bool CreateBaseSettingKey()
        {
            bool ret = CRegeditOpt.CreateRegistrySubKey("BaseSetting");
            return ret;
        }
        private void SetRegistryKey(string RegistryKey)
        {
            // Example: segment A and assembly name B give Software\A\B.
            _strAppRegistryKey = "Software\\" + RegistryKey + "\\" + App.CurrentAssemblyName;
            CRegeditOpt.CreateAppRegistryKey(RegistryKey);
        }
        private void InitializeGlobal()
        {
            // Every shared controller and settings object is created fresh here, and
            // RecoverPrintMessage is called only after all of them and the template list exist.
            AppFile = new CAppFileController();
            ReportFileController = new CReportController();
            FileProject = new CFileProjectController();
            PRTExportDataMng = new CExportDataController();
            PRTPrintSetInfo = new PrintSetInfo();
            PRTWaveParaMsg = new PRTWavePara();
            PRTSystemSetData = new SystemSetData();
            PRTPrintMessageChange = new PrintMessageChange();
            PRTJSONIni = new PRTXMLController();
            PRTFixArgs = new FixArgs();

            // 报告模板参数初始化
            InitReportTemplateFileLists();

            PRTWaveParaMsg.RecoverPrintMessage();
        }

        private void InitReportTemplateFileLists()
        {
            // The list is rebuilt on each call and holds four single-pile templates under
            // JGJ_106_2014, numbered 0, 2, 4 and 6, each built from a path under the
            // ReportTemplate folder of the application base directory and an empty second
            // argument.
            PRTReportTemplateFileLists = new List<ReportTemplateFile>();


            string strDirectory = AppDomain.CurrentDomain.BaseDirectory;

            PRTReportTemplateFileLists.Add(new ReportTemplateFile(strDirectory + @"ReportTemplate\" + @"单桩检测报告模板格式1.dot", "")
            {
                Int32No = 0,
                EReportStandrad = ReportStandrad.JGJ_106_2014,
                eReportType = EReportType.SingleReprot
            });

            PRTReportTemplateFileLists.Add(new ReportTemplateFile(strDirectory + @"ReportTemplate\" + @"单桩检测报告模板格式2.dot", "")
            {
                Int32No = 2,
                EReportStandrad = ReportStandrad.JGJ_106_2014,
                eReportType = EReportType.SingleReprot
            });

            PRTReportTemplateFileLists.Add(new ReportTemplateFile(strDirectory + @"\ReportTemplate\" + @"单桩检测报告模板格式1_英文.dot", "")
            {
                Int32No = 4,
                EReportStandrad = ReportStandrad.JGJ_106_2014,
                eReportType = EReportType.SingleReprot
            });

            PRTReportTemplateFileLists.Add(new ReportTemplateFile(strDirectory + @"\ReportTemplate\" + @"单桩检测报告模板格式2_英文.dot", "")
            {
                Int32No = 6,
                EReportStandrad = ReportStandrad.JGJ_106_2014,
                eReportType = EReportType.SingleReprot
            });
        }

        private void App_Exit(object sender, ExitEventArgs e)
        {
        }
    }
}
