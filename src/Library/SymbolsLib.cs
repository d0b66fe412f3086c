/*
 * Loads a table of vector symbols from a byte buffer and draws them on a Windows device context
 * through GDI calls or System.Drawing. LoadSymbolsData fills the symbol array and records where
 * symbols with certain names sit in the index fields. The drawing methods then look symbols up by
 * those indexes and ignore any index outside the array. ShowShip scales and rotates one stored
 * symbol itself, ShowScalebar draws alternating coloured segments built by BuildScaleElements, and
 * Drawbitmap draws embedded images. Colour indexes go through the shared ColorTemplate, and a
 * change of its colour mode calls Dispose on every loaded symbol.
 */
using System;

using System.Drawing;
using WindowsAPI;
using Collector;

namespace Library
{
    /// <summary>
    /// 심볼 라이브러리 관리 클래스 
    /// </summary>
    public class SymbolsLib
    {
        /// <summary>
        /// Starts empty and each load replaces it whole, so because of the bound checks in the draw
        /// methods, calls made before loading draw nothing.
        /// </summary>
        Symbol[] m_Symbols;
        ColorTemplate m_Template;
        /// <summary>
        /// Divisor that turns raw symbol lengths into pixels in LoadSymbolsData and turns offsets
        /// into pixels in ShowShip; only the constructor sets it.
        /// </summary>
        int m_Pixel = 0;
            
        #region =    심볼 Index          =
        /// <summary>
        /// 큰 축적 창의 Index
        /// </summary>
        public int LargeScalebarIndex;

        /// <summary>
        /// 작은 창의 Index
        /// </summary>
        public int SmallScalebarIndex;

        /// <summary>
        /// 방위 표시 창 Index
        /// </summary>
        public int NorthArrowIndex;

        /// <summary>
        /// A 커서 Index
        /// </summary>
        public int CursorAIndex; //전방 커서

        /// <summary>
        /// B 커서 Index
        /// </summary>
        public int CursorBIndex; //커서 화살표

        /// <summary>
        /// 선박 외형 심볼 Index
        /// </summary>
        int m_ShipIndex;

        /// <summary>
        /// 작은 선박 심볼 Index
        /// </summary>
        int m_SmallShipIndex;

        /// <summary>
        /// 선속도 두께변화 화살표
        /// </summary>
        public int CourseArrowheadIndex; 
        #endregion

        /// <summary>
        /// 심볼 라이브러리 Constructor 
        /// </summary>
        /// <param name="template">컬러 템플릿</param>
        /// <param name="hmmOfPixel">비트맵 해상도</param>
        public SymbolsLib(ColorTemplate template, int hmmOfPixel)
        {
            this.m_Template = template;
            // The library stays subscribed for its lifetime, so every colour mode change disposes
            // the loaded symbols.
            m_Template.ColorModeChangedEvent += new ColorTemplate.ColorModeChanged(OncolorModeChanged);
            this.m_Pixel = hmmOfPixel;
            m_Symbols = new Symbol[0];
            // Every index starts at -1, the value the draw methods treat as absent, and stays -1
            // until a load finds a symbol with the matching name.
            SmallScalebarIndex = -1;
            LargeScalebarIndex = -1;
            NorthArrowIndex = -1;
            CursorAIndex = -1;
            CursorBIndex = -1;
            m_ShipIndex = -1;
            m_SmallShipIndex = -1;
            CourseArrowheadIndex = -1;
        }

        /// <summary>
        /// 메모리 할당 해제
        /// </summary>
        public void Dispose()
        {
            int i;
            Symbol symbol;
            Symbol[] temp_symbols = this.m_Symbols;
            // Disposes each symbol but keeps the array, so GetSymbol and the index fields still
            // reach the disposed objects until the next load replaces the array.
            for(i = 0;i < temp_symbols.Length;i++)
            {
                symbol = temp_symbols[i];
                symbol.Dispose();
            }
        }

        #region =  EventHandler =
        private void OncolorModeChanged(Collector.ColorMode mode)
        {
            // Runs on every template mode change; the mode value itself is not used.
            this.Dispose();
        }
        #endregion

