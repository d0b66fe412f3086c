/*
 * Keeps a whole file or byte array in memory and reads it sequentially through one cursor, mPT,
 * which each Read method advances by the number of bytes it consumes. Data must be loaded with one
 * of the Open overloads before reading. Seek moves the cursor, Check verifies a four-byte CRC-32
 * trailer at the end of the buffer, and Close drops the buffer. Multi-byte values are decoded with
 * BitConverter, so they follow the host's byte order.
 */
using System;
using System.IO;
using System.Text;
using System.Runtime.CompilerServices;

namespace BinaryFile
{
    public class CBinaryFile
    {
        /// <summary>
        /// Whole content being read; it starts as an empty array so DataLength and Check work
        /// before any Open.
        /// </summary>
        private Byte[] mDATA;
        /// <summary>
        /// Read cursor into mDATA; its valid range is 0 to mDATA.Length, where the upper bound
        /// means nothing is left to read.
        /// </summary>
        private Int32 mPT;

        [MethodImpl(MethodImplOptions.NoInlining)]
        public CBinaryFile()
        {
            mDATA = new Byte[0];
        }


        [MethodImpl(MethodImplOptions.NoInlining)]
        public bool Open(String path, FileMode mode)
        {
            FileStream iFS = null;
            // A missing file returns false and leaves the previous buffer and cursor in place.
            if (!File.Exists(path))
                return false;

            // The file is read in one go and closed before returning, and FileShare.ReadWrite lets
            // other handles have it open for reading or writing meanwhile.
            iFS = new FileStream(path, System.IO.FileMode.Open, FileAccess.Read, FileShare.ReadWrite);
            this.mDATA = new Byte[iFS.Length];

            iFS.Read(this.mDATA, 0, (Int32)iFS.Length);
            this.mPT = 0;

            iFS.Close();

            return true;
        }


        [MethodImpl(MethodImplOptions.NoInlining)]
        public bool Open(Byte[] data)
        {
            // Keeps a reference to the caller's array, so later changes to that array are seen by
            // subsequent reads.
            this.mDATA = data;
            this.mPT = 0;

            return true;
        }


        [MethodImpl(MethodImplOptions.NoInlining)]
        public bool Check()
        {
            // Needs at least one data byte plus the four-byte trailer, so a buffer of four bytes
            // or fewer is rejected.
            if (this.mDATA.Length <= 4)
                return false;

            // The last four bytes hold the stored checksum and the CRC is computed over everything
            // before them: for 100 bytes it covers indices 0 to 95 and is compared to the Int32 at
            // index 96.
            Int32 iTemp = System.BitConverter.ToInt32(this.mDATA, this.mDATA.Length - 4);
            Int32 iCheck = S63Lib.CRC_32.GetCRC32(this.mDATA, 0, this.mDATA.Length - 4);
            if (iTemp != iCheck)
                return false;

            return true;
        }


        [MethodImpl(MethodImplOptions.NoInlining)]
        public bool Seek(Int64 offset, SeekOrigin origin)
        {
            Int64 iPO = 0;

            switch (origin)
            {
                case SeekOrigin.Begin:
                // Any unrecognised origin is treated as Begin.
                default:
                    iPO = offset;
                    break;
                case SeekOrigin.Current:
                    iPO = this.mPT + offset;
                    break;
                case SeekOrigin.End:
                    iPO = this.mDATA.Length + offset;
                    break;
            }

            if (iPO < 0)
                return false;

            // A position equal to the length is accepted and marks the end of data. On failure the
            // cursor is unchanged. Example: with length 100, Seek(-4, End) gives 96.
            if (iPO > this.mDATA.Length)
                return false;

            this.mPT = (Int32)iPO;

            return true;
        }


        [MethodImpl(MethodImplOptions.NoInlining)]
        public Int32 Read(Byte[] value, Int32 startIndex, Int32 count)
        {
            // Copies only what remains: with 10 bytes, the cursor at 8 and count 5, two bytes are
            // copied, the cursor becomes 10 and 2 is returned.
            Int32 iLen = Math.Min(this.mDATA.Length - this.mPT, count);
            for (int i = 0; i < iLen; i++)
            {
                value[startIndex + i] = this.mDATA[this.mPT + i];
            }
            this.mPT += iLen;

            return iLen;
        }


        [MethodImpl(MethodImplOptions.NoInlining)]
        public Single ReadFloat()
        {
            // BitConverter throws if fewer than four bytes remain after the cursor, and the cursor
            // is then not advanced.
            Single iValue = System.BitConverter.ToSingle(this.mDATA, this.mPT);
            this.mPT += 4;

            return iValue;
        }


        [MethodImpl(MethodImplOptions.NoInlining)]
        public Double ReadDouble()
        {
            Double iValue = System.BitConverter.ToDouble(this.mDATA, this.mPT);
            this.mPT += 8;

            return iValue;
        }


        [MethodImpl(MethodImplOptions.NoInlining)]
        public Int32 ReadInt32()
        {
            Int32 iValue = System.BitConverter.ToInt32(this.mDATA, this.mPT);
            this.mPT += 4;

            return iValue;
        }


        [MethodImpl(MethodImplOptions.NoInlining)]
        public Int16 ReadInt16()
        {
            Int16 iValue = System.BitConverter.ToInt16(this.mDATA, this.mPT);
            this.mPT += 2;

            return iValue;
        }


        [MethodImpl(MethodImplOptions.NoInlining)]
        public Byte ReadByte()
        {
            Byte iValue = this.mDATA[this.mPT];
            this.mPT++;

            return iValue;
        }


        [MethodImpl(MethodImplOptions.NoInlining)]
        public String ReadString(Int32 length)
        {
            String value = Collector.StringStream.GetString(this.mDATA, this.mPT, length);
            // The cursor moves by the requested length whatever the helper returns.
            this.mPT += length;

            return value;
        }


        [MethodImpl(MethodImplOptions.NoInlining)]
        public void Close()
        {
            // Only the buffer is replaced and the cursor keeps its value, so DataLength becomes 0
            // and CanRead false until the next Open.
            this.mDATA = new Byte[0];

            return;
        }


        public Int32 DataLength
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return (this.mDATA.Length); }
        }


        /// <summary>
        /// True while data is left to read and the CRC-32 trailer matches the data
        /// </summary>
        public bool CanRead
        {
            // The && short-circuits, so the CRC is only computed while data remains, but then it
            // runs over the whole buffer on every access.
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return this.mPT < this.mDATA.Length && Check(); }
        }
    }
}
