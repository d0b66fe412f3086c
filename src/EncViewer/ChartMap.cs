/*
 * Plain holder for a chart's bounds, scale, data block, binary file and identifying fields.
 */
namespace EncViewer
{
	public class ChartMap
	{
		public Collector.AreaRect Rect;

		public int ShowScale;

		public DataBlockInfo DataBlock;

		public BinaryFile.CBinaryFile dataFile;

		public int DataBlockStartPos;

		/// <summary>
		/// Starts empty, unlike Agency and VerticalDatum, which start null.
		/// </summary>
		public string filePath = "";

		public string EDTN = "";

		public string UDTN = "";

		public byte[] UserID;

		public string Agency;

		public string VerticalDatum;

		public object Tag;
	}
}