        /// <summary>
        /// 심볼 정보 파일을 Load 한다.
        /// </summary>
        /// <param name="stream">심볼 데이터</param>
        /// <param name="startIndex">시작 위치</param>
        public void LoadSymbolsData(byte[] stream, int startIndex)
        {
            int i = 0;
            int j = 0;
            double mmOfPixel = 0.32;
            int elementCount = 0;
            int pointCount = 0;
            int pointIndex = 0;

            // All lengths and coordinates below are divided by this value. For example, with
            // m_Pixel 3 a raw 100 becomes 33.33, which rounds to 33 for positions but rises to 34
            // for Width and Height.
            mmOfPixel = (double)m_Pixel;
            i = startIndex;
            CheckRange(stream, i, 2);
            // The data at startIndex begins with a two-byte symbol count, read in the machine's
            // byte order by BitConverter, and the cursor i then moves past it.
            int symbolCount = BitConverter.ToInt16(stream, i);
            i = startIndex + 1 + 1;
            CheckCount(symbolCount);
            // Each symbol needs at least 18 header bytes, so a count the remaining buffer cannot
            // hold is rejected before the array is allocated. Because the count is an Int16, count
            // * 18 stays within int range.
            CheckRange(stream, i, symbolCount * 18);
            this.m_Symbols = new Symbol[symbolCount];

            j = 0;
            while (j < symbolCount)
            {
                // Header layout: an 8-byte name, four Int16 values (pivot X, pivot Y, width,
                // height) and an Int16 element count, 18 bytes in all.
                CheckRange(stream, i, 18);
                m_Symbols[j] = new Symbol();
                m_Symbols[j].Name = StringStream.GetString(stream, i, 8);
                i += 8;
                m_Symbols[j].pivotPoint.X = (int)Math.Round((double)(BitConverter.ToInt16(stream, i) / mmOfPixel));
                i = i + 2;
                m_Symbols[j].pivotPoint.Y = (int)Math.Round((double)(BitConverter.ToInt16(stream, i) / mmOfPixel));
                i = i + 2;
                // Width and Height round up, so any positive raw size gives at least 1 pixel when
                // m_Pixel is positive.
                m_Symbols[j].Width = (short)Math.Ceiling((double)(BitConverter.ToInt16(stream, i) / mmOfPixel));
                i = i + 2;
                m_Symbols[j].Height = (short)Math.Ceiling((double)(BitConverter.ToInt16(stream, i) / mmOfPixel));
                i = i + 2;
                // Twice the rounded-up diagonal. For example, Width 30 and Height 40 give a
                // diagonal of 50 and a MaxWidth of 100.
                m_Symbols[j].MaxWidth = (int)Math.Ceiling((double)Math.Sqrt((double)(this.m_Symbols[j].Height * this.m_Symbols[j].Height + this.m_Symbols[j].Width * this.m_Symbols[j].Width))) * 2;
                // Only exact, case-sensitive name matches set the index fields. If a name repeats,
                // the last symbol with it wins, and any other name sets nothing.
                if (m_Symbols[j].Name == "Aged")
                    this.LargeScalebarIndex = j;
                else if (m_Symbols[j].Name == "YANSHU")
                    this.SmallScalebarIndex = j;
                else if (m_Symbols[j].Name == "SUN")
                    this.NorthArrowIndex = j;
                else if (m_Symbols[j].Name == "CUR")
                    this.CursorAIndex = j;
                else if (m_Symbols[j].Name == "ARRAW")
                    this.CursorBIndex = j;
                else if (m_Symbols[j].Name == "YUS")
                    this.m_SmallShipIndex = j;
                else if (m_Symbols[j].Name == "SHIP")
                    this.CourseArrowheadIndex = j;
                else if (m_Symbols[j].Name == "SHIP2")
                    this.m_ShipIndex = j;
                                       
                // The element count is the last two bytes of the 18-byte header and is read after
                // the name checks.
                elementCount = BitConverter.ToInt16(stream, i);
                i = i + 2;
                CheckCount(elementCount);
                // Each element needs at least its 8 header bytes; the point data is checked
                // separately below.
                CheckRange(stream, i, elementCount * 8);
                m_Symbols[j].SymbolElementArray = new SymbolElement[elementCount];
                for (int k = 0; k < elementCount; k += 1)
                {
                    // Element layout: a type byte, an Int16 line width, an Int16 colour index, a
                    // transparency byte and an Int16 point count.
                    CheckRange(stream, i, 8);
                    m_Symbols[j].SymbolElementArray[k] = new SymbolElement();
                    m_Symbols[j].SymbolElementArray[k].ElementType = ByteToSymbolElementType(stream[i]);
                    i = i + 1;
                    m_Symbols[j].SymbolElementArray[k].LineWidth = (short)Math.Round((double)(BitConverter.ToInt16(stream, i) / mmOfPixel));
                    i = (i + 2);
                    m_Symbols[j].SymbolElementArray[k].ColorIndex = BitConverter.ToInt16(stream, i);
                    i = i + 2;
                    m_Symbols[j].SymbolElementArray[k].Transparent = stream[i];
                    i = i + 1;
                    pointCount = BitConverter.ToInt16(stream, i);
                    i = i + 2;
                    CheckCount(pointCount);
                    // Each point is two Int32 values, so this range covers the whole point list
                    // and the inner loop needs no further check.
                    CheckRange(stream, i, pointCount * 8);
                    m_Symbols[j].SymbolElementArray[k].PointArray = new System.Drawing.Point[pointCount];
                    pointIndex = 0;
                    while (pointIndex < pointCount)
                    {
                        m_Symbols[j].SymbolElementArray[k].PointArray[pointIndex] = new Point();
                        // Point coordinates use the same division and rounding as the pivot.
                        m_Symbols[j].SymbolElementArray[k].PointArray[pointIndex].X = (int)Math.Round((double)(BitConverter.ToInt32(stream, i) / mmOfPixel));
                        i += 4;
                        m_Symbols[j].SymbolElementArray[k].PointArray[pointIndex].Y = (int)Math.Round((double)(BitConverter.ToInt32(stream, i) / mmOfPixel));
                        i += 4;

                        ++pointIndex;
                    }
                }
                ++j;
            } 
        }

