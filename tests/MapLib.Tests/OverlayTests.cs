/*
 * Draws each overlay a host can put over the chart (own ship, scale bar, track, route leg,
 * clearing line and cursor image) onto a blank test canvas through the static libraries on
 * ChartViewer, then checks pixels. TestViewer.Canvas supplies the bitmap, and OnCanvas hands the
 * drawing call a device context for that bitmap. Colours are compared against TestViewer.Template
 * of a TestData.Tokens index. Extent turns the ship drawings into bounding boxes, so heading and
 * size are checked by shape rather than pixel by pixel.
 */
using System;
using System.Drawing;
using EncViewer;
using Library;
using Xunit;

namespace MapLib.Tests
{
    /// <summary>
    /// The navigation overlays a host draws on top of the chart
    /// </summary>
    public class OverlayTests
    {
        /// <summary>
        /// Bounding box of every pixel whose ARGB equals the colour exactly, with exclusive right
        /// and bottom edges. A single match at (5, 7) gives the rectangle at (5, 7) sized 1 by 1,
        /// and no match gives Rectangle.Empty.
        /// </summary>
        private static Rectangle Extent(Bitmap bmp, Color colour)
        {
            // Sentinels: each match pulls left and top down and right and bottom up, so right
            // still at -1 means nothing matched.
            int left = int.MaxValue, top = int.MaxValue, right = -1, bottom = -1;
            for (int x = 0; x < bmp.Width; x++)
                for (int y = 0; y < bmp.Height; y++)
                    if (bmp.GetPixel(x, y).ToArgb() == colour.ToArgb())
                    {
                        left = Math.Min(left, x); right = Math.Max(right, x); top = Math.Min(top, y); bottom = Math.Max(bottom, y);
                    }
            return right < 0 ? Rectangle.Empty : Rectangle.FromLTRB(left, top, right + 1, bottom + 1);
        }

        [Fact]
        public void ShipTurnsWithItsHeadingAndShrinksToTheSmallShip()
        {
            TestViewer.Create();
            // Token 40 is SHIPS, the colour both ship symbols in TestData.Symbols are drawn in.
            Color ship = TestViewer.Template(40);
            Bitmap north = TestViewer.Canvas(), east = TestViewer.Canvas(), small = TestViewer.Canvas();
            // The last argument is the heading in radians: 0 here and π/2 for the east image. The
            // small image passes smaller values for the other four numbers.
            TestViewer.OnCanvas(north, hdc => ChartViewer.symbolsLib.ShowShip(hdc, new Point(200, 150), 2, 8, 2, 8, 0));
            TestViewer.OnCanvas(east, hdc => ChartViewer.symbolsLib.ShowShip(hdc, new Point(200, 150), 2, 8, 2, 8, Math.PI / 2));
            TestViewer.OnCanvas(small, hdc => ChartViewer.symbolsLib.ShowShip(hdc, new Point(200, 150), 1, 2, 1, 2, 0));

            Rectangle n = Extent(north, ship), e = Extent(east, ship), s = Extent(small, ship);
            // SHIP2 is 10 by 40, so pointing north its box is over three times as tall as wide,
            // and turned east it is the other way round. Both boxes must still cover the given
            // position.
            Assert.True(n.Height > 3 * n.Width);
            Assert.True(e.Width > 3 * e.Height);
            Assert.True(n.Contains(200, 150) && e.Contains(200, 150));
            // The small-ship symbol is 6 by 6, so its box stays within 8 pixels each way.
            Assert.True(s.Width <= 8 && s.Height <= 8 && s.Contains(200, 150));
        }

        [Fact]
        public void ScaleBarSegmentsAlternateColour()
        {
            TestViewer viewer = TestViewer.Create();
            Bitmap bmp = TestViewer.Canvas();
            // Drawn upward from (50, 250). The pixels at y = 245, 235 and 225 alternate CHGRD (3)
            // and SCLBR (12), one segment every 10 pixels. At y = 45 the canvas is still white, so
            // the bar stops short of it.
            TestViewer.OnCanvas(bmp, hdc => ChartViewer.symbolsLib.ShowScalebar(hdc, new Point(50, 250), 20000, 200, 250));
            Assert.Equal(TestViewer.Template(3), bmp.GetPixel(50, 245));
            Assert.Equal(TestViewer.Template(12), bmp.GetPixel(50, 235));
            Assert.Equal(TestViewer.Template(3), bmp.GetPixel(50, 225));
            Assert.Equal(Color.White.ToArgb(), bmp.GetPixel(50, 45).ToArgb());
            // A length of 1/60 comes out as 281.25 screen units under the viewer that
            // TestViewer.Create sets up; the 6 is the number of decimal places compared.
            Assert.Equal(281.25, viewer.GetScreenLength(1 / 60.0), 6);
        }

