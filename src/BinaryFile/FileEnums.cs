/*
 * Int-backed enums with fixed values that name file-open modes and seek origins.
 */
namespace BinaryFile
{
      public enum FileMode : int
      {
            CreateAlways = 0,
            CreateNew = 1,
            OpenExisting = 2,
            OpenAlways = 3,
      }

      public enum SeekOrigin : int
      {
            Begin = 0,
            Current = 1,
            End = 2,
      }
}
