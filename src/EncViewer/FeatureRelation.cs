/*
 * Refers to a related feature by index, with a relation value and comment.
 */
namespace EncViewer
{
	public class FeatureRelation
	{
		public int FeatureIndx;

		public Collector.Relation RelationShip;

		public string Comment;
	}
}
