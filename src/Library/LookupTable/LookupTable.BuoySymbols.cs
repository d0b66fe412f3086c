/*
 * Chooses a chart symbol for a feature by reading a few of its coded attribute values and
 * comparing them with entries from the shared string table. A matching combination sets a fixed
 * index that is drawn from the static symbol library on EncViewer.ChartViewer at the given device
 * context and point. When nothing matches, drawing falls back to DrawSY with the caller's
 * unchanged arguments. The rest of the class part is a set of static helpers that take
 * object-typed arguments, cast them to the type they expect, and forward a single library or
 * framework call.
 */
using System;
using System.Text;
using Collector;
using System.Drawing;
using System.Runtime.CompilerServices;


namespace Library
{
    public partial class LookupTable
    {   
        /// <summary>
        /// Reads attribute codes 4, 66 and 75 into shape, category and colour, then tests three
        /// rules in order. For example, shape equal to GetString(632), category equal to
        /// GetString(1714) and colour equal to GetString(816) give index 498.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void DrawCategorySymbol(IntPtr hdc, Point pt, SYStruct SY, FeatureAttribute[] attributes)
        {
            string shape = string.Empty, colour = string.Empty, category = string.Empty;
            int symIndex;
            shape = findSStringForCode(4, attributes);
            category = findSStringForCode(66, attributes);
            colour = findSStringForCode(75, attributes);
            // -1 marks "no rule matched". Every index the rules assign is positive, so the
            // sentinel cannot collide with a real symbol.
            symIndex = -1;

            // The first rule accepts any of three category strings. The other two rules differ
            // only in the shape string, 372 versus 800.
            if (shape == GetString(632)
                && (category == GetString(1706) || category == GetString(1714) || category == GetString(1722))
                && colour == GetString(816))
            {
                symIndex = 498;
            }
            else if (shape == GetString(372) && category == GetString(1730) && colour == GetString(822))
            {
                symIndex = 504;
            }
            else if (shape == GetString(800) && category == GetString(1730) && colour == GetString(822))
            {
                symIndex = 503;
            }

            // Exits without touching the symbol library, so an unmatched feature is still drawn
            // through its own DrawSY path.
            if (symIndex == -1)
            {
                DrawSY(hdc, pt, SY, attributes);
                return;
            }
            DrawLibrarySymbol(EncViewer.ChartViewer.symbolsLib, hdc, symIndex, pt);
        }
        /// <summary>
        /// Uses the same select-then-fall-back pattern on codes 4, 26017 and 75. Shape and code
        /// 26017 must both equal GetString(1338), and the colour string alone then chooses 501 or
        /// 502.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void DrawAttributeSymbol(IntPtr hdc, Point pt, SYStruct SY, FeatureAttribute[] attributes)
        {
            string shape = string.Empty, colour = string.Empty, attribute26017 = string.Empty;
            int symIndex;
            shape = findSStringForCode(4, attributes);
            attribute26017 = findSStringForCode(26017, attributes);
            colour = findSStringForCode(75, attributes);
            symIndex = -1;

            if (shape == GetString(1338) && attribute26017 == GetString(1338) && colour == GetString(372))
            {
                symIndex = 501;
            }
            else if (shape == GetString(1338) && attribute26017 == GetString(1338) && colour == GetString(822))
            {
                symIndex = 502;
            }

            if (symIndex == -1)
            {
                DrawSY(hdc, pt, SY, attributes);
                return;
            }
            DrawLibrarySymbol(EncViewer.ChartViewer.symbolsLib, hdc, symIndex, pt);
        }
        /// <summary>
        /// Reads five codes (4, 26016, 75, 26018, 76) and walks a twelve-rule else-if chain. The
        /// first rule whose conditions all hold sets the index, so moving a rule can change the
        /// result for inputs that satisfy more than one.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void DrawColourPatternSymbol(IntPtr hdc, Point pt, SYStruct SY, FeatureAttribute[] attributes)
        {
            string shape = string.Empty, colour = string.Empty, attribute26016 = string.Empty, attribute26018 = string.Empty, colourPattern = string.Empty;
            int symIndex;
            shape = findSStringForCode(4, attributes);
            attribute26016 = findSStringForCode(26016, attributes);
            colour = findSStringForCode(75, attributes);
            attribute26018 = findSStringForCode(26018, attributes);
            // The colour pattern from code 76 is consulted only by the rules for 496 and 497.
            colourPattern = findSStringForCode(76, attributes);
            symIndex = -1;

            if (shape == GetString(372) && colour == GetString(372)
                && attribute26016 == GetString(1338) && attribute26018 == GetString(632))
            {
                symIndex = 489;
            }
            else if (shape == GetString(372) && colour == GetString(822)
                && attribute26016 == GetString(816) && attribute26018 == GetString(632))
            {
                symIndex = 490;
            }
            else if (shape == GetString(372) && colour == GetString(372)
                && attribute26016 == GetString(1338) && attribute26018 == GetString(372))
            {
                symIndex = 491;
            }
            else if (shape == GetString(632) && colour == GetString(822)
                && attribute26016 == GetString(816) && attribute26018 == GetString(372))
            {
                symIndex = 492;
            }
            else if (shape == GetString(800) && colour == GetString(632)
                && attribute26016 == GetString(1338) && attribute26018 == GetString(822))
            {
                symIndex = 493;
            }
            else if (shape == GetString(800) && colour == GetString(822)
                && attribute26016 == GetString(816) && attribute26018 == GetString(822))
            {
                symIndex = 494;
            }
            else if (shape == GetString(372)
                && (colour == GetString(828) || colour == GetString(1770))
                && attribute26016 == GetString(730) && attribute26018 == GetString(372)
                && colourPattern == GetString(632))
            {
                symIndex = 496;
            }
            else if ((shape == GetString(372) || shape == GetString(822))
                && (colour == GetString(828) || colour == GetString(1770))
                && attribute26016 == GetString(730) && attribute26018 == GetString(632)
                && colourPattern == GetString(632))
            {
                symIndex = 497;
            }
            else if (shape == GetString(800) && attribute26016 == GetString(800) && attribute26018 == GetString(822))
            {
                symIndex = 495;
            }
            else if (shape == GetString(372) && attribute26016 == GetString(372)
                && attribute26018 == GetString(372) && colour == GetString(372))
            {
                symIndex = 499;
            }
            else if (shape == GetString(372) && attribute26016 == GetString(632)
                && attribute26018 == GetString(372) && colour == GetString(822))
            {
                symIndex = 500;
            }
            else if (shape == GetString(372) && attribute26016 == GetString(894) && colour == GetString(372))
            {
                symIndex = 505;
            }
            else if (shape == GetString(372) && attribute26016 == GetString(724) && colour == GetString(822))
            {
                symIndex = 506;
            }

            if (symIndex == -1)
            {
                DrawSY(hdc, pt, SY, attributes);
                return;
            }
            DrawLibrarySymbol(EncViewer.ChartViewer.symbolsLib, hdc, symIndex, pt);
        }
        #region Utilities
    /// <summary>
    /// Reads two bytes of the byte array starting at offset x, in the platform's byte order. It
    /// throws if fewer than two bytes remain, or if o is not a byte[].
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static short ReadInt16(object o, int x)
    {
        #pragma warning disable
        return BitConverter.ToInt16((byte[])o, x);
        #pragma warning restore
    }


