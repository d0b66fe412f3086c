/*
 * Chooses and draws the chart symbology for one feature onto a device context, working from the
 * feature's attributes and geometry. A check tied to the lookup entry's name comes first. Next, a
 * string read from attribute code 42 is compared against a long run of fixed names, each mapped to
 * a library symbol number, a line style or an area fill. A code 42 string that no branch names
 * falls back to a symbol number looked up by name. When code 42 gives an empty string, the strings
 * under codes 133 and 187 are tried in turn and drawn according to the geometry type. The chart
 * show standard and CN2 mode change or suppress a few groups, and the first branch that applies
 * ends the method.
 */
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using Collector;
using Collector.LookupTable;

namespace Library;

public partial class LookupTable
{
    /// <summary>
    /// Renders one feature into hdc and returns nothing: each path either draws and leaves, or
    /// leaves without drawing. lookupIndex is read only to get the lookup entry's name for the
    /// first check. Every branch that casts coordinates.coordinate expects a matching stored shape:
    /// a single Point for symbol branches that cast to Point, and Point[][] for line and area
    /// branches. Branches that pass centerPoint do not depend on that shape.
    /// </summary>
    private void LCLoad(nint hdc, int lookupIndex, Coordinate_obj coordinates, FeatureAttribute[] attributes)
    {
        var strF = "";
        var strI = "";
        // index and cindex are both assigned before they are read on every path. The initial -1
        // for cindex is overwritten at the code 133 step before any test uses it.
        int index, cindex = -1;
        LSStruct ls;
        APStruct AP;
        ACStruct AC;
        LSStruct lc;
        Point[][] pts;
        // The do/while(false) body runs exactly once, so break can skip every remaining check. No
        // code follows the loop, so break and return end the method the same way. The order of the
        // checks sets precedence: the lookup-name check runs before any string test, named strings
        // run before the generic lookup, and code 42 runs before codes 133 and 187.
        do
        {
            #region CN3BoundarySymbolType

            // This applies only to the lookup entry with this name. If the entry has no attribute
            // with code 167, or its geometry is not a line, it falls through to the string checks
            // like any other entry.
            if (lookupArray[lookupIndex].name == CN3BoundarySymbolTypes._BndLin21)
            {
                // Any stops at the first attribute with code 167, so how many such attributes
                // there are, or their order, makes no difference here.
                if (attributes.Any(tr => tr.Code == 167))
                {
                    //LNDARE
                    if (coordinates.type == ObjType.LINES)
                    {
                        // The style is built field by field: colour index 1, width 2, solid. Any
                        // other LSStruct field keeps the value a new struct has.
                        ls = new LSStruct();
                        ls.ColorIndex = 1;
                        ls.LineWidth = 2;
                        ls.Type = LineStyle.SOLD;
                        // The break after drawing stops the code 42 string checks, so this feature
                        // gets only this line even if it also carries a code 42 string.
                        DrawLine(hdc, (Point[][])coordinates.coordinate, ls);
                        break;
                    }
                }
            }

            #endregion CN3BoundarySymbolType

            #region

            // The string under attribute code 42 drives most of the dispatch below. Each test is
            // an exact, case-sensitive string equality, so a value with a different letter case or
            // an extra character skips its branch and ends up at the generic lookup after this
            // region.
            strI = findSStringForCode(42, attributes);
            if (strI == "LIGHTS81")
            {
                // Only point features draw here. LIGHTS81 on any other geometry skips this branch,
                // and because no later branch names it, it is handled by the generic lookup
                // further down.
                if (coordinates.type == ObjType.POINTS)
                {
                    // This branch and the ones through BOYSPP15 call DrawSymbol on the shared
                    // symbol library directly. Later branches pass the same library to
                    // DrawLibrarySymbol. Both take a symbol number and a position.
                    EncViewer.ChartViewer.symbolsLib.DrawSymbol(hdc, 860, (Point)coordinates.coordinate);
                    break;
                }
            }

            if (strI == "LIGHTS95")
            {
                // This branch does not check the geometry type, so the stored coordinate must
                // already be Point[][]. The dotted style comes from GetLSStructDefault with the
                // arguments shown.
                DrawLine(hdc, (Point[][])coordinates.coordinate, GetLSStructDefault(LineStyle.DOTT, 3, 2));
                break;
            }

            if (strI == "LIGHTS06_1")
            {
                // centerPoint is passed instead of a cast coordinate, so this branch does not need
                // the feature to be a single point.
                EncViewer.ChartViewer.symbolsLib.DrawSymbol(hdc, 860, coordinates.centerPoint);
                break;
            }

            // The //CN2 tags here and below are labels only. None of these branches test CN2 mode
            // or the show standard, so they run under every display setting.
            if (strI == "BOYSPP30") //CN2
            {
                EncViewer.ChartViewer.symbolsLib.DrawSymbol(hdc, 904, (Point)coordinates.coordinate);
                break;
            }

            if (strI == "BOYSPP31") //CN2
            {
                EncViewer.ChartViewer.symbolsLib.DrawSymbol(hdc, 905, (Point)coordinates.coordinate);
                break;
            }


            if (strI == "BOYSHP16")
            {
                // The symbol depends on the chart show standard: 103 under IHO and 246 under every
                // other standard. The feature is drawn in both cases.
                if (GetChartShowStandard(ChartViewer) == ShowStandard.IHO)
                {
                    EncViewer.ChartViewer.symbolsLib.DrawSymbol(hdc, 103, (Point)coordinates.coordinate);
                    break;
                }
                else
                {
                    EncViewer.ChartViewer.symbolsLib.DrawSymbol(hdc, 246, (Point)coordinates.coordinate);
                    break;
                }
            }

            // Seven names share a gate that is entered when the standard is CN3SENC or CN2 mode is
            // on. Inside it, BOYSPY42, BOYSPP40 and BOYSPP41 draw, and the other four return with
            // nothing drawn. Under any other setting the gate is skipped. No later named branch
            // matches these seven strings, so they reach the generic lookup. For example, BOYSPY30
            // under IHO is looked up unchanged, because it has exactly eight characters.
            if (strI == "BOYSPY30" || strI == "BOYSPY31" || strI == "BOYSPY40" || strI == "BOYSPY41" || strI == "BOYSPY42" || strI == "BOYSPP40" || strI == "BOYSPP41")
            {
                // Either condition is enough: a CN3SENC show standard, or CN2 mode under any
                // standard.
                if (GetChartShowStandard(ChartViewer) == ShowStandard.CN3SENC || UnitLogin.CN2Mode)
                {
                    if (strI == "BOYSPY42")
                    {
                        // BOYSPP40 and BOYSPP41 reuse 904 and 905, the same numbers drawn for
                        // BOYSPP30 and BOYSPP31 above.
                        EncViewer.ChartViewer.symbolsLib.DrawSymbol(hdc, 927, (Point)coordinates.coordinate);
                        break;
                    }

                    if (strI == "BOYSPP40")
                    {
                        EncViewer.ChartViewer.symbolsLib.DrawSymbol(hdc, 904, (Point)coordinates.coordinate);
                        break;
                    }

                    if (strI == "BOYSPP41")
                    {
                        EncViewer.ChartViewer.symbolsLib.DrawSymbol(hdc, 905, (Point)coordinates.coordinate);
                        break;
                    }
                    // This is reached only for BOYSPY30, BOYSPY31, BOYSPY40 and BOYSPY41 inside
                    // the gate. The method ends without drawing the feature, and the generic
                    // lookup is skipped as well.
                    return;
                }
            }

            if (strI == "BOYSPP15") //CN2
            {
                EncViewer.ChartViewer.symbolsLib.DrawSymbol(hdc, 102, (Point)coordinates.coordinate);
                break;
            }

            // One ACStruct is created before the area branches. Each branch below sets only the
            // fields it needs on it, so a field a branch leaves unset keeps the value a new
            // ACStruct has.
            AC = new ACStruct();
            if (strI == "BOYINB03")
            {
                // There are two passes over the same outline: a fill in colour 31, then a solid
                // style in colour 32 with pen width 15 and BorderOut 1. The second pass starts
                // from a new struct, so the fill's Transparent setting does not carry into it.
                AC.Transparent = (byte)0;
                AC.ColorIndex = 31;
                AC.Style = ACStyle.FLDD;
                DrawAC(hdc, (Point[][])coordinates.coordinate, AC);
                AC = new ACStruct();
                AC.Style = ACStyle.SOLD;
                AC.ColorIndex = 32;
                AC.PenWidth = 15;
                AC.BorderOut = 1;
                DrawAC(hdc, (Point[][])coordinates.coordinate, AC);
                break;
            }

            // This is a single crossed-style pass in colour 32 with Transparent 0. Pen width,
            // BorderOut and any other fields keep their defaults.
            if (strI == "BOYINB04")
            {
                AC.Transparent = (byte)0;
                AC.Style = ACStyle.CROS;
                AC.ColorIndex = 32;
                DrawAC(hdc, (Point[][])coordinates.coordinate, AC);
                break;
            }

            if (strI == "BOYINB03A")
            {
                AC.Transparent = (byte)0;
                AC.Style = ACStyle.SLSH;
                AC.ColorIndex = 31;
                DrawAC(hdc, (Point[][])coordinates.coordinate, AC);
                break;
            }

            // The second pass starts from a new ACStruct and sets only Style. Its colour index,
            // pen width and Transparent are therefore those of a new struct, not the 31 and 0 used
            // in the fill.
            if (strI == "BOYISD81")
            {
                AC.Transparent = 0;
                AC.Style = ACStyle.FLDD;
                AC.ColorIndex = 31;
                DrawAC(hdc, (Point[][])coordinates.coordinate, AC);
                AC = new ACStruct();
                AC.Style = ACStyle.SOLD;
                DrawAC(hdc, (Point[][])coordinates.coordinate, AC);
                break;
            }

            if (strI == "BOYISP03")
            {
                // Here the struct is not renewed between passes. The second pass overwrites
                // Transparent, ColorIndex, PenWidth and Style, which are exactly the fields the
                // first pass set, so nothing from the first pass leaks through. A field added to
                // the first pass alone would carry into the second.
                AC.Transparent = 8;
                AC.ColorIndex = 31;
                AC.PenWidth = 15;
                AC.Style = ACStyle.SOLD;
                DrawAC(hdc, (Point[][])coordinates.coordinate, AC);
                AC.Transparent = 0;
                AC.ColorIndex = 32;
                AC.PenWidth = 15;
                AC.Style = ACStyle.SLSH;
                DrawAC(hdc, (Point[][])coordinates.coordinate, AC);
                break;
            }

            // These three names end the method with nothing drawn. Without this branch they would
            // fall to the generic lookup and could be drawn as a library symbol.
            if (strI == "BOYISD92" || strI == "BOYISD93" || strI == "BOYISD94")
            {
                break;
            }

            // From here on, most branches map one name to one fixed library symbol number. Several
            // names share a number: BOYLAT00 and BOYLAT71 both draw 902, BOYLAT60 and BOYLAT75
            // draw 900, and BOYLAT70 and BOYLAT83 draw 901.
            if (strI == "BOYLAT00")
            {
                DrawLibrarySymbol(EncViewer.ChartViewer.symbolsLib, hdc, 902, coordinates.centerPoint);
                break;
            }

            if (strI == "BOYLAT60")
            {
                DrawLibrarySymbol(EncViewer.ChartViewer.symbolsLib, hdc, 900, coordinates.centerPoint);
                break;
            }

            if (strI == "BOYLAT70")
            {
                DrawLibrarySymbol(EncViewer.ChartViewer.symbolsLib, hdc, 901, coordinates.centerPoint);
                break;
            }

            if (strI == "BOYLAT71")
            {
                DrawLibrarySymbol(EncViewer.ChartViewer.symbolsLib, hdc, 902, coordinates.centerPoint);
                break;
            }

            if (strI == "BOYLAT75") //CN2
            {
                DrawLibrarySymbol(EncViewer.ChartViewer.symbolsLib, hdc, 900, coordinates.centerPoint);
                break;
            }

            if (strI == "BOYLAT83") //CN2
            {
                DrawLibrarySymbol(EncViewer.ChartViewer.symbolsLib, hdc, 901, coordinates.centerPoint);
                break;
            }

            if (strI == "BOYCAR01")
            {
                DrawLibrarySymbol(EncViewer.ChartViewer.symbolsLib, hdc, 903, coordinates.centerPoint);
                break;
            }

            if (strI == "MORFAC04")
            {
                DrawLibrarySymbol(EncViewer.ChartViewer.symbolsLib, hdc, 850, coordinates.centerPoint);
                break;
            }

            if (strI == "MORFAC03")
            {
                DrawLibrarySymbol(EncViewer.ChartViewer.symbolsLib, hdc, 851, coordinates.centerPoint);
                break;
            }

            if (strI == "MORFAC05")
            {
                DrawLibrarySymbol(EncViewer.ChartViewer.symbolsLib, hdc, 852, coordinates.centerPoint);
                break;
            }

            if (strI == "MORFAC05A")
            {
                DrawLibrarySymbol(EncViewer.ChartViewer.symbolsLib, hdc, 853, coordinates.centerPoint);
                break;
            }

            // This draws a dashed line in colour 2, width 1, on Point[][] geometry. lc is a
            // separate LSStruct from the ls used in the first check.
            if (strI == "BOYINB01")
            {
                lc = new LSStruct();
                lc.Type = LineStyle.DASH;
                lc.ColorIndex = 2;
                lc.LineWidth = 1;
                DrawLine(hdc, (Point[][])coordinates.coordinate, lc);
                break;
            }

            // It makes the same two passes as BOYINB03, except that the second struct leaves
            // BorderOut unset.
            if (strI == "BOYINB02")
            {
                AC.Transparent = (byte)0;
                AC.Style = ACStyle.FLDD;
                AC.ColorIndex = 31;
                DrawAC(hdc, (Point[][])coordinates.coordinate, AC);
                AC = new ACStruct();
                AC.Style = ACStyle.SOLD;
                AC.PenWidth = 15;
                AC.ColorIndex = 32;
                DrawAC(hdc, (Point[][])coordinates.coordinate, AC);
                break;
            }

            if (strI == "BOYSPP32")
            {
                // BOYSPP32 and BOYSPP29 draw 904 and BOYSPP33 draws 905, the same numbers as
                // BOYSPP30 and BOYSPP31, but through DrawLibrarySymbol rather than DrawSymbol.
                DrawLibrarySymbol(EncViewer.ChartViewer.symbolsLib, hdc, 904, (Point)coordinates.coordinate);
                break;
            }

            if (strI == "BOYSPP33")
            {
                DrawLibrarySymbol(EncViewer.ChartViewer.symbolsLib, hdc, 905, (Point)coordinates.coordinate);
                break;
            }
            if (strI == "BOYSPP18")
            {
                DrawLibrarySymbol(EncViewer.ChartViewer.symbolsLib, hdc, 906, (Point)coordinates.coordinate);
                break;
            }
            // This is a solid area pass in colour 1 with Transparent 0, drawn on the AC created
            // before the area branches.
            if (strI == "BOYSPP21")
            {
                AC.Transparent = (byte)0;
                AC.ColorIndex = 1;
                AC.Style = ACStyle.SOLD;
                DrawAC(hdc, (Point[][])coordinates.coordinate, AC);
                break;
            }

            if (strI == "BOYSPP29")
            {
                DrawLibrarySymbol(EncViewer.ChartViewer.symbolsLib, hdc, 904, (Point)coordinates.coordinate);
                break;
            }

            // Only Transparent and ColorIndex are set, so Style and PenWidth keep the defaults of
            // a new ACStruct.
            if (strI == "LIGHTS20")
            {
                AC.Transparent = 0;
                AC.ColorIndex = 32;
                DrawAC(hdc, (Point[][])coordinates.coordinate, AC);
                break;
            }

            // This is a fill followed by a solid pass, both in colour 1. The second struct is new
            // and sets no Transparent value.
            if (strI == "BCNSPP01")
            {
                AC.Transparent = (byte)0;
                AC.ColorIndex = 1;
                AC.Style = ACStyle.FLDD;
                DrawAC(hdc, (Point[][])coordinates.coordinate, AC);
                AC = new ACStruct();
                AC.ColorIndex = 1;
                AC.Style = ACStyle.SOLD;
                DrawAC(hdc, (Point[][])coordinates.coordinate, AC);
                break;
            }

            if (strI == "BCNSPP10")
            {
                DrawLibrarySymbol(EncViewer.ChartViewer.symbolsLib, hdc, 907, (Point)coordinates.coordinate);
                break;
            }

            // BOYSPP21A differs from BOYSPP21 only in style and colour: slashed in colour 31
            // instead of solid in colour 1.
            if (strI == "BOYSPP21A")
            {
                AC.Transparent = (byte)0;
                AC.Style = ACStyle.SLSH;
                AC.ColorIndex = 31;
                DrawAC(hdc, (Point[][])coordinates.coordinate, AC);
                break;
            }

            if (strI == "BCNSPP20")
            {
                DrawLibrarySymbol(EncViewer.ChartViewer.symbolsLib, hdc, 907, (Point)coordinates.coordinate);
                break;
            }

            // Under CN3SENC or CN2 mode these seven names return with nothing drawn. Under other
            // settings they skip this gate, and because no later named branch matches them, they
            // end up at the generic lookup.
            if (strI == "BCNSPP30" || strI == "BCNSPP31" || strI == "BCNLAT40" || strI == "BCNLAT41" || strI == "BCNCAR41" || strI == "BCNSAW11" || strI == "BCNSAW20")
            {
                if (GetChartShowStandard(ChartViewer) == ShowStandard.CN3SENC || UnitLogin.CN2Mode)
                {
                    return; //CN3 corresponding
                }
            }

            // BCNLAT05 and BCNLAT80 both draw 910 at the centre. BCNLAT06, BCNLAT50 and LITDSN51
            // all draw 911 at the cast point.
            if (strI == "BCNLAT05") //CN2
            {
                DrawLibrarySymbol(EncViewer.ChartViewer.symbolsLib, hdc, 910, coordinates.centerPoint);
                break;
            }

            if (strI == "BCNLAT06") //CN2
            {
                DrawLibrarySymbol(EncViewer.ChartViewer.symbolsLib, hdc, 911, (Point)coordinates.coordinate);
                break;
            }

            if (strI == "BCNLAT50")
            {
                DrawLibrarySymbol(EncViewer.ChartViewer.symbolsLib, hdc, 911, (Point)coordinates.coordinate);
                break;
            }

            if (strI == "BCNLAT80")
            {
                DrawLibrarySymbol(EncViewer.ChartViewer.symbolsLib, hdc, 910, coordinates.centerPoint);
                break;
            }

            if (strI == "BCNCAR50")
            {
                DrawLibrarySymbol(EncViewer.ChartViewer.symbolsLib, hdc, 912, (Point)coordinates.coordinate);
                break;
            }

            if (strI == "BCNCAR81")
            {
                DrawLibrarySymbol(EncViewer.ChartViewer.symbolsLib, hdc, 913, (Point)coordinates.coordinate);
                break;
            }

            if (strI == "LITDSN51")
            {
                DrawLibrarySymbol(EncViewer.ChartViewer.symbolsLib, hdc, 911, (Point)coordinates.coordinate);
                break;
            }

            if (strI == "BCNSAW40")
            {
                DrawLibrarySymbol(EncViewer.ChartViewer.symbolsLib, hdc, 915, (Point)coordinates.coordinate);
                break;
            }

            // This name gets two layers on the same outline: a slashed area in colour 10, then
            // DrawAP with nIndex 8. The ACStruct is built inline, so the shared AC is left
            // unchanged.
            if (strI == "RTZONE01")
            {
                DrawAC(hdc, (Point[][])coordinates.coordinate, new ACStruct
                {
                    Style = ACStyle.SLSH,
                    ColorIndex = 10
                });
                // Only nIndex is set on the new APStruct. Any other APStruct fields keep the
                // values of a new struct.
                AP = new APStruct();
                AP.nIndex = 8;
                DrawAP(hdc, (Point[][])coordinates.coordinate, AP);
                break;
            }

            if (strI == "FAIRWY01")
            {
                DrawAC(hdc, (Point[][])coordinates.coordinate, new ACStruct
                {
                    Style = ACStyle.CROS,
                    ColorIndex = 10
                });
                break;
            }

            // Unlike FAIRWY01, which builds its struct inline, FAIRWY02 sets Style and ColorIndex
            // on the shared AC. Transparent and PenWidth stay at the values of a new struct.
            if (strI == "FAIRWY02")
            {
                AC.Style = ACStyle.SLSH;
                AC.ColorIndex = 10;
                DrawAC(hdc, (Point[][])coordinates.coordinate, AC);
                break;
            }

            // The PILPNT, FOGSIG, RDOSTA, DAYMAR and RDOCAL runs below are plain one-to-one
            // mappings. Whether each passes centerPoint or the cast coordinate varies name by
            // name, and only the cast branches need a single Point.
            if (strI == "PILPNT01")
            {
                DrawLibrarySymbol(EncViewer.ChartViewer.symbolsLib, hdc, 928, (Point)coordinates.coordinate);
                break;
            }

            if (strI == "PILPNT02")
            {
                DrawLibrarySymbol(EncViewer.ChartViewer.symbolsLib, hdc, 929, (Point)coordinates.coordinate);
                break;
            }

            if (strI == "FOGSIG30")
            {
                DrawLibrarySymbol(EncViewer.ChartViewer.symbolsLib, hdc, 930, (Point)coordinates.coordinate);
                break;
            }

            if (strI == "FOGSIG31")
            {
                DrawLibrarySymbol(EncViewer.ChartViewer.symbolsLib, hdc, 931, (Point)coordinates.coordinate);
                break;
            }

            // RDOSTA31 is handled here with 932, so it does not appear in the later RDOSTA run
            // that uses numbers from 1002 upward.
            if (strI == "RDOSTA31")
            {
                DrawLibrarySymbol(EncViewer.ChartViewer.symbolsLib, hdc, 932, (Point)coordinates.coordinate);
                break;
            }

            if (strI == "WATTUR05")
            {
                DrawLibrarySymbol(EncViewer.ChartViewer.symbolsLib, hdc, 933, (Point)coordinates.coordinate);
                break;
            }

            if (strI == "FOGSIG40")
            {
                DrawLibrarySymbol(EncViewer.ChartViewer.symbolsLib, hdc, 934, coordinates.centerPoint);
                break;
            }

            if (strI == "FOGSIG41")
            {
                DrawLibrarySymbol(EncViewer.ChartViewer.symbolsLib, hdc, 935, coordinates.centerPoint);
                break;
            }
            // Names with a hyphen or a trailing letter, such as C-BLAND12 or LIGHTS13A, are
            // compared in full here. Only the generic lookup below shortens strings.
            if (strI == "C-BLAND12")
            {
                DrawLibrarySymbol(EncViewer.ChartViewer.symbolsLib, hdc, 936, coordinates.centerPoint);
                break;
            }
            if (strI == "C-BLAND13")
            {
                DrawLibrarySymbol(EncViewer.ChartViewer.symbolsLib, hdc, 937, coordinates.centerPoint);
                break;
            }

            // BOYLAT65A is matched only as the full nine-character string. If it were not listed,
            // the generic lookup would search for BOYLAT65 instead.
            if (strI == "BOYLAT65A")
            {
                DrawLibrarySymbol(EncViewer.ChartViewer.symbolsLib, hdc, 938, coordinates.centerPoint);
                break;
            }

            if (strI == "LIGHTS13")
            {
                DrawLibrarySymbol(EncViewer.ChartViewer.symbolsLib, hdc, 939, (Point)coordinates.coordinate);
                break;
            }

            if (strI == "LIGHTS13A")
            {
                DrawLibrarySymbol(EncViewer.ChartViewer.symbolsLib, hdc, 940, (Point)coordinates.coordinate);
                break;
            }

            if (strI == "LIGHTS09_1")
            {
                DrawLibrarySymbol(EncViewer.ChartViewer.symbolsLib, hdc, 941, (Point)coordinates.coordinate);
                break;
            }

            if (strI == "LIGHTS10_1")
            {
                DrawLibrarySymbol(EncViewer.ChartViewer.symbolsLib, hdc, 942, (Point)coordinates.coordinate);
                break;
            }

            if (strI == "LIGHTS11_1")
            {
                DrawLibrarySymbol(EncViewer.ChartViewer.symbolsLib, hdc, 943, (Point)coordinates.coordinate);
                break;
            }

            if (strI == "LIGHTS12_1")
            {
                DrawLibrarySymbol(EncViewer.ChartViewer.symbolsLib, hdc, 944, (Point)coordinates.coordinate);
                break;
            }

            // LIGHTS07_1 has ten characters and is matched exactly here. If it reached the generic
            // lookup, that would search for LIGHTS07.
            if (strI == "LIGHTS07_1")
            {
                DrawLibrarySymbol(EncViewer.ChartViewer.symbolsLib, hdc, 830, coordinates.centerPoint);
                break;
            }

            // LIGHTS05_1 and LIGHTS05_2 map to different numbers, 881 and 882, but both shorten to
            // LIGHTS05. Only these exact branches keep them apart.
            if (strI == "LIGHTS05_1")
            {
                DrawLibrarySymbol(EncViewer.ChartViewer.symbolsLib, hdc, 881, (Point)coordinates.coordinate);
                break;
            }

            if (strI == "LIGHTS05_2")
            {
                DrawLibrarySymbol(EncViewer.ChartViewer.symbolsLib, hdc, 882, (Point)coordinates.coordinate);
                break;
            }

            if (strI == "LIGHTS08_1")
            {
                DrawLibrarySymbol(EncViewer.ChartViewer.symbolsLib, hdc, 883, (Point)coordinates.coordinate);
                break;
            }

            if (strI == "FOGSIG07")
            {
                DrawLibrarySymbol(EncViewer.ChartViewer.symbolsLib, hdc, 955, (Point)coordinates.coordinate);
                break;
            }

            if (strI == "FOGSIG20")
            {
                DrawLibrarySymbol(EncViewer.ChartViewer.symbolsLib, hdc, 953, (Point)coordinates.coordinate);
                break;
            }

            if (strI == "FOGSIG21")
            {
                DrawLibrarySymbol(EncViewer.ChartViewer.symbolsLib, hdc, 959, (Point)coordinates.coordinate);
                break;
            }

            if (strI == "FOGSIG22")
            {
                DrawLibrarySymbol(EncViewer.ChartViewer.symbolsLib, hdc, 960, (Point)coordinates.coordinate);
                break;
            }

            if (strI == "FOGSIG23")
            {
                DrawLibrarySymbol(EncViewer.ChartViewer.symbolsLib, hdc, 961, (Point)coordinates.coordinate);
                break;
            }

            if (strI == "FOGSIG24")
            {
                DrawLibrarySymbol(EncViewer.ChartViewer.symbolsLib, hdc, 964, (Point)coordinates.coordinate);
                break;
            }

            if (strI == "FOGSIG25")
            {
                DrawLibrarySymbol(EncViewer.ChartViewer.symbolsLib, hdc, 965, (Point)coordinates.coordinate);
                break;
            }

            if (strI == "FOGSIG26")
            {
                DrawLibrarySymbol(EncViewer.ChartViewer.symbolsLib, hdc, 966, (Point)coordinates.coordinate);
                break;
            }

            // Symbol numbers do not follow the order of the names: FOGSIG27 maps to 956, between
            // FOGSIG26 at 966 and FOGSIG28 at 967. Each pair has to be read on its own.
            if (strI == "FOGSIG27")
            {
                DrawLibrarySymbol(EncViewer.ChartViewer.symbolsLib, hdc, 956, (Point)coordinates.coordinate);
                break;
            }

            if (strI == "FOGSIG28")
            {
                DrawLibrarySymbol(EncViewer.ChartViewer.symbolsLib, hdc, 967, (Point)coordinates.coordinate);
                break;
            }

            if (strI == "FOGSIG32")
            {
                DrawLibrarySymbol(EncViewer.ChartViewer.symbolsLib, hdc, 968, (Point)coordinates.coordinate);
                break;
            }

            if (strI == "FOGSIG33")
            {
                DrawLibrarySymbol(EncViewer.ChartViewer.symbolsLib, hdc, 969, (Point)coordinates.coordinate);
                break;
            }

            if (strI == "FOGSIG34")
            {
                DrawLibrarySymbol(EncViewer.ChartViewer.symbolsLib, hdc, 970, (Point)coordinates.coordinate);
                break;
            }

            if (strI == "FOGSIG35")
            {
                DrawLibrarySymbol(EncViewer.ChartViewer.symbolsLib, hdc, 971, (Point)coordinates.coordinate);
                break;
            }

            if (strI == "FOGSIG36")
            {
                DrawLibrarySymbol(EncViewer.ChartViewer.symbolsLib, hdc, 972, (Point)coordinates.coordinate);
                break;
            }

            if (strI == "FOGSIG37")
            {
                DrawLibrarySymbol(EncViewer.ChartViewer.symbolsLib, hdc, 973, (Point)coordinates.coordinate);
                break;
            }

            if (strI == "FOGSIG38")
            {
                DrawLibrarySymbol(EncViewer.ChartViewer.symbolsLib, hdc, 974, (Point)coordinates.coordinate);
                break;
            }
            if (strI == "FOGSIG39")
            {
                DrawLibrarySymbol(EncViewer.ChartViewer.symbolsLib, hdc, 975, (Point)coordinates.coordinate);
                break;
            }

            if (strI == "FOGSIG42")
            {
                DrawLibrarySymbol(EncViewer.ChartViewer.symbolsLib, hdc, 976, coordinates.centerPoint);
                break;
            }
            if (strI == "FOGSIG43")
            {
                DrawLibrarySymbol(EncViewer.ChartViewer.symbolsLib, hdc, 977, (Point)coordinates.coordinate);
                break;
            }
            if (strI == "FOGSIG44")
            {
                DrawLibrarySymbol(EncViewer.ChartViewer.symbolsLib, hdc, 978, coordinates.centerPoint);
                break;
            }

            if (strI == "FOGSIG45")
            {
                DrawLibrarySymbol(EncViewer.ChartViewer.symbolsLib, hdc, 979, (Point)coordinates.coordinate);
                break;
            }
            if (strI == "FOGSIG46")
            {
                DrawLibrarySymbol(EncViewer.ChartViewer.symbolsLib, hdc, 980, (Point)coordinates.coordinate);
                break;
            }
            if (strI == "FOGSIG47")
            {
                DrawLibrarySymbol(EncViewer.ChartViewer.symbolsLib, hdc, 981, (Point)coordinates.coordinate);
                break;
            }
            if (strI == "FOGSIG47A")
            {
                DrawLibrarySymbol(EncViewer.ChartViewer.symbolsLib, hdc, 982, (Point)coordinates.coordinate);
                break;
            }

            if (strI == "FOGSIG48")
            {
                DrawLibrarySymbol(EncViewer.ChartViewer.symbolsLib, hdc, 983, (Point)coordinates.coordinate);
                break;
            }

            if (strI == "FOGSIG49")
            {
                DrawLibrarySymbol(EncViewer.ChartViewer.symbolsLib, hdc, 984, coordinates.centerPoint);
                break;
            }
            if (strI == "FOGSIG50")
            {
                DrawLibrarySymbol(EncViewer.ChartViewer.symbolsLib, hdc, 985, coordinates.centerPoint);
                break;
            }
            if (strI == "FOGSIG51")
            {
                DrawLibrarySymbol(EncViewer.ChartViewer.symbolsLib, hdc, 986, (Point)coordinates.coordinate);
                break;
            }
            if (strI == "FOGSIG52")
            {
                DrawLibrarySymbol(EncViewer.ChartViewer.symbolsLib, hdc, 987, (Point)coordinates.coordinate);
                break;
            }

            if (strI == "FOGSIG53")
            {
                DrawLibrarySymbol(EncViewer.ChartViewer.symbolsLib, hdc, 988, (Point)coordinates.coordinate);
                break;
            }
            if (strI == "FOGSIG54")
            {
                DrawLibrarySymbol(EncViewer.ChartViewer.symbolsLib, hdc, 989, (Point)coordinates.coordinate);
                break;
            }
            if (strI == "FOGSIG55")
            {
                DrawLibrarySymbol(EncViewer.ChartViewer.symbolsLib, hdc, 990, (Point)coordinates.coordinate);
                break;
            }
            if (strI == "FOGSIG56")
            {
                DrawLibrarySymbol(EncViewer.ChartViewer.symbolsLib, hdc, 991, (Point)coordinates.coordinate);
                break;
            }

            // FOGSIG60 and FOGSIG61 use centerPoint, while most of the neighbouring FOGSIG names
            // cast coordinate to Point.
            if (strI == "FOGSIG60")
            {
                DrawLibrarySymbol(EncViewer.ChartViewer.symbolsLib, hdc, 992, coordinates.centerPoint);
                break;
            }

            if (strI == "FOGSIG61")
            {
                DrawLibrarySymbol(EncViewer.ChartViewer.symbolsLib, hdc, 993, coordinates.centerPoint);
                break;
            }
            if (strI == "FOGSIG29")
            {
                DrawLibrarySymbol(EncViewer.ChartViewer.symbolsLib, hdc, 994, (Point)coordinates.coordinate);
                break;
            }
            // The RDOSTA numbers run from 1002 to 1017 but skip 1007, which belongs to RDOSTA31's
            // slot. RDOSTA31 itself is mapped earlier to 932.
            if (strI == "RDOSTA01")
            {
                DrawLibrarySymbol(EncViewer.ChartViewer.symbolsLib, hdc, 1002, (Point)coordinates.coordinate);
                break;
            }
            if (strI == "RDOSTA02")
            {
                DrawLibrarySymbol(EncViewer.ChartViewer.symbolsLib, hdc, 1003, coordinates.centerPoint);
                break;
            }
            if (strI == "RDOSTA20")
            {
                DrawLibrarySymbol(EncViewer.ChartViewer.symbolsLib, hdc, 1004, (Point)coordinates.coordinate);
                break;
            }
            if (strI == "RDOSTA21")
            {
                DrawLibrarySymbol(EncViewer.ChartViewer.symbolsLib, hdc, 1005, coordinates.centerPoint);
                break;
            }
            if (strI == "RDOSTA30")
            {
                DrawLibrarySymbol(EncViewer.ChartViewer.symbolsLib, hdc, 1006, (Point)coordinates.coordinate);
                break;
            }
            if (strI == "RDOSTA32")
            {
                DrawLibrarySymbol(EncViewer.ChartViewer.symbolsLib, hdc, 1008, (Point)coordinates.coordinate);
                break;
            }
            if (strI == "RDOSTA33")
            {
                DrawLibrarySymbol(EncViewer.ChartViewer.symbolsLib, hdc, 1009, (Point)coordinates.coordinate);
                break;
            }
            if (strI == "RDOSTA34")
            {
                DrawLibrarySymbol(EncViewer.ChartViewer.symbolsLib, hdc, 1010, (Point)coordinates.coordinate);
                break;
            }
            if (strI == "RDOSTA35")
            {
                DrawLibrarySymbol(EncViewer.ChartViewer.symbolsLib, hdc, 1011, coordinates.centerPoint);
                break;
            }
            if (strI == "RDOSTA36")
            {
                DrawLibrarySymbol(EncViewer.ChartViewer.symbolsLib, hdc, 1012, (Point)coordinates.coordinate);
                break;
            }
            if (strI == "RDOSTA37")
            {
                DrawLibrarySymbol(EncViewer.ChartViewer.symbolsLib, hdc, 1013, (Point)coordinates.coordinate);
                break;
            }
            if (strI == "RDOSTA38")
            {
                DrawLibrarySymbol(EncViewer.ChartViewer.symbolsLib, hdc, 1014, (Point)coordinates.coordinate);
                break;
            }
            if (strI == "RDOSTA39")
            {
                DrawLibrarySymbol(EncViewer.ChartViewer.symbolsLib, hdc, 1015, coordinates.centerPoint);
                break;
            }
            if (strI == "RDOSTA40")
            {
                DrawLibrarySymbol(EncViewer.ChartViewer.symbolsLib, hdc, 1016, coordinates.centerPoint);
                break;
            }
            if (strI == "RDOSTA41")
            {
                DrawLibrarySymbol(EncViewer.ChartViewer.symbolsLib, hdc, 1017, coordinates.centerPoint);
                break;
            }

            if (strI == "DAYMAR00")
            {
                DrawLibrarySymbol(EncViewer.ChartViewer.symbolsLib, hdc, 995, (Point)coordinates.coordinate);
                break;
            }
            if (strI == "DAYMAR01")
            {
                DrawLibrarySymbol(EncViewer.ChartViewer.symbolsLib, hdc, 996, (Point)coordinates.coordinate);
                break;
            }
            if (strI == "DAYMAR03")
            {
                DrawLibrarySymbol(EncViewer.ChartViewer.symbolsLib, hdc, 998, (Point)coordinates.coordinate);
                break;
            }
            if (strI == "DAYMAR05")
            {
                DrawLibrarySymbol(EncViewer.ChartViewer.symbolsLib, hdc, 1000, (Point)coordinates.coordinate);
                break;
            }
            if (strI == "DAYMAR06")
            {
                DrawLibrarySymbol(EncViewer.ChartViewer.symbolsLib, hdc, 1001, (Point)coordinates.coordinate);
                break;
            }
            if (strI == "DAYMAR09")
            {
                DrawLibrarySymbol(EncViewer.ChartViewer.symbolsLib, hdc, 1051, (Point)coordinates.coordinate);
                break;
            }
            if (strI == "DAYMAR10")
            {
                DrawLibrarySymbol(EncViewer.ChartViewer.symbolsLib, hdc, 1052, (Point)coordinates.coordinate);
                break;
            }
            if (strI == "DAYMAR11")
            {
                DrawLibrarySymbol(EncViewer.ChartViewer.symbolsLib, hdc, 1053, (Point)coordinates.coordinate);
                break;
            }
            if (strI == "DAYMAR12")
            {
                DrawLibrarySymbol(EncViewer.ChartViewer.symbolsLib, hdc, 1054, (Point)coordinates.coordinate);
                break;
            }

            // Only RDOCAL03 passes centerPoint; the other three RDOCAL names need a single Point.
            if (strI == "RDOCAL02")
            {
                DrawLibrarySymbol(EncViewer.ChartViewer.symbolsLib, hdc, 1018, (Point)coordinates.coordinate);
                break;
            }
            if (strI == "RDOCAL03")
            {
                DrawLibrarySymbol(EncViewer.ChartViewer.symbolsLib, hdc, 1019, coordinates.centerPoint);
                break;
            }
            if (strI == "RDOCAL04")
            {
                DrawLibrarySymbol(EncViewer.ChartViewer.symbolsLib, hdc, 1020, (Point)coordinates.coordinate);
                break;
            }
            if (strI == "RDOCAL05")
            {
                DrawLibrarySymbol(EncViewer.ChartViewer.symbolsLib, hdc, 1021, (Point)coordinates.coordinate);
                break;
            }


            // HEADLN05, HEADLN07 and HEADLN08 draw the same solid colour-2 line of width 3, and
            // only HEADLN06 differs, with width 5. Each builds its own LSStruct inline and needs
            // Point[][] geometry.
            if (strI == "HEADLN05")
            {
                DrawLine(hdc, (Point[][])coordinates.coordinate, new LSStruct
                {
                    LineWidth = 3,
                    Type = LineStyle.SOLD,
                    ColorIndex = 2,
                });
                break;
            }
            if (strI == "HEADLN06")
            {
                DrawLine(hdc, (Point[][])coordinates.coordinate, new LSStruct
                {
                    LineWidth = 5,
                    Type = LineStyle.SOLD,
                    ColorIndex = 2,
                });
                break;
            }
            if (strI == "HEADLN07")
            {
                DrawLine(hdc, (Point[][])coordinates.coordinate, new LSStruct
                {
                    LineWidth = 3,
                    Type = LineStyle.SOLD,
                    ColorIndex = 2,
                });
                break;
            }
            if (strI == "HEADLN08")
            {
                DrawLine(hdc, (Point[][])coordinates.coordinate, new LSStruct
                {
                    LineWidth = 3,
                    Type = LineStyle.SOLD,
                    ColorIndex = 2
                });
                break;
            }
            // FLOTAN05, FLOTAN10, FLOTAN11 and SAFCON01 take consecutive numbers from 1022 to
            // 1025, all at the cast point.
            if (strI == "FLOTAN05")
            {
                DrawLibrarySymbol(EncViewer.ChartViewer.symbolsLib, hdc, 1022, (Point)coordinates.coordinate);
                break;
            }
            if (strI == "FLOTAN10")
            {
                DrawLibrarySymbol(EncViewer.ChartViewer.symbolsLib, hdc, 1023, (Point)coordinates.coordinate);
                break;
            }
            if (strI == "FLOTAN11")
            {
                DrawLibrarySymbol(EncViewer.ChartViewer.symbolsLib, hdc, 1024, (Point)coordinates.coordinate);
                break;
            }
            if (strI == "SAFCON01")
            {
                DrawLibrarySymbol(EncViewer.ChartViewer.symbolsLib, hdc, 1025, (Point)coordinates.coordinate);
                break;
            }

            // DWRTCL12 and DWRTCL13 share 1031 at the centre, while DWRTCL11 draws 1048 at the
            // cast point.
            if (strI == "DWRTCL11") //CN2
            {
                DrawLibrarySymbol(EncViewer.ChartViewer.symbolsLib, hdc, 1048, (Point)coordinates.coordinate);
                break;
            }
            if (strI == "DWRTCL12") //CN2
            {
                DrawLibrarySymbol(EncViewer.ChartViewer.symbolsLib, hdc, 1031, coordinates.centerPoint);
                break;
            }
            if (strI == "DWRTCL13") //CN2
            {
                DrawLibrarySymbol(EncViewer.ChartViewer.symbolsLib, hdc, 1031, coordinates.centerPoint);
                break;
            }

            // The four LOGPLC names take consecutive numbers 1033 to 1036 and need a single Point.
            if (strI == "LOGPLC40") //CN2
            {
                DrawLibrarySymbol(EncViewer.ChartViewer.symbolsLib, hdc, 1033, (Point)coordinates.coordinate);
                break;
            }
            if (strI == "LOGPLC41") //CN2
            {
                DrawLibrarySymbol(EncViewer.ChartViewer.symbolsLib, hdc, 1034, (Point)coordinates.coordinate);
                break;
            }
            if (strI == "LOGPLC42") //CN2
            {
                DrawLibrarySymbol(EncViewer.ChartViewer.symbolsLib, hdc, 1035, (Point)coordinates.coordinate);
                break;
            }
            if (strI == "LOGPLC43") //CN2
            {
                DrawLibrarySymbol(EncViewer.ChartViewer.symbolsLib, hdc, 1036, (Point)coordinates.coordinate);
                break;
            }
            if (strI == "RDOSTA45") //CN2
            {
                DrawLibrarySymbol(EncViewer.ChartViewer.symbolsLib, hdc, 1032, coordinates.centerPoint);
                break;
            }

            // MORFAC02 and MORFAC09 share 1043 at the centre. MORFAC08 draws 1047, the same number
            // RTBCSC61 uses at the end of this region.
            if (strI == "MORFAC02") //CN2
            {
                DrawLibrarySymbol(EncViewer.ChartViewer.symbolsLib, hdc, 1043, coordinates.centerPoint);
                break;
            }
            if (strI == "MORFAC08") //CN2
            {
                DrawLibrarySymbol(EncViewer.ChartViewer.symbolsLib, hdc, 1047, (Point)coordinates.coordinate);
                break;
            }
            if (strI == "MORFAC09") //CN2
            {
                DrawLibrarySymbol(EncViewer.ChartViewer.symbolsLib, hdc, 1043, coordinates.centerPoint);
                break;
            }

            // TOPMAR05 and TOPMAR15 share 1042, and TOPMAR16 and TOPMAR17 share 1041, all drawn at
            // the centre.
            if (strI == "TOPMAR05") //CN2
            {
                DrawLibrarySymbol(EncViewer.ChartViewer.symbolsLib, hdc, 1042, coordinates.centerPoint);
                break;
            }
            if (strI == "TOPMAR15") //CN2
            {
                DrawLibrarySymbol(EncViewer.ChartViewer.symbolsLib, hdc, 1042, coordinates.centerPoint);
                break;
            }
            if (strI == "TOPMAR16") //CN2
            {
                DrawLibrarySymbol(EncViewer.ChartViewer.symbolsLib, hdc, 1041, coordinates.centerPoint);
                break;
            }
            if (strI == "TOPMAR17") //CN2
            {
                DrawLibrarySymbol(EncViewer.ChartViewer.symbolsLib, hdc, 1041, coordinates.centerPoint);
                break;
            }

            // BOYCAR05 draws at the cast point, while BOYCAR06, BOYCAR07 and BOYCAR08 use the
            // centre, with numbers 1037 to 1040 in name order.
            if (strI == "BOYCAR05") //CN2
            {
                DrawLibrarySymbol(EncViewer.ChartViewer.symbolsLib, hdc, 1037, (Point)coordinates.coordinate);
                break;
            }
            if (strI == "BOYCAR06") //CN2
            {
                DrawLibrarySymbol(EncViewer.ChartViewer.symbolsLib, hdc, 1038, coordinates.centerPoint);
                break;
            }
            if (strI == "BOYCAR07") //CN2
            {
                DrawLibrarySymbol(EncViewer.ChartViewer.symbolsLib, hdc, 1039, coordinates.centerPoint);
                break;
            }
            if (strI == "BOYCAR08") //CN2
            {
                DrawLibrarySymbol(EncViewer.ChartViewer.symbolsLib, hdc, 1040, coordinates.centerPoint);
                break;
            }
            if (strI == "BCNCAR49") //CN2
            {
                DrawLibrarySymbol(EncViewer.ChartViewer.symbolsLib, hdc, 1045, coordinates.centerPoint);
                break;
            }

            if (strI == "RDACAN51") //CN2
            {
                DrawLibrarySymbol(EncViewer.ChartViewer.symbolsLib, hdc, 1049, (Point)coordinates.coordinate);
                break;
            }
            // The bare strings BCN and BOY both draw 1050. They match only when the attribute is
            // exactly those three characters, so longer values that start with them are not caught
            // here.
            if (strI == "BCN") //CN2
            {
                DrawLibrarySymbol(EncViewer.ChartViewer.symbolsLib, hdc, 1050, (Point)coordinates.coordinate);
                break;
            }
            if (strI == "BOY") //CN2
            {
                DrawLibrarySymbol(EncViewer.ChartViewer.symbolsLib, hdc, 1050, (Point)coordinates.coordinate);
                break;
            }
            // FLOTVK01 to FLOTVK04 draw at the centre, and FLOTVK05 needs a single Point. The
            // numbers run 1026 to 1030 in name order.
            if (strI == "FLOTVK01") //CN2
            {
                DrawLibrarySymbol(EncViewer.ChartViewer.symbolsLib, hdc, 1026, coordinates.centerPoint);
                break;
            }
            if (strI == "FLOTVK02") //CN2
            {
                DrawLibrarySymbol(EncViewer.ChartViewer.symbolsLib, hdc, 1027, coordinates.centerPoint);
                break;
            }
            if (strI == "FLOTVK03") //CN2
            {
                DrawLibrarySymbol(EncViewer.ChartViewer.symbolsLib, hdc, 1028, coordinates.centerPoint);
                break;
            }
            if (strI == "FLOTVK04") //CN2
            {
                DrawLibrarySymbol(EncViewer.ChartViewer.symbolsLib, hdc, 1029, coordinates.centerPoint);
                break;
            }
            if (strI == "FLOTVK05") //CN2
            {
                DrawLibrarySymbol(EncViewer.ChartViewer.symbolsLib, hdc, 1030, (Point)coordinates.coordinate);
                break;
            }
            // Thirty-four names share symbol 1044 at the centre: FLRDOC80 to 87, FLRDOC90 to 99,
            // FLRDOD00 to 09, and FLRDOD0A to 0F. Another name can join only by being added to
            // this condition.
            if (strI == "FLRDOC80" || strI == "FLRDOC81" || strI == "FLRDOC82" || strI == "FLRDOC83" || strI == "FLRDOC84" || strI == "FLRDOC85" || strI == "FLRDOC86" || strI == "FLRDOC87" || strI == "FLRDOC90" || strI == "FLRDOC91" || strI == "FLRDOC92" || strI == "FLRDOC93" || strI == "FLRDOC94" || strI == "FLRDOC95" || strI == "FLRDOC96" || strI == "FLRDOC97" || strI == "FLRDOC98" || strI == "FLRDOC99" || strI == "FLRDOD00" || strI == "FLRDOD01" || strI == "FLRDOD02" || strI == "FLRDOD03" || strI == "FLRDOD04" || strI == "FLRDOD05" || strI == "FLRDOD06" || strI == "FLRDOD07" || strI == "FLRDOD08" || strI == "FLRDOD09" || strI == "FLRDOD0A" || strI == "FLRDOD0B" || strI == "FLRDOD0C" || strI == "FLRDOD0D" || strI == "FLRDOD0E" || strI == "FLRDOD0F")
            {
                DrawLibrarySymbol(EncViewer.ChartViewer.symbolsLib, hdc, 1044, coordinates.centerPoint);
                break;
            }

            // RTBDRG62 draws 1046, and RTBCSC61 draws 1047, a number MORFAC08 also uses.
            if (strI == "RTBDRG62") //CN2
            {
                DrawLibrarySymbol(EncViewer.ChartViewer.symbolsLib, hdc, 1046, (Point)coordinates.coordinate);
                break;
            }
            if (strI == "RTBCSC61") //CN2
            {
                DrawLibrarySymbol(EncViewer.ChartViewer.symbolsLib, hdc, 1047, (Point)coordinates.coordinate);
                break;
            }

            #endregion

            // This is the generic fallback for a code 42 string that none of the named branches
            // matched. The string is cut to at most eight characters before the lookup, and the
            // result is drawn at the centre whatever the geometry type.
            if (strI != "")
            {
                // The length test means Remove(8) is called only on strings longer than eight
                // characters, keeping their first eight. For example, BOYSPP21B becomes BOYSPP21,
                // while BOYSPY30 passes unchanged.
                index = CIndex(strI.Length > 8 ? strI.Remove(8) : strI);
                // A result of zero or more draws a symbol; a negative result draws nothing.
                if (index >= 0)
                {
                    DrawLibrarySymbol(EncViewer.ChartViewer.symbolsLib, hdc, index, coordinates.centerPoint);
                }

                // The break runs whether or not a symbol was found. A non-empty code 42 string
                // therefore never lets codes 133 or 187 be consulted.
                break;
            }

            // This is reached only when the code 42 string compared equal to the empty string. The
            // code 133 string is looked up twice: cut to eight characters for index, and in full
            // for cindex. A value of eight characters or fewer gives both lookups the same string,
            // so index and cindex come out equal.
            strF = findSStringForCode(133, attributes);
            index = CIndex(strF.Length > 8 ? strF.Remove(8) : strF);
            cindex = CIndex(strF);
            // At least one lookup must return a positive number for code 133 to be used; otherwise
            // code 187 is tried next.
            if (index > 0 || cindex > 0)
            {
                // The geometry type decides which number goes to which call. A type other than
                // these three draws nothing here but still reaches the return, so code 187 is
                // skipped.
                switch (coordinates.type)
                {
                    case ObjType.POINTS:
                        // For points, index takes precedence and is drawn at the centre. cindex is
                        // used only when index is not positive, and then at the cast point.
                        if (index > 0)
                        {
                            DrawLibrarySymbol(EncViewer.ChartViewer.symbolsLib, hdc, index, coordinates.centerPoint);
                        }
                        else
                        {
                            DrawLibrarySymbol(EncViewer.ChartViewer.symbolsLib, hdc, cindex, (Point)coordinates.coordinate);
                        }
                        break;

                    case ObjType.LINES:
                        // Lines can use both numbers. TLS gets index with only the first part,
                        // pts[0], and CLS gets cindex with every part. When both are positive both
                        // calls run, TLS first. A positive index needs pts to hold at least one
                        // part.
                        pts = (Point[][])coordinates.coordinate;
                        if (index > 0)
                        {
                            TLS(hdc, index, pts[0]);
                        }
                        if (cindex > 0)
                        {
                            CLS(hdc, cindex, pts);
                        }
                        break;

                    case ObjType.AREA:
                        // Areas follow the line case: TAS gets index with pts[0], and CAS gets
                        // cindex with all parts, both running when both numbers are positive.
                        pts = (Point[][])coordinates.coordinate;
                        if (index > 0)
                        {
                            TAS(hdc, index, pts[0]);
                        }
                        if (cindex > 0)
                        {
                            CAS(hdc, cindex, pts);
                        }
                        break;
                }
                // Returning here means a usable code 133 value always wins over code 187.
                return;
            }
            // This repeats the double lookup and geometry dispatch for the code 187 string,
            // reusing strI, index and cindex. For a ten-character value, index comes from its
            // first eight characters and cindex from all ten.
            strI = findSStringForCode(187, attributes);
            index = CIndex(strI.Length > 8 ? strI.Remove(8) : strI);
            cindex = CIndex(strI);
            if (index > 0 || cindex > 0)
            {
                switch (coordinates.type)
                {
                    case ObjType.POINTS:
                        if (index > 0)
                        {
                            DrawLibrarySymbol(EncViewer.ChartViewer.symbolsLib, hdc, index, coordinates.centerPoint);
                        }
                        else
                        {
                            DrawLibrarySymbol(EncViewer.ChartViewer.symbolsLib, hdc, cindex, (Point)coordinates.coordinate);
                        }
                        break;

                    case ObjType.LINES:
                        // The same part rules apply as for code 133: index works on pts[0] only,
                        // and cindex on the whole Point[][].
                        pts = (Point[][])coordinates.coordinate;
                        if (index > 0)
                        {
                            TLS(hdc, index, pts[0]);
                        }
                        if (cindex > 0)
                        {
                            CLS(hdc, cindex, pts);
                        }
                        break;

                    case ObjType.AREA:
                        pts = (Point[][])coordinates.coordinate;
                        if (index > 0)
                        {
                            TAS(hdc, index, pts[0]);
                        }
                        if (cindex > 0)
                        {
                            CAS(hdc, cindex, pts);
                        }
                        break;
                }
                // The method ends after a code 187 match, whether or not the geometry type had a
                // case in the switch.
                return;
            }
            // Neither code 133 nor code 187 gave a positive lookup, so the feature is left
            // undrawn.
            break;
        } while (false);
    }
}
