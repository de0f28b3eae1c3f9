/*
 * Contract for compiled template nodes, each producing its output text from a Context.
 */
namespace Blog.TemplateEngine
{
    public interface INode
    {
        string Render(Context context);
    }
}
