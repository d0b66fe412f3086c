using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using Collector;
using Collector.LookupTable;

namespace Library;

public partial class LookupTable
{
    private void LCLoad(nint s, int i, Coordinate_obj c, FeatureAttribute[] attributes)
    {
        var strF = "";
        var strI = "";
        int index, cindex = -1;
        LSStruct ls;
        APStruct AP;
        ACStruct AC;
        LSStruct lc;
        Point[][] pts;
        do
        {
            #region CN3BoundarySymbolType

            if (lookupArray[i].name == CN3BoundarySymbolTypes._BndLin21)
            {
                if (attributes.Any(tr => tr.Code == 167))
                {
                    //LNDARE
                    if (c.type == ObjType.LINES)
                    {
                        ls = new LSStruct();
                        ls.ColorIndex = 1;
                        ls.LineWidth = 2;
                        ls.Type = LineStyle.SOLD;
                        DrawLine(s, (Point[][])c.coordinate, ls);
                        break;
                    }
                }
            }

            #endregion CN3BoundarySymbolType

            #region

            strI = findSStringForCode(42, attributes);
            if (strI == "LIGHTS81")
            {
                if (c.type == ObjType.POINTS)
                {
                    EncViewer.ChartViewer.symbolsLib.DrawSymbol(s, 860, (Point)c.coordinate);
                    break;
                }
            }

            if (strI == "LIGHTS95")
            {
                DrawLine(s, (Point[][])c.coordinate, GetLSStructDefault(LineStyle.DOTT, 3, 2));
                break;
            }

            if (strI == "LIGHTS06_1")
            {
                EncViewer.ChartViewer.symbolsLib.DrawSymbol(s, 860, c.centerPoint);
                break;
            }

            if (strI == "BOYSPP30") //CN2
            {
                EncViewer.ChartViewer.symbolsLib.DrawSymbol(s, 904, (Point)c.coordinate);
                break;
            }

            if (strI == "BOYSPP31") //CN2
            {
                EncViewer.ChartViewer.symbolsLib.DrawSymbol(s, 905, (Point)c.coordinate);
                break;
            }


            if (strI == "BOYSHP16")
            {
                if (GetChartShowStandard(ChartViewer) == ShowStandard.IHO)
                {
                    EncViewer.ChartViewer.symbolsLib.DrawSymbol(s, 103, (Point)c.coordinate);
                    break;
                }
                else
                {
                    EncViewer.ChartViewer.symbolsLib.DrawSymbol(s, 246, (Point)c.coordinate);
                    break;
                }
            }

            if (strI == "BOYSPY30" || strI == "BOYSPY31" || strI == "BOYSPY40" || strI == "BOYSPY41" || strI == "BOYSPY42" || strI == "BOYSPP40" || strI == "BOYSPP41")
            {
                if (GetChartShowStandard(ChartViewer) == ShowStandard.CN3SENC || UnitLogin.CN2Mode)
                {
                    if (strI == "BOYSPY42")
                    {
                        EncViewer.ChartViewer.symbolsLib.DrawSymbol(s, 927, (Point)c.coordinate);
                        break;
                    }

                    if (strI == "BOYSPP40")
                    {
                        EncViewer.ChartViewer.symbolsLib.DrawSymbol(s, 904, (Point)c.coordinate);
                        break;
                    }

                    if (strI == "BOYSPP41")
                    {
                        EncViewer.ChartViewer.symbolsLib.DrawSymbol(s, 905, (Point)c.coordinate);
                        break;
                    }
                    return;
                }
            }

            if (strI == "BOYSPP15") //CN2
            {
                EncViewer.ChartViewer.symbolsLib.DrawSymbol(s, 102, (Point)c.coordinate);
                break;
            }

            AC = new ACStruct();
            if (strI == "BOYINB03")
            {
                AC.Transparent = (byte)0;
                AC.ColorIndex = 31;
                AC.Style = ACStyle.FLDD;
                DrawAC(s, (Point[][])c.coordinate, AC);
                AC = new ACStruct();
                AC.Style = ACStyle.SOLD;
                AC.ColorIndex = 32;
                AC.PenWidth = 15;
                AC.BorderOut = 1;
                DrawAC(s, (Point[][])c.coordinate, AC);
                break;
            }

            if (strI == "BOYINB04")
            {
                AC.Transparent = (byte)0;
                AC.Style = ACStyle.CROS;
                AC.ColorIndex = 32;
                DrawAC(s, (Point[][])c.coordinate, AC);
                break;
            }

            if (strI == "BOYINB03A")
            {
                AC.Transparent = (byte)0;
                AC.Style = ACStyle.SLSH;
                AC.ColorIndex = 31;
                DrawAC(s, (Point[][])c.coordinate, AC);
                break;
            }

            if (strI == "BOYISD81")
            {
                AC.Transparent = 0;
                AC.Style = ACStyle.FLDD;
                AC.ColorIndex = 31;
                DrawAC(s, (Point[][])c.coordinate, AC);
                AC = new ACStruct();
                AC.Style = ACStyle.SOLD;
                DrawAC(s, (Point[][])c.coordinate, AC);
                break;
            }

            if (strI == "BOYISP03")
            {
                AC.Transparent = 8;
                AC.ColorIndex = 31;
                AC.PenWidth = 15;
                AC.Style = ACStyle.SOLD;
                DrawAC(s, (Point[][])c.coordinate, AC);
                AC.Transparent = 0;
                AC.ColorIndex = 32;
                AC.PenWidth = 15;
                AC.Style = ACStyle.SLSH;
                DrawAC(s, (Point[][])c.coordinate, AC);
                break;
            }

            if (strI == "BOYISD92" || strI == "BOYISD93" || strI == "BOYISD94")
            {
                break;
            }

            if (strI == "BOYLAT00")
            {
                DrawLibrarySymbol(EncViewer.ChartViewer.symbolsLib, s, 902, c.centerPoint);
                break;
            }

            if (strI == "BOYLAT60")
            {
                DrawLibrarySymbol(EncViewer.ChartViewer.symbolsLib, s, 900, c.centerPoint);
                break;
            }

            if (strI == "BOYLAT70")
            {
                DrawLibrarySymbol(EncViewer.ChartViewer.symbolsLib, s, 901, c.centerPoint);
                break;
            }

            if (strI == "BOYLAT71")
            {
                DrawLibrarySymbol(EncViewer.ChartViewer.symbolsLib, s, 902, c.centerPoint);
                break;
            }

            if (strI == "BOYLAT75") //CN2
            {
                DrawLibrarySymbol(EncViewer.ChartViewer.symbolsLib, s, 900, c.centerPoint);
                break;
            }

            if (strI == "BOYLAT83") //CN2
            {
                DrawLibrarySymbol(EncViewer.ChartViewer.symbolsLib, s, 901, c.centerPoint);
                break;
            }

            if (strI == "BOYCAR01")
            {
                DrawLibrarySymbol(EncViewer.ChartViewer.symbolsLib, s, 903, c.centerPoint);
                break;
            }

            if (strI == "MORFAC04")
            {
                DrawLibrarySymbol(EncViewer.ChartViewer.symbolsLib, s, 850, c.centerPoint);
                break;
            }

            if (strI == "MORFAC03")
            {
                DrawLibrarySymbol(EncViewer.ChartViewer.symbolsLib, s, 851, c.centerPoint);
                break;
            }

            if (strI == "MORFAC05")
            {
                DrawLibrarySymbol(EncViewer.ChartViewer.symbolsLib, s, 852, c.centerPoint);
                break;
            }

            if (strI == "MORFAC05A")
            {
                DrawLibrarySymbol(EncViewer.ChartViewer.symbolsLib, s, 853, c.centerPoint);
                break;
            }

            if (strI == "BOYINB01")
            {
                lc = new LSStruct();
                lc.Type = LineStyle.DASH;
                lc.ColorIndex = 2;
                lc.LineWidth = 1;
                DrawLine(s, (Point[][])c.coordinate, lc);
                break;
            }

            if (strI == "BOYINB02")
            {
                AC.Transparent = (byte)0;
                AC.Style = ACStyle.FLDD;
                AC.ColorIndex = 31;
                DrawAC(s, (Point[][])c.coordinate, AC);
                AC = new ACStruct();
                AC.Style = ACStyle.SOLD;
                AC.PenWidth = 15;
                AC.ColorIndex = 32;
                DrawAC(s, (Point[][])c.coordinate, AC);
                break;
            }

            if (strI == "BOYSPP32")
            {
                DrawLibrarySymbol(EncViewer.ChartViewer.symbolsLib, s, 904, (Point)c.coordinate);
                break;
            }

            if (strI == "BOYSPP33")
            {
                DrawLibrarySymbol(EncViewer.ChartViewer.symbolsLib, s, 905, (Point)c.coordinate);
                break;
            }
            if (strI == "BOYSPP18")
            {
                DrawLibrarySymbol(EncViewer.ChartViewer.symbolsLib, s, 906, (Point)c.coordinate);
                break;
            }
            if (strI == "BOYSPP21")
            {
                AC.Transparent = (byte)0;
                AC.ColorIndex = 1;
                AC.Style = ACStyle.SOLD;
                DrawAC(s, (Point[][])c.coordinate, AC);
                break;
            }

            if (strI == "BOYSPP29")
            {
                DrawLibrarySymbol(EncViewer.ChartViewer.symbolsLib, s, 904, (Point)c.coordinate);
                break;
            }

            if (strI == "LIGHTS20")
            {
                AC.Transparent = 0;
                AC.ColorIndex = 32;
                DrawAC(s, (Point[][])c.coordinate, AC);
                break;
            }

            if (strI == "BCNSPP01")
            {
                AC.Transparent = (byte)0;
                AC.ColorIndex = 1;
                AC.Style = ACStyle.FLDD;
                DrawAC(s, (Point[][])c.coordinate, AC);
                AC = new ACStruct();
                AC.ColorIndex = 1;
                AC.Style = ACStyle.SOLD;
                DrawAC(s, (Point[][])c.coordinate, AC);
                break;
            }

            if (strI == "BCNSPP10")
            {
                DrawLibrarySymbol(EncViewer.ChartViewer.symbolsLib, s, 907, (Point)c.coordinate);
                break;
            }

            if (strI == "BOYSPP21A")
            {
                AC.Transparent = (byte)0;
                AC.Style = ACStyle.SLSH;
                AC.ColorIndex = 31;
                DrawAC(s, (Point[][])c.coordinate, AC);
                break;
            }

            if (strI == "BCNSPP20")
            {
                DrawLibrarySymbol(EncViewer.ChartViewer.symbolsLib, s, 907, (Point)c.coordinate);
                break;
            }

            if (strI == "BCNSPP30" || strI == "BCNSPP31" || strI == "BCNLAT40" || strI == "BCNLAT41" || strI == "BCNCAR41" || strI == "BCNSAW11" || strI == "BCNSAW20")
            {
                if (GetChartShowStandard(ChartViewer) == ShowStandard.CN3SENC || UnitLogin.CN2Mode)
                {
                    return; //CN3 corresponding
                }
            }

            if (strI == "BCNLAT05") //CN2
            {
                DrawLibrarySymbol(EncViewer.ChartViewer.symbolsLib, s, 910, c.centerPoint);
                break;
            }

            if (strI == "BCNLAT06") //CN2
            {
                DrawLibrarySymbol(EncViewer.ChartViewer.symbolsLib, s, 911, (Point)c.coordinate);
                break;
            }

            if (strI == "BCNLAT50")
            {
                DrawLibrarySymbol(EncViewer.ChartViewer.symbolsLib, s, 911, (Point)c.coordinate);
                break;
            }

            if (strI == "BCNLAT80")
            {
                DrawLibrarySymbol(EncViewer.ChartViewer.symbolsLib, s, 910, c.centerPoint);
                break;
            }

            if (strI == "BCNCAR50")
            {
                DrawLibrarySymbol(EncViewer.ChartViewer.symbolsLib, s, 912, (Point)c.coordinate);
                break;
            }

            if (strI == "BCNCAR81")
            {
                DrawLibrarySymbol(EncViewer.ChartViewer.symbolsLib, s, 913, (Point)c.coordinate);
                break;
            }

            if (strI == "LITDSN51")
            {
                DrawLibrarySymbol(EncViewer.ChartViewer.symbolsLib, s, 911, (Point)c.coordinate);
                break;
            }

            if (strI == "BCNSAW40")
            {
                DrawLibrarySymbol(EncViewer.ChartViewer.symbolsLib, s, 915, (Point)c.coordinate);
                break;
            }

            if (strI == "RTZONE01")
            {
                DrawAC(s, (Point[][])c.coordinate, new ACStruct
                {
                    Style = ACStyle.SLSH,
                    ColorIndex = 10
                });
                AP = new APStruct();
                AP.nIndex = 8;
                DrawAP(s, (Point[][])c.coordinate, AP);
                break;
            }

            if (strI == "FAIRWY01")
            {
                DrawAC(s, (Point[][])c.coordinate, new ACStruct
                {
                    Style = ACStyle.CROS,
                    ColorIndex = 10
                });
                break;
            }

            if (strI == "FAIRWY02")
            {
                AC.Style = ACStyle.SLSH;
                AC.ColorIndex = 10;
                DrawAC(s, (Point[][])c.coordinate, AC);
                break;
            }

            if (strI == "PILPNT01")
            {
                DrawLibrarySymbol(EncViewer.ChartViewer.symbolsLib, s, 928, (Point)c.coordinate);
                break;
            }

            if (strI == "PILPNT02")
            {
                DrawLibrarySymbol(EncViewer.ChartViewer.symbolsLib, s, 929, (Point)c.coordinate);
                break;
            }

            if (strI == "FOGSIG30")
            {
                DrawLibrarySymbol(EncViewer.ChartViewer.symbolsLib, s, 930, (Point)c.coordinate);
                break;
            }

            if (strI == "FOGSIG31")
            {
                DrawLibrarySymbol(EncViewer.ChartViewer.symbolsLib, s, 931, (Point)c.coordinate);
                break;
            }

            if (strI == "RDOSTA31")
            {
                DrawLibrarySymbol(EncViewer.ChartViewer.symbolsLib, s, 932, (Point)c.coordinate);
                break;
            }

            if (strI == "WATTUR05")
            {
                DrawLibrarySymbol(EncViewer.ChartViewer.symbolsLib, s, 933, (Point)c.coordinate);
                break;
            }

            if (strI == "FOGSIG40")
            {
                DrawLibrarySymbol(EncViewer.ChartViewer.symbolsLib, s, 934, (Point)c.centerPoint);
                break;
            }

            if (strI == "FOGSIG41")
            {
                DrawLibrarySymbol(EncViewer.ChartViewer.symbolsLib, s, 935, (Point)c.centerPoint);
                break;
            }
            if (strI == "C-BLAND12")
            {
                DrawLibrarySymbol(EncViewer.ChartViewer.symbolsLib, s, 936, (Point)c.centerPoint);
                break;
            }
            if (strI == "C-BLAND13")
            {
                DrawLibrarySymbol(EncViewer.ChartViewer.symbolsLib, s, 937, (Point)c.centerPoint);
                break;
            }

            if (strI == "BOYLAT65A")
            {
                DrawLibrarySymbol(EncViewer.ChartViewer.symbolsLib, s, 938, c.centerPoint);
                break;
            }

            if (strI == "LIGHTS13")
            {
                DrawLibrarySymbol(EncViewer.ChartViewer.symbolsLib, s, 939, (Point)c.coordinate);
                break;
            }

            if (strI == "LIGHTS13A")
            {
                DrawLibrarySymbol(EncViewer.ChartViewer.symbolsLib, s, 940, (Point)c.coordinate);
                break;
            }

            if (strI == "LIGHTS09_1")
            {
                DrawLibrarySymbol(EncViewer.ChartViewer.symbolsLib, s, 941, (Point)c.coordinate);
                break;
            }

            if (strI == "LIGHTS10_1")
            {
                DrawLibrarySymbol(EncViewer.ChartViewer.symbolsLib, s, 942, (Point)c.coordinate);
                break;
            }

            if (strI == "LIGHTS11_1")
            {
                DrawLibrarySymbol(EncViewer.ChartViewer.symbolsLib, s, 943, (Point)c.coordinate);
                break;
            }

            if (strI == "LIGHTS12_1")
            {
                DrawLibrarySymbol(EncViewer.ChartViewer.symbolsLib, s, 944, (Point)c.coordinate);
                break;
            }

            if (strI == "LIGHTS07_1")
            {
                DrawLibrarySymbol(EncViewer.ChartViewer.symbolsLib, s, 830, (Point)c.centerPoint);
                break;
            }

            if (strI == "LIGHTS05_1")
            {
                DrawLibrarySymbol(EncViewer.ChartViewer.symbolsLib, s, 881, (Point)c.coordinate);
                break;
            }

            if (strI == "LIGHTS05_2")
            {
                DrawLibrarySymbol(EncViewer.ChartViewer.symbolsLib, s, 882, (Point)c.coordinate);
                break;
            }

            if (strI == "LIGHTS08_1")
            {
                DrawLibrarySymbol(EncViewer.ChartViewer.symbolsLib, s, 883, (Point)c.coordinate);
                break;
            }

            if (strI == "FOGSIG07")
            {
                DrawLibrarySymbol(EncViewer.ChartViewer.symbolsLib, s, 955, (Point)c.coordinate);
                break;
            }

            if (strI == "FOGSIG20")
            {
                DrawLibrarySymbol(EncViewer.ChartViewer.symbolsLib, s, 953, (Point)c.coordinate);
                break;
            }

            if (strI == "FOGSIG21")
            {
                DrawLibrarySymbol(EncViewer.ChartViewer.symbolsLib, s, 959, (Point)c.coordinate);
                break;
            }

            if (strI == "FOGSIG22")
            {
                DrawLibrarySymbol(EncViewer.ChartViewer.symbolsLib, s, 960, (Point)c.coordinate);
                break;
            }

            if (strI == "FOGSIG23")
            {
                DrawLibrarySymbol(EncViewer.ChartViewer.symbolsLib, s, 961, (Point)c.coordinate);
                break;
            }

            if (strI == "FOGSIG24")
            {
                DrawLibrarySymbol(EncViewer.ChartViewer.symbolsLib, s, 964, (Point)c.coordinate);
                break;
            }

            if (strI == "FOGSIG25")
            {
                DrawLibrarySymbol(EncViewer.ChartViewer.symbolsLib, s, 965, (Point)c.coordinate);
                break;
            }

            if (strI == "FOGSIG26")
            {
                DrawLibrarySymbol(EncViewer.ChartViewer.symbolsLib, s, 966, (Point)c.coordinate);
                break;
            }

            if (strI == "FOGSIG27")
            {
                DrawLibrarySymbol(EncViewer.ChartViewer.symbolsLib, s, 956, (Point)c.coordinate);
                break;
            }

            if (strI == "FOGSIG28")
            {
                DrawLibrarySymbol(EncViewer.ChartViewer.symbolsLib, s, 967, (Point)c.coordinate);
                break;
            }

            if (strI == "FOGSIG32")
            {
                DrawLibrarySymbol(EncViewer.ChartViewer.symbolsLib, s, 968, (Point)c.coordinate);
                break;
            }

            if (strI == "FOGSIG33")
            {
                DrawLibrarySymbol(EncViewer.ChartViewer.symbolsLib, s, 969, (Point)c.coordinate);
                break;
            }

            if (strI == "FOGSIG34")
            {
                DrawLibrarySymbol(EncViewer.ChartViewer.symbolsLib, s, 970, (Point)c.coordinate);
                break;
            }

            if (strI == "FOGSIG35")
            {
                DrawLibrarySymbol(EncViewer.ChartViewer.symbolsLib, s, 971, (Point)c.coordinate);
                break;
            }

            if (strI == "FOGSIG36")
            {
                DrawLibrarySymbol(EncViewer.ChartViewer.symbolsLib, s, 972, (Point)c.coordinate);
                break;
            }

            if (strI == "FOGSIG37")
            {
                DrawLibrarySymbol(EncViewer.ChartViewer.symbolsLib, s, 973, (Point)c.coordinate);
                break;
            }

            if (strI == "FOGSIG38")
            {
                DrawLibrarySymbol(EncViewer.ChartViewer.symbolsLib, s, 974, (Point)c.coordinate);
                break;
            }
            if (strI == "FOGSIG39")
            {
                DrawLibrarySymbol(EncViewer.ChartViewer.symbolsLib, s, 975, (Point)c.coordinate);
                break;
            }

            if (strI == "FOGSIG42")
            {
                DrawLibrarySymbol(EncViewer.ChartViewer.symbolsLib, s, 976, (Point)c.centerPoint);
                break;
            }
            if (strI == "FOGSIG43")
            {
                DrawLibrarySymbol(EncViewer.ChartViewer.symbolsLib, s, 977, (Point)c.coordinate);
                break;
            }
            if (strI == "FOGSIG44")
            {
                DrawLibrarySymbol(EncViewer.ChartViewer.symbolsLib, s, 978, (Point)c.centerPoint);
                break;
            }

            if (strI == "FOGSIG45")
            {
                DrawLibrarySymbol(EncViewer.ChartViewer.symbolsLib, s, 979, (Point)c.coordinate);
                break;
            }
            if (strI == "FOGSIG46")
            {
                DrawLibrarySymbol(EncViewer.ChartViewer.symbolsLib, s, 980, (Point)c.coordinate);
                break;
            }
            if (strI == "FOGSIG47")
            {
                DrawLibrarySymbol(EncViewer.ChartViewer.symbolsLib, s, 981, (Point)c.coordinate);
                break;
            }
            if (strI == "FOGSIG47A")
            {
                DrawLibrarySymbol(EncViewer.ChartViewer.symbolsLib, s, 982, (Point)c.coordinate);
                break;
            }

            if (strI == "FOGSIG48")
            {
                DrawLibrarySymbol(EncViewer.ChartViewer.symbolsLib, s, 983, (Point)c.coordinate);
                break;
            }

            if (strI == "FOGSIG49")
            {
                DrawLibrarySymbol(EncViewer.ChartViewer.symbolsLib, s, 984, (Point)c.centerPoint);
                break;
            }
            if (strI == "FOGSIG50")
            {
                DrawLibrarySymbol(EncViewer.ChartViewer.symbolsLib, s, 985, (Point)c.centerPoint);
                break;
            }
            if (strI == "FOGSIG51")
            {
                DrawLibrarySymbol(EncViewer.ChartViewer.symbolsLib, s, 986, (Point)c.coordinate);
                break;
            }
            if (strI == "FOGSIG52")
            {
                DrawLibrarySymbol(EncViewer.ChartViewer.symbolsLib, s, 987, (Point)c.coordinate);
                break;
            }

            if (strI == "FOGSIG53")
            {
                DrawLibrarySymbol(EncViewer.ChartViewer.symbolsLib, s, 988, (Point)c.coordinate);
                break;
            }
            if (strI == "FOGSIG54")
            {
                DrawLibrarySymbol(EncViewer.ChartViewer.symbolsLib, s, 989, (Point)c.coordinate);
                break;
            }
            if (strI == "FOGSIG55")
            {
                DrawLibrarySymbol(EncViewer.ChartViewer.symbolsLib, s, 990, (Point)c.coordinate);
                break;
            }
            if (strI == "FOGSIG56")
            {
                DrawLibrarySymbol(EncViewer.ChartViewer.symbolsLib, s, 991, (Point)c.coordinate);
                break;
            }

            if (strI == "FOGSIG60")
            {
                DrawLibrarySymbol(EncViewer.ChartViewer.symbolsLib, s, 992, (Point)c.centerPoint);
                break;
            }

            if (strI == "FOGSIG61")
            {
                DrawLibrarySymbol(EncViewer.ChartViewer.symbolsLib, s, 993, (Point)c.centerPoint);
                break;
            }
            if (strI == "FOGSIG29")
            {
                DrawLibrarySymbol(EncViewer.ChartViewer.symbolsLib, s, 994, (Point)c.coordinate);
                break;
            }
            if (strI == "RDOSTA01")
            {
                DrawLibrarySymbol(EncViewer.ChartViewer.symbolsLib, s, 1002, (Point)c.coordinate);
                break;
            }
            if (strI == "RDOSTA02")
            {
                DrawLibrarySymbol(EncViewer.ChartViewer.symbolsLib, s, 1003, (Point)c.centerPoint);
                break;
            }
            if (strI == "RDOSTA20")
            {
                DrawLibrarySymbol(EncViewer.ChartViewer.symbolsLib, s, 1004, (Point)c.coordinate);
                break;
            }
            if (strI == "RDOSTA21")
            {
                DrawLibrarySymbol(EncViewer.ChartViewer.symbolsLib, s, 1005, c.centerPoint);
                break;
            }
            if (strI == "RDOSTA30")
            {
                DrawLibrarySymbol(EncViewer.ChartViewer.symbolsLib, s, 1006, (Point)c.coordinate);
                break;
            }
            if (strI == "RDOSTA32")
            {
                DrawLibrarySymbol(EncViewer.ChartViewer.symbolsLib, s, 1008, (Point)c.coordinate);
                break;
            }
            if (strI == "RDOSTA33")
            {
                DrawLibrarySymbol(EncViewer.ChartViewer.symbolsLib, s, 1009, (Point)c.coordinate);
                break;
            }
            if (strI == "RDOSTA34")
            {
                DrawLibrarySymbol(EncViewer.ChartViewer.symbolsLib, s, 1010, (Point)c.coordinate);
                break;
            }
            if (strI == "RDOSTA35")
            {
                DrawLibrarySymbol(EncViewer.ChartViewer.symbolsLib, s, 1011, (Point)c.centerPoint);
                break;
            }
            if (strI == "RDOSTA36")
            {
                DrawLibrarySymbol(EncViewer.ChartViewer.symbolsLib, s, 1012, (Point)c.coordinate);
                break;
            }
            if (strI == "RDOSTA37")
            {
                DrawLibrarySymbol(EncViewer.ChartViewer.symbolsLib, s, 1013, (Point)c.coordinate);
                break;
            }
            if (strI == "RDOSTA38")
            {
                DrawLibrarySymbol(EncViewer.ChartViewer.symbolsLib, s, 1014, (Point)c.coordinate);
                break;
            }
            if (strI == "RDOSTA39")
            {
                DrawLibrarySymbol(EncViewer.ChartViewer.symbolsLib, s, 1015, (Point)c.centerPoint);
                break;
            }
            if (strI == "RDOSTA40")
            {
                DrawLibrarySymbol(EncViewer.ChartViewer.symbolsLib, s, 1016, (Point)c.centerPoint);
                break;
            }
            if (strI == "RDOSTA41")
            {
                DrawLibrarySymbol(EncViewer.ChartViewer.symbolsLib, s, 1017, (Point)c.centerPoint);
                break;
            }

            if (strI == "DAYMAR00")
            {
                DrawLibrarySymbol(EncViewer.ChartViewer.symbolsLib, s, 995, (Point)c.coordinate);
                break;
            }
            if (strI == "DAYMAR01")
            {
                DrawLibrarySymbol(EncViewer.ChartViewer.symbolsLib, s, 996, (Point)c.coordinate);
                break;
            }
            if (strI == "DAYMAR03")
            {
                DrawLibrarySymbol(EncViewer.ChartViewer.symbolsLib, s, 998, (Point)c.coordinate);
                break;
            }
            if (strI == "DAYMAR05")
            {
                DrawLibrarySymbol(EncViewer.ChartViewer.symbolsLib, s, 1000, (Point)c.coordinate);
                break;
            }
            if (strI == "DAYMAR06")
            {
                DrawLibrarySymbol(EncViewer.ChartViewer.symbolsLib, s, 1001, (Point)c.coordinate);
                break;
            }
            if (strI == "DAYMAR09")
            {
                DrawLibrarySymbol(EncViewer.ChartViewer.symbolsLib, s, 1051, (Point)c.coordinate);
                break;
            }
            if (strI == "DAYMAR10")
            {
                DrawLibrarySymbol(EncViewer.ChartViewer.symbolsLib, s, 1052, (Point)c.coordinate);
                break;
            }
            if (strI == "DAYMAR11")
            {
                DrawLibrarySymbol(EncViewer.ChartViewer.symbolsLib, s, 1053, (Point)c.coordinate);
                break;
            }
            if (strI == "DAYMAR12")
            {
                DrawLibrarySymbol(EncViewer.ChartViewer.symbolsLib, s, 1054, (Point)c.coordinate);
                break;
            }

            if (strI == "RDOCAL02")
            {
                DrawLibrarySymbol(EncViewer.ChartViewer.symbolsLib, s, 1018, (Point)c.coordinate);
                break;
            }
            if (strI == "RDOCAL03")
            {
                DrawLibrarySymbol(EncViewer.ChartViewer.symbolsLib, s, 1019, (Point)c.centerPoint);
                break;
            }
            if (strI == "RDOCAL04")
            {
                DrawLibrarySymbol(EncViewer.ChartViewer.symbolsLib, s, 1020, (Point)c.coordinate);
                break;
            }
            if (strI == "RDOCAL05")
            {
                DrawLibrarySymbol(EncViewer.ChartViewer.symbolsLib, s, 1021, (Point)c.coordinate);
                break;
            }


            if (strI == "HEADLN05")
            {
                DrawLine(s, (Point[][])c.coordinate, new LSStruct
                {
                    LineWidth = 3,
                    Type = LineStyle.SOLD,
                    ColorIndex = 2,
                });
                break;
            }
            if (strI == "HEADLN06")
            {
                DrawLine(s, (Point[][])c.coordinate, new LSStruct
                {
                    LineWidth = 5,
                    Type = LineStyle.SOLD,
                    ColorIndex = 2,
                });
                break;
            }
            if (strI == "HEADLN07")
            {
                DrawLine(s, (Point[][])c.coordinate, new LSStruct
                {
                    LineWidth = 3,
                    Type = LineStyle.SOLD,
                    ColorIndex = 2,
                });
                break;
            }
            if (strI == "HEADLN08")
            {
                DrawLine(s, (Point[][])c.coordinate, new LSStruct
                {
                    LineWidth = 3,
                    Type = LineStyle.SOLD,
                    ColorIndex = 2
                });
                break;
            }
            if (strI == "FLOTAN05")
            {
                DrawLibrarySymbol(EncViewer.ChartViewer.symbolsLib, s, 1022, (Point)c.coordinate);
                break;
            }
            if (strI == "FLOTAN10")
            {
                DrawLibrarySymbol(EncViewer.ChartViewer.symbolsLib, s, 1023, (Point)c.coordinate);
                break;
            }
            if (strI == "FLOTAN11")
            {
                DrawLibrarySymbol(EncViewer.ChartViewer.symbolsLib, s, 1024, (Point)c.coordinate);
                break;
            }
            if (strI == "SAFCON01")
            {
                DrawLibrarySymbol(EncViewer.ChartViewer.symbolsLib, s, 1025, (Point)c.coordinate);
                break;
            }

            if (strI == "DWRTCL11") //CN2
            {
                DrawLibrarySymbol(EncViewer.ChartViewer.symbolsLib, s, 1048, (Point)c.coordinate);
                break;
            }
            if (strI == "DWRTCL12") //CN2
            {
                DrawLibrarySymbol(EncViewer.ChartViewer.symbolsLib, s, 1031, (Point)c.centerPoint);
                break;
            }
            if (strI == "DWRTCL13") //CN2
            {
                DrawLibrarySymbol(EncViewer.ChartViewer.symbolsLib, s, 1031, (Point)c.centerPoint);
                break;
            }

            if (strI == "LOGPLC40") //CN2
            {
                DrawLibrarySymbol(EncViewer.ChartViewer.symbolsLib, s, 1033, (Point)c.coordinate);
                break;
            }
            if (strI == "LOGPLC41") //CN2
            {
                DrawLibrarySymbol(EncViewer.ChartViewer.symbolsLib, s, 1034, (Point)c.coordinate);
                break;
            }
            if (strI == "LOGPLC42") //CN2
            {
                DrawLibrarySymbol(EncViewer.ChartViewer.symbolsLib, s, 1035, (Point)c.coordinate);
                break;
            }
            if (strI == "LOGPLC43") //CN2
            {
                DrawLibrarySymbol(EncViewer.ChartViewer.symbolsLib, s, 1036, (Point)c.coordinate);
                break;
            }
            if (strI == "RDOSTA45") //CN2
            {
                DrawLibrarySymbol(EncViewer.ChartViewer.symbolsLib, s, 1032, (Point)c.centerPoint);
                break;
            }

            if (strI == "MORFAC02") //CN2
            {
                DrawLibrarySymbol(EncViewer.ChartViewer.symbolsLib, s, 1043, (Point)c.centerPoint);
                break;
            }
            if (strI == "MORFAC08") //CN2
            {
                DrawLibrarySymbol(EncViewer.ChartViewer.symbolsLib, s, 1047, (Point)c.coordinate);
                break;
            }
            if (strI == "MORFAC09") //CN2
            {
                DrawLibrarySymbol(EncViewer.ChartViewer.symbolsLib, s, 1043, (Point)c.centerPoint);
                break;
            }

            if (strI == "TOPMAR05") //CN2
            {
                DrawLibrarySymbol(EncViewer.ChartViewer.symbolsLib, s, 1042, (Point)c.centerPoint);
                break;
            }
            if (strI == "TOPMAR15") //CN2
            {
                DrawLibrarySymbol(EncViewer.ChartViewer.symbolsLib, s, 1042, (Point)c.centerPoint);
                break;
            }
            if (strI == "TOPMAR16") //CN2
            {
                DrawLibrarySymbol(EncViewer.ChartViewer.symbolsLib, s, 1041, (Point)c.centerPoint);
                break;
            }
            if (strI == "TOPMAR17") //CN2
            {
                DrawLibrarySymbol(EncViewer.ChartViewer.symbolsLib, s, 1041, (Point)c.centerPoint);
                break;
            }

            if (strI == "BOYCAR05") //CN2
            {
                DrawLibrarySymbol(EncViewer.ChartViewer.symbolsLib, s, 1037, (Point)c.coordinate);
                break;
            }
            if (strI == "BOYCAR06") //CN2
            {
                DrawLibrarySymbol(EncViewer.ChartViewer.symbolsLib, s, 1038, (Point)c.centerPoint);
                break;
            }
            if (strI == "BOYCAR07") //CN2
            {
                DrawLibrarySymbol(EncViewer.ChartViewer.symbolsLib, s, 1039, (Point)c.centerPoint);
                break;
            }
            if (strI == "BOYCAR08") //CN2
            {
                DrawLibrarySymbol(EncViewer.ChartViewer.symbolsLib, s, 1040, (Point)c.centerPoint);
                break;
            }
            if (strI == "BCNCAR49") //CN2
            {
                DrawLibrarySymbol(EncViewer.ChartViewer.symbolsLib, s, 1045, (Point)c.centerPoint);
                break;
            }

            if (strI == "RDACAN51") //CN2
            {
                DrawLibrarySymbol(EncViewer.ChartViewer.symbolsLib, s, 1049, (Point)c.coordinate);
                break;
            }
            if (strI == "BCN") //CN2
            {
                DrawLibrarySymbol(EncViewer.ChartViewer.symbolsLib, s, 1050, (Point)c.coordinate);
                break;
            }
            if (strI == "BOY") //CN2
            {
                DrawLibrarySymbol(EncViewer.ChartViewer.symbolsLib, s, 1050, (Point)c.coordinate);
                break;
            }
            if (strI == "FLOTVK01") //CN2
            {
                DrawLibrarySymbol(EncViewer.ChartViewer.symbolsLib, s, 1026, (Point)c.centerPoint);
                break;
            }
            if (strI == "FLOTVK02") //CN2
            {
                DrawLibrarySymbol(EncViewer.ChartViewer.symbolsLib, s, 1027, (Point)c.centerPoint);
                break;
            }
            if (strI == "FLOTVK03") //CN2
            {
                DrawLibrarySymbol(EncViewer.ChartViewer.symbolsLib, s, 1028, (Point)c.centerPoint);
                break;
            }
            if (strI == "FLOTVK04") //CN2
            {
                DrawLibrarySymbol(EncViewer.ChartViewer.symbolsLib, s, 1029, (Point)c.centerPoint);
                break;
            }
            if (strI == "FLOTVK05") //CN2
            {
                DrawLibrarySymbol(EncViewer.ChartViewer.symbolsLib, s, 1030, (Point)c.coordinate);
                break;
            }
            if (strI == "FLRDOC80" || strI == "FLRDOC81" || strI == "FLRDOC82" || strI == "FLRDOC83" || strI == "FLRDOC84" || strI == "FLRDOC85" || strI == "FLRDOC86" || strI == "FLRDOC87" || strI == "FLRDOC90" || strI == "FLRDOC91" || strI == "FLRDOC92" || strI == "FLRDOC93" || strI == "FLRDOC94" || strI == "FLRDOC95" || strI == "FLRDOC96" || strI == "FLRDOC97" || strI == "FLRDOC98" || strI == "FLRDOC99" || strI == "FLRDOD00" || strI == "FLRDOD01" || strI == "FLRDOD02" || strI == "FLRDOD03" || strI == "FLRDOD04" || strI == "FLRDOD05" || strI == "FLRDOD06" || strI == "FLRDOD07" || strI == "FLRDOD08" || strI == "FLRDOD09" || strI == "FLRDOD0A" || strI == "FLRDOD0B" || strI == "FLRDOD0C" || strI == "FLRDOD0D" || strI == "FLRDOD0E" || strI == "FLRDOD0F")
            {
                DrawLibrarySymbol(EncViewer.ChartViewer.symbolsLib, s, 1044, c.centerPoint);
                break;
            }

            if (strI == "RTBDRG62") //CN2
            {
                DrawLibrarySymbol(EncViewer.ChartViewer.symbolsLib, s, 1046, (Point)c.coordinate);
                break;
            }
            if (strI == "RTBCSC61") //CN2
            {
                DrawLibrarySymbol(EncViewer.ChartViewer.symbolsLib, s, 1047, (Point)c.coordinate);
                break;
            }

            #endregion

            if (strI != "")
            {
                index = CIndex(strI.Length > 8 ? strI.Remove(8) : strI);
                if (index >= 0)
                {
                    DrawLibrarySymbol(EncViewer.ChartViewer.symbolsLib, s, index, c.centerPoint);
                }

                break;
            }

            strF = findSStringForCode(133, attributes);
            index = CIndex(strF.Length > 8 ? strF.Remove(8) : strF);
            cindex = CIndex(strF);
            if (index > 0 || cindex > 0)
            {
                switch (c.type)
                {
                    case ObjType.POINTS:
                        if (index > 0)
                        {
                            DrawLibrarySymbol(EncViewer.ChartViewer.symbolsLib, s, index, c.centerPoint);
                        }
                        else
                        {
                            DrawLibrarySymbol(EncViewer.ChartViewer.symbolsLib, s, cindex, (Point)c.coordinate);
                        }
                        break;

                    case ObjType.LINES:
                        pts = (Point[][])c.coordinate;
                        if (index > 0)
                        {
                            TLS(s, index, pts[0]);
                        }
                        if (cindex > 0)
                        {
                            CLS(s, cindex, pts);
                        }
                        break;

                    case ObjType.AREA:
                        pts = (Point[][])c.coordinate;
                        if (index > 0)
                        {
                            TAS(s, index, pts[0]);
                        }
                        if (cindex > 0)
                        {
                            CAS(s, cindex, pts);
                        }
                        break;
                }
                return;
            }
            strI = findSStringForCode(187, attributes);
            index = CIndex(strI.Length > 8 ? strI.Remove(8) : strI);
            cindex = CIndex(strI);
            if (index > 0 || cindex > 0)
            {
                switch (c.type)
                {
                    case ObjType.POINTS:
                        if (index > 0)
                        {
                            DrawLibrarySymbol(EncViewer.ChartViewer.symbolsLib, s, index, c.centerPoint);
                        }
                        else
                        {
                            DrawLibrarySymbol(EncViewer.ChartViewer.symbolsLib, s, cindex, (Point)c.coordinate);
                        }
                        break;

                    case ObjType.LINES:
                        pts = (Point[][])c.coordinate;
                        if (index > 0)
                        {
                            TLS(s, index, pts[0]);
                        }
                        if (cindex > 0)
                        {
                            CLS(s, cindex, pts);
                        }
                        break;

                    case ObjType.AREA:
                        pts = (Point[][])c.coordinate;
                        if (index > 0)
                        {
                            TAS(s, index, pts[0]);
                        }
                        if (cindex > 0)
                        {
                            CAS(s, cindex, pts);
                        }
                        break;
                }
                return;
            }
            break;
        } while (false);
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
