/*
 * Draws chart features onto a Win32 device context: a depth-area fill whose color index comes from
 * comparing two depth values with contour and safety thresholds, pen-styled polylines, a line with
 * a symbol and optional label, and leg lines drawn through System.Drawing on the same handle. The
 * GDI paths create a pen, select it, draw, then reselect the previous object and delete the pen.
 * The leg-line paths build a Graphics and Pen per call and dispose both before any label is drawn.
 * All colors are looked up through the shared colorTemplate.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using static EncViewer.ChartViewer;

namespace Library
{
	public partial class LookupTable
	{
		/// <summary>
		/// Both drval1 and drval2 must meet a threshold for its band to apply, checked deepest
		/// first. Example with Two_shades off, LineColorFlag on, Shallow_contour 2, SafetyDepth 10:
		/// values 5 and 12 are both at least 2 but not both at least 10, so
		/// MidShallowDepthColorIndex is chosen and no pattern is drawn. A negative value matches no
		/// band and keeps index 32 with the pattern flag still set.
		/// </summary>
		private void DrawDepthAreaFill(nint hdc, double drval1, double drval2, Point[][] lines, bool LineColorFlag)
		{
			ACStruct ACS = new ACStruct();
			ACS.ColorIndex = 32;
			bool PatternFlag = true;
			if (LineColorFlag)
			{
				if (Two_shades)
				{
					if (drval1 >= Shallow_contour && drval2 >= Shallow_contour)
					{
						ACS.ColorIndex = EncViewer.ChartViewer.colorTemplate.GreatDepthColorIndex;
						PatternFlag = false;
					}
					else if (drval1 >= 0.0 && drval2 >= 0.0)
					{
						ACS.ColorIndex = EncViewer.ChartViewer.colorTemplate.VeryShallowDepthColorIndex;
					}
				}
				else if (drval1 >= Deep_Contour && drval2 >= Deep_Contour)
				{
					ACS.ColorIndex = EncViewer.ChartViewer.colorTemplate.GreatDepthColorIndex;
					PatternFlag = false;
				}
				else if (drval1 >= SafetyDepth && drval2 >= SafetyDepth)
				{
					ACS.ColorIndex = EncViewer.ChartViewer.colorTemplate.DeepDepthColorIndex;
					PatternFlag = false;
				}
				else if (drval1 >= Shallow_contour && drval2 >= Shallow_contour)
				{
					ACS.ColorIndex = EncViewer.ChartViewer.colorTemplate.MidShallowDepthColorIndex;
					PatternFlag = false;
				}
				else if (drval1 >= 0.0 && drval2 >= 0.0)
				{
					ACS.ColorIndex = EncViewer.ChartViewer.colorTemplate.VeryShallowDepthColorIndex;
				}
			}
			else
			{
				// This branch starts from index 28 and assigns the same template shades in
				// reversed order to the same depth bands.
				ACS.ColorIndex = 28;
				if (Two_shades)
				{
					if (drval1 >= Shallow_contour && drval2 >= Shallow_contour)
					{
						ACS.ColorIndex = EncViewer.ChartViewer.colorTemplate.VeryShallowDepthColorIndex;
						PatternFlag = false;
					}
					else if (drval1 >= 0.0 && drval2 >= 0.0)
					{
						ACS.ColorIndex = EncViewer.ChartViewer.colorTemplate.GreatDepthColorIndex;
					}
				}
				else if (drval1 >= Deep_Contour && drval2 >= Deep_Contour)
				{
					ACS.ColorIndex = EncViewer.ChartViewer.colorTemplate.VeryShallowDepthColorIndex;
					PatternFlag = false;
				}
				else if (drval1 >= SafetyDepth && drval2 >= SafetyDepth)
				{
					ACS.ColorIndex = EncViewer.ChartViewer.colorTemplate.MidShallowDepthColorIndex;
					PatternFlag = false;
				}
				else if (drval1 >= Shallow_contour && drval2 >= Shallow_contour)
				{
					ACS.ColorIndex = EncViewer.ChartViewer.colorTemplate.DeepDepthColorIndex;
					PatternFlag = false;
				}
				else if (drval1 >= 0.0 && drval2 >= 0.0)
				{
					ACS.ColorIndex = EncViewer.ChartViewer.colorTemplate.GreatDepthColorIndex;
				}
			}
			DrawAC(hdc, lines, ACS);
			// The overlay pattern is only added for the very-shallow band or the unmatched
			// default, since every deeper band clears PatternFlag.
			if (Shallow_pattern && PatternFlag)
			{
				APStruct APS = new APStruct();
				APS.nIndex = 1;
				DrawAP(hdc, lines, APS);
			}
		}

		private void DrawLine(nint hdc, Point[] pts, LSStruct LS)
		{
			// An empty array draws nothing, while a single point is still passed on to Polyline.
			if (pts.Length < 1)
			{
				return;
			}
			int Width = LS.LineWidth;
			int Penstyle = 0;
			// Line types other than the three listed keep pen style 0.
			switch (LS.Type)
			{
			case LineStyle.SOLD:
				Penstyle = 0;
				break;
			case LineStyle.DASH:
				Penstyle = 1;
				break;
			case LineStyle.DOTT:
				Penstyle = 2;
				break;
			}
			// Background mode 1 is transparent in GDI; the previous mode is restored once the
			// polyline is drawn.
			int OldMode = SetBkMode(hdc, 1);
			int pen = CreatePen(Penstyle, Width, EncViewer.ChartViewer.colorTemplate.GetColor(LS.ColorIndex));
			int oldPen = SelectObject(hdc, pen);
			Polyline(hdc, pts, pts.Length);
			SetBkMode(hdc, OldMode);
			// The old pen is reselected before DeleteObject because GDI must not delete a pen
			// still selected into a device context.
			SelectObject(hdc, oldPen);
			DeleteObject(pen);
		}

		public void CLRLIN01(nint hdc, Point startpt, Point endpt, int catclr)
		{
			int symbolIndex = 89;
			int color = EncViewer.ChartViewer.colorTemplate.GetColor(36);
			int hPen = CreatePen(0, 1, color);
			int hPrev = SelectObject(hdc, hPen);
			SetBkMode(hdc, 1);
			// Adding π/2 turns the symbol square to the line; a line running right from start to
			// end gives atan2 0, so the angle is π/2.
			double angle = Math.Atan2(endpt.Y - startpt.Y, endpt.X - startpt.X) + Math.PI / 2.0;
			EncViewer.ChartViewer.symbolsLib.DrawSymbol(hdc, symbolIndex, endpt, angle);
			MoveTo(hdc, endpt.X, endpt.Y);
			LineTo(hdc, startpt.X, startpt.Y);
			// Zero or negative catclr draws no label; 1 picks one string, any other positive value
			// the other, placed 5 pixels right and down from the start point.
			if (catclr > 0)
			{
				TXStruct label = new TXStruct();
				label.BodySize = 12;
				label.Align = ByteToAlign(3, 1);
				if (catclr == 1)
				{
					label.StaticText = GetString(AppReq.mRES_INDEX + 819 + 771);
				}
				else
				{
					label.StaticText = GetString(AppReq.mRES_INDEX + 819 + 781);
				}
				DrawStaticText(hdc, new Point(startpt.X + 5, startpt.Y + 5), label);
			}
			SelectObject(hdc, hPrev);
			DeleteObject(hPen);
		}

		public void LEGLIN02(nint hdc, Point startpt, Point endpt, Leglin_condition leg_con)
		{
			System.Drawing.Graphics g = null;
			System.Drawing.Pen p = null;
			// A zero handle makes the method return without drawing.
			if (!HandlesDiffer(hdc, IntPtr.Zero))
			{
				return;
			}
			g = System.Drawing.Graphics.FromHdc(hdc);
			System.Drawing.Color clr = System.Drawing.Color.Empty;
			// select 1 gives a 1-pixel dashed pen with 8-unit dashes and gaps; any other value
			// gives a solid 2-pixel pen.
			if (leg_con.select == 1)
			{
				clr = EncViewer.ChartViewer.colorTemplate.GetDrawColor(GetString(AppReq.mRES_INDEX + 819 + 791));
				p = new System.Drawing.Pen(clr);
				p.DashStyle = System.Drawing.Drawing2D.DashStyle.Dash;
				p.DashPattern = new float[2] { 8f, 8f };
				p.Width = 1f;
			}
			else
			{
				clr = EncViewer.ChartViewer.colorTemplate.GetDrawColor(GetString(AppReq.mRES_INDEX + 819 + 805));
				p = new System.Drawing.Pen(clr);
				p.DashStyle = System.Drawing.Drawing2D.DashStyle.Solid;
				p.Width = 2f;
			}
			g.DrawLine(p, startpt, endpt);
			// The Graphics is disposed before DrawLegLabel, which is handed the raw handle rather
			// than this object.
			p.Dispose();
			g.Dispose();
			if (leg_con.Mark)
			{
				DrawLegLabel(hdc, startpt, endpt, leg_con, clr);
			}
		}

		public void LEGLIN02(nint hdc, Point[] pts, Leglin_condition leg_con)
		{
			System.Drawing.Graphics g = null;
			System.Drawing.Pen p = null;
			int LinesCount = pts.Length;
			// Fewer than two points cannot form a segment, so nothing is drawn.
			if (LinesCount < 2)
			{
				return;
			}
			if (!HandlesDiffer(hdc, IntPtr.Zero))
			{
				return;
			}
			g = System.Drawing.Graphics.FromHdc(hdc);
			System.Drawing.Color clr = System.Drawing.Color.Empty;
			if (leg_con.select == 1)
			{
				clr = EncViewer.ChartViewer.colorTemplate.GetDrawColor(GetString(AppReq.mRES_INDEX + 819 + 791));
				p = new System.Drawing.Pen(clr);
				p.DashStyle = System.Drawing.Drawing2D.DashStyle.Dash;
				p.DashPattern = new float[2] { 8f, 8f };
				p.Width = 1f;
			}
			else
			{
				clr = EncViewer.ChartViewer.colorTemplate.GetDrawColor(GetString(AppReq.mRES_INDEX + 819 + 805));
				p = new System.Drawing.Pen(clr);
				p.DashStyle = System.Drawing.Drawing2D.DashStyle.Solid;
				p.Width = 2f;
			}
			g.DrawLines(p, pts);
			p.Dispose();
			g.Dispose();
			if (!leg_con.Mark)
			{
				return;
			}
			// Each consecutive pair gets its own label, so n points give n−1 labels.
			for (int i = 0; i < LinesCount - 1; i++)
			{
				DrawLegLabel(hdc, pts[i], pts[i + 1], leg_con, clr);
			}
		}
	}
}
