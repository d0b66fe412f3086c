using System.Drawing;

namespace Library
{
	//-----------------------------------------------------------------------------
	//	Class:	ComplexLineStyle
	//
	// Description:	Line Style object to hold one Line style definition
	//-----------------------------------------------------------------------------
	public class ComplexLineStyle
	{
		public string Name;
		public Point pivotPoint;
		public short Width;
		public short Height;
		public SymbolElement[] SymbolElementArray;
		public int MaxWidth;



        /// <summary>
        /// Start with no elements so Length can be read before a style is filled in.
        /// </summary>
        public ComplexLineStyle()
        {
            SymbolElementArray = new SymbolElement[0];
        }
	
	}//class
}//ns 
