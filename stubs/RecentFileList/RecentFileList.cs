// Stand-in for Common.RecentFileList of the RecentFileList library (a most-recently-used file menu for WPF):
// a MenuItem whose sub-items are the recently opened files, most recent first. MainWindow adds it to the File menu,
// persists it under the application's registry key (HKEY_CURRENT_USER), inserts a file after a successful open,
// removes one that failed to open, and opens the file of a clicked entry through MenuClick.

using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using Microsoft.Win32;

namespace Common
{
    /// <summary>
    /// 最近打开文件菜单：子菜单项为最近打开的文件，最近的在前
    /// </summary>
    public class RecentFileList : MenuItem
    {
        /// <summary>
        /// 列表保存的最多文件数
        /// </summary>
        private const int MaxFileCount = 9;

        /// <summary>
        /// 注册表中各文件值的名称前缀（File1、File2……）
        /// </summary>
        private const string ValueNamePrefix = "File";

        private readonly List<string> m_Files = new List<string>();
        private string m_RegistryKey;

        /// <summary>
        /// 新建一个空的最近打开文件菜单
        /// </summary>
        public RecentFileList()
        {
            Header = "Recent Files";
            RefreshMenuItems();
        }

        /// <summary>
        /// 点击某个最近文件的菜单项时发生
        /// </summary>
        public event EventHandler<MenuClickEventArgs> MenuClick;

        /// <summary>
        /// 最近打开的文件（最近的在前）
        /// </summary>
        public IEnumerable<string> RecentFiles
        {
            get
            {
                return m_Files.ToArray();
            }
        }

        /// <summary>
        /// 把列表保存在HKEY_CURRENT_USER下的注册表项中，并从中读出已保存的列表
        /// </summary>
        /// <param name="registryKey">HKEY_CURRENT_USER下的注册表项路径</param>
        public void UseRegistryPersister(string registryKey)
        {
            m_RegistryKey = registryKey;
            m_Files.Clear();

            using (RegistryKey key = Registry.CurrentUser.OpenSubKey(registryKey))
            {
                if (key != null)
                {
                    for (int i = 1; i <= MaxFileCount; i++)
                    {
                        string file = key.GetValue(ValueNamePrefix + i) as string;
                        if (!string.IsNullOrEmpty(file) && IndexOf(file) < 0)
                        {
                            m_Files.Add(file);
                        }
                    }
                }
            }

            RefreshMenuItems();
        }

        /// <summary>
        /// 把文件放到列表最前面（已在列表中则移到最前面）
        /// </summary>
        /// <param name="filepath">文件路径</param>
        public void InsertFile(string filepath)
        {
            int index = IndexOf(filepath);
            if (index >= 0)
            {
                m_Files.RemoveAt(index);
            }

            m_Files.Insert(0, filepath);
            if (m_Files.Count > MaxFileCount)
            {
                m_Files.RemoveRange(MaxFileCount, m_Files.Count - MaxFileCount);
            }

            Save();
            RefreshMenuItems();
        }

        /// <summary>
        /// 从列表中删除文件
        /// </summary>
        /// <param name="filepath">文件路径</param>
        public void RemoveFile(string filepath)
        {
            int index = IndexOf(filepath);
            if (index < 0)
            {
                return;
            }

            m_Files.RemoveAt(index);
            Save();
            RefreshMenuItems();
        }

        private int IndexOf(string filepath)
        {
            return m_Files.FindIndex(file => string.Equals(file, filepath, StringComparison.OrdinalIgnoreCase));
        }

        private void Save()
        {
            if (m_RegistryKey == null)
            {
                return;
            }

            using (RegistryKey key = Registry.CurrentUser.CreateSubKey(m_RegistryKey))
            {
                for (int i = 1; i <= MaxFileCount; i++)
                {
                    if (i <= m_Files.Count)
                    {
                        key.SetValue(ValueNamePrefix + i, m_Files[i - 1]);
                    }
                    else
                    {
                        key.DeleteValue(ValueNamePrefix + i, false);
                    }
                }
            }
        }

        private void RefreshMenuItems()
        {
            Items.Clear();
            for (int i = 0; i < m_Files.Count; i++)
            {
                string file = m_Files[i];
                MenuItem item = new MenuItem
                {
                    // 序号作为快捷键；路径中的下划线要写两次，否则会被当作快捷键标记
                    Header = "_" + (i + 1) + " " + file.Replace("_", "__")
                };
                item.Click += delegate (object sender, RoutedEventArgs e)
                {
                    MenuClick?.Invoke(this, new MenuClickEventArgs(file));
                };
                Items.Add(item);
            }
            IsEnabled = m_Files.Count > 0;
        }

        /// <summary>
        /// 最近文件菜单项点击事件的参数
        /// </summary>
        public class MenuClickEventArgs : EventArgs
        {
            /// <summary>
            /// 新建点击事件的参数
            /// </summary>
            /// <param name="filepath">被点击的文件路径</param>
            public MenuClickEventArgs(string filepath)
            {
                Filepath = filepath;
            }

            /// <summary>
            /// 被点击的文件路径
            /// </summary>
            public string Filepath { get; }
        }
    }
}
