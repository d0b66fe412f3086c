/*
 * Holds an int LinkIndex plus three one-byte fields: Ornt, Usag and Mask.
 */
namespace EncViewer
{
	public class FeaturePointer
	{
		public int LinkIndex;

		public byte Ornt;

		public byte Usag;

		public byte Mask;
	}
}
