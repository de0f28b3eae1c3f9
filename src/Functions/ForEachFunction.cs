/*
 * Compiles a tag such as foreach post in posts into a ForEachNode, taking the second word as the
 * loop variable and the fourth as the collection path.
 */
using Blog.TemplateEngine.Helpers;

namespace Blog.TemplateEngine.Functions {
    class ForEachFunction : IFunction {

        protected INode Compile(Parser parser, Token token)
        {
            string[] parameters = token.Content.SplitAndTrim(' ');

            if (parameters.Length != 4)
                throw new TemplateException("'foreach' statements should have 4 parameters: foreach 'variable' in 'collection'");

            // The body runs up to the matching end tag, which Parse leaves in place and
            // DeleteNextToken then removes.
            NodeList body = parser.Parse(new string[] {"end"});
            parser.DeleteNextToken();

            return new ForEachNode(body, parameters[1], parameters[3]);
        }

        INode IFunction.Compile(Parser parser, Token token) {
            return Compile(parser, token);
        }
    }
}
