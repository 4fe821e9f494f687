/*
 * Provides the view model for message prompts: a PropertyChanged event plus a private helper that
 * raises it with a given property name, and no other state or commands of its own.
 */
using System.ComponentModel;


namespace GARNOMEX.ViewModelsRoot.ViewModels
{
    /// <summary>
    /// 消息提示ViewModel
    /// </summary>
    public class MessageViewModel : ViewModelBase
    {
        public MessageViewModel()
        {
            
        }

        #region 生效的命令

        /// <summary>
        /// 属性变化时触发事件
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged;
        /// <summary>
        /// 属性发生变化的时候，调用这个方法,向上层提示属性发生变化
        /// </summary>
        /// <param name="propertyName">传入的属性名</param>
        private void RaisePropertyChanged(string propertyName)
        {
            // With no subscribers the event is null, so nothing is raised; otherwise every handler
            // gets this instance and the property name.
            if (PropertyChanged != null)
            {
                PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }
        #endregion
    }
}
