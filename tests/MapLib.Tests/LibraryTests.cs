/*
 * Checks that the library loader reads a complete library image into the viewer's static tables
 * and refuses broken ones, then checks lookups against those tables. Four of the tests call
 * TestViewer.Create first and then read through static members of ChartViewer (colorTemplate,
 * lookupTable, symbolsLib, dataDictionary), so that state is shared between tests. Every expected
 * value comes from TestData, so a change there must be matched here. The last test needs no viewer
 * and only checks the index-to-text tables in Factory.
 */
using System;
using System.IO;
using Collector;
using EncViewer;
using Library;
using Xunit;

namespace MapLib.Tests
{
    /// <summary>
    /// Loading the symbol library (LoadLibFile) and looking up S-57 names and values
    /// </summary>
    public class LibraryTests
    {
        /// <summary>
        /// Shorthand for an attribute with the given S-57 code and value text, to keep the lookup
        /// calls below short.
        /// </summary>
        private static FeatureAttribute A(short code, string value) => new FeatureAttribute { Code = code, Value = value };

        [Fact]
        public void LibraryFileLoadsEveryBlock()
        {
            // The file form of the loader is used here; BadLibraryFilesAreRefused also feeds it
            // raw byte arrays.
            string path = Path.GetTempFileName();
            File.WriteAllBytes(path, TestViewer.LibraryBytes);
            TestViewer viewer = TestViewer.Create();
            Assert.True(viewer.LoadLibFile(path));

            // Index 21 is LANDA in TestData.Tokens. The expected value packs red in the low byte,
            // green next and blue above, the GDI COLORREF order. The day colour 201, 185, 122
            // packs as 201 | 185 << 8 | 122 << 16, and night (Rgb mode 1: factor 30, plus 1) gives
            // 61, 56, 37.
            int[] day = TestData.Rgb(21, 0), night = TestData.Rgb(21, 1);
            Assert.Equal(day[0] | day[1] << 8 | day[2] << 16, ChartViewer.colorTemplate.GetColor(21));
            viewer.ColorDisplayMode = ColorMode.Night;
            Assert.Equal(night[0] | night[1] << 8 | night[2] << 16, ChartViewer.colorTemplate.GetColor(21));
            // Looking the colour up by token name must give the same night colour as index 21, as
            // a System.Drawing.Color.
            Assert.Equal(System.Drawing.Color.FromArgb(night[0], night[1], night[2]), ChartViewer.colorTemplate.GetDrawColor("LANDA"));
            // The mode lives in the shared static colour template, so it is set back to Day for
            // the tests that follow.
            viewer.ColorDisplayMode = ColorMode.Day;

            FeatureItem land = ChartViewer.lookupTable.GetLookupTableItem(TestData.LandItem);
            Assert.Equal("LNDARE", land.name);
            // The land item is built as AC(21).LS(...).TX(...) in TestData.Items, so its methods
            // must come back in that order.
            Assert.Equal(new[] { MethodType.AC, MethodType.LS, MethodType.TX }, Array.ConvertAll(land.methodArray, m => m.Type));
            // An out-of-range index yields null rather than an exception.
            Assert.Null(ChartViewer.lookupTable.GetLookupTableItem(-1));
            Assert.Equal("LNDMRK01", ChartViewer.symbolsLib.GetSymbol(TestData.LandmarkSymbol).Name);
            // 74 is the code that TestData.Dictionary gives LNDMRK.
            Assert.Equal(74, ChartViewer.dataDictionary.GetFeatureObjectCode("LNDMRK"));
        }

        [Fact]
        public void LookupTableMatchesFeatureAndAttributes()
        {
            // Only the side effect is needed; the lookup table is read through ChartViewer
            // afterwards.
            TestViewer.Create();
            LookupTable table = ChartViewer.lookupTable;
            // Code 74 is LNDMRK. CATLMK (35) = 3 matches the item built with Attr(35, "3"), which
            // is ChimneyItem (9).
            Assert.Equal(TestData.ChimneyItem, table.GetLookupTableItemIndex(74, new[] { A(35, "3") }, ShowStyle.PaperChartPoint));
            // no specific item fits: the last plain LNDMRK item
            Assert.Equal(TestData.OtherItem, table.GetLookupTableItemIndex(74, new[] { A(35, "5") }, ShowStyle.PaperChartPoint));
            // "-99" asks for the attribute to be there without a value
            Assert.Equal(TestData.UnspecifiedItem, table.GetLookupTableItemIndex(74, new[] { A(83, "") }, ShowStyle.PaperChartPoint));
            // "" asks for the attribute with any value
            Assert.Equal(TestData.BuoyItem, table.GetLookupTableItemIndex(17, new[] { A(116, "7") }, ShowStyle.PaperChartPoint));
            // The BOYLAT item requires OBJNAM, so a buoy with no attributes gets no item at all,
            // not a fallback.
            Assert.Equal(-1, table.GetLookupTableItemIndex(17, new FeatureAttribute[0], ShowStyle.PaperChartPoint));
            // The right attributes under a different show style find nothing, so the style is part
            // of the match.
            Assert.Equal(-1, table.GetLookupTableItemIndex(74, new[] { A(35, "3") }, ShowStyle.Lines));
            Assert.Equal(-1, table.GetLookupTableItemIndex(999, new FeatureAttribute[0], ShowStyle.PaperChartPoint));
        }

