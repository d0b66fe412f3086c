/*
 * Finds chart features that fall inside a query polygon and groups the hits by chart. Search
 * copies the chart list under showMapLock and scans the copies from last to first. For each copy
 * it tests the chart rectangle against the polygon and loads the data file, data block, feature
 * data and vectors only when needed. It filters by code, depth and geometry, and orders each
 * chart's hits as points, then lines, then areas. WithFeatures and SearchBride turn a position and
 * a buffer in metres into a square polygon for Search, and small static helpers wrap delegate and
 * property access.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Threading;
using System.Runtime.CompilerServices;
using Collector;
using S63Lib;
using Library;

namespace EncViewer
{
	public partial class ChartViewer : Collector.ChartLayer
	{
		/// <summary>
		/// Returns one MapQue per chart with at least one hit. A null searchCodes accepts every
		/// code; danger drops features deeper than SafeDepth; first stops at the first hit;
		/// bShowMap chooses showMap over ChartMaps as the source.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		protected MapQue[] Search(Collector.Vector2DPoint[] polygon, int[] searchCodes, bool danger, bool first, bool bShowMap)
		{
			// Each copy gets only filePath, ShowScale, Rect and UserID, so every copy starts with
			// no loaded data file or data block. The scan after the lock works only on these
			// copies.
			List<ChartMap> maps = new List<ChartMap>();
			object obj = showMapLock;
			Monitor.Enter(obj);
			try
			{
				if (bShowMap)
				{
					foreach (ChartMap map in showMap)
					{
						ChartMap chartMap = new ChartMap();
						chartMap.filePath = map.filePath;
						chartMap.ShowScale = map.ShowScale;
						chartMap.Rect = map.Rect;
						chartMap.UserID = map.UserID;
						maps.Add(chartMap);
					}
				}
				else
				{
					foreach (ChartMap map in ChartMaps)
					{
						ChartMap item = new ChartMap();
						item.filePath = map.filePath;
						item.ShowScale = map.ShowScale;
						item.Rect = map.Rect;
						item.UserID = map.UserID;
						maps.Add(item);
					}
				}
			}
			finally
			{
				Monitor.Exit(obj);
			}
			List<MapQue> result = new List<MapQue>();
			// The loop runs from last to first, so with first set, the result is the hit from the
			// last chart in the list that has one.
			for (int mapIndex = maps.Count - 1; mapIndex >= 0; mapIndex--)
			{
				ChartMap chartMap = maps[mapIndex];
				List<FeatureQue> found = new List<FeatureQue>();
				// Builds a closed ring of five points by repeating the first corner, the shape
				// PolygonIntersect takes here.
				Vector2DPoint[] mapRect = new Vector2DPoint[5];
				mapRect[0] = new Vector2DPoint(chartMap.Rect.ToNorth, chartMap.Rect.ToEast);
				mapRect[1] = new Vector2DPoint(chartMap.Rect.ToNorth, chartMap.Rect.ToWest);
				mapRect[2] = new Vector2DPoint(chartMap.Rect.ToSouth, chartMap.Rect.ToWest);
				mapRect[3] = new Vector2DPoint(chartMap.Rect.ToSouth, chartMap.Rect.ToEast);
				mapRect[4] = mapRect[0];
				if (PolygonIntersect(polygon, mapRect))
				{
					// A chart whose data file cannot be loaded is skipped and gives no MapQue.
					if (chartMap.dataFile == null && !LoadDataFile(chartMap))
					{
						continue;
					}
					if (chartMap.DataBlock == null)
					{
						chartMap.DataBlock = ReadDataBlockHead(chartMap, chartMap.DataBlockStartPos);
					}
					Feature feature = default(Feature);
					// The lambda captures the variable feature, so one delegate compares each code
					// against whichever feature the loop assigned last.
					Predicate<int> match = code => code == feature.Data.Code;
					Feature[] features = chartMap.DataBlock.FeatureArray;
					for (int i = 0; i < features.Length; i++)
					{
						feature = features[i];
						if (feature.Data == null)
						{
							feature.Data = ReadFeatureData(chartMap, chartMap.DataBlockStartPos + chartMap.DataBlock.FeatureDataOffset + feature.DataOffset);
						}
						if (searchCodes != null && Array.FindIndex(searchCodes, match) == -1)
						{
							continue;
						}
						if (feature.Data.Type == FeatureType.Point)
						{
							// Code 129 point features carry their points in linked vectors. Every
							// pointer whose LinkIndex is in range gives a vector, read lazily, and
							// every 3D point inside the polygon becomes its own point entry.
							if (feature.Data.Code == 129)
							{
								FeaturePointer[] pointerArray = feature.Data.PointerArray;
								for (int j = 0; j < pointerArray.Length; j++)
								{
									FeaturePointer featurePointer = pointerArray[j];
									if (featurePointer.LinkIndex < 0 || featurePointer.LinkIndex >= chartMap.DataBlock.VectorArray.Length)
									{
										continue;
									}
									Vector vector = chartMap.DataBlock.VectorArray[featurePointer.LinkIndex];
									if (vector.V2DPointArray == null && vector.V3DPointArray == null)
									{
										ReadVector(chartMap, vector, chartMap.DataBlockStartPos + chartMap.DataBlock.VectorDataOffset + vector.DataOffset);
									}
									Vector3DPoint[] soundings = vector.V3DPointArray;
									for (int k = 0; k < soundings.Length; k++)
									{
										Vector3DPoint vector3DPoint = soundings[k];
										// In danger mode a point whose H is greater than SafeDepth
										// is dropped, so only points at or shallower than
										// SafeDepth remain.
										if (danger && vector3DPoint.H > SafeDepth)
										{
											continue;
										}
										if (!PointInPolygon(new Vector2DPoint(vector3DPoint.B, vector3DPoint.L), polygon))
										{
											continue;
										}
										FeatureQue soundingQue = new FeatureQue();
										soundingQue.Type = FeatureType.Point;
										soundingQue.Code = feature.Data.Code;
										soundingQue.attr = feature.Data.AttributeArray;
										soundingQue.vectorPoints = new Vector3DPoint[] { vector3DPoint };
										// Inserting at index 0 keeps points ahead of lines and
										// areas; later points land before earlier ones.
										found.Insert(0, soundingQue);
									}
								}
							}
							else if (PointInPolygon(feature.Data.CenterPoint, polygon))
							{
								FeatureQue featureQue = new FeatureQue();
								featureQue.Type = FeatureType.Point;
								featureQue.Code = feature.Data.Code;
								featureQue.attr = feature.Data.AttributeArray;
								featureQue.vectorPoints = new Vector2DPoint[] { feature.Data.CenterPoint };
								found.Insert(0, featureQue);
							}
						}
						else if (feature.Data.Type == FeatureType.Line || feature.Data.Type == FeatureType.Area)
						{
							// In danger mode a code 43 feature is skipped when attribute 174
							// parses to a depth above SafeDepth. An empty value, or one that fails
							// to parse and leaves depth at 0, keeps the feature. With SafeDepth
							// 10, "12.5" is skipped and "abc" is kept.
							if (danger && feature.Data.Code == 43)
							{
								string featureName = GetAttributeValue(174, feature.Data.AttributeArray);
								if (featureName != string.Empty)
								{
									double depth = 0.0;
									try
									{
										depth = Convert.ToDouble(featureName);
									}
									catch
									{
									}
									if (depth > SafeDepth)
									{
										continue;
									}
								}
							}
							// A cheap test of the feature's ShowRect against the polygon, done
							// before any line or area geometry is fetched.
							Vector2DPoint[] featureRect = new Vector2DPoint[5];
							featureRect[0] = new Vector2DPoint(feature.ShowRect.ToNorth, feature.ShowRect.ToWest);
							featureRect[1] = new Vector2DPoint(feature.ShowRect.ToNorth, feature.ShowRect.ToEast);
							featureRect[2] = new Vector2DPoint(feature.ShowRect.ToSouth, feature.ShowRect.ToEast);
							featureRect[3] = new Vector2DPoint(feature.ShowRect.ToSouth, feature.ShowRect.ToWest);
							featureRect[4] = featureRect[0];
							if (!PolygonIntersect(featureRect, polygon))
							{
								continue;
							}
							if (feature.Data.Type == FeatureType.Line)
							{
								Vector2DPoint[] linePoints = GetLineFeaturePointsEx(chartMap, feature);
								// The first segment for which Clipping returns true adds the whole
								// line once, and the break then ends the loop.
								for (int k = 0; k < linePoints.Length - 1; k++)
								{
									if (!Clipping(linePoints[k], linePoints[k + 1], polygon))
									{
										continue;
									}
									FeatureQue lineQue = new FeatureQue();
									lineQue.Type = FeatureType.Line;
									lineQue.Code = feature.Data.Code;
									lineQue.attr = feature.Data.AttributeArray;
									lineQue.vectorPoints = linePoints;
									lineQue.ShowRect = feature.ShowRect;
									// The index counts every point plus each line with a lower
									// code, so the new line goes after both. Example: [P, P, L5,
									// L9] with a new code 7 line gives index 3 and [P, P, L5, L7,
									// L9].
									int insertIndex = 0;
									for (int m = 0; m < found.Count; m++)
									{
										if (found[m].Type == FeatureType.Point)
										{
											insertIndex++;
										}
										if (found[m].Type == FeatureType.Line && found[m].Code < lineQue.Code)
										{
											insertIndex++;
										}
									}
									found.Insert(insertIndex, lineQue);
									break;
								}
							}
							else
							{
								// All non-empty rings are joined into one outline, and then their
								// start points are added in reverse order. For rings A and B the
								// outline is A, B, b0, a0, so it walks back through each ring
								// start.
								Vector2DPoint[][] rings = GetAreaFeaturePointsEx(chartMap, feature);
								List<Vector2DPoint> outline = new List<Vector2DPoint>();
								List<Vector2DPoint> startPoints = new List<Vector2DPoint>();
								for (int k = 0; k < rings.Length; k++)
								{
									if (rings[k].Length <= 0)
									{
										continue;
									}
									outline.AddRange(rings[k]);
									startPoints.Insert(0, rings[k][0]);
								}
								outline.AddRange(startPoints);
								// A feature with no rings gives nothing to test and is skipped.
								if (rings.Length == 0)
								{
									continue;
								}
								if (PolygonIntersect(outline.ToArray(), polygon))
								{
									FeatureQue areaQue = new FeatureQue();
									areaQue.Type = FeatureType.Area;
									areaQue.Code = feature.Data.Code;
									areaQue.attr = feature.Data.AttributeArray;
									areaQue.vectorPoints = rings;
									areaQue.ShowRect = feature.ShowRect;
									// The index counts every point and line plus each area with a
									// lower code, so areas stay last and sorted by code.
									int insertIndex = 0;
									for (int m = 0; m < found.Count; m++)
									{
										if (found[m].Type == FeatureType.Point || found[m].Type == FeatureType.Line)
										{
											insertIndex++;
										}
										if (found[m].Type == FeatureType.Area && found[m].Code < areaQue.Code)
										{
											insertIndex++;
										}
									}
									found.Insert(insertIndex, areaQue);
								}
							}
						}
						// With first set, the feature scan stops as soon as this chart has a hit.
						if (first && found.Count > 0)
						{
							break;
						}
					}
					// Drops the loaded file and data block from the copy once its features are
					// scanned.
					chartMap.dataFile = null;
					chartMap.DataBlock = null;
				}
				if (found.Count > 0)
				{
					MapQue mapQue = default(MapQue);
					// The chart is named by its file name without the extension.
					mapQue.mapName = Path.GetFileNameWithoutExtension(chartMap.filePath);
					mapQue.features = found.ToArray();
					result.Add(mapQue);
				}
				if (first && found.Count > 0)
				{
					break;
				}
			}
			return result.ToArray();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public MapQue[] WithFeatures(Collector.PointXY pos, double buffer, Collector.SearchFeatureMode mode)
		{
			// Converts metres to degrees: dividing by 1852 gives nautical miles and dividing by 60
			// gives degrees. For example, 185.2 m is 0.1 nm, about 0.001667°. The same offset is
			// used for east as for north.
			double searchPointBufferDegrees = buffer / 1852.0 / 60.0;
			// Corners run south-west, north-west, north-east, south-east, and the first corner is
			// repeated to close the square.
			Vector2DPoint[] polygon = new Vector2DPoint[5];
			polygon[0] = new Vector2DPoint(pos.dNorth - searchPointBufferDegrees, pos.dEast - searchPointBufferDegrees);
			polygon[1] = new Vector2DPoint(pos.dNorth + searchPointBufferDegrees, pos.dEast - searchPointBufferDegrees);
			polygon[2] = new Vector2DPoint(pos.dNorth + searchPointBufferDegrees, pos.dEast + searchPointBufferDegrees);
			polygon[3] = new Vector2DPoint(pos.dNorth - searchPointBufferDegrees, pos.dEast + searchPointBufferDegrees);
			polygon[4] = polygon[0];
			return Search(polygon, mode, false);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public MapQue[] SearchBride(Collector.PointXY pos, double buffer)
		{
			double searchPointBufferDegrees = buffer / 1852.0 / 60.0;
			Vector2DPoint[] polygon = new Vector2DPoint[5];
			polygon[0] = new Vector2DPoint(pos.dNorth - searchPointBufferDegrees, pos.dEast - searchPointBufferDegrees);
			polygon[1] = new Vector2DPoint(pos.dNorth + searchPointBufferDegrees, pos.dEast - searchPointBufferDegrees);
			polygon[2] = new Vector2DPoint(pos.dNorth + searchPointBufferDegrees, pos.dEast + searchPointBufferDegrees);
			polygon[3] = new Vector2DPoint(pos.dNorth - searchPointBufferDegrees, pos.dEast + searchPointBufferDegrees);
			polygon[4] = polygon[0];
			// Searches ChartMaps, not showMap, for codes 11 and 17053, with danger and first off,
			// and returns hits from every chart.
			return Search(polygon, new int[2]
			{
				11,
				17053
			}, false, false, false);
		}
        /// <summary>
        /// Casts both arguments to Delegate and combines them; a value that is not a Delegate
        /// throws InvalidCastException.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object CombineDelegates(object o, object x) {
            return System.Delegate.Combine((System.Delegate)o, (System.Delegate)x);
        }
        /// <summary>
        /// Returns the constant true.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static bool AlwaysTrue() {
            return true;
        }
        /// <summary>
        /// Returns the constant false.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static bool AlwaysFalse() {
            return false;
        }
        /// <summary>
        /// Casts both arguments to Delegate and removes the invocation list of x from o.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object RemoveDelegate(object o, object x) {
            return System.Delegate.Remove((System.Delegate)o, (System.Delegate)x);
        }
        /// <summary>
        /// Reads Textdisplay after casting to LabelText; any other type throws
        /// InvalidCastException.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static Collector.TextDisplay GetTextDisplay(object o) {
            return ((Library.LabelText)o).Textdisplay;
        }
        /// <summary>
        /// Writes Textdisplay after the same cast to LabelText.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void SetTextDisplay(object o, Collector.TextDisplay value) {
            ((Library.LabelText)o).Textdisplay = value;
        }
        /// <summary>
        /// Reads TemplateMode after casting to ColorTemplate.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static Collector.ColorMode GetTemplateMode(object o) {
            return ((Library.ColorTemplate)o).TemplateMode;
        }
    }
}