    /// <summary>
    /// Casts o to byte[] and passes it with x and y to StringStream.GetString, returning the result
    /// as object.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static object ReadString(object o, int x, int y)
    {
        #pragma warning disable
        return StringStream.GetString((byte[])o, x, y);
        #pragma warning restore
    }


    /// <summary>
    /// Same as ReadInt16, but four bytes are read, so at least four must remain from offset x.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static int ReadInt32(object o, int x)
    {
        #pragma warning disable
        return BitConverter.ToInt32((byte[])o, x);
        #pragma warning restore
    }


    /// <summary>
    /// o must be a DataDictionary instance, otherwise the cast throws. Code is forwarded unchanged
    /// to GetFeatureObjectAcronym.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static object GetObjectAcronym(object o, int code)
    {
        #pragma warning disable
        return ((DataDictionary)o).GetFeatureObjectAcronym(code);
        #pragma warning restore
    }

    /// <summary>
    /// Every rule comparison in the draw methods gets its expected text here. A change to the
    /// string table therefore changes which symbols are chosen.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static string GetString(int o)
    {
        #pragma warning disable
        return StringTable.GetString(o);
        #pragma warning restore
    }


    /// <summary>
    /// Both arguments are cast to string and compared by value. Two nulls compare equal, and a
    /// non-string argument throws on the cast.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static bool StringEquals(object o, object x)
    {
        #pragma warning disable
        return (string)o == (string)x;
        #pragma warning restore
    }


