/*
 * Loads complex line styles from a byte buffer, dividing every coordinate and size by the pixel
 * scale given to the constructor, and draws polylines decorated with repeated symbols through GDI
 * calls. LoadLineStylesFile has to run first; until then the style array is empty and
 * DrawLineSymbol returns without drawing. For each segment DrawLineSymbol computes a direction
 * cosine and sine scaled by 2000, works out how many whole symbols fit, and stamps them with
 * DrawSingleLineStyle, either directly or through a memory bitmap. The plain stretches between
 * symbols are gathered and drawn with a pen built from the style's first element.
 */
using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using System.Drawing;
using WindowsAPI;
using Collector;
namespace Library
{
    public class ComplexLineStylesLib
    {
        /// <summary>
        /// Starts empty and is replaced as a whole on each load; DrawLineSymbol indexes into it.
        /// </summary>
        private ComplexLineStyle[] lineStyles;
        private ColorTemplate colorTemplate;
        /// <summary>
        /// Divisor applied to every size and coordinate read from the stream, turning stream units
        /// into pixels.
        /// </summary>
        private int pixelHmm;
        /// <summary>
        /// Fills the memory bitmap before a symbol is drawn into it and is passed to
        /// TransparentImage as its final argument when the bitmap is copied.
        /// </summary>
        private int backColor;
        /// <summary>
        /// Any value other than Full makes DrawLineSymbol draw each line as a plain polyline with
        /// no symbols.
        /// </summary>
        public SymbolShowStyle ShowMode;

        [MethodImpl(MethodImplOptions.NoInlining)]
        public ComplexLineStylesLib(ColorTemplate template, int hmmOfPixel)
        {
            lineStyles = new ComplexLineStyle[0];
            backColor = GDI.RGB(255, 255, 255);
            ShowMode = SymbolShowStyle.Full;
            colorTemplate = template;
            pixelHmm = hmmOfPixel;
        }

        /// <summary>
        /// Loading line styles file
        /// </summary>
        /// <param name="stream">linestyles stream starting from linestyle count</param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void LoadLineStylesFile(Byte[] stream, int startIndex)
        {
            int i, k;
            // Kept as a double so each division is not an integer division; for example, with a
            // scale of 26 a raw value of 130 becomes 5.
            double scale = pixelHmm;
            EnsureAvailable(stream, startIndex, 2);
            // The count is a signed 16-bit value; a negative count makes the following length
            // check negative, and EnsureAvailable throws.
            short lineStylesCount = BitConverter.ToInt16(stream, startIndex);
            startIndex += 2;
            // each line style takes at least 18 bytes (name, pivot, size and element count)
            EnsureAvailable(stream, startIndex, lineStylesCount * 18);
            lineStyles = new ComplexLineStyle[lineStylesCount];

            //for each linestyle
            for (i = 0; i < lineStylesCount; i++)
            {
                // 18 bytes are 8 for the name, then four 16-bit sizes and the 16-bit element
                // count.
                EnsureAvailable(stream, startIndex, 18);
                lineStyles[i] = new ComplexLineStyle();
                lineStyles[i].Name = StringStream.GetString(stream, startIndex, 8);
                startIndex += 8;
                // Pivot coordinates are rounded, while width and height below are rounded up so a
                // partial pixel still counts.
                lineStyles[i].pivotPoint.X = (int)Math.Round(BitConverter.ToInt16(stream, startIndex) / scale);
                startIndex += 2;
                lineStyles[i].pivotPoint.Y = (int)Math.Round(BitConverter.ToInt16(stream, startIndex) / scale);
                startIndex += 2;
                lineStyles[i].Width = (short)Math.Ceiling(BitConverter.ToInt16(stream, startIndex) / scale);
                startIndex += 2;
                lineStyles[i].Height = (short)Math.Ceiling(BitConverter.ToInt16(stream, startIndex) / scale);
                startIndex += 2;
                // Twice the diagonal, rounded up: width 3 and height 4 give a diagonal of 5 and
                // MaxWidth 10. It is the side of the square bitmap the symbol is drawn into around
                // its centre, so the rotated symbol fits whatever the angle.
                lineStyles[i].MaxWidth = (int)Math.Ceiling(Math.Sqrt(lineStyles[i].Height * lineStyles[i].Height + lineStyles[i].Width * lineStyles[i].Width)) * 2;

                short symbolElementCount = BitConverter.ToInt16(stream, startIndex);
                startIndex += 2;
                // each symbol element takes at least 8 bytes (type, width, color, transparency and point count)
                EnsureAvailable(stream, startIndex, symbolElementCount * 8);
                lineStyles[i].SymbolElementArray = new SymbolElement[symbolElementCount];

                //for each symbolelement
                for (k = 0; k < symbolElementCount; k++)
                {
                    EnsureAvailable(stream, startIndex, 8);
                    lineStyles[i].SymbolElementArray[k] = new SymbolElement();

                    // A single byte, mapped to an element type by SymbolsLib.
                    lineStyles[i].SymbolElementArray[k].ElementType = SymbolsLib.ByteToSymbolElementType(stream[startIndex]);
                    startIndex += 1;

                    lineStyles[i].SymbolElementArray[k].LineWidth = (short)Math.Round(BitConverter.ToInt16(stream, startIndex) / scale);
                    startIndex += 2;

                    // Stored as an index; it becomes a color only when drawing, through
                    // colorTemplate.
                    lineStyles[i].SymbolElementArray[k].ColorIndex = BitConverter.ToInt16(stream, startIndex);
                    startIndex += 2;

                    lineStyles[i].SymbolElementArray[k].Transparent = stream[startIndex];
                    startIndex += 1;

                    // Each point is two 32-bit integers, 8 bytes in all; a negative count fails
                    // the next check.
                    short pointCount = BitConverter.ToInt16(stream, startIndex);
                    startIndex += 2;
                    EnsureAvailable(stream, startIndex, pointCount * 8);
                    lineStyles[i].SymbolElementArray[k].PointArray = new Point[pointCount];

                    //for each vertex
                    for (int pointIndex = 0; pointIndex < pointCount; pointIndex++)
                    {
                        // Vertex coordinates are 32-bit, unlike the 16-bit style header fields,
                        // and are scaled the same way.
                        lineStyles[i].SymbolElementArray[k].PointArray[pointIndex].X = (int)Math.Round(BitConverter.ToInt32(stream, startIndex) / scale);
                        startIndex += 4;
                        lineStyles[i].SymbolElementArray[k].PointArray[pointIndex].Y = (int)Math.Round(BitConverter.ToInt32(stream, startIndex) / scale);
                        startIndex += 4;
                    }
                }
            }
        }

