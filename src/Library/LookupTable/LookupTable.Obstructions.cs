/*
 * Draws an obstruction on the device context. The least depth, or a fallback depth chosen from
 * attribute strings, picks a danger symbol. A point then gets one symbol and the method returns. A
 * line or area is outlined, an area may also be filled, and symbols are placed at its centre
 * point.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using Collector;

namespace Library
{
    public partial class LookupTable
    {
        /// <summary>
        /// S-52 OBSTRN04: an obstruction by its least depth, as an isolated danger where it is shallower than the safety contour
        /// </summary>
        private void DrawObstruction(IntPtr hdc, int featureIndex, Coordinate_obj coordinates, FeatureAttribute[] attributes)
        {
            double depth;
            List<int> soundingSymbols = new List<int>();
            string category = findSStringForCode(42, attributes);
            string waterLevel = findSStringForCode(187, attributes);
            bool hasSoundingValue = DoubleParse(findSStringForCode(179, attributes), out depth);

            // An area without a value takes its depth range value, since the assignment in the
            // condition runs only for areas. A point or line, or a range value of 0 or less, falls
            // back on the attribute strings: category "6" or water level "3" gives 0.01, water
            // level "5" gives 0, and anything else gives -15.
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
                // With no danger symbol but a depth, 12.5 draws symbol 98 with its sounding
                // figures, while 25 draws 99 alone.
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
                // The quality symbol is drawn over the chosen one.
                DrawLibrarySymbol(EncViewer.ChartViewer.symbolsLib, hdc, qualitySymbol, point);
                return;
            }

            Point[][] lines = (Point[][])coordinates.coordinate;
            // Clipping reaches only the stroked lines; the fill below takes the unclipped rings.
            if (coordinates.doclip)
                lines = (Point[][])GetAreaBoundLines(lines, coordinates.clipRect);

            LSStruct outline = new LSStruct();
            outline.ColorIndex = 2;
            outline.LineWidth = 2;
            // A danger symbol of 0 or less gives a dashed outline.
            outline.Type = dangerSymbol > 0 ? LineStyle.DOTT : LineStyle.DASH;
            // Only areas without a danger symbol are filled, with a colour chosen by the water
            // level string, and their outline width drops from 2 to 1.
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

            // Centre symbols are drawn only when the centre lies inside the clip rectangle.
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
    }
}
