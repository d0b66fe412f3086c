/*
 * Draws two kinds of map features through the shared DrawRestrictionSymbol and DrawLine helpers:
 * symbols at a point, and contour lines whose dash pattern comes from an attribute value.
 */
using System;
using System.Runtime.CompilerServices;

namespace Library
{
    public partial class LookupTable
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void DrawRestrictions(IntPtr handle, System.Drawing.Point point, Collector.FeatureAttribute[] attributes, System.Drawing.Rectangle bounds)
        {
            // A point outside the bounds draws nothing, and no attribute is examined.
            if (!bounds.Contains(point))
            {
                return;
            }

            Collector.FeatureAttribute[] items = attributes;
            for (int index = 0; index < items.Length; index++)
            {
                Collector.FeatureAttribute attribute = items[index];
                // Each attribute with code 131 draws its own symbol, so duplicates stack at one
                // point.
                if (attribute.Code == 131)
                {
                    DrawRestrictionSymbol(handle, point, attribute);
                }
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void DrawDepthContour(IntPtr handle, System.Drawing.Point[][] lines, System.Drawing.Point point, Collector.FeatureAttribute[] attributes, System.Drawing.Rectangle bounds)
        {
            LSStruct style = new LSStruct();
            style.Type = LineStyle.SOLD;

            int value = 0;
            // A 402 value that fails to parse or falls outside 2 to 9 keeps the solid style, so
            // "5" dashes but "10" stays solid.
            if (IntParse(findSStringForCode(402, attributes), out value) && value >= 2 && value <= 9)
            {
                style.Type = LineStyle.DASH;
            }

            // Width shrinks as offset grows; offset 4 gives 7 after truncation to short.
            style.LineWidth = (short)(30 / offset);
            style.ColorIndex = 27;
            DrawLine(handle, lines, style);
        }
    }
}
