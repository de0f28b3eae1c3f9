/*
 * Contract for compiling a token into a renderable node with the parser.
 */
namespace Blog.TemplateEngine
{
    public interface IFunction
    {
        INode Compile(Parser parser, Token token);
    }
}
