namespace Library
{
    public enum AttrDataType
    {
        E,
        F,
        I,
        S,
        A,
        L
    }
}
