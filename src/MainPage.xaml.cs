/*
 * Shows the camera preview as a zoomable viewfinder. On navigation it throws NotLGDeviceException
 * unless the device maker equals MANUFACTURER, and otherwise opens a PhotoCamera bound to
 * viewfinderBrush. ReactivateCamera and DeactivateCamera switch on whether m_camera is null, so
 * either can be called repeatedly. The zoom pad handlers scale viewfinderScale by ZOOMSTEP between
 * MINZOOM and MAXZOOM.
 */
using System;
using System.Windows.Navigation;
using Microsoft.Devices;
using Microsoft.Phone.Controls;
using Microsoft.Phone.Info;

namespace Panorama
{
    public partial class MainPage : PhoneApplicationPage
    {
        /// <summary>
        /// Each zoom pad step scales the viewfinder by ZOOMSTEP, kept between MINZOOM and MAXZOOM.
        /// </summary>
        const double ZOOMSTEP = 1.25;
        const double MINZOOM = 1.0;
        const double MAXZOOM = 4.0;
        const string MANUFACTURER = "LG";

        public static MainPage mainPageInstance;

        private PhotoCamera m_camera;

        public MainPage()
        {
            InitializeComponent();
            mainPageInstance = this;
        }

        protected override void OnNavigatedTo(NavigationEventArgs e)
        {
            // The app runs only on its maker's phones; App's handler shows why and lets it end.
            if (DeviceStatus.DeviceManufacturer != MANUFACTURER)
                throw new NotLGDeviceException();

            ReactivateCamera();
        }

        public void ReactivateCamera()
        {
            if (m_camera == null)
            {
                m_camera = new PhotoCamera();
                viewfinderBrush.SetSource(m_camera);
            }
        }

        public void DeactivateCamera()
        {
            if (m_camera != null)
            {
                m_camera.Dispose();
                m_camera = null;
            }
        }

        private void zoomPad_ZoomIn(object sender, EventArgs e)
        {
            // ScaleY copies ScaleX, so ScaleX alone holds the zoom; from 1.0, six steps reach 3.81
            // and the seventh, 4.77, is capped at 4.0.
            viewfinderScale.ScaleX = viewfinderScale.ScaleY = Math.Min(MAXZOOM, viewfinderScale.ScaleX * ZOOMSTEP);
        }

        private void zoomPad_ZoomOut(object sender, EventArgs e)
        {
            // From 4.0, seven steps reach 0.84, which is raised to 1.0; after a cap the values no
            // longer retrace the way up.
            viewfinderScale.ScaleX = viewfinderScale.ScaleY = Math.Max(MINZOOM, viewfinderScale.ScaleX / ZOOMSTEP);
        }
    }
}
