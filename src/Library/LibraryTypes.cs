/*
 * Shared value types for the library: most enums are byte-backed with explicit values starting at
 * zero, while SymbolElementType and SymbolShowMode use int. The structs hold plain public fields
 * with no methods or validation.
 */
namespace Library
{
      public enum AttrDataType : byte
      {
            E = 0,
            L = 1,
            F = 2,
            I = 3,
            A = 4,
            S = 5,
      }

      /// <summary>
      /// A default instance has at_position false and linght_angle 0.
      /// </summary>
      public struct LightsObj
      {
            public bool at_position;
            public double linght_angle;
      }

      public enum LineStyle : byte
      {
            SOLD = 0,
            DASH = 1,
            DOTT = 2,
      }

      public enum MethodType : byte
      {
            SY = 0,
            AP = 1,
            LC = 2,
            LS = 3,
            AC = 4,
            CS = 5,
            TX = 6,
            TE = 7,
      }

      public enum ObjType : byte
      {
            POINTS = 0,
            LINES = 1,
            AREA = 2,
      }

      public enum PastrkTagStyle : byte
      {
            HHMM = 0,
            MM = 1,
      }

      public enum PatternType : byte
      {
            Staggered = 0,
            Linear = 1,
      }

      public struct RGB
      {
            public byte R;
            public byte G;
            public byte B;
            /// <summary>
            /// Color is stored as its own int, and nothing in this struct derives it from or keeps
            /// it in step with R, G and B, so each must be set explicitly.
            /// </summary>
            public int Color;
      }

      public enum ShowStyle : byte
      {
            /// <summary>
            /// Values 0 and 1 are point styles, 2 is a line style, and 3 and 4 are area styles,
            /// mirroring the three ObjType kinds.
            /// </summary>
            PaperChartPoint = 0,
            SimplifiedPoint = 1,
            Lines = 2,
            PlainBoundariesArea = 3,
            SymbolizedBoundariesArea = 4,
      }

      public enum SymbolElementType : int
      {
            Point = 0,
            PolyLine = 1,
            Circle = 2,
            FilledPolygon = 3,
            FilledCircle = 4,
      }

      public enum SymbolShowMode : int
      {
            Bitmap = 0,
            Vector = 1,
      }

      public struct Topmar01Codition
      {
            public bool floating_at_position;
            public bool rigit_at_position;
      }

      public enum directionXorY : byte
      {
            X = 0,
            Y = 1,
      }
}
