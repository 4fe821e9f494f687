namespace GARNOMEX
{
    #region 委托
    /// <summary>
    /// 窗体关闭按钮事件
    /// </summary>
    public delegate void DoWindowBaseClosedButtonHander();
    #endregion

}
