/*
 * Supplies the application's WPF routed commands as one shared set of static instances. A static
 * constructor builds each command from its Text, Name and owner type and attaches one KeyGesture.
 * Read-only static properties then hand those same instances to menus, toolbars and command
 * bindings. The commands carry no behaviour: what runs is decided by CommandBinding handlers found
 * along the routing path from the focused element, and with none found CanExecute reports false.
 * Every gesture except those of Exit and RecoverAllChn uses Key.None without modifiers, so it only
 * supplies the shortcut text a menu item shows.
 */
using System.Windows.Input;

namespace GARNOMEX
{
    /// <summary>
    /// Only static members are used, so code never needs an instance; each property is a plain
    /// getter over a private field.
    /// </summary>
    public class CustomCommands
    {
        /// <summary>
        /// Backing field for ChooseLanguage. Like every field assigned in the static constructor,
        /// it is written only there, so the property returns one instance for the whole lifetime of
        /// the application.
        /// </summary>
        private static RoutedUICommand _chooseLanguage;
        private static RoutedUICommand _openfileCommand;
        private static RoutedUICommand _savefileCommand;
        private static RoutedUICommand _saveXmlFileCommand;
        private static RoutedUICommand _saveasCommand;
        private static RoutedUICommand _ixremexFileTransCommand;
        private static RoutedUICommand _PRTToPITCommand;
        private static RoutedUICommand _SaveAllFileCommand;
        private static RoutedUICommand _recoverallProject;
        /// <summary>
        /// Declared as RoutedCommand while the static constructor stores a RoutedUICommand in it,
        /// so callers of ExportWordCommand see only RoutedCommand members and reading Text needs a
        /// cast. The EMF, BMP, print-preview, print-export and exit-report fields follow the same
        /// pattern.
        /// </summary>
        private static RoutedCommand _ExportWordCommand;
        private static RoutedUICommand _exportExcelCommand;
        private static RoutedCommand _ExportEMFImageCommand;
        private static RoutedUICommand _exportSingleImageCommand;
        private static RoutedUICommand _exportCurrentStateExcelCommand;
        private static RoutedUICommand _exportCurrentStateImageCommand;
        private static RoutedUICommand _exportCurrentStateWordCommand;
        private static RoutedUICommand _selectItemCommand;
        private static RoutedUICommand _printsettingsCommand;
        private static RoutedUICommand _recentListCommand;
        private static RoutedUICommand _exitCommand;
        private static RoutedUICommand _recoverpreChnCommand;
        private static RoutedUICommand _recoverallCHnCommand;
        private static RoutedUICommand _wavecopyCommand;
        private static RoutedUICommand _waveplasterCommand;
        private static RoutedUICommand _wavemoveleftCommand;
        private static RoutedUICommand _wavemoverightCommand;
        private static RoutedUICommand _wavemoveupCommand;
        private static RoutedUICommand _wavemovedownCommand;
        private static RoutedUICommand _wavemovereverseCommand;
        private static RoutedUICommand _waveextendCommand;
        private static RoutedUICommand _wavecompressCommand;
        /// <summary>
        /// Eight separate factor commands, One to Eight. None of them stores a factor value, so a
        /// shared handler can tell them apart only by instance or Name.
        /// </summary>
        private static RoutedUICommand _waveamplificationfactorCommandOne;
        private static RoutedUICommand _waveamplificationfactorCommandTwo;
        private static RoutedUICommand _waveamplificationfactorCommandThree;
        private static RoutedUICommand _waveamplificationfactorCommandFour;
        private static RoutedUICommand _waveamplificationfactorCommandFive;
        private static RoutedUICommand _waveamplificationfactorCommandSix;
        private static RoutedUICommand _waveamplificationfactorCommandSeven;
        private static RoutedUICommand _waveamplificationfactorCommandEight;
        /// <summary>
        /// The four fill-mode fields are independent commands; nothing in this class makes choosing
        /// one cancel the others.
        /// </summary>
        private static RoutedUICommand _forwardfillmodeCommand;
        private static RoutedUICommand _backfillmodeCommand;
        private static RoutedUICommand _twoWayfillmodeCommand;
        private static RoutedUICommand _nofillmodeCommand;
        private static RoutedUICommand _lookmodeCommand;
        private static RoutedUICommand _timelookmodeCommand;
        private static RoutedUICommand _lengthlookmodeCommand;
        private static RoutedUICommand _autoreverseCommand;
        private static RoutedUICommand _autoasurecalCommand;
        private static RoutedUICommand _setaveragewaveCommand;
        private static RoutedUICommand _axisFixedCommand;
        private static RoutedUICommand _setCalModeCommand;
        /// <summary>
        /// Field names in this group spell Comamnd while their properties spell Command, so a
        /// rename or search has to cover both spellings.
        /// </summary>
        private static RoutedUICommand _languageComamnd;
        private static RoutedUICommand _headPositionComamnd;
        private static RoutedUICommand _headPositionPeakComamnd;
        private static RoutedUICommand _headPositionInitialPointComamnd;
        private static RoutedUICommand _calculateModeFixTimeCommand;
        private static RoutedUICommand _calculateModeChangeTimeCommand;
        private static RoutedUICommand _mainviewCommand;
        private static RoutedUICommand _singlewaveviewCommand;
        private static RoutedUICommand _spectrumviewCommand;
        private static RoutedUICommand _phaseviewCommand;
        private static RoutedUICommand _mainpanelCommand;
        private static RoutedUICommand _toolbarCommand;
        private static RoutedUICommand _statusbarCommand;
        private static RoutedUICommand _undoCommand;
        private static RoutedUICommand _redoCommand;
        private static RoutedUICommand _revokedefectCommand;
        private static RoutedUICommand _revokealldefectsCommand;
        private static RoutedUICommand _reportmodeCommand;
        private static RoutedUICommand _integralCommand;
        private static RoutedUICommand _differentialCommand;
        private static RoutedUICommand _digitalfilteringCommand;
        private static RoutedUICommand _exponentialamplificationCommand;
        private static RoutedUICommand _waveformRotationCommand;
        private static RoutedUICommand _waveformLocationCommand;
        private static RoutedUICommand _waveformrotationUpCommand;
        private static RoutedUICommand _waveformrotationDownCommand;
        private static RoutedUICommand _waveletanalysisCommand;
        private static RoutedUICommand _fixArgsAnalysisCommand;
        private static RoutedUICommand _hilbertdenoisingCommand;
        private static RoutedUICommand _syntheticPileBottomCommand;
        private static RoutedUICommand _reversePileBottomCommand;
        private static RoutedUICommand _batchAnalyseCommand;
        private static RoutedUICommand _singlereportCommand;
        private static RoutedUICommand _projectreprotCommand;
        private static RoutedUICommand _unitstatisticCommand;
        private static RoutedUICommand _outputExcelCommand;
        private static RoutedUICommand _singlewaveBmpCommand;
        private static RoutedUICommand _setintervalpointCommand;
        private static RoutedUICommand _shortcutKeyExplainCommand;
        private static RoutedUICommand _helpThemeCommand;
        private static RoutedUICommand _onlineUpdateCommand;
        private static RoutedUICommand _viewLogCommand;
        private static RoutedUICommand _aboutCommand;
        private static RoutedCommand _ExportBMPImageCommand;
        private static RoutedCommand _PrintPreViewCommand;
        private static RoutedCommand _PrintExportCommand;
        private static RoutedCommand _ExitExportReportCommand;

