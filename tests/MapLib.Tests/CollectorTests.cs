/*
 * Exercises the base drawing library through TestViewer: projection between coordinates and
 * screen, in both directions and with a rotated heading; clipping of a line feature and an area
 * feature from the test chart; merging a layer bitmap onto a device context with and without its
 * transparent colour; and reading fixed-width strings written by Writer. Each test builds its own
 * viewer or layer.
 */
using System;
using System.Drawing;
using Collector;
using EncViewer;
using Xunit;

namespace MapLib.Tests
{
    /// <summary>
    /// The base library: projection, clipping of what DrawLineFeature / DrawAreaFeature draw, layers, strings
    /// </summary>
    public class CollectorTests
    {
        [Fact]
        public void ProjectionPlacesPositionsAndRoundTrips()
        {
            TestViewer viewer = TestViewer.Create(30.0, 120.0, 20000);
            // Create centres its 400x300 view on this position, so it lands on the centre pixel.
            Assert.Equal(new Point(200, 150), viewer.Screen(30.0, 120.0));
            // 1:20000 on 0.32 mm pixels: 6.4 m a pixel; north is up
            Point north = viewer.Screen(30.0 + 640 / 111000.0 * 0.99, 120.0);
            // 640 m north at 6.4 m a pixel is 100 pixels. The 0.99 factor keeps the offset just
            // under that, and the range allows for the rounded 111000 m a degree.
            Assert.InRange(150 - north.Y, 97, 101);
            Assert.Equal(200, north.X);

            double lat = 0, lon = 0;
            viewer.Layer.ScreenToCoord(viewer.Screen(30.004, 120.007), ref lat, ref lon);
            // The round trip passes through whole pixels, so agreement is checked only to four
            // decimal places.
            Assert.Equal(30.004, lat, 4);
            Assert.Equal(120.007, lon, 4);

            // course up: a heading of 90 degrees turns east to the top of the screen
            viewer.CurrentAngle = Math.PI / 2;
            Point east = viewer.Screen(30.0, 120.005);
            Assert.Equal(200, east.X);
            Assert.True(east.Y < 100);
            viewer.Layer.ScreenToCoord(east, ref lat, ref lon);
            Assert.Equal(120.005, lon, 4);
        }

        [Fact]
        public void LinesAndAreasAreClippedToTheScreen()
        {
            // the coastline runs from 119.99 to 120.01: the view centred on its east end cuts it at the left edge
            TestViewer viewer = TestViewer.Create(29.9935, 120.01);
            ChartMap map = TestViewer.OpenChart(TestData.Chart());
            Bitmap line = viewer.DrawFeature(map, 3);
            // Colour 23 reaches from the left edge up to the view centre, where the line ends,
            // while just past its east end the white canvas still shows.
            Assert.Equal(TestViewer.Template(23), line.GetPixel(0, 150));
            Assert.Equal(TestViewer.Template(23), line.GetPixel(199, 150));
            Assert.Equal(Color.White.ToArgb(), line.GetPixel(205, 150).ToArgb());

            // the land area lies wholly outside this view: nothing is drawn
            Bitmap area = viewer.DrawFeature(map, 2);
            // A radius of 150 around the centre covers the full 300-pixel height and x from 50 to
            // 350.
            Assert.Equal(0, TestViewer.Count(area, TestViewer.Template(21), new Point(200, 150), 150));
        }

        [Fact]
        public void LayerMergedWithItsTransparentColourLeavesWhatWasUnder()
        {
            // A 20x20 layer whose left half is painted red through its own device context.
            ChartLayer layer = new ChartLayer(IntPtr.Zero, new Size(20, 20));
            using (Graphics g = Graphics.FromHdc(layer.LayerDC))
                g.FillRectangle(Brushes.Red, 0, 0, 10, 20);

            Bitmap target = new Bitmap(40, 40);
            using (Graphics g = Graphics.FromImage(target))
            {
                g.Clear(Color.Blue);
                IntPtr hdc = g.GetHdc();
                // Merged at (5, 5), target pixel (6, 10) maps to layer pixel (1, 5), which is red.
                // Pixel (20, 10) maps to the unpainted half and (2, 2) lies outside the layer, so
                // both keep the blue beneath.
                layer.Refresher(hdc, new Point(5, 5), true);
                g.ReleaseHdc(hdc);
            }
            Assert.Equal(Color.Red.ToArgb(), target.GetPixel(6, 10).ToArgb());
            Assert.Equal(Color.Blue.ToArgb(), target.GetPixel(20, 10).ToArgb());
            Assert.Equal(Color.Blue.ToArgb(), target.GetPixel(2, 2).ToArgb());

            layer.Invalidate();
            Assert.True(layer.IsEmpty);
            using (Graphics g = Graphics.FromImage(target))
            {
                IntPtr hdc = g.GetHdc();
                // After Invalidate, an opaque merge copies the cleared layer, which comes out
                // white, over the target.
                layer.Refresher(hdc, new Point(5, 5), false);
                g.ReleaseHdc(hdc);
            }
            Assert.Equal(Color.White.ToArgb(), target.GetPixel(6, 10).ToArgb());
            layer.Dispose();
        }

        [Fact]
        public void FixedWidthStringsCutAtNulAndKeepSpaces()
        {
            // Fields start at offsets 0, 8 and 13. Str pads each field with NULs, so GetString
            // must stop at the first NUL yet keep the trailing spaces of "3    ".
            byte[] b = new Writer().Str("SUN", 8).Str("3    ", 5).Str("陆标", 6).ToArray();
            Assert.Equal("SUN", StringStream.GetString(b, 0, 8));
            Assert.Equal("3    ", StringStream.GetString(b, 8, 5));
            Assert.Equal("陆标", StringStream.GetString(b, 13, 6));
            Assert.Equal("", StringStream.GetString(b, 0, 0));
        }
    }
}
