// Stand-in for the assembly attributes of Xceed.Wpf.Toolkit: maps the toolkit's XAML namespace
// (xmlns:xctk="http://schemas.xceed.com/wpf/xaml/toolkit") onto the CLR namespace Xceed.Wpf.Toolkit.

using System.Windows.Markup;

[assembly: XmlnsDefinition("http://schemas.xceed.com/wpf/xaml/toolkit", "Xceed.Wpf.Toolkit")]
