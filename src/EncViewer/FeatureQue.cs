/*
 * Bundles a feature's code, type, attributes, untyped point array and show rectangle.
 */
using System;

namespace EncViewer
{
	public class FeatureQue
	{
		public int Code;

		public Collector.FeatureType Type;

		public Collector.FeatureAttribute[] attr;

		public Array vectorPoints;

		public Collector.AreaRect ShowRect;
	}
}
