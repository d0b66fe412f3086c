using System.Text;

namespace Collector
{
    public static class StringStream
    {
        private static readonly Encoding encoding = Encoding.GetEncoding(936);

        /// <summary>
        /// Reads a fixed-width string: code page 936, cut at the first NUL, spaces kept
        /// </summary>
        public static string GetString(byte[] buffer, int index, int count)
        {
            if (count <= 0)
                return "";

            int end = System.Array.IndexOf(buffer, (byte)0, index, count);
            return encoding.GetString(buffer, index, (end < 0 ? index + count : end) - index);
        }
    }
}