        private static void CheckCount(int count)
        {
            if (count < 0)
                throw new ArgumentOutOfRangeException("stream", "Symbol data contains a negative count.");
        }

        /// <summary>
        /// The test is written as offset &gt; Length - length so that offset + length cannot
        /// overflow. Negative offsets and negative lengths are rejected as well.
        /// </summary>
        private static void CheckRange(byte[] stream, int offset, int length)
        {
            if (stream == null)
                throw new ArgumentNullException("stream");
            if (offset < 0 || length < 0 || offset > stream.Length - length)
                throw new ArgumentOutOfRangeException("stream", "Symbol data is shorter than its declared contents.");
        }

        /// <summary>
        /// 바이트 값을 심볼 요소 타입으로 바꾸어준다. 
        /// </summary>
        /// <param name="value"></param>
        public static SymbolElementType ByteToSymbolElementType(byte value)
        {
            SymbolElementType elementType;
            // Codes 1 to 4 map to drawable shapes; 0 and every other byte fall back to Point.
            switch (value)
            {
                case 1:
                    elementType = SymbolElementType.PolyLine;
                    break;

                case 2:
                    elementType = SymbolElementType.Circle;
                    break;

                case 3:
                    elementType = SymbolElementType.FilledPolygon;
                    break;

                case 4:
                    elementType = SymbolElementType.FilledCircle;
                    break;

                default:
                    elementType = SymbolElementType.Point;
                    break;
            }

            return elementType;
        }

        /// <summary>
        /// 심볼을 벡터로 그린다.
        /// </summary>
        /// <param name="hdc"></param>
        /// <param name="nIndex"></param>
        /// <param name="pt"></param>
        /// <param name="angle"></param>
        public void DrawSymbol(IntPtr hdc, int nIndex, System.Drawing.Point pt, double angle)
        {
            // Negative indexes, including the -1 left for names that were not found, and indexes
            // past the array are ignored without error.
            if (nIndex < 0)
            {
                return;
            }

            if (nIndex < this.m_Symbols.Length)
            {
                // This overload always draws in vector mode with the caller's angle.
                this.m_Symbols[nIndex].ShowSymbol(hdc, pt, angle, SymbolShowMode.Vector, m_Template);
            }
        }

        /// <summary>
        /// 심볼을 지정한 모드로 그린다.
        /// </summary>
        /// <param name="hdc"></param>
        /// <param name="nIndex"></param>
        /// <param name="pt"></param>
        /// <param name="mode"></param>
        /// <param name="angle"></param>
        public void DrawSymbol(IntPtr hdc, int nIndex, System.Drawing.Point pt, SymbolShowMode mode, double angle)
        {
            if (nIndex >= 0)
            {
                if (nIndex < this.m_Symbols.Length)
                {
                    this.m_Symbols[nIndex].ShowSymbol(hdc, pt, angle, mode, this.m_Template);
                }
            }
        }

