/*
 * ListBoxDataItem: one file in the check-box file lists of
 * BatchAutoAnalyseDialog and PRTToPITDialog, whose templates bind Name and, two-way, IsChecked.
 */
using System.ComponentModel;

namespace GARNOMEX
{
    /// <summary>
    /// 列表框中的文件项
    /// </summary>
    public class ListBoxDataItem : INotifyPropertyChanged
    {
        private string _name;
        private string _fullName;
        private bool _isChecked;

        /// <summary>
        /// Raised when Name, FullName or IsChecked changes, so the list's check boxes follow
        /// select-all, select-none and invert.
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// 文件名（显示）
        /// </summary>
        public string Name
        {
            get { return _name; }
            set
            {
                if (value != _name)
                {
                    _name = value;
                    OnPropertyChanged("Name");
                }
            }
        }

        /// <summary>
        /// 文件全路径
        /// </summary>
        public string FullName
        {
            get { return _fullName; }
            set
            {
                if (value != _fullName)
                {
                    _fullName = value;
                    OnPropertyChanged("FullName");
                }
            }
        }

        /// <summary>
        /// 是否选中
        /// </summary>
        public bool IsChecked
        {
            get { return _isChecked; }
            set
            {
                if (value != _isChecked)
                {
                    _isChecked = value;
                    OnPropertyChanged("IsChecked");
                }
            }
        }

        /// <summary>
        /// A new item with the same name, path and check state; the callers cast it back.
        /// </summary>
        public object DeepClone()
        {
            return new ListBoxDataItem() { Name = _name, FullName = _fullName, IsChecked = _isChecked };
        }

        private void OnPropertyChanged(string propertyName)
        {
            PropertyChangedEventHandler handler = PropertyChanged;
            if (handler != null)
            {
                handler(this, new PropertyChangedEventArgs(propertyName));
            }
        }
    }
}
