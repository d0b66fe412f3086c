/*
 * Cuts screen-space polylines and closed rings to a rectangle. Polylines are clipped segment by
 * segment with Liang-Barsky and joined into runs, and rings are clipped with Sutherland-Hodgman
 * against the left, right, top and bottom edges in turn. The covering tests use an even-odd point
 * test that counts boundary points as inside. GetAreaBoundLines expects rings already clipped this
 * way and drops the pieces that lie along the cut.
 */
using System;
using System.Collections.Generic;
using System.Drawing;

namespace Collector
{
    /// <summary>
    /// Clipping of screen lines and polygons to a rectangle
    /// </summary>
    public static class AreaClip
    {
        /// <summary>
        /// The parts of a polyline inside the rectangle
        /// </summary>
        public static Point[][] ClipLine(Point[] line, Rectangle rect)
        {
            List<Point[]> parts = new List<Point[]>();
            List<Point> part = new List<Point>();

            // A line with fewer than two points yields no parts. A segment fully outside closes
            // the current run.
            for (int i = 0; i < line.Length - 1; i++)
            {
                Point a = line[i];
                Point b = line[i + 1];
                if (!ClipSegment(ref a, ref b, rect))
                {
                    EndPart(parts, part);
                    continue;
                }

                // If the clipped start differs from the run's last point, the line has re-entered
                // the rectangle, so a new run begins.
                if (part.Count > 0 && part[part.Count - 1] != a)
                    EndPart(parts, part);
                if (part.Count == 0)
                    part.Add(a);
                part.Add(b);

                // A cut end means the line leaves here. For a rectangle from 0 to 10, the line
                // (0,0)-(20,0)-(20,5) gives the single part (0,0)-(10,0).
                if (b != line[i + 1])
                    EndPart(parts, part);
            }
            EndPart(parts, part);

            return parts.ToArray();
        }

        /// <summary>
        /// Cuts a closed ring to the rectangle (Sutherland-Hodgman); the result is closed again, or empty
        /// </summary>
        public static void ClipPolygon(ref Point[] polygon, Rectangle rect)
        {
            List<Point> ring = new List<Point>(polygon);
            // The closing duplicate is removed so the last-to-first edge is not handled twice. It
            // is added back at the end.
            if (ring.Count > 1 && ring[0] == ring[ring.Count - 1])
                ring.RemoveAt(ring.Count - 1);

            for (int edge = 0; edge < 4 && ring.Count > 0; edge++)
            {
                List<Point> input = ring;
                ring = new List<Point>();
                // Starting with s at the last vertex makes the first step handle the edge that
                // closes the ring.
                Point s = input[input.Count - 1];
                foreach (Point e in input)
                {
                    // In to in keeps e. Out to in adds the crossing and then e. In to out adds
                    // only the crossing. Out to out adds nothing.
                    if (Inside(e, edge, rect))
                    {
                        if (!Inside(s, edge, rect))
                            ring.Add(Cross(s, e, edge, rect));
                        ring.Add(e);
                    }
                    else if (Inside(s, edge, rect))
                    {
                        ring.Add(Cross(s, e, edge, rect));
                    }
                    s = e;
                }
            }

            // A ring lying wholly outside ends up empty and stays empty rather than closed.
            if (ring.Count > 0)
                ring.Add(ring[0]);
            polygon = ring.ToArray();
        }

        /// <summary>
        /// True when the polygon covers the whole rectangle
        /// </summary>
        public static bool IsCoverRect(Point[] polygon, Rectangle rect)
        {
            return polygon.Length > 2
                && Covers(polygon, new Point(rect.Left, rect.Top)) && Covers(polygon, new Point(rect.Right, rect.Top))
                && Covers(polygon, new Point(rect.Right, rect.Bottom)) && Covers(polygon, new Point(rect.Left, rect.Bottom));
        }

        /// <summary>
        /// True when the rectangle lies inside the polygon: its corners inside and no vertex of the polygon within it
        /// </summary>
        public static bool PolygonContain(Point[] polygon, Rectangle rect)
        {
            foreach (Point p in polygon)
            {
                // The comparisons are strict, so vertices lying on the rectangle's border do not
                // reject it.
                if (p.X > rect.Left && p.X < rect.Right && p.Y > rect.Top && p.Y < rect.Bottom)
                    return false;
            }

            return IsCoverRect(polygon, rect);
        }