        /// <summary>
        /// 심볼을 비트맵으로 그린다.
        /// </summary>
        /// <param name="hdc"></param>
        /// <param name="nIndex"></param>
        /// <param name="pt"></param>
        public void DrawSymbol(IntPtr hdc, int nIndex, System.Drawing.Point pt)
        {
            if (nIndex >= 0)
            {
                if (nIndex < this.m_Symbols.Length)
                {
                    // Bitmap mode is always drawn with an angle of zero.
                    this.m_Symbols[nIndex].ShowSymbol(hdc, pt, 0.0, SymbolShowMode.Bitmap, m_Template);
                }
            }
        }

        /// <summary>
        /// 심볼 라이브러리에서 심볼을 가져온다.
        /// </summary>
        /// <param name="nIndex"></param>
        public Symbol GetSymbol(int nIndex)
        {
            // Returns null instead of throwing for any index outside the array.
            if (nIndex >= 0 && nIndex < this.m_Symbols.Length)
            {
                return this.m_Symbols[nIndex];
            }

            return null;
        }
         
         
        /// <summary>
        ///  선박표시 
        /// </summary>
        /// <param name="hdc"></param>
        /// <param name="position"></param>
        /// <param name="GpsOffsetLeft"></param>
        /// <param name="GpsOffsetTop"></param>
        /// <param name="GpsOffsetRight"></param>
        /// <param name="GpsOffsetBottom"></param>
        /// <param name="headAngle"></param>
        public void ShowShip(IntPtr hdc, System.Drawing.Point position, float GpsOffsetLeft, float GpsOffsetTop, float GpsOffsetRight, float GpsOffsetBottom, double headAngle)
        {
            // The ship's overall size is the sum of opposite offsets; for example, left 4 and
            // right 6 give a width of 10.
            float width = GpsOffsetLeft + GpsOffsetRight;
            float height = GpsOffsetTop + GpsOffsetBottom;

            // A ship shorter than 6 units gets the small symbol drawn upright at position with no
            // scaling, or nothing at all if that symbol was not loaded.
            if (height < 6f)
            {
                // 선박이 작으면 기본 심볼로 표시
                if (this.m_SmallShipIndex >= 0 && this.m_SmallShipIndex < this.m_Symbols.Length)
                {
                    this.m_Symbols[this.m_SmallShipIndex].ShowSymbol(hdc, position, 0.0, SymbolShowMode.Vector, m_Template);
                }
                return;
            }

            if (this.m_ShipIndex < 0 || this.m_ShipIndex >= this.m_Symbols.Length)
            {
                return;
            }

            // headAngle is in radians, as Math.Cos and Math.Sin expect.
            double cos = Math.Cos(headAngle);
            double sin = Math.Sin(headAngle);
            // The scale factors stretch the stored symbol to the ship's size. Offsets times 100
            // over m_Pixel give pixels, which are divided by the symbol's pixel size. For example,
            // width 10, m_Pixel 5 and a symbol Width of 50 give 200 / 50 = 4.
            double scaleX = width * 100f / this.m_Pixel / this.m_Symbols[this.m_ShipIndex].Width;
            double scaleY = height * 100f / this.m_Pixel / this.m_Symbols[this.m_ShipIndex].Height;

            System.Drawing.Point pivot = new System.Drawing.Point();
            // The scaled pivot is shifted by how far the right and bottom offsets differ from half
            // the size. With left 4 and right 6 the shift is 1 unit, or 100 / m_Pixel pixels.
            pivot.X = (int)(this.m_Symbols[this.m_ShipIndex].pivotPoint.X * scaleX - (GpsOffsetRight - width / 2f) * 100f / this.m_Pixel);
            pivot.Y = (int)(this.m_Symbols[this.m_ShipIndex].pivotPoint.Y * scaleY - (GpsOffsetBottom - height / 2f) * 100f / this.m_Pixel);

            System.Drawing.Point rotated = new System.Drawing.Point();
            // Rotates the pivot by headAngle with the same formula applied to every element point
            // below.
            rotated.X = (int)(-pivot.Y * sin + pivot.X * cos);
            rotated.Y = (int)(pivot.Y * cos + pivot.X * sin);

            System.Drawing.Point origin = new System.Drawing.Point();
            // Subtracting the rotated pivot makes that pivot land exactly on position once the
            // viewport origin is moved.
            origin.X = position.X - rotated.X;
            origin.Y = position.Y - rotated.Y;

            POINTAPI oldOrigin = new POINTAPI();
            // From here on, element coordinates are relative to origin; the old origin is restored
            // at the end.
            WindowsAPI.GDI.SetViewportOrgEx(hdc, origin.X, origin.Y, ref oldOrigin);

            int lineWidth = 0;
            int currentColor = 0;
            // A zero-width pen of colour 0 starts as the current pen. lineWidth and currentColor
            // track it, so a pen is recreated only when an element needs a different width or
            // colour.
            int pen = WindowsAPI.GDI.CreatePen(0, lineWidth, currentColor);
            int oldPen = WindowsAPI.GDI.SelectObject(hdc, pen);

            SymbolElement[] elements = this.m_Symbols[this.m_ShipIndex].SymbolElementArray;
            for (int i = 0; i < elements.Length; i++)
            {
                SymbolElement element = elements[i];
                // Only Point and PolyLine elements are drawn here; the other element types fall
                // through the switch.
                switch (element.ElementType)
                {
                    case SymbolElementType.Point:
                    {
                        int color = this.m_Template.GetColor(element.ColorIndex);
                        if (element.LineWidth != lineWidth || currentColor != color)
                        {
                            // The new pen is one pixel wider than the stored width. The pen it
                            // replaces, including the initial one, is deleted right after it is
                            // deselected.
                            int newPen = WindowsAPI.GDI.CreatePen(0, element.LineWidth + 1, color);
                            int prevPen = WindowsAPI.GDI.SelectObject(hdc, newPen);
                            WindowsAPI.GDI.DeleteObject(prevPen);
                            lineWidth = element.LineWidth;
                            currentColor = color;
                        }

                        // Uses only the first point, so a Point element needs at least one point.
                        // That point is scaled and rotated like the pivot.
                        System.Drawing.Point center = element.PointArray[0];
                        center.X = (int)(-element.PointArray[0].Y * scaleY * sin + element.PointArray[0].X * scaleX * cos);
                        center.Y = (int)(element.PointArray[0].Y * scaleY * cos + element.PointArray[0].X * scaleX * sin);

                        // The radius is half the line width, rounded down and at least 1; for
                        // example, width 5 gives 2 and width 1 gives 1.
                        int radius = element.LineWidth / 2;
                        if (radius == 0)
                        {
                            radius = 1;
                        }
                        WindowsAPI.GDI.Ellipse(hdc, center.X - radius, center.Y - radius, center.X + radius, center.Y + radius);
                        break;
                    }

                    case SymbolElementType.PolyLine:
                    {
                        int color = this.m_Template.GetColor(element.ColorIndex);
                        if (element.LineWidth != lineWidth || currentColor != color)
                        {
                            int newPen = WindowsAPI.GDI.CreatePen(0, element.LineWidth + 1, color);
                            int prevPen = WindowsAPI.GDI.SelectObject(hdc, newPen);
                            WindowsAPI.GDI.DeleteObject(prevPen);
                            lineWidth = element.LineWidth;
                            currentColor = color;
                        }

                        // Builds a scaled and rotated copy of every point, leaving the stored
                        // symbol unchanged.
                        System.Drawing.Point[] points = new System.Drawing.Point[element.PointArray.Length];
                        for (int k = 0; k < element.PointArray.Length; k++)
                        {
                            System.Drawing.Point point = element.PointArray[k];
                            points[k] = new System.Drawing.Point();
                            points[k].X = (int)(-point.Y * scaleY * sin + point.X * scaleX * cos);
                            points[k].Y = (int)(point.Y * scaleY * cos + point.X * scaleX * sin);
                        }
                        WindowsAPI.GDI.Polyline(hdc, points, points.Length);
                        break;
                    }
                }
            }

            // Reselecting the original pen returns the last pen created in the loop, which is
            // deleted here.
            WindowsAPI.GDI.DeleteObject(WindowsAPI.GDI.SelectObject(hdc, oldPen));
            WindowsAPI.GDI.SetViewportOrgEx(hdc, oldOrigin.x, oldOrigin.y, ref oldOrigin);
        }

