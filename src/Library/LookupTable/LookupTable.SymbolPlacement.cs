using System;
using System.Drawing;

namespace Library
{
    public partial class LookupTable
    {
        /// <summary>
        /// Index of the library symbol with this name, -1 when there is none
        /// </summary>
        private int CIndex(string name)
        {
            Symbol symbol;
            // The scan stops at the first null symbol, so names after a gap are never found. The
            // first match wins, and every call rescans from 0.
            for (int i = 0; (symbol = EncViewer.ChartViewer.symbolsLib.GetSymbol(i)) != null; i++)
            {
                if (symbol.Name == name)
                    return i;
            }
            return -1;
        }

        private static LSStruct GetLSStructDefault(LineStyle type, short width, short colorIndex)
        {
            LSStruct ls = new LSStruct();
            ls.Type = type;
            ls.LineWidth = width;
            ls.ColorIndex = colorIndex;
            return ls;
        }

        /// <summary>
        /// A symbol at the middle point of a line
        /// </summary>
        private void TLS(IntPtr hdc, int index, Point[] line)
        {
            // Uses the middle point by index rather than by length; 4 or 5 points both give index
            // 2. An empty line draws nothing.
            if (line.Length > 0)
                DrawLibrarySymbol(EncViewer.ChartViewer.symbolsLib, hdc, index, line[line.Length / 2]);
        }

        /// <summary>
        /// A symbol at the centre of an area ring's bounds
        /// </summary>
        private void TAS(IntPtr hdc, int index, Point[] ring)
        {
            if (ring.Length == 0)
                return;
            // This is the centre of the bounding box, not the centroid. Seeding from the first
            // point keeps the box inside the ring, and halving truncates: left 3 and right 8 give
            // 5.
            int left = ring[0].X, right = ring[0].X, top = ring[0].Y, bottom = ring[0].Y;
            foreach (Point p in ring)
            {
                left = Math.Min(left, p.X);
                right = Math.Max(right, p.X);
                top = Math.Min(top, p.Y);
                bottom = Math.Max(bottom, p.Y);
            }
            DrawLibrarySymbol(EncViewer.ChartViewer.symbolsLib, hdc, index, new Point((left + right) / 2, (top + bottom) / 2));
        }

        /// <summary>
        /// A complex line style along the lines
        /// </summary>
        private void CLS(IntPtr hdc, int index, Point[][] lines)
        {
            EncViewer.ChartViewer.complexLineStylesLib.DrawLineSymbol(hdc, index, lines);
        }

        /// <summary>
        /// An area pattern over the rings
        /// </summary>
        private void CAS(IntPtr hdc, int index, Point[][] rings)
        {
            APStruct ap = new APStruct();
            // The index is narrowed to short.
            ap.nIndex = (short)index;
            DrawAP(hdc, rings, ap);
        }
    }
}
