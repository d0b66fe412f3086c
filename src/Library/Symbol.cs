using System;
using System.Drawing;

using WindowsAPI;

namespace Library
{
  public class Symbol
  {
    /// <summary>
    /// Name, Width and Height are not read by the drawing code shown here.
    /// </summary>
    public String Name;
    /// <summary>
    /// The rotated pivot is subtracted from the target point, so the symbol's pivot, not its local
    /// origin, lands on the requested position.
    /// </summary>
    public Point  pivotPoint;

    public short Width;
    public short Height;

    /// <summary>
    /// This is the side length of the square off-screen bitmap used by cached drawing; elements are
    /// drawn around its centre, so points farther than MaxWidth / 2 from the local origin are
    /// clipped.
    /// </summary>
    public Int32 MaxWidth;

    /// <summary>
    /// This holds the rotated pivot computed together with the cached bitmap, so it matches the
    /// angle used when that bitmap was drawn.
    /// </summary>
    private Point             ptOffset;
    public  SymbolElement[]   SymbolElementArray = new SymbolElement[0];

    /// <summary>
    /// The memory DC is created on the first cached ShowSymbol call and reused until Dispose resets
    /// it to zero.
    /// </summary>
    private IntPtr m_hMemDC  = IntPtr.Zero;
    private Int32  m_hOrgBmp;
    private Int32  m_hMemBmp;
    /// <summary>
    /// White is used both to pre-fill the cache bitmap and as the key colour that TransparentImage
    /// skips, so white symbol pixels will also vanish.
    /// </summary>
    private Int32  m_nTransparentColor = WindowsAPI.GDI.RGB(255, 255, 255);

