namespace Collector
{
    /// <summary>
    /// The display groups a mariner can switch off (S-52 viewing groups of the Standard and Other categories)
    /// </summary>
    public class ChartGroup
    {
        public bool UnknowObj = true;
        public bool DataCover = true;
        public bool LandFeatures = true;
        public bool LessSafeyContour = true;
        public bool WaterFeature = true;
        public bool TraficRoute = true;
        public bool CautionaryArea = true;
        public bool InfomationArea = true;
        public bool LightAndBeacons = true;
        public bool FogSignal = true;
        public bool Services = true;
        public bool ChartData = true;
        public bool Soundings = true;
        public bool SeabedAnObstructions = true;
        public bool DepthAndCurrents = true;
    }
}
