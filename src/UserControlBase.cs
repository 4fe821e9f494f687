/*
 * UserControlBase: the base class of ParameterBar (the XAML root of
 * ParameterBar.xaml). The theme dictionary UserControlBaseStyle.xaml that App loads can style it with a
 * Style keyed by {x:Type local:UserControlBase}; derived controls pick that style up too.
 */
using System.Windows.Controls;

namespace GARNOMEX
{
    /// <summary>
    /// 用户控件基类
    /// </summary>
    public class UserControlBase : UserControl
    {
        /// <summary>
        /// Takes its Style from the resource keyed by the UserControlBase type, when a theme
        /// provides one; an implicit style would otherwise reach only this exact type.
        /// </summary>
        public UserControlBase()
        {
            SetResourceReference(StyleProperty, typeof(UserControlBase));
        }
    }
}
