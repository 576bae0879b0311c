// Stand-in for the phone's page navigation, pages, application bar and application service
// (System.Windows.Navigation, Microsoft.Phone.Controls, Microsoft.Phone.Shell). A path names the
// embedded XAML of the app's assembly, whose x:Class is the page.
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Markup;
using System.Windows.Navigation;
using System.Xml.Linq;
using Microsoft.Phone.Shell;

namespace System.Windows.Navigation
{
    public class NavigationEventArgs : EventArgs
    {
        public NavigationEventArgs(Uri uri) { Uri = uri; }
        public Uri Uri { get; }
    }

    public class NavigationFailedEventArgs : EventArgs
    {
        public NavigationFailedEventArgs(Uri uri, Exception exception) { Uri = uri; Exception = exception; }
        public Uri Uri { get; }
        public Exception Exception { get; }
        public bool Handled { get; set; }
    }

    public class NavigationContext
    {
        public IDictionary<string, string> QueryString { get; } = new Dictionary<string, string>();
    }

    public class NavigationService
    {
        private readonly Microsoft.Phone.Controls.PhoneApplicationFrame frame;

        internal NavigationService(Microsoft.Phone.Controls.PhoneApplicationFrame frame) { this.frame = frame; }

        public bool Navigate(Uri source) => frame.Navigate(source);
    }
}

namespace Microsoft.Phone.Controls
{
    public class PhoneApplicationPage : UserControl
    {
        internal Uri Uri;

        public ApplicationBar ApplicationBar { get; set; }
        public NavigationService NavigationService { get; internal set; }
        public NavigationContext NavigationContext { get; } = new NavigationContext();

        protected internal virtual void OnNavigatedTo(NavigationEventArgs e) { }
        protected internal virtual void OnNavigatedFrom(NavigationEventArgs e) { }
        protected internal virtual void OnBackKeyPress(CancelEventArgs e) { }
    }

    public class PhoneApplicationFrame : FrameworkElement
    {
        private readonly List<PhoneApplicationPage> pages = new List<PhoneApplicationPage>();

        public event EventHandler<NavigationEventArgs> Navigated;
        public event EventHandler<NavigationFailedEventArgs> NavigationFailed;

        public PhoneApplicationPage Content => pages.LastOrDefault();

        /// <summary>
        /// Navigation completes before the call returns, with OnNavigatedFrom, OnNavigatedTo and
        /// Navigated all raised inside it; on the phone, Navigate returns first and the page
        /// changes later.
        /// </summary>
        public bool Navigate(Uri source)
        {
            var parts = source.OriginalString.Split('?');
            var assembly = Application.Current.GetType().Assembly;
            var stream = assembly.GetManifestResourceStream(parts[0].TrimStart('/'));
            if (stream == null)
            {
                NavigationFailed?.Invoke(this, new NavigationFailedEventArgs(source, new ArgumentException("No page at " + source)));
                return false;
            }
            string pageClass;
            using (stream)
            {
                pageClass = XElement.Load(stream).Attribute(XamlReader.X + "Class").Value;
            }
            var page = (PhoneApplicationPage)Activator.CreateInstance(assembly.GetType(pageClass, true));
            page.Uri = source;
            page.NavigationService = new NavigationService(this);
            foreach (var pair in parts.Skip(1).SelectMany(q => q.Split('&')))
            {
                var keyValue = pair.Split('=', 2);
                page.NavigationContext.QueryString[Uri.UnescapeDataString(keyValue[0])] = Uri.UnescapeDataString(keyValue[1]);
            }
            var e = new NavigationEventArgs(source);
            Content?.OnNavigatedFrom(e);
            pages.Add(page);
            page.OnNavigatedTo(e);
            Navigated?.Invoke(this, e);
            return true;
        }

        /// <summary>The back key: false when it leaves the first page, which closes the app.</summary>
        internal bool BackKey()
        {
            var cancel = new CancelEventArgs();
            Content.OnBackKeyPress(cancel);
            if (cancel.Cancel)
            {
                return true;
            }
            if (pages.Count == 1)
            {
                return false;
            }
            var left = Content;
            pages.Remove(left);
            var e = new NavigationEventArgs(Content.Uri);
            left.OnNavigatedFrom(e);
            Content.OnNavigatedTo(e);
            Navigated?.Invoke(this, e);
            return true;
        }
    }
}

namespace Microsoft.Phone.Shell
{
    public enum IdleDetectionMode { Enabled, Disabled }

    public class LaunchingEventArgs : EventArgs { }

    public class ClosingEventArgs : EventArgs { }

    public class ActivatedEventArgs : EventArgs { }

    public class DeactivatedEventArgs : EventArgs { }

    /// <summary>Listed in App.xaml; the phone raises Launching at start and Closing when the app
    /// closes. Nothing sends the app to the background here, so Activated and Deactivated never come.</summary>
    public class PhoneApplicationService
    {
        public PhoneApplicationService() { Current = this; }

        public static PhoneApplicationService Current { get; private set; }

        /// <summary>
        /// Setting it changes nothing here; on the phone, Disabled keeps the screen from locking
        /// while the user does not touch it.
        /// </summary>
        public IdleDetectionMode UserIdleDetectionMode { get; set; }

        public event EventHandler<LaunchingEventArgs> Launching;
        public event EventHandler<ClosingEventArgs> Closing;
        public event EventHandler<ActivatedEventArgs> Activated;
        public event EventHandler<DeactivatedEventArgs> Deactivated;

        internal void RaiseLaunching() => Launching?.Invoke(this, new LaunchingEventArgs());
        internal void RaiseClosing() => Closing?.Invoke(this, new ClosingEventArgs());
    }

    public class ApplicationBar
    {
        public List<ApplicationBarIconButton> Buttons { get; } = new List<ApplicationBarIconButton>();
        public bool IsVisible { get; set; } = true;
    }

    public class ApplicationBarIconButton
    {
        public ApplicationBarIconButton(Uri iconUri) { IconUri = iconUri; }

        public Uri IconUri { get; }
        public string Text { get; set; }
        public event EventHandler Click;

        internal void RaiseClick() => Click?.Invoke(this, EventArgs.Empty);
    }
}
