using System;
using System.Collections.Generic;
using System.Drawing;
using System.Text.RegularExpressions;
using Collector;
using System.Runtime.CompilerServices;
using static Library.StringTable;

#pragma warning disable CS0649, IDE1006

namespace Library
{
    public partial class LookupTable {

		[MethodImpl (MethodImplOptions.NoInlining)]
		private int GetPositionQualitySymbol(FeatureAttribute[] o) {

			int x = -1, y;

			if (IntParse(findSStringForCode(402, o), out y) && y > 1 && y < 10) x = 168;

			return x;
		}

		[MethodImpl (MethodImplOptions.NoInlining)]
		private List<int> GetSoundingSymbols(FeatureAttribute[] o, float x) {

			int id = 0;
			List<int> lIs = new List<int>();

			if (x <= SafetyDepth) id = 302;
			else                  id = 240;

			Regex techniqueRegex = new Regex(str000000);
			if (techniqueRegex.IsMatch(findSStringForCode(156, o))) {
				if (id == 302) lIs.Add(363);
				else           lIs.Add(300);
			}

			Regex qualityRegex  = new Regex(str000001);
			Regex statusRegex   = new Regex(str000002);
			Regex positionRegex = new Regex(str000003);
			if (qualityRegex.IsMatch(findSStringForCode(125, o)) || statusRegex.IsMatch(findSStringForCode(149, o))) {
				if (id == 302) lIs.Add(364);
				else           lIs.Add(301);
			}
			else if (positionRegex.IsMatch(findSStringForCode(402, o))) {
				if (id == 302) lIs.Add(364);
				else           lIs.Add(301);
			}

			byte[] a = convertDLongToString((uint)Math.Abs(x));
			byte   f = (byte)Math.Round(Math.Abs((x - (int)x) * 10));

			if (x < -10) {
				lIs.Add(511);
				lIs.Add(id + a[1] + 20);
				lIs.Add(id + a[0] + 10);
				if (f != 0) lIs.Add(id + f + 50);
			}
			else if (x < 0) {
				lIs.Add(510);
				lIs.Add(id + a[0] + 10);
				lIs.Add(id + f  + 50);
			}
			else if (x < 10) {
				lIs.Add(id + a[0] + 10);
				lIs.Add(id + f  + 50);
			}
			else if (x <= 31) {
				lIs.Add(id + a[1] + 20);
				lIs.Add(id + a[0] + 10);
				if (f != 0) lIs.Add(id + f + 50);
			}
			else if (x < 100) {
				lIs.Add(id + a[1] + 10);
				lIs.Add(id + a[0]);
			}
			else if (x < 1000) {
				lIs.Add(id + a[2] + 20);
				lIs.Add(id + a[1] + 10);
				lIs.Add(id + a[0]     );
			}
			else if (x < 10000) {
				lIs.Add(id + a[3] + 20);
				lIs.Add(id + a[2] + 10);
				lIs.Add(id + a[1]     );
				lIs.Add(id + a[0] + 40);
			}
			else if (x < 100000) {
				lIs.Add(id + a[4] + 30);
				lIs.Add(id + a[3] + 20);
				lIs.Add(id + a[2] + 10);
				lIs.Add(id + a[1]     );
				lIs.Add(id + a[0] + 40);
			}

			return lIs;
		}

		[MethodImpl (MethodImplOptions.NoInlining)]
		private void DrawCategorySymbol(IntPtr o, Point x, FeatureAttribute y) {

			int      id;
			string   iD;
			Regex    firstRegex  = new Regex(str000041);
			Regex    secondRegex = new Regex(str000042);
			Regex    thirdRegex  = new Regex(str000043);
			Regex    fourthRegex = new Regex(str000044);
			Regex    fifthRegex  = new Regex(str000045);

			iD = y.Value;

			if (firstRegex.IsMatch(iD)) {
				if (fourthRegex.IsMatch(iD))     id = 122;
				else if (fifthRegex.IsMatch(iD)) id = 123;
				else                             id = 121;
			}
			else if (secondRegex.IsMatch(iD)) {
				if (thirdRegex.IsMatch(iD))      id = 4;
				else if (fifthRegex.IsMatch(iD)) id = 5;
				else                             id = 3;
			}
			else if (thirdRegex.IsMatch(iD)) {
				if (fifthRegex.IsMatch(iD)) id = 144;
				else                        id = 142;
			}
			else if (fifthRegex.IsMatch(iD)) {
				id = 151;
			}
			else id = 230;

			DrawLibrarySymbol(EncViewer.ChartViewer.symbolsLib, o, id, x);
		}

