// Stand-in for Xceed.Wpf.Toolkit.ColorItem (Extended WPF Toolkit): a colour and its name, the entries of
// ColorPicker.RecentColors that PrintSet, SystemSet, PrintSetInfo and XmlMsgControl read and create.

using System.Windows.Media;

namespace Xceed.Wpf.Toolkit
{
    /// <summary>
    /// 带名称的颜色
    /// </summary>
    public class ColorItem
    {
        /// <summary>
        /// 新建一个带名称的颜色
        /// </summary>
        /// <param name="color">颜色</param>
        /// <param name="name">名称</param>
        public ColorItem(Color? color, string name)
        {
            Color = color;
            Name = name;
        }

        /// <summary>
        /// 颜色
        /// </summary>
        public Color? Color { get; }

        /// <summary>
        /// 名称
        /// </summary>
        public string Name { get; }
    }
}
