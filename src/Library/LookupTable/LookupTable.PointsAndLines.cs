/*
 * Renders chart features by walking the lookup entry chosen by nIndex and running each of its
 * methods in turn for every point, or once for a whole set of lines. SY and CS methods draw
 * straight to the device context through helper routines picked by the entry or procedure name. TX
 * and TE methods are not drawn here; they add labels to the shared ChartViewer.labelText
 * collection. ChartViewer.symbolsLib supplies the library symbols used for soundings and one of
 * the SY cases. Because methods run in array order, symbols drawn later in an entry's list paint
 * over earlier ones at the same spot.
 */
using System;
using System.Linq;
using EncViewer;
using Collector;
using System.Drawing;

namespace Library
{
    public partial class LookupTable
    {
        /// <summary>
        /// Draws every point with every method of entry nIndex, looping points first and methods
        /// second, so each point receives its whole stack of symbols and labels before the next
        /// point is handled. An out-of-range nIndex returns without drawing anything. otherDatum is
        /// only passed on to the SOUNDG02 procedure.
        /// </summary>
        public void DrawPoints(IntPtr hdc, int nIndex, DepthPoint[] points, FeatureAttribute[] attrs,bool otherDatum)
        {
            if (nIndex < 0 || nIndex >= lookupArray.Length)
            {
                return;
            }
            foreach (var p in points)
            {
                for (int j = 0; j < lookupArray[nIndex].methodArray.Length; j++)      //每一个方法
                {
                    Method method = lookupArray[nIndex].methodArray[j];
                    switch (method.Type)
                    {
                        case MethodType.TX:
                            {
                                TXStruct txStruct = (TXStruct)method.MethodObject;
                                AddTextLabel(ChartViewer.labelText, p.pt, txStruct, attrs);
                            }
                            break;
                        case MethodType.SY:
                            {
                                string name = lookupArray[nIndex].name;
                                // The entry name is compared with a series of GetString values to
                                // choose a specialised symbol routine; a name that matches none of
                                // them falls through to the plain DrawSY call at the end.
                                if (name == GetString(400))
                                {
                                    DrawAlternateSymbolByAttributes(hdc, p.pt, (SYStruct)method.MethodObject, attrs);
                                }
                                else if (name == GetString(416))
                                {
                                    DrawFeatureSymbol(hdc, p.pt, (SYStruct)method.MethodObject, attrs);
                                }
                                else if (name == GetString(432))
                                {
                                    DrawSymbolByAttributes(hdc, p.pt, (SYStruct)method.MethodObject, attrs);
                                }
                                else if (name == GetString(448))
                                {
                                    DrawColourPatternSymbol(hdc, p.pt, (SYStruct)method.MethodObject, attrs);
                                }
                                else if (name == GetString(464))
                                {
                                    DrawCategorySymbol(hdc, p.pt, (SYStruct)method.MethodObject, attrs);
                                }
                                else if (name == GetString(480))
                                {
                                    DrawAttributeSymbol(hdc, p.pt, (SYStruct)method.MethodObject, attrs);
                                }
                                else if (name == GetString(496))
                                {
                                    // This case ignores the SYStruct and attributes and always
                                    // draws library symbol 1 at the point.
                                    DrawLibrarySymbol(ChartViewer.symbolsLib, hdc, 1, p.pt);
                                }
                                else
                                {
                                    SYStruct syStruct = (SYStruct)method.MethodObject;
                                    DrawSY(hdc, p.pt, syStruct, attrs);
                                }
                            }
                            break;
                        case MethodType.TE:
                            {
                                TEStruct teStruct = (TEStruct)method.MethodObject;
                                AddTextElement(ChartViewer.labelText, p.pt, teStruct, attrs);
                            }
                            break;
                        // Conditional symbology procedures are chosen by name; a CS method whose
                        // name matches no branch draws nothing for the point.
                        case MethodType.CS:
                            CSStruct cs = (CSStruct)method.MethodObject;
                            if (cs.Name == "LIGHTS05")
                            {
                                // The lights procedure gets fixed conditions (angle 0, not at
                                // position, not full length); only the viewing setting comes from
                                // the Light05_viewr member.
                                Lihgts05Coditions conditions = new Lihgts05Coditions();
                                conditions.selected_viewing = Light05_viewr;
                                conditions.lights_attri.linght_angle = 0;
                                conditions.lights_attri.at_position = false;
                                conditions.full_length = false;
                                DrawLights(hdc, p, attrs, conditions);
                            }
                            else if (cs.Name == "SOUNDG02")
                            {
                                Depth01Process(hdc, p, attrs, otherDatum);
                            }
                            else if (cs.Name == GetString(552))
                            {
                                // For points the quality-of-position object carries only the
                                // coordinate and type, while the shoreline and obstruction cases
                                // below also set centerPoint to the same point.
                                Coordinate_obj coordinate_Obj = new Coordinate_obj()
                                {
                                    coordinate = p.pt,
                                    type = ObjType.POINTS
                                };
                                DrawQualityOfPosition(hdc, nIndex, coordinate_Obj, attrs);
                            }
                            else if (cs.Name == GetString(572))
                            {
                                Coordinate_obj coordinate_Obj = new Coordinate_obj()
                                {
                                    type = ObjType.POINTS,
                                    coordinate = p.pt,
                                    centerPoint = p.pt
                                };
                                DrawShorelineConstruction(hdc, coordinate_Obj, attrs);
                            }
                            else if (cs.Name == GetString(592))
                            {
                                // Scans every attribute; if any attribute with code 179 has an
                                // empty value, the point is shown as a single marker symbol
                                // instead of going through DrawObstruction.
                                bool emptyValue = false;
                                foreach (FeatureAttribute att in attrs)
                                {
                                    if (att.Code == 179 && att.Value == "")
                                    {
                                        emptyValue = true;
                                    }
                                }
                                if (emptyValue)
                                {
                                    SYStruct marker = new SYStruct();
                                    // AngleCode -1 and nIndex 153 are passed to DrawSY as given;
                                    // the same pair is used in the next branch.
                                    marker.AngleCode = -1;
                                    marker.nIndex = 153;
                                    DrawSY(hdc, p.pt, marker, attrs);
                                }
                                else
                                {
                                    Coordinate_obj coordinate_Obj = new Coordinate_obj()
                                    {
                                        type = ObjType.POINTS,
                                        coordinate = p.pt,
                                        centerPoint = p.pt
                                    };
                                    DrawObstruction(hdc, nIndex, coordinate_Obj, attrs);
                                }
                            }
                            else if (cs.Name == GetString(612))
                            {
                                // If any attribute with code 71 equals GetString(632), symbol 153
                                // is drawn; otherwise symbol 444. For example, with no code-71
                                // attribute at all, matched stays false and 444 is used.
                                bool matched = false;
                                foreach (FeatureAttribute att in attrs)
                                {
                                    if (att.Code == 71 && att.Value == GetString(632))
                                    {
                                        matched = true;
                                    }
                                }
                                SYStruct marker = new SYStruct();
                                marker.AngleCode = -1;
                                marker.nIndex = (short)(matched ? 153 : 444);
                                DrawSY(hdc, p.pt, marker, attrs);
                            }
                            else if (cs.Name == GetString(638))
                            {
                                // Both topmark position flags start as false before the conditions
                                // are handed to Topmark01Process.
                                Topmar01Codition conditions = new Topmar01Codition();
                                conditions.floating_at_position = false;
                                conditions.rigit_at_position = false;
                                Topmark01Process(hdc, p, attrs, conditions);
                            }
                            break;
                    }

                }
            }
        }

