namespace Collector
{
    /// <summary>
    /// The water level station of a sounding: region and mileage along the waterway
    /// </summary>
    public class StationInfo
    {
        public byte region;

        public short StationMileage;
    }
}
