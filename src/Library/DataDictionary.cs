/*
 * Parses a binary data dictionary from a byte array into arrays of feature and attribute records,
 * then answers lookups by numeric code or six-byte acronym. LoadDataDictionaryData walks the
 * buffer with one running offset: a 16-bit feature count and that many feature records, then a
 * 16-bit attribute count and attribute records that each carry their own list of value and meaning
 * pairs. The Find methods scan the loaded arrays in order and return the first match or null, and
 * the Get wrappers turn a miss into an empty string or -1. Lookups made before loading see empty
 * arrays and so miss.
 */
using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using Collector;

namespace Library
{
    // Class Attribute
    public class AttributeObject
    {
        // Data members:
        public string Name;
        public string Acronym;
        public short Code;
        public AttrDataType DataType;
        public AttributeValue[] ValuesArray;

        // Methods:
        [MethodImpl(MethodImplOptions.NoInlining)] public AttributeObject()
        {
            // Starts as an empty array so code that walks ValuesArray meets no null before loading
            // replaces it.
            ValuesArray = new AttributeValue[0];
        }
    }

    // Class Attribute Value
    public class AttributeValue
    {
        // Data members:
        public short Value;
        public string Meaning;
    }

    // Class Feature
    public class FeatureObject
    {
        // Data members:
        public string Name;
        public string Acronym;
        public short Code;
        public string ChineseName;

        // Methods:
        [MethodImpl(MethodImplOptions.NoInlining)] public FeatureObject()
        {
            // Only ChineseName gets a default; Name and Acronym stay null until loading sets them.
            ChineseName = "";
        }
    }

    // Class Data Dictionary
    public class DataDictionary
    {
        // Data members:
        private FeatureObject[] FeatureObjects = new FeatureObject[0];
        /// <summary>
        /// Both arrays are replaced whole by LoadDataDictionaryData, so a second load discards
        /// everything from the first.
        /// </summary>
        private AttributeObject[] AttributeObjects = new AttributeObject[0];

