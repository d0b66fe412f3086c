/*
 * Partial members of the chart viewer that draw a latitude and longitude grid and decide whether
 * chart features are shown. DrawGrid asks GetGridPitch for a spacing based on a quarter of the
 * visible span, then draws dotted lines through coordinateLayer's screen and coordinate
 * conversions. IsShowed filters feature group codes by display mode, ChartShowStandard and the
 * Chartgroup flags. GetAttributeValue finds a feature attribute by its code, and IsInPeriod uses
 * it to test whether today falls inside the yearly month-day window stored in attributes 86 and
 * 85.
 */
using Microsoft.VisualBasic;
using Microsoft.VisualBasic.CompilerServices;
using System;
using System.Drawing;
using System.Runtime.CompilerServices;

namespace EncViewer
{
    public partial class ChartViewer : Collector.ChartLayer
    {
        // 表示範囲の幅(度)からグリッド線の間隔(度)を求めます
        [MethodImpl(MethodImplOptions.NoInlining)]
        private double GetGridPitch(double range)
        {
            // Spans of one degree or more snap down to the largest whole-degree step they reach.
            // For example, 30 gives 25 and 200 gives 75.
            if (range >= 75.0)
                return 75;
            else if (range >= 50.0)
                return 50;
            else if (range >= 25.0)
                return 25;
            else if (range >= 10.0)
                return 10;
            else if (range >= 5.0)
                return 5;
            else if (range >= 2.0)
                return 2;
            else if (range >= 1.0)
                return 1;
            else
            {
                // Below one degree, each pass multiplies the span by 60 and tries steps of 30, 15,
                // 10, 5, 2 and 1 at that finer unit. A step is returned once it fits. For example,
                // 0.1 becomes 6 on the first pass, which gives 5/60, about 0.0833 degrees.
                int power = 1;
                for (; power < 5; power++)
                {
                    range *= 60;
                    if (range >= 30.0)
                        return 30 / Math.Pow(60, power);
                    else if (range >= 15.0)
                        return 15 / Math.Pow(60, power);
                    else if (range >= 10.0)
                        return 10 / Math.Pow(60, power);
                    else if (range >= 5.0)
                        return 5 / Math.Pow(60, power);
                    else if (range >= 2.0)
                        return 2 / Math.Pow(60, power);
                    else if (range >= 1.0)
                        return 1 / Math.Pow(60, power);
                }
                return range;
            }
        }

        // ** 関数群 & サブルーチン群
        // =======================================================================

