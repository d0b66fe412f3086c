/*
 * Names a color template entry and holds its array of RGB values.
 */
namespace Library
{
	public class ColorTemplateElement
	{
		public string Name;

		public RGB[] colorArray;
	}
}
