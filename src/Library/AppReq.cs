namespace Library
{
    /// <summary>
    /// Application resources
    /// </summary>
    public static class AppReq
    {
        /// <summary>
        /// Base of the application's strings in the string table
        /// </summary>
        public static int mRES_INDEX = 0;
    }
}
