/*
 * Holds the application's version strings as public static fields, all set to the same value.
 */
namespace GARNOMEX
{
    public class  myAppVersionInfo
    {
        /// <summary>
        /// 软件版本号
        /// </summary>
        public static string AppVersion = "2.0.240201";
        public static string AppVersionString = "2.0.240201";
        public static string AppName= "2.0.240201";
        
    }
}