		[MethodImpl (MethodImplOptions.NoInlining)]
		private double GetDepthRangeValue(int o, FeatureAttribute[] x) {

			double y = -1, a = 0;

			if (lookupArray[o].name == GetMaskedString(3357)) {
				if (DoubleParse(findSStringForCode(87, x), out a) && a != -1) y = a;
			}

			return y;
		}

		[MethodImpl (MethodImplOptions.NoInlining)]
		private void ReadLabelAttributes(FeatureAttribute[] o, ref string[] x) {

			for (int index = 0; index < o.Length; ++index) {
				switch (o[index].Code) {
					case 37:
						try {
							if (o[index].Value == "") {
								x[0] = "";
							}
							else {
								x[0] = o[index].Value.Trim().Substring(0, o[index].Value.Trim().Length - 1);
							}
						}
						catch {
							x[0] = "";
						}
						break;
					case 95:
						x[5] = o[index].Value + GetString(888);
						break;
					case 107:
						try {
							if (o[index].Value == "") {
								x[1] = "";
							}
							else {
								x[1] = o[index].Value.Trim().Substring(0, o[index].Value.Trim().Length - 1);
							}
						}
						catch {
							x[1] = "";
						}
						break;
					case 141:
						x[2] = o[index].Value;
						break;
					case 142:
						x[4] = o[index].Value + GetString(882);
						break;
					case 149:
						try {
							if (o[index].Value == "") {
								x[7] = "";
							}
							else {
								x[7] = o[index].Value.Trim().Substring(0, o[index].Value.Trim().Length - 1);
							}
						}
						catch {
							x[7] = "";
						}
						break;
				}
			}
		}

		[MethodImpl (MethodImplOptions.NoInlining)]
		private void DrawLabelText(FeatureAttribute[] o, string[] x, Point y, byte al, short am) {

			TXStruct an   = new TXStruct();
			string   ao;
			string[] ap = x;

			for (int i = 0; i < ap.Length; i++) {
				ao = ap[i];

				an.StaticText   = an.StaticText + ao;
			}

			an.Align        = ByteToFlags(3, al);
			an.BodySize     = (short)(350 / offset + 6);
			an.Space        = 3;
			an.Style        = 1;
			an.Weight       = ByteToPriority(5);
			an.Width        = 1;
			an.OffPoint.X   = 2 * an.BodySize;
			an.OffPoint.Y   = (int)am;
			an.ColorIndex   = 2;
			an.DisplayGroup = 23;

			AddTextLabel(ChartViewer.labelText, y, an, o);
		}

		[MethodImpl (MethodImplOptions.NoInlining)]
		private int GetIsolatedDangerSymbol(IntPtr handle, int index, FeatureAttribute[] attributes, double depth, ObjType type, Point point) {

			bool   found  = false;
			int    result = -1;
			string level;

			if (depth <= SafetyDepth) {
				for (int i = 0; i < DepareList.Count; i++) {
					if (!PtInPolygon(DepareList[i].areaLines, point)) continue;

					if (type != ObjType.LINES) {
						if (DepareList[i].drval1 >= SafetyDepth) {
							found = true;
							break;
						}
					}
					else if (DepareList[i].drval2 > SafetyDepth) {
						found = true;
						break;
					}
				}

				if (found) {
					level = findSStringForCode(187, attributes);
					if (level != GetMaskedString(3361) && level != GetString(632)) result = 153;
				}
			}

			return result;
		}
	}
}

#pragma warning restore CS0649, IDE1006
