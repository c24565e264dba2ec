// Stand-in for what the phone SDK's XAML build step generates for MainPage.xaml.
using System;
using System.Windows;
using System.Windows.Media;
using Microsoft.Phone.Controls;

namespace Panorama
{
    public partial class MainPage : PhoneApplicationPage
    {
        internal VideoBrush viewfinderBrush;
        internal ScaleTransform viewfinderScale;

        public void InitializeComponent()
        {
            Application.LoadComponent(this, new Uri("/Panorama;component/MainPage.xaml", UriKind.Relative));
            viewfinderBrush = (VideoBrush)FindName("viewfinderBrush");
            viewfinderScale = (ScaleTransform)FindName("viewfinderScale");
        }
    }
}
