namespace JTool.Media.Lyrics
{
    /// <summary>
    /// One timed line of a lyric.
    /// </summary>
    public class LyricLine
    {
        public LyricLine(int timestamp, string text)
        {
            Timestamp = timestamp;
            Text = text;
        }

        /// <summary>
        /// The time in milliseconds.
        /// </summary>
        public int Timestamp { get; internal set; }

        public string Text { get; }

        /// <summary>
        /// The LRC time tag, [mm:ss.xx], or [mm:ss.xxx] when the milliseconds need it.
        /// </summary>
        public string TimeTag => Timestamp % 10 == 0
            ? $"[{Timestamp / 60000:00}:{Timestamp / 1000 % 60:00}.{Timestamp % 1000 / 10:00}]"
            : $"[{Timestamp / 60000:00}:{Timestamp / 1000 % 60:00}.{Timestamp % 1000:000}]";

        public override string ToString()
        {
            return TimeTag + " " + Text;
        }
    }
}