        private static RoutedCommand _CreateStatisticCommand;

        /// <summary>
        /// Read-only, like every property here, so bindings can use the command but cannot replace
        /// it. It sits above the static constructor in the file, which does not matter, because C#
        /// runs that constructor before the first read of any static member.
        /// </summary>
        public static RoutedUICommand ChooseLanguage{
            get { return _chooseLanguage; }
        }

        /// <summary>
        /// Runs once, before the first access to any static member. If a statement here throws, for
        /// example a KeyGesture that WPF's validator rejects, the type fails to initialize and
        /// every later property read throws TypeInitializationException. Each block constructs a
        /// RoutedUICommand and then adds one gesture. The first argument becomes Text, which a
        /// MenuItem without a Header shows, and the second becomes Name.
        /// </summary>
        static CustomCommands()
        {
            //定义语言转换命令
            _chooseLanguage = new RoutedUICommand("ChooseLanguage", "ChooseLanguage",
                typeof(CustomCommands));
            // A keystroke matches a KeyGesture only when it equals the first two arguments. The
            // third argument is the display string, which a MenuItem bound to the command uses as
            // its InputGestureText.
            _chooseLanguage.InputGestures.Add(new KeyGesture(Key.None, ModifierKeys.None, ""));
            //定义打开文件夹命令
            _openfileCommand = new RoutedUICommand("OpenFile", "OpenFile",
               typeof(CustomCommands));
            // Labelled Ctrl+O, but the key is Key.None with no modifiers, so pressing Ctrl+O does
            // not match this gesture. Matching it would take Key.O with ModifierKeys.Control.
            _openfileCommand.InputGestures.Add(new KeyGesture(Key.None, ModifierKeys.None, "Ctrl+O"));

            //定义保存文件命令
            _savefileCommand = new RoutedUICommand("SaveFile", "SaveFile",
                 typeof(CustomCommands));
            // Labelled with the bare letter S. The same letter appears with Shift for SelectItem,
            // Alt for SaveAllFile, Ctrl for PrintSettings and Ctrl+Shift for syntheticPileBottom;
            // as Key.None gestures they differ only in what menus show.
            _savefileCommand.InputGestures.Add(new KeyGesture(Key.None, ModifierKeys.None, "S"));

            //定义保存配置文件
            _saveXmlFileCommand = new RoutedUICommand("SaveXmlFile", "SaveXmlFile",
                 typeof(CustomCommands));
            // Kept apart from SaveFile, so menu items bound to one are enabled and executed
            // independently of the other's handlers.
            _saveXmlFileCommand.InputGestures.Add(new KeyGesture(Key.None, ModifierKeys.None, ""));

            //定义保存文件命令
            _saveasCommand = new RoutedUICommand("SaveAsFile", "SaveAsFile",
                 typeof(CustomCommands));
            // Labelled Ctrl+Shift+A. The other Ctrl+Shift labels use C, V, S and R, so no two
            // displayed combinations in that family repeat.
            _saveasCommand.InputGestures.Add(new KeyGesture(Key.None, ModifierKeys.None, "Ctrl+Shift+A"));
            //定义rsm文件转化命令
            _ixremexFileTransCommand = new RoutedUICommand("IXREMEXFileTrans", "IXREMEXFileTrans",
              typeof(CustomCommands));
            // Text and Name are IXREMEXFileTrans, while the property is IxremexFileTransCommand;
            // XAML and code must use the property's casing.
            _ixremexFileTransCommand.InputGestures.Add(new KeyGesture(Key.None, ModifierKeys.None, ""));

            //定义PRT转换为PIT命令
            _PRTToPITCommand = new RoutedUICommand("PRTToPIT", "PRTToPIT",
                typeof(CustomCommands));
            // The property keeps the capitals PRTToPITCommand, which an x:Static reference has to
            // match exactly.
            _PRTToPITCommand.InputGestures.Add(new KeyGesture(Key.None, ModifierKeys.None, ""));

            //定义保存所有命令
            _SaveAllFileCommand = new RoutedUICommand("SaveAllFile", "SaveAllFile",
                typeof(CustomCommands));
            // Labelled Alt+S. As a real gesture, a letter combined with Alt, Ctrl or Windows is
            // accepted; the KeyGesture validator rejects letters and digits only when none of
            // those is present.
            _SaveAllFileCommand.InputGestures.Add(new KeyGesture(Key.None, ModifierKeys.None, "Alt+S"));

            //全部恢复当前工程
            _recoverallProject = new RoutedUICommand("RecoverAllProject", "RecoverAllProject",
                typeof(CustomCommands));
            // Exposed as RecoverALLProjectCommand, with ALL in capitals, which references must
            // match.
            _recoverallProject.InputGestures.Add(new KeyGesture(Key.None, ModifierKeys.None, "Alt+R"));
                       
            //定义以Word导出命令
            _ExportWordCommand = new RoutedUICommand("ExportWord", "ExportWord",
                typeof(CustomCommands));
            // Stored in a RoutedCommand-typed field, yet the object is a RoutedUICommand, so a
            // MenuItem still finds its Text and gesture by checking the runtime type.
            _ExportWordCommand.InputGestures.Add(new KeyGesture(Key.None, ModifierKeys.None, "Ctrl+D"));

            //定义以Excel导出命令
            _exportExcelCommand = new RoutedUICommand("ExportExcel", "ExportExcel",
                typeof(CustomCommands));
            // Labelled Ctrl+E, while exponential amplification is labelled Alt+E, so the two
            // differ only by modifier in menus.
            _exportExcelCommand.InputGestures.Add(new KeyGesture(Key.None, ModifierKeys.None, "Ctrl+E"));

            //定义以Image导出命令
            _ExportEMFImageCommand = new RoutedUICommand("ExportEMFImage", "ExportEMFImage",
                typeof(CustomCommands));
            // Labelled Ctrl+M, the same text as WaveBmp further down. Both gestures use Key.None,
            // so the shared label affects only what menus show.
            _ExportEMFImageCommand.InputGestures.Add(new KeyGesture(Key.None, ModifierKeys.None, "Ctrl+M"));

            //定义以Image导出当前波形图形命令
            _exportSingleImageCommand = new RoutedUICommand("ExportSingleImage", "ExportSingleImage",
                typeof(CustomCommands));
            // Labelled Alt+M, which sets this current-waveform image export apart from the Ctrl+M
            // label of the EMF export.
            _exportSingleImageCommand.InputGestures.Add(new KeyGesture(Key.None, ModifierKeys.None, "Alt+M"));

            //定义以Excel导出当前波形数据命令
            _exportCurrentStateExcelCommand = new RoutedUICommand("ExportCurrentStateExcel", "ExportCurrentStateExcel",
                typeof(CustomCommands));
            // The three ExportCurrentState commands, for Excel, Image and Word, are built alike
            // and differ only in Text and Name. Handlers must therefore be bound to each one
            // separately.
            _exportCurrentStateExcelCommand.InputGestures.Add(new KeyGesture(Key.None, ModifierKeys.None, ""));

            //定义以Image导出当前波形命令
            _exportCurrentStateImageCommand = new RoutedUICommand("ExportCurrentStateImage", "ExportCurrentStateImage",
                typeof(CustomCommands));
            _exportCurrentStateImageCommand.InputGestures.Add(new KeyGesture(Key.None, ModifierKeys.None, ""));

            //定义以Word导出命令
            _exportCurrentStateWordCommand = new RoutedUICommand("ExportCurrentStateWord", "ExportCurrentStateWord",
                typeof(CustomCommands));
            _exportCurrentStateWordCommand.InputGestures.Add(new KeyGesture(Key.None, ModifierKeys.None, ""));

            //定义自动选择命令
            _selectItemCommand = new RoutedUICommand("SelectItem", "SelectItem",
                typeof(CustomCommands));
            // A real Shift+S gesture, Key.S with ModifierKeys.Shift, would be rejected by WPF's
            // KeyGesture validator, which accepts letters only together with Ctrl, Alt or Windows.
            // Thrown here, that exception would stop the whole class from initializing.
            _selectItemCommand.InputGestures.Add(new KeyGesture(Key.None, ModifierKeys.None, "Shift+S"));

            //定义打印设置命令
            _printsettingsCommand = new RoutedUICommand("PrintSettings", "PrintSettings",
                typeof(CustomCommands));
            // PrintSettings carries the Ctrl+S label, while SaveFile is labelled with plain S.
            _printsettingsCommand.InputGestures.Add(new KeyGesture(Key.None, ModifierKeys.None, "Ctrl+S"));

            //定义最近文件
            _recentListCommand = new RoutedUICommand("Recent", "Recent",
                typeof(CustomCommands));
            // Text and Name are Recent, shorter than the field and property names.
            _recentListCommand.InputGestures.Add(new KeyGesture(Key.None, ModifierKeys.None, ""));

            //定义退出
            _exitCommand = new RoutedUICommand("Exit", "Exit",
               typeof(CustomCommands));
            // One of the two gestures a keystroke can match: F4 with Alt. Function keys are exempt
            // from the validator's letter and digit rule, and Alt is present in any case.
            _exitCommand.InputGestures.Add(new KeyGesture(Key.F4,ModifierKeys.Alt, "Alt+F4"));

            //定义数据处理命令
            //定义恢复前一通道命令
            _recoverpreChnCommand = new RoutedUICommand("ReccoverPreChn", "RecoverPreChn",
                typeof(CustomCommands));
            // Text is ReccoverPreChn while Name is RecoverPreChn. A MenuItem without a Header
            // shows the Text, and code comparing Name sees the other spelling.
            _recoverpreChnCommand.InputGestures.Add(new KeyGesture(Key.None, ModifierKeys.None, "Shift+C"));

            //定义数据处理命令
            //定义恢复所有通道命令
            _recoverallCHnCommand = new RoutedUICommand("RecoverAllChn", "RecoverAllChn",
                typeof(CustomCommands));
            // The other matchable gesture. Space with no modifiers passes validation because Space
            // is neither a letter nor a digit, which makes it the only bare key in this class that
            // a gesture itself can match.
            _recoverallCHnCommand.InputGestures.Add(new KeyGesture(Key.Space, ModifierKeys.None, "Space"));

            //定义数据处理命令
            //波形复制命令
            _wavecopyCommand = new RoutedUICommand("WaveCopy", "WaveCopy",
                typeof(CustomCommands));
            // Labelled Ctrl+Shift+C. As a separate instance from ApplicationCommands.Copy, it
            // never receives that command's invocations.
            _wavecopyCommand.InputGestures.Add(new KeyGesture(Key.None, ModifierKeys.None, "Ctrl+Shift+C"));

            //定义数据处理命令
            //波形粘贴命令
            _waveplasterCommand = new RoutedUICommand("WavePaste", "WavePaste",
                typeof(CustomCommands));
            // Text and Name are WavePaste, but the field and property spell it plaster, as in
            // WavePlasterCommand, which references must use.
            _waveplasterCommand.InputGestures.Add(new KeyGesture(Key.None, ModifierKeys.None, "Ctrl+Shift+V"));

            //波形左移命令
            _wavemoveleftCommand = new RoutedUICommand("WaveMoveLeft", "WaveMoveLeft",
                typeof(CustomCommands));
            // This and the next three move commands are labelled with arrow glyphs only. Key.Left
            // and the other arrow keys would pass validation without modifiers, because they lie
            // outside the letter and digit ranges.
            _wavemoveleftCommand.InputGestures.Add(new KeyGesture(Key.None, ModifierKeys.None, "←"));
            //波形右移命令
            _wavemoverightCommand = new RoutedUICommand("WaveMoveRight", "WaveMoveRight",
                typeof(CustomCommands));
            _wavemoverightCommand.InputGestures.Add(new KeyGesture(Key.None, ModifierKeys.None, "→"));
            //波形上移命令
            _wavemoveupCommand = new RoutedUICommand("WaveMoveUp", "WaveMoveUp",
                typeof(CustomCommands));
            _wavemoveupCommand.InputGestures.Add(new KeyGesture(Key.None, ModifierKeys.None, "↑"));
            //波形下移命令
            _wavemovedownCommand = new RoutedUICommand("WaveMoveDown", "WaveMoveDown",
                typeof(CustomCommands));
            _wavemovedownCommand.InputGestures.Add(new KeyGesture(Key.None, ModifierKeys.None, "↓"));
            //波形反转命令
            _wavemovereverseCommand = new RoutedUICommand("WaveReverse", "WaveReverse",
                typeof(CustomCommands));
            // Text and Name are WaveReverse, while the field and property carry movereverse in
            // their names.
            _wavemovereverseCommand.InputGestures.Add(new KeyGesture(Key.None, ModifierKeys.None, ""));

            //定义数据处理命令
            //波形延伸命令
            _waveextendCommand = new RoutedUICommand("WaveExtend", "WaveExtend",
                typeof(CustomCommands));
            // Labelled Ctrl+L. Together with compress below, these are the only Ctrl-plus-letter
            // labels among the waveform editing commands.
            _waveextendCommand.InputGestures.Add(new KeyGesture(Key.None, ModifierKeys.None, "Ctrl+L"));

            //定义数据处理命令
            //波形压缩命令
            _wavecompressCommand = new RoutedUICommand("WaveCompress", "WaveCompress",
                typeof(CustomCommands));
            // Labelled Ctrl+K, while RevokeAllDefects is labelled with a bare K.
            _wavecompressCommand.InputGestures.Add(new KeyGesture(Key.None, ModifierKeys.None, "Ctrl+K"));

            //定义数据处理命令
            //波形放大倍数命令
            _waveamplificationfactorCommandOne = new RoutedUICommand("factorOne", "factorOne",
                typeof(CustomCommands));
            // First of eight factor commands built the same way, from factorOne to factorEight.
            // Each has its own instance, so a handler shared by all eight can compare e.Command
            // with each property to learn which one fired.
            _waveamplificationfactorCommandOne.InputGestures.Add(new KeyGesture(Key.None, ModifierKeys.None, ""));

            //定义数据处理命令
            //波形放大倍数命令
            _waveamplificationfactorCommandTwo = new RoutedUICommand("factorTwo", "factorTwo",
                typeof(CustomCommands));
            _waveamplificationfactorCommandTwo.InputGestures.Add(new KeyGesture(Key.None, ModifierKeys.None, ""));

            //定义数据处理命令
            //波形放大倍数命令
            _waveamplificationfactorCommandThree = new RoutedUICommand("factorThree", "factorThree",
                typeof(CustomCommands));
            _waveamplificationfactorCommandThree.InputGestures.Add(new KeyGesture(Key.None, ModifierKeys.None, ""));

            //定义数据处理命令
            //波形放大倍数命令
            _waveamplificationfactorCommandFour = new RoutedUICommand("factorFour", "factorFour",
                typeof(CustomCommands));
            _waveamplificationfactorCommandFour.InputGestures.Add(new KeyGesture(Key.None, ModifierKeys.None, ""));

            //定义数据处理命令
            //波形放大倍数命令
            _waveamplificationfactorCommandFive = new RoutedUICommand("factorFive", "factorFive",
                typeof(CustomCommands));
            _waveamplificationfactorCommandFive.InputGestures.Add(new KeyGesture(Key.None, ModifierKeys.None, ""));

            //定义数据处理命令
            //波形放大倍数命令
            _waveamplificationfactorCommandSix = new RoutedUICommand("factorSix", "factorSix",
                typeof(CustomCommands));
            _waveamplificationfactorCommandSix.InputGestures.Add(new KeyGesture(Key.None, ModifierKeys.None, ""));
            //定义数据处理命令
            //波形放大倍数命令
            _waveamplificationfactorCommandSeven = new RoutedUICommand("factorSeven", "factorSeven",
                typeof(CustomCommands));
            _waveamplificationfactorCommandSeven.InputGestures.Add(new KeyGesture(Key.None, ModifierKeys.None, ""));

            //定义数据处理命令
            //波形放大倍数命令
            _waveamplificationfactorCommandEight = new RoutedUICommand("factorEight", "factorEight",
                typeof(CustomCommands));
            // Last of the series. Adding a factor takes a new field, a block in this constructor
            // and a property, because nothing derives them from a count.
            _waveamplificationfactorCommandEight.InputGestures.Add(new KeyGesture(Key.None, ModifierKeys.None, ""));

            //定义数据处理命令
            //正向补偿算法命令
            _forwardfillmodeCommand = new RoutedUICommand("forwardfill", "forwardfill",
                typeof(CustomCommands));
            // First of four fill-mode commands: forward, back, two-way and none.
            _forwardfillmodeCommand.InputGestures.Add(new KeyGesture(Key.None, ModifierKeys.None, ""));

            //定义数据处理命令
            //反向补偿算法命令
            _backfillmodeCommand = new RoutedUICommand("backfill", "backfill",
                typeof(CustomCommands));
            _backfillmodeCommand.InputGestures.Add(new KeyGesture(Key.None, ModifierKeys.None, ""));

            //定义数据处理命令
            //双向补偿算法命令
            _twoWayfillmodeCommand = new RoutedUICommand("twoWavefill", "twoWavefill",
                typeof(CustomCommands));
            // Text and Name are twoWavefill, which differs from the field's twoWay.
            _twoWayfillmodeCommand.InputGestures.Add(new KeyGesture(Key.None, ModifierKeys.None, ""));

            //定义数据处理命令
            //取消补偿算法命令
            _nofillmodeCommand = new RoutedUICommand("nofill", "nofill",
                typeof(CustomCommands));
            // The none option is its own command rather than a parameter of the others, so it
            // needs its own binding.
            _nofillmodeCommand.InputGestures.Add(new KeyGesture(Key.None, ModifierKeys.None, ""));

            //定义数据处理命令
            //定义时间查看类型命令
            _timelookmodeCommand = new RoutedUICommand("timeLookmode", "timeLookmode",
                typeof(CustomCommands));
            // Time and length look modes form a pair like the fill modes, with no shared state
            // here.
            _timelookmodeCommand.InputGestures.Add(new KeyGesture(Key.None, ModifierKeys.None, ""));

            //定义数据处理命令
            //定义长度查看类型命令
            _lengthlookmodeCommand = new RoutedUICommand("lengthLookMode", "lengthLookMode",
                typeof(CustomCommands));
            _lengthlookmodeCommand.InputGestures.Add(new KeyGesture(Key.None, ModifierKeys.None, ""));

            //定义提取波形是否反转设置命令
            _autoreverseCommand = new RoutedUICommand("autoreverse", "autoreverse",
                typeof(CustomCommands));
            // The Text values autoreverse and autoasurecal are lower case and run together; a
            // MenuItem without a Header shows them exactly as written.
            _autoreverseCommand.InputGestures.Add(new KeyGesture(Key.None, ModifierKeys.None, ""));
            //定义自动校正命令
            _autoasurecalCommand = new RoutedUICommand("autoasurecal", "autoasurecal",
                typeof(CustomCommands));
            _autoasurecalCommand.InputGestures.Add(new KeyGesture(Key.None, ModifierKeys.None, ""));

            //定义数据处理命令
            //定义设置平均波命令
            _setaveragewaveCommand = new RoutedUICommand("SetAverageWave", "SetAverageWave",
                typeof(CustomCommands));
            _setaveragewaveCommand.InputGestures.Add(new KeyGesture(Key.None, ModifierKeys.None, ""));

            //定义数据处理命令
            //固定坐标轴命令
            _axisFixedCommand = new RoutedUICommand("AxisFixed", "AxisFixed",
                typeof(CustomCommands));
            // A RoutedUICommand holds no checked state, so a checkable MenuItem bound to AxisFixed
            // keeps that state on the item itself.
            _axisFixedCommand.InputGestures.Add(new KeyGesture(Key.None, ModifierKeys.None, ""));

            //定义数据处理命令
            //设置校正模式命令
            _setCalModeCommand = new RoutedUICommand("SetCalMode", "SetCalMode",
                typeof(CustomCommands));
            // SetCalMode is a separate instance from the two calculate-mode commands further down.
            _setCalModeCommand.InputGestures.Add(new KeyGesture(Key.None, ModifierKeys.None, ""));

            //定义选项设置-》 选项内容设置
            //定义语言命令
            _languageComamnd = new RoutedUICommand("language", "language", typeof(CustomCommands));
            // Text is language. This is a different instance from ChooseLanguage at the top, so
            // handlers for one do not run for the other.
            _languageComamnd.InputGestures.Add(new KeyGesture(Key.None, ModifierKeys.None, ""));
            //定义波头位置命令
            _headPositionComamnd = new RoutedUICommand("headPosition", "headPosition", typeof(CustomCommands));
            // The three head-position commands, headPosition, headPositionPeak and
            // headPositionInitialPoint, are separate instances distinguished only by Text and
            // Name.
            _headPositionComamnd.InputGestures.Add(new KeyGesture(Key.None, ModifierKeys.None, ""));
            //定义波峰位置命令
            _headPositionPeakComamnd = new RoutedUICommand("headPositionPeak", "headPositionPeak", typeof(CustomCommands));
            _headPositionPeakComamnd.InputGestures.Add(new KeyGesture(Key.None, ModifierKeys.None, ""));
            //定义波头位置命令
            _headPositionInitialPointComamnd = new RoutedUICommand("headPositionInitialPoint", "headPositionInitialPoint", typeof(CustomCommands));
            _headPositionInitialPointComamnd.InputGestures.Add(new KeyGesture(Key.None, ModifierKeys.None, ""));
            //定义固定校正点时间
            _calculateModeFixTimeCommand = new RoutedUICommand("calculateModeFixTime", "calculateModeFixTime", typeof(CustomCommands));
            // The fixed-time and change-time calculation modes form a pair; nothing here keeps
            // them exclusive.
            _calculateModeFixTimeCommand.InputGestures.Add(new KeyGesture(Key.None, ModifierKeys.None, ""));
            //定义长度跳变时实时计算校正点时间
            _calculateModeChangeTimeCommand = new RoutedUICommand("calculateModeChangeTime", "calculateModeChangeTime", typeof(CustomCommands));
            _calculateModeChangeTimeCommand.InputGestures.Add(new KeyGesture(Key.None, ModifierKeys.None, ""));

            //定义视图切换命名
            //定义主视图切换命令
            _mainviewCommand = new RoutedUICommand("MainView", "MainView",
               typeof(CustomCommands));
            // Labelled M. As a real gesture, Key.M with ModifierKeys.None would make the
            // KeyGesture constructor throw NotSupportedException, because WPF rejects bare letters
            // and digits; here that would break the initialization of the whole class. The same
            // applies to the X, P, J, I, F, Z, G, H, N, U and K labels below.
            _mainviewCommand.InputGestures.Add(new KeyGesture(Key.None, ModifierKeys.None, "M"));

            //定义单波图切换命令
            _singlewaveviewCommand = new RoutedUICommand("SingleWaveView", "SingleWaveView",
               typeof(CustomCommands));
            _singlewaveviewCommand.InputGestures.Add(new KeyGesture(Key.None, ModifierKeys.None, "X"));

            //定义频域图切换命令
            _spectrumviewCommand = new RoutedUICommand("SpectrumView", "SpectrumView",
               typeof(CustomCommands));
            // Text is SpectrumView, while the property exposing it is spelled SpecturmViewCommand.
            _spectrumviewCommand.InputGestures.Add(new KeyGesture(Key.None, ModifierKeys.None, "P"));

            //定义相频图视图切换命令
            _phaseviewCommand = new RoutedUICommand("PhaseView", "PhaseView",
               typeof(CustomCommands));
            _phaseviewCommand.InputGestures.Add(new KeyGesture(Key.None, ModifierKeys.None, ""));

            //定义新版本（4.0）中视图切换命令
            _mainpanelCommand = new RoutedUICommand("MainPanel", "MainPanel",
                  typeof(CustomCommands));
            // MainPanel, ToolBar and StatusBar follow with no comments of their own. Each is a
            // plain command, so any shown or checked state belongs to the UI, not to the command.
            _mainpanelCommand.InputGestures.Add(new KeyGesture(Key.None, ModifierKeys.None, ""));
            _toolbarCommand = new RoutedUICommand("ToolBar", "ToolBar",
                  typeof(CustomCommands));
            _toolbarCommand.InputGestures.Add(new KeyGesture(Key.None, ModifierKeys.None, ""));
            _statusbarCommand = new RoutedUICommand("StatusBar", "StatusBar",
                  typeof(CustomCommands));
            _statusbarCommand.InputGestures.Add(new KeyGesture(Key.None, ModifierKeys.None, ""));



            //定义设置里面分析内容命令
            //定义设置积分命令
            _integralCommand = new RoutedUICommand("integral", "integral",
                typeof(CustomCommands));
            // Integral and differential, labelled J and I, are independent commands.
            _integralCommand.InputGestures.Add(new KeyGesture(Key.None, ModifierKeys.None, "J"));

            //定义设置微分命令
            _differentialCommand = new RoutedUICommand("differential", "differential",
                typeof(CustomCommands));
            _differentialCommand.InputGestures.Add(new KeyGesture(Key.None, ModifierKeys.None, "I"));

            //定义设置滤波命令
            _digitalfilteringCommand = new RoutedUICommand("digitialfiltering", "digitialfiltering",
                typeof(CustomCommands));
            // Text and Name are digitialfiltering, spelled differently from the field.
            _digitalfilteringCommand.InputGestures.Add(new KeyGesture(Key.None, ModifierKeys.None, "F"));

            //定义设置指数放大命令
            _exponentialamplificationCommand = new RoutedUICommand("exponentialamplification", "exponentialamplification",
                typeof(CustomCommands));
            // Labelled Alt+E, a combination the validator would also accept as a real gesture.
            _exponentialamplificationCommand.InputGestures.Add(new KeyGesture(Key.None, ModifierKeys.None, "Alt+E"));

            //定义设置波形旋转命令
            _waveformRotationCommand = new RoutedUICommand("waveformRotation", "waveformRotation",
                typeof(CustomCommands));
            // Labelled Z, the same label as the wavelet analysis command below; with Key.None the
            // overlap shows only in menus.
            _waveformRotationCommand.InputGestures.Add(new KeyGesture(Key.None, ModifierKeys.None, "Z"));

            //定义设置波形位置命令
            _waveformLocationCommand = new RoutedUICommand("waveformLocation", "waveformLocation",
                typeof(CustomCommands));
            _waveformLocationCommand.InputGestures.Add(new KeyGesture(Key.None, ModifierKeys.None, "G"));

            //定义设置波形向上旋转命令
            _waveformrotationUpCommand = new RoutedUICommand("waveformrotationUp", "waveformrotationUp",
                typeof(CustomCommands));
            // Up and down rotation, labelled H and N, are separate from the general rotation
            // command labelled Z.
            _waveformrotationUpCommand.InputGestures.Add(new KeyGesture(Key.None, ModifierKeys.None, "H"));

            //定义设置波形向下旋转命令
            _waveformrotationDownCommand = new RoutedUICommand("waveformrotationDown", "waveformrotationDown",
                typeof(CustomCommands));
            _waveformrotationDownCommand.InputGestures.Add(new KeyGesture(Key.None, ModifierKeys.None, "N"));


            //定义设置波形分析命令
            _waveletanalysisCommand = new RoutedUICommand("waveletanalysis", "waveletanalysis",
                typeof(CustomCommands));
            _waveletanalysisCommand.InputGestures.Add(new KeyGesture(Key.None, ModifierKeys.None, "Z"));

            //设定指定参数分析
            _fixArgsAnalysisCommand = new RoutedUICommand("fixArgsAnalysesis", "fixArgsAnalysesis",
                typeof(CustomCommands));
            // Text and Name are fixArgsAnalysesis, while the property is FixArgsAnalysisCommand.
            _fixArgsAnalysisCommand.InputGestures.Add(new KeyGesture(Key.None, ModifierKeys.None, "Alt+C"));

            //定义信号分离命令
            _hilbertdenoisingCommand = new RoutedUICommand("hilbertdenoising", "hilbertdenoising",typeof(CustomCommands));
            _hilbertdenoisingCommand.InputGestures.Add(new KeyGesture(Key.None, ModifierKeys.None, ""));
            //定义桩身合成命令
            _syntheticPileBottomCommand = new RoutedUICommand("syntheticPileBottom", "syntheticPileBottom",
                typeof(CustomCommands));
            // Labelled Ctrl+Shift+S; reverse pile bottom below uses Ctrl+Shift+R.
            _syntheticPileBottomCommand.InputGestures.Add(new KeyGesture(Key.None, ModifierKeys.None, "Ctrl+Shift+S"));

            //反向桩身判定
            _reversePileBottomCommand = new RoutedUICommand("reversePileBottom", "reversePileBottom",
                typeof(CustomCommands));
            _reversePileBottomCommand.InputGestures.Add(new KeyGesture(Key.None, ModifierKeys.None, "Ctrl+Shift+R"));
            
            //批处理分析命令
            _batchAnalyseCommand = new RoutedUICommand("batchAnalyse", "batchAnalyse",
                typeof(CustomCommands));
            _batchAnalyseCommand.InputGestures.Add(new KeyGesture(Key.None, ModifierKeys.None, ""));

            //定义菜单栏里撤销命令
            _undoCommand = new RoutedUICommand("undoCommand", "undoCommand",
                typeof(CustomCommands));
            // A separate instance from ApplicationCommands.Undo, so a TextBox's own undo and
            // handlers for this command never receive each other's invocations. Ctrl+Z here is
            // only the label.
            _undoCommand.InputGestures.Add(new KeyGesture(Key.None, ModifierKeys.None, "Ctrl+Z"));
            //定义菜单栏里重做命令
            _redoCommand = new RoutedUICommand("redoCommand", "redoCommand",
                typeof(CustomCommands));
            // Same arrangement as undo: labelled Ctrl+Y and separate from
            // ApplicationCommands.Redo.
            _redoCommand.InputGestures.Add(new KeyGesture(Key.None, ModifierKeys.None, "Ctrl+Y"));
            //定义菜单栏里撤销此次缺陷命令
            _revokedefectCommand = new RoutedUICommand("Revokedefect", "Revokedefect",
                typeof(CustomCommands));
            // Labelled U; revoking all defects below is labelled K.
            _revokedefectCommand.InputGestures.Add(new KeyGesture(Key.None, ModifierKeys.None, "U"));
            //定义菜单栏里撤销全部缺陷命令
            _revokealldefectsCommand = new RoutedUICommand("Revokealldefects", "Revokealldefects",
                typeof(CustomCommands));
            _revokealldefectsCommand.InputGestures.Add(new KeyGesture(Key.None, ModifierKeys.None, "K"));

            //报告生成方式设置
            _reportmodeCommand = new RoutedUICommand("Reportmode", "Reportmode",
                typeof(CustomCommands));
            _reportmodeCommand.InputGestures.Add(new KeyGesture(Key.None, ModifierKeys.None, ""));

            //定义单桩报告（word）命令
            _singlereportCommand = new RoutedUICommand("generateSingleReport", "generateSingleReport",
                typeof(CustomCommands));
            // Text and Name are generateSingleReport, while the property is SingleReprotCommand.
            _singlereportCommand.InputGestures.Add(new KeyGesture(Key.None, ModifierKeys.None, "Shift+R"));

              //定义工程报告（word）命令
            _projectreprotCommand = new RoutedUICommand("projectreprot", "projectreprot",
                typeof(CustomCommands));
            // Labelled Ctrl+R. Text and Name are projectreprot, while the property is
            // ProjectReportCommand.
            _projectreprotCommand.InputGestures.Add(new KeyGesture(Key.None, ModifierKeys.None, "Ctrl+R"));

            _unitstatisticCommand = new RoutedUICommand("unitstatistic", "unitstatistic", typeof(CustomCommands));
            _unitstatisticCommand.InputGestures.Add(new KeyGesture(Key.None, ModifierKeys.None, "Ctrl+I"));

            //定义输出Excel命令
            _outputExcelCommand = new RoutedUICommand("outputExcelCommand", "outputExcelCommand", typeof(CustomCommands));
            // A separate instance from ExportExcelCommand, so a handler bound to one does not
            // serve menu items bound to the other.
            _outputExcelCommand.InputGestures.Add(new KeyGesture(Key.None, ModifierKeys.None, ""));

            //导出波形图（bmp格式）
            _singlewaveBmpCommand = new RoutedUICommand("WaveBmp", "WaveBmp", typeof(CustomCommands));
            // Labelled Ctrl+M like ExportEMFImage, and a separate instance from
            // ExportBMPImageCommand.
            _singlewaveBmpCommand.InputGestures.Add(new KeyGesture(Key.None, ModifierKeys.None, "Ctrl+M"));

            //波形选取间隔点
            _setintervalpointCommand = new RoutedUICommand("SetIntervalNum","SetIntervalNum",typeof(CustomCommands));
            // Text and Name are SetIntervalNum. It is labelled Ctrl+F, while digital filtering is
            // labelled F.
            _setintervalpointCommand.InputGestures.Add(new KeyGesture(Key.None, ModifierKeys.None, "Ctrl+F"));

            // The help group (shortcut-key explanation, help theme, online update, log and about)
            // follows the same pattern, each with a Key.None gesture.
            _shortcutKeyExplainCommand = new RoutedUICommand("ShortcutKeyExplain", "ShortcutKeyExplain", typeof(CustomCommands));
            _shortcutKeyExplainCommand.InputGestures.Add(new KeyGesture(Key.None, ModifierKeys.None, ""));

            _helpThemeCommand = new RoutedUICommand("HelpTheme","HelpTheme",typeof(CustomCommands));
            _helpThemeCommand.InputGestures.Add(new KeyGesture(Key.None, ModifierKeys.None, ""));

            // Text and Name begin with two spaces. A MenuItem without a Header shows them as
            // written, and comparing Name with OnlineUpdate would not find them equal.
            _onlineUpdateCommand = new RoutedUICommand("  OnlineUpdate","  OnlineUpdate",typeof(CustomCommands));
            _onlineUpdateCommand.InputGestures.Add(new KeyGesture(Key.None,ModifierKeys.None,""));

            _viewLogCommand = new RoutedUICommand("ViewLog","ViewLog",typeof(CustomCommands));
            _viewLogCommand.InputGestures.Add(new KeyGesture(Key.None,ModifierKeys.None,""));

            _aboutCommand = new RoutedUICommand("About","About",typeof(CustomCommands));
            _aboutCommand.InputGestures.Add(new KeyGesture(Key.None, ModifierKeys.None, ""));

            // Built as a RoutedUICommand but kept in a RoutedCommand field, and distinct from
            // SingleWaveBmpCommand.
            _ExportBMPImageCommand = new RoutedUICommand("ExportBMPImage","ExportBMPImage",typeof(CustomCommands));
            _ExportBMPImageCommand.InputGestures.Add(new KeyGesture(Key.None, ModifierKeys.None, ""));

            _PrintPreViewCommand = new RoutedUICommand("PrintPreView", "PrintPreView",
               typeof(CustomCommands));
            // Labelled Ctrl+V, while wave paste is labelled Ctrl+Shift+V.
            _PrintPreViewCommand.InputGestures.Add(new KeyGesture(Key.None, ModifierKeys.None, "Ctrl+V"));

            _PrintExportCommand = new RoutedUICommand("PrintExport", "PrintExport",
               typeof(CustomCommands));
            _PrintExportCommand.InputGestures.Add(new KeyGesture(Key.None, ModifierKeys.None, "Ctrl+P"));

            _ExitExportReportCommand = new RoutedUICommand("ExitExportReport", "ExitExportReport",
              typeof(CustomCommands));
            // Last command built. Once this statement completes, every assigned field holds its
            // instance and the properties become usable.
            _ExitExportReportCommand.InputGestures.Add(new KeyGesture(Key.None, ModifierKeys.None, ""));

        }

       

