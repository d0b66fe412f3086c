/*
 * Holds three public int fields, each zero until set, with no methods.
 */
namespace Library
{
    public class lineStrust
    {
        public int linecolor;
        public int lineStyle;
        public int lineWihe;
    }
}
