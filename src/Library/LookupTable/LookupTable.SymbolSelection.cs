/*
 * Chooses chart symbol indices and label text from a feature's attribute array, looking attributes
 * up by numeric code with findSStringForCode and matching them against regular expressions from
 * the string table. GetSoundingSymbols turns a depth into a list of digit symbol indices, and
 * DrawRestrictionSymbol picks a single index and draws it. GetIsolatedDangerSymbol checks the
 * shared SafetyDepth and DepareList to decide whether a shallow object is drawn with its own
 * symbol. ReadLabelAttributes fills a string array that DrawLabelText then joins into one text
 * label.
 */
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
		private int GetPositionQualitySymbol(FeatureAttribute[] attributes) {

			int symbol = -1, quality;

			if (IntParse(findSStringForCode(402, attributes), out quality) && quality > 1 && quality < 10) symbol = 168;

			return symbol;
		}

		[MethodImpl (MethodImplOptions.NoInlining)]
		private List<int> GetSoundingSymbols(FeatureAttribute[] attributes, float depth) {

			int baseIndex = 0;
			List<int> symbols = new List<int>();

			// Depths at or under SafetyDepth use the 302 glyph block, and deeper ones use 240. The
			// marks below follow the same split.
			if (depth <= SafetyDepth) baseIndex = 302;
			else                      baseIndex = 240;

			Regex techniqueRegex = new Regex(str000000);
			if (techniqueRegex.IsMatch(findSStringForCode(156, attributes))) {
				if (baseIndex == 302) symbols.Add(363);
				else                  symbols.Add(300);
			}

			Regex qualityRegex  = new Regex(str000001);
			Regex statusRegex   = new Regex(str000002);
			Regex positionRegex = new Regex(str000003);
			// The else-if means that at most one quality mark is added, even when several regexes
			// match.
			if (qualityRegex.IsMatch(findSStringForCode(125, attributes)) || statusRegex.IsMatch(findSStringForCode(149, attributes))) {
				if (baseIndex == 302) symbols.Add(364);
				else                  symbols.Add(301);
			}
			else if (positionRegex.IsMatch(findSStringForCode(402, attributes))) {
				if (baseIndex == 302) symbols.Add(364);
				else                  symbols.Add(301);
			}

			byte[] digits = SplitDigits((uint)Math.Abs(depth));
			// Takes the first decimal digit from the fraction. For -5.7, (int) gives -5 and the
			// difference is -0.7, so tenths is 7. For 12.3 above safety, the tenths symbol is 240
			// + 3 + 50 = 293.
			byte   tenths = (byte)Math.Round(Math.Abs((depth - (int)depth) * 10));

			// Depths from 0 through 31 keep a tenths digit. For depths of 10 or more, and below
			// -10, it is dropped when zero. From above 31 the tenths digit is never shown.
			if (depth < -10) {
				symbols.Add(511);
				symbols.Add(baseIndex + digits[1] + 20);
				symbols.Add(baseIndex + digits[0] + 10);
				if (tenths != 0) symbols.Add(baseIndex + tenths + 50);
			}
			else if (depth < 0) {
				symbols.Add(510);
				symbols.Add(baseIndex + digits[0] + 10);
				symbols.Add(baseIndex + tenths  + 50);
			}
			else if (depth < 10) {
				symbols.Add(baseIndex + digits[0] + 10);
				symbols.Add(baseIndex + tenths  + 50);
			}
			else if (depth <= 31) {
				symbols.Add(baseIndex + digits[1] + 20);
				symbols.Add(baseIndex + digits[0] + 10);
				if (tenths != 0) symbols.Add(baseIndex + tenths + 50);
			}
			else if (depth < 100) {
				symbols.Add(baseIndex + digits[1] + 10);
				symbols.Add(baseIndex + digits[0]);
			}
			else if (depth < 1000) {
				symbols.Add(baseIndex + digits[2] + 20);
				symbols.Add(baseIndex + digits[1] + 10);
				symbols.Add(baseIndex + digits[0]     );
			}
			else if (depth < 10000) {
				symbols.Add(baseIndex + digits[3] + 20);
				symbols.Add(baseIndex + digits[2] + 10);
				symbols.Add(baseIndex + digits[1]     );
				symbols.Add(baseIndex + digits[0] + 40);
			}
			else if (depth < 100000) {
				symbols.Add(baseIndex + digits[4] + 30);
				symbols.Add(baseIndex + digits[3] + 20);
				symbols.Add(baseIndex + digits[2] + 10);
				symbols.Add(baseIndex + digits[1]     );
				symbols.Add(baseIndex + digits[0] + 40);
			}

			return symbols;
		}

		[MethodImpl (MethodImplOptions.NoInlining)]
		private void DrawRestrictionSymbol(IntPtr hdc, Point point, FeatureAttribute restriction) {

			int      symbolIndex;
			string   value;
			Regex    firstRegex  = new Regex(str000041);
			Regex    secondRegex = new Regex(str000042);
			Regex    thirdRegex  = new Regex(str000043);
			Regex    fourthRegex = new Regex(str000044);
			Regex    fifthRegex  = new Regex(str000045);

			value = restriction.Value;

			// The tests run in order, so a value matching the first regex never reaches the later
			// branches. If nothing matches, 230 is used.
			if (firstRegex.IsMatch(value)) {
				if (fourthRegex.IsMatch(value))     symbolIndex = 122;
				else if (fifthRegex.IsMatch(value)) symbolIndex = 123;
				else                                symbolIndex = 121;
			}
			else if (secondRegex.IsMatch(value)) {
				if (thirdRegex.IsMatch(value))      symbolIndex = 4;
				else if (fifthRegex.IsMatch(value)) symbolIndex = 5;
				else                                symbolIndex = 3;
			}
			else if (thirdRegex.IsMatch(value)) {
				if (fifthRegex.IsMatch(value)) symbolIndex = 144;
				else                           symbolIndex = 142;
			}
			else if (fifthRegex.IsMatch(value)) {
				symbolIndex = 151;
			}
			else symbolIndex = 230;

			DrawLibrarySymbol(EncViewer.ChartViewer.symbolsLib, hdc, symbolIndex, point);
		}

		[MethodImpl (MethodImplOptions.NoInlining)]
		private double GetDepthRangeValue(int index, FeatureAttribute[] attributes) {

			// Returns -1 unless the entry's name equals masked string 3357 and attribute 87 parses
			// to a value other than -1.
			double depth = -1, drval1 = 0;

			if (lookupArray[index].name == GetMaskedString(3357)) {
				if (DoubleParse(findSStringForCode(87, attributes), out drval1) && drval1 != -1) depth = drval1;
			}

			return depth;
		}

		[MethodImpl (MethodImplOptions.NoInlining)]
		private void ReadLabelAttributes(FeatureAttribute[] attributes, ref string[] info) {

			for (int index = 0; index < attributes.Length; ++index) {
				switch (attributes[index].Code) {
					case 37:
						try {
							if (attributes[index].Value == "") {
								info[0] = "";
							}
							else {
								// Drops the last character of the trimmed value. A whitespace-only
								// or null value makes Substring or Trim throw, and the catch
								// leaves the slot empty.
								info[0] = attributes[index].Value.Trim().Substring(0, attributes[index].Value.Trim().Length - 1);
							}
						}
						catch {
							info[0] = "";
						}
						break;
					case 95:
						info[5] = attributes[index].Value + GetString(888);
						break;
					case 107:
						try {
							if (attributes[index].Value == "") {
								info[1] = "";
							}
							else {
								info[1] = attributes[index].Value.Trim().Substring(0, attributes[index].Value.Trim().Length - 1);
							}
						}
						catch {
							info[1] = "";
						}
						break;
					case 141:
						info[2] = attributes[index].Value;
						break;
					case 142:
						info[4] = attributes[index].Value + GetString(882);
						break;
					case 149:
						try {
							if (attributes[index].Value == "") {
								info[7] = "";
							}
							else {
								info[7] = attributes[index].Value.Trim().Substring(0, attributes[index].Value.Trim().Length - 1);
							}
						}
						catch {
							info[7] = "";
						}
						break;
				}
			}
		}

		[MethodImpl (MethodImplOptions.NoInlining)]
		private void DrawLabelText(FeatureAttribute[] attributes, string[] info, Point point, byte verticalAlign, short offsetY) {

			TXStruct label   = new TXStruct();
			string   part;

			// Joins the parts in array order with no separator. A null part adds nothing.
			for (int i = 0; i < info.Length; i++) {
				part = info[i];

				label.StaticText   = label.StaticText + part;
			}

			label.Align        = ByteToAlign(3, verticalAlign);
			label.BodySize     = (short)(350 / offset + 6);
			label.Space        = 3;
			label.Style        = 1;
			label.Weight       = ByteToWeight(5);
			label.Width        = 1;
			// The horizontal offset is twice the computed body size.
			label.OffPoint.X   = 2 * label.BodySize;
			label.OffPoint.Y   = offsetY;
			label.ColorIndex   = 2;
			label.DisplayGroup = 23;

			AddTextLabel(ChartViewer.labelText, point, label, attributes);
		}

		[MethodImpl (MethodImplOptions.NoInlining)]
		private int GetIsolatedDangerSymbol(IntPtr handle, int index, FeatureAttribute[] attributes, double depth, ObjType type, Point point) {

			bool   found  = false;
			int    result = -1;
			string level;

			// Only objects at or above SafetyDepth can be isolated dangers. Deeper ones return -1
			// without the area scan.
			if (depth <= SafetyDepth) {
				for (int i = 0; i < DepareList.Count; i++) {
					// Uses the first depth area that contains the point. Line objects test that
					// area's drval2 strictly above SafetyDepth, and other objects test drval1 at
					// or above it.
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
					// Even inside safe water, the symbol is withheld when attribute 187 equals
					// either of these two strings.
					if (level != GetMaskedString(3361) && level != GetString(632)) result = 153;
				}
			}

			return result;
		}
	}
}

#pragma warning restore CS0649, IDE1006