        /// <summary>
        /// The fields are private, so XAML must reach commands through these properties, for
        /// example with x:Static naming CustomCommands.OpenFileCommand.
        /// </summary>
        public static RoutedUICommand OpenFileCommand{
            get { return _openfileCommand; }
        }

        public static RoutedUICommand SaveFileCommand{
            get { return _savefileCommand; }
        }

        public static RoutedUICommand SaveXmlFileCommand{
             get { return _saveXmlFileCommand; }
        }

        public static RoutedUICommand SaveAsCommand{
            get { return _saveasCommand; }
        }

        public static RoutedUICommand IxremexFileTransCommand{
            get { return _ixremexFileTransCommand; }
        }

        public static RoutedUICommand PRTToPITCommand{
            get { return _PRTToPITCommand; }
        }

        public static RoutedUICommand SaveAllFileCommand{
            get { return _SaveAllFileCommand; }
        }

        public static RoutedUICommand RecoverALLProjectCommand{
            get { return _recoverallProject; }
        }

        /// <summary>
        /// Returns the RoutedCommand-typed reference, which can be assigned to a Command property
        /// or a CommandBinding as is.
        /// </summary>
        public static RoutedCommand ExportWordCommand{
            get { return _ExportWordCommand; }
        }

        public static RoutedUICommand ExportExcelCommand{
            get { return _exportExcelCommand; }
        }