        // 緯度線・経度線を描画します
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void DrawGrid(System.IntPtr hdc, int lineColor, int textColor, int backColor)
        {
            System.Drawing.Rectangle rect;
            double topLat = 0, leftLon = 0, bottomLat = 0, rightLon = 0;
            System.Drawing.Point startPoint, endPoint;
            double start, pitch;
            int count;
            double lat, lon;
            WindowsAPI.RECT latRect, lonRect;
            int oldBkMode, font, oldFont, pen, oldPen;

            // 回転表示中は描画しない
            if (Math.Round(coordinateLayer.CurrentAngle, 6) != 0.0)
                return;

            // The top-left corner gives topLat and leftLon, and the bottom-right corner gives
            // bottomLat and rightLon. These are the bounds both loops below clip against.
            rect = ClientRectangle;
            coordinateLayer.ScreenToCoord(new System.Drawing.Point(rect.Left, rect.Top), ref topLat, ref leftLon);
            coordinateLayer.ScreenToCoord(new System.Drawing.Point(rect.Right, rect.Bottom), ref bottomLat, ref rightLon);
            startPoint = default(System.Drawing.Point);
            endPoint = default(System.Drawing.Point);

            // In GDI, mode 1 is TRANSPARENT and pen style 2 is PS_DOT, so lines are dotted. The
            // font is 12 units high with normal weight 400.
            oldBkMode = WindowsAPI.GDI.SetBkMode(hdc, 1);
            font = WindowsAPI.GDI.CreateFont(12, 0, 0, 0, 400, 0, 0, 0, 0, 0, 0, 0, 32, "");
            // The previously selected objects are kept so they can be put back into the DC before
            // the created font and pen are deleted at the end.
            oldFont = WindowsAPI.GDI.SelectObject(hdc, font);
            pen = WindowsAPI.GDI.CreatePen(2, 0, lineColor);
            oldPen = WindowsAPI.GDI.SelectObject(hdc, pen);

            // 緯度線
            pitch = GetGridPitch((topLat - bottomLat) / 4);
            // Casting to int truncates toward zero, which snaps start to a whole multiple of
            // pitch. For example, bottomLat 34.3 with pitch 0.25 gives (int)137.2 = 137, so start
            // is 34.25. The loop is capped at 50 lines.
            start = (int)(bottomLat / pitch) * pitch;
            for (count = 0; count < 50; count++)
            {
                lat = start + count * pitch;
                // Values below the view or below -90 are skipped. The first value above the view
                // or above 90 ends the loop, because later values only grow.
                if (lat < bottomLat || lat < -90.0)
                    continue;
                if (lat > topLat || lat > 90.0)
                    break;

                // The line starts where the latitude meets the left edge and runs horizontally to
                // the right edge of the client rectangle.
                coordinateLayer.CoordToScreen(lat, leftLon, out startPoint);
                endPoint.Y = startPoint.Y;
                endPoint.X = rect.Right;
                WindowsAPI.GDI.MoveTo(hdc, startPoint.X, startPoint.Y);
                WindowsAPI.GDI.LineTo(hdc, endPoint.X, endPoint.Y);

                // 線の上にラベルを表示
                latRect = default(WindowsAPI.RECT);
                latRect.Top = startPoint.Y - 18;
                latRect.Left = startPoint.X + 2;
                latRect.Bottom = startPoint.Y;
                latRect.Right = endPoint.X - 2;
            }

            // 経度線
            pitch = GetGridPitch((rightLon - leftLon) / 4);
            // Same snapping as for latitude, applied to leftLon with a pitch from a quarter of the
            // horizontal span. Bounds are clipped to plus or minus 180.
            start = (int)(leftLon / pitch) * pitch;
            for (count = 0; count < 50; count++)
            {
                lon = start + count * pitch;
                if (lon < leftLon || lon < -180.0)
                    continue;
                if (lon > rightLon || lon > 180.0)
                    break;

                // Each meridian runs from its point on the top edge straight down to the bottom of
                // the client rectangle.
                coordinateLayer.CoordToScreen(topLat, lon, out startPoint);
                endPoint.Y = rect.Bottom;
                endPoint.X = startPoint.X;
                WindowsAPI.GDI.MoveTo(hdc, startPoint.X, startPoint.Y);
                WindowsAPI.GDI.LineTo(hdc, endPoint.X, endPoint.Y);

                // 線の右側にラベルを表示
                lonRect = default(WindowsAPI.RECT);
                lonRect.Top = startPoint.Y + 5;
                lonRect.Left = startPoint.X + 2;
                lonRect.Bottom = startPoint.Y + 20;
                lonRect.Right = startPoint.X + 100;
            }

            // The DC's previous state is restored first, so the font and pen are no longer
            // selected when they are deleted.
            WindowsAPI.GDI.SetBkMode(hdc, oldBkMode);
            WindowsAPI.GDI.SelectObject(hdc, oldFont);
            WindowsAPI.GDI.SelectObject(hdc, oldPen);
            WindowsAPI.GDI.DeleteObject(font);
            WindowsAPI.GDI.DeleteObject(pen);
        }

        // 縮尺と距離の変換関数です
        [MethodImpl(MethodImplOptions.NoInlining)]
        public double GetScreenLength(double value)
        {
            // The value is multiplied by 108000 (60 * 60 * 30) before coordinateLayer converts it.
            // For example, 0.001 becomes 108 before conversion.
            return coordinateLayer.ToScreenLength(value * 60 * 60 * 30);
        }

