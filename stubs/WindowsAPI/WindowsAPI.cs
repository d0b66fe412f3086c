// Stand-in for the Win32 GDI and User32 functions the library calls (gdi32/user32 do not exist on Linux).
// It draws for real with System.Drawing: pens, brushes, fonts and bitmaps live in a handle table, memory DCs draw
// onto the bitmap selected into them, any other DC through Graphics.FromHdc. PostMessage delivers nothing.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;

namespace WindowsAPI
{
    public struct RECT
    {
        public int Left, Top, Right, Bottom;
    }

    public struct POINTAPI
    {
        public int x, y;
    }

    public static class GDI
    {
        // Per-DC state; Selected holds the pen, brush, font and bitmap handles (indexed by Kind).
        private class DCState
        {
            public bool IsMemory;
            public int[] Selected = { StockBase + 7, StockBase + 0, StockBase + 13, 0 };
            public int TextColor, BkMode = 2;
            public Point Origin, Position;
        }

        private const int StockBase = 0x100, FirstHandle = 0x1000;
        private static readonly object sync = new object();
        private static readonly Dictionary<int, object> objects = new Dictionary<int, object>();
        private static readonly Dictionary<IntPtr, DCState> dcs = new Dictionary<IntPtr, DCState>();
        private static int nextHandle = FirstHandle;
        private static int nextDC = 0x1000;

        static GDI()
        {
            objects[StockBase + 0] = new SolidBrush(Color.White);
            objects[StockBase + 4] = new SolidBrush(Color.Black);
            objects[StockBase + 5] = new SolidBrush(Color.Transparent);
            objects[StockBase + 6] = new Pen(Color.White, 1);
            objects[StockBase + 7] = new Pen(Color.Black, 1);
            objects[StockBase + 8] = new Pen(Color.Transparent, 1);
            objects[StockBase + 13] = MakeFont(null, 12, FontStyle.Regular);
        }

        // Helpers (Get and State are called with the lock held)
        private static int Add(object o)
        {
            lock (sync)
            {
                objects[nextHandle] = o;
                return nextHandle++;
            }
        }

        private static T Get<T>(int h) where T : class
        {
            object o;
            return objects.TryGetValue(h, out o) ? o as T : null;
        }

        private static int Kind(object o) => o is Pen ? 0 : o is Brush ? 1 : o is Font ? 2 : 3;

        private static Color ToColor(int c) => Color.FromArgb(c & 0xFF, (c >> 8) & 0xFF, (c >> 16) & 0xFF);

        private static DCState State(IntPtr hdc)
        {
            DCState s;
            return dcs.TryGetValue(hdc, out s) ? s : (dcs[hdc] = new DCState());
        }

        private static Font MakeFont(string face, float size, FontStyle style)
        {
            try
            {
                return new Font(string.IsNullOrEmpty(face) ? FontFamily.GenericSansSerif.Name : face, size, style, GraphicsUnit.Pixel);
            }
            catch (Exception)
            {
                return new Font(FontFamily.GenericSansSerif, size, style, GraphicsUnit.Pixel);
            }
        }

        // A brush handle's brush, or null when it is unknown or the null brush.
        private static Brush BrushOf(int h)
        {
            SolidBrush sb = Get<SolidBrush>(h);
            return sb != null && sb.Color.A == 0 ? null : Get<Brush>(h);
        }

        // Runs a drawing action on a Graphics for the DC, offset by its viewport origin. A memory DC draws on its
        // selected bitmap (nothing when none); any other DC goes through Graphics.FromHdc for this call only.
        private static int Draw(IntPtr hdc, Action<Graphics, DCState> action)
        {
            lock (sync)
            {
                DCState s = State(hdc);
                Bitmap bmp = s.IsMemory ? Get<Bitmap>(s.Selected[3]) : null;
                if (s.IsMemory && bmp == null)
                {
                    return 0;
                }
                using (Graphics g = bmp != null ? Graphics.FromImage(bmp) : Graphics.FromHdc(hdc))
                {
                    g.TranslateTransform(s.Origin.X, s.Origin.Y);
                    action(g, s);
                    return 1;
                }
            }
        }

        // Fills with the selected brush (when fill is given) and outlines with the selected pen; null ones are skipped.
        private static int Shape(IntPtr hdc, Action<Graphics, Brush> fill, Action<Graphics, Pen> outline)
        {
            return Draw(hdc, (g, s) =>
            {
                Brush brush = BrushOf(s.Selected[1]);
                Pen pen = Get<Pen>(s.Selected[0]);
                if (fill != null && brush != null)
                {
                    fill(g, brush);
                }
                if (pen != null && pen.Color.A != 0)
                {
                    outline(g, pen);
                }
            });
        }

        private static Point[] Take(Point[] pts, int count)
        {
            Point[] r = new Point[Math.Max(0, Math.Min(count, pts == null ? 0 : pts.Length))];
            Array.Copy(pts ?? r, r, r.Length);
            return r;
        }

        // Objects
        public static int RGB(int r, int g, int b) => (r & 0xFF) | (g & 0xFF) << 8 | (b & 0xFF) << 16;

