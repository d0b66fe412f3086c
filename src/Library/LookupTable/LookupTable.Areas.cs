/*
 * Draws one area feature onto a GDI device context by running, in order, each drawing method
 * stored in the lookup entry chosen by nIndex. Symbol, text and text-element methods only act when
 * the area's center point lies inside the clip rectangle. Pattern and color fills join all rings
 * into one point path. Line methods stroke the rings, clipping them first when requested. Named
 * conditional methods hand off to specialised routines by name. A ring-crossing test, GetCount,
 * returns 1 for a crossing, 0 for none and -1 when the point lies on the segment.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.Linq;
using System.Runtime.InteropServices.Expando;
using System.Runtime.InteropServices.ComTypes;
using System.Runtime.CompilerServices;
using Collector;
using EncViewer;

namespace Library
{
    public partial class LookupTable
    {
        /// <summary> 
        /// 绘制面特征 
        ///areaLines 二维坐标集
        ///centerPoint 中心点
        ///attrs 属性集 
        /// </summary>
        public void DrawArea(IntPtr hdc, int nIndex,Point[][] areaLines, Point centerPoint, FeatureAttribute[] attrs, Rectangle clipRect, bool doClip, bool otherDatum)
        {
            // An out-of-range index draws nothing rather than throwing.
            if (nIndex < 0 || nIndex >= lookupArray.Length)
                return;

            // Methods run in stored order, so a fill placed before a line style is painted
            // underneath it.
            foreach (Method method in lookupArray[nIndex].methodArray)
            {

                switch (method.Type)
                {
                    // The centered symbol is drawn only when a square around the center passes
                    // PolygonContains for every ring; with no rings at all, canDraw stays true.
                    case MethodType.SY:
                        if (!clipRect.Contains(centerPoint))
                            break;
                        SYStruct syStruct = (SYStruct)method.MethodObject;
                        Symbol symbol = EncViewer.ChartViewer.symbolsLib.GetSymbol(syStruct.nIndex);
                        // The square's side is twice half the smaller dimension: a 15x20 symbol
                        // gives halfSize 7 and a 14x14 square centered on the point.
                        int halfSize = Math.Min(symbol.Width, symbol.Height) / 2;
                        Rectangle symbolRect = new Rectangle(centerPoint.X - halfSize, centerPoint.Y - halfSize, 2 * halfSize, 2 * halfSize);
                        bool canDraw = true;
                        foreach (Point[] line in areaLines)
                        {
                            if (!PolygonContains(line, symbolRect))
                            {
                                canDraw = false;
                                break;
                            }
                        }
                        if (canDraw)
                            DrawSY(hdc, centerPoint, syStruct, attrs);
                        break;
                    case MethodType.AP:
                        DrawAP(hdc, areaLines, (APStruct)method.MethodObject);
                        break;
                    case MethodType.AC:
                        DrawAC(hdc, areaLines, (ACStruct)method.MethodObject);
                        break;
                    // Conditional symbology is chosen by procedure name; a name matching none of
                    // the branches draws nothing.
                    case MethodType.CS:
                        CSStruct cs = ((CSStruct)method.MethodObject);
                        if (cs.Name == "DEPARE02")//深度区域 
                        {
                            DrawDepthArea(hdc, nIndex, areaLines, centerPoint, attrs, doClip, clipRect, otherDatum);
                        }
                        else if (cs.Name == GetString(658))
                        {
                            DrawRestrictions(hdc, centerPoint, attrs, clipRect);
                        }
                        else if (cs.Name == GetString(592))
                        {
                            Coordinate_obj coordinates = new Coordinate_obj()
                            {
                                type = ObjType.AREA,
                                coordinate = areaLines,
                                doclip = doClip,
                                clipRect = clipRect,
                                centerPoint = centerPoint
                            };
                            DrawObstruction(hdc, nIndex, coordinates, attrs);
                        }
                        else if (cs.Name == "RESARE02") //资源管理
                        {
                            Resare02Coditions conditions = new Resare02Coditions();
                            // The restricted-area routine receives selected = true only when the
                            // chart shows the Simple symbol style.
                            if (GetChartShowStyle(ChartViewer) == SymbolShowStyle.Simple)
                                conditions.selected = true;
                            else
                                conditions.selected = false;
                            DrawRestrictedArea(hdc, areaLines, centerPoint, attrs, conditions, clipRect, doClip);
                        }
                        else if (cs.Name == GetString(572))
                        {
                            // Only the coordinates, type and clip flag are set here; clipRect and
                            // centerPoint keep their defaults.
                            Coordinate_obj coordinates = new Coordinate_obj()
                            {
                                coordinate = areaLines,
                                type = ObjType.AREA,
                                doclip = doClip
                            };
                            DrawShorelineConstruction(hdc, coordinates, attrs);
                        }
                        else if (cs.Name == GetString(612))
                        {
                            Coordinate_obj coordinates = new Coordinate_obj()
                            {
                                type = ObjType.AREA,
                                coordinate = areaLines,
                                clipRect = clipRect,
                                doclip = doClip,
                                centerPoint = centerPoint
                            };
                            DrawWreck(hdc, nIndex, coordinates, attrs);
                        }
                        break;

                    // Text is not painted here but queued in ChartViewer.labelText, and only when
                    // the center is inside the clip rectangle.
                    case MethodType.TX:
                        if (!clipRect.Contains(centerPoint))
                            break;

                        TXStruct txStruct = (TXStruct)method.MethodObject;
                        AddTextLabel(ChartViewer.labelText, centerPoint, txStruct, attrs);
                        break;

                    case MethodType.TE:
                        if (!clipRect.Contains(centerPoint))
                            break;

                        TEStruct teStruct = (TEStruct)method.MethodObject;
                        AddTextElement(ChartViewer.labelText, centerPoint, teStruct, attrs);
                        break;
                    case MethodType.LC:
                        Point[][] lcLines = areaLines;
                        // With clipping on, the rings are replaced by the result of
                        // GetAreaBoundLines for clipRect; if nothing is left, no line is drawn.
                        if (doClip)
                            lcLines = (Point[][])GetAreaBoundLines(areaLines, clipRect);
                        if (lcLines.Length > 0)
                        {
                            DrawLineComplex(hdc, lcLines, (LCStruct)method.MethodObject);
                        }
                        break;
                    case MethodType.LS:
                        Point[][] lsLines = areaLines;
                        if (doClip)
                            lsLines = (Point[][])GetAreaBoundLines(areaLines, clipRect);
                        if (lsLines.Length > 0)
                        {
                            DrawLine(hdc, lsLines, (LSStruct)method.MethodObject);
                        }
                        break;
                }
            }
        }

        #region 各种绘制



        private void DrawSY(IntPtr hdc, Point point, SYStruct sySt, FeatureAttribute[] attrs)
        {
            // The angle comes from the attribute named by AngleCode; an empty result draws the
            // symbol unrotated.
            string str = findSStringForCode(sySt.AngleCode, attrs);
            if (str == string.Empty)
            {
                EncViewer.ChartViewer.symbolsLib.DrawSymbol(hdc, sySt.nIndex, point);
                return;
            }
            double angle = 0d;
            try
            {
                // A value that fails to parse leaves angle at 0, yet the rotated path is still
                // taken, so only the chart rotation is applied.
                angle = double.Parse(str);
            }
            catch { }
            // Degrees are turned into radians and the current chart angle is subtracted: 90 with a
            // chart angle of 0 gives π/2.
            angle = (angle / 180.0) * Math.PI - GetCurrentAngle(ChartViewer);
            EncViewer.ChartViewer.symbolsLib.DrawSymbol(hdc, sySt.nIndex, point, angle);
        }

        /// <summary>
        /// Fills the area with a solid color from the color template, using stock object 8 as the
        /// pen, as one polygon.
        /// </summary>
        private void DrawAC(IntPtr hdc, Point[][] coordinate, ACStruct acSt)
        {
            if (coordinate.Length < 1) return;
            int hNullPen = GetStockObject(8);
            int iOldPen = SelectObject(hdc, hNullPen);
            int hBrush = CreateSolidBrush(EncViewer.ChartViewer.colorTemplate.GetColor(acSt.ColorIndex));
            int iOldBrush = SelectObject(hdc, hBrush);
            List<Point> totalline = new List<Point>();
            List<Point> backline = new List<Point>();
            // Rings are joined end to end, and their first points are then appended in reverse
            // ring order: rings A, B, C give A, B, C, c0, b0, a0. This walks back to each ring's
            // start in one path; empty rings are skipped.
            for (int i = 0; i < coordinate.Length; i++)
            {
                if (coordinate[i].Length <= 0) continue;
                totalline.AddRange(coordinate[i]);
                backline.Insert(0, coordinate[i][0]);
            }
            totalline.AddRange(backline);
            Polygon(hdc, totalline.ToArray(), totalline.Count);
            // The previous brush is reselected before DeleteObject, so the created brush is no
            // longer selected when deleted; the stock pen is only deselected, never deleted.
            SelectObject(hdc, iOldBrush);
            SelectObject(hdc, iOldPen);
            DeleteObject(hBrush);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void DrawAP(IntPtr hdc, Point[][] coordinate, APStruct apSt)
        {
            // Builds the same joined path as DrawAC, so the pattern library receives one point
            // array for all rings; an empty coordinate array yields an empty path.
            List<Point> totalline = new List<Point>();
            List<Point> backline = new List<Point>();
            for (int i = 0, m = coordinate.Length; i < m; i++)
            {
                if (coordinate[i].Length <= 0) continue;
                totalline.AddRange(coordinate[i]);
                backline.Insert(0, coordinate[i][0]);
            }
            totalline.AddRange(backline);

            EncViewer.ChartViewer.patternsLib.DrawPattern(hdc, apSt.nIndex, totalline.ToArray());
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void DrawLineComplex(IntPtr hdc, Point[][] lines, LCStruct lcSt)
        {
            // Delegates directly to the complex line style library; DrawArea has already skipped
            // empty line sets.
            EncViewer.ChartViewer.complexLineStylesLib.DrawLineSymbol(hdc, lcSt.nIndex, lines);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void DrawLine(IntPtr hdc, Point[][] lines, LSStruct lsSt)
        {
            if (lines.Length < 1) return;
            int iWidth = lsSt.LineWidth;
            int iType = 0;
            // Maps the line style to the pen style value passed to CreatePen: SOLD 0, DASH 1, DOTT
            // 2; any other style keeps 0.
            switch (lsSt.Type)
            {
                case LineStyle.SOLD:
                    iType = 0;
                    break;
                case LineStyle.DASH:
                    iType = 1;
                    break;
                case LineStyle.DOTT:
                    iType = 2;
                    break;
            }
            // The background mode is set to 1 for the duration of the stroking and restored
            // afterwards.
            int iOldMode = SetBkMode(hdc, 1);
            int oldPen;
            int color;
            color = EncViewer.ChartViewer.colorTemplate.GetColor(lsSt.ColorIndex);
            oldPen = SelectObject(hdc, CreatePen(iType, iWidth, color)); 
            int iIndex = 0;
            for (iIndex = 0; iIndex < lines.Length; iIndex++)
            {
                // Rings with fewer than two points cannot form a segment and are skipped.
                if (lines[iIndex].Length < 2)
                    continue;
                Polyline(hdc, lines[iIndex], lines[iIndex].Length);
            }
            SetBkMode(hdc, iOldMode);
            // Reselecting the old pen returns the pen created above, which is then deleted.
            DeleteObject(SelectObject(hdc, oldPen));
        }


        #endregion 各种绘制

        /// <summary>
        /// Empties DepareList, which this partial class keeps across calls.
        /// </summary>
        public void DepareClear()
        {
            DepareList.Clear();
        }
        #region 其它
        /// <summary>
        /// 判断当前点是否在多边形中
        /// </summary>
        /// <param name="areaLines"></param>
        /// <param name="pt"></param>
        /// <returns></returns>
        public bool PtInPolygon(Point[][] areaLines, Point pt)
        {
            // Rings are concatenated without the return points used by the fills, and the result
            // of PointInPolygon is read as a crossing count.
            List<Point> totalline;
            int i;
            int iNum = 0;
            if (areaLines.Length < 1) return false;
            totalline = new List<Point>();
            for (i = 0; i < areaLines.Length; i++)
            {
                if (areaLines[i].Length <= 0) continue;
                totalline.AddRange(areaLines[i]);
            }
            iNum = PointInPolygon(totalline.ToArray(), pt);
            // An odd count means inside; an even count, including 0, means outside.
            if (iNum % 2 == 1)
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Counts whether the segment p1-p2 crosses a ray running left from p0.
        /// </summary>
        private int GetCount(Point p0, Point p1, Point p2)
        {
            int iLeft, iRight, iTop, iBottom;
            double x;
            // Orders the endpoints into a bounding box so the tests below do not depend on segment
            // direction.
            if (p1.X > p2.X)
            {
                iLeft = p2.X; iRight = p1.X;
            }
            else
            {
                iLeft = p1.X; iRight = p2.X;
            }
            if (p1.Y > p2.Y)
            {
                iTop = p2.Y; iBottom = p1.Y;
            }
            else
            {
                iTop = p1.Y; iBottom = p2.Y;
            }
            if ((p0.Y < iTop) || (p0.Y > iBottom))
            {
                //点垂直方向不在线段内，则不相交
                return 0;
            }
            if (p0.X < iLeft)
            {
                //点在线段左侧，则不相交
                return 0;
            }
            // For a horizontal segment p0.Y equals its height here, and p0.X is at least iLeft, so
            // p0.X not beyond iRight puts the point on the segment.
            if (iTop == iBottom)
            {
                //水平线段：点落在线段上
                if (p0.X <= iRight)
                    return -1;
                return 0;
            }
            //求射线与线段的交点
            x = (p1.X + ((double)(p0.Y - p1.Y) * (p2.X - p1.X) / (p2.Y - p1.Y)));
            // A crossing to the right of p0 is not on the leftward ray.
            if (x > p0.X)
            {
                return 0;
            }
            if (x == p0.X)
            {
                //点落在线段上
                return -1;
            }
            //交点为线段上端点时不计
            if (p0.Y != iTop)
            {
                return 1;
            }
            return 0;
        }
        #endregion
    }
}
