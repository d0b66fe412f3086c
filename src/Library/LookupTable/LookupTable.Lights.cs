/*
 * Draws a light feature at one chart point onto a device context. It picks one of four outcomes
 * from the point's attribute values: a fixed library symbol, a rotated flare symbol, an all-round
 * light symbol, or a sector drawing. DrawLights reads attributes through findSStringForCode and
 * compares them with strings from GetString. The colour text is mapped to a colour group through
 * one of three dictionaries in LightColours, which are built on first use and then shared by every
 * later call. The conditions argument decides whether label text is drawn, how a flare is tilted
 * and how long sector legs are.
 */
using System;
using System.Collections.Generic;
using System.Text.RegularExpressions;
using System.Drawing;
using System.Runtime.CompilerServices;
using Collector;
using Library;

namespace Library
{
    public partial class LookupTable
    {
        /// <summary>
        /// Colour groups of the light colours (COLOUR values) for the flare, the all-round light and the sector, filled on first use
        /// </summary>
        private static class LightColours
        {
            /// <summary>
            /// Each dictionary maps seven colour strings to group numbers 0 to 6. Flare and
            /// AllRound use the same mapping and Sector uses a different one. The switches in
            /// DrawLights turn a group number into a symbol or a colour index.
            /// </summary>
            internal static Dictionary<string, int> Flare;
            internal static Dictionary<string, int> AllRound;
            internal static Dictionary<string, int> Sector;
        }

