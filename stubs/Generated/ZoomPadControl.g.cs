// Stand-in for what the phone SDK's XAML build step generates for ZoomPadControl.xaml.
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Animation;
using System.Windows.Shapes;

namespace Panorama
{
    public partial class ZoomPadControl : UserControl
    {
        internal Storyboard stb_Up;
        internal Storyboard stb_Down;
        internal Storyboard stb_Reset;
        internal Rectangle rct_Up;
        internal Rectangle rct_Down;

        public void InitializeComponent()
        {
            Application.LoadComponent(this, new Uri("/Panorama;component/ZoomPadControl.xaml", UriKind.Relative));
            stb_Up = (Storyboard)FindName("stb_Up");
            stb_Down = (Storyboard)FindName("stb_Down");
            stb_Reset = (Storyboard)FindName("stb_Reset");
            rct_Up = (Rectangle)FindName("rct_Up");
            rct_Down = (Rectangle)FindName("rct_Down");
        }
    }
}
