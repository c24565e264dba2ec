// Stand-in for the phone: the Silverlight elements, input and navigation types that the app's
// code and XAML use. There is no renderer: elements keep their properties and nothing more.
using System.Collections.Generic;
using Microsoft.Devices;

namespace System.Windows.Controls
{
    public class UserControl : FrameworkElement
    {
        public UIElement Content { get; set; }
    }

    public class Grid : FrameworkElement
    {
        public List<UIElement> Children { get; } = new List<UIElement>();
    }

    public class RowDefinition : DependencyObject { }

    public class Image : FrameworkElement { }
}

namespace System.Windows.Shapes
{
    public class Rectangle : FrameworkElement { }
}

namespace System.Windows.Media
{
    public class Transform : DependencyObject { }

    public class ScaleTransform : Transform
    {
        public double ScaleX { get; set; } = 1;
        public double ScaleY { get; set; } = 1;
        public double CenterX { get; set; }
        public double CenterY { get; set; }
    }

    public class VideoBrush : DependencyObject
    {
        public Transform RelativeTransform { get; set; }

        // The phone paints the camera's preview with this brush; the stand-in has no renderer.
        public void SetSource(PhotoCamera camera) { }
    }
}

namespace System.Windows.Media.Animation
{
    public class DoubleAnimation : DependencyObject
    {
        public double? To { get; set; }
    }

    public class Storyboard : DependencyObject
    {
        public List<DoubleAnimation> Children { get; } = new List<DoubleAnimation>();

        // Sets each animation's end value on its target at once: no animation clock.
        public void Begin()
        {
            foreach (DoubleAnimation animation in Children)
            {
                object target = NameScope[animation.Attached["Storyboard.TargetName"]];
                target.GetType().GetProperty(animation.Attached["Storyboard.TargetProperty"]).SetValue(target, animation.To.Value);
            }
        }
    }
}

namespace System.Windows.Input
{
    public delegate void MouseEventHandler(object sender, MouseEventArgs e);
    public delegate void MouseButtonEventHandler(object sender, MouseButtonEventArgs e);

    public class MouseEventArgs : EventArgs
    {
        // Host side: the number of stylus points the touch carries (none when the finger is up).
        public MouseEventArgs(int stylusPoints)
        {
            StylusDevice = new StylusDevice(stylusPoints);
        }

        public StylusDevice StylusDevice { get; }
    }

    public class MouseButtonEventArgs : MouseEventArgs
    {
        public MouseButtonEventArgs() : base(1) { }
    }

    public class StylusDevice
    {
        private readonly int points;

        internal StylusDevice(int points)
        {
            this.points = points;
        }

        public StylusPointCollection GetStylusPoints(UIElement relativeTo)
        {
            return new StylusPointCollection { Count = points };
        }
    }

    public class StylusPointCollection
    {
        public int Count { get; internal set; }
    }
}

namespace System.Windows.Navigation
{
    public delegate void NavigatedEventHandler(object sender, NavigationEventArgs e);
    public delegate void NavigationFailedEventHandler(object sender, NavigationFailedEventArgs e);

    public class NavigationEventArgs : EventArgs { }

    public class NavigationFailedEventArgs : EventArgs { }
}

namespace System.Windows.Ink
{
    // Empty: the app names this namespace but uses nothing from it.
    internal class Unused { }
}