        public static int CreatePen(int style, int width, int color)
        {
            Pen pen = new Pen(style == 5 ? Color.Transparent : ToColor(color), Math.Max(1, width));
            pen.DashStyle = style == 1 ? DashStyle.Dash : style == 2 ? DashStyle.Dot : DashStyle.Solid;
            return Add(pen);
        }

        public static int CreateSolidBrush(int color) => Add(new SolidBrush(ToColor(color)));

        public static int CreateFont(int height, int width, int escapement, int orientation, int weight, int italic, int underline, int strikeOut, int charSet, int outPrecision, int clipPrecision, int quality, int pitchAndFamily, string faceName)
        {
            FontStyle style = (weight >= 600 ? FontStyle.Bold : 0) | (italic != 0 ? FontStyle.Italic : 0)
                | (underline != 0 ? FontStyle.Underline : 0) | (strikeOut != 0 ? FontStyle.Strikeout : 0);
            return Add(MakeFont(faceName, height == 0 ? 12 : Math.Abs(height), style));
        }

        // WHITE_BRUSH 0, BLACK_BRUSH 4, NULL_BRUSH 5, WHITE_PEN 6, BLACK_PEN 7, NULL_PEN 8, SYSTEM_FONT 13.
        public static int GetStockObject(int index) => index == 0 || (index >= 4 && index <= 8) || index == 13 ? StockBase + index : 0;

        public static int SelectObject(IntPtr hdc, int h)
        {
            lock (sync)
            {
                object o;
                if (!objects.TryGetValue(h, out o))
                {
                    return 0;
                }
                int[] selected = State(hdc).Selected;
                int old = selected[Kind(o)];
                selected[Kind(o)] = h;
                return old;
            }
        }

        // Stock objects (handles below FirstHandle) are never deleted.
        public static int DeleteObject(int h)
        {
            lock (sync)
            {
                object o;
                if (!objects.TryGetValue(h, out o))
                {
                    return 0;
                }
                if (h >= FirstHandle)
                {
                    objects.Remove(h);
                    ((IDisposable)o).Dispose();
                }
                return 1;
            }
        }

        // DC attributes
        public static int SetBkMode(IntPtr hdc, int mode)
        {
            lock (sync)
            {
                DCState s = State(hdc);
                int old = s.BkMode;
                s.BkMode = mode;
                return old;
            }
        }

        public static int SetTextColor(IntPtr hdc, int color)
        {
            lock (sync)
            {
                DCState s = State(hdc);
                int old = s.TextColor;
                s.TextColor = color;
                return old;
            }
        }

        public static bool SetViewportOrgEx(IntPtr hdc, int x, int y, ref POINTAPI old)
        {
            lock (sync)
            {
                DCState s = State(hdc);
                old.x = s.Origin.X;
                old.y = s.Origin.Y;
                s.Origin = new Point(x, y);
                return true;
            }
        }

        public static int MoveTo(IntPtr hdc, int x, int y)
        {
            lock (sync)
            {
                State(hdc).Position = new Point(x, y);
                return 1;
            }
        }

        // Lines and shapes; boxes exclude right/bottom as in GDI
        public static int LineTo(IntPtr hdc, int x, int y)
        {
            lock (sync)
            {
                DCState s = State(hdc);
                Point from = s.Position;
                s.Position = new Point(x, y);
                return Shape(hdc, null, (g, p) => g.DrawLine(p, from.X, from.Y, x, y));
            }
        }

        public static int Polyline(IntPtr hdc, Point[] pts, int count)
        {
            Point[] pt = Take(pts, count);
            return pt.Length < 2 ? 0 : Shape(hdc, null, (g, p) => g.DrawLines(p, pt));
        }

        public static int Polygon(IntPtr hdc, Point[] pts, int count)
        {
            Point[] pt = Take(pts, count);
            return pt.Length < 2 ? 0 : Shape(hdc, (g, b) => g.FillPolygon(b, pt, FillMode.Alternate), (g, p) => g.DrawPolygon(p, pt));
        }

        public static int Ellipse(IntPtr hdc, int left, int top, int right, int bottom) =>
            Shape(hdc, (g, b) => g.FillEllipse(b, left, top, right - left - 1, bottom - top - 1),
                (g, p) => g.DrawEllipse(p, left, top, right - left - 1, bottom - top - 1));

        public static int Rectangle(IntPtr hdc, int left, int top, int right, int bottom) =>
            Shape(hdc, (g, b) => g.FillRectangle(b, left, top, right - left, bottom - top),
                (g, p) => g.DrawRectangle(p, left, top, right - left - 1, bottom - top - 1));

