/*
 * Holds one feature attribute: a numeric code and its text value, which starts out empty.
 */
namespace Collector
{
    public class FeatureAttribute
    {
        public short Code;

        public string Value = "";
    }
}
