using System;
using System.IO;
using System.Threading;
using System.Windows.Threading;
using Microsoft.Devices;
using Microsoft.Phone.Shell;
using Xunit;

// App and MainPage keep static state, and the stand-in phone has one UI thread.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Panorama.Tests
{
    public class AppTests
    {
        // The test host keeps the pool's few threads busy; the zoom pad's timer needs a free one, as on the phone.
        static AppTests()
        {
            // With 8 worker and 8 completion-port threads as the minimum, the pool starts them on
            // demand without its slow ramp-up.
            ThreadPool.SetMinThreads(8, 8);
        }

        // The test plays the phone: it runs the UI thread for a while and returns what the app left unhandled.
        internal static Exception Pump(double seconds)
        {
            // Run returns early with an exception only when the app's UnhandledException handler
            // leaves it unhandled; otherwise it returns null once the time is up.
            return Dispatcher.Run(TimeSpan.FromSeconds(seconds));
        }

        // Past the vendor gate the tests start behind it: a page created directly, its camera opened.
        internal static MainPage OpenPage()
        {
            // Disposing the previous page's camera first keeps the static PhotoCamera.IsOpen from
            // reporting a camera left over from another test.
            MainPage.mainPageInstance?.DeactivateCamera();
            var page = new MainPage();
            page.ReactivateCamera();
            return page;
        }

        static string Shown(Action action)
        {
            TextWriter console = Console.Out;
            var shown = new StringWriter();
            Console.SetOut(shown);
            try
            {
                action();
            }
            finally
            {
                Console.SetOut(console);
            }
            return shown.ToString();
        }

        [Fact]
        public void StartOnAnotherMakersPhoneShowsTheVendorMessageAndEnds()
        {
            MainPage.mainPageInstance?.DeactivateCamera();
            // Clearing the static page lets the NotNull check below show that navigation itself
            // created a MainPage.
            MainPage.mainPageInstance = null;
            var app = new App();
            PhoneApplicationService.Current.RaiseLaunching();
            Exception ended = null;

            string shown = Shown(() =>
            {
                app.RootFrame.Navigate(new Uri("/MainPage.xaml", UriKind.Relative));
                ended = Pump(5);
            });

            Assert.IsType<NotLGDeviceException>(ended);
            Assert.Equal("Error: Sorry, this application only works on SELSALIO's phone." + Environment.NewLine, shown);
            Assert.Same(app.RootFrame, app.RootVisual);
            Assert.NotNull(MainPage.mainPageInstance);
            // OnNavigatedTo throws before ReactivateCamera, and the earlier page's camera was
            // disposed above, so nothing should hold the camera.
            Assert.False(PhotoCamera.IsOpen);
        }

        [Fact]
        public void OtherExceptionIsHandledAndShownWithItsStackTrace()
        {
            var app = new App();
            bool ranAfter = false;

            string shown = Shown(() =>
            {
                // The throwing item is queued ahead of a second one; ranAfter then shows the UI
                // thread kept running after the exception.
                app.RootFrame.Dispatcher.BeginInvoke(() => throw new InvalidOperationException("camera busy"));
                app.RootFrame.Dispatcher.BeginInvoke(() => ranAfter = true);
                // Null means the app marked the exception handled; otherwise Run would have
                // returned it here.
                Assert.Null(Pump(0.2));
            });

            Assert.StartsWith("Error: camera busy" + Environment.NewLine, shown);
            // The test method's own name appearing in the output shows the stack trace follows the
            // message.
            Assert.Contains(nameof(OtherExceptionIsHandledAndShownWithItsStackTrace), shown);
            Assert.True(ranAfter);
        }

        [Fact]
        public void LifecycleSetsForegroundAndDeactivatedReleasesTheCamera()
        {
            new App();
            PhoneApplicationService service = PhoneApplicationService.Current;
            MainPage.mainPageInstance = null;

            service.RaiseLaunching();
            Assert.True(App.isApplicationForeground);
            service.RaiseDeactivated();
            Assert.False(App.isApplicationForeground);
            service.RaiseActivated();
            Assert.True(App.isApplicationForeground);

            OpenPage();
            // A page's camera is open here, and Deactivated is expected to close it.
            service.RaiseDeactivated();
            Assert.False(PhotoCamera.IsOpen);
            service.RaiseActivated();
            service.RaiseClosing();
            Assert.False(App.isApplicationForeground);
        }

        [Fact]
        public void OnlyAnObscureOfTenSecondsReleasesTheCameraAndUnobscuredReturnsIt()
        {
            var app = new App();
            MainPage page = OpenPage();

            // Short: the countdown is cancelled, and the camera, closed meanwhile, is not reopened.
            app.RootFrame.RaiseObscured();
            // 0.2 s is far below the ten-second countdown.
            Pump(0.2);
            page.DeactivateCamera();
            app.RootFrame.RaiseUnobscured();
            Assert.False(PhotoCamera.IsOpen);
            page.ReactivateCamera();
            Pump(5);

            // Long: a repeated Obscured does not restart the countdown.
            app.RootFrame.RaiseObscured();
            Pump(5.5);
            Assert.True(PhotoCamera.IsOpen);
            // Countdown trace: 5.5 s have passed since the first Obscured; 5 more make 10.5 s,
            // past ten, whereas a restart here would leave only 5 s, too few.
            app.RootFrame.RaiseObscured();
            Pump(5);
            Assert.False(PhotoCamera.IsOpen);
            app.RootFrame.RaiseUnobscured();
            Assert.True(PhotoCamera.IsOpen);
        }

        [Fact]
        public void EachStringIsReadFromTheResource()
        {
            // Only STR_SOFT_OK has a fixed expected value; the others need only be non-empty.
            Assert.Equal("OK", Strings.STR_SOFT_OK);
            Assert.All(new[] { Strings.STR_CONTENTS_CAMERA_DOYOU2_ATT_NORMAL, Strings.STR_CONTENTS_CAMERA_ERROR_ATT_NORMAL,
                Strings.STR_CONTENTS_CAMERA_ERROR_ATT_NORMAL_TITLE, Strings.STR_CONTENTS_CAMERA_OOPS_ATT_NORMAL,
                Strings.STR_CONTENTS_CAMERA_THEREARE_ATT_NORMAL, Strings.STR_STITCHING }, text => Assert.False(string.IsNullOrEmpty(text)));
        }
    }
}
