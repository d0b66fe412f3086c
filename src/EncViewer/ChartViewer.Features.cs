/*
 * Reads feature records and vector geometry from a chart map's data file and turns them into
 * screen points for drawing point, line and area features. ReadFeatureData and ReadVector seek to
 * absolute offsets in map.dataFile and parse fields in a fixed order. The draw methods load
 * vectors on demand through ReadVector, project them with coordinateLayer.CoordToScreen and hand
 * the results to lookupTable. Projected points are cached on each Vector in ScreanPoints and
 * reused on later calls. The loops check RestartDrawMap and abandon the work when it is set,
 * returning false, null or an empty array.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Security.Cryptography;

using WindowsAPI;

namespace EncViewer
{
	using Collector;

	public partial class ChartViewer : ChartLayer
	{
		/// <summary>
		/// Parses a feature record starting at absolute byte Offset: the center point as two
		/// doubles, then three counted lists (attributes with an Int16 count, relations and
		/// pointers with Int32 counts), then trailing fields. The reads must stay in this exact
		/// order, because each field's position depends on the lengths read before it.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		protected FeatureData ReadFeatureData(ChartMap map, int Offset)
		{
			FeatureData data = new FeatureData();

			map.dataFile.Seek(Offset, BinaryFile.SeekOrigin.Begin);
			data.CenterPoint.B = map.dataFile.ReadDouble();
			data.CenterPoint.L = map.dataFile.ReadDouble();

			data.AttributeArray = new FeatureAttribute[map.dataFile.ReadInt16()];
			for (int i = 0; i < data.AttributeArray.Length; i++)
			{
				data.AttributeArray[i] = new FeatureAttribute();
				data.AttributeArray[i].Code = map.dataFile.ReadInt16();
				// Each attribute's string is read using the single length byte that comes just
				// before it, so an attribute value's length cannot exceed 255.
				byte attrLenth = map.dataFile.ReadByte();
				data.AttributeArray[i].Value = (string)map.dataFile.ReadString(attrLenth);
			}

			data.RelationArray = new FeatureRelation[map.dataFile.ReadInt32()];
			for (int i = 0; i < data.RelationArray.Length; i++)
			{
				data.RelationArray[i] = new FeatureRelation();
				data.RelationArray[i].FeatureIndx = map.dataFile.ReadInt32();
				data.RelationArray[i].RelationShip = ByteToRelation(map.dataFile.ReadByte());
				byte cCommtLeng = map.dataFile.ReadByte();
				data.RelationArray[i].Comment = (string)map.dataFile.ReadString(cCommtLeng);
			}

			data.PointerArray = new FeaturePointer[map.dataFile.ReadInt32()];
			for (int i = 0; i < data.PointerArray.Length; i++)
			{
				data.PointerArray[i] = new FeaturePointer();
				data.PointerArray[i].LinkIndex = map.dataFile.ReadInt32();
				data.PointerArray[i].Ornt = map.dataFile.ReadByte();
				data.PointerArray[i].Usag = map.dataFile.ReadByte();
				data.PointerArray[i].Mask = map.dataFile.ReadByte();
			}

			// This Int16 is read only to advance past it. The two Seek calls that follow skip 5
			// bytes and then 1 byte to reach the type byte and the Int16 code.
			map.dataFile.ReadInt16();

			map.dataFile.Seek(5, BinaryFile.SeekOrigin.Current);
			data.Type = ByteToFeatureType(map.dataFile.ReadByte());

			map.dataFile.Seek(1, BinaryFile.SeekOrigin.Current);
			data.Code = map.dataFile.ReadInt16();

			return data;
		}

		/// <summary>
		/// Fills the vector's 2D points (Int32 count, then B and L doubles) and its 3D points
		/// (Int32 count, then B and L doubles, Int16 H, a region byte and an Int16 mileage).
		/// Callers pass DataBlockStartPos + VectorDataOffset + vector.DataOffset as Offset. Both
		/// arrays are replaced, so a zero count leaves an empty array rather than null.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		protected void ReadVector(ChartMap map, Vector vector, int Offset)
		{
			map.dataFile.Seek(Offset, BinaryFile.SeekOrigin.Begin);
			vector.V2DPointArray = new Vector2DPoint[map.dataFile.ReadInt32()];

			for (int i = 0; i < vector.V2DPointArray.Length; i++)
			{
				vector.V2DPointArray[i] = new Vector2DPoint();
				vector.V2DPointArray[i].B = map.dataFile.ReadDouble();
				vector.V2DPointArray[i].L = map.dataFile.ReadDouble();
			}

			vector.V3DPointArray = new Vector3DPoint[map.dataFile.ReadInt32()];
			for (int i = 0; i < vector.V3DPointArray.Length; i++)
			{
				vector.V3DPointArray[i] = new Vector3DPoint();
				vector.V3DPointArray[i].B = map.dataFile.ReadDouble();
				vector.V3DPointArray[i].L = map.dataFile.ReadDouble();
				vector.V3DPointArray[i].H = map.dataFile.ReadInt16();
				vector.V3DPointArray[i].Station = new StationInfo();
				vector.V3DPointArray[i].Station.region = map.dataFile.ReadByte();
				vector.V3DPointArray[i].Station.StationMileage = map.dataFile.ReadInt16();
			}
		}

		/// <summary>
		/// Collects a DepthPoint for each in-bounds screen point of every linked vector and draws
		/// them in one DrawPoints call. 2D points get depth 0 and are deduplicated only within this
		/// feature. 3D points carry H and a station and are checked against allDepthFeature, which
		/// is shared across calls, so a pixel already used by another feature's sounding is not
		/// repeated. Returns false if RestartDrawMap interrupts the work.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		protected bool DrawPointFeature(IntPtr hdc, int lookTableIndex,
			ChartMap map, Feature feature, List<Point> allDepthFeature, bool otherDatum)
		{
			List<DepthPoint> depthPoints = new List<DepthPoint>();

			foreach (var ft in feature.Data.PointerArray)
			{
				if (RestartDrawMap) return false;

				// Link indices outside VectorArray are skipped instead of throwing.
				if (ft.LinkIndex < 0 || ft.LinkIndex >= map.DataBlock.VectorArray.Length)
					continue;

				Vector vector = map.DataBlock.VectorArray[ft.LinkIndex];

				if (vector.ScreanPoints == null)
				{
					List<Point> spoints = new List<Point>();
					// The vector is loaded only when neither point array has been read yet.
					if (null == vector.V2DPointArray && null == vector.V3DPointArray)
					{
						ReadVector(map, vector, map.DataBlockStartPos + map.DataBlock.VectorDataOffset + vector.DataOffset);
					}

					foreach (var v in vector.V2DPointArray)
					{
						if (RestartDrawMap) return false;

						DepthPoint depthPt = new DepthPoint();
						depthPt.pt = new Point();
						coordinateLayer.CoordToScreen(v.B, v.L, out depthPt.pt);

						spoints.Add(depthPt.pt);

						depthPt.depth = 0;

						if (ClientRectangle.Contains(depthPt.pt))
						{
							if (!depthPoints.Exists(
								delegate(DepthPoint dp)
								{
									if (dp.pt.X == depthPt.pt.X && dp.pt.Y == depthPt.pt.Y)
									{
										return true;
									}

									return false;
								}))
							{
								depthPoints.Add(depthPt);
							}
						}
					}

					foreach (var v in vector.V3DPointArray)
					{
						if (RestartDrawMap) return false;

						DepthPoint depthPt = new DepthPoint();
						depthPt.pt = new Point();
						coordinateLayer.CoordToScreen(v.B, v.L, out depthPt.pt);

						spoints.Add(depthPt.pt);

						depthPt.depth = (float)v.H;
						depthPt.station = v.Station;

						if (ClientRectangle.Contains(depthPt.pt))
						{
							if (!allDepthFeature.Exists(
								delegate(Point dp)
								{
									if (dp.X == depthPt.pt.X && dp.Y == depthPt.pt.Y)
									{
										return true;
									}

									return false;
								}))
							{
								depthPoints.Add(depthPt);

								allDepthFeature.Add(depthPt.pt);
							}
						}
					}

					// The cache holds every projected point, including off-screen ones, with the
					// 2D points first and then the 3D points. This ordering lets the cached branch
					// below tell which array a point came from by its index.
					vector.ScreanPoints = spoints.ToArray();
				}
				else
				{
					for (int i = 0; i < vector.ScreanPoints.Length; i++)
					{
						if (RestartDrawMap) return false;

						DepthPoint depthPt = new DepthPoint();
						depthPt.depth = 0;

						depthPt.pt = vector.ScreanPoints[i];
						// Because 2D points come first in the cache, subtracting
						// V2DPointArray.Length gives the 3D index. For example, with 4 2D points,
						// cached index 5 maps to V3DPointArray[1], while indices 0 to 3 give
						// negative values and keep depth 0.
						int v3Index = i - vector.V2DPointArray.Length;
						if (v3Index >= 0)
						{
							depthPt.depth = (float)vector.V3DPointArray[v3Index].H;
							depthPt.station = vector.V3DPointArray[v3Index].Station;
						}
						if (!ClientRectangle.Contains(depthPt.pt) || (v3Index < 0 ? depthPoints.Exists(dp => dp.pt == depthPt.pt) : allDepthFeature.Contains(depthPt.pt)))
							continue;
						if (v3Index >= 0)
							allDepthFeature.Add(depthPt.pt);
						depthPoints.Add(depthPt);
					}
				}
			}

			if (RestartDrawMap) return false;

			lookupTable.DrawPoints(hdc, lookTableIndex, depthPoints.ToArray(), feature.Data.AttributeArray, otherDatum);

			return true;
		}

		//画线实体
		[MethodImpl(MethodImplOptions.NoInlining)]
		protected bool DrawLineFeature(IntPtr hdc, int lookTableIndex, bool featureFullShow, ChartMap map, Feature feature)
		{
			Point[] pts = GetLineFeaturePoints(map, feature);

			if (RestartDrawMap) return false;

			Point pt = new Point();
			// Without clipping, the whole polyline is drawn as a single piece.
			Point[][] lnPt = new Point[][] { pts };

			if (!featureFullShow)
			{
				lnPt = AreaClip.ClipLine(pts, ClientRectangle);
			}

			if (lnPt.Length <= 0) return false;

			coordinateLayer.CoordToScreen(feature.Data.CenterPoint.B, feature.Data.CenterPoint.L, out pt);

			if (RestartDrawMap) return false;

			lookupTable.DrawLines(hdc, lookTableIndex, lnPt, pt, feature.Data.AttributeArray, ClientRectangle);

			return true;
		}

		//画面实体
		[MethodImpl(MethodImplOptions.NoInlining)]
		protected Point[][] DrawAreaFeature(IntPtr hdc, int lookTableIndex, bool featureFullShow, ChartMap map,
			Feature feature, bool otherDatum)
		{
			Point[][] pts = GetAreaFeaturePoints(map, feature);

			if (pts == null) return null;
			if (RestartDrawMap) return null;
			if (pts.Length == 0) return null;

			Point centerPoint = new Point();

			coordinateLayer.CoordToScreen(feature.Data.CenterPoint.B, feature.Data.CenterPoint.L, out centerPoint);

			List<Point[]> lnPt = new List<Point[]>();
			foreach (Point[] ap in pts)
			{
				Point[] bx = ap;

				if (!featureFullShow)
				{
					AreaClip.ClipPolygon(ref bx, ClientRectangle);
				}

				// Rings left with three or fewer points after clipping are discarded.
				if (bx.Length <= 3) continue;

				lnPt.Add(bx);
			}

			if (lnPt.Count <= 0) return lnPt.ToArray();

			if (RestartDrawMap) return null;

			lookupTable.DrawArea(hdc, lookTableIndex, lnPt.ToArray(), centerPoint,
								feature.Data.AttributeArray, ClientRectangle, !featureFullShow, otherDatum);

			return lnPt.ToArray();
		}

		//取线实体的点数组
		[MethodImpl(MethodImplOptions.NoInlining)]
		protected Point[] GetLineFeaturePoints(ChartMap map, Feature feature)
		{
			List<Point> pts = new List<Point>();

			foreach (FeaturePointer ftp in feature.Data.PointerArray)
			{
				if (RestartDrawMap) return new Point[0];

				if (ftp.LinkIndex < 0 || ftp.LinkIndex >= map.DataBlock.VectorArray.Length) continue;

				Vector ln = map.DataBlock.VectorArray[ftp.LinkIndex];
				if (ln.ScreanPoints == null)
				{
					List<Point> lnPt = new List<Point>();

					if (ln.StartPointIndex >= 0 && ln.StartPointIndex < map.DataBlock.VectorArray.Length)
					{
						Vector vt = map.DataBlock.VectorArray[ln.StartPointIndex];
						if (null == vt.V2DPointArray)
						{
							ReadVector(map, vt, map.DataBlockStartPos + map.DataBlock.VectorDataOffset + vt.DataOffset);
						}

						Point startPoint = new Point();
						coordinateLayer.CoordToScreen(vt.V2DPointArray[0].B, vt.V2DPointArray[0].L,
							out startPoint);

						lnPt.Add(startPoint);
					}

					if (null == ln.V2DPointArray)
					{
						ReadVector(map, ln, map.DataBlockStartPos + map.DataBlock.VectorDataOffset + ln.DataOffset);
					}

					Vector2DPoint[] vbs = ln.V2DPointArray;

					for (int i = 0; i < vbs.Length; i++)
					{
						if (RestartDrawMap) return new Point[0];

						Vector2DPoint v = vbs[i];
						Point pt = new Point();
						coordinateLayer.CoordToScreen(v.B, v.L, out pt);

						if (lnPt.Count > 0)
						{
							Point lastPoint = lnPt[lnPt.Count - 1];
							// A point is skipped when it lies within 3 pixels of the last kept
							// point on both axes. For example, after (100,100), the point (102,97)
							// is skipped but (104,100) is kept. The end point added afterwards is
							// never thinned.
							if (Math.Abs(pt.X - lastPoint.X) <= 3 && Math.Abs(pt.Y - lastPoint.Y) <= 3) continue;
						}

						lnPt.Add(pt);
					}

					if (ln.EndPointIndex >= 0 && ln.EndPointIndex < map.DataBlock.VectorArray.Length)
					{
						Vector vt = map.DataBlock.VectorArray[ln.EndPointIndex];
						if (null == vt.V2DPointArray)
						{
							ReadVector(map, vt, map.DataBlockStartPos + map.DataBlock.VectorDataOffset + vt.DataOffset);
						}

						Point endPoint = new Point();
						coordinateLayer.CoordToScreen(vt.V2DPointArray[0].B, vt.V2DPointArray[0].L,
							out endPoint);

						lnPt.Add(endPoint);
					}

					ln.ScreanPoints = lnPt.ToArray();
				}

				// Pointers with Ornt 2 add the cached points in reverse. Enumerable.Reverse yields
				// a new sequence, so the cached array itself keeps its order.
				if (ftp.Ornt == 2)
				{
					pts.AddRange(ln.ScreanPoints.Reverse());
				}
				else
				{
					pts.AddRange(ln.ScreanPoints);
				}
			}

			return pts.ToArray();
		}
	}
}
