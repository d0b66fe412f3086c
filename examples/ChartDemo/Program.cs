/*
 * Renders an 800×600 chart view to a PNG and then prints the features near the same position. It
 * loads the symbol library and checks the ENC-information file, then opens each chart cell and
 * reads its bounds. These go to a ChartViewer as MapInfo entries. After the scale and centre are
 * set, Invalidate starts drawing, and the main thread waits on DrawCompleted before copying the
 * viewer onto a bitmap through a device context. Exit code 2 means bad arguments, 1 means a file
 * could not be loaded, and 0 means success.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.Globalization;
using System.Threading;
using Collector;
using EncViewer;

namespace ChartDemo
{
    /// <summary>
    /// Draws a view of charts into a PNG as a host does, then lists the features at a position
    /// </summary>
    public static class Program
    {
        public static int Main(string[] args)
        {
            // After the six fixed arguments, cells come in pairs of file and user ID, so the count
            // must be even. For example, 8 arguments give one cell, and 7 are rejected.
            if (args.Length < 6 || args.Length % 2 != 0)
            {
                Console.Error.WriteLine("usage: ChartDemo <library.lib> <encinfo.dat> <lat> <lon> <scale> <out.png> [<chart.dat> <user id hex>]...");
                return 2;
            }
            // The invariant culture makes "54.5" parse the same way under any system locale.
            double lat = double.Parse(args[2], CultureInfo.InvariantCulture);
            double lon = double.Parse(args[3], CultureInfo.InvariantCulture);
            Size size = new Size(800, 600);

            CoordinateLayer layer = new CoordinateLayer(IntPtr.Zero, size);
            ChartViewer viewer = new ChartViewer(IntPtr.Zero, layer);
            if (!viewer.LoadLibFile(args[0]))
            {
                Console.Error.WriteLine("cannot load the symbol library " + args[0]);
                return 1;
            }
            BinaryFile.CBinaryFile info = new BinaryFile.CBinaryFile();
            if (!info.Open(args[1], BinaryFile.FileMode.OpenExisting) || !info.Check())
            {
                Console.Error.WriteLine("the ENC-information file " + args[1] + " is missing or damaged");
                return 1;
            }
            PublicFunc.ENCInfoPath = args[1];
            viewer.ShowWorldMap = true;

            // chart cells with their user IDs; the permit check decides which ones open
            List<MapInfo> maps = new List<MapInfo>();
            for (int i = 6; i < args.Length; i += 2)
            {
                BinaryFile.CBinaryFile cell = new BinaryFile.CBinaryFile();
                if (!cell.Open(args[i], BinaryFile.FileMode.OpenExisting) || !cell.Check())
                {
                    Console.Error.WriteLine("the chart cell " + args[i] + " is missing or damaged");
                    return 1;
                }
                // The four doubles at offset 208 are taken, in order, as the south, west, north
                // and east bounds. Every cell is given a scale of 50000.
                cell.Seek(208, BinaryFile.SeekOrigin.Begin);
                AreaRect rect = new AreaRect { ToSouth = cell.ReadDouble(), ToWest = cell.ReadDouble(), ToNorth = cell.ReadDouble(), ToEast = cell.ReadDouble() };
                maps.Add(new MapInfo { DataFileName = args[i], ShowRect = rect, Scale = 50000, UserID = Hex(args[i + 1]) });
            }
            viewer.CurrentMaps = maps.ToArray();

            viewer.CurrentScale = int.Parse(args[4], CultureInfo.InvariantCulture);
            viewer.CurrentOrgPt = new PointXY { dNorth = lat, dEast = lon };
            ManualResetEvent drawn = new ManualResetEvent(false);
            // The handler is attached before Invalidate, so a DrawCompleted raised at once is not
            // lost.
            viewer.DrawCompleted += (sender, e) => drawn.Set();
            viewer.Invalidate();
            // With no chart cells there is no wait at all. A timeout is only reported, and the
            // bitmap still receives whatever has been drawn.
            if (maps.Count > 0 && !drawn.WaitOne(60000))
                Console.Error.WriteLine("the charts were not drawn within a minute");

            using (Bitmap bitmap = new Bitmap(size.Width, size.Height, PixelFormat.Format32bppArgb))
            {
                using (Graphics g = Graphics.FromImage(bitmap))
                {
                    // While the device context is held, the Graphics object cannot be used. It is
                    // released before the Graphics is disposed.
                    IntPtr hdc = g.GetHdc();
                    viewer.ShowMap(hdc);
                    g.ReleaseHdc(hdc);
                }
                bitmap.Save(args[5], ImageFormat.Png);
            }
            Console.WriteLine("wrote " + args[5]);

            // The search looks around the view centre with radius 200, which the message reports
            // as metres. Each chart found lists its features, with acronyms looked up in the
            // shared data dictionary.
            MapQue[] found = viewer.WithFeatures(new PointXY { dNorth = lat, dEast = lon }, 200, SearchFeatureMode.All);
            if (found.Length == 0)
                Console.WriteLine("no feature found within 200 m of " + lat.ToString(CultureInfo.InvariantCulture) + ", " + lon.ToString(CultureInfo.InvariantCulture));
            foreach (MapQue chart in found)
            {
                Console.WriteLine("chart " + chart.mapName);
                foreach (FeatureQue feature in chart.features)
                {
                    List<string> attributes = new List<string>();
                    foreach (FeatureAttribute a in feature.attr)
                        attributes.Add(ChartViewer.dataDictionary.GetAttributeObjectAcronym(a.Code) + "=" + a.Value);
                    Console.WriteLine("  " + feature.Code + " " + ChartViewer.dataDictionary.GetFeatureObjectAcronym(feature.Code) + " " + string.Join(" ", attributes));
                }
            }
            viewer.Dispose();
            return 0;
        }

        /// <summary>
        /// Each two characters become one byte, so "0A1F" gives {0x0A, 0x1F}. An odd trailing
        /// character is ignored, and a non-hex pair throws FormatException.
        /// </summary>
        private static byte[] Hex(string text)
        {
            byte[] bytes = new byte[text.Length / 2];
            for (int i = 0; i < bytes.Length; i++)
                bytes[i] = Convert.ToByte(text.Substring(2 * i, 2), 16);
            return bytes;
        }
    }
}