        [Fact]
        public void TrackLineAndPointsTakeTheTrackColour()
        {
            TestViewer.Create();
            Point[] track = { new Point(50, 50), new Point(150, 50), new Point(150, 150) };
            Bitmap bmp = TestViewer.Canvas();
            TestViewer.OnCanvas(bmp, hdc =>
            {
                // The track bends at (150, 50). The checks sample the first leg at (100, 50) and
                // look for a mark 4 pixels off the last point, and expect only white 4 pixels off
                // the first point.
                ChartViewer.lookupTable.DrawTrack(hdc, track, false);
                ChartViewer.lookupTable.DrawTrackPoint(hdc, track, 1, false);
            });
            // Token 41 is PSTRK.
            Color colour = TestViewer.Template(41);
            Assert.Equal(colour, bmp.GetPixel(100, 50));
            Assert.Equal(colour, bmp.GetPixel(154, 146));
            Assert.Equal(Color.White.ToArgb(), bmp.GetPixel(54, 54).ToArgb());
        }

        [Fact]
        public void LegLineCarriesItsDistanceMarkAndClearingLineItsCategory()
        {
            TestViewer.Create();
            Bitmap bmp = TestViewer.Canvas();
            // strMileage 3704 shows as "2.0M", which is 3704 / 1852 at 1852 metres to the nautical
            // mile.
            Leglin_condition leg = new Leglin_condition { select = 0, Mark = true, MarkMileage = true, strMileage = 3704 };
            TestViewer.OnCanvas(bmp, hdc => ChartViewer.lookupTable.LEGLIN02(hdc, new[] { new Point(20, 40), new Point(220, 40) }, leg));
            // PLRTE (token 43) is the route colour for both the line and the mark's box.
            Color route = ChartViewer.colorTemplate.GetDrawColor("PLRTE");
            Assert.Equal(route, bmp.GetPixel(60, 40));
            // the mark's box at the middle of the leg, text "2.0M" in black
            Assert.Equal(route, bmp.GetPixel(130, 45));
            // Dark near (140, 54) must exceed 5, which here stands for the distance text beside
            // the box.
            Assert.True(TestViewer.Dark(bmp, new Point(140, 54), 9) > 5);
            // a single point is no leg
            TestViewer.OnCanvas(bmp, hdc => ChartViewer.lookupTable.LEGLIN02(hdc, new[] { new Point(20, 100) }, leg));

            Bitmap clearing = TestViewer.Canvas();
            // A clearing line of category 1, drawn in NINFO (token 36). The assertions want its
            // text above the line (y 196) and nothing below it (y 214).
            TestViewer.OnCanvas(clearing, hdc => ChartViewer.lookupTable.CLRLIN01(hdc, new Point(20, 200), new Point(220, 200), 1));
            Assert.Equal(TestViewer.Template(36), clearing.GetPixel(100, 200));
            Assert.True(TestViewer.Dark(clearing, new Point(35, 196), 6) > 5);
            Assert.Equal(0, TestViewer.Dark(clearing, new Point(35, 214), 6));
        }

        [Fact]
        public void CursorImageIsABlankPlaceholder()
        {
            TestViewer.Create();
            Bitmap bmp = TestViewer.Canvas();
            TestViewer.OnCanvas(bmp, hdc => ChartViewer.symbolsLib.Drawbitmap(hdc, 1, new Point(100, 100)));
            // Count with radius 20 covers a 41 by 41 square, so every pixel around (100, 100) must
            // stay white: image 1 draws nothing visible.
            Assert.Equal(41 * 41, TestViewer.Count(bmp, Color.White, new Point(100, 100), 20));
        }
    }
}