        /// <summary>
        /// The steps run in this order: range text, fixed symbols, orientation line, then either
        /// the single-symbol path or the sector legs and arcs, all placed at point.pt.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void DrawLights(nint hdc, DepthPoint point, FeatureAttribute[] attributes, Lihgts05Coditions conditions)
        {
            // The category text (attribute 37) chooses the fixed symbols below and whether an
            // orientation line and a rotated flare are drawn.
            string category = findSStringForCode(37, attributes);
            double orientation = -1;
            double range = -1;
            bool flareAtAngle = false;
            // infoGroup and infoOffset are passed to DrawLabelText; only the flare-at-angle case
            // changes them, to 1 and -1.
            byte infoGroup = 2;
            short infoOffset = 0;
            // Slot 6 gets the range text and slot 3 the colour-group text; slots 0, 1, 2, 4, 5 and
            // 7 are filled from attributes only when labels are shown.
            string[] info = new string[8];
            double sector1 = -1;
            double sector2 = -1;
            string sector1Text = findSStringForCode(136, attributes);
            string sector2Text = findSStringForCode(137, attributes);
            int symbol = -1;

            // A missing or unparsable range falls back to 9, so info[6] becomes 9 joined with
            // GetString(718), and any later GetScreenLength call receives 9/60 = 0.15.
            if (!DoubleParse(findSStringForCode(178, attributes), out range))
            {
                range = 9;
            }
            info[6] = (string)ConcatStrings(range, GetString(718));

            if (StringEquals(category, GetString(724)) || StringEquals(category, GetString(730)))
            {
                symbol = 159;
            }
            else if (StringEquals(category, GetString(738)))
            {
                symbol = 158;
            }

            // Categories matched above get only the library symbol: no orientation line, sector or
            // label is drawn for them.
            if (symbol > 0)
            {
                DrawLibrarySymbol(EncViewer.ChartViewer.symbolsLib, hdc, symbol, point.pt);
                return;
            }

            if (StringEquals(category, GetString(372)) || StringEquals(category, GetString(744)))
            {
                // When the value parses, a dashed line in colour index 2 runs from the point
                // toward orientation, as long as range/60 converted to screen length; when it
                // fails, nothing is drawn and orientation keeps -1.
                if (DoubleParse(findSStringForCode(117, attributes), out orientation))
                {
                    LSStruct orientationStyle = new LSStruct();
                    Point[][] orientationLines = new Point[1][];
                    Point[] orientationLine = new Point[2];
                    orientationLine[0] = new Point(point.pt.X, point.pt.Y);
                    orientationLine[1] = PolarPoint(GetScreenLength(ChartViewer, range / 60), orientation, point.pt);
                    orientationLines[0] = orientationLine;
                    orientationStyle.ColorIndex = 2;
                    orientationStyle.LineWidth = 1;
                    orientationStyle.Type = LineStyle.DASH;
                    DrawLine(hdc, orientationLines, orientationStyle);
                }
            }

            string colour = findSStringForCode(75, attributes);

            // With either sector text empty the light is drawn as a single symbol without sectors,
            // and the method returns inside this block.
            if (StringEquals(sector1Text, string.Empty) || StringEquals(sector2Text, string.Empty))
            {
                // flareAtAngle is set only when the conditions ask for it and the colour matches
                // the GetString(752) pattern; it decides the 45 or 135 degree tilt and the label
                // placement.
                if (conditions.lights_attri.at_position)
                {
                    Regex pattern = new Regex(GetString(752));
                    if (RegexIsMatch(pattern, colour))
                    {
                        flareAtAngle = true;
                    }
                }

                int flareColour = -1;
                if (colour != null)
                {
                    // The table is built once and reused; a null colour or one not in the table
                    // leaves -1 and reaches the default case.
                    if (LightColours.Flare == null)
                    {
                        Dictionary<string, int> colours = new Dictionary<string, int>(7);
                        colours.Add(GetString(800), 0);
                        colours.Add(GetString(806), 1);
                        colours.Add(GetString(816), 2);
                        colours.Add(GetString(730), 3);
                        colours.Add(GetString(372), 4);
                        colours.Add(GetString(822), 5);
                        colours.Add(GetString(828), 6);
                        LightColours.Flare = colours;
                    }
                    if (!LightColours.Flare.TryGetValue(colour, out flareColour))
                    {
                        flareColour = -1;
                    }
                }

                // Groups 0-1, 2-4 and 5-6 each share one symbol and one text in info[3]; the
                // default case draws symbol 160 with empty text.
                switch (flareColour)
                {
                    case 0:
                    case 1:
                        symbol = 156;
                        info[3] = GetString(838);
                        break;
                    case 2:
                    case 3:
                    case 4:
                        symbol = 157;
                        info[3] = GetString(844);
                        break;
                    case 5:
                    case 6:
                        symbol = 155;
                        info[3] = GetString(850);
                        break;
                    default:
                        symbol = 160;
                        info[3] = "";
                        break;
                }

                if (StringEquals(category, GetString(372)) || StringEquals(category, GetString(744)))
                {
                    // orientation is non-negative only when the parse above gave such a value; the
                    // symbol is rotated by it, for example 90 degrees gives 90/180*π = π/2
                    // radians.
                    if (orientation >= 0)
                    {
                        DrawSymbol(EncViewer.ChartViewer.symbolsLib, hdc, symbol, point.pt, orientation / 180 * Math.PI);

                        TEStruct label = new TEStruct();
                        label.FormatText = ParseFormatText(GetString(856));
                        label.TextCode = 117;
                        label.Align = ByteToAlign(3, 3);
                        // The label scales with offset: with offset 50, 350/50 + 6 = 13, so the
                        // text is shifted by (26, 13).
                        label.BodySize = (short)(350 / offset + 6);
                        label.Space = 3;
                        label.Style = 1;
                        label.Weight = ByteToWeight(5);
                        label.Width = 1;
                        label.OffPoint.X = 2 * label.BodySize;
                        label.OffPoint.Y = label.BodySize;
                        label.ColorIndex = 2;
                        label.DisplayGroup = 23;
                        AddTextElement(ChartViewer.labelText, point.pt, label, attributes);
                    }
                    else
                    {
                        // Without a usable orientation, symbol 208 replaces the colour symbol.
                        symbol = 208;
                        DrawSymbol(EncViewer.ChartViewer.symbolsLib, hdc, symbol, point.pt, orientation / 180 * Math.PI);
                    }
                }
                else
                {
                    // Other categories get a fixed tilt: 45 degrees (π/4) for a flare at angle,
                    // and 135 degrees (3π/4) otherwise.
                    if (flareAtAngle)
                    {
                        orientation = 45;
                    }
                    else
                    {
                        orientation = 135;
                    }
                    DrawSymbol(EncViewer.ChartViewer.symbolsLib, hdc, symbol, point.pt, orientation / 180 * Math.PI);
                }

                if (conditions.selected_viewing)
                {
                    // ReadLabelAttributes fills the remaining info slots by reference before the
                    // label is drawn.
                    ReadLabelAttributes(attributes, ref info);
                    if (flareAtAngle)
                    {
                        infoGroup = 1;
                        infoOffset = -1;
                    }
                    DrawLabelText(attributes, info, point.pt, infoGroup, infoOffset);
                    return;
                }
                return;
            }

            // This is reached only when both sector texts are non-empty; a limit that throws while
            // parsing becomes 0.
            if (StringNotEquals(sector1Text, string.Empty))
            {
                try
                {
                    sector1 = ParseDouble(findSStringForCode(136, attributes));
                }
                catch
                {
                    sector1 = 0;
                }
                try
                {
                    sector2 = ParseDouble(findSStringForCode(137, attributes));
                }
                catch
                {
                    sector2 = 0;
                }
            }

            // Both limits below 1 or equal to 360 are treated as no real sector, so the light is
            // drawn as one symbol; for example, 0 and 360, or two values that failed to parse,
            // land here.
            if ((sector1 < 1 || sector1 == 360) && (sector2 < 1 || sector2 == 360))
            {
                int lightColour = -1;
                if (colour != null)
                {
                    if (LightColours.AllRound == null)
                    {
                        Dictionary<string, int> colours = new Dictionary<string, int>(7);
                        colours.Add(GetString(800), 0);
                        colours.Add(GetString(806), 1);
                        colours.Add(GetString(816), 2);
                        colours.Add(GetString(730), 3);
                        colours.Add(GetString(372), 4);
                        colours.Add(GetString(822), 5);
                        colours.Add(GetString(828), 6);
                        LightColours.AllRound = colours;
                    }
                    if (!LightColours.AllRound.TryGetValue(colour, out lightColour))
                    {
                        lightColour = -1;
                    }
                }

                // This uses the same grouping as the flare switch, listed in a different order.
                switch (lightColour)
                {
                    case 5:
                    case 6:
                        symbol = 155;
                        info[3] = GetString(850);
                        break;
                    case 0:
                    case 1:
                        symbol = 156;
                        info[3] = GetString(838);
                        break;
                    case 2:
                    case 3:
                    case 4:
                        symbol = 157;
                        info[3] = GetString(844);
                        break;
                    default:
                        symbol = 160;
                        info[3] = "";
                        break;
                }

                DrawSymbol(EncViewer.ChartViewer.symbolsLib, hdc, symbol, point.pt, orientation / 180 * Math.PI);

                // Without selected_viewing, only the symbol is drawn.
                if (!conditions.selected_viewing)
                {
                    return;
                }

                try
                {
                    info[0] = (string)GetCatlitValue(StringToInt32(category));
                }
                catch
                {
                    info[0] = "";
                }

                // Each attribute code fills its own slot, so when a code appears more than once
                // the last one wins; a conversion that throws leaves an empty string.
                for (int i = 0; i < attributes.Length; i++)
                {
                    if (attributes[i].Code == 107)
                    {
                        try
                        {
                            info[1] = (string)GetLitchrValue(StringToInt32(attributes[i].Value));
                        }
                        catch
                        {
                            info[1] = "";
                        }
                    }
                    else if (attributes[i].Code == 141)
                    {
                        info[2] = attributes[i].Value;
                    }
                    else if (attributes[i].Code == 142)
                    {
                        info[4] = (string)Concat2(attributes[i].Value, GetString(882));
                    }
                    else if (attributes[i].Code == 95)
                    {
                        info[5] = (string)Concat2(attributes[i].Value, GetString(888));
                    }
                    else if (attributes[i].Code == 149)
                    {
                        try
                        {
                            info[7] = (string)GetStatusValue(StringToInt32(attributes[i].Value));
                        }
                        catch
                        {
                            info[7] = "";
                        }
                    }
                }

                DrawLabelText(attributes, info, point.pt, infoGroup, infoOffset);
                return;
            }

            // The angles are made increasing so that sector2 - sector1 is the span: 300 and 60
            // become 300 and 420, a 120 degree span, and equal limits become a full 360 degree
            // span.
            if (sector1 >= sector2)
            {
                sector2 += 360;
            }

            // Legs are 2500/offset long (50 with offset 50) unless full_length asks for the
            // light's range converted to screen length.
            double legLength = 2500 / offset;
            if (conditions.full_length)
            {
                legLength = GetScreenLength(ChartViewer, range / 60);
            }

            LSStruct legStyle = new LSStruct();
            Point[][] legs = new Point[2][];
            Point[] leg1 = new Point[2];
            Point[] leg2 = new Point[2];
            // Both dashed legs start at the point and end at the two sector angles.
            leg1[0] = leg2[0] = new Point(point.pt.X, point.pt.Y);
            leg1[1] = PolarPoint(legLength, sector1, point.pt);
            leg2[1] = PolarPoint(legLength, sector2, point.pt);
            legs[0] = leg1;
            legs[1] = leg2;
            legStyle.ColorIndex = 2;
            legStyle.LineWidth = 1;
            legStyle.Type = LineStyle.DASH;
            DrawLine(hdc, legs, legStyle);

            bool extendedArc = false;
            // When the configured angle is smaller than the sector span, the arc radius grows from
            // 20 to 25.
            if (conditions.lights_attri.at_position && conditions.lights_attri.linght_angle < sector2 - sector1)
            {
                extendedArc = true;
            }

            string visibility = findSStringForCode(108, attributes);
            double arcRadius = 20;

            // Visibility values matching these three strings get only a thin dashed arc and no
            // colour; for example, radius 20 with offset 50 is drawn at 20*100/50 = 40.
            if (StringEquals(visibility, GetString(894)) || StringEquals(visibility, GetString(724)) || StringEquals(visibility, GetString(822)))
            {
                LSStruct arcStyle = new LSStruct();
                arcStyle.Type = LineStyle.DASH;
                arcStyle.ColorIndex = 2;
                arcStyle.LineWidth = 1;
                if (extendedArc)
                {
                    arcRadius = 25;
                }
                DrawArc(hdc, point.pt, arcRadius * 100 / offset, sector1, sector2, arcStyle);
                return;
            }

            // Other sectors get two arcs at the same radius and angles: first a 4-wide solid arc
            // in colour index 56, then a 2-wide arc in the colour group's index drawn over it.
            LSStruct sectorStyle = new LSStruct();
            if (extendedArc)
            {
                arcRadius = 25;
            }
            sectorStyle.Type = LineStyle.SOLD;
            sectorStyle.LineWidth = 4;
            sectorStyle.ColorIndex = 56;
            DrawArc(hdc, point.pt, arcRadius * 100 / offset, sector1, sector2, sectorStyle);

            int sectorColour = -1;
            if (colour != null)
            {
                // The Sector table numbers the colours differently from Flare and AllRound, so its
                // switch groups 0-1, 2-3 and 4-6.
                if (LightColours.Sector == null)
                {
                    Dictionary<string, int> colours = new Dictionary<string, int>(7);
                    colours.Add(GetString(822), 0);
                    colours.Add(GetString(828), 1);
                    colours.Add(GetString(800), 2);
                    colours.Add(GetString(806), 3);
                    colours.Add(GetString(730), 4);
                    colours.Add(GetString(816), 5);
                    colours.Add(GetString(372), 6);
                    LightColours.Sector = colours;
                }
                if (!LightColours.Sector.TryGetValue(colour, out sectorColour))
                {
                    sectorColour = -1;
                }
            }

            // A null or unknown colour gives index 8.
            switch (sectorColour)
            {
                case 4:
                case 5:
                case 6:
                    sectorStyle.ColorIndex = 16;
                    break;
                case 0:
                case 1:
                    sectorStyle.ColorIndex = 14;
                    break;
                case 2:
                case 3:
                    sectorStyle.ColorIndex = 15;
                    break;
                default:
                    sectorStyle.ColorIndex = 8;
                    break;
            }

            sectorStyle.LineWidth = 2;
            DrawArc(hdc, point.pt, arcRadius * 100 / offset, sector1, sector2, sectorStyle);
        }
    }
}
