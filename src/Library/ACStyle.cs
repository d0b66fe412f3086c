namespace Library
{
    /// <summary>
    /// How an area colour (AC) is laid: filled, as a solid outline, cross-hatched or slash-hatched
    /// </summary>
    public enum ACStyle : byte
    {
        FLDD = 0,
        SOLD = 1,
        CROS = 2,
        SLSH = 3,
    }
}
