/*
 * Each test builds its own viewer, draws a chart or map, and checks the result by sampling pixel
 * colours of the returned bitmap against entries from TestViewer.Template. Draw and Invalidate run
 * the chart drawing on a worker thread that raises DrawCompleted. Some settings live in static
 * members (PublicFunc.ENCInfoPath, ChartViewer.colorTemplate and complexLineStylesLib), so
 * changing them reaches every viewer, not only the one under test. Points are given as screen
 * pixels or converted from latitude and longitude with Screen.
 */
using System.Drawing;
using System.IO;
using Collector;
using EncViewer;
using Xunit;

namespace MapLib.Tests
{
    /// <summary>
    /// Chart drawing through the viewer as a host joins it, and the display settings changing the next draw
    /// </summary>
    public class ViewerTests
    {
        /// <summary>
        /// Fixed pixels in the default view from Create(): Deep lies inside the 10 to 20 m depth
        /// area, and Land lies on land drawn in Template(21).
        /// </summary>
        private static readonly Point Deep = new Point(169, 185);
        private static readonly Point Land = new Point(259, 35);

        [Fact]
        public void WorldMapDrawsItsLandUnderTheView()
        {
            // The world map is read from the static ENCInfoPath, so it must be written and set
            // before Draw.
            string path = Path.GetTempFileName();
            File.WriteAllBytes(path, TestData.WorldMap());
            PublicFunc.ENCInfoPath = path;
            TestViewer viewer = TestViewer.Create(30.0, 120.0, 100000);
            viewer.ShowWorldMap = true;
            Bitmap bmp = viewer.Draw();
            // Cleared before the assertions, so a failing assertion cannot leave the path set for
            // other tests.
            PublicFunc.ENCInfoPath = null;
            // North of the name is island fill (21), south of it is sea shading (28), and farther
            // east is plain background.
            Assert.Equal(TestViewer.Template(21), TestViewer.Dominant(bmp, viewer.Screen(30.025, 120.015)));
            // its name, centred on the island
            Assert.True(TestViewer.Dark(bmp, viewer.Screen(30.015, 120.015), 6) > 10);
            Assert.Equal(TestViewer.Template(28), TestViewer.Dominant(bmp, viewer.Screen(29.99, 120.015)));
            Assert.Equal(ChartViewer.colorTemplate.BackgroundColor, TestViewer.Dominant(bmp, viewer.Screen(30.0, 120.06)));
        }

        [Fact]
        public void ChartBehindThePermitDrawsOnTheRedrawThread()
        {
            TestViewer viewer = TestViewer.Create();
            int completed = 0;
            viewer.DrawCompleted += (s, e) => completed++;
            viewer.AddChart(TestViewer.OpenChart(TestData.Chart()));
            // Draw returns the bitmap after the worker finishes, which is why completed is already
            // 1 here.
            Bitmap bmp = viewer.Draw();
            Assert.Equal(1, completed);
            Assert.Equal(TestViewer.Template(21), TestViewer.Dominant(bmp, Land));
            // More than 20 pixels of colour 8 within radius 8 of the point.
            Assert.True(TestViewer.Count(bmp, TestViewer.Template(8), viewer.Screen(29.999, 119.996), 8) > 20);
        }

        [Fact]
        public void InvalidateWhileDrawingRestartsTheOneDrawingThread()
        {
            TestViewer viewer = TestViewer.Create();
            viewer.AddChart(TestViewer.OpenChart(TestData.Chart()));
            int completed = 0;
            viewer.DrawCompleted += (s, e) => completed++;
            // The first Invalidate starts the worker, and the second one lands while it is still
            // drawing.
            viewer.Invalidate();
            System.Threading.Thread first = viewer.Worker;
            viewer.Invalidate();
            // The running thread is restarted rather than replaced by a second one.
            Assert.Same(first, viewer.Worker);
            // The timeout of 60000 ms keeps a hung draw from blocking the test run, and completed
            // staying at 1 shows the restart raised the event only once.
            first.Join(60000);
            Assert.Equal(1, completed);
            Assert.Equal(TestViewer.Template(21), TestViewer.Dominant(viewer.Show(), Land));
        }

        [Fact]
        public void CellWithoutAPermitDrawsNothingAndTheThreadCompletes()
        {
            TestViewer viewer = TestViewer.Create();
            // This cell has no permit, so nothing of it is drawn, yet the worker must still finish
            // and report completion.
            ChartMap cell = TestViewer.CellWithPermit("CELL0002.dat");
            viewer.AddChart(cell);
            int completed = 0;
            viewer.DrawCompleted += (s, e) => completed++;
            Bitmap bmp = viewer.Draw();
            Assert.Equal(1, completed);
            Assert.Equal(ChartViewer.colorTemplate.BackgroundColor, TestViewer.Dominant(bmp, Land));
        }

