using System;
using System.Diagnostics;
using System.Resources;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Navigation;
using Microsoft.Phone.Controls;
using Microsoft.Phone.Shell;
using Microsoft.Phone.Tasks;
using System.Threading;
using System.Windows.Threading;

namespace Panorama
{
    public class NotLGDeviceException : Exception
    {

        public NotLGDeviceException()
        {

        }

    }

    public partial class App : Application
    {
        /// <summary>
        /// Provides easy access to the root frame of the Phone Application.
        /// </summary>
        /// <returns>The root frame of the Phone Application.</returns>
        public PhoneApplicationFrame RootFrame { get; private set; }

        private PhoneApplicationService appService;
        public static bool isApplicationForeground;
        public static bool isApplicationObscured;
        private bool phoneApplicationInitialized = false;
        private DispatcherTimer obscuredTimer;

        /// <summary>
        /// Constructor for the Application object.
        /// </summary>
        public App()
        {
            // Global handler for uncaught exceptions.
            UnhandledException += Application_UnhandledException;

            // Standard Silverlight initialization
            InitializeComponent();

            // Phone-specific initialization
            Exit += App_Exit;

            appService = new PhoneApplicationService();
            appService.Activated += new EventHandler<ActivatedEventArgs>(appService_Activated);
            appService.Deactivated += new EventHandler<DeactivatedEventArgs>(appService_Deactivated);
            appService.Launching += new EventHandler<LaunchingEventArgs>(appService_Launching);
            appService.Closing += new EventHandler<ClosingEventArgs>(appService_Closing);

            InitializePhoneApplication();
        }

        // Code to execute if a navigation fails
        private void RootFrame_NavigationFailed(object sender, NavigationFailedEventArgs e)
        {
            if (Debugger.IsAttached)
            {
                // A navigation has failed; break into the debugger
                Debugger.Break();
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
            else
            {
                // This exception is left unhandled after the message, so the app still terminates;
                // every other exception is marked handled and the app keeps running.
                if (e.ExceptionObject is NotLGDeviceException)
                {
                    MessageBox.Show("Sorry, this application only works on SELSALIO's phone.", "Error", MessageBoxButton.OK);
                }
                else
                {
                    e.Handled = true;
                    // Shows the raw message and stack trace to the user instead of a localized
                    // text.
                    MessageBox.Show(e.ExceptionObject.Message + Environment.NewLine + e.ExceptionObject.StackTrace, "Error", MessageBoxButton.OK);
                }
            }
        }

        #region App Events

        private void appService_Closing(object sender, ClosingEventArgs e)
        {
            isApplicationForeground = false;
            // Blocks the UI thread briefly before the app closes; keep the delay short because
            // this handler runs during shutdown.
            Thread.Sleep(150);
        }

        private void appService_Launching(object sender, LaunchingEventArgs e)
        {
            isApplicationForeground = true;
        }

        /// <summary>
        /// The camera is released before the app leaves the foreground, and the short sleep gives
        /// that release time to take effect before the process is suspended.
        /// </summary>
        private void appService_Deactivated(object sender, DeactivatedEventArgs e)
        {
            isApplicationForeground = false;

            // The page instance may not exist yet, for example when deactivation happens before
            // the main page was created.
            if (MainPage.mainPageInstance != null)
                MainPage.mainPageInstance.DeactivateCamera();

            Thread.Sleep(150);
        }

        private void appService_Activated(object sender, ActivatedEventArgs e)
        {
            isApplicationForeground = true;
        }

        private void App_Exit(object sender, EventArgs e)
        {
        }

        #endregion

        #region Phone application initialization

        // Avoid double-initialization
        private void InitializePhoneApplication()
        {
            if (phoneApplicationInitialized)
                return;

            // Create the frame but don't set it as RootVisual yet; this allows the splash
            // screen to remain active until the application is ready to render.
            RootFrame = new PhoneApplicationFrame();
            RootFrame.Navigated += new NavigatedEventHandler(CompleteInitializePhoneApplication);

            // Handle navigation failures
            RootFrame.NavigationFailed += new NavigationFailedEventHandler(RootFrame_NavigationFailed);

            // Obscured and Unobscured fire when the lock screen or a system overlay such as a call
            // covers the frame.
            RootFrame.Obscured += new EventHandler<ObscuredEventArgs>(RootFrame_Obscured);
            RootFrame.Unobscured += new EventHandler(RootFrame_Unobscured);

            phoneApplicationInitialized = true;
        }

        // Do not add any additional code to this method
        private void CompleteInitializePhoneApplication(object sender, NavigationEventArgs e)
        {
            // Set the root visual to allow the application to render
            if (RootVisual != RootFrame)
                RootVisual = RootFrame;

            // Remove this handler since it is no longer needed
            RootFrame.Navigated -= CompleteInitializePhoneApplication;
        }

        private void RootFrame_Unobscured(object sender, EventArgs e)
        {
            // Cancelling a pending timer means a short obscure, under 10 seconds, never touches
            // the camera.
            if (obscuredTimer != null)
            {
                try
                {
                    obscuredTimer.Stop();
                }
                catch { }
                obscuredTimer = null;
            }

            // The camera is reactivated only if the timer had actually deactivated it, keeping
            // deactivate and reactivate calls paired.
            if (isApplicationObscured)
            {
                if (MainPage.mainPageInstance != null)
                    MainPage.mainPageInstance.ReactivateCamera();
                isApplicationObscured = false;
            }
        }

        private void RootFrame_Obscured(object sender, ObscuredEventArgs e)
        {
            // Repeated Obscured events while a timer is pending do not restart the 10 second
            // countdown.
            if (obscuredTimer == null)
            {
                obscuredTimer = new DispatcherTimer();
                obscuredTimer.Interval = TimeSpan.FromSeconds(10.0);
                obscuredTimer.Tick += new EventHandler(obscuredTimer_Tick);
                obscuredTimer.Start();
            }
        }

        /// <summary>
        /// Runs once: the timer is stopped and dropped, and the flag records that a later
        /// Unobscured must reactivate the camera.
        /// </summary>
        private void obscuredTimer_Tick(object sender, EventArgs e)
        {
            try
            {
                obscuredTimer.Stop();
            }
            catch { }

            obscuredTimer = null;
            isApplicationObscured = true;

            if (MainPage.mainPageInstance != null)
                MainPage.mainPageInstance.DeactivateCamera();
        }
        #endregion
    }
}
