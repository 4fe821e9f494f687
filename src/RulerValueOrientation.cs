namespace GARNOMEX
{
    /// <summary>
    /// 标尺方向
    /// </summary>
    public enum RulerValueOrientation
    {
        Asc,
        Des
    }
}
