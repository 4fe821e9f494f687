/*
 * CRegeditOpt: creates the program's keys under HKEY_CURRENT_USER, that is
 * Software\<company segment>\<assembly name> (App.AppRegistryKey) and its subkeys.
 */
using System.Windows;
using Microsoft.Win32;

namespace GARNOMEX
{
    /// <summary>
    /// 注册表操作
    /// </summary>
    public static class CRegeditOpt
    {
        /// <summary>
        /// Creates (or opens) HKCU\Software\{key}\{assembly name}, the path App.SetRegistryKey builds.
        /// </summary>
        /// <param name="key">The segment under Software, e.g. the company name.</param>
        public static void CreateAppRegistryKey(string key)
        {
            using (RegistryKey appKey = Registry.CurrentUser.CreateSubKey("Software\\" + key + "\\" + App.CurrentAssemblyName))
            {
            }
        }

        /// <summary>
        /// Creates (or opens) a subkey of the application's key, App.AppRegistryKey.
        /// </summary>
        /// <param name="subKey">Name of the subkey, e.g. "BaseSetting".</param>
        /// <returns>Whether the key exists afterwards.</returns>
        public static bool CreateRegistrySubKey(string subKey)
        {
            string appRegistryKey = ((App)Application.Current).AppRegistryKey;
            using (RegistryKey key = Registry.CurrentUser.CreateSubKey(appRegistryKey + "\\" + subKey))
            {
                return key != null;
            }
        }
    }
}
