using System.Collections.Generic;

namespace Collector
{
    /// <summary>
    /// Water levels of the stations the soundings are reduced to (the NewDepth option)
    /// </summary>
    public class CalculationDepth
    {
        /// <summary>
        /// Water level above chart datum in metres, by station region and mileage; the host fills it
        /// </summary>
        public readonly Dictionary<(byte, short), double> StationLevels = new Dictionary<(byte, short), double>();

        /// <summary>
        /// The water level at the sounding's station, NaN where the station has none
        /// </summary>
        public double CalulateDepth(StationInfo station, bool addLevel)
        {
            double level;
            if (station != null && StationLevels.TryGetValue((station.region, station.StationMileage), out level))
                return level;

            return double.NaN;
        }
    }
}