        /// <summary>
        /// The boundary lines of clipped area rings, without the pieces that run along the rectangle's edges
        /// </summary>
        public static Point[][] GetAreaBoundLines(Point[][] rings, Rectangle rect)
        {
            List<Point[]> lines = new List<Point[]>();
            List<Point> line = new List<Point>();

            foreach (Point[] ring in rings)
            {
                for (int i = 0; i < ring.Length - 1; i++)
                {
                    Point a = ring[i];
                    Point b = ring[i + 1];
                    // Only segments lying exactly on a rectangle side are dropped. Each one splits
                    // the boundary, so one ring can give several lines.
                    bool onEdge = (a.X == b.X && (a.X == rect.Left || a.X == rect.Right))
                        || (a.Y == b.Y && (a.Y == rect.Top || a.Y == rect.Bottom));
                    if (onEdge)
                    {
                        EndPart(lines, line);
                        continue;
                    }
                    if (line.Count == 0)
                        line.Add(a);
                    line.Add(b);
                }
                EndPart(lines, line);
            }

            return lines.ToArray();
        }

        /// <summary>
        /// Runs with fewer than two points are discarded. The list is always cleared so the caller
        /// can reuse it.
        /// </summary>
        private static void EndPart(List<Point[]> parts, List<Point> part)
        {
            if (part.Count > 1)
                parts.Add(part.ToArray());
            part.Clear();
        }

        // Liang-Barsky: cuts the segment a-b to the rectangle, false when nothing of it is inside
        private static bool ClipSegment(ref Point a, ref Point b, Rectangle rect)
        {
            // p and q are ordered left, right, top, bottom. For a=(-5,5), b=(15,5) and a rectangle
            // from 0 to 10, t0=0.25 and t1=0.75, which gives (0,5)-(10,5).
            double dx = b.X - a.X, dy = b.Y - a.Y;
            double t0 = 0, t1 = 1;
            double[] p = { -dx, dx, -dy, dy };
            double[] q = { a.X - rect.Left, rect.Right - a.X, a.Y - rect.Top, rect.Bottom - a.Y };

            for (int i = 0; i < 4; i++)
            {
                // A segment parallel to a side is rejected only if it lies outside that side.
                if (p[i] == 0)
                {
                    if (q[i] < 0)
                        return false;
                    continue;
                }
                double t = q[i] / p[i];
                if (p[i] < 0)
                    t0 = Math.Max(t0, t);
                else
                    t1 = Math.Min(t1, t);
            }
            if (t0 > t1)
                return false;

            // The original start is kept because a is overwritten before b is computed from it.
            Point start = a;
            a = new Point((int)Math.Round(start.X + t0 * dx), (int)Math.Round(start.Y + t0 * dy));
            b = new Point((int)Math.Round(start.X + t1 * dx), (int)Math.Round(start.Y + t1 * dy));
            return true;
        }

        private static bool Inside(Point p, int edge, Rectangle rect)
        {
            switch (edge)
            {
                // The comparisons are inclusive, so points on an edge count as inside and produce
                // no extra crossing.
                case 0: return p.X >= rect.Left;
                case 1: return p.X <= rect.Right;
                case 2: return p.Y >= rect.Top;
                default: return p.Y <= rect.Bottom;
            }
        }

        private static Point Cross(Point s, Point e, int edge, Rectangle rect)
        {
            // This is only called when s and e lie on opposite sides of the edge, so the divisor
            // is never zero.
            if (edge < 2)
            {
                int x = edge == 0 ? rect.Left : rect.Right;
                return new Point(x, (int)Math.Round(s.Y + (double)(e.Y - s.Y) * (x - s.X) / (e.X - s.X)));
            }
            int y = edge == 2 ? rect.Top : rect.Bottom;
            return new Point((int)Math.Round(s.X + (double)(e.X - s.X) * (y - s.Y) / (e.Y - s.Y)), y);
        }

        // inside the polygon (even-odd) or on its boundary
        private static bool Covers(Point[] polygon, Point p)
        {
            bool inside = false;
            for (int i = 0, j = polygon.Length - 1; i < polygon.Length; j = i++)
            {
                Point a = polygon[i], b = polygon[j];
                // The cross product is computed in long so large screen coordinates cannot
                // overflow int. A zero value inside the segment's box means p lies on that edge.
                long cross = (long)(b.X - a.X) * (p.Y - a.Y) - (long)(b.Y - a.Y) * (p.X - a.X);
                if (cross == 0 && p.X >= Math.Min(a.X, b.X) && p.X <= Math.Max(a.X, b.X)
                    && p.Y >= Math.Min(a.Y, b.Y) && p.Y <= Math.Max(a.Y, b.Y))
                    return true;
                // This is an even-odd ray cast to the right. Requiring a.Y and b.Y on different
                // sides of p also rules out dividing by zero.
                if ((a.Y > p.Y) != (b.Y > p.Y) && p.X < a.X + (double)(b.X - a.X) * (p.Y - a.Y) / (b.Y - a.Y))
                    inside = !inside;
            }
            return inside;
        }
    }
}
