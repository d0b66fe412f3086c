using System;
using Collector;

namespace EncViewer
{
    public partial class ChartViewer : ChartLayer
    {
        /// <summary>
        /// Searches the shown charts (bShowMap) or all loaded charts for the features in the polygon.
        /// SearchFeatureMode.All asks for every feature; SearchFeatureMode.Line asks for what endangers a ship's line:
        /// soundings and depth contours are kept only where they are not deeper than the safety depth.
        /// </summary>
        protected MapQue[] Search(Vector2DPoint[] polygon, SearchFeatureMode mode, bool bShowMap)
        {
            // No code filter. Line mode turns on the depth filter, and every match is returned.
            return Search(polygon, null, mode == SearchFeatureMode.Line, false, bShowMap);
        }

        /// <summary>
        /// True when the position lies inside the latitude/longitude polygon (even-odd rule)
        /// </summary>
        protected bool PointInPolygon(Vector2DPoint point, Vector2DPoint[] polygon)
        {
            bool inside = false;
            // j trails i, so the last edge checked is polygon[last] to polygon[0]. An empty
            // polygon gives false.
            for (int i = 0, j = polygon.Length - 1; i < polygon.Length; j = i++)
            {
                Vector2DPoint a = polygon[i], b = polygon[j];
                // The half-open test counts a shared vertex only once and skips horizontal edges.
                // This also means b.B - a.B is never zero in the division. A point lying exactly
                // on an edge may be counted either way.
                if ((a.B > point.B) != (b.B > point.B) && point.L < a.L + (b.L - a.L) * (point.B - a.B) / (b.B - a.B))
                    inside = !inside;
            }
            return inside;
        }

        /// <summary>
        /// True when the segment p1-p2 touches the polygon
        /// </summary>
        protected bool Clipping(Vector2DPoint p1, Vector2DPoint p2, Vector2DPoint[] polygon)
        {
            // A segment lying wholly inside crosses no edge, so this endpoint test is needed.
            if (PointInPolygon(p1, polygon) || PointInPolygon(p2, polygon))
                return true;

            for (int i = 0, j = polygon.Length - 1; i < polygon.Length; j = i++)
            {
                if (SegmentsCross(p1, p2, polygon[j], polygon[i]))
                    return true;
            }
            return false;
        }

        /// <summary>
        /// True when the two polygons overlap: a vertex of one inside the other, or crossing edges
        /// </summary>
        protected bool PolygonIntersect(Vector2DPoint[] first, Vector2DPoint[] second)
        {
            // This checks the vertices of second inside first, then the edges of first against
            // second. Clipping also catches vertices of first inside second, so containment either
            // way counts as overlap.
            foreach (Vector2DPoint p in second)
            {
                if (PointInPolygon(p, first))
                    return true;
            }
            for (int i = 0, j = first.Length - 1; i < first.Length; j = i++)
            {
                if (Clipping(first[j], first[i], second))
                    return true;
            }
            return false;
        }

        private static bool SegmentsCross(Vector2DPoint a, Vector2DPoint b, Vector2DPoint c, Vector2DPoint d)
        {
            double d1 = Side(c, d, a), d2 = Side(c, d, b), d3 = Side(a, b, c), d4 = Side(a, b, d);
            // A proper crossing needs each segment's ends on opposite sides of the other segment.
            // Touching and collinear overlap are left to OnSegment.
            if (((d1 > 0 && d2 < 0) || (d1 < 0 && d2 > 0)) && ((d3 > 0 && d4 < 0) || (d3 < 0 && d4 > 0)))
                return true;

            return (d1 == 0 && OnSegment(c, d, a)) || (d2 == 0 && OnSegment(c, d, b))
                || (d3 == 0 && OnSegment(a, b, c)) || (d4 == 0 && OnSegment(a, b, d));
        }

        private static double Side(Vector2DPoint a, Vector2DPoint b, Vector2DPoint p)
        {
            // The sign of the cross product: positive on one side, negative on the other, zero on
            // the line. Example with a=(0,0), b=(0,1), p=(1,0) in (B, L): 1·1 − 0·0 = 1.
            return (b.L - a.L) * (p.B - a.B) - (b.B - a.B) * (p.L - a.L);
        }

        private static bool OnSegment(Vector2DPoint a, Vector2DPoint b, Vector2DPoint p)
        {
            // This is only a bounding-box check. It is used after Side returned zero, that is,
            // once p is known to be collinear.
            return p.L >= Math.Min(a.L, b.L) && p.L <= Math.Max(a.L, b.L) && p.B >= Math.Min(a.B, b.B) && p.B <= Math.Max(a.B, b.B);
        }
    }
}
