namespace GARNOMEX
{
    /// <summary>
    /// 分析图谱模式
    /// </summary>
    public enum AnalyseWaveType
    {
        /// <summary>
        /// 空
        /// </summary>
        NONE = 0,

        /// <summary>
        /// 频谱
        /// </summary>
        Spectrum = 1,

        /// <summary>
        /// 导纳
        /// </summary>
        Phase = 2,

        /// <summary>
        /// 放大
        /// </summary>
        ZoomWave = 3,
    }

    /// <summary>
    /// 缺陷类型
    /// </summary>
    public enum DefectType
    {
        /// <summary>
        /// 缩颈
        /// </summary>
        Necking = 0,

        /// <summary>
        /// 夹泥
        /// </summary>
        Contiminated = 1,

        /// <summary>
        /// 断桩
        /// </summary>
        Fracture = 2,

        /// <summary>
        /// 裂缝
        /// </summary>
        Crack = 3,

        /// <summary>
        /// 离析
        /// </summary>
        Defect = 4,

        /// <summary>
        /// 鼓肚
        /// </summary>
        Bulging = 5
    }

    /// <summary>
    /// 缺陷严重程度
    /// </summary>
    public enum DefectSeverity
    {
        /// <summary>
        /// 轻微
        /// </summary>
        Minor = 0,

        /// <summary>
        /// 中等
        /// </summary>
        Moderate = 1,

        /// <summary>
        /// 严重
        /// </summary>
        Severe = 2

    }

    /// <summary>
    /// 缺陷操作类型
    /// </summary>
    public enum FlawOperatType
    {
        /// <summary>
        /// 取消单个缺陷
        /// </summary>
        CancelOne,
        /// <summary>
        /// 取消全部缺陷
        /// </summary>
        CancelAll,
    }

    /// <summary>
    /// 长度换算标准
    /// </summary>
    public enum LengthStandrad
    {
        /// <summary>
        /// 1990,1994,1998，2000长度系数
        /// </summary>
        Key = 0,   
        /// <summary>
        /// 其他长度系数
        /// </summary>
        Other = 1, 
    }

    /// <summary>
    /// 桩头定义
    /// </summary>
    public enum HeadPosition
    {
        /// <summary>
        /// 波峰
        /// </summary>
        Peak = 0,

        /// <summary>
        /// 起始点
        /// </summary>
        InitialPoint = 1
    }




    /// <summary>
    /// 波形显示时时间与长度切换
    /// </summary>
    public enum LookMode
    {
        /// <summary>
        /// 时间
        /// </summary>
        Time,

        /// <summary>
        /// 长度
        /// </summary>
        Length
    }

    /// <summary>
    /// 收尾过渡形式
    /// </summary>
    public enum FillMode
    {
        /// <summary>
        /// 接尾过渡
        /// </summary>
        Forwardfill = 0,

        /// <summary>
        /// 首尾过渡
        /// </summary>
        Backfill = 1,

        /// <summary>
        /// 两端过渡
        /// </summary>
        TwoWayfill = 2,

        /// <summary>
        /// 不过渡
        /// </summary>
        Nofill = 3
    }

    /// <summary>
    /// 项目桩波形整体移动方向
    /// </summary>
    public enum OperationType
    {
        /// <summary>
        /// 置顶
        /// </summary>
        UpToTop = 0,

        /// <summary>
        /// 置底
        /// </summary>
        DownToBottom = 1,

        /// <summary>
        /// 上移一个
        /// </summary>
        Up = 2,

        /// <summary>
        /// 下移动一个
        /// </summary>
        Down = 3,

    }

    /// <summary>
    /// 桩底定义
    /// </summary>
    public enum PileToeType
    {
        /// <summary>
        /// 平底桩
        /// </summary>
        FlatToe = 0,

        /// <summary>
        /// 尖底桩
        /// </summary>
        TipToe = 1,

        /// <summary>
        /// 扩底桩
        /// </summary>
        ReamToe = 2
    }


    /// <summary>
    /// 首页显示样式
    /// </summary>
    public enum DisplayView
    {
        /// <summary>
        /// 主界面
        /// </summary>
        Main,

        /// <summary>
        /// 分析界面
        /// </summary>
        Analyse,

        /// <summary>
        /// 单通道界面
        /// </summary>
        SingleWave,
    }

    /// <summary>
    /// 导出图片类型
    /// </summary>
    public enum ImageFormat
    {
        /// <summary>
        /// jpg
        /// </summary>
        JPG,

        /// <summary>
        /// bmp
        /// </summary>
        BMP,

        /// <summary>
        /// png
        /// </summary>
        PNG,
        /// <summary>
        /// gif图片
        /// </summary>
        GIF,

        /// <summary>
        /// tif图片
        /// </summary>
        TIF
    }
}
