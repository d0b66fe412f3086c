namespace Collector.LookupTable
{
    /// <summary>
    /// Object acronyms of the Chinese CN3 boundary symbols
    /// </summary>
    public static class CN3BoundarySymbolTypes
    {
        public const string _BndLin21 = "BNDLIN";
    }
}