        /// <summary>
        /// Draws a sounding as a group of library symbols at one point. Index 302 plus an offset of
        /// 0, 10, 20, 30 or 40 selects a symbol group, and the digit from SplitDigits is added to
        /// pick the symbol inside that group.
        /// </summary>
        void DrawSounding(IntPtr hdc, DepthPoint point)
        {
            int baseIndex = 302;
            // Digits are split before the negative check, but negative depths return without
            // drawing anything. Math.Round uses the default to-even rule, so 2.5 gives 2 and 3.5
            // gives 4.
            byte[] digits = SplitDigits((uint)Math.Round(point.depth));
            if (point.depth < 0)
            {
                return;
            }
            // Depths under 10 draw one symbol from the +10 group.
            if (point.depth < 10f)
            {
                DrawLibrarySymbol(ChartViewer.symbolsLib, hdc, baseIndex + digits[0] + 10, point.pt);
            }
            else if (point.depth <= 31)
            {
                DrawLibrarySymbol(ChartViewer.symbolsLib, hdc, baseIndex + digits[1] + 20, point.pt);
                DrawLibrarySymbol(ChartViewer.symbolsLib, hdc, baseIndex + digits[0] + 10, point.pt);
            }
            else if (point.depth < 100f)
            {
                DrawLibrarySymbol(ChartViewer.symbolsLib, hdc, baseIndex + digits[1] + 10, point.pt);
                DrawLibrarySymbol(ChartViewer.symbolsLib, hdc, baseIndex + digits[0], point.pt);
            }
            else if (point.depth < 1000f)
            {
                DrawLibrarySymbol(ChartViewer.symbolsLib, hdc, baseIndex + digits[2] + 20, point.pt);
                DrawLibrarySymbol(ChartViewer.symbolsLib, hdc, baseIndex + digits[1] + 10, point.pt);
                DrawLibrarySymbol(ChartViewer.symbolsLib, hdc, baseIndex + digits[0], point.pt);
            }
            else if (point.depth < 10000f)
            {
                DrawLibrarySymbol(ChartViewer.symbolsLib, hdc, baseIndex + digits[3] + 20, point.pt);
                DrawLibrarySymbol(ChartViewer.symbolsLib, hdc, baseIndex + digits[2] + 10, point.pt);
                DrawLibrarySymbol(ChartViewer.symbolsLib, hdc, baseIndex + digits[1], point.pt);
                DrawLibrarySymbol(ChartViewer.symbolsLib, hdc, baseIndex + digits[0] + 40, point.pt);
            }
            else if (point.depth < 100000f)
            {
                DrawLibrarySymbol(ChartViewer.symbolsLib, hdc, baseIndex + digits[4] + 30, point.pt);
                DrawLibrarySymbol(ChartViewer.symbolsLib, hdc, baseIndex + digits[3] + 20, point.pt);
                DrawLibrarySymbol(ChartViewer.symbolsLib, hdc, baseIndex + digits[2] + 10, point.pt);
                DrawLibrarySymbol(ChartViewer.symbolsLib, hdc, baseIndex + digits[1], point.pt);
                DrawLibrarySymbol(ChartViewer.symbolsLib, hdc, baseIndex + digits[0] + 40, point.pt);
            }
        }

