using System;
using System.Drawing;

namespace Collector
{
    /// <summary>
    /// A layer holding the last complete chart picture and the view it was drawn at
    /// </summary>
    public class ChartMapLayer : ChartLayer
    {
        public int Scale;

        public PointXY CenterPoint;

        public double Angle;

        public ChartMapLayer(IntPtr hwnd, Size size)
            : base(hwnd, size)
        {
        }
    }
}
