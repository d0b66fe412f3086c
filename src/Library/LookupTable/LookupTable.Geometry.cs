/*
 * Geometry and parsing helpers for chart drawing. It holds a point-in-polygon test that checks the
 * bounding box before summing per-edge crossing counts, and number parsing that falls back to -1
 * on failure. It also turns a bearing and distance into screen points and GDI arcs. PolarPoint and
 * DrawArc share one angle conversion: add 90 degrees, convert to radians, then subtract
 * GetCurrentAngle(ChartViewer).
 */
using Collector;
using EncViewer;
using S63Lib;
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Runtime.CompilerServices;
using WindowsAPI;

namespace Library
{
    public partial class LookupTable
    {
		[MethodImpl(MethodImplOptions.NoInlining)]
		private int PointInPolygon(Point[] polygon, Point point)
		{
			// Indexing element 0 means an empty polygon array throws here.
			double minX = polygon[0].X;
			double maxX = polygon[0].X;
			double minY = polygon[0].Y;
			double maxY = polygon[0].Y;
			for (int i = 1; i < polygon.Length; i++)
			{
				if (polygon[i].X < minX)
				{
					minX = polygon[i].X;
				}
				if (polygon[i].Y < minY)
				{
					minY = polygon[i].Y;
				}
				if (polygon[i].X > maxX)
				{
					maxX = polygon[i].X;
				}
				if (polygon[i].Y > maxY)
				{
					maxY = polygon[i].Y;
				}
			}
			// Points outside the bounding box return 0 without calling GetCount.
			if (point.X < minX || point.X > maxX || point.Y < minY || point.Y > maxY)
			{
				return 0;
			}
			int sum = 0;
			for (int j = 0; j < polygon.Length - 1; j++)
			{
				int crossing = GetCount(point, polygon[j], polygon[j + 1]);
				// Any negative count from GetCount stops the scan and returns 2.
				if (crossing < 0)
				{
					return 2;
				}
				sum += crossing;
			}
			// Closing edge from the last vertex back to the first, so callers need not repeat the
			// first point.
			int closing = GetCount(point, polygon[polygon.Length - 1], polygon[0]);
			if (closing < 0)
			{
				return 2;
			}
			sum += closing;
			return sum;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public bool DoubleParse(string text, out double result)
		{
			try
			{
				// Empty text returns false without calling Parse; null or malformed text throws
				// inside Parse and is caught, so it also returns false with result -1.
				if (text == "")
				{
					result = -1.0;
					return false;
				}
				result = double.Parse(text);
			}
			catch
			{
				result = -1.0;
				return false;
			}
			return true;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public bool IntParse(string text, out int result)
		{
			try
			{
				if (text == "")
				{
					result = -1;
					return false;
				}
				result = int.Parse(text);
			}
			catch
			{
				result = -1;
				return false;
			}
			return true;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private Point PolarPoint(double distance, double bearing, Point origin)
		{
			Point result = default(Point);
			// Example: bearing 0 with a viewer angle of 0 gives π/2, so X stays at origin.X and Y
			// becomes origin.Y plus distance, truncated to int.
			double angle = (bearing + 90.0) * Math.PI / 180.0 - GetCurrentAngle(ChartViewer);
			result.X = origin.X + (int)(distance * Math.Cos(angle));
			result.Y = origin.Y + (int)(distance * Math.Sin(angle));
			return result;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void DrawArc(IntPtr hdc, Point center, double radius, double startAngle, double endAngle, LSStruct style)
		{
			int width = style.LineWidth;
			int penStyle = 0;
			LineStyle lineStyle = style.Type;
			// Any other line style keeps pen style 0.
			switch (lineStyle)
			{
			case LineStyle.DASH:
				penStyle = 1;
				break;
			case LineStyle.SOLD:
				penStyle = 0;
				break;
			case LineStyle.DOTT:
				penStyle = 2;
				break;
			}
			int pen = GDI.CreatePen(penStyle, width, ChartViewer.colorTemplate.GetColor(style.ColorIndex));
			int oldPen = GDI.SelectObject(hdc, pen);
			startAngle = (startAngle + 90.0) * Math.PI / 180.0 - GetCurrentAngle(ChartViewer);
			endAngle = (endAngle + 90.0) * Math.PI / 180.0 - GetCurrentAngle(ChartViewer);
			int left = center.X - (int)radius;
			int top = center.Y - (int)radius;
			int right = center.X + (int)radius;
			int bottom = center.Y + (int)radius;
			int startX = center.X + (int)(radius * Math.Cos(startAngle));
			int startY = center.Y + (int)(radius * Math.Sin(startAngle));
			int endX = center.X + (int)(radius * Math.Cos(endAngle));
			int endY = center.Y + (int)(radius * Math.Sin(endAngle));
			// GDI Arc draws counterclockwise by default, so passing the end point first traces
			// from end to start.
			GDI.Arc(hdc, left, top, right, bottom, endX, endY, startX, startY);
			// The old pen is restored before the new one is deleted, so the pen is no longer
			// selected into the DC when it is freed.
			GDI.SelectObject(hdc, oldPen);
			GDI.DeleteObject(pen);
		}
	}
}
