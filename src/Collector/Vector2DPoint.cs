namespace Collector
{
    /// <summary>
    /// A chart position: latitude B and longitude L in degrees
    /// </summary>
    public class Vector2DPoint
    {
        public double B;

        public double L;

        public Vector2DPoint()
        {
        }

        public Vector2DPoint(double b, double l)
        {
            B = b;
            L = l;
        }
    }
}
