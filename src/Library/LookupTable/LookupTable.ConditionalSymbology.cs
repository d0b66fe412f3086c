/*
 * Chooses and draws chart symbology for four kinds of feature: depth soundings, depth areas,
 * restricted areas and topmarks. Each method reads values from the FeatureAttribute array by
 * numeric code. It turns them into symbol indices for the shared ChartViewer.symbolsLib, or into
 * line and pattern settings, and draws onto the device context it is handed. DrawDepthArea also
 * appends each area to DepareList and then passes the feature's center point to DrawRestrictions,
 * so a depth area gets its fill first, then its outline and pattern, then its restrictions.
 * Clipping to the window rectangle goes through GetAreaBoundLines and shapes only outlines;
 * symbols are always placed at the unclipped feature point.
 */
using System;
using System.Drawing;
using Collector;
using EncViewer;
using System.Collections.Generic;

namespace Library
{
    /// <summary>
    /// Sets up a reference for all the features found in an S57 catalog file
    /// </summary>
    public partial class LookupTable
    {
        /// <summary>
        /// Draws a depth sounding, as well as text depth 
        /// </summary>
        /// <param name="hDC">Screens device context</param>
        /// <param name="point">Depth point from the collector</param>
        /// <param name="attributes">Array of feature attributes</param>
        /// <param name="iCalculation">Adds the station depth when set, otherwise subtracts the sounding from it</param>
        private void Depth01Process(IntPtr hDC, DepthPoint point, FeatureAttribute[] attributes, bool iCalculation)
        {
            float depth;
            double leftTemp, rightTemp;
            List<int> symbols;

            // depth starts as the raw sounding and is replaced below only when a usable station
            // value comes back.
            depth = point.depth;
            // Correction needs both the NewDepth switch and a station on the point; otherwise the
            // raw sounding is drawn unchanged.
            if ((NewDepth) && (point.station != null))
            {
                if (iCalculation)
                {
                    // CalculateDepth is given the shared calculation field. A NaN result means no
                    // value, and the sounding is left as it was; otherwise, for example, a
                    // sounding of 5.0 with a result of 1.2 draws as 6.2.
                    leftTemp = CalculateDepth(calculation, point.station, iCalculation);
                    if (!double.IsNaN(leftTemp))
                        depth += (float)leftTemp;
                }
                else
                {
                    // Here the sounding is subtracted from the returned value: a result of 10.0
                    // with a sounding of 5.0 draws as 5.0. A NaN result again leaves the sounding
                    // untouched.
                    rightTemp = CalculateDepth(calculation, point.station, iCalculation);
                    if (!double.IsNaN(rightTemp))
                        depth = (float)rightTemp - depth;
                }
            }
            // GetSoundingSymbols turns the final depth into a list of symbol indices, and each one
            // is drawn at the same screen point in list order.
            symbols = GetSoundingSymbols(attributes, depth);
            foreach (int i in symbols)
                ChartViewer.symbolsLib.DrawSymbol(hDC, i, point.pt);
        }

        /// <summary>
        /// Draws a depth area (S-52 DEPARE02): its depth shade, a dredged area's pattern and outline, and its restrictions
        /// </summary>
        /// <param name="hDC">Screens device context</param>
        /// <param name="index">Index to S57 catalog</param>
        /// <param name="vertices">Array of bounding points</param>
        /// <param name="centerPoint">Feature point</param>
        /// <param name="attributes">Array of feature attributes</param>
        /// <param name="clip">Clip the points to the window rectangle</param>
        /// <param name="WindowsRectangle">Windows rectangle</param>
        /// <param name="isChartSectionMode">Chart section mode flag</param>
        private void DrawDepthArea(IntPtr hDC, int index, Point[][] vertices,
            Point centerPoint, FeatureAttribute[] attributes, bool clip, Rectangle WindowsRectangle, bool isChartSectionMode)
        {
            int i;
            // Both limits stay 0 when the matching attribute is absent or its value is an empty
            // string.
            double drval1 = 0, drval2 = 0;
            APStruct ap;
            LSStruct ls;
            Point[][] lines;

            // If a code repeats, each non-empty occurrence overwrites the previous result, so the
            // last one in the array decides.
            for (i = 0; i < attributes.Length; i ++)
            {
                if (attributes[i].Code == 87 && attributes[i].Value != "")
                {
                    try
                    {
                        drval1 = Convert.ToDouble(attributes[i].Value);
                    }
                    catch
                    {
                        drval1 = -1;
                    }
                }
                if (attributes[i].Code == 88 && attributes[i].Value != "")
                {
                    try
                    {
                        drval2 = Convert.ToDouble(attributes[i].Value);
                    }
                    catch
                    {
                        // The fallback uses drval1 as read so far. If the code 88 attribute comes
                        // before code 87 in the array, drval1 is still 0 (or an earlier value),
                        // and drval2 becomes 0.01 above that.
                        drval2 = drval1 + 0.01;
                    }
                }
            }
            // The fill uses the full, unclipped vertices; its last flag is turned off in chart
            // section mode.
            DrawDepthAreaFill(hDC, drval1, drval2, vertices, !isChartSectionMode);
            // Every depth area is appended to DepareList with its catalog name, outline and both
            // limits, whether or not the name check below matches.
            DepareList.Add(new DEPAREs(lookupArray[index].name, vertices, drval1, drval2));
            // Only features whose catalog name equals the string returned by GetString(900) get
            // the dashed outline and area pattern 8.
            if (lookupArray[index].name == GetString(900))
            {
                ap = new APStruct();
                ap.nIndex = 8;
                ls = new LSStruct();
                ls.Type = LineStyle.DASH;
                ls.LineWidth = 1;
                ls.ColorIndex = 4;
                // Clipping shapes only the outline here; DrawAP below still receives the complete
                // vertices.
                if (clip)
                    lines = (Point[][])GetAreaBoundLines(vertices, WindowsRectangle);
                else
                    lines = vertices;
                DrawLine(hDC, lines, ls);
                DrawAP(hDC, vertices, ap);
            }
            // Restrictions are drawn for every depth area, after its fill and outline, so they sit
            // on top.
            DrawRestrictions(hDC, centerPoint, attributes, WindowsRectangle);
        }

