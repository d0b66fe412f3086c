/*
 * Converts raw byte codes into the lookup table's display enums, font weights, text alignment
 * flags and decimal digit arrays. Most conversions fall back to a default value for codes they do
 * not recognise. DisplayMode is the one conversion that works in both directions.
 */
using System;

using Collector;

namespace Library {
	public partial class LookupTable {

		/// <summary>
		/// Code 1 and any code other than 2, 17, 33 or 34 both give PaperChartPoint.
		/// </summary>
		private ShowStyle ByteToShowStyle(byte value) {

			switch (value) {

				case 1  : return ShowStyle.PaperChartPoint;
				case 2  : return ShowStyle.SimplifiedPoint;
				case 17 : return ShowStyle.Lines;
				case 33 : return ShowStyle.SymbolizedBoundariesArea;
				case 34 : return ShowStyle.PlainBoundariesArea;

				default : return ShowStyle.PaperChartPoint;

			}

		}

		public DisplayMode ByteToDisplayMode(byte value) {

			switch (value) {

				case 0  : return DisplayMode.Base;
				case 1  : return DisplayMode.MarinersStandard;
				case 2  : return DisplayMode.Standard;
				case 3  : return DisplayMode.Other;
				case 4  : return DisplayMode.VectorChartProducts;
				case 5  : return DisplayMode.RasterChartProducts;

				default : return DisplayMode.Base;

			}

		}

		/// <summary>
		/// For codes 0 to 5 this inverts ByteToDisplayMode, so those bytes survive a round trip
		/// unchanged.
		/// </summary>
		public static byte DisplayModeToByte(DisplayMode value) {

			switch (value) {

				case DisplayMode.Base               : return 0;
				case DisplayMode.Standard           : return 2;
				case DisplayMode.Other              : return 3;
				case DisplayMode.MarinersStandard   : return 1;
				case DisplayMode.VectorChartProducts: return 4;
				case DisplayMode.RasterChartProducts: return 5;

				default                             : return 0;

			}

		}

		private LineStyle ByteToLineStyle(byte value) {

			switch (value) {

				case 0  : return LineStyle.SOLD;
				case 1  : return LineStyle.DASH;
				case 2  : return LineStyle.DOTT;

				default : return LineStyle.SOLD;

			}

		}

		/// <summary>
		/// Code 4 and any unrecognised code both give weight 300.
		/// </summary>
		private short ByteToWeight(byte value) {

			switch (value) {

				case 5  : return 500;
				case 6  : return 700;
				case 4  : return 300;
				default : return 300;

			}

		}

		/// <summary>
		/// The horizontal code sets bit 1 or 2, and the vertical code sets bit 8 or 4; code 3 or
		/// any other value adds nothing. For example, horizontal 2 with vertical 1 gives 8 | 2 =
		/// 10.
		/// </summary>
		private int ByteToAlign(byte horizontal, byte vertical) {

			int horizontalFlags = 0;
			int verticalFlags = 0;

			switch (horizontal) {

				case 1 : horizontalFlags = 1; break;
				case 2 : horizontalFlags = 2; break;
				case 3 : horizontalFlags = 0; break;

			}

			switch (vertical) {

				case 1 : verticalFlags = 8; break;
				case 2 : verticalFlags = 4; break;
				case 3 : verticalFlags = 0; break;
			}

			return verticalFlags | horizontalFlags;

		}

		/// <summary>
		/// fetch the first item with the required code and return its string
		/// </summary>
		private string findSStringForCode(short code, FeatureAttribute[] array) {
			var val = Array.Find(array, delegate(FeatureAttribute fa) {
				return fa.Code == code;
			});
			if (val != null)
				return val.Value;
			else
				return string.Empty;
		}

		/// <summary>
		/// split a value into its decimal digits, least significant digit first
		/// </summary>
		private byte[] SplitDigits(uint value)
		{
			byte[] result;
			int count;
			int index;
			int carry;

			if (0U == value)
			{
				// Zero needs its own branch because Log10(0) is negative infinity; a new byte
				// array gives the single digit 0.
				result = new byte[1];
	
			}
			else
			{
				// This counts the decimal digits, e.g. 345 gives Log10 of about 2.54, truncated to
				// 2, plus 1, which is 3.
				count = (int)(Math.Log10(value)) + 1;
				byte[] digits = new byte[count];
				carry = 0;
	
				for (index = count - 1; index >= 0; index--)
				{
					// Carry holds the higher digits already taken, scaled up by ten. For 345:
					// 345/100 = 3 with carry 30, then 34-30 = 4 with carry 340, then 345-340 = 5,
					// giving [5,4,3].
					digits[index] = (byte) ((long)value / (int)Math.Pow(10.0, index) - carry);
					carry = (carry + digits[index]) * 10;
				}
	
				result = digits;


			}
			return result;

		}
	}

}
