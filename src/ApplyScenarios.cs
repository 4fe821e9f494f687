/*
 * ApplyScenarios: where the Apply button of the parameter panel applies
 * the edited parameters. Its values are cast to int and match the 0/1/2 that PRTWavePara.ApplyMessage
 * and ProjectMessagePara.ApplyScenarios test.
 */
namespace GARNOMEX
{
    /// <summary>
    /// 参数应用范围
    /// </summary>
    public enum ApplyScenarios
    {
        /// <summary>
        /// 应用到当前记录（通道）
        /// </summary>
        ApplySingleRecord = 0,

        /// <summary>
        /// 应用到本桩的所有记录
        /// </summary>
        ApplyAllRecordInSinglePile = 1,

        /// <summary>
        /// 应用到工程中所有桩的记录
        /// </summary>
        ApplyAllPilesRecordInProject = 2,
    }
}
