namespace GARNOMEX
{
    /// <summary>
    /// 打开文件类型
    /// </summary>
    public enum OpenFileType
    {
        /// <summary>
        /// RSM打开的文件
        /// </summary>
        IXREMEX = 0,
        /// <summary>
        /// 旧接口打开文件
        /// </summary>
        OldAnalyse,
        /// <summary>
        /// pit文件
        /// </summary>
        PIT,
        /// <summary>
        /// prt v3文件
        /// </summary>
        PRTV3,
        /// <summary>
        /// prt v4文件
        /// </summary>
        PRTV4,
        /// <summary>
        /// 日志v100文件
        /// </summary>
        PRTV100,
        /// <summary>
        /// 解析后的日志v100文件
        /// </summary>
        APRTV100,
        /// <summary>
        /// 日志v100_1文件
        /// </summary>
        PRTV100_1,
        /// <summary>
        /// 解析后的日志v100_1文件
        /// </summary>
        APRTV100_1,
        /// <summary>
        /// prt.save.as文件
        /// </summary>
        PRTSAVEAS,
        /// <summary>
        /// JSON.prt.save.as文件
        /// </summary>
        JSON,
        /// <summary>
        /// xml-多文件
        /// </summary>
        XML,
        /// <summary>
        /// xml-单个文件
        /// </summary>
        XML_A,
        /// <summary>
        /// 错误类型
        /// </summary>
        Error
    };

    /// <summary>
    /// 打开文件的扩展名类型
    /// </summary>
    public enum OpenFileExtension
    {
        PIT,
        PRT,
        JSON,
        XML,
        PFV,
        DEFAULT
    }

    /// <summary>
    /// 文件排序类型
    /// </summary>
    public enum FileSortType
    {
        /// <summary>
        /// 文件名
        /// </summary>
        BaseFileName = 0,
        /// <summary>
        /// 日期
        /// </summary>
        BaseTeseDate = 1,
        /// <summary>
        /// 时间
        /// </summary>
        BaseTeseTime = 2,
        /// <summary>
        /// 项目名称
        /// </summary>
        BaseProName = 3
    }

}
