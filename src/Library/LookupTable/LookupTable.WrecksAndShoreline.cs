/*
 * Draws wreck, shoreline-construction and position-quality features into the device context hdc.
 * Each method branches on the geometry type of the Coordinate_obj (points, lines or area) and
 * reads attribute strings with findSStringForCode, comparing them with GetString values. From
 * these it picks a library symbol, a complex line or a simple line style. DrawQualityOfPosition
 * passes line geometry on to DrawQualityOfPositionLine. In all three line-drawing paths, an
 * attribute 402 value that parses to an integer from 2 to 9 swaps the normal style for a complex
 * line.
 */
using System;
using System.Drawing;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using EncViewer;
using Collector;

namespace Library
{
	public partial class LookupTable
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void DrawQualityOfPosition(IntPtr hdc, int featureIndex, Coordinate_obj coordinates, FeatureAttribute[] attributes)
		{
			// Points get one symbol at the point, lines are handed to DrawQualityOfPositionLine,
			// and any other geometry type draws nothing.
			if (coordinates.type == ObjType.POINTS)
			{
				int symbolIndex = GetPositionQualitySymbol(attributes);
				// An index of zero or below from GetPositionQualitySymbol means there is no symbol
				// to draw.
				if (symbolIndex > 0)
				{
					DrawLibrarySymbol(EncViewer.ChartViewer.symbolsLib, hdc, symbolIndex, (Point)coordinates.coordinate);
				}
				return;
			}
			if (coordinates.type == ObjType.LINES)
			{
				DrawQualityOfPositionLine(hdc, featureIndex, (Point[][])coordinates.coordinate, attributes);
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void DrawWreck(IntPtr hdc, int featureIndex, Coordinate_obj coordinates, FeatureAttribute[] attributes)
		{
			// depth keeps -1 unless one of the branches below assigns it, for example when the
			// category string is non-empty but matches none of the three compared strings.
			double depth = -1;
			double soundingValue = -1;
			List<int> soundingSymbols = new List<int>();
			String category = findSStringForCode(71, attributes);
			String waterLevel = findSStringForCode(187, attributes);
			bool hasSoundingValue = false;

			// A parsed attribute 179 value is used directly as depth and also produces the
			// sounding symbols drawn later; hasSoundingValue records that this path was taken.
			if (DoubleParse(findSStringForCode(179, attributes), out soundingValue))
			{
				hasSoundingValue = true;
				depth = soundingValue;
				soundingSymbols = GetSoundingSymbols(attributes, (float)depth);
			}
			else
			{
				double areaDepth = 0;
				// Only areas ask GetDepthRangeValue, and only a positive result is kept; zero or
				// below falls through to the category and water-level rules.
				if (coordinates.type == ObjType.AREA)
				{
					areaDepth = GetDepthRangeValue(featureIndex, attributes);
				}
				if (areaDepth > 0)
				{
					depth = areaDepth;
				}
				else if (StringNotEquals(category, string.Empty))
				{
					if (StringEquals(category, GetString(632)))
					{
						if (waterLevel != null && (StringEquals(waterLevel, GetString(822)) || StringEquals(waterLevel, GetString(1338))))
						{
							depth = 0;
						}
						else
						{
							depth = -15;
						}
					}
					else if (StringEquals(category, GetString(372)))
					{
						depth = 20;
					}
					else if (StringEquals(category, GetString(800)) || StringEquals(category, GetString(1338)))
					{
						depth = -15;
					}
				}
				else if (StringEquals(waterLevel, GetString(822)) || StringEquals(waterLevel, GetString(1338)))
				{
					depth = 0;
				}
				else
				{
					depth = -15;
				}
			}

			// The danger symbol is computed for every geometry type because both the point path
			// and the area path test it.
			int dangerSymbol = GetIsolatedDangerSymbol(hdc, featureIndex, attributes, depth, coordinates.type, coordinates.centerPoint);
			int qualitySymbol = GetPositionQualitySymbol(attributes);

			if (coordinates.type == ObjType.POINTS)
			{
				int symbolIndex = -1;
				// On points a positive danger symbol is drawn alone and suppresses every other
				// symbol.
				if (dangerSymbol > 0)
				{
					DrawLibrarySymbol(EncViewer.ChartViewer.symbolsLib, hdc, dangerSymbol, (Point)coordinates.coordinate);
					return;
				}
				// Example: a value of 12.5 draws each sounding symbol and then symbol 98, while 25
				// draws only symbol 99 and no sounding symbols.
				if (soundingValue > 0)
				{
					if (soundingValue <= 20)
					{
						symbolIndex = 98;
						foreach (int soundingSymbol in soundingSymbols)
						{
							DrawLibrarySymbol(EncViewer.ChartViewer.symbolsLib, hdc, soundingSymbol, (Point)coordinates.coordinate);
						}
					}
					else
					{
						symbolIndex = 99;
					}
					DrawLibrarySymbol(EncViewer.ChartViewer.symbolsLib, hdc, symbolIndex, (Point)coordinates.coordinate);
					return;
				}
				// Water level is tested before category, so a category match only decides when the
				// water level matches none of the listed strings.
				if (waterLevel != null && StringEquals(waterLevel, GetString(822)))
				{
					symbolIndex = StringEquals(category, GetString(372)) ? 444 : 445;
				}
				else if (waterLevel != null && (StringEquals(waterLevel, GetString(372)) || StringEquals(waterLevel, GetString(632)) || StringEquals(waterLevel, GetString(800)) || StringEquals(waterLevel, GetString(1338))))
				{
					symbolIndex = 443;
				}
				else if (StringEquals(category, GetString(800)) || StringEquals(category, GetString(1338)))
				{
					symbolIndex = 443;
				}
				else
				{
					symbolIndex = 445;
				}
				DrawLibrarySymbol(EncViewer.ChartViewer.symbolsLib, hdc, symbolIndex, (Point)coordinates.coordinate);
				return;
			}

			if (coordinates.type != ObjType.AREA)
			{
				return;
			}

			int positionQuality = -1;
			Point[][] lines = (Point[][])coordinates.coordinate;
			if (IntParse(findSStringForCode(402, attributes), out positionQuality) && positionQuality > 1 && positionQuality < 10)
			{
				LCStruct lowAccuracyLine = new LCStruct();
				lowAccuracyLine.nIndex = 27;
				DrawLineComplex(hdc, lines, lowAccuracyLine);
				return;
			}

			LSStruct outline = new LSStruct();
			outline.LineWidth = 1;
			outline.Type = LineStyle.DOTT;
			ACStruct fill = new ACStruct();
			// Only the outline uses the clipped lines; the fills below still pass the unclipped
			// coordinate array to DrawAC.
			if (coordinates.doclip)
			{
				lines = (Point[][])GetAreaBoundLines((Point[][])coordinates.coordinate, coordinates.clipRect);
			}

			// The first matching rule sets the outline style and the fill colour; the
			// danger-symbol and sounding branches set an outline colour but leave the fill unset.
			if (dangerSymbol > 0)
			{
				outline.ColorIndex = 2;
			}
			else if (hasSoundingValue)
			{
				if (soundingValue > 20)
				{
					outline.Type = LineStyle.DASH;
				}
				outline.ColorIndex = 2;
			}
			else if (waterLevel != null && (StringEquals(waterLevel, GetString(372)) || StringEquals(waterLevel, GetString(632))))
			{
				outline.Type = LineStyle.SOLD;
				fill.ColorIndex = 10;
			}
			else if (waterLevel != null && StringEquals(waterLevel, GetString(800)))
			{
				outline.Type = LineStyle.DASH;
				fill.ColorIndex = 32;
			}
			else
			{
				fill.ColorIndex = 31;
			}

			// Without a sounding value and with a negative danger symbol, the area is just filled
			// and outlined with no symbols.
			if (!hasSoundingValue && dangerSymbol < 0)
			{
				DrawAC(hdc, (Point[][])coordinates.coordinate, fill);
				DrawLine(hdc, lines, outline);
				return;
			}

			if (dangerSymbol > 0)
			{
				DrawLibrarySymbol(EncViewer.ChartViewer.symbolsLib, hdc, dangerSymbol, coordinates.centerPoint);
			}

			// Outside the ALL show standard, and with no danger symbol, the fill and outline are
			// drawn together with the quality symbol, but no sounding symbols.
			if (GetChartShowStandard(ChartViewer) != ShowStandard.ALL && dangerSymbol < 0)
			{
				DrawAC(hdc, (Point[][])coordinates.coordinate, fill);
				DrawLine(hdc, lines, outline);
				if (qualitySymbol > 0)
				{
					DrawLibrarySymbol(EncViewer.ChartViewer.symbolsLib, hdc, qualitySymbol, coordinates.centerPoint);
				}
				return;
			}

			// In the remaining cases no fill or outline is drawn, only symbols at the centre
			// point; the sounding list is empty unless attribute 179 parsed.
			if (qualitySymbol > 0)
			{
				DrawLibrarySymbol(EncViewer.ChartViewer.symbolsLib, hdc, qualitySymbol, coordinates.centerPoint);
			}
			if (soundingValue <= 20)
			{
				foreach (int soundingSymbol in soundingSymbols)
				{
					DrawLibrarySymbol(EncViewer.ChartViewer.symbolsLib, hdc, soundingSymbol, coordinates.centerPoint);
				}
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void DrawShorelineConstruction(IntPtr hdc, Coordinate_obj coordinates, FeatureAttribute[] attributes)
		{
			Point[][] lines = null;
			// A non-point feature whose coordinate is null returns before anything is drawn.
			if (coordinates.type != ObjType.POINTS)
			{
				lines = (Point[][])coordinates.coordinate;
				if (lines == null)
				{
					return;
				}
			}

			int positionQuality = -1;
			if (IntParse(findSStringForCode(402, attributes), out positionQuality) && positionQuality > 1 && positionQuality < 10)
			{
				if (coordinates.type == ObjType.POINTS)
				{
					DrawLibrarySymbol(EncViewer.ChartViewer.symbolsLib, hdc, 168, (Point)coordinates.coordinate);
				}
				else
				{
					LCStruct lowAccuracyLine = new LCStruct();
					lowAccuracyLine.nIndex = 23;
					if (coordinates.doclip)
					{
						lines = (Point[][])GetAreaBoundLines((Point[][])coordinates.coordinate, coordinates.clipRect);
					}
					DrawLineComplex(hdc, lines, lowAccuracyLine);
					return;
				}
			}

			// Apart from the low-accuracy symbol, points draw nothing for this feature.
			if (coordinates.type == ObjType.POINTS)
			{
				return;
			}

			String condition = findSStringForCode(81, attributes);
			String category = findSStringForCode(60, attributes);
			String waterLevel = findSStringForCode(187, attributes);

			// The default is colour 23, width 2, solid. Only the first matching rule applies:
			// condition gives a thin dashed line, category gives width 4, and water level gives a
			// thin dashed line.
			LSStruct line = new LSStruct();
			line.ColorIndex = 23;
			line.LineWidth = 2;
			line.Type = LineStyle.SOLD;

			if (StringEquals(condition, GetString(372)) || StringEquals(condition, GetString(632)))
			{
				line.LineWidth = 1;
				line.Type = LineStyle.DASH;
			}
			else if (StringEquals(category, GetString(816)) || StringEquals(category, GetString(1360)) || StringEquals(category, GetString(744)))
			{
				line.LineWidth = 4;
			}
			else if (StringEquals(waterLevel, GetString(632)) || StringEquals(waterLevel, GetString(822)) || StringEquals(waterLevel, GetString(800)))
			{
				line.Type = LineStyle.DASH;
				line.LineWidth = 1;
			}

			if (coordinates.doclip)
			{
				lines = (Point[][])GetAreaBoundLines((Point[][])coordinates.coordinate, coordinates.clipRect);
			}
			DrawLine(hdc, lines, line);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void DrawQualityOfPositionLine(IntPtr hdc, int featureIndex, Point[][] lines, FeatureAttribute[] attributes)
		{
			int positionQuality = 0;
			if (IntParse(findSStringForCode(402, attributes), out positionQuality) && positionQuality >= 2 && positionQuality <= 9)
			{
				LCStruct lowAccuracyLine = new LCStruct();
				lowAccuracyLine.nIndex = 23;
				DrawLineComplex(hdc, lines, lowAccuracyLine);
				return;
			}

			// When the lookup entry's name and attribute 82 both match, a wide line of colour 9 is
			// drawn first, so the thin colour-23 line is drawn over it.
			if (StringEquals(lookupArray[featureIndex].name, GetString(1368)) && StringEquals(findSStringForCode(82, attributes), GetString(372)))
			{
				LSStruct wideLine = new LSStruct();
				wideLine.LineWidth = 3;
				wideLine.ColorIndex = 9;
				wideLine.Type = LineStyle.SOLD;
				DrawLine(hdc, lines, wideLine);
			}

			LSStruct thinLine = new LSStruct();
			thinLine.LineWidth = 1;
			thinLine.ColorIndex = 23;
			thinLine.Type = LineStyle.SOLD;
			DrawLine(hdc, lines, thinLine);
		}
	}
}
