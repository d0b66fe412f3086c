/*
 * Data holders for symbol parts: type, width, colour index, transparency and points, or colour and
 * points for ScaleElement.
 */
using System;
using System.Drawing;

namespace Library
{
public class SymbolElement
{
	public SymbolElementType ElementType;
	public short LineWidth;
	public short ColorIndex;
	public Byte Transparent;
	public Point [] PointArray;
	public SymbolElement()
	{
		PointArray = new Point[0];
	}
}

public class ScaleElement
{
	public int colorindex;
	public Point [] pointArry;
	public ScaleElement()
	{

	}
}
}
