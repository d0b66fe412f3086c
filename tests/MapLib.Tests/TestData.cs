/*
 * Builds everything the tests load: a colour table with five display modes, lookup-table items,
 * symbols, line styles, area patterns and an S-57 data dictionary, all packed by LibraryBuilder
 * into one library image. It also builds a world-map file and a chart cell with ChartBuilder.
 * Tests refer to this data by position, so the order of Tokens, of the Items list and of the
 * features added in Chart is part of its contract. Colours are computed by Rgb, which lets a test
 * derive the expected value for any token and mode.
 */
using System.Collections.Generic;
using System.Linq;

namespace MapLib.Tests
{
    /// <summary>
    /// The library and charts the tests (and the example's sample files) are made of
    /// </summary>
    public static class TestData
    {
        // S-52 colour tokens in table order; 28-31 carry the depth-shade names ColorTemplate looks for
        public static readonly string[] Tokens =
        {
            "NODTA", "CURSR", "CHBLK", "CHGRD", "CHGRF", "CHRED", "CHGRN", "CHYLW", "CHMGD", "CHMGF", "CHBRN", "CHWHT", "SCLBR", "CHCOR",
            "LITRD", "LITGN", "LITYW", "ISDNG", "DNGHL", "TRFCD", "TRFCF", "LANDA", "LANDF", "CSTLN", "SNDG1", "SNDG2", "DEPSC", "DEPCN",
            "17", "3", "DAY_S", "13", "DEPIT", "RADHI", "RADLO", "ARPAT", "NINFO", "RESBL", "ADINF", "RESGR", "SHIPS", "PSTRK", "SYTRK",
            "PLRTE", "APLRT", "UINFD", "UINFF", "UIBCK", "UIAFD", "UINFR", "UINFG", "UINFO", "UINFB", "UINFM", "UIBDR", "UIAFF", "OUTLW",
        };

        /// <summary>
        /// Day colours of the tokens the tests look at; every other token falls back to a grey
        /// computed from its index in Rgb.
        /// </summary>
        private static readonly Dictionary<string, int[]> Day = new Dictionary<string, int[]>
        {
            { "NODTA", new[] { 150, 160, 170 } }, { "CHBLK", new[] { 7, 7, 7 } }, { "CHGRD", new[] { 125, 137, 140 } },
            { "CHGRF", new[] { 163, 180, 183 } }, { "CHMGD", new[] { 197, 69, 195 } }, { "CHMGF", new[] { 211, 166, 233 } },
            { "CHBRN", new[] { 177, 145, 57 } }, { "SCLBR", new[] { 235, 125, 0 } }, { "LITRD", new[] { 241, 84, 105 } },
            { "LITGN", new[] { 104, 228, 86 } }, { "LITYW", new[] { 244, 218, 72 } }, { "LANDA", new[] { 201, 185, 122 } },
            { "CSTLN", new[] { 82, 90, 92 } }, { "SNDG1", new[] { 125, 137, 140 } }, { "SNDG2", new[] { 8, 8, 8 } },
            { "DEPCN", new[] { 125, 137, 140 } }, { "17", new[] { 212, 234, 238 } }, { "3", new[] { 186, 213, 225 } },
            { "DAY_S", new[] { 152, 197, 242 } }, { "13", new[] { 115, 182, 239 } }, { "DEPIT", new[] { 131, 178, 149 } },
            { "NINFO", new[] { 235, 125, 0 } }, { "PSTRK", new[] { 12, 12, 12 } }, { "SYTRK", new[] { 125, 137, 140 } },
            { "PLRTE", new[] { 220, 64, 37 } }, { "APLRT", new[] { 235, 125, 0 } }, { "OUTLW", new[] { 7, 7, 7 } },
        };

        /// <summary>Colour of a token in a mode: the day colour, darker at night; other tokens get distinct greys</summary>
        public static int[] Rgb(int index, int mode)
        {
            int[] day;
            // Fallback example: token 40 (SHIPS) gets 100, 110, 120 by day.
            if (!Day.TryGetValue(Tokens[index], out day)) day = new[] { 60 + index, 70 + index, 80 + index };
            // One factor per mode, in percent, with mode 1 the night mode the tests expect. Each
            // channel is scaled, the mode number is added and the result is capped at 255. LANDA
            // 201, 185, 122 becomes 61, 56, 37 in mode 1 and 225, 207, 138 in mode 4.
            int[] factor = { 100, 30, 20, 60, 110 };
            return day.Select(c => System.Math.Min(255, c * factor[mode] / 100 + mode)).ToArray();
        }