        public static RoutedCommand ExportEMFImageCommand{
            get { return _ExportEMFImageCommand; }
        }

        public static RoutedUICommand ExportSingleImageCommand{
            get { return _exportSingleImageCommand; }
        }

        public static RoutedUICommand ExportCurrentStateExcelCommand{
            get { return _exportCurrentStateExcelCommand; }
        }

        public static RoutedUICommand ExportCurrentStateImageCommand{
            get { return _exportCurrentStateImageCommand; }
        }

        public static RoutedUICommand ExportCurrentStateWordCommand{
            get { return _exportCurrentStateWordCommand; }
        }

        public static RoutedUICommand SelectItemCommand{
            get { return _selectItemCommand; } //Shift+S
        }

        public static RoutedUICommand  PrintSettingsCommand{
            get { return _printsettingsCommand; } //ctrl+S
        }

        public static RoutedUICommand RecentListCommand{
            get { return _recentListCommand; } //空
        }

        public static RoutedUICommand ExitCommand{
            get { return _exitCommand; } //Alt+F4
        }

        public static RoutedUICommand RecoverPreChnCommand{
            get { return _recoverpreChnCommand; } //shift+C
        }

        public static RoutedUICommand RecoverAllCHnCommand{
            get { return _recoverallCHnCommand; } //空格
        }

