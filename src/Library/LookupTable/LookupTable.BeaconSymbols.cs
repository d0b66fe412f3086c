/*
 * Picks a chart symbol for a feature by comparing some of its attribute values, found by numeric
 * code, with strings fetched through GetString. Each method runs an ordered if/else-if chain, and
 * the first branch that matches sets the library index, so branch order decides any overlap. When
 * no branch matches, the index stays at -1 and the feature is drawn by DrawSY with the symbol it
 * was given. Otherwise DrawLibrarySymbol draws that entry from EncViewer.ChartViewer.symbolsLib at
 * the same location. The two methods read different codes (26017 versus 26016) and use separate
 * condition tables.
 */
using System;
using System.Drawing;

using Collector;

using S63Lib;

namespace Library
{
    public partial class LookupTable
    {
        /// <summary>
        /// Reads codes 2, 26017, 76 and 75 and maps six combinations to indices 473, 474, 477, 478,
        /// 482 and 483. The handle and location pass unchanged to whichever draw call runs.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void DrawSymbolByAttributes(IntPtr handle, System.Drawing.Point location, SYStruct symbol, FeatureAttribute[] attributes)
        {
            String attribute2 = findSStringForCode(2, attributes);
            String attribute26017 = findSStringForCode(26017, attributes);
            String attribute76 = findSStringForCode(76, attributes);
            String attribute75 = findSStringForCode(75, attributes);
            Int32 symbolIndex = -1;

            // These combined checks are computed once because several branches below share them.
            Boolean attribute2Known = StringEquals(attribute2, GetString(372))
                || StringEquals(attribute2, GetString(822));
            Boolean attribute75Listed = StringEquals(attribute75, GetString(1750))
                || StringEquals(attribute75, GetString(1760));

            // Only this branch needs all four attributes to match.
            if (attribute2Known && attribute75Listed
                && StringEquals(attribute76, GetString(822))
                && StringEquals(attribute26017, GetString(372)))
            {
                symbolIndex = 473;
            }
            else if (StringEquals(attribute2, GetString(822))
                && StringEquals(attribute26017, GetString(894))
                && StringEquals(attribute75, GetString(822)))
            {
                symbolIndex = 474;
            }
            else if (attribute2Known
                && StringEquals(attribute26017, GetString(822))
                && attribute75Listed
                && StringEquals(attribute76, GetString(822)))
            {
                symbolIndex = 477;
            }
            else if (attribute2Known
                && StringEquals(attribute26017, GetString(632))
                && attribute75Listed
                && StringEquals(attribute76, GetString(822)))
            {
                symbolIndex = 478;
            }
            else if (attribute2Known
                && StringEquals(attribute26017, GetString(1338))
                && StringEquals(attribute75, GetString(372)))
            {
                symbolIndex = 482;
            }
            else if (attribute2Known
                && StringEquals(attribute26017, GetString(1338))
                && StringEquals(attribute75, GetString(822)))
            {
                symbolIndex = 483;
            }

            // -1 means no branch matched, so the generic SY drawing handles the feature.
            if (symbolIndex == -1)
            {
                DrawSY(handle, location, symbol, attributes);
                return;
            }

            DrawLibrarySymbol(EncViewer.ChartViewer.symbolsLib, handle, symbolIndex, location);
        }

        /// <summary>
        /// Uses the same pattern as DrawSymbolByAttributes, but its table reads code 26016 and
        /// yields indices 461–488.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void DrawAlternateSymbolByAttributes(IntPtr handle, System.Drawing.Point location, SYStruct symbol, FeatureAttribute[] attributes)
        {
            String attribute2 = findSStringForCode(2, attributes);
            String attribute26016 = findSStringForCode(26016, attributes);
            String attribute75 = findSStringForCode(75, attributes);
            String attribute76 = findSStringForCode(76, attributes);
            Int32 symbolIndex = -1;

            // attribute75 is split into two groups because some branches accept only one group and
            // the 484 branch accepts either.
            Boolean attribute2First = StringEquals(attribute2, GetString(372));
            Boolean attribute2Second = StringEquals(attribute2, GetString(822));
            Boolean attribute2Known = attribute2First || attribute2Second;
            Boolean attribute76Set = StringEquals(attribute76, GetString(372));
            Boolean attribute75InFirstGroup = StringEquals(attribute75, GetString(1750))
                || StringEquals(attribute75, GetString(1760));
            Boolean attribute75InSecondGroup = StringEquals(attribute75, GetString(828))
                || StringEquals(attribute75, GetString(1770));

            if (StringEquals(attribute26016, GetString(1338))
                && StringEquals(attribute75, GetString(372)))
            {
                // Here attribute2 picks the index instead of gating the branch. If it matches the
                // 372 string the index is 462, if it matches the 822 string it is 463, and any
                // other value, including no match, gives 461.
                symbolIndex = attribute2First ? 462 : (attribute2Second ? 463 : 461);
            }
            else if (StringEquals(attribute26016, GetString(816))
                && StringEquals(attribute75, GetString(822)))
            {
                symbolIndex = attribute2First ? 465 : (attribute2Second ? 466 : 464);
            }
            else if (StringEquals(attribute26016, GetString(372))
                && attribute75InFirstGroup
                && attribute76Set)
            {
                // Any attribute2 value other than the 372 string gives 468, even one that matches
                // neither known string.
                symbolIndex = attribute2First ? 467 : 468;
            }
            else if (StringEquals(attribute26016, GetString(632))
                && attribute75InSecondGroup
                && attribute76Set)
            {
                symbolIndex = attribute2First ? 469 : 470;
            }
            else if (StringEquals(attribute26016, GetString(822))
                && attribute76Set
                && attribute75InFirstGroup
                && attribute2Known)
            {
                symbolIndex = 475;
            }
            else if (StringEquals(attribute26016, GetString(800))
                && attribute76Set
                && attribute75InSecondGroup
                && attribute2Known)
            {
                symbolIndex = 476;
            }
            else if (attribute2First
                && StringEquals(attribute75, GetString(822))
                && StringEquals(attribute26016, GetString(1780)))
            {
                symbolIndex = 479;
            }
            else if (attribute2First
                && StringEquals(attribute75, GetString(372))
                && StringEquals(attribute26016, GetString(1780)))
            {
                symbolIndex = 480;
            }
            else if (attribute2Known
                && StringEquals(attribute26016, GetString(730))
                && attribute75InSecondGroup
                && attribute76Set)
            {
                symbolIndex = 481;
            }
            else if (attribute2Known
                && (StringEquals(attribute26016, GetString(738))
                    || StringEquals(attribute26016, GetString(1788)))
                && (attribute75InFirstGroup || attribute75InSecondGroup)
                && attribute76Set)
            {
                symbolIndex = 484;
            }
            else if (attribute2Known
                && StringEquals(attribute26016, GetString(894))
                && (StringEquals(attribute75, GetString(372))
                    || StringEquals(attribute75, GetString(632))))
            {
                symbolIndex = 487;
            }
            else if (attribute2Known
                && StringEquals(attribute26016, GetString(724))
                && StringEquals(attribute75, GetString(822)))
            {
                symbolIndex = 488;
            }

            // Falls back to DrawSY in the same way as the first method.
            if (symbolIndex == -1)
            {
                DrawSY(handle, location, symbol, attributes);
                return;
            }

            DrawLibrarySymbol(EncViewer.ChartViewer.symbolsLib, handle, symbolIndex, location);
        }
    }
}
