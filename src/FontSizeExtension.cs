/*
 * Lets XAML set a font size from text such as "12pt", converted by FontSizeConverter to
 * device-independent pixels and returned unchanged.
 */
using System;
using System.ComponentModel;
using System.Windows;
using System.Windows.Markup;

namespace GARNOMEX
{
    public class FontSizeExtension : MarkupExtension
    {
        [TypeConverter(typeof(FontSizeConverter))]
        public Double Size { get; set; }

        public override object ProvideValue(IServiceProvider serviceProvider)
        {
            return Size;
        }
    }
}
