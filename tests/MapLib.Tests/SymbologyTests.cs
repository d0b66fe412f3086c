/*
 * Draws single features, or whole built charts, with the S-52 instructions and conditional
 * procedures of the test library, then checks pixels at chosen positions. Charts come from
 * TestData.Chart or from a ChartBuilder set up inside a test, and are opened through TestViewer.
 * They are drawn either one feature at a time by index (DrawFeature) or all at once (AddChart,
 * then Draw). Expected colours are TestViewer.Template of a TestData.Tokens index. Label tests
 * compare the drawing pixel for pixel (Same) against a reference image that Reference draws with
 * plain GDI text.
 */
using System.Drawing;
using Collector;
using EncViewer;
using WindowsAPI;
using Xunit;

namespace MapLib.Tests
{
    /// <summary>
    /// Chart drawing on the lookup table's side: features drawn by their S-52 instructions and conditional procedures
    /// </summary>
    public class SymbologyTests
    {
        [Fact]
        public void PointLineAndAreaDrawByTheirInstructions()
        {
            TestViewer viewer = TestViewer.Create();
            ChartMap map = TestViewer.OpenChart(TestData.Chart());
            // Feature 8 is the chimney. LNDMRK01 is a black (CHBLK, 2) 12-pixel triangle lying
            // above its point, so it is sampled 6 pixels up.
            Bitmap point = viewer.DrawFeature(map, 8);
            Point chimney = viewer.Screen(30.0075, 120.005);
            Assert.True(TestViewer.Count(point, TestViewer.Template(2), new Point(chimney.X, chimney.Y - 6), 3) > 20);

            // Feature 3 is the coastline at latitude 29.9935, drawn by LS in CSTLN (23); 0.0025
            // degrees north of it there must be none.
            Bitmap line = viewer.DrawFeature(map, 3);
            Assert.True(TestViewer.Count(line, TestViewer.Template(23), viewer.Screen(29.9935, 119.995), 2) > 4);
            Assert.Equal(0, TestViewer.Count(line, TestViewer.Template(23), viewer.Screen(29.996, 119.995), 2));

            // Feature 2 is the land area, filled by AC(21) with LANDA; at 30.004, south of it, the
            // canvas stays white.
            Bitmap area = viewer.DrawFeature(map, 2);
            Assert.Equal(TestViewer.Template(21), TestViewer.Dominant(area, viewer.Screen(30.007, 120.003)));
            Assert.Equal(Color.White.ToArgb(), TestViewer.Dominant(area, viewer.Screen(30.004, 120.003)).ToArgb());
        }

        [Fact]
        public void LabelsCarryTheirAttributeTextAndTextOptions()
        {
            TestViewer viewer = TestViewer.Create();
            ChartMap map = TestViewer.OpenChart(TestData.Chart());
            Point buoy = viewer.Screen(29.9965, 120.0085), chimney = viewer.Screen(30.0075, 120.005);
            // TE "Nr %s" of OBJNAM, left and bottom; TX of OBJNAM, centred on the point
            Assert.True(Same(Reference(buoy, TestData.BuoySymbol, "Nr 7", 8), viewer.DrawFeature(map, 9)));
            Assert.True(Same(Reference(chimney, TestData.LandmarkSymbol, "CHIMNEY", 5), viewer.DrawFeature(map, 8)));

            // other text (group 21) off, important text (group 10) stays
            viewer.TextDisplayParam = TextDisplay.ImportantText;
            // With only important text shown, the chimney's name disappears while the buoy's TE,
            // given group 10 in TestData.Items, is still drawn.
            Assert.True(Same(Reference(chimney, TestData.LandmarkSymbol, "", 5), viewer.DrawFeature(map, 8)));
            Assert.True(Same(Reference(buoy, TestData.BuoySymbol, "Nr 7", 8), viewer.DrawFeature(map, 9)));
        }