        // グループ表示チェック
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected bool IsShowed(
            Collector.DisplayMode mode,
            int groupCode
        )
        {
            // Group 34050 is shown in every mode. It is tested first, so the 34010–34070 range
            // further down never sees it.
            if (groupCode == 34050)
            {
                return true;
            }
            else if (mode == Collector.DisplayMode.NONE)
            {
                return false;
            }
            else if (mode == Collector.DisplayMode.Base)
            {
                return true;
            }
            else if (mode == Collector.DisplayMode.Standard)
            {
                // In Standard mode, a BASE setting hides every group. Otherwise each listed code
                // range follows its own Chartgroup flag.
                if (ChartShowStandard == Collector.ShowStandard.BASE)
                {
                    return false;
                }
                else if (groupCode == 21010)
                {
                    return Chartgroup.UnknowObj;
                }
                else if (groupCode >= 21020 && groupCode <= 21060)
                {
                    return Chartgroup.DataCover;
                }
                else if (groupCode >= 22010 && groupCode <= 22260)
                {
                    return Chartgroup.LandFeatures;
                }
                else if (groupCode == 23010)
                {
                    return Chartgroup.LessSafeyContour;
                }
                else if (groupCode >= 23020 && groupCode <= 24010)
                {
                    return Chartgroup.WaterFeature;
                }
                else if (groupCode >= 25010 && groupCode <= 25040)
                {
                    return Chartgroup.TraficRoute;
                }
                else if (groupCode >= 26010 && groupCode <= 26050)
                {
                    return Chartgroup.CautionaryArea;
                }
                else if (groupCode >= 26210 && groupCode <= 26270)
                {
                    return Chartgroup.InfomationArea;
                }
                else if (groupCode == 27070)
                {
                    return Chartgroup.LightAndBeacons;
                }
                else if (groupCode >= 27010 && groupCode <= 27050)
                {
                    return Chartgroup.LightAndBeacons;
                }
                else if (groupCode == 27080)
                {
                    return Chartgroup.FogSignal;
                }
                else if (groupCode >= 28010 && groupCode <= 28020)
                {
                    return Chartgroup.Services;
                }
                else
                {
                    // Standard-mode codes outside every listed range are shown.
                    return true;
                }
            }
            else if (mode == Collector.DisplayMode.Other)
            {
                // Groups in Other mode are only considered when ChartShowStandard is ALL.
                if (ChartShowStandard != Collector.ShowStandard.ALL)
                {
                    return false;
                }
                else if (groupCode >= 32010 && groupCode <= 32460)
                {
                    return Chartgroup.LandFeatures;
                }
                else if (groupCode >= 38010 && groupCode <= 38210)
                {
                    return Chartgroup.Services;
                }
                else if (groupCode >= 31010 && groupCode < 31070)
                {
                    // This range excludes 31070 itself. Code 31080 is handled separately, and
                    // 31070 falls through to the default of true.
                    return Chartgroup.ChartData;
                }
                else if (groupCode == 33010)
                {
                    return Chartgroup.Soundings;
                }
                else if (groupCode >= 34010 && groupCode <= 34070)
                {
                    return Chartgroup.SeabedAnObstructions;
                }
                else if (groupCode >= 33020 && groupCode <= 33060)
                {
                    return Chartgroup.DepthAndCurrents;
                }
                else if (groupCode == 31080)
                {
                    return Chartgroup.DepthAndCurrents;
                }
                else
                {
                    // Other-mode codes outside every listed range are shown.
                    return true;
                }
            }
            else
            {
                // Any mode that is not NONE, Base, Standard or Other hides everything except group
                // 34050.
                return false;
            }
        }

        // 属性コードを元に属性値を取得
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected string GetAttributeValue(short code, Collector.FeatureAttribute[] attrs)
        {
            // The first attribute with a matching code wins, so duplicates after it are ignored. A
            // null array throws when foreach starts.
            foreach (var attribute in attrs)
            {
                if (attribute.Code == code)
                {
                    return attribute.Value;
                }
            }

            // An empty string means no attribute had the code. Callers treat that as absent.
            return string.Empty;
        }

        // 属性一覧から期間の開始日(86)・終了日(85)を取得し
        // 本日が期間外であれば使用しない
        [MethodImpl(MethodImplOptions.NoInlining)]
        private bool IsInPeriod(Collector.FeatureAttribute[] attributes)
        {
            // Attribute 86 holds the start of the period and attribute 85 holds its end.
            string start = GetAttributeValue(86, attributes), end = GetAttributeValue(85, attributes);
            // Dropping the time of day keeps the comparisons inclusive on both boundary days.
            DateTime today = DateTime.Now.Date;
            // If either bound is missing, the feature is treated as always in period.
            if (start == string.Empty || end == string.Empty)
                return true;
            try
            {
                // Only the last four characters are read, as month then day, and both dates are
                // placed in the current year. A value ending in 0315 becomes March 15 of this
                // year.
                DateTime startDate = new DateTime(DateTime.Now.Year, Conversions.ToInteger(start.Substring(start.Length - 4, 2)), Conversions.ToInteger(start.Substring(start.Length - 2, 2)));
                DateTime endDate = new DateTime(DateTime.Now.Year, Conversions.ToInteger(end.Substring(end.Length - 4, 2)), Conversions.ToInteger(end.Substring(end.Length - 2, 2)));
                // When start is after end, the window wraps past year end. For example, start 1201
                // and end 0131 accept any day from December 1 onward or up to January 31.
                if (startDate <= endDate ? today >= startDate && today <= endDate : today >= startDate || today <= endDate)
                    return true;
            }
            catch
            {
                // Strings shorter than four characters, non-numeric digits, or impossible dates
                // such as 0230 throw here and make the feature count as out of period.
                return false;
            }

            return false;
        }
    }
}