    /// <summary>
    /// String.StartsWith(string) compares using the current culture, so results can vary with the
    /// thread's culture settings.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static bool StringStartsWith(object o, object x)
    {
        #pragma warning disable
        return ((string)o).StartsWith((string)x);
        #pragma warning restore
    }

    /// <summary>
    /// Throws when o is null, because Length is read on the cast reference.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static int StringLength(object o)
    {
        #pragma warning disable
        return ((string)o).Length;
        #pragma warning restore
    }

    /// <summary>
    /// x must be within 0 to Length-1, otherwise the indexer throws.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static char CharAt(object o, int x)
    {
        #pragma warning disable
        return ((string)o)[x];
        #pragma warning restore
    }

    /// <summary>
    /// string.Concat(object, object) treats a null argument as empty, so ConcatStrings(null, "a")
    /// returns "a".
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static object ConcatStrings(object o, object x)
    {
        #pragma warning disable
        return string.Concat(o, x);
        #pragma warning restore
    }

    /// <summary>
    /// Math.Log10 returns negative infinity for 0 and NaN for negative input, and this wrapper
    /// passes those through.
    /// </summary>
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

    /// <summary>
    /// Shares the SymbolsLib cast with DrawLibrarySymbol but calls Drawbitmap instead of
    /// DrawSymbol.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static void DrawBitmap(object o, IntPtr hdc, int index, Point pt)
    {
        #pragma warning disable
        ((SymbolsLib)o).Drawbitmap(hdc, index, pt);
        #pragma warning restore
    }

    /// <summary>
    /// The cast of x to TEStruct selects the AddDrawText overload. AddTextLabel reaches the other
    /// overload through a TXStruct cast, so the wrong helper for a given struct throws
    /// InvalidCastException.
    /// </summary>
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
    /// <summary>
    /// This is the call every matched rule above ends in. o is EncViewer.ChartViewer.symbolsLib,
    /// and nIndex is the index the rule chain chose.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static void DrawLibrarySymbol(object o, IntPtr hdc, int nIndex, Point pt)
    {
        #pragma warning disable
        ((SymbolsLib)o).DrawSymbol(hdc, nIndex, pt);
        #pragma warning restore
    }

    /// <summary>
    /// Returns the library's symbol at nIndex as object. The caller must cast it back to its real
    /// type.
    /// </summary>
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


    /// <summary>
    /// o must be a single Point[] ring. The test against rectangle x is delegated to
    /// Collector.AreaClip.PolygonContain.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static bool PolygonContains(object o, Rectangle x)
    {
        return Collector.AreaClip.PolygonContain((Point[])o, x);
    }


    /// <summary>
    /// Unlike PolygonContains, this takes a Point[][] of several rings. Whatever
    /// AreaClip.GetAreaBoundLines returns is handed back as object.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static object GetAreaBoundLines(object o, Rectangle x)
    {
        return Collector.AreaClip.GetAreaBoundLines((Point[][])o, x);
    }


    /// <summary>
    /// o must be an EncViewer.ChartViewer. The property is read under its existing name,
    /// ChartShowSyle.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static SymbolShowStyle GetChartShowStyle(object o)
    {
        return ((EncViewer.ChartViewer)o).ChartShowSyle;
    }



    /// <summary>
    /// Reads CurrentAngle from the viewer passed in, not from any state held by this class.
    /// </summary>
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