        /// <summary>
        /// WaveCopyCommand and WavePlasterCommand return the copy and paste instances built with
        /// Ctrl+Shift labels.
        /// </summary>
        public static RoutedUICommand WaveCopyCommand{
            get { return _wavecopyCommand; }
        }

        public static RoutedUICommand WavePlasterCommand{
            get { return _waveplasterCommand; }
        }

        public static RoutedUICommand WaveMoveLeftCommand{
            get { return _wavemoveleftCommand; }
        }

        /// <summary>
        /// Spelled WaveMoverightCommand, with a lower-case right, unlike WaveMoveLeftCommand.
        /// </summary>
        public static RoutedUICommand WaveMoverightCommand{
            get { return _wavemoverightCommand; }
        }

        public static RoutedUICommand WaveMoveUpCommand{
            get { return _wavemoveupCommand; }
        }

        public static RoutedUICommand WaveMoveDownCommand{
            get { return _wavemovedownCommand; }
        }

        public static RoutedUICommand WaveMoveReverseCommand{
            get { return _wavemovereverseCommand; } //空
        }

        public static RoutedUICommand WaveExtendCommand{
            get { return _waveextendCommand; }
        }

        public static RoutedUICommand WaveCompressCommand{
            get { return _wavecompressCommand; }
        }