        /// <summary>
        /// Displays a restricted area boundary and its symbol
        /// </summary>
        /// <param name="hDC">Screens device context</param>
        /// <param name="vertices">Array of bounding points</param>
        /// <param name="point">Feature point</param>
        /// <param name="attributes">Array of feature attributes</param>
        /// <param name="conditions">Area condition data</param>
        /// <param name="WindowsRectangle">Windows rectangle</param>
        /// <param name="clip">Clip the points to the window rectangle</param>
        private void DrawRestrictedArea(IntPtr hDC, Point[][] vertices, Point point, FeatureAttribute[] attributes, Resare02Coditions conditions, Rectangle WindowsRectangle, bool clip)
        {
            int i = 0;
            System.Text.RegularExpressions.Regex r1, r2, r3, r4, r5, r6, r7;
            string restrictions = "", categories = "";
            int symbolIndex;
            Point[][] lines;

            // lineIndex defaults to 8 and only the r2 and r3 branches change it. It is used only
            // when conditions.selected is set.
            int lineIndex = 8;

            // All code 131 values are joined into one restrictions string and all code 56 values
            // into one categories string, with no separator, so the pattern tests see the combined
            // text.
            for (i = 0; i < attributes.Length; i++)
            {
                if (attributes[i].Code == 131)
                    restrictions = restrictions + attributes[i].Value;
                else if (attributes[i].Code == 56)
                    categories = categories + attributes[i].Value;
            }

            // The patterns are case-sensitive substring matches. r1 is tested before r2, and r1
            // contains alternatives such as "Lift" and "Bascule", so a restriction like "Lift
            // bridge" takes the r1 branch.
            r1 = new System.Text.RegularExpressions.Regex("Chamber gate|Gate|gate|Mitre gate|Vertical lift gate|Roller gate|Vertical lift = gate|Lift gate|Miter gate|Radial lift gate|Segment gate|Radial segment gate|Submerged gate|Submerged vertical lift gate|Submerged lift gate|Submerged mitre gate|Swing gate|Submerged|lifting|drop|Swing = gate|Mitre|miter = gate|Lift|lift = gate|Swing gate|Bascule|nettle|tidal = gate");
            r2 = new System.Text.RegularExpressions.Regex("Bridge operation|Bascule|Drawbridge|Lift bridge|Vertical lift bridge|Swing bridge|Submerged bridge|Submerged lifting bridge|Submerged swing bridge|Submerged tunnels|Drawspan = bridge");
            r3 = new System.Text.RegularExpressions.Regex("Closable weir");
            r4 = new System.Text.RegularExpressions.Regex("drydock|dry_dock|dry = dock");
            r5 = new System.Text.RegularExpressions.Regex("floating_dock|floating = dock");
            r6 = new System.Text.RegularExpressions.Regex("Caisson|caisson|caisson gate");
            r7 = new System.Text.RegularExpressions.Regex("UNREADABLE_PATTERN");

            LCStruct lcStruct;
            LSStruct lsStruct;

            // With restriction text present, r1, r2, r3 and r5 are tried on it in that order, and
            // the first match picks a branch. The nested tests mix restriction patterns (r4, r3,
            // r5) with category patterns (r6, r7). Empty restriction text leaves the decision to
            // the categories alone.
            if (restrictions != "")
            {
                if (r1.IsMatch(restrictions))
                {
                    // In this branch, dock text (r4) or an r6 category gives 122, floating-dock
                    // text (r5) or an r7 category gives 123, and anything else gives 121;
                    // lineIndex stays 8.
                    if (r4.IsMatch(restrictions))
                    {
                        symbolIndex = 122;
                    }
                    else if (r6.IsMatch(categories))
                    {
                        symbolIndex = 122;
                    }
                    else if (r5.IsMatch(restrictions))
                    {
                        symbolIndex = 123;
                    }
                    else if (r7.IsMatch(categories))
                    {
                        symbolIndex = 123;
                    }
                    else
                    {
                        symbolIndex = 121;
                    }
                }
                else if (r2.IsMatch(restrictions))
                {
                    // Trace: the restriction "Swing bridge" misses r1 and matches r2. With no weir
                    // text, no r6 or r7 category and no floating-dock text, it gets symbol 3 and
                    // lineIndex becomes 1.
                    if (r3.IsMatch(restrictions))
                    {
                        symbolIndex = 4;
                    }
                    else if (r6.IsMatch(categories))
                    {
                        symbolIndex = 4;
                    }
                    else if (r5.IsMatch(restrictions))
                    {
                        symbolIndex = 5;
                    }
                    else if (r7.IsMatch(categories))
                    {
                        symbolIndex = 5;
                    }
                    else
                    {
                        symbolIndex = 3;
                    }
                    lineIndex = 1;
                }
                else if (r3.IsMatch(restrictions))
                {
                    // The weir branch chooses 143, 144 or 142 by the same category and
                    // floating-dock tests, without the r4 check, and then sets lineIndex 21.
                    if (r6.IsMatch(categories))
                    {
                        symbolIndex = 143;
                    }
                    else if (r5.IsMatch(restrictions))
                    {
                        symbolIndex = 144;
                    }
                    else if (r7.IsMatch(categories))
                    {
                        symbolIndex = 144;
                    }
                    else
                    {
                        symbolIndex = 142;
                    }
                    lineIndex = 21;
                }
                else if (r5.IsMatch(restrictions))
                {
                    // Floating-dock text alone gives 151 and keeps lineIndex 8; any other
                    // restriction text gives 230.
                    symbolIndex = 151;
                }
                else
                {
                    symbolIndex = 230;
                }
            }
            else if (r6.IsMatch(categories))
            {
                // With no restriction text, categories matching both r6 and r7 give 93, and r6
                // alone gives 92.
                if (r7.IsMatch(categories))
                {
                    symbolIndex = 93;
                }
                else
                {
                    symbolIndex = 92;
                }
            }
            else if (r7.IsMatch(categories))
            {
                symbolIndex = 92;
            }
            else
            {
                // When neither the restrictions nor a matching category decide, the default symbol
                // is 52.
                symbolIndex = 52;
            }

            // lines shares the vertices array unless clipping replaces it with GetAreaBoundLines
            // output. The symbol is still placed at the unclipped feature point.
            lines = vertices;
            if (clip)
                lines = (Point[][])GetAreaBoundLines(vertices, WindowsRectangle);

            // A selected area gets the complex line chosen above. Otherwise it gets a plain dashed
            // line of width 1 in colour index 8, and lineIndex is ignored.
            if (conditions.selected)
            {
                lcStruct = new LCStruct();
                lcStruct.nIndex = (short)lineIndex;
                DrawLineComplex(hDC, lines, lcStruct);
            }
            else
            {
                lsStruct = new LSStruct();
                lsStruct.Type = LineStyle.DASH;
                lsStruct.LineWidth = 1;
                lsStruct.ColorIndex = 8;
                DrawLine(hDC, lines, lsStruct);
            }
            ChartViewer.symbolsLib.DrawSymbol(hDC, symbolIndex, point);
        }