        [Fact]
        public void BadLibraryFilesAreRefused()
        {
            TestViewer viewer = TestViewer.Create();
            // A missing file gives false instead of an exception.
            Assert.False(viewer.LoadLibFile(Path.Combine(Path.GetTempPath(), "no-such.lib")));

            // Cloned so the shared LibraryBytes array stays intact for the other tests. Changing
            // this one header byte is enough for the image to be refused.
            byte[] header = (byte[])TestViewer.LibraryBytes.Clone();
            header[1] = 8;
            Assert.False(viewer.LoadLibFile(header));

            // The complete image minus its last 10 bytes; a truncated file must be refused.
            byte[] shortFile = new byte[TestViewer.LibraryBytes.Length - 10];
            Array.Copy(TestViewer.LibraryBytes, shortFile, shortFile.Length);
            Assert.False(viewer.LoadLibFile(shortFile));

            // A one-block library whose four bytes at 8 + 3 are then overwritten with the value 4;
            // the loader must reject the result.
            byte[] offset = new LibraryBuilder().Block(0, new byte[4]).Build();
            BitConverter.GetBytes(4).CopyTo(offset, 8 + 3);
            Assert.False(viewer.LoadLibFile(offset));
        }

        [Fact]
        public void DictionaryAnswersCodesAndAcronyms()
        {
            TestViewer.Create();
            DataDictionary dictionary = ChartViewer.dataDictionary;
            // Code 74 is LNDMRK, the only class TestData.Dictionary writes with a Chinese name;
            // the others carry an empty one.
            FeatureObject landmark = dictionary.FindFeatureObject(74);
            Assert.Equal("LNDMRK", landmark.Acronym);
            Assert.Equal("陆标", landmark.ChineseName);
            // Lookup by acronym must return the very same object as lookup by code, not an equal
            // copy.
            Assert.Same(landmark, dictionary.FindFeatureObject("LNDMRK"));
            Assert.Equal("DEPARE", dictionary.GetFeatureObjectAcronym(42));
            // Unknown codes are answered differently by each call: FindFeatureObject gives null,
            // GetFeatureObjectAcronym gives "" and GetFeatureObjectCode gives -1. The attribute
            // calls below follow the same pattern.
            Assert.Null(dictionary.FindFeatureObject(999));
            Assert.Equal("", dictionary.GetFeatureObjectAcronym(999));
            Assert.Equal(-1, dictionary.GetFeatureObjectCode("XXXXXX"));

            AttributeObject category = dictionary.FindAttributeObject("CATLMK");
            Assert.Equal(35, category.Code);
            // TestData.Dictionary writes type byte 0 for CATLMK and 5 for OBJNAM; they read back
            // as E and S.
            Assert.Equal(AttrDataType.E, category.DataType);
            // CATLMK is the only attribute written with a value list: one entry, code 3, meaning
            // "chimney".
            Assert.Equal("chimney", category.ValuesArray[0].Meaning);
            Assert.Equal(AttrDataType.S, dictionary.FindAttributeObject(116).DataType);
            Assert.Equal("VALSOU", dictionary.GetAttributeObjectAcronym(179));
            Assert.Equal(116, dictionary.GetAttributeObjectCode("OBJNAM"));
            Assert.Null(dictionary.FindAttributeObject(999));
            Assert.Equal("", dictionary.GetAttributeObjectAcronym(999));
            Assert.Equal(-1, dictionary.GetAttributeObjectCode("XXXXXX"));
        }

        [Fact]
        public void FactoryValueTextsAreEmptyOutOfRange()
        {
            // Each Factory text starts with the index plus one in brackets, so COLOUR index 4
            // gives 【5】. An index past the end of a table, or a negative one, yields "" rather
            // than throwing. Index 6 of CATLIT, 15 of LITCHR and 12 of STATUS already yield "".
            Assert.StartsWith("【1】", Factory.Get_CATLIT_Value(1));
            Assert.Equal("", Factory.Get_CATLIT_Value(6));
            Assert.Equal("【5】白色", Factory.Get_COLOUR_Value(4));
            Assert.Equal("", Factory.Get_COLOUR_Value(-1));
            Assert.StartsWith("【15】", Factory.Get_LITCHR_Value(14));
            Assert.StartsWith("【3】", Factory.Get_LITCHR_Value(2));
            Assert.Equal("", Factory.Get_LITCHR_Value(15));
            Assert.Equal("【12】懷疑", Factory.Get_STATUS_Value(11));
            Assert.Equal("", Factory.Get_STATUS_Value(12));
        }
    }
}
