/*
 * Thin static adapters for chart drawing. They forward to the GDI wrapper, System.Drawing, Math,
 * Regex and the Factory lookups. Most take arguments typed as object and cast them back to the
 * concrete type (SymbolsLib, List<Point>, Graphics, Pen and so on) just before the call. A value
 * of the wrong type therefore fails with InvalidCastException inside the helper, and a null one
 * fails with NullReferenceException when its member is called.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Drawing;
using System.Text.RegularExpressions;
using WindowsAPI;
using Collector;

namespace Library
{
    public partial class LookupTable
    {
        #region 圖元、查表區
        #region "圖形向量、CHARS使用函數"

        /// <summary>
        /// The symbols argument must be a SymbolsLib; the symbol is drawn at pt with the given
        /// angle.
        /// </summary>
        internal static void DrawSymbol(object symbols, IntPtr hdc, Int32 nIndex, Point pt, double angle) { ((SymbolsLib)symbols).DrawSymbol(hdc, nIndex, pt, angle); }
        internal static Int32 GetStockObject(Int32 objectIndex) { return GDI.GetStockObject(objectIndex); }
        internal static Int32 SelectObject(IntPtr hdc, Int32 handle) { return GDI.SelectObject(hdc, handle); }
        /// <summary>
        /// 填色
        /// </summary>
        internal static Int32 GetColor(object colors, Int32 nIndex) { return ((ColorTemplate)colors).GetColor(nIndex); }
        internal static Int32 CreateSolidBrush(Int32 color) { return GDI.CreateSolidBrush(color); }
        /// <summary>
        /// Returns a new array copied from the list, typed as object so it can be handed to
        /// Polygon, Polyline or DrawPattern, which cast it back to Point[].
        /// </summary>
        internal static object PointListToArray(object points) { return ((List<Point>)points).ToArray(); }
        internal static Int32 PointListCount(object points) { return ((List<Point>)points).Count; }
        /// <summary>
        /// The count is passed separately from the array, so callers pair it with PointListCount of
        /// the same list the array came from.
        /// </summary>
        internal static Int32 Polygon(IntPtr hdc, object points, Int32 count) { return GDI.Polygon(hdc, (Point[])points, count); }
        /// <summary>
        /// Frees handles produced by CreateSolidBrush, CreatePen or CreateFont once they are no
        /// longer selected.
        /// </summary>
        internal static Int32 DeleteObject(Int32 handle) { return GDI.DeleteObject(handle); }
        #endregion

        #region "自然、定型化、線型、簡單線型圖元"
        /// <summary>
        /// 圖形向量，靈活的物件填充
        /// </summary>
        internal static void DrawPattern(object patterns, IntPtr hdc, Int32 Index, object points) { ((PatternsLib)patterns).DrawPattern(hdc, Index, (Point[])points); }
        /// <summary>
        /// 複雜的線型類型
        /// </summary>
        internal static void DrawLineSymbol(object lineStyles, IntPtr hdc, Int32 nIndex, object lines) { ((ComplexLineStylesLib)lineStyles).DrawLineSymbol(hdc, nIndex, (Point[][])lines); }
        internal static Int32 SetBkMode(IntPtr hdc, Int32 mode) { return GDI.SetBkMode(hdc, mode); }
        internal static Int32 CreatePen(Int32 style, Int32 width, Int32 color) { return GDI.CreatePen(style, width, color); }
        /// <summary>
        /// 主要函數、畫多個線段
        /// </summary>
        internal static Int32 Polyline(IntPtr hdc, object points, Int32 count) { return GDI.Polyline(hdc, (Point[])points, count); }
        /// <summary>
        /// Empties the depth-area list in place, so every holder of that same list sees it empty;
        /// DepthAreaCount then reads 0.
        /// </summary>
        internal static void ClearDepthAreas(object areas) { ((List<DEPAREs>)areas).Clear(); }
        #endregion

        #region 算數
        /// <summary>
        /// Math.Abs throws OverflowException for Int32.MinValue, since its positive value does not
        /// fit in an Int32.
        /// </summary>
        internal static Int32 AbsInt(Int32 value) { return Math.Abs(value); }
        internal static double AbsDouble(double value) { return Math.Abs(value); }
        /// <summary>
        /// Parses with the current culture and throws FormatException on malformed text and
        /// ArgumentNullException on null; ParseInt below behaves the same way.
        /// </summary>
        internal static double ParseDouble(object text) { return double.Parse((string)text); }
        internal static Int32 ParseInt(object text) { return int.Parse((string)text); }

        /// <summary>
        /// Angles are in radians, so Cos(Math.PI) gives -1.
        /// </summary>
        internal static double Cos(double angle) { return Math.Cos(angle); }
        internal static double Sin(double angle) { return Math.Sin(angle); }
        internal static Int32 Arc(IntPtr hdc, Int32 left, Int32 top, Int32 right, Int32 bottom, Int32 startX, Int32 startY, Int32 endX, Int32 endY) { return GDI.Arc(hdc, left, top, right, bottom, startX, startY, endX, endY); }
        #endregion

        #region 類別轉換
        /// <summary>
        /// The viewer must be an EncViewer.ChartViewer; it converts a length into screen units.
        /// </summary>
        internal static double GetScreenLength(object viewer, double value) { return ((EncViewer.ChartViewer)viewer).GetScreenLength(value); }
        /// <summary>
        /// A null text makes Regex.IsMatch throw ArgumentNullException.
        /// </summary>
        internal static bool RegexIsMatch(object regex, object text) { return ((Regex)regex).IsMatch((string)text); }
        /// <summary>
        /// Casting both sides to string selects string value equality instead of reference
        /// comparison on object; two nulls count as equal.
        /// </summary>
        internal static bool StringNotEquals(object first, object second) { return (string)first != (string)second; }
        /// <summary>
        /// Unlike ParseInt, Convert.ToInt32 returns 0 for a null string rather than throwing.
        /// </summary>
        internal static Int32 StringToInt32(object text) { return Convert.ToInt32((string)text); }
        /// <summary>
        /// The result may be an empty string (index out of range) or null (unfilled slot),
        /// depending on which check it hits.
        /// </summary>
        internal static object GetCatlitValue(Int32 index) { return Factory.Get_CATLIT_Value(index); }
        internal static object GetLitchrValue(Int32 index) { return Factory.Get_LITCHR_Value(index); }
        /// <summary>
        /// String concatenation treats a null operand as empty, so a null lookup result still
        /// yields a usable string.
        /// </summary>
        internal static object Concat2(object first, object second) { return (string)first + (string)second; }
        internal static object GetStatusValue(Int32 index) { return Factory.Get_STATUS_Value(index); }
        /// <summary>
        /// 計算底深度
        /// </summary>
        internal static double CalculateDepth(object calculator, object station, bool flag) { return ((CalculationDepth)calculator).CalulateDepth((StationInfo)station, flag); }
        internal static ShowStandard GetChartShowStandard(object viewer) { return ((EncViewer.ChartViewer)viewer).ChartShowStandard; }
        /// <summary>
        /// The argument is already Int32, so the value comes back unchanged.
        /// </summary>
        internal static Int32 IntToInt32(Int32 value) { return Convert.ToInt32(value); }
        #endregion
        #endregion

        #region 向量、物件
        internal static Int32 DepthAreaCount(object areas) { return ((List<DEPAREs>)areas).Count; }
        /// <summary>
        /// Result lies between -π and π radians; Atan2(1, 0) gives π/2.
        /// </summary>
        internal static double Atan2(double y, double x) { return Math.Atan2(y, x); }
        #endregion

        #region 指令集
        /// <summary>
        /// Sets the current pen position that the next LineTo draws from, so it must come first.
        /// </summary>
        internal static Int32 MoveTo(IntPtr hdc, Int32 x, Int32 y) { return GDI.MoveTo(hdc, x, y); }
        internal static Int32 LineTo(IntPtr hdc, Int32 x, Int32 y) { return GDI.LineTo(hdc, x, y); }

        internal static bool HandlesDiffer(IntPtr first, IntPtr second) { return first != second; }

        /// <summary>
        /// The returned Graphics must be released with DisposeGraphics before the device context is
        /// used or released elsewhere.
        /// </summary>
        internal static object GraphicsFromHdc(IntPtr hdc) { return Graphics.FromHdc(hdc); }
        #endregion

        #region "【繪圖函數庫】畫筆"
        internal static Color GetDrawColor(object colors, object name) { return ((ColorTemplate)colors).GetDrawColor((string)name); }
        /// <summary>
        /// 繪圖
        /// </summary>
        internal static void SetPenDashStyle(object pen, System.Drawing.Drawing2D.DashStyle style) { ((Pen)pen).DashStyle = style; }
        /// <summary>
        /// Assigning DashPattern switches the pen's DashStyle to Custom, overriding an earlier
        /// SetPenDashStyle.
        /// </summary>
        internal static void SetPenDashPattern(object pen, object pattern) { ((Pen)pen).DashPattern = (float[])pattern; }
        internal static void SetPenWidth(object pen, float width) { ((Pen)pen).Width = width; }

        internal static void DrawLine(object graphics, object pen, Point start, Point end) { ((Graphics)graphics).DrawLine((Pen)pen, start, end); }
        internal static void DisposePen(object pen) { ((Pen)pen).Dispose(); }
        /// <summary>
        /// 完成繪圖
        /// </summary>
        internal static void DisposeGraphics(object graphics) { ((Graphics)graphics).Dispose(); }
        internal static void DrawLines(object graphics, object pen, object points) { ((Graphics)graphics).DrawLines((Pen)pen, (Point[])points); }
        #endregion
        #region "【繪圖函數】字體"
        internal static object Concat3(object first, object second, object third) { return (string)first + (string)second + (string)third; }
        #endregion

        #region "【繪圖函數庫】除錯用圖層函數"

        internal static System.Drawing.SizeF MeasureString(object graphics, object text, object font) { return ((Graphics)graphics).MeasureString((string)text, (Font)font); }
        internal static void DrawRectangle(object graphics, object pen, float x, float y, float width, float height) { ((Graphics)graphics).DrawRectangle((Pen)pen, x, y, width, height); }

        internal static Color GetBlack() { return Color.Black; }
        /// <summary>
        /// Alignment is horizontal relative to the point passed to DrawString; with Center, the
        /// text is centered on point.X.
        /// </summary>
        internal static void SetAlignment(object format, System.Drawing.StringAlignment alignment) { ((StringFormat)format).Alignment = alignment; }
        internal static void DrawString(object graphics, object text, object font, object brush, PointF point, object format) { ((Graphics)graphics).DrawString((string)text, (Font)font, (Brush)brush, point, (StringFormat)format); }
        internal static void DisposeStringFormat(object format) { ((StringFormat)format).Dispose(); }
        internal static void DisposeFont(object font) { ((Font)font).Dispose(); }
        internal static void DisposeBrush(object brush) { ((Brush)brush).Dispose(); }
        #endregion
        /// <summary>
        /// Forwards all fourteen font parameters unchanged, casting only the face name to string.
        /// </summary>
        internal static Int32 CreateFont(Int32 height, Int32 width, Int32 escapement, Int32 orientation, Int32 weight, Int32 italic, Int32 underline, Int32 strikeOut, Int32 charSet, Int32 outPrecision, Int32 clipPrecision, Int32 quality, Int32 pitchAndFamily, object faceName) { return GDI.CreateFont(height, width, escapement, orientation, weight, italic, underline, strikeOut, charSet, outPrecision, clipPrecision, quality, pitchAndFamily, (string)faceName); }
        internal static Int32 SetTextColor(IntPtr hdc, Int32 color) { return GDI.SetTextColor(hdc, color); }
        /// <summary>
        /// The four coordinates give the ellipse's bounding box, not its center and radii.
        /// </summary>
        internal static Int32 Ellipse(IntPtr hdc, Int32 left, Int32 top, Int32 right, Int32 bottom) { return GDI.Ellipse(hdc, left, top, right, bottom); }
    }
}