	  private void DrawElement( IntPtr hDC, Point ptCenter, Int32 cosA, Int32 sinA,ColorTemplate colorTemplate)
	  {
		  WindowsAPI.POINTAPI	op = new WindowsAPI.POINTAPI();
		  Int32				  nColor;
		  Int32				  hPen, hOrgPen, hOldPen;
		  Int32				  nPenWidth;
		  Int32				  nPenColor;
		  Point[]				  Pts;
		  Boolean				  Rotate;
		  Point				    ptMap;
		  Int32				  hBrush, hOrgBrush, hOrgBrushPen;

		  // Moving the viewport origin to ptCenter lets element coordinates stay relative to the
		  // symbol; the previous origin saved in op is restored at the end.
		  WindowsAPI.GDI.SetViewportOrgEx(hDC, ptCenter.X, ptCenter.Y, ref op);

		  nPenWidth = 0;
		  nPenColor = 0;

		  // This starting pen has width 0 and colour 0, matching nPenWidth and nPenColor, so an
		  // element with those values reuses it without creating a new pen.
		  hPen     = WindowsAPI.GDI.CreatePen(0, nPenWidth, nPenColor);
		  hOrgPen  = WindowsAPI.GDI.SelectObject(hDC, hPen);

		  // Rotation is skipped only when sinA is 0 and cosA is positive, i.e. an angle near zero;
		  // at angle π, cosA is -2000 and sinA truncates to 0, so rotation still runs.
		  Rotate = ((cosA <= 0) || (sinA != 0));

		  SymbolElement[]      SymbolElementArray = this.SymbolElementArray;

		  for(Int32 elementIndex = 0; elementIndex < SymbolElementArray.Length; elementIndex++)
		  {
			  SymbolElement element = SymbolElementArray[elementIndex];

			  switch (element.ElementType)
			  {
				  case SymbolElementType.Point:
						nColor   = colorTemplate.GetColor(element.ColorIndex);

						// A new pen is made only when width or colour changes; the pen it replaces
						// was created here, so deleting it is allowed, while the DC's own pen
						// stays in hOrgPen.
						if (element.LineWidth != nPenWidth || nColor != nPenColor)
						{
						  hPen     = WindowsAPI.GDI.CreatePen(0, element.LineWidth, nColor);
						  hOldPen  = WindowsAPI.GDI.SelectObject(hDC, hPen);
						  WindowsAPI.GDI.DeleteObject(hOldPen);
						  nPenWidth = element.LineWidth;
						  nPenColor = nColor;
						}

						ptMap = element.PointArray[0];

						if(Rotate)
						{
						  // Coordinates are scaled by 2000 and then divided back: at π/2 (cosA 0,
						  // sinA 2000), point (10,0) maps to (0,10).
						  ptMap.X = (-element.PointArray[0].Y * sinA + element.PointArray[0].X * cosA) / 2000;
						  ptMap.Y = (element.PointArray[0].Y * cosA + element.PointArray[0].X * sinA) / 2000;
						}

						// A point is a filled-outline ellipse of half the line width, with a
						// minimum radius of 1, so a zero width still shows a dot.
						Int32 PointRadius = element.LineWidth / 2;

						if(PointRadius == 0)
						{
						  PointRadius = 1;
						}

						WindowsAPI.GDI.Ellipse(hDC, ptMap.X - PointRadius, ptMap.Y - PointRadius, ptMap.X + PointRadius, ptMap.Y + PointRadius);

					  break;

				  case SymbolElementType.PolyLine:

						nColor   = colorTemplate.GetColor(element.ColorIndex);

						if (element.LineWidth != nPenWidth || nColor != nPenColor)
						{
						  hPen     = WindowsAPI.GDI.CreatePen(0, element.LineWidth, nColor);
						  hOldPen  = WindowsAPI.GDI.SelectObject(hDC, hPen);
						  WindowsAPI.GDI.DeleteObject(hOldPen);
						  nPenWidth = element.LineWidth;
						  nPenColor = nColor;
						}

						if(Rotate)
						{
						  Pts = new Point[element.PointArray.Length];

						  for(Int32 i = 0; i < element.PointArray.Length; i++)
						  {
							  ptMap   = element.PointArray[i];
							  Pts[i]  = new Point();
							  Pts[i].X= (-ptMap.Y * sinA + ptMap.X * cosA) / 2000;
							  Pts[i].Y= (ptMap.Y * cosA + ptMap.X * sinA) / 2000;
						  }

						  WindowsAPI.GDI.Polyline(hDC,Pts,Pts.Length);
						}
						else
						{
						  WindowsAPI.GDI.Polyline(hDC,element.PointArray,element.PointArray.Length);
						}

					  break;

				  case SymbolElementType.Circle:

						nColor   = colorTemplate.GetColor(element.ColorIndex);

						if (element.LineWidth != nPenWidth || nColor != nPenColor)
						{
						  hPen     = WindowsAPI.GDI.CreatePen(0, element.LineWidth, nColor);
						  hOldPen  = WindowsAPI.GDI.SelectObject(hDC, hPen);
						  WindowsAPI.GDI.DeleteObject(hOldPen);
						  nPenWidth = element.LineWidth;
						  nPenColor = nColor;
						}

						// Selecting the stock null brush makes the ellipse outline-only; the
						// previous brush is put back right after.
						hOrgBrush= WindowsAPI.GDI.SelectObject(hDC, WindowsAPI.GDI.GetStockObject((int)(5/*GDI.NULL_BRUSH*/)));

						Point ptPos = element.PointArray[0];

						if(Rotate)
						{
						  ptPos.X = (-element.PointArray[0].Y * sinA + element.PointArray[0].X * cosA) / 2000;
						  ptPos.Y = (element.PointArray[0].Y * cosA + element.PointArray[0].X * sinA) / 2000;
						}

						// The radius is taken from the X of the second point; a zero radius is
						// drawn as 1.
						Int32 Radius = element.PointArray[1].X;

						if(Radius == 0)
						{
						  Radius = 1;
						}

						WindowsAPI.GDI.Ellipse(hDC, ptPos.X - Radius, ptPos.Y - Radius, ptPos.X + Radius, ptPos.Y + Radius);

						WindowsAPI.GDI.SelectObject(hDC, hOrgBrush);

					  break;

				  case SymbolElementType.FilledCircle:

						// The null pen removes the outline, so the filled circle shows only the
						// brush colour.
						hOrgBrushPen = WindowsAPI.GDI.SelectObject(hDC, WindowsAPI.GDI.GetStockObject((int)(8/*GDI.NULL_PEN*/)));

						hBrush   = WindowsAPI.GDI.CreateSolidBrush(colorTemplate.GetColor(element.ColorIndex));
						hOrgBrush= WindowsAPI.GDI.SelectObject(hDC, hBrush);

						Point pos = element.PointArray[0];

						if(Rotate)
						{
						  pos.X = (-element.PointArray[0].Y * sinA + element.PointArray[0].X * cosA) / 2000;
						  pos.Y = (element.PointArray[0].Y * cosA + element.PointArray[0].X * sinA) / 2000;
						}

						Int32 R  = element.PointArray[1].X;

						// A zero radius becomes 2 here, not 1 as for an outline circle.
						if(R == 0) R = 2;

					  WindowsAPI.GDI.Ellipse(hDC,pos.X - R, pos.Y - R, pos.X + R, pos.Y + R);

						// The original brush and pen must be selected back before DeleteObject,
						// because a brush still selected into a DC is not deleted.
						WindowsAPI.GDI.SelectObject(hDC,hOrgBrush);
						WindowsAPI.GDI.SelectObject(hDC,hOrgBrushPen);
						WindowsAPI.GDI.DeleteObject(hBrush);

					  break;

				  case SymbolElementType.FilledPolygon:

						hOrgBrushPen =   WindowsAPI.GDI.SelectObject(hDC, WindowsAPI.GDI.GetStockObject((int)(8/*GDI.NULL_PEN*/)));

						hBrush   =   WindowsAPI.GDI.CreateSolidBrush(colorTemplate.GetColor(element.ColorIndex));
						hOrgBrush=   WindowsAPI.GDI.SelectObject(hDC, hBrush);

						if(Rotate)
						{
						  Pts = new Point[element.PointArray.Length];

						  for(Int32 i = 0; i < Pts.Length; i++)
						  {
							  Pts[i].X = (-element.PointArray[i].Y * sinA + element.PointArray[i].X * cosA) / 2000;
							  Pts[i].Y = (element.PointArray[i].Y * cosA + element.PointArray[i].X * sinA) / 2000;
						  }

						  WindowsAPI.GDI.Polygon(hDC, Pts, Pts.Length);
						}
						else
						{
						  WindowsAPI.GDI.Polygon(hDC, element.PointArray, element.PointArray.Length);
						}

						WindowsAPI.GDI.SelectObject(hDC, hOrgBrush);
						WindowsAPI.GDI.SelectObject(hDC, hOrgBrushPen);
						WindowsAPI.GDI.DeleteObject(hBrush);

					  break;
			  }
		  } // for(Int32 elementIndex = 0...

		  // This restores the DC's original pen and deletes whichever created pen was last
		  // selected.
		  WindowsAPI.GDI.DeleteObject(WindowsAPI.GDI.SelectObject(hDC, hOrgPen));

		  WindowsAPI.GDI.SetViewportOrgEx(hDC, op.x, op.y, ref op);
	  }

