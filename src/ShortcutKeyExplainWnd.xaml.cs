/*
 * A window listing keyboard shortcuts in a grid. Init runs after InitializeComponent so that
 * dg_all exists and resources from the window's XAML can be found. Each ShortcutKey is one grid
 * row holding three pairs of function name and key. The function names come from string resources
 * looked up by key, while most key texts are literals. The list is filled once and then bound as
 * the grid's ItemsSource.
 */
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;

namespace GARNOMEX
{
    /// <summary>
    /// ShortcutKeyExplainWnd.xaml 的交互逻辑
    /// </summary>
    public partial class ShortcutKeyExplainWnd : Window
    {
        /// <summary>
        /// A plain List sends no change notifications, so rows added after binding would not appear
        /// in the grid until ItemsSource is reset.
        /// </summary>
        private List<ShortcutKey> LstShortcutKeys = new List<ShortcutKey>();
        public ShortcutKeyExplainWnd()
        {
            InitializeComponent();
            Init();
        }

        private void Init()
        {
            // Clearing first lets Init run again without duplicating rows.
            LstShortcutKeys.Clear();
            // FindResource throws if a key is missing, and "as string" gives null for a resource
            // that is not a string, which leaves that cell blank. Arguments alternate name then
            // key for columns one, two and three.
            LstShortcutKeys.Add(new ShortcutKey(FindResource("SK_OpenFile") as string, "Ctrl+O", FindResource("SK_Abscissa") as string, "V", FindResource("SK_DigitalFiltering") as string, "F"));
            LstShortcutKeys.Add(new ShortcutKey(FindResource("SK_ResultSaving") as string, "S", FindResource("SK_MainView") as string, "M", FindResource("SK_Exponential") as string, "Alt+E"));
            LstShortcutKeys.Add(new ShortcutKey(FindResource("SK_SaveAS") as string, "Ctrl+Shift+A", FindResource("SK_SingleWaveView") as string, "X", FindResource("SK_Rotat") as string, "Z"));
            LstShortcutKeys.Add(new ShortcutKey(FindResource("SK_SaveAllFile") as string, "Alt+S", FindResource("SK_SpectrumView") as string, "P", FindResource("SK_Location") as string, "G"));
            LstShortcutKeys.Add(new ShortcutKey(FindResource("SK_RecoverAllFiles") as string, "Alt+R", FindResource("SK_CursorLeftTen") as string, "Ctrl+＜", FindResource("SK_WaveformrotationUp") as string, "H"));
            LstShortcutKeys.Add(new ShortcutKey(FindResource("SK_Option") as string, "Shift+S", FindResource("SK_CursorRightTen") as string, "Ctrl+＞", FindResource("SK_WaveformrotationDown") as string, "N"));
            LstShortcutKeys.Add(new ShortcutKey(FindResource("SK_PrintSet") as string, "Ctrl+S", FindResource("SK_CursorLeftOne") as string, "＜", FindResource("SK_FixedParameterAnalysis") as string, "Alt+C"));
            LstShortcutKeys.Add(new ShortcutKey(FindResource("SK_PrintPreview") as string, "Ctrl+V", FindResource("SK_CursorRightOne") as string, "＞", FindResource("SK_SingleReport") as string, "Shift+R"));
            LstShortcutKeys.Add(new ShortcutKey(FindResource("SK_Print") as string, "Ctrl+P", FindResource("SK_PileHead") as string, "Q", FindResource("SK_ProjectReport") as string, "Ctrl+R"));
            LstShortcutKeys.Add(new ShortcutKey(FindResource("SK_CloseProgram") as string, "Alt+F4", FindResource("SK_PileBottom") as string, "W", FindResource("SK_SingleWaveToBMP") as string, "Ctrl+M"));
            LstShortcutKeys.Add(new ShortcutKey(FindResource("SK_RestoreCurrentChan") as string, "Shift+C", FindResource("SK_Flaw") as string, "E", FindResource("SK_SpectrumRefine") as string, "Ctrl+F"));
            // Here the key text itself is also a resource, SK_Space, rather than a literal.
            LstShortcutKeys.Add(new ShortcutKey(FindResource("SK_RestoreAllChan") as string, FindResource("SK_Space") as string, FindResource("SK_Undo") as string, "Ctrl+Z", FindResource("SK_ExportDocument") as string, "Ctrl+D"));
            LstShortcutKeys.Add(new ShortcutKey(FindResource("SK_Copy") as string, "Ctrl+Shift + C", FindResource("SK_Recover") as string, "Ctrl+Y", FindResource("SK_ExportExcel") as string, "Ctrl+E"));
            LstShortcutKeys.Add(new ShortcutKey(FindResource("SK_Paste") as string, "Ctrl+Shift + V", FindResource("SK_UndoPaste") as string, "U", FindResource("SK_ExportprojectPic") as string, "Ctrl+M"));
            LstShortcutKeys.Add(new ShortcutKey(FindResource("SK_MoveLeft") as string, "←", FindResource("SK_UndoAllDefects") as string, "A", FindResource("SK_ExportSinglePic") as string, "Alt+M"));
            LstShortcutKeys.Add(new ShortcutKey(FindResource("SK_MoveRight") as string, "→", FindResource("SK_ChannelSwitch") as string, "Tab", FindResource("SK_PrintSet") as string, "Ctrl+S"));
            LstShortcutKeys.Add(new ShortcutKey(FindResource("SK_MoveUp") as string, "↑", FindResource("SK_SetPileLength") as string, "L", FindResource("SK_PrintPreview") as string, "Ctrl+V"));
            LstShortcutKeys.Add(new ShortcutKey(FindResource("SK_MoveDown") as string, "↓", FindResource("SK_SetWaveSpeed") as string, "C", FindResource("SK_Print") as string, "Ctrl+P"));
            LstShortcutKeys.Add(new ShortcutKey(FindResource("SK_Expand") as string, "Ctrl+L", FindResource("SK_Integration") as string, "J", FindResource("SK_GenerateStatisticalTables") as string, "Ctrl+I"));
            // The last row fills its third pair with empty strings, so that column shows blank
            // cells. Together the rows give 20 lines and 59 shortcut entries.
            LstShortcutKeys.Add(new ShortcutKey(FindResource("SK_Compress") as string, "Ctrl+K", FindResource("SK_Differentiation") as string, "I", "", ""));
            // ItemsSource is assigned only after all rows are added, matching the list's lack of
            // change notifications.
            dg_all.ItemsSource = LstShortcutKeys; 
        }
    }

    /// <summary>
    /// One grid row. The public get/set properties are what the grid's bindings read by name, so
    /// renaming one breaks the matching column unless the XAML changes too.
    /// </summary>
    public class ShortcutKey
    {
        public string strFunctionName1 { get; set; }
        public string strShortcutKey1 { get; set; }

        public string strFunctionName2 { get; set; }
        public string strShortcutKey2 { get; set; }

        public string strFunctionName3 { get; set; }
        public string strShortcutKey3 { get; set; }

        /// <summary>
        /// The constructor maps its six arguments in order to name 1, key 1, name 2, key 2, name 3
        /// and key 3.
        /// </summary>
        public ShortcutKey(string v1, string v2, string v3, string v4, string v5, string v6)
        {
            strFunctionName1 = v1;
            strShortcutKey1 = v2;
            strFunctionName2 = v3;
            strShortcutKey2 = v4;
            strFunctionName3 = v5;
            strShortcutKey3 = v6;
        }
    }
}
