/*
 * Holds one node of a file tree for data binding: name, display text, icons, an analysis flag,
 * selection state and a list of child nodes. Property setters raise PropertyChanged so bound views
 * refresh, and Equals compares nodes by their text fields and their children.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;

namespace GARNOMEX
{
    /// <summary>
    /// 添加暂存节点
    /// </summary>
    public class FileTreeNode : INotifyPropertyChanged
    {
        private string _name = "";
        private string _displayName = "";
        private string _icon = "";
        private string _modifiedIcon = "";
        /// <summary>
        /// Public backing field; assigning it directly bypasses the AnalysizeFlag setter and raises
        /// no PropertyChanged.
        /// </summary>
        public string _analysizedflag = "";

        public FileTreeNode()
        {
            // Children starts as an empty list, so HasChildren is false for a new node.
            Children = new List<FileTreeNode>();
        }

        public string Name
        {
            get { return _name; }
            set
            {
                // These setters raise PropertyChanged only when the value actually changes, so
                // assigning the same string twice notifies once.
                if (_name != value)
                {
                    _name = value;
                    OnPropertyChanged("Name");
                }
            }
        }

        public string DispayName
        {
            get { return _displayName; }
            set
            {
                if (_displayName != value)
                {
                    _displayName = value;
                    OnPropertyChanged("DispayName");
                }
            }
        }

        public string Icon
        {
            get { return _icon; }
            set
            {
                if (_icon != value)
                {
                    _icon = value;
                    OnPropertyChanged("Icon");
                }
            }
        }

        private bool m_bIsSelected;
        public bool IsSelected
        {
            get { return m_bIsSelected; }
            // Unlike the other properties, IsSelected raises PropertyChanged on every assignment,
            // even when the value is unchanged.
            set { m_bIsSelected = value; OnPropertyChanged("IsSelected"); }
        }

        public string ModifiedIcon
        {
            get { return _modifiedIcon; }
            set
            {
                if (_modifiedIcon != value)
                {
                    _modifiedIcon = value;
                    OnPropertyChanged("ModifiedIcon");
                }
            }
        }

        public string AnalysizeFlag
        {
            get { return _analysizedflag; }

            set
            {
                if (_analysizedflag != value)
                {
                    _analysizedflag = value;
                    OnPropertyChanged("AnalysizeFlag");
                }
            }
        }

        public bool HasChildren()
        {
            // A null Children list counts as no children rather than throwing.
            if (Children == null || Children.Count == 0)
            {
                return false;
            }
            else
            {
                return true;
            }
        }

        public override bool Equals(object obj)
        {
            Boolean flag = false;
            FileTreeNode ob = obj as FileTreeNode;
            if (ob == null)
            {
                return flag;
            }
            // ModifiedIcon and IsSelected are not compared, so nodes that differ only there are
            // equal.
            if (ob.Name == Name && ob.DispayName == DispayName && ob.Icon == Icon &&
                ob.AnalysizeFlag == AnalysizeFlag && ob.Children.Count == Children.Count)
            {
                flag = true;
                for (int i = 0; i < ob.Children.Count; i++)
                {
                    // FileTreeNode does not overload !=, so children are compared by reference:
                    // two equal-looking trees with separately created children are not equal.
                    if (ob.Children[i] != Children[i])
                    {
                        flag = false;

                    }

                }
            }
            return flag;
        }


        ~FileTreeNode()
        {
            // The finalizer empties and drops the child list, leaving Children null.
            if (Children != null && Children.Count > 0)
            {
                Children.Clear();
            }
            Children = null;
        }

        /// <summary>
        /// 声明属性改变事件
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged;
        /// <summary>
        /// 响应事件，引发属性改变
        /// </summary>
        void OnPropertyChanged(string propertyName)
        {
            // Checking for null first skips raising when no handler is subscribed.
            if (PropertyChanged != null)
                PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
        }
        public List<FileTreeNode> Children { get; set; }

    }
}
