/*
 * Sends messages to four log4net loggers looked up by name, whose outputs are set in
 * Log4Net.config, and deletes old files under a log folder. Each WriteLog overload checks that the
 * level is enabled before logging. With Watch set, log4net reloads the configuration when the file
 * changes.
 */
using log4net;
using System;
using System.Linq;
using System.Windows;
using System.IO;

// 程序启动后第一次取日志对象时，读取程序目录下的Log4Net.config
[assembly: log4net.Config.XmlConfigurator(ConfigFile = "Log4Net.config", Watch = true)]

namespace GARNOMEX
{
    /// <summary>
    /// 日志处理工具
    /// 提供自定义记录日志的操作，使用log4net，提供四个日志记录对象
    /// </summary>
    /// <remarks>
    /// 为了登录日志中可以包含日志记录所在的用例，且该方法不希望所有的调用都使用完整命名空间格式调用
    /// 所以提供几个静态对象记录用例的日志，只需指定日志文件名即可。
    /// 为了减少调用的难度，而在不需要指定用例日志的情况下调用WriteLog方法时，可以使用默认Log4Net.config中指定的默认日志文件记录
    /// </remarks>
    public class LogHelper
    {
        #region 成員定義

        //记录服务请求信息
        public static readonly ILog logInfo = LogManager.GetLogger("loginfo");
        //记录调试日志信息
        public static readonly ILog logDebug = LogManager.GetLogger("logDebug");
        //执行警告信息
        public static readonly ILog logWarning = LogManager.GetLogger("logWarning");
        //异常日志日志记录
        public static readonly ILog logError = LogManager.GetLogger("logerror");


        /// <summary>
        /// Selects the logger that WriteLog(string, LogType) uses. Info is 0, and the rest follow
        /// as 1 to 3.
        /// </summary>
        public enum LogType
        {
            Info = 0, //提示
            Debug, //调试
            Warning,//警告
            Error //异常
        }



        #endregion
        /// <summary>
        /// 写入日志
        /// </summary>
        /// <param name="info">日志信息</param>
        public static void WriteLog(string info)
        {
            // Always uses the info logger.
            if (logInfo.IsInfoEnabled)
            {
                logInfo.Info(info);
            }
        }
        public static void WriteLog(string info, LogType logType)
        {
            // A LogType cast from an integer outside 0..3 reaches default and logs nothing.
            switch (logType)
            {
                case LogType.Info:
                    if (logInfo.IsInfoEnabled)
                    {
                        logInfo.Info(info);
                    }

                    break;
                case LogType.Debug:
                    if (logDebug.IsDebugEnabled)
                    {
                        logDebug.Debug(info);
                    }

                    break;
                case LogType.Warning:
                    if (logWarning.IsWarnEnabled)
                    {
                        logWarning.Warn(info);
                    }
                    break;
                case LogType.Error:
                    if (logError.IsErrorEnabled)
                    {
                        logError.Error(info);
                    }
                    break;
                default:

                    break;

            }



        }

        /// <summary>
        /// 写入日志
        /// </summary>
        /// <param name="info">日志信息</param>
        /// <param name="ex">异常</param>
        public static void WriteLog(string info, Exception ex)
        {
            // Always logs at Error level on the error logger, with the exception attached to the
            // message.
            if (logError.IsErrorEnabled)
            {
                logError.Error(info, ex);
            }
        }




        /// <summary>
        /// 删除指定文件夹下各子文件夹中超过指定天数的文件
        /// </summary>
        /// <param name="fileDirect">文件集</param>
        /// <param name="days">删除日期间隔,创建时间距今超过该天数的日志文件将被删除
        /// </param>
        public static void DeleteLogs(string fileDirect, int days)
        {
            // Examines only the files directly inside each immediate subfolder of fileDirect.
            // Files in fileDirect itself and in deeper folders are left alone.
            try
            {
                // A missing folder returns without doing anything.
                if (!Directory.Exists(fileDirect))
                {
                    return;
                }
                DirectoryInfo direct = new DirectoryInfo(fileDirect);     

                
                DirectoryInfo[] files = direct.GetDirectories();
                DateTime iLatestTime = DateTime.Now;
                //遍历文件夹


                if ((File.GetAttributes(fileDirect) & FileAttributes.Directory) == FileAttributes.Directory)
                {
                    foreach (var file in files)
                    {
                        foreach (var d in Directory.GetFileSystemEntries(file.FullName).Where(f => File.Exists(f)))
                        {
                            DateTime iCreateTime = File.GetCreationTime(d);
                            // Age is now minus creation time. With days = 7, a file created 7.5
                            // days ago has TotalDays 7.5 > 7 and is deleted, while one exactly 7
                            // days old is kept.
                            long iTime = (iLatestTime.Ticks - iCreateTime.Ticks);
                            TimeSpan iTimeSpan = new TimeSpan(iTime);
                            if (iTimeSpan.TotalDays > days)
                            {
                                // Any exception, for example from a file in use, leaves the loops
                                // through the catch below. The remaining files are not examined,
                                // and the caller is not told.
                                File.Delete(d);
                            }
                        }
                    }
                }
            }
            catch (Exception oErr)
            {

            }
        }
    }
}
