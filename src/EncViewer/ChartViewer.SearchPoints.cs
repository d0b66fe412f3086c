/*
 * Collects chart feature geometry as point arrays and turns a screen click into a search polygon.
 * The line and area methods walk a feature's pointers into the map's vector array. Each edge is
 * loaded through ReadVector when its points are still null, then framed by its start and end node
 * points, and reversed when its orientation is 2. The area method also splits the chained edges
 * into rings by tracking the node where each ring began. SearchFeature converts a small pixel
 * square around a screen point into coordinates and passes it to Search in line mode.
 */
using System;
using System.Drawing;
using System.Runtime.CompilerServices;
using System.Collections.Generic;

using S63Lib;
using Collector;

using WindowsAPI;

namespace EncViewer
{
    public partial class ChartViewer : ChartLayer  
	{
		/// <summary>
		/// Joins every edge of a line feature into one array in pointer order. Pointers whose
		/// LinkIndex falls outside the vector array are skipped, so the result can be empty. Shared
		/// nodes between consecutive edges are not merged, so they appear twice.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		protected Vector2DPoint[] GetLineFeaturePointsEx(ChartMap map, Feature feature)
		{
			List<Vector2DPoint> pointList = new List<Vector2DPoint>();

            FeaturePointer[] pointerArray = feature.Data.PointerArray;

            for (int i = 0; i < pointerArray.Length; i ++)
            {
                FeaturePointer pointer = pointerArray[i];

				//----
				if (pointer.LinkIndex < 0 || pointer.LinkIndex >= map.DataBlock.VectorArray.Length) continue;
				Vector vector_ = map.DataBlock.VectorArray[pointer.LinkIndex];

				// Each edge is built as start node point, interior points, then end node point. A
				// node index outside the vector array simply leaves that endpoint out.
				List<Vector2DPoint> segmentPoints = new List<Vector2DPoint>();

				if (vector_.StartPointIndex >= 0 && vector_.StartPointIndex < map.DataBlock.VectorArray.Length)
				{
                    Vector startVector = map.DataBlock.VectorArray[vector_.StartPointIndex];

                    if (startVector.V2DPointArray == null)
					{
						// The read position is the sum of three offsets; for example, 1000 + 200 +
						// 40 reads at 1240. The next line expects ReadVector to have filled
						// V2DPointArray.
						ReadVector(map, startVector, map.DataBlockStartPos + map.DataBlock.VectorDataOffset + startVector.DataOffset);
					}

					segmentPoints.Add(startVector.V2DPointArray[0]);
				}

				//----
				if (vector_.V2DPointArray == null)
				{
					ReadVector(map, vector_, map.DataBlockStartPos + map.DataBlock.VectorDataOffset + vector_.DataOffset);
				}

                segmentPoints.AddRange(vector_.V2DPointArray);

				if (vector_.EndPointIndex >= 0 && vector_.EndPointIndex < map.DataBlock.VectorArray.Length)
				{
                    Vector endVector = map.DataBlock.VectorArray[vector_.EndPointIndex];

                    if (endVector.V2DPointArray == null)
					{
						ReadVector(map, endVector, map.DataBlockStartPos + map.DataBlock.VectorDataOffset + endVector.DataOffset);
					}

					segmentPoints.Add(endVector.V2DPointArray[0]);
				}

                //----
				if (pointer.Ornt == 2)
				{
					// Reversing covers both node points too, so the edge runs from its end node to
					// its start node.
					segmentPoints.Reverse();
				}

                pointList.AddRange(segmentPoints);
			}

			return pointList.ToArray();
        }

