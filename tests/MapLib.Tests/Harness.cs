/*
 * Subclasses ChartViewer so tests can call its protected readers, search geometry and drawing
 * routines. Static helpers build a 400x300 view with the test library loaded, open ChartBuilder
 * images without going through the permit path, and render into bitmaps where pixels can be
 * sampled and counted. Create resets the display settings each time, because the lookup table is
 * shared between viewers. Tests run one at a time, as the assembly attribute sets.
 */
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.Threading;
using Collector;
using EncViewer;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace MapLib.Tests
{
    /// <summary>
    /// A host's viewer; the test subclass reaches the protected members behind the permit check
    /// </summary>
    public class TestViewer : ChartViewer
    {
        /// <summary>
        /// Built once per process and loaded into every viewer that Create makes.
        /// </summary>
        public static readonly byte[] LibraryBytes = TestData.Library();
        /// <summary>
        /// The same layer object that the base class is constructed with, kept so tests can reach
        /// its projection.
        /// </summary>
        public readonly CoordinateLayer Layer;

        public TestViewer(CoordinateLayer layer) : base(IntPtr.Zero, layer) { Layer = layer; }

        /// <summary>A 400x300 view of 1:scale centred on (lat, lon), the test library loaded</summary>
        public static TestViewer Create(double lat = 30.0, double lon = 120.0, int scale = 20000)
        {
            // Scale and centre are set on the layer before the viewer is built over it.
            CoordinateLayer layer = new CoordinateLayer(IntPtr.Zero, new Size(400, 300));
            layer.CurrentScale = scale;
            layer.CurrentOrgPt = new PointXY { dNorth = lat, dEast = lon };
            TestViewer viewer = new TestViewer(layer);
            Assert.True(viewer.LoadLibFile(LibraryBytes));
            // the lookup table is shared: back to its defaults
            viewer.ColorDisplayMode = Collector.ColorMode.Day;
            viewer.SafeDepth = 5;
            viewer.Shallow_contour = 2;
            viewer.Deep_Contour = 30;
            viewer.Two_shades = false;
            viewer.Shallow_pattern = true;
            viewer.Lights_viewer = false;
            return viewer;
        }

        /// <summary>A chart cell opened the way LoadDataFile leaves it, without the permit</summary>
        public static ChartMap OpenChart(ChartBuilder builder, string path = "test.dat")
        {
            // Build also sets DataBlockStartPos, so that field is read only after this call.
            byte[] data = builder.Build();
            // ShowScale is fixed at 50000 whatever scale the builder was given.
            ChartMap map = new ChartMap { filePath = path, ShowScale = 50000, dataFile = new BinaryFile.CBinaryFile() };
            map.dataFile.Open(data);
            map.DataBlockStartPos = builder.DataBlockStartPos;
            // South, west, north and east sit at offsets 208, 216, 224 and 232, after
            // ChartBuilder's 8-byte start and 200-byte permit section.
            map.Rect = new AreaRect { ToSouth = BitConverter.ToDouble(data, 208), ToWest = BitConverter.ToDouble(data, 216),
                ToNorth = BitConverter.ToDouble(data, 224), ToEast = BitConverter.ToDouble(data, 232) };
            return map;
        }

        /// <summary>A chart cell on disk with a user ID, as a host hands it: it must pass the permit check</summary>
        public static ChartMap CellWithPermit(string name)
        {
            string path = System.IO.Path.Combine(System.IO.Path.GetTempPath(), name);
            System.IO.File.WriteAllBytes(path, TestData.Chart().Build());
            // The file on disk and this map come from two identical builds. dataFile is then
            // dropped so Load has to open the file from the path.
            ChartMap cell = OpenChart(TestData.Chart(), path);
            cell.dataFile = null;
            cell.UserID = new byte[16];
            return cell;
        }

        public void AddChart(ChartMap map) { lock (ChartMapsLock) ChartMaps.Add(map); }

        public Thread Worker => processThread;

        public bool Load(ChartMap map) => LoadDataFile(map);

        public DataBlockInfo Head(ChartMap map) => ReadDataBlockHead(map, map.DataBlockStartPos);

        /// <summary>
        /// Absolute position is the block start, plus the feature area offset, plus the feature's
        /// offset within that area, matching ChartBuilder's layout.
        /// </summary>
        public FeatureData Read(ChartMap map, Feature f) => ReadFeatureData(map, map.DataBlockStartPos + map.DataBlock.FeatureDataOffset + f.DataOffset);

        public void ReadVector(ChartMap map, Vector v) => ReadVector(map, v, map.DataBlockStartPos + map.DataBlock.VectorDataOffset + v.DataOffset);

        public MapQue[] Search(double lat, double lon, double metres) => WithFeatures(new PointXY { dNorth = lat, dEast = lon }, metres, SearchFeatureMode.All);

        /// <summary>The search square of WithFeatures</summary>
        public static Vector2DPoint[] Square(double lat, double lon, double metres)
        {
            // Metres become degrees through 1852 m a nautical mile and 60 minutes a degree, so
            // 1852 m gives a half-width of 1/60 degree. The same half-width is used for latitude
            // and longitude.
            double d = metres / 1852.0 / 60.0;
            var first = new Vector2DPoint(lat - d, lon - d);
            // Corners run south-west, north-west, north-east, south-east, then repeat the first
            // point to close the ring.
            return new[] { first, new Vector2DPoint(lat + d, lon - d), new Vector2DPoint(lat + d, lon + d), new Vector2DPoint(lat - d, lon + d), first };
        }

        public bool Contains(Vector2DPoint p, Vector2DPoint[] square) => PointInPolygon(p, square);

        public bool Crosses(ChartMap map, Feature f, Vector2DPoint[] square)
        {
            Vector2DPoint[] line = GetLineFeaturePointsEx(map, f);
            // Each consecutive segment is tested and the loop stops at the first hit, so a line
            // with fewer than two points never crosses.
            for (int k = 0; k < line.Length - 1; k++)
                if (Clipping(line[k], line[k + 1], square))
                    return true;
            return false;
        }

        /// <summary>
        /// Only the first ring of the area's points is tested.
        /// </summary>
        public bool Overlaps(ChartMap map, Feature f, Vector2DPoint[] square) => PolygonIntersect(GetAreaFeaturePointsEx(map, f)[0], square);

        /// <summary>Invalidate, wait for the drawing thread, then ShowMap into a new bitmap</summary>
        public Bitmap Draw()
        {
            Invalidate();
            // Waits up to 60 s for processThread when one exists, then copies whatever ShowMap
            // paints.
            if (processThread != null)
                processThread.Join(60000);
            return Show();
        }

        public Bitmap Show()
        {
            Bitmap bitmap = new Bitmap(Size.Width, Size.Height, PixelFormat.Format32bppArgb);
            using (Graphics g = Graphics.FromImage(bitmap))
            {
                // Magenta shows which pixels ShowMap left unpainted, as distinct from white chart
                // colours.
                g.Clear(Color.Magenta);
                IntPtr hdc = g.GetHdc();
                ShowMap(hdc);
                g.ReleaseHdc(hdc);
            }
            return bitmap;
        }

        /// <summary>Draws one feature of an open chart straight into a bitmap, as DrawMap does for its type</summary>
        public Bitmap DrawFeature(ChartMap map, int index, Bitmap bitmap = null)
        {
            // The block head is read on first use and kept on the map, so later calls reuse it.
            if (map.DataBlock == null)
                map.DataBlock = ReadDataBlockHead(map, map.DataBlockStartPos);
            Feature f = map.DataBlock.FeatureArray[index];
            // The feature record is read again on every call and stored on the feature.
            f.Data = ReadFeatureData(map, map.DataBlockStartPos + map.DataBlock.FeatureDataOffset + f.DataOffset);
            bitmap = bitmap ?? Canvas();
            OnCanvas(bitmap, hdc =>
            {
                if (f.Data.Type == FeatureType.Point)
                    DrawPointFeature(hdc, f.LookupTableIndex2, map, f, new System.Collections.Generic.List<Point>(), false);
                else if (f.Data.Type == FeatureType.Line)
                    DrawLineFeature(hdc, f.LookupTableIndex2, false, map, f);
                else
                    DrawAreaFeature(hdc, f.LookupTableIndex2, false, map, f, false);
                // Labels are drawn onto the same device context and then cleared, so text from
                // this feature does not carry into the next call.
                labelText.Draw(hdc);
                labelText.Clear();
            });
            return bitmap;
        }

        public static Bitmap Canvas(int width = 400, int height = 300)
        {
            Bitmap bitmap = new Bitmap(width, height, PixelFormat.Format32bppArgb);
            // A white background, which the clipping test compares against.
            using (Graphics g = Graphics.FromImage(bitmap))
                g.Clear(Color.White);
            return bitmap;
        }

        public static void OnCanvas(Bitmap bitmap, Action<IntPtr> draw)
        {
            using (Graphics g = Graphics.FromImage(bitmap))
            {
                IntPtr hdc = g.GetHdc();
                // GDI drawing goes to the device context between GetHdc and ReleaseHdc, so draw
                // must finish before the release.
                draw(hdc);
                g.ReleaseHdc(hdc);
            }
        }

        public Point Screen(double lat, double lon)
        {
            Point p;
            Layer.CoordToScreen(lat, lon, out p);
            return p;
        }

        public static Color Template(int index)
        {
            // ColorTranslator.FromWin32 reads the template value as a Win32 colour reference.
            return ColorTranslator.FromWin32(colorTemplate.GetColor(index));
        }

        /// <summary>The most frequent colour in the rectangle around the point</summary>
        public static Color Dominant(Bitmap bitmap, Point centre, int radius = 3)
        {
            var counts = new System.Collections.Generic.Dictionary<int, int>();
            // Samples the (2r+1) square without clamping, so the centre must be at least radius
            // pixels inside the bitmap or GetPixel throws. With radius 3 that is 49 pixels.
            for (int x = centre.X - radius; x <= centre.X + radius; x++)
                for (int y = centre.Y - radius; y <= centre.Y + radius; y++)
                {
                    int c = bitmap.GetPixel(x, y).ToArgb();
                    counts[c] = counts.TryGetValue(c, out int n) ? n + 1 : 1;
                }
            int best = 0, bestCount = 0;
            foreach (var kv in counts)
                if (kv.Value > bestCount) { best = kv.Key; bestCount = kv.Value; }
            return Color.FromArgb(best);
        }

        /// <summary>Number of dark (text) pixels in the rectangle around the point</summary>
        public static int Dark(Bitmap bitmap, Point centre, int radius)
        {
            int n = 0;
            for (int x = centre.X - radius; x <= centre.X + radius; x++)
                for (int y = centre.Y - radius; y <= centre.Y + radius; y++)
                    if (bitmap.GetPixel(x, y).GetBrightness() < 0.3f)
                        n++;
            return n;
        }

        /// <summary>Number of pixels of the colour in the rectangle around the point</summary>
        public static int Count(Bitmap bitmap, Color colour, Point centre, int radius)
        {
            int n = 0;
            // Unlike Dominant and Dark, the square is clamped to the bitmap. A radius of 150
            // around (200, 150) covers x from 50 to 350 and every row from 0 to 299.
            for (int x = Math.Max(0, centre.X - radius); x <= Math.Min(bitmap.Width - 1, centre.X + radius); x++)
                for (int y = Math.Max(0, centre.Y - radius); y <= Math.Min(bitmap.Height - 1, centre.Y + radius); y++)
                    if (bitmap.GetPixel(x, y).ToArgb() == colour.ToArgb())
                        n++;
            return n;
        }
    }
}
