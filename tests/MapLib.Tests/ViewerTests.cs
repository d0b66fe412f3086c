using System.Drawing;
using System.IO;
using EncViewer;
using Xunit;

namespace MapLib.Tests
{
    public class ViewerTests
    {
        [Fact]
        public void WorldMapDrawsItsLandUnderTheView()
        {
            string path = Path.GetTempFileName();
            File.WriteAllBytes(path, TestData.WorldMap());
            PublicFunc.ENCInfoPath = path;
            TestViewer viewer = TestViewer.Create(30.0, 120.0, 100000);
            viewer.ShowWorldMap = true;
            Bitmap bmp = viewer.Draw();
            bmp.Save("/tmp/world.png");
            Point land = viewer.Screen(30.015, 120.015);
            Assert.Equal(TestViewer.Template(21).ToArgb(), bmp.GetPixel(land.X, land.Y).ToArgb());
            Point sea = viewer.Screen(29.99, 120.015);
            Assert.Equal(ChartViewer.colorTemplate.BackgroundColor.ToArgb(), bmp.GetPixel(sea.X, sea.Y).ToArgb());
        }

        [Fact]
        public void ChartBehindThePermitDrawsOnTheRedrawThread()
        {
            TestViewer viewer = TestViewer.Create();
            bool completed = false;
            viewer.DrawCompleted += (s, e) => completed = true;
            viewer.AddChart(TestViewer.OpenChart(TestData.Chart()));
            Bitmap bmp = viewer.Draw();
            bmp.Save("/tmp/chart.png");
            Assert.True(completed);
        }
    }
}
