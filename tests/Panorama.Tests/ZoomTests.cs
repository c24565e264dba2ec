/*
 * Checks the zoom pad control alone and wired into MainPage. Pad subscribes to ZoomIn and ZoomOut
 * and records each step as "in" or "out"; touches are raised directly on rct_Up and rct_Down, and
 * Pump from AppTests runs the UI thread so queued and repeated steps can happen. Images reads the
 * three images' opacities to show which one is lit.
 */
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Input;
using Xunit;
using static Panorama.Tests.AppTests;

namespace Panorama.Tests
{
    public class ZoomTests
    {
        static ZoomPadControl Pad(List<string> steps)
        {
            var pad = new ZoomPadControl();
            pad.ZoomIn += (sender, e) => steps.Add("in");
            pad.ZoomOut += (sender, e) => steps.Add("out");
            return pad;
        }

        // The opacities of the up, down and neutral images.
        static string Images(ZoomPadControl pad)
        {
            // For example "1,0,0" means only the up image is visible.
            return string.Join(",", new[] { "img_ZoomUp", "img_ZoomDown", "img_Zoom" }.Select(name => ((UIElement)pad.FindName(name)).Opacity));
        }

        [Fact]
        public void HoldingTheUpperHalfZoomsInAtOnceAndEvery400msUntilReleased()
        {
            var steps = new List<string>();
            ZoomPadControl pad = Pad(steps);
            Assert.Equal("0,0,1", Images(pad));

            pad.rct_Up.RaiseMouseLeftButtonDown(new MouseButtonEventArgs());
            Assert.Equal("1,0,0", Images(pad));
            Pump(0.1);
            Assert.Equal(new[] { "in" }, steps);
            Pump(0.5);
            // At 0.1 s only the press's step has run; by 0.6 s one repeat at 0.4 s has fired and
            // the next, at 0.8 s, has not.
            Assert.Equal(new[] { "in", "in" }, steps);

            pad.rct_Up.RaiseMouseLeftButtonUp(new MouseButtonEventArgs());
            // Another 0.5 s would pass at least one 400 ms repeat, so a count still at 2 shows
            // release stopped the steps.
            Pump(0.5);
            Assert.Equal(2, steps.Count);
            Assert.Equal("0,0,1", Images(pad));
        }

        [Fact]
        public void SlidingIntoTheLowerHalfZoomsOutOnlyWithStylusPointsUntilLeaving()
        {
            var steps = new List<string>();
            ZoomPadControl pad = Pad(steps);

            // Zero stylus points stands for a finger that is not down, so entering must neither
            // step nor light an image.
            pad.rct_Down.RaiseMouseEnter(new MouseEventArgs(0));
            Pump(0.1);
            Assert.Empty(steps);
            Assert.Equal("0,0,1", Images(pad));

            pad.rct_Down.RaiseMouseEnter(new MouseEventArgs(1));
            Assert.Equal("0,1,0", Images(pad));
            Pump(0.1);
            Assert.Equal(new[] { "out" }, steps);

            pad.rct_Down.RaiseMouseLeave(new MouseEventArgs(1));
            Pump(0.5);
            Assert.Single(steps);
            Assert.Equal("0,0,1", Images(pad));
        }

        [Fact]
        public void PadStepsScaleTheViewfinderBetweenOneAndTheMaximum()
        {
            MainPage page = OpenPage();
            var pad = (ZoomPadControl)page.FindName("zoomPad");
            // The scale transform is the brush's RelativeTransform, so scaling it is what zooms
            // the preview.
            Assert.Same(page.viewfinderScale, page.viewfinderBrush.RelativeTransform);

            pad.rct_Up.RaiseMouseLeftButtonDown(new MouseButtonEventArgs());
            Pump(0.1);
            pad.rct_Up.RaiseMouseLeftButtonUp(new MouseButtonEventArgs());
            // One press gives one step: 1.0 × 1.25.
            Assert.Equal(1.25, page.viewfinderScale.ScaleX);
            for (int i = 0; i < 10; i++)
                pad.RaiseZoomEvent();
            // Eleven steps uncapped would give 1.25^11 ≈ 11.6, so 4.0 on both axes shows the
            // MAXZOOM cap.
            Assert.Equal(4.0, page.viewfinderScale.ScaleX);
            Assert.Equal(4.0, page.viewfinderScale.ScaleY);

            pad.rct_Down.RaiseMouseLeftButtonDown(new MouseButtonEventArgs());
            pad.rct_Down.RaiseMouseLeftButtonUp(new MouseButtonEventArgs());
            // The lower-half press makes RaiseZoomEvent step out; seven divisions from 4.0 already
            // fall below 1.0, so the result shows MINZOOM.
            for (int i = 0; i < 10; i++)
                pad.RaiseZoomEvent();
            Assert.Equal(1.0, page.viewfinderScale.ScaleX);
        }
    }
}
