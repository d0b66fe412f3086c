/*
 * Draws one chart map's features into drawing contexts grouped by priority. The data file and data
 * block header are loaded on first use, then each feature goes through four steps. A lookup entry
 * is chosen by the symbol style, the feature is culled by display settings, scale and its screen
 * extent, its data is read if not yet cached, and it is handed to the point, line or area drawing
 * routine by type. A layer is marked non-empty only when its drawing call reports that something
 * was drawn. Afterwards every vector's cached screen points are cleared.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using Collector;

namespace EncViewer
{
    public partial class ChartViewer:Collector.ChartLayer
    {

        /// <summary>
        /// The map is skipped entirely when it has no data file and LoadDataFile fails; features
        /// are drawn in array order and can be cut short by RestartDrawMap.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        protected virtual void DrawMap(ChartMap map) {
            // The scale is read once so every feature is compared with the same value; for
            // example, at scale 50000 a feature with ShowScale 100000 passes and one with 20000 is
            // culled.
            int current = coordinateLayer.CurrentScale;

            // LoadDataFile runs only when no data file is attached yet, because of short-circuit
            // evaluation.
            if (map.dataFile == null && !LoadDataFile(map))
            {
                return;
            }

            // The header is cached on the map, so later calls reuse it instead of reading it
            // again.
            if (map.DataBlock == null)
            {
                map.DataBlock = ReadDataBlockHead(map, map.DataBlockStartPos);
            }

            // This list is passed only to point drawing and is rebuilt on every call.
            var clip = new List<Point>();
            // The result is true when the map's vertical datum differs from the current one;
            // object.Equals treats two nulls as equal.
            bool otherDatum = !object.Equals(map.VerticalDatum, CurrentVerticalDatum);

            Feature[] features = map.DataBlock.FeatureArray;
            for (int i = 0; i < features.Length; i++)
            {
                Feature feature = features[i];

                // A restart request is checked before each feature; breaking here still reaches
                // the vector cleanup below.
                if (RestartDrawMap)
                {
                    break;
                }

                Library.FeatureItem lookupItem;
                // Simple style selects the first lookup index and any other style the second; the
                // same choice is repeated below for the index passed to drawing.
                if (this.ChartShowSyle == SymbolShowStyle.Simple)
                    lookupItem = lookupTable.GetLookupTableItem(feature.LookupTableIndex1);
                else
                    lookupItem = lookupTable.GetLookupTableItem(feature.LookupTableIndex2);

                if (lookupItem == null)
                {
                    continue;
                }

                bool visible = false;
                // Holds up to five projected corners; only the rotated branch fills all five.
                Point[] areaPoints = new Point[5];
                bool fullyInside = true;

                if (IsShowed(lookupItem.displayMode, lookupItem.groupCode) && current <= feature.ShowScale)
                {
                    visible = true;

                    // A zero-size rectangle is treated as a single position, visible only if its
                    // north-west corner lands inside the client area.
                    if (feature.ShowRect.Height == 0d && feature.ShowRect.Width == 0d)
                    {
                        coordinateLayer.CoordToScreen(feature.ShowRect.ToNorth, feature.ShowRect.ToWest, out areaPoints[0]);
                        if (!ClientRectangle.Contains(areaPoints[0]))
                        {
                            visible = false;
                        }
                    }
                    else if (coordinateLayer.CurrentAngle == 0d)
                    {
                        // With no rotation, the north-west and south-east corners give an
                        // axis-aligned box; for example, (10,20) and (110,70) give width 100 and
                        // height 50.
                        coordinateLayer.CoordToScreen(feature.ShowRect.ToNorth, feature.ShowRect.ToWest, out areaPoints[0]);
                        coordinateLayer.CoordToScreen(feature.ShowRect.ToSouth, feature.ShowRect.ToEast, out areaPoints[2]);
                        Rectangle areaExtent = new Rectangle(areaPoints[0].X, areaPoints[0].Y, areaPoints[2].X - areaPoints[0].X, areaPoints[2].Y - areaPoints[0].Y);
                        // A box with no overlap hides the feature, and a partial overlap clears
                        // fullyInside.
                        if (!ClientRectangle.IntersectsWith(areaExtent))
                        {
                            visible = false;
                        }
                        else if (!ClientRectangle.Contains(areaExtent))
                        {
                            fullyInside = false;
                        }
                    }
                    else
                    {
                        // When the view is rotated, all four corners are projected and the polygon
                        // is closed by repeating the first one.
                        coordinateLayer.CoordToScreen(feature.ShowRect.ToNorth, feature.ShowRect.ToWest, out areaPoints[0]);
                        coordinateLayer.CoordToScreen(feature.ShowRect.ToNorth, feature.ShowRect.ToEast, out areaPoints[1]);
                        coordinateLayer.CoordToScreen(feature.ShowRect.ToSouth, feature.ShowRect.ToEast, out areaPoints[2]);
                        coordinateLayer.CoordToScreen(feature.ShowRect.ToSouth, feature.ShowRect.ToWest, out areaPoints[3]);
                        areaPoints[4] = areaPoints[0];

                        Point[] areaVertex = areaPoints;
                        // Any corner outside the client area clears fullyInside and stops the
                        // scan.
                        for (int curPos = 0; curPos < areaVertex.Length; curPos++)
                        {
                            Point point = areaVertex[curPos];
                            if (!ClientRectangle.Contains(point))
                            {
                                fullyInside = false;
                                break;
                            }
                        }

                        if (!fullyInside)
                        {
                            // Clipping may replace the array with a shorter or longer polygon.
                            AreaClip.ClipPolygon(ref areaPoints, this.ClientRectangle);
                        }

                        // Fewer than three vertices means nothing of the area remains on screen.
                        if (areaPoints.Length < 3)
                        {
                            visible = false;
                        }
                    }
                }

                if (!visible)
                {
                    continue;
                }

                if (feature.Data == null)
                {
                    // The absolute position is block start plus feature data offset plus feature
                    // offset; for example, 1000 + 200 + 48 = 1248. The result is cached on the
                    // feature.
                    feature.Data = ReadFeatureData(map, map.DataBlockStartPos + map.DataBlock.FeatureDataOffset + feature.DataOffset);
                }

                int lookupIndex;
                if (this.ChartShowSyle == SymbolShowStyle.Simple)
                    lookupIndex = feature.LookupTableIndex1;
                else
                    lookupIndex = feature.LookupTableIndex2;

                FeatureType vType = feature.Data.Type;
                switch (vType)
                {
                    case FeatureType.Point:
                        {
                            // When ShowLight is off, point features with any of the listed codes
                            // are skipped.
                            if (!ShowLight)
                            {
                                if ((feature.Data.Code == 75) ||
                                    (feature.Data.Code == 9) ||
                                    (feature.Data.Code == 7) ||
                                    (feature.Data.Code == 19) ||
                                    (feature.Data.Code == 17) ||
                                    (feature.Data.Code == 26021) ||
                                    (feature.Data.Code == 26022) ||
                                    (feature.Data.Code == 26023) ||
                                    (feature.Data.Code == 26024))
                                {
                                    continue;
                                }
                            }

                            // The lookup entry's priority selects the sub-layer; the drawing call
                            // returns true when it drew something.
                            if (DrawPointFeature(subChartLayers[(int)lookupItem.priority].LayerDC, lookupIndex, map, feature, clip, otherDatum))
                            {
                                subChartLayers[(int)lookupItem.priority].IsEmpty = false;
                            }
                        }
                        break;
                    case FeatureType.Line:
                        {
                            // Code 40 lines are drawn only while showDeepWaterWay is set.
                            if (feature.Data.Code == 40 && !showDeepWaterWay)
                            {
                                continue;
                            }

                            if (DrawLineFeature(subChartLayers[(int)lookupItem.priority].LayerDC, lookupIndex, fullyInside, map, feature))
                            {
                                subChartLayers[(int)lookupItem.priority].IsEmpty = false;
                            }
                        }
                        break;
                    case FeatureType.Area:
                        {
                            // Code 308 areas depend on ShownPrimitive; code 26014 areas are always
                            // skipped; code 41 areas follow showDeepWaterWay.
                            if (feature.Data.Code == 308)
                            {
                                if (!ShownPrimitive)
                                {
                                    continue;
                                }
                            }
                            else
                            {
                                if (feature.Data.Code == 26014)
                                {
                                    continue;
                                }
                                if (feature.Data.Code == 41 && !showDeepWaterWay)
                                {
                                    continue;
                                }
                            }

                            // Areas of the world map go to the dedicated world layer, chosen by
                            // reference identity rather than by priority.
                            if (ReferenceEquals(map, this.worldMapInfo))
                            {
                                // A non-null result from DrawAreaFeature counts as drawn.
                                if (DrawAreaFeature(this.worldMapLayer.LayerDC, lookupIndex, fullyInside, map, feature, otherDatum) != null)
                                {
                                    this.worldMapLayer.IsEmpty = false;
                                }
                            }
                            else
                            {
                                if (DrawAreaFeature(this.subChartLayers[(int)lookupItem.priority].LayerDC, lookupIndex, fullyInside, map, feature, otherDatum) != null)
                                {
                                    this.subChartLayers[(int)lookupItem.priority].IsEmpty = false;
                                }
                            }
                        }
                        break;
                }
            }

            Vector[] vectors = map.DataBlock.VectorArray;
            // Cached screen points are dropped after each pass, so the next draw projects them
            // again; null entries are skipped.
            for (int vectorIndex = 0; vectorIndex < vectors.Length; vectorIndex++)
            {
                Vector vector = vectors[vectorIndex];
                if (vector != null)
                {
                    vector.ScreanPoints = null;
                }
            }
        }
    }
}
