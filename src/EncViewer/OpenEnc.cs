namespace EncViewer
{
    /// <summary>
    /// Readers of the chart data file's head fields
    /// </summary>
    public static class OpenEnc
    {
        public static byte ReadField(BinaryFile.CBinaryFile file)
        {
            return file.ReadByte();
        }

        public static string ReadField(BinaryFile.CBinaryFile file, byte length)
        {
            return file.ReadString(length);
        }

        /// <summary>
        /// A bound of the chart area: a double, in degrees
        /// </summary>
        public static double ReadLong(BinaryFile.CBinaryFile file)
        {
            return file.ReadDouble();
        }

        public static int Read_Long(BinaryFile.CBinaryFile file)
        {
            return file.ReadInt32();
        }

        public static short Read_UINT16(BinaryFile.CBinaryFile file)
        {
            return file.ReadInt16();
        }
    }
}
