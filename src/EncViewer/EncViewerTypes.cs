/*
 * Byte-backed depth units, and MapQue, which pairs a map name with FeatureQue entries.
 */
namespace EncViewer
{
      public enum DepthUnitType : byte
      {
            Meters = 0,
            Feet = 1,
      }

      public struct MapQue
      {
            public string mapName;
            public FeatureQue[] features;
      }
}
