namespace Collector
{
    /// <summary>
    /// A chart cell as the host hands it to ChartViewer.CurrentMaps
    /// </summary>
    public class MapInfo
    {
        public bool IsShow = true;

        public string DataFileName;

        public string EditionNumber;

        public string UpdateNumber;

        public AreaRect ShowRect;

        public int Scale;

        public string Agency;

        public string VerticalDatum;

        public byte[] UserID;
    }
}
