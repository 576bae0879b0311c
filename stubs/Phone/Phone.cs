// The stand-in phone: starts the app as the phone does and drives it with the commands that the
// console program reads (README); its screen is text. Not the Windows Phone runtime.
using System.IO.IsolatedStorage;
using System.Text;
using System.Windows;
using System.Windows.Controls;
using Dotty;
using Microsoft.Phone.Shell;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Input.Touch;

namespace StandIn
{
    public class Phone
    {
        /// <summary>Start: new App, settings loaded, Launching raised, /MainPage.xaml opened.</summary>
        public Phone()
        {
            Run(() =>
            {
                App = new App();
                IsolatedStorageSettings.Load();
                PhoneApplicationService.Current.RaiseLaunching();
                App.RootFrame.Navigate(new Uri("/MainPage.xaml", UriKind.Relative));
            });
        }

        public App App { get; private set; }

        public bool Closed { get; private set; }

        /// <summary>The exception that ended the app, if one did.</summary>
        public Exception Crash { get; private set; }

        /// <summary>tap NAME, type NAME TEXT, touch X Y, wait MS or back.</summary>
        public void Do(string command)
        {
            var words = command.Trim().Split(' ', 2);
            var rest = words.Length > 1 ? words[1] : "";
            MessageBox.Shown.Clear();
            switch (words[0])
            {
                case "tap":
                    Run(Tap(rest));
                    break;
                case "type":
                    var nameText = rest.Split(' ', 2);
                    var box = Visible(App.RootFrame.Content).OfType<TextBox>().FirstOrDefault(t => t.Name == nameText[0])
                        ?? throw new ArgumentException("No text box " + nameText[0]);
                    Run(() =>
                    {
                        // The text arrives whole and only LostFocus follows it: no key, focus or
                        // text-changed events are raised, as they would be on the phone.
                        box.Text = nameText.Length > 1 ? nameText[1] : "";
                        box.RaiseLostFocus();
                    });
                    break;
                case "touch":
                    var xy = rest.Split(' ');
                    // A touch is only queued in TouchPanel.Pending; no Silverlight element gets a
                    // tap or mouse event from it.
                    TouchPanel.Pending.Add(new TouchLocation(TouchLocationState.Pressed, new Vector2(float.Parse(xy[0]), float.Parse(xy[1]))));
                    break;
                case "wait":
                    Run(() => GameTimer.Advance(TimeSpan.FromMilliseconds(int.Parse(rest))));
                    break;
                case "back":
                    var staysOpen = false;
                    Run(() => staysOpen = App.RootFrame.BackKey());
                    if (!staysOpen)
                    {
                        Close();
                    }
                    break;
                default:
                    throw new ArgumentException("Unknown command: " + command);
            }
        }

        private Action Tap(string name)
        {
            switch (Visible(App.RootFrame.Content).FirstOrDefault(e => e.Name == name))
            {
                case TextBlock text:
                    return text.RaiseMouseLeftButtonUp;
                case Button button:
                    return button.RaiseClick;
            }
            var appBarButton = AppBarButtons().FirstOrDefault(b => b.Text == name)
                ?? throw new ArgumentException("Nothing to tap: " + name);
            return appBarButton.RaiseClick;
        }

        /// <summary>The app closes as at the back key on the first page.</summary>
        public void Close()
        {
            Run(() => PhoneApplicationService.Current.RaiseClosing());
            IsolatedStorageSettings.ApplicationSettings.Save();
            Closed = true;
        }

        /// <summary>While XNA has the screen, its last frame; else the visible named controls and
        /// app bar buttons. Then the message boxes shown.</summary>
        public string Screen()
        {
            var screen = new StringBuilder();
            var device = SharedGraphicsDeviceManager.Current.GraphicsDevice;
            if (device.SharingMode)
            {
                device.Frame.ForEach(line => screen.AppendLine(line));
            }
            else
            {
                foreach (var element in Visible(App.RootFrame.Content).Where(e => !string.IsNullOrEmpty(e.Name)))
                {
                    switch (element)
                    {
                        case TextBlock text:
                            screen.AppendLine(text.Name + " " + text.Text);
                            break;
                        case TextBox box:
                            screen.AppendLine(box.Name + " " + box.Text);
                            break;
                        case Button button:
                            screen.AppendLine(button.Name + " " + button.Content);
                            break;
                        case ListBox list:
                            screen.AppendLine(list.Name);
                            list.Items.ForEach(item => screen.AppendLine("  " + RowText(item)));
                            break;
                    }
                }
                foreach (var button in AppBarButtons())
                {
                    screen.AppendLine("appbar " + button.Text);
                }
            }
            MessageBox.Shown.ForEach(text => screen.AppendLine("message " + text));
            return screen.ToString();
        }

        private static string RowText(object item) => item switch
        {
            Panel panel => string.Join(" ", panel.Children.Select(RowText)),
            TextBlock text => text.Text,
            _ => item.ToString(),
        };

        private IEnumerable<ApplicationBarIconButton> AppBarButtons() =>
            App.RootFrame.Content.ApplicationBar is { IsVisible: true } bar ? bar.Buttons : Enumerable.Empty<ApplicationBarIconButton>();

        private static IEnumerable<FrameworkElement> Visible(UIElement element)
        {
            if (element is not FrameworkElement shown || shown.Visibility != Visibility.Visible)
            {
                yield break;
            }
            yield return shown;
            IEnumerable<UIElement> children = element switch
            {
                Panel panel => panel.Children,
                UserControl control => new[] { control.Content },
                _ => Enumerable.Empty<UIElement>(),
            };
            foreach (var found in children.SelectMany(Visible))
            {
                yield return found;
            }
        }

        /// <summary>An exception raises Application.UnhandledException; unhandled, it ends the app.</summary>
        private void Run(Action action)
        {
            try
            {
                action();
            }
            catch (Exception e) when (Application.Current?.RaiseUnhandledException(e) != true)
            {
                Crash = e;
                throw;
            }
        }
    }
}
