using System.Collections.Generic;
using System.Windows.Controls.RubyAnnotations;
using System.Windows.Controls.RubyAnnotations.Converters;
using Xunit;

namespace JTool2019.Tests
{
    public class RubyConvertersTests
    {
        public static IEnumerable<object[]> Notations()
        {
            yield return new object[] { RubyConverters.GeneralLyricConverter, "これは漢字(かんじ)です" };
            yield return new object[] { RubyConverters.AozoraBunkoStyleConverter, "これは｜漢字《かんじ》です" };
            // Without the ｜ bar, the same base text is still found.
            yield return new object[] { RubyConverters.AozoraBunkoStyleConverter, "これは漢字《かんじ》です" };
            yield return new object[] { RubyConverters.ShinChoShaStyleConverter, "これは#漢字{かんじ}です" };
            yield return new object[] { RubyConverters.JisX4052StandardConverter, "これは<ruby><rb>漢字</rb><rt>かんじ</rt></ruby>です" };
            // The Unicode interlinear annotation anchor, separator and terminator, U+FFF9 to
            // U+FFFB.
            yield return new object[] { RubyConverters.UnicodeConverter, "これは\uFFF9漢字\uFFFAかんじ\uFFFBです" };
        }

        [Theory]
        [MemberData(nameof(Notations))]
        public void Convert_SplitsPlainTextAndTheAnnotation(RubyConverter converter, string text)
        {
            // Every notation yields the same split. Plain parts pair with a null annotation.
            Assert.Equal(new[] { ("これは", (string)null), ("漢字", "かんじ"), ("です", null) }, converter.Convert(text));
        }

        [Fact]
        public void Convert_KeepsTextWithoutAnnotationWhole()
        {
            // Here the parenthesised text is not taken as a reading, so the whole string stays one
            // plain part.
            Assert.Equal(new[] { ("ひらがな(かな)と漢字", (string)null) }, RubyConverters.GeneralLyricConverter.Convert("ひらがな(かな)と漢字"));
        }
    }
}
