/*
 * Describes one feature by offset, two lookup indices, show scale and rectangle, data and station.
 */
namespace EncViewer
{
	public class Feature
	{
		public int DataOffset;

		public short LookupTableIndex1;

		public short LookupTableIndex2;

		public int ShowScale;

		public Collector.AreaRect ShowRect;

		public FeatureData Data;

		public Collector.StationInfo station;
	}
}