        /// <summary>
        /// Each getter returns the stored instance and never builds a new one, so a reference
        /// comparison with this property reliably identifies factor one.
        /// </summary>
        public static RoutedUICommand WaveAmplificationFactorCommandOne{
            get { return _waveamplificationfactorCommandOne; }
        }

        public static RoutedUICommand WaveAmplificationFactorCommandTwo{
            get { return _waveamplificationfactorCommandTwo; }
        }

        public static RoutedUICommand WaveAmplificationFactorCommandThree{
            get { return _waveamplificationfactorCommandThree; }
        }

        public static RoutedUICommand WaveAmplificationFactorCommandFour{
            get { return _waveamplificationfactorCommandFour; }
        }

        public static RoutedUICommand WaveAmplificationFactorCommandFive{
            get { return _waveamplificationfactorCommandFive; }
        }

        public static RoutedUICommand WaveAmplificationFactorCommandSix{
            get { return _waveamplificationfactorCommandSix; }
        }

        public static RoutedUICommand WaveAmplificationFactorCommandSeven{
            get { return _waveamplificationfactorCommandSeven; }
        }

        public static RoutedUICommand WaveAmplificationFactorCommandEight{
            get { return _waveamplificationfactorCommandEight; }
        }

        public static RoutedUICommand ForwardfillmodeCommand{
            get { return _forwardfillmodeCommand; } //空
        }

