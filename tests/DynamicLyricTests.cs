using System.IO;
using System.Linq;
using JTool.Media.Lyrics;
using Xunit;

namespace JTool2019.Tests
{
    public class DynamicLyricTests
    {
        static string WriteLrc(params string[] lines)
        {
            string path = Path.GetTempFileName();
            File.WriteAllLines(path, lines);
            return path;
        }

        static DynamicLyric Load()
        {
            var lyric = new DynamicLyric();
            // This covers tags, an offset, an untimed line that is dropped, one line with two
            // timestamps, a three-digit fraction, and a time without a fraction.
            Assert.True(lyric.LoadFromLrc(WriteLrc("[ti:Song]", "[ar:Singer]", "[offset:500]", "no time here",
                "[00:01.00][00:03.50]chorus", "[00:02.255]verse", "[01:00]end")));
            return lyric;
        }

        [Fact]
        public void LoadFromLrc_ReadsTagsAndTimedLines_AndQueriesWithTheOffset()
        {
            DynamicLyric lyric = Load();
            Assert.Equal("Song", lyric.Title);
            Assert.Equal("Singer", lyric.Artist);
            Assert.Null(lyric.Album);
            Assert.Equal(500, lyric.Offset);
            // A line with two timestamps becomes two entries in time order. "[01:00]" prints as
            // "[01:00.00]".
            Assert.Equal(new[] { "[00:01.00] chorus", "[00:02.255] verse", "[00:03.50] chorus", "[01:00.00] end" },
                lyric.Lyrics.Select(l => l.ToString()));
            // Queries add the 500 offset. Asking for 0 looks up 500, which is before the first
            // line, so the result is empty. Asking for 1755 looks up 2255, which is verse.
            Assert.Equal("", lyric[0]);
            Assert.Equal("chorus", lyric[500]);
            Assert.Equal("chorus", lyric[1000]);
            Assert.Equal("verse", lyric[1755]);
            Assert.Equal("end", lyric[100000]);
        }

        [Fact]
        public void AdjustTime_ReordersAndCalibrateKeepsTheAnswers()
        {
            DynamicLyric lyric = Load();
            // Moving verse from 2255 by 2000 to 4255 places it after the second chorus, so the
            // order changes.
            lyric.AdjustTime(2255, 2000);
            Assert.Equal(new[] { 1000, 3500, 4255, 60000 }, lyric.Lyrics.Select(l => l.Timestamp));
            lyric.AdjustTime(1000, -5000);
            // 1000 - 5000 would be negative, but the earliest timestamp is 0.
            Assert.Equal(0, lyric.Lyrics.First().Timestamp);

            lyric.CalibrateTimestamp();
            Assert.Equal(0, lyric.Offset);
            // The offset is subtracted from every timestamp; for example, 4255 - 500 = 3755.
            // Queries without an offset then give the same answers as before.
            Assert.Equal(new[] { -500, 3000, 3755, 59500 }, lyric.Lyrics.Select(l => l.Timestamp));
            Assert.Equal("chorus", lyric[3700]);
            Assert.Equal("verse", lyric[3755]);
        }

        [Theory]
        [InlineData(true, "[00:01.00][00:03.50]chorus")]
        [InlineData(false, "[00:01.00]chorus")]
        public void SaveToLrc_LoadsBackToTheSameLines(bool compress, string firstLine)
        {
            DynamicLyric lyric = Load();
            string path = Path.GetTempFileName();
            Assert.True(lyric.SaveToLrc(path, compress, true));
            // Tags come first in the order title, artist, offset. A null album writes no line.
            // With compress, lines sharing text are merged onto one line.
            Assert.Equal(new[] { "[ti:Song]", "[ar:Singer]", "[offset:500]", firstLine }, File.ReadAllLines(path).Take(4));

            var loaded = new DynamicLyric();
            Assert.True(loaded.LoadFromLrc(path));
            Assert.Equal(lyric.Lyrics.Select(l => l.ToString()), loaded.Lyrics.Select(l => l.ToString()));
            Assert.Equal(lyric.Offset, loaded.Offset);
            Assert.Equal(lyric.Title, loaded.Title);
        }

        [Fact]
        public void LoadFromLrc_FailsOnAMissingOrUntimedFile_AndKeepsTheContent()
        {
            DynamicLyric lyric = Load();
            // A missing folder and a file without timed lines both fail and leave the earlier
            // content untouched.
            Assert.False(lyric.LoadFromLrc(Path.Combine(Path.GetTempPath(), "missing", "none.lrc")));
            Assert.False(lyric.LoadFromLrc(WriteLrc("[ti:Other]", "plain text")));
            Assert.Equal("Song", lyric.Title);
            Assert.Equal(4, lyric.Lyrics.Count);
        }
    }
}
