// Stand-in for the phone: the Silverlight runtime's System.Windows types that the app uses.
using System.Collections.Generic;
using System.Windows.Input;
using System.Windows.Threading;

namespace System.Windows
{
    public class DependencyObject
    {
        // Attached attributes from XAML (Grid.Row, Storyboard.TargetName), and the name scope that loaded it.
        internal readonly Dictionary<string, string> Attached = new Dictionary<string, string>();
        internal Dictionary<string, object> NameScope;

        public Dispatcher Dispatcher { get { return Dispatcher.UIThread; } }
    }

    public class UIElement : DependencyObject
    {
        public double Opacity { get; set; } = 1;
        public event MouseButtonEventHandler MouseLeftButtonDown;
        public event MouseButtonEventHandler MouseLeftButtonUp;
        public event MouseEventHandler MouseEnter;
        public event MouseEventHandler MouseLeave;

        // Host side: the phone's touch input on this element.
        public void RaiseMouseLeftButtonDown(MouseButtonEventArgs e) { MouseLeftButtonDown?.Invoke(this, e); }
        public void RaiseMouseLeftButtonUp(MouseButtonEventArgs e) { MouseLeftButtonUp?.Invoke(this, e); }
        public void RaiseMouseEnter(MouseEventArgs e) { MouseEnter?.Invoke(this, e); }
        public void RaiseMouseLeave(MouseEventArgs e) { MouseLeave?.Invoke(this, e); }
    }

    public class FrameworkElement : UIElement
    {
        public string Name { get; set; }

        public object FindName(string name)
        {
            object found = null;
            NameScope?.TryGetValue(name, out found);
            return found;
        }
    }

    public class Application
    {
        public Application()
        {
            Current = this;
        }

        public static Application Current { get; private set; }
        public UIElement RootVisual { get; set; }
        public event EventHandler<ApplicationUnhandledExceptionEventArgs> UnhandledException;
        public event EventHandler Exit;

        public static void LoadComponent(object component, Uri resourceLocator)
        {
            XamlLoader.Load(component, resourceLocator);
        }

        // Offers an exception that escaped the UI thread's work to the app; true when the app handled it.
        internal bool OfferUnhandled(Exception exception)
        {
            var args = new ApplicationUnhandledExceptionEventArgs { ExceptionObject = exception };
            UnhandledException?.Invoke(this, args);
            return args.Handled;
        }
    }

    public class ApplicationUnhandledExceptionEventArgs : EventArgs
    {
        public Exception ExceptionObject { get; internal set; }
        public bool Handled { get; set; }
    }

    public enum MessageBoxButton { OK, OKCancel }

    public static class MessageBox
    {
        // The phone shows a dialog; the stand-in writes it to standard output.
        public static void Show(string messageBoxText, string caption, MessageBoxButton button)
        {
            Console.WriteLine(caption + ": " + messageBoxText);
        }
    }
}
