/*
 * Turns press-and-hold on the rectangles rct_Up and rct_Down into repeated zoom events. Pressing
 * or sliding onto a rectangle plays its storyboard, records the direction and starts a thread-pool
 * Timer that fires at once and then every 400 ms. Each tick is posted to the UI thread, which
 * raises ZoomIn or ZoomOut. Releasing or leaving a rectangle plays the reset storyboard and
 * disposes the timer.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Input;
using System.Windows.Media.Animation;
using System.Windows.Shapes;
using System.Threading;


namespace Panorama
{
    public partial class ZoomPadControl : UserControl
    {
        const int ZOOMTIMERDUETIME = 0;
        const int ZOOMTIMERPERIOD = 400;
        public event EventHandler ZoomIn;
        public event EventHandler ZoomOut;

        private Timer m_timer;
        /// <summary>
        /// True raises ZoomIn and false raises ZoomOut. It is read on every tick, so entering the
        /// other rectangle during a hold switches direction.
        /// </summary>
        private bool m_bZoomInFlag;

        public ZoomPadControl()
        {
            // Required to initialize variables
            InitializeComponent();

            stb_Reset.Begin();
            m_bZoomInFlag = false;
        }

        public void RaiseZoomEvent()
        {
            if (m_bZoomInFlag)
            {
                if (ZoomIn != null)
                    ZoomIn(this, EventArgs.Empty);
            }
            else
            {
                if (ZoomOut != null)
                    ZoomOut(this, EventArgs.Empty);
            }
        }

        private void DragStarted(object sender)
        {
            if (sender == rct_Up)
            {
                stb_Up.Begin();
                m_bZoomInFlag = true;
            }
            else if (sender == rct_Down)
            {
                stb_Down.Begin();
                m_bZoomInFlag = false;
            }
            else
                return;

            // Only one timer runs at a time, so a repeat press changes direction but keeps the
            // existing 400 ms rhythm.
            if (m_timer == null)
                m_timer = new Timer(ZoomTimerCallback, this, ZOOMTIMERDUETIME, ZOOMTIMERPERIOD);
        }

        private void DragEnded()
        {
            stb_Reset.Begin();

            if (m_timer != null)
            {
                m_timer.Dispose();
                m_timer = null;
            }
        }

        /// <summary>
        /// This runs on a thread-pool thread, so it posts the event to the dispatcher instead of
        /// raising it here.
        /// </summary>
        private static void ZoomTimerCallback(object state)
        {
            ZoomPadControl zoomPadCtrl = (ZoomPadControl)state;
            zoomPadCtrl.Dispatcher.BeginInvoke(() =>
            {
                zoomPadCtrl.RaiseZoomEvent();
            });
        }


        #region Event handler

        private void rct_UpDown_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            DragStarted(sender);
        }

        private void rct_UpDown_MouseEnter(object sender, MouseEventArgs e)
        {
            // Entering counts as a press only when the stylus reports points over this rectangle.
            if (e.StylusDevice.GetStylusPoints((Rectangle)sender).Count > 0)
                DragStarted(sender);
        }

        private void rct_UpDown_MouseLeftButtonUp(object sender, MouseButtonEventArgs e)
        {
            DragEnded();
        }

        private void rct_UpDown_MouseLeave(object sender, MouseEventArgs e)
        {
            DragEnded();
        }
        #endregion
    }
}