        private static void EnsureAvailable(byte[] stream, int startIndex, int length)
        {
            // Compares against Length minus length rather than adding startIndex and length, so
            // large values cannot overflow. Example: Length 20, startIndex 10, length 18 gives 10
            // > 2, so it throws.
            if (stream == null || startIndex < 0 || length < 0 || startIndex > stream.Length - length)
                throw new ArgumentException("Line styles stream is truncated or malformed.", "stream");
        }

        /// <summary>
        /// Draw a line style to a device context, rotated by the given cos and sin (scaled by 2000)
        /// </summary>
        /// <param name="hdc">device context</param>
        /// <param name="position">position on hdc</param>
        /// <param name="lineStyle">line style to draw</param>
        /// <param name="cos">cos of the angle, scaled by 2000</param>
        /// <param name="sin">sin of the angle, scaled by 2000</param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void DrawSingleLineStyle(IntPtr hdc, Point position, ComplexLineStyle lineStyle, int cos, int sin)
        {
            int oldWidth = 0;
            int oldColor = 0;
            int curColor;
            int oldBrush;
            int oldPen;
            int brush;
            SymbolElement[] symbols;
            SymbolElementType symbolType;
            POINTAPI tmpOriginalGDIPos = new POINTAPI();

            // Moves the viewport origin to position so element coordinates are drawn relative to
            // it; the previous origin is saved and restored at the end.
            GDI.SetViewportOrgEx(hdc, position.X, position.Y, ref tmpOriginalGDIPos);

            // oldWidth and oldColor track the pen currently selected, so a new pen is created only
            // when width or color changes, and the pen it replaces is deleted at once.
            int originalPen = GDI.SelectObject(hdc, GDI.CreatePen(0, oldWidth, oldColor));
            symbols = lineStyle.SymbolElementArray;

            foreach (SymbolElement symbol in symbols)
            {
                Point[] points;
                Point tmp;
                int radius;

                symbolType = symbol.ElementType;
                switch (symbolType)
                {
                    case SymbolElementType.Point:
                        curColor = colorTemplate.GetColor(symbol.ColorIndex);
                        if (symbol.LineWidth != oldWidth || curColor != oldColor)
                        {
                            GDI.DeleteObject(GDI.SelectObject(hdc, GDI.CreatePen(0, symbol.LineWidth, curColor)));
                            oldWidth = symbol.LineWidth;
                            oldColor = curColor;
                        }

                        points = symbol.PointArray;
                        if (points.Length < 1)
                            break;
                        tmp = points[0];
                        // Rotation about the origin: x' = x·cos − y·sin, y' = x·sin + y·cos, then
                        // divided by 2000. At 90 degrees (cos 0, sin 2000) the point (10,0)
                        // becomes (0,10). Integer division truncates toward zero.
                        tmp.X = (-points[0].Y * sin + points[0].X * cos) / 2000;
                        tmp.Y = (points[0].Y * cos + points[0].X * sin) / 2000;

                        // A dot is an ellipse whose radius is half the line width, never less than
                        // 1.
                        radius = symbol.LineWidth / 2;
                        if (radius == 0)
                            radius = 1;
                        GDI.Ellipse(hdc, tmp.X - radius, tmp.Y - radius, tmp.X + radius, tmp.Y + radius);
                        break;
                    case SymbolElementType.PolyLine:
                        curColor = colorTemplate.GetColor(symbol.ColorIndex);
                        if (symbol.LineWidth != oldWidth || curColor != oldColor)
                        {
                            GDI.DeleteObject(GDI.SelectObject(hdc, GDI.CreatePen(0, symbol.LineWidth, curColor)));
                            oldWidth = symbol.LineWidth;
                            oldColor = curColor;
                        }

                        points = symbol.PointArray;
                        Point[] symPoints = new Point[points.Length];
                        for (int i = 0; i < symPoints.Length; i++)
                        {
                            symPoints[i].X = (-points[i].Y * sin + points[i].X * cos) / 2000;
                            symPoints[i].Y = (points[i].Y * cos + points[i].X * sin) / 2000;
                        }
                        GDI.Polyline(hdc, symPoints, symPoints.Length);
                        break;
                    case SymbolElementType.Circle:
                        curColor = colorTemplate.GetColor(symbol.ColorIndex);
                        if (symbol.LineWidth != oldWidth || curColor != oldColor)
                        {
                            GDI.DeleteObject(GDI.SelectObject(hdc, GDI.CreatePen(0, symbol.LineWidth, curColor)));
                            oldWidth = symbol.LineWidth;
                            oldColor = curColor;
                        }

                        points = symbol.PointArray;
                        if (points.Length < 2)
                            break;

                        // The null brush makes the circle an outline only.
                        oldBrush = GDI.SelectObject(hdc, GDI.GetStockObject(5)); //NULL_BRUSH
                        tmp = points[0];
                        tmp.X = (-points[0].Y * sin + points[0].X * cos) / 2000;
                        tmp.Y = (points[0].Y * cos + points[0].X * sin) / 2000;

                        // The radius is the second point's X, used unrotated, and is already in
                        // pixels from loading.
                        int rdCircle = points[1].X;
                        if (rdCircle == 0)
                            rdCircle = 1;
                        GDI.Ellipse(hdc, tmp.X - rdCircle, tmp.Y - rdCircle, tmp.X + rdCircle, tmp.Y + rdCircle);

                        GDI.SelectObject(hdc, oldBrush);
                        break;
                    case SymbolElementType.FilledPolygon:
                        // The null pen leaves the polygon without an outline; the brush is created
                        // per element and deleted once deselected.
                        oldPen = GDI.SelectObject(hdc, GDI.GetStockObject(8)); //NULL_PEN
                        brush = GDI.CreateSolidBrush(colorTemplate.GetColor(symbol.ColorIndex));
                        oldBrush = GDI.SelectObject(hdc, brush);

                        Point[] points2 = new Point[symbol.PointArray.Length];

                        for (int i = 0; i < points2.Length; i++)
                        {
                            points2[i].X = (-symbol.PointArray[i].Y * sin + symbol.PointArray[i].X * cos) / 2000;
                            points2[i].Y = (symbol.PointArray[i].Y * cos + symbol.PointArray[i].X * sin) / 2000;
                        }

                        GDI.Polygon(hdc, points2, points2.Length);
                        GDI.SelectObject(hdc, oldBrush);
                        GDI.SelectObject(hdc, oldPen);
                        GDI.DeleteObject(brush);
                        break;
                    case SymbolElementType.FilledCircle:
                        // Checked before any object is selected, so breaking here leaves nothing
                        // to restore.
                        if (symbol.PointArray.Length < 2)
                            break;
                        oldPen = GDI.SelectObject(hdc, GDI.GetStockObject(8)); //NULL_PEN
                        brush = GDI.CreateSolidBrush(colorTemplate.GetColor(symbol.ColorIndex));
                        oldBrush = GDI.SelectObject(hdc, brush);

                        points = symbol.PointArray;
                        tmp = points[0];
                        tmp.X = (-points[0].Y * sin + points[0].X * cos) / 2000;
                        tmp.Y = (points[0].Y * cos + points[0].X * sin) / 2000;

                        int rdFilledCircle = points[1].X;
                        // A zero radius becomes 2 here, whereas an outlined circle uses 1.
                        if (rdFilledCircle == 0)
                            rdFilledCircle = 2;
                        GDI.Ellipse(hdc, tmp.X - rdFilledCircle, tmp.Y - rdFilledCircle, tmp.X + rdFilledCircle, tmp.Y + rdFilledCircle);

                        GDI.SelectObject(hdc, oldBrush);
                        GDI.SelectObject(hdc, oldPen);
                        GDI.DeleteObject(brush);
                        break;
                }
            }
            // Puts back the caller's pen and deletes the last pen created here in one step.
            GDI.DeleteObject(GDI.SelectObject(hdc, originalPen));
            GDI.SetViewportOrgEx(hdc, tmpOriginalGDIPos.x, tmpOriginalGDIPos.y, ref tmpOriginalGDIPos);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void DrawLineSymbol(IntPtr hdc, int nIndex, Point[][] lines)
        {
            ComplexLineStyle LS;
            Point[][] singleLines;
            Point[] thisLine;
            Point beginPoint;
            Point endPoint;
            Point rotationPoint;

            double distance;
            int distX;
            int distY;
            int cofSin;
            int cofCos;
            int cofWidth;

            int symbolCount;

            List<Point> objList;

            // An out-of-range index, including any index before a load, draws nothing.
            if (nIndex < 0 || nIndex >= lineStyles.Length)
                return;

            LS = lineStyles[nIndex];

            // A style with no elements draws nothing at all, not even the plain line.
            if (LS.SymbolElementArray.Length < 1)
                return;

            int oldBkMode = GDI.SetBkMode(hdc, 1);
            // The pen for the plain parts of the line takes its width and color from the style's
            // first element.
            int linePen = GDI.CreatePen(1, LS.SymbolElementArray[0].LineWidth, colorTemplate.GetColor(LS.SymbolElementArray[0].ColorIndex));
            int oldPen = GDI.SelectObject(hdc, linePen);

            // Spacing between consecutive symbols along the line; for example Width 20 with pivot
            // X 4 gives 16.
            cofWidth = LS.Width - LS.pivotPoint.X;
            singleLines = lines;

            for (int k = 0; k < singleLines.Length; k++)
            {
                thisLine = singleLines[k];

                if (ShowMode != SymbolShowStyle.Full)
                {
                    GDI.Polyline(hdc, thisLine, thisLine.Length);
                    continue;
                }

                // Collects the plain stretches still to be drawn; it starts at the first vertex
                // and is flushed whenever symbols interrupt it.
                objList = new List<Point>();
                objList.Add(thisLine[0]);

                for (int i = 0; i < thisLine.Length - 1; i++)
                {
                    beginPoint = thisLine[i];
                    endPoint = thisLine[i + 1];

                    distX = endPoint.X - beginPoint.X;
                    distY = endPoint.Y - beginPoint.Y;

                    distance = Math.Sqrt(distX * distX + distY * distY);

                    // Unit direction scaled by 2000: the segment (30,40) has distance 50, cofCos
                    // 1200 and cofSin 1600.
                    cofCos = (int)(2000 * distX / distance);
                    cofSin = (int)(2000 * distY / distance);

                    // The pivot is rotated like the symbol and subtracted from the draw position,
                    // so the pivot sits on the line.
                    rotationPoint = LS.pivotPoint;
                    rotationPoint.X = (-LS.pivotPoint.Y * cofSin + LS.pivotPoint.X * cofCos) / 2000;
                    rotationPoint.Y = (LS.pivotPoint.Y * cofCos + LS.pivotPoint.X * cofSin) / 2000;

                    // number of whole symbols fitting into this segment
                    symbolCount = (int)(distance / cofWidth);

                    // Continuing the example, distance 50 with spacing 16 gives 3 symbols, ending
                    // 48 pixels along; the last 2 pixels are drawn as plain line.
                    if (symbolCount != 0)
                    {
                        // Draws the plain line gathered so far before symbols are placed, then
                        // restarts the list.
                        if (objList.Count >= 2)
                            GDI.Polyline(hdc, objList.ToArray(), objList.Count);
                        objList.Clear();

                        if (symbolCount == 1)
                        {
                            // A single symbol is drawn straight onto the target, with no bitmap.
                            DrawSingleLineStyle(hdc, new Point(beginPoint.X - rotationPoint.X, beginPoint.Y - rotationPoint.Y), LS, cofCos, cofSin);

                            Point symbolEndPoint = new Point();
                            // End of the symbol along the segment; the plain line resumes from
                            // here to endPoint.
                            symbolEndPoint.X = cofWidth * cofCos / 2000 + beginPoint.X;
                            symbolEndPoint.Y = cofWidth * cofSin / 2000 + beginPoint.Y;
                            objList.Add(symbolEndPoint);
                        }
                        else if (symbolCount >= 2)
                        {
                            // With two or more symbols, all share one rotation, so the symbol is
                            // rendered once into a bitmap and copied repeatedly.
                            int bmSize = LS.MaxWidth;

                            IntPtr memdc = GDI.CreateCompatibleDC(hdc);
                            int memBitmap = GDI.CreateCompatibleBitmap(hdc, bmSize, bmSize);
                            int oldBitmap = GDI.SelectObject(memdc, memBitmap);

                            int bkBrush = GDI.CreateSolidBrush(backColor);
                            RECT memRect = new RECT();
                            memRect.Left = memRect.Top = 0;
                            memRect.Right = bmSize;
                            memRect.Bottom = bmSize;
                            // Filling with backColor makes everything around the symbol the color
                            // passed to TransparentImage.
                            GDI.FillRect(memdc, ref memRect, bkBrush);
                            GDI.DeleteObject(bkBrush);

                            // Drawn at the bitmap centre so elements rotated in any direction stay
                            // inside MaxWidth.
                            DrawSingleLineStyle(memdc, new Point(bmSize / 2, bmSize / 2), LS, cofCos, cofSin);

                            Point drawPoint = beginPoint;

                            for (int j = 0; j < symbolCount; j++)
                            {
                                if (j > 0)
                                {
                                    // The j-th symbol sits j spacings along the segment; j = 0
                                    // uses beginPoint itself.
                                    drawPoint.X = cofWidth * j * cofCos / 2000 + beginPoint.X;
                                    drawPoint.Y = cofWidth * j * cofSin / 2000 + beginPoint.Y;
                                }
                                // Subtracting the rotated pivot and half the bitmap size places
                                // the symbol's pivot on drawPoint, as in the single-symbol path.
                                GDI.TransparentImage(hdc, drawPoint.X - rotationPoint.X - bmSize / 2, drawPoint.Y - rotationPoint.Y - bmSize / 2, bmSize, bmSize, memdc, 0, 0, bmSize, bmSize, backColor);
                            }

                            // The bitmap is deselected before it is deleted, then the memory
                            // context is released.
                            GDI.SelectObject(memdc, oldBitmap);
                            GDI.DeleteObject(memBitmap);
                            GDI.DeleteDC(memdc);
                            GDI.DeleteObject(oldBitmap);

                            Point lastSymbolPoint = new Point();
                            // Point just past the last symbol, where the plain line resumes.
                            lastSymbolPoint.X = cofWidth * symbolCount * cofCos / 2000 + beginPoint.X;
                            lastSymbolPoint.Y = cofWidth * symbolCount * cofSin / 2000 + beginPoint.Y;
                            objList.Add(lastSymbolPoint);
                        }
                    }

                    // With no symbol in the segment, this just extends the running plain polyline
                    // to the next vertex.
                    objList.Add(endPoint);
                }

                // Flushes the plain stretch left after the last segment of this line.
                if (objList.Count >= 2)
                    GDI.Polyline(hdc, objList.ToArray(), objList.Count);
                objList.Clear();
            }

            // Restores the caller's pen and background mode before deleting the line pen, which
            // must not be selected when deleted.
            GDI.SelectObject(hdc, oldPen);
            GDI.SetBkMode(hdc, oldBkMode);
            GDI.DeleteObject(linePen);
        }
    }
}
