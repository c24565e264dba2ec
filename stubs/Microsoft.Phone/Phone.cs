// Stand-in for the phone: its shell (frame, pages, lifecycle, lock screen), device info and camera.
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Navigation;

namespace Microsoft.Phone.Controls
{
    public class PhoneApplicationFrame : FrameworkElement
    {
        public event NavigatedEventHandler Navigated;
        public event NavigationFailedEventHandler NavigationFailed;
        public event EventHandler<ObscuredEventArgs> Obscured;
        public event EventHandler Unobscured;

        // Navigates on the UI thread to a new instance of the page that the XAML file's x:Class names.
        public void Navigate(Uri source)
        {
            Dispatcher.BeginInvoke(() =>
            {
                PhoneApplicationPage page;
                try
                {
                    page = (PhoneApplicationPage)Activator.CreateInstance(XamlLoader.ClassOf(Application.Current.GetType().Assembly, source));
                }
                catch (Exception)
                {
                    NavigationFailed?.Invoke(this, new NavigationFailedEventArgs());
                    return;
                }
                var e = new NavigationEventArgs();
                Navigated?.Invoke(this, e);
                page.OnNavigatedTo(e);
            });
        }

        // Host side: the lock screen or a system overlay covers or uncovers the frame.
        public void RaiseObscured() { Obscured?.Invoke(this, new ObscuredEventArgs()); }
        public void RaiseUnobscured() { Unobscured?.Invoke(this, EventArgs.Empty); }
    }

    public class PhoneApplicationPage : UserControl
    {
        protected internal virtual void OnNavigatedTo(NavigationEventArgs e) { }
    }

    public class ObscuredEventArgs : EventArgs { }
}

namespace Microsoft.Phone.Shell
{
    public class PhoneApplicationService
    {
        public PhoneApplicationService()
        {
            Current = this;
        }

        public static PhoneApplicationService Current { get; private set; }
        public event EventHandler<LaunchingEventArgs> Launching;
        public event EventHandler<ActivatedEventArgs> Activated;
        public event EventHandler<DeactivatedEventArgs> Deactivated;
        public event EventHandler<ClosingEventArgs> Closing;

        // Host side: the phone starts, resumes, leaves or closes the app.
        public void RaiseLaunching() { Launching?.Invoke(this, new LaunchingEventArgs()); }
        public void RaiseActivated() { Activated?.Invoke(this, new ActivatedEventArgs()); }
        public void RaiseDeactivated() { Deactivated?.Invoke(this, new DeactivatedEventArgs()); }
        public void RaiseClosing() { Closing?.Invoke(this, new ClosingEventArgs()); }
    }

    public class LaunchingEventArgs : EventArgs { }
    public class ActivatedEventArgs : EventArgs { }
    public class DeactivatedEventArgs : EventArgs { }
    public class ClosingEventArgs : EventArgs { }
}

namespace Microsoft.Phone.Info
{
    public static class DeviceStatus
    {
        // The stand-in phone's own maker: fixed, and never the app's.
        public static string DeviceManufacturer { get { return "Stand-in"; } }
    }
}

namespace Microsoft.Phone.Tasks
{
    // Empty: the app names this namespace but uses nothing from it.
    internal class Unused { }
}

namespace Microsoft.Devices
{
    // The phone's one camera.
    public class PhotoCamera : IDisposable
    {
        public PhotoCamera()
        {
            IsOpen = true;
        }

        // Host side: whether an app holds the camera open.
        public static bool IsOpen { get; private set; }

        public void Dispose()
        {
            IsOpen = false;
        }
    }
}
