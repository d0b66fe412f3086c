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
                return m_CoordinateLayer.CurrentScale;
            }
            set
            {
                m_CoordinateLayer.CurrentScale = value;
            }
        }

        /// <summary>
        /// 视图的旋转角度
        /// </summary>
        public double CurrentAngle
        {
            get
            {
                return m_CoordinateLayer.CurrentAngle;
            }
            set
            {
                m_CoordinateLayer.CurrentAngle = value;
            }
        }

        /// <summary>
        /// 视图的原点坐标
        /// </summary>
        public PointXY CurrentOrgPt
        {
            get
            {
                return m_CoordinateLayer.CurrentOrgPt;
            }
            set
            {
                m_CoordinateLayer.CurrentOrgPt = value;
            }
        }

        /// <summary>
        /// 更新当前视图内容
        /// </summary>
        private void UpdateView()
        {
            //检查
            if (this.CurrentScale > _Options.ViewScaleTH)
                this.CurrentScale = _Options.ViewScaleTH;

            _Options.Update(CurrentScale, _Options.Colormode);

            this.Clear();
            m_LabelText.Clear();

            m_DepareLookupTable.DepareClear();

            lock (_Maps)
            {
                m_SortedMaps.Clear();

                foreach (ChartMap chartMap in _Maps)
                {
                    if (chartMap.IntersectsScreen(this))
                        m_SortedMaps.Add(chartMap);     //近似
                }

                m_SortedMaps.Sort();

                foreach (ChartMap chartMap in m_SortedMaps)
                    DrawMap(chartMap);
            }
        }

        /// <summary>
        /// 显示到兼容设备
        /// </summary>
        /// <param name="pDC">兼容设备句柄</param>
        public void ShowMap(IntPtr pDC)
        {
            if (this.IsNull)
                return;

            CopyTo(pDC);
        }
    }
}
