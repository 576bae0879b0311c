using System;
using System.Diagnostics;
using System.Resources;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Navigation;
using Microsoft.Phone.Controls;
using Microsoft.Phone.Shell;
using Mogade;
using Mogade.WindowsPhone;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using System.IO.IsolatedStorage;

namespace Dotty
{
    public partial class App : Application, IServiceProvider
    {

        /// <summary>
        /// Null until Launching or Activated runs. SkoreKOdeslani.OdeslatScore depends on this
        /// being set.
        /// </summary>
        public IMogadeClient Mogade { get; private set; }

        public PhoneApplicationFrame RootFrame { get; private set; }
        public ContentManager Content { get; private set; }


        public GameTimer FrameworkDispatcherTimer { get; private set; }

        private bool phoneApplicationInitialized = false;

        public App()
        {
            // Globální handler pro nezachycené výjimky. 
            UnhandledException += Application_UnhandledException;

            // Inicializace standardní dle XAML
            InitializeComponent();

            // Inicializace pro Silverlight 
            InitializePhoneApplication();

            // Inicializace pro Cross-Framework
            InitializeXnaApplication();

            // Zobrazení metrovu snímkové frekvence pro sestavení ladění.

            if (Debugger.IsAttached)
            {
                // Zobrazení počtu aktuálních snímků za sekundu.
                Application.Current.Host.Settings.EnableFrameRateCounter = true;

                // Zabraňuje vypínání obrazovky (uspaní telefonu) ve vývojovém režimu. 
                PhoneApplicationService.Current.UserIdleDetectionMode = IdleDetectionMode.Disabled;
            }
        }

        // Code to execute when the application is launching (eg, from Start)
        // This code will not execute when the application is reactivated
        private void Application_Launching(object sender, LaunchingEventArgs e)
        {
            // The client is created again on every launch and every reactivation, because Mogade
            // is not carried across deactivation.
            Mogade = MogadeHelper.CreateInstance();
            Mogade.LogApplicationStart();
        }

        // Code to execute when the application is activated (brought to foreground)
        // This code will not execute when the application is first launched
        private void Application_Activated(object sender, ActivatedEventArgs e)
        {
            Mogade = MogadeHelper.CreateInstance();
            Mogade.LogApplicationStart();
        }

        // Code to execute when the application is deactivated (sent to background)
        // This code will not execute when the application is closing
        private void Application_Deactivated(object sender, DeactivatedEventArgs e)
        {
            
        }

        // Code to execute when the application is closing (eg, user hit Back)
        // This code will not execute when the application is deactivated
        private void Application_Closing(object sender, ClosingEventArgs e)
        {
            
        }

        // Code to execute if a navigation fails
        private void RootFrame_NavigationFailed(object sender, NavigationFailedEventArgs e)
        {
            if (Debugger.IsAttached)
            {
                // A navigation has failed; break into the debugger
                Debugger.Break();
            }
            else
            {
                // Failing to log must not add a second error on top of the navigation failure.
                try
                {
                    Mogade.LogError("nagivation failed", e.Uri.ToString());
                }
                catch (Exception) { }
            }
        }

        // Code to execute on Unhandled Exceptions
        private void Application_UnhandledException(object sender, ApplicationUnhandledExceptionEventArgs e)
        {
            if (Debugger.IsAttached)
            {
                // An unhandled exception has occurred; break into the debugger
                Debugger.Break();
            }
        }

        #region Phone application initialization

        // Do not add any additional code to this method
        private void InitializePhoneApplication()
        {
            if (phoneApplicationInitialized)
                return;

            // Create the frame but don't set it as RootVisual yet; this allows the splash
            // screen to remain active until the application is ready to render.
            RootFrame = new PhoneApplicationFrame();
            // RootVisual is set only after the first navigation completes, so the splash screen
            // stays up until then.
            RootFrame.Navigated += CompleteInitializePhoneApplication;

            // Handle navigation failures
            RootFrame.NavigationFailed += RootFrame_NavigationFailed;

            phoneApplicationInitialized = true;
        }

        // Do not add any additional code to this method
        private void CompleteInitializePhoneApplication(object sender, NavigationEventArgs e)
        {
            
            // The handler removes itself, so this assignment happens only once.
            if (RootVisual != RootFrame)
            {
                RootVisual = RootFrame;

            }

            RootFrame.Navigated -= CompleteInitializePhoneApplication;
        }
     

        #endregion

        #region Xna inicializace
        /// <summary>
        /// Tato metoda provede veškerou inicializaci XNA a rámce chování ani samotnou hru nevyžaduje.
        /// </summary>
        private void InitializeXnaApplication()
        {

            Content = new ContentManager(this, "Content");

            // spustit FrameworkDispatcher
            FrameworkDispatcherTimer = new GameTimer();
            // XNA code needs FrameworkDispatcher.Update to be called regularly, and this timer
            // calls it on each frame.
            FrameworkDispatcherTimer.FrameAction += FrameworkDispatcherFrameAction;
            FrameworkDispatcherTimer.Start();
        }

        private void FrameworkDispatcherFrameAction(object sender, EventArgs e)
        {
            FrameworkDispatcher.Update();

        }

        #endregion



        /// <summary>
        /// Tato metoda je k dispozici pro služby prostřednictvím rámce, které vlastí nebo jsou
        /// interaktivní specifickými pro prostředí.
        /// </summary>
        /// <param name="serviceType">typ služby</param>
        /// <returns></returns>
        public object GetService(Type serviceType)
        {
            // Lets ContentManager find the SharedGraphicsDeviceManager listed in
            // ApplicationLifetimeObjects in App.xaml. The first object of a matching type is
            // returned.
            foreach (var service in ApplicationLifetimeObjects)
            {
                if (serviceType.IsAssignableFrom(service.GetType()))
                {
                    return service;
                }
            }

            // Throws instead of returning null when no object matches.
            throw new InvalidOperationException("No object in the ApplicationLifetimeObjects is assignable to " + serviceType);
        }
    }
}
