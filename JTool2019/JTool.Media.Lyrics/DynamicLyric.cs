using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;

namespace JTool.Media.Lyrics
{
    /// <summary>
    /// A lyric in LRC form: its tags and its timed lines.
    /// </summary>
    public class DynamicLyric
    {
        static readonly Regex _tag = new Regex(@"^\[(ti|ar|al|by|offset):(.*)\]$", RegexOptions.IgnoreCase);
        static readonly Regex _timedLine = new Regex(@"^(?:\[(\d+):(\d{2}(?:\.\d{2,3})?)\])+(.*)$");
        List<LyricLine> _lines = new List<LyricLine>();

        public string Title { get; set; }
        public string Artist { get; set; }
        public string Album { get; set; }
        public string By { get; set; }

        /// <summary>
        /// Milliseconds subtracted from every timestamp when a line is looked up.
        /// </summary>
        public int Offset { get; set; }

        /// <summary>
        /// The lines in time order, as a new list at each read.
        /// </summary>
        public IReadOnlyList<LyricLine> Lyrics => _lines.OrderBy(l => l.Timestamp).ToList();

        /// <summary>
        /// The text of the last line whose Timestamp - Offset is at most <paramref name="time"/>,
        /// or an empty string before the first line.
        /// </summary>
        public string this[int time] => Lyrics.LastOrDefault(l => l.Timestamp - Offset <= time)?.Text ?? "";

        /// <summary>
        /// Reads an LRC file as UTF-8. Returns false, keeping what was held before, when the file
        /// cannot be read or holds no timed line.
        /// </summary>
        public bool LoadFromLrc(string path)
        {
            string[] fileLines;
            try
            {
                fileLines = File.ReadAllLines(path, Encoding.UTF8);
            }
            catch (Exception e) when (e is IOException || e is UnauthorizedAccessException)
            {
                return false;
            }
            var lines = new List<LyricLine>();
            var tags = new Dictionary<string, string>();
            foreach (string fileLine in fileLines.Select(l => l.Trim()))
            {
                Match match = _timedLine.Match(fileLine);
                if (match.Success)
                {
                    string text = match.Groups[3].Value.Trim();
                    for (int i = 0; i < match.Groups[1].Captures.Count; i++)
                    {
                        decimal seconds = decimal.Parse(match.Groups[2].Captures[i].Value, CultureInfo.InvariantCulture);
                        lines.Add(new LyricLine(int.Parse(match.Groups[1].Captures[i].Value) * 60000 + (int)(seconds * 1000), text));
                    }
                }
                else if ((match = _tag.Match(fileLine)).Success)
                    tags[match.Groups[1].Value.ToLowerInvariant()] = match.Groups[2].Value.Trim();
            }
            if (lines.Count == 0) return false;
            _lines = lines;
            string Tag(string name) => tags.TryGetValue(name, out string value) ? value : null;
            Title = Tag("ti");
            Artist = Tag("ar");
            Album = Tag("al");
            By = Tag("by");
            Offset = int.TryParse(Tag("offset"), out int offset) ? offset : 0;
            return true;
        }

        /// <summary>
        /// Moves the line at <paramref name="timestamp"/> by <paramref name="delta"/> milliseconds,
        /// not below 0.
        /// </summary>
        public void AdjustTime(int timestamp, int delta)
        {
            LyricLine line = _lines.FirstOrDefault(l => l.Timestamp == timestamp);
            if (line != null) line.Timestamp = Math.Max(0, timestamp + delta);
        }

        /// <summary>
        /// Folds Offset into every timestamp and sets it to 0; every lookup answers as before.
        /// </summary>
        public void CalibrateTimestamp()
        {
            foreach (LyricLine line in _lines) line.Timestamp -= Offset;
            Offset = 0;
        }

        /// <summary>
        /// Writes the lyric as UTF-8 LRC: the tags first when <paramref name="writeInfo"/>, then
        /// the lines in time order. With <paramref name="compress"/>, the lines that share a text
        /// become one line carrying all their time tags. Returns false when the file cannot be written.
        /// </summary>
        public bool SaveToLrc(string path, bool compress, bool writeInfo)
        {
            var output = new List<string>();
            if (writeInfo)
            {
                if (!string.IsNullOrEmpty(Title)) output.Add($"[ti:{Title}]");
                if (!string.IsNullOrEmpty(Artist)) output.Add($"[ar:{Artist}]");
                if (!string.IsNullOrEmpty(Album)) output.Add($"[al:{Album}]");
                if (!string.IsNullOrEmpty(By)) output.Add($"[by:{By}]");
                if (Offset != 0) output.Add($"[offset:{Offset}]");
            }
            output.AddRange(compress
                ? Lyrics.GroupBy(l => l.Text).Select(g => string.Concat(g.Select(l => l.TimeTag)) + g.Key)
                : Lyrics.Select(l => l.TimeTag + l.Text));
            try
            {
                File.WriteAllLines(path, output, Encoding.UTF8);
                return true;
            }
            catch (Exception e) when (e is IOException || e is UnauthorizedAccessException)
            {
                return false;
            }
        }
    }
}
