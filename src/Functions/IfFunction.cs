/*
 * Compiles an if tag naming one variable path, such as if post.published, into an IfNode whose
 * body runs to the next end tag.
 */
using Blog.TemplateEngine.Nodes;
using Blog.TemplateEngine.Helpers;

namespace Blog.TemplateEngine.Functions {
    class IfFunction : IFunction {

        protected INode Compile(Parser parser, Token token)
        {
            string[] parameters = token.Content.SplitAndTrim(' ');

            // The tag must be exactly two words: the keyword and the path.
            if (parameters.Length != 2)
                throw new TemplateException("'if' statements should have 1 parameter: if 'variable'");

            NodeList body = parser.Parse(new string[] { "end" });
            parser.DeleteNextToken();

            return new IfNode(body, parameters[1]);
        }

        INode IFunction.Compile(Parser parser, Token token) {
            return Compile(parser, token);
        }
    }

}
