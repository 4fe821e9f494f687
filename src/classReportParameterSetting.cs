/*
 * Report standard choices plus a parameterless delegate for sample option change notices.
 */
namespace GARNOMEX
{
    public delegate void SampleOptionChangedDelegate();

    /// <summary>
    /// 抽检判定及测量标准
    /// </summary>
    public enum ReportStandrad
    {
        /// <summary>
        /// Members are numbered implicitly from zero, so appending keeps earlier values unchanged.
        /// </summary>
        JGJ_106_2014,
        ASTM_D5882_07,
        TB_10218_2008,
        JTG_TF81_01_2004,
        DBJ_15_60_2008,
        SJG_09_2015,
        JGJ_340_2015,
        JTJ_249_2001,
        TB_10218_2019,
        DBJ_T_15_60_2019,
        JTG_T_3512_2020,
    }
}