        /// <summary>
        /// Draws line features for entry nIndex. Point-style methods (SY, TE, TX) are placed once
        /// at centerPoint, and only when clipRect contains it. So a line whose centre lies outside
        /// the clip rectangle gets no symbol or label, even if part of the line is visible. LC and
        /// LS draw all parts of the line without that check. An out-of-range nIndex draws nothing.
        /// </summary>
        public void DrawLines(IntPtr hdc, int nIndex, System.Drawing.Point[][] lines, System.Drawing.Point centerPoint, FeatureAttribute[] attrs, System.Drawing.Rectangle clipRect)
        {
            if (nIndex < 0 || nIndex >= lookupArray.Length)
            {
                return;
            }
            for (int j = 0; j < lookupArray[nIndex].methodArray.Length; j++)      //每一个方法
            {
                Method method = lookupArray[nIndex].methodArray[j];
                switch (method.Type)
                {
                    case MethodType.SY:
                        if (clipRect.Contains(centerPoint))
                        {
                            SYStruct syStruct = (SYStruct)method.MethodObject;
                            DrawSY(hdc, centerPoint, syStruct, attrs);
                        }
                        break;
                    case MethodType.TE:
                        {
                            if (clipRect.Contains(centerPoint))
                            {
                                TEStruct teStruct = (TEStruct)method.MethodObject;
                                AddTextElement(ChartViewer.labelText, centerPoint, teStruct, attrs);
                            }
                        }
                        break;
                    case MethodType.TX:
                        if (clipRect.Contains(centerPoint))
                        {
                            TXStruct txStruct = (TXStruct)method.MethodObject;
                            AddTextLabel(ChartViewer.labelText, centerPoint, txStruct, attrs);
                        }
                        break;
                    // AP and AC methods are accepted and skipped for lines.
                    case MethodType.AP:
                        break;
                    case MethodType.LC:
                        DrawLineComplex(hdc, lines, (LCStruct)method.MethodObject);
                        break;
                    case MethodType.LS:
                        DrawLine(hdc, lines, (LSStruct)method.MethodObject);
                        break;
                    case MethodType.AC:
                        break;
                    case MethodType.CS:
                        // Only four named procedures are handled for lines; other names draw
                        // nothing here.
                        CSStruct cs = (CSStruct)method.MethodObject;
                        if (cs.Name == GetString(552))
                        {
                            // Unlike the point case, no centerPoint is set here; the whole array
                            // of line parts is passed as the coordinate.
                            Coordinate_obj coordinate_Obj = new Coordinate_obj()
                            {
                                coordinate = lines,
                                type = ObjType.LINES
                            };
                            DrawQualityOfPosition(hdc, nIndex, coordinate_Obj, attrs);
                        }
                        else if (cs.Name == GetString(572))
                        {
                            Coordinate_obj coordinate_Obj = new Coordinate_obj()
                            {
                                type = ObjType.LINES,
                                coordinate = lines
                            };
                            DrawShorelineConstruction(hdc, coordinate_Obj, attrs);
                        }
                        else if (cs.Name == GetString(592))
                        {
                            // The obstruction procedure for lines is the only one here that also
                            // receives centerPoint and clipRect.
                            Coordinate_obj coordinate_Obj = new Coordinate_obj()
                            {
                                type = ObjType.LINES,
                                centerPoint = centerPoint,
                                clipRect = clipRect,
                                coordinate = lines
                            };
                            DrawObstruction(hdc, nIndex, coordinate_Obj, attrs);
                        }
                        else if (cs.Name == "DEPCNT03" && !NewDepth)
                        {
                            DrawDepthContour(hdc, lines, centerPoint, attrs, clipRect);
                        }
                        break;
                }
            }
        }

    }
}