        // lookup table indices
        public const int DepareItem = 0, LandItem = 1, CoastItem = 2, ContourItem = 3, SoundingItem = 4, LightItem = 5,
            WreckItem = 6, ObstructionItem = 7, LandmarkItem = 8, ChimneyItem = 9, UnspecifiedItem = 10, OtherItem = 11, BuoyItem = 12, RestrictedItem = 13, WreckAreaItem = 14, ShorelineItem = 15;

        // symbol indices of the library's own symbols
        public const int LandmarkSymbol = 200, BuoySymbol = 201, ShipSymbol = 202, SmallShipSymbol = 203;

        public static List<Item> Items()
        {
            // Each item's list position is the lookup-table index named by the constants above, so
            // items must stay in that order. The LNDMRK entries depend on it too: a landmark whose
            // attributes fit no specific entry falls back to OtherItem, the last plain one.
            return new List<Item>
            {
                new Item("DEPARE", 34, 0, 1, 13030).CS("DEPARE02"),
                new Item("LNDARE", 34, 0, 2, 12010).AC(21).LS(0, 1, 23).TX("", 116, 1, 2, 2, 26),
                new Item("COALNE", 17, 0, 5, 12410).LS(0, 2, 23),
                new Item("DEPCNT", 17, 3, 5, 33020).CS("DEPCNT03"),
                new Item("SOUNDG", 1, 3, 6, 33010).CS("SOUNDG02"),
                new Item("LIGHTS", 1, 2, 8, 27070).CS("LIGHTS05"),
                new Item("WRECKS", 1, 0, 4, 34050).CS("WRECKS02"),
                new Item("OBSTRN", 1, 0, 4, 34050).CS("OBSTRN04"),
                new Item("LNDMRK", 1, 2, 7, 22220).SY(LandmarkSymbol),
                new Item("LNDMRK", 1, 2, 7, 22220).Attr(35, "3").SY(LandmarkSymbol).TX("", 116, 1, 2, 2),
                new Item("LNDMRK", 1, 2, 7, 22220).Attr(83, "-99").SY(LandmarkSymbol).TE("by %s", 116, 3, 1, 2),
                new Item("LNDMRK", 1, 3, 7, 32220).SY(LandmarkSymbol),
                new Item("BOYLAT", 1, 2, 8, 27010).Attr(116, "").SY(BuoySymbol).TE("Nr %s", 116, 3, 1, 2, 10),
                new Item("RESARE", 34, 2, 4, 26010).CS("RESARE02"),
                new Item("WRECKS", 34, 0, 4, 34050).CS("WRECKS02"),
                new Item("SLCONS", 17, 0, 5, 12410).CS("SLCONS03"),
            };
        }

        public static List<Symbol> Symbols()
        {
            var list = new List<Symbol>();
            // 512 placeholder symbols, all 4 by 4 squares, so every symbol index from 0 to 511
            // exists; the named ones below overwrite their slots.
            for (int i = 0; i < 512; i++)
            {
                // digits: deep soundings (240...) in SNDG1, shallow ones (302...) in SNDG2; others a black square
                int colour = i >= 240 && i < 302 ? 24 : (i >= 302 && i < 372 ? 25 : 2);
                list.Add(new Symbol("S" + i, 2, 2, 4, 4, Element.Fill(colour, 0, 0, 4, 0, 4, 4, 0, 4)));
            }
            // Symbols stored under their S-52 names. The first Element.Fill argument is the colour
            // token, for example 8 (CHMGD) for ISODGR01, and 14, 15, 16 and 8 for the flares.
            list[98] = new Symbol("DANGER01", 5, 5, 10, 10, new Element(2, 2, 5, 5, 5, 0));
            list[153] = new Symbol("ISODGR01", 7, 7, 14, 14, Element.Fill(8, 7, 0, 14, 7, 7, 14, 0, 7));
            list[155] = Flare("LIGHTS11", 14);
            list[156] = Flare("LIGHTS12", 15);
            list[157] = Flare("LIGHTS13", 16);
            list[160] = Flare("LITDEF11", 8);
            list[178] = new Symbol("NORTHAR1", 5, 15, 10, 30, Element.Line(2, 5, 30, 5, 0, 0, 8, 10, 8, 5, 0));
            // The library's own symbols sit at 200-203, the indices named by the constants above.
            list[LandmarkSymbol] = new Symbol("LNDMRK01", 6, 12, 12, 12, Element.Fill(2, 6, 0, 12, 12, 0, 12));
            list[BuoySymbol] = new Symbol("BOYLAT01", 4, 10, 8, 10, Element.Fill(14, 0, 10, 8, 10, 4, 0));
            list[ShipSymbol] = new Symbol("SHIP2", 5, 20, 10, 40, Element.Line(40, 5, 0, 10, 10, 10, 40, 0, 40, 0, 10, 5, 0));
            list[SmallShipSymbol] = new Symbol("YUS", 3, 3, 6, 6, new Element(2, 40, 3, 3, 3, 0));
            list[443] = new Symbol("WRECKS01", 6, 3, 12, 6, Element.Line(2, 0, 3, 12, 3));
            list[444] = new Symbol("WRECKS04", 6, 3, 12, 6, Element.Line(2, 0, 3, 12, 3, 6, 0, 6, 6));
            list[445] = new Symbol("WRECKS05", 6, 3, 12, 6, Element.Line(4, 0, 3, 12, 3));
            return list;
        }

