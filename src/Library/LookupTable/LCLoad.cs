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

            if (bcYRykthtm[i].name == CN3BoundarySymbolTypes._BndLin21)
            {
                if (attributes.Any(tr => tr.au == 167))
                {
                    //LNDARE
                    if (c.type == ObjType.LINES)
                    {
                        ls = new LSStruct();
                        ls.ColorIndex = 1;
                        ls.LineWidth = 2;
                        ls.Type = LineStyle.SOLD;
                        LS(s, (Point[][])c.coordinate, ls);
                        break;
                    }
                }
            }

            #endregion CN3BoundarySymbolType

            #region

            strI = GC(42, attributes);
            if (strI == "LIGHTS81")
            {
                if (c.type == ObjType.POINT)
                {
                    symbols_Lib.TS(s, 860, (Point)c.coordinate);
                    break;
                }
            }

            if (strI == "LIGHTS95")
            {
                LS(s, (Point[][])c.coordinate, GetLSStructDefault(LineStyle.DOTT, 3, 2));
                break;
            }

            if (strI == "LIGHTS06_1")
            {
                symbols_Lib.TS(s, 860, c.centerPoint);
                break;
            }

            if (strI == "BOYSPP30") //CN2
            {
                symbols_Lib.TS(s, 904, (Point)c.coordinate);
                break;
            }

            if (strI == "BOYSPP31") //CN2
            {
                symbols_Lib.TS(s, 905, (Point)c.coordinate);
                break;
            }


            if (strI == "BOYSHP16")
            {
                if (ShowStandard == ShowStandard.IHO)
                {
                    symbols_Lib.AC(s, 103, (Point)c.coordinate);
                    break;
                }
                else
                {
                    symbols_Lib.AC(s, 246, (Point)c.coordinate);
                    break;
                }
            }

            if (strI == "BOYSPY30" || strI == "BOYSPY31" || strI == "BOYSPY40" || strI == "BOYSPY41" || strI == "BOYSPY42" || strI == "BOYSPP40" || strI == "BOYSPP41")
            {
                if (ShowStandard == ShowStandard.CN3SENC || UnitLogin.CN2Mode)
                {
                    if (strI == "BOYSPY42")
                    {
                        symbols_Lib.TS(s, 927, (Point)c.coordinate);
                        break;
                    }

                    if (strI == "BOYSPP40")
                    {
                        symbols_Lib.TS(s, 904, (Point)c.coordinate);
                        break;
                    }

                    if (strI == "BOYSPP41")
                    {
                        symbols_Lib.TS(s, 905, (Point)c.coordinate);
                        break;
                    }
                    return;
                }
            }

            if (strI == "BOYSPP15") //CN2
            {
                symbols_Lib.AC(s, 102, (Point)c.coordinate);
                break;
            }

            AC = new ACStruct();
            if (strI == "BOYINB03")
            {
                AC.Transparent = (byte)0;
                AC.ColorIndex = 31;
                AC.Style = ACStyle.FLDD;
                ACA(s, (Point[][])c.coordinate, AC);
                AC = new ACStruct();
                AC.Style = ACStyle.SOLD;
                AC.ColorIndex = 32;
                AC.PenWidth = 15;
                AC.BorderOut = 1;
                ACA(s, (Point[][])c.coordinate, AC);
                break;
            }

            if (strI == "BOYINB04")
            {
                AC.Transparent = (byte)0;
                AC.Style = ACStyle.CROS;
                AC.ColorIndex = 32;
                ACA(s, (Point[][])c.coordinate, AC);
                break;
            }

            if (strI == "BOYINB03A")
            {
                AC.Transparent = (byte)0;
                AC.Style = ACStyle.SLSH;
                AC.ColorIndex = 31;
                ACA(s, (Point[][])c.coordinate, AC);
                break;
            }

            if (strI == "BOYISD81")
            {
                AC.Transparent = 0;
                AC.Style = ACStyle.FLDD;
                AC.ColorIndex = 31;
                ACA(s, (Point[][])c.coordinate, AC);
                AC = new ACStruct();
                AC.Style = ACStyle.SOLD;
                ACA(s, (Point[][])c.coordinate, AC);
                break;
            }

            if (strI == "BOYISP03")
            {
                AC.Transparent = 8;
                AC.ColorIndex = 31;
                AC.PenWidth = 15;
                AC.Style = ACStyle.SOLD;
                ACA(s, (Point[][])c.coordinate, AC);
                AC.Transparent = 0;
                AC.ColorIndex = 32;
                AC.PenWidth = 15;
                AC.Style = ACStyle.SLSH;
                ACA(s, (Point[][])c.coordinate, AC);
                break;
            }

            if (strI == "BOYISD92" || strI == "BOYISD93" || strI == "BOYISD94")
            {
                symbols_Lib.AC(s, 27, 30, 28, (Point[][])c.coordinate, 10);
                break;
            }

            if (strI == "BOYLAT00")
            {
                TS(s, 902, c.centerPoint);
                break;
            }

            if (strI == "BOYLAT60")
            {
                TS(s, 900, c.centerPoint);
                break;
            }

            if (strI == "BOYLAT70")
            {
                TS(s, 901, c.centerPoint);
                break;
            }

            if (strI == "BOYLAT71")
            {
                TS(s, 902, c.centerPoint);
                break;
            }

            if (strI == "BOYLAT75") //CN2
            {
                TS(s, 900, c.centerPoint);
                break;
            }

            if (strI == "BOYLAT83") //CN2
            {
                TS(s, 901, c.centerPoint);
                break;
            }

            if (strI == "BOYCAR01")
            {
                TS(s, 903, c.centerPoint);
                break;
            }

            if (strI == "MORFAC04")
            {
                TS(s, 850, c.centerPoint);
                break;
            }

            if (strI == "MORFAC03")
            {
                TS(s, 851, c.centerPoint);
                break;
            }

            if (strI == "MORFAC05")
            {
                TS(s, 852, c.centerPoint);
                break;
            }

            if (strI == "MORFAC05A")
            {
                TS(s, 853, c.centerPoint);
                break;
            }

            if (strI == "BOYINB01")
            {
                lc = new LSStruct();
                lc.Type = LineStyle.DASH;
                lc.ColorIndex = 2;
                lc.LineWidth = 1;
                LS(s, (Point[][])c.coordinate, lc);
                break;
            }

            if (strI == "BOYINB02")
            {
                AC.Transparent = (byte)0;
                AC.Style = ACStyle.FLDD;
                AC.ColorIndex = 31;
                ACA(s, (Point[][])c.coordinate, AC);
                AC = new ACStruct();
                AC.Style = ACStyle.SOLD;
                AC.PenWidth = 15;
                AC.ColorIndex = 32;
                ACA(s, (Point[][])c.coordinate, AC);
                break;
            }

            if (strI == "BOYSPP32")
            {
                TS(s, 904, (Point)c.coordinate);
                break;
            }

            if (strI == "BOYSPP33")
            {
                TS(s, 905, (Point)c.coordinate);
                break;
            }
            if (strI == "BOYSPP18")
            {
                TS(s, 906, (Point)c.coordinate);
                break;
            }
            if (strI == "BOYSPP21")
            {
                AC.Transparent = (byte)0;
                AC.ColorIndex = 1;
                AC.Style = ACStyle.SOLD;
                ACA(s, (Point[][])c.coordinate, AC);
                break;
            }

            if (strI == "BOYSPP29")
            {
                TS(s, 904, (Point)c.coordinate);
                break;
            }

            if (strI == "LIGHTS20")
            {
                AC.Transparent = 0;
                AC.ColorIndex = 32;
                ACA(s, (Point[][])c.coordinate, AC);
                break;
            }

            if (strI == "BCNSPP01")
            {
                AC.Transparent = (byte)0;
                AC.ColorIndex = 1;
                AC.Style = ACStyle.FLDD;
                ACA(s, (Point[][])c.coordinate, AC);
                AC = new ACStruct();
                AC.ColorIndex = 1;
                AC.Style = ACStyle.SOLD;
                ACA(s, (Point[][])c.coordinate, AC);
                break;
            }

            if (strI == "BCNSPP10")
            {
                TS(s, 907, (Point)c.coordinate);
                break;
            }

            if (strI == "BOYSPP21A")
            {
                AC.Transparent = (byte)0;
                AC.Style = ACStyle.SLSH;
                AC.ColorIndex = 31;
                ACA(s, (Point[][])c.coordinate, AC);
                break;
            }

            if (strI == "BCNSPP20")
            {
                TS(s, 907, (Point)c.coordinate);
                break;
            }

            if (strI == "BCNSPP30" || strI == "BCNSPP31" || strI == "BCNLAT40" || strI == "BCNLAT41" || strI == "BCNCAR41" || strI == "BCNSAW11" || strI == "BCNSAW20")
            {
                if (ShowStandard == ShowStandard.CN3SENC || UnitLogin.CN2Mode)
                {
                    return; //CN3 corresponding
                }
            }

            if (strI == "BCNLAT05") //CN2
            {
                TS(s, 910, c.centerPoint);
                break;
            }

            if (strI == "BCNLAT06") //CN2
            {
                TS(s, 911, (Point)c.coordinate);
                break;
            }

            if (strI == "BCNLAT50")
            {
                TS(s, 911, (Point)c.coordinate);
                break;
            }

            if (strI == "BCNLAT80")
            {
                TS(s, 910, c.centerPoint);
                break;
            }

            if (strI == "BCNCAR50")
            {
                TS(s, 912, (Point)c.coordinate);
                break;
            }

            if (strI == "BCNCAR81")
            {
                TS(s, 913, (Point)c.coordinate);
                break;
            }

            if (strI == "LITDSN51")
            {
                TS(s, 911, (Point)c.coordinate);
                break;
            }

            if (strI == "BCNSAW40")
            {
                TS(s, 915, (Point)c.coordinate);
                break;
            }

            if (strI == "RTZONE01")
            {
                ACA(s, (Point[][])c.coordinate, new ACStruct
                {
                    Style = ACStyle.SLSH,
                    ColorIndex = 10
                });
                AP = new APStruct();
                AP.nIndex = 8;
                MA(s, (Point[][])c.coordinate, AP);
                break;
            }

            if (strI == "FAIRWY01")
            {
                ACA(s, (Point[][])c.coordinate, new ACStruct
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
                ACA(s, (Point[][])c.coordinate, AC);
                break;
            }

            if (strI == "PILPNT01")
            {
                TS(s, 928, (Point)c.coordinate);
                break;
            }

            if (strI == "PILPNT02")
            {
                TS(s, 929, (Point)c.coordinate);
                break;
            }

            if (strI == "FOGSIG30")
            {
                TS(s, 930, (Point)c.coordinate);
                break;
            }

            if (strI == "FOGSIG31")
            {
                TS(s, 931, (Point)c.coordinate);
                break;
            }

            if (strI == "RDOSTA31")
            {
                TS(s, 932, (Point)c.coordinate);
                break;
            }

            if (strI == "WATTUR05")
            {
                TS(s, 933, (Point)c.coordinate);
                break;
            }

            if (strI == "FOGSIG40")
            {
                TS(s, 934, (Point)c.centerPoint);
                break;
            }

            if (strI == "FOGSIG41")
            {
                TS(s, 935, (Point)c.centerPoint);
                break;
            }
            if (strI == "C-BLAND12")
            {
                TS(s, 936, (Point)c.centerPoint);
                break;
            }
            if (strI == "C-BLAND13")
            {
                TS(s, 937, (Point)c.centerPoint);
                break;
            }

            if (strI == "BOYLAT65A")
            {
                TS(s, 938, c.centerPoint);
                break;
            }

            if (strI == "LIGHTS13")
            {
                TS(s, 939, (Point)c.coordinate);
                break;
            }

            if (strI == "LIGHTS13A")
            {
                TS(s, 940, (Point)c.coordinate);
                break;
            }

            if (strI == "LIGHTS09_1")
            {
                TS(s, 941, (Point)c.coordinate);
                break;
            }

            if (strI == "LIGHTS10_1")
            {
                TS(s, 942, (Point)c.coordinate);
                break;
            }

            if (strI == "LIGHTS11_1")
            {
                TS(s, 943, (Point)c.coordinate);
                break;
            }

            if (strI == "LIGHTS12_1")
            {
                TS(s, 944, (Point)c.coordinate);
                break;
            }

            if (strI == "LIGHTS07_1")
            {
                TS(s, 830, (Point)c.centerPoint);
                break;
            }

            if (strI == "LIGHTS05_1")
            {
                TS(s, 881, (Point)c.coordinate);
                break;
            }

            if (strI == "LIGHTS05_2")
            {
                TS(s, 882, (Point)c.coordinate);
                break;
            }

            if (strI == "LIGHTS08_1")
            {
                TS(s, 883, (Point)c.coordinate);
                break;
            }

            if (strI == "FOGSIG07")
            {
                TS(s, 955, (Point)c.coordinate);
                break;
            }

            if (strI == "FOGSIG20")
            {
                TS(s, 953, (Point)c.coordinate);
                break;
            }

            if (strI == "FOGSIG21")
            {
                TS(s, 959, (Point)c.coordinate);
                break;
            }

            if (strI == "FOGSIG22")
            {
                TS(s, 960, (Point)c.coordinate);
                break;
            }

            if (strI == "FOGSIG23")
            {
                TS(s, 961, (Point)c.coordinate);
                break;
            }

            if (strI == "FOGSIG24")
            {
                TS(s, 964, (Point)c.coordinate);
                break;
            }

            if (strI == "FOGSIG25")
            {
                TS(s, 965, (Point)c.coordinate);
                break;
            }

            if (strI == "FOGSIG26")
            {
                TS(s, 966, (Point)c.coordinate);
                break;
            }

            if (strI == "FOGSIG27")
            {
                TS(s, 956, (Point)c.coordinate);
                break;
            }

            if (strI == "FOGSIG28")
            {
                TS(s, 967, (Point)c.coordinate);
                break;
            }

            if (strI == "FOGSIG32")
            {
                TS(s, 968, (Point)c.coordinate);
                break;
            }

            if (strI == "FOGSIG33")
            {
                TS(s, 969, (Point)c.coordinate);
                break;
            }

            if (strI == "FOGSIG34")
            {
                TS(s, 970, (Point)c.coordinate);
                break;
            }

            if (strI == "FOGSIG35")
            {
                TS(s, 971, (Point)c.coordinate);
                break;
            }

            if (strI == "FOGSIG36")
            {
                TS(s, 972, (Point)c.coordinate);
                break;
            }

            if (strI == "FOGSIG37")
            {
                TS(s, 973, (Point)c.coordinate);
                break;
            }

            if (strI == "FOGSIG38")
            {
                TS(s, 974, (Point)c.coordinate);
                break;
            }
            if (strI == "FOGSIG39")
            {
                TS(s, 975, (Point)c.coordinate);
                break;
            }

            if (strI == "FOGSIG42")
            {
                TS(s, 976, (Point)c.centerPoint);
                break;
            }
            if (strI == "FOGSIG43")
            {
                TS(s, 977, (Point)c.coordinate);
                break;
            }
            if (strI == "FOGSIG44")
            {
                TS(s, 978, (Point)c.centerPoint);
                break;
            }

            if (strI == "FOGSIG45")
            {
                TS(s, 979, (Point)c.coordinate);
                break;
            }
            if (strI == "FOGSIG46")
            {
                TS(s, 980, (Point)c.coordinate);
                break;
            }
            if (strI == "FOGSIG47")
            {
                TS(s, 981, (Point)c.coordinate);
                break;
            }
            if (strI == "FOGSIG47A")
            {
                TS(s, 982, (Point)c.coordinate);
                break;
            }

            if (strI == "FOGSIG48")
            {
                TS(s, 983, (Point)c.coordinate);
                break;
            }

            if (strI == "FOGSIG49")
            {
                TS(s, 984, (Point)c.centerPoint);
                break;
            }
            if (strI == "FOGSIG50")
            {
                TS(s, 985, (Point)c.centerPoint);
                break;
            }
            if (strI == "FOGSIG51")
            {
                TS(s, 986, (Point)c.coordinate);
                break;
            }
            if (strI == "FOGSIG52")
            {
                TS(s, 987, (Point)c.coordinate);
                break;
            }

            if (strI == "FOGSIG53")
            {
                TS(s, 988, (Point)c.coordinate);
                break;
            }
            if (strI == "FOGSIG54")
            {
                TS(s, 989, (Point)c.coordinate);
                break;
            }
            if (strI == "FOGSIG55")
            {
                TS(s, 990, (Point)c.coordinate);
                break;
            }
            if (strI == "FOGSIG56")
            {
                TS(s, 991, (Point)c.coordinate);
                break;
            }

            if (strI == "FOGSIG60")
            {
                TS(s, 992, (Point)c.centerPoint);
                break;
            }

            if (strI == "FOGSIG61")
            {
                TS(s, 993, (Point)c.centerPoint);
                break;
            }
            if (strI == "FOGSIG29")
            {
                TS(s, 994, (Point)c.coordinate);
                break;
            }
            if (strI == "RDOSTA01")
            {
                TS(s, 1002, (Point)c.coordinate);
                break;
            }
            if (strI == "RDOSTA02")
            {
                TS(s, 1003, (Point)c.centerPoint);
                break;
            }
            if (strI == "RDOSTA20")
            {
                TS(s, 1004, (Point)c.coordinate);
                break;
            }
            if (strI == "RDOSTA21")
            {
                TS(s, 1005, c.centerPoint);
                break;
            }
            if (strI == "RDOSTA30")
            {
                TS(s, 1006, (Point)c.coordinate);
                break;
            }
            if (strI == "RDOSTA32")
            {
                TS(s, 1008, (Point)c.coordinate);
                break;
            }
            if (strI == "RDOSTA33")
            {
                TS(s, 1009, (Point)c.coordinate);
                break;
            }
            if (strI == "RDOSTA34")
            {
                TS(s, 1010, (Point)c.coordinate);
                break;
            }
            if (strI == "RDOSTA35")
            {
                TS(s, 1011, (Point)c.centerPoint);
                break;
            }
            if (strI == "RDOSTA36")
            {
                TS(s, 1012, (Point)c.coordinate);
                break;
            }
            if (strI == "RDOSTA37")
            {
                TS(s, 1013, (Point)c.coordinate);
                break;
            }
            if (strI == "RDOSTA38")
            {
                TS(s, 1014, (Point)c.coordinate);
                break;
            }
            if (strI == "RDOSTA39")
            {
                TS(s, 1015, (Point)c.centerPoint);
                break;
            }
            if (strI == "RDOSTA40")
            {
                TS(s, 1016, (Point)c.centerPoint);
                break;
            }
            if (strI == "RDOSTA41")
            {
                TS(s, 1017, (Point)c.centerPoint);
                break;
            }

            if (strI == "DAYMAR00")
            {
                TS(s, 995, (Point)c.coordinate);
                break;
            }
            if (strI == "DAYMAR01")
            {
                TS(s, 996, (Point)c.coordinate);
                break;
            }
            if (strI == "DAYMAR03")
            {
                TS(s, 998, (Point)c.coordinate);
                break;
            }
            if (strI == "DAYMAR05")
            {
                TS(s, 1000, (Point)c.coordinate);
                break;
            }
            if (strI == "DAYMAR06")
            {
                TS(s, 1001, (Point)c.coordinate);
                break;
            }
            if (strI == "DAYMAR09")
            {
                TS(s, 1051, (Point)c.coordinate);
                break;
            }
            if (strI == "DAYMAR10")
            {
                TS(s, 1052, (Point)c.coordinate);
                break;
            }
            if (strI == "DAYMAR11")
            {
                TS(s, 1053, (Point)c.coordinate);
                break;
            }
            if (strI == "DAYMAR12")
            {
                TS(s, 1054, (Point)c.coordinate);
                break;
            }

            if (strI == "RDOCAL02")
            {
                TS(s, 1018, (Point)c.coordinate);
                break;
            }
            if (strI == "RDOCAL03")
            {
                TS(s, 1019, (Point)c.centerPoint);
                break;
            }
            if (strI == "RDOCAL04")
            {
                TS(s, 1020, (Point)c.coordinate);
                break;
            }
            if (strI == "RDOCAL05")
            {
                TS(s, 1021, (Point)c.coordinate);
                break;
            }


            if (strI == "HEADLN05")
            {
                LS(s, (Point[][])c.coordinate, new LSStruct
                {
                    LineWidth = 3,
                    Type = LineStyle.SOLD,
                    ColorIndex = 2,
                });
                break;
            }
            if (strI == "HEADLN06")
            {
                LS(s, (Point[][])c.coordinate, new LSStruct
                {
                    LineWidth = 5,
                    Type = LineStyle.SOLD,
                    ColorIndex = 2,
                });
                break;
            }
            if (strI == "HEADLN07")
            {
                LS(s, (Point[][])c.coordinate, new LSStruct
                {
                    LineWidth = 3,
                    Type = LineStyle.SOLD,
                    ColorIndex = 2,
                });
                break;
            }
            if (strI == "HEADLN08")
            {
                LS(s, (Point[][])c.coordinate, new LSStruct
                {
                    LineWidth = 3,
                    Type = LineStyle.SOLD,
                    ColorIndex = 2
                });
                break;
            }
            if (strI == "FLOTAN05")
            {
                TS(s, 1022, (Point)c.coordinate);
                break;
            }
            if (strI == "FLOTAN10")
            {
                TS(s, 1023, (Point)c.coordinate);
                break;
            }
            if (strI == "FLOTAN11")
            {
                TS(s, 1024, (Point)c.coordinate);
                break;
            }
            if (strI == "SAFCON01")
            {
                TS(s, 1025, (Point)c.coordinate);
                break;
            }

            if (strI == "DWRTCL11") //CN2
            {
                TS(s, 1048, (Point)c.coordinate);
                break;
            }
            if (strI == "DWRTCL12") //CN2
            {
                TS(s, 1031, (Point)c.centerPoint);
                break;
            }
            if (strI == "DWRTCL13") //CN2
            {
                TS(s, 1031, (Point)c.centerPoint);
                break;
            }

            if (strI == "LOGPLC40") //CN2
            {
                TS(s, 1033, (Point)c.coordinate);
                break;
            }
            if (strI == "LOGPLC41") //CN2
            {
                TS(s, 1034, (Point)c.coordinate);
                break;
            }
            if (strI == "LOGPLC42") //CN2
            {
                TS(s, 1035, (Point)c.coordinate);
                break;
            }
            if (strI == "LOGPLC43") //CN2
            {
                TS(s, 1036, (Point)c.coordinate);
                break;
            }
            if (strI == "RDOSTA45") //CN2
            {
                TS(s, 1032, (Point)c.centerPoint);
                break;
            }

            if (strI == "MORFAC02") //CN2
            {
                TS(s, 1043, (Point)c.centerPoint);
                break;
            }
            if (strI == "MORFAC08") //CN2
            {
                TS(s, 1047, (Point)c.coordinate);
                break;
            }
            if (strI == "MORFAC09") //CN2
            {
                TS(s, 1043, (Point)c.centerPoint);
                break;
            }

            if (strI == "TOPMAR05") //CN2
            {
                TS(s, 1042, (Point)c.centerPoint);
                break;
            }
            if (strI == "TOPMAR15") //CN2
            {
                TS(s, 1042, (Point)c.centerPoint);
                break;
            }
            if (strI == "TOPMAR16") //CN2
            {
                TS(s, 1041, (Point)c.centerPoint);
                break;
            }
            if (strI == "TOPMAR17") //CN2
            {
                TS(s, 1041, (Point)c.centerPoint);
                break;
            }

            if (strI == "BOYCAR05") //CN2
            {
                TS(s, 1037, (Point)c.coordinate);
                break;
            }
            if (strI == "BOYCAR06") //CN2
            {
                TS(s, 1038, (Point)c.centerPoint);
                break;
            }
            if (strI == "BOYCAR07") //CN2
            {
                TS(s, 1039, (Point)c.centerPoint);
                break;
            }
            if (strI == "BOYCAR08") //CN2
            {
                TS(s, 1040, (Point)c.centerPoint);
                break;
            }
            if (strI == "BCNCAR49") //CN2
            {
                TS(s, 1045, (Point)c.centerPoint);
                break;
            }

            if (strI == "RDACAN51") //CN2
            {
                TS(s, 1049, (Point)c.coordinate);
                break;
            }
            if (strI == "BCN") //CN2
            {
                TS(s, 1050, (Point)c.coordinate);
                break;
            }
            if (strI == "BOY") //CN2
            {
                TS(s, 1050, (Point)c.coordinate);
                break;
            }
            if (strI == "FLOTVK01") //CN2
            {
                TS(s, 1026, (Point)c.centerPoint);
                break;
            }
            if (strI == "FLOTVK02") //CN2
            {
                TS(s, 1027, (Point)c.centerPoint);
                break;
            }
            if (strI == "FLOTVK03") //CN2
            {
                TS(s, 1028, (Point)c.centerPoint);
                break;
            }
            if (strI == "FLOTVK04") //CN2
            {
                TS(s, 1029, (Point)c.centerPoint);
                break;
            }
            if (strI == "FLOTVK05") //CN2
            {
                TS(s, 1030, (Point)c.coordinate);
                break;
            }
            if (strI == "FLRDOC80" || strI == "FLRDOC81" || strI == "FLRDOC82" || strI == "FLRDOC83" || strI == "FLRDOC84" || strI == "FLRDOC85" || strI == "FLRDOC86" || strI == "FLRDOC87" || strI == "FLRDOC90" || strI == "FLRDOC91" || strI == "FLRDOC92" || strI == "FLRDOC93" || strI == "FLRDOC94" || strI == "FLRDOC95" || strI == "FLRDOC96" || strI == "FLRDOC97" || strI == "FLRDOC98" || strI == "FLRDOC99" || strI == "FLRDOD00" || strI == "FLRDOD01" || strI == "FLRDOD02" || strI == "FLRDOD03" || strI == "FLRDOD04" || strI == "FLRDOD05" || strI == "FLRDOD06" || strI == "FLRDOD07" || strI == "FLRDOD08" || strI == "FLRDOD09" || strI == "FLRDOD0A" || strI == "FLRDOD0B" || strI == "FLRDOD0C" || strI == "FLRDOD0D" || strI == "FLRDOD0E" || strI == "FLRDOD0F")
            {
                TS(s, 1044, c.centerPoint);
                break;
            }

            if (strI == "RTBDRG62") //CN2
            {
                TS(s, 1046, (Point)c.coordinate);
                break;
            }
            if (strI == "RTBCSC61") //CN2
            {
                TS(s, 1047, (Point)c.coordinate);
                break;
            }

            #endregion

            if (strI != "")
            {
                index = CIndex(strI.Length > 8 ? strI.Remove(8) : strI);
                if (index >= 0)
                {
                    TS(s, index, c.centerPoint);
                }

                break;
            }

            strF = GC(133, attributes);
            index = CIndex(strF.Length > 8 ? strF.Remove(8) : strF);
            cindex = CIndex(strF);
            if (index > 0 || cindex > 0)
            {
                switch (c.type)
                {
                    case ObjType.POINT:
                        if (index > 0)
                        {
                            TS(s, index, c.centerPoint);
                        }
                        else
                        {
                            CS(s, cindex, (Point)c.coordinate);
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
            strI = GC(187, attributes);
            index = CIndex(strI.Length > 8 ? strI.Remove(8) : strI);
            cindex = CIndex(strI);
            if (index > 0 || cindex > 0)
            {
                switch (c.type)
                {
                    case ObjType.POINT:
                        if (index > 0)
                        {
                            TS(s, index, c.centerPoint);
                        }
                        else
                        {
                            CS(s, cindex, (Point)c.coordinate);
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
}
