// Stand-in for the maker's user-permit encryption (S63Lib.S63Crypt), which cannot be had.
// It refuses: Encrypt never returns a value that a permit read from a chart file can equal,
// so the permit check in ChartViewer.LoadDataFile stays in force and refuses every chart cell.
namespace S63Lib
{
    public enum InputType
    {
        Text,
    }

    public static class S63Crypt
    {
        public static string Encrypt(string text, string key, InputType type)
        {
            return null;
        }
    }
}