	  public void ShowSymbol(IntPtr hDC, Point pt, Double angle, SymbolShowMode mode,ColorTemplate colorTemplate)
	  {

		  Int32           cosA,
				            sinA;
		  Point           ptRotate;

		  // The trigonometric values are scaled by 2000 and truncated to integers, so all rotation
		  // math stays in integer arithmetic.
		  cosA= (Int32)(2000 * Math.Cos(angle));
		  sinA= (Int32)(2000 * Math.Sin(angle));

		  // A non-zero mode draws straight onto hDC with the current angle and colours, bypassing
		  // the cache.
		  if(mode != 0)
		  {
			  ptRotate   = pivotPoint;
			  ptRotate.X = (-pivotPoint.Y * sinA + pivotPoint.X * cosA) / 2000;
			  ptRotate.Y = (pivotPoint.Y  * cosA + pivotPoint.X * sinA) / 2000;

			  DrawElement(hDC, new Point(pt.X - ptRotate.X, pt.Y - ptRotate.Y),cosA,sinA,colorTemplate);
			  return;
		  }

		  // The cache is built only once, so later calls reuse the angle and colour template from
		  // the first cached call until Dispose is called.
		  if(m_hMemDC == IntPtr.Zero)
		  {
			  m_hMemDC  = WindowsAPI.GDI.CreateCompatibleDC(hDC);
			  m_hMemBmp = WindowsAPI.GDI.CreateCompatibleBitmap(hDC, MaxWidth, MaxWidth);
			  m_hOrgBmp = WindowsAPI.GDI.SelectObject(m_hMemDC, m_hMemBmp);

			  Int32 hBackBrush = WindowsAPI.GDI.CreateSolidBrush(m_nTransparentColor);

			  RECT rectSelect = new RECT();

			  rectSelect.Left = rectSelect.Top = 0;
			  rectSelect.Right = MaxWidth;
			  rectSelect.Bottom = MaxWidth;

			  WindowsAPI.GDI.FillRect(m_hMemDC, ref rectSelect, hBackBrush);
			  WindowsAPI.GDI.DeleteObject(hBackBrush);

			  DrawElement(m_hMemDC, new Point(MaxWidth / 2, MaxWidth / 2),cosA,sinA,colorTemplate);

			  ptOffset   = pivotPoint;
			  ptOffset.X = (-pivotPoint.Y * sinA + pivotPoint.X * cosA) / 2000;
			  ptOffset.Y = (pivotPoint.Y  * cosA + pivotPoint.X * sinA) / 2000;
		  }

      // With MaxWidth 40, pivot (0,0), angle 0 and pt (100,100), the copy starts at (80,80), which
      // puts the bitmap centre on pt.
      WindowsAPI.GDI.TransparentImage(
        hDC, pt.X - ptOffset.X - MaxWidth / 2, pt.Y - ptOffset.Y - MaxWidth / 2,
        MaxWidth, MaxWidth,
        m_hMemDC, 0,0, MaxWidth, MaxWidth, m_nTransparentColor);

	  }
	  /// <summary>
	  /// Clearing m_hMemDC makes the next cached ShowSymbol rebuild the bitmap.
	  /// </summary>
	  public void Dispose()
	  {

		  if(m_hMemDC != IntPtr.Zero)
		  {
			  WindowsAPI.GDI.SelectObject(m_hMemDC, m_hOrgBmp);
			  WindowsAPI.GDI.DeleteObject(m_hMemBmp);
			  WindowsAPI.GDI.DeleteDC(m_hMemDC);
			  WindowsAPI.GDI.DeleteObject(m_hOrgBmp);
        m_hMemDC = IntPtr.Zero;

		  }
		  return;
	  }

	  public Symbol()
	  {
		}
	}
}