        /// <summary>
        /// A 4 by 16 filled flare in the given colour token.
        /// </summary>
        private static Symbol Flare(string name, int colour) => new Symbol(name, 2, 16, 4, 16, Element.Fill(colour, 0, 16, 2, 0, 4, 16));

        public static List<Symbol> LineStyles()
        {
            // 30 identical line styles, each a 10-pixel period of a flat stroke and then a slant
            // in CHGRF (4).
            return Enumerable.Range(0, 30).Select(i => new Symbol("LC" + i, 0, 2, 10, 4, Element.Line(4, 0, 2, 6, 2), Element.Line(4, 6, 0, 10, 4))).ToList();
        }

        public static List<Symbol> Patterns()
        {
            // 10 identical patterns of a 2-pixel CHGRF square, repeated at distance 6 in staggered
            // rows.
            return Enumerable.Range(0, 10).Select(i => new Symbol("AP" + i, 0, 0, 2, 2, Element.Fill(4, 0, 0, 2, 0, 2, 2, 0, 2)) { Distance = 6, Staggered = true }).ToList();
        }

        public static byte[] Dictionary()
        {
            // Feature classes as (code, acronym, name). They are written as a count, then for each
            // class its name, a Chinese name (only LNDMRK has one), its acronym in 6 characters
            // and its code.
            var features = new[] { (42, "DEPARE", "Depth area"), (71, "LNDARE", "Land area"), (30, "COALNE", "Coastline"), (43, "DEPCNT", "Depth contour"),
                (129, "SOUNDG", "Sounding"), (75, "LIGHTS", "Light"), (159, "WRECKS", "Wreck"), (86, "OBSTRN", "Obstruction"),
                (74, "LNDMRK", "Landmark"), (17, "BOYLAT", "Buoy, lateral"), (112, "RESARE", "Restricted area") };
            Writer w = new Writer().I16(features.Length);
            foreach (var f in features) w.LStr(f.Item3).LStr(f.Item2 == "LNDMRK" ? "陆标" : "").Str(f.Item2, 6).I16(f.Item1);
            var attrs = new[] { (35, "CATLMK", "Category of landmark"), (75, "COLOUR", "Colour"), (87, "DRVAL1", "Depth range value 1"),
                (88, "DRVAL2", "Depth range value 2"), (116, "OBJNAM", "Object name"), (179, "VALSOU", "Value of sounding"), (187, "WATLEV", "Water level effect") };
            w.I16(attrs.Length);
            foreach (var a in attrs)
            {
                // Type byte 0 for CATLMK, COLOUR and WATLEV, 5 for OBJNAM and 2 for the rest;
                // LibraryTests reads 0 back as E and 5 as S.
                w.LStr(a.Item3).Str(a.Item2, 6).I16(a.Item1).U8(a.Item1 == 35 || a.Item1 == 75 || a.Item1 == 187 ? 0 : (a.Item1 == 116 ? 5 : 2));
                // Then the attribute's value list: a count, then each value's code and meaning.
                // Only CATLMK has one, (3, "chimney").
                if (a.Item1 == 35) w.I16(1).I16(3).LStr("chimney"); else w.I16(0);
            }
            return w.ToArray();
        }

        public static byte[] Library()
        {
            // Each token gets its colours in all five modes from Rgb, so the values the tests
            // compute match the library.
            var colours = Enumerable.Range(0, Tokens.Length)
                .Select(i => new KeyValuePair<string, int[][]>(Tokens[i], Enumerable.Range(0, 5).Select(m => Rgb(i, m)).ToArray())).ToList();
            // Blocks are numbered 0 and 2 to 6, one per table; no block 1 is written.
            return new LibraryBuilder()
                .Block(0, LibraryBuilder.Colours(colours))
                .Block(2, Item.Table(Items()))
                .Block(3, LibraryBuilder.Symbols(Symbols()))
                .Block(4, LibraryBuilder.Symbols(LineStyles()))
                .Block(5, LibraryBuilder.Symbols(Patterns(), true))
                .Block(6, Dictionary())
                .Build();
        }

