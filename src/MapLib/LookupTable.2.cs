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
			if (coordinates.type == ObjType.POINT)
			{
				int symbolIndex = CKkR7WZrUi(attributes);
				if (symbolIndex > 0)
				{
					TAoHWUIgc9sBvlXQgc5(EncViewer.ChartViewer.symbolsLib, hdc, symbolIndex, (Point)coordinates.coordinate);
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
			double depth = -1;
			double soundingValue = -1;
			List<int> soundingSymbols = new List<int>();
			String category = cRQRvNsJVK(71, attributes);
			String waterLevel = cRQRvNsJVK(187, attributes);
			bool hasSoundingValue = false;

			if (DoubleParse(cRQRvNsJVK(179, attributes), out soundingValue))
			{
				hasSoundingValue = true;
				depth = soundingValue;
				soundingSymbols = mH8R1KpBEx(attributes, (float)depth);
			}
			else
			{
				double areaDepth = 0;
				if (coordinates.type == ObjType.AREA)
				{
					areaDepth = mXrRts0AHF(featureIndex, attributes);
				}
				if (areaDepth > 0)
				{
					depth = areaDepth;
				}
				else if (BpkBdxLnjMMWm1DXoL6(category, string.Empty))
				{
					if (i0mU8dIxhrDOnHQAf0E(category, eBFsOVImp1jW8KSIiLE(632)))
					{
						if (waterLevel != null && (i0mU8dIxhrDOnHQAf0E(waterLevel, eBFsOVImp1jW8KSIiLE(822)) || i0mU8dIxhrDOnHQAf0E(waterLevel, eBFsOVImp1jW8KSIiLE(1338))))
						{
							depth = 0;
						}
						else
						{
							depth = -15;
						}
					}
					else if (i0mU8dIxhrDOnHQAf0E(category, eBFsOVImp1jW8KSIiLE(372)))
					{
						depth = 20;
					}
					else if (i0mU8dIxhrDOnHQAf0E(category, eBFsOVImp1jW8KSIiLE(800)) || i0mU8dIxhrDOnHQAf0E(category, eBFsOVImp1jW8KSIiLE(1338)))
					{
						depth = -15;
					}
				}
				else if (i0mU8dIxhrDOnHQAf0E(waterLevel, eBFsOVImp1jW8KSIiLE(822)) || i0mU8dIxhrDOnHQAf0E(waterLevel, eBFsOVImp1jW8KSIiLE(1338)))
				{
					depth = 0;
				}
				else
				{
					depth = -15;
				}
			}

			int dangerSymbol = LUuRXnMkMy(hdc, featureIndex, attributes, depth, coordinates.type, coordinates.centerPoint);
			int qualitySymbol = CKkR7WZrUi(attributes);

			if (coordinates.type == ObjType.POINT)
			{
				int symbolIndex = -1;
				if (dangerSymbol > 0)
				{
					TAoHWUIgc9sBvlXQgc5(EncViewer.ChartViewer.symbolsLib, hdc, dangerSymbol, (Point)coordinates.coordinate);
					return;
				}
				if (soundingValue > 0)
				{
					if (soundingValue <= 20)
					{
						symbolIndex = 98;
						foreach (int soundingSymbol in soundingSymbols)
						{
							TAoHWUIgc9sBvlXQgc5(EncViewer.ChartViewer.symbolsLib, hdc, soundingSymbol, (Point)coordinates.coordinate);
						}
					}
					else
					{
						symbolIndex = 99;
					}
					TAoHWUIgc9sBvlXQgc5(EncViewer.ChartViewer.symbolsLib, hdc, symbolIndex, (Point)coordinates.coordinate);
					return;
				}
				if (waterLevel != null && i0mU8dIxhrDOnHQAf0E(waterLevel, eBFsOVImp1jW8KSIiLE(822)))
				{
					symbolIndex = i0mU8dIxhrDOnHQAf0E(category, eBFsOVImp1jW8KSIiLE(372)) ? 444 : 445;
				}
				else if (waterLevel != null && (i0mU8dIxhrDOnHQAf0E(waterLevel, eBFsOVImp1jW8KSIiLE(372)) || i0mU8dIxhrDOnHQAf0E(waterLevel, eBFsOVImp1jW8KSIiLE(632)) || i0mU8dIxhrDOnHQAf0E(waterLevel, eBFsOVImp1jW8KSIiLE(800)) || i0mU8dIxhrDOnHQAf0E(waterLevel, eBFsOVImp1jW8KSIiLE(1338))))
				{
					symbolIndex = 443;
				}
				else if (i0mU8dIxhrDOnHQAf0E(category, eBFsOVImp1jW8KSIiLE(800)) || i0mU8dIxhrDOnHQAf0E(category, eBFsOVImp1jW8KSIiLE(1338)))
				{
					symbolIndex = 443;
				}
				else
				{
					symbolIndex = 445;
				}
				TAoHWUIgc9sBvlXQgc5(EncViewer.ChartViewer.symbolsLib, hdc, symbolIndex, (Point)coordinates.coordinate);
				return;
			}

			if (coordinates.type != ObjType.AREA)
			{
				return;
			}

			int positionQuality = -1;
			Point[][] lines = (Point[][])coordinates.coordinate;
			if (IntParse(cRQRvNsJVK(402, attributes), out positionQuality) && positionQuality > 1 && positionQuality < 10)
			{
				LCStruct lowAccuracyLine = new LCStruct();
				lowAccuracyLine.nIndex = 27;
				bs1RhIViEZ(hdc, lines, lowAccuracyLine);
				return;
			}

			LSStruct outline = new LSStruct();
			outline.LineWidth = 1;
			outline.Type = LineStyle.DOTT;
			ACStruct fill = new ACStruct();
			if (coordinates.doclip)
			{
				lines = (Point[][])JdjBmWIMpUyjX5ZL57N((Point[][])coordinates.coordinate, coordinates.clipRect);
			}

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
			else if (waterLevel != null && (i0mU8dIxhrDOnHQAf0E(waterLevel, eBFsOVImp1jW8KSIiLE(372)) || i0mU8dIxhrDOnHQAf0E(waterLevel, eBFsOVImp1jW8KSIiLE(632))))
			{
				outline.Type = LineStyle.SOLD;
				fill.ColorIndex = 10;
			}
			else if (waterLevel != null && i0mU8dIxhrDOnHQAf0E(waterLevel, eBFsOVImp1jW8KSIiLE(800)))
			{
				outline.Type = LineStyle.DASH;
				fill.ColorIndex = 32;
			}
			else
			{
				fill.ColorIndex = 31;
			}

			if (!hasSoundingValue)
			{
				return;
			}

			if (dangerSymbol > 0)
			{
				TAoHWUIgc9sBvlXQgc5(EncViewer.ChartViewer.symbolsLib, hdc, dangerSymbol, coordinates.centerPoint);
			}

			if (TJCE5KLDOnyfvxj66Xk(LIDRYda05i) != ShowStandard.ALL && dangerSymbol < 0)
			{
				rwiR4Re50y(hdc, (Point[][])coordinates.coordinate, fill);
				FJuRFdWmyv(hdc, lines, outline);
				if (qualitySymbol > 0)
				{
					TAoHWUIgc9sBvlXQgc5(EncViewer.ChartViewer.symbolsLib, hdc, qualitySymbol, coordinates.centerPoint);
				}
				return;
			}

			if (qualitySymbol > 0)
			{
				TAoHWUIgc9sBvlXQgc5(EncViewer.ChartViewer.symbolsLib, hdc, qualitySymbol, coordinates.centerPoint);
			}
			if (soundingValue <= 20)
			{
				foreach (int soundingSymbol in soundingSymbols)
				{
					TAoHWUIgc9sBvlXQgc5(EncViewer.ChartViewer.symbolsLib, hdc, soundingSymbol, coordinates.centerPoint);
				}
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void DrawShorelineConstruction(IntPtr hdc, Coordinate_obj coordinates, FeatureAttribute[] attributes)
		{
			Point[][] lines = null;
			if (coordinates.type != ObjType.POINT)
			{
				lines = (Point[][])coordinates.coordinate;
				if (lines == null)
				{
					return;
				}
			}

			int positionQuality = -1;
			if (IntParse(cRQRvNsJVK(402, attributes), out positionQuality) && positionQuality > 1 && positionQuality < 10)
			{
				if (coordinates.type == ObjType.POINT)
				{
					TAoHWUIgc9sBvlXQgc5(EncViewer.ChartViewer.symbolsLib, hdc, 168, (Point)coordinates.coordinate);
				}
				else
				{
					LCStruct lowAccuracyLine = new LCStruct();
					lowAccuracyLine.nIndex = 23;
					if (coordinates.doclip)
					{
						lines = (Point[][])JdjBmWIMpUyjX5ZL57N((Point[][])coordinates.coordinate, coordinates.clipRect);
					}
					bs1RhIViEZ(hdc, lines, lowAccuracyLine);
				}
			}

			if (coordinates.type == ObjType.POINT)
			{
				return;
			}

			String condition = cRQRvNsJVK(81, attributes);
			String category = cRQRvNsJVK(60, attributes);
			String waterLevel = cRQRvNsJVK(187, attributes);

			LSStruct line = new LSStruct();
			line.ColorIndex = 23;
			line.LineWidth = 2;
			line.Type = LineStyle.SOLD;

			if (i0mU8dIxhrDOnHQAf0E(condition, eBFsOVImp1jW8KSIiLE(372)) || i0mU8dIxhrDOnHQAf0E(condition, eBFsOVImp1jW8KSIiLE(632)))
			{
				line.LineWidth = 1;
				line.Type = LineStyle.DASH;
			}
			else if (i0mU8dIxhrDOnHQAf0E(category, eBFsOVImp1jW8KSIiLE(816)) || i0mU8dIxhrDOnHQAf0E(category, eBFsOVImp1jW8KSIiLE(1360)) || i0mU8dIxhrDOnHQAf0E(category, eBFsOVImp1jW8KSIiLE(744)))
			{
				line.LineWidth = 4;
			}
			else if (i0mU8dIxhrDOnHQAf0E(waterLevel, eBFsOVImp1jW8KSIiLE(632)) || i0mU8dIxhrDOnHQAf0E(waterLevel, eBFsOVImp1jW8KSIiLE(822)) || i0mU8dIxhrDOnHQAf0E(waterLevel, eBFsOVImp1jW8KSIiLE(800)))
			{
				line.Type = LineStyle.DASH;
				line.LineWidth = 1;
			}

			if (coordinates.doclip)
			{
				lines = (Point[][])JdjBmWIMpUyjX5ZL57N((Point[][])coordinates.coordinate, coordinates.clipRect);
			}
			FJuRFdWmyv(hdc, lines, line);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void DrawQualityOfPositionLine(IntPtr hdc, int featureIndex, Point[][] lines, FeatureAttribute[] attributes)
		{
			int positionQuality = 0;
			if (IntParse(cRQRvNsJVK(402, attributes), out positionQuality) && positionQuality >= 2 && positionQuality <= 9)
			{
				LCStruct lowAccuracyLine = new LCStruct();
				lowAccuracyLine.nIndex = 23;
				bs1RhIViEZ(hdc, lines, lowAccuracyLine);
				return;
			}

			if (i0mU8dIxhrDOnHQAf0E(bcYRykthtm[featureIndex].name, eBFsOVImp1jW8KSIiLE(1368)) && i0mU8dIxhrDOnHQAf0E(cRQRvNsJVK(82, attributes), eBFsOVImp1jW8KSIiLE(372)))
			{
				LSStruct wideLine = new LSStruct();
				wideLine.LineWidth = 3;
				wideLine.ColorIndex = 9;
				wideLine.Type = LineStyle.SOLD;
				FJuRFdWmyv(hdc, lines, wideLine);
			}

			LSStruct thinLine = new LSStruct();
			thinLine.LineWidth = 1;
			thinLine.ColorIndex = 23;
			thinLine.Type = LineStyle.SOLD;
			FJuRFdWmyv(hdc, lines, thinLine);
		}
	}
}
