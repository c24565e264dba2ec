// Stand-in for the phone: does its part for the app. It creates App, raises Launching, navigates
// the root frame to the start page and runs the UI thread until the app ends.
using System;
using System.Threading;
using System.Windows.Threading;
using Microsoft.Phone.Shell;

var app = new Panorama.App();
PhoneApplicationService.Current.RaiseLaunching();
app.RootFrame.Navigate(new Uri("/MainPage.xaml", UriKind.Relative));
Exception ended = Dispatcher.Run(Timeout.InfiniteTimeSpan);
Console.WriteLine("The app ended on an unhandled " + ended.GetType().Name + ".");
return 1;
