using System.Collections.Generic;
using System.Text.RegularExpressions;

namespace System.Windows.Controls.RubyAnnotations
{
    /// <summary>
    /// Splits a text written in one ruby notation into segments of base text and their ruby.
    /// The notation is a pattern whose groups "base" and "ruby" match one annotation.
    /// </summary>
    public sealed class RubyConverter
    {
        readonly Regex _annotation;

        internal RubyConverter(string pattern)
        {
            _annotation = new Regex(pattern);
        }

        /// <summary>
        /// The segments in order; plain text has a null Ruby, and no markup is kept.
        /// </summary>
        public IList<(string Text, string Ruby)> Convert(string text)
        {
            var segments = new List<(string Text, string Ruby)>();
            int index = 0;
            foreach (Match match in _annotation.Matches(text))
            {
                if (match.Index > index) segments.Add((text.Substring(index, match.Index - index), null));
                segments.Add((match.Groups["base"].Value, match.Groups["ruby"].Value));
                index = match.Index + match.Length;
            }
            if (index < text.Length) segments.Add((text.Substring(index), null));
            return segments;
        }
    }
}
