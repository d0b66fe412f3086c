namespace EncViewer
{
      public enum DepthUnit : byte
      {
            M = 0,
            F = 1,
      }

      public struct MapQue
      {
            public string mapName;
            public FeatureQue[] features;
      }
}
