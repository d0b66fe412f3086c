namespace Collector
{
    /// <summary>
    /// A sounding: position, depth H in metres and the station it is reduced to
    /// </summary>
    public class Vector3DPoint : Vector2DPoint
    {
        public double H;

        public StationInfo Station;
    }
}
