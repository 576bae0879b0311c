// Stand-in for Silverlight's controls (System.Windows.Controls): the elements that the app's XAML
// and code create, with their content and text; layout, colours and fonts are not modelled.
using System.Windows.Media;

namespace System.Windows.Controls
{
    public class Panel : FrameworkElement
    {
        public List<UIElement> Children { get; } = new List<UIElement>();
    }

    public class Grid : Panel
    {
        public static readonly DependencyProperty ColumnProperty = new DependencyProperty();

        public List<ColumnDefinition> ColumnDefinitions { get; } = new List<ColumnDefinition>();
    }

    public class ColumnDefinition
    {
        public GridLength Width { get; set; }
    }

    public class StackPanel : Panel { }

    public class Canvas : Panel { }

    public class TextBlock : FrameworkElement
    {
        public string Text { get; set; } = "";
        public double FontSize { get; set; }
        public TextAlignment TextAlignment { get; set; }
        public Brush Foreground { get; set; }
    }

    public class TextBox : FrameworkElement
    {
        public string Text { get; set; } = "";
    }

    public class ContentControl : FrameworkElement
    {
        public object Content { get; set; }
    }

    public class Button : ContentControl
    {
        public event RoutedEventHandler Click;

        internal void RaiseClick() => Click?.Invoke(this, new RoutedEventArgs());
    }

    public class ListBox : FrameworkElement
    {
        /// <summary>
        /// Items is a plain list here, so adding or removing items raises no change notification,
        /// unlike Silverlight's ItemCollection, which updates the list box.
        /// </summary>
        public List<object> Items { get; } = new List<object>();
    }

    public class UserControl : FrameworkElement
    {
        public UIElement Content { get; set; }
    }
}
