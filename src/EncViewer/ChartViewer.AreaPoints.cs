/*
 * Builds closed screen-space polygons for an area feature by chaining the edge vectors it points
 * to. Each referenced vector is converted once into screen points (start node, thinned interior
 * points, end node) and cached on the vector. The pointers are then walked in order, appending
 * each edge forward or reversed to an open ring. A ring is emitted when the edge's far node has
 * the same coordinates as the node the ring began at.
 */
using System;
using System.Collections.Generic;
using System.Drawing;

using Collector;

namespace EncViewer
{
	public partial class ChartViewer : Collector.ChartLayer
	{
		#region работа с векторными объетами

		#region Работа с областями - площадные объекты - озера, полигоны оперативного района ...и тд.

		/// <summary>
		/// Returns an empty array as soon as RestartDrawMap is set, so callers get no partial
		/// geometry.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		protected Point[][] GetAreaFeaturePoints(ChartMap map, Feature feature)
		{
			List<Point[]> parts = new List<Point[]>();
			List<Point> points = new List<Point>();

			// Index of the node where the ring being assembled started, or -1 when no ring is
			// open.
			int ringStart = -1;

			FeaturePointer fp;
			Vector v1;
			List<Point> points2;

			Vector nv;
			Point np;
			int i;
			Vector2DPoint v2p;
			Point p1;
			Point p2;
			int tx;
			int ty;

			List<Point> reversed;
			Vector v2;
			Vector v3;
			Point[] ring;

			FeaturePointer[] pointers = feature.Data.PointerArray;

			for (int w = 0; w < pointers.Length; w++)
			{
				fp = pointers[w];

				if (RestartDrawMap == true) return new Point[0][];

				// Pointers to vectors outside the array are skipped without breaking the current
				// ring.
				if (fp.LinkIndex < 0 || fp.LinkIndex >= map.DataBlock.VectorArray.Length)
					continue;

				v1 = map.DataBlock.VectorArray[fp.LinkIndex];

				//Если буфер экранных точек вектора не заполнен, рассчитаем его...
				if (v1.ScreanPoints == null)
				{
					// The finished list is cached on the vector, so later calls that meet this
					// vector reuse it instead of converting again.
					points2 = new List<Point>();

					//начальная точка вектора...
					if (v1.StartPointIndex >= 0 && v1.StartPointIndex < map.DataBlock.VectorArray.Length)
					{
						nv = map.DataBlock.VectorArray[v1.StartPointIndex];

						if (nv.V2DPointArray == null)
							ReadVector(map, nv, map.DataBlockStartPos + map.DataBlock.VectorDataOffset + nv.DataOffset);

						np = new Point();
						coordinateLayer.CoordToScreen(nv.V2DPointArray[0].B, nv.V2DPointArray[0].L, out np);

						points2.Add(np);
					}

					if (v1.V2DPointArray == null)
						ReadVector(map, v1, map.DataBlockStartPos + map.DataBlock.VectorDataOffset + v1.DataOffset);

					//write all points...
					for (i = 0; i < v1.V2DPointArray.Length; i++)
					{
						if (RestartDrawMap == true) return new Point[0][];

						v2p = v1.V2DPointArray[i];

						p2 = new Point();
						coordinateLayer.CoordToScreen(v2p.B, v2p.L, out p2);

						if (points2.Count > 0)
						{
							p1 = points2[points2.Count - 1];

							tx = p2.X - p1.X;
							ty = p2.Y - p1.Y;

							//Если точки слишком близки по экрану пропустим эту точку...
							if (Math.Abs(tx) <= 3 && Math.Abs(ty) <= 3) continue;
						}

						points2.Add(p2);
					}

					//write end point in vector
					if (v1.EndPointIndex >= 0 && v1.EndPointIndex < map.DataBlock.VectorArray.Length)
					{
						nv = map.DataBlock.VectorArray[v1.EndPointIndex];

						if (nv.V2DPointArray == null)
							ReadVector(map, nv, map.DataBlockStartPos + map.DataBlock.VectorDataOffset + nv.DataOffset);

						np = new Point();
						coordinateLayer.CoordToScreen(nv.V2DPointArray[0].B, nv.V2DPointArray[0].L, out np);

						points2.Add(np);
					}

					//попытаемся сохранить полученный полигон в векторе - дальнейщий перерасчет его
					//не требуется...
					v1.ScreanPoints = points2.ToArray();
				}

				// Orientation 0x02 walks the edge backwards, so the ring starts at its end node
				// and must close at its start node.
				if (fp.Ornt == 0x02)
				{
					//обратное направление - точки вектора идут в обратном порядке...
					reversed = new List<Point>();
					reversed.AddRange(v1.ScreanPoints);
					reversed.Reverse();

					points.AddRange(reversed.ToArray());

					if (ringStart < 0)
						ringStart = v1.EndPointIndex;

					if (ringStart < 0 || v1.StartPointIndex < 0)
						continue;

					v2 = map.DataBlock.VectorArray[ringStart];
					v3 = map.DataBlock.VectorArray[v1.StartPointIndex];

					// The ring closes only when the first B and L of the two nodes match exactly,
					// not when their indexes do.
					if (v2.V2DPointArray[0].B != v3.V2DPointArray[0].B || v2.V2DPointArray[0].L != v3.V2DPointArray[0].L)
						continue;
				}
				else
				{
					points.AddRange(v1.ScreanPoints);

					if (ringStart < 0)
						ringStart = v1.StartPointIndex;

					if (ringStart < 0 || v1.EndPointIndex < 0)
						continue;

					v2 = map.DataBlock.VectorArray[ringStart];
					v3 = map.DataBlock.VectorArray[v1.EndPointIndex];

					if (v2.V2DPointArray[0].B != v3.V2DPointArray[0].B || v2.V2DPointArray[0].L != v3.V2DPointArray[0].L)
						continue;
				}

				//контур замкнулся - добавим полигон...
				ring = points.ToArray();

				if (ring.Length > 0)
					parts.Add(ring);

				points.Clear();
				// Resetting lets the next pointer open a new ring.
				ringStart = -1;
			}

			// Points of a ring that never closed are not returned.
			return parts.ToArray();
		}

		#endregion


		#endregion


	}
}
