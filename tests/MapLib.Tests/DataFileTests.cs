/*
 * Checks CBinaryFile's typed reads, seeking and CRC trailer on a small hand-built file. It then
 * checks the chart reader on a ChartBuilder image: the data block head, feature records, vectors
 * and soundings, a head whose count is past the data, and a cell refused for its permit.
 */
using System.IO;
using BinaryFile;
using Collector;
using EncViewer;
using Xunit;

namespace MapLib.Tests
{
    /// <summary>
    /// The binary data file (CBinaryFile) and the chart data file readers behind the permit check
    /// </summary>
    public class DataFileTests
    {
        [Fact]
        public void BinaryFileReadsValuesAndChecksItsCrc()
        {
            // Body layout is byte, short, int, double and a 5-byte string: 1 + 2 + 4 + 8 + 5 = 20
            // bytes, so the int starts at offset 3.
            byte[] body = new Writer().U8(7).I16(-2).I32(123456).F64(30.5).Str("ABC", 5).ToArray();
            byte[] data = new Writer().Raw(body).I32(S63Lib.CRC_32.GetCRC32(body, 0, body.Length)).ToArray();
            string path = Path.GetTempFileName();
            File.WriteAllBytes(path, data);

            CBinaryFile file = new CBinaryFile();
            Assert.True(file.Open(path, BinaryFile.FileMode.OpenExisting));
            // DataLength includes the 4-byte CRC trailer.
            Assert.Equal(data.Length, file.DataLength);
            Assert.True(file.Check());
            Assert.True(file.Seek(3, BinaryFile.SeekOrigin.Begin));
            Assert.Equal(123456, file.ReadInt32());
            Assert.Equal(30.5, file.ReadDouble());
            Assert.Equal("ABC", file.ReadString(5));
            // The reads end at offset 20, so moving back by the 20-byte body length returns to the
            // first byte.
            Assert.True(file.Seek(-(body.Length), BinaryFile.SeekOrigin.Current));
            Assert.Equal(7, file.ReadByte());
            Assert.Equal(-2, file.ReadInt16());
            // A seek past the end fails instead of clamping.
            Assert.False(file.Seek(data.Length + 1, BinaryFile.SeekOrigin.Begin));
            byte[] tail = new byte[8];
            Assert.True(file.Seek(-4, BinaryFile.SeekOrigin.End));
            // Four bytes before the end, a request for 8 bytes gets only the 4 trailer bytes.
            Assert.Equal(4, file.Read(tail, 0, 8));
            // This is the standard CRC-32 check value for the ASCII digits 1 to 9, which pins down
            // the variant used for the trailers.
            Assert.Equal("cbf43926", S63Lib.CRC_32.GetCRC32(System.Text.Encoding.ASCII.GetBytes("123456789"), 0, 9).ToString("x8"));

            // Flipping one bit in the in-memory copy makes Check fail, and the reopened file is
            // then not readable.
            data[5] ^= 1;
            Assert.True(file.Open(data));
            Assert.False(file.Check());
            Assert.False(file.CanRead);
            Assert.False(new CBinaryFile().Open(path + ".missing", BinaryFile.FileMode.OpenExisting));
        }

        [Fact]
        public void ChartRecordsReadBehindThePermit()
        {
            TestViewer viewer = TestViewer.Create();
            ChartMap map = TestViewer.OpenChart(TestData.Chart());
            map.DataBlock = viewer.Head(map);
            // The test chart holds 10 features.
            Assert.Equal(10, map.DataBlock.FeatureArray.Length);

            Feature area = map.DataBlock.FeatureArray[0];
            FeatureData data = viewer.Read(map, area);
            Assert.Equal(FeatureType.Area, data.Type);
            Assert.Equal(42, data.Code);
            Assert.Equal("10", data.AttributeArray[0].Value);
            Assert.Equal(87, data.AttributeArray[0].Code);
            // South comes from the smallest latitude over the feature's vectors and their nodes.
            Assert.Equal(29.995, area.ShowRect.ToSouth, 9);
            Assert.Equal(int.MaxValue, area.ShowScale);

            Vector ring = map.DataBlock.VectorArray[data.PointerArray[0].LinkIndex];
            viewer.ReadVector(map, ring);
            Assert.Equal(3, ring.V2DPointArray.Length);
            // The ring's vector stores only interior points, so these three points exclude the
            // node positions.
            Assert.Equal(120.0, ring.V2DPointArray[0].L, 9);

            Feature sounding = map.DataBlock.FeatureArray[4];
            FeatureData soundingData = viewer.Read(map, sounding);
            Assert.Equal(FeatureType.Point, soundingData.Type);
            Assert.Equal(50000 * 16 - 1, map.DataBlock.FeatureArray[5].ShowScale);
            Vector soundings = map.DataBlock.VectorArray[soundingData.PointerArray[0].LinkIndex];
            viewer.ReadVector(map, soundings);
            // Depths come back as the whole numbers ChartBuilder writes. ChartBuilder also writes
            // a byte of 1 after each depth, and the reader reports region 1.
            Assert.Equal(new[] { 3.0, 12.0 }, System.Array.ConvertAll(soundings.V3DPointArray, v => v.H));
            Assert.Equal(1, soundings.V3DPointArray[0].Station.region);

            Assert.Equal(FeatureType.Line, viewer.Read(map, map.DataBlock.FeatureArray[3]).Type);
        }

        [Fact]
        public void DataBlockHeadRejectsACountPastTheData()
        {
            TestViewer viewer = TestViewer.Create();
            ChartBuilder builder = TestData.Chart();
            byte[] data = builder.Build();
            // Overwrites the vector count, the third 32-bit field of the block, with the file's
            // own length, a count the data cannot hold, so the head reader must throw
            // InvalidDataException.
            System.BitConverter.GetBytes(data.Length).CopyTo(data, builder.DataBlockStartPos + 8);
            // The map is wired by hand with only the file and the block start, which is all the
            // head reader is given here.
            ChartMap map = new ChartMap { dataFile = new CBinaryFile(), DataBlockStartPos = builder.DataBlockStartPos };
            map.dataFile.Open(data);
            Assert.Throws<InvalidDataException>(() => viewer.Head(map));
        }

        [Fact]
        public void ChartCellWithoutAMatchingPermitIsRefused()
        {
            TestViewer viewer = TestViewer.Create();
            ChartMap cell = TestViewer.CellWithPermit("CELL0001.dat");
            // CellWithPermit leaves dataFile null. Load must open the file from its path itself,
            // and after refusing it leaves dataFile null.
            Assert.False(viewer.Load(cell));
            Assert.Null(cell.dataFile);

            // A missing file also gives false rather than an exception.
            Assert.False(viewer.Load(new ChartMap { filePath = cell.filePath + ".missing", UserID = new byte[16] }));
        }
    }
}
