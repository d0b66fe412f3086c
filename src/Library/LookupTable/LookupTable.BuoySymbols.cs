using System;
using System.Text;
using Collector;
using System.Drawing;
using System.Runtime.CompilerServices;


namespace Library
{
    public partial class LookupTable
    {   
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void DrawCategorySymbol(IntPtr hdc, Point pt, SYStruct SY, FeatureAttribute[] fatts)
        {
            string objl = string.Empty, ftvalstr = string.Empty, azvalstr = string.Empty;
            int symIndex;
            objl = findSStringForCode(4, fatts);
            azvalstr = findSStringForCode(66, fatts);
            ftvalstr = findSStringForCode(75, fatts);
            symIndex = -1;

            if (objl == (string)GetString(632)
                && (azvalstr == (string)GetString(1706) || azvalstr == (string)GetString(1714) || azvalstr == (string)GetString(1722))
                && ftvalstr == (string)GetString(816))
            {
                symIndex = 498;
            }
            else if (objl == (string)GetString(372) && azvalstr == (string)GetString(1730) && ftvalstr == (string)GetString(822))
            {
                symIndex = 504;
            }
            else if (objl == (string)GetString(800) && azvalstr == (string)GetString(1730) && ftvalstr == (string)GetString(822))
            {
                symIndex = 503;
            }

            if (symIndex == -1)
            {
                DrawSY(hdc, pt, SY, fatts);
                return;
            }
            DrawLibrarySymbol(EncViewer.ChartViewer.symbolsLib, hdc, symIndex, pt);
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void DrawAttributeSymbol(IntPtr hdc, Point pt, SYStruct SY, FeatureAttribute[] fatts)
        {
            string objl = string.Empty, ftvalstr = string.Empty, azvalstr = string.Empty;
            int symIndex;
            objl = findSStringForCode(4, fatts);
            azvalstr = findSStringForCode(26017, fatts);
            ftvalstr = findSStringForCode(75, fatts);
            symIndex = -1;

            if (objl == (string)GetString(1338) && azvalstr == (string)GetString(1338) && ftvalstr == (string)GetString(372))
            {
                symIndex = 501;
            }
            else if (objl == (string)GetString(1338) && azvalstr == (string)GetString(1338) && ftvalstr == (string)GetString(822))
            {
                symIndex = 502;
            }

            if (symIndex == -1)
            {
                DrawSY(hdc, pt, SY, fatts);
                return;
            }
            DrawLibrarySymbol(EncViewer.ChartViewer.symbolsLib, hdc, symIndex, pt);
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void DrawColourPatternSymbol(IntPtr hdc, Point pt, SYStruct SY, FeatureAttribute[] fatts)
        {
            string objl = string.Empty, ftvalstr = string.Empty, azvalstr = string.Empty, azvalt = string.Empty, azvalstr2 = string.Empty;
            int symIndex;
            objl = findSStringForCode(4, fatts);
            azvalstr = findSStringForCode(26016, fatts);
            ftvalstr = findSStringForCode(75, fatts);
            azvalt = findSStringForCode(26018, fatts);
            azvalstr2 = findSStringForCode(76, fatts);
            symIndex = -1;

            if (objl == (string)GetString(372) && ftvalstr == (string)GetString(372)
                && azvalstr == (string)GetString(1338) && azvalt == (string)GetString(632))
            {
                symIndex = 489;
            }
            else if (objl == (string)GetString(372) && ftvalstr == (string)GetString(822)
                && azvalstr == (string)GetString(816) && azvalt == (string)GetString(632))
            {
                symIndex = 490;
            }
            else if (objl == (string)GetString(372) && ftvalstr == (string)GetString(372)
                && azvalstr == (string)GetString(1338) && azvalt == (string)GetString(372))
            {
                symIndex = 491;
            }
            else if (objl == (string)GetString(632) && ftvalstr == (string)GetString(822)
                && azvalstr == (string)GetString(816) && azvalt == (string)GetString(372))
            {
                symIndex = 492;
            }
            else if (objl == (string)GetString(800) && ftvalstr == (string)GetString(632)
                && azvalstr == (string)GetString(1338) && azvalt == (string)GetString(822))
            {
                symIndex = 493;
            }
            else if (objl == (string)GetString(800) && ftvalstr == (string)GetString(822)
                && azvalstr == (string)GetString(816) && azvalt == (string)GetString(822))
            {
                symIndex = 494;
            }
            else if (objl == (string)GetString(372)
                && (ftvalstr == (string)GetString(828) || ftvalstr == (string)GetString(1770))
                && azvalstr == (string)GetString(730) && azvalt == (string)GetString(372)
                && azvalstr2 == (string)GetString(632))
            {
                symIndex = 496;
            }
            else if ((objl == (string)GetString(372) || objl == (string)GetString(822))
                && (ftvalstr == (string)GetString(828) || ftvalstr == (string)GetString(1770))
                && azvalstr == (string)GetString(730) && azvalt == (string)GetString(632)
                && azvalstr2 == (string)GetString(632))
            {
                symIndex = 497;
            }
            else if (objl == (string)GetString(800) && azvalstr == (string)GetString(800) && azvalt == (string)GetString(822))
            {
                symIndex = 495;
            }
            else if (objl == (string)GetString(372) && azvalstr == (string)GetString(372)
                && azvalt == (string)GetString(372) && ftvalstr == (string)GetString(372))
            {
                symIndex = 499;
            }
            else if (objl == (string)GetString(372) && azvalstr == (string)GetString(632)
                && azvalt == (string)GetString(372) && ftvalstr == (string)GetString(822))
            {
                symIndex = 500;
            }
            else if (objl == (string)GetString(372) && azvalstr == (string)GetString(894) && ftvalstr == (string)GetString(372))
            {
                symIndex = 505;
            }
            else if (objl == (string)GetString(372) && azvalstr == (string)GetString(724) && ftvalstr == (string)GetString(822))
            {
                symIndex = 506;
            }

            if (symIndex == -1)
            {
                DrawSY(hdc, pt, SY, fatts);
                return;
            }
            DrawLibrarySymbol(EncViewer.ChartViewer.symbolsLib, hdc, symIndex, pt);
        }
        #region Utilities
    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static short ReadInt16(object o, int x)
    {
        #pragma warning disable
        return BitConverter.ToInt16((byte[])o, x);
        #pragma warning restore
    }


    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static object ReadString(object o, int x, int y)
    {
        #pragma warning disable
        return StringStream.GetString((byte[])o, x, y);
        #pragma warning restore
    }


    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static int ReadInt32(object o, int x)
    {
        #pragma warning disable
        return BitConverter.ToInt32((byte[])o, x);
        #pragma warning restore
    }


    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static object GetObjectAcronym(object o, int code)
    {
        #pragma warning disable
        return ((DataDictionary)o).GetFeatureObjectAcronym(code);
        #pragma warning restore
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static string GetString(int o)
    {
        #pragma warning disable
        return StringTable.GetString(o);
        #pragma warning restore
    }


    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static bool StringEquals(object o, object x)
    {
        #pragma warning disable
        return (string)o == (string)x;
        #pragma warning restore
    }


    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static bool StringStartsWith(object o, object x)
    {
        #pragma warning disable
        return ((string)o).StartsWith((string)x);
        #pragma warning restore
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static int StringLength(object o)
    {
        #pragma warning disable
        return ((string)o).Length;
        #pragma warning restore
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static char CharAt(object o, int x)
    {
        #pragma warning disable
        return ((string)o)[x];
        #pragma warning restore
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static object ConcatStrings(object o, object x)
    {
        #pragma warning disable
        return string.Concat(o, x);
        #pragma warning restore
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static double Log10(double o)
    {
        #pragma warning disable
        return Math.Log10(o);
        #pragma warning restore
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static double Power(double o, double x)
    {
        #pragma warning disable
        return Math.Pow(o, x);
        #pragma warning restore
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static void DrawBitmap(object o, IntPtr hdc, int index, Point pt)
    {
        #pragma warning disable
        ((SymbolsLib)o).Drawbitmap(hdc, index, pt);
        #pragma warning restore
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static void AddTextElement(object o, Point pt, object x, object y)
    {
        #pragma warning disable
        ((LabelText)o).AddDrawText(pt, (TEStruct)x, (Collector.FeatureAttribute[])y);
        #pragma warning restore
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static void AddTextLabel(object o, Point pt, object x, object y)
    {
        #pragma warning disable
        ((LabelText)o).AddDrawText(pt, (TXStruct)x, (Collector.FeatureAttribute[])y);
        #pragma warning restore
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static float AbsValue(float o)
    {
        #pragma warning disable
        return Math.Abs(o);
        #pragma warning restore
    }
    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static void DrawLibrarySymbol(object o, IntPtr hdc, int nIndex, Point pt)
    {
        #pragma warning disable
        ((SymbolsLib)o).DrawSymbol(hdc, nIndex, pt);
        #pragma warning restore
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static object GetLibrarySymbol(object o, int nIndex)
    {
        #pragma warning disable
        return ((SymbolsLib)o).GetSymbol(nIndex);
        #pragma warning restore
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static short MinInt16(short o, short x)
    {
        #pragma warning disable
        return Math.Min(o, x);
        #pragma warning restore
    }


    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static bool PolygonContains(object o, Rectangle x)
    {
        return Collector.AreaClip.PolygonContain((Point[])o, x);
    }


    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static object GetAreaBoundLines(object o, Rectangle x)
    {
        return Collector.AreaClip.GetAreaBoundLines((Point[][])o, x);
    }


    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static SymbolShowStyle GetChartShowStyle(object o)
    {
        return ((EncViewer.ChartViewer)o).ChartShowSyle;
    }



    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static double GetCurrentAngle(object o)
    {
        #pragma warning disable
        return ((EncViewer.ChartViewer)o).CurrentAngle;
        #pragma warning restore
    }
    #endregion
 }
}
