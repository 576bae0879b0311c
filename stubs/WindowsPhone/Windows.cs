// Stand-in for Silverlight for Windows Phone (System.Windows): the application, the element tree,
// routed events, the dispatcher and the message box, with only the members that src/ calls.
using System.Collections;
using System.Windows.Markup;
using System.Windows.Media;
using System.Windows.Threading;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Input.Touch;

namespace System.Windows
{
    public class Application
    {
        public static Application Current { get; private set; }

        public event EventHandler<ApplicationUnhandledExceptionEventArgs> UnhandledException;

        /// <summary>
        /// Theme resources are fixed here: the brushes are blank Brush objects and
        /// PhoneTextTitle3Style is a plain object, not the user's theme colours and a Style as on
        /// the phone.
        /// </summary>
        public ResourceDictionary Resources { get; } = new ResourceDictionary
        {
            ["PhoneFontFamilyNormal"] = "Segoe WP",
            ["PhoneFontSizeNormal"] = 20.0,
            ["PhoneForegroundBrush"] = new Brush(),
            ["PhoneChromeBrush"] = new Brush(),
            ["PhoneTextTitle3Style"] = new object(),
            ["PhoneAccentBrush"] = new Brush(),
        };

        public IList ApplicationLifetimeObjects { get; } = new List<object>();

        public SilverlightHost Host { get; } = new SilverlightHost();

        public UIElement RootVisual { get; set; }

        /// <summary>A new application is a new process on the phone: the platform's state starts empty.</summary>
        public Application()
        {
            Current = this;
            GameTimer.Running.Clear();
            TouchPanel.Pending.Clear();
            MessageBox.Shown.Clear();
        }

        public static void LoadComponent(object component, Uri resourceLocator)
        {
            // "/Assembly;component/File.xaml"
            var parts = resourceLocator.OriginalString.TrimStart('/').Split(";component/");
            using var stream = Reflection.Assembly.Load(parts[0]).GetManifestResourceStream(parts[1])
                ?? throw new IOException("No XAML resource " + resourceLocator);
            XamlReader.Load(Xml.Linq.XElement.Load(stream), component);
        }

        internal bool RaiseUnhandledException(Exception exception)
        {
            var e = new ApplicationUnhandledExceptionEventArgs(exception);
            UnhandledException?.Invoke(this, e);
            return e.Handled;
        }
    }

    public class ApplicationUnhandledExceptionEventArgs : EventArgs
    {
        public ApplicationUnhandledExceptionEventArgs(Exception ex) { ExceptionObject = ex; }
        public Exception ExceptionObject { get; }
        public bool Handled { get; set; }
    }

    public class SilverlightHost
    {
        public Settings Settings { get; } = new Settings();
    }

    public class Settings
    {
        /// <summary>
        /// Setting it shows nothing here; on the phone, it overlays the frame-rate counters on the
        /// screen.
        /// </summary>
        public bool EnableFrameRateCounter { get; set; }
    }

    /// <summary>A missing key throws KeyNotFoundException, as on the phone.</summary>
    public class ResourceDictionary : Dictionary<object, object> { }

    public class DependencyProperty
    {
        internal DependencyProperty() { }
    }

    public class DependencyObject
    {
        private readonly Dictionary<DependencyProperty, object> values = new Dictionary<DependencyProperty, object>();

        public Dispatcher Dispatcher => Dispatcher.Phone;

        public void SetValue(DependencyProperty dp, object value) => values[dp] = value;
    }

    public enum Visibility { Visible, Collapsed }

    public class UIElement : DependencyObject
    {
        public Visibility Visibility { get; set; }
        public Projection Projection { get; set; }
        public event EventHandler<Input.MouseButtonEventArgs> MouseLeftButtonUp;
        public event RoutedEventHandler LostFocus;

        internal void RaiseMouseLeftButtonUp() => MouseLeftButtonUp?.Invoke(this, new Input.MouseButtonEventArgs());
        internal void RaiseLostFocus() => LostFocus?.Invoke(this, new RoutedEventArgs());
    }

    public class FrameworkElement : UIElement
    {
        /// <summary>The x:Names of the XAML that LoadComponent applied to this element.</summary>
        internal Dictionary<string, object> NameScope = new Dictionary<string, object>();

        public string Name { get; set; }
        public double Width { get; set; }

        public object FindName(string name) => NameScope.GetValueOrDefault(name);
    }

    public class RoutedEventArgs : EventArgs { }

    public delegate void RoutedEventHandler(object sender, RoutedEventArgs e);

    public enum TextAlignment { Left, Center, Right }

    public struct GridLength
    {
        public static GridLength Auto => new GridLength();
    }

    public enum MessageBoxButton { OK }

    public enum MessageBoxResult { OK }

    public static class MessageBox
    {
        /// <summary>What the boxes said since the phone last cleared its screen.</summary>
        internal static readonly List<string> Shown = new List<string>();

        /// <summary>
        /// Returns OK at once and only records the text; on the phone, Show blocks until the user
        /// dismisses the box.
        /// </summary>
        public static MessageBoxResult Show(string messageBoxText, string caption, MessageBoxButton button)
        {
            Shown.Add(messageBoxText);
            return MessageBoxResult.OK;
        }
    }
}

namespace System.Windows.Threading
{
    /// <summary>The phone runs one thread: a queued action runs at once.</summary>
    public class Dispatcher
    {
        internal static readonly Dispatcher Phone = new Dispatcher();

        public void BeginInvoke(Action a) => a();
    }
}

namespace System.Windows.Input
{
    public class MouseButtonEventArgs : RoutedEventArgs { }
}