        [Fact]
        public void ColourModeChangesTheNextDraw()
        {
            TestViewer viewer = TestViewer.Create();
            viewer.AddChart(TestViewer.OpenChart(TestData.Chart()));
            int changed = 0;
            viewer.ColorModeChanged += (s, e) => changed++;
            viewer.ColorDisplayMode = ColorMode.Night;
            // Setting the same mode again raises no event, so the count stays at 1.
            viewer.ColorDisplayMode = ColorMode.Night;
            Assert.Equal(1, changed);
            // Rgb(21, 1) gives the night-mode RGB of template entry 21, the land colour seen in
            // day mode.
            int[] night = TestData.Rgb(21, 1);
            Assert.Equal(Color.FromArgb(night[0], night[1], night[2]), TestViewer.Dominant(viewer.Draw(), Land));
        }

        [Fact]
        public void SimplifiedStyleDrawsComplexLinesPlain()
        {
            TestViewer viewer = TestViewer.Create();
            Point[][] line = { new[] { new Point(20, 50), new Point(220, 50) } };
            Bitmap simple = TestViewer.Canvas(), full = TestViewer.Canvas();
            // The line library is static and reads the style when it draws, so the style is set
            // just before each call.
            viewer.ChartShowSyle = SymbolShowStyle.Simple;
            TestViewer.OnCanvas(simple, hdc => ChartViewer.complexLineStylesLib.DrawLineSymbol(hdc, 0, line));
            viewer.ChartShowSyle = SymbolShowStyle.Full;
            TestViewer.OnCanvas(full, hdc => ChartViewer.complexLineStylesLib.DrawLineSymbol(hdc, 0, line));
            // the symbol's slanted stroke leaves the line; the plain line stays on it
            Color grey = TestViewer.Template(4);
            // The point (126, 48) is 2 px above the line at y = 50, where only the full symbol's
            // slanted stroke reaches.
            Assert.True(TestViewer.Count(full, grey, new Point(126, 48), 1) > 0);
            Assert.Equal(0, TestViewer.Count(simple, grey, new Point(126, 48), 1));
            Assert.True(TestViewer.Count(simple, grey, new Point(120, 50), 4) > 0);
        }

        [Fact]
        public void SafetyDepthAndContoursShadeTheDepthArea()
        {
            TestViewer viewer = TestViewer.Create();
            viewer.AddChart(TestViewer.OpenChart(TestData.Chart()));
            // the area is 10 to 20 m deep
            Assert.Equal(TestViewer.Template(29), TestViewer.Dominant(viewer.Draw(), Deep));
            viewer.SafeDepth = 15;
            // A safety depth of 15 m falls inside the 10 to 20 m range and changes the shade from
            // 29 to 30.
            Assert.Equal(TestViewer.Template(30), TestViewer.Dominant(viewer.Draw(), Deep));
            viewer.Deep_Contour = 8;
            // A deep contour of 8 m lies above the area's 10 m minimum, so the area gets shade 28.
            Assert.Equal(TestViewer.Template(28), TestViewer.Dominant(viewer.Draw(), Deep));
            viewer.Two_shades = true;
            viewer.Shallow_contour = 12;
            // With two shades, a shallow contour of 12 m gives 31. Lowering it to 2 m below
            // returns the area to 28.
            Assert.Equal(TestViewer.Template(31), TestViewer.Dominant(viewer.Draw(), Deep));
            viewer.Shallow_contour = 2;
            Assert.Equal(TestViewer.Template(28), TestViewer.Dominant(viewer.Draw(), Deep));
        }

        [Fact]
        public void OtherCategoryShowsAtAllWithSoundingsBySafetyDepth()
        {
            TestViewer viewer = TestViewer.Create();
            viewer.AddChart(TestViewer.OpenChart(TestData.Chart()));
            Point shallow = viewer.Screen(29.998, 120.006);
            // Under the default standard, the sounding in colour 25 at this point is not drawn.
            Assert.Equal(0, TestViewer.Count(viewer.Draw(), TestViewer.Template(25), shallow, 4));

            viewer.ChartShowStandard = ShowStandard.ALL;
            Bitmap all = viewer.Draw();
            Assert.True(TestViewer.Count(all, TestViewer.Template(25), shallow, 4) > 0);
            Assert.True(TestViewer.Count(all, TestViewer.Template(24), viewer.Screen(29.998, 119.993), 4) > 0);

            // With a safety depth of 2 m, the same sounding is drawn in colour 24 instead of 25.
            viewer.SafeDepth = 2;
            Bitmap deeper = viewer.Draw();
            Assert.Equal(0, TestViewer.Count(deeper, TestViewer.Template(25), shallow, 4));
            Assert.True(TestViewer.Count(deeper, TestViewer.Template(24), shallow, 4) > 0);
        }
    }
}