        [Fact]
        public void IsolatedDangerOnlyWhereTheDepthAreaIsDeeperThanSafety()
        {
            TestViewer viewer = TestViewer.Create();
            // A chart with the same bounds as TestData.Chart. It has a deep depth area (DRVAL1 10)
            // west of 120.0 and a shallow one (DRVAL1 0) east of it, each a closed edge that
            // leaves and returns to one node.
            ChartBuilder c = new ChartBuilder(29.99, 119.98, 30.01, 120.02);
            int a = c.Node(29.995, 119.99);
            // In these calls the second argument is 1, 2 or 3 for point, line and area features.
            // Attributes are "code=value" strings, with 87 and 88 being DRVAL1 and DRVAL2.
            c.Feature(42, 3, TestData.DepareItem, 30.0, 119.995, new[] { "87=10", "88=20" }, c.Edge(a, a, 29.995, 120.0, 30.005, 120.0, 30.005, 119.99));
            int b = c.Node(29.995, 120.0);
            c.Feature(42, 3, TestData.DepareItem, 30.0, 120.005, new[] { "87=0", "88=2" }, c.Edge(b, b, 29.995, 120.01, 30.005, 120.01, 30.005, 120.0));
            // Two obstructions with VALSOU (179) 4, one in each depth area.
            c.Feature(86, 1, TestData.ObstructionItem, 29.998, 119.995, new[] { "179=4" }, c.Node(29.998, 119.995));
            c.Feature(86, 1, TestData.ObstructionItem, 29.998, 120.005, new[] { "179=4" }, c.Node(29.998, 120.005));
            int w = c.Node(30.003, 119.993);
            // A wreck area inside the deep depth area, with VALSOU 3.
            c.Feature(159, 3, TestData.WreckAreaItem, 30.0035, 119.9935, new[] { "179=3" }, c.Edge(w, w, 30.003, 119.994, 30.004, 119.994, 30.004, 119.993));
            // Two point wrecks in the shallow area; only the first has attribute 71 set to 2.
            c.Feature(159, 1, TestData.WreckItem, 30.002, 120.003, new[] { "179=3", "71=2" }, c.Node(30.002, 120.003));
            c.Feature(159, 1, TestData.WreckItem, 30.002, 120.007, new[] { "179=3" }, c.Node(30.002, 120.007));
            viewer.AddChart(TestViewer.OpenChart(c));
            Bitmap bmp = viewer.Draw();

            // OBSTRN04 and WRECKS02 of an area ask UDWHAZ04: isolated danger in the deep area only
            Color isolatedDanger = TestViewer.Template(8);
            Assert.True(TestViewer.Count(bmp, isolatedDanger, viewer.Screen(29.998, 119.995), 7) > 20);
            Assert.True(TestViewer.Count(bmp, isolatedDanger, viewer.Screen(30.0035, 119.9935), 7) > 20);
            // The obstruction in the shallow area gets no isolated-danger colour (token 8, CHMGD),
            // but it is still marked in black.
            Assert.Equal(0, TestViewer.Count(bmp, isolatedDanger, viewer.Screen(29.998, 120.005), 7));
            Assert.True(TestViewer.Count(bmp, TestViewer.Template(2), viewer.Screen(29.998, 120.005), 6) > 10);
            // a point wreck: dangerous (CATWRK 2) or WRECKS04
            Assert.True(TestViewer.Count(bmp, isolatedDanger, viewer.Screen(30.002, 120.003), 7) > 20);
            // The wreck without CATWRK 2 gets no isolated-danger symbol.
            Assert.Equal(0, TestViewer.Count(bmp, isolatedDanger, viewer.Screen(30.002, 120.007), 7));
        }

        [Fact]
        public void LowAccuracyShorelineAndUnsoundedWreckAreaKeepTheirOwnStyle()
        {
            TestViewer viewer = TestViewer.Create();
            ChartBuilder c = new ChartBuilder(29.99, 119.98, 30.01, 120.02);
            int s1 = c.Node(29.996, 119.99), s2 = c.Node(29.996, 120.01);
            // A shoreline construction with QUAPOS (402) 4, running as a line between two nodes.
            c.Feature(122, 2, TestData.ShorelineItem, 29.996, 120.0, new[] { "402=4" }, c.Edge(s1, s2, 29.996, 120.0));
            int w = c.Node(30.003, 119.99);
            // A wreck area with WATLEV (187) 4 and no VALSOU.
            c.Feature(159, 3, TestData.WreckAreaItem, 30.004, 119.995, new[] { "187=4" }, c.Edge(w, w, 30.003, 120.0, 30.005, 120.0, 30.005, 119.99));
            viewer.AddChart(TestViewer.OpenChart(c));
            Bitmap bmp = viewer.Draw();

            // QUAPOS 4: the low accuracy line alone, no solid line over it
            Point shore = viewer.Screen(29.996, 119.995);
            // CHGRF (4) marks the low-accuracy line, and CSTLN (23) must be absent at the same
            // spot.
            Assert.True(TestViewer.Count(bmp, TestViewer.Template(4), shore, 6) > 0);
            Assert.Equal(0, TestViewer.Count(bmp, TestViewer.Template(23), shore, 6));
            // no VALSOU, WATLEV 4: the wreck area is filled with DEPIT
            Assert.Equal(TestViewer.Template(32), TestViewer.Dominant(bmp, viewer.Screen(30.004, 119.995)));
        }

