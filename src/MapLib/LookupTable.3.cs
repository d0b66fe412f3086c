using System;
using System.Drawing;

using Collector;

using S63Lib;

namespace Library
{
    public partial class LookupTable
    {
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void DrawSymbolByAttributes(IntPtr handle, System.Drawing.Point location, S63Lib.SYStruct symbol, FeatureAttribute[] attributes)
        {
            String attribute2 = cRQRvNsJVK(2, attributes);
            String attribute26017 = cRQRvNsJVK(26017, attributes);
            String attribute76 = cRQRvNsJVK(76, attributes);
            String attribute75 = cRQRvNsJVK(75, attributes);
            Int32 symbolIndex = -1;

            Boolean attribute2Known = i0mU8dIxhrDOnHQAf0E(attribute2, eBFsOVImp1jW8KSIiLE(372))
                || i0mU8dIxhrDOnHQAf0E(attribute2, eBFsOVImp1jW8KSIiLE(822));
            Boolean attribute75Listed = i0mU8dIxhrDOnHQAf0E(attribute75, eBFsOVImp1jW8KSIiLE(1750))
                || i0mU8dIxhrDOnHQAf0E(attribute75, eBFsOVImp1jW8KSIiLE(1760));

            if (attribute2Known && attribute75Listed
                && i0mU8dIxhrDOnHQAf0E(attribute76, eBFsOVImp1jW8KSIiLE(822))
                && i0mU8dIxhrDOnHQAf0E(attribute26017, eBFsOVImp1jW8KSIiLE(372)))
            {
                symbolIndex = 473;
            }
            else if (i0mU8dIxhrDOnHQAf0E(attribute2, eBFsOVImp1jW8KSIiLE(822))
                && i0mU8dIxhrDOnHQAf0E(attribute26017, eBFsOVImp1jW8KSIiLE(894))
                && i0mU8dIxhrDOnHQAf0E(attribute75, eBFsOVImp1jW8KSIiLE(822)))
            {
                symbolIndex = 474;
            }
            else if (attribute2Known
                && i0mU8dIxhrDOnHQAf0E(attribute26017, eBFsOVImp1jW8KSIiLE(822))
                && attribute75Listed
                && i0mU8dIxhrDOnHQAf0E(attribute76, eBFsOVImp1jW8KSIiLE(822)))
            {
                symbolIndex = 477;
            }
            else if (attribute2Known
                && i0mU8dIxhrDOnHQAf0E(attribute26017, eBFsOVImp1jW8KSIiLE(632))
                && attribute75Listed
                && i0mU8dIxhrDOnHQAf0E(attribute76, eBFsOVImp1jW8KSIiLE(822)))
            {
                symbolIndex = 478;
            }
            else if (attribute2Known
                && i0mU8dIxhrDOnHQAf0E(attribute26017, eBFsOVImp1jW8KSIiLE(1338))
                && i0mU8dIxhrDOnHQAf0E(attribute75, eBFsOVImp1jW8KSIiLE(372)))
            {
                symbolIndex = 482;
            }
            else if (attribute2Known
                && i0mU8dIxhrDOnHQAf0E(attribute26017, eBFsOVImp1jW8KSIiLE(1338))
                && i0mU8dIxhrDOnHQAf0E(attribute75, eBFsOVImp1jW8KSIiLE(822)))
            {
                symbolIndex = 483;
            }

            if (symbolIndex == -1)
            {
                KwaRAOKvnt(handle, location, symbol, attributes);
                return;
            }

            TAoHWUIgc9sBvlXQgc5(EncViewer.ChartViewer.symbolsLib, handle, symbolIndex, location);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void DrawAlternateSymbolByAttributes(IntPtr handle, System.Drawing.Point location, S63Lib.SYStruct symbol, FeatureAttribute[] attributes)
        {
            String attribute2 = cRQRvNsJVK(2, attributes);
            String attribute26016 = cRQRvNsJVK(26016, attributes);
            String attribute75 = cRQRvNsJVK(75, attributes);
            String attribute76 = cRQRvNsJVK(76, attributes);
            Int32 symbolIndex = -1;

            Boolean attribute2First = i0mU8dIxhrDOnHQAf0E(attribute2, eBFsOVImp1jW8KSIiLE(372));
            Boolean attribute2Second = i0mU8dIxhrDOnHQAf0E(attribute2, eBFsOVImp1jW8KSIiLE(822));
            Boolean attribute2Known = attribute2First || attribute2Second;
            Boolean attribute76Set = i0mU8dIxhrDOnHQAf0E(attribute76, eBFsOVImp1jW8KSIiLE(372));
            Boolean attribute75InFirstGroup = i0mU8dIxhrDOnHQAf0E(attribute75, eBFsOVImp1jW8KSIiLE(1750))
                || i0mU8dIxhrDOnHQAf0E(attribute75, eBFsOVImp1jW8KSIiLE(1760));
            Boolean attribute75InSecondGroup = i0mU8dIxhrDOnHQAf0E(attribute75, eBFsOVImp1jW8KSIiLE(828))
                || i0mU8dIxhrDOnHQAf0E(attribute75, eBFsOVImp1jW8KSIiLE(1770));

            if (i0mU8dIxhrDOnHQAf0E(attribute26016, eBFsOVImp1jW8KSIiLE(1338))
                && i0mU8dIxhrDOnHQAf0E(attribute75, eBFsOVImp1jW8KSIiLE(372)))
            {
                symbolIndex = attribute2First ? 462 : (attribute2Second ? 463 : 461);
            }
            else if (i0mU8dIxhrDOnHQAf0E(attribute26016, eBFsOVImp1jW8KSIiLE(816))
                && i0mU8dIxhrDOnHQAf0E(attribute75, eBFsOVImp1jW8KSIiLE(822)))
            {
                symbolIndex = attribute2First ? 465 : (attribute2Second ? 466 : 464);
            }
            else if (i0mU8dIxhrDOnHQAf0E(attribute26016, eBFsOVImp1jW8KSIiLE(372))
                && attribute75InFirstGroup
                && attribute76Set)
            {
                symbolIndex = attribute2First ? 467 : 468;
            }
            else if (i0mU8dIxhrDOnHQAf0E(attribute26016, eBFsOVImp1jW8KSIiLE(632))
                && attribute75InSecondGroup
                && attribute76Set)
            {
                symbolIndex = attribute2First ? 469 : 470;
            }
            else if (i0mU8dIxhrDOnHQAf0E(attribute26016, eBFsOVImp1jW8KSIiLE(822))
                && attribute76Set
                && attribute75InFirstGroup
                && attribute2Known)
            {
                symbolIndex = 475;
            }
            else if (i0mU8dIxhrDOnHQAf0E(attribute26016, eBFsOVImp1jW8KSIiLE(800))
                && attribute76Set
                && attribute75InSecondGroup
                && attribute2Known)
            {
                symbolIndex = 476;
            }
            else if (attribute2First
                && i0mU8dIxhrDOnHQAf0E(attribute75, eBFsOVImp1jW8KSIiLE(822))
                && i0mU8dIxhrDOnHQAf0E(attribute26016, eBFsOVImp1jW8KSIiLE(1780)))
            {
                symbolIndex = 479;
            }
            else if (attribute2First
                && i0mU8dIxhrDOnHQAf0E(attribute75, eBFsOVImp1jW8KSIiLE(372))
                && i0mU8dIxhrDOnHQAf0E(attribute26016, eBFsOVImp1jW8KSIiLE(1780)))
            {
                symbolIndex = 480;
            }
            else if (attribute2Known
                && i0mU8dIxhrDOnHQAf0E(attribute26016, eBFsOVImp1jW8KSIiLE(730))
                && attribute75InSecondGroup
                && attribute76Set)
            {
                symbolIndex = 481;
            }
            else if (attribute2Known
                && (i0mU8dIxhrDOnHQAf0E(attribute26016, eBFsOVImp1jW8KSIiLE(738))
                    || i0mU8dIxhrDOnHQAf0E(attribute26016, eBFsOVImp1jW8KSIiLE(1788)))
                && (attribute75InFirstGroup || attribute75InSecondGroup)
                && attribute76Set)
            {
                symbolIndex = 484;
            }
            else if (attribute2Known
                && i0mU8dIxhrDOnHQAf0E(attribute26016, eBFsOVImp1jW8KSIiLE(894))
                && (i0mU8dIxhrDOnHQAf0E(attribute75, eBFsOVImp1jW8KSIiLE(372))
                    || i0mU8dIxhrDOnHQAf0E(attribute75, eBFsOVImp1jW8KSIiLE(632))))
            {
                symbolIndex = 487;
            }
            else if (attribute2Known
                && i0mU8dIxhrDOnHQAf0E(attribute26016, eBFsOVImp1jW8KSIiLE(724))
                && i0mU8dIxhrDOnHQAf0E(attribute75, eBFsOVImp1jW8KSIiLE(822)))
            {
                symbolIndex = 488;
            }

            if (symbolIndex == -1)
            {
                KwaRAOKvnt(handle, location, symbol, attributes);
                return;
            }

            TAoHWUIgc9sBvlXQgc5(EncViewer.ChartViewer.symbolsLib, handle, symbolIndex, location);
        }
    }
}