		/// <summary>
		/// Same edge assembly as the line method, but the edges are grouped into closed rings, with
		/// one array per ring.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		protected Vector2DPoint[][] GetAreaFeaturePointsEx(ChartMap map, Feature feature)
		{
			// Points of a ring that is still open when the pointers run out are not added to the
			// result.
			List<Vector2DPoint[]> result = new List<Vector2DPoint[]>();
			List<Vector2DPoint> pointList = new List<Vector2DPoint>();

			// j holds the node where the current ring began, or -1 when no ring is open.
			int j = -1;

            FeaturePointer[] pointerArray = feature.Data.PointerArray;

			for (int i = 0; i < pointerArray.Length; i ++)
			{
                FeaturePointer pointer = pointerArray[i];
				
				//----
				if (pointer.LinkIndex < 0 || pointer.LinkIndex >= map.DataBlock.VectorArray.Length) continue;
				Vector vector_ = map.DataBlock.VectorArray[pointer.LinkIndex];

				List<Vector2DPoint> segmentPoints = new List<Vector2DPoint>();

				if (vector_.StartPointIndex >= 0 && vector_.StartPointIndex < map.DataBlock.VectorArray.Length)
				{
                    Vector startVector = map.DataBlock.VectorArray[vector_.StartPointIndex];

                    if (startVector.V2DPointArray == null)
					{
						ReadVector(map, startVector, map.DataBlockStartPos + map.DataBlock.VectorDataOffset + startVector.DataOffset);
					}

					segmentPoints.Add(startVector.V2DPointArray[0]);
				}

                //----
				if (vector_.V2DPointArray == null)
				{
	                ReadVector(map, vector_, map.DataBlockStartPos + map.DataBlock.VectorDataOffset + vector_.DataOffset);
				}

				segmentPoints.AddRange(vector_.V2DPointArray);
				
	            if (vector_.EndPointIndex >= 0 && vector_.EndPointIndex < map.DataBlock.VectorArray.Length)
                {
                    Vector endVector = map.DataBlock.VectorArray[vector_.EndPointIndex];

                    if (endVector.V2DPointArray == null)
					{
						ReadVector(map, endVector, map.DataBlockStartPos + map.DataBlock.VectorDataOffset + endVector.DataOffset);
					}

					segmentPoints.Add(endVector.V2DPointArray[0]);
				}
				
				//----
				if (pointer.Ornt == 2)
				{
					segmentPoints.Reverse();
					pointList.AddRange(segmentPoints);

					// A reversed edge is travelled from its EndPointIndex, so that node starts the
					// ring, and the ring closes when the edge finishes at its StartPointIndex.
					if (j < 0)
					{
						j = vector_.EndPointIndex;
					}

					if (j == vector_.StartPointIndex)
					{
						Vector2DPoint[] ring = pointList.ToArray();
						if (ring.Length > 0)
						{
							result.Add(ring);
						}
						pointList.Clear();
						j = -1;
					}
				}
				else
				{
					pointList.AddRange(segmentPoints);

					if (j < 0)
					{
						j = vector_.StartPointIndex;
					}

					// For example, forward edges n1→n2, n2→n3 and n3→n1 set j to n1 on the first
					// edge. The third edge ends at n1, so the ring of all three edges is stored
					// and j resets.
					if (j == vector_.EndPointIndex)
					{
						Vector2DPoint[] ring = pointList.ToArray();
						if (ring.Length > 0)
						{
							result.Add(ring);
						}
						pointList.Clear();
						j = -1;
					}
				}
			}

			//----
			return result.ToArray();
        }

        /// <summary>
        /// With halfSize 5, a click at (100,100) gives the corners (95,95), (105,95), (105,105) and
        /// (95,105), which form a 10-pixel square.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
		public MapQue[] SearchFeature(Point searchPt)
		{
			const int POINT_COUNT = 5;

			int halfSize = 5;
			Vector2DPoint[] pointArray_;

			//----
			pointArray_ = new Vector2DPoint[POINT_COUNT];
			pointArray_[0] = new Vector2DPoint();
			// ScreenToCoord writes B and L into the new point through ref.
			coordinateLayer.ScreenToCoord(new Point(searchPt.X - halfSize, searchPt.Y - halfSize), ref pointArray_[0].B, ref pointArray_[0].L);
			pointArray_[1] = new Vector2DPoint();
			coordinateLayer.ScreenToCoord(new Point(searchPt.X + halfSize, searchPt.Y - halfSize), ref pointArray_[1].B, ref pointArray_[1].L);
			pointArray_[2] = new Vector2DPoint();
			coordinateLayer.ScreenToCoord(new Point(searchPt.X + halfSize, searchPt.Y + halfSize), ref pointArray_[2].B, ref pointArray_[2].L);
			pointArray_[3] = new Vector2DPoint();
			coordinateLayer.ScreenToCoord(new Point(searchPt.X - halfSize, searchPt.Y + halfSize), ref pointArray_[3].B, ref pointArray_[3].L);
			// The fifth entry repeats the first corner so the polygon is closed.
			pointArray_[4] = pointArray_[0];

			//----
			return Search(pointArray_, SearchFeatureMode.Line, true);
		}
	}
}