        // Methods:
        [MethodImpl(MethodImplOptions.NoInlining)] public void LoadDataDictionaryData(byte[] stream, int startIndex)
        {
            // Every read below moves this offset forward by exactly the bytes it consumed, so the
            // order of the statements is the file layout, and reordering any of them misaligns
            // every field after it.
            int streamOff = startIndex;

            // feature object section
            int featureCount = DataDictionary.ReadInt16(stream, streamOff);
            // A count of zero leaves an empty array, and the offset moves straight on to the
            // attribute section.
            streamOff += 2;
            FeatureObjects = new FeatureObject[featureCount];
            for (int i = 0; i < featureCount; i++)
            {
                FeatureObjects[i] = new FeatureObject();
                // Each feature record is a length byte, the name, a length byte, the Chinese name,
                // a six-byte acronym and a two-byte code. For example, a 4-byte name and a 6-byte
                // Chinese name make a record of 1+4+1+6+6+2 = 20 bytes. Because the length is one
                // byte, a name is at most 255 bytes.
                int featureNameLength = stream[streamOff];
                streamOff++;
                FeatureObjects[i].Name = (string)DataDictionary.ReadString(stream, streamOff, featureNameLength);
                streamOff += featureNameLength;
                int chineseNameLength = stream[streamOff];
                streamOff++;
                FeatureObjects[i].ChineseName = (string)DataDictionary.ReadString(stream, streamOff, chineseNameLength);
                streamOff += chineseNameLength;
                // The acronym has a fixed width of six bytes and no length prefix.
                FeatureObjects[i].Acronym = (string)DataDictionary.ReadString(stream, streamOff, 6);
                streamOff += 6;
                FeatureObjects[i].Code = DataDictionary.ReadInt16(stream, streamOff);
                streamOff += 2;
            }

            // attribute object section
            int attributesCount = DataDictionary.ReadInt16(stream, streamOff);
            streamOff += 2;
            AttributeObjects = new AttributeObject[attributesCount];
            for (int k = 0; k < attributesCount; k++)
            {
                AttributeObjects[k] = new AttributeObject();
                // Each attribute record is a length byte, the name, a six-byte acronym, a two-byte
                // code, a type byte, a two-byte value count, and then the value entries. For
                // example, a 5-byte name with two values whose meanings are 3 and 4 bytes takes 17
                // + (2+1+3) + (2+1+4) = 30 bytes.
                int nameLength = stream[streamOff];
                streamOff++;
                AttributeObjects[k].Name = (string)DataDictionary.ReadString(stream, streamOff, nameLength);
                streamOff += nameLength;
                AttributeObjects[k].Acronym = (string)DataDictionary.ReadString(stream, streamOff, 6);
                streamOff += 6;
                AttributeObjects[k].Code = DataDictionary.ReadInt16(stream, streamOff);
                streamOff += 2;
                // The type byte is mapped by ConvertToAttrDataType, so any byte it does not
                // recognise becomes E.
                AttributeObjects[k].DataType = ConvertToAttrDataType(stream[streamOff]);
                streamOff++;
                int valuesCount = DataDictionary.ReadInt16(stream, streamOff);
                streamOff += 2;
                AttributeObjects[k].ValuesArray = new AttributeValue[valuesCount];
                for (int v = 0; v < valuesCount; v++)
                {
                    AttributeObjects[k].ValuesArray[v] = new AttributeValue();
                    // Each value entry is a 16-bit value followed by a meaning string with a
                    // one-byte length prefix.
                    AttributeObjects[k].ValuesArray[v].Value = DataDictionary.ReadInt16(stream, streamOff);
                    streamOff += 2;
                    int valueLength = stream[streamOff];
                    streamOff++;
                    AttributeObjects[k].ValuesArray[v].Meaning = (string)DataDictionary.ReadString(stream, streamOff, valueLength);
                    streamOff += valueLength;
                }
            }
        }
        /// <summary>
        /// The scan is linear, so with duplicate codes the earliest entry wins. The short Code is
        /// widened to int for the comparison, so any code outside the short range never matches.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)] public FeatureObject FindFeatureObject(int code)
        {
            FeatureObject[] fos = FeatureObjects;
            for (int i = 0; i < fos.Length; i++)
            {
                FeatureObject fo = fos[i];
                if (fo.Code == code)
                {
                    return fo;
                }
            }
            return null;
        }
        /// <summary>
        /// String == compares ordinally and is case-sensitive, so the argument must equal exactly
        /// the string that ReadString produced from the six stored bytes.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)] public FeatureObject FindFeatureObject(string acronym)
        {
            FeatureObject[] fos = FeatureObjects;
            for (int i = 0; i < fos.Length; i++)
            {
                FeatureObject fo = fos[i];
                if (fo.Acronym == acronym)
                {
                    return fo;
                }
            }
            return null;
        }
        [MethodImpl(MethodImplOptions.NoInlining)] public string GetFeatureObjectAcronym(int code)
        {
            FeatureObject fo = FindFeatureObject(code);
            if (fo != null)
            {
                return fo.Acronym;
            }
            // An empty string signals that no feature has this code.
            return string.Empty;
        }
        [MethodImpl(MethodImplOptions.NoInlining)] public int GetFeatureObjectCode(string acronym)
        {
            FeatureObject fo = FindFeatureObject(acronym);
            if (fo != null)
            {
                return fo.Code;
            }
            // -1 signals a miss, so a feature whose stored code is -1 cannot be told apart from a
            // miss.
            return -1;
        }
        /// <summary>
        /// Works like FindFeatureObject(int): first match in load order, or null.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)] public AttributeObject FindAttributeObject(int code)
        {
            AttributeObject[] attrs = AttributeObjects;
            for (int i = 0; i < attrs.Length; i++)
            {
                AttributeObject attr = attrs[i];
                if (attr.Code == code)
                {
                    return attr;
                }
            }
            return null;
        }
        /// <summary>
        /// Exact ordinal match against the decoded six-byte acronym, returning the first hit.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)] public AttributeObject FindAttributeObject(string acronym)
        {
            AttributeObject[] attrs = AttributeObjects;
            for (int i = 0; i < attrs.Length; i++)
            {
                AttributeObject attr = attrs[i];
                if (attr.Acronym == acronym)
                {
                    return attr;
                }
            }
            return null;
        }
        [MethodImpl(MethodImplOptions.NoInlining)] public string GetAttributeObjectAcronym(int code)
        {
            AttributeObject attr = FindAttributeObject(code);
            if (attr != null)
            {
                return attr.Acronym;
            }
            // An empty string signals that no attribute has this code.
            return string.Empty;
        }
        [MethodImpl(MethodImplOptions.NoInlining)] public int GetAttributeObjectCode(string acronym)
        {
            AttributeObject attr = FindAttributeObject(acronym);
            if (attr != null)
            {
                return attr.Code;
            }
            // -1 signals a miss, as for GetFeatureObjectCode.
            return -1;
        }
        /// <summary>
        /// Bytes 0 to 5 map to the six types, and any other byte falls back to E, the same as 0.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)] private AttrDataType ConvertToAttrDataType(byte d)
        {
            AttrDataType res = AttrDataType.E;
            switch (d)
            {
                case 0:
                    res = AttrDataType.E;
                    break;
                case 1:
                    res = AttrDataType.L;
                    break;
                case 2:
                    res = AttrDataType.F;
                    break;
                case 3:
                    res = AttrDataType.I;
                    break;
                case 4:
                    res = AttrDataType.A;
                    break;
                case 5:
                    res = AttrDataType.S;
                    break;
            }
            return res;
        }
        /// <summary>
        /// This is the reverse of ConvertToAttrDataType and gives bytes 0 to 5. Any enum value not
        /// listed yields 0.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)] private byte ConvertToByte(AttrDataType t)
        {
            byte res = 0;
            switch (t)
            {
                case AttrDataType.A:
                    res = 4;
                    break;
                case AttrDataType.E:
                    res = 0;
                    break;
                case AttrDataType.F:
                    res = 2;
                    break;
                case AttrDataType.I:
                    res = 3;
                    break;
                case AttrDataType.L:
                    res = 1;
                    break;
                case AttrDataType.S:
                    res = 5;
                    break;
            }
            return res;
        }
        // Methods - helpers:
        [MethodImpl(MethodImplOptions.NoInlining)] internal static short ReadInt16(object stream, int offset)
        {
            // Reads two bytes at offset in the machine's native byte order. It throws if fewer
            // than two bytes remain from offset.
            return BitConverter.ToInt16((byte[])stream, offset);
        }
        [MethodImpl(MethodImplOptions.NoInlining)] internal static object ReadString(object stream, int offset, int count)
        {
            // Decoding is left to StringStream.GetString over count bytes, and the result comes
            // back as object, which callers cast to string.
            return StringStream.GetString((byte[])stream, offset, count);
        }
    }
}