        /// <summary>
        /// 스케일 바 표시
        /// </summary>
        /// <param name="hdc"></param>
        /// <param name="pt"></param>
        /// <param name="scale"></param>
        /// <param name="length"></param>
        /// <param name="MapHeight"></param>
        public void ShowScalebar(IntPtr hdc, System.Drawing.Point pt, double scale, double length, int MapHeight)
        {
            ScaleElement[] scaleElements;

            // Below scale 80000 the bar covers half of length in 10 segments; otherwise it covers
            // five times length in 5 segments. For example, length 200 gives 100 in segments of
            // 10, or 1000 in segments of 200.
            if (scale < 80000.0)
            {
                scaleElements = this.BuildScaleElements(pt, length / 2.0, 10, MapHeight);
            }
            else
            {
                scaleElements = this.BuildScaleElements(pt, length * 5.0, 5, MapHeight);
            }

            for (int i = 0; i < scaleElements.Length; i++)
            {
                ScaleElement scaleElement = scaleElements[i];
                // Each segment gets its own 4-pixel pen, which is deselected and deleted before
                // the next segment is drawn.
                int pen = WindowsAPI.GDI.CreatePen(0, 4, this.m_Template.GetColor(scaleElement.colorindex));
                int oldPen = WindowsAPI.GDI.SelectObject(hdc, pen);
                WindowsAPI.GDI.Polyline(hdc, scaleElement.pointArry, scaleElement.pointArry.Length);
                WindowsAPI.GDI.SelectObject(hdc, oldPen);
                WindowsAPI.GDI.DeleteObject(pen);
            }
        }

