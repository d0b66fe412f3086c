using System;
using System.Drawing;

namespace Library
{
    /// <summary>
    /// An area pattern: a symbol repeated over an area, in rows (Linear) or in shifted rows (Staggered)
    /// </summary>
    public class Pattern : Symbol
    {
        public PatternType Type;

        /// <summary>
        /// Space between two pattern symbols in pixels
        /// </summary>
        public short Distance;

        /// <summary>
        /// Fills the area with the pattern: a symbol at every tile position inside it
        /// </summary>
        public void Show(IntPtr hdc, Point[] area, ColorTemplate template)
        {
            if (area.Length < 3)
                return;

            Rectangle bounds = Rectangle.Empty;
            foreach (Point p in area)
                bounds = bounds.IsEmpty ? new Rectangle(p, new Size(1, 1)) : Rectangle.Union(bounds, new Rectangle(p, new Size(1, 1)));

            int stepX = Math.Max(1, Width + Distance);
            int stepY = Math.Max(1, Height + Distance);
            Point[][] polygon = new Point[][] { area };

            for (int row = (int)Math.Floor((double)bounds.Top / stepY); row * stepY <= bounds.Bottom; row++)
            {
                int shift = Type == PatternType.Staggered && (row & 1) == 1 ? stepX / 2 : 0;
                for (int x = (int)Math.Floor((double)(bounds.Left - shift) / stepX) * stepX + shift; x <= bounds.Right; x += stepX)
                {
                    Point pt = new Point(x + pivotPoint.X, row * stepY + pivotPoint.Y);
                    if (EncViewer.ChartViewer.lookupTable.PtInPolygon(polygon, pt))
                        ShowSymbol(hdc, pt, 0.0, SymbolShowMode.Vector, template);
                }
            }
        }
    }
}
