using System.Drawing;

namespace Collector
{
    /// <summary>
    /// A point feature's screen position with its depth and station (soundings)
    /// </summary>
    public class DepthPoint
    {
        public Point pt;

        public float depth;

        public StationInfo station;
    }
}
