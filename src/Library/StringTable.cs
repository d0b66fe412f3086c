/*
 * Hands out the fixed strings of the symbology code. The regular expressions are fields;
 * everything else comes through GetString, which maps a byte offset to its string and returns null
 * for any offset it does not list. GetMaskedString undoes an XOR with 0xC55 before the same
 * lookup.
 */
namespace Library
{
    /// <summary>
    /// The string table of the symbology code: each string by its byte offset in the table
    /// (S-57 attribute values, CS procedure names, object acronyms, units and the regular expressions of SNDFRM03 and RESCSP01)
    /// </summary>
    internal static class StringTable
    {
        // SNDFRM03: swept by wire-drag, low quality, doubtful existence, low position accuracy
        internal static readonly string str000000 = "(^|,)6(,|$)";
        /// <summary>
        /// Each (^|,)…(,|$) pattern matches a whole item of a comma-separated list: this one
        /// matches "5" or "2,9" but not "59" or "13".
        /// </summary>
        internal static readonly string str000001 = "(^|,)[34589](,|$)";
        internal static readonly string str000002 = "(^|,)18(,|$)";
        /// <summary>
        /// Anchored at both ends, this accepts only a single digit from 2 to 9, so "10" and "2,3"
        /// fail.
        /// </summary>
        internal static readonly string str000003 = "^[2-9]$";

        // RESCSP01: RESTRN value groups
        internal static readonly string str000041 = "(^|,)(7|8|14)(,|$)";
        internal static readonly string str000042 = "(^|,)[12](,|$)";
        internal static readonly string str000043 = "(^|,)[3-6](,|$)";
        internal static readonly string str000044 = "(^|,)[1-6](,|$)";
        /// <summary>
        /// Matches 9, 10, 11, 12 or 13 as a list item.
        /// </summary>
        internal static readonly string str000045 = "(^|,)(9|1[0-3])(,|$)";

        /// <summary>
        /// Offsets that are not listed, including those between keys such as 329, return null
        /// rather than throwing.
        /// </summary>
        internal static string GetString(int offset)
        {
            switch (offset)
            {
                case 328: return "DEPARE";
                case 372: return "1";
                case 400: return "BCNLAT";
                case 416: return "BCNSPP";
                case 432: return "BCNCAR";
                case 448: return "BOYLAT";
                case 464: return "BOYSPP";
                case 480: return "BOYCAR";
                case 496: return "ACHARE";
                case 512: return "LIGHTS05";
                case 532: return "SOUNDG02";
                case 552: return "QUAPOS01";
                case 572: return "SLCONS03";
                case 592: return "OBSTRN04";
                case 612: return "WRECKS02";
                case 632: return "2";
                case 638: return "TOPMAR01";
                case 658: return "RESTRN01";
                case 718: return "M";
                case 724: return "8";
                case 730: return "11";
                case 738: return "9";
                case 744: return "16";
                // Matches 1, 6 or 11 anywhere in a list, e.g. "3,11", but not "111".
                case 752: return "^(.*,)?(1|6|11)(,.*)?$";
                case 800: return "4";
                case 806: return "1,4";
                case 816: return "6";
                case 822: return "3";
                case 828: return "1,3";
                case 838: return "G";
                case 844: return "W";
                case 850: return "R";
                // This is a C printf format that pads to three digits with no decimals, so 5 reads
                // as "005 deg"; .NET composite formatting does not interpret it.
                case 856: return "%03.0lf deg";
                case 882: return "s";
                case 888: return "m";
                case 894: return "7";
                case 900: return "DRGARE";
                case 1338: return "5";
                case 1360: return "15";
                case 1368: return "COALNE";
                case 1590: return "NMT";
                case 1600: return "NLT";
                case 1610: return "APLRT";
                case 1624: return "PLRTE";
                case 1706: return "17";
                case 1714: return "18";
                case 1722: return "19";
                case 1730: return "20";
                case 1750: return "1,2";
                case 1760: return "2,1";
                case 1770: return "3,1";
                case 1780: return "12";
                case 1788: return "10";
            }
            return null;
        }

        /// <summary>
        /// The same table reached through offsets masked with 0xC55
        /// </summary>
        internal static string GetMaskedString(int offset)
        {
            // XOR undoes itself: GetMaskedString(328 ^ 0xC55), that is 3357, gives "DEPARE", and a
            // masked offset whose unmasked value is not listed gives null.
            return GetString(offset ^ 0xC55);
        }
    }
}
