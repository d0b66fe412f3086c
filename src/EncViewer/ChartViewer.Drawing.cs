/*
 * Renders the viewer's visible charts in layers. Invalidate picks the on-screen charts into
 * showMap and at once repaints the background, the world map and the last finished chart image. It
 * then either starts DrawMapsProccess on a new thread or, if one is running, sets RestartDrawMap
 * so that thread starts over. The worker draws each chart through the sub-layers into the merger,
 * shows progress about every 300 ms, and finally stores the merged result in chartMapLayer along
 * with the view it was drawn at. showMapLock, ChartMapsLock and the layer DC locks guard the state
 * both threads share.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Runtime.CompilerServices;
using System.Threading;
using Collector;
using WindowsAPI;

namespace EncViewer
{
    public partial class ChartViewer : ChartLayer
    {
        #region Screen Drawing

        /// <summary>
        /// Runs on the worker thread started by Invalidate. The outer loop repeats the whole draw
        /// whenever RestartDrawMap is set during a pass, and leaves only after a pass that ends
        /// with no restart request.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected virtual void DrawMapsProccess()
        {
            processStatus = ProcessStatus.Processing;
            while (true)
            {
                // Cleared before the snapshot, so a request made by Invalidate after this point
                // causes another pass.
                RestartDrawMap = false;
                List<ChartMap> tempMaps = null;
                tempMaps = new List<ChartMap>();
                // The list is copied under the lock so Invalidate can rebuild showMap while this
                // pass works on its own copy.
                lock (showMapLock)
                {
                    tempMaps.AddRange(showMap);
                }

                for (int i = 0; i < subChartLayers.Length; i++)
                {
                    if (subChartLayers[i].Size != this.Size)
                        subChartLayers[i].Size = this.Size;
                    else
                        subChartLayers[i].Invalidate();
                }

                merger.TransparentColor = colorTemplate.BackgroundColor;
                if (merger.Size != this.Size)
                    merger.Size = this.Size;
                else
                    merger.Invalidate();

                labelText.Clear();

                //画背影地图
                lock (merger.LayerDCLock)
                {
                    if (ShowWorldMap)
                    {
                        worldMapLayer.Refresher(merger.LayerDC, Point.Empty, true);
                        if (!worldMapLayer.IsEmpty)
                            merger.IsEmpty = false;
                    }
                }

                int lastTick = Environment.TickCount;
                bool restart = false;
                // Charts are composited in showMap order, so later charts are drawn on top of
                // earlier ones.
                foreach (ChartMap map in tempMaps)
                {
                    // The lookup table and every sub-layer are reset for each chart before
                    // RefresherBitmap draws that chart into them.
                    lookupTable.DepareClear();
                    foreach (ChartLayer layer in subChartLayers)
                    {
                        layer.Invalidate();
                    }
                    RefresherBitmap(map);
                    foreach (ChartLayer layer in subChartLayers)
                    {
                        lock (merger.LayerDCLock)
                        {
                            layer.Refresher(merger.LayerDC, Point.Empty, true);
                            if (!layer.IsEmpty)
                                merger.IsEmpty = false;
                        }
                    }

                    //定时刷新显示
                    if (Environment.TickCount - lastTick > 300)
                    {
                        // Partial results reach the screen only when more than 300 ms have passed
                        // since the last update. For example, a chart finishing 350 ms after the
                        // previous update is shown at once, while one finishing at 250 ms waits
                        // for a later chart.
                        lastTick = Environment.TickCount;
                        lock (merger.LayerDCLock)
                        {
                            DrawOtherInfo(merger.LayerDC);
                        }
                        lock (LayerDCLock)
                        {
                            merger.Refresher(this.LayerDC, Point.Empty, true);
                            if (!merger.IsEmpty)
                                this.Refresh(false);
                        }
                        User32.PostMessage(Hwnd, 1280u, 0, 0);
                    }

                    // A restart request abandons the remaining charts, and the outer loop takes a
                    // fresh snapshot of showMap.
                    if (RestartDrawMap)
                    {
                        restart = true;
                        break;
                    }
                }
                if (restart) continue;

                // Labels gathered while drawing all charts are drawn once, on top of every chart.
                labelText.Draw(merger.LayerDC);
                if (RestartDrawMap) continue;

                if (chartMapLayer.Size != this.Size)
                    chartMapLayer.Size = this.Size;

                // The finished image is kept in chartMapLayer with the scale, centre and angle it
                // was drawn at. chartMapLayerFlag then lets Invalidate pass this image to
                // SetAreaMap.
                lock (((ChartLayer)chartMapLayer).LayerDCLock)
                {
                    merger.Refresher(chartMapLayer.LayerDC, Point.Empty, false);
                    if (!merger.IsEmpty)
                        chartMapLayer.IsEmpty = false;
                    chartMapLayer.Scale = coordinateLayer.CurrentScale;
                    chartMapLayer.CenterPoint = coordinateLayer.CurrentOrgPt;
                    chartMapLayer.Angle = coordinateLayer.CurrentAngle;
                    chartMapLayerFlag = true;
                }

                lock (merger.LayerDCLock)
                {
                    DrawOtherInfo(merger.LayerDC);
                }
                lock (LayerDCLock)
                {
                    merger.Refresher(this.LayerDC, Point.Empty, false);
                    this.Refresh(false);
                }
                User32.PostMessage(Hwnd, 1280u, 0, 0);

                // A request that arrives during the final copy also repeats the pass.
                if (RestartDrawMap) continue;
                break;
            }

            // Raised on the worker thread, not on the thread that called Invalidate.
            if (DrawCompleted != null)
                DrawCompleted(this, new EventArgs());

            // Charts that are off screen, or whose ShowScale times 16 is below the current scale,
            // drop their loaded data. For example, with a ShowScale of 50000, any scale above
            // 800000 releases it. Invalidate uses the same test to leave such charts out of
            // showMap.
            int currentScale = coordinateLayer.CurrentScale;
            lock (ChartMapsLock)
            {
                foreach (ChartMap m in ChartMaps)
                {
                    Point[] pts = new Point[5];
                    coordinateLayer.CoordToScreen(m.Rect.ToNorth, m.Rect.ToEast, out pts[0]);
                    coordinateLayer.CoordToScreen(m.Rect.ToNorth, m.Rect.ToWest, out pts[1]);
                    coordinateLayer.CoordToScreen(m.Rect.ToSouth, m.Rect.ToWest, out pts[2]);
                    coordinateLayer.CoordToScreen(m.Rect.ToSouth, m.Rect.ToEast, out pts[3]);
                    pts[4] = pts[0];
                    AreaClip.ClipPolygon(ref pts, this.ClientRectangle);
                    if (pts.Length <= 2 || currentScale > m.ShowScale * 16)
                    {
                        m.DataBlock = null;
                        m.dataFile = null;
                    }  
                }
            }
            // Set last, so Invalidate starts a new worker only after data release has finished.
            processStatus = ProcessStatus.Completed;
        }

        /// <summary>
        /// Draws the compass and the scale bar onto the given DC. The worker calls it with the
        /// merger DC and Invalidate with this layer's DC, each while holding the matching lock.
        /// </summary>
        protected void DrawOtherInfo(IntPtr hdc)
        {
            //绘制指南针
            symbolsLib.DrawSymbol(hdc, 178, new Point(45, 50), this.NorthOffset - this.CurrentAngle);

            // The scale bar is anchored 10 px in from the bottom-left corner, and its unit symbol
            // sits 5 px higher and 10 px further right.
            Point start = new Point(this.ClientRectangle.Left + 10, this.ClientRectangle.Bottom - 10);
            Point cnt = new Point(this.ClientRectangle.Left + 20, this.ClientRectangle.Bottom - 15);
            //设置线的长度
            double length = 0.030866666634877523;
            // GetScreenLength turns the fixed length into the bar length for the current view, so
            // the bar's drawn length follows the zoom.
            double lineLen = GetScreenLength(length);
            int y = this.ClientRectangle.Bottom - 10;//线的y坐标相对于显示界面的位置
            symbolsLib.ShowScalebar(hdc, start, coordinateLayer.CurrentScale, lineLen, y);

            // Symbol 425 is drawn for metre depths and 424 for every other depth unit.
            if (this.DepthUnit == DepthUnitType.Meters)
            {
                //绘制比例尺上面部分
                symbolsLib.DrawSymbol(hdc, 425, cnt);
            }
            else
            {
                //绘制比例尺上面部分
                symbolsLib.DrawSymbol(hdc, 424, cnt);
            }
        }

        #endregion

        /// <summary>
        /// Runs on the caller's thread. It rebuilds showMap, repaints what is available
        /// immediately, then starts or restarts the worker.
        /// </summary>
        public override void Invalidate()
        {
            lock (showMapLock)
            {
                List<ChartMap> tempMaps = new List<ChartMap>();
                showMap.Clear();
                int currentScale = coordinateLayer.CurrentScale;
                lock (ChartMapsLock)
                {
                    foreach (ChartMap m in ChartMaps)
                    {
                        Point[] pts = new Point[5];
                        coordinateLayer.CoordToScreen(m.Rect.ToNorth, m.Rect.ToEast, out pts[0]);
                        coordinateLayer.CoordToScreen(m.Rect.ToNorth, m.Rect.ToWest, out pts[1]);
                        coordinateLayer.CoordToScreen(m.Rect.ToSouth, m.Rect.ToWest, out pts[2]);
                        coordinateLayer.CoordToScreen(m.Rect.ToSouth, m.Rect.ToEast, out pts[3]);
                        pts[4] = pts[0];
                        AreaClip.ClipPolygon(ref pts, this.ClientRectangle);
                        // A chart is kept only when its clipped screen outline has more than two
                        // points and the current scale is at most 16 times its ShowScale.
                        if(pts.Length <= 2) continue;
                        if (currentScale > m.ShowScale * 16) continue;
                        // When a chart covers the whole client area, the charts collected so far
                        // move to tempMaps and are dropped, and after the loop only the first of
                        // them is put back at the front. For example, A and D partial, then B
                        // covering, gives [A, B]. A, then B covering, then C covering, gives [B,
                        // C].
                        if (AreaClip.IsCoverRect(pts, this.ClientRectangle))
                        {
                            tempMaps.Clear();
                            tempMaps.AddRange(showMap);
                            showMap.Clear();
                        }
                        showMap.Add(m);
                    }
                }
                if (tempMaps.Count > 0) 
                    showMap.Insert(0, tempMaps[0]);
            }

            lock (LayerDCLock)
            {
                int bkColor = ColorTranslator.ToWin32(colorTemplate.BackgroundColor);

                //清除背景色
                RECT rc = new RECT();
                rc.Top = 0;
                rc.Left = 0;
                rc.Right = this.Size.Width;
                rc.Bottom = this.Size.Height;
                // The background is filled with a GDI brush that is deleted straight after use.
                int bkBrush = GDI.CreateSolidBrush(bkColor);
                GDI.FillRect(LayerDC, ref rc, bkBrush);
                GDI.DeleteObject(bkBrush);

                //画背影地图
                if (ShowWorldMap)
                {
                    lock (worldMapLayer.LayerDCLock)
                    {
                        worldMapLayer.Invalidate();
                        RefresherBitmap(worldMapInfo);
                    }
                    worldMapLayer.Refresher(this.LayerDC, new Point(0, 0), true);
                }

                //图片切换
                if (chartMapLayerFlag)
                {
                    // After the first completed worker pass, each Invalidate passes the last
                    // merged chart image, drawn at its recorded view, to SetAreaMap.
                    coordinateLayer.SetAreaMap(this, chartMapLayer, chartMapLayer);
                }

                DrawOtherInfo(LayerDC);

                //刷新显示
                this.Refresh(false);
            }

            // An idle worker is started only when there are charts to draw. A running one is told
            // to start over with the new showMap instead of starting a second thread.
            if (processStatus == ProcessStatus.Completed)
            {
                if (showMap.Count > 0)
                {
                    processStatus = ProcessStatus.Processing;
                    processThread = new Thread(new ThreadStart(DrawMapsProccess));
                    // The new thread inherits the caller's culture and UI culture.
                    processThread.CurrentCulture = Thread.CurrentThread.CurrentCulture;
                    processThread.CurrentUICulture = Thread.CurrentThread.CurrentUICulture;
                    processThread.Start();
                }
            }
            else
            {
                RestartDrawMap = true;
            }   
        }

        public override void Dispose()
        {
            // The lists are emptied under their own locks first. The layers the worker writes to
            // are then disposed while holding this layer's DC lock.
            lock (ChartMapsLock)
            {
                ChartMaps.Clear();
            }
            lock (showMapLock)
            {
                showMap.Clear();
            }
            lock (LayerDCLock)
            {
                for (int i = 0; i < subChartLayers.Length; i++)
                {
                    subChartLayers[i].Dispose();
                }
                merger.Dispose();
                chartMapLayer.Dispose();
            }
            symbolsLib.Dispose();
            patternsLib.Dispose();
            worldMapLayer.Dispose();
            base.Dispose();
        }

        public override void Resize(Size size)
        {
            // The world map layer is resized before the base resize.
            worldMapLayer.Size = size;
            base.Resize(size);
        }
    }
}