        public static RoutedUICommand BackfillmodeCommand{
            get { return _backfillmodeCommand; } //空
        }

        public static RoutedUICommand TwoWayfillmodeCommand{
            get { return _twoWayfillmodeCommand; } //空
        }

        public static RoutedUICommand NofillmodeCommand{
            get { return _nofillmodeCommand; } //空
        }

        public static RoutedUICommand TimelookmodeCommand{
            get { return _timelookmodeCommand; } //空
        }

        public static RoutedUICommand LengthlookmodeCommand{
            get { return _lengthlookmodeCommand; } //空
        }

        public static RoutedUICommand AutoReverseCommand{
            get { return _autoreverseCommand; } //空
        }

        public static RoutedUICommand AutoAsureCalCommand{
            get { return _autoasurecalCommand; } //空
        }

        public static RoutedUICommand SetAverageWaveCommand{
            get { return _setaveragewaveCommand; } //空
        }

        public static RoutedUICommand AxisFixedCommand{
            get { return _axisFixedCommand; } //空
        }

        public static RoutedUICommand SetCalModeCommand{
            get { return _setCalModeCommand; } //空
        }

        public static RoutedUICommand LanguageCommand{
            get { return _languageComamnd; } //空
        }

        public static RoutedUICommand HeadPositionCommand{
            get { return _headPositionComamnd; } //空
        }

