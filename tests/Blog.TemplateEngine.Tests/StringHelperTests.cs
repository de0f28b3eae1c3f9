/*
 * Checks the string extension helpers that function writers use to split and parse the text inside
 * tags. Splitting drops empty pieces and keeps quoted runs whole. Named variables become
 * parameters that are read against a Context, and malformed input raises TemplateException.
 */
using System.Collections.Generic;
using Blog.TemplateEngine.Helpers;
using Xunit;

namespace Blog.TemplateEngine.Tests {
    public class StringHelperTests {

        [Fact]
        public void SplitsPairsAndNamedVariablesForFunctionWriters() {
            Assert.Equal(new[] { "a", "b", "c" }, " a , b ,, c ".SplitAndTrim(','));
            // The quotes stay in each piece, and the space inside "b c" does not split it.
            Assert.Equal(new[] { "a", "\"b c\"", "d:\"e f\"" }, "a \"b c\" d:\"e f\"".SmartSplitAndTrim(' '));
            Assert.True("12".IsNumeric());
            Assert.False("1a".IsNumeric());

            // The comma inside the quoted value does not split the pair, and the value keeps its
            // quotes.
            Dictionary<string, object> pairs = "x=1, y=\"a,b\"".ParseCommaSeperatedPairs();
            Assert.Equal("1", pairs["x"]);
            Assert.Equal("\"a,b\"", pairs["y"]);

            Context context = new Context();
            context["post"] = new TemplateTests.Post { Title = "First" };
            // A quoted value loses its quotes and keeps its inner colon. A bare path is resolved
            // against the context, so title finds Title.
            IDictionary<string, IParameter> variables = "cmd text:\"a b:c\" number:12 path:post.title".ParseNamedVariables(':');
            Assert.Equal("a b:c", variables["text"].AsString(context));
            Assert.Equal("12", variables["number"].AsString(context));
            Assert.Equal("First", variables["path"].AsString(context));

            // A word with no separator fails, and so does an unclosed quote.
            Assert.Throws<TemplateException>(() => "cmd text".ParseNamedVariables(':'));
            Assert.Throws<TemplateException>(() => "cmd text:\"a".ParseNamedVariables(':'));
        }
    }
}
