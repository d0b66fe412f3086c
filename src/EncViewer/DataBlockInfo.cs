/*
 * Pairs vector and feature offsets with their parsed vector and feature arrays.
 */
namespace EncViewer
{
	public class DataBlockInfo
	{
		public int VectorDataOffset;

		public int FeatureDataOffset;

		public Vector[] VectorArray;

		public Feature[] FeatureArray;
	}
}