        // GDI's default arc direction is counter-clockwise on screen; System.Drawing angles run clockwise.
        public static int Arc(IntPtr hdc, int left, int top, int right, int bottom, int xStart, int yStart, int xEnd, int yEnd)
        {
            double cx = (left + right) / 2.0, cy = (top + bottom) / 2.0;
            double a0 = Math.Atan2(yStart - cy, xStart - cx) * 180 / Math.PI;
            double sweep = ((a0 - Math.Atan2(yEnd - cy, xEnd - cx) * 180 / Math.PI) % 360 + 360) % 360;
            return right - left < 2 || bottom - top < 2 ? 0 : Shape(hdc, null,
                (g, p) => g.DrawArc(p, left, top, right - left - 1, bottom - top - 1, (float)a0, (float)-(sweep == 0 ? 360 : sweep)));
        }

        // Text and fills
        public static int DrawText(IntPtr hdc, string text, int length, ref RECT rect, int format)
        {
            string t = text == null ? "" : length < 0 || length >= text.Length ? text : text.Substring(0, length);
            RECT r = rect;
            int height = 0;
            Draw(hdc, (g, s) =>
            {
                Font font = Get<Font>(s.Selected[2]) ?? Get<Font>(StockBase + 13);
                SizeF size = g.MeasureString(t, font);
                float x = (format & 1) != 0 ? (r.Left + r.Right - size.Width) / 2 : (format & 2) != 0 ? r.Right - size.Width : r.Left;
                float y = (format & 4) != 0 ? (r.Top + r.Bottom - size.Height) / 2 : (format & 8) != 0 ? r.Bottom - size.Height : r.Top;
                if ((format & 256) == 0 && r.Right > r.Left && r.Bottom > r.Top)
                {
                    g.SetClip(new Rectangle(r.Left, r.Top, r.Right - r.Left, r.Bottom - r.Top));
                }
                if (s.BkMode == 2)
                {
                    g.FillRectangle(Brushes.White, x, y, size.Width, size.Height);
                }
                using (SolidBrush brush = new SolidBrush(ToColor(s.TextColor)))
                {
                    g.DrawString(t, font, brush, x, y);
                }
                height = (int)Math.Ceiling(size.Height);
            });
            return height;
        }

        public static int FillRect(IntPtr hdc, ref RECT rect, int hbrush)
        {
            RECT r = rect;
            return Draw(hdc, (g, s) => g.FillRectangle(BrushOf(hbrush) ?? Brushes.Transparent, r.Left, r.Top, r.Right - r.Left, r.Bottom - r.Top));
        }

        // Memory DCs and bitmaps
        public static IntPtr CreateCompatibleDC(IntPtr hdc)
        {
            lock (sync)
            {
                IntPtr dc = new IntPtr(nextDC++);
                dcs[dc] = new DCState { IsMemory = true };
                return dc;
            }
        }

        public static int CreateCompatibleBitmap(IntPtr hdc, int width, int height)
        {
            Bitmap bmp = new Bitmap(Math.Max(1, width), Math.Max(1, height), PixelFormat.Format32bppArgb);
            using (Graphics g = Graphics.FromImage(bmp))
            {
                g.Clear(Color.Black);
            }
            return Add(bmp);
        }

        public static bool DeleteDC(IntPtr hdc)
        {
            lock (sync)
            {
                DCState s;
                return dcs.TryGetValue(hdc, out s) && s.IsMemory && dcs.Remove(hdc);
            }
        }

        public static bool TransparentImage(IntPtr hdcDest, int xDest, int yDest, int wDest, int hDest, IntPtr hdcSrc, int xSrc, int ySrc, int wSrc, int hSrc, int transparentColor)
        {
            lock (sync)
            {
                DCState src;
                Bitmap bmp = dcs.TryGetValue(hdcSrc, out src) && src.IsMemory ? Get<Bitmap>(src.Selected[3]) : null;
                Rectangle area = new Rectangle(xSrc, ySrc, wSrc, hSrc);
                if (bmp == null || wDest <= 0 || hDest <= 0 || wSrc <= 0 || hSrc <= 0 || !new Rectangle(Point.Empty, bmp.Size).Contains(area))
                {
                    return false;
                }
                Bitmap part = bmp.Clone(area, PixelFormat.Format32bppArgb);
                part.MakeTransparent(ToColor(transparentColor));
                if (wDest != wSrc || hDest != hSrc)
                {
                    // libgdiplus scales bilinearly whatever the InterpolationMode, blending the keyed-out
                    // pixels into the edges, so scale by nearest neighbour here.
                    Bitmap scaled = new Bitmap(wDest, hDest, PixelFormat.Format32bppArgb);
                    for (int i = 0; i < wDest * hDest; i++)
                    {
                        scaled.SetPixel(i % wDest, i / wDest, part.GetPixel(i % wDest * wSrc / wDest, i / wDest * hSrc / hDest));
                    }
                    part.Dispose();
                    part = scaled;
                }
                using (part)
                {
                    return Draw(hdcDest, (g, s) => g.DrawImage(part, new Rectangle(xDest, yDest, wDest, hDest), 0, 0, wDest, hDest, GraphicsUnit.Pixel)) != 0;
                }
            }
        }
    }

    public static class User32
    {
        // There is no window system here: nothing is delivered.
        public static bool PostMessage(IntPtr hWnd, uint msg, int wParam, int lParam) => false;
    }
}
