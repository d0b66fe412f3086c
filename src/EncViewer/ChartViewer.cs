/*
 * Exposes the view's scale, rotation angle and origin by passing reads and writes straight to the
 * coordinate layer, and draws charts: UpdateView copies ChartMaps into showMap under ChartMapsLock
 * and draws each one, while ShowMap hands a device handle to Refresher unless the viewer is empty.
 */
using System;

using BinaryFile;
using Collector;
using Simias.Encryption;

using Library;
using MapLib.Properties;

namespace EncViewer
{
    /// <summary>
    /// 地图显示器类
    /// </summary>
    public partial class ChartViewer : ChartLayer
    {
        /// <summary>
        /// 视图的缩放级别
        /// </summary>
        public int CurrentScale
        {
            get
            {
                return coordinateLayer.CurrentScale;
            }
            set
            {
                coordinateLayer.CurrentScale = value;
            }
        }

        /// <summary>
        /// 视图的旋转角度
        /// </summary>
        public double CurrentAngle
        {
            get
            {
                return coordinateLayer.CurrentAngle;
            }
            set
            {
                coordinateLayer.CurrentAngle = value;
            }
        }

        /// <summary>
        /// 视图的原点坐标
        /// </summary>
        public PointXY CurrentOrgPt
        {
            get
            {
                return coordinateLayer.CurrentOrgPt;
            }
            set
            {
                coordinateLayer.CurrentOrgPt = value;
            }
        }

        /// <summary>
        /// 更新当前视图内容
        /// </summary>
        private void UpdateView()
        {
            //检查


            base.Invalidate();
            // Labels and lookup entries left from the previous draw are cleared before any map is
            // redrawn.
            labelText.Clear();

            lookupTable.DepareClear();

            // Other code taking ChartMapsLock cannot change ChartMaps while it is copied and
            // drawn.
            lock (ChartMapsLock)
            {
                showMap.Clear();

                foreach (ChartMap chartMap in ChartMaps)
                {
                        // Every map is added unfiltered, so showMap becomes a full copy of
                        // ChartMaps.
                        showMap.Add(chartMap);     //近似
                }


                foreach (ChartMap chartMap in showMap)
                    DrawMap(chartMap);
            }
        }

        /// <summary>
        /// 显示到兼容设备
        /// </summary>
        /// <param name="pDC">兼容设备句柄</param>
        public void ShowMap(IntPtr pDC)
        {
            // An empty viewer returns before Refresher, so nothing is drawn to the device.
            if (this.IsEmpty)
                return;

            Refresher(pDC, System.Drawing.Point.Empty, false);
        }
    }
}
