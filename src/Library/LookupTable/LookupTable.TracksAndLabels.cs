/*
 * Draws track and label overlays onto a Win32 device context: leg labels built from a condition
 * record, static text, a unit's track line with its point markers, and feature symbols chosen from
 * attribute values. Leg labels go through System.Drawing via Graphics.FromHdc, while the other
 * methods call GDI directly and reselect the previous objects they replaced before returning.
 * Track lines and track points both take their colour from the chart viewer's colour template,
 * with oldMode choosing index 42 instead of 41. Feature symbols fall back to DrawSY when no
 * attribute combination matches.
 */
using System;
using System.Drawing;
using Collector;
using System.Runtime.CompilerServices;

namespace Library
{
    /// <summary>
    /// Description of LookupTable.
    /// </summary>
    public partial class LookupTable
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void DrawLegLabel(IntPtr hdc, Point start, Point end, Leglin_condition condition, Color color)
        {
            // A zero handle leaves nothing to draw on, so the method returns before
            // Graphics.FromHdc is attempted.
            if (hdc == IntPtr.Zero)
            {
                return;
            }
            Graphics graphics = Graphics.FromHdc(hdc);
            string text = "";
            // Mileage is in metres, and a zero value skips the distance part even when MarkMileage
            // is set; for example, 3704 with NM gives "2.0M".
            if (condition.MarkMileage && condition.strMileage != 0.0)
            {
                if (condition.distanceUnit == DistanceUnit.NM)
                {
                    double nauticalMiles = condition.strMileage / 1852.0;
                    text = string.Concat(nauticalMiles.ToString("F1"), "M");
                }
                else
                {
                    double kilometres = condition.strMileage / 1000.0;
                    text = string.Concat(kilometres.ToString("F1"), "KM");
                }
            }
            if (condition.MarkAngle)
            {
                // Each later part gets a comma only if text already exists, so mileage plus an
                // angle of 45 gives "2.0M,45.0°".
                if (text != "")
                {
                    text = string.Concat(text, ",");
                }
                text = string.Concat(text, condition.Angle.ToString("F1"), "°");
            }
            // Speed is held in km/h, and non-positive speeds are left out; for knots it is divided
            // by 1.852, so 18.52 becomes "10.0节".
            if (condition.MarkPlamSpd && condition.plnspd > 0f)
            {
                if (text != "")
                {
                    text = string.Concat(text, ",");
                }
                if (condition.speedunit == SpeedUnit.Knot)
                {
                    text = string.Concat(text, (condition.plnspd / 1.852).ToString("F1"), "节");
                }
                else
                {
                    text = string.Concat(text, condition.plnspd.ToString("F1"), "km/h");
                }
            }
            // With no text, no font, pen or brush is created and only the Graphics object is
            // disposed.
            if (text != "")
            {
                // The label sits 5 pixels right of and below the leg midpoint; start (0,0) and end
                // (100,40) give (55,25).
                Point position = new Point((start.X + end.X) / 2 + 5, (start.Y + end.Y) / 2 + 5);
                Font font = new Font("宋体", 12f);
                SizeF textSize = graphics.MeasureString(text, font);
                Pen pen = new Pen(color);
                // The frame uses the leg colour and the measured text size, and it is drawn before
                // the black text so the text sits on top of it.
                graphics.DrawRectangle(pen, position.X, position.Y, textSize.Width, textSize.Height);
                SolidBrush brush = new SolidBrush(Color.Black);
                StringFormat format = new StringFormat();
                format.Alignment = StringAlignment.Near;
                PointF origin = new PointF((float)position.X, (float)position.Y);
                graphics.DrawString(text, font, brush, origin, format);
                format.Dispose();
                font.Dispose();
                pen.Dispose();
                brush.Dispose();
            }
            graphics.Dispose();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void DrawStaticText(IntPtr hdc, Point position, TXStruct textStyle)
        {
            // A GDI font of height textStyle.BodySize is created on each call and deleted at the
            // end, only after the previous font has been reselected.
            int font = WindowsAPI.GDI.CreateFont(textStyle.BodySize, 0, 0, 0, 500, 0, 0, 0, 0, 0, 0, 0, 32, "宋体");
            int oldFont = WindowsAPI.GDI.SelectObject(hdc, font);
            // Background mode 1 is transparent, so the text does not paint a filled box behind
            // itself.
            int oldBkMode = WindowsAPI.GDI.SetBkMode(hdc, 1);
            int oldTextColor = WindowsAPI.GDI.SetTextColor(hdc, GetColor(EncViewer.ChartViewer.colorTemplate, 2));
            WindowsAPI.RECT rect = default(WindowsAPI.RECT);
            // The rectangle has zero size at the position, and flags 256 (no clipping) and 32
            // (single line) let the text extend past it, with textStyle.Align setting placement
            // relative to that point.
            rect.Right = rect.Left = position.X;
            rect.Top = rect.Bottom = position.Y;
            WindowsAPI.GDI.DrawText(hdc, textStyle.StaticText, textStyle.StaticText.Length, ref rect, textStyle.Align | 256 | 32);
            // The mode, colour and font are restored so the caller's DC is left as it was, and the
            // font is deselected before DeleteObject runs.
            WindowsAPI.GDI.SetBkMode(hdc, oldBkMode);
            WindowsAPI.GDI.SetTextColor(hdc, oldTextColor);
            WindowsAPI.GDI.SelectObject(hdc, oldFont);
            WindowsAPI.GDI.DeleteObject(font);
        }

        //单位艇
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void DrawTrack(IntPtr hdc, Point[] points, bool oldMode)
        {
            LSStruct lSStruct = new LSStruct();
            // Both modes draw a solid line, but oldMode draws it thinner (1 instead of 2) and in
            // colour index 42 instead of 41.
            if (oldMode)
            {
                lSStruct.Type = LineStyle.SOLD;
                lSStruct.LineWidth = 1;
                lSStruct.ColorIndex = 42;
            }
            else
            {
                lSStruct.Type = LineStyle.SOLD;
                lSStruct.LineWidth = 2;
                lSStruct.ColorIndex = 41;
            }
            DrawLine(hdc, points, lSStruct);
        }

        //单位艇标点
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void DrawTrackPoint(IntPtr hdc, Point[] points, int startIndex, bool oldMode)
        {
            int color = -1;
            if (oldMode)
            {
                color = GetColor(EncViewer.ChartViewer.colorTemplate, 42);
            }
            else
            {
                color = GetColor(EncViewer.ChartViewer.colorTemplate, 41);
            }
            int brush = WindowsAPI.GDI.CreateSolidBrush(color);
            // Stock object 8 is the null pen, so each marker is filled with no outline.
            int pen = WindowsAPI.GDI.GetStockObject(8);
            int oldPen = WindowsAPI.GDI.SelectObject(hdc, pen);
            int oldBrush = WindowsAPI.GDI.SelectObject(hdc, brush);
            // Points before startIndex are skipped, and a startIndex at or past the array length
            // draws nothing.
            for (int i = startIndex; i < points.Length; i++)
            {
                // A point at (100,100) gives Rectangle(96,96,105,105), a small square around the
                // point.
                WindowsAPI.GDI.Rectangle(hdc, points[i].X - 4, points[i].Y - 4, points[i].X + 5, points[i].Y + 5);
            }
            // The original pen and brush are reselected before the created brush is deleted, so
            // the brush is no longer selected into the DC.
            WindowsAPI.GDI.SelectObject(hdc, oldPen);
            WindowsAPI.GDI.SelectObject(hdc, oldBrush);
            WindowsAPI.GDI.DeleteObject(pen);
            WindowsAPI.GDI.DeleteObject(brush);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void DrawFeatureSymbol(IntPtr hdc, Point position, SYStruct symbol, Collector.FeatureAttribute[] attributes)
        {
            // Three attribute values, looked up by codes 2, 66 and 75, decide the symbol and are
            // compared as exact strings.
            string shape = findSStringForCode(2, attributes);
            string category = findSStringForCode(66, attributes);
            string colour = findSStringForCode(75, attributes);
            int symbolIndex = -1;
            // The colour value is tested first, so a colour match that fails its category and
            // shape test keeps -1 and never reaches the shape-only branch.
            if (colour == "JTqnfJ9X7D404LN5bwL")
            {
                if ((category == "JZfpckiQTap7GBcxDVB" || category == "JT4nfJ9X7D404LN5bwL" || category == "JT0nfJ9X7D404LN5bwL")
                    && (shape == "hiBGQbQY2JgpN34xdcJ" || shape == "JTrnfJ9X7D404LN5bwL" || shape == "JTqnfJ9X7D404LN5bwL"))
                {
                    symbolIndex = 485;
                }
            }
            else if (colour == "JTrnfJ9X7D404LN5bwL")
            {
                if (category == "JTrnfDiX7D404LN5bwL" && (shape == "hiBGQbQY2JgpN34xdcJ" || shape == "JTrnfJ9X7D404LN5bwL"))
                {
                    symbolIndex = 486;
                }
            }
            else if (shape == "hiBGQbQY2JgpN34xdcJ")
            {
                if (category == "JTqnfJ9X7D404LN5bwL")
                {
                    symbolIndex = 471;
                }
                else if (category == "JZ1mfJ9X7D404LN5bwL")
                {
                    symbolIndex = 472;
                }
            }
            // With no match, drawing goes to DrawSY with the style and attributes; otherwise the
            // fixed library symbol index is drawn at the position.
            if (symbolIndex == -1)
            {
                DrawSY(hdc, position, symbol, attributes);
            }
            else
            {
                EncViewer.ChartViewer.symbolsLib.DrawSymbol(hdc, symbolIndex, position);
            }
        }
    }
}
