/*
 * Checks feature search in two layers. The first test goes through the public Search and
 * SearchFeature calls on a cell whose permit does not let it through, and expects nothing back.
 * The second test bypasses the permit by reading the chart's head and every feature's data itself.
 * It then calls the geometry tests Contains, Crosses and Overlaps directly, with squares placed
 * around known positions in TestData.Chart.
 */
using System.Drawing;
using System.IO;
using Collector;
using EncViewer;
using Xunit;

namespace MapLib.Tests
{
    /// <summary>
    /// Feature queries: every chart passes the permit check first; behind it, the geometry Search asks finds the right features
    /// </summary>
    public class SearchTests
    {
        [Fact]
        public void SearchOverCellsWithoutAPermitFindsNothing()
        {
            TestViewer viewer = TestViewer.Create();
            ChartMap cell = TestViewer.CellWithPermit("CELL0003.dat");
            viewer.AddChart(cell);
            viewer.Draw();

            // The geographic search and the screen-point search both aim at the chimney's
            // position, yet must return nothing.
            Assert.Empty(viewer.Search(30.0075, 120.005, 100));
            Assert.Empty(viewer.SearchFeature(viewer.Screen(30.0075, 120.005)));
        }

        [Fact]
        public void SearchSquareFindsPointLineAndAreaBehindThePermit()
        {
            TestViewer viewer = TestViewer.Create();
            ChartMap map = TestViewer.OpenChart(TestData.Chart());
            // The head is read first and then each feature's data, because the geometry calls
            // below need Feature.Data filled in.
            map.DataBlock = viewer.Head(map);
            Feature[] f = map.DataBlock.FeatureArray;
            foreach (Feature feature in f)
                feature.Data = viewer.Read(map, feature);

            // f[8] is the chimney at (30.0075, 120.005), the ninth feature TestData.Chart adds;
            // moving the square 0.002 east leaves it outside.
            Assert.True(viewer.Contains(f[8].Data.CenterPoint, TestViewer.Square(30.0075, 120.005, 50)));
            Assert.False(viewer.Contains(f[8].Data.CenterPoint, TestViewer.Square(30.0075, 120.007, 50)));

            // f[3] is the coastline along latitude 29.9935; a square centred on 29.995 lies clear
            // to the north of it.
            Assert.True(viewer.Crosses(map, f[3], TestViewer.Square(29.9935, 120.005, 20)));
            Assert.False(viewer.Crosses(map, f[3], TestViewer.Square(29.995, 120.005, 20)));

            // f[2] is the land area spanning 30.0055 to 30.0085 by 120.002 to 120.008. A square on
            // its south-west corner overlaps it, and one at 30.004 lies south of it.
            Assert.True(viewer.Overlaps(map, f[2], TestViewer.Square(30.0055, 120.002, 20)));
            Assert.False(viewer.Overlaps(map, f[2], TestViewer.Square(30.004, 120.005, 20)));
            // a square wholly inside the area
            Assert.True(viewer.Overlaps(map, f[2], TestViewer.Square(30.007, 120.005, 20)));
        }
    }
}
