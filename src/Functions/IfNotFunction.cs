/*
 * Compiles an ifnot tag such as ifnot post.draft into an IfNotNode, requiring exactly the keyword
 * and one variable path and reading the body up to the next end tag, which is then removed.
 */
using Blog.TemplateEngine.Helpers;

namespace Blog.TemplateEngine.Functions {
    class IfNotFunction : IFunction {

        protected INode Compile(Parser parser, Token token)
        {
            string[] parameters = token.Content.SplitAndTrim(' ');

            if (parameters.Length != 2)
                throw new TemplateException("'ifnot' statements should 1 parameter: ifnot 'variable'");

            NodeList body = parser.Parse(new string[] {"end"});
            parser.DeleteNextToken();

            return new IfNotNode(body, parameters[1]);
        }

        INode IFunction.Compile(Parser parser, Token token) {
            return Compile(parser, token);
        }
    }

}
