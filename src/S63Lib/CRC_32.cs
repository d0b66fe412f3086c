namespace S63Lib
{
    public static class CRC_32
    {
        private static readonly uint[] table = MakeTable();

        /// <summary>
        /// Standard CRC-32 (IEEE 802.3, as zlib) of count bytes from offset
        /// </summary>
        public static int GetCRC32(byte[] data, int offset, int count)
        {
            uint crc = 0xFFFFFFFF;
            for (int i = offset; i < offset + count; i++)
                crc = table[(crc ^ data[i]) & 0xFF] ^ (crc >> 8);
            return unchecked((int)~crc);
        }

        private static uint[] MakeTable()
        {
            uint[] t = new uint[256];
            for (uint n = 0; n < 256; n++)
            {
                uint c = n;
                for (int k = 0; k < 8; k++)
                    c = (c & 1) != 0 ? 0xEDB88320 ^ (c >> 1) : c >> 1;
                t[n] = c;
            }
            return t;
        }
    }
}