        public static RoutedUICommand HeadPositionPeakCommand{
            get { return _headPositionPeakComamnd; } //空
        }

        public static RoutedUICommand HeadPositionInitialPointCommand{
            get { return _headPositionInitialPointComamnd; } //空
        }

        public static RoutedUICommand CalculateModeFixTimeCommand{
            get { return _calculateModeFixTimeCommand; } //空
        }

        public static RoutedUICommand CalculateModeChangeTimeCommand{
            get { return _calculateModeChangeTimeCommand; } //空
        }

        public static RoutedUICommand MainViewCommand{
            get { return _mainviewCommand; }
        }

        public static RoutedUICommand SingleWaveViewCommand{
            get { return _singlewaveviewCommand; }
        }

        public static RoutedUICommand SpecturmViewCommand{
            get { return _spectrumviewCommand; }
        }

        public static RoutedUICommand PhaseViewCommand{
            get { return _phaseviewCommand; } //空
        }

        public static RoutedUICommand MainPanelCommand{
            get { return _mainpanelCommand; } //空
        }

        public static RoutedUICommand ToolBarCommand{
            get { return _toolbarCommand; } //空
        }

        public static RoutedUICommand StatusBarCommand{
            get { return _statusbarCommand; } //空
        }

        public static RoutedUICommand IntegralCommand{
            get { return _integralCommand; } //J
        }

        public static RoutedUICommand DifferentialCommand{
            get { return _differentialCommand; } //I
        }

        public static RoutedUICommand DigitalfilteringCommand{
            get { return _digitalfilteringCommand; }
        }

        public static RoutedUICommand ExponentialAmplificationCommand{
            get { return _exponentialamplificationCommand; }
        }

        public static RoutedUICommand WaveformRotationCommand{
             get { return _waveformRotationCommand; }
        }

        public static RoutedUICommand WaveformLocationCommand{
            get { return _waveformLocationCommand; }
        }

        public static RoutedUICommand WaveformrotationUpCommand{
            get { return _waveformrotationUpCommand; }
        }

        public static RoutedUICommand WaveformrotationDownCommand{
            get { return _waveformrotationDownCommand; }
        }

        /// <summary>
        /// Spelled WaveLetAnalysisCommand; its Text and Name are waveletanalysis.
        /// </summary>
        public static RoutedUICommand WaveLetAnalysisCommand {
             get { return _waveletanalysisCommand; }
        }

        public static RoutedUICommand FixArgsAnalysisCommand{
            get { return _fixArgsAnalysisCommand; }
        }

        public static RoutedUICommand HilbertDenoisingCommand{
            get { return _hilbertdenoisingCommand; }
        }

        public static RoutedUICommand SyntheticPileBottomCommand{
            get { return _syntheticPileBottomCommand; }
        }

        public static RoutedUICommand ReversePileBottomCommand{
             get { return _reversePileBottomCommand; }
        }

        public static RoutedUICommand BatchAnalyseCommand{
            get { return _batchAnalyseCommand; }
        }

         /// <summary>
         /// UndoCommand and RedoCommand return this class's own instances, not
         /// ApplicationCommands.Undo and Redo.
         /// </summary>
         public static RoutedUICommand UndoCommand{
             get { return _undoCommand; }
        }

        public static RoutedUICommand RedoCommand{
            get { return _redoCommand; }
        }

        public static RoutedUICommand RevokeDefectCommand{
            get { return _revokedefectCommand; }
        }

        public static RoutedUICommand RevokeAllDefectsCommand{
            get { return _revokealldefectsCommand; }
        }

        public static RoutedUICommand ReportModeCommand{
            get { return _reportmodeCommand; }
        }

        public static RoutedUICommand SingleReprotCommand{
            get { return _singlereportCommand; }
        }

        public static RoutedUICommand ProjectReportCommand{
            get { return _projectreprotCommand; }
        }

        public static RoutedUICommand UnitStatisticCommand{
            get { return _unitstatisticCommand; }
        }

        public static RoutedUICommand OutPutExcelCommand{
            get { return _outputExcelCommand; } //空
        }


        public static RoutedUICommand SingleWaveBmpCommand{
            get { return _singlewaveBmpCommand; }
        }

        public static RoutedUICommand SetIntervalPointCommand{
             get { return _setintervalpointCommand; }
        }

        public static RoutedUICommand ShortcutKeyExplainCommand{
            get { return _shortcutKeyExplainCommand; }
        }

        public static RoutedUICommand HelpThemeCommand{
            get { return _helpThemeCommand; }
        }

        /// <summary>
        /// Returns the command whose Text and Name start with two spaces.
        /// </summary>
        public static RoutedUICommand OnlineUpdateCommand{
             get { return _onlineUpdateCommand; }
        }

        public static RoutedUICommand ViewLogCommand{
             get { return _viewLogCommand; }
        }

        public static RoutedUICommand AboutCommand{
             get { return _aboutCommand; }
        }

        /// <summary>
        /// This property and the three print and exit-report properties below are typed
        /// RoutedCommand, so code that needs Text must cast the result to RoutedUICommand.
        /// </summary>
        public static RoutedCommand ExportBMPImageCommand{
             get { return _ExportBMPImageCommand; }
        }

        public static RoutedCommand PrintPreViewCommand{
            get { return _PrintPreViewCommand; }
        }

        public static RoutedCommand PrintExportCommand{
            get { return _PrintExportCommand; }
        }

         /// <summary>
         /// Returns the exit-report command, the last one the static constructor builds.
         /// </summary>
         public static RoutedCommand ExitExportReportCommand{
             get { return _ExitExportReportCommand; }
        }
    }

}
