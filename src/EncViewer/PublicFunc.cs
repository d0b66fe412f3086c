using System;
using System.IO;
using System.Text;

namespace EncViewer
{
    public static class PublicFunc
    {
        /// <summary>
        /// Folder of the chart data files (set by ChartViewer.LoadDictionaryPath)
        /// </summary>
        public static string DictionaryPath = "";

        /// <summary>
        /// The ENC-information (world-map) file; a host points it at its file, else ENCInfo.dat in DictionaryPath is used
        /// </summary>
        public static string ENCInfoPath;

        public static string GetENCInfoPath()
        {
            return ENCInfoPath ?? Path.Combine(DictionaryPath, "ENCInfo.dat");
        }

        public static short ByteToShort(byte[] buffer, int index)
        {
            return BitConverter.ToInt16(buffer, index);
        }

        public static byte[] StringToBytes(string text)
        {
            return Encoding.ASCII.GetBytes(text);
        }

        public static string BytesToString(byte[] buffer)
        {
            return Encoding.ASCII.GetString(buffer);
        }

        /// <summary>
        /// A key made of the seed and the chart file's name
        /// </summary>
        public static string KeyBaseName(string seed, string path)
        {
            return seed + Path.GetFileNameWithoutExtension(path).ToUpperInvariant();
        }

        /// <summary>
        /// The first count bytes
        /// </summary>
        public static byte[] SubBytes(byte[] buffer, int count)
        {
            byte[] part = new byte[Math.Min(count, buffer.Length)];
            Array.Copy(buffer, part, part.Length);
            return part;
        }
    }
}
