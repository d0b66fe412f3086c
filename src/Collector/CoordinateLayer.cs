using System;
using System.Drawing;

namespace Collector
{
    /// <summary>
    /// The view: a Mercator projection at chart scale 1:CurrentScale on S-52 pixels (0.32 mm),
    /// centred on CurrentOrgPt and turned by CurrentAngle (radians)
    /// </summary>
    public class CoordinateLayer
    {
        /// <summary>
        /// Size of a screen pixel in 1/100 mm
        /// </summary>
        public const int HmmOfPixel = 32;

        private const double EarthRadius = 6378137.0;

        public IntPtr Hwnd;

        public Size Size;

        public int CurrentScale = 50000;

        public PointXY CurrentOrgPt;

        public double CurrentAngle;

        public CoordinateLayer(IntPtr hwnd, Size size)
        {
            Hwnd = hwnd;
            Size = size;
        }

        public void CoordToScreen(double b, double l, out Point pt)
        {
            double k = PixelsPerMetre(CurrentOrgPt, CurrentScale);
            double x = EarthRadius * (l - CurrentOrgPt.dEast) * Math.PI / 180.0 * k;
            double y = -(MercatorY(b) - MercatorY(CurrentOrgPt.dNorth)) * k;
            double cos = Math.Cos(CurrentAngle);
            double sin = Math.Sin(CurrentAngle);

            pt = new Point((int)Math.Round(Size.Width / 2.0 + x * cos + y * sin),
                (int)Math.Round(Size.Height / 2.0 - x * sin + y * cos));
        }

        public void ScreenToCoord(Point pt, ref double b, ref double l)
        {
            double k = PixelsPerMetre(CurrentOrgPt, CurrentScale);
            double dx = pt.X - Size.Width / 2.0;
            double dy = pt.Y - Size.Height / 2.0;
            double cos = Math.Cos(CurrentAngle);
            double sin = Math.Sin(CurrentAngle);
            double x = (dx * cos - dy * sin) / k;
            double y = (dx * sin + dy * cos) / k;

            l = CurrentOrgPt.dEast + x / EarthRadius * 180.0 / Math.PI;
            b = (2.0 * Math.Atan(Math.Exp((MercatorY(CurrentOrgPt.dNorth) - y) / EarthRadius)) - Math.PI / 2.0) * 180.0 / Math.PI;
        }

        /// <summary>
        /// A length on the ground in metres as screen pixels at the current scale
        /// </summary>
        public double ToScreenLength(double metres)
        {
            return metres * 100000.0 / ((double)CurrentScale * HmmOfPixel);
        }

        /// <summary>
        /// Draws the picture of map, taken at the view kept in view, onto target as it lies in the current view
        /// </summary>
        public void SetAreaMap(ChartLayer target, ChartLayer map, ChartMapLayer view)
        {
            Point centre;
            CoordToScreen(view.CenterPoint.dNorth, view.CenterPoint.dEast, out centre);
            float zoom = (float)(PixelsPerMetre(CurrentOrgPt, CurrentScale) / PixelsPerMetre(view.CenterPoint, view.Scale));

            using (Graphics g = Graphics.FromHdc(target.LayerDC))
            {
                g.TranslateTransform(centre.X, centre.Y);
                g.RotateTransform((float)((view.Angle - CurrentAngle) * 180.0 / Math.PI));
                g.ScaleTransform(zoom, zoom);
                g.TranslateTransform(-map.Size.Width / 2f, -map.Size.Height / 2f);
                map.DrawTo(g, true);
            }
        }

        private static double PixelsPerMetre(PointXY centre, int scale)
        {
            return Math.Cos(centre.dNorth * Math.PI / 180.0) * 100000.0 / ((double)scale * HmmOfPixel);
        }

        private static double MercatorY(double b)
        {
            b = Math.Max(-89.5, Math.Min(89.5, b));
            return EarthRadius * Math.Log(Math.Tan(Math.PI / 4.0 + b * Math.PI / 360.0));
        }
    }
}
