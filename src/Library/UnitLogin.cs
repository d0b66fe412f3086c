namespace Library
{
    /// <summary>
    /// Settings of the logged-in unit
    /// </summary>
    public static class UnitLogin
    {
        /// <summary>
        /// Draw with the Chinese CN2 symbol set
        /// </summary>
        public static bool CN2Mode;
    }
}
