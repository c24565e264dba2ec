// Stand-in for what the phone SDK's XAML build step generates for App.xaml.
using System;
using System.Windows;

namespace Panorama
{
    public partial class App : Application
    {
        public void InitializeComponent()
        {
            Application.LoadComponent(this, new Uri("/Panorama;component/App.xaml", UriKind.Relative));
        }
    }
}