        [Fact]
        public void SoundingsOfASharedVectorKeepTheirDepth()
        {
            TestViewer viewer = TestViewer.Create();
            viewer.ChartShowStandard = ShowStandard.ALL;
            ChartBuilder c = new ChartBuilder(29.99, 119.98, 30.01, 120.02);
            // One soundings vector holding a single sounding of depth 12; both features below
            // refer to it.
            int soundings = c.Soundings(29.998, 119.993, 12);
            c.Feature(129, 1, TestData.SoundingItem, 29.998, 119.993, new string[0], soundings);
            c.Feature(129, 1, TestData.SoundingItem, 29.998, 119.993, new string[0], soundings);
            viewer.AddChart(TestViewer.OpenChart(c));
            Bitmap bmp = viewer.Draw();
            Point p = viewer.Screen(29.998, 119.993);
            // Digit symbols 240-301 draw in SNDG1 (24) and 302-371 in SNDG2 (25). Only SNDG1 near
            // the point means both features drew depth 12 with the digits of the deep range.
            Assert.True(TestViewer.Count(bmp, TestViewer.Template(24), p, 4) > 0);
            Assert.Equal(0, TestViewer.Count(bmp, TestViewer.Template(25), p, 4));
        }

        [Fact]
        public void AreaClosesOverAReversedEdgeWithoutAStartNode()
        {
            TestViewer viewer = TestViewer.Create();
            ChartBuilder c = new ChartBuilder(29.99, 119.98, 30.01, 120.02);
            // Node a is the north-west corner and b the south-east corner.
            int a = c.Node(30.005, 119.99), b = c.Node(29.995, 120.01);
            // The north edge has no start node: it runs from the south-east corner through the
            // north-east corner to a.
            int north = c.Edge(-1, a, 29.995, 120.01, 30.005, 120.01);
            int south = c.Edge(b, a, 29.995, 119.99);
            // ~north (the bitwise complement, so index 0 also has a distinct form) takes that edge
            // reversed. The ring then runs a, north-east corner, south-east corner, and continues
            // from b through the south-west corner back to a.
            c.Feature(71, 3, TestData.LandItem, 30.0, 120.0, new string[0], ~north, south);
            Bitmap bmp = viewer.DrawFeature(TestViewer.OpenChart(c), 0);
            // LANDA dominant at the centre means the ring closed and was filled.
            Assert.Equal(TestViewer.Template(21), TestViewer.Dominant(bmp, viewer.Screen(30.0, 120.0)));
        }

        [Fact]
        public void LightFlareTakesItsColourAndSectorsDrawLegsAndArc()
        {
            TestViewer viewer = TestViewer.Create();
            ChartBuilder c = new ChartBuilder(29.99, 119.98, 30.01, 120.02);
            // COLOUR (75) 3 and 4 must give the red (LITRD, 14) and green (LITGN, 15) flares. The
            // third light adds sector limits 136 = 180 and 137 = 270.
            c.Feature(75, 1, TestData.LightItem, 30.003, 119.99, new[] { "75=3" }, c.Node(30.003, 119.99));
            c.Feature(75, 1, TestData.LightItem, 30.003, 120.01, new[] { "75=4" }, c.Node(30.003, 120.01));
            c.Feature(75, 1, TestData.LightItem, 29.998, 120.0, new[] { "75=3", "136=180", "137=270" }, c.Node(29.998, 120.0));
            ChartMap map = TestViewer.OpenChart(c);

            Color red = TestViewer.Template(14), green = TestViewer.Template(15);
            Bitmap redLight = viewer.DrawFeature(map, 0);
            Point p = viewer.Screen(30.003, 119.99);
            Assert.True(TestViewer.Count(redLight, red, p, 16) > 10);
            Assert.Equal(0, TestViewer.Count(redLight, green, p, 16));
            Bitmap greenLight = viewer.DrawFeature(map, 1);
            Assert.True(TestViewer.Count(greenLight, green, viewer.Screen(30.003, 120.01), 16) > 10);

            // sector 180-270 seen from seaward: legs north and east, the red arc between them (radius 20 mm)
            Bitmap sector = viewer.DrawFeature(map, 2);
            Point s = viewer.Screen(29.998, 120.0);
            // The legs, in CHBLK, are sampled 70 pixels north and 70 pixels east of the light. The
            // arc is sampled at (44, -44), about 62 pixels out to the north-east. The south-west
            // sample, where no arc belongs, must show no red.
            Assert.True(TestViewer.Count(sector, TestViewer.Template(2), new Point(s.X, s.Y - 70), 2) > 0);
            Assert.True(TestViewer.Count(sector, TestViewer.Template(2), new Point(s.X + 70, s.Y), 2) > 0);
            Assert.True(TestViewer.Count(sector, red, new Point(s.X + 44, s.Y - 44), 4) > 0);
            Assert.Equal(0, TestViewer.Count(sector, red, new Point(s.X - 44, s.Y + 44), 4));
        }

