using System.Windows;

namespace GARNOMEX
{
    /// <summary>
    /// 等待框参数
    /// </summary>
    public class StatusBarInfo
    {
        /// <summary>
        /// 等待滚动条显示
        /// </summary>
        public Visibility VisibleProgress{get;set;}
        /// <summary>
        /// 等待滚动条数值
        /// </summary>
        public double ValueProgress{get;set;}
        /// <summary>
        /// 等待提示,当为空不提示
        /// </summary>
        public string PromptLabel{get;set;}
    }
}
