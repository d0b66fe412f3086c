/*
 * Builds the byte images that the library and chart readers under test consume. Writer appends
 * values to a memory stream, and the builders compose those values into a packed symbol library, a
 * lookup table and a chart data file with a CRC-32 trailer. Element, Symbol and Item each
 * serialise themselves into a Writer handed in by their container. ChartBuilder collects vectors
 * and features by index and lays them out only in Build, because the block head needs counts and
 * offsets that are known only once everything has been added. Feature reads the points of the
 * vectors it names, so those vectors must be added before it.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;

namespace MapLib.Tests
{
    /// <summary>
    /// Little-endian writer for the binary formats
    /// </summary>
    public class Writer
    {
        /// <summary>
        /// Every call appends at the end, so Length is always the offset where the next value will
        /// land, and the builders record offsets that way.
        /// </summary>
        private readonly MemoryStream stream = new MemoryStream();
        /// <summary>
        /// Code page 936, used by Str and LStr for both the byte count and the bytes themselves.
        /// </summary>
        private static readonly Encoding gbk = Encoding.GetEncoding(936);

        public int Length => (int)stream.Length;
        /// <summary>
        /// The cast keeps only the low 8 bits, so 300 is written as 44; LStr's length byte and
        /// Item's count byte go through here.
        /// </summary>
        public Writer U8(int v) { stream.WriteByte((byte)v); return this; }
        /// <summary>
        /// The cast to short keeps 16 bits, so 40000 is written as -25536; every value scaled by 32
        /// must stay within that range.
        /// </summary>
        public Writer I16(int v) { return Raw(BitConverter.GetBytes((short)v)); }
        public Writer I32(int v) { return Raw(BitConverter.GetBytes(v)); }
        public Writer F64(double v) { return Raw(BitConverter.GetBytes(v)); }
        public Writer Raw(byte[] b) { stream.Write(b, 0, b.Length); return this; }
        /// <summary>Fixed width, NUL padded</summary>
        public Writer Str(string s, int width) { byte[] b = new byte[width]; Array.Copy(gbk.GetBytes(s), b, Math.Min(width, gbk.GetByteCount(s))); return Raw(b); }
        /// <summary>Byte length, then the bytes</summary>
        public Writer LStr(string s) { byte[] b = gbk.GetBytes(s); U8(b.Length); return Raw(b); }
        /// <summary>
        /// MemoryStream.ToArray returns a new array of everything written so far, and the writer
        /// can still be appended to afterwards.
        /// </summary>
        public byte[] ToArray() => stream.ToArray();
    }

    /// <summary>
    /// An S-52 symbol element in pixels (the file stores 1/100 mm: pixels * 32)
    /// </summary>
    public class Element
    {
        /// <summary>
        /// The factories set Type to 1 for a line, 3 for a fill and 4 for a disc, and none of them
        /// changes Width from its default of one pixel.
        /// </summary>
        public int Type, Width = 1, Colour;
        /// <summary>
        /// Flat coordinate pairs x0, y0, x1, y1 and so on, in pixels.
        /// </summary>
        public int[] Points;
        public Element(int type, int colour, params int[] points) { Type = type; Colour = colour; Points = points; }
        public static Element Line(int colour, params int[] xy) => new Element(1, colour, xy);
        public static Element Fill(int colour, params int[] xy) => new Element(3, colour, xy);
        /// <summary>
        /// A disc is stored as two pairs, the centre (x, y) and (r, 0), so its point count is 2.
        /// </summary>
        public static Element Disc(int colour, int x, int y, int r) => new Element(4, colour, x, y, r, 0);
        public void Write(Writer w)
        {
            // Record: a type byte, width and colour as 16-bit values, a zero byte, then the 16-bit
            // pair count, followed by each coordinate as a scaled 32-bit value.
            w.U8(Type).I16(Width * 32).I16(Colour).U8(0).I16(Points.Length / 2);
            foreach (int p in Points) w.I32(p * 32);
        }
    }

    /// <summary>
    /// A packed S-52 library (ChartViewer.LoadLibFile): header, block table, blocks
    /// </summary>
    public class LibraryBuilder
    {
        /// <summary>
        /// Insertion order sets both the order of the table entries and the position of each block
        /// in the payload.
        /// </summary>
        private readonly List<KeyValuePair<byte, byte[]>> blocks = new List<KeyValuePair<byte, byte[]>>();

        public LibraryBuilder Block(byte type, byte[] data) { blocks.Add(new KeyValuePair<byte, byte[]>(type, data)); return this; }

        public byte[] Build()
        {
            // Table: a block count, then for each block its type byte, its offset and its length.
            // The offset is a running sum of the earlier lengths, measured from the first block
            // byte, so blocks of 10 and 6 bytes get offsets 0 and 10.
            Writer table = new Writer().I16(blocks.Count);
            int offset = 0;
            foreach (var b in blocks) { table.U8(b.Key).I32(offset).I32(b.Value.Length); offset += b.Value.Length; }
            // The block bytes follow the table in the same order, so each offset points into this
            // trailing area.
            foreach (var b in blocks) table.Raw(b.Value);
            byte[] payload = table.ToArray();
            // An 8-byte header of 'L', 7, a 32-bit payload length, '3' and 1. The length counts
            // only the table and blocks, not the header.
            return new Writer().U8('L').U8(7).I32(payload.Length).U8('3').U8(1).Raw(payload).ToArray();
        }

        /// <summary>Colours: name and one (r, g, b) per mode</summary>
        public static byte[] Colours(IList<KeyValuePair<string, int[][]>> colours)
        {
            // Each colour is a 5-byte name, space-padded by PadRight and cut at 5 bytes by Str,
            // then a mode count byte, then three bytes per mode.
            Writer w = new Writer().I16(colours.Count);
            foreach (var c in colours)
            {
                w.Str(c.Key.PadRight(5), 5).U8(c.Value.Length);
                foreach (int[] rgb in c.Value) w.U8(rgb[0]).U8(rgb[1]).U8(rgb[2]);
            }
            return w.ToArray();
        }

        /// <summary>
        /// With pattern set, a staggered byte and a scaled distance are inserted between the size
        /// fields and the element count, so the same list gives two different layouts.
        /// </summary>
        public static byte[] Symbols(IList<Symbol> symbols, bool pattern = false)
        {
            Writer w = new Writer().I16(symbols.Count);
            foreach (Symbol s in symbols)
            {
                // An 8-byte name, then pivot and size scaled by 32 into 16-bit fields, so 1023
                // pixels is the largest value that fits (1023 * 32 = 32736).
                w.Str(s.Name, 8).I16(s.PivotX * 32).I16(s.PivotY * 32).I16(s.Width * 32).I16(s.Height * 32);
                if (pattern) w.U8(s.Staggered ? 1 : 0).I16(s.Distance * 32);
                w.I16(s.Elements.Length);
                foreach (Element e in s.Elements) e.Write(w);
            }
            return w.ToArray();
        }
    }

    public class Symbol
    {
        public string Name;
        /// <summary>
        /// Distance and Staggered are written only when Symbols is called with pattern set; the
        /// constructor leaves them at 0 and false.
        /// </summary>
        public int PivotX, PivotY, Width, Height, Distance;
        public bool Staggered;
        public Element[] Elements;
        public Symbol(string name, int pivotX, int pivotY, int width, int height, params Element[] elements)
        { Name = name; PivotX = pivotX; PivotY = pivotY; Width = width; Height = height; Elements = elements; }
    }

    /// <summary>
    /// A lookup table item: name, show style byte (1 point, 17 line, 34 area), display mode byte (0 base, 2 standard, 3 other),
    /// priority, viewing group, attributes and methods
    /// </summary>
    public class Item
    {
        public string Name;
        public int Style, Mode, Priority, Group;
        public List<KeyValuePair<int, string>> Attrs = new List<KeyValuePair<int, string>>();
        /// <summary>
        /// Method records are encoded as soon as they are added, and count tracks them, because
        /// Write must put the count before these bytes.
        /// </summary>
        private readonly Writer methods = new Writer();
        private int count;

        public Item(string name, int style, int mode, int priority, int group) { Name = name; Style = style; Mode = mode; Priority = priority; Group = group; }
        public Item Attr(int code, string value) { Attrs.Add(new KeyValuePair<int, string>(code, value)); return this; }
        /// <summary>
        /// Each method record begins with its kind byte (0 SY, 1 AP, 2 LC, 3 LS, 4 AC, 5 CS, 6 TX,
        /// 7 TE), followed by fields that depend on the kind.
        /// </summary>
        public Item SY(int symbol, int angleCode = 0) { count++; methods.U8(0).I16(symbol).I16(angleCode); return this; }
        public Item AP(int pattern) { count++; methods.U8(1).I16(pattern); return this; }
        public Item LC(int style) { count++; methods.U8(2).I16(style); return this; }
        /// <summary>
        /// The width is given in pixels and stored scaled by 32, the same as element widths.
        /// </summary>
        public Item LS(int type, int widthPx, int colour) { count++; methods.U8(3).U8(type).I16(widthPx * 32).I16(colour); return this; }
        /// <summary>
        /// The colour is followed by a zero byte.
        /// </summary>
        public Item AC(int colour) { count++; methods.U8(4).I16(colour).U8(0); return this; }
        public Item CS(string name) { count++; methods.U8(5).Str(name, 8); return this; }
        public Item TX(string text, int code, int hjust, int vjust, int colour, int group = 21) => Text(6, text, code, hjust, vjust, colour, group);
        public Item TE(string format, int code, int hjust, int vjust, int colour, int group = 21) => Text(7, format, code, hjust, vjust, colour, group);

        private Item Text(int kind, string text, int code, int hjust, int vjust, int colour, int group)
        {
            count++;
            // Text record: kind, length-prefixed text, attribute code, horizontal and vertical
            // justification, the fixed bytes 1, 1, 5, 1, a size of 10 scaled by 32, the viewing
            // group, two zero words and the colour.
            methods.U8(kind).LStr(text).I16(code).U8(hjust).U8(vjust).U8(1).U8(1).U8(5).U8(1)
                .I16(10 * 32).I16(group).I16(0).I16(0).I16(colour);
            return this;
        }

        public void Write(Writer w)
        {
            // A 6-byte name, then style, mode and priority as single bytes, a zero byte, the group
            // as a 32-bit value and the attribute count byte; each attribute follows as a 16-bit
            // code and a length-prefixed value.
            w.Str(Name, 6).U8(Style).U8(Mode).U8(Priority).U8(0).I32(Group).U8(Attrs.Count);
            foreach (var a in Attrs) w.I16(a.Key).LStr(a.Value);
            // The method count is written as one byte through U8, so it keeps only the low 8 bits.
            w.U8(count).Raw(methods.ToArray());
        }

        public static byte[] Table(IList<Item> items)
        {
            // A 16-bit item count, then each item in list order.
            Writer w = new Writer().I16(items.Count);
            foreach (Item i in items) i.Write(w);
            return w.ToArray();
        }
    }

    /// <summary>
    /// A chart data file (LoadDataFile / LoadENCInformation): head, data block, CRC-32 trailer
    /// </summary>
    public class ChartBuilder
    {
        private readonly double south, west, north, east;
        private readonly int showScale;
        private readonly string permit;
        /// <summary>
        /// These three lists are parallel and indexed by vector number, and Vector appends to all
        /// of them together so the indices stay aligned. The three feature lists below are kept
        /// aligned the same way by Feature.
        /// </summary>
        private readonly List<double[][]> vectors2 = new List<double[][]>();
        private readonly List<double[][]> vectors3 = new List<double[][]>();
        private readonly List<int[]> links = new List<int[]>();
        private readonly List<byte[]> features = new List<byte[]>();
        private readonly List<int[]> featureHeads = new List<int[]>();
        private readonly List<double[]> featureRects = new List<double[]>();

        /// <summary>Offset of the data block, as LoadDataFile computes it</summary>
        public int DataBlockStartPos;

        public ChartBuilder(double south, double west, double north, double east, int showScale = 50000, string permit = "PERMIT")
        { this.south = south; this.west = west; this.north = north; this.east = east; this.showScale = showScale; this.permit = permit; }

        /// <summary>
        /// Returns the new vector's index. For an edge, start and end are node indices; otherwise
        /// they are -1, which Build writes as the link fields and Feature skips when it gathers
        /// points.
        /// </summary>
        private int Vector(double[][] points2, double[][] points3, int start = -1, int end = -1)
        {
            vectors2.Add(points2); vectors3.Add(points3); links.Add(new[] { start, end });
            return vectors2.Count - 1;
        }

        /// <summary>A node: one position (lat, lon)</summary>
        public int Node(double lat, double lon) => Vector(new[] { new[] { lat, lon } }, new double[0][]);

        /// <summary>An edge between two nodes through interior positions lat0, lon0, lat1, lon1, ...</summary>
        public int Edge(int startNode, int endNode, params double[] interior)
        {
            var pts = new List<double[]>();
            // Values are taken two at a time and a leftover single value is dropped, so five
            // values give two points.
            for (int i = 0; i + 1 < interior.Length; i += 2) pts.Add(new[] { interior[i], interior[i + 1] });
            // An edge stores only its interior points; its end positions live in the node vectors
            // it links to.
            return Vector(pts.ToArray(), new double[0][], startNode, endNode);
        }

        /// <summary>Soundings: lat, lon, depth triples</summary>
        public int Soundings(params double[] latLonDepth)
        {
            var pts = new List<double[]>();
            // Values are taken three at a time and up to two leftover values are dropped, so seven
            // values give two soundings.
            for (int i = 0; i + 2 < latLonDepth.Length; i += 3) pts.Add(new[] { latLonDepth[i], latLonDepth[i + 1], latLonDepth[i + 2] });
            // Soundings go in the 3-D list with an empty 2-D list, the reverse of nodes and edges.
            return Vector(new double[0][], pts.ToArray());
        }

        /// <summary>
        /// A feature: object code, primitive (1 point, 2 line, 3 area), lookup indices, centre, attributes "code=value" and edges (negative index = reversed)
        /// </summary>
        public int Feature(int code, int prim, int lookup, double lat, double lon, string[] attrs, params int[] vectors)
        {
            Writer w = new Writer().F64(lat).F64(lon).I16(attrs.Length);
            foreach (string a in attrs)
            {
                // The split limit of 2 keeps any further '=' in the value, so "87=a=b" gives code
                // 87 and value "a=b". An entry without '=' makes kv[1] throw.
                string[] kv = a.Split(new[] { '=' }, 2);
                w.I16(int.Parse(kv[0])).LStr(kv[1]);
            }
            // A zero word, then the number of vector pointers.
            w.I32(0).I32(vectors.Length);
            var all = new List<double[]>();
            foreach (int v in vectors)
            {
                // A reversed vector is passed as its bitwise complement, so ~0 = -1 means vector 0
                // reversed and -3 means vector 2 reversed. The direction byte is then 2 for
                // reversed and 1 for forward, followed by the fixed bytes 1 and 255.
                int index = v < 0 ? ~v : v;
                w.I32(index).U8(v < 0 ? 2 : 1).U8(1).U8(255);
                // Also collects the points of the vector's start and end nodes, because an edge's
                // end positions exist only there and the rectangle must include them.
                foreach (int i in new[] { index, links[index][0], links[index][1] })
                    if (i >= 0) { all.AddRange(vectors2[i]); all.AddRange(vectors3[i]); }
            }
            // Trailer: a zero word, the byte 100, this feature's own index (the list count before
            // Add), the primitive, the byte 2 and the object code.
            w.I16(0).U8(100).I32(features.Count).U8(prim).U8(2).I16(code);
            features.Add(w.ToArray());
            // The head repeats the lookup index in both of its fields and gives int.MaxValue as
            // the scale.
            featureHeads.Add(new[] { lookup, lookup, int.MaxValue });
            // The rectangle is south, west, north, east, taken from the minimum and maximum lat
            // and lon. A feature with no points gets a zero-size rectangle at its centre.
            featureRects.Add(all.Count == 0 ? new[] { lat, lon, lat, lon }
                : new[] { all.Min(p => p[0]), all.Min(p => p[1]), all.Max(p => p[0]), all.Max(p => p[1]) });
            return features.Count - 1;
        }

        public byte[] Build()
        {
            Writer head = new Writer().U8('L').U8(1).I16(0).U8(0).U8(0).U8('3').U8(1);
            // A length byte, the permit, then padding to 200 bytes in total (1 + n + 199 - n), so
            // the bounds that follow start at offset 8 + 200 = 208. A permit longer than 199
            // characters gives a negative array size and throws.
            head.U8(permit.Length).Str(permit, permit.Length).Raw(new byte[199 - permit.Length]);
            head.F64(south).F64(west).F64(north).F64(east).LStr("TEST0001");
            head.I16(0).I16(0).I16(12).Raw(new byte[8]).I32(showScale);
            // The data block begins right after the head. This field is set only here, so it is
            // valid only after Build.
            DataBlockStartPos = head.Length;

            Writer vectorData = new Writer();
            var vectorOffsets = new List<int>();
            for (int i = 0; i < vectors2.Count; i++)
            {
                vectorOffsets.Add(vectorData.Length);
                vectorData.I32(vectors2[i].Length);
                foreach (var p in vectors2[i]) vectorData.F64(p[0]).F64(p[1]);
                vectorData.I32(vectors3[i].Length);
                // The depth is cast to a 16-bit integer, dropping any fraction (12.7 is stored as
                // 12), and is followed by the fixed byte 1 and a zero word.
                foreach (var p in vectors3[i]) vectorData.F64(p[0]).F64(p[1]).I16((int)p[2]).U8(1).I16(0);
            }
            Writer featureData = new Writer();
            var featureOffsets = new List<int>();
            foreach (byte[] f in features) { featureOffsets.Add(featureData.Length); featureData.Raw(f); }

            // The fixed part is four 32-bit fields: vector offset, feature offset, vector count
            // and feature count. Each vector adds 12 bytes (offset, start, end) and each feature
            // adds 44 (4 + 2 + 2 + 4 + 4 * 8). For example, 5 vectors and 3 features give 16 + 60
            // + 132 = 208.
            int headSize = 16 + 12 * vectors2.Count + 44 * features.Count;
            // The vector area starts at headSize from the block start and the feature area starts
            // right after it. Each per-item offset written below is relative to the start of its
            // own area.
            Writer block = new Writer().I32(headSize).I32(headSize + vectorData.Length).I32(vectors2.Count);
            for (int i = 0; i < vectors2.Count; i++) block.I32(vectorOffsets[i]).I32(links[i][0]).I32(links[i][1]);
            block.I32(features.Count);
            for (int i = 0; i < features.Count; i++)
            {
                double[] r = featureRects[i];
                block.I32(featureOffsets[i]).I16(featureHeads[i][0]).I16(featureHeads[i][1]).I32(featureHeads[i][2])
                    .F64(r[0]).F64(r[1]).F64(r[2]).F64(r[3]);
            }
            byte[] body = head.Raw(block.ToArray()).Raw(vectorData.ToArray()).Raw(featureData.ToArray()).ToArray();
            // The CRC-32 covers every byte before it and is appended as the last four bytes.
            return new Writer().Raw(body).I32(S63Lib.CRC_32.GetCRC32(body, 0, body.Length)).ToArray();
        }
    }
}
