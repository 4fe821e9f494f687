/*
 * ConfigManage: the theme state that App.InitializeTheme reads. The theme
 * dictionaries live in Views/Themes/Default/.
 */
namespace GARNOMEX
{
    /// <summary>
    /// 界面主题配置
    /// </summary>
    public static class ConfigManage
    {
        /// <summary>
        /// Raised by App_Startup; InitializeTheme merges the theme dictionaries once and clears it.
        /// </summary>
        public static bool IsLoadTheme { get; set; }

        /// <summary>
        /// Folder name of the current theme under Views/Themes.
        /// </summary>
        public static string CurrentTheme
        {
            get { return "Default"; }
        }
    }
}