        /// <summary>
        /// 스케일 바 구간 목록 만들기
        /// </summary>
        /// <param name="pt"></param>
        /// <param name="length"></param>
        /// <param name="count"></param>
        /// <param name="MapHeight"></param>
        /// <returns></returns>
        private ScaleElement[] BuildScaleElements(System.Drawing.Point pt, double length, int count, int MapHeight)
        {
            System.Collections.Generic.List<ScaleElement> scaleElementList = new System.Collections.Generic.List<ScaleElement>();

            // Truncated to an integer. For example, 105 over 10 gives 10, so the bar can come out
            // a few pixels shorter than length.
            int segmentLength = (int)(length / count);
            ScaleElement scaleElement;
            for (int index = 0; index < count; ++index)
            {
                scaleElement = new ScaleElement();
                // Starting at index 0, segments alternate between template colours 3 and 12, or
                // between 25 and 24 for the five-segment bar.
                if (index % 2 != 0)
                {
                    scaleElement.colorindex = 12;
                    if (count == 5)
                        scaleElement.colorindex = 24;
                }
                else
                {
                    scaleElement.colorindex = 3;
                    if (count == 5)
                        scaleElement.colorindex = 25;
                }
                scaleElement.pointArry = new System.Drawing.Point[2];
                // Segments run upward from pt, each one starting where the previous one ended.
                scaleElement.pointArry[0] = new System.Drawing.Point(pt.X, pt.Y - index * segmentLength);
                // When this segment's end would be at or past MapHeight in Y, the end is clamped
                // to MapHeight and no more segments are built. For example, pt.Y 500, segment 10
                // and MapHeight 480 give one segment from 500 to 480, while pt.Y 300 gives every
                // segment.
                if (pt.Y - (index + 1) * segmentLength >= MapHeight)
                {
                    scaleElement.pointArry[1] = new System.Drawing.Point(pt.X, MapHeight);
                    scaleElementList.Add(scaleElement);
                    break;
                }
                scaleElement.pointArry[1] = new System.Drawing.Point(pt.X, pt.Y - (index + 1) * segmentLength);
                scaleElementList.Add(scaleElement);
            }
            return scaleElementList.ToArray();
        }

        /// <summary>
        /// 심볼을 비트맵으로 그려준다. - 커서
        /// </summary>
        /// <param name="hdc"></param>
        /// <param name="index"></param>
        /// <param name="pt"></param>
        public void Drawbitmap(IntPtr hdc, int index, System.Drawing.Point pt)
        {
            Graphics graphics = null;
            System.Drawing.Bitmap bitmap = null;
            graphics = Graphics.FromHdc(hdc);

            // Indexes 1 to 3 pick an embedded image. Any other index draws nothing, but the
            // Graphics object is still created and disposed.
            switch (index)
            {
                case 1:
                    bitmap = MapLib.Properties.Resources.Image1;
                    break;

                case 2:
                    bitmap = MapLib.Properties.Resources.Image2;
                    break;

                case 3:
                    bitmap = MapLib.Properties.Resources.Image3;
                    break;
            }
            if (bitmap != null)
            {
                // Places the image's top-left corner 15 pixels left of and 15 pixels above pt.
                graphics.DrawImage(bitmap, pt.X - 15, pt.Y - 15);
                bitmap.Dispose();
                bitmap = null;
            }

            graphics.Dispose();
        }
    }
}
