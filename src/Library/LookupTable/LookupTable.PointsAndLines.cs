using System;
using System.Linq;
using EncViewer;
using Collector;
using System.Drawing;

namespace Library
{
    public partial class LookupTable
    {
        public void DrawPoints(IntPtr hdc, int nIndex, DepthPoint[] points, FeatureAttribute[] attrs,bool flag)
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
                                TXStruct aml = (TXStruct)method.MethodObject;
                                AddTextLabel(ChartViewer.labelText, p.pt, aml, attrs);
                            }
                            break;
                        case MethodType.SY:
                            {
                                string name = lookupArray[nIndex].name;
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
                                    DrawLibrarySymbol(ChartViewer.symbolsLib, hdc, 1, p.pt);
                                }
                                else
                                {
                                    SYStruct aml = (SYStruct)method.MethodObject;
                                    DrawSY(hdc, p.pt, aml, attrs);
                                }
                            }
                            break;
                        case MethodType.TE:
                            {
                                TEStruct aml = (TEStruct)method.MethodObject;
                                AddTextElement(ChartViewer.labelText, p.pt, aml, attrs);
                            }
                            break;
                        case MethodType.CS:
                            CSStruct cs = (CSStruct)method.MethodObject;
                            if (cs.Name == "LIGHTS05")
                            {
                                Lihgts05Coditions lihgts05Coditions = new Lihgts05Coditions();
                                lihgts05Coditions.selected_viewing = Light05_viewr;
                                lihgts05Coditions.lights_attri.linght_angle = 0;
                                lihgts05Coditions.lights_attri.at_position = false;
                                lihgts05Coditions.full_length = false;
                                DrawLights(hdc, p, attrs, lihgts05Coditions);
                            }
                            else if (cs.Name == "SOUNDG02")
                            {
                                Depth01Process(hdc, p, attrs, flag);
                            }
                            else if (cs.Name == GetString(552))
                            {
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
                                    DrawCSWithCenter(hdc, nIndex, coordinate_Obj, attrs);
                                }
                            }
                            else if (cs.Name == GetString(612))
                            {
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
                                Topmar01Codition t = new Topmar01Codition();
                                t.floating_at_position = false;
                                t.rigit_at_position = false;
                                Topmark01Process(hdc, p, attrs, t);
                            }
                            break;
                    }

                }
            }
        }

        void DrawSun(IntPtr hdc, DepthPoint x)
        {
            int baseIndex = 302;
            byte[] sunValue = convertDLongToString((uint)Math.Round(x.depth));
            if (x.depth < 0)
            {
                return;
            }
            if (x.depth < 10f)
            {
                DrawLibrarySymbol(ChartViewer.symbolsLib, hdc, baseIndex + sunValue[0] + 10, x.pt);
            }
            else if (x.depth <= 31)
            {
                DrawLibrarySymbol(ChartViewer.symbolsLib, hdc, baseIndex + sunValue[1] + 20, x.pt);
                DrawLibrarySymbol(ChartViewer.symbolsLib, hdc, baseIndex + sunValue[0] + 10, x.pt);
            }
            else if (x.depth < 100f)
            {
                DrawLibrarySymbol(ChartViewer.symbolsLib, hdc, baseIndex + sunValue[1] + 10, x.pt);
                DrawLibrarySymbol(ChartViewer.symbolsLib, hdc, baseIndex + sunValue[0], x.pt);
            }
            else if (x.depth < 1000f)
            {
                DrawLibrarySymbol(ChartViewer.symbolsLib, hdc, baseIndex + sunValue[2] + 20, x.pt);
                DrawLibrarySymbol(ChartViewer.symbolsLib, hdc, baseIndex + sunValue[1] + 10, x.pt);
                DrawLibrarySymbol(ChartViewer.symbolsLib, hdc, baseIndex + sunValue[0], x.pt);
            }
            else if (x.depth < 10000f)
            {
                DrawLibrarySymbol(ChartViewer.symbolsLib, hdc, baseIndex + sunValue[3] + 20, x.pt);
                DrawLibrarySymbol(ChartViewer.symbolsLib, hdc, baseIndex + sunValue[2] + 10, x.pt);
                DrawLibrarySymbol(ChartViewer.symbolsLib, hdc, baseIndex + sunValue[1], x.pt);
                DrawLibrarySymbol(ChartViewer.symbolsLib, hdc, baseIndex + sunValue[0] + 40, x.pt);
            }
            else if (x.depth < 100000f)
            {
                DrawLibrarySymbol(ChartViewer.symbolsLib, hdc, baseIndex + sunValue[4] + 30, x.pt);
                DrawLibrarySymbol(ChartViewer.symbolsLib, hdc, baseIndex + sunValue[3] + 20, x.pt);
                DrawLibrarySymbol(ChartViewer.symbolsLib, hdc, baseIndex + sunValue[2] + 10, x.pt);
                DrawLibrarySymbol(ChartViewer.symbolsLib, hdc, baseIndex + sunValue[1], x.pt);
                DrawLibrarySymbol(ChartViewer.symbolsLib, hdc, baseIndex + sunValue[0] + 40, x.pt);
            }
        }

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
                            SYStruct aml = (SYStruct)method.MethodObject;
                            DrawSY(hdc, centerPoint, aml, attrs);
                        }
                        break;
                    case MethodType.TE:
                        {
                            if (clipRect.Contains(centerPoint))
                            {
                                TEStruct aml = (TEStruct)method.MethodObject;
                                AddTextElement(ChartViewer.labelText, centerPoint, aml, attrs);
                            }
                        }
                        break;
                    case MethodType.TX:
                        if (clipRect.Contains(centerPoint))
                        {
                            TXStruct aml = (TXStruct)method.MethodObject;
                            AddTextLabel(ChartViewer.labelText, centerPoint, aml, attrs);
                        }
                        break;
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
                        CSStruct cs = (CSStruct)method.MethodObject;
                        if (cs.Name == GetString(552))
                        {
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
                            Coordinate_obj coordinate_Obj = new Coordinate_obj()
                            {
                                type = ObjType.LINES,
                                centerPoint = centerPoint,
                                clipRect = clipRect,
                                coordinate = lines
                            };
                            DrawCSWithCenter(hdc, nIndex, coordinate_Obj, attrs);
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
