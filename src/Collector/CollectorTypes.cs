using System;

namespace Collector
{
      /// <summary>S-57 primitive of a feature record (PRIM)</summary>
      public enum FeatureType : byte
      {
            Unknown = 0,
            Point = 1,
            Line = 2,
            Area = 3,
      }

      public enum Relation : byte
      {
            Unknow = 0,
            Slave = 1,
            Sustain = 2,
            Master = 3,
      }

      /// <summary>S-52 display category of a lookup table item</summary>
      public enum DisplayMode : byte
      {
            Base = 0,
            MarinersStandard = 1,
            Standard = 2,
            Other = 3,
            VectorChartProducts = 4,
            RasterChartProducts = 5,
            NONE = 255,
      }

      public enum ColorMode : int
      {
            Day = 0,
            Night = 1,
            NightAnchage = 2,
            Dusk = 3,
            DayBright = 4,
      }

      /// <summary>Which display categories are shown (STANDARD, BASE, ALL) and the symbol set standard</summary>
      public enum ShowStandard : int
      {
            STANDARD = 0,
            BASE = 1,
            ALL = 2,
            IHO = 3,
            CN3SENC = 4,
      }

      /// <summary>Simplified or full (paper chart) symbols</summary>
      public enum SymbolShowStyle : int
      {
            Full = 0,
            Simple = 1,
      }

      /// <summary>Which S-52 text groups are drawn: important text (group 10) and other text (11 and the rest)</summary>
      [Flags]
      public enum TextDisplay : int
      {
            None = 0,
            ImportantText = 1,
            OtherText = 2,
            All = 3,
      }

      /// <summary>Language of the labels: English object names or the national (Chinese) names</summary>
      public enum Language : int
      {
            English = 0,
            Chinese = 1,
      }

      /// <summary>What a feature search asks for: every feature, or only the dangers to a ship's line</summary>
      public enum SearchFeatureMode : int
      {
            All = 0,
            Line = 1,
      }

      public enum SpeedUnit : int
      {
            Knot = 0,
            KMH = 1,
      }

      public enum DistanceUnit : int
      {
            NM = 0,
            KM = 1,
      }

      public enum ProcessStatus : int
      {
            Completed = 0,
            Processing = 1,
      }

      public struct AreaRect
      {
            public double ToSouth;
            public double ToWest;
            public double ToNorth;
            public double ToEast;

            public double Height
            {
                  get { return ToNorth - ToSouth; }
            }

            public double Width
            {
                  get { return ToEast - ToWest; }
            }
      }

      public struct PointXY
      {
            public double dNorth;
            public double dEast;
      }
}
