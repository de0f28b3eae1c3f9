/*
 * An immutable lexer token pairing a TokenType with its content, which is trimmed for tags and
 * kept exact for text.
 */
using System;
using System.Linq;

namespace Blog.TemplateEngine {
    public class Token {

        TokenType mType;
        string mContents;

        public Token(TokenType type, string contents) {
            mType = type;
            mContents = contents;
        }

        public TokenType Type { get { return mType; } }
        public string Content { get { return mContents; } }

        public override string ToString() {
            // The debug text shows at most 20 characters of content with line breaks removed.
            return String.Format("<{0}: \"{1}\">", mType.ToString(), mContents.Substring(0, Math.Min(20, mContents.Length)).Replace(Environment.NewLine, ""));
        }
    }
}
