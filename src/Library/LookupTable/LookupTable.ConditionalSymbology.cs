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
        /// <param name="x">Depth point from the collector</param>
        /// <param name="attributes">Array of feature attributes</param>
        /// <param name="iCalculation">Adds the station depth when set, otherwise subtracts the sounding from it</param>
        private void Depth01Process(IntPtr hDC, DepthPoint x, FeatureAttribute[] attributes, bool iCalculation)
        {
            float temp;
            double leftTemp, rightTemp;
            List<int> d;

            temp = x.depth;
            if ((NewDepth) && (x.station != null))
            {
                if (iCalculation)
                {
                    leftTemp = CalculateDepth(calculation, x.station, iCalculation);
                    if (!double.IsNaN(leftTemp))
                        temp += (float)leftTemp;
                }
                else
                {
                    rightTemp = CalculateDepth(calculation, x.station, iCalculation);
                    if (!double.IsNaN(rightTemp))
                        temp = (float)rightTemp - temp;
                }
            }
            d = GetSoundingSymbols(attributes, temp);
            foreach (int i in d)
                ChartViewer.symbolsLib.DrawSymbol(hDC, i, x.pt);
        }

        /// <summary>
        /// Draws a rendered lock structure simple line with bounding points
        /// </summary>
        /// <param name="hDC">Screens device context</param>
        /// <param name="n">Index to S57 catalog</param>
        /// <param name="vertices">Array of bounding points</param>
        /// <param name="o">Feature point</param>
        /// <param name="attributes">Array of feature attributes</param>
        /// <param name="clip">Clip the points to the window rectangle</param>
        /// <param name="WindowsRectangle">Windows rectangle</param>
        /// <param name="isChartSectionMode">Chart section mode flag</param>
        private void LockGate01Process(IntPtr hDC, int n, Point[][] vertices,
            Point o, FeatureAttribute[] attributes, bool clip, Rectangle WindowsRectangle, bool isChartSectionMode)
        {
            int i;
            double length = 0, width = 0;
            APStruct ap;
            LSStruct ls;
            Point[][] p;

            for (i = 0; i < attributes.Length; i ++)
            {
                if (attributes[i].Code == 87 && attributes[i].Value != "")
                {
                    try
                    {
                        length = Convert.ToDouble(attributes[i].Value);
                    }
                    catch
                    {
                        length = -1;
                    }
                }
                if (attributes[i].Code == 88 && attributes[i].Value != "")
                {
                    try
                    {
                        width = Convert.ToDouble(attributes[i].Value);
                    }
                    catch
                    {
                        width = length + 0.01;
                    }
                }
            }
            LookupEngine(hDC, length, width, vertices, !isChartSectionMode);
            DepareList.Add(new DEPAREs(lookupArray[n].name, vertices, length, width));
            if (lookupArray[n].name == GetString(900))
            {
                ap = new APStruct();
                ap.nIndex = 8;
                ls = new LSStruct();
                ls.Type = LineStyle.DASH;
                ls.LineWidth = 1;
                ls.ColorIndex = 4;
                if (clip)
                    p = (Point[][])GetAreaBoundLines(vertices, WindowsRectangle);
                else
                    p = vertices;
                DrawLine(hDC, p, ls);
                DrawAP(hDC, vertices, ap);
            }
            DrawLockLabel(hDC, o, attributes, WindowsRectangle);
        }

        /// <summary>
        /// Displays a restricted area boundary and its symbol
        /// </summary>
        /// <param name="hDC">Screens device context</param>
        /// <param name="x">Array of bounding points</param>
        /// <param name="y">Feature point</param>
        /// <param name="al">Array of feature attributes</param>
        /// <param name="am">Area condition data</param>
        /// <param name="an">Windows rectangle</param>
        /// <param name="ao">Clip the points to the window rectangle</param>
        private void Lockgate01Display(IntPtr hDC, Point[][] x, Point y, FeatureAttribute[] al, Resare02Coditions am, Rectangle an, bool ao)
        {
            int i = 0;
            System.Text.RegularExpressions.Regex r1, r2, r3, r4, r5, r6, r7;
            string temp1 = "", temp2 = "";
            int value;
            Point[][] p;

            int lineIndex = 8;

            for (i = 0; i < al.Length; i++)
            {
                if (al[i].Code == 131)
                    temp1 = temp1 + al[i].Value;
                else if (al[i].Code == 56)
                    temp2 = temp2 + al[i].Value;
            }

            r1 = new System.Text.RegularExpressions.Regex("Chamber gate|Gate|gate|Mitre gate|Vertical lift gate|Roller gate|Vertical lift = gate|Lift gate|Miter gate|Radial lift gate|Segment gate|Radial segment gate|Submerged gate|Submerged vertical lift gate|Submerged lift gate|Submerged mitre gate|Swing gate|Submerged|lifting|drop|Swing = gate|Mitre|miter = gate|Lift|lift = gate|Swing gate|Bascule|nettle|tidal = gate");
            r2 = new System.Text.RegularExpressions.Regex("Bridge operation|Bascule|Drawbridge|Lift bridge|Vertical lift bridge|Swing bridge|Submerged bridge|Submerged lifting bridge|Submerged swing bridge|Submerged tunnels|Drawspan = bridge");
            r3 = new System.Text.RegularExpressions.Regex("Closable weir");
            r4 = new System.Text.RegularExpressions.Regex("drydock|dry_dock|dry = dock");
            r5 = new System.Text.RegularExpressions.Regex("floating_dock|floating = dock");
            r6 = new System.Text.RegularExpressions.Regex("Caisson|caisson|caisson gate");
            r7 = new System.Text.RegularExpressions.Regex("UNREADABLE_PATTERN");

            LCStruct lcStruct;
            LSStruct lsStruct;

            if (temp1 != "")
            {
                if (r1.IsMatch(temp1))
                {
                    if (r4.IsMatch(temp1))
                    {
                        value = 122;
                    }
                    else if (r6.IsMatch(temp2))
                    {
                        value = 122;
                    }
                    else if (r5.IsMatch(temp1))
                    {
                        value = 123;
                    }
                    else if (r7.IsMatch(temp2))
                    {
                        value = 123;
                    }
                    else
                    {
                        value = 121;
                    }
                }
                else if (r2.IsMatch(temp1))
                {
                    if (r3.IsMatch(temp1))
                    {
                        value = 4;
                    }
                    else if (r6.IsMatch(temp2))
                    {
                        value = 4;
                    }
                    else if (r5.IsMatch(temp1))
                    {
                        value = 5;
                    }
                    else if (r7.IsMatch(temp2))
                    {
                        value = 5;
                    }
                    else
                    {
                        value = 3;
                    }
                    lineIndex = 1;
                }
                else if (r3.IsMatch(temp1))
                {
                    if (r6.IsMatch(temp2))
                    {
                        value = 143;
                    }
                    else if (r5.IsMatch(temp1))
                    {
                        value = 144;
                    }
                    else if (r7.IsMatch(temp2))
                    {
                        value = 144;
                    }
                    else
                    {
                        value = 142;
                    }
                    lineIndex = 21;
                }
                else if (r5.IsMatch(temp1))
                {
                    value = 151;
                }
                else
                {
                    value = 230;
                }
            }
            else if (r6.IsMatch(temp2))
            {
                if (r7.IsMatch(temp2))
                {
                    value = 93;
                }
                else
                {
                    value = 92;
                }
            }
            else if (r7.IsMatch(temp2))
            {
                value = 92;
            }
            else
            {
                value = 52;
            }

            p = x;
            if (ao)
                p = (Point[][])GetAreaBoundLines(x, an);

            if (am.selected)
            {
                lcStruct = new LCStruct();
                lcStruct.nIndex = (short)lineIndex;
                DrawLineComplex(hDC, p, lcStruct);
            }
            else
            {
                lsStruct = new LSStruct();
                lsStruct.Type = LineStyle.DASH;
                lsStruct.LineWidth = 1;
                lsStruct.ColorIndex = 8;
                DrawLine(hDC, p, lsStruct);
            }
            ChartViewer.symbolsLib.DrawSymbol(hDC, value, y);
        }

        /// <summary>
        /// Draws a topmark symbol at a single point
        /// </summary>
        /// <param name="hDC">Screens device context</param>
        /// <param name="x">Depth point from the collector</param>
        /// <param name="y">Feature attributes</param>
        /// <param name="al">Topmark 01 codition data</param>
        private void Topmark01Process(IntPtr hDC, DepthPoint x, FeatureAttribute[] y, Topmar01Codition al)
        {
            int n = 0;
            bool l;
            int i = 208;

            if (IntParse(findSStringForCode(171, y), out n) == true)
            {
                l = false;
                if (al.floating_at_position == true)
                {
                    l = true;
                }
                else if (al.rigit_at_position == true)
                {
                    l = false;
                }

                if (l)
                {
                    switch (n)
                    {
                        case 1:
                            i = 379;
                            break;
                        case 2:
                            i = 380;
                            break;
                        case 3:
                            i = 385;
                            break;
                        case 4:
                            i = 386;
                            break;
                        case 5:
                            i = 387;
                            break;
                        case 6:
                            i = 388;
                            break;
                        case 7:
                            i = 403;
                            break;
                        case 8:
                            i = 390;
                            break;
                        case 9:
                            i = 389;
                            break;
                        case 10:
                            i = 384;
                            break;
                        case 11:
                            i = 383;
                            break;
                        case 12:
                            i = 388;
                            break;
                        case 13:
                            i = 381;
                            break;
                        case 14:
                            i = 382;
                            break;
                        case 18:
                            i = 385;
                            break;
                        case 19:
                            i = 387;
                            break;
                        case 20:
                            i = 388;
                            break;
                        case 21:
                            i = 387;
                            break;
                        case 22:
                            i = 388;
                            break;
                        case 23:
                            i = 388;
                            break;
                        case 24:
                            i = 379;
                            break;
                        case 25:
                            i = 380;
                            break;
                        case 26:
                            i = 385;
                            break;
                        case 27:
                            i = 390;
                            break;
                        case 28:
                            i = 391;
                            break;
                        case 29:
                            i = 379;
                            break;
                        case 30:
                            i = 390;
                            break;
                        case 31:
                            i = 388;
                            break;
                        case 32:
                            i = 385;
                            break;
                        default:
                            i = 373;
                            break;
                    }
                }
                else
                {
                    switch (n)
                    {
                        case 1:
                            i = 392;
                            break;
                        case 2:
                            i = 393;
                            break;
                        case 3:
                            i = 398;
                            break;
                        case 4:
                            i = 399;
                            break;
                        case 5:
                            i = 400;
                            break;
                        case 6:
                            i = 401;
                            break;
                        case 7:
                            i = 404;
                            break;
                        case 8:
                            i = 405;
                            break;
                        case 9:
                            i = 402;
                            break;
                        case 10:
                            i = 397;
                            break;
                        case 11:
                            i = 396;
                            break;
                        case 12:
                            i = 388;
                            break;
                        case 13:
                            i = 394;
                            break;
                        case 14:
                            i = 395;
                            break;
                        case 15:
                            i = 407;
                            break;
                        case 16:
                            i = 406;
                            break;
                        case 18:
                            i = 398;
                            break;
                        case 19:
                            i = 400;
                            break;
                        case 20:
                            i = 401;
                            break;
                        case 21:
                            i = 400;
                            break;
                        case 22:
                            i = 401;
                            break;
                        case 23:
                            i = 401;
                            break;
                        case 24:
                            i = 392;
                            break;
                        case 25:
                            i = 393;
                            break;
                        case 26:
                            i = 398;
                            break;
                        case 27:
                            i = 405;
                            break;
                        case 28:
                            i = 408;
                            break;
                        case 29:
                            i = 392;
                            break;
                        case 30:
                            i = 405;
                            break;
                        case 31:
                            i = 388;
                            break;
                        case 32:
                            i = 398;
                            break;
                        default:
                            i = 372;
                            break;
                    }
                }
            }
            ChartViewer.symbolsLib.DrawSymbol(hDC, i, x.pt);
        }
    }
}
