using System;
using System.Collections.Generic;
using System.Drawing;
using System.Text.RegularExpressions;
using Collector;

namespace Library
{
    public partial class LookupTable
    {
        /// <summary>
        /// The viewer the table draws for: its labels, angle, display style and standard
        /// </summary>
        public EncViewer.ChartViewer ChartViewer;

        /// <summary>
        /// Colour groups of the light colours (COLOUR values), filled on first use
        /// </summary>
        private static class e
        {
            internal static Dictionary<string, int> z;
            internal static Dictionary<string, int> aa;
            internal static Dictionary<string, int> ab;
        }

        /// <summary>
        /// Splits an S-52 TE format string into its literal parts and its conversions ("%03.0lf deg" -> "%03.0lf", " deg")
        /// </summary>
        private static string[] ParseFormatText(string format)
        {
            List<string> parts = new List<string>();
            foreach (string part in Regex.Split(format, @"(%[-+ 0#]*\d*(?:\.\d+)?l?[sdifc%])"))
            {
                if (part != "")
                    parts.Add(part);
            }
            return parts.ToArray();
        }

        /// <summary>
        /// S-52 OBSTRN04: an obstruction by its least depth, as an isolated danger where it is shallower than the safety contour
        /// </summary>
        private void DrawCSWithCenter(IntPtr hdc, int featureIndex, Coordinate_obj coordinates, FeatureAttribute[] attributes)
        {
            double depth;
            List<int> soundingSymbols = new List<int>();
            string category = findSStringForCode(42, attributes);
            string waterLevel = findSStringForCode(187, attributes);
            bool hasSoundingValue = DoubleParse(findSStringForCode(179, attributes), out depth);

            if (hasSoundingValue)
                soundingSymbols = GetSoundingSymbols(attributes, (float)depth);
            else if (coordinates.type != ObjType.AREA || (depth = GetDepthRangeValue(featureIndex, attributes)) <= 0)
                depth = category == "6" || waterLevel == "3" ? 0.01 : (waterLevel == "5" ? 0 : -15);

            int dangerSymbol = GetIsolatedDangerSymbol(hdc, featureIndex, attributes, depth, coordinates.type, coordinates.centerPoint);
            int qualitySymbol = GetPositionQualitySymbol(attributes);

            if (coordinates.type == ObjType.POINTS)
            {
                Point point = (Point)coordinates.coordinate;
                int symbolIndex = dangerSymbol;
                if (symbolIndex < 0 && hasSoundingValue)
                {
                    symbolIndex = depth <= 20 ? 98 : 99;
                    if (depth <= 20)
                    {
                        foreach (int soundingSymbol in soundingSymbols)
                            DrawLibrarySymbol(EncViewer.ChartViewer.symbolsLib, hdc, soundingSymbol, point);
                    }
                }
                else if (symbolIndex < 0)
                {
                    symbolIndex = CIndex(waterLevel == "1" || waterLevel == "2" ? "OBSTRN11" : (waterLevel == "4" || waterLevel == "5" ? "OBSTRN03" : "OBSTRN01"));
                }
                DrawLibrarySymbol(EncViewer.ChartViewer.symbolsLib, hdc, symbolIndex, point);
                DrawLibrarySymbol(EncViewer.ChartViewer.symbolsLib, hdc, qualitySymbol, point);
                return;
            }

            Point[][] lines = (Point[][])coordinates.coordinate;
            if (coordinates.doclip)
                lines = (Point[][])GetAreaBoundLines(lines, coordinates.clipRect);

            LSStruct outline = new LSStruct();
            outline.ColorIndex = 2;
            outline.LineWidth = 2;
            outline.Type = dangerSymbol > 0 ? LineStyle.DOTT : LineStyle.DASH;
            if (coordinates.type == ObjType.AREA && dangerSymbol < 0)
            {
                ACStruct fill = new ACStruct();
                fill.ColorIndex = (short)(waterLevel == "1" || waterLevel == "2" ? 10 : (waterLevel == "4" ? 32 : 31));
                DrawAC(hdc, (Point[][])coordinates.coordinate, fill);
                outline.LineWidth = 1;
            }
            if (qualitySymbol > 0)
            {
                LCStruct lowAccuracyLine = new LCStruct();
                lowAccuracyLine.nIndex = 27;
                DrawLineComplex(hdc, lines, lowAccuracyLine);
            }
            else
            {
                DrawLine(hdc, lines, outline);
            }

            if (coordinates.clipRect.Contains(coordinates.centerPoint))
            {
                DrawLibrarySymbol(EncViewer.ChartViewer.symbolsLib, hdc, dangerSymbol, coordinates.centerPoint);
                if (hasSoundingValue && depth <= 20)
                {
                    foreach (int soundingSymbol in soundingSymbols)
                        DrawLibrarySymbol(EncViewer.ChartViewer.symbolsLib, hdc, soundingSymbol, coordinates.centerPoint);
                }
            }
        }

        /// <summary>
        /// Index of the library symbol with this name, -1 when there is none
        /// </summary>
        private int CIndex(string name)
        {
            Symbol symbol;
            for (int i = 0; (symbol = EncViewer.ChartViewer.symbolsLib.GetSymbol(i)) != null; i++)
            {
                if (symbol.Name == name)
                    return i;
            }
            return -1;
        }

        private static LSStruct GetLSStructDefault(LineStyle type, short width, short colorIndex)
        {
            LSStruct ls = new LSStruct();
            ls.Type = type;
            ls.LineWidth = width;
            ls.ColorIndex = colorIndex;
            return ls;
        }

        /// <summary>
        /// A symbol at the middle point of a line
        /// </summary>
        private void TLS(IntPtr hdc, int index, Point[] line)
        {
            if (line.Length > 0)
                DrawLibrarySymbol(EncViewer.ChartViewer.symbolsLib, hdc, index, line[line.Length / 2]);
        }

        /// <summary>
        /// A symbol at the centre of an area ring's bounds
        /// </summary>
        private void TAS(IntPtr hdc, int index, Point[] ring)
        {
            if (ring.Length == 0)
                return;
            int left = ring[0].X, right = ring[0].X, top = ring[0].Y, bottom = ring[0].Y;
            foreach (Point p in ring)
            {
                left = Math.Min(left, p.X);
                right = Math.Max(right, p.X);
                top = Math.Min(top, p.Y);
                bottom = Math.Max(bottom, p.Y);
            }
            DrawLibrarySymbol(EncViewer.ChartViewer.symbolsLib, hdc, index, new Point((left + right) / 2, (top + bottom) / 2));
        }

        /// <summary>
        /// A complex line style along the lines
        /// </summary>
        private void CLS(IntPtr hdc, int index, Point[][] lines)
        {
            EncViewer.ChartViewer.complexLineStylesLib.DrawLineSymbol(hdc, index, lines);
        }

        /// <summary>
        /// An area pattern over the rings
        /// </summary>
        private void CAS(IntPtr hdc, int index, Point[][] rings)
        {
            APStruct ap = new APStruct();
            ap.nIndex = (short)index;
            DrawAP(hdc, rings, ap);
        }
    }
}