        /// <summary>
        /// The ENC-information (world-map) file: a deep and a shallow sea area, two land areas, one named
        /// </summary>
        public static byte[] WorldMap()
        {
            // The ENC-information chart covers 29 to 31 N and 119 to 121 E, far wider than the
            // cell.
            ChartBuilder c = new ChartBuilder(29, 119, 31, 121, 1000000);
            int s = c.Node(29.95, 119.95);
            // Deep area (DRVAL1 30) south of 30.0 and shallow area (DRVAL1 2) north of it; each
            // ring starts and ends at its own node.
            c.Feature(42, 3, DepareItem, 29.96, 120.0, new[] { "87=30", "88=50" }, c.Edge(s, s, 29.95, 120.05, 30.0, 120.05, 30.0, 119.95));
            int t = c.Node(30.0, 119.95);
            c.Feature(42, 3, DepareItem, 30.04, 120.0, new[] { "87=2", "88=5" }, c.Edge(t, t, 30.0, 120.05, 30.05, 120.05, 30.05, 119.95));
            int a = c.Node(30.00, 120.00);
            int ring = c.Edge(a, a, 30.00, 120.03, 30.03, 120.03, 30.03, 120.00);
            // Only the first land area carries an OBJNAM.
            c.Feature(71, 3, LandItem, 30.015, 120.015, new[] { "116=ISLAND" }, ring);
            int b = c.Node(29.96, 119.96);
            int ring2 = c.Edge(b, b, 29.96, 119.98, 29.98, 119.98, 29.98, 119.96);
            c.Feature(71, 3, LandItem, 29.97, 119.97, new string[0], ring2);
            return c.Build();
        }

        /// <summary>
        /// A chart cell around (30N, 120E): two depth areas, land with its coastline, a contour, soundings, a light,
        /// a wreck and an obstruction in the deep area, a named chimney and a buoy
        /// </summary>
        public static ChartBuilder Chart()
        {
            // The feature order fixes the indices the tests use: 0 and 1 depth areas, 2 land, 3
            // coastline, 4 soundings, 5 light, 6 wreck, 7 obstruction, 8 chimney, 9 buoy.
            ChartBuilder c = new ChartBuilder(29.99, 119.98, 30.01, 120.02);
            int a = c.Node(29.995, 119.99);
            // A closed ring: the edge starts and ends at node a and passes the other three
            // corners, making the deep area 29.995 to 30.005 by 119.99 to 120.0.
            int deep = c.Edge(a, a, 29.995, 120.0, 30.005, 120.0, 30.005, 119.99);
            c.Feature(42, 3, DepareItem, 30.0, 119.995, new[] { "87=10", "88=20" }, deep);
            int b = c.Node(29.995, 120.0);
            int shallow = c.Edge(b, b, 29.995, 120.01, 30.005, 120.01, 30.005, 120.0);
            c.Feature(42, 3, DepareItem, 30.0, 120.005, new[] { "87=0", "88=2" }, shallow);
            int l = c.Node(30.0055, 120.002);
            int land = c.Edge(l, l, 30.0055, 120.008, 30.0085, 120.008, 30.0085, 120.002);
            c.Feature(71, 3, LandItem, 30.007, 120.005, new string[0], land);
            int c1 = c.Node(29.9935, 119.99);
            int c2 = c.Node(29.9935, 120.01);
            // An open edge from c1 to c2 through one mid point on latitude 29.9935.
            int coast = c.Edge(c1, c2, 29.9935, 120.0);
            c.Feature(30, 2, CoastItem, 29.9935, 120.0, new string[0], coast);
            // One soundings vector with two soundings given as latitude, longitude, depth: depth 3
            // in the shallow area and 12 in the deep one.
            int soundings = c.Soundings(29.998, 120.006, 3, 29.998, 119.993, 12);
            c.Feature(129, 1, SoundingItem, 29.998, 120.0, new string[0], soundings);
            c.Feature(75, 1, LightItem, 30.0045, 119.995, new[] { "75=3" }, c.Node(30.0045, 119.995));
            // The wreck and the obstruction lie inside the deep area, the chimney inside the land
            // area, and the buoy in the shallow area south of the land.
            c.Feature(159, 1, WreckItem, 29.999, 119.996, new[] { "179=3", "71=2" }, c.Node(29.999, 119.996));
            c.Feature(86, 1, ObstructionItem, 30.002, 119.993, new[] { "179=4" }, c.Node(30.002, 119.993));
            c.Feature(74, 1, ChimneyItem, 30.0075, 120.005, new[] { "35=3", "116=CHIMNEY" }, c.Node(30.0075, 120.005));
            c.Feature(17, 1, BuoyItem, 29.9965, 120.0085, new[] { "116=7" }, c.Node(29.9965, 120.0085));
            // The builder itself is returned rather than bytes, and tests open it through
            // TestViewer.OpenChart.
            return c;
        }
    }
}
