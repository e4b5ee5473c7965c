namespace System.Windows
{
    /// <summary>
    /// The channels among red, green and blue that a result concerns.
    /// </summary>
    [Flags]
    public enum TricolorFlag
    {
        None = 0,
        Red = 1,
        Green = 2,
        Blue = 4
    }
}
