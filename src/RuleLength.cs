/*
 * Two-value choice, Time or Length, for a spacing calculation.
 */
namespace GARNOMEX
{
    //桩间距计算方法
    public enum RuleLength
    {
        Time,
        Length
    }
}