        /// <summary>
        /// Draws a topmark symbol at a single point
        /// </summary>
        /// <param name="hDC">Screens device context</param>
        /// <param name="point">Depth point from the collector</param>
        /// <param name="attributes">Feature attributes</param>
        /// <param name="conditions">Topmark 01 codition data</param>
        private void Topmark01Process(IntPtr hDC, DepthPoint point, FeatureAttribute[] attributes, Topmar01Codition conditions)
        {
            int shape = 0;
            bool floating;
            // 208 is kept whenever the shape attribute is missing or IntParse fails, which skips
            // both tables.
            int symbolIndex = 208;

            // The shape comes from the code 171 attribute, read as a string by findSStringForCode
            // and parsed by IntParse.
            if (IntParse(findSStringForCode(171, attributes), out shape) == true)
            {
                floating = false;
                // floating_at_position takes precedence. When neither flag is set, floating stays
                // false and the rigid table is used.
                if (conditions.floating_at_position == true)
                {
                    floating = true;
                }
                else if (conditions.rigit_at_position == true)
                {
                    floating = false;
                }

                if (floating)
                {
                    // Shapes not listed here, such as 15, 16, 17 and anything outside 1 to 32,
                    // fall to 373. For example, shape 3 gives 385 here and 398 in the rigid table.
                    switch (shape)
                    {
                        case 1:
                            symbolIndex = 379;
                            break;
                        case 2:
                            symbolIndex = 380;
                            break;
                        case 3:
                            symbolIndex = 385;
                            break;
                        case 4:
                            symbolIndex = 386;
                            break;
                        case 5:
                            symbolIndex = 387;
                            break;
                        case 6:
                            symbolIndex = 388;
                            break;
                        case 7:
                            symbolIndex = 403;
                            break;
                        case 8:
                            symbolIndex = 390;
                            break;
                        case 9:
                            symbolIndex = 389;
                            break;
                        case 10:
                            symbolIndex = 384;
                            break;
                        case 11:
                            symbolIndex = 383;
                            break;
                        case 12:
                            symbolIndex = 388;
                            break;
                        case 13:
                            symbolIndex = 381;
                            break;
                        case 14:
                            symbolIndex = 382;
                            break;
                        case 18:
                            symbolIndex = 385;
                            break;
                        case 19:
                            symbolIndex = 387;
                            break;
                        case 20:
                            symbolIndex = 388;
                            break;
                        case 21:
                            symbolIndex = 387;
                            break;
                        case 22:
                            symbolIndex = 388;
                            break;
                        case 23:
                            symbolIndex = 388;
                            break;
                        case 24:
                            symbolIndex = 379;
                            break;
                        case 25:
                            symbolIndex = 380;
                            break;
                        case 26:
                            symbolIndex = 385;
                            break;
                        case 27:
                            symbolIndex = 390;
                            break;
                        case 28:
                            symbolIndex = 391;
                            break;
                        case 29:
                            symbolIndex = 379;
                            break;
                        case 30:
                            symbolIndex = 390;
                            break;
                        case 31:
                            symbolIndex = 388;
                            break;
                        case 32:
                            symbolIndex = 385;
                            break;
                        default:
                            symbolIndex = 373;
                            break;
                    }
                }
                else
                {
                    // This table also maps 15 and 16 but not 17, and unlisted shapes give 372.
                    // Shapes 12 and 31 map to 388 in both tables.
                    switch (shape)
                    {
                        case 1:
                            symbolIndex = 392;
                            break;
                        case 2:
                            symbolIndex = 393;
                            break;
                        case 3:
                            symbolIndex = 398;
                            break;
                        case 4:
                            symbolIndex = 399;
                            break;
                        case 5:
                            symbolIndex = 400;
                            break;
                        case 6:
                            symbolIndex = 401;
                            break;
                        case 7:
                            symbolIndex = 404;
                            break;
                        case 8:
                            symbolIndex = 405;
                            break;
                        case 9:
                            symbolIndex = 402;
                            break;
                        case 10:
                            symbolIndex = 397;
                            break;
                        case 11:
                            symbolIndex = 396;
                            break;
                        case 12:
                            symbolIndex = 388;
                            break;
                        case 13:
                            symbolIndex = 394;
                            break;
                        case 14:
                            symbolIndex = 395;
                            break;
                        case 15:
                            symbolIndex = 407;
                            break;
                        case 16:
                            symbolIndex = 406;
                            break;
                        case 18:
                            symbolIndex = 398;
                            break;
                        case 19:
                            symbolIndex = 400;
                            break;
                        case 20:
                            symbolIndex = 401;
                            break;
                        case 21:
                            symbolIndex = 400;
                            break;
                        case 22:
                            symbolIndex = 401;
                            break;
                        case 23:
                            symbolIndex = 401;
                            break;
                        case 24:
                            symbolIndex = 392;
                            break;
                        case 25:
                            symbolIndex = 393;
                            break;
                        case 26:
                            symbolIndex = 398;
                            break;
                        case 27:
                            symbolIndex = 405;
                            break;
                        case 28:
                            symbolIndex = 408;
                            break;
                        case 29:
                            symbolIndex = 392;
                            break;
                        case 30:
                            symbolIndex = 405;
                            break;
                        case 31:
                            symbolIndex = 388;
                            break;
                        case 32:
                            symbolIndex = 398;
                            break;
                        default:
                            symbolIndex = 372;
                            break;
                    }
                }
            }
            // Exactly one symbol is drawn at the point's screen position, whichever path chose its
            // index.
            ChartViewer.symbolsLib.DrawSymbol(hDC, symbolIndex, point.pt);
        }
    }
}
