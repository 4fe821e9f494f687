namespace GARNOMEX
{
    #region 枚举

    #region 事件触发
    /// <summary>
    /// 首页显示改变触发事件
    /// </summary>
    public delegate void MainDisplayViewchange();
    /// <summary>
    /// 首页波形大小改变触发事件
    /// </summary>
    public delegate void MainDisplaySizeChange();
    /// <summary>
    /// 首页波形收缩触发事件
    /// </summary>
    public delegate void MainDisplayCompress();
    /// <summary>
    /// 首页波形拉伸触发事件
    /// </summary>
    public delegate void MainDisplayExtend();

    /// <summary>
    /// 分析界面显示改变触发事件
    /// </summary>
    public delegate void AnalyseDisplayViewchange();
    /// <summary>
    /// 分析波形大小
    /// </summary>
    public delegate void AnalyseDisplaySizeChange();
    /// <summary>
    /// 分析波形收缩触发事件
    /// </summary>
    public delegate void AnalyseDisplayViewWaveCompress();
    /// <summary>
    /// 分析波形拉伸触发事件
    /// </summary>
    public delegate void AnalyseDisplayViewWaveExtend();

    /// <summary>
    /// 删除每桩数据
    /// </summary>
    public delegate void MDGWaveReservechange();

    /// <summary>
    /// 删除默认的界面数据
    /// </summary>
    public delegate void MainWaveReservechange();
    /// <summary>
    /// 打开文件时触发事件
    /// </summary>
    public delegate void MainNewFileOpenchnage();

    /// <summary>
    /// 打开文件时触发事件
    /// </summary>
    public delegate void IsNewFileOpenchange();

    /// <summary>
    /// 显示改变触发事件
    /// </summary>
    public delegate void DisplayViewchange();
   
    #endregion


    #region 通用文件类型
        /// <summary>
    /// 导出的文件类型
    /// </summary>
    public enum EReportType
    {
        /// <summary>
        /// 不生成报告
        /// </summary>
        NoReprot = 0,

        /// <summary>
        /// 单桩报告（数据固定）
        /// </summary>
        SingleReprot = 1,

        /// <summary>
        /// 桩基报告（数据)
        /// </summary>
        ProjectReport = 2,

        /// <summary>
        /// 单位统计报告
        /// </summary>
        UnitStaticReport = 3,
    }

        #endregion
   

    /// <summary>
    /// 页码位置（左="0";中="1";右="2"）
    /// </summary>
    public enum EPageLocation 
    {
        /// <summary>
        /// 左边
        /// </summary>
        PageNumberLeft,
        /// <summary>
        /// 中间
        /// </summary>
        PageNumberCenter,
        /// <summary>
        /// 右边
        /// </summary>
        PageNumberRight
    }

    /// <summary>
    /// 标题位置类型（左="0";中="1";右="2"）
    /// </summary>
    public enum ETitleLocation
    {
        /// <summary>
        /// 左
        /// </summary>
        Left,
        /// <summary>
        /// 中
        /// </summary>
        Center,
        /// <summary>
        /// 右
        /// </summary>
        Right
    }
    

    /// <summary>
    /// 窗口类型
    /// </summary>
    public enum MIVMessageBoxType
    {
        /// <summary>
        /// 没有标题的窗口
        /// </summary>
        System =0,
        /// <summary>
        /// 有标题
        /// </summary>
        UIShell = 1
    }

    /// <summary>
    /// 窗口类型
    /// </summary>
    public enum EWindowDefine
    {
        /// <summary>
        /// 主界面
        /// </summary>
        Main = 0,

        /// <summary>
        /// 导出界面
        /// </summary>
        Export = 1,
      
    }
    #endregion
 
}
