// Stand-in for Xceed.Wpf.Toolkit.ColorPicker (Extended WPF Toolkit): a drop-down list of the named WPF colours
// (System.Windows.Media.Colors), each shown as a swatch and its name. Used by PrintSet and SystemSet, which bind
// SelectedColor and RecentColors and handle SelectedColorChanged. A colour the user picks is added to RecentColors
// when that list does not hold it yet; a SelectedColor that is no named colour is added to the list, named by its value.

using System;
using System.Collections.ObjectModel;
using System.Globalization;
using System.Reflection;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Media;
using System.Windows.Shapes;

namespace Xceed.Wpf.Toolkit
{
    /// <summary>
    /// 取色器：在下拉列表中选择颜色
    /// </summary>
    public class ColorPicker : ComboBox
    {
        /// <summary>
        /// 标识 <see cref="SelectedColor"/> 依赖属性（默认双向绑定）
        /// </summary>
        public static readonly DependencyProperty SelectedColorProperty = DependencyProperty.Register(
            "SelectedColor",
            typeof(Color?),
            typeof(ColorPicker),
            new FrameworkPropertyMetadata(null, FrameworkPropertyMetadataOptions.BindsTwoWayByDefault, OnSelectedColorPropertyChanged));

        /// <summary>
        /// 标识 <see cref="RecentColors"/> 依赖属性
        /// </summary>
        public static readonly DependencyProperty RecentColorsProperty = DependencyProperty.Register(
            "RecentColors",
            typeof(ObservableCollection<ColorItem>),
            typeof(ColorPicker),
            new FrameworkPropertyMetadata(null));

        /// <summary>
        /// 标识 <see cref="SelectedColorChanged"/> 路由事件
        /// </summary>
        public static readonly RoutedEvent SelectedColorChangedEvent = EventManager.RegisterRoutedEvent(
            "SelectedColorChanged",
            RoutingStrategy.Bubble,
            typeof(RoutedPropertyChangedEventHandler<Color?>),
            typeof(ColorPicker));

        /// <summary>
        /// This stub is a ComboBox whose one flat list holds every named colour, with any unnamed
        /// SelectedColor inserted at its top; the real Xceed ColorPicker is a Control whose popup
        /// holds separate standard, available and recent colour palettes and an advanced colour
        /// canvas.
        /// </summary>
        private static readonly DataTemplate s_itemTemplate = CreateItemTemplate();

        private readonly ObservableCollection<ColorItem> m_Colors = new ObservableCollection<ColorItem>();
        private bool m_IsSyncing;

        /// <summary>
        /// 新建取色器，列出所有命名颜色
        /// </summary>
        public ColorPicker()
        {
            foreach (PropertyInfo property in typeof(Colors).GetProperties(BindingFlags.Public | BindingFlags.Static))
            {
                m_Colors.Add(new ColorItem((Color)property.GetValue(null, null), property.Name));
            }

            ItemsSource = m_Colors;
            ItemTemplate = s_itemTemplate;
            SetCurrentValue(RecentColorsProperty, new ObservableCollection<ColorItem>());
        }

        /// <summary>
        /// 选中颜色改变时发生（旧颜色、新颜色）
        /// </summary>
        public event RoutedPropertyChangedEventHandler<Color?> SelectedColorChanged
        {
            add
            {
                AddHandler(SelectedColorChangedEvent, value);
            }
            remove
            {
                RemoveHandler(SelectedColorChangedEvent, value);
            }
        }

        /// <summary>
        /// 选中的颜色（未选时为null）
        /// </summary>
        public Color? SelectedColor
        {
            get
            {
                return (Color?)GetValue(SelectedColorProperty);
            }
            set
            {
                SetValue(SelectedColorProperty, value);
            }
        }

        /// <summary>
        /// 最近使用的颜色
        /// </summary>
        public ObservableCollection<ColorItem> RecentColors
        {
            get
            {
                return (ObservableCollection<ColorItem>)GetValue(RecentColorsProperty);
            }
            set
            {
                SetValue(RecentColorsProperty, value);
            }
        }

        /// <summary>
        /// 用户在列表中选了颜色：记入最近使用的颜色，并设为选中颜色
        /// </summary>
        /// <param name="e">选择改变的参数</param>
        protected override void OnSelectionChanged(SelectionChangedEventArgs e)
        {
            base.OnSelectionChanged(e);

            ColorItem item = SelectedItem as ColorItem;
            if (m_IsSyncing || item == null)
            {
                return;
            }

            ObservableCollection<ColorItem> recentColors = RecentColors;
            if (recentColors != null && !ContainsColor(recentColors, item.Color))
            {
                recentColors.Add(new ColorItem(item.Color, item.Name));
            }
            SetCurrentValue(SelectedColorProperty, item.Color);
        }

        private static void OnSelectedColorPropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            ColorPicker picker = (ColorPicker)d;
            Color? oldColor = (Color?)e.OldValue;
            Color? newColor = (Color?)e.NewValue;

            picker.m_IsSyncing = true;
            try
            {
                picker.SelectedItem = picker.FindOrAddItem(newColor);
            }
            finally
            {
                picker.m_IsSyncing = false;
            }

            picker.RaiseEvent(new RoutedPropertyChangedEventArgs<Color?>(oldColor, newColor, SelectedColorChangedEvent));
        }

        private ColorItem FindOrAddItem(Color? color)
        {
            if (!color.HasValue)
            {
                return null;
            }

            foreach (ColorItem item in m_Colors)
            {
                if (item.Color == color)
                {
                    return item;
                }
            }

            ColorItem added = new ColorItem(color, color.Value.ToString(CultureInfo.InvariantCulture));
            m_Colors.Insert(0, added);
            return added;
        }

        private static bool ContainsColor(ObservableCollection<ColorItem> items, Color? color)
        {
            foreach (ColorItem item in items)
            {
                if (item.Color == color)
                {
                    return true;
                }
            }
            return false;
        }

        private static DataTemplate CreateItemTemplate()
        {
            FrameworkElementFactory panel = new FrameworkElementFactory(typeof(StackPanel));
            panel.SetValue(StackPanel.OrientationProperty, Orientation.Horizontal);

            FrameworkElementFactory swatch = new FrameworkElementFactory(typeof(Rectangle));
            swatch.SetValue(FrameworkElement.WidthProperty, 14.0);
            swatch.SetValue(FrameworkElement.HeightProperty, 14.0);
            swatch.SetValue(FrameworkElement.MarginProperty, new Thickness(0, 0, 4, 0));
            swatch.SetValue(Shape.StrokeProperty, Brushes.Gray);
            swatch.SetBinding(Shape.FillProperty, new Binding("Color") { Converter = new ColorToBrushConverter() });
            panel.AppendChild(swatch);

            FrameworkElementFactory name = new FrameworkElementFactory(typeof(TextBlock));
            name.SetBinding(TextBlock.TextProperty, new Binding("Name"));
            name.SetValue(FrameworkElement.VerticalAlignmentProperty, VerticalAlignment.Center);
            panel.AppendChild(name);

            return new DataTemplate(typeof(ColorItem))
            {
                VisualTree = panel
            };
        }

        /// <summary>
        /// 把颜色转换为纯色画刷（null为无画刷）
        /// </summary>
        private sealed class ColorToBrushConverter : IValueConverter
        {
            public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
            {
                Color? color = value as Color?;
                return color.HasValue ? new SolidColorBrush(color.Value) : null;
            }

            public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
            {
                throw new NotSupportedException();
            }
        }
    }
}
