namespace JTool.Internal
{
    /// <summary>
    /// The kinds of icon: a kind of drive, with the value of its System.IO.DriveType, and an open
    /// and a closed folder.
    /// </summary>
    public enum IconFactoryType
    {
        Unknown = 0,
        NoRoot = 1,
        Floppy = 2,
        HDD = 3,
        NAS = 4,
        Disc = 5,
        RAM = 6,
        Open,
        Close
    }
}