        [Fact]
        public void ComplexLinesRepeatTheirSymbolAndPatternsStayInsideTheArea()
        {
            TestViewer.Create();
            Color grey = TestViewer.Template(4);
            Bitmap bmp = TestViewer.Canvas();
            Point[] area = { new Point(200, 150), new Point(300, 150), new Point(300, 250), new Point(200, 250), new Point(200, 150) };
            TestViewer.OnCanvas(bmp, hdc =>
            {
                // Line style 0 repeats every 10 pixels: a flat stroke over the first 6 and a slant
                // from 6 to 10, so x + 8 lands on the slant in every period.
                ChartViewer.complexLineStylesLib.DrawLineSymbol(hdc, 0, new[] { new[] { new Point(20, 50), new Point(220, 50) } });
                // Pattern 1 repeats a 2-pixel grey square at distance 6 in staggered rows inside
                // the square from (200, 150) to (300, 250).
                ChartViewer.patternsLib.DrawPattern(hdc, 1, area);
            });
            // the 10 px line symbol: its slanted stroke in every period along the line
            for (int x = 20; x < 210; x += 10)
                Assert.True(TestViewer.Count(bmp, grey, new Point(x + 8, 50), 2) > 0);
            // Nothing 10 pixels below the line, since the symbol is only 4 pixels high.
            Assert.Equal(0, TestViewer.Count(bmp, grey, new Point(120, 60), 4));
            // Plenty of grey inside the area, and none in the squares to its left and above it.
            Assert.True(TestViewer.Count(bmp, grey, new Point(250, 200), 48) > 100);
            Assert.Equal(0, TestViewer.Count(bmp, grey, new Point(150, 200), 40));
            Assert.Equal(0, TestViewer.Count(bmp, grey, new Point(250, 100), 40));

            // a slanted line: the symbols reach the end of the line, with no gap before its last piece
            Bitmap slanted = TestViewer.Canvas();
            // This line runs 139 by 144 pixels, about 200 long; every 5% step along it needs grey
            // within 3 pixels.
            TestViewer.OnCanvas(slanted, hdc => ChartViewer.complexLineStylesLib.DrawLineSymbol(hdc, 0, new[] { new[] { new Point(20, 50), new Point(159, 194) } }));
            for (int t = 5; t < 100; t += 5)
                Assert.True(TestViewer.Count(slanted, grey, new Point(20 + 139 * t / 100, 50 + 144 * t / 100), 3) > 0, "gap at " + t + "%");
        }

        /// <summary>
        /// Expected image for a labelled point: the library draws the symbol at the point, then
        /// plain GDI writes the text in a 16-pixel font, in black (colour 2), with a transparent
        /// background (mode 1).
        /// </summary>
        private static Bitmap Reference(Point pt, int symbol, string text, int align)
        {
            Bitmap bmp = TestViewer.Canvas();
            TestViewer.OnCanvas(bmp, hdc =>
            {
                ChartViewer.symbolsLib.DrawSymbol(hdc, symbol, pt);
                int font = GDI.CreateFont(16, 0, 0, 0, 500, 0, 0, 0, 0, 0, 0, 0, 32, "宋体");
                int old = GDI.SelectObject(hdc, font);
                GDI.SetTextColor(hdc, ChartViewer.colorTemplate.GetColor(2));
                GDI.SetBkMode(hdc, 1);
                // A zero-sized rectangle at the point. With DT_SINGLELINE (32) and DT_NOCLIP
                // (256), DrawText places the text against the point by the align flags: 8 is
                // DT_BOTTOM, and 5 is DT_CENTER with DT_VCENTER.
                RECT r = new RECT { Left = pt.X, Right = pt.X, Top = pt.Y, Bottom = pt.Y };
                GDI.DrawText(hdc, text, text.Length, ref r, align | 256 | 32);
                // SelectObject returns the font it replaces, which is the one created above, and
                // that font is then deleted.
                GDI.DeleteObject(GDI.SelectObject(hdc, old));
            });
            return bmp;
        }

        /// <summary>
        /// True only if every pixel of the expected image equals the actual one. It stops at the
        /// first difference and needs actual to be at least as large.
        /// </summary>
        private static bool Same(Bitmap expected, Bitmap actual)
        {
            for (int x = 0; x < expected.Width; x++)
                for (int y = 0; y < expected.Height; y++)
                    if (expected.GetPixel(x, y) != actual.GetPixel(x, y))
                        return false;
            return true;
        }
    }
}
