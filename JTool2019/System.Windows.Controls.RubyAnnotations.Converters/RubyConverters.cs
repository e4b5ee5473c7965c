namespace System.Windows.Controls.RubyAnnotations.Converters
{
    /// <summary>
    /// The ruby notations that <see cref="RubyTextBlock"/> reads.
    /// </summary>
    public static class RubyConverters
    {
        /// <summary>
        /// A run of kanji: CJK unified ideographs with 々, 〆 and ヶ.
        /// </summary>
        const string Kanji = @"[\p{IsCJKUnifiedIdeographs}々〆ヶ]+";

        /// <summary>
        /// 漢字(かんじ) or 漢字（かんじ）: the ruby of the run of kanji before the bracket.
        /// </summary>
        public static RubyConverter GeneralLyricConverter { get; } = new RubyConverter(@"(?<base>" + Kanji + @")[(（](?<ruby>[^()（）]+)[)）]");

        /// <summary>
        /// ｜漢字《かんじ》, or 漢字《かんじ》 for the run of kanji before 《.
        /// </summary>
        public static RubyConverter AozoraBunkoStyleConverter { get; } = new RubyConverter(@"｜(?<base>[^｜《》]+)《(?<ruby>[^《》]+)》|(?<base>" + Kanji + @")《(?<ruby>[^《》]+)》");

        /// <summary>
        /// #漢字{かんじ}.
        /// </summary>
        public static RubyConverter ShinChoShaStyleConverter { get; } = new RubyConverter(@"#(?<base>[^#{}]+)\{(?<ruby>[^{}]+)\}");

        /// <summary>
        /// &lt;ruby&gt;&lt;rb&gt;漢字&lt;/rb&gt;&lt;rt&gt;かんじ&lt;/rt&gt;&lt;/ruby&gt;.
        /// </summary>
        public static RubyConverter JisX4052StandardConverter { get; } = new RubyConverter(@"<ruby><rb>(?<base>.+?)</rb><rt>(?<ruby>.+?)</rt></ruby>");

        /// <summary>
        /// The interlinear annotation characters: U+FFF9 漢字 U+FFFA かんじ U+FFFB.
        /// </summary>
        public static RubyConverter UnicodeConverter { get; } = new RubyConverter("\uFFF9(?<base>[^\uFFF9-\uFFFB]+)\uFFFA(?<ruby>[^\uFFF9-\uFFFB]+)\uFFFB");
    }
}
