/*
 * Holds a feature's type, code and center point, plus its pointer, attribute and relation arrays.
 */
namespace EncViewer
{
	public class FeatureData
	{
		public Collector.FeatureType Type;

		public short Code;

		public Collector.Vector2DPoint CenterPoint = new Collector.Vector2DPoint();

		public FeaturePointer[] PointerArray;

		public Collector.FeatureAttribute[] AttributeArray;

		public FeatureRelation[] RelationArray;
	}
}
