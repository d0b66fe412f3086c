/*
 * Stores one vector's offset, start and end point indices, 2D and 3D points, Drawing points and
 * station.
 */
using System.Drawing;

namespace EncViewer
{
	public class Vector
	{
		public int DataOffset;

		public int StartPointIndex;

		public int EndPointIndex;

		public Collector.Vector2DPoint[] V2DPointArray;

		public Collector.Vector3DPoint[] V3DPointArray;

		public Point[] ScreanPoints;

		public Collector.StationInfo station;
	}
}
